using System;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet {
public class TrlDesk_Compact_BankLoan : TrlDesk_Panel_Card {
	public bool Cancel;
	public ExtDesk_Button ctlCancel;
	public ExtDesk_Button ctlOK;
	public ExtDesk_CheckBox ctlChCollateralOther;
	public ExtDesk_CheckBox ctlChCollateralProperty;
	public ExtDesk_CheckBox ctlChCollateralReceipts;
	public ExtDesk_CheckBox ctlChGuarantors;
	public ExtDesk_CheckBox ctlChLineOfCredit;
	public ExtDesk_CheckBox ctlChRestructured;
	public ExtDesk_CheckBox ctlCollateralPrptyInterest;
	public ExtDesk_ComboBox ctlCollateralRcptAccountId;
	private ExtDesk_DateTimePicker ctlDate;
	public ExtDesk_GroupBox ctlLoanCollateralType;
	public ExtDesk_GroupBox ctlLoanData;
	public ExtDesk_Label ctlLbCollateralContribution;
	public ExtDesk_Label ctlLbCollateralOther;
	public ExtDesk_Label ctlLbCollateralProperty;
	public ExtDesk_Label ctlLbCollateralPropertyPerfected;
	public ExtDesk_Label ctlLbCollateralReceiptAccount;
	public ExtDesk_Label ctlLbSecondarilyLiable;
	public ExtDesk_Layout Layout;
	public ExtDesk_TextBox ctlAmount;
	public ExtDesk_TextBox ctlCollateralOtherRepayment;
	public ExtDesk_TextBox ctlCollateralPrptyDescription;
	public ExtDesk_TextBox ctlCollateralPrptyValue;
	public ExtDesk_TextBox ctlCollateralRcptDescription;
	public ExtDesk_TextBox ctlCollateralRcptValue;
	public ExtDesk_TextBox ctlDescription;
	TrlDesk_Card_Lender FormCardLender;
	TrlCore_SqlTable_Account sqlaccount;
	public TrlCore_SqlTable_Loan sqlloan;

//====================================================================================
// TrlDesk_Compact_BankLoan -- Constructor
//====================================================================================
public TrlDesk_Compact_BankLoan (TrlCore_Context context, TrlDesk_Card_Lender FormCardLender) : base (context, FormCardLender) {
	sqlaccount = new TrlCore_SqlTable_Account(context, (bool) true);
	sqlloan = new TrlCore_SqlTable_Loan(context);
	WindowId = 51573;
	WindowPreferenceVersion = 1;
	this.FormCardLender = FormCardLender;
	sqltable = sqlloan;
}

//===========================================================================
// ActionApply -- Apply control values to SQL data record.
//===========================================================================
public override void ActionApply () {
	sqltable.RecordID = FormCardLender.sqlloan.LoanId.Data;
	sqltable.SetData ();
	FormCardLender.sqlloan = (TrlCore_SqlTable_Loan) sqltable;
	StandardApply ();
}

//===========================================================================
// CheckCheckedStatus -- Check enabled status for controls based upon checked 
// status for other controls.
//===========================================================================
public void CheckCheckedStatus () {
	try {
		if (ctlChCollateralProperty.Checked) {
			ctlCollateralPrptyDescription.Enabled = true;
			ctlCollateralPrptyValue.Enabled = true; 
			ctlCollateralPrptyInterest.Enabled = true;
		} else {
			ctlCollateralPrptyDescription.Enabled  = false;
			ctlCollateralPrptyValue.Enabled = false;
			ctlCollateralPrptyInterest.Enabled = false;
			ctlCollateralPrptyDescription.Text = null;
			ctlCollateralPrptyValue.Text = "0";
			ctlCollateralPrptyInterest.Checked = false;
		}
		if (ctlChCollateralReceipts.Checked) {
			ctlCollateralRcptDescription.Enabled = true;
			ctlCollateralRcptValue.Enabled = true; 
			ctlCollateralRcptAccountId.Enabled = true;
		} else {
			ctlCollateralRcptDescription.Enabled = false;
			ctlCollateralRcptValue.Enabled = false; 
			ctlCollateralRcptAccountId.Enabled = false; 
			ctlCollateralRcptDescription.Text = null;
			ctlCollateralRcptValue.Text = "0"; 
			ctlCollateralRcptAccountId.Text = ""; 
		}
	} catch (Exception eException) {
		if (context.global.ShutdownRequested_UnableToReconnect) 
			throw;
		ExtCore_Util.ProcessException_Core (context, eException);
	}
} //end of CheckCheckedStatus

//===========================================================================
// DisableControls --
//===========================================================================
public void DisableControls () {   
	ctlDate.ReadOnly = true;
	ctlAmount.ReadOnly = true;
	ctlDescription.ReadOnly = true;
	ctlChRestructured.Enabled = false;
	ctlChLineOfCredit.Enabled = false ;
	ctlChCollateralProperty.Enabled = false;
	ctlCollateralPrptyDescription.ReadOnly = true ;
	ctlCollateralPrptyValue.ReadOnly = true ;
	ctlCollateralPrptyInterest.Enabled = false ;
	ctlChCollateralReceipts.Enabled = false ;
	ctlCollateralRcptDescription.ReadOnly = true ;
	ctlCollateralRcptValue.ReadOnly = true ;
	ctlCollateralRcptAccountId.ReadOnly = true;
	ctlOK.Enabled = false;
} //end of DisableControls

//===========================================================================
// OnCheckedChangedCollateral -- Event handlers for checked changed.
//===========================================================================
public void OnCheckedChangedCollateralOther (object sender, EventArgs evArgs) {
	CheckCheckedStatus ();
} //end of OnCheckedChangedCollateralOther

public void OnCheckedChangedCollateralProperty (object sender, EventArgs evArgs) {
	CheckCheckedStatus ();
} //end of OnCheckedChangedCollateralProperty

public void OnCheckedChangedCollateralReceipts (object sender, EventArgs evArgs) {
	CheckCheckedStatus ();
} //end of OnCheckedChangedCollateralReceipts

//===========================================================================
// PrepareControls -- .
//===========================================================================
protected override void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout Layout) {
	sqlaccount.SqlLoad (null);
	this.Text = "Bank Loan Data for " + FormCardLender.ctlCompanyName.Text;
	this.ctlLoanData = Layout.OpenGroup ("Loan Data");
	Layout.OpenColumn ();
	this.ctlDate = Layout.CreateDateTimePicker ("Date", 100, sqlloan.Date);
	this.ctlAmount = Layout.CreateTextBox ("Amount", 100, sqlloan.Amount, (bool) true, 0, 0);
	this.ctlDescription = Layout.CreateTextBox ("Description", 125, sqlloan.Description, (bool) true, 0, 0);
	Layout.CloseColumn ();
	Layout.x += 35;
	Layout.OpenColumn ();
	this.ctlChRestructured = Layout.CreateCheckBox (null, 30, sqlloan.Restructured, false);
	Layout.CreateLabel ("Restructured Loan");
	Layout.NewLine ();
	this.ctlChLineOfCredit = Layout.CreateCheckBox (null, 30, sqlloan.LineOfCredit, false);
	Layout.CreateLabel ("Line of Credit");
	Layout.NewLine ();
	Layout.CloseColumn ();
	Layout.CloseGroup ();
	Layout.x += 10;
	this.ctlLoanCollateralType = Layout.OpenGroup ("Collateral Types");
	this.ctlChCollateralProperty = Layout.CreateCheckBox (null, 30, sqlloan.LoanCollateralTraditional, false);
	this.ctlLbCollateralProperty = Layout.CreateLabel ("Traditional Real Estate, Personal Property, ect.");
	this.ctlLbCollateralProperty.Width += 150;
	Layout.NewLine ();
	Layout.x += 20;
	Layout.y += 3;
	this.ctlCollateralPrptyDescription = Layout.CreateTextBox ("Description", 250, sqlloan.LoanCollateralTraditionalDescr, (bool) true, 0, 0);
	Layout.x += 20;
	this.ctlCollateralPrptyValue = Layout.CreateTextBox ("Value", 100, sqlloan.LoanCollateralTraditionalValue, (bool) true, 0, 0);
	Layout.x += 20;
	this.ctlCollateralPrptyInterest = Layout.CreateCheckBox (null, 30, sqlloan.LoanCollateralPerfectedInterest, false);
	this.ctlLbCollateralPropertyPerfected = Layout.CreateLabel ("Perfected Security Interest");
	this.ctlLbCollateralPropertyPerfected.Width += 150;
	Layout.NewLine ();
	//==============================================================
	Layout.y += 10;
	this.ctlChCollateralReceipts = Layout.CreateCheckBox (null, 30, sqlloan.LoanCollateralFutureReceipts, false);
	this.ctlLbCollateralContribution = Layout.CreateLabel ("Future Contributions or Receipts");
	this.ctlLbCollateralContribution.Width += 150;
	Layout.NewLine ();
	Layout.x += 20;
	Layout.y += 3;
	this.ctlCollateralRcptDescription = Layout.CreateTextBox ("Description", 250, sqlloan.LoanCollateralFutureReceiptsDescr, (bool) true, 0, 0);
	Layout.x += 20;
	this.ctlCollateralRcptValue = Layout.CreateTextBox ("Value", 100, sqlloan.LoanCollateralFutureReceiptsValue, (bool) true, 0, 0);
	Layout.x += 20;
	this.ctlLbCollateralReceiptAccount = Layout.CreateLabel ("Future Receipts Account", 160);
	this.ctlLbCollateralReceiptAccount.Width += 5;
	this.ctlCollateralRcptAccountId = Layout.CreateComboBox (null, 190, 190, sqlloan.LoanCollateralAccountId);
	Layout.y += 10;
	Layout.CloseGroup ();
	
	//==============================================================
	this.ctlCollateralRcptAccountId.Add ("", 0);
	for (int indexRow = 0; indexRow < sqlaccount.dtable.Rows.Count; ++indexRow) {
		sqlaccount.GetData (indexRow);
		this.ctlCollateralRcptAccountId.Add (sqlaccount.BankName.Text + ", " + sqlaccount.AccountNumber.Text, sqlaccount.AccountId.Data);
		}
	//==============================================================
	ctlDate.ShowCheckBox = false;
	ctlDate.ReadOnly = true;
	ctlAmount.ReadOnly = true;
	ctlDescription.ReadOnly = true;
	Layout.SyncWidths (ctlLoanData, ctlLoanCollateralType);
	//==============================================================
	CheckCheckedStatus ();
	//==============================================================
	ctlChCollateralProperty.RegisterCheckedChanged (this.OnCheckedChangedCollateralProperty);
	ctlChCollateralReceipts.RegisterCheckedChanged (this.OnCheckedChangedCollateralReceipts);
	if (context.global.AllowUpdate_Financial == false)			
			this.DisableControls ();
} //end of PrepareControls

//===========================================================================
// VerifyParameters -- .
//===========================================================================
public override void VerifyParameters () {
	if (FormCardLender == null)
			ExtCore_Util.Abend_ParameterMissing (context, ExtCore_Debug.GetSourceLoc ("VerifyParameters"), "formCardLender = frmPar");
} //end of VerifyParameters

} //end of class TrlDesk_Compact_BankLoan
} //end of namespace TrlDeskNet
