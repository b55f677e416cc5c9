/*
 * Holds one account's ID, name, label, beginning-balance box and credit-card flag for a disclosure
 * screen. The constructor only stores the context and leaves the remaining fields for the caller
 * to set.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using FecDisclosure;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Disclosure_NC_AccountBalance
    {
        public TrlCore_Context context { set; get; }
        public int intAccountID = 0;
        public string strAccountName;
        public ExtDesk_Label labelAccountName;
        public ExtDesk_DecimalBox ctlBeginningBalance;
        public bool flgCreditCard = false;

        public TrlDesk_Disclosure_NC_AccountBalance(TrlCore_Context context)
        {
            this.context = context;
        }
    }
}
