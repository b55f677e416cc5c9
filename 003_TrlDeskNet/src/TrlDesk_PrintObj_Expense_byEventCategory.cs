/*
 * Prints an itemized expense report for a date range, grouped by event category, then payee, then
 * invoice and its payments, one piece per Print call chosen by bodyStyle. A caller can print the
 * report header, an "EventHeader" per category, a "PayeeHeader" per payee, an "InvoiceHeader" with
 * amount and date, a "PaymentHeader" followed by one "PaymentBody" per payment, an "EventFooter"
 * with category totals, and a "footer" with report totals. Category totals and report totals live
 * in separate fields, and Print only reads them, so the caller sets both.
 */
using System;
using TrlCore;
using ExtDeskNet;
using System.Collections;
using System.Drawing; using System.Xml;
using System.Xml.Serialization;
namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_Expense_byEventCategory : ExtDesk_i_PrintIprintable
    {
        public TrlCore_Context context { get; set; }
        public bool firstPayment = false;
        public decimal decEventInvoiceTotal = 0;
        public decimal decEventPaymentTotal = 0;
        public decimal decInvoiceAmount = 0;
        public decimal decInvoiceTotal = 0;
        public decimal decPayment = 0;
        public decimal decPaymentTotal = 0;
        public ArrayList ArrayChart = null;
        public System.Drawing.Bitmap ChartBmp = null;
        public DateTime DtBegin = DateTime.MinValue;
        public DateTime DtEnd = DateTime.MinValue;
        /// <summary>
        /// DtInvoice and DtPayment are printed through AddColumnDate and default to
        /// DateTime.MinValue until set.
        /// </summary>
        public DateTime DtInvoice = DateTime.MinValue;
        public DateTime DtPayment = DateTime.MinValue;
        public string bodyStyle;
        public string CategoryName;
        public string City;
        public string Company;
        public string Date;
        public string PayeeName;
        public string State;
        public string Street;
        public string Street2;
        public string Zip;

        public TrlDesk_PrintObj_Expense_byEventCategory(TrlCore_Context context)
        {
            this.context = context;
           
        }
        public void Print(ExtDesk_i_PrintElement printelement)
        {

            // An unknown or null style matches no case, and Print writes nothing.
            switch (bodyStyle)
            {
                case "header":
                    printelement.AddText("Event Category Expenses Itemized - " + DtBegin.ToString("d") + " to " + DtEnd.ToString("d"));
                    printelement.AddHorizontalRule();
                   
                    break;
                case "EventHeader":
                    // The new column row ends any open row. The doubled rule then sets off a new
                    // category from the one before it.
                    printelement.AddColumnNewRow();
                    printelement.AddHorizontalRule();
                    printelement.AddHorizontalRule();
                    printelement.AddColumnText("EVENT CATEGORY: " + CategoryName, 300);
                    printelement.AddColumnNewRow();
                    printelement.AddHorizontalRule();
                    break;
                case "PayeeHeader":
                    printelement.AddText("Payee: " + PayeeName);
                    // The eleven leading spaces indent the address lines under the "Payee: " text.
                    printelement.AddText("           " + Street);
                    // Only an empty Street2 is skipped. A null Street2 is not equal to "", so it
                    // is still printed with the indent.
                    if (Street2 != "") printelement.AddText("           " + Street2);
                    // City, state and zip are joined as "City, State Zip"; null parts concatenate
                    // as empty, leaving the comma and space.
                    printelement.AddText("           " + City + ", " + State + " " + Zip);
                    printelement.AddHorizontalRule();
                    break;
                case "InvoiceHeader":
                    // The invoice is printed as a label row, then a value row with its amount and
                    // date, then a rule.
                    printelement.AddColumnText("Invoice Amount", 120);
                    printelement.AddColumnText("Date", 120);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnDecimal(decInvoiceAmount, 120);
                    printelement.AddColumnDate(DtInvoice, 120);
                    printelement.AddColumnNewRow();
                    printelement.AddHorizontalRule();
                    break;
                // Only the labels are printed here. The payment values come from later PaymentBody
                // calls, one per payment.
                case "PaymentHeader":
                    printelement.AddColumnText("Payment Amount", 120);
                    printelement.AddColumnText("Date", 120);
                    printelement.AddColumnNewRow();
                    
                    printelement.AddHorizontalRule();
                    break;
                case "PaymentBody":
                    // This row does not start with AddColumnNewRow and relies on the previous
                    // style having ended its row. Each payment is followed by a doubled rule.
                    printelement.AddColumnDecimal(decPayment, 120);
                    printelement.AddColumnDate(DtPayment, 120);
                    printelement.AddColumnNewRow();
                    printelement.AddHorizontalRule();
                    printelement.AddHorizontalRule();
                    break;
                case "EventFooter":
                    printelement.AddColumnText("", 100);
                    // The total is formatted with "###,###,###.00": 1234.5 becomes "1,234.50" and
                    // 0 becomes ".00", because # placeholders drop leading zeros.
                    printelement.AddColumnText("Event Category Invoice Total: " 
                        + decEventInvoiceTotal.ToString("###,###,###.00"), 325);
                    printelement.AddColumnText("Event Category Payment Total: " 
                        + decEventPaymentTotal.ToString("###,###,###.00"), 325);
                    printelement.AddColumnNewRow();
                    break;

                case "footer":
                    // Report totals come from decInvoiceTotal and decPaymentTotal, not the
                    // per-category fields. The empty first column lines the labels and values up
                    // to the right.
                    printelement.AddColumnText("", 300);
                    printelement.AddColumnText("Total Invoices", 120);
                    printelement.AddColumnText("Total Payments", 120);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("", 300);
                    printelement.AddColumnDecimal(decInvoiceTotal, 120);
                    printelement.AddColumnDecimal(decPaymentTotal, 120);
                    printelement.AddColumnNewRow();
                    printelement.AddHorizontalRule();
                    break;
                case "barchart":
                    // ArrayChart is passed unchanged and is null until the caller assigns it.
                    printelement.AddBarChart(ArrayChart);
                    break;
                case "piechart":
                    printelement.AddPieChart(ArrayChart);
                    break;
                case "piechart3d":
                    printelement.AddPieChart3D(ArrayChart);
                    break;

            }
        }
    }

}
