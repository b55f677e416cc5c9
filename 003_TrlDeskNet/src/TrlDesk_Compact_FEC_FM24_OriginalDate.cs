/*
 * Dialog that asks for a report's beginning and ending dates, pre-filled with the previous
 * calendar month when its controls are built. A caller can switch both pickers to the whole
 * previous year with SetYearDates, but only after PrepareControls has created them. Validate
 * accepts the range only when the start is not after the end. If the flag passed to the
 * three-argument constructor was true, both dates must also fall in the same year.
 */
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_FEC_FM24_OriginalDate : TrlDesk_Panel_Info
    {

        public ExtDesk_DateTimePicker ctlBeginTime;
        public ExtDesk_DateTimePicker ctlEndTime;
        /// <summary>
        /// When true, Validate also rejects ranges that span two calendar years; only the
        /// three-argument constructor sets it.
        /// </summary>
        bool CheckYear = false;
        public TrlDesk_Compact_FEC_FM24_OriginalDate(TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            this.WindowId = 51676;
            this.WindowPreferenceVersion = 1;
        }

        public TrlDesk_Compact_FEC_FM24_OriginalDate(TrlCore_Context context, Control controlOwner, bool flgValue)
            : base(context, controlOwner)
        {
            CheckYear = flgValue;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            DateTime dtNow = System.DateTime.Now;
            this.Text = "Report Beginning and Ending Times";

            int year = dtNow.Year;
            // Step back one month. In January this gives 0, so the branch below wraps to December
            // of the prior year.
            int month = dtNow.Month - 1;
            if (month == 0)
            {
                year--;
                month = 12;
            }

            // Last day of the chosen month, with leap years handled, e.g. 29 for February in a
            // leap year.
            int day = System.DateTime.DaysInMonth(year, month);

            layout.OpenColumn();
            ctlBeginTime = layout.CreateDateTimePicker("From:", 100, false);
            ctlBeginTime.ShowCheckBox = false;
            ctlBeginTime.Value = new DateTime(year, month, 1);

            layout.NewLine();
            ctlEndTime = layout.CreateDateTimePicker("Through:", 100, true);
            ctlEndTime.ShowCheckBox = false;
            ctlEndTime.Value = new DateTime(year, month, day);
            layout.CloseColumn();

        }

        public void SetYearDates()
        {
            DateTime dtNow = System.DateTime.Now;

            int year = dtNow.Year;
            year --;

            // Always 31, because the month is December, so the range covers all of last year.
            int day = System.DateTime.DaysInMonth(year, 12);
            ctlBeginTime.Value = new DateTime (year,1,1);
            ctlEndTime.Value =  new DateTime (year,12,day);
        }

        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
            // Full date-time values are compared, so a begin equal to the end passes.
            if (ctlBeginTime.Value > ctlEndTime.Value)
            {
                System.Windows.Forms.MessageBox.Show("Begin and Ends time are not valid, please correct");
                return DialogResult.Abort;
            }

            if (CheckYear)
            {
                if (ctlBeginTime.Value.Year != ctlEndTime.Value.Year)
                {
                    System.Windows.Forms.MessageBox.Show("Begin and End Year Need to be the same for this report, please correct");
                    return DialogResult.Abort;
                }
            }
            return DialogResult.OK;
        }

        public override void VerifyParameters()
        {
        }

    }
}
