/*
 * Loads three result sets into fields of the class: open invoices, lenders, and loan payments.
 * Each method builds a TrlCore SQL table object from the shared context field, attaches joins,
 * chooses columns, sets a filter and an order, then calls SqlLoad on the supplied connection,
 * leaving the rows in sqlinvoicefor, sqllender or sqlloanpayment for other code of the class. The
 * invoice query reads both dtBeginPeriod and dtEndingPeriod and the loan payment query reads
 * dtEndingPeriod, so those fields must be set before either is called.
 */
using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public partial class TrlDesk_Card_Disclosure_Data_FEC
    {

        /// <summary>
        /// Loads the invoices that still carry a positive balance on accounts of FEC type E. Along
        /// with the invoice, payee, expenditure category and election columns, it adds four
        /// computed totals, two as of the end of the period and two as of its start.
        /// </summary>
        public void GetSqlInvoicesF8(ExtCore_SqlConn sqlconn) {
            sqlinvoicefor = new TrlCore_SqlTable_Invoice(context, true);
            sqlinvoicefor = new TrlCore_SqlTable_Invoice(context);
            sqlinvoicefor.Join_Payee();
            sqlinvoicefor.Join_ExpenditureCategory();
            sqlinvoicefor.JoinOuter_Election();
            sqlinvoicefor.sqlpayee.JoinOuter_ZipCode();
            string strHoldWhere = "";
            // The filter takes rows whose CL011011 is before the day after dtEndingPeriod. If
            // dtEndingPeriod is the 30th at midnight, the bound is the 31st at midnight, so rows
            // dated anywhere on the 30th still count.
            strHoldWhere = ExtCore_SqlTable.StringFromRelation(context, "CL011011",
                "<", sqlinvoicefor.WrapDate(dtEndingPeriod.AddDays(1)), false);
            // GetSql_Sum builds an aggregate expression over TB011007 from the two column names
            // and the filter just made. SelectColumn then adds that expression as the value of the
            // Expenditures column rather than reading a stored column.
            strHoldWhere = sqlinvoicefor.GetSql_Sum("TB011007",
                        "CL011008", "CL011015", strHoldWhere);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.Expenditures, strHoldWhere);

            // The filter string is reset and rebuilt for each computed column, because each total
            // uses its own table, columns and date bound.
            strHoldWhere = "";
            // This is the same end-of-period bound, applied to CL011646 of TB011643 to give the
            // refund total.
            strHoldWhere = ExtCore_SqlTable.StringFromRelation(context, "CL011646",
                "<", sqlinvoicefor.WrapDate(dtEndingPeriod.AddDays(1)), false);
            strHoldWhere = sqlinvoicefor.GetSql_Sum("TB011643",
                        "CL011644", "CL011653", strHoldWhere);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.ExpenditureRefunds, strHoldWhere);

            strHoldWhere = "";
            // The begin-period totals use a strict bound of dtBeginPeriod with no extra day, so a
            // row dated exactly at dtBeginPeriod is left out. Both totals filter on the same date
            // column, so the activity inside the period equals the ending total minus this one.
            strHoldWhere = ExtCore_SqlTable.StringFromRelation(context, "CL011011",
                "<", sqlinvoicefor.WrapDate(dtBeginPeriod), false);
            strHoldWhere = sqlinvoicefor.GetSql_Sum("TB011007",
                        "CL011008", "CL011015", strHoldWhere);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.TotalBeginPeriodExpenditures, strHoldWhere);

            strHoldWhere = "";
            strHoldWhere = ExtCore_SqlTable.StringFromRelation(context, "CL011646",
                "<", sqlinvoicefor.WrapDate(dtBeginPeriod), false);
            strHoldWhere = sqlinvoicefor.GetSql_Sum("TB011643",
                        "CL011644", "CL011653", strHoldWhere);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.TotalBeginPeriodExpenditureRefunds, strHoldWhere);

            // The plain invoice columns follow. Each SelectColumn call adds one more column to the
            // same query, and none of them is filtered by date.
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
            // Columns from joined tables are taken through the join objects set up at the top of
            // the method, so those joins must exist before these calls.
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlexpenditurecategory.ExpenditureCategoryFECCode);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlexpenditurecategory.ExpenditureCategoryDescription);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlpayee.PayeeId);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlpayee.FirstName);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlpayee.LastName);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlpayee.CompanyName);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlpayee.Street);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlpayee.Street2);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlpayee.ZipCode);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlpayee.Phone);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlpayee.PhoneExt);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlpayee.EntityTypeCode);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlpayee.CreditorTypeCode);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlpayee.PayeeFilerId);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlpayee.City);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlpayee.State);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlpayee.sqlzipcode_REMOVE_THIS_JOIN.City);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlpayee.sqlzipcode_REMOVE_THIS_JOIN.State);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlelection.ElectionFECCode);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlelection.ElectionName);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlelection.IsRecountCycleFund);
            sqlinvoicefor.SelectColumn(sqlinvoicefor.sqlelection.ElectionTypeId);

            // AltWhere starts the condition and AltWhereAnd adds to it, so only invoices with a
            // balance above zero on an account of FEC type E are kept. A fully paid invoice with a
            // balance of 0 is dropped whatever its dates.
            sqlinvoicefor.AltWhere(sqlinvoicefor.Balance, ">", 0M);
            sqlinvoicefor.AltWhereAnd(sqlinvoicefor.AccountFecTypeId, "=", (int)TrlCore_Enum.FecTypeId.E);
            sqlinvoicefor.strOrder = "CL010996";
            // SqlLoad runs the assembled query on the given connection. The rows stay in
            // sqlinvoicefor and are replaced on the next call.
            sqlinvoicefor.SqlLoad(sqlconn);

        }
        /// <summary>
        /// Loads the lenders that have at least one row in TB011608, ordered by CL011486.
        /// </summary>
        public void GetSqlLenders(ExtCore_SqlConn sqlconn) {
            //SqlLender
            sqllender = new TrlCore_SqlTable_Lender(context, true);
            // The raw filter keeps a lender only if its CL011486 matches some CL011624 in
            // TB011608. EXISTS does not multiply rows, so a lender matched by many rows still
            // appears once, and a lender with no match is left out.
            sqllender.strWhere = " (EXISTS (SELECT CL011624 FROM TB011608 WHERE CL011486 = CL011624) )";
            sqllender.strOrder = "CL011486";
            sqllender.SqlLoad(sqlconn);
        }
        /// <summary>
        /// Loads every loan payment dated up to the end of the period on accounts of FEC type E,
        /// joined to its loan, the loan's lender and the lender's zip code, the loan's election,
        /// and the payment's account.
        /// </summary>
        public void GetSqlLoanPayments(ExtCore_SqlConn sqlconn) {
            sqlloanpayment = new TrlCore_SqlTable_LoanPayment(context);
            // The loan join has to come before the lender join that hangs off sqlloan, and the
            // lender join before its zip code outer join. Without that order the nested join
            // objects used below would not be there.
            sqlloanpayment.Join_Loan();
            sqlloanpayment.sqlloan.Join_Lender();
            sqlloanpayment.sqlloan.sqllender.JoinOuter_ZipCode();
            sqlloanpayment.sqlloan.JoinOuter_Election();
            sqlloanpayment.Join_Account();
            //SqlLoanPayment
            sqlloanpayment.SelectAll();
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlaccount.AccountFecTypeId);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.AccountFecTypeId);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.Amount);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.Balance);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.BankLoan);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.CheckNumber);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.Date);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.DateDue);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.DepositAccountId);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.DepositDate);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.Deposited);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.DepositId);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.Description);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.ElectionId);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.Guarantors);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.IncludeInDeposit);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.InterestRate);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.LenderId);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.LineOfCredit);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.LoanCollateralAccountId);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.LoanCollateralFutureReceipts);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.LoanCollateralFutureReceiptsDescr);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.LoanCollateralFutureReceiptsValue);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.LoanCollateralOther);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.LoanCollateralPerfectedInterest);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.LoanCollateralTraditional);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.LoanCollateralTraditionalDescr);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.LoanCollateralTraditionalValue);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.LoanCollateralTypeId);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.LoanId);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.Restructured);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.AuthTitle);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.BusFaxPhone);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.BusStreet);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.BusZipCode);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.CandidateFlag);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.CompanyName);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.CreditorTypeCode);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.Employer);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.EntityFilerId);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.EntityTypeCode);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.FaxPhone);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.FirstName);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.HomePhone);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.LastName);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.LenderId);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.Occupation);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.Street);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.Street2);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.WorkPhone);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.ZipCode);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.sqlzipcode.City);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.sqlzipcode.County);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.sqlzipcode.State);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqllender.sqlzipcode.ZipCode);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqlelection.ElectionFECCode);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqlelection.ElectionName);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqlelection.IsRecountCycleFund);
            sqlloanpayment.SelectColumn(sqlloanpayment.sqlloan.sqlelection.ElectionTypeId);

            // The upper bound is dtEndingPeriod and no lower bound is set, so payments from before
            // dtBeginPeriod are loaded too. The result covers all payments up to the end of the
            // period, not just those inside it.
            sqlloanpayment.AltWhereDateTo(sqlloanpayment.Date, dtEndingPeriod);
            sqlloanpayment.AltWhereAnd(sqlloanpayment.sqlaccount.AccountFecTypeId, "=", (int)TrlCore_Enum.FecTypeId.E);
            // The payments are sorted by CL011680 and then by CL011683, so rows that tie on the
            // first column keep a fixed order by the second.
            sqlloanpayment.strOrder = "CL011680 , CL011683";
            sqlloanpayment.SqlLoad(sqlconn);
        }
    }


}
