/*
 * Edits a memorial type's description. The constructor refuses to build the card unless the
 * memorial type table reports IsMaster, hides Save, shows Delete and binds the table to the card.
 * Validate requires a description and, when the entered text differs from the loaded description
 * ignoring case, rejects text that matches an existing row.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Card_MemorialType : TrlDesk_Panel_Card
	{
		public ExtDesk_TextBox ctlDescription;
		public TrlCore_SqlTable_MemorialType sqlmemorialtype;
		//
		public TrlDesk_Card_MemorialType(
				TrlCore_Context context,
				object objCreator)
			: base(context, objCreator)
		{
			this.sqlmemorialtype = new TrlCore_SqlTable_MemorialType(context);
			//
			base.WindowId = 52063;
			base.WindowPreferenceVersion = 1;
			//
			if(this.sqlmemorialtype.IsMaster == false)
			{
				// The constructor throws whenever the table is not the master copy, so the card
				// can only exist for a master table.
				throw new ExtCore_Exception(
					null);
			}
			//
			base.ShowSaveButton = false;
			base.ShowDeleteButton = true;
			//
			base.sqltable = this.sqlmemorialtype;
		}
		protected override void PrepareControls(
				ExtDesk_Panel panel,
				ExtDesk_Layout layout)
		{
			layout.EventHandler_Activity = ActionActivity;
			//
			layout.OpenColumn();
			this.ctlDescription = layout.CreateTextBox(
				"Description",
				250,
				this.sqlmemorialtype.Description,
				true,
				0,
				0);
			layout.CloseColumn();
		}
		public override int Validate()
		{
			// The text is not trimmed, so a description of only spaces passes this check.
			if(this.ctlDescription.Text=="")
			{
				ExtDesk_Util.DisplayError(
					"Please enter memorial type description.");
				return ExtDesk_Status.ERROR;
			}
			//
			TrlCore_SqlTable_MemorialType condition =
				new TrlCore_SqlTable_MemorialType(this.context);
			condition.SelectColumn(
				condition.MemorialTypeId);
			// The lookup is skipped when the text equals the loaded description ignoring case, so
			// an unchanged or case-only edit is accepted.
			if(this.ctlDescription.Text.ToLower()!=this.sqlmemorialtype.Description.Text.ToLower())
			{
				condition.AltWhere(condition.Description, "=", this.ctlDescription.Text);
				int status = condition.SqlReadConditional();
				// A status of 0 means a row with this description was found.
				if(status == 0)
				{
					ExtDesk_Util.DisplayError(
						"Memorial type \""+this.ctlDescription.Text+"\" already exists.");
					return ExtDesk_Status.ERROR;
				}
			}
			// Return to caller without error.  //
			return ExtDesk_Status.NORMAL;
		}
	}
}
