/*
 * Prints invoice and payment totals per event for a date range, one part per Print call chosen by
 * bodyStyle. "header" writes the dated title and labels, each "body" call writes one event's
 * totals, and "footer" writes report totals from the same two decimal fields. The caller must
 * update those fields before the footer call. The chart styles pass ArrayChart to the print
 * element.
 */
using System;
using TrlCore;
using ExtDeskNet;
using System.Collections;
using System.Drawing; using System.Xml;
using System.Xml.Serialization;
namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_Expense_byEvent : ExtDesk_i_PrintIprintable
    {
        public TrlCore_Context context { get; set; }
        public bool newHeader = false;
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

        public TrlDesk_PrintObj_Expense_byEvent(TrlCore_Context context)
        {
            this.context = context;
          
        }
        public void Print(ExtDesk_i_PrintElement printelement)
        {

            // Styles that match no case, including null, produce no output.
            switch (bodyStyle)
            {
                case "header":
                    // The title dates use the current culture's short date format, and unset dates
                    // print as DateTime.MinValue.
                    printelement.AddText("Event Expense Totals - " + DtBegin.ToString("d") + " to " + DtEnd.ToString("d"));
                    printelement.AddHorizontalRule();
                    printelement.AddColumnText("Event", 300);
                    printelement.AddColumnText("Invoice Total", 120);
                    printelement.AddColumnText("Payment Total", 120);
                    break;
                case "body":

                    // A new column row per event keeps each event under the header labels.
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText(EventName, 300);
                    printelement.AddColumnDecimal(decInvoiceTotal, 120);
                    printelement.AddColumnDecimal(decPaymentTotal, 120);
                    break;
                case "footer":
                    // The footer values are whatever decInvoiceTotal and decPaymentTotal hold when
                    // it is printed.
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
                    // ArrayChart is null until the caller fills it.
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
