/*
 * Shows one contribution's allocations to funds in a grid and keeps the parent contribution's
 * AmountAllocatedToFunds in step with every add, edit and delete. The host sets sqlcontribution
 * and ctlAmountAfterRefunds. Prepare needs sqlcontributionallocation to exist already, from
 * Prepare_CreateTable or the host, and throws if it is null. LoadData fills the table through a
 * modal loading panel. ActionNew and OnClickEdit each open a modal edit panel, then change the
 * table row, the summary grid and the parent total. Backfill stamps the parent's ContributionId
 * onto every row, and CommitUpdates writes the table through the caller's connection.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;
using System.Windows.Forms;


namespace TrlDeskNet
{
    public class TrlDesk_DataGridUnit_ContributionAllocate : TrlDesk_DataGridUnit
    {
        /// <summary>
        /// Supplies the amount after refunds, which caps new allocations in ActionNew and is passed
        /// to each edit panel.
        /// </summary>
        public ExtDesk_DecimalBox ctlAmountAfterRefunds;
        public TrlCore_SqlTable_Contribution sqlcontribution;
        public TrlCore_SqlTable_ContributionAllocation sqlcontributionallocation;

        public bool FlgReadOnly = false;

        public TrlDesk_DataGridUnit_ContributionAllocate(TrlCore_Context context)
            : base(context)
        {
            AllowExport = context.global.AllowExport;
            ShowSummary = true;
            AllowFormatSave = true;
            AllowFormatDefault = true;
            ShowToolStrip = true;
            ShowNewButton = true;
            ShowIncludeColumn = true;
            ShowSortFilterFormatButtons = true;
            MultiSelect = true;
        }

        //	ActionNew

        public override void ActionNew()
        {
            // Sums Amount over the loaded rows, so it counts the rows now in the table rather than
            // the stored total. For example, with 100 after refunds and 60 allocated, the new row
            // defaults to 40; with 100 already allocated, the error below is shown and no panel
            // opens.
            decimal decAllocated = sqlcontributionallocation.GetLoadedTotal(sqlcontributionallocation.Amount);
            if (decAllocated >= ctlAmountAfterRefunds.Data)
            {
                ExtDesk_Util.DisplayError("This contribution has been already been allocated in full.  No further allocation records can be created.");
                return;
            }

            sqlcontributionallocation.SqlInitialize();
            // Zero marks a row that has not been saved, and CreateNewFlag below tells the panel
            // this is a new record.
            sqlcontributionallocation.ContributionAllocationId.Data = 0;
            sqlcontributionallocation.LineCommand.Text = "Open";
            sqlcontributionallocation.Include.Data = true;
            sqlcontributionallocation.Amount.Data = ctlAmountAfterRefunds.Data - decAllocated;

            sqlcontributionallocation.ContributionId.Data = sqlcontribution.ContributionId.Data;

            TrlDesk_Compact_EditContributionFund panelform = new TrlDesk_Compact_EditContributionFund(context, formContainer);
            panelform.sqlcontributionallocation = sqlcontributionallocation;
            panelform.sqlcontribution = sqlcontribution;
            panelform.ContributionAmountAfterRefunds = ctlAmountAfterRefunds.Data;
            panelform.CreateNewFlag = true;

            // The dialog runs before the try, so FreeResources in the finally runs on both the
            // cancel path and the OK path.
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

            // A confirmed panel must leave a fund chosen, so a zero FundId throws instead of
            // adding a row with no fund.
            if (sqlcontributionallocation.FundId.Data == 0)
                throw new ExtCore_Exception();

            // Adds a row built from the field values the panel left in the table object.
            sqlcontributionallocation.CreateDataRow();

            PrepareSummaryGrid_Size();
            PrepareSummaryGrid_Calculate();
            // Raises the parent total by the new row's amount; with the example above, 60 + 40
            // gives 100.
            sqlcontribution.AmountAllocatedToFunds.Data = sqlcontribution.AmountAllocatedToFunds.Data + sqlcontributionallocation.Amount.Data;
            EventHandler_UpdateOccurred();
        }

        //	Backfill

        public void Backfill()
        {
            // Loads each row into the table's fields in turn, because SetData writes the fields
            // back to the current row. A nonzero GetData result throws.
            for (int i = 0; i < sqlcontributionallocation.dtable.Rows.Count; i++)
            {
                int result = sqlcontributionallocation.GetData(i);
                if (result != 0)
                    throw new ExtCore_Exception();
                // Every row gets the parent's current ContributionId, whatever id it held before.
                sqlcontributionallocation.ContributionId.Data = sqlcontribution.ContributionId.Data;
                sqlcontributionallocation.SetData();
            }
        }

        //	CommitUpdates

        public void CommitUpdates(ExtCore_SqlConn sqlconn)
        {
            sqlcontributionallocation.CommitUpdates(sqlconn);
        }

        /// <summary>
        /// Makes the grid read-only if the parent is read-only or if the global settings forbid
        /// contribution updates. This only disables the New button; OnClickEdit passes FlgReadOnly
        /// on to the edit panel. The method never re-enables the button.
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
            // sqlcontributionallocation. Its dialog result is not checked, and the grid is
            // refreshed afterwards in every case.
            TrlDesk_Compact_LoadContributionAllocations panelform = new TrlDesk_Compact_LoadContributionAllocations(context, this);
            panelform.ContributionId = sqlcontribution.ContributionId.Data;
            panelform.sqlcontributionallocation = sqlcontributionallocation;
            panelform.LaunchAsModalDialog();

            panelform.FreeResources();

            SetAutoSizeRowsAsAppropriate();
            PrepareSummaryGrid_Refresh();
            SetCaption();
        }

        //	OnClickEdit

        public void OnClickEdit(int intRow, int intId)
        {
            // OnClickEdit runs when a row's Open link is clicked, through the link set up in
            // Prepare_SetDataTableLinks. intRow indexes the view, which can be sorted or filtered,
            // so the row is read through the view.
            sqlcontributionallocation.GetDataThruView(intRow);

            // The amount is saved before editing so the parent total can later be adjusted by the
            // difference.
            decimal decOldAmount = sqlcontributionallocation.Amount.Data;

            TrlDesk_Compact_EditContributionFund panelform = new TrlDesk_Compact_EditContributionFund(context, formContainer);
            panelform.FlgReadOnly = FlgReadOnly;
            panelform.sqlcontributionallocation = sqlcontributionallocation;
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
                    // This return sits inside the try, so the finally still frees the panel. The
                    // parent total drops by the deleted row's pre-edit amount, and the record
                    // count in the caption is refreshed.
                    sqlcontributionallocation.DeleteCurrentDataRow();
                    PrepareSummaryGrid_Size();
                    PrepareSummaryGrid_Calculate();
                    EventHandler_UpdateOccurred();
                    sqlcontribution.AmountAllocatedToFunds.Data = sqlcontribution.AmountAllocatedToFunds.Data - decOldAmount;
                    SetCaption();
                    return;
                }
            }
            finally
            {
                panelform.FreeResources();
            }

            // Writes the edited field values back into the current row.
            sqlcontributionallocation.SetData();

            PrepareSummaryGrid_Calculate();
            // An update is signalled only for a real change, but the parent total below is always
            // recomputed. For example, old 30 and new 45 change a total of 100 to 100 - 30 + 45 =
            // 115; an unchanged amount nets to zero.
            if (sqlcontributionallocation.IsModified())
                EventHandler_UpdateOccurred();

            sqlcontribution.AmountAllocatedToFunds.Data = sqlcontribution.AmountAllocatedToFunds.Data - decOldAmount;
            sqlcontribution.AmountAllocatedToFunds.Data = sqlcontribution.AmountAllocatedToFunds.Data + sqlcontributionallocation.Amount.Data;
        }

        //	Prepare

        public void Prepare()
        {
            if (sqlcontributionallocation == null)
                throw new ExtCore_Exception();

            Prepare_Format(sqlcontributionallocation);

            // SetCaption replaces this caption once data is loaded or a row is deleted.
            CaptionText = "Allocation to Specific Funds";

            PrepareSummaryGrid();
            PrepareHandlers();
        }

        //	Prepare_CreateTable

        public override ExtCore_SqlTable Prepare_CreateTable()
        {
            // Stores the new table in the field as well as returning it, so the other methods use
            // the same instance.
            sqlcontributionallocation = Prepare_CreateTable_Static(context);
            return sqlcontributionallocation;
        }

        public static TrlCore_SqlTable_ContributionAllocation Prepare_CreateTable_Static(TrlCore_Context context)
        {
            TrlCore_SqlTable_ContributionAllocation sqlcontributionallocation = new TrlCore_SqlTable_ContributionAllocation(context);
            // The fund join supplies the sqlfund FundId and FundName columns that the grid shows.
            sqlcontributionallocation.Join_Fund();
            return sqlcontributionallocation;
        }

        public override void Prepare_SetDataTableLinks()
        {
            // Clicking a row's Open link calls OnClickEdit with the row index and that row's
            // ContributionAllocationId.
            sqlcontributionallocation.LineCommand.RegisterLink(new ExtCore_Delegate_OpenExisting(OnClickEdit), sqlcontributionallocation.ContributionAllocationId);
            sqlcontributionallocation.SetOwner(panelformOwner);
        }

        public override void Prepare_SystemFormat()
        {
            DeleteAllColumns();
            CreateIncludeColumn();

            CreateLinkColumn(sqlcontributionallocation.LineCommand, "Open", 42);
            // The ID column is 1 wide, which keeps it in the grid but out of sight.
            CreateTextBoxColumn(sqlcontributionallocation.ContributionAllocationId, "ID", 1);

            CreateTextBoxColumn(sqlcontributionallocation.sqlfund.FundId, "Fund ID", 1);
            CreateTextBoxColumn(sqlcontributionallocation.sqlfund.FundName, "Fund Name", 200);
            CreateDecimalColumn(sqlcontributionallocation.Amount, "Amount", 60);
            ActivateSummary_Total();
        }

        //	Prepare_SystemSelect

        public override void Prepare_SystemSelect()
        {
            Prepare_SystemSelect_Static(context, sqlcontributionallocation);
        }

        public static void Prepare_SystemSelect_Static(TrlCore_Context context, TrlCore_SqlTable_ContributionAllocation sqlcontributionallocation)
        {
            sqlcontributionallocation.SelectColumn(sqlcontributionallocation.LineCommand);
            sqlcontributionallocation.SelectColumn(sqlcontributionallocation.Include);
            sqlcontributionallocation.SelectColumn(sqlcontributionallocation.ContributionAllocationId);
            // ContributionId and FundId are selected but not shown as columns. Backfill and the
            // fund check in ActionNew use them.
            sqlcontributionallocation.SelectColumn(sqlcontributionallocation.ContributionId);
            sqlcontributionallocation.SelectColumn(sqlcontributionallocation.FundId);
            sqlcontributionallocation.SelectColumn(sqlcontributionallocation.Amount);
            sqlcontributionallocation.SelectColumn(sqlcontributionallocation.sqlfund.FundId);
            sqlcontributionallocation.SelectColumn(sqlcontributionallocation.sqlfund.FundName);
        }

        public void SetCaption()
        {
            // A count of 1 gets the singular wording; a count of 0 reads "0 records found".
            int num = GetRowCount();
            if (num == 1)
                CaptionText = "Fund Allocations [1 record found]";
            else
                CaptionText = "Fund Allocations [" + num.ToString() + " records found]";
        }
    }
}
