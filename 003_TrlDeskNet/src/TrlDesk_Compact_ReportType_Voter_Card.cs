/*
 * Presents a one-item report list holding the call book report. PrepareControls builds the list
 * and selects its entry. Validate always returns OK.
 */
using System;
using System.Windows.Forms;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_ReportType_Voter_Card : TrlDesk_Panel_Info
    {

        /// <summary>
        /// The caller reads the selection from here. It is assigned in PrepareControls.
        /// </summary>
        public ExtDesk_ListBox ctlListBox;

        public TrlDesk_Compact_ReportType_Voter_Card(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            WindowId = 51842;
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
            // Fill docking replaces this size.
            ctlListBox = layout.CreateListBox(panelBasic.Width - 20, 268);
            ctlListBox.Dock = DockStyle.Fill;
            ctlListBox.Add("Call Book Report", 13670);
            // Index 0 is the only entry, so it is always selected.
            ctlListBox.SelectedIndex = 0;
            layout.CloseGroupPanel();
            panelBasic.AnchorAllSides();
        }

        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
            // Nothing needs checking with a single preselected entry.
            return DialogResult.OK;
        }
    }
}
