/*
 * Collects an amount range and a date range for a report, with an optional check box.
 * PrepareControls builds two editable combo boxes that start at "minimum" and "maximum", then a
 * date range selector. ActionProcess rejects any range bound that is neither its starting word nor
 * a decimal number. The DateFrom and DateTo properties, and SetYearDates, work on the selector's
 * pickers directly, so they can only be used after PrepareControls has created it.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_Report_Amount : TrlDesk_Panel_Process
    {
        /// <summary>
        /// Created only when the check-box constructor was used with ShowCheckBox true. Otherwise
        /// it stays null.
        /// </summary>
        public ExtDesk_CheckBox ctlCheckBox;

        public ExtDesk_ComboBox ctlAmountFrom;
        public ExtDesk_ComboBox ctlAmountTo;

        public ExtDesk_Layout Layout;
        public ExtDesk_DateRangeSelector ctlDateRange;

        /// <summary>
        /// The caption for the optional check box, passed in by the second constructor.
        /// </summary>
        private string StrCheckBox;
        private bool ShowCheckBox = false;

        /// <summary>
        /// Reads and writes the start picker by casting the selector's control to DateTimePicker.
        /// Before PrepareControls runs, ctlDateRange is null and any access throws.
        /// </summary>
        public DateTime DateFrom
        {
            get
            {
                return ((DateTimePicker)ctlDateRange.ctlDateFrom).Value;
            }
            set
            {
                ((DateTimePicker)ctlDateRange.ctlDateFrom).Value = value;
            }
        }
        /// <summary>
        /// Reads and writes the end picker the same way as DateFrom, with the same rule that
        /// PrepareControls must run first.
        /// </summary>
        public DateTime DateTo
        {
            get
            {
                return ((DateTimePicker)ctlDateRange.ctlDateTo).Value;
            }
            set
            {
                ((DateTimePicker)ctlDateRange.ctlDateTo).Value = value;
            }
        }
        public TrlDesk_Compact_Report_Amount(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            WindowId = 51831;
            WindowPreferenceVersion = 1;
        }
        /// <summary>
        /// Stores the check-box choice and caption for PrepareControls to use later. Unlike the
        /// first constructor, it does not set WindowId or WindowPreferenceVersion.
        /// </summary>
        public TrlDesk_Compact_Report_Amount(TrlCore_Context context, Control controlOwner, bool ShowCheckBox
            , string StrCheckBox) : base(context, controlOwner)
        {

            this.ShowCheckBox = ShowCheckBox;
            this.StrCheckBox = StrCheckBox;
        }


        /// <summary>
        /// Runs the base StandardCancel and returns 0 without awaiting anything.
        /// </summary>
        public override async System.Threading.Tasks.Task<int> ActionCancel()
        {
            StandardCancel();

            return 0;
        }
        /// <summary>
        /// Each bound is tested only if its text differs from its starting word. For example,
        /// "minimum" to "500" passes, but "abc" in the from box shows a message and returns Abort
        /// before the to box is checked. The comparison is case-sensitive, so "Minimum" must parse
        /// as a number.
        /// </summary>
        public override DialogResult ActionProcess(object sender, EventArgs evArgs)
        {
            if (ctlAmountFrom.Text != "minimum")
                if (!ExtCore_String.IsNumericDecimal(context, ctlAmountFrom.Text))
                {
                    MessageBox.Show("Non-Numeric data entered for amount range base value");
                    return DialogResult.Abort;
                }
            if (ctlAmountTo.Text != "maximum")
                if (!ExtCore_String.IsNumericDecimal(context, ctlAmountTo.Text))
                {
                    MessageBox.Show("Non-Numeric data entered for amount range limit value");
                    return DialogResult.Abort;
                }

            return DialogResult.OK;
        }

        /// <summary>
        /// Adds eight preset amounts, from 10 to 2000, each with an id equal to its own value.
        /// </summary>
        public void LoadAmounts(ExtDesk_ComboBox combobox)
        {
            combobox.Add("10", 10);
            combobox.Add("25", 25);
            combobox.Add("50", 50);
            combobox.Add("100", 100);
            combobox.Add("250", 250);
            combobox.Add("500", 500);
            combobox.Add("1000", 1000);
            combobox.Add("2000", 2000);
        }

        public void PrepareAmounts()
        {

        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout Layout)
        {

            Text = "Report Beginning and Ending Times";
            DateTime dttm = DateTime.Now;
            int yr = dttm.Year;
            // Steps back one month. January gives 0, which wraps to December of the previous year.
            int mo = dttm.Month - 1;
            if (mo == 0) { yr--; mo = 12; }
            dttm = new DateTime(yr, mo, 1);
            int days = DateTime.DaysInMonth(yr, mo);
            Layout.OpenGroup("Amount Range");
            ctlAmountFrom = Layout.CreateComboBox(null, 100, 10, false);
            ctlAmountFrom.AllowEdit();
            Layout.CreateLabel("to", 23, false);
            // The from box gets an extra false argument and the label "to" sits between the two
            // boxes, which lays the two boxes and the label side by side.
            ctlAmountTo = Layout.CreateComboBox(null, 100, 10);
            ctlAmountTo.AllowEdit();
            // Each box holds only its word entry, with id 0, and shows that word, so an untouched
            // bound reads as no limit.
            ctlAmountFrom.Add("minimum", 0);
            ctlAmountFrom.Text = "minimum";
            ctlAmountTo.Add("maximum", 0);
            ctlAmountTo.Text = "maximum";
            if (ShowCheckBox)
            {
                ctlCheckBox = Layout.CreateCheckBox(StrCheckBox, 150, true);
                // The panel grows by 25 so the extra check box row fits.
                Height += 25;
            }
            Layout.CloseGroup();

            // The label width is zeroed before the date group, which is created with an empty
            // label.
            Layout.intLabelWidth = 0;

            Layout.OpenGroup("Date Range");
            ctlDateRange = Layout.CreateDateRangeSelector("", true, DateTimeKind.Local);
            Layout.CloseGroup();
        }

        /// <summary>
        /// Sets the range to the whole previous calendar year. If the current year is Y, the range
        /// runs from January 1 of Y-1 to December 31 of Y-1, because the days in December are
        /// always 31. It requires ctlDateRange to exist.
        /// </summary>
        public void SetYearDates()
        {
            DateTime dttm = DateTime.Now;
            int yr = dttm.Year;
            int mo = dttm.Month - 1;
            if (mo == 0) mo = 12;
            yr--;
            dttm = new DateTime(yr, mo, 1);
            int days = DateTime.DaysInMonth(yr, 12);

            ((DateTimePicker)ctlDateRange.ctlDateFrom).Value = new DateTime(yr, 1, 1);
            ((DateTimePicker)ctlDateRange.ctlDateTo).Value = new DateTime(yr, 12, days);

        }


        public override void VerifyParameters()
        {

        }


    }
}
