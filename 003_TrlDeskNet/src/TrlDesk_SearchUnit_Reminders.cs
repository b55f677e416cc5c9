/*
 * Provides a reminder search panel that turns its filter controls into a SQL WHERE fragment over a
 * reminder table supplied by the caller. The constructor loads the action, method and user lookup
 * tables up front. Prepare fills two columns of controls from those loaded rows. GetSql reads the
 * controls back and ANDs one relation for each active filter. GetSql reads controls that only
 * Prepare creates, so Prepare has to run first.
 */
using ExtCore;
using static ExtCore.ExtCore_SqlTable;
using ExtDeskNet;
using System.Data;
using System.Windows.Forms;
using System;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_SearchUnit_Reminders : TrlDesk_SearchUnit
    {
        public ExtDesk_CheckBox ctlCompleted;
        public ExtDesk_ComboBox ctlAssignedTo;
        public ExtDesk_ComboBox ctlReminderAction;

        public ExtDesk_ComboBox ctlReminderMethod;

        public ExtDesk_DateRangeSelector ctlDateRangeCreated;
        public ExtDesk_DateRangeSelector ctlDateRange;
        public ExtDesk_TextBox ctlReminderDescription;

        public ExtDesk_TextBox ctlReminderSubject;

        /// <summary>
        /// Holds non-deleted voter rows of users allowed Windows access, with their names. It is
        /// loaded once in the constructor and read only by Prepare_AssignedTo to fill the Assigned
        /// To list.
        /// </summary>
        private TrlCore_SqlTable_User sqluser;
        /// <summary>
        /// This is the caller's table, handed unchanged to clones made by CreateNewInstance. GetSql
        /// builds its relations from this table's columns and sets its UsedInSQLWhere flag.
        /// </summary>
        public TrlCore_SqlTable_Reminder sqlreminder;
        public TrlCore_SqlTable_ReminderAction sqlreminderaction;

        public TrlCore_SqlTable_ReminderMethod sqlremindermethod;

        public TrlDesk_SearchUnit_Reminders(TrlCore_Context context, TrlCore_SqlTable_Reminder sqlreminder) :
            base(context)
        {
            // Both lookup tables are loaded at the end of the constructor, so Prepare can walk
            // their rows when it builds the Action and Method lists.
            sqlreminderaction = new TrlCore_SqlTable_ReminderAction(context, true);
            sqlremindermethod = new TrlCore_SqlTable_ReminderMethod(context, true);

            this.sqlreminder = sqlreminder;
            SearchPanelTypeId = 17622;
            DeferPrepare = false;
            Width = 563;

            sqluser = new TrlCore_SqlTable_User(context);
            sqluser.Join_Voter();
            sqluser.SelectColumn(sqluser.sqlvoter.ContactId);
            sqluser.SelectColumn(sqluser.sqlvoter.FirstName);
            sqluser.SelectColumn(sqluser.sqlvoter.LastName);
            sqluser.SelectColumn(sqluser.VoterId);
            // Keeps only users whose AllowAccessWindows is true and whose joined voter row has a
            // null DeleteDate. Rows are ordered by last, first, then middle name.
            sqluser.AltWhere(sqluser.AllowAccessWindows, "=", true);
            sqluser.WhereAndNull(sqluser.sqlvoter.DeleteDate);
            sqluser.SetOrder(sqluser.sqlvoter.LastName, sqluser.sqlvoter.FirstName, sqluser.sqlvoter.MiddleName);
            sqluser.SqlLoad(null);

            sqlreminderaction.SqlLoad(null);
            sqlremindermethod.SqlLoad(null);
        }

        public override void Clear()
        {
            base.Clear();
        }

        public override ExtDesk_SearchUnit CreateNewInstance()
        {
            // The clone shares this sqlreminder, but its own constructor builds and reloads new
            // lookup and user tables.
            ExtDesk_SearchUnit u = new TrlDesk_SearchUnit_Reminders(context, sqlreminder);
            return u;
        }

        public override string GetSql()
        {
            string sql = "";
            string s;
            bool didOne = false;

            SetWhere(context, ctlReminderDescription.GetSql(sqlreminder.Description), ref sql, ref didOne);
            SetWhere(context, ctlReminderSubject.GetSql(sqlreminder.Subject), ref sql, ref didOne);
            // The Completed relation is added in both branches. A checked box limits the search to
            // Completed = 1, and an unchecked box limits it to Completed = 0 rather than leaving
            // completion open.
            if (ctlCompleted.Checked)
            {
                s = StringFromRelation(context, sqlreminder.Completed, " = ", "1");
                sql = StringFromAnd(context, sql, s);
                didOne = true;
            }
            else
            {
                s = StringFromRelation(context, sqlreminder.Completed, " = ", "0");
                sql = StringFromAnd(context, sql, s);
                didOne = true;
            }
            // Each date range is ANDed in only when its selector returns text. ReminderDate drives
            // the first range and ReminderCreateDate the second.
            s = ctlDateRange.GetSql(sqlreminder.ReminderDate);
            if (s != "")
                sql = StringFromAnd(context, sql, s);

            s = ctlDateRangeCreated.GetSql(sqlreminder.ReminderCreateDate);
            if (s != "")
                sql = StringFromAnd(context, sql, s);

            // The "<ignore>" entry carries id 0, so only a positive id adds a filter. For example,
            // choosing an action with id 3 ANDs ReminderAction = 3 onto the Completed relation.
            int reminderactionid = ctlReminderAction.GetId();
            if (reminderactionid > 0)
            {
                s = StringFromRelation(context, sqlreminder.ReminderAction.SqlColName, "=", reminderactionid);
                sql = StringFromAnd(context, sql, s);
                didOne = true;
            }

            int remindermethodid = ctlReminderMethod.GetId();
            if (remindermethodid > 0)
            {
                s = StringFromRelation(context, sqlreminder.ReminderMethod.SqlColName, "=", remindermethodid);
                sql = StringFromAnd(context, sql, s);
                didOne = true;
            }

            // The "<all>" entry has id 0 and adds no filter. Any listed user adds AssignedTo =
            // that user's VoterId.
            int userid = ctlAssignedTo.GetId();
            if (userid > 0)
            {
                s = StringFromRelation(context, sqlreminder.AssignedTo.SqlColName, "=", userid);
                sql = StringFromAnd(context, sql, s);
                didOne = true;
            }

            if (!didOne)
                return "";

            // The combined fragment passes through GetSql_Common. The reminder table is flagged
            // only when that result is non-empty.
            sql = GetSql_Common(sql);
            if (sql != "")
                sqlreminder.UsedInSQLWhere = true;

            return sql;
        }

        public override void Prepare()
        {
            ExtDesk_Layout layout = Prepare_Prolog("Reminders", ExtDesk_Icon.journal24);

            layout.OpenColumn(80);
            ctlDateRange = layout.CreateDateRangeSelector("Reminder Date", DateTimeKind.Local);
            ctlDateRange.ctlDateSelection.ctlLabel.Top -= 5;
            ctlDateRange.ctlDateSelection.ctlLabel.Height = 25;

            ctlDateRangeCreated = layout.CreateDateRangeSelector("Date Created", DateTimeKind.Local);
            ctlDateRangeCreated.ctlDateSelection.ctlLabel.Top -= 5;
            ctlDateRangeCreated.ctlDateSelection.ctlLabel.Height = 25;

            ctlReminderSubject = layout.CreateTextBox("Subject", 224, 256);
            ctlReminderDescription = layout.CreateTextBox("Description", 224, 255);
            layout.CloseColumn();

            layout.OpenColumn(80);
            ctlReminderAction = layout.CreateComboBox("Action", 100, 100);
            // GetSql reads id 0 as "no action filter".
            ctlReminderAction.Add("<ignore>", 0);
            for (int i = 0; i < sqlreminderaction.dtable.Rows.Count; ++i)
            {
                // GetData(i) loads row i into the table's column objects, which the next line
                // reads for the item text and id.
                sqlreminderaction.GetData(i);
                ctlReminderAction.Add(sqlreminderaction.ReminderActionName.Text, sqlreminderaction.ReminderActionId.Data);
                ctlReminderAction.Sorted = true;
                ctlReminderAction.AutoSizeDropDownWidth();
            }
            ctlReminderAction.SelectedIndex = 0;

            ctlReminderMethod = layout.CreateComboBox("Method", 100, 100);
            ctlReminderMethod.Add("<ignore>", 0);
            for (int i = 0; i < sqlremindermethod.dtable.Rows.Count; ++i)
            {
                sqlremindermethod.GetData(i);
                ctlReminderMethod.Add(sqlremindermethod.ReminderMethodName.Text, sqlremindermethod.ReminderMethodId.Data);
                ctlReminderMethod.Sorted = true;
                ctlReminderMethod.AutoSizeDropDownWidth();
            }
            ctlReminderMethod.SelectedIndex = 0;

            ctlAssignedTo = layout.CreateComboBox("Assigned To", 100, 100);
            ctlAssignedTo.Add("<all>", 0);
            // Appends users after "<all>" and then preselects one by the logged-on user's
            // voter-table id.
            Prepare_AssignedTo();

            ctlCompleted = layout.CreateCheckBox("Completed");
            layout.CloseColumn();

            Prepare_Epilog();
        }

        /// <summary>
        /// Fills Assigned To from the rows sqluser loaded in the constructor. It relies on
        /// ctlAssignedTo already existing, which Prepare arranges by creating the combo first.
        /// </summary>
        public void Prepare_AssignedTo()
        {
            var sqlvoter = sqluser.sqlvoter;
            for (int i = 0; i < sqluser.dtable.Rows.Count; i++)
            {
                sqluser.GetData(i);
                // Rows whose voter ContactId is 1 are skipped unless the logged-on user's
                // voter-table id is also 1.
                if (context.@global.LogonUserIdFromVoterTable != 1 && sqlvoter.ContactId.Data == 1)
                    continue;
                // Each item shows the voter name from GetLastFirst and carries VoterId, the id
                // that GetSql compares with AssignedTo.
                ctlAssignedTo.Add(sqluser.sqlvoter.GetLastFirst(), sqluser.VoterId.Data);
            }
            // Whichever positive id ends up selected here is what GetSql filters AssignedTo on
            // until the user changes it.
            ctlAssignedTo.SetIndex_Id(context.@global.LogonUserIdFromVoterTable);
        }
    }
}
