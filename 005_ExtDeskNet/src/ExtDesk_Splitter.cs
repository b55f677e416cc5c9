using System;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// Splitter whose SplitterMoved and SplitterMoving handlers are registered once each. A themed
    /// splitter (IsXPThemed) paints with the control colour.
    /// </summary>
    public class ExtDesk_Splitter : Splitter
    {
        public ExtCore_Context context { get; set; }
        public bool IsXPThemed { get; set; }
        public bool HandlerActive_SplitterMoved { get; set; }
        public bool HandlerActive_SplitterMoving { get; set; }

        public ExtDesk_Splitter()
        {
        }

        public ExtDesk_Splitter(ExtCore_Context context)
        {
            this.context = context;
        }

        public ExtDesk_Splitter(ExtCore_Context context, bool flgXPThemed)
        {
            this.context = context;
            IsXPThemed = flgXPThemed;
            if (IsXPThemed)
            {
                BackColor = System.Drawing.SystemColors.Control;
            }
        }

        public void RegisterSplitterMoved(SplitterEventHandler splittereventhandler)
        {
            if (HandlerActive_SplitterMoved)
            {
                throw new ExtCore_Exception((string)null);
            }
            SplitterMoved += splittereventhandler;
            HandlerActive_SplitterMoved = true;
        }

        public void RegisterSplitterMoving(SplitterEventHandler splittereventhandler)
        {
            if (HandlerActive_SplitterMoving)
            {
                throw new ExtCore_Exception((string)null);
            }
            SplitterMoving += splittereventhandler;
            HandlerActive_SplitterMoving = true;
        }
    }
}
