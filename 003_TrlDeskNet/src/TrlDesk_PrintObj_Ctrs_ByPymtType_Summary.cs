/*
 * Renders the summary form of the payment-method report, one piece per Print call, with a payment
 * type, an amount and a count per row. The caller sets bodystyle and the fields that piece reads
 * before each call. decAmount is a row amount, a subtotal or the grand total, as the caller
 * computed it. Unmatched styles, "alternate header" among them, write nothing.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_Ctrs_ByPymtType_Summary: ExtDeskNet.ExtDesk_i_PrintIprintable
    {
        // columndata only
        public string bodystyle;
        public string CtrNumber;
        public string ContributorName;
        /// <summary>
        /// Shown in a body row's first column and, followed by " Total", as the subtotal label.
        /// </summary>
        public string PaymentType;
        public decimal decAmount;
        public DateTime dtBegin;    // report condition
        public DateTime dtEnd;      // report condition

        //----------------------------
        public TrlCore_Context context {get; set;}
        public TrlDesk_PrintObj_Ctrs_ByPymtType_Summary(TrlCore_Context context)  //ctor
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
                    printelement.AddText("Contributions by Payment Method Summary Report - " + dtBegin.ToString("d") + " to " + dtEnd.ToString("d"));
                    printelement.AddHorizontalRule();
                    printelement.AddColumnText("Payment Method", 190);
                    printelement.AddColumnText("Amount", 80);
                    printelement.AddColumnText("Number of Contribtions", 130);
                    printelement.AddColumnNewRow();
                    printelement.AddHorizontalRule();
                    break;
                case "body":
                    // The new row comes first, then cells 190/80/130 wide to match the three
                    // headings.
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText(this.PaymentType, 190);
                    printelement.AddColumnDecimal(decAmount, 80);
                    printelement.AddColumnText(this.CtrNumber, 130);
                    break;
                case "bodytotal":
                    printelement.AddColumnNewRow();
                    // A 355-wide blank cell indents both the subtotal label and the amount printed
                    // beneath it.
                    printelement.AddColumnText("", 355);
                    printelement.AddColumnText(this.PaymentType + " Total", 250);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("", 355);
                    printelement.AddColumnDecimal(decAmount, 80);
                    printelement.AddColumnNewRow();
                    printelement.AddHorizontalRule();
                    break;
                case "reporttotal":
                    printelement.AddColumnNewRow();
                    // Together with the rule that closes the last bodytotal, this sets the grand
                    // total apart.
                    printelement.AddHorizontalRule();
                    // 190 is the Payment Method width, so the grand total amount lands under the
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
