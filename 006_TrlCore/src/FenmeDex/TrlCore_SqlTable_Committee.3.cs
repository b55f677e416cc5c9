using ExtCore;
using System;
using System.Linq;
using System.Xml.Serialization;

namespace TrlCore
{
    #region TrlCore_SqlTable_Committee
    [ExtCore.SqlTable(),
    ExtCore.AutoUpdate(),
    ExtCore.SqlTableStoredColumns(),
    ExtCore.SqlTableVirtualColumns()]

    public partial class TrlCore_SqlTable_Committee : TrlCore_SqlTable
    {
        #region External or derived attributes

        //SqlTable FK
        public ExtCore_SqlTable_TimeZone sqltimezone;

        /// <summary>
        /// This is a plain int, not one of the ExtCore_Desc wrappers below, and it has no _ID_ or
        /// _CL_ constant, so nothing in this class maps it to a column. It is not the same field as
        /// _CommitteeId, which is stored under id 10006.
        /// </summary>
        public int intCommitteeId;          // internal value used to QueryCommittee, e.g. SqlRead_Address_ByAllQualifiers.

        //SqlTable FK
        public TrlCore_SqlTable_PhoneNumber sqlphonenumber;

        //SqlTable FK - for the function which gets all phone numbers for a committee
        public TrlCore_SqlTable_PhoneNumber sqlphonenumberList;

        //SqlTable FK
        public TrlCore_SqlTable_SmsKeyword sqlsmskeyword;

        //SqlTable FK

        // person who is the candidate for the committee
        public TrlCore_SqlTable_Voter   sqlvoterCandidate;
        // person who is the treasurer for the committee
        public TrlCore_SqlTable_Voter   sqlvoterTreasurer;

        // The country used for the currency (who knew that currency wasn't globally defined, sigh)
        public TrlCore_SqlTable_Nation  sqlnationCurrency;

        // what election (Cycle) are we in, as defined by the committee calendar
        public TrlCore_SqlTable_Election   sqlelection;


        #endregion

        /// <summary>
        /// This is a public field of delegate type, not a Desc wrapper, and it has no _ID_ or _CL_
        /// pair. The id and label tables below do not cover it.
        /// </summary>
        public ExtCore_Delegate_GetDerivationAdditional Dummy;

        #region FenmeDex_Committee Attributes

        /// <summary>
        /// Each protected ExtCore_Desc* field here is matched by name to an _ID_&lt;Name&gt;
        /// integer and a _CL_&lt;Name&gt; label later in the class. Renaming a field without
        /// renaming both constants breaks that pairing. The spelling and casing of the name must
        /// match exactly, as in _CustodianofRecordsVoterId against _CustodianOfRecordsName.
        /// </summary>
        protected ExtCore_DescBool     _AddressChangeFlag;
        protected ExtCore_DescBool     _AffiliatedCommittee;
        protected ExtCore_DescBool     _ApplyCommitteeFilter;
        protected ExtCore_DescBool     _AristotleConversion;
        protected ExtCore_DescBool     _DisplayPoliticalFields;
        protected ExtCore_DescBool     _DuplicateUnsubscribeAtTop;
        protected ExtCore_DescBool     _ElectIncLimitedVersion;
        protected ExtCore_DescBool     _EmailCenterHeaderFooter;
        protected ExtCore_DescBool     _EmailConfirmationFeatureActive;
        protected ExtCore_DescBool     _EnableEmailAddressesDuringImport;
        /// <summary>
        /// An external committee is still stored under column id 46124 like every other flag. The
        /// flag only marks the record; it does not take it out of this table.
        /// </summary>
        protected ExtCore_DescBool     _ExternalCommittee;             // Committee is external, i.e. outside of the system's Committee management.
        protected ExtCore_DescBool     _FECHideMemosIfPayeeUndItemizedLevel;         // RecPort FEC
        protected ExtCore_DescBool     _FecOption_SuppressElection;    // FEC
        protected ExtCore_DescBool     _flgCanEditCommitteeContribs;
        protected ExtCore_DescBool     _flgLeadershipPAC;
        protected ExtCore_DescBool     _HIPAA;
        protected ExtCore_DescBool     _isPollingOn;
        /// <summary>
        /// The flag's value is stored under id 48635. Any lazy loading it switches happens outside
        /// this class.
        /// </summary>
        protected ExtCore_DescBool     _LargeDatabaseOptimization;     // boolean for the lazy property loading
        protected ExtCore_DescBool     _NameChangeFlag;
        protected ExtCore_DescBool     _NeverUsed_IncludeNationOnLabels;
        protected ExtCore_DescBool     _ProvideAccessToStateVoterList;
        protected ExtCore_DescBool     _RechargeEnabled;
        protected ExtCore_DescBool     _RequireEnabledEmailAddresses;
        protected ExtCore_DescBool     _SmtpDKIMSetup;
        protected ExtCore_DescBool     _SmtpEnableSsl;
        protected ExtCore_DescBool     _SmtpRequiresAuthentication;
        protected ExtCore_DescBool     _SmtpSendOnBehalfOf;
        protected ExtCore_DescBool     _SmtpSPFSetup;
        /// <summary>
        /// Stored under id 7692 and label CL007692. Like the other Smtp flags, it is read together
        /// with _SmtpServer (10882) when mail is set up.
        /// </summary>
        protected ExtCore_DescBool     _SmtpUseServerSideEmail;        // used in conjunction w/ SmtpServer allows
                                                                    // local smtp services to use local smtp server to send email
                                                                    // without supplifying a username/password.
        protected ExtCore_DescBool     _SmtpYahooFeedbackLoopSetup;
        protected ExtCore_DescBool     _SuppressInactiveEmail;
        protected ExtCore_DescBool     _UseNewFinancialLogic;
        protected ExtCore_DescBool     _UseNewReceiptLogic;
        protected ExtCore_DescBool     _UseQualifiedSqlNames;
        protected ExtCore_DescBool     _DisbursementPeriodActive;
        /// <summary>
        /// The label is "CL" followed by the id padded with zeros to six digits. For example, 54060
        /// becomes "CL054060" and 7694 becomes "CL007694". When adding a field, write both
        /// constants from the same number, or the id and label lookups will point at different
        /// columns.
        /// </summary>
        public const int _ID_DisbursementPeriodActive = 54060;
        public const string _CL_DisbursementPeriodActive = "CL054060";
        /// <summary>
        /// The receipt and disbursement period fields use a contiguous block of ids. Receipt base
        /// and limit dates are 54056 and 54057, disbursement base and limit dates are 54058 and
        /// 54059, and the two active flags are 54060 and 54061.
        /// </summary>
        protected ExtCore_DescBool     _ReceiptPeriodActive;
        public const int _ID_ReceiptPeriodActive = 54061;
        public const string _CL_ReceiptPeriodActive = "CL054061";
        /// <summary>
        /// Ids do not follow declaration order. 54121 comes after 54060 only because of the number
        /// chosen; lookups rely on the value alone, so new ids must not reuse any number already in
        /// this class.
        /// </summary>
        protected ExtCore_DescBool     _SkipEmailBodyStyling;
        public const int _ID_SkipEmailBodyStyling = 54121;
        public const string _CL_SkipEmailBodyStyling = "CL054121";

        //Date - Array

        protected ExtCore_DescDateTime _Date_Special_End;
        /// <summary>
        /// Stored under 10794, one below _Date_Special_End at 10795, even though End is declared
        /// first. Order of declaration does not matter; only the id and label do.
        /// </summary>
        protected ExtCore_DescDateTime _Date_Special_Start;
        protected ExtCore_DescDateTime _DateOrganized;
        protected ExtCore_DescDateTime _ExpirationDate;
        protected ExtCore_DescDateTime _MiscDate2;
        protected ExtCore_DescDateTime _MiscDate3;
        protected ExtCore_DescDateTime _MiscDate4;
        protected ExtCore_DescDateTime _DisbursementPeriodBaseDate;
        /// <summary>
        /// The base and limit dates of each period are separate columns. Nothing in this class
        /// makes the limit later than the base.
        /// </summary>
        public const int _ID_DisbursementPeriodBaseDate = 54058;
        public const string _CL_DisbursementPeriodBaseDate = "CL054058";
        protected ExtCore_DescDateTime _DisbursementPeriodLimitDate;
        public const int _ID_DisbursementPeriodLimitDate = 54059;
        public const string _CL_DisbursementPeriodLimitDate = "CL054059";
        protected ExtCore_DescDateTime _ReceiptPeriodBaseDate;
        public const int _ID_ReceiptPeriodBaseDate = 54056;
        public const string _CL_ReceiptPeriodBaseDate = "CL054056";
        protected ExtCore_DescDateTime _ReceiptPeriodLimitDate;
        public const int _ID_ReceiptPeriodLimitDate = 54057;
        public const string _CL_ReceiptPeriodLimitDate = "CL054057";

        //Decimal - Array
        protected ExtCore_DescDecimal  _ContributionLimitIND;
        /// <summary>
        /// The individual limit (10892) and the PAC limit (10893) are separate decimals. Nothing
        /// here relates one to the other or bounds either of them.
        /// </summary>
        protected ExtCore_DescDecimal  _ContributionLimitPAC;
        /// <summary>
        /// The itemization levels for contributions (10890) and expenses (10891) are stored next to
        /// the limits. The hide-memos flag (48114) is read against the payee itemization level.
        /// </summary>
        protected ExtCore_DescDecimal  _FECContributionItemizedLevel;
	    protected ExtCore_DescDecimal  _FECExpenseItemizedLevel;
	    protected ExtCore_DescDecimal  _MiscDecimal1;
	    protected ExtCore_DescDecimal  _MiscDecimal2;
	    protected ExtCore_DescDecimal  _MiscDecimal3;
	    protected ExtCore_DescDecimal  _MiscDecimal4;
        protected ExtCore_DescDecimal  _RechargeAmount;
        protected ExtCore_DescDecimal  _RechargeThreshold;
        
        //Integer - Array

        protected ExtCore_DescInteger _AccountId;
        protected ExtCore_DescInteger _AddressConformMethod;
        protected ExtCore_DescInteger _AsstTreasurerContactId;
        protected ExtCore_DescInteger _CandidateContactId;
        protected ExtCore_DescInteger _ChairPersonContactId;
        protected ExtCore_DescInteger _CommitteeId;
        protected ExtCore_DescInteger _CommitteeTypeId;
        /// <summary>
        /// This id picks the currency country and is stored under 50562. It is separate from
        /// _CountryId (9990), which is the committee's own country.
        /// </summary>
        protected ExtCore_DescInteger _CountryCurrencyId;  // what is the default currency for this committee?
        protected ExtCore_DescInteger _CountryId;
        protected ExtCore_DescInteger _CustodianofRecordsVoterId;
        protected ExtCore_DescInteger _ElectionId;
        protected ExtCore_DescInteger _ElectionNextId;
        protected ExtCore_DescInteger _ElectionPrevGenId;
        protected ExtCore_DescInteger _EventId_Special;
        /// <summary>
        /// The stored value is an int, but only 0, 1 and 2 are described. Nothing in this class
        /// rejects other values.
        /// </summary>
        protected ExtCore_DescInteger _EmailRouteControl;  // 0 = default from smtp server is used, 1 = an Errors to address is present,
                                                        // 2 = reply address is present in smtp configuration
        protected ExtCore_DescInteger _EncryptionSalt;
        /// <summary>
        /// -1 means "not set", so a test for zero is not enough to tell whether a value is missing.
        /// </summary>
        protected ExtCore_DescInteger _Histogram_Contribution_Amount;  // the default for the contribution amount histogram "bar" values for the party. (-1) if not set.
        protected ExtCore_DescInteger _JurisdictionId;
        protected ExtCore_DescInteger _MaxGalleryAudioSize;
        protected ExtCore_DescInteger _MaxGalleryDocumentSize;
        protected ExtCore_DescInteger _MaxGalleryImageSize;
        protected ExtCore_DescInteger _MaxGalleryVideoSize;
        protected ExtCore_DescInteger _MaxVoterRecords;
        protected ExtCore_DescInteger _MessagesPerHour;
        protected ExtCore_DescInteger _NoThankYouAttributeId;
        protected ExtCore_DescInteger _OfficeSought;
        protected ExtCore_DescInteger _PhoneNumberId;
        protected ExtCore_DescInteger _RechargeCreditCardId;
        protected ExtCore_DescInteger _SmsKeywordId;
        /// <summary>
        /// Pending, reserved and used counts have separate ids: 51002, 51003 and 50998. The
        /// available count (50996) sits in the derived block further down.
        /// </summary>
        protected ExtCore_DescInteger _SmsPending;         // In progress but not committed messages
        protected ExtCore_DescInteger _SmsReserved;        // Number of messages currently being defined but not yet committed by a dictionary
        protected ExtCore_DescInteger _SmsStoreId;
        protected ExtCore_DescInteger _SmsUsed;
        protected ExtCore_DescInteger _SmtpPort;
        /// <summary>
        /// Stored under 10492, which is in the same range as the jurisdiction ids 10487 to 10491.
        /// </summary>
        protected ExtCore_DescInteger _TableSection;      // id of the vedit driver table to be used with this client
        protected ExtCore_DescInteger _TargetedAttributeId;    // face-to-face
        protected ExtCore_DescInteger _TimeZoneId;
        protected ExtCore_DescInteger _TreasurerContactId;
        protected ExtCore_DescInteger _UnopenedMessagesDefault;
        protected ExtCore_DescInteger _UnopenedMessagesLimit;
        
        //string - Array

        protected ExtCore_DescString _Address1;
        protected ExtCore_DescString _Address2;
        protected ExtCore_DescString _AffiliatedOrgAddress;
        protected ExtCore_DescString _AffiliatedOrgAddress2;
        protected ExtCore_DescString _AffiliatedOrgCity;
        protected ExtCore_DescString _AffiliatedOrgId;
        protected ExtCore_DescString _AffiliatedOrgName;
        protected ExtCore_DescString _AffiliatedOrgState;
        protected ExtCore_DescString _AffiliatedOrgType;
        protected ExtCore_DescString _AffiliatedOrgZip;
        protected ExtCore_DescString _AltWebSite;
        protected ExtCore_DescString _AsstTreasurerAddress;
        protected ExtCore_DescString _AsstTreasurerAddress2;
        protected ExtCore_DescString _AsstTreasurerCity;
        protected ExtCore_DescString _AsstTreasurerName;
        protected ExtCore_DescString _AsstTreasurerPhone;
        protected ExtCore_DescString _AsstTreasurerState;
        protected ExtCore_DescString _AsstTreasurerZipCode;
        protected ExtCore_DescString _CandidateFECNumber;
        protected ExtCore_DescString _CandidateName;
        protected ExtCore_DescString _ChairPersonAddress;
        protected ExtCore_DescString _ChairPersonAddress2;
        protected ExtCore_DescString _ChairPersonCity;
        protected ExtCore_DescString _ChairPersonName;
        protected ExtCore_DescString _ChairPersonPhone;
        protected ExtCore_DescString _ChairPersonState;
        protected ExtCore_DescString _ChairPersonZipCode;
        protected ExtCore_DescString _City;
        protected ExtCore_DescString _CommitteeName;
        protected ExtCore_DescString _CommitteePhone;
        protected ExtCore_DescString _CommitteeTypeCode;
        protected ExtCore_DescString _CustodianOfRecordsAddress;
        protected ExtCore_DescString _CustodianOfRecordsAddress2;
        protected ExtCore_DescString _CustodianOfRecordsCity;
        protected ExtCore_DescString _CustodianOfRecordsName;
        protected ExtCore_DescString _CustodianOfRecordsPhone;
        protected ExtCore_DescString _CustodianOfRecordsState;
        protected ExtCore_DescString _CustodianOfRecordsZipCode;
        /// <summary>
        /// The filing credentials are plain string fields with ordinary ids and labels, 41956,
        /// 47093 and 44646, handled like any other column.
        /// </summary>
        protected ExtCore_DescString _ElectronicFilingPassword;
        protected ExtCore_DescString _ElectronicFilingSecurityCode;
        protected ExtCore_DescString _ElectronicFilingUserId;
        protected ExtCore_DescString _EMail;
        protected ExtCore_DescString _EmailForwardURL;         // signup for emails that are forwarded
        protected ExtCore_DescString _EmailUnsubscibeURL;      // unsubscribe specific (for this committee)
        protected ExtCore_DescString _Family;
        protected ExtCore_DescString _Fax;
        protected ExtCore_DescString _FECNumber;
        protected ExtCore_DescString _FilterCD;
        protected ExtCore_DescString _FilterCity;
        protected ExtCore_DescString _FilterCounty;
        protected ExtCore_DescString _FilterLD;
        protected ExtCore_DescString _FilterPrecinctCode;
        protected ExtCore_DescString _FilterPrecinctName;
        protected ExtCore_DescString _FilterSD;
        protected ExtCore_DescString _FilterState;         
        protected ExtCore_DescString _FilterWard;          
        protected ExtCore_DescString _InternalCustomerId;
        protected ExtCore_DescString _JurisdictionCD;
        protected ExtCore_DescString _JurisdictionCity;
        protected ExtCore_DescString _JurisdictionCounty;
        protected ExtCore_DescString _JurisdictionLocalDistrict;
        protected ExtCore_DescString _JurisdictionState;
        protected ExtCore_DescString _JurisdictionWard;
        /// <summary>
        /// The field name still says Nation, but the comment says the value is used as an smtp
        /// country code. It keeps id 43662 regardless.
        /// </summary>
        protected ExtCore_DescString _NationCode; // now used as "smtp" country code.
        protected ExtCore_DescString _Notes;
        protected ExtCore_DescString _NotUSEDPRH;
        protected ExtCore_DescString _OrganizationType;
        protected ExtCore_DescString _PartyCommitteeLevelTypeCode;
        protected ExtCore_DescString _PartyCommitteePartyTypeCode;
        protected ExtCore_DescString _PartyCommitteeTypeCode;
        protected ExtCore_DescString _Phone;
        protected ExtCore_DescString _PopServer;       // pop server for receiving email
        protected ExtCore_DescString _SmtpFromAddress;
        protected ExtCore_DescString _SmtpOrganizationName;
        protected ExtCore_DescString _SmtpReplyAddress;
        protected ExtCore_DescString _SmtpSenderName;
        protected ExtCore_DescString _SmtpServer;       // smtp server for sending email
        protected ExtCore_DescString _SmtpUserName;
        /// <summary>
        /// Like _TwilioAuthToken (50686), this is an ordinary string column with no special
        /// handling in this class.
        /// </summary>
        protected ExtCore_DescString _SmtpUserPassword;
        protected ExtCore_DescString _Spouse;
        protected ExtCore_DescString _State;
        protected ExtCore_DescString _StateCommitteeNumber;    // number issued by state/jurisdiction for legal reporting
        protected ExtCore_DescString _TreasurerAddress;
        protected ExtCore_DescString _TreasurerAddress2;
        protected ExtCore_DescString _TreasurerCity;
        protected ExtCore_DescString _TreasurerName;
        protected ExtCore_DescString _TreasurerPhone;
        protected ExtCore_DescString _TreasurerState;
        protected ExtCore_DescString _TreasurerZipCode;
        protected ExtCore_DescString _TwilioAccountSid;
        protected ExtCore_DescString _TwilioAuthToken;
        protected ExtCore_DescString _WebSite;
        protected ExtCore_DescString _ZipCode;

        /// <summary>
        /// The constants for this field sit beside it, not in the alphabetical list that follows.
        /// Search both places before choosing a new id.
        /// </summary>
        protected ExtCore_DescString   _FecFilingFrequency;
        /// <summary>
        /// 57803 is the highest id in the stored block. A new id must still be checked against
        /// every constant in the class, including the derived ones.
        /// </summary>
        public const int _ID_FecFilingFrequency = 57803;
        public const string _CL_FecFilingFrequency = "CL057803";
        /// <summary>
        /// This block lists the stored columns, sorted by name and not by id. The id values
        /// themselves are scattered, from 7608 up to 57580.
        /// </summary>
        public const int _ID_AccountId = 10856;   // a generic id field that the customer can use for whatever they want - originally for account referencing in utility companies
        public const int _ID_Address1 = 10844;
        public const int _ID_Address2 = 10845;
        public const int _ID_AddressChangeFlag = 10847;
        public const int _ID_AddressConformMethod = 46061;
        public const int _ID_AffiliatedCommittee = 48913;
        /// <summary>
        /// The affiliated-organization ids are not in field order. Address is 7694 and Address2 is
        /// 7693, while City through Zip run from 7609 to 7613.
        /// </summary>
        public const int _ID_AffiliatedOrgAddress = 7694;
        public const int _ID_AffiliatedOrgAddress2 = 7693;
        public const int _ID_AffiliatedOrgCity = 7609;
        public const int _ID_AffiliatedOrgId = 7610;
        public const int _ID_AffiliatedOrgName = 7608;
        public const int _ID_AffiliatedOrgState = 7612;
        public const int _ID_AffiliatedOrgType = 7611;
        public const int _ID_AffiliatedOrgZip = 7613;
        public const int _ID_AltWebSite = 9986;
        public const int _ID_ApplyCommitteeFilter = 10872;
        public const int _ID_AristotleConversion = 10871;
        public const int _ID_AsstTreasurerAddress = 21036;
        public const int _ID_AsstTreasurerAddress2 = 21037;
        public const int _ID_AsstTreasurerCity = 21038;
        public const int _ID_AsstTreasurerContactId = 42527;
        public const int _ID_AsstTreasurerName = 21039;
        public const int _ID_AsstTreasurerPhone = 21040;
        public const int _ID_AsstTreasurerState = 21041;
        public const int _ID_AsstTreasurerZipCode = 21042;
        public const int _ID_CandidateContactId = 9987;
        public const int _ID_CandidateFECNumber = 10486;
        public const int _ID_CandidateName = 9973;
        public const int _ID_ChairPersonAddress = 42519;
        public const int _ID_ChairPersonAddress2 = 42520;
        public const int _ID_ChairPersonCity = 42521;
        public const int _ID_ChairPersonContactId = 10887;
        public const int _ID_ChairPersonName = 42522;
        public const int _ID_ChairPersonPhone = 42523;
        public const int _ID_ChairPersonState = 42524;
        public const int _ID_ChairPersonZipCode = 42525;
        public const int _ID_City = 10925;
        /// <summary>
        /// The stored committee id column is 10006, labelled "CL010006".
        /// </summary>
        public const int _ID_CommitteeId = 10006;
        public const int _ID_CommitteeName = 9989;
        public const int _ID_CommitteePhone = 10851;
        public const int _ID_CommitteeTypeCode = 10852;
        public const int _ID_CommitteeTypeId = 10873;
        public const int _ID_ContributionLimitIND = 10892;
        public const int _ID_ContributionLimitPAC = 10893;
        public const int _ID_CountryCurrencyId = 50562;
        public const int _ID_CountryId = 9990;
        public const int _ID_CustodianOfRecordsAddress = 21043;
        public const int _ID_CustodianOfRecordsAddress2 = 21044;
        public const int _ID_CustodianOfRecordsCity = 21045;
        public const int _ID_CustodianOfRecordsName = 21046;
        public const int _ID_CustodianOfRecordsPhone = 21047;
        public const int _ID_CustodianOfRecordsState = 21048;
        public const int _ID_CustodianofRecordsVoterId = 42528;
        public const int _ID_CustodianOfRecordsZipCode = 21049;
        public const int _ID_Date_Special_End = 10795;
        public const int _ID_Date_Special_Start = 10794;
        public const int _ID_DateOrganized = 10850;
        public const int _ID_DisplayPoliticalFields = 46640;
        public const int _ID_DuplicateUnsubscribeAtTop = 47969;
        public const int _ID_ElectIncLimitedVersion = 49528;
        public const int _ID_ElectionId = 10793;
        public const int _ID_ElectionNextId = 10888;
        public const int _ID_ElectionPrevGenId = 10889;
        public const int _ID_ElectronicFilingPassword = 41956;
        public const int _ID_ElectronicFilingSecurityCode = 47093;
        public const int _ID_ElectronicFilingUserId = 44646;
        public const int _ID_EMail = 9991;
        public const int _ID_EmailCenterHeaderFooter = 46321;
        public const int _ID_EmailConfirmationFeatureActive = 46897;
        public const int _ID_EmailForwardURL = 43660;
        public const int _ID_EmailRouteControl = 10886;
        public const int _ID_EmailUnsubscibeURL = 43640;
        public const int _ID_EnableEmailAddressesDuringImport = 48862;
        public const int _ID_EncryptionSalt = 50684;
        public const int _ID_EventId_Special = 54137;
        public const int _ID_ExpirationDate = 10861;
        public const int _ID_ExternalCommittee = 46124;
        public const int _ID_Family = 9992;
        public const int _ID_Fax = 9993;
        public const int _ID_FECContributionItemizedLevel = 10890;
        public const int _ID_FECExpenseItemizedLevel = 10891;
        public const int _ID_FECHideMemosIfPayeeUndItemizedLevel = 48114;
        public const int _ID_FECNumber = 9994;
        public const int _ID_FecOption_SuppressElection = 53854;
        public const int _ID_FilterCD = 46129;
        public const int _ID_FilterCity = 46128;
        public const int _ID_FilterCounty = 46132;
        public const int _ID_FilterLD = 46131;
        public const int _ID_FilterPrecinctCode = 46133;
        public const int _ID_FilterPrecinctName = 46134;
        public const int _ID_FilterSD = 46130;
        public const int _ID_FilterState = 46127;
        public const int _ID_FilterWard = 46135;
        public const int _ID_flgCanEditCommitteeContribs = 46319;
        public const int _ID_flgLeadershipPAC = 10869;
        public const int _ID_HIPAA = 50669;
        public const int _ID_Histogram_Contribution_Amount = 51540;
        public const int _ID_InternalCustomerId = 10881;
        public const int _ID_isPollingOn = 10870;
        public const int _ID_JurisdictionCD = 10487;
        public const int _ID_JurisdictionCity = 9988;
        public const int _ID_JurisdictionCounty = 10490;
        public const int _ID_JurisdictionId = 10721;
        public const int _ID_JurisdictionLocalDistrict = 10488;
        public const int _ID_JurisdictionState = 9998;
        public const int _ID_JurisdictionWard = 10489;
        public const int _ID_LargeDatabaseOptimization = 48635;
        public const int _ID_MaxGalleryAudioSize = 50200;
        public const int _ID_MaxGalleryDocumentSize = 50202;
        public const int _ID_MaxGalleryImageSize = 50199;
        public const int _ID_MaxGalleryVideoSize = 50201;
        public const int _ID_MaxVoterRecords = 50500;
        public const int _ID_MessagesPerHour = 10876;
        public const int _ID_MiscDate2 = 10862;
        public const int _ID_MiscDate3 = 10863;
        public const int _ID_MiscDate4 = 10864;
        public const int _ID_MiscDecimal1 = 10865;
        public const int _ID_MiscDecimal2 = 10866;
        public const int _ID_MiscDecimal3 = 10867;
        public const int _ID_MiscDecimal4 = 10868;
        public const int _ID_NameChangeFlag = 10849;
        /// <summary>
        /// This id is still bound to the field even though the field's meaning has changed.
        /// Changing the id would disconnect data already stored.
        /// </summary>
        public const int _ID_NationCode = 43662;
        /// <summary>
        /// The NeverUsed prefix is only part of the name. The field still has a live id and label,
        /// and they must stay unique.
        /// </summary>
        public const int _ID_NeverUsed_IncludeNationOnLabels = 53246;
        public const int _ID_Notes = 9995;
        public const int _ID_NoThankYouAttributeId = 54041;
        /// <summary>
        /// Same as above: NotUSEDPRH still holds id 50549, so that number is taken.
        /// </summary>
        public const int _ID_NotUSEDPRH = 50549;
        public const int _ID_OfficeSought = 10491;
        public const int _ID_OrganizationType = 41955;
        public const int _ID_PartyCommitteeLevelTypeCode = 10853;
        public const int _ID_PartyCommitteePartyTypeCode = 10854;
        public const int _ID_PartyCommitteeTypeCode = 10855;
        public const int _ID_Phone = 9996;
        public const int _ID_PhoneNumberId = 50678;
        public const int _ID_PopServer = 10883;
        public const int _ID_ProvideAccessToStateVoterList = 51414;
        public const int _ID_RechargeAmount = 50927;
        public const int _ID_RechargeCreditCardId = 50925;
        public const int _ID_RechargeEnabled = 50928;
        public const int _ID_RechargeThreshold = 50926;
        public const int _ID_RequireEnabledEmailAddresses = 46320;
        public const int _ID_SmsKeywordId = 50956;
        public const int _ID_SmsPending = 51002;
        public const int _ID_SmsReserved = 51003;
        public const int _ID_SmsStoreId = 50999;
        public const int _ID_SmsUsed = 50998;
        public const int _ID_SmtpDKIMSetup = 51379;
        public const int _ID_SmtpEnableSsl = 44645;
        public const int _ID_SmtpFromAddress = 44397;
        public const int _ID_SmtpOrganizationName = 44516;
        public const int _ID_SmtpPort = 44396;
        public const int _ID_SmtpReplyAddress = 44514;
        public const int _ID_SmtpRequiresAuthentication = 44395;
        public const int _ID_SmtpSenderName = 44515;
        public const int _ID_SmtpSendOnBehalfOf = 10848;
        public const int _ID_SmtpServer = 10882;
        public const int _ID_SmtpSPFSetup = 51380;
        public const int _ID_SmtpUserName = 10885;
        public const int _ID_SmtpUserPassword = 41954;
        /// <summary>
        /// 7692 is the lowest stored id. It is padded to six digits in its label, "CL007692".
        /// </summary>
        public const int _ID_SmtpUseServerSideEmail = 7692;
        public const int _ID_SmtpYahooFeedbackLoopSetup = 51381;
        public const int _ID_Spouse = 9997;
        public const int _ID_State = 10926;
        public const int _ID_StateCommitteeNumber = 52623;
        public const int _ID_SuppressInactiveEmail = 46856;
        public const int _ID_TableSection = 10492;
        public const int _ID_TargetedAttributeId = 57580;
        public const int _ID_TimeZoneId = 10875;
        public const int _ID_TreasurerAddress = 21050;
        public const int _ID_TreasurerAddress2 = 21051;
        public const int _ID_TreasurerCity = 21052;
        public const int _ID_TreasurerContactId = 42526;
        public const int _ID_TreasurerName = 10884;
        public const int _ID_TreasurerPhone = 21053;
        public const int _ID_TreasurerState = 21054;
        public const int _ID_TreasurerZipCode = 21055;
        public const int _ID_TwilioAccountSid = 50685;
        public const int _ID_TwilioAuthToken = 50686;
        public const int _ID_UnopenedMessagesDefault = 46861;
        public const int _ID_UnopenedMessagesLimit = 10874;
        public const int _ID_UseNewFinancialLogic = 48920;
        public const int _ID_UseNewReceiptLogic = 51386;
        public const int _ID_UseQualifiedSqlNames = 48607;
        public const int _ID_WebSite = 10001;
        public const int _ID_ZipCode = 10846;
        /// <summary>
        /// The labels mirror the id list one for one, in the same order. Each one is "CL" plus the
        /// id padded to six digits, for example 10856 becomes "CL010856". If an id and its label
        /// disagree, the two lookups go to different columns.
        /// </summary>
        public const string _CL_AccountId = "CL010856";
        public const string _CL_Address1 = "CL010844";
        public const string _CL_Address2 = "CL010845";
        public const string _CL_AddressChangeFlag = "CL010847";
        public const string _CL_AddressConformMethod = "CL046061";
        public const string _CL_AffiliatedCommittee = "CL048913";
        /// <summary>
        /// Because labels are zero-padded, "CL007694" and "CL007693" keep the same eight-character
        /// width as "CL054060". Do not drop the leading zeros.
        /// </summary>
        public const string _CL_AffiliatedOrgAddress = "CL007694";
        public const string _CL_AffiliatedOrgAddress2 = "CL007693";
        public const string _CL_AffiliatedOrgCity = "CL007609";
        public const string _CL_AffiliatedOrgId = "CL007610";
        public const string _CL_AffiliatedOrgName = "CL007608";
        public const string _CL_AffiliatedOrgState = "CL007612";
        public const string _CL_AffiliatedOrgType = "CL007611";
        public const string _CL_AffiliatedOrgZip = "CL007613";
        public const string _CL_AltWebSite = "CL009986";
        public const string _CL_ApplyCommitteeFilter = "CL010872";
        public const string _CL_AristotleConversion = "CL010871";
        public const string _CL_AsstTreasurerAddress = "CL021036";
        public const string _CL_AsstTreasurerAddress2 = "CL021037";
        public const string _CL_AsstTreasurerCity = "CL021038";
        public const string _CL_AsstTreasurerContactId = "CL042527";
        public const string _CL_AsstTreasurerName = "CL021039";
        public const string _CL_AsstTreasurerPhone = "CL021040";
        public const string _CL_AsstTreasurerState = "CL021041";
        public const string _CL_AsstTreasurerZipCode = "CL021042";
        public const string _CL_CandidateContactId = "CL009987";
        public const string _CL_CandidateFECNumber = "CL010486";
        public const string _CL_CandidateName = "CL009973";
        public const string _CL_ChairPersonAddress = "CL042519";
        public const string _CL_ChairPersonAddress2 = "CL042520";
        public const string _CL_ChairPersonCity = "CL042521";
        public const string _CL_ChairPersonContactId = "CL010887";
        public const string _CL_ChairPersonName = "CL042522";
        public const string _CL_ChairPersonPhone = "CL042523";
        public const string _CL_ChairPersonState = "CL042524";
        public const string _CL_ChairPersonZipCode = "CL042525";
        public const string _CL_City = "CL010925";
        public const string _CL_CommitteeId = "CL010006";
        public const string _CL_CommitteeName = "CL009989";
        public const string _CL_CommitteePhone = "CL010851";
        public const string _CL_CommitteeTypeCode = "CL010852";
        public const string _CL_CommitteeTypeId = "CL010873";
        public const string _CL_ContributionLimitIND = "CL010892";
        public const string _CL_ContributionLimitPAC = "CL010893";
        public const string _CL_CountryCurrencyId = "CL050562";
        public const string _CL_CountryId = "CL009990";
        public const string _CL_CustodianOfRecordsAddress = "CL021043";
        public const string _CL_CustodianOfRecordsAddress2 = "CL021044";
        public const string _CL_CustodianOfRecordsCity = "CL021045";
        public const string _CL_CustodianOfRecordsName = "CL021046";
        public const string _CL_CustodianOfRecordsPhone = "CL021047";
        public const string _CL_CustodianOfRecordsState = "CL021048";
        public const string _CL_CustodianofRecordsVoterId = "CL042528";
        public const string _CL_CustodianOfRecordsZipCode = "CL021049";
        public const string _CL_Date_Special_End = "CL010795";
        public const string _CL_Date_Special_Start = "CL010794";
        public const string _CL_DateOrganized = "CL010850";
        public const string _CL_DisplayPoliticalFields = "CL046640";
        public const string _CL_DuplicateUnsubscribeAtTop = "CL047969";
        public const string _CL_ElectIncLimitedVersion = "CL049528";
        public const string _CL_ElectionId = "CL010793";
        public const string _CL_ElectionNextId = "CL010888";
        public const string _CL_ElectionPrevGenId = "CL010889";
        public const string _CL_ElectronicFilingPassword = "CL041956";
        public const string _CL_ElectronicFilingSecurityCode = "CL047093";
        public const string _CL_ElectronicFilingUserId = "CL044646";
        public const string _CL_EMail = "CL009991";
        public const string _CL_EmailCenterHeaderFooter = "CL046321";
        public const string _CL_EmailConfirmationFeatureActive = "CL046897";
        public const string _CL_EmailForwardURL = "CL043660";
        public const string _CL_EmailRouteControl = "CL010886";
        public const string _CL_EmailUnsubscibeURL = "CL043640";
        public const string _CL_EnableEmailAddressesDuringImport = "CL048862";
        public const string _CL_EncryptionSalt = "CL050684";
        public const string _CL_EventId_Special = "CL054137";
        public const string _CL_ExpirationDate = "CL010861";
        public const string _CL_ExternalCommittee = "CL046124";
        public const string _CL_Family = "CL009992";
        public const string _CL_Fax = "CL009993";
        public const string _CL_FECContributionItemizedLevel = "CL010890";
        public const string _CL_FECExpenseItemizedLevel = "CL010891";
        public const string _CL_FECHideMemosIfPayeeUndItemizedLevel = "CL048114";
        public const string _CL_FECNumber = "CL009994";
        public const string _CL_FecOption_SuppressElection = "CL053854";
        public const string _CL_FilterCD = "CL046129";
        public const string _CL_FilterCity = "CL046128";
        public const string _CL_FilterCounty = "CL046132";
        public const string _CL_FilterLD = "CL046131";
        public const string _CL_FilterPrecinctCode = "CL046133";
        public const string _CL_FilterPrecinctName = "CL046134";
        public const string _CL_FilterSD = "CL046130";
        public const string _CL_FilterState = "CL046127";
        public const string _CL_FilterWard = "CL046135";
        public const string _CL_flgCanEditCommitteeContribs = "CL046319";
        public const string _CL_flgLeadershipPAC = "CL010869";
        public const string _CL_HIPAA = "CL050669";
        public const string _CL_Histogram_Contribution_Amount = "CL051540";
        public const string _CL_InternalCustomerId = "CL010881";
        public const string _CL_isPollingOn = "CL010870";
        public const string _CL_JurisdictionCD = "CL010487";
        public const string _CL_JurisdictionCity = "CL009988";
        public const string _CL_JurisdictionCounty = "CL010490";
        public const string _CL_JurisdictionId = "CL010721";
        public const string _CL_JurisdictionLocalDistrict = "CL010488";
        public const string _CL_JurisdictionState = "CL009998";
        public const string _CL_JurisdictionWard = "CL010489";
        public const string _CL_LargeDatabaseOptimization = "CL048635";
        public const string _CL_MaxGalleryAudioSize = "CL050200";
        public const string _CL_MaxGalleryDocumentSize = "CL050202";
        public const string _CL_MaxGalleryImageSize = "CL050199";
        public const string _CL_MaxGalleryVideoSize = "CL050201";
        public const string _CL_MaxVoterRecords = "CL050500";
        public const string _CL_MessagesPerHour = "CL010876";
        public const string _CL_MiscDate2 = "CL010862";
        public const string _CL_MiscDate3 = "CL010863";
        public const string _CL_MiscDate4 = "CL010864";
        public const string _CL_MiscDecimal1 = "CL010865";
        public const string _CL_MiscDecimal2 = "CL010866";
        public const string _CL_MiscDecimal3 = "CL010867";
        public const string _CL_MiscDecimal4 = "CL010868";
        public const string _CL_NameChangeFlag = "CL010849";
        public const string _CL_NationCode = "CL043662";
        public const string _CL_NeverUsed_IncludeNationOnLabels = "CL053246";
        public const string _CL_Notes = "CL009995";
        public const string _CL_NoThankYouAttributeId = "CL054041";
        public const string _CL_NotUSEDPRH = "CL050549";
        public const string _CL_OfficeSought = "CL010491";
        public const string _CL_OrganizationType = "CL041955";
        public const string _CL_PartyCommitteeLevelTypeCode = "CL010853";
        public const string _CL_PartyCommitteePartyTypeCode = "CL010854";
        public const string _CL_PartyCommitteeTypeCode = "CL010855";
        public const string _CL_Phone = "CL009996";
        public const string _CL_PhoneNumberId = "CL050678";
        public const string _CL_PopServer = "CL010883";
        public const string _CL_ProvideAccessToStateVoterList = "CL051414";
        public const string _CL_RechargeAmount = "CL050927";
        public const string _CL_RechargeCreditCardId = "CL050925";
        public const string _CL_RechargeEnabled = "CL050928";
        public const string _CL_RechargeThreshold = "CL050926";
        public const string _CL_RequireEnabledEmailAddresses = "CL046320";
        public const string _CL_SmsKeywordId = "CL050956";
        public const string _CL_SmsPending = "CL051002";
        public const string _CL_SmsReserved = "CL051003";
        public const string _CL_SmsStoreId = "CL050999";
        public const string _CL_SmsUsed = "CL050998";
        public const string _CL_SmtpDKIMSetup = "CL051379";
        public const string _CL_SmtpEnableSsl = "CL044645";
        public const string _CL_SmtpFromAddress = "CL044397";
        public const string _CL_SmtpOrganizationName = "CL044516";
        public const string _CL_SmtpPort = "CL044396";
        public const string _CL_SmtpReplyAddress = "CL044514";
        public const string _CL_SmtpRequiresAuthentication = "CL044395";
        public const string _CL_SmtpSenderName = "CL044515";
        public const string _CL_SmtpSendOnBehalfOf = "CL010848";
        public const string _CL_SmtpServer = "CL010882";
        public const string _CL_SmtpSPFSetup = "CL051380";
        public const string _CL_SmtpUserName = "CL010885";
        public const string _CL_SmtpUserPassword = "CL041954";
        /// <summary>
        /// 7692 pads to "CL007692", which matches _ID_SmtpUseServerSideEmail.
        /// </summary>
        public const string _CL_SmtpUseServerSideEmail = "CL007692";
        public const string _CL_SmtpYahooFeedbackLoopSetup = "CL051381";
        public const string _CL_Spouse = "CL009997";
        public const string _CL_State = "CL010926";
        public const string _CL_StateCommitteeNumber = "CL052623";
        public const string _CL_SuppressInactiveEmail = "CL046856";
        public const string _CL_TableSection = "CL010492";
        public const string _CL_TargetedAttributeId = "CL057580";
        public const string _CL_TimeZoneId = "CL010875";
        public const string _CL_TreasurerAddress = "CL021050";
        public const string _CL_TreasurerAddress2 = "CL021051";
        public const string _CL_TreasurerCity = "CL021052";
        public const string _CL_TreasurerContactId = "CL042526";
        public const string _CL_TreasurerName = "CL010884";
        public const string _CL_TreasurerPhone = "CL021053";
        public const string _CL_TreasurerState = "CL021054";
        public const string _CL_TreasurerZipCode = "CL021055";
        public const string _CL_TwilioAccountSid = "CL050685";
        public const string _CL_TwilioAuthToken = "CL050686";
        public const string _CL_UnopenedMessagesDefault = "CL046861";
        public const string _CL_UnopenedMessagesLimit = "CL010874";
        public const string _CL_UseNewFinancialLogic = "CL048920";
        public const string _CL_UseNewReceiptLogic = "CL051386";
        public const string _CL_UseQualifiedSqlNames = "CL048607";
        public const string _CL_WebSite = "CL010001";
        public const string _CL_ZipCode = "CL010846";
        #endregion

        #region FenmeDex_Committee Derived Attributes

        /// <summary>
        /// From here down are the derived or reporting attributes. They use the same id and label
        /// scheme and share one number space with the stored fields, so a new derived id must not
        /// collide with any stored one.
        /// </summary>
        protected ExtCore_DescBool     _SmsStoreActive;
        /// <summary>
        /// Stored under 50688. It sits next to the Twilio credential ids 50685 and 50686, but
        /// nothing in this class sets it from them.
        /// </summary>
        protected ExtCore_DescBool     _TwilioAccountDefined;  // is this client configured for SMS Usage?

        protected ExtCore_DescDateTime   _FirstCycleStartDate;

        /// <summary>
        /// This and the other totals below are plain Desc fields. How they are computed is not part
        /// of this class.
        /// </summary>
        protected ExtCore_DescDecimal    _AverageContribution;  // we are refactoring this behavior
    	protected ExtCore_DescDecimal    _ContributionTotal;
    	protected ExtCore_DescDecimal    _ContributionTotal_CampaignManager;
    	protected ExtCore_DescDecimal    _ContributionTotal_NonProfitManager;
    	protected ExtCore_DescDecimal    _ContributionTotal_Other;
    	protected ExtCore_DescDecimal    _ContributionTotal_PacManager;
        protected ExtCore_DescDecimal    _ContributionTotal_Reconcile;
        protected ExtCore_DescDecimal   _ContributionTotalUser01;
        protected ExtCore_DescDecimal   _ContributionTotalUser02;
        protected ExtCore_DescDecimal   _ContributionTotalUser03;
        protected ExtCore_DescDecimal   _ContributionTotalUser04;
        protected ExtCore_DescDecimal    _DemoConversionRate;
        protected ExtCore_DescDecimal    _DemoConversionRate_CampaignManager;
        protected ExtCore_DescDecimal    _DemoConversionRate_NonProfitManager;
        protected ExtCore_DescDecimal    _DemoConversionRate_NonProfitMgr_Cpt;
        protected ExtCore_DescDecimal    _DemoConversionRate_NonProfitMgr_Oth;
        protected ExtCore_DescDecimal    _DemoConversionRate_NonProfitMgr_SA;
        protected ExtCore_DescDecimal    _DemoConversionRate_PacManager;
    	protected ExtCore_DescDecimal    _ExpenditureTotal;
        protected ExtCore_DescDecimal   _ExpenditureTotalUser01;
        protected ExtCore_DescDecimal   _ExpenditureTotalUser02;
        protected ExtCore_DescDecimal   _ExpenditureTotalUser03;
        protected ExtCore_DescDecimal   _ExpenditureTotalUser04;
        /// <summary>
        /// The New, Renew and ContributionTotal families each have CampaignMgr, NonProfitMgr, Other
        /// and PacMgr variants with consecutive ids. For example, Renew runs from 53450 to 53454
        /// and New from 53455 to 53459.
        /// </summary>
        protected ExtCore_DescDecimal    _NewContributionTotal;	// this is a derived attribute, but we like to keep it in this 
        protected ExtCore_DescDecimal    _NewContributionTotal_CampaignMgr;  // we need to use this, the property is accessible
        protected ExtCore_DescDecimal    _NewContributionTotal_NonProfitMgr;
        protected ExtCore_DescDecimal    _NewContributionTotal_Other;
        protected ExtCore_DescDecimal    _NewContributionTotal_PacMgr;
        protected ExtCore_DescDecimal    _PledgesDue;
        protected ExtCore_DescDecimal    _RenewContributionTotal;	// this is a derived attribute, but we like to keep it in this 
        protected ExtCore_DescDecimal    _RenewContributionTotal_CampaignMgr; // we need to use this, the property is accessible
        protected ExtCore_DescDecimal    _RenewContributionTotal_NonProfitMgr;
        protected ExtCore_DescDecimal    _RenewContributionTotal_Other;
        protected ExtCore_DescDecimal    _RenewContributionTotal_PacMgr;
        /// <summary>
        /// The balance has its own id, 50985, apart from the invoice total (50983) and payment
        /// total (50984). All three are stored as separate values.
        /// </summary>
        protected ExtCore_DescDecimal    _ServiceBalance;        // we will derive this as the difference between the invoice total and the payment total
        protected ExtCore_DescDecimal    _ServiceInvoiceTotal;
        protected ExtCore_DescDecimal    _ServicePaymentTotal;
        
        protected ExtCore_DescInteger      _ContributionCount;
    	protected ExtCore_DescInteger      _ContributorCount;
        /// <summary>
        /// The demo counts are split by role, and the ids do not follow the name order.
        /// Completed_NonProfitManager is 50005, CampaignManager is 50006, PacManager is 50007 and
        /// the overall total is 50008.
        /// </summary>
        protected ExtCore_DescInteger      _DemosCompleted;        // this is a derived attribute, but we like to keep it in this 
        protected ExtCore_DescInteger      _DemosCompleted_CampaignManager;
        protected ExtCore_DescInteger      _DemosCompleted_NonProfitManager;
        protected ExtCore_DescInteger      _DemosCompleted_NonProfitManager_Cpt;
        protected ExtCore_DescInteger      _DemosCompleted_NonProfitManager_Oth;
        protected ExtCore_DescInteger      _DemosCompleted_NonProfitManager_SA;
        protected ExtCore_DescInteger      _DemosCompleted_PacManager;
        protected ExtCore_DescInteger      _DemosConverted;        // this is a derived attribute, but we like to keep it in this 
        protected ExtCore_DescInteger      _DemosConverted_CampaignManager;
        protected ExtCore_DescInteger      _DemosConverted_NonProfitManager;
        protected ExtCore_DescInteger      _DemosConverted_NonProfitManager_Cpt;
        protected ExtCore_DescInteger      _DemosConverted_NonProfitManager_Oth;
        protected ExtCore_DescInteger      _DemosConverted_NonProfitManager_SA;
        protected ExtCore_DescInteger      _DemosConverted_PacManager;
        protected ExtCore_DescInteger      _DemosUndecided;        // this is a derived attribute, but we like to keep it in this 
        protected ExtCore_DescInteger      _DemosUndecided_CampaignManager;
        protected ExtCore_DescInteger      _DemosUndecided_NonProfitManager;
        protected ExtCore_DescInteger      _DemosUndecided_NonProfitManager_Cpt;
        protected ExtCore_DescInteger      _DemosUndecided_NonProfitManager_Oth;
        protected ExtCore_DescInteger      _DemosUndecided_NonProfitManager_SA;
        /// <summary>
        /// Capitalized PACManager here, unlike _DemosCompleted_PacManager. The constants copy this
        /// casing: _ID_DemosUndecided_PACManager.
        /// </summary>
        protected ExtCore_DescInteger      _DemosUndecided_PACManager;
        protected ExtCore_DescInteger      _LicenseeCount;	// this is a derived attribute, but we like to keep it in this 
        protected ExtCore_DescInteger      _LicenseeCount_CampaignManager;
        protected ExtCore_DescInteger      _LicenseeCount_NonProfitManager;
    	protected ExtCore_DescInteger      _LicenseeCount_PacManager;
        protected ExtCore_DescInteger      _NewContributorCount;
        protected ExtCore_DescInteger      _NewLicenseeCount;	// this is a derived attribute, but we like to keep it in this 
        protected ExtCore_DescInteger      _NewLicenseeCount_CampaignManager;
        protected ExtCore_DescInteger      _NewLicenseeCount_NonProfitManager;
    	protected ExtCore_DescInteger      _NewLicenseeCount_PacManager;
        protected ExtCore_DescInteger      _NonRenewalCount;       // this is a derived attribute, but we like to keep it in this 
        protected ExtCore_DescInteger      _NonRenewalCount_CampaignManager;
        protected ExtCore_DescInteger      _NonRenewalCount_NonProfitManager;
        protected ExtCore_DescInteger      _NonRenewalCount_PacManager;
        protected ExtCore_DescInteger      _PurchasedLeads_Capterra;
        protected ExtCore_DescInteger      _PurchasedLeads_SoftwareAdvice;
        /// <summary>
        /// The available count is 50996 and the purchased count is 50997. They sit next to the
        /// stored SMS counts 50998 to 51003.
        /// </summary>
        protected ExtCore_DescInteger      _SmsAvailable;              // number of sms messages available to send
        protected ExtCore_DescInteger      _SmsPurchased;
        protected ExtCore_DescInteger      _VotersCreated;	// this is a derived attribute, but we like to keep it in this
    	protected ExtCore_DescInteger      _VotersCreated_Consultant;
        protected ExtCore_DescInteger      _VotersCreated_PhoneCall;
        protected ExtCore_DescInteger      _VotersCreated_WebReqDemo_Ad_Bing;
        protected ExtCore_DescInteger      _VotersCreated_WebReqDemo_Ad_Capterr;
        protected ExtCore_DescInteger      _VotersCreated_WebReqDemo_Ad_Google;
        protected ExtCore_DescInteger      _VotersCreated_WebReqDemo_Campaign;
        protected ExtCore_DescInteger      _VotersCreated_WebReqDemo_ContactUs;
        protected ExtCore_DescInteger      _VotersCreated_WebReqDemo_Legacy;
        protected ExtCore_DescInteger      _VotersCreated_WebReqDemo_Lori;
        protected ExtCore_DescInteger      _VotersCreated_WebReqDemo_NonProfit;
        protected ExtCore_DescInteger      _VotersCreated_WebReqDemo_PAC;

        /// <summary>
        /// This group of five counters keeps its constants beside each field, not in the lists
        /// below. Their ids are 57602 to 57605, plus 57629 for petitions.
        /// </summary>
        protected ExtCore_DescInteger      _CanvassingCompleted;       //TargetedVoterCanvass (2/2021)
        public const int _ID_CanvassingCompleted = 57602;
        public const string _CL_CanvassingCompleted = "CL057602";
        
        protected ExtCore_DescInteger      _FavorablesIdentified;
        public const int _ID_FavorablesIdentified = 57603;
        public const string _CL_FavorablesIdentified = "CL057603";
        
        protected ExtCore_DescInteger      _LawnSignsInstalled;
        public const int _ID_LawnSignsInstalled = 57604;
        public const string _CL_LawnSignsInstalled = "CL057604";
        
        /// <summary>
        /// 57629 breaks the run 57602 to 57605. Ids 57606 to 57628 are not used by this class.
        /// </summary>
        protected ExtCore_DescInteger      _PetitionsSigned;
        public const int _ID_PetitionsSigned = 57629;
        public const string _CL_PetitionsSigned = "CL057629";
        
        protected ExtCore_DescInteger      _TargetContactCount;
        public const int _ID_TargetContactCount = 57605;
        public const string _CL_TargetContactCount = "CL057605";

        /// <summary>
        /// The derived ids are sorted by name, not by value. For example, ContributionCount is
        /// 50004 while ContributionTotal is 49951.
        /// </summary>
        public const int _ID_AverageContribution = 52841;
        public const int _ID_ContributionCount = 50004;
        public const int _ID_ContributionTotal = 49951;
        public const int _ID_ContributionTotal_CampaignManager = 50627;
        public const int _ID_ContributionTotal_NonProfitManager = 50628;
        public const int _ID_ContributionTotal_Other = 50630;
        public const int _ID_ContributionTotal_PacManager = 50629;
        public const int _ID_ContributionTotal_Reconcile = 50631;
        public const int _ID_ContributionTotalUser01 = 52691;
        public const int _ID_ContributionTotalUser02 = 52692;
        public const int _ID_ContributionTotalUser03 = 52693;
        public const int _ID_ContributionTotalUser04 = 52694;
        public const int _ID_ContributorCount = 52840;
        /// <summary>
        /// The conversion rates are decimals, while the matching completed and converted counts are
        /// integers. Each family has its own block of ids: 50020 to 50023, then 52590, 52594 and
        /// 52598.
        /// </summary>
        public const int _ID_DemoConversionRate = 50020;
        public const int _ID_DemoConversionRate_CampaignManager = 50021;
        public const int _ID_DemoConversionRate_NonProfitManager = 50022;
        public const int _ID_DemoConversionRate_NonProfitMgr_Cpt = 52594;
        public const int _ID_DemoConversionRate_NonProfitMgr_Oth = 52598;
        public const int _ID_DemoConversionRate_NonProfitMgr_SA = 52590;
        public const int _ID_DemoConversionRate_PacManager = 50023;
        public const int _ID_DemosCompleted = 50008;
        public const int _ID_DemosCompleted_CampaignManager = 50006;
        public const int _ID_DemosCompleted_NonProfitManager = 50005;
        public const int _ID_DemosCompleted_NonProfitManager_Cpt = 52595;
        public const int _ID_DemosCompleted_NonProfitManager_Oth = 52599;
        public const int _ID_DemosCompleted_NonProfitManager_SA = 52591;
        public const int _ID_DemosCompleted_PacManager = 50007;
        public const int _ID_DemosConverted = 50012;
        public const int _ID_DemosConverted_CampaignManager = 50013;
        public const int _ID_DemosConverted_NonProfitManager = 50014;
        public const int _ID_DemosConverted_NonProfitManager_Cpt = 52597;
        public const int _ID_DemosConverted_NonProfitManager_Oth = 52601;
        public const int _ID_DemosConverted_NonProfitManager_SA = 52592;
        public const int _ID_DemosConverted_PacManager = 50015;
        public const int _ID_DemosUndecided = 52611;
        public const int _ID_DemosUndecided_CampaignManager = 52612;
        public const int _ID_DemosUndecided_NonProfitManager = 52610;
        public const int _ID_DemosUndecided_NonProfitManager_Cpt = 52596;
        public const int _ID_DemosUndecided_NonProfitManager_Oth = 52600;
        public const int _ID_DemosUndecided_NonProfitManager_SA = 52593;
        public const int _ID_DemosUndecided_PACManager = 52613;
        public const int _ID_ExpenditureTotal = 52681;
        public const int _ID_ExpenditureTotalUser01 = 52695;
        public const int _ID_ExpenditureTotalUser02 = 52696;
        public const int _ID_ExpenditureTotalUser03 = 52697;
        public const int _ID_ExpenditureTotalUser04 = 52698;
        /// <summary>
        /// This is the only derived date. It is stored under 53125.
        /// </summary>
        public const int _ID_FirstCycleStartDate = 53125;
        public const int _ID_LicenseeCount = 52845;
        public const int _ID_LicenseeCount_CampaignManager = 52846;
        public const int _ID_LicenseeCount_NonProfitManager = 52847;
        public const int _ID_LicenseeCount_PacManager = 52848;
        public const int _ID_NewContributionTotal = 53455;
        public const int _ID_NewContributionTotal_CampaignMgr = 53456;
        public const int _ID_NewContributionTotal_NonProfitMgr = 53457;
        public const int _ID_NewContributionTotal_Other = 53458;
        public const int _ID_NewContributionTotal_PacMgr = 53459;
        public const int _ID_NewContributorCount = 52831;
        public const int _ID_NewLicenseeCount = 50026;
        public const int _ID_NewLicenseeCount_CampaignManager = 50027;
        public const int _ID_NewLicenseeCount_NonProfitManager = 50028;
        public const int _ID_NewLicenseeCount_PacManager = 50029;
        public const int _ID_NonRenewalCount = 52849;
        public const int _ID_NonRenewalCount_CampaignManager = 52850;
        public const int _ID_NonRenewalCount_NonProfitManager = 52851;
        public const int _ID_NonRenewalCount_PacManager = 52852;
        public const int _ID_PledgesDue = 52838;
        public const int _ID_PurchasedLeads_Capterra = 50043;
        public const int _ID_PurchasedLeads_SoftwareAdvice = 50044;
        public const int _ID_RenewContributionTotal = 53450;
        public const int _ID_RenewContributionTotal_CampaignMgr = 53451;
        public const int _ID_RenewContributionTotal_NonProfitMgr = 53452;
        public const int _ID_RenewContributionTotal_Other = 53453;
        public const int _ID_RenewContributionTotal_PacMgr = 53454;
        public const int _ID_ServiceBalance = 50985;
        public const int _ID_ServiceInvoiceTotal = 50983;
        public const int _ID_ServicePaymentTotal = 50984;
        public const int _ID_SmsAvailable = 50996;
        public const int _ID_SmsPurchased = 50997;
        public const int _ID_SmsStoreActive = 51017;
        public const int _ID_TwilioAccountDefined = 50688;
        /// <summary>
        /// The VotersCreated sources are not numbered in declaration order. The base total is
        /// 50030, the web-request forms are 50031 to 50036, and later sources were added at 50922,
        /// 50962, 50963, 51231 and 51232.
        /// </summary>
        public const int _ID_VotersCreated = 50030;
        public const int _ID_VotersCreated_Consultant = 50962;
        public const int _ID_VotersCreated_PhoneCall = 50963;
        public const int _ID_VotersCreated_WebReqDemo_Ad_Bing = 51231;
        public const int _ID_VotersCreated_WebReqDemo_Ad_Capterr = 51232;
        public const int _ID_VotersCreated_WebReqDemo_Ad_Google = 50922;
        public const int _ID_VotersCreated_WebReqDemo_Campaign = 50036;
        public const int _ID_VotersCreated_WebReqDemo_ContactUs = 50031;
        public const int _ID_VotersCreated_WebReqDemo_Legacy = 50032;
        public const int _ID_VotersCreated_WebReqDemo_Lori = 50033;
        public const int _ID_VotersCreated_WebReqDemo_NonProfit = 50034;
        public const int _ID_VotersCreated_WebReqDemo_PAC = 50035;
        /// <summary>
        /// The derived labels use the same padding rule as the stored ones. For example, 49951
        /// becomes "CL049951", and a five-digit id gains exactly one leading zero.
        /// </summary>
        public const string _CL_AverageContribution = "CL052841";
        public const string _CL_ContributionCount = "CL050004";
        public const string _CL_ContributionTotal = "CL049951";
        public const string _CL_ContributionTotal_CampaignManager = "CL050627";
        public const string _CL_ContributionTotal_NonProfitManager = "CL050628";
        public const string _CL_ContributionTotal_Other = "CL050630";
        public const string _CL_ContributionTotal_PacManager = "CL050629";
        public const string _CL_ContributionTotal_Reconcile = "CL050631";
        public const string _CL_ContributionTotalUser01 = "CL052691";
        public const string _CL_ContributionTotalUser02 = "CL052692";
        public const string _CL_ContributionTotalUser03 = "CL052693";
        public const string _CL_ContributionTotalUser04 = "CL052694";
        public const string _CL_ContributorCount = "CL052840";
        public const string _CL_DemoConversionRate = "CL050020";
        public const string _CL_DemoConversionRate_CampaignManager = "CL050021";
        public const string _CL_DemoConversionRate_NonProfitManager = "CL050022";
        public const string _CL_DemoConversionRate_NonProfitMgr_Cpt = "CL052594";
        public const string _CL_DemoConversionRate_NonProfitMgr_Oth = "CL052598";
        public const string _CL_DemoConversionRate_NonProfitMgr_SA = "CL052590";
        public const string _CL_DemoConversionRate_PacManager = "CL050023";
        public const string _CL_DemosCompleted = "CL050008";
        public const string _CL_DemosCompleted_CampaignManager = "CL050006";
        public const string _CL_DemosCompleted_NonProfitManager = "CL050005";
        public const string _CL_DemosCompleted_NonProfitManager_Cpt = "CL052595";
        public const string _CL_DemosCompleted_NonProfitManager_Oth = "CL052599";
        public const string _CL_DemosCompleted_NonProfitManager_SA = "CL052591";
        public const string _CL_DemosCompleted_PacManager = "CL050007";
        public const string _CL_DemosConverted = "CL050012";
        public const string _CL_DemosConverted_CampaignManager = "CL050013";
        public const string _CL_DemosConverted_NonProfitManager = "CL050014";
        public const string _CL_DemosConverted_NonProfitManager_Cpt = "CL052597";
        public const string _CL_DemosConverted_NonProfitManager_Oth = "CL052601";
        public const string _CL_DemosConverted_NonProfitManager_SA = "CL052592";
        public const string _CL_DemosConverted_PacManager = "CL050015";
        public const string _CL_DemosUndecided = "CL052611";
        public const string _CL_DemosUndecided_CampaignManager = "CL052612";
        public const string _CL_DemosUndecided_NonProfitManager = "CL052610";
        public const string _CL_DemosUndecided_NonProfitManager_Cpt = "CL052596";
        public const string _CL_DemosUndecided_NonProfitManager_Oth = "CL052600";
        public const string _CL_DemosUndecided_NonProfitManager_SA = "CL052593";
        public const string _CL_DemosUndecided_PACManager = "CL052613";
        public const string _CL_ExpenditureTotal = "CL052681";
        public const string _CL_ExpenditureTotalUser01 = "CL052695";
        public const string _CL_ExpenditureTotalUser02 = "CL052696";
        public const string _CL_ExpenditureTotalUser03 = "CL052697";
        public const string _CL_ExpenditureTotalUser04 = "CL052698";
        public const string _CL_FirstCycleStartDate = "CL053125";
        public const string _CL_LicenseeCount = "CL052845";
        public const string _CL_LicenseeCount_CampaignManager = "CL052846";
        public const string _CL_LicenseeCount_NonProfitManager = "CL052847";
        public const string _CL_LicenseeCount_PacManager = "CL052848";
        public const string _CL_NewContributionTotal = "CL053455";
        public const string _CL_NewContributionTotal_CampaignMgr = "CL053456";
        public const string _CL_NewContributionTotal_NonProfitMgr = "CL053457";
        public const string _CL_NewContributionTotal_Other = "CL053458";
        public const string _CL_NewContributionTotal_PacMgr = "CL053459";
        public const string _CL_NewContributorCount = "CL052831";
        public const string _CL_NewLicenseeCount = "CL050026";
        public const string _CL_NewLicenseeCount_CampaignManager = "CL050027";
        public const string _CL_NewLicenseeCount_NonProfitManager = "CL050028";
        public const string _CL_NewLicenseeCount_PacManager = "CL050029";
        public const string _CL_NonRenewalCount = "CL052849";
        public const string _CL_NonRenewalCount_CampaignManager = "CL052850";
        public const string _CL_NonRenewalCount_NonProfitManager = "CL052851";
        public const string _CL_NonRenewalCount_PacManager = "CL052852";
        public const string _CL_PledgesDue = "CL052838";
        public const string _CL_PurchasedLeads_Capterra = "CL050043";
        public const string _CL_PurchasedLeads_SoftwareAdvice = "CL050044";
        public const string _CL_RenewContributionTotal = "CL053450";
        public const string _CL_RenewContributionTotal_CampaignMgr = "CL053451";
        public const string _CL_RenewContributionTotal_NonProfitMgr = "CL053452";
        public const string _CL_RenewContributionTotal_Other = "CL053453";
        public const string _CL_RenewContributionTotal_PacMgr = "CL053454";
        public const string _CL_ServiceBalance = "CL050985";
        public const string _CL_ServiceInvoiceTotal = "CL050983";
        public const string _CL_ServicePaymentTotal = "CL050984";
        public const string _CL_SmsAvailable = "CL050996";
        public const string _CL_SmsPurchased = "CL050997";
        public const string _CL_SmsStoreActive = "CL051017";
        public const string _CL_TwilioAccountDefined = "CL050688";
        public const string _CL_VotersCreated = "CL050030";
        public const string _CL_VotersCreated_Consultant = "CL050962";
        public const string _CL_VotersCreated_PhoneCall = "CL050963";
        public const string _CL_VotersCreated_WebReqDemo_Ad_Bing = "CL051231";
        public const string _CL_VotersCreated_WebReqDemo_Ad_Capterr = "CL051232";
        /// <summary>
        /// 50922 pads to "CL050922", which agrees with _ID_VotersCreated_WebReqDemo_Ad_Google.
        /// </summary>
        public const string _CL_VotersCreated_WebReqDemo_Ad_Google = "CL050922";
        public const string _CL_VotersCreated_WebReqDemo_Campaign = "CL050036";
        public const string _CL_VotersCreated_WebReqDemo_ContactUs = "CL050031";
        public const string _CL_VotersCreated_WebReqDemo_Legacy = "CL050032";
        public const string _CL_VotersCreated_WebReqDemo_Lori = "CL050033";
        public const string _CL_VotersCreated_WebReqDemo_NonProfit = "CL050034";
        public const string _CL_VotersCreated_WebReqDemo_PAC = "CL050035";
        #endregion

    }
    #endregion
}
