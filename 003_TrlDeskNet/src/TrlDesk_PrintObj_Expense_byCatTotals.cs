/*
 * Prints expense totals per expense category for a date range, one part per Print call chosen by
 * bodyStyle. "header" writes a dated title and labels, each "body" call writes one category with
 * its invoice and payment totals, and "footer" writes report totals. For charts, "barchart" uses
 * the Barchart object while the pie styles use ArrayChart. The body and footer share
 * decInvoiceTotal and decPaymentTotal, so the caller sets them to report totals before the footer.
 */
using System;
using TrlCore;
using ExtDeskNet;
using System.Collections;
using System.Drawing; using System.Xml;
using System.Xml.Serialization;
namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_Expense_byCatTotals : ExtDesk_i_PrintIprintable
    {
        public TrlCore_Context context { get; set; }
        public bool newHeader = false;
        public decimal decInvoiceTotal = 0;
        public decimal decPaymentTotal = 0;
        /// <summary>
        /// Barchart is the only input for the "barchart" style. It has no initializer, so it is
        /// null until the caller assigns it.
        /// </summary>
        public ExtDesk_i_Draw_3DBarChart Barchart;
        public ArrayList ArrayChart = null;
        public System.Drawing.Bitmap ChartBmp = null;
        public DateTime DtBegin = DateTime.MinValue;
        public DateTime DtEnd = DateTime.MinValue;
        public string bodyStyle;
        public string Company;
        public string CompanyName;
        public string Date;
        public string ExpenseCategory;

        public TrlDesk_PrintObj_Expense_byCatTotals(TrlCore_Context context)
        {
            this.context = context;
        }
        public void Print(ExtDesk_i_PrintElement printelement)
        {

            // A null or unlisted style prints nothing.
            switch (bodyStyle)
            {
                case "header":
                    printelement.AddText("Expense Category Totals - " + DtBegin.ToString("d") + " to " + DtEnd.ToString("d"));
                    printelement.AddHorizontalRule();
                    printelement.AddColumnText("Expense Category", 300);
                    printelement.AddColumnText("Invoice Total", 120);
                    printelement.AddColumnText("Payment Total", 120);
                    break;
                case "body":
                 
                    // Each category begins a new column row below the header labels or the
                    // previous category.
                    printelement.AddColumnNewRow();

                    printelement.AddColumnText(ExpenseCategory, 300);
                    printelement.AddColumnDecimal(decInvoiceTotal, 120);
                    printelement.AddColumnDecimal(decPaymentTotal, 120);
                    break;
                case "footer":
                    // The footer adds a label row and a value row. The empty first column keeps
                    // both under the invoice and payment columns.
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("", 300);
                    printelement.AddColumnText("Total Invoices", 120);
                    printelement.AddColumnText("Total Payments", 120);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("", 300);
                    printelement.AddColumnDecimal(decInvoiceTotal, 120);
                    printelement.AddColumnDecimal(decPaymentTotal, 120);
                    break;
                case "barchart":
                    // This style calls AddBarChart2 with the Barchart object instead of passing
                    // ArrayChart.
                    printelement.AddBarChart2(Barchart);
                    break;
                case "piechart":
                    printelement.AddPieChart(ArrayChart);
                    break;
                case "piechart3d":
                    printelement.AddPieChart3D(ArrayChart);
                    break;

            }
        }
    }
}
