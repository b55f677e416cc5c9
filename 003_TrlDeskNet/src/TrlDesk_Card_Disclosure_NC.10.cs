/*
 * Builds and loads the SQL table objects that a disclosure report card draws on: expenditures,
 * expenditure refunds, loans, loan payments, receipts, a payee and earlier disclosure reports.
 * Most of them follow one pattern: a Get method creates a table object in a field, chooses its
 * columns and joins, and calls the matching _SetWhere method to compose a filter string; most then
 * load the table and attach this card as its owner. The _SetWhere methods read the table object
 * from its field, so the Get method that creates it must run first. Overloads rebuild the whole
 * filter and may narrow it further. Cycle filters share dtBeginCycle through dtEndingPeriod and,
 * when the disclosure spec sets LimitAggregateToElection, keep only rows for the primary and
 * general election ids.
 */
namespace TrlDeskNet
{
    using System;
    using ExtCore;
    using ExtDeskNet;
    using TrlCore;

    public partial class TrlDesk_Card_Disclosure_NC : TrlDesk_Card_Disclosure
    {
        /// <summary>
        /// Loads the expenditures booked against one invoice up to and including a cut-off date,
        /// ordered by expenditure date. The table object is created and its five columns selected
        /// only on the first call. Each later call reuses that object, replaces its filter and
        /// reloads it, so results from the previous call are overwritten.
        /// </summary>
        public void GetSqlExpenditureForRefundData(int intInvoiceId,DateTime dtEnd)
        {
            // Lazy creation: the column list must be set up only once, because selecting the same
            // columns again on a reused object would add them a second time.
            if (sqlExpenditureForRefundData == null)
            {
                sqlExpenditureForRefundData = new TrlCore_SqlTable_Expenditure(context);
                sqlExpenditureForRefundData.SelectColumn(sqlExpenditureForRefundData.ExpenditureId);
                sqlExpenditureForRefundData.SelectColumn(sqlExpenditureForRefundData.InvoiceId);
                sqlExpenditureForRefundData.SelectColumn(sqlExpenditureForRefundData.ExpenditureDate);
                sqlExpenditureForRefundData.SelectColumn(sqlExpenditureForRefundData.Amount);
                sqlExpenditureForRefundData.SelectColumn(sqlExpenditureForRefundData.PayeeId);
            }


            // Both conditions are rebuilt on every call, so a new invoice id or end date fully
            // replaces the previous filter rather than adding to it.
            string strWhereInvoiceId = TrlCore_SqlTable_Expenditure.StringFromRelation(context, sqlExpenditureForRefundData.InvoiceId, "=", intInvoiceId);
            // StringFromDateTo gives only an upper bound, so every earlier expenditure on the
            // invoice is included, however old it is.
            string strWhereDate = TrlCore_SqlTable.StringFromDateTo(context, sqlExpenditureForRefundData.ExpenditureDate, dtEnd);


            string strWhere = TrlCore_SqlTable.StringFromAnd(context, strWhereInvoiceId, strWhereDate);


            // The filter must be in place before SqlLoad below, because the load uses whatever
            // strWhere holds at that moment.
            sqlExpenditureForRefundData.strWhere = strWhere;

            // The second argument is passed through to SetOrder unchanged; the same value is used
            // for the amendment ordering further down.
            sqlExpenditureForRefundData.SetOrder(sqlExpenditureForRefundData.ExpenditureDate, 48683);


            // Loads synchronously into the reused object; callers read sqlExpenditureForRefundData
            // after this returns.
            sqlExpenditureForRefundData.SqlLoad(null);
        }

        /// <summary>
        /// Prepares the expenditure query for the whole report cycle but does not load it. Each
        /// call replaces sqlExpenditureForReportCycle with a new object, so a filter set earlier by
        /// a _SetWhere overload is lost. A caller that wants a narrower filter must call an
        /// overload after this method and then load the table itself.
        /// </summary>
        public void GetSqlExpendituresForReportCycle()
        {
            sqlExpenditureForReportCycle = new TrlCore_SqlTable_Expenditure(context);

            // The invoice join is needed because election, expenditure type, category and state
            // category all live on the invoice, and the _SetWhere overloads filter on them through
            // sqlinvoice.
            sqlExpenditureForReportCycle.Join_Invoice();
            // Outer-joins the state expenditure category, passing a fixed argument through
            // unchanged; the three-argument _SetWhere overload compares its ExpenditureCode.
            sqlExpenditureForReportCycle.sqlinvoice.JoinOuter_StateExpenditureCategory("TB052710");

            sqlExpenditureForReportCycle.SelectColumn(sqlExpenditureForReportCycle.Amount);
            sqlExpenditureForReportCycle.SelectColumn(sqlExpenditureForReportCycle.ExpenditureDate);
            sqlExpenditureForReportCycle.SelectColumn(sqlExpenditureForReportCycle.sqlinvoice.ExpenditureCategoryId);
            sqlExpenditureForReportCycle.SelectColumn(sqlExpenditureForReportCycle.sqlinvoice.ElectionId);
            sqlExpenditureForReportCycle.SelectColumn(sqlExpenditureForReportCycle.sqlinvoice.ExpenditureTypeId);
            sqlExpenditureForReportCycle.SelectColumn(sqlExpenditureForReportCycle.sqlinvoice.StateExpenditureCategoryId);
            sqlExpenditureForReportCycle.SelectColumn(sqlExpenditureForReportCycle.sqlinvoice.sqlstateexpenditurecategory.StateExpenditureCategoryId);
            sqlExpenditureForReportCycle.SelectColumn(sqlExpenditureForReportCycle.sqlinvoice.sqlstateexpenditurecategory.ExpenditureCode);

            // Sets the default filter of date range plus optional election limit, so the query has
            // a usable filter even if no overload is called afterwards.
            GetSqlExpendituresForReportCycle_SetWhere();

        }

        /// <summary>
        /// Default cycle filter for expenditures: expenditure date between the cycle start and the
        /// period end, plus the optional election limit. There is no committee condition here,
        /// unlike the receipt, loan and refund filters.
        /// </summary>
        public void GetSqlExpendituresForReportCycle_SetWhere()
        {
            string strWhereDate;
            string strWhereElection;
            string strWhere;

            // The range runs from the start of the election cycle, not the start of the reporting
            // period, so totals cover the cycle to date.
            DateTime dtStart = this.dtBeginCycle;
            DateTime dtEnd = this.dtEndingPeriod;

            strWhereDate = TrlCore_SqlTable_Expenditure.StringFromDateRange(context, sqlExpenditureForReportCycle.ExpenditureDate, dtStart, dtEnd);


            // The election ids are concatenated straight into the SQL text. With primary 12 and
            // general 13 the condition reads ElectionId column IN (12,13).
            if (this.sqldisclosurespec.LimitAggregateToElection.Data == true)
            {
                strWhereElection = this.sqlExpenditureForReportCycle.ElectionId.SqlColName + " IN (" + intElectionPrimary + "," + intElectionGeneral + ")";
                strWhereDate = TrlCore_SqlTable_Expenditure.StringFromAnd(context, strWhereDate, strWhereElection);
            }



            sqlExpenditureForReportCycle.strWhere = strWhereDate;

        }

        /// <summary>
        /// Cycle filter narrowed to up to five invoice expenditure-type ids or category ids.
        /// isExpenditureTypeID picks which invoice column the IN list tests. Any id equal to
        /// int.MinValue counts as not supplied and is skipped.
        /// </summary>
        public void GetSqlExpendituresForReportCycle_SetWhere(bool isExpenditureTypeID, int intId1, int intId2, int intId3, int intId4, int intId5)
        {
            string strWhereDate;
            string strWhereElection;
            string strWhere;
            string strIds = "";

            DateTime dtStart = this.dtBeginCycle;
            DateTime dtEnd = this.dtEndingPeriod;

            strWhereDate = TrlCore_SqlTable_Expenditure.StringFromDateRange(context, sqlExpenditureForReportCycle.ExpenditureDate, dtStart, dtEnd);


            if (this.sqldisclosurespec.LimitAggregateToElection.Data == true)
            {
                strWhereElection = this.sqlExpenditureForReportCycle.ElectionId.SqlColName + " IN (" + intElectionPrimary + "," + intElectionGeneral + ")";
                strWhereDate = TrlCore_SqlTable_Expenditure.StringFromAnd(context, strWhereDate, strWhereElection);
            }



            // Example: ids 3, int.MinValue, 7, int.MinValue, int.MinValue pass only 3 and 7 to
            // ChainIDsForIn, in that order, so the IN list holds just those two values.
            if (intId1 != int.MinValue) strIds = ChainIDsForIn(strIds, intId1);
            if (intId2 != int.MinValue) strIds = ChainIDsForIn(strIds, intId2);
            if (intId3 != int.MinValue) strIds = ChainIDsForIn(strIds, intId3);
            if (intId4 != int.MinValue) strIds = ChainIDsForIn(strIds, intId4);
            if (intId5 != int.MinValue) strIds = ChainIDsForIn(strIds, intId5);




            // When every id is int.MinValue, strIds stays empty and no type or category condition
            // is added. The query then returns every expenditure in the date and election range
            // rather than none.
            if (strIds != "")
            {
                // true tests the invoice ExpenditureTypeId and false tests ExpenditureCategoryId,
                // using the same id list either way.
                if (isExpenditureTypeID == true)
                    strWhere = this.sqlExpenditureForReportCycle.sqlinvoice.ExpenditureTypeId.SqlColName + " IN (" + strIds + ")";
                else
                    strWhere = this.sqlExpenditureForReportCycle.sqlinvoice.ExpenditureCategoryId.SqlColName + " IN (" + strIds + ")";


                strWhereDate = TrlCore_SqlTable_Expenditure.StringFromAnd(context,
                    strWhereDate, strWhere);

            }



            sqlExpenditureForReportCycle.strWhere = strWhereDate;


        }

        /// <summary>
        /// Cycle filter narrowed by the state expenditure category code from the outer join.
        /// flgInclude true keeps rows whose ExpenditureCode equals str2, and false keeps rows whose
        /// code differs from it.
        /// </summary>
        public void GetSqlExpendituresForReportCycle_SetWhere(bool flgInclude, string str2)
        {
            // StateExpenditureCategoryId

            string strWhere2;
            string strWhereDate;
            string strWhereElection;
            string strWhere;
            string strIds = "";

            DateTime dtStart = this.dtBeginCycle;
            DateTime dtEnd = this.dtEndingPeriod;

            strWhereDate = TrlCore_SqlTable_Expenditure.StringFromDateRange(context, sqlExpenditureForReportCycle.ExpenditureDate, dtStart, dtEnd);


            if (this.sqldisclosurespec.LimitAggregateToElection.Data == true)
            {
                strWhereElection = this.sqlExpenditureForReportCycle.ElectionId.SqlColName + " IN (" + intElectionPrimary + "," + intElectionGeneral + ")";
                strWhereDate = TrlCore_SqlTable_Expenditure.StringFromAnd(context, strWhereDate, strWhereElection);
            }

            string strStateExpenditureCategory;
            // A null str2 is treated as an empty code, and single quotes are doubled so the value
            // stays one SQL string literal; for example A'B becomes A''B.
            string strCode = (str2 ?? "").Replace("'", "''");

            // The code is compared as a quoted string literal, unlike the numeric id lists in the
            // other overloads.
            if (flgInclude )
                strStateExpenditureCategory = this.sqlExpenditureForReportCycle.sqlinvoice.sqlstateexpenditurecategory.ExpenditureCode.SqlColName +" = '" + strCode + "'"; 
            else
                strStateExpenditureCategory = this.sqlExpenditureForReportCycle.sqlinvoice.sqlstateexpenditurecategory.ExpenditureCode.SqlColName + " <> '" + strCode + "'";



            strWhere = "";

            if (strStateExpenditureCategory != "") strWhere = TrlCore_SqlTable_Expenditure.StringFromAnd(context, strWhereDate, strStateExpenditureCategory);

            // Unlike the other overloads, this one assigns the combined strWhere built on the line
            // above; it still includes the date and election conditions, because strWhereDate was
            // the first operand.
            sqlExpenditureForReportCycle.strWhere = strWhere;



        }
        /// <summary>
        /// Loads expenditure refunds for the report cycle and attaches this card as owner. The
        /// invoice join must come before the filter is built, because the election condition reads
        /// sqlinvoice.ElectionId.
        /// </summary>
        protected void GetSqlExpRefundForReportCycle()
        {
            sqlExpRefundForReportSummary = new TrlCore_SqlTable_ExpenditureRefund(context);

            // Refunds carry no election column of their own, so the election limit is applied
            // through the joined invoice.
            sqlExpRefundForReportSummary.Join_Invoice();
            sqlExpRefundForReportSummary.SelectColumn(sqlExpRefundForReportSummary.Amount);
            sqlExpRefundForReportSummary.SelectColumn(sqlExpRefundForReportSummary.CommitteeId);
            sqlExpRefundForReportSummary.SelectColumn(sqlExpRefundForReportSummary.Date);

            GetSqlExpRefundForReportCycle_SetWhere();

            sqlExpRefundForReportSummary.SqlLoad(null);

            // The owner is set after loading and before EnsureViewPresent, matching the loan, loan
            // payment and receipt loaders.
            sqlExpRefundForReportSummary.panelformOwner_Actual = this;
            sqlExpRefundForReportSummary.EnsureViewPresent();


        }
        /// <summary>
        /// Refund filter: refund date from cycle start to period end, CommitteeId at most
        /// intCommitteeID, plus the optional election limit on the joined invoice.
        /// </summary>
        public void GetSqlExpRefundForReportCycle_SetWhere()
        {
            string strWhere;
            string strWhereElection;
            string strWhereDate;

            DateTime dtStart = this.dtBeginCycle;
            DateTime dtEnd = this.dtEndingPeriod;

            strWhereDate = TrlCore_SqlTable_ExpenditureRefund.StringFromDateRange(context, sqlExpRefundForReportSummary.Date, dtStart, dtEnd);
            // StringFromRelationAnd ANDs the committee condition onto the date range in one step;
            // the operator is less-or-equal, not equality.
            strWhereDate = TrlCore_SqlTable_ExpenditureRefund.StringFromRelationAnd(context, strWhereDate, sqlExpRefundForReportSummary.CommitteeId, "<=", intCommitteeID);



            if (this.sqldisclosurespec.LimitAggregateToElection.Data == true)
            {
                strWhereElection = this.sqlExpRefundForReportSummary.sqlinvoice.ElectionId.SqlColName + " IN (" + intElectionPrimary + "," + intElectionGeneral + ")";
                strWhereDate = TrlCore_SqlTable_ExpenditureRefund.StringFromAnd(context, strWhereDate, strWhereElection);
            }




            sqlExpRefundForReportSummary.strWhere = strWhereDate;



        }


        public void GetSqlInvoicesForReportCycle()
        {


        }

        /// <summary>
        /// Loads loans for the report cycle with their amount, balance, due date and election
        /// columns, then attaches this card as owner. The filter is set between choosing the
        /// columns and loading.
        /// </summary>
        public void GetSqlLoanForReportCycle()
        {
            sqlLoanForReportSummary = new TrlCore_SqlTable_Loan(context);
            sqlLoanForReportSummary.SelectColumn(sqlLoanForReportSummary.Amount);
            sqlLoanForReportSummary.SelectColumn(sqlLoanForReportSummary.Balance);
            sqlLoanForReportSummary.SelectColumn(sqlLoanForReportSummary.BankLoan);
            sqlLoanForReportSummary.SelectColumn(sqlLoanForReportSummary.CommitteeId);
            sqlLoanForReportSummary.SelectColumn(sqlLoanForReportSummary.Date);
            sqlLoanForReportSummary.SelectColumn(sqlLoanForReportSummary.DateDue);
            sqlLoanForReportSummary.SelectColumn(sqlLoanForReportSummary.ElectionId);
            sqlLoanForReportSummary.SelectColumn(sqlLoanForReportSummary.LoanId);
            sqlLoanForReportSummary.SelectColumn(sqlLoanForReportSummary.MiscString1);


            // Must run after the table object exists, because the filter reads the Date,
            // CommitteeId and ElectionId columns from sqlLoanForReportSummary.
            GetSqlLoanForReportCycle_SetWhere();

            sqlLoanForReportSummary.SqlLoad(null);

            sqlLoanForReportSummary.panelformOwner_Actual = this;
            sqlLoanForReportSummary.EnsureViewPresent();


        }



        /// <summary>
        /// Loan filter: loan date from cycle start to period end, CommitteeId at most
        /// intCommitteeID, and, when the spec asks for it, the loan's own ElectionId in the primary
        /// or general id.
        /// </summary>
        public void GetSqlLoanForReportCycle_SetWhere()
        {
            string strWhere;
            string strWhereElection;
            string strWhereDate;

            DateTime dtStart = this.dtBeginCycle;
            DateTime dtEnd = this.dtEndingPeriod;

            strWhereDate = TrlCore_SqlTable_Loan.StringFromDateRange(context, sqlLoanForReportSummary.Date, dtStart, dtEnd);
            strWhereDate = TrlCore_SqlTable_Loan.StringFromRelationAnd(context, strWhereDate, sqlLoanForReportSummary.CommitteeId, "<=", intCommitteeID);


            if (this.sqldisclosurespec.LimitAggregateToElection.Data == true)
            {
                strWhereElection = this.sqlLoanForReportSummary.ElectionId.SqlColName + " IN (" + intElectionPrimary + "," + intElectionGeneral + ")";
                strWhereDate = TrlCore_SqlTable_Loan.StringFromAnd(context, strWhereDate, strWhereElection);
            }




            sqlLoanForReportSummary.strWhere = strWhereDate;


        }





        /// <summary>
        /// Loads loan payments for the report cycle. The loan join supplies the committee and
        /// election columns the filter needs, because those are read from the parent loan.
        /// </summary>
        public void GetSqlLoanRepaymentForReportCycle()
        {
            sqlLoanPaymentsForReportCycle = new TrlCore_SqlTable_LoanPayment(context);

            // Join_Loan must come before the SelectColumn calls and the filter, because both use
            // sqlLoanPaymentsForReportCycle.sqlloan.
            sqlLoanPaymentsForReportCycle.Join_Loan();

            sqlLoanPaymentsForReportCycle.SelectColumn(sqlLoanPaymentsForReportCycle.AmountTotal);
            sqlLoanPaymentsForReportCycle.SelectColumn(sqlLoanPaymentsForReportCycle.Date);
            sqlLoanPaymentsForReportCycle.SelectColumn(sqlLoanPaymentsForReportCycle.LoanId);
            sqlLoanPaymentsForReportCycle.SelectColumn(sqlLoanPaymentsForReportCycle.LoanPaymentId);
            sqlLoanPaymentsForReportCycle.SelectColumn(sqlLoanPaymentsForReportCycle.sqlloan.CommitteeId);
            sqlLoanPaymentsForReportCycle.SelectColumn(sqlLoanPaymentsForReportCycle.sqlloan.ElectionId);

            GetSqlLoanRepaymentForReportCycle_SetWhere();

            sqlLoanPaymentsForReportCycle.SqlLoad(null);

            sqlLoanPaymentsForReportCycle.panelformOwner_Actual = this;
            sqlLoanPaymentsForReportCycle.EnsureViewPresent();
        }




        /// <summary>
        /// Builds the loan payment condition: payment date within the cycle, parent loan
        /// CommitteeId at most intCommitteeID, and optionally the parent loan's election in the
        /// primary or general id.
        /// </summary>
        public void GetSqlLoanRepaymentForReportCycle_SetWhere()
        {
            string strWhere;
            string strWhereElection;
            string strWhereDate;

            DateTime dtStart = this.dtBeginCycle;
            DateTime dtEnd = this.dtEndingPeriod;

            strWhereDate = TrlCore_SqlTable_LoanPayment.StringFromDateRange(context, sqlLoanPaymentsForReportCycle.Date, dtStart, dtEnd);
            strWhereDate = TrlCore_SqlTable_LoanPayment.StringFromRelationAnd(context, strWhereDate, sqlLoanPaymentsForReportCycle.sqlloan.CommitteeId, "<=", intCommitteeID);


            if (this.sqldisclosurespec.LimitAggregateToElection.Data == true)
            {
                strWhereElection = sqlLoanPaymentsForReportCycle.sqlloan.ElectionId.SqlColName + " IN (" + intElectionPrimary + "," + intElectionGeneral + ")";
                strWhereDate = TrlCore_SqlTable_Loan.StringFromAnd(context, strWhereDate, strWhereElection);
            }


            sqlLoanForReportSummary.strWhere = strWhereDate;


        }



        /// <summary>
        /// Runs the base loan payment filter first and, only if flgForgiven is true, ANDs a
        /// condition that PrincipalForgiven is greater than zero onto the filter string the base
        /// overload wrote.
        /// </summary>
        public void GetSqlLoanRepaymentForReportCycle_SetWhere(bool flgForgiven)
        {

            // Called before the flag test so that the base filter is rebuilt even when flgForgiven
            // is false and the method returns early.
            GetSqlLoanRepaymentForReportCycle_SetWhere();

            string strWhereForgiven;

            if (flgForgiven == false)
                return;

            // context.UseQ chooses between the grid column name and the plain SQL column name for
            // the same PrincipalForgiven column.
            if (context.UseQ)
                strWhereForgiven = TrlCore_SqlTable_LoanPayment.StringFromRelation(context, sqlLoanPaymentsForReportCycle.PrincipalForgiven.SqlGridColName, ">", 0.00m);
            else
                strWhereForgiven = TrlCore_SqlTable_LoanPayment.StringFromRelation(context, sqlLoanPaymentsForReportCycle.PrincipalForgiven.SqlColName, ">", 0.00m);


            string strWhere;


            strWhere = sqlLoanForReportSummary.strWhere;

            strWhere = TrlCore_SqlTable.StringFromAnd(context, strWhere, strWhereForgiven);


            sqlLoanForReportSummary.strWhere = strWhere;


        }



        /// <summary>
        /// Same as the forgiven overload, except that it ANDs a condition that AmountInterest is
        /// greater than zero when flgInterest is true.
        /// </summary>
        public void GetSqlLoanRepaymentForReportCycle_SetWhere(bool flgInterest, int intId)
        {

            GetSqlLoanRepaymentForReportCycle_SetWhere();

            string strWhereInterest;

            // When flgInterest is false, the result is exactly the base filter.
            if (flgInterest == false)
                return;

            if (context.UseQ)
                strWhereInterest = TrlCore_SqlTable_LoanPayment.StringFromRelation(context, sqlLoanPaymentsForReportCycle.AmountInterest.SqlGridColName, ">", 0.00m);
            else
                strWhereInterest = TrlCore_SqlTable_LoanPayment.StringFromRelation(context, sqlLoanPaymentsForReportCycle.AmountInterest.SqlColName, ">", 0.00m);


            string strWhere;


            strWhere = sqlLoanForReportSummary.strWhere;

            strWhere = TrlCore_SqlTable.StringFromAnd(context, strWhere, strWhereInterest);


            sqlLoanForReportSummary.strWhere = strWhere;


        }

  






        /// <summary>
        /// Loads one payee with all columns, including virtual ones. The cycle start and period end
        /// are given to the table before loading, so values that depend on the cycle-through-period
        /// range use this card's dates.
        /// </summary>
        public void GetSqlPayee(int intPayeeID)
        {
            sqlPayee = new TrlCore_SqlTable_Payee(context);
            sqlPayee.SelectAllIncludingVirtual();

            // These must be set before SqlLoad, because the load happens at the end of this
            // method.
            sqlPayee.datetimeCycleStartforDerivation_cyclethurperiod = this.dtCycleStart;
            sqlPayee.datetimePeriodEndforDerivation_cyclethurperiod = this.ctlDateEnd.Value;
            GetSqlPayeeWhere(intPayeeID);

            sqlPayee.SqlLoad(null);
        }

        protected void GetSqlPayeeWhere(int intPayeeID)
        {
            // AltWhere sets the PayeeId equality condition directly on the table instead of going
            // through strWhere.
            sqlPayee.AltWhere(sqlPayee.PayeeId, "=", intPayeeID);

        }

        /// <summary>
        /// Loads earlier disclosure reports that overlap the current period, with all columns, and
        /// attaches this card as owner.
        /// </summary>
        private void GetSqlPriorDisclosureInPeriod()
        {
            sqlPriorDisclosureInPeriod = new TrlCore_SqlTable_DisclosureReport(context);
            sqlPriorDisclosureInPeriod.SelectAll();

            GetSqlPriorDisclosureInPeriod_SetWhere();

            sqlPriorDisclosureInPeriod.SqlLoad(null);

            sqlPriorDisclosureInPeriod.panelformOwner_Actual = this;
        }



        /// <summary>
        /// Finds other reports in the same election cycle whose period starts within the current
        /// period. A report counts as other if its type differs from the selected type, or if it
        /// has the fixed special type id and a MiscStr1 name different from the entered special
        /// report name.
        /// </summary>
        private void GetSqlPriorDisclosureInPeriod_SetWhere()
        {
            string strWhereElection;
            string strWhereTypeId;
            string strWhereSpecialMisc;
            string strWhereSpecial;
            string strWhereSpecialAndByName;
            string strWhereDate;
            string strWhere;

            // Uses dtBeginPeriod rather than dtBeginCycle, so only the current reporting period is
            // searched.
            DateTime dtStart = this.dtBeginPeriod;
            DateTime dtEnd = this.dtEndingPeriod;


            // The election condition compares against the id selected in ctlElectionCycle, not the
            // intElectionPrimary and intElectionGeneral fields used by the aggregate filters.
            strWhereElection = TrlCore_SqlTable_DisclosureReport.StringFromRelation(context, sqlPriorDisclosureInPeriod.ElectionId, "=", this.ctlElectionCycle.GetId());

            strWhereTypeId = TrlCore_SqlTable_DisclosureReport.StringFromRelation(context, sqlPriorDisclosureInPeriod.ReportTypeId, "!=", this.ctlReportType.GetId());
            strWhereSpecial = TrlCore_SqlTable_DisclosureReport.StringFromRelation(context, sqlPriorDisclosureInPeriod.ReportTypeId, "=", 50389);
            strWhereSpecialMisc = TrlCore_SqlTable_DisclosureReport.StringFromRelation(context, sqlPriorDisclosureInPeriod.MiscStr1, "!=", this.ctlSpecialReportName.Text);
            strWhereSpecialAndByName = TrlCore_SqlTable_DisclosureReport.StringFromAnd(context, strWhereSpecial, strWhereSpecialMisc);

            // The OR is built into strWhereTypeId before it is ANDed with election and date below;
            // this grouping decides whether the election and date tests apply to both
            // alternatives.
            strWhereTypeId = TrlCore_SqlTable_DisclosureReport.StringFromOr(context, strWhereTypeId, strWhereSpecialAndByName);


            // The range test uses only PeriodStartDate; a report that starts before dtBeginPeriod
            // is not matched even if it runs into the period.
            strWhereDate = TrlCore_SqlTable_DisclosureReport.StringFromDateRange(context, sqlPriorDisclosureInPeriod.PeriodStartDate, dtStart, dtEnd);

            strWhere = TrlCore_SqlTable_DisclosureReport.StringFromAnd(context, strWhereElection, strWhereTypeId);
            strWhere = TrlCore_SqlTable_DisclosureReport.StringFromAnd(context, strWhere, strWhereDate);


            sqlPriorDisclosureInPeriod.strWhere = strWhere;
        }

        /// <summary>
        /// Loads earlier filings of this same report, so an amendment can find what it amends,
        /// ordered by amendment number. The card is attached as owner after loading.
        /// </summary>
        private void GetSqlPriorDisclosureToAmendment()
        {
            sqlPriorToAmendment = new TrlCore_SqlTable_DisclosureReport(context);
            sqlPriorToAmendment.SelectAll();

            GetSqlPriorDisclosureToAmendment_SetWhere();

            sqlPriorToAmendment.SqlLoad(null);

            sqlPriorToAmendment.panelformOwner_Actual = this;

        }

        /// <summary>
        /// Matches reports in the selected election cycle with exactly the same period start and
        /// end dates, and either the selected report type, or the fixed special type with the same
        /// MiscStr1 name as the entered special report name.
        /// </summary>
        private void GetSqlPriorDisclosureToAmendment_SetWhere()
        {
            string strWhereElection;
            string strWhereTypeId;
            string strWhereType;
            string strWhereSpecialMisc;
            string strWhereSpecial;
            string strWhereSpecialAndByName;
            string strWhereStartDate;
            string strWhereEndDate;
            string strWhereDate;
            string strWhere;

            DateTime dtStart = this.dtBeginPeriod;
            DateTime dtEnd = this.dtEndingPeriod;


            strWhereElection = TrlCore_SqlTable_DisclosureReport.StringFromRelation(context, sqlPriorToAmendment.ElectionId, "=", this.ctlElectionCycle.GetId());
            strWhereElection = TrlCore_SqlTable_DisclosureReport.StringFromRelation(context, sqlPriorToAmendment.ElectionId, "=", this.ctlElectionCycle.GetId());

            // Mirror image of the in-period filter: here the type and name must be equal instead
            // of different.
            strWhereTypeId = TrlCore_SqlTable_DisclosureReport.StringFromRelation(context, sqlPriorToAmendment.ReportTypeId, "=", this.ctlReportType.GetId());

            strWhereSpecial = TrlCore_SqlTable_DisclosureReport.StringFromRelation(context, sqlPriorToAmendment.ReportTypeId, "=", 50389);

            strWhereSpecialMisc = TrlCore_SqlTable_DisclosureReport.StringFromRelation(context, sqlPriorToAmendment.MiscStr1, "=", this.ctlSpecialReportName.Text);


            strWhereSpecialAndByName = TrlCore_SqlTable_DisclosureReport.StringFromAnd(context, strWhereSpecial, strWhereSpecialMisc);
            strWhereTypeId = TrlCore_SqlTable_DisclosureReport.StringFromOr(context, strWhereTypeId, strWhereSpecialAndByName);



            // Exact date equality on both ends; a report whose period differs by even one day is
            // not treated as a prior version.
            strWhereStartDate = TrlCore_SqlTable_DisclosureReport.StringFromDate(context, sqlPriorToAmendment.PeriodStartDate, "=", dtStart);
            strWhereEndDate = TrlCore_SqlTable_DisclosureReport.StringFromDate(context, sqlPriorToAmendment.PeriodEndDate, "=", dtEnd);
            strWhereDate = TrlCore_SqlTable_DisclosureReport.StringFromAnd(context, strWhereStartDate, strWhereEndDate);


            strWhere = TrlCore_SqlTable_DisclosureReport.StringFromAnd(context, strWhereElection, strWhereTypeId);
            strWhere = TrlCore_SqlTable_DisclosureReport.StringFromAnd(context, strWhere, strWhereDate);


            this.sqlPriorToAmendment.strWhere = strWhere;


            // The order is set after the filter and before GetSqlPriorDisclosureToAmendment loads,
            // so the loaded rows come back ordered by AmendmentNumber.
            sqlPriorToAmendment.SetOrder(sqlPriorToAmendment.AmendmentNumber, 48683);





        }

        /// <summary>
        /// Loads receipts for the report cycle, with amount, committee, date, election and receipt
        /// type, then attaches this card as owner. ReceiptTypeId is selected so the overload below
        /// can filter on it.
        /// </summary>
        public void GetSqlReceiptForReportCycle()
        {
     

            sqlReceiptForReportSummary = new TrlCore_SqlTable_Receipt(context);
            sqlReceiptForReportSummary.SelectColumn(sqlReceiptForReportSummary.Amount);
            sqlReceiptForReportSummary.SelectColumn(sqlReceiptForReportSummary.CommitteeId);
            sqlReceiptForReportSummary.SelectColumn(sqlReceiptForReportSummary.Date);
            sqlReceiptForReportSummary.SelectColumn(sqlReceiptForReportSummary.ElectionId);
            sqlReceiptForReportSummary.SelectColumn(sqlReceiptForReportSummary.ReceiptTypeId);


            GetSqlReceiptForReportCycle_SetWhere();

            sqlReceiptForReportSummary.SqlLoad(null);

            sqlReceiptForReportSummary.panelformOwner_Actual = this;
            sqlReceiptForReportSummary.EnsureViewPresent();
        }

        /// <summary>
        /// Receipt filter: receipt date from cycle start to period end, CommitteeId at most
        /// intCommitteeID, plus the optional election limit on the receipt's own ElectionId.
        /// </summary>
        public void GetSqlReceiptForReportCycle_SetWhere()
        {
            string strWhere;
            string strWhereElection;
            string strWhereDate;

            DateTime dtStart = this.dtBeginCycle;
            DateTime dtEnd = this.dtEndingPeriod;

            strWhereDate = TrlCore_SqlTable_Receipt.StringFromDateRange(context, sqlReceiptForReportSummary.Date, dtStart, dtEnd);
            strWhereDate = TrlCore_SqlTable_Receipt.StringFromRelationAnd(context, strWhereDate, sqlReceiptForReportSummary.CommitteeId, "<=", intCommitteeID);


            if (this.sqldisclosurespec.LimitAggregateToElection.Data == true)
            {
                strWhereElection = this.sqlReceiptForReportSummary.ElectionId.SqlColName + " IN (" + intElectionPrimary + "," + intElectionGeneral + ")";
                strWhereDate = TrlCore_SqlTable_Receipt.StringFromAnd(context, strWhereDate, strWhereElection);
            }




            sqlReceiptForReportSummary.strWhere = strWhereDate;



        }

        /// <summary>
        /// Receipt cycle filter narrowed to up to two receipt type ids, kept with IN or excluded
        /// with NOT IN when flgNegate is set. An id equal to int.MinValue is skipped.
        /// </summary>
        public void GetSqlReceiptForReportCycle_SetWhere(int intId1,int intId2, bool flgNegate)
        {
            string strWhere;
            string strWhereElection;
            string strWhereDate;
            string strIds = "";
            string strConj = "";

            DateTime dtStart = this.dtBeginCycle;
            DateTime dtEnd = this.dtEndingPeriod;

            strWhereDate = TrlCore_SqlTable_Receipt.StringFromDateRange(context, sqlReceiptForReportSummary.Date, dtStart, dtEnd);
            strWhereDate = TrlCore_SqlTable_Receipt.StringFromRelationAnd(context, strWhereDate, sqlReceiptForReportSummary.CommitteeId, "<=", intCommitteeID);


            if (this.sqldisclosurespec.LimitAggregateToElection.Data == true)
            {
                strWhereElection = this.sqlReceiptForReportSummary.ElectionId.SqlColName + " IN (" + intElectionPrimary + "," + intElectionGeneral + ")";
                strWhereDate = TrlCore_SqlTable_Receipt.StringFromAnd(context, strWhereDate, strWhereElection);
            }





            if (intId1 != int.MinValue) strIds = ChainIDsForIn(strIds, intId1);
            if (intId2 != int.MinValue) strIds = ChainIDsForIn(strIds, intId2);

            // The spaces around IN and NOT IN matter, because strConj is concatenated directly
            // between the column name and the opening parenthesis.
            if (flgNegate)
                strConj = " NOT IN ";
            else
                strConj = " IN ";


            // With no ids supplied, flgNegate has no effect. Example: ids int.MinValue and
            // int.MinValue leave strIds empty, so all receipts in the range are kept, not all
            // excluded. Ids 4 and int.MinValue with flgNegate true exclude receipt type 4 only.
            if (strIds != "")
            {
                strWhere = this.sqlReceiptForReportSummary.ReceiptTypeId.SqlColName + strConj + "(" + strIds + ")";


                strWhereDate = TrlCore_SqlTable_Receipt.StringFromAnd(context,
                    strWhereDate, strWhere);

            }



            sqlReceiptForReportSummary.strWhere = strWhereDate;



        }




    }
}
