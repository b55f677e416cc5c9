/*
 * A two-column form of the poll summary printable. bodyStyle picks the piece to draw: a header
 * line, a question with Answer and Count headings, one answer row, or a chart from ArrayChart. A
 * style with no matching case, including null, prints nothing.
 */
using ExtDeskNet;
using System;
using System.Collections;
using System.Drawing;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_Poll_Summary_old : ExtDesk_i_PrintIprintable
    {

        public TrlCore_Context context { get; set; }

        public bool newHeader;
        public decimal decContributions = 0;
        public decimal decContributionTotal = 0;
        public decimal decCost = 0;
        public decimal decCostTotal = 0;
        public decimal decInvoiceTotal = 0;
        public decimal decPaymentTotal = 0;

        public ArrayList ArrayChart;

        public Bitmap ChartBmp;
        public DateTime DtBegin;
        public DateTime DtEnd;
        public string AnswerCount;
        public string AnswerName;
        public string bodyStyle;
        public string Company;
        public string CompanyName;
        public string Date;
        public string header;
        public string QuestionName;

        public TrlDesk_PrintObj_Poll_Summary_old(TrlCore_Context context)
        {
            this.context = context;
        }
        public void Print(ExtDesk_i_PrintElement printelement)
        {
            // This switch has no bare row break style, so a "newrow" piece falls to default and
            // draws nothing.
            switch (bodyStyle)
            {
                case "header":
                    printelement.AddText(header);
                    printelement.AddHorizontalRule();
                    break;
                // After the double rule under the question, a second row break comes before the
                // 200 and 100 wide headings, which match the answer row's widths.
                case "question":
                    printelement.AddColumnNewRow();
                    printelement.AddText(QuestionName);
                    printelement.AddHorizontalRule();
                    printelement.AddHorizontalRule();
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("Answer", 200);
                    printelement.AddColumnText("Count", 100);
                    break;
                // Name and count are both strings, so the caller formats the count before setting
                // AnswerCount.
                case "answer":
                    printelement.AddColumnNewRow();
                    printelement.AddHorizontalRule();
                    printelement.AddColumnText(AnswerName, 200);
                    printelement.AddColumnText(AnswerCount, 100);
                    break;
                // Each chart style hands ArrayChart straight to the element's chart method.
                case "barchart":
                    printelement.AddBarChart(ArrayChart);
                    break;
                case "piechart":
                    printelement.AddPieChart(ArrayChart);
                    break;
                case "piechart3d":
                    printelement.AddPieChart3D(ArrayChart);
                    break;
                default:
                    break;
            }
        }
    }
}
