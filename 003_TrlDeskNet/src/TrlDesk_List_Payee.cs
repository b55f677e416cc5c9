/*
 * Lists payees in an editable grid with yearly payment totals, loaded when the panel opens. It can
 * also import data, open a card for a new payee, or run a developer-only credit card setup. The
 * setup loads every payee flagged as a credit card. For each one, a dialog picks a statement day
 * and a paying account, and the payee's charges are split into monthly statement periods. For each
 * period that has unlinked charges, OnClickUpdateCredit_Period records an invoice, a payment
 * expenditure and a debit/credit pair of transactions. All of one payee's writes share a single
 * audit transaction, which is committed after the last month.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using ExtCore;

namespace TrlDeskNet
{
	public class TrlDesk_List_Payee : TrlDesk_Panel_List
	{
		/// <summary>
		/// Shared across every period call, and reset with SqlInitialize at the start of each one.
		/// </summary>
		TrlCore_SqlTable_Invoice sqlinvoice { get; set; }
		TrlCore_SqlTable_Payee sqlpayee { get; set; }

		public TrlDesk_List_Payee(TrlCore_Context context) : base(context)
		{
			this.sqlpayee = new TrlCore_SqlTable_Payee(context);
			this.sqlpayee.ShowProgressBarDuringLoad = true;
			// Mandatory
			this.LoadDataGridAtStartup = true;
			this.EnableMenuFile = true;
			this.EnableMenuFileInternal = true;
			this.ShowSummary_All = true;
			this.ShowIncludeColumn = true;
			this.AllowExport = context.global.AllowExport;
			this.AllowEdit = true;
			this.sqlpayee.JoinSearchTables();
			this.sqltable = this.sqlpayee;
			this.sqlinvoice = new TrlCore_SqlTable_Invoice( context, true );
			this.TreeNodeImage = ExtDesk_Icon.bank_outgoing16;
			this.LaunchTitle = "Payee List";
			this.LaunchProgressMessage = "Preparing payee list...";
		}

		public override void ActionImport()
		{
			// Import is allowed only when this list's table uses the primary database; otherwise
			// an ExtCore_Exception is thrown with a null argument.
			if( this.sqltable.sqldatabase != this.context.global.sqldatabasePrimary ) throw new ExtCore_Exception( null );
			ExtDesk_Panel_Form form = new TrlDesk_Compact_Import_MainLoadDialog( context, this );
			TrlDesk_Compact_Import_MainLoadDialog maindialog = (TrlDesk_Compact_Import_MainLoadDialog)form;
			maindialog.FlgAllowPayeeImports = true;
			maindialog.FlgAllowContactImports = false;
			form.LaunchAsModalDialog();
			form.FreeResources();
		}

		public override void ActionOpenNew()
		{
			ExtDesk_Panel_Card panelcard = (ExtDesk_Panel_Card)new TrlDesk_Card_Payee( context, this );
			// RecordID 0 is passed because the card is opened for a payee not yet stored.
			panelcard.RecordID = 0;
			panelcard.Prepare();
			panelcard.LaunchAsMDIForm();
		}

		public static void Launch(object sender, System.EventArgs eventargs)
		{
			TrlCore_Context context = (TrlCore_Context)ExtDesk_Object_ExtensionMethods.GetContext(sender);
			TrlDesk_List_Payee panel = new TrlDesk_List_Payee(context);
			panel.formCreator = (ExtDesk_Form)sender;
			panel.LaunchAsMDIForm(true);
		}

		public void OnClickUpdateCredit(object sender, System.EventArgs evArgs)
		{
			DataView view;
			string strFromDate;
			string strToDate;
			System.DateTime dtFrom;
			System.DateTime dtTo;
			string strWhere = "";
			int intDayOfMonth;
			int intAccountID;
			int tmpDayOfMonth;
			ExtCore_SqlConn sqlconn = null;
			// A local payee table, separate from the list's own sqlpayee, loads only payees whose
			// CreditCard flag is true. It is joined to their account so the account's FEC type can
			// be copied onto each invoice.
			TrlCore_SqlTable_Payee sqlpayee = new TrlCore_SqlTable_Payee( context );
			sqlpayee.JoinOuter_Account();
			sqlpayee.SelectColumn( sqlpayee.sqlaccount.AccountFecTypeId );
			sqlpayee.SelectColumn( sqlpayee.PayeeId );
			sqlpayee.SelectColumn( sqlpayee.AccountId );
			sqlpayee.SelectColumn( sqlpayee.CompanyName );
			// One expenditure table is reused for every payee; its filter on the payee's account
			// is set again inside the loop before each load.
			TrlCore_SqlTable_Expenditure sqlexpenditure = new TrlCore_SqlTable_Expenditure( context, true );
			sqlpayee.AltWhere( sqlpayee.CreditCard, "=", true );
			sqlpayee.SqlLoad();
			for( int x = 0; x < sqlpayee.dtable.Rows.Count; x++ )
			{
				sqlpayee.GetData( x );
				TrlDesk_Compact_CreditCard_Setup frm = new TrlDesk_Compact_CreditCard_Setup( context, this );
				frm.sqlpayee = sqlpayee;
				frm.LaunchAsModalDialog();
				try
				{
					// Cancelling on any payee ends the whole run: payees already handled stay
					// committed, and no completion message is shown.
					if( frm.DialogResult == DialogResult.Cancel )
					{
						MessageBox.Show( "Cancel Update Credit" );
						return;
					}
					MessageBox.Show( "Begin Update Credit" );
					// Opens the audit transaction on sqlconn; every insert and update for this
					// payee passes that connection until CommitAuditTran.
					sqlpayee.BeginAuditTran( ref sqlconn, 10966, sqlpayee.PayeeId.Data, "Credit Card Exp Update: " + sqlpayee.GetDescription() );
					// A day value of -1 is handled below as "last day of each month".
					intDayOfMonth = frm.ctlDay.GetId();
					intAccountID = frm.ctlAccount.GetId();
				}
				finally
				{
					// The dialog is freed even when the cancel path returns early.
					frm.FreeResources();
				}
				tmpDayOfMonth = intDayOfMonth;
				sqlexpenditure.AltWhere( sqlexpenditure.PaymentAccountId, "=", sqlpayee.AccountId.Data );
				sqlexpenditure.strOrder = sqlexpenditure.ExpenditureDate.SqlColName;
				// Charges are loaded through the open transaction's connection, ordered by date,
				// and filtered in memory per period through the view.
				sqlexpenditure.SqlLoad( sqlconn, true );
				view = new DataView( sqlexpenditure.dtable );
				// Starting one day before the loop's first month makes the first period begin on
				// the first day of that year.
				dtTo = new System.DateTime( 1989, 12, 31 );

				for( int intYear = 1990; intYear <= 2006; intYear++ )
				{
					for( int intMonth = 1; intMonth <= 12; intMonth++ )
					{
						// Each period runs from the day after the previous close to this month's
						// closing day. With a day of 15, a period runs from the 16th of the prior
						// month to the 15th. A day of 31 in a 30-day month closes on the 30th, so
						// the next period starts on the 1st.
						int intLastDayOfMonth = System.DateTime.DaysInMonth( intYear, intMonth );

						// The three branches differ only in the closing day: the last day of the
						// month for -1, the month's last day when the chosen day is past it,
						// otherwise the chosen day itself.
						if( intDayOfMonth == -1 )
						{
							tmpDayOfMonth = intLastDayOfMonth;
							dtFrom = dtTo;
							dtTo = new System.DateTime( intYear, intMonth, tmpDayOfMonth );
							dtFrom = dtFrom.AddDays( 1 );
						}
						else if( intLastDayOfMonth < intDayOfMonth )
						{
							tmpDayOfMonth = intLastDayOfMonth;
							dtFrom = dtTo;
							dtTo = new System.DateTime( intYear, intMonth, tmpDayOfMonth );
							dtFrom = dtFrom.AddDays( 1 );
						}
						else
						{
							tmpDayOfMonth = intDayOfMonth;
							dtFrom = dtTo;
							dtTo = new System.DateTime( intYear, intMonth, tmpDayOfMonth );
							dtFrom = dtFrom.AddDays( 1 );
						}

						// UseQ decides which overload of StringFromDateRange builds the filter,
						// either from the grid column name or from the column itself.
						if( context.UseQ )
							strWhere = ExtCore_SqlTable.StringFromDateRange( context, sqlexpenditure, sqlexpenditure.ExpenditureDate.SqlGridColName, dtFrom, dtTo );
						else
							strWhere = ExtCore_SqlTable.StringFromDateRange( context, sqlexpenditure.ExpenditureDate, dtFrom, dtTo );
						view.RowFilter = strWhere;
						// Called for every month; periods with no matching charges return at once
						// without writing anything.
						OnClickUpdateCredit_Period( sqlconn, view, sqlexpenditure, sqlpayee, dtTo, intAccountID );
					}
				}
				sqlpayee.CommitAuditTran( ref sqlconn );
			}
			ExtCore_Util.DisplayResult( this.context, this, "Operation complete." );
		}

		/// <summary>
		/// Must run inside an open audit transaction on sqlconn. The datetime argument is the
		/// period's closing date and becomes the invoice and payment date.
		/// </summary>
		public void OnClickUpdateCredit_Period(ExtCore_SqlConn sqlconn, DataView dataview, TrlCore_SqlTable_Expenditure sqlexpenditure, TrlCore_SqlTable_Payee sqlpayeeLookup, System.DateTime datetime, int intAccountID)
		{
			if( dataview.Count == 0 ) return;
			// The invoice is inserted first so its InvoiceId exists to stamp onto each charge; its
			// amounts are written afterwards by SqlUpdate.
			this.sqlinvoice.SqlInitialize();
			this.sqlinvoice.AccountFecTypeId.Data = sqlpayeeLookup.sqlaccount.AccountFecTypeId.Data;
			this.sqlinvoice.Balance.Data = 0M;
			this.sqlinvoice.CreditCardPayment.Data = true;
			this.sqlinvoice.InvoiceDate.Data = datetime;
			this.sqlinvoice.Description.Text = "Credit Card Payment detail below";
			this.sqlinvoice.Memo.Text = "Credit Card Payment detail below";
			this.sqlinvoice.Paid.Data = true;
			this.sqlinvoice.PayeeId.Data = sqlpayeeLookup.PayeeId.Data;
			this.sqlinvoice.ElectionId.Data = this.context.global.sqlcommitteeLogon.ElectionId.Data;
			this.sqlinvoice.SqlInsert( sqlconn );
			DataRowView drv;
			System.Data.DataRow datarow;
			decimal decSum = 0;
			for( int i = 0; i < dataview.Count; i++ )
			{
				drv = dataview[i];
				datarow = drv.Row;
				sqlexpenditure.GetData( datarow );
				// Charges already tied to an invoice are skipped, so running the setup again does
				// not count them twice. If every row is skipped, the invoice still stays with a
				// total of 0.
				if( sqlexpenditure.CreditCardExpenditureInvoiceId.Data > 0 )
				{
					// Already processed.
					continue;
				}
				sqlexpenditure.CreditCardExpenditure.Data = true;
				sqlexpenditure.CreditCardExpenditureInvoiceId.Data = sqlinvoice.InvoiceId.Data;
				decSum += sqlexpenditure.Amount.Data;
				sqlexpenditure.SqlUpdate( sqlconn, sqlexpenditure.ExpenditureId.Data );
			}
			this.sqlinvoice.ExpenditureTypeId.Data = 1;
			// Replaces the committee's ElectionId set above with that of the last row read from
			// the view.
			this.sqlinvoice.ElectionId.Data = sqlexpenditure.ElectionId.Data;
			this.sqlinvoice.FinalAmount.Data = decSum;
			// The category depends on whether the logged-on committee's FEC number equals this
			// literal; the leading zeros in 08 and 01 are plain decimal in C#.
			if( this.context.global.sqlcommitteeLogon.FECNumber.Text == "C00328070" )
				this.sqlinvoice.ExpenditureCategoryId.Data = 08; // Membership
			else
				this.sqlinvoice.ExpenditureCategoryId.Data = 01; // Gereral
			this.sqlinvoice.OriginalAmount.Data = decSum;
			sqlinvoice.SqlUpdate( sqlconn, sqlinvoice.InvoiceId.Data );

			// Payment expenditure that pays the invoice total from the account chosen in the
			// dialog. Its TransactionId is 0 until the debit transaction exists, and is filled in
			// at the end.
			TrlCore_SqlTable_Expenditure sqldeleteexpend = new TrlCore_SqlTable_Expenditure( context, true );
			sqldeleteexpend.SqlInitialize();

			sqldeleteexpend.Amount.Data = sqlinvoice.FinalAmount.Data;
			sqldeleteexpend.CreditCardPaymentExpenditure.Data = true;
			sqldeleteexpend.PaymentAccountId.Data = intAccountID;
			sqldeleteexpend.PaymentMethodTypeId.Data = 02;             // Check
			sqldeleteexpend.TransactionId.Data = 0;
			sqldeleteexpend.InvoiceId.Data = this.sqlinvoice.InvoiceId.Data;
			sqldeleteexpend.ExpenditureDate.Data = this.sqlinvoice.InvoiceDate.Data;
			sqldeleteexpend.Description.Text = "Credit Card Payment detail below";
			sqldeleteexpend.Memo.Text = "Credit Card Payment detail below";
			sqldeleteexpend.PayeeId.Data = this.sqlinvoice.PayeeId.Data;
			sqldeleteexpend.ElectionId.Data = this.sqlinvoice.ElectionId.Data;
			sqldeleteexpend.CheckNumber.Text = "Check#";
			sqldeleteexpend.SqlInsert( sqlconn );

			TrlCore_SqlTable_Account sqlaccount;
			// Debit side: PaymentAmount on the paying account, with the account's type and bank
			// name read first through the same connection.
			TrlCore_SqlTable_Transaction sqltransactionDebit = new TrlCore_SqlTable_Transaction( context, true );
			sqltransactionDebit.SqlInitialize();
			sqlaccount = new TrlCore_SqlTable_Account( this.context );
			sqlaccount.SelectColumn( sqlaccount.BankName );
			sqlaccount.SelectColumn( sqlaccount.AccountTypeId );
			sqlaccount.SqlRead( sqlconn, intAccountID );
			sqltransactionDebit.AccountId.Data = intAccountID;
			sqltransactionDebit.CheckNumber.Text = sqldeleteexpend.CheckNumber.Text;
			sqltransactionDebit.Date.Data = sqldeleteexpend.ExpenditureDate.Data;
			sqltransactionDebit.AccountFecTypeId.Data = sqlaccount.AccountTypeId.Data;
			sqltransactionDebit.Memo.Text = "Credit Card Paid by " + sqlaccount.BankName.Text;
			sqltransactionDebit.PaymentAmount.Data = sqldeleteexpend.Amount.Data;
			// The payment method value 02 set above also becomes the debit's transaction type.
			sqltransactionDebit.TransactionTypeId.Data = sqldeleteexpend.PaymentMethodTypeId.Data;
			sqltransactionDebit.SqlInsert( sqlconn );

			// Credit side: the same amount as a DepositAmount of type 3 on the payee's own
			// account, with a memo built from the debit memo.
			TrlCore_SqlTable_Transaction sqltransactionCredit = new TrlCore_SqlTable_Transaction( context, true );
			sqltransactionCredit.SqlInitialize();
			sqlaccount = new TrlCore_SqlTable_Account( this.context );
			sqlaccount.SelectColumn( sqlaccount.BankName );
			sqlaccount.SelectColumn( sqlaccount.AccountTypeId );
			sqlaccount.SqlRead( sqlconn, sqlpayeeLookup.AccountId.Data );
			sqltransactionCredit.CheckNumber.Text = sqldeleteexpend.CheckNumber.Text;
			sqltransactionCredit.TransactionTypeId.Data = 3;   // Credit
			sqltransactionCredit.AccountId.Data = sqlpayeeLookup.AccountId.Data;
			sqltransactionCredit.AccountFecTypeId.Data = sqlaccount.AccountTypeId.Data;
			sqltransactionCredit.Date.Data = sqldeleteexpend.ExpenditureDate.Data;
			sqltransactionCredit.DepositAmount.Data = sqldeleteexpend.Amount.Data;
			sqltransactionCredit.Memo.Text = "Off set " + sqltransactionDebit.Memo.Text;
			sqltransactionCredit.SqlInsert( sqlconn );

			// Both transaction ids are read after their inserts and written back onto the payment
			// expenditure, linking all three records.
			sqldeleteexpend.CreditCardTransactionId.Data = sqltransactionCredit.TransactionId.Data;
			sqldeleteexpend.TransactionId.Data = sqltransactionDebit.TransactionId.Data;
			sqldeleteexpend.SqlUpdate( sqlconn, sqldeleteexpend.ExpenditureId.Data );
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			this.sqlpayee.formOwner = base.formCreator;
			this.SetWindowTitle("Payee List");
			// Without financial update rights the New button is disabled, although ActionOpenNew
			// itself does no such check.
			if( !context.global.AllowUpdate_Financial ) this.DisableNewButton();
		}

		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}

		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
			// The Import item depends on AllowExport, and the internal credit card setup item
			// appears only for developers.
			if( this.context.global.AllowExport ) menufile.Add( "Import...", "Import new Expendtures (Payees, Invoices, and Payments)", ExtDesk_Icon.db_register16, new System.EventHandler( OnClickImport ) );
			if( this.context.global.Developer )
			{
				menufileinternalsi.Add( "[Internal] Setup Credit Card...", new System.EventHandler( OnClickUpdateCredit ) );
			}
		}

		public override void SetHeading()
		{
			this.DeleteAllColumns();
			this.CreateIncludeColumn();
			this.CreateLinkColumn( sqlpayee.PayeeId, "ID", 40 );
			this.CreateLinkColumn( sqlpayee.CompanyName, "Company Name", 200 );
			this.FreezeColumn();
			this.CreateTextBoxColumn(sqlpayee.CreditorTypeCode, "Code Type", 50);
			this.CreateLinkColumn(sqlpayee.LastName, "Last Name", 140);
			this.CreateLinkColumn(sqlpayee.FirstName, "First Name", 110);
			this.CreateTextBoxColumn(sqlpayee.Street, "Street", 150);
			this.CreateTextBoxColumn(sqlpayee.Street2, "Street2", 5);
			this.CreateTextBoxColumn(sqlpayee.City, "City", 100);
			this.CreateTextBoxColumn(sqlpayee.State, "State", 37);
			this.CreateTextBoxColumn(sqlpayee.ZipCode, "Zip Code", 75);
			this.CreateTextBoxColumn_Format2(sqlpayee.NonMemoExpendituresThisYear, "Payments This Year", 77);
			// Each ActivateSummary_Total follows the payment column it totals.
			this.ActivateSummary_Total();
			this.CreateTextBoxColumn_Format2(sqlpayee.NonMemoExpendituresLastYear, "Payments Last Year", 77);
			this.ActivateSummary_Total();
			this.CreateTextBoxColumn_Format2(sqlpayee.NonMemoExpendituresPriorYears, "Payments Prior Years", 77);
			this.ActivateSummary_Total();
		}

		public override void SetSqlSelect()
		{
			// Columns are added to sqlpayee directly; LastFirstCompany is loaded even though it
			// has no grid column.
			sqlpayee.SelectColumn(sqlpayee.Include);
			sqlpayee.SelectColumn(sqlpayee.PayeeId);
			sqlpayee.SelectColumn(sqlpayee.CompanyName);
			sqlpayee.SelectColumn(sqlpayee.CreditorTypeCode);
			sqlpayee.SelectColumn(sqlpayee.LastName);
			sqlpayee.SelectColumn(sqlpayee.FirstName);
			sqlpayee.SelectColumn(sqlpayee.Street);
			sqlpayee.SelectColumn(sqlpayee.Street2);
			sqlpayee.SelectColumn(sqlpayee.City);
			sqlpayee.SelectColumn(sqlpayee.State);
			sqlpayee.SelectColumn(sqlpayee.ZipCode);
			sqlpayee.SelectColumn(sqlpayee.NonMemoExpendituresThisYear);
			sqlpayee.SelectColumn(sqlpayee.NonMemoExpendituresLastYear);
			sqlpayee.SelectColumn(sqlpayee.NonMemoExpendituresPriorYears);
			sqlpayee.SelectColumn(sqlpayee.LastFirstCompany);
		}
	}
}
