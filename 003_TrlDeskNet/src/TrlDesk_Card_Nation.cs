/*
 * Edits a nation record: its name, several code fields, phone prefix, division labels and an
 * active flag, each bound to a column of sqlnation. The constructor throws unless the nation table
 * is the master copy, hides Save and shows Delete. The controls are held only in local variables,
 * so no other member of the card refers to them.
 */
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Card_Nation : TrlDesk_Panel_Card
	{
		public TrlCore_SqlTable_Nation sqlnation;
		//
		public TrlDesk_Card_Nation(
				TrlCore_Context context,
				object objCreator)
			: base(context, objCreator)
		{
			this.sqlnation = new TrlCore_SqlTable_Nation(context);
			//
			base.WindowId = 52065;
			base.WindowPreferenceVersion = 1;
			//
			if(this.sqlnation.IsMaster == false)
			{
				// The card can only be constructed over the master nation table.
				throw new ExtCore_Exception(
					null);
			}
			//
			base.ShowSaveButton = false;
			base.ShowDeleteButton = true;
			//
			base.sqltable = this.sqlnation;
		}
		protected override void PrepareControls(
				ExtDesk_Panel panel,
				ExtDesk_Layout layout)
		{
			layout.EventHandler_Activity = ActionActivity;
			//
			layout.OpenColumn();
			// Each text box is bound to the sqlnation column of the same name, with the same width
			// and trailing arguments.
			ExtDesk_TextBox ctlNationName = layout.CreateTextBox(
				"Nation Name",
				250,
				this.sqlnation.NationName,
				true,
				0,
				0);
			ExtDesk_TextBox ctlNationCode = layout.CreateTextBox(
				"Nation Code",
				250,
				this.sqlnation.NationCode,
				true,
				0,
				0);
			ExtDesk_TextBox ctlFIPS104 = layout.CreateTextBox(
				"FIPS10_4",
				250,
				this.sqlnation.FIPS10_4,
				true,
				0,
				0);
			ExtDesk_TextBox ctlISO13166A2 = layout.CreateTextBox(
				"ISO1366_A2",
				250,
				this.sqlnation.ISO1366_A2,
				true,
				0,
				0);
			ExtDesk_TextBox ctlISO13166A3 = layout.CreateTextBox(
				"ISO1366_A3",
				250,
				this.sqlnation.ISO1366_A3,
				true,
				0,
				0);
			ExtDesk_TextBox ctlNumeric = layout.CreateTextBox(
				"Numeric",
				250,
				this.sqlnation.Numeric,
				true,
				0,
				0);
			ExtDesk_TextBox ctlPhonePrefix = layout.CreateTextBox(
				"PhonePrefix",
				250,
				this.sqlnation.PhonePrefix,
				true,
				0,
				0);
			ExtDesk_TextBox ctlPrimaryDivision = layout.CreateTextBox(
				"PrimaryDivision",
				250,
				this.sqlnation.PrimaryDivision,
				true,
				0,
				0);
			ExtDesk_TextBox ctlSubDivision = layout.CreateTextBox(
				"SubDivision",
				250,
				this.sqlnation.SubDivision,
				true,
				0,
				0);
			// The Active check box is bound to the Active column.
			ExtDesk_CheckBox ctlActive = layout.CreateCheckBox(
				"Active",
				100,
				sqlnation.Active);
			layout.CloseColumn();
		}
		/// <summary>
		/// There are no parameters to verify for this card.
		/// </summary>
		public override void VerifyParameters()
		{
		}
	}
}
