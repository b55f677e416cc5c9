/*
 * Builds a Form 3X disclosure from row sets that are already loaded and exposes it as text.
 * Generate runs Generate_F3X, then builds schedules A, B, C, C1, C2 and D. Generate_F3X scans the
 * row sets into paired totals held in private fields: period totals take only rows dated on or
 * after SqlDisc.PeriodStartDate, and cycle totals take every qualifying row. It then writes those
 * totals into the SqlForm3X lines and creates that table's single data row. The scanners must run
 * in the order Generate_F3X calls them, because some add to totals that an earlier scanner zeroes.
 * GetFecText concatenates the header, the F3X line, the text records and the schedules, so
 * Generate must run first.
 */
using ExtCore;
using System;
using System.Text;
using TrlCore;

namespace FecDisclosure
{
    /// <summary>
    /// FecForm3X inherits from FecForm the members used here without a declaration: context,
    /// FecReport, SqlDisc, SqlForm3X, FormHeader, FecFormText and the row sets that the scanners
    /// read by index through GetData. The totals are private auto-properties. Every scanner and the
    /// line writer share them through the instance, not through parameters or return values.
    /// </summary>
    public class FecForm3X : FecForm
    {
        /// <summary>
        /// The FEA case of GetExpenditures sets this for each row from TestForNonLevinFunds. When
        /// it is true, the full amount goes to the federal-only election activity totals. When it
        /// is false, the amount is split by account type between the Levin and non-Levin totals.
        /// </summary>
        private bool federalFundsOnly { get; set; }
        /// <summary>
        /// Running total of one contact's federal contributions, kept by FindAggregate and compared
        /// with FECContributionItemizedLevel in GetRCItemized and GetRContribution. A change of
        /// ContactId restarts it at the new row's amount, so it only holds a contact's true
        /// aggregate while that contact's rows arrive next to each other.
        /// </summary>
        private decimal AggregateAmount { get; set; }
        /// <summary>
        /// Total of Levin-account amounts for one invoice. TestForNonLevinFunds zeroes and rebuilds
        /// it on every call. FindAggregateLevin keeps it as a running total that restarts whenever
        /// InvoiceId changes.
        /// </summary>
        private decimal AggregateLevinAmount { get; set; }
        /// <summary>
        /// Payroll-deduction amounts (payment method 8) of the current contact that GetRCItemized
        /// placed in the unitemized period total. GetRContribution moves this amount to the
        /// itemized total if that contact's aggregate ends above the itemization level, then zeroes
        /// it for the next contact.
        /// </summary>
        private decimal AggregatePeriodPayrollAmount { get; set; }
        /// <summary>
        /// Most decCycle fields pair with a decPeriod field below that has the same suffix. The
        /// cycle field takes every qualifying row of the loaded set (some scanners also drop rows
        /// dated before CycleBeginDate). The period field takes only rows dated on or after
        /// PeriodStartDate. The suffixes split a total by contributor type or lender code.
        /// </summary>
        private decimal decCycleTotalContrib { get; set; }
        private decimal decCycleTotalContribCAN { get; set; }
        private decimal decCycleTotalContribIND { get; set; }
        private decimal decCycleTotalContribINDi { get; set; }
        private decimal decCycleTotalContribINDun { get; set; }
        private decimal decCycleTotalContribPAC { get; set; }
        private decimal decCycleTotalContribPPC { get; set; }
        private decimal decCycleTotalExpCtrFed { get; set; }
        /// <summary>
        /// Election activity (FEA) expenditures split three ways. FedOnly takes invoices where
        /// TestForNonLevinFunds found no Levin amount. Levin takes rows paid from a Levin account.
        /// NonLevin takes rows paid from a Federal or Joint account.
        /// </summary>
        private decimal decCycleTotalExpElctActFedOnly { get; set; }
        private decimal decCycleTotalExpElctActLevin { get; set; }
        private decimal decCycleTotalExpElctActNonLevin { get; set; }
        private decimal decCycleTotalExpenditures { get; set; }
        /// <summary>
        /// In-kind contributions (payment method 4) collected by GetRContribution. After all
        /// scanners have run, Generate_F3X adds them into the matching expenditure total.
        /// </summary>
        private decimal decCycleTotalExpendituresNonMonetary { get; set; }
        private decimal decCycleTotalExpendituresOTH { get; set; }
        private decimal decCycleTotalExpIndependent { get; set; }
        private decimal decCycleTotalExpLoanPayment { get; set; }
        private decimal decCycleTotalExpLoanPaymentCAN { get; set; }
        private decimal decCycleTotalExpLoanPaymentOTH { get; set; }
        private decimal decCycleTotalExpPrtyCoordinated { get; set; }
        private decimal decCycleTotalExpRefunds { get; set; }
        /// <summary>
        /// Federal and non-federal shares of SFN expenditures, produced by
        /// CalculateFederalAndNonFederalShares. For each row the two shares add up to the row
        /// amount.
        /// </summary>
        private decimal decCycleTotalExpSharedFed { get; set; }
        private decimal decCycleTotalExpSharedNonFed { get; set; }
        private decimal decCycleTotalfederalrefund { get; set; }
        private decimal decCycleTotalLevinTransfer { get; set; }
        private decimal decCycleTotalNonFederalTransfer { get; set; }
        private decimal decCycleTotalrefund { get; set; }
        private decimal decCycleTotalrefundIND { get; set; }
        private decimal decCycleTotalrefundPAC { get; set; }
        private decimal decCycleTotalrefundPPC { get; set; }
        private decimal decCycleTotalRLoans { get; set; }
        private decimal decCycleTotalRLoansCAN { get; set; }
        private decimal decCycleTotalRLoansOTH { get; set; }
        private decimal decCycleTotalROther { get; set; }
        private decimal decCycleTotalRRefundsRebates { get; set; }
        private decimal decCycleTotalTransferIn { get; set; }
        private decimal decCycleTotalTransferOut { get; set; }
        private decimal decPeriodTotalContrib { get; set; }
        private decimal decPeriodTotalContribCAN { get; set; }
        private decimal decPeriodTotalContribIND { get; set; }
        private decimal decPeriodTotalContribINDi { get; set; }
        private decimal decPeriodTotalContribINDun { get; set; }
        private decimal decPeriodTotalContribPAC { get; set; }
        private decimal decPeriodTotalContribPPC { get; set; }
        private decimal decPeriodTotalExpCtrFed { get; set; }
        private decimal decPeriodTotalExpElctActFedOnly { get; set; }
        private decimal decPeriodTotalExpElctActLevin { get; set; }
        private decimal decPeriodTotalExpElctActNonLevin { get; set; }
        private decimal decPeriodTotalExpenditures { get; set; }
        private decimal decPeriodTotalExpendituresNonMonetary { get; set; }
        private decimal decPeriodTotalExpendituresOTH { get; set; }
        private decimal decPeriodTotalExpIndependent { get; set; }
        private decimal decPeriodTotalExpLoanPayment { get; set; }
        private decimal decPeriodTotalExpLoanPaymentCAN { get; set; }
        private decimal decPeriodTotalExpLoanPaymentOTH { get; set; }
        private decimal decPeriodTotalExpPrtyCoordinated { get; set; }
        private decimal decPeriodTotalExpRefunds { get; set; }
        private decimal decPeriodTotalExpSharedFed { get; set; }
        private decimal decPeriodTotalExpSharedNonFed { get; set; }
        private decimal decPeriodTotalfederalrefund { get; set; }
        private decimal decPeriodTotalInvDebt { get; set; }
        private decimal decPeriodTotalInvOwed { get; set; }
        private decimal decPeriodTotalLevinTransfer { get; set; }
        private decimal decPeriodTotalLoanDebt { get; set; }
        private decimal decPeriodTotalLoanOwed { get; set; }
        private decimal decPeriodTotalNonFederalTransfer { get; set; }
        private decimal decPeriodTotalrefund { get; set; }
        private decimal decPeriodTotalrefundIND { get; set; }
        private decimal decPeriodTotalrefundPAC { get; set; }
        private decimal decPeriodTotalrefundPPC { get; set; }
        private decimal decPeriodTotalRLoans { get; set; }
        private decimal decPeriodTotalRLoansCAN { get; set; }
        private decimal decPeriodTotalRLoansOTH { get; set; }
        private decimal decPeriodTotalROther { get; set; }
        private decimal decPeriodTotalRRefundsRebates { get; set; }
        private decimal decPeriodTotalTransferIn { get; set; }
        private decimal decPeriodTotalTransferOut { get; set; }
        /// <summary>
        /// Account type of the SqlExpenditure row being classified. Each GetExpenditures iteration
        /// sets it, and TestForNonLevinFunds reads it, so that method reflects whichever
        /// expenditure row was current when it was called.
        /// </summary>
        private int AccountTypeId { get; set; }
        /// <summary>
        /// Account types of the current transfer row. GetAccountTransfers sets them per row and
        /// only compares them there.
        /// </summary>
        private int DepositAccount { get; set; }
        /// <summary>
        /// InvoiceId of the last row passed to FindAggregateLevin. A different id restarts
        /// AggregateLevinAmount.
        /// </summary>
        private int lastInvoiceID { get; set; }
        /// <summary>
        /// ContactId of the last row passed to FindAggregate. GetRContribution resets it to 0 and
        /// compares each row with it to detect that a new contact has started.
        /// </summary>
        private int lastVoterID { get; set; }
        private int PaymentAccount { get; set; }
        /// <summary>
        /// Form type text chosen by GetCompactData and copied into SqlForm3X.FormType.
        /// </summary>
        private string strAmendment { get; set; }
        /// <summary>
        /// Election date as yyyyMMdd text, or empty when the report code has no election.
        /// Generate_F3X parses it only when it is non-empty.
        /// </summary>
        private string strElectionDate { get; set; }
        private string strElectionState { get; set; }
        /// <summary>
        /// Report type code copied from SqlDisc. Its leading characters decide the form type,
        /// election code and election date in GetCompactData.
        /// </summary>
        private string strRptCode { get; set; }
        /// <summary>
        /// Election code, kept only for report codes starting with "12" and empty otherwise.
        /// Written to SqlForm3X.ElectionCode.
        /// </summary>
        private string strRptPgi { get; set; }
        /// <summary>
        /// Schedule builders that Generate creates and runs, each given this form. They are null
        /// until Generate runs, and GetFecText calls every one of them.
        /// </summary>
        public FecScheduleA_F3X FecScheduleA { get; set; }
        public FecScheduleB_F3X FecScheduleB { get; set; }
        public FecScheduleC_F3X FecScheduleC { get; set; }
        public FecScheduleC1_F3X FecScheduleC1 { get; set; }
        public FecScheduleC2_F3X FecScheduleC2 { get; set; }
        public FecScheduleD_F3X FecScheduleD { get; set; }

        public FecLine Line { get; set; }

        /// <summary>
        /// A second expenditure table. GetExpenditures loads it at the start of each call, and
        /// TestForNonLevinFunds walks it to find rows for the same invoice.
        /// </summary>
        public TrlCore_SqlTable_Expenditure SqlExpenditure_Levin { get; set; }
        /// <summary>
        /// Passes context and the report to FecForm. The Levin table is only built here;
        /// GetExpenditures loads its rows later.
        /// </summary>
        public FecForm3X(TrlCore_Context context,  FecReport fecreport) : base(context, fecreport)
        {
            SqlExpenditure_Levin = new TrlCore_SqlTable_Expenditure(context, true);
        }

        /// <summary>
        /// The overall progress bar gets a maximum of 8 to match the eight PerformStep calls below:
        /// header, Form 3X, and six schedules. Each step comes before the work it names.
        /// </summary>
        public override void Generate()
        {
            FecReport.ctlProgressOverAll.Minimum = 0;
            FecReport.ctlProgressOverAll.Maximum = 8;
            FecReport.ctlProgressOverAll.Value = 0;
            FecReport.ctlProgressOverAll.Step = 1;

            FecReport.ctlProgressOverAll.PerformStep("Creating.. Form Header");
            FormHeader = new FecFormHeader(context, this);
            FormHeader.Generate();

            // The text records are built before Form 3X but are written after the F3X line in
            // GetFecText.
            FecFormText = new FecFormText(context, FecReport);
            FecFormText.Generate();

            FecReport.ctlProgressOverAll.PerformStep("Creating.. Form 3X");
            // Must come before the copies and schedules below, because it fills the SqlForm3X
            // fields and creates that table's data row.
            Generate_F3X();

            SqlDisc.CloseReportCash.Data = SqlForm3X.Line08_ColA_EndingCashBalance.Data;
            SqlDisc.ReportReciepts.Data = SqlForm3X.Line06c_ColA_TotalReceipts.Data;
            SqlDisc.ReportDisbursements.Data = SqlForm3X.Line07_ColA_TotalDisbursements.Data;
            // These are the two fields that Generate_F3X reads from a prior report's row to seed
            // decCycleTotalContribINDi and decCycleTotalContribINDun.
            SqlDisc.ReportCycleContribINDi.Data = SqlForm3X.Line11ai_ColB_ItemizedContributionsFromIndividuals.Data;
            SqlDisc.ReportCycleContribINDun.Data = SqlForm3X.Line11aii_ColB_UnitemizedContributionsFromIndividuals.Data;

            // Schedules are built in the fixed order A, B, C, C1, C2, D, one progress step each.
            // GetFecText writes them out in the same order.
            FecReport.ctlProgressOverAll.PerformStep("Creating.. Schedule A");
            FecScheduleA = new FecScheduleA_F3X(context, this);
            FecScheduleA.Generate();
            FecReport.ctlProgressOverAll.PerformStep("Creating.. Schedule B");
            FecScheduleB = new FecScheduleB_F3X(context, this);
            FecScheduleB.Generate();
            FecReport.ctlProgressOverAll.PerformStep("Creating.. Schedule C");
            FecScheduleC = new FecScheduleC_F3X(context, this);
            FecScheduleC.Generate();
            FecReport.ctlProgressOverAll.PerformStep("Creating.. Schedule C1");
            FecScheduleC1 = new FecScheduleC1_F3X(context, this);
            FecScheduleC1.Generate();
            FecReport.ctlProgressOverAll.PerformStep("Creating.. Schedule C2");
            FecScheduleC2 = new FecScheduleC2_F3X(context, this);
            FecScheduleC2.Generate();
            FecReport.ctlProgressOverAll.PerformStep("Creating.. Schedule D");
            FecScheduleD = new FecScheduleD_F3X(context, this);
            FecScheduleD.Generate();

            // Forces both progress bars to their maximum, whatever count the last scanner reached.
            FecReport.ctlProgressCurrent.Text = "...";
            FecReport.ctlProgressCurrent.Value = FecReport.ctlProgressCurrent.Maximum;

            FecReport.ctlProgressOverAll.Text = "Status... Completed";
            FecReport.ctlProgressOverAll.Value = FecReport.ctlProgressOverAll.Maximum;
        }

        /// <summary>
        /// Splits a free-text name with ExtractNameParts and rebuilds it as prefix, first, middle,
        /// last, suffix through FecLine.Append_Name, then trims and returns it. Every part except
        /// the middle name is appended with true. The local variable Line hides the Line property,
        /// so the property is not touched.
        /// </summary>
        public string BuildCandidateName(string str)
        {
            string lastName = "";
            string firstName = "";
            string middle = "";
            string prefix = "";
            string suffix = "";


            // All five parts start as empty strings, so any part the splitter leaves unset
            // contributes empty text.
            ExtCore_Util.ExtractNameParts(context, str, ref lastName, ref firstName, ref middle, ref prefix, ref suffix);
            FecLine Line = new FecLine(context);
            Line.Append_Name(prefix, true);
            Line.Append_Name(firstName, true);
            Line.Append_Name(middle, false);
            Line.Append_Name(lastName, true);
            Line.Append_Name(suffix, true);
            Line.Trim();
            return Line.ToString();
        }

        /// <summary>
        /// Splits an amount at a fixed rate of 0.36. The federal share comes from
        /// ExtCore_Decimal.Multiply with 2 as its last argument, and the non-federal share is the
        /// remainder, so the two always add back exactly to decAmount. Example: 250.00 gives 90.00
        /// federal and 160.00 non-federal.
        /// </summary>
        public void CalculateFederalAndNonFederalShares(decimal decAmount, out decimal decFederalShare, out decimal decNonFederalShare)
        {
            decimal decFederalRate = 0.36m;
            decFederalShare = ExtCore_Decimal.Multiply(context, decAmount, decFederalRate, 2);
            decNonFederalShare = decAmount - decFederalShare;
        }

        /// <summary>
        /// Checks committee address fields and only adds warnings tied to the committee record;
        /// generation carries on either way. Because of Trim, a value of only spaces counts as
        /// missing.
        /// </summary>
        public void Create_Report_CheckRequiredFields()
        {
            if (context.global.sqlcommitteeMaster.Address1.Text.Trim() == "")
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Missing required committee's (Address Line 1)", context.global.sqlcommitteeMaster);
            }
            if (context.global.sqlcommitteeMaster.City.Text.Trim() == "")
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Missing required committee's (City)", context.global.sqlcommitteeMaster);
            }
            if (context.global.sqlcommitteeMaster.ZipCode.Text.Trim() == "")
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Missing required committee's (Zipcode)", context.global.sqlcommitteeMaster);
            }
        }

        /// <summary>
        /// Keeps AggregateAmount as a running total per contact over consecutive SqlContribution
        /// rows. Example: contact 7 gives 100 then 150, so the total reads 100 then 250; a
        /// following row for contact 9 of 50 restarts it at 50. GetRContribution calls this before
        /// GetRCItemized, so the total already includes the current row.
        /// </summary>
        public void FindAggregate()
        {
            if (lastVoterID == SqlContribution.ContactId.Data)
            {
                AggregateAmount += SqlContribution.Amount.Data;
            }
            else
            {
                AggregateAmount = SqlContribution.Amount.Data;
            }
            lastVoterID = SqlContribution.ContactId.Data;
        }

        /// <summary>
        /// Same running-total pattern as FindAggregate, keyed on SqlExpenditure.InvoiceId and kept
        /// in AggregateLevinAmount.
        /// </summary>
        public void FindAggregateLevin()
        {
            if (lastInvoiceID == SqlExpenditure.InvoiceId.Data)
            {
                AggregateLevinAmount += SqlExpenditure.Amount.Data;
            }
            else
            {
                AggregateLevinAmount = SqlExpenditure.Amount.Data;
            }
            lastInvoiceID = SqlExpenditure.InvoiceId.Data;
        }

        /// <summary>
        /// Seeds the carried-in individual totals from the prior report, runs every scanner, then
        /// fills SqlForm3X. Column A comes from period totals. Column B comes from cycle totals,
        /// each plus a registry decimal read by that line's own numeric key. The method ends with
        /// CreateDataRow, whose single row GetFecText_F3X requires.
        /// </summary>
        public void Generate_F3X()
        {
            Create_Report_CheckRequiredFields();

            // The cycle begins on 1 January of the year of PeriodStartDate, so a period starting
            // in April gets a cycle start in January of that year. GetExpLoanPayments,
            // GetExpRefunds and GetRLoans drop rows dated before it.
            SqlDisc.CycleBeginDate.Data = new DateTime(SqlDisc.PeriodStartDate.Data.Year, 1, 1);
            // A period that starts on 1 January skips the prior-report lookup. The two carried-in
            // totals then keep their current values, which are 0 on a new instance.
            if (SqlDisc.PeriodStartDate.Data != SqlDisc.CycleBeginDate.Data)
            {
                TrlCore_SqlTable_FEC_Disclosure_Report SqlDiscPrior = new TrlCore_SqlTable_FEC_Disclosure_Report(context);
                SqlDiscPrior.SelectColumn(SqlDiscPrior.ReportCycleContribINDi);
                SqlDiscPrior.SelectColumn(SqlDiscPrior.ReportCycleContribINDun);
                SqlDiscPrior.SelectColumn(SqlDiscPrior.ReportTypeCode);

                // The prior report is the one whose PeriodEndDate is the day before this period
                // starts. The date range has the same start and end day.
                DateTime dateTime = SqlDisc.PeriodStartDate.Data;
                dateTime = dateTime.AddDays(-1.0);
                SqlDiscPrior.AltWhereDateRange(SqlDiscPrior.PeriodEndDate, dateTime, dateTime);
                // Sorting by DisclosureReportId descending puts the most recently stored matching
                // report first, so it wins.
                SqlDiscPrior.strOrder = SqlDiscPrior.DisclosureReportId.SqlColName + " DESC ";
                SqlDiscPrior.SqlLoad();
                // The first row whose ReportTypeCode is not one of the six listed codes supplies
                // both totals, and the loop stops there. If rows exist but all carry listed codes,
                // both fields are left unchanged. Only an empty result sets them to zero.
                if (SqlDiscPrior.dtable.Rows.Count > 0)
                {
                    for (int n = 0; n < SqlDiscPrior.dtable.Rows.Count; n++)
                    {
                        SqlDiscPrior.GetData(n);
                        string strReportType = SqlDiscPrior.ReportTypeCode.Text;
                        if (strReportType != "F1" && strReportType != "F2" && strReportType != "F8" &&
                            strReportType != "24" && strReportType != "48" && strReportType != "F99")
                        {
                            decCycleTotalContribINDi = SqlDiscPrior.ReportCycleContribINDi.Data;
                            decCycleTotalContribINDun = SqlDiscPrior.ReportCycleContribINDun.Data;
                            break;
                        }
                    }
                }
                else
                {
                    decCycleTotalContribINDi = 0m;
                    decCycleTotalContribINDun = 0m;
                }
            }

            // The order matters. GetCompactData fills the strings written below. GetRContribution
            // resets the in-kind totals added in later. GetExpenditures zeroes
            // decCycleTotalExpenditures and decPeriodTotalExpenditures, and GetExpLoanPayments
            // then adds loan interest into them.
            GetCompactData();
            GetAccountTransfers();
            GetRContribution();
            GetExpCRefund();
            GetTransfersIn();
            GetExpenditures();
            GetExpRefunds();
            GetRLoans();
            GetROther();
            GetExpLoanPayments();
            GetDebtInvoices();
            GetDebtLoans();
            GetTransfersOut();
            // This null connection is passed to every GetSqlRegistryDecimal call below.
            ExtCore_SqlConn sqlConn = null;
            // In-kind contributions were already added to the contribution totals in
            // GetRContribution. Adding them here makes them count in both GetReceiptTotal and
            // GetDisbursements. This has to happen after GetExpenditures, which zeroes these
            // expenditure totals.
            decPeriodTotalExpenditures += decPeriodTotalExpendituresNonMonetary;            //'TRL-ANY-NON-MONETARY-CONTRIBUTION
            decCycleTotalExpenditures += decCycleTotalExpendituresNonMonetary;              //'TRL-ANY-NON-MONETARY-CONTRIBUTION
            SqlForm3X.FormType.Text = strAmendment;
            SqlForm3X.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            SqlForm3X.CommitteeName.Text = context.global.sqlcommitteeMaster.CommitteeName.Text;
            SqlForm3X.Street1.Text = context.global.sqlcommitteeMaster.Address1.Text;
            SqlForm3X.Street2.Text = context.global.sqlcommitteeMaster.Address2.Text;
            SqlForm3X.City.Text = context.global.sqlcommitteeMaster.City.Text;
            SqlForm3X.State.Text = context.global.sqlcommitteeMaster.State.Text;
            // Zip code goes through Assign_Truncate, not the plain Text assignment used for the
            // other address fields.
            SqlForm3X.ZipCode.Assign_Truncate(context.global.sqlcommitteeMaster.ZipCode.Text);
            SqlForm3X.ChangeOfAddress.Data = SqlDisc.AddressChanged.Data;
            SqlForm3X.QualifiedCommittee.Data = QualifiedTest();
            SqlForm3X.ReportCode.Text = strRptCode;
            SqlForm3X.ElectionCode.Text = strRptPgi;
            // The election date becomes an eight-digit yyyyMMdd integer. When strElectionDate is
            // empty, ElectionDate is left as it is.
            if (strElectionDate != "")
            {
                SqlForm3X.ElectionDate.Data = int.Parse(strElectionDate);
            }
            SqlForm3X.ElectionState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;
            // Period dates are stored as integers built from their yyyyMMdd text.
            SqlForm3X.PeriodBeginDate.Data = int.Parse(SqlDisc.PeriodStartDate.Data.ToString("yyyyMMdd"));
            SqlForm3X.PeriodEndDate.Data = int.Parse(SqlDisc.PeriodEndDate.Data.ToString("yyyyMMdd"));
            SqlForm3X.Line06b_ColA_BeginningCashBalance.Data = SqlDisc.BeginReportCash.Data;
            // GetReceiptTotal and GetDisbursements only add fields, so the repeated calls below
            // return the same value each time.
            SqlForm3X.Line06c_ColA_TotalReceipts.Data = GetReceiptTotal(false);
            SqlForm3X.Line06d_ColA_SubTotal.Data = SqlDisc.BeginReportCash.Data + GetReceiptTotal(false);
            SqlForm3X.Line07_ColA_TotalDisbursements.Data = GetDisbursements(false);
            if (SqlDisc.CloseReportCash.Data == 0m)
            {
                SqlForm3X.Line08_ColA_EndingCashBalance.Data = SqlForm3X.Line06d_ColA_SubTotal.Data - SqlForm3X.Line07_ColA_TotalDisbursements.Data;
            }
            else
            {
                SqlForm3X.Line08_ColA_EndingCashBalance.Data = SqlDisc.CloseReportCash.Data;
            }
            SqlForm3X.Line09_ColA_DebtsTo.Data = decPeriodTotalInvOwed + decPeriodTotalLoanOwed;
            SqlForm3X.Line10_ColA_DebtsBy.Data = decPeriodTotalInvDebt + decPeriodTotalLoanDebt;
            SqlForm3X.Line11ai_ColA_ItemizedContributionsFromIndividuals.Data = decPeriodTotalContribINDi;
            SqlForm3X.Line11aii_ColA_UnitemizedContributionsFromIndividuals.Data = decPeriodTotalContribINDun;
            SqlForm3X.Line11_ColA_TotalContributionsFromIndividuals.Data = decPeriodTotalContribIND;
            SqlForm3X.Line11b_ColA_ContributionsFromPoliticalPartyCommittees.Data = decPeriodTotalContribPPC;
            SqlForm3X.Line11c_ColA_ContributionsFromOtherPoliticalCommittees.Data = decPeriodTotalContribPAC;
            SqlForm3X.Line11d_ColA_TotalContributions.Data = decPeriodTotalContrib;
            SqlForm3X.Line12_ColA_TransfersFromAffiliatedAndOtherPartyCommittees.Data = decPeriodTotalTransferIn;
            SqlForm3X.Line13_ColA_LoansReceived.Data = decPeriodTotalRLoansOTH;
            SqlForm3X.Line14_ColA_LoanPaymentsReceived.Data = 0.0m;
            SqlForm3X.Line15_ColA_OffsetsToOperatingExpenditures.Data = decPeriodTotalExpRefunds + decPeriodTotalRRefundsRebates;
            SqlForm3X.Line16_ColA_FederalContributionRefunds.Data = decPeriodTotalfederalrefund;
            SqlForm3X.Line17_ColA_OtherFederalReceipts.Data = decPeriodTotalROther;
            SqlForm3X.Line18a_ColA_TransfersFromNonFederalAccountH3.Data = decPeriodTotalNonFederalTransfer;
            SqlForm3X.Line19_ColA_TotalReceipts.Data = GetReceiptTotal(false) + decPeriodTotalNonFederalTransfer + decPeriodTotalLevinTransfer;
            SqlForm3X.Line20_ColA_TotalFederalReceipts.Data = GetReceiptTotal(false);
            SqlForm3X.Line21ai_ColA_OperatingExpendituresFederalShare.Data = decPeriodTotalExpSharedFed;
            SqlForm3X.Line21aii_ColA_OperatingExpendituresNonFederalShare.Data = decPeriodTotalExpSharedNonFed;
            SqlForm3X.Line21b_ColA_OtherFederalOperatingExpenditures.Data = decPeriodTotalExpenditures;
            // Total operating expenditures are the other-federal total plus both shares of SFN
            // expenditures from CalculateFederalAndNonFederalShares.
            SqlForm3X.Line21c_ColA_TotalOperatingExpenditures.Data = decPeriodTotalExpenditures + decPeriodTotalExpSharedFed + decPeriodTotalExpSharedNonFed;
            SqlForm3X.Line22_ColA_TransferToAffiliatedAndOtherPartyCommittees.Data = decPeriodTotalTransferOut;
            SqlForm3X.Line23_ColA_ContributionsToFederalCandidateCommittees.Data = decPeriodTotalExpCtrFed;
            SqlForm3X.Line24_ColA_IndependentExpenditures.Data = decPeriodTotalExpIndependent;
            SqlForm3X.Line25_ColA_CoordinatedExpendituresMadeByPartyCommittees.Data = decPeriodTotalExpPrtyCoordinated;
            SqlForm3X.Line26_ColA_LoanRepaymentsMade.Data = decPeriodTotalExpLoanPaymentOTH;
            SqlForm3X.Line27_ColA_LoansMade.Data = 0.0m;
            SqlForm3X.Line28a_ColA_ContributionRefundsToIndividuals.Data = decPeriodTotalrefundIND;
            SqlForm3X.Line28b_ColA_ContributionRefundsToPoliticalPartyCommittees.Data = decPeriodTotalrefundPPC;
            SqlForm3X.Line28c_ColA_ContributionRefundsToOtherPoliticalCommittees.Data = decPeriodTotalrefundPAC;
            SqlForm3X.Line28d_ColA_TotalContributionRefunds.Data = decPeriodTotalrefund;
            SqlForm3X.Line29_ColA_OtherDisbursements.Data = decPeriodTotalExpendituresOTH;
            SqlForm3X.Line31_ColA_TotalDisbursements.Data = GetDisbursements(false);
            // Federal disbursements remove the non-federal SFN share, which
            // GetDisbursements(false) includes. Example: total 1000 containing a 64 non-federal
            // share gives 936.
            SqlForm3X.Line32_ColA_TotalFederalDisbursements.Data = GetDisbursements(false) - decPeriodTotalExpSharedNonFed;
            SqlForm3X.Line33_ColA_TotalContributions.Data = decPeriodTotalContrib;
            SqlForm3X.Line34_ColA_TotalContributionRefunds.Data = decPeriodTotalrefund;
            SqlForm3X.Line35_ColA_NetContributions.Data = decPeriodTotalContrib - decPeriodTotalrefund;
            SqlForm3X.Line36_ColA_TotalFederalOperatingExpenditures.Data = decPeriodTotalExpenditures + decPeriodTotalExpSharedFed;
            SqlForm3X.Line37_ColA_OffsetsToOperatingExpenditures.Data = decPeriodTotalExpRefunds + decPeriodTotalRRefundsRebates;
            SqlForm3X.Line38_ColA_NetOperatingExpenditures.Data = decPeriodTotalExpenditures + decPeriodTotalExpSharedFed - (decPeriodTotalExpRefunds + decPeriodTotalRRefundsRebates);
            // Column B starts from the 1 January balance stored on the disclosure record. The year
            // printed beside it is the year of PeriodStartDate.
            SqlForm3X.Line6a_ColB_CashOnHandJan1.Data = SqlDisc.BalanceJan1.Data;
            SqlForm3X.YearForLine6a.Data = SqlDisc.PeriodStartDate.Data.Year;
            SqlForm3X.Line6c_ColB_TotalReceipts.Data = GetReceiptTotal(true) + context.global.GetSqlRegistryDecimal(sqlConn, 48406);
            SqlForm3X.Line6d_ColB_Subtotal.Data = SqlDisc.BalanceJan1.Data + GetReceiptTotal(true) + context.global.GetSqlRegistryDecimal(sqlConn, 48407);
            SqlForm3X.Line07_ColB_TotalDisbursements.Data = GetDisbursements(true) + context.global.GetSqlRegistryDecimal(sqlConn, 48408);
            // A stored CloseReportCash overrides the computed ending balance in column B as well,
            // with no registry adjustment.
            if (SqlDisc.CloseReportCash.Data == 0m)
            {
                SqlForm3X.Line08_ColB_EndingCashBalance.Data = SqlForm3X.Line6d_ColB_Subtotal.Data - SqlForm3X.Line07_ColB_TotalDisbursements.Data + context.global.GetSqlRegistryDecimal(sqlConn, 48409);
            }
            else
            {
                SqlForm3X.Line08_ColB_EndingCashBalance.Data = SqlDisc.CloseReportCash.Data;
            }
            // Column B itemized equals the prior report's cycle figure plus this period's itemized
            // total plus the adjustment. Example: 4000 carried in and 1500 this period give 5500
            // before the adjustment.
            SqlForm3X.Line11ai_ColB_ItemizedContributionsFromIndividuals.Data = decCycleTotalContribINDi + decPeriodTotalContribINDi + context.global.GetSqlRegistryDecimal(sqlConn, 48410);
            SqlForm3X.Line11aii_ColB_UnitemizedContributionsFromIndividuals.Data = decCycleTotalContribINDun + decPeriodTotalContribINDun + context.global.GetSqlRegistryDecimal(sqlConn, 48411);
            SqlForm3X.Line11aiii_ColB_TotalContributionsFromIndividuals.Data = decCycleTotalContribIND + context.global.GetSqlRegistryDecimal(sqlConn, 48412);
            SqlForm3X.Line11b_ColB_ContributionsFromPoliticalPartyCommittees.Data = decCycleTotalContribPPC + context.global.GetSqlRegistryDecimal(sqlConn, 48413);
            SqlForm3X.Line11c_ColB_ContributionsFromOtherPoliticalCommittees.Data = decCycleTotalContribPAC + context.global.GetSqlRegistryDecimal(sqlConn, 48414);
            SqlForm3X.Line11d_ColB_TotalContributions.Data = decCycleTotalContrib + context.global.GetSqlRegistryDecimal(sqlConn, 48415);
            SqlForm3X.Line12_ColB_TransfersFromAffiliatedAndOtherPartyCommittees.Data = decCycleTotalTransferIn + context.global.GetSqlRegistryDecimal(sqlConn, 48416);
            SqlForm3X.Line13_ColB_LoansReceived.Data = decCycleTotalRLoansOTH + context.global.GetSqlRegistryDecimal(sqlConn, 48417);
            SqlForm3X.Line14_ColB_LoanPaymentsReceived.Data = 0.0m + context.global.GetSqlRegistryDecimal(sqlConn, 48418);
            SqlForm3X.Line15_ColB_OffsetsToOperatingExpenditures.Data = decCycleTotalExpRefunds + decCycleTotalRRefundsRebates + context.global.GetSqlRegistryDecimal(sqlConn, 48419);
            SqlForm3X.Line16_ColB_RefundsOfFederalContributions.Data = decCycleTotalfederalrefund + context.global.GetSqlRegistryDecimal(sqlConn, 48420);
            SqlForm3X.Line17_ColB_OtherFederalReceipts.Data = decCycleTotalROther + context.global.GetSqlRegistryDecimal(sqlConn, 48421);
            SqlForm3X.Line18a_ColB_TransfersFromNonFederalAccountH3.Data = decCycleTotalNonFederalTransfer + context.global.GetSqlRegistryDecimal(sqlConn, 48422);
            SqlForm3X.Line19_ColB_TotalReceipts.Data = GetReceiptTotal(true) + decCycleTotalNonFederalTransfer + decCycleTotalLevinTransfer + context.global.GetSqlRegistryDecimal(sqlConn, 48425);
            SqlForm3X.Line20_ColB_TotalFederalReceipts.Data = GetReceiptTotal(true) + context.global.GetSqlRegistryDecimal(sqlConn, 48426);
            SqlForm3X.Line21ai_ColB_OperatingExpendituresFederalShare.Data = decCycleTotalExpSharedFed + context.global.GetSqlRegistryDecimal(sqlConn, 48427);
            SqlForm3X.Line21aii_ColB_OperatingExpendituresNonFederalShare.Data = decCycleTotalExpSharedNonFed + context.global.GetSqlRegistryDecimal(sqlConn, 48428);
            SqlForm3X.Line21b_ColB_OtherFederalOperatingExpenditures.Data = decCycleTotalExpenditures + context.global.GetSqlRegistryDecimal(sqlConn, 48429);
            SqlForm3X.Line21c_ColB_TotalOperatingExpenditures.Data = decCycleTotalExpenditures + decCycleTotalExpSharedFed + decCycleTotalExpSharedNonFed + context.global.GetSqlRegistryDecimal(sqlConn, 48430);
            SqlForm3X.Line22_ColB_TransfersToAffiliatedAndOtherPartyCommittees.Data = decCycleTotalTransferOut + context.global.GetSqlRegistryDecimal(sqlConn, 48431);
            SqlForm3X.Line23_ColB_ContributionsToFederalCandidateCommittees.Data = decCycleTotalExpCtrFed + context.global.GetSqlRegistryDecimal(sqlConn, 48432);
            SqlForm3X.Line24_ColB_IndependentExpenditures.Data = decCycleTotalExpIndependent + context.global.GetSqlRegistryDecimal(sqlConn, 48433);
            SqlForm3X.Line25_ColB_CoordinatedExpendituresMadeByPartyCommittees.Data = decCycleTotalExpPrtyCoordinated + context.global.GetSqlRegistryDecimal(sqlConn, 48434);
            SqlForm3X.Line26_ColB_LoanRepaymentsMade.Data = decCycleTotalExpLoanPaymentOTH + context.global.GetSqlRegistryDecimal(sqlConn, 48435);
            SqlForm3X.Line27_ColB_LoansMade.Data = 0.0m + context.global.GetSqlRegistryDecimal(sqlConn, 48436);
            SqlForm3X.Line28a_ColB_ContributionRefundsToIndividuals.Data = decCycleTotalrefundIND + context.global.GetSqlRegistryDecimal(sqlConn, 48437);
            SqlForm3X.Line28b_ColB_ContributionRefundsToPoliticalPartyCommittees.Data = decCycleTotalrefundPPC + context.global.GetSqlRegistryDecimal(sqlConn, 48438);
            SqlForm3X.Line28c_ColB_ContributionRefundsToOtherPoliticalCommittees.Data = decCycleTotalrefundPAC + context.global.GetSqlRegistryDecimal(sqlConn, 48439);
            SqlForm3X.Line28d_ColB_TotalContributionRefunds.Data = decCycleTotalrefund + context.global.GetSqlRegistryDecimal(sqlConn, 48440);
            SqlForm3X.Line29_ColB_OtherDisbursements.Data = decCycleTotalExpendituresOTH + context.global.GetSqlRegistryDecimal(sqlConn, 48441);
            SqlForm3X.Line31_ColB_TotalDisbursements.Data = GetDisbursements(true) + context.global.GetSqlRegistryDecimal(sqlConn, 48446);
            SqlForm3X.Line32_TotalFederalDisbursements.Data = GetDisbursements(true) - decCycleTotalExpSharedNonFed + context.global.GetSqlRegistryDecimal(sqlConn, 48447);
            SqlForm3X.Line33_ColB_TotalContributions.Data = decCycleTotalContrib + context.global.GetSqlRegistryDecimal(sqlConn, 48448);
            SqlForm3X.Line34_ColB_TotalContributionRefunds.Data = decCycleTotalrefund + context.global.GetSqlRegistryDecimal(sqlConn, 48449);
            SqlForm3X.Line35_ColB_NetContributions.Data = decCycleTotalContrib - decCycleTotalrefund + context.global.GetSqlRegistryDecimal(sqlConn, 48450);
            SqlForm3X.Line36_ColB_TotalFederalOperatingExpenditures.Data = decCycleTotalExpenditures + decCycleTotalExpSharedFed + context.global.GetSqlRegistryDecimal(sqlConn, 48451);
            SqlForm3X.Line37_ColB_OffsetsToOperatingExpenditures.Data = decCycleTotalExpRefunds + decCycleTotalRRefundsRebates + context.global.GetSqlRegistryDecimal(sqlConn, 48452);
            SqlForm3X.Line38_ColB_NetOperatingExpenditures.Data = decCycleTotalExpenditures + decCycleTotalExpSharedFed - (decCycleTotalExpRefunds + decCycleTotalRRefundsRebates) + context.global.GetSqlRegistryDecimal(sqlConn, 48453);
            // Looks up the treasurer's name parts by the committee's TreasurerContactId. The id is
            // an int, so the where clause holds only its digits.
            TrlCore_SqlTable_Voter SqlTreasurer = new TrlCore_SqlTable_Voter(context);
            SqlTreasurer.SelectColumn(SqlTreasurer.FirstName);
            SqlTreasurer.SelectColumn(SqlTreasurer.LastName);
            SqlTreasurer.SelectColumn(SqlTreasurer.MiddleName);
            SqlTreasurer.SelectColumn(SqlTreasurer.Title);
            SqlTreasurer.SelectColumn(SqlTreasurer.Suffix);

            SqlTreasurer.strWhere = SqlTreasurer.ContactId.SqlColName + "=" + context.global.sqlcommitteeMaster.TreasurerContactId.Data.ToString();
            SqlTreasurer.Conditional = true;
            // When SqlRead returns 0, the name parts are copied from the voter record. Any other
            // result falls back to splitting the committee's TreasurerName text.
            if (SqlTreasurer.SqlRead() == 0)
            {
                SqlForm3X.TreasurerLastName.Text = SqlTreasurer.LastName.Text;
                SqlForm3X.TreasurerFirstName.Text = SqlTreasurer.FirstName.Text;
                SqlForm3X.TreasurerMiddleName.Text = SqlTreasurer.MiddleName.Text;
                SqlForm3X.TreasurerPrefix.Text = SqlTreasurer.Title.Text;
                SqlForm3X.TreasurerSuffix.Text = SqlTreasurer.Suffix.Text;
            }
            else
            {
                // The fallback stores each part with Assign_Truncate, not the plain Text
                // assignment used in the branch above.
                string strPrefix = "";
                string strFirstName = "";
                string strMiddleName = "";
                string strLastName = "";
                string strSuffix = "";
                ExtCore_Util.ExtractNameParts(context, context.global.sqlcommitteeMaster.TreasurerName.Text, ref strPrefix, ref strFirstName, ref strMiddleName, ref strLastName, ref strSuffix);
                SqlForm3X.TreasurerLastName.Assign_Truncate(strLastName);
                SqlForm3X.TreasurerFirstName.Assign_Truncate(strFirstName);
                SqlForm3X.TreasurerMiddleName.Assign_Truncate(strMiddleName);
                SqlForm3X.TreasurerPrefix.Assign_Truncate(strPrefix);
                SqlForm3X.TreasurerSuffix.Assign_Truncate(strSuffix);
            }
            // The signature date uses the same yyyyMMdd integer form as the period dates.
            SqlForm3X.DateSigned.Data = int.Parse(SqlDisc.SignatureDate.Data.ToString("yyyyMMdd"));
            SqlForm3X.Line18b_ColA_TransfersFromNonFederalAccountH5Levin.Data = decPeriodTotalLevinTransfer;
            SqlForm3X.Line18c_ColA_TotalNonFederalTransfers.Data = decPeriodTotalNonFederalTransfer + decPeriodTotalLevinTransfer;
            SqlForm3X.Line30ai_ColA_SharedFederalActivityH6FedShare.Data = decPeriodTotalExpElctActNonLevin;
            SqlForm3X.Line30aii_ColA_SharedFederalActivityH6NonFed.Data = decPeriodTotalExpElctActLevin;
            SqlForm3X.Line30b_ColA_NonAllocable100PctFedElectionActivity.Data = decPeriodTotalExpElctActFedOnly;
            SqlForm3X.Line30c_ColA_TotalFederalElectionActivity.Data = decPeriodTotalExpElctActFedOnly + decPeriodTotalExpElctActLevin + decPeriodTotalExpElctActNonLevin;
            SqlForm3X.Line18b_ColB_TransferFromNonFederalAccountH5Levin.Data = decCycleTotalLevinTransfer + context.global.GetSqlRegistryDecimal(sqlConn, 48423);
            SqlForm3X.Line18c_ColB_TotalNonFederalTransfers.Data = decCycleTotalNonFederalTransfer + decCycleTotalLevinTransfer + context.global.GetSqlRegistryDecimal(sqlConn, 48424);
            SqlForm3X.Line30ai_ColB_SharedFederalActivityH6FedShare.Data = decCycleTotalExpElctActNonLevin + context.global.GetSqlRegistryDecimal(sqlConn, 48442);
            SqlForm3X.Line30aii_ColB_SharedFederalActivityH6NonFed.Data = decCycleTotalExpElctActLevin + context.global.GetSqlRegistryDecimal(sqlConn, 48443);
            SqlForm3X.Line30b_ColB_NonAllocable100PctFedElectionActivity.Data = decCycleTotalExpElctActFedOnly + context.global.GetSqlRegistryDecimal(sqlConn, 48444);
            SqlForm3X.Line30c_ColB_TotalFederalElectionActivity.Data = decCycleTotalExpElctActFedOnly + decCycleTotalExpElctActLevin + decCycleTotalExpElctActNonLevin + context.global.GetSqlRegistryDecimal(sqlConn, 48445);
            // Creates the single SqlForm3X data row that GetFecText_F3X reads back, with
            // GetData(0).
            SqlForm3X.CreateDataRow();
        }

        /// <summary>
        /// Adds transfers from a Nonfederal or Levin account into a Federal or Joint account to the
        /// matching nonfederal or Levin totals. Every branch also requires the transfer date to be
        /// on or after PeriodStartDate. None of the four totals is zeroed here, so each call adds
        /// to whatever values they already hold.
        /// </summary>
        public void GetAccountTransfers()
        {
            if (SqlAccountTransfer.dtable.Rows.Count == 0)
            {
                return;
            }
            // The current progress bar is sized to the row count and advanced once per row, as in
            // every scanner below.
            FecReport.SetProgress_Current("Account Transfer", SqlAccountTransfer.dtable.Rows.Count);
            for (int rnum = 0; rnum < SqlAccountTransfer.dtable.Rows.Count; rnum++)
            {
                SqlAccountTransfer.GetData(rnum);
                FecReport.GetProgress_Current();

                PaymentAccount = SqlAccountTransfer.PaymentFecAccountTypeId.Data;
                DepositAccount = SqlAccountTransfer.DepositFecAccountTypeId.Data;

                // Nonfederal Account
                if (PaymentAccount == ClassRFC_Bank.AccountType.Nonfederal)
                {
                    if (DepositAccount == ClassRFC_Bank.AccountType.Federal || DepositAccount == ClassRFC_Bank.AccountType.Joint)
                    {
                        if (SqlAccountTransfer.Date.Data >= SqlDisc.PeriodStartDate.Data)
                        {
                            decCycleTotalNonFederalTransfer += SqlAccountTransfer.Amount.Data;
                        }
                    }
                }

                // Levin Account
                if (PaymentAccount == ClassRFC_Bank.AccountType.Levin)
                {
                    if (DepositAccount == ClassRFC_Bank.AccountType.Federal || DepositAccount == ClassRFC_Bank.AccountType.Joint)
                    {
                        if (SqlAccountTransfer.Date.Data >= SqlDisc.PeriodStartDate.Data)
                        {
                            decCycleTotalLevinTransfer += SqlAccountTransfer.Amount.Data;
                        }
                    }
                }

                // The period totals use the same account and date conditions as the cycle blocks
                // above.
                if (SqlAccountTransfer.Date.Data >= SqlDisc.PeriodStartDate.Data)
                {
                    if (PaymentAccount == ClassRFC_Bank.AccountType.Nonfederal)
                    {
                        if (DepositAccount == ClassRFC_Bank.AccountType.Federal || DepositAccount == ClassRFC_Bank.AccountType.Joint)
                        {
                            if (SqlAccountTransfer.Date.Data >= SqlDisc.PeriodStartDate.Data)
                            {
                                decPeriodTotalNonFederalTransfer += SqlAccountTransfer.Amount.Data;
                            }
                        }
                    }

                    // Levin Account
                    if (PaymentAccount == ClassRFC_Bank.AccountType.Levin)
                    {
                        if (DepositAccount == ClassRFC_Bank.AccountType.Federal || DepositAccount == ClassRFC_Bank.AccountType.Joint)
                        {
                            if (SqlAccountTransfer.Date.Data >= SqlDisc.PeriodStartDate.Data)
                            {
                                decPeriodTotalLevinTransfer += SqlAccountTransfer.Amount.Data;
                            }
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Chooses the form type: F3XA when AmendedReport is set, F3XN otherwise. Any code starting
        /// with "TER" overrides both to F3XT, so an amended report with such a code still gets
        /// F3XT.
        /// </summary>
        public void GetCompactData()
        {
            if (SqlDisc.AmendedReport.Data == true)
            {
                strAmendment = "F3XA";
            }
            else
            {
                strAmendment = "F3XN";
            }
            strRptCode = SqlDisc.ReportTypeCode.Text;
            if (strRptCode.StartsWith("TER") == true)
            {
                strAmendment = "F3XT"; // TERMINATION REPORT
            }
            // Only report codes starting with "12" carry an election code; every other code gets
            // an empty one.
            if (strRptCode.StartsWith("12") == true)
            {
                strRptPgi = SqlDisc.ElectionCode.Text;
            }
            else
            {
                strRptPgi = "";
            }
            // Codes starting with "12" or "30" load the election named by SqlDisc.ElectionId for
            // its date. All other codes leave both the date and state strings empty.
            if (strRptCode.StartsWith("12") == true || strRptCode.StartsWith("30") == true)
            {
                TrlCore_SqlTable_Election SqlElection = new TrlCore_SqlTable_Election(context, true);
                SqlElection.SqlRead(null, SqlDisc.ElectionId.Data);

                strElectionDate = SqlElection.ElectionDate.Data.ToString("yyyyMMdd");
                strElectionState = context.global.sqlcommitteeMaster.JurisdictionState.Text;
            }
            else
            {
                strElectionDate = "";
                strElectionState = "";
            }
        }
        /// <summary>
        /// Splits invoice balances at period end by sign. The method zeroes both totals first, so
        /// an empty invoice set leaves them at zero.
        /// </summary>
        public void GetDebtInvoices()
        {
            decimal decResult = 0.0m;
            decPeriodTotalInvDebt = 0.0m;
            decPeriodTotalInvOwed = 0.0m;

            if (SqlInvoice.dtable.Rows.Count == 0)
            {
                return;
            }

            FecReport.SetProgress_Current("Debt Totals", SqlInvoice.dtable.Rows.Count);
            for (int invLine = 0; invLine < SqlInvoice.dtable.Rows.Count; invLine++)
            {
                FecReport.GetProgress_Current();
                SqlInvoice.GetData(invLine);
                // An invoice is skipped only when its OriginalAmount is zero and it is marked
                // Paid. Returned checks are skipped in all cases.
                if (SqlInvoice.OriginalAmount.Data != decimal.Zero || SqlInvoice.Paid.Data == false)
                {
                    if (SqlInvoice.ReturnedCheck.Data == false)
                    {
                        // Example: balances of 200, -50 and 0 give a debt of 200 and an owed
                        // amount of 50. A zero balance changes neither total.
                        decResult = SqlInvoice.BalanceAtPeriodEnd.Data;
                        if (decResult > 0.0m)
                        {
                            decPeriodTotalInvDebt += decResult;
                        }
                        if (decResult < 0.0m)
                        {
                            decPeriodTotalInvOwed -= decResult;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Splits loan balances at period end by sign, as GetDebtInvoices does for invoices. Unlike
        /// GetRLoans, there is no account-type test, so loans from every account count.
        /// </summary>
        public void GetDebtLoans()
        {
            decimal decResult = 0.0m;
            decPeriodTotalLoanDebt = 0.0m;
            decPeriodTotalLoanOwed = 0.0m;

            if (SqlLoan.dtable.Rows.Count == 0)
            {
                return;
            }
            FecReport.SetProgress_Current("Loan Debt Totals", SqlLoan.dtable.Rows.Count);

            for (int loanLine = 0; loanLine < SqlLoan.dtable.Rows.Count; loanLine++)
            {
                FecReport.GetProgress_Current();
                SqlLoan.GetData(loanLine);
                // Memo loans and loans dated after the period end are left out.
                if (SqlLoan.FECMemoFlag.Data == true)
                {
                    continue;
                }
                if (SqlLoan.Date.Data > SqlDisc.PeriodEndDate.Data)
                {
                    continue;
                }
                decResult = SqlLoan.BalanceAtPeriodEnd.Data;
                if (decResult > 0.0m)
                {
                    decPeriodTotalLoanDebt += decResult;
                }
                if (decResult < 0.0m)
                {
                    decPeriodTotalLoanOwed -= decResult;
                }
            }
        }
        /// <summary>
        /// True sums cycle totals and false sums period totals. The cycle branch leaves out the
        /// shared and election activity totals, because GetExpenditures puts the full SFN and FEA
        /// amounts into decCycleTotalExpenditures. The period branch adds them here, because those
        /// cases never add to decPeriodTotalExpenditures.
        /// </summary>
        public decimal GetDisbursements(bool boolId)
        {
            decimal decResult = 0.0m;
            if (boolId)
            {
                decResult += decCycleTotalExpenditures;
                decResult += decCycleTotalExpIndependent;
                decResult += decCycleTotalExpCtrFed;
                decResult += decCycleTotalExpPrtyCoordinated;
                decResult += decCycleTotalTransferOut;
                // Loan principal repaid counts as a disbursement. The interest went into the
                // expenditure totals in GetExpLoanPayments.
                decResult += decCycleTotalExpLoanPayment;
                decResult += decCycleTotalrefund;
                decResult += decCycleTotalExpendituresOTH;
            }
            else
            {
                decResult += decPeriodTotalExpenditures;
                decResult += decPeriodTotalExpIndependent;
                decResult += decPeriodTotalExpCtrFed;
                decResult += decPeriodTotalExpPrtyCoordinated;
                decResult += decPeriodTotalTransferOut;
                decResult += decPeriodTotalExpLoanPayment;
                decResult += decPeriodTotalrefund;
                decResult += decPeriodTotalExpendituresOTH;
                // The two SFN shares add back to each row's amount, so together they stand for the
                // full shared expenditure in the period.
                decResult += decPeriodTotalExpSharedFed;
                decResult += decPeriodTotalExpSharedNonFed;
                decResult += decPeriodTotalExpElctActFedOnly + decPeriodTotalExpElctActLevin + decPeriodTotalExpElctActNonLevin;
            }
            return decResult;
        }
        /// <summary>
        /// Totals refunds of contributions paid from Federal accounts, sorted by contributor type
        /// into individual, PAC and party subtotals. The overall total takes every federal refund,
        /// including types that no case lists.
        /// </summary>
        public void GetExpCRefund()
        {
            decCycleTotalrefund = 0.0m;
            decPeriodTotalrefund = 0.0m;
            decCycleTotalrefundPPC = 0.0m;
            decPeriodTotalrefundPPC = 0.0m;
            decCycleTotalrefundPAC = 0.0m;
            decPeriodTotalrefundPAC = 0.0m;
            decCycleTotalrefundIND = 0.0m;
            decPeriodTotalrefundIND = 0.0m;
            if (SqlContributionRefund.dtable.Rows.Count == 0)
            {
                return;
            }

            FecReport.SetProgress_Current("Contribution Refunds", SqlContributionRefund.dtable.Rows.Count);
            for (int contribLine = 0; contribLine < SqlContributionRefund.dtable.Rows.Count; contribLine++)
            {
                FecReport.GetProgress_Current();
                SqlContributionRefund.GetData(contribLine);
                // Refunds from any account other than Federal are skipped before any total
                // changes.
                if (SqlContributionRefund.sqlaccount.AccountFecTypeId.Data != ClassRFC_Bank.AccountType.Federal)
                {
                    continue;
                }
                decCycleTotalrefund += SqlContributionRefund.Amount.Data;
                // In the cycle sort, types 1, 2, 3, 5 and 6 all go to the individual subtotal, 4
                // and 8 to PAC, and 7 to party.
                switch (SqlContributionRefund.sqlvoter.ContributorTypeId.Data)
                {
                    case 6:  // Candidate
                        decCycleTotalrefundIND += SqlContributionRefund.Amount.Data;
                        break;
                    case 3:
                        decCycleTotalrefundIND += SqlContributionRefund.Amount.Data;
                        break;
                    case 1:  // Individual
                    case 2:
                    case 5:  // Unidentified_Contributions
                        decCycleTotalrefundIND += SqlContributionRefund.Amount.Data;
                        break;
                    case 4:  // Political Action Committee
                    case 8:
                        decCycleTotalrefundPAC += SqlContributionRefund.Amount.Data;
                        break;
                    case 7:  // Political Party Committee
                        decCycleTotalrefundPPC += SqlContributionRefund.Amount.Data;
                        break;
                }
                // The period sort lists only types 1, 5 and 6 as individual. Types 2 and 3 reach
                // the period overall total but no period subtotal.
                if (SqlContributionRefund.Date.Data >= SqlDisc.PeriodStartDate.Data)
                {
                    decPeriodTotalrefund += SqlContributionRefund.Amount.Data;
                    switch (SqlContributionRefund.sqlvoter.ContributorTypeId.Data)
                    {
                        case 6:  // Candidate
                            decPeriodTotalrefundIND += SqlContributionRefund.Amount.Data;
                            break;
                        case 1:  // Individual
                        case 5:  // Unidentified_Contributions
                            decPeriodTotalrefundIND += SqlContributionRefund.Amount.Data;
                            break;
                        case 4:  // Political Action Committee
                        case 8:
                            decPeriodTotalrefundPAC += SqlContributionRefund.Amount.Data;
                            break;
                        case 7:  // Political Party Committee
                            decPeriodTotalrefundPPC += SqlContributionRefund.Amount.Data;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Classifies each expenditure by its itemized transaction code into operating, other,
        /// shared, independent, candidate, coordinated or election activity totals. Only the four
        /// totals below are zeroed at the start.
        /// </summary>
        public void GetExpenditures()
        {
            // Loaded on every call, before the loop, because TestForNonLevinFunds in the FEA case
            // reads these rows.
            SqlExpenditure_Levin.SqlLoad();

            decimal decResultFed;
            decimal decResultNonFed;
            int intInvoiceType = 0;
            decCycleTotalExpenditures = 0.0m;
            decPeriodTotalExpenditures = 0.0m;
            decCycleTotalExpendituresOTH = 0.0m;
            decPeriodTotalExpendituresOTH = 0.0m;
            string strTransactionCode = "";

            if (SqlExpenditure.dtable.Rows.Count == 0)
            {
                return;
            }
            FecReport.SetProgress_Current("Expenditures Totals", SqlExpenditure.dtable.Rows.Count);

            for (int expLine = 0; expLine < SqlExpenditure.dtable.Rows.Count; expLine++)
            {
                FecReport.GetProgress_Current();

                SqlExpenditure.GetData(expLine);
                // Credit card expenditures and memo records never reach any total.
                if (SqlExpenditure.CreditCardExpenditure.Data == true)
                {
                    continue;
                }
                if (SqlExpenditure.FECMemoFlag.Data == true)
                {
                    continue; // Test if this is a Memo record
                }

                // Stored in a field rather than a local so that TestForNonLevinFunds can read the
                // current row's account type.
                AccountTypeId = SqlExpenditure.sqlAccount.AccountFecTypeId.Data;

                // A bank service charge is always classed as EXP unless its expenditure type is 9.
                // All other rows take their transaction code from the expenditure type, and
                // intInvoiceType is updated only on that path.
                if (SqlExpenditure.Description.Text == "Bank Service Charge" && SqlExpenditure.sqlinvoice.ExpenditureTypeId.Data != 9) // 9 = debit card
                {
                    strTransactionCode = "EXP";
                }
                else
                {
                    intInvoiceType = SqlExpenditure.sqlinvoice.ExpenditureTypeId.Data;
                    strTransactionCode = SqlExpenditure.sqlexpendituretype.ItemizedTransactionCode.Text;
                }

                // Every case ends in continue, which leaves the switch and moves to the next row.
                // An unlisted code only adds a warning.
                switch (strTransactionCode)
                {
                    // Rows coded 24I are skipped without any total changing.
                    case "24I":
                        continue;
                    // EXP rows count only from Federal accounts.
                    case "EXP":      // Expenses
                        if (AccountTypeId != ClassRFC_Bank.AccountType.Federal)
                        {
                            continue;
                        }
                        decCycleTotalExpenditures += SqlExpenditure.Amount.Data;
                        if (SqlExpenditure.ExpenditureDate.Data >= SqlDisc.PeriodStartDate.Data)
                        {
                            decPeriodTotalExpenditures += SqlExpenditure.Amount.Data;
                        }

                        continue;
                    case "CVN":
                        string strTest = SqlExpenditure.sqlexpenditurecategory.ExpenditureCategoryFECCode.Text;
                        // CVN rows in FEC category 007, 011 or 012 go to other disbursements.
                        // Every other CVN category goes to operating expenditures. Both paths need
                        // a Federal account.
                        if (strTest == "007" || strTest == "011" || strTest == "012")
                        {
                            if (AccountTypeId != ClassRFC_Bank.AccountType.Federal)
                            {
                                continue;
                            }
                            decCycleTotalExpendituresOTH += SqlExpenditure.Amount.Data;
                            if (SqlExpenditure.ExpenditureDate.Data >= SqlDisc.PeriodStartDate.Data)
                            {
                                decPeriodTotalExpendituresOTH += SqlExpenditure.Amount.Data;
                            }

                        }
                        else
                        {
                            if (AccountTypeId != ClassRFC_Bank.AccountType.Federal)
                            {
                                continue;
                            }
                            decCycleTotalExpenditures += SqlExpenditure.Amount.Data;
                            if (SqlExpenditure.ExpenditureDate.Data >= SqlDisc.PeriodStartDate.Data)
                            {
                                decPeriodTotalExpenditures += SqlExpenditure.Amount.Data;
                            }

                        }
                        continue;
                    // SFN rows have no account test. The full amount goes into cycle expenditures
                    // and both shares into the shared totals. The period gets only the shares.
                    // Example: 100 adds 36 federal and 64 non-federal.
                    case "SFN":      // Share Federal/Nonfederal
                        CalculateFederalAndNonFederalShares(SqlExpenditure.Amount.Data, out decResultFed, out decResultNonFed);
                        decCycleTotalExpenditures += SqlExpenditure.Amount.Data;
                        decCycleTotalExpSharedFed += decResultFed;
                        decCycleTotalExpSharedNonFed += decResultNonFed;
                        if (SqlExpenditure.ExpenditureDate.Data >= SqlDisc.PeriodStartDate.Data)
                        {
                            decPeriodTotalExpSharedFed += decResultFed;
                            decPeriodTotalExpSharedNonFed += decResultNonFed;
                        }

                        continue;
                    // Independent expenditures (24E and 24A) count only from Federal accounts.
                    case "24E":      // Independent Expenditures
                    case "24A":      // Independent  Expenditures
                        if (AccountTypeId != ClassRFC_Bank.AccountType.Federal)
                        {
                            continue;
                        }
                        decCycleTotalExpIndependent += SqlExpenditure.Amount.Data;
                        if (SqlExpenditure.ExpenditureDate.Data >= SqlDisc.PeriodStartDate.Data)
                        {
                            decPeriodTotalExpIndependent += SqlExpenditure.Amount.Data;
                        }

                        continue;
                    // Candidate contributions (24K, 24Z) and coordinated expenditures (24C) have
                    // no account test, so any account counts.
                    case "24K":      // Contribution to Candidate
                    case "24Z":
                        decCycleTotalExpCtrFed += SqlExpenditure.Amount.Data;
                        if (SqlExpenditure.ExpenditureDate.Data >= SqlDisc.PeriodStartDate.Data)
                        {
                            decPeriodTotalExpCtrFed += SqlExpenditure.Amount.Data;
                        }

                        continue;
                    case "24C":      // Contribution to Party Coordinateed Expenditures
                        decCycleTotalExpPrtyCoordinated += SqlExpenditure.Amount.Data;
                        if (SqlExpenditure.ExpenditureDate.Data >= SqlDisc.PeriodStartDate.Data)
                        {
                            decPeriodTotalExpPrtyCoordinated += SqlExpenditure.Amount.Data;
                        }

                        continue;
                    // Codes 24N, 24U, 24F and 24T go to other disbursements, from Federal accounts
                    // only.
                    case "24N":
                    case "24U":
                    case "24F":
                    case "24T":
                        if (AccountTypeId != ClassRFC_Bank.AccountType.Federal)
                        {
                            continue;
                        }
                        decCycleTotalExpendituresOTH += SqlExpenditure.Amount.Data;
                        if (SqlExpenditure.ExpenditureDate.Data >= SqlDisc.PeriodStartDate.Data)
                        {
                            decPeriodTotalExpendituresOTH += SqlExpenditure.Amount.Data;
                        }

                        continue;
                    case "FEA":      // Payment for Federal Activity in connection with an election
                        // The full amount enters cycle expenditures before the split, whatever the
                        // account. When Levin funds were found for the invoice, Federal or Joint
                        // rows go to non-Levin, Levin rows to Levin, and rows from other accounts
                        // to neither.
                        federalFundsOnly = TestForNonLevinFunds(SqlExpenditure.InvoiceId.Data);
                        decCycleTotalExpenditures += SqlExpenditure.Amount.Data;
                        if (federalFundsOnly == false)
                        {
                            if (AccountTypeId == ClassRFC_Bank.AccountType.Federal || AccountTypeId == ClassRFC_Bank.AccountType.Joint)
                            {
                                decCycleTotalExpElctActNonLevin += SqlExpenditure.Amount.Data;
                            }

                            if (AccountTypeId == ClassRFC_Bank.AccountType.Levin)
                            {
                                decCycleTotalExpElctActLevin += SqlExpenditure.Amount.Data;
                            }
                            if (SqlExpenditure.ExpenditureDate.Data >= SqlDisc.PeriodStartDate.Data)
                            {
                                if (AccountTypeId == ClassRFC_Bank.AccountType.Federal || AccountTypeId == ClassRFC_Bank.AccountType.Joint)
                                {
                                    decPeriodTotalExpElctActNonLevin += SqlExpenditure.Amount.Data;
                                }

                                if (AccountTypeId == ClassRFC_Bank.AccountType.Levin)
                                {
                                    decPeriodTotalExpElctActLevin += SqlExpenditure.Amount.Data;
                                }
                            }

                        }
                        else
                        {
                            //If only the Federal Account was used
                            decCycleTotalExpElctActFedOnly += SqlExpenditure.Amount.Data;
                            if (SqlExpenditure.ExpenditureDate.Data >= SqlDisc.PeriodStartDate.Data)
                            {
                                decPeriodTotalExpElctActFedOnly += SqlExpenditure.Amount.Data;
                            }


                        }

                        continue;
                    // An unknown transaction code leaves the row out of every total and adds a
                    // warning that names the expenditure, payee and invoice ids.
                    default:
                        string strMessage = "When creating Form 3x we found\nthe Expenditure (" + SqlExpenditure.ExpenditureId.Data.ToString() +
                            ")\nwith the Payee ID (" + SqlExpenditure.PayeeId.Data.ToString() +
                            ")\nfor the Invoice ID (" + SqlExpenditure.InvoiceId.Data.ToString() +
                            ")\ndoes not have a correct Expenditure, \nthe Expenditure ID currently is (" + intInvoiceType.ToString() +
                            "), \nthe Expenditure Type currently is (" + strTransactionCode +
                            "), \ncorrect or call Trail Blazer Support for Help";
                        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "FM3x", strMessage);
                        continue;
                }
            }
        }
        /// <summary>
        /// Splits loan payments from Federal accounts, made on or after CycleBeginDate, into
        /// interest and principal. It zeroes its own six totals but adds interest into the
        /// expenditure totals that GetExpenditures zeroes, so it must run after that method.
        /// </summary>
        public void GetExpLoanPayments()
        {
            decCycleTotalExpLoanPayment = 0.0m;
            decPeriodTotalExpLoanPayment = 0.0m;
            decCycleTotalExpLoanPaymentCAN = 0.0m;
            decPeriodTotalExpLoanPaymentCAN = 0.0m;
            decCycleTotalExpLoanPaymentOTH = 0.0m;
            decPeriodTotalExpLoanPaymentOTH = 0.0m;
            if (SqlLoanPayment.dtable.Rows.Count == 0)
            {
                return;
            }
            FecReport.SetProgress_Current("Loan Payment Totals", SqlLoanPayment.dtable.Rows.Count);

            for (int loanPayLine = 0; loanPayLine < SqlLoanPayment.dtable.Rows.Count; loanPayLine++)
            {
                FecReport.GetProgress_Current();

                SqlLoanPayment.GetData(loanPayLine);
                if (SqlLoanPayment.sqlaccount.AccountFecTypeId.Data != ClassRFC_Bank.AccountType.Federal)
                {
                    continue;
                }
                if (SqlLoanPayment.Date.Data < SqlDisc.CycleBeginDate.Data)
                {
                    continue;
                }
                // Interest is treated as operating expenditure. Principal goes to the loan payment
                // totals.
                decCycleTotalExpenditures += SqlLoanPayment.AmountInterest.Data;
                decCycleTotalExpLoanPayment += SqlLoanPayment.AmountPrincipal.Data;
                bool boolResult = false;
                // The guarantee lookup runs only for loans that have guarantors. Otherwise
                // boolResult stays false.
                if (SqlLoan.IsGuarantors(SqlLoanPayment.LoanId.Data))
                {
                    boolResult = SqlLoanGuarantee.FindifCandidateGuaranteed(SqlLoanPayment.LoanId.Data);
                }
                // Principal goes to the CAN subtotal when the lender's creditor code is CAN, or
                // when FindifCandidateGuaranteed returned true. Everything else goes to OTH. The
                // period split below repeats the same rule.
                if (SqlLoanPayment.sqlloan.sqllender.CreditorTypeCode.Text == "CAN")
                {
                    decCycleTotalExpLoanPaymentCAN += SqlLoanPayment.AmountPrincipal.Data;
                }
                else
                {
                    if (boolResult)
                    {
                        decCycleTotalExpLoanPaymentCAN += SqlLoanPayment.AmountPrincipal.Data;
                    }
                    else
                    {
                        decCycleTotalExpLoanPaymentOTH += SqlLoanPayment.AmountPrincipal.Data;
                    }
                }
                if (SqlLoanPayment.Date.Data >= SqlDisc.PeriodStartDate.Data)
                {
                    decPeriodTotalExpenditures += SqlLoanPayment.AmountInterest.Data;
                    decPeriodTotalExpLoanPayment += SqlLoanPayment.AmountPrincipal.Data;
                    if (SqlLoanPayment.sqlloan.sqllender.CreditorTypeCode.Text == "CAN")
                    {
                        decPeriodTotalExpLoanPaymentCAN += SqlLoanPayment.AmountPrincipal.Data;
                    }
                    else
                    {
                        if (boolResult)
                        {
                            decPeriodTotalExpLoanPaymentCAN += SqlLoanPayment.AmountPrincipal.Data;
                        }
                        else
                        {
                            decPeriodTotalExpLoanPaymentOTH += SqlLoanPayment.AmountPrincipal.Data;
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Totals refunds of expenditures dated on or after CycleBeginDate. Refunds coded 24K go to
        /// decCycleTotalfederalrefund and decPeriodTotalfederalrefund, all others to the
        /// expenditure refund totals. No account test applies, and the two federalrefund totals are
        /// added to without being zeroed here.
        /// </summary>
        public void GetExpRefunds()
        {
            decCycleTotalExpRefunds = 0.0m;
            decPeriodTotalExpRefunds = 0.0m;
            string strTransactionCode = "";
            if (SqlExpenditureRefund.dtable.Rows.Count == 0)
            {
                return;
            }
            FecReport.SetProgress_Current("Expenditure Refund Totals", SqlExpenditureRefund.dtable.Rows.Count);

            for (int expRefLine = 0; expRefLine < SqlExpenditureRefund.dtable.Rows.Count; expRefLine++)
            {
                FecReport.GetProgress_Current();
                SqlExpenditureRefund.GetData(expRefLine);

                if (SqlExpenditureRefund.Date.Data < SqlDisc.CycleBeginDate.Data)
                {
                    continue;
                }
                strTransactionCode = SqlExpenditureRefund.sqlexpendituretype.ItemizedTransactionCode.Text;

                if (strTransactionCode != "24K") // REFUND FROM CANDIDATE
                {
                    decCycleTotalExpRefunds += SqlExpenditureRefund.Amount.Data;
                }
                else
                {
                    decCycleTotalfederalrefund += SqlExpenditureRefund.Amount.Data;
                }
                // The period totals use the same 24K split, limited to refunds dated on or after
                // PeriodStartDate.
                if (SqlExpenditureRefund.Date.Data >= SqlDisc.PeriodStartDate.Data)
                {
                    if (strTransactionCode != "24K") // REFUND FROM CANDIDATE
                    {
                        decPeriodTotalExpRefunds += SqlExpenditureRefund.Amount.Data;
                    }
                    else
                    {
                        decPeriodTotalfederalrefund += SqlExpenditureRefund.Amount.Data;
                    }
                }
            }
        }
        /// <summary>
        /// Adds one individual-routed contribution to the cycle and period individual totals.
        /// Within the period it picks itemized or unitemized by the contact's running aggregate,
        /// the row's own absolute amount, or ForceItemization. FindAggregate has already added this
        /// row to AggregateAmount.
        /// </summary>
        public void GetRCItemized()
        {
            decCycleTotalContribIND = decCycleTotalContribIND + SqlContribution.Amount.Data;
            if (SqlContribution.ContributionDate.Data.Date >= SqlDisc.PeriodStartDate.Data)
            {
                decPeriodTotalContribIND = decPeriodTotalContribIND + SqlContribution.Amount.Data;
                // Example with a level of 200: a contact gives 150 (aggregate 150, unitemized),
                // then 100 (aggregate 250, itemized). The earlier 150 stays unitemized unless it
                // was a payroll deduction, which GetRContribution may later move.
                if (AggregateAmount > SqlDisc.FECContributionItemizedLevel.Data || ExtCore_Decimal.GetAbsolute(context, SqlContribution.Amount.Data) > SqlDisc.FECContributionItemizedLevel.Data || SqlContribution.ForceItemization.Data == true)
                {
                    decPeriodTotalContribINDi = decPeriodTotalContribINDi + SqlContribution.Amount.Data;
                }
                else
                {
                    if (SqlContribution.Amount.Data < 0.0m)
                    {
                        // For a negative row, subtracting it restores the aggregate as it stood
                        // before this row. Example with a level of 200: aggregate 230 then a row
                        // of -50 gives 180, and 180 - (-50) = 230 > 200, so the reduction is
                        // itemized.
                        if (AggregateAmount - SqlContribution.Amount.Data > SqlDisc.FECContributionItemizedLevel.Data)
                        {
                            decPeriodTotalContribINDi = decPeriodTotalContribINDi + SqlContribution.Amount.Data;
                        }
                        else
                        {
                            // Payroll amounts counted as unitemized are also tracked so
                            // GetRContribution can move them if the contact later passes the
                            // level.
                            if (SqlContribution.PaymentMethodId.Data == 8) // payroll deduction
                            {
                                AggregatePeriodPayrollAmount = AggregatePeriodPayrollAmount + SqlContribution.Amount.Data;
                            }
                            decPeriodTotalContribINDun = decPeriodTotalContribINDun + SqlContribution.Amount.Data;
                        }
                    }
                    else
                    {
                        if (SqlContribution.PaymentMethodId.Data == 8) // payroll deduction
                        {
                            AggregatePeriodPayrollAmount = AggregatePeriodPayrollAmount + SqlContribution.Amount.Data;
                        }
                        decPeriodTotalContribINDun = decPeriodTotalContribINDun + SqlContribution.Amount.Data;
                    }
                }
            }
        }
        /// <summary>
        /// Totals contributions into Federal accounts by contributor type, routing individual types
        /// through GetRCItemized. It also tracks in-kind amounts and moves a contact's payroll
        /// deductions to itemized once that contact's aggregate is known. It zeroes its totals and
        /// aggregates first, but not the carried-in cycle itemized and unitemized fields.
        /// </summary>
        public void GetRContribution()
        {
            decCycleTotalContrib = 0.0m;
            decPeriodTotalContrib = 0.0m;
            decCycleTotalContribPPC = 0.0m;
            decPeriodTotalContribPPC = 0.0m;
            decCycleTotalContribPAC = 0.0m;
            decPeriodTotalContribPAC = 0.0m;
            decCycleTotalContribCAN = 0.0m;
            decPeriodTotalContribCAN = 0.0m;
            decCycleTotalContribIND = 0.0m;
            decPeriodTotalContribINDi = 0.0m;
            decPeriodTotalContribINDun = 0.0m;
            decPeriodTotalExpendituresNonMonetary = 0.0m;
            decCycleTotalExpendituresNonMonetary = 0.0m;
            AggregatePeriodPayrollAmount = 0.0m;
            AggregateAmount = 0.0m;
            lastVoterID = 0;

            // An empty contribution set adds a warning and leaves every total at zero.
            if (SqlContribution.dtable.Rows.Count == 0)
            {
                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "F3", "No Information for Form FEC 3 Expenditures");
                return;
            }
            FecReport.SetProgress_Current("Countribution Totals", SqlContribution.dtable.Rows.Count);

            for (int contribLine = 0; contribLine < SqlContribution.dtable.Rows.Count; contribLine++)
            {
                FecReport.GetProgress_Current();

                SqlContribution.GetData(contribLine);

                if (SqlContribution.FECMemoFlag.Data == true)
                {
                    continue;
                }
                // On a change of contact, AggregateAmount still belongs to the previous contact.
                // Example with a level of 200 and payroll rows of 80, 80 and 80: the first two
                // stay unitemized (payroll 160) and the third is itemized at aggregate 240. At the
                // next contact, 240 > 200 moves the 160, leaving 240 itemized.
                if (lastVoterID != SqlContribution.ContactId.Data)
                {
                    if (AggregateAmount > SqlDisc.FECContributionItemizedLevel.Data)
                    {
                        decPeriodTotalContribINDi = decPeriodTotalContribINDi + AggregatePeriodPayrollAmount;
                        decPeriodTotalContribINDun = decPeriodTotalContribINDun - AggregatePeriodPayrollAmount;
                    }
                    AggregatePeriodPayrollAmount = 0.0m;

                }
                // Rows with payment method 9 only get a warning when TransferInId is not positive.
                // They never reach a total.
                if (SqlContribution.PaymentMethodId.Data == 9) // automatic accounting transfer
                {
                    if (SqlContribution.TransferInId.Data <= 0)
                    {
                        FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "FM3x", "contribution marked as Transfer-in record, without supporting Transferin ID", SqlContribution.sqlvoter);
                    }
                }
                else if (SqlContribution.AccountFecTypeId.Data == ClassRFC_Bank.AccountType.Federal)
                {
                    // Skip over purposefully ignored checks (See transfer out from loan account)
                    if (SqlContribution.ExemptLegalServiceFlag.Data == true)
                    {
                        continue;
                    }
                    // FindAggregate runs before the payment-method and flag test below. Rows that
                    // the test then leaves out still count toward the contact's aggregate.
                    FindAggregate();
                    // Debit card payments (method 10) and rows flagged as pass-through earmarks,
                    // redesignations or reattributions are left out of every contribution total.
                    if (SqlContribution.PaymentMethodId.Data != 10 && (SqlContribution.EarmarkGoingOutPassThroughFlag.Data == false && SqlContribution.Redesignation.Data == false && SqlContribution.Reattribution.Data == false && SqlContribution.Reattributed.Data == false && SqlContribution.Redesignated.Data == false)) // 10 = debit card
                    {
                        decCycleTotalContrib = decCycleTotalContrib + SqlContribution.Amount.Data;
                        // An in-kind amount is counted both as a contribution here and as
                        // non-monetary expenditure. Generate_F3X later adds the non-monetary
                        // totals into expenditures.
                        if (SqlContribution.PaymentMethodId.Data == 4) // in-kind
                        {
                            decCycleTotalExpendituresNonMonetary = decCycleTotalExpendituresNonMonetary + SqlContribution.Amount.Data;
                        }
                        if (SqlContribution.ContributionDate.Data.Date >= SqlDisc.PeriodStartDate.Data)
                        {
                            decPeriodTotalContrib = decPeriodTotalContrib + SqlContribution.Amount.Data;
                            if (SqlContribution.PaymentMethodId.Data == 4) // in-kind
                            {
                                decPeriodTotalExpendituresNonMonetary = decPeriodTotalExpendituresNonMonetary + SqlContribution.Amount.Data;
                            }
                        }

                        switch (SqlContribution.sqlvoter.ContributorTypeId.Data)
                        {
                            case 6:     // Candidate
                                // A type-6 row counts as the candidate's own contribution only
                                // when its ContactId matches the committee's CandidateContactId.
                                // Otherwise it warns and is handled as an individual contribution.
                                if (context.global.sqlcommitteeMaster.CandidateContactId.Data == SqlContribution.ContactId.Data)
                                {
                                    decCycleTotalContribCAN = decCycleTotalContribCAN + SqlContribution.Amount.Data;
                                    if (SqlContribution.ContributionDate.Data.Date >= SqlDisc.PeriodStartDate.Data)
                                    {
                                        decPeriodTotalContribCAN = decPeriodTotalContribCAN + SqlContribution.Amount.Data;
                                    }
                                }
                                else
                                {
                                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "F3X", "Voter " + SqlContribution.sqlvoter.FirstName.Text + " " + SqlContribution.sqlvoter.LastName.Text + " is not the candidate\nin the committee record, or the contributor type is wrong.\n");
                                    GetRCItemized();
                                }

                                break;

                            // Type 3 always goes through GetRCItemized, whatever Refunded holds.
                            case 3:
                                if (SqlContribution.Refunded.Data > 0.0m)
                                {
                                    GetRCItemized();
                                }
                                else
                                {
                                    GetRCItemized();
                                }
                                break;

                            case 1:  // Individual
                            case 2:
                            case 5: // Unidentified_Contributions
                                GetRCItemized();
                                break;
                            // Types 4, 8 and 20 go to the PAC totals and type 7 to the party
                            // totals, each split into cycle and period by ContributionDate.
                            case 4: // Political Action Committee
                            case 8:
                            case 20:
                                decCycleTotalContribPAC = decCycleTotalContribPAC + SqlContribution.Amount.Data;
                                if (SqlContribution.ContributionDate.Data.Date >= SqlDisc.PeriodStartDate.Data)
                                {
                                    decPeriodTotalContribPAC = decPeriodTotalContribPAC + SqlContribution.Amount.Data;
                                }
                                break;
                            case 7:  // Political Party Committee
                                decCycleTotalContribPPC = decCycleTotalContribPPC + SqlContribution.Amount.Data;
                                if (SqlContribution.ContributionDate.Data.Date >= SqlDisc.PeriodStartDate.Data)
                                {
                                    decPeriodTotalContribPPC = decPeriodTotalContribPPC + SqlContribution.Amount.Data;
                                }
                                break;
                            // Any contributor type not listed throws, which stops this scan before
                            // SqlForm3X is filled.
                            default:
                                throw new ExtCore_Exception("-Contributor Type ID not valid.");
                        }
                    }
                }
            }
            // The last contact has no following change of contact to trigger the payroll move
            // inside the loop, so the same check runs once more here.
            if (AggregatePeriodPayrollAmount > 0.0m)
            {
                if (AggregateAmount > SqlDisc.FECContributionItemizedLevel.Data)
                {
                    decPeriodTotalContribINDi = decPeriodTotalContribINDi + AggregatePeriodPayrollAmount;
                    decPeriodTotalContribINDun = decPeriodTotalContribINDun - AggregatePeriodPayrollAmount;
                }
                AggregatePeriodPayrollAmount = 0.0m;
            }
        }

        public decimal GetReceiptTotal(bool boolId)
        {
            decimal decResult;
            decResult = 0.0m;
            if (boolId)
            {
                decResult = decResult + decCycleTotalContrib;
                decResult = decResult + decCycleTotalTransferIn;
                decResult = decResult + decCycleTotalRLoans;
                decResult = decResult + decCycleTotalExpRefunds;
                decResult = decResult + decCycleTotalfederalrefund;
                decResult = decResult + decCycleTotalROther;
                decResult = decResult + decCycleTotalRRefundsRebates;
            }
            else
            {
                decResult = decResult + decPeriodTotalContrib;
                decResult = decResult + decPeriodTotalTransferIn;
                decResult = decResult + decPeriodTotalRLoans;
                decResult = decResult + decPeriodTotalExpRefunds;
                decResult = decResult + decPeriodTotalfederalrefund;
                decResult = decResult + decPeriodTotalROther;
                decResult = decResult + (decPeriodTotalRRefundsRebates);
            }
            return decResult;
        }
        /// <summary>
        /// Totals loans received into Federal accounts, dated from CycleBeginDate through the
        /// period end, and splits them into CAN and OTH. Memo loans are skipped.
        /// </summary>
        public void GetRLoans()
        {
            decCycleTotalRLoans = 0.0m;
            decPeriodTotalRLoans = 0.0m;
            decCycleTotalRLoansCAN = 0.0m;
            decPeriodTotalRLoansCAN = 0.0m;
            decCycleTotalRLoansOTH = 0.0m;
            decPeriodTotalRLoansOTH = 0.0m;
            if (SqlLoan.dtable.Rows.Count == 0)
            {
                return;
            }
            FecReport.SetProgress_Current("Loan Totals", SqlLoan.dtable.Rows.Count);
            for (int loanLine = 0; loanLine < SqlLoan.dtable.Rows.Count; loanLine++)
            {
                FecReport.GetProgress_Current();

                SqlLoan.GetData(loanLine);
                if (SqlLoan.FECMemoFlag.Data == true)
                {
                    continue;
                }
                if (SqlLoan.AccountFecTypeId.Data != ClassRFC_Bank.AccountType.Federal)
                {
                    continue;
                }
                if (SqlLoan.Date.Data < SqlDisc.CycleBeginDate.Data)
                {
                    continue;
                }
                //Cycle to ReportEnd
                if (SqlLoan.Date.Data > SqlDisc.PeriodEndDate.Data)
                {
                    continue;
                }
                decCycleTotalRLoans = decCycleTotalRLoans + SqlLoan.Amount.Data;
                bool boolResult = false;
                // The candidate guarantee is looked up only when the loan's Guarantors flag is
                // set. A CAN lender code alone also puts the loan in the CAN subtotal.
                if (SqlLoan.Guarantors.Data == true)
                {
                    boolResult = SqlLoanGuarantee.FindifCandidateGuaranteed(SqlLoan.LoanId.Data);
                }
                if (SqlLoan.sqllender.CreditorTypeCode.Text == "CAN")
                {
                    decCycleTotalRLoansCAN = decCycleTotalRLoansCAN + SqlLoan.Amount.Data;
                }
                else
                {
                    if (boolResult == true)
                    {
                        decCycleTotalRLoansCAN = decCycleTotalRLoansCAN + SqlLoan.Amount.Data;
                    }
                    else
                    {
                        decCycleTotalRLoansOTH = decCycleTotalRLoansOTH + SqlLoan.Amount.Data;
                    }
                }

                // Period totals repeat the CAN/OTH split for loans dated on or after
                // PeriodStartDate.
                if (SqlLoan.Date.Data >= SqlDisc.PeriodStartDate.Data)
                {
                    decPeriodTotalRLoans = decPeriodTotalRLoans + SqlLoan.Amount.Data;
                    if (SqlLoan.sqllender.CreditorTypeCode.Text == "CAN")
                    {
                        decPeriodTotalRLoansCAN = decPeriodTotalRLoansCAN + SqlLoan.Amount.Data;
                    }
                    else
                    {
                        if (boolResult == true)
                        {
                            decPeriodTotalRLoansCAN = decPeriodTotalRLoansCAN + SqlLoan.Amount.Data;
                        }
                        else
                        {
                            decPeriodTotalRLoansOTH = decPeriodTotalRLoansOTH + SqlLoan.Amount.Data;
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Totals receipts into Federal accounts. Receipt type 4 goes to refunds and rebates; every
        /// other type goes to other receipts. Each total is split into cycle and period by date.
        /// </summary>
        public void GetROther()
        {
            decCycleTotalROther = 0.0m;
            decPeriodTotalROther = 0.0m;
            decCycleTotalRRefundsRebates = 0.0m;
            decPeriodTotalRRefundsRebates = 0.0m;
            if (SqlReceipt.dtable.Rows.Count == 0)
            {
                return;
            }
            FecReport.SetProgress_Current("Other Receipts Totals", SqlReceipt.dtable.Rows.Count);

            for (int otherLine = 0; otherLine < SqlReceipt.dtable.Rows.Count; otherLine++)
            {
                // Writes a trace line with the receipt id, amount and running total to the console
                // on every pass.
                Console.WriteLine("ID:" + SqlReceipt.ReceiptId.Data + " Amount:" + SqlReceipt.Amount.Data + " Total:" + decCycleTotalROther);
                FecReport.GetProgress_Current();
                SqlReceipt.GetData(otherLine);
                if (SqlReceipt.ReceiptTypeId.Data == 4)
                {   // Refund
                    if (SqlReceipt.AccountFecTypeId.Data == ClassRFC_Bank.AccountType.Federal)
                    {
                        decCycleTotalRRefundsRebates = decCycleTotalRRefundsRebates + SqlReceipt.Amount.Data;
                    }
                    if (SqlReceipt.Date.Data >= SqlDisc.PeriodStartDate.Data && SqlReceipt.AccountFecTypeId.Data == ClassRFC_Bank.AccountType.Federal)
                    {
                        decPeriodTotalRRefundsRebates = decPeriodTotalRRefundsRebates + SqlReceipt.Amount.Data;
                    }
                }
                else
                {
                    if (SqlReceipt.AccountFecTypeId.Data == ClassRFC_Bank.AccountType.Federal)
                    {
                        decCycleTotalROther = decCycleTotalROther + SqlReceipt.Amount.Data;
                    }
                    if (SqlReceipt.Date.Data >= SqlDisc.PeriodStartDate.Data && SqlReceipt.AccountFecTypeId.Data == ClassRFC_Bank.AccountType.Federal)
                    {
                        decPeriodTotalROther = decPeriodTotalROther + SqlReceipt.Amount.Data;
                    }
                }
            }
        }
        /// <summary>
        /// Totals transfers in that arrive in a Federal account. The period total takes only those
        /// dated on or after PeriodStartDate.
        /// </summary>
        public void GetTransfersIn()
        {
            decCycleTotalTransferIn = 0.0m;
            decPeriodTotalTransferIn = 0.0m;
            if (SqlTransferIn.dtable.Rows.Count == 0)
            {
                return;
            }
            FecReport.SetProgress_Current("Transfer IN Totals", SqlTransferIn.dtable.Rows.Count);
            for (int trInLine = 0; trInLine < SqlTransferIn.dtable.Rows.Count; trInLine++)
            {
                FecReport.GetProgress_Current();
                SqlTransferIn.GetData(trInLine);
                if (SqlTransferIn.AccountFecTypeId.Data == ClassRFC_Bank.AccountType.Federal)
                {
                    decCycleTotalTransferIn += SqlTransferIn.Amount.Data;
                    if (SqlTransferIn.TransferDate.Data >= SqlDisc.PeriodStartDate.Data)
                    {
                        decPeriodTotalTransferIn += SqlTransferIn.Amount.Data;
                    }
                }
            }
        }
        /// <summary>
        /// Totals transfers out paid from a Federal account, split the same way by date as
        /// transfers in.
        /// </summary>
        public void GetTransfersOut()
        {
            decCycleTotalTransferOut = 0.0m;
            decPeriodTotalTransferOut = 0.0m;
            if (SqlTransferOut.dtable.Rows.Count == 0)
            {
                return;
            }
            FecReport.SetProgress_Current("Transfer OUT Total", SqlTransferOut.dtable.Rows.Count);

            for (int trOutLine = 0; trOutLine < SqlTransferOut.dtable.Rows.Count; trOutLine++)
            {
                FecReport.GetProgress_Current();
                SqlTransferOut.GetData(trOutLine);
                if (SqlTransferOut.sqlaccount.AccountFecTypeId.Data == ClassRFC_Bank.AccountType.Federal)
                {
                    decCycleTotalTransferOut += SqlTransferOut.Amount.Data;
                    if (SqlTransferOut.Date.Data >= SqlDisc.PeriodStartDate.Data)
                    {
                        decPeriodTotalTransferOut += SqlTransferOut.Amount.Data;
                    }
                }
            }
        }

        /// <summary>
        /// Concatenates the output in fixed order: header, F3X line, text records, then schedules
        /// A, B, C, C1, C2 and D. The schedule properties stay null until Generate has run.
        /// </summary>
        public override string GetFecText()
        {

            StringBuilder stb = new StringBuilder();

            stb.Append(FormHeader.GetFecText());
            stb.Append(GetFecText_F3X());
            stb.Append(FecFormText.GetFecText());
            stb.Append(FecScheduleA.GetFecText());
            stb.Append(FecScheduleB.GetFecText());
            stb.Append(FecScheduleC.GetFecText());
            stb.Append(FecScheduleC1.GetFecText());
            stb.Append(FecScheduleC2.GetFecText());
            stb.Append(FecScheduleD.GetFecText());
            return stb.ToString();
        }

        /// <summary>
        /// Writes the single SqlForm3X row as one delimited line of 123 numbered columns. Column B
        /// values start at column 74.
        /// </summary>
        public string GetFecText_F3X()
        {
            FecLine Line = new FecLine(context);
            // Sets the FecLine flag named for the newer delimiter before any column is appended.
            Line.flgNewFECDelimitor = true;

            // Throws unless the table holds exactly one row, so it needs Generate_F3X's
            // CreateDataRow and fails if more than one row was created.
            if (SqlForm3X.dtable.Rows.Count != 1)
            {
                throw new ExtCore_Exception("sqlform3X datatable is empty");
            }
            SqlForm3X.GetData(0);

            // Each column number is passed with its value, and the numbers run from 1 to 123 in
            // the order the form lines are listed.
            Line.AppendColumn(001, SqlForm3X.FormType.Text);
            Line.AppendColumn(002, SqlForm3X.FecNumber.Text);
            Line.AppendColumn(003, SqlForm3X.CommitteeName.Text);
            Line.AppendColumn(004, SqlForm3X.ChangeOfAddress.Data);
            Line.AppendColumn(005, SqlForm3X.Street1.Text);
            Line.AppendColumn(006, SqlForm3X.Street2.Text);
            Line.AppendColumn(007, SqlForm3X.City.Text);
            Line.AppendColumn(008, SqlForm3X.State.Text);
            Line.AppendColumn(009, SqlForm3X.ZipCode.Text);
            Line.AppendColumn(010, SqlForm3X.ReportCode.Text);
            Line.AppendColumn(011, SqlForm3X.ElectionCode.Text);
            Line.AppendColumn(012, SqlForm3X.ElectionDate.Data);
            Line.AppendColumn(013, SqlForm3X.ElectionState.Text);
            Line.AppendColumn(014, SqlForm3X.PeriodBeginDate.Data);
            Line.AppendColumn(015, SqlForm3X.PeriodEndDate.Data);
            Line.AppendColumn(016, SqlForm3X.QualifiedCommittee.Data);
            Line.AppendColumn(017, SqlForm3X.TreasurerLastName.Text);
            Line.AppendColumn(018, SqlForm3X.TreasurerFirstName.Text);
            Line.AppendColumn(019, SqlForm3X.TreasurerMiddleName.Text);
            Line.AppendColumn(020, SqlForm3X.TreasurerPrefix.Text);
            Line.AppendColumn(021, SqlForm3X.TreasurerSuffix.Text);
            Line.AppendColumn(022, SqlForm3X.DateSigned.Data);
            Line.AppendColumn(023, SqlForm3X.Line06b_ColA_BeginningCashBalance.Data);
            Line.AppendColumn(024, SqlForm3X.Line06c_ColA_TotalReceipts.Data);
            Line.AppendColumn(025, SqlForm3X.Line06d_ColA_SubTotal.Data);
            Line.AppendColumn(026, SqlForm3X.Line07_ColA_TotalDisbursements.Data);
            Line.AppendColumn(027, SqlForm3X.Line08_ColA_EndingCashBalance.Data);
            Line.AppendColumn(028, SqlForm3X.Line09_ColA_DebtsTo.Data);
            Line.AppendColumn(029, SqlForm3X.Line10_ColA_DebtsBy.Data);
            Line.AppendColumn(030, SqlForm3X.Line11ai_ColA_ItemizedContributionsFromIndividuals.Data);
            Line.AppendColumn(031, SqlForm3X.Line11aii_ColA_UnitemizedContributionsFromIndividuals.Data);
            Line.AppendColumn(032, SqlForm3X.Line11_ColA_TotalContributionsFromIndividuals.Data);
            Line.AppendColumn(033, SqlForm3X.Line11b_ColA_ContributionsFromPoliticalPartyCommittees.Data);
            Line.AppendColumn(034, SqlForm3X.Line11c_ColA_ContributionsFromOtherPoliticalCommittees.Data);
            Line.AppendColumn(035, SqlForm3X.Line11d_ColA_TotalContributions.Data);
            Line.AppendColumn(036, SqlForm3X.Line12_ColA_TransfersFromAffiliatedAndOtherPartyCommittees.Data);
            Line.AppendColumn(037, SqlForm3X.Line13_ColA_LoansReceived.Data);
            Line.AppendColumn(038, SqlForm3X.Line14_ColA_LoanPaymentsReceived.Data);
            Line.AppendColumn(039, SqlForm3X.Line15_ColA_OffsetsToOperatingExpenditures.Data);
            Line.AppendColumn(040, SqlForm3X.Line16_ColA_FederalContributionRefunds.Data);
            Line.AppendColumn(041, SqlForm3X.Line17_ColA_OtherFederalReceipts.Data);
            Line.AppendColumn(042, SqlForm3X.Line18a_ColA_TransfersFromNonFederalAccountH3.Data);
            Line.AppendColumn(043, SqlForm3X.Line18b_ColA_TransfersFromNonFederalAccountH5Levin.Data);
            Line.AppendColumn(044, SqlForm3X.Line18c_ColA_TotalNonFederalTransfers.Data);
            Line.AppendColumn(045, SqlForm3X.Line19_ColA_TotalReceipts.Data);
            Line.AppendColumn(046, SqlForm3X.Line20_ColA_TotalFederalReceipts.Data);
            Line.AppendColumn(047, SqlForm3X.Line21ai_ColA_OperatingExpendituresFederalShare.Data);
            Line.AppendColumn(048, SqlForm3X.Line21aii_ColA_OperatingExpendituresNonFederalShare.Data);
            Line.AppendColumn(049, SqlForm3X.Line21b_ColA_OtherFederalOperatingExpenditures.Data);
            Line.AppendColumn(050, SqlForm3X.Line21c_ColA_TotalOperatingExpenditures.Data);
            Line.AppendColumn(051, SqlForm3X.Line22_ColA_TransferToAffiliatedAndOtherPartyCommittees.Data);
            Line.AppendColumn(052, SqlForm3X.Line23_ColA_ContributionsToFederalCandidateCommittees.Data);
            Line.AppendColumn(053, SqlForm3X.Line24_ColA_IndependentExpenditures.Data);
            Line.AppendColumn(054, SqlForm3X.Line25_ColA_CoordinatedExpendituresMadeByPartyCommittees.Data);
            Line.AppendColumn(055, SqlForm3X.Line26_ColA_LoanRepaymentsMade.Data);
            Line.AppendColumn(056, SqlForm3X.Line27_ColA_LoansMade.Data);
            Line.AppendColumn(057, SqlForm3X.Line28a_ColA_ContributionRefundsToIndividuals.Data);
            Line.AppendColumn(058, SqlForm3X.Line28b_ColA_ContributionRefundsToPoliticalPartyCommittees.Data);
            Line.AppendColumn(059, SqlForm3X.Line28c_ColA_ContributionRefundsToOtherPoliticalCommittees.Data);
            Line.AppendColumn(060, SqlForm3X.Line28d_ColA_TotalContributionRefunds.Data);
            Line.AppendColumn(061, SqlForm3X.Line29_ColA_OtherDisbursements.Data);
            Line.AppendColumn(062, SqlForm3X.Line30ai_ColA_SharedFederalActivityH6FedShare.Data);
            Line.AppendColumn(063, SqlForm3X.Line30aii_ColA_SharedFederalActivityH6NonFed.Data);
            Line.AppendColumn(064, SqlForm3X.Line30b_ColA_NonAllocable100PctFedElectionActivity.Data);
            Line.AppendColumn(065, SqlForm3X.Line30c_ColA_TotalFederalElectionActivity.Data);
            Line.AppendColumn(066, SqlForm3X.Line31_ColA_TotalDisbursements.Data);
            Line.AppendColumn(067, SqlForm3X.Line32_ColA_TotalFederalDisbursements.Data);
            Line.AppendColumn(068, SqlForm3X.Line33_ColA_TotalContributions.Data);
            Line.AppendColumn(069, SqlForm3X.Line34_ColA_TotalContributionRefunds.Data);
            Line.AppendColumn(070, SqlForm3X.Line35_ColA_NetContributions.Data);
            Line.AppendColumn(071, SqlForm3X.Line36_ColA_TotalFederalOperatingExpenditures.Data);
            Line.AppendColumn(072, SqlForm3X.Line37_ColA_OffsetsToOperatingExpenditures.Data);
            Line.AppendColumn(073, SqlForm3X.Line38_ColA_NetOperatingExpenditures.Data);
            // Column B begins with the 1 January cash balance and its year, then follows the same
            // line order as column A.
            Line.AppendColumn(074, SqlForm3X.Line6a_ColB_CashOnHandJan1.Data);
            Line.AppendColumn(075, SqlForm3X.YearForLine6a.Data);
            Line.AppendColumn(076, SqlForm3X.Line6c_ColB_TotalReceipts.Data);
            Line.AppendColumn(077, SqlForm3X.Line6d_ColB_Subtotal.Data);
            Line.AppendColumn(078, SqlForm3X.Line07_ColB_TotalDisbursements.Data);
            Line.AppendColumn(079, SqlForm3X.Line08_ColB_EndingCashBalance.Data);
            Line.AppendColumn(080, SqlForm3X.Line11ai_ColB_ItemizedContributionsFromIndividuals.Data);
            Line.AppendColumn(081, SqlForm3X.Line11aii_ColB_UnitemizedContributionsFromIndividuals.Data);
            Line.AppendColumn(082, SqlForm3X.Line11aiii_ColB_TotalContributionsFromIndividuals.Data);
            Line.AppendColumn(083, SqlForm3X.Line11b_ColB_ContributionsFromPoliticalPartyCommittees.Data);
            Line.AppendColumn(084, SqlForm3X.Line11c_ColB_ContributionsFromOtherPoliticalCommittees.Data);
            Line.AppendColumn(085, SqlForm3X.Line11d_ColB_TotalContributions.Data);
            Line.AppendColumn(086, SqlForm3X.Line12_ColB_TransfersFromAffiliatedAndOtherPartyCommittees.Data);
            Line.AppendColumn(087, SqlForm3X.Line13_ColB_LoansReceived.Data);
            Line.AppendColumn(088, SqlForm3X.Line14_ColB_LoanPaymentsReceived.Data);
            Line.AppendColumn(089, SqlForm3X.Line15_ColB_OffsetsToOperatingExpenditures.Data);
            Line.AppendColumn(090, SqlForm3X.Line16_ColB_RefundsOfFederalContributions.Data);
            Line.AppendColumn(091, SqlForm3X.Line17_ColB_OtherFederalReceipts.Data);
            Line.AppendColumn(092, SqlForm3X.Line18a_ColB_TransfersFromNonFederalAccountH3.Data);
            Line.AppendColumn(093, SqlForm3X.Line18b_ColB_TransferFromNonFederalAccountH5Levin.Data);
            Line.AppendColumn(094, SqlForm3X.Line18c_ColB_TotalNonFederalTransfers.Data);
            Line.AppendColumn(095, SqlForm3X.Line19_ColB_TotalReceipts.Data);
            Line.AppendColumn(096, SqlForm3X.Line20_ColB_TotalFederalReceipts.Data);
            Line.AppendColumn(097, SqlForm3X.Line21ai_ColB_OperatingExpendituresFederalShare.Data);
            Line.AppendColumn(098, SqlForm3X.Line21aii_ColB_OperatingExpendituresNonFederalShare.Data);
            Line.AppendColumn(099, SqlForm3X.Line21b_ColB_OtherFederalOperatingExpenditures.Data);
            Line.AppendColumn(100, SqlForm3X.Line21c_ColB_TotalOperatingExpenditures.Data);
            Line.AppendColumn(101, SqlForm3X.Line22_ColB_TransfersToAffiliatedAndOtherPartyCommittees.Data);
            Line.AppendColumn(102, SqlForm3X.Line23_ColB_ContributionsToFederalCandidateCommittees.Data);
            Line.AppendColumn(103, SqlForm3X.Line24_ColB_IndependentExpenditures.Data);
            Line.AppendColumn(104, SqlForm3X.Line25_ColB_CoordinatedExpendituresMadeByPartyCommittees.Data);
            Line.AppendColumn(105, SqlForm3X.Line26_ColB_LoanRepaymentsMade.Data);
            Line.AppendColumn(106, SqlForm3X.Line27_ColB_LoansMade.Data);
            Line.AppendColumn(107, SqlForm3X.Line28a_ColB_ContributionRefundsToIndividuals.Data);
            Line.AppendColumn(108, SqlForm3X.Line28b_ColB_ContributionRefundsToPoliticalPartyCommittees.Data);
            Line.AppendColumn(109, SqlForm3X.Line28c_ColB_ContributionRefundsToOtherPoliticalCommittees.Data);
            Line.AppendColumn(110, SqlForm3X.Line28d_ColB_TotalContributionRefunds.Data);
            Line.AppendColumn(111, SqlForm3X.Line29_ColB_OtherDisbursements.Data);
            Line.AppendColumn(112, SqlForm3X.Line30ai_ColB_SharedFederalActivityH6FedShare.Data);
            Line.AppendColumn(113, SqlForm3X.Line30aii_ColB_SharedFederalActivityH6NonFed.Data);
            Line.AppendColumn(114, SqlForm3X.Line30b_ColB_NonAllocable100PctFedElectionActivity.Data);
            Line.AppendColumn(115, SqlForm3X.Line30c_ColB_TotalFederalElectionActivity.Data);
            Line.AppendColumn(116, SqlForm3X.Line31_ColB_TotalDisbursements.Data);
            Line.AppendColumn(117, SqlForm3X.Line32_TotalFederalDisbursements.Data);
            Line.AppendColumn(118, SqlForm3X.Line33_ColB_TotalContributions.Data);
            Line.AppendColumn(119, SqlForm3X.Line34_ColB_TotalContributionRefunds.Data);
            Line.AppendColumn(120, SqlForm3X.Line35_ColB_NetContributions.Data);
            Line.AppendColumn(121, SqlForm3X.Line36_ColB_TotalFederalOperatingExpenditures.Data);
            Line.AppendColumn(122, SqlForm3X.Line37_ColB_OffsetsToOperatingExpenditures.Data);
            Line.AppendColumn(123, SqlForm3X.Line38_ColB_NetOperatingExpenditures.Data);
            // Append is called after the last column, before the line is returned as text.
            Line.Append();
            return Line.ToString();

        }

        /// <summary>
        /// Reports true only for committee type 5 or 6 when registry flag 48405 is set. The flag
        /// defaults to false, so any other type, or an unset flag, gives false.
        /// </summary>
        public bool QualifiedTest()
        {
            if (context.global.sqlcommitteeMaster.CommitteeTypeId.Data == 5 ||
               context.global.sqlcommitteeMaster.CommitteeTypeId.Data == 6)
            {
                if (ExtCore_User.GetRegistryBool(context, 48405, false))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Sums the Levin-table amounts for invoice intId and returns true when that sum is not
        /// positive. GetData here moves only SqlExpenditure_Levin's current row, so the caller's
        /// SqlExpenditure row stays current. Example: two matching rows of 40 and 60 summed give
        /// 100, so it returns false.
        /// </summary>
        public bool TestForNonLevinFunds(int intId)
        {
            AggregateLevinAmount = 0.0m;
            for (int n = 0; n < SqlExpenditure_Levin.dtable.Rows.Count; n++)
            {
                SqlExpenditure_Levin.GetData(n);
                if (SqlExpenditure_Levin.InvoiceId.Data == intId)
                {
                    // The account test reads AccountTypeId, which GetExpenditures set from the
                    // expenditure being classified, not from the Levin row. Nothing is summed
                    // unless that expenditure's own account is Levin.
                    if (AccountTypeId == ClassRFC_Bank.AccountType.Levin)
                    {
                        AggregateLevinAmount += SqlExpenditure_Levin.Amount.Data;
                    }
                }
            }
            // A zero or negative sum counts as no Levin funds and returns true.
            if (AggregateLevinAmount > 0.0m)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

    }
}
