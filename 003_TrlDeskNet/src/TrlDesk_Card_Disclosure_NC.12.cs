/*
 * Fills the summary tab of this disclosure card from totals already computed elsewhere, and
 * supplies the text helpers used when writing the CSV output. SetValues_TabPageSummary mostly
 * copies period and cycle sums into display boxes, computes the period receipts total itself, and
 * fixes several boxes at zero. Some boxes are copied from other boxes, so the order of assignments
 * matters. The writer helpers append to two shared StringBuilders: a line prefix goes into sbLine,
 * and category headers and end markers go into sbContent.
 */
using System.Data.SqlClient;
using System.Drawing.Imaging;               //ImageFormat
using System.Windows.Forms;                 //FolderBrowserDialog
using System.Threading.Tasks;               //Task
using System.Web;
using System.Net.Http;

namespace TrlDeskNet
{
    public partial class TrlDesk_Card_Disclosure_NC: TrlDesk_Card_Disclosure
    {
        public override void SetValues_TabPageSummary()
        {
            // The aggregated contribution boxes always show zero here; the same holds further down
            // for goods and services, admin support, legal expense fund and exempt sales.
            this.decboxAggregatedContributionsPeriod.Data = decimal.Zero;
            this.decboxAggregatedContributionsCycle.Data = decimal.Zero;
            this.decboxCtrFromIndividualPeriod.Data = decSumCtrFromIndividualPeriod;
            this.decboxCtrFromIndividualCycle.Data = decSumCtrFromIndividualCycle;
            this.decboxCtrFromPoliticalPartyPeriod.Data = decSumCtrFromPoliticalPartyPeriod;
            this.decboxCtrFromPoliticalPartyCycle.Data = decSumCtrFromPoliticalPartyCycle;
            this.decboxCtrFromOtherCommitteePeriod.Data = decSumCtrFromOtherCommitteePeriod;
            this.decboxCtrFromOtherCommitteeCycle.Data = decSumCtrFromOtherCommitteeCycle;
            this.decboxLoanProceedsPeriod.Data = decSumLoanProceedsPeriod;
            this.decboxLoanProceedsCycle.Data = decSumLoanProceedsCycle;
            this.decboxRefundsToCommitteePeriod.Data = decSumRefundsToCommitteePeriod;
            this.decboxRefundsToCommitteeCycle.Data = decSumRefundsToCommitteeCycle;
            this.decboxInterestEarnedPeriod.Data = decSumInterestEarnedPeriod;
            this.decboxInterestEarnedCycle.Data = decSumInterestEarnedCycle;
            this.decboxCtrFromNotForProfitPeriod.Data = decSumCtrFromNotForProfitPeriod;
            this.decboxCtrFromNotForProfitCycle.Data = decSumCtrFromNotForProfitCycle;
            this.decboxCtrFromOutsidePeriod.Data = decSumCtrFromOutsidePeriod;
            this.decboxCtrFromOutsideCycle.Data = decSumCtrFromOutsideCycle;
            this.decboxCtrGnSPeriod.Data = decimal.Zero;
            this.decboxCtrGnSCycle.Data = decimal.Zero;
            // The period receipts total is the sum of these eight category sums, for example 100
            // individual + 50 party and all else zero gives 150. In-kind contributions are not
            // part of it; they get their own box below. The cycle total is not summed here but
            // read from decSumReceiptTotalCycle.
            this.decTotalReceiptsPeriod = decSumCtrFromIndividualPeriod + decSumCtrFromPoliticalPartyPeriod + decSumCtrFromOtherCommitteePeriod
                + decSumLoanProceedsPeriod + decSumRefundsToCommitteePeriod + decSumInterestEarnedPeriod + decSumCtrFromNotForProfitPeriod + decSumCtrFromOutsidePeriod;
            this.decboxTotalReceiptsPeriod.Data = decTotalReceiptsPeriod;
            this.decboxTotalReceiptsCycle.Data = decSumReceiptTotalCycle;
            this.decboxOperatingExpPeriod.Data = decSumExpOperatingAmountPeriod;
            this.decboxOperatingExpCycle.Data = decSumExpOperatingAmountCycle;
            this.decboxExpOtherCommitteesPeriod.Data = decSumExpOtherCommitteesPeriod;
            this.decboxExpOtherCommitteesCycle.Data = decSumExpOtherCommitteesCycle;
            this.decboxExpCoordinatedPartyPeriod.Data = decSumExpCoordinatedPartyPeriod;
            this.decboxExpCoordinatedPartyCycle.Data = decSumExpCoordinatedPartyCycle;
            this.decboxLoanPaymentsPeriod.Data = decSumLoanPaymentsPeriod;
            this.decboxLoanPaymentsCycle.Data = decSumLoanPaymentsCycle;
            // The period refund box takes decContributionRefunds rather than a decSum field, while
            // the cycle box uses decSumCtrRefundedCycle.
            this.decboxCtrRefundedPeriod.Data = decContributionRefunds;
            this.decboxCtrRefundedCycle.Data = decSumCtrRefundedCycle;
            this.decboxExpInKindPeriod.Data = decSumExpInKindAmountPeriod;
            this.decboxExpInKindCycle.Data = decSumExpInKindAmountCycle;
            this.decboxTotalExpPeriod.Data = decTotalExpPeriod;
            this.decboxTotalExpCycle.Data = decTotalExpCycle;
            // Beginning balances come from the balance controls on the card, not from a computed
            // sum.
            this.decboxBeginBalancePeriod.Data = this.ctlPeriodBeginningBalance.Data;
            this.decboxBeginBalanceCycle.Data = this.ctlCycleBeginningBalance.Data;
            // These second receipt and expense boxes read the boxes filled above, so they must
            // stay after those assignments or they would show stale values.
            this.decboxTotalReceiptsPeriod2.Data = this.decboxTotalReceiptsPeriod.Data;
            this.decboxTotalReceiptsCycle2.Data = this.decboxTotalReceiptsCycle.Data;
            this.decboxTotalExpPeriod2.Data = this.decboxTotalExpPeriod.Data;
            this.decboxTotalExpCycle2.Data = this.decboxTotalExpCycle.Data;
            this.decboxEndBalancePeriod.Data = this.decTotalAccountEndingBalancePeriod;
            this.decboxEndBalanceCycle.Data = this.decTotalAccountEndingBalanceCycle;
            this.decboxCtrInKindAmountPeriod.Data = decSumCtrInKindAmountPeriod;
            this.decboxCtrInKindAmountCycle.Data = decSumCtrInKindAmountCycle;
            // Both the period and the cycle loan balance boxes are set from the same period-end
            // sum.
            this.decboxLoanBalancePeriod.Data = this.decSumLoanBalanceAtPeriodEnd;
            this.decboxLoanBalanceCycle.Data = this.decSumLoanBalanceAtPeriodEnd;
            this.decboxDebtsOwedByCommitteePeriod.Data = decSumInvOwedPeriod;
            this.decboxDebtsOwedByCommitteeCycle.Data = decSumInvOwedCycle;
            this.decboxDebtsOwedToCommitteePeriod.Data = decSumDebtOwedToCmmtPeriod;
            // The cycle box for debts owed to the committee takes the period sum, as the period
            // box does.
            this.decboxDebtsOwedToCommitteeCycle.Data = decSumDebtOwedToCmmtPeriod;
            this.decboxAccountTransfersPeriod.Data = decSumAccountTransferPeriod;
            this.decboxAccountTransfersCycle.Data = decSumAccountTransferCycle;
            this.decboxAdminSupportPeriod.Data = decimal.Zero;
            this.decboxAdminSupportCycle.Data = decimal.Zero;
            this.decboxForgivenLoansPeriod.Data = decSumForgivenLoanAmountPeriod;
            this.decboxForgivenLoansCycle.Data = decSumForgivenLoanAmountCycle;
            this.decboxNoticesSumPeriod.Data = decSumCtr48HourNoticePeriod;
            this.decboxNoticesSumCycle.Data = decSumCtr48HourNoticeCycle;
            this.decboxIndCtrTotalPeriod.Data = decSumCtrFromIndividualPeriod;
            this.decboxIndCtrTotalCycle.Data = decSumCtrFromIndividualCycle;
            // Reuses the total computed at the start of this method, so it must stay after that
            // assignment.
            this.decboxTotalCtrPeriod.Data = decTotalReceiptsPeriod;
            this.decboxTotalCtrCycle.Data = decSumCtrAllCycle;
            // Bank charges are added to interest paid, for example 12 interest + 3 charges shows
            // 15.
            this.decBoxInterestPaidPeriod.Data = decSumInterestPaidPeriod + decSumBankChargesPeriod;
            this.decBoxInterestPaidCycle.Data = decSumInterestPaidCycle + decSumBankChargesCycle;
            // The period count of qualifying contributions is the number of rows currently in the
            // contribution query's data view; the cycle count comes from a precomputed field.
            this.intboxTotalQualifyCtrPeriod.Data = this.sqldisclosurecontributionxx.dataview.Count;
            this.intboxTotalQualifyCtrCycle.Data = intTotalQualifyCtrCycle;
            this.decboxSumCtrToBeRefundedPeriod.Data = decSumCtrToBeRefundedPeriod;
            this.decboxSumCtrToBeRefundedCycle.Data = decSumCtrToBeRefundedCycle;
            this.decboxAggregatedNonMediaExpPeriod.Data = this.decSumExpNonMediaPeriod;
            this.decboxAggregatedNonMediaExpCycle.Data = this.decSumExpNonMediaCycle;
            this.decboxTotalLegalExpenseFundPeriod.Data = decimal.Zero;
            this.decboxTotalLegalExpenseFundCycle.Data = decimal.Zero;
            this.decboxTotalExemptSalesPeriod.Data = decimal.Zero;
            this.decboxTotalExemptSalesCycle.Data = decimal.Zero;
        }

        //Output csv Header

        public override void StartLine_AppendInitialText()
		{
            // Every output line begins with a tilde, which the end marker below also uses.
            this.sbLine.Append('~');
        }

        /// <summary>
        /// Writes a bare category name as its own line to the content buffer.
        /// </summary>
        public void WriteCategoryBegin(string strName)
        {
            this.sbContent.AppendLine(strName);
        }

        /// <summary>
        /// Writes the category name with its item count in brackets, for example "Contributions"
        /// with 3 gives "Contributions[3]".
        /// </summary>
        public void WriteCategoryBegin(string strName, int intCount)
        {
            this.sbContent.AppendLine(strName + "[" + intCount.ToString() + "]");
        }

        public void WriteCategoryEnd()
        {
            // Closes a category with a tilde-led END line followed by an empty line that separates
            // it from the next category.
            this.sbContent.AppendLine("~,END");
            this.sbContent.AppendLine("");
        }

    }
}
