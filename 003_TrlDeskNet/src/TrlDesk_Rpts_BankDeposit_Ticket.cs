/*
 * Prints one piece of a bank deposit ticket, chosen by bodystyle. "header" writes the account, the
 * deposit date and the column titles. "body" writes one check row from date, Name, checknumber and
 * decAmount. "footer" writes the count and the total. The same decAmount field holds one check's
 * amount in a body and the total in the footer, and Run returns the engine unchanged.
 */
using System;

using ExtCore;
using ExtDeskNet;
using TrlCore;
using TrlDeskNet;
using FecDisclosure;


namespace TrlDeskNet
{
    public class TrlDesk_Rpts_BankDeposit_Ticket :  ExtDesk_i_PrintIprintable
    {
    public TrlCore_Context context { get; set; }
        public bool deposited;
        public decimal decAmount;
        public decimal decCount;
        public int Id;
        public DateTime date;
        public DateTime depositDate;
        public String BankName;
        public String bodystyle;
        public String checknumber;
        public String Name;

        public TrlDesk_Rpts_BankDeposit_Ticket(TrlCore_Context context)
        {
            this.context = context;
        } // constructor

        public void Print(ExtDesk_i_PrintElement printelement)
        {
            // Any other bodystyle value, including null, prints nothing.
            switch (bodystyle)
            {
                case "header":
                    printelement.AddText("Deposit Ticket Account: " + BankName);
                    printelement.AddText("Deposit Ticket Date: " + depositDate.ToString("MM/dd/yyyy"));
                    printelement.AddHorizontalRule();
                    printelement.AddColumnText("Date", 80);
                    printelement.AddColumnText("Name", 200);
                    printelement.AddColumnText("Check Number", 100);
                    // The leading spaces move this title toward the right of its 100-wide column,
                    // above the amounts.
                    printelement.AddColumnText("        Amount",100);
                    break;
                case "body":
                    printelement.AddColumnNewRow();
                    printelement.AddColumnDate(date,80);
                    printelement.AddColumnText(Name, 200);
                    printelement.AddColumnText(checknumber, 100);
                    printelement.AddColumnDecimal(decAmount,100);
                    break;
                case "footer":
                    printelement.AddColumnNewRow();
                    printelement.AddColumnText("Count",50);
                    // The blank 330 column makes the footer 50+330+100 = 480 wide, matching the
                    // header's 80+200+100+100 = 480, so Total Amount sits under Amount.
                    printelement.AddColumnText("", 330);
                    printelement.AddColumnText("Total Amount", 100);
                    printelement.AddColumnNewRow();
                    // The count is printed through the decimal column method because decCount is a
                    // decimal.
                    printelement.AddColumnDecimal(decCount, 50);
                    printelement.AddColumnText("", 330);
                    printelement.AddColumnDecimal(decAmount, 100);
                    break;
            }
        }
        public ExtDesk_i_PrintEngine Run(ExtDesk_i_PrintEngine _engine)
        {

            return _engine;
        }
    }
}
