/*
 * Holds the application-wide state that the rest of the program reads through context.@global.
 * That state covers configuration flags, connection and mail settings, cached lookup tables, the
 * table catalog, the symbol table and per-user registry values. Lookup tables are built lazily on
 * first request and then returned from the cache. The format, metric and report-preference caches
 * are also reloaded once they pass an age limit. Registry reads and writes are thin overloads that
 * fill in user key 0, sub key 0 or a default and forward to sqlregistry or sqlregistryCache. A
 * derived class supplies the abstract members, including LoadTables, which the table-name lookups
 * call when the catalog has not been built yet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;

namespace ExtCore
{
    public abstract class ExtCore_Global
    {
        /// <summary>
        /// Creates the ClosedModelessWindows list here, so the property is never null right after
        /// construction.
        /// </summary>
        public ExtCore_Global()
        {
            ClosedModelessWindows = new ExtCore_ArrayList(this.context);
        }
        #region delegates
        /// <summary>
        /// Invoked by DoEvents with the current context; when it is unset, DoEvents does nothing.
        /// </summary>
        public ExtCore_Delegate_Context Delegate_DoEvents { get; set; }
        public ExtCore_Delegate_ICompactSqlFill Delegate_GetICompactSqlFill { get; set; }
        public ExtCore_Delegate_IProgressForm Delegate_GetIProgressForm { get; set; }
        public ExtCore_Delegate_FavoriteInUse Delegate_FavoriteSearch_IsInUse { get; set; }
        public abstract bool FilterDescriptor(ExtCore_SqlTable sqltable, ExtCore_DescObj descobj);
        public abstract bool IsAttributeInUse(int intId);
        /// <summary>
        /// GetTableName_Actual and GetTableName_Symbolic call this when TableList is null and then
        /// loop over TableList. An implementation must therefore leave TableList non-null, for
        /// example by passing each table to LoadTable.
        /// </summary>
        public abstract void LoadTables();
        
        public ExtCore_Delegate_Object Delegate_SetDeserializedData { get; set; }
        
        /// <summary>
        /// Called unconditionally by ProcessException, so it must be assigned before any exception
        /// is routed through that method.
        /// </summary>
        public ExtCore_Delegate_ProcessException Delegate_ProcessException { get; set; }
        public ExtCore_Delegate_String_ReturnString Delegate_GetNationName { get; set; }
        /// <summary>
        /// Invoked by SetDebugText only when assigned.
        /// </summary>
        public ExtCore_Delegate_NoParms Delegate_DebugText { get; set; }
        #endregion // #region delegates endregion delegates
        #region processing context variable
        /// <summary>
        /// Shared processing context handed to every table, database and list this class creates.
        /// Several methods reach other members through context.@global rather than this, so the
        /// context is expected to point back at this instance.
        /// </summary>
        public ExtCore_Context context;
        #endregion // #region processing context variable
        #region platform dependent properties
        public object speechdefinition { get; set; } // SpeechDefinition
        public ExtCore_SqlTable_UserSession SessionTableClassTemplate { get; set; } //UI;ExtCore_SqlTable_UserSession
        public ExtCore_SqlTable_UserSessionType sqlusersessiontype { get; set; } //UI;ExtCore_SqlTable_UserSessionType
        public ExtCore_SqlTable_User UserTableClassTemplate { get; set; } // User
        #endregion // #region platform dependent properties endregion // platform properties

        public ExtCore_SqlTableExtensions TableExtensions { get; set; }

        #region Injection access
        public ExtCore_Injection Injection { get; set; }
        /// <summary>
        /// Each of these accessors reads Injection on every call, so Injection has to be assigned
        /// before any of them is used.
        /// </summary>
        public ExtCore_Application Application { get { return Injection.Injection_Application; } }
        public ExtCore_IISApplication IISApplication { get { return Injection.Injection_IISApplication; } }
        public ExtCore_License License { get { return Injection.Injection_License; } }
        public ExtCore_SystemInformation SystemInformation { get { return Injection.Injection_SystemInformation; } }
        /// <summary>
        /// Injected settings object, kept separate from the file-backed Settings property below;
        /// GetAppConfig reads only from Settings.
        /// </summary>
        public ExtCore_Settings SettingsUsingInjection { get { return Injection.Injection_Settings; } }
        /// <summary>
        /// Backing field for Settings; stays null until the first read of Settings creates it.
        /// </summary>
        private ExtCore_SettingsMSIX settings;
        public ExtCore_SettingsMSIX Settings
        {
            // Created once on first access and cached afterwards. The first access ensures the
            // folder under the user's local application data exists, creating it if needed, and
            // binds the settings object to the config file inside it.
            get
            {
                if (settings == null)
                {
                    string strPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TrailBlazer");
                    if (!Directory.Exists(strPath))
                    {
                        Directory.CreateDirectory(strPath);
                    }
                    strPath = Path.Combine(strPath, "TrailBlazer.config");
                    settings = new ExtCore_SettingsMSIX(context, strPath);
                }
                return settings;
            }
        }
        public ExtCore_Win32 Win32 { get { return Injection.Injection_Win32; } }
        #endregion

        #region control flag properties
        public bool AllowUpdate_Security { get; set; }
        public bool AbendOnUpdate { get; set; }
        public bool AllowSettingGlobalFormatDefault { get; set; }
        public bool AllowSettingGlobalMetricConfigDefault { get; set; }
        public bool AuditTransactions { get; set; } = true;
        public bool BypassAutoStartSessions { get; set; }
        public bool BypassCustomFormats { get; set; }
        public bool BypassCustomMetricConfigs { get; set; }
        public bool DebugConnection { get; set; }
        public bool DebugMode { get; set; }
        public bool DebugOpt { get; set; }
        public bool DebugShowKeys { get; set; }
        public bool Developer { get; set; }
        public bool DesktopInterface { get; set; }
        public bool DropUnreferencedJoins { get; set; } = true;
        public bool EnableFavoriteSearch { get; set; } = true;
        public bool ExperimentalColors { get; set; }
        public bool ExperimentalFonts { get; set; }
        public bool ExperimentalMenu { get; set; }
        public bool FlgAutoClear { get; set; }
        public bool GeolocationSupported { get; set; }
        public bool WordWrapSetting { get; set; }
        public bool HideReminders { get; set; } = true;
        public bool IsCore { get; set; }
        public bool IsPrimaryDatabaseContained { get; set; }
        public bool IsSqlProc { get; set; }
        public bool IsInitialized { get; set; } // Initialize() processing and non platform specific logon processing has been performed.
        public bool IsInternalMarketingMode { get; set; }
        public bool IsInternalMarketingGroup { get; set; }
        /// <summary>
        /// True only for two specific ApplMode values; every other mode returns false.
        /// </summary>
        public bool IsModePolitical { get { if (this.context.@global.ApplMode == 43957 || this.context.@global.ApplMode == 44182) { return true; } return false; } }
        public bool IsMappointInstalled { get; set; }
        public bool IsDesktop { get { return DeviceType == ExtCore_DeviceType.Desktop; } }
        public bool IsDesktopOrTablet { get { return (DeviceType == ExtCore_DeviceType.Desktop || DeviceType == ExtCore_DeviceType.Tablet); } }
        public bool IsPhone { get { return DeviceType == ExtCore_DeviceType.Phone; } }
        public bool IsRunningInProtectedEnvironment { get; set; }
        public bool IsTablet { get { return DeviceType == ExtCore_DeviceType.Tablet; } }
        /// <summary>
        /// Both of these flags govern whether platform page-change events fire when the page
        /// selection bar performs a click during a global process.
        /// </summary>
        public bool CurrentPageChangedDuringGlobalProcess { get; set; } // determines whether the Platform OnCurrentPageChanged event will be called when the page selection bar item performs a click()
        public bool IgnoreCurrentPageChangedDuringGlobalProcessEvent { get; set; } // determines whether the Platform OnCurrentPageChangedDuringGlobalProcessEvent event will be called when the page selection bar item performs a click()
        public bool LogonCompleted { get; set; }
        public bool loadRegistry { get; set; } = true;
        public bool POP3Checked { get; set; }
        public bool Processing { get; set; } // processing something
        public bool ProcessingException { get; set; }
        public bool Reconnecting { get; set; }
        public bool RightJustifyLabels { get; set; }
        public bool SendTranEmailThruTB { get; set; } = true;
        public bool SetupMode { get; set; }
        public bool ShowCheckedAttributesOnly { get; set; }
        public bool ShowFutureFeatures { get; set; }
        public bool ShowHiddenAttributes { get; set; }
        public bool ShutdownRequested { get; set; }
        public bool ShutdownRequested_UnableToReconnect { get; set; }
        public bool ShowMostRecentDateFirst { get; set; }
        public bool SqlSearchModuleActive { get; set; }
        public bool ThreadStatic { get; set; }
        public bool UseAngularJS { get; set; }
        public bool InstantiatedByXmdCmdL { get; set; }
        public bool WebView2FailedInitialization { get; set; }
        #endregion // #region control flag properties endregion flags

        #region LOCAL SYMBOLS

        /// <summary>
        /// Copied from Settings.DBPassword by GetAppConfig, together with the salt below.
        /// </summary>
        public byte[] DBEncryptedPassword { get; set; }
        public int DBEncryptionSalt { get; set; }
        public double LastKnownLatitude { get; set; }
        public double LastKnownLongitude { get; set; }
        public DateTime TimeLastKnownLocationSet { get; set; } = DateTime.MinValue;
        public int CKEditorDelay1 { get; set; }
        public int CKEditorDelay2 { get; set; }
        public int CKEditorDelay3 { get; set; }
        public int CKEditorDelay4 { get; set; }
        public int CKEditorVersionId { get; set; }
        /// <summary>
        /// Nesting depth maintained by BeginDeferEventProcessing and EndDeferEventProcessing; each
        /// Begin raises it by one and each End lowers it.
        /// </summary>
        public int DeferEventProcessingCounter { get; set; }
        public int FiscalStartMonth { get; set; }
        /// <summary>
        /// Derived from FiscalStartMonth. With a start month of 7, FiscalMonthBase is 7 and
        /// FiscalMonthLimit is 6, the last month of the fiscal year. With a start month of 1, the
        /// limit comes out as 0.
        /// </summary>
        public int FiscalMonthBase { get { return FiscalStartMonth; } }
        public int FiscalMonthLimit { get { return FiscalStartMonth - 1; } }
        public int FontNumber_Grid { get; set; } = 52475;
        public int FormHeightFull { get; set; } = 573;
        public int FormWidthFull { get; set; } = 800;
        public int UseButton_GridColumnMenu { get; set; }
        public int ListCountVerificationThreshold { get; set; } = 1000;
        public int ListCountLimit { get; set; } = 2000;
        public int LoadDialogThreshold { get; set; } = 10000;
        public int LoadMaxRows { get; set; }
        public int LoadVerifyThreshold { get; set; }
        public int LogonUserIdFromVoterTable { get; set; }
        public int LogonUserIdFromUserTable { get; set; }
        /// <summary>
        /// Incremented before use by GetDynamicTableName, so the first generated name uses 1.
        /// </summary>
        public int NextDynamicTableNameID { get; set; }
        public int SMTPPort { get; set; }
        public int SortPositioning { get; set; }
        public int UserId { get; set; }

        public List<string> ArticleNames { get; set; }
        public string AppDomainAppPath { get; set; }
        public string AppDomainAppVirtualPath { get; set; }
        public string CKEditorHtml_FilterContentTrue { get; set; }
        public string CKEditorHtml_FilterContentFalse { get; set; }
        /// <summary>
        /// Initialized in the constructor, unlike most list properties here, which stay null until
        /// a method creates them.
        /// </summary>
        public ExtCore_ArrayList ClosedModelessWindows { get; set; }
        /// <summary>
        /// Cache filled by the FindCustomerDatabase overloads; entries are matched on exact,
        /// case-sensitive database name.
        /// </summary>
        public List<ExtCore_SqlDatabase> CustomerDatabases { get; set; }
        public string CustomerID { get; set; }
        public string DBName { get; set; }
        public string DBPort { get; set; }
        public string DBSource { get; set; }
        public ExtCore_DeviceType DeviceType { get; set; }
        public ExtCore_PlatformType PlatformType { get; set; }
        public ExtCore_Enum_Platform Platform { get; set; }
        public string EmailFrom { get; set; } = "<not set>";
        public string EmailName { get; set; } = "<not set>";
        public string EmailPickupDirectoryLocation_AutoResponder { get; set; }
        public string EmailPickupDirectoryLocation_Normal { get; set; }
        public string EmailReply { get; set; } = "<not set>";
        /// <summary>
        /// Filled by LoadSymbols in file order, with a leading 0 entry, from the ids read out of
        /// the symbol index.
        /// </summary>
        public int[] intSymbols { get; set; }
        public string HelpUrl { get; set; } = "";
        public string HomeBaseNationCode { get; set; }
        /// <summary>
        /// Created on first use by CreateHostedLocation and read by SetNextHostLocation, which
        /// rotates DBSource through it.
        /// </summary>
        public List<string> HostedLocations { get; set; }
        public string IQSite { get; set; } = "analytics.example";
        public object IHostApplicationLifetime { get; set; }
        public object ProcessingCurrentNavigationPage { get; set; }
        public ExtCore_Delegate_NoParms EventHandler_Shutdown { get; set; }
        public ExtCore_Delegate_Exception ExceptionHandler { get; set; }
        public ExtCore_Delegate_ObjectWithContext EventHandler_CreateHelpMenu { get; set; }
        public object GlobalLockObject = new object();
        public string LoginPhone { get; set; } = "<not set>";
        public string LogonName { get; set; } = "";
        public string LogonLastFirstMiddle { get; set; } = "";
        public string Pop3Server { get; set; }
        public string Pop3ServerUserName { get; set; }
        public string Pop3ServerUserPassword { get; set; }
        public string PopServer { get; set; }
        public string SMTPServer { get; set; }
        public string SMTPUserName { get; set; }
        public string SMTPUserPassword { get; set; }
        public ExtCore_SqlDatabase sqldatabaseDesktopTemplate { get; set; }
        public ExtCore_SqlDatabase sqldatabaseLicense { get; set; }
        public ExtCore_SqlDatabase sqldatabasePrimary { get; set; }
        public ExtCore_SqlTable_DeveloperApplication sqldeveloperapplication { get; set; }
        public ExtCore_SqlTable_FormatDefault sqlformatdefault { get; set; }
        public ExtCore_SqlTable_MetricDefault sqlmetricdefault { get; set; }
        public ExtCore_SqlTable_MetricHeader sqlmetricheader { get; set; }
        public ExtCore_SqlTable_Registry sqlregistry { get; set; }
        /// <summary>
        /// Cache instance used by the FindSqlRegistry overloads, which take no connection; the
        /// GetSqlRegistry and SetRegistry families go through sqlregistry with an explicit
        /// connection.
        /// </summary>
        public ExtCore_SqlTable_Registry sqlregistryCache { get; set; }
        public ExtCore_SqlTable_User	     sqluserTemplate  { get; set; }
        public ExtCore_SqlTable_UserAttribute sqluserattribute { get; set; }
        public ExtCore_SqlTable_ReportPreference sqlreportpreference { get; set; }
        public string SQLLock { get; set; } = "String used to perform global SQL locks.";
        public string SQLVersion { get; set; }
        public string SupportLocalPhoneNumber { get; set; } = "555-555-0100";
        public string SupportPhoneNumber { get; set; } = "800-555-0199 or 555-555-0100";
        public string SupportTollFreePhoneNumber { get; set; } = "800-555-0199";
        public string TableNameUsedForUpgradeVerification { get; set; }
        /// <summary>
        /// Catalog built by LoadTable and searched by GetTable, GetTableTitle and the GetTableName
        /// methods. Searches are linear and stop at the first match in insertion order.
        /// </summary>
        public List<ExtCore_SqlTable> TableList { get; set; }
        public string TRAILBLAZER_CLIENTID { get; } = "YOUR_CLIENT_ID";
        /// <summary>
        /// Index-by-id name table created with 12000 slots by CreateSymbolTable; unfilled slots
        /// hold null.
        /// </summary>
        public string[] strSymbols { get; set; }
        public TextWriter DebugTextWriter { get; set; }
        public string Site { get; set; }
        public List<ExtCore_SqlDatabase> DatabaseList { get; set; }
        public Assembly Assembly { get; set; }
        public Assembly SolutionAssembly { get; set; }
        /// <summary>
        /// Alias for the 0_0_0000_00000 format; the other two format strings are set separately and
        /// are not derived from it.
        /// </summary>
        public string ApplVersionNumber { get { return this.ApplVersionNumber_Format_0_0_0000_00000; } }
        public string ApplVersionNumber_Format_0_0_0000_00000 { get; set; }
        public string ApplVersionNumber_Format_0_0_0000_000 { get; set; }
        public string ApplVersionNumber_Format_0_0_zzz0_zzzz0 { get; set; }
        /// <summary>
        /// Recomputed on every read from PlatformType by GetApplVersionString.
        /// </summary>
        public string ApplVersionString { get { return this.GetApplVersionString(); } }
        public int ApiLevel { get; set; }
        public int ApplID { get; set; }
        public int ApplMode { get; set; }
        public int ApplProductId { get; set; }
        public int ApplReleaseId { get; set; }
        public ExtCore_Twilio twilio { get; set; }
        public ExtCore_Twilio twilioMaster { get; set; }
        public string UriDBName { get; set; }
        public string UriDBSource { get; set; }
        public string UriOperation { get; set; }
        public string User { get; set; }
        public string VancoSessionId { get; set; }
        /// <summary>
        /// Returns the cached website for a database, matching names case-insensitively, and
        /// creates and caches one on a miss. The stored name is lowercased. A new entry gets a SQL
        /// Server database built from the given data source. The data source is not compared on
        /// lookup, so a cached entry is returned even when a different strDataSource is passed.
        /// </summary>
        public ExtCore_WebSite FindWebsite(string strDataSource, string strDatabase)
        {
            strDatabase = strDatabase.ToLower();

            // WebsiteList is created lazily here, so callers reading the property directly may see
            // null until the first lookup.
            if (this.WebsiteList == null) { this.WebsiteList = new ExtCore_ArrayList(this.context); }

            ExtCore_WebSite website;
            for (int i = 0; i < this.WebsiteList.Count; i++)
            {
                website = (ExtCore_WebSite)this.WebsiteList[i];
                if (website.Database.ToLower() == strDatabase) { return website; }
            }
            website = new ExtCore_WebSite(this.context);
            website.Database = strDatabase;
            website.sqldatabase = new ExtCore_SqlDatabase(this.context, ExtCore_SqlTypes.SqlTypes_SqlServer, strDataSource, strDatabase);
            WebsiteList.Add(website);
            return website;
        }
        public ExtCore_ArrayList WebsiteList { get; set; }
        public string WebServer { get; set; }
        public string WebServicesRootPath { get; set; } = @"E:\inetpub\wwwapps\";
        public string WorkspaceName { get; set; }
        public ExtCore_DataProvider DataProviderTemplate { get; set; } // ICompactSql;ExtCore_DataProvider
        public ExtCore_DataList DataListTemplate { get; set; } // ICompactSql;ExtCore_DataList
        public ExtCore_DataRecord DataRecordTemplate { get; set; } // ICompactSql;ExtCore_DataRecord
        /// <summary>
        /// Calls nest: each BeginDeferEventProcessing needs one matching EndDeferEventProcessing,
        /// and the counter only returns to 0 after the outermost End.
        /// </summary>
        public void BeginDeferEventProcessing()
        {
            DeferEventProcessingCounter++;
        }
        /// <summary>
        /// Duplicates are not checked, so adding the same location twice places it twice in the
        /// rotation used by SetNextHostLocation.
        /// </summary>
        public void CreateHostedLocation(string strLocation)
        {
            if (this.HostedLocations == null) { this.HostedLocations = new List<string>(); }
            this.HostedLocations.Add(strLocation);
        }
        /// <summary>
        /// Allocates the table only once; a second call keeps the existing array and its contents.
        /// </summary>
        public void CreateSymbolTable()
        {
            if (strSymbols != null) { return; }
            strSymbols = new string[12000];
        }
        public void DoEvents()
        {
            if (Delegate_DoEvents != null) { Delegate_DoEvents(context); }
        }
        public void EndDeferEventProcessing()
        {
            // Throws when there is no outstanding Begin, so the counter can never go below 0.
            if (DeferEventProcessingCounter < 1) { throw new ExtCore_Exception((string)null);}
            DeferEventProcessingCounter--;
        }
        /// <summary>
        /// Looks up a cached customer database by exact name and otherwise clones one from
        /// sqldatabaseDesktopTemplate on a fixed host. Both sqldatabaseDesktopTemplate and
        /// sqldatabasePrimary must be set. The new instance copies the SQL2012 flag from
        /// sqldatabaseLicense and the logon-credential handler from sqldatabasePrimary before it is
        /// cached.
        /// </summary>
        public ExtCore_SqlDatabase FindCustomerDatabase(string strDatabase)
        {
            if (CustomerDatabases == null) { CustomerDatabases = new List<ExtCore_SqlDatabase>(); }

            ExtCore_SqlDatabase customerdatabase;
            for (int i = 0; i < CustomerDatabases.Count; i++)
            {
                customerdatabase = CustomerDatabases[i];
                if (customerdatabase.DatabaseNameProperty == strDatabase) { return customerdatabase; }
            }
            customerdatabase = this.context.@global.sqldatabaseDesktopTemplate.CreateNewInstance(ExtCore_SqlTypes.SqlTypes_SqlServer, "sqlhost.example", strDatabase);
            customerdatabase.SQL2012 = this.sqldatabaseLicense.SQL2012;
            customerdatabase.EventHandler_GetLogonCredentials = this.sqldatabasePrimary.EventHandler_GetLogonCredentials;
            CustomerDatabases.Add(customerdatabase);
            return customerdatabase;
        }
        /// <summary>
        /// Same as the single-argument overload, except the host comes from strLocation and a
        /// "Staging" location also sets SQL2016. The cache is keyed on database name only, so a
        /// database first created for one location is returned unchanged when asked for under
        /// another.
        /// </summary>
        public ExtCore_SqlDatabase FindCustomerDatabase(string strDatabase, string strLocation)
        {
            if (CustomerDatabases == null) { CustomerDatabases = new List<ExtCore_SqlDatabase>(); }

            ExtCore_SqlDatabase customerdatabase;
            for (int i = 0; i < CustomerDatabases.Count; i++)
            {
                customerdatabase = CustomerDatabases[i];
                if (customerdatabase.DatabaseNameProperty == strDatabase) { return customerdatabase; }
            }
            customerdatabase = this.context.@global.sqldatabaseDesktopTemplate.CreateNewInstance(ExtCore_SqlTypes.SqlTypes_SqlServer, strLocation, strDatabase);
            customerdatabase.SQL2012 = this.sqldatabaseLicense.SQL2012;
            if (strLocation == "Staging") { customerdatabase.SQL2016 = true; }
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - SQL2016 = " + customerdatabase.SQL2016);

            customerdatabase.EventHandler_GetLogonCredentials = this.sqldatabasePrimary.EventHandler_GetLogonCredentials;

            CustomerDatabases.Add(customerdatabase);
            return customerdatabase;
        }
        /// <summary>
        /// The FindSqlRegistry overloads read the in-memory sqlregistryCache with no connection;
        /// the shorter forms fill in user key 0 and sub key 0.
        /// </summary>
        public string FindSqlRegistry(int intUserKey, int intKey, int intSubKey, string strDefault)
        {
            return sqlregistryCache.FindRegistry(intUserKey, intKey, intSubKey, strDefault);
        }
        public string FindSqlRegistry(int intKey, int intSubKey)
        {
            return sqlregistryCache.FindRegistry(0, intKey, intSubKey);
        }
        public string FindSqlRegistry(int intKey)
        {
            return sqlregistryCache.FindRegistry(0, intKey, 0);
        }
        /// <summary>
        /// Copies site, user and database connection values from the file-backed Settings into this
        /// object, then runs GetAppConfig_Upgrade to normalise them. An empty or blank site becomes
        /// "demo" and is saved back to the config file at once.
        /// </summary>
        public void GetAppConfig()
        {
            this.Site = this.context.@global.Settings.Site;
            this.User = this.context.@global.Settings.User;
            this.DBSource = this.context.@global.Settings.DBSource;
            this.DBPort = this.context.@global.Settings.DBPort;
            this.DBName = this.context.@global.Settings.DBName;
            this.DBEncryptedPassword = this.context.@global.Settings.DBPassword;
            this.DBEncryptionSalt = this.context.@global.Settings.EncryptionSalt;

            if (this.Site.Trim() == "")
            {
                this.Site = "demo";
                this.Settings.Site = Site;
                this.Settings.Save();
            }
            this.GetAppConfig_Upgrade();
        }
        /// <summary>
        /// Normalises DBSource and writes back only what changed. For example, a stored DBSource of
        /// "Host,1433" becomes DBSource "host" and DBPort "1433". Only an exact two-part split is
        /// taken apart; a value with more commas is lowercased but otherwise left as it is.
        /// Settings.Save runs only when DBSource or DBPort differ from what Settings already holds.
        /// </summary>
        public void GetAppConfig_Upgrade()
        {
            // upgrade code
            string[] arrDBSource = this.DBSource.Split(',');
            if (arrDBSource.Length == 2)
            {
                this.DBSource = arrDBSource[0];
                this.DBPort = arrDBSource[1];
            }
            this.DBSource = this.DBSource.ToLower();
            if (this.DBSource == "company.example") { this.DBSource = "sqlhost.example"; }
            bool flgSave = false;
            if (this.DBSource != this.Settings.DBSource) { this.Settings.DBSource = this.DBSource; flgSave = true; }
            if (this.DBPort != this.Settings.DBPort) { this.Settings.DBPort = this.DBPort; flgSave = true; }
            if (flgSave) { this.Settings.Save(); }
        }
        /// <summary>
        /// Desktop shows the zzz0_zzzz0 version format, mobile gets a fixed placeholder, and any
        /// other platform type yields an empty string.
        /// </summary>
        public string GetApplVersionString()
        {
            if (this.context.@global.PlatformType == ExtCore_PlatformType.Desktop)
            {
                return "Version " + this.context.@global.ApplVersionNumber_Format_0_0_zzz0_zzzz0;
            }
            else if (this.context.@global.PlatformType == ExtCore_PlatformType.Mobile)
            {
                return "Version <Mobile>";
            }
            return "";
        }
        /// <summary>
        /// Produces six-digit zero-padded names in call order. For example, with the counter at 0,
        /// the first call returns "DY000001" and the next "DY000002".
        /// </summary>
        public string GetDynamicTableName()
        {
            this.NextDynamicTableNameID++;
            return "DY" + this.NextDynamicTableNameID.ToString("000000");
        }
        /// <summary>
        /// Computes the full fiscal year that ends in intYear. For FiscalStartMonth 7, dateBase is
        /// July 1 of intYear-1 and dateLimit is June 30 of intYear. A start month below 2 throws,
        /// because the limit month would be 0.
        /// </summary>
        public void GetFiscalYearDates(int intYear, out DateTime dateBase, out DateTime dateLimit)
        {
            if (this.context.@global.FiscalStartMonth < 2) { throw new ExtCore_Exception((string)null); }
            dateBase = new DateTime(intYear - 1, this.context.@global.FiscalStartMonth, 1);

            int intMonth = this.context.@global.FiscalStartMonth - 1;
            dateLimit = new DateTime(intYear, intMonth, DateTime.DaysInMonth(intYear, intMonth));
        }
        /// <summary>
        /// Keeps dateBase from GetFiscalYearDates but replaces dateLimit with today's month and day
        /// in the matching calendar year. With start month 7 and today mid-September, the limit is
        /// September 15 of intYear-1; in mid-March it is March 15 of intYear.
        /// </summary>
        public void GetFiscalYTDs(int intYear, out DateTime dateBase, out DateTime dateLimit)
        {
            DateTime Dnow = DateTime.Now.Date;         // today
            int intDay, intDaysInMonth, intYearLimit;

            int intYearBase = intYear;
            this.GetFiscalYearDates(intYearBase, out dateBase, out dateLimit);

            intYearLimit = intYearBase;
            // Months from the start month onward fall in the calendar year before the one the
            // fiscal year is named after.
            if (Dnow.Month >= this.FiscalStartMonth) { intYearLimit--; }
            intDaysInMonth = DateTime.DaysInMonth(intYearLimit, Dnow.Month);
            intDay = Dnow.Day;
            // Clamps the day when today's date does not exist in the target year. For example, the
            // 29th of February becomes the 28th in a non-leap year.
            if (intDay > intDaysInMonth) { intDay = intDaysInMonth; }
            dateLimit = new DateTime(intYearLimit, Dnow.Month, intDay);
        }
        /// <summary>
        /// Returns the cached format defaults and reloads them in place once they are more than 15
        /// minutes old. On the first call, builds the table against sqldatabasePrimary with a fixed
        /// column list and loads it. Event processing on the table is deferred during each load;
        /// the finally blocks end the deferral even if the load throws, so the table's defer
        /// counter stays balanced.
        /// </summary>
        public ExtCore_SqlTable_FormatDefault GetFormatDefaultRecords(ExtCore_SqlConn sqlconn)
        {
            TimeSpan tsSqlLockWait;
            if (this.sqlformatdefault != null)
            {
                tsSqlLockWait = DateTime.Now.Subtract(this.sqlformatdefault.TimeWhenLoaded);
                if (tsSqlLockWait.TotalMinutes > 15)
                {
                    this.sqlformatdefault.BeginDeferEventProcessing();
                    try // finally - EndDeferEventProcessing
                    {
                        this.sqlformatdefault.SqlClear();
                        this.sqlformatdefault.SqlLoad(sqlconn);
                    }
                    finally
                    {
                        this.sqlformatdefault.EndDeferEventProcessing();
                    }
                    this.sqlformatdefault.TimeWhenLoaded = DateTime.Now;
                }
                return this.sqlformatdefault;
            }
            this.sqlformatdefault = new ExtCore_SqlTable_FormatDefault(this.context, this.sqldatabasePrimary);
            this.sqlformatdefault.SelectColumn(this.sqlformatdefault.DefaultFormatId);
            this.sqlformatdefault.SelectColumn(this.sqlformatdefault.FormatHeaderId);
            this.sqlformatdefault.SelectColumn(this.sqlformatdefault.LocationId);
            this.sqlformatdefault.SelectColumn(this.sqlformatdefault.FormatTableId);
            this.sqlformatdefault.SelectColumn(this.sqlformatdefault.UserId);
            this.sqlformatdefault.BeginDeferEventProcessing();
            try // finally - EndDeferEventProcessing
            {
                this.sqlformatdefault.SqlLoad(sqlconn);
            }
            finally
            {
                this.sqlformatdefault.EndDeferEventProcessing();
            }
            this.sqlformatdefault.TimeWhenLoaded = DateTime.Now;
            return this.sqlformatdefault;
        }
        public void GetLogonCredentials_Alrolor(out string strUser, out string strPassword)
        {
            strUser = "";
            strPassword = "";
            throw new ExtCore_Exception((string)null);
        }
        /// <summary>
        /// Same caching and 15-minute reload as GetFormatDefaultRecords, but loads run without
        /// deferring event processing on the table.
        /// </summary>
        public ExtCore_SqlTable_MetricDefault GetMetricDefaultRecords(ExtCore_SqlConn sqlconn)
        {
            TimeSpan tsSqlLockWait;
            if (this.sqlmetricdefault != null)
            {
                tsSqlLockWait = DateTime.Now.Subtract(this.sqlmetricdefault.TimeWhenLoaded);
                if (tsSqlLockWait.TotalMinutes > 15)
                {
                    this.sqlmetricdefault.SqlClear();
                    this.sqlmetricdefault.SqlLoad(sqlconn);
                    this.sqlmetricdefault.TimeWhenLoaded = DateTime.Now;
                }
                return this.sqlmetricdefault;
            }
            this.sqlmetricdefault = new ExtCore_SqlTable_MetricDefault(this.context, this.sqldatabasePrimary);
            this.sqlmetricdefault.SelectColumn(this.sqlmetricdefault.DefaultMetricId);
            this.sqlmetricdefault.SelectColumn(this.sqlmetricdefault.MetricHeaderId);
            this.sqlmetricdefault.SelectColumn(this.sqlmetricdefault.LicenseMetricHeaderId);
            this.sqlmetricdefault.SelectColumn(this.sqlmetricdefault.HostedInLicense);
            this.sqlmetricdefault.SelectColumn(this.sqlmetricdefault.MetricTableId);
            this.sqlmetricdefault.SelectColumn(this.sqlmetricdefault.UserId);
            this.sqlmetricdefault.SqlLoad(sqlconn);
            this.sqlmetricdefault.TimeWhenLoaded = DateTime.Now;
            return this.sqlmetricdefault;
        }
        /// <summary>
        /// Built and loaded once, ordered by table id then name; the cached table is never reloaded
        /// by this method.
        /// </summary>
        public ExtCore_SqlTable_MetricHeader GetMetricHeaders(ExtCore_SqlConn sqlconn)
        {
            if (this.sqlmetricheader == null)
            {
                this.sqlmetricheader = new ExtCore_SqlTable_MetricHeader(this.context);
                this.sqlmetricheader.SelectColumn(this.sqlmetricheader.MetricHeaderId);
                this.sqlmetricheader.SelectColumn(this.sqlmetricheader.MetricTableId);
                this.sqlmetricheader.SelectColumn(this.sqlmetricheader.CreateUserId);
                this.sqlmetricheader.SelectColumn(this.sqlmetricheader.Name);
                this.sqlmetricheader.SetOrder(this.sqlmetricheader.MetricTableId, this.sqlmetricheader.Name);
                this.sqlmetricheader.SqlLoad(sqlconn);
            }
            return sqlmetricheader;
        }
        /// <summary>
        /// Replaces any existing report-preference table with a fresh one. Its filter is built on
        /// the logged-on user's id from LogonUserIdFromUserTable through AltWhere and WhereOrNull,
        /// and it is queued on the caller's group read. This overload has to run before the sqlconn
        /// overload, which throws while the table is null.
        /// </summary>
        public void GetReportPreferenceRecords(ExtCore_SqlGroupRead sqlgroupread)
        {
            sqlreportpreference = new ExtCore_SqlTable_ReportPreference(this.context);
            this.sqlreportpreference.SelectAll();
            this.sqlreportpreference.AltWhere(this.sqlreportpreference.UserId, "=", this.context.@global.LogonUserIdFromUserTable);
            this.sqlreportpreference.WhereOrNull(this.sqlreportpreference.UserId);
            sqlgroupread.Read(sqlreportpreference, sqlreportpreference.SetSqlSelect());
            this.sqlreportpreference.TimeWhenLoaded = DateTime.Now;
        }
        public ExtCore_SqlTable_ReportPreference GetReportPreferenceRecords(ExtCore_SqlConn sqlconn)
        {
            if (this.sqlreportpreference == null) { throw new ExtCore_Exception((string)null); }
            // With no connection and the primary connection locked, the cached rows are returned
            // as they are, with no age check.
            if (sqlconn == null && this.sqlreportpreference.sqldatabase.PrimaryConnectionLocked) { return this.sqlreportpreference; }
            TimeSpan tsSqlLockWait;
            tsSqlLockWait = DateTime.Now.Subtract(this.sqlreportpreference.TimeWhenLoaded);
            // Reloads at most every 240 minutes. The filter is rebuilt after SqlClear, and
            // DoEvents is switched off during the load and restored in finally even when the load
            // fails.
            if (tsSqlLockWait.TotalMinutes > 240)
            {
                this.sqlreportpreference.SqlClear();
                this.sqlreportpreference.AltWhere(this.sqlreportpreference.UserId, "=", this.context.@global.LogonUserIdFromUserTable);
                this.sqlreportpreference.WhereOrNull(this.sqlreportpreference.UserId);
                this.sqlreportpreference.DoEvents = false;
                try
                {
                    this.sqlreportpreference.SqlLoad(sqlconn);
                }
                finally
                {
                    this.sqlreportpreference.DoEvents = true;
                }
                this.sqlreportpreference.TimeWhenLoaded = DateTime.Now;
            }
            return this.sqlreportpreference;
        }
        /// <summary>
        /// Forces the same filtered reload as above regardless of age. It assumes
        /// sqlreportpreference was already created by the group-read overload.
        /// </summary>
        public void GetReportPreferenceRecords_Refresh(ExtCore_SqlConn sqlconn)
        {
            this.sqlreportpreference.SqlClear();
            this.sqlreportpreference.AltWhere(this.sqlreportpreference.UserId, "=", this.context.@global.LogonUserIdFromUserTable);
            this.sqlreportpreference.WhereOrNull(this.sqlreportpreference.UserId);
            this.sqlreportpreference.SqlLoad(sqlconn);
            this.sqlreportpreference.TimeWhenLoaded = DateTime.Now;

        }
        /// <summary>
        /// Returns a fixed message instead of throwing when SolutionAssembly has not been set.
        /// </summary>
        public string GetSolutionAssemblyInfo()
        {
            if (SolutionAssembly == null) { return "unable to show assembly information -- SolutionAssembly not set in ExtCore_Global"; }
            return string.Format("Solution assembly = {0}, version = {1}", SolutionAssembly.GetName().Name, SolutionAssembly.GetName().Version);
        }
        /// <summary>
        /// The GetSqlRegistry family reads through sqlregistry with the caller's connection.
        /// Omitted arguments become user key 0, sub key 0, false for booleans, 0 for numbers and
        /// DateTime.Now for dates.
        /// </summary>
        public string GetSqlRegistry(ExtCore_SqlConn sqlconn, int intKey)
        {
            return this.sqlregistry.GetRegistry(sqlconn, 0, intKey, 0);
        }
        public string GetSqlRegistry(ExtCore_SqlConn sqlconn, int intKey, int intSubKey)
        {
            return this.sqlregistry.GetRegistry(sqlconn, 0, intKey, intSubKey);
        }
        public string GetSqlRegistry(ExtCore_SqlConn sqlconn, int intUserKey, int intKey, int intSubKey, string strDefault)
        {
            return this.sqlregistry.GetRegistry(sqlconn, intUserKey, intKey, intSubKey, strDefault);
        }
        public bool GetSqlRegistryBool(ExtCore_SqlConn sqlconn, int intUserId, int intKey, int intSubKey, bool flgDefault)
        {
            return this.sqlregistry.GetRegistryBool(sqlconn, intUserId, intKey, intSubKey, flgDefault);
        }
        public bool GetSqlRegistryBool(ExtCore_SqlConn sqlconn, int intKey, int intSubKey, bool flgDefault)
        {
            return this.sqlregistry.GetRegistryBool(sqlconn, 0, intKey, intSubKey, flgDefault);
        }
        public bool GetSqlRegistryBool(ExtCore_SqlConn sqlconn, int intKey)
        {
            return this.GetSqlRegistryBool(sqlconn, intKey, false);
        }
        public bool GetSqlRegistryBool(ExtCore_SqlConn sqlconn, int intKey, bool flgDefault)
        {
            return this.GetSqlRegistryBool(sqlconn, intKey, 0, flgDefault);
        }
        public bool GetSqlRegistryBool(ExtCore_SqlConn sqlconn, int intKey, int intSubKey)
        {
            return this.sqlregistry.GetRegistryBool(sqlconn, 0, intKey, intSubKey, false);
        }
        public DateTime GetSqlRegistryDateTime(ExtCore_SqlConn sqlconn, int intKey, int intSubKey, DateTime dateDefault)
        {
            return this.sqlregistry.GetRegistryDateTime(sqlconn, 0, intKey, intSubKey, dateDefault);
        }
        public DateTime GetSqlRegistryDateTime(ExtCore_SqlConn sqlconn, int intKey)
        {
            return this.GetSqlRegistryDateTime(sqlconn, intKey, 0);
        }
        public DateTime GetSqlRegistryDateTime(ExtCore_SqlConn sqlconn, int intKey, int intSubKey)
        {
            // The default is taken at call time, so a missing entry yields the current moment of
            // this call.
            return this.GetSqlRegistryDateTime(sqlconn, intKey, intSubKey, DateTime.Now);
        }
        public DateTime GetSqlRegistryDateTime(ExtCore_SqlConn sqlconn, int intKey, DateTime dateDefault)
        {
            return this.GetSqlRegistryDateTime(sqlconn, intKey, 0, dateDefault);
        }
        public decimal GetSqlRegistryDecimal(ExtCore_SqlConn sqlconn, int intKey, int intSubKey)
        {
            return this.GetSqlRegistryDecimal(sqlconn, intKey, intSubKey, (decimal)0.0);
        }
        public decimal GetSqlRegistryDecimal(ExtCore_SqlConn sqlconn, int intKey, int intSubKey, decimal decDefault)
        {
            return this.sqlregistry.GetRegistryDecimal(sqlconn, 0, intKey, intSubKey, decDefault);
        }
        public decimal GetSqlRegistryDecimal(ExtCore_SqlConn sqlconn, int intKey)
        {
            return this.GetSqlRegistryDecimal(sqlconn, intKey, (decimal)0.0);
        }
        public decimal GetSqlRegistryDecimal(ExtCore_SqlConn sqlconn, int intKey, decimal decDefault)
        {
            return this.GetSqlRegistryDecimal(sqlconn, intKey, 0, decDefault);
        }
        public int GetSqlRegistryInt(ExtCore_SqlConn sqlconn, int intKey)
        {
            return this.GetSqlRegistryInt(sqlconn, intKey, 0);
        }
        public int GetSqlRegistryInt(ExtCore_SqlConn sqlconn, int intKey, int intSubKey)
        {
            return this.GetSqlRegistryInt(sqlconn, intKey, intSubKey, 0);
        }
        public int GetSqlRegistryInt(ExtCore_SqlConn sqlconn, int intKey, int intSubKey, int intDefault)
        {
            return this.sqlregistry.GetRegistryInt(sqlconn, 0, intKey, intSubKey, intDefault);
        }
        public int GetSqlRegistryInt(ExtCore_SqlConn sqlconn, int intUserKey, int intKey, int intSubKey, int intDefault)
        {
            return this.sqlregistry.GetRegistryInt(sqlconn, intUserKey, intKey, intSubKey, intDefault);
        }
        /// <summary>
        /// Converts names of the form "SM" plus six digits into the symbol's display name. For
        /// example, "SM001234" looks up id 1234. Any other string is returned unchanged, and null
        /// or a missing symbol comes back as an empty string.
        /// </summary>
        public string GetSymbolNameDisplay(string strName)
        {
            if (strName != null && strName.Length == 8 && strName.Substring(0, 2) == "SM")
            {
                int intID = ExtCore_Convert.ToInt32(context, strName.Substring(2, 6));
                strName = GetSymbolNameDisplay(intID);
            }
            if (strName == null) { strName = ""; }
            return strName;
        }
        /// <summary>
        /// Without a loaded symbol table this rebuilds the "SM" code, so 1234 gives "SM001234".
        /// With a table it returns the stored name, which is null for ids never loaded.
        /// </summary>
        public string GetSymbolNameDisplay(int intSymId)
        {
            string strName;
            if (strSymbols == null)
            {
                strName = "SM" + intSymId.ToString("000000");
            }
            else
            {
                strName = strSymbols[intSymId];
            }
            return strName;
        }
        /// <summary>
        /// Exact, case-sensitive match on TableName. Unlike the GetTableName methods, this does not
        /// call LoadTables when TableList is null.
        /// </summary>
        public ExtCore_SqlTable GetTable(string strTable)
        {
            ExtCore_SqlTable sqltable;
            for (int i = 0; i < TableList.Count; i++)
            {
                sqltable = TableList[i];
                if (sqltable.TableName == strTable)
                {
                    return sqltable;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the table's GetInstance result rather than the catalog entry itself, or null
        /// when the name is unknown.
        /// </summary>
        public ExtCore_SqlTable GetTableInstance(string strTable)
        {
            ExtCore_SqlTable sqltable = GetTable(strTable);
            if (sqltable == null) return null;
            return sqltable.GetInstance();
        }
        /// <summary>
        /// Maps a symbolic name to the real table name, matching case-insensitively and falling
        /// back to DisplayName when SymbolicName is null. For each table, its own name is tested
        /// before its aliases, and the first hit in catalog order wins. On an alias hit, the alias
        /// is returned and sqltable is that alias's owning table; on no match, both results are
        /// null.
        /// </summary>
        public string GetTableName_Actual(string strTableNameSymbolic, out ExtCore_SqlTable sqltable)
        {
            if (this.TableList == null) this.LoadTables();

            for (int i = 0; i < this.TableList.Count; i++)
            {
                sqltable = TableList[i];
                string s1 = sqltable.SymbolicName;
                if (s1 == null)
                    s1 = sqltable.DisplayName;
                if (String.Compare(s1, strTableNameSymbolic, true) == 0)
                {
                    return sqltable.TableName;
                }
                string strAlias = sqltable.FindAlias(strTableNameSymbolic);
                if (strAlias != null)
                {
                    return strAlias;
                }
            }
            sqltable = null;
            return null;
        }
        /// <summary>
        /// Reverse lookup from a table id to a "Table/" path. A direct TableId match returns the
        /// table's SymbolicName; otherwise the first alias registered for that id is returned under
        /// the same prefix. Tables are checked in catalog order.
        /// </summary>
        public string GetTableName_Symbolic(int intTableID, out ExtCore_SqlTable sqltable)
        {
            if (TableList == null) LoadTables();

            string strName;

            for (int i = 0; i < TableList.Count; i++)
            {
                sqltable = TableList[i];
                if (sqltable.TableId == intTableID)
                {
                    strName = "Table/" + sqltable.SymbolicName;
                    return strName;
                }
                strName = sqltable.FindAlias(intTableID);
                if (strName != null)
                {
                    strName = "Table/" + strName;
                    return strName;
                }
            }
            sqltable = null;
            return null;
        }
        public string GetTableTitle(string strTable)
        {
            // Unlike the GetTableName methods, this one throws rather than loading the catalog
            // when it is missing.
            if (TableList == null) { throw new ExtCore_Exception("Table List has not been created."); }
            ExtCore_SqlTable sqltable;
            for (int i = 0; i < TableList.Count; i++)
            {
                sqltable = TableList[i];
                if (sqltable.TableName == strTable)
                {
                    return sqltable.DisplayName;
                }
            }
            return null;
        }
        /// <summary>
        /// Fiscal years are named after the calendar year in which they end. With start month 7,
        /// September of some year N returns N+1 and March returns N. A start month of 0 or 1 means
        /// the calendar year itself.
        /// </summary>
        public int GetTodaysFiscalYear()
        {
            DateTime date = DateTime.Now;
            if (this.FiscalStartMonth < 2) { return date.Year; }
            if (date.Month >= this.FiscalStartMonth) { return date.Year + 1; }
            return date.Year;
        }
        /// <summary>
        /// Built and loaded once with no explicit connection, then served from the cache. The view
        /// is sorted by parent key then name, using grid column names when context.UseQ is set.
        /// </summary>
        public ExtCore_SqlTable_UserAttribute GetUserAttributes()
        {
            if (sqluserattribute == null)
            {
                sqluserattribute = new ExtCore_SqlTable_UserAttribute(context);
                sqluserattribute.SelectColumn(sqluserattribute.AttributeKey);
                sqluserattribute.SelectColumn(sqluserattribute.Expanded);
                sqluserattribute.SelectColumn(sqluserattribute.Name);
                sqluserattribute.SelectColumn(sqluserattribute.ParentKey);
                sqluserattribute.SelectColumn(sqluserattribute.IsFolder);
                this.sqluserattribute.SetOrder(this.sqluserattribute.Name);
                this.sqluserattribute.SqlLoad(null);
                if (context.UseQ)
                {
                    this.sqluserattribute.dataview = this.sqluserattribute.CreateDataView("", this.sqluserattribute.ParentKey.SqlGridColName + "," + this.sqluserattribute.Name.SqlGridColName);
                }
                else
                {
                    this.sqluserattribute.dataview = this.sqluserattribute.CreateDataView("", this.sqluserattribute.ParentKey.SqlColName + "," + this.sqluserattribute.Name.SqlColName);
                }
                // Walks the rows backwards so that deleting a row does not shift the positions of
                // rows not yet visited. The listed attribute keys are removed.
                for (int i = this.sqluserattribute.dtable.Rows.Count - 1; i >= 0; i--)
                {
                    this.sqluserattribute.GetData(i);
                    switch (this.sqluserattribute.AttributeKey.Data)
                    {
                        // alphanumeric voter attributes
                        case 9196: // attributes/voter/alphanumeric
                        // numeric voter attributes
                        case 9198: // attributes/voter/numeric/real
                        case 9199: // attributes/voter/numeric/actual
                        case 9200: // attributes/voter/numeric/predictive
                        case 9201: // attributes/voter/numeric/model
                        case 9202: // attributes/voter/numeric/estimated
                        // datetime voter attributes
                        case 9209: // attributes/voter/datetime
                        // boolean voter attributes
                        case 9225: // attributes/voter/boolean
                            this.sqluserattribute.drow.Delete();
                            break;
                    }
                }
                // Commits the deletions, so the removed rows no longer appear in dtable or in the
                // view built on it.
                this.sqluserattribute.dtable.AcceptChanges();
            }
            return this.sqluserattribute;

        }
        public virtual void Initialize()
        {
        }
        /// <summary>
        /// Guarded by IsInitialized, so repeated calls after the first do nothing.
        /// </summary>
        public void Initialize_Mobile()
        {
            if (this.IsInitialized) { return; }

            this.IsInitialized = true;
        }
        /// <summary>
        /// The name is not consulted; the result depends only on Developer mode.
        /// </summary>
        public bool IsHelpPresent(string strName)
        {
            if (context.@global.Developer) { return true; }
            return false;
        }
        /// <summary>
        /// Matches on a lowercased machine-name prefix, so a machine named "AppServer07" or
        /// "SessionHost2" counts as an app server.
        /// </summary>
        public bool IsRunningOnAppServer()
        {
            // this must be extremely fast, it was presenting as a bottleneck
            string strName = Environment.MachineName;
            strName = strName.ToLower();
            if (strName.StartsWith("appserver") || strName.StartsWith("sessionhost")) { return true; }
            return false;
        }
        /// <summary>
        /// Loads only the Keywords column of articles whose keywords are not null from the license
        /// database, replacing ArticleNames with the resulting list.
        /// </summary>
        public void LoadKBArticleNames()
        {
            var sqlkb_article = new ExtCore_SqlTable_KB_Article(context, sqldatabaseLicense);
            sqlkb_article.SelectColumn(sqlkb_article.Keywords);
            sqlkb_article.Where(sqlkb_article.Keywords, " IS NOT ", "NULL", false);
            sqlkb_article.SqlLoad(null);
            ArticleNames = sqlkb_article.CreateList(sqlkb_article.Keywords);
        }
        /// <summary>
        /// Fills strSymbols and intSymbols from a fixed-width index file whose path depends on the
        /// User setting. Any other user throws before a file is touched.
        /// </summary>
        public void LoadSymbols()
        {
            FileInfo file_info;
            StreamReader srFile;
            String strNextLine;
            String strName;
            String strPath;
            int intID;
            ArrayList alSymbols = new ArrayList(1000);

            this.CreateSymbolTable();

            if (this.User == "Internal/Developer1")
            {
                strPath = "C:\\PE00\\symindex.txt";
            }
            else if (this.User == "Internal/Developer2")
            {
                strPath = "G:\\PE00\\symindex.txt";
            }
            else
            {
                throw new Exception(ExtCore_Debug.GetSourceLoc() + "Form Designer not supported for logged-on user");
            }
            file_info = new FileInfo(strPath);
            srFile = file_info.OpenText();
            if (srFile == null)
            {
                ExtCore_Util.DisplayError(this.context, "Unable to open symbol index file");
                return;
            }

            // Seeds position 0 so that intSymbols starts with 0, followed by the ids in file
            // order.
            alSymbols.Add(0);

            while ((strNextLine = srFile.ReadLine()) != null)
            {
                // Each line holds the name in columns 0 to 47, padded and trimmed here, and a
                // six-digit id in columns 49 to 54. The id is used directly as the index into
                // strSymbols.
                intID = ExtCore_Convert.ToInt32(context, strNextLine.Substring(49, 6));
                strName = strNextLine.Substring(0, 48);
                strName = strName.Trim();
                strSymbols[intID] = strName;
                alSymbols.Add(intID);
            }
            srFile.Close();

            this.intSymbols = new int[alSymbols.Count];
            alSymbols.CopyTo(this.intSymbols);
        }
        /// <summary>
        /// In Developer mode every table gets its property descriptors built and verified before
        /// the developer-only check. Developer-only tables are left out of the catalog for everyone
        /// else. The catalog list is created on the first call.
        /// </summary>
        public void LoadTable(ExtCore_SqlTable sqltable)
        {
            if (Developer)
            {
                sqltable.CreatePropertyDescriptorsIncludingVirtual();
                sqltable.VerifyDescriptors();
            }

            if (sqltable.DeveloperOnly)
            {
                if (Developer == false)
                {
                    return;
                }
            }

            if (this.TableList == null) { this.TableList = new List<ExtCore_SqlTable>(); }
            TableList.Add(sqltable);
        }
        public void ProcessException(System.Exception exception)
        {
            Delegate_ProcessException(exception);
        }
        public void SetDebugText()
        {
            if (Delegate_DebugText != null) { Delegate_DebugText(); }
        }
        /// <summary>
        /// Rotates DBSource to the next hosted location and wraps to the start. For example, with
        /// [A, B, C] and DBSource C, the index becomes 3, equal to Count, so DBSource becomes A.
        /// Throws when DBSource is not in the list.
        /// </summary>
        public void SetNextHostLocation()
        {
            int i = this.HostedLocations.IndexOf(this.DBSource);
            if (i == -1) { throw new ExtCore_Exception((string)null); }
            i++;
            if (i == this.HostedLocations.Count) { i = 0; }
            this.DBSource = this.HostedLocations[i];
        }
        /// <summary>
        /// The SetRegistry family writes through sqlregistry with the caller's connection; shorter
        /// overloads fill in user key 0 and sub key 0.
        /// </summary>
        public void SetRegistry(ExtCore_SqlConn sqlconn, int intKey, int intSubKey, string strValue)
        {
            this.sqlregistry.SetRegistry(sqlconn, 0, intKey, intSubKey, strValue);
        }
        public void SetRegistry(ExtCore_SqlConn sqlconn, int intKey, string strValue)
        {
            this.SetRegistry(sqlconn, intKey, 0, strValue);
        }
        public void SetRegistryBool(ExtCore_SqlConn sqlconn, int intKey, bool flgValue)
        {
            this.SetRegistryBool(sqlconn, intKey, 0, flgValue);
        }
        public void SetRegistryBool(ExtCore_SqlConn sqlconn, int intKey, int intSubKey, bool flgValue)
        {
            this.sqlregistry.SetRegistryBool(sqlconn, 0, intKey, intSubKey, flgValue);
        }
        public void SetRegistryBool(ExtCore_SqlConn sqlconn, int intUserId, int intKey, int intSubKey, bool flgValue)
        {
            this.sqlregistry.SetRegistryBool(sqlconn, intUserId, intKey, intSubKey, flgValue);
        }
        public void SetRegistryDateTime(ExtCore_SqlConn sqlconn, int intKey, DateTime datetime)
        {
            this.SetRegistryDateTime(sqlconn, intKey, 0, datetime);
        }
        public void SetRegistryDateTime(ExtCore_SqlConn sqlconn, int intKey, int intSubKey, DateTime datetime)
        {
            this.sqlregistry.SetRegistryDateTime(sqlconn, 0, intKey, intSubKey, datetime);
        }
        public void SetRegistryDecimal(ExtCore_SqlConn sqlconn, int intKey, decimal decValue)
        {
            this.SetRegistryDecimal(sqlconn, intKey, 0, decValue);
        }
        public void SetRegistryDecimal(ExtCore_SqlConn sqlconn, int intKey, int intSubKey, decimal decValue)
        {
            this.sqlregistry.SetRegistryDecimal(sqlconn, 0, intKey, intSubKey, decValue);
        }
        public void SetRegistryInt(ExtCore_SqlConn sqlconn, int intKey, int intSubKey, int intValue)
        {
            this.sqlregistry.SetRegistryInt(sqlconn, 0, intKey, intSubKey, intValue);
        }
        public void SetRegistryInt(ExtCore_SqlConn sqlconn, int intKey, int intValue)
        {
            this.SetRegistryInt(sqlconn, intKey, 0, intValue);
        }
        /// <summary>
        /// Runs the shutdown handler if one is registered; otherwise does nothing.
        /// </summary>
        public void ShutDown()
        {
            if (EventHandler_Shutdown != null) { EventHandler_Shutdown(); }
        }
        public void WriteDebugLine(string strMessage)
        {
            // Messages are kept only while DebugMode is on; with it off they are discarded, not
            // queued.
            if (DebugMode) { DebugLog.AppendLine(strMessage); }
        }
        public StringBuilder DebugLog { get; set; } = new StringBuilder();
        public ExtCore_SqlServers SqlServers { get; set; }
        #endregion
    }
}
