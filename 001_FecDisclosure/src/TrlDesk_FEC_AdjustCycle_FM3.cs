/*
 * Declares two classes that have only empty constructors and no fields, so their instances carry
 * no data.
 */
using TrlCore;

namespace FecDisclosure
{
    public class TrlDesk_Compact_Disclosure_FEC_AdjustCycle_FM3 {
        public TrlDesk_Compact_Disclosure_FEC_AdjustCycle_FM3() {
        }

    }

    public class TrlDesk_Compact_Disclosure_FEC_AdjustCycle_FM3X {
        public TrlDesk_Compact_Disclosure_FEC_AdjustCycle_FM3X() {
        }
    }

}
