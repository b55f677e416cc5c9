/*
 * Edits one invoice record for a payee: a column of bound fields plus tabs for payments, refunds,
 * deductions, optional credit card detail, a read-only summary and, for some committees, election
 * day workers. Read runs first; it builds the invoice query, creates the grid units, adopts their
 * tables as the card's child tables and loads the invoice with all child rows in one grouped read.
 * PrepareControls lays out controls and tabs and wires handlers, and each child-grid change
 * recomputes totals through SetTotal_FinalAmount and copies changed totals onto the invoice. The
 * InvExp methods write bank transactions for payment rows through one shared transaction buffer.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{

/// <summary>
/// Card panel whose primary table is sqlinvoice. The payment, refund, deduction and credit detail
/// tables are taken from the grid units in Read, so any method that reads them needs Read to have
/// run first.
/// </summary>
public class TrlDesk_Card_Invoice : TrlDesk_Panel_Card
{
	/// <summary>
	/// Payment rows for the invoice. The constructor creates an instance, but Read replaces it with
	/// the payment grid unit's table so the card and the grid work on the same rows.
	/// </summary>
	public TrlCore_SqlTable_Expenditure            sqlexpenditure { get; set; }
	/// <summary>
	/// Credit card detail rows. Read replaces the constructor's instance with the credit detail
	/// grid unit's table, and SetTotal_ChargeDetail totals it through its view.
	/// </summary>
	public TrlDesk_TrlCore_SqlTable_Expenditure_CreditDetailView sqlexpenditurecreditdetail { get; set; }
	/// <summary>
	/// Refund rows. Read replaces the constructor's instance with the refund grid unit's table.
	/// </summary>
	public TrlCore_SqlTable_ExpenditureRefund      sqlexpenditurerefund { get; set; }
	public TrlCore_SqlTable_Invoice                sqlinvoice { get; set; }
	public TrlCore_SqlTable_Invoice                sqlinvoicecaller { get; set; }
	/// <summary>
	/// Deduction rows. This is set only in Read, from the deduction grid unit, so it stays null
	/// until Read has run.
	/// </summary>
	public TrlCore_SqlTable_InvoiceDeduction       sqlinvoicededuction { get; set; }
	/// <summary>
	/// Payee joined to the invoice in the constructor, with its account outer-joined. Read selects
	/// its credit card flag, account and name columns, which later decide the credit card tab, the
	/// delete checks and the transaction payee text.
	/// </summary>
	public TrlCore_SqlTable_Payee                  sqlpayee { get; set; }
	/// <summary>
	/// Payee that owns the invoice. It is either set by the caller before Read or, for an existing
	/// invoice, taken from sqlinvoice.sqlpayee in Read; a new invoice needs it set by the caller.
	/// </summary>
	public TrlCore_SqlTable_Payee                  sqlpayeeowner { get; set; }
	/// <summary>
	/// Shared buffer for bank transaction rows. Each InvExp create or update call re-initializes
	/// it, fills it from the current payment row and then inserts or updates one row.
	/// </summary>
	public TrlCore_SqlTable_Transaction            sqltransaction { get; set; }

	public     bool                                FlgEventChanging = false;
	/// <summary>
	/// Set in the constructor from the logon committee's state. It adds the "Payment to" combo box,
	/// the workers tab and the saving of workers in Update_After.
	/// </summary>
	public     bool                                SupportElectionDayWorkers = false;

	public    ExtDesk_CheckBox                     ctlCreditCardPayment;
	public    ExtDesk_ComboBox                     ctlActivity;
	public    ExtDesk_ComboBox                     ctlCandidate;
	public    ExtDesk_ComboBox                     ctlCommTarget;
	public    ExtDesk_ComboBox                     ctlCommType;
	public    ExtDesk_ComboBox                     ctlCoordinateCommittee;
	public    ExtDesk_ComboBox                     ctlElection;
	public    ExtDesk_ComboBox                     ctlElectionDayExp;
	public    ExtDesk_ComboBox                     ctlEvent;
	public    ExtDesk_ComboBox                     ctlExpense;
	public    ExtDesk_ComboBox                     ctlPayee;
	public    ExtDesk_ComboBox                     ctlType;
	public    ExtDesk_ComboBox                     ctlStateExpenditureCategory;
	public    ExtDesk_DateTimePicker               ctlDate;
	public    ExtDesk_DateTimePicker               ctlStateDate1;
	public    ExtDesk_DecimalBox                   ctlAdjustedAmount;
	public    ExtDesk_DecimalBox                   ctlDeductions;
	public    ExtDesk_DecimalBox                   ctlBalance;
	public    ExtDesk_DecimalBox                   ctlFinalAmount;
	public    ExtDesk_DecimalBox                   ctlOrgAmount;
	/// <summary>
	/// Copy of the original amount kept beside the balance figures. OnLeave_OriginalAmount compares
	/// it with ctlOrgAmount to spot a change of the original amount.
	/// </summary>
	public    ExtDesk_DecimalBox                   ctlOrgAmount_ForCalcBalance;
	/// <summary>
	/// Copy of the original amount kept beside the final amount, used the same way by
	/// OnLeave_OriginalAmount to spot a change.
	/// </summary>
	public    ExtDesk_DecimalBox                   ctlOrgAmount_ForCalcFinalAmount;
	public    ExtDesk_DecimalBox                   ctlCashPayments;
	public    ExtDesk_DecimalBox                   ctlChargePayments;
	public    ExtDesk_DecimalBox                   ctlRefunds;
	public    ExtDesk_TabPage                      TabpageDeductions;
	public    ExtDesk_TabPage                      TabpageChargeDetail;
	public    ExtDesk_TabPage                      TabpageGeneral;
	public    ExtDesk_TabPage                      TabpagePayments;
	public    ExtDesk_TabPage                      TabpageRefunds;
	public    ExtDesk_TabPage                      TabpageWorkers;
	public    ExtDesk_TextBox                      ctlCommOther;
	public    ExtDesk_TextBox                      ctlDescription;
	public    ExtDesk_TextBox                      ctlMemo;
	public    ExtDesk_TextBox                      ctlName;
	public      TrlDesk_DataGridUnit_Invoice               Datagridunitinvoice;
	public      TrlDesk_DataGridUnit_InvoiceDeduction      Datagridunitinvoicededuction;
	public      TrlDesk_DataGridUnit_InvoicePayment        Datagridunitinvoicepayment;
	public      TrlDesk_DataGridUnit_InvoiceRefund         Datagridunitinvoicerefund;
	public      TrlDesk_DataGridUnit_InvoiceCreditDetail   Datagridunitinvoicecreditdetail;
	public    TrlDesk_GridPanel_ElectionDayWorkers ctlElectionWorkers;


/// <summary>
/// Creates the table objects, joins the payee and its account to the invoice, and makes the invoice
/// the card's primary table. The child tables created here are replaced in Read.
/// </summary>
public TrlDesk_Card_Invoice(TrlCore_Context context, object objCreator) : base (context, objCreator)
{
	this.sqlexpenditure              = new TrlCore_SqlTable_Expenditure(context);
	this.sqlexpenditurecreditdetail  = new TrlDesk_TrlCore_SqlTable_Expenditure_CreditDetailView(context);
	this.sqlexpenditurerefund        = new TrlCore_SqlTable_ExpenditureRefund(context);
	this.sqlinvoice                  = new TrlCore_SqlTable_Invoice(context);
	this.sqltransaction              = new TrlCore_SqlTable_Transaction(context);

	this.WindowId                    = 52042;
	this.WindowPreferenceVersion     = 1;

	// Logon committee whose state settings decide whether election day workers are supported.
	TrlCore_SqlTable_Committee logincommittee = context.global.sqlcommitteeLogon;

	this.IncludeTabControl           = true;
	this.ShowDeleteButton            = true;

	this.sqlpayee                    = this.sqlinvoice.Join_Payee();
	this.sqlpayee.JoinOuter_Account();

	this.sqltable  = this.sqlinvoice;

	this.sqltransaction.SelectAll();
	this.TreeNodeImage = ExtDesk_Icon.bank_outgoing16;
	// && binds tighter than ||, so support is on when the jurisdiction state is blank and the
	// committee state is "LA", or when the jurisdiction state is "LA" or "Louisiana".
	if (logincommittee.JurisdictionState.Text.Trim() == "" && logincommittee.State.Text.Trim() == "LA" || logincommittee.JurisdictionState.Text.Trim() == "LA" || logincommittee.JurisdictionState.Text.Trim() == "Louisiana")
		this.SupportElectionDayWorkers = true;
}

/// <summary>
/// Deletes the invoice only when it has no active payment, refund or deduction rows, and no credit
/// card detail rows for a credit card payee. The user must then confirm, and the delete runs inside
/// an audit transaction.
/// </summary>
public override void ActionDelete()
{
	DialogResult dr;
	ExtCore_SqlConn sqlconn = null;
	if (this.sqlexpenditure.dtable.ActiveRowCount != 0)
	{
		ExtDesk_Util.DisplayError
			("Cannot delete invoice \""
				+ this.sqlinvoice.GetDescription()
				+ "\" -- payment records exist for invoice.");
		return;
	}
	if (this.sqlexpenditurerefund.dtable.ActiveRowCount != 0)
	{
		ExtDesk_Util.DisplayError
			("Cannot delete invoice \""
				+ this.sqlinvoice.GetDescription()
				+ "\" -- refund records exist for invoice.");
		return;
	}
	if (this.sqlinvoicededuction.dtable.ActiveRowCount != 0)
	{
		ExtDesk_Util.DisplayError
			("Cannot delete invoice \""
				+ this.sqlinvoice.GetDescription()
				+ "\" -- deduction records exist for invoice.");
		return;
	}
	// Credit card detail rows block deletion only for a credit card payee; for other payees that
	// tab is never created.
	if (this.sqlpayee.CreditCard.Data)
	{
		if (this.sqlexpenditurecreditdetail.dtable.ActiveRowCount != 0)
		{
			ExtDesk_Util.DisplayError
				("Cannot delete invoice \""
					+ this.sqlinvoice.GetDescription()
					+ "\" -- credit card detail records exist for invoice.");
			return;
		}
	}
	dr = ExtDesk_MessageBox.VerifyIntent
		(this, "Invoice \""
		+ this.sqlinvoice.GetDescription()
		+ "\" will be deleted.  Would you like to proceed?");
	if (dr != DialogResult.OK)
		return;

	String strTranDesc = "Delete Invoice: "
		+ this.sqlinvoice.GetDescription()
		;
	// The delete, the record-deleted signal and the commit share one audit connection, so the
	// deletion and whatever the signal writes are committed together with the audit entry.
	this.sqlinvoice.BeginAuditTran(ref sqlconn, this.sqlinvoice.TableId, this.sqlinvoice.InvoiceId.Data, strTranDesc);
	this.sqlinvoice.SqlDelete(sqlconn, this.sqlinvoice.InvoiceId.Data);
	this.SignalRecordDeleted(sqlconn, this.sqlinvoice, null);
	this.sqlinvoice.CommitAuditTran(ref sqlconn, 0, 0, null);

	// Runs after the commit, so related lists in the interface are trimmed only once the database
	// delete has gone through.
	this.DeleteRowsInRelatedLists();

	this.ReturnToParentForm(DialogResult.OK);
}

/// <summary>
/// Adds the Credit Card Detail tab. PrepareControls calls it only when the payee is a credit card
/// payee, and its grid events update the invoice's credit card detail total.
/// </summary>
public void CreatePage_CreditCardDetail()
{
	this.TabpageChargeDetail = this.CreateTabPage("Credit Card Detail");
	this.Datagridunitinvoicecreditdetail.RegisterRecordCreated(this.OnChargeCreated);
	this.Datagridunitinvoicecreditdetail.RegisterRecordDeleted(this.OnChargeDeleted);
	this.TabpageChargeDetail.PlacePanel(this.Datagridunitinvoicecreditdetail);
}

/// <summary>
/// Adds the Deductions tab and routes the grid's create, update and delete events to
/// OnDeductionUpdated, by way of the Created and Deleted wrappers.
/// </summary>
public void CreatePage_Deductions()
{
	this.TabpageDeductions = this.CreateTabPage("Deductions");
	this.Datagridunitinvoicededuction.RegisterRecordCreated(this.OnDeductionCreated);
	this.Datagridunitinvoicededuction.RegisterRecordUpdated(this.OnDeductionUpdated);
	this.Datagridunitinvoicededuction.RegisterRecordDeleted(this.OnDeductionDeleted);
	this.TabpageDeductions.PlacePanel(this.Datagridunitinvoicededuction);
}

/// <summary>
/// Adds the Payments tab and routes its grid events to OnPaymentUpdated. Print preview opens
/// modally only when this card itself is running modally.
/// </summary>
public void CreatePage_Payments()
{
	this.TabpagePayments = this.CreateTabPage("Payments");
	this.Datagridunitinvoicepayment.RegisterRecordCreated(this.OnPaymentCreated);
	this.Datagridunitinvoicepayment.RegisterRecordUpdated(this.OnPaymentUpdated);
	this.Datagridunitinvoicepayment.RegisterRecordDeleted(this.OnPaymentDeleted);
	// The grid's print preview follows this card's modal state.
	this.Datagridunitinvoicepayment.LaunchPrintPreviewAsModalDialog = this.RunningModally;
	this.TabpagePayments.PlacePanel(this.Datagridunitinvoicepayment);
}

/// <summary>
/// Adds the Refunds tab and routes its grid events to OnRefundUpdated.
/// </summary>
public void CreatePage_Refunds()
{
	this.TabpageRefunds = this.CreateTabPage("Refunds");
	this.Datagridunitinvoicerefund.RegisterRecordCreated(this.OnRefundCreated);
	this.Datagridunitinvoicerefund.RegisterRecordUpdated(this.OnRefundUpdated);
	this.Datagridunitinvoicerefund.RegisterRecordDeleted(this.OnRefundDeleted);
	this.TabpageRefunds.PlacePanel(this.Datagridunitinvoicerefund);
}

/// <summary>
/// Builds the read-only Summary tab. Its boxes are bound to invoice total columns and filled by
/// SetTotal_FinalAmount, so this must run before any handler that recomputes totals can fire.
/// </summary>
public void CreatePage_Summary()
{
	this.TabpageGeneral = this.CreateTabPage("Summary");
	ExtDesk_Layout layout = this.TabpageGeneral.OpenLayout();
	layout.OpenColumn(120);

	layout.OpenGroup("Invoice Amount");
	// Unbound box; it is filled at the end of this method from the invoice's original amount.
	this.ctlOrgAmount_ForCalcFinalAmount = layout.CreateDecimalBox("Original Amount",  80, 2);
	this.ctlOrgAmount_ForCalcFinalAmount.ReadOnly = true;
	this.ctlOrgAmount_ForCalcFinalAmount.TextAlign = HorizontalAlignment.Right;
	this.ctlFinalAmount           = layout.CreateDecimalBox("Final Amount",     80, this.sqlinvoice.FinalAmount, 2);
	this.ctlFinalAmount.ReadOnly = true;
	this.ctlFinalAmount.TextAlign = HorizontalAlignment.Right;
	layout.CloseGroup();

	layout.NewLine();

	layout.OpenGroup("Invoice Balance");
	this.ctlOrgAmount_ForCalcBalance = layout.CreateDecimalBox("Original Amount",  80, 2);
	this.ctlOrgAmount_ForCalcBalance.ReadOnly = true;
	this.ctlOrgAmount_ForCalcBalance.TextAlign = HorizontalAlignment.Right;
	this.ctlDeductions            = layout.CreateDecimalBox("Deductions",  80, this.sqlinvoice.Deductions, 2);
	this.ctlDeductions.ReadOnly = true;
	this.ctlDeductions.TextAlign = HorizontalAlignment.Right;
	this.ctlAdjustedAmount        = layout.CreateDecimalBox("Adjusted Amount", 80, this.sqlinvoice.AdjustedAmount, 2);
	this.ctlAdjustedAmount.ReadOnly = true;
	this.ctlAdjustedAmount.TextAlign = HorizontalAlignment.Right;
	this.ctlCashPayments          = layout.CreateDecimalBox("Cash Payments", 80, this.sqlinvoice.CashExpenditures, 2);
	this.ctlCashPayments.ReadOnly = true;
	this.ctlCashPayments.TextAlign = HorizontalAlignment.Right;
	this.ctlChargePayments        = layout.CreateDecimalBox("Pmt by Credit Card", 80, this.sqlinvoice.CreditCardExpenditures, 2);
	this.ctlChargePayments.ReadOnly = true;
	this.ctlChargePayments.TextAlign = HorizontalAlignment.Right;
	this.ctlRefunds               = layout.CreateDecimalBox("Refunds", 80, this.sqlinvoice.ExpenditureRefunds, 2);
	this.ctlRefunds.ReadOnly = true;
	this.ctlRefunds.TextAlign = HorizontalAlignment.Right;
	this.ctlBalance               = layout.CreateDecimalBox("Amount Open",      80, this.sqlinvoice.Balance, 2);
	this.ctlBalance.ReadOnly = true;
	this.ctlBalance.TextAlign = HorizontalAlignment.Right;
	layout.CloseGroup();

	layout.CloseColumn();

	this.TabpageGeneral.CloseLayout();

	// Both copies start at the stored original amount, so OnLeave_OriginalAmount recalculates only
	// after the user actually changes the original amount.
	this.ctlOrgAmount_ForCalcBalance.Data = this.sqlinvoice.OriginalAmount.Data;
	this.ctlOrgAmount_ForCalcFinalAmount.Data = this.sqlinvoice.OriginalAmount.Data;
}

/// <summary>
/// Builds the Election Day Workers tab. It loads worker rows for this invoice, joined to voter
/// names and home street, into a grid panel that also gets the invoice, the parent form and this
/// card. The panel's updates are routed to OnUpdate, and its rows are saved in Update_After.
/// </summary>
public void CreatePage_Workers()
{
	TrlCore_SqlTable_Voter                logvoter;
	TrlCore_SqlTable_ElectionDayWorker    sqlelectiondayworker;

	logvoter            = new TrlCore_SqlTable_Voter(context);
	sqlelectiondayworker = new TrlCore_SqlTable_ElectionDayWorker(context);
	sqlelectiondayworker.SelectAll();
	sqlelectiondayworker.SqlClear();
	logvoter = sqlelectiondayworker.Join_Voter();
	logvoter.JoinOuter_HomeAddress();
	sqlelectiondayworker.SelectColumn(logvoter.ContactId);
	sqlelectiondayworker.SelectColumn(logvoter.FirstName);
	sqlelectiondayworker.SelectColumn(logvoter.LastName);
	sqlelectiondayworker.SelectColumn(logvoter.Suffix);
	sqlelectiondayworker.SelectColumn(logvoter.sqladdressHome.Street);
	sqlelectiondayworker.SelectColumn(logvoter.ContributorTypeId);
	sqlelectiondayworker.CreateDataTable();
	// The filter uses the invoice id in memory, so for a new invoice the load runs with whatever
	// id the invoice has before it is saved.
	sqlelectiondayworker.AltWhere(sqlelectiondayworker.InvoiceId, "=", this.sqlinvoice.InvoiceId.Data);
	sqlelectiondayworker.SqlLoad(null);
	this.TabpageWorkers = this.CreateTabPage("Election Day Workers");
	this.ctlElectionWorkers = new TrlDesk_GridPanel_ElectionDayWorkers(this.context);
	this.TabpageWorkers.PlacePanel(this.ctlElectionWorkers);
	this.ctlElectionWorkers.SpecifyTable(sqlelectiondayworker, sqlelectiondayworker.InvoiceId, this.sqlinvoice.InvoiceId.Data);
	this.ctlElectionWorkers.SpecifyAdditionalTables(this.sqlinvoice);
	this.ctlElectionWorkers.SpecifyParentForm(this.formContainer);
	this.ctlElectionWorkers.Cardinvoice = this;
	this.ctlElectionWorkers.AllowExport = this.context.global.AllowExport;
	this.ctlElectionWorkers.RegisterUpdate(this.OnUpdate);
	this.ctlElectionWorkers.Launch();
}

/// <summary>
/// Looks up an election on the chosen date. If ReadByDate returns a positive value, the "Payment
/// to" choice is cleared and locked; otherwise it can be edited.
/// </summary>
public void EnableElectionDayExp()
{
	TrlCore_SqlTable_Election         sqlelection;
	int                               intElection;

	sqlelection = new TrlCore_SqlTable_Election(context, true);
	// The date picker is switched off during the lookup and switched back on right after it.
	this.ctlDate.Enabled = false;
	intElection = sqlelection.ReadByDate(null, this.ctlDate.Value);
	this.ctlDate.Enabled = true;
	if (intElection > 0)
	{
		this.ctlElectionDayExp.SelectedIndex = -1;
		this.ctlElectionDayExp.Enabled = false;
	}
	else
		this.ctlElectionDayExp.Enabled = true;
}

/// <summary>
/// Returns the second column to its base state before SetByTypeMethod shows the controls that the
/// selected type needs. The memo label is reset because types "13" and "14" rename it to
/// "Contributor".
/// </summary>
public void HideOptionalControls()
{
	this.ctlCandidate.HideControl();
	this.ctlMemo.HideControl();
	this.ctlMemo.ctlLabel.Text = "Memo";
	// The check box is hidden through Visible rather than HideControl, unlike the other controls
	// here.
	this.ctlCreditCardPayment.Visible = false;
	this.ctlActivity.HideControl();
	this.ctlCommType.HideControl();
	this.ctlCommOther.HideControl();
	this.ctlCommTarget.HideControl();
}

/// <summary>
/// Each new invoice is inserted with AccountFecTypeId set to 1.
/// </summary>
public override void Insert_Before(ExtCore_SqlConn sqlconn)
{
	this.sqlinvoice.AccountFecTypeId.Data = 1;
}

/// <summary>
/// Writes bank transactions for each payment row. A row with no transaction id gets a new
/// transaction, plus a credit card offset transaction when it is a credit card principal payment,
/// and the new ids are saved back on the row. A row that already has a transaction has it
/// rewritten, and its offset is created or rewritten as needed.
/// </summary>
public void InvExp_Create(ExtCore_SqlConn sqlconn)
{
	int  intX = 0;
	for (intX = 0;  intX < this.sqlexpenditure.dtable.Rows.Count; intX++)
	{
		// GetData loads row intX into the field buffers, which the InvExp detail methods then
		// read.
		this.sqlexpenditure.GetData(intX);
		if (this.sqlexpenditure.TransactionId.Data == 0)
		{
			this.sqlexpenditure.TransactionId.Data = this.InvExp_Create_Transactions(sqlconn);
			if (this.sqlexpenditure.CreditCardPaymentExpenditure.Data == true)
				this.sqlexpenditure.CreditCardTransactionId.Data = this.InvExp_CreditCardOffset_Create_Transaction(sqlconn);
			this.sqlexpenditure.SqlUpdate(sqlconn, sqlexpenditure.ExpenditureId.Data);
		}
		else if (this.sqlexpenditure.TransactionId.Data != 0)
		{
			this.InvExp_Update_Transactions(sqlconn);
			if (this.sqlexpenditure.CreditCardPaymentExpenditure.Data == true)
			{
				if (this.sqlexpenditure.CreditCardTransactionId.Data == 0)
				{
					this.sqlexpenditure.CreditCardTransactionId.Data = this.InvExp_CreditCardOffset_Create_Transaction(sqlconn);
					this.sqlexpenditure.SqlUpdate(sqlconn, sqlexpenditure.ExpenditureId.Data);
				}
				else
					this.InvExp_CreditCardOffset_Update_Transaction(sqlconn);
			}
		}
		else
			MessageBox.Show("Error Creating/Updating Transaction and or Invoice records.\nPlease contact Trail Blazer support");
	}
}

/// <summary>
/// Re-initializes the shared buffer, fills it from the current payment row and inserts it. It
/// returns the identity value read back on the same connection and marks the id unmodified, so the
/// buffer holds the id of the row just written.
/// </summary>
public int InvExp_Create_Transactions(ExtCore_SqlConn sqlconn)
{
	this.sqltransaction.SqlInitialize();
	this.InvExp_Detail_Transactions();
	this.sqltransaction.SqlInsert(sqlconn);
	this.sqltransaction.TransactionId.Data = (int)this.sqltransaction.GetIdentity(sqlconn);
	this.sqltransaction.TransactionId.Modified = false;
	return this.sqltransaction.TransactionId.Data;
}

/// <summary>
/// Same insert-and-read-identity sequence as InvExp_Create_Transactions, but it fills the buffer
/// with the credit card offset fields.
/// </summary>
public int InvExp_CreditCardOffset_Create_Transaction(ExtCore_SqlConn sqlconn)
{
	this.sqltransaction.SqlInitialize();
	this.InvExp_CreditCardOffset_Detail_Transaction(sqlconn);
	this.sqltransaction.SqlInsert(sqlconn);
	this.sqltransaction.TransactionId.Data = (int)this.sqltransaction.GetIdentity(sqlconn);
	this.sqltransaction.TransactionId.Modified = false;	
	return this.sqltransaction.TransactionId.Data;
}

/// <summary>
/// Fills the offset transaction. The payment amount goes in as a deposit to the payee's account,
/// and the account type is read from the account the payment was drawn on.
/// </summary>
public void InvExp_CreditCardOffset_Detail_Transaction(ExtCore_SqlConn sqlconn)
{
	TrlCore_SqlTable_Account sqlaccount = new TrlCore_SqlTable_Account(this.context);
	sqlaccount.SelectColumn(sqlaccount.BankName);
	sqlaccount.SelectColumn(sqlaccount.AccountTypeId);
	sqlaccount.SqlRead(sqlconn, this.sqlexpenditure.PaymentAccountId.Data);

	this.sqltransaction.CheckNumber.Text = this.sqlexpenditure.CheckNumber.Text;
	this.sqltransaction.TransactionTypeId.Data = 3; // CC Payment
	this.sqltransaction.AccountId.Data = this.sqlpayee.AccountId.Data;
	this.sqltransaction.AccountFecTypeId.Data = sqlaccount.AccountTypeId.Data;
	this.sqltransaction.Date.Data = this.sqlexpenditure.ExpenditureDate.Data;
	this.sqltransaction.DepositAmount.Data = this.sqlexpenditure.Amount.Data;
	this.sqltransaction.Memo.Text = "Credit Card Payment Off set";
}

/// <summary>
/// Re-initializes the buffer, refills the offset fields from the current payment row and overwrites
/// the transaction stored in the row's CreditCardTransactionId.
/// </summary>
public void InvExp_CreditCardOffset_Update_Transaction(ExtCore_SqlConn sqlconn)
{
	this.sqltransaction.SqlInitialize();
	this.InvExp_CreditCardOffset_Detail_Transaction(sqlconn);
	this.sqltransaction.SqlUpdate(sqlconn, this.sqlexpenditure.CreditCardTransactionId.Data);
}

/// <summary>
/// Copies the current payment row into the transaction buffer. The payee text is company, first and
/// last name joined by single spaces and then trimmed: an empty company with first "F" and last "L"
/// gives " F L", which becomes "F L".
/// </summary>
public void InvExp_Detail_Transactions()
{
	this.sqltransaction.AccountId.Data     = this.sqlexpenditure.PaymentAccountId.Data;
	this.sqltransaction.CheckNumber.Text   = this.sqlexpenditure.CheckNumber.Text;
	this.sqltransaction.Date.Data          = this.sqlexpenditure.ExpenditureDate.Data;
	this.sqltransaction.Memo.Text          = this.sqlexpenditure.Description.Text;
	string strPayee = this.sqlpayee.CompanyName.Text + " " +
		this.sqlpayee.FirstName.Text + " " +
		this.sqlpayee.LastName.Text;
	strPayee = strPayee.Trim();
	this.sqltransaction.Payee.Assign_Truncate(strPayee);
	this.sqltransaction.PaymentAmount.Data = this.sqlexpenditure.Amount.Data;
	// A memo payment keeps its transaction, but it is marked with a "MEMO:" prefix, a zero payment
	// amount and a cleared status.
	if (this.sqlexpenditure.FECMemoFlag.Data == true)
	{
		this.sqltransaction.Memo.Text          = "MEMO:" + this.sqlexpenditure.Description.Text;
		this.sqltransaction.PaymentAmount.Data = 0.0M;
		this.sqltransaction.Cleared.Data       = true;
	}
	this.sqltransaction.TransactionTypeId.Data = this.sqlexpenditure.PaymentMethodTypeId.Data;
}

/// <summary>
/// Refills the buffer from the current payment row and overwrites the transaction stored in the
/// row's TransactionId.
/// </summary>
public void InvExp_Update_Transactions(ExtCore_SqlConn sqlconn)
{
	this.sqltransaction.SqlInitialize();
	this.InvExp_Detail_Transactions();
	this.sqltransaction.SqlUpdate(sqlconn, this.sqlexpenditure.TransactionId.Data);
}

public void OnActivityChanged(object sender, EventArgs eventargs)
{
}

/// <summary>
/// Runs after a credit card detail row is added. It totals the detail rows into
/// CreditCardDetailExp, pushes the fields into the invoice row when one is loaded, ticks the
/// principal payment box, and signals that the invoice changed.
/// </summary>
public void OnChargeCreated
	(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
{
    Decimal dec;
    this.SetTotal_ChargeDetail(out dec);
    this.sqlinvoice.CreditCardDetailExp.AssignIfDifferent(dec);
    if (this.sqlinvoice.drow != null)
        this.sqlinvoice.SetData();
    if (this.ctlCreditCardPayment.Checked == false)
        this.ctlCreditCardPayment.Checked = true;
    this.SignalRecordUpdated(null, this.sqlinvoice, null);
}

/// <summary>
/// Runs after a credit card detail row is removed. It recomputes the detail total and signals the
/// change, but leaves the principal payment box as it is.
/// </summary>
public void OnChargeDeleted
	(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
{
    Decimal dec;
    this.SetTotal_ChargeDetail(out dec);
    this.sqlinvoice.CreditCardDetailExp.AssignIfDifferent(dec);
    this.sqlinvoice.SetData();
    this.SignalRecordUpdated(null, this.sqlinvoice, null);
}

/// <summary>
/// Allows free text for the communication type only when the selected entry is at index 3; every
/// other entry makes that box read-only.
/// </summary>
public void OnCommTypeChanged(object sender, EventArgs eventargs)
{
	if (this.ctlCommType.SelectedIndex == 3) // "Other"
		this.ctlCommOther.ReadOnly = false;
	else
		this.ctlCommOther.ReadOnly = true;
}

/// <summary>
/// The "Payment to" combo exists only when election day workers are supported, so the election
/// lookup is skipped otherwise.
/// </summary>
public void OnDateChanged(object sender, EventArgs evArgs)
{
	if (this.ctlElectionDayExp != null)
		this.EnableElectionDayExp();
}

/// <summary>
/// Creation, deletion and update of a deduction row all share one recalculation path.
/// </summary>
public void OnDeductionCreated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
{
	this.OnDeductionUpdated(sqlconn, sqltable, null);
}

public void OnDeductionDeleted(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
{
	this.OnDeductionUpdated(sqlconn, sqltable, null);
}

/// <summary>
/// Recomputes the summary from the grids. When the balance box changed, it copies deductions,
/// adjusted amount, final amount and balance onto the invoice in memory, with no database write
/// here. It then disables both save buttons and signals that the invoice was updated.
/// </summary>
public void OnDeductionUpdated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
{
	// The handler accepts only the deduction table; any other table raises an exception.
	if (sqltable != this.sqlinvoicededuction)
		throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_Invoice.CS", "OnDeductionUpdated", 610);
    decimal _;
    this.SetTotal_FinalAmount(out _);
    if (this.ctlBalance.Modified)
    {
        this.sqlinvoice.Deductions.AssignIfDifferent(this.ctlDeductions.Data);
        this.sqlinvoice.AdjustedAmount.Data = this.ctlAdjustedAmount.Data;
        this.sqlinvoice.FinalAmount.Data    = this.ctlFinalAmount.Data;
        this.sqlinvoice.Balance.Data        = this.ctlBalance.Data;
        this.ctlBalance.Reset();
        this.ctlFinalAmount.Reset();
    }
    this.Button_Save.Enabled = false;
    this.Button_SaveAndClose.Enabled = false;
    this.SignalRecordUpdated(sqlconn, this.sqlinvoice, null);
}

/// <summary>
/// Creates the workers tab the first time index 3 is selected. The null check stops the tab from
/// being created twice.
/// </summary>
public void OnElectionExpChanged(object sender, EventArgs evArgs)
{
	if (this.ctlElectionDayExp.SelectedIndex == 3)
	{
		if (this.TabpageWorkers == null)
			this.CreatePage_Workers();
	}
}

/// <summary>
/// When the original amount changes, the balance becomes original minus cash and charge payments,
/// and the final amount becomes original minus refunds. For example, original 1000 with cash 300,
/// charge 200 and refunds 50 gives a balance of 500 and a final amount of 950.
/// </summary>
public void OnLeave_OriginalAmount(object sender, EventArgs evArgs)
{
	if (this.ctlOrgAmount_ForCalcBalance.Data != this.ctlOrgAmount.Data)
	{
		this.ctlOrgAmount_ForCalcBalance.Assign(this.ctlOrgAmount.Data);
		this.ctlBalance.Assign(this.ctlOrgAmount.Data - this.ctlCashPayments.Data - this.ctlChargePayments.Data);
	}
	if (this.ctlOrgAmount_ForCalcFinalAmount.Data != this.ctlOrgAmount.Data)
	{
		this.ctlOrgAmount_ForCalcFinalAmount.Assign(this.ctlOrgAmount.Data);
		this.ctlFinalAmount.Assign(this.ctlOrgAmount.Data - this.ctlRefunds.Data);
	}
}

/// <summary>
/// Ignored while the card is initializing; otherwise it enables or clears the communications date.
/// </summary>
public void OnNcExpCategoryIndexChanged(object sender, EventArgs eventargs)
{
	if (this.Initializing)
		return;
	this.SetByNcExpCategory();
}


/// <summary>
/// Creation, deletion and update of a payment row all share one recalculation path.
/// </summary>
public void OnPaymentCreated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
{
	this.OnPaymentUpdated(sqlconn, sqltable, null);
}

public void OnPaymentDeleted(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
{
	this.OnPaymentUpdated(sqlconn, sqltable, null);
}

/// <summary>
/// Recomputes the totals and stores the memo payment total on the invoice. When the balance
/// changed, it also writes the cash, charge, non-memo (cash plus charge) and balance figures to the
/// database on the grid's connection, then resets those boxes.
/// </summary>
public void OnPaymentUpdated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
{
	// The handler accepts only the payment table; any other table raises an exception.
	if (sqltable != this.sqlexpenditure)
		throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_Invoice.CS", "OnPaymentUpdated", 684);
	decimal         memopayments;
	this.SetTotal_FinalAmount(out memopayments);
	this.sqlinvoice.MemoExpenditures.AssignIfDifferent(memopayments);
	if (this.ctlBalance.Modified)
	{
		this.sqlinvoice.CashExpenditures.Data       = this.ctlCashPayments.Data;
		this.sqlinvoice.CreditCardExpenditures.Data = this.ctlChargePayments.Data;
		this.sqlinvoice.NonMemoExpenditures.Data    = this.ctlCashPayments.Data + this.ctlChargePayments.Data;
		this.sqlinvoice.Balance.Data                = this.ctlBalance.Data;
		this.sqlinvoice.SqlUpdate(sqlconn, this.sqlinvoice.InvoiceId.Data);
		this.ctlCashPayments.Reset();
		this.ctlChargePayments.Reset();
		this.ctlBalance.Reset();
	}
	this.Button_Save.Enabled = false;
	this.Button_SaveAndClose.Enabled = false;
	this.SignalRecordUpdated(sqlconn, this.sqlinvoice, null);
}

public void OnRefundCreated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
{
	this.OnRefundUpdated(sqlconn, sqltable, null);
}

public void OnRefundDeleted(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
{
	this.OnRefundUpdated(sqlconn, sqltable, null);
}

/// <summary>
/// Recomputes the totals. When either the final amount or the balance changed, it saves the refund
/// total, the final amount and the balance to the invoice row in the database on the grid's
/// connection.
/// </summary>
public void OnRefundUpdated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
{
	// The handler accepts only the refund table; any other table raises an exception.
	if (sqltable != this.sqlexpenditurerefund)
		throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_Invoice.CS", "OnRefundUpdated", 725);
	Decimal dec;
	this.SetTotal_FinalAmount(out dec);
	if (this.ctlFinalAmount.Modified || this.ctlBalance.Modified)
	{
		this.sqlinvoice.ExpenditureRefunds.Data = this.ctlRefunds.Data;
		this.sqlinvoice.FinalAmount.AssignIfDifferent(this.ctlFinalAmount.Data);
		this.sqlinvoice.Balance.AssignIfDifferent(this.ctlBalance.Data);
		this.sqlinvoice.SqlUpdate(sqlconn, this.sqlinvoice.InvoiceId.Data);
		this.ctlRefunds.Reset();
		this.ctlFinalAmount.Reset();
	}
	this.Button_Save.Enabled = false;
	this.Button_SaveAndClose.Enabled = false;
	this.SignalRecordUpdated(sqlconn, this.sqlinvoice, null);
}

/// <summary>
/// Selecting the "(refresh list)" entry (id -1) forces the events to be reloaded, rebuilds the list
/// and selects index 0, which PreparePanel_Event fills with "(none)".
/// </summary>
public void OnSelectedIndexChanged_Event(object sender, EventArgs evArgs)
{
	if (this.ctlEvent.SelectedIndex == -1)
		return;
	if (this.ctlEvent.GetId() == -1)
	{
		this.ctlEvent.Items.Clear();
		this.context.global.GetEvents(true);
		this.PreparePanel_Event();
		this.ctlEvent.SelectedIndex = 0;
		MessageBox.Show("The events list has been refreshed.");
	}
}

/// <summary>
/// Selecting the "(add to list)" entry (id -1) opens a blank candidate card as a modal dialog and
/// then reloads the candidates. Index 1 is then selected, which PreparePanel_FilerEntity fills with
/// "(none)", so the newly added candidate is not selected automatically.
/// </summary>
public void OnSelectedIndexChanged_FilerEntity(object sender, EventArgs evArgs)
{
	ExtDesk_ComboBox cb;
	int intId;
	cb = (ExtDesk_ComboBox)sender;
	intId = cb.GetId();
	if (intId == -1)
	{
		ExtDesk_Panel_Card cardentity;
		cardentity = new TrlDesk_Card_Candidate(this.context, this.formContainer);
		cardentity.RecordID = 0;
		cardentity.Prepare();
		cardentity.LaunchAsModalDialog();
		cardentity.FreeResources();
		this.ctlCandidate.Items.Clear();
		this.context.global.GetCandidates(true);
		this.PreparePanel_FilerEntity();
		this.ctlCandidate.SelectedIndex = 1;
		MessageBox.Show("The list has been refreshed.");
	}
}


/// <summary>
/// Each tab switch recomputes the summary totals from the grids; the memo total is discarded here.
/// </summary>
public void OnSelectedIndexChanged_TabControl(object sender, EventArgs evArgs)
{
	decimal decMemoPayments;
	this.SetTotal_FinalAmount(out decMemoPayments);
}

/// <summary>
/// Ignored while the card is initializing, so binding does not fire the type rules early;
/// PrepareControlsAfterBind applies them once binding is done.
/// </summary>
public void OnTypeChanged(object sender, EventArgs eventargs)
{
	if (this.Initializing)
		return;
	this.SetByTypeMethod();
}


/// <summary>
/// Sizes each summary grid after the card is launched.
/// </summary>
public override void PrepareAfterLaunch()
{
	ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(this.Datagridunitinvoice);
	ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(this.Datagridunitinvoicecreditdetail);
	ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(this.Datagridunitinvoicededuction);
	ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(this.Datagridunitinvoicepayment);
	ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(this.Datagridunitinvoicerefund);
}

/// <summary>
/// Lays out the main fields in two columns, adds the state-specific controls, fills the lists and
/// then creates the tabs. The Summary tab is created after the grids, and the tab-change handler is
/// registered after that, so totals are computed only once the summary boxes exist.
/// </summary>
protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
{
	this.SupportsResizing = true;
	if (CreateNewFlag == false)
	{
		// An existing invoice dated outside the active disbursement period opens display-only and
		// cannot be deleted.
		if (!context.global.sqlcommitteeLogon.IsDateWithinActiveDisbursementPeriod(sqlinvoice.InvoiceDate.Data))
		{
			layout.DisplayOnly = true;
			DisableDeleteButton();
		}
	}

	layout.EventHandler_Activity = new System.EventHandler(ActionActivity);
		         layout.intLabelWidth = 140;

	layout.OpenColumn();
	layout.y += 5;
	this.ctlPayee  = layout.CreateComboBox("Payee", 260, 255, this.sqlinvoice.PayeeId );
	this.ctlPayee.ReadOnly = true;
	this.ctlDate                    = layout.CreateDateTimePicker     ("Date",               120, this.sqlinvoice.InvoiceDate);
	this.ctlDate.ShowCheckBox = false;
	// Limits the date picker to the disbursement period, based on the invoice's current date.
	this.SetDateBoundsForDisbursementPeriod(this.ctlDate, this.sqlinvoice.InvoiceDate.Data);
	this.ctlDate.RegisterValueChanged(this.OnDateChanged);
	this.ctlOrgAmount               = layout.CreateDecimalBox         ("Original Amount",    120, this.sqlinvoice.OriginalAmount, 2);
	this.ctlExpense                 = layout.CreateComboBox           ("Expense Category",   260, 120, this.sqlinvoice.ExpenditureCategoryId);
	this.ctlExpense.DropDownWidth += 110;
	this.ctlExpense.Sorted = true;
	this.PreparePanel_ExpenseCategories   (                                                                   );
	this.ctlType                    = layout.CreateComboBox           ("Expenditure Type",   260, 120, this.sqlinvoice.ExpenditureTypeId );
	this.ctlType.DropDownWidth += 120;
	this.PreparePanel_ExpenditureTypes    (                                                                   );
	this.ctlType.RegisterSelectedIndexChanged(this.OnTypeChanged);
	// NC committees get a state expenditure category and a communications date. The date starts
	// disabled and is enabled by SetByNcExpCategory.
	if (this.context.global.sqlcommitteeLogon.State.Text.ToUpper() == "NC")
	{
		this.ctlStateExpenditureCategory  = layout.CreateComboBox(this.context.global.sqlcommitteeLogon.State.Text.ToUpper() + " Expenditure Category", 260, 120, this.sqlinvoice.StateExpenditureCategoryId);
		this.PreparePanel_StateExpenditureCategories(40);
		this.ctlStateExpenditureCategory.RegisterSelectedIndexChanged(this.OnNcExpCategoryIndexChanged);
		ctlStateDate1 = layout.CreateDateTimePicker("Communications Date", 120, this.sqlinvoice.StateDate1);
		ctlStateDate1.Enabled = false;
	}
	// AL committees get a state expenditure category only, with no communications date.
	if (this.context.global.sqlcommitteeLogon.State.Text.ToUpper() == "AL")
	{
		this.ctlStateExpenditureCategory  = layout.CreateComboBox(this.context.global.sqlcommitteeLogon.State.Text.ToUpper() + " Expenditure Category", 260, 120, this.sqlinvoice.StateExpenditureCategoryId);
		this.PreparePanel_StateExpenditureCategories(15);
	}
	this.ctlElection = layout.CreateComboBox("Election", 260, 120, this.sqlinvoice.ElectionId);
	this.ctlElection.DropDownWidth += 30;
	this.ctlElection.LoadArraySkippingFirst(context.global.Elections);
	this.ctlEvent = layout.CreateComboBox("Event", 260, 120, this.sqlinvoice.EventId);
	this.PreparePanel_Event();
	this.ctlEvent.RegisterSelectedIndexChanged(this.OnSelectedIndexChanged_Event);
	this.ctlDescription             = layout.CreateTextBox            ("Description",        260, this.sqlinvoice.Description, true, 0, 0);
	if (this.SupportElectionDayWorkers)
	{
		this.ctlElectionDayExp = layout.CreateComboBox("Payment to",        120, 120, this.sqlinvoice.ElectionDayExpId);
		this.ctlElectionDayExp.DropDownWidth += 30;
		this.ctlElectionDayExp.Add("TV Advertising", 1);
		this.ctlElectionDayExp.Add("Radio Advertising", 4);
		this.ctlElectionDayExp.Add("NewsPaper Advertising", 5);
		this.ctlElectionDayExp.Add("Workers", 2);
		this.ctlElectionDayExp.Add("Organization", 3);
		this.ctlElectionDayExp.RegisterSelectedIndexChanged(this.OnElectionExpChanged);
	}
	layout.CloseColumn();

	layout.OpenColumn();
	// The coordinated committee list is shown only for NC committees that have a state committee
	// number.
	if (this.context.global.sqlcommitteeLogon.StateCommitteeNumber.Text != "")
	{
		if (this.context.global.sqlcommitteeLogon.State.Text.ToUpper() == "NC")
		{
			this.ctlCoordinateCommittee     = layout.CreateComboBox           ("Coordinated Committee", 260, 120, this.sqlinvoice.CoordinatedCommitteeId );
			this.PreparePanel_CoordinateCommittees();
			ExtDesk_Debug.TraceControl(this.context, ExtCore_Debug.GetSourceLoc(), this.ctlCoordinateCommittee);
		}
	}
	this.ctlCandidate               = layout.CreateComboBox           ("Candidate",          260, 200, this.sqlinvoice.CandidateXId       );
	ExtDesk_Debug.TraceControl(this.context, ExtCore_Debug.GetSourceLoc(), this.ctlCandidate);
	this.ctlMemo                    = layout.CreateTextBox            ("Memo",          260, this.sqlinvoice.Memo, true, 0, 0);
	this.ctlCreditCardPayment       = layout.CreateCheckBox           ("Credit Card Principal Payment",                200, this.sqlinvoice.CreditCardPayment       );
	this.ctlActivity                = layout.CreateComboBox           ("Activity",           260, 200, this.sqlinvoice.ActivityId                     );
	this.ctlCommType                = layout.CreateComboBox           ("Type",               260, 200, this.sqlinvoice.CommunicationTypeId            );
	this.ctlCommOther               = layout.CreateTextBox            ("Type, Other",        260,      this.sqlinvoice.CommunicationType, true, 0, 0);
	this.ctlCommTarget              = layout.CreateComboBox           ("Target",             260, 200, this.sqlinvoice.CommunicationClassId       );
	layout.CloseColumn();

	this.PreparePanel_LoadPayees();
	this.PreparePanel_FilerEntity();
	this.ctlCommType.Add("Direct Mail",        1);
	this.ctlCommType.Add("Telephone",          2);
	this.ctlCommType.Add("Telegram",           3);
	this.ctlCommType.Add("Other",              4);
	this.ctlCommType.RegisterSelectedIndexChanged(this.OnCommTypeChanged);
	this.ctlCommTarget.Add("Executive",        1);
	this.ctlCommTarget.Add("StockHolders",     2);
	this.ctlCommTarget.Add("Members",          3);
	// Applies the rules of the current expenditure type to the second-column controls before the
	// tabs are built.
	this.SetByTypeMethod();

	this.ctlActivity.RegisterSelectedIndexChanged        (this.OnActivityChanged);
	this.ctlCandidate.RegisterSelectedIndexChanged        (this.OnSelectedIndexChanged_FilerEntity);
	this.ctlOrgAmount.RegisterLeave(this.OnLeave_OriginalAmount);

	this.CreatePage_Payments();
	this.CreatePage_Refunds();
	this.CreatePage_Deductions();
	if (this.sqlpayee.CreditCard.Data)
		this.CreatePage_CreditCardDetail();
	this.CreatePage_Summary();
	if (this.SupportElectionDayWorkers)
	{
		if (this.ctlElectionDayExp != null)
		{
			// An existing invoice already marked for workers (id 2) opens with the workers tab.
			if (this.sqlinvoice.ElectionDayExpId.Data == 2)
				this.CreatePage_Workers();
		}
	}
	this.TabControl.RegisterSelectedIndexChanged(this.OnSelectedIndexChanged_TabControl);

	// A new invoice cannot be deleted, and its bound controls are flagged as updated so that it
	// can be saved.
	if (this.CreateNewFlag)
	{
		this.DisableDeleteButton();
		this.BoundControlsUpdated = true;
	}
	this.Control_Select = this.ctlDate;
}

/// <summary>
/// For a new invoice, fills default selections and sets the candidate from the payee owner's filer
/// entity, with the candidate box hidden. It then reapplies the type rules and the state defaults;
/// an empty AL category defaults to id 70.
/// </summary>
protected override void PrepareControlsAfterBind()
{
	if (this.CreateNewFlag)
	{
		if (this.ctlExpense != null)
			this.ctlExpense.SetIndex_Id(1);
		if (this.ctlType != null)
			this.ctlType.SetIndex_Id(1);
		this.ctlElection.SetIndex_Id(this.context.global.sqlcommitteeLogon.ElectionId.Data);
		this.ctlCandidate.SetIndex_Id(this.sqlpayeeowner.PayeeFilerEntityId.Data);
		this.sqlinvoice.CandidateXId.Data = this.sqlpayeeowner.PayeeFilerEntityId.Data;
		this.ctlCandidate.HideControl();
	}
	this.SetByTypeMethod();
	if (this.ctlStateExpenditureCategory != null && this.ctlStateExpenditureCategory.Text == "")
	{
		if (this.context.global.sqlcommitteeLogon.State.Text.ToUpper() == "AL")
		{
			this.ctlStateExpenditureCategory.SetIndex_Id(70);
		}
	}
	// A new NC invoice keeps the communications date off; an existing one gets the date state that
	// matches its saved category.
	if (this.sqlinvoice.RecordID == 0)
	{
		if (this.context.global.sqlcommitteeLogon.State.Text.ToUpper() == "NC")
		{
			this.ctlStateDate1.Enabled = false;
		}
	}
	else
	{
		if (this.context.global.sqlcommitteeLogon.State.Text.ToUpper() == "NC")
		{
			this.SetByNcExpCategory();	// e.g. communications media
		}
	}
}

public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
{
}


/// <summary>
/// Lists every committee from the global committee list, then appends a blank entry with id 0 at
/// the end.
/// </summary>
public void PreparePanel_CoordinateCommittees()
{
    TrlCore_SqlTable_Committee sqlcommittee;
    this.context.global.GetCommitteeFull();
    sqlcommittee = this.context.global.sqlcommitteeFull;
    this.ctlCoordinateCommittee.BeginUpdate();
    for (int k = 0; k < sqlcommittee.dtable.Rows.Count; k = k + 1)
    {
        sqlcommittee.GetData(k);
        this.ctlCoordinateCommittee.Add(sqlcommittee.CommitteeName.Text, sqlcommittee.CommitteeId.Data);
    }
    this.ctlCoordinateCommittee.Add("", 0);
    this.ctlCoordinateCommittee.EndUpdate();
}

/// <summary>
/// Builds the event list starting with "(none)" (id 0) and "(refresh list)" (id -1). The invoice's
/// own event is always listed, even when it is hidden or is not an accounting event; other events
/// appear only when they are accounting events and are not hidden.
/// </summary>
public void PreparePanel_Event()
{
    this.ctlEvent.BeginUpdate();
    try
    {
        this.ctlEvent.Add("(none)", 0);
        this.ctlEvent.Add("(refresh list)", -1);
        this.context.global.GetEvents();
        for (int k = 0; k < this.context.global.sqlevent.dtable.Rows.Count; k = k + 1)
        {
            this.context.global.sqlevent.GetData(k);
            if (this.sqlinvoice.EventId.Data == this.context.global.sqlevent.EventId.Data)
            {
                this.ctlEvent.Add(this.context.global.sqlevent.EventName.Text, this.context.global.sqlevent.EventId.Data);
            }
            else
            {
                if (this.context.global.sqlevent.AccountingEvent.Data && !this.context.global.sqlevent.Hide.Data)
                    this.ctlEvent.Add(this.context.global.sqlevent.EventName.Text, this.context.global.sqlevent.EventId.Data);
            }
        }
    }
    finally
    {
        this.ctlEvent.EndUpdate();
    }
}

/// <summary>
/// Loads the expenditure types, storing each type code as the item code that SetByTypeMethod
/// switches on. If nothing is selected, or index 0 is selected, index 1 is chosen.
/// </summary>
public void PreparePanel_ExpenditureTypes()
{
	TrlCore_SqlTable_ExpenditureType sqlexpendituretype = new TrlCore_SqlTable_ExpenditureType(this.context, true);
	sqlexpendituretype.SqlLoad(null);
	for (int intK = 0;  intK < sqlexpendituretype.dtable.Rows.Count; intK++)
	{
		sqlexpendituretype.GetData(intK);
		this.ctlType.Add(sqlexpendituretype.ExpenditureType.Text, sqlexpendituretype.ExpenditureTypeId.Data, sqlexpendituretype.ExpenditureTypeCodeId.Data.ToString());
	}
	if (this.ctlType.SelectedIndex <= 0)
		this.ctlType.SelectedIndex = 1;
}

/// <summary>
/// Loads the expenditure categories. For CA committees, a category with a non-blank state code is
/// added by the first branch; every other category goes through the FEC code test.
/// </summary>
public void PreparePanel_ExpenseCategories()
{
    TrlCore_SqlTable_ExpenditureCategory sqlexpendituretype = new TrlCore_SqlTable_ExpenditureCategory(this.context, true);
    sqlexpendituretype.SqlLoad(null);
    for (int intK = 0; intK < sqlexpendituretype.dtable.Rows.Count; intK++)
    {
        sqlexpendituretype.GetData(intK);
        if (this.context.global.sqlcommitteeLogon.State.Text.ToUpper() == "CA" && sqlexpendituretype.ExpenditureCategoryStateCode.Text.Trim() != "")
            this.ctlExpense.Add(sqlexpendituretype.ExpenditureCategoryDescription.Text, sqlexpendituretype.ExpenditureCategoryId.Data);
        else if (sqlexpendituretype.ExpenditureCategoryFECCode.Text != "008" || sqlexpendituretype.ExpenditureCategoryFECCode.Text != "009" || sqlexpendituretype.ExpenditureCategoryFECCode.Text != "010")
            this.ctlExpense.Add(sqlexpendituretype.ExpenditureCategoryDescription.Text, sqlexpendituretype.ExpenditureCategoryId.Data);
        else
        {
        }
    }
}

/// <summary>
/// Adds "(add to list)" (id -1) and "(none)" (id 0) before the candidates, then selects "(none)".
/// OnSelectedIndexChanged_FilerEntity relies on this order when it selects index 1.
/// </summary>
public void PreparePanel_FilerEntity()
{
	this.context.global.GetCandidates();
	this.ctlCandidate.Add("(add to list)", -1);
	this.ctlCandidate.Add("(none)", 0);
	for (int intK = 0;  intK < this.context.global.sqlcandidate.dtable.Rows.Count; intK++)
	{
		this.context.global.sqlcandidate.GetData(intK);
		this.ctlCandidate.Add(context.global.sqlcandidate.LastFirstMiddleName.Text, context.global.sqlcandidate.CandidateXId.Data);
	}
	this.ctlCandidate.SetIndex_Id(0);
}

/// <summary>
/// The payee box holds just one entry: the owner payee when one is set, otherwise the joined
/// invoice payee.
/// </summary>
public void PreparePanel_LoadPayees()
{
	this.ctlPayee.BeginUpdate();
try
	{
		if (this.sqlpayeeowner == null)
			this.ctlPayee.Add(this.sqlpayee.GetPayeeName(), this.sqlpayee.PayeeId.Data);
		else
			this.ctlPayee.Add(this.sqlpayeeowner.GetPayeeName(), this.sqlpayeeowner.PayeeId.Data);
	}
	finally
	{
		this.ctlPayee.EndUpdate();
	}
}

/// <summary>
/// Loads the state expenditure categories for the given state id, using each category's expenditure
/// code as the item code. If nothing is selected, or index 0 is selected, index 1 is chosen.
/// </summary>
public void PreparePanel_StateExpenditureCategories (int intState)
{
	TrlCore_SqlTable_StateExpenditureCategory         sqlstateexpendituretype = new TrlCore_SqlTable_StateExpenditureCategory(this.context, true);
	sqlstateexpendituretype.AltWhere(sqlstateexpendituretype.StateId, "=", intState);
	sqlstateexpendituretype.SqlLoad(null);
	for (int intK = 0;  intK < sqlstateexpendituretype.dtable.Rows.Count; intK++)
	{
		sqlstateexpendituretype.GetData(intK);
		this.ctlStateExpenditureCategory.Add(sqlstateexpendituretype.Description.Text, sqlstateexpendituretype.StateExpenditureCategoryId.Data, sqlstateexpendituretype.ExpenditureCode.Text);
	}
	if (this.ctlStateExpenditureCategory.SelectedIndex <= 0)
		this.ctlStateExpenditureCategory.SelectedIndex = 1;
}

/// <summary>
/// Prepares the invoice query and the four child grid units and adopts their tables. With id 0 it
/// sets up a new invoice for the single owner payee and returns 0. Otherwise it loads the invoice
/// and its children in one grouped read, returning 0 on success and 1 when no row is found.
/// </summary>
public override int Read(int intId)
{
	// A new invoice needs the caller to supply the owner payee; an existing one can take it from
	// the invoice's joined payee.
	if (this.sqlpayeeowner == null)
	{
		if (this.CreateNewFlag)
			throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_Invoice.CS", "Read", 1196);
		this.sqlpayeeowner = this.sqlinvoice.sqlpayee;
	}
	this.sqlinvoice.SelectAll();
	this.sqlinvoice.SelectColumn(this.sqlinvoice.Deductions);
	this.sqlinvoice.SelectColumn(this.sqlinvoice.AdjustedAmount);
	this.sqlinvoice.SelectColumn(this.sqlinvoice.CreditCardDetailExp);
	this.sqlinvoice.SelectColumn(this.sqlinvoice.Expenditures);
	this.sqlinvoice.SelectColumn(this.sqlinvoice.NonMemoExpenditures);
	this.sqlinvoice.SelectColumn(this.sqlinvoice.CashExpenditures);
	this.sqlinvoice.SelectColumn(this.sqlinvoice.CreditCardExpenditures);
	this.sqlinvoice.SelectColumn(this.sqlinvoice.MemoExpenditures);
	this.sqlinvoice.SelectColumn(this.sqlinvoice.ExpenditureRefunds);
	this.sqlinvoice.SelectColumn(this.sqlpayee.PayeeId);
	this.sqlinvoice.SelectColumn(this.sqlpayee.AccountId);
	this.sqlinvoice.SelectColumn(this.sqlpayee.CreditCard);
	this.sqlinvoice.SelectColumn(this.sqlpayee.CompanyName);
	this.sqlinvoice.SelectColumn(this.sqlpayee.LastName);
	this.sqlinvoice.SelectColumn(this.sqlpayee.FirstName);
	this.sqlinvoice.SelectColumn(this.sqlpayee.PayeeFilerEntityId);
	this.sqlinvoice.SelectColumn(this.sqlpayee.sqlaccount.BankName);
	this.sqlinvoice.CreateDataTable();

	// Each grid unit is prepared before its table is adopted, so the card and the grid share one
	// set of rows and the grid event handlers can compare tables by reference.
	this.Datagridunitinvoicededuction = new TrlDesk_DataGridUnit_InvoiceDeduction(this.context);
	this.Datagridunitinvoicededuction.sqlinvoiceowner  = this.sqlinvoice;
	this.Datagridunitinvoicededuction.sqlpayeeowner    = this.sqlpayeeowner;
	this.Datagridunitinvoicededuction.Cardinvoice      = this;
	this.Datagridunitinvoicededuction.LocationId       = 51516;
	this.Datagridunitinvoicededuction.Prepare();
	this.sqlinvoicededuction                           = this.Datagridunitinvoicededuction.sqlinvoicededuction;

	this.Datagridunitinvoicepayment = new TrlDesk_DataGridUnit_InvoicePayment(this.context);
	this.Datagridunitinvoicepayment.sqlinvoiceowner    = this.sqlinvoice;
	this.Datagridunitinvoicepayment.sqlpayeeowner      = this.sqlpayeeowner;
	this.Datagridunitinvoicepayment.Cardinvoice        = this;
	this.Datagridunitinvoicepayment.LocationId         = 51514;
	this.Datagridunitinvoicepayment.Prepare();
	this.sqlexpenditure                                = this.Datagridunitinvoicepayment.sqlexpenditure;

	this.Datagridunitinvoicerefund = new TrlDesk_DataGridUnit_InvoiceRefund(this.context);
	this.Datagridunitinvoicerefund.sqlinvoiceowner     = this.sqlinvoice;
	this.Datagridunitinvoicerefund.Cardinvoice         = this;
	this.Datagridunitinvoicerefund.LocationId          = 51515;
	this.Datagridunitinvoicerefund.Prepare();
	this.sqlexpenditurerefund                          = this.Datagridunitinvoicerefund.sqlexpenditurerefund;

	this.Datagridunitinvoicecreditdetail = new TrlDesk_DataGridUnit_InvoiceCreditDetail(this.context);
	this.Datagridunitinvoicecreditdetail.sqlinvoiceowner  = this.sqlinvoice;
	this.Datagridunitinvoicecreditdetail.sqlpayeeowner    = this.sqlpayeeowner;
	this.Datagridunitinvoicecreditdetail.CardInvoicexx    = this;
	this.Datagridunitinvoicecreditdetail.LocationId       = 51517;
	this.Datagridunitinvoicecreditdetail.Prepare();
	this.sqlexpenditurecreditdetail                       = this.Datagridunitinvoicecreditdetail.sqlexpenditurecredit;

	if (intId == 0)
	{
		CreateNewFlag = true;

		RefreshPeriodSettings();

		// DEFINES PAYEES OWNER
		if (this.sqlpayeeowner.dtable.Rows.Count == 1)	// only one payee selected
		{
			this.sqlinvoice.PayeeId.Data      = this.sqlpayeeowner.PayeeId.Data;
			this.sqlpayee.PayeeId.Data        = this.sqlpayeeowner.PayeeId.Data;
			this.sqlpayee.CreditCard.Data     = this.sqlpayeeowner.CreditCard.Data;
		}
		else
		{
			throw new ExtCore_Exception("code missing", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_Invoice.CS", "Read", 1268);
		}
		return(0);
	}
 
	// READ INVOICE FOR EXISTENT ID
	this.SqlGroupOpen();
	ExtCore_SqlParm parm = this.SqlGroupAddParm_Integer(intId);
	this.SqlGroupRead(this.sqlinvoice,                           this.sqlinvoice.SelectID_New(parm));
	this.SqlGroupRead(this.sqlexpenditure,                       this.sqlexpenditure.SelectRowsforInvoice(parm));
	this.SqlGroupRead(this.sqlexpenditurerefund,                 this.sqlexpenditurerefund.SelectRowsforInvoice(parm));
	this.SqlGroupRead(this.sqlinvoicededuction,                  this.sqlinvoicededuction.SelectRowsForInvoice(parm));
	this.SqlGroupRead(this.sqlexpenditurecreditdetail,           this.sqlexpenditurecreditdetail.SelectRowsforInvoice_CCExpenditure(parm));
	this.SqlGroupClose();

	this.sqlinvoice.RecordID = this.sqlinvoice.InvoiceId.Data;
	int intReturn;
	intReturn = 0;
	if (this.sqlinvoice.dtable.Rows.Count == 0)
	{
		MessageBox.Show("Invoice number " + this.sqlinvoice.RecordID.ToString() + " not found.");
		return(1);
	}
	// A row that comes back with a different id from the one requested raises an exception.
	if (sqlinvoice.InvoiceId.Data != intId)
		throw new ExtCore_Exception("id mismatch", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_Invoice.CS", "Read", 1295);
	return(intReturn);
}

/// <summary>
/// Enables the communications date when the selected state category text is "Media". When the date
/// is enabled and another category is chosen, it is cleared, unchecked and disabled. Nothing
/// happens without the combo, without items, or when the invoice category is null.
/// </summary>
public void SetByNcExpCategory()
{
    string strCode = "";
    if (this.ctlStateExpenditureCategory == null || this.ctlStateExpenditureCategory.Items.Count == 0 || this.sqlinvoice.StateExpenditureCategoryId.NullValue)
        return;
    if (this.ctlStateExpenditureCategory.SelectedIndex > -1)
        strCode = this.ctlStateExpenditureCategory.GetText();
    if (this.ctlStateDate1.Enabled == false)
    {
        if (strCode == "Media")
            this.ctlStateDate1.Enabled = true;
    }
    else
    {
        if (strCode != "Media")
        {
            this.ctlStateDate1.SetFormatNull();
            this.ctlStateDate1.Checked = false;
            this.ctlStateDate1.Enabled = false;
        }
    }
}

/// <summary>
/// Shows the second-column controls that match the selected type code, after hiding them all. The
/// running width passed by reference to ShowControl starts at 5, or at 27 for NC committees with a
/// state committee number.
/// </summary>
public void SetByTypeMethod()
{
	int intHideWidth = 5;
	if (this.context.global.sqlcommitteeLogon.StateCommitteeNumber.Text != "")
	{
		if (this.context.global.sqlcommitteeLogon.State.Text.ToUpper() == "NC")
			intHideWidth = 27;
	}

	String strCode = "";
	if (this.ctlType == null)
		return;
	if (this.ctlType.SelectedIndex > -1)
		strCode = this.ctlType.GetCode();
	ExtCore_Console.WriteLine(this.context, ExtCore_Debug.GetSourceLoc() + " - strCode = " + strCode);
	switch(strCode)
	{
		// Code "1" and the default case show only the credit card principal box, and only for
		// credit card payees.
		case "1":
			this.HideOptionalControls();
			if (this.sqlpayee.CreditCard.Data)
				this.ctlCreditCardPayment.ShowControl(ref intHideWidth);
			break;

		case "2":
		case "3":
		case "4":
		case "5":
		case "6":
		case "7":
			this.HideOptionalControls();
			this.ctlCandidate.ShowControl(ref intHideWidth);
			ExtDesk_Debug.TraceControl(this.context, ExtCore_Debug.GetSourceLoc(), ctlCandidate);
			this.ctlCandidate.Enabled = true;
			break;

		case "8":
			this.HideOptionalControls();
			this.ctlCandidate.ShowControl(ref intHideWidth);
			this.ctlCandidate.Enabled = true;
			break;

		// Code "9" reloads the logon committee. For committee types 1 to 3 the user is warned, and
		// answering No moves the type back to index 0; otherwise the candidate and activity boxes
		// are shown and the candidate text is set to "Admin/Voter Drive".
		case "9":
			this.context.global.GetLogonCommittee();
			if (this.context.global.sqlcommitteeLogon.CommitteeTypeId.Data == 1 ||
				this.context.global.sqlcommitteeLogon.CommitteeTypeId.Data == 2 ||
				this.context.global.sqlcommitteeLogon.CommitteeTypeId.Data == 3)
			{
				DialogResult x;
				x = MessageBox.Show
					(  "Generally a Principal or Authorized Committee " +
						"\ncannot make shared expenditures." +
						"\nWould you like to continue?"
					, "Warning"
					, MessageBoxButtons.YesNo
					, MessageBoxIcon.Warning
					, MessageBoxDefaultButton.Button1
					);
				if (x == DialogResult.No)
				{
					this.ctlType.SelectedIndex = 0;
				}
				else
				{
					this.HideOptionalControls();
					ctlCandidate.ShowControl(ref intHideWidth);
					ctlActivity.ShowControl(ref intHideWidth);
					ctlCandidate.SelectedText = "Admin/Voter Drive";
				}
			}
			else
			{
				this.HideOptionalControls();
				ctlCandidate.ShowControl(ref intHideWidth);
				ctlActivity.ShowControl(ref intHideWidth);
				ctlCandidate.SelectedText = "Admin/Voter Drive";
			}
			break;

		case "10":
		case "11":
			this.HideOptionalControls();
			this.ctlCandidate.ShowControl(ref intHideWidth);
			this.ctlCandidate.Enabled = true;
			this.ctlCommType.ShowControl(ref intHideWidth);
			this.ctlCommOther.ShowControl(ref intHideWidth);
			this.ctlCommTarget.ShowControl(ref intHideWidth);
			break;

		// Codes "13" and "14" show the memo box relabelled "Contributor"; HideOptionalControls
		// sets the label back.
		case "13":
		case "14":
			this.HideOptionalControls();
			this.ctlCandidate.ShowControl(ref intHideWidth);
			this.ctlCandidate.Enabled = true;
			this.ctlMemo.ShowControl(ref intHideWidth);
			this.ctlMemo.ctlLabel.Text = "Contributor";
			break;

		default :
			this.HideOptionalControls();
			if (this.sqlpayee.CreditCard.Data)
				this.ctlCreditCardPayment.ShowControl(ref intHideWidth);
			break;
	}
}

/// <summary>
/// Sums the Amount of each credit card detail row visible through the table's view; an empty view
/// gives 0.
/// </summary>
public void SetTotal_ChargeDetail(out Decimal dec1)
{
	int	intK;
	decimal _dec1;
	_dec1 = 0;
	for (intK = 0; intK < sqlexpenditurecreditdetail.ViewRowCount; intK++)
	{
		this.sqlexpenditurecreditdetail.GetDataThruView(intK);
		_dec1 += this.sqlexpenditurecreditdetail.Amount.Data;
	}
	dec1 = _dec1;
}

/// <summary>
/// Sums the deductions, payments and refunds, skipping deleted rows, and fills the summary boxes;
/// the memo payment total goes out through the parameter. Balance is original minus deductions,
/// minus payments net of refunds. Example: original 1000, deductions 100, cash 300, charge 200,
/// refunds 50 give an adjusted amount of 900 and a balance of 900 - (500 - 50) = 450. The final
/// amount box gets the adjusted amount, 900.
/// </summary>
public void SetTotal_FinalAmount(out decimal decMemoPayments)
{
	int				intK;
	decimal			decAdj;
	decimal			decAdj2;
	decimal			dec1;
	decimal			final;
	decimal			refund;
	decimal			cc;
	decimal			cash;
	DataRow			logrow;
	decAdj = 0.0M;
	for (intK = 0;  intK < this.sqlinvoicededuction.dtable.Rows.Count; intK++)
	{
		logrow = sqlinvoicededuction.dtable.Rows[intK];
		if (logrow.RowState != DataRowState.Deleted)
		{
			decAdj += this.sqlinvoicededuction.Amount.GetData(logrow);
		}
	}
	refund = 0.0M;
	final = 0.0M;
	cc = 0.0M;
	cash = 0.0M;
	decMemoPayments = 0.0M;
	for (intK = 0; intK <  this.sqlexpenditure.dtable.Rows.Count; intK++)
	{
		logrow = this.sqlexpenditure.dtable.Rows[intK];
		if (logrow.RowState == DataRowState.Deleted)
			continue;
		// The account type is read from the loaded field buffer, not from logrow, so every row in
		// the loop takes the same branch here.
		if (this.sqlexpenditure.sqlAccount.AccountTypeId.Data == 4)	// credit card account in 'paid' by our committee
		{
			final   = final + sqlexpenditure.Amount.GetData(logrow);
			cc      = cc + sqlexpenditure.Amount.GetData(logrow);
			continue;
		}
		// Memo payments count only toward the memo total, not toward the balance.
		if (this.sqlexpenditure.FECMemoFlag.GetData(logrow) == true) // No funds were used;
		{
			decMemoPayments = decMemoPayments + sqlexpenditure.Amount.GetData(logrow);
			continue;
		}
		final   = final   + sqlexpenditure.Amount.GetData(logrow);
		cash    = cash    + sqlexpenditure.Amount.GetData(logrow);
	}
	decimal ephem;
	ephem = 0.0M;
	for (intK = 0;  intK < this.sqlexpenditurerefund.dtable.Rows.Count; intK++)
	{
		logrow = sqlexpenditurerefund.dtable.Rows[intK];
		if (logrow.RowState != DataRowState.Deleted)
		{
			ephem = ephem + sqlexpenditurerefund.Amount.GetData(logrow);
		}
	}

	dec1    = this.ctlOrgAmount.Data - decAdj;
	decAdj2 = dec1;
	dec1    = dec1 - (final - ephem);
	// AssignIfDifferent changes a box only when its value differs, so the Modified checks in the
	// grid handlers see only real changes.
	this.ctlDeductions.AssignIfDifferent(decAdj);
	this.ctlAdjustedAmount.AssignIfDifferent(decAdj2);
	this.ctlCashPayments.AssignIfDifferent(cash);
	this.ctlChargePayments.AssignIfDifferent(cc);
	this.ctlRefunds.AssignIfDifferent(ephem);
	this.ctlBalance.AssignIfDifferent(dec1);
	this.ctlFinalAmount.AssignIfDifferent(decAdj2);
}

/// <summary>
/// The base update runs first, then the election day workers are saved for the invoice's id when
/// their tab exists.
/// </summary>
public override void Update_After(ExtCore_SqlConn sqlconn)
{
	base.Update_After(sqlconn);
	if (this.SupportElectionDayWorkers)
	{
		if (this.ctlElectionWorkers != null)
			this.ctlElectionWorkers.Update(sqlconn, this.sqlinvoice.InvoiceId.Data);
	}
}

/// <summary>
/// A null state category is stored as 0 before the base update runs.
/// </summary>
public override void Update_Before(ExtCore_SqlConn sqlconn)
{
	if (this.sqlinvoice.StateExpenditureCategoryId.NullValue)
		this.sqlinvoice.StateExpenditureCategoryId.Data = 0;
	base.Update_Before(sqlconn);
}

/// <summary>
/// A new invoice marks its date as modified so that Validate always checks it. The summary totals
/// are recomputed before the bound values are copied for the update.
/// </summary>
public override void Update_BeforeBindUpdate()
{
	if (this.CreateNewFlag)
		this.ctlDate.Modified = true;
	decimal decMemoPayments;
	this.SetTotal_FinalAmount(out decMemoPayments);
}

/// <summary>
/// Returns 1 and focuses the date when a changed date fails the disbursement check; otherwise it
/// returns 0.
/// </summary>
public override int Validate()
{
	int intError;
	if (this.ctlDate.Modified)
	{
		intError = TrlDesk_Validator.ValidateDisbursementDate(context, this, this.ctlDate);
		if (intError != 0)
		{
			this.ctlDate.Focus();
			return(1);
		}
	}
	return(0);
}

public override void VerifyParameters()
{
}
}
}
