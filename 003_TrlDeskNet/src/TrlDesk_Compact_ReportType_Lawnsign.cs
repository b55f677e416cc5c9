/*
 * Lets the user choose a lawn-sign list layout from a list box. Developers get one extra entry.
 * PrepareControls builds the list, and Validate always accepts.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_ReportType_Lawnsign : TrlDesk_Panel_Info
    {

        /// <summary>
        /// Public for the caller to read the selection. It is assigned only in PrepareControls.
        /// </summary>
        public ExtDesk_ListBox ctlListBox;

        public TrlDesk_Compact_ReportType_Lawnsign(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            WindowId = 51841;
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
            // The first five entries are always added, so the list is never empty and index 0 is
            // always valid.
            ctlListBox.Add("Simple List - Search List View", 1);
            ctlListBox.Add("Simple Landscape List - Search List View", 12784);
            ctlListBox.Add("Landscape List - Search List View", 12787);
            ctlListBox.Add("Medium List - By Voter", 12164);
            ctlListBox.Add("Medium List - By Street", 12782);
            // This sixth entry appears only when the context's global Developer flag is set, so
            // ordinary users see five choices.
            if (context.global.Developer) ctlListBox.Add("List View", 0x06);
            // Selects "Simple List - Search List View" by default.
            ctlListBox.SelectedIndex = 0;
            layout.CloseGroupPanel();
            panelBasic.AnchorAllSides();
        }

        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
            // Nothing is checked before accepting.
            return DialogResult.OK;
        }
    }
}
