/*
 * Holds a name as text and two optional dates, both null until a caller assigns them.
 */
using System;
using TrlCore;

namespace FecDisclosure
{
    public class TrlDesk_Compact_Disclosure_FEC_F24_Notary {
        public string ctlName_Text;
        public DateTime? ctlDateExpires = null;
        public DateTime? ctlDateNotarized = null;

        public TrlDesk_Compact_Disclosure_FEC_F24_Notary() {
        }


    }
}
