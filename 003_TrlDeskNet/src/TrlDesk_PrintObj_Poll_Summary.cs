/*
 * Holds the values for one piece of a poll summary report and draws that piece on the print
 * element it is handed. A caller sets bodyStyle and the matching fields on an instance, and Print
 * then emits one of these: a header line, a question with its heading columns, one answer row, a
 * bare row break, or a chart built from ArrayChart. The question headings and the answer cells are
 * laid out pair by pair with equal widths, so each value sits under its heading.
 */
using ExtDeskNet;
using System;
using System.Collections;
using System.Drawing;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_Poll_Summary : ExtDesk_i_PrintIprintable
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
        /// <summary>
        /// Per-answer counts by age band, already formatted as text by the caller, printed in the
        /// 45-wide cells under the 18-25 through Unk headings.
        /// </summary>
        public string str18_25;
        public string str26_35;
        public string str36_45;
        public string str46_55;
        public string str56_65;
        public string str66_75;
        public string str75_;
        /// <summary>
        /// Per-answer counts by sex, as text, for the 25-wide M, F and U cells.
        /// </summary>
        public string strF;
        public string strM;
        public string strU;
        public string strUnk;

        public TrlDesk_PrintObj_Poll_Summary(TrlCore_Context context)
        {
            this.context = context;
        }
        public void Print(ExtDesk_i_PrintElement printelement)
        {
            // A bodyStyle that matches no case, including null, goes to default and prints
            // nothing.
            switch (bodyStyle)
            {
                case "header":
                    printelement.AddText(header);
                    printelement.AddHorizontalRule();
                    break;
                // Prints the question text under a new row with a double rule below it, then the
                // fifteen heading cells, 715 units wide in all (150+50+40+3×25+40+8×45).
                case "question":
                    printelement.AddColumnNewRow();
                    printelement.AddText(QuestionName);
                    printelement.AddHorizontalRule();
                    printelement.AddHorizontalRule();
                    printelement.AddColumnText("Answer", 150);
                    printelement.AddColumnText("Count", 50);
                    printelement.AddColumnText("SEX", 40);
                    printelement.AddColumnText("M", 25);
                    printelement.AddColumnText("F", 25);
                    printelement.AddColumnText("U", 25);
                    printelement.AddColumnText("AGE", 40);
                    printelement.AddColumnText("18-25", 45);
                    printelement.AddColumnText("26-35", 45);
                    printelement.AddColumnText("36-45", 45);
                    printelement.AddColumnText("46-55", 45);
                    printelement.AddColumnText("56-65", 45);
                    printelement.AddColumnText("66-75", 45);
                    printelement.AddColumnText("75+", 45);
                    printelement.AddColumnText("Unk", 45);
                    break;
                // The literal "::" cells sit under the SEX and AGE headings, so every value cell
                // after them keeps the same offset as its heading.
                case "answer":
                    printelement.AddColumnNewRow();
                    printelement.AddHorizontalRule();
                    printelement.AddColumnText(AnswerName, 150);
                    printelement.AddColumnText(AnswerCount, 50);
                    printelement.AddColumnText("::", 40);
                    printelement.AddColumnText(strM, 25);
                    printelement.AddColumnText(strF, 25);
                    printelement.AddColumnText(strU, 25);
                    printelement.AddColumnText("::", 40);
                    printelement.AddColumnText(str18_25, 45);
                    printelement.AddColumnText(str26_35, 45);
                    printelement.AddColumnText(str36_45, 45);
                    printelement.AddColumnText(str46_55, 45);
                    printelement.AddColumnText(str56_65, 45);
                    printelement.AddColumnText(str66_75, 45);
                    printelement.AddColumnText(str75_, 45);
                    printelement.AddColumnText(strUnk, 45);
                    break;
                // Ends the current row of columns without adding any content.
                case "newrow":
                    printelement.AddColumnNewRow();
                    break;
                // The three chart styles pass ArrayChart to the element unchanged, so the caller
                // fills it in the format the chart methods expect before Print runs.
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
