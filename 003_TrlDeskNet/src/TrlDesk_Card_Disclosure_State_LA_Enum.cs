using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.VisualBasic;

namespace TrlDeskNet
{
    public static class TrlDesk_Card_Disclosure_State_LA_Enum
    {

        public const int CampaignParaphernalia = (int)1;

        /// <summary>
        /// Form ids run 0 to 10 with no gap, and F200 continues at 5 right after F104.
        /// </summary>
        public const int LA_F100 = (int)0;
        public const int LA_F101 = (int)1;
        public const int LA_F102 = (int)2;
        public const int LA_F103 = (int)3;
        public const int LA_F104 = (int)4;

        public const int LA_F200 = (int)5;
        public const int LA_F201 = (int)6;
        public const int LA_F202 = (int)7;
        public const int LA_F203 = (int)8;
        public const int LA_F204 = (int)9;
        public const int LA_F205 = (int)10;

        /// <summary>
        /// These codes reuse 1 to 5 and repeat values, so a switch cannot list two equal constants
        /// as separate cases.
        /// </summary>
        public const int NewspaperAdvertising = (int)5;
        public const int Other = (int)3;
        public const int Organization = (int)3; // other and organization can be combined.
        public const int RadioAdvertising = (int)4;
        public const int TVAdvertising = (int)1;
        public const int TicketSale = (int)2;
        public const int Workers = (int)2;

        /// <summary>
        /// Expenditure type ids (Invoice.ExpenditureTypeId) of the payees that F103 lists; the
        /// seeded FEC types (1 to 15) hold none of them.
        /// </summary>
        public enum ExpenditureType
        {
            COMMITTEE_LIKE_ENTITY = 83101,
            LOBBYIST = 83102,
            ORGANIZATION = 83103,
        }

    }
}
