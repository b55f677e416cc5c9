/*
 * Prints an expected event costs and revenue summary, one part per Print call selected by
 * bodyStyle. "header" writes the title and three column labels. Each "body" call writes one
 * event's name, estimated contributions and estimated cost. "footer" writes the totals, and the
 * three chart styles pass ArrayChart to the print element. All figures are read from fields set by
 * the caller, and the totals are kept in their own fields apart from the per-event values.
 */
using System;
using TrlCore;
using ExtDeskNet;
using System.Collections;
using System.Drawing; using System.Xml;
using System.Xml.Serialization;
namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_Events_ProjectedSummary : ExtDesk_i_PrintIprintable
    {
        public TrlCore_Context context { get; set; }
        public bool newHeader = false;
     
        public decimal decContributions = 0;
        public decimal decContributionTotal = 0;
        public decimal decCost = 0;
        public decimal decCostTotal = 0;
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

        public TrlDesk_PrintObj_Events_ProjectedSummary(TrlCore_Context context)
        {
            this.context = context;

        }
        public void Print(ExtDesk_i_PrintElement printelement)
        {

            // A null or unlisted style matches no case, so nothing is printed.
            switch (bodyStyle)
            {
                case "header":
                    printelement.AddText("Expected Event Costs and Revenue ");
                    printelement.AddHorizontalRule();
                    // The header leaves its label row open. Each body call starts a new column
                    // row, so the first event lands below the labels.
                    printelement.AddColumnText("Event", 200);
                    printelement.AddColumnText("Estimated Contributions", 200);
                    printelement.AddColumnText("Estimated Cost", 150);
                
                    break;
                case "body":

                    printelement.AddColumnNewRow();
                    printelement.AddColumnText(EventName, 200);
                    // The per-event figures are decContributions and decCost, with no Estimate
                    // suffix on these names.
                    printelement.AddColumnDecimal(decContributions, 160);
                    printelement.AddColumnDecimal(decCost, 135);
                   
                    break;
                case "footer":
                    // The footer opens a new row for its labels and another for the values. An
                    // empty first column keeps both under the contribution and cost columns.
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("", 200);
                    printelement.AddColumnText("Total Estimated Contributions", 200);
                    printelement.AddColumnText("Total Estimated Cost", 150);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("", 200);
                    printelement.AddColumnDecimal(decContributionTotal, 160);
                    printelement.AddColumnDecimal(decCostTotal, 135);
                   break;
                case "barchart":
                    // The chart styles only forward ArrayChart, which is null until the caller
                    // assigns it.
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
