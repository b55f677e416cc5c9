/*
 * Prints a contribution report listed by time created. "header" writes the title with the date
 * range and the column headings, each "body" call writes one contribution row, and "footer" writes
 * the report total. Null or other styles print nothing. The footer prints decAmount under "Total
 * Amount", so the field must hold the total when that style is printed, and the row amount for
 * each body call.
 */
using ExtDeskNet;
using System;

namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_Ctrs: ExtDesk_i_PrintIprintable
    {
        public TrlCore.TrlCore_Context context { get; set; }

        public void Print(ExtDesk_i_PrintElement printelement)
        {
            string text = this.bodystyle;
            if (text == null)
            {
                return;
            }
            if (!(text == "header"))
            {
                if (!(text == "body"))
                {
                    if (!(text == "footer"))
                    {
                        return;
                    }
                    // The 200-wide spacer matches the Contributor Name column, so the total label
                    // and amount line up under the Amount column.
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("", 200);
                    printelement.AddColumnText("Total Amount", 100);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("", 200);
                    printelement.AddColumnDecimal(this.decAmount, 100);
                    return;
                }
                else
                {
                    // Each row opens with a new column row, which also ends the heading row, since
                    // the header does not start one itself.
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText(this.ContributorName, 200);
                    printelement.AddColumnDecimal(this.decAmount, 100);
                    printelement.AddColumnText(this.checknumber, 100);
                    printelement.AddColumnDate(this.date, 100);
                    printelement.AddColumnText(this.election, 100);
                    printelement.AddColumnBool(this.deposited, 75);
                    return;
                }
            }
            else
            {
                // dtBegin and dtEnd are written with the current culture's short date pattern "d".
                printelement.AddText("Contribution Report by Time Created - " + this.dtBegin.ToString("d") + " to " + this.dtEnd.ToString("d"));
                printelement.AddHorizontalRule();
                printelement.AddColumnText("Contributor Name", 200);
                printelement.AddColumnText("Amount", 100);
                printelement.AddColumnText("Check Number", 100);
                printelement.AddColumnText("Date", 100);
                printelement.AddColumnText("Cycle", 100);
                printelement.AddColumnText("Deposited", 100);
                return;
            }
        }

        public TrlDesk_PrintObj_Ctrs(TrlCore.TrlCore_Context context)
        {
            this.context = context;
        }

        public bool deposited;

        public decimal decAmount;

        public int Id;

        public DateTime date;

        public DateTime dtBegin;

        public DateTime dtEnd;

        public string bodystyle;

        public string checknumber;

        public string ContributorName;

        public string election;
    }
}
