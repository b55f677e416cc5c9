/*
 * Edits one ticket type of an event, held as an event-product link row joined to its product row.
 * The constructor builds the joined column list, and PrepareControls binds the controls to product
 * columns, showing capacity fields only when the owning event has no venue chart. When a new
 * record is saved, Insert_Before inserts the product row on the save connection and points the
 * link row at it. When an existing one is saved, Update_Before copies the event and venue chart
 * and Update_After writes any product changes. Delete refuses if order lines or legacy voter
 * notion rows use the product, otherwise it removes the rows in one audited transaction.
 */
using System;
using ExtCore;
using ExtDeskNet;
using System.Data;
using System.Windows.Forms;

using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Card_EventProduct_Ticket : TrlDesk_Panel_Card
	{
		public ExtDesk_CheckBox ctlAllowGlobalProductUpdate;
		public ExtDesk_CheckBox ctlPrivateDoNotShowOnWeb;
		public ExtDesk_ComboBox ctlProductType;
		public ExtDesk_ComboBox ctlPriceLevel;

		private ExtDesk_CheckedListPanel ctlTicketTypes;
		public ExtDesk_DecimalBox ctlUnitPrice;
		private ExtDesk_GroupBox GroupboxEventSpecific;
		private ExtDesk_GroupBox GroupboxSelectExisting;
		public ExtDesk_IntegerBox ctlCapacity;
		public ExtDesk_IntegerBox ctlMaxOrderQuantity;
		public ExtDesk_IntegerBox ctlSequence;
		public ExtDesk_RadioButton ctlEventSpecific;
		public ExtDesk_RadioButton ctlSelectExisting;
		public ExtDesk_TextBox ctlDescription;
		
		/// <summary>
		/// Owning event, read for its EventId and VenueChartId when controls are built and on every
		/// save, so the creator must set it before the card is shown.
		/// </summary>
		public TrlCore_SqlTable_Event sqleventowner;
		public TrlCore_SqlTable_VenuePriceLevel sqlvenuepricelevel;
		public TrlCore_SqlTable_EventProduct sqleventproduct;
		public TrlCore_SqlTable_EventProduct sqleventproductcaller;
		public TrlCore_SqlTable_Product sqlproduct;
		public TrlCore_SqlTable_Product sqlproductLoad;


		/// <summary>
		/// Creator
		/// </summary>
		/// <param name="context">Process context</param>
		/// <param name="objCreator">Form or object instantiating the dialog</param>

		public TrlDesk_Card_EventProduct_Ticket(TrlCore_Context context, object objCreator)
		: base(context, objCreator)
		{
			//
			// Basic variables for floating forms
			//

			WindowId = 52035;
			WindowPreferenceVersion = 1;
			ShowSaveButton = false;
			ShowDeleteButton = true;


			//
			// Standard nomenclature for database access
			//

			sqleventproduct = new TrlCore_SqlTable_EventProduct(context);
			sqleventproduct.SelectColumn(sqleventproduct.EventId);
			sqleventproduct.SelectColumn(sqleventproduct.EventProductId);
			sqleventproduct.SelectColumn(sqleventproduct.ProductId);
			sqleventproduct.SelectColumn(sqleventproduct.Sequence);

			// Keeps the joined product table so the title, price levels and delete checks can read
			// the product fields directly.
			sqlproduct = sqleventproduct.Join_Product();
			sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.EventId);
			sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.ProductId);
			sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.PrivateDoNotShowOnWeb);
			sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.ConsiderCompleteWhenOrdered);
			sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.VenueChartId);
			sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.VenuePriceLevelId);
			sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.ProductTypeId);
			sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.Description);
			sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.Capacity);
			sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.MaxOrderQuantity);
			sqleventproduct.SelectColumn(sqleventproduct.sqlproduct.UnitPrice);
			
			// The base card loads and saves through the link table, so product-row writes are done
			// by hand in Insert_Before and Update_After.
			sqltable = sqleventproduct;
		}


		/// <summary>
		/// Action - Save
		/// </summary>

		public override void ActionApply()
		{
			//
			// Apply and edit completed.  Proceed with save  
			//

			if (CreateNewFlag == false)
			{
				base.ActionApply();
			}
			else
			{
				base.ActionApply();
			}
		}


		/// <summary>
		/// Delete record
		/// </summary>

		public override void ActionDelete()
		{
			//
			// Verify
			//

			DialogResult result = ExtDesk_MessageBox.VerifyIntent(this, "Event notion record will be deleted.  Do you wish to proceed?");
			// Anything other than OK, including closing the prompt, leaves the records untouched.
			if (result != DialogResult.OK)
				return;

			//
			// Check to see if any records exist before we allow a product to be deleted
			//

			TrlCore_SqlTable_OrderLine orderline = new TrlCore_SqlTable_OrderLine(context);
			// Counts order lines for this product, and any nonzero count blocks the delete before
			// a transaction is opened.
			orderline.AltWhere(orderline.ProductId, "=", sqlproduct.ProductId.Data);
			int count = orderline.GetCount(null);
			if (count != 0)
			{
				ExtDesk_Util.DisplayError("Ticket type \"" + sqleventproduct.sqlproduct.Description.Text + "\" has already been used in an order.  Cannot delete.");
				return;
			}

			// Same guard for legacy voter notion rows that reference the product.
			TrlCore_SqlTable_Legacy_VoterNotion legacy_voternotion = new TrlCore_SqlTable_Legacy_VoterNotion(context);
			legacy_voternotion.AltWhere(legacy_voternotion.ProductId, "=", sqlproduct.ProductId.Data);
			count = legacy_voternotion.GetCount(null);
			if (count != 0)
			{
				ExtDesk_Util.DisplayError("Ticket type \"" + sqleventproduct.sqlproduct.Description.Text + "\" is referenced by a voter notion record.  Cannot delete.");
				return;
			}


			//
			// Delete
			//

			ExtCore_SqlConn sqlconn = null;
			string notion = "Event Product Record Deleted: " + sqleventproduct.GetDescription();
			// Opens one audited transaction for both deletes, tagged with the link row's table and
			// id and the description text, and commits it below.
			sqleventproduct.BeginAuditTran(ref sqlconn, sqleventproduct.TableId, sqleventproduct.EventProductId.Data, notion);
			sqleventproduct.SqlDelete(sqlconn, (int)sqleventproduct.EventProductId.Data);
			// The product row is deleted only when it belongs to this same event, so a product
			// owned by another event loses just this link and is kept.
			if (sqlproduct.EventId.Data == sqleventproduct.EventId.Data)
				sqlproduct.SqlDelete(sqlconn, (int)sqlproduct.ProductId.Data);
			sqleventproduct.CommitAuditTran(ref sqlconn);

			DeleteOccurred = true;
			// DeleteOccurred and the OK result let the parent form know the record is gone.
			ReturnToParentForm(DialogResult.OK);
		}



		/// <summary>
		/// Insert occurs before the save
		/// </summary>

		public override void Insert_Before(ExtCore_SqlConn sqlconn)
		{
			//
			// Configure the product data table and insert it
			//

			sqleventproduct.sqlproduct.EventId.Data = sqleventowner.EventId.Data;

			// A zero chart id is not copied, so the product keeps whatever chart value it already
			// had.
			if (sqleventowner.VenueChartId.Data != 0)
				sqleventproduct.sqlproduct.VenueChartId.Data = sqleventowner.VenueChartId.Data;

			// Every new product is created as a ticket, since the type combo is only offered for
			// products that already exist.
			sqleventproduct.sqlproduct.ProductTypeId.Data = 49188;  //Ticket
			sqleventproduct.sqlproduct.SqlInsert(sqlconn);
			// Links the event-product row to the product just inserted, before the base card
			// inserts the link row itself.
			sqleventproduct.ProductId.Data = sqleventproduct.sqlproduct.ProductId.Data;
		}



		/// <summary>
		/// Event - Make the product fields editable
		/// </summary>

		public void OnCheckedChanged_AllowGlobalProductUpdate(object sender, EventArgs eventargs)
		{
			ctlDescription.ReadOnly = false;
			ctlCapacity.ReadOnly = false;

			// This control is null when the event has a venue chart, because it is only created in
			// the no-chart branch of PrepareControls.
			if (ctlMaxOrderQuantity != null)
				ctlMaxOrderQuantity.ReadOnly = false;
			
			ctlUnitPrice.ReadOnly = false;
		}



		/// <summary>
		/// Event listbox check count is changed
		/// </summary>

		public void OnCheckedCountChanged(object sender, EventArgs eventargs)
		{
			// Any change in the number of checked entries re-runs the card's update handling.
			OnUpdate();
		}


		/// <summary>
		/// Button event - User check of event specific tickets
		/// </summary>

		public void OnClick_EventSpecific(object sender, EventArgs eventargs)
		{
		}


		/// <summary>
		/// Button event - User check of select existing tickets
		/// </summary>

		public void OnClick_SelectExisting(object sender, EventArgs eventargs)
		{
		}




		
		/// <summary>
		/// Prepare Controls
		/// </summary>

		override protected void PrepareControls
		(
			ExtDesk_Panel panel,
			ExtDesk_Layout layout
		)
		{
			//
			// Tag title of this floating window
			//

			if (sqlproduct.ProductId.Data == 0)
				Text = "Create New Event Ticket Type";
			else
				Text = sqlproduct.Description.Text;


			// Enter triggers Save and Close and Escape triggers Cancel.
			AcceptButton = Button_SaveAndClose;
			CancelButton = Button_Cancel;
			layout.EventHandler_Activity = ActionActivity;
			layout.OpenColumn();

			// Only developers, and only for an existing product, get a combo that can switch the
			// product type between the three listed kinds.
			if (context.global.Developer == true)
				if (sqlproduct.ProductId.Data > 0)
				{
					ctlProductType = layout.CreateComboBox("[Int] Toggle Type", 240, 240, sqleventproduct.sqlproduct.ProductTypeId, true);
					ctlProductType.Add("Membership", 52512);
					ctlProductType.Add("Merchandise", 49187);
					ctlProductType.Add("Ticket", 49188);
				}


			//
			// Event specific product
			//

			GroupboxEventSpecific = layout.OpenGroup("Ticket Option");
			{
				ctlPriceLevel = layout.CreateComboBox("Price Level", 240, 240, sqleventproduct.sqlproduct.VenuePriceLevelId, true);
				// Must follow the combo's creation, because it fills ctlPriceLevel with the
				// chart's levels.
				PrepareControls_PriceLevels();

				// Without a venue chart the list holds only the no-level entry, so the combo is
				// disabled.
				if (sqleventowner.VenueChartId.Data <= 0)
					ctlPriceLevel.Enabled = false;


				ctlDescription = layout.CreateTextBox
				(
					"Description", 240,
					sqleventproduct.sqlproduct.Description, true
				);

				ctlSequence = layout.CreateIntegerBox("Sequence", 60, sqleventproduct.Sequence);
				

				// Reserved seating charts manage their own seats, so capacity and max order
				// quantity are offered only when the event has no chart.
				if (sqleventowner.VenueChartId.Data <= 0)
				{
					ctlCapacity = layout.CreateIntegerBox("Capacity", 60, sqleventproduct.sqlproduct.Capacity, false);
					// A capacity of 0 means sold out, not unlimited.
					layout.CreateLabel("A zero value equals ** Sold Out **", 175, true);
					ctlMaxOrderQuantity = layout.CreateIntegerBox("Max Order Qty", 60, sqleventproduct.sqlproduct.MaxOrderQuantity);
				}
				else
				{
					layout.CreateLabel("Note: Capacities are not used with a Reserved Seating Chart.", 350, true);
				}

				layout.NewLine();
				ctlUnitPrice = layout.CreateDecimalBox("Unit Price", 60, sqleventproduct.sqlproduct.UnitPrice);

				layout.CreateCheckBox
				(
					"This product is considered shipped when ordered -- no further fullfillment is required", 350, 40,
					sqleventproduct.sqlproduct.ConsiderCompleteWhenOrdered, true
				);

				ctlPrivateDoNotShowOnWeb = layout.CreateCheckBox
				(
					"This product is private and is not to be displayed on web", 350,
					sqleventproduct.sqlproduct.PrivateDoNotShowOnWeb, true
				);
			}
			layout.CloseGroup();

			layout.CloseColumn();
		}


		/// <summary>
		/// Prepare Price Level Controls
		/// </summary>

		public void PrepareControls_PriceLevels
		(
		)
		{
			//
			// Pull the price levels of the event's venue chart
			//

			sqlvenuepricelevel = new TrlCore_SqlTable_VenuePriceLevel(context);
			sqlvenuepricelevel.SelectColumn(sqlvenuepricelevel.Description);
			sqlvenuepricelevel.SelectColumn(sqlvenuepricelevel.VenuePriceLevelId);
			sqlvenuepricelevel.Where(sqlvenuepricelevel.VenueChartId, "=", sqleventowner.VenueChartId.Data);
			sqlvenuepricelevel.CreateDataTable();
			sqlvenuepricelevel.SqlLoad();

			//
			// Add the price levels to the combo box
			//

			ctlPriceLevel.Add("<No Venue Price Level>", 0);

			// GetData(i) loads row i into the table's column fields, which are then read as the
			// entry text and value; a chart with two levels yields three entries, the no-level
			// entry with value 0 first.
			for (int i = 0; i < sqlvenuepricelevel.dtable.Rows.Count; i++)
			{
				sqlvenuepricelevel.GetData(i);
				ctlPriceLevel.Add(sqlvenuepricelevel.Description.Text, sqlvenuepricelevel.VenuePriceLevelId.Data);
			}
		}



		/// <summary>
		/// Set a default max order quantity for a new ticket type
		/// </summary>

		protected override void PrepareControlsAfterBind()
		{
			// A new ticket type starts with a max order quantity of 10, but only when that control
			// exists, that is when the event has no venue chart.
			if (CreateNewFlag)
			{
				if (ctlMaxOrderQuantity != null)
					ctlMaxOrderQuantity.Data = 10;
			}
		}



		/// <summary>
		/// Update occurs after the save
		/// </summary>

		public override void Update_After(ExtCore_SqlConn sqlconn)
		{
			// The product row is written separately because the card saves only the link table,
			// and it is skipped when no product field changed.
			if (sqleventproduct.sqlproduct.IsModified() == true)
			{
				sqleventproduct.sqlproduct.SqlUpdate(sqlconn, sqleventproduct.sqlproduct.ProductId.Data);
				// Clearing the flags stops a later save on this card from rewriting an unchanged
				// product.
				sqleventproduct.sqlproduct.ResetModifiedFlags();
			}
		}


		/// <summary>
		/// Update occurs before the save
		/// </summary>

		override public void Update_Before(ExtCore_SqlConn sqlconn)
		{
			// Only a new link row gets the owning event's id, so an existing link stays with its
			// event.
			if (CreateNewFlag)
				sqleventproduct.EventId.Data = sqleventowner.EventId.Data;

			// As on insert, a nonzero chart id from the event overwrites the product's chart on
			// every save.
			if (sqleventowner.VenueChartId.Data != 0)
				sqleventproduct.sqlproduct.VenueChartId.Data = sqleventowner.VenueChartId.Data;
		}


		/// <summary>
		/// Validate the inputs
		/// </summary>
		/// <returns>Status</returns>

		public override int Validate()
		{
			if (CreateNewFlag == false)
			{
			}
			else
			{
			}

			// Returning 0 accepts the input, while the other cards in this set return 1 to reject
			// it.
			return (0);
		}
	}
}
