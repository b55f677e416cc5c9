/*
 * Lists a voter's orders in a grid unit on a voter card, with totals on the amount columns.
 * Prepare builds an order table joined to contribution, event, status, payment type and promo
 * data, formats it, and loads rows through a modal TrlDesk_Compact_LoadOrders_ForVoter form when
 * VoterId is nonzero. ActionRefresh repeats that load after clearing and rebuilding the table,
 * then updates the summary, the caption and the parent card's order tab. New and existing orders
 * open in a TrlDesk_Card_Order launched as an MDI form.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
namespace TrlDeskNet
    {
    public class TrlDesk_DataGridUnit_Order_ForVoterCard : TrlDesk_DataGridUnit
        {      
        /// <summary>
        /// Voter whose orders are shown. A value of 0 skips loading in Prepare and makes
        /// ActionRefresh return at once; set it, with the name, before Prepare or ActionNew.
        /// </summary>
        public int                      VoterId;
        public string                   VoterLastFirstMiddleName;
        /// <summary>
        /// Created only by Prepare_CreateTable and null until then, yet SetTitle and the format and
        /// select methods dereference it.
        /// </summary>
        public TrlCore_SqlTable_Order   sqlorder;
        public TrlCore_SqlTable_Voter   sqlvoter;

        public bool FlgReadOnly = false;

        public TrlDesk_DataGridUnit_Order_ForVoterCard( TrlCore_Context context ) : base( context )
            {
            AllowExport              = true;
            AllowFormatSave          = true;
            AllowFormatDefault       = true;
            ShowNewButton            = true;
            ShowRefreshButton        = true;
            ShowToolStrip            = true;
            ShowIncludeColumn        = true;
            ShowSummary              = true;
            ShowSortFilterFormatButtons = true;
            MultiSelect              = true;
            PrepareBase();
            }

        public override void ActionNew()
            {
            var panelform = new TrlDesk_Card_Order( context, panelformOwner );
            // RecordID 0 asks for a new order; the voter id and name are passed so the card can
            // start on this voter.
            panelform.RecordID = 0;
            panelform.InvokedFromVoterCard = true;
            panelform.sqlvotercaller = sqlvoter; 
            panelform.InitialVoterId = VoterId;
            panelform.InitialVoterLastFirstMiddleName = VoterLastFirstMiddleName; 
            panelform.sqlordercaller = sqlorder;
            // Launched as an MDI form, not as a modal dialog.
            panelform.LaunchAsMDIForm();
            }
        
        public override void ActionRefresh()
            {
            if ( VoterId == 0 ) return;
            // Clears the old rows and rebuilds the select list, with descriptor checks before and
            // after, before the modal load form refills sqlorder.
            sqlorder.SqlClear();
            sqlorder.VerifyColumnsInSyncWithDescriptors();
            sqlorder.SelectRebuild();
            sqlorder.VerifyColumnsInSyncWithDescriptors();
            var form = new TrlDesk_Compact_LoadOrders_ForVoter( context, this );
            form.VoterID = VoterId;
            form.sqlorder = sqlorder;
            form.LaunchAsModalDialog();
            form.FreeResources();
            SetAutoSizeRowsAsAppropriate();
            PrepareSummaryGrid_Refresh();
            SetTitle();
            // The cast throws InvalidCastException if the owner is not a TrlDesk_Card_Voter;
            // otherwise the owner's order tab item is redrawn if needed.
            var cardparent = (TrlDesk_Card_Voter)panelformOwner;
            cardparent.TabpageOrder.DrawTabItemIfNeeded();
            }

        public void InheritReadOnlyState( bool flgReadOnlyParent )
            {
            FlgReadOnly = flgReadOnlyParent;
            // Missing voter update rights force read-only. Only the New button is affected, and
            // this method never re-enables it.
            if ( !context.global.AllowUpdate_Voter ) FlgReadOnly = true;
            if ( FlgReadOnly ) SetEnableState_NewButton( false );
            }

        public override void LoadData()
            {
            // Fills sqlorder without the clear and rebuild done in ActionRefresh; Prepare sets the
            // caption and summary after it.
            var form = new TrlDesk_Compact_LoadOrders_ForVoter( context, this );
            form.VoterID = VoterId;
            form.sqlorder = sqlorder;
            form.LaunchAsModalDialog();
            form.FreeResources();
            SetAutoSizeRowsAsAppropriate();
            }

        /// <summary>
        /// Called by the Order ID link column with the row and order id; opens that order's card as
        /// an MDI form.
        /// </summary>
        public void OpenExisting( int intRow, int intId )
            {
            var panelform = new TrlDesk_Card_Order( context, panelformOwner );
            panelform.InvokedFromVoterCard = true;
            panelform.RecordID = intId;
            panelform.sqlordercaller = sqlorder;
            panelform.LaunchAsMDIForm( true );           
            }

        public void Prepare()
            {
            // The table must exist before formatting; a second call to Prepare throws from
            // Prepare_CreateTable.
            Prepare_CreateTable();
            Prepare_Format( sqlorder );
            if ( VoterId != 0 )
                LoadData();
            SetTitle();
            PrepareSummaryGrid();
            PrepareHandlers();
            datagridview.MultiSelect = true;
            }

        public override ExtCore_SqlTable Prepare_CreateTable()
            {
            // Rejects a second build so the existing table is never replaced.
            if ( sqlorder != null )
                throw new ExtCore_Exception( "redundant Prepare Table request",
                                             "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_DataGridUnit\\TrlDesk_DataGridUnit_Order_ForVoterCard.CS",
                                             "Prepare_CreateTable",
                                             138 );
            sqlorder = new TrlCore_SqlTable_Order( context );
            // Outer joins supply the sqlevent, sqlorderstatus and sqlpaymenttype sub-tables that
            // the format and select methods read; they read nothing from the contribution and
            // promo joins.
            sqlorder.JoinOuter_Contribution();
            sqlorder.JoinOuter_Event();
            sqlorder.JoinOuter_OrderStatus();
            sqlorder.JoinOuter_PaymentType();
            sqlorder.JoinOuter_Promo();
            sqlorder.SetOwner( panelformOwner );
            return sqlorder;
            }

        public override void Prepare_SystemFormat()
            {
            DeleteAllColumns();
            CreateIncludeColumn();            
            CreateLinkColumn( sqlorder.OrderId,
                              "Order ID",
                              50, 
                              new ExtCore_Delegate_OpenExisting( OpenExisting ), 
                              null );
            CreateTextBoxColumn_Date( sqlorder.OrderDate, 
                                      "Date Ordered" );
            // Event ID and Event Name are link columns created without an OpenExisting delegate;
            // Event ID has width 1.
            CreateLinkColumn( sqlorder.sqlevent.EventId, 
                              "Event ID", 
                              1 );
            CreateLinkColumn( sqlorder.sqlevent.EventName, 
                              "Event Name", 
                              210 );
            // Freeze is called after the order and event columns, before the status and money
            // columns.
            Freeze();
            // Order Status ID is created with width 0.
            CreateTextBoxColumn( sqlorder.sqlorderstatus.OrderStatusId, "Order Status ID", 0 );     
            CreateTextBoxColumn( sqlorder.sqlorderstatus.OrderStatus, "Order Status", 60 );
            CreateTextBoxColumn_Format2( sqlorder.Amount, "Amount", 60 );
            // Amount, Amount Paid and Amount Open are each followed directly by
            // ActivateSummary_Total.
            ActivateSummary_Total();
            CreateTextBoxColumn( sqlorder.sqlpaymenttype.Description, "Payment Type", 120 );
            CreateTextBoxColumn_Format2( sqlorder.AmountPaid, "Amount Paid", 60 );
            ActivateSummary_Total();
            CreateTextBoxColumn_Format2( sqlorder.AmountOpen, "Amount Open", 60 );
            ActivateSummary_Total();
            }

        public override void Prepare_SystemSelect()
            {
            // Selects every displayed field plus Include, the order's own OrderStatusId and
            // PaymentTypeId, none of which has a grid column.
            sqlorder.SelectColumn( sqlorder.Include );
            sqlorder.SelectColumn( sqlorder.OrderId );
            sqlorder.SelectColumn( sqlorder.OrderDate );
            sqlorder.SelectColumn( sqlorder.Amount );
            sqlorder.SelectColumn( sqlorder.AmountPaid );
            sqlorder.SelectColumn( sqlorder.AmountOpen );
            sqlorder.SelectColumn( sqlorder.OrderStatusId );
            sqlorder.SelectColumn( sqlorder.sqlorderstatus.OrderStatusId );
            sqlorder.SelectColumn( sqlorder.sqlorderstatus.OrderStatus );
            sqlorder.SelectColumn( sqlorder.sqlevent.EventId );
            sqlorder.SelectColumn( sqlorder.sqlevent.EventName );
            sqlorder.SelectColumn( sqlorder.sqlpaymenttype.PaymentTypeId );
            sqlorder.SelectColumn( sqlorder.sqlpaymenttype.Description );
            }

        public void SetTitle()
            {
            // For example, 5 rows in the dataview give "Orders [5 records found]".
            SetCaptionText( "Orders [" + sqlorder.dataview.Count.ToString() + " records found]" );
            }
        }
    }
