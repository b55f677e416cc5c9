using ExtCore;

namespace TrlCore {
    public partial class TrlCore_SqlTable_Organization : TrlCore_SqlTable {
        /// <summary>
        /// Backing fields for the column descriptors. Each stays null until its property is first
        /// read, so code in this class reads the property, not the field.
        /// </summary>
        protected ExtCore_DescBool _DatabaseIsContained;
        protected ExtCore_DescBool _ExemptFromSalesTax;
        protected ExtCore_DescBool _F1Loaded;
        protected ExtCore_DescBool _YearEndLoaded;

        /// <summary>
        /// Each module flag pairs an integer id with a column name made of "CL" and the id padded
        /// to six digits. For example, 57718 gives "CL057718". Keep the two in step when adding a
        /// module.
        /// </summary>
        protected ExtCore_DescBool _ModuleActive_Banking;    public const int _ID_ModuleActive_Banking = 57718;  public const string _CL_ModuleActive_Banking = "CL057718";
        protected ExtCore_DescBool _ModuleActive_Calendar;    public const int _ID_ModuleActive_Calendar = 57658;  public const string _CL_ModuleActive_Calendar = "CL057658";
        protected ExtCore_DescBool _ModuleActive_Canvassing;    public const int _ID_ModuleActive_Canvassing = 57656;  public const string _CL_ModuleActive_Canvassing = "CL057656";
        protected ExtCore_DescBool _ModuleActive_Dashboard;    public const int _ID_ModuleActive_Dashboard = 57657;  public const string _CL_ModuleActive_Dashboard = "CL057657";
        protected ExtCore_DescBool _ModuleActive_Disbursements;    public const int _ID_ModuleActive_Disbursements = 57719;  public const string _CL_ModuleActive_Disbursements = "CL057719";
        protected ExtCore_DescBool _ModuleActive_DonationManagement;    public const int _ID_ModuleActive_DonationManagement = 57664;  public const string _CL_ModuleActive_DonationManagement = "CL057664";
        protected ExtCore_DescBool _ModuleActive_EmailCampaign;    public const int _ID_ModuleActive_EmailCampaign = 57663;  public const string _CL_ModuleActive_EmailCampaign = "CL057663";
        protected ExtCore_DescBool _ModuleActive_EventManagement;    public const int _ID_ModuleActive_EventManagement = 57661;  public const string _CL_ModuleActive_EventManagement = "CL057661";
        protected ExtCore_DescBool _ModuleActive_FecFiling;    public const int _ID_ModuleActive_FecFiling = 54093;  public const string _CL_ModuleActive_FecFiling = "CL054093";
        protected ExtCore_DescBool _ModuleActive_Financial;    public const int _ID_ModuleActive_Financial = 57655;  public const string _CL_ModuleActive_Financial = "CL057655";
        protected ExtCore_DescBool _ModuleActive_FinancialReports;    public const int _ID_ModuleActive_FinancialReports = 57721;  public const string _CL_ModuleActive_FinancialReports = "CL057721";
        protected ExtCore_DescBool _ModuleActive_FullCRM;    public const int _ID_ModuleActive_FullCRM = 54094;  public const string _CL_ModuleActive_FullCRM = "CL054094";
        protected ExtCore_DescBool _ModuleActive_Future;    public const int _ID_ModuleActive_Future = 57685;  public const string _CL_ModuleActive_Future = "CL057685";
        protected ExtCore_DescBool _ModuleActive_Gallery;    public const int _ID_ModuleActive_Gallery = 57671;  public const string _CL_ModuleActive_Gallery = "CL057671";
        protected ExtCore_DescBool _ModuleActive_HouseholdManagement;    public const int _ID_ModuleActive_HouseholdManagement = 57668;  public const string _CL_ModuleActive_HouseholdManagement = "CL057668";
        protected ExtCore_DescBool _ModuleActive_IQ;    public const int _ID_ModuleActive_IQ = 57654;  public const string _CL_ModuleActive_IQ = "CL057654";
        protected ExtCore_DescBool _ModuleActive_LawnSign;    public const int _ID_ModuleActive_LawnSign = 57672;  public const string _CL_ModuleActive_LawnSign = "CL057672";
        protected ExtCore_DescBool _ModuleActive_LogManagement;    public const int _ID_ModuleActive_LogManagement = 57673;  public const string _CL_ModuleActive_LogManagement = "CL057673";
        protected ExtCore_DescBool _ModuleActive_MetricDisplays;    public const int _ID_ModuleActive_MetricDisplays = 57669;  public const string _CL_ModuleActive_MetricDisplays = "CL057669";
        protected ExtCore_DescBool _ModuleActive_PledgeManagement;    public const int _ID_ModuleActive_PledgeManagement = 57665;  public const string _CL_ModuleActive_PledgeManagement = "CL057665";
        protected ExtCore_DescBool _ModuleActive_Polling;    public const int _ID_ModuleActive_Polling = 57653;  public const string _CL_ModuleActive_Polling = "CL057653";
        protected ExtCore_DescBool _ModuleActive_ProductSales;    public const int _ID_ModuleActive_ProductSales = 57666;  public const string _CL_ModuleActive_ProductSales = "CL057666";
        protected ExtCore_DescBool _ModuleActive_Receipts;    public const int _ID_ModuleActive_Receipts = 57720;  public const string _CL_ModuleActive_Receipts = "CL057720";
        protected ExtCore_DescBool _ModuleActive_RelationshipManagement;    public const int _ID_ModuleActive_RelationshipManagement = 57667;  public const string _CL_ModuleActive_RelationshipManagement = "CL057667";
        protected ExtCore_DescBool _ModuleActive_Reminders;    public const int _ID_ModuleActive_Reminders = 57674;  public const string _CL_ModuleActive_Reminders = "CL057674";
        protected ExtCore_DescBool _ModuleActive_SharedDatabases;    public const int _ID_ModuleActive_SharedDatabases = 57678;  public const string _CL_ModuleActive_SharedDatabases = "CL057678";
        protected ExtCore_DescBool _ModuleActive_SoftCredits;    public const int _ID_ModuleActive_SoftCredits = 57683;  public const string _CL_ModuleActive_SoftCredits = "CL057683";
        protected ExtCore_DescBool _ModuleActive_SqlSearch;    public const int _ID_ModuleActive_SqlSearch = 57684;  public const string _CL_ModuleActive_SqlSearch = "CL057684";
        protected ExtCore_DescBool _ModuleActive_StateFiling;    public const int _ID_ModuleActive_StateFiling = 54096;  public const string _CL_ModuleActive_StateFiling = "CL054096";
        protected ExtCore_DescBool _ModuleActive_StateVoterList;    public const int _ID_ModuleActive_StateVoterList = 57675;  public const string _CL_ModuleActive_StateVoterList = "CL057675";
        protected ExtCore_DescBool _ModuleActive_TaskManagement;    public const int _ID_ModuleActive_TaskManagement = 57659;  public const string _CL_ModuleActive_TaskManagement = "CL057659";
        protected ExtCore_DescBool _ModuleActive_Texting;    public const int _ID_ModuleActive_Texting = 57677;  public const string _CL_ModuleActive_Texting = "CL057677";
        protected ExtCore_DescBool _ModuleActive_TimeManagement;    public const int _ID_ModuleActive_TimeManagement = 57660;  public const string _CL_ModuleActive_TimeManagement = "CL057660";
        protected ExtCore_DescBool _ModuleActive_VenueCharting;    public const int _ID_ModuleActive_VenueCharting = 57662;  public const string _CL_ModuleActive_VenueCharting = "CL057662";
        protected ExtCore_DescBool _ModuleActive_VoteHistory;    public const int _ID_ModuleActive_VoteHistory = 57670;  public const string _CL_ModuleActive_VoteHistory = "CL057670";
        protected ExtCore_DescBool _ModuleActive_WebsiteComponents;    public const int _ID_ModuleActive_WebsiteComponents = 57676;  public const string _CL_ModuleActive_WebsiteComponents = "CL057676";

        /// <summary>
        /// DateDatabaseEnd, DateLicenseStart and DateLicenseEnd also feed the derived date parts
        /// and the expiry flags. Those name these columns by literal string.
        /// </summary>
        protected ExtCore_DescDateTime _DateDatabaseEnd;
        protected ExtCore_DescDateTime _DateFirstRenewal;
        protected ExtCore_DescDateTime _DateLicenseEnd;
        protected ExtCore_DescDateTime _DateLicenseStart;
        protected ExtCore_DescDateTime _DateNextOperation;
        protected ExtCore_DescDateTime _DateOrganized;
        protected ExtCore_DescDateTime _DateRecordCountRetrieved;
        
        protected ExtCore_DescDecimal _SalesTaxRate;
        
        /// <summary>
        /// ContactFrequencyId, DatabaseId, FilingStatusId, JurisdictionId, NextOperationId,
        /// OfficeTypeId, OrgTypeId and SoftwareId are marked NullAllowed in their properties. The
        /// others are left as created.
        /// </summary>
        protected ExtCore_DescInteger _ActualRecordCount;
        protected ExtCore_DescInteger _Candidate;
        protected ExtCore_DescInteger _ContactFrequencyId;
        protected ExtCore_DescInteger _ContractedRecordCount;
        protected ExtCore_DescInteger _DatabaseId;
        protected ExtCore_DescInteger _FilingStatusId;
        protected ExtCore_DescInteger _JurisdictionId;
        protected ExtCore_DescInteger _LicenseCount;
        protected ExtCore_DescInteger _NextOperationId;
        protected ExtCore_DescInteger _OfficeTypeId;
        protected ExtCore_DescInteger _OrgId;
        protected ExtCore_DescInteger _OrgTypeId;
        protected ExtCore_DescInteger _SoftwareId;
        protected ExtCore_DescInteger _VersionId;
        protected ExtCore_DescInteger _VoterId;
        
        /// <summary>
        /// Each string column's maximum length is set where its property creates the descriptor,
        /// for example 9 for FECNumber and 2 for CandidateState.
        /// </summary>
        protected ExtCore_DescString _CandidateFECNumber;
        protected ExtCore_DescString _CandidateName;
        protected ExtCore_DescString _CandidateOffice;
        protected ExtCore_DescString _CandidateState;
        protected ExtCore_DescString _CD;
        protected ExtCore_DescString _ConnectedOrgName;
        protected ExtCore_DescString _Contact;
        protected ExtCore_DescString _Contact2;
        protected ExtCore_DescString _County;
        protected ExtCore_DescString _FECDesignation;
        protected ExtCore_DescString _FECNumber;
        protected ExtCore_DescString _FECTypeDesignation;
        protected ExtCore_DescString _FileFrequency;
        protected ExtCore_DescString _Group;
        protected ExtCore_DescString _InterestGroupCategory;
        protected ExtCore_DescString _LD;
        protected ExtCore_DescString _NextOperationNote;
        protected ExtCore_DescString _Party;
        protected ExtCore_DescString _ProductInUse;
        protected ExtCore_DescString _ReferredBy;
        protected ExtCore_DescString _SD;
        protected ExtCore_DescString _Status;

        /// <summary>
        /// The _CL strings also appear in hand-built SQL: OrgId in Insert and SelectId, and
        /// DatabaseId in the filtered index. The derivations write three date column names out as
        /// literals, and changing a constant here does not update those.
        /// </summary>
        public const int _ID_ActualRecordCount = 52608; public const string _CL_ActualRecordCount = "CL052608";
        public const int _ID_Candidate = 4955; public const string _CL_Candidate = "CL004955";
        public const int _ID_CandidateFECNumber = 42822; public const string _CL_CandidateFECNumber = "CL042822";
        public const int _ID_CandidateName = 9857; public const string _CL_CandidateName = "CL009857";
        public const int _ID_CandidateOffice = 9853; public const string _CL_CandidateOffice = "CL009853";
        public const int _ID_CandidateState = 9854; public const string _CL_CandidateState = "CL009854";
        public const int _ID_CD = 4958; public const string _CL_CD = "CL004958";
        public const int _ID_ConnectedOrgName = 42825; public const string _CL_ConnectedOrgName = "CL042825";
        public const int _ID_Contact = 5027; public const string _CL_Contact = "CL005027";
        public const int _ID_Contact2 = 5105; public const string _CL_Contact2 = "CL005105";
        public const int _ID_ContactFrequencyId = 47727; public const string _CL_ContactFrequencyId = "CL047727";
        public const int _ID_ContractedRecordCount = 52604; public const string _CL_ContractedRecordCount = "CL052604";
        public const int _ID_County = 4960; public const string _CL_County = "CL004960";
        public const int _ID_DatabaseId = 46510; public const string _CL_DatabaseId = "CL046510";
        public const int _ID_DatabaseIsContained = 50291; public const string _CL_DatabaseIsContained = "CL050291";
        public const int _ID_DateDatabaseEnd = 4975; public const string _CL_DateDatabaseEnd = "CL004975";
        public const int _ID_DateFirstRenewal = 52871; public const string _CL_DateFirstRenewal = "CL052871";
        public const int _ID_DateLicenseEnd = 5612; public const string _CL_DateLicenseEnd = "CL005612";
        public const int _ID_DateLicenseStart = 5124; public const string _CL_DateLicenseStart = "CL005124";
        public const int _ID_DateNextOperation = 47700; public const string _CL_DateNextOperation = "CL047700";
        public const int _ID_DateOrganized = 47206; public const string _CL_DateOrganized = "CL047206";
        public const int _ID_DateRecordCountRetrieved = 52609; public const string _CL_DateRecordCountRetrieved = "CL052609";
        public const int _ID_ExemptFromSalesTax = 50842; public const string _CL_ExemptFromSalesTax = "CL050842";
        public const int _ID_F1Loaded = 42832; public const string _CL_F1Loaded = "CL042832";
        public const int _ID_FECDesignation = 9850; public const string _CL_FECDesignation = "CL009850";
        public const int _ID_FECNumber = 4956; public const string _CL_FECNumber = "CL004956";
        public const int _ID_FECTypeDesignation = 9851; public const string _CL_FECTypeDesignation = "CL009851";
        public const int _ID_FileFrequency = 42823; public const string _CL_FileFrequency = "CL042823";
        public const int _ID_FilingStatusId = 47207; public const string _CL_FilingStatusId = "CL047207";
        public const int _ID_Group = 4973; public const string _CL_Group = "CL004973";
        public const int _ID_InterestGroupCategory = 42824; public const string _CL_InterestGroupCategory = "CL042824";
        public const int _ID_JurisdictionId = 47327; public const string _CL_JurisdictionId = "CL047327";
        public const int _ID_LD = 4959; public const string _CL_LD = "CL004959";
        public const int _ID_LicenseCount = 4974; public const string _CL_LicenseCount = "CL004974";
        public const int _ID_NextOperationId = 47728; public const string _CL_NextOperationId = "CL047728";
        public const int _ID_NextOperationNote = 47729; public const string _CL_NextOperationNote = "CL047729";
        public const int _ID_OfficeTypeId = 47328; public const string _CL_OfficeTypeId = "CL047328";
        public const int _ID_OrgId = 4940; public const string _CL_OrgId = "CL004940";
        public const int _ID_OrgTypeId = 4957; public const string _CL_OrgTypeId = "CL004957";
        public const int _ID_Party = 9849; public const string _CL_Party = "CL009849";
        public const int _ID_ProductInUse = 9858; public const string _CL_ProductInUse = "CL009858";
        public const int _ID_ReferredBy = 5121; public const string _CL_ReferredBy = "CL005121";
        public const int _ID_SalesTaxRate = 50841; public const string _CL_SalesTaxRate = "CL050841";
        public const int _ID_SD = 47331; public const string _CL_SD = "CL047331";
        public const int _ID_SoftwareId = 42768; public const string _CL_SoftwareId = "CL042768";
        public const int _ID_Status = 5123; public const string _CL_Status = "CL005123";
        public const int _ID_VersionId = 42769; public const string _CL_VersionId = "CL042769";
        public const int _ID_VoterId = 45980; public const string _CL_VoterId = "CL045980";
        public const int _ID_YearEndLoaded = 42831; public const string _CL_YearEndLoaded = "CL042831";

        /// <summary>
        /// Virtual columns take their values from SQL built by the GetDerivation methods, not from
        /// stored data.
        /// </summary>
        protected ExtCore_DescBool _IsExpired;
        protected ExtCore_DescBool _IsExpiring;

        protected ExtCore_DescDateTime _DateLastFECActivity;
        protected ExtCore_DescDateTime _FECFiledThruDate;

        /// <summary>
        /// Cash on hand and totals come from non-amended rows of TB046001 for this organization.
        /// The totals are NULL when no rows qualify.
        /// </summary>
        protected ExtCore_DescDecimal _FECCashOnHand;
        protected ExtCore_DescDecimal _FECDisbursementTotal;
        protected ExtCore_DescDecimal _FECDisbursementTotalSince2011;
        protected ExtCore_DescDecimal _FECReceiptTotal;
        protected ExtCore_DescDecimal _FECReceiptTotalSince2011;

        /// <summary>
        /// Day, month and year parts of the three stored dates. Each is null when its date is null.
        /// </summary>
        protected ExtCore_DescInteger _DateDatabaseEndDay;
        protected ExtCore_DescInteger _DateDatabaseEndMonth;
        protected ExtCore_DescInteger _DateDatabaseEndYear;
        protected ExtCore_DescInteger _DateLicenseEndDay;
        protected ExtCore_DescInteger _DateLicenseEndMonth;
        protected ExtCore_DescInteger _DateLicenseEndYear;
        protected ExtCore_DescInteger _DateLicenseStartDay;
        protected ExtCore_DescInteger _DateLicenseStartMonth;
        protected ExtCore_DescInteger _DateLicenseStartYear;
        /// <summary>
        /// Counts of related rows. Each is 0, never null, when there are none.
        /// </summary>
        protected ExtCore_DescInteger _RecordCount_ClientSession;
        protected ExtCore_DescInteger _RecordCount_FecFile;
        protected ExtCore_DescInteger _RecordCount_YearEndHistory;

        protected ExtCore_DescString _FilingSoftwareUsed;

        /// <summary>
        /// These constants follow the same id and column-name pairing as the stored columns.
        /// </summary>
        public const int _ID_DateDatabaseEndDay = 47796; public const string _CL_DateDatabaseEndDay = "CL047796";
        public const int _ID_DateDatabaseEndMonth = 47797; public const string _CL_DateDatabaseEndMonth = "CL047797";
        public const int _ID_DateDatabaseEndYear = 47798; public const string _CL_DateDatabaseEndYear = "CL047798";
        public const int _ID_DateLastFECActivity = 46020; public const string _CL_DateLastFECActivity = "CL046020";
        public const int _ID_DateLicenseEndDay = 52842; public const string _CL_DateLicenseEndDay = "CL052842";
        public const int _ID_DateLicenseEndMonth = 52843; public const string _CL_DateLicenseEndMonth = "CL052843";
        public const int _ID_DateLicenseEndYear = 52844; public const string _CL_DateLicenseEndYear = "CL052844";
        public const int _ID_DateLicenseStartDay = 47793; public const string _CL_DateLicenseStartDay = "CL047793";
        public const int _ID_DateLicenseStartMonth = 47794; public const string _CL_DateLicenseStartMonth = "CL047794";
        public const int _ID_DateLicenseStartYear = 47795; public const string _CL_DateLicenseStartYear = "CL047795";
        public const int _ID_FECCashOnHand = 47852; public const string _CL_FECCashOnHand = "CL047852";
        public const int _ID_FECDisbursementTotal = 47851; public const string _CL_FECDisbursementTotal = "CL047851";
        public const int _ID_FECDisbursementTotalSince2011 = 47858; public const string _CL_FECDisbursementTotalSince2011 = "CL047858";
        public const int _ID_FECFiledThruDate = 52368; public const string _CL_FECFiledThruDate = "CL052368";
        public const int _ID_FECReceiptTotal = 47850; public const string _CL_FECReceiptTotal = "CL047850";
        public const int _ID_FECReceiptTotalSince2011 = 47857; public const string _CL_FECReceiptTotalSince2011 = "CL047857";
        public const int _ID_FilingSoftwareUsed = 46016; public const string _CL_FilingSoftwareUsed = "CL046016";
        public const int _ID_IsExpired = 48196; public const string _CL_IsExpired = "CL048196";
        public const int _ID_IsExpiring = 48197; public const string _CL_IsExpiring = "CL048197";
        public const int _ID_RecordCount_ClientSession = 53631; public const string _CL_RecordCount_ClientSession = "CL053631";
        public const int _ID_RecordCount_FecFile = 52961; public const string _CL_RecordCount_FecFile = "CL052961";
        public const int _ID_RecordCount_YearEndHistory = 52962; public const string _CL_RecordCount_YearEndHistory = "CL052962";
    }
}
