using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// Panel placed on the new-pledge dialog for the payment schedule of a pledge: how often it
    /// recurs (daily, weekly, monthly, quarterly, yearly, every n periods), from which date, and
    /// until a date or for a number of payments. Prepare_vPledge builds the controls;
    /// CreateRecurrence_vPledge returns the pattern the controls describe.
    /// </summary>
    public class TrlDesk_Panel_Pledge_RecurrenceForm : TrlDesk_Panel
    {
        private ExtDesk_ComboBox ctlRecurrenceType;
        private ExtDesk_IntegerBox ctlRecurEvery;
        private ExtDesk_DateTimePicker ctlStartDate;
        private ExtDesk_RadioButton ctlEndByDate;
        private ExtDesk_DateTimePicker ctlEndDate;
        private ExtDesk_RadioButton ctlEndAfter;
        private ExtDesk_IntegerBox ctlOccurrences;

        public TrlCore_Pledge_RecurrencePattern PledgeRecurrencePattern;

        public TrlDesk_Panel_Pledge_RecurrenceForm(TrlCore_Context context) : base(context)
        {
        }

        /// <summary>Creates the pattern for dtStart to dtEnd and the controls showing it.</summary>
        public void Prepare_vPledge(DateTime dtStart, DateTime dtEnd)
        {
            PledgeRecurrencePattern = new TrlCore_Pledge_RecurrencePattern(context);
            PledgeRecurrencePattern.IsRecurring = true;
            PledgeRecurrencePattern.RecurrenceType = TrlCore_Enum_Pledge_RecurrenceType.Monthly;
            PledgeRecurrencePattern.intRecurEvery = 1;
            PledgeRecurrencePattern.StartDate = dtStart.Date;
            PledgeRecurrencePattern.EndDate = dtEnd;
            PledgeRecurrencePattern.RecurrenceEndType = TrlCore_Enum_Pledge_RecurrenceEndType.Date;

            ExtDesk_Layout layout = base.OpenLayout();
            ctlRecurrenceType = layout.CreateComboBox("Frequency", 120, 0);
            ctlRecurrenceType.Add("Daily", (int)TrlCore_Enum_Pledge_RecurrenceType.Daily);
            ctlRecurrenceType.Add("Weekly", (int)TrlCore_Enum_Pledge_RecurrenceType.Weekly);
            ctlRecurrenceType.Add("Monthly", (int)TrlCore_Enum_Pledge_RecurrenceType.Monthly);
            ctlRecurrenceType.Add("Quarterly", (int)TrlCore_Enum_Pledge_RecurrenceType.Quarterly);
            ctlRecurrenceType.Add("Yearly", (int)TrlCore_Enum_Pledge_RecurrenceType.Yearly);
            ctlRecurrenceType.SelectedIndex = 2;
            layout.NewLine();
            ctlRecurEvery = layout.CreateIntegerBox("Every (periods)", 60, true);
            ctlRecurEvery.Data = 1;
            ctlStartDate = layout.CreateDateTimePicker("Start Date", 110, true);
            ctlStartDate.ShowCheckBox = false;
            ctlStartDate.Value = dtStart.Date;
            layout.y += 5;
            ctlEndByDate = layout.CreateRadioButton("End by date", 150, true, true);
            ctlEndDate = layout.CreateDateTimePicker("End Date", 110, true);
            ctlEndDate.ShowCheckBox = false;
            ctlEndDate.Value = dtEnd.Date;
            ctlEndAfter = layout.CreateRadioButton("End after a number of payments", 250, false, true);
            ctlOccurrences = layout.CreateIntegerBox("Payments", 60, true);
            ctlOccurrences.Data = 12;
            base.CloseLayout();
        }

        /// <summary>Returns the pattern as the controls now describe it.</summary>
        public TrlCore_Pledge_RecurrencePattern CreateRecurrence_vPledge()
        {
            TrlCore_Pledge_RecurrencePattern pattern = new TrlCore_Pledge_RecurrencePattern(context);
            pattern.IsRecurring = true;
            pattern.RecurrenceType = (TrlCore_Enum_Pledge_RecurrenceType)ctlRecurrenceType.GetId();
            pattern.intRecurEvery = Math.Max(1, ctlRecurEvery.Data);
            // A quarter is three months, counted by the monthly rule.
            if (pattern.RecurrenceType == TrlCore_Enum_Pledge_RecurrenceType.Quarterly)
                pattern.intRecurEvery *= 3;
            pattern.StartDate = ctlStartDate.Value.Date;
            pattern.listWeekdays.Add(pattern.StartDate.DayOfWeek);
            pattern.listDates.Add(pattern.StartDate.Day);
            pattern.listMonths.Add((TrlCore_Enum_Pledge_Month)pattern.StartDate.Month);
            pattern.intDayOfMonthInYearlyRecurrence = pattern.StartDate.Day;
            if (ctlEndAfter.Checked)
            {
                pattern.RecurrenceEndType = TrlCore_Enum_Pledge_RecurrenceEndType.Occurrences;
                pattern.intEndAfterOccurences = ctlOccurrences.Data;
                pattern.EndDate = DateTime.MaxValue;
            }
            else
            {
                pattern.RecurrenceEndType = TrlCore_Enum_Pledge_RecurrenceEndType.Date;
                pattern.EndDate = ctlEndDate.Value;
            }
            PledgeRecurrencePattern = pattern;
            return pattern;
        }
    }
}
