/*
 * Prints a cash statement for a date range onto a print element, one section per call as chosen by
 * bodyStyle. Before calling Print, the caller sets the period dates, the balances and the totals.
 * Print works out only the net cash contributions figure and prints every other amount as given.
 * The header shows the period, and body3 lays out beginning balance, sources and uses of cash, net
 * change and ending balance. The expensebreakdown styles print a category table as a heading, one
 * body4 row per category and a total footer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_Statement : ExtDesk_i_PrintIprintable
    {
        public TrlCore.TrlCore_Context context { get; set; }

        public bool newHeader;
        public decimal decBeginningBalance;
        public decimal decEndingBalance;
        public decimal contributions;
        public decimal contributionsTtl;
        public decimal contributionsInKindTtl;
        public decimal contributionsTransferInTtl;
        public decimal contributionsPartnerTtl;
        public decimal ctrRefunds;
        public decimal ctrRefundsTtl;
        public decimal expenditures;
        public decimal expendituresTtl;
        public decimal expRefunds;
        public decimal expRefundsTtl;
        public decimal lnPayments;
        public decimal lnPaymentsTtl;
        public decimal loans;
        public decimal loansTtl;
        public decimal netcashfromoperations;
        public decimal Receipts;
        public decimal ReceiptsTtl;
        public decimal totalsourcesofcash;
        public decimal totalusesofcash;
        public decimal TransfersIn;
        public decimal TransfersInTtl;
        public decimal TransfersOut;
        public decimal TransfersOutTtl;
        public DateTime dtBegin;
        public DateTime dtEnd;
        public string bodyStyle;
        public string day;
        public string month;
        public string expenditureCategoryDescription;

        public TrlDesk_PrintObj_Statement(TrlCore.TrlCore_Context context)
        {
            this.context = context;
        }

        public void Print(ExtDesk_i_PrintElement printelement)
        {
            // Computed on every call, whatever the style, as the plain sum of the four
            // contribution totals. For example, 1000 from the list, 200 in-kind, 50 transfer-in
            // and 25 partner give 1275. Only body3 prints it.
            decimal decContributionsTotal = contributionsTtl + contributionsInKindTtl + contributionsTransferInTtl + contributionsPartnerTtl;

            // Matching is exact and case-sensitive, so a null or unknown style prints nothing.
            switch (bodyStyle)
            {
                case "header":
                    // ToString("d") uses the current culture's short date pattern, so the printed
                    // period follows the machine's regional settings.
                    printelement.AddText("Statement Period - " + dtBegin.ToString("d") + " to " + dtEnd.ToString("d"));
                    printelement.AddHorizontalRule();
                    break;

                // The whole summary in one call. Most labels are 300 wide with a 150-wide amount
                // beside them. The font is set again at the start of each block, so no block
                // relies on the font the block before it ended with.
                case "body3":
                    printelement.AddColumnNewRow();
                    printelement.Font(ExtDesk_Font.Arial_10pt_Bold);
                    printelement.AddColumnText("Beginning Cash Balance", 600);
                    printelement.Font(ExtDesk_Font.Arial_10pt_Bold);
                    printelement.AddColumnDecimal(decBeginningBalance, 150);
                    printelement.AddColumnNewRow(22);
                    printelement.Font(ExtDesk_Font.Arial_8pt_Regular);
                    // Explanatory note in the small font under the beginning balance; it carries
                    // no amount.
                    printelement.AddColumnText("  (calculated from contributions, expenses, loans, transfers in, and refunds)", 600);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnNewRow();

                    printelement.Font(ExtDesk_Font.Arial_10pt_Bold);
                    printelement.AddColumnText("  SOURCES OF CASH", 300);
                    printelement.AddColumnNewRow(22);

                    printelement.Font(ExtDesk_Font.Arial_10pt_Regular);
                    // The amount sits between the label and a 300-wide note in the small font, so
                    // this row is 750 wide in all.
                    printelement.AddColumnText("Contributions Received", 300);
                    printelement.AddColumnDecimal(contributionsTtl, 150);
                    printelement.Font(ExtDesk_Font.Arial_8pt_Regular);
                    printelement.AddColumnText("(as viewed from the contribution list)", 300);
                    printelement.AddColumnNewRow(22);
                    printelement.Font(ExtDesk_Font.Arial_10pt_Regular);
                    // The three deduction lines print their own totals with no arithmetic here.
                    // The net line below shows decContributionsTotal computed at the top of Print.
                    printelement.AddColumnText("  Less - In-Kind Contributions Received", 300);
                    printelement.AddColumnDecimal(contributionsInKindTtl, 150);
                    printelement.AddColumnNewRow(22);
                    printelement.AddColumnText("  Less - Transfer In Memo Items", 300);
                    printelement.AddColumnDecimal(contributionsTransferInTtl, 150);
                    printelement.AddColumnNewRow(22);
                    printelement.AddColumnText("  Less - Partner Memo Items", 300);
                    printelement.AddColumnDecimal(contributionsPartnerTtl, 150);
                    printelement.AddColumnNewRow(22);
                    printelement.Font(ExtDesk_Font.Arial_10pt_Regular);
                    printelement.AddColumnText("Cash Contributions - net", 300);
                    printelement.AddColumnDecimal(decContributionsTotal, 150);
                    printelement.AddColumnNewRow(22);
                    printelement.AddColumnNewRow();

                    // Each remaining source prints its total field as given.
                    printelement.AddColumnText("Expenditure Refunds", 300);
                    printelement.AddColumnDecimal(expRefundsTtl, 150);
                    printelement.AddColumnNewRow(22);
                    printelement.AddColumnText("Loans Received", 300);
                    printelement.AddColumnDecimal(loansTtl, 150);
                    printelement.AddColumnNewRow(22);
                    printelement.AddColumnText("Other Receipts", 300);
                    printelement.AddColumnDecimal(ReceiptsTtl, 150);
                    printelement.AddColumnNewRow(22);
                    printelement.AddColumnText("Transfers In", 300);
                    printelement.AddColumnDecimal(TransfersInTtl, 150);
                    printelement.AddColumnNewRow(22);
                    printelement.AddColumnNewRow(22);

                    printelement.Font(ExtDesk_Font.Arial_10pt_Bold);
                    // totalsourcesofcash is printed from its field, not added up from the rows
                    // above. The printed total matches those rows only if the caller built it from
                    // the same values. Its 400-wide label places the amount 100 units right of the
                    // 300-wide item amounts.
                    printelement.AddColumnText("  Total Sources of Cash", 400);
                    printelement.AddColumnDecimal(totalsourcesofcash, 150);
                    printelement.AddColumnNewRow(22);
                    printelement.AddColumnNewRow();

                    printelement.Font(ExtDesk_Font.Arial_10pt_Bold);
                    printelement.AddColumnText("  USES OF CASH", 300);
                    printelement.AddColumnNewRow(22);

                    printelement.Font(ExtDesk_Font.Arial_10pt_Regular);
                    // expendituresTtl is printed as supplied, so the figure reflects whatever
                    // netting the caller applied before Print. The same field feeds the expense
                    // breakdown footer.
                    printelement.AddColumnText("Expenditures", 300);
                    printelement.AddColumnDecimal(expendituresTtl, 150);
                    printelement.Font(ExtDesk_Font.Arial_8pt_Regular);
                    printelement.AddColumnText("(net of memo items)", 300);
                    printelement.AddColumnNewRow(22);

                    printelement.Font(ExtDesk_Font.Arial_10pt_Regular);
                    printelement.AddColumnText("Contribution Refunds", 300);
                    printelement.AddColumnDecimal(ctrRefundsTtl, 150);
                    printelement.AddColumnNewRow(22);
                    printelement.AddColumnText("Loan Payments", 300);
                    printelement.AddColumnDecimal(lnPaymentsTtl, 150);
                    printelement.AddColumnNewRow(22);
                    printelement.AddColumnText("Transfers Out", 300);
                    printelement.AddColumnDecimal(TransfersOutTtl, 150);
                    printelement.AddColumnNewRow(22);
                    printelement.AddColumnNewRow();

                    printelement.Font(ExtDesk_Font.Arial_10pt_Bold);
                    // Like the sources total, totalusesofcash comes straight from its field and is
                    // not summed from the uses rows above.
                    printelement.AddColumnText("  Total Uses of Cash", 400);
                    printelement.AddColumnDecimal(totalusesofcash, 150);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnNewRow();

                    printelement.Font(ExtDesk_Font.Arial_10pt_Bold);
                    // The net change and the ending balance are both supplied by the caller, and
                    // Print does not derive them. With sources of 1275 and uses of 800, the
                    // printed net is 475 only when the caller set it that way.
                    printelement.AddColumnText("  Net Cash Increase/-Decrease", 500);
                    printelement.AddColumnDecimal(netcashfromoperations, 150);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnNewRow();

                    printelement.Font(ExtDesk_Font.Arial_10pt_Bold);
                    // The ending balance uses the same 600-wide label as the beginning balance, so
                    // both amounts start at the same position.
                    printelement.AddColumnText("Calculated Ending Cash Balance", 600);
                    printelement.AddColumnDecimal(decEndingBalance, 150);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnNewRow();
                    printelement.AddColumnNewRow();
                    printelement.AddColumnNewRow();
                    break;

                // Heading for the category table. The caller then prints one body4 per category
                // and ends with expensebreakdownfooter, because each style adds only its own rows.
                case "expensebreakdown":
                    printelement.Font(ExtDesk_Font.Arial_10pt_Bold);
                    printelement.AddColumnText("Expenses by Category", 600);
                    printelement.AddColumnNewRow(22);
                    break;

                // One category row from expenditureCategoryDescription and expenditures, so the
                // caller reassigns both before each call.
                case "body4":
                    printelement.Font(ExtDesk_Font.Arial_10pt_Regular);
                    printelement.AddColumnText(expenditureCategoryDescription, 300);
                    printelement.AddColumnDecimal(expenditures, 150);
                    printelement.AddColumnNewRow(22);
                    break;

                // The footer repeats expendituresTtl, the same figure body3 shows. Unlike the
                // other table styles, it adds no row break after its amount.
                case "expensebreakdownfooter":
                    printelement.Font(ExtDesk_Font.Arial_10pt_Bold);
                    printelement.AddColumnText("  Total Expenditures", 400);
                    printelement.AddColumnDecimal(expendituresTtl, 150);
                    break;
            }
        }

    }
}
