using System.Drawing;
using System.Windows.Forms;
using System;
using ExtDeskNet;
using TrlCore;
using ExtCore;

namespace TrlDeskNet {
    /// <summary>
    /// Prints the Payee Totals report. decInvoiceTotal and decPaymentTotal hold one payee's totals
    /// for "body" and the report totals for "footer"; the caller sets them before each call.
    /// </summary>
    public class TrlDesk_PrintObj_PayeeTotals : ExtDesk_i_PrintIprintable {
        public bool NewHeader;

        public decimal decInvoiceTotal;
        public decimal decPaymentTotal;

        public Bitmap ChartBmp;

        public DateTime dtBegin;
        public DateTime dtEnd;

        public String bodyStyle;
        public string Company;
        public string CompanyName;
        public string Date;
        public string Payee;

        public TrlCore_Context context { get; set; }

        public TrlDesk_PrintObj_PayeeTotals(TrlCore_Context context) {
            this.context = context;
        }

        public void Print(ExtDesk_i_PrintElement printelement) {

            String printstyle = bodyStyle;

            switch (printstyle) {

                case "header":
                    printelement.AddText("Payee Totals - "+dtBegin.ToString("d")+" to "+dtEnd.ToString("d"));
                    // The header ends with no new row, so the first body row, which starts with a
                    // new row, closes it.
                    printelement.AddHorizontalRuleHeight(1);
                    printelement.AddColumnText("Payee Name", 300);
                    printelement.AddColumnText("Invoice Total", 120);
                    printelement.AddColumnText("Payment Total", 120);
                    break;

                case "body":
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText(this.Payee, 300);
                    printelement.AddColumnDecimal(this.decInvoiceTotal, 120);
                    printelement.AddColumnDecimal(this.decPaymentTotal, 120);
                    break;

                case "footer":
                    printelement.AddColumnNewRow();
                    // The empty 300-wide column keeps the totals under the Invoice and Payment
                    // columns, past the payee name.
                    printelement.AddColumnText("", 300);
                    printelement.AddColumnText("Total Invoices", 120);
                    printelement.AddColumnText("Total Payments", 120);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("", 300);
                    printelement.AddColumnDecimal(decInvoiceTotal, 120);
                    printelement.AddColumnDecimal(decPaymentTotal, 120);
                    printelement.AddColumnNewRow();
                    break;

            }

        }

    }
}
