/*
 * Builds and runs the report's queries for invoices, lenders and loan payments. Each method
 * creates a new table object, adds joins and columns, sets the filter and the sort order, and then
 * loads rows through the given connection. Every method reads the shared context, and the invoice
 * and loan payment queries also read period dates from SqlDisc, so those must be set before the
 * calls. Each method replaces the one field it fills (SqlInvoice, SqlLender or SqlLoanPayment),
 * and none reads another's field, so they can run in any order.
 */
using ExtCore;
using TrlCore;

namespace FecDisclosure {
    public partial class FecReport {
        /// <summary>
        /// Loads unpaid invoices for normal accounts, ordered by invoice date, with payee, category
        /// and election details plus four computed running totals that split expenditures and
        /// refunds at the period start and end.
        /// </summary>
        public void GetSqlInvoicesF8(ExtCore_SqlConn sqlconn) {
            SqlInvoice = new TrlCore_SqlTable_Invoice(context, true);
            SqlInvoice = new TrlCore_SqlTable_Invoice(context);
            // The outer joins for election and payee zip code keep invoices that have no matching
            // row, with those columns left empty.
            SqlInvoice.Join_Payee();
            SqlInvoice.Join_ExpenditureCategory();
            SqlInvoice.JoinOuter_Election();
            SqlInvoice.sqlpayee.JoinOuter_ZipCode();
            // EXPENDITURES
            string str;
            // Adding one day to the period end and comparing with a strict "<" counts every row
            // dated on the end day itself. For a period ending on day D, the bound becomes "<
            // D+1", so rows on D are included even if their values carry a time of day.
            str = ExtCore_SqlTable.StringFromRelation(context, "CL011011", "<", SqlInvoice.WrapDate(SqlDisc.PeriodEndDate.Data.AddDays(1)));
            // The relation string built above is passed as the last argument, so the sum only
            // counts rows that meet that date bound. The result is an SQL expression string rather
            // than a value.
            str = SqlInvoice.GetSql_Sum("TB011007", "CL011008", "CL011015", str);
            // Binds the sum expression to the Expenditures column, so the total comes back with
            // each invoice row when the query loads.
            SqlInvoice.SelectColumn(SqlInvoice.Expenditures, str);
            // EXPENDITURE REFUNDS
            str = ExtCore_SqlTable.StringFromRelation(context, "CL011646", "<", SqlInvoice.WrapDate(SqlDisc.PeriodEndDate.Data.AddDays(1)));
            // Refunds use a different table and column set from expenditures, but the same
            // end-of-period bound.
            str = SqlInvoice.GetSql_Sum("TB011643", "CL011644", "CL011653", str);
            SqlInvoice.SelectColumn(SqlInvoice.ExpenditureRefunds, str);
            // Begin Balnce Expenditure
            str = ExtCore_SqlTable.StringFromRelation(context, "CL011011", "<", SqlInvoice.WrapDate(SqlDisc.PeriodStartDate.Data));
            str = SqlInvoice.GetSql_Sum("TB011007", "CL011008", "CL011015", str);
            // The opening total holds only what came before the period. In-period activity is the
            // end-of-period sum minus this value.
            SqlInvoice.SelectColumn(SqlInvoice.TotalBeginPeriodExpenditures, str);
            // Begin Balnce Expenditure Refunds
            str = ExtCore_SqlTable.StringFromRelation(context, "CL011646", "<", SqlInvoice.WrapDate(SqlDisc.PeriodStartDate.Data));
            str = SqlInvoice.GetSql_Sum("TB011643", "CL011644", "CL011653", str);
            // Paired with ExpenditureRefunds above in the same way, with the period start as its
            // bound.
            SqlInvoice.SelectColumn(SqlInvoice.TotalBeginPeriodExpenditureRefunds, str);
            // COLUMNS
            SqlInvoice.SelectColumn(SqlInvoice.AccountFecTypeId);
            SqlInvoice.SelectColumn(SqlInvoice.ActivityId);
            SqlInvoice.SelectColumn(SqlInvoice.AllocatedState);
            SqlInvoice.SelectColumn(SqlInvoice.FinalAmount);
            SqlInvoice.SelectColumn(SqlInvoice.Balance);
            SqlInvoice.SelectColumn(SqlInvoice.CandidateXId);
            SqlInvoice.SelectColumn(SqlInvoice.CommunicationClassId);
            SqlInvoice.SelectColumn(SqlInvoice.CommunicationType);
            SqlInvoice.SelectColumn(SqlInvoice.CommunicationTypeId);
            SqlInvoice.SelectColumn(SqlInvoice.ConduitOrganization);
            SqlInvoice.SelectColumn(SqlInvoice.CreditCardPayment);
            SqlInvoice.SelectColumn(SqlInvoice.InvoiceDate);
            SqlInvoice.SelectColumn(SqlInvoice.DateLastUpdated);
            SqlInvoice.SelectColumn(SqlInvoice.Description);
            SqlInvoice.SelectColumn(SqlInvoice.ElectionDayExpId);
            SqlInvoice.SelectColumn(SqlInvoice.ElectionId);
            SqlInvoice.SelectColumn(SqlInvoice.EventId);
            SqlInvoice.SelectColumn(SqlInvoice.ExpenditureTypeId);
            SqlInvoice.SelectColumn(SqlInvoice.ExpenditureCategoryId);
            SqlInvoice.SelectColumn(SqlInvoice.HKFlag);
            SqlInvoice.SelectColumn(SqlInvoice.InvoiceId);
            SqlInvoice.SelectColumn(SqlInvoice.Memo);
            SqlInvoice.SelectColumn(SqlInvoice.OriginalAmount);
            SqlInvoice.SelectColumn(SqlInvoice.Paid);
            SqlInvoice.SelectColumn(SqlInvoice.PayeeId);
            SqlInvoice.SelectColumn(SqlInvoice.Redesignated);
            SqlInvoice.SelectColumn(SqlInvoice.RedesignatedInvoiceId);
            SqlInvoice.SelectColumn(SqlInvoice.Redesignation);
            SqlInvoice.SelectColumn(SqlInvoice.RedesignationInvoiceId);
            SqlInvoice.SelectColumn(SqlInvoice.Reported);
            SqlInvoice.SelectColumn(SqlInvoice.ReturnedCheck);
            SqlInvoice.SelectColumn(SqlInvoice.ReturnedCheckInvoiceId);
            SqlInvoice.SelectColumn(SqlInvoice.ReturnedCheckTransactionId);
            SqlInvoice.SelectColumn(SqlInvoice.Selected);
            SqlInvoice.SelectColumn(SqlInvoice.SupportOpposeFlag);
            // Columns from the joined category, payee and election tables are selected through the
            // joined table objects.
            SqlInvoice.SelectColumn(SqlInvoice.sqlexpenditurecategory.ExpenditureCategoryFECCode);
            SqlInvoice.SelectColumn(SqlInvoice.sqlexpenditurecategory.ExpenditureCategoryDescription);
            SqlInvoice.SelectColumn(SqlInvoice.sqlpayee.PayeeId);
            SqlInvoice.SelectColumn(SqlInvoice.sqlpayee.FirstName);
            SqlInvoice.SelectColumn(SqlInvoice.sqlpayee.LastName);
            SqlInvoice.SelectColumn(SqlInvoice.sqlpayee.CompanyName);
            SqlInvoice.SelectColumn(SqlInvoice.sqlpayee.Street);
            SqlInvoice.SelectColumn(SqlInvoice.sqlpayee.Street2);
            SqlInvoice.SelectColumn(SqlInvoice.sqlpayee.ZipCode);
            SqlInvoice.SelectColumn(SqlInvoice.sqlpayee.Phone);
            SqlInvoice.SelectColumn(SqlInvoice.sqlpayee.PhoneExt);
            SqlInvoice.SelectColumn(SqlInvoice.sqlpayee.EntityTypeCode);
            SqlInvoice.SelectColumn(SqlInvoice.sqlpayee.CreditorTypeCode);
            SqlInvoice.SelectColumn(SqlInvoice.sqlpayee.PayeeFilerId);
            SqlInvoice.SelectColumn(SqlInvoice.sqlpayee.City);
            SqlInvoice.SelectColumn(SqlInvoice.sqlpayee.State);
            // Both the payee's own City and State and those from the zip-code join are loaded. The
            // zip-code values are empty when the outer join finds no match.
            SqlInvoice.SelectColumn(SqlInvoice.sqlpayee.sqlzipcode_REMOVE_THIS_JOIN.City);
            SqlInvoice.SelectColumn(SqlInvoice.sqlpayee.sqlzipcode_REMOVE_THIS_JOIN.State);
            // Election columns come from an outer join and are empty for invoices without an
            // election.
            SqlInvoice.SelectColumn(SqlInvoice.sqlelection.ElectionFECCode);
            SqlInvoice.SelectColumn(SqlInvoice.sqlelection.ElectionName);
            SqlInvoice.SelectColumn(SqlInvoice.sqlelection.IsRecountCycleFund);
            SqlInvoice.SelectColumn(SqlInvoice.sqlelection.ElectionTypeId);
            // WHERE
            SqlInvoice.AltWhere(SqlInvoice.Balance, ">", 0.00M); // we close out accounts with no balance
            // This condition is added to the balance filter, so a row must pass both. Both filters
            // and the order must be set before SqlLoad runs.
            SqlInvoice.AltWhereAnd(SqlInvoice.AccountFecTypeId, "=", 1); // 1 : Normal, 2 : Conduit, 3 : GOTV
            // ORDER
            SqlInvoice.strOrder = "CL010996"; // InvoiceDate;
            // QUERY
            SqlInvoice.SqlLoad(sqlconn);
        }
        /// <summary>
        /// Loads lenders that are referenced elsewhere, sorted by one key column.
        /// </summary>
        public void GetSqlLenders(ExtCore_SqlConn sqlconn) {
            SqlLender = new TrlCore_SqlTable_Lender(context, true);
            // A raw WHERE clause with a correlated EXISTS keeps a lender only if at least one row
            // in that other table matches its key. Lenders with no match are not loaded.
            SqlLender.strWhere = " (EXISTS (SELECT CL011624 FROM TB011608 WHERE CL011486 = CL011624) )";
            // Sorts by the same column that the EXISTS test matches on.
            SqlLender.strOrder = "CL011486";
            // Runs the query on the given connection and fills SqlLender.
            SqlLender.SqlLoad(sqlconn);
        }
        /// <summary>
        /// Loads loan payments up to the period end for normal accounts, with full loan, lender,
        /// zip-code and election details, sorted by date and then by loan.
        /// </summary>
        public void GetSqlLoanPayments(ExtCore_SqlConn sqlconn) {
            SqlLoanPayment = new TrlCore_SqlTable_LoanPayment(context);
            // The joins build a chain from payment to loan to lender, so the nested join calls
            // must come after Join_Loan. Zip code and election are outer joins, so loans without
            // them still load.
            SqlLoanPayment.Join_Loan();
            SqlLoanPayment.sqlloan.Join_Lender();
            SqlLoanPayment.sqlloan.sqllender.JoinOuter_ZipCode();
            SqlLoanPayment.sqlloan.JoinOuter_Election();
            SqlLoanPayment.Join_Account();
            // SelectAll covers the payment's own columns. The joined tables' columns are added one
            // by one below.
            SqlLoanPayment.SelectAll();
            // AccountFecTypeId is selected from both the account and the loan. The filter below
            // tests the account's value.
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlaccount.AccountFecTypeId);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.AccountFecTypeId);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.Amount);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.Balance);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.BankLoan);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.CheckNumber);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.Date);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.DateDue);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.DepositAccountId);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.DepositDate);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.Deposited);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.DepositId);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.Description);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.ElectionId);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.Guarantors);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.IncludeInDeposit);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.InterestRate);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.LenderId);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.LineOfCredit);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.LoanCollateralAccountId);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.LoanCollateralFutureReceipts);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.LoanCollateralFutureReceiptsDescr);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.LoanCollateralFutureReceiptsValue);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.LoanCollateralOther);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.LoanCollateralPerfectedInterest);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.LoanCollateralTraditional);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.LoanCollateralTraditionalDescr);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.LoanCollateralTraditionalValue);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.LoanCollateralTypeId);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.LoanId);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.Restructured);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.sqllender.AuthTitle);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.sqllender.BusFaxPhone);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.sqllender.BusStreet);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.sqllender.BusZipCode);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.sqllender.CandidateFlag);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.sqllender.CompanyName);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.sqllender.CreditorTypeCode);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.sqllender.Employer);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.sqllender.EntityFilerId);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.sqllender.EntityTypeCode);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.sqllender.FaxPhone);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.sqllender.FirstName);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.sqllender.HomePhone);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.sqllender.LastName);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.sqllender.LenderId);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.sqllender.Occupation);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.sqllender.Street);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.sqllender.Street2);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.sqllender.WorkPhone);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.sqllender.ZipCode);
            // These zip-code columns are empty when the lender's outer zip-code join finds no
            // match.
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.sqllender.sqlzipcode.City);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.sqllender.sqlzipcode.County);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.sqllender.sqlzipcode.State);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.sqllender.sqlzipcode.ZipCode);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.sqlelection.ElectionFECCode);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.sqlelection.ElectionName);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.sqlelection.IsRecountCycleFund);
            SqlLoanPayment.SelectColumn(SqlLoanPayment.sqlloan.sqlelection.ElectionTypeId);
            // WHERE
            SqlLoanPayment.AltWhereDateTo(SqlLoanPayment.Date, SqlDisc.PeriodEndDate.Data);
            // This is added to the date filter, so a payment must pass both.
            SqlLoanPayment.AltWhereAnd(SqlLoanPayment.sqlaccount.AccountFecTypeId, "=", 1); // 1 : Normal, 2 : Conduit, 3 : GOTV
            // Payments on the same date are sorted by loan id.
            SqlLoanPayment.strOrder = "CL011680 , CL011683"; // Date, LoanId;
            // Runs the query on the given connection and fills SqlLoanPayment.
            SqlLoanPayment.SqlLoad(sqlconn);
        }
    }
}
