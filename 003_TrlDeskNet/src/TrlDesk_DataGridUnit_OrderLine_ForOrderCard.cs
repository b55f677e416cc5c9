/*
 * Shows the lines of one order in a grid, joined with product and product type, and lets the user
 * add a line while the order is open. The caller sets sqlorder and gridTicket, then calls Prepare.
 * Prepare builds the table, columns, summary and handlers, and subscribes OnTableUpdated.
 * ActionRefresh loads the lines whose OrderId equals sqlorder's. ActionNew opens an order-line
 * card; on success the card calls OnRecordCreated, which copies the new row into this table,
 * selects it and refreshes the summary. Record deletions and table updates also refresh the
 * summary.
 */
using System;

namespace TrlDeskNet {
    public class TrlDesk_DataGridUnit_OrderLine_ForOrderCard :TrlDesk_DataGridUnit {
        /// <summary>
        /// Supplied by the caller. Its OrderId filters the lines, and its OrderStatusId decides
        /// whether ActionNew may add one.
        /// </summary>
        public TrlCore.TrlCore_SqlTable_Order sqlorder;
        public TrlCore.TrlCore_SqlTable_OrderLine sqlorderline;
        /// <summary>
        /// Supplied by the caller. Its summary is refreshed when a ticket line is created here.
        /// </summary>
        public TrlDesk_DataGridUnit_Ticket_ForOrderCard gridTicket;


        /***********************************************************************
        * CTOR
        ***********************************************************************/
        public TrlDesk_DataGridUnit_OrderLine_ForOrderCard( TrlCore.TrlCore_Context context ) :
                        base(context) {
            AllowExport = true;
            AllowFormatSave = true;
            AllowFormatDefault = true;
            ShowToolStrip = true;

            ShowNewButton = true;
            ShowRefreshButton = true;
            ShowIncludeColumn = true;
            ShowSummary = true;

            ShowSortFilterFormatButtons = true;

            MultiSelect = true;

            PrepareBase();
        }

        public override void ActionNew() {
            TrlDesk_Card_OrderLine card;

            // Nothing happens unless RaiseOpeningRecord returns OK. An order whose status is not
            // Open makes ActionNew throw instead of opening the card.
            if ( RaiseOpeningRecord() != ExtCore.ExtCore_DialogResult.OK ) return;

            if ( sqlorder.OrderStatusId.Data != (int)TrlCore.TrlCore_Enum_OrderStatus.Open )
                throw new ExtCore.ExtCore_Exception();

            // RecordID 0 asks the card for a new line. The card gets this grid's table and the
            // order table and reports back through OnRecordCreated. The finally block frees the
            // card even if the dialog throws.
            card = new TrlDesk_Card_OrderLine(context, panelformOwner);
            try {
                card.RecordID = 0;
                card.OrderId = sqlorder.OrderId.Data;
                card.sqlorderlineCaller = sqlorderline;
                card.sqlorderCaller = sqlorder;
                card.OrderStatus = TrlCore.TrlCore_Enum_OrderStatus.Open;

                card.RegisterRecordCreated(new ExtCore.ExtCore_Delegate_RecordCreated(OnRecordCreated));

                card.LaunchAsModalDialog();
            } finally {
                card.FreeResources();
            }
            // Summary size and totals are recomputed after the card closes, whether or not a line
            // was added.
            PrepareSummaryGrid_Size();
            PrepareSummaryGrid_Calculate();
        }

        public override void ActionRefresh() {
            sqlorderline.SqlClear();   
            sqlorderline.VerifyColumnsInSyncWithDescriptors();
            // Earlier where settings are cleared before the select is rebuilt, so each refresh
            // applies only the OrderId filter below.
            sqlorderline.ClearUsedInSQLWhereSetting();
            sqlorderline.SelectRebuild();
            sqlorderline.VerifyColumnsInSyncWithDescriptors();

            sqlorderline.AltWhere(sqlorderline.OrderId, "=", sqlorder.OrderId.Data);
         
            sqlorderline.SqlLoad(null);
         
            SetAutoSizeRowsAsAppropriate();
            SetTitle();
        }
        /***********************************************************************
         * Called when record has been created in the ActionNew(), after the 
         * dialog has successfully completed. sqltable is in flat state.
         ***********************************************************************/
        public void OnRecordCreated( ExtCore.ExtCore_SqlConn sqlconn, ExtCore.ExtCore_SqlTable sqltableThis, ExtCore.ExtCore_SqlTable sqltableSource ) {
            TrlCore.TrlCore_SqlTable_OrderLine sqlordersource;

            // The callback accepts only this grid's own table; any other table raises an
            // exception.
            if ( sqltableThis != sqlorderline ) throw new ExtCore.ExtCore_Exception();

            // Copy
            sqlordersource = (TrlCore.TrlCore_SqlTable_OrderLine)sqltableSource;
            // The table is reset to an empty flat row and marked included. It is then filled from
            // the card's row at three levels (line, product and product type), the same levels
            // this grid joins and selects.
            sqlorderline.SqlInitialize();
            sqlorderline.Include.Data = true;
            sqlorderline.CopySelected(sqlordersource, true, true);
            sqlorderline.sqlproduct.CopySelected(sqlordersource.sqlproduct, true, true);
            sqlorderline.sqlproduct.sqlproducttype.CopySelected(sqlordersource.sqlproduct.sqlproducttype, true, true);

            // Add to datarow
            sqlorderline.CreateDataRow();

            // Once the flat row has become a data row, the grid moves to it by matching its
            // OrderLineId.
            PositionRowByDescValue(sqlorderline.OrderLineId,sqlorderline.OrderLineId.Data);

            // Raising TableUpdated also runs OnTableUpdated, registered in Prepare, which
            // refreshes the summary.
            sqlorderline.RaiseTableUpdated(sqlconn);
            PrepareSummaryGrid_Refresh();
            // For a Ticket product the ticket grid's summary is refreshed as well, so gridTicket
            // must be set before any line is created.
            if ( sqlorderline.sqlproduct.ProductTypeId.Data == (int) TrlCore.TrlCore_Enum_ProductType.Ticket ) gridTicket.PrepareSummaryGrid_Refresh();
        }
        public void OnRecordDeleted( ExtCore.ExtCore_SqlConn sqlconn, ExtCore.ExtCore_SqlTable sqltable, ExtCore.ExtCore_SqlTable sqltableAddedParm ) {
            PrepareSummaryGrid_Refresh();
        }
        public void OnRecordUpdated( ExtCore.ExtCore_SqlConn sqlconn, ExtCore.ExtCore_SqlTable sqltable, ExtCore.ExtCore_SqlTable sqltableAddedParm ) {
        }
        public void OnTableUpdated( ExtCore.ExtCore_SqlConn sqlconn ) {
            PrepareSummaryGrid_Refresh();
        }

        /***********************************************************************
        * Initialization
        ***********************************************************************/
        public void Prepare() {
            Prepare_CreateTable();
            Prepare_Format(sqlorderline);

            SetTitle();

            PrepareSummaryGrid();
            PrepareHandlers();

            // Subscribed only after PrepareSummaryGrid, because the handler refreshes that summary
            // grid.
            sqlorderline.RegisterTableUpdated(new ExtCore.ExtCore_Delegate_TableUpdated(OnTableUpdated));
        }
        public override ExtCore.ExtCore_SqlTable Prepare_CreateTable() {
            // There is no order join here; order data comes from sqlorder. Delete and update
            // handlers are registered when the table is created, while the table-updated handler
            // waits for Prepare.
            sqlorderline = new TrlCore.TrlCore_SqlTable_OrderLine(context);
            sqlorderline.Join_Product();
            sqlorderline.sqlproduct.JoinOuter_ProductType();

            sqlorderline.SetOwner(panelformOwner);
            sqlorderline.RegisterRecordDeleted(new ExtCore.ExtCore_Delegate_RecordDeleted(OnRecordDeleted));
            sqlorderline.RegisterRecordUpdated(new ExtCore.ExtCore_Delegate_RecordUpdated(OnRecordUpdated));

            return sqlorderline;   
        }
        public override void Prepare_SystemFormat() {
            DeleteAllColumns();

            CreateIncludeColumn();

	        // Freeze follows the product description, separating the line and product columns from
	        // the quantities. Totals go on Quantity Ordered, Extension, Quantity Shipped and
	        // Quantity Open, but not on Unit Price.
	        CreateLinkColumn(sqlorderline.OrderLineId, "Order Line ID", 50);
	        CreateTextBoxColumn(sqlorderline.sqlproduct.ProductId, "Item ID", 5);
	        CreateTextBoxColumn(sqlorderline.sqlproduct.sqlproducttype.Description, "Type", 70);
	        CreateTextBoxColumn(sqlorderline.sqlproduct.Description, "Description", 160);
	        Freeze();
	        CreateTextBoxColumn_Format0(sqlorderline.QuantityOrdered, "Quantity Ordered", 60);
	        ActivateSummary_Total();
	        CreateTextBoxColumn_Format2(sqlorderline.UnitPrice, "Unit Price", 60);
	        CreateTextBoxColumn_Format2(sqlorderline.Extension, "Extension", 60);
	        ActivateSummary_Total();
	        CreateTextBoxColumn_Format0(sqlorderline.QuantityShipped, "Quantity Shipped", 60);
	        ActivateSummary_Total();
	        CreateTextBoxColumn_Format0(sqlorderline.QuantityOpen, "Quantity Open", 60);
	        ActivateSummary_Total();
	        CreateTextBoxColumn(sqlorderline.Note, "Note", 250);
        }
        public override void Prepare_SystemSelect() {
            sqlorderline.SelectColumn(sqlorderline.Include);

            sqlorderline.SelectColumn(sqlorderline.OrderLineId);
            sqlorderline.SelectColumn(sqlorderline.QuantityOrdered);
            sqlorderline.SelectColumn(sqlorderline.QuantityShipped);
            sqlorderline.SelectColumn(sqlorderline.QuantityOpen);
            sqlorderline.SelectColumn(sqlorderline.UnitPrice);
            sqlorderline.SelectColumn(sqlorderline.Extension);
            sqlorderline.SelectColumn(sqlorderline.Note);
            sqlorderline.SelectColumn(sqlorderline.sqlproduct.ProductId);
            sqlorderline.SelectColumn(sqlorderline.sqlproduct.Description);
            // ProductTypeId has no grid column; OnRecordCreated reads it to test whether a new
            // line is a ticket.
            sqlorderline.SelectColumn(sqlorderline.sqlproduct.ProductTypeId);
            sqlorderline.SelectColumn(sqlorderline.sqlproduct.sqlproducttype.ProductTypeId);
            sqlorderline.SelectColumn(sqlorderline.sqlproduct.sqlproducttype.Description);
        }
        public override void PrepareToolStrip( ExtDeskNet.ExtDesk_ToolStrip toolstrip ) {
            base.PrepareToolStrip(toolstrip);
        }

        public void SetTitle() {
            // The count is the number of rows currently in the dataview.
            SetCaptionText("Order Lines [" + sqlorderline.dataview.Count + " records found]");
        }
    }
}
