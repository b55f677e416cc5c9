/*
 * Builds and runs three database queries for the report: loans within the disclosure period, loans
 * for the F6 variant, and receipts. Each method follows the same order. It replaces its table
 * field with a new object bound to the shared context, sets up joins, registers the columns to
 * read, adds filters and a sort order, and then calls SqlLoad on the given connection. GetSqlLoans
 * and GetSqlLoansF6 both write SqlLoan, so whichever ran last decides what that field holds. All
 * three read dates from SqlDisc, which must be populated before they are called.
 */
using TrlCore;
using ExtCore;

namespace FecDisclosure
{
    public partial class FecReport
    {
        /// <summary>
        /// Loads loans with their lender, lender zip code and election data. No date-range filter
        /// is added here; instead the period start and end dates are handed to the table object.
        /// </summary>
        public void GetSqlLoans(ExtCore_SqlConn sqlconn)
        {
            // A new table object is created on each call, so columns, joins and filters from an
            // earlier load do not carry over.
            SqlLoan = new TrlCore_SqlTable_Loan(context);

            // These period dates are assigned before any column is selected. The period-dependent
            // columns BalanceAtPeriodStart, BalanceAtPeriodEnd and PrincipalPaidThruPeriodEnd are
            // registered later.
            SqlLoan.datetimePeriodStart = SqlDisc.PeriodStartDate.Data;
            SqlLoan.datetimePeriodEnd = SqlDisc.PeriodEndDate.Data;

            // The joins are set up before any sqllender, sqlelection or sqlzipcode column is
            // selected below. The zip-code join is made on the joined lender, not on the loan.
            SqlLoan.Join_Lender();
            // An outer join here and for zip codes keeps a loan in the result when it has no
            // matching election or zip-code row.
            SqlLoan.JoinOuter_Election();
            SqlLoan.sqllender.JoinOuter_ZipCode();

            // This local helper forwards to the table's own SelectColumn. It reads the SqlLoan
            // field on each call, so it always targets the object created above.
            void SelectColumn(ExtCore_DescObj col)
            {
                SqlLoan.SelectColumn(col);
            }

            SelectColumn(SqlLoan.AccountFecTypeId);
            SelectColumn(SqlLoan.Amount);
            SelectColumn(SqlLoan.Balance);
            SelectColumn(SqlLoan.BankLoan);
            SelectColumn(SqlLoan.CheckNumber);
            SelectColumn(SqlLoan.Date);
            SelectColumn(SqlLoan.DateDue);
            SelectColumn(SqlLoan.DepositAccountId);
            SelectColumn(SqlLoan.DepositDate);
            SelectColumn(SqlLoan.Deposited);
            SelectColumn(SqlLoan.DepositId);
            SelectColumn(SqlLoan.Description);
            SelectColumn(SqlLoan.ElectionId);
            SelectColumn(SqlLoan.FECMemoFlag);
            SelectColumn(SqlLoan.Guarantors);
            SelectColumn(SqlLoan.IncludeInDeposit);
            SelectColumn(SqlLoan.InsufficientFundsFlag);
            SelectColumn(SqlLoan.InterestRate);
            SelectColumn(SqlLoan.LenderId);
            SelectColumn(SqlLoan.LineOfCredit);
            SelectColumn(SqlLoan.LoanCollateralAccountId);
            SelectColumn(SqlLoan.LoanCollateralFutureReceipts);
            SelectColumn(SqlLoan.LoanCollateralFutureReceiptsDescr);
            SelectColumn(SqlLoan.LoanCollateralFutureReceiptsValue);
            SelectColumn(SqlLoan.LoanCollateralOther);
            SelectColumn(SqlLoan.LoanCollateralPerfectedInterest);
            SelectColumn(SqlLoan.LoanCollateralTraditional);
            SelectColumn(SqlLoan.LoanCollateralTraditionalDescr);
            SelectColumn(SqlLoan.LoanCollateralTraditionalValue);
            SelectColumn(SqlLoan.LoanCollateralTypeId);
            SelectColumn(SqlLoan.LoanId);
            SelectColumn(SqlLoan.LoanRepaymentBasis);
            SelectColumn(SqlLoan.MemoText);
            SelectColumn(SqlLoan.BalanceAtPeriodStart);
            // Writes the source location and the derivation of BalanceAtPeriodStart to the
            // context's console output.
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - balanceatperiodstart.derivation = " + SqlLoan.BalanceAtPeriodStart.Derivation);

            SelectColumn(SqlLoan.BalanceAtPeriodEnd);
            SelectColumn(SqlLoan.Paid);
            SelectColumn(SqlLoan.PrincipalPaidThruPeriodEnd);
            SelectColumn(SqlLoan.Reported);
            SelectColumn(SqlLoan.Restructured);
            SelectColumn(SqlLoan.RestructuredOriginalDate);
            SelectColumn(SqlLoan.TransactionId);
            SelectColumn(SqlLoan.sqlelection.ElectionName);
            SelectColumn(SqlLoan.sqllender.AuthTitle);
            SelectColumn(SqlLoan.sqllender.BusFaxPhone);
            SelectColumn(SqlLoan.sqllender.BusStreet);
            SelectColumn(SqlLoan.sqllender.BusZipCode);
            SelectColumn(SqlLoan.sqllender.CandidateFlag);
            SelectColumn(SqlLoan.sqllender.City);
            SelectColumn(SqlLoan.sqllender.State);
            SelectColumn(SqlLoan.sqllender.CompanyName);
            SelectColumn(SqlLoan.sqllender.CreditorTypeCode);
            SelectColumn(SqlLoan.sqllender.Employer);
            SelectColumn(SqlLoan.sqllender.EntityFilerId);
            SelectColumn(SqlLoan.sqllender.EntityTypeCode);
            SelectColumn(SqlLoan.sqllender.FaxPhone);
            SelectColumn(SqlLoan.sqllender.FirstName);
            SelectColumn(SqlLoan.sqllender.HomePhone);
            SelectColumn(SqlLoan.sqllender.LastName);
            SelectColumn(SqlLoan.sqllender.LenderId);
            SelectColumn(SqlLoan.sqllender.Occupation);
            SelectColumn(SqlLoan.sqllender.Street);
            SelectColumn(SqlLoan.sqllender.Street2);
            SelectColumn(SqlLoan.sqllender.WorkPhone);
            // Both the lender's own City/State and the City/State from the zip-code table are
            // selected. A row can therefore carry both sets of values.
            SelectColumn(SqlLoan.sqllender.ZipCode);
            SelectColumn(SqlLoan.sqllender.sqlzipcode.City);
            SelectColumn(SqlLoan.sqllender.sqlzipcode.State);

            // The sort order is passed through as a literal string, and it is the same one that
            // GetSqlLoansF6 uses.
            SqlLoan.strOrder = "CL011624";
            // Keeps only rows whose AccountFecTypeId is one of the listed values, 1 or 0. The
            // plain form is used because no other condition was added before it.
            SqlLoan.AltWhereIn(SqlLoan.AccountFecTypeId, 1, 0);

            // This runs last, after joins, columns, filter and order are all in place, and it
            // fills SqlLoan from the connection.
            SqlLoan.SqlLoad(sqlconn);
        }

        /// <summary>
        /// Loads loans for the F6 variant. Unlike GetSqlLoans, it sets no period dates, joins no
        /// election, and omits the memo, period-balance and election-name columns and the lender
        /// City/State.
        /// </summary>
        public void GetSqlLoansF6(ExtCore_SqlConn sqlconn)
        {
            // This replaces any loan table loaded by GetSqlLoans, because both methods share the
            // SqlLoan field.
            SqlLoan = new TrlCore_SqlTable_Loan(context);

            /*
			***Create the join commands***
			*/

            SqlLoan.Join_Lender();
            // The zip-code join is made on the lender, so Join_Lender must come first.
            SqlLoan.sqllender.JoinOuter_ZipCode();

            // This helper follows the same pattern as in GetSqlLoans and forwards each column to
            // SqlLoan.
            void SelectColumn(ExtCore_DescObj col)
            {
                SqlLoan.SelectColumn(col);
            }

            /*
			***Set the proper columns to the capture list***
			*/
		
			SelectColumn(SqlLoan.AccountFecTypeId);
			SelectColumn(SqlLoan.Amount);
			SelectColumn(SqlLoan.Balance);
			SelectColumn(SqlLoan.BankLoan);
			SelectColumn(SqlLoan.CheckNumber);
			SelectColumn(SqlLoan.Date);
			SelectColumn(SqlLoan.DateDue);
			SelectColumn(SqlLoan.DepositAccountId);
			SelectColumn(SqlLoan.DepositDate);
			SelectColumn(SqlLoan.Deposited);
			SelectColumn(SqlLoan.DepositId);
			SelectColumn(SqlLoan.Description);
			SelectColumn(SqlLoan.ElectionId);
			SelectColumn(SqlLoan.Guarantors);
			SelectColumn(SqlLoan.IncludeInDeposit);
			SelectColumn(SqlLoan.InsufficientFundsFlag);
			SelectColumn(SqlLoan.InterestRate);
			SelectColumn(SqlLoan.LenderId);
			SelectColumn(SqlLoan.LineOfCredit);
			SelectColumn(SqlLoan.LoanCollateralAccountId);
			SelectColumn(SqlLoan.LoanCollateralFutureReceipts);
			SelectColumn(SqlLoan.LoanCollateralFutureReceiptsDescr);
			SelectColumn(SqlLoan.LoanCollateralFutureReceiptsValue);
			SelectColumn(SqlLoan.LoanCollateralOther);
			SelectColumn(SqlLoan.LoanCollateralPerfectedInterest);
			SelectColumn(SqlLoan.LoanCollateralTraditional);
			SelectColumn(SqlLoan.LoanCollateralTraditionalDescr);
			SelectColumn(SqlLoan.LoanCollateralTraditionalValue);
			SelectColumn(SqlLoan.LoanCollateralTypeId);
			SelectColumn(SqlLoan.LoanId);
			SelectColumn(SqlLoan.LoanRepaymentBasis);	
			SelectColumn(SqlLoan.Paid);
			SelectColumn(SqlLoan.Reported);
			SelectColumn(SqlLoan.Restructured);
			SelectColumn(SqlLoan.RestructuredOriginalDate);
			SelectColumn(SqlLoan.TransactionId);
			SelectColumn(SqlLoan.sqllender.AuthTitle);
			SelectColumn(SqlLoan.sqllender.BusFaxPhone);
			SelectColumn(SqlLoan.sqllender.BusStreet);
			SelectColumn(SqlLoan.sqllender.BusZipCode);
			SelectColumn(SqlLoan.sqllender.CandidateFlag);
			SelectColumn(SqlLoan.sqllender.CompanyName);
			SelectColumn(SqlLoan.sqllender.CreditorTypeCode);
			SelectColumn(SqlLoan.sqllender.Employer);
			SelectColumn(SqlLoan.sqllender.EntityFilerId);
			SelectColumn(SqlLoan.sqllender.EntityTypeCode);
			SelectColumn(SqlLoan.sqllender.FaxPhone);
			SelectColumn(SqlLoan.sqllender.FirstName);
			SelectColumn(SqlLoan.sqllender.HomePhone);
			SelectColumn(SqlLoan.sqllender.LastName);
			SelectColumn(SqlLoan.sqllender.LenderId);
			SelectColumn(SqlLoan.sqllender.Occupation);
			SelectColumn(SqlLoan.sqllender.Street);
			SelectColumn(SqlLoan.sqllender.Street2);
			SelectColumn(SqlLoan.sqllender.WorkPhone);
			SelectColumn(SqlLoan.sqllender.ZipCode);
			SelectColumn(SqlLoan.sqllender.sqlzipcode.City);
            SelectColumn(SqlLoan.sqllender.sqlzipcode.State);

            /*
			***Add parameter requirements to where statement of createdtable method***
			*/

            SqlLoan.AltWhereDateRange(SqlLoan.Date, SqlDisc.CycleBeginDate.Data, SqlDisc.PeriodEndDate.Data);
            // The "And" variant is used because it follows the date-range condition added just
            // before. Together they keep rows that are in range and have AccountFecTypeId 1 or 0.
            SqlLoan.AltWhereInAnd(SqlLoan.AccountFecTypeId, 1, 0);
			SqlLoan.strOrder = "CL011624";
			
			// This executes the query assembled above and fills SqlLoan.
			SqlLoan.SqlLoad(sqlconn);
        }

        /// <summary>
        /// Loads receipts with payer, payer zip code and receipt-type data, filtered and sorted in
        /// the same way as GetSqlLoansF6.
        /// </summary>
        public void GetSqlReceipts(ExtCore_SqlConn sqlconn)
        {
            // Receipts go into their own field, SqlReceipt, so this load does not disturb SqlLoan.
            SqlReceipt = new TrlCore_SqlTable_Receipt(context);

            // The payer join comes first because the zip-code join is made on sqlpayer. The
            // receipt-type join supplies the ReceiptType column selected below.
            SqlReceipt.Join_Payer();
            SqlReceipt.sqlpayer.JoinOuter_ZipCode();
            SqlReceipt.Join_ReceiptType();

            // This local helper forwards each column to SqlReceipt.
            void SelectColumn(ExtCore_DescObj col)
            {
                SqlReceipt.SelectColumn(col);
            }

            SelectColumn(SqlReceipt.AccountFecTypeId);
            SelectColumn(SqlReceipt.Amount);
            SelectColumn(SqlReceipt.CheckNumber);
            SelectColumn(SqlReceipt.CommitteeId);
            SelectColumn(SqlReceipt.Date);
            SelectColumn(SqlReceipt.DepositAccountId);
            SelectColumn(SqlReceipt.DepositDate);
            SelectColumn(SqlReceipt.Deposited);
            SelectColumn(SqlReceipt.DepositId);
            SelectColumn(SqlReceipt.Description);
            SelectColumn(SqlReceipt.ElectionId);
            SelectColumn(SqlReceipt.ForceDisclosureReport);
            SelectColumn(SqlReceipt.InsufficientFundsFlag);
            SelectColumn(SqlReceipt.Paraphernalia);
            SelectColumn(SqlReceipt.PayerId);
            SelectColumn(SqlReceipt.ReceiptId);
            SelectColumn(SqlReceipt.ReceiptTypeId);
            SelectColumn(SqlReceipt.TransactionId);
            SelectColumn(SqlReceipt.sqlpayer.City);
            SelectColumn(SqlReceipt.sqlpayer.CompanyName);
            SelectColumn(SqlReceipt.sqlpayer.FirstName);
            SelectColumn(SqlReceipt.sqlpayer.LastName);
            SelectColumn(SqlReceipt.sqlpayer.PayerId);
            SelectColumn(SqlReceipt.sqlpayer.Phone);
            SelectColumn(SqlReceipt.sqlpayer.State);
            SelectColumn(SqlReceipt.sqlpayer.Street);
            SelectColumn(SqlReceipt.sqlpayer.Street2);
            SelectColumn(SqlReceipt.sqlpayer.ZipCode);
            SelectColumn(SqlReceipt.sqlpayer.sqlzipcode.City);
            SelectColumn(SqlReceipt.sqlpayer.sqlzipcode.State);
            SelectColumn(SqlReceipt.sqlreceipttype.ReceiptType);

            // The date range runs from CycleBeginDate to PeriodEndDate on the receipt Date,
            // matching the range used in GetSqlLoansF6.
            SqlReceipt.AltWhereDateRange(SqlReceipt.Date, SqlDisc.CycleBeginDate.Data, SqlDisc.PeriodEndDate.Data);
            // This is ANDed with the date range above, so only receipts with AccountFecTypeId 1 or
            // 0 that fall in the range are kept.
            SqlReceipt.AltWhereInAnd(SqlReceipt.AccountFecTypeId, 1, 0);
            // The order string lists two columns, which gives a primary and a secondary sort.
            SqlReceipt.strOrder = "CL011520, CL011512";

            // This is the final step; it runs the query and fills SqlReceipt.
            SqlReceipt.SqlLoad(sqlconn);
        }
    }
}
