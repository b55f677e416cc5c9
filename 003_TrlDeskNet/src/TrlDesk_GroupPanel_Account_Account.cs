/*
 * A panel that lays out an account record's fields in two columns, bound to an account table the
 * caller assigns to sqlaccount before calling Prepare. Prepare builds and binds the controls and
 * fills the nation, account-type and FEC-type lists. It then runs the zip lookup once.
 * Prepare_After picks the nation, defaulting a new record to the master committee's nation.
 * Changing the nation runs SetNation, which switches the state box between a state-list overlay
 * and plain text and relabels the state and postal fields.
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
	public class TrlDesk_GroupPanel_Account_Account : ExtDesk_GroupPanel
	{
		// Controls
				public ExtDesk_ComboBox			ctlAccountNation;
		public ExtDesk_ComboBox			ctlAccountTypes;
		public ExtDesk_ComboBox			ctlAccountTypesFec;
		public ExtDesk_ComboBox			ctlCommittee;
		public ExtDesk_DateTimePicker	ctlLastBSDate;
		public ExtDesk_DateTimePicker	ctlStartingBalanceDate;
		public ExtDesk_DecimalBox		ctlCurrentBalance;
		public ExtDesk_DecimalBox		ctlLastBSBalance;
		public ExtDesk_DecimalBox		ctlStartingBalance;
		public ExtDesk_TextBox			ctlAccountCity;
		public ExtDesk_TextBox			ctlAccountName;
		public ExtDesk_TextBox			ctlAccountNumber;
		public ExtDesk_TextBox			ctlAccountState;
		public ExtDesk_TextBox			ctlAccountStreet;
		public ExtDesk_TextBox			ctlAccountStreet2;
		public ExtDesk_TextBox			ctlAccountZipCode;
		public ExtDesk_TextBox			ctlStartingCheck;
		/// <summary>
		/// Zero marks a new record. Prepare_After uses it to choose between defaulting the nation
		/// and applying the stored one.
		/// </summary>
		public 	int						RecordID;
		public EventHandler EventHandler_Activity;
		// Register
		public TrlCore_SqlTable_Account			sqlaccount;
		public TrlCore_Context context
		{
			get { return ((TrlCore_Context) base.context); }
		}
		// INSTANCE METHODS:

		public TrlDesk_GroupPanel_Account_Account (TrlCore_Context context, Bitmap bitmap)
		:
			base (context, bitmap)
		{
			
		}

		/// <summary>
		/// Passes this panel's nation, city, state and zip boxes to the shared zip lookup, with
		/// null in the two remaining slots.
		/// </summary>
		public void OnLeaveZipCode(object sender, EventArgs evArgs)
		{
			TrlDesk_SqlTableExtension_Address.GetCityStateByZipCode(this.context, null, this.ctlAccountNation, this.ctlAccountCity, this.ctlAccountState, this.ctlAccountZipCode, null);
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
			layout.intLabelWidth = 105;
			layout.EventHandler_Activity = this.EventHandler_Activity;
			layout.OpenColumn ();
			ctlAccountName = layout.CreateTextBox ("Account Name", 240, this.sqlaccount.AccountName, true, 0, 0);
			ctlAccountName.PrepareFirstCharUpper ();
			ctlAccountNation = layout.CreateComboBox ( "Nation", 240, this.sqlaccount.AccountNationCode, true);
			ctlAccountNation.CodePresent = true;
			TrlDesk_Util.LoadComboBox (this.context, sqlnation, sqlnation.NationName, sqlnation.NationCode, sqlnation.PrimaryDivision, false, "", this.ctlAccountNation);
			ctlAccountNation.AutoSizeDropDownWidth();
			ctlAccountNation.RegisterSelectedIndexChanged(this.OnNationChanged);
			ctlAccountNation.Sorted = true;
			ctlAccountStreet = layout.CreateTextBox ("Street", 240, this.sqlaccount.AccountStreet, true, 0, 0);
			ctlAccountStreet.PrepareFirstCharUpper ();
			ctlAccountStreet2 = layout.CreateTextBox ("", 240, this.sqlaccount.AccountStreet2, true, 0, 0);
			ctlAccountStreet2.PrepareFirstCharUpper ();
			ctlAccountCity = layout.CreateTextBox ("City", 240, this.sqlaccount.AccountCity, true, 0, 0);
			ctlAccountCity.PrepareFirstCharUpper ();
			ctlAccountState = layout.CreateTextBox (context.globalLabel.General_State.Label, 240, this.sqlaccount.AccountState, true, 0, 0);
			ctlAccountState.ctlLabel.AutoEllipsis = true;
			ctlAccountZipCode = layout.CreateTextBox_SmartLabel (context.globalLabel.General_Zip, 240, this.sqlaccount.AccountZipCode);
			// Leaving the zip box runs the shared zip lookup.
			ctlAccountZipCode.RegisterLeave(OnLeaveZipCode);

			layout.CloseColumn ();
			// The second column gets a 140 argument, and its fields are 120 wide.
			layout.OpenColumn (140);
			ctlAccountNumber = layout.CreateTextBox ("Account Number", 120, this.sqlaccount.AccountNumber, true, 0, 0);
			ctlAccountTypes = layout.CreateComboBox ("Account Type", 120, 0, this.sqlaccount.AccountTypeId);
			// Each type combo is created empty and filled right after it is created: account types
			// come from a table read here, FEC types from the table held on the global object.
			this.Prepare_AccountTypes ();
			ctlAccountTypesFec = layout.CreateComboBox ("FEC Account Type", 120, 0, this.sqlaccount.AccountFecTypeId);
			this.Prepare_AccountTypesFEC ();
			ctlStartingCheck 	= layout.CreateTextBox ("Starting Check Number", 120, this.sqlaccount.StartingCheckNumber, true, 0, 0);
			ctlStartingBalance 	= layout.CreateDecimalBox ("Starting Balance", 120, this.sqlaccount.StartingBalance, 2);
			ctlStartingBalanceDate = layout.CreateDateTimePicker ("Starting Balance Date", 120, this.sqlaccount.StartingBalanceDate);
			ctlStartingBalanceDate.ShowCheckBox = false;
			// When the account's transaction id is zero, the starting balance date defaults to the
			// current date and time.
			if (sqlaccount.TransactionId.Data == 0)
				sqlaccount.StartingBalanceDate.Data = DateTime.Now;
			ctlLastBSBalance	= layout.CreateDecimalBox ("Last Statement Balance", 120, this.sqlaccount.LastBankStatementBalance, 2);
			ctlLastBSBalance.ReadOnly = true;
			ctlLastBSDate 		= layout.CreateDateTimePicker ("Last Statement Date", 120, this.sqlaccount.LastBankStatementDate);
			ctlLastBSDate.Enabled = false;
			ctlLastBSDate.ShowCheckBox = false;
			// Unlike the other decimal boxes, this one is given no table column.
			ctlCurrentBalance	= layout.CreateDecimalBox ("Current Balance", 120, 2, true);
			ctlCurrentBalance.ReadOnly = true;
			layout.CloseColumn ();
			this.CloseLayout ();
			// Runs the zip lookup once with null sender and args, so the loaded record is treated
			// as if the user had just left the zip box.
			this.OnLeaveZipCode(null, null);

		}

		public void Prepare_AccountTypes()
		{
			// Reads the whole account-type table on each call and adds one item per row, holding
			// the type text and id, in table order. Items are appended without clearing, so a
			// second call would list each type twice.
			TrlCore_SqlTable_AccountType sqlaccounttype = new TrlCore_SqlTable_AccountType(this.context, true);
			sqlaccounttype.SqlLoad(null);
			for (int count = 0; count < sqlaccounttype.dtable.Rows.Count; count++)
			{
				sqlaccounttype.GetData(count);
				this.ctlAccountTypes.Add(sqlaccounttype.AccountType.Text, sqlaccounttype.AccountTypeId.Data);
			}
		}

		public void Prepare_AccountTypesFEC()
		{
			// Uses the table already held on the global object and reads nothing itself; an empty
			// table leaves the combo empty. Like the account-type list, items are appended without
			// clearing.
			TrlCore_SqlTable_AccountTypeFEC sqlaccounttypefec = this.context.global.sqlaccounttypefec;
			for (int count = 0; count < sqlaccounttypefec.dtable.Rows.Count; count++)
			{
				sqlaccounttypefec.GetData(count);
				this.ctlAccountTypesFec.Add(sqlaccounttypefec.AccountFECType.Text, sqlaccounttypefec.AccountFECTypeId.Data);
			}
		}

		public void Prepare_After ()
		{
			// A new record (id 0) is set to the master committee's nation code; an existing record
			// calls SetNation directly for its stored nation.
			if (this.RecordID == 0)
				this.ctlAccountNation.SetIndex_Code (this.context.global.sqlcommitteeMaster.NationCode.Text, false);
			else
				this.SetNation ();
		}

		public void SetNation ()
		{
			string strPostalLabel 	= "";
			string strStateLabel 	= "";
			TrlDesk_ComboBox.GetNationCodeAndStateLabel (ctlAccountNation, out strPostalLabel, out strStateLabel);
			// Only the codes CA and US get a state-list overlay on the state text box. Any other
			// code, including an empty one, removes the overlay.
			switch (strPostalLabel) 
			{
				case "CA":  case "US":
					TrlDesk_TextBox.SetupComboboxOverlay_States (this.context, this.ctlAccountState, strPostalLabel);
					break;
				default:
					this.ctlAccountState.DeleteComboBoxOverlayIfPresent ();
				break;
			}
			// Set the label display.
			if ((strStateLabel == "") || (strStateLabel == "none"))
			{
				// An empty or "none" state label blanks the state label and falls back to "Postal
				// Code:".
				this.ctlAccountState.ctlLabel.Text = "";
				this.ctlAccountZipCode.ctlLabel.Text = "Postal Code:";
			}
			else
			{
				this.ctlAccountState.ctlLabel.Text = strStateLabel + ":";
				// "Zip Code:" is used for US, or when no nation is chosen and the master
				// committee's nation is US. For example, code GB with a state label gets "Postal
				// Code:".
				if ((strPostalLabel == "US") || ((this.context.global.sqlcommitteeMaster.NationCode.Text == "US" ) && (strPostalLabel == "")))
					this.ctlAccountZipCode.ctlLabel.Text  = "Zip Code:";
				else
					this.ctlAccountZipCode.ctlLabel.Text  = "Postal Code:";
			}
		}

	} // class
} // ns
