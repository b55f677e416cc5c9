/*
 * Renders one piece of the consolidated contributions-by-payment-method report per Print call,
 * implementing ExtDesk_i_PrintIprintable. The caller fills the public fields, sets bodystyle, then
 * calls Print, which appends text, rules and column cells to the supplied print element. A full
 * report is driven as header, then body rows, a bodytotal after each payment method group and
 * reporttotal at the end. decAmount carries whichever figure that piece shows, since this class
 * does no summing. Unmatched styles, "alternate header" among them, add nothing.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_Ctrs_ByPymtType_Consolidated: ExtDeskNet.ExtDesk_i_PrintIprintable
    {
        // columndata only
        public string bodystyle;
        /// <summary>
        /// Printed as-is under the count heading; the caller supplies it as text.
        /// </summary>
        public string CtrNumber;
        public string ContributorName;
        public string PaymentMethod;
        public decimal decAmount;
        public DateTime dtBegin;    // report condition
        public DateTime dtEnd;      // report condition

        //----------------------------
        public TrlCore_Context context {get; set;}
        public TrlDesk_PrintObj_Ctrs_ByPymtType_Consolidated(TrlCore_Context context)  //ctor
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
                    // The "d" format writes both dates in the current culture's short date
                    // pattern.
                    printelement.AddText("Contributions by Payment Method Consolidated Report - " + dtBegin.ToString("d") + " to " + dtEnd.ToString("d"));
                    printelement.AddHorizontalRule();
                    printelement.AddColumnText("Payment Method", 190);
                    printelement.AddColumnText("Contributor Name", 165);
                    printelement.AddColumnText("Amount", 80);
                    printelement.AddColumnText("Number of Contribtions", 130);
                    printelement.AddColumnNewRow();
                    printelement.AddHorizontalRule();
                    break;
                case "body":
                    // Body rows open a new row before their cells; the widths 190/165/80/130
                    // repeat the header's so values sit under their headings.
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText(this.PaymentMethod, 190);
                    printelement.AddColumnText(this.ContributorName, 165);
                    printelement.AddColumnDecimal(decAmount, 80);
                    printelement.AddColumnText(this.CtrNumber, 130);
                    break;
                case "bodytotal":
                    printelement.AddColumnNewRow();
                    // 355 = 190 + 165, so the label and, on the next row, the subtotal start where
                    // the Amount heading starts.
                    printelement.AddColumnText("", 355);
                    printelement.AddColumnText(this.PaymentMethod + " Total", 250);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("", 355);
                    printelement.AddColumnDecimal(decAmount, 80);
                    printelement.AddColumnNewRow();
                    printelement.AddHorizontalRule();
                    break;
                case "reporttotal":
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("", 355);
                    printelement.AddColumnText("Grand Total", 250);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("", 355);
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
