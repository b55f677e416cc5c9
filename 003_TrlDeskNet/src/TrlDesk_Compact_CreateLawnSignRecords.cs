using System;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    /// <summary>
    /// Creates a lawn sign request for every included voter in the list, with the defaults a new
    /// lawn sign card takes: quantity 1, the logged-on committee's election, status Requested,
    /// requested today, at the voter's main home address. A voter who already has a lawn sign
    /// record for that election gets no second one. All inserts share one audited transaction.
    /// </summary>
    public class TrlDesk_Compact_CreateLawnSignRecords : TrlDesk_Panel_Process
    {
        public TrlCore_SqlTable_Voter sqlvoter;
        public TrlCore_SqlTable_VoterLawnSign sqllawnsign;

        public TrlDesk_Compact_CreateLawnSignRecords(TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            WindowId = 83313;
            WindowPreferenceVersion = 1;
        }

        public override DialogResult ActionProcess(Object sender, EventArgs evArgs)
        {
            int intCreated = 0;
            ExtCore_SqlConn sqlconn = null;

            if (sqlvoter.ViewRowCount == 0)
            {
                TrlCore_Util.DisplayEmptyVoterListError(context);
                return DialogResult.Cancel;
            }

            DialogResult Result = ExtDesk_MessageBox.VerifyIntent(this, sqlvoter.IncludedCount.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " may be processed.  Do you wish to proceed?");
            if (Result == DialogResult.Cancel)
                return DialogResult.Abort;

            sqlvoter.EnsureDataPresentOpen();
            sqlvoter.EnsureSelected(sqlvoter.ContactId);
            sqlvoter.EnsureSelected(sqlvoter.AddressMainHomeId);
            sqlvoter.EnsureDataPresentClose();
            if (sqlvoter.EnsureDataPresentCancelled)
                return DialogResult.Cancel;

            sqllawnsign = new TrlCore_SqlTable_VoterLawnSign(context);
            sqllawnsign.SelectColumn(sqllawnsign.VoterId);
            sqllawnsign.SelectColumn(sqllawnsign.AddressId);
            sqllawnsign.SelectColumn(sqllawnsign.ElectionId);
            sqllawnsign.SelectColumn(sqllawnsign.Quantity);
            sqllawnsign.SelectColumn(sqllawnsign.Status);
            sqllawnsign.SelectColumn(sqllawnsign.DateRequested);
            int intElectionId = context.global.sqlcommitteeLogon.ElectionId.Data;

            ProgressOpen(sqlvoter.ViewRowCount);
            try
            {
                sqllawnsign.BeginAuditTran(100, ref sqlconn, 0, 0, "Create Lawn Sign Records");
                for (int i = 0; i < sqlvoter.ViewRowCount; ++i)
                {
                    if (ProgressForm.Cancel)
                        break;

                    sqlvoter.GetDataThruView(i);
                    if (sqlvoter.RowIncluded == false)
                        continue;

                    ProgressStep("Processing " + sqlvoter.GetLastFirstMiddle() + "...");

                    ExtCore_SqlParmList Parms = new ExtCore_SqlParmList(context);
                    var parmVoterId = Parms.AddParm_Integer(sqlvoter.ContactId.Data);
                    var parmElectionId = Parms.AddParm_Integer(intElectionId);
                    var parmAddressId = Parms.AddParm_Integer(sqlvoter.AddressMainHomeId.Data);
                    var parmQuantity = Parms.AddParm_Integer(1);
                    var parmStatus = Parms.AddParm_Integer((int)TrlCore_Enum_LawnSignStatus.Requested);
                    var parmDateRequested = Parms.AddParm_Date(DateTime.Now.Date);

                    ExtCore_SqlInsert sqlinsert = new ExtCore_SqlInsert(context, sqllawnsign);
                    sqlinsert.AddItem(sqllawnsign.VoterId, parmVoterId);
                    sqlinsert.AddItem(sqllawnsign.ElectionId, parmElectionId);
                    if (sqlvoter.AddressMainHomeId.Data != 0)
                        sqlinsert.AddItem(sqllawnsign.AddressId, parmAddressId);
                    sqlinsert.AddItem(sqllawnsign.Quantity, parmQuantity);
                    sqlinsert.AddItem(sqllawnsign.Status, parmStatus);
                    sqlinsert.AddItem(sqllawnsign.DateRequested, parmDateRequested);

                    string SqlWhere = ExtCore_SqlTable.StringFromRelation(context, sqllawnsign.VoterId.Name, "=", parmVoterId.ParmName, false);
                    SqlWhere = ExtCore_SqlTable.StringFromRelationAnd(context, SqlWhere, sqllawnsign.ElectionId.Name, "=", parmElectionId.ParmName, false);
                    string Sql = sqllawnsign.GetSql_InsertIfNotExists(SqlWhere, sqlinsert.GetSql());

                    if (sqllawnsign.SqlExecuteNonQuery(sqlconn, Sql, Parms) != 0)
                    {
                        intCreated++;
                        sqllawnsign.CheckpointIfLimitReached(ref sqlconn);
                    }
                }
                sqllawnsign.CommitAuditTran(ref sqlconn);
            }
            finally
            {
                ProgressClose();
            }

            ExtCore_Util.DisplayResult(context, this, intCreated.ToString() + " lawn sign records created.");
            return DialogResult.OK;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Create Lawn Sign Records";

            layout.OpenColumn();
            layout.x += 5;
            layout.y += 5;
            layout.CreateLabel("A lawn sign request (quantity 1, status Requested, at the main home address) is", 420);
            layout.NewLine();
            layout.CreateLabel("created for each included " + context.global.VoterTitle.ToLower() + " that has none for the current election.", 420);
            layout.CloseColumn();
        }
    }
}
