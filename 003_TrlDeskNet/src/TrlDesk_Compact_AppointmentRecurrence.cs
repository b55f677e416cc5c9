using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using TrlCore;
using ExtDeskNet;

using Janus.Windows.Schedule;

namespace TrlDeskNet
{
    /// <summary>
    /// Sets how an appointment repeats. The appointment form calls Prepare, then
    /// PrepareRecurrenceForm with the saved appointment, then shows the dialog modally. OK writes
    /// the pattern into the appointment's recurrence column (the schedule's RecurrenceInfoMember)
    /// as "FREQ=...;INTERVAL=n" with an optional "COUNT=n" or "UNTIL=yyyyMMdd"; "Does not repeat"
    /// clears it.
    /// </summary>
    public class TrlDesk_Compact_AppointmentRecurrence : TrlDesk_Panel_Info
    {
        private ScheduleAppointment Appointment;

        private ExtDesk_RadioButton ctlNone;
        private ExtDesk_RadioButton ctlDaily;
        private ExtDesk_RadioButton ctlWeekly;
        private ExtDesk_RadioButton ctlMonthly;
        private ExtDesk_RadioButton ctlYearly;
        private ExtDesk_IntegerBox ctlInterval;
        private ExtDesk_RadioButton ctlNoEnd;
        private ExtDesk_RadioButton ctlEndAfter;
        private ExtDesk_IntegerBox ctlOccurrences;
        private ExtDesk_RadioButton ctlEndBy;
        private ExtDesk_DateTimePicker ctlEndDate;

        public TrlDesk_Compact_AppointmentRecurrence(TrlCore_Context context, Object controlOwner) : base(context, controlOwner)
        {
            WindowId = 57904;
            WindowPreferenceVersion = 1;
            this.Text = "Appointment Recurrence";
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            layout.OpenColumn(160);
            ctlNone = layout.CreateRadioButton("Does not repeat", 140, true, true);
            ctlDaily = layout.CreateRadioButton("Daily", 140, false, true);
            ctlWeekly = layout.CreateRadioButton("Weekly", 140, false, true);
            ctlMonthly = layout.CreateRadioButton("Monthly", 140, false, true);
            ctlYearly = layout.CreateRadioButton("Yearly", 140, false, true);
            layout.CloseColumn();

            layout.OpenColumn();
            ctlInterval = layout.CreateIntegerBox("Repeat every", 60, true);
            ctlInterval.Data = 1;
            layout.y += 10;
            ctlNoEnd = layout.CreateRadioButton("No end date", 200, true, true);
            ctlEndAfter = layout.CreateRadioButton("End after a number of occurrences", 250, false, true);
            ctlOccurrences = layout.CreateIntegerBox("Occurrences", 60, true);
            ctlOccurrences.Data = 10;
            ctlEndBy = layout.CreateRadioButton("End by", 200, false, true);
            ctlEndDate = layout.CreateDateTimePicker("End date", 120, true);
            layout.CloseColumn();
        }

        /// <summary>Shows the pattern the appointment already has.</summary>
        public void PrepareRecurrenceForm(ScheduleAppointment appointment)
        {
            Appointment = appointment.MasterAppointment ?? appointment;
            ctlEndDate.Value = Appointment.StartTime.Date.AddMonths(1);

            string strRule = Appointment.Schedule != null ? Convert.ToString(Appointment.GetValue(Appointment.Schedule.RecurrenceInfoMember)) : null;
            if (string.IsNullOrWhiteSpace(strRule))
                return;

            Dictionary<string, string> parts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string part in strRule.Split(';'))
            {
                int i = part.IndexOf('=');
                if (i > 0) parts[part.Substring(0, i).Trim()] = part.Substring(i + 1).Trim();
            }

            string s;
            parts.TryGetValue("FREQ", out s);
            switch ((s ?? "").ToUpperInvariant())
            {
                case "WEEKLY": ctlWeekly.Checked = true; break;
                case "MONTHLY": ctlMonthly.Checked = true; break;
                case "YEARLY": ctlYearly.Checked = true; break;
                default: ctlDaily.Checked = true; break;
            }

            int n;
            if (parts.TryGetValue("INTERVAL", out s) && int.TryParse(s, out n)) ctlInterval.Data = n;
            DateTime d;
            if (parts.TryGetValue("COUNT", out s) && int.TryParse(s, out n))
            {
                ctlEndAfter.Checked = true;
                ctlOccurrences.Data = n;
            }
            else if (parts.TryGetValue("UNTIL", out s) && DateTime.TryParseExact(s, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
            {
                ctlEndBy.Checked = true;
                ctlEndDate.Value = d;
            }
        }

        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
            string strRule = null;
            if (!ctlNone.Checked)
            {
                if (ctlInterval.Data < 1)
                {
                    ExtDesk_Util.DisplayError(this, "Please enter how often the appointment repeats.");
                    return DialogResult.Abort;
                }
                string strFreq = ctlWeekly.Checked ? "WEEKLY" : ctlMonthly.Checked ? "MONTHLY" : ctlYearly.Checked ? "YEARLY" : "DAILY";
                strRule = "FREQ=" + strFreq + ";INTERVAL=" + ctlInterval.Data.ToString(CultureInfo.InvariantCulture);
                if (ctlEndAfter.Checked)
                    strRule += ";COUNT=" + ctlOccurrences.Data.ToString(CultureInfo.InvariantCulture);
                else if (ctlEndBy.Checked)
                    strRule += ";UNTIL=" + ctlEndDate.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
            }

            Appointment.SetValue(Appointment.Schedule.RecurrenceInfoMember, strRule);
            return DialogResult.OK;
        }

        public override void VerifyParameters()
        {
        }
    }
}
