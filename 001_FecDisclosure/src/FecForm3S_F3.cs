/*
 * Builds the summary record of a committee's Form 3 report and assembles the whole filing text
 * from that record and its schedules. Generate drives the run: it builds the header and text
 * parts, calls Generate_F3S, then generates schedules A through D while stepping a progress bar.
 * Generate_F3S calls a fixed sequence of Get* methods. These scan the contribution, expenditure,
 * loan, receipt and transfer tables and add amounts into private cycle and period totals.
 * Generate_F3S then copies those totals into the single SqlForm3 row, with derived lines and
 * registry additions for column B. Because several methods zero totals that later methods add to,
 * the call order matters; GetFecText finally joins each part's text in a fixed order.
 */
using ExtCore;
using System;
using System.Data;
using System.Text;
using TrlCore;

namespace FecDisclosure
{
    /// <summary>
    /// Every running total lives as a private property on the instance, so the Get* methods share
    /// state through these properties rather than through parameters or return values. Which method
    /// resets a total, and which later method adds to it, fixes the order of calls in Generate_F3S.
    /// </summary>
    public class FecForm3S_F3 : FecForm3S_Base
    {
        /*********************************** Global FEC Data Structure *****************************************/
        private decimal AggregateAmount { get; set; }
        /// <summary>
        /// Cycle totals hold amounts from rows dated on or before dtElection. The cycle-begin date
        /// is used as a lower bound only for loans and loan payments; every other cycle total is
        /// capped by the election date alone.
        /// </summary>
        private decimal CycleTotalContrib { get; set; }
        private decimal CycleTotalContribCAN { get; set; }
        private decimal CycleTotalContribIND { get; set; }
        private decimal cycleTotalContribINDi { get; set; }
        private decimal cycleTotalContribINDun { get; set; }
        private decimal CycleTotalContribNM { get; set; }
        private decimal CycleTotalContribPAC { get; set; }
        private decimal CycleTotalContribPPC { get; set; }
        private decimal CycleTotalExpenditures { get; set; }
        private decimal CycleTotalExpendituresOTH { get; set; }
        private decimal CycleTotalExpLoanPayment { get; set; }
        private decimal CycleTotalExpLoanPaymentCAN { get; set; }
        private decimal CycleTotalExpLoanPaymentOTH { get; set; }
        private decimal CycleTotalExpRefunds { get; set; }
        private decimal CycleTotalRecountExpense { get; set; }
        private decimal CycleTotalRecountReceipt { get; set; }
        private decimal CycleTotalRefund { get; set; }
        private decimal CycleTotalRefundIND { get; set; }
        private decimal CycleTotalRefundPAC { get; set; }
        private decimal CycleTotalRefundPPC { get; set; }
        private decimal CycleTotalRLoans { get; set; }
        private decimal CycleTotalRLoansCAN { get; set; }
        private decimal CycleTotalRLoansOTH { get; set; }
        private decimal CycleTotalROther { get; set; }
        private decimal CycleTotalRRefundsRebates { get; set; }
        private decimal CycleTotalTransferIn { get; set; }
        private decimal CycleTotalTransferOut { get; set; }
        /// <summary>
        /// Candidate and receipt sums split by the first letter of an election name. P or C goes to
        /// the primary sums, and G, S, R or O to the general ones. A name starting with any other
        /// letter, or an empty name, adds to neither; none of these four sums is zeroed by any
        /// method here.
        /// </summary>
        private decimal GeneralCandidateCtrTotal { get; set; }
        private decimal GeneralReceiptsTotal { get; set; }
        /// <summary>
        /// Period totals hold amounts from rows dated on or after dtBeginPeriod. Only loans and
        /// loan debts also test against dtEndPeriod.
        /// </summary>
        private decimal PeriodTotalContrib { get; set; }
        private decimal PeriodTotalContribCAN { get; set; }
        private decimal PeriodTotalContribIND { get; set; }
        private decimal PeriodTotalContribINDi { get; set; }
        private decimal PeriodTotalContribINDun { get; set; }
        private decimal PeriodTotalContribNM { get; set; }
        private decimal PeriodTotalContribPAC { get; set; }
        private decimal PeriodTotalContribPPC { get; set; }
        private decimal PeriodTotalExpenditures { get; set; }
        private decimal PeriodTotalExpendituresOTH { get; set; }
        private decimal PeriodTotalExpLoanPayment { get; set; }
        private decimal PeriodTotalExpLoanPaymentCAN { get; set; }
        private decimal PeriodTotalExpLoanPaymentOTH { get; set; }
        private decimal PeriodTotalExpRefunds { get; set; }
        private decimal PeriodTotalInvDebt { get; set; }
        private decimal PeriodTotalInvOwed { get; set; }
        private decimal PeriodTotalLoanDebt { get; set; }
        private decimal PeriodTotalLoanOwed { get; set; }
        /// <summary>
        /// Recount totals collect amounts tied to elections flagged IsRecountCycleFund. The
        /// receipts end up in other receipts through GetOther, and the expenses in other
        /// disbursements through Generate_F3S.
        /// </summary>
        private decimal PeriodTotalRecountExpense { get; set; }
        private decimal PeriodTotalRecountReceipt { get; set; }
        private decimal PeriodTotalrefund { get; set; }
        private decimal PeriodTotalrefundCAN { get; set; }
        private decimal PeriodTotalrefundIND { get; set; }
        private decimal PeriodTotalrefundPAC { get; set; }
        private decimal PeriodTotalrefundPPC { get; set; }
        private decimal PeriodTotalRLoans { get; set; }
        private decimal PeriodTotalRLoansCAN { get; set; }
        private decimal PeriodTotalRLoansOTH { get; set; }
        private decimal PeriodTotalROther { get; set; }
        private decimal PeriodTotalRRefundsRebates { get; set; }
        private decimal PeriodTotalTransferIn { get; set; }
        private decimal PeriodTotalTransferOut { get; set; }
        private decimal PostAggregateAmount { get; set; }
        private decimal PreAggregateAmount { get; set; }
        private decimal PrimaryCandidateCtrTotal { get; set; }
        private decimal PrimaryReceiptsTotal { get; set; }
        /// <summary>
        /// Contact id of the previous contribution row seen by FindAggregete. GetContribution sets
        /// it to 0 before its loop, so the first row opens a new aggregate unless its own contact
        /// id is 0.
        /// </summary>
        private int lastVoterID { get; set; }
        /// <summary>
        /// Contact id of the contribution row being processed. GetContribution sets it just before
        /// calling FindAggregete, which compares it with lastVoterID.
        /// </summary>
        private int VoterId { get; set; }
        /// <summary>
        /// Read-through properties: each read returns the current value from the SqlDisc record, so
        /// no copy is kept here.
        /// </summary>
        private DateTime dtBeginningCycle { get { return SqlDisc.CycleBeginDate.Data; } }
        private DateTime dtBeginPeriod { get { return SqlDisc.PeriodStartDate.Data; } }
        /// <summary>
        /// Election date looked up from SqlDisc.ElectionId in GetCompactData. It is the upper bound
        /// of every cycle total, so GetCompactData has to run before any of the summing methods.
        /// </summary>
        private DateTime dtElection { get; set; }
        /// <summary>
        /// Starts as the same election date as dtElection and is formatted into strElectionDate.
        /// Only after that is it moved by GetDateAtEnd_NextDay, so the moved value never reaches
        /// strElectionDate.
        /// </summary>
        private DateTime dtDyAfterElection_changetoelection { get; set; }
        private DateTime dtEndPeriod { get { return SqlDisc.PeriodEndDate.Data; } }
        /// <summary>
        /// Election name for the current row. The summing methods that bucket by election refresh
        /// it for each row, and only its first letter is tested.
        /// </summary>
        private string election { get; set; }
        /// <summary>
        /// Form-level strings set by GetCompactData and copied into SqlForm3 by Generate_F3S.
        /// </summary>
        private string strAmendment { get; set; }
        private string strElectionDate { get; set; }
        private string strElectionState { get; set; }
        private string strRptCode { get; set; }
        private string strRptPgi { get; set; }
        public FecLine Line { get; set; }
        /*********************************** Global FEC Data Structure *****************************************/
        public FecForm3S_F3S FecFormF3S { get; set; }
        public FecScheduleA_F3S FecScheduleA { get; set; }
        public FecScheduleB_F3 FecScheduleB { get; set; }
        public FecScheduleC_F3 FecScheduleC { get; set; }
        public FecScheduleC1_F3 FecScheduleC1 { get; set; }
        public FecScheduleC2_F3 FecScheduleC2 { get; set; }
        public FecScheduleD_F3 FecScheduleD { get; set; }
        /// <summary>
        /// Category table that ExpCatCode clears and reloads on every lookup.
        /// </summary>
        public TrlCore.TrlCore_SqlTable_ExpenditureCategory SqlExpenditureCategory { get; set; }

        /// <summary>
        /// Creates the category and election tables and loads the election table at once.
        /// GetElectionName is called on it for each row of several summing methods, so it has to be
        /// filled before Generate runs.
        /// </summary>
        public FecForm3S_F3(TrlCore.TrlCore_Context context, FecReport fecReport) : base(context, fecReport)
        {
            SqlExpenditureCategory = new TrlCore.TrlCore_SqlTable_ExpenditureCategory(context, true);
            SqlElection = new TrlCore.TrlCore_SqlTable_Election(context, true);
            SqlElection.SqlLoad(null);
        }
        /// <summary>
        /// Runs the whole build in a fixed order: header and text parts, then the Form 3 summary,
        /// then schedules A, B, C, C1, C2 and D. Each schedule receives this object and is
        /// generated immediately after it is created. The method calls PerformStep eight times, one
        /// per stage, and finally sets both progress bars to their maximum.
        /// </summary>
        public override void Generate()
        {
            _ = context.global.sqlcommitteeMaster;
            FecReport.ctlProgressOverAll.PerformStep("Creating.. Form Header");
            FormHeader = new FecFormHeader(context, this);
            FormHeader.Generate();
            this.FecFormText = new FecFormText(context, FecReport);
            FecFormText.Generate();
            FecReport.ctlProgressOverAll.PerformStep("Creating.. Form 3S");
            // The summary totals and the SqlForm3 row are built before any schedule is created.
            Generate_F3S();

            FecReport.ctlProgressOverAll.PerformStep("Creating.. Schedule A");
            FecScheduleA = new FecScheduleA_F3S(context, this);
            FecScheduleA.Generate();

            FecReport.ctlProgressOverAll.PerformStep("Creating.. Schedule B");
            FecScheduleB = new FecScheduleB_F3(context, this);
            FecScheduleB.Generate();

            FecReport.ctlProgressOverAll.PerformStep("Creating.. Schedule C");
            FecScheduleC = new FecScheduleC_F3(context, this);
            FecScheduleC.Generate();

            FecReport.ctlProgressOverAll.PerformStep("Creating.. Schedule C1");
            FecScheduleC1 = new FecScheduleC1_F3(context, this);
            FecScheduleC1.Generate();
            FecReport.ctlProgressOverAll.PerformStep("Creating.. Schedule C2");
            FecScheduleC2 = new FecScheduleC2_F3(context, this);
            FecScheduleC2.Generate();
            FecReport.ctlProgressOverAll.PerformStep("Creating.. Schedule D");
            FecScheduleD = new FecScheduleD_F3(context, this);
            FecScheduleD.Generate();
            // Closing state of the progress display: the current bar is filled and its label
            // cleared, and the overall bar is filled and marked completed.
            FecReport.ctlProgressCurrent.Text = "...";
            FecReport.ctlProgressCurrent.Value = FecReport.ctlProgressCurrent.Maximum;
            FecReport.ctlProgressOverAll.Text = "Status... Completed";
            FecReport.ctlProgressOverAll.Value = FecReport.ctlProgressOverAll.Maximum;
        }

        /// <summary>
        /// Computes every total, then fills the single SqlForm3 row and builds the F3S part.
        /// GetCompactData must come first, since it sets the dates the others filter on.
        /// GetContribution fills the recount receipts that GetOther starts from. GetExpenditures
        /// zeroes the expenditure totals, so GetExpLoanPayments and GetExpCNonMonetary, which add
        /// loan interest and non-monetary amounts to them, have to follow it.
        /// </summary>
        public void Generate_F3S()
        {
            _ = context.global.sqlcommitteeMaster;
            // Sets dtElection, which every cycle filter below compares with, along with the report
            // code, form type and election strings.
            GetCompactData();
            // Has to run before GetOther, which seeds its other-receipt totals from the recount
            // receipt totals filled here.
            GetContribution();
            GetTransfersIn();
            GetLoans();
            GetOther();
            GetDebtInvoices();
            GetDebtLoans();
            // The recount expense totals are zeroed here rather than inside one of the summing
            // methods, because five of the calls that follow each add to them.
            CycleTotalRecountExpense = 0;
            PeriodTotalRecountExpense = 0;
            GetTransfersOut();
            GetExpCRefund();
            // Zeroes the expenditure and other-disbursement totals. It has to stay ahead of the
            // two calls below that add to expenditures, and ahead of the recount fold-in that
            // follows them.
            GetExpenditures();
            GetExpRefunds();
            GetExpLoanPayments();
            GetExpCNonMonetary();
            CycleTotalExpendituresOTH += CycleTotalRecountExpense;
            PeriodTotalExpendituresOTH += PeriodTotalRecountExpense;

            // Header fields: the form type set by GetCompactData, then the committee's id, name
            // and address taken from the committee master.
            SqlForm3.FormType.Text = strAmendment;
            SqlForm3.FecCommitteeId.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            SqlForm3.CommitteeName.Text = context.global.sqlcommitteeMaster.CommitteeName.Text;
            SqlForm3.Street1.Text = context.global.sqlcommitteeMaster.Address1.Text;
            SqlForm3.Street2.Text = context.global.sqlcommitteeMaster.Address2.Text;
            SqlForm3.City.Text = context.global.sqlcommitteeMaster.City.Text;
            SqlForm3.State.Text = context.global.sqlcommitteeMaster.State.Text;
            SqlForm3.ZipCode.Text = context.global.sqlcommitteeMaster.ZipCode.Text;
            SqlForm3.ChangeOfAddress.Data = SqlDisc.AddressChanged.Data;
            SqlForm3.ElectionState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;
            // An empty district text raises a warning and is written as 0. Any other text goes
            // through int.Parse, which throws if it is not a whole number.
            if (context.global.sqlcommitteeMaster.JurisdictionCD.Text == "")
            {
                FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "F3", "Warning: Jurisdiction CD information missing in committee set up.", context.global.sqlcommitteeMaster);
                SqlForm3.ElectionDistrict.Data = 0;
            }
            else
            {
                SqlForm3.ElectionDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
            }
            SqlForm3.ReportCode.Text = strRptCode;
            SqlForm3.ElectionCode.Text = strRptPgi;
            // The election date is assigned only when GetCompactData kept it, which happens for
            // report codes starting with 12 or 30. Otherwise this method does not assign the
            // field.
            if (strElectionDate != "")
            {
                SqlForm3.ElectionDate.Data = int.Parse(strElectionDate);
            }
            SqlForm3.StateOfElection.Text = strElectionState;

            // Dates are packed as yyyyMMdd integers, so year, month and day become one eight-digit
            // number whose numeric order matches date order.
            SqlForm3.PeriodBeginDate.Data = int.Parse(SqlDisc.PeriodStartDate.Data.ToString("yyyyMMdd"));
            SqlForm3.PeriodEndDate.Data = int.Parse(SqlDisc.PeriodEndDate.Data.ToString("yyyyMMdd"));

            SqlForm3.Line06a_ColA_Contributions.Data = PeriodTotalContrib;
            SqlForm3.Line06b_ColA_Refunds.Data = PeriodTotalrefund;
            SqlForm3.Line06c_ColA_NetContributions.Data = PeriodTotalContrib - PeriodTotalrefund;
            SqlForm3.Line07a_ColA_Expenditures.Data = PeriodTotalExpenditures;
            SqlForm3.Line07b_ColA_ExpenditureOffsets.Data = PeriodTotalExpRefunds;
            SqlForm3.Line07c_ColA_NetExpenditures.Data = PeriodTotalExpenditures - PeriodTotalExpRefunds;
            SqlForm3.Line08_EndingCashBalance.Data = SqlDisc.CloseReportCash.Data;
            // Debts receivable are the negated negative invoice and loan balances. Debts payable
            // are the positive ones.
            SqlForm3.Line09_DebtsReceivable.Data = PeriodTotalInvOwed + PeriodTotalLoanOwed;
            SqlForm3.Line10_DebtsPayable.Data = PeriodTotalInvDebt + PeriodTotalLoanDebt;

            SqlForm3.Line11ai_ColA_ItemizedIndividualContributions.Data = PeriodTotalContribINDi;
            SqlForm3.Line11aii_ColA_UnitemizedIndividualContributions.Data = PeriodTotalContribINDun;
            SqlForm3.Line11aiii_ColA_IndividualContributions.Data = PeriodTotalContribIND;
            SqlForm3.Line11b_ColA_PoliticalPartyContributions.Data = PeriodTotalContribPPC;
            SqlForm3.Line11c_ColA_PoliticalCommitteeContributions.Data = PeriodTotalContribPAC;
            SqlForm3.Line11d_ColA_CandidateContributions.Data = PeriodTotalContribCAN;
            SqlForm3.Line11e_ColA_TotalContributions.Data = PeriodTotalContrib;
            SqlForm3.Line12_ColA_TransfersIn.Data = PeriodTotalTransferIn;
            SqlForm3.Line13a_ColA_LoansMadeOrGuaranteedByCandidate.Data = PeriodTotalRLoansCAN;
            SqlForm3.Line13b_ColA_OtherLoans.Data = PeriodTotalRLoansOTH;
            SqlForm3.Line13c_ColA_TotalLoans.Data = PeriodTotalRLoans;
            SqlForm3.Line14_ColA_ExpenditureOffsets.Data = PeriodTotalExpRefunds + PeriodTotalRRefundsRebates;
            SqlForm3.Line15_ColA_OtherReceipts.Data = PeriodTotalROther;

            // Column A Line 16 TotalReceipts
            SqlForm3.Line16_ColA_TotalReceipts.Data = GetRecieptTotal(false);
            SqlForm3.Line17_ColA_Expenditures.Data = PeriodTotalExpenditures;
            SqlForm3.Line18_ColA_TransfersOut.Data = PeriodTotalTransferOut;
            SqlForm3.Line19a_ColA_LoanPaymentsForLoansMadeOrGuarantedByCandidate.Data = PeriodTotalExpLoanPaymentCAN;
            SqlForm3.Line19b_ColA_LoanPaymentsForOtherLoans.Data = PeriodTotalExpLoanPaymentOTH;
            SqlForm3.Line19c_ColA_TotalLoanPayments.Data = PeriodTotalExpLoanPayment;
            SqlForm3.Line20a_ColA_RefundsToIndividuals.Data = PeriodTotalrefundIND;
            SqlForm3.Line20b_ColA_RefundsToPoliticalParties.Data = PeriodTotalrefundPPC;
            SqlForm3.Line20c_ColA_RefundsToPoliticalCommittees.Data = PeriodTotalrefundPAC;
            SqlForm3.Line20d_ColA_TotalRefunds.Data = PeriodTotalrefund;
            SqlForm3.Line21_ColA_OtherDisbursements.Data = PeriodTotalExpendituresOTH;

            // Column A Line 22 TotalDisbursements
            SqlForm3.Line22_ColA_TotalDisbursements.Data = GetDisbursements(false);

            // Summary A Section
            SqlForm3.Line23_BeginningCashBalance.Data = SqlDisc.BeginReportCash.Data;
            SqlForm3.Line24_Receipts.Data = GetRecieptTotal(false);
            SqlForm3.Line25_SubTotal.Data = SqlDisc.BeginReportCash.Data + GetRecieptTotal(false);
            SqlForm3.Line26_Disbursements.Data = GetDisbursements(false);
            SqlForm3.Line27_EndingCashBalance.Data = SqlForm3.Line25_SubTotal.Data - SqlForm3.Line26_Disbursements.Data;
            SqlForm3.Line08_EndingCashBalance.Data = SqlForm3.Line27_EndingCashBalance.Data;

            // Column B
            SqlForm3.Line06a_ColB_Contributions.Data = CycleTotalContrib + context.global.GetSqlRegistryDecimal(null, 48150);
            SqlForm3.Line06b_ColB_Refunds.Data = CycleTotalRefund + context.global.GetSqlRegistryDecimal(null, 48151);
            SqlForm3.Line06c_ColB_NetContributions.Data = CycleTotalContrib - CycleTotalRefund + context.global.GetSqlRegistryDecimal(null, 48152);
            SqlForm3.Line07a_ColB_Expenditures.Data = CycleTotalExpenditures + context.global.GetSqlRegistryDecimal(null, 48153);
            SqlForm3.Line07b_ColB_ExpenditureOffsets.Data = CycleTotalExpRefunds + context.global.GetSqlRegistryDecimal(null, 48154);
            SqlForm3.Line07c_ColB_NetExpenditures.Data = CycleTotalExpenditures - CycleTotalExpRefunds + context.global.GetSqlRegistryDecimal(null, 48155);

            SqlForm3.Line11ai_ColB_ItemizedIndividualContributions.Data = cycleTotalContribINDi + context.global.GetSqlRegistryDecimal(null, 48156);
            SqlForm3.Line11aii_ColB_UnitemizedIndividualContributions.Data = cycleTotalContribINDun + context.global.GetSqlRegistryDecimal(null, 48157);
            SqlForm3.Line11aiii_ColB_IndividualContributions.Data = CycleTotalContribIND + context.global.GetSqlRegistryDecimal(null, 48158);
            SqlForm3.Line11b_ColB_PoliticalPartyContributions.Data = CycleTotalContribPPC + context.global.GetSqlRegistryDecimal(null, 48159);
            SqlForm3.Line11c_ColB_PoliticalCommitteeContributions.Data = CycleTotalContribPAC + context.global.GetSqlRegistryDecimal(null, 48160);
            SqlForm3.Line11d_ColB_CandidateContributions.Data = CycleTotalContribCAN + context.global.GetSqlRegistryDecimal(null, 48161);
            SqlForm3.Line11e_ColB_TotalContributions.Data = CycleTotalContrib + context.global.GetSqlRegistryDecimal(null, 48162);
            SqlForm3.Line12_ColB_TransfersIn.Data = CycleTotalTransferIn + context.global.GetSqlRegistryDecimal(null, 48163);
            SqlForm3.Line13a_ColB_LoansMadeOrGuaranteedByCandidate.Data = CycleTotalRLoansCAN + context.global.GetSqlRegistryDecimal(null, 48164);
            SqlForm3.Line13b_ColB__OtherLoans.Data = CycleTotalRLoansOTH + context.global.GetSqlRegistryDecimal(null, 48165);
            SqlForm3.Line13c_ColB_TotalLoans.Data = CycleTotalRLoans + context.global.GetSqlRegistryDecimal(null, 48166);
            SqlForm3.Line14_ColB_ExpenditureOffsets.Data = CycleTotalExpRefunds + CycleTotalRRefundsRebates + context.global.GetSqlRegistryDecimal(null, 48167);
            SqlForm3.Line15_ColB_OtherReceipts.Data = CycleTotalROther + context.global.GetSqlRegistryDecimal(null, 48168);
            // Column B Line 16 TotalReceipts
            SqlForm3.Line16_ColB_TotalReceipts.Data = GetRecieptTotal(true) + context.global.GetSqlRegistryDecimal(null, 48169);
            SqlForm3.Line17_ColB_Expenditures.Data = CycleTotalExpenditures + context.global.GetSqlRegistryDecimal(null, 48170);
            SqlForm3.Line18_ColB_TransfersOut.Data = CycleTotalTransferOut + context.global.GetSqlRegistryDecimal(null, 48171);
            SqlForm3.Line19a_ColB_LoanPaymentsForLoansMadeOrGuaranteedByCandidate.Data = CycleTotalExpLoanPaymentCAN + context.global.GetSqlRegistryDecimal(null, 48172);
            SqlForm3.Line19b_ColB_LoanPaymentsForOtherLoans.Data = CycleTotalExpLoanPaymentOTH + context.global.GetSqlRegistryDecimal(null, 48173);
            SqlForm3.Line19c_ColB_TotalLoanPayments.Data = CycleTotalExpLoanPayment + context.global.GetSqlRegistryDecimal(null, 48174);
            SqlForm3.Line20a_ColB_RefundsToIndividuals.Data = CycleTotalRefundIND + context.global.GetSqlRegistryDecimal(null, 48175);
            SqlForm3.Line20b_ColB_RefundsToPoliticalParties.Data = CycleTotalRefundPPC + context.global.GetSqlRegistryDecimal(null, 48176);
            SqlForm3.Line20c_ColB_RefundsToPoliticalCommittees.Data = CycleTotalRefundPAC + context.global.GetSqlRegistryDecimal(null, 48177);
            SqlForm3.Line20d_ColB_TotalRefunds.Data = CycleTotalRefund + context.global.GetSqlRegistryDecimal(null, 48178);
            SqlForm3.Line21_ColB_OtherDisbursements.Data = CycleTotalExpendituresOTH + context.global.GetSqlRegistryDecimal(null, 48179);

            // Column B Line 22 TotalDisbursements
            SqlForm3.Line22_ColB_TotalDisbursements.Data = GetDisbursements(true) + context.global.GetSqlRegistryDecimal(null, 48180);

            // Treararer Data
            var sqlvoter = new TrlCore_SqlTable_Voter(context);

            // Reads the treasurer's contact record, selecting five name columns and filtering on
            // the committee's treasurer contact id.
            sqlvoter.SelectColumn(sqlvoter.FirstName);
            sqlvoter.SelectColumn(sqlvoter.LastName);
            sqlvoter.SelectColumn(sqlvoter.MiddleName);
            sqlvoter.SelectColumn(sqlvoter.Title);
            sqlvoter.SelectColumn(sqlvoter.Suffix);
            // The id is an integer from the committee record, appended as text to the where
            // clause.
            sqlvoter.strWhere = sqlvoter.ContactId.SqlColName + "=" + context.global.sqlcommitteeMaster.TreasurerContactId.Data.ToString();
            sqlvoter.Conditional = true;
            // A return of 0 from SqlRead is treated as the found case, and the name parts come
            // from the contact record. Any other return falls back to splitting the free-text
            // treasurer name with ExtractNameParts.
            if (sqlvoter.SqlRead(null) == 0)
            {
                SqlForm3.TreasurerLastName.Assign_Truncate(sqlvoter.LastName.Text);
                SqlForm3.TreasurerFirstName.Assign_Truncate(sqlvoter.FirstName.Text);
                SqlForm3.TreasurerMiddleName.Assign_Truncate(sqlvoter.MiddleName.Text);
                SqlForm3.TreasurerPrefix.Assign_Truncate(sqlvoter.Title.Text);
                SqlForm3.TreasurerSuffix.Assign_Truncate(sqlvoter.Suffix.Text);
            }
            else
            {
                string f_strTitle = "";
                string f_strFirstName = "";
                string f_strMiddleName = "";
                string f_strLastName = "";
                string f_strSuffix = "";
                ExtCore.ExtCore_Util.ExtractNameParts(context, context.global.sqlcommitteeMaster.TreasurerName.Text, ref f_strTitle, ref f_strFirstName, ref f_strMiddleName,
                    ref f_strLastName, ref f_strSuffix);
                SqlForm3.TreasurerLastName.Assign_Truncate(f_strLastName);
                SqlForm3.TreasurerFirstName.Assign_Truncate(f_strFirstName);
                SqlForm3.TreasurerMiddleName.Assign_Truncate(f_strMiddleName);
                SqlForm3.TreasurerPrefix.Assign_Truncate(f_strTitle);
                SqlForm3.TreasurerSuffix.Assign_Truncate(f_strSuffix);
            }
            // The signature date is packed as a yyyyMMdd integer, like the period dates.
            SqlForm3.DateSigned.Data = int.Parse(SqlDisc.SignatureDate.Data.ToString("yyyyMMdd"));
            // Candidate Data

            sqlvoter = new TrlCore_SqlTable_Voter(context);
            sqlvoter.SelectColumn(sqlvoter.FirstName);
            sqlvoter.SelectColumn(sqlvoter.LastName);
            sqlvoter.SelectColumn(sqlvoter.MiddleName);
            sqlvoter.SelectColumn(sqlvoter.Title);
            sqlvoter.SelectColumn(sqlvoter.Suffix);
            sqlvoter.strWhere = sqlvoter.ContactId.SqlColName + "=" + context.global.sqlcommitteeMaster.CandidateContactId.Data.ToString();
            sqlvoter.Conditional = true;
            if (sqlvoter.SqlRead(null) != 0)
            {
                string f_strTitle = "";
                string f_strFirstName = "";
                string f_strMiddleName = "";
                string f_strLastName = "";
                string f_strSuffix = "";
                ExtCore.ExtCore_Util.ExtractNameParts(context, context.global.sqlcommitteeMaster.CandidateName.Text, ref f_strTitle, ref f_strFirstName, ref f_strMiddleName,
                    ref f_strLastName, ref f_strSuffix);
            }

            // Commits the filled fields as the row that GetFecText_F3S reads, then builds the F3S
            // part after all totals are set. GetFecText_F3S throws unless the table holds exactly
            // one row.
            SqlForm3.CreateDataRow();
            FecFormF3S = new FecForm3S_F3S(context, FecReport);
            FecFormF3S.Generate();
        }
        /// <summary>
        /// Splits a free-text name with ExtractNameParts and rejoins the parts as last, first,
        /// middle, title, suffix. Only the middle name is appended with false as the second
        /// argument. The joined line is trimmed before it is returned.
        /// </summary>
        public string BuildCandidateName(string strTemp)
        {
            string strTitle = "";
            string strFirstName = "";
            string strMiddleName = "";
            string strLastName = "";
            string strSuffix = "";
            ExtCore.ExtCore_Util.ExtractNameParts(context, strTemp, ref strTitle, ref strFirstName, ref strMiddleName,
                ref strLastName, ref strSuffix);
            var line = new FecLine(context);
            line.Append_Name(strLastName, true);
            line.Append_Name(strFirstName, true);
            line.Append_Name(strMiddleName, false);
            line.Append_Name(strTitle, true);
            line.Append_Name(strSuffix, true);
            line.Trim();
            return line.ToString();
        }
        /// <summary>
        /// Returns the category code for a category id. A description of 'Bank Service Charge' on
        /// the current SqlExpenditure row short-circuits to 001 before any lookup, so the result
        /// depends on which expenditure row was last loaded, not only on intId.
        /// </summary>
        public string ExpCatCode(int intId)
        {
            if (SqlExpenditure.Description.Text == "Bank Service Charge")
            {
                return "001";
            }

            // Clears the table and reloads only the rows whose CL011036 column equals the id. The
            // loop checks the id again on each row. With no match, including an empty result, the
            // method falls back to 001.
            SqlExpenditureCategory.SqlClear();
            SqlExpenditureCategory.strWhere = "CL011036 = " + intId.ToString();
            SqlExpenditureCategory.strOrder = "CL011036";
            SqlExpenditureCategory.SqlLoad(null);
            for (int i = 0; i < SqlExpenditureCategory.dtable.Rows.Count; i++)
            {
                SqlExpenditureCategory.GetData(i);
                if (intId == SqlExpenditureCategory.ExpenditureCategoryId.Data)
                {
                    return SqlExpenditureCategory.ExpenditureCategoryFECCode.Text;
                }
            }
            return "001";
        }
        /// <summary>
        /// Keeps per-contributor running sums for the itemization test. It compares the caller's
        /// VoterId with the previous row's contact, so the sums are right only when each contact's
        /// rows come in a row. Example: contact 7 gives 150 before the election and 100 after,
        /// giving Pre 150, Post 100 and Aggregate 250. A following row from contact 8 dated before
        /// the election sets Pre to its own amount and Post to 0.
        /// </summary>
        public void FindAggregete()
        {
            if (lastVoterID == VoterId)
            {
                // The two date tests are complementary, so exactly one branch runs for any date. A
                // row from the same contact adds its amount to the matching side and to the whole
                // sum.
                if (SqlContribution.ContributionDate.Data.Date <= dtElection)
                {
                    PreAggregateAmount += SqlContribution.Amount.Data;
                    AggregateAmount += SqlContribution.Amount.Data;
                }
                else if (SqlContribution.ContributionDate.Data.Date > dtElection)
                {
                    PostAggregateAmount += SqlContribution.Amount.Data;
                    AggregateAmount += SqlContribution.Amount.Data;
                }
            }
            else
            {
                // A new contact restarts the sums: the matching side and the whole sum take this
                // row's amount, and the other side is set to 0.
                if (SqlContribution.ContributionDate.Data.Date <= dtElection)
                {
                    PreAggregateAmount = SqlContribution.Amount.Data;
                    AggregateAmount = SqlContribution.Amount.Data;
                    PostAggregateAmount = 0;
                }
                else if (SqlContribution.ContributionDate.Data.Date > dtElection)
                {
                    PostAggregateAmount = SqlContribution.Amount.Data;
                    AggregateAmount = SqlContribution.Amount.Data;
                    PreAggregateAmount = 0;
                }
            }
            // Recorded after the update so that the next row can tell whether it belongs to the
            // same contact.
            lastVoterID = SqlContribution.ContactId.Data;
        }
        /// <summary>
        /// Sets the report-level strings and the election date that the other summing methods
        /// filter on.
        /// </summary>
        public void GetCompactData()
        {
            // Amended reports get F3A and new ones F3N. The value becomes column 1 of the Form 3
            // output line.
            if (SqlDisc.AmendedReport.Data)
            {
                strAmendment = "F3A";
            }
            else
            {
                strAmendment = "F3N";
            }
            strRptCode = SqlDisc.ReportTypeCode.Text;
            // Only report codes starting with 12 carry an election code; for every other code it
            // is empty.
            if (strRptCode.StartsWith("12"))
            {
                strRptPgi = SqlDisc.ElectionCode.Text;
            }
            else
            {
                strRptPgi = "";
            }
            // The same lookup is made twice. dtElection keeps the date for filtering, while the
            // second copy is formatted as yyyyMMdd before being moved to the end of the next day.
            dtElection = TrlCore_SqlTable_Election.GetElectionDateStatic(context, SqlDisc.ElectionId.Data);
            dtDyAfterElection_changetoelection = TrlCore_SqlTable_Election.GetElectionDateStatic(context, SqlDisc.ElectionId.Data);
            strElectionDate = dtDyAfterElection_changetoelection.ToString("yyyyMMdd");
            dtDyAfterElection_changetoelection = ExtCore.ExtCore_Util.GetDateAtEnd_NextDay(context, dtDyAfterElection_changetoelection);

            // The election date and state are kept only for codes starting with 12 or 30.
            // Otherwise both are cleared, and Generate_F3S then skips the election date field.
            if (strRptCode.StartsWith("12") || strRptCode.StartsWith("30"))
            {
                strElectionState = context.global.sqlcommitteeMaster.JurisdictionState.Text;
            }
            else
            {
                strElectionDate = "";
                strElectionState = "";
            }
        }
        /// <summary>
        /// Sums contributions into cycle and period totals, and through GetRCItemized into the
        /// individual itemized and unitemized lines. Rows pass two filter stages. Memo rows,
        /// payment method 9 and exempt legal-service rows are dropped before anything else. The
        /// rest update the contributor aggregate. Only after that are payment method 10, earmark
        /// pass-through, redesignation and reattribution rows (in either direction) kept out of the
        /// totals, so those rows still move the aggregate.
        /// </summary>
        public void GetContribution()
        {
            int ContributorTypeid = 0;
            CycleTotalContrib = 0;
            PeriodTotalContrib = 0;
            CycleTotalContribPPC = 0;
            PeriodTotalContribPPC = 0;
            CycleTotalContribPAC = 0;
            PeriodTotalContribPAC = 0;
            CycleTotalContribCAN = 0;
            PeriodTotalContribCAN = 0;
            CycleTotalContribIND = 0;
            PeriodTotalContribINDi = 0;
            PeriodTotalContribINDun = 0;
            PeriodTotalRecountReceipt = 0;
            CycleTotalRecountReceipt = 0;
            election = "";
            lastVoterID = 0;
            // With no rows the method warns and returns, leaving every total it reset above at
            // zero.
            if (SqlContribution.dtable.Rows.Count == 0)
            {
                FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "F3", "No Information for Form FEC 3 Contributions");
                return;
            }
            // Sets the current progress bar to the row count, with one GetProgress_Current call
            // per row in the loop.
            FecReport.SetProgress_Current("Contribution Totals", SqlContribution.dtable.Rows.Count);
            for (int i = 0; i < SqlContribution.dtable.Rows.Count; i++)
            {
                FecReport.GetProgress_Current();
                SqlContribution.GetData(i);
                if (!SqlContribution.FECMemoFlag.Data)
                {
                    if (SqlContribution.PaymentMethodId.Data != 9)
                    {
                        if (!SqlContribution.ExemptLegalServiceFlag.Data)
                        {
                            // The type, contact id and election name are captured before
                            // FindAggregete, which reads VoterId.
                            ContributorTypeid = SqlContribution.sqlvoter.ContributorTypeId.Data;
                            VoterId = SqlContribution.ContactId.Data;
                            election = SqlElection.GetElectionName(SqlContribution.ElectionId.Data);
                            FindAggregete();
                            if ((SqlContribution.PaymentMethodId.Data != 10) && (!SqlContribution.EarmarkGoingOutPassThroughFlag.Data))
                            {
                                if ((!SqlContribution.Redesignation.Data) && (!SqlContribution.Reattribution.Data))
                                {
                                    if ((!SqlContribution.Reattributed.Data) && (!SqlContribution.Redesignated.Data))
                                    {
                                        // Bucketing by the first letter of the election name: P or
                                        // C adds to the primary receipt sum, and G, S, R or O to
                                        // the general one.
                                        if (election.StartsWith("P"))
                                        {
                                            PrimaryReceiptsTotal += SqlContribution.Amount.Data;
                                        }
                                        if (election.StartsWith("C"))
                                        {
                                            PrimaryReceiptsTotal += SqlContribution.Amount.Data;
                                        }
                                        if (election.StartsWith("G"))
                                        {
                                            GeneralReceiptsTotal += SqlContribution.Amount.Data;
                                        }
                                        if (election.StartsWith("S"))
                                        {
                                            GeneralReceiptsTotal += SqlContribution.Amount.Data;
                                        }
                                        if (election.StartsWith("R"))
                                        {
                                            GeneralReceiptsTotal += SqlContribution.Amount.Data;
                                        }
                                        if (election.StartsWith("O"))
                                        {
                                            GeneralReceiptsTotal += SqlContribution.Amount.Data;
                                        }
                                        // Contributions to a recount election stay out of the
                                        // contribution totals entirely. They go to the recount
                                        // receipts, which GetOther later adds into other receipts.
                                        if (SqlContribution.sqlelection.IsRecountCycleFund.Data)
                                        {
                                            if (SqlContribution.ContributionDate.Data.Date <= dtElection)
                                            {
                                                CycleTotalRecountReceipt += SqlContribution.Amount.Data;
                                            }
                                            if (SqlContribution.ContributionDate.Data.Date >= dtBeginPeriod)
                                            {
                                                PeriodTotalRecountReceipt += SqlContribution.Amount.Data;
                                            }
                                        }
                                        else
                                        {
                                            if (SqlContribution.ContributionDate.Data.Date <= dtElection)
                                            {
                                                CycleTotalContrib += SqlContribution.Amount.Data;
                                            }

                                            // For two specific contribution ids, the running cycle
                                            // total is written to a trace text file. No total is
                                            // changed by this.
                                            if (SqlContribution.ContributionId.Data == 14742 || SqlContribution.ContributionId.Data == 14729)
                                            {
                                                TrlCore.TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(
                                                    context, "CycleTotalContrib " + CycleTotalContrib.ToString(),
                                                    ExtCore.ExtCore_Debug.GetSourceLoc());
                                            }

                                            if (SqlContribution.ContributionDate.Data.Date >= dtBeginPeriod)
                                            {
                                                PeriodTotalContrib += SqlContribution.Amount.Data;
                                            }

                                            // Type dispatch. Type 6 is checked against the
                                            // committee's candidate. Types 3, 1, 5 and 2 go
                                            // through GetRCItemized. Types 4, 8 and 20 go to the
                                            // PAC sums, and type 7 to the PPC sums. Any other type
                                            // adds to no sub-line.
                                            switch (ContributorTypeid)
                                            {
                                                case 6:
                                                    // Amounts go on the candidate line and the candidate
                                                    // sums only when the contact is the committee's
                                                    // candidate. A mismatch raises a warning, and the
                                                    // row is counted as an individual contribution
                                                    // through GetRCItemized.
                                                    if (context.global.sqlcommitteeMaster.CandidateContactId.Data == SqlContribution.ContactId.Data)
                                                    {
                                                        if (election.StartsWith("P"))
                                                        {
                                                            PrimaryCandidateCtrTotal += SqlContribution.Amount.Data;
                                                        }
                                                        if (election.StartsWith("C"))
                                                        {
                                                            PrimaryCandidateCtrTotal += SqlContribution.Amount.Data;
                                                        }
                                                        if (election.StartsWith("G"))
                                                        {
                                                            GeneralCandidateCtrTotal += SqlContribution.Amount.Data;
                                                        }
                                                        if (election.StartsWith("S"))
                                                        {
                                                            GeneralCandidateCtrTotal += SqlContribution.Amount.Data;
                                                        }
                                                        if (election.StartsWith("R"))
                                                        {
                                                            GeneralCandidateCtrTotal += SqlContribution.Amount.Data;
                                                        }
                                                        if (election.StartsWith("O"))
                                                        {
                                                            GeneralCandidateCtrTotal += SqlContribution.Amount.Data;
                                                        }
                                                        if (SqlContribution.ContributionDate.Data.Date <= dtElection)
                                                        {
                                                            CycleTotalContribCAN += SqlContribution.Amount.Data;
                                                        }
                                                        if (SqlContribution.ContributionDate.Data.Date >= dtBeginPeriod)
                                                        {
                                                            PeriodTotalContribCAN += SqlContribution.Amount.Data;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "F3", "Voter " +
                            SqlContribution.sqlvoter.FirstName.Text + " " + SqlContribution.sqlvoter.LastName.Text +
                            " is not the candidate\nin the committee record, or the contributor type is wrong.\n"
                                                            );
                                                        GetRCItemized();
                                                    }
                                                    break;
                                                case 3:
                                                    // A positive Refunded value skips the warning. Both
                                                    // branches still count the amount through
                                                    // GetRCItemized.
                                                    if (SqlContribution.Refunded.Data > 0)
                                                    {
                                                        GetRCItemized();
                                                    }
                                                    else
                                                    {
                                                        string strTemp = "There is a contribution by a corporation. " +
                                                                "This is not allowed under current federal law. Please refund this donation. Name of organization is "
                                                                + SqlContribution.sqlvoter.FirstName.Text + " " + SqlContribution.sqlvoter.LastName.Text;
                                                        FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "F3", strTemp, SqlContribution.sqlvoter);
                                                        GetRCItemized();
                                                    }
                                                    break;
                                                case 1:
                                                case 5:
                                                    GetRCItemized();
                                                    break;
                                                case 2:
                                                    GetRCItemized();
                                                    break;
                                                case 4:
                                                case 8:
                                                case 20:
                                                    // The cycle and period tests are separate, so a row
                                                    // dated between the period start and the election
                                                    // date adds to both totals.
                                                    if (SqlContribution.ContributionDate.Data.Date <= dtElection)
                                                    {
                                                        CycleTotalContribPAC += SqlContribution.Amount.Data;
                                                    }
                                                    if (SqlContribution.ContributionDate.Data.Date >= dtBeginPeriod)
                                                    {
                                                        PeriodTotalContribPAC += SqlContribution.Amount.Data;
                                                    }
                                                    break;
                                                case 7:
                                                    if (SqlContribution.ContributionDate.Data.Date <= dtElection)
                                                    {
                                                        CycleTotalContribPPC += SqlContribution.Amount.Data;
                                                    }
                                                    if (SqlContribution.ContributionDate.Data.Date >= dtBeginPeriod)
                                                    {
                                                        PeriodTotalContribPPC += SqlContribution.Amount.Data;
                                                    }
                                                    break;
                                            }
                                        }
                                    }
                                }//Redesignated Reattributed Redesignation Reattribution
                            }
                        }//Exemption
                    }
                }//Memo
            }
        }
        /// <summary>
        /// Splits each invoice's period-end balance by sign. For example, balances of 300, -50 and
        /// 0 give InvDebt 300 and InvOwed 50; a zero balance adds to neither.
        /// </summary>
        public void GetDebtInvoices()
        {
            decimal decTemp;
            decimal decTempBalance;
            decimal decTempBalance2;
            PeriodTotalInvDebt = 0;
            PeriodTotalInvOwed = 0;
            if (SqlInvoice.dtable.Rows.Count == 0)
            {
                return;
            }

            FecReport.SetProgress_Current("Debt Totals", SqlInvoice.dtable.Rows.Count);
            for (int i = 0; i < SqlInvoice.dtable.Rows.Count; i++)
            {
                FecReport.GetProgress_Current();
                SqlInvoice.GetData(i);
                decTemp = SqlInvoice.BalanceAtPeriodEnd.Data;
                if (decTemp > 0)
                {
                    PeriodTotalInvDebt += decTemp;
                }

                if (decTemp < 0)
                {
                    // Subtracting a negative balance adds its size, which keeps the owed total
                    // positive.
                    PeriodTotalInvOwed -= decTemp;
                }
            }
        }
        /// <summary>
        /// Applies the same sign split as GetDebtInvoices to loans. Memo loans are skipped, and so
        /// are loans dated on or after the period end.
        /// </summary>
        public void GetDebtLoans()
        {
            decimal decTemp;
            PeriodTotalLoanDebt = 0;
            PeriodTotalLoanOwed = 0;
            if (SqlLoan.dtable.Rows.Count == 0)
            {
                return;
            }

            FecReport.SetProgress_Current("Loan Debts", SqlLoan.dtable.Rows.Count);
            for (int i = 0; i < SqlLoan.dtable.Rows.Count; i++)
            {
                FecReport.GetProgress_Current();
                SqlLoan.GetData(i);
                if (!SqlLoan.FECMemoFlag.Data)
                {
                    if (SqlLoan.Date.Data >= dtEndPeriod) continue;
                    decTemp = SqlLoan.BalanceAtPeriodEnd.Data;
                    if (decTemp > 0)
                    {
                        PeriodTotalLoanDebt += decTemp;
                    }

                    if (decTemp < 0)
                    {
                        PeriodTotalLoanOwed -= decTemp;
                    }
                }
            }
        }
        /// <summary>
        /// Adds the five disbursement components for one column: true uses the cycle totals and
        /// false the period totals. Example: expenditures 400, transfers out 100, loan principal
        /// 50, refunds 30 and other disbursements 20 give 600.
        /// </summary>
        public decimal GetDisbursements(bool boolId)
        {
            decimal decTemp = 0;
            if (boolId)
            {
                decTemp += CycleTotalExpenditures;
                decTemp += CycleTotalTransferOut;
                decTemp += CycleTotalExpLoanPayment;
                decTemp += CycleTotalRefund;
                decTemp += CycleTotalExpendituresOTH;
            }
            else
            {
                decTemp += PeriodTotalExpenditures;
                decTemp += PeriodTotalTransferOut;
                decTemp += PeriodTotalExpLoanPayment;
                decTemp += PeriodTotalrefund;
                decTemp += PeriodTotalExpendituresOTH;
            }
            return decTemp;
        }

        /// <summary>
        /// Sums non-monetary contributions and books them as expenditures: after the loop, their
        /// cycle and period sums are added to the expenditure totals. Recount rows go to recount
        /// expense instead. The method must follow GetExpenditures, which zeroes those totals. With
        /// no rows it returns before adding anything.
        /// </summary>
        public void GetExpCNonMonetary()
        {
            CycleTotalContribNM = 0;
            PeriodTotalContribNM = 0;
            lastVoterID = 0;
            if (SqlContribution_NonMon.dtable.Rows.Count == 0)
            {
                return;
            }

            FecReport.SetProgress_Current("Non Monetary Contributions", SqlContribution_NonMon.dtable.Rows.Count);
            for (int i = 0; i < SqlContribution_NonMon.dtable.Rows.Count; i++)
            {
                FecReport.GetProgress_Current();
                SqlContribution_NonMon.GetData(i);
                // Exempt legal-service rows are skipped. Memo flags and payment methods are not
                // tested for these rows.
                if (!SqlContribution_NonMon.ExemptLegalServiceFlag.Data)
                {
                    if (SqlContribution_NonMon.sqlelection.IsRecountCycleFund.Data)
                    {
                        if (SqlContribution_NonMon.ContributionDate.Data.Date <= dtElection)
                        {
                            CycleTotalRecountExpense += SqlContribution_NonMon.Amount.Data;
                        }
                        if (SqlContribution_NonMon.ContributionDate.Data.Date >= dtBeginPeriod)
                        {
                            PeriodTotalRecountExpense += SqlContribution_NonMon.Amount.Data;
                        }
                    }
                    else
                    {
                        if (SqlContribution_NonMon.ContributionDate.Data.Date <= dtElection)
                        {
                            CycleTotalContribNM += SqlContribution_NonMon.Amount.Data;
                        }
                        if (SqlContribution_NonMon.ContributionDate.Data.Date >= dtBeginPeriod)
                        {
                            PeriodTotalContribNM += SqlContribution_NonMon.Amount.Data;
                        }
                    }
                }//Exemption
            }
            CycleTotalExpenditures += CycleTotalContribNM;
            PeriodTotalExpenditures += PeriodTotalContribNM;
        }
        /// <summary>
        /// Sums refunds of contributions. A refund is a recount refund when the refunded
        /// contribution's election is flagged, and those go to recount expense. Other refunds go to
        /// the refund totals and to a sub-total by contributor type: 6, 3, 1, 2 and 5 to IND, 4 and
        /// 8 to PAC, and 7 to PPC. Other types count only in the full refund total.
        /// </summary>
        public void GetExpCRefund()
        {
            int ContributorTypeId = 0;
            CycleTotalRefund = 0;
            PeriodTotalrefund = 0;
            CycleTotalRefundPPC = 0;
            PeriodTotalrefundPPC = 0;
            CycleTotalRefundPAC = 0;
            PeriodTotalrefundPAC = 0; PeriodTotalrefundCAN = 0;
            CycleTotalRefundIND = 0;
            PeriodTotalrefundIND = 0;
            if (SqlContributionRefund.dtable.Rows.Count == 0)
            {
                return;
            }

            FecReport.SetProgress_Current("Contribution Refunds", SqlContributionRefund.dtable.Rows.Count);
            for (int i = 0; i < SqlContributionRefund.dtable.Rows.Count; i++)
            {
                FecReport.GetProgress_Current();
                SqlContributionRefund.GetData(i);
                ContributorTypeId = SqlContributionRefund.sqlvoter.ContributorTypeId.Data;
                if (SqlContributionRefund.sqlcontribution.sqlelection.IsRecountCycleFund.Data)
                {
                    if (SqlContributionRefund.Date.Data.Date <= dtElection)
                    {
                        CycleTotalRecountExpense += SqlContributionRefund.Amount.Data;
                    }
                    // The period test compares the full date and time with dtBeginPeriod, while
                    // the cycle test above uses only the date part.
                    if (SqlContributionRefund.Date.Data >= dtBeginPeriod)
                    {
                        PeriodTotalRecountExpense += SqlContributionRefund.Amount.Data;
                    }
                }
                else
                {
                    if (SqlContributionRefund.Date.Data.Date <= dtElection)
                    {
                        CycleTotalRefund += SqlContributionRefund.Amount.Data;
                        switch (ContributorTypeId)
                        {
                            case 6:
                                CycleTotalRefundIND += SqlContributionRefund.Amount.Data;
                                break;
                            case 3:
                                CycleTotalRefundIND += SqlContributionRefund.Amount.Data;
                                break;
                            case 1:
                            case 2:
                            case 5:
                                CycleTotalRefundIND += SqlContributionRefund.Amount.Data;
                                break;
                            case 4:
                            case 8:
                                CycleTotalRefundPAC += SqlContributionRefund.Amount.Data;
                                break;
                            case 7:
                                CycleTotalRefundPPC += SqlContributionRefund.Amount.Data;
                                break;
                        }
                    }
                    if (SqlContributionRefund.Date.Data >= dtBeginPeriod)
                    {
                        PeriodTotalrefund += SqlContributionRefund.Amount.Data;
                        switch (ContributorTypeId)
                        {
                            case 6:
                                PeriodTotalrefundIND += SqlContributionRefund.Amount.Data;
                                break;
                            case 3:
                                PeriodTotalrefundIND += SqlContributionRefund.Amount.Data;
                                break;
                            case 1:
                            case 2:
                            case 5:
                                PeriodTotalrefundIND += SqlContributionRefund.Amount.Data;
                                break;
                            case 4:
                            case 8:
                                PeriodTotalrefundPAC += SqlContributionRefund.Amount.Data;
                                break;
                            case 7:
                                PeriodTotalrefundPPC += SqlContributionRefund.Amount.Data;
                                break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Sums expenditures into the main expenditure totals or the other-disbursement totals by
        /// category code. Credit-card expenditures, rows whose type code is 24I and memo rows are
        /// skipped. Rows whose invoice belongs to a recount election go to recount expense. Because
        /// this method zeroes the expenditure totals, loan interest and non-monetary amounts are
        /// added only after it runs.
        /// </summary>
        public void GetExpenditures()
        {
            string strType = "";
            CycleTotalExpenditures = 0;
            PeriodTotalExpenditures = 0;
            CycleTotalExpendituresOTH = 0;
            PeriodTotalExpendituresOTH = 0;
            if (SqlExpenditure.dtable.Rows.Count == 0)
            {
                FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "F3", "No Information for Form FEC 3 Expenditures");
                return;
            }

            FecReport.SetProgress_Current("Expenditures", SqlExpenditure.dtable.Rows.Count);
            for (int i = 0; i < SqlExpenditure.dtable.Rows.Count; i++)
            {
                FecReport.GetProgress_Current();
                SqlExpenditure.GetData(i);
                if ((!SqlExpenditure.CreditCardExpenditure.Data) && (SqlExpenditure.sqlexpendituretype.ItemizedTransactionCode.Text != "24I"))
                {
                    if (!SqlExpenditure.FECMemoFlag.Data)
                    {
                        // A 'Bank Service Charge' description maps to 001 whatever category the
                        // row carries, as in ExpCatCode.
                        if (SqlExpenditure.Description.Text == "Bank Service Charge")
                        {
                            strType = "001";
                        }
                        else
                        {
                            strType = SqlExpenditure.sqlexpenditurecategory.ExpenditureCategoryFECCode.Text;
                        }
                        if (SqlExpenditure.sqlinvoice.sqlelection.IsRecountCycleFund.Data)
                        {
                            if (SqlExpenditure.ExpenditureDate.Data <= dtElection)
                            {
                                CycleTotalRecountExpense += SqlExpenditure.Amount.Data;
                            }
                            if (SqlExpenditure.ExpenditureDate.Data >= dtBeginPeriod)
                            {
                                PeriodTotalRecountExpense += SqlExpenditure.Amount.Data;
                            }
                        }
                        else
                        {

                            switch (strType)//expenditure category code
                            {
                                case "001":
                                case "004":
                                case "007":
                                case "006":
                                case "003":
                                case "005":
                                case "010":
                                case "008":
                                case "002":
                                    if (SqlExpenditure.ExpenditureDate.Data <= dtElection)
                                    {
                                        CycleTotalExpenditures += SqlExpenditure.Amount.Data;
                                    }
                                    if (SqlExpenditure.ExpenditureDate.Data >= dtBeginPeriod)
                                    {
                                        PeriodTotalExpenditures += SqlExpenditure.Amount.Data;
                                    }
                                    break;
                                case "011":
                                case "012":
                                    if (SqlExpenditure.ExpenditureDate.Data <= dtElection)
                                    {
                                        CycleTotalExpendituresOTH += SqlExpenditure.Amount.Data;
                                    }
                                    if (SqlExpenditure.ExpenditureDate.Data >= dtBeginPeriod)
                                    {
                                        PeriodTotalExpendituresOTH += SqlExpenditure.Amount.Data;
                                    }
                                    break;
                                default:
                                    string strTemp = "The Expediture (";
                                    strTemp += SqlExpenditure.ExpenditureId.Data + ")" +
                                                    "does not have a correct Category code, \n" +
                                                    "correct or call Trail Blazer Support for Help";
                                    FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), "F3", strTemp);
                                    break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Sums loan payments dated from the cycle start onward. For loans tied to a recount
        /// election, interest and principal both go to recount expense. Otherwise interest counts
        /// as an expenditure and principal as a loan payment, split between candidate and other: a
        /// lender with creditor type CAN, or a loan the candidate guarantees, puts the principal on
        /// the candidate side.
        /// </summary>
        public void GetExpLoanPayments()
        {
            bool flgLoanGuarantee = false;
            CycleTotalExpLoanPayment = 0;
            PeriodTotalExpLoanPayment = 0;
            CycleTotalExpLoanPaymentCAN = 0;
            PeriodTotalExpLoanPaymentCAN = 0; ;
            CycleTotalExpLoanPaymentOTH = 0;
            PeriodTotalExpLoanPaymentOTH = 0;
            if (SqlLoanPayment.dtable.Rows.Count == 0)
            {
                return;
            }

            FecReport.SetProgress_Current("Loan Payments", SqlLoanPayment.dtable.Rows.Count);
            for (int i = 0; i < SqlLoanPayment.dtable.Rows.Count; i++)
            {
                FecReport.GetProgress_Current();
                SqlLoanPayment.GetData(i);
                if (SqlLoanPayment.sqlloan.sqlelection.IsRecountCycleFund.Data)
                {
                    // Recount payments use the cycle start as the lower bound and have no
                    // election-date cap, unlike the branch below.
                    if (SqlLoanPayment.Date.Data >= dtBeginningCycle)
                    {
                        CycleTotalRecountExpense += SqlLoanPayment.AmountInterest.Data;
                        CycleTotalRecountExpense += SqlLoanPayment.AmountPrincipal.Data;
                    }
                    if (SqlLoanPayment.Date.Data >= dtBeginPeriod)
                    {
                        PeriodTotalRecountExpense += SqlLoanPayment.AmountInterest.Data;
                        PeriodTotalRecountExpense += SqlLoanPayment.AmountPrincipal.Data;
                    }
                }
                else
                {
                    if (SqlLoanPayment.Date.Data >= dtBeginningCycle)
                    {
                        // flgLoanGuarantee is reset for each row and set only inside the
                        // election-date branch. The period split further down reads whatever value
                        // that branch left.
                        flgLoanGuarantee = false;
                        if (SqlLoanPayment.Date.Data <= dtElection)
                        {
                            CycleTotalExpenditures += SqlLoanPayment.AmountInterest.Data;
                            CycleTotalExpLoanPayment += SqlLoanPayment.AmountPrincipal.Data;
                            // The guarantee lookup runs only for loans that IsGuarantors reports
                            // as having guarantors.
                            if (SqlLoan.IsGuarantors(SqlLoanPayment.LoanId.Data))
                            {
                                flgLoanGuarantee = SqlLoanGuarantee.FindifCandidateGuaranteed(SqlLoanPayment.LoanId.Data);
                            }
                            if (SqlLoanPayment.sqlloan.sqllender.CreditorTypeCode.Text == "CAN")
                            {
                                CycleTotalExpLoanPaymentCAN += SqlLoanPayment.AmountPrincipal.Data;
                            }
                            //if the actual candidate is guarantee it means that it is going to get to CAN, but if the 
                            // legal entity is guaranteed then it will go to oth, So when we looking at the guarantee we have to
                            // look if the guarantee is candidate then candidate else other
                            else if (flgLoanGuarantee == true)
                            {
                                CycleTotalExpLoanPaymentCAN += SqlLoanPayment.AmountPrincipal.Data;
                            }
                            else
                            {
                                CycleTotalExpLoanPaymentOTH += SqlLoanPayment.AmountPrincipal.Data;
                            }
                        }
                        // The period branch sits inside the cycle-start test, so a payment must
                        // also be dated on or after the cycle start.
                        if (SqlLoanPayment.Date.Data >= dtBeginPeriod)
                        {
                            PeriodTotalExpenditures += SqlLoanPayment.AmountInterest.Data;
                            PeriodTotalExpLoanPayment += SqlLoanPayment.AmountPrincipal.Data;
                            if (SqlLoanPayment.sqlloan.sqllender.CreditorTypeCode.Text == "CAN")
                            {
                                PeriodTotalExpLoanPaymentCAN += SqlLoanPayment.AmountPrincipal.Data;
                            }
                            else if (flgLoanGuarantee == true)
                            {
                                PeriodTotalExpLoanPaymentCAN += SqlLoanPayment.AmountPrincipal.Data;
                            }
                            else
                            {
                                PeriodTotalExpLoanPaymentOTH += SqlLoanPayment.AmountPrincipal.Data;
                            }
                        }
                    }
                }
            }
        }
        public void GetExpRefunds()
        {
            CycleTotalExpRefunds = 0;
            PeriodTotalExpRefunds = 0;
            if (SqlExpenditureRefund.dtable.Rows.Count == 0)
            {
                return;
            }

            FecReport.SetProgress_Current("Expenditure Refunds", SqlExpenditureRefund.dtable.Rows.Count);
            for (int i = 0; i < SqlExpenditureRefund.dtable.Rows.Count; i++)
            {
                FecReport.GetProgress_Current();
                SqlExpenditureRefund.GetData(i);

                // The election is taken from the refund's invoice, not from the refund row itself.
                election = SqlElection.GetElectionName(SqlExpenditureRefund.sqlinvoice.ElectionId.Data);
                if (election.StartsWith("P"))
                {
                    PrimaryReceiptsTotal += SqlExpenditureRefund.Amount.Data;
                }
                if (election.StartsWith("C"))
                {
                    PrimaryReceiptsTotal += SqlExpenditureRefund.Amount.Data;
                }
                if (election.StartsWith("G"))
                {
                    GeneralReceiptsTotal += SqlExpenditureRefund.Amount.Data;
                }
                if (election.StartsWith("S"))
                {
                    GeneralReceiptsTotal += SqlExpenditureRefund.Amount.Data;
                }
                if (election.StartsWith("R"))
                {
                    GeneralReceiptsTotal += SqlExpenditureRefund.Amount.Data;
                }
                if (election.StartsWith("O"))
                {
                    GeneralReceiptsTotal += SqlExpenditureRefund.Amount.Data;
                }
                if (SqlExpenditureRefund.sqlinvoice.sqlelection.IsRecountCycleFund.Data)
                {
                    if (SqlExpenditureRefund.Date.Data <= dtElection)
                    {
                        CycleTotalRecountExpense += SqlExpenditureRefund.Amount.Data;
                    }
                    if (SqlExpenditureRefund.Date.Data >= dtBeginPeriod)
                    {
                        PeriodTotalRecountExpense += SqlExpenditureRefund.Amount.Data;
                    }
                }
                else
                {
                    if (SqlExpenditureRefund.Date.Data <= dtElection)
                    {
                        CycleTotalExpRefunds += SqlExpenditureRefund.Amount.Data;
                    }
                    if (SqlExpenditureRefund.Date.Data >= dtBeginPeriod)
                    {
                        PeriodTotalExpRefunds += SqlExpenditureRefund.Amount.Data;
                    }
                }
            }
        }
        /// <summary>
        /// Joins the text of every part in output order: header, Form 3 line, F3S part, form text,
        /// then schedules A to D. Each part is created during Generate, so this must run after it.
        /// </summary>
        public override string GetFecText()
        {
            var builder = new StringBuilder();
            builder.Append(FormHeader.GetFecText());
            builder.Append(GetFecText_F3S());
            builder.Append(FecFormF3S.GetFecText());
            builder.Append(FecFormText.GetFecText());
            builder.Append(FecScheduleA.GetFecText());
            builder.Append(FecScheduleB.GetFecText());
            builder.Append(FecScheduleC.GetFecText());
            builder.Append(FecScheduleC1.GetFecText());
            builder.Append(FecScheduleC2.GetFecText());
            builder.Append(FecScheduleD.GetFecText());
            return builder.ToString();
        }

        /// <summary>
        /// Writes the SqlForm3 row as one delimited line of 93 numbered columns. The numbers fix
        /// the field positions, so adding a field means renumbering every later column. The
        /// district and amount columns pass true as a third argument.
        /// </summary>
        public string GetFecText_F3S()
        {
            var line = new FecLine(context)
            {
                flgNewFECDelimitor = true
            };
            // Exactly one row is required; zero rows or more than one throw before any column is
            // written.
            if (SqlForm3.dtable.Rows.Count != 1)
            {
                throw new ExtCore_Exception("sqlform3 datatable is empty",ExtCore_Debug.GetSourceLoc());
            }
            SqlForm3.GetData(0);
            line.AppendColumn(1, SqlForm3.FormType.Text);
            line.AppendColumn(2, SqlForm3.FecCommitteeId.Text);
            line.AppendColumn(3, SqlForm3.CommitteeName.Text);
            line.AppendColumn(4, SqlForm3.ChangeOfAddress.Data);
            line.AppendColumn(5, SqlForm3.Street1.Text);
            line.AppendColumn(6, SqlForm3.Street2.Text);
            line.AppendColumn(7, SqlForm3.City.Text);
            line.AppendColumn(8, SqlForm3.State.Text);
            line.AppendColumn(9, SqlForm3.ZipCode.Text);
            line.AppendColumn(10, SqlForm3.ElectionState.Text);
            line.AppendColumn(11, SqlForm3.ElectionDistrict.Data, true);
            line.AppendColumn(12, SqlForm3.ReportCode.Text);
            line.AppendColumn(13, SqlForm3.ElectionCode.Text);
            line.AppendColumn(14, SqlForm3.ElectionDate.Data);
            line.AppendColumn(15, SqlForm3.StateOfElection.Text);
            line.AppendColumn(16, SqlForm3.PeriodBeginDate.Data);
            line.AppendColumn(17, SqlForm3.PeriodEndDate.Data);
            line.AppendColumn(18, SqlForm3.TreasurerLastName.Text);
            line.AppendColumn(19, SqlForm3.TreasurerFirstName.Text);
            line.AppendColumn(20, SqlForm3.TreasurerMiddleName.Text);
            line.AppendColumn(21, SqlForm3.TreasurerPrefix.Text);
            line.AppendColumn(22, SqlForm3.TreasurerSuffix.Text);
            line.AppendColumn(23, SqlForm3.DateSigned.Data);
            line.AppendColumn(24, SqlForm3.Line06a_ColA_Contributions.Data, true);
            line.AppendColumn(25, SqlForm3.Line06b_ColA_Refunds.Data, true);
            line.AppendColumn(26, SqlForm3.Line06c_ColA_NetContributions.Data, true);
            line.AppendColumn(27, SqlForm3.Line07a_ColA_Expenditures.Data, true);
            line.AppendColumn(28, SqlForm3.Line07b_ColA_ExpenditureOffsets.Data, true);
            line.AppendColumn(29, SqlForm3.Line07c_ColA_NetExpenditures.Data, true);
            line.AppendColumn(30, SqlForm3.Line08_EndingCashBalance.Data, true);
            line.AppendColumn(31, SqlForm3.Line09_DebtsReceivable.Data, true);
            line.AppendColumn(32, SqlForm3.Line10_DebtsPayable.Data, true);
            line.AppendColumn(33, SqlForm3.Line11ai_ColA_ItemizedIndividualContributions.Data, true);
            line.AppendColumn(34, SqlForm3.Line11aii_ColA_UnitemizedIndividualContributions.Data, true);
            line.AppendColumn(35, SqlForm3.Line11aiii_ColA_IndividualContributions.Data, true);
            line.AppendColumn(36, SqlForm3.Line11b_ColA_PoliticalPartyContributions.Data, true);
            line.AppendColumn(37, SqlForm3.Line11c_ColA_PoliticalCommitteeContributions.Data, true);
            line.AppendColumn(38, SqlForm3.Line11d_ColA_CandidateContributions.Data, true);
            line.AppendColumn(39, SqlForm3.Line11e_ColA_TotalContributions.Data, true);
            line.AppendColumn(40, SqlForm3.Line12_ColA_TransfersIn.Data, true);
            line.AppendColumn(41, SqlForm3.Line13a_ColA_LoansMadeOrGuaranteedByCandidate.Data, true);
            line.AppendColumn(42, SqlForm3.Line13b_ColA_OtherLoans.Data, true);
            line.AppendColumn(43, SqlForm3.Line13c_ColA_TotalLoans.Data, true);
            line.AppendColumn(44, SqlForm3.Line14_ColA_ExpenditureOffsets.Data, true);
            line.AppendColumn(45, SqlForm3.Line15_ColA_OtherReceipts.Data, true);
            line.AppendColumn(46, SqlForm3.Line16_ColA_TotalReceipts.Data, true);
            line.AppendColumn(47, SqlForm3.Line17_ColA_Expenditures.Data, true);
            line.AppendColumn(48, SqlForm3.Line18_ColA_TransfersOut.Data, true);
            line.AppendColumn(49, SqlForm3.Line19a_ColA_LoanPaymentsForLoansMadeOrGuarantedByCandidate.Data, true);
            line.AppendColumn(50, SqlForm3.Line19b_ColA_LoanPaymentsForOtherLoans.Data, true);
            line.AppendColumn(51, SqlForm3.Line19c_ColA_TotalLoanPayments.Data, true);
            line.AppendColumn(52, SqlForm3.Line20a_ColA_RefundsToIndividuals.Data, true);
            line.AppendColumn(53, SqlForm3.Line20b_ColA_RefundsToPoliticalParties.Data, true);
            line.AppendColumn(54, SqlForm3.Line20c_ColA_RefundsToPoliticalCommittees.Data, true);
            line.AppendColumn(55, SqlForm3.Line20d_ColA_TotalRefunds.Data, true);
            line.AppendColumn(56, SqlForm3.Line21_ColA_OtherDisbursements.Data, true);
            line.AppendColumn(57, SqlForm3.Line22_ColA_TotalDisbursements.Data, true);
            line.AppendColumn(58, SqlForm3.Line23_BeginningCashBalance.Data, true);
            line.AppendColumn(59, SqlForm3.Line24_Receipts.Data, true);
            line.AppendColumn(60, SqlForm3.Line25_SubTotal.Data, true);
            line.AppendColumn(61, SqlForm3.Line26_Disbursements.Data, true);
            line.AppendColumn(62, SqlForm3.Line27_EndingCashBalance.Data, true);
            line.AppendColumn(63, SqlForm3.Line06a_ColB_Contributions.Data, true); 
            line.AppendColumn(64, SqlForm3.Line06b_ColB_Refunds.Data, true);
            line.AppendColumn(65, SqlForm3.Line06c_ColB_NetContributions.Data, true);
            line.AppendColumn(66, SqlForm3.Line07a_ColB_Expenditures.Data, true);
            line.AppendColumn(67, SqlForm3.Line07b_ColB_ExpenditureOffsets.Data, true);
            line.AppendColumn(68, SqlForm3.Line07c_ColB_NetExpenditures.Data, true);
            line.AppendColumn(69, SqlForm3.Line11ai_ColB_ItemizedIndividualContributions.Data, true);
            line.AppendColumn(70, SqlForm3.Line11aii_ColB_UnitemizedIndividualContributions.Data, true);
            line.AppendColumn(71, SqlForm3.Line11aiii_ColB_IndividualContributions.Data, true);
            line.AppendColumn(72, SqlForm3.Line11b_ColB_PoliticalPartyContributions.Data, true);
            line.AppendColumn(73, SqlForm3.Line11c_ColB_PoliticalCommitteeContributions.Data, true);
            line.AppendColumn(74, SqlForm3.Line11d_ColB_CandidateContributions.Data, true);
            line.AppendColumn(75, SqlForm3.Line11e_ColB_TotalContributions.Data, true);
            line.AppendColumn(76, SqlForm3.Line12_ColB_TransfersIn.Data, true);
            line.AppendColumn(77, SqlForm3.Line13a_ColB_LoansMadeOrGuaranteedByCandidate.Data, true);
            line.AppendColumn(78, SqlForm3.Line13b_ColB__OtherLoans.Data, true);
            line.AppendColumn(79, SqlForm3.Line13c_ColB_TotalLoans.Data, true);
            line.AppendColumn(80, SqlForm3.Line14_ColB_ExpenditureOffsets.Data, true);
            line.AppendColumn(81, SqlForm3.Line15_ColB_OtherReceipts.Data, true);
            line.AppendColumn(82, SqlForm3.Line16_ColB_TotalReceipts.Data, true);
            line.AppendColumn(83, SqlForm3.Line17_ColB_Expenditures.Data, true);
            line.AppendColumn(84, SqlForm3.Line18_ColB_TransfersOut.Data, true);
            line.AppendColumn(85, SqlForm3.Line19a_ColB_LoanPaymentsForLoansMadeOrGuaranteedByCandidate.Data, true);
            line.AppendColumn(86, SqlForm3.Line19b_ColB_LoanPaymentsForOtherLoans.Data, true);
            line.AppendColumn(87, SqlForm3.Line19c_ColB_TotalLoanPayments.Data, true); 
            line.AppendColumn(88, SqlForm3.Line20a_ColB_RefundsToIndividuals.Data, true);
            line.AppendColumn(89, SqlForm3.Line20b_ColB_RefundsToPoliticalParties.Data, true);
            line.AppendColumn(90, SqlForm3.Line20c_ColB_RefundsToPoliticalCommittees.Data, true);
            line.AppendColumn(91, SqlForm3.Line20d_ColB_TotalRefunds.Data, true);
            line.AppendColumn(92, SqlForm3.Line21_ColB_OtherDisbursements.Data, true);
            line.AppendColumn(93, SqlForm3.Line22_ColB_TotalDisbursements.Data, true);
            line.Append();
            return line.ToString();
        }
        public void GetLoans()
        {
            CycleTotalRLoans = 0;
            PeriodTotalRLoans = 0;
            CycleTotalRLoansCAN = 0;
            PeriodTotalRLoansCAN = 0;
            CycleTotalRLoansOTH = 0;
            PeriodTotalRLoansOTH = 0;
            election = "";
            if (SqlLoan.dtable.Rows.Count == 0)
            {
                return;
            }

            FecReport.SetProgress_Current("Loan Totals", SqlLoan.dtable.Rows.Count);
            for (int i = 0; i < SqlLoan.dtable.Rows.Count; i++)
            {
                FecReport.GetProgress_Current();
                SqlLoan.GetData(i);
                if (!SqlLoan.FECMemoFlag.Data)
                {
                    election = SqlElection.GetElectionName(SqlLoan.ElectionId.Data);
                    if (SqlLoan.Date.Data >= dtBeginningCycle)
                    {
                        // The test is strict, so a loan dated exactly at dtEndPeriod is left out
                        // of both the cycle and the period totals.
                        if (SqlLoan.Date.Data < dtEndPeriod)
                        {
                            if (SqlLoan.Date.Data <= dtElection)
                            {
                                CycleTotalRLoans += SqlLoan.Amount.Data;
                            }
                            // The guarantee flag is worked out before both date branches, so the
                            // cycle and period splits use the same answer for a loan.
                            bool flgTemp = false;
                            if (SqlLoan.Guarantors.Data)
                            {
                                flgTemp = SqlLoanGuarantee.FindifCandidateGuaranteed(SqlLoan.LoanId.Data);
                            }
                            if (SqlLoan.Date.Data <= dtElection)
                            {
                                // Loans from a CAN lender also add to the candidate sums by
                                // election letter. Guaranteed loans from other lenders add only to
                                // the receipt sums, and the flag decides whether they count as
                                // candidate or other.
                                if (SqlLoan.sqllender.CreditorTypeCode.Text == "CAN")
                                {
                                    if (election.StartsWith("P"))
                                    {
                                        PrimaryCandidateCtrTotal += SqlLoan.Amount.Data;
                                        PrimaryReceiptsTotal += SqlLoan.Amount.Data;
                                    }
                                    if (election.StartsWith("C"))
                                    {
                                        PrimaryCandidateCtrTotal += SqlLoan.Amount.Data;
                                        PrimaryReceiptsTotal += SqlLoan.Amount.Data;
                                    }
                                    if (election.StartsWith("G"))
                                    {
                                        GeneralCandidateCtrTotal += SqlLoan.Amount.Data;
                                        GeneralReceiptsTotal += SqlLoan.Amount.Data;
                                    }
                                    if (election.StartsWith("S"))
                                    {
                                        GeneralCandidateCtrTotal += SqlLoan.Amount.Data;
                                        GeneralReceiptsTotal += SqlLoan.Amount.Data;
                                    }
                                    if (election.StartsWith("R"))
                                    {
                                        GeneralCandidateCtrTotal += SqlLoan.Amount.Data;
                                        GeneralReceiptsTotal += SqlLoan.Amount.Data;
                                    }
                                    if (election.StartsWith("O"))
                                    {
                                        GeneralCandidateCtrTotal += SqlLoan.Amount.Data;
                                        GeneralReceiptsTotal += SqlLoan.Amount.Data;
                                    }
                                    CycleTotalRLoansCAN += SqlLoan.Amount.Data;
                                }
                                else
                                {
                                    if (election.StartsWith("P"))
                                    {
                                        PrimaryReceiptsTotal += SqlLoan.Amount.Data;
                                    }
                                    if (election.StartsWith("C"))
                                    {
                                        PrimaryReceiptsTotal += SqlLoan.Amount.Data;
                                    }

                                    if (election.StartsWith("G"))
                                    {
                                        GeneralReceiptsTotal += SqlLoan.Amount.Data;
                                    }
                                    if (election.StartsWith("S"))
                                    {
                                        GeneralReceiptsTotal += SqlLoan.Amount.Data;
                                    }
                                    if (election.StartsWith("R"))
                                    {
                                        GeneralReceiptsTotal += SqlLoan.Amount.Data;
                                    }
                                    if (election.StartsWith("O"))
                                    {
                                        GeneralReceiptsTotal += SqlLoan.Amount.Data;
                                    }

                                    if (flgTemp)
                                    {
                                        CycleTotalRLoansCAN += SqlLoan.Amount.Data;
                                    }
                                    else
                                    {
                                        CycleTotalRLoansOTH += SqlLoan.Amount.Data;
                                    }
                                }
                            }
                            if (SqlLoan.Date.Data >= dtBeginPeriod)
                            {
                                PeriodTotalRLoans += SqlLoan.Amount.Data;
                                if (SqlLoan.sqllender.CreditorTypeCode.Text == "CAN")
                                {
                                    PeriodTotalRLoansCAN += SqlLoan.Amount.Data;
                                }
                                else if (flgTemp)
                                {
                                    PeriodTotalRLoansCAN += SqlLoan.Amount.Data;
                                }
                                else
                                {
                                    PeriodTotalRLoansOTH += SqlLoan.Amount.Data;
                                }
                            }
                        }
                    }
                }
            }
        }
        public void GetOther()
        {
            CycleTotalROther = CycleTotalRecountReceipt;
            PeriodTotalROther = PeriodTotalRecountReceipt;
            CycleTotalRRefundsRebates = 0;
            PeriodTotalRRefundsRebates = 0;
            if (SqlReceipt.dtable.Rows.Count == 0)
            {
                return;
            }

            FecReport.SetProgress_Current("Receipts Total", SqlReceipt.dtable.Rows.Count);
            for (int i = 0; i < SqlReceipt.dtable.Rows.Count; i++)
            {
                FecReport.GetProgress_Current();
                SqlReceipt.GetData(i);
                // Every receipt row, whatever its type, adds to the primary or general receipt sum
                // by election letter.
                election = SqlElection.GetElectionName(SqlReceipt.ElectionId.Data);
                if (election.StartsWith("P"))
                {
                    PrimaryReceiptsTotal += SqlReceipt.Amount.Data;
                }
                if (election.StartsWith("C"))
                {
                    PrimaryReceiptsTotal += SqlReceipt.Amount.Data;
                }
                if (election.StartsWith("G"))
                {
                    GeneralReceiptsTotal += SqlReceipt.Amount.Data;
                }
                if (election.StartsWith("S"))
                {
                    GeneralReceiptsTotal += SqlReceipt.Amount.Data;
                }
                if (election.StartsWith("R"))
                {
                    GeneralReceiptsTotal += SqlReceipt.Amount.Data;
                }
                if (election.StartsWith("O"))
                {
                    GeneralReceiptsTotal += SqlReceipt.Amount.Data;
                }
                if (SqlReceipt.ReceiptTypeId.Data == 4)
                {
                    if (SqlReceipt.Date.Data <= dtElection)
                    {
                        CycleTotalRRefundsRebates += SqlReceipt.Amount.Data;
                    }
                    if (SqlReceipt.Date.Data >= dtBeginPeriod)
                    {
                        PeriodTotalRRefundsRebates += SqlReceipt.Amount.Data;
                    }
                }
                else
                {
                    if (SqlReceipt.Date.Data <= dtElection)
                    {
                        CycleTotalROther += SqlReceipt.Amount.Data;
                    }
                    if (SqlReceipt.Date.Data >= dtBeginPeriod)
                    {
                        PeriodTotalROther += SqlReceipt.Amount.Data;
                    }
                }
            }
        }
        /// <summary>
        /// Splits one individual contribution into itemized or unitemized, using the contributor
        /// aggregate from FindAggregete and the itemization level in SqlDisc. A row is itemized
        /// when its side's aggregate exceeds the level, when its absolute amount exceeds it, or
        /// when ForceItemization is set. Rows dated after the election count only in the period
        /// totals and are tested against PostAggregateAmount.
        /// </summary>
        public void GetRCItemized()
        {
            string debug;
            if (SqlContribution.ContributionDate.Data.Date <= dtElection)
            {
                CycleTotalContribIND += SqlContribution.Amount.Data;
                // Example with a level of 200: a contact gives 250, then a refund row of -60. On
                // that row PreAggregateAmount is 190 and the amount's size is 60, so neither test
                // passes. The negative branch adds back the 60 to reach 250, so the -60 is
                // itemized, as the earlier 250 was.
                if (PreAggregateAmount > SqlDisc.FECContributionItemizedLevel.Data
                    || (ExtCore.ExtCore_Decimal.GetAbsolute(context, SqlContribution.Amount.Data) > SqlDisc.FECContributionItemizedLevel.Data)
                    || SqlContribution.ForceItemization.Data)
                {
                    cycleTotalContribINDi += SqlContribution.Amount.Data;
                }
                else
                {
                    if (SqlContribution.Amount.Data < 0)
                    {
                        // Adding back the size of a negative amount tests the aggregate as it
                        // stood before this row. A reduction from an itemized contributor
                        // therefore stays on the itemized line.
                        if (PreAggregateAmount + (-SqlContribution.Amount.Data) > SqlDisc.FECContributionItemizedLevel.Data)
                        {
                            cycleTotalContribINDi += SqlContribution.Amount.Data;
                        }
                        else
                        {
                            cycleTotalContribINDun += SqlContribution.Amount.Data;
                        }
                    }
                    else
                    {
                        cycleTotalContribINDun += SqlContribution.Amount.Data;
                    }
                }
            }
            // Period part: the date must be on or after the period start. The pre- or
            // post-election aggregate is then picked by comparing the date with dtElection.
            if (SqlContribution.ContributionDate.Data.Date >= dtBeginPeriod)
            {
                if (SqlContribution.ContributionDate.Data.Date <= dtElection)
                {
                    PeriodTotalContribIND += SqlContribution.Amount.Data;
                    if (PreAggregateAmount > SqlDisc.FECContributionItemizedLevel.Data
                        || (ExtCore.ExtCore_Decimal.GetAbsolute(context, SqlContribution.Amount.Data) > SqlDisc.FECContributionItemizedLevel.Data)
                        || SqlContribution.ForceItemization.Data)
                    {
                        // Itemized period rows are written to a trace text file with their id and
                        // amount. The trace does not change any total.
                        debug = "";
                        debug += "ID: " + SqlContribution.ContributionId.Data.ToString();
                        debug += "|amount: " + SqlContribution.Amount.Data.ToString();
                        ExtCore.ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, debug,
                            ExtCore.ExtCore_Debug.GetSourceLoc());
                        PeriodTotalContribINDi += SqlContribution.Amount.Data;
                    }
                    else
                    {
                        if (SqlContribution.Amount.Data < 0)
                        {
                            if (PreAggregateAmount + (-SqlContribution.Amount.Data) > 200)
                            {
                                debug = "";
                                debug += "ID: " + SqlContribution.ContributionId.Data.ToString();
                                debug += "|amount: " + SqlContribution.Amount.Data.ToString();
                                ExtCore.ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, debug,
                                    ExtCore.ExtCore_Debug.GetSourceLoc());
                                PeriodTotalContribINDi += SqlContribution.Amount.Data;
                            }
                            else
                            {
                                PeriodTotalContribINDun += SqlContribution.Amount.Data;
                            }
                        }
                        else
                        {
                            PeriodTotalContribINDun += SqlContribution.Amount.Data;
                        }
                    }
                }
                else
                {
                    PeriodTotalContribIND += SqlContribution.Amount.Data;
                    if (PostAggregateAmount > SqlDisc.FECContributionItemizedLevel.Data
                        || (ExtCore.ExtCore_Decimal.GetAbsolute(context, SqlContribution.Amount.Data) > SqlDisc.FECContributionItemizedLevel.Data)
                        || SqlContribution.ForceItemization.Data)
                    {
                        debug = "";
                        debug += "ID: " + SqlContribution.ContributionId.Data.ToString();
                        debug += "|amount: " + SqlContribution.Amount.Data.ToString();
                        ExtCore.ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, debug,
                            ExtCore.ExtCore_Debug.GetSourceLoc());
                        PeriodTotalContribINDi += SqlContribution.Amount.Data;
                    }
                    else
                    {
                        if (SqlContribution.Amount.Data < 0)
                        {
                            if (PostAggregateAmount + (-SqlContribution.Amount.Data) > 200)
                            {
                                debug = "";
                                debug += "ID: " + SqlContribution.ContributionId.Data.ToString();
                                debug += "|amount: " + SqlContribution.Amount.Data.ToString();
                                ExtCore.ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, debug,
                                    ExtCore.ExtCore_Debug.GetSourceLoc());
                                PeriodTotalContribINDi += SqlContribution.Amount.Data;
                            }
                            else
                            {
                                PeriodTotalContribINDun += SqlContribution.Amount.Data;
                            }
                        }
                        else
                        {
                            PeriodTotalContribINDun += SqlContribution.Amount.Data;
                        }
                    }
                }
            }
            // Writes the running itemized period total to the trace file at the end of every call.
            ExtCore.ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "PeriodTotalContribINDi  " + PeriodTotalContribINDi.ToString(),
                ExtCore.ExtCore_Debug.GetSourceLoc());
        }
        /// <summary>
        /// Adds the six receipt components for one column: true uses the cycle totals and false the
        /// period totals. Example: contributions 1,000, transfers in 200, loans 300, expenditure
        /// refunds 50, other receipts 80 and refunds or rebates 20 give 1,650.
        /// </summary>
        public decimal GetRecieptTotal(bool boolId)
        {
            decimal decTemp = 0;
            if (boolId)
            {
                decTemp += CycleTotalContrib;
                decTemp += CycleTotalTransferIn;
                decTemp += CycleTotalRLoans;
                decTemp += CycleTotalExpRefunds;
                decTemp += CycleTotalROther;
                decTemp += CycleTotalRRefundsRebates;
            }
            else
            {
                decTemp += PeriodTotalContrib;
                decTemp += PeriodTotalTransferIn;
                decTemp += PeriodTotalRLoans;
                decTemp += PeriodTotalExpRefunds;
                decTemp += PeriodTotalROther;
                decTemp += PeriodTotalRRefundsRebates;
            }
            return decTemp;
        }
        /// <summary>
        /// Sums transfers in by date into cycle and period totals, and also into the primary or
        /// general receipt sums by election letter. No recount split is made here.
        /// </summary>
        public void GetTransfersIn()
        {
            CycleTotalTransferIn = 0;
            PeriodTotalTransferIn = 0;
            election = "";
            if (SqlTransferIn.dtable.Rows.Count == 0)
            {
                return;
            }
            FecReport.SetProgress_Current("Transfer In", SqlTransferIn.dtable.Rows.Count);
            for (int i = 0; i < SqlTransferIn.dtable.Rows.Count; i++)
            {
                FecReport.GetProgress_Current();
                SqlTransferIn.GetData(i);
                election = SqlElection.GetElectionName(SqlTransferIn.ElectionId.Data);
                if (election.StartsWith("P"))
                {
                    PrimaryReceiptsTotal += SqlTransferIn.Amount.Data;
                }
                if (election.StartsWith("C"))
                {
                    PrimaryReceiptsTotal += SqlTransferIn.Amount.Data;
                }
                if (election.StartsWith("G"))
                {
                    GeneralReceiptsTotal += SqlTransferIn.Amount.Data;
                }
                if (election.StartsWith("S"))
                {
                    GeneralReceiptsTotal += SqlTransferIn.Amount.Data;
                }
                if (election.StartsWith("R"))
                {
                    GeneralReceiptsTotal += SqlTransferIn.Amount.Data;
                }
                if (election.StartsWith("O"))
                {
                    GeneralReceiptsTotal += SqlTransferIn.Amount.Data;
                }
                // The cycle test has no lower bound: any transfer dated on or before the election
                // date counts.
                if (SqlTransferIn.TransferDate.Data <= dtElection)
                {
                    CycleTotalTransferIn += SqlTransferIn.Amount.Data;
                }
                if (SqlTransferIn.TransferDate.Data >= dtBeginPeriod)
                {
                    PeriodTotalTransferIn += SqlTransferIn.Amount.Data;
                }
            }
        }
        /// <summary>
        /// Sums transfers out by date alone. No election bucket or recount split applies, and no
        /// other method adds to these totals.
        /// </summary>
        public void GetTransfersOut()
        {
            CycleTotalTransferOut = 0;
            PeriodTotalTransferOut = 0;
            if (SqlTransferOut.dtable.Rows.Count == 0)
            {
                return;
            }

            FecReport.SetProgress_Current("Transfers Out", SqlTransferOut.dtable.Rows.Count);
            for (int i = 0; i < SqlTransferOut.dtable.Rows.Count; i++)
            {
                FecReport.GetProgress_Current();
                SqlTransferOut.GetData(i);
                if (SqlTransferOut.Date.Data <= dtElection)
                {
                    CycleTotalTransferOut += SqlTransferOut.Amount.Data;
                }
                if (SqlTransferOut.Date.Data >= dtBeginPeriod)
                {
                    PeriodTotalTransferOut += SqlTransferOut.Amount.Data;
                }
            }
        }
    }
}
