/*
 * Groups the parts of a postal address with district, precinct and delivery fields, an effective
 * date and a context reference. One constructor sets only the context. The other also fills the
 * three street lines, city, state and ZIP code.
 */
using System;
using System.Xml.Serialization;

namespace TrlCore
{
    public class TrlCore_Tuple_AddressBlock
    {
        public TrlCore_Context context;

        public DateTime EffectiveDate;
        public string CarrierRoute;
        public string CD;
        public string City;
        public string County;
        public string DeliveryPoint;
        public string LD;
        public string Nation;
        public string PrecinctCode;
        public string PrecinctName;
        public string SD;
        public string State;
        public string Street1;
        public string Street2;
        public string Street3;
        public string StreetFraction;
        public string StreetName;
        public string StreetNumber;
        public string ZipCode;

        /// <summary>
        /// Every address field keeps its default here: null for each string and DateTime.MinValue
        /// for EffectiveDate.
        /// </summary>
        public TrlCore_Tuple_AddressBlock(TrlCore_Context context)
        {
            this.context = context;
        }

        /// <summary>
        /// Fields not among the arguments keep their defaults, such as County, the precinct fields,
        /// StreetNumber and EffectiveDate.
        /// </summary>
        public TrlCore_Tuple_AddressBlock(TrlCore_Context context, string strStreet1, string strStreet2, string strStreet3, string strCity, string strState, string strZipCode)
        {
            this.context = context;
            this.City = strCity;
            this.State = strState;
            this.Street1 = strStreet1;
            this.Street2 = strStreet2;
            this.Street3 = strStreet3;
            this.ZipCode = strZipCode;
        }
    }
}
