/*
 * Renders the earmarked contribution report one piece per Print call. header writes the title and
 * six headings, body writes one contribution row, and footer writes the total the caller placed in
 * decAmount. The caller fills the public fields for the piece before each call; unmatched styles
 * add nothing.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_Ctrs_Earmarked: ExtDeskNet.ExtDesk_i_PrintIprintable
    {
        // columndata only
        public bool passThrough;
        public int Id;
        public string bodystyle;
        /// <summary>
        /// Printed under the Recipient heading.
        /// </summary>
        public string CandidateX;
        public string checknumber;
        public string ContributorName;
        public decimal decAmount;
        /// <summary>
        /// Printed with AddColumnDate under the Date heading.
        /// </summary>
        public DateTime date;
        public DateTime dtBegin;    // report condition
        public DateTime dtEnd;      // report condition

        //----------------------------
        public TrlCore_Context context { get; set; }
        public TrlDesk_PrintObj_Ctrs_Earmarked(TrlCore_Context context)  //ctor
        {
            this.context = context;
        }
        // ====================================================================
        public void Print(ExtDesk_i_PrintElement printelement)
        {
            switch (bodystyle)
            {
                case "header":
                    printelement.AddText("Earmarked Contribution Report - " + dtBegin.ToString("d") + " to " + dtEnd.ToString("d"));
                    printelement.AddHorizontalRule();
                    printelement.AddColumnText("Contributor Name", 200);
                    printelement.AddColumnText("Amount", 100);
                    printelement.AddColumnText("Check Number", 100);
                    printelement.AddColumnText("Date", 100);
                    printelement.AddColumnText("Recipient", 150);
                    printelement.AddColumnText("Pass Through", 100);
                    break;
                case "body":
                        // Each body row opens its own row, which also ends the heading row that
                        // header leaves open.
                        printelement.AddColumnNewRow();
                        printelement.AddColumnText(this.ContributorName, 200);
                        printelement.AddColumnDecimal(decAmount, 100);
                        printelement.AddColumnText(this.checknumber, 100);
                        printelement.AddColumnDate(date, 100);
                        printelement.AddColumnText(this.CandidateX, 150);
                        // This cell is 75 wide against a 100-wide heading; being last, it shifts
                        // no other column.
                        printelement.AddColumnBool(this.passThrough, 75);
                    break;
                case "footer":
                    printelement.AddColumnNewRow();
                    // 200 matches Contributor Name, placing Total Amount and the sum under the
                    // Amount heading.
                    printelement.AddColumnText("", 200);
                    printelement.AddColumnText("Total Amount", 100);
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
