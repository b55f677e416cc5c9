/*
 * Renders the contributions-by-week report. header writes the title and six headings, then for
 * each group bodybytime prints the label from TimeName, body prints its contributions and
 * body_total its total, and footer prints the grand total at the end. Print picks the piece from
 * bodystyle and reads the public fields the caller set for it. decAmount holds a row amount, a
 * group total or the grand total as required. Unmatched styles produce no output.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_PrintObj_Ctrs_byWeek: ExtDeskNet.ExtDesk_i_PrintIprintable
	{
		// columndata only
        public bool deposited;
        public int Id;
        public string bodystyle;
        public string checknumber;
        public string ContributorName;
        /// <summary>
        /// Printed under the Cycle heading.
        /// </summary>
        public string election;
        /// <summary>
        /// Label of the current group, written as a full line by bodybytime.
        /// </summary>
        public string TimeName;
        public decimal decAmount;
        public DateTime date;
        public DateTime dtBegin;    // report condition
        public DateTime dtEnd;      // report condition

        //----------------------------
        public TrlCore_Context context { get; set; }
        public TrlDesk_PrintObj_Ctrs_byWeek(TrlCore_Context context)  //ctor
        {
            this.context = context;
        }
        // ====================================================================
		public void Print(ExtDesk_i_PrintElement printelement)
		{
            switch (bodystyle)
            {
                case "header":
                    printelement.AddText("Contributions Report by Week - " + dtBegin.ToString("d") + " to " + dtEnd.ToString("d"));
                    printelement.AddHorizontalRule();
                    printelement.AddColumnText("Contributor Name", 200);
                    printelement.AddColumnText("Amount", 100);
                    printelement.AddColumnText("Check Number", 100);
                    printelement.AddColumnText("Date", 100);
                    printelement.AddColumnText("Cycle", 100);
                    printelement.AddColumnText("Deposited", 100);
                    break;
                case "bodybytime":
                    // Closes any open row, including the one header leaves open, then frames the
                    // label with a 4f and a 1f rule above and a 1f rule below.
                    printelement.AddColumnNewRow();
                    printelement.AddHorizontalRuleHeight(4f);
                    printelement.AddHorizontalRuleHeight(1f);
                    printelement.AddText(TimeName);
                    printelement.AddHorizontalRuleHeight(1f);
                    break;
                case "body_total":
                    printelement.AddColumnNewRow();
                    // 200 matches Contributor Name, so Total and the amount sit under the Amount
                    // heading.
                    printelement.AddColumnText("", 200);
                    printelement.AddColumnText("Total", 100);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("", 200);
                    printelement.AddColumnDecimal(decAmount, 100);
                    break;
                case "body":
                    // Each contribution opens its own row; the last cell is 75 wide against a
                    // 100-wide heading.
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText(this.ContributorName, 200);
                    printelement.AddColumnDecimal(decAmount, 100);
                    printelement.AddColumnText(this.checknumber, 100);
                    printelement.AddColumnDate(date, 100);
                    printelement.AddColumnText(this.election, 100);
                    printelement.AddColumnBool(this.deposited, 75);
                    break;
                case "footer":
                    printelement.AddColumnNewRow();
                    // A 1f rule separates the grand total from the last group total, whose row
                    // body_total leaves open until the new row above.
                    printelement.AddHorizontalRuleHeight(1f);
                    printelement.AddColumnText("", 200);
                    printelement.AddColumnText("Grand Total", 100);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("", 200);
                    printelement.AddColumnDecimal(decAmount, 100);
                    break;
                default:
                    break;
            }
        }
    }
}
