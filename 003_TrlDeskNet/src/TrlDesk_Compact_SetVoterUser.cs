/*
 * Links or unlinks voters and users in bulk. Every included row of the caller's sqlvoter view is
 * paired with every user checked in the list, and each pair is either inserted into the voter-user
 * table or deleted from it. PrepareControls runs PrepareData first, so users are loaded before the
 * checklist is filled, and the two radio buttons decide which path ActionProcess takes.
 * ActionProcess moves sqlvoter to each row with GetDataThruView, and ActionProcess_Add and
 * ActionProcess_Remove read the voter id from that current row, so they only make sense inside
 * that loop. All changes share one audited transaction opened through sqluser.
 */
using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_SetVoterUser : TrlDesk_Panel_Process
    {
        /// <summary>
        /// Filled in PrepareControls with one item per loaded user, whose ID is that user's UserId.
        /// </summary>
        ExtDesk_CheckedListBox ctlUserList;
        ExtDesk_RadioButton ctlAdd;
        ExtDesk_RadioButton ctlRemove;

        public TrlCore_SqlTable_User sqluser;
        /// <summary>
        /// The caller must assign and load sqlvoter before ActionProcess, which reads its view
        /// count, included flags and current ContactId.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoter;
        public TrlCore_SqlTable_VoterUser sqlvoteruser;

        public TrlDesk_Compact_SetVoterUser(TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            WindowId = 51871;
            WindowPreferenceVersion = 1;
        }

        public override DialogResult ActionProcess(Object sender, EventArgs evArgs)
        {
            // Counts only the voters actually handed to Add or Remove, so excluded rows and rows
            // left after a cancel are not counted.
            int ReturnCities = 0;
            string AuditWhat;
            ExtCore_SqlConn sqlconn = null;

            // An empty view returns Cancel, while a missing user selection or a declined
            // confirmation returns Abort, and in each case nothing is written.
            if (sqlvoter.ViewRowCount == 0)
            {
                ExtDesk_Util.DisplayEmptyListError(this);
                return DialogResult.Cancel;
            }

            if (ctlUserList.CheckedItemCount == 0)
            {
                ExtDesk_Util.DisplayError("Please select one or more users.");
                return DialogResult.Abort;
            }

            // The prompt uses IncludedCount, but the progress bar and the loop run over
            // ViewRowCount. For example, 10 view rows with 4 included give a 10-step bar, a prompt
            // of 4 and, without a cancel, a final count of 4.
            DialogResult Result = ExtDesk_MessageBox.VerifyIntent(this, sqlvoter.IncludedCount.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " may be processed.  Do you wish to proceed?");
            if (Result == DialogResult.Cancel)
                return DialogResult.Abort;

            ProgressOpen(sqlvoter.ViewRowCount);
            try
            {
                if (ctlAdd.Checked)
                    AuditWhat = "Assign " + context.global.VoterTitlePlural + " to Users";
                else
                    AuditWhat = "Remove " + context.global.VoterTitle + " to User Assignments";
                // The connection is filled in by reference here and then passed to every insert or
                // delete, so all pairs fall inside this one audit transaction.
                sqluser.BeginAuditTran(100, ref sqlconn, 0, 0, AuditWhat);

                for (int i = 0; i < sqlvoter.ViewRowCount; ++i)
                {
                    // A cancel only leaves the loop, and the commit below still runs, so pairs
                    // already written for earlier voters are kept.
                    if (ProgressForm.Cancel)
                        break;

                    sqlvoter.GetDataThruView(i);
                    if (sqlvoter.RowIncluded == false)
                        continue;

                    ProgressStep("Processing " + sqlvoter.GetLastFirstMiddle() + "...");
                    if (ctlAdd.Checked)
                        ActionProcess_Add(sqlconn);
                    else
                        ActionProcess_Remove(sqlconn);

                    ReturnCities++;
                }

                // This is reached only when no exception escapes the loop. If one does, the
                // finally block still closes the progress form, but the commit is skipped.
                sqluser.CommitAuditTran(ref sqlconn);
            }
             finally
            {
                ProgressClose();
            }

            ExtCore_Util.DisplayResult(context, this, ReturnCities.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " processed.");
            return DialogResult.OK;
        }

        public void ActionProcess_Add(ExtCore_SqlConn sqlconn)
        {
            ExtDesk_ListBoxItem userItem;
            string SqlWhere, Sql;
            int AffectedRows;

            ExtCore_SqlInsert sqlinsert = new ExtCore_SqlInsert(context, sqlvoteruser);
            // Each checked user gets one statement that inserts the current voter-user pair only
            // if that pair is not already present.
            for (int i = 0; i < ctlUserList.FullList.Count; i++)
            {
                userItem = (ExtDesk_ListBoxItem)ctlUserList.FullList[i];

                if (userItem.Checked == false)
                    continue;

                // A new parameter list is built for each user. The same two parameters feed both
                // the inserted values and the existence test, so the test and the insert always
                // name the same pair.
                ExtCore_SqlParmList Parms = new ExtCore_SqlParmList(context);
                var parmVoterId = Parms.AddParm_Integer(sqlvoter.ContactId.Data);
                var parmUserId = Parms.AddParm_Integer(userItem.ID);

                sqlinsert.Initialize();
                sqlinsert.AddItem(sqlvoteruser.VoterId, parmVoterId);
                sqlinsert.AddItem(sqlvoteruser.UserId, parmUserId);
                Sql = sqlinsert.GetSql();

                SqlWhere = ExtCore_SqlTable.StringFromRelation(context, sqlvoteruser.VoterId.Name, "=", parmVoterId.ParmName, false);
                SqlWhere = ExtCore_SqlTable.StringFromRelationAnd(context, SqlWhere, sqlvoteruser.UserId.Name, "=", parmUserId.ParmName, false);

                // The plain insert is wrapped in a not-exists test on voter id and user id, so
                // assigning a pair that is already linked changes no row.
                Sql = sqlvoteruser.GetSql_InsertIfNotExists(SqlWhere, Sql);

                AffectedRows = sqlvoteruser.SqlExecuteNonQuery(sqlconn, Sql, Parms);
                // The checkpoint limit is checked only after a row was really inserted, so skipped
                // duplicate pairs never trigger it.
                if (AffectedRows != 0)
                {
                    sqlvoteruser.CheckpointIfLimitReached(ref sqlconn);
                }
            } // for
        }

        public void ActionProcess_Remove(ExtCore_SqlConn sqlconn)
        {
            ExtDesk_ListBoxItem userItem;

            for (int i = 0; i < ctlUserList.FullList.Count; i++)
            {
                userItem = (ExtDesk_ListBoxItem)ctlUserList.FullList[i];

                if (userItem.Checked == false)
                    continue;

                // The where clause is set again from the current voter and this user before each
                // delete, so every checked user gets its own single-pair delete.
                sqlvoteruser.AltWhere(sqlvoteruser.VoterId, "=", sqlvoter.ContactId.Data);
                sqlvoteruser.AltWhereAnd(sqlvoteruser.UserId, "=", userItem.ID);
                sqlvoteruser.SqlDelete(sqlconn);
            }
        }
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // PrepareData must come first because the loop below reads sqluser.dtable.
            PrepareData();
            SupportsResizing = true;

            layout.OpenColumn(160);
            layout.x += 5;
            layout.xLeftMargin = layout.x;

            layout.y += 10;
            ctlAdd = layout.CreateRadioButton("Assign " + context.global.VoterTitlePlural.ToLower() + " to selected users", 130, true);
            ctlAdd.Height += 5;

            layout.y += 10;
            ctlRemove = layout.CreateRadioButton("Remove " + context.global.VoterTitlePlural.ToLower() + " from selected users", 130, true);
            ctlRemove.Height += 5;

            layout.CloseColumn();

            layout.OpenColumn();
            layout.y += 5;
            ctlUserList = layout.CreateCheckedListBox(350, 400);
            ctlUserList.AnchorAllSides();
            ctlUserList.Sorted = true;

            // Adds one unchecked item per loaded user, showing the joined voter's
            // last-first-middle name and carrying the UserId used later in inserts and deletes.
            for (int i = 0; i < sqluser.dtable.Rows.Count; i++)
            {
                sqluser.GetData(i);
                ctlUserList.AddFull(sqluser.sqlvoter.LastFirstMiddleName.Text, sqluser.UserId.Data, false);
            }
            ctlUserList.ShowAll();
            layout.CloseColumn();

            // Assign is the default mode when the panel opens.
            ctlAdd.Checked = true;
            ctlUserList.Initializing = false;
        }

        public void PrepareData()
        {
            // Loads only users whose AllowAccessWindows flag is true and whose joined voter record
            // has no delete date, ordered by last, first and middle name.
            sqluser = new TrlCore_SqlTable_User(context);
            sqluser.Join_Voter();
            sqluser.SelectColumn(sqluser.UserId);
            sqluser.SelectColumn(sqluser.sqlvoter.LastFirstMiddleName);
            sqluser.SetOrder(sqluser.sqlvoter.LastName);
            sqluser.SetOrder(sqluser.sqlvoter.FirstName);
            sqluser.SetOrder(sqluser.sqlvoter.MiddleName);
            sqluser.AltWhere(sqluser.AllowAccessWindows, "=", true);
            sqluser.WhereAndNull(sqluser.sqlvoter.DeleteDate);
            sqluser.SqlLoad();

            // sqlvoteruser only gets its two columns selected and is never loaded here. It serves
            // as the target table for the inserts and deletes.
            sqlvoteruser = new TrlCore_SqlTable_VoterUser(context);
            sqlvoteruser.SelectColumn(sqlvoteruser.UserId);
            sqlvoteruser.SelectColumn(sqlvoteruser.VoterId);
        }
    }
}
