/*
 * Prints a payee-totals report for one amount range, one part per Print call, with the part chosen
 * by bodystyle. A "header" call writes the title, the range text and the dates. Each "body" call
 * writes one payee block: name, address lines, and that payee's total taken from decamount. A
 * "reportfooter" call writes decGrandTotal. The caller sets the fields for a part before calling
 * Print, since Print computes nothing and only reads them.
 */
using System;
using TrlCore;
using ExtDeskNet;
using System.Drawing;
namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_Disbursements_byAmount : ExtDesk_i_PrintIprintable
    {
        public TrlCore_Context context { get; set; }
        public bool newPage = false;
        public bool newHeader = false;
        public decimal decamount = 0M;
        public decimal decbalance = 0M;
        public decimal decGrandTotal = 0M;
        public decimal maximum = 0m;
        public decimal minimum = 0m;
        public System.Int32 Id = 0;
        public System.Int32 payeeId = 0;
        public System.Drawing.Bitmap newBmp = null;
        public DateTime dtBegin = DateTime.MinValue;
        public DateTime dtEnd = DateTime.MinValue;
        public string bodystyle;
        public string Category;
        public string checknumber;
        public string cityStateZip;
        public string date;
        public string Description;
        public string Email;
        public string FirstName;
        public string LastName;
        public string Memo;
        public string payeeName;
        public string strAmountRange;
        public string Street;
        public string Street2;
        public string strZip;
        public string Type;
        public TrlCore_SqlTable_ZipCode sqlZipCode = null;

        public TrlDesk_PrintObj_Disbursements_byAmount(TrlCore_Context context)
        {
            this.context = context;
            // The zip code table object gets the same context, and a new one is built every time
            // this print object is constructed.
            sqlZipCode = new TrlCore_SqlTable_ZipCode(context, true);
        }

        public void Print(ExtDesk_i_PrintElement printelement)
        {

            switch (bodystyle)
            {
                case "header":
                    // strAmountRange is joined straight before "- " with no space added, so any
                    // spacing has to come from the caller's text. A null range concatenates as
                    // empty.
                    printelement.AddText("Payee Totals " + strAmountRange + "- " + dtBegin.ToString("d")
                        + " to " + dtEnd.ToString("d"));

                    printelement.AddHorizontalRule();

                    break;
                case "body":
                    // The height-3 rule at the top of each payee block sets one payee apart from
                    // the one before it.
                    printelement.AddHorizontalRuleHeight(3f);

                    printelement.AddText(payeeName);
                    printelement.AddText(Street);
                    // Only an empty Street2 skips the second street line. A null Street2 is not
                    // equal to "", so it is still passed to AddText.
                    if (Street2 != "") printelement.AddText(Street2);
                    printelement.AddText(cityStateZip);
                    printelement.AddHorizontalRule();

                    // The label and the amount sit on separate column rows, so the payee total
                    // prints under the label rather than beside it.
                    printelement.AddColumnText("Total Disbursements to " + payeeName, 383);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnDecimal(decamount, 125);
                    printelement.AddColumnNewRow();
                    printelement.AddHorizontalRule();
                    break;
                // This class answers to "reportfooter", not "footer". A caller passing "footer"
                // gets no output here.
                case "reportfooter":
                    printelement.AddHorizontalRuleHeight(3f);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("Total Disbursements for Report", 175);
                    printelement.AddColumnNewRow();
                    printelement.AddColumnDecimal(decGrandTotal, 125);
                    printelement.AddColumnNewRow();
                    break;
            }
        }
    }
}
