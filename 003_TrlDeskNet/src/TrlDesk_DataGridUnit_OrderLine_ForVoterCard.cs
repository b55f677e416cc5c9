/*
 * Builds and fills a grid of one voter's order lines for display on a voter card. Prepare runs
 * once: it creates the order-line table with its order, product, product type and event joins,
 * lays out the columns through Prepare_Format, and loads rows when VoterId is non-zero. It then
 * sets the caption and summary grid and wires the handlers. Rows are loaded by a modal compact
 * panel, which receives VoterId and the shared sqlorderline table and fills it. ActionRefresh
 * clears and rebuilds the select before reloading through that panel, then refreshes the
 * summaries, the caption and the owning voter card's order-line tab.
 */
using System;
using System.Windows.Forms;
using TrlDeskNet;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_DataGridUnit_OrderLine_ForVoterCard : TrlDesk_DataGridUnit
    {
        /// <summary>
        /// Voter whose order lines are listed; while it is zero, both Prepare and ActionRefresh
        /// skip loading.
        /// </summary>
        public int VoterId;

        /// <summary>
        /// Created once by Prepare_CreateTable and handed to every loader panel; while it is
        /// non-null, another Prepare_CreateTable call throws.
        /// </summary>
        public TrlCore_SqlTable_OrderLine sqlorderline;

        //-------------------------------------------------------------------------
        public TrlDesk_DataGridUnit_OrderLine_ForVoterCard(TrlCore_Context context) : base(context)
        {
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

        // ---------------------------------------------------------
        public override void ActionRefresh()
        {
            // With no voter there is nothing to query, so the grid keeps whatever rows it already
            // has.
            if (VoterId == 0) return;

            // The previous SQL is cleared and the select rebuilt before reloading, with the column
            // sync checked on both sides of the rebuild.
            sqlorderline.SqlClear();
            sqlorderline.VerifyColumnsInSyncWithDescriptors();
            sqlorderline.SelectRebuild();

            sqlorderline.VerifyColumnsInSyncWithDescriptors();

            // The panel fills sqlorderline for VoterID, and it is freed as soon as the dialog call
            // returns.
            TrlDesk_Compact_LoadOrderLines_ForVoter panel = new TrlDesk_Compact_LoadOrderLines_ForVoter(context, this);
            panel.VoterID = VoterId;
            panel.sqlorderline = sqlorderline;
            panel.LaunchAsModalDialog();
            panel.FreeResources();

            SetAutoSizeRowsAsAppropriate();

            // Summary totals are recomputed so they match the reloaded rows.
            PrepareSummaryGrid_Refresh();

            SetTitle();

            // The cast requires the owner to be a voter card; any other owner type throws
            // InvalidCastException here.
            TrlDesk_Card_Voter sourcecard = (TrlDesk_Card_Voter)panelformOwner;
            sourcecard.TabpageOrderLine.DrawTabItemIfNeeded();
        }

        // ---------------------------------------------------------
        public override void LoadData()
        {
            // Uses the same loader path as ActionRefresh but without clearing the select or
            // refreshing the summaries and caption; Prepare calls it during first setup.
            TrlDesk_Compact_LoadOrderLines_ForVoter panel = new TrlDesk_Compact_LoadOrderLines_ForVoter(context, this);
            panel.VoterID = VoterId;
            panel.sqlorderline = sqlorderline;
            panel.LaunchAsModalDialog();
            panel.FreeResources();

            SetAutoSizeRowsAsAppropriate();
        }

        // ---------------------------------------------------------
        public void OnClick_New(object sender, EventArgs eventargs)
        {
        }

        // ---------------------------------------------------------
        public void Prepare()
        {
            // The order matters: the table must exist before Prepare_Format formats it and
            // LoadData fills it, and SetTitle reads its row count.
            Prepare_CreateTable();
            Prepare_Format(sqlorderline);

            if (VoterId != 0) LoadData();

            SetTitle();

            PrepareSummaryGrid();

            PrepareHandlers();

            // Sets MultiSelect on the grid control itself, in addition to the flag set in the
            // constructor.
            datagridview.MultiSelect = true;
        }

        // ------------------------------------------------------------------------------
        public override ExtCore_SqlTable Prepare_CreateTable()
        {
            // Each unit builds its table only once; a second request throws instead of replacing
            // the instance that panels already hold.
            if (sqlorderline != null) throw new ExtCore_Exception("redundant Prepare Table request");

            sqlorderline = new TrlCore_SqlTable_OrderLine(context);

            // The JoinOuter calls keep lines whose product has no type or whose order has no
            // event, leaving those columns empty; the nested joins go through sqlproduct and
            // sqlorder.
            sqlorderline.Join_Order();
            sqlorderline.Join_Product();
            sqlorderline.sqlproduct.JoinOuter_ProductType();
            sqlorderline.sqlorder.JoinOuter_Event();

            sqlorderline.SetOwner(panelformOwner);

            return sqlorderline;
        }
        
        // -----------------------------------------------------
        public override void Prepare_SystemFormat()
        {
            // Rebuilds the layout from scratch: the include column, then the order and event
            // columns before Freeze, then the product, quantity, price and membership columns.
            DeleteAllColumns();
            CreateIncludeColumn();

            CreateTextBoxColumn(sqlorderline.sqlorder.OrderId, "Order ID", 5);
            CreateTextBoxColumn_Date(sqlorderline.sqlorder.OrderDate, "Date Ordered");
            CreateLinkColumn(sqlorderline.sqlorder.sqlevent.EventId, "Event ID", 1);
            CreateLinkColumn(sqlorderline.sqlorder.sqlevent.EventName, "Event Name", 210);

            Freeze();

            CreateTextBoxColumn(sqlorderline.sqlproduct.ProductId, "Item ID", 5);
            CreateTextBoxColumn(sqlorderline.sqlproduct.sqlproducttype.Description, "Type", 75);
            CreateTextBoxColumn(sqlorderline.sqlproduct.Description, "Description", 160);
            CreateTextBoxColumn_Format0(sqlorderline.QuantityOrdered, "Quantity Ordered", 60);
            // Each ActivateSummary_Total follows the column it totals, so here Quantity Ordered is
            // summed.
            ActivateSummary_Total();

            // Unit Price gets no total; only Extension, created next, is summed.
            CreateTextBoxColumn_Format2(sqlorderline.UnitPrice, "Unit Price", 60);
            CreateTextBoxColumn_Format2(sqlorderline.Extension, "Extension", 60);
            ActivateSummary_Total();

            CreateTextBoxColumn_Format0(sqlorderline.QuantityShipped, "Quantity Shipped", 60);
            ActivateSummary_Total();

            CreateTextBoxColumn_Format0(sqlorderline.QuantityOpen, "Quantity Open", 60);
            ActivateSummary_Total();

            CreateTextBoxColumn_Date(sqlorderline.MembershipStartDate, "Membership Start Date");
            CreateTextBoxColumn_Date(sqlorderline.MembershipEndDate, "Membership End Date");
       }

        // ----------------------------------------------------
        public override void Prepare_SystemSelect()
        {
            // OrderLineId is selected even though no grid column is created for it.
            sqlorderline.SelectColumn(sqlorderline.Include);
            sqlorderline.SelectColumn(sqlorderline.OrderLineId);
            sqlorderline.SelectColumn(sqlorderline.QuantityOrdered);
            sqlorderline.SelectColumn(sqlorderline.QuantityShipped);
            sqlorderline.SelectColumn(sqlorderline.QuantityOpen);
            sqlorderline.SelectColumn(sqlorderline.UnitPrice);
            sqlorderline.SelectColumn(sqlorderline.Extension);
            sqlorderline.SelectColumn(sqlorderline.MembershipStartDate);
            sqlorderline.SelectColumn(sqlorderline.MembershipEndDate);

            sqlorderline.SelectColumn(sqlorderline.sqlorder.OrderId);
            sqlorderline.SelectColumn(sqlorderline.sqlorder.OrderDate);

            sqlorderline.SelectColumn(sqlorderline.sqlproduct.ProductId);
            sqlorderline.SelectColumn(sqlorderline.sqlproduct.Description);
            sqlorderline.SelectColumn(sqlorderline.sqlproduct.sqlproducttype.Description);

            sqlorderline.SelectColumn(sqlorderline.sqlorder.sqlevent.EventId);
            sqlorderline.SelectColumn(sqlorderline.sqlorder.sqlevent.EventName);
        }

        // -------------------------------------------------------------
        public void SetTitle()
        {
            // The count comes from the table's dataview; with 12 rows, for example, the caption
            // reads "Order Lines [12 records found]".
            SetCaptionText("Order Lines [" + sqlorderline.dataview.Count.ToString() + " records found]");
        }

    } // cls

} // nsp
