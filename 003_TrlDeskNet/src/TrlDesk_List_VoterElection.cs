/*
 * Lists the voter election table and adds three maintenance actions to the File menu. The
 * constructor points the base panel's sqltable at sqlvoterelection, and SetSqlSelect and
 * SetHeading pick the columns to query and show. Import State Elections chooses a state database
 * from the logged-on committee's state code. It lets the user check elections in a modal dialog
 * and inserts the checked ones into the local table, which must be empty, within one audit
 * transaction. Set Import Code and Set Voter Counts each load every election row in an audit
 * transaction, rewrite one field on included rows, and roll back everything if the progress form
 * is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    [Serializable]
    public class TrlDesk_List_VoterElection : TrlDesk_Panel_List
    {
        // TrlDesk_List_VoterElection

        protected TrlCore_SqlTable_VoterElection sqlvoterelection { get; set; }

        public TrlDesk_List_VoterElection(TrlCore_Context context) : base(context)
        {
            // TrlDesk_List_VoterElection

            EnableMenuFile = true;
            AllowExport = context.global.AllowExport;
            // Editing is switched on only for developer sessions; otherwise AllowEdit keeps
            // whatever value the base panel gives it.
            if (context.global.Developer) AllowEdit = true;

            sqlvoterelection = new TrlCore_SqlTable_VoterElection(context);
            // Both names refer to the same object, so the typed columns used in SetHeading and
            // SetSqlSelect belong to the table the base panel works with.
            sqltable = sqlvoterelection;

            TreeNodeImage = ExtDesk_Icon.pricelist16;

            LaunchTitle = "Voter History Election List";
            LaunchProgressMessage = "Preparing voter history election list...";
        }

        public override void ActionOpenNew()
        {
            // TrlDesk_List_VoterElection

            ExtDesk_Panel_Card panelcard = new TrlDesk_Card_VoterElection(context, this);
            // ActionOpenNew hands the card a RecordID of zero rather than an existing election id.
            panelcard.RecordID = 0;

            // Prepare must run before the card is shown, and FreeResources runs only after the
            // modal dialog has closed.
            panelcard.Prepare();
            panelcard.LaunchAsModalDialog();
            panelcard.FreeResources();
        }

        public override void ActionRefresh()
        {
            // TrlDesk_List_VoterElection

            StandardRefresh();
        }

        /// <summary>
        /// Static menu handler that hides the base Launch; sender must be an ExtDesk_Form whose
        /// context is a TrlCore_Context, or the casts throw InvalidCastException.
        /// </summary>
        public new static void Launch(object sender, EventArgs eventargs)
        {
            // TrlDesk_List_VoterElection

            TrlCore_Context context = (TrlCore_Context)sender.GetContext();

            ExtDesk_Panel_List panellist = new TrlDesk_List_VoterElection(context);
            // Records the launching form as this panel's creator before the MDI window opens.
            panellist.formCreator = (ExtDesk_Form)sender;

            panellist.LaunchAsMDIForm(true);
        }

        public void OnClickImportStateElections(object sender, EventArgs evArgs)
        {
            // TrlDesk_List_VoterElection

            int intOkay = 0;

            DateTime dttmStart = DateTime.Now;

            ExtCore_SqlConn sqlconn = null;

            DialogResult result;     

            string msg;

            TrlCore_SqlDatabase sqldatabase = null;

            // The state code is upper-cased, so a logon state stored as "fl" still matches the
            // "FL" case below.
            string strStateCode = context.global.sqlcommitteeLogon.State.Text.ToUpper();

            // Only the state codes listed here map to a database; any other code, including a
            // blank one, leaves sqldatabase null.
            switch (strStateCode)
            {
                case "AK":
                    sqldatabase = context.global.sqldatabaseUSAAlaska;
                    break;

                case "AR":
                    sqldatabase = context.global.sqldatabaseUSAArkansas;
                    break;

                case "CO":
                    sqldatabase = context.global.sqldatabaseUSAColorado;
                    break;

                case "DC":
                    sqldatabase = context.global.sqldatabaseUSADC;
                    break;

                case "FL":
                    sqldatabase = context.global.sqldatabaseUSAFlorida;
                    break;

                case "ID":
                    sqldatabase = context.global.sqldatabaseUSAIdaho;
                    break;

                case "IN":
                    sqldatabase = context.global.sqldatabaseUSAIndiana;
                    break;

                case "LA":
                    sqldatabase = context.global.sqldatabaseUSALouisiana;
                    break;

                case "MI":
                    sqldatabase = context.global.sqldatabaseUSAMichigan;
                    break;

                case "MN":
                    sqldatabase = context.global.sqldatabaseUSAMinnesota;
                    break;

                case "MS":
                    sqldatabase = context.global.sqldatabaseUSAMississippi;
                    break;

                case "MO":
                    sqldatabase = context.global.sqldatabaseUSAMissouri;
                    break;

                case "NJ":
                    sqldatabase = context.global.sqldatabaseUSANewJersey;
                    break;

                case "NY":
                    sqldatabase = context.global.sqldatabaseUSANewYork;
                    break;

                case "NC":
                    sqldatabase = context.global.sqldatabaseUSANorthCarolina;
                    break;

                case "OH":
                    sqldatabase = context.global.sqldatabaseUSAOhio;
                    break;

                case "OK":
                    sqldatabase = context.global.sqldatabaseUSAOklahoma;
                    break;

                case "RI":
                    sqldatabase = context.global.sqldatabaseUSARhodeIsland;
                    break;

                case "VT":
                    sqldatabase = context.global.sqldatabaseUSAVermont;
                    break;

                case "WA":
                    sqldatabase = context.global.sqldatabaseUSAWashington;
                    break;           
            }

            // An unsupported state stops the import before the user is asked anything.
            if (sqldatabase == null) throw new ExtCore_Exception(null);

            msg = "Election records will be imported from database \"" + sqldatabase.DatabaseNameProperty + "\".  Do you wish to proceed?";

            // Cancelling the confirmation returns before the selection dialog is created, so there
            // is nothing to free.
            result = ExtDesk_MessageBox.VerifyIntent(this, msg);
            if (result == DialogResult.Cancel) return;

            TrlDesk_Compact_ImportVoterElection panelvoterelection;

            // The dialog is built against the chosen state database, and its list box and
            // sqlvoterelection table supply the elections read in the loop below.
            panelvoterelection = new TrlDesk_Compact_ImportVoterElection(context, formContainer, sqldatabase);
            panelvoterelection.LaunchAsModalDialog();

            TrlCore_SqlTable_VoterElection sqlvoterelection_update;

            // The finally block frees the dialog on every exit, including the early returns when
            // the dialog was not confirmed or the local table already holds rows.
            try
            {
                if (panelvoterelection.DialogResult != DialogResult.OK) return;

                // A fixed size of 10 is used because this phase only opens the transaction and
                // loads the table.
                ProgressOpen(10);

                ProgressMessage("Preparing for import...");

                try
                {
                    sqlvoterelection_update = new TrlCore_SqlTable_VoterElection(context, true);

                    // Opens the audit transaction and fills sqlconn through the ref parameter; the
                    // load, every insert and the final commit all use this connection.
                    sqlvoterelection_update.BeginAuditTran(100, ref sqlconn, 0, 0, "Update Current and Import Foreign Elections");

                    // Sets the load order to election date, newest first.
                    sqlvoterelection_update.strOrder = sqlvoterelection_update.ElectionDate.SqlColName + " DESC";

                    // Event processing stays deferred only while the load runs, and the finally
                    // block ends the deferral even if SqlLoad throws.
                    sqlvoterelection_update.BeginDeferEventProcessing();
                    try
                    {
                        sqlvoterelection_update.SqlLoad(sqlconn);
                    }
                    finally
                    {
                        sqlvoterelection_update.EndDeferEventProcessing();
                    }
                }

                finally
                {
                    ProgressClose();
                }

                // verify that table is empty

                bool blnokay = true;

                // The load here only checks that the table is empty; if even one local election
                // row exists, the import stops with an error before any insert.
                if (sqlvoterelection_update.dtable.Rows.Count > 0)
                {
                    ExtDesk_Util.DisplayError("The Voter Election table must be empty before running this import.");
                    return;
                }

                bool blnprocessingrow = false;

                // The progress bar is sized to the whole list, counting unchecked items as well.
                ProgressOpen(panelvoterelection.ctlElectionListBox.FullList.Count);

                try
                {
                    int intTotal = 0;
                    intOkay = 0;

                    foreach (ExtDesk_ListBoxItem item in panelvoterelection.ctlElectionListBox.FullList)
                    {
                        // intTotal counts every item, checked or not, so the message reports
                        // position in the full list, while intOkay counts only elections created;
                        // e.g. after five items of which two were checked it reads "5 processed, 1
                        // created" just before the second insert.
                        intTotal++;

                        if (!item.Checked) continue;

                        msg = "Importing Elections -- " + intTotal.ToString() + " elections processed, " + intOkay.ToString() + " elections created.";
                        ProgressMessage(msg);

                        // SqlInitialize runs before the fields are copied for each item, so every
                        // insert is built from a newly initialized row.
                        sqlvoterelection_update.SqlInitialize();

                        bool blnupdating = false;

                        // Moves the dialog's table to the checked election; a missing row throws
                        // instead of inserting a partial record.
                        panelvoterelection.sqlvoterelection.FindRow(item.ID);
                        if (panelvoterelection.sqlvoterelection.drow == null) throw new ExtCore_Exception(null);

                        // populate the fields in the row we will work with
                        
                        sqlvoterelection_update.ElectionCode.Text = panelvoterelection.sqlvoterelection.ElectionCode.Text;
                        sqlvoterelection_update.ElectionDate.Data = panelvoterelection.sqlvoterelection.ElectionDate.Data;
                        sqlvoterelection_update.ElectionName.Text = panelvoterelection.sqlvoterelection.ElectionName.Text;
                        sqlvoterelection_update.ElectionType.Data = panelvoterelection.sqlvoterelection.ElectionType.Data;
                        sqlvoterelection_update.Partisan.Data = panelvoterelection.sqlvoterelection.Partisan.Data;
                        sqlvoterelection_update.VoteHistoryElection2.Text = panelvoterelection.sqlvoterelection.VoteHistoryElection2.Text; 

                        // MasterStateElectionId stores the election's id in the state database,
                        // which ties each local row to its source record.
                        sqlvoterelection_update.MasterStateElectionId.Data = panelvoterelection.sqlvoterelection.VoterElectionId.Data;
       
                        intOkay++;

                        sqlvoterelection_update.SqlInsert(sqlconn);
                    }
                }

                finally
                {
                    ProgressClose();
                }

                // The commit comes only after every checked election has been inserted, so all of
                // them are written in a single transaction.
                sqlvoterelection_update.CommitAuditTran(ref sqlconn);

                msg = "Update operation complete, " + intOkay.ToString() + " elections imported.";

                MessageBox.Show(msg);
            }

            finally
            {
                panelvoterelection.FreeResources();
            }
        }
  
        /// <summary>
        /// For every included election, writes its date into ElectionCode as month/day/year; e.g.
        /// an election on the third of November of a given year becomes "11/03/" plus that year.
        /// The "/" in the format string is the current culture's date separator.
        /// </summary>
        public void OnClickSetImportCode(object sender, EventArgs eventargs)
        {
            // TrlDesk_List_VoterElection

            DialogResult result;
            result = ExtDesk_MessageBox.VerifyIntent(this, "This function will set the import code field for all elections.  This process may take a few minutes -- please be patient.");
            if (result == DialogResult.Cancel) return;

            TrlCore_SqlTable_VoterElection sqlvoterelection_update = new TrlCore_SqlTable_VoterElection(context, true);

            ExtCore_SqlConn sqlconn = null;
           
            int intCount = 0;

            // The transaction is opened before the load, so the load and every update share
            // sqlconn.
            sqlvoterelection_update.BeginAuditTran(ref sqlconn, 0, 0, "Update Election History Import Codes");

            sqlvoterelection_update.SqlLoad(sqlconn);

            ProgressOpen(sqlvoterelection_update.dtable.Rows.Count);

            try
            {
                int intRow = 0;

                while (intRow < sqlvoterelection_update.dtable.Rows.Count)
                {
                    ProgressStep();

                    // Cancelling rolls back every update made so far in this run; the return still
                    // passes through the finally block, which closes the progress form.
                    if (ProgressForm.Cancel)
                    {
                        sqlvoterelection_update.RollbackTran(ref sqlconn);
                        return;
                    }

                    // intRow here counts the rows handled before this one, and intCount counts the
                    // rows updated.
                    string msg = "Setting import code -- " + intRow.ToString() + " elections processed, " + intCount.ToString() + " updates occurred.";
                    ProgressMessage(msg);

                    // GetData loads row intRow into the table's field properties; rows with
                    // RowIncluded false are skipped but still advance intRow, so the loop always
                    // ends.
                    sqlvoterelection_update.GetData(intRow);
                    if (!sqlvoterelection_update.RowIncluded)
                    {
                        intRow++;
                        continue;
                    }

                    sqlvoterelection_update.ElectionCode.Text = sqlvoterelection_update.ElectionDate.Data.ToString("MM/dd/yyyy");
                   
                    // The update is keyed by the row's VoterElectionId, which holds the value
                    // GetData just loaded.
                    sqlvoterelection_update.SqlUpdate(sqlconn, sqlvoterelection_update.VoterElectionId.Data);
                    intCount++;

                    intRow++;
                }
            }

            finally
            {
                 ProgressClose();
            }

            sqlvoterelection_update.CommitAuditTran(ref sqlconn);

            MessageBox.Show("Import Codes updated.");

        }

        /// <summary>
        /// For every included election, counts its voter history rows and stores that number in
        /// VoterCount. A row is written only when the count differs; e.g. a stored 120 against a
        /// count of 118 updates the row to 118 and adds 1 to intCountNewCount, while a matching
        /// count writes nothing.
        /// </summary>
        public void OnClickSetVoterCounts(object sender, EventArgs eventargs)
        {
            // TrlDesk_List_VoterElection

            DialogResult result;
            result = ExtDesk_MessageBox.VerifyIntent(this, "This function will set the voter count field for all elections.  This process may take a few minutes -- please be patient.");
            if (result == DialogResult.Cancel) return;

            TrlCore_SqlTable_VoterElection sqlvoterelection_update = new TrlCore_SqlTable_VoterElection(context, true);
            // This history table is used only to count rows; it is never loaded or changed.
            TrlCore_SqlTable_VoterHistory sqlvoterhistory = new TrlCore_SqlTable_VoterHistory(context, true);

            ExtCore_SqlConn sqlconn = null;

            int intCountOfCount;
            int intCountNewCount = 0;


            sqlvoterelection_update.BeginAuditTran(ref sqlconn, 0, 0, "Update Election History Voter Counts");

            sqlvoterelection_update.SqlLoad(sqlconn);

            ProgressOpen(sqlvoterelection_update.dtable.Rows.Count);

            try
            {
                int intRow = 0;

                while (intRow < sqlvoterelection_update.dtable.Rows.Count)
                {
                    ProgressStep();

                    if (ProgressForm.Cancel)
                    {
                        sqlvoterelection_update.RollbackTran(ref sqlconn);
                        return;
                    }

                    string msg = "Setting voter count -- " + intRow.ToString() + " elections processed, " + intCountNewCount.ToString() + " updates occurred.";
                    ProgressMessage(msg);

                    sqlvoterelection_update.GetData(intRow);
                    if (!sqlvoterelection_update.RowIncluded)
                    {
                        intRow++;
                        continue;
                    }

                    // The filter is set again for each election, so each count covers only that
                    // election's history rows.
                    sqlvoterhistory.AltWhere(sqlvoterhistory.VoterElectionId, "=", sqlvoterelection_update.VoterElectionId.Data);

                    // The count runs on the same sqlconn, so it is taken inside the open
                    // transaction.
                    intCountOfCount = sqlvoterhistory.GetCount(sqlconn);
                    if (intCountOfCount != sqlvoterelection_update.VoterCount.Data)
                    {
                        sqlvoterelection_update.VoterCount.Data = intCountOfCount;

                        sqlvoterelection_update.SqlUpdate(sqlconn, sqlvoterelection_update.VoterElectionId.Data);
                        intCountNewCount++;
                    }
          
                    intRow++;
                }

            }

            finally
            {
                ProgressClose();
            }

            sqlvoterelection_update.CommitAuditTran(ref sqlconn);

            MessageBox.Show("Voter counts updated.");
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // TrlDesk_List_VoterElection

            SetWindowTitle("Voter Elections");
        }

        /// <summary>
        /// Overridden with an empty body, so this panel adds no items of its own to the Edit menu.
        /// </summary>
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
            // TrlDesk_List_VoterElection
        }

        /// <summary>
        /// The two field-rebuild actions come first, then a divider, then the import, which is the
        /// only one given a tooltip and an icon.
        /// </summary>
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            // TrlDesk_List_VoterElection

            menufile.Add("Set Voter Counts", OnClickSetVoterCounts);
            menufile.Add("Set Import Code", OnClickSetImportCode);
            menufile.CreateDivider();
            menufile.Add("Import State Elections", "Import state elections from Trail Blazer voter database", ExtDesk_Icon.transfer_data16, OnClickImportStateElections);
        }

        /// <summary>
        /// DeleteAllColumns runs first so that repeated calls rebuild the grid instead of appending
        /// duplicate columns.
        /// </summary>
        public override void SetHeading()
        {
            // TrlDesk_List_VoterElection

            DeleteAllColumns();
            CreateIncludeColumn();

            CreateLinkColumn(sqlvoterelection.VoterElectionId, "ID", 30);
            CreateLinkColumn(sqlvoterelection.ElectionName, "Election Name", 200);
            CreateTextBoxColumn(sqlvoterelection.ShortName, "Short Name", 60);
            CreateTextBoxColumn(sqlvoterelection.ElectionDate, "Election Date", 95);
            CreateTextBoxColumn(sqlvoterelection.ElectionType, "Election Type", 100);
            CreateCheckBoxColumn(sqlvoterelection.Partisan, "Partisan Election", 100);
            CreateTextBoxColumn(sqlvoterelection.ElectionCode, "Import Code Format", 100);
            CreateTextBoxColumn(sqlvoterelection.VoterCount, "Voter Count", 100);

            ActivateSummary_Total();

            CreateTextBoxColumn(sqlvoterelection.MasterStateElectionId, "State ID", 60);
        }

        /// <summary>
        /// SelectClear drops any earlier selection; Include is added on its own after SelectAll.
        /// </summary>
        public override void SetSqlSelect()
        {
            // TrlDesk_List_VoterElection

            SelectClear();

            SelectAll();
            SelectColumn(sqlvoterelection.Include);
        }
    }
}
