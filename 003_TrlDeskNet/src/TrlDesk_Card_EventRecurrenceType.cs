using System;
using ExtCore;
using ExtDeskNet;
using System.Windows.Forms;

using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Card for one recurring payment period of an event.
	/// </summary>
	public class TrlDesk_Card_EventRecurrenceType : TrlDesk_Panel_Card
	{
		public ExtDesk_IntegerBox ctlNumberPayments;
		public ExtDesk_IntegerBox ctlSequence;
		public ExtDesk_TextBox ctlDescription;
		public int EventId;

		public TrlCore_SqlTable_EventRecurrenceType sqleventrecurrencetype;
		public TrlCore_SqlTable_EventRecurrenceType sqleventrecurrencetypecaller;



		/// <summary>
		/// Creator
		/// </summary>
		/// <param name="context">Process context</param>
		/// <param name="objCreator">Form or object instantiating the dialog</param>

		public TrlDesk_Card_EventRecurrenceType(TrlCore_Context context, object objCreator)
		: base(context, objCreator)
		{
			//
			// Basic variables for floating forms
			//

			WindowId = 52034;
			WindowPreferenceVersion = 1;
			ShowSaveButton = false;
			ShowDeleteButton = true;
			ShowLogonLabel = false;


			//
			// Standard nomenclature for database access
			//

			sqleventrecurrencetype = new TrlCore_SqlTable_EventRecurrenceType(context);
			sqltable = sqleventrecurrencetype;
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

			DialogResult result = ExtDesk_MessageBox.VerifyIntent(this, "Event recurring period record will be deleted.  Do you wish to proceed?");
			if (result != DialogResult.OK)
				return;

			//
			// Delete
			//

			ExtCore_SqlConn sqlconn = null;
			string notion = "Event Recurring Period Record Deleted: " + sqleventrecurrencetype.GetDescription();
			sqleventrecurrencetype.BeginAuditTran(ref sqlconn, sqleventrecurrencetype.TableId, sqleventrecurrencetype.EventRecurrenceTypeId.Data, notion);
			sqleventrecurrencetype.SqlDelete(sqlconn, (int)sqleventrecurrencetype.EventRecurrenceTypeId.Data);
			sqleventrecurrencetype.CommitAuditTran(ref sqlconn);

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

			sqleventrecurrencetype.EventId.Data = EventId;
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

			Text = sqleventrecurrencetype.GetDescription();


			AcceptButton = Button_SaveAndClose;
			CancelButton = Button_Cancel;
			layout.EventHandler_Activity = ActionActivity;
			layout.OpenColumn(140);

			ctlDescription = layout.CreateTextBox
			(
				"Description", 240,
				sqleventrecurrencetype.Description, true
			);

			ctlNumberPayments = layout.CreateIntegerBox("Number Payments", 60, sqleventrecurrencetype.NumberPayments);

			//Live fire payment plan 
			switch (sqleventrecurrencetype.RecurrenceTypeId.Data)
			{
				case 49220:
				case 49221:
				case 49222:
				case 49223:
				case 49224:
				{	ctlNumberPayments.Enabled = true;
					break;
				}
				case 49225:
				case 49226:
				case 49227:
				case 49228:
				case 49229:
				case 49230:
				{	ctlNumberPayments.Enabled = false;
					break;
				}

			}

			ctlSequence = layout.CreateIntegerBox("Sequence", 60, sqleventrecurrencetype.Sequence);
			layout.CloseColumn();
		}


		/// <summary>
		/// Select the records that will be used to fill the tableData
		/// table sorting ...
		/// </summary>

		public override void Select()
		{
			sqleventrecurrencetype.SelectColumn(sqleventrecurrencetype.EventRecurrenceTypeId);
			sqleventrecurrencetype.SelectColumn(sqleventrecurrencetype.EventId);
			sqleventrecurrencetype.SelectColumn(sqleventrecurrencetype.NumberPayments);
			sqleventrecurrencetype.SelectColumn(sqleventrecurrencetype.Description);
			sqleventrecurrencetype.SelectColumn(sqleventrecurrencetype.Sequence);
			sqleventrecurrencetype.SelectColumn(sqleventrecurrencetype.RecurrenceTypeId);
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
			// Sequence is required
			//

			if (ctlSequence.Text.Trim() == "")
			{
				ExtDesk_Util.DisplayError("Please enter a interval value.");
				return (1);
			}

			return (0);
		}

	}
}
