using System;

using Syncfusion.Windows.Forms.Schedule;
using TrlCore;

namespace TrlDeskNet
	{
	public class TrlDesk_Syncfusion_ScheduleGrid : ScheduleGrid
		{
		public TrlCore_Context context { get; set; }

		private ScheduleControl schedule { get; set; }

		public TrlDesk_Syncfusion_ScheduleGrid(TrlCore_Context context, NavigationCalendar calendar, ScheduleControl schedule, DateTime initialDate) : base(calendar, schedule, initialDate)
			{
			this.context = context;
			this.schedule = schedule;
			}

		protected override void OnShowingAppointmentForm(ShowingAppointFormEventArgs args)
			{
			AppointmentForm appointmentform = args.AppointmentForm;
			schedule.RaiseShowingAppointmentForm(args);
			}
		}
	}
