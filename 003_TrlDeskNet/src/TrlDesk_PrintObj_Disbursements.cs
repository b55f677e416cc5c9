/*
 * Prints one part of a disbursements-by-time report on each Print call, and the bodystyle string
 * set beforehand chooses the part. The caller fills the public fields for that part, sets
 * bodystyle to "header", "body" or "footer", and then calls Print with the element to write into.
 * Print only reads the fields, so they keep their values between calls until the caller changes
 * them.
 */
using System;
using TrlCore;
using ExtDeskNet;
using System.Drawing;
namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_Disbursements : ExtDesk_i_PrintIprintable
    {
        public TrlCore_Context context { get; set; }
        public bool newPage = false;
        public bool newHeader = false;
        public decimal decamount = 0M;
        public decimal decbalance = 0M;
        public System.Int32 Id = 0;
        public System.Drawing.Bitmap newBmp = null;
        public DateTime dtBegin = DateTime.MinValue;
        public DateTime dtEnd = DateTime.MinValue;
        public string bodystyle;
        public string checknumber;
        public string CompanyName;
        public string date;
        public string Email;
        public string FirstName;
        public string LastName;
        public string Memo;

        public TrlDesk_PrintObj_Disbursements(TrlCore_Context context)
        {
            this.context = context;
        }
        public void Print(ExtDesk_i_PrintElement printelement)
        {

            // A bodystyle outside the listed cases matches nothing, so Print adds no output. This
            // includes a null bodystyle, because a switch on a null string falls through every
            // case.
            switch (bodystyle)
            {
                case "header":
                    // ToString("d") uses the current culture's short date pattern. A date left at
                    // DateTime.MinValue prints as the first day of year 1.
                    printelement.AddText("Disbursements by Time Report - " + dtBegin.ToString("d")
                        + " to " + dtEnd.ToString("d"));
                    printelement.AddHorizontalRule();
                    printelement.AddColumnText("Amount", 100);
                    printelement.AddColumnText("Check Number", 100);
                    printelement.AddColumnText("Date", 100);
                    printelement.AddColumnText("Payee Name", 200);
                    printelement.AddColumnText("Memo", 100);

                    break;
                case "body":
                    // Each body row begins with a new column row, so rows stack below the header
                    // labels instead of continuing them.
                    printelement.AddColumnNewRow();

                    printelement.AddColumnDecimal(decamount, 100);
                    printelement.AddColumnText(checknumber, 100);
                    printelement.AddColumnText(date, 100);
                    printelement.AddColumnText(CompanyName, 200);
                    printelement.AddColumnText(Memo, 150);

                    break;
                case "footer":
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("Total Amount", 100);
                    printelement.AddColumnNewRow();
                    // The footer reads the same decamount field that each body row uses, so the
                    // caller must store the report total there before this call.
                    printelement.AddColumnDecimal(decamount, 100);
                  
                    break;
            }
        }
    }
}
