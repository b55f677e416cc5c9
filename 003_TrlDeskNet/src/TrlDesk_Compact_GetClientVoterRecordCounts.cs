/*
 * Retrieves, for each included row of the current voter list, a record count from that client's
 * own SQL Server database and stores it, with the retrieval date, on the matching organization
 * row. ActionProcess first makes sure the view holds the contact id, organization id and database
 * name columns. It then makes a validation pass that aborts before any work if an included row has
 * a blank database name. A second pass walks the rows again, honoring cancellation and stepping
 * the progress bar, and hands each included row to ActionProcess_Detail, which counts through its
 * own connection and saves the result inside an audit transaction.
 */
using System;

using System.Windows.Forms;


using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_GetClientVoterRecordCounts : TrlDesk_Panel_Process
    {
        /// <summary>
        /// Voter list whose current view drives the run; it must be assigned before ActionProcess,
        /// which reads every row through it.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoter;

        public ExtDesk_RichTextBox ctlMessage;


        public TrlDesk_Compact_GetClientVoterRecordCounts(TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            WindowId = 52607;
            WindowPreferenceVersion = 1;

            IncludeProgressBar = true;
        }

        public override DialogResult ActionProcess(object sender, EventArgs evArgs)
        {
            int intRowsProcessed = 0;
            int intRowsUpdated = 0;

            // Makes sure the view has the three columns both passes read; if the user cancels this
            // step, nothing is processed.
            sqlvoter.EnsureDataPresentOpen();
            sqlvoter.EnsureSelected(sqlvoter.ContactId);
            sqlvoter.EnsureSelected(sqlvoter.sqlorg.OrgId);
            sqlvoter.EnsureSelected(sqlvoter.sqlorg.sqlmetadatabase.DatabaseName);
            sqlvoter.EnsureDataPresentClose();
            if (sqlvoter.EnsureDataPresentCancelled) return DialogResult.Cancel;


            SetText("Retrieving record counts...");

            // The maximum is every view row, not only included ones, because the second loop steps
            // the bar once per row before the inclusion check.
            ProgressBar_Overall.Maximum = sqlvoter.ViewRowCount;

            int intRow = 0;
            // Validation pass: stops on the first included row with a blank or whitespace-only
            // database name, so a bad list is rejected before any client database is touched and
            // nothing is partly updated.
            while (intRow< sqlvoter.ViewRowCount) 
            {
                sqlvoter.GetDataThruView(intRow);

                if (!sqlvoter.RowIncluded) goto Next;
                if (sqlvoter.sqlorg.sqlmetadatabase.DatabaseName.Text.Trim() == "")
                {
                    ExtDesk_Util.DisplayError("Database name is missing for client \"" + sqlvoter.FirstName.Text + "\".  Please set the database name, refresh your list, and rerun the operation.");
                    return DialogResult.Abort;
                }
                Next:
                    intRow++;
            }


            intRow = 0;
            while (intRow< sqlvoter.ViewRowCount) 
            {
                // Cancellation is checked at the top of each row, so rows already saved stay
                // saved; the warning reports how many were updated.
                if (CancelFlag) 
                { 
                    ExtCore_Util.DisplayWarning(context, this, "Operation cancelled -- record count retrieved for " + intRowsUpdated.ToString() + " clients before cancellation.");
                    return DialogResult.Cancel;
                }
                
                ProgressBar_Overall.PerformStep();
                // Counts every row visited, included or not; for example, 10 view rows with 7
                // included and no errors end with 10 processed and 7 updated.
                intRowsProcessed++;

                sqlvoter.GetDataThruView(intRow);

                TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "Processing sqlvoterid:  " + sqlvoter.ContactId.Data.ToString() + " " + sqlvoter.sqlorg.sqlmetadatabase.DatabaseName.Text, ExtCore_Debug.GetSourceLoc());

                if (!sqlvoter.RowIncluded) goto Next;

                ActionProcess_Detail(ref intRowsUpdated);

                Next:
                  intRow++;


            }

            ExtCore_Util.DisplayResult(context, intRowsProcessed.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " processed, " + intRowsUpdated.ToString() + " " + context.global.VoterTitlePlural.ToLower() + " updated.");

            return DialogResult.OK;
        }

        /// <summary>
        /// Handles the current voter row: reads its organization row, counts rows in the client
        /// database named on the voter row, then writes the count and today's date back to the
        /// organization and increments intRowsUpdated. Errors from the read, the query or the
        /// update are not caught here, so they leave the loop in ActionProcess.
        /// </summary>
        public void ActionProcess_Detail(ref int intRowsUpdated)
        {
            string strQuery;

            int intColumnCount = 0;

            TrlCore_SqlTable_Organization sqlorganization;

            TrlCore_SqlDatabase sqldb;
            ExtCore_SqlConn sqlconn = null;


            sqlorganization = new TrlCore_SqlTable_Organization(context);
            sqlorganization.SelectColumn(sqlorganization.OrgId);
            sqlorganization.SelectColumn(sqlorganization.ActualRecordCount);
            sqlorganization.SelectColumn(sqlorganization.DateRecordCountRetrieved);
            // Loads the organization row by the voter's organization id; its data source is the
            // server where the client database is opened.
            sqlorganization.SqlRead(null, sqlvoter.sqlorg.OrgId.Data);


            // voter database
            sqldb = new TrlDesk_SqlDatabase(context, ExtCore_SqlTypes.SqlTypes_SqlServer, sqlorganization.sqldatabase.DataSource, sqlvoter.sqlorg.sqlmetadatabase.DatabaseName.Text);

            // open voter database
            sqlconn = sqldb.OpenConnection(SqlConnectionType.Dynamic, SqlConnectionUsage.Bulk, false, null, false);
            // The connection is closed in finally so a failing count query does not leave it open;
            // it is then nulled so the same variable can be passed to BeginAuditTran.
            try
            {

                // get the client record count
                strQuery = "SELECT COUNT(*) FROM TB005498 WHERE CL054227 IS NULL";
                // The scalar COUNT(*) result is cast straight to int.
                intColumnCount = (int)sqldb.ExecuteScalar(sqlconn, strQuery);
            }
            finally
            {
                sqlconn.Close();
                sqlconn = null;
            }


            // save the results
            string strDescription = "Retrieve contact record count";
            // Count and date are saved in an audit transaction recorded against the voter's table
            // and contact id.
            sqlvoter.BeginAuditTran(100, ref sqlconn, sqlvoter.TableId, sqlvoter.ContactId.Data, strDescription);

                sqlorganization.ActualRecordCount.AssignIfDifferent(intColumnCount);
                // Stores the date portion only, so reruns on the same day write the same value.
                sqlorganization.DateRecordCountRetrieved.Data = DateTime.Now.Date;

                sqlorganization.SqlUpdate(sqlconn, sqlorganization.OrgId.Data);

            sqlvoter.CommitAuditTran(ref sqlconn);

            // Reached only after the commit, so a failure anywhere above leaves the count
            // unchanged.
            intRowsUpdated++;


        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            this.Text = "Retrieve Client Voter Table Record Counts";

            PrepareData();

            this.SupportsResizing = true;

            // Bold explanatory text telling the user what the run will do.
            ctlMessage = layout.CreateRichTextBox(320, 60, true);
            ctlMessage.SetFontBold();
            ctlMessage.Text = "For each included database in the current list, the voter table record count will be retrieved and stashed in the ActualRecordCount column in the Organization table.";

            layout.NewHalfLine();

            IncludeProgressBar = true;

        }


        public void PrepareData()
        {


        }



    }


}
