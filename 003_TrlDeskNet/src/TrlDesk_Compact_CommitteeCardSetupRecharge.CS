namespace TrlDeskNet
{
using System;
using System.Drawing;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

///<summary>
///<para> </para>
///</summary>
//..........................................................................
public class TrlDesk_Compact_CommitteeCardSetupRecharge : TrlDesk_Panel_Process
{
	//..................................
	private ExtDesk_GroupBox			GroupBoxRecharge;
	public ExtDesk_RadioButtonList		ctlRadioButtonListCC;
	private ExtDesk_Button				ctlAddCreditCardInfo;
	public ExtDesk_Button				ctlChangeCreditCard;
	public ExtDesk_Button				ctlDeleteCreditCard;
	private ExtDesk_CheckBox			ctlTerms;
	private ExtDesk_ComboBox			ctlAutoRechargeAmount;
	private ExtDesk_ComboBox			ctlRechargeLevel;
	private ExtDesk_RadioButton			ctlAutoRechargeNo;
	private ExtDesk_RadioButton			ctlAutoRechargeYes;

	public TrlCore_SqlTable_Committee					sqlcommittee;
	public TrlCore_SqlTable_ServiceCreditCard			sqlcreditcard;
	private ExtDesk_GroupBox							GroupBoxCC			= null;

	public bool FlgAddedFunds = false;

	//==========================================
	public TrlDesk_Compact_CommitteeCardSetupRecharge(TrlCore_Context context, Control controlOwner)
		: base(context, controlOwner)
	{
		WindowId = 51582;
		WindowPreferenceVersion = 1;
	}
	//==========================================
	public override DialogResult ActionProcess(object sender, EventArgs evArgs)
	{
		string StrErrMsg = "";
		TrlCore_SqlTable_ServiceCreditCard credcard = GetSelectedCreditCardData();

		if (ActionProcess_Validate(credcard.ExpirationDate.Text, out StrErrMsg) == false)
		{
			ctlTerms.Checked = false;
			DisableProcessButton();
			ExtDesk_Util.DisplayError(StrErrMsg);
			return DialogResult.Abort;
		}

		if (ctlAutoRechargeYes.Checked)
		{
			sqlcommittee.RechargeEnabled.AssignIfDifferent(ctlAutoRechargeYes.Checked);
			sqlcommittee.RechargeCreditCardId.AssignIfDifferent((int)ctlRadioButtonListCC.SelectedRadioButton.Tag);

			// min amount for triggering automatic recharge:
			sqlcommittee.RechargeThreshold.AssignIfDifferent(ctlRechargeLevel.GetId());

			// amount to add when auto recharge:
			sqlcommittee.RechargeAmount.AssignIfDifferent(ctlAutoRechargeAmount.GetId());
		}
		else
		{
			sqlcommittee.RechargeEnabled.AssignIfDifferent(ctlAutoRechargeYes.Checked);
			sqlcommittee.RechargeCreditCardId.AssignIfDifferent_NullIfZero(0);
			// min amount for triggering automatic recharge:
			sqlcommittee.RechargeThreshold.AssignIfDifferent("0.00");
			// amount to add when auto recharge:
			sqlcommittee.RechargeAmount.AssignIfDifferent("0.00");
		}

		ctlRadioButtonListCC				= null;
		sqlcreditcard						= null;
		credcard							= null;

		return DialogResult.OK;
	}

	public bool ActionProcess_Validate(string StrCCExpiration, out string StrErrMsg)
	{
		bool flgOK = true;

		var poscc = StrCCExpiration.IndexOf("/");
		var mo = StrCCExpiration.Substring(0, poscc);
		var yr = StrCCExpiration.Substring(poscc + 1);
		var mon = int.Parse(mo);
		var year = int.Parse(yr);

		if (mon == 12)
		{
			mon = 1;
			year += 1;
		}
		else
		{
			mon += 1;
		}

		var ccvalid = new DateTime(year, mon, 1);
		ccvalid = ccvalid.AddDays(-1);
		var now = DateTime.Now;
		poscc = ccvalid.CompareTo(now);
		var StrErrMsgBuild = "";

		if (poscc < 0)
		{
			StrErrMsgBuild += "The chosen credit card is expired.  Choose a different credit card.\n";
			flgOK = false;
		}

		StrErrMsg = StrErrMsgBuild;
		return flgOK;
	}

	//==========================================
	public void ActionToggleAutoRecharge(bool flgYes)
	{
		if (flgYes)
		{
			ctlAutoRechargeYes.BackColor = Color.FromArgb(123, 150, 16);
			ctlAutoRechargeNo.BackColor = SystemColors.Control;
			GroupBoxRecharge.SetReadOnly(false);
		}
		else
		{
			ctlAutoRechargeYes.BackColor = SystemColors.Control;
			ctlAutoRechargeNo.BackColor = Color.FromArgb(123, 150, 16);
			GroupBoxRecharge.SetReadOnly(true);
		}
	}

	public void ComposeRadioButtonLabel(int IntPymtTypeID, string StrCCNumber, string StrCCFirstName, string StrCCLastName, string StrCCExpiration, int IntCCID, ExtDesk_RadioButton ActlRadioButton)
	{
		int IntLen;
		// visa = 1, mcard = 4, amex = 3, d = 2

		var StrNameOnCard = StrCCFirstName + " " + StrCCLastName;
		ActlRadioButton.Text					= "                  " + StrNameOnCard + "\n                  ";
		ActlRadioButton.ImageAlign				= ContentAlignment.MiddleLeft;
		ActlRadioButton.FlatStyle				= FlatStyle.Standard;
		ActlRadioButton.Height					= 30;

		IntLen = Math.Min(StrCCExpiration.Length, 4);

		ActlRadioButton.Text					+= "Ending in " + ExtCore_String.Substring(context, StrCCNumber, StrCCNumber.Length - IntLen, IntLen);
		ActlRadioButton.Text					+= "  -  Expires: " + StrCCExpiration;

		if (IntPymtTypeID == 1)
		{
			ActlRadioButton.Image = ExtDesk_Icon.visa49x30;
		}
		else if (IntPymtTypeID == 4)
		{
			ActlRadioButton.Image = ExtDesk_Icon.mastercard49x30;
		}
		else if (IntPymtTypeID == 3)
		{
			ActlRadioButton.Image = ExtDesk_Icon.amex49x30;
		}
		else if (IntPymtTypeID == 2)
		{
			ActlRadioButton.Image = ExtDesk_Icon.discover49x30;
		}
		else
		{
		}

		ActlRadioButton.Tag						= IntCCID;
	}
	//==========================================
	public TrlCore_SqlTable_ServiceCreditCard GetSelectedCreditCardData()
	{
		TrlCore_SqlTable_ServiceCreditCard credcard = new TrlCore_SqlTable_ServiceCreditCard(context);
		credcard.AltWhere(credcard.CreditCardId, "=", (int)ctlRadioButtonListCC.SelectedRadioButton.Tag);
		credcard.SelectAll();
		credcard.Clear();
		credcard.SqlLoad();
		return credcard;
	}
	//==========================================
	protected void OnClick_AgreeWithTerms(object sender, EventArgs evArgs)
	{
		EnableProcessButton();
	}
	//==========================================
	protected void OnClick_DeleteCard(object sender, EventArgs evArgs)
	{
		int IntCreditCardId;
		int IntCreditCardIdTOBeDeleted;
		DialogResult result;
		ExtCore_SqlConn conn = null;

		TrlCore_SqlTable_ServiceCreditCard credcard = null;
		var dummy = new TrlCore_SqlTable_ServiceCreditCard(context);


		if (ctlRadioButtonListCC.SelectedRadioButton == null) return;

		try
		{
			result = ExtDesk_MessageBox.VerifyIntent_Question_YesNo("Do you wish to delete this Credit Card?");
			if (result == DialogResult.No) return;

			IntCreditCardIdTOBeDeleted = (int)ctlRadioButtonListCC.SelectedRadioButton.Tag;

			credcard = new TrlCore_SqlTable_ServiceCreditCard(context);
			credcard.Clear();
			credcard.AltWhere(credcard.CreditCardId, "=", IntCreditCardIdTOBeDeleted);
			credcard.SelectAll();
			credcard.SqlLoad();

			if (sqlcreditcard.dtable.Rows.Count == 0)
			{
				ExtDesk_Util.DisplayError("Trail Blazer encountered an unexpected error.  Please try again.");
				return;
			}

			IntCreditCardId = sqlcreditcard.GetData(0);

			credcard.BeginAuditTran(10, ref conn, 0, 0, "Delete Credit Card");
			sqlcreditcard.SqlInitialize();
			sqlcreditcard.FlgDeleted.Data = true;
			sqlcreditcard.SqlUpdate(conn, IntCreditCardIdTOBeDeleted);
		}
		catch (ExtCore_OurSqlException)
		{
		}

		credcard.CommitAuditTran(ref conn);
		ctlRadioButtonListCC.Clear();
		PrepareControls_LoadCreditCards();
	}
	//==========================================
	protected void OnClick_ExistingCard(object sender, EventArgs evArgs)
	{
		if (sqlcommittee == null) throw new ExtCore_Exception(" sqlcmmt is Null");
		TrlDesk_Compact_CreditCard CreditCardSetup = new TrlDesk_Compact_CreditCard(context, globalDesk.formMain);
		CreditCardSetup.CompCommRecharge = this;
		CreditCardSetup.sqlcommittee = sqlcommittee;
		CreditCardSetup.IntRecordId = (int)ctlRadioButtonListCC.SelectedRadioButton.Tag;
		CreditCardSetup.LaunchAsModalDialog();

		if (CreditCardSetup.DialogResult != DialogResult.OK) return;

		ComposeRadioButtonLabel(CreditCardSetup.ctlPaymentType.GetId(),
		                        CreditCardSetup.ctlCCNumber.Text, 
		                        CreditCardSetup.ctlFirstName.Text, 
		                        CreditCardSetup.ctlLastName.Text, 
		                        CreditCardSetup.GetExpirationDateStr(), 
		                        (int)ctlRadioButtonListCC.SelectedRadioButton.Tag, 
		                        ctlRadioButtonListCC.SelectedRadioButton);
	}
	//==========================================
	protected void OnClick_NewCard(object sender, EventArgs evArgs)
	{
		if (sqlcommittee == null) throw new ExtCore_Exception(" sqlcmmt is Null");
		ExtDesk_RadioButton NewRadioButton;
		TrlDesk_Compact_CreditCard CreditCardSetup = new TrlDesk_Compact_CreditCard(context, globalDesk.formMain);
		CreditCardSetup.CompCommRecharge = this;
		CreditCardSetup.sqlcommittee = sqlcommittee;
		CreditCardSetup.IntRecordId = 0;
		CreditCardSetup.LaunchAsModalDialog();

		if (CreditCardSetup.DialogResult != DialogResult.OK) return;

		NewRadioButton = new ExtDesk_RadioButton(context);
		ComposeRadioButtonLabel(CreditCardSetup.ctlPaymentType.GetId(),
		                        CreditCardSetup.ctlCCNumber.Text, 
		                        CreditCardSetup.ctlFirstName.Text, 
		                        CreditCardSetup.ctlLastName.Text, 
		                        CreditCardSetup.GetExpirationDateStr(), 
		                        CreditCardSetup.sqlcreditcard.CreditCardId.Data, 
		                        NewRadioButton);

		if (ctlRadioButtonListCC.Controls.Count == 0)
		{
			NewRadioButton.Checked = true;
			ctlRadioButtonListCC.Height = 155;
		}

		ctlRadioButtonListCC.AddRadioButton(NewRadioButton);
	}
	//==========================================
	protected void OnClick_OneTimePayment(object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)
	{
		TrlDesk_Compact_CommitteeCardPayment AddPayment = new TrlDesk_Compact_CommitteeCardPayment(context, globalDesk.formMain);
		AddPayment.sqlcommitteexxxx = sqlcommittee;
		AddPayment.LaunchAsModalDialog();
		if (AddPayment.FlgCharged) FlgAddedFunds = true;
	}
	//==========================================
	protected void OnClick_ToggleAutoRecharge(object sender, EventArgs evArgs)
	{
		ActionToggleAutoRecharge(ctlAutoRechargeYes.Checked);
	}
	//==========================================
	protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
	{
		Text = "Credit Card and Auto-Recharge";
		layout.intLabelWidth = 140;

		layout.y = layout.y + 5;

		layout.OpenSection();
		layout.OpenColumn();
		GroupBoxRecharge = layout.OpenGroup("Configure Auto-Recharge");

		layout.NewLine();
		layout.OpenColumn();
		layout.CreatePictureBox(128, 128, ExtDesk_Icon.synchronize128x128);

		layout.NewLine();
		layout.x += 12;
		ExtDesk_Label label1 = layout.CreateLabel("Auto-Recharge", 120, 26);
		label1.Font = new Font(SystemFonts.CaptionFont.FontFamily, (float)11, FontStyle.Bold);
		label1.ForeColor = SystemColors.ControlDarkDark;

		layout.NewLine();
		layout.x += 20;
		ctlAutoRechargeYes = layout.CreateRadioButton("On", 45, false);
		ctlAutoRechargeYes.Appearance = Appearance.Button;
		ctlAutoRechargeYes.FlatStyle = FlatStyle.Standard;
		ctlAutoRechargeYes.TextAlign = ContentAlignment.MiddleCenter;
		ctlAutoRechargeYes.RegisterCheckedChanged(OnClick_ToggleAutoRecharge);

		ctlAutoRechargeNo = layout.CreateRadioButton("Off", 45, true);
		ctlAutoRechargeNo.Appearance = Appearance.Button;
		ctlAutoRechargeNo.FlatStyle = FlatStyle.Standard;
		ctlAutoRechargeNo.TextAlign = ContentAlignment.MiddleCenter;
		ctlAutoRechargeNo.RegisterCheckedChanged(OnClick_ToggleAutoRecharge);

		layout.CloseColumn();
		layout.OpenColumn();


		ExtDesk_Label label2 = layout.CreateLabel("We will only charge your card when your balance falls below the amount you set.", 240, 65);
		label2.Font = new Font(SystemFonts.CaptionFont.FontFamily, (float)11, FontStyle.Bold);
		label2.ForeColor = SystemColors.ControlDarkDark;

		layout.NewLine();
		ctlRechargeLevel = layout.CreateComboBox("If the balance falls below", 90, 90, true);
		layout.y = layout.y + 10;
		ctlAutoRechargeAmount = layout.CreateComboBox("Recharge in increments of", 90, 90, true);
		layout.y = layout.y + 10;
		layout.CreateLabel("Refill your balance with a one-time payment", 240, true);
		layout.y = layout.y + 15;
		layout.x += layout.intLabelWidth + 11;
		ExtDesk_LinkLabel label5 = layout.CreateLinkLabel("Add Funds", 95, OnClick_OneTimePayment);
		label5.Font = new Font(SystemFonts.CaptionFont.FontFamily, (float)11, FontStyle.Bold);
		label5.LinkColor = Color.DarkGreen;
		layout.CloseColumn();

		layout.CloseGroup();
		layout.CloseColumn();
		layout.OpenColumn();


		GroupBoxCC = layout.OpenGroup("Active Credit Card");
		layout.intLabelWidth = 100;
		ctlRadioButtonListCC = layout.CreateRadioButtonList(310, 150);
		ctlRadioButtonListCC.AutoScroll = true;

		layout.NewLine();
		layout.y = layout.y + 10;
		layout.x = layout.x + 15;
		ctlAddCreditCardInfo = layout.CreateButton("Add Card", 85, OnClick_NewCard);
		ctlChangeCreditCard = layout.CreateButton("Change Card", 85, OnClick_ExistingCard);
		ctlDeleteCreditCard = layout.CreateButton("Delete Card", 85, OnClick_DeleteCard);

		layout.CloseGroup();

		GroupBoxRecharge.SetReadOnly(true);

		layout.SyncHeights(GroupBoxRecharge, GroupBoxCC);

		layout.CloseColumn();
		layout.CloseSection();

		layout.NewLine();
		layout.x += 10;
		ctlTerms = layout.CreateCheckBox("I authorize the charges will apply now and be recharged automatically as specified above.", 670, 40, false, true);
		ctlTerms.RegisterCheckedChanged(OnClick_AgreeWithTerms);

		DisableProcessButton();

		PrepareControls_LoadComboBoxes();
		PrepareControls_LoadCreditCards();
		PrepareControls_RestoreDefaults();
	}
	//==========================================
	public void PrepareControls_LoadComboBoxes()
	{
		ctlRechargeLevel.Add("$20.00",		20);
		ctlRechargeLevel.Add("$30.00",		30);
		ctlRechargeLevel.Add("$40.00",		40);
		ctlRechargeLevel.Add("$50.00",		50);
		ctlRechargeLevel.Add("$60.00",		60);
		ctlRechargeLevel.Add("$70.00",		70);
		ctlRechargeLevel.Add("$80.00",		80);
		ctlRechargeLevel.Add("$90.00",		90);
		ctlRechargeLevel.Add("$100.00",		100);

		ctlRechargeLevel.Add("$150.00",		150);
		ctlRechargeLevel.Add("$200.00",		200);
		ctlRechargeLevel.Add("$300.00",		300);
		ctlRechargeLevel.Add("$400.00",		400);
		ctlRechargeLevel.Add("$500.00",		500);
		ctlRechargeLevel.Add("$600.00",		600);
		ctlRechargeLevel.Add("$700.00",		700);
		ctlRechargeLevel.Add("$800.00",		800);
		ctlRechargeLevel.Add("$900.00",		900);
		ctlRechargeLevel.Add("$1,000.00",	1000);

		ctlAutoRechargeAmount.Add("$10.00",		10);
		ctlAutoRechargeAmount.Add("$25.00",		25);
		ctlAutoRechargeAmount.Add("$50.00",		50);
		ctlAutoRechargeAmount.Add("$75.00",		75);
		ctlAutoRechargeAmount.Add("$100.00",	100);

		ctlAutoRechargeAmount.Add("$150.00",	150);
		ctlAutoRechargeAmount.Add("$200.00",	200);
		ctlAutoRechargeAmount.Add("$300.00",	300);
		ctlAutoRechargeAmount.Add("$400.00",	400);
		ctlAutoRechargeAmount.Add("$500.00",	500);
		ctlAutoRechargeAmount.Add("$600.00",	600);
		ctlAutoRechargeAmount.Add("$700.00",	700);
		ctlAutoRechargeAmount.Add("$800.00",	800);
		ctlAutoRechargeAmount.Add("$900.00",	900);
		ctlAutoRechargeAmount.Add("$1,000.00",	1000);
		ctlAutoRechargeAmount.Add("$1,500.00",	1500);
		ctlAutoRechargeAmount.Add("$2,000.00",	2000);

		ctlAutoRechargeAmount.SetIndex_Id(10);

		if (sqlcommittee.RechargeCreditCardId.NullValue)
		{
			ctlRechargeLevel.SetIndex_Id(20);
			ctlAutoRechargeAmount.SetIndex_Id(10);
		}
		else
		{
			ctlRechargeLevel.SetIndex_Text("$" + ExtCore_Decimal.GetFormatted(context, sqlcommittee.RechargeThreshold.Data, 2));
			ctlAutoRechargeAmount.SetIndex_Text("$" + ExtCore_Decimal.GetFormatted(context, sqlcommittee.RechargeAmount.Data, 2));
		}
	}
	//==========================================
	public void PrepareControls_LoadCreditCards()
	{
		if (sqlcreditcard == null)
		{
			sqlcreditcard = new TrlCore_SqlTable_ServiceCreditCard(context);
		}

		sqlcreditcard.AltWhere(sqlcreditcard.CommitteeId, "=", sqlcommittee.CommitteeId.Data);
		sqlcreditcard.AltWhereAnd(sqlcreditcard.FlgDeleted, "!=", true);
		sqlcreditcard.SelectAll();
		sqlcreditcard.Clear();
		sqlcreditcard.SqlLoad();

		if (sqlcreditcard.dtable.Rows.Count == 0)
		{
			ctlRadioButtonListCC.Height = 15;
			ctlChangeCreditCard.Enabled = false;
			ctlDeleteCreditCard.Enabled = false;
		}
		else
		{
			ctlRadioButtonListCC.Height = 155;
			ctlChangeCreditCard.Enabled = true;
			ctlDeleteCreditCard.Enabled = true;

			ExtDesk_RadioButton NewRadioButton;
			int IntC;

			for (int intR = 0; intR < sqlcreditcard.dtable.Rows.Count; intR++)
			{
				IntC = sqlcreditcard.GetData(intR);

				if (IntC != 0) continue;

				NewRadioButton = new ExtDesk_RadioButton(context);
				ComposeRadioButtonLabel(sqlcreditcard.PaymentTypeId.Data, 
				                        sqlcreditcard.CreditCardNumber.Text, 
				                        sqlcreditcard.FirstName.Text, 
				                        sqlcreditcard.LastName.Text, 
				                        sqlcreditcard.ExpirationDate.Text, 
				                        sqlcreditcard.CreditCardId.Data, 
				                        NewRadioButton);

				if (sqlcommittee.RechargeCreditCardId.NullValue == false)
				{
					if (sqlcommittee.RechargeCreditCardId.Data == sqlcreditcard.CreditCardId.Data) NewRadioButton.Checked = true;
				}
				else if (intR == 0)
				{
					NewRadioButton.Checked = true;
				}

				ctlRadioButtonListCC.AddRadioButton(NewRadioButton);
			}

			if (ctlRadioButtonListCC.Controls.Count == 0)
			{
				ctlChangeCreditCard.Enabled = false;
				ctlDeleteCreditCard.Enabled = false;
			}
			else
			{
				ctlChangeCreditCard.Enabled = true;
				ctlDeleteCreditCard.Enabled = true;
			}
		}
	}
	//==========================================
	public void PrepareControls_RestoreDefaults()
	{
		if (sqlcommittee.RechargeCreditCardId.NullValue == false) ctlAutoRechargeYes.Checked = sqlcommittee.RechargeEnabled.Data;

		if (ctlAutoRechargeYes.Checked)
		{
			ActionToggleAutoRecharge(true);
		}
		else
		{
			ActionToggleAutoRecharge(false);
		}
	}
}
}
