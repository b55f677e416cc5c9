/*
 * Edits a non-monetary type: its description, unit of measure and value per unit. Delete is
 * refused while any contribution row references the type. After an update, Update_After copies the
 * saved values into the non-monetary type table held by context.global.sqldatabasePrimary, adding
 * a row for a new record or changing the matching row otherwise. Launch opens a blank card as a
 * modal dialog, and Validate relies on the base uniqueness check for the description.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Card_NonMonetaryType : TrlDesk_Panel_Card
	{
		private ExtDesk_DecimalBox ctlValuePerUnitOfMeasure;
		private ExtDesk_TextBox ctlDescription;
		private ExtDesk_TextBox ctlUnitofMeasure;
		private TrlCore_SqlTable_NonMonetaryType sqlnonmonetarytype;
		//
		public TrlDesk_Card_NonMonetaryType(
				TrlCore_Context context,
				object objCreator)
			: base(context, objCreator)
		{
			this.sqlnonmonetarytype = new TrlCore_SqlTable_NonMonetaryType(context);
			//
			base.WindowId = 52066;
			base.WindowPreferenceVersion = 1;
			base.IncludeTabControl = false;
			base.ShowSaveButton = true;
			base.ShowCancelButton = true;
			// The Delete button is shown only when the global Developer flag is set.
			if(context.global.Developer)
			{
				base.ShowDeleteButton = true;
			}
			base.ShowPrintButton = false;
			base.ShowSaveAndCloseButton = true;
			//
			base.sqltable = this.sqlnonmonetarytype;
		}
		public override void ActionDelete()
		{
			// Verify that non-monetary type is not referenced in contribution table.  //
			TrlCore_SqlTable_Contribution sqltable =
				new TrlCore_SqlTable_Contribution(context);
			// Contribution rows that reference this type's id are counted. A count of 3, for
			// example, shows "... referenced by 3 contribution records." and nothing is deleted.
			sqltable.AltWhere(
				sqltable.NonMonetaryTypeId,
				"=",
				this.sqlnonmonetarytype.NonMonetaryTypeId.Data);
			int count = sqltable.GetCount();
			if(count!=0)
			{
				ExtDesk_Util.DisplayError(
					"Unable to delete non-monetary type \"" + sqlnonmonetarytype.GetDescription() + "\" -- type is referenced by " + count.ToString() + " contribution records.");
			}
			else
			{
				base.StandardDelete();
			}
		}
		/// <summary>
		/// The text starts with "Create " for a new record or "Update " otherwise, followed by the
		/// global VoterTitle and " Non-Monetary Type".
		/// </summary>
		public override string GetTransactionDescription()
		{
			string description;
			//
			if(this.CreateNewFlag)
			{
				description = "Create ";
			}
			else
			{
				description = "Update ";
			}
			description = description + context.global.VoterTitle + " Non-Monetary Type";
			return description;
		}
		public static void Launch(
				object sender,
				EventArgs eventargs)
		{
			// The card is opened with RecordID 0, which makes it a new record. FreeResources runs
			// after the modal dialog returns.
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();
			ExtDesk_Panel_Card panel = new TrlDesk_Card_NonMonetaryType(context, null);
			panel.RecordID = 0;
			panel.Prepare();
			panel.LaunchAsModalDialog();
			panel.FreeResources();
		}
		protected override void PrepareControls(
				ExtDesk_Panel panel,
				ExtDesk_Layout layout)
		{
			// An id of 0 marks a new record and chooses the "Create New" window title.
			if(this.sqlnonmonetarytype.NonMonetaryTypeId.Data==0)
			{
				Text = "Create New - " + context.global.VoterTitle + " NonMonetary Type";
			}
			else
			{
				Text = context.global.VoterTitle + " NonMonetary Type Card";
			}
			layout.EventHandler_Activity = ActionActivity;
			//
			layout.OpenSection();
			//
			layout.OpenColumn();
			layout.OpenGroup("NonMonetary Type Information");
			ctlDescription = layout.CreateTextBox(
				"Description",
				150,
				this.sqlnonmonetarytype.Description,
				true,
				0,
				0);
			ctlUnitofMeasure = layout.CreateTextBox(
				"Unit of Measure",
				150,
				this.sqlnonmonetarytype.UnitOfMeasure,
				true,
				0,
				0);
			// The value per unit is a decimal box bound to ValuePerUnitOfMeasure.
			ctlValuePerUnitOfMeasure = layout.CreateDecimalBox(
				"Value per U/M",
				150,
				this.sqlnonmonetarytype.ValuePerUnitOfMeasure);
			layout.CloseGroup();
			layout.CloseColumn();
			//
			layout.CloseSection();
		}
		/// <summary>
		/// The override is empty, so this card adds nothing to the Edit menu.
		/// </summary>
		public override void PrepareMenu_Edit(
				ExtDesk_ToolStripDropDownButton menuedit,
				ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}
		/// <summary>
		/// The override is empty, so this card adds nothing to the File menu.
		/// </summary>
		public override void PrepareMenu_File(
				ExtDesk_ToolStripDropDownButton menufile,
				ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
		}
		public override void Update_After(
			ExtCore_SqlConn sqlconn)
		{
			// Update with comparable standardized database.  //
			TrlCore_SqlTable_NonMonetaryType masternonmonetarytype =
				context.global.sqldatabasePrimary.sqlnonmonetarytype;
			// A new record gets a freshly initialized row that includes the saved id. An existing
			// record is found by id and only its three value fields are overwritten.
			if(base.CreateNewFlag==true)
			{
				masternonmonetarytype.SqlInitialize();
				masternonmonetarytype.NonMonetaryTypeId.Data = this.sqlnonmonetarytype.NonMonetaryTypeId.Data;
				masternonmonetarytype.Description.Text = this.sqlnonmonetarytype.Description.Text;
				masternonmonetarytype.UnitOfMeasure.Text = this.sqlnonmonetarytype.UnitOfMeasure.Text;
				masternonmonetarytype.ValuePerUnitOfMeasure.Data = this.sqlnonmonetarytype.ValuePerUnitOfMeasure.Data;
				masternonmonetarytype.CreateDataRow();
			}
			else
			{
				masternonmonetarytype.FindRow(this.sqlnonmonetarytype.NonMonetaryTypeId.Data);
				// Update_After throws if the primary table has no row with this id.
				if(masternonmonetarytype.drow == null)
				{
					throw new ExtCore_Exception(
						null);
				}
				masternonmonetarytype.Description.Text = this.sqlnonmonetarytype.Description.Text;
				masternonmonetarytype.UnitOfMeasure.Text = this.sqlnonmonetarytype.UnitOfMeasure.Text;
				masternonmonetarytype.ValuePerUnitOfMeasure.Data = this.sqlnonmonetarytype.ValuePerUnitOfMeasure.Data;
				masternonmonetarytype.SetData();
			}
		}
		public override int Validate()
		{
			int status;
			//
			// Verify description text is given and unique.  //
			status = base.EnsureUniqueStringValue(
				this.sqlnonmonetarytype.Description,
				this.ctlDescription,
				"Non-monetary type description",
				"a non-monetary type description");
			if(status != ExtDesk_Status.NORMAL)
			{
				return ExtDesk_Status.ERROR;
			}
			//
			// Return to caller without error.  //
			return ExtDesk_Status.NORMAL;
		}
	}
}
