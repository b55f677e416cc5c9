/*
 * Holds three groups of form values as public fields: a committee identifier and address as text,
 * two funds values as text, and a signing date with separate name parts. Every field starts null,
 * and none of the three constructors sets a field.
 */
using System;
using TrlCore;

namespace FecDisclosure
{
    public class TrlDesk_Compact_Disclosure_FEC_Form2_Authorized {
        public string ctlCommitteeName_Text;
        public string ctlFECIDNumber_Text;
        public string ctlStreet1_Text;
        public string ctlStreet2_Text;
        public string ctlCity_Text;
        public string ctlState_Text;
        public string ctlZip_Text;
        public TrlDesk_Compact_Disclosure_FEC_Form2_Authorized() {
        }
    }

    public class  TrlDesk_Compact_Disclosure_FEC_Form2_PersFunds {
        //Text
        public string ctlGeneralFunds_Text;
        public string ctlPrimaryFunds_Text;


        public TrlDesk_Compact_Disclosure_FEC_Form2_PersFunds() {
        }
    }
    public class TrlDesk_Compact_Disclosure_FEC_Form2_CandSigned {
        /// <summary>
        /// Null means no signing date is set, and each name part is kept as its own string.
        /// </summary>
        public DateTime? ctlDate = null;
        public string ctlNameFirst_Text;
        public string ctlNameLast_Text;
        public string ctlNameMiddle_Text;
        public string ctlNamePrefix_Text;
        public string ctlNameSuffix_Text;

        public TrlDesk_Compact_Disclosure_FEC_Form2_CandSigned(TrlCore_SqlTable_Voter sqlvoter) {
        }
    }

}
