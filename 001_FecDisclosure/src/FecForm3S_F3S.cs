/*
 * Computes a committee report's summary totals for the period after the election and turns them
 * into one delimited filing line. Generate first fixes the election date. It then runs one pass
 * per source table (contributions, transfers, loans, other receipts, debts, refunds, expenditures,
 * loan payments and non-monetary contributions), and each pass sums rows into private running
 * totals, mostly only rows dated after the election. Generate copies those totals into the form
 * table's line fields and stores them as one data row, which GetFecText later reads back column by
 * column. The passes share the running totals, the election date and a scratch election name, so
 * their order inside Generate matters.
 */
using System;
using ExtCore;
using TrlCore;

namespace FecDisclosure
{
    /// <summary>
    /// Most Get* passes reset the totals they own before summing. The recount expense total and the
    /// primary, general and candidate totals are only ever added to, starting from zero with the
    /// instance, so their figures reflect a single Generate call per object.
    /// </summary>
    public class FecForm3S_F3S : FecForm3S_Base
    {
        /// <summary>
        /// Totals split by the first letter of an election name: P and C feed the primary totals,
        /// and G, S, R and O feed the general ones. A name starting with any other letter adds to
        /// neither.
        /// </summary>
        private decimal GeneralCandidateCtrTotal { get; set; }
        private decimal GeneralReceiptsTotal { get; set; }
        /// <summary>
        /// PeriodTotal* values hold the amounts Generate copies to the form lines. The suffixed
        /// values are sub-buckets that a pass splits its main total into.
        /// </summary>
        private decimal PeriodTotalContrib { get; set; }
        private decimal PeriodTotalContribCAN { get; set; }
        private decimal PeriodTotalContribIND { get; set; }
        /// <summary>
        /// INDi and INDun receive the itemized and unitemized individual amounts decided in
        /// GetRCItemized.
        /// </summary>
        private decimal PeriodTotalContribINDi { get; set; }
        private decimal PeriodTotalContribINDun { get; set; }
        /// <summary>
        /// Non-monetary contribution amounts. GetExpCNonMonetary folds this into the operating
        /// expenditure total.
        /// </summary>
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
        /// Recount-fund amounts collected by several passes. The expense side is added to other
        /// disbursements at the end of Generate, and the receipt side seeds the other-receipts
        /// total in GetROther.
        /// </summary>
        private decimal PeriodTotalRecountExpense { get; set; }
        private decimal PeriodTotalRecountReceipt { get; set; }
        private decimal PeriodTotalrefund { get; set; }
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
        /// <summary>
        /// Per-contact running sums of contribution amounts on or before, and after, the election
        /// date. FindAggregete maintains them and GetRCItemized reads the post-election one.
        /// </summary>
        private decimal PostAggregateAmount { get; set; }
        private decimal PreAggregateAmount { get; set; }
        private decimal PrimaryCandidateCtrTotal { get; set; }
        private decimal PrimaryReceiptsTotal { get; set; }

        /// <summary>
        /// lastVoterID is the contact of the previous contribution row seen by FindAggregete, and
        /// VoterId is the current row's contact. Equal values mean the row continues the same
        /// contact's run.
        /// </summary>
        private int lastVoterID { get; set; }
        private int VoterId { get; set; }

        /// <summary>
        /// dtElection is the election date with its time set to midnight, and every pass compares
        /// against it. dtDyAfterElection is the following day and is written to the form.
        /// </summary>
        private DateTime dtDyAfterElection { get; set; }
        private DateTime dtElection { get; set; }

        /// <summary>
        /// Scratch election name, overwritten per row by the passes that split totals by its first
        /// letter.
        /// </summary>
        private string election { get; set; }
        private string strAmendment { get; set; }

        public FecLine Line { get; set; }

        /// <summary>
        /// Category table that ExpCatCode filters and reads.
        /// </summary>
        public TrlCore_SqlTable_ExpenditureCategory SqlExpenditureCategory { get; set; }

        /// <summary>
        /// Builds the election lookup used to name each row's election and the expenditure category
        /// table. The base constructor receives the context and the report.
        /// </summary>
        public FecForm3S_F3S(TrlCore_Context context, FecReport fecReport) : base(context, fecReport)
        {
            this.SqlElection = new TrlCore_SqlTable_Election(context, true);
            this.SqlExpenditureCategory = new TrlCore_SqlTable_ExpenditureCategory(context, true);
            return;
        }

        /// <summary>
        /// Runs every pass, then fills the form table. The order is required. GetCompactData comes
        /// first because every pass reads dtElection. GetRContribution must precede GetROther,
        /// which seeds other receipts with recount receipts. GetExpenditures must precede
        /// GetExpLoanPayments and GetExpCNonMonetary, because it zeroes the operating total they
        /// add to. The recount expense is folded in only after every pass that adds to it has run.
        /// </summary>
        public override void Generate()
        {
            TrlCore_SqlTable_Committee sqlcommitteeMaster = context.global.sqlcommitteeMaster;
            this.GetCompactData();
            this.GetRContribution();
            this.GetTransfersIn();
            this.GetRLoans();
            this.GetROther();
            this.GetDebtInvoices();
            this.GetDebtLoans();
            this.GetTransfersOut();
            this.GetExpCRefund();
            this.GetExpenditures();
            this.GetExpRefunds();
            this.GetExpLoanPayments();
            this.GetExpCNonMonetary();
            // Recount-fund expenses are reported as other disbursements rather than operating
            // ones. They join the Line21 field here and therefore also count in the disbursement
            // total computed below.
            this.PeriodTotalExpendituresOTH = this.PeriodTotalExpendituresOTH + this.PeriodTotalRecountExpense;
            this.SqlForm3S.F3S_RptId.Data = this.SqlDisc.DisclosureReportId.Data;
            // Form type set by GetCompactData.
            this.SqlForm3S.FormType.Text = this.strAmendment;
            this.SqlForm3S.FilerCommittedId.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            // The day-after date is whichever value the contribution pass last left in
            // dtDyAfterElection.
            this.SqlForm3S.GeneralElectionDate.Data = this.dtElection;
            this.SqlForm3S.DayAfterGeneralElection.Data = this.dtDyAfterElection;
            this.SqlForm3S.Line6a_TotalContributions.Data = this.PeriodTotalContrib;
            this.SqlForm3S.Line6b_TotalContributionRefunds.Data = this.PeriodTotalrefund;
            this.SqlForm3S.Line6c_NetContributions.Data = this.PeriodTotalContrib - this.PeriodTotalrefund;
            // 7a and 17 both carry the operating total, which by now also holds loan interest and
            // non-monetary contributions.
            this.SqlForm3S.Line7a_TotalOperatingExpenditures.Data = this.PeriodTotalExpenditures;
            this.SqlForm3S.Line7b_TotalOffsetsToOperatingExpenditures.Data = this.PeriodTotalExpRefunds;
            this.SqlForm3S.Line7c_NetOperatingExpenditures.Data = this.PeriodTotalExpenditures - this.PeriodTotalExpRefunds;
            this.SqlForm3S.Line11ai_ItemizedIndividualContributions.Data = this.PeriodTotalContribINDi;
            this.SqlForm3S.Line11aii_UnitemizedIndividualContributions.Data = this.PeriodTotalContribINDun;
            // The individual total is the itemized plus the unitemized part. Contributor types
            // that fall into no sub-bucket still count in 11e, so 11a to 11d need not add up to
            // it.
            this.SqlForm3S.Line11aiii_TotalIndividualContributions.Data = this.PeriodTotalContribINDi + this.PeriodTotalContribINDun;
            this.SqlForm3S.Line11b_PoliticalPartyContributions.Data = this.PeriodTotalContribPPC;
            this.SqlForm3S.Line11c_PoliticalCommitteeContributions.Data = this.PeriodTotalContribPAC;
            this.SqlForm3S.Line11d_CandidateContributions.Data = this.PeriodTotalContribCAN;
            this.SqlForm3S.Line11e_TotalContributions.Data = this.PeriodTotalContrib;
            this.SqlForm3S.Line12_TransfersFromOtherCommittees.Data = this.PeriodTotalTransferIn;
            // Candidate-creditor or candidate-guaranteed loans go to 13a and the rest to 13b.
            // Their sum is written as 13c, matching the loan total summed in GetRLoans.
            this.SqlForm3S.Line13a_LoansMadeOrGuaranteedByCandidate.Data = this.PeriodTotalRLoansCAN;
            this.SqlForm3S.Line13b_OtherLoans.Data = this.PeriodTotalRLoansOTH;
            this.SqlForm3S.Line13c_TotalLoans.Data = this.PeriodTotalRLoansCAN + this.PeriodTotalRLoansOTH;
            this.SqlForm3S.Line14_OffsetsToOperatingExpenditures.Data = this.PeriodTotalExpRefunds + this.PeriodTotalRRefundsRebates;
            this.SqlForm3S.Line15_OtherReceipts.Data = this.PeriodTotalROther;
            // Passing false asks for the real sum; true would return zero.
            this.SqlForm3S.Line16_TotalReceipts.Data = this.GetRecieptTotal(false);
            this.SqlForm3S.Line17_OperatingExpenditures.Data = this.PeriodTotalExpenditures;
            this.SqlForm3S.Line18_TransfersToOtherCommittees.Data = this.PeriodTotalTransferOut;
            // Repayments are split on the lender's creditor code. Interest was already added to
            // operating expenditures in GetExpLoanPayments, so only principal appears here.
            this.SqlForm3S.Line19a_LoanRepaymentByCandidate.Data = this.PeriodTotalExpLoanPaymentCAN;
            this.SqlForm3S.Line19b_OtherLoanRepayments.Data = this.PeriodTotalExpLoanPaymentOTH;
            this.SqlForm3S.Line19c_TotalLoanRepayments.Data = this.PeriodTotalExpLoanPaymentCAN + this.PeriodTotalExpLoanPaymentOTH;
            this.SqlForm3S.Line20a_ContributionRefundsToIndividuals.Data = this.PeriodTotalrefundIND;
            this.SqlForm3S.Line20b_ContributionRefundsToPoliticalParties.Data = this.PeriodTotalrefundPPC;
            this.SqlForm3S.Line20c_ContributionRefundsToOtherPoliticalCommittees.Data = this.PeriodTotalrefundPAC;
            this.SqlForm3S.Line20d_TotalContributionRefunds.Data = this.PeriodTotalrefund;
            this.SqlForm3S.Line21_OtherDisbursements.Data = this.PeriodTotalExpendituresOTH;
            // Passing false asks for the real sum; true would return zero.
            this.SqlForm3S.Line22_TotalDisbursements.Data = this.GetDisbursements(false);
            // Stores the filled fields as one row; GetFecText reads the first row back.
            this.SqlForm3S.CreateDataRow();
        }

        /// <summary>
        /// Reorders a free-form name into last, first, middle, prefix, suffix order.
        /// ExtractNameParts fills the five strings through ref, and any part it leaves untouched
        /// stays the empty string set below. Middle is the only part appended with false, and the
        /// assembled line is trimmed before its text is returned.
        /// </summary>
        public string BuildCandidateName(string strTemp)
        {
            string Prefix = "";
            string First = "";
            string Middle = "";
            string Last = "";
            string Suffix = "";

            ExtCore_Util.ExtractNameParts(context, strTemp, ref Prefix, ref First, ref Middle, ref Last, ref Suffix);

            FecLine LineName = new FecLine(context);
            LineName.Append_Name(Last, true);
            LineName.Append_Name(First, true);
            LineName.Append_Name(Middle, false);
            LineName.Append_Name(Prefix, true);
            LineName.Append_Name(Suffix, true);
            LineName.Trim();

            return LineName.ToString();
        }

        /// <summary>
        /// Returns the FEC category code for a category id. The bank-service-charge check reads the
        /// current SqlExpenditure row rather than intId, so the caller must have loaded an
        /// expenditure row first. Otherwise the category table is reloaded filtered to that id, and
        /// the first row whose id matches supplies the code. When no row matches, "001" is
        /// returned, the same code bank charges get.
        /// </summary>
        public string ExpCatCode(int intId)
        {

            if (this.SqlExpenditure.Description.Text == "Bank Service Charge")
            {
                return "001";
            }

            this.SqlExpenditureCategory.SqlClear();
            this.SqlExpenditureCategory.strWhere = "CL011036 = " + intId.ToString();
            this.SqlExpenditureCategory.strOrder = "CL011036";
            this.SqlExpenditureCategory.SqlLoad();
            // The id is checked again on each loaded row, and the first match wins.
            for (int counter = 0; counter < this.SqlExpenditureCategory.dtable.Rows.Count; ++counter)
            {
                this.SqlExpenditureCategory.GetData(counter);
                if (intId == this.SqlExpenditureCategory.ExpenditureCategoryId.Data) 
                {
                    return this.SqlExpenditureCategory.ExpenditureCategoryFECCode.Text; 
                }
            }
            return "001"; 
        }

        /// <summary>
        /// Keeps running pre- and post-election sums for the current contact. A row from the same
        /// contact as the previous one adds its amount to the side its date falls on. A new contact
        /// restarts both sums, seeding one side with this amount and zeroing the other. Runs are
        /// found only by comparing neighbouring rows, so one contact's rows must be adjacent in
        /// table order. Example: contact 7 gives 100 before the election, then 80 and 50 after it.
        /// Pre becomes 100, then Post becomes 80 and then 130.
        /// </summary>
        public void FindAggregete()
        {
            if (this.lastVoterID == this.VoterId)
            {
                // A row dated on the election day itself falls on the pre-election side because
                // the comparison is <=.
                if (this.SqlContribution.ContributionDate.Data.Date <= this.dtElection)
                {
                    this.PreAggregateAmount += this.SqlContribution.Amount.Data;
                }
                else if (this.SqlContribution.ContributionDate.Data.Date > this.dtElection)
                {
                    this.PostAggregateAmount += this.SqlContribution.Amount.Data;
                }
            }
            else if (this.SqlContribution.ContributionDate.Data.Date <= this.dtElection)
            {
                this.PreAggregateAmount = this.SqlContribution.Amount.Data;
                this.PostAggregateAmount = decimal.Zero;
            }
            else if (this.SqlContribution.ContributionDate.Data.Date > this.dtElection)
            {
                this.PostAggregateAmount = this.SqlContribution.Amount.Data;
                this.PreAggregateAmount = decimal.Zero;
            }
            // Records the contact read directly from the row, which GetRContribution also copies
            // into VoterId before the call.
            this.lastVoterID = this.SqlContribution.ContactId.Data;
        }

        /// <summary>
        /// Sets the form type, loads the report's election date, strips its time and derives the
        /// next day. Both dates must exist before any other pass runs.
        /// </summary>
        public void GetCompactData()
        {
            this.strAmendment = "F3S";
            this.dtElection = TrlCore_SqlTable_Election.GetElectionDateStatic(context, this.SqlDisc.ElectionId.Data);
            // Zeroing the time makes later Date-part comparisons treat the whole election day as
            // on or before the election.
            this.dtElection = ExtCore_Util.GetDateWithTimeZero(context, this.dtElection);
            this.dtDyAfterElection = this.dtElection;
            // GetRContribution later replaces this with the end of the next day once a
            // contribution passes all of its filters.
            this.dtDyAfterElection = this.dtDyAfterElection.AddDays(1.0);
        }

        /// <summary>
        /// Splits invoice balances at period end. Positive balances add to debt, and negative ones
        /// are negated into owed. Example: balances 120, -40 and 0 give debt 120 and owed 40, and
        /// the zero adds to neither. No date filter applies here.
        /// </summary>
        public void GetDebtInvoices()
        {
            decimal decTemp = 0;
            decimal decTemp2 = 0;
            decimal decTemp3 = 0;
            PeriodTotalInvDebt = decimal.Zero;
            PeriodTotalInvOwed = decimal.Zero;
            if (this.SqlInvoice.dtable.Rows.Count > 0)
            {
                // Progress is set to the row count and advanced once per row.
                this.FecReport.SetProgress_Current("Debt Totals", this.SqlInvoice.dtable.Rows.Count);
                for (int rowsize = 0; rowsize < this.SqlInvoice.dtable.Rows.Count; rowsize++)
                {
                    this.FecReport.GetProgress_Current();                                        
                    this.SqlInvoice.GetData(rowsize);                                          
                    decTemp = this.SqlInvoice.BalanceAtPeriodEnd.Data;
                    if (decTemp > decimal.Zero)
                    {
                        PeriodTotalInvDebt += decTemp;
                    }
                    if (decTemp < decimal.Zero)
                    {
                        PeriodTotalInvOwed -= decTemp;
                    }

                } 
            }
        }                                

        /// <summary>
        /// Applies the same split as for invoices to loan balances, but only loans dated strictly
        /// before the period end date take part.
        /// </summary>
        public void GetDebtLoans()
        {
            decimal decTemp = 0;

            PeriodTotalLoanDebt = decimal.Zero;
            PeriodTotalLoanOwed = decimal.Zero;

            if (SqlLoan.dtable.Rows.Count > 0)                                           
            {
                this.FecReport.SetProgress_Current("Loan Debt Totals", this.SqlLoan.dtable.Rows.Count);
                for (int counter = 0; counter < SqlLoan.dtable.Rows.Count; ++counter)   
                {
                    this.FecReport.GetProgress_Current();                                
                    SqlLoan.GetData(counter);                                              

                    if (!(this.SqlLoan.Date.Data >= this.SqlDisc.PeriodEndDate.Data)) 
                    {
                        decTemp = this.SqlLoan.BalanceAtPeriodEnd.Data;
                        if (decTemp > decimal.Zero) 
                        {
                            PeriodTotalLoanDebt += decTemp;
                        }
                        if (decTemp < decimal.Zero) 
                        {
                            PeriodTotalLoanOwed -= decTemp;
                        }
                    }

                }                                                                        
            }
        } 
        
        /// <summary>
        /// Sums the disbursement totals for the form, and passing true returns zero without
        /// summing. Example: operating 1,000, transfers out 200, loan principal 300, refunds 50 and
        /// other 25 give 1,575. Recount expenses enter through the other-disbursements total, which
        /// Generate has already grown before calling.
        /// </summary>
        public decimal GetDisbursements(bool boolId)
        {
            decimal decTemp = decimal.Zero;
            if (boolId) { return decTemp; }

            decTemp += PeriodTotalExpenditures;
            decTemp += PeriodTotalTransferOut;
            decTemp += PeriodTotalExpLoanPayment;
            decTemp += PeriodTotalrefund;
            decTemp += PeriodTotalExpendituresOTH;
            return decTemp;
        }

        /// <summary>
        /// Adds non-monetary contributions dated after the election to operating expenditures,
        /// skipping rows flagged as exempt legal services. Recount-fund rows go to the recount
        /// expense total instead. It must follow GetExpenditures, which resets the operating total
        /// this pass adds to.
        /// </summary>
        public void GetExpCNonMonetary()
        {
            PeriodTotalContribNM = decimal.Zero;
            lastVoterID = 0;
            if (this.SqlContribution_NonMon.dtable.Rows.Count > 0)
            {
                this.FecReport.SetProgress_Current("Non Monetary Contributions", this.SqlContribution_NonMon.dtable.Rows.Count);
                for (int counter = 0; counter < this.SqlContribution_NonMon.dtable.Rows.Count; counter++)
                {
                    this.FecReport.GetProgress_Current();
                    this.SqlContribution_NonMon.GetData(counter);


                    if (!this.SqlContribution_NonMon.ExemptLegalServiceFlag.Data)
                    {

                        // Only the Date part is compared, so any time on election day still counts
                        // as on the election.
                        if (this.SqlContribution_NonMon.ContributionDate.Data.Date > this.dtElection)
                        {
                            if (this.SqlContribution_NonMon.sqlelection.IsRecountCycleFund.Data)
                            {
                                PeriodTotalRecountExpense += this.SqlContribution_NonMon.Amount.Data;
                            }
                            else
                            {
                                this.PeriodTotalContribNM += this.SqlContribution_NonMon.Amount.Data;                               
                            }
                        }
                    }
                }     
            }
            // Added once after the loop, even when the table is empty and the non-monetary total
            // stays zero.
            this.PeriodTotalExpenditures += this.PeriodTotalContribNM;
        }

        /// <summary>
        /// Sums contribution refunds dated after the election by the contributor type of the
        /// refunded voter. Recount-fund refunds, judged by the original contribution's election, go
        /// to the recount expense total. Other refunds add to the overall refund total and to one
        /// sub-bucket: types 6, 3, 1, 2 and 5 to individuals, 4 and 8 to committees, and 7 to
        /// parties. Any other type, including 20, counts only in the overall total, so the three
        /// sub-totals can fall short of it.
        /// </summary>
        public void GetExpCRefund()
        {
            int intTemp = 0;
            PeriodTotalrefund = decimal.Zero;
            PeriodTotalrefundPPC = decimal.Zero;
            PeriodTotalrefundPAC = decimal.Zero;
            PeriodTotalrefundIND = decimal.Zero;
            if (this.SqlContributionRefund.dtable.Rows.Count > 0)
            {
                this.FecReport.SetProgress_Current("Contribution Refunds",this.SqlContributionRefund.dtable.Rows.Count);
                for (int counter = 0; counter < this.SqlContributionRefund.dtable.Rows.Count; counter++)
                {
                    this.FecReport.GetProgress_Current();
                    this.SqlContributionRefund.GetData(counter);
                    intTemp = this.SqlContributionRefund.sqlvoter.ContributorTypeId.Data;

                    // The stored date value itself is compared, not its Date part, so any time
                    // after midnight on election day passes.
                    if (this.SqlContributionRefund.Date.Data > this.dtElection)
                    {
                        if (this.SqlContributionRefund.sqlcontribution.sqlelection.IsRecountCycleFund.Data)
                        {
                            PeriodTotalRecountExpense += this.SqlContributionRefund.Amount.Data;
                        }
                        else
                        {
                            PeriodTotalrefund += this.SqlContributionRefund.Amount.Data;
                           
                            switch (intTemp)
                            {
                                case 6:
                                case 3:
                                case 1:
                                case 2:
                                case 5:
                                    PeriodTotalrefundIND += this.SqlContributionRefund.Amount.Data;
                                    break;
                                case 4:
                                case 8:
                                    PeriodTotalrefundPAC += this.SqlContributionRefund.Amount.Data;
                                    break;
                                case 7:
                                    PeriodTotalrefundPPC += this.SqlContributionRefund.Amount.Data;
                                    break;
                            }
                        }
                    }
                }      
            }
        }

        /// <summary>
        /// Sums expenditures dated after the election that are not memo or credit-card items and
        /// whose type code is not "24I". Each one is sorted by FEC category code into operating or
        /// other disbursements. Recount-fund expenditures, judged through the linked invoice's
        /// election, go to the recount expense total. Codes outside the listed sets raise a
        /// warning, and their amount is left out of every total. An empty table raises a separate
        /// warning.
        /// </summary>
        public void GetExpenditures()
        {
            string strTemp = "";
            PeriodTotalExpenditures = decimal.Zero;
            PeriodTotalExpendituresOTH = decimal.Zero;
            if (this.SqlExpenditure.dtable.Rows.Count > 0)
            {
                this.FecReport.SetProgress_Current("Expenditure Totals", this.SqlExpenditure.dtable.Rows.Count);
                for (int counter = 0; counter < this.SqlExpenditure.dtable.Rows.Count; counter++)
                {
                    this.FecReport.GetProgress_Current();                                                 
                    this.SqlExpenditure.GetData(counter);
                    
                    if (!this.SqlExpenditure.CreditCardExpenditure.Data)
                    {
                        if (!this.SqlExpenditure.FECMemoFlag.Data)
                        {
                            if (this.SqlExpenditure.sqlexpendituretype.ItemizedTransactionCode.Text != "24I")
                            {

                                // Bank service charges are forced to code "001" whatever category
                                // they carry, matching ExpCatCode.
                                if (this.SqlExpenditure.Description.Text == "Bank Service Charge")
                                {
                                    strTemp = "001";
                                }
                                else
                                {
                                    strTemp = this.SqlExpenditure.sqlexpenditurecategory.ExpenditureCategoryFECCode.Text; 
                                }

                                if (this.SqlExpenditure.ExpenditureDate.Data > dtElection)
                                {
                                    if (this.SqlExpenditure.sqlinvoice.sqlelection.IsRecountCycleFund.Data == true)
                                    {
                                        PeriodTotalRecountExpense += this.SqlExpenditure.Amount.Data;
                                    }
                                    else
                                    {
                                        // Example: code "007" adds to operating, "012" adds to
                                        // other, and "009", which is not listed, only triggers the
                                        // warning.
                                        switch (strTemp)
                                        {
                                            case "001":
                                            case "002":
                                            case "003":
                                            case "004":
                                            case "005":
                                            case "006":
                                            case "007":
                                            case "008":
                                            case "010":
                                                PeriodTotalExpenditures += this.SqlExpenditure.Amount.Data;
                                                break;
                                            case "011":
                                            case "012":
                                                PeriodTotalExpendituresOTH += this.SqlExpenditure.Amount.Data;
                                                break;
                                            default:
                                                // The message names the expenditure id so the user
                                                // can find the row to correct.
                                                string strWarning = "The Expediture (" + this.SqlExpenditure.ExpenditureId.Data.ToString() + ")does not have a correct Category code, \ncorrect or call Quillmark Support for Help";
                                                this.FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "F3S", strWarning);
                                                break;
                                        }
                                    }    
                                }  
                            }
                        }
                    } 
                }
            }
            else
            {             
                this.FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "F3S","No Information for Form FEC 3 Expenditures");
            }
        }

        /// <summary>
        /// Sums loan payments dated on or after the period start and after the election. Interest
        /// is treated as an operating expenditure and principal as a loan repayment, so this pass
        /// must run after GetExpenditures has reset the operating total. Principal is split by the
        /// lender's creditor code: "CAN" goes to the candidate bucket and any other code to the
        /// other bucket. Recount-fund payments put both interest and principal into the recount
        /// expense total.
        /// </summary>
        public void GetExpLoanPayments()
        {
            string strTemp = "";
            bool boolTemp = false;
            PeriodTotalExpLoanPayment = decimal.Zero;
            PeriodTotalExpLoanPaymentCAN = decimal.Zero;
            PeriodTotalExpLoanPaymentOTH = decimal.Zero;
            if (SqlLoanPayment.dtable.Rows.Count > 0)
            {
                this.FecReport.SetProgress_Current("Loan Payments", this.SqlLoanPayment.dtable.Rows.Count);
                for (int counter = 0; counter < SqlLoanPayment.dtable.Rows.Count; counter++)
                {
                    this.FecReport.GetProgress_Current();
                    this.SqlLoanPayment.GetData(counter);
                    // The creditor code comes from the lender of the loan the payment belongs to,
                    // found through the payment's loan id.
                    strTemp = this.SqlLender.GetCreditorTypeCode(this.SqlLoan.GetLenderID(this.SqlLoanPayment.LoanId.Data));
                    boolTemp = false;
                    if (SqlLoanPayment.Date.Data >= SqlDisc.PeriodStartDate.Data)
                    {
                        if (this.SqlLoanPayment.Date.Data > this.dtElection)
                        {
                            if (SqlLoanPayment.sqlloan.sqlelection.IsRecountCycleFund.Data == true)
                            {
                                // Both parts go to recount, so neither appears in the operating or
                                // repayment totals.
                                this.PeriodTotalRecountExpense += this.SqlLoanPayment.AmountInterest.Data;
                                this.PeriodTotalRecountExpense += this.SqlLoanPayment.AmountPrincipal.Data;
                            }
                            else
                            {
                                this.PeriodTotalExpenditures += this.SqlLoanPayment.AmountInterest.Data;
                                this.PeriodTotalExpLoanPayment += this.SqlLoanPayment.AmountPrincipal.Data;

                                if (strTemp == "CAN")
                                {
                                    this.PeriodTotalExpLoanPaymentCAN += this.SqlLoanPayment.AmountPrincipal.Data;
                                }
                                else if (boolTemp)
                                {
                                    this.PeriodTotalExpLoanPaymentCAN += this.SqlLoanPayment.AmountPrincipal.Data;
                                }
                                else
                                {
                                    this.PeriodTotalExpLoanPaymentOTH += this.SqlLoanPayment.AmountPrincipal.Data;
                                }
                            }                           
                        }
                    }
                }         
            }
        }

        /// <summary>
        /// Sums expenditure refunds dated after the election into the offset total. It also adds
        /// them to the primary or general totals by election name. Diagnostic lines go to the
        /// console for each qualifying row.
        /// </summary>
        public void GetExpRefunds()
        {
            PeriodTotalExpRefunds = decimal.Zero;

            System.Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " get refunds  ");

            if (this.SqlExpenditureRefund.dtable.Rows.Count > 0)
            {
                this.FecReport.SetProgress_Current("Expenditure Refunds", this.SqlExpenditureRefund.dtable.Rows.Count);
                for (int counter = 0; counter < SqlExpenditureRefund.dtable.Rows.Count; counter++)
                {
                    this.FecReport.GetProgress_Current();
                    this.SqlExpenditureRefund.GetData(counter);                  

                    if (this.SqlExpenditureRefund.Date.Data > this.dtElection)
                    {

                        System.Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " entered exp after election  ");

                        // The election name comes from the invoice linked to the refund, not from
                        // the refund row.
                        this.election = this.SqlElection.GetElectionName(this.SqlExpenditureRefund.sqlinvoice.ElectionId.Data);
                        if (this.election.StartsWith("P"))
                        {                  
                            PrimaryReceiptsTotal += this.SqlExpenditureRefund.Amount.Data;
                        }
                        if (this.election.StartsWith("C"))
                        {                      
                            PrimaryReceiptsTotal += this.SqlExpenditureRefund.Amount.Data;
                        }
                        if (this.election.StartsWith("G"))
                        {
                            GeneralReceiptsTotal += SqlExpenditureRefund.Amount.Data;
                        }
                        if (this.election.StartsWith("S"))
                        {
                            GeneralReceiptsTotal += this.SqlExpenditureRefund.Amount.Data;
                        }
                        if (this.election.StartsWith("R"))
                        {
                            GeneralReceiptsTotal += this.SqlExpenditureRefund.Amount.Data;
                        }
                        if (this.election.StartsWith("O"))
                        {
                            GeneralReceiptsTotal += this.SqlExpenditureRefund.Amount.Data;
                        }


                        if (this.SqlExpenditureRefund.Date.Data > this.dtElection)
                        {
                            this.PeriodTotalExpRefunds += this.SqlExpenditureRefund.Amount.Data;
                        }

                        System.Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " periodtotalrefunds =   " + PeriodTotalExpRefunds.ToString());
                        System.Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " sqlexpenditurerefund.Amount.Data =   " + this.SqlExpenditureRefund.Amount.Data.ToString());
                    }
                }             
            }
        }

        /// <summary>
        /// Classifies the current contribution as itemized or unitemized when it is dated after the
        /// election, using the aggregates FindAggregete has just updated. A row is itemized when
        /// the contact's post-election sum exceeds the itemization level, when the amount's
        /// absolute value exceeds it, or when the row forces itemization. Example with a level of
        /// 200: a contact giving 120 and then 100 has 120 unitemized, then 100 itemized once the
        /// sum reaches 220.
        /// </summary>
        public void GetRCItemized()
        {

            if (SqlContribution.ContributionDate.Data.Date > dtElection)
            {
                PeriodTotalContribIND += SqlContribution.Amount.Data;
                if (PostAggregateAmount > SqlDisc.FECContributionItemizedLevel.Data || ExtCore_Decimal.GetAbsolute(context, SqlContribution.Amount.Data) > SqlDisc.FECContributionItemizedLevel.Data || SqlContribution.ForceItemization.Data)
                {
                    PeriodTotalContribINDi += SqlContribution.Amount.Data;
                }
                else        // PostAggregateAmount <= sqldisc.FECContributionItemizedLevel.Data
                {
                    // A negative amount has already lowered the aggregate, so the check adds it
                    // back. A refund of -50 that brings a 250 sum down to 200 is still itemized,
                    // since 200 + 50 exceeds 200.
                    if (SqlContribution.Amount.Data < decimal.Zero)
                    {
                        if (PostAggregateAmount + decimal.Negate(SqlContribution.Amount.Data) > SqlDisc.FECContributionItemizedLevel.Data)
                        {
                            PeriodTotalContribINDi += SqlContribution.Amount.Data;
                        }
                        else
                        {
                            PeriodTotalContribINDun += this.SqlContribution.Amount.Data;
                        }
                    }
                    else
                    {
                        PeriodTotalContribINDun += SqlContribution.Amount.Data; 
                    }
                }
            }
        }

        /// <summary>
        /// Walks the contribution table and builds the contribution totals. Rows are skipped when
        /// memo-flagged, paid by method 9 or flagged as exempt legal services. The rest update the
        /// per-contact aggregates before the next filters, so rows excluded later (method 10,
        /// earmark pass-throughs, redesignations and reattributions) still count toward a contact's
        /// aggregate. Surviving rows dated after the election add to the primary or general totals.
        /// Each then goes either to recount receipts or to the main total and one contributor-type
        /// bucket.
        /// </summary>
        public void GetRContribution()
        {
            int intTemp = 0;
            this.PeriodTotalContrib = decimal.Zero;
            this.PeriodTotalContribPPC = decimal.Zero;
            this.PeriodTotalContribPAC = decimal.Zero;
            this.PeriodTotalContribCAN = decimal.Zero;
            this.PeriodTotalContribINDi = decimal.Zero;
            this.PeriodTotalContribINDun = decimal.Zero;
            // Recount receipts are reset here because GetROther reads them as its starting value.
            this.PeriodTotalRecountReceipt = decimal.Zero;
            this.election = "";
            // Resetting the previous contact makes the first row start a new aggregate run, unless
            // its contact id is zero.
            lastVoterID = 0;
            if (this.SqlContribution.dtable.Rows.Count > 0)
            {
                this.FecReport.SetProgress_Current("Contribution Totals", SqlContribution.dtable.Rows.Count);
                for (int counter = 0; counter < SqlContribution.dtable.Rows.Count; counter++)
                {
                    this.FecReport.GetProgress_Current();
                    SqlContribution.GetData(counter);

                    if (!SqlContribution.FECMemoFlag.Data)
                    {
                        if (SqlContribution.PaymentMethodId.Data != 9)
                        {
                            if (!SqlContribution.ExemptLegalServiceFlag.Data)
                            {
                                // Type, contact and election name are read before FindAggregete so
                                // the aggregate and the later routing use the current row.
                                intTemp = SqlContribution.sqlvoter.ContributorTypeId.Data;
                                VoterId = SqlContribution.ContactId.Data;
                                election = SqlElection.GetElectionName(SqlContribution.ElectionId.Data);
                                FindAggregete();

                                if (SqlContribution.PaymentMethodId.Data != 10)
                                {                              
                                    if (!SqlContribution.EarmarkGoingOutPassThroughFlag.Data)
                                    {
                                        if (!SqlContribution.Redesignation.Data)
                                        {
                                            if (!SqlContribution.Reattribution.Data)
                                            {
                                                if (!SqlContribution.Reattributed.Data)
                                                {
                                                    if (!SqlContribution.Redesignated.Data)
                                                    {
                                                        // Recomputed on each qualifying row from the
                                                        // unchanged election date, so it holds the same
                                                        // value every time. It replaces the plain next-day
                                                        // value GetCompactData set and is what the form
                                                        // receives.
                                                        dtDyAfterElection = ExtCore_Util.GetDateAtEnd_NextDay(context, dtElection);
                                                        if (SqlContribution.ContributionDate.Data.Date > dtElection)
                                                        {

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

                                                            // Recount-fund contributions go only to recount
                                                            // receipts, which later appear under other receipts
                                                            // rather than contributions.
                                                            if (SqlContribution.sqlelection.IsRecountCycleFund.Data == true)
                                                            {
                                                                PeriodTotalRecountReceipt += SqlContribution.Amount.Data;
                                                            }
                                                            else
                                                            {
                                                                PeriodTotalContrib += SqlContribution.Amount.Data;

                                                                // Each listed contributor type routes to one bucket.
                                                                // Types not listed add to the main total only.
                                                                switch (intTemp)
                                                                {
                                                                    case 6:
                                                                        // A type 6 row counts as a candidate contribution
                                                                        // only when its contact is the committee's
                                                                        // candidate. Otherwise a warning naming the voter is
                                                                        // raised and the row is classified as an individual
                                                                        // one.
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
                                                                            if (SqlContribution.ContributionDate.Data.Date > dtElection)
                                                                            {
                                                                                PeriodTotalContribCAN += SqlContribution.Amount.Data;
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "F3S", "Voter " + SqlContribution.sqlvoter.FirstName.Text + " " + SqlContribution.sqlvoter.LastName.Text + " is not the candidate" + "\nin the committee record, or the contributor type is wrong." + "\n" + "");
                                                                            GetRCItemized();
                                                                        }
                                                                        break;

                                                                    case 3:
                                                                        // The warning fires only while nothing has been
                                                                        // refunded on the row. In both cases the amount is
                                                                        // still classified as individual.
                                                                        if (SqlContribution.Refunded.Data <= decimal.Zero)
                                                                        {
                                                                            string str16 = "There is a contribution by a corporation. This is not allowed under current federal law. Please refund this donation. Name of organization is " +
                                                                                this.SqlContribution.sqlvoter.FirstName.Text + " " + this.SqlContribution.sqlvoter.LastName.Text;
                                                                            // The voter record is passed along with the warning.
                                                                            this.FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "F3S", str16, this.SqlContribution.sqlvoter);
                                                                        }
                                                                        GetRCItemized();
                                                                        break;

                                                                    case 1:
                                                                    case 5:
                                                                        GetRCItemized();
                                                                        break;
                                                                    case 2:
                                                                        GetRCItemized();
                                                                        break;

                                                                    // Types 4, 8 and 20 all add to the committee bucket.
                                                                    case 4:
                                                                    case 8:
                                                                    case 20:
                                                                        if (SqlContribution.ContributionDate.Data.Date > dtElection)
                                                                        {
                                                                            PeriodTotalContribPAC += SqlContribution.Amount.Data;
                                                                        }
                                                                        break;

                                                                    case 7:
                                                                        {
                                                                            if (SqlContribution.ContributionDate.Data.Date > dtElection)
                                                                            {
                                                                                PeriodTotalContribPPC += SqlContribution.Amount.Data;
                                                                            }
                                                                        }
                                                                        break;
                                                                }
                                                            }                                                            
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }      
            }
        }

        /// <summary>
        /// Sums the receipt totals for the form, and passing true returns zero. Other receipts
        /// already include recount receipts through GetROther. Example: contributions 5,000,
        /// transfers 1,000, loans 2,000, expenditure refunds 100, other 50 and refunds or rebates
        /// 25 give 8,175.
        /// </summary>
        public decimal GetRecieptTotal(bool boolId)
        {
            decimal decTemp = decimal.Zero;
            if (boolId) { return decTemp; }

            decTemp += PeriodTotalContrib;
            decTemp += PeriodTotalTransferIn;
            decTemp += PeriodTotalRLoans;
            decTemp += PeriodTotalExpRefunds;
            decTemp += PeriodTotalROther;
            decTemp += PeriodTotalRRefundsRebates;
            return decTemp;
        }

        /// <summary>
        /// Sums non-memo loans dated from the cycle begin date up to, but not including, the period
        /// end date. Every such loan adds to the primary or general totals by election name, and
        /// candidate-creditor loans also add to the candidate totals, whatever their date relative
        /// to the election. Only loans dated after the election enter the period loan totals. They
        /// go to the candidate bucket when the lender code is "CAN" or a candidate guarantees the
        /// loan, and otherwise to the other bucket.
        /// </summary>
        public void GetRLoans()
        {
            string strTemp = "";
            bool boolTemp = false;
            PeriodTotalRLoans = decimal.Zero;
            PeriodTotalRLoansCAN = decimal.Zero;
            PeriodTotalRLoansOTH = decimal.Zero;
            election = "";
            if (SqlLoan.dtable.Rows.Count > 0)
            {
                this.FecReport.SetProgress_Current("Loan Totals", SqlLoan.dtable.Rows.Count);
                for (int counter = 0; counter < SqlLoan.dtable.Rows.Count; counter++)
                {
                    this.FecReport.GetProgress_Current();
                    this.SqlLoan.GetData(counter);
                    if (!SqlLoan.FECMemoFlag.Data)
                    {
                        election = this.SqlElection.GetElectionName(this.SqlLoan.ElectionId.Data);
                        if (this.SqlLoan.Date.Data >= this.SqlDisc.CycleBeginDate.Data)
                        {
                            if (this.SqlLoan.Date.Data < this.SqlDisc.PeriodEndDate.Data)
                            {
                                strTemp = this.SqlLender.GetCreditorTypeCode(this.SqlLoan.LenderId.Data);
                                boolTemp = false;
                                // The guarantor lookup runs only for loans flagged as having
                                // guarantors, so unflagged loans never count as
                                // candidate-guaranteed.
                                if (this.SqlLoan.Guarantors.Data)
                                {
                                    boolTemp = this.SqlLoanGuarantee.FindifCandidateGuaranteed(this.SqlLoan.LoanId.Data);
                                }

                                if (strTemp == "CAN")
                                {
                                    if (this.election.StartsWith("P"))
                                    {
                                        PrimaryCandidateCtrTotal += this.SqlLoan.Amount.Data;                                    
                                        PrimaryReceiptsTotal += this.SqlLoan.Amount.Data;
                                    }
                                    if (this.election.StartsWith("C"))
                                    {
                                        PrimaryCandidateCtrTotal += this.SqlLoan.Amount.Data;                                       
                                        PrimaryReceiptsTotal += this.SqlLoan.Amount.Data;
                                    }
                                    if (this.election.StartsWith("G"))
                                    {
                                        GeneralCandidateCtrTotal += this.SqlLoan.Amount.Data;                                        
                                        GeneralReceiptsTotal += this.SqlLoan.Amount.Data;
                                    }
                                    if (this.election.StartsWith("S"))
                                    {
                                        GeneralCandidateCtrTotal += this.SqlLoan.Amount.Data;
                                        GeneralReceiptsTotal += this.SqlLoan.Amount.Data;
                                    }
                                    if (this.election.StartsWith("R"))
                                    {
                                        GeneralCandidateCtrTotal += this.SqlLoan.Amount.Data;
                                        GeneralReceiptsTotal += this.SqlLoan.Amount.Data;
                                    }
                                    if (this.election.StartsWith("O"))
                                    {
                                        GeneralCandidateCtrTotal += this.SqlLoan.Amount.Data;
                                        GeneralReceiptsTotal += this.SqlLoan.Amount.Data;
                                    }
                                }
                                else
                                {
                                    if (this.election.StartsWith("P"))
                                    {
                                        PrimaryReceiptsTotal += this.SqlLoan.Amount.Data;
                                    }
                                    if (this.election.StartsWith("C"))
                                    {
                                        PrimaryReceiptsTotal += this.SqlLoan.Amount.Data;
                                    }
                                    if (this.election.StartsWith("G"))
                                    {
                                        GeneralReceiptsTotal += this.SqlLoan.Amount.Data;
                                    }
                                    if (this.election.StartsWith("S"))
                                    {
                                        GeneralReceiptsTotal += this.SqlLoan.Amount.Data;
                                    }
                                    if (this.election.StartsWith("R"))
                                    {
                                        GeneralReceiptsTotal += this.SqlLoan.Amount.Data;
                                    }
                                    if (this.election.StartsWith("O"))
                                    {
                                        GeneralReceiptsTotal += this.SqlLoan.Amount.Data;
                                    }
                                }

                                // Example: an after-election loan of 500 from a non-candidate
                                // lender, guaranteed by the candidate, adds 500 to both the loan
                                // total and the candidate bucket.
                                if (this.SqlLoan.Date.Data > dtElection)
                                {
                                    PeriodTotalRLoans += SqlLoan.Amount.Data;
                                    if (strTemp == "CAN")
                                    {
                                        PeriodTotalRLoansCAN += SqlLoan.Amount.Data;
                                    }
                                    else if (boolTemp)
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
        }

        /// <summary>
        /// Sums other receipts, starting from the recount receipts GetRContribution produced, so
        /// that pass must come first. Each receipt adds to the primary or general totals regardless
        /// of date. Of those dated after the election, type 4 receipts go to refunds and rebates
        /// and all others to other receipts.
        /// </summary>
        public void GetROther()
        {
            PeriodTotalROther = this.PeriodTotalRecountReceipt;
            PeriodTotalRRefundsRebates = decimal.Zero;         

            if (SqlReceipt.dtable.Rows.Count > 0)
            {
                this.FecReport.SetProgress_Current("Other Receipts", this.SqlReceipt.dtable.Rows.Count);
                for (int counter = 0; counter < this.SqlReceipt.dtable.Rows.Count; counter++)
                {
                    this.FecReport.GetProgress_Current(); 
                    this.SqlReceipt.GetData(counter);
                    this.election = this.SqlElection.GetElectionName(this.SqlReceipt.ElectionId.Data);
                    if (this.election.StartsWith("P"))
                    {
                        this.PrimaryReceiptsTotal += this.SqlReceipt.Amount.Data;
                    }
                    if (this.election.StartsWith("C"))
                    {
                        this.PrimaryReceiptsTotal += this.SqlReceipt.Amount.Data;
                    }
                    if (this.election.StartsWith("G"))
                    {
                        this.GeneralReceiptsTotal += this.SqlReceipt.Amount.Data;
                    }
                    if (this.election.StartsWith("S"))
                    {
                        this.GeneralReceiptsTotal += this.SqlReceipt.Amount.Data;
                    }
                    if (this.election.StartsWith("R"))
                    {
                        this.GeneralReceiptsTotal += this.SqlReceipt.Amount.Data;
                    }
                    if (this.election.StartsWith("O"))
                    {
                        this.GeneralReceiptsTotal += this.SqlReceipt.Amount.Data;
                    }
                    // Example: an after-election receipt of 40 with type 4 adds 40 to refunds and
                    // rebates, while the same receipt with type 2 adds to other receipts. A type 4
                    // receipt on or before the election adds to neither.
                    if (this.SqlReceipt.ReceiptTypeId.Data == 4)
                    {
                        if (this.SqlReceipt.Date.Data > this.dtElection)
                        {
                            PeriodTotalRRefundsRebates += this.SqlReceipt.Amount.Data;
                        }
                    }
                    else if (this.SqlReceipt.Date.Data > this.dtElection)
                    {
                        PeriodTotalROther += this.SqlReceipt.Amount.Data;
                    }
                }
            }
        }

        /// <summary>
        /// Sums transfers in dated after the election. Every row, whatever its date, also feeds the
        /// primary or general totals by election name.
        /// </summary>
        public void GetTransfersIn()
        {
            PeriodTotalTransferIn = decimal.Zero;
            election = "";

            if (SqlTransferIn.dtable.Rows.Count > 0)
            {
                this.FecReport.SetProgress_Current("Transfers In", SqlTransferIn.dtable.Rows.Count);
                for (int counter = 0; counter < SqlTransferIn.dtable.Rows.Count; counter++)
                {
                    this.FecReport.GetProgress_Current();
                    SqlTransferIn.GetData(counter);
                    this.election = this.SqlElection.GetElectionName(this.SqlTransferIn.ElectionId.Data);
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
                    if (SqlTransferIn.TransferDate.Data > this.dtElection)
                    {
                        PeriodTotalTransferIn += SqlTransferIn.Amount.Data;
                    }  
                }
            }
        }

        /// <summary>
        /// Sums transfers out dated after the election into the transfers-to-other-committees
        /// total.
        /// </summary>
        public void GetTransfersOut()
        {
            PeriodTotalTransferOut = decimal.Zero;
            if (SqlTransferOut.dtable.Rows.Count > 0)
            {
                this.FecReport.SetProgress_Current("Transfer Out Totals", SqlTransferOut.dtable.Rows.Count);
                for (int counter = 0; counter < SqlTransferOut.dtable.Rows.Count; counter++)
                {
                    this.FecReport.GetProgress_Current();  
                    this.SqlTransferOut.GetData(counter);
                    if (SqlTransferOut.Date.Data > dtElection)
                    {
                        PeriodTotalTransferOut += SqlTransferOut.Amount.Data;
                    }      
                }
            }
        }

        /// <summary>
        /// Builds the filing text from the first stored form row. The columns are the form type,
        /// the committee number, the two election dates and the 31 amount fields, numbered 1 to 35.
        /// With no stored row, nothing is appended before the text is returned, so Generate must
        /// have run first to create the row.
        /// </summary>
        public override string GetFecText()
        {
            FecLine Line = new FecLine(context);

            Line.flgNewFECDelimitor = true;
            
            if (SqlForm3S.dtable.Rows.Count > 0)
            {
                // The loop runs at most once, so any rows after the first are ignored.
                for (int counter = 0; counter < 1; counter++)
                {
                    SqlForm3S.GetData(counter);
                    Line.AppendColumn(1, SqlForm3S.FormType.Text);
                    Line.AppendColumn(2, SqlForm3S.FilerCommittedId.Text);
                    Line.AppendColumn(3, SqlForm3S.GeneralElectionDate.Data);
                    Line.AppendColumn(4, SqlForm3S.DayAfterGeneralElection.Data);
                    Line.AppendColumn(5, SqlForm3S.Line6a_TotalContributions.Data, true);
                    Line.AppendColumn(6, SqlForm3S.Line6b_TotalContributionRefunds.Data, true);
                    Line.AppendColumn(7, SqlForm3S.Line6c_NetContributions.Data, true);
                    Line.AppendColumn(8, SqlForm3S.Line7a_TotalOperatingExpenditures.Data, true);
                    Line.AppendColumn(9, SqlForm3S.Line7b_TotalOffsetsToOperatingExpenditures.Data, true);
                    Line.AppendColumn(10, SqlForm3S.Line7c_NetOperatingExpenditures.Data, true);
                    Line.AppendColumn(11, SqlForm3S.Line11ai_ItemizedIndividualContributions.Data, true);
                    Line.AppendColumn(12, SqlForm3S.Line11aii_UnitemizedIndividualContributions.Data, true);
                    Line.AppendColumn(13, SqlForm3S.Line11aiii_TotalIndividualContributions.Data, true);
                    Line.AppendColumn(14, SqlForm3S.Line11b_PoliticalPartyContributions.Data, true);
                    Line.AppendColumn(15, SqlForm3S.Line11c_PoliticalCommitteeContributions.Data, true);
                    Line.AppendColumn(16, SqlForm3S.Line11d_CandidateContributions.Data, true);
                    Line.AppendColumn(17, SqlForm3S.Line11e_TotalContributions.Data, true);
                    Line.AppendColumn(18, SqlForm3S.Line12_TransfersFromOtherCommittees.Data, true);
                    Line.AppendColumn(19, SqlForm3S.Line13a_LoansMadeOrGuaranteedByCandidate.Data, true);
                    Line.AppendColumn(20, SqlForm3S.Line13b_OtherLoans.Data, true);
                    Line.AppendColumn(21, SqlForm3S.Line13c_TotalLoans.Data, true);
                    Line.AppendColumn(22, SqlForm3S.Line14_OffsetsToOperatingExpenditures.Data, true);
                    Line.AppendColumn(23, SqlForm3S.Line15_OtherReceipts.Data, true);
                    Line.AppendColumn(24, SqlForm3S.Line16_TotalReceipts.Data, true);
                    Line.AppendColumn(25, SqlForm3S.Line17_OperatingExpenditures.Data, true);
                    Line.AppendColumn(26, SqlForm3S.Line18_TransfersToOtherCommittees.Data, true);
                    Line.AppendColumn(27, SqlForm3S.Line19a_LoanRepaymentByCandidate.Data, true);
                    Line.AppendColumn(28, SqlForm3S.Line19b_OtherLoanRepayments.Data, true);
                    Line.AppendColumn(29, SqlForm3S.Line19c_TotalLoanRepayments.Data, true);
                    Line.AppendColumn(30, SqlForm3S.Line20a_ContributionRefundsToIndividuals.Data, true);
                    Line.AppendColumn(31, SqlForm3S.Line20b_ContributionRefundsToPoliticalParties.Data, true);
                    Line.AppendColumn(32, SqlForm3S.Line20c_ContributionRefundsToOtherPoliticalCommittees.Data, true);
                    Line.AppendColumn(33, SqlForm3S.Line20d_TotalContributionRefunds.Data, true);
                    Line.AppendColumn(34, SqlForm3S.Line21_OtherDisbursements.Data, true);
                    Line.AppendColumn(35, SqlForm3S.Line22_TotalDisbursements.Data, true);
                    Line.Append();              
                }
            }
            return Line.ToString();
        }
    }
}
