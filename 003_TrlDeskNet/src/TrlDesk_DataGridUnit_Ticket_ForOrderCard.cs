/*
 * Lists the event tickets that belong to one order, chosen by the OrderId field. Prepare builds
 * the ticket table with joins to attendee, default display address, order line, product, product
 * type and venue seat, formats the grid from it, sets the caption and prepares the summary grid.
 * ActionRefresh rebuilds the select, restricts it to OrderId and loads the rows, so OrderId must
 * be set before each refresh. The Ticket ID link opens the ticket card on the same table.
 */
using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using System.Windows.Forms;

namespace TrlDeskNet
{
	public class TrlDesk_DataGridUnit_Ticket_ForOrderCard : TrlDesk_DataGridUnit
	{
		public int OrderId;
		public TrlCore_SqlTable_EventTicket sqleventticket;

		/// <summary>
		/// Every display flag is assigned before PrepareBase, so all of them are already set when
		/// it runs; unlike the task grid, export is always allowed here.
		/// </summary>
		public TrlDesk_DataGridUnit_Ticket_ForOrderCard(TrlCore_Context context) : base(context)
		{
			AllowExport = true;
			AllowFormatSave = true;
			AllowFormatDefault = true;
			ShowToolStrip = true;
			ShowRefreshButton = true;
			ShowIncludeColumn = true;
			ShowSummary = true;
			ShowSortFilterFormatButtons = true;
			MultiSelect = true;
			PrepareBase();
		}
		/// <summary>
		/// Resets the table in order: clear rows, verify columns, drop the previous where flags,
		/// rebuild the select, verify again, then filter on the order. For OrderId 42 the load is
		/// limited to tickets with OrderId = 42.
		/// </summary>
		public override void ActionRefresh()
		{

			sqleventticket.SqlClear();
			sqleventticket.VerifyColumnsInSyncWithDescriptors();
			sqleventticket.ClearUsedInSQLWhereSetting();
			sqleventticket.SelectRebuild();
			sqleventticket.VerifyColumnsInSyncWithDescriptors();
			sqleventticket.AltWhere(sqleventticket.OrderId, "=", OrderId);
			sqleventticket.SqlLoad(null);
			SetAutoSizeRowsAsAppropriate();
			SetTitle();
		}
		/// <summary>
		/// intId is the ticket ID from the clicked link; the card is given this grid's table as its
		/// caller and inherits the grid's read-only option.
		/// </summary>
		public void OpenExisting(int intRow, int intId)
		{
			TrlDesk_Card_VoterEventTicket dkBiz = new TrlDesk_Card_VoterEventTicket(context,panelformOwner);
			dkBiz.RecordID = intId;
			dkBiz.sqlvotereventticketcaller = sqleventticket;
			dkBiz.ReadOnlyFlag = ReadOnlyOptAlt;
			dkBiz.LaunchAsModalDialog(true);
			dkBiz.FreeResources();
		}
        /// <summary>
        /// Hides the base Prepare with new; the table must exist before Prepare_Format, and the
        /// summary grid is prepared after the caption is set.
        /// </summary>
        public new void Prepare()
        {
            Prepare_CreateTable();
            base.Prepare_Format(sqleventticket);
            SetTitle();
            PrepareSummaryGrid();
            PrepareHandlers();
        }
        /// <summary>
        /// Has no guard against a second call, so each call replaces sqleventticket with a new
        /// table and new joins.
        /// </summary>
        public override ExtCore_SqlTable Prepare_CreateTable()
        {
            sqleventticket = new TrlCore_SqlTable_EventTicket(context);
            sqleventticket.JoinOuter_Voter("TB049208"); // If Voter Is Null on Order Line, Order will still Appear
            sqleventticket.sqlvoter.JoinOuter_DefaultDisplayAddress();
            // Appends a marker to the default display address name so it can be told apart from
            // other address names.
            sqleventticket.sqlvoter.sqladdressDefaultDisplay.DisplayName += " [DefaultDisplay]";
            sqleventticket.Join_OrderLine();
            sqleventticket.sqlorderline.Join_Product();
            sqleventticket.sqlorderline.sqlproduct.JoinOuter_ProductType();
            sqleventticket.JoinOuter_VenueSeat();
            // Marks the unit price as summable, which the total activated after the Price column
            // relies on.
            sqleventticket.sqlorderline.UnitPrice.IsSummable = true;
            sqleventticket.sqlvoter.LinksEnabled = true;
            sqleventticket.SetOwner(panelformOwner);
            return sqleventticket;
        }
        /// <summary>
        /// The order line and attendee ID link columns are only 1 wide, so they take almost no room
        /// in the grid; the seat ID column appears only for developers.
        /// </summary>
        public override void Prepare_SystemFormat()
		{
			DeleteAllColumns();
			CreateIncludeColumn();
			CreateLinkColumn(sqleventticket.sqlorderline.OrderLineId, "Order Line Id", 1);
			CreateLinkColumn(sqleventticket.EventTicketId, "Ticket ID", 50, OpenExisting, null);
			CreateLinkColumn(sqleventticket.sqlvoter.ContactId, "Attendee ID", 1);
			CreateLinkColumn(sqleventticket.sqlvoter.LastName, "Attendee Last Name", 80);
			CreateLinkColumn(sqleventticket.sqlvoter.FirstName, "Attendee First Name", 80);
			CreateLinkColumn(sqleventticket.sqlvoter.MiddleName, "MI", 25);
			Freeze();
			CreateTextBoxColumn(sqleventticket.sqlorderline.sqlproduct.Description, "Ticket Type", 120);
			CreateTextBoxColumn_Format2(sqleventticket.sqlorderline.UnitPrice, "Price", 60);
			ActivateSummary_Total();
			CreateTextBoxColumn(sqleventticket.sqlvoter.EmailAddress, "Email Address", 160);
			CreateTextBoxColumn(sqleventticket.Note, "Note", 250);
			CreateCheckBoxColumn(sqleventticket.WillCall, "Will Call", 50);
			if (context.global.Developer) CreateTextBoxColumn(sqleventticket.VenueSeatId, "[int] Seat Id", 100);
			CreateTextBoxColumn(sqleventticket.sqlvenueseat.SeatSection, "Section", 60);
			CreateTextBoxColumn(sqleventticket.sqlvenueseat.SeatRow, "Row", 60);
			CreateTextBoxColumn(sqleventticket.sqlvenueseat.SeatNumber, "Number", 60);
		}
		/// <summary>
		/// Besides the shown columns, selects the ticket's keys and the order line's ProductId,
		/// OrderId and OrderLineId, plus the seat's VenueSeatId.
		/// </summary>
		public override void Prepare_SystemSelect()
		{
			sqleventticket.SelectColumn(sqleventticket.Include);
			sqleventticket.SelectColumn(sqleventticket.EventTicketId);
			sqleventticket.SelectColumn(sqleventticket.VenueSeatId);
			sqleventticket.SelectColumn(sqleventticket.EventId);
			sqleventticket.SelectColumn(sqleventticket.OrderId);
			sqleventticket.SelectColumn(sqleventticket.OrderLineId);
			sqleventticket.SelectColumn(sqleventticket.VoterId);
			sqleventticket.SelectColumn(sqleventticket.Note);
			sqleventticket.SelectColumn(sqleventticket.WillCall);

			sqleventticket.SelectColumn(sqleventticket.sqlvoter.ContactId);
			sqleventticket.SelectColumn(sqleventticket.sqlvoter.LastName);
			sqleventticket.SelectColumn(sqleventticket.sqlvoter.FirstName);
			sqleventticket.SelectColumn(sqleventticket.sqlvoter.MiddleName);
			sqleventticket.SelectColumn(sqleventticket.sqlvoter.EmailAddress);

			sqleventticket.SelectColumn(sqleventticket.sqlorderline.ProductId);
			sqleventticket.SelectColumn(sqleventticket.sqlorderline.OrderId);
			sqleventticket.SelectColumn(sqleventticket.sqlorderline.OrderLineId);
			sqleventticket.SelectColumn(sqleventticket.sqlorderline.UnitPrice);
			sqleventticket.SelectColumn(sqleventticket.sqlorderline.sqlproduct.Description);


			sqleventticket.SelectColumn(sqleventticket.sqlvenueseat.VenueSeatId);
			sqleventticket.SelectColumn(sqleventticket.sqlvenueseat.SeatSection);
			sqleventticket.SelectColumn(sqleventticket.sqlvenueseat.SeatRow);
			sqleventticket.SelectColumn(sqleventticket.sqlvenueseat.SeatNumber);
		}
		public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
		{
			base.PrepareToolStrip(toolstrip);
			toolstrip.AddSeparator();
			toolstrip.AddSeparator();
		}
		/// <summary>
		/// Counts rows in the dataview, so the caption follows the current filter.
		/// </summary>
		public void SetTitle()
		{
			SetCaptionText("Tickets [" + sqleventticket.dataview.Count + " records found]");
		}
	}
}
