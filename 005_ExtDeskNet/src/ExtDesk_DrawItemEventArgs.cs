/*
 * Wraps a platform draw-item event: the raw event object is kept in NativeDrawItemEventArgsObject,
 * and Font, Graphics and Index read through abstract Access_ methods a subclass implements.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ExtDeskNet
{

    public abstract class ExtDesk_DrawItemEventArgs : EventArgs
    {
        public object NativeDrawItemEventArgsObject { get; set; }
        public Font Font { get { return Access_Font(); } }
        public Graphics Graphics { get { return Access_Graphics(); } }
        public int Index { get { return Access_Index(); } }

        public abstract Font Access_Font();

        public abstract Graphics Access_Graphics();

        public abstract int Access_Index();
    }
}
