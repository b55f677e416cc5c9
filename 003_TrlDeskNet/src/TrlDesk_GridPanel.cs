using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_GridPanel : ExtDesk_GridPanel
    {
        /// <summary>
        /// Hides the base member with a cast, so the panel must be built with a TrlCore_Context.
        /// </summary>
        public new TrlCore_Context context { get { return (TrlCore_Context) base.context; } }

        public TrlDesk_GridPanel(TrlCore_Context context) : base(context)
        {
        }
    }
}
