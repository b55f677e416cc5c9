/*
 * Maps readable table names to the identifiers used in queries. Most entries are coded table
 * names. The Sys entries name SQL Server catalog objects: INFORMATION_SCHEMA views, the sys
 * catalog and dynamic management views, and the older SysColumns and SysObjects tables. The fields
 * are static readonly, not const, so other assemblies read the value at run time instead of
 * copying it in at compile time.
 */
namespace ExtCore
{
    public static class ExtCore_TableNames
    {
        /// <summary>
        /// The coded values are opaque here. Callers must use them exactly as given, because each
        /// name gives its table identifier only through this mapping.
        /// </summary>
        public static readonly string Application = "TB053531";
        public static readonly string BimElem = "TB009094";
        public static readonly string BimFunc = "TB009054";
        public static readonly string BimHelp = "TB009749";
        public static readonly string BimInclude = "TB009757";
        public static readonly string BimMssg = "TB006103";
        public static readonly string BimNote = "TB009753";
        public static readonly string BimSyml = "TB009110";
        public static readonly string BimType = "TB009072";
        public static readonly string ClientAddress = "TB050594";
        public static readonly string ConnectionAudit = "TB050571";
        public static readonly string CreditCardProvider = "TB043135";
        public static readonly string Dashboard = "TB007618";
        public static readonly string DashboardLayout = "TB053104";
        public static readonly string DialogPreference = "TB053091";
        public static readonly string DeveloperApplication = "TB057552";
        public static readonly string FavoriteSearch = "TB006069";
        public static readonly string FormatDefault = "TB051480";
        public static readonly string FormatDetail = "TB043619";
        public static readonly string FormatHeader = "TB043618";
        public static readonly string GridColumn = "TB022114";
        public static readonly string KBArticle = "TB043937";
        public static readonly string KBCategory = "TB043938";
        public static readonly string KBCategoryArticle = "TB043939";
        public static readonly string LogType = "TB044299";
        public static readonly string MetaDatabase = "TB008435";
        public static readonly string MetaDatabaseStatus = "TB047097";
        public static readonly string MetaTable = "TB008461";
        public static readonly string MetricColumn = "TB049980";
        public static readonly string MetricDefault = "TB052807";
        public static readonly string MetricHeader = "TB049981";
        public static readonly string MetricInfo = "TB049997";
        public static readonly string MetricPeriod = "TB049967";
        public static readonly string MetricPeriodGroup = "TB052639";
        public static readonly string PaymentType = "TB049513";
        public static readonly string PeriodHeader = "TB049966";
        public static readonly string Pivot = "TB045972";
        public static readonly string Platform = "TB053569";
        public static readonly string Registry = "TB010838";
        public static readonly string ReportPreference = "TB053141";
        public static readonly string SecurityType = "TB053561";
        public static readonly string Skel = "TB010003";
        /// <summary>
        /// From here the names are SQL Server system objects rather than application tables. The
        /// INFORMATION_SCHEMA ones are the standard views and include their schema prefix.
        /// </summary>
        public static readonly string SysCheckConstraints = "INFORMATION_SCHEMA.CHECK_CONSTRAINTS";
        public static readonly string SysColumns = "INFORMATION_SCHEMA.COLUMNS";
        /// <summary>
        /// This is the older system table name, kept as a separate entry from the
        /// INFORMATION_SCHEMA.COLUMNS view just above.
        /// </summary>
        public static readonly string SysColumnsSQL2000 = "SysColumns";
        public static readonly string SysIndexes = "Sys.Indexes";
        /// <summary>
        /// This names a dynamic management view. Reading it usually needs server-level view-state
        /// permission.
        /// </summary>
        public static readonly string SysMemoryCacheCounters = "sys.dm_os_memory_cache_counters";
        public static readonly string SysObjects = "SysObjects";
        public static readonly string SysRoutines = "INFORMATION_SCHEMA.ROUTINES";
        public static readonly string SysTableConstraints = "INFORMATION_SCHEMA.TABLE_CONSTRAINTS";
        public static readonly string SysTables = "INFORMATION_SCHEMA.TABLES";
        public static readonly string SysTriggers = "Sys.Triggers";
        public static readonly string TimeZone = "TB047986";
        public static readonly string TimeZone_Committee = "TB052537";
        public static readonly string UpdateDetail = "TB043146";
        public static readonly string UpdateHeader = "TB043167";
        public static readonly string UpdateTransaction = "TB043145";
        public static readonly string User = "TB042562";
        /// <summary>
        /// Several User entries map to different codes, so callers must choose the exact field they
        /// need and not rely on the base User name.
        /// </summary>
        public static readonly string User_Creator = "TB006064";
        public static readonly string User_Owner = "TB006058";
        public static readonly string UserAttribute = "TB009167";
        public static readonly string UserAttributeAssignment = "TB009166";
        public static readonly string UserSession = "TB043144";
        public static readonly string UserSessionToken = "TB054021";
        public static readonly string UserSessionType = "TB057545";
        public static readonly string WindowPreference = "TB051546";
    }
}
