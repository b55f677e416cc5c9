/*
 * Lists the deductions recorded against one invoice and lets the user add, open and reload them.
 * New and existing deductions are edited in a TrlDesk_Card_InvoiceDeduction card opened as a modal
 * dialog, with this grid's OnRecordCreated, OnRecordUpdated and OnRecordDeleted registered as its
 * callbacks. Those callbacks copy the card's data into sqlinvoicededuction, adjust the grid rows
 * and summary, then forward the event to this grid's own listeners. ActionRefresh empties the
 * table and refills it through a TrlDesk_Compact_LoadInvoiceAdjustments dialog for the owning
 * invoice's id.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_DataGridUnit_InvoiceDeduction : TrlDesk_DataGridUnit
    {
        //members
        public TrlDesk_Card_Invoice Cardinvoice;
        /// <summary>
        /// Grid table, created once by Prepare_CreateTable. The callbacks reject it as their
        /// incoming table, since they copy from the card's own table.
        /// </summary>
        public TrlCore_SqlTable_InvoiceDeduction sqlinvoicededuction;
        public TrlCore_SqlTable_Invoice sqlinvoiceowner;
        public TrlCore_SqlTable_Payee sqlpayeeowner;


        //methods
        public TrlDesk_DataGridUnit_InvoiceDeduction(TrlCore_Context context) : base(context)
        {
            // Display flags are all set before PrepareBase is called last. No Delete button is
            // shown, so deletions come only through the card.
            AllowFormatSave = true;
            AllowFormatDefault = true;
            ShowToolStrip = true;
            ShowNewButton = true;
            ShowRefreshButton = true;
            ShowSortFilterFormatButtons = true;
            ShowIncludeColumn = true;
            AllowExport = context.global.AllowExport;
            ShowSummary = true;
            MultiSelect = true;
            PrepareBase();
        }
        //----------------------------------------------------------
        //-- ActionNew
        //----------------------------------------------------------
        public override void ActionNew()
        {
            TrlDesk_Card_InvoiceDeduction form;

            // An unsaved invoice card stops the new record card from opening.
            if (Cardinvoice.IsUpdated())
            {
                ExtDesk_Util.DisplayError(this, "Please save invoice before creating a payment record.");
                return;
            }

            form = new TrlDesk_Card_InvoiceDeduction(context, panelformOwner);
            // RecordID 0 opens the card for a new deduction, and the registered callbacks are how
            // its save reaches this grid.
            form.RecordID = 0;
            form.sqlinvoiceowner = sqlinvoiceowner;
            form.sqlpayeeowner = sqlpayeeowner;
            form.RegisterRecordCreated(OnRecordCreated);
            form.RegisterRecordUpdated(OnRecordUpdated);
            form.RegisterRecordDeleted(OnRecordDeleted);
            form.AllowUpdate = true;

            form.Prepare();
            form.LaunchAsModalDialog();
            form.FreeResources();

        }

        //----------------------------------------------------------
        //-- Action Refresh
        //----------------------------------------------------------
        public override void ActionRefresh()
        {
            TrlDesk_Compact_LoadInvoiceAdjustments form;


            // Nothing loads while the owning invoice's id is 0.
            if (sqlinvoiceowner.InvoiceId.Data == 0) return;

            // The table is cleared and its select rebuilt, with column checks before and after,
            // before the load dialog fills it for this invoice's id.
            sqlinvoicededuction.SqlClear();
            sqlinvoicededuction.VerifyColumnsInSyncWithDescriptors();
            sqlinvoicededuction.SelectRebuild();
            sqlinvoicededuction.VerifyColumnsInSyncWithDescriptors();

            form = new TrlDesk_Compact_LoadInvoiceAdjustments(context, this);
            form.InvoiceId = sqlinvoiceowner.InvoiceId.Data;
            form.sqlinvoiceadjustment = sqlinvoicededuction;
            form.LaunchAsModalDialog();
            form.FreeResources();
  
            // Row sizing, summary and caption are redone after the load.
            SetAutoSizeRowsAsAppropriate();
            PrepareSummaryGrid_Refresh();
            SetCaptionText("Invoice Adjustments");
        }

        //----------------------------------------------------------
        //-- OnRecordCreated
        //----------------------------------------------------------
        public void OnRecordCreated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
        {
            bool dataisdiff = false;
            int row;

            // Rejects its own table, so the copy below always comes from another instance.
            if (sqltable == sqlinvoicededuction) { throw new ExtCore_Exception(null); }
            // The buffer is reset before the selected columns are copied, so columns the card did
            // not supply keep their initialized values. Include is then set so the new row shows
            // as ticked.
            sqlinvoicededuction.SqlInitialize();
            sqlinvoicededuction.CopySelectedIfDifferent(sqltable, false, ref dataisdiff);
            sqlinvoicededuction.Include.Data = true;

            // The row is added by date sequence, and the returned index is used to position the
            // grid.
            row = sqlinvoicededuction.CreateDataRow_DateSequence();
            PositionRow(row);
            PrepareSummaryGrid_Refresh();
            //----- forward event
            if (EventHandler_RecordCreated != null) EventHandler_RecordCreated(sqlconn, sqlinvoicededuction, (ExtCore_SqlTable)null);
        }
        //----------------------------------------------------------
        //-- OnRecordDeleted
        //----------------------------------------------------------
        public void OnRecordDeleted(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
        {

            if (sqltable == sqlinvoicededuction) { throw new ExtCore_Exception(null); }
            // Removes whichever row is current, so the deleted record must be the current row when
            // the card calls back. Listeners are told after the summary refresh.
            sqlinvoicededuction.RemoveCurrentDataRow();
            PrepareSummaryGrid_Refresh();
            //----- forward event
            if (EventHandler_RecordDeleted != null) EventHandler_RecordDeleted(sqlconn, sqlinvoicededuction, (ExtCore_SqlTable)null);
        }
        //----------------------------------------------------------
        //-- OnRecordUpdated
        //----------------------------------------------------------

        public void OnRecordUpdated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
        {
            bool dataisdiff = false;

            if (sqltable == sqlinvoicededuction) { throw new ExtCore_Exception(null); }

            // Copies the card's changes into the buffer, then SetData writes the buffer back to
            // the current row.
            sqlinvoicededuction.CopySelectedIfDifferent(sqltable, true, ref dataisdiff);
            sqlinvoicededuction.SetData();
            PrepareSummaryGrid_Refresh();
            //----- forward event
            if (EventHandler_RecordUpdated != null) EventHandler_RecordUpdated(sqlconn, sqlinvoicededuction, (ExtCore_SqlTable)null);
        }
        //----------------------------------------------------------
        //--  OpenExisting - used when user clicks on a link in a datagrid
        //----------------------------------------------------------
        public void OpenExisting(int intRow, int intId)
        {
            // Called with the deduction id from the link column. The card opens for that RecordID
            // with the same callbacks and owners as ActionNew, but owned by Cardinvoice.
            TrlDesk_Card_InvoiceDeduction form;

            form = new TrlDesk_Card_InvoiceDeduction(context, Cardinvoice);
            form.RecordID = intId;
            form.RegisterRecordCreated(OnRecordCreated);
            form.RegisterRecordUpdated(OnRecordUpdated);
            form.RegisterRecordDeleted(OnRecordDeleted);
            form.AllowUpdate = true;
            form.sqlinvoiceowner = sqlinvoiceowner;
            form.sqlpayeeowner = sqlpayeeowner;

            form.LaunchAsModalDialog();
            form.FreeResources();

        }
        //----------------------------------------------------------
        //-- Prepare - initialize class methods and data
        //----------------------------------------------------------
        public void Prepare()
        {

            // Both owner tables must be set first or Prepare throws. Prepare runs only once, since
            // Prepare_CreateTable throws on a second call.
            if (sqlpayeeowner == null) { throw new ExtCore_Exception(null); }
            if (sqlinvoiceowner == null) { throw new ExtCore_Exception(null); }

            Prepare_CreateTable();
            Prepare_Format(sqlinvoicededuction);

            CaptionText = "Invoice Deductions";
            PrepareSummaryGrid();
            PrepareHandlers();
            if (sqlinvoiceowner == null) toolstripbuttonNew.Enabled = false;

        }
        //----------------------------------------------------------
        //-- Prepare_CreateTable
        //--  output:  sqltable
        //--
        //-- Does not prepare visual sqltable
        //----------------------------------------------------------
        public override ExtCore_SqlTable Prepare_CreateTable()
        {
            if (sqlinvoicededuction != null) { throw new ExtCore_Exception("redundant Prepare Table request"); }
            sqlinvoicededuction = new TrlCore_SqlTable_InvoiceDeduction(context);
            // Registers OpenExisting on the id column, so clicking an id opens that deduction.
            sqlinvoicededuction.InvoiceDeductionId.RegisterLink(OpenExisting, sqlinvoicededuction.InvoiceDeductionId);
            sqlinvoicededuction.SetOwner(panelformOwner);

            return (sqlinvoicededuction);
        }
        //----------------------------------------------------------
        //-- Prepare System Format
        //----------------------------------------------------------
        public override void Prepare_SystemFormat()
        {
            // Columns are deleted first, so the format is rebuilt from scratch each time. Freeze
            // sits between Amount and Description, and the total follows Amount.
            DeleteAllColumns();
            CreateIncludeColumn();
            CreateLinkColumn(sqlinvoicededuction.InvoiceDeductionId, "Invoice Deduction ID", 50, OpenExisting, null);
            CreateTextBoxColumn_Date(sqlinvoicededuction.DeductionDate, "Deduction Date");
            CreateTextBoxColumn_Format2(sqlinvoicededuction.Amount, "Amount", 70);
            ActivateSummary_Total();
            Freeze();
            CreateTextBoxColumn(sqlinvoicededuction.Description, "Description", 200);

        }

        //----------------------------------------------------------
        //-- Prepare System Select
        //----------------------------------------------------------
        public override void Prepare_SystemSelect()
        {
            // Only these five columns are loaded, matching the ones the grid shows.
            sqlinvoicededuction.SelectColumn(sqlinvoicededuction.Include);
            sqlinvoicededuction.SelectColumn(sqlinvoicededuction.InvoiceDeductionId);
            sqlinvoicededuction.SelectColumn(sqlinvoicededuction.DeductionDate);
            sqlinvoicededuction.SelectColumn(sqlinvoicededuction.Amount);
            sqlinvoicededuction.SelectColumn(sqlinvoicededuction.Description);
        }

    }

}
