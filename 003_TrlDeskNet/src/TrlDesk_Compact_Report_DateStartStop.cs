/*
 * Asks for a report start and end date, with optional rules. Which constructor is used decides the
 * setup: a plain picker, a same-year check on submit, or a custom display format. PrepareControls
 * creates the date range selector, and for the "yyyy" format it presets a full calendar year.
 * Validate rejects a start after the end and, when CheckYear is set, a range that spans two years.
 * The DateFrom and DateTo properties need the selector, so they only work once PrepareControls has
 * run.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_Report_DateStartStop : TrlDesk_Panel_Info
    {
        public ExtDesk_DateRangeSelector ctlDateRange;

        /// <summary>
        /// Casts the selector's start control to DateTimePicker on each access. It throws while
        /// ctlDateRange is still null.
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
        /// Works like DateFrom, for the end picker.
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

        /// <summary>
        /// When true, Validate also requires the start and end dates to fall in the same year.
        /// </summary>
        private bool CheckYear = false;
        /// <summary>
        /// An empty string means the default selector is used. "yyyy" selects the year-only setup
        /// with a preset full-year range.
        /// </summary>
        public string DateFormat = "";

        public TrlDesk_Compact_Report_DateStartStop(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            WindowId = 51833;
            WindowPreferenceVersion = 1;
        }
        /// <summary>
        /// This constructor and the next set only their flag or format, leaving WindowId and
        /// WindowPreferenceVersion at their base values.
        /// </summary>
        public TrlDesk_Compact_Report_DateStartStop(TrlCore_Context context, Control controlOwner, bool flgValue) : base(context, controlOwner)
        {
            CheckYear = flgValue;
        }

        public TrlDesk_Compact_Report_DateStartStop(TrlCore_Context context, Control controlOwner, string strFormat) : base(context, controlOwner)
        {
            DateFormat = strFormat;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            DateTime dttm = DateTime.Now;
            Text = "Report Beginning and Ending Times";
            int yr = dttm.Year;
            // Finds the year of the previous month. In January it falls back to the previous year,
            // otherwise it stays on the current year. The days value computed here is not read
            // again in this method.
            int mo = dttm.Month - 1;
            if (mo == 0)
            {
                yr--;
                mo = 12;
            }
            int days = DateTime.DaysInMonth(yr, mo);

            layout.OpenColumn();
            if (!string.IsNullOrEmpty(DateFormat)) ctlDateRange = layout.CreateDateRangeSelector("Report Dates", DateFormat, true, DateTimeKind.Local);
            // With "yyyy" the selector was created just above, and the range is set to January 1
            // through December 31 of the previous month's year. For example, in January of year Y
            // the range covers Y-1, and in March it covers Y.
            if (DateFormat == "yyyy") 
            {
                DateFrom = new DateTime(yr, 1, 1); // from january 1st
                DateTo = new DateTime(yr, 12, 31); // to dec 31
            }
            else ctlDateRange = layout.CreateDateRangeSelector("Report Dates", true, DateTimeKind.Local);
            layout.CloseColumn();
        }


        /// <summary>
        /// Sets the range to the whole previous calendar year. It assumes PrepareControls has
        /// created the selector.
        /// </summary>
        public void SetYearDates()
        {
            DateTime dttm = DateTime.Now;
            int yr = dttm.Year;
            yr--;
            int days = DateTime.DaysInMonth(yr, 12);

            DateFrom = new DateTime(yr, 1, 1);
            DateTo = new DateTime(yr, 12, days);

        }
        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {

            //validate FROM/TO Dates
            if (DateFrom > DateTo)
            {
                MessageBox.Show("Begin and End dates are not valid, please correct");
                return DialogResult.Abort;
            }
            else //can check for same year
            {
                if (CheckYear) //this is a check when only YEAR should be available - Need Same year
                {
                    // For example, a start in December of one year and an end in January of the
                    // next fails here, even though the order is correct.
                    if (DateFrom.Year != DateTo.Year)
                    {
                        MessageBox.Show("Begin and End Year Need to be the same for this report, please correct");
                        return DialogResult.Abort;
                    }
                }
            }

            return DialogResult.OK;
        }

        public override void VerifyParameters()
        {

        }


    }
}
