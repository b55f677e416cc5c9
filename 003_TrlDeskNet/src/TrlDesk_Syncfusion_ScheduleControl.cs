using System;

using Syncfusion.Windows.Forms.Schedule;
using TrlCore;

namespace TrlDeskNet
	{
	public class TrlDesk_Syncfusion_ScheduleControl : ScheduleControl
		{
		public TrlCore_Context context { get; set; }

		public TrlDesk_Syncfusion_ScheduleControl(TrlCore_Context context) : base()
			{
			this.context = context;
			}

		protected override ScheduleGrid CreateScheduleGrid(NavigationCalendar calendar, ScheduleControl schedule, DateTime initialDate)
			{
			return new TrlDesk_Syncfusion_ScheduleGrid(context, calendar, schedule, initialDate);
			}
		}
	}
