using System.Drawing.Printing;
using ExtCore;
using System;


namespace ExtDeskNet
{
    /// <summary>
    /// Extension methods for Registry
    /// </summary>
    public static class ExtDesk_SqlTableExtensionMethods_Registry
    {
        /// <summary>
        /// This function gets the registry entry for margins.
        /// </summary>
        /// <param name="sqlregistry">Extension object</param>
        /// <param name="sqlconn">SQL connection</param>
        /// <param name="intUserKey">User key</param>
        /// <param name="intKey">Key value</param>
        /// <returns></returns>
        public static Margins GetRegistryMargins(this ExtCore_SqlTable_Registry sqlregistry, ExtCore_SqlConn sqlconn, int intUserKey, int intKey)
        {
            return (sqlregistry.GetRegistryMargins(sqlconn, intUserKey, intKey, 0));
        }

        /// <summary>
        /// This function gets the registry entry for margins.
        /// </summary>
        /// <param name="sqlregistry">Extension object</param>
        /// <param name="sqlconn">SQL connection</param>
        /// <param name="intUserKey">User key</param>
        /// <param name="intKey">Key value</param>
        /// <param name="intSubKey">Sub Key value</param>
        /// <returns></returns>
        public static Margins GetRegistryMargins(this ExtCore_SqlTable_Registry sqlregistry, ExtCore_SqlConn sqlconn, int intUserKey, int intKey, int intSubKey)
        {
            return ( sqlregistry.GetRegistryMargins( sqlconn, intUserKey, intKey, intSubKey, null));
        }
        /// <summary>
        /// This function gets the registry entry for margins.
        /// </summary>
        /// <param name="sqlregistry">Extension object</param>
        /// <param name="sqlconn">SQL connection</param>
        /// <param name="intUserKey">User key</param>
        /// <param name="intKey">Key value</param>
        /// <param name="intSubKey">Sub Key value</param>
        /// <returns></returns>
        public static Margins GetRegistryMargins(this ExtCore_SqlTable_Registry sqlregistry, ExtCore_SqlConn sqlconn, int intUserKey, int intKey, int intSubKey, Margins marginsDefault)
        {
            bool flgDnu;
            string[] strarrayItems;

            string strMargins = sqlregistry.GetRegistry(sqlconn, intUserKey, intKey, intSubKey);
            // Trim runs on the stored value, so a null from GetRegistry would throw here.
            strMargins = strMargins.Trim();

            // The caller's default is returned for an empty value, a count other than four, or any
            // part that fails to parse; with the shorter overloads that default is null.
            if (strMargins == "")
            {
                return (  marginsDefault);
            };

            // The expected form is "left,right,top,bottom", for example "50,50,75,75".
            strarrayItems = strMargins.Split(',');
            if (strarrayItems.Length != 4)
            {
                return (  marginsDefault);
            };

            Margins marginsMargins = new Margins();

            marginsMargins.Left = ExtCore_Int32.Parse(sqlregistry.context, strarrayItems[0], out flgDnu);
            if (flgDnu)
            {
                return ( marginsDefault);
            };
            marginsMargins.Right = ExtCore_Int32.Parse(sqlregistry.context, strarrayItems[1], out flgDnu);
            if (flgDnu)
            {
                return (marginsDefault);
            };
            marginsMargins.Top = ExtCore_Int32.Parse(sqlregistry.context, strarrayItems[2], out flgDnu);
            if (flgDnu)
            {
                return (marginsDefault);
            };
            marginsMargins.Bottom = ExtCore_Int32.Parse(sqlregistry.context, strarrayItems[3], out flgDnu);
            if (flgDnu)
            {
                return ( marginsDefault);
            };
            return (  marginsMargins);
        }
    }
}
