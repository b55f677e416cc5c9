/*
 * Holds a single optional date that stays null until assigned.
 */
using System;
using TrlCore;

namespace FecDisclosure
{
    public class TrlDesk_Compact_Disclosure_FEC_Form6_AmendDate {
        public DateTime? ctlDate = null;
        public TrlDesk_Compact_Disclosure_FEC_Form6_AmendDate() {
        }
    }
}
