/*
 * Renders one part of a bank deposit report. The bodyStyle string picks a header, a data row or a
 * total footer, and Print writes text and columns into the supplied print element. The caller
 * makes one instance per part and sets bodyStyle and the matching fields first.
 */
using ExtCore;
using ExtDeskNet;
using System;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_BankDeposit : ExtDesk_i_PrintIprintable
    {
        public bool boolDeposited;

        public decimal decAmount;
        public decimal decBalance;

        public DateTime Date;

        public DateTime DtBegin;

        public DateTime DtEnd;
        public string BankName;

        public string bodyStyle;

        public string CompanyName;

        public string ID;

        public string Memo;

        public TrlCore_Context context { get; set; }

        //==================================

        public TrlDesk_PrintObj_BankDeposit(TrlCore_Context context)
        {
            this.context = context;
        }

        //==========================================

        public void Print(ExtDesk_i_PrintElement printelement)
        {
            // Arial 8pt regular is set on every call, and a style not listed below prints nothing
            // else.
            printelement.Font(ExtDesk_Font.Arial_8pt_Regular);
            switch (bodyStyle)
            {
                case "header":
                    {
                        // Dates use the "d" short-date pattern of the current culture.
                        printelement.AddText("Bank Deposit Report" + " - " + DtBegin.ToString("d") + " to " + DtEnd.ToString("d"));
                        printelement.AddHorizontalRule();

                        printelement.AddColumnText("Amount", 100);
                        printelement.AddColumnText("Deposited", 80);
                        printelement.AddColumnText("Date", 100);
                        printelement.AddColumnText("ID", 20);
                        printelement.AddColumnText("Bank Name", 100);
                    }
                    break;

                case "body":
                    {
                        // Each body instance opens its own row, so rows follow the order in which
                        // instances are printed.
                        printelement.AddColumnNewRow();
                        printelement.AddColumnDecimal(decAmount, 100);

                        printelement.AddColumnBool(boolDeposited, 80);

                        printelement.AddColumnDate(Date, 100);

                        printelement.AddColumnText(ID, 20);

                        printelement.AddColumnText(BankName, 250);
                    }
                    break;

                case "footer":
                    {
                        // The footer reuses decAmount for the total, so the footer instance must
                        // hold the summed amount, printed on the row below its label.
                        printelement.AddColumnNewRow();
                        printelement.Font(ExtDesk_Font.Arial_8pt_Regular);
                        printelement.AddColumnText("Total Amount", 100);

                        printelement.AddColumnNewRow();
                        printelement.AddColumnDecimal(decAmount, 100);
                    }
                    break;
            }
        }
    } // end of TrlDesk_PrintObj
}
