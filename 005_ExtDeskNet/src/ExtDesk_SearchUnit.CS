using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// Search Unit constructor declaration.<br/>
    /// </summary>
    public partial class ExtDesk_SearchUnit : ExtDesk_SearchPanel
    {

        // *** *** *** *** *** constructor *** *** *** *** ***

        /// <summary>
        /// Constructor for ExtDesk_SearchUnit.<br/>
        /// </summary>
        /// <param name="context">Ext.Core context.</param>
        /// <returns>ExtDesk_SearchUnit.</returns>
        public ExtDesk_SearchUnit(ExtCore_Context context) : base(context)
        {
            this.Width = 600;
            this.Height = 170;
            ShowToolStrip = true;
            ShowControlPanel = false;
            BorderStyle = BorderStyle.None;
            PrepareExtended();
            TabText = "Unit";
            this.Text = "ExtCore/SearchUnit";
            intOper = 6003;
        }

    }
}
