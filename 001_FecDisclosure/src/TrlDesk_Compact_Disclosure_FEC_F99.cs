/*
 * Holds two text values as public strings, each null until a caller assigns it.
 */
using TrlCore;

namespace FecDisclosure
{
    public class TrlDesk_Compact_Disclosure_FEC_F99 {
        //Text
        public string ctlTextCode_Text;
        public string ctlMiscType_Text;

        public TrlDesk_Compact_Disclosure_FEC_F99() {
        }

    }
}
