/*
 * Renders the contributions-by-occupation summary one piece per Print call. The caller sets
 * bodystyle and the fields it reads, and Print appends the title and headings, an occupation row
 * with amount and count, an occupation subtotal, or the grand total. decAmount carries whichever
 * figure the piece shows, since this class does no summing. Unmatched styles, "alternate header"
 * among them, write nothing.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_Ctrs_byOccupation_Summary: ExtDeskNet.ExtDesk_i_PrintIprintable
    {
        // columndata only
        public string bodystyle;
        /// <summary>
        /// Printed as-is under the Number of Contributions heading.
        /// </summary>
        public string CtrNumber;
        public string ContributorName;
        /// <summary>
        /// Shown in a body row's first column and, followed by " Total", as the subtotal label.
        /// </summary>
        public string Occupation;
        public decimal decAmount;
        public DateTime dtBegin;    // report condition
        public DateTime dtEnd;      // report condition

        //----------------------------
        public TrlCore_Context context {get; set;}
        public TrlDesk_PrintObj_Ctrs_byOccupation_Summary(TrlCore_Context context)  //ctor
        {
            this.context = context;
        }
        // ====================================================================
        public void Print(ExtDesk_i_PrintElement printelement)
        {
            switch (bodystyle)
            {
                case "alternate header":
                    break;
                case "header":
                    printelement.AddText("Contributions by Occupation Summary Report - " + dtBegin.ToString("d") + " to " + dtEnd.ToString("d"));
                    printelement.AddHorizontalRule();
                    printelement.AddColumnText("Occupation", 190);
                    printelement.AddColumnText("Amount", 80);
                    printelement.AddColumnText("Number of Contributions", 130);
                    printelement.AddColumnNewRow();
                    printelement.AddHorizontalRule();
                    break;
                case "body":
                    // Opens a new row, then writes cells 190/80/130 wide to match the headings.
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText(this.Occupation, 190);
                    printelement.AddColumnDecimal(decAmount, 80);
                    printelement.AddColumnText(this.CtrNumber, 130);
                    break;
                case "bodytotal":
                    printelement.AddColumnNewRow();
                    // A 355-wide blank cell indents both the subtotal label and the amount printed
                    // beneath it.
                    printelement.AddColumnText("", 355);
                    printelement.AddColumnText(this.Occupation + " Total", 250);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("", 355);
                    printelement.AddColumnDecimal(decAmount, 80);
                    printelement.AddColumnNewRow();
                    printelement.AddHorizontalRule();
                    break;
                case "reporttotal":
                    printelement.AddColumnNewRow();
                    // Together with the rule closing the last bodytotal, this sets the grand total
                    // apart.
                    printelement.AddHorizontalRule();
                    // 190 is the Occupation width, so the grand total amount lands under the
                    // Amount heading.
                    printelement.AddColumnText("", 190);
                    printelement.AddColumnText("Grand Total", 250);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("", 190);
                    printelement.AddColumnDecimal(decAmount, 80);
                    printelement.AddColumnNewRow();
                    printelement.AddHorizontalRule();
                    break;
                default:
                    break;
            }
        }
    }
}
