/*
 * Lists four invoice reports, by type or category and as plain lists or totals, for the user to
 * choose from. PrepareControls fills and preselects the list. Validate accepts any selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_ReportType_Invoice : TrlDesk_Panel_Info
    {

        /// <summary>
        /// The caller reads this to learn which report was chosen. It stays unset until
        /// PrepareControls has run.
        /// </summary>
        public ExtDesk_ListBox ctlListBox;

        public TrlDesk_Compact_ReportType_Invoice(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            WindowId = 51840;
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
            ctlListBox = layout.CreateListBox(panelBasic.Width - 20, 268);
            ctlListBox.Dock = DockStyle.Fill;
            // The item texts are added exactly as written, trailing spaces included, along with
            // their numeric ids.
            ctlListBox.Add("Type List    ", 9138);
            ctlListBox.Add("Category List", 9137);
            ctlListBox.Add("Type Totals List    ", 9149);
            ctlListBox.Add("Category Totals List", 9148);
            // Index 0 is "Type List", which is the default choice.
            ctlListBox.SelectedIndex = 0;
            layout.CloseGroupPanel();
            panelBasic.AnchorAllSides();
        }

        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
            // Any selection is accepted.
            return DialogResult.OK;
        }
    }
}
