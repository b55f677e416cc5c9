using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    /// <summary>
    /// For every included voter in the current view, either links it to each checked committee
    /// (VoterCommittee rows) or removes those links, all inside one audited transaction. Built
    /// like TrlDesk_Compact_SetVoterUser.
    /// </summary>
    public class TrlDesk_Compact_SetVoterCommittee : TrlDesk_Panel_Process
    {
        ExtDesk_CheckedListBox ctlCommitteeList;
        ExtDesk_RadioButton ctlAdd;
        ExtDesk_RadioButton ctlRemove;

        public TrlCore_SqlTable_Committee sqlcommittee;
        public TrlCore_SqlTable_Voter sqlvoter;
        public TrlCore_SqlTable_VoterCommittee sqlvotercommittee;

        public TrlDesk_Compact_SetVoterCommittee(TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            WindowId = 83311;
            WindowPreferenceVersion = 1;
        }

        public override DialogResult ActionProcess(Object sender, EventArgs evArgs)
        {
            int intProcessed = 0;
            string AuditWhat;
            ExtCore_SqlConn sqlconn = null;

            if (sqlvoter.ViewRowCount == 0)
            {
                ExtDesk_Util.DisplayEmptyListError(this);
                return DialogResult.Cancel;
            }

            if (ctlCommitteeList.CheckedItemCount == 0)
            {
                ExtDesk_Util.DisplayError("Please select one or more committees.");
                return DialogResult.Abort;
            }

            DialogResult Result = ExtDesk_MessageBox.VerifyIntent(this, sqlvoter.IncludedCount.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " may be processed.  Do you wish to proceed?");
            if (Result == DialogResult.Cancel)
                return DialogResult.Abort;

            ProgressOpen(sqlvoter.ViewRowCount);
            try
            {
                if (ctlAdd.Checked)
                    AuditWhat = "Assign " + context.global.VoterTitlePlural + " to Committees";
                else
                    AuditWhat = "Remove " + context.global.VoterTitle + " to Committee Assignments";
                sqlvotercommittee.BeginAuditTran(100, ref sqlconn, 0, 0, AuditWhat);

                for (int i = 0; i < sqlvoter.ViewRowCount; ++i)
                {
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

                    intProcessed++;
                }

                sqlvotercommittee.CommitAuditTran(ref sqlconn);
            }
            finally
            {
                ProgressClose();
            }

            ExtCore_Util.DisplayResult(context, this, intProcessed.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " processed.");
            return DialogResult.OK;
        }

        /// <summary>
        /// Links the current voter to each checked committee; an existing (VoterId, CommitteeId)
        /// pair is not inserted again.
        /// </summary>
        public void ActionProcess_Add(ExtCore_SqlConn sqlconn)
        {
            ExtDesk_ListBoxItem committeeItem;
            string SqlWhere, Sql;
            int AffectedRows;

            ExtCore_SqlInsert sqlinsert = new ExtCore_SqlInsert(context, sqlvotercommittee);
            for (int i = 0; i < ctlCommitteeList.FullList.Count; i++)
            {
                committeeItem = (ExtDesk_ListBoxItem)ctlCommitteeList.FullList[i];

                if (committeeItem.Checked == false)
                    continue;

                ExtCore_SqlParmList Parms = new ExtCore_SqlParmList(context);
                var parmVoterId = Parms.AddParm_Integer(sqlvoter.ContactId.Data);
                var parmCommitteeId = Parms.AddParm_Integer(committeeItem.ID);

                sqlinsert.Initialize();
                sqlinsert.AddItem(sqlvotercommittee.VoterId, parmVoterId);
                sqlinsert.AddItem(sqlvotercommittee.CommitteeId, parmCommitteeId);
                Sql = sqlinsert.GetSql();

                SqlWhere = ExtCore_SqlTable.StringFromRelation(context, sqlvotercommittee.VoterId.Name, "=", parmVoterId.ParmName, false);
                SqlWhere = ExtCore_SqlTable.StringFromRelationAnd(context, SqlWhere, sqlvotercommittee.CommitteeId.Name, "=", parmCommitteeId.ParmName, false);

                Sql = sqlvotercommittee.GetSql_InsertIfNotExists(SqlWhere, Sql);

                AffectedRows = sqlvotercommittee.SqlExecuteNonQuery(sqlconn, Sql, Parms);
                if (AffectedRows != 0)
                {
                    sqlvotercommittee.CheckpointIfLimitReached(ref sqlconn);
                }
            }
        }

        /// <summary>
        /// Deletes the link between the current voter and each checked committee.
        /// </summary>
        public void ActionProcess_Remove(ExtCore_SqlConn sqlconn)
        {
            ExtDesk_ListBoxItem committeeItem;

            for (int i = 0; i < ctlCommitteeList.FullList.Count; i++)
            {
                committeeItem = (ExtDesk_ListBoxItem)ctlCommitteeList.FullList[i];

                if (committeeItem.Checked == false)
                    continue;

                sqlvotercommittee.AltWhere(sqlvotercommittee.VoterId, "=", sqlvoter.ContactId.Data);
                sqlvotercommittee.AltWhereAnd(sqlvotercommittee.CommitteeId, "=", committeeItem.ID);
                sqlvotercommittee.SqlDelete(sqlconn);
            }
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            PrepareData();
            SupportsResizing = true;

            layout.OpenColumn(160);
            layout.x += 5;
            layout.xLeftMargin = layout.x;

            layout.y += 10;
            ctlAdd = layout.CreateRadioButton("Assign " + context.global.VoterTitlePlural.ToLower() + " to selected committees", 130, true);
            ctlAdd.Height += 5;

            layout.y += 10;
            ctlRemove = layout.CreateRadioButton("Remove " + context.global.VoterTitlePlural.ToLower() + " from selected committees", 130, true);
            ctlRemove.Height += 5;

            layout.CloseColumn();

            layout.OpenColumn();
            layout.y += 5;
            ctlCommitteeList = layout.CreateCheckedListBox(350, 400);
            ctlCommitteeList.AnchorAllSides();
            ctlCommitteeList.Sorted = true;

            for (int i = 0; i < sqlcommittee.dtable.Rows.Count; i++)
            {
                sqlcommittee.GetData(i);
                ctlCommitteeList.AddFull(sqlcommittee.CommitteeName.Text, sqlcommittee.CommitteeId.Data, false);
            }
            ctlCommitteeList.ShowAll();
            layout.CloseColumn();

            ctlAdd.Checked = true;
            ctlCommitteeList.Initializing = false;
        }

        public void PrepareData()
        {
            sqlcommittee = context.global.GetCommitteeFull(false);

            // Used only for inserts and deletes, never loaded.
            sqlvotercommittee = new TrlCore_SqlTable_VoterCommittee(context);
            sqlvotercommittee.SelectColumn(sqlvotercommittee.CommitteeId);
            sqlvotercommittee.SelectColumn(sqlvotercommittee.VoterId);
        }
    }
}
