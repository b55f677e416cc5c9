/*
 * Renders the partnership contribution report, where a contribution row may be followed by its
 * partner rows. Print picks its output from bodystyle. header writes the title, bodyheader a 2f
 * rule and the headings, and body a contribution. partner header and partnerbody write an indented
 * partner list, bodyEmpty a notice when there are no partners, and footer the caller's total. Row
 * styles end with AddColumnNewRow rather than starting with it, so each leaves the next piece on a
 * fresh row.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_Ctrs_Partnership: ExtDeskNet.ExtDesk_i_PrintIprintable
    {
        // columndata only
        public bool deposited;
        public int Id;
        public string bodystyle;
        public string checknumber;
        public string ContributorName;
        public string election;
        /// <summary>
        /// One row's amount in body and partnerbody, and the caller's total in footer.
        /// </summary>
        public decimal decAmount;
        public DateTime date;
        public DateTime dtBegin;    // report condition
        public DateTime dtEnd;      // report condition

        //----------------------------
        public TrlCore_Context context { get; set; }
        public TrlDesk_PrintObj_Ctrs_Partnership(TrlCore_Context context)  //ctor
        {
            this.context = context;
        }
        // ====================================================================
        public void Print(ExtDesk_i_PrintElement printelement)
        {
            switch (bodystyle)
            {
                case "header":
                    printelement.AddText("Partnership Contribution Report - " + dtBegin.ToString("d") + " to " + dtEnd.ToString("d"));
                    break;
                case "bodyheader":
                    printelement.AddHorizontalRuleHeight(2f);
                    printelement.AddColumnText("Contributor Name", 200);
                    printelement.AddColumnText("Amount", 80);
                    printelement.AddColumnText("Check Number", 100);
                    printelement.AddColumnText("Date", 100);
                    printelement.AddColumnText("Election", 100);
                    printelement.AddColumnText("Deposited", 100);
                    printelement.AddColumnNewRow();
                    break;
                case "partner header":
                    printelement.AddHorizontalRule();
                    // A 25-wide blank cell indents the Partner Contributor heading.
                    printelement.AddColumnText("", 25);
                    printelement.AddColumnText("Partner Contributor", 200);
                    printelement.AddColumnNewRow();
                    break;
                case "body":
                    // 15 + 185 = 200, the Contributor Name heading width, so the later cells keep
                    // the heading alignment.
                    printelement.AddColumnText("", 15);
                    printelement.AddColumnText(this.ContributorName, 185);
                    printelement.AddColumnDecimal(decAmount, 80);
                    printelement.AddColumnText(this.checknumber, 100);
                    printelement.AddColumnDate(date, 100);
                    printelement.AddColumnText(this.election, 100);
                    printelement.AddColumnBool(this.deposited, 75);
                    printelement.AddColumnNewRow();
                    break;
                case "partnerbody":
                    // 40 + 160 = 200 as well: partner names sit further right than contribution
                    // names, while Amount and the later columns stay aligned.
                    printelement.AddColumnText("", 40);
                    printelement.AddColumnText(this.ContributorName, 160);
                    printelement.AddColumnDecimal(decAmount, 80);
                    printelement.AddColumnText(this.checknumber, 100);
                    printelement.AddColumnDate(date, 100);
                    printelement.AddColumnText(this.election, 100);
                    printelement.AddColumnBool(this.deposited, 75);
                    printelement.AddColumnNewRow();
                    break;
                case "bodyEmpty":
                    // Indented 50, past the partner rows' 40-unit indent.
                    printelement.AddColumnText("", 50);
                    printelement.AddColumnText("*No partners found for this contribution*", 300);
                    printelement.AddColumnNewRow();
                    break;
                case "footer":
                    printelement.AddHorizontalRuleHeight(2f);
                    // 200 blank places Total Amount and the sum under the Amount heading; no row
                    // is closed after the sum.
                    printelement.AddColumnText("", 200);
                    printelement.AddColumnText("Total Amount", 150);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("", 200);
                    printelement.AddColumnDecimal(decAmount, 80);
                    break;
                default:
                    break;
            }
        }
    }
}
