/*
 * Writes the receipt, summary and account-transfer sections of a disclosure export into the shared
 * content buffer sbContent, and also holds a few link-click handlers and small counting helpers.
 * Each section method opens a category with a record count, writes one quoted header row, emits
 * detail rows through StartLine, the Append methods and FlushLine, and then closes the category.
 * When ctlAmendNcReport is checked, a section method finds the '[' before the count that
 * WriteCategoryBegin wrote, counts amendment lines in intAmendmentSectionCount, and afterwards
 * replaces the original count with that amended count. Detail methods add to period totals held in
 * fields, such as loan proceeds, refunds and transfers, which the summary lines then write, so the
 * summary only reflects them if those sections run first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
    public partial class TrlDesk_Card_Disclosure_NC : TrlDesk_Card_Disclosure
    {
        /// <summary>
        /// Writes the receipt section. The category count is the number of itemized contributions,
        /// plus, for reports other than 48-hour reports, every receipt, loan and expenditure-refund
        /// row and the in-range loans again; the detail rows are then written by
        /// ActionGenerate_Receipt_Detail.
        /// </summary>
        public void ActionGenerate_Receipt()
        {
            char chrAmendCode;
            int i, intCount;
            int intCountPos = 0;
            // The row filter keeps only contributions whose amount is at or above the itemization
            // threshold, so the view count below and the detail loop count only itemized rows.
            string str = ExtCore_SqlTable.StringFromRelation(context, sqldisclosurecontributionxx.Amount.SqlGridColName, ">=", sqldisclosurespec.ContributionItemizationTh.Data);
            sqldisclosurecontributionxx.dataview.RowFilter = str;
            if (is48HourReport)
            {
                // A 48-hour report lists only the filtered contributions, so the other record
                // types are left out of its count.
                intCount = sqldisclosurecontributionxx.dataview.Count;
            }
            else
            {
                // Receipts, loans and expenditure refunds are counted from their full tables, with
                // no threshold filter.
                intCount = sqldisclosurecontributionxx.dataview.Count + sqlreceipt.dtable.Rows.Count + sqlloanxx.dtable.Rows.Count + sqldisclosureexpenditurerefund.dtable.Rows.Count;
            }
            // With no records the section is skipped entirely, except in amend mode, where it is
            // still written so that rows removed since the prior report can be reported.
            if ((intCount == 0) && (!ctlAmendNcReport.Checked)) return;//do not write section if there are no records
            if (!is48HourReport)
            {
                // Each loan dated inside the period later writes two lines (LOAN and OTLN), so it
                // is counted once more here on top of its row already counted above.
                for (i = 0; i < sqlloanxx.dtable.Rows.Count; i++)
                {//count loans standing on report
                    sqlloanxx.GetData(i);
                    if (ctlDateBegin.Value <= sqlloanxx.Date.Data && sqlloanxx.Date.Data <= ctlDateEnd.Value)
                    {//within date range?
                        intCount++;
                    }
                }
            }
            WriteCategoryBegin(strSection__08_Receipt, intCount);
            if (ctlAmendNcReport.Checked)
            {
                // Walks back from the end of the buffer to the '[' that WriteCategoryBegin just
                // wrote; intCountPos marks where the count text starts, for the replacement at the
                // end of the method. This depends on a '[' being present in the buffer.
                intCountPos = sbContent.Length - 1;
                chrAmendCode = sbContent[intCountPos];
                do
                {
                    intCountPos -= 1;
                    chrAmendCode = sbContent[intCountPos];
                } while (chrAmendCode != '[');

                intAmendmentSectionCount = 0; // Counter to change count in xml header
            }
            // Header row of 37 quoted column names.
            StartLine();
            AppendTextQuoted("Row ID");
            AppendTextQuoted("Report Row ID");
            AppendTextQuoted("Name");
            AppendTextQuoted("Name Row ID");
            AppendTextQuoted("Receipt Type Code");
            AppendTextQuoted("Is Aggregate Flag");
            AppendTextQuoted("Account Code");
            AppendTextQuoted("Payment Code");
            AppendTextQuoted("Payment Number");
            AppendTextQuoted("Receipt Date");
            AppendTextQuoted("Amount");
            AppendTextQuoted("Sum to Date");
            AppendTextQuoted("Description");
            AppendTextQuoted("Purpose");
            AppendTextQuoted("Previously Reported Flag");
            AppendTextQuoted("Original Row ID");
            AppendTextQuoted("Original Date");
            AppendTextQuoted("Original Amount");
            AppendTextQuoted("Loan End Date");
            AppendTextQuoted("Loan Rate");
            AppendTextQuoted("Security Pledged");
            AppendTextQuoted("Lending Institution Name");
            AppendTextQuoted("Loan Number");
            AppendTextQuoted("Remaining Balance");
            AppendTextQuoted("GnS Row ID");
            AppendTextQuoted("Comment");
            AppendTextQuoted("Amendment Row ID");
            AppendTextQuoted("Amendment Code");
            AppendTextQuoted("External ID");
            AppendTextQuoted("External Status");
            AppendTextQuoted("Current Page");
            AppendTextQuoted("In-Kind Page");
            AppendTextQuoted("Debt Row ID");
            AppendTextQuoted("Item Number");
            AppendTextQuoted("Reimbursee Row ID");
            AppendTextQuoted("Is Credit Payment");
            AppendTextQuoted("Source Explanation");
            FlushLine();
            // The detail rows, and in amend mode the delete lines for the section, are written
            // here, before the category is closed.
            ActionGenerate_Receipt_Detail();
            WriteCategoryEnd();
            if (flgErrWarnMsgMade) AddErrWarnMsg("", false);
            // Swaps the first occurrence of the original count inside the 20 characters after '['
            // for the number of amendment lines. For example, a count of 12 with 5 amendment lines
            // turns "12" into "5".
            if (ctlAmendNcReport.Checked) sbContent.Replace(intCount.ToString(), intAmendmentSectionCount.ToString(), intCountPos, 20);
        }

        /// <summary>
        /// Writes the detail rows of the receipt section in a fixed order: itemized contributions,
        /// then expenditure refunds, other receipts and loans. Along the way it adds to the period
        /// refund and loan-proceeds totals that the summary reads later.
        /// </summary>
        public void ActionGenerate_Receipt_Detail()
        {
            decimal decAmt;
            int intPayeeId = 0;
            decAmt = 0;
            TrlCore_SqlTable_DisclosureContribution sqlContributions = sqldisclosurecontributionxx;
            // Prior disclosures for the period are loaded before any contribution row is
            // generated, except for 48-hour reports.
            if (!is48HourReport) GetSqlPriorDisclosureInPeriod();
            // Iterates the filtered view, not the table, so only contributions at or above the
            // itemization threshold become rows.
            for (int l = 0; l < sqlContributions.dataview.Count; l++)
            {
                sqlContributions.GetDataThruView(l);
                Generate_Receipt_Ctr_Detail(sqlContributions);
            }
            // A 48-hour report ends after contributions. Refunds, receipts and loans are not
            // written, and listLoanIDs is left as it was.
            if (is48HourReport) return;
            int i;
            if (!is48HourReport)
            {
                for (i = 0; i < sqldisclosureexpenditurerefund.dtable.Rows.Count; i++)
                {
                    intPayeeId = 0;
                    sqldisclosureexpenditurerefund.GetData(i);
                    if (intPayeeId != sqldisclosureexpenditurerefund.PayeeId.Data) intPayeeId = sqldisclosureexpenditurerefund.PayeeId.Data;
                    // decAmt is never reset inside the loop, so each refund row receives the
                    // running total so far. For refunds of 50 and 30 the calls get 50, then 80.
                    decAmt += sqldisclosureexpenditurerefund.Amount.Data;
                    // This period sum is what the summary writes as Refunds to Committee.
                    decSumRefundsToCommitteePeriod += sqldisclosureexpenditurerefund.Amount.Data;
                    Generate_Receipt_ExpeRefund_Detail(sqldisclosureexpenditurerefund, decAmt);
                }
                for (i = 0; i < sqlreceipt.dtable.Rows.Count; i++)
                {
                    sqlreceipt.GetData(i);
                    Generate_Receipt_Detail(sqlreceipt);
                }
            }

            // A new empty list replaces listLoanIDs before the loan lines are written.
            listLoanIDs = new ExtCore_ArrayList(context);
            if (!is48HourReport)
            {
                for (i = 0; i < sqlloanxx.dtable.Rows.Count; i++)
                {//record loans standing on report
                    sqlloanxx.GetData(i);
                    // Both ends of the date range are inclusive.
                    if (ctlDateBegin.Value <= sqlloanxx.Date.Data && sqlloanxx.Date.Data <= ctlDateEnd.Value)
                    {//within date range
                        // A loan made inside the period writes both a LOAN and an OTLN line, and
                        // its amount counts toward period loan proceeds.
                        Generate_Receipt_Loan_Detail(sqlloanxx, "LOAN");
                        Generate_Receipt_Loan_Detail(sqlloanxx, "OTLN");
                        decSumLoanProceedsPeriod += sqlloanxx.Amount.Data;
                    }
                    else if ((sqlloanxx.BalanceAtPeriodStart.Data > 0) || (sqlloanxx.BalanceAtPeriodEnd.Data > 0))
                    {//outstanding loan
                        // A loan dated outside the period is written only as an outstanding loan,
                        // and only if its balance at the start or end of the period is above zero.
                        // Loans with both balances at zero are left out.
                        Generate_Receipt_Loan_Detail(sqlloanxx, "OTLN");
                    }
                }
            }


            // In amend mode, deletions for the section are written last, after every current
            // receipt line.
            if (ctlAmendNcReport.Checked) ActionGenerate_Amend_Delete(strSection__08_Receipt);

        }

        /// <summary>
        /// Writes the summary section as two data lines: totals for the reporting period, then
        /// totals to date for the election cycle.
        /// </summary>
        public void ActionGenerate_Summary()
        {
            WriteCategoryBegin(strSection__12_Summary, 2);//2 is the count of detail sections to come: first is totals for reporting peiod, second is totals to date for the election cycle
            // Header row of 44 quoted column names.
            StartLine();
            AppendTextQuoted("Row ID");
            AppendTextQuoted("Report Row ID");
            AppendTextQuoted("Election Cycle Start Year");
            AppendTextQuoted("Summary Type Code");
            AppendTextQuoted("Begin Balance");
            AppendTextQuoted("Aggregated Contributions");
            AppendTextQuoted("Individual Contributions");
            AppendTextQuoted("Political Party Contributions");
            AppendTextQuoted("Other Committee Contributions");
            AppendTextQuoted("Loan Proceeds");
            AppendTextQuoted("Refunds to Committee");
            AppendTextQuoted("Interest");
            AppendTextQuoted("Not for Profit Org Contributions");
            AppendTextQuoted("Outside Sources of Income");
            AppendTextQuoted("Goods and Services Contributions");
            AppendTextQuoted("Receipts Total");
            AppendTextQuoted("Operating Expenditures");
            AppendTextQuoted("Contributions to Other Committees");
            AppendTextQuoted("Coordinated Party Expenditures");
            AppendTextQuoted("Loan Repayments");
            AppendTextQuoted("Refunds from Committee");
            AppendTextQuoted("InKind Contributions");
            AppendTextQuoted("Expenditures Total");
            AppendTextQuoted("End Balance");
            AppendTextQuoted("NonMonetary Gifts");
            AppendTextQuoted("Outstanding Loans");
            AppendTextQuoted("Debts Owed by Committee");
            AppendTextQuoted("Debts Owed to Committee");
            AppendTextQuoted("Account Transfers");
            AppendTextQuoted("Administrative Support");
            AppendTextQuoted("Forgiven Loans");
            AppendTextQuoted("Notices Sum");
            AppendTextQuoted("External ID");
            AppendTextQuoted("External Status");
            AppendTextQuoted("Individual Contributions Total");
            AppendTextQuoted("Contributions Total");
            AppendTextQuoted("Interest Paid");
            AppendTextQuoted("Current Page");
            AppendTextQuoted("Comment");
            AppendTextQuoted("Total Number of Qualifying Contributions");
            AppendTextQuoted("Contributions to be Refunded");
            AppendTextQuoted("Aggregated Non-Media Expenditure");
            AppendTextQuoted("Legal Expense Fund - Other Sources");
            AppendTextQuoted("Exempt Sales");
            FlushLine();
            int intElecCycleID = ctlElectionCycle.GetId();
            int intElecCycleStartYear;
            DateTime dtCycleStart;
            DateTime dtCycleEnd;
            string str = context.global.FindElectionDates(intElecCycleID, out dtCycleStart, out dtCycleEnd);
            // When FindElectionDates returns an empty string, the start year is written as 0.
            // Otherwise it is the year of the cycle start date.
            if (str == "") intElecCycleStartYear = 0; else intElecCycleStartYear = dtCycleStart.Year;
            // A progress form with two steps. Either cancel check returns before its detail line
            // is written.
            frmProgressxx.Reset(2);
            frmProgressxx.SetText("Processing Summary Section. Reporting Period Calculations.");
            frmProgressxx.Step();
            if (frmProgressxx.Cancel) return;
            ActionGenerate_Summary_Detail_RptPeriod(intElecCycleStartYear);
            frmProgressxx.SetText("Processing Summary Section. Election Cycle To Date Calculations.");
            frmProgressxx.Step();
            if (frmProgressxx.Cancel) return;
            // GenerateSummaryCycleValues runs between the two lines, after the period line is
            // written and before the cycle line.
            GenerateSummaryCycleValues();
            ActionGenerate_Summary_Detail_ElectionCycle(intElecCycleStartYear);
            WriteCategoryEnd();
        }

        /// <summary>
        /// Writes the election-cycle summary line, with row ID "EC-" plus the report row ID, from
        /// the cycle totals held in fields. It also stores the receipt, expenditure,
        /// ending-balance, qualifying-count and non-media results back into fields.
        /// </summary>
        private void ActionGenerate_Summary_Detail_ElectionCycle(int intYear)
        {
            decimal decAmt;
            decAmt = 0.0m;
            string strRowID;
            string strRptRowID;
            int intFilerPage = 0;
            strRowID = "EC-" + strReportRowID; ;
            strRptRowID = @"(Summary EC)";
            StartLine();
            AppendTextQuoted(strRowID, 50, false, "Summary - Row ID Transfers (" + strRptRowID + ")");
            AppendTextQuoted(strReportRowID, 50, false, "Summary - Report Row ID Transfers (" + strRptRowID + ")");
            AppendInteger(intYear);
            AppendTextQuoted(strSummaryType_ElectionCycle, 2, false, "Summary - Summary Type Code (" + strRptRowID + ")");
            AppendDecimal(ctlCycleBeginningBalance.Data, 2);
            AppendDecimal(0.0m, 2);
            AppendDecimal(decSumCtrFromIndividualCycle, 2);
            AppendDecimal(decSumCtrFromPoliticalPartyCycle, 2);
            AppendDecimal(decSumCtrFromOtherCommitteeCycle, 2);
            AppendDecimal(decSumLoanProceedsCycle, 2);
            AppendDecimal(decSumRefundsToCommitteeCycle, 2);
            AppendDecimal(decSumInterestEarnedCycle, 2);
            AppendDecimal(decSumCtrFromNotForProfitCycle, 2);
            // Other receipts are folded into outside sources. The field keeps the combined value
            // afterwards, and the receipts total below uses it.
            decSumCtrFromOutsideCycle += decSumReceiptOtherCycle;
            AppendDecimal(decSumCtrFromOutsideCycle, 2);
            AppendDecimal(0.0m, 2);
            // The receipts total is the sum of the eight receipt categories written just above.
            // The aggregated and goods-and-services columns are written as zero and are not part
            // of it.
            decSumReceiptTotalCycle =
                      decSumCtrFromIndividualCycle
                    + decSumCtrFromPoliticalPartyCycle
                    + decSumCtrFromOtherCommitteeCycle
                    + decSumLoanProceedsCycle
                    + decSumRefundsToCommitteeCycle
                    + decSumInterestEarnedCycle
                    + decSumCtrFromNotForProfitCycle
                    + decSumCtrFromOutsideCycle
                ;
            AppendDecimal(decSumReceiptTotalCycle, 2);
            AppendDecimal(decSumExpOperatingAmountCycle, 2);
            AppendDecimal(decSumExpOtherCommitteesCycle, 2);
            AppendDecimal(decSumExpCoordinatedPartyCycle, 2);
            AppendDecimal(decSumLoanPaymentsCycle, 2);
            AppendDecimal(decSumCtrRefundedCycle, 2);
            AppendDecimal(decSumCtrInKindAmountCycle, 2);
            // The expenditure total adds up operating, other-committee, coordinated-party,
            // loan-payment, refunded-contribution and in-kind expenditure sums. For a 48-hour
            // report the refunded-contribution term is replaced by zero.
            if (!is48HourReport)
            {
                decTotalExpCycle =
                        decSumExpOperatingAmountCycle
                        + decSumExpOtherCommitteesCycle
                        + decSumExpCoordinatedPartyCycle
                        + decSumLoanPaymentsCycle
                        + decSumCtrRefundedCycle
                        + decSumExpInKindAmountCycle
                        ;
            }
            else
            {
                //Not for 48 Hour Reports.
                decTotalExpCycle =
                        decSumExpOperatingAmountCycle
                        + decSumExpOtherCommitteesCycle
                        + decSumExpCoordinatedPartyCycle
                        + decSumLoanPaymentsCycle
                        + 0.0m
                        + decSumExpInKindAmountCycle
                        ;
            }
            AppendDecimal(decTotalExpCycle, 2);
            // Ending balance is the beginning balance plus receipts minus expenditures. For
            // example, 1000 + 500 - 300 gives 1200.
            decTotalAccountEndingBalanceCycle = ctlCycleBeginningBalance.Data + decSumReceiptTotalCycle - decTotalExpCycle;
            AppendDecimal(decTotalAccountEndingBalanceCycle, 2);
            AppendDecimal(decSumExpInKindAmountCycle, 2);
            // The outstanding loan balance is the same end-of-period figure that the period line
            // writes.
            AppendDecimal(decSumLoanBalanceAtPeriodEnd, 2);
            AppendDecimal(decSumInvOwedCycle, 2);
            AppendDecimal(decSumDebtOwedToCmmtPeriod, 2);
            AppendDecimal(decSumAccountTransferCycle, 2);
            AppendDecimal(0.0m, 2);
            AppendDecimal(decSumForgivenLoanAmountCycle, 2);
            AppendDecimal(decSumCtr48HourNoticeCycle, 2);
            // External ID and External Status are written as two empty unquoted fields.
            AppendText("");
            AppendText("");
            // Individual Contributions Total repeats the individual contributions sum.
            decAmt = decSumCtrFromIndividualCycle;
            AppendDecimal(decAmt, 2);
            AppendDecimal(decSumCtrAllCycle, 2);
            // Interest Paid combines interest paid and bank charges. For example, 40 + 10 gives
            // 50.
            AppendDecimal(decSumInterestPaidCycle + decSumBankChargesCycle, 2);
            AppendInteger(intFilerPage);
            AppendText("");
            // The qualifying-contribution count is the row count of
            // sqlContributionForReportSummary, and it is also kept in intTotalQualifyCtrCycle.
            intTotalQualifyCtrCycle = sqlContributionForReportSummary.dtable.Rows.Count;
            AppendInteger(intTotalQualifyCtrCycle);
            AppendDecimal(decSumCtrToBeRefundedCycle, 2);
            // Non-media expenditure is the expenditure total minus media expenditure. For example,
            // 300 - 120 gives 180.
            decSumExpNonMediaCycle = decTotalExpCycle - decSumExpMediaCycle;
            AppendDecimal(decSumExpNonMediaCycle, 2);
            // Legal Expense Fund - Other Sources and Exempt Sales are always written as zero.
            AppendDecimal(0.0m, 2);
            AppendDecimal(0.0m, 2);
            FlushLine();
        }
        /// <summary>
        /// Writes the reporting-period summary line, with row ID "RP-" plus the report row ID. It
        /// uses the period totals, including those added up while the receipt and transfer sections
        /// were generated.
        /// </summary>
        private void ActionGenerate_Summary_Detail_RptPeriod(int intYear)
        {
            decimal decAmt;
            decAmt = 0.0m;
            string strRowID;
            string strRptRowID;
            int intFilerPage = 0;
            strRowID = "RP-" + strReportRowID; ;
            strRptRowID = @"(Summary RP)";
            StartLine();
            AppendTextQuoted(strRowID, 50, false, "Summary - Row ID Transfers (" + strRptRowID + ")");
            AppendTextQuoted(strReportRowID, 50, false, "Summary - Report Row ID Transfers (" + strRptRowID + ")");
            AppendInteger(intYear);
            AppendTextQuoted(strSummaryType_ReportingPeriod, 2, false, "Summary - Summary Type Code (" + strRptRowID + ")");
            AppendDecimal(decTotalAccountBeginBalancePeriod, 2);
            AppendDecimal(0.0m, 2);
            AppendDecimal(decSumCtrFromIndividualPeriod, 2);
            AppendDecimal(decSumCtrFromPoliticalPartyPeriod, 2);
            AppendDecimal(decSumCtrFromOtherCommitteePeriod, 2);
            AppendDecimal(decSumLoanProceedsPeriod, 2);
            AppendDecimal(decSumRefundsToCommitteePeriod, 2);
            AppendDecimal(decSumInterestEarnedPeriod, 2);
            AppendDecimal(decSumCtrFromNotForProfitPeriod, 2);
            AppendDecimal(decSumCtrFromOutsidePeriod, 2);
            AppendDecimal(0.0m, 2);
            // The full receipts total, from the same eight categories as the cycle line; it feeds
            // the ending balance below.
            decTotalReceiptsPeriod =
                      decSumCtrFromIndividualPeriod
                    + decSumCtrFromPoliticalPartyPeriod
                    + decSumCtrFromOtherCommitteePeriod
                    + decSumLoanProceedsPeriod
                    + decSumRefundsToCommitteePeriod
                    + decSumInterestEarnedPeriod
                    + decSumCtrFromNotForProfitPeriod
                    + decSumCtrFromOutsidePeriod
                ;
            AppendDecimal(decTotalReceiptsPeriod, 2);
            AppendDecimal(decSumExpOperatingAmountPeriod, 2);
            AppendDecimal(decSumExpOtherCommitteesPeriod, 2);
            AppendDecimal(decSumExpCoordinatedPartyPeriod, 2);
            AppendDecimal(decSumLoanPaymentsPeriod, 2);
            // Refunds from Committee is decContributionRefunds, and the non-48-hour expenditure
            // total uses that same value.
            AppendDecimal(decContributionRefunds, 2);
            AppendDecimal(decSumCtrInKindAmountPeriod, 2);
            if (!is48HourReport)
            {
                decTotalExpPeriod =
                          decSumExpOperatingAmountPeriod
                        + decSumExpOtherCommitteesPeriod
                        + decSumExpCoordinatedPartyPeriod
                        + decSumLoanPaymentsPeriod
                        + decContributionRefunds
                        + decSumExpInKindAmountPeriod;
            }
            else
            {
                //Not for 48 Hour Reports.
                decTotalExpPeriod =
                          decSumExpOperatingAmountPeriod
                        + decSumExpOtherCommitteesPeriod
                        + decSumExpCoordinatedPartyPeriod
                        + decSumLoanPaymentsPeriod
                        + 0.0m
                        + decSumExpInKindAmountPeriod;
            }
            AppendDecimal(decTotalExpPeriod, 2);
            // Ending balance is the period beginning balance plus receipts minus expenditures.
            decTotalAccountEndingBalancePeriod = decTotalAccountBeginBalancePeriod + decTotalReceiptsPeriod - decTotalExpPeriod;
            AppendDecimal(decTotalAccountEndingBalancePeriod, 2);
            AppendDecimal(decSumExpInKindAmountPeriod, 2);
            AppendDecimal(decSumLoanBalanceAtPeriodEnd, 2);
            AppendDecimal(decSumInvOwedPeriod, 2);
            AppendDecimal(decSumDebtOwedToCmmtPeriod, 2);
            AppendDecimal(decSumAccountTransferPeriod, 2);
            AppendDecimal(0.0m, 2);
            AppendDecimal(decSumForgivenLoanAmountPeriod, 2);
            // For reports other than 48-hour reports the notice sum is zeroed before it is
            // written. A 48-hour report keeps whatever the transfer detail added to it.
            if (!is48HourReport) decSumCtr48HourNoticePeriod = 0.0m;
            AppendDecimal(decSumCtr48HourNoticePeriod, 2);
            AppendText("");
            AppendText("");
            decAmt = decSumCtrFromIndividualPeriod;
            AppendDecimal(decAmt, 2);
            // decTotalReceiptsPeriod is reused for the Contributions Total column. It now holds
            // only the five contribution sums, leaving out loans, refunds and interest, and the
            // field keeps this smaller value after the method returns.
            decTotalReceiptsPeriod = decSumCtrFromIndividualPeriod
                     + decSumCtrFromPoliticalPartyPeriod
                     + decSumCtrFromOtherCommitteePeriod
                     + decSumCtrFromOutsidePeriod
                     + decSumCtrFromNotForProfitPeriod
                ;
            AppendDecimal(decTotalReceiptsPeriod, 2);
            AppendDecimal(decSumInterestPaidPeriod + decSumBankChargesPeriod, 2);
            AppendInteger(intFilerPage);
            AppendTextQuoted("");
            // The qualifying count is the current row count of the contribution view. After
            // ActionGenerate_Receipt has set its filter, this counts only contributions at or
            // above the itemization threshold.
            AppendInteger(sqldisclosurecontributionxx.dataview.Count);
            AppendDecimal(decSumCtrToBeRefundedPeriod, 2);
            AppendDecimal(decSumExpNonMediaPeriod, 2);
            AppendDecimal(0.0m, 2);
            AppendDecimal(0.0m, 2);
            FlushLine();
        }

        /// <summary>
        /// Writes the account-transfer section. For a 48-hour report nothing at all is written, not
        /// even the category. Otherwise, only transfers at or above the itemization threshold are
        /// counted and listed.
        /// </summary>
        public void ActionGenerate_Transfer()
        {
            char chrAmendCode;
            int i, intCount;
            int intCountPos = 0;
            string str;
            TrlCore_SqlTable_AccountTransfer sqlaccounttransfer = this.sqlaccounttransfer;
            // The view must exist before its RowFilter can be set.
            sqlaccounttransfer.EnsureViewPresent();
            str = ExtCore_SqlTable.StringFromRelation(context, sqlaccounttransfer.Amount.SqlGridColName, ">=", sqldisclosurespec.ContributionItemizationTh.Data);
            sqlaccounttransfer.dataview.RowFilter = str;
            if (is48HourReport)
            {
                intCount = 0;
            }
            else
            {
                intCount = sqlaccounttransfer.dataview.Count;
                WriteCategoryBegin(strSection__10_Transfer, intCount);
                if (ctlAmendNcReport.Checked)
                {
                    // Same backward search for '[' as in the receipt section, so that the count
                    // can be patched once the amendment lines are known.
                    intCountPos = sbContent.Length - 1;
                    chrAmendCode = sbContent[intCountPos];
                    do
                    {
                        intCountPos -= 1;
                        chrAmendCode = sbContent[intCountPos];
                    } while (chrAmendCode != '[');

                    intAmendmentSectionCount = 0; // Counter to change count in xml header
                }
                StartLine();
                AppendTextQuoted("Row ID");
                AppendTextQuoted("Report Row ID");
                AppendTextQuoted("Account Code Transferred From");
                AppendTextQuoted("Account Code Transferred To");
                // The date column's header text comes from strFieldType_Date, not from a literal.
                AppendTextQuoted(strFieldType_Date);
                AppendTextQuoted("Amount");
                AppendTextQuoted("Comment");
                AppendTextQuoted("Amendment Row ID");
                AppendTextQuoted("Amendment Code");
                AppendTextQuoted("External ID");
                AppendTextQuoted("External Status");
                AppendTextQuoted("Current Page");
                FlushLine();

                // Rows are read through the filtered view, so each one matches the count written
                // above.
                for (i = 0; i < sqlaccounttransfer.dataview.Count; i++)
                {
                    sqlaccounttransfer.GetDataThruView(i);
                    ActionGenerate_Transfer_Detail(sqlaccounttransfer);
                }
                WriteCategoryEnd();
                // Deletions are written after the category end, and the count is patched only
                // after they have been written.
                if (ctlAmendNcReport.Checked)
                {
                    ActionGenerate_Amend_Delete(strSection__10_Transfer);
                    sbContent.Replace(intCount.ToString(), intAmendmentSectionCount.ToString(), intCountPos, 20);
                }
                if (flgErrWarnMsgMade) AddErrWarnMsg("", false);
            }
        }

        /// <summary>
        /// Builds one transfer line. In amend mode it compares the line with the same row in the
        /// prior report. An unchanged line is cleared; a new line, or one deleted before, is marked
        /// "A"; a changed line writes the prior line marked "D" and then the new line marked "A".
        /// </summary>
        public void ActionGenerate_Transfer_Detail(TrlCore_SqlTable_AccountTransfer sqlaccounttransfer)
        {
            bool blnFoundRowMatch = false;
            bool blnDelMatch = false;
            char chrChangeCode = '.';
            int intLineDataPos = 0;
            int intTotalFieldLen = 0;
            int intFieldLen = 0;
            int intTransLen = 0;
            int intFieldTotalLen = 0;

            string strRowID;
            string strRcpRowID;
            string strCode;
            string strRptLevelAmendCode = "";
            string strRptLevelPriorReport = "";
            string strNewAmendmentCode = "";

            string strRcptMatch = "";
            string strCurRct = "";
            string strPriorRct = "";

            strRowID = GenerateRowID(strIDPrefix_Account_Transfer, sqlaccounttransfer.AccountTransferId.Data);
            strRcpRowID = "(Account Transfer ID + " + sqlaccounttransfer.AccountTransferId.Data.ToString() + ")";
            StartLine();
            AppendTextQuoted(strRowID, 50, false, "Transfers - Row ID Transfers (" + strRcpRowID + ")");
            AppendTextQuoted(strReportRowID, 50, false, "Transfers - Report Row ID Transfers (" + strRcpRowID + ")");
            // The from and to account codes are built from the payment and deposit account IDs
            // together with each account's bank name.
            strCode = GenerateRowCode(strIDPrefix_Account, sqlaccounttransfer.PaymentAccountId.Data, sqlaccounttransfer.sqlaccountPayment.BankName.Text);
            AppendTextQuoted(strCode, 20, false, "Transfers - Account Code Transferred from (" + strRcpRowID + ")");
            strCode = GenerateRowCode(strIDPrefix_Account, sqlaccounttransfer.DepositAccountId.Data, sqlaccounttransfer.sqlaccountDeposit.BankName.Text);
            AppendTextQuoted(strCode, 20, false, "Transfers - Account Code Transferred to (" + strRcpRowID + ")");
            AppendDate(sqlaccounttransfer.Date.Data, true);
            AppendDecimal(sqlaccounttransfer.Amount.Data, 2);
            // This period sum is what the summary writes under Account Transfers.
            decSumAccountTransferPeriod += sqlaccounttransfer.Amount.Data;
            if (is48HourReport) decSumCtr48HourNoticePeriod += sqlaccounttransfer.Amount.Data;
            else
            {
                decSumCtr48HourNoticePeriod += 0.0m;
            }
            AppendTextQuoted(sqlaccounttransfer.Memo.Text);
            AppendTextQuoted("");
            // Records the line length right after the Amendment Row ID field. The later inserts at
            // +2 and -1 are offsets from this position, for the amendment code and the row ID.
            intLineDataPos = sbLine.Length;
            AppendTextQuoted("");
            AppendTextQuoted("");
            AppendTextQuoted("");
            // intFieldLen is still 0 here, so Current Page is always written as 0.
            AppendInteger(intFieldLen);
            if (ctlAmendNcReport.Checked)
            {
                listAmendmentRowIDs.AddIfNeeded(strRowID);
                // Fetches the prior report's line for this row ID; a null or empty result means
                // the row had no prior line.
                strRptLevelPriorReport = FindLineInPriorReport(strRowID, "", out blnFoundRowMatch, out blnDelMatch);
                strCurRct = sbLine.ToString();
                strPriorRct = "";
                if (strRptLevelPriorReport == "" || strRptLevelPriorReport == null) strPriorRct = "";
                else
                {
                    // The prior line is stripped of its amendment fields, so it can be compared
                    // with a new line that has none yet.
                    strPriorRct = RemoveAnyAmendmentData(strSection__10_Transfer, strRptLevelPriorReport);

                    // Finds a cut point by stepping one character past each of two field ends
                    // found by FindEndOfField. The part after the cut point is what gets compared.
                    // If either search returns 1 or less, the cut point is 0 and the whole line is
                    // compared.
                    intTransLen = FindEndOfField(strRptLevelPriorReport, strFieldType_String, 3);
                    if (intTransLen > 1)
                    {
                        intTransLen += 1;
                        intFieldTotalLen = FindEndOfField(strPriorRct, strFieldType_String, intTransLen);
                        if (intFieldTotalLen > 1) intFieldTotalLen += 1;
                        else intFieldTotalLen = 0;
                    }
                    else intFieldTotalLen = 0;

                    strRcptMatch = strPriorRct.Substring(intFieldTotalLen);
                }
            }

            // All amendment marking is skipped when the prior-line lookup returned null.
            if (ctlAmendNcReport.Checked && (strRptLevelPriorReport != null))
            {
                if (strRcptMatch != "")
                {
                    intTotalFieldLen = FindAmendCodeInTransferLine(strPriorRct);
                }

                // chrChangeCode stays '.' unless an amendment-code position was found, in which
                // case it is the prior line's code character.
                if (intTotalFieldLen > 0) chrChangeCode = strRptLevelPriorReport[intTotalFieldLen];
                // With no prior line, or a prior line marked 'D', the transfer counts as newly
                // added: code "A" plus its own row ID, and one amendment line.
                if ((strPriorRct == "") || (chrChangeCode == 'D'))
                {
                    strRptLevelAmendCode = "A";
                    strNewAmendmentCode = strRowID;
                    // The insert at the higher index comes first, so the lower insert does not
                    // shift its position.
                    sbLine.Insert(intLineDataPos + 2, strRptLevelAmendCode);
                    sbLine.Insert(intLineDataPos - 1, strNewAmendmentCode);
                    intAmendmentSectionCount += 1;
                }
                else
                {
                    // The current line is cut the same way as the prior line, so the two compare
                    // from the same field.
                    intTransLen = FindEndOfField(strCurRct, strFieldType_String, 3);
                    if (intTransLen > 1)
                    {
                        intTransLen += 1;
                        intFieldTotalLen = FindEndOfField(strCurRct, strFieldType_String, intTransLen);
                        if (intFieldTotalLen > 1) intFieldTotalLen += 1;
                        else intFieldTotalLen = 0;
                    }
                    else intFieldTotalLen = 0;

                    strCurRct = strCurRct.Substring(intFieldTotalLen);
                    if (strCurRct.Equals(strRcptMatch))
                    {
                        // An unchanged transfer has its line cleared before FlushLine and adds
                        // nothing to the amendment count.
                        sbLine.Clear();
                    }
                    else
                    {
                        // A changed transfer writes two lines: the prior line marked "D" with the
                        // row ID, sent straight to the content, then the new line marked "A". The
                        // amendment count goes up by 2.
                        strNewAmendmentCode = "D";
                        strRcpRowID = strRowID;
                        intTransLen = FindAmendCodeInTransferLine(strPriorRct);

                        // Inserts happen only when the code position is past 1 and inside the
                        // prior report line. The "D" goes in first at the higher index, and the
                        // row ID goes 3 characters before it.
                        if (intTransLen > 1 && intTransLen < strRptLevelPriorReport.Length)
                        {
                            strPriorRct = strPriorRct.Insert(intTransLen, strNewAmendmentCode);
                            strPriorRct = strPriorRct.Insert(intTransLen - 3, strRcpRowID);
                        }

                        AppendLineToContent(strPriorRct);
                        strRptLevelAmendCode = "A";
                        strRcpRowID = strRowID;
                        sbLine.Insert(intLineDataPos + 2, strRptLevelAmendCode);
                        sbLine.Insert(intLineDataPos - 1, strRcpRowID);
                        intAmendmentSectionCount += 2;
                    }
                }
            }
            FlushLine();
        }

        /// <summary>
        /// Hands the report folder path to the shell, which opens it.
        /// </summary>
        public void ActionOpenFolderLocation(object sender, LinkLabelLinkClickedEventArgs evLinkArgs)
        {
            string strPath = strReportPath;
            Process.Start(strPath);
        }

        /// <summary>
        /// Opens a fixed knowledge-base web page in the default browser.
        /// </summary>
        public override void ActionOpenKB57(object sender, LinkLabelLinkClickedEventArgs evLinkArgs)
        {
            String url = "https://www.kb-vendor.example/kb/?action=view&kb=57&cat=3";
            Process.Start(url);
        }

        /// <summary>
        /// Opens the default mail client with a fixed mailto address.
        /// </summary>
        public void ActionOpenNcSboeLogin(object sender, LinkLabelLinkClickedEventArgs evLinkArgs)
        {
            String url = "mailto:Campaign.Reporting@ncbe.gov";
            Process.Start(url);
        }

        /// <summary>
        /// Empty override, so clicking this link does nothing in this class.
        /// </summary>
        public override void ActionOpenSOSLogin(object sender, LinkLabelLinkClickedEventArgs evLinkArgs)
        {
        }

        /// <summary>
        /// Adds up the beginning balances of all accounts not flagged as credit cards, and returns
        /// 0 when there are none. For example, accounts of 500 and 200 plus a credit card at 300
        /// give 700.
        /// </summary>
        public decimal CalculateTotalStartingBalance()
        {
            decimal decTotalStartBalance = 0.0m;
            if (dictionaryAccountBalance.Count == 0) return decTotalStartBalance;
            decTotalStartBalance = 0.00m;
            TrlDesk_Disclosure_NC_AccountBalance accountBalance;
            foreach (KeyValuePair<int, TrlDesk_Disclosure_NC_AccountBalance> item in dictionaryAccountBalance)
            {
                accountBalance = item.Value;
                if (!accountBalance.flgCreditCard) decTotalStartBalance += accountBalance.ctlBeginningBalance.Data;
            }
            return decTotalStartBalance;
        }

        /// <summary>
        /// Appends an ID to a comma-separated list. For example, "" and 5 give "5", and "5" and 7
        /// give "5, 7". str1 must not be null.
        /// </summary>
        private string ChainIDsForIn(string str1, int intId)
        {
            string strSep = "";
            if (str1.Length > 0)
            {
                strSep = ", ";
            }
            return str1 + strSep + intId.ToString();
        }

        /// <summary>
        /// Counts officer records. It starts at 1, then adds one for each of the assistant
        /// treasurer, treasurer and custodian IDs that is non-null and positive. The candidate is
        /// counted the same way, but only in one ApplMode. For example, with a treasurer and an
        /// assistant treasurer set, the result is 3.
        /// </summary>
        int CountNumberOfficerRecords()
        {
            int intNum = 0;
            intNum += 1;
            if (context.global.ApplMode == 43957 && !sqlcommittee.CandidateContactId.NullValue && sqlcommittee.CandidateContactId.Data > 0) intNum += 1;
            if (!sqlcommittee.AsstTreasurerContactId.NullValue && sqlcommittee.AsstTreasurerContactId.Data > 0) intNum += 1;
            if (!sqlcommittee.TreasurerContactId.NullValue && sqlcommittee.TreasurerContactId.Data > 0) intNum += 1;
            if (!sqlcommittee.CustodianofRecordsVoterId.NullValue && sqlcommittee.CustodianofRecordsVoterId.Data > 0) intNum += 1;
            return intNum;
        }
    }
}
