using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public abstract class TrlDesk_Panel_Info : ExtDesk_Panel_Info
    {
        /// <summary>
        /// Hides the base member with a cast, so the panel must be built with a TrlCore_Context.
        /// </summary>
        public new TrlCore_Context context { get { return (TrlCore_Context) base.context; } }

        public TrlDesk_Panel_Info(TrlCore_Context context, Object controlOwner) : base(context, controlOwner)
        {
        }
    }
}
