/*
 * Builds query-string fragments from address parts: each non-null part becomes an "&name=value"
 * pair, with spaces turned into '+' in street, city and zip code but not in state or country.
 * GetDirAddr_Static does the same, putting a caller-given prefix before short one-letter keys.
 */
using System;
namespace ExtCore
{
    public class ExtCore_Mapquest
    {
        public ExtCore_Context context;
        public ExtCore_Mapquest(ExtCore_Context context)
        {
            this.context = context;
        }
		public static string GetAddr_Static(ExtCore_Context context, string strStreet, string strCity, string strState, string strZipCode, string strCountry) {
			// Starting empty means all-null input returns an empty string, and otherwise the
			// result always begins with '&'.
			string strAddr="";
			if(strStreet!=null) {
				strAddr=strAddr+"&address="+strStreet.Replace(' ', '+');
			}
			if(strCity!=null) {
				strAddr=strAddr+"&city="+strCity.Replace(' ', '+');
			}
			if(strZipCode!=null) {
				strAddr=strAddr+"&zipcode="+strZipCode.Replace(' ', '+');
			}
			if(strState!=null) {
				strAddr=strAddr+"&state="+strState;
			}
			if(strCountry!=null) {
				strAddr=strAddr+"&country="+strCountry;
			}
			return strAddr;
		}
        public static string GetDirAddr_Static(ExtCore_Context context, string strPrefix, string strStreet, string strCity, string strState, string strZipCode, string strCountry)
        {
            string strAddr="";
            if(strStreet!=null)
            {
                // With prefix "1" and street "Main St", this appends "&1a=Main+St".
                strAddr=strAddr+"&"+strPrefix+"a="+strStreet.Replace(' ', '+');
            }
            if(strCity!=null)
            {
                strAddr=strAddr+"&"+strPrefix+"c="+strCity.Replace(' ', '+');
            }
            if(strZipCode!=null)
            {
                strAddr=strAddr+"&"+strPrefix+"z="+strZipCode.Replace(' ', '+');
            }
            if(strState!=null)
            {
                strAddr=strAddr+"&"+strPrefix+"s="+strState;
            }
            if(strCountry!=null)
            {
                strAddr=strAddr+"&"+strPrefix+"c="+strCountry;
            }
            return strAddr;
        }
    }
}
