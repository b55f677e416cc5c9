/*
 * Holds one postal address: a name, three street lines, a city/state/zip line and a nation.
 * Constructors set only the context, set the context plus the five name and address lines, or set
 * all of those plus the nation. Fields set by no constructor stay null until assigned.
 */
using System.Collections;

using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_i_Draw_LabelAddress
    {
        public ExtCore_Context context { get; set; }

        public string CityStateZip;
        public string Name;
        public string Street1;
        public string Street2;
        public string Street3;
        public string Nation;

        public ArrayList _LabelItemList;

        public ExtDesk_i_Draw_LabelAddress(ExtCore_Context context)
        {
            this.context = context;
        }

        /// <summary>
        /// This constructor leaves Nation null.
        /// </summary>
        public ExtDesk_i_Draw_LabelAddress(ExtCore_Context context, string strName, string strStreet1, string strStreet2, string strStreet3, string strCityStateZip)
        {
            this.context = context;
            Name = strName;
            Street1 = strStreet1;
            Street2 = strStreet2;
            Street3 = strStreet3;
            CityStateZip = strCityStateZip;
        }

        public ExtDesk_i_Draw_LabelAddress(ExtCore_Context context, string strName, string strStreet1, string strStreet2, string strStreet3, string strCityStateZip, string strCountry)
        {
            this.context = context;
            Name = strName;
            Street1 = strStreet1;
            Street2 = strStreet2;
            Street3 = strStreet3;
            CityStateZip = strCityStateZip;
            Nation = strCountry;
        }
    }
}
