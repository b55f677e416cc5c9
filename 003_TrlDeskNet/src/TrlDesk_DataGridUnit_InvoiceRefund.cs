/*
 * Shows the refund records of one invoice in a grid and keeps that grid in step with a modal
 * refund card. Prepare builds the refund table through Prepare_CreateTable, which requires
 * Cardinvoice and sqlinvoiceowner to be set beforehand, then formats the columns and wires up the
 * summary and handlers. ActionRefresh clears and rebuilds the query, then hands the owner invoice
 * id and the shared table to a loading dialog that fills it. ActionNew and OpenExisting open a
 * refund card whose callbacks (OnRecordCreated, OnRecordUpdated, OnRecordDeleted) copy the card's
 * changes into the shared grid table, refresh the totals and pass the event on to this unit's own
 * listeners.
 */
using ExtCore;
using ExtDeskNet;
using System.Data.SqlClient;
using System.Windows.Forms;
using TrlCore;
using TrlDeskNet;
namespace TrlDeskNet
{
    /// <summary>
    /// Grid unit over refund rows. Callers set Cardinvoice and sqlinvoiceowner before Prepare;
    /// sqlexpenditurerefund is created by Prepare_CreateTable and must not be assigned from outside
    /// beforehand.
    /// </summary>
    public class TrlDesk_DataGridUnit_InvoiceRefund
        : TrlDesk_DataGridUnit
    {
        /// <summary>
        /// Invoice card that hosts this grid; ActionNew checks it so that no refund is created
        /// while the invoice has unsaved edits.
        /// </summary>
        public TrlDesk_Card_Invoice Cardinvoice;
        /// <summary>
        /// Backing table of the grid, created once in Prepare_CreateTable. The loading dialog fills
        /// this same instance, and the record callbacks add, change or remove its rows.
        /// </summary>
        public TrlCore_SqlTable_ExpenditureRefund sqlexpenditurerefund;
        /// <summary>
        /// Invoice that owns the refunds. Its InvoiceId filters the load, and the same instance is
        /// handed to every refund card it opens.
        /// </summary>
        public TrlCore_SqlTable_Invoice sqlinvoiceowner;
        public TrlDesk_DataGridUnit_InvoiceRefund(TrlCore_Context context)
            : base(context)
        {
            // Display options are set before PrepareBase so that base initialization sees them;
            // export follows the global setting carried by the context.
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
            PrepareBase();  // all initialization taken care of at this
                            // level for this panel
        } // TrlDesk_DataGridUnit_InvoiceRefund()
          //----------------------------------------------------------------
        public override void ActionNew()
        {
            // While the invoice card holds unsaved changes, an error is shown and no refund card
            // opens.
            if (Cardinvoice.IsUpdated())
            {
                ExtDesk_Util.DisplayError(this, "Please save invoice before creating a refund record.");
                return;
            }
            TrlDesk_Card_InvoiceRefund cardcommitteeaddress;
            cardcommitteeaddress = new TrlDesk_Card_InvoiceRefund(context, panelformOwner);
            // RecordID 0 opens the card for a new record, whereas OpenExisting passes the id taken
            // from the clicked row.
            cardcommitteeaddress.RecordID = 0;
            cardcommitteeaddress.sqlinvoiceowner = sqlinvoiceowner;
            // All three callbacks are registered so that a save, an edit or a delete made in the
            // card is mirrored into this grid.
            cardcommitteeaddress.RegisterRecordCreated(
                new ExtCore_Delegate_RecordCreated(OnRecordCreated));
            cardcommitteeaddress.RegisterRecordUpdated(
                new ExtCore_Delegate_RecordUpdated(OnRecordUpdated));
            cardcommitteeaddress.RegisterRecordDeleted(
                new ExtCore_Delegate_RecordDeleted(OnRecordDeleted));
            cardcommitteeaddress.Prepare();
            // The card is shown modally and freed once the dialog returns; it is not reused.
            cardcommitteeaddress.LaunchAsModalDialog();
            cardcommitteeaddress.FreeResources();
        } // ActionNew
          //----------------------------------------------------------------
        public override void ActionRefresh()
        {
            // With an owner id of 0 nothing is loaded, and the grid keeps its current rows and
            // caption.
            if (sqlinvoiceowner.
                InvoiceId.Data == 0)
                return;

            // The previous query is cleared and the SELECT is rebuilt from the selected columns,
            // with a column/descriptor sync check before and after the rebuild.
            sqlexpenditurerefund.
                SqlClear();
            sqlexpenditurerefund
               .VerifyColumnsInSyncWithDescriptors();
            sqlexpenditurerefund
                .SelectRebuild();
            sqlexpenditurerefund
                .VerifyColumnsInSyncWithDescriptors();
            //--
            TrlDesk_Compact_LoadRefunds load;
            // The loading dialog gets the invoice id and the shared table and fills that table, so
            // the grid reads the loaded rows from the same instance afterwards.
            load = new TrlDesk_Compact_LoadRefunds(context, this);
            load.InvoiceID =
                sqlinvoiceowner.
                    InvoiceId.Data;
            load.sqlexpenditurerefund =
                sqlexpenditurerefund;
            load.LaunchAsModalDialog();
            load.FreeResources();

            // Row sizing and summary totals are recomputed after the load so they match the newly
            // loaded rows.
            SetAutoSizeRowsAsAppropriate();
            PrepareSummaryGrid_Refresh();

            SetCaptionText("Invoice Refunds");
        } // ActionRefresh
          //----------------------------------------------------------------
        public void OnRecordCreated
            (
            ExtCore_SqlConn sqlconn,
            ExtCore_SqlTable sqltable,
            ExtCore_SqlTable sqltableAddedParm
            )
        {
            // The card is expected to report through its own table. If it hands back the grid's
            // table itself, this throws before any grid row is touched.
            if (sqltable == sqlexpenditurerefund)
                throw new ExtCore_Exception(null,
                    "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_DataGridUnit\\TrlDesk_DataGridUnit_InvoiceRefund.CS",
                    "OnRecordCreated", 89);
            // Out flag filled by CopySelectedIfDifferent; it is not read afterwards.
            bool Boolean_urnValue = false;
            // The grid's row buffer is reset before the card's values are copied in. The copy here
            // passes false, while OnRecordUpdated passes true.
            sqlexpenditurerefund
                .SqlInitialize();
            sqlexpenditurerefund
                .CopySelectedIfDifferent(sqltable, false, ref Boolean_urnValue);
            //-
            sqlexpenditurerefund
                .Include.Data = true;
            //--
            int intRow =
                sqlexpenditurerefund
                    .CreateDataRow_DateSequence();
            // CreateDataRow_DateSequence returns the index of the added row, which has Include
            // already set true; the grid moves to that row before the totals are refreshed.
            PositionRow(intRow);
            PrepareSummaryGrid_Refresh();

            // Subscribers of this unit receive the grid table rather than the card's table, and
            // null as the third argument.
            if (EventHandler_RecordCreated != null)
                EventHandler_RecordCreated
                    (
                    sqlconn,
                    sqlexpenditurerefund,
                    null
                    );
        } // OnRecordCreated
          //----------------------------------------------------------------
        public void OnRecordDeleted
            (
            ExtCore_SqlConn sqlconn,
            ExtCore_SqlTable sqltable,
            ExtCore_SqlTable sqltableAddedParm
            )
        {
            // Same guard as in OnRecordCreated: the grid's own table must not arrive as the
            // source.
            if (sqltable == sqlexpenditurerefund)
                throw new ExtCore_Exception(null,
                    "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_DataGridUnit\\TrlDesk_DataGridUnit_InvoiceRefund.CS",
                    "OnRecordDeleted", 108);
            // Removes whichever row is current, so the grid has to be positioned on the deleted
            // refund; the card's table is not consulted for this.
            sqlexpenditurerefund
                .RemoveCurrentDataRow();
            PrepareSummaryGrid_Refresh();

            if (EventHandler_RecordDeleted != null)
                EventHandler_RecordDeleted
                    (
                    sqlconn,
                    sqlexpenditurerefund,
                    null
                    );
        } // OnRecordDeleted
          //----------------------------------------------------------------
        public void OnRecordUpdated
            (
            ExtCore_SqlConn sqlconn,
            ExtCore_SqlTable sqltable,
            ExtCore_SqlTable sqltableAddedParm
            )
        {
            if (sqltable == sqlexpenditurerefund)
                throw new ExtCore_Exception(null,
                    "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_DataGridUnit\\TrlDesk_DataGridUnit_InvoiceRefund.CS",
                    "OnRecordUpdated", 122);
            // The card's values are copied into the current row with true, and SetData then writes
            // that buffer back into the grid row before the totals refresh.
            bool Boolean_urnValue = false;
            sqlexpenditurerefund
                .CopySelectedIfDifferent(sqltable, true, ref Boolean_urnValue);
            sqlexpenditurerefund
                .SetData();
            PrepareSummaryGrid_Refresh();

            if (EventHandler_RecordUpdated != null)
                EventHandler_RecordUpdated
                    (
                    sqlconn,
                    sqlexpenditurerefund,
                    null
                    );
        } // OnRecordUpdated
          //----------------------------------------------------------------
        public void OpenExisting
            (
            int intRow,
            int intId
            )
        {
            // Delegate for the Refund ID link column; intRow is not used, and the card locates the
            // record by intId alone. The owner invoice is passed in as in ActionNew.
            TrlDesk_Card_InvoiceRefund cardExpenditureRefund;
            cardExpenditureRefund = new TrlDesk_Card_InvoiceRefund(context, panelformOwner);
            cardExpenditureRefund.RecordID =
                intId;
            cardExpenditureRefund.RegisterRecordCreated(
                new ExtCore_Delegate_RecordCreated(OnRecordCreated));
            cardExpenditureRefund.RegisterRecordUpdated(
                new ExtCore_Delegate_RecordUpdated(OnRecordUpdated));
            cardExpenditureRefund.RegisterRecordDeleted(
                new ExtCore_Delegate_RecordDeleted(OnRecordDeleted));
            //-
            cardExpenditureRefund.
                sqlinvoiceowner =
                    this.sqlinvoiceowner;
            //--
            cardExpenditureRefund.LaunchAsModalDialog();
            cardExpenditureRefund.FreeResources();
        } // OpenExisting
        //----------------------------------------------------------------
        public void Prepare() 
        {
            // The table must exist before Prepare_Format receives it, and because
            // Prepare_CreateTable throws on a second call, Prepare can run only once per unit.
            Prepare_CreateTable();
            Prepare_Format(sqlexpenditurerefund);

            CaptionText = "Invoice Refunds";
            // The summary grid is prepared after formatting, once the columns it totals exist.
            PrepareSummaryGrid();
            PrepareHandlers();
            if (sqlinvoiceowner == null)            
                toolstripbuttonNew.Enabled = false;
            
            }
        public override ExtCore_SqlTable Prepare_CreateTable
            ()
        {
            // Refuses a second creation, which would otherwise replace the table already shared
            // with the loader and the callbacks.
            if (sqlexpenditurerefund != null)
                throw new ExtCore_Exception("redundant Prepare Table request",
                    "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_DataGridUnit\\TrlDesk_DataGridUnit_InvoiceRefund.CS",
                    "Prepare_CreateTable", 171);
            //--
            sqlexpenditurerefund =
                new TrlCore_SqlTable_ExpenditureRefund(context);
            //--
            if (Cardinvoice == null)
                throw new ExtCore_Exception(null,
                    "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_DataGridUnit\\TrlDesk_DataGridUnit_InvoiceRefund.CS",
                    "Prepare_CreateTable", 176);
            //--
            if (sqlinvoiceowner == null)
                throw new ExtCore_Exception(null,
                    "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_DataGridUnit\\TrlDesk_DataGridUnit_InvoiceRefund.CS",
                    "Prepare_CreateTable", 178);
            //--
            sqlexpenditurerefund.SetOwner
                (panelformOwner);
            // The table is tied to the panel form before it is returned.
            return sqlexpenditurerefund;
        } // Prepare_CreateTable
          //----------------------------------------------------------------    
          //----------------------------------------------------------------
        public override void Prepare_SystemFormat()
        {
            // Columns are rebuilt from scratch: the include checkbox first, then Refund ID as a
            // link that calls OpenExisting with the row's id.
            DeleteAllColumns();
            CreateIncludeColumn();
            CreateLinkColumn(sqlexpenditurerefund.RefundId,
                    "Refund ID", 50,
                    new ExtCore_Delegate_OpenExisting(OpenExisting));

            CreateTextBoxColumn_Date(sqlexpenditurerefund.Date, "Refund Date");
            CreateTextBoxColumn_Format2(sqlexpenditurerefund.Amount, "Amount", 70);

            // The summary totals the Amount column. Freeze is called after Include, Refund ID,
            // Date and Amount, and before Check Number and Description.
            ActivateSummary_Total();
            Freeze();

            CreateTextBoxColumn(sqlexpenditurerefund.CheckNumber, "Check Number", 60);
            CreateTextBoxColumn(sqlexpenditurerefund.Description, "Description", 200);
        } // Prepare_SystemFormat()
        //----------------------------------------------------------------
        public override void Prepare_SystemSelect()
        {
            //- select Columns
            sqlexpenditurerefund.
                SelectColumn(sqlexpenditurerefund.Include);
            //- select Columns
            sqlexpenditurerefund.
                SelectColumn(sqlexpenditurerefund.CommitteeId);
            // CommitteeId is selected alongside the displayed fields even though no column in
            // Prepare_SystemFormat shows it.
            sqlexpenditurerefund.
                SelectColumn(sqlexpenditurerefund.RefundId);
            sqlexpenditurerefund.
                SelectColumn(sqlexpenditurerefund.Date);
            sqlexpenditurerefund.
                SelectColumn(sqlexpenditurerefund.Amount);
            sqlexpenditurerefund.
                SelectColumn(sqlexpenditurerefund.CheckNumber);
            sqlexpenditurerefund.
                SelectColumn(sqlexpenditurerefund.Description);
        } // Prepare_SystemSelect()
        //----------------------------------------------------------------
    } // TrlDesk_DataGridUnit_InvoiceRefund
} // TrlDeskNet
