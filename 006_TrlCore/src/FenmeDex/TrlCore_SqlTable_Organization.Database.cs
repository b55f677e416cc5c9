using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Reflection;
using ExtCore;

namespace TrlCore {
    public partial class TrlCore_SqlTable_Organization : TrlCore_SqlTable {

        /// <summary>
        /// One static data object is shared by every instance of this table class.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        /// <summary>
        /// This hides the base context with the derived type. Every constructor here takes a
        /// TrlCore_Context, so the cast holds for instances built through them.
        /// </summary>
        public TrlCore_Context context => (TrlCore_Context)base.context;

        public override ExtCore_SqlTableStaticData StaticData => _StaticData;

        public TrlCore_SqlTable_Organization(TrlCore_Context context)
            : base(context) {
        }

        public TrlCore_SqlTable_Organization(TrlCore_Context context, bool flgSelect)
            : base(context, flgSelect) {
        }

        public TrlCore_SqlTable_Organization(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
            : base(context, sqldatabase) {
        }

        public TrlCore_SqlTable_Organization(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
            : base(context, sqldatabase, flgSelect) {
        }

        /// <summary>
        /// Correct and CreateDescriptors do nothing here. Descriptors are created on first read by
        /// their properties instead.
        /// </summary>
        public override void Correct(ExtCore_SqlConn sqlconn) {
        }

        public override void CreateDescriptors() {
        }

        public override void CreateTableExtension() {
            // An extension is requested only when none is attached yet.
            if (_TableExtension == null)
                context.global.TableExtensions.GetInstance_Int_Organization(this);
        }

        public override void DefineConstraints() {
            // db constraints
            DefineConstraint_Foreign(DatabaseId, ExtCore_TableNames.MetaDatabase, "CL008432");
            DefineConstraint_Foreign(VoterId, "TB005498", "CL005500");
            DefineConstraint_Foreign(FilingStatusId, "TB047212", "CL047210");
            DefineConstraint_Foreign(NextOperationId, "TB047705", "CL047706");
            DefineConstraint_Foreign(OrgTypeId, "TB047773", "CL047775");

            // app constraints
            DefineConstraint_Unique(VoterId);
        }

        public override void DefineIndexes() {
            DefineIndex(FECNumber);
            DefineIndex(DateLicenseStart);
            DefineIndex(DateLicenseEnd);

            // The filter becomes "(CL046510 IS NOT NULL)". DatabaseId is therefore unique only
            // among rows that have one, and any number of organizations may have none.
            string strFilter = "(" + _CL_DatabaseId + " IS NOT NULL)";
            DefineIndex_Unique_Filtered(strFilter, DatabaseId);
        }

        public override int GetClassId() {
            return 2419;
        }

        public override string GetDescription() {
            // Produces the legacy name followed by the OrgId in brackets, for example "Example
            // Committee [42]".
            return Legacy_Name.Text + " [" + OrgId.Data.ToString() + "]";
        }

        public string GetFECWebPageContent() {
            return GetFECWebPageContent_Static(context, FECNumber.Text);
        }

        /// <summary>
        /// Fetches the filing page for the given number and returns the whole body as one string.
        /// It returns null when the request fails with a WebException. That covers connection
        /// failures, the timeout and HTTP error statuses, because GetResponse throws for those.
        /// Other exceptions, such as a malformed address rejected by WebRequest.Create, reach the
        /// caller.
        /// </summary>
        public static string GetFECWebPageContent_Static(TrlCore_Context context, string strFECNumber) {
            string output;

            string FECWebPageURL = GetFECWebPageURL_Static(context, strFECNumber);
            // SecurityProtocol is a static, process-wide setting. This assignment replaces the
            // previous value instead of adding to it, so it also governs other requests in the
            // process that rely on ServicePointManager.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            try {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(FECWebPageURL);
                // 10000 ms is 10 seconds for obtaining the response. Reading the body falls under
                // ReadWriteTimeout, which stays at its default.
                request.Timeout = 10000;
                StreamReader objReader = new StreamReader(((HttpWebResponse)request.GetResponse()).GetResponseStream());

                // The whole page is held in memory. GetFECWebPageStream_Static reads it
                // incrementally instead.
                output = objReader.ReadToEnd();

                objReader.Close();
            } catch (WebException) {
                output = null;
            }

            return output;
        }

        public string[] GetFECWebPageLines() {
            return GetFECWebPageLines_Static(context, FECNumber.Text);
        }

        /// <summary>
        /// Returns null only when the request failed. A page with no lines gives an empty array, so
        /// callers can tell the two apart.
        /// </summary>
        public static string[] GetFECWebPageLines_Static(TrlCore_Context context, string strFECNumber) {
            StreamReader objReader = GetFECWebPageStream_Static(context, strFECNumber);
            if (objReader == null) {
                return null;
            }
            string line;
            string[] output;
            ExtCore_ArrayList list = new ExtCore_ArrayList(context);

            // At most 1000 lines are kept, and anything after that is dropped without notice. A
            // shorter page ends the loop at the first null from ReadLine.
            for (int ihIndex = 0; ihIndex < 1000; ihIndex++) {
                line = objReader.ReadLine();
                if (line == null)
                    break;
                list.Add(line);
            }
            // This method opened the reader through GetFECWebPageStream_Static, so it closes it
            // here.
            objReader.Close();

            output = new string[list.Count];
            list.CopyTo(output);

            return output;
        }

        public StreamReader GetFECWebPageStream() {
            return GetFECWebPageStream_Static(context, FECNumber.Text);
        }

        /// <summary>
        /// Returns an open reader over the response body, or null on WebException. The caller owns
        /// the reader and must close it. Closing the reader also closes the response stream beneath
        /// it.
        /// </summary>
        public static StreamReader GetFECWebPageStream_Static(TrlCore_Context context, string strFECNumber) {
            StreamReader objReader;
            string FECWebPageURL = GetFECWebPageURL_Static(context, strFECNumber);
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            try {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(FECWebPageURL);
                request.Timeout = 10000;
                objReader = new StreamReader(((HttpWebResponse)request.GetResponse()).GetResponseStream());
            } catch (WebException) {
                objReader = null;
            }

            return objReader;
        }

        public string GetFECWebPageURL() {
            return GetFECWebPageURL_Static(context, FECNumber.Text);
        }

        /// <summary>
        /// Appends strFECNumber after '?' on a fixed base address, exactly as given. For example,
        /// "ABC123" gives the base followed by "?ABC123". An empty number leaves the address ending
        /// in '?'.
        /// </summary>
        public static string GetFECWebPageURL_Static(TrlCore_Context context, string strFECNumber) {
            return "http://query.nictusa.com/cgi-bin/fecimg/?" + strFECNumber;
        }

        /// <summary>
        /// Returns a product name for GetProductId's result. GetProductId only ever returns 43957,
        /// 43958 or 44182, so the default branch is not reached from here. The default matches
        /// 43957's name.
        /// </summary>
        public string GetProductDescription() {
            int ihProduct = GetProductId();
            string output;

            switch (ihProduct) {
            case 43957:
                output = "Campaign Manager";
                break;
            case 43958:
                output = "Non-Profit Manager";
                break;
            case 44182:
                output = "PAC Manager";
                break;
            default:
                output = "Campaign Manager";
                break;
            }

            return output;
        }

        /// <summary>
        /// Maps OrgTypeId to one of three product ids. Any value not listed, including an unset
        /// type, falls to 43957, so a new organization type needs a case here or it reads as that
        /// product. The product ids must stay the ones GetProductDescription recognizes.
        /// </summary>
        public int GetProductId() {
            int ihProduct;
            switch (OrgTypeId.Data) {
            case 47777:
            case 47780:
            case 47781:
            case 47838:
                ihProduct = 43957;
                break;
            case 47779:
                ihProduct = 44182;
                break;
            case 47776:
            case 47782:
            case 47839:
                ihProduct = 43958;
                break;
            default:
                ihProduct = 43957;
                break;
            }
            return ihProduct;
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() {
            (PropertyInfo[] lstProperties, FieldInfo[] lstFields) _ReflectionInfo =
                (GetType().GetProperties(),
                GetType().GetFields(
                    BindingFlags.NonPublic |
                    BindingFlags.Public |
                    BindingFlags.Instance
                    ));

            return _ReflectionInfo;
        }

        public int Insert() {
            // Sets the zero-id condition, for example "CL004940='0'", into strWhere before the
            // insert runs. The method always returns 0, so callers get neither a new id nor a
            // count from it.
            strWhere = _CL_OrgId + "='0'";
            SqlInsert(null);
            return 0;
        }

        [JoinInner]
        [JoinLinkage("DatabaseId", nameof(DatabaseId))]
        [JoinTableReference(nameof(sqlmetadatabase))]
        [JoinIdentity("Organization_MetaDatabase")]
        public TrlCore_SqlTable_MetaDatabase Join_MetaDatabase() {
            // Every join throws if its table field is already set. Join_MetaDatabase and
            // JoinOuter_MetaDatabase share sqlmetadatabase and the join identity, so only one of
            // the two can be used on an instance.
            if (sqlmetadatabase != null) {
                throw new ExtCore_Exception("redundant join request");
            }
            // MetaDatabase is opened on this table's sqldatabase. The other joined tables are
            // built from the context alone.
            sqlmetadatabase = new TrlCore_SqlTable_MetaDatabase(context, sqldatabase);
            // Inner join: organizations whose DatabaseId is null, or has no MetaDatabase row, are
            // left out of the result.
            Join(47215, sqlmetadatabase, DatabaseId, sqlmetadatabase.DatabaseId);
            return sqlmetadatabase;
        }

        [JoinInner]
        [JoinLinkage("VoterId", "ContactId")]
        [JoinTableReference(nameof(sqlvoter))]
        [JoinTableNameAs("Voter_Organization")]
        [AutoUpdate]
        public TrlCore_SqlTable_Voter Join_Voter() {
            if (sqlvoter != null) {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlvoter = new TrlCore_SqlTable_Voter(context);
            // Join_Voter and JoinOuter_Voter assign this same alias before joining, so keep the
            // two identical.
            sqlvoter.TableNameAs = "TB053627";
            // Inner join from VoterId to ContactId: only organizations with a matching voter row
            // are returned.
            Join(sqlvoter, VoterId, sqlvoter.ContactId);
            return sqlvoter;
        }

        [JoinOuter]
        [JoinLinkage("ContactFrequencyId", nameof(ContactFrequencyId))]
        [JoinTableReference(nameof(sqlcontactfrequency))]
        [JoinIdentity("Organization_ContactFrequency")]
        public TrlCore_SqlTable_ContactFrequency JoinOuter_ContactFrequency() {
            if (sqlcontactfrequency != null) {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlcontactfrequency = new TrlCore_SqlTable_ContactFrequency(context);
            // Outer join: organizations with a null ContactFrequencyId, which the column allows,
            // are still returned with the joined columns empty. The other JoinOuter methods behave
            // the same for their keys.
            JoinOuter(47731, sqlcontactfrequency, ContactFrequencyId, sqlcontactfrequency.ContactFrequencyId);
            return sqlcontactfrequency;
        }

        [JoinOuter]
        [JoinLinkage("FilingStatusId", nameof(FilingStatusId))]
        [JoinTableReference(nameof(sqlfilingstatus))]
        [JoinIdentity("Organization_FilingStatus")]
        public TrlCore_SqlTable_FilingStatus JoinOuter_FilingStatus() {
            if (sqlfilingstatus != null) {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlfilingstatus = new TrlCore_SqlTable_FilingStatus(context);
            JoinOuter(47214, sqlfilingstatus, FilingStatusId, sqlfilingstatus.FilingStatusId);
            return sqlfilingstatus;
        }

        [JoinOuter]
        [JoinLinkage("JurisdictionId", nameof(JurisdictionId))]
        [JoinTableReference(nameof(sqljurisdiction))]
        [JoinIdentity("Organization_Jurisdiction")]
        public TrlCore_SqlTable_Jurisdiction JoinOuter_Jurisdiction() {
            if (sqljurisdiction != null) {
                throw new ExtCore_Exception("redundant join request");
            }
            sqljurisdiction = new TrlCore_SqlTable_Jurisdiction(context);
            JoinOuter(47330, sqljurisdiction, JurisdictionId, sqljurisdiction.JurisdictionId);
            return sqljurisdiction;
        }

        [JoinOuter]
        [JoinLinkage("OrgId", "OwnerId")]
        [JoinTableReference(nameof(sqllog))]
        [AutoUpdate]
        public TrlCore_SqlTable_Log JoinOuter_Log() {
            if (sqllog != null) {
                throw new ExtCore_Exception("redundant join request");
            }
            sqllog = new TrlCore_SqlTable_Log(context);
            // Joins by column name rather than by descriptor, from OrgId to the log's OwnerId.
            // Where several log rows share one OwnerId, the organization appears once per matching
            // row.
            JoinOuter(sqllog, OrgId.SqlColName, sqllog.OwnerId.SqlColName);
            return sqllog;
        }

        [JoinOuter]
        [JoinLinkage("DatabaseId", nameof(DatabaseId))]
        [JoinTableReference(nameof(sqlmetadatabase))]
        [JoinIdentity("Organization_MetaDatabase")]
        public TrlCore_SqlTable_MetaDatabase JoinOuter_MetaDatabase() {
            if (sqlmetadatabase != null) {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlmetadatabase = new TrlCore_SqlTable_MetaDatabase(context, sqldatabase);
            // Same link as Join_MetaDatabase, but organizations without a database are kept.
            JoinOuter(47215, sqlmetadatabase, DatabaseId, sqlmetadatabase.DatabaseId);
            return sqlmetadatabase;
        }

        [JoinOuter]
        [JoinLinkage("NextOperationId", nameof(NextOperationId))]
        [JoinTableReference(nameof(sqlnextoperation))]
        [JoinIdentity("Organization_NextOperation")]
        public TrlCore_SqlTable_NextOperation JoinOuter_NextOperation() {
            if (sqlnextoperation != null) {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlnextoperation = new TrlCore_SqlTable_NextOperation(context);
            JoinOuter(47730, sqlnextoperation, NextOperationId, sqlnextoperation.NextOperationId);
            return sqlnextoperation;
        }

        [JoinOuter]
        [JoinLinkage("OfficeTypeId", nameof(OfficeTypeId))]
        [JoinTableReference(nameof(sqlofficetype))]
        [JoinIdentity("Organization_OfficeType")]
        [AutoUpdate]
        public TrlCore_SqlTable_OfficeType JoinOuter_OfficeType() {
            if (sqlofficetype != null) {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlofficetype = new TrlCore_SqlTable_OfficeType(context);
            JoinOuter(47329, sqlofficetype, OfficeTypeId, sqlofficetype.OfficeTypeId);
            return sqlofficetype;
        }

        [JoinOuter]
        [JoinLinkage("OrgTypeId", "OrganizationTypeId")]
        [JoinTableReference(nameof(sqlorganizationtype))]
        [JoinIdentity("Organization_OrganizationType")]
        public TrlCore_SqlTable_OrganizationType JoinOuter_OrganizationType() {
            if (sqlorganizationtype != null) {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlorganizationtype = new TrlCore_SqlTable_OrganizationType(context);
            // OrgTypeId is matched to OrganizationTypeId. GetProductId switches on these same
            // OrgTypeId values.
            JoinOuter(47778, sqlorganizationtype, OrgTypeId, sqlorganizationtype.OrganizationTypeId);
            return sqlorganizationtype;
        }

        [JoinOuter]
        [JoinLinkage("VoterId", "ContactId")]
        [JoinTableReference(nameof(sqlvoter))]
        [JoinTableNameAs("Voter_Organization")]
        [AutoUpdate]
        public TrlCore_SqlTable_Voter JoinOuter_Voter() {
            if (sqlvoter != null) {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlvoter = new TrlCore_SqlTable_Voter(context);
            sqlvoter.TableNameAs = "TB053627";
            JoinOuter(sqlvoter, VoterId, sqlvoter.ContactId);
            return sqlvoter;
        }

        /// <summary>
        /// This is the link handler registered on FECNumber. It opens the filing page in a browser.
        /// </summary>
        public void OpenExisting_FecNumber(int intRow, int intId) {
            string exeFileName = null;

            // An empty number opens nothing.
            if (this.FECNumber.Text == "") {
                return;
            }
            
            try {
                // The number is escaped with Uri.EscapeDataString before it is added to the
                // address.
                exeFileName = "http://query.nictusa.com/cgi-bin/fecimg/?" + Uri.EscapeDataString(FECNumber.Text);
                // Starts a separate browser process and does not wait for it.
                System.Diagnostics.Process.Start("iexplore.exe", exeFileName);
            } catch (Exception) {
                // Any failure is caught, including a missing browser executable. A message appears
                // only on WinForms; other platforms get no notice.
                if (context.global.PlatformType == ExtCore_PlatformType.Desktop) {
                    ExtCore_Util.DisplayError(context, "Unable to access url \"" + exeFileName + "\"");
                }
            }

        }

        public int ReadbyCandidateName(ExtCore_SqlConn sqlconn, string strName) {
            // Exact match on CandidateName. The return value is whatever SqlReadConditional
            // reports.
            AltWhere(CandidateName, "=", strName);
            return SqlReadConditional(sqlconn);
        }

        public int ReadbyCommitteeId(ExtCore_SqlConn sqlconn, string strName) {
            // Compares the argument with FECNumber for equality.
            AltWhere(FECNumber, "=", strName);
            return SqlReadConditional(sqlconn);
        }

        public string SelectId(int intId) {
            // Returns SQL text and runs nothing. The id is written into the text, so 42 gives the
            // filter "CL004940=42". This overwrites strWhere and strSql on the instance.
            strWhere = _CL_OrgId + "=" + intId.ToString();
            SetSqlSelect();
            return strSql;
        }

        public string SelectRowForVoter(ExtCore_SqlParm sqlparmVoterId) {
            // Passes the voter id as a parameter. With the unique constraint on VoterId, at most
            // one row matches.
            Where(VoterId, "=", sqlparmVoterId);
            SetSqlSelect();
            return strSql;
        }

        public override void SetTableInfo() {
            TableName = "TB005181";
            TableId = 5181;
            DisplayName = "Organization";
            SymbolicName = "Organization";
            TriggersSupplied = true;
            // RegisteredDatabasesOnly is set, and "License" is the only database registered for
            // this table.
            RegisteredDatabasesOnly = true;

            RegisterDatabase("License");

            // SqlInitialize runs after every setting above, so keep it last when adding settings.
            SqlInitialize();
        }

        public int Update() {
            // Passes null, as Insert does, and returns SqlUpdate's result unchanged.
            return SqlUpdate(null);
        }

    

        /******************************
		 *	Descriptor Definitions	*	
		 ******************************/


        #region Descriptors

        #region Auto Properties

        #region Stored Columns

        #region Local Stored Bool Columns
        [ColumnDescriptor]
        public ExtCore_DescBool DatabaseIsContained {
            // Every descriptor property follows this pattern: the descriptor is created on first
            // read from its id, column name and property name, then cached in the backing field.
            get {
                if (_DatabaseIsContained == null) {
                    _DatabaseIsContained = CreateDescBool(_ID_DatabaseIsContained, _CL_DatabaseIsContained, nameof(DatabaseIsContained));
                }
                return _DatabaseIsContained;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ExemptFromSalesTax {
            get {
                if (_ExemptFromSalesTax == null) {
                    _ExemptFromSalesTax = CreateDescBool(_ID_ExemptFromSalesTax, _CL_ExemptFromSalesTax, nameof(ExemptFromSalesTax));
                }
                return _ExemptFromSalesTax;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool F1Loaded {
            get {
                if (_F1Loaded == null) {
                    _F1Loaded = CreateDescBool(_ID_F1Loaded, _CL_F1Loaded, nameof(F1Loaded));
                }
                return _F1Loaded;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool YearEndLoaded {
            get {
                if (_YearEndLoaded == null) {
                    _YearEndLoaded = CreateDescBool(_ID_YearEndLoaded, _CL_YearEndLoaded, nameof(YearEndLoaded));
                }
                return _YearEndLoaded;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_Banking {
            get {
                if (_ModuleActive_Banking == null) {
                    _ModuleActive_Banking = CreateDescBool(_ID_ModuleActive_Banking, _CL_ModuleActive_Banking, nameof(ModuleActive_Banking));
                }
                return _ModuleActive_Banking;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_Calendar {
            get {
                if (_ModuleActive_Calendar == null) {
                    _ModuleActive_Calendar = CreateDescBool(_ID_ModuleActive_Calendar, _CL_ModuleActive_Calendar, nameof(ModuleActive_Calendar));
                }
                return _ModuleActive_Calendar;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_Canvassing {
            get {
                if (_ModuleActive_Canvassing == null) {
                    _ModuleActive_Canvassing = CreateDescBool(_ID_ModuleActive_Canvassing, _CL_ModuleActive_Canvassing, nameof(ModuleActive_Canvassing));
                }
                return _ModuleActive_Canvassing;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_Dashboard {
            get {
                if (_ModuleActive_Dashboard == null) {
                    _ModuleActive_Dashboard = CreateDescBool(_ID_ModuleActive_Dashboard, _CL_ModuleActive_Dashboard, nameof(ModuleActive_Dashboard));
                }
                return _ModuleActive_Dashboard;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_Disbursements {
            get {
                if (_ModuleActive_Disbursements == null) {
                    _ModuleActive_Disbursements = CreateDescBool(_ID_ModuleActive_Disbursements, _CL_ModuleActive_Disbursements, nameof(ModuleActive_Disbursements));
                }
                return _ModuleActive_Disbursements;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_DonationManagement {
            get {
                if (_ModuleActive_DonationManagement == null) {
                    _ModuleActive_DonationManagement = CreateDescBool(_ID_ModuleActive_DonationManagement, _CL_ModuleActive_DonationManagement, nameof(ModuleActive_DonationManagement));
                }
                return _ModuleActive_DonationManagement;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_EmailCampaign {
            get {
                if (_ModuleActive_EmailCampaign == null) {
                    _ModuleActive_EmailCampaign = CreateDescBool(_ID_ModuleActive_EmailCampaign, _CL_ModuleActive_EmailCampaign, nameof(ModuleActive_EmailCampaign));
                }
                return _ModuleActive_EmailCampaign;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_EventManagement {
            get {
                if (_ModuleActive_EventManagement == null) {
                    _ModuleActive_EventManagement = CreateDescBool(_ID_ModuleActive_EventManagement, _CL_ModuleActive_EventManagement, nameof(ModuleActive_EventManagement));
                }
                return _ModuleActive_EventManagement;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_FecFiling {
            get {
                if (_ModuleActive_FecFiling == null) {
                    _ModuleActive_FecFiling = CreateDescBool(_ID_ModuleActive_FecFiling, _CL_ModuleActive_FecFiling, nameof(ModuleActive_FecFiling));
                }
                return _ModuleActive_FecFiling;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_Financial {
            get {
                if (_ModuleActive_Financial == null) {
                    _ModuleActive_Financial = CreateDescBool(_ID_ModuleActive_Financial, _CL_ModuleActive_Financial, nameof(ModuleActive_Financial));
                }
                return _ModuleActive_Financial;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_FinancialReports {
            get {
                if (_ModuleActive_FinancialReports == null) {
                    _ModuleActive_FinancialReports = CreateDescBool(_ID_ModuleActive_FinancialReports, _CL_ModuleActive_FinancialReports, nameof(ModuleActive_FinancialReports));
                }
                return _ModuleActive_FinancialReports;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_FullCRM {
            get {
                if (_ModuleActive_FullCRM == null) {
                    _ModuleActive_FullCRM = CreateDescBool(_ID_ModuleActive_FullCRM, _CL_ModuleActive_FullCRM, nameof(ModuleActive_FullCRM));
                }
                return _ModuleActive_FullCRM;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_Future {
            get {
                if (_ModuleActive_Future == null) {
                    _ModuleActive_Future = CreateDescBool(_ID_ModuleActive_Future, _CL_ModuleActive_Future, nameof(ModuleActive_Future));
                }
                return _ModuleActive_Future;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_Gallery {
            get {
                if (_ModuleActive_Gallery == null) {
                    _ModuleActive_Gallery = CreateDescBool(_ID_ModuleActive_Gallery, _CL_ModuleActive_Gallery, nameof(ModuleActive_Gallery));
                }
                return _ModuleActive_Gallery;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_HouseholdManagement {
            get {
                if (_ModuleActive_HouseholdManagement == null) {
                    _ModuleActive_HouseholdManagement = CreateDescBool(_ID_ModuleActive_HouseholdManagement, _CL_ModuleActive_HouseholdManagement, nameof(ModuleActive_HouseholdManagement));
                }
                return _ModuleActive_HouseholdManagement;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_IQ {
            get {
                if (_ModuleActive_IQ == null) {
                    _ModuleActive_IQ = CreateDescBool(_ID_ModuleActive_IQ, _CL_ModuleActive_IQ, nameof(ModuleActive_IQ));
                }
                return _ModuleActive_IQ;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_LawnSign {
            get {
                if (_ModuleActive_LawnSign == null) {
                    _ModuleActive_LawnSign = CreateDescBool(_ID_ModuleActive_LawnSign, _CL_ModuleActive_LawnSign, nameof(ModuleActive_LawnSign));
                }
                return _ModuleActive_LawnSign;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_LogManagement {
            get {
                if (_ModuleActive_LogManagement == null) {
                    _ModuleActive_LogManagement = CreateDescBool(_ID_ModuleActive_LogManagement, _CL_ModuleActive_LogManagement, nameof(ModuleActive_LogManagement));
                }
                return _ModuleActive_LogManagement;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_MetricDisplays {
            get {
                if (_ModuleActive_MetricDisplays == null) {
                    _ModuleActive_MetricDisplays = CreateDescBool(_ID_ModuleActive_MetricDisplays, _CL_ModuleActive_MetricDisplays, nameof(ModuleActive_MetricDisplays));
                }
                return _ModuleActive_MetricDisplays;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_PledgeManagement {
            get {
                if (_ModuleActive_PledgeManagement == null) {
                    _ModuleActive_PledgeManagement = CreateDescBool(_ID_ModuleActive_PledgeManagement, _CL_ModuleActive_PledgeManagement, nameof(ModuleActive_PledgeManagement));
                }
                return _ModuleActive_PledgeManagement;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_Polling {
            get {
                if (_ModuleActive_Polling == null) {
                    _ModuleActive_Polling = CreateDescBool(_ID_ModuleActive_Polling, _CL_ModuleActive_Polling, nameof(ModuleActive_Polling));
                }
                return _ModuleActive_Polling;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_ProductSales {
            get {
                if (_ModuleActive_ProductSales == null) {
                    _ModuleActive_ProductSales = CreateDescBool(_ID_ModuleActive_ProductSales, _CL_ModuleActive_ProductSales, nameof(ModuleActive_ProductSales));
                }
                return _ModuleActive_ProductSales;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_Receipts {
            get {
                if (_ModuleActive_Receipts == null) {
                    _ModuleActive_Receipts = CreateDescBool(_ID_ModuleActive_Receipts, _CL_ModuleActive_Receipts, nameof(ModuleActive_Receipts));
                }
                return _ModuleActive_Receipts;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_RelationshipManagement {
            get {
                if (_ModuleActive_RelationshipManagement == null) {
                    _ModuleActive_RelationshipManagement = CreateDescBool(_ID_ModuleActive_RelationshipManagement, _CL_ModuleActive_RelationshipManagement, nameof(ModuleActive_RelationshipManagement));
                }
                return _ModuleActive_RelationshipManagement;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_Reminders {
            get {
                if (_ModuleActive_Reminders == null) {
                    _ModuleActive_Reminders = CreateDescBool(_ID_ModuleActive_Reminders, _CL_ModuleActive_Reminders, nameof(ModuleActive_Reminders));
                }
                return _ModuleActive_Reminders;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_SharedDatabases {
            get {
                if (_ModuleActive_SharedDatabases == null) {
                    _ModuleActive_SharedDatabases = CreateDescBool(_ID_ModuleActive_SharedDatabases, _CL_ModuleActive_SharedDatabases, nameof(ModuleActive_SharedDatabases));
                }
                return _ModuleActive_SharedDatabases;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_SoftCredits {
            get {
                if (_ModuleActive_SoftCredits == null) {
                    _ModuleActive_SoftCredits = CreateDescBool(_ID_ModuleActive_SoftCredits, _CL_ModuleActive_SoftCredits, nameof(ModuleActive_SoftCredits));
                }
                return _ModuleActive_SoftCredits;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_SqlSearch {
            get {
                if (_ModuleActive_SqlSearch == null) {
                    _ModuleActive_SqlSearch = CreateDescBool(_ID_ModuleActive_SqlSearch, _CL_ModuleActive_SqlSearch, nameof(ModuleActive_SqlSearch));
                }
                return _ModuleActive_SqlSearch;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_StateFiling {
            get {
                if (_ModuleActive_StateFiling == null) {
                    _ModuleActive_StateFiling = CreateDescBool(_ID_ModuleActive_StateFiling, _CL_ModuleActive_StateFiling, nameof(ModuleActive_StateFiling));
                }
                return _ModuleActive_StateFiling;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_StateVoterList {
            get {
                if (_ModuleActive_StateVoterList == null) {
                    _ModuleActive_StateVoterList = CreateDescBool(_ID_ModuleActive_StateVoterList, _CL_ModuleActive_StateVoterList, nameof(ModuleActive_StateVoterList));
                }
                return _ModuleActive_StateVoterList;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_TaskManagement {
            get {
                if (_ModuleActive_TaskManagement == null) {
                    _ModuleActive_TaskManagement = CreateDescBool(_ID_ModuleActive_TaskManagement, _CL_ModuleActive_TaskManagement, nameof(ModuleActive_TaskManagement));
                }
                return _ModuleActive_TaskManagement;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_Texting {
            get {
                if (_ModuleActive_Texting == null) {
                    _ModuleActive_Texting = CreateDescBool(_ID_ModuleActive_Texting, _CL_ModuleActive_Texting, nameof(ModuleActive_Texting));
                }
                return _ModuleActive_Texting;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_TimeManagement {
            get {
                if (_ModuleActive_TimeManagement == null) {
                    _ModuleActive_TimeManagement = CreateDescBool(_ID_ModuleActive_TimeManagement, _CL_ModuleActive_TimeManagement, nameof(ModuleActive_TimeManagement));
                }
                return _ModuleActive_TimeManagement;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_VenueCharting {
            get {
                if (_ModuleActive_VenueCharting == null) {
                    _ModuleActive_VenueCharting = CreateDescBool(_ID_ModuleActive_VenueCharting, _CL_ModuleActive_VenueCharting, nameof(ModuleActive_VenueCharting));
                }
                return _ModuleActive_VenueCharting;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_VoteHistory {
            get {
                if (_ModuleActive_VoteHistory == null) {
                    _ModuleActive_VoteHistory = CreateDescBool(_ID_ModuleActive_VoteHistory, _CL_ModuleActive_VoteHistory, nameof(ModuleActive_VoteHistory));
                }
                return _ModuleActive_VoteHistory;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescBool ModuleActive_WebsiteComponents {
            get {
                if (_ModuleActive_WebsiteComponents == null) {
                    _ModuleActive_WebsiteComponents = CreateDescBool(_ID_ModuleActive_WebsiteComponents, _CL_ModuleActive_WebsiteComponents, nameof(ModuleActive_WebsiteComponents));
                }
                return _ModuleActive_WebsiteComponents;
            }
        }

        #endregion Local Stored Bool Columns

        #region Local Stored DateTime Columns

        [ColumnDescriptor]
        public ExtCore_DescDateTime DateDatabaseEnd {
            get {
                if (_DateDatabaseEnd == null) {
                    _DateDatabaseEnd = CreateDescDateTime(_ID_DateDatabaseEnd, _CL_DateDatabaseEnd, nameof(DateDatabaseEnd));
                }
                return _DateDatabaseEnd;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDateTime DateFirstRenewal {
            get {
                if (_DateFirstRenewal == null) {
                    _DateFirstRenewal = CreateDescDateTime(_ID_DateFirstRenewal, _CL_DateFirstRenewal, nameof(DateFirstRenewal));
                }
                return _DateFirstRenewal;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDateTime DateLicenseEnd {
            get {
                if (_DateLicenseEnd == null) {
                    _DateLicenseEnd = CreateDescDateTime(_ID_DateLicenseEnd, _CL_DateLicenseEnd, nameof(DateLicenseEnd));
                }
                return _DateLicenseEnd;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDateTime DateLicenseStart {
            get {
                if (_DateLicenseStart == null) {
                    _DateLicenseStart = CreateDescDateTime(_ID_DateLicenseStart, _CL_DateLicenseStart, nameof(DateLicenseStart));
                }
                return _DateLicenseStart;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDateTime DateNextOperation {
            get {
                if (_DateNextOperation == null) {
                    _DateNextOperation = CreateDescDateTime(_ID_DateNextOperation, _CL_DateNextOperation, nameof(DateNextOperation));
                }
                return _DateNextOperation;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDateTime DateOrganized {
            get {
                if (_DateOrganized == null) {
                    _DateOrganized = CreateDescDateTime(_ID_DateOrganized, _CL_DateOrganized, nameof(DateOrganized));
                }
                return _DateOrganized;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescDateTime DateRecordCountRetrieved {
            get {
                if (_DateRecordCountRetrieved == null) {
                    _DateRecordCountRetrieved = CreateDescDateTime(_ID_DateRecordCountRetrieved, _CL_DateRecordCountRetrieved, nameof(DateRecordCountRetrieved));
                }
                return _DateRecordCountRetrieved;
            }
        }

        #endregion Local Stored DateTime Columns

        #region Local Stored Decimal Columns

        [ColumnDescriptor]
        public ExtCore_DescDecimal SalesTaxRate {
            get {
                if (_SalesTaxRate == null) {
                    _SalesTaxRate = CreateDescDecimal(_ID_SalesTaxRate, _CL_SalesTaxRate, nameof(SalesTaxRate), 3);
                }
                return _SalesTaxRate;
            }
        }

        #endregion Local Stored Decimal Columns

        #region Local Stored Integer Columns

        [ColumnDescriptor]
        public ExtCore_DescInteger ActualRecordCount {
            get {
                if (_ActualRecordCount == null) {
                    _ActualRecordCount = CreateDescInteger(_ID_ActualRecordCount, _CL_ActualRecordCount, nameof(ActualRecordCount));
                }
                return _ActualRecordCount;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger Candidate {
            get {
                if (_Candidate == null) {
                    _Candidate = CreateDescInteger(_ID_Candidate, _CL_Candidate, nameof(Candidate));
                }
                return _Candidate;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger ContactFrequencyId {
            get {
                if (_ContactFrequencyId == null) {
                    _ContactFrequencyId = CreateDescInteger(_ID_ContactFrequencyId, _CL_ContactFrequencyId, nameof(ContactFrequencyId));
                    // NullAllowed is set once, when the descriptor is created.
                    _ContactFrequencyId.NullAllowed = true;
                }
                return _ContactFrequencyId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger ContractedRecordCount {
            get {
                if (_ContractedRecordCount == null) {
                    _ContractedRecordCount = CreateDescInteger(_ID_ContractedRecordCount, _CL_ContractedRecordCount, nameof(ContractedRecordCount));
                }
                return _ContractedRecordCount;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger DatabaseId {
            get {
                if (_DatabaseId == null) {
                    _DatabaseId = CreateDescInteger(_ID_DatabaseId, _CL_DatabaseId, nameof(DatabaseId));
                    // DatabaseId may be null. The filtered unique index in DefineIndexes keeps
                    // non-null values distinct.
                    _DatabaseId.NullAllowed = true;
                }
                return _DatabaseId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger FilingStatusId {
            get {
                if (_FilingStatusId == null) {
                    _FilingStatusId = CreateDescInteger(_ID_FilingStatusId, _CL_FilingStatusId, nameof(FilingStatusId));
                    _FilingStatusId.NullAllowed = true;
                }
                return _FilingStatusId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger JurisdictionId {
            get {
                if (_JurisdictionId == null) {
                    _JurisdictionId = CreateDescInteger(_ID_JurisdictionId, _CL_JurisdictionId, nameof(JurisdictionId));
                    _JurisdictionId.NullAllowed = true;
                }
                return _JurisdictionId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger LicenseCount {
            get {
                if (_LicenseCount == null) {
                    _LicenseCount = CreateDescInteger(_ID_LicenseCount, _CL_LicenseCount, nameof(LicenseCount));
                }
                return _LicenseCount;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger NextOperationId {
            get {
                if (_NextOperationId == null) {
                    _NextOperationId = CreateDescInteger(_ID_NextOperationId, _CL_NextOperationId, nameof(NextOperationId));
                    _NextOperationId.NullAllowed = true;
                }
                return _NextOperationId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger OfficeTypeId {
            get {
                if (_OfficeTypeId == null) {
                    _OfficeTypeId = CreateDescInteger(_ID_OfficeTypeId, _CL_OfficeTypeId, nameof(OfficeTypeId));
                    _OfficeTypeId.NullAllowed = true;
                }
                return _OfficeTypeId;
            }
        }

        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger OrgId {
            get {
                if (_OrgId == null) {
                    // OrgId is the identity column. Insert, SelectId and every derivation filter
                    // key on it.
                    _OrgId = CreateDescInteger_Identity(_ID_OrgId, _CL_OrgId, nameof(OrgId));
                    _OrgId.RegisterLink();
                }
                return _OrgId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger OrgTypeId {
            get {
                if (_OrgTypeId == null) {
                    _OrgTypeId = CreateDescInteger(_ID_OrgTypeId, _CL_OrgTypeId, nameof(OrgTypeId));
                    _OrgTypeId.NullAllowed = true;
                }
                return _OrgTypeId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger SoftwareId {
            get {
                if (_SoftwareId == null) {
                    _SoftwareId = CreateDescInteger(_ID_SoftwareId, _CL_SoftwareId, nameof(SoftwareId));
                    _SoftwareId.NullAllowed = true;
                }
                return _SoftwareId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger VersionId {
            get {
                if (_VersionId == null) {
                    _VersionId = CreateDescInteger(_ID_VersionId, _CL_VersionId, nameof(VersionId));
                }
                return _VersionId;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescInteger VoterId {
            get {
                if (_VoterId == null) {
                    // VoterId is not marked NullAllowed. DefineConstraints gives it a foreign key
                    // and a unique constraint.
                    _VoterId = CreateDescInteger(_ID_VoterId, _CL_VoterId, nameof(VoterId));
                }
                return _VoterId;
            }
        }

        #endregion Local Stored Integer Columns

        #region Local Stored String Columns

        [ColumnDescriptor]
        public ExtCore_DescString CandidateFECNumber {
            get {
                if (_CandidateFECNumber == null) {
                    _CandidateFECNumber = CreateDescString(_ID_CandidateFECNumber, _CL_CandidateFECNumber, nameof(CandidateFECNumber), 50);
                }
                return _CandidateFECNumber;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CandidateName {
            get {
                if (_CandidateName == null) {
                    _CandidateName = CreateDescString(_ID_CandidateName, _CL_CandidateName, nameof(CandidateName), 50);
                }
                return _CandidateName;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CandidateOffice {
            get {
                if (_CandidateOffice == null) {
                    _CandidateOffice = CreateDescString(_ID_CandidateOffice, _CL_CandidateOffice, nameof(CandidateOffice), 50);
                }
                return _CandidateOffice;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CandidateState {
            get {
                if (_CandidateState == null) {
                    _CandidateState = CreateDescString(_ID_CandidateState, _CL_CandidateState, nameof(CandidateState), 2);
                }
                return _CandidateState;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString CD {
            get {
                if (_CD == null) {
                    _CD = CreateDescString(_ID_CD, _CL_CD, nameof(CD), 4);
                }
                return _CD;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString ConnectedOrgName {
            get {
                if (_ConnectedOrgName == null) {
                    _ConnectedOrgName = CreateDescString(_ID_ConnectedOrgName, _CL_ConnectedOrgName, nameof(ConnectedOrgName), 50);
                }
                return _ConnectedOrgName;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString Contact {
            get {
                if (_Contact == null) {
                    _Contact = CreateDescString(_ID_Contact, _CL_Contact, nameof(Contact), 50);
                }
                return _Contact;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString Contact2 {
            get {
                if (_Contact2 == null) {
                    _Contact2 = CreateDescString(_ID_Contact2, _CL_Contact2, nameof(Contact2), 50);
                }
                return _Contact2;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString County {
            get {
                if (_County == null) {
                    _County = CreateDescString(_ID_County, _CL_County, nameof(County), 30);
                }
                return _County;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString FECDesignation {
            get {
                if (_FECDesignation == null) {
                    _FECDesignation = CreateDescString(_ID_FECDesignation, _CL_FECDesignation, nameof(FECDesignation), 1);
                }
                return _FECDesignation;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString FECNumber {
            get {
                if (_FECNumber == null) {
                    // Nine characters at most. OpenExisting_FecNumber is registered as the link
                    // handler, with OrgId as the key.
                    _FECNumber = CreateDescString(_ID_FECNumber, _CL_FECNumber, nameof(FECNumber), 9);
                    _FECNumber.RegisterLink(new ExtCore_Delegate_OpenExisting(OpenExisting_FecNumber), OrgId);
                }
                return _FECNumber;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString FECTypeDesignation {
            get {
                if (_FECTypeDesignation == null) {
                    _FECTypeDesignation = CreateDescString(_ID_FECTypeDesignation, _CL_FECTypeDesignation, nameof(FECTypeDesignation), 1);
                }
                return _FECTypeDesignation;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString FileFrequency {
            get {
                if (_FileFrequency == null) {
                    _FileFrequency = CreateDescString(_ID_FileFrequency, _CL_FileFrequency, nameof(FileFrequency), 50);
                }
                return _FileFrequency;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString Group {
            get {
                if (_Group == null) {
                    _Group = CreateDescString(_ID_Group, _CL_Group, nameof(Group), 30);
                }
                return _Group;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString InterestGroupCategory {
            get {
                if (_InterestGroupCategory == null) {
                    _InterestGroupCategory = CreateDescString(_ID_InterestGroupCategory, _CL_InterestGroupCategory, nameof(InterestGroupCategory), 50);
                }
                return _InterestGroupCategory;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString LD {
            get {
                if (_LD == null) {
                    _LD = CreateDescString(_ID_LD, _CL_LD, nameof(LD), 6);
                }
                return _LD;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString NextOperationNote {
            get {
                if (_NextOperationNote == null) {
                    _NextOperationNote = CreateDescString(_ID_NextOperationNote, _CL_NextOperationNote, nameof(NextOperationNote), 255);
                }
                return _NextOperationNote;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString Party {
            get {
                if (_Party == null) {
                    _Party = CreateDescString(_ID_Party, _CL_Party, nameof(Party), 3);
                }
                return _Party;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString ProductInUse {
            get {
                if (_ProductInUse == null) {
                    _ProductInUse = CreateDescString(_ID_ProductInUse, _CL_ProductInUse, nameof(ProductInUse), 50);
                }
                return _ProductInUse;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString ReferredBy {
            get {
                if (_ReferredBy == null) {
                    _ReferredBy = CreateDescString(_ID_ReferredBy, _CL_ReferredBy, nameof(ReferredBy), 50);
                }
                return _ReferredBy;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString SD {
            get {
                if (_SD == null) {
                    _SD = CreateDescString(_ID_SD, _CL_SD, nameof(SD), 6);
                }
                return _SD;
            }
        }

        [ColumnDescriptor]
        public ExtCore_DescString Status {
            get {
                if (_Status == null) {
                    _Status = CreateDescString(_ID_Status, _CL_Status, nameof(Status), 30);
                }
                return _Status;
            }
        }

        #endregion Local Stored String Columns        

        #endregion Stored Columns



        #region Retired Columns

        /// <summary>
        /// Retired columns are private readonly fields whose attribute carries the id and column
        /// name. GetReflectionInfo includes non-public fields, so they are returned with the rest.
        /// The _CL and _ID constants below repeat the attribute arguments and must match them.
        /// </summary>
        [RetiredColumnDescriptor(4941,"CL004941")] private readonly ExtCore_DescString
            Legacy_Addr1;

        [RetiredColumnDescriptor(4942,"CL004942")] private readonly ExtCore_DescString
            Legacy_Addr2;

        [RetiredColumnDescriptor(4943,"CL004943")] private readonly ExtCore_DescString
            Legacy_Addr3;

        [RetiredColumnDescriptor(5554,"CL005554")] private readonly ExtCore_DescString
            Legacy_AltAddr1;

        [RetiredColumnDescriptor(5555,"CL005555")] private readonly ExtCore_DescString
            Legacy_AltAddr2;

        [RetiredColumnDescriptor(5556,"CL005556")] private readonly ExtCore_DescString
            Legacy_AltAddr3;

        [RetiredColumnDescriptor(5557,"CL005557")] private readonly ExtCore_DescString
            Legacy_AltCity;

        [RetiredColumnDescriptor(5558,"CL005558")] private readonly ExtCore_DescInteger
            Legacy_AltCountry;

        [RetiredColumnDescriptor(4947,"CL004947")] private readonly ExtCore_DescInteger
            Legacy_Country;

        [RetiredColumnDescriptor(5559,"CL005559")] private readonly ExtCore_DescString
            Legacy_AltPhone;

        [RetiredColumnDescriptor(5560,"CL005560")] private readonly ExtCore_DescString
            Legacy_AltPhoneExtension;

        [RetiredColumnDescriptor(5561,"CL005561")] private readonly ExtCore_DescString
            Legacy_AltState;

        [RetiredColumnDescriptor(5562,"CL005562")] private readonly ExtCore_DescString
            Legacy_AltZip;

        [RetiredColumnDescriptor(4944,"CL004944")] private readonly ExtCore_DescString
            Legacy_City;

        [RetiredColumnDescriptor(5120,"CL005120")] private readonly ExtCore_DescString
            Legacy_CustomerDatabaseName;

        [RetiredColumnDescriptor(5117,"CL005117")] private readonly ExtCore_DescString
            Legacy_CustomerDBLocation;

        [RetiredColumnDescriptor(4954,"CL004954")] private readonly ExtCore_DescString
            Legacy_Email;

        [RetiredColumnDescriptor(5615,"CL005615")] private readonly ExtCore_DescString
            Legacy_EmailContact1;

        [RetiredColumnDescriptor(5178,"CL005178")] private readonly ExtCore_DescString
            Legacy_EmailContact2;

        [RetiredColumnDescriptor(4939,"CL004939")] private readonly ExtCore_DescString
            Legacy_Name;

        [RetiredColumnDescriptor(41837,"CL041837")] private readonly ExtCore_DescBool
            Legacy_NewsLetter;

        [RetiredColumnDescriptor(5028,"CL005028")] private readonly ExtCore_DescString
            Legacy_NickName;

        [RetiredColumnDescriptor(5456,"CL005456")] private readonly ExtCore_DescString
            Legacy_Notes;

        [RetiredColumnDescriptor(4948,"CL004948")] private readonly ExtCore_DescString
            Legacy_Phone;

        [RetiredColumnDescriptor(4950,"CL004950")] private readonly ExtCore_DescString
            Legacy_PhoneAlt;

        [RetiredColumnDescriptor(4949,"CL004949")] private readonly ExtCore_DescString
            Legacy_PhoneExtension;

        [RetiredColumnDescriptor(4951,"CL004951")] private readonly ExtCore_DescString
            Legacy_PhoneExtensionAlt;

        [RetiredColumnDescriptor(4952,"CL004952")] private readonly ExtCore_DescString
            Legacy_PhoneFax;

        [RetiredColumnDescriptor(4945,"CL004945")] private readonly ExtCore_DescString
            Legacy_State;

        [RetiredColumnDescriptor(5106,"CL005106")] private readonly ExtCore_DescString
            Legacy_User1;

        [RetiredColumnDescriptor(5115,"CL005115")] private readonly ExtCore_DescString
            Legacy_User10;

        [RetiredColumnDescriptor(5116,"CL005116")] private readonly ExtCore_DescString
            Legacy_User11;

        [RetiredColumnDescriptor(5118,"CL005118")] private readonly ExtCore_DescString
            Legacy_User13;

        [RetiredColumnDescriptor(5119,"CL005119")] private readonly ExtCore_DescString
            Legacy_User14;

        [RetiredColumnDescriptor(5107,"CL005107")] private readonly ExtCore_DescString
            Legacy_User2;

        [RetiredColumnDescriptor(5108,"CL005108")] private readonly ExtCore_DescString
            Legacy_User3;

        [RetiredColumnDescriptor(5109,"CL005109")] private readonly ExtCore_DescString
            Legacy_User4;

        [RetiredColumnDescriptor(5110,"CL005110")] private readonly ExtCore_DescString
            Legacy_User5;

        [RetiredColumnDescriptor(5111,"CL005111")] private readonly ExtCore_DescString
            Legacy_User6;

        [RetiredColumnDescriptor(5112,"CL005112")] private readonly ExtCore_DescString
            Legacy_User7;

        [RetiredColumnDescriptor(5113,"CL005113")] private readonly ExtCore_DescString
            Legacy_User8;

        [RetiredColumnDescriptor(5114,"CL005114")] private readonly ExtCore_DescString
            Legacy_User9;

        [RetiredColumnDescriptor(4953,"CL004953")] private readonly ExtCore_DescString
            Legacy_WebSite;

        [RetiredColumnDescriptor(5177,"CL005177")] private readonly ExtCore_DescString
            Legacy_WebSite2;

        [RetiredColumnDescriptor(4946,"CL004946")] private readonly ExtCore_DescString
            Legacy_Zip;


        /* Constants*/

        public const string _CL_Legacy_Addr1 = "CL004941";

        public const string _CL_Legacy_Addr2 = "CL004942";

        public const string _CL_Legacy_Addr3 = "CL004943";

        public const string _CL_Legacy_AltAddr1 = "CL005554";

        public const string _CL_Legacy_AltAddr2 = "CL005555";

        public const string _CL_Legacy_AltAddr3 = "CL005556";

        public const string _CL_Legacy_AltCity = "CL005557";

        public const string _CL_Legacy_AltCountry = "CL005558";

        public const string _CL_Legacy_AltPhone = "CL005559";

        public const string _CL_Legacy_AltPhoneExtension = "CL005560";

        public const string _CL_Legacy_AltState = "CL005561";

        public const string _CL_Legacy_AltZip = "CL005562";

        public const string _CL_Legacy_City = "CL004944";

        public const string _CL_Legacy_Country = "CL004947";

        public const string _CL_Legacy_CustomerDBLocation = "CL005117";

        public const string _CL_Legacy_CustomerDatabaseName = "CL005120";

        public const string _CL_Legacy_Email = "CL004954";

        public const string _CL_Legacy_EmailContact1 = "CL005615";

        public const string _CL_Legacy_EmailContact2 = "CL005178";

        public const string _CL_Legacy_Name = "CL004939";

        public const string _CL_Legacy_NewsLetter = "CL041837";

        public const string _CL_Legacy_NickName = "CL005028";

        public const string _CL_Legacy_Notes = "CL005456";

        public const string _CL_Legacy_Phone = "CL004948";

        public const string _CL_Legacy_PhoneAlt = "CL004950";

        public const string _CL_Legacy_PhoneExtension = "CL004949";

        public const string _CL_Legacy_PhoneExtensionAlt = "CL004951";

        public const string _CL_Legacy_PhoneFax = "CL004952";

        public const string _CL_Legacy_State = "CL004945";

        public const string _CL_Legacy_User1 = "CL005106";

        public const string _CL_Legacy_User10 = "CL005115";

        public const string _CL_Legacy_User11 = "CL005116";

        public const string _CL_Legacy_User13 = "CL005118";

        public const string _CL_Legacy_User14 = "CL005119";

        public const string _CL_Legacy_User2 = "CL005107";

        public const string _CL_Legacy_User3 = "CL005108";

        public const string _CL_Legacy_User4 = "CL005109";

        public const string _CL_Legacy_User5 = "CL005110";

        public const string _CL_Legacy_User6 = "CL005111";

        public const string _CL_Legacy_User7 = "CL005112";

        public const string _CL_Legacy_User8 = "CL005113";

        public const string _CL_Legacy_User9 = "CL005114";

        public const string _CL_Legacy_WebSite = "CL004953";

        public const string _CL_Legacy_WebSite2 = "CL005177";

        public const string _CL_Legacy_Zip = "CL004946";


        public const int _ID_Legacy_Addr1 = 4941;

        public const int _ID_Legacy_Addr2 = 4942;

        public const int _ID_Legacy_Addr3 = 4943;

        public const int _ID_Legacy_AltAddr1 = 5554;

        public const int _ID_Legacy_AltAddr2 = 5555;

        public const int _ID_Legacy_AltAddr3 = 5556;

        public const int _ID_Legacy_AltCity = 5557;

        public const int _ID_Legacy_AltCountry = 5558;

        public const int _ID_Legacy_AltPhone = 5559;

        public const int _ID_Legacy_AltPhoneExtension = 5560;

        public const int _ID_Legacy_AltState = 5561;

        public const int _ID_Legacy_AltZip = 5562;

        public const int _ID_Legacy_City = 4944;

        public const int _ID_Legacy_Country = 4947;

        public const int _ID_Legacy_CustomerDBLocation = 5117;

        public const int _ID_Legacy_CustomerDatabaseName = 5120;

        public const int _ID_Legacy_Email = 4954;

        public const int _ID_Legacy_EmailContact1 = 5615;

        public const int _ID_Legacy_EmailContact2 = 5178;

        public const int _ID_Legacy_Name = 4939;

        public const int _ID_Legacy_NewsLetter = 41837;

        public const int _ID_Legacy_NickName = 5028;

        public const int _ID_Legacy_Notes = 5456;

        public const int _ID_Legacy_Phone = 4948;

        public const int _ID_Legacy_PhoneAlt = 4950;

        public const int _ID_Legacy_PhoneExtension = 4949;

        public const int _ID_Legacy_PhoneExtensionAlt = 4951;

        public const int _ID_Legacy_PhoneFax = 4952;

        public const int _ID_Legacy_State = 4945;

        public const int _ID_Legacy_User1 = 5106;

        public const int _ID_Legacy_User10 = 5115;

        public const int _ID_Legacy_User11 = 5116;

        public const int _ID_Legacy_User13 = 5118;

        public const int _ID_Legacy_User14 = 5119;

        public const int _ID_Legacy_User2 = 5107;

        public const int _ID_Legacy_User3 = 5108;

        public const int _ID_Legacy_User4 = 5109;

        public const int _ID_Legacy_User5 = 5110;

        public const int _ID_Legacy_User6 = 5111;

        public const int _ID_Legacy_User7 = 5112;

        public const int _ID_Legacy_User8 = 5113;

        public const int _ID_Legacy_User9 = 5114;

        public const int _ID_Legacy_WebSite = 4953;

        public const int _ID_Legacy_WebSite2 = 5177;

        public const int _ID_Legacy_Zip = 4946;

        #endregion Retired Columns

        #endregion Auto Properties

        #region Virtual Columns
        [VirtualColumnDescriptor]
        public ExtCore_DescBool IsExpired {
            get {
                if (_IsExpired == null) {
                    // The derivation is handed over as a delegate rather than called here.
                    _IsExpired = CreateDescBool(_ID_IsExpired, _CL_IsExpired, nameof(IsExpired), GetDerivation_IsExpired);
                }
                return _IsExpired;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescBool IsExpiring {
            get {
                if (_IsExpiring == null) {
                    _IsExpiring = CreateDescBool(_ID_IsExpiring, _CL_IsExpiring, nameof(IsExpiring), GetDerivation_IsExpiring);
                }
                return _IsExpiring;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescDateTime DateLastFECActivity {
            get {
                if (_DateLastFECActivity == null) {
                    _DateLastFECActivity = CreateDescDateTime(_ID_DateLastFECActivity, _CL_DateLastFECActivity, nameof(DateLastFECActivity));
                    // Unlike most virtual columns, the derivation method is called here and its
                    // text stored. The SQL is therefore fixed when this property is first read.
                    _DateLastFECActivity.Derivation = GetDerivation_DateLastFECActivity();
                }
                return _DateLastFECActivity;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescDateTime FECFiledThruDate {
            get {
                if (_FECFiledThruDate == null) {
                    _FECFiledThruDate = CreateDescDateTime(_ID_FECFiledThruDate, _CL_FECFiledThruDate, nameof(FECFiledThruDate), GetDerivation_FECFiledThruDate);
                }
                return _FECFiledThruDate;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal FECCashOnHand {
            get {
                if (_FECCashOnHand == null) {
                    _FECCashOnHand = CreateDescDecimal(_ID_FECCashOnHand, _CL_FECCashOnHand, nameof(FECCashOnHand), 2, GetDerivation_FECCashOnHand);
                }
                return _FECCashOnHand;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal FECDisbursementTotal {
            get {
                if (_FECDisbursementTotal == null) {
                    _FECDisbursementTotal = CreateDescDecimal(_ID_FECDisbursementTotal, _CL_FECDisbursementTotal, nameof(FECDisbursementTotal), 2, GetDerivation_FECDisbursementTotal);
                }
                return _FECDisbursementTotal;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal FECDisbursementTotalSince2011 {
            get {
                if (_FECDisbursementTotalSince2011 == null) {
                    _FECDisbursementTotalSince2011 = CreateDescDecimal(_ID_FECDisbursementTotalSince2011, _CL_FECDisbursementTotalSince2011, nameof(FECDisbursementTotalSince2011), 2, GetDerivation_FECDisbursementTotalSince2011);
                }
                return _FECDisbursementTotalSince2011;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal FECReceiptTotal {
            get {
                if (_FECReceiptTotal == null) {
                    _FECReceiptTotal = CreateDescDecimal(_ID_FECReceiptTotal, _CL_FECReceiptTotal, nameof(FECReceiptTotal), 2, GetDerivation_FECReceiptTotal);
                }
                return _FECReceiptTotal;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal FECReceiptTotalSince2011 {
            get {
                if (_FECReceiptTotalSince2011 == null) {
                    _FECReceiptTotalSince2011 = CreateDescDecimal(_ID_FECReceiptTotalSince2011, _CL_FECReceiptTotalSince2011, nameof(FECReceiptTotalSince2011), 2, GetDerivation_FECReceiptTotalSince2011);
                }
                return _FECReceiptTotalSince2011;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescInteger DateDatabaseEndDay {
            get {
                if (_DateDatabaseEndDay == null) {
                    _DateDatabaseEndDay = CreateDescInteger(_ID_DateDatabaseEndDay, _CL_DateDatabaseEndDay, nameof(DateDatabaseEndDay), GetDerivation_Date_DatabaseEndDay);
                }
                return _DateDatabaseEndDay;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescInteger DateDatabaseEndMonth {
            get {
                if (_DateDatabaseEndMonth == null) {
                    _DateDatabaseEndMonth = CreateDescInteger(_ID_DateDatabaseEndMonth, _CL_DateDatabaseEndMonth, nameof(DateDatabaseEndMonth), GetDerivation_Date_DatabaseEndMonth);
                }
                return _DateDatabaseEndMonth;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescInteger DateDatabaseEndYear {
            get {
                if (_DateDatabaseEndYear == null) {
                    _DateDatabaseEndYear = CreateDescInteger(_ID_DateDatabaseEndYear, _CL_DateDatabaseEndYear, nameof(DateDatabaseEndYear), GetDerivation_Date_DatabaseEndYear);
                }
                return _DateDatabaseEndYear;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescInteger DateLicenseEndDay {
            get {
                if (_DateLicenseEndDay == null) {
                    _DateLicenseEndDay = CreateDescInteger(_ID_DateLicenseEndDay, _CL_DateLicenseEndDay, nameof(DateLicenseEndDay), GetDerivation_Date_LicenseEndDay);
                }
                return _DateLicenseEndDay;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescInteger DateLicenseEndMonth {
            get {
                if (_DateLicenseEndMonth == null) {
                    _DateLicenseEndMonth = CreateDescInteger(_ID_DateLicenseEndMonth, _CL_DateLicenseEndMonth, nameof(DateLicenseEndMonth), GetDerivation_Date_LicenseEndMonth);
                }
                return _DateLicenseEndMonth;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescInteger DateLicenseEndYear {
            get {
                if (_DateLicenseEndYear == null) {
                    _DateLicenseEndYear = CreateDescInteger(_ID_DateLicenseEndYear, _CL_DateLicenseEndYear, nameof(DateLicenseEndYear), GetDerivation_Date_LicenseEndYear);
                }
                return _DateLicenseEndYear;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescInteger DateLicenseStartDay {
            get {
                if (_DateLicenseStartDay == null) {
                    _DateLicenseStartDay = CreateDescInteger(_ID_DateLicenseStartDay, _CL_DateLicenseStartDay, nameof(DateLicenseStartDay), GetDerivation_Date_LicenseStartDay);
                }
                return _DateLicenseStartDay;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescInteger DateLicenseStartMonth {
            get {
                if (_DateLicenseStartMonth == null) {
                    _DateLicenseStartMonth = CreateDescInteger(_ID_DateLicenseStartMonth, _CL_DateLicenseStartMonth, nameof(DateLicenseStartMonth), GetDerivation_Date_LicenseStartMonth);
                }
                return _DateLicenseStartMonth;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescInteger DateLicenseStartYear {
            get {
                if (_DateLicenseStartYear == null) {
                    _DateLicenseStartYear = CreateDescInteger(_ID_DateLicenseStartYear, _CL_DateLicenseStartYear, nameof(DateLicenseStartYear), GetDerivation_Date_LicenseStartYear);
                }
                return _DateLicenseStartYear;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescInteger RecordCount_ClientSession {
            get {
                if (_RecordCount_ClientSession == null) {
                    _RecordCount_ClientSession = CreateDescInteger(_ID_RecordCount_ClientSession, _CL_RecordCount_ClientSession, nameof(RecordCount_ClientSession), GetDerivation_RecordCount_ClientSession);
                }
                return _RecordCount_ClientSession;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescInteger RecordCount_FecFile {
            get {
                if (_RecordCount_FecFile == null) {
                    _RecordCount_FecFile = CreateDescInteger(_ID_RecordCount_FecFile, _CL_RecordCount_FecFile, nameof(RecordCount_FecFile), GetDerivation_RecordCount_FecFile);
                }
                return _RecordCount_FecFile;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescInteger RecordCount_YearEndHistory {
            get {
                if (_RecordCount_YearEndHistory == null) {
                    _RecordCount_YearEndHistory = CreateDescInteger(_ID_RecordCount_YearEndHistory, _CL_RecordCount_YearEndHistory, nameof(RecordCount_YearEndHistory), GetDerivation_RecordCount_YearEndHistory);
                }
                return _RecordCount_YearEndHistory;
            }
        }

        [VirtualColumnDescriptor]
        public ExtCore_DescString FilingSoftwareUsed {
            get {
                if (_FilingSoftwareUsed == null) {
                    _FilingSoftwareUsed = CreateDescString(_ID_FilingSoftwareUsed, _CL_FilingSoftwareUsed, nameof(FilingSoftwareUsed), 255);
                    // As with DateLastFECActivity, the derivation text is built once, when the
                    // property is first read.
                    _FilingSoftwareUsed.Derivation = GetDerivation_FilingSoftwareUsed();
                }
                return _FilingSoftwareUsed;
            }
        }

        public string GetDerivation_Date_DatabaseEndDay() {
            // These three methods name the DateDatabaseEnd column by the literal "CL004975", which
            // equals _CL_DateDatabaseEnd. Renaming that constant does not update these strings. A
            // null date gives null parts.
            return "(Day(CL004975))";
        }

        public string GetDerivation_Date_DatabaseEndMonth() {
            return "(Month(CL004975))";
        }

        public string GetDerivation_Date_DatabaseEndYear() {
            return "(Year(CL004975))";
        }

        public string GetDerivation_Date_LicenseEndDay() {
            // "CL005612" is _CL_DateLicenseEnd written out as a literal.
            return "(Day(CL005612))";
        }

        public string GetDerivation_Date_LicenseEndMonth() {
            return "(Month(CL005612))";
        }

        public string GetDerivation_Date_LicenseEndYear() {
            return "(Year(CL005612))";
        }

        public string GetDerivation_Date_LicenseStartDay() {
            // "CL005124" is _CL_DateLicenseStart written out as a literal.
            return "(Day(CL005124))";
        }

        public string GetDerivation_Date_LicenseStartMonth() {
            return "(Month(CL005124))";
        }

        public string GetDerivation_Date_LicenseStartYear() {
            return "(Year(CL005124))";
        }

        public string GetDerivation_DateLastFECActivity() {
            // This local strWhere hides the inherited field of the same name, so building a
            // derivation leaves the table's own filter alone. Every derivation below declares its
            // own local for the same reason.
            string strWhere = "";
            strWhere = ExtCore_SqlTable.StringFromRelation(context, "CL046007", "=", OrgId);
            // TOP (1) with a descending ORDER BY picks the latest value. With no matching rows the
            // scalar subquery gives NULL, not a default date.
            return "(SELECT TOP (1) (CL046019) FROM TB046001"
                + " WHERE " + strWhere
                + " ORDER BY CL046019 DESC)";
        }

        public string GetDerivation_FECCashOnHand() {
            string strWhere;

            TrlCore_SqlTable_FecFile sqltable = new TrlCore_SqlTable_FecFile(context);

            // The right-hand side is this table's OrgId column name, which ties the subquery to
            // the outer organization row. The columns come from TrlCore_SqlTable_FecFile
            // descriptors while the table is written as the literal TB046001, so both must keep
            // naming the same table.
            strWhere = ExtCore_SqlTable.StringFromRelation(context, sqltable.OrgId, "=", OrgId.SqlColName, false);
            // Only rows with Amended equal to 0 are considered, in all five cash and total
            // derivations.
            strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, sqltable.Amended, "=", 0);

            // This is the cash on hand of the non-amended filing with the latest PeriodEndDate. If
            // two such filings share that date, SQL Server may return either one, because the
            // ORDER BY does not break ties.
            return "(SELECT TOP (1) ("
                + (string)sqltable.CashOnHandEnding.SqlColName
                + ") FROM TB046001"
                + " WHERE " + strWhere
                + " ORDER BY "
                + (string)sqltable.PeriodEndDate.SqlColName + " DESC)";

        }

        public string GetDerivation_FECDisbursementTotal() {
            string strWhere;

            TrlCore_SqlTable_FecFile sqltable = new TrlCore_SqlTable_FecFile(context);

            strWhere = ExtCore_SqlTable.StringFromRelation(context, sqltable.OrgId, "=", OrgId.SqlColName, false);
            strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, sqltable.Amended, "=", 0);

            // SUM over no rows gives NULL, not 0. For example, non-amended filings of 100.00 and
            // 250.50 plus an amended one of 999.00 give 350.50.
            return "(SELECT SUM ("
                + (string)sqltable.Disbursements.SqlColName
                + ") FROM TB046001"
                + " WHERE " + strWhere + ")";
        }

        public string GetDerivation_FECDisbursementTotalSince2011() {
            string strWhere;

            TrlCore_SqlTable_FecFile sqltable = new TrlCore_SqlTable_FecFile(context);

            strWhere = ExtCore_SqlTable.StringFromRelation(context, sqltable.OrgId, "=", OrgId.SqlColName, false);
            // Filings are kept or dropped by PeriodStartDate alone, measured against the fixed
            // cutoff. A period that starts before the cutoff is left out entirely, even if it ends
            // after it.
            strWhere = ExtCore_SqlTable.StringFromDateFromAnd(context, strWhere, sqltable.PeriodStartDate, new DateTime(2011, 1, 1));
            strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, sqltable.Amended, "=", 0);

            return "(SELECT SUM ("
                + (string)sqltable.Disbursements.SqlColName
                + ") FROM TB046001"
                + " WHERE " + strWhere + ")";
        }

        public string GetDerivation_FECFiledThruDate() {
            string strWhere;
            string output;
            strWhere = ExtCore_SqlTable.StringFromRelation(context, "CL046007", "=", OrgId);
            // This is a prefix match: any value beginning with F3 qualifies. Unlike the cash and
            // total derivations, amended rows are not excluded here.
            strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, "CL046003", " LIKE ", "F3%");
            output = "(SELECT TOP (1) (CL046005) FROM TB046001"
               + " WHERE " + strWhere
               + " ORDER BY CL046002 DESC)";

            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, output, ExtCore_Debug.GetSourceLoc());

            return output;
        }

        public string GetDerivation_FECReceiptTotal() {
            string strWhere;

            TrlCore_SqlTable_FecFile sqltable = new TrlCore_SqlTable_FecFile(context);

            strWhere = ExtCore_SqlTable.StringFromRelation(context, sqltable.OrgId, "=", OrgId.SqlColName, false);
            strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, sqltable.Amended, "=", 0);

            return "(SELECT SUM ("
                + (string)sqltable.Receipts.SqlColName
                + ") FROM TB046001"
                + " WHERE " + strWhere + ")";
        }

        public string GetDerivation_FECReceiptTotalSince2011() {
            string strWhere;

            TrlCore_SqlTable_FecFile sqltable = new TrlCore_SqlTable_FecFile(context);

            strWhere = ExtCore_SqlTable.StringFromRelation(context, sqltable.OrgId, "=", OrgId.SqlColName, false);
            strWhere = ExtCore_SqlTable.StringFromDateFromAnd(context, strWhere, sqltable.PeriodStartDate, new DateTime(2011, 1, 1));
            strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, sqltable.Amended, "=", 0);

            return "(SELECT SUM ("
                + (string)sqltable.Receipts.SqlColName
                + ") FROM TB046001"
                + " WHERE " + strWhere + ")";
        }

        public string GetDerivation_FilingSoftwareUsed() {
            string strWhere;
            string strJoin;
            string output;
            strWhere = ExtCore_SqlTable.StringFromRelation(context, "CL046007", "=", OrgId);
            // This is an inner join, so filings with no matching row in TB042691 are skipped. The
            // result is NULL when none remain.
            strJoin = "TB042691 ON CL042724=CL046008";
            output = "(SELECT TOP (1) (CL042711) FROM TB046001"
                + " INNER JOIN "
                + strJoin
                + " WHERE " + strWhere
                + " ORDER BY CL046002 DESC)";

            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, output, ExtCore_Debug.GetSourceLoc());

            return output;
        }

        public string GetDerivation_IsExpired() {
            // Expired once the current date and time pass DateDatabaseEnd. GETDATE includes the
            // time of day, so an end date stored at midnight reads as expired from the first
            // moment of that day. A null end date makes the comparison unknown and falls to ELSE
            // 0, so a row with no end date is never expired.
            return "(CASE WHEN GETDATE () > "
                + (string)DateDatabaseEnd.SqlColName
                + " THEN 1 ELSE 0 END)";
        }

        public string GetDerivation_IsExpiring() {
            // Adding 15 to GETDATE moves it forward 15 days. For example, with DateDatabaseEnd on
            // day 20 of a month, the flag turns 1 from day 5 onward. Rows already past their end
            // date also read 1, so every expired row is also expiring. A null end date gives 0.
            return "(CASE WHEN (GETDATE () + 15) > "
                + (string)DateDatabaseEnd.SqlColName
                + " THEN 1 ELSE 0 END)";
        }

        public string GetDerivation_RecordCount_ClientSession() {
            string strWhere;

            // The two branches differ only in how the counted column is named: through the
            // descriptor when context.UseQ is set, as a literal otherwise. A rename has to be
            // applied to both. COUNT(*) gives 0, never NULL, when there are no rows.
            if (context.UseQ) {
                TrlCore_SqlTable_ClientSession sqltable_ClientSession = new TrlCore_SqlTable_ClientSession(context);
                strWhere = ExtCore_SqlTable.StringFromRelation(context, sqltable_ClientSession.ClientId, "=", OrgId);
            } else {
                strWhere = ExtCore_SqlTable.StringFromRelation(context, "CL053259", "=", OrgId);
            }

            return "(SELECT COUNT (*) FROM TB053256"
                    + " WHERE " + strWhere
                    + ")";
        }

        public string GetDerivation_RecordCount_FecFile() {
            string strWhere;

            // Same two-way naming as the client session count. Both branches count rows in
            // TB046001.
            if (context.UseQ) {
                TrlCore_SqlTable_FecFile sqltable_FecFile = new TrlCore_SqlTable_FecFile(context);
                strWhere = ExtCore_SqlTable.StringFromRelation(context, sqltable_FecFile.OrgId, "=", OrgId);
            } else {
                strWhere = ExtCore_SqlTable.StringFromRelation(context, "CL046007", "=", OrgId);
            }

            return "(SELECT COUNT (*) FROM TB046001"
                + " WHERE " + strWhere
                    + ")";
        }

        public string GetDerivation_RecordCount_YearEndHistory() {
            string strWhere;

            // Same two-way naming as the other counts. Both branches count rows in TB042745.
            if (context.UseQ) {
                TrlCore_SqlTable_YearEndHistory sqltable_YearEndHistory = new TrlCore_SqlTable_YearEndHistory(context);
                strWhere = ExtCore_SqlTable.StringFromRelation(context, sqltable_YearEndHistory.OrgId, "=", OrgId);
            } else {
                strWhere = ExtCore_SqlTable.StringFromRelation(context, "CL042752", "=", OrgId);
            }

            return "(SELECT COUNT (*) FROM TB042745"
                + " WHERE " + strWhere
                + ")";
        }

        public string GetDerivation_StartDay() {
            return "(Day(CL010568))";
        }

        #endregion Virtual Columns
        #endregion Descriptors
    }
}
