/*
 * Lays out a deposit ticket. bodystyle selects a header with account and date, one check row, or a
 * footer total, and Print writes them into the given print element. One instance is made per part,
 * with its fields set before printing.
 */
using ExtCore;
using ExtDeskNet;
using System;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_BankDeposit_Ticket : ExtDesk_i_PrintIprintable
    {
        public bool deposited;

        public decimal decAmount;
        public int Id;

        public DateTime date;

        public DateTime depositDate;
        public string BankName;

        public string bodystyle;

        public string checknumber;

        public string Name;

        public TrlCore_Context context { get; set; }

        //===============================================

        public TrlDesk_PrintObj_BankDeposit_Ticket(TrlCore_Context context)
        {
            this.context = context;
        }

        //=====================================================

        public void Print(ExtDesk_i_PrintElement printelement)
        {
            // A bodystyle that matches no case, null included, prints nothing.
            switch (bodystyle)
            {
                case "header":
                    {
                        printelement.AddText("Deposit Ticket Account: " + BankName);
                        // Uses a custom pattern with zero-padded month and day and a four-digit
                        // year.
                        printelement.AddText("Deposit Ticket Date: " + depositDate.ToString("MM/dd/yyyy"));
                        printelement.AddHorizontalRule();

                        printelement.AddColumnText("Date", 80);
                        printelement.AddColumnText("Name", 200);
                        printelement.AddColumnText("Check Number", 100);
                        printelement.AddColumnText("Amount", 100);
                    }
                    break;

                case "body":
                    {
                        // The widths 80, 200, 100 and 100 match the header widths, so each value
                        // sits under its heading.
                        printelement.AddColumnNewRow();
                        printelement.AddColumnDate(date, 80);
                        printelement.AddColumnText(Name, 200);

                        printelement.AddColumnText(checknumber, 100);
                        printelement.AddColumnDecimal(decAmount, 100);
                    }
                    break;

                case "footer":
                    {
                        printelement.AddColumnNewRow();
                        // The blank 380 spacer equals 80 + 200 + 100, the Date, Name and Check
                        // Number widths, so the label and total line up under Amount; decAmount
                        // here must hold the total.
                        printelement.AddColumnText("", 380);
                        printelement.AddColumnText("Total Amount", 100);

                        printelement.AddColumnNewRow();
                        printelement.AddColumnText("", 380);
                        printelement.AddColumnDecimal(decAmount, 100);
                    }
                    break;
            }
        }
    } // end of TrlDesk_PrintObj
}
