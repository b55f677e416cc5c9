/*
 * Builds the voter-report menu. Thirteen list, label and name-badge reports are always shown, and
 * twelve walk-list reports are added only in two application modes. PrepareControls fills the list
 * in display order and enables resizing. Validate accepts any choice. The caller reads ctlListBox
 * to find which report was picked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_ReportType_VoterReport : TrlDesk_Panel_Info
    {

        /// <summary>
        /// Read by the caller once the panel closes. It is null before PrepareControls.
        /// </summary>
        public ExtDesk_ListBox ctlListBox;

        public TrlDesk_Compact_ReportType_VoterReport(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            WindowId = 51843;
            WindowPreferenceVersion = 1;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {

            Text = " Select a report to print";
            ExtDesk_GroupPanel panelBasic = 
                layout.OpenGroupPanel("Reports", ExtDesk_Icon.print24
                                    , 410, 225);
            panelBasic.HeaderOnly = true;
            layout.y +=5;
            // Fill docking overrides this requested size.
            ctlListBox = layout.CreateListBox(panelBasic.Width - 20, 268);
            ctlListBox.Dock = DockStyle.Fill;
            ctlListBox.Add("Grid Contents", 8898);
            ctlListBox.Add("Simple List", 7125);
            ctlListBox.Add("List with User Fields", 12580);
            ctlListBox.Add("List with Notes", 14148);
            ctlListBox.Add("Simple Volunteer List", 6501);
            ctlListBox.Add("Volunteer List", 2070);
            ctlListBox.Add("Fundraising List", 6944);
            ctlListBox.Add("Labels (Use Avery 5160)", 44957);
            ctlListBox.Add("Labels (Use Avery 5160)/Nick Name Option", 44956);
            ctlListBox.Add("Labels Name built by list-Combined House or by last name and address (Use Avery 5160)", 12573);
            ctlListBox.Add("Labels Household and Envelope Name (Use Avery 5160)", 14099);
            ctlListBox.Add("Name Badge - First + Last Names + Employer (Use Avery 5392)", 15050);
            ctlListBox.Add("Name Badge - First + Last Names (Use Avery 5392)", 15086);
            // The walk-list entries are appended only when ApplMode equals one of these two
            // values. In every other mode the list ends at the name-badge entries. Because they
            // come last, the indexes of the first thirteen entries stay the same in all modes.
            if (context.global.ApplMode == 43957 || context.global.ApplMode == 44182)
            {
                // The first two walk lists are not marked legacy. The other ten carry a "[Legacy]"
                // prefix in their text.
                ctlListBox.Add("Walk List, Selectable Format", 14664);
                ctlListBox.Add("Walk List, Voter History", 12712);
                ctlListBox.Add("[Legacy] Walk List, Simple, 2 Checked", 13067);
                ctlListBox.Add("[Legacy] Walk List, Simple, 5 Checked", 13082);
                ctlListBox.Add("[Legacy] Walk List, Wide, 5 Checked", 14118);
                ctlListBox.Add("[Legacy] Walk List, Delgado", 14164);
                ctlListBox.Add("[Legacy] Walk List, Custom", 14200);
                ctlListBox.Add("[Legacy] Walk List, 5 Attributes", 14105);
                ctlListBox.Add("[Legacy] Walk List, Wide 5 Attributes", 14121);
                ctlListBox.Add("[Legacy] Walk List, Attributes Northfield Options", 14430);
                ctlListBox.Add("[Legacy] Walk List, 6 Checked with barcode", 13624);
                ctlListBox.Add("[Legacy] Walk List, Barcoded General Purpose", 6204);
            }
            // Index 0 is "Grid Contents" in every mode, since the conditional entries only ever go
            // after it.
            ctlListBox.SelectedIndex = 0;
            layout.CloseGroupPanel();
            panelBasic.AnchorAllSides();
            // Resizing is turned on only after the group is closed and anchored on all sides, so
            // the list grows along with the window.
            SupportsResizing = true;
        }

        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
            // Any selection is accepted.
            return DialogResult.OK;
        }
    }
}
