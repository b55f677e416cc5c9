using System;
using System.Data;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using Syncfusion.Schedule;

namespace TrlDeskNet
	{
	public class TrlDesk_Syncfusion_ScheduleDataProvider :	ScheduleDataProvider,
															IRecurringScheduleDataProvider
		{
		public TrlCore_Context context { get; set; }

		public IScheduleAppointmentList RecurringList { get; } = new ScheduleAppointmentList();
		public TrlCore_SqlTable_Appointment sqlappointment { get; set; }

		public TrlDesk_Syncfusion_ScheduleDataProvider(TrlCore_Context context) : base()
			{
			this.context = context;
			this.sqlappointment = context.global.sqlappointment;
			}

		public override void AddItem(IScheduleAppointment item)
			{
			ExtCore_SqlConn sqlconn = null;

			sqlappointment.SqlInitialize();

			item.Owner = context.global.LogonUserIdFromVoterTable;

			TransformFromSyncfusionAppointment((TrlDesk_Syncfusion_ScheduleAppointment)item);

			sqlappointment.BeginAuditTran(ref sqlconn, sqlappointment.TableId, 0, "");
			sqlappointment.SqlInsert(sqlconn);
			sqlappointment.CommitAuditTran(ref sqlconn, sqlappointment.TableId, sqlappointment.AppointmentId.Data, "Create Appointment: " + sqlappointment.GetDescription());

			sqlappointment.CreateDataRow();
			}

		// For recurring appointments: Adds new appointments till the specified date 
		// (Not yet implemented)
		public void AddNewRecurringAppointments(IRecurringScheduleAppointment item, DateTime dateLimit)
			{

			}

		// For recurring appointments: Checks if there are any new appointments till the specified date and add them if needed.
		// (Not yet implemented)
		public bool CheckAndAddIfNeededRecurringAppointments(DateTime date)
			{
			return false;
			}

		public override void CommitChanges()
			{
			throw new ExtCore_Exception("Missing code for CommitChanges");
			}

		public override IScheduleAppointmentList GetSchedule(DateTime startDate, DateTime endDate)
			{
			ScheduleAppointmentList itemListScheduleAppointments = new Syncfusion.Schedule.ScheduleAppointmentList();

			DateTime dtStartDate = startDate.Date;
			DateTime dtEndDate = endDate.Date;

			for (int i = 0; i < sqlappointment.dtable.Rows.Count; i++)
				{
				int intResult = sqlappointment.GetData(i);

				if (intResult != 0)
					continue;

				if (sqlappointment.StartTime.Data.Date < dtStartDate)
					continue;

				if (sqlappointment.EndTime.Data.Date > dtEndDate)
					continue;

				TrlDesk_Syncfusion_ScheduleAppointment syncfusionappointment = new TrlDesk_Syncfusion_ScheduleAppointment(context);

				TransformToSyncfusionAppointment(syncfusionappointment);

				itemListScheduleAppointments.Add(syncfusionappointment);
				}

			itemListScheduleAppointments.SortStartTime();

			return itemListScheduleAppointments;
			}

		public override IScheduleAppointmentList GetSchedule(DateTime startDate, DateTime endDate, int intOwner)
			{
			ScheduleAppointmentList itemListScheduleAppointments = new Syncfusion.Schedule.ScheduleAppointmentList();

			DateTime dtStartDate = startDate.Date;
			DateTime dtEndDate = endDate.Date;

			for (int i = 0; i < sqlappointment.dtable.Rows.Count; i++)
				{
				int intResult = sqlappointment.GetData(i);
				if (intResult != 0)
					continue;

				if (sqlappointment.EmployeeID_VoterId.Data != intOwner)
					continue;

				if (sqlappointment.StartTime.Data.Date < dtStartDate)
					continue;

				if (sqlappointment.EndTime.Data.Date > dtEndDate)
					continue;

				TrlDesk_Syncfusion_ScheduleAppointment syncfusionappointment = new TrlDesk_Syncfusion_ScheduleAppointment(context);

				TransformToSyncfusionAppointment(syncfusionappointment);

				itemListScheduleAppointments.Add(syncfusionappointment);
				}

			itemListScheduleAppointments.SortStartTime();

			return itemListScheduleAppointments;
			}

		public override IScheduleAppointmentList GetScheduleForDay(DateTime today)
			{
			ScheduleAppointmentList itemListScheduleAppointments = new ScheduleAppointmentList();

			DateTime dtToday = today.Date;

			for (int i = 0; i < sqlappointment.dtable.Rows.Count; i++)
				{
				int intResult = sqlappointment.GetData(i);

				if (intResult != 0)
					continue;

				if ((sqlappointment.StartTime.Data.Date <= dtToday) && (sqlappointment.EndTime.Data.Date >= dtToday))
					{
					TrlDesk_Syncfusion_ScheduleAppointment syncfusionappointment = new TrlDesk_Syncfusion_ScheduleAppointment(context);
					TransformToSyncfusionAppointment(syncfusionappointment);

					itemListScheduleAppointments.Add(syncfusionappointment);
					}
				}
			
			itemListScheduleAppointments.SortStartTime();

			return itemListScheduleAppointments;
			}

		public override IScheduleAppointmentList GetScheduleForDay(DateTime today, int intOwner)
			{
			ScheduleAppointmentList itemListScheduleAppointments = new ScheduleAppointmentList();

			DateTime dtToday = today.Date;

			for (int i = 0; i < sqlappointment.dtable.Rows.Count; i++)
				{
				int intResult = sqlappointment.GetData(i);

				if (intResult != 0)
					continue;

				if (sqlappointment.EmployeeID_VoterId.Data != intOwner)
					continue;

				if ((sqlappointment.StartTime.Data.Date <= dtToday) && (sqlappointment.EndTime.Data.Date >= dtToday))
					{
					TrlDesk_Syncfusion_ScheduleAppointment syncfusionappointment = new TrlDesk_Syncfusion_ScheduleAppointment(context);
					TransformToSyncfusionAppointment(syncfusionappointment);

					itemListScheduleAppointments.Add(syncfusionappointment);
					}
				}

			itemListScheduleAppointments.SortStartTime();

			return itemListScheduleAppointments;
			}

		public int GetUniqueID()
			{
			return -1;
			}

		public override void InitLists()
			{
			base.InitLists();
			}

		public override IScheduleAppointment NewScheduleAppointment()
			{
			return new TrlDesk_Syncfusion_ScheduleAppointment(context);
			}

		public override void RemoveItem(IScheduleAppointment item)
			{
			ExtCore_SqlConn sqlconn = null;
			int intAppointmentId = item.UniqueID;

			sqlappointment.FindRow(intAppointmentId);
			if (sqlappointment.drow == null)
				throw new ExtCore_Exception(string.Format("Appointment {0} not found", intAppointmentId));

			sqlappointment.BeginAuditTran(ref sqlconn, sqlappointment.TableId, intAppointmentId, "Delete Appointment: " + sqlappointment.GetDescription());
			sqlappointment.SqlDelete(sqlconn, intAppointmentId);
			sqlappointment.CommitAuditTran(ref sqlconn);

			sqlappointment.RemoveCurrentDataRow();
			}

		// Removes all recurring appointments corresponds to the specified recurrence
		// (Not yet implemented)
		public bool RemoveRecurringAppointments(IRecurringScheduleAppointment item)
			{
			return false;
			}

		public override void SaveModifiedItem(IScheduleAppointment appModifiedItem, IScheduleAppointment appOriginalItem)
			{
			ExtCore_SqlConn sqlconn = null;

			if (appModifiedItem.UniqueID != appOriginalItem.UniqueID)
				throw new ExtCore_Exception();

			int intAppointmentId = appOriginalItem.UniqueID;
			sqlappointment.FindRow(intAppointmentId);
			if (sqlappointment.drow == null)
				throw new ExtCore_Exception(string.Format("Appointment {0} not found", intAppointmentId));

			bool blnChanged = false;

			TrlDesk_Syncfusion_ScheduleAppointment transitionalAppointment = (TrlDesk_Syncfusion_ScheduleAppointment)appModifiedItem;

			sqlappointment.AllDay								.AssignIfDifferent(transitionalAppointment.AllDay,							ref blnChanged);
			sqlappointment.AvailableForNonProfitDemo			.AssignIfDifferent(transitionalAppointment.AvailableForNonProfitDemo,		ref blnChanged);
			sqlappointment.AvailableForPoliticalDemo			.AssignIfDifferent(transitionalAppointment.AvailableForPoliticalDemo,		ref blnChanged);
			sqlappointment.DemoSlotBooked						.AssignIfDifferent(transitionalAppointment.DemoSlotBooked,					ref blnChanged);
			sqlappointment.IncludeWhenSharing					.AssignIfDifferent(transitionalAppointment.IncludeWhenSharing,				ref blnChanged);

			sqlappointment.CreationTime							.AssignIfDifferent(transitionalAppointment.CreationTime,					ref blnChanged);
			sqlappointment.EndTime								.AssignIfDifferent(transitionalAppointment.EndTime,							ref blnChanged);
			sqlappointment.LastModificationTime					.AssignIfDifferent(transitionalAppointment.LastModificationTime,			ref blnChanged);
			sqlappointment.ReminderDate							.AssignIfDifferent(transitionalAppointment.ReminderDate,					ref blnChanged);
			sqlappointment.StartTime							.AssignIfDifferent(transitionalAppointment.StartTime,						ref blnChanged);

			sqlappointment.AppointmentCategoryId				.AssignIfDifferent(transitionalAppointment.AppointmentCategoryId,			ref blnChanged);
			sqlappointment.EmployeeID_VoterId					.AssignIfDifferent(transitionalAppointment.Owner,							ref blnChanged);
			sqlappointment.AppointmentId						.AssignIfDifferent(transitionalAppointment.UniqueID,						ref blnChanged);
			sqlappointment.EventId								.AssignIfDifferent(transitionalAppointment.EventId,							ref blnChanged);
			sqlappointment.MasterAppointmentId					.AssignIfDifferent(transitionalAppointment.MasterAppointmentId,				ref blnChanged);

			sqlappointment.AppointmentSettingsMember			.AssignIfDifferent(transitionalAppointment.AppointmentSettingsMember,		ref blnChanged);
			sqlappointment.Description							.AssignIfDifferent(transitionalAppointment.Content,							ref blnChanged);
			sqlappointment.ICalReminder							.AssignIfDifferent(transitionalAppointment.ICalReminder,					ref blnChanged);
			sqlappointment.ICalRRule							.AssignIfDifferent(transitionalAppointment.ICalRRule,						ref blnChanged);
			sqlappointment.Location								.AssignIfDifferent(transitionalAppointment.Location,						ref blnChanged);
			sqlappointment.OutlookEntryId						.AssignIfDifferent(transitionalAppointment.OutlookEntryId,					ref blnChanged);
			sqlappointment.OutlookUser							.AssignIfDifferent(transitionalAppointment.OutlookUser,						ref blnChanged);
			sqlappointment.RecurrenceInfoMember					.AssignIfDifferent(transitionalAppointment.RecurrenceInfoMember,			ref blnChanged);
			sqlappointment.Subject								.AssignIfDifferent(transitionalAppointment.Subject,							ref blnChanged);

			if (!blnChanged)
				return;
			
			sqlappointment.BeginAuditTran(ref sqlconn, sqlappointment.TableId, intAppointmentId, "Update Appointment: " + sqlappointment.GetDescription());
			sqlappointment.SqlUpdate(sqlconn, intAppointmentId);
			sqlappointment.CommitAuditTran(ref sqlconn);

			sqlappointment.SetData();
			}

		// For recurring appointments: Saves only the modified appointment corresponds to the specified date.
		// (Not yet implemented)
		public void SaveModifiedRecurringAppointment(IRecurringScheduleAppointment modifiedItem, IRecurringScheduleAppointment originalItem, RecurringAppointmentEditAction action)
			{
			}





		// --------------------------------------------------------------------------------------------
		//  Private methods
		// --------------------------------------------------------------------------------------------

		private void TransformFromSyncfusionAppointment(TrlDesk_Syncfusion_ScheduleAppointment appointment)
			{
			sqlappointment.AllDay                       .AssignIfDifferent(appointment.AllDay);
			sqlappointment.IncludeWhenSharing           .AssignIfDifferent(appointment.IncludeWhenSharing);

			if (sqlappointment.sqldatabase.IsLicense)
				{
				sqlappointment.AvailableForNonProfitDemo.AssignIfDifferent(appointment.AvailableForNonProfitDemo);
				sqlappointment.AvailableForPoliticalDemo.AssignIfDifferent(appointment.AvailableForPoliticalDemo);
				sqlappointment.DemoSlotBooked           .AssignIfDifferent(appointment.DemoSlotBooked);
				}

			sqlappointment.CreationTime.AssignIfDifferent(appointment.CreationTime);
			sqlappointment.EndTime.AssignIfDifferent(appointment.EndTime);
			sqlappointment.LastModificationTime.AssignIfDifferent(appointment.LastModificationTime);
			sqlappointment.ReminderDate.AssignIfDifferent(appointment.ReminderDate);
			sqlappointment.StartTime.AssignIfDifferent(appointment.StartTime);
			sqlappointment.AppointmentCategoryId.AssignIfDifferent(appointment.AppointmentCategoryId);
			sqlappointment.EmployeeID_VoterId.AssignIfDifferent(appointment.Owner);
			sqlappointment.AppointmentId.AssignIfDifferent(appointment.UniqueID);
			sqlappointment.EventId.AssignIfDifferent(appointment.EventId);
			sqlappointment.MasterAppointmentId.AssignIfDifferent_NullIfZero(appointment.MasterAppointmentId);

			sqlappointment.AppointmentSettingsMember.AssignIfDifferent(appointment.AppointmentSettingsMember);
			sqlappointment.Description.AssignIfDifferent(appointment.Content);
			sqlappointment.ICalReminder.AssignIfDifferent(appointment.ICalReminder);
			sqlappointment.ICalRRule.AssignIfDifferent(appointment.ICalRRule);
			sqlappointment.Location.AssignIfDifferent(appointment.Location);
			sqlappointment.OutlookEntryId.AssignIfDifferent(appointment.OutlookEntryId);
			sqlappointment.OutlookUser.AssignIfDifferent(appointment.OutlookUser);
			sqlappointment.RecurrenceInfoMember.AssignIfDifferent(appointment.RecurrenceInfoMember);
			sqlappointment.Subject.AssignIfDifferent(appointment.Subject);
			}

		private void TransformToSyncfusionAppointment(TrlDesk_Syncfusion_ScheduleAppointment appointment)
			{
			appointment.AllDay = sqlappointment.AllDay.Data;
			appointment.IncludeWhenSharing = sqlappointment.IncludeWhenSharing.Data;

			if (sqlappointment.sqldatabase.IsLicense)
				{
				appointment.AvailableForNonProfitDemo = sqlappointment.AvailableForNonProfitDemo.Data;
				appointment.AvailableForPoliticalDemo = sqlappointment.AvailableForPoliticalDemo.Data;
				appointment.DemoSlotBooked = sqlappointment.DemoSlotBooked.Data;
				}

			appointment.CreationTime = sqlappointment.CreationTime.Data;
			appointment.EndTime = sqlappointment.EndTime.Data;
			appointment.LastModificationTime = sqlappointment.LastModificationTime.Data;
			appointment.ReminderDate = sqlappointment.ReminderDate.Data;
			appointment.StartTime = sqlappointment.StartTime.Data;
			appointment.AppointmentCategoryId = sqlappointment.AppointmentCategoryId.Data;
			appointment.Owner = sqlappointment.EmployeeID_VoterId.Data;
			appointment.UniqueID = sqlappointment.AppointmentId.Data;
			appointment.EventId = sqlappointment.EventId.Data;
			appointment.MasterAppointmentId = sqlappointment.MasterAppointmentId.Data;

			appointment.AppointmentSettingsMember = sqlappointment.AppointmentSettingsMember.Text;
			appointment.Content = sqlappointment.Description.Text;
			appointment.ICalReminder = sqlappointment.ICalReminder.Text;
			appointment.ICalRRule = sqlappointment.ICalRRule.Text;
			appointment.Location = sqlappointment.Location.Text;
			appointment.OutlookEntryId = sqlappointment.OutlookEntryId.Text;
			appointment.OutlookUser = sqlappointment.OutlookUser.Text;
			appointment.RecurrenceInfoMember = sqlappointment.RecurrenceInfoMember.Text;
			appointment.Subject = sqlappointment.Subject.Text;
			}
		}
	}
