/*
 * Adds the included voters in a grid to the checked polls, or removes them. The constructor takes
 * the voter table and its data table from the grid unit. ActionProcess checks that the list is not
 * empty, confirms and opens one audit transaction. For each included view row it reloads that
 * voter's poll rows into sqlvoterpoll. ActionProcess_Add then inserts the missing memberships, or
 * ActionProcess_Remove deletes the existing ones; both locate rows through FindRow, which
 * positions sqlvoterpoll on a poll's row or clears it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_SetGroup_Poll : TrlDesk_Panel_Process
    {
        ExtDesk_CheckedListBox ctlPolls;
        ExtDesk_DataGridUnit DataGridView;
        ExtCore_DataTable DTable;
        ExtDesk_RadioButton ctlAdd;
        ExtDesk_RadioButton ctlRemove;
        TrlCore_SqlTable_Voter sqlvoter;
        TrlCore_SqlTable_VoterPoll sqlvoterpoll;
        /// <summary>
        /// One generator, shared across all voters, supplies the random Sequence values for
        /// inserted rows.
        /// </summary>
        Random Random = new Random();

        public TrlDesk_Compact_SetGroup_Poll(TrlCore_Context context, ExtDesk_Form frmPar, 
            ExtDesk_DataGridUnit datagridunit)
            : base(context, frmPar)
        {
            this.sqlvoterpoll = new TrlCore_SqlTable_VoterPoll(context, true);
            WindowId = 51861;
            WindowPreferenceVersion = 1;
            DataGridView = datagridunit;
            sqlvoter = (TrlCore_SqlTable_Voter)DataGridView.sqltable;
            // DTable is the voter table's data table. Its ActiveRowCount drives the empty check
            // and the confirmation count, while the loop walks ViewRowCount.
            this.DTable = sqlvoter.dtable;
        }

        public override DialogResult ActionProcess(object sender, EventArgs evArgs)
        {
            int intActionCount = 0;
            bool boolActionConditionMet;
            ExtCore_SqlConn sqlconn = null;

            // An empty list returns Cancel before any confirmation, while declining the
            // confirmation returns Abort.
            if (DTable.ActiveRowCount == 0)
            {
                ExtDesk_Util.DisplayError("This operation processes " + context.global.VoterTitlePlural + 
                    " in current list, but " +
                    "the list is empty.  Operation ignored.");
                return DialogResult.Cancel;
            }

            DialogResult dlgResult = ExtDesk_MessageBox.VerifyIntent(this, 
                this.DTable.ActiveRowCount.ToString() + " " + context.global.VoterTitlePlural + 
                " may be processed.");
            if (dlgResult == DialogResult.Cancel) return DialogResult.Abort;

            ProgressOpen(sqlvoter.ViewRowCount);
            try
            {
                this.sqlvoterpoll.BeginAuditTran(100, ref sqlconn, 0, 0, "Mass Update: Set Poll");
                for (int i = 0; i < sqlvoter.ViewRowCount; i++)
                {
                    // The progress step and DoEvents run for every view row, including excluded
                    // ones; DoEvents lets the progress form's Cancel click be seen.
                    ProgressStep();
                    ExtCore_Application.DoEvents(context);
                    if (ProgressForm.Cancel)
                    {
                        break;
                    }
                    sqlvoter.GetDataThruView(i);
                    if (!sqlvoter.RowIncluded)
                        continue;
                    // The poll rows are cleared and reloaded for each voter, so FindRow searches
                    // only the current voter's memberships.
                    this.sqlvoterpoll.SqlClear();
                    this.sqlvoterpoll.LoadRowsForVoter(sqlconn, this.sqlvoter.ContactId.Data);
                    if (this.ctlAdd.Checked)
                        boolActionConditionMet = this.ActionProcess_Add(sqlconn);
                    else
                        boolActionConditionMet = this.ActionProcess_Remove(sqlconn);
                    // A voter is counted only if at least one poll membership was inserted or
                    // deleted for them.
                    if (boolActionConditionMet)
                        intActionCount++;
                }
                this.sqlvoterpoll.CommitAuditTran(ref sqlconn);
            }
            finally
            {
                ProgressClose();
            }

            ExtCore_Util.DisplayResult(context, this, intActionCount.ToString() + " " + context.global.VoterTitlePlural + " updated.");

            return DialogResult.OK;
        }

        /// <summary>
        /// Inserts a voter-poll row for each checked poll the voter is not already in, and returns
        /// true if any insert happened.
        /// </summary>
        public bool ActionProcess_Add(ExtCore_SqlConn sqlconn)
        {
            bool booleanconditionmet = false;
            ExtDesk_ListBoxItem listboxitem;
            // Captured once, so all rows inserted for this voter share the same CreateDate.
            DateTime dtNow = DateTime.Now;
            for (int i = 0; i < ctlPolls.FullList.Count; i++)
            {
                listboxitem = (ExtDesk_ListBoxItem)ctlPolls.FullList[i];
                if (listboxitem.Checked)
                {
                    FindRow(listboxitem.ID);
                    // A null drow after FindRow means the voter has no row for this poll.
                    if (this.sqlvoterpoll.drow == null)
                    {
                        this.sqlvoterpoll.SqlInitialize();
                        this.sqlvoterpoll.VoterId.Data = this.sqlvoter.ContactId.Data;
                        this.sqlvoterpoll.PollId.Data = listboxitem.ID;
                        // Random.Next(n) returns a value from 0 to n-1, or 0 when n is 0; with 250
                        // voter rows the Sequence is between 0 and 249.
                        this.sqlvoterpoll.Sequence.Data = Random.Next(sqlvoter.dtable.Rows.Count);
                        // Every inserted row gets this fixed status id.
                        this.sqlvoterpoll.StatusId.Data = 50281;
                        this.sqlvoterpoll.CreateDate.Data = dtNow;
                        this.sqlvoterpoll.SqlInsert(sqlconn);
                        booleanconditionmet = true;
                    }
                }
            }
            return booleanconditionmet;
        }

        /// <summary>
        /// Deletes the voter's row for each checked poll that has one, and returns true if any
        /// delete happened.
        /// </summary>
        public bool ActionProcess_Remove(ExtCore_SqlConn sqlconn)
        {
            bool booleanconditionmet = false;
            ExtDesk_ListBoxItem listboxitem;
            for (int i = 0; i < ctlPolls.FullList.Count; i++)
            {
                listboxitem = (ExtDesk_ListBoxItem)ctlPolls.FullList[i];
                if (listboxitem.Checked)
                {
                    FindRow(listboxitem.ID);
                    if (this.sqlvoterpoll.drow != null)
                    {
                        // The delete uses the VoterPollId that FindRow loaded into the fields when
                        // it matched.
                        this.sqlvoterpoll.SqlDelete(sqlconn, this.sqlvoterpoll.VoterPollId.Data);
                        booleanconditionmet = true;
                    }
                }
            }
            return booleanconditionmet;
        }

        /// <summary>
        /// Scans the loaded rows in order and loads each into the fields, stopping at the first
        /// whose PollId equals the argument. If none matches, drow is set to null and the fields
        /// are reinitialized, which is the signal ActionProcess_Add and ActionProcess_Remove test.
        /// </summary>
        public void FindRow(int intGroupId)
        {
            DataRow drow;
            int i;

            for (i = 0; i < this.sqlvoterpoll.dtable.Rows.Count; i++)
            {
                drow = this.sqlvoterpoll.dtable.Rows[i];
                this.sqlvoterpoll.drow = drow;
                this.sqlvoterpoll.GetData();
                if (this.sqlvoterpoll.PollId.Data == intGroupId)
                    return;
            }
            this.sqlvoterpoll.drow = null;
            this.sqlvoterpoll.SqlInitialize();
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Set Poll";
            this.SupportsResizing = true;

            layout.OpenColumn(150);
            layout.xLeftMargin = layout.x;
            ctlAdd = layout.CreateRadioButton("Add " + context.global.VoterTitlePlural + " to Selected Polls", 120, true);
            ctlAdd.Height += 5;

            layout.y += 10;
            ctlRemove = layout.CreateRadioButton("Remove " + context.global.VoterTitlePlural + " from Selected Polls", 120, true);
            ctlRemove.Height += 5;

            layout.CloseColumn();

            layout.OpenColumn();
            this.ctlPolls = layout.CreateCheckedListBox(300, 400);
            this.ctlPolls.AnchorAllSides();
            this.ctlPolls.Sorted = true;
            // Each poll's list index i becomes the item ID, so the value ActionProcess_Add stores
            // as PollId is the index in context.global.Polls. Null entries are skipped.
            context.global.GetPolls(true);
            for (int i = 0; i < context.global.Polls.Count; i++)
            {
                if (context.global.Polls[i] == null)
                    continue;
                ctlPolls.AddFull(context.global.GetPoll(i), i, false);
            }
            ctlPolls.ShowAll();
            layout.CloseColumn();

            // Add is the default action when the panel opens.
            ctlAdd.Checked = true;

            // Initializing is cleared only after the poll list is filled and shown.
            this.ctlPolls.Initializing = false;
        }
    }
}
