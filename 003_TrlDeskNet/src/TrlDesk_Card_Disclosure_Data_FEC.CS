using System;
using System.Data;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;

using System.Web.Security;

using SqlCmd = System.Data.SqlClient.SqlCommand;
using TrlCore;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using static TrlCore.TrlCore_SqlTable_Contribution;
using static TrlCore.TrlCore_SqlTable_TransferIn;
using static TrlCore.TrlCore_SqlTable_AccountTransfer;
using static TrlCore.TrlCore_SqlTable_Expenditure;
using static TrlCore.TrlCore_SqlTable_Invoice;
using static TrlCore.TrlCore_SqlTable_Loan;
using static TrlCore.TrlCore_SqlTable_LoanGuarantee;
using static TrlCore.TrlCore_SqlTable_Receipt;
using static TrlCore.TrlCore_SqlTable_TransferOut;

namespace TrlDeskNet
{
	public partial class TrlDesk_Card_Disclosure_Data_FEC
	{
		public bool PerformanceMode { get; set; } = true;

		public TrlCore_Context context { get; set; }
		public FecGlobal FecGlobal { get; set; }
		public DateTime dtBeginCycle { get { return FecGlobal.dtBeginCycle; } set { FecGlobal.dtBeginCycle = value; } }
		public DateTime dtBeginPeriod { get { return FecGlobal.dtBeginPeriod; } set { FecGlobal.dtBeginPeriod = value; } }
		public DateTime dtEndingPeriod { get { return FecGlobal.dtEndingPeriod; } set { FecGlobal.dtEndingPeriod = value; } }
		public DateTime dtGeneralElection { get { return FecGlobal.dtGeneralElection; } set { FecGlobal.dtGeneralElection = value; } }
		public DataView ContributionsByPartnerCtrId { get { return FecGlobal.ContributionsByPartnerCtrId; } set { FecGlobal.ContributionsByPartnerCtrId = value; } }
		public DataView ContributionsByContactId { get { return FecGlobal.ContributionsByContactId; } set { FecGlobal.ContributionsByContactId = value; } }
		public DataView ContributionsByTransferInId { get { return FecGlobal.ContributionsByTransferInId; } set { FecGlobal.ContributionsByTransferInId = value; } }
		public TrlCore_SqlTable_Account sqlaccount { get { return FecGlobal.sqlaccount; } set { FecGlobal.sqlaccount = value; } }
		public TrlCore_SqlTable_AccountTransfer sqlaccounttransfer { get { return FecGlobal.sqlaccounttransfer; } set { FecGlobal.sqlaccounttransfer = value; } }
		public TrlCore_SqlTable_Candidate sqlcandidate { get { return FecGlobal.sqlcandidate; } set { FecGlobal.sqlcandidate = value; } }
		public TrlCore_SqlTable_CommitteeRelated sqlcommitteerelated { get { return FecGlobal.sqlcommitteerelated; } set { FecGlobal.sqlcommitteerelated = value; } }
		public TrlCore_SqlTable_Contribution sqlcontribution { get { return FecGlobal.sqlcontribution; } set { FecGlobal.sqlcontribution = value; } }
		public TrlCore_SqlTable_Contribution sqlcontributionNonMon { get { return FecGlobal.sqlcontributionNonMon; } set { FecGlobal.sqlcontributionNonMon = value; } }
		public TrlCore_SqlTable_ContributionRefund sqlcontributionrefund { get { return FecGlobal.sqlcontributionrefund; } set { FecGlobal.sqlcontributionrefund = value; } }
		public TrlCore_SqlTable_Election sqlelection { get { return FecGlobal.sqlelection; } set { FecGlobal.sqlelection = value; } }
		public TrlCore_SqlTable_Election sqlelectionLoad { get { return FecGlobal.sqlelectionLoad; } set { FecGlobal.sqlelectionLoad = value; } }
		public TrlCore_SqlTable_Expenditure sqlexpenditure { get { return FecGlobal.sqlexpenditure; } set { FecGlobal.sqlexpenditure = value; } }
		public TrlCore_SqlTable_Expenditure sqlexpenditure2 { get { return FecGlobal.sqlexpenditure2; } set { FecGlobal.sqlexpenditure2 = value; } }
		public TrlCore_SqlTable_ExpenditureRefund sqlexpenditurerefund { get { return FecGlobal.sqlexpenditurerefund; } set { FecGlobal.sqlexpenditurerefund = value; } }		
		public TrlCore_SqlTable_Invoice sqlinvoicefor { get { return FecGlobal.sqlinvoicefor; } set { FecGlobal.sqlinvoicefor = value; } }
		public TrlCore_SqlTable_Lender sqllender { get { return FecGlobal.sqllender; } set { FecGlobal.sqllender = value; } }
		public TrlCore_SqlTable_Loan sqlloan { get { return FecGlobal.sqlloan; } set { FecGlobal.sqlloan = value; } }
		public TrlCore_SqlTable_LoanGuarantee sqlloanguarantee { get { return FecGlobal.sqlloanguarantee; } set { FecGlobal.sqlloanguarantee = value; } }
		public TrlCore_SqlTable_LoanPayment sqlloanpayment { get { return FecGlobal.sqlloanpayment; } set { FecGlobal.sqlloanpayment = value; } }
		public TrlCore_SqlTable_Receipt sqlreceipt { get { return FecGlobal.sqlreceipt; } set { FecGlobal.sqlreceipt = value; } }
		public TrlCore_SqlTable_TransferIn sqltransferin { get { return FecGlobal.sqltransferin; } set { FecGlobal.sqltransferin = value; } }
		public TrlCore_SqlTable_TransferOut sqltransferout { get { return FecGlobal.sqltransferout; } set { FecGlobal.sqltransferout = value; } }
		public TrlDesk_Compact_Disclosure_FEC formCompact;

		public TrlDesk_Card_Disclosure_Data_FEC( TrlCore_Context context, TrlDesk_Compact_Disclosure_FEC formCompact ) {
			this.context = context;
			this.formCompact = formCompact;
			this.FecGlobal = new FecGlobal(context);

			dtBeginPeriod = ExtCore_Util.GetDateAtStart(context, formCompact.dtbeginning);
			context.global.datetimePeriodStart = dtBeginPeriod;

			dtEndingPeriod = ExtCore_Util.GetDateAtEnd( context, formCompact.dtendvalue );
			context.global.datetimePeriodEnd = dtEndingPeriod;
			dtBeginCycle = ExtCore_Util.GetDateAtStart( context, formCompact.dtcyclestart );

			System.Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " - dates dtbegin period:" + dtBeginPeriod.ToString());
			System.Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " - dates dtendignperiod period:" + dtEndingPeriod.ToString());
			System.Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " - dates formCompact.dtcyclestart:" + formCompact.dtcyclestart.ToString());
			System.Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " - dates dtbegincycle period:" + dtBeginCycle.ToString());

			Initialize();
		}

		
		public TrlDesk_Card_Disclosure_Data_FEC( TrlCore_Context context, TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport ) {
			this.context = context;
			this.FecGlobal = new FecGlobal(context);


			dtBeginPeriod = DateTime.Parse(sqlfecdisclosurereport.PeriodStartDate.Data.ToString("MM/dd/yyyy 00:00:00"));
			dtEndingPeriod = DateTime.Parse(sqlfecdisclosurereport.PeriodEndDate.Data.ToString("MM/dd/yyyy 23:59:00"));

			GetSqlElection(null, sqlfecdisclosurereport.ElectionId.Data);
			// CommitteeTypeId

			if (context.global.sqlcommitteeMaster.GetTypeID(sqlfecdisclosurereport.CommitteeId.Data) == 1)
			{
				dtBeginCycle = sqlelection.GetCycleStartDate_Read(sqlfecdisclosurereport.ElectionId.Data);
				dtBeginCycle = DateTime.Parse( dtBeginCycle.ToString("MM/dd/yyyy") + " 00:00:00" );
				System.Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " - dates dtbegincycle period:" + dtBeginCycle.ToString());
			}
			else
			{
				dtBeginCycle = DateTime.Parse("01/01/" + dtEndingPeriod.ToString("yyyy") + " 00:00:00" );
				System.Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " - dates dtbegincycle period:" + dtBeginCycle.ToString());
			}

			System.Console.WriteLine("dates dtbegin period:" + dtBeginPeriod.ToString());
			System.Console.WriteLine("dates dtendignperiod period:" + dtEndingPeriod.ToString());
			System.Console.WriteLine("dates dtbegincycle period:" + dtBeginCycle.ToString());
		}

//
// Sections
//
		public void Form1(ExtCore_SqlConn sqlconn) {
			GetSqlElection(sqlconn);
			GetSqlElectionLoad(sqlconn);
			GetSqlBankAccounts(sqlconn);
			GetSqlCommitteeRelated(sqlconn);
		}

		public void Form2(ExtCore_SqlConn sqlconn) {
			GetSqlElection(sqlconn);
			GetSqlElectionLoad(sqlconn);
			GetSqlCommitteeRelated(sqlconn);
		}
		public void Form3(ExtCore_SqlConn sqlconn) {
			ExtDesk_Compact_Progress formCompact = new ExtDesk_Compact_Progress(context, null, 25);
			formCompact.Launch();
			try {
				formCompact.Step("Loading Bank information...");
				GetSqlBankAccounts(sqlconn);
				formCompact.Step("Loading Election information...");
				GetSqlElection(sqlconn);
				GetSqlElectionLoad(sqlconn);
				formCompact.Step("Loading Other Candidates information...");
				GetSqlCandidateX(sqlconn);
				formCompact.Step("Loading Contribution information...");
				GetSqlContribution(sqlconn);
				formCompact.Step("Loading Contribution Refund information...");
				GetSqlContributionRefund(sqlconn);
				formCompact.Step("Loading Transfer In information...");
				GetSqlTransferIn(sqlconn);
				formCompact.Step("Loading Expenditures information...");
				GetSqlExpenditures(sqlconn);
				formCompact.Step("Loading Expenditure Refunds information...");
				GetSqlExpenditureRefund(sqlconn);
				formCompact.Step("Loading Loans information...");
				GetSqlLoans(sqlconn);
				formCompact.Step("Loading Lenaders information...");
				GetSqlLenders(sqlconn);
				formCompact.Step("Loading Guarantees information...");
				GetSqlGuarantees(sqlconn);
				formCompact.Step("Loading Loan Payments information...");
				GetSqlLoanPayments(sqlconn);
				formCompact.Step("Loading Receipts information...");
				GetSqlReceipts(sqlconn);
				formCompact.Step("Loading Invoices information...");
				GetSqlInvoices(sqlconn);
				formCompact.Step("Loading Invoice Expenditures information...");
				GetSqlInvoiceExpenditures(sqlconn);
				formCompact.Step("Loading Transfer Out information...");
				GetSqlTransferOut(sqlconn);
				formCompact.Step("Loading Contributions Non Monetary information...");
				GetSqlContributionNonMonetary(sqlconn);
				formCompact.Step("Loading Account Transfers information...");
				GetSqlAccountTransfers(sqlconn);
			} finally {
				formCompact.Close();
			}
		}

		public void Form3L(ExtCore_SqlConn sqlconn)
		{
			ExtDesk_Compact_Progress formCompact = new ExtDesk_Compact_Progress( context, null, 3 );
			formCompact.Launch();
			try {
				formCompact.Step("Loading Contribution information...");
				GetSqlBundledContributions(sqlconn);
				formCompact.Step("Loading Contribution Refund information...");
				GetSqlBundledContributionRefunds(sqlconn);
			} finally {
				formCompact.Close();
			}
		}


		public void Form3S(ExtCore_SqlConn sqlconn) {
			GetSqlBankAccounts(sqlconn);
			GetSqlElection(sqlconn);
			GetSqlElectionLoad(sqlconn);
			GetSqlCandidateX(sqlconn);
			GetSqlContribution(sqlconn);
			GetSqlContributionRefund(sqlconn);
			GetSqlTransferIn(sqlconn);
			GetSqlExpenditures(sqlconn);
			GetSqlExpenditureRefund(sqlconn);
			GetSqlLoans(sqlconn);
			GetSqlLenders(sqlconn);
			GetSqlGuarantees(sqlconn);
			GetSqlLoanPayments(sqlconn);
			GetSqlReceipts(sqlconn);
			GetSqlInvoices(sqlconn);
			GetSqlInvoiceExpenditures(sqlconn);
			GetSqlTransferOut(sqlconn);
			GetSqlContributionNonMonetary(sqlconn);
			GetSqlAccountTransfers(sqlconn);
		}

		public void Form6(ExtCore_SqlConn sqlconn) {
			GetSqlElection(sqlconn);
			GetSqlElectionLoad(sqlconn);
			GetSqlContribution(sqlconn, dtBeginPeriod, dtEndingPeriod);
			GetSqlTransferIn(sqlconn);
			GetSqlLoansF6(sqlconn);
			GetSqlGuarantees(sqlconn);
			GetSqlLenders(sqlconn);
			GetSqlGuarantees(sqlconn);
			GetSqlCandidateX(sqlconn);
		}

		public void Form8(ExtCore_SqlConn sqlconn) {
			GetSqlCandidateX(sqlconn);
			GetSqlContribution(sqlconn);
			GetSqlContributionRefund(sqlconn);
			GetSqlTransferIn(sqlconn);
			GetSqlExpenditures(sqlconn);
			GetSqlExpenditureRefund(sqlconn);
			GetSqlLoans(sqlconn);
			GetSqlLenders(sqlconn);
			GetSqlGuarantees(sqlconn);
			GetSqlLoanPayments(sqlconn);
			GetSqlReceipts(sqlconn);
			GetSqlInvoicesF8(sqlconn);
			GetSqlInvoiceExpenditures(sqlconn);
			GetSqlTransferOut(sqlconn);
			GetSqlContributionNonMonetary(sqlconn);
			GetSqlAccountTransfers(sqlconn);
		}

		public void Form99(ExtCore_SqlConn sqlconn) {
		}

		public void GetSqlAccountTransfers(ExtCore_SqlConn sqlconn) {
			sqlaccounttransfer = new TrlCore_SqlTable_AccountTransfer( context, true );
			sqlaccounttransfer.AltWhereDateRange( sqlaccounttransfer.Date, dtBeginCycle, dtEndingPeriod );
			sqlaccounttransfer.strOrder = "CL011602,CL011593";
			sqlaccounttransfer.SqlLoad(sqlconn);
		}

		public void GetSqlBankAccounts( ExtCore_SqlConn sqlconn ) {
			sqlaccount = new TrlCore_SqlTable_Account(context);
			sqlaccount.JoinOuter_ZipCodeAccount();
			sqlaccount.JoinOuter_ZipCodeBank();
			sqlaccount.Join_AccountType();
			sqlaccount.SelectColumn(sqlaccount.ABANumber);
			sqlaccount.SelectColumn(sqlaccount.AccountBalance);
			sqlaccount.SelectColumn(sqlaccount.AccountCity);
			sqlaccount.SelectColumn(sqlaccount.AccountFecTypeId);
			sqlaccount.SelectColumn(sqlaccount.AccountId);
			sqlaccount.SelectColumn(sqlaccount.AccountName);
			sqlaccount.SelectColumn(sqlaccount.AccountNumber);
			sqlaccount.SelectColumn(sqlaccount.AccountState);
			sqlaccount.SelectColumn(sqlaccount.AccountStreet);
			sqlaccount.SelectColumn(sqlaccount.AccountStreet2);
			sqlaccount.SelectColumn(sqlaccount.AccountTypeId);
			sqlaccount.SelectColumn(sqlaccount.AccountZipCode);
			sqlaccount.SelectColumn(sqlaccount.BankCity);
			sqlaccount.SelectColumn(sqlaccount.BankName);
			sqlaccount.SelectColumn(sqlaccount.BankState);
			sqlaccount.SelectColumn(sqlaccount.BankStreet);
			sqlaccount.SelectColumn(sqlaccount.BankStreet2);
			sqlaccount.SelectColumn(sqlaccount.BankZipCode);
			sqlaccount.SelectColumn(sqlaccount.ContactName);
			sqlaccount.SelectColumn(sqlaccount.FaxNumber);
			sqlaccount.SelectColumn(sqlaccount.LastBankStatementBalance);
			sqlaccount.SelectColumn(sqlaccount.LastBankStatementDate);
			sqlaccount.SelectColumn(sqlaccount.NonFederalAccountFlag);
			sqlaccount.SelectColumn(sqlaccount.Notes);
			sqlaccount.SelectColumn(sqlaccount.PayeeId);
			sqlaccount.SelectColumn(sqlaccount.PayerId);
			sqlaccount.SelectColumn(sqlaccount.PhoneNumber);
			sqlaccount.SelectColumn(sqlaccount.PresidentialAuthDate);
			sqlaccount.SelectColumn(sqlaccount.StartingBalance);
			sqlaccount.SelectColumn(sqlaccount.StartingBalanceDate);
			sqlaccount.SelectColumn(sqlaccount.StartingCheckNumber);
			sqlaccount.SelectColumn(sqlaccount.TransactionId);
			sqlaccount.SelectColumn(sqlaccount.WebSite);
			sqlaccount.SelectColumn(sqlaccount.sqlzipcode_Account.City);
			sqlaccount.SelectColumn(sqlaccount.sqlzipcode_Account.State);
			sqlaccount.SelectColumn(sqlaccount.sqlzipcode_Bank.City);
			sqlaccount.SelectColumn(sqlaccount.sqlzipcode_Bank.State);
			sqlaccount.SelectColumn(sqlaccount.sqlAccountType.CreditCard);

			sqlaccount.AltWhere(sqlaccount.CommitteeId, "=", context.global.sqlcommitteeMaster.CommitteeId.Data);
			sqlaccount.AltWhereAnd(sqlaccount.Inactive, "=", false);
			sqlaccount.AltWhereAnd(sqlaccount.sqlAccountType.CreditCard, "=", false);
			sqlaccount.AltWhereAnd(sqlaccount.AccountFecTypeId, "=", 1);
			sqlaccount.strOrder = sqlaccount.AccountId.SqlColName;

			sqlaccount.SqlLoad(sqlconn);
		}
	}
}
