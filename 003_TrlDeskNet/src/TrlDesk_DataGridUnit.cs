using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_DataGridUnit : ExtDesk_DataGridUnit
    {
        /// <summary>
        /// Hides the base member with a cast, so the panel must be built with a TrlCore_Context.
        /// </summary>
        public new TrlCore_Context context { get { return (TrlCore_Context) base.context; } }

        /// <summary>
        /// Address table of the listed rows, set by lists that offer the map view.
        /// </summary>
        public TrlCore_SqlTable_Address sqladdress { get; set; }

        public TrlDesk_DataGridUnit(TrlCore_Context context) : base(context)
        {
        }
    }
}
