/*
 * Shows a fixed menu of contribution reports in a list box and returns the user's pick. The base
 * panel calls PrepareControls to build the list. Validate accepts any choice. The caller reads the
 * chosen entry from ctlListBox.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_ReportType_Contributions : TrlDesk_Panel_Info
    {

        /// <summary>
        /// Public so the caller can read which entry is selected after the panel closes. It stays
        /// null until PrepareControls runs.
        /// </summary>
        public ExtDesk_ListBox ctlListBox;

        public TrlDesk_Compact_ReportType_Contributions(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            WindowId = 51838;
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
            // The list box is docked to fill just below, so this width and height only apply until
            // docking resizes it.
            ctlListBox = layout.CreateListBox(panelBasic.Width - 20, 268);
            ctlListBox.Dock = DockStyle.Fill;
            ctlListBox.Add("List By County", 8370);
            ctlListBox.Add("List By Election", 9084);
            // This entry's text is built at run time from the title stored in the context's global
            // settings.
            ctlListBox.Add("List Total By " + context.global.VoterTitle, 8253);
            ctlListBox.Add("Fundraising List", 6944);
            ctlListBox.Add("Bar Coded List with Contributions", 12714);
            ctlListBox.Add("Address Labels (Use Avery 5160)", 10092);
            // The first entry is preselected, so the list always has a selection even if the user
            // clicks nothing.
            ctlListBox.SelectedIndex = 0;
            layout.CloseGroupPanel();
            panelBasic.AnchorAllSides();
        }

        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
            // No checks are needed, because the list always holds a selection.
            return DialogResult.OK;
        }
    }
}
