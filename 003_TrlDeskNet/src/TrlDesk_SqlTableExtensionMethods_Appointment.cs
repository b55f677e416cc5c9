/*
 * Saves and deletes scheduler appointments in SQL Server, linking a ScheduleAppointment from the
 * Janus schedule control to the appointment table object. Save copies the bound grid row into the
 * table fields, then calls Update when AppointmentId is positive and Add otherwise. Delete first
 * checks that the row still exists, then hands it to Remove. Add, Remove and Update each run their
 * statements on one ExtCore_SqlConn, inside an audit transaction that is begun first and committed
 * at the end. The table object holds the fields of one row at a time, so GetData must load the
 * right row before any write.
 */
using ExtCore;
using ExtDeskNet;
using Janus.Windows.Schedule;
using System;
using System.Data;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public static class TrlDesk_SqlTableExtensionMethods_Appointment
    {
        //--------------------------------------------------------------------------------------------
        public static void Add(this TrlCore_SqlTable_Appointment sqlappointment, object objParm)
        {
            TrlCore_Context context = sqlappointment.context;
            ExtCore_SqlConn sqlconn = null;
            ScheduleAppointment appointment = (ScheduleAppointment)objParm;

            // The audit transaction opens with table and row ids of 0 because the new row has no
            // identity yet; the source location serves as its description.
            sqlappointment.BeginAuditTran(ref sqlconn, 0, 0, ExtCore_Debug.GetSourceLoc());  //start SQL server transaction

            sqlappointment.SqlInsert(sqlconn);

            sqlappointment.CreationTime.Data = System.DateTime.Now;
            // GetIdentity reads the value generated by the insert on the same connection, so it
            // must come after SqlInsert and before CommitAuditTran.
            sqlappointment.AppointmentId.Data = (int)sqlappointment.GetIdentity(sqlconn);
            sqlappointment.CommitAuditTran(ref sqlconn);
            // SetData runs only once AppointmentId and CreationTime hold their new values.
            sqlappointment.SetData();
        } //Add

        //--------------------------------------------------------------------------------------------
        public static void Delete(this TrlCore_SqlTable_Appointment sqlappointmentThis, object objParm1, TrlCore_SqlTable_Appointment sqlappointmentChild)
        {
            TrlCore_Context context = sqlappointmentThis.context;
            ScheduleAppointment appointment = (ScheduleAppointment)objParm1;
            // Loads the fields from the appointment's bound DataRowView, so AppointmentId and
            // Subject describe the appointment being removed.
            sqlappointmentThis.GetData((DataRowView)appointment.DataRow);

            // Only saved rows have a positive id; an unsaved appointment with id 0 is skipped
            // without touching the database.
            if (sqlappointmentThis.AppointmentId.Data > 0)
            {
                ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc());

                int n;
                TrlCore_SqlTable_Appointment sqlappointment = new TrlCore_SqlTable_Appointment(context);
                sqlappointment.SelectColumn(sqlappointment.AppointmentId);

                // Re-reads just the id outside any transaction (null connection). A return of 0
                // means the row was found, so Remove runs only while the row still exists; a row
                // already deleted elsewhere is left alone.
                n = sqlappointment.SqlReadConditional(null, sqlappointmentThis.AppointmentId.Data);
                if (n == 0)
                    Remove(sqlappointmentThis, appointment, sqlappointmentChild);

                ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc());
            }
        } //Delete

        //--------------------------------------------------------------------------------------------
        public static void Remove(this TrlCore_SqlTable_Appointment sqlappointment, object objParm1, TrlCore_SqlTable_Appointment sqlappointmentChild)
        {
            TrlCore_Context context = sqlappointment.context;
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc());

            ScheduleAppointment appointment;
            ExtCore_SqlConn sqlconn = null;
            appointment = (ScheduleAppointment)objParm1;
            // The schedule's Tag holds the appointment table bound to the schedule; it is used
            // below to find and drop the child rows from the on-screen data.
            TrlCore_SqlTable_Appointment sqlappointmentSchedule = (TrlCore_SqlTable_Appointment)appointment.Schedule.Tag;

            // Example: subject "Staff meeting" with id 42 gives "Delete Appointment: Staff meeting
            // [42]" as the audit description.
            String description = "Delete Appointment: " + sqlappointment.Subject.Text + " [" + sqlappointment.AppointmentId.Data.ToString() + "]";
            sqlappointment.BeginAuditTran(ref sqlconn, sqlappointment.TableId, sqlappointment.AppointmentId.Data, description);

            // Child appointments are deleted first, in the same transaction as the parent; when
            // the child table is null, only the parent is deleted.
            if (sqlappointmentChild != null)
            {
                ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc());
                for (int i = 0; i < (sqlappointmentChild.dtable as DataTable).Rows.Count; i++)
                {
                    // Each child row is loaded into the child table's fields, so AppointmentId
                    // refers to that row before its SQL delete.
                    sqlappointmentChild.GetData(i);
                    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - appointmentid = " + sqlappointmentChild.AppointmentId.Data.ToString());
                    sqlappointmentChild.SqlDelete(sqlconn, sqlappointmentChild.AppointmentId.Data);
                    // If FindRow_Alt finds nothing, only the database row is deleted; a row it
                    // does find is also deleted from the schedule's table.
                    DataRow row = sqlappointmentSchedule.FindRow_Alt(sqlappointmentChild.AppointmentId.Data);
                    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc());
                    if (row != null)
                        row.Delete();
                    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc());
                }              
            }

            // The parent is deleted after all its children, and one CommitAuditTran commits the
            // whole set together.
            sqlappointment.SqlDelete(sqlconn, sqlappointment.AppointmentId.Data);
            sqlappointment.CommitAuditTran(ref sqlconn);
        } //Remove

        //-------------------------------------------------------------------------------------------
        public static void Save(this TrlCore_SqlTable_Appointment sqlappointment, object objParm)
        {
            TrlCore_Context context = sqlappointment.context;
            ScheduleAppointment appointment = (ScheduleAppointment)objParm;

            // When BypassSave is set, nothing is read or written.
            if (sqlappointment.BypassSave) return;

            DataRowView v = (DataRowView)appointment.DataRow;
            DataRow row = v.Row;

            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - IncludeWhenSharing before = " + sqlappointment.IncludeWhenSharing.Data.ToString());
            // Copies the appointment's bound row into the fields; the logging on either side shows
            // IncludeWhenSharing before and after the copy.
            sqlappointment.GetData(row);
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - IncludeWhenSharing after = " + sqlappointment.IncludeWhenSharing.Data.ToString());

            // Example: a new appointment with AppointmentId 0 goes to Add, while a saved one with
            // id 42 goes to Update.
            if (sqlappointment.AppointmentId.Data > 0) Update(sqlappointment, appointment);
            else Add(sqlappointment, appointment);
        } //Save

        //---------------------------------------------------------
        //**    Update
        //---------------------------------------------------------
        public static void Update(this TrlCore_SqlTable_Appointment sqlappointment, object objParm)
        {
            TrlCore_Context context = sqlappointment.context;
            ScheduleAppointment appointment = (ScheduleAppointment)objParm;
            TrlCore_SqlTable_Appointment sqlappointmentCheck;
            TrlCore_SqlTable_Demo demo;

            ExtCore_SqlConn sqlconn = null;

            String strDescription = "Update Appointment: " + sqlappointment.GetDescription();
            sqlappointment.BeginAuditTran(ref sqlconn, sqlappointment.TableId, sqlappointment.AppointmentId.Data, strDescription);

            //check if that not been deleted since we last loaded it
            sqlappointmentCheck = new TrlCore_SqlTable_Appointment(context);
            sqlappointmentCheck.SelectColumn(sqlappointmentCheck.AppointmentId);

            // Runs inside the transaction. A nonzero return means the row is gone, so the
            // transaction is rolled back, an error is shown, and the method returns without
            // signalling failure to its caller.
            int intReturn = sqlappointmentCheck.SqlReadConditional(sqlconn, (long)sqlappointment.AppointmentId.Data);
            if (intReturn != 0)
            {
                //does not appear to exist any more
                sqlappointment.RollbackTran(ref sqlconn);
                ExtCore_Util.DisplayError(context, "Unable to update appointment -- it had already been deleted.");
                return;
            } //if

            Object obj;
            // Chooses which grid column to read from the appointment, depending on context.UseQ.
            if (context.UseQ)
                obj = appointment.GetValue(sqlappointment.ICalRRule.GridColName);
            else
                obj = appointment.GetValue("CL042333");

            sqlappointment.LastModificationTime.Data = System.DateTime.Now;

            // Modified is set on this fixed list of columns before SqlUpdate.
            // AppointmentCategoryId and EventId also have NullValue_Actual cleared, and the two
            // demo-availability columns join the list only in internal marketing mode.
            sqlappointment.ICalRRule.Modified = true;
            sqlappointment.ICalReminder.Modified = true;
            sqlappointment.StartTime.Modified = true;
            sqlappointment.EndTime.Modified = true;
            sqlappointment.Subject.Modified = true;
            sqlappointment.Location.Modified = true;
            sqlappointment.Description.Modified = true;
            sqlappointment.AppointmentSettingsMember.Modified = true;
            sqlappointment.EmployeeID_VoterId.Modified = true;
            sqlappointment.RecurrenceInfoMember.Modified = true;

            sqlappointment.AppointmentCategoryId.Modified = true;
            sqlappointment.AppointmentCategoryId.NullValue_Actual = false;

            sqlappointment.EventId.Modified = true;
            sqlappointment.EventId.NullValue_Actual = false;

            sqlappointment.IncludeWhenSharing.Modified = true;

            if (context.global.IsInternalMarketingMode)
            {
                sqlappointment.AvailableForNonProfitDemo.Modified = true;
                sqlappointment.AvailableForPoliticalDemo.Modified = true;
            }

            sqlappointment.SqlUpdate(sqlconn, (long)sqlappointment.AppointmentId.Data);

            // For a licensed primary database, an appointment with category 9 keeps its linked
            // demo row's StartTime in step. The demo read and update use sqlconn, so they belong
            // to the transaction committed below.
            if (context.global.sqldatabasePrimary.IsLicense)                                                        //update the demo startime if appropriate
            {
                if (sqlappointment.AppointmentCategoryId.Data == 9)
                {
                    demo = new TrlCore_SqlTable_Demo(context);
                    demo.SelectColumn(demo.DemoId);
                    demo.SelectColumn(demo.AppointmentId);
                    demo.SelectColumn(demo.StartTime);
                    demo.AltWhere(demo.AppointmentId, "=", sqlappointment.AppointmentId.Data);
                    demo.SqlRead(sqlconn);
                    // The demo row is written only when its StartTime differs from the
                    // appointment's.
                    if (demo.StartTime.Data != sqlappointment.StartTime.Data)
                    {
                        demo.StartTime.Data = sqlappointment.StartTime.Data;
                        demo.SqlUpdate(sqlconn, demo.DemoId.Data);
                    }                    
                }
            }               

            sqlappointment.CommitAuditTran(ref sqlconn);
        } //Update
    } //Class
} //Namespace
