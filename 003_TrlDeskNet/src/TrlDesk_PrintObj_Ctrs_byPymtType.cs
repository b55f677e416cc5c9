/*
 * Renders the detailed contributions-by-payment-type report: one row per contribution, a subtotal
 * per payment type and a grand total. Each piece comes from one Print call for the style named in
 * bodystyle, and the caller sets the public fields that piece reads first. Only header reads
 * context, using context.global for the application mode and an election label, so context must be
 * set before a header prints. "alternate header" returns at once, and unmatched styles fall
 * through to no output.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_Ctrs_byPymtType: ExtDeskNet.ExtDesk_i_PrintIprintable
    {
        // columndata only
        public bool deposited;
        public decimal decAmount;
        public int intWidth;
        public DateTime date;
        public DateTime dtBegin;    // report condition
        public DateTime dtEnd;      // report condition
        public string bodystyle;
        public string CheckNumber;
        public string ColumnData;
        public string ContributorName;
        /// <summary>
        /// Printed in the column headed Event or the election label, depending on the application
        /// mode.
        /// </summary>
        public string election;
        public string PaymentType;

        //----------------------------
        public TrlCore_Context context {get; set;}
        public TrlDesk_PrintObj_Ctrs_byPymtType(TrlCore_Context context)  //ctor
        {
            this.context = context;
        }
        // ====================================================================
        public void Print(ExtDesk_i_PrintElement printelement)
        {
          switch (bodystyle)
            {
                case "alternate header":
                    return;
                case "header":
                    printelement.AddText("Contributions by Payment Type - " + dtBegin.ToString("d") + " to " + dtEnd.ToString("d"));
                    printelement.AddHorizontalRule();
                    printelement.AddColumnText("Payment Type", 190);
                    printelement.AddColumnText("Contributor Name", 165);
                    printelement.AddColumnText("Amount", 80);
                    printelement.AddColumnText("Check #", 75);
                    printelement.AddColumnText("Date", 90);
                    // The sixth heading depends on ApplMode: NonProfit gets a fixed "Event" 100
                    // wide, and any other mode gets the label from GetElectionLabel, 90 wide.
                    if (context.global.ApplMode == (int)ExtCore_Enum_ApplMode.NonProfit)
                    {
                        printelement.AddColumnText("Event", 100);
                    }
                    else
                    {
                        printelement.AddColumnText(context.global.GetElectionLabel(), 90);
                    }
                    printelement.AddColumnText("Deposited", 75);
                    printelement.AddColumnNewRow();
                    printelement.AddHorizontalRule();
                    break;
                case "body":
                    // Cells follow header order with the same widths, except the sixth, which is
                    // 90 wide in either mode.
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText(this.PaymentType, 190);
                    printelement.AddColumnText(this.ContributorName, 165);
                    printelement.AddColumnDecimal(decAmount, 80);
                    printelement.AddColumnText(this.CheckNumber, 75);
                    printelement.AddColumnDate(date, 90);
                    printelement.AddColumnText(this.election, 90);
                    printelement.AddColumnBool(this.deposited, 75);
                    break;
                case "bodytotal":
                    printelement.AddColumnNewRow();
                    // 355 = 190 + 165, so the subtotal label and amount start under the Amount
                    // heading.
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
                    // Same 355 offset as the subtotal, so the grand total lines up with it.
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
