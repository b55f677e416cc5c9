using System;

namespace ExtCore
{
    /// <summary>
    /// Per-user settings of the signed-on user, kept in the registry table (ExtCore_SqlTable_Registry)
    /// under UserId = the user's voter id, as TrlCore_Global_Registry and LoadCachedData load them.
    /// The plain getters read the database; the FromCache getters read the rows loaded into
    /// global.sqlregistry. Setters without a connection write the database and those cached rows
    /// in one audit transaction (SetRegistryCache); setters given a connection write through it.
    /// Values are stored as text the same way the registry table's typed setters write them.
    /// </summary>
    public static class ExtCore_User
    {
        /// <summary>
        /// Registry keys of the custom walk list options. Walking_List_PrintLabel_ takes the
        /// attribute id as its SubKey.
        /// </summary>
        public static class RegistryName
        {
            public const int Walking_List_FontSize = 54901;
            public const int Walking_List_HorzVert = 54902;
            public const int Walking_List_NameFirstLast = 54903;
            public const int Walking_List_NameIncludeMiddle = 54904;
            public const int Walking_List_NameIncludeMiddleIsInitial = 54905;
            public const int Walking_List_NameIncludeMiddleIsPrefix = 54906;
            public const int Walking_List_NameIncludeMiddleIsSuffix = 54907;
            public const int Walking_List_PhoneIncludeBrackets = 54908;
            public const int Walking_List_PrintGridLines = 54909;
            public const int Walking_List_PrintLabel_ = 54910;
            public const int Walking_List_PrintLabel_End_Column = 54911;
            public const int Walking_List_PrintNewPageStreetOddEven = 54912;
            public const int Walking_List_PrintOrder = 54913;
            public const int Walking_List_PrintSize_AffidavitNumber = 54914;
            public const int Walking_List_PrintSize_Age = 54915;
            public const int Walking_List_PrintSize_ID = 54916;
            public const int Walking_List_PrintSize_Item1 = 54917;
            public const int Walking_List_PrintSize_Item2 = 54918;
            public const int Walking_List_PrintSize_Item3 = 54919;
            public const int Walking_List_PrintSize_Item4 = 54920;
            public const int Walking_List_PrintSize_Item5 = 54921;
            public const int Walking_List_PrintSize_Item6 = 54922;
            public const int Walking_List_PrintSize_Name = 54923;
            public const int Walking_List_PrintSize_Party = 54924;
            public const int Walking_List_PrintSize_Phone = 54925;
            public const int Walking_List_PrintSize_RegDate = 54926;
            public const int Walking_List_PrintSize_UserDate01 = 54927;
            public const int Walking_List_PrintSize_UserDate02 = 54928;
            public const int Walking_List_PrintSize_UserDate03 = 54929;
            public const int Walking_List_PrintSize_UserDecimal01 = 54930;
            public const int Walking_List_PrintSize_UserDecimal02 = 54931;
            public const int Walking_List_PrintSize_UserDecimal03 = 54932;
            public const int Walking_List_PrintSize_UserText01 = 54933;
            public const int Walking_List_PrintSize_UserText02 = 54934;
            public const int Walking_List_PrintSize_UserText03 = 54935;
            public const int Walking_List_PrintSize_UserText04 = 54936;
            public const int Walking_List_PrintSize_UserText05 = 54937;
            public const int Walking_List_PrintSize_UserText06 = 54938;
            public const int Walking_List_PrintSize_UserText07 = 54939;
            public const int Walking_List_PrintSize_UserText08 = 54940;
            public const int Walking_List_PrintSize_UserText09 = 54941;
            public const int Walking_List_PrintSize_UserText10 = 54942;
            public const int Walking_List_PrintSize_UserText11 = 54943;
            public const int Walking_List_PrintSize_UserText12 = 54944;
            public const int Walking_List_PrintSize_Voter = 54945;
            public const int Walking_List_PrintSkipHouseholdWhenPhoneNumbersmissing = 54946;
            public const int Walking_List_PrintStreetDupPrint = 54947;
            public const int Walking_List_PrintTB_01 = 54948;
            public const int Walking_List_PrintTB_02 = 54949;
            public const int Walking_List_PrintTB_03 = 54950;
            public const int Walking_List_PrintTB_04 = 54951;
            public const int Walking_List_PrintTB_05 = 54952;
            // The options card reads these six under the shorter names; they are the same keys.
            public const int WalkList_FontSize = Walking_List_FontSize;
            public const int WalkList_PrintGridLines = Walking_List_PrintGridLines;
            public const int WalkList_PrintNewPageStreetOddEven = Walking_List_PrintNewPageStreetOddEven;
            public const int WalkList_PrintOrder = Walking_List_PrintOrder;
            public const int WalkList_PrintSkipHouseholdWhenPhoneNumbersmissing = Walking_List_PrintSkipHouseholdWhenPhoneNumbersmissing;
            public const int WalkList_PrintStreetDupPrint = Walking_List_PrintStreetDupPrint;
        }

        private static int UserKey(ExtCore_Context context)
        {
            return context.global.LogonUserIdFromVoterTable;
        }
        private static ExtCore_SqlTable_Registry NewTable(ExtCore_Context context)
        {
            return new ExtCore_SqlTable_Registry(context, context.global.sqldatabasePrimary, true);
        }
        private static ExtCore_SqlTable_Registry CacheTable(ExtCore_Context context)
        {
            return context.global.sqlregistry;
        }

        //  ***************  database reads  ***************
        public static string GetRegistry(ExtCore_Context context, int intKey, string strDefault)
        {
            return GetRegistry(context, intKey, 0, strDefault);
        }
        public static string GetRegistry(ExtCore_Context context, int intKey, int intSubKey, string strDefault)
        {
            return NewTable(context).GetRegistry(null, UserKey(context), intKey, intSubKey, strDefault);
        }
        public static bool GetRegistryBool(ExtCore_Context context, int intKey)
        {
            return GetRegistryBool(context, intKey, 0, false);
        }
        public static bool GetRegistryBool(ExtCore_Context context, int intKey, bool flgDefault)
        {
            return GetRegistryBool(context, intKey, 0, flgDefault);
        }
        public static bool GetRegistryBool(ExtCore_Context context, int intKey, int intSubKey, bool flgDefault)
        {
            return NewTable(context).GetRegistryBool(null, UserKey(context), intKey, intSubKey, flgDefault);
        }
        public static decimal GetRegistryDecimal(ExtCore_Context context, int intKey, decimal decDefault)
        {
            return GetRegistryDecimal(context, intKey, 0, decDefault);
        }
        public static decimal GetRegistryDecimal(ExtCore_Context context, int intKey, int intSubKey, decimal decDefault)
        {
            return NewTable(context).GetRegistryDecimal(null, UserKey(context), intKey, intSubKey, decDefault);
        }
        public static int GetRegistryInt(ExtCore_Context context, int intKey, int intDefault)
        {
            return GetRegistryInt(context, intKey, 0, intDefault);
        }
        public static int GetRegistryInt(ExtCore_Context context, int intKey, int intSubKey, int intDefault)
        {
            return NewTable(context).GetRegistryInt(null, UserKey(context), intKey, intSubKey, intDefault);
        }

        //  ***************  cached reads  ***************
        public static string GetRegistryFromCache(ExtCore_Context context, int intKey, string strDefault)
        {
            return GetRegistryFromCache(context, intKey, 0, strDefault);
        }
        public static string GetRegistryFromCache(ExtCore_Context context, int intKey, int intSubKey, string strDefault)
        {
            return CacheTable(context).GetRegistryFromCache(UserKey(context), intKey, intSubKey, strDefault);
        }
        public static bool GetRegistryFromCacheBool(ExtCore_Context context, int intKey, bool flgDefault)
        {
            return GetRegistryFromCacheBool(context, intKey, 0, flgDefault);
        }
        public static bool GetRegistryFromCacheBool(ExtCore_Context context, int intKey, int intSubKey, bool flgDefault)
        {
            return CacheTable(context).GetRegistryFromCacheBool(UserKey(context), intKey, intSubKey, flgDefault);
        }
        /// <summary>
        /// A cached read that also sees a value not yet in the cached rows (stored after they were
        /// loaded, e.g. by another session): a miss is read from the database.
        /// </summary>
        public static bool GetRegistryFromCacheNewBool(ExtCore_Context context, int intKey, bool flgDefault)
        {
            return GetRegistryFromCacheNewBool(context, intKey, 0, flgDefault);
        }
        public static bool GetRegistryFromCacheNewBool(ExtCore_Context context, int intKey, int intSubKey, bool flgDefault)
        {
            ExtCore_SqlTable_Registry sqlregistry = CacheTable(context);
            string strValue = sqlregistry.GetRegistryFromCache(UserKey(context), intKey, intSubKey, null);
            if (strValue == null)
            {
                strValue = NewTable(context).GetRegistry(null, UserKey(context), intKey, intSubKey, null);
                if (strValue == null)
                    return flgDefault;
            }
            strValue = strValue.Trim();
            if (strValue == "")
                return flgDefault;
            return Boolean.Parse(strValue);
        }
        public static int GetRegistryFromCacheInt(ExtCore_Context context, int intKey, int intDefault)
        {
            return GetRegistryFromCacheInt(context, intKey, 0, intDefault);
        }
        public static int GetRegistryFromCacheInt(ExtCore_Context context, int intKey, int intSubKey, int intDefault)
        {
            return CacheTable(context).GetRegistryFromCacheInt(UserKey(context), intKey, intSubKey, intDefault);
        }

        //  ***************  writes  ***************
        public static void SetRegistry(ExtCore_Context context, int intKey, string strValue)
        {
            SetRegistry(context, intKey, 0, strValue);
        }
        public static void SetRegistry(ExtCore_Context context, int intKey, int intSubKey, string strValue)
        {
            CacheTable(context).SetRegistryCache(UserKey(context), intKey, intSubKey, strValue);
        }
        public static void SetRegistry(ExtCore_Context context, ExtCore_SqlConn sqlconn, int intKey, string strValue)
        {
            SetRegistry(context, sqlconn, intKey, 0, strValue);
        }
        public static void SetRegistry(ExtCore_Context context, ExtCore_SqlConn sqlconn, int intKey, int intSubKey, string strValue)
        {
            NewTable(context).SetRegistry(sqlconn, UserKey(context), intKey, intSubKey, strValue);
        }
        public static void SetRegistryBool(ExtCore_Context context, int intKey, bool flgValue)
        {
            SetRegistry(context, intKey, 0, flgValue.ToString());
        }
        public static void SetRegistryBool(ExtCore_Context context, int intKey, int intSubKey, bool flgValue)
        {
            SetRegistry(context, intKey, intSubKey, flgValue.ToString());
        }
        public static void SetRegistryBool(ExtCore_Context context, ExtCore_SqlConn sqlconn, int intKey, bool flgValue)
        {
            SetRegistry(context, sqlconn, intKey, 0, flgValue.ToString());
        }
        public static void SetRegistryBool(ExtCore_Context context, ExtCore_SqlConn sqlconn, int intKey, int intSubKey, bool flgValue)
        {
            SetRegistry(context, sqlconn, intKey, intSubKey, flgValue.ToString());
        }
        public static void SetRegistryDecimal(ExtCore_Context context, int intKey, decimal decValue)
        {
            SetRegistry(context, intKey, 0, decValue.ToString());
        }
        public static void SetRegistryDecimal(ExtCore_Context context, int intKey, int intSubKey, decimal decValue)
        {
            SetRegistry(context, intKey, intSubKey, decValue.ToString());
        }
        public static void SetRegistryDecimal(ExtCore_Context context, ExtCore_SqlConn sqlconn, int intKey, decimal decValue)
        {
            SetRegistry(context, sqlconn, intKey, 0, decValue.ToString());
        }
        public static void SetRegistryInt(ExtCore_Context context, int intKey, int intValue)
        {
            SetRegistry(context, intKey, 0, intValue.ToString());
        }
        public static void SetRegistryInt(ExtCore_Context context, int intKey, int intSubKey, int intValue)
        {
            SetRegistry(context, intKey, intSubKey, intValue.ToString());
        }
        public static void SetRegistryInt(ExtCore_Context context, ExtCore_SqlConn sqlconn, int intKey, int intSubKey, int intValue)
        {
            SetRegistry(context, sqlconn, intKey, intSubKey, intValue.ToString());
        }
    }
}
