/*
 * Copies one existing appointment to each user the operator ticks, all inside a single audited
 * database transaction. PrepareControls fills the checklist from the global user table and leaves
 * out the contact that owns the source appointment, so the Schedule and ScheduleappointmentSource
 * fields must be set before the controls are prepared. ActionProcess walks the ticked items and
 * calls ActionProcess_Detail once per item. Each call reuses the appointment table object kept in
 * Schedule.Tag, whose current row is the source.
 */
namespace TrlDeskNet
{
	using System;
	using System.Data;
	using System.Windows.Forms;
	using ExtCore;
	using ExtDeskNet;
	using Janus.Windows.Schedule;
	using TrlCore;
	using static ExtDeskNet.ExtDesk_Control_ExtensionMethods;

	//TrlDesk_Compact_CopyAppointment
	public class TrlDesk_Compact_CopyAppointment : TrlDesk_Panel_Process
        { //class TrlDesk_Compact_CopyAppointment
		/// <summary>
		/// Each item's ID is a user's ContactId, which ActionProcess_Detail stores as the copy's
		/// employee.
		/// </summary>
		public ExtDesk_CheckedListPanel ctlUser;
		public Janus.Windows.Schedule.Schedule Schedule;
		public Janus.Windows.Schedule.ScheduleAppointment ScheduleappointmentSource;

		public TrlDesk_Compact_CopyAppointment(TrlCore_Context context, Control controlOwner)
			: base(context: context, controlOwner: controlOwner)
			{ //TrlDesk_Compact_CopyAppointment
			this.WindowId = 51591;
			this.WindowPreferenceVersion = 1;
			}//TrlDesk_Compact_CopyAppointment
		public override DialogResult ActionProcess(object sender, EventArgs eventargs)
			{ //ActionProcess
			//Variable declarations
			
			var ExtDesk_ListBoxItem_item = default(ExtDesk_ListBoxItem);
			var int_i = default(int);
			var sqlconn = default(ExtCore_SqlConn);
			
			//Copy Appointment
			context.@global.sqldatabasePrimary.BeginAuditTran(ref sqlconn, 42328, 0, "Copy appointment");
			
			//For loop for Schedule Users
			for (int_i = 0; int_i < ctlUser.Items.Count; int_i++)
				{ //for
					ExtDesk_ListBoxItem_item = ctlUser.GetItem(int_i);
					
					// Unticked users get no copy; with none ticked, the audit transaction is still
					// begun and committed with no inserts.
					if(!ExtDesk_ListBoxItem_item.Checked) continue;
					//Copy Appointment Detail
					{
						ActionProcess_Detail(sqlconn, ExtDesk_ListBoxItem_item.ID);
					}
				} //for
			
			context.@global.sqldatabasePrimary.CommitAuditTran(ref sqlconn);

			//return the DialogResult
			return DialogResult.OK;
			}//ActionProcess

		public void ActionProcess_Detail(ExtCore_SqlConn sqlconn, int intVoterId)
		{//ActionProcess_Detail

			TrlCore_SqlTable_Appointment sqlappointment;
			DataRow drow;
			DateTime ToDay_now;

			ToDay_now = DateTime.Now;



			sqlappointment = (TrlCore_SqlTable_Appointment)Schedule.Tag;

			// Each value below is read from this saved source row, not from the column fields that
			// SqlInitialize prepares for the new record.
			drow = sqlappointment.drow;

			try
			{
				sqlappointment.SqlInitialize();

				sqlappointment.AppointmentCategoryId.Data = sqlappointment.AppointmentCategoryId.GetDataForSpecifiedRow(drow);

				sqlappointment.AppointmentSettingsMember.Text = sqlappointment.AppointmentSettingsMember.GetText(drow);

				// The copy gets its own creation time; apart from the user and master id, every
				// other field is taken straight from the source row.
				sqlappointment.CreationTime.Data = ToDay_now;

				sqlappointment.Description.Text = sqlappointment.Description.GetText(drow);

				sqlappointment.EmployeeID_VoterId.Data = intVoterId;

				sqlappointment.EndTime.Data = sqlappointment.EndTime.GetData(drow);

				sqlappointment.EventId.Data = sqlappointment.EventId.GetDataForSpecifiedRow(drow);

				// The source's AppointmentId goes into MasterAppointmentId, which links every copy
				// back to the appointment it came from.
				sqlappointment.MasterAppointmentId.Data = sqlappointment.AppointmentId.GetDataForSpecifiedRow(drow);

				sqlappointment.RecurrenceInfoMember.Text = sqlappointment.RecurrenceInfoMember.GetText(drow);

				sqlappointment.StartTime.Data = sqlappointment.StartTime.GetData(drow);

				sqlappointment.Subject.Text = sqlappointment.Subject.GetText(drow);

				sqlappointment.IncludeWhenSharing.Data = sqlappointment.IncludeWhenSharing.GetData(drow);
				



				sqlappointment.SqlInsert(sqlconn);

				sqlappointment.CreateDataRow();
			}//try
			finally
			{//finally
				// Runs whether or not the insert succeeds and reloads the fields from the saved
				// source row, so the shared table object again holds the original appointment's
				// values.
				sqlappointment.GetData(drow);
			}//finally

	}//ActionProcess_Detail
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
			{ //PrepareControls
			base.Text = "Duplicate Appointment";
			


			//First panel
			layout.OpenColumn();
			
			

			//Users panel
			ExtDesk_GroupPanel layout_User = layout.OpenGroupPanel("Users", ExtDesk_Icon.group_user24, 440, 240);
			layout.y = layout.y + 5;
			//Defining Users checklist
			ctlUser = layout.CreateCheckedListPanel(300, 200);
			ctlUser.PrepareAfter();
			ctlUser.AnchorAllSides();
			// Must run after ctlUser is created, because it adds items to that list.
			PrepareControls_BuildList();
			layout.CloseGroupPanel();

			//Set Group panels to only show header
			layout_User.HeaderOnly = true;

			layout_User.AnchorAllSides();

			layout.CloseColumn();

			} //PrepareControls


		public void PrepareControls_BuildList()
			{ //PrepareControls_BuildList
			TrlCore_SqlTable_User table;
			string strScheduleUsers;
			int int_il;
			int Schedule_id;


			table = context.global.sqluser;
			// Owner is cast to int and compared with each ContactId below, so the schedule owner
			// never appears in the list.
			Schedule_id = (int)ScheduleappointmentSource.Owner;


			//Make sure only select users are shown
			for (int_il = 0; int_il < table.dtable.Rows.Count; int_il++)
				{ //for
				
				table.GetData(int_il);

				//Filter out schedule users
					
				if (table.sqlvoter.ContactId.Data == Schedule_id) continue;

				strScheduleUsers = table.sqlvoter.FirstName.Text + " " + table.sqlvoter.LastName.Text;

				// Added unticked, with ContactId as the item ID that ActionProcess later passes
				// on.
				ctlUser.AddFull(strScheduleUsers, table.sqlvoter.ContactId.Data, false);

				}//for
			ctlUser.ShowAll();
			}//PrepareControls_BuildList


		public override void VerifyParameters()
			{ //VerifyParameters
			}//VerifyParameters
		}//class TrlDesk_Compact_CopyAppointment
}
