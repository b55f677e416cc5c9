/*
 * Shows and edits one sales order in a card window: the order header (purchaser, event, payment
 * type, status, amounts and buyer comment), plus tabs for the order's lines and its event tickets.
 * Read builds the two grid units and loads the order, its lines and its tickets in one grouped
 * read. PrepareControls lays out the bound controls and depends on what Read created, so Read must
 * run first. ActionApply saves and then copies the edited values into sqlordercaller, the caller's
 * order table. Line-grid callbacks recompute the order totals and write them back, and the Payment
 * button either links an existing contribution or opens a contribution card whose callbacks set
 * the paid and open amounts.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Text.Json;
using System.Threading.Tasks;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
public class TrlDesk_Card_Order:TrlDesk_Panel_Card
{
	public					bool							FlgEventChanging				= false;

	/// <summary>
	/// Set by the creator. When true, PrepareControls shows the purchaser as a fixed info box and,
	/// for a new order, fills it from sqlvotercaller.
	/// </summary>
	public					bool							InvokedFromVoterCard			= false;
	public					bool							InvokedFromEventCard			= false;
	public					int								InitialVoterId					= 0;
	/// <summary>
	/// Event preselected for a new order. PrepareControls assigns it to EventId after LoadEvents; 0
	/// means no preset.
	/// </summary>
	public					int								InitialEventId					= 0;
	
	// Layout controls

	public					ExtDesk_Button					ctlFindPurchaser				= null;
	public					ExtDesk_ComboBox				ctlEvent						= null;
	public					ExtDesk_ComboBox				ctlOrderStatus					= null;
	public					ExtDesk_ComboBox				ctlPaymentType					= null;
	public					ExtDesk_DateTimePicker			ctlDateOrdered					= null;
	public					ExtDesk_DecimalBox				ctlAmount						= null;
	public					ExtDesk_DecimalBox				ctlAmountBeforeDiscount			= null;
	public					ExtDesk_DecimalBox				ctlDiscount						= null;
	public					ExtDesk_DecimalBox				ctlAmountOpen					= null;
	public					ExtDesk_DecimalBox				ctlAmountPaid					= null;
	public					ExtDesk_DecimalBox				ctlBuyerOptedMerchantFee		= null;
	public					ExtDesk_LinkLabel				ctlPurchaserLink				= null;
	public					ExtDesk_TextBox					ctlPurchaser					= null;
	public					ExtDesk_RichTextBox				ctlBuyerComment					= null;
	public					ExtDesk_ToolStripButton			ctlPayment						= null;

	public					string							InitialVoterLastFirstMiddleName	= null;

	// Grid units

	public					TrlDesk_DataGridUnit_OrderLine_ForOrderCard		
															gridunitorderlineforordercard	= null;

	public					TrlDesk_DataGridUnit_Ticket_ForOrderCard		
															gridunitticketforordercard		= null;

	// SqlTables

	public					TrlCore_SqlTable_Order			sqlorder						= null;
	/// <summary>
	/// Dereferenced without a null check by ActionApply, ActionApply_Copy and ActionDelete, so the
	/// creator must assign it before any apply or delete.
	/// </summary>
	public					TrlCore_SqlTable_Order			sqlordercaller					= null;	// this is the table to update with added values
	public					TrlCore_SqlTable_OrderLine		sqlorderline					= null;
	/// <summary>
	/// Read only when InvokedFromVoterCard is set and a new order is being created, so it must be
	/// assigned in that case.
	/// </summary>
	public					TrlCore_SqlTable_Voter			sqlvotercaller					= null;
	/// <summary>
	/// Owned by the ticket grid unit and assigned in Read. Read also hands it to sqlorderline for
	/// use when lines are deleted.
	/// </summary>
	public					TrlCore_SqlTable_EventTicket	sqleventticket					= null;

	// Intermediate values and controls
	
	public					ExtDesk_TabPage					pageOrderLine					= null;
	public					ExtDesk_TabPage					pageTicket						= null;

	// ------------------------------ Construction/Destruction ------------------------------
	
	public TrlDesk_Card_Order( TrlCore_Context context, Object objCreator ):base(context,objCreator)
	{

		this.Set_Window_Order_and_Preference_Values();

		this.Set_IncludeTabControl();
		
		this.Set_Show_Buttons_Save_and_Delete();

		this.Set_FileMenu();
	
		// The base card works through sqltable, so it is pointed at the same order table built
		// here.
		this.sqlorder				= this.Create_Order_Joins_Selects();
		this.sqltable				= this.sqlorder;

		this.TreeNodeImage			= ExtDesk_Icon.pricelist16;
	}
	
	// ------------------------------ Layout ------------------------------

	private void Set_FileMenu()
	{
		this.EnableMenuFile			= true;
	}

	/// <summary>
	/// The joins run before the select helpers because those helpers reach into the voter, home
	/// address, event and payment type tables that the joins attach to sqlorder.
	/// </summary>
	private TrlCore_SqlTable_Order Create_Order_Joins_Selects()
	{

		// ORDER

		TrlCore_SqlTable_Order sqlorder = new TrlCore_SqlTable_Order( this.context );

		Join_Voter_Event_PaymentType_HomeAddress(sqlorder);

		SelectForOrderColumns(sqlorder);
		SelectForContactColumns(sqlorder);
		SelectForAddressHomeColumns(sqlorder);
		SelectForEventColumns(sqlorder);
		SelectForPaymentTypeColumns(sqlorder);

		return sqlorder;

	}

	/// <summary>
	/// The voter is joined with Join_Voter, while the event, payment type and voter home address
	/// use the outer variants, so an order may lack any of those three.
	/// </summary>
	private static void Join_Voter_Event_PaymentType_HomeAddress(TrlCore_SqlTable_Order sqlorder)
	{
		sqlorder		.Join_Voter();
		sqlorder		.JoinOuter_Event();
		sqlorder		.JoinOuter_PaymentType();
		sqlorder.sqlvoter.JoinOuter_HomeAddress();
	}

	private static void SelectForPaymentTypeColumns(TrlCore_SqlTable_Order sqlorder)
	{
		sqlorder.SelectColumn(sqlorder.sqlpaymenttype.Category);
	}

	private static void SelectForEventColumns(TrlCore_SqlTable_Order sqlorder)
	{
		sqlorder.SelectColumn(sqlorder.sqlevent.EventId);
		sqlorder.SelectColumn(sqlorder.sqlevent.EventName);
	}

	private static void SelectForAddressHomeColumns(TrlCore_SqlTable_Order sqlorder)
	{
		sqlorder.SelectColumn(sqlorder.sqlvoter.sqladdressHome.Street);
		sqlorder.SelectColumn(sqlorder.sqlvoter.sqladdressHome.Street2);
		sqlorder.SelectColumn(sqlorder.sqlvoter.sqladdressHome.Street3);
		sqlorder.SelectColumn(sqlorder.sqlvoter.sqladdressHome.City);
		sqlorder.SelectColumn(sqlorder.sqlvoter.sqladdressHome.State);
		sqlorder.SelectColumn(sqlorder.sqlvoter.sqladdressHome.ZipCode);
	}

	private static void SelectForContactColumns(TrlCore_SqlTable_Order sqlorder)
	{
		sqlorder.SelectColumn(sqlorder.sqlvoter.ContactId);
		sqlorder.SelectColumn(sqlorder.sqlvoter.UserId);
		sqlorder.SelectColumn(sqlorder.sqlvoter.LastName);
		sqlorder.SelectColumn(sqlorder.sqlvoter.FirstName);
		sqlorder.SelectColumn(sqlorder.sqlvoter.MiddleName);
		sqlorder.SelectColumn(sqlorder.sqlvoter.EmailAddress);
		sqlorder.SelectColumn(sqlorder.sqlvoter.ContributorTypeId);
	}

	/// <summary>
	/// Besides the amounts, this selects the order's foreign keys (event, payment type,
	/// contribution, voter), which other methods test against 0.
	/// </summary>
	private static void SelectForOrderColumns(TrlCore_SqlTable_Order sqlorder)
	{
		sqlorder.SelectColumn(sqlorder.OrderId);
		sqlorder.SelectColumn(sqlorder.OrderDate);
		sqlorder.SelectColumn(sqlorder.OrderStatusId);
		sqlorder.SelectColumn(sqlorder.Amount);
		sqlorder.SelectColumn(sqlorder.AmountBeforeDiscount);
		sqlorder.SelectColumn(sqlorder.AmountPaid);
		sqlorder.SelectColumn(sqlorder.AmountOpen);
		sqlorder.SelectColumn(sqlorder.AmountBuyerOptedGatewayFee);
		sqlorder.SelectColumn(sqlorder.BuyerComment);
		sqlorder.SelectColumn(sqlorder.Discount);
		sqlorder.SelectColumn(sqlorder.EventId);
		sqlorder.SelectColumn(sqlorder.PaymentTypeId);
		sqlorder.SelectColumn(sqlorder.ContributionId);
		sqlorder.SelectColumn(sqlorder.VoterId);
	}
	
	private void Set_Show_Buttons_Save_and_Delete()
	{
		this.ShowSaveButton			= true;
		this.ShowDeleteButton		= true;
	}
	
	private void Set_IncludeTabControl()
	{
		this.IncludeTabControl		= true;
	}
	
	private void Set_Window_Order_and_Preference_Values()
	{
		this.WindowId				= 52069;
		this.WindowPreferenceVersion= 1;
	}

	// ------------------------------ Actions ------------------------------

	public override void ActionApply( )
	{
		// The first apply of a new order appends a fresh row to the caller's table. Later applies
		// copy into the caller's existing row and refresh its root table.
		if ( this.CreateNewFlag )
		{
			base.ActionApply();	// calls for updates
		
			// The caller table is re-initialized and flagged to include data before the copy, so
			// CreateDataRow builds its row from this order's values alone.
			this.sqlordercaller.SqlInitialize();
			this.sqlordercaller.Include.Data			= true;
		
			this.ActionApply_Copy();
			
			// AcceptChanges marks the appended row as unchanged in its DataTable, so the caller
			// does not treat it as a pending edit.
			this.sqlordercaller.CreateDataRow();
			this.sqlordercaller.drow.AcceptChanges();
		
			// The title and the button states are rebuilt because both depend on CreateNewFlag and
			// the order id.
			this.SetTitle();
			this.SetToolStripButtonStatus();
		}
		else
		{
			base.ActionApply();

			this.ActionApply_Copy();

			// SetData on the root table pushes the copied values to whatever the caller has bound
			// to that root.
			ExtCore_SqlTable sqltableroot = this.sqlordercaller.FindRootSqlTable();
			sqltableroot.SetData();
		}
	}

	/// <summary>
	/// Copies the selected order columns, then the display values that live in the caller's joined
	/// tables. Status and payment type id and text come from the combo boxes, and the voter names
	/// come from this card's joined voter table.
	/// </summary>
	public void ActionApply_Copy()
	{
		this.sqlordercaller.CopySelected(this.sqlorder,true,true);
	
		this.sqlordercaller.sqlorderstatus	.OrderStatusId	.AssignIfDifferent(this.ctlOrderStatus	.GetId());
		this.sqlordercaller.sqlorderstatus	.OrderStatus	.AssignIfDifferent(this.ctlOrderStatus	.Text);

		this.sqlordercaller.sqlpaymenttype	.PaymentTypeId	.AssignIfDifferent(this.ctlPaymentType	.GetId());
		this.sqlordercaller.sqlpaymenttype	.Description	.AssignIfDifferent(this.ctlPaymentType	.Text);

		// The caller's order table may lack a voter or an event join, so each part runs only when
		// that joined table exists.
		if ( this.sqlordercaller.sqlvoter != null )
		{
			this.sqlordercaller.sqlvoter		.ContactId		.AssignIfDifferent(this.sqlorder.sqlvoter	.ContactId		.Data		);
			this.sqlordercaller.sqlvoter		.LastName		.AssignIfDifferent(this.sqlorder.sqlvoter	.LastName		.Text		);
			this.sqlordercaller.sqlvoter		.FirstName		.AssignIfDifferent(this.sqlorder.sqlvoter	.FirstName		.Text		);
			this.sqlordercaller.sqlvoter		.MiddleName		.AssignIfDifferent(this.sqlorder.sqlvoter	.MiddleName		.Text		);
		}
	
		if ( this.sqlordercaller.sqlevent != null )
		{
			// Index 0 is the "(none)" entry added by LoadEvents, so choosing no event assigns
			// nothing to the caller's event columns.
			if ( this.ctlEvent.SelectedIndex != 0 )
			{
				this.sqlordercaller.sqlevent		.EventId		.AssignIfDifferent(this.ctlEvent		.GetId());
				this.sqlordercaller.sqlevent		.EventName		.AssignIfDifferent(this.ctlEvent		.Text );
			}
		}
	}
	
	public override void ActionDelete( )
	{
		// StandardDelete runs first. The caller's row, keyed by this order's id, is removed
		// afterwards, and only when the caller's root table is an order table.
		this.StandardDelete();

		if ( this.sqlordercaller.FindRootSqlTable() is TrlCore_SqlTable_Order )
			this.sqlordercaller.DeleteDataRow( this.sqlorder.OrderId.Data );
	}

	/// <summary>
	/// Requires Read to have created the grid unit and sqlorderline. Sizes the grid to its tab,
	/// points it at this order and hooks the grid and table callbacks that keep the header in step
	/// with the lines.
	/// </summary>
	public void CreatePage_OrderLines()
	{
	
		this.pageOrderLine = base.CreateTabPage("Order Lines");
		this.gridunitorderlineforordercard.Size = this.pageOrderLine.Size;
		this.gridunitorderlineforordercard.AnchorAllSides();

		// Without voter update permission the grid is read-only, and SetEnableEditStatus then
		// disables both grids whatever the status.
		if ( !this.context.global.AllowUpdate_Voter )
			this.gridunitorderlineforordercard.ReadOnly = true;
		
		this.gridunitorderlineforordercard.sqlorder = this.sqlorder;

		this.gridunitorderlineforordercard.SetTitle();

		this.gridunitorderlineforordercard.SpecifyParentForm( this.formContainer );

		this.pageOrderLine.Controls.Add( this.gridunitorderlineforordercard );
		
		this.gridunitorderlineforordercard.RegisterRecordCreated				( this.OnRecordCreated_OrderLine		);
		this.gridunitorderlineforordercard.RegisterRecordDeleted				( this.OnRecordDeleted_OrderLine		);
		this.gridunitorderlineforordercard.RegisterRecordDeleted_Before			( this.OnRecordDeleted_Before_OrderLine	);
		this.gridunitorderlineforordercard.RegisterOpeningRecord				( this.OnOpeningRecord_OrderLine		);

		// Every update of the lines table recomputes the order totals in
		// OnTableUpdated_OrderLines, and OnEnsureSaved lets that table have the order header saved
		// first.
		this.sqlorderline.RegisterTableUpdated( this.OnTableUpdated_OrderLines );
		this.sqlorderline.RegisterEnsureSaved( this.OnEnsureSaved );

		// Sizing of the summary grid is done from the page's build callback rather than here.
		this.pageOrderLine.RegisterBuildPage( this.CreatePage_OrderLines_BuildPage );

	}

	public void CreatePage_OrderLines_BuildPage( ExtDesk_TabPage tabpage )
	{
		this.gridunitorderlineforordercard.PrepareSummaryGrid_Size();
	}

	public void CreatePage_Tickets()
	{
	
		this.pageTicket = base.CreateTabPage("Tickets");
		this.gridunitticketforordercard.Size = this.pageTicket.Size;
		this.gridunitticketforordercard.AnchorAllSides();

		// The ticket grid takes the order id value held at this point, not the order table itself.
		this.gridunitticketforordercard.OrderId = this.sqlorder.OrderId.Data;

		this.gridunitticketforordercard.SetTitle();

		this.gridunitticketforordercard.SpecifyParentForm( this.formContainer );

		this.pageTicket.Controls.Add( this.gridunitticketforordercard );

		this.pageTicket.RegisterBuildPage( this.CreatePage_Tickets_BuildPage );

	}

	public void CreatePage_Tickets_BuildPage( ExtDesk_TabPage tabpage )
	{
		this.gridunitticketforordercard.PrepareSummaryGrid_Size();
	}

	/// <summary>
	/// Removes the voter's event-voter row for this order's event, but only when no order and no
	/// contribution remain for that voter and event. An order without an event skips everything.
	/// </summary>
	public override void Delete_After(ExtCore_SqlConn sqlconn )
	{
		if ( this.sqlorder.EventId.Data == 0 )
			return;

		// delete EventVoter if created on sale of event ticket
		// (there are no other sales for the same voter and same event)
		//    RULE=is there a sale of a ticket for this event and voter.
		
		TrlCore_SqlTable_Order			sqlorder = new TrlCore_SqlTable_Order(this.context);
		sqlorder.AltWhere(sqlorder.VoterId,"=",this.sqlorder.VoterId.Data);
		sqlorder.AltWhereAnd(sqlorder.EventId,"=",this.sqlorder.EventId.Data);
		// The count runs on the delete's own connection.
		int intRecordCount = sqlorder.GetCount(sqlconn);

		if ( intRecordCount != 0 )
			return;	// don't delete as there is another ticket for the same event and voter
		
		// as a matter of precaution, first check for a contribution from the voter for the same event
		
		TrlCore_SqlTable_Contribution			sqlcontribution = new TrlCore_SqlTable_Contribution(this.context);
		// Contributions key the person by ContactId, which is matched against the order's VoterId.
		sqlcontribution.AltWhere(sqlcontribution.ContactId,"=",this.sqlorder.VoterId.Data);
		sqlcontribution.AltWhereAnd(sqlcontribution.EventId,"=",this.sqlorder.EventId.Data);
		intRecordCount = sqlcontribution.GetCount(sqlconn);

		if ( intRecordCount != 0 )
			return; // don't delete as there is a contribution from the voter for the same event

		// if none of the entities exists, delete the event voter

		TrlCore_SqlTable_EventVoter				sqleventvoter = new TrlCore_SqlTable_EventVoter(this.context);
		sqleventvoter.AltWhere(sqleventvoter.VoterId,"=",this.sqlorder.VoterId.Data);
		sqleventvoter.AltWhereAnd(sqleventvoter.EventId,"=",this.sqlorder.EventId.Data);
		sqleventvoter.SqlDelete(sqlconn);
		
	}

	/// <summary>
	/// Deletes this order's tickets and then its order lines before the order row. Tickets carry an
	/// OrderLineId, so they go before the lines they point to.
	/// </summary>
	public override void Delete_Before(ExtCore_SqlConn sqlconn )
	{

		this.sqleventticket.AltWhere(this.sqleventticket.OrderId,"=",this.sqlorder.OrderId.Data);
		this.sqleventticket.SqlDelete(sqlconn);

		this.sqlorderline.AltWhere(this.sqlorderline.OrderId,"=",this.sqlorder.OrderId.Data);
		this.sqlorderline.SqlDelete(sqlconn);

	}
	
	/// <summary>
	/// For an order with an event, reads the event-voter row for its voter and event. Depending on
	/// the read result, it either sets response type 1 with a server response date through
	/// SqlUpdate, or inserts a new row with role type 5, response type 1 and server creation and
	/// response dates.
	/// </summary>
	public override void Insert_After(ExtCore_SqlConn sqlconn )
	{

		if ( this.sqlorder.EventId.Data != 0 )
		{

			TrlCore_SqlTable_EventVoter				sqleventvoter = new TrlCore_SqlTable_EventVoter(this.context);
			// The select list covers every column that either branch below writes or tests.
			sqleventvoter.SelectColumn(sqleventvoter.VoterEventId);
			sqleventvoter.SelectColumn(sqleventvoter.VoterId);
			sqleventvoter.SelectColumn(sqleventvoter.EventId);
			sqleventvoter.SelectColumn(sqleventvoter.DateCreated);
			sqleventvoter.SelectColumn(sqleventvoter.ParticipantRoleType);
			sqleventvoter.SelectColumn(sqleventvoter.ResponseTypeId);
			sqleventvoter.SelectColumn(sqleventvoter.DateResponded);
			sqleventvoter.AltWhere(sqleventvoter.VoterId,"=",this.sqlorder.VoterId.Data);
			sqleventvoter.AltWhereAnd(sqleventvoter.EventId,"=",this.sqlorder.EventId.Data);
			int rowcount = sqleventvoter.SqlReadConditional(sqlconn);

			if ( rowcount == 0 )
			{
				// The update is skipped when the response type is already 1, which avoids a write
				// and keeps the earlier response date.
				if ( sqleventvoter.ResponseTypeId.Data != 1 )
				{
					sqleventvoter.ResponseTypeId.Data				= 1;
					sqleventvoter.DateResponded.AssignServerDate();
					sqleventvoter.SqlUpdate(sqlconn,sqleventvoter.VoterEventId.Data);
				}
			}
			else
			{
				sqleventvoter.VoterId			.Data			= this.sqlorder.VoterId.Data;
				sqleventvoter.EventId			.Data			= this.sqlorder.EventId.Data;
				sqleventvoter.DateCreated		.AssignServerDate();
				sqleventvoter.ParticipantRoleType.Data			= 5;
				sqleventvoter.ResponseTypeId	.Data			= 1;
				sqleventvoter.DateResponded		.AssignServerDate();
				sqleventvoter.SqlInsert(sqlconn);
			}

		}

	}

	/// <summary>
	/// Fills the event combo with "(none)" as id 0, "(refresh list)" as id -1, and then the global
	/// event list. Hidden events are left out unless one is this order's current event, so an
	/// existing order still has an entry for its event.
	/// </summary>
	public void LoadEvents()
	{
		// Redrawing is suspended while items are added, and the finally resumes it even if loading
		// throws.
		this.ctlEvent.BeginUpdate();
		try
		{
			this.ctlEvent.Add("(none)",0);
			this.ctlEvent.Add("(refresh list)",-1);

			// OnSelectedIndexChanged_Event calls GetEvents(true) instead of this call when the
			// user asks for a refresh.
			this.context.global.GetEvents();
			for ( int i = 0; i < this.context.global.sqlevent.dtable.Rows.Count; i++ )
			{
				// GetData(i) loads row i into the global event table's column objects, which the
				// test below reads.
				this.context.global.sqlevent.GetData(i);

				if ( this.sqlorder.EventId.Data == this.context.global.sqlevent.EventId.Data )
					// Existing event, include, but include Hidden flag too
					this.ctlEvent.Add(
					this.context.global.sqlevent.EventName.Text,
					this.context.global.sqlevent.EventId.Data);
				else
				{
					if ( !this.context.global.sqlevent.Hide.Data )
						this.ctlEvent.Add(
						this.context.global.sqlevent.EventName.Text,
						this.context.global.sqlevent.EventId.Data);
				}
			}
		}
		finally
		{
			this.ctlEvent.EndUpdate();
		}
		// Selects "(none)". PrepareControls sets InitialEventId into EventId only after this call.
		this.ctlEvent.SelectedIndex = 0;
	}

	public void LoadPaymentTypes()
	{

		int i;
		ExtCore_SqlTable_PaymentType	sqlpaymenttype;

		sqlpaymenttype	= this.sqlorder.sqldatabase.sqlpaymenttype;

		this.ctlPaymentType.Add("<none>",0);

		if ( this.CreateNewFlag )
		{
			// when creating, load all payment types, but the following:
			//  - ignore those of the excluded category
			//  - set the default order payment type
		
			for ( i = 0; i < sqlpaymenttype.dtable.Rows.Count; i++ )
			{
				sqlpaymenttype.GetData(i);
				if ( sqlpaymenttype.Category.Data == 49518 )
					continue;
				this.ctlPaymentType.Add(sqlpaymenttype.Description.Text,sqlpaymenttype.PaymentTypeId.Data);
			}

			// The default is set on the bound order column, not on the combo box.
			this.sqlorder.PaymentTypeId.Data			= 5;
			
		}
		else
		{
			// when maintaining existing order, load all payment types

			this.ctlPaymentType.LoadSqlTable	(
			sqlpaymenttype,sqlpaymenttype.Description,sqlpaymenttype.PaymentTypeId); 
		}
	}
	
	/// <summary>
	/// Opens the purchaser's voter card as an MDI window on the order's database, titled with the
	/// purchaser's name if one is selected.
	/// </summary>
	public void OnClick_OpenPurchaser( object sender, System.EventArgs evArgs )
	{
		TrlDesk_Card_Voter card = new TrlDesk_Card_Voter(this.context,this,this.sqlorder.sqldatabase);
		card.RecordID = this.sqlorder.sqlvoter.ContactId.Data;
		card.LaunchTitle = this.sqlorder.sqlvoter.GetFullNameIfSelected();
		card.LaunchAsMDIForm(true);
	}
	
	public void OnClick_Payment( object sender, System.EventArgs evArgs )
	{

		// A payment is tied to the purchaser's contact, so none can be made without one.
		if ( this.sqlorder.sqlvoter.ContactId.Data == 0 )
		{
			MessageBox.Show("Please select an order purchaser before making a payment.");
			return;
		}
		
		// create new sales orders requires saving to access new order id

		if ( this.CreateNewFlag )
		{
			// OnSaveOnNew returns true on failure, so a failed validation leaves the order unsaved
			// and no payment form opens.
			if ( this.OnSaveOnNew() )
				return; // error on save
		}

		// schedule a possible prior payment associated to the sales order
		// before launching the payment form, in case of form cancel,
		// and for use if a form field changes to create a new payment
		
		if (	this.sqlorder.ContributionId.Data == 0	// sales order was not linked to contribution manually 
			&&	this.sqlorder.AmountPaid.Data == 0 )	// nor from the Payment frame
		{
			// search for contributions, adjusted for refunds
			TrlCore_SqlTable_Contribution sqlcontribution = new TrlCore_SqlTable_Contribution(this.context);
			// Looks for a contribution from this contact whose amount after refunds equals the
			// order amount and whose date is no earlier than three months before the order date.
			// For example, an order dated the 20th of a month looks back to the 20th three months
			// earlier.
			sqlcontribution.SelectColumn(sqlcontribution.ContributionId);
			sqlcontribution.SelectColumn(sqlcontribution.ContributionDate);
			sqlcontribution.SelectColumn(sqlcontribution.ContactId);
			sqlcontribution.SelectColumn(sqlcontribution.AmountAfterRefunds);
			sqlcontribution.AltWhere(sqlcontribution.ContactId,"=",this.sqlorder.sqlvoter.ContactId.Data);
			sqlcontribution.AltWhereAnd(sqlcontribution.AmountAfterRefunds,"=",this.sqlorder.Amount.Data);
			sqlcontribution.AltWhereAnd(sqlcontribution.ContributionDate,">=",this.sqlorder.OrderDate.Data.Date.AddMonths(-3));
			sqlcontribution.SqlLoad();
			// Only a single match is offered. No match, or several, fall through to the
			// contribution card below.
			if ( sqlcontribution.dtable.Rows.Count == 1 )
			{
				// existing contribution found within 3 months of the sales order date for same voter and same amount,
				// confirm the situation with the user, before assigning the contribution to the sales order
			
				sqlcontribution.GetData(0);

				// Sanity checks on the loaded row. The search used the voter's ContactId while
				// these compare the order's VoterId, so the two must agree.
				if ( sqlcontribution.ContactId			.Data != this.sqlorder.VoterId.Data	)				
					throw new ExtCore_Exception();
				if ( sqlcontribution.AmountAfterRefunds	.Data != this.sqlorder.Amount.Data  )				
					throw new ExtCore_Exception();

				string strMessage;

				strMessage = "This individual has a $" 
					+ ExtCore_Decimal.GetFormatted( this.context, sqlcontribution.AmountAfterRefunds.Data, 2 )
					+ " " + this.context.global.ContributionTitle.ToLower() 
					+ " dated " + sqlcontribution.ContributionDate.Data.ToString("MM/dd/yyyy")
					+ " that is currently not associated with a sales order."
					+ "  Would you like to record this " + this.context.global.ContributionTitle.ToLower() 
					+ " as payment for this sales order?";

				// The question defaults to No, so pressing Enter leaves the contribution
				// unassigned.
				DialogResult dr = ExtDesk_MessageBox.VerifyIntent_Question_YesNo_DefaultNo( strMessage );
				if ( dr == DialogResult.Yes )
				{
					ExtCore_SqlConn sqlconn = null;
					// The link is written inside an audit transaction whose description names both
					// ids. The order then counts as fully paid, with AmountOpen set to 0.
					this.sqlorder.BeginAuditTran( ref sqlconn, this.sqlorder.TableId, this.sqlorder.OrderId.Data, "Assigned contribution " + sqlcontribution.ContributionId.Data.ToString() + " to order " + this.sqlorder.OrderId.Data.ToString() );

					this.sqlorder.ContributionId.Data = sqlcontribution.ContributionId.Data;
					this.sqlorder.AmountPaid.Data = sqlcontribution.AmountAfterRefunds.Data;
					this.sqlorder.AmountOpen.Data = 0;
					this.sqlorder.SqlUpdate( sqlconn, this.sqlorder.OrderId.Data );
					
					this.sqlorder.CommitAuditTran( ref sqlconn );
					// The table and the two amount boxes are refreshed, and the return skips the
					// contribution card.
					this.sqlorder.SetData( );

					this.ctlAmountPaid.Data = this.sqlorder.AmountPaid.Data;
					this.ctlAmountOpen.Data = this.sqlorder.AmountOpen.Data;
					
					return;
				}

			}

		}


		// create or update the payment as a contribution for the associated sales order

		TrlDesk_Card_Contribution card;

		// The card is flagged as opened from a sales order. With no linked contribution it starts
		// a new one preset from the order; otherwise it opens the linked one.
		card = new TrlDesk_Card_Contribution(this.context,this,this.sqlorder.sqldatabase,null,null);
		card.CalledFromSalesOrder = true;

		if ( this.sqlorder.ContributionId.Data == 0 )
		{
			card.OrderAmount = this.sqlorder.Amount.Data;
			card.RecordID = 0;
			card.sqlcontribution.PaymentMethodId.Data = 2;
			card.sqlcontribution.CommitteeId.Data = this.context.global.sqlcommitteeLogon.CommitteeId.Data;
		
			if ( this.context.global.sqlcommitteeLogon.ElectionId.Data > 0 ) // possible no election active
				card.sqlcontribution.ElectionId.Data = this.context.global.sqlcommitteeLogon.ElectionId.Data;
			else
			{
				// assign the last election
				this.context.global.sqlelection.GetData( this.context.global.sqlelection.dtable.Rows.Count-1 );
				// Takes the last row of the global election table, so that table must hold at
				// least one row.
				card.sqlcontribution.ElectionId.Data = this.context.global.sqlelection.ElectionId.Data;
			}
		
			card.sqlcontribution.EventId.Data = this.sqlorder.EventId.Data;
			card.sqlcontribution.ContributionDate.Data = DateTime.Now;
			card.AllowVoterSelection = true;
			card.sqlvoter = this.sqlorder.sqlvoter;				// to be released by contribution sqlcontribtion
			card.Prepare();
			card.ctlName	.Text = this.sqlorder.sqlvoter.GetFullName();
			card.ctlAddress	.Text = this.sqlorder.sqlvoter.sqladdressHome.GetDescription_AddressBlock();			
			// When the card creates the contribution, OnRecordCreated_Contribution links it to the
			// order and sets the paid and open amounts.
			card.RegisterRecordCreated( this.OnRecordCreated_Contribution );

		}
		else
		{
			card.RecordID = this.sqlorder.ContributionId.Data;
			// Deleting the linked contribution from the card calls OnRecordDeleted_Contribution,
			// which clears the link.
			card.RegisterRecordDeleted( this.OnRecordDeleted_Contribution );
		}

		// The dialog result only decides the early return; the finally frees the card's resources
		// on both paths.
		DialogResult dialogresult = card.LaunchAsModalDialog();
		try
		{
			if ( dialogresult != DialogResult.OK )
				return;
		}
		finally
		{
			card.FreeResources();
		}

	}
	
	/// <summary>
	/// Builds a printer-friendly HTML receipt for this order, appends one attendee ticket block per
	/// ticket row, and shows the result in a print-preview dialog. It returns 0 in every case.
	/// </summary>
	public async Task<int> OnClick_PrintOrder( object sender, System.EventArgs evArgs )
	{

		string strHtmlReceipt			= "Empty";
		string strHtmlTickets			= "";

		TrlCore_Web_Page_EventCompleteZReceiptHtml ReceiptHtml;
		ReceiptHtml						= new TrlCore_Web_Page_EventCompleteZReceiptHtml(this.context);
		ReceiptHtml.IsPrinterFriendly	= true;

		strHtmlReceipt					= ReceiptHtml.BuildHtmlIntro();
		strHtmlReceipt					+= ReceiptHtml.ReadByOrderId( null, this.sqlorder.OrderId.Data );

		string strWork = "";
		for ( int intRow = 0; intRow < ReceiptHtml.sqleventticket.dtable.Rows.Count; intRow++ )
		{
			ReceiptHtml.sqleventticket.GetData( intRow );
			strWork						= ReceiptHtml.BuildHtmlAttendeeTicketReceiptByRow();
			// Each ticket block is preceded by three line breaks and wrapped in its own printer
			// div; the whole set is then wrapped in one div.
			strHtmlTickets				+= "<br/><br/><br/>";
			strHtmlTickets				+= ReceiptHtml.WrapInDivForPrinter( strWork );
		}

		strHtmlReceipt					= strHtmlReceipt + "<div>" + strHtmlTickets + "</div>";

		ExtCore_Console.WriteLine( this.context, "FOUND Receipt! html=" + strHtmlReceipt );

		string strHtml					= ReceiptHtml.WrapInBodyForPrinter( strHtmlReceipt );

		TrlDesk_Card_PrintPreviewWebbrowser printdialog = new TrlDesk_Card_PrintPreviewWebbrowser( this.context, this, "Display/Print Sales Order", strHtml );

		// The preview is prepared asynchronously and awaited before the modal launch.
		await printdialog.PrepareAsync();

		printdialog.LaunchAsModalDialog();

		printdialog.FreeResources();

		return 0;
	}

	/// <summary>
	/// When a purchaser is already set, the link acts as Update. Otherwise a find-voter dialog
	/// picks a purchaser, whose id and names are copied into both the order and its joined voter
	/// table.
	/// </summary>
	public void OnClick_SelectPurchaser( object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs )
	{
		if ( this.sqlorder.sqlvoter.ContactId.Data != 0 )
		{
			this.OnClick_UpdatePurchaser(sender,linklabellinkclickedeventargs);
			return;
		}

		TrlDesk_Compact_FindVoter card;
		card = new TrlDesk_Compact_FindVoter(this.context,this);		
		card.LaunchAsModalDialog();
		try
		{
			if ( card.DialogResult == DialogResult.Cancel )
				return;

			this.sqlorder.VoterId			.Data = card.VoterID;
			this.sqlorder.sqlvoter.ContactId.Data = card.VoterID;
			this.sqlorder.sqlvoter.UserId.Data = card.sqlvoter.UserId.Data;	
			this.sqlorder.sqlvoter.LastName.Text = card.sqlvoter.LastName.Text;
			this.sqlorder.sqlvoter.FirstName.Text = card.sqlvoter.FirstName.Text;
			this.sqlorder.sqlvoter.MiddleName.Text = card.sqlvoter.MiddleName.Text;
			this.ctlPurchaser.Text			= card.sqlvoter.GetLastFirstMiddle();
			this.ctlPurchaser.Visible		= true;
			// For a new order the info box was created hidden. Showing it moves the link just
			// right of the box and renames it Update, matching the layout of an existing order.
			this.ctlPurchaserLink.Left		= this.ctlPurchaser.Right + 10;
			this.ctlPurchaserLink.Width		= 45;
			this.ctlPurchaserLink.Text		= "Update";

			// Marks the card as changed before the control buttons are re-evaluated.
			this.BoundControlsUpdated		= true;
			this.SetControlButtonsEnableState();
		}
		finally
		{
			card.FreeResources();
		}
	}
	
	/// <summary>
	/// Prepare runs before the launch so the name boxes exist and can be prefilled with the current
	/// purchaser's names.
	/// </summary>
	public void OnClick_UpdatePurchaser( object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs )
	{
		TrlDesk_Compact_FindVoter card;
		card = new TrlDesk_Compact_FindVoter(this.context,this);		
		card.Prepare();
		card.ctlLastName.Text			= this.sqlorder.sqlvoter.LastName.Text;
		card.ctlFirstName.Text			= this.sqlorder.sqlvoter.FirstName.Text;
		card.ctlMiddleName.Text			= this.sqlorder.sqlvoter.MiddleName.Text;
		card.LaunchAsModalDialog();
		try
		{

			if ( card.DialogResult == DialogResult.Cancel )
				return;

			this.sqlorder.VoterId			.Data = card.VoterID;
			this.sqlorder.sqlvoter.ContactId.Data = card.VoterID;
			this.sqlorder.sqlvoter.UserId.Data = card.sqlvoter.UserId.Data;	
			this.sqlorder.sqlvoter.LastName.Text = card.sqlvoter.LastName.Text;
			this.sqlorder.sqlvoter.FirstName.Text = card.sqlvoter.FirstName.Text;
			this.sqlorder.sqlvoter.MiddleName.Text = card.sqlvoter.MiddleName.Text;
			this.ctlPurchaser.Text			= card.sqlvoter.GetLastFirstMiddle();
			
			this.BoundControlsUpdated		= true;
			this.SetControlButtonsEnableState();

		}
		finally
		{
			card.FreeResources();
		}
	}
	
	/// <summary>
	/// Called by the order-line table. When the card has unsaved edits, it saves through the base
	/// ActionApply directly, so ActionApply_Copy into sqlordercaller does not run.
	/// </summary>
	public void OnEnsureSaved( )
	{
		if ( this.IsUpdated() )
			base.ActionApply();
	}
	

	/// <summary>
	/// When the paid box loses focus, recomputes AmountOpen as Amount minus AmountPaid; for
	/// example, 100 minus 40 gives 60. For an order without a linked contribution, a nonzero paid
	/// amount then disables the Payment button.
	/// </summary>
	public void OnLeave_AmountPaid( object sender, System.EventArgs evArgs )
	{
		ctlAmountOpen.AssignIfDifferent(ctlAmount.Data-ctlAmountPaid.Data);
		this.SetToolStripButtonStatus();
	}
	
	/// <summary>
	/// A failed validation returns Cancel and the line does not open. Otherwise the order is
	/// applied first, so the line works against a saved order.
	/// </summary>
	public ExtCore_DialogResult OnOpeningRecord_OrderLine( )
	{
	
		if ( this.Validate() != 0 ) // synonymous with exiting the grid record level
			return ExtCore_DialogResult.Cancel;
		
		// check that the order is updated before allowing launch by sub order though flagging 
		// as order has now been validated

		ActionApply();

		return ExtCore_DialogResult.OK;
		
	}
	
	/// <summary>
	/// Called when the contribution card creates a record. The table must be a contribution whose
	/// amount equals the order amount, or an exception is thrown. The contribution is then linked
	/// to the order, which is written on the caller's connection.
	/// </summary>
	public void OnRecordCreated_Contribution( ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm )
	{

		if ( !(sqltable is TrlCore_SqlTable_Contribution) )
			throw new ExtCore_Exception( );
			
		TrlCore_SqlTable_Contribution sqlcontribution = (TrlCore_SqlTable_Contribution)sqltable;		
		
		if ( sqlcontribution.Amount.Data != this.sqlorder.Amount.Data )
			throw new ExtCore_Exception( );	// amount mismatch
		
		this.sqlorder.ContributionId.Data = sqlcontribution.ContributionId.Data;
		this.sqlorder.AmountPaid.Data = sqlcontribution.Amount.Data;
		// Because the amounts are equal, AmountOpen comes out as 0; for example, an amount of 75
		// with 75 paid leaves 0.
		this.sqlorder.AmountOpen.Data = this.sqlorder.Amount.Data - this.sqlorder.AmountPaid.Data;
		this.sqlorder.SqlUpdate(sqlconn,this.sqlorder.OrderId.Data);
		// The write above already stored these values, so the flags are reset and the boxes marked
		// unmodified, leaving the card without pending edits.
		this.sqlorder.ResetModifiedFlags();
			
		this.ctlAmountPaid.Data = this.sqlorder.AmountPaid.Data;
		this.ctlAmountOpen.Data = this.sqlorder.AmountOpen.Data;
		this.ctlAmountPaid.Modified = false;
		this.ctlAmountOpen.Modified = false;
		this.IndicateUpdateNotOccurred();			

		// Paid is locked while a contribution is linked, as PrepareControls does for linked
		// orders.
		this.ctlAmountPaid.ReadOnly = true;
		
		this.SetToolStripButtonStatus();

	}

	public void OnRecordCreated_OrderLine( ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm )
	{
		this.pageOrderLine.DrawTabItemIfNeeded();	// line may be free form filled, no product selected
		this.pageTicket.DrawTabItemIfNeeded();
	}
	
	/// <summary>
	/// Only the card's own line table is accepted. The ticket rows are pruned only for a line whose
	/// product type is 49188.
	/// </summary>
	public void OnRecordDeleted_Before_OrderLine( ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm )
	{
		if ( sqltable != this.sqlorderline )
		{
			throw new ExtCore_Exception();
		}
			
		if ( this.sqlorderline.sqlproduct.ProductTypeId.Data == 49188 )
		{
			// after event order line deleted from database, also delete event ticket table records
			// from the loaded table rows (as deleted from database via automatic cascading delete)
			
			for ( int i = this.sqleventticket.dtable.Rows.Count-1; i >= 0; i-- )
			{
				// The loop walks backwards so that deleting the current row does not shift the
				// rows still to be visited. Rows for which GetData returns nonzero are skipped.
				int intRowCount = this.sqleventticket.GetData(i);
				if ( intRowCount != 0 )
					continue;
				if ( this.sqleventticket.OrderLineId.Data != this.sqlorderline.OrderLineId.Data )
					continue;
				this.sqleventticket.DeleteCurrentDataRow();
			}
			
			// Refreshes the ticket grid from the pruned table.
			this.gridunitticketforordercard.PrepareSummaryGrid_Refresh();

		}
	}

	/// <summary>
	/// Clears the contribution link, sets paid to 0 and open to the full amount, and resets the
	/// flags. Nothing is written to the database here.
	/// </summary>
	public void OnRecordDeleted_Contribution( ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm )
	{		

		if ( !(sqltable is TrlCore_SqlTable_Contribution) )
			throw new ExtCore_Exception( );
		
		this.sqlorder.ContributionId.AssignNullIfZero(0);
		this.sqlorder.AmountPaid.Data = 0;
		this.sqlorder.AmountOpen.Data = this.sqlorder.Amount.Data;
		this.sqlorder.ResetModifiedFlags();
		
		this.ctlAmountPaid.Data = this.sqlorder.AmountPaid.Data;
		this.ctlAmountOpen.Data = this.sqlorder.AmountOpen.Data;
		this.ctlAmountPaid.Modified = false;
		this.ctlAmountOpen.Modified = false;
		this.IndicateUpdateNotOccurred();			

		// Paid becomes editable again now that no contribution is linked.
		this.ctlAmountPaid.ReadOnly = false;
		
		this.SetToolStripButtonStatus();

	}
	
	public void OnRecordDeleted_OrderLine( ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm )
	{
		// Do not refresh the grid unit from the database.
		// deleted order line contains the order's last order line record only

		if ( sqltable != this.sqlorderline )
		{
			throw new ExtCore_Exception();
		}

		// refund (billback) the sales order, and update the order totals

		sqlorder.Amount.Data = this.sqlorderline.GetLoadedTotal(sqlorderline.Extension);
		sqlorder.AmountOpen.Data = sqlorder.Amount.Data - this.sqlorder.AmountPaid.Data;
		this.sqlorder.SqlUpdate(sqlconn,this.sqlorder.OrderId.Data);

		this.ctlAmount.Data = this.sqlorder.Amount.Data;
		this.ctlAmountOpen.Data = this.sqlorder.AmountOpen.Data;

		this.SetToolStripButtonStatus();

		this.pageOrderLine.DrawTabItemIfNeeded();	// line may be free form filled, no product selected
		this.pageTicket.DrawTabItemIfNeeded();

	}
	
	/// <summary>
	/// Returns true when validation fails and false after applying, the reverse of a success flag.
	/// </summary>
	public bool OnSaveOnNew()
	{
		if ( this.Validate() != 0 ) // synonymous with exiting the grid record level
			return true;		
		ActionApply();
		return false;
	}
	
	/// <summary>
	/// Index -1 means no selection, as while items are cleared. Picking "(refresh list)", whose id
	/// is -1, forces a reload of the global event list, refills the combo and selects "(none)"
	/// again.
	/// </summary>
	public void OnSelectedIndexChanged_Event( object sender, System.EventArgs evArgs )
	{
		if ( this.ctlEvent.SelectedIndex == -1 )
			return;	
		
		// Cause all events into the ctlEvent control LoadEvents() without caching

		if ( this.ctlEvent.GetId() == -1 )
		{
			// Items are cleared first because LoadEvents appends to the list.
			this.ctlEvent.Items.Clear();
			this.context.global.GetEvents( true );
			this.LoadEvents();
			this.ctlEvent.SelectedIndex = 0;
		
			ExtCore_Util.DisplayResult( this.context, this, "The events list has been refreshed." );
		}
	}
	

	public void OnSelectedIndexChanged_OrderStatus( object sender, System.EventArgs evArgs )
	{
		// adjust the legends and the state of the DateOrdered property and the OrderLine bands
	
		int intOrderStatusId = this.ctlOrderStatus.GetId();
	
		this.SetEnableEditStatus(intOrderStatusId);
	}


	/// <summary>
	/// Runs after each update of the lines table. AmountBeforeDiscount is the sum of the loaded
	/// lines' Extension, Amount subtracts the discount and adds the buyer-opted fee, and AmountOpen
	/// is Amount minus AmountPaid. For example, 120 minus 20 plus 3 gives 103, and with 50 paid, 53
	/// is open. The order is written on the same connection and its flags are reset.
	/// </summary>
	public void OnTableUpdated_OrderLines( ExtCore_SqlConn sqlconn )
	{
		this.sqlorder.AmountBeforeDiscount.Data = this.sqlorderline.GetLoadedTotal(this.sqlorderline.Extension);
		this.sqlorder.Amount.Data = this.sqlorder.AmountBeforeDiscount.Data - this.sqlorder.Discount.Data + this.sqlorder.AmountBuyerOptedGatewayFee.Data;
		this.sqlorder.AmountOpen.Data = this.sqlorder.Amount.Data - this.sqlorder.AmountPaid.Data;
		this.sqlorder.SqlUpdate(sqlconn,this.sqlorder.OrderId.Data);
		this.sqlorder.ResetModifiedFlags();
		// refresh the edit group controls

		this.ctlAmount.AssignWithoutFiringEvents(this.sqlorder.Amount.Data);
		this.ctlAmountOpen.AssignWithoutFiringEvents(this.sqlorder.AmountOpen.Data);
		this.ctlAmountBeforeDiscount.AssignWithoutFiringEvents(this.sqlorder.AmountBeforeDiscount.Data);

		this.SetToolStripButtonStatus();
	}
	
	public override void PrepareAfterLaunch()
	{
		// ungroups may be attached, but wait for 1st draw, so as to have sizes for rows
		// prior to invoking PrepareSummaryGrid_Size_Static
        ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static( this.gridunitorderlineforordercard );
        ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static( this.gridunitticketforordercard );
	}

	/// <summary>
	/// Lays out three columns bound to sqlorder (order details, amounts, buyer comment), then sets
	/// read-only states, loads the combos and builds the two tabs. It relies on Read having created
	/// sqlorderline and sqleventticket.
	/// </summary>
	protected override void PrepareControls( ExtDesk_Panel panel, ExtDesk_Layout layout )
	{

		// title
		
		this.SetTitle();
		
		// layout frame setup
	
		if ( !this.context.global.AllowUpdate_Voter )
			layout.DisplayOnly = true;
		layout.EventHandler_Activity = new EventHandler( this.ActionActivity );

		// first 
		
		layout.OpenColumn();

		this.ctlDateOrdered = layout.CreateDateTimePicker("Date Ordered",120,this.sqlorder.OrderDate);
		this.ctlDateOrdered.ShowCheckBox = false;
		
		// A new order is dated today. An existing order's date stays editable only in status
		// 49655, the same status that enables the grids.
		if ( this.CreateNewFlag )
			this.sqlorder.OrderDate.Data = DateTime.Now.Date;
		else
		{
			if ( this.sqlorder.OrderStatusId.Data != 49655 ) 
				this.ctlDateOrdered.ReadOnly = true;
		}
		
		// The Purchaser label becomes a link to the voter card only when a purchaser exists.
		if ( this.sqlorder.sqlvoter.ContactId.Data == 0 )
			layout.CreateLabel("Purchaser");
		else
			layout.CreateLinkLabel("Purchaser",this.OnClick_OpenPurchaser);
		
		// There are three purchaser layouts. From a voter card the box is fixed. For a new order
		// the box is hidden and a Select Purchaser link is shown. For an existing order an Update
		// link appears only while the order has no lines and no tickets; otherwise a wider box is
		// shown with no link.
		if ( this.InvokedFromVoterCard )
		{
			this.ctlPurchaser = layout.CreateInfoBox(null,200,225,false);
			if ( this.CreateNewFlag )
			{
				this.ctlPurchaser.Text = this.sqlvotercaller.GetLastFirstMiddle();		
				this.sqlorder.VoterId.Data = this.sqlvotercaller.ContactId.Data;
				// The caller's voter values are copied into the joined voter table, so the title
				// and the payment checks see the purchaser before any save.
				this.sqlorder.sqlvoter.CopySelected(this.sqlvotercaller,true,true);
			}
			else
				this.ctlPurchaser.Text = this.sqlorder.sqlvoter.GetLastFirstMiddle();		
		}
		else
		{

			if ( this.CreateNewFlag ) {
				this.ctlPurchaser = layout.CreateInfoBox(null,200,225,false);
				this.ctlPurchaser.Visible = false;
				layout.x = this.ctlPurchaser.Left;
				this.ctlPurchaserLink = layout.CreateLinkLabel("Select Purchaser",200,this.OnClick_SelectPurchaser);
			}
			else
			{
				if	(
						this.sqlorderline.dtable.Rows.Count == 0
					&&	this.sqleventticket.dtable.Rows.Count == 0
					)
				{
					this.ctlPurchaser = layout.CreateInfoBox(null,200,225,false);
					this.ctlPurchaser.Text = this.sqlorder.sqlvoter.GetLastFirstMiddle();
					layout.x += 5;
					this.ctlPurchaserLink = layout.CreateLinkLabel("Update",45,OnClick_UpdatePurchaser);
				}
				else
				{
					this.ctlPurchaser = layout.CreateInfoBox(null,250,225,false);
					this.ctlPurchaser.Text = this.sqlorder.sqlvoter.GetLastFirstMiddle();
				}
			}
		}
	
		layout.NewLine();
		
		this.ctlEvent = layout.CreateComboBox("Event Name",250,225,this.sqlorder.EventId);
		
		this.ctlPaymentType = layout.CreateComboBox("Payment Type",250,225,this.sqlorder.PaymentTypeId);

		layout.y += 3;

		this.ctlOrderStatus = layout.CreateComboBox("Order Status",100,255,this.sqlorder.OrderStatusId);
		
		layout.CloseColumn();

		// second
		
		layout.OpenColumn();

		// The amounts column uses a wider label width, which is restored to the default
		// afterwards.
		layout.intLabelWidth = 145;

		// Every amount box here is read-only except AmountPaid, which the checks below may still
		// lock.
		this.ctlAmountBeforeDiscount = layout.CreateDecimalBox("Order Before Discount",75,this.sqlorder.AmountBeforeDiscount);
		this.ctlAmountBeforeDiscount.ReadOnly = true;
		
		this.ctlDiscount = layout.CreateDecimalBox("Discount",75,this.sqlorder.Discount);
		this.ctlDiscount.ReadOnly = true;

		this.ctlBuyerOptedMerchantFee = layout.CreateDecimalBox("Buyer Opted Merchant Fee",75,this.sqlorder.AmountBuyerOptedGatewayFee);
		this.ctlBuyerOptedMerchantFee.ReadOnly = true;

		layout.y += 3;

		this.ctlAmount = layout.CreateDecimalBox("Net Total + Fees",75,this.sqlorder.Amount);
		this.ctlAmount.ReadOnly = true;

		layout.y += 3;
		
		this.ctlAmountPaid = layout.CreateDecimalBox("Amount Paid",75,this.sqlorder.AmountPaid);
		this.ctlAmountOpen = layout.CreateDecimalBox("Amount Open",75,this.sqlorder.AmountOpen);
		this.ctlAmountOpen.ReadOnly = true;

		layout.intLabelWidth = layout.intLabelWidthDefault;

		layout.CloseColumn();

		// notes column
		
		layout.OpenColumn();
		ExtDesk_GroupBox groupbox = layout.OpenGroup("Buyer Comment");
		this.ctlBuyerComment = layout.CreateRichTextBox(180,80,this.sqlorder.BuyerComment);
		layout.CloseGroup();
		groupbox.HeaderOnly = true;

		layout.CloseColumn();

		// amount paid state by payment type category and contribution link

		if ( !this.CreateNewFlag )
		{
			// For an existing order whose payment type has category 49518 or 49517, paid and open
			// are locked. A linked contribution also locks paid.
			if	(	this.sqlorder.sqlpaymenttype.Category.Data == 49518
				||	this.sqlorder.sqlpaymenttype.Category.Data == 49517
				)
			{
				this.ctlAmountPaid.ReadOnly = true;
				this.ctlAmountOpen.ReadOnly = true;
			}
			if ( this.sqlorder.ContributionId.Data != 0 )
				this.ctlAmountPaid.ReadOnly = true;
		}

		// event
		
		this.LoadEvents();
		// The handler is registered after LoadEvents, so filling the combo does not run the
		// refresh logic.
		this.ctlEvent.RegisterSelectedIndexChanged(this.OnSelectedIndexChanged_Event);
		this.ctlEvent.AutoSizeDropDownWidth();
		
		// amount paid
		
		this.ctlAmountPaid.RegisterLeave(this.OnLeave_AmountPaid);
		
		// The preset event is applied after LoadEvents, which has already selected "(none)".
		if ( this.CreateNewFlag )
		{
			if ( this.InitialEventId != 0 )
				this.sqlorder.EventId.Data = this.InitialEventId;
		}
			
		if ( this.InvokedFromEventCard )
			this.ctlEvent.ReadOnly = true;
			
		// Once an order has lines or tickets its event is fixed, as it is when the card is opened
		// from an event card.
		if		(	this.sqlorderline		.dtable.Rows.Count != 0
				||	this.sqleventticket		.dtable.Rows.Count != 0
				)
			this.ctlEvent.ReadOnly = true;
		
		this.LoadPaymentTypes();
		if ( !this.CreateNewFlag )
		{
			this.ctlPaymentType.ReadOnly = true;	// products are allowed, payments types like credit card not
			
		}

		// Order statuses come from the global table and are loaded before a new order's default
		// status is set.
		TrlCore_SqlTable_OrderStatus sqlorderstatus = this.context.global.sqlorderstatus;
		this.ctlOrderStatus.LoadSqlTable(sqlorderstatus,sqlorderstatus.OrderStatus,sqlorderstatus.OrderStatusId);
		
		// A new order starts in status 49655, the status in which SetEnableEditStatus enables the
		// grids.
		if ( this.CreateNewFlag )
			this.sqlorder.OrderStatusId.Data = 49655;

		// pages

		this.CreatePage_OrderLines();

		this.CreatePage_Tickets();

		// The edit state is applied after both pages exist, since it changes both grid units.
		this.SetEnableEditStatus(this.sqlorder.OrderStatusId.Data);

		this.SetToolStripButtonStatus();
		
		// process multi set and event handling in order

		this.ctlOrderStatus.RegisterSelectedIndexChanged(this.OnSelectedIndexChanged_OrderStatus);

    }
    
	/// <summary>
	/// Adds the Display/Print Order entry, which runs OnClick_PrintOrder, to the File menu enabled
	/// in the constructor.
	/// </summary>
	public override void PrepareMenu_File( ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi )
	{
		menufile.Add("Display/Print Order","Display/Print Order",ExtDesk_Icon.print_preview16,this.OnClick_PrintOrder);
	}

	/// <summary>
	/// The button is kept in ctlPayment so SetToolStripButtonStatus can enable or disable it.
	/// </summary>
	public override void PrepareToolStrip_User( ExtDesk_ToolStrip toolstrip )
	{
		this.ctlPayment				= toolstrip.AddButton("Payment","Enter, update, or delete order payment",ExtDesk_Icon.currency_dollar16,this.OnClick_Payment);
	}
	
	/// <summary>
	/// Always builds the two grid units and wires their tables to this card. Id 0 then returns 0
	/// without reading, which is the new-order case. Any other id reads the order, its lines and
	/// its tickets, and returns 1 if the order is missing.
	/// </summary>
	public override int Read( int intOrderId )
	{
	
		// Instance the available product datagrid unit
	
		this.gridunitorderlineforordercard = new TrlDesk_DataGridUnit_OrderLine_ForOrderCard(this.context);
		this.gridunitorderlineforordercard.LocationId = 51509;
		this.gridunitorderlineforordercard.Prepare();

		this.sqlorderline = this.gridunitorderlineforordercard.sqlorderline;
			this.sqlorderline.panelformOwner_Actual = this; // for message positioning specified in base
			this.sqlorderline.sqlorderOwner = this.sqlorder;

		// Instance the available event quantity datagrid unit
	
		this.gridunitticketforordercard = new TrlDesk_DataGridUnit_Ticket_ForOrderCard(this.context);
		this.gridunitticketforordercard.LocationId = 51510;
		this.gridunitticketforordercard.Prepare();

		this.sqleventticket = this.gridunitticketforordercard.sqleventticket;
			
		this.sqleventticket.panelformOwner_Actual = this; // for message positioning specified in base
		
		// connect linked datagrid units (for unit summary reports)
		
		this.gridunitorderlineforordercard.gridTicket = this.gridunitticketforordercard;
		
		this.sqlorderline.sqleventticket = this.sqleventticket;	// wired for sqlorderline.SqlDelete

		// read logic
				
		if ( intOrderId == 0 )
			return 0;

		// The three reads form one group and share the same order id parameter.
		this.SqlGroupOpen();

		ExtCore_SqlParm parm = this.SqlGroupAddParm_Integer(intOrderId);
		this.SqlGroupRead(this.sqlorder,this.sqlorder.SelectID_New(parm));
		this.SqlGroupRead(this.sqlorderline,this.sqlorderline.SelectRowsForOrder(parm));
		this.SqlGroupRead(this.sqleventticket,this.sqleventticket.SelectRowsForOrder(parm));
		
		this.SqlGroupClose();
		
		// Stays 0, so a successful read returns 0.
		int intRowCount = 0;

		if ( this.sqlorder.dtable.Rows.Count == 0 )
		{
			MessageBox.Show("Order number "+this.sqlorder.RecordID.ToString()+" not found.");
			return 1;
		}

		this.sqlorder.RecordID				= this.sqlorder.OrderId.Data;	// required to refresh

		// A row whose id differs from the requested one raises an exception.
		if ( this.sqlorder.OrderId.Data != intOrderId )
			throw new ExtCore_Exception("id mismatch");

		// return

		return intRowCount;
		
	}

	/// <summary>
	/// Both grids follow the order-line grid. If that grid is read-only, both are disabled;
	/// otherwise both are editable only in status 49655.
	/// </summary>
	public void SetEnableEditStatus( int intOrderStatusId )
	{
	
		if ( this.gridunitorderlineforordercard.ReadOnly )
		{

			this.gridunitorderlineforordercard.DisableEdit();
			this.gridunitticketforordercard.DisableEdit();

		}
		else
		{

			if ( intOrderStatusId == 49655 )
			{
				this.gridunitorderlineforordercard.EnableEdit();
				this.gridunitticketforordercard.EnableEdit();
			}
			else
			{
				this.gridunitorderlineforordercard.DisableEdit();
				this.gridunitticketforordercard.DisableEdit();
			}

		}

	}

	/// <summary>
	/// A new order is titled "Create new order"; any other order reads "Order ", then its id, " - "
	/// and the name from GetLastFirst. The form container and the tree node, when present, get the
	/// same text.
	/// </summary>
	public override void SetTitle()
	{
		if ( this.CreateNewFlag )
			this.Text = "Create new order";
		else
			this.Text = "Order " + this.sqlorder.OrderId.Data.ToString() + " - " +
			this.sqlorder.sqlvoter.GetLastFirst();
		if ( this.formContainer != null )
			this.formContainer.Text = this.Text;
		if ( this.WindowTreeNode != null )
			this.WindowTreeNode.Text = this.Text;
	}

	/// <summary>
	/// For a new order Payment is enabled, since OnClick_Payment saves first. For an existing order
	/// it is enabled when a contribution is linked, or when none is linked and AmountPaid is 0. It
	/// is disabled when nothing is linked and paid is nonzero or the paid box is missing. Delete,
	/// when its button exists, is disabled for a new order and enabled otherwise.
	/// </summary>
	public override void SetToolStripButtonStatus()
	{
		bool enabled = false;
		
		// enable payment after order created
		
		if ( this.CreateNewFlag )
		{
			this.ctlPayment.Enabled = true;
		}
		else
		{
			if ( this.sqlorder.ContributionId.Data == 0 )
			{
				// if not paid, then OK to manage payment
				if ( this.ctlAmountPaid == null ) // was not established due to prior test for Contribution link
					this.ctlPayment.Enabled = false;
				else
				{
					if ( this.ctlAmountPaid.Data == 0 )
						this.ctlPayment.Enabled = true;
					else
						this.ctlPayment.Enabled = false;
				}
			}
			else
				this.ctlPayment.Enabled = true;
		}
		
		// process standard buttons
		
		if ( this.StripButton_Delete != null )
		{
			if ( this.CreateNewFlag )
				this.DisableDeleteButton();
			else
			{
				enabled = true;
				this.StripButton_Delete.Enabled = enabled;
			}
		}
	}
	
	/// <summary>
	/// After an update that changed EventId, the joined event columns are brought in line: the id
	/// is copied, and the name is cleared for 0 or otherwise taken from the combo text.
	/// </summary>
	public override void Update_After(ExtCore_SqlConn sqlconn)
	{
		if ( this.sqlorder.EventId.Modified )
		{
			this.sqlorder.sqlevent.EventId.AssignIfDifferent(this.sqlorder.EventId.Data);
			if ( this.sqlorder.EventId.Data == 0 ) 
				this.sqlorder.sqlevent.EventName.AssignIfDifferent("");
			else
				this.sqlorder.sqlevent.EventName.AssignIfDifferent(this.ctlEvent.Text);
		}	
	}
	
	/// <summary>
	/// A purchaser is the only requirement. Without one, an error is shown and 1 is returned, which
	/// OnSaveOnNew and OnOpeningRecord_OrderLine treat as failure.
	/// </summary>
	public override int Validate()
	{

		// purchaser
		if ( this.sqlorder.VoterId.Data == 0 )
		{
			ExtDesk_Util.DisplayError(this,"Please select the purchasing party.");
			return 1;
		}
		return 0;
	}
	
	public override void VerifyParameters()
	{
	}
}}
