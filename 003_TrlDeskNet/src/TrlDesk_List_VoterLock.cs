/*
 * Lists voter record locks, each joined to the locked voter and to the voter who holds the lock,
 * and loads the data when the panel opens. Locks are released one at a time from a row's context
 * menu, for every checked row from the File menu, or by age through UnlockWhenPast14DaysOld. Each
 * release runs its own short transaction. It calls VerifyRecordPresent_Static, deletes the lock
 * row only when that returns zero, commits, and then removes the row from the loaded data table.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    [Serializable]
    public class TrlDesk_List_VoterLock : TrlDesk_Panel_List
    {
        // TrlDesk_List_VoterLock

        protected TrlCore_SqlTable_VoterLock sqlvoterlock { get; set; }

        public TrlDesk_List_VoterLock(TrlCore_Context context) : base(context)
        {
            // TrlDesk_List_VoterLock

            EnableMenuFile = true;
            // This list has no New button; rows can only be removed from here.
            ShowNewButton = false;

            LoadDataGridAtStartup = true;

            AllowExport = context.global.AllowExport;

            sqlvoterlock = new TrlCore_SqlTable_VoterLock(context);
            // The two joins attach sqlvoter and sqlvoterLogon, whose columns SetSqlSelect and
            // SetHeading use for the locked voter and the lock owner.
            sqlvoterlock.Join_Voter();
            sqlvoterlock.Join_Voter_Logon();

            sqltable = sqlvoterlock;

            TreeNodeImage = ExtDesk_Icon.key_16;

            LaunchTitle = context.global.VoterTitle + " Lock List";
            LaunchProgressMessage = "Preparing " + context.global.VoterTitle.ToLower() + " lock list...";
        }

        public override void ActionClear()
        {
            // TrlDesk_List_VoterLock

            StandardClear();
        }

        /// <summary>
        /// Opens the voter card for the given id as an MDI window that is not modal.
        /// </summary>
        public void ActionOpenExisting_Voter(int intId)
        {
            // TrlDesk_List_VoterLock

            TrlDesk_Card_Voter panelvoter;
            panelvoter = new TrlDesk_Card_Voter(context, this);
            panelvoter.RecordID = intId;
            panelvoter.LaunchAsMDIForm(true);
        }

        public override void ActionRefresh()
        {
            // TrlDesk_List_VoterLock

            StandardRefresh();
        }

        public new static void Launch(object sender, EventArgs eventargs)
        {
            // TrlDesk_List_VoterLock

            TrlCore_Context context= (TrlCore_Context)sender.GetContext();

            ExtDesk_Panel_List panellist = new TrlDesk_List_VoterLock(context);
            panellist.formCreator = (ExtDesk_Form)sender;

            panellist.LaunchAsMDIForm(true);
        }

        /// <summary>
        /// The lock id comes from the menu item's Tag, which OnRowContextMenuStripNeeded sets to an
        /// int; a missing or non-int Tag would throw on the cast.
        /// </summary>
        public void OnClickUnlock(object sender, EventArgs evArgs)
        {
            // TrlDesk_List_VoterLock

            ExtDesk_ToolStripMenuItem menuitem = (ExtDesk_ToolStripMenuItem)sender;
            int intId = (int)menuitem.Tag;

            sqlvoterlock.FindRow(intId);
            // A lock id that is no longer in the loaded table is ignored without any message.
            if (sqlvoterlock.drow == null) return;

            // The voter's description is captured before the delete so the result message can
            // still name the voter.
            string strName = sqlvoterlock.sqlvoter.GetDescription();

           
            ExtCore_SqlConn sqlconn = null;
            sqlvoterlock.BeginTran(ref sqlconn);

            // Only a result of zero leads to the delete; a nonzero result skips it, but the
            // commit, the removal from the grid and the message still follow.
            int intVerifyLock = TrlCore_SqlTable_VoterLock.VerifyRecordPresent_Static(context, sqlconn, sqlvoterlock.VoterLockId.Data);

            if (intVerifyLock == 0) sqlvoterlock.SqlDelete(sqlconn, sqlvoterlock.VoterLockId.Data);
          
            sqlvoterlock.CommitTran(ref sqlconn);

            // The in-memory row is removed only after the commit.
            sqlvoterlock.DeleteCurrentDataRow();

            ExtCore_Util.DisplayResult(context, this, context.global.VoterTitle + " " + strName + " unlocked.");
        }

        /// <summary>
        /// Releases every checked lock after one confirmation, each in its own transaction.
        /// </summary>
        public void OnClickUnlockAll(object sender, EventArgs evArgs)
        {
            // TrlDesk_List_VoterLock

            int intCount = 0;      

            string msg;
            DialogResult result;
            result = ExtDesk_MessageBox.VerifyIntent(this, "All checked " + context.global.VoterTitlePlural.ToLower() + " will be unlocked.  Do you wish to proceed?");
            if (result == DialogResult.Cancel) return;

            ExtCore_SqlConn sqlconn = null;
           
            ProgressOpen(sqltable.dtable.Rows.Count);

            try
            {
                // The loop walks from the last row to the first, so removing the current row
                // leaves the indexes of rows still to be visited unchanged; e.g. with three rows,
                // removing row 2 leaves rows 1 and 0 where they were.
                int intRow = sqltable.dtable.Rows.Count - 1;

                while (intRow >= 0)
                {
                    // Rows for which GetData returns nonzero are skipped before the progress bar
                    // steps.
                    int intNew = sqltable.GetData(intRow);
                    if (intNew != 0)
                    {
                        intRow--;
                        continue;
                    }

                    ProgressStep();

                    // Pumping events lets the progress form register a Cancel click during the
                    // loop.
                    ExtCore_Application.DoEvents(context);

                    // Cancelling stops the loop but keeps the unlocks already committed, since
                    // each one is its own transaction, and intCount reports them.
                    if (ProgressCancel) break;

                    if (!sqltable.RowIncluded)
                    {
                        intRow--;
                        continue;
                    }

                    msg = "Unlocking " + context.global.VoterTitle.ToLower() + " " + sqlvoterlock.sqlvoter.GetDescription();
                    ProgressMessage(msg);

                    sqlvoterlock.BeginTran(ref sqlconn);

                    int intVerifyLock = TrlCore_SqlTable_VoterLock.VerifyRecordPresent_Static(context, sqlconn, sqlvoterlock.VoterLockId.Data);

                    if (intVerifyLock == 0) sqlvoterlock.SqlDelete(sqlconn, sqlvoterlock.VoterLockId.Data);

                    sqlvoterlock.CommitTran(ref sqlconn);
                    sqlvoterlock.DeleteCurrentDataRow();

                    intCount++;

                    intRow--;
                }
            }

            finally
            {
                ProgressClose();
            }

            ExtCore_Util.DisplayResult(context, this, intCount.ToString() + " " + context.global.VoterTitlePlural.ToLower() +" unlocked.");
        }

        /// <summary>
        /// Builds a new one-item context menu for the row that was right-clicked.
        /// </summary>
        public void OnRowContextMenuStripNeeded(object sender, DataGridViewRowContextMenuStripNeededEventArgs datagridviewrowmenustripneededeventargs)
        {
            // TrlDesk_List_VoterLock

            ExtDesk_ContextMenuStrip contextmenu = new ExtDesk_ContextMenuStrip(context);

            ExtDesk_ToolStripMenuItem menuitem;

            int intRow = datagridviewrowmenustripneededeventargs.RowIndex;

            int intId;
            // The grid column name for the lock id depends on context.UseQ: the grid name when it
            // is set, otherwise the SQL column name.
            if (context.UseQ) intId = (int)DataGridUnit.GetCellValue(sqlvoterlock.VoterLockId.SqlGridColName, intRow);
            else intId = (int)DataGridUnit.GetCellValue(sqlvoterlock.VoterLockId.SqlColName, intRow);

            menuitem = contextmenu.CreateMenuItem("Unlock", intId, OnClickUnlock);
            // OnClickUnlock reads the lock id from Tag, so Tag has to be set here.
            menuitem.Tag = intId;

            datagridviewrowmenustripneededeventargs.ContextMenuStrip = contextmenu;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // TrlDesk_List_VoterLock

            SetWindowTitle(context.global.VoterTitle + " Lock List");
     
        }

        /// <summary>
        /// Without this registration no context menu would be built, and the single-row Unlock
        /// would not be reachable.
        /// </summary>
        public override void PrepareGrid()
        {
            // TrlDesk_List_VoterLock

            DataGridUnit.RegisterRowContextMenuStripNeeded(new DataGridViewRowContextMenuStripNeededEventHandler(OnRowContextMenuStripNeeded));
        }

        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
            // TrlDesk_List_VoterLock
        }

        /// <summary>
        /// The File menu's Unlock acts on all checked rows, unlike the single-row Unlock in the
        /// context menu.
        /// </summary>
        public override void PrepareMenu_File( ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi) 
        {
            // TrlDesk_List_VoterLock

            menufile.Add("Unlock", OnClickUnlockAll);
        }

        public override void SetHeading()
        {
            // TrlDesk_List_VoterLock

            CreateIncludeColumn();

            CreateTextBoxColumn(sqlvoterlock.VoterLockId, "ID", 60);
            CreateLinkColumn(sqlvoterlock.sqlvoter.ContactId, context.global.VoterTitle + " Id", 60);
            CreateLinkColumn(sqlvoterlock.sqlvoter.LastFirstMiddleName, context.global.VoterTitle, 150);
            CreateLinkColumn(sqlvoterlock.sqlvoterLogon.ContactId, "Owner Id", 60);
            CreateLinkColumn(sqlvoterlock.sqlvoterLogon.LastFirstMiddleName, "Owner " + context.global.VoterTitle + " (holding lock)", 150);
            CreateTextBoxColumn_DateTime_HHMM(sqlvoterlock.DateLocked, "Date/Time Locked");  
        }

        public override void SetSqlSelect()
        {
            // TrlDesk_List_VoterLock

            SelectClear();

            SelectColumn(sqltable.Include);

            SelectColumn(sqlvoterlock.VoterLockId);
            SelectColumn(sqlvoterlock.DateLocked);

            SelectColumn(sqlvoterlock.sqlvoter.ContactId);
            SelectColumn(sqlvoterlock.sqlvoter.LastName);
            SelectColumn(sqlvoterlock.sqlvoter.MiddleName);
            SelectColumn(sqlvoterlock.sqlvoter.FirstName);
            SelectColumn(sqlvoterlock.sqlvoter.LastFirstMiddleName);

            SelectColumn(sqlvoterlock.sqlvoterLogon.ContactId);
            SelectColumn(sqlvoterlock.sqlvoterLogon.LastFirstMiddleName);
        }

        /// <summary>
        /// Releases every loaded lock dated earlier than midnight fourteen days before today,
        /// without asking the user, showing progress, or looking at the include checkboxes. For
        /// example, a lock taken fifteen days ago is released, while one taken at 09:00 exactly
        /// fourteen days ago is kept because it falls after the midnight threshold. Rows are walked
        /// backward for the same reason as in OnClickUnlockAll.
        /// </summary>
        public void  UnlockWhenPast14DaysOld()
        {
            // TrlDesk_List_VoterLock

            int intCount = 0;

            string msg;

            ExtCore_SqlConn sqlconn = null;

            try
            {
                int intRow = sqltable.dtable.Rows.Count - 1;

                while (intRow >= 0)
                {
                    int intNew = sqltable.GetData(intRow);
                    if (intNew != 0)
                    {
                        intRow--;
                        continue;
                    }

                    ExtCore_Application.DoEvents(context);

                    DateTime dtmThreshold = DateTime.Today.AddDays(-14);

                    // Locks at or after the threshold are kept and the loop moves to the next row.
                    if (sqlvoterlock.DateLocked.Data >= dtmThreshold)
                    {
                        intRow--;
                        continue;
                    }

                    msg = "Unlocking " + context.global.VoterTitle.ToLower() + " " + sqlvoterlock.sqlvoter.GetDescription();

                    // Each expired lock gets its own transaction, so locks released before a
                    // failure stay released.
                    sqlvoterlock.BeginTran(ref sqlconn);

                    int intVerifyLock = TrlCore_SqlTable_VoterLock.VerifyRecordPresent_Static(context, sqlconn, sqlvoterlock.VoterLockId.Data);

                    if (intVerifyLock == 0) sqlvoterlock.SqlDelete(sqlconn, sqlvoterlock.VoterLockId.Data);

                    sqlvoterlock.CommitTran(ref sqlconn);
                    sqlvoterlock.DeleteCurrentDataRow();

                    intCount++;

                    intRow--;
                }
            }

            finally
            {

            }
          
        }  
    }
}
