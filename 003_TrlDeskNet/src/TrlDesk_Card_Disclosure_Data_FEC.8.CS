using System.Linq;
using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
    public partial class TrlDesk_Card_Disclosure_Data_FEC
    {

        public void GetSqlLoans(ExtCore_SqlConn sqlconn)
        {
            // Load all loans for this committee for the reporting period.  Filter all non "Loans"
            sqlloan = new TrlCore_SqlTable_Loan(context);
            sqlloan.datetimePeriodStart = dtBeginPeriod;

            sqlloan.datetimePeriodEnd = dtEndingPeriod;

            sqlloan.Join_Lender();
            sqlloan.JoinOuter_Election();
            sqlloan.sqllender.JoinOuter_ZipCode();

            // the select statement
            sqlloan.SelectColumn(sqlloan.AccountFecTypeId);
            sqlloan.SelectColumn(sqlloan.Amount);
            sqlloan.SelectColumn(sqlloan.Balance);
            sqlloan.SelectColumn(sqlloan.BankLoan);
            sqlloan.SelectColumn(sqlloan.CheckNumber);
            sqlloan.SelectColumn(sqlloan.Date);
            sqlloan.SelectColumn(sqlloan.DateDue);
            sqlloan.SelectColumn(sqlloan.DepositAccountId);
            sqlloan.SelectColumn(sqlloan.DepositDate);
            sqlloan.SelectColumn(sqlloan.Deposited);
            sqlloan.SelectColumn(sqlloan.DepositId);
            sqlloan.SelectColumn(sqlloan.Description);
            sqlloan.SelectColumn(sqlloan.ElectionId);
            sqlloan.SelectColumn(sqlloan.FECMemoFlag);
            sqlloan.SelectColumn(sqlloan.Guarantors);
            sqlloan.SelectColumn(sqlloan.IncludeInDeposit);
            sqlloan.SelectColumn(sqlloan.InsufficientFundsFlag);
            sqlloan.SelectColumn(sqlloan.InterestRate);
            sqlloan.SelectColumn(sqlloan.LenderId);
            sqlloan.SelectColumn(sqlloan.LineOfCredit);
            sqlloan.SelectColumn(sqlloan.LoanCollateralAccountId);
            sqlloan.SelectColumn(sqlloan.LoanCollateralFutureReceipts);
            sqlloan.SelectColumn(sqlloan.LoanCollateralFutureReceiptsDescr);
            sqlloan.SelectColumn(sqlloan.LoanCollateralFutureReceiptsValue);
            sqlloan.SelectColumn(sqlloan.LoanCollateralOther);
            sqlloan.SelectColumn(sqlloan.LoanCollateralPerfectedInterest);
            sqlloan.SelectColumn(sqlloan.LoanCollateralTraditional);
            sqlloan.SelectColumn(sqlloan.LoanCollateralTraditionalDescr);
            sqlloan.SelectColumn(sqlloan.LoanCollateralTraditionalValue);
            sqlloan.SelectColumn(sqlloan.LoanCollateralTypeId);
            sqlloan.SelectColumn(sqlloan.LoanId);
            sqlloan.SelectColumn(sqlloan.LoanRepaymentBasis);
            sqlloan.SelectColumn(sqlloan.MemoText);

            // ------------------------------------------------------------------- Add New BalanceAtPeriodStart
            sqlloan.SelectColumn(sqlloan.BalanceAtPeriodStart);
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("GetSqlLoans", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_Disclosure_Data_FEC.CS", 1681) + " - balanceatperiodstart.derivation = " + sqlloan.BalanceAtPeriodStart.Derivation);
            sqlloan.SelectColumn(sqlloan.BalanceAtPeriodEnd);
            // ------------------------------------------------------------------- End Add New BalanceAtPeriodStart
            sqlloan.SelectColumn(sqlloan.Paid);
            sqlloan.SelectColumn(sqlloan.PrincipalPaidThruPeriodEnd);
            sqlloan.SelectColumn(sqlloan.Reported);
            sqlloan.SelectColumn(sqlloan.Restructured);
            sqlloan.SelectColumn(sqlloan.RestructuredOriginalDate);
            sqlloan.SelectColumn(sqlloan.TransactionId);

            // election
            sqlloan.SelectColumn(sqlloan.sqlelection.ElectionName);

            // lender
            sqlloan.SelectColumn(sqlloan.sqllender.AuthTitle);
            sqlloan.SelectColumn(sqlloan.sqllender.BusFaxPhone);
            sqlloan.SelectColumn(sqlloan.sqllender.BusStreet);
            sqlloan.SelectColumn(sqlloan.sqllender.BusZipCode);
            sqlloan.SelectColumn(sqlloan.sqllender.CandidateFlag);
            sqlloan.SelectColumn(sqlloan.sqllender.City);
            sqlloan.SelectColumn(sqlloan.sqllender.State);
            sqlloan.SelectColumn(sqlloan.sqllender.CompanyName);
            sqlloan.SelectColumn(sqlloan.sqllender.CreditorTypeCode);
            sqlloan.SelectColumn(sqlloan.sqllender.Employer);
            sqlloan.SelectColumn(sqlloan.sqllender.EntityFilerId);
            sqlloan.SelectColumn(sqlloan.sqllender.EntityTypeCode);
            sqlloan.SelectColumn(sqlloan.sqllender.FaxPhone);
            sqlloan.SelectColumn(sqlloan.sqllender.FirstName);
            sqlloan.SelectColumn(sqlloan.sqllender.HomePhone);
            sqlloan.SelectColumn(sqlloan.sqllender.LastName);
            sqlloan.SelectColumn(sqlloan.sqllender.LenderId);
            sqlloan.SelectColumn(sqlloan.sqllender.Occupation);
            sqlloan.SelectColumn(sqlloan.sqllender.Street);
            sqlloan.SelectColumn(sqlloan.sqllender.Street2);
            sqlloan.SelectColumn(sqlloan.sqllender.WorkPhone);
            sqlloan.SelectColumn(sqlloan.sqllender.ZipCode);


            sqlloan.SelectColumn(sqlloan.sqllender.sqlzipcode.City);
            sqlloan.SelectColumn(sqlloan.sqllender.sqlzipcode.State);

            sqlloan.strOrder = "CL011624";              // TransactionId is a PIC

            sqlloan.AltWhereIn(sqlloan.AccountFecTypeId, 1, 0);                 // only Loans are wanted

            sqlloan.SqlLoad(sqlconn);

        }
        public void GetSqlLoansF6(ExtCore_SqlConn sqlconn)
        {
            // Load all loans for this committee from cycle start to the ending date.  Filter all non "Loans"
            sqlloan = new TrlCore_SqlTable_Loan(context);

            sqlloan.Join_Lender();
            sqlloan.sqllender.JoinOuter_ZipCode();

            // the select statement
            sqlloan.SelectColumn(sqlloan.AccountFecTypeId);
            sqlloan.SelectColumn(sqlloan.Amount);
            sqlloan.SelectColumn(sqlloan.Balance);
            sqlloan.SelectColumn(sqlloan.BankLoan);
            sqlloan.SelectColumn(sqlloan.CheckNumber);
            sqlloan.SelectColumn(sqlloan.Date);
            sqlloan.SelectColumn(sqlloan.DateDue);
            sqlloan.SelectColumn(sqlloan.DepositAccountId);
            sqlloan.SelectColumn(sqlloan.DepositDate);
            sqlloan.SelectColumn(sqlloan.Deposited);
            sqlloan.SelectColumn(sqlloan.DepositId);
            sqlloan.SelectColumn(sqlloan.Description);
            sqlloan.SelectColumn(sqlloan.ElectionId);
            sqlloan.SelectColumn(sqlloan.Guarantors);
            sqlloan.SelectColumn(sqlloan.IncludeInDeposit);
            sqlloan.SelectColumn(sqlloan.InsufficientFundsFlag);
            sqlloan.SelectColumn(sqlloan.InterestRate);
            sqlloan.SelectColumn(sqlloan.LenderId);
            sqlloan.SelectColumn(sqlloan.LineOfCredit);
            sqlloan.SelectColumn(sqlloan.LoanCollateralAccountId);
            sqlloan.SelectColumn(sqlloan.LoanCollateralFutureReceipts);
            sqlloan.SelectColumn(sqlloan.LoanCollateralFutureReceiptsDescr);
            sqlloan.SelectColumn(sqlloan.LoanCollateralFutureReceiptsValue);
            sqlloan.SelectColumn(sqlloan.LoanCollateralOther);
            sqlloan.SelectColumn(sqlloan.LoanCollateralPerfectedInterest);
            sqlloan.SelectColumn(sqlloan.LoanCollateralTraditional);
            sqlloan.SelectColumn(sqlloan.LoanCollateralTraditionalDescr);
            sqlloan.SelectColumn(sqlloan.LoanCollateralTraditionalValue);
            sqlloan.SelectColumn(sqlloan.LoanCollateralTypeId);
            sqlloan.SelectColumn(sqlloan.LoanId);
            sqlloan.SelectColumn(sqlloan.LoanRepaymentBasis);
            sqlloan.SelectColumn(sqlloan.Paid);
            sqlloan.SelectColumn(sqlloan.Reported);
            sqlloan.SelectColumn(sqlloan.Restructured);
            sqlloan.SelectColumn(sqlloan.RestructuredOriginalDate);
            sqlloan.SelectColumn(sqlloan.TransactionId);

            // lender
            sqlloan.SelectColumn(sqlloan.sqllender.AuthTitle);
            sqlloan.SelectColumn(sqlloan.sqllender.BusFaxPhone);
            sqlloan.SelectColumn(sqlloan.sqllender.BusStreet);
            sqlloan.SelectColumn(sqlloan.sqllender.BusZipCode);
            sqlloan.SelectColumn(sqlloan.sqllender.CandidateFlag);
            sqlloan.SelectColumn(sqlloan.sqllender.CompanyName);
            sqlloan.SelectColumn(sqlloan.sqllender.CreditorTypeCode);
            sqlloan.SelectColumn(sqlloan.sqllender.Employer);
            sqlloan.SelectColumn(sqlloan.sqllender.EntityFilerId);
            sqlloan.SelectColumn(sqlloan.sqllender.EntityTypeCode);
            sqlloan.SelectColumn(sqlloan.sqllender.FaxPhone);
            sqlloan.SelectColumn(sqlloan.sqllender.FirstName);
            sqlloan.SelectColumn(sqlloan.sqllender.HomePhone);
            sqlloan.SelectColumn(sqlloan.sqllender.LastName);
            sqlloan.SelectColumn(sqlloan.sqllender.LenderId);
            sqlloan.SelectColumn(sqlloan.sqllender.Occupation);
            sqlloan.SelectColumn(sqlloan.sqllender.Street);
            sqlloan.SelectColumn(sqlloan.sqllender.Street2);
            sqlloan.SelectColumn(sqlloan.sqllender.WorkPhone);
            sqlloan.SelectColumn(sqlloan.sqllender.ZipCode);


            sqlloan.SelectColumn(sqlloan.sqllender.sqlzipcode.City);
            sqlloan.SelectColumn(sqlloan.sqllender.sqlzipcode.State);

            sqlloan.AltWhereDateRange(sqlloan.Date, dtBeginCycle, dtEndingPeriod);
            sqlloan.AltWhereInAnd(sqlloan.AccountFecTypeId, 1, 0);                 // only Loans are wanted
            sqlloan.strOrder = "CL011624";              // TransactionId is a PIC

            sqlloan.SqlLoad(sqlconn);

        }

        public void GetSqlReceipts(ExtCore_SqlConn sqlconn)
        {
            // Load all Receipts for this committee from cycle start to the ending date.
            sqlreceipt = new TrlCore_SqlTable_Receipt(context);

            sqlreceipt.Join_Payer();
            sqlreceipt.sqlpayer.JoinOuter_ZipCode();
            sqlreceipt.Join_ReceiptType();

            // the select statement

            sqlreceipt.SelectColumn(sqlreceipt.AccountFecTypeId);
            sqlreceipt.SelectColumn(sqlreceipt.Amount);
            sqlreceipt.SelectColumn(sqlreceipt.CheckNumber);
            sqlreceipt.SelectColumn(sqlreceipt.CommitteeId);
            sqlreceipt.SelectColumn(sqlreceipt.Date);
            sqlreceipt.SelectColumn(sqlreceipt.DepositAccountId);
            sqlreceipt.SelectColumn(sqlreceipt.DepositDate);
            sqlreceipt.SelectColumn(sqlreceipt.Deposited);
            sqlreceipt.SelectColumn(sqlreceipt.DepositId);
            sqlreceipt.SelectColumn(sqlreceipt.Description);
            sqlreceipt.SelectColumn(sqlreceipt.ElectionId);
            sqlreceipt.SelectColumn(sqlreceipt.ForceDisclosureReport);
            sqlreceipt.SelectColumn(sqlreceipt.InsufficientFundsFlag);
            sqlreceipt.SelectColumn(sqlreceipt.Paraphernalia);
            sqlreceipt.SelectColumn(sqlreceipt.PayerId);
            sqlreceipt.SelectColumn(sqlreceipt.ReceiptId);
            sqlreceipt.SelectColumn(sqlreceipt.ReceiptTypeId);
            sqlreceipt.SelectColumn(sqlreceipt.TransactionId);

            // payer
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.City);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.CompanyName);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.FirstName);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.LastName);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.PayerId);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.Phone);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.State);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.Street);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.Street2);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.ZipCode);
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.sqlzipcode.City);           // zipcode lookup value
            sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.sqlzipcode.State);          // zipcode lookup value

            // receipt
            sqlreceipt.SelectColumn(sqlreceipt.sqlreceipttype.ReceiptType);
            sqlreceipt.AltWhereDateRange(sqlreceipt.Date, dtBeginCycle, dtEndingPeriod);
            sqlreceipt.AltWhereInAnd(sqlreceipt.AccountFecTypeId, 1, 0);


            sqlreceipt.strOrder = "CL011520, CL011512";                   // ReceiptId is a PIC

            sqlreceipt.SqlLoad(sqlconn);
        }


    }
}
