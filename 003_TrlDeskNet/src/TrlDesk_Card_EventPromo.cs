using System;
using ExtCore;
using ExtDeskNet;
using System.Windows.Forms;

using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Card for one promotion code of an event; exactly one of discount amount and discount percent
	/// may be nonzero.
	/// </summary>
	public class TrlDesk_Card_EventPromo : TrlDesk_Panel_Card
	{
		public ExtDesk_CheckBox ctlActive;
		public ExtDesk_DateTimePicker ctlStartDate;
		public ExtDesk_DateTimePicker ctlExpirationDate;
		public ExtDesk_DecimalBox ctlDiscountAmount;
		public ExtDesk_DecimalBox ctlDiscountPercent;
		public ExtDesk_TextBox ctlPromoCode;
		public ExtDesk_TextBox ctlDescription;
		public int EventId;

		public TrlCore_SqlTable_EventPromo sqleventpromo;
		public TrlCore_SqlTable_EventPromo sqleventpromocaller;



		/// <summary>
		/// Creator
		/// </summary>
		/// <param name="context">Process context</param>
		/// <param name="objCreator">Form or object instantiating the dialog</param>

		public TrlDesk_Card_EventPromo(TrlCore_Context context, object objCreator)
		: base(context, objCreator)
		{
			//
			// Basic variables for floating forms
			//

			WindowId = 52033;
			WindowPreferenceVersion = 1;
			ShowSaveButton = false;
			ShowDeleteButton = true;
			ShowLogonLabel = false;


			//
			// Standard nomenclature for database access
			//

			sqleventpromo = new TrlCore_SqlTable_EventPromo(context);
			sqltable = sqleventpromo;
		}


		/// <summary>
		/// Action - Save
		/// </summary>

		public override void ActionApply()
		{
			//
			// Apply and edit completed.  Proceed with save  
			//

			base.ActionApply();
		}


		/// <summary>
		/// Delete record
		/// </summary>

		public override void ActionDelete()
		{
			//
			// Verify
			//

			DialogResult result = ExtDesk_MessageBox.VerifyIntent(this, "Event promotion record will be deleted.  Do you wish to proceed?");
			if (result != DialogResult.OK)
				return;

			//
			// Check to see if any records exist
			//

			TrlCore_SqlTable_Order order = new TrlCore_SqlTable_Order(context);
			order.AltWhere(order.EventPromoId, "=", sqleventpromo.EventPromoId.Data);
			int count = order.GetCount(null);
			if (count != 0)
			{
				ExtDesk_Util.DisplayError("Event promotion \"" + sqleventpromo.PromoCode.Text + "\" has already been used in an order.  Cannot delete.");
				return;
			}

			//
			// Delete
			//

			ExtCore_SqlConn sqlconn = null;
			string notion = "Event Promotion Record Deleted: " + sqleventpromo.GetDescription();
			sqleventpromo.BeginAuditTran(ref sqlconn, sqleventpromo.TableId, sqleventpromo.EventPromoId.Data, notion);
			sqleventpromo.SqlDelete(sqlconn, (int)sqleventpromo.EventPromoId.Data);
			sqleventpromo.CommitAuditTran(ref sqlconn);

			DeleteOccurred = true;
			ReturnToParentForm(DialogResult.OK);
		}



		/// <summary>
		/// Insert occurs before the save
		/// </summary>

		public override void Insert_Before(ExtCore_SqlConn sqlconn)
		{
			//
			// Assign the owning event
			//

			sqleventpromo.EventId.Data = EventId;
		}



		/// <summary>
		/// Event - Only one of the discount amount and the discount percent may be set
		/// </summary>

		public void OnLeave_DiscountAmount(object sender, EventArgs eventargs)
		{
			// Entering an amount clears the percent, so a user cannot leave both set; for example
			// amount 5.00 resets percent to 0.
			if (ctlDiscountAmount.Data != 0.0m)
				ctlDiscountPercent.AssignIfDifferent(0.0m);
		}

		public void OnLeave_DiscountPercent(object sender, EventArgs eventargs)
		{
			// Entering a percent clears the amount, the mirror of the rule above.
			if (ctlDiscountPercent.Data != 0.0m)
				ctlDiscountAmount.AssignIfDifferent(0.0m);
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

			if (sqleventpromo.EventPromoId.Data == 0)
				Text = "Create New Event Promotion";
			else
				Text = sqleventpromo.GetDescription();


			AcceptButton = Button_SaveAndClose;
			CancelButton = Button_Cancel;
			layout.EventHandler_Activity = ActionActivity;
			layout.OpenColumn();

			ctlPromoCode = layout.CreateTextBox
			(
				"Promo Code", 120,
				sqleventpromo.PromoCode, true
			);

			ctlDescription = layout.CreateTextBox
			(
				"Description", 240,
				sqleventpromo.Description, true
			);

			ctlStartDate = layout.CreateDateTimePicker(
				"Start Date", 120, sqleventpromo.StartDate);

			ctlExpirationDate = layout.CreateDateTimePicker(
				"Expiration Date", 120, sqleventpromo.ExpirationDate);

			ctlDiscountAmount = layout.CreateDecimalBox("Discount Amount", 80, sqleventpromo.DiscountAmount);
			ctlDiscountPercent = layout.CreateDecimalBox("Discount Percent", 80, sqleventpromo.DiscountPercent);
			ctlActive = layout.CreateCheckBox("Active", 200, sqleventpromo.Active, true);

			layout.CloseColumn();

			ctlDiscountAmount.RegisterLeave(OnLeave_DiscountAmount);
			ctlDiscountPercent.RegisterLeave(OnLeave_DiscountPercent);
		}


		/// <summary>
		/// Set default values for a new promotion
		/// </summary>

		protected override void PrepareControlsAfterBind()
		{
			//
			// If this is a new instance, the active check should equal true.
			//

			if (CreateNewFlag)
				ctlActive.Checked = true;

			// Records the current code as the checkpoint; Validate compares against it to learn
			// whether the code was changed.
			ctlPromoCode.Checkpoint();
		}


		/// <summary>
		/// Select the records that will be used to fill the tableData
		/// table sorting ...
		/// </summary>

		public override void Select()
		{
			sqleventpromo.SelectColumn(sqleventpromo.EventPromoId);
			sqleventpromo.SelectColumn(sqleventpromo.EventId);
			sqleventpromo.SelectColumn(sqleventpromo.PromoCode);
			sqleventpromo.SelectColumn(sqleventpromo.Description);
			sqleventpromo.SelectColumn(sqleventpromo.DiscountAmount);
			sqleventpromo.SelectColumn(sqleventpromo.DiscountPercent);
			sqleventpromo.SelectColumn(sqleventpromo.Active);
			sqleventpromo.SelectColumn(sqleventpromo.StartDate);
			sqleventpromo.SelectColumn(sqleventpromo.ExpirationDate);
		}


		/// <summary>
		/// Update occurs after the save
		/// </summary>

		public override void Update_After(ExtCore_SqlConn sqlconn)
		{
		}


		/// <summary>
		/// Update occurs before the save
		/// </summary>

		override public void Update_Before(ExtCore_SqlConn sqlconn)
		{
		}


		/// <summary>
		/// Validate the inputs
		/// </summary>
		/// <returns>Status</returns>

		public override int Validate()
		{
			//
			// Promo code is required
			//

			if (ctlPromoCode.Text.Trim() == "")
			{
				ExtDesk_Util.DisplayError("Please enter a promotion code.");
				return (1);
			}

			//
			// Promo code duplication is not allowed.  Only applies if the user is changing a value.
			//

			bool check_dup = false;

			if (CreateNewFlag == true)
			{
				check_dup = true;
			}
			else
			{
				// The comparison ignores case, so changing only the letter case of an existing
				// code does not trigger the duplicate check.
				if (ctlPromoCode.Text.ToLower() != ctlPromoCode.Checkpoint_Text.ToLower())
					check_dup = true;
			}

			if (check_dup == true)
			{
				TrlCore_SqlTable_EventPromo check = new TrlCore_SqlTable_EventPromo(context);
				check.SelectColumn(check.EventPromoId);
				// The code is trimmed before the lookup, so surrounding spaces cannot create a
				// second copy of an existing code.
				string w_promocode = ctlPromoCode.Text.Trim();
				// Uniqueness is per event; the same code may exist on another event.
				check.AltWhere(check.EventId, "=", sqleventpromo.EventId.Data);
				check.AltWhereAnd(check.PromoCode, "=", w_promocode);
				int status = check.SqlReadConditional(null);
				// A status of 0 here is treated as a row found, which means the code is already in
				// use.
				if (status == 0)
				{
					ExtDesk_Util.DisplayError("Promotion code \"" + w_promocode + "\" already exists for this event.");
					return (1);
				}
			}

			//
			// Can only have either the discount $ or the discount % defined
			//

			if (ctlDiscountAmount.Data == 0.0m  &&  ctlDiscountPercent.Data == 0.0m)
			{
				ExtDesk_Util.DisplayError("Please enter enter either a discount amount or a discount percentage.");
				return (1);
			}

			// The leave handlers should already have cleared one of the two, so both being nonzero
			// at this point raises an exception instead of a message.
			if (ctlDiscountAmount.Data != 0.0m  &&  ctlDiscountPercent.Data != 0.0m)
				throw new ExtCore_Exception(null);

			return (0);
		}

	}
}
