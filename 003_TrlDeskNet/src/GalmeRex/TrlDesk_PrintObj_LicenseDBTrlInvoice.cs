using System.Drawing;
using System.Windows.Forms;
using System;
using ExtDeskNet;
using TrlCore;
using ExtCore;


namespace TrlDeskNet {
    /// <summary>
    /// Prints the vendor's licence invoice one section at a time, from the logo and address header
    /// down to the statement lines, totals, footer and contingency payments; the caller sets
    /// bodystyle and the matching fields before each call.
    /// </summary>
    public class TrlDesk_PrintObj_LicenseDBTrlInvoice : ExtDesk_i_PrintIprintable {
        public ExtDesk_i_Draw_LabelAddress CompanyAddress;
        public ExtCore_ArrayList InvoiceLines;

        public DateTime InvoiceDate;
        public DateTime InvoiceLineDueDate;
        public DateTime InvoiceLineDatePmtEntered;

        public decimal InvoiceAmount;
        public decimal InvoiceLineAmount;
        public decimal InvoiceLineAmountReceived;
        public decimal InvoiceLineAmountOpen;
        public decimal InvoiceOpenBalance;
        public decimal InvoiceTotalPaid;

        public int InvoiceNumber;

        public string bodystyle;
        public string InvoiceHeaderText;
        public string InvoiceLineNote;

        public string Name;
        public string Street1;
        public string Street2;
        public string City;
        public string State;
        public string ZipCode;
        public string Nation;

        public TrlCore_Context context { get; set; }


        public TrlDesk_PrintObj_LicenseDBTrlInvoice(TrlCore_Context context) {
            this.context = context;
            // InvoiceLines is created here so it is never null, even when no lines are ever added.
            this.InvoiceLines = new ExtCore_ArrayList(this.context);
        }


        public void Print(ExtDesk_i_PrintElement printelement) {

            String printstyle = bodystyle;
            // A style that matches no case prints nothing, so the caller decides which sections
            // appear and in what order.
            switch (printstyle) {

                case "staticheader":
                    Print_StaticHeader(printelement);
                    break;

                case "invoice_header_top":
                    Print_InvoiceHeader1Top(printelement);
                    break;

                case "invoice_header_middle":
                    Print_InvoiceHeader2MiddleNote(printelement);
                    break;

                case "invoice_header_bottom":
                    Print_InvoiceHeader3Bottom(printelement);
                    break;

                case "invoice_line":
                    Print_InvoiceLine(printelement);
                    break;

                case "invoice_total":
                    Print_InvoiceTotal(printelement);
                    break;

                case "invoice_footer":
                    Print_FooterText(printelement);
                    break;

                case "contingencyHeader":
                    Print_ContingencyHeader(printelement);
                    break;

                case "contingencyDetail":
                    Print_ContingencyDetail(printelement);
                    break;

            } //END SWITCH FOR ALL PRINT STYLES

        } //END PRINT FUNCTION


        public void Print_ContingencyDetail(ExtDesk_i_PrintElement printelement) {
            printelement.Font(ExtDesk_Font.Arial_11pt_Regular);
            // Column widths 90 and 100 match the "Due Date" and "Amount" headings in
            // Print_ContingencyHeader, so the values line up under their headings.
            printelement.AddColumnDate(this.InvoiceLineDueDate, 90);
            printelement.AddColumnDecimal(this.InvoiceLineAmount, 100);
            printelement.AddColumnText(this.InvoiceLineNote, 510);
            printelement.AddColumnNewRow();
        }


        /// <summary>
        /// Three empty rows and a double rule set the contingency block apart from the statement
        /// above it; the empty 300-wide column moves the title toward the middle of the page.
        /// </summary>
        public void Print_ContingencyHeader(ExtDesk_i_PrintElement printelement) {

            printelement.Font(ExtDesk_Font.Arial_11pt_Bold);

            printelement.AddColumnNewRow();
            printelement.AddColumnNewRow();
            printelement.AddColumnNewRow();
            printelement.AddHorizontalRule();
            printelement.AddHorizontalRule();
            printelement.AddColumnText("", 300);
            printelement.AddColumnText("CONTINGENCY PAYMENTS", 250);
            printelement.AddColumnNewRow();

            printelement.AddColumnText("Due Date", 90);
            printelement.AddColumnText("   Amount", 100);
            printelement.AddColumnText("Notes", 310);
            printelement.AddColumnNewRow();

            printelement.AddHorizontalRule();


        } //END FUNCTION


        public void Print_FooterText(ExtDesk_i_PrintElement printelement) {
            String tmpstring = "";

            printelement.AddBlankLine();
            printelement.AddBlankLine();
            printelement.AddHorizontalRule();

            printelement.Font(ExtDesk_Font.Arial_9pt_Bold);
            printelement.AddText("Thank you for your business!");
            printelement.AddBlankLine();

            printelement.Font(ExtDesk_Font.Arial_9pt_Regular);
            printelement.AddText("You may pay online at: http://www.vendor.example/Support/payment.aspx");
            printelement.AddBlankLine();

            printelement.Font(ExtDesk_Font.Arial_9pt_Regular);
            tmpstring = "All payments are due upon receipt. SybeTro reserves the right to remove user access to the SybeTro software for non-payment as well " +
                "as to impose late charges.  In addition the terms and conditions state that: Licenses are automatically renewed at the end of each period unless terminated " +
                "in writing at least 15 days prior to renewal date.See your program Program Product Lease Agreement for additional details and full list of terms and conditions.";

            // The terms text is wrapped into a block 800 wide rather than printed as a single
            // line.
            printelement.AddTextBlock(tmpstring, 800);
            printelement.AddBlankLine();

            printelement.Font(ExtDesk_Font.Arial_10pt_Bold);
            printelement.AddText("Make all checks payable to SybeTro Campaign Services, Inc.");

            printelement.Font(ExtDesk_Font.Arial_10pt_Regular);
            printelement.AddText("100 Example Street, Suite 1, Springfield, ST 00000");

            printelement.AddText("Phone 555-0100 or 555-0101 Fax 555-0102 sales@vendor.example");

        } //END FUNCTION


        public void Print_InvoiceHeader1Top(ExtDesk_i_PrintElement printelement) {
            printelement.Font(ExtDesk_Font.Arial_12pt_Bold);

            printelement.AddColumnText("", 50);
            printelement.AddColumnText(Name, 600);
            printelement.AddColumnNewRow();

            printelement.AddColumnText("", 50);
            printelement.AddColumnText(Street1, 600);
            // Street2 gets a row of its own only when it is not empty, and that row keeps the same
            // 50 indent as Street1; a null Street2 also passes this test and prints an empty row.
            if (Street2 != "") {
                printelement.AddColumnNewRow();
                printelement.AddColumnText("", 50);
                printelement.AddColumnText(Street2, 600);
            }
            printelement.AddColumnNewRow();

            printelement.AddColumnText("", 50);
            printelement.AddColumnText(City + " " + State + " " + ZipCode, 600);
            printelement.AddColumnNewRow();

            printelement.AddBlankLine();
            printelement.AddHorizontalRule();
            printelement.Font(ExtDesk_Font.Arial_11pt_Bold);

            printelement.AddColumnText("", 150);
            printelement.AddColumnText("Invoice Number: ", 135);
            printelement.Font(ExtDesk_Font.Arial_11pt_Regular);
            // The empty strings turn the int into text for the column.
            printelement.AddColumnText("" + this.InvoiceNumber + "", 150);
            printelement.Font(ExtDesk_Font.Arial_11pt_Bold);
            printelement.AddColumnText("Invoice Date: ", 130);
            printelement.Font(ExtDesk_Font.Arial_11pt_Regular);
            // The "d" short date format follows the current culture, so the printed layout of the
            // date changes with the machine's settings.
            printelement.AddColumnText(this.InvoiceDate.ToString("d"), 150);
            printelement.AddColumnNewRow();

            printelement.AddHorizontalRule();
            printelement.Font(ExtDesk_Font.Arial_11pt_Bold);
            printelement.AddColumnText("Description", 620);
            printelement.AddColumnText("Amount", 100);
            printelement.AddColumnNewRow();

            printelement.AddHorizontalRule();
            // This row is 18 high, which leaves a fixed gap before the header note or the first
            // invoice line.
            printelement.AddColumnNewRow(18);

        } //END FUNCTION


        public void Print_InvoiceHeader2MiddleNote(ExtDesk_i_PrintElement printelement) {
            printelement.Font(ExtDesk_Font.Arial_11pt_Regular);
            printelement.AddTextBlock(this.InvoiceHeaderText, 600);
            printelement.AddColumnNewRow();
        } //END FUNCTION


        /// <summary>
        /// Prints the invoice total and then the statement column headings; each heading width here
        /// must match the width used for the same column in Print_InvoiceLine.
        /// </summary>
        public void Print_InvoiceHeader3Bottom(ExtDesk_i_PrintElement printelement) {
            printelement.AddColumnText("", 120);
            printelement.Font(ExtDesk_Font.Arial_11pt_Bold);
            printelement.AddColumnText("Invoice Total:", 480);
            printelement.AddColumnDecimal(this.InvoiceAmount, 100);
            printelement.AddColumnNewRow();
            printelement.AddBlankLine();
            printelement.Font(ExtDesk_Font.Arial_9pt_Bold);
            printelement.AddHorizontalRule();

            printelement.AddColumnText("", 350);
            printelement.AddColumnText("STATEMENT", 150);
            printelement.AddColumnNewRow();

            printelement.AddColumnText("Due Date", 90);
            // The leading spaces push the headings over toward the right-aligned amounts below
            // them.
            printelement.AddColumnText("    Amt Due", 100);
            printelement.AddColumnText("    Amt Rec'd", 100);
            printelement.AddColumnText("Rec'd Date", 90);
            printelement.AddColumnText("Open Balance", 125);
            printelement.AddColumnText("Notes", 310);
            printelement.AddColumnNewRow();

            printelement.AddHorizontalRule();
        } //END FUNCTION


        public void Print_InvoiceLine(ExtDesk_i_PrintElement printelement) {
            printelement.Font(ExtDesk_Font.Arial_9pt_Regular);
            printelement.AddColumnDate(this.InvoiceLineDueDate, 90);
            printelement.AddColumnDecimal(this.InvoiceLineAmount, 100);
            printelement.AddColumnDecimal(this.InvoiceLineAmountReceived, 100);

            // A received date equal to 31 Dec 2075 prints as an empty cell, so a line with no
            // payment recorded shows no date; the empty text keeps the 90 width so the columns
            // after it stay aligned.
            if (InvoiceLineDatePmtEntered == new DateTime (2075,12,31) )
                printelement.AddColumnText("", 90);
            else
                printelement.AddColumnDate(this.InvoiceLineDatePmtEntered, 90);

            printelement.AddColumnDecimal(this.InvoiceLineAmountOpen, 100);
            printelement.AddColumnText(this.InvoiceLineNote, 310);
            printelement.AddColumnNewRow();

        } //END FUNCTION


        /// <summary>
        /// The Total label spans 190, the width of the Due Date and Amt Due columns together, so
        /// the paid total falls under Amt Rec'd; the open balance is put in a 190 column after
        /// that.
        /// </summary>
        public void Print_InvoiceTotal(ExtDesk_i_PrintElement printelement) {
            printelement.AddColumnNewRow();
            printelement.AddBlankLine();
            printelement.Font(ExtDesk_Font.Arial_9pt_Bold);
            printelement.AddColumnText("  Total", 190);
            printelement.AddColumnDecimal(this.InvoiceTotalPaid, 99);
            printelement.AddColumnDecimal(this.InvoiceOpenBalance, 190);
        } //END FUNCTION


        public void Print_StaticHeader(ExtDesk_i_PrintElement printelement) {
            // The logo is loaded from the program's resources on every call to this method.
            Bitmap logo = TrlDesk_Resource.GetImage(this.context, "tb_logo_v2.bmp");

            // Grid lines are switched off before the logo and address box are drawn, so those
            // appear without grid lines.
            printelement.AddColumnShowGridLines(false);
            printelement.AddBitmap(logo, false);

            printelement.AddColumnText("", 50);
            printelement.AddLabelAddressBox(265, 100, this.CompanyAddress);

            // These eleven empty rows leave room for the logo and the 100-high address box, so the
            // next section prints below them rather than on top of them.
            printelement.AddColumnNewRow(); //X 11
            printelement.AddColumnNewRow();
            printelement.AddColumnNewRow();
            printelement.AddColumnNewRow();
            printelement.AddColumnNewRow();
            printelement.AddColumnNewRow();
            printelement.AddColumnNewRow();
            printelement.AddColumnNewRow();
            printelement.AddColumnNewRow();
            printelement.AddColumnNewRow();
            printelement.AddColumnNewRow();

        }


    } //END CLASS

} //END NAMESPACE
