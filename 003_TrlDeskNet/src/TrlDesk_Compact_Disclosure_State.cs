/*
 * Lets the user pick a report title and, when requested, a date range that defaults to the whole
 * previous calendar month. The ShowDates flag from the constructor sets the panel height (155 with
 * dates, 115 without). It also decides whether the From and Through pickers are created. Validate
 * blocks OK until a title is chosen, but nothing here fills the title list.
 */
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{

    public class TrlDesk_Compact_Disclosure_State : TrlDesk_Panel_Info
    {

        public ExtDesk_ComboBox ctlReportTitle;
        /// <summary>
        /// These stay null unless ShowDates was true when PrepareControls ran.
        /// </summary>
        public ExtDesk_DateTimePicker XctlBeginTime, XctlEndTime;
        public bool ShowDates = false;

        public TrlDesk_Compact_Disclosure_State(TrlCore_Context context, Control controlOwner, bool ShowDates) : base(context, controlOwner)
        {
            this.WindowId = 51632;
            this.WindowPreferenceVersion = 1;
            this.ShowDates = ShowDates;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            base.Text = "Report Beginning and Ending Times";
            if (ShowDates)
                Height = 155;
            else
                Height = 115;

            DateTime d = DateTime.Now;
            int prevyear = d.Year;
            // In January, month minus one gives 0, so the year steps back one and the month
            // becomes 12. In March, prevmo is 2 and numdays is 28 or 29, depending on leap year.
            int prevmo = d.Month - 1;
            if (prevmo == 0)
            {
                prevyear--;
                prevmo = 12;
            }
            d = new DateTime(prevyear, prevmo, 1);
            int numdays = DateTime.DaysInMonth(prevyear, prevmo);

            layout.OpenColumn();
            layout.x += 10;
            ctlReportTitle = layout.CreateComboBox("Report Title", 100, 100);
            // Widens only the open drop-down list by 100, not the closed box.
            ctlReportTitle.DropDownWidth += 100;
            if (ShowDates)
            {
                layout.NewLine();
                layout.x += 10;
                XctlBeginTime = layout.CreateDateTimePicker("From:", 100, false);
                XctlBeginTime.ShowCheckBox = false;
                // From defaults to day 1 of the previous month, and Through to its last day, found
                // with DaysInMonth.
                XctlBeginTime.Value = new DateTime(prevyear, prevmo, 1);
                layout.NewLine();
                layout.x += 10;
                XctlEndTime = layout.CreateDateTimePicker("Through:", 100, true);
                XctlEndTime.ShowCheckBox = false;
                XctlEndTime.Value = new DateTime(prevyear, prevmo, numdays);
            }
            layout.CloseColumn();
        }

        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
            // The null check covers Validate running before PrepareControls. An index of -1 means
            // no title was picked, so Abort is returned.
            if (ctlReportTitle != null)
            {
                if (ctlReportTitle.SelectedIndex == -1)
                {
                    MessageBox.Show("Please select report title.");
                    return DialogResult.Abort;
                }
            }
            return DialogResult.OK;
        }

        public override void VerifyParameters()
        { }
    }
}
