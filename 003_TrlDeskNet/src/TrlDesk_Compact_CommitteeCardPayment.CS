namespace TrlDeskNet
{
	using ExtCore;
	using ExtDeskNet;
	using System;
	using System.Data;
	using System.Drawing;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;
	using TrlCore;

	/// <summary>
	/// Class TrlDesk_Compact_CommitteeCardPayment:
	/// </summary>
	/// <remarks>
	/// Derived from TrlDesk_Panel_Process
	/// </remarks>
	public class TrlDesk_Compact_CommitteeCardPayment
		: TrlDesk_Panel_Process
	{

		//-----------------------------------------------------
		// Private Members
		//-----------------------------------------------------
		private decimal DecTotalChargeAmt;
		private int IntOrgVoterID;

		//-----------------------------------------------------
		// Public Members
		//-----------------------------------------------------
		public bool FlgCharged = false;
		public bool FlgLaunchFromSelfServicePurchase = false;
		public decimal AmtFromCallingWindow = 0;
		private ExtDesk_CheckBox ctlTerms;
		private ExtDesk_ComboBox ctlAutoRechargeAmount;
		public ExtDesk_Label ctlBalanceLabel;
		public ExtDesk_RadioButtonList ctlRadioButtonListCC;
		public TrlCore_SqlTable_Committee sqlcommitteexxxx;
		public TrlCore_SqlTable_ServiceCreditCard sqlcreditcard;

		//-----------------------------------------------------
		// Construction
		//-----------------------------------------------------
		public TrlDesk_Compact_CommitteeCardPayment
		(
			TrlCore_Context context,
			Control controlOwner
		)
			: base(context, controlOwner)
		{
			// set window id
			this.WindowId = 51581;
			this.WindowPreferenceVersion = 1;
		} // CTor


		//-----------------------------------------------------
		// Public Methods
		//-----------------------------------------------------
		#region ActionProcess

		/// <summary>
		/// Custom ActionProcess Event.
		/// </summary>
		public override DialogResult ActionProcess
		(
			object sender,
			EventArgs evArgs
		)
		{
			DialogResult dlgResult;
			decimal decBalance;
			TrlCore_SqlTable_ServiceCreditCard sqlcreditcard;
			ExtCore_Soap_AuthorizationResponse AuthResponse;
			int IntCCID;
			string StrErrMsg = "";
			string StrLast4Digits = "";


			sqlcreditcard = GetSelectedCreditCardData();
			IntCCID = sqlcreditcard.CreditCardId.Data;
			if (!ActionProcess_Validate(sqlcreditcard.ExpirationDate.Text, out StrErrMsg))
			{
				this.ctlTerms.Checked = false;
				this.DisableProcessButton();
				ExtDeskNet.ExtDesk_Util.DisplayError(StrErrMsg);
				return DialogResult.Abort;
			}
			else
			{
				StrErrMsg = "";
			} //if

			DecTotalChargeAmt = GetChargeAmount();

			dlgResult = ExtDesk_MessageBox.VerifyIntent(this, "Your credit card will be charged " + DecTotalChargeAmt.ToString("c") + ".  Do you wish to proceed?");
			if (dlgResult != DialogResult.OK)
				return DialogResult.Abort;

			#region Authorize Card
			//-------------------------------------------
			// Authorize the card
			//-------------------------------------------

			AuthResponse = ActionProcess_AuthorizeCard(out IntCCID);

			// if not authorized, then exit.
			if (!AuthResponse.Authorized)
			{
				if (AuthResponse.ErrorMessage == null || AuthResponse.ErrorMessage.Trim() == "")
					StrErrMsg = AuthResponse.AuthResponse;
				else
					StrErrMsg = AuthResponse.ErrorMessage;

				ExtDeskNet.ExtDesk_Util.DisplayError(StrErrMsg);
				return DialogResult.Abort;
			} //if
			#endregion

			StrLast4Digits = sqlcreditcard.CreditCardNumber.Text;
			int intStrLen = System.Math.Min(StrLast4Digits.Length, 4);
			StrLast4Digits = ExtCore_String.Substring(context, StrLast4Digits, StrLast4Digits.Length - intStrLen, intStrLen);
			ExtCore_Util.DisplayInformation(context, "Your transaction was successfully processed for " + DecTotalChargeAmt.ToString("c") + " using card ending in XXXX-XXXX-XXXX-" + StrLast4Digits + ".");
			FlgCharged = true;

			decBalance = decimal.Parse(ctlBalanceLabel.Text, System.Globalization.NumberStyles.Currency);
			DisplayAmount(decBalance + DecTotalChargeAmt);
			ActionProcess_RecordTransaction(IntCCID, ref AuthResponse);
			ctlRadioButtonListCC = null;
			this.sqlcreditcard = null;
			ctlTerms.Checked = false;
			DisableProcessButton();
			return DialogResult.OK;
		} // ActionProcess

		/// <summary>
		/// Perform the Authorization
		/// </summary>
		public ExtCore_Soap_AuthorizationResponse ActionProcess_AuthorizeCard(out int IntCCID)
		{
			#region UI
			//-------------------------------------------
			// Authorizaton as per the UI
			//-------------------------------------------
			ExtDesk_RadioButton ctlRad = this.ctlRadioButtonListCC.SelectedRadioButton;
			#endregion

			#region Local Variables
			int cnt;
			string StrUrl;
			string mm;
			string yyyy;
			TrlCore_SqlTable_ServiceCreditCard sqlcreditcard = GetSelectedCreditCardData();
			ExtDesk_WebSoapClient_CreditCard soapclient_creditcard;
			ExtCore_Soap_AuthorizationRequest AuthRequest;
			#endregion

			IntCCID = sqlcreditcard.CreditCardId.Data;
			//-------------------------------------------
			// Authorize the card
			//-------------------------------------------
			StrUrl = "https://www.payments.example/License/soap/process.asmx";
			soapclient_creditcard = new ExtDesk_WebSoapClient_CreditCard(context, StrUrl);
			cnt = sqlcreditcard.ExpirationDate.Text.IndexOf("/");
			mm = sqlcreditcard.ExpirationDate.Text.Substring(0, cnt);
			yyyy = sqlcreditcard.ExpirationDate.Text.Substring(cnt + 1);


			AuthRequest = new ExtCore_Soap_AuthorizationRequest(context);
			if (FlgLaunchFromSelfServicePurchase)
				AuthRequest.Amount = AmtFromCallingWindow;
			else
				AuthRequest.Amount = (decimal)this.ctlAutoRechargeAmount.GetId();
			
			AuthRequest.VoterId = IntOrgVoterID;

			if (sqlcreditcard.PaymentTypeId.Data == 1) // from combobox
				AuthRequest.PaymentTypeId = 0; // Visa, 0 from api
			else if (sqlcreditcard.PaymentTypeId.Data == 2)
				AuthRequest.PaymentTypeId = 3; // Discover, 3 from api
			else if (sqlcreditcard.PaymentTypeId.Data == 3)
				AuthRequest.PaymentTypeId = 2;  // AMEX, 2 from api
			else if (sqlcreditcard.PaymentTypeId.Data == 4)
				AuthRequest.PaymentTypeId = 1; // MasterCard, 1 from api

			AuthRequest.FrequencyTypeId = 49225; // always send something, nothing with it if type=OneTime
			AuthRequest.RecurringFrequencyQty = 1; // hit them every month if type=Recurring
			AuthRequest.CardCode = sqlcreditcard.CreditCardCode.Text.Trim();
			AuthRequest.CardNumber = sqlcreditcard.CreditCardNumber.Text.Trim();
			AuthRequest.ExpirationMonthMM = mm;
			AuthRequest.ExpirationYearyyyy = yyyy;
			AuthRequest.NationCode = sqlcreditcard.NationCode.Text;
			AuthRequest.Address1 = sqlcreditcard.Street.Text;
			AuthRequest.City = sqlcreditcard.City.Text;
			AuthRequest.State = sqlcreditcard.State.Text;
			AuthRequest.Zip = sqlcreditcard.ZipCode.Text;
			AuthRequest.Description = "One time payment to Harborview Civic Group for services.";
			AuthRequest.EmailAddress = "";
			AuthRequest.FirstName = sqlcreditcard.FirstName.Text;
			AuthRequest.LastName = "";
			AuthRequest.OrderTrackingOrInvoiceID = "";
			AuthRequest.Phone = "";

			return soapclient_creditcard.WebMethod_Process(AuthRequest);
		} // ActionProcess_AuthorizeCard


		/// <summary>
		/// Records the transaction in the database
		/// </summary>
		public void ActionProcess_RecordTransaction(int IntCCID, ref ExtCore_Soap_AuthorizationResponse AuthResponse)
		{
			#region Local Declarations
			ExtCore_SqlConn sqlconn = null;
			TrlCore_SqlTable_ServiceTransaction sqlservicetransaction = new TrlCore_SqlTable_ServiceTransaction(context);
			TrlCore_SqlTable_ServicePayment sqlservicepayment = new TrlCore_SqlTable_ServicePayment(context);
			#endregion

			#region Prepare Tables
			sqlservicetransaction.SelectAll();
			sqlservicepayment.SelectAll();
			#endregion

			#region Insert Records
			//- CommitAuditTran uses BeginTransaction, so we need to utilize CommitAuditTran to
			// get the transaction in place instead of the traditional BeginTransaction.
			sqlservicetransaction.BeginAuditTran(
				sqlservicetransaction.sqldatabase.CheckpointMaximum,
				ref sqlconn,
				0,
				0,
				"Customer Self Service Deposit - 1 Time"
			);
			sqlservicetransaction.SqlInitialize();
			sqlservicepayment.SqlInitialize();

			sqlservicepayment.ServiceCreditCardId.Data = IntCCID;
			sqlservicepayment.CommitteeId.Data = this.sqlcommitteexxxx.CommitteeId.Data;
			sqlservicepayment.PaymentDate.Data = System.DateTime.Now;
			sqlservicepayment.Amount.Data = GetChargeAmount();
			sqlservicepayment.GatewayCustomerRef.Text = AuthResponse.GatewayCustomerRef;
			sqlservicepayment.GatewayTransactionRefStr.Text = AuthResponse.GatewayTransactionRefId;
			sqlservicepayment.LicenseContributionId.Data = AuthResponse.ContributionId;
			sqlservicepayment.SqlInsert(sqlconn);

			sqlservicetransaction.ServicePaymentId.Data = sqlservicepayment.ServicePaymentId.Data;
			sqlservicetransaction.TransactionDate.Data = DateTime.Now;
			sqlservicetransaction.CommitteeId.Data = this.sqlcommitteexxxx.CommitteeId.Data;
			sqlservicetransaction.SqlInsert(sqlconn);

			sqlservicetransaction.CommitAuditTran(ref sqlconn);
			#endregion

			#region Clean up
			sqlservicetransaction = null;
			sqlservicepayment = null;
			#endregion
		} // ActionProcess_RecordTransaction

		public bool ActionProcess_Validate(string StrCCExpiration, out string StrErrMsg)
		{
			bool FlgSuccess = true;
			int IntDateLoc;
			string StrMonth;
			string StrYear;
			string StrParsableDateStr;
			DateTime dt1;
			bool FlgCannotConvert;
			String Errstr = "";

			IntDateLoc = StrCCExpiration.IndexOf("/");
			StrMonth = StrCCExpiration.Substring(0, IntDateLoc);
			StrYear = StrCCExpiration.Substring(IntDateLoc + 1);
			StrParsableDateStr = StrYear + "-" + StrMonth + "-01";

			dt1 = ExtCore_DateTime.ParseExact(context, StrParsableDateStr, "yyyy-MM-dd", out FlgCannotConvert);
			if (FlgCannotConvert)
				throw new ExtCore_Exception("\nDatetime Parse error.");

			if (ExtCore_DateTime.IsCreditCardExpired(context, dt1))
			{
				Errstr += "The chosen credit card is expired.  Choose a different credit card.\n";
				FlgSuccess = false;
			} // if

			if (!GetOrgVoterID(out string StrOrgErrmsg))
			{
				Errstr += StrOrgErrmsg; 
				FlgSuccess = false;
			} // if
			
			StrErrMsg = Errstr;
			return FlgSuccess;
		} // ActionPRocess_Validate

		public void ComposeRadioButtonLabel
		(
			int IntPymtTypeID,
			string StrCCNumber,
			string StrCCFirstName,
			string StrCCLastName,
			string StrCCExpiration,
			int IntCCID,
			ExtDesk_RadioButton ActlRadioButton
		)
		{
			int IntStrLen;
			string StrName = StrCCFirstName + " " + StrCCLastName;

			#region Prepare Radio button
			ActlRadioButton.Text = "                  " + StrName + "\n                  ";
			ActlRadioButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			ActlRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			ActlRadioButton.Height = 30;


			if (IntPymtTypeID == 1) // Visa, from combobox
			{
				ActlRadioButton.Image = ExtDesk_Icon.visa49x30;
			}
			else if (IntPymtTypeID == 4) // MasterCard, from combobox
			{
				ActlRadioButton.Image = ExtDesk_Icon.mastercard49x30;
			}
			else if (IntPymtTypeID == 3) // AMEX, from combobox
			{
				ActlRadioButton.Image = ExtDesk_Icon.amex49x30;
			}
			else if (IntPymtTypeID == 2) // Discover, from combobox
			{
				ActlRadioButton.Image = ExtDesk_Icon.discover49x30;
			}

			IntStrLen = System.Math.Min(StrCCNumber.Length, 4);
			ActlRadioButton.Text = ActlRadioButton.Text + "Ending in " + ExtCore_String.Substring(context, StrCCNumber, StrCCNumber.Length - IntStrLen, IntStrLen);
			ActlRadioButton.Text = ActlRadioButton.Text + "  -  Expires: " + StrCCExpiration;
			ActlRadioButton.Tag = IntCCID;

			#endregion

		} // ComposeRadioButtonLabel 


		public void DisplayAmount(decimal Dec)
		{ 
			ctlBalanceLabel.Text = Dec.ToString("c");
			if (Dec > 0)
				ctlBalanceLabel.ForeColor = System.Drawing.Color.DarkGreen;
			else
				ctlBalanceLabel.ForeColor = System.Drawing.Color.DarkRed;
		} // DisplayAmount
			
		public decimal GetChargeAmount()
		{
			decimal RetVal;
			if (FlgLaunchFromSelfServicePurchase)
				RetVal = AmtFromCallingWindow;
			else
				RetVal = decimal.Parse(this.ctlAutoRechargeAmount.GetText(), System.Globalization.NumberStyles.Currency);

			return RetVal;
		} // GetChargeAmount		

		public bool GetOrgVoterID(out String StrErrMsg)
		{
			int CustomerRow;
			int ResultCode;
			bool FlgCannotParse;
			TrlCore_SqlTable_Committee sqlcommittee = context.global.sqlcommitteeMaster;
			TrlCore_SqlTable_Organization sqlorg = new TrlCore_SqlTable_Organization(context);

			if (context.global.sqldatabaseLicense == null)
				throw new ExtCore_Exception(null);

			IntOrgVoterID = 0;
			sqlorg.sqldatabase = context.global.sqldatabaseLicense;
			sqlorg.SelectColumn(sqlorg.VoterId);

			if (sqlcommittee.InternalCustomerId == null)
				throw new ExtCore_Exception(null);

			CustomerRow = ExtCore_Int32.Parse(context, sqlcommittee.InternalCustomerId.Text, out FlgCannotParse);
			if (FlgCannotParse)
			{
				StrErrMsg = "Customer ID has not been properly set in committee record.  Please contact Harborview Civic Group.\n";
				return false;
			}


			ResultCode = sqlorg.SqlReadConditional(null, CustomerRow);
			if (ResultCode != 0)
			{
				StrErrMsg = "Organization record " + CustomerRow.ToString() + " not found.  Please contact Harborview Civic Group\n.";
				return false;
			}

			IntOrgVoterID = sqlorg.VoterId.Data;
			if (IntOrgVoterID == 0)
			{
				StrErrMsg = "Unable to obtain customer voter id from organization. Please contact Harborview Civic Group\n.";
				return false;
			}

			StrErrMsg = "";
			return true;
		}


		public TrlCore_SqlTable_ServiceCreditCard GetSelectedCreditCardData()
		{
			TrlCore_SqlTable_ServiceCreditCard RetVal;

			RetVal = new TrlCore_SqlTable_ServiceCreditCard(context);
			RetVal.AltWhere(RetVal.CreditCardId, "=", (int)this.ctlRadioButtonListCC.SelectedRadioButton.Tag);
			RetVal.SelectAll();
			RetVal.Clear();
			RetVal.SqlLoad();

			return RetVal;
		} // GetSelectedCreditCardData

		protected void OnClick_AgreeWithTerms
		(
			object sender,
			EventArgs evArgs
		)
		{
			if (this.ctlTerms.Checked)
				this.EnableProcessButton();
			else
				this.DisableProcessButton();
		} // OnClick_AgreeWithTerms


		//-----------------------------------------------------
		// Special Overrides
		//-----------------------------------------------------
		#region PrepareControlButtons
		/// <summary>
		/// Prepare the buttons at the bottom of the panel.
		/// </summary>
		/// <remarks>
		/// This method modifies the standard panel by calling the base method,
		/// then customizing the process button.
		/// </remarks>
		public override void PrepareControlButtons()
		{
			//---------------------------------------
			// First Prepare the Cancel Button
			//---------------------------------------
			CreateControlButton_Cancel();

			//---------------------------------------
			// Prepare the Process Buttonw
			//---------------------------------------
			CreateControlButton_Process("    Charge My Card Now", 142);
			Button_Process.Image = ExtDesk_Icon.post16;
			Button_Process.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;

			//------------------------------------------------
			// Inject Autos after all controls are prepared
			//------------------------------------------------
			if (AutoAccept)
				AcceptButton = Button_Process;
			if (AutoCancel)
				CancelButton = Button_Cancel;
		} // PrepareControlButtons
		#endregion

		#region PrepareControls
		/// <summary>
		/// Prepare the given controls in the panel.
		/// </summary>
		/// <param name="panel">The panel in question.</param>
		/// <param name="layout">Layout.</param>
		protected override void PrepareControls
		(
			ExtDesk_Panel panel,
			ExtDesk_Layout layout
		)
		{
			this.Text = "Add Funds";
			layout.intLabelWidth = 125;
			layout.OpenSection();
			layout.OpenColumn();
			layout.CreatePictureBox(128, 128, ExtDesk_Icon.card_inserting128x128);
			layout.CloseColumn();
			layout.OpenColumn();
			layout.y += 20;
			
			ExtDesk_Label lbl;
			if (!FlgLaunchFromSelfServicePurchase)
			{
				lbl = layout.CreateLabel("Remaining in your account:", 235);
				lbl.Font = new Font(SystemFonts.CaptionFont.FontFamily, 12, FontStyle.Bold);
				lbl.ForeColor = SystemColors.ControlDarkDark;

				layout.NewLine();
				layout.y += 5;
				layout.x += 50;
				ctlBalanceLabel = layout.CreateLabel("", 100, true);
				ctlBalanceLabel.Font = new Font(SystemFonts.CaptionFont.FontFamily, 12, FontStyle.Bold);
				ctlBalanceLabel.TextAlign = ContentAlignment.MiddleRight;

				layout.y += 5;
				lbl = layout.CreateLabel("Specify how much to add to your balance.", 200, 40);
				lbl.Font = new Font(SystemFonts.CaptionFont.FontFamily, 11, FontStyle.Bold);
				lbl.ForeColor = SystemColors.ControlDarkDark;
				layout.NewLine();
				layout.intLabelWidth = 85;
				ctlAutoRechargeAmount = layout.CreateComboBox("Amount to Add", 110, 110, true);
				PrepareControls_LoadComboBoxes();
				layout.intLabelWidth = 125;
				PrepareControls_DisplayBalance();
			}
			else
			{
				lbl = layout.CreateLabel("Amount to Charge:", 235);
				lbl.Font = new Font(SystemFonts.CaptionFont.FontFamily, 12, FontStyle.Bold);
				lbl.ForeColor = SystemColors.ControlDarkDark;

				layout.NewLine();
				layout.y += 5;
				layout.x += 50;
				ctlBalanceLabel = layout.CreateLabel("", 100, true);
				ctlBalanceLabel.Font = new Font(SystemFonts.CaptionFont.FontFamily, 12, FontStyle.Bold);
				ctlBalanceLabel.TextAlign = ContentAlignment.MiddleRight;
				DisplayAmount(AmtFromCallingWindow);
			}			
			layout.CloseColumn();

			layout.OpenColumn();
			ctlRadioButtonListCC = layout.CreateRadioButtonList(280, 150);
			ctlRadioButtonListCC.AutoScroll = true;
			layout.CloseColumn();
			layout.CloseSection();
			layout.x += 10;
			ctlTerms = layout.CreateCheckBox("I authorize Harborview Civic Group to charge the amount specified above to the designated credit card.", 579, 22, false, true);
			ctlTerms.RegisterCheckedChanged(OnClick_AgreeWithTerms);			

			this.DisableProcessButton();
			PrepareControls_LoadCreditCards();

		} // PrepareControls


		public void PrepareControls_DisplayBalance()
		{
			int Code;
			TrlCore_SqlTable_Committee sqlcommittee = new TrlCore_SqlTable_Committee(context);

			sqlcommittee.SelectColumn(sqlcommittee.ServiceBalance); // Int
			sqlcommittee.SelectColumn(sqlcommittee.CommitteeId);
			sqlcommittee.SelectColumn(sqlcommittee.ServiceInvoiceTotal);
			sqlcommittee.SelectColumn(sqlcommittee.ServicePaymentTotal);
			sqlcommittee.AltWhere(sqlcommittee.CommitteeId, "=", sqlcommitteexxxx.CommitteeId.Data);
			sqlcommittee.Clear();
			sqlcommittee.SqlLoad();

			if (sqlcommittee.dtable.Rows.Count == 0)
			{
				throw new ExtCore_Exception("Problems refreshing self service balance - zero rows returned. Contact Harborview Civic Group.");
			}
			else
			{
				Code = sqlcommittee.GetData(0); // just the 1
			}


			if (Code != 0)
				throw new ExtCore_Exception("Problems refreshing self service balance - unable to obtain data. Contact Harborview Civic Group.");

			DisplayAmount(sqlcommittee.ServiceBalance.Data);

			sqlcommittee = null;

		} // PrepareControls_DisplayBalance

		public void PrepareControls_LoadComboBoxes()
		{
			ctlAutoRechargeAmount.Add("$25.00", 25);
			ctlAutoRechargeAmount.Add("$50.00", 50);
			ctlAutoRechargeAmount.Add("$75.00", 75);
			ctlAutoRechargeAmount.Add("$100.00", 100);
			ctlAutoRechargeAmount.Add("$150.00", 150);
			ctlAutoRechargeAmount.Add("$200.00", 200);
			ctlAutoRechargeAmount.Add("$300.00", 300);
			ctlAutoRechargeAmount.Add("$400.00", 400);
			ctlAutoRechargeAmount.Add("$500.00", 500);
			ctlAutoRechargeAmount.Add("$600.00", 600);
			ctlAutoRechargeAmount.Add("$700.00", 700);
			ctlAutoRechargeAmount.Add("$800.00", 800);
			ctlAutoRechargeAmount.Add("$900.00", 900);
			ctlAutoRechargeAmount.Add("$1000.00", 1000);
			ctlAutoRechargeAmount.Add("$1500.00", 1500);
			ctlAutoRechargeAmount.Add("$2000.00", 2000);
		}

		public void PrepareControls_LoadCreditCards()
		{
			ExtDesk_RadioButton rdb;
			int Code;
			if (sqlcreditcard == null)
			{
				sqlcreditcard = new TrlCore_SqlTable_ServiceCreditCard(context);
				sqlcreditcard.AltWhere(sqlcreditcard.CommitteeId, "=", sqlcommitteexxxx.CommitteeId.Data);
				sqlcreditcard.AltWhereAnd(sqlcreditcard.FlgDeleted, "!=", true);
				sqlcreditcard.SelectAll();
			}

			sqlcreditcard.Clear();
			sqlcreditcard.SqlLoad();

			if (sqlcreditcard.dtable.Rows.Count == 0)
			{
				ctlRadioButtonListCC.Height = 15;
				return;
			}
			else
				ctlRadioButtonListCC.Height = 155;

			for (int Row = 0; Row < sqlcreditcard.dtable.Rows.Count; Row++)
			{
				Code = sqlcreditcard.GetData(Row);
				if (Code != 0)
					continue;

				rdb = new ExtDesk_RadioButton(context);
				ComposeRadioButtonLabel(
					sqlcreditcard.PaymentTypeId.Data,
					sqlcreditcard.CreditCardNumber.Text,
					sqlcreditcard.FirstName.Text,
					sqlcreditcard.LastName.Text,
					sqlcreditcard.ExpirationDate.Text,
					sqlcreditcard.CreditCardId.Data,
					rdb
				);

				if (Row == 0)
				{
					rdb.Checked = true;
				}
				ctlRadioButtonListCC.AddRadioButton(rdb);
			} // for
		} // PrepareControls_LoadCreditCards
		#endregion
		#endregion
	} // class TrlDesk_Compact_CommitteeCardPayment
} // namespace TrlDeskNet
