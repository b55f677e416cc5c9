using System.Drawing;
using System.Windows.Forms;
using System;
using ExtDeskNet;
using TrlCore;
using ExtCore;

namespace TrlDeskNet {
    /// <summary>
    /// Prints payee sections for two reports, Payee Totals and Payee Drill-down; bodyStyle names
    /// the section, and "Payee Footer" and "Report Footer" must be spelled exactly, spaces
    /// included.
    /// </summary>
    public class TrlDesk_PrintObj_Payees : ExtDesk_i_PrintIprintable {
        public bool NewHeader;

        public decimal decGrandTotal;
        public decimal decInvoiceTotal;
        public decimal decPayment;
        public decimal decPaymentTotal;

        public int PayeeId;

        public Bitmap ChartBmp;

        public DateTime dtBegin;
        public DateTime dtEnd;

        public String bodyStyle;
        public string category;
        public string CityStateZip;
        public string Company;
        public string CompanyName;
        public string Date;
        public string description;
        public string Payee;
        public string payeeName;
        public string strAmountRange;
        public string Street;
        public string Street2;
        public string strPyeFooter;
        public string type;

        public TrlCore_Context context { get; set; }

        public TrlDesk_PrintObj_Payees(TrlCore_Context context) {
            this.context = context;
        }

        public void Print(ExtDesk_i_PrintElement printelement) {

            String printstyle = bodyStyle;

            switch (printstyle) {

                case "header"://This is used for the Payee Totals Report!!
                    printelement.AddText(strAmountRange + " from " + dtBegin.ToString("d") + " to " + dtEnd.ToString("d"));
                    break;

                // The drill-down header for each payee uses the style name "test": it prints the
                // payee's address and then the column headings for the disbursement rows.
                case "test"://This is used for the Payee Drill-down Report!!
                    printelement.AddHorizontalRuleHeight(3);
                    printelement.AddText(payeeName);
                    printelement.AddText(Street);
                    // A null Street2 passes this test and prints an empty line.
                    if (Street2 != "")
                        printelement.AddText(Street2);
                    printelement.AddText(CityStateZip);
                    printelement.AddHorizontalRule();

                    printelement.AddColumnText("Disbursement", 83);
                    printelement.AddColumnText("Date", 80);
                    printelement.AddColumnText("Description", 150);
                    printelement.AddColumnText("Type", 245);
                    printelement.AddColumnText("Category", 220);
                    printelement.AddColumnNewRow();
                    break;

                case "body":
                    printelement.AddColumnDecimal(this.decPayment, 83);
                    // Date is a string that is printed as it is given, so its format comes from
                    // the caller.
                    printelement.AddColumnText(this.Date, 80);
                    printelement.AddColumnText(this.description, 150);
                    printelement.AddColumnText(this.type, 245);
                    printelement.AddColumnText(this.category, 220);
                    printelement.AddColumnNewRow();
                    printelement.AddHorizontalRule();
                    break;


                case "Payee Footer"://This is used for the Payee Drill-down Report!!
                    // strPyeFooter is followed directly by "to", so it needs its own trailing
                    // space to keep the words apart.
                    printelement.AddColumnText("Total of Disbursements "+ this.strPyeFooter +"to " + payeeName, 400);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnDecimal(decPaymentTotal, 175);
                    printelement.AddColumnNewRow();
                    break;

                case "Report Footer"://This is used for the Payee Drill-down Report!!
                    printelement.AddHorizontalRuleHeight(3);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("Total Disbursements for Report", 175);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnDecimal(decGrandTotal, 175);
                    printelement.AddColumnNewRow();
                    break;

            }

        }
    }
}
