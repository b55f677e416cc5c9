/*
 * Prints a contributions-by-contributor-type report with one row per contribution. A header gives
 * the title, date range and seven headings. Body rows give type, name, amount, check number, date,
 * cycle and deposited flag. A subtotal follows each type and a grand total comes at the end.
 * bodystyle picks the part and the caller fills the matching fields first; a null or unknown style
 * prints nothing. decAmount carries the row amount for "body" and the type subtotal for
 * "bodytotal", and decAmountTotal carries the grand total.
 */
using ExtDeskNet;
using System;

namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_Ctrs_byCbtrType : ExtDesk_i_PrintIprintable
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
                            // The 355-wide spacer equals the type and name column widths (190 +
                            // 165), so "Grand Total" and its amount start under the Amount
                            // heading.
                            printelement.AddColumnNewRow();
                            printelement.AddColumnText("", 355);
                            printelement.AddColumnText("Grand Total", 250);
                            printelement.AddColumnNewRow();
                            printelement.AddColumnText("", 355);
                            printelement.AddColumnDecimal(this.decAmountTotal, 80);
                            printelement.AddColumnNewRow();
                            printelement.AddHorizontalRule();
                            return;
                        }
                        else
                        {
                            // The subtotal reads ContributorType, so that field must still hold
                            // the finished type when this style prints; a type "X" is labeled "X
                            // Total".
                            printelement.AddColumnNewRow();
                            printelement.AddColumnText("", 355);
                            printelement.AddColumnText(this.ContributorType + " Total", 250);
                            printelement.AddColumnNewRow();
                            printelement.AddColumnText("", 355);
                            printelement.AddColumnDecimal(this.decAmount, 80);
                            printelement.AddColumnNewRow();
                            printelement.AddHorizontalRule();
                            return;
                        }
                    }
                    else
                    {
                        // Cell widths match the header's: 190, 165, 80, 75, 90, 90 and 75, a row
                        // of 765. The date goes through AddColumnDate and the flag through
                        // AddColumnBool, so their display is set by the print element.
                        printelement.AddColumnNewRow();
                        printelement.AddColumnText(this.ContributorType, 190);
                        printelement.AddColumnText(this.ContributorName, 165);
                        printelement.AddColumnDecimal(this.decAmount, 80);
                        printelement.AddColumnText(this.CheckNumber, 75);
                        printelement.AddColumnDate(this.date, 90);
                        printelement.AddColumnText(this.election, 90);
                        printelement.AddColumnBool(this.deposited, 75);
                        return;
                    }
                }
                else
                {
                    // Dates use the current culture's short date pattern "d". The heading row is
                    // closed and underlined here, and each body row opens its own new row.
                    printelement.AddText("Contributions by Contribution Type - " + this.dtBegin.ToString("d") + " to " + this.dtEnd.ToString("d"));
                    printelement.AddHorizontalRule();
                    printelement.AddColumnText("Contributor Type", 190);
                    printelement.AddColumnText("Contributor Name", 165);
                    printelement.AddColumnText("Amount", 80);
                    printelement.AddColumnText("Check #", 75);
                    printelement.AddColumnText("Date", 90);
                    printelement.AddColumnText("Cycle", 90);
                    printelement.AddColumnText("Deposited", 75);
                    printelement.AddColumnNewRow();
                    printelement.AddHorizontalRule();
                    return;
                }
            }
        }

        public TrlDesk_PrintObj_Ctrs_byCbtrType(TrlCore.TrlCore_Context context)
        {
            this.context = context;
        }

        public bool deposited;

        public bool pymtTypeExists;

        public decimal decAmount;

        public decimal decAmountTotal;

        public int intWidth;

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
