/*
 * Edits a message type made of a description and an email template chosen from a combo box.
 * PrepareControls creates both controls, then fills the combo from the email template table
 * ordered by name, with each entry carrying its template id. The constructor throws unless the
 * table is the master copy. Validate requires a description. A new record must have a unique
 * description and a selected template. An existing record is checked only when its description was
 * edited, and a match on its own id is allowed.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Card_MessageType : TrlDesk_Panel_Card
	{
		public ExtDesk_ComboBox ctlTemplate;
		public ExtDesk_TextBox ctlDescription;
		public TrlCore_SqlTable_MessageType sqlmessagetype;
		//
		public TrlDesk_Card_MessageType(
				TrlCore_Context context,
				object objCreator)
			: base(context, objCreator)
		{
			this.sqlmessagetype = new TrlCore_SqlTable_MessageType(context);
			//
			base.WindowId = 52064;
			base.WindowPreferenceVersion = 1;
			//
			if(this.sqlmessagetype.IsMaster == false)
			{
				throw new ExtCore_Exception(
					null);
			}
			//
			base.ShowSaveButton = false;
			base.ShowDeleteButton = true;
			//
			base.sqltable = this.sqlmessagetype;
		}
		public void LoadTemplates()
		{
			// status serves only as the row index of the loop below.
			int status;
			TrlCore_SqlTable_EmailTemplate sqltemplate = new TrlCore_SqlTable_EmailTemplate(context);
			sqltemplate.SelectColumn(sqltemplate.EmailTemplateId);
			sqltemplate.SelectColumn(sqltemplate.Name);
			sqltemplate.SetOrder(sqltemplate.Name);
			sqltemplate.SqlLoad();
			// Updates are suspended while items are added, and the finally block makes sure
			// EndUpdate runs even if loading throws.
			this.ctlTemplate.BeginUpdate();
			try
			{
				for(status=0; status<sqltemplate.dtable.Rows.Count; status++)
				{
					// GetData loads row i into the column objects, whose name text and id are then
					// added as one combo entry.
					sqltemplate.GetData(status);
					this.ctlTemplate.Add(sqltemplate.Name.Text, sqltemplate.EmailTemplateId.Data);
				}
			}
			finally
			{
				this.ctlTemplate.EndUpdate();
			}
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
				350,
				this.sqlmessagetype.Description,
				true,
				0,
				0);
			// The combo is bound to the TemplateId column.
			this.ctlTemplate = layout.CreateComboBox(
				"Email Template",
				350,
				255,
				this.sqlmessagetype.TemplateId);
			layout.CloseColumn();
			// Templates are loaded after the combo exists, and the drop-down width is sized after
			// loading so that it fits the loaded names.
			this.LoadTemplates();
			this.ctlTemplate.AutoSizeDropDownWidth();
		}
		public override int Validate()
		{
			TrlCore_SqlTable_MessageType condition =
				new TrlCore_SqlTable_MessageType(this.context);
			condition.SelectColumn(condition.MessageTypeId);
			condition.SelectColumn(condition.Description);
			//
			if(this.ctlDescription.Text.Trim()=="")
			{
				ExtDesk_Util.DisplayError(
					"Please enter message description.");
				return ExtDesk_Status.ERROR;
			}
			//
			if(this.CreateNewFlag)
			{
				condition.AltWhere(condition.Description, "=", this.ctlDescription.Text);
				int status = condition.SqlReadConditional();
				if(status==0)
				{
					ExtDesk_Util.DisplayError(
						"Message type \""+this.ctlDescription.Text+"\" already exists.");
					return ExtDesk_Status.ERROR;
				}
				// A template is required only when creating a record. SelectedIndex -1 means no
				// entry is selected.
				if(this.ctlTemplate.SelectedIndex==-1)
				{
					ExtDesk_Util.DisplayError(
						"Please select a message template.");
					return ExtDesk_Status.ERROR;
				}
			}
			else
			{
				// An existing record skips the uniqueness lookup unless the description box was
				// edited.
				if(this.ctlDescription.Modified)
				{
					condition.AltWhere(condition.Description, "=", this.ctlDescription.Text);
					int status = condition.SqlReadConditional();
					if(status==0)
					{
						// A match that carries this record's own id is the record itself, for
						// example when the original description is typed back in, so only a
						// different id is reported as a duplicate.
						if(condition.MessageTypeId.Data != this.sqlmessagetype.MessageTypeId.Data)
						{
							ExtDesk_Util.DisplayError(
								"Message type of description \"" +
								this.ctlDescription.Text +
								"\" already exists.  Please enter a unique description.");
							return ExtDesk_Status.ERROR;
						}
					}
				}
			}
			// Return to caller without error.  //
			return ExtDesk_Status.NORMAL;
		}
		/// <summary>
		/// There are no parameters to verify for this card.
		/// </summary>
		public override void VerifyParameters()
		{
		}
	}
}
