/*
 * Holds six text values as public strings, three under the General prefix and three under the
 * Primary prefix. Each value stays unparsed text and is null until assigned.
 */
using TrlCore;

namespace FecDisclosure
{
    public class TrlDesk_Compact_Disclosure_FEC_Form3_F3Z1 {
        //Text
        public string ctlF3ZGeneralGross_Text;
        public string ctlF3ZGeneralNetReceipts_Text;
        public string ctlF3ZGeneralPersonal_Text;
        public string ctlF3ZPrimaryGross_Text;
        public string ctlF3ZPrimaryNetReceipts_Text;
        public string ctlF3ZPrimaryPersonal_Text;
        public TrlDesk_Compact_Disclosure_FEC_Form3_F3Z1() {
        }
    }
}
