/*
 * Shows the matching contributions linked to one contribution, with voter details, and keeps the
 * parent's MatchingContributionsExpected in step with the AmountExpected of added, edited and
 * deleted rows. Prepare builds a fresh table itself through Prepare_CreateTable, replacing any
 * existing one, then sets up columns, summary and handlers. LoadData fills the table through a
 * modal loading panel. ActionNew and OnClickEdit open a modal edit panel, then change the row, the
 * summary grid and the parent total. Backfill stamps the parent contribution's id and contact id
 * onto every row, and CommitUpdates writes the table through the caller's connection.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;
using TrlDeskNet;
using System.Data.SqlClient;
using System.Windows.Forms;


namespace TrlDeskNet
{
    public class TrlDesk_DataGridUnit_ContributionMatch : TrlDesk_DataGridUnit
    {
        /// <summary>
        /// The amount after refunds is not checked here; it is only passed to each edit panel.
        /// </summary>
        public ExtDesk_DecimalBox ctlAmountAfterRefunds;
        public TrlCore_SqlTable_Contribution sqlcontribution;
        public TrlCore_SqlTable_ContributionMatch sqlcontributionmatch;

        public bool FlgReadOnly = false;

        public TrlDesk_DataGridUnit_ContributionMatch(TrlCore_Context context)
            : base(context)
        {
            AllowExport = context.global.AllowExport;
            ShowSummary = true;
            ShowToolStrip = true;
            AllowFormatSave = true;
            AllowFormatDefault = true;
            ShowNewButton = true;
            ShowIncludeColumn = true;
            ShowSortFilterFormatButtons = true;
            MultiSelect = true;
        }

        //	ActionNew

        public override void ActionNew()
        {
            // Unlike a fund allocation, a new match has no cap check against the amount after
            // refunds and no check after the dialog. Whatever the panel confirms is added as a
            // row.
            sqlcontributionmatch.SqlInitialize();
            sqlcontributionmatch.ContributionMatchId.Data = 0;
            sqlcontributionmatch.LineCommand.Text = "Open";
            sqlcontributionmatch.Include.Data = true;

            // Links the new match to the parent contribution. PrimaryContactId is not set here;
            // Backfill fills it in.
            sqlcontributionmatch.PrimaryContributionId.Data = sqlcontribution.ContributionId.Data;			

            TrlDesk_Compact_EditContributionMatch panelform = new TrlDesk_Compact_EditContributionMatch(context, formContainer);
            panelform.sqlcontributionmatch = sqlcontributionmatch;
            panelform.sqlcontribution = sqlcontribution;
            panelform.ContributionAmountAfterRefunds = ctlAmountAfterRefunds.Data;
            panelform.CreateNewFlag = true;

            // The dialog runs before the try, so FreeResources in the finally runs whether the
            // user cancels or confirms.
            DialogResult dlgResult = panelform.LaunchAsModalDialog();
            try
            {
                if (dlgResult != DialogResult.OK)
                    return; // If row is aborted, do not perform steps below.
            }
            finally
            {
                panelform.FreeResources();             
            }

            // Adds a row built from the field values the panel left in the table object.
            sqlcontributionmatch.CreateDataRow();

            PrepareSummaryGrid_Size();
            PrepareSummaryGrid_Calculate();
            // Raises the parent's expected total by the new row's AmountExpected; for example, 50
            // expected plus a new 25 gives 75.
            sqlcontribution.MatchingContributionsExpected.Data = sqlcontribution.MatchingContributionsExpected.Data + sqlcontributionmatch.AmountExpected.Data;
            EventHandler_UpdateOccurred();
        }

        //	Backfill
             
        public void Backfill()
        {
            // Loads each row into the fields, overwrites the parent ids, then writes the row back
            // with SetData. A nonzero GetData result throws.
            for (int i = 0; i < sqlcontributionmatch.dtable.Rows.Count; i++)
            {
                int result = sqlcontributionmatch.GetData(i);
                if (result != 0)
                    throw new ExtCore_Exception();
                sqlcontributionmatch.PrimaryContributionId.Data = sqlcontribution.ContributionId.Data;
                sqlcontributionmatch.PrimaryContactId.Data = sqlcontribution.ContactId.Data;
                sqlcontributionmatch.SetData();
            }
        }

        //	CommitUpdates

        public void CommitUpdates(ExtCore_SqlConn sqlconn)
        {
            sqlcontributionmatch.CommitUpdates(sqlconn);
        }

        /// <summary>
        /// Makes the grid read-only if the parent is read-only or if the global settings forbid
        /// contribution updates. Only the New button is disabled here; edits get the flag through
        /// OnClickEdit. The method never re-enables the button.
        /// </summary>
        public void InheritReadOnlyState(bool flgReadOnlyParent)
        {
            FlgReadOnly = flgReadOnlyParent;

            if (context.global.AllowUpdate_Contribution == false)
                FlgReadOnly = true;

            if (FlgReadOnly)
                SetEnableState_NewButton(false);
        }

        //	LoadData
       
        public override void LoadData()
        {
            // The loading panel gets this grid and the contribution id and fills
            // sqlcontributionmatch. Its dialog result is ignored, and the grid is refreshed
            // afterwards in every case.
            TrlDesk_Compact_LoadContributionMatches panelform = new TrlDesk_Compact_LoadContributionMatches(context, this);
            panelform.sqlcontributionmatch = sqlcontributionmatch;
            panelform.ContributionId = sqlcontribution.ContributionId.Data;
            panelform.LaunchAsModalDialog();

            panelform.FreeResources();

            SetAutoSizeRowsAsAppropriate();
            PrepareSummaryGrid_Refresh();
            SetCaption();
        }

        //	OnClickEdit

      
        public void OnClickEdit(int intRow, int intId)
        {
            // intRow indexes the possibly sorted or filtered view, so the row is read through the
            // view.
            sqlcontributionmatch.GetDataThruView(intRow);

            // The pre-edit expected amount is saved so the parent total can be adjusted by the
            // difference.
            decimal decOldAmount = sqlcontributionmatch.AmountExpected.Data;

            TrlDesk_Compact_EditContributionMatch panelform = new TrlDesk_Compact_EditContributionMatch(context, formContainer);
            panelform.FlgReadOnly = FlgReadOnly;
            panelform.sqlcontributionmatch = sqlcontributionmatch;
            panelform.sqlcontribution = sqlcontribution;
            panelform.ContributionAmountAfterRefunds = ctlAmountAfterRefunds.Data;
           

            DialogResult dlgResult = panelform.LaunchAsModalDialog();
            try
            {
                //	If the user aborts the edit, then do not execute the remaining steps.

                if (dlgResult != DialogResult.OK)
                    return;

                //	If DELETE is requested, then delete the current row and return.

                if (panelform.DeleteRequested == true)
                {
                    // This return inside the try still runs the finally. The parent total drops by
                    // the pre-edit amount. Unlike the allocation grid, this path does not refresh
                    // the caption.
                    sqlcontributionmatch.DeleteCurrentDataRow();
                    PrepareSummaryGrid_Size();
                    PrepareSummaryGrid_Calculate();
                    EventHandler_UpdateOccurred();
                    sqlcontribution.MatchingContributionsExpected.Data = sqlcontribution.MatchingContributionsExpected.Data - decOldAmount;
                    return;
                }
            }
            finally
            {
                panelform.FreeResources();
            }

            // Writes the edited field values back into the current row.
            sqlcontributionmatch.SetData();

            PrepareSummaryGrid_Calculate();
            // An update is signalled only for a real change, but the parent total is always
            // recomputed. For example, old 20 and new 35 change 75 to 75 - 20 + 35 = 90.
            if (sqlcontributionmatch.IsModified())
                EventHandler_UpdateOccurred();
            
            sqlcontribution.MatchingContributionsExpected.Data = sqlcontribution.MatchingContributionsExpected.Data - decOldAmount;
            sqlcontribution.MatchingContributionsExpected.Data = sqlcontribution.MatchingContributionsExpected.Data + sqlcontributionmatch.AmountExpected.Data;
        }


        //	Prepare

        public void Prepare()
        {
            // Builds a new table every time Prepare runs, so any table the host assigned earlier
            // is replaced.
            Prepare_CreateTable();

            Prepare_Format(sqlcontributionmatch);

            // SetCaption later replaces this caption with a record count.
            CaptionText = "Matching Contributions";

            PrepareSummaryGrid();
            PrepareHandlers();
        }

        //	Prepare_CreateTable

        public override ExtCore_SqlTable Prepare_CreateTable()
        {
            sqlcontributionmatch = Prepare_CreateTable_Static(context);
            return sqlcontributionmatch;
        }

        public static TrlCore_SqlTable_ContributionMatch Prepare_CreateTable_Static(TrlCore_Context context)
        {
            TrlCore_SqlTable_ContributionMatch sqlcontributionmatch = new TrlCore_SqlTable_ContributionMatch(context);
            // The voter-match join supplies the sqlvoterMatch name and id columns shown in the
            // grid.
            sqlcontributionmatch.Join_VoterMatch();
            return sqlcontributionmatch;
        }

        public override void Prepare_SetDataTableLinks()
        {
            // Clicking a row's Open link calls OnClickEdit with the row index and that row's
            // ContributionMatchId.
            sqlcontributionmatch.LineCommand.RegisterLink(new ExtCore_Delegate_OpenExisting(OnClickEdit), sqlcontributionmatch.ContributionMatchId);
            sqlcontributionmatch.SetOwner(panelformOwner);
        }

        public override void Prepare_SystemFormat()
        {  
            DeleteAllColumns();
            CreateIncludeColumn();

            CreateLinkColumn(sqlcontributionmatch.LineCommand, "Open", 42);
            // The 1-wide ID column keeps the id in the grid but out of sight.
            CreateTextBoxColumn(sqlcontributionmatch.ContributionMatchId, "ID", 1);

            CreateTextBoxColumn(sqlcontributionmatch.sqlvoterMatch.ContactId, "Voter ID", 1);
            CreateTextBoxColumn(sqlcontributionmatch.sqlvoterMatch.LastName, "Last Name", 80);
            CreateTextBoxColumn(sqlcontributionmatch.sqlvoterMatch.FirstName, "First Name", 80);
            CreateTextBoxColumn(sqlcontributionmatch.sqlvoterMatch.MiddleName, "MI", 25);
            // Each amount column gets its own summary total, so both expected and received amounts
            // are summed.
            CreateDecimalColumn(sqlcontributionmatch.AmountExpected, "Amount Expected", 60);
            ActivateSummary_Total();
            CreateDecimalColumn(sqlcontributionmatch.AmountReceived, "Amount Received", 60);
            ActivateSummary_Total();
        }

        //	Prepare_SystemSelect

        public override void Prepare_SystemSelect()
        {
            Prepare_SystemSelect_Static(context, sqlcontributionmatch);
        }

        public static void Prepare_SystemSelect_Static(TrlCore_Context context, TrlCore_SqlTable_ContributionMatch sqlcontributionmatch)
        {
            sqlcontributionmatch.SelectColumn(sqlcontributionmatch.LineCommand);
            sqlcontributionmatch.SelectColumn(sqlcontributionmatch.Include);
            sqlcontributionmatch.SelectColumn(sqlcontributionmatch.ContributionMatchId);
            // PrimaryContactId, MatchContactId and PrimaryContributionId are selected but not
            // shown; Backfill sets both primary ids on each row.
            sqlcontributionmatch.SelectColumn(sqlcontributionmatch.PrimaryContactId);
            sqlcontributionmatch.SelectColumn(sqlcontributionmatch.MatchContactId);
            sqlcontributionmatch.SelectColumn(sqlcontributionmatch.AmountExpected);
            sqlcontributionmatch.SelectColumn(sqlcontributionmatch.AmountReceived);
            sqlcontributionmatch.SelectColumn(sqlcontributionmatch.PrimaryContributionId);
            sqlcontributionmatch.SelectColumn(sqlcontributionmatch.sqlvoterMatch.ContactId);
            sqlcontributionmatch.SelectColumn(sqlcontributionmatch.sqlvoterMatch.LastName);
            sqlcontributionmatch.SelectColumn(sqlcontributionmatch.sqlvoterMatch.FirstName);
            sqlcontributionmatch.SelectColumn(sqlcontributionmatch.sqlvoterMatch.MiddleName);
        }

		public void SetCaption()
		{
            // A count of 1 gets the singular wording; any other count, including 0, uses the
            // plural.
            int num = GetRowCount();
            if (num == 1)
                CaptionText = "Matching Contributions [1 record found]";
            else
                CaptionText = "Matching Contributions [" + num.ToString() + " records found]";
        }
	}
}
