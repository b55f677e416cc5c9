using System;
using System.Windows.Forms;
using TrlCore;
using ExtDeskNet;

using Janus.Windows.Schedule;

namespace TrlDeskNet
{
    /// <summary>
    /// Modeless list of the appointments whose reminders have come due. The calendar card opens it
    /// with CreateReminder for the first reminder and adds later ones with AddItem while it stays
    /// open. OK dismisses the listed reminders.
    /// </summary>
    public class TrlDesk_Compact_AppointmentReminder : TrlDesk_Panel_Info
    {
        private ExtDesk_ListBox ctlReminders;
        private Schedule ctlSchedule;

        public TrlDesk_Compact_AppointmentReminder(TrlCore_Context context, Object controlOwner) : base(context, controlOwner)
        {
            WindowId = 57903;
            WindowPreferenceVersion = 1;
            this.Text = "Reminders";
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            ctlReminders = layout.CreateListBox(400, 150);
        }

        /// <summary>Starts the list with the first due appointment of the schedule.</summary>
        public void CreateReminder(Schedule schedule, ScheduleAppointment appointment)
        {
            ctlSchedule = schedule;
            ctlReminders.Items.Clear();
            AddItem(appointment);
        }

        /// <summary>Adds a due appointment to the list, once.</summary>
        public void AddItem(ScheduleAppointment appointment)
        {
            foreach (object item in ctlReminders.Items)
            {
                if (item is ExtDesk_ListBoxItem listitem && listitem.Tag == appointment)
                    return;
            }
            string strText = appointment.StartTime.ToString("g") + "  " + appointment.Text;
            ctlReminders.Add(strText, appointment.StartTime.ToString("s"), ctlReminders.Items.Count, appointment);
        }

        protected override DialogResult Validate(object sender, EventArgs evArgs)
        {
            foreach (object item in ctlReminders.Items)
            {
                if (item is ExtDesk_ListBoxItem listitem && listitem.Tag is ScheduleAppointment appointment)
                    appointment.Reminder.Enabled = false;
            }
            return DialogResult.OK;
        }

        public override void VerifyParameters()
        {
        }
    }
}
