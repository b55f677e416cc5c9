using System.Windows.Forms;
using System;
using ExtDeskNet;
using TrlCore;
using ExtCore;


namespace TrlDeskNet {
    /// <summary>
    /// Prints the loan report: a header, then for each lender the name, loan rows and payment rows
    /// and a lender footer, then a report footer. The decLdr totals apply to one lender and the dec
    /// totals without Ldr apply to the whole report; the caller keeps both sets.
    /// </summary>
    public class TrlDesk_PrintObj_Loans : ExtDesk_i_PrintIprintable {
        public bool guaranteed;

        public decimal decAmount;
        public decimal decBalance;
        public decimal decInterest;
        public decimal decInterestTotal;
        public decimal decLdrBalance;
        public decimal decLdrInterestTotal;
        public decimal decLdrLoanTotal;
        public decimal decLdrPaymentTotal;
        public decimal decLdrPrincipalTotal;
        public decimal decLoanTotal;
        public decimal decPaymentTotal;
        public decimal decPrincipal;
        public decimal decPrincipalTotal;

        public int lenderId;
        public int PaymentNumber;

        public DateTime date;
        public DateTime dtBegin;
        public DateTime dtEnd;

        public string account;
        public string bodystyle;
        public string checknumber;
        public string cityStateZip;
        public string description;
        public string election;
        public string LenderName;
        public string street;
        public string street2;

        public TrlCore_SqlTable_ZipCode sqlZipCode;

        public TrlCore_Context context { get; set; }


        public TrlDesk_PrintObj_Loans(TrlCore_Context context) {
            this.context = context;
            // The zip code table is built once per object, when it is created, and not on each
            // call to Print.
            this.sqlZipCode = new TrlCore_SqlTable_ZipCode(context, true);
        }


        public void Print(ExtDesk_i_PrintElement printelement) {
            String printstyle = bodystyle;

            switch (printstyle) {

                case "header":
                    printelement.AddText("Loan Report - "+dtBegin.ToString("d")+" to "+dtEnd.ToString("d"));
                    printelement.AddHorizontalRule();
                    break;

                case "payeeName":
                    printelement.AddHorizontalRuleHeight(3);
                    printelement.AddText(LenderName);
                    printelement.AddText(street);
                    // A null street2 also passes this test and prints an empty line.
                    if (street2 != "")
                        printelement.AddText(street2);
                    printelement.AddText(cityStateZip);
                    break;

                case "payeeHeader":
                    printelement.AddHorizontalRule();
                    printelement.AddColumnText("Loan Amount", 100);
                    printelement.AddColumnText("Check Number", 100);
                    printelement.AddColumnText("Date", 100);
                    printelement.AddColumnText("Election" , 100);
                    printelement.AddColumnText("Description", 100);
                    printelement.AddColumnText("Guaranteed", 100);
                    printelement.AddColumnNewRow();
                    break;

                case "body":
                    printelement.AddColumnDecimal(this.decAmount, 100);
                    printelement.AddColumnText(this.checknumber, 100);
                    printelement.AddColumnDate(this.date, 100);
                    printelement.AddColumnText(this.election, 100);
                    // The Description and Guaranteed columns are 75 wide under headings 100 wide,
                    // so these two values drift to the left of their headings.
                    printelement.AddColumnText(this.description, 75);
                    printelement.AddColumnBool(this.guaranteed, 75);
                    printelement.AddColumnNewRow();
                    break;

                case "paymentHeader":
                    printelement.AddHorizontalRule();
                    printelement.AddColumnText("", 25);
                    printelement.AddColumnText("Payment Amount", 100);
                    printelement.AddColumnText("Interest", 80);
                    printelement.AddColumnText("Principal", 80);
                    printelement.AddColumnText("Date", 80);
                    printelement.AddColumnText("Check #", 75);
                    printelement.AddColumnText("Account", 150);
                    printelement.AddColumnText("Description", 165);
                    printelement.AddColumnNewRow();
                    break;

                case "payments":
                    // The empty 25-wide column indents payment rows under the loan row they belong
                    // to and must match the indent in "paymentHeader".
                    printelement.AddColumnText("", 25);
                    printelement.AddColumnDecimal(this.decAmount, 100);
                    printelement.AddColumnDecimal(this.decInterest, 80);
                    printelement.AddColumnDecimal(this.decPrincipal, 80);
                    printelement.AddColumnDate(this.date, 80);
                    printelement.AddColumnText(this.checknumber, 75);
                    printelement.AddColumnText(this.account, 150);
                    printelement.AddColumnText(this.description, 165);
                    printelement.AddColumnNewRow();
                    break;
                    
                // Printed in place of payment rows when a loan has none, with the same 25 indent.
                case "noPayments":
                    printelement.AddColumnText("", 25);
                    printelement.AddColumnText("*No Payments Found For Loan*", 225);
                    printelement.AddColumnNewRow();
                    break;

                case "lenderFooter":
                    printelement.AddHorizontalRule();
                    printelement.AddColumnText("Debt Total", 115);
                    printelement.AddColumnText("Payment Total", 110);
                    printelement.AddColumnText("Interest Total", 110);
                    printelement.AddColumnText("Principal Total", 110);
                    printelement.AddColumnText("Balance", 100);
                    printelement.AddColumnNewRow();
                    // The value widths here differ from the heading widths above them
                    // (100/110/103/115/85 against 115/110/110/110/100), so each amount's column
                    // position depends on both sets of numbers; change them together.
                    printelement.AddColumnDecimal(decLdrLoanTotal, 100);
                    printelement.AddColumnDecimal(decLdrPaymentTotal, 110);
                    printelement.AddColumnDecimal(decLdrInterestTotal, 103);
                    printelement.AddColumnDecimal(decLdrPrincipalTotal, 115);
                    printelement.AddColumnDecimal(decLdrBalance, 85);
                    printelement.AddColumnNewRow();
                    break;

                case "footer":
                    printelement.AddColumnNewRow();
                    printelement.AddHorizontalRuleHeight(3);
                    printelement.AddColumnText("Debt Report Total", 115);
                    printelement.AddColumnText("Payment Report Total", 140);
                    printelement.AddColumnText("Interest Report Total", 140);
                    printelement.AddColumnText("Principal Report Total", 155);
                    printelement.AddColumnText("Balance", 100);
                    printelement.AddColumnNewRow();
                    // These widths differ from the headings in the same way; unlike the other
                    // sections, this one does not end with a new row.
                    printelement.AddColumnDecimal(decLoanTotal, 100);
                    printelement.AddColumnDecimal(decPaymentTotal, 110);
                    printelement.AddColumnDecimal(decInterestTotal, 170);
                    printelement.AddColumnDecimal(decPrincipalTotal, 145);
                    printelement.AddColumnDecimal(decBalance, 90);
                    break;
                                        
            } //END SWITCH FOR ALL PRINT STYLES

        } //END PRINT FUNCTION

    } //END CLASS

} //END NAMESPACE
