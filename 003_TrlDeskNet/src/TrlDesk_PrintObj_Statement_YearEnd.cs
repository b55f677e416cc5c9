/*
 * Prints a year-end table of monthly money flows for a date range onto a print element, one
 * section per call as chosen by bodyStyle. The header writes the period and a row of ten 80-wide
 * captions. Each body2 call adds one row from the per-month fields, and body3 closes the table
 * with a repeated caption row and the totals for the year. Print reads only the public fields, so
 * the caller sets month and the monthly amounts before each body2 call, and year and the total
 * fields before body3.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_Statement_YearEnd : ExtDesk_i_PrintIprintable
    {
        public TrlCore.TrlCore_Context context { get; set; }

        public bool newHeader;
        public decimal contributions;
        public decimal contributionsTtl;
        public decimal ctrRefunds;
        public decimal ctrRefundsTtl;
        public decimal decInvoiceTotal;
        public decimal decPaymentTotal;
        public decimal expenditures;
        public decimal expendituresTtl;
        public decimal expRefunds;
        public decimal expRefundsTtl;
        public decimal lnPayments;
        public decimal lnPaymentsTtl;
        public decimal loans;
        public decimal loansTtl;
        public decimal Receipts;
        public decimal ReceiptsTtl;
        public decimal TransfersIn;
        public decimal TransfersInTtl;
        public decimal TransfersOut;
        public decimal TransfersOutTtl;
        public ExtDesk_i_Draw_3DBarChart Barchart;
        public ArrayList ArrayChart;
        public Bitmap ChartBmp;
        public DateTime dtBegin;
        public DateTime dtEnd;
        public string bodyStyle;
        public string Company;
        public string CompanyName;
        public string Date;
        public string ExpenseCategory;
        public string month;
        public string year;
        private string[] rptYear = { "", "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };

        public TrlDesk_PrintObj_Statement_YearEnd(TrlCore.TrlCore_Context context)
        {
            this.context = context;
        }
        public void Print(ExtDesk_i_PrintElement printelement)
        {

            // Exact, case-sensitive match, so a null or unlisted style adds nothing to the page.
            switch (bodyStyle)
            {

            case "header":
                    // The dates use the current culture's short date pattern.
                    printelement.AddText("Year End Totals - " + dtBegin.ToString("d") + " to " + dtEnd.ToString("d"));
                    printelement.AddHorizontalRule();
                    // Ten captions of 80 each make an 800-wide row. body2 and body3 use the same
                    // widths in the same order, so each amount sits under its caption.
                    printelement.AddColumnText("Date", 80);
                    printelement.AddColumnText("Ctr Rcvd", 80);
                    printelement.AddColumnText("Ctr Refunds", 80);
                    printelement.AddColumnText("Expenditures", 80);
                    printelement.AddColumnText("Exp Refunds", 80);
                    printelement.AddColumnText("Loans Rcvd", 80);
                    printelement.AddColumnText("Loan Pymts", 80);
                    printelement.AddColumnText("Other Rcpts", 80);
                    printelement.AddColumnText("Tranfers In", 80);
                    printelement.AddColumnText("Tranfers Out", 80);
                    printelement.AddColumnNewRow();
                    break;

                case "body":
                    break;

                case "body2":
                    // The break comes before the cells rather than after them. Each month row
                    // therefore starts after the header's or the previous month's cells, and body3
                    // opens with its own break after the last month.
                    printelement.AddColumnNewRow();
                    // The first column holds the month text as the caller set it. The nine amounts
                    // follow in the header's caption order.
                    printelement.AddColumnText(month, 80);
                    printelement.AddColumnDecimal(contributions, 80);
                    printelement.AddColumnDecimal(ctrRefunds, 80);
                    printelement.AddColumnDecimal(expenditures, 80);
                    printelement.AddColumnDecimal(expRefunds, 80);
                    printelement.AddColumnDecimal(loans, 80);
                    printelement.AddColumnDecimal(lnPayments, 80);
                    printelement.AddColumnDecimal(Receipts, 80);
                    printelement.AddColumnDecimal(TransfersIn, 80);
                    printelement.AddColumnDecimal(TransfersOut, 80);
                    break;

                case "body3":
                    printelement.AddColumnNewRow();
                    printelement.AddHorizontalRule();
                    // Repeats the captions under a rule, with "Totals:" in the date column, so the
                    // totals row is labelled even far from the header.
                    printelement.AddColumnText("Totals:", 80);
                    printelement.AddColumnText("Ctr Rcvd", 80);
                    printelement.AddColumnText("Ctr Refunds", 80);
                    printelement.AddColumnText("Expenditures", 80);
                    printelement.AddColumnText("Exp Refunds", 80);
                    printelement.AddColumnText("Loans Rcvd", 80);
                    printelement.AddColumnText("Loan Pymts", 80);
                    printelement.AddColumnText("Other Rcpts", 80);
                    printelement.AddColumnText("Tranfers In", 80);
                    printelement.AddColumnText("Tranfers Out", 80);
                    printelement.AddColumnNewRow();
                    // The year text fills the date column, followed by the nine totals in the same
                    // order as the monthly columns.
                    printelement.AddColumnText(year, 80);
                    printelement.AddColumnDecimal(contributionsTtl, 80);
                    printelement.AddColumnDecimal(ctrRefundsTtl, 80);
                    printelement.AddColumnDecimal(expendituresTtl, 80);
                    printelement.AddColumnDecimal(expRefundsTtl, 80);
                    printelement.AddColumnDecimal(loansTtl, 80);
                    printelement.AddColumnDecimal(lnPaymentsTtl, 80);
                    printelement.AddColumnDecimal(ReceiptsTtl, 80);
                    printelement.AddColumnDecimal(TransfersInTtl, 80);
                    printelement.AddColumnDecimal(TransfersOutTtl, 80);
                    printelement.AddColumnNewRow();
                    printelement.AddHorizontalRule();

                    break;
            }
        }

    }
}
