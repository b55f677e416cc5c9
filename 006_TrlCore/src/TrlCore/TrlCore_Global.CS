using System;
using System.Collections.Generic;

namespace TrlCore
{
	public partial class TrlCore_Global : ExtCore.ExtCore_Global
	{
        // Name Variables
        public string ContributionTitle { get; set; } = "Contribution";
        public string VoterTitle { get; set; } = "Voter";
        public ContactCardPreference ContactCardPreference;

        // PUBLIC
        public TrlCore_SqlDatabase sqldatabaseFECContributions { get; set; }
        public TrlCore_SqlDatabase sqldatabaseMNSOS { get; set; }
        public TrlCore_SqlDatabase sqldatabaseSQLGENERAL { get; set; }
        public ExtCore.ExtCore_XmlDocument ContactDashboardXmlDoc { get; set; }
        public FecFormatEnum FecFormat { get; } = FecFormatEnum.Version_8_5;
        public List<string> Events
        {
            get
            {
                return sqldatabasePrimary.Events;
            }
        }
        public List<string> Polls { get; set; } = new List<string>();
        public List<string> Relations { get; set; } = new List<string>();
        public List<string> Turfs { get; set; } = new List<string>();
        public List<string> VoterElections { get; set; } = new List<string>();
        public int GalleryBrowser_SplitterDistance_Outer { get; set; } = 150;
        public int intElectionID { get; set; }
        public List<ExtCore.ExtCore_Tuple> LastNames { set; get; }
        public List<ExtCore.ExtCore_Tuple> NickNames { set; get; }
        public List<int> PayeeLocks { get; set; } = new List<int>();
        public List<int> VoterLocks { get; set; } = new List<int>();
        public List<TrlCore_Cache_Voter> VoterList { get; set; } = new List<TrlCore_Cache_Voter>();
        public object SilentPostLockObject { get; set; } = new object();
        public string[] Elections { set; get; }
        public string[] PaymentMethods { set; get; }
        public string FECCommitteeID { set; get; }
        public string GalleryBrowser_FileDialogPath { set; get; }
        public string SignatureEmailTemplateHtml { set; get; }
        public string SignatureEmailTemplateText { set; get; }
        public string DataSource { set; get; }
        public string EmailOrganization { set; get; }
        public string NationCode { get; set; }
        public System.Reflection.Assembly Assembly { get; set; }
        public System.DateTime datetimePeriodEnd { get; set; } = new System.DateTime(2002, 9, 30);
        public System.DateTime datetimePeriodStart { get; set; } = new System.DateTime(2002, 7, 1);
        public ExtCore.ExtCore_Assembly Assembly_Core { get; set; }


        public bool UseModalContributionCardForm { get; set; }
        public bool UseMSWordEditor { get; set; }
        public bool UseNewFinancialLogic { set; get; }
        public bool UseNewReceiptLogic { set; get; }

        /// MODULES
        public bool EmailCampaignModuleActive { get; set; }
        public bool ActivateIncludeFeature { get; set; }
        public bool AllowApproval_TimeLog { get; set; }
        public bool AllowBroadcast { get; set; }
        public bool AllowCustomization_Attributes { get; set; }
        public bool AllowCustomization_Ethnicity { get; set; }
        public bool AllowCustomization_Group { get; set; }
        public bool AllowCustomization_Issue { get; set; }
        public bool AllowCustomization_Party { get; set; }
        public bool AllowCustomization_Role { get; set; }
        public bool AllowCustomization_Support { get; set; }
        public bool AllowCustomization_Volunteer { get; set; }
        public bool AllowExport { get; set; }
        public bool AllowImport { get; set; }
        public bool AllowMassUpdate { get; set; }
        public bool PromptOnDestructiveListModeOp { get; set; } = true;
        public bool AllowRead_Calendar { get; set; }
        public bool AllowRead_Contribution { get; set; }
        public bool AllowRead_Financial { get; set; }
        public bool AllowRead_Poll { get; set; }
        public bool AllowRead_Security { get; set; }
        public bool AllowRead_SystemGallery { get; set; }
        public bool AllowRead_TimeLog { get; set; }
        public bool AllowRead_TimeLog_Self { get; set; }
        public bool AllowRead_Voter { get; set; }
        public bool AllowSingleEmails { get; set; }
        public bool AllowSingleTexts { get; set; }
        public bool AllowTextBroadcast { get; set; }
        public bool AllowUpdate_Calendar { get; set; }
        public bool AllowUpdate_Contribution { get; set; }
        public bool AllowUpdate_Financial { get; set; }
        public bool AllowUpdate_Poll { get; set; }
        public bool AllowUpdate_Security { get; set; }
        public bool AllowUpdate_SystemGallery { get; set; }
        public bool AllowUpdate_TimeLog { get; set; }
        public bool AllowUpdate_TimeLog_Self { get; set; }
        public bool AllowUpdate_Voter { get; set; }
        public bool BankingModuleActive { get; set; }
        public bool CalendarModuleActive { get; set; }
        public bool CanvassingModuleActive { get; set; }
        public bool DashboardModuleActive { get; set; }
        public bool DisbursementsModuleActive { get; set; }
        public bool DisclosureMode { get; set; }
        public bool DonationManagementModuleActive { get; set; }
        public bool EventManagementModuleActive { get; set; }
        public bool ExperimentByAlviria { get; set; }
        public bool FecFilingModuleActive { get; set; }
        public bool FecFilingModuleActiveAsComponent { get; set; }
        public bool FecFilingModuleActiveAsStandaloneProduct { get; set; }
        public bool FinancialModuleActive { get; set; }
        public bool FinancialReportsModuleActive { get; set; }
        public bool FutureModuleActive { set; get; }
        public bool GalleryModuleActive { set; get; }
        public bool HouseholdManagementModuleActive { get; set; }
        public bool IQModuleActive { get; set; }
        public bool IsInitialized { get; set; }
        public bool IsRemindersLive { get; set; }
        public bool LawnSignModuleActive { get; set; }
        public bool LoadingDatabase { get; set; }
        public bool LogManagementModuleActive { set; get; }
        public bool MetricDisplaysModuleActive { get; set; }
        public bool PledgeManagementModuleActive { get; set; }
        public bool PollingModuleActive { get; set; }
        public bool ProductSalesModuleActive { set; get; }
        public bool ReceiptsModuleActive { get; set; }
        public bool RelationshipManagementModuleActive { get; set; }
        public bool RemindersModuleActive { set; get; }
        public bool SharedDatabasesModuleActive { get; set; }
        public bool SoftCreditsModuleActive { get; set; }
        public bool StateVoterListModuleActive { get; set; }
        public bool TaskManagementModuleActive { get; set; }
        public bool TextingModuleActive { set; get; }
        public bool TimeManagementModuleActive { get; set; }
        public bool VenueChartingModuleActive { get; set; }
        public bool VoteHistoryModuleActive { set; get; }
        public bool WebsiteComponentsModuleActive { get; set; }

        public bool IsUnitedStates { get; set; } = true;
        public bool MultiCommitteeMasterUser { get; set; } = false;
        public bool MultiCommitteeMode { get; set; }
        public bool Preference_ShowPoll { get; set; } = true;
        public bool SuppressHumor { get; set; } = true;
        public bool SupportCompactCreateContact { get; set; } = false;
        public bool SupportSoftCredits { get; set; } = false;
        public bool SupportTimeLogEvents { get; set; } = true;
        public bool ThreadStatic { set; get; } = false;
        public bool VoterCardLimitDisplay { get; set; } = false;
        public int ActiveProfileVoterId { get; set; }
        public int DefaultLogType { get; set; }
        public int Histogram_Contribution_Amount { get; set; } = 1;
        public int MapProvider { get; set; } = 5717;
        public int PollWatchAttributeId { get; set; } = 0;
        public List<int> AttributeList_Favorables { get; set; }
        public List<int> AttributeList_PetitionsSigned { get; set; }
        public List<int> AttributeList_Targeted { get; set; }
        public List<ExtCore.ExtCore_Tuple> StreetChanges { get; set; }
        public string[] MergeWords { get; set; } = { "ýTitleý", "ýNickName Or FirstNameý", "ýNickNameý", "ýFirstNameý", "ýLastNameý", "ýJobTitleý", "ýCompanyý", "ýAddress1ý", "ýAddress2ý", "ýCityý", "ýStateý", "ýPostalCodeý", "ýCountyý", "ýHomePhoneý", "ýWorkPhoneý", "ýDateý" };
        public new TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context) base.context;
            }
            set
            {
                base.context = value;
            }
        }
        public bool SignatureEmailTemplateFilterContent { get; set; }

        public bool GenerateFecReportOnClient { get; set; } = false;
        public bool SaveFecFilesDuringReportGeneration
        {
            get
            {
                return !this.GenerateFecReportOnClient;
            }
        }

        public int SignatureEmailTemplateId { get; set; }
        public string FEC_Version { get; set; } = "fec_v8000";
        public string FEC_VersionFolder { get; set; } = "VenPak_8_5";
        public int GalleryBrowser_FileDialogFilterIndex { get; set; }
        public int GalleryBrowser_PreviewWidth { get; set; } = 200;
        public int GalleryBrowser_PreviewWidth_PanelWithinCard { get; set; } = 300;
        public int GalleryBrowser_ViewType { get; set; }
        public int GalleryBrowser_ViewType_PanelWithinCard { get; set; }
        public int LastCreditCardAccountIdUsed { get; set; }
        public int LastNonCreditCardAccountIdUsed { get; set; }
        public int LastPaymentMethodTypeUsed { get; set; }
        public int ContactDashboardId { get; set; }
        public bool Interpret10DigitsAsBarCodeEntry { get; set; }
        public bool StateFilingModuleActive { get; set; }
        public bool ShowCommittee
        {
            get
            {
                return GetShowCommittee();
            }
        }
        public bool ShowMemoOnDepositContributionsGrid { get; set; }
        public bool ShowVoterPage_Pledge { get; set; }
        public bool ShowVoterPage_Poll { get; set; }
        public bool ShowVoterPage_User { get; set; } = true;
        public bool ShowVoterPage_Vote { get; set; } = true;
        public string ContributionTitlePlural
        {
            get
            {
                return ContributionTitle + "s";
            }
        }
        public string ModNameCA { get; set; } = "CA";
        public string ModNameCO_Disclosure { get; set; } = "co_disclosure";
        public string ModNameDevBiz { get; set; } = "devbiz";
        public string ModNameFec { get; set; } = "fec_v8_4";
        public string ModNameMSHTML { get; set; } = "mshtml";
        public string ModNamePDB { get; set; } = "pdb";
        public string VoterTitlePlural
        {
            get
            {
                return VoterTitle + "s";
            }
        }
        public bool RestrictVoterAccessByCommittee { get; set; }
        public bool RestrictVoterAccessByUser { get; set; }

        public bool AllowUpdate_LogDate;
        public bool ShowPhotoAlbum { get; set; } = true;

        public TrlCore_Global() :
            base()
        {
            PaymentMethods = GetPaymentMethods(context);
        }

        public void BeginAuditTran(ref ExtCore.ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
        {
            sqldatabasePrimary.BeginAuditTran(ref sqlconn, intRefType, intRefKey, strDescription);
        }
        public void BeginAuditTran(int intCheckpointMaximum, ref ExtCore.ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
        {
            sqldatabasePrimary.BeginAuditTran(intCheckpointMaximum, ref sqlconn, intRefType, intRefKey, strDescription);
        }
        public void BeginAuditTran(ExtCore.ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
        {
            sqldatabasePrimary.BeginAuditTran(sqlconn, intRefType, intRefKey, strDescription);
        }
        public void BeginAuditTran(int intCheckpointMaximum, ExtCore.ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
        {
            sqldatabasePrimary.BeginAuditTran(intCheckpointMaximum, sqlconn, intRefType, intRefKey, strDescription);
        }

        public void BeginBatchAuditTran(ref ExtCore.ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
        {
            this.sqldatabasePrimary.BeginBatchAuditTran(ref sqlconn, intRefType, intRefKey, strDescription);
        }

        public void BeginDynamicAuditTran(ExtCore.ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
        {
            sqldatabasePrimary.BeginDynamicAuditTran(sqlconn, intRefType, intRefKey, strDescription);
        }
        public void BeginDynamicAuditTran(int intCheckpointMaximum, ExtCore.ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
        {
            sqldatabasePrimary.BeginDynamicAuditTran(intCheckpointMaximum, sqlconn, intRefType, intRefKey, strDescription);
        }
        public void BeginDynamicTran(ExtCore.ExtCore_SqlConn sqlconn)
        {
            sqldatabasePrimary.BeginDynamicTran(sqlconn);
        }
        public void BeginDynamicTran(int intCheckpointMaximum, ExtCore.ExtCore_SqlConn sqlconn)
        {
            sqldatabasePrimary.BeginDynamicTran(intCheckpointMaximum, sqlconn);
        }

        public void BeginTran(ref ExtCore.ExtCore_SqlConn sqlconn)
        {
            sqldatabasePrimary.BeginTran(ref sqlconn);
        }
        public void BeginTran(int intCheckpointMaximum, ref ExtCore.ExtCore_SqlConn sqlconn)
        {
            sqldatabasePrimary.BeginTran(intCheckpointMaximum, ref sqlconn);
        }
        public void BeginTran(ExtCore.ExtCore_SqlConn sqlconn)
        {
            sqldatabasePrimary.BeginTran(sqlconn);
        }
        public void BeginTran(int intCheckpointMaximum, ExtCore.ExtCore_SqlConn sqlconn)
        {
            sqldatabasePrimary.BeginTran(intCheckpointMaximum, sqlconn);
        }
        public void ClearEventCache()
        {
            sqldatabasePrimary.ClearEventCache();
        }

        public void CommitAuditTran(ref ExtCore.ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
        {
            sqldatabasePrimary.CommitAuditTran(ref sqlconn, intRefType, intRefKey, strDescription);
        }
        public void CommitAuditTran(ref ExtCore.ExtCore_SqlConn sqlconn)
        {
            sqldatabasePrimary.CommitAuditTran(ref sqlconn);
        }
        public void CommitAuditTran(ExtCore.ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
        {
            sqldatabasePrimary.CommitAuditTran(sqlconn, intRefType, intRefKey, strDescription);
        }
        public void CommitAuditTran(ExtCore.ExtCore_SqlConn sqlconn)
        {
            sqldatabasePrimary.CommitAuditTran(sqlconn);
        }

        public void CommitBatchAuditTran(ref ExtCore.ExtCore_SqlConn sqlconn)
        {
            this.sqldatabasePrimary.CommitBatchAuditTran(ref sqlconn);
        }

        public void CommitDynamicAuditTran(ExtCore.ExtCore_SqlConn sqlconn, int intRefType, int intRefKey, string strDescription)
        {
            sqldatabasePrimary.CommitDynamicAuditTran(sqlconn, intRefType, intRefKey, strDescription);
        }
        public void CommitDynamicAuditTran(ExtCore.ExtCore_SqlConn sqlconn)
        {
            sqldatabasePrimary.CommitDynamicAuditTran(sqlconn);
        }
        public void CommitDynamicTran(ExtCore.ExtCore_SqlConn sqlconn)
        {
            sqldatabasePrimary.CommitDynamicTran(sqlconn);
        }
        public void CommitTran(ref ExtCore.ExtCore_SqlConn sqlconn)
        {
            sqldatabasePrimary.CommitTran(ref sqlconn);
        }
        public void CommitTran(ExtCore.ExtCore_SqlConn sqlconn)
        {
            sqldatabasePrimary.CommitTran(ref sqlconn);
        }
        public void CreateHostedLocations()
        {
            context.global.CreateHostedLocation("mssql.campaignhost.example");
        }
        public TrlCore_SqlDatabase sqldatabaseLicense
        {
            get
            {
                return (TrlCore_SqlDatabase) base.sqldatabaseLicense;
            }
            set
            {
                base.sqldatabaseLicense = value;
            }
        }
        public TrlCore_SqlDatabase sqldatabasePrimary
        {
            get
            {
                return (TrlCore_SqlDatabase)base.sqldatabasePrimary;
            }
            set
            {
                base.sqldatabasePrimary = value;
            }
        }

        public TrlCore_SqlDatabase sqldatabaseProgramSource { get; set; }

        public TrlCore_SqlDatabase sqldatabaseUSACommonResources { get; set; }
        public TrlCore_SqlDatabase sqldatabaseUSAAlaska { get; set; }
        public TrlCore_SqlDatabase sqldatabaseUSAArkansas { get; set; }
        public TrlCore_SqlDatabase sqldatabaseUSAColorado { get; set; }
        public TrlCore_SqlDatabase sqldatabaseUSADC { get; set; }
        public TrlCore_SqlDatabase sqldatabaseUSAFlorida { get; set; }
        public TrlCore_SqlDatabase sqldatabaseUSAIdaho { get; set; }
        public TrlCore_SqlDatabase sqldatabaseUSAIndiana { get; set; }
        public TrlCore_SqlDatabase sqldatabaseUSALouisiana { get; set; }
        public TrlCore_SqlDatabase sqldatabaseUSAMinnesota { get; set; }
        public TrlCore_SqlDatabase sqldatabaseUSAMichigan { get; set; }
        public TrlCore_SqlDatabase sqldatabaseUSAMississippi { get; set; }
        public TrlCore_SqlDatabase sqldatabaseUSAMissouri { get; set; }
        public TrlCore_SqlDatabase sqldatabaseUSANewJersey { get; set; }
        public TrlCore_SqlDatabase sqldatabaseUSANewYork { get; set; }
        public TrlCore_SqlDatabase sqldatabaseUSANorthCarolina { get; set; }
        public TrlCore_SqlDatabase sqldatabaseUSAOklahoma { get; set; }
        public TrlCore_SqlDatabase sqldatabaseUSAOhio { get; set; }
        public TrlCore_SqlDatabase sqldatabaseUSARhodeIsland { get; set; }
        public TrlCore_SqlDatabase sqldatabaseUSAVermont { get; set; }
        public TrlCore_SqlDatabase sqldatabaseUSAWashington { get; set; }

        public TrlCore_SqlTable_Account sqlaccount { get; set; }
        public TrlCore_SqlTable_AccountTypeFEC sqlaccounttypefec { get; set; }
        public TrlCore_SqlTable_Appointment sqlappointment { get; set; }
        public TrlCore_SqlTable_AppointmentCategory sqlappointmentcategory { get; set; }
        public TrlCore_SqlTable_Candidate sqlcandidate { get; set; }
        public TrlCore_SqlTable_Committee sqlcommitteeFull { get; set; }
        public TrlCore_SqlTable_Committee sqlcommitteeLogon
        {
            get
            {
                if (_sqlcommitteeLogon == null)
                {
                    _sqlcommitteeLogon = new TrlCore_SqlTable_Committee(context, true);
                    ExtCore.ExtCore_SqlConn s = null;
                    if (sqldatabasePrimary.TransactionActive || (sqldatabasePrimary.PrimaryConnectionLocked && sqldatabasePrimary.LockThreadId == System.Threading.Thread.CurrentThread.ManagedThreadId))
                    {
                        s = sqldatabasePrimary.sqlconnPrimary;
                    }
                    _sqlcommitteeLogon.SqlRead(s, 1);
                }
                return _sqlcommitteeLogon;
            }
            set
            {
                _sqlcommitteeLogon = value;
            }
        }
        public TrlCore_SqlTable_Committee _sqlcommitteeMaster;
        public TrlCore_SqlTable_Committee sqlcommitteeMaster
        {
            get
            {
                if (_sqlcommitteeMaster == null)
                {
                    _sqlcommitteeMaster = new TrlCore_SqlTable_Committee(context, true);
                    ExtCore.ExtCore_SqlConn s = null;
                    if (sqldatabasePrimary.TransactionActive)
                    {
                        s = sqldatabasePrimary.sqlconnPrimary;
                    }
                    _sqlcommitteeMaster.SqlRead(s, 1);
                }
                return _sqlcommitteeMaster;
            }
            set
            {
                _sqlcommitteeMaster = value;
            }
        }
        public TrlCore_SqlTable_CongressionalDistrict sqlcongressionaldistrict { get; set; }
        public TrlCore_SqlTable_ContributionAllocation sqlcontributionallocation { get; set; }
        public TrlCore_SqlTable_ContactFrequency sqlcontactfrequency { get; set; }
        public TrlCore_SqlTable_CorporationType sqlcorporationtype { get; set; }
        public TrlCore_SqlTable_DurationUnit sqldurationunit { get; set; }
        public TrlCore_SqlTable_Election sqlelection { get; set; }
        public TrlCore_SqlTable_Event sqlevent
        {
            get
            {
                return sqldatabasePrimary.sqlevent;
            }
        }
        public TrlCore_SqlTable_Turf sqlturf { get; set; }
        public TrlCore_SqlTable_ExpenditureType sqlexpendituretype { get; set; }
        public TrlCore_SqlTable_Fund sqlfund { get; set; }
        public TrlCore_SqlTable_Gender sqlgender { get; set; }
        public TrlCore_SqlTable_FirstName sqlfirstname { get; set; }
        public TrlCore_SqlTable_Foreign sqlforeign { get; set; }
        public TrlCore_SqlTable_ImportDateFormat sqlimportdateformat { get; set; }
        public TrlCore_SqlTable_JobQueueRequest sqljobqueuerequest { get; set; }
        public TrlCore_SqlTable_JobQueueStatus sqljobqueuestatus { get; set; }
        public TrlCore_SqlTable_ListDisposition sqllistdisposition { get; set; }
        public TrlCore_SqlTable_ListStatus sqlliststatus { get; set; }
        public TrlCore_SqlTable_Lobbyist sqllobbyist { get; set; }
        public TrlCore_SqlTable_MasterConfig sqlmaster { get; set; }
        public TrlCore_SqlTable_MasterConfig sqlmasterLicense { get; set; }
        public TrlCore_SqlTable_MetaDatabaseStatus sqlmetadatabasestatus { get; set; }
        public TrlCore_SqlTable_Nation sqlnation { get; set; }
        public TrlCore_SqlTable_NextOperation sqlnextoperation { get; set; }
        public TrlCore_SqlTable_Product sqlnotion { get; set; }
        public TrlCore_SqlTable_Product sqlproductMembership { get; set; }
        public TrlCore_SqlTable_OfficeType sqlofficetype { get; set; }
        public TrlCore_SqlTable_OrderStatus sqlorderstatus { get; set; }
        public TrlCore_SqlTable_OrganizationType sqlorganizationtype { get; set; }
        public TrlCore_SqlTable_PartyType sqlpartytype { get; set; }
        public TrlCore_SqlTable_Payee sqlpayee { get; set; }
        public TrlCore_SqlTable_Poll sqlpoll { get; set; }
        public TrlCore_SqlTable_ProductInternal sqlproduct { get; set; }
        public TrlCore_SqlTable_ProductRelease sqlrelease { get; set; }
        public TrlCore_SqlTable_Project sqlproject { get; set; }
        public TrlCore_SqlTable_RecurrenceType sqlrecurrencetype { get; set; }
        public TrlCore_SqlTable_Relation sqlrelationtrl { get; set; }
        public TrlCore_SqlTable_ReminderAction sqlreminderaction { get; set; }
        public TrlCore_SqlTable_ReminderMethod sqlremindermethod { get; set; }
        public TrlCore_SqlTable_SignType sqlsigntype { get; set; }
        public TrlCore_SqlTable_SoftCreditType sqlsoftcredittype { get; set; }
        public TrlCore_SqlTable_SqlBackupSchedule sqlbackupschedule { get; set; }
        public TrlCore_SqlTable_State sqlstate { get; set; }
        public TrlCore_SqlTable_StateElectionType sqlstateelectiontype { get; set; }
        public TrlCore_SqlTable_StateHouseDistrict sqlstatehousedistrict { get; set; }
        public TrlCore_SqlTable_StateOccupationType sqlstateoccupationtype { get; set; }
        public TrlCore_SqlTable_StateOfficeType sqlstateofficetype { get; set; }
        public TrlCore_SqlTable_StateSenateDistrict sqlstatesenatedistrict { get; set; }
        public TrlCore_SqlTable_PaymentMethod sqlpaymentmethod { get; set; }
        public TrlCore_SqlTable_PaymentMethodType sqlpaymentmethodtype { get; set; }
        public TrlCore_SqlTable_ProjectCategory sqlprojectcategory { get; set; }
        public TrlCore_SqlTable_TaskRecurrenceCycle sqltaskrecurrencecycle { get; set; }
        public TrlCore_SqlTable_TimeType sqltimetype { get; set; }
        public TrlCore_SqlTable_TimeLog sqltimelogLoggedIn { get; set; }
        public TrlCore_SqlTable_TransactionType sqltransactiontype { get; set; }
        public TrlCore_SqlTable_Transferer sqltransferer { get; set; }
        public TrlCore_SqlTable_TransferIn sqltransferin { get; set; }
        public TrlCore_SqlTable_User sqluser { get; set; }
        public TrlCore_SqlTable_User _sqluserLogon { get; set; }
        public TrlCore_SqlTable_User sqluserLogon
        {
            get
            {
                if (_sqluserLogon == null)
                {
                    if (context.global.LogonUserIdFromUserTable == 0)
                    {
                        throw new ExtCore.ExtCore_Exception("User ID not set in ExtCore_Global", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\Other\\TrlCore_Global.CS", "sqluserLogon", 428);
                    }
                    _sqluserLogon = TrlCore_SqlTable_User.PrepareLogonInstance(context);
                    ExtCore.ExtCore_SqlConn s = null;
                    if (sqldatabasePrimary.TransactionActive)
                    {
                        s = sqldatabasePrimary.sqlconnPrimary;
                    }
                    _sqluserLogon.SqlRead(s, context.global.LogonUserIdFromUserTable);
                }
                return _sqluserLogon;
            }
            set
            {
                _sqluserLogon = value;
            }
        }
        public TrlCore_SqlTable_Voter sqlvoterLastName { get; set; }
        public TrlCore_SqlTable_Voter sqlvoterLobbyist { get; set; }
        public TrlCore_SqlTable_VoterElection sqlvoterelection { get; set; }
        public TrlCore_SqlTable_VotedType sqlvoterelectiontype { get; set; }
        public TrlCore_SqlTable_VoterPollStatus sqlvoterpollstatus { get; set; }
        public TrlCore_SqlTableExtensions TableExtensions { get; set; }
        public TrlCore_SqlTable_Committee _sqlcommitteeLogon { get; set; }

        public TrlCore_SqlTable_FilingStatus sqlfilingstatus { get; set; }
        public TrlCore_SqlTable_ProductFECVersion sqlproductversion { get; set; }
        public bool GalleryBrowser_PreviewVisible { get; set; }
        public bool GalleryBrowser_PreviewVisible_WithinCard { get; set; }
        public bool GalleryBrowser_PreviewVisible_WithinCard_Set { get; set; }
        public bool GalleryBrowser_PreviewVisible_Set { get; set; }
    }
}
