/*
 * Edits the single payment gateway configuration record as a form card, and lets developers send
 * test charges through the chosen gateway. Launch opens the card on record 1. Read loads that
 * record, and PrepareControls lays out bound controls whose values are written back by
 * StandardApply. A group of radio buttons picks the provider: PrepareControls_Checked turns the
 * stored ProviderTypeId into a checked button, and ActionApply turns the checked button back into
 * that id, so the two mappings must stay paired. SetCheckedControls runs on every radio change and
 * enables only the credential boxes the selected provider uses. Validate and the test handlers
 * check BoundControlsUpdated and the saved test flag before they act.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ExtCore;
using ExtCore.Extension;

namespace ExtDeskNet
{
	/// <summary>
	/// Card panel bound to one ExtCore_SqlTable_CreditCardProvider row; base-class helpers
	/// (StandardApply, SqlGroupRead, BoundControlTextChanged) do the saving and change tracking.
	/// </summary>
	public class ExtDesk_Card_CreditCardProvider : ExtDesk_Panel_Card
	{
		// ------- fields ------

		public ExtDesk_RadioButton ctlAnedot;
		/// <summary>
		/// Each provider radio button pairs with one ProviderTypeId code in ActionApply and
		/// PrepareControls_Checked: none 0, this one 1, Payjunction 2, PayPal Pro 3, Vanco 4,
		/// Anedot 6, ICSAccess 8, PayPal Payflow 9.
		/// </summary>
		public ExtDesk_RadioButton ctlAuthorizeNet;
		public ExtDesk_Button ctlGateway;
		/// <summary>
		/// Created only when context.global.Developer is true, so it stays null otherwise; Validate
		/// checks it for null for this reason.
		/// </summary>
		public ExtDesk_CheckBox ctlGatewayTest;
		public ExtDesk_Button ctlGoogle;
		public ExtDesk_TextBox ctlGoogleMerchantID;
		public ExtDesk_TextBox ctlGoogleMerchantKey;
		public ExtDesk_RadioButton ctlICSAccess;
		public ExtDesk_TextBox ctlIcsID;
		/// <summary>
		/// Developer-only picker bound to GatewayLastPostedDate; null when the Developer flag is
		/// off.
		/// </summary>
		public ExtDesk_DateTimePicker ctlLastGatewayPostedDate;
		public ExtDesk_TextBox ctlLoginID;
		public ExtDesk_RadioButton ctlNoGateway;
		public ExtDesk_TextBox ctlPassword;
		public ExtDesk_RadioButton ctlPayPalFlow;
		public ExtDesk_RadioButton ctlPayPalPro;
		public ExtDesk_RadioButton ctlPayjunction;
		public ExtDesk_TextBox ctlStoreID;
		/// <summary>
		/// Developer-only amount box; it starts at 5.00, and the internal test paths add 1 to it
		/// after each charge, so repeated tests send different amounts.
		/// </summary>
		public ExtDesk_DecimalBox ctlTestAmount;
		public ExtDesk_TextBox ctlTestCVV;
		public ExtDesk_TextBox ctlTestCreditCard;
		public ExtDesk_DateTimePicker ctlTestExpireDate;
		public ExtDesk_TextBox ctlTransKey;
		public ExtDesk_CheckBox ctlUseAmericanExpress;
		public ExtDesk_CheckBox ctlUseChecking;
		public ExtDesk_CheckBox ctlUseDiscover;
		public ExtDesk_CheckBox ctlUseGoogleCheckOut;
		public ExtDesk_CheckBox ctlUseMasterCard;
		public ExtDesk_CheckBox ctlUsePurchaseOrders;
		public ExtDesk_CheckBox ctlUseVisa;
		public ExtDesk_RadioButton ctlVanco;
		public ExtDesk_TextBox ctlVancoClientID;
		public ExtDesk_TextBox ctlVancoPassword;
		public ExtDesk_TextBox ctlVancoUserID;
		/// <summary>
		/// The record behind the card; the constructor also assigns it to the base sqltable, so
		/// base reads and applies act on this same object.
		/// </summary>
		public ExtCore_SqlTable_CreditCardProvider sqlcreditcardprovider;

	// ------- constructor ------

	    public ExtDesk_Card_CreditCardProvider(ExtCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
	    {
			this.WindowId						= 52112;
			this.WindowPreferenceVersion		= 1;
			this.IncludeTabControl				= false;
			this.ShowCancelButton				= true;
			this.ShowDeleteButton				= false;
			this.ShowPrintButton				= false;
			// Assigning the same table to the base sqltable field is what lets StandardApply and
			// StandardCancel in the base act on this record without further wiring.
			this.sqlcreditcardprovider			= new ExtCore_SqlTable_CreditCardProvider(context, context.global.sqldatabasePrimary, true);
			this.sqltable						= this.sqlcreditcardprovider;
			this.TreeNodeImage					= ExtDesk_Icon.credit_card_16;
	    }

	// ------- actions ------

		public override void ActionApply()
		{
			// The chain picks the first checked button in this order. If none is checked,
			// ProviderTypeId is left as loaded and is not marked Modified.
			if (this.ctlNoGateway.Checked)
			{
				// Setting Modified with Data makes the value part of what StandardApply writes,
				// even though no control is bound to ProviderTypeId.
				this.sqlcreditcardprovider.ProviderTypeId.Data = 0;
				this.sqlcreditcardprovider.ProviderTypeId.Modified = true;
			}
			else if (this.ctlAuthorizeNet.Checked)
			{
				this.sqlcreditcardprovider.ProviderTypeId.Data = 1;
				this.sqlcreditcardprovider.ProviderTypeId.Modified = true;
			}
			else if (this.ctlPayjunction.Checked)
			{
				this.sqlcreditcardprovider.ProviderTypeId.Data = 2;
				this.sqlcreditcardprovider.ProviderTypeId.Modified = true;
			}
			else if (this.ctlICSAccess.Checked)
			{
				this.sqlcreditcardprovider.ProviderTypeId.Data = 8;
				this.sqlcreditcardprovider.ProviderTypeId.Modified = true;
			}
			else if (this.ctlVanco.Checked)
			{
				this.sqlcreditcardprovider.ProviderTypeId.Data = 4;
				this.sqlcreditcardprovider.ProviderTypeId.Modified = true;
			}
			else if (this.ctlPayPalPro.Checked)
			{
				this.sqlcreditcardprovider.ProviderTypeId.Data = 3;
				this.sqlcreditcardprovider.ProviderTypeId.Modified = true;
			}
			else if (this.ctlPayPalFlow.Checked)
			{
				this.sqlcreditcardprovider.ProviderTypeId.Data = 9;
				this.sqlcreditcardprovider.ProviderTypeId.Modified = true;
			}
			else if (this.ctlAnedot != null && this.ctlAnedot.Checked)
			{
				this.sqlcreditcardprovider.ProviderTypeId.Data = 6;
				this.sqlcreditcardprovider.ProviderTypeId.Modified = true;
			}

			// Runs after the provider id is set so the save includes it together with the bound
			// controls.
			this.StandardApply();
			return;
		}

		public override void ActionCancel()
		{
			this.StandardCancel();
			return;
		}

		public  void GatewayTest_Anedot()
		{
            ExtCore_CreditCard_Anedot credit                               = new ExtCore.Extension.ExtCore_CreditCard_Anedot(context);
			String XMLResponse                                      = "";

			// The method returns at once unless the ctlAnedot button exists and is checked, so
			// callers can invoke it without checking the provider first.
			if (this.ctlAnedot == null || !this.ctlAnedot.Checked)
			{
				return;
			}

 			// Credentials and the test flag are read from the saved record, not from the text
 			// boxes, so unapplied edits are not used.
 			credit.TestOnly                                         = this.sqlcreditcardprovider.TestAccountEnabled.Data;
			credit.FirstName                                        = "Tester";
			credit.LastName                                         = "Schaltze";
			credit.Address1                                         = "201 Nenni Path";
			credit.City                                             = "Nome";
			credit.State                                            = "AK";
			credit.Zip                                              = "99999";

			credit.CardNumber                                       = "5454545454545454";
			credit.SetCreditCardDate("12", "17");
			credit.CardCVVCode                                      = "111";
			credit.Amount                                           = this.ctlTestAmount.Data;
			// The amount is read before the box is raised by 1: a box showing 5.00 charges 5.00
			// and then shows 6.00.
			this.ctlTestAmount.Data                                 = this.ctlTestAmount.Data + 1;
			credit.EmailAddress                                     = "support@vendor.example";
			credit.Phone                                            = "(555) 555-0100";
			credit.FrequencyTypeId                                  = 49222;

			credit.AuthorizeStoreID                                 = this.sqlcreditcardprovider.StoreId.Text;
			credit.AuthorizeIcsID                                   = this.sqlcreditcardprovider.IcsId.Text;
			credit.AuthorizeLoginID                                 = this.sqlcreditcardprovider.LoginId.Text;			
			credit.ValidateCard(out XMLResponse);
			return;
		}

		public void GatewayTest_AuthorizeNet()
		{
			String XMLResponse = "";
			ExtCore_CreditCard_AuthorizeNet credit = new ExtCore_CreditCard_AuthorizeNet(this.context);

			// The message only tells the user which server is meant; TestOnly below is the setting
			// that goes to the gateway object.
			if (this.sqlcreditcardprovider.TestAccountEnabled.Data == true)
			{
				MessageBox.Show("Note: This Test will goto the [Test Server].");
			}
			else
			{
				MessageBox.Show("Note: This Test will goto the [Production Server].");
			}

			credit.TestOnly = this.sqlcreditcardprovider.TestAccountEnabled.Data;

			// Values are trimmed so stray spaces typed into the bound boxes do not reach the
			// gateway.
			credit.AuthorizeLoginID = this.sqlcreditcardprovider.LoginId.Text.Trim();
			credit.AuthorizePassword = this.sqlcreditcardprovider.Password.Text.Trim();
			credit.AuthorizeTransKey = this.sqlcreditcardprovider.TransKey.Text.Trim();
			credit.AuthorizeStoreID = this.sqlcreditcardprovider.StoreId.Text.Trim();
			credit.AuthorizeTransKey = "";

			credit.FirstName = "John";
			credit.LastName = "Smith";
			credit.Address1 = "6525 Water Park Ave";
			credit.City = "Minneapolis";
			credit.State = "MN";
			credit.Zip = "55404";
			credit.NationCode = "US";
			credit.Description = "Test Transaction description";

			credit.CardNumber = "4111111111111111";
			credit.SetCreditCardDate("10", "15");
			credit.CardCVVCode = "123";

			decimal iAmount = decimal.Parse("1.00");
			credit.Amount = iAmount;

			// ValidateCard returns whether the charge was authorized and passes the raw gateway
			// reply out through XMLResponse, and the result box below shows both with
			// Result_ErrorDesc.
			bool Authorized = credit.ValidateCard(out XMLResponse);

			ExtDesk_Compact_MessageBox.Launch(this.context, "AUTH=" + Authorized.ToString() + "\nMESS=" + XMLResponse + "\nERROR=" + credit.Result_ErrorDesc, null);
			return;
		}
		/// <summary>
		/// Only reached through OnClick_GoogleTest, which refuses to run while BoundControlsUpdated
		/// is set, so the saved record matches the screen.
		/// </summary>
		public void GatewayTest_Google()
		{
			String XMLResponse = "";
			ExtCore_CreditCard_GoogleCheckOut credit = new ExtCore_CreditCard_GoogleCheckOut(this.context);

			if (this.sqlcreditcardprovider.TestAccountEnabled.Data == true)
			{
				MessageBox.Show("Note: This Test will goto the [SandBox Test Server].");
			}
			else
			{
				MessageBox.Show("Note: This Test will goto the [Production Server].");
			}

			credit.TestOnly = this.sqlcreditcardprovider.TestAccountEnabled.Data;

			credit.AuthorizeLoginID = this.sqlcreditcardprovider.LoginId.Text.Trim();
			credit.AuthorizePassword = this.sqlcreditcardprovider.Password.Text.Trim();
			credit.AuthorizeTransKey = this.sqlcreditcardprovider.TransKey.Text.Trim();
			credit.AuthorizeStoreID = this.sqlcreditcardprovider.StoreId.Text.Trim();
			credit.AuthorizeTransKey = "";

			// No buyer or card fields are set for this provider; ValidateCard is called with the
			// credentials alone, and its result is shown as the cart check.
			bool Authorized = credit.ValidateCard(out XMLResponse);

			ExtDesk_Compact_MessageBox.Launch(this.context, "Google Redirect Cart valid?=" + Authorized.ToString() + "\nGoogle XMLResponse=\n" + XMLResponse, null);
			return;
		}

		public void GatewayTest_ICSAccess()
		{
			String XMLResponse                                                 = "";
			ExtCore_CreditCard_ICSAccess credit                                = new ExtCore.Extension.ExtCore_CreditCard_ICSAccess(this.context);

			credit.TestOnly														= true;
			// Picks the server note from the saved test flag; TestOnly is then set from the same
			// flag.
			if (this.sqlcreditcardprovider.TestAccountEnabled.Data == true)
			{
				MessageBox.Show("Note: This Test will goto the [Test Server].");
			}
			else
			{
				MessageBox.Show("Note: This Test will goto the [Production Server].");
			}

			credit.TestOnly                                                     = this.sqlcreditcardprovider.TestAccountEnabled.Data;
			credit.AuthorizeLoginID                                             = this.sqlcreditcardprovider.LoginId.Text.Trim();
			credit.AuthorizeStoreID                                             = this.sqlcreditcardprovider.StoreId.Text.Trim();
			credit.AuthorizeIcsID                                               = this.sqlcreditcardprovider.IcsId.Text.Trim();
			credit.AuthorizePassword                                            = "";
			credit.AuthorizeTransKey                                            = "";

			credit.EmailAddress                                                 = "john.smith@test.example";
			credit.FirstName                                                    = "John";
			credit.LastName                                                     = "Smith";
			credit.Address1                                                     = "6525 Water Park Ave";
			credit.City                                                         = "Minneapolis";
			credit.State                                                        = "MN";
			credit.Zip                                                          = "55404";
			credit.NationCode                                                   = "US";
			credit.Description                                                  = "My Product Purchase";

			credit.CardNumber                                                   = "a4111b/111c/11 11/11-111";
			credit.SetCreditCardDate("03", "09");
			credit.CardCVVCode                                                  = "123";

			credit.Amount                                                       = decimal.Parse("1.40");
			credit.Tax                                                          = decimal.Parse("0.00");
			
			credit.Phone				                                        = "(555) 555-5555";
			credit.HTTP_REMOTE_IP_ADDR	                                        = "192.168.34.9";
			credit.OrderTrackingOrInvoiceID                                     = "00001";
			// The result box shows the authorization flag, the raw reply and Result_ErrorDesc in
			// the same layout as the other direct gateway tests.
			bool Authorized                                                     = credit.ValidateCard(out XMLResponse);
			ExtDesk_Compact_MessageBox.Launch(this.context, "AUTH=" + Authorized.ToString() + "\nMESS=" + XMLResponse + "\nERROR=" + credit.Result_ErrorDesc, null);
			return;
		}

		public void GatewayTest_Payjunction()
		{
			String XMLResponse                            = "";
			ExtCore_CreditCard_Payjunction credit         = new ExtCore.Extension.ExtCore_CreditCard_Payjunction(context);

			if (this.sqlcreditcardprovider.TestAccountEnabled.Data == true)
			{
				MessageBox.Show("Note: This Test will goto the [Test Server].");
			}
			else
			{
				MessageBox.Show("Note: This Test will goto the [Production Server].");
			}

			// The test flag comes from the saved record, as in the other gateway tests, so the
			// checkbox must be applied before it takes effect.
			credit.TestOnly                                = this.sqlcreditcardprovider.TestAccountEnabled.Data;

			credit.AuthorizeLoginID                        = this.sqlcreditcardprovider.LoginId.Text.Trim();
			credit.AuthorizePassword                       = this.sqlcreditcardprovider.Password.Text.Trim();
			credit.AuthorizeTransKey                       = this.sqlcreditcardprovider.TransKey.Text.Trim();
			credit.AuthorizeStoreID                        = this.sqlcreditcardprovider.StoreId.Text.Trim();
			credit.AuthorizeTransKey                       = "";

			credit.FirstName                               = "John";
			credit.LastName                                = "Smith";
			credit.Address1                                = "6525 Water Park Ave";
			credit.City                                    = "Minneapolis";
			credit.State                                   = "MN";
			credit.Zip                                     = "55404";
			credit.NationCode                              = "US";
			credit.Description                             = "Test Transaction description";

			credit.CardNumber                              = "4433221111223344";
			credit.SetCreditCardDate("09", "10");
			credit.CardCVVCode                             = "123";

			decimal iAmount                                = decimal.Parse("0.35");
			credit.Amount                                  = iAmount;

			bool Authorized                                = credit.ValidateCard(out XMLResponse);

			ExtDesk_Compact_MessageBox.Launch(this.context, "AUTH=" + Authorized.ToString() + "\nMESS=" + XMLResponse + "\nERROR=" + credit.Result_ErrorDesc, null);
			return;
		}

		/// <summary>
		/// Sends a fixed test sale using the saved Vanco credentials; the amount is 10.50 plus 1,
		/// so 11.50.
		/// </summary>
		public void GatewayTest_Vanco()
		{
			String XMLResponse = "";
			ExtCore_CreditCard_Vanco credit = new ExtCore_CreditCard_Vanco(this.context);

			if (this.sqlcreditcardprovider.TestAccountEnabled.Data == true)
			{
				MessageBox.Show("Note: This Test will goto the [Vanco - SandBox Test Server].");
			}
			else
			{
				MessageBox.Show("Note: This Test will goto the [Vanco - Production Server].");
			}

			credit.TestOnly = this.sqlcreditcardprovider.TestAccountEnabled.Data;

			credit.VancoUserID = this.sqlcreditcardprovider.VancoUserId.Text.Trim();
			credit.VancoClientID = this.sqlcreditcardprovider.VancoClientId.Text.Trim();
			credit.VancoPassword = this.sqlcreditcardprovider.VancoPassword.Text.Trim();
			// The current time to the second becomes the order id, so tests run in different
			// seconds get different ids; two tests in the same second share one.
			credit.OrderTrackingOrInvoiceID = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

			credit.AuthorizeTransKey = "";

			credit.FirstName = "John";
			credit.LastName = "Smith";
			credit.Address1 = "6525 Water Park Ave";
			credit.City = "Minneapolis";
			credit.State = "MN";
			credit.Zip = "55404";
			credit.NationCode = "US";
			credit.Description = "Test Transaction description";

			credit.CardNumber = "4433221111223344";
			credit.SetCreditCardDate("09", "10");
			credit.CardCVVCode = "123";

			decimal iAmount = decimal.Parse("10.50");
			iAmount = iAmount + 1;
			credit.Amount = iAmount;

			bool Authorized = credit.ValidateCard(out XMLResponse);

			ExtDesk_Compact_MessageBox.Launch(this.context, "Credit Cart valid?=" + Authorized.ToString() + "\nVanco XMLResponse=\n" + XMLResponse, null);
			return;
		}

		/// <summary>
		/// Event-handler entry point; the sender must be an ExtDesk_Form, since it is cast and used
		/// as the form creator and its context is taken from it.
		/// </summary>
		public static void Launch(object sender, EventArgs eventargs)
		{
			ExtDesk_Card_CreditCardProvider obj = new ExtDesk_Card_CreditCardProvider(sender.GetContext(), (ExtDesk_Form) sender);
			// The card always opens record 1; Read creates that record if it is missing and asks
			// the user to open the card again.
			obj.RecordID = 1;
			// Prepare must run before LaunchAsMDIForm so the record is read and the controls are
			// built before the window is shown.
			obj.Prepare();
			obj.LaunchAsMDIForm();
			return;
		}

		/// <summary>
		/// Shared by all provider radio buttons: it re-applies the enable rules, then flags the
		/// card as changed so the save button state follows.
		/// </summary>
		public void OnChecked(object sender, EventArgs evArgs)
		{
			this.SetCheckedControls();
			// The flag is set by hand because the provider choice is not a bound control, and the
			// later test handlers refuse to run while it is true.
			this.BoundControlsUpdated = true;
			this.BoundControlTextChanged();
			return;
		}


		/// <summary>
		/// Runs on each change of the developer test checkbox; unchecking does nothing, and
		/// checking offers to fill in fixed test credentials.
		/// </summary>
		public void OnChecked_GatewayTest(object sender, EventArgs evArgs)
		{
			if (this.ctlGatewayTest.Checked == false)
			{
				return;
			}

			if (this.context.global.Developer == true)
			{
				if (this.ctlVanco.Checked == true)
				{
					// Button2 (Cancel) is the default, so pressing Enter keeps the current
					// credentials.
					DialogResult DialogResult = MessageBox.Show("[Internal] Would you like replace the VANCO login information with [Northwind Software] default login test account?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
					if (DialogResult == DialogResult.Cancel)
					{
						return;
					}
					// Marking each box Modified makes the new text part of the next apply;
					// Validate later requires this exact user id while the test checkbox is on.
					this.ctlVancoUserID.Text = "VANCO_TEST_USER_ID";
					this.ctlVancoUserID.Modified = true;
					this.ctlVancoClientID.Text = "VANCO_TEST_CLIENT_ID";
					this.ctlVancoClientID.Modified = true;
					this.ctlVancoPassword.Text = "VANCO_TEST_PASSWORD";
					this.ctlVancoPassword.Modified = true;
				}
				else if (this.ctlAnedot.Checked == true)
				{
					// The ctlAnedot branch only runs when the ctlVanco button is not checked; with
					// any other provider, checking the box changes nothing.
					DialogResult DialogResult = MessageBox.Show("[Internal] Would you like replace the Anedot login information with the [Northwind Software] default login test account?", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
					if (DialogResult == DialogResult.Cancel)
					{
						return;
					}
					this.ctlLoginID.Text = "developer1@vendor.example";
					this.ctlLoginID.Modified = true;
					this.ctlStoreID.Text = "ANEDOT_API_TOKEN_PLACEHOLDER";
					this.ctlStoreID.Modified = true;
					this.ctlIcsID.Text = "ANEDOT_CAMPAIGN_UID_PLACEHOLDER";
					this.ctlIcsID.Modified = true;
				}
			}
			return;
		}


		/// <summary>
		/// Registered only when the ApplMode test in PrepareControls passes, since only then do the
		/// Google controls exist.
		/// </summary>
		public void OnChecked_Google(object sender, EventArgs evArgs)
		{
			if (this.ctlUseGoogleCheckOut.Checked == true)
			{
				this.ctlGoogleMerchantID.Enabled = true;
				this.ctlGoogleMerchantKey.Enabled = true;
			}
			else
			{
				this.ctlGoogleMerchantID.Enabled = false;
				this.ctlGoogleMerchantKey.Enabled = false;
			}
			// Toggling the checkbox counts as a change so the card asks to be saved.
			this.BoundControlsUpdated = true;
			this.BoundControlTextChanged();
			return;
		}

		public void OnClick_GoogleTest(object sender, EventArgs evArgs)
		{
			// Blocks the test while changes are unsaved because GatewayTest_Google reads
			// credentials from the stored record.
			if (this.BoundControlsUpdated == true)
			{
				MessageBox.Show("Please [Apply] and save settings before testing.");
				return;
			}
			this.GatewayTest_Google();
			return;
		}
		/// <summary>
		/// Developer test button. It needs saved settings and the saved test-server flag, then
		/// charges the developer card fields through the ctlVanco path or hands off to
		/// GatewayTest_Anedot.
		/// </summary>
		public void OnClick_Internal_GatewayTest(object sender, EventArgs evArgs)
		{
			bool Authorized                   = false;
			ExtCore_CreditCard credit         = null;
			String XMLResponse                = "";

			if ( this.BoundControlsUpdated == true)
			{
				MessageBox.Show("Please save settings before testing.");
				return;
			}

			// This guard keeps the internal test from charging the production server: the saved
			// test flag must be on.
			if (this.sqlcreditcardprovider.TestAccountEnabled.Data == false)
			{
				MessageBox.Show("Please enabled the payment gateway test server checkbox.");
				return;
			}

			// GetCreditCard gives back the gateway object for the saved provider; only the
			// ctlVanco branch below fills and sends it.
			credit = this.sqlcreditcardprovider.GetCreditCard();
			credit.TestOnly                 = this.sqlcreditcardprovider.TestAccountEnabled.Data;

			if ( this.ctlVanco.Checked == true)
			{
				MessageBox.Show("Note: This payment gateway test will goto the [Test Server].");

				credit.FirstName                                        = "Jane";
				credit.LastName                                         = "Doe";
				credit.Address1                                         = "100 Main Street, Suite 1";
				credit.City                                             = "Springfield";
				credit.State                                            = "MN";
				credit.Zip                                              = "55400";
				credit.NationCode                                       = "US";
				credit.Description                                      = "Airport Shuttle";
				// Card number and expiry come from the developer test boxes, so
				// SetCheckedControls' provider defaults or the user's own entries are what get
				// charged.
				credit.CardNumber                                       = this.ctlTestCreditCard.Text.Trim();
				credit.SetCreditCardDate(this.ctlTestExpireDate.Value);
				credit.CardCVVCode                                      = "123";
				credit.Amount                                           = this.ctlTestAmount.Data;
				credit.Phone                                            = this.context.global.SupportLocalPhoneNumber;
				credit.EmailAddress                                     = "support@vendor.example";
				credit.HTTP_REMOTE_IP_ADDR                              = "192.168.1.1";
				credit.HTTP_ACCEPT                                      = "";
				credit.HTTP_USER_AGENT                                  = "";
				// FrequencyCode is set on this gateway object only; the other test methods do not
				// set it.
				credit.FrequencyCode                                    = "O";

				Authorized                                              = credit.ValidateCard(out XMLResponse);
				ExtDesk_Compact_MessageBox.Launch(this.context, "Gateway test results.\n\nIs Authorized? " + Authorized.ToString() + "\n\nAuthorization Message:\n" + XMLResponse + "\nAuthorization Codes:\n" + credit.Result_ErrorDesc, null);
				// Raised after each charge, so consecutive test amounts differ by 1.00, for
				// example 5.00 then 6.00.
				this.ctlTestAmount.Data                                 = this.ctlTestAmount.Data + 1.00m;
			}

			// Not an else: in principle both branches could run, but with one provider button
			// checked only one does. GatewayTest_Anedot builds its own gateway object and does not
			// use credit.
			if ( this.ctlAnedot.Checked == true)
			{
				this.GatewayTest_Anedot();
			}
			return;
		}

		/// <summary>
		/// Builds the two-column layout and finishes by selecting the stored provider; the radio
		/// buttons, the credential boxes and the card-type checkboxes must all exist before
		/// PrepareControls_Checked runs.
		/// </summary>
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			// A ProviderKeyId of 0 means no row was loaded, so the title says this is a new
			// configuration.
			if (this.sqlcreditcardprovider.ProviderKeyId.Data == 0)
			{
				this.Text									= "New Payment Gateway Configuration";
			}
			else
			{
				this.Text									= "Edit Payment Gateway Configuration";
			}

			layout.y										= layout.y + 15;
			layout.x										= layout.x + 15;
			layout.intLabelWidth							= 145;

			layout.OpenColumn();

			// The provider buttons are created one after another in the same column, and
			// ActionApply, PrepareControls_Checked and SetCheckedControls all read them.
			this.ctlNoGateway								= layout.CreateRadioButton("(No Gateway) Enable For Testing", 210, true);
            this.ctlNoGateway.Height                        = 18;
            layout.y                                        = layout.y - 5;
            layout.x                                        = layout.x + 13;
            layout.CreateLabel("Note: Test transactions WILL post to database.", 280, true);
			this.ctlAnedot									= layout.CreateRadioButton("Anedot", 280, true);
			this.ctlAuthorizeNet							= layout.CreateRadioButton("Authorize.Net", 280, true);
			this.ctlPayjunction								= layout.CreateRadioButton("Payjunction", 280, true);
			this.ctlICSAccess								= layout.CreateRadioButton("ICSAccess", 280, true);
			this.ctlVanco									= layout.CreateRadioButton("Vanco", 280, true);
			this.ctlPayPalPro								= layout.CreateRadioButton("PayPal Payments Pro", 280, true);
			this.ctlPayPalFlow								= layout.CreateRadioButton("PayPal Payflow (Requires 3rd Party Merchant Account)", 280, true);
			this.ctlUsePurchaseOrders						= layout.CreateCheckBox("       Purchase Orders", 185, this.sqlcreditcardprovider.UsePurchaseOrders, true);
			this.ctlUsePurchaseOrders.Image					= ExtDesk_Icon.credit_card_16;
			this.ctlUsePurchaseOrders.ImageAlign			= ContentAlignment.MiddleLeft;
			this.ctlUseChecking								= layout.CreateCheckBox("       ACH eCheck", 185, this.sqlcreditcardprovider.UseCheckingOrSavings, true);
			this.ctlUseChecking.Image						= ExtDesk_Icon.credit_card_16;
			this.ctlUseChecking.ImageAlign					= ContentAlignment.MiddleLeft;




			// Google controls are created only in this ApplMode; otherwise ctlUseGoogleCheckOut,
			// ctlGoogle and the merchant boxes stay null.
			if (this.context.global.ApplMode == 44192)
			{
				this.ctlUseGoogleCheckOut					= layout.CreateCheckBox("       Google Checkout", 145, this.sqlcreditcardprovider.UseGoogleCheckOut, true);
				this.ctlUseGoogleCheckOut.Image				= ExtDeskNet.Properties.ExtDesk_Icons.g16x16;
				this.ctlUseGoogleCheckOut.ImageAlign		= ContentAlignment.MiddleLeft;
				this.ctlUseGoogleCheckOut.RegisterCheckedChanged(this.OnChecked_Google);
			}

			layout.y = layout.y + 10;

			// The developer group creates ctlGateway and the test card fields; SetCheckedControls
			// writes to ctlTestCreditCard and ctlTestExpireDate only under the same Developer
			// test, so they are never touched while null.
			if (this.context.global.Developer == true)
			{
				layout.OpenGroup("[ Internal Only ]", true);
				this.ctlGateway								= layout.CreateButton("Payment Gateway Test...", 220, this.OnClick_Internal_GatewayTest);
				this.ctlGateway.Image						= ExtDesk_Icon.credit_card_16;
				this.ctlGateway.ImageAlign					= ContentAlignment.MiddleLeft;
				this.ctlGateway.TextAlign					= ContentAlignment.MiddleCenter;
				layout.NewLine();
				layout.y									= layout.y + 5;

				this.ctlTestCreditCard							= layout.CreateTextBox("Credit Card#", 100, 125, 20, true);
				this.ctlTestCVV									= layout.CreateTextBox("CVV", 100, 125, 20, true);

				this.ctlTestAmount								= layout.CreateDecimalBox("Amount", 100, 125, 2);

				// Starting amount for internal tests; each ctlVanco or Anedot test raises it by 1.
				this.ctlTestAmount.Data							= decimal.Parse("5.00");
				layout.NewLine();
				this.ctlTestExpireDate							= layout.CreateDateTimePicker("Expire Date", 100, 125);
				layout.CloseGroup();
			}


			layout.NewLine();
			if (this.context.global.ApplMode == 44192)
			{
				this.ctlGoogle								= layout.CreateButton("Google Checkout Test...", 165, this.OnClick_GoogleTest);
				this.ctlGoogle.Image						= ExtDesk_Icon.credit_card_16;
				this.ctlGoogle.ImageAlign					= ContentAlignment.MiddleLeft;
				this.ctlGoogle.TextAlign					= ContentAlignment.MiddleCenter;
				layout.NewLine();
				layout.NewLine();
			}
			// Ends the left column; the right column holds credentials, card types and notes.
			layout.CloseColumn();
			layout.x										= layout.x + 30;
			layout.OpenColumn();

			layout.y										= layout.y + 5;

			if (this.context.global.Developer == true)
			{
			// Bound to TestAccountEnabled, which selects the test or production server in every
			// gateway test.
			this.ctlGatewayTest							= layout.CreateCheckBox("[Internal] Enable Developer Gateway Test Account.", 303, this.sqlcreditcardprovider.TestAccountEnabled, true);
                this.ctlGatewayTest.RegisterCheckedChanged(this.OnChecked_GatewayTest);
			}

			layout.y										= layout.y + 3;
			// The same five boxes serve every provider; SetCheckedControls changes which are
			// enabled and how they are labeled.
			this.ctlLoginID									= layout.CreateTextBox("Login ID", 200, this.sqlcreditcardprovider.LoginId, true, 0, 0);
			this.ctlPassword								= layout.CreateTextBox("Password", 200, this.sqlcreditcardprovider.Password, true, 0, 0);
			this.ctlPassword.PasswordChar					= '*';
			this.ctlTransKey								= layout.CreateTextBox("Transaction Key", 200, this.sqlcreditcardprovider.TransKey, true, 0, 0);
			this.ctlStoreID									= layout.CreateTextBox("Store ID", 200, this.sqlcreditcardprovider.StoreId, true, 0, 0);
			this.ctlIcsID									= layout.CreateTextBox("Isc ID", 200, this.sqlcreditcardprovider.IcsId, true, 0, 0);

			layout.y										= layout.y + 5;
			this.ctlVancoUserID								= layout.CreateTextBox("Vanco User ID", 200, this.sqlcreditcardprovider.VancoUserId, true, 0, 0);
			this.ctlVancoClientID							= layout.CreateTextBox("Vanco Client ID", 200, this.sqlcreditcardprovider.VancoClientId, true, 0, 0);
			this.ctlVancoPassword							= layout.CreateTextBox("Vanco Password", 200, this.sqlcreditcardprovider.VancoPassword, true, 0, 0);
			layout.y										= layout.y + 5;
		
			// The merchant boxes start enabled to match the saved UseGoogleCheckOut value;
			// OnChecked_Google keeps them in step afterwards.
			if (this.context.global.ApplMode == 44192)
			{
				this.ctlGoogleMerchantID					= layout.CreateTextBox("Google ID", 200, this.sqlcreditcardprovider.GoogleMerchantId, true, 0, 0);
				this.ctlGoogleMerchantKey					= layout.CreateTextBox("Google Key", 200, this.sqlcreditcardprovider.GoogleMerchantKey, true, 0, 0);
				if (this.sqlcreditcardprovider.UseGoogleCheckOut.Data == true)
				{
					this.ctlGoogleMerchantID.Enabled		= true;
					this.ctlGoogleMerchantKey.Enabled		= true;
				}
				else
				{
					this.ctlGoogleMerchantID.Enabled		= false;
					this.ctlGoogleMerchantKey.Enabled		= false;
				}
			}

			// Card-type checkboxes are enabled or disabled as a group by SetCheckedControls
			// according to whether a gateway is selected.
			layout.CreateLabel("Displayed Card Types", 300);

			layout.NewLine();
			this.ctlUseVisa = layout.CreateCheckBox("       Visa", 150, this.sqlcreditcardprovider.UseVisa, false);
			this.ctlUseVisa.Image = ExtDeskNet.Properties.ExtDesk_Icons.v16x16;
			this.ctlUseVisa.ImageAlign = ContentAlignment.MiddleLeft;

			this.ctlUseMasterCard = layout.CreateCheckBox("       MasterCard", 150, this.sqlcreditcardprovider.UseMasterCard, true);
			this.ctlUseMasterCard.Image = ExtDeskNet.Properties.ExtDesk_Icons.m16x16;
			this.ctlUseMasterCard.ImageAlign = ContentAlignment.MiddleLeft;

			this.ctlUseAmericanExpress = layout.CreateCheckBox("       American Express", 150, this.sqlcreditcardprovider.UseAmericanExpress, false);
			this.ctlUseAmericanExpress.Image = ExtDeskNet.Properties.ExtDesk_Icons.a16x16;
			this.ctlUseAmericanExpress.ImageAlign = ContentAlignment.MiddleLeft;

			this.ctlUseDiscover = layout.CreateCheckBox("       Discover", 150, this.sqlcreditcardprovider.UseDiscover, true);
			this.ctlUseDiscover.Image = ExtDeskNet.Properties.ExtDesk_Icons.d16x16;
			this.ctlUseDiscover.ImageAlign = ContentAlignment.MiddleLeft;

			layout.CreateLabel("Notes", 350, true);
			layout.y										= layout.y + 3;
			layout.CreateRichTextBox(331, 90, this.sqlcreditcardprovider.AccountNotes);

			layout.NewLine();
			if (this.context.global.Developer == true)
			{
				this.ctlLastGatewayPostedDate = layout.CreateDateTimePicker_Time("[Int] Last Posted", 200, sqlcreditcardprovider.GatewayLastPostedDate);
				this.ctlLastGatewayPostedDate.ShowCheckBox = false;
			}
			
			layout.CloseColumn();

			// Must be last: it checks a radio button and calls SetCheckedControls, which touch
			// controls created throughout this method.
			this.PrepareControls_Checked();
		}
		/// <summary>
		/// Turns the stored ProviderTypeId into a checked button, applies the enable rules, and
		/// only then subscribes OnChecked so that setting the initial state does not mark the card
		/// as changed.
		/// </summary>
		public void PrepareControls_Checked()
		{
			// This test stands apart from the chain below, so an id of 0 also reaches the final
			// else.
			if (this.sqlcreditcardprovider.ProviderTypeId.Data == 0)
			{
				this.ctlNoGateway.Checked					= true;
			}
			if (this.sqlcreditcardprovider.ProviderTypeId.Data == 1)
			{
				this.ctlAuthorizeNet.Checked				= true;
			}
			else if (this.sqlcreditcardprovider.ProviderTypeId.Data == 2)
			{
				this.ctlPayjunction.Checked					= true;
			}
			else if (this.sqlcreditcardprovider.ProviderTypeId.Data == 8)
			{
				this.ctlICSAccess.Checked					= true;
			}
			else if (this.sqlcreditcardprovider.ProviderTypeId.Data == 4)
			{
				this.ctlVanco.Checked						= true;
			}
			else if (this.sqlcreditcardprovider.ProviderTypeId.Data == 3)
			{
				this.ctlPayPalPro.Checked					= true;
			}
			else if (this.sqlcreditcardprovider.ProviderTypeId.Data == 9)
			{
				this.ctlPayPalFlow.Checked					= true;
			}
			else if (this.sqlcreditcardprovider.ProviderTypeId.Data == 6)
			{
				this.ctlAnedot.Checked						= true;
			}
			else
			{
				// Reached for 0 and for any id not listed. It selects the no-gateway button and
				// sets BoundControlsUpdated, so the card opens already showing unsaved changes.
				this.ctlNoGateway.Checked		    		= true;
				this.BoundControlsUpdated                   = true;
				this.SetControlButtonsEnableState();
			}
			
			this.SetCheckedControls();

			// Handlers are attached after the initial Checked assignments, so those assignments do
			// not call OnChecked.
			this.ctlNoGateway.RegisterCheckedChanged(this.OnChecked);
			this.ctlVanco.RegisterCheckedChanged(this.OnChecked);
			this.ctlAuthorizeNet.RegisterCheckedChanged(this.OnChecked);
			this.ctlPayjunction.RegisterCheckedChanged(this.OnChecked);
			this.ctlICSAccess.RegisterCheckedChanged(this.OnChecked);
			this.ctlPayPalPro.RegisterCheckedChanged(this.OnChecked);
			this.ctlPayPalFlow.RegisterCheckedChanged(this.OnChecked);
			if (this.ctlAnedot != null)
			{
				this.ctlAnedot.RegisterCheckedChanged(this.OnChecked);
			}
		}
		/// <summary>
		/// Returns 0 when a row loads or the id is 0, and 1 when no row exists for the id; the
		/// table is created first so later code has a table even for id 0.
		/// </summary>
		public override int Read(int intId)
		{
			int intReturn, intResults;
			ExtCore_SqlParm sqlparm;

			this.sqlcreditcardprovider.CreateDataTable();
			if (intId == 0)
			{
				return 0;
			}

			// SqlGroupOpen and SqlGroupClose bracket the parameter and read; the parameter must be
			// added inside the group before SqlGroupRead uses it.
			base.SqlGroupOpen();
			sqlparm =  this.SqlGroupAddParm_Integer(intId);
			SqlGroupRead(this.sqlcreditcardprovider, this.sqlcreditcardprovider.SelectID_New(sqlparm));
			base.SqlGroupClose();
			// Copies the loaded key into RecordID; for a missing row this is whatever
			// ProviderKeyId holds on the empty table.
			this.sqlcreditcardprovider.RecordID = this.sqlcreditcardprovider.ProviderKeyId.Data;


			intReturn = 0;
			intResults = this.sqlcreditcardprovider.dtable.Rows.Count;
			// No row for the id: Load(null) is called, the user is told to open the card again,
			// and 1 is returned to the caller.
			if (intResults == 0)
			{
				this.sqlcreditcardprovider.Load(null);
				MessageBox.Show("An existing account for Authorize.Net\nwas not found, so I created on for you. Click link again to open.");
				intReturn = 1;
			}
			return intReturn;
		}
		/// <summary>
		/// Each button is checked for null before use, so any button the base did not create is
		/// skipped.
		/// </summary>
		public override void SetButtonIcons()
		{
			if (this.Button_Save != null)
			{
				this.Button_Save.Image = ExtDesk_Icon.save16;
				this.Button_Save.ImageAlign = ContentAlignment.MiddleLeft;
				this.Button_Save.TextAlign = ContentAlignment.MiddleCenter;
			}

			if (this.Button_Cancel != null)
			{
				this.Button_Cancel.Image = ExtDesk_Icon.cancel16;
				this.Button_Cancel.ImageAlign = ContentAlignment.MiddleLeft;
				this.Button_Cancel.TextAlign = ContentAlignment.MiddleCenter;
			}

			if (this.Button_Create != null)
			{
				this.Button_Create.Image = ExtDesk_Icon.save_as_16;
				this.Button_Create.ImageAlign = ContentAlignment.MiddleLeft;
				this.Button_Create.TextAlign = ContentAlignment.MiddleCenter;
			}

			if (this.StripButton_Delete != null)
			{
				this.StripButton_Delete.Image = ExtDesk_Icon.cancel16;
				this.StripButton_Delete.ImageAlign = ContentAlignment.MiddleLeft;
				this.StripButton_Delete.TextAlign = ContentAlignment.MiddleCenter;
			}

			if (this.Button_OK != null)
			{
				this.Button_OK.Image = ExtDesk_Icon.save_as_16;
				this.Button_OK.ImageAlign = ContentAlignment.MiddleLeft;
				this.Button_OK.TextAlign = ContentAlignment.MiddleCenter;
			}

			if (this.Button_Print != null)
			{
				this.Button_Print.Image = ExtDesk_Icon.print16;
				this.Button_Print.ImageAlign = ContentAlignment.MiddleLeft;
				this.Button_Print.TextAlign = ContentAlignment.MiddleCenter;
			}

			if (this.Button_Update != null)
			{
				this.Button_Update.Image = ExtDesk_Icon.save_as_16;
				this.Button_Update.ImageAlign = ContentAlignment.MiddleLeft;
				this.Button_Update.TextAlign = ContentAlignment.MiddleCenter;
			}
			return;
		}
		/// <summary>
		/// Resets every credential box to enabled with its default label, then applies the rules of
		/// the checked provider, and finally enables the card-type boxes unless no gateway is
		/// chosen.
		/// </summary>
		public void SetCheckedControls()
		{
			this.ctlLoginID.Enabled = true;
			this.ctlPassword.Enabled = true;
			this.ctlTransKey.Enabled = true;
			this.ctlStoreID.Enabled = true;
			// Each call empties the Store ID box; only the developer path of the ctlAnedot branch
			// fills it again.
			this.ctlStoreID.Text = "";
			this.ctlStoreID.ctlLabel.Text = "StoreID:";
			this.ctlIcsID.Enabled = true;

			this.ctlVancoUserID.Enabled = true;
			this.ctlVancoClientID.Enabled = true;
			this.ctlVancoPassword.Enabled = true;
			this.ctlUseChecking.Enabled = true;

			this.ctlLoginID.ctlLabel.Text  = "Login ID:";
			this.ctlPassword.ctlLabel.Text = "Password:";
			this.ctlTransKey.ctlLabel.Text = "Transaction Key:";

			// Order matters only if more than one button is checked; the first match in this chain
			// sets the rules.
			if (this.ctlNoGateway.Checked == true)
			{
				this.ctlLoginID.Enabled = false;
				this.ctlPassword.Enabled = false;
				this.ctlTransKey.Enabled = false;
				this.ctlStoreID.Enabled = false;
				this.ctlIcsID.Enabled = false;
				this.ctlVancoPassword.Enabled = false;
				this.ctlVancoUserID.Enabled = false;
				this.ctlVancoClientID.Enabled = false;
			}
			else if (this.ctlPayjunction.Checked == true)
			{
				this.ctlLoginID.Enabled					= true;
				this.ctlPassword.Enabled				= true;
				this.ctlTransKey.Enabled				= false;
				this.ctlStoreID.Enabled					= false;
				this.ctlIcsID.Enabled					= false;
				this.ctlVancoPassword.Enabled			= false;
				this.ctlVancoUserID.Enabled				= false;
				this.ctlVancoClientID.Enabled			= false;
			}
			else if (this.ctlICSAccess.Checked == true)
			{
				this.ctlLoginID.Enabled					= true;
				this.ctlPassword.Enabled				= false;
				this.ctlTransKey.Enabled				= false;
				this.ctlStoreID.Enabled					= true;
				this.ctlIcsID.Enabled					= true;
				this.ctlVancoPassword.Enabled			= false;
				this.ctlVancoUserID.Enabled				= false;
				this.ctlVancoClientID.Enabled			= false;
			}
			else if (this.ctlAuthorizeNet.Checked == true)
			{
				this.ctlLoginID.Enabled					= true;
				this.ctlPassword.Enabled				= false;
				this.ctlTransKey.Enabled				= true;
				this.ctlStoreID.Enabled					= false;
				this.ctlIcsID.Enabled					= false;
				this.ctlVancoPassword.Enabled			= false;
				this.ctlVancoUserID.Enabled				= false;
				this.ctlVancoClientID.Enabled			= false;

				// Developer test boxes exist only when this flag is set, so these writes are
				// guarded by it.
				if (this.context.global.Developer == true)
				{
					this.ctlTestCreditCard.Text                = "4111111111111111";
					this.ctlTestExpireDate.Value               = ExtCore_DateTime.ParseExact(this.context, "2018-10-01", "yyyy-MM-dd", out bool bParseResults);
				}
			}
			else if (this.ctlVanco.Checked == true)
			{
				this.ctlLoginID.Enabled					= false;
				this.ctlPassword.Enabled				= false;
				this.ctlTransKey.Enabled				= false;
				this.ctlStoreID.Enabled					= false;
				this.ctlIcsID.Enabled					= false;

				this.ctlVancoPassword.Enabled			= true;
				this.ctlVancoUserID.Enabled				= true;
				this.ctlVancoClientID.Enabled			= true;
			}
			else if (this.ctlPayPalPro.Checked == true)
			{
				this.ctlLoginID.Enabled					= true;
				this.ctlLoginID.ctlLabel.Text           = "PayPal User";
				this.ctlPassword.Enabled				= true;
				this.ctlPassword.ctlLabel.Text          = "PayPal Password";
				this.ctlTransKey.Enabled				= true;
				this.ctlTransKey.ctlLabel.Text          = "PayPal Signature";
				this.ctlStoreID.Enabled					= false;
				this.ctlIcsID.Enabled					= false;
				this.ctlVancoPassword.Enabled			= false;
				this.ctlVancoUserID.Enabled				= false;
				this.ctlVancoClientID.Enabled			= false;

				if (this.context.global.Developer == true)
				{
					this.ctlTestCreditCard.Text                 = "4123538153254993";
					this.ctlTestExpireDate.Value                = ExtCore_DateTime.ParseExact(this.context, "2018-01-01", "yyyy-MM-dd", out bool bParseResults);
				}
			}
			else if (this.ctlPayPalFlow.Checked == true)
			{
				this.ctlLoginID.Enabled					= true;
				this.ctlLoginID.ctlLabel.Text           = "PayPal User";
				this.ctlPassword.Enabled				= true;
				this.ctlPassword.ctlLabel.Text          = "PayPal Password";
				this.ctlTransKey.Enabled				= false;
				this.ctlStoreID.Enabled					= false;
				this.ctlIcsID.Enabled					= false;
				this.ctlVancoPassword.Enabled			= false;
				this.ctlVancoUserID.Enabled				= false;
				this.ctlVancoClientID.Enabled			= false;

				if (this.context.global.Developer == true)
				{
					this.ctlTestCreditCard.Text                = "4123538153254993";
					this.ctlTestExpireDate.Value               = ExtCore_DateTime.ParseExact(this.context, "2018-01-01", "yyyy-MM-dd", out bool bParseResults);
				}
			}
			else if (this.ctlAnedot.Checked == true)
			{
				// Anedot reuses the general boxes: Login ID holds the user email, Store ID the API
				// token and Isc ID the campaign UID, and the labels change to match.
				this.ctlLoginID.Enabled					= true;
				this.ctlLoginID.ctlLabel.Text           = "Anedot User Email:";
				this.ctlStoreID.Enabled					= true;
				this.ctlStoreID.ctlLabel.Text           = "Anedot API Token:";
				this.ctlTransKey.Enabled				= false;
				// The transaction key is blanked and marked Modified so the next apply saves an
				// empty key for this provider.
				this.ctlTransKey.Text                   = "";
				this.ctlTransKey.Modified               = true;
				this.ctlIcsID.Enabled					= true;
				this.ctlIcsID.ctlLabel.Text             = "Anedot Campaign UID:";
				this.ctlVancoPassword.Enabled			= false;
				this.ctlVancoUserID.Enabled				= false;
				this.ctlVancoClientID.Enabled			= false;
				// ACH eCheck is both disabled and unchecked, so a saved true value is cleared on
				// the next apply.
				this.ctlUseChecking.Enabled             = false;
				this.ctlUseChecking.Checked             = false;

				this.ctlPassword.Enabled                = false;

				if (this.context.global.Developer == true)
				{
					// Developer mode fills fixed test credentials and marks them Modified, and
					// this runs on every call, so switching to this provider in developer mode
					// replaces what was typed.
					this.ctlLoginID.Text		            = "developer2@vendor.example";
					this.ctlLoginID.Modified                = true;
					this.ctlStoreID.Text                    = "ANEDOT_API_TOKEN_PLACEHOLDER";
                    this.ctlStoreID.Modified                = true;
                    this.ctlIcsID.Text		                = "ANEDOT_CAMPAIGN_UID_PLACEHOLDER";
                    this.ctlIcsID.Modified                  = true;

					// The below credit card is for developer only
                    this.ctlTestCreditCard.Text                = "5454545454545454";
					this.ctlTestExpireDate.Value                = ExtCore_DateTime.ParseExact(this.context, "2017-12-01", "yyyy-MM-dd", out bool bParseResults);
					this.ctlTestCVV.Text                        = "111";
				}
			}
			else 
			{
				// Shown when no provider button is checked; the message includes the source
				// location from ExtCore_Debug.
				MessageBox.Show("Provider not found." + ExtCore_Debug.GetSourceLoc());
			}

			// With no gateway the card types cannot be chosen; the early return skips the
			// re-enable below.
			if (this.ctlNoGateway.Checked == true)
			{
				this.ctlUseAmericanExpress.Enabled = false;
				this.ctlUseDiscover.Enabled = false;
				this.ctlUseMasterCard.Enabled = false;
				this.ctlUseVisa.Enabled = false;
				return;
			}

			this.ctlUseAmericanExpress.Enabled = true;
			this.ctlUseDiscover.Enabled = true;
			this.ctlUseMasterCard.Enabled = true;
			this.ctlUseVisa.Enabled = true;
			return;
		}
		/// <summary>
		/// Returns 1 after showing a message on the first problem found, or 0 when the data passes;
		/// only the ctlVanco provider is checked.
		/// </summary>
		public override int Validate()
		{
			if (this.ctlVanco.Checked == true)
			{
				// Each Vanco field must hold more than whitespace, because the values are trimmed
				// before the test.
				if (ctlVancoUserID.Text.Trim() == "")
				{
					MessageBox.Show("Missing a valid UserId for Vanco Services, please enter a User ID.", "ALERT! ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return 1;
				}
				if (ctlVancoClientID.Text.Trim() == "")
				{
					MessageBox.Show("Missing a valid Client Id for Vanco Services, please enter a Client Id.", "ALERT! ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return 1;
				}
				if (ctlVancoPassword.Text.Trim() == "")
				{
					MessageBox.Show("Missing a valid Password for Vanco Services, please enter a Password.", "ALERT! ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return 1;
				}
				// While the developer test checkbox exists and is checked, the Vanco user id must
				// equal the test id that OnChecked_GatewayTest writes, so a live user id is
				// refused.
				if (ctlGatewayTest != null && ctlGatewayTest.Checked == true && ctlVancoUserID.Text.Trim() != "VANCO_TEST_USER_ID")
				{
					MessageBox.Show("An invalid test account was setup for Vanco Services, please contact customer support.", "WARNING! ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return 1;
				}
			}
			return 0;
		}
	}
}
