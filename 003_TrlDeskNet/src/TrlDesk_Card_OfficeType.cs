/*
 * Edits an office type with a nation, a description, a federal-office flag and an FEC type code.
 * The constructor throws unless the office type table is the master copy, hides Save and shows
 * Delete. The nation combo is filled from context.global.sqlnation, showing names and carrying
 * ids. After binding, a new record defaults to nation id 1.
 */
using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Card_OfficeType : TrlDesk_Panel_Card
	{
		public ExtDesk_CheckBox ctlFederal;
		public ExtDesk_ComboBox ctlNation;
		public TrlCore_SqlTable_OfficeType sqlofficetype;
		//
		public TrlDesk_Card_OfficeType(
				TrlCore_Context context,
				object objCreator)
			: base(context, objCreator)
		{
			this.sqlofficetype = new TrlCore_SqlTable_OfficeType(context);
			//
			base.WindowId = 52068;
			base.WindowPreferenceVersion = 1;
			//
			if(this.sqlofficetype.IsMaster == false)
			{
				// The card can only be constructed over the master office type table.
				throw new ExtCore_Exception(
					null);
			}
			//
			base.ShowSaveButton = false;
			base.ShowDeleteButton = true;
			//
			base.sqltable = this.sqlofficetype;
		}
		protected override void PrepareControls(
				ExtDesk_Panel panel,
				ExtDesk_Layout layout)
		{
			layout.EventHandler_Activity = ActionActivity;
			//
			layout.OpenColumn();
			// The nation combo is bound to the NationId column and filled after the column is
			// closed.
			this.ctlNation = layout.CreateComboBox(
				"Nation",
				250,
				255,
				this.sqlofficetype.NationId);
			ExtDesk_TextBox ctlOfficeDescription = layout.CreateTextBox(
				"Office Description",
				250,
				this.sqlofficetype.OfficeDescription,
				true,
				0,
				0);
			this.ctlFederal = layout.CreateCheckBox(
				"Federal Office",
				150,
				this.sqlofficetype.Federal);
			ExtDesk_TextBox ctlFECTypeCode = layout.CreateTextBox(
				"FEC Type Code",
				250,
				this.sqlofficetype.FederalOfficeTypeCode,
				true,
				0,
				0);
			layout.CloseColumn();
			// Entries show NationName and carry NationId, and the drop-down width is sized after
			// loading so it fits the names.
			ctlNation.LoadSqlTable(
				this.context.global.sqlnation,
				this.context.global.sqlnation.NationName,
				this.context.global.sqlnation.NationId);
			ctlNation.AutoSizeDropDownWidth();
		}
		protected override void PrepareControlsAfterBind()
		{
			// Only new records get the default nation id of 1; existing records keep their bound
			// value.
			if(this.CreateNewFlag == true)
			{
				ctlNation.SetIndex_Id(1);
			}
		}
		/// <summary>
		/// There are no parameters to verify for this card.
		/// </summary>
		public override void VerifyParameters()
		{
		}
	}
}
