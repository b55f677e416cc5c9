/*
 * Prints a disbursements report grouped by day, one section per Print call, with the section
 * chosen by bodystyle. A caller can print a header with column labels, then for each group a
 * "bodybytime" heading showing TimeName, its "body" rows and a "body_total", and finally a
 * "footer". The row amount, the group total and the grand total all come from the single decamount
 * field. The caller therefore sets it to the right figure before each call.
 */
using System;
using TrlCore;
using ExtDeskNet;
using System.Drawing;
namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_Disbursements_byDay : ExtDesk_i_PrintIprintable
    {
        public TrlCore_Context context { get; set; }
        public bool newPage = false;
        public bool newHeader = false;
        public decimal decamount = 0M;
        public decimal decbalance = 0M;
        public System.Int32 Id = 0;
        public System.Drawing.Bitmap newBmp = null;
        public DateTime dtBegin = DateTime.MinValue;
        public DateTime dtEnd = DateTime.MinValue;
        public string bodystyle;
        public string checknumber;
        public string CompanyName;
        public string date;
        public string Email;
        public string FirstName;
        public string LastName;
        public string Memo;
        public string TimeName;

        public TrlDesk_PrintObj_Disbursements_byDay(TrlCore_Context context)
        {
            this.context = context;
        }
        public void Print(ExtDesk_i_PrintElement printelement)
        {

            // Unknown or null styles match no case and print nothing.
            switch (bodystyle)
            {
                case "header":
                    printelement.AddText("Disbursements Report By Day - " + dtBegin.ToString("d")
                        + " to " + dtEnd.ToString("d"));
                    printelement.AddHorizontalRule();
                    printelement.AddColumnText("Amount", 100);
                    printelement.AddColumnText("Check Number", 100);
                    printelement.AddColumnText("Date", 100);
                    printelement.AddColumnText("Payee Name", 200);
                    printelement.AddColumnText("Memo", 100);

                    break;
                case "bodybytime":
                    // Starting with a new column row closes any row left open by the previous body
                    // call before the group rules are drawn.
                    printelement.AddColumnNewRow();
                    // A height-4 rule followed by a height-1 rule marks the start of a group.
                    // Another height-1 rule goes under the TimeName line.
                    printelement.AddHorizontalRuleHeight(4f);
                    printelement.AddHorizontalRuleHeight(1f);
                    printelement.AddText(TimeName);
                    printelement.AddHorizontalRuleHeight(1f);
                    break;
                case "body_total":

                    // The new row here keeps the "Total" label off the last body row. The second
                    // new row puts the amount under the label.
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("Total", 100);
                    printelement.AddColumnNewRow();

                    printelement.AddColumnDecimal(decamount, 100);
                    break;
                case "body":
                    printelement.AddColumnNewRow();

                    printelement.AddColumnDecimal(decamount, 100);
                    printelement.AddColumnText(checknumber, 100);
                    printelement.AddColumnText(date, 100);
                    printelement.AddColumnText(CompanyName, 200);
                    printelement.AddColumnText(Memo, 150);

                    break;
                // The footer prints whatever decamount holds at the time of the call, so the grand
                // total must be stored in it first.
                case "footer":
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("Total Amount", 100);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnDecimal(decamount, 100);

                    break;
            }
        }
    }
}
