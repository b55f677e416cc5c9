/*
 * Edits one reminder record tied to an owner record, which is given by table id and record id.
 * Both constructors load the users who can be assigned the reminder and make sqlreminder the
 * panel's primary table; the one without an id sets RecordID to 0, the other sets it to the given
 * id. PrepareControls ties each control to a sqlreminder column and fills the combo boxes through
 * the Load methods, which need their combo boxes created first. ActionUpdate requires a reminder
 * date before calling StandardUpdate. Update_Before then stamps the owner, the creator and default
 * choices onto the record before it is written.
 */
using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using System.Windows.Forms;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_ReminderNote : TrlDesk_Panel_Card
    {
        ExtDesk_CheckBox ctlCompleted;
        public ExtDesk_ComboBox ctlAssignedTo;
        ExtDesk_ComboBox ctlPriority;
        ExtDesk_ComboBox ctlReminderAction;
        ExtDesk_ComboBox ctlReminderMethod;
        ExtDesk_DateTimePicker ctlReminderDate;
        ExtDesk_Label ctlLabel;
        public ExtDesk_Layout Layout;
        ExtDesk_RichTextBox ctlDescription;
        ExtDesk_TextBox ctlSubject;

        //  Parameters passed by caller.

        private int OwnerRecordID;
        /// <summary>
        /// Owner ids from the caller, which Update_Before writes into SourceTbl_OwnerTbl and
        /// SourceRecordId.
        /// </summary>
        private int OwnerTableID;

        //  Tables
        public TrlCore_SqlTable_Reminder sqlreminder;

        /// <summary>
        /// Taken from context.global, not loaded here, so the Load methods only iterate their rows.
        /// </summary>
        public TrlCore_SqlTable_ReminderAction sqlreminderaction;
        public TrlCore_SqlTable_ReminderMethod sqlremindermethod;

        public TrlCore_SqlTable_User sqluser;
        public TrlCore_SqlTable_Voter sqlvoter;

        //  Constructors.

        public TrlDesk_Compact_ReminderNote(TrlCore_Context context, object objOwner, int OwnerTableID, int OwnerRecordID)
            : base(context, objOwner)
        {
            sqlreminder = new TrlCore_SqlTable_Reminder(context, true);
            WindowId = 51829;
            WindowPreferenceVersion = 1;

            this.OwnerRecordID = OwnerRecordID;
            this.OwnerTableID = OwnerTableID;
            RecordID = 0;

            sqlremindermethod = context.global.sqlremindermethod;
            sqlreminderaction = context.global.sqlreminderaction;

            // Joins each user to a voter row so that names and VoterId are available. Only users
            // with AllowAccessWindows true and a voter without a DeleteDate are loaded, ordered by
            // last, first and middle name.
            sqluser = new TrlCore_SqlTable_User(context);
            sqluser.Join_Voter();
            sqluser.SelectColumn(sqluser.sqlvoter.ContactId);
            sqluser.SelectColumn(sqluser.sqlvoter.FirstName);
            sqluser.SelectColumn(sqluser.sqlvoter.LastName);
            sqluser.SelectColumn(sqluser.VoterId);
            sqluser.AltWhere(sqluser.AllowAccessWindows, "=", true);     //  Only users allowed on windows are included.
            sqluser.WhereAndNull(sqluser.sqlvoter.DeleteDate);
            sqluser.SetOrder(sqluser.sqlvoter.LastName, sqluser.sqlvoter.FirstName, sqluser.sqlvoter.MiddleName);
            sqluser.SqlLoad(null);

            //  Primary table use.

            sqltable = sqlreminder;
            // With the save button hidden, ActionUpdate's call to StandardUpdate is the save step
            // this class provides.
            ShowSaveButton = false;
        }

        /// <summary>
        /// Sets up the tables the same way as the first constructor, but sets RecordID to intId.
        /// </summary>
        public TrlDesk_Compact_ReminderNote(TrlCore_Context context, object objOwner, int OwnerTableID, int OwnerRecordID, int intId)
            : base(context, objOwner)
        {
            sqlreminder = new TrlCore_SqlTable_Reminder(context, true);

            this.OwnerRecordID = OwnerRecordID;
            this.OwnerTableID = OwnerTableID;
            RecordID = intId;

            sqlremindermethod = context.global.sqlremindermethod;
            sqlreminderaction = context.global.sqlreminderaction;

            sqluser = new TrlCore_SqlTable_User(context);

            sqluser.Join_Voter();
            sqluser.SelectColumn(sqluser.sqlvoter.ContactId);
            sqluser.SelectColumn(sqluser.sqlvoter.FirstName);
            sqluser.SelectColumn(sqluser.sqlvoter.LastName);
            sqluser.SelectColumn(sqluser.VoterId);

            sqluser.AltWhere(sqluser.AllowAccessWindows, "=", true);     //  Only users allowed on windows are included.
            sqluser.WhereAndNull(sqluser.sqlvoter.DeleteDate);
            sqluser.SetOrder(sqluser.sqlvoter.LastName, sqluser.sqlvoter.FirstName, sqluser.sqlvoter.MiddleName);
            sqluser.SqlLoad(null);

            //  Primary table use.

            sqltable = sqlreminder;
            ShowSaveButton = false;
        }
        //  Specific action handlers.

        public void ActionUpdate()
        {
            // Without a date the save stops with a message and DialogResult is left unchanged.
            // Otherwise DialogResult is set to OK before StandardUpdate runs.
            if (!ctlReminderDate.Checked)
            {
                MessageBox.Show("Reminder date not set, must be set to save.");
                return;
            }
            DialogResult = DialogResult.OK;
            StandardUpdate();
        }

        public void LoadReminderActions()
        {
            // The "(none)" entry has id 0, the same value Update_Before writes when no action is
            // selected.
            ctlReminderAction.Add("(none)", 0);
            for (int tabindex = 0; tabindex < sqlreminderaction.dtable.Rows.Count; tabindex++)
            {
                sqlreminderaction.GetData(tabindex);
                ctlReminderAction.Add(sqlreminderaction.ReminderActionName.Text, sqlreminderaction.ReminderActionId.Data);
            }
        }

        public void LoadReminderMethods()
        {
            for (int tabindex = 0; tabindex < sqlremindermethod.dtable.Rows.Count; tabindex++)
            {
                sqlremindermethod.GetData(tabindex);
                ctlReminderMethod.Add(sqlremindermethod.ReminderMethodName.Text, sqlremindermethod.ReminderMethodId.Data);
            }

            // Preselects the item whose id is 3. PrepareControls asks for a different default
            // right after this call.
            ctlReminderMethod.SetIndex_Id(3);
        }


        public void LoadUsers()
        {
            TrlCore_SqlTable_Voter voter = sqluser.sqlvoter;

            for (int tabindex = 0; tabindex < sqluser.dtable.Rows.Count; tabindex++)
            {
                sqluser.GetData(tabindex);

                // Unless the logged-on user's id is 1, the user whose voter ContactId is 1 is left
                // out. With a logon id of 5, for example, that row is skipped.
                if (context.global.LogonUserIdFromVoterTable != 1 && voter.ContactId.Data == 1)
                    continue;

                // Items carry VoterId as their id, so the selection below finds the logged-on user
                // by that voter id.
                ctlAssignedTo.Add(sqluser.sqlvoter.GetLastFirst(), sqluser.VoterId.Data);
            }
            ctlAssignedTo.SetIndex_Id(context.global.LogonUserIdFromVoterTable);
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout Layout)
        {
            Text = "Reminder Note";
            Layout.OpenColumn();
            ctlLabel = Layout.CreateLabel("Reminder Action Date", 115, 13);
            ctlReminderDate = Layout.CreateDateTimePicker_Time(null, 175, sqlreminder.ReminderDate);
            ctlReminderDate.ShowCheckBox = false;
            if (sqlreminder.ReminderId.Data <= 0)
                ctlReminderDate.Modified = true;   //   new record so mark it modified, user may accept default date and time

            Layout.x += 119;
            ctlCompleted = Layout.CreateCheckBox("Completed", 100, sqlreminder.Completed);

            Layout.y += 20;
            ctlLabel = Layout.CreateLabel("Subject", 115, 13);
            ctlSubject = Layout.CreateTextBox(null, 366, sqlreminder.Subject, true);

            Layout.y += 20;
            ctlLabel = Layout.CreateLabel("Method of Action", 115, 13);
            ctlReminderMethod = Layout.CreateComboBox(null, 125, 125, sqlreminder.ReminderMethod, false);
            // Must follow CreateComboBox, since it fills ctlReminderMethod.
            LoadReminderMethods();
            ctlReminderMethod.SetIndex_Id(44920);     //   default to "other" 
            Layout.x += 25;
            ctlLabel = Layout.CreateLabel("Action To Take", 85, 13);
            ctlReminderAction = Layout.CreateComboBox(null, 125, 125, sqlreminder.ReminderAction);
            LoadReminderActions();

            Layout.y += 20;
            ctlLabel = Layout.CreateLabel("Priority", 115, 13);
            ctlPriority = Layout.CreateComboBox(null, 125, 125, sqlreminder.Priority, false);
            // The ids are not in display order: High is 2 and Low is 1, with 0 for "(none)".
            ctlPriority.Add("(none)", 0);
            ctlPriority.Add("High", 2);
            ctlPriority.Add("Low", 1);
            Layout.x += 25;
            ctlLabel = Layout.CreateLabel("Assigned To", 85, 13);
            ctlAssignedTo = Layout.CreateComboBox(null, 125, 125, sqlreminder.AssignedTo);
            LoadUsers();

            // Writes the logged-on user's id and, below, the current assignee to the console for
            // tracing.
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("PrepareControls") +
            " context.global.LogonUserId " + context.global.LogonUserIdFromVoterTable.ToString());

            if (sqlreminder.ReminderId.Data <= 0)
                ctlAssignedTo.SetIndex_Id(context.global.LogonUserIdFromVoterTable);

            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("PrepareControls") +
            "ctlassigned =  " + ctlAssignedTo.GetItem());

            Layout.y += 20;
            ctlLabel = Layout.CreateLabel("Description", 115, 13);
            ctlDescription = Layout.CreateRichTextBox(366, 150, sqlreminder.Description);

            Layout.CloseColumn();
        }

        public void PrepareData()
        {
        }

        public override void Update_Before(ExtCore_SqlConn sqlconn)
        {
            // Runs before the record is written. It stamps the owner table and record given to the
            // constructor and sets CreatedBy to the logged-on user.
            sqlreminder.SourceRecordId.Data = OwnerRecordID;
            sqlreminder.SourceTbl_OwnerTbl.Data = OwnerTableID;

            sqlreminder.CreatedBy.Data = context.global.LogonUserIdFromVoterTable;

            // A SelectedIndex of -1 means nothing is chosen. The assignee then falls back to the
            // logged-on user, and method, action and priority fall back to 0.
            if (ctlAssignedTo.SelectedIndex == -1)
                sqlreminder.AssignedTo.Data = context.global.LogonUserIdFromVoterTable;
            if (ctlReminderMethod.SelectedIndex == -1)
                sqlreminder.ReminderMethod.Data = 0;
            if (ctlReminderAction.SelectedIndex == -1)
                sqlreminder.ReminderAction.Data = 0;
            if (ctlPriority.SelectedIndex == -1)
                sqlreminder.Priority.Data = 0;
        }

        //  Parameter verification.

        public override void VerifyParameters()
        {
        }
    }
}
