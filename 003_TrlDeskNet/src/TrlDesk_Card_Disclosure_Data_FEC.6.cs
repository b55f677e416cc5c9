/*
 * Loads three result sets for this disclosure card: loan guarantees with their loan, lender and
 * voter details, expenditures, and invoices with payee, category and election details. Each method
 * follows the same pattern. It builds a new TrlCore table object from the shared context, adds
 * joins, selects columns, sets filters and sort order, then calls SqlLoad on the connection the
 * caller passes in. Each result is kept in a field of this partial class, and each call replaces
 * the table object the previous call left there. The expenditure and invoice queries read
 * dtEndingPeriod, and the invoice query also reads dtBeginPeriod, so both dates must be set before
 * those methods run.
 */
using System.Windows.Forms;
using FecDisclosure;

namespace TrlDeskNet
{
    public partial class TrlDesk_Card_Disclosure_Data_FEC
    {
        /// <summary>
        /// Builds and runs the loan guarantee query. The joins run from guarantee to loan to lender
        /// to lender ZIP code, and from guarantee to voter to home address. Rows are limited to
        /// those passing the EXISTS test below and sorted by CL011498.
        /// </summary>
        public void GetSqlGuarantees(ExtCore.ExtCore_SqlConn sqlconn)
        {
            sqlloanguarantee = new TrlCore.TrlCore_SqlTable_LoanGuarantee(context);
            // The SelectColumn calls below reach through sqlloan, sqllender, sqlzipcode, sqlvoter
            // and sqladdressHome. These are the tables brought in by the join calls here, so the
            // joins have to come before any column that uses them.
            sqlloanguarantee.Join_Loan();
            sqlloanguarantee.Join_Voter();
            sqlloanguarantee.sqlvoter.JoinOuter_HomeAddress_IfNormalized();
            sqlloanguarantee.sqlloan.Join_Lender();
            sqlloanguarantee.sqlloan.sqllender.JoinOuter_ZipCode();
            // SelectAll covers the guarantee table itself. The joined tables' columns are then
            // added one by one, so a column left out of this list is not available on the loaded
            // rows.
            sqlloanguarantee.SelectAll();
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.sqllender.AuthTitle);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.sqllender.BusFaxPhone);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.sqllender.BusStreet);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.sqllender.BusZipCode);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.sqllender.CandidateFlag);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.sqllender.CompanyName);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.sqllender.CreditorTypeCode);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.sqllender.Employer);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.sqllender.EntityFilerId);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.sqllender.EntityTypeCode);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.sqllender.FaxPhone);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.sqllender.FirstName);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.sqllender.HomePhone);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.sqllender.LastName);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.sqllender.LenderId);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.sqllender.Occupation);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.sqllender.Street);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.sqllender.Street2);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.sqllender.WorkPhone);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.sqllender.ZipCode);
            // City and State are read from the ZIP code table joined to the lender. The lender's
            // own BusZipCode and ZipCode values are selected separately above.
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.sqllender.sqlzipcode.City);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.sqllender.sqlzipcode.State);
            // These are the voter's contributor type and the home address city and state, which
            // come through the join on the voter's home address.
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.ContributorTypeId);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.sqladdressHome.State);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlvoter.sqladdressHome.City);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.AccountFecTypeId);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.Amount);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.Balance);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.BankLoan);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.CheckNumber);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.Date);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.DateDue);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.DepositAccountId);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.DepositDate);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.Deposited);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.DepositId);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.Description);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.ElectionId);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.Guarantors);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.IncludeInDeposit);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.InsufficientFundsFlag);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.InterestRate);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.LenderId);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.LineOfCredit);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.LoanCollateralAccountId);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.LoanCollateralFutureReceipts);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.LoanCollateralFutureReceiptsDescr);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.LoanCollateralFutureReceiptsValue);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.LoanCollateralOther);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.LoanCollateralPerfectedInterest);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.LoanCollateralTraditional);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.LoanCollateralTraditionalDescr);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.LoanCollateralTraditionalValue);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.LoanCollateralTypeId);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.LoanId);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.LoanRepaymentBasis);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.Paid);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.Reported);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.Restructured);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.RestructuredOriginalDate);
            sqlloanguarantee.SelectColumn(sqlloanguarantee.sqlloan.TransactionId);
            // This is raw SQL assigned directly as the where clause. It keeps a guarantee row only
            // when at least one row in TB011608 has CL011636 equal to the row's CL011496. If no
            // such row exists, the guarantee is left out.
            sqlloanguarantee.strWhere = " (EXISTS (SELECT CL011636 FROM TB011608 WHERE CL011636 = CL011496) )";
            sqlloanguarantee.strOrder = "CL011498";

            // Runs the query on the caller's connection. Every join, column, filter and order
            // setting must already be in place, because nothing is added after this call.
            sqlloanguarantee.SqlLoad(sqlconn);

        }

        /// <summary>
        /// Loads expenditures dated up to dtEndingPeriod whose joined account has AccountFecTypeId
        /// equal to 1. Rows are sorted by payee.
        /// </summary>
        public void GetSqlInvoiceExpenditures(ExtCore.ExtCore_SqlConn sqlconn)
        {
            // The second constructor argument is passed as true here. GetSqlInvoices constructs
            // its table without one.
            sqlexpenditure2 = new TrlCore.TrlCore_SqlTable_Expenditure(context, true);
            // The account join is needed because the second filter tests
            // sqlAccount.AccountFecTypeId, and that column only exists through this join.
            sqlexpenditure2.Join_Account();

            sqlexpenditure2.AltWhereDateTo(sqlexpenditure2.ExpenditureDate, dtEndingPeriod);
            sqlexpenditure2.AltWhereAnd(sqlexpenditure2.sqlAccount.AccountFecTypeId, "=", 1);

            // Sorting by the payee column's SQL name keeps all expenditures for one payee next to
            // each other in the loaded rows.
            sqlexpenditure2.strOrder = sqlexpenditure2.PayeeId.SqlColName;

            sqlexpenditure2.SqlLoad(sqlconn);
        }


        /// <summary>
        /// Loads invoices dated up to dtEndingPeriod whose AccountFecTypeId is 1 or 0. Four extra
        /// columns are filled by SQL expressions built here, and the invoice, payee, category and
        /// election columns are selected below.
        /// </summary>
        public void GetSqlInvoices(ExtCore.ExtCore_SqlConn sqlconn)
        {
            sqlinvoicefor = new TrlCore.TrlCore_SqlTable_Invoice(context);
            sqlinvoicefor.Join_Payee();
            sqlinvoicefor.Join_ExpenditureCategory();
            sqlinvoicefor.JoinOuter_Election();
            // The payee ZIP code join supplies the second pair of City and State columns selected
            // further down, separate from the payee's own City and State.
            sqlinvoicefor.sqlpayee.JoinOuter_ZipCode();

            // Using "< end + 1 day" includes the whole ending day even when a stored date has a
            // time part. For example, if dtEndingPeriod is midnight on March 31, the test is
            // CL011011 < April 1, so rows at 18:00 on March 31 still count. The false flag is
            // passed through to StringFromRelation as it stands.
            string strExpend = ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL011011", "<", sqlinvoicefor.WrapDate(dtEndingPeriod.AddDays(1)), false);
            // Adds a second condition to the same string, requiring CL007848 = 0. Only rows
            // meeting both the date test and this test go into the sum.
            strExpend = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, strExpend, "CL007848", "=", 0);
            // GetSql_Sum takes table TB011007, columns CL011008 and CL011015, and the condition
            // built above, and returns SQL text. That text is used as the expression for the
            // Expenditures column instead of a stored column.
            strExpend = sqlinvoicefor.GetSql_Sum("TB011007", "CL011008", "CL011015", strExpend);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.Expenditures, strExpend);

            // The refund sum is built the same way from TB011643, but with only the date condition
            // on CL011646. Unlike the expenditure sum, no CL007848 filter is applied here.
            string strReturns = ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL011646", "<", sqlinvoicefor.WrapDate(dtEndingPeriod.AddDays(1)), false);
            strReturns = sqlinvoicefor.GetSql_Sum("TB011643", "CL011644", "CL011653", strReturns);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.ExpenditureRefunds, strReturns);

            // Totals for beginning of period.
            string strExpend_Begin = ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL011011", "<", sqlinvoicefor.WrapDate(dtBeginPeriod.AddDays(-1)), false);
            // The same expression as the period-end expenditure sum, except the cutoff is strictly
            // before one day earlier than dtBeginPeriod. With dtBeginPeriod on April 1, only rows
            // dated before March 31 are counted.
            strExpend_Begin = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, strExpend_Begin, "CL007848", "=", 0);
            strExpend_Begin = sqlinvoicefor.GetSql_Sum("TB011007", "CL011008", "CL011015", strExpend_Begin);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.TotalBeginPeriodExpenditures, strExpend_Begin);

            string strReturns_Begin = ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL011646", "<", sqlinvoicefor.WrapDate(dtBeginPeriod.AddDays(-1)), false);
            // This matches the period-end refund sum but uses the beginning-of-period cutoff, and
            // its result fills TotalBeginPeriodExpenditureRefunds.
            strReturns_Begin = sqlinvoicefor.GetSql_Sum("TB011643", "CL011644", "CL011653", strReturns_Begin);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.TotalBeginPeriodExpenditureRefunds, strReturns_Begin);

            // Display Columns.
            sqlinvoicefor.SelectColumn(sqlinvoicefor.FinalAmountThisPeriod);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.OriginalAmountThisPeriod);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.BalanceAtPeriodStart);

            sqlinvoicefor.SelectColumn(sqlinvoicefor.CashExpendituresThisPeriod);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.BalanceAtPeriodEnd);

            sqlinvoicefor.SelectColumn(sqlinvoicefor.CashExpendituresThruPeriodEnd);

            sqlinvoicefor.SelectColumn(sqlinvoicefor.NonMemoExpendituresThisPeriod);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.NonMemoExpendituresThruPeriodEnd);

            sqlinvoicefor.SelectColumn(sqlinvoicefor.DeductionsThisPeriod);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.DeductionsThruPeriodEnd);

            sqlinvoicefor.SelectColumn(sqlinvoicefor.ExpenditureRefundsThisPeriod);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.ExpenditureRefundsAfterPeriod);

            sqlinvoicefor.SelectColumn(sqlinvoicefor.ExpendituresThruPeriodEnd);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.ExpenditureRefundsThruPeriodEnd);

            sqlinvoicefor.SelectColumn(sqlinvoicefor.AccountFecTypeId);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.ActivityId);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.AllocatedState);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.FinalAmount);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.Balance);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.CandidateXId);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.CommunicationClassId);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.CommunicationType);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.CommunicationTypeId);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.ConduitOrganization);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.CreditCardPayment);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.InvoiceDate);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.DateLastUpdated);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.Description);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.ElectionDayExpId);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.ElectionId);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.EventId);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.ExpenditureTypeId);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.ExpenditureCategoryId);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.HKFlag);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.InvoiceId);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.Memo);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.OriginalAmount);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.Paid);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.PayeeId);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.Redesignated);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.RedesignatedInvoiceId);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.Redesignation);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.RedesignationInvoiceId);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.Reported);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.ReturnedCheck);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.ReturnedCheckInvoiceId);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.ReturnedCheckTransactionId);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.Selected);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.SupportOpposeFlag);

            // These three columns come from the expenditure category join.
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlexpenditurecategory.ExpenditureCategoryFECCode);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlexpenditurecategory.ExpenditureCategoryDescription);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlexpenditurecategory.ExpenditureCategoryFECDescription);

            // These columns come from the payee join. The payee's own City and State are selected
            // here, and the joined ZIP code's City and State follow right after.
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlpayee.PayeeId);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlpayee.FirstName);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlpayee.LastName);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlpayee.CompanyName);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlpayee.Street);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlpayee.Street2);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlpayee.ZipCode);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlpayee.City);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlpayee.State);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlpayee.Phone);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlpayee.PhoneExt);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlpayee.EntityTypeCode);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlpayee.CreditorTypeCode);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlpayee.PayeeFilerId);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlpayee.sqlzipcode_REMOVE_THIS_JOIN.City);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlpayee.sqlzipcode_REMOVE_THIS_JOIN.State);

            // These columns come from the election outer join made at the start of the method.
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlelection.ElectionFECCode);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlelection.ElectionName);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlelection.IsRecountCycleFund);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlelection.ElectionTypeId);

            // AltWhereDateTo caps InvoiceDate at dtEndingPeriod. There is no lower bound, so
            // invoices from before dtBeginPeriod are loaded too, which the beginning-of-period
            // sums rely on.
            sqlinvoicefor.AltWhereDateTo(sqlinvoicefor.InvoiceDate, dtEndingPeriod);
            // Keeps only invoices whose AccountFecTypeId is in the list 1, 0. The expenditure
            // query above accepts only 1.
            sqlinvoicefor.AltWhereInAnd(sqlinvoicefor.AccountFecTypeId, 1, 0);

            // Sorts by invoice date, then by invoice id, so invoices on the same date always come
            // out in a fixed order.
            sqlinvoicefor.strOrder = sqlinvoicefor.InvoiceDate.SqlColName + "," + sqlinvoicefor.InvoiceId.SqlColName;
            sqlinvoicefor.SqlLoad(sqlconn);

        }


    }
}
