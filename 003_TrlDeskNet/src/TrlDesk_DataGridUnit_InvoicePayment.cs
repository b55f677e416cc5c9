/*
 * Shows the payments recorded against one invoice as rows of an expenditure table joined to the
 * memo payee, the payment method and the paying account. Callers set sqlinvoiceowner,
 * sqlpayeeowner and Cardinvoice, then call Prepare, which builds the table, the columns and the
 * summary row. New and existing payments are edited in a modal payment card whose created, updated
 * and deleted callbacks change the grid's local rows in place and then raise this grid's own
 * events with sqlexpenditure. Refresh instead reloads every payment of the owner invoice through a
 * modal loader.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
	public class TrlDesk_DataGridUnit_InvoicePayment: TrlDesk_DataGridUnit
	{
	/// <summary>
	/// Invoice card that owns this grid: ActionNew refuses to run while it has unsaved changes, and
	/// OpenExisting uses it as the owner of the payment card.
	/// </summary>
	public TrlDesk_Card_Invoice Cardinvoice;
	/// <summary>
	/// Grid's own table, created once by Prepare_CreateTable; the callbacks compare the incoming
	/// table with it and throw if they are the same instance.
	/// </summary>
	public TrlCore_SqlTable_Expenditure sqlexpenditure;

	/// <summary>
	/// Both owners must be set before Prepare, which throws if either is null; they are handed to
	/// every payment card this grid opens.
	/// </summary>
	public TrlCore_SqlTable_Invoice sqlinvoiceowner;
	public TrlCore_SqlTable_Payee sqlpayeeowner;

	/// <summary>
	/// Export follows the global setting, and every other toolbar, summary and selection option is
	/// switched on before PrepareBase runs.
	/// </summary>
	public TrlDesk_DataGridUnit_InvoicePayment( TrlCore_Context context ): 
		base( context )
		{
		AllowFormatSave=true;
		AllowFormatDefault=true;
		ShowToolStrip=true;
		ShowNewButton=true;
		ShowRefreshButton=true;
		ShowSortFilterFormatButtons=true;
		ShowIncludeColumn=true;
		AllowExport=context.global.AllowExport;
		ShowSummary=true;
		MultiSelect=true;

		PrepareBase();
		}

	public override void ActionNew()
        {
        // A payment can be added only when the invoice has no unsaved edits and at least one bank
        // account exists; otherwise an error is shown and no card opens.
        if( Cardinvoice.IsUpdated()) 
            {
			ExtDesk_Util.DisplayError(this, "Please save invoice before creating a payment record." );
			return;
            }
        if( context.global.sqlaccount.dtable.Rows.Count == 0 )
            {
			ExtDesk_Util.DisplayError( "No bank accounts were found to pay an invoice. Goto \"Bank account maintenance\" to create a new account." );
			return;
            }
		TrlDesk_Card_InvoicePayment cardinvoicepayment = new TrlDesk_Card_InvoicePayment(context, panelformOwner );
		ExtCore_Console.WriteLine( context, ExtCore_Debug.GetSourceLoc() + " sqlinvoiceOwner.sqlpayee.companyname=" + sqlinvoiceowner.sqlpayee.CompanyName.Text );
		// RecordID 0 is passed for a new payment, while OpenExisting passes the id of the clicked
		// row.
		cardinvoicepayment.RecordID = 0;
		cardinvoicepayment.sqlinvoiceowner = sqlinvoiceowner;
		cardinvoicepayment.sqlpayeeowner = sqlpayeeowner;
		// The callbacks are registered before the card is prepared and shown, so a save or delete
		// in the dialog updates this grid before LaunchAsModalDialog returns.
		cardinvoicepayment.RegisterRecordCreated( OnRecordCreated );
		cardinvoicepayment.RegisterRecordUpdated( OnRecordUpdated );
		cardinvoicepayment.RegisterRecordDeleted( OnRecordDeleted );
		cardinvoicepayment.AllowUpdate = true;
		cardinvoicepayment.Prepare();
		cardinvoicepayment.LaunchAsModalDialog();
		cardinvoicepayment.FreeResources();	// Only if launched as a modal dialog
        }

	public override void ActionRefresh()
		{
		// An invoice id of 0 leaves nothing to load, so the grid keeps its current rows and
		// caption.
		if( sqlinvoiceowner.InvoiceId.Data == 0 )
			return;
			
		// The table is cleared and its select list rebuilt before the loader fills it, with the
		// column check run before and after the rebuild.
		sqlexpenditure.SqlClear();
		sqlexpenditure.VerifyColumnsInSyncWithDescriptors();
		sqlexpenditure.SelectRebuild();
		sqlexpenditure.VerifyColumnsInSyncWithDescriptors();
		
		TrlDesk_Compact_LoadInvoicePayments loadinvoicepayments = new TrlDesk_Compact_LoadInvoicePayments(context, this);
		loadinvoicepayments.InvoiceId=sqlinvoiceowner.InvoiceId.Data;
		loadinvoicepayments.sqlexpenditure=sqlexpenditure;
		loadinvoicepayments.LaunchAsModalDialog();		// Show Modal with Errors
		loadinvoicepayments.FreeResources();			// Only if launched as a modal dialog
				
		SetAutoSizeRowsAsAppropriate();
		PrepareSummaryGrid_Refresh();
		SetCaptionText( "Invoice Payments" );
		}

	/// <summary>
	/// Copies the payment the card just saved into a fresh row of the grid's table, fills the
	/// display-only fields and splits the amount into the cash, charge or memo columns.
	/// </summary>
	public void OnRecordCreated( ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm )
		{
		TrlCore_SqlTable_Payee sqlpayee = context.global.sqlpayee;
		TrlCore_SqlTable_Account sqlaccounttemp;
		TrlCore_SqlTable_Expenditure sqlexpendituretemp;
		bool testflag = false;

		if( sqltable == sqlexpenditure )
			throw new ExtCore_Exception();
		sqlexpendituretemp= (TrlCore_SqlTable_Expenditure) sqltable;
		// SqlInitialize resets the fields first, so values from the previously current row do not
		// leak into the new row.
		sqlexpenditure.SqlInitialize();
		sqlexpenditure.CopySelectedIfDifferent( sqlexpendituretemp, false, ref testflag );
		sqlexpenditure.sqlpaymentmethod.Description.Text=TrlCore_SqlTable_PaymentMethodType.GetPaymentMethod( context, sqlexpenditure.PaymentMethodTypeId.Data );
	
		sqlaccounttemp = context.global.GetAccounts();
		sqlaccounttemp.FindRow( sqlexpenditure.PaymentAccountId.Data );
		if( sqlaccounttemp.drow == null )
			throw new ExtCore_Exception();
		sqlexpenditure.sqlAccount.CopySelected( sqlaccounttemp, true, false );
			
        // The account type is tested before the memo flag. For an Amount of 100: an account of
        // type 4 sets ChargeAmount and NonMemoAmount to 100; a memo payment on any other account
        // sets MemoAmount to 100 and the memo payee name; anything else sets CashAmount and
        // NonMemoAmount to 100.
        if( sqlaccounttemp.AccountTypeId.Data == 4 )
            {
            sqlexpenditure.FECMemoPayee.Text="";
            sqlexpenditure.ChargeAmount.Data = sqlexpenditure.Amount.Data;
            sqlexpenditure.NonMemoAmount.Data = sqlexpenditure.Amount.Data;
            }
        else if( sqlexpenditure.FECMemoFlag.Data )
            {
            sqlpayee.FindRow( sqlexpenditure.PayeeId.Data );
            if( sqlpayee.drow == null )
                throw new ExtCore_Exception();
            sqlexpenditure.FECMemoPayee.Text=sqlpayee.GetPayeeName();
            sqlexpenditure.MemoAmount.Data = sqlexpenditure.Amount.Data;
            }
        else
            {
            sqlexpenditure.FECMemoPayee.Text="";
            sqlexpenditure.CashAmount.Data = sqlexpenditure.Amount.Data;
            sqlexpenditure.NonMemoAmount.Data = sqlexpenditure.Amount.Data;
            }

		sqlexpenditure.Include.Data = true;

		// The new row is placed by payment date, and the index it returns is used to select that
		// row.
		int intRow = sqlexpenditure.CreateDataRow_DateSequence();
		
		PositionRow( intRow );
		PrepareSummaryGrid_Refresh();
		// Listeners of this grid receive the grid's own table and a null third argument, not the
		// card's table.
		if( EventHandler_RecordCreated != null )
		    EventHandler_RecordCreated( sqlconn, sqlexpenditure, null );
		}

	public void OnRecordDeleted( ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm )
		{
		if( sqltable == sqlexpenditure )
			throw new ExtCore_Exception();
		// Removes whichever row is current, so the deleted payment must be the selected row when
		// the card reports the deletion.
		sqlexpenditure.RemoveCurrentDataRow();
		PrepareSummaryGrid_Refresh();
		if( EventHandler_RecordDeleted != null )
		    EventHandler_RecordDeleted( sqlconn, sqlexpenditure, null );
		}

	/// <summary>
	/// Applies the card's edits to the current row. Unlike the create path, every amount column
	/// that does not apply is set to zero, so a payment moved between buckets keeps no stale
	/// amount; for example, a cash payment of 50 changed to a memo payment ends with MemoAmount 50
	/// and CashAmount and NonMemoAmount 0.
	/// </summary>
	public void OnRecordUpdated( ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm )
		{
		TrlCore_SqlTable_Payee sqlpayee = context.global.sqlpayee;
		TrlCore_SqlTable_Account sqlaccounttemp;

		bool anyflag=false;

		if( sqltable == sqlexpenditure )
			throw new ExtCore_Exception();

		sqlexpenditure.CopySelectedIfDifferent( sqltable, true, ref anyflag );
		sqlexpenditure.sqlpaymentmethod.Description.Text=TrlCore_SqlTable_PaymentMethodType.GetPaymentMethod( context, sqlexpenditure.PaymentMethodTypeId.Data );

		sqlaccounttemp = context.global.GetAccounts();
		// The paying account must exist in the global account list; a missing account id throws
		// instead of leaving the account columns stale.
		sqlaccounttemp.FindRow( sqlexpenditure.PaymentAccountId.Data );
		if( sqlaccounttemp.drow == null )
			throw new ExtCore_Exception();
		sqlexpenditure.sqlAccount.CopySelectedIfDifferent( sqlaccounttemp, true, ref anyflag );

		if( sqlaccounttemp.AccountTypeId.Data == 4 )
			{
			sqlexpenditure.FECMemoPayee.Text="";
			sqlexpenditure.ChargeAmount.AssignIfDifferent( sqlexpenditure.Amount.Data );
			sqlexpenditure.NonMemoAmount.AssignIfDifferent( sqlexpenditure.Amount.Data );
			sqlexpenditure.CashAmount.AssignIfDifferent( Decimal.Zero );
			sqlexpenditure.MemoAmount.AssignIfDifferent( Decimal.Zero );
			}
		else if( sqlexpenditure.FECMemoFlag.Data )
			{
			sqlpayee.FindRow( sqlexpenditure.PayeeId.Data );
			if( sqlpayee.drow == null )
				throw new ExtCore_Exception();
			sqlexpenditure.FECMemoPayee.Text=sqlpayee.GetPayeeName();
			sqlexpenditure.MemoAmount.AssignIfDifferent( sqlexpenditure.Amount );
			sqlexpenditure.ChargeAmount.AssignIfDifferent( Decimal.Zero );
			sqlexpenditure.NonMemoAmount.AssignIfDifferent( Decimal.Zero );
			sqlexpenditure.CashAmount.AssignIfDifferent( Decimal.Zero );
			}
		else
			{
			sqlexpenditure.FECMemoPayee.Text="";
			sqlexpenditure.CashAmount.AssignIfDifferent( sqlexpenditure.Amount );
			sqlexpenditure.NonMemoAmount.AssignIfDifferent( sqlexpenditure.Amount.Data );
			sqlexpenditure.ChargeAmount.AssignIfDifferent( Decimal.Zero );
			sqlexpenditure.MemoAmount.AssignIfDifferent( Decimal.Zero );
			}

		// Writes the changed fields back into the current data row before the summary totals are
		// recomputed.
		sqlexpenditure.SetData();
		PrepareSummaryGrid_Refresh();
		if( EventHandler_RecordUpdated != null )
		    EventHandler_RecordUpdated( sqlconn, sqlexpenditure, null );
		}

	/// <summary>
	/// Runs when a Payment ID link is clicked and opens that payment in a modal card owned by the
	/// invoice card.
	/// </summary>
	public void OpenExisting( int intRow, int intId )
		{
		TrlDesk_Card_InvoicePayment cardinvoicepayment = new TrlDesk_Card_InvoicePayment(context, Cardinvoice );
		cardinvoicepayment.RecordID = intId;
		cardinvoicepayment.RegisterRecordCreated( OnRecordCreated );
		cardinvoicepayment.RegisterRecordUpdated( OnRecordUpdated );
		cardinvoicepayment.RegisterRecordDeleted( OnRecordDeleted );
		cardinvoicepayment.AllowUpdate = true;
		
		cardinvoicepayment.sqlinvoiceowner=sqlinvoiceowner;
		cardinvoicepayment.sqlpayeeowner=sqlpayeeowner;

		cardinvoicepayment.LaunchAsModalDialog();		// Show Modal with Errors
		cardinvoicepayment.FreeResources();			// Only if launched as a modal dialog
		}

	public void Prepare()
		{
		if( sqlpayeeowner == null )
			throw new ExtCore_Exception();
		if( sqlinvoiceowner == null ) 
			throw new ExtCore_Exception();

		// Loads the global payee list that the created and updated callbacks search when a payment
		// is flagged as a memo.
		context.global.GetPayees();

		// The table must exist before Prepare_Format, because the column and select setup read its
		// fields.
		Prepare_CreateTable();
		Prepare_Format( sqlexpenditure );

		CaptionText="Invoice Payments" ;
		
		PrepareSummaryGrid();

		PrepareHandlers();

		if( sqlinvoiceowner == null ) 
			toolstripbuttonNew.Enabled = false;
		}
		
	/// <summary>
	/// A second call throws, since the callbacks and columns are tied to the first instance; the
	/// joins supply the memo payee name, the payment method description and the account type.
	/// </summary>
	public override ExtCore_SqlTable Prepare_CreateTable()
	    {
		if( sqlexpenditure != null )
			throw new ExtCore_Exception( "redundant Prepare Table request" );
		sqlexpenditure = new TrlCore_SqlTable_Expenditure(context);
		sqlexpenditure.Join_MemoPayee();
		sqlexpenditure.JoinOuter_PaymentMethod();
		sqlexpenditure.Join_Account();
		sqlexpenditure.SetOwner(panelformOwner);
		return sqlexpenditure;
	    }
	
	public override void Prepare_SystemFormat()
	    {
		DeleteAllColumns();

		CreateIncludeColumn();
		// The Payment ID column is a link whose click calls OpenExisting with the row and its
		// expenditure id.
		CreateLinkColumn( sqlexpenditure.ExpenditureId, "Payment ID", 50, OpenExisting );
		CreateTextBoxColumn_Date( sqlexpenditure.ExpenditureDate, "Payment Date" );
		// The Payment Amount column shows NonMemoAmount, so memo payments do not add to its total;
		// each ActivateSummary_Total call comes right after the amount column it totals.
		CreateTextBoxColumn_Format2( sqlexpenditure.NonMemoAmount, "Payment Amount", 70 );
		ActivateSummary_Total();
		
		CreateTextBoxColumn( sqlexpenditure.sqlpaymentmethod.Description, "Payment Method", 65 );
		CreateTextBoxColumn( sqlexpenditure.CheckNumber, "Check Number", 60 );
		CreateCheckBoxColumn( sqlexpenditure.FECMemoFlag, "FEC Memo", 50 );
		CreateTextBoxColumn_Format2( sqlexpenditure.MemoAmount, "Memo Amount", 70 );
		ActivateSummary_Total();
		
		// Freeze is called after the Memo Amount column and before the two 200-wide text columns.
		Freeze();
		CreateTextBoxColumn( sqlexpenditure.Description, "Description", 200 );
		CreateTextBoxColumn( sqlexpenditure.FECMemoPayee, "Memo Payee Name", 200 );
		}

	/// <summary>
	/// Selects the columns the grid does not display as well, because OnRecordCreated and
	/// OnRecordUpdated read Amount, the four amount buckets, PaymentAccountId, PaymentMethodTypeId,
	/// PayeeId and the account type from each row.
	/// </summary>
	public override void Prepare_SystemSelect()
	    {
		sqlexpenditure.SelectColumn( sqlexpenditure.Include );
		sqlexpenditure.SelectColumn( sqlexpenditure.ExpenditureId );
		sqlexpenditure.SelectColumn( sqlexpenditure.CreditCardExpenditureInvoiceId );
		sqlexpenditure.SelectColumn( sqlexpenditure.ExpenditureDate );

		sqlexpenditure.SelectColumn( sqlexpenditure.Amount ); 
		sqlexpenditure.SelectColumn( sqlexpenditure.CashAmount ); 
		sqlexpenditure.SelectColumn( sqlexpenditure.ChargeAmount ); 
		sqlexpenditure.SelectColumn( sqlexpenditure.NonMemoAmount ); 
		sqlexpenditure.SelectColumn( sqlexpenditure.MemoAmount ); 

		sqlexpenditure.SelectColumn( sqlexpenditure.PaymentAccountId ); 
		sqlexpenditure.SelectColumn( sqlexpenditure.PaymentMethodTypeId );

		sqlexpenditure.SelectColumn( sqlexpenditure.sqlpaymentmethod.Description );
		sqlexpenditure.SelectColumn( sqlexpenditure.CheckNumber );
		
		sqlexpenditure.SelectColumn( sqlexpenditure.Description );
		
		sqlexpenditure.SelectColumn( sqlexpenditure.FECMemoFlag );
		sqlexpenditure.SelectColumn( sqlexpenditure.FECMemoPayee );

		sqlexpenditure.SelectColumn( sqlexpenditure.PayeeId ); 
		
		sqlexpenditure.SelectColumn( sqlexpenditure.sqlAccount.AccountTypeId ); 
		}
	
	}
}
