/*
 * Offers a single deposit report in a list box for the user to confirm. PrepareControls builds the
 * list and preselects its only entry. Validate always accepts.
 */
using System;
using System.Windows.Forms;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_ReportType_Deposit : TrlDesk_Panel_Info
    {

        /// <summary>
        /// Public so the caller can read the chosen entry. It is null before PrepareControls runs.
        /// </summary>
        public ExtDesk_ListBox ctlListBox;

        public TrlDesk_Compact_ReportType_Deposit(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            WindowId = 51839;
            WindowPreferenceVersion = 1;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {

            Text = " Select a report to print";
            ExtDesk_GroupPanel panelBasic = 
                layout.OpenGroupPanel("Reports", ExtDesk_Icon.print24
                                    , 310, 225);
            panelBasic.HeaderOnly = true;
            layout.y += 5;
            // Docking to fill replaces the size given here.
            ctlListBox = layout.CreateListBox(panelBasic.Width - 20, 268);
            ctlListBox.Dock = DockStyle.Fill;
            ctlListBox.Add("Deposit by Day", 8274);
            // With just one entry, index 0 is the only possible selection.
            ctlListBox.SelectedIndex = 0;
            layout.CloseGroupPanel();
            panelBasic.AnchorAllSides();
        }

        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
            // Nothing is checked, because the one entry is always selected.
            return DialogResult.OK;
        }
    }
}
