/*
 * Prints a disbursements report grouped by month, one section per Print call, with the section
 * picked by bodystyle. The supported styles are "header", "bodybytime" for a month heading from
 * TimeName, "body" for one disbursement row, "body_total" for a group total and "footer" for the
 * report total. Every amount in these styles is read from decamount. The caller has to assign the
 * row value, group total or report total to it before the matching call.
 */
using System;
using TrlCore;
using ExtDeskNet;
using System.Drawing;
namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_Disbursements_byMonth : ExtDesk_i_PrintIprintable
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

        public TrlDesk_PrintObj_Disbursements_byMonth(TrlCore_Context context)
        {
            this.context = context;
        }
        public void Print(ExtDesk_i_PrintElement printelement)
        {

            // A style not listed here, or a null one, produces no output.
            switch (bodystyle)
            {
                case "header":
                    // The dates use the current culture's short date format. Unset dates print
                    // DateTime.MinValue.
                    printelement.AddText("Disbursements Report by Month - " + dtBegin.ToString("d")
                        + " to " + dtEnd.ToString("d"));
                    printelement.AddHorizontalRule();
                    printelement.AddColumnText("Amount", 100);
                    printelement.AddColumnText("Check Number", 100);
                    printelement.AddColumnText("Date", 100);
                    printelement.AddColumnText("Payee Name", 200);
                    printelement.AddColumnText("Memo", 100);

                    break;
                case "bodybytime":
                    // The month heading begins a new column row so it does not join the last
                    // printed row. It is then framed by a height-4 rule, a height-1 rule, the
                    // TimeName text and a closing height-1 rule.
                    printelement.AddColumnNewRow();
                    printelement.AddHorizontalRuleHeight(4f);
                    printelement.AddHorizontalRuleHeight(1f);
                    printelement.AddText(TimeName);
                    printelement.AddHorizontalRuleHeight(1f);
                    break;
                case "body_total":

                    // The total label and its amount are printed on two successive rows, with the
                    // amount below the label.
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("Total", 100);
                    printelement.AddColumnNewRow();

                    printelement.AddColumnDecimal(decamount, 100);
                    break;
                case "body":
                    printelement.AddColumnNewRow();

                    // Body columns follow the header labels in order: amount, check number, date,
                    // payee name, memo.
                    printelement.AddColumnDecimal(decamount, 100);
                    printelement.AddColumnText(checknumber, 100);
                    printelement.AddColumnText(date, 100);
                    printelement.AddColumnText(CompanyName, 200);
                    printelement.AddColumnText(Memo, 150);

                    break;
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
