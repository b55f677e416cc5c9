/*
 * Edits a single phone-number record. The constructor binds the card to a phone-number table and
 * shows a Delete button instead of Save, and PrepareControls lays out one bound text box. Apply
 * and delete use the base card's standard routines, and Validate always returns 0.
 */
#region ================================================================= Using

using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using System.Windows.Forms;
#endregion
namespace TrlDeskNet
{	public class TrlDesk_Card_PhoneNumber : TrlDesk_Panel_Card
	{
		public ExtDesk_TextBox ctlPhoneNumber;

		public TrlCore_SqlTable_PhoneNumber sqlphonenumber;

		public TrlDesk_Card_PhoneNumber(TrlCore_Context context, object objCreator) : base(context, objCreator)
		{
			this.sqlphonenumber = new TrlCore_SqlTable_PhoneNumber(context);

			this.WindowId = 52074;
			this.WindowPreferenceVersion = 1;

			this.ShowSaveButton = false;
			this.ShowDeleteButton = true;

			// The base card works on sqltable, so the phone-number table is this card's record.
			this.sqltable = sqlphonenumber;
		}
		///<summary>
		///--</summary>
		public override void ActionApply()
		{
			base.StandardApply();
		}
		///<summary>
		///--</summary>
		public override void ActionDelete()
		{
			base.StandardDelete();
		}
		///<summary>
		///--</summary>
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			layout.EventHandler_Activity = new EventHandler(ActionActivity);

			layout.OpenColumn();
			this.ctlPhoneNumber = layout.CreateTextBox("Phonenumber Name", 250, this.sqlphonenumber.PhoneNumber, true, 0, 0);
			layout.CloseColumn();
		}
		///<summary>
		///--</summary>
		public override int Validate()
		{
			return 0;
		}
		///<summary>
		///--</summary>
		public override void VerifyParameters()
		{
		}
	}
}
