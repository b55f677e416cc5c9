/*
 * Static string helpers: thousands-grouped integer formatting, single-quote literal escaping and
 * an ASCII digits-only test.
 */
namespace ExtCore
{
    public class ExtCore_Mobi_Table_Util
    {

        public ExtCore_Context context;

        public ExtCore_Mobi_Table_Util(ExtCore_Context context)   
        {
            this.context = context;
        }




        /// <summary>
        /// The trailing 0 in the mask keeps zero as "0". 1234567 gives "1,234,567", with the group
        /// separator taken from the current culture.
        /// </summary>
        public static string GetFormattedInt32(ExtCore_Context context, int intValue)
        {
            string strMask = "###,###,###,##0";
            return intValue.ToString(strMask);
        }



        /// <summary>
        /// Wraps the text in single quotes and doubles each inner quote, so it's becomes 'it''s'
        /// and an empty string becomes ''.
        /// </summary>
        public static string GetLiteral(ExtCore_Context context, string strSource)
        {
            string strResult = "\'";

            for (int intPos = 0; intPos < strSource.Length; intPos = intPos + 1)
            {
                if (strSource[intPos] == '\'')
                {
                    strResult = strResult + "\'\'";
                }
                else
                {
                    strResult = strResult + strSource[intPos];
                }
            }

            strResult = strResult + "\'";

            return strResult;
        }


        /// <summary>
        /// Accepts only '0' to '9', so "", "-1", "1.5" and " 7" all return false.
        /// </summary>
        public static bool IsStringNumeric(ExtCore_Context context, string strWork)
        {
            if (strWork.Length == 0)
                return false;


            char ch;


            for (int iPos = 0; iPos < strWork.Length; iPos++)
            {

                ch = (char)strWork[iPos];

                if ((ch < '0') || (ch > '9'))
                    return false;

            }

            return true;


        }

    }
}
