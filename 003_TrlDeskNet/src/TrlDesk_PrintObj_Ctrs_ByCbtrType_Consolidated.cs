/*
 * Prints a consolidated contributions-by-contributor-type report. It has a header with title, date
 * range and headings, then one row per contributor giving type, name, amount and number of
 * contributions. A subtotal follows each contributor type, and a grand total ends the report.
 * bodystyle picks the part, and the caller sets the matching fields before each call; a null or
 * unrecognized style prints nothing. decAmount holds a row amount for "body" and a type subtotal
 * for "bodytotal", while the grand total comes from decAmountTotal.
 */
using ExtDeskNet;
using System;

namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_Ctrs_ByCbtrType_Consolidated : ExtDesk_i_PrintIprintable
    {
        public TrlCore.TrlCore_Context context { get; set; }

        public void Print(ExtDesk_i_PrintElement printelement)
        {
            string text = this.bodystyle;
            if (text == null)
            {
                return;
            }
            if (!(text == "alternate header"))
            {
                if (!(text == "header"))
                {
                    if (!(text == "body"))
                    {
                        if (!(text == "bodytotal"))
                        {
                            if (!(text == "reporttotal"))
                            {
                                return;
                            }
                            // The 330-wide spacer equals the Contributor Type and Contributor Name
                            // widths (165 + 165), so "Grand Total" and its amount start under the
                            // Amount column.
                            printelement.AddColumnNewRow();
                            printelement.AddColumnText("", 330);
                            printelement.AddColumnText("Grand Total", 250);
                            printelement.AddColumnNewRow();
                            printelement.AddColumnText("", 330);
                            printelement.AddColumnDecimal(this.decAmountTotal, 80);
                            printelement.AddColumnNewRow();
                            printelement.AddHorizontalRule();
                            return;
                        }
                        else
                        {
                            // The subtotal label joins the type with " Total", so a type "X"
                            // prints "X Total". ContributorType must still hold the finished type
                            // when this style prints. The amount sits in the Amount column, as in
                            // the grand total.
                            printelement.AddColumnNewRow();
                            printelement.AddColumnText("", 330);
                            printelement.AddColumnText(this.ContributorType + " Total", 250);
                            printelement.AddColumnNewRow();
                            printelement.AddColumnText("", 330);
                            printelement.AddColumnDecimal(this.decAmount, 80);
                            printelement.AddColumnNewRow();
                            printelement.AddHorizontalRule();
                            return;
                        }
                    }
                    else
                    {
                        printelement.AddColumnNewRow();
                        printelement.AddColumnText(this.ContributorType, 165);
                        printelement.AddColumnText(this.ContributorName, 165);
                        printelement.AddColumnDecimal(this.decAmount, 80);
                        // numberOfContributions starts at 0, so a row whose count was never set
                        // shows 0.
                        printelement.AddColumnText(this.numberOfContributions.ToString(), 125);
                        return;
                    }
                }
                else
                {
                    // The begin and end dates use the current culture's short date pattern "d".
                    // The heading row is closed and underlined here, and each body row starts its
                    // own new column row before its cells.
                    printelement.AddText("Contributions by Contribution Type Consolidated - " + this.dtBegin.ToString("d") + " to " + this.dtEnd.ToString("d"));
                    printelement.AddHorizontalRule();
                    printelement.AddColumnText("Contributor Type", 165);
                    printelement.AddColumnText("Contributor Name", 165);
                    printelement.AddColumnText("Amount", 80);
                    printelement.AddColumnText("Number of contributions", 125);
                    printelement.AddColumnNewRow();
                    printelement.AddHorizontalRule();
                    return;
                }
            }
        }

        public TrlDesk_PrintObj_Ctrs_ByCbtrType_Consolidated(TrlCore.TrlCore_Context context)
        {
            this.context = context;
        }

        public int numberOfContributions = 0;

        public bool deposited;

        public bool pymtTypeExists;

        public decimal decAmount;

        public decimal decAmountTotal;

        public decimal decVoterTotal;

        public int intWidth;

        public int VoterId;

        public DateTime date;

        public DateTime dtBegin;

        public DateTime dtEnd;

        public string bodystyle;

        public string CheckNumber;

        public string ColumnData;

        public string ContributorName;

        public string ContributorType;

        public string election;
    }
}
