/*
 * Holds one optional date and four checkbox flags as public fields. The date starts null and every
 * flag starts false until a caller sets it.
 */
using System;
using TrlCore;

namespace FecDisclosure
{
    public class TrlDesk_Compact_Disclosure_FEC_Form1 {
        //Date
        public DateTime? ctlForm1DateEffective = null;
        //CheckBox
        public bool ctlForm1CmmtEmailChanged_Checked = false;
        public bool ctlForm1CmmtIsLobbyistRegistrantPAC_Checked = false;
        public bool ctlForm1CmmtNameChanged_Checked = false;
        public bool ctlForm1CmmtWebsiteChanged_Checked = false;

        public TrlDesk_Compact_Disclosure_FEC_Form1() {
        }
    }

}
