/*
 * Shows the payments of one loan in a grid and keeps a linked transaction record for each payment.
 * Prepare builds the payment table and its columns, but only after the owner loan and lender
 * tables are assigned. ActionRefresh reloads rows through a modal loader dialog. New and existing
 * payments are edited in a modal card whose create, update and delete callbacks come back to the
 * OnRecord methods; these copy the card's data into the grid's row, refresh the totals and raise
 * this grid's own events. Update_Transaction inserts or updates the transaction that matches the
 * current payment row and stores its id back on the payment.
 */
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
	public class TrlDesk_DataGridUnit_LoanPayment: TrlDesk_DataGridUnit
	{	public TrlDesk_Card_Loan CardLoan;

		/// <summary>
		/// The grid's own payment table, created by Prepare_CreateTable; each OnRecord callback
		/// throws if it is handed this same instance instead of the card's copy.
		/// </summary>
		public TrlCore_SqlTable_LoanPayment			sqlloanpayment;
		/// <summary>
		/// The owner loan and lender tables must be assigned by the caller before Prepare, which
		/// throws if either is null; the loan's id limits what ActionRefresh loads.
		/// </summary>
		public TrlCore_SqlTable_Loan					sqlloanowner;
		public TrlCore_SqlTable_Lender				sqllenderowner;
		/// <summary>
		/// Scratch table used only by Update_Transaction and OnRecordDeleted to write or delete the
		/// transaction linked to a payment.
		/// </summary>
		TrlCore_SqlTable_Transaction sqltransaction {get;set;}

		/// <summary>
		/// While this is true, Update_Transaction returns at once without touching the transaction;
		/// Update_Transaction and OnRecordDeleted set it back to false when they finish.
		/// </summary>
		bool FlgBeingProcessed = false;

//————————————————————
		public TrlDesk_DataGridUnit_LoanPayment(
			TrlCore_Context p_context)
			:base(p_context)
		{	sqltransaction = new TrlCore_SqlTable_Transaction(context, true);

			// These display options are all set before PrepareBase, which the constructor calls
			// last.
			this.ShowToolStrip			= true;
			this.ShowNewButton			= true;
			this.ShowRefreshButton		= true;
			this.ShowSortFilterFormatButtons = true;
			this.ShowIncludeColumn		= true;
			this.AllowExport				= context.global.AllowExport;
			this.AllowFormatSave			= true;
			this.AllowFormatDefault		= true;
			this.ShowSummary				= true;
			this.MultiSelect				= true;

			PrepareBase();

		}//«

//————————————————————
public override void ActionNew()
{	if (CardLoan.IsUpdated()){
		// A new payment needs the loan saved first, so unsaved changes on the loan card stop the
		// dialog from opening.
		ExtDesk_Util.DisplayError(this,
			"Please save this loan before creating a payment.");
		return;
	}

	var dialog = new TrlDesk_Card_Loan_Payment_NewLogic(context,CardLoan);
	dialog.RecordID = 0;
	dialog.sqlloanowner = sqlloanowner;

	// The card reports its create, update and delete results through these callbacks, which keep
	// the grid rows in step with what the card saved.
	dialog.RegisterRecordCreated(new ExtCore_Delegate_RecordCreated(this.OnRecordCreated));
	dialog.RegisterRecordUpdated(new ExtCore_Delegate_RecordUpdated(this.OnRecordUpdated));
	dialog.RegisterRecordDeleted(new ExtCore_Delegate_RecordDeleted(this.OnRecordDeleted));

	dialog.Prepare();
	dialog.LaunchAsModalDialog();
	// The dialog is modal, so its resources are freed only after the user closes it.
	dialog.FreeResources();
}//»

//——————————————————————————————
public override void ActionRefresh()
{
	// A loan id of 0 means there is no saved loan, so there is nothing to load.
	if (sqlloanowner.LoanId.Data==0) return;

	sqlloanpayment.SqlClear();
	sqlloanpayment.VerifyColumnsInSyncWithDescriptors();
	sqlloanpayment.SelectRebuild();

	// The modal loader fills sqlloanpayment with the rows for this loan id; the summary, row sizes
	// and caption count are refreshed only after it closes.
	var dialog = new TrlDesk_Compact_LoadLoanPayments(context,this);
	dialog.LoanID 				= sqlloanowner.LoanId.Data;
	dialog.sqlloanpayments 	= sqlloanpayment;

	dialog.LaunchAsModalDialog();
	dialog.FreeResources();

	PrepareSummaryGrid_Refresh();
	SetAutoSizeRowsAsAppropriate();
	SetCaptionWithCount("Loan Payments");
}//»

//————————————————————
public void OnRecordCreated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
{	bool FlgChanged=false;

	if (sqltable == sqlloanpayment) throw new ExtCore_Exception();

	sqlloanpayment.SqlInitialize();
	// The current row is cleared, filled with the card's selected columns, marked as included and
	// added as a new data row, then found again by its payment id so the grid can move to it.
	sqlloanpayment.CopySelectedIfDifferent(sqltable,false,ref FlgChanged);

	sqlloanpayment.Include.Data			= true;

	sqlloanpayment.CreateDataRow();

	int idx = sqlloanpayment.FindRowThruView(sqlloanpayment.LoanPaymentId.Data);

	PositionRow(idx);
	PrepareSummaryGrid_Refresh();

	FlgBeingProcessed=true;
	Update_Transaction(sqlconn);

	if (EventHandler_RecordCreated != null)
	EventHandler_RecordCreated(sqlconn, sqlloanpayment, null);
}//»

//————————————————————
public void OnRecordDeleted(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
{	if (sqltable == sqlloanpayment)
		throw new ExtCore_Exception();

	FlgBeingProcessed=true;
	// The transaction is deleted by the TransactionId of the current row, so the current row must
	// be the deleted payment; that same row is removed next.
	sqltransaction.SqlDelete(sqlconn, (int)sqlloanpayment.TransactionId.Data);

	sqlloanpayment.RemoveCurrentDataRow();
	PrepareSummaryGrid_Refresh();

	if (EventHandler_RecordDeleted != null)
		EventHandler_RecordDeleted(sqlconn, sqlloanpayment, null);

	FlgBeingProcessed=false;
}//»

//————————————————————
public void OnRecordUpdated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
{	bool FlgChanged=false;
	// The cast throws if the card passes a table of another type, and the id check below rejects
	// an update meant for a different payment.
	TrlCore_SqlTable_LoanPayment sqlloanpayment_in = (TrlCore_SqlTable_LoanPayment) sqltable;

	//verify we have the correct data
	if (sqlloanpayment == sqlloanpayment_in) throw new ExtCore_Exception();

	if (sqlloanpayment.LoanPaymentId.Data != sqlloanpayment_in.LoanPaymentId.Data)
		throw new ExtCore_Exception();

	//for all columns, if data has changed, then copy
	sqlloanpayment.CopySelectedIfDifferent(sqltable,false,ref FlgChanged);

	sqlloanpayment.SetData();

	FlgBeingProcessed=true;
	Update_Transaction(sqlconn);

	if (EventHandler_RecordUpdated != null)
		EventHandler_RecordUpdated(sqlconn, sqlloanpayment, null);
}//»

//——————————————————————————————
public void OpenExisting(int intRow, int intId)
{	var dialog = new TrlDesk_Card_Loan_Payment_NewLogic(context,CardLoan);
	// intId, the id passed in from the payment link column, picks the payment the card opens;
	// ActionNew passes 0 instead.
	dialog.RecordID = intId;

	dialog.RegisterRecordCreated(new ExtCore_Delegate_RecordCreated(this.OnRecordCreated));
	dialog.RegisterRecordUpdated(new ExtCore_Delegate_RecordUpdated(this.OnRecordUpdated));
	dialog.RegisterRecordDeleted(new ExtCore_Delegate_RecordDeleted(this.OnRecordDeleted));
	dialog.sqlloanowner = sqlloanowner;

	dialog.LaunchAsModalDialog();
	dialog.FreeResources();
}//»

//————————————————————
public void Prepare()
{	if (sqllenderowner == null) throw new ExtCore_Exception();
	if (sqlloanowner == null) throw new ExtCore_Exception();

	Prepare_CreateTable();
	Prepare_Format(sqlloanpayment);

	SetCaptionWithCount("Loan Payments");

	PrepareSummaryGrid();

	PrepareHandlers();

}//»


//——————————————————————————————
public override ExtCore_SqlTable Prepare_CreateTable()
{	if (sqlloanpayment != null)
		throw new ExtCore_Exception("redundant Prepare Table request");

	sqlloanpayment = new TrlCore_SqlTable_LoanPayment(context);
	sqlloanpayment.SetOwner(panelformOwner);

	return sqlloanpayment;
}//»

//————————————————————
public override void Prepare_SystemFormat()
{
	DeleteAllColumns();

	CreateIncludeColumn();
	// Clicking a payment id calls OpenExisting with that row and id.
	CreateLinkColumn(sqlloanpayment.LoanPaymentId, "Payment ID", 50, OpenExisting);
	CreateTextBoxColumn_Date(sqlloanpayment.Date, 
		"Payment Date");
	CreateTextBoxColumn_Format2(sqlloanpayment.AmountTotal, "Payment", 80);
	// ActivateSummary_Total follows each money column so the summary grid totals payment,
	// interest, principal and forgiven principal.
	ActivateSummary_Total();
	CreateTextBoxColumn_Format2(sqlloanpayment.AmountInterest, "Interest", 70);
	ActivateSummary_Total();
	CreateTextBoxColumn_Format2(sqlloanpayment.AmountPrincipal, "Principal", 70);
	ActivateSummary_Total();
	CreateTextBoxColumn_Format2(sqlloanpayment.PrincipalForgiven, "Principal Forgiven", 70);
	ActivateSummary_Total();
	CreateTextBoxColumn(sqlloanpayment.MemoText, 
		"Memo Text", 
		120);
	
	CreateCheckBoxColumn(sqlloanpayment.FECMemoFlag, 
		"FEC Memo",
		50);

	// The raw transaction id column is added only in developer mode.
	if (context.global.Developer){
		CreateTextBoxColumn(sqlloanpayment.TransactionId, 
			"[int] Trans. ID", 
			80);
	}
}//»

//——————————————————————————————
public override void Prepare_SystemSelect()
{	sqlloanpayment.SelectColumn(sqlloanpayment.Include);
	// Columns that are not shown, such as the loan id, account, check number, description and
	// transaction type, are still selected because Update_Transaction copies them into the
	// transaction.
	sqlloanpayment.SelectColumn(sqlloanpayment.LoanId);
	sqlloanpayment.SelectColumn(sqlloanpayment.LoanPaymentId);
	sqlloanpayment.SelectColumn(sqlloanpayment.PrincipalForgiven);
	sqlloanpayment.SelectColumn(sqlloanpayment.AmountInterest);
	sqlloanpayment.SelectColumn(sqlloanpayment.AmountPrincipal);
	sqlloanpayment.SelectColumn(sqlloanpayment.AmountTotal);
	sqlloanpayment.SelectColumn(sqlloanpayment.Date);
	sqlloanpayment.SelectColumn(sqlloanpayment.MemoText);
	sqlloanpayment.SelectColumn(sqlloanpayment.FECMemoFlag);
	sqlloanpayment.SelectColumn(sqlloanpayment.TransactionId);
	sqlloanpayment.SelectColumn(sqlloanpayment.TransactionTypeId);
	sqlloanpayment.SelectColumn(sqlloanpayment.PaymentAccountId);
	sqlloanpayment.SelectColumn(sqlloanpayment.CheckNumber);
	sqlloanpayment.SelectColumn(sqlloanpayment.Description);
}//»

//——————————————————————————————
public void Update_Transaction(ExtCore_SqlConn sqlconn)
{	if (FlgBeingProcessed) return;

	// A TransactionId of 0 means the payment has no linked transaction yet. One is inserted from
	// the payment's fields, its identity is stored on the payment, and the payment row is saved;
	// for example, a 150.00 payment whose inserted transaction gets identity 42 ends with
	// TransactionId 42.
	if (sqlloanpayment.TransactionId.Data == 0){
		sqltransaction.SqlInitialize();

		sqltransaction.AccountId.Data          = sqlloanpayment.PaymentAccountId.Data;
		sqltransaction.CheckNumber.Text        = sqlloanpayment.CheckNumber.Text;
		sqltransaction.Date.Data 					= sqlloanpayment.Date.Data;
		sqltransaction.Memo.Text					= sqlloanpayment.Description.Text;
		sqltransaction.PaymentAmount.Data 		= sqlloanpayment.AmountTotal.Data;
		sqltransaction.TransactionTypeId.Data 	= sqlloanpayment.TransactionTypeId.Data;

		sqltransaction.SqlInsert(sqlconn);
		sqlloanpayment.TransactionId.Data=(int)sqltransaction.GetIdentity(sqlconn);

		sqlloanpayment.SqlUpdate(sqlconn, sqlloanpayment.LoanPaymentId.Data);
	}
	else if (sqlloanpayment.TransactionId.Data < 0)
		System.Windows.Forms.MessageBox.Show( "The Loan Payment Transaction ID number is Less than 0, call SybeTro Support 555-0100");
	else if (sqlloanpayment.TransactionId.Data > 0) {
		sqltransaction.AccountId.Data          = sqlloanpayment.PaymentAccountId.Data;
		sqltransaction.CheckNumber.Text        = sqlloanpayment.CheckNumber.Text;
		sqltransaction.Date.Data 					= sqlloanpayment.Date.Data;
		sqltransaction.Memo.Text					= sqlloanpayment.Description.Text;
		sqltransaction.PaymentAmount.Data 		= sqlloanpayment.AmountTotal.Data;
		sqltransaction.TransactionTypeId.Data 	= sqlloanpayment.TransactionTypeId.Data;

		sqltransaction.SqlUpdate(sqlconn, sqlloanpayment.TransactionId.Data);
	}
	else {
	}

	// The flag is cleared on every path past the first check, including the path that shows the
	// message for a negative id.
	FlgBeingProcessed=false;
}//»

}//class
}//namespace
