/*
 * Loads three datasets for the report into instance fields through the TrlCore SQL table wrappers:
 * loan guarantees with their loan, lender and voter data, expenditures for invoices, and invoices
 * with their payee, category and election data and summed subquery totals. Each method follows the
 * same pattern. It builds a fresh table object from `context`, issues its joins, selects columns,
 * sets a filter and order, and finally calls `SqlLoad` on the connection it was given. The invoice
 * methods read `SqlDisc.PeriodStartDate` and `SqlDisc.PeriodEndDate`, so `SqlDisc` must already
 * hold the period before they are called. Each call replaces whatever the field held before.
 */
using ExtCore;
using TrlCore;


namespace FecDisclosure
{
	public partial class FecReport
	{
        // ===============
        public void GetSqlGuarantees(ExtCore_SqlConn sqlconn)
        {
            // A new table object is built on each call, so any rows loaded by an earlier call are
            // dropped rather than merged.
            SqlLoanGuarantee = new TrlCore_SqlTable_LoanGuarantee(context);

            // The joined sub-tables `sqlloan`, `sqlvoter` and `sqllender` are reached below only
            // after the join call that brings them in, so a new column from another table needs
            // its join added first.
            SqlLoanGuarantee.Join_Loan();

            SqlLoanGuarantee.Join_Voter();
            // The voter's home State and City selected further down come through this outer join
            // on the voter's home address.
            SqlLoanGuarantee.sqlvoter.JoinOuter_HomeAddress_IfNormalized();

            SqlLoanGuarantee.sqlloan.Join_Lender();
            // The lender's City and State come through this zip-code outer join, which is a
            // separate source from the lender's own ZipCode column.
            SqlLoanGuarantee.sqlloan.sqllender.JoinOuter_ZipCode();

            // `SelectAll` runs before the explicit `SelectColumn` calls, which then add fields
            // from the loan, lender, zip code and voter tables.
            SqlLoanGuarantee.SelectAll();

            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.sqllender.AuthTitle);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.sqllender.BusFaxPhone);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.sqllender.BusStreet);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.sqllender.BusZipCode);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.sqllender.CandidateFlag);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.sqllender.CompanyName);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.sqllender.CreditorTypeCode);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.sqllender.Employer);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.sqllender.EntityFilerId);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.sqllender.EntityTypeCode);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.sqllender.FaxPhone);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.sqllender.FirstName);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.sqllender.HomePhone);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.sqllender.LastName);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.sqllender.LenderId);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.sqllender.Occupation);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.sqllender.Street);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.sqllender.Street2);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.sqllender.WorkPhone);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.sqllender.ZipCode);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.sqllender.sqlzipcode.City);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.sqllender.sqlzipcode.State);

            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlvoter.ContributorTypeId);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlvoter.sqladdressHome.State);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlvoter.sqladdressHome.City);

            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.AccountFecTypeId);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.Amount);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.Balance);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.BankLoan);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.CheckNumber);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.Date);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.DateDue);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.DepositAccountId);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.DepositDate);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.Deposited);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.DepositId);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.Description);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.ElectionId);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.Guarantors);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.IncludeInDeposit);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.InsufficientFundsFlag);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.InterestRate);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.LenderId);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.LineOfCredit);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.LoanCollateralAccountId);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.LoanCollateralFutureReceipts);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.LoanCollateralFutureReceiptsDescr);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.LoanCollateralFutureReceiptsValue);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.LoanCollateralOther);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.LoanCollateralPerfectedInterest);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.LoanCollateralTraditional);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.LoanCollateralTraditionalDescr);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.LoanCollateralTraditionalValue);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.LoanCollateralTypeId);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.LoanId);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.LoanRepaymentBasis);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.Paid);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.Reported);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.Restructured);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.RestructuredOriginalDate);
            SqlLoanGuarantee.SelectColumn(SqlLoanGuarantee.sqlloan.TransactionId);


            // The raw filter keeps a guarantee row only when TB011608 has a row whose CL011636
            // equals this row's CL011496. The column codes are written literally, so a rename in
            // either table has to be mirrored in this string by hand. The leading space keeps the
            // clause separated from whatever text precedes it.
            SqlLoanGuarantee.strWhere = 
                   " (EXISTS (SELECT CL011636 FROM TB011608" +
                   " WHERE CL011636 = CL011496)" +
                   " )";

            // The sort uses a raw column code rather than a wrapper's `SqlColName`, unlike the
            // invoice queries below.
            SqlLoanGuarantee.strOrder = "CL011498";


            // `SqlLoad` executes the query as configured so far, so every join, column, filter and
            // order setting has to be in place before this call.
            SqlLoanGuarantee.SqlLoad(sqlconn);
        }


        // ===============
        public void GetSqlInvoiceExpenditures(ExtCore_SqlConn sqlconn)
        {
            // The second constructor argument differs from the other tables built in this file; it
            // is passed through to the expenditure wrapper as `true`.
            SqlExpenditure_ForInvoice = new TrlCore_SqlTable_Expenditure(context, true);

            // The account join provides `sqlAccount.AccountFecTypeId`, which the filter two lines
            // down tests.
            SqlExpenditure_ForInvoice.Join_Account();

            // Only expenditures dated up to the report period's end are kept, so entries after the
            // period never enter the invoice data.
            SqlExpenditure_ForInvoice.AltWhereDateTo(SqlExpenditure_ForInvoice.ExpenditureDate, SqlDisc.PeriodEndDate.Data);
            // The account's FEC type must also equal E. This is narrower than the invoice query
            // below, which accepts E or C.
            SqlExpenditure_ForInvoice.AltWhereAnd(SqlExpenditure_ForInvoice.sqlAccount.AccountFecTypeId, "=", TrlCore_Enum.FecTypeId.E);

            // Ordering by payee puts all expenditures for one payee next to each other in the
            // loaded rows.
            SqlExpenditure_ForInvoice.strOrder = SqlExpenditure_ForInvoice.PayeeId.SqlColName;

            SqlExpenditure_ForInvoice.SqlLoad(sqlconn);
        }


        // ===============
        public void GetSqlInvoices(ExtCore_SqlConn sqlconn)
        {
            SqlInvoice = new TrlCore_SqlTable_Invoice(context);

            SqlInvoice.Join_Payee();
            SqlInvoice.Join_ExpenditureCategory();
            // The election join is an outer join, unlike the payee and category joins above it.
            SqlInvoice.JoinOuter_Election();

            // This zip-code join on the payee is what makes the `sqlzipcode_REMOVE_THIS_JOIN` City
            // and State columns further down available.
            SqlInvoice.sqlpayee.JoinOuter_ZipCode();

            // Expenditure Amount

            string strSql1 = ExtCore_SqlTable.StringFromRelation(context, "CL011011", "<", SqlInvoice.WrapDate(SqlDisc.PeriodEndDate.Data.AddDays(1)), false);
            // The comparison uses "less than end plus one day", so every time on the last day
            // counts. For a period ending on day D the cut-off is the start of day D+1. The AND
            // clause keeps only rows whose CL007848 equals `ExpenditureNoRecipt.NA`.
            strSql1 = ExtCore_SqlTable.StringFromRelationAnd(context, strSql1, "CL007848", "=", TrlCore_Enum.ExpenditureNoRecipt.NA);
            // `GetSql_Sum` turns the condition into a summing subquery over TB011007 using the
            // CL011008 and CL011015 columns. The string returned here is the SQL expression, not a
            // number.
            strSql1 = SqlInvoice.GetSql_Sum("TB011007", "CL011008", "CL011015", strSql1);

            // Passing the built subquery as the second argument makes the Expenditures column come
            // from that expression for each invoice row.
            SqlInvoice.SelectColumn(SqlInvoice.Expenditures, strSql1);

            // Expenditure Refunds

            string strSql2 = ExtCore_SqlTable.StringFromRelation(context, "CL011646", "<", SqlInvoice.WrapDate(SqlDisc.PeriodEndDate.Data.AddDays(1)), false);
            // Refunds are summed from TB011643 with the same cut-off as the expenditures above,
            // but without the CL007848 condition.
            strSql2 = SqlInvoice.GetSql_Sum("TB011643", "CL011644", "CL011653", strSql2);

            SqlInvoice.SelectColumn(SqlInvoice.ExpenditureRefunds, strSql2);
            
            // Total Begin Period Expenditures

            string strSql3 = ExtCore_SqlTable.StringFromRelation(context, "CL011011", "<", SqlInvoice.WrapDate(SqlDisc.PeriodStartDate.Data.AddDays(-1)), false);
            // The begin-period expenditure sum uses start date minus one day as a strict upper
            // bound. For a period starting on day S, rows dated before day S−1 are summed. The
            // same CL007848 condition as the period-end sum is applied.
            strSql3 = ExtCore_SqlTable.StringFromRelationAnd(context, strSql3, "CL007848", "=", TrlCore_Enum.ExpenditureNoRecipt.NA);
            strSql3 = SqlInvoice.GetSql_Sum("TB011007", "CL011008", "CL011015", strSql3);

            SqlInvoice.SelectColumn(SqlInvoice.TotalBeginPeriodExpenditures, strSql3);

            string strSql4 = ExtCore_SqlTable.StringFromRelation(context, "CL011646", "<", SqlInvoice.WrapDate(SqlDisc.PeriodStartDate.Data.AddDays(-1)), false);
            // Refunds before the period are summed with the same cut-off as the begin-period
            // expenditures, again without the CL007848 condition.
            strSql4 = SqlInvoice.GetSql_Sum("TB011643", "CL011644", "CL011653", strSql4);

            SqlInvoice.SelectColumn(SqlInvoice.TotalBeginPeriodExpenditureRefunds, strSql4);

            // From here the period amounts, balances and deductions are selected by column alone,
            // with no SQL expression built in this method.
            SqlInvoice.SelectColumn(SqlInvoice.FinalAmountThisPeriod);
            SqlInvoice.SelectColumn(SqlInvoice.OriginalAmountThisPeriod);

            SqlInvoice.SelectColumn(SqlInvoice.BalanceAtPeriodStart);
            SqlInvoice.SelectColumn(SqlInvoice.CashExpendituresThisPeriod);
            SqlInvoice.SelectColumn(SqlInvoice.BalanceAtPeriodEnd);
            SqlInvoice.SelectColumn(SqlInvoice.CashExpendituresThruPeriodEnd);
            SqlInvoice.SelectColumn(SqlInvoice.NonMemoExpendituresThisPeriod);
            SqlInvoice.SelectColumn(SqlInvoice.NonMemoExpendituresThruPeriodEnd);
            SqlInvoice.SelectColumn(SqlInvoice.DeductionsThisPeriod);
            SqlInvoice.SelectColumn(SqlInvoice.DeductionsThruPeriodEnd);
            
            SqlInvoice.SelectColumn(SqlInvoice.ExpenditureRefundsThisPeriod);
            SqlInvoice.SelectColumn(SqlInvoice.ExpenditureRefundsAfterPeriod);

            SqlInvoice.SelectColumn(SqlInvoice.ExpendituresThruPeriodEnd);
            SqlInvoice.SelectColumn(SqlInvoice.ExpenditureRefundsThruPeriodEnd);
            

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
            
            // The category fields depend on `Join_ExpenditureCategory` above.
            SqlInvoice.SelectColumn(SqlInvoice.sqlexpenditurecategory.ExpenditureCategoryFECCode);
            SqlInvoice.SelectColumn(SqlInvoice.sqlexpenditurecategory.ExpenditureCategoryDescription);
            SqlInvoice.SelectColumn(SqlInvoice.sqlexpenditurecategory.ExpenditureCategoryFECDescription);

            // PayeeId is selected both from the invoice and from the joined payee table, so both
            // values appear in the result.
            SqlInvoice.SelectColumn(SqlInvoice.sqlpayee.PayeeId);
            SqlInvoice.SelectColumn(SqlInvoice.sqlpayee.FirstName);
            SqlInvoice.SelectColumn(SqlInvoice.sqlpayee.LastName);
            SqlInvoice.SelectColumn(SqlInvoice.sqlpayee.CompanyName);
            SqlInvoice.SelectColumn(SqlInvoice.sqlpayee.Street);
            SqlInvoice.SelectColumn(SqlInvoice.sqlpayee.Street2);
            SqlInvoice.SelectColumn(SqlInvoice.sqlpayee.ZipCode);
            SqlInvoice.SelectColumn(SqlInvoice.sqlpayee.City);
            SqlInvoice.SelectColumn(SqlInvoice.sqlpayee.State);
            SqlInvoice.SelectColumn(SqlInvoice.sqlpayee.Phone);
            SqlInvoice.SelectColumn(SqlInvoice.sqlpayee.PhoneExt);
            SqlInvoice.SelectColumn(SqlInvoice.sqlpayee.EntityTypeCode);
            SqlInvoice.SelectColumn(SqlInvoice.sqlpayee.CreditorTypeCode);
            SqlInvoice.SelectColumn(SqlInvoice.sqlpayee.PayeeFilerId);

            // City and State are selected a second time here, through the payee's zip-code join,
            // alongside the payee's own City and State above.
            SqlInvoice.SelectColumn(SqlInvoice.sqlpayee.sqlzipcode_REMOVE_THIS_JOIN.City);
            SqlInvoice.SelectColumn(SqlInvoice.sqlpayee.sqlzipcode_REMOVE_THIS_JOIN.State);

            // The election fields come from the outer election join.
            SqlInvoice.SelectColumn(SqlInvoice.sqlelection.ElectionFECCode);
            SqlInvoice.SelectColumn(SqlInvoice.sqlelection.ElectionName);
            SqlInvoice.SelectColumn(SqlInvoice.sqlelection.IsRecountCycleFund);
            SqlInvoice.SelectColumn(SqlInvoice.sqlelection.ElectionTypeId);


            // Invoices are limited to those dated through the period end, matching the end cut-off
            // used by the subqueries above.
            SqlInvoice.AltWhereDateTo(SqlInvoice.InvoiceDate, SqlDisc.PeriodEndDate.Data);
            // The account FEC type must be one of E or C.
            SqlInvoice.AltWhereInAnd(SqlInvoice.AccountFecTypeId, TrlCore_Enum.FecTypeId.E, TrlCore_Enum.FecTypeId.C);

            // Ordering by date and then by id gives a fixed order even when several invoices share
            // one date.
            SqlInvoice.strOrder = SqlInvoice.InvoiceDate.SqlColName + "," + SqlInvoice.InvoiceId.SqlColName;

            // Loading happens last because the subquery columns, joins, filter and order are all
            // read when the query runs.
            SqlInvoice.SqlLoad(sqlconn);
        }

    }
}
