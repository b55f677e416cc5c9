/*
 * Builds map place URLs from address parts by joining them with ",+" and turning spaces into plus
 * signs, so the address forms a single URL path segment.
 */
namespace ExtCore {
	public class ExtCore_GoogleMap {
		public ExtCore_Context context;
		public ExtCore_GoogleMap(ExtCore_Context context) {
			this.context = context;
		}

		// Get AddrStr
		public static string GetAddr_Static(ExtCore_Context context, string strStreet,
				string strCity, string strState, string strZipCode, string strCountry)
		{
			// Parts are appended in the order street, city, state, zip, country, and each null
			// part is skipped: street "1 Main St", city null, state "CA" gives "1+Main+St,+CA"; a
			// null street makes the result start with ",+".
			string strAddr = "";
			if (strStreet!=null)
				strAddr += strStreet.Replace(' ', '+');
			if (strCity!=null)
				strAddr += ",+"+strCity.Replace(' ', '+');
			// State and country are appended with their spaces unchanged.
			if (strState!=null)
				strAddr += ",+"+strState;
			if (strZipCode!=null)
				strAddr += ",+"+strZipCode.Replace(' ', '+');
			if (strCountry!=null)
				strAddr += ",+"+strCountry;
			return strAddr;
		}

		public static string GetDirAddr_Static(ExtCore_Context context, string strPrefix,
				string strStreet, string strCity, string strState, string strZipCode, string strCountry)
		{
			return "";
		}

		// Get Url
		public static string GetUrl_Static(ExtCore_Context context, string strStreet,
				string strCity, string strState, string strZipCode, string strCountry)
		{
			return "https://www.google.com/maps/place/"+GetAddr_Static(context, strStreet, strCity, strState, strZipCode, strCountry);
		}
		public static string GetUrl_Static(ExtCore_Context context, string strAddress) {
			// Free-form overload that replaces only spaces; a null address throws.
			return "https://www.google.com/maps/place/"+strAddress.Replace(' ', '+');
		}
	}
}
