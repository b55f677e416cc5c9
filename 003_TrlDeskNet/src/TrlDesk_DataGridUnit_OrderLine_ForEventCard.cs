/*
 * Shows the order lines linked to one event in a grid, joined with their order, the order's
 * purchaser (voter), the product and the product type. Callers set EventId and then call Prepare.
 * Prepare creates the joined table and builds the columns. When EventId is non-zero, it fills the
 * rows through the TrlDesk_Compact_LoadOrderLines_ForEvent modal dialog rather than through a
 * direct SqlLoad. ActionRefresh rebuilds the select list and repeats that dialog load, then
 * refreshes the summary row and the record count in the caption. The same sqlorderline table is
 * handed to the load dialog and to the reconcile dialog opened from the toolbar.
 */
using System;
using System.Windows.Forms;

namespace TrlDeskNet {
    public class TrlDesk_DataGridUnit_OrderLine_ForEventCard :TrlDesk_DataGridUnit {
        /// <summary>
        /// Zero means no event is chosen: Prepare then skips loading, and ActionRefresh returns at
        /// once without touching the table.
        /// </summary>
        public int EventId;
        /// <summary>
        /// Created once by Prepare_CreateTable and read by every other method, so it must exist
        /// before formatting, selecting, refreshing or setting the caption.
        /// </summary>
        public TrlCore.TrlCore_SqlTable_OrderLine sqlorderline;

        public TrlDesk_DataGridUnit_OrderLine_ForEventCard( TrlCore.TrlCore_Context context ) :
                        base(context) {
            AllowExport = true;
            AllowFormatSave = true;
            AllowFormatDefault = true;
            ShowToolStrip = true;
            ShowIncludeColumn = true;
            ShowRefreshButton = true;
            ShowSummary = true;

            ShowSortFilterFormatButtons = true;

            MultiSelect = true;

            PrepareBase();
        }

        public override void ActionRefresh() {
            if ( EventId == 0 ) return;
            
            // Clears the loaded rows and rebuilds the select list, checking column sync before and
            // after, so the dialog below loads into a fresh table.
            sqlorderline.SqlClear();   
            sqlorderline.VerifyColumnsInSyncWithDescriptors();
            sqlorderline.SelectRebuild();
            sqlorderline.VerifyColumnsInSyncWithDescriptors();

            {
                TrlDesk_Compact_LoadOrderLines_ForEvent load;

                // Rows come from this modal dialog, which receives the event id and this grid's
                // table. Its resources are freed once it closes.
                load = new TrlDesk_Compact_LoadOrderLines_ForEvent(context,
                                 this);

                load.EventID = EventId;
                load.sqlorderline = sqlorderline;
                
                load.LaunchAsModalDialog();
                load.FreeResources();
            }
         
            // Only after the rows are loaded are row sizes, summary totals and the caption count
            // recomputed.
            SetAutoSizeRowsAsAppropriate();
            PrepareSummaryGrid_Refresh();
            SetTitle();
        }
        public override void LoadData() {
            TrlDesk_Compact_LoadOrderLines_ForEvent load;

            load = new TrlDesk_Compact_LoadOrderLines_ForEvent(context,
                             this);

            load.EventID = EventId;
            load.sqlorderline = sqlorderline;
                
            load.LaunchAsModalDialog();
            load.FreeResources();

            // Same load as ActionRefresh, but without clearing the table or refreshing the
            // summary. Prepare calls it before the summary grid has been built.
            SetAutoSizeRowsAsAppropriate();
        }
        public void OnClick_New( System.Object sender,
                                 System.EventArgs eventargs ) {
        }
        public void OpenExisting( System.Int32 intRow, 
                                  System.Int32 intId ) {
        }
        /***********************************************************************
        * Initialization
        ***********************************************************************/
        public void Prepare() {
            // Table creation must come first because formatting and selection reference its
            // columns. Prepare_CreateTable throws if the table already exists, so Prepare can run
            // only once per instance.
            Prepare_CreateTable();
            Prepare_Format(sqlorderline);

            if ( EventId != 0 ) LoadData();

            SetTitle();

            PrepareSummaryGrid();
            PrepareHandlers();
        }
        public override ExtCore.ExtCore_SqlTable Prepare_CreateTable() {
            if ( sqlorderline != null )
               throw new ExtCore.ExtCore_Exception("redundant Prepare Table request");

            sqlorderline = new TrlCore.TrlCore_SqlTable_OrderLine(context);
            // The joins reach from the line to its order and that order's voter, and to its
            // product and the product's type. The voter table has LinksEnabled set, and its id and
            // name columns are shown as link columns below.
            sqlorderline.Join_Order();
            sqlorderline.Join_Product();
            sqlorderline.sqlproduct.JoinOuter_ProductType();
            sqlorderline.sqlorder.Join_Voter();
            sqlorderline.sqlorder.sqlvoter.LinksEnabled = true;

            sqlorderline.SetOwner(panelformOwner);

            return sqlorderline;   
        }
        public override void Prepare_SystemFormat() {
            // Columns are rebuilt from scratch. Freeze comes after the purchaser columns, so it
            // sits between the order and purchaser columns and the product and quantity columns.
            // Each ActivateSummary_Total follows the column it totals: Quantity Ordered,
            // Extension, Quantity Shipped and Quantity Open get totals, and Unit Price does not.
            DeleteAllColumns();

            CreateIncludeColumn();

	        CreateLinkColumn(sqlorderline.sqlorder.OrderId, "Order ID", 1);
	        CreateLinkColumn(sqlorderline.OrderLineId, "Order Line ID", 40);
	        CreateTextBoxColumn_Date(sqlorderline.sqlorder.OrderDate, "Date Ordered");
	        CreateLinkColumn(sqlorderline.sqlorder.sqlvoter.ContactId, "Purchaser ID", 1);
	        CreateLinkColumn(sqlorderline.sqlorder.sqlvoter.LastName, "Purchaser Last Name", 80);
	        CreateLinkColumn(sqlorderline.sqlorder.sqlvoter.FirstName, "Purchaser First Name", 80);
	        CreateLinkColumn(sqlorderline.sqlorder.sqlvoter.MiddleName, "Purchaser Middle Name", 60);
	        Freeze();
	        CreateTextBoxColumn(sqlorderline.sqlproduct.ProductId, "Item ID", 1);
	        CreateTextBoxColumn(sqlorderline.sqlproduct.sqlproducttype.Description, "Type", 70);
	        CreateTextBoxColumn(sqlorderline.sqlproduct.Description, "Description", 160);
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
            // Include backs the include checkbox column. Each of the other sixteen selected
            // columns has a matching grid column in Prepare_SystemFormat.
            sqlorderline.SelectColumn(sqlorderline.Include);

            sqlorderline.SelectColumn(sqlorderline.OrderLineId);
            sqlorderline.SelectColumn(sqlorderline.QuantityOrdered);
            sqlorderline.SelectColumn(sqlorderline.QuantityShipped);
            sqlorderline.SelectColumn(sqlorderline.QuantityOpen);
            sqlorderline.SelectColumn(sqlorderline.UnitPrice);
            sqlorderline.SelectColumn(sqlorderline.Extension);
            sqlorderline.SelectColumn(sqlorderline.Note);
            sqlorderline.SelectColumn(sqlorderline.sqlorder.OrderId);
            sqlorderline.SelectColumn(sqlorderline.sqlorder.OrderDate);
            sqlorderline.SelectColumn(sqlorderline.sqlproduct.ProductId);
            sqlorderline.SelectColumn(sqlorderline.sqlproduct.Description);
            sqlorderline.SelectColumn(sqlorderline.sqlproduct.sqlproducttype.Description);
            sqlorderline.SelectColumn(sqlorderline.sqlorder.sqlvoter.ContactId);
            sqlorderline.SelectColumn(sqlorderline.sqlorder.sqlvoter.LastName);
            sqlorderline.SelectColumn(sqlorderline.sqlorder.sqlvoter.FirstName);
            sqlorderline.SelectColumn(sqlorderline.sqlorder.sqlvoter.MiddleName);
        }
        public override void PrepareToolStrip( ExtDeskNet.ExtDesk_ToolStrip toolstrip ) {
            base.PrepareToolStrip(toolstrip);

            //------------------------------------------------------------------
   
            toolstrip.AddSeparator();

            // The reconcile action is added after the base buttons and a separator.
            toolstrip.AddButton("Reconcile Membership Periods...", "Reconcile Membership Periods.", ExtDeskNet.ExtDesk_Icon.alarm_16, OnClickReconcileMembershipPeriods);
        }
        public void OnClickReconcileMembershipPeriods( System.Object sender, System.EventArgs eventargs ) {
            TrlDesk_Compact_ReconcileMembershipPeriods load;

            // The reconcile dialog is handed this grid's sqlorderline, so it works with the rows
            // currently loaded. Nothing here reloads the grid after the dialog closes.
            load = new TrlDesk_Compact_ReconcileMembershipPeriods(context,
                             this, sqlorderline);

            load.LaunchAsModalDialog();
            load.FreeResources();       
        }

        public void SetTitle() {
            // The count is the dataview's row count; for example, 12 rows gives "Order Lines [12
            // records found]".
            SetCaptionText("Order Lines [" + sqlorderline.dataview.Count + " records found]");
        }
    }
}
