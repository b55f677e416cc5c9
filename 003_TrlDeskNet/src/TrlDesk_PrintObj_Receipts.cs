/*
 * Draws one piece of a receipts-by-payer report, chosen by bodystyle. The pieces are a title with
 * the date range, a payer block with address lines and column headings, one receipt row, a
 * per-payer total, and a report total. Print reads only the fields that belong to the chosen
 * style.
 */
using System;
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_Receipts : ExtDesk_i_PrintIprintable
    {
        public TrlCore_Context context { get; set; }

        public bool deposited;
        public decimal decAmount = 0;
        public decimal decPayerAmount = 0;
        public decimal decReportAmount = 0;
        public int Id;
        public int payerId;
        public DateTime date;
        public DateTime dtBegin;
        public DateTime dtEnd;
        public string bodystyle;
        public string checknumber;
        public string cityStateZip;
        public string description;
        public string election;
        public string payerName;
        public string street;
        public string street2;
        public TrlCore_SqlTable_ZipCode sqlZipCode;

        public TrlDesk_PrintObj_Receipts(TrlCore_Context context)
        {
            this.context = context;

            // Every instance creates a TrlCore_SqlTable_ZipCode bound to the same context,
            // including instances that only draw a single row.
            sqlZipCode = new TrlCore_SqlTable_ZipCode(context, true);
        }

        public void Print(ExtDesk_i_PrintElement printelement)
        {
            // There is no default case, so a style that matches nothing, including null, prints
            // nothing.
            switch (bodystyle)
            {
                case "header":
                    printelement.AddText("Receipts by Payer Report - " + dtBegin.ToString("d") + " to " + dtEnd.ToString("d"));
                    break;
                case "payer":
                    // A rule of height 2 opens each payer block, and the same rule opens the
                    // report total.
                    printelement.AddHorizontalRuleHeight(2);
                    printelement.AddText(payerName);
                    printelement.AddText(street);
                    // street2 is skipped only when it equals the empty string; a null street2 is
                    // not equal to "", so it still goes to AddText.
                    if (street2 != "") printelement.AddText(street2);
                    printelement.AddText(cityStateZip);
                    printelement.AddHorizontalRule();

                    // The heading widths of 80, 75 and 300 match the amount, date and description
                    // cells of the body rows.
                    printelement.AddColumnText("Amount", 80);
                    printelement.AddColumnText("Date", 75);
                    printelement.AddColumnText("Description", 300);
                    printelement.AddColumnNewRow();
                    break;
                case "body":
                    printelement.AddHorizontalRule();
                    printelement.AddColumnDecimal(decAmount, 80);
                    printelement.AddColumnDate(date, 75);
                    printelement.AddColumnText(description, 300);
                    printelement.AddColumnNewRow();
                    break;
                case "footer":
                    printelement.AddHorizontalRule();
                    // An empty 200-wide cell shifts the per-payer label and amount to the right;
                    // the label cell is 300 wide and the amount cell 100.
                    printelement.AddColumnText("", 200);
                    printelement.AddColumnText("Total Amount Paid by " + payerName, 300);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("", 200);
                    printelement.AddColumnDecimal(decPayerAmount, 100);
                    printelement.AddColumnNewRow();
                    break;
                
                case "reportFooter":
                    printelement.AddHorizontalRuleHeight(2);
                    printelement.AddColumnText("", 200);
                    printelement.AddColumnText("Total Receipts", 100);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("", 200);
                    printelement.AddColumnDecimal(decReportAmount, 100);
                    break;
            }
        }
    }
}
