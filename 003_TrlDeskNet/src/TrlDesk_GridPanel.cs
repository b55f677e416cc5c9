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

        /// <summary>
        /// Width of an id column kept as narrow as the other hidden-id columns (5).
        /// </summary>
        protected const int ID_MINIMUM = 5;

        public TrlDesk_GridPanel(TrlCore_Context context) : base(context)
        {
        }
    }
}
