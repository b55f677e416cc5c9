/*
 * Builds the single summary row of an FEC Form 3S from campaign data that another object has
 * already loaded. Create_Report first binds the shared tables from FECData and reads the election
 * date from the compact form. It then makes a fixed series of passes over contributions,
 * transfers, loans, other receipts, debts, refunds, expenditures and loan payments. Each pass adds
 * the amounts of rows dated after the election into private decimal totals, and ActionNew_SqlTable
 * copies those totals into the form's line columns, deriving nets and sums. PrepareTable must run
 * first, because it sets the form table and the period dates that the passes and the grid read.
 * Several passes share the election name, the contact tracking fields and the recount totals, so
 * their order in Create_Report matters.
 */
using System;
using System.Windows.Forms;
using System.Data;

using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    /// <summary>Fec FM3S panel control (user control).</summary>
    public class TrlDesk_GridPanel_Fec_FM3S_F3S : TrlDesk_GridPanel
    {
        #region Declarations_1
        //general
        private int lastVoterID = 0;
        /// <summary>
        /// VoterId holds the contact of the contribution row that GetRContribution is reading, and
        /// lastVoterID holds the contact that FindAggregete last saw. Comparing the two is how
        /// FindAggregete decides whether to keep adding to the current donor's aggregate or start a
        /// new one. This works only when rows for the same contact sit next to each other in the
        /// contribution table.
        /// </summary>
        int VoterId = 0;
        /// <summary>
        /// Set by GetCompactData to the selected election's date with its time at zero. Nearly
        /// every pass counts a row only when its date is later than this value, so the form totals
        /// cover activity after election day.
        /// </summary>
        private DateTime dtElection;
        /// <summary>
        /// The period start and end come from PrepareTable. GetExpLoanPayments uses the start as an
        /// inclusive lower bound. GetRLoans and GetDebtLoans treat the end as an exclusive upper
        /// bound.
        /// </summary>
        private DateTime dtBeginPeriod;
        private DateTime dtEndPeriod;
        /// <summary>
        /// The start of the election cycle, set in PrepareTable. GetRLoans uses it as the lower
        /// bound of its loan window.
        /// </summary>
        private DateTime dtBeginningCycle;
        /// <summary>
        /// GetCompactData first sets this to the election date plus one day. GetRContribution
        /// replaces it with ExtCore_Util.GetDateAtEnd_NextDay whenever a contribution row passes
        /// all the skip checks. The value is written to DayAfterGeneralElection.
        /// </summary>
        private DateTime dtDyAfterElection;
        /// <summary>
        /// Holds the fixed form type "F3S" set by GetCompactData, which ActionNew_SqlTable writes
        /// into FormType.
        /// </summary>
        string strAmendment;
        /// <summary>
        /// The name of the election for the row currently being read, filled by
        /// sqlelection.GetElectionName. The passes test its first letter to pick a bucket: P and C
        /// go to primary, and G, S, R and O go to general.
        /// </summary>
        private string election;

        /// <summary>
        /// Contribution totals for the period. GetRContribution resets the group and fills it from
        /// rows dated after the election. PeriodTotalContrib also includes contributor types that
        /// have no sub-bucket, so it can exceed the sum of the itemized, unitemized, party,
        /// committee and candidate parts.
        /// </summary>
        private decimal PeriodTotalContrib;
        private decimal PeriodTotalContribPPC;
        private decimal PeriodTotalContribPAC;
        private decimal PeriodTotalContribCAN;
        private decimal PeriodTotalContribIND;
        private decimal PeriodTotalContribINDi;
        private decimal PeriodTotalContribINDun;
        /// <summary>
        /// Non-monetary contributions after the election. GetExpCNonMonetary fills this total and
        /// then adds it into PeriodTotalExpenditures.
        /// </summary>
        private decimal PeriodTotalContribNM;

        /// <summary>
        /// Contribution refunds after the election. GetExpCRefund resets and fills this group;
        /// PeriodTotalrefund takes every counted refund, whatever its contributor type.
        /// </summary>
        private decimal PeriodTotalrefund;
        private decimal PeriodTotalrefundIND;
        private decimal PeriodTotalrefundPAC;
        private decimal PeriodTotalrefundPPC;
        private decimal PeriodTotalrefundCAN;

        /// <summary>
        /// Operating expenditures and other disbursements. GetExpenditures resets both; later
        /// passes add loan interest, non-monetary amounts and recount expense on top.
        /// </summary>
        private decimal PeriodTotalExpenditures;
        private decimal PeriodTotalExpendituresOTH;

        /// <summary>
        /// Recount fund amounts. GetRContribution resets the receipt total, which then becomes the
        /// starting value of PeriodTotalROther. The contribution refund, expenditure, loan payment
        /// and non-monetary passes all add to the expense total, and Create_Report folds it into
        /// PeriodTotalExpendituresOTH at the end.
        /// </summary>
        private decimal PeriodTotalRecountReceipt;
        private decimal PeriodTotalRecountExpense;

        private decimal PeriodTotalExpRefunds;

        private decimal PeriodTotalExpLoanPayment;
        private decimal PeriodTotalExpLoanPaymentOTH;
        private decimal PeriodTotalExpLoanPaymentCAN;

        /// <summary>
        /// Debt balances at period end. Positive balances add to the Debt fields. Negative balances
        /// add to the Owed fields as positive numbers.
        /// </summary>
        private decimal PeriodTotalLoanDebt;
        private decimal PeriodTotalLoanOwed;

        private decimal PeriodTotalInvDebt;
        private decimal PeriodTotalInvOwed;

        private decimal PeriodTotalTransferIn;
        private decimal PeriodTotalTransferOut;

        private decimal PeriodTotalRLoans;
        private decimal PeriodTotalRLoansCAN;
        private decimal PeriodTotalRLoansOTH;

        private decimal PeriodTotalROther;
        private decimal PeriodTotalRRefundsRebates;

        /// <summary>
        /// Running per-contact aggregates kept by FindAggregete. Amounts dated on or before the
        /// election go to Pre and later amounts go to Post. GetRCItemized compares Post with the
        /// itemization level.
        /// </summary>
        private decimal PreAggregateAmount;
        private decimal PostAggregateAmount;

        //receipts
        private decimal PrimaryReceiptsTotal { set; get; }
        /// <summary>
        /// Primary and general totals, chosen by the first letter of the election name. The
        /// candidate totals take only the candidate's own contributions and loans whose creditor
        /// type is CAN.
        /// </summary>
        private decimal PrimaryCandidateCtrTotal { set; get; }
        private decimal GeneralReceiptsTotal { set; get; }
        private decimal GeneralCandidateCtrTotal { set; get; }
        #endregion

        #region Declarations_2

        /// <summary>
        /// Set to the base panel's Layout_Ext_GridPanel in PreparePanel.
        /// </summary>
        public ExtDesk_Layout layout;
        private ExtDesk_TextBox ctlFormText;
        private ExtDesk_TextBox ctlFormType;

        /// <summary>
        /// These public links must be set by the creator before the panel is prepared. FECData
        /// supplies the data tables, formDisclosure receives progress and warnings, and formCompact
        /// supplies the election choice, itemization level and period dates.
        /// </summary>
        public TrlDesk_Card_Disclosure_Data_FEC FECData;
        public TrlDesk_Card_Disclosure_FEC formDisclosure;
        public TrlDesk_Card_Disclosure_Line Line;
        public TrlDesk_Compact_Disclosure_FEC formCompact;

        /// <summary>
        /// Most of these are assigned from FECData's tables in GetCompactData, so each one reads
        /// the same current row as its FECData counterpart. sqlelection and sqlexpcat are built in
        /// the constructor. sqlform3S comes from PrepareTable, and sqldisclosurereport from
        /// SpecifyAdditionalTables.
        /// </summary>
        public TrlCore_SqlTable_Contribution sqlcontribution;
        public TrlCore_SqlTable_Contribution sqlcontributionNonMon;
        public TrlCore_SqlTable_ContributionRefund sqlcontributionrefund;
        public TrlCore_SqlTable_Election sqlelection;
        public TrlCore_SqlTable_Expenditure sqlexpenditure;
        public TrlCore_SqlTable_ExpenditureCategory sqlexpcat;
        public TrlCore_SqlTable_ExpenditureRefund sqlexpenditurerefund;
        public TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport;
        public TrlCore_SqlTable_FEC_Form3S sqlform3S;
        public TrlCore_SqlTable_Invoice sqlinvoice_form3s;
        public TrlCore_SqlTable_Lender sqllender;
        public TrlCore_SqlTable_Loan sqlloan;
        public TrlCore_SqlTable_LoanGuarantee sqlloanguarantee;
        public TrlCore_SqlTable_LoanPayment sqlloanpayment;
        public TrlCore_SqlTable_Receipt sqlreceipt;
        public TrlCore_SqlTable_TransferIn sqltransferin;
        public TrlCore_SqlTable_TransferOut sqltransferout;
        #endregion

        /// <summary>
        /// The panel gets its own election and expenditure category tables here; the data tables
        /// are bound later, in GetCompactData.
        /// </summary>
        public TrlDesk_GridPanel_Fec_FM3S_F3S(TrlCore_Context context) : base(context)
        {
            sqlelection = new TrlCore_SqlTable_Election(context, true);
            sqlexpcat = new TrlCore_SqlTable_ExpenditureCategory(context, true);

            // New and Delete are hidden because the report row is produced by Create_Report
            // through ActionNew rather than by the user.
            DeleteMessage = ("No message should show up");
            ShowButtonNew = (false);
            ShowButtonDelete = (false);
        }

        #region Report_Methods
        /// <summary>
        /// Copies the totals from the passes into the current Form 3S row. It must run after every
        /// pass in Create_Report has finished, because the nets and grand totals are computed here
        /// from those fields.
        /// </summary>
        public override void ActionNew_SqlTable()
        {
            #region --- F3S Columns

            // Links the form row to the disclosure report record. This needs sqldisclosurereport
            // to have been set through SpecifyAdditionalTables.
            sqlform3S.F3S_RptId.Data = sqldisclosurereport.RecordID;
            sqlform3S.FormType.Text = strAmendment;
            sqlform3S.FilerCommittedId.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            sqlform3S.GeneralElectionDate.Data = (dtElection);
            sqlform3S.DayAfterGeneralElection.Data = (dtDyAfterElection);

            sqlform3S.Line6a_TotalContributions.Data = (PeriodTotalContrib);
            sqlform3S.Line6b_TotalContributionRefunds.Data = (PeriodTotalrefund);
            sqlform3S.Line6c_NetContributions.Data = (PeriodTotalContrib - PeriodTotalrefund);

            sqlform3S.Line7a_TotalOperatingExpenditures.Data = (PeriodTotalExpenditures);
            sqlform3S.Line7b_TotalOffsetsToOperatingExpenditures.Data = (PeriodTotalExpRefunds);
            sqlform3S.Line7c_NetOperatingExpenditures.Data = (PeriodTotalExpenditures - PeriodTotalExpRefunds);

            // The total is itemized plus unitemized individual contributions. For example, 750
            // itemized and 250 unitemized gives 1000.
            sqlform3S.Line11ai_ItemizedIndividualContributions.Data = (PeriodTotalContribINDi);
            sqlform3S.Line11aii_UnitemizedIndividualContributions.Data = (PeriodTotalContribINDun);
            sqlform3S.Line11aiii_TotalIndividualContributions.Data = (PeriodTotalContribINDi + PeriodTotalContribINDun);
            sqlform3S.Line11b_PoliticalPartyContributions.Data = (PeriodTotalContribPPC);
            sqlform3S.Line11c_PoliticalCommitteeContributions.Data = (PeriodTotalContribPAC);
            sqlform3S.Line11d_CandidateContributions.Data = (PeriodTotalContribCAN);
            sqlform3S.Line11e_TotalContributions.Data = (PeriodTotalContrib);
            sqlform3S.Line12_TransfersFromOtherCommittees.Data = (PeriodTotalTransferIn);
            sqlform3S.Line13a_LoansMadeOrGuaranteedByCandidate.Data = (PeriodTotalRLoansCAN);
            sqlform3S.Line13b_OtherLoans.Data = (PeriodTotalRLoansOTH);
            sqlform3S.Line13c_TotalLoans.Data = (PeriodTotalRLoansCAN + PeriodTotalRLoansOTH);

            // Passing false makes GetRecieptTotal and GetDisbursements compute their sums; passing
            // true would make both return 0.
            bool boolText = false;
            sqlform3S.Line14_OffsetsToOperatingExpenditures.Data = (PeriodTotalExpRefunds + PeriodTotalRRefundsRebates);
            sqlform3S.Line15_OtherReceipts.Data = (PeriodTotalROther);
            sqlform3S.Line16_TotalReceipts.Data = (GetRecieptTotal(boolText));

            sqlform3S.Line17_OperatingExpenditures.Data = (PeriodTotalExpenditures);
            sqlform3S.Line18_TransfersToOtherCommittees.Data = (PeriodTotalTransferOut);
            sqlform3S.Line19a_LoanRepaymentByCandidate.Data = (PeriodTotalExpLoanPaymentCAN);
            sqlform3S.Line19b_OtherLoanRepayments.Data = (PeriodTotalExpLoanPaymentOTH);
            sqlform3S.Line19c_TotalLoanRepayments.Data = (PeriodTotalExpLoanPaymentCAN + PeriodTotalExpLoanPaymentOTH);
            sqlform3S.Line20a_ContributionRefundsToIndividuals.Data = (PeriodTotalrefundIND);
            sqlform3S.Line20b_ContributionRefundsToPoliticalParties.Data = (PeriodTotalrefundPPC);
            sqlform3S.Line20c_ContributionRefundsToOtherPoliticalCommittees.Data = (PeriodTotalrefundPAC);
            sqlform3S.Line20d_TotalContributionRefunds.Data = (PeriodTotalrefund);
            sqlform3S.Line21_OtherDisbursements.Data = (PeriodTotalExpendituresOTH);

            sqlform3S.Line22_TotalDisbursements.Data = (GetDisbursements(boolText));


            #endregion
        }

        /// <summary>
        /// Splits a full name with ExtCore_Util.ExtractNameParts, then rebuilds it in the order
        /// title, first, middle, last, suffix. Each part goes through a disclosure line's
        /// Append_Name, the line is trimmed, and its text is returned.
        /// </summary>
        public string BuildCandidateName(string strTemp)
        {
            string last = ""; string first = ""; string m = ""; string t = ""; string s = "";
            ExtCore_Util.ExtractNameParts(context, strTemp, ref last, ref first, ref m, ref t, ref s);

            TrlDesk_Card_Disclosure_Line lne = new TrlDesk_Card_Disclosure_Line(context);
            lne.Append_Name(t, true);
            lne.Append_Name(first, true);
            lne.Append_Name(m, false);
            lne.Append_Name(last, true);
            lne.Append_Name(s, true);
            lne.Trim();
            return lne.ToString();
        }

        /// <summary>
        /// Runs the whole Form 3S calculation and then creates the form row. GetCompactData must
        /// come first, because it binds every table the passes read and sets the election date they
        /// compare against.
        /// </summary>
        public void Create_Report()
        {
            //Committee - at least one committee is required to run a report
            TrlCore_SqlTable_Committee sqlcommittee = context.global.sqlcommitteeMaster ;
            GetCompactData();
            // Contributions must be read before GetROther, which starts PeriodTotalROther from the
            // PeriodTotalRecountReceipt that this pass fills.
            GetRContribution();
            GetTransfersIn();
            GetRLoans();
            GetROther();
            GetDebtInvoices();
            GetDebtLoans();
            GetTransfersOut();
            GetExpCRefund();
            // GetExpenditures resets PeriodTotalExpenditures and PeriodTotalExpendituresOTH.
            // GetExpLoanPayments and GetExpCNonMonetary add to those totals, so they must run
            // after it, or their additions would be wiped.
            GetExpenditures();
            GetExpRefunds();
            GetExpLoanPayments();
            GetExpCNonMonetary();
            // The recount expense gathered by the refund, expenditure, loan payment and
            // non-monetary passes goes into other disbursements. This happens only here, after
            // GetExpenditures has reset that total.
            PeriodTotalExpendituresOTH = PeriodTotalExpendituresOTH + PeriodTotalRecountExpense;

            // Every total is now in place for ActionNew_SqlTable to copy into the new row.
            ActionNew();
        }

        /// <summary>
        /// Returns the FEC category code for a category id. A current expenditure described as
        /// "Bank Service Charge" gets "001" without any lookup. Otherwise the category table is
        /// filtered on CL011036 and scanned for the id, and "001" is returned when nothing matches.
        /// </summary>
        public string ExpCatCode(int intId)
        {
            if (sqlexpenditure.Description.Text == "Bank Service Charge")
                return "001";

            // The table is cleared before the filter and order are set, so no earlier query's rows
            // or settings carry into this load.
            sqlexpcat.SqlClear();
            sqlexpcat.strWhere = "CL011036 = " + intId.ToString();
            sqlexpcat.strOrder = "CL011036";
            sqlexpcat.SqlLoad(null);

            // Each row is loaded with GetData before its id is compared, and the first match
            // returns that row's FEC code.
            for (int k = 0; k < sqlexpcat.dtable.Rows.Count; k++)
            {
                sqlexpcat.GetData(k);
                if (intId == sqlexpcat.ExpenditureCategoryId.Data)
                    return sqlexpcat.ExpenditureCategoryFECCode.Text;
            }
            return "001";
        }

        /// <summary>
        /// Keeps the per-contact Pre and Post aggregates for the current contribution row. For
        /// example, with the election on day 10, contact 5 gives 50 on day 9 and then 30 on day 12,
        /// which leaves Pre at 50 and Post at 30. If contact 8 then gives 40 on day 11, Post starts
        /// again at 40 and Pre is set to 0.
        /// </summary>
        public void FindAggregete()
        {
            // The same contact as the previous row, so the amount is added to that contact's
            // running sums.
            if (lastVoterID == VoterId)
            {
                // Dates are compared at day level, so a contribution made on the election day
                // itself goes to Pre.
                if (sqlcontribution.ContributionDate.Data.Date  <= dtElection)
                {
                    PreAggregateAmount = PreAggregateAmount + sqlcontribution.Amount.Data;
                }
                else if (sqlcontribution.ContributionDate.Data.Date > dtElection)
                {
                    PostAggregateAmount = PostAggregateAmount + sqlcontribution.Amount.Data;
                }
                else
                {
                }
            }

            else
            {
                // A new contact, so both aggregates restart from this row alone. The bucket the
                // amount does not go into is set to 0.
                if (sqlcontribution.ContributionDate.Data.Date  <= dtElection)
                {
                    PreAggregateAmount = (sqlcontribution.Amount.Data);
                    PostAggregateAmount = 0;
                }
                else if (sqlcontribution.ContributionDate.Data.Date > dtElection)
                {
                    PostAggregateAmount = (sqlcontribution.Amount.Data);
                    PreAggregateAmount = 0;
                }
                else
                { }
            }
            // GetRContribution sets VoterId from this same ContactId before calling, so after this
            // line lastVoterID equals VoterId.
            lastVoterID = sqlcontribution.ContactId.Data;
        }

        /// <summary>
        /// Fixes the form type and election dates, and points this panel's table fields at the
        /// tables held by FECData. After this, the two names refer to the same table objects and
        /// current rows.
        /// </summary>
        public void GetCompactData()
        {
            strAmendment = ("F3S");
            // The election comes from the compact form's election control. Its time is set to zero
            // so that comparisons with day-level dates line up.
            dtElection = TrlCore_SqlTable_Election.GetElectionDateStatic(context, formCompact.ctlElection.GetId());
            dtElection = ExtCore_Util.GetDateWithTimeZero(context, dtElection);
            // The day after the election. GetRContribution may replace this value later.
            dtDyAfterElection = dtElection;
            dtDyAfterElection = dtDyAfterElection.AddDays(1);
            sqlcontribution = FECData.sqlcontribution;
            sqlcontributionrefund = FECData.sqlcontributionrefund;
            sqltransferin = FECData.sqltransferin;
            sqlexpenditure = FECData.sqlexpenditure;
            sqlexpenditurerefund = FECData.sqlexpenditurerefund;
            sqlloan = FECData.sqlloan;
            sqllender = FECData.sqllender;
            sqlloanguarantee = FECData.sqlloanguarantee;
            sqlreceipt = FECData.sqlreceipt;
            sqlloanpayment = FECData.sqlloanpayment;
            sqlinvoice_form3s = FECData.sqlinvoicefor;
            sqltransferout = FECData.sqltransferout;
            sqlcontributionNonMon = FECData.sqlcontributionNonMon;


        }

        /// <summary>
        /// Adds invoice balances at period end into debt totals, as in this example: balances of
        /// 120, -75 and 0 give 120 owed by the committee and 75 owed to it. A zero balance adds to
        /// neither total.
        /// </summary>
        public void GetDebtInvoices()
        {
            decimal decBalAmt = 0;
            PeriodTotalInvDebt = 0;
            PeriodTotalInvOwed = 0;

            // When the table has no rows, both totals stay at the 0 set above and no progress is
            // reported.
            if (sqlinvoice_form3s.dtable.Rows.Count > 0)
            {
                formDisclosure.SetProgress_Current("Debt Totals", sqlinvoice_form3s.dtable.Rows.Count);
                for (int i = 0; i < sqlinvoice_form3s.dtable.Rows.Count; i++)
                {
                    formDisclosure.GetProgress_Current();
                    sqlinvoice_form3s.GetData(i);

                    bool forced = false;

                    decBalAmt = sqlinvoice_form3s.BalanceAtPeriodEnd.Data;

                    if (decBalAmt > 0)
                    {
                        PeriodTotalInvDebt = PeriodTotalInvDebt + decBalAmt;
                    }

                    if (decBalAmt < 0)
                    {
                        PeriodTotalInvOwed = PeriodTotalInvOwed - decBalAmt;
                    }
                }
            }
        }

        /// <summary>
        /// Adds loan balances the same way as GetDebtInvoices. It counts only loans dated before
        /// the period end, so loans dated on or after dtEndPeriod are ignored.
        /// </summary>
        public void GetDebtLoans()
        {
            decimal decBalAmt = 0;

            PeriodTotalLoanDebt = 0;
            PeriodTotalLoanOwed = 0;

            if (sqlloan.dtable.Rows.Count > 0)
            {
                formDisclosure.SetProgress_Current("Loan Debt Totals", sqlloan.dtable.Rows.Count);
                for (int i = 0; i < sqlloan.dtable.Rows.Count; i++)
                {
                    formDisclosure.GetProgress_Current();
                    sqlloan.GetData(i);

                    if (sqlloan.Date.Data >= dtEndPeriod)
                        continue;

                    decBalAmt = sqlloan.BalanceAtPeriodEnd.Data;

                    if (decBalAmt > 0)
                    {
                        PeriodTotalLoanDebt = PeriodTotalLoanDebt + decBalAmt;
                    }

                    if (decBalAmt < 0)
                    {
                        PeriodTotalLoanOwed = PeriodTotalLoanOwed - decBalAmt;
                    }
                }
            }
        }

        public decimal GetDisbursements(bool boolId)
        {
            decimal decRetVal = 0;

            if (boolId == true)
                return decRetVal;

            decRetVal = decRetVal + PeriodTotalExpenditures;
            decRetVal = decRetVal + PeriodTotalTransferOut;
            decRetVal = decRetVal + PeriodTotalExpLoanPayment;
            decRetVal = decRetVal + PeriodTotalrefund;
            decRetVal = decRetVal + PeriodTotalExpendituresOTH;

            return decRetVal;
        }

        /// <summary>
        /// Totals non-monetary contributions after the election and adds them to operating
        /// expenditures. It must run after GetExpenditures has reset PeriodTotalExpenditures.
        /// Exempt legal service rows are skipped, and recount fund rows go to recount expense
        /// instead.
        /// </summary>
        public void GetExpCNonMonetary()
        {
            PeriodTotalContribNM = 0;
            // Resets the shared contact tracker that FindAggregete and GetRContribution also use.
            lastVoterID = 0;

            if (sqlcontributionNonMon.dtable.Rows.Count > 0)
            {
                formDisclosure.SetProgress_Current("Non Monetary Contributions", sqlcontributionNonMon.dtable.Rows.Count);
                for (int i = 0; i < sqlcontributionNonMon.dtable.Rows.Count; i++)
                {
                    formDisclosure.GetProgress_Current();
                    sqlcontributionNonMon.GetData(i);

                    if (sqlcontributionNonMon.ExemptLegalServiceFlag.Data == true) { }
                    else if (sqlcontributionNonMon.ContributionDate.Data.Date  > dtElection)
                    {
                        // The recount test reads the election linked to the non-monetary
                        // contribution row.
                        if (sqlcontributionNonMon.sqlelection.IsRecountCycleFund.Data)
                        {
                            PeriodTotalRecountExpense = PeriodTotalRecountExpense + sqlcontributionNonMon.Amount.Data;
                        }

                        else
                            PeriodTotalContribNM = PeriodTotalContribNM + sqlcontributionNonMon.Amount.Data;
                    }


                }
            }

            PeriodTotalExpenditures = PeriodTotalExpenditures + PeriodTotalContribNM;

        }

        /// <summary>
        /// Totals contribution refunds dated after the election, split by the refunded contact's
        /// contributor type. Refunds whose contribution belongs to a recount fund election go to
        /// recount expense instead.
        /// </summary>
        public void GetExpCRefund()
        {
            int intContactTypeID = 0;

            PeriodTotalrefund = 0;
            PeriodTotalrefundPPC = 0;
            PeriodTotalrefundPAC = 0;
            PeriodTotalrefundCAN = 0;
            PeriodTotalrefundIND = 0;

            if (sqlcontributionrefund.dtable.Rows.Count > 0)
            {
                formDisclosure.SetProgress_Current("Contribution Refunds", sqlcontributionrefund.dtable.Rows.Count);
                for (int k = 0; k < sqlcontributionrefund.dtable.Rows.Count; k++)
                {
                    formDisclosure.GetProgress_Current();
                    sqlcontributionrefund.GetData(k);

                    // The contributor type is read from the contact linked to the refund, before
                    // the date test.
                    intContactTypeID = sqlcontributionrefund.sqlvoter.ContributorTypeId.Data;

                    if (sqlcontributionrefund.Date.Data > dtElection)
                    {
                        // The recount test follows the refund to its original contribution and
                        // that contribution's election.
                        if (sqlcontributionrefund.sqlcontribution.sqlelection.IsRecountCycleFund.Data)
                        {
                            PeriodTotalRecountExpense = PeriodTotalRecountExpense + sqlcontributionrefund.Amount.Data;
                        }
                        else
                        {
                            // Every counted refund goes into the total first. The switch then
                            // picks a sub-bucket: types 1, 2, 3, 5 and 6 go to the individual
                            // bucket, 4 and 8 to the committee bucket, and 7 to the party bucket.
                            // Other types reach only the total.
                            PeriodTotalrefund = PeriodTotalrefund + sqlcontributionrefund.Amount.Data;

                            switch (intContactTypeID)
                            {
                                case 6:// TContactType.PersonalFunds
                                    PeriodTotalrefundIND = PeriodTotalrefundIND + sqlcontributionrefund.Amount.Data;
                                    break;

                                case 3:// TContactType.Corporation
                                    PeriodTotalrefundIND = PeriodTotalrefundIND + sqlcontributionrefund.Amount.Data;
                                    break;

                                case 1:
                                case 5:
                                case 2:// TContactType.Individual
                                    PeriodTotalrefundIND = PeriodTotalrefundIND + sqlcontributionrefund.Amount.Data;
                                    break;

                                case 4://TContactType.CommercialPAC
                                case 8://TContactType.PAC
                                    PeriodTotalrefundPAC = PeriodTotalrefundPAC + sqlcontributionrefund.Amount.Data;
                                    break;
                                case 7://TContactType.PoliticalParty
                                    PeriodTotalrefundPPC = PeriodTotalrefundPPC + sqlcontributionrefund.Amount.Data;
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Totals operating and other expenditures after the election by FEC category code. It
        /// resets both totals first, so anything added to them earlier in Create_Report would be
        /// lost. An empty table produces a warning instead of totals.
        /// </summary>
        public void GetExpenditures()
        {
            string strDisbT1;

            PeriodTotalExpenditures = 0;
            PeriodTotalExpendituresOTH = 0;


            if (sqlexpenditure.dtable.Rows.Count > 0)
            {
                formDisclosure.SetProgress_Current("Expenditure Totals", sqlexpenditure.dtable.Rows.Count);
                for (int i = 0; i < sqlexpenditure.dtable.Rows.Count; i++)
                {
                    formDisclosure.GetProgress_Current();
                    sqlexpenditure.GetData(i);

                    // Credit card expenditures, memo entries and rows whose expenditure type has
                    // itemized transaction code "24I" are left out of every total.
                    if (sqlexpenditure.CreditCardExpenditure.Data)
                        continue;

                    if (sqlexpenditure.FECMemoFlag.Data)
                        continue;

                    if (sqlexpenditure.sqlexpendituretype.ItemizedTransactionCode.Text == "24I")
                        continue;

                    // FECData.sqlexpenditure is the same object as sqlexpenditure after
                    // GetCompactData, so this reads the row just loaded. A bank service charge
                    // always counts as "001", and any other row uses its category's FEC code.
                    if (FECData.sqlexpenditure.Description.Text == "Bank Service Charge")
                        strDisbT1 = "001";
                    else
                        strDisbT1 = FECData.sqlexpenditure.sqlexpenditurecategory.ExpenditureCategoryFECCode.Text;

                    // This compares the full stored value with midnight of the election day, so
                    // only a value later than that midnight is counted.
                    if (sqlexpenditure.ExpenditureDate.Data  > dtElection)
                    {
                        // The recount test reads the election of the invoice linked to the
                        // expenditure.
                        if (sqlexpenditure.sqlinvoice.sqlelection.IsRecountCycleFund.Data)
                        {
                            PeriodTotalRecountExpense = PeriodTotalRecountExpense + sqlexpenditure.Amount.Data;
                        }
                        else
                            switch (strDisbT1)
                            {
                                case "001"://TFecExpCat.cn001OperatingExpenditure:
                                case "004"://TFecExpCat.cn004AdvancedCampaignExpenditure:
                                case "007"://TFecExpCat.cn007FundraisingExpenditure:
                                case "006"://TFecExpCat.cn006ConsultingExpenditure
                                case "003"://TFecExpCat.cn003ContractedExpenditure
                                case "005"://TFecExpCat.cn005ConstituentServiceExpenditure
                                case "010"://TFecExpCat.cn010SalaryOvertimeExpenditure
                                case "008"://TFecExpCat.cn008FoodAndBeveragesExpenditure
                                case "002"://TFecExpCat.cn002TransferExpenditure:
                                    PeriodTotalExpenditures = PeriodTotalExpenditures + sqlexpenditure.Amount.Data;
                                    break;

                                case "012"://TFecExpCat.cn012OtherDisbursement:
                                case "011"://TFecExpCat.cn011RefundAndSimilarExpenditure:
                                    PeriodTotalExpendituresOTH = PeriodTotalExpendituresOTH + sqlexpenditure.Amount.Data;
                                    break;
                                // Any other code, including an empty one, adds nothing to the
                                // totals and only raises a warning that names the expenditure id.
                                default:
                                    //we should never get here
                                    string strTemp = "The Expediture (" + sqlexpenditure.ExpenditureId.Data + ")does not have a correct Category code, \ncorrect or call SybeTro Support for Help";
                                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "F3S", strTemp);
                                    break;
                            }
                    }
                }
            }

            else
                //we found nothing in the Broken Files
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "F3S", "No Information for Form FEC 3 Expenditures");
        }

        /// <summary>
        /// Totals loan payments dated on or after the period start and after the election. Interest
        /// counts as an operating expenditure, and principal counts as loan repayment. It must run
        /// after GetExpenditures, which resets the operating total this pass adds to.
        /// </summary>
        public void GetExpLoanPayments()
        {
            PeriodTotalExpLoanPayment = 0;
            PeriodTotalExpLoanPaymentCAN = 0;
            PeriodTotalExpLoanPaymentOTH = 0;
            if (sqlloanpayment.dtable.Rows.Count > 0)
            {
                formDisclosure.SetProgress_Current("Loan Payments", sqlloanpayment.dtable.Rows.Count);
                for (int j = 0; j < sqlloanpayment.dtable.Rows.Count; j++)
                {
                    formDisclosure.GetProgress_Current();
                    sqlloanpayment.GetData(j);

                    // The creditor type is found through the payment's loan id, which gives the
                    // lender id and then the lender's creditor type code.
                    string strType = sqllender.GetCreditorTypeCode(sqlloan.GetLenderID(sqlloanpayment.LoanId.Data));
                    bool Guaran = false;

                    if (sqlloanpayment.Date.Data >= dtBeginPeriod)
                    {
                        if (sqlloanpayment.Date.Data  > dtElection)
                        {
                            // For recount fund loans, both interest and principal go to recount
                            // expense, and none of it reaches the loan repayment lines.
                            if (sqlloanpayment.sqlloan.sqlelection.IsRecountCycleFund.Data)
                            {
                                PeriodTotalRecountExpense = PeriodTotalRecountExpense + sqlloanpayment.AmountInterest.Data;
                                PeriodTotalRecountExpense = PeriodTotalRecountExpense + sqlloanpayment.AmountPrincipal.Data;
                            }
                            else
                            {
                                PeriodTotalExpenditures = PeriodTotalExpenditures + sqlloanpayment.AmountInterest.Data;
                                PeriodTotalExpLoanPayment = PeriodTotalExpLoanPayment + sqlloanpayment.AmountPrincipal.Data;
                                if (strType == "CAN")
                                    PeriodTotalExpLoanPaymentCAN = PeriodTotalExpLoanPaymentCAN + sqlloanpayment.AmountPrincipal.Data;
                                else
                                {
                                    if (Guaran == true)
                                        PeriodTotalExpLoanPaymentCAN = PeriodTotalExpLoanPaymentCAN + sqlloanpayment.AmountPrincipal.Data;
                                    else
                                        PeriodTotalExpLoanPaymentOTH = PeriodTotalExpLoanPaymentOTH + sqlloanpayment.AmountPrincipal.Data;
                                }
                            }
                        }
                    }
                }
            }
        }

        public void GetExpRefunds()
        {
            PeriodTotalExpRefunds = 0;
            // Console output traces the pass and each counted refund amount.
            Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " get refunds  ");
            if (sqlexpenditurerefund.dtable.Rows.Count > 0)
            {
                formDisclosure.SetProgress_Current("Expenditure Refunds", sqlexpenditurerefund.dtable.Rows.Count);
                for (int i = 0; i < sqlexpenditurerefund.dtable.Rows.Count; i++)
                {
                    formDisclosure.GetProgress_Current();
                    sqlexpenditurerefund.GetData(i);

                    if (sqlexpenditurerefund.Date.Data > dtElection)
                    {

                        //Get General Receipt info into the receipt buckets
                        Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " entered exp after election  ");
                        // The election name is read through the refund's invoice.
                        election = sqlelection.GetElectionName(sqlexpenditurerefund.sqlinvoice.ElectionId.Data);

                        // P and C go to the primary bucket, and G, S, R and O to the general
                        // bucket. A name starting with any other letter, or an empty name, adds to
                        // neither.
                        if (election.StartsWith("P"))
                            PrimaryReceiptsTotal = PrimaryReceiptsTotal + sqlexpenditurerefund.Amount.Data;

                        if (election.StartsWith("C"))
                            PrimaryReceiptsTotal = PrimaryReceiptsTotal + sqlexpenditurerefund.Amount.Data;

                        if (election.StartsWith("G"))
                            GeneralReceiptsTotal = GeneralReceiptsTotal + sqlexpenditurerefund.Amount.Data;

                        if (election.StartsWith("S"))
                            GeneralReceiptsTotal = GeneralReceiptsTotal + sqlexpenditurerefund.Amount.Data;

                        if (election.StartsWith("R"))
                            GeneralReceiptsTotal = GeneralReceiptsTotal + sqlexpenditurerefund.Amount.Data;

                        if (election.StartsWith("O"))
                            GeneralReceiptsTotal = GeneralReceiptsTotal + sqlexpenditurerefund.Amount.Data;

                        if (sqlexpenditurerefund.Date.Data > dtElection)
                            PeriodTotalExpRefunds = PeriodTotalExpRefunds + sqlexpenditurerefund.Amount.Data;

                        Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " periodtotalrefunds =   " + PeriodTotalExpRefunds);
                        Console.WriteLine(ExtCore_Debug.GetSourceLoc() + " sqlexpenditurerefund.Amount.Data =   " + sqlexpenditurerefund.Amount.Data);


                    }
                }
            }

        }

        /// <summary>
        /// Sorts the current individual contribution into itemized or unitemized, using
        /// PostAggregateAmount, which FindAggregete has already updated with this row. With a level
        /// of 200, a post aggregate of 250 itemizes a 60 gift. A refund of -50 on an aggregate of
        /// 180 is itemized because 180+50 is 230, while the same refund on an aggregate of 120 is
        /// unitemized.
        /// </summary>
        public void GetRCItemized()
        {
            if (sqlcontribution.ContributionDate.Data.Date > dtElection)
            {
                PeriodTotalContribIND = PeriodTotalContribIND + sqlcontribution.Amount.Data;
                // Itemized when the post-election aggregate exceeds the level, when the absolute
                // amount alone exceeds it, or when ForceItemization is set. Every amount counted
                // here also goes into PeriodTotalContribIND.
                if ((PostAggregateAmount > formCompact.FECContributionItemizedLevel) || (ExtCore_Decimal.GetAbsolute(context, sqlcontribution.Amount.Data) > formCompact.FECContributionItemizedLevel) || sqlcontribution.ForceItemization.Data)
                {
                    PeriodTotalContribINDi = PeriodTotalContribINDi + sqlcontribution.Amount.Data;
                }

                else if (sqlcontribution.Amount.Data < 0)
                {
                    //Refunds should come from the aggregate and only Agg to the extent of the item
                    if (PostAggregateAmount + (-(sqlcontribution.Amount.Data)) > formCompact.FECContributionItemizedLevel)
                        PeriodTotalContribINDi = PeriodTotalContribINDi + sqlcontribution.Amount.Data;
                    else
                        PeriodTotalContribINDun = PeriodTotalContribINDun + sqlcontribution.Amount.Data;
                }

                else
                {
                    // A positive amount whose aggregate stays at or below the level is unitemized.
                    PeriodTotalContribINDun = PeriodTotalContribINDun + sqlcontribution.Amount.Data;
                }
            }

        }

        /// <summary>
        /// Totals contributions dated after the election by contributor type and keeps the primary
        /// and general buckets. It also drives FindAggregete and GetRCItemized for individuals.
        /// Memo rows, payment method 9, payment method 10, exempt legal services, outgoing earmark
        /// pass-throughs and reattribution or redesignation rows are all kept out of the totals.
        /// </summary>
        public void GetRContribution()
        {
            int intContactTypeID = 0;
            string strDisbT1;

            PeriodTotalContrib = 0;
            PeriodTotalContribPPC = 0;
            PeriodTotalContribPAC = 0;
            PeriodTotalContribCAN = 0;
            PeriodTotalContribINDi = 0;
            PeriodTotalContribINDun = 0;
            PeriodTotalRecountReceipt = 0;

            // Clearing lastVoterID lets the first contribution row start a fresh aggregate.
            election = "";
            lastVoterID = 0;

            //sqlcontribution.sqlvoter.ContributorTypeId.Data - what did the opertor choose
            //context.global.sqlcommitteeMaster.CandidateContactId.Data is the candidate's contact id or 0 from the committee

            DialogResult dr = DialogResult.No;
            // dr is declared outside the loop, so an answer given in the warning dialog stays in
            // effect for later rows.
            if (sqlcontribution.dtable.Rows.Count > 0)
            {
                formDisclosure.SetProgress_Current("Contribution Totals", sqlcontribution.dtable.Rows.Count);
                for (int i = 0; i < sqlcontribution.dtable.Rows.Count; i++)
                {
                    formDisclosure.GetProgress_Current();
                    sqlcontribution.GetData(i);

                    bool bGoAnyway = true;

                    //the next few categories are not counted as receipts acceoring to fec rules
                    //so skip them
                    if (sqlcontribution.FECMemoFlag.Data)
                        continue;

                    // These skips come before FindAggregete, so these rows never reach the
                    // aggregates.
                    if (sqlcontribution.PaymentMethodId.Data == 9)  //TPaymentMethod.Payment_With_Assets
                        continue;

                    if (sqlcontribution.ExemptLegalServiceFlag.Data)   //TPaymentMethod.CommunityPartyService
                        continue;

                    intContactTypeID = sqlcontribution.sqlvoter.ContributorTypeId.Data;
                    VoterId = sqlcontribution.ContactId.Data;
                    election = sqlelection.GetElectionName(sqlcontribution.ElectionId.Data);
                    // The aggregate is updated before the skips that follow. Payment method 10,
                    // pass-through and reattribution or redesignation rows therefore still add to
                    // a contact's Pre or Post sums, though not to any total.
                    FindAggregete();

                    if (sqlcontribution.PaymentMethodId.Data == 10)  //TPaymentMethod.FM4
                        continue;

                    if (sqlcontribution.EarmarkGoingOutPassThroughFlag.Data)
                        continue;

                    if (sqlcontribution.Redesignation.Data) continue;   //don't count the account move
                    if (sqlcontribution.Reattribution.Data) continue;   //don't count the account move
                    if (sqlcontribution.Reattributed.Data) continue;   //don't count the account move
                    if (sqlcontribution.Redesignated.Data) continue;    //this should be offset by a reattributed

                    // This is reached only by rows that pass every skip. It replaces the day-after
                    // value that GetCompactData set with one from GetDateAtEnd_NextDay.
                    dtDyAfterElection = ExtCore_Util.GetDateAtEnd_NextDay(context, dtElection);
                    bool boolItemize = false;

                    //Aggregate contribution totals starts here
                    //aggregate totals broken out by type          
                    if (sqlcontribution.ContributionDate.Data.Date  > dtElection)
                    {
                        // The primary and general buckets take the row before the recount test, so
                        // recount fund rows are in these buckets too.
                        if (election.StartsWith("P"))
                            PrimaryReceiptsTotal = PrimaryReceiptsTotal + sqlcontribution.Amount.Data;

                        if (election.StartsWith("C"))
                            PrimaryReceiptsTotal = PrimaryReceiptsTotal + sqlcontribution.Amount.Data;

                        if (election.StartsWith("G"))
                            GeneralReceiptsTotal = GeneralReceiptsTotal + sqlcontribution.Amount.Data;

                        if (election.StartsWith("S"))
                            GeneralReceiptsTotal = GeneralReceiptsTotal + sqlcontribution.Amount.Data;

                        if (election.StartsWith("R"))
                            GeneralReceiptsTotal = GeneralReceiptsTotal + sqlcontribution.Amount.Data;

                        if (election.StartsWith("O"))
                            GeneralReceiptsTotal = GeneralReceiptsTotal + sqlcontribution.Amount.Data;

                        if (sqlcontribution.sqlelection.IsRecountCycleFund.Data)
                        {
                            PeriodTotalRecountReceipt = PeriodTotalRecountReceipt + sqlcontribution.Amount.Data;
                        }
                        else
                        {
                            PeriodTotalContrib = PeriodTotalContrib + sqlcontribution.Amount.Data;

                            switch (intContactTypeID)
                            {
                                case 6:// TContactType.PersonalFunds
                                    {
                                        // Personal funds count as candidate contributions only
                                        // when the contact is the committee's candidate contact.
                                        if (context.global.sqlcommitteeMaster.CandidateContactId.Data == sqlcontribution.ContactId.Data)
                                        {
                                            if (election.StartsWith("P"))
                                                PrimaryCandidateCtrTotal += sqlcontribution.Amount.Data;

                                            if (election.StartsWith("C"))
                                                PrimaryCandidateCtrTotal += sqlcontribution.Amount.Data;

                                            if (election.StartsWith("G"))
                                                GeneralCandidateCtrTotal = GeneralCandidateCtrTotal + sqlcontribution.Amount.Data;

                                            if (election.StartsWith("S"))
                                                GeneralCandidateCtrTotal = GeneralCandidateCtrTotal + sqlcontribution.Amount.Data;

                                            if (election.StartsWith("R"))
                                                GeneralCandidateCtrTotal = GeneralCandidateCtrTotal + sqlcontribution.Amount.Data;

                                            if (election.StartsWith("O"))
                                                GeneralCandidateCtrTotal = GeneralCandidateCtrTotal + sqlcontribution.Amount.Data;

                                            if (sqlcontribution.ContributionDate.Data.Date  > dtElection)
                                            {
                                                PeriodTotalContribCAN = PeriodTotalContribCAN + sqlcontribution.Amount.Data;
                                            }
                                        }
                                        else
                                        {
                                            // When the contact differs from lastVoterID, a Yes/No
                                            // dialog asks whether to treat the contact as an
                                            // individual, and Yes sends the row to itemization.
                                            if (VoterId != lastVoterID) //warning
                                            {
                                                dr = MessageBox.Show("Voter " + sqlcontribution.sqlvoter.FirstName.Text + " " + sqlcontribution.sqlvoter.LastName.Text + " is not the candidate\nin the committee record, or the contributor type is wrong.\nWould you like to treat this voter as an Individual", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                                                if (dr == DialogResult.Yes)
                                                    GetRCItemized();

                                            }
                                            else if (dr == DialogResult.Yes)
                                            {
                                                // When the contact is unchanged and the remembered
                                                // answer is Yes, a warning is added and the row is
                                                // itemized.
                                                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "Error in report call SybeTro 555-010-0199 Source=" + ExtCore_Debug.GetSourceLoc());
                                                GetRCItemized();
                                            }
                                            else { }
                                        }
                                    }
                                    break;
                                // A corporation's contribution goes to individual itemization
                                // either way. The warning about it is added only when its Refunded
                                // value is not above 0.
                                case 3:// TContactType.Corporation
                                    {
                                        if (sqlcontribution.Refunded.Data > 0)
                                            GetRCItemized();
                                        else
                                        {
                                            strDisbT1 = "There is a contribution by a corporation. This is not allowed under current federal law. Please refund this donation. Name of organization is " + sqlcontribution.sqlvoter.FirstName.Text + " " + sqlcontribution.sqlvoter.LastName.Text;
                                            formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "F3S", strDisbT1, sqlcontribution.sqlvoter);
                                            GetRCItemized();
                                        }
                                    }
                                    break;

                                // Types 1, 2 and 5 are sorted by GetRCItemized into itemized or
                                // unitemized individual contributions.
                                case 1:
                                case 5:// TContactType.Individual
                                    GetRCItemized();
                                    break;

                                // don't code limit warning here because it will be double reported  
                                case 2:// TContactType.Individual
                                    GetRCItemized();
                                    break;

                                case 4://TContactType.CommercialPAC
                                case 8://TContactType.PAC
                                case 20:
                                    if (sqlcontribution.ContributionDate.Data.Date  > dtElection)
                                    {
                                        PeriodTotalContribPAC = PeriodTotalContribPAC + sqlcontribution.Amount.Data; 
                                                                                      // Regular PAC or 20+ receiving a Refund from a PAC
                                    }
                                    break;

                                case 7://TContactType.PoliticalParty
                                    if (sqlcontribution.ContributionDate.Data.Date  > dtElection)
                                    {
                                        PeriodTotalContribPPC = PeriodTotalContribPPC + sqlcontribution.Amount.Data;
                                    }
                                    break;


                            }
                        }
                    }
                }
            }
        }

        public decimal GetRecieptTotal(bool boolId)
        {
            decimal decRetVal = 0;

            if (boolId == true)
                return decRetVal;

            decRetVal = decRetVal + PeriodTotalContrib; //lne11
            decRetVal = decRetVal + PeriodTotalTransferIn;
            decRetVal = decRetVal + PeriodTotalRLoans;
            decRetVal = decRetVal + PeriodTotalExpRefunds;
            decRetVal = decRetVal + PeriodTotalROther;

            decRetVal = decRetVal + PeriodTotalRRefundsRebates;

            return decRetVal;
        }

        public void GetRLoans()
        {
            string strType;
            bool Guaran;

            PeriodTotalRLoans = 0;
            PeriodTotalRLoansCAN = 0;
            PeriodTotalRLoansOTH = 0;

            election = "";

            if (sqlloan.dtable.Rows.Count > 0)
            {
                formDisclosure.SetProgress_Current("Loan Totals", sqlloan.dtable.Rows.Count);
                for (int i = 0; i < sqlloan.dtable.Rows.Count; i++)
                {
                    formDisclosure.GetProgress_Current();
                    sqlloan.GetData(i);

                    if (sqlloan.FECMemoFlag.Data)
                        continue;

                    election = sqlelection.GetElectionName(sqlloan.ElectionId.Data);

                    // The window includes dtBeginningCycle and excludes dtEndPeriod. A loan dated
                    // exactly at the period end is therefore not counted.
                    if (sqlloan.Date.Data  >= dtBeginningCycle && sqlloan.Date.Data < dtEndPeriod)
                    {
                        // A loan with guarantors is checked for a candidate guarantee; Guaran is
                        // reset for each loan so that one loan's guarantee does not carry to the
                        // next.
                        strType = sqllender.GetCreditorTypeCode(sqlloan.LenderId.Data);
                        Guaran = false;
                        if (sqlloan.Guarantors.Data == true)
                            Guaran = sqlloanguarantee.FindifCandidateGuaranteed(sqlloan.LoanId.Data);

                        //we need to aggregate general and primary active though the end of the cycle, and must double count the receipt if the committee is the same for different cycles
                        if (strType == "CAN")
                        {
                            // Loans from a creditor of type "CAN" add to both the candidate total
                            // and the receipts total of their primary or general bucket.
                            if (election.StartsWith("P"))
                            {
                                PrimaryCandidateCtrTotal = PrimaryCandidateCtrTotal + sqlloan.Amount.Data;
                                PrimaryReceiptsTotal = PrimaryReceiptsTotal + sqlloan.Amount.Data;
                            }

                            if (election.StartsWith("C"))
                            {
                                PrimaryCandidateCtrTotal = PrimaryCandidateCtrTotal + sqlloan.Amount.Data;
                                PrimaryReceiptsTotal = PrimaryReceiptsTotal + sqlloan.Amount.Data;
                            }

                            if (election.StartsWith("G"))
                            {
                                GeneralCandidateCtrTotal = GeneralCandidateCtrTotal + sqlloan.Amount.Data;
                                GeneralReceiptsTotal = GeneralReceiptsTotal + sqlloan.Amount.Data;

                            }

                            if (election.StartsWith("S"))
                            {
                                GeneralCandidateCtrTotal = GeneralCandidateCtrTotal + sqlloan.Amount.Data;
                                GeneralReceiptsTotal = GeneralReceiptsTotal + sqlloan.Amount.Data;

                            }

                            if (election.StartsWith("R"))
                            {
                                GeneralCandidateCtrTotal = GeneralCandidateCtrTotal + sqlloan.Amount.Data;
                                GeneralReceiptsTotal = GeneralReceiptsTotal + sqlloan.Amount.Data;

                            }
                            if (election.StartsWith("O"))
                            {
                                GeneralCandidateCtrTotal = GeneralCandidateCtrTotal + sqlloan.Amount.Data;
                                GeneralReceiptsTotal = GeneralReceiptsTotal + sqlloan.Amount.Data;

                            }
                        }
                        //Get General Receipt info into the receipt buckets
                        else
                        {
                            // Loans from any other creditor add only to the receipts total of
                            // their bucket.
                            if (election.StartsWith("P"))
                                PrimaryReceiptsTotal = PrimaryReceiptsTotal + sqlloan.Amount.Data;

                            if (election.StartsWith("C"))
                                PrimaryReceiptsTotal = PrimaryReceiptsTotal + sqlloan.Amount.Data;

                            if (election.StartsWith("G"))
                                GeneralReceiptsTotal = GeneralReceiptsTotal + sqlloan.Amount.Data;

                            if (election.StartsWith("S"))
                                GeneralReceiptsTotal = GeneralReceiptsTotal + sqlloan.Amount.Data;

                            if (election.StartsWith("R"))
                                GeneralReceiptsTotal = GeneralReceiptsTotal + sqlloan.Amount.Data;

                            if (election.StartsWith("O"))
                                GeneralReceiptsTotal = GeneralReceiptsTotal + sqlloan.Amount.Data;

                        }

                        if (sqlloan.Date.Data  > dtElection)
                        {

                            PeriodTotalRLoans = PeriodTotalRLoans + sqlloan.Amount.Data;

                            if (strType == "CAN")
                                PeriodTotalRLoansCAN = PeriodTotalRLoansCAN + sqlloan.Amount.Data;
                            else
                            {
                                if (Guaran == true)
                                    PeriodTotalRLoansCAN = PeriodTotalRLoansCAN + sqlloan.Amount.Data;
                                else
                                    PeriodTotalRLoansOTH = PeriodTotalRLoansOTH + sqlloan.Amount.Data;
                            }
                        }
                    }

                    //--------------- end Aggregate info 
                }
            }
        }

        public void GetROther()
        {
            bool Guaran = false;

            PeriodTotalROther = PeriodTotalRecountReceipt;

            PeriodTotalRRefundsRebates = 0;

            if (sqlreceipt.dtable.Rows.Count > 0)
            {
                formDisclosure.SetProgress_Current("Other Receipts", sqlreceipt.dtable.Rows.Count);
                for (int i = 0; i < sqlreceipt.dtable.Rows.Count; i++)
                {
                    formDisclosure.GetProgress_Current();
                    sqlreceipt.GetData(i);

                    // The primary and general buckets take each receipt whatever its date. Only
                    // the line totals below are limited to dates after the election.
                    election = sqlelection.GetElectionName(sqlreceipt.ElectionId.Data);

                    //Get General Receipt info into the receipt buckets
                    if (election.StartsWith("P"))
                        PrimaryReceiptsTotal = PrimaryReceiptsTotal + sqlreceipt.Amount.Data;

                    if (election.StartsWith("C"))
                        PrimaryReceiptsTotal = PrimaryReceiptsTotal + sqlreceipt.Amount.Data;

                    if (election.StartsWith("G"))
                        GeneralReceiptsTotal = GeneralReceiptsTotal + sqlreceipt.Amount.Data;

                    if (election.StartsWith("S"))
                        GeneralReceiptsTotal = GeneralReceiptsTotal + sqlreceipt.Amount.Data;

                    if (election.StartsWith("R"))
                        GeneralReceiptsTotal = GeneralReceiptsTotal + sqlreceipt.Amount.Data;

                    if (election.StartsWith("O"))
                        GeneralReceiptsTotal = GeneralReceiptsTotal + sqlreceipt.Amount.Data;



                    Guaran = false;

                    // Receipts of type 4 go to refunds and rebates, and all other types go to
                    // other receipts.
                    if (sqlreceipt.ReceiptTypeId.Data == 4)
                    {
                        if (sqlreceipt.Date.Data > dtElection)
                            PeriodTotalRRefundsRebates = PeriodTotalRRefundsRebates + sqlreceipt.Amount.Data;


                    }

                    else
                    {
                        if (sqlreceipt.Date.Data > dtElection)
                            PeriodTotalROther = PeriodTotalROther + sqlreceipt.Amount.Data;

                    }



                }
            }
        }

        public void GetTransfersIn()
        {
            PeriodTotalTransferIn = 0;
            election = "";
            if (sqltransferin.dtable.Rows.Count > 0)
            {
                formDisclosure.SetProgress_Current("Transfers In", sqltransferin.dtable.Rows.Count);
                for (int i = 0; i < sqltransferin.dtable.Rows.Count; i++)
                {
                    formDisclosure.GetProgress_Current();
                    sqltransferin.GetData(i);

                    election = sqlelection.GetElectionName(sqltransferin.ElectionId.Data);

                    if (election.StartsWith("P"))
                        PrimaryReceiptsTotal = PrimaryReceiptsTotal + sqltransferin.Amount.Data;

                    if (election.StartsWith("C"))
                        PrimaryReceiptsTotal = PrimaryReceiptsTotal + sqltransferin.Amount.Data;

                    if (election.StartsWith("G"))
                        GeneralReceiptsTotal = GeneralReceiptsTotal + sqltransferin.Amount.Data;

                    if (election.StartsWith("S"))
                        GeneralReceiptsTotal = GeneralReceiptsTotal + sqltransferin.Amount.Data;

                    if (election.StartsWith("R"))
                        GeneralReceiptsTotal = GeneralReceiptsTotal + sqltransferin.Amount.Data;

                    if (election.StartsWith("O"))
                        GeneralReceiptsTotal = GeneralReceiptsTotal + sqltransferin.Amount.Data;

                    if (sqltransferin.TransferDate.Data > dtElection)
                        PeriodTotalTransferIn = PeriodTotalTransferIn + sqltransferin.Amount.Data;

                }
            }
        }

        public void GetTransfersOut()
        {
            PeriodTotalTransferOut = 0;

            if (sqltransferout.dtable.Rows.Count > 0)
            {
                formDisclosure.SetProgress_Current("Transfer Out Totals", sqltransferout.dtable.Rows.Count);
                for (int i = 0; i < sqltransferout.dtable.Rows.Count; i++)
                {
                    formDisclosure.GetProgress_Current();
                    sqltransferout.GetData(i);

                    if (sqltransferout.Date.Data > dtElection)
                        PeriodTotalTransferOut = PeriodTotalTransferOut + sqltransferout.Amount.Data;
                }
            }

        }

        #endregion

        #region Overrides

        /// <summary>
        /// Adds a "TEXT" row to the disclosure form's text grid, using the current form type and
        /// text boxes.
        /// </summary>
        public void OnclicksaveFORMText(object sender, EventArgs eventargs)
        {
            formDisclosure.ctlGridFMText.ActionNew_Row("TEXT", ctlFormType.Text, "", ctlFormText.Text);
        }

        /// <summary>
        /// Builds one grid column per Form 3S field. It needs sqlform3S, which PrepareTable sets,
        /// so PrepareTable must run first.
        /// </summary>
        public override void PrepareGrid()
        {
            Datagridunit.SetCaptionText(@"Form 3S - Additional Summary Report ... Cross Election Cycles");
            Datagridunit.CreateTextBoxColumn(sqlform3S.F3S_Identity, "ID", 20);
            Datagridunit.CreateTextBoxColumn(sqlform3S.F3S_RptId, "Rpt ID", 20);
            Datagridunit.CreateTextBoxColumn(sqlform3S.FormType, "Form Type", 60);
            Datagridunit.CreateTextBoxColumn(sqlform3S.FilerCommittedId, "Committee ID", 60);
            Datagridunit.CreateTextBoxColumn(sqlform3S.GeneralElectionDate, "Election Date", 60);
            Datagridunit.CreateTextBoxColumn(sqlform3S.DayAfterGeneralElection, "Day after election date", 60);

            Datagridunit.CreateTextBoxColumn(sqlform3S.Line6a_TotalContributions, "Contribution Total", 60);
            Datagridunit.CreateTextBoxColumn(sqlform3S.Line6b_TotalContributionRefunds, "Contribution Refunds", 60);
            Datagridunit.CreateTextBoxColumn(sqlform3S.Line6c_NetContributions, "Net Contributions", 60);
            Datagridunit.CreateTextBoxColumn(sqlform3S.Line7a_TotalOperatingExpenditures, "Total Operating Expenditures", 60);
            Datagridunit.CreateTextBoxColumn(sqlform3S.Line7b_TotalOffsetsToOperatingExpenditures, "Expenditure Refunds", 60);
            Datagridunit.CreateTextBoxColumn(sqlform3S.Line7c_NetOperatingExpenditures, "Net Operating Expenditures", 60);
            Datagridunit.CreateTextBoxColumn(sqlform3S.Line11ai_ItemizedIndividualContributions, "Itemized Contributions", 60);
            Datagridunit.CreateTextBoxColumn(sqlform3S.Line11aii_UnitemizedIndividualContributions, "Unitemized Contributions", 60);
            Datagridunit.CreateTextBoxColumn(sqlform3S.Line11aiii_TotalIndividualContributions, "Total Individual Contributions", 60);
            Datagridunit.CreateTextBoxColumn(sqlform3S.Line11b_PoliticalPartyContributions, "Contributions from Political Party Committees", 60);
            Datagridunit.CreateTextBoxColumn(sqlform3S.Line11c_PoliticalCommitteeContributions, "Contributions from other Political Committees", 60);
            Datagridunit.CreateTextBoxColumn(sqlform3S.Line11d_CandidateContributions, "Contributions from the Candidate", 60);
            Datagridunit.CreateTextBoxColumn(sqlform3S.Line11e_TotalContributions, "Total Contributions", 60);
            Datagridunit.CreateTextBoxColumn(sqlform3S.Line12_TransfersFromOtherCommittees, "Transfers In", 60);
            Datagridunit.CreateTextBoxColumn(sqlform3S.Line13a_LoansMadeOrGuaranteedByCandidate, "Loans from the Candidate", 60);
            Datagridunit.CreateTextBoxColumn(sqlform3S.Line13b_OtherLoans, "Other Loans", 60);
            Datagridunit.CreateTextBoxColumn(sqlform3S.Line13c_TotalLoans, "Total Loans", 60);
            Datagridunit.CreateTextBoxColumn(sqlform3S.Line14_OffsetsToOperatingExpenditures, "Expenditure Refunds", 60);
            Datagridunit.CreateTextBoxColumn(sqlform3S.Line15_OtherReceipts, "Other Receipts", 60);
            Datagridunit.CreateTextBoxColumn(sqlform3S.Line16_TotalReceipts, "Total Receipts", 60);
            Datagridunit.CreateTextBoxColumn(sqlform3S.Line17_OperatingExpenditures, "Operating Expenditures", 60);
            Datagridunit.CreateTextBoxColumn(sqlform3S.Line18_TransfersToOtherCommittees, "Transfers Out", 60);
            Datagridunit.CreateTextBoxColumn(sqlform3S.Line19a_LoanRepaymentByCandidate, "Loan Payments by candidate", 60);
            Datagridunit.CreateTextBoxColumn(sqlform3S.Line19b_OtherLoanRepayments, "Other Loan Payments", 60);
            Datagridunit.CreateTextBoxColumn(sqlform3S.Line19c_TotalLoanRepayments, "Total Loan Payments", 60);
            Datagridunit.CreateTextBoxColumn(sqlform3S.Line20a_ContributionRefundsToIndividuals, "Refunds to Individuals", 60);
            Datagridunit.CreateTextBoxColumn(sqlform3S.Line20b_ContributionRefundsToPoliticalParties, "Refunds to Political Party Committees", 60);
            Datagridunit.CreateTextBoxColumn(sqlform3S.Line20c_ContributionRefundsToOtherPoliticalCommittees, "Refunds to Other Political Committees", 60);
            Datagridunit.CreateTextBoxColumn(sqlform3S.Line20d_TotalContributionRefunds, "Total Contribution Refunds", 60);
            Datagridunit.CreateTextBoxColumn(sqlform3S.Line21_OtherDisbursements, "Other Disbursements", 60);
            Datagridunit.CreateTextBoxColumn(sqlform3S.Line22_TotalDisbursements, "Total Disbursements", 60);

            // The grid width is set after every column has been added.
            Datagridunit.Width = 515;
        }

        /// <summary>
        /// Adds the form text component to the panel's layout, bound to the Form 3S FormType field.
        /// </summary>
        public override void PreparePanel()
        {
            layout = Layout_Ext_GridPanel;

            TrlDesk_Panel_Fec_FormText_New newcomp = new TrlDesk_Panel_Fec_FormText_New(context, formDisclosure, sqlform3S.FormType, null);
            layout.CtrlsCurrent.Add(newcomp);

            SetPanelWidth(250);
        }

        /// <summary>
        /// Gets the form table from the base sqltable and sets the period and cycle dates that the
        /// passes compare against. This must run before Create_Report and PrepareGrid.
        /// </summary>
        public override void PrepareTable()
        {
            sqlform3S = (TrlCore_SqlTable_FEC_Form3S)sqltable;
            // The election table is loaded here because the passes look up election names by id
            // through it.
            sqlelection.SqlLoad(null);

            // With a compact form, the dates come from its controls, with start dates zeroed to
            // midnight and the end value used as is. Without one, they come from the disclosure
            // report and FECData's election table.
            if (formCompact != null)
            {
                dtBeginPeriod = ExtCore_Util.GetDateWithTimeZero(context, formCompact.ctlBeginPeriod.Value);
                dtBeginningCycle = ExtCore_Util.GetDateWithTimeZero(context, formCompact.dtcyclestart);
                dtEndPeriod = formCompact.dtendvalue;
            }
            else
            {
                // This branch reads sqldisclosurereport and FECData, so SpecifyAdditionalTables
                // and the FECData assignment must come before PrepareTable.
                dtBeginPeriod = sqldisclosurereport.PeriodStartDate.Data;
                dtEndPeriod = sqldisclosurereport.PeriodEndDate.Data;
                dtBeginningCycle = FECData.sqlelection.GetCycleStartDate_Read(sqldisclosurereport.ElectionId.Data);
            }
        }

        /// <summary>
        /// Supplies the disclosure report table. PrepareTable uses it when there is no compact
        /// form, and ActionNew_SqlTable reads its record id.
        /// </summary>
        public void SpecifyAdditionalTables(TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport)
        {
            sqldisclosurereport = sqlfecdisclosurereport;
        }

        #endregion Overrides
    }
}
