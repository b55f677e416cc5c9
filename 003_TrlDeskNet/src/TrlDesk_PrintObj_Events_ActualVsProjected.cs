/*
 * Prints an event report that sets estimated, actual and difference figures for contributions and
 * cost side by side, one part per Print call chosen by bodyStyle. "header" writes a title, each
 * "body" call writes one event as three label rows, each followed by a value row, and "footer"
 * writes the contribution and cost totals. The chart styles hand ArrayChart to the print element.
 * Print computes nothing: every figure, including the differences and totals, is read from fields
 * the caller sets beforehand.
 */
using System;
using TrlCore;
using ExtDeskNet;
using System.Collections;
using System.Drawing; using System.Xml;
using System.Xml.Serialization;
namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_Events_ActualVsProjected : ExtDesk_i_PrintIprintable
    {
        public TrlCore_Context context { get; set; }
        public bool newHeader = false;

        public decimal decContributions = 0;
        public decimal decContributionsDifference = 0;
        public decimal decContributionsEstimate = 0;
        public decimal decContributionTotal = 0;
        public decimal decCost = 0;
        public decimal decCostDifference = 0;
        public decimal decCostEstimate = 0;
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

        public TrlDesk_PrintObj_Events_ActualVsProjected(TrlCore_Context context)
        {
            this.context = context;

        }
        public void Print(ExtDesk_i_PrintElement printelement)
        {

            // Unknown or null styles print nothing.
            switch (bodyStyle)
            {
                case "header":
                    // The title is a column, so a new column row follows it to end that row before
                    // the rule.
                    printelement.AddColumnText("Event/s Report", 200);
                    printelement.AddColumnNewRow();
                    printelement.AddHorizontalRule();
                    break;
                case "body":


                    // Body output alternates label rows and value rows: estimates first, then
                    // actuals, then differences. Each pair is closed with AddColumnNewRow.
                    printelement.AddColumnText("Event", 200);
                    printelement.AddColumnText("Estimated Contributions", 175);
                    printelement.AddColumnText("Estimated Cost", 150);

                    printelement.AddColumnNewRow();

                    printelement.AddColumnText(EventName, 200);
                    printelement.AddColumnDecimal(decContributionsEstimate, 145);
                    printelement.AddColumnDecimal(decCostEstimate, 135);

                    printelement.AddColumnNewRow();

                    // The empty first column, given 200 like the event name column, keeps the
                    // later label and value columns lined up under those of the first pair.
                    printelement.AddColumnText("", 200);
                    printelement.AddColumnText("Actual Contributions", 175);
                    printelement.AddColumnText("Actual Cost", 150);

                    printelement.AddColumnNewRow();

                    printelement.AddColumnText("", 200);
                    // Actual figures come from decContributions and decCost. The estimates come
                    // from the separate *Estimate fields.
                    printelement.AddColumnDecimal(decContributions, 145);
                    printelement.AddColumnDecimal(decCost, 135);

                    printelement.AddColumnNewRow();

                    printelement.AddColumnText("", 200);
                    printelement.AddColumnText("Contribution Difference", 175);
                    printelement.AddColumnText("Cost Difference", 150);



                    printelement.AddColumnNewRow();

                    printelement.AddColumnText("", 200);
                    // The differences are printed exactly as stored, because Print does not
                    // subtract actual from estimate. For example, with an estimate of 500 and an
                    // actual of 450, the difference shows 50 only if the caller stored 50.
                    printelement.AddColumnDecimal(decContributionsDifference, 145);
                    printelement.AddColumnDecimal(decCostDifference, 135);

                    printelement.AddColumnNewRow();

                    printelement.AddHorizontalRule();


                    break;
                case "footer":
                    printelement.AddColumnNewRow();

                    printelement.AddColumnText("", 200);
                    // Footer totals come from decContributionTotal and decCostTotal, which are
                    // separate from the per-event fields.
                    printelement.AddColumnText("Total Estimated Contributions", 160);
                    printelement.AddColumnText("Total Estimated Cost", 150);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("", 200);
                    printelement.AddColumnDecimal(decContributionTotal, 150);
                    printelement.AddColumnDecimal(decCostTotal, 150);
                    break;
                case "barchart":
                    // ArrayChart starts as null, so the caller fills it before asking for any of
                    // the chart styles.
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
