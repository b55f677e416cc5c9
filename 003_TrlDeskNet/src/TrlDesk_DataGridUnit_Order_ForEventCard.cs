/*
 * Builds and fills a grid of one event's orders for display on an event card, and opens order
 * cards for new or existing orders. Prepare creates the order table joined to voter, order status,
 * payment type and promo, formats the columns, and loads rows when EventId is non-zero. It then
 * sets the caption and summary grid and wires the handlers. Rows are loaded by a modal compact
 * panel, which fills the shared sqlorder table for EventID. ActionNew and the Order ID link both
 * open an order card as an MDI form, passing sqlorder to it as sqlordercaller.
 */
using System;
using System.Windows.Forms;
using TrlDeskNet;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_DataGridUnit_Order_ForEventCard : TrlDesk_DataGridUnit
    {
        /// <summary>
        /// Event whose orders are listed; while it is zero, Prepare and ActionRefresh skip loading,
        /// though ActionNew still passes it on as InitialEventId.
        /// </summary>
        public int EventId;

        /// <summary>
        /// Created once by Prepare_CreateTable, shared with the loader panel, and passed to each
        /// order card this grid opens.
        /// </summary>
        public TrlCore_SqlTable_Order sqlorder;

        //-------------------------------------------------------------------------
        public TrlDesk_DataGridUnit_Order_ForEventCard(TrlCore_Context context) : base(context)
        {
            AllowExport = true;
            AllowFormatSave = true;
            AllowFormatDefault = true;

            ShowNewButton = true;
            ShowRefreshButton = true;
            ShowToolStrip = true;
            ShowIncludeColumn = true;
            ShowSummary = true;
            ShowSortFilterFormatButtons = true;
            MultiSelect = true;

            PrepareBase();
        }

        // ---------------------------------------------------------
        public override void ActionNew()
        {
            // RecordID 0 together with InitialEventId sets up the card for a new order under this
            // event.
            TrlDesk_Card_Order panel = new TrlDesk_Card_Order(context, panelformOwner);
            panel.RecordID = 0;
            panel.InvokedFromEventCard = true;
            panel.InitialEventId = EventId;
            panel.sqlordercaller = sqlorder;
            panel.LaunchAsMDIForm();
        }

        // ---------------------------------------------------------
        public override void ActionRefresh()
        {
            // With no event there is nothing to query, so the grid keeps its current rows.
            if (EventId == 0) return;

            // The previous SQL is cleared and the select rebuilt before reloading, with the column
            // sync checked before and after.
            sqlorder.SqlClear();
            sqlorder.VerifyColumnsInSyncWithDescriptors();
            sqlorder.SelectRebuild();

            sqlorder.VerifyColumnsInSyncWithDescriptors();

            // The panel fills sqlorder for EventID, and it is freed once the dialog call returns.
            TrlDesk_Compact_LoadOrders_ForEvent panel = new TrlDesk_Compact_LoadOrders_ForEvent(context, this);
            panel.EventID = EventId;
            panel.sqlorder = sqlorder;
            panel.LaunchAsModalDialog();
            panel.FreeResources();

            SetAutoSizeRowsAsAppropriate();

            // Totals and the caption are refreshed for the reloaded rows.
            PrepareSummaryGrid_Refresh();

            SetTitle();
        }

        // ---------------------------------------------------------
        public override void LoadData()
        {
            // Same loader path as ActionRefresh, without clearing the select or refreshing the
            // summaries and caption; Prepare calls it on first setup.
            TrlDesk_Compact_LoadOrders_ForEvent panel = new TrlDesk_Compact_LoadOrders_ForEvent(context, this);
            panel.EventID = EventId;
            panel.sqlorder = sqlorder;
            panel.LaunchAsModalDialog();
            panel.FreeResources();

            SetAutoSizeRowsAsAppropriate();
        }

        // -----------------------------------------------------
        public void OpenExisting(int intRow, int intId)
        {
            // This is the handler for the Order ID link; intId, the clicked order's id, becomes
            // the card's RecordID.
            TrlDesk_Card_Order panel = new TrlDesk_Card_Order(context, panelformOwner);
            panel.InvokedFromEventCard = true;
            panel.RecordID = intId;
            panel.sqlordercaller = sqlorder;
            panel.LaunchAsMDIForm(true);
        }

        // ---------------------------------------------------------
        public void Prepare()
        {
            // The table must exist before it is formatted, loaded and counted by SetTitle.
            Prepare_CreateTable();
            Prepare_Format(sqlorder);

            if (EventId != 0) LoadData();

            SetTitle();

            PrepareSummaryGrid();

            PrepareHandlers();
        }

        // ------------------------------------------------------------------------------
        public override ExtCore_SqlTable Prepare_CreateTable()
        {
            // Each unit builds its table only once; a repeat request throws.
            if (sqlorder != null) throw new ExtCore_Exception("redundant Prepare Table request");

            sqlorder = new TrlCore_SqlTable_Order(context);

            // Voter uses Join while status, payment type and promo use JoinOuter, so orders that
            // lack those still appear with blank columns.
            sqlorder.Join_Voter();
            sqlorder.JoinOuter_OrderStatus();
            sqlorder.JoinOuter_PaymentType();
            sqlorder.JoinOuter_Promo();

            // Enables links on the joined voter table; the purchaser columns built in
            // Prepare_SystemFormat are link columns over it.
            sqlorder.sqlvoter.LinksEnabled = true;

            // The owner form is stored in panelformOwner_Actual and is also passed to SetOwner.
            sqlorder.panelformOwner_Actual = panelformOwner;

            sqlorder.SetOwner(panelformOwner);

            return sqlorder;
        }
        
        // -----------------------------------------------------
        public override void Prepare_SystemFormat()
        {
            DeleteAllColumns();
            CreateIncludeColumn();

            // Only Order ID gets a click handler; a click calls OpenExisting with the row and the
            // order id.
            CreateLinkColumn(sqlorder.OrderId, "Order ID", 50, OpenExisting);
            CreateTextBoxColumn_Date(sqlorder.OrderDate, "Date Ordered");

            CreateLinkColumn(sqlorder.sqlvoter.ContactId, "Purchaser ID", 5);
            CreateLinkColumn(sqlorder.sqlvoter.LastName, "Purchaser Last Name", 80);
            CreateLinkColumn(sqlorder.sqlvoter.FirstName, "Purchaser First Name", 80);
            CreateLinkColumn(sqlorder.sqlvoter.MiddleName, "Purchaser Middle Name", 60);

            Freeze();

            CreateTextBoxColumn(sqlorder.sqlorderstatus.OrderStatusId, "Order Status ID", 0);
            CreateTextBoxColumn(sqlorder.sqlorderstatus.OrderStatus, "Order Status", 70);

            CreateTextBoxColumn_Format2(sqlorder.Amount, "Amount", 60);
            // Each ActivateSummary_Total follows the column it totals: here Amount, then Amount
            // Paid and Amount Open below.
            ActivateSummary_Total();

            CreateTextBoxColumn(sqlorder.sqlpaymenttype.Description, "Payment Type", 120);

            CreateTextBoxColumn_Format2(sqlorder.AmountPaid, "Amount Paid", 60);
            ActivateSummary_Total();

            CreateTextBoxColumn_Format2(sqlorder.AmountOpen, "Amount Open", 60);
            ActivateSummary_Total();

            CreateTextBoxColumn(sqlorder.sqleventpromo.PromoCode, "Promo Code", 80);

            CreateTextBoxColumn(sqlorder.BuyerComment, "Buyer Comment", 450);
        }

        // ----------------------------------------------------
        public override void Prepare_SystemSelect()
        {
            // OrderStatusId is selected from the order as well as from the joined status table,
            // and PaymentTypeId is selected without a grid column.
            sqlorder.SelectColumn(sqlorder.Include);
            sqlorder.SelectColumn(sqlorder.OrderId);
            sqlorder.SelectColumn(sqlorder.OrderDate);
            sqlorder.SelectColumn(sqlorder.Amount);
            sqlorder.SelectColumn(sqlorder.AmountPaid);
            sqlorder.SelectColumn(sqlorder.AmountOpen);
            sqlorder.SelectColumn(sqlorder.OrderStatusId);
            sqlorder.SelectColumn(sqlorder.BuyerComment);

            sqlorder.SelectColumn(sqlorder.sqlorderstatus.OrderStatusId);
            sqlorder.SelectColumn(sqlorder.sqlorderstatus.OrderStatus);

            sqlorder.SelectColumn(sqlorder.sqlvoter.ContactId);
            sqlorder.SelectColumn(sqlorder.sqlvoter.LastName);
            sqlorder.SelectColumn(sqlorder.sqlvoter.FirstName);
            sqlorder.SelectColumn(sqlorder.sqlvoter.MiddleName);

            sqlorder.SelectColumn(sqlorder.sqlpaymenttype.PaymentTypeId);
            sqlorder.SelectColumn(sqlorder.sqlpaymenttype.Description);

            sqlorder.SelectColumn(sqlorder.sqleventpromo.PromoCode);
        }

        // -------------------------------------------------------------
        public void SetTitle()
        {
            // With 8 rows in the dataview, the caption reads "Orders [8 records found]".
            SetCaptionText("Orders [" + sqlorder.dataview.Count.ToString() + " records found]");
        }

    } // cls

} // nsp
