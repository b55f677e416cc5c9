/*
 * Shows a creditor's name, address and debt details taken from the F8Desc record set by the
 * caller, with one OK button that returns DialogResult.OK to the parent form. PrepareControls lays
 * out a creditor group and a payment group and adds the OK button. It then calls
 * PrepareControls_Set, which copies F8Desc values into the controls and locks most of them. F8Desc
 * must be assigned before the controls are filled, and VerifyParameters abends when it is null.
 */
using System;
using System.Net.Http;
using System.Web;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using FecDisclosure;
using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_DebtSettlementIII : TrlDesk_Panel_Form
	{
		public ExtDesk_Button ctlOK;
		public ExtDesk_CheckBox ctlAmended;
		public ExtDesk_CheckBox ctlDisputed;
		public ExtDesk_CheckBox ctlOtherCommittees;
		public ExtDesk_CheckBox ctlResidualFunds;
		public ExtDesk_CheckBox ctlSufficientFunds;
		public ExtDesk_DateTimePicker ctlDateIncurred;
		public ExtDesk_DateTimePicker ctlEndingDate;
		public ExtDesk_DateTimePicker ctlTerminationDate;
		ExtDesk_GroupBox ctlGpCreditor;
		ExtDesk_GroupBox ctlGpPayment;
		public ExtDesk_RichTextBox ctlCommitteeDetails;
		public ExtDesk_RichTextBox ctlDisbursement;
		public ExtDesk_RichTextBox ctlPaymentPlan;
		public ExtDesk_TextBox ctlAmountOffered;
		public ExtDesk_TextBox ctlAmountOwed;
		public ExtDesk_TextBox ctlCity;
		public ExtDesk_TextBox ctlCreditorsOwedInPartII;
		public ExtDesk_TextBox ctlCreditorsPaidInPartII;
		public ExtDesk_TextBox ctlDebts;
		public ExtDesk_TextBox ctlDisbursements;
		public ExtDesk_TextBox ctlEndingBalance;
		public ExtDesk_TextBox ctlFirstName;
		public ExtDesk_TextBox ctlLastName;
		public ExtDesk_TextBox ctlLiquidatedAssets;
		public ExtDesk_TextBox ctlMiddleName;
		public ExtDesk_TextBox ctlNumberOfCreditors;
		public ExtDesk_TextBox ctlNumberOfCreditorsPartII;
		public ExtDesk_TextBox ctlOrganizationName;
		public ExtDesk_TextBox ctlReciepts;
		public ExtDesk_TextBox ctlState;
		public ExtDesk_TextBox ctlStreet;
		public ExtDesk_TextBox ctlStreet2;
		public ExtDesk_TextBox ctlSuffix;
		public ExtDesk_TextBox ctlTitle;
		public ExtDesk_TextBox ctlTotalBalance;
		public ExtDesk_TextBox ctlZip;
		/// <summary>
		/// This is the source of every value that PrepareControls_Set shows. It is read there
		/// without a null check, so the caller must set it first.
		/// </summary>
		public TrlCore_F8Desc F8Desc;
//-----------------------------------------------------------------------

		TrlCore_SqlTable_ZipCode sqlzipcode;

		public TrlDesk_Compact_DebtSettlementIII (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
		{
			this.sqlzipcode = new TrlCore_SqlTable_ZipCode (context);

	// Register this window
			this.WindowId = 51618;
			this.WindowPreferenceVersion = 1;
		}
//-----------------------------------------------------------------------

		public static void Main_Orig(TrlCore_Context context) 
		{
			try 
			{
			}
			catch (Exception e)
			{
				// A shutdown caused by a failed reconnect is rethrown unchanged. Any other
				// exception goes to ProcessException_Core and is not rethrown.
				if (((ExtCore_Global)context.global).ShutdownRequested_UnableToReconnect) {throw;}

				ExtCore_Util.ProcessException_Core(context, e);
			}
		}
//-----------------------------------------------------------------------

		public void OnClickOK(object sender, EventArgs evArgs)
		{
			// Closes the panel and hands DialogResult.OK back to the parent form. No control
			// values are read or saved here.
			ReturnToParentForm (DialogResult.OK);
		}
//-----------------------------------------------------------------------

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout) 
		{
			this.ctlGpCreditor = layout.OpenGroup ("Creditor Information");
			this.ctlOrganizationName = layout.CreateTextBox ("Creditor Organization Name", 198, 100);

			// This label separates the organization name from the personal name fields, so the
			// creditor is given either as an organization or as a person.
			layout.CreateLabel ("Or", true);
			this.ctlFirstName = layout.CreateTextBox ("Creditor First Name", 198, 100);
			this.ctlMiddleName = layout.CreateTextBox ("Creditor Middle Name", 198, 100);
			this.ctlLastName = layout.CreateTextBox ("Creditor Last Name", 198, 100);
			this.ctlTitle = layout.CreateTextBox ("Creditor Title", 198, 100);
			this.ctlSuffix = layout.CreateTextBox ("Creditor Suffix", 198, 100);
			
			this.ctlStreet = layout.CreateTextBox ("Street", 198, 100);
			// This is the second street line, given an empty caption instead of its own label.
			this.ctlStreet2 = layout.CreateTextBox ("", 198, 100);
			// City, state and zip share the one City/State/Zip caption, and the state and zip
			// boxes pass a null label.
			this.ctlCity = layout.CreateTextBox ("City/State/Zip", 100, 68, false);
			this.ctlState = layout.CreateTextBox (null, 30, 68, false);
			this.ctlZip = layout.CreateTextBox (null, 68, 68);

			layout.CloseGroup ();

			// Adds a 5-unit horizontal gap before the payment group opens.
			layout.x += 5;
			this.ctlGpPayment = layout.OpenGroup ("Payment Information");
			this.ctlAmountOwed = layout.CreateTextBox ("Amount Owed", 100, 100);
			this.ctlAmountOffered = layout.CreateTextBox ("Amount offered", 100, 100);
			this.ctlDateIncurred = layout.CreateDateTimePicker ("Date Incurred", 100, 100);
			this.ctlDisputed = layout.CreateCheckBox ("Disputed Debt");
			layout.CloseGroup ();
			// Gives both groups the same width once each is closed and its contents are placed.
			layout.SyncWidths (this.ctlGpCreditor, this.ctlGpPayment);

	// Standard Form Controls
			this.ctlOK = CreateControlButton ("OK", new EventHandler (this.OnClickOK));

			// This call must come after every control above exists, because it writes into them.
			PrepareControls_Set ();
		}
//-----------------------------------------------------------------------

		public void PrepareControls_Set ()
		{
			// The currency format follows the current culture, so 1234.5 shows as $1,234.50 under
			// en-US.
			this.ctlAmountOwed.Text = this.F8Desc.decAmountOwed.ToString("c");
			this.ctlDateIncurred.Value = this.F8Desc.dtDateIncurred;
			this.ctlCity.Text = this.F8Desc.strCity;
			this.ctlFirstName.Text = this.F8Desc.strFirstName;
			this.ctlLastName.Text = this.F8Desc.strLastName;
			this.ctlOrganizationName.Text = this.F8Desc.strCompanyName;
			this.ctlState.Text = this.F8Desc.strState;
			this.ctlStreet.Text = this.F8Desc.strStreet;
			this.ctlStreet2.Text = this.F8Desc.strStreet2;
			this.ctlZip.Text = this.F8Desc.strZip;
			this.ctlAmountOffered.Text = this.F8Desc.decAmountOwed.ToString("c");
			// Locks the owed amount, the date, the first name and the address fields.
			// Organization, middle and last name, title, suffix and amount offered are left
			// editable.
			this.ctlAmountOwed.ReadOnly = true;
			this.ctlDateIncurred.ReadOnly = true;
			this.ctlCity.ReadOnly = true;
			this.ctlFirstName.ReadOnly = true;
			this.ctlState.ReadOnly = true;
			this.ctlStreet.ReadOnly = true;
			this.ctlStreet2.ReadOnly = true;
			this.ctlZip.ReadOnly = true;
		}
//-----------------------------------------------------------------------

        public override void VerifyParameters()
        {
			// Abends with a missing-parameter error that names F8Desc, because PrepareControls_Set
			// reads it without checking.
			if (this.F8Desc == null) {ExtCore_Util.Abend_ParameterMissing(context, ExtCore_Debug.GetSourceLoc (), "F8Desc");}
        }
    }
}
