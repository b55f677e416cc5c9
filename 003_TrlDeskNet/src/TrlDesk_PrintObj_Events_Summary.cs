/*
 * Prints event totals for a date range, one part per Print call picked by bodyStyle. "header"
 * writes a dated title and column labels, each "body" call writes one event's contribution,
 * invoice and payment totals, and "footer" writes report totals. The chart styles pass ArrayChart
 * on to the print element. The body and footer read the same three decimal fields, so the caller
 * must replace the per-event values with report totals before printing the footer.
 */
using System;
using TrlCore;
using ExtDeskNet;
using System.Collections;
using System.Drawing; using System.Xml;
using System.Xml.Serialization;
namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_Events_Summary : ExtDesk_i_PrintIprintable
    {
        public TrlCore_Context context { get; set; }
        public bool newHeader = false;
        public decimal decContributionTotal = 0;
        public decimal decInvoiceTotal = 0;
        public decimal decPaymentTotal = 0;
        public ArrayList ArrayChart = null;
        public System.Drawing.Bitmap ChartBmp = null;
        public DateTime DtBegin = DateTime.MinValue;
        public DateTime DtEnd = DateTime.MinValue;
        public string bodyStyle;
        public string Company;
        public string CompanyName;
        public string Date;
        public string EventName;

        public TrlDesk_PrintObj_Events_Summary(TrlCore_Context context)
        {
            this.context = context;

        }
        public void Print(ExtDesk_i_PrintElement printelement)
        {

            // Any style not matched here, including null, adds nothing to the output.
            switch (bodyStyle)
            {
                case "header":
                    // Both dates are formatted with the current culture's short date pattern.
                    printelement.AddText("Event Expense Totals - " + DtBegin.ToString("d") + " to " + DtEnd.ToString("d"));
                    printelement.AddHorizontalRule();
                    printelement.AddColumnText("Event", 200);
                    printelement.AddColumnText("Contribution Total", 150);
                    printelement.AddColumnText("Invoice Total", 120);
                    printelement.AddColumnText("Payment Total", 120);
                    break;
                case "body":

                    // Each event starts a new column row so it sits under the header labels rather
                    // than beside them.
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText(EventName, 200);
                    printelement.AddColumnDecimal(decContributionTotal, 135);
                    printelement.AddColumnDecimal(decInvoiceTotal, 120);
                    printelement.AddColumnDecimal(decPaymentTotal, 120);
                    break;
                case "footer":
                    // The footer prints its own label row, with an empty first column under Event,
                    // and then a value row.
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("", 200);
                    printelement.AddColumnText("Total Contributions", 150);
                    printelement.AddColumnText("Total Invoices", 120);
                    printelement.AddColumnText("Total Payments", 120);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("", 200);
                    // These are the same fields the body rows print. What appears here is whatever
                    // the caller last stored in them.
                    printelement.AddColumnDecimal(decContributionTotal, 135);
                    printelement.AddColumnDecimal(decInvoiceTotal, 120);
                    printelement.AddColumnDecimal(decPaymentTotal, 120);
                    break;
                case "barchart":
                    // ArrayChart is passed unchanged and defaults to null.
                    printelement.AddBarChart(ArrayChart);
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
