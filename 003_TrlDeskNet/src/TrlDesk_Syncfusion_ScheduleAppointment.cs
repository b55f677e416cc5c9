using System;

using Syncfusion.Schedule;
using TrlCore;

namespace TrlDeskNet
	{
	/// <summary>
	/// One appointment as the schedule control sees it; TrlDesk_Syncfusion_ScheduleDataProvider copies it
	/// to and from the appointment table.
	/// </summary>
	public class TrlDesk_Syncfusion_ScheduleAppointment : IScheduleAppointment
		{
		public TrlCore_Context context { get; set; }

		public bool AllDay { get; set; }
		public bool AvailableForNonProfitDemo { get; set; }
		public bool AvailableForPoliticalDemo { get; set; }
		public bool DemoSlotBooked { get; set; }
		public bool IncludeWhenSharing { get; set; }

		public DateTime CreationTime { get; set; }
		public DateTime EndTime { get; set; }
		public DateTime LastModificationTime { get; set; }
		public DateTime ReminderDate { get; set; }
		public DateTime StartTime { get; set; }

		public int AppointmentCategoryId { get; set; }
		public int EventId { get; set; }
		public int MasterAppointmentId { get; set; }
		public int Owner { get; set; }
		public int UniqueID { get; set; }

		public string AppointmentSettingsMember { get; set; } = "";
		public string Content { get; set; } = "";
		public string ICalReminder { get; set; } = "";
		public string ICalRRule { get; set; } = "";
		public string Location { get; set; } = "";
		public string OutlookEntryId { get; set; } = "";
		public string OutlookUser { get; set; } = "";
		public string RecurrenceInfoMember { get; set; } = "";
		public string Subject { get; set; } = "";

		public TrlDesk_Syncfusion_ScheduleAppointment(TrlCore_Context context)
			{
			this.context = context;
			CreationTime = DateTime.Now;
			LastModificationTime = CreationTime;
			}

		public object Clone()
			{
			return MemberwiseClone();
			}
		}
	}
