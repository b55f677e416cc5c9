/*
 * Shows sales order lines in an editable grid, one row per line, with its order, purchaser,
 * status, product and event beside it. All of these tables are reached through one order-line
 * table and its joins. The constructor sets the panel options and takes references to the joined
 * sub-tables. SetHeading and SetSqlSelect then build the grid columns and the query columns from
 * those references. The File menu opens two modal reconcile dialogs, and each is handed this panel
 * and the shared order-line table.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using ExtCore;

namespace TrlDeskNet
{
	public class TrlDesk_List_OrderLine : TrlDesk_Panel_List
	{
		/// <summary>
		/// These three are not separate queries but the joined sub-tables owned by sqlorderline, so
		/// their columns belong to the same load.
		/// </summary>
		TrlCore_SqlTable_Product sqlnotion { get; set; }
		TrlCore_SqlTable_Order sqlorder { get; set; }
		TrlCore_SqlTable_Voter sqlvoter { get; set; }
		public TrlCore_SqlTable_OrderLine sqlorderline { get; set; }

		public TrlDesk_List_OrderLine(TrlCore_Context context) : base(context)
		{
			// Mandatory
			this.EnableMenuFile = true;
			this.EnableMenuFileInternal = true;
			this.ShowIncludeColumn = true;
			// The grid starts empty when the panel opens and is filled only when a load is asked
			// for later.
			this.LoadDataGridAtStartup = false;
			this.ShowNewButton = false;
			this.ShowSummary_All = true;
			this.AllowExport = context.global.AllowExport;
			this.AllowEdit = true;
			// Mandatory

			this.sqlorderline = new TrlCore_SqlTable_OrderLine(context);
			// The joins are set up before the sub-table references below are taken, so SetHeading
			// and SetSqlSelect can mix order, purchaser, product and event columns in one query.
			this.sqlorderline.JoinSearchTables();
			this.sqlorder = this.sqlorderline.sqlorder;
			this.sqlvoter = this.sqlorderline.sqlorder.sqlvoter;
			this.sqlnotion = this.sqlorderline.sqlproduct;

			// Links are turned on for the event and purchaser tables, whose columns SetHeading
			// creates as link columns.
			this.sqlorder.sqlevent.LinksEnabled = true;
			this.sqlvoter.LinksEnabled = true;

			// Mandatory
			this.sqltable = sqlorderline;
			this.TreeNodeImage = ExtDesk_Icon.pricelist16;
			this.LaunchTitle = context.global.VoterTitle + " Sales Order Lines";
			this.LaunchProgressMessage = "Preparing sales order lines list...";
			// Mandatory
		}

		public static void Launch(object sender, System.EventArgs eventargs)
		{
			// The sender supplies the context and becomes the creating form, so it has to be an
			// ExtDesk_Form or the cast throws InvalidCastException.
			TrlCore_Context context = (TrlCore_Context)ExtDesk_Object_ExtensionMethods.GetContext(sender);
			ExtDesk_Panel panel = new TrlDesk_List_OrderLine(context);
			panel.formCreator = (ExtDesk_Form)sender;
			panel.LaunchAsMDIForm(true);
		}

		public void OnClickReconcileMembershipPeriods(object sender, System.EventArgs eventargs)
		{
			// Modal: the call blocks until the dialog closes, and only then are its resources
			// freed.
			TrlDesk_Compact_ReconcileMembershipPeriods panel = new TrlDesk_Compact_ReconcileMembershipPeriods(this.context, this, sqlorderline);
			panel.LaunchAsModalDialog();
			panel.FreeResources();
		}

		public void OnClickSetClearMembershipReconciledFlag(object sender, System.EventArgs eventargs)
		{
			TrlDesk_Compact_SetMembershipReconFlagOrd panel = new TrlDesk_Compact_SetMembershipReconFlagOrd(this.context, this, sqlorderline);
			panel.LaunchAsModalDialog();
			panel.FreeResources();
		}

		public void OnClickSetStatus_Filled(object sender, System.EventArgs eventargs)
		{
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			this.SetWindowTitle("Sales Order Lines");
		}

		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}

		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
			MenuButton_File.Add( "Print Preview...", new System.EventHandler( OnClickPrintPreview ) );
			MenuButton_File.Add( "Print...", new System.EventHandler( OnClickPrint ) );
			MenuButton_File.CreateDivider();
			MenuButton_File.Add( "Reconcile Membership Periods...", new System.EventHandler( OnClickReconcileMembershipPeriods ) );
			MenuButton_File.Add( "Set/Clear Membership Period Reconciled Flag...", new System.EventHandler( OnClickSetClearMembershipReconciledFlag ) );
			if( this.context.global.Developer )
			{
			}
		}

		public override void SetHeading()
		{
			// The grid is made writable so the two decimal quantity columns below can be edited in
			// place.
			this.DataGridUnit.ReadOnly = false;
			this.DeleteAllColumns();
			this.CreateIncludeColumn();
			this.CreateTextBoxColumn( this.sqlorderline.OrderLineId, "Order Line ID", 50 );
			this.CreateLinkColumn( this.sqlorder.OrderId, "Order ID", 50 );
			this.CreateTextBoxColumn_Date( this.sqlorder.OrderDate, "Order Date" );
			this.CreateLinkColumn( this.sqlvoter.ContactId, "Purchaser " + this.context.global.VoterTitle + " ID", 0 );
			this.CreateLinkColumn( this.sqlvoter.LastName, "Purchaser Last Name", 80 );
			this.CreateLinkColumn( this.sqlvoter.FirstName, "Purchaser First Name", 80 );
			this.CreateLinkColumn( this.sqlvoter.MiddleName, "MI", 25 );
			this.CreateTextBoxColumn( this.sqlorder.sqlorderstatus.OrderStatusId, "Order Status ID", 0 );
			this.CreateTextBoxColumn( this.sqlorder.sqlorderstatus.OrderStatus, "Order Status", 60 );
			this.CreateTextBoxColumn( this.sqlnotion.ProductId, "Product ID", 0 );
			this.CreateTextBoxColumn( this.sqlnotion.sqlproducttype.Description, "Type", 70 );
			this.CreateTextBoxColumn( this.sqlnotion.Description, "Product", 120 );
			this.CreateTextBoxColumn_Format0( this.sqlorderline.QuantityOrdered, "Quantity Ordered", 60 );
			// Each ActivateSummary_Total follows the column it totals, so Unit Price, which is not
			// followed by a call, gets no summary total.
			this.ActivateSummary_Total();
			this.CreateTextBoxColumn_Format2( this.sqlorderline.UnitPrice, "Unit Price", 60 );
			this.CreateTextBoxColumn_Format2( this.sqlorderline.Extension, "Extension", 60 );
			this.ActivateSummary_Total();
			this.CreateDecimalColumn( this.sqlorderline.QuantityShipped, "Quantity Shipped", 60 );
			// Edits to the decimal column just created are registered for change handling, and the
			// same is done for Quantity Open.
			this.RegisterDecimalChanged();
			this.ActivateSummary_Total();
			this.CreateDecimalColumn( this.sqlorderline.QuantityOpen, "Quantity Open", 60 );
			this.RegisterDecimalChanged();
			this.ActivateSummary_Total();
			this.CreateLinkColumn( this.sqlorder.sqlevent.EventId, "Event ID", 1 );
			this.CreateLinkColumn( this.sqlorder.sqlevent.EventName, "Event Name", 150 );
			this.CreateTextBoxColumn( this.sqlorderline.Note, "Note", 200 );
		}

		public override void SetSqlSelect()
		{
			// The select list is cleared first so that calling this again does not add the same
			// columns twice.
			this.SelectClear();
			this.SelectColumn( this.sqlorderline.Include );
			this.SelectColumn( this.sqlorderline.OrderLineId );
			this.SelectColumn( this.sqlorderline.ProductId );
			this.SelectColumn( this.sqlorderline.QuantityOrdered );
			this.SelectColumn( this.sqlorderline.QuantityShipped );
			this.SelectColumn( this.sqlorderline.QuantityOpen );
			this.SelectColumn( this.sqlorderline.UnitPrice );
			this.SelectColumn( this.sqlorderline.Extension );
			this.SelectColumn( this.sqlorderline.Note );
			this.SelectColumn( this.sqlorder.OrderId );
			this.SelectColumn( this.sqlorder.OrderDate );
			this.SelectColumn( this.sqlorder.sqlorderstatus.OrderStatusId );
			this.SelectColumn( this.sqlorder.sqlorderstatus.OrderStatus );
			// The payment type columns are loaded even though SetHeading gives them no grid
			// column.
			this.SelectColumn( this.sqlorder.sqlpaymenttype.PaymentTypeId );
			this.SelectColumn( this.sqlorder.sqlpaymenttype.Description );
			this.SelectColumn( this.sqlnotion.ProductId );
			this.SelectColumn( this.sqlnotion.Description );
			this.SelectColumn( this.sqlnotion.sqlproducttype.Description );
			this.SelectColumn( this.sqlorder.sqlevent.EventId );
			this.SelectColumn( this.sqlorder.sqlevent.EventName );
			this.SelectColumn( this.sqlvoter.ContactId );
			this.SelectColumn( this.sqlvoter.FirstName );
			this.SelectColumn( this.sqlvoter.LastName );
			this.SelectColumn( this.sqlvoter.MiddleName );
		}
	}
}
