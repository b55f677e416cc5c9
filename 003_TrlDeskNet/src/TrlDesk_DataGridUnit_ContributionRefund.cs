using System;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    /* ContributionRefund_DataGridUnit Class
    */
    public class TrlDesk_DataGridUnit_ContributionRefund : TrlDesk_DataGridUnit
    {
        public ExtDesk_DecimalBox ctlAmountAfterRefunds;
        public ExtDesk_DecimalBox ctlRefunds;
        public TrlCore_SqlTable_Contribution sqlcontribution;
        public TrlCore_SqlTable_ContributionRefund sqlcontributionrefund;
        public TrlCore_SqlTable_Voter sqlvoter;
        public bool FlgReadOnly = false;
        public TrlDesk_DataGridUnit_ContributionRefund(TrlCore_Context context) : base(context)
        {
            // Sets the AllowExport based on global settings
            AllowExport = context.global.AllowExport;
            // Activate AllowFormatSave option
            AllowFormatSave = true;
            // Activate AllowFormatDefault option
            AllowFormatDefault = true;
            // Activate ShowSummary option
            ShowSummary = true;
            // Activate ShowToolStrip option
            ShowToolStrip = true;
            // Activate ShowNewButton option
            ShowNewButton = true;
            // Activate include column
            ShowIncludeColumn = true;
            // Activate sort, filter, format buttons
            ShowSortFilterFormatButtons = true;
            // Activate multi-select
            MultiSelect = true;
        }

        public override void ActionNew()
        {
            decimal decRefundAmountLoaded; 
            decimal decRefundAmount;
            DialogResult conresult;

            // A refund needs a deposited contribution because each refund is written with a bank
            // payment transaction against the committee account.
            if (!sqlcontribution.Deposited.Data)
            {
                ExtDesk_Util.DisplayError("Refunds are allowed only on deposited contributions.  After creating a deposit that includes this contribution, you can then create the contribution refund.");
                return;
            }
            // Sums the refund amounts currently loaded in the grid, so unsaved additions and
            // deletions already count toward the limit.
            decRefundAmountLoaded = sqlcontributionrefund.GetLoadedTotal(sqlcontributionrefund.Amount);
            // Blocks a new refund once the loaded total reaches or exceeds the contributed amount,
            // so refunds never add up past it through this screen.
            if (decRefundAmountLoaded >= sqlcontribution.Amount.Data)
            {
                ExtDesk_Util.DisplayError("Refund(s) have already been issued in full for the amount of the contribution.  No further refund records can be created.");
                return;
            }

            // Clear out fields
            sqlcontributionrefund.SqlInitialize();
            sqlcontributionrefund.ContributionRefundId.Data=0;
            sqlcontributionrefund.LineCommand.Text = "Open";
            sqlcontributionrefund.Include.Data = true;
            // Defaults the new refund to the unrefunded remainder, e.g. a 500.00 contribution with
            // 200.00 already refunded proposes 300.00.
            sqlcontributionrefund.Amount.Data = sqlcontribution.Amount.Data - decRefundAmountLoaded;
            sqlcontributionrefund.CommitteeId.Data = sqlcontribution.CommitteeId.Data;
            sqlcontributionrefund.ContributionId.Data = sqlcontribution.ContributionId.Data;
            sqlcontributionrefund.Date.Data = DateTime.Now;
            // An EventId of zero means no event, so the refund keeps whatever SqlInitialize left
            // in that field.
            if (sqlcontribution.EventId.Data != 0) sqlcontributionrefund.EventId.Data = sqlcontribution.EventId.Data;
            sqlcontributionrefund.OriginalAmount.Data = sqlcontribution.Amount.Data;
            sqlcontributionrefund.OriginalDate.Data = sqlcontribution.ContributionDate.Data;
            // Copy from Global
            sqlcontributionrefund.PaymentAccountId.Data = context.global.sqlcommitteeLogon.AccountId.Data;
            // Copy the Voter ID over from the sqlcontribution
            sqlcontributionrefund.VoterId.Data = sqlcontribution.ContactId.Data;

            // Open panel for user input
            TrlDesk_Compact_EditContributionRefund panel_EditContributionRefund = new TrlDesk_Compact_EditContributionRefund(context, formContainer);
            panel_EditContributionRefund.sqlcontributionrefund = sqlcontributionrefund;
            panel_EditContributionRefund.sqlcontribution = sqlcontribution;
            panel_EditContributionRefund.CreateNewFlag = true;
            // The dialog edits the shared sqlcontributionrefund fields directly, so on OK the
            // values are already in place for the new row.
            conresult = panel_EditContributionRefund.LaunchAsModalDialog();
            try
            {
                if (conresult != DialogResult.OK)
                {
                    return;
                }
            }
            finally
            {
                // The panel is freed on both the cancel path and the OK path before the row is
                // created.
                panel_EditContributionRefund.FreeResources();
            }

            // Create new datatable row for Grid View
            int intRow = sqlcontributionrefund.CreateDataRow_DateSequence();
            // The row is created only after OK, so a cancelled dialog leaves the grid unchanged.
            PositionRow(intRow);

            // Update refunds total and Amount After Refunds
            decRefundAmount = sqlcontributionrefund.GetLoadedTotal(sqlcontributionrefund.Amount);
            // The totals are recomputed from the grid after the row is added, so Refunded and
            // AmountAfterRefunds stay in step with the loaded rows, e.g. 500.00 with refunds of
            // 200.00 and 300.00 gives 500.00 and 0.00.
            sqlcontribution.Refunded.AssignIfDifferent(decRefundAmount); 
            sqlcontribution.AmountAfterRefunds.AssignIfDifferent(sqlcontribution.Amount.Data - decRefundAmount); 
            // The on-screen boxes mirror the contribution fields so the parent form shows the new
            // totals before anything is saved.
            ctlRefunds.AssignIfDifferent(decRefundAmount); 
            ctlAmountAfterRefunds.AssignIfDifferent(sqlcontribution.AmountAfterRefunds.Data); 
            PrepareSummaryGrid_Size();
            PrepareSummaryGrid_Calculate();
            // Mark as modified to refresh contribution screen
            EventHandler_UpdateOccurred();
        }

        /// <summary>
        /// Writes every added, modified or deleted refund row inside the caller's connection,
        /// keeping one bank payment transaction per refund; unchanged rows are skipped.
        /// </summary>
        public void CommitUpdates(ExtCore_SqlConn sqlconn)
        {
            int i;
            bool flgmodified;
            DataRow drow;
            // Only the selected transaction columns take part in reads and writes, so any column
            // the edits below touch must be selected here.
            TrlCore_SqlTable_Transaction sqltransaction = new TrlCore_SqlTable_Transaction(context);
            sqltransaction.SelectColumn(sqltransaction.AccountFecTypeId);
            sqltransaction.SelectColumn(sqltransaction.AccountId);
            sqltransaction.SelectColumn(sqltransaction.CheckNumber);
            sqltransaction.SelectColumn(sqltransaction.Cleared);
            sqltransaction.SelectColumn(sqltransaction.Date);
            sqltransaction.SelectColumn(sqltransaction.DepositAmount);
            sqltransaction.SelectColumn(sqltransaction.DepositId);
            sqltransaction.SelectColumn(sqltransaction.Memo);
            sqltransaction.SelectColumn(sqltransaction.Payee);
            sqltransaction.SelectColumn(sqltransaction.PaymentAmount);
            sqltransaction.SelectColumn(sqltransaction.PrintFlag);
            sqltransaction.SelectColumn(sqltransaction.TransactionId);
            sqltransaction.SelectColumn(sqltransaction.TransactionTypeId);
            sqltransaction.SelectColumn(sqltransaction.Voided);
            // Temporarilly activate datatable for this Sql
            sqltransaction.CreateDataTable();

            // Access each row to see changes 
            for (i = 0; i < sqlcontributionrefund.dtable.Rows.Count; i++) 
            { 
                drow = sqlcontributionrefund.dtable.Rows[i]; 
                // Row has been added 
                if (drow.RowState == DataRowState.Added) 
                {
                    // Store data into persistant SqlTable fields 
                    sqlcontributionrefund.GetData(drow); 
                    // Insert Transaction
                    sqltransaction.SqlInitialize();
                    // The transaction copies account, check number, date, memo, payee and amount
                    // from the refund; the same fields are kept in step on modify below.
                    sqltransaction.AccountId.Data = sqlcontributionrefund.PaymentAccountId.Data;
                    sqltransaction.CheckNumber.Text = sqlcontributionrefund.CheckNumber.Text;
                    sqltransaction.Date.Data = sqlcontributionrefund.Date.Data;
                    sqltransaction.Memo.Assign_Truncate(sqlcontributionrefund.Description.Text);
                    sqltransaction.Payee.Assign_Truncate(sqlvoter.GetDescription());
                    sqltransaction.PaymentAmount.Data = sqlcontributionrefund.Amount.Data;
                    // The transaction is inserted first because its new TransactionId must be
                    // stored on the refund before the refund itself is inserted.
                    sqltransaction.TransactionTypeId.Data = 2;
                    sqltransaction.SqlInsert(sqlconn);
                    // Assign Transaction Id just inserted
                    sqlcontributionrefund.TransactionId.Data = sqltransaction.TransactionId.Data;
                    // Insert Contribution Refund
                    sqlcontributionrefund.SqlInsert(sqlconn);
                    // Mark Contribution Refund as Modified to update Transaction Id in screen display
                    sqlcontributionrefund.ContributionRefundId.Modified = true; 
                    // Writes the generated ids back into the grid row so later edits and deletes
                    // can find both records.
                    sqlcontributionrefund.SetData(); 
                } 
                // Row has been modified 
                else if (drow.RowState == DataRowState.Modified) 
                {
                    // This needed because need to update memory structure for fields that may 
                    // have been based on a join and store in database 
                    sqlcontributionrefund.drow = drow; 
                    // Only changed fields are pulled from the row before the update, keyed by the
                    // refund id.
                    sqlcontributionrefund.GetDataModified(); 
                    sqlcontributionrefund.SqlUpdate(sqlconn, sqlcontributionrefund.ContributionRefundId.Data); 
                    // Update related Transaction
                    sqltransaction.SqlRead(sqlconn, sqlcontributionrefund.TransactionId.Data);
                    // The transaction is updated only when at least one copied field actually
                    // differs, avoiding needless writes.
                    flgmodified=false;
                    sqltransaction.AccountId.AssignIfDifferent(sqlcontributionrefund.PaymentAccountId.Data, ref flgmodified);
                    sqltransaction.CheckNumber.AssignIfDifferent(sqlcontributionrefund.CheckNumber.Text, ref flgmodified);
                    sqltransaction.Date.AssignIfDifferent(sqlcontributionrefund.Date.Data, ref flgmodified);
                    sqltransaction.Memo.AssignIfDifferent(sqlcontributionrefund.Description.Text, ref flgmodified);
                    sqltransaction.Payee.AssignIfDifferent(sqlvoter.GetDescription(), ref flgmodified);
                    sqltransaction.PaymentAmount.AssignIfDifferent(sqlcontributionrefund.Amount.Data, ref flgmodified);
                    if (flgmodified) sqltransaction.SqlUpdate(sqlconn, sqlcontributionrefund.TransactionId.Data);
                } 
                else if (drow.RowState == DataRowState.Deleted) 
                {
                    // Restore deleted row so we can retrieve primary key 
                    drow.RejectChanges(); 
                    // Fields of a deleted row cannot be read, so the row is briefly restored to
                    // recover the refund and transaction ids.
                    sqlcontributionrefund.GetData(drow); 
                    // The refund is deleted before its transaction, since the refund holds the
                    // TransactionId that links them.
                    sqlcontributionrefund.SqlDelete(sqlconn, sqlcontributionrefund.ContributionRefundId.Data); 
                    // Delete related Transaction
                    sqltransaction.SqlDelete(sqlconn, sqlcontributionrefund.TransactionId.Data);
                    // Finish restoring row to deleted status
                    drow.Delete(); 
                } 
                else { } 
            } 
            // Clear All Modified Flags 
            sqlcontributionrefund.ResetModifiedFlags(); 
            // Clear the Datatable for the next select command 
            // This also makes accepted changes permanent so that reject restore will 
            // no longer restore 
            sqlcontributionrefund.dtable.AcceptChanges();
        }

        /// <summary>
        /// The grid is read-only when the parent is, or when the user lacks permission to update
        /// contributions; either one disables the New button.
        /// </summary>
        public void InheritReadOnlyState(bool flgReadOnlyParent)
        {
            FlgReadOnly = flgReadOnlyParent;
            // Permission can only turn read-only on, never override a read-only parent.
            if (!context.global.AllowUpdate_Contribution) FlgReadOnly = true;
            if (FlgReadOnly) SetEnableState_NewButton(false);
        }

        /// <summary>
        /// Loads refunds for the current contribution only, through a modal loading panel.
        /// </summary>
        public override void LoadData()
        {
            TrlDesk_Compact_LoadContributionRefunds panel_LoadContributionRefunds = new TrlDesk_Compact_LoadContributionRefunds(context, this);
            panel_LoadContributionRefunds.ContributionId = sqlcontribution.ContributionId.Data;
            panel_LoadContributionRefunds.sqlcontributionrefund = sqlcontributionrefund;
            panel_LoadContributionRefunds.LaunchAsModalDialog();
            panel_LoadContributionRefunds.FreeResources();
            // Leave row sizes as is if user has no sort/filter rule in place
            SetAutoSizeRowsAsAppropriate();
            PrepareSummaryGrid_Refresh();
            SetCaption();
        }

        /// <summary>
        /// Opens the selected refund for viewing or editing; in read-only mode the panel receives
        /// the flag and the same totals logic still runs on OK.
        /// </summary>
        public void OnClickEdit(int intRow, int intId)
        {
            decimal decRefundAmount;
            DialogResult conresult;

            // Store data into persistant SqlTable fields
            sqlcontributionrefund.GetDataThruView(intRow);

            // Open panel for user input
            TrlDesk_Compact_EditContributionRefund panel_EditContributionRefund = new TrlDesk_Compact_EditContributionRefund(context, formContainer);
            panel_EditContributionRefund.FlgReadOnly = FlgReadOnly;
            panel_EditContributionRefund.sqlcontributionrefund = sqlcontributionrefund;
            panel_EditContributionRefund.sqlcontribution = sqlcontribution;
            conresult = panel_EditContributionRefund.LaunchAsModalDialog();
            try
            {
                if (conresult != DialogResult.OK)
                {
                    return;
                }
                // Delete was requested
                if (panel_EditContributionRefund.DeleteRequested)
                {
                    // The row is only marked deleted here; the database delete happens in
                    // CommitUpdates.
                    sqlcontributionrefund.DeleteCurrentDataRow();
                    // Update grandtotal
                    PrepareSummaryGrid_Size();
                    PrepareSummaryGrid_Calculate();
                    // Totals are recomputed after the delete so the removed amount no longer
                    // counts as refunded.
                    decRefundAmount = sqlcontributionrefund.GetLoadedTotal(sqlcontributionrefund.Amount);
                    sqlcontribution.Refunded.AssignIfDifferent(decRefundAmount);
                    sqlcontribution.AmountAfterRefunds.AssignIfDifferent(sqlcontribution.Amount.Data - decRefundAmount);
                    sqlcontributionrefund.SetData();
                    ctlRefunds.AssignIfDifferent(decRefundAmount);
                    ctlAmountAfterRefunds.AssignIfDifferent(sqlcontribution.AmountAfterRefunds.Data);
                    // Mark as modified to refresh contribution screen
                    EventHandler_UpdateOccurred();
                    return;
                }

            }
            finally
            {
                panel_EditContributionRefund.FreeResources();
            }

            // Make data persistant
            sqlcontributionrefund.SetData();
            // Update refunds total 
            decRefundAmount = sqlcontributionrefund.GetLoadedTotal(sqlcontributionrefund.Amount);
            sqlcontribution.Refunded.AssignIfDifferent(decRefundAmount);
            sqlcontribution.AmountAfterRefunds.AssignIfDifferent(sqlcontribution.Amount.Data - decRefundAmount);
            sqlcontribution.SetData();
            ctlRefunds.AssignIfDifferent(decRefundAmount);
            ctlAmountAfterRefunds.AssignIfDifferent(sqlcontribution.AmountAfterRefunds.Data);
            PrepareSummaryGrid_Calculate();

            // Mark as modified to refresh contribution screen
            if (sqlcontributionrefund.IsModified()) EventHandler_UpdateOccurred();
        }

        public void Prepare()
        {
            // Prepare creates the FormControl components which also applies the schema
            Prepare_CreateTable();
            // Prepare setup trying to gather saved format for the object
            Prepare_Format(sqlcontributionrefund);

            // Set the header caption (This must be done after the format has been applied)
            CaptionText = "Contribution Refunds";
            // Prepare and Register Summary Grids
            PrepareSummaryGrid();
            // Prepare registers the event handlers based on the attributes - must be done after the Prepare_CreateTable method has been called.
            PrepareHandlers();
        }

        /// <summary>
        /// Recreates the refund table and registers the Open link, so any earlier reference to
        /// sqlcontributionrefund no longer points at the grid's table.
        /// </summary>
        public override ExtCore_SqlTable Prepare_CreateTable()
        {
            // Defines and Creates the table - Prepare_SystemSelect most be defined to have the proper name space of the table columns
            sqlcontributionrefund = new TrlCore_SqlTable_ContributionRefund(context); 
            // Register OnClick links
            sqlcontributionrefund.LineCommand.RegisterLink(OnClickEdit, sqlcontributionrefund.ContributionRefundId);
            // Assigns the owner of the table so context based search clauses @user, etc can be injected during raw sql table creation
            sqlcontributionrefund.SetOwner(panelformOwner); 
            return sqlcontributionrefund;
        }

        public override void Prepare_SystemFormat() 
        { 
                      DeleteAllColumns();

            CreateIncludeColumn();
            CreateLinkColumn(sqlcontributionrefund.LineCommand, "Open", 42);
            // The ID column is given a width of 1, so it is present but effectively hidden.
            CreateTextBoxColumn(sqlcontributionrefund.ContributionRefundId, "ID", 1);
            CreateTextBoxColumn_Date(sqlcontributionrefund.Date, "Refund Date");
            CreateDecimalColumn(sqlcontributionrefund.Amount, "Amount", 60);
            // The summary total applies to the Amount column created just before it.
            ActivateSummary_Total();
            CreateTextBoxColumn(sqlcontributionrefund.Description, "Description", 160);
        }
        public override void Prepare_SystemSelect() 
        {
            // Need to join to a few tables via view so the right names can be used when 
            // creating the table so things like @user can work properly when injecting a search clause
            sqlcontributionrefund.JoinOuter_Contribution();
            // Contribution date and amount are selected through the outer join so they are
            // available with each refund row.
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlcontribution.ContributionDate);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.sqlcontribution.Amount);
            // Must select columns so that client update is only done for col's we actually need
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.LineCommand);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.Include);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.Amount);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.ContributionId);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.ContributionRefundId);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.Date);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.Description);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.ForceItemization);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.PreventItemization);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.CheckNumber);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.PaymentAccountId);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.CommitteeId);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.EventId);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.OriginalAmount);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.OriginalDate);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.TransactionId);
            sqlcontributionrefund.SelectColumn(sqlcontributionrefund.VoterId);
        }

        public void SetCaption()
        {
            int cnt = GetRowCount();
            // Singular wording for exactly one record; zero and all other counts use the plural
            // form.
            if(cnt == 1) CaptionText = "Contribution Refunds [1 record found]";
            else CaptionText = "Contribution Refunds [" + cnt.ToString() + " records found]";
        }
    }
    // End of class TrlDesk_DataGridUnit_ContributionRefund
}
// End of namespace TrlDeskNet
