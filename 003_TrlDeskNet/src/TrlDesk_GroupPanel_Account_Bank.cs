/*
 * A panel that lays out a bank's address and contact details for an account record, bound to an
 * account table the caller assigns to sqlaccount. Prepare builds two columns, fills the nation and
 * committee lists and runs the zip lookup once. It locks the committee choice unless the database
 * allows multiple internal committees. Prepare_After sets the nation, defaulting a new record to
 * the master committee's nation, and SetNation adjusts the state box and labels.
 * PreventAddressEdit must be set before SetNation runs for the US or CA state overlay to become
 * read-only.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_GroupPanel_Account_Bank : ExtDesk_GroupPanel
	{
		// Controls
				public ExtDesk_CheckBox			ctlInactive;
		public ExtDesk_ComboBox			ctlCommittee;
		public ExtDesk_ComboBox			ctlBankNationCode;
		public ExtDesk_PhoneBox			ctlFax;
		public ExtDesk_PhoneBox			ctlPhone;
		public ExtDesk_TextBox			ctlABA;
		public ExtDesk_TextBox			ctlBankCity;
		public ExtDesk_TextBox			ctlBankName;
		public ExtDesk_TextBox			ctlBankState;
		public ExtDesk_TextBox			ctlBankStreet;
		public ExtDesk_TextBox			ctlBankStreet2;
		public ExtDesk_TextBox			ctlBankZipCode;
		public ExtDesk_TextBox			ctlContactName;
		public ExtDesk_TextBox			ctlWebSite;
		/// <summary>
		/// Zero marks a new record and decides how Prepare_After sets the nation.
		/// </summary>
		public 	int						RecordId;
		/// <summary>
		/// Read only in SetNation, where it makes the state overlay read-only.
		/// </summary>
		public  bool					PreventAddressEdit;
		public  EventHandler 			EventHandler_Activity;
		// Register
		public TrlCore_SqlTable_Account		sqlaccount;
		public TrlCore_Context context
		{
			get { return ((TrlCore_Context) base.context); }
		}
		// INSTANCE METHODS:

		public TrlDesk_GroupPanel_Account_Bank (TrlCore_Context context, Bitmap bitmap)
		:
			base (context, bitmap)
		{
		}

		public void OnLeaveZipCode(object sender, EventArgs evArgs)
		{
			// The lookup needs a zip and a nation of US. A blank nation also qualifies when the
			// logged-on committee's nation is US. The labels in SetNation use the master committee
			// instead.
			if ((this.ctlBankZipCode.Text != "") && ((this.ctlBankNationCode.GetCode() == "US") || ((this.ctlBankNationCode.GetCode() == "")) && (this.context.global.sqlcommitteeLogon.NationCode.Text == "US")))
			{
				// Fields are filled only when city and state are both empty, so text the user
				// typed is never replaced.
				if ((this.ctlBankCity.Text == "") && (this.ctlBankState.Text == ""))
				{
					TrlCore_SqlTable_ZipCode sqlzipcode = new TrlCore_SqlTable_ZipCode(this.context);
					sqlzipcode.SelectColumn (sqlzipcode.City);
					sqlzipcode.SelectColumn (sqlzipcode.State);
					sqlzipcode.SelectColumn (sqlzipcode.County);
					// The zip is cut to five characters for the read, and conditional mode is
					// cleared straight after the read, before the result is checked.
					string strZipCode = ExtCore_String.Truncate(context, this.ctlBankZipCode.Text, 5);
					sqlzipcode.Conditional = true;
					int intFetch = sqlzipcode.Read(strZipCode);
					sqlzipcode.Conditional = false;
					if (intFetch == 0)
					{
						// On a match (result 0) the city is capped at 18 characters before it is
						// assigned.
						string strCity = ExtCore_String.Truncate (context, sqlzipcode.City.Text, 18);
						ctlBankCity.Assign(strCity);
						// A blank nation is set to US once a zip matches.
						if (ctlBankNationCode.GetCode() == "")
						{
							ctlBankNationCode.SetIndex_Code ("US", false);
						}
						ctlBankState.Assign(sqlzipcode.State.Text);
					}
				}
			}
		}

		public void OnNationChanged(object sender, EventArgs evArgs)
		{
			this.SetNation ();
		}

		public void Prepare ()
		{
			TrlCore_Global global = this.context.global;
			// Get nation and state lists for Country/State ComboBox options
			// And associate with instance variables.
			TrlCore_SqlTable_Nation 		sqlnation 	= global.GetNations ();
			TrlCore_SqlTable_State		 	sqlstate	= global.GetStates ();
			// Create the form layout
			ExtDesk_Layout layout = this.OpenLayout ();
			layout.EventHandler_Activity = this.EventHandler_Activity;
			layout.OpenColumn ();
			// The committee combo is labelled from the global committee label and is filled later
			// by Prepare_Committee, after the layout is closed.
			this.ctlCommittee = layout.CreateComboBox (context.global.GetCommitteeLabel(), 240, 255, this.sqlaccount.CommitteeId, true);
			ctlCommittee.AutoSizeDropDownWidth();
			ctlBankName = layout.CreateTextBox ("Bank Name", 240, this.sqlaccount.BankName, true, 0, 0);
			ctlBankName.PrepareFirstCharUpper ();
			ctlBankNationCode = layout.CreateComboBox ( "Nation", 240, this.sqlaccount.BankNationCode, true);
			ctlBankNationCode.CodePresent = true;
			TrlDesk_Util.LoadComboBox (this.context, sqlnation, sqlnation.NationName, sqlnation.NationCode, sqlnation.PrimaryDivision, false, "", this.ctlBankNationCode);
			ctlBankNationCode.AutoSizeDropDownWidth();
			ctlBankNationCode.RegisterSelectedIndexChanged(this.OnNationChanged);
			ctlBankNationCode.Sorted = true;
			ctlBankStreet = layout.CreateTextBox ("Address", 240, this.sqlaccount.BankStreet, true, 0, 0);
			ctlBankStreet.PrepareFirstCharUpper ();
			ctlBankStreet2 = layout.CreateTextBox ("", 240, this.sqlaccount.BankStreet2, true, 0, 0);
			ctlBankStreet2.PrepareFirstCharUpper ();
			ctlBankCity = layout.CreateTextBox ("City", 240, this.sqlaccount.BankCity, true, 0, 0);
			ctlBankCity.PrepareFirstCharUpper ();
			ctlBankState = layout.CreateTextBox ("State:", 240, this.sqlaccount.BankState, true, 0, 0);
			ctlBankState.ctlLabel.AutoEllipsis = true;
			ctlBankZipCode = layout.CreateTextBox_SmartLabel (context.globalLabel.General_Zip, 240, this.sqlaccount.BankZipCode, true);
			ctlBankZipCode.RegisterLeave(OnLeaveZipCode);
			ctlWebSite = layout.CreateTextBox_Url ("Web Site", 240, this.sqlaccount.WebSite);

			layout.CloseColumn ();
			layout.OpenColumn ();
			ctlContactName 	= layout.CreateTextBox ("Contact Name", 140, this.sqlaccount.ContactName, true, 0, 0);
			ctlContactName.PrepareFirstCharUpper ();
			ctlABA 		= layout.CreateTextBox ("ABA Number", 140, this.sqlaccount.ABANumber, true, 0, 0);
			ctlPhone 	= layout.CreatePhoneBox ("Phone Number", 140, this.sqlaccount.PhoneNumber);
			ctlFax 		= layout.CreatePhoneBox ("Fax Number", 140, this.sqlaccount.FaxNumber);
			// Adds 20 units of vertical space before the inactive check box.
			layout.y += 20;
			ctlInactive 	= layout.CreateCheckBox ("This Account is Inactive", 200, this.sqlaccount.Inactive, true);
			layout.CloseColumn ();
			this.CloseLayout ();
			this.Prepare_Committee ();
			// Unless the database allows multiple internal committees, the user cannot change the
			// committee.
			if (this.sqlaccount.sqldatabase.MultipleInternalCommittees == false)
				ctlCommittee.ReadOnly = true;
			// Runs the zip lookup once for the loaded record, with null sender and args.
			this.OnLeaveZipCode(null, null);

		}

		public void Prepare_After ()
		{
			if (this.RecordId == 0)
				this.ctlBankNationCode.SetIndex_Code (this.context.global.sqlcommitteeMaster.NationCode.Text, false);
			else
				this.SetNation ();
		}

		public void Prepare_Committee ()
		{
			// Uses the committee table held on the primary database. BeginUpdate and EndUpdate sit
			// in try/finally, so the update is ended even if reading a row throws.
			TrlCore_SqlTable_Committee sqlcommittee = this.context.global.sqldatabasePrimary.sqlcommittees;

			this.ctlCommittee.BeginUpdate();
			try
			{
				int intX;
				for  (int count = 0; count < sqlcommittee.dtable.Rows.Count; count++)
				{
					intX = sqlcommittee.GetData(count);
        			// Rows whose GetData result is non-zero are skipped, and so are external
        			// committees, so only internal committees are listed.
        			if (intX != 0)
						continue;
					if (sqlcommittee.ExternalCommittee.Data == true)
						continue;
					this.ctlCommittee.Add (sqlcommittee.CommitteeName.Text, sqlcommittee.CommitteeId.Data);
				}
			}
			finally
			{
				this.ctlCommittee.EndUpdate();
			}
		}

		public void SetNation ()
		{
			string strPostalLabel 	= "";
			string strStateLabel 	= "";
			TrlDesk_ComboBox.GetNationCodeAndStateLabel (ctlBankNationCode, out strPostalLabel, out strStateLabel);
			switch (strPostalLabel) 
			{
				case "CA":  case "US":
					TrlDesk_TextBox.SetupComboboxOverlay_States (this.context, this.ctlBankState, strPostalLabel);
					// With PreventAddressEdit set, the US or CA state overlay is made read-only;
					// other nations have no overlay to lock.
					if (this.PreventAddressEdit == true)
						this.ctlBankState.SetReadOnly(true);
					break;
				default:
					this.ctlBankState.DeleteComboBoxOverlayIfPresent ();
				break;
			}
			// Set the label display.
			if ((strStateLabel == "") || (strStateLabel == "none"))
			{
				// An empty or "none" state label blanks the state label and falls back to "Postal
				// Code:".
				this.ctlBankState.ctlLabel.Text = "";
				this.ctlBankZipCode.ctlLabel.Text = "Postal Code:";
			}
			else
			{
				this.ctlBankState.ctlLabel.Text = strStateLabel + ":";
				// Same rule as the account panel: "Zip Code:" for US, or for no nation when the
				// master committee's nation is US.
				if ((strPostalLabel == "US") || ((this.context.global.sqlcommitteeMaster.NationCode.Text == "US" ) && (strPostalLabel == "")))
					this.ctlBankZipCode.ctlLabel.Text  = "Zip Code:";
				else
					this.ctlBankZipCode.ctlLabel.Text  = "Postal Code:";
			}
		}

	} // class
} // ns
