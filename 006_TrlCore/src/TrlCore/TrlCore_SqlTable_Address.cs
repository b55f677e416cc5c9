using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using System.Reflection;
using System.Text;

using ExtCore;

namespace TrlCore
{
    /// <summary>
    /// Table object for addresses: an instance holds the current row in descriptor objects, and
    /// most instance helpers read or write those descriptors' Text or Data. Many of the conform,
    /// parse and formatting helpers are static, take plain strings and can be used without a row.
    /// </summary>
    [AutoUpdate]
    [SqlTable]
    [SqlTableRetiredColumns]
    [SqlTableStoredColumns]
    [SqlTableVirtualColumns]
    public class TrlCore_SqlTable_Address : TrlCore_SqlTable
    {
        /// <summary>
        /// One static-data object is shared by every instance of this table class, so anything
        /// cached in it is common to all address objects.
        /// </summary>
        static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        new public TrlCore_Context     context { get { return (TrlCore_Context)base.context; } }

        /// <summary>
        /// Sealed so a subclass cannot substitute its own static data; always hands back the single
        /// shared instance above.
        /// </summary>
        public override sealed ExtCore_SqlTableStaticData StaticData      { get { return _StaticData; } }

        /// <summary>
        /// Join targets: each stays null until its Join or JoinOuter method runs, and a non-null
        /// value makes a second call to that method throw "redundant join request".
        /// </summary>
        public TrlCore_SqlTable_AddressType         sqladdresstype;
        public TrlCore_SqlTable_Nation              sqlnation;
        public TrlCore_SqlTable_Precinct            sqlprecinct;

        /// <summary>
        /// Retired geocode columns keep their ids and column names in descriptor attributes; unlike
        /// the retired user fields below, these fields and their constants are public.
        /// </summary>
        [RetiredColumnDescriptor(51213, "CL051213")]    public ExtCore_DescString GeoCodeSource_retired;
        [RetiredColumnDescriptor(51214, "CL051214")]    public ExtCore_DescString GeoCodeReturnCode_retired;
        [RetiredColumnDescriptor(51252, "CL051252")]    public ExtCore_DescString GeoCodeXMLReturned_retired;
        public const string _CL_GeoCodeReturnCode_retired = "CL051214";
        public const string _CL_GeoCodeSource_retired = "CL051213";
        public const string _CL_GeoCodeXMLReturned_retired = "CL051252";
        public const int _ID_GeoCodeReturnCode_retired = 51214;
        public const int _ID_GeoCodeSource_retired = 51213;
        public const int _ID_GeoCodeXMLReturned_retired = 51252;

        /// <summary>
        /// Fifty retired user columns, User11 through User60, with consecutive ids 48504 to 48553;
        /// they are private and readonly with no assignment in this class, and only User01 to
        /// User10 remain live columns.
        /// </summary>
        [RetiredColumnDescriptor(48504, "CL048504")]    readonly ExtCore_DescString User11;
        [RetiredColumnDescriptor(48505, "CL048505")]    readonly ExtCore_DescString User12;
        [RetiredColumnDescriptor(48506, "CL048506")]    readonly ExtCore_DescString User13;
        [RetiredColumnDescriptor(48507, "CL048507")]    readonly ExtCore_DescString User14;
        [RetiredColumnDescriptor(48508, "CL048508")]    readonly ExtCore_DescString User15;
        [RetiredColumnDescriptor(48509, "CL048509")]    readonly ExtCore_DescString User16;
        [RetiredColumnDescriptor(48510, "CL048510")]    readonly ExtCore_DescString User17;
        [RetiredColumnDescriptor(48511, "CL048511")]    readonly ExtCore_DescString User18;
        [RetiredColumnDescriptor(48512, "CL048512")]    readonly ExtCore_DescString User19;
        [RetiredColumnDescriptor(48513, "CL048513")]    readonly ExtCore_DescString User20;
        [RetiredColumnDescriptor(48514, "CL048514")]    readonly ExtCore_DescString User21;
        [RetiredColumnDescriptor(48515, "CL048515")]    readonly ExtCore_DescString User22;
        [RetiredColumnDescriptor(48516, "CL048516")]    readonly ExtCore_DescString User23;
        [RetiredColumnDescriptor(48517, "CL048517")]    readonly ExtCore_DescString User24;
        [RetiredColumnDescriptor(48518, "CL048518")]    readonly ExtCore_DescString User25;
        [RetiredColumnDescriptor(48519, "CL048519")]    readonly ExtCore_DescString User26;
        [RetiredColumnDescriptor(48520, "CL048520")]    readonly ExtCore_DescString User27;
        [RetiredColumnDescriptor(48521, "CL048521")]    readonly ExtCore_DescString User28;
        [RetiredColumnDescriptor(48522, "CL048522")]    readonly ExtCore_DescString User29;
        [RetiredColumnDescriptor(48523, "CL048523")]    readonly ExtCore_DescString User30;
        [RetiredColumnDescriptor(48524, "CL048524")]    readonly ExtCore_DescString User31;
        [RetiredColumnDescriptor(48525, "CL048525")]    readonly ExtCore_DescString User32;
        [RetiredColumnDescriptor(48526, "CL048526")]    readonly ExtCore_DescString User33;
        [RetiredColumnDescriptor(48527, "CL048527")]    readonly ExtCore_DescString User34;
        [RetiredColumnDescriptor(48528, "CL048528")]    readonly ExtCore_DescString User35;
        [RetiredColumnDescriptor(48529, "CL048529")]    readonly ExtCore_DescString User36;
        [RetiredColumnDescriptor(48530, "CL048530")]    readonly ExtCore_DescString User37;
        [RetiredColumnDescriptor(48531, "CL048531")]    readonly ExtCore_DescString User38;
        [RetiredColumnDescriptor(48532, "CL048532")]    readonly ExtCore_DescString User39;
        [RetiredColumnDescriptor(48533, "CL048533")]    readonly ExtCore_DescString User40;
        [RetiredColumnDescriptor(48534, "CL048534")]    readonly ExtCore_DescString User41;
        [RetiredColumnDescriptor(48535, "CL048535")]    readonly ExtCore_DescString User42;
        [RetiredColumnDescriptor(48536, "CL048536")]    readonly ExtCore_DescString User43;
        [RetiredColumnDescriptor(48537, "CL048537")]    readonly ExtCore_DescString User44;
        [RetiredColumnDescriptor(48538, "CL048538")]    readonly ExtCore_DescString User45;
        [RetiredColumnDescriptor(48539, "CL048539")]    readonly ExtCore_DescString User46;
        [RetiredColumnDescriptor(48540, "CL048540")]    readonly ExtCore_DescString User47;
        [RetiredColumnDescriptor(48541, "CL048541")]    readonly ExtCore_DescString User48;
        [RetiredColumnDescriptor(48542, "CL048542")]    readonly ExtCore_DescString User49;
        [RetiredColumnDescriptor(48543, "CL048543")]    readonly ExtCore_DescString User50;
        [RetiredColumnDescriptor(48544, "CL048544")]    readonly ExtCore_DescString User51;
        [RetiredColumnDescriptor(48545, "CL048545")]    readonly ExtCore_DescString User52;
        [RetiredColumnDescriptor(48546, "CL048546")]    readonly ExtCore_DescString User53;
        [RetiredColumnDescriptor(48547, "CL048547")]    readonly ExtCore_DescString User54;
        [RetiredColumnDescriptor(48548, "CL048548")]    readonly ExtCore_DescString User55;
        [RetiredColumnDescriptor(48549, "CL048549")]    readonly ExtCore_DescString User56;
        [RetiredColumnDescriptor(48550, "CL048550")]    readonly ExtCore_DescString User57;
        [RetiredColumnDescriptor(48551, "CL048551")]    readonly ExtCore_DescString User58;
        [RetiredColumnDescriptor(48552, "CL048552")]    readonly ExtCore_DescString User59;
        [RetiredColumnDescriptor(48553, "CL048553")]    readonly ExtCore_DescString User60;
        /// <summary>
        /// Column names of the retired user fields; each is "CL" followed by the id below padded to
        /// six digits, e.g. 48504 gives CL048504.
        /// </summary>
        const string _CL_User11 = "CL048504";
        const string _CL_User12 = "CL048505";
        const string _CL_User13 = "CL048506";
        const string _CL_User14 = "CL048507";
        const string _CL_User15 = "CL048508";
        const string _CL_User16 = "CL048509";
        const string _CL_User17 = "CL048510";
        const string _CL_User18 = "CL048511";
        const string _CL_User19 = "CL048512";
        const string _CL_User20 = "CL048513";
        const string _CL_User21 = "CL048514";
        const string _CL_User22 = "CL048515";
        const string _CL_User23 = "CL048516";
        const string _CL_User24 = "CL048517";
        const string _CL_User25 = "CL048518";
        const string _CL_User26 = "CL048519";
        const string _CL_User27 = "CL048520";
        const string _CL_User28 = "CL048521";
        const string _CL_User29 = "CL048522";
        const string _CL_User30 = "CL048523";
        const string _CL_User31 = "CL048524";
        const string _CL_User32 = "CL048525";
        const string _CL_User33 = "CL048526";
        const string _CL_User34 = "CL048527";
        const string _CL_User35 = "CL048528";
        const string _CL_User36 = "CL048529";
        const string _CL_User37 = "CL048530";
        const string _CL_User38 = "CL048531";
        const string _CL_User39 = "CL048532";
        const string _CL_User40 = "CL048533";
        const string _CL_User41 = "CL048534";
        const string _CL_User42 = "CL048535";
        const string _CL_User43 = "CL048536";
        const string _CL_User44 = "CL048537";
        const string _CL_User45 = "CL048538";
        const string _CL_User46 = "CL048539";
        const string _CL_User47 = "CL048540";
        const string _CL_User48 = "CL048541";
        const string _CL_User49 = "CL048542";
        const string _CL_User50 = "CL048543";
        const string _CL_User51 = "CL048544";
        const string _CL_User52 = "CL048545";
        const string _CL_User53 = "CL048546";
        const string _CL_User54 = "CL048547";
        const string _CL_User55 = "CL048548";
        const string _CL_User56 = "CL048549";
        const string _CL_User57 = "CL048550";
        const string _CL_User58 = "CL048551";
        const string _CL_User59 = "CL048552";
        const string _CL_User60 = "CL048553";
        /// <summary>
        /// Numeric ids of the retired user fields, one per field, equal to the ids in the
        /// attributes above.
        /// </summary>
        const int _ID_User11 = 48504;
        const int _ID_User12 = 48505;
        const int _ID_User13 = 48506;
        const int _ID_User14 = 48507;
        const int _ID_User15 = 48508;
        const int _ID_User16 = 48509;
        const int _ID_User17 = 48510;
        const int _ID_User18 = 48511;
        const int _ID_User19 = 48512;
        const int _ID_User20 = 48513;
        const int _ID_User21 = 48514;
        const int _ID_User22 = 48515;
        const int _ID_User23 = 48516;
        const int _ID_User24 = 48517;
        const int _ID_User25 = 48518;
        const int _ID_User26 = 48519;
        const int _ID_User27 = 48520;
        const int _ID_User28 = 48521;
        const int _ID_User29 = 48522;
        const int _ID_User30 = 48523;
        const int _ID_User31 = 48524;
        const int _ID_User32 = 48525;
        const int _ID_User33 = 48526;
        const int _ID_User34 = 48527;
        const int _ID_User35 = 48528;
        const int _ID_User36 = 48529;
        const int _ID_User37 = 48530;
        const int _ID_User38 = 48531;
        const int _ID_User39 = 48532;
        const int _ID_User40 = 48533;
        const int _ID_User41 = 48534;
        const int _ID_User42 = 48535;
        const int _ID_User43 = 48536;
        const int _ID_User44 = 48537;
        const int _ID_User45 = 48538;
        const int _ID_User46 = 48539;
        const int _ID_User47 = 48540;
        const int _ID_User48 = 48541;
        const int _ID_User49 = 48542;
        const int _ID_User50 = 48543;
        const int _ID_User51 = 48544;
        const int _ID_User52 = 48545;
        const int _ID_User53 = 48546;
        const int _ID_User54 = 48547;
        const int _ID_User55 = 48548;
        const int _ID_User56 = 48549;
        const int _ID_User57 = 48550;
        const int _ID_User58 = 48551;
        const int _ID_User59 = 48552;
        const int _ID_User60 = 48553;

        /// <summary>
        /// Public numeric ids of the stored columns, listed alphabetically; each descriptor getter
        /// below passes its id together with a column-name literal.
        /// </summary>
        public const int _ID_AddressId = 44699;
        public const int _ID_AddressTypeId = 44750;
        public const int _ID_BypassAddressConform = 44762;
        public const int _ID_CD = 44705;
        public const int _ID_City = 44700;
        public const int _ID_CityCouncilDistrict = 44710;
        public const int _ID_COA = 8414;
        public const int _ID_Commissioner_PoliceJuryDistrict = 44711;
        public const int _ID_County = 44712;
        public const int _ID_CountyCode = 44713;
        public const int _ID_CreateDate = 45586;
        public const int _ID_DateJurisdictionDataRefreshed = 48988;
        public const int _ID_DSF = 8412;
        public const int _ID_FIPS = 8411;
        public const int _ID_GeoCodeDate = 51212;
        public const int _ID_GeoCodeSourceId = 53755;
        public const int _ID_Geography = 53472;
        public const int _ID_HospitalDistrict = 44715;
        public const int _ID_ImportReferenceKey1 = 8974;
        public const int _ID_ImportReferenceKey2 = 8973;
        public const int _ID_Judicial_AppealsCourtDistrict = 44716;
        public const int _ID_Judicial_DistrictCourtDistrict = 44717;
        public const int _ID_Judicial_JusticeofPeaceDistrict = 44718;
        public const int _ID_Judicial_SupremeCourtDistrict = 44719;
        public const int _ID_Latitude = 45584;
        public const int _ID_LD = 44720;
        public const int _ID_Longitude = 45585;
        public const int _ID_LOO = 8415;
        public const int _ID_LOT = 8408;
        public const int _ID_MailCarrierRoute = 44721;
        public const int _ID_MailDeliveryPoint = 44723;
        public const int _ID_MasterAddressLatLonId = 53824;
        public const int _ID_McdName = 8441;
        public const int _ID_MultiUnitBuildingAddress = 53038;
        public const int _ID_NationCode = 44702;
        public const int _ID_ParkDistrict = 44729;
        public const int _ID_PrecinctCode = 44730;
        public const int _ID_PrecinctId = 52374;
        public const int _ID_PrecinctName = 44731;
        public const int _ID_PublicServiceComm = 8410;
        public const int _ID_SchoolDistrict = 44732;
        public const int _ID_SchoolSub_BoardDistrict = 44733;
        public const int _ID_SD = 44734;
        public const int _ID_SoilWaterDistrict = 44735;
        public const int _ID_State = 44706;
        public const int _ID_StateBoard_BESE = 8409;
        public const int _ID_StateMcdCode = 8387;
        public const int _ID_Street = 44707;
        public const int _ID_Street2 = 44708;
        public const int _ID_Street3 = 44701;
        public const int _ID_StreetFraction = 44736;
        public const int _ID_StreetName = 44737;
        public const int _ID_StreetNumber = 44738;
        public const int _ID_UpdateDate = 45587;
        public const int _ID_User01 = 44714;
        public const int _ID_User02 = 44722;
        public const int _ID_User03 = 44724;
        public const int _ID_User04 = 44725;
        public const int _ID_User05 = 44726;
        public const int _ID_User06 = 44727;
        public const int _ID_User07 = 44763;
        public const int _ID_User08 = 44764;
        public const int _ID_User09 = 44765;
        public const int _ID_User10 = 44766;
        public const int _ID_ValidAddress = 8413;
        public const int _ID_VoterWardCode = 44740;
        public const int _ID_ZipCode = 44709;
        public const int _ID_ZipCode5 = 44739;
        /// <summary>
        /// Column names of the stored columns: each is "CL" plus the six-digit zero-padded id from
        /// the list above, e.g. 8414 gives CL008414. The getters repeat the literal instead of
        /// using these constants, so renumbering a column means changing both places.
        /// </summary>
        public const string _CL_AddressId = "CL044699";
        public const string _CL_AddressTypeId = "CL044750";
        public const string _CL_BypassAddressConform = "CL044762";
        public const string _CL_CD = "CL044705";
        public const string _CL_City = "CL044700";
        public const string _CL_CityCouncilDistrict = "CL044710";
        public const string _CL_COA = "CL008414";
        public const string _CL_Commissioner_PoliceJuryDistrict = "CL044711";
        public const string _CL_County = "CL044712";
        public const string _CL_CountyCode = "CL044713";
        public const string _CL_CreateDate = "CL045586";
        public const string _CL_DateJurisdictionDataRefreshed = "CL048988";
        public const string _CL_DSF = "CL008412";
        public const string _CL_FIPS = "CL008411";
        public const string _CL_GeoCodeDate = "CL051212";
        public const string _CL_GeoCodeSourceId = "CL053755";
        public const string _CL_Geography = "CL053472";
        public const string _CL_HospitalDistrict = "CL044715";
        public const string _CL_ImportReferenceKey1 = "CL008974";
        public const string _CL_ImportReferenceKey2 = "CL008973";
        public const string _CL_Judicial_AppealsCourtDistrict = "CL044716";
        public const string _CL_Judicial_DistrictCourtDistrict = "CL044717";
        public const string _CL_Judicial_JusticeofPeaceDistrict = "CL044718";
        public const string _CL_Judicial_SupremeCourtDistrict = "CL044719";
        public const string _CL_Latitude = "CL045584";
        public const string _CL_LD = "CL044720";
        public const string _CL_Longitude = "CL045585";
        public const string _CL_LOO = "CL008415";
        public const string _CL_LOT = "CL008408";
        public const string _CL_MailCarrierRoute = "CL044721";
        public const string _CL_MailDeliveryPoint = "CL044723";
        public const string _CL_MasterAddressLatLonId = "CL053824";
        public const string _CL_McdName = "CL008441";
        public const string _CL_MultiUnitBuildingAddress = "CL053038";
        public const string _CL_NationCode = "CL044702";
        public const string _CL_ParkDistrict = "CL044729";
        public const string _CL_PrecinctCode = "CL044730";
        public const string _CL_PrecinctId = "CL052374";
        public const string _CL_PrecinctName = "CL044731";
        public const string _CL_PublicServiceComm = "CL008410";
        public const string _CL_SchoolDistrict = "CL044732";
        public const string _CL_SchoolSub_BoardDistrict = "CL044733";
        public const string _CL_SD = "CL044734";
        public const string _CL_SoilWaterDistrict = "CL044735";
        public const string _CL_State = "CL044706";
        public const string _CL_StateBoard_BESE = "CL008409";
        public const string _CL_StateMcdCode = "CL008387";
        public const string _CL_Street = "CL044707";
        public const string _CL_Street2 = "CL044708";
        public const string _CL_Street3 = "CL044701";
        public const string _CL_StreetFraction = "CL044736";
        public const string _CL_StreetName = "CL044737";
        public const string _CL_StreetNumber = "CL044738";
        public const string _CL_UpdateDate = "CL045587";
        public const string _CL_User01 = "CL044714";
        public const string _CL_User02 = "CL044722";
        public const string _CL_User03 = "CL044724";
        public const string _CL_User04 = "CL044725";
        public const string _CL_User05 = "CL044726";
        public const string _CL_User06 = "CL044727";
        public const string _CL_User07 = "CL044763";
        public const string _CL_User08 = "CL044764";
        public const string _CL_User09 = "CL044765";
        public const string _CL_User10 = "CL044766";
        public const string _CL_ValidAddress = "CL008413";
        public const string _CL_VoterWardCode = "CL044740";
        public const string _CL_ZipCode = "CL044709";
        public const string _CL_ZipCode5 = "CL044739";

        // 
        // TB044697 V5.9.5337.36093 Address
        // 
        #region Property Definitions
        protected ExtCore_DescBool      _BypassAddressConform;
        /// <summary>
        /// Every descriptor property uses the same lazy pattern: the backing field is null until
        /// the first read, the getter then creates the descriptor with its id, column name and
        /// property name, applies any extra settings once, and returns the cached object on each
        /// later read.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescBool         BypassAddressConform    { get { if (_BypassAddressConform == null) _BypassAddressConform = CreateDescBool (_ID_BypassAddressConform, "CL044762", "BypassAddressConform", true); return _BypassAddressConform; } }
        protected ExtCore_DescBool      _MultiUnitBuildingAddress;
        [ColumnDescriptor]
        public ExtCore_DescBool         MultiUnitBuildingAddress { get { if (_MultiUnitBuildingAddress == null) _MultiUnitBuildingAddress = CreateDescBool (_ID_MultiUnitBuildingAddress, "CL053038", "MultiUnitBuildingAddress", true); return _MultiUnitBuildingAddress; } }
        protected ExtCore_DescBool      _ValidAddress;
        [ColumnDescriptor]
        public ExtCore_DescBool         ValidAddress    { get { if (_ValidAddress == null) _ValidAddress = CreateDescBool (_ID_ValidAddress, "CL008413", "ValidAddress", true); return _ValidAddress; } }
        protected ExtCore_DescDateTime  _CreateDate;
        [ColumnDescriptor]
        public ExtCore_DescDateTime     CreateDate              { get { if (_CreateDate == null) _CreateDate = CreateDescDateTime (_ID_CreateDate, "CL045586", "CreateDate"); return _CreateDate; } }
        protected ExtCore_DescDateTime  _DateJurisdictionDataRefreshed;
        [ColumnDescriptor]
        public ExtCore_DescDateTime     DateJurisdictionDataRefreshed { get { if (_DateJurisdictionDataRefreshed == null) _DateJurisdictionDataRefreshed = CreateDescDateTime (_ID_DateJurisdictionDataRefreshed, "CL048988", "DateJurisdictionDataRefreshed"); return _DateJurisdictionDataRefreshed; } }
        protected ExtCore_DescDateTime  _GeoCodeDate;
        /// <summary>
        /// GeoCodeDate is the only date column flagged LargeDateTime; the flag is set right after
        /// creation, before the descriptor is returned for the first time.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescDateTime     GeoCodeDate             { get { if (_GeoCodeDate == null) { _GeoCodeDate = CreateDescDateTime (_ID_GeoCodeDate, "CL051212", "GeoCodeDate");  _GeoCodeDate.LargeDateTime = true; } return _GeoCodeDate; } }
        protected ExtCore_DescDateTime  _UpdateDate;
        [ColumnDescriptor]
        public ExtCore_DescDateTime     UpdateDate              { get { if (_UpdateDate == null) _UpdateDate = CreateDescDateTime (_ID_UpdateDate, "CL045587", "UpdateDate"); return _UpdateDate; } }
        protected ExtCore_DescDecimal   _Latitude;
        /// <summary>
        /// Latitude and Longitude are decimals marked UpdateWhenFound, so the generated procedure
        /// declares decimal or float variables for them and may refresh them on an existing
        /// matching row.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescDecimal      Latitude                { get { if (_Latitude == null) {  _Latitude = CreateDescDecimal (_ID_Latitude, "CL045584", "Latitude", 8, true); _Latitude.UpdateWhenFound = true;} return _Latitude; } }
        protected ExtCore_DescDecimal   _Longitude;
        [ColumnDescriptor]
        public ExtCore_DescDecimal      Longitude               { get { if (_Longitude == null) {  _Longitude = CreateDescDecimal (_ID_Longitude, "CL045585", "Longitude", 8, true); _Longitude.UpdateWhenFound = true;} return _Longitude; } }
        protected ExtCore_DescGeography _Geography;
        /// <summary>
        /// Geography is flagged to be skipped when all columns are selected, so a select-all leaves
        /// it out.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescGeography    Geography                { get { if (_Geography == null) { _Geography = CreateDescGeography (_ID_Geography, "CL053472", "Geography"); _Geography.SkipWhenSelectingAll = true; } return _Geography; } }
        protected ExtCore_DescInteger   _AddressId;
        /// <summary>
        /// AddressId is the identity key: the generated procedure fills it from SCOPE_IDENTITY
        /// after an insert, GetDescription prints it, and GetUseCount reads by it.
        /// </summary>
        [IdentityKey()]
        [ColumnDescriptor]
        public ExtCore_DescInteger      AddressId               { get { if (_AddressId == null) _AddressId = CreateDescInteger_Identity (_ID_AddressId, "CL044699", "AddressId"); return _AddressId; } }
        protected ExtCore_DescInteger   _AddressTypeId;
        [ColumnDescriptor]
        public ExtCore_DescInteger      AddressTypeId           { get { if (_AddressTypeId == null) _AddressTypeId = CreateDescInteger (_ID_AddressTypeId, "CL044750", "AddressTypeId"); return _AddressTypeId; } }
        protected ExtCore_DescInteger   _GeoCodeSourceId;
        [ColumnDescriptor]
        public ExtCore_DescInteger      GeoCodeSourceId         { get { if (_GeoCodeSourceId == null) _GeoCodeSourceId = CreateDescInteger (_ID_GeoCodeSourceId, "CL053755", "GeoCodeSourceId"); return _GeoCodeSourceId; } }
        protected ExtCore_DescInteger   _ImportReferenceKey1;
        /// <summary>
        /// Both import reference keys allow nulls; their foreign keys are defined only in
        /// DefineConstraints_Aristotle.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger      ImportReferenceKey1     { get { if (_ImportReferenceKey1 == null) { _ImportReferenceKey1 = CreateDescInteger (_ID_ImportReferenceKey1, "CL008974", "ImportReferenceKey1"); _ImportReferenceKey1.NullAllowed = true; } return _ImportReferenceKey1; } }
        protected ExtCore_DescInteger   _ImportReferenceKey2;
        [ColumnDescriptor]
        public ExtCore_DescInteger      ImportReferenceKey2     { get { if (_ImportReferenceKey2 == null) { _ImportReferenceKey2 = CreateDescInteger (_ID_ImportReferenceKey2, "CL008973", "ImportReferenceKey2"); _ImportReferenceKey2.NullAllowed = true; } return _ImportReferenceKey2; } }
        protected ExtCore_DescInteger   _MasterAddressLatLonId;
        /// <summary>
        /// Nullable integer; no constraint, index or join in this class refers to it.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger      MasterAddressLatLonId   { get { if (_MasterAddressLatLonId == null) {  _MasterAddressLatLonId = CreateDescInteger (_ID_MasterAddressLatLonId, "CL053824", "MasterAddressLatLonId"); _MasterAddressLatLonId.NullAllowed = true; } return _MasterAddressLatLonId; } }
        protected ExtCore_DescInteger   _PrecinctId;
        /// <summary>
        /// PrecinctId allows nulls; DefineConstraints links it to the precinct table, DefineIndexes
        /// indexes it, and JoinOuter_Precinct joins on it.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger      PrecinctId              { get { if (_PrecinctId == null) {  _PrecinctId = CreateDescInteger (_ID_PrecinctId, "CL052374", "PrecinctId"); _PrecinctId.NullAllowed = true; } return _PrecinctId; } }
        protected ExtCore_DescString    _CD;
        /// <summary>
        /// District-style columns set a display label only when context.globalLabel exists,
        /// otherwise the base default stays; UpdateWhenFound lets the generated procedure overwrite
        /// the stored value on an existing matching address.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString      CD                { get { if (_CD == null) { _CD = CreateDescString (_ID_CD, "CL044705", "CD", 255, true); if (context.globalLabel != null) _CD.DisplayLabel = context.globalLabel.Address_CD.Label; _CD.UpdateWhenFound = true; } return _CD; } }
        protected ExtCore_DescString    _City;
        /// <summary>
        /// City has no UpdateWhenFound flag: it is one of the seven key columns the procedure
        /// matches on, so that path never rewrites it.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString      City              { get {  if (_City == null) _City = CreateDescString (_ID_City, "CL044700", "City", 255, true); return _City; } }
        protected ExtCore_DescString    _CityCouncilDistrict;
        [ColumnDescriptor]
        public ExtCore_DescString      CityCouncilDistrict  { get { if (_CityCouncilDistrict == null) { _CityCouncilDistrict = CreateDescString (_ID_CityCouncilDistrict, "CL044710", "CityCouncilDistrict", 255, true); if (context.globalLabel != null) _CityCouncilDistrict.DisplayLabel = context.globalLabel.Address_CityCouncilDistrict.Label; _CityCouncilDistrict.UpdateWhenFound = true; } return _CityCouncilDistrict; } }
        protected ExtCore_DescString    _COA;
        /// <summary>
        /// COA has neither a display label nor UpdateWhenFound, yet ClearPoliticalIfDifferent and
        /// CopyPoliticalIfDifferent still handle it along with the district columns.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString      COA               { get { if (_COA == null) _COA = CreateDescString (_ID_COA, "CL008414", "COA", 255, true); return _COA; } }
        protected ExtCore_DescString    _Commissioner_PoliceJuryDistrict;
        /// <summary>
        /// EntityName gives this column the name PoliceJuryDistrict apart from its property name;
        /// the judicial, board, BESE and ward columns use EntityName the same way.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString      Commissioner_PoliceJuryDistrict { get { if (_Commissioner_PoliceJuryDistrict == null) { _Commissioner_PoliceJuryDistrict = CreateDescString (_ID_Commissioner_PoliceJuryDistrict, "CL044711", "Commissioner_PoliceJuryDistrict", 255, true); _Commissioner_PoliceJuryDistrict.EntityName = "PoliceJuryDistrict"; if (context.globalLabel != null) _Commissioner_PoliceJuryDistrict.DisplayLabel = context.globalLabel.Address_CommissionerDistrict.Label; _Commissioner_PoliceJuryDistrict.UpdateWhenFound = true; } return _Commissioner_PoliceJuryDistrict; } }
        protected ExtCore_DescString    _County;
        [ColumnDescriptor]
        public ExtCore_DescString      County          { get { if (_County == null) { _County = CreateDescString (_ID_County, "CL044712", "County", 255, true); if (context.globalLabel != null) _County.DisplayLabel = context.globalLabel.Address_County.Label; _County.UpdateWhenFound = true; } return _County; } }
        protected ExtCore_DescString    _CountyCode;
        /// <summary>
        /// The code column reuses the County label with " Code" appended, e.g. a County label of
        /// "Parish" gives "Parish Code".
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString      CountyCode      { get { if (_CountyCode == null) { _CountyCode = CreateDescString (_ID_CountyCode, "CL044713", "CountyCode", 255, true); if (context.globalLabel != null) _CountyCode.DisplayLabel = context.globalLabel.Address_County.Label + " Code"; _CountyCode.UpdateWhenFound = true; } return _CountyCode; } }
        protected ExtCore_DescString    _District;
        public const int _ID_District = 57699;
        public const string _CL_District = "CL057699";
        /// <summary>
        /// District is declared with its constants beside it; it is not UpdateWhenFound and neither
        /// the clear nor the copy helper touches it.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString      District        { get { if (_District == null) _District = CreateDescString (_ID_District, "CL057699", "District", 255); return _District; } }
        protected ExtCore_DescString    _DSF;
        /// <summary>
        /// DSF, FIPS, LOO, LOT and the mail route columns carry no display label but are refreshed
        /// by the procedure like the labelled district columns.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString      DSF             { get { if (_DSF == null) { _DSF = CreateDescString (_ID_DSF, "CL008412", "DSF", 255, true); _DSF.UpdateWhenFound = true;} return _DSF; } }
        protected ExtCore_DescString    _FIPS;
        [ColumnDescriptor]
        public ExtCore_DescString      FIPS            { get { if (_FIPS == null) { _FIPS = CreateDescString (_ID_FIPS, "CL008411", "FIPS", 255, true); _FIPS.UpdateWhenFound = true; } return _FIPS; } }
        protected ExtCore_DescString    _HospitalDistrict;
        [ColumnDescriptor]
        public ExtCore_DescString      HospitalDistrict { get { if (_HospitalDistrict == null) { _HospitalDistrict = CreateDescString (_ID_HospitalDistrict, "CL044715", "HospitalDistrict", 255, true); if (context.globalLabel != null) _HospitalDistrict.DisplayLabel = context.globalLabel.Address_HospitalDistrict.Label; _HospitalDistrict.UpdateWhenFound = true; } return _HospitalDistrict; } }
        protected ExtCore_DescString    _Judicial_AppealsCourtDistrict;
        /// <summary>
        /// The four judicial columns have no display label; only their EntityName values tell them
        /// apart beyond the property name.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString      Judicial_AppealsCourtDistrict     { get { if (_Judicial_AppealsCourtDistrict == null) { _Judicial_AppealsCourtDistrict = CreateDescString (_ID_Judicial_AppealsCourtDistrict, "CL044716", "Judicial_AppealsCourtDistrict", 255, true); _Judicial_AppealsCourtDistrict.EntityName = "AppealsCourtDistrict"; _Judicial_AppealsCourtDistrict.UpdateWhenFound = true; } return _Judicial_AppealsCourtDistrict; } }
        protected ExtCore_DescString    _Judicial_DistrictCourtDistrict;
        [ColumnDescriptor]
        public ExtCore_DescString      Judicial_DistrictCourtDistrict    { get { if (_Judicial_DistrictCourtDistrict == null) { _Judicial_DistrictCourtDistrict = CreateDescString (_ID_Judicial_DistrictCourtDistrict, "CL044717", "Judicial_DistrictCourtDistrict", 255, true); _Judicial_DistrictCourtDistrict.EntityName = "DistrictCourtDistrict"; _Judicial_DistrictCourtDistrict.UpdateWhenFound = true; } return _Judicial_DistrictCourtDistrict; } }
        protected ExtCore_DescString    _Judicial_JusticeofPeaceDistrict;
        [ColumnDescriptor]
        public ExtCore_DescString      Judicial_JusticeofPeaceDistrict   { get { if (_Judicial_JusticeofPeaceDistrict == null) { _Judicial_JusticeofPeaceDistrict = CreateDescString (_ID_Judicial_JusticeofPeaceDistrict, "CL044718", "Judicial_JusticeofPeaceDistrict", 255, true); _Judicial_JusticeofPeaceDistrict.EntityName = "JusticeofPeaceDistrict"; _Judicial_JusticeofPeaceDistrict.UpdateWhenFound = true; } return _Judicial_JusticeofPeaceDistrict; } }
        protected ExtCore_DescString    _Judicial_SupremeCourtDistrict;
        [ColumnDescriptor]
        public ExtCore_DescString      Judicial_SupremeCourtDistrict     { get {  if (_Judicial_SupremeCourtDistrict == null) { _Judicial_SupremeCourtDistrict = CreateDescString (_ID_Judicial_SupremeCourtDistrict, "CL044719", "Judicial_SupremeCourtDistrict", 255, true); _Judicial_SupremeCourtDistrict.EntityName = "SupremeCourtDistrict"; _Judicial_SupremeCourtDistrict.UpdateWhenFound = true; } return _Judicial_SupremeCourtDistrict; } }
        protected ExtCore_DescString    _LD;
        /// <summary>
        /// LD passes its label through a CreateDescString overload instead of setting DisplayLabel
        /// afterwards; the null-conditional yields null when globalLabel is absent.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString      LD              { get { if (_LD == null) {  _LD = CreateDescString (_ID_LD, "CL044720", "LD", context.globalLabel?.Address_LD.Label, 255, true); _LD.UpdateWhenFound = true; } return _LD; } }
        protected ExtCore_DescString    _LOO;
        [ColumnDescriptor]
        public ExtCore_DescString      LOO             { get { if (_LOO == null) { _LOO = CreateDescString (_ID_LOO, "CL008415", "LOO", 255, true); _LOO.UpdateWhenFound = true; } return _LOO; } }
        protected ExtCore_DescString    _LOT;
        [ColumnDescriptor]
        public ExtCore_DescString      LOT             { get { if (_LOT == null) { _LOT = CreateDescString (_ID_LOT, "CL008408", "LOT", 255, true); _LOT.UpdateWhenFound = true; } return _LOT; } }
        protected ExtCore_DescString    _MailCarrierRoute;
        [ColumnDescriptor]
        public ExtCore_DescString      MailCarrierRoute { get { if (_MailCarrierRoute == null) { _MailCarrierRoute = CreateDescString (_ID_MailCarrierRoute, "CL044721", "MailCarrierRoute", 255,true); _MailCarrierRoute.UpdateWhenFound = true; } return _MailCarrierRoute; } }
        protected ExtCore_DescString    _MailDeliveryPoint;
        [ColumnDescriptor]
        public ExtCore_DescString      MailDeliveryPoint { get { if (_MailDeliveryPoint == null) { _MailDeliveryPoint = CreateDescString (_ID_MailDeliveryPoint, "CL044723", "MailDeliveryPoint",255,true); _MailDeliveryPoint.UpdateWhenFound = true; } return _MailDeliveryPoint; } }
        protected ExtCore_DescString    _McdName;
        [ColumnDescriptor]
        public ExtCore_DescString      McdName         { get { if (_McdName == null) { _McdName = CreateDescString (_ID_McdName, "CL008441", "McdName", 255, true); if (context.globalLabel != null) _McdName.DisplayLabel = context.globalLabel.Address_McdName.Label; _McdName.UpdateWhenFound = true; } return _McdName; } }
        protected ExtCore_DescString    _NationCode;
        /// <summary>
        /// NationCode is a key column; the zip routines branch on it, and the instance zip routine
        /// treats a blank value as US.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString      NationCode    { get { if (_NationCode == null) _NationCode = CreateDescString (_ID_NationCode, "CL044702", "NationCode", 255, true); return _NationCode; } }
        protected ExtCore_DescString    _ParkDistrict;
        [ColumnDescriptor]
        public ExtCore_DescString      ParkDistrict  { get { if (_ParkDistrict == null) { _ParkDistrict = CreateDescString (_ID_ParkDistrict, "CL044729", "ParkDistrict", 255, true); if (context.globalLabel != null) _ParkDistrict.DisplayLabel = context.globalLabel.Address_ParkDistrict.Label; _ParkDistrict.UpdateWhenFound = true; } return _ParkDistrict; } }
        protected ExtCore_DescString    _PrecinctCode;
        [ColumnDescriptor]
        public ExtCore_DescString      PrecinctCode  { get { if (_PrecinctCode == null) { _PrecinctCode = CreateDescString (_ID_PrecinctCode, "CL044730", "PrecinctCode", 255, true); if (context.globalLabel != null) _PrecinctCode.DisplayLabel = context.globalLabel.Address_PrecinctCode.Label; _PrecinctCode.UpdateWhenFound = true; } return _PrecinctCode; } }
        protected ExtCore_DescString    _PrecinctName;
        [ColumnDescriptor]
        public ExtCore_DescString      PrecinctName  { get { if (_PrecinctName == null) { _PrecinctName = CreateDescString (_ID_PrecinctName, "CL044731", "PrecinctName", 255, true, true); if (context.globalLabel != null) _PrecinctName.DisplayLabel = context.globalLabel.Address_PrecinctName.Label; _PrecinctName.UpdateWhenFound = true; } return _PrecinctName; } }
        protected ExtCore_DescString    _PublicServiceComm;
        [ColumnDescriptor]
        public ExtCore_DescString      PublicServiceComm  { get { if (_PublicServiceComm == null) { _PublicServiceComm = CreateDescString (_ID_PublicServiceComm, "CL008410", "PublicServiceComm",255,true); _PublicServiceComm.UpdateWhenFound = true; } return _PublicServiceComm; } }
        protected ExtCore_DescString    _SchoolDistrict;
        [ColumnDescriptor]
        public ExtCore_DescString      SchoolDistrict { get { if (_SchoolDistrict == null) { _SchoolDistrict = CreateDescString (_ID_SchoolDistrict, "CL044732", "SchoolDistrict", 255, true); if (context.globalLabel != null) _SchoolDistrict.DisplayLabel = context.globalLabel.Address_SchoolDistrict.Label; _SchoolDistrict.UpdateWhenFound = true; } return _SchoolDistrict; } }
        protected ExtCore_DescString    _SchoolSub_BoardDistrict;
        [ColumnDescriptor]
        public ExtCore_DescString      SchoolSub_BoardDistrict  { get { if (_SchoolSub_BoardDistrict == null) { _SchoolSub_BoardDistrict = CreateDescString (_ID_SchoolSub_BoardDistrict, "CL044733", "SchoolSub_BoardDistrict", 255, true); _SchoolSub_BoardDistrict.EntityName = "BoardDistrict"; if (context.globalLabel != null) _SchoolSub_BoardDistrict.DisplayLabel = context.globalLabel.Address_SchoolSub_BoardDistrict.Label; _SchoolSub_BoardDistrict.UpdateWhenFound = true; } return _SchoolSub_BoardDistrict; } }
        protected ExtCore_DescString    _SD;
        [ColumnDescriptor]
        public ExtCore_DescString      SD              { get { if (_SD == null) { _SD = CreateDescString (_ID_SD, "CL044734", "SD", 255, true); if (context.globalLabel != null) _SD.DisplayLabel = context.globalLabel.Address_SD.Label; _SD.UpdateWhenFound = true; } return _SD; } }
        protected ExtCore_DescString    _SoilWaterDistrict;
        [ColumnDescriptor]
        public ExtCore_DescString      SoilWaterDistrict  { get { if (_SoilWaterDistrict == null) { _SoilWaterDistrict = CreateDescString (_ID_SoilWaterDistrict, "CL044735", "SoilWaterDistrict", 255, true); if (context.globalLabel != null) _SoilWaterDistrict.DisplayLabel = context.globalLabel.Address_SoilWaterDistrict.Label; _SoilWaterDistrict.UpdateWhenFound = true; } return _SoilWaterDistrict; } }
        protected ExtCore_DescString    _State;
        /// <summary>
        /// State takes the general state label and, being a key column, is not UpdateWhenFound.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString      State         { get { if (_State == null) { _State = CreateDescString (_ID_State, "CL044706", "State", 255, true); if (context.globalLabel != null) _State.DisplayLabel = context.globalLabel.General_State.Label; } return _State; } }
        protected ExtCore_DescString    _StateBoard_BESE;
        [ColumnDescriptor]
        public ExtCore_DescString      StateBoard_BESE  { get { if (_StateBoard_BESE == null) { _StateBoard_BESE = CreateDescString (_ID_StateBoard_BESE, "CL008409", "StateBoard_BESE", 255, true); _StateBoard_BESE.EntityName = "BESE"; if (context.globalLabel != null) _StateBoard_BESE.DisplayLabel = context.globalLabel.Address_StateBoard_BESE.Label; _StateBoard_BESE.UpdateWhenFound = true; } return _StateBoard_BESE; } }
        protected ExtCore_DescString    _StateMcdCode;
        [ColumnDescriptor]
        public ExtCore_DescString      StateMcdCode  { get { if (_StateMcdCode == null) { _StateMcdCode = CreateDescString (_ID_StateMcdCode, "CL008387", "StateMcdCode", 255, true); if (context.globalLabel != null) _StateMcdCode.DisplayLabel = context.globalLabel.Address_McdCode.Label; _StateMcdCode.UpdateWhenFound = true; } return _StateMcdCode; } }
        protected ExtCore_DescString    _Street;
        /// <summary>
        /// Street gets a merge keyword, word wrap by default, and on every platform except mobile a
        /// selection dependency on AddressId, all registered once when the descriptor is first
        /// built.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString      Street        { get { if (_Street == null) { _Street = CreateDescString (_ID_Street, "CL044707", "Street", 255, true); _Street.MergeKeyword = "Address"; _Street.WordWrapDefault = true; if (context.@global.PlatformType != ExtCore_PlatformType.Mobile) _Street.RegisterSelectionDependency(AddressId); } return _Street; } }
        protected ExtCore_DescString    _Street2;
        /// <summary>
        /// Street2 and Street3 each have their own merge keyword; both are key columns, and the
        /// text helpers print them only when non-empty.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString      Street2       { get { if (_Street2 == null) { _Street2 = CreateDescString (_ID_Street2, "CL044708", "Street2", 255, true); _Street2.MergeKeyword = "Address2"; _Street2.WordWrapDefault = true; } return _Street2; } }

        protected ExtCore_DescString    _Street3;
        [ColumnDescriptor]
        public ExtCore_DescString      Street3       { get { if (_Street3 == null) { _Street3 = CreateDescString (_ID_Street3, "CL044701", "Street3", 255, true); _Street3.MergeKeyword = "Address3"; _Street3.WordWrapDefault = true; } return _Street3; } }

        protected ExtCore_DescString    _StreetFraction;
        /// <summary>
        /// StreetFraction and StreetNumber are limited to 15 characters, which is why
        /// Conform_Street stores them with Assign_Truncate.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString      StreetFraction  { get { if (_StreetFraction == null) { _StreetFraction = CreateDescString (_ID_StreetFraction, "CL044736", "StreetFraction", 15, true); } return _StreetFraction; } }
        protected ExtCore_DescString    _StreetName;
        [ColumnDescriptor]
        public ExtCore_DescString      StreetName      { get { if (_StreetName == null) { _StreetName = CreateDescString (_ID_StreetName, "CL044737", "StreetName", 255, true); _StreetName.WordWrapDefault = true; } return _StreetName; } }
        protected ExtCore_DescString    _StreetNumber;
        [ColumnDescriptor]
        public ExtCore_DescString      StreetNumber    { get { if (_StreetNumber == null) { _StreetNumber = CreateDescString (_ID_StreetNumber, "CL044738", "StreetNumber", 15, true); } return _StreetNumber; } }
        protected ExtCore_DescString    _User01;
        /// <summary>
        /// User01 to User10 take labels from the numbered user-field entries and are refreshed,
        /// cleared and copied like the district columns.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString      User01        { get { if (_User01 == null) { _User01 = CreateDescString (_ID_User01, "CL044714", "User01", 255, true); if (context.globalLabel != null) _User01.DisplayLabel = context.globalLabel.Address_UserField01.Label; _User01.UpdateWhenFound = true; } return _User01; } }
        protected ExtCore_DescString    _User02;
        [ColumnDescriptor]
        public ExtCore_DescString      User02        { get { if (_User02 == null) { _User02 = CreateDescString (_ID_User02, "CL044722", "User02", 255, true); if (context.globalLabel != null) _User02.DisplayLabel = context.globalLabel.Address_UserField02.Label; _User02.UpdateWhenFound = true; } return _User02; } }
        protected ExtCore_DescString    _User03;
        [ColumnDescriptor]
        public ExtCore_DescString      User03        { get { if (_User03 == null) { _User03 = CreateDescString (_ID_User03, "CL044724", "User03", 255, true); if (context.globalLabel != null) _User03.DisplayLabel = context.globalLabel.Address_UserField03.Label; _User03.UpdateWhenFound = true; } return _User03; } }
        protected ExtCore_DescString    _User04;
        [ColumnDescriptor]
        public ExtCore_DescString      User04        { get { if (_User04 == null) { _User04 = CreateDescString (_ID_User04, "CL044725", "User04", 255, true); if (context.globalLabel != null) _User04.DisplayLabel = context.globalLabel.Address_UserField04.Label; _User04.UpdateWhenFound = true; } return _User04; } }
        protected ExtCore_DescString    _User05;
        [ColumnDescriptor]
        public ExtCore_DescString      User05        { get { if (_User05 == null) { _User05 = CreateDescString (_ID_User05, "CL044726", "User05", 255, true); if (context.globalLabel != null) _User05.DisplayLabel = context.globalLabel.Address_UserField05.Label; _User05.UpdateWhenFound = true; } return _User05; } }
        protected ExtCore_DescString    _User06;
        [ColumnDescriptor]
        public ExtCore_DescString      User06        { get { if (_User06 == null) { _User06 = CreateDescString (_ID_User06, "CL044727", "User06", 255, true); if (context.globalLabel != null) _User06.DisplayLabel = context.globalLabel.Address_UserField06.Label; _User06.UpdateWhenFound = true; } return _User06; } }
        protected ExtCore_DescString    _User07;
        [ColumnDescriptor]
        public ExtCore_DescString      User07        { get { if (_User07 == null) { _User07 = CreateDescString (_ID_User07, "CL044763", "User07", 255, true); if (context.globalLabel != null) _User07.DisplayLabel = context.globalLabel.Address_UserField07.Label; _User07.UpdateWhenFound = true; } return _User07; } }
        protected ExtCore_DescString    _User08;
        [ColumnDescriptor]
        public ExtCore_DescString      User08        { get { if (_User08 == null) { _User08 = CreateDescString (_ID_User08, "CL044764", "User08", 255, true); if (context.globalLabel != null) _User08.DisplayLabel = context.globalLabel.Address_UserField08.Label; _User08.UpdateWhenFound = true; } return _User08; } }
        protected ExtCore_DescString    _User09;
        [ColumnDescriptor]
        public ExtCore_DescString      User09        { get { if (_User09 == null) { _User09 = CreateDescString (_ID_User09, "CL044765", "User09", 255, true); if (context.globalLabel != null) _User09.DisplayLabel = context.globalLabel.Address_UserField09.Label; _User09.UpdateWhenFound = true; } return _User09; } }
        protected ExtCore_DescString    _User10;
        [ColumnDescriptor]
        public ExtCore_DescString      User10        { get { if (_User10 == null) { _User10 = CreateDescString (_ID_User10, "CL044766", "User10", 255, true); if (context.globalLabel != null) _User10.DisplayLabel = context.globalLabel.Address_UserField10.Label; _User10.UpdateWhenFound = true; } return _User10; } }
        protected ExtCore_DescString    _VoterWardCode;
        /// <summary>
        /// The ward column's EntityName is ContactWardCode and its label comes from Address_Ward;
        /// GetDistrictBlockForMobile prints it as "Ward".
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString      VoterWardCode  { get { if (_VoterWardCode == null) { _VoterWardCode = CreateDescString (_ID_VoterWardCode, "CL044740", "VoterWardCode", 255, true); _VoterWardCode.EntityName = "ContactWardCode"; if (context.globalLabel != null) _VoterWardCode.DisplayLabel = context.globalLabel.Address_Ward.Label; _VoterWardCode.UpdateWhenFound = true; } return _VoterWardCode; } }
        protected ExtCore_DescString    _ZipCode;
        /// <summary>
        /// ZipCode is a key column holding the full value, e.g. "12345-6789"; Conform_ZipCode edits
        /// it in place.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString      ZipCode      { get { if (_ZipCode == null) { _ZipCode = CreateDescString (_ID_ZipCode, "CL044709", "ZipCode", 255, true); if (context.globalLabel != null) _ZipCode.DisplayLabel = context.globalLabel.General_Zip.Label; } return _ZipCode; } }
        protected ExtCore_DescString    _ZipCode5;
        [ColumnDescriptor]
        public ExtCore_DescString      ZipCode5        { get { if (_ZipCode5 == null) _ZipCode5 = CreateDescString (_ID_ZipCode5, "CL044739", "ZipCode5", 255, true); return _ZipCode5; } }
        #endregion
        // 
        // TB052333 V5.9.5337.36093 Derived Columns/Address - SQL
        // 
        #region Property Definitions

        protected ExtCore_DescInteger   _BlockNumber;
        public const int _ID_BlockNumber = 44704;
        public const string _CL_BlockNumber = "CL044704";
        /// <summary>
        /// Virtual columns are computed in SQL from their Derivation text; BlockNumber,
        /// CentralAddressId and ClientAddressId always evaluate to the constant 0.
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger      BlockNumber { get { if (_BlockNumber == null) {  _BlockNumber = CreateDescInteger (_ID_BlockNumber, "CL044704", "BlockNumber"); _BlockNumber.Derivation = "0"; } return _BlockNumber; } }
        protected ExtCore_DescInteger   _CentralAddressId;
        public const int _ID_CentralAddressId = 48916;
        public const string _CL_CentralAddressId = "CL048916";
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger      CentralAddressId { get { if (_CentralAddressId == null) {  _CentralAddressId = CreateDescInteger (_ID_CentralAddressId, "CL048916", "CentralAddressId"); _CentralAddressId.Derivation = "0"; } return _CentralAddressId; } }
        protected ExtCore_DescInteger   _ClientAddressId;
        public const int _ID_ClientAddressId = 48915;
        public const string _CL_ClientAddressId = "CL048915";
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger      ClientAddressId { get { if (_ClientAddressId == null) {  _ClientAddressId = CreateDescInteger (_ID_ClientAddressId, "CL048915", "ClientAddressId"); _ClientAddressId.Derivation = "0"; } return _ClientAddressId; } }
        protected ExtCore_DescInteger   _Count;
        public const int _ID_Count = 44025;
        public const string _CL_Count = "CL044025";
        /// <summary>
        /// Count derives as COUNT (*), so it is meaningful in grouped queries; it is left out of
        /// select-all and marked summable for totals.
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger      Count           { get { if (_Count == null) { _Count = CreateDescInteger (_ID_Count, "CL044025", "Count"); _Count.Derivation = "COUNT (*)"; _Count.SkipWhenSelectingAll = true; _Count.IsSummable = true; } return _Count; } }
        protected ExtCore_DescInteger   _IsStreetOdd;
        public const int _ID_IsStreetOdd = 44954;
        public const string _CL_IsStreetOdd = "CL044954";
        /// <summary>
        /// IsStreetOdd takes a delegate instead of fixed text, so its SQL comes from
        /// GetDerivation_IsStreetOdd at the end of this class.
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger      IsStreetOdd { get { if (_IsStreetOdd == null) _IsStreetOdd = CreateDescInteger (_ID_IsStreetOdd, "CL044954", "IsStreetOdd",  new ExtCore_Delegate_GetDerivation (GetDerivation_IsStreetOdd)); return _IsStreetOdd; } }
        protected ExtCore_DescInteger   _UseCount;
        public const int _ID_UseCount = 44797;
        public const string _CL_UseCount = "CL044797";
        /// <summary>
        /// UseCount is built from GetDerivation_UseCount and marked summable; RefreshDerivations
        /// later replaces its Derivation with freshly built text.
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger      UseCount        { get { if (_UseCount == null) { _UseCount = CreateDescInteger (_ID_UseCount, "CL044797", "UseCount", new ExtCore_Delegate_GetDerivation(GetDerivation_UseCount)); _UseCount.IsSummable = true; } return _UseCount; } }
        protected ExtCore_DescString    _StreetCityStateZipBlock;
        public const int _ID_StreetCityStateZipBlock = 7689;
        public const string _CL_StreetCityStateZipBlock = "CL007689";
        /// <summary>
        /// Derives as an empty string in SQL; the real text is filled in memory by
        /// GetStreetCityStateZip or its HTML variant.
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescString       StreetCityStateZipBlock { get { if (_StreetCityStateZipBlock == null) {  _StreetCityStateZipBlock = CreateDescString (_ID_StreetCityStateZipBlock, "CL007689", "StreetCityStateZipBlock", 255, false); _StreetCityStateZipBlock.Derivation = "''"; } return _StreetCityStateZipBlock; } }
        protected ExtCore_DescString    _ZipCode5Virtual;
        public const int _ID_ZipCode5Virtual = 49000;
        public const string _CL_ZipCode5Virtual = "CL049000";
        /// <summary>
        /// Length 5 matches the first-five-characters Substring produced by
        /// GetDerivation_Zip5Virtual.
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescString       ZipCode5Virtual      { get { if (_ZipCode5Virtual == null) _ZipCode5Virtual = CreateDescString (_ID_ZipCode5Virtual, "CL049000", "ZipCode5Virtual", 5, new ExtCore_Delegate_GetDerivation(GetDerivation_Zip5Virtual)); return _ZipCode5Virtual; } }

        #endregion


        // ======================================================================================================================


        public TrlCore_SqlTable_Address (TrlCore_Context context) : base(context)
        {
        }

        /// <summary>
        /// All four constructors only pass the context, the optional database and the select flag
        /// on to the base table; no descriptor exists until its property is first read.
        /// </summary>
        public TrlCore_SqlTable_Address (TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        {
        }

        public TrlCore_SqlTable_Address (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
        {
        }

        public TrlCore_SqlTable_Address (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
        {
        }

        /// <summary>
        /// Blanks every district, precinct, mail-route, BESE, MCD and user column through
        /// AssignIfDifferent_IfSelected, handing the same flgUpdated to each call; County,
        /// CountyCode, the key fields and coordinates are left as they are.
        /// </summary>
        public void ClearPoliticalIfDifferent (ref bool flgUpdated)
        {
            CD.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            CityCouncilDistrict.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            COA.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            Commissioner_PoliceJuryDistrict.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            DSF.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            FIPS.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            HospitalDistrict.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            Judicial_AppealsCourtDistrict.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            Judicial_DistrictCourtDistrict.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            Judicial_JusticeofPeaceDistrict.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            Judicial_SupremeCourtDistrict.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            LD.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            LOO.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            LOT.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            MailCarrierRoute.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            MailDeliveryPoint.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            McdName.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            ParkDistrict.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            PrecinctCode.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            PrecinctName.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            PublicServiceComm.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            SchoolDistrict.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            SchoolSub_BoardDistrict.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            SD.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            SoilWaterDistrict.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            StateBoard_BESE.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            StateMcdCode.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            User01.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            User02.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            User03.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            User04.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            User05.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            User06.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            User07.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            User08.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            User09.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            User10.AssignIfDifferent_IfSelected ("", ref flgUpdated);
            VoterWardCode.AssignIfDifferent_IfSelected ("", ref flgUpdated);
        }

        /// <summary>
        /// Case-insensitive check of the seven key fields in key order; returns 1 at the first
        /// difference and 0 when all match, never a negative value, so it tests equality rather
        /// than sort order. "main st" against "Main St" with the rest equal gives 0.
        /// </summary>
        public static int CompareTwoAddresses (TrlCore_Context context, TrlCore_SqlTable_Address sqladdress1, TrlCore_SqlTable_Address sqladdress2)
        {
            if (String.Compare(sqladdress1.Street.Text, sqladdress2.Street.Text, true) != 0)
            {
                return 1;
            }
            if (String.Compare(sqladdress1.Street2.Text, sqladdress2.Street2.Text, true) != 0)
            {
                return 1;
            }
            if (String.Compare(sqladdress1.Street3.Text, sqladdress2.Street3.Text, true) != 0)
            {
                return 1;
            }
            if (String.Compare(sqladdress1.City.Text, sqladdress2.City.Text, true) != 0)
            {
                return 1;
            }
            if (String.Compare(sqladdress1.State.Text, sqladdress2.State.Text, true) != 0)
            {
                return 1;
            }
            if (String.Compare(sqladdress1.ZipCode.Text, sqladdress2.ZipCode.Text, true) != 0)
            {
                return 1;
            }
            if (String.Compare(sqladdress1.NationCode.Text, sqladdress2.NationCode.Text, true) != 0)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Convenience form that starts a fresh flag and reports whether City was changed.
        /// </summary>
        public bool Conform_City ()
        {
            bool flgUpdated = false;
            Conform_City (ref flgUpdated);
            return flgUpdated;
        }

        /// <summary>
        /// Runs the static city rules on a copy of City and writes the result back through
        /// AssignIfDifferent with the caller's flag.
        /// </summary>
        public void Conform_City (ref bool flgUpdated)
        {
            string           strCityWork;

            strCityWork = City.Text;
            Conform_City_Static (context, ref strCityWork);
            City.AssignIfDifferent (strCityWork, ref flgUpdated);
        }

        /// <summary>
        /// Returns true, and rewrites strCity, only when the normalized text differs from what was
        /// passed in; otherwise strCity is left untouched.
        /// </summary>
        public static bool Conform_City_Static (TrlCore_Context context, ref string strCity)
        {
            bool    flgUpdated = false;
            string  strCityWork = strCity;
            strCityWork = ExtCore_Util.SetFirstLetterToUpper (context, strCityWork);
            // "St. " becomes "St ", so "St. Paul" ends as "St Paul"; a city ending in "St." with
            // no following blank is left alone.
            strCityWork = strCityWork.Replace ("St. ", "St ");
            // Only these exact, case-sensitive Saint names are shortened; any other name starting
            // with Saint is kept as it is.
            switch (strCityWork)
            {
                case "Saint Cloud":
                    strCityWork = "St Cloud";
                    break;
                case "Saint Paul":
                    strCityWork = "St Paul";
                    break;
                case "Saint Peter":
                    strCityWork = "St Peter";
                    break;
            }
            // Compared with the original argument, so a value that only went through the
            // capitalization step still counts as changed.
            if (strCityWork != strCity)
            {
                strCity = strCityWork;
                flgUpdated = true;
            }
            return flgUpdated;
        }

        /// <summary>
        /// Uses the conform method from the committee master record; the overload taking an
        /// explicit method lets a caller choose another.
        /// </summary>
        public bool Conform_Street ()
        {
            bool flgUpdated = false;
            Conform_Street (ref flgUpdated);
            return flgUpdated;
        }

        public bool Conform_Street (int intAddressConformMethod)
        {
            bool flgUpdated = false;
            Conform_Street (intAddressConformMethod, ref flgUpdated);
            return flgUpdated;
        }

        public void Conform_Street (ref bool flgUpdated)
        {
            Conform_Street (context.@global.sqlcommitteeMaster.AddressConformMethod.Data, ref flgUpdated);
        }

        /// <summary>
        /// Copies the five street fields into locals, lets Conform_Street_Static change them, then
        /// writes back only the ones that differ; flgUpdated is set by the static routine, not by
        /// these write-backs.
        /// </summary>
        public void Conform_Street (int intAddressConformMethod, ref bool flgUpdated)
        {
            string    strStreet;
            string    strStreet2;
            string    strStreetName = "";
            string    strStreetNumber = "";
            string    strStreetFraction = "";

            context.@global.LoadStreetChanges ();
            strStreet = Street.Text;
            strStreet2 = Street2.Text;
            strStreetName = StreetName.Text;
            strStreetNumber = StreetNumber.Text;
            strStreetFraction = StreetFraction.Text;
            Conform_Street_Static (context, intAddressConformMethod, ref strStreet, ref strStreet2, ref strStreetName, ref strStreetNumber, ref strStreetFraction, ref flgUpdated);
            // Each field is compared before assigning, so a descriptor whose text did not change
            // is not touched.
            if (strStreet != Street.Text)
            {
                Street.Text = strStreet;
            }
            if (strStreet2 != Street2.Text)
            {
                Street2.Text = strStreet2;
            }
            if (strStreetName != StreetName.Text)
            {
                // The split parts use Assign_Truncate because StreetName, StreetNumber and
                // StreetFraction have length limits (255, 15 and 15), while Street and Street2 are
                // assigned whole.
                StreetName.Assign_Truncate (strStreetName);
            }
            if (strStreetNumber != StreetNumber.Text)
            {
                StreetNumber.Assign_Truncate (strStreetNumber);
            }
            if (strStreetFraction != StreetFraction.Text)
            {
                StreetFraction.Assign_Truncate (strStreetFraction);
            }
        }

        /// <summary>
        /// Abbreviates a direction word to N, S, E, W, NE, NW, SE or SW, matching
        /// case-insensitively; anything else comes back unchanged in its original case, e.g.
        /// "north" gives N and "Main" gives Main.
        /// </summary>
        public static string Conform_Street_AbbrevCompassDir (TrlCore_Context context, string strSource)
        {
            string  strResult = strSource;
            // Only whole tokens with the listed spellings match: "N.W." and "nw" both give NW, but
            // "Northwest" is not listed and stays as it is.
            switch (strSource.ToUpper ())
            {
                case "NORTH":
                case "NO.":
                case "NO":
                case "N.":
                case "N":
                    strResult = "N";
                    break;
                case "SOUTH":
                case "SO.":
                case "SO":
                case "S.":
                case "S":
                    strResult = "S";
                    break;
                case "E.":
                case "EAST":
                case "E":
                    strResult = "E";
                    break;
                case "W.":
                case "WEST":
                case "W":
                    strResult = "W";
                    break;
                case "NW.":
                case "NW":
                case "N.W.":
                    strResult = "NW";
                    break;
                case "NE.":
                case "NE":
                case "N.E.":
                    strResult = "NE";
                    break;
                case "SW.":
                case "SW":
                case "S.W.":
                    strResult = "SW";
                    break;
                case "SE.":
                case "SE":
                case "S.E.":
                    strResult = "SE";
                    break;
            }
            return strResult;
        }

        /// <summary>
        /// Moves a trailing unit designator from Street into Street2, then tidies Street2.
        /// Splitting is tried only when Street2 is empty, so an existing second line is never
        /// overwritten; the Street2 clean-up at the end runs in both cases.
        /// </summary>
        public static void Conform_Street_Apartment (TrlCore_Context context, ref string strStreet, ref string strStreet2)
        {
            int           intPositionWork;

            // Street is trimmed at the end first, so a trailing blank does not upset the length
            // and position checks below.
            strStreet = strStreet.TrimEnd ();
            if (strStreet2 == "")
            {
                // Each pattern below runs only while intPositionWork is still -1, so the first
                // pattern whose text is found wins, in the listed order; this first test is always
                // true.
                intPositionWork = -1;
                if (intPositionWork == -1)
                {
                    // "12 Main St, #4" finds ", #" at index 10; the text from index 13, "4",
                    // becomes "Apt 4" and Street becomes "12 Main St".
                    intPositionWork = strStreet.IndexOf (", #");
                    if (intPositionWork != -1)
                    {
                        strStreet2 = "Apt " + ExtCore_String.Substring (context, strStreet, intPositionWork + 3);
                        strStreet = strStreet.Substring (0, intPositionWork);
                    }
                }
                if (intPositionWork == -1)
                {
                    intPositionWork = strStreet.IndexOf (",#");
                    if (intPositionWork != -1)
                    {
                        strStreet2 = "Apt " + ExtCore_String.Substring (context, strStreet, intPositionWork + 2);
                        strStreet = strStreet.Substring (0, intPositionWork);
                    }
                }
                if (intPositionWork == -1)
                {
                    // Comma forms keep the designator word, so "12 Main St, Apt 5" gives Street2
                    // "Apt 5" by skipping only the comma and blank.
                    intPositionWork = strStreet.IndexOf (", Apt");
                    if (intPositionWork != -1)
                    {
                        strStreet2 = strStreet.Substring (intPositionWork + 2);
                        strStreet = strStreet.Substring (0, intPositionWork);
                    }
                }
                if (intPositionWork == -1)
                {
                    intPositionWork = strStreet.IndexOf (",Apt");
                    if (intPositionWork != -1)
                    {
                        strStreet2 = strStreet.Substring (intPositionWork + 1);
                        strStreet = strStreet.Substring (0, intPositionWork);
                    }
                }
                if (intPositionWork == -1)
                {
                    // The blank-delimited form keeps everything from Apt onward, e.g. "12 Main St
                    // Apt 5" gives Street2 "Apt 5".
                    intPositionWork = strStreet.IndexOf (" Apt ");
                    if (intPositionWork != -1)
                    {
                        strStreet2 = strStreet.Substring (intPositionWork + 1);
                        strStreet = strStreet.Substring (0, intPositionWork);
                    }
                }
                if (intPositionWork == -1)
                {
                    // " Apt" without a following blank splits only when a digit sits right after
                    // it or one place later, e.g. "Apt5" or "Apt-5". Once the text is found,
                    // intPositionWork is no longer -1, so the later patterns are skipped even when
                    // neither digit test passes.
                    intPositionWork = strStreet.IndexOf (" Apt");
                    if (intPositionWork != -1 && strStreet.Length > intPositionWork + 4)
                    {
                        if (ExtCore_String.IsNumeric (context, strStreet.Substring (intPositionWork + 4, 1)))
                        {
                            strStreet2 = strStreet.Substring (intPositionWork + 1);
                            strStreet = strStreet.Substring (0, intPositionWork);
                        }
                        else if (strStreet.Length > intPositionWork + 5 && ExtCore_String.IsNumeric (context, strStreet.Substring (intPositionWork + 5, 1)))
                        {
                            strStreet2 = strStreet.Substring (intPositionWork + 1);
                            strStreet = strStreet.Substring (0, intPositionWork);
                        }
                    }
                }
                if (intPositionWork == -1)
                {
                    // Spelled-out Apartment after a comma is replaced by "Apt "; 12 and 11 are the
                    // lengths of ", Apartment " and ",Apartment ".
                    intPositionWork = strStreet.IndexOf (", Apartment ");
                    if (intPositionWork != -1)
                    {
                        strStreet2 = "Apt " + ExtCore_String.Substring (context, strStreet, intPositionWork + 12);
                        strStreet = strStreet.Substring (0, intPositionWork);
                    }
                }
                if (intPositionWork == -1)
                {
                    intPositionWork = strStreet.IndexOf (",Apartment ");
                    if (intPositionWork != -1)
                    {
                        strStreet2 = "Apt " + ExtCore_String.Substring (context, strStreet, intPositionWork + 11);
                        strStreet = strStreet.Substring (0, intPositionWork);
                    }
                }
                if (intPositionWork == -1)
                {
                    // Ste, Suite and Unit follow the same comma, comma-without-blank and
                    // blank-delimited forms as Apt and keep the word itself in Street2.
                    intPositionWork = strStreet.IndexOf (", Ste");
                    if (intPositionWork != -1)
                    {
                        strStreet2 = strStreet.Substring (intPositionWork + 2);
                        strStreet = strStreet.Substring (0, intPositionWork);
                    }
                }
                if (intPositionWork == -1)
                {
                    intPositionWork = strStreet.IndexOf (",Ste");
                    if (intPositionWork != -1)
                    {
                        strStreet2 = strStreet.Substring (intPositionWork + 1);
                        strStreet = strStreet.Substring (0, intPositionWork);
                    }
                }
                if (intPositionWork == -1)
                {
                    intPositionWork = strStreet.IndexOf (" Ste ");
                    if (intPositionWork != -1)
                    {
                        strStreet2 = strStreet.Substring (intPositionWork + 1);
                        strStreet = strStreet.Substring (0, intPositionWork);
                    }
                }
                if (intPositionWork == -1)
                {
                    intPositionWork = strStreet.IndexOf (", Suite");
                    if (intPositionWork != -1)
                    {
                        strStreet2 = strStreet.Substring (intPositionWork + 2);
                        strStreet = strStreet.Substring (0, intPositionWork);
                    }
                }
                if (intPositionWork == -1)
                {
                    intPositionWork = strStreet.IndexOf (",Suite");
                    if (intPositionWork != -1)
                    {
                        strStreet2 = strStreet.Substring (intPositionWork + 1);
                        strStreet = strStreet.Substring (0, intPositionWork);
                    }
                }
                if (intPositionWork == -1)
                {
                    intPositionWork = strStreet.IndexOf (" Suite ");
                    if (intPositionWork != -1)
                    {
                        strStreet2 = strStreet.Substring (intPositionWork + 1);
                        strStreet = strStreet.Substring (0, intPositionWork);
                    }
                }
                if (intPositionWork == -1)
                {
                    intPositionWork = strStreet.IndexOf (", Unit");
                    if (intPositionWork != -1)
                    {
                        strStreet2 = strStreet.Substring (intPositionWork + 2);
                        strStreet = strStreet.Substring (0, intPositionWork);
                    }
                }
                if (intPositionWork == -1)
                {
                    intPositionWork = strStreet.IndexOf (",Unit");
                    if (intPositionWork != -1)
                    {
                        strStreet2 = strStreet.Substring (intPositionWork + 1);
                        strStreet = strStreet.Substring (0, intPositionWork);
                    }
                }
                if (intPositionWork == -1)
                {
                    intPositionWork = strStreet.IndexOf (" Unit ");
                    if (intPositionWork != -1)
                    {
                        strStreet2 = strStreet.Substring (intPositionWork + 1);
                        strStreet = strStreet.Substring (0, intPositionWork);
                    }
                }
                if (intPositionWork == -1)
                {
                    // A bare "#" splits only when it starts within the last nine characters of
                    // Street. "100 Oak Ave # 12" (length 16) has " # " at 11, which is greater
                    // than 16 - 10, so Street2 becomes "Apt 12".
                    intPositionWork = strStreet.IndexOf (" # ");
                    if (intPositionWork != -1 && intPositionWork > strStreet.Length - 10)
                    {
                        strStreet2 = "Apt " + ExtCore_String.Substring (context, strStreet, intPositionWork + 3);
                        strStreet = strStreet.Substring (0, intPositionWork);
                    }
                }
                if (intPositionWork == -1)
                {
                    intPositionWork = strStreet.IndexOf (" #");
                    if (intPositionWork != -1 && intPositionWork > strStreet.Length - 10)
                    {
                        strStreet2 = "Apt " + ExtCore_String.Substring (context, strStreet, intPositionWork + 2);
                        strStreet = strStreet.Substring (0, intPositionWork);
                    }
                }
            }
            // A Street2 such as "#7" becomes "Apt 7"; a lone "#" is left because the length must
            // be at least 2.
            if (strStreet2.Length >= 2 && strStreet2.Substring (0, 1) == "#")
            {
                strStreet2 = "Apt " + strStreet2.Substring (1);
            }
            if (strStreet2.Length > 0)
            {
                // A short Street2 of at most eight characters, with no blank and at most one
                // non-digit (as counted by ExtCore_String.GetCountNonNumeric), gets an "Apt "
                // prefix, e.g. "12B" gives "Apt 12B"; values that already read "Apt 4" contain a
                // blank and are skipped.
                if (strStreet2.Length <= 8 && strStreet2.IndexOf (' ') == -1 && ExtCore_String.GetCountNonNumeric (context, strStreet2) <= 1)
                {
                    strStreet2 = "Apt " + strStreet2;
                }
                // Drops a "#" that follows Apt: "Apt #5" and "Apt#5" both become "Apt 5".
                if (strStreet2.StartsWith ("Apt #"))
                {
                    strStreet2 = "Apt " + ExtCore_String.Substring (context, strStreet2, 5);
                }
                else if (strStreet2.StartsWith ("Apt#"))
                {
                    strStreet2 = "Apt " + ExtCore_String.Substring (context, strStreet2, 4);
                }
            }
        }

        /// <summary>
        /// Extra unit rules for trailing tokens that have no designator word. intIndex is a
        /// found-flag shared with the caller: the method acts only while it is -1 and sets it to 0
        /// on the first match, so at most one rule applies and none runs when a previous step
        /// already matched.
        /// </summary>
        public static void Conform_Street_Apartment_Chicago (TrlCore_Context context, ref string strStreet, ref string strStreet2, ref int intIndex)
        {
            string[]    strParts;
            string      strLastPart;

            if (intIndex == -1)
            {
                // Split with no arguments splits on white space; a street of one word is left
                // alone.
                strParts = strStreet.Split ();
                if (strParts.Length >= 2)
                {
                    strLastPart = strParts[strParts.Length - 1];
                    // A numeric last word becomes the unit, e.g. "123 Main 4" gives Street2 "Apt
                    // 4", with the word handed to ExtCore_String.Pop and trailing blanks trimmed
                    // from Street.
                    if (ExtCore_String.IsNumeric (context, strLastPart))
                    {
                        strStreet2 = "Apt " + strLastPart;
                        strStreet = ExtCore_String.Pop (context, strStreet, strLastPart);
                        strStreet = strStreet.TrimEnd ();
                        intIndex = 0;
                    }
                    else
                    {
                        // Letter units A and B, basement spellings and floor spellings such as
                        // "2flr" or "2ndfl" map to fixed Street2 values; the match ignores case.
                        switch (strLastPart.ToLower ())
                        {
                            case "a":
                                strStreet2 = "Apt A";
                                strStreet = ExtCore_String.Pop (context, strStreet, strLastPart);
                                strStreet = strStreet.TrimEnd ();
                                intIndex = 0;
                                break;
                            case "b":
                                strStreet2 = "Apt B";
                                strStreet = ExtCore_String.Pop (context, strStreet, strLastPart);
                                strStreet = strStreet.TrimEnd ();
                                intIndex = 0;
                                break;
                            case "bsm":
                            case "bst":
                            case "bsmt":
                                strStreet2 = "Bsmt";
                                strStreet = ExtCore_String.Pop (context, strStreet, strLastPart);
                                strStreet = strStreet.TrimEnd ();
                                intIndex = 0;
                                break;
                            case "1fl":
                            case "1flr":
                            case "1f":
                            case "1r":
                            case "1stfl":
                            case "1stflr":
                                strStreet2 = "1 Fl";
                                strStreet = ExtCore_String.Pop (context, strStreet, strLastPart);
                                strStreet = strStreet.TrimEnd ();
                                intIndex = 0;
                                break;
                            case "2fl":
                            case "2flr":
                            case "2f":
                            case "2r":
                            case "2ndfl":
                            case "2ndflr":
                                strStreet2 = "2 Fl";
                                strStreet = ExtCore_String.Pop (context, strStreet, strLastPart);
                                strStreet = strStreet.TrimEnd ();
                                intIndex = 0;
                                break;
                            case "3fl":
                            case "3flr":
                            case "3f":
                            case "3r":
                            case "3rdfl":
                            case "3rdflr":
                                strStreet2 = "3 Fl";
                                strStreet = ExtCore_String.Pop (context, strStreet, strLastPart);
                                strStreet = strStreet.TrimEnd ();
                                intIndex = 0;
                                break;
                        }
                    }
                }
            }
            // When no single-word rule matched, two-word floor endings are tried; the number
            // passed to Pop is the length of the matched suffix, e.g. 4 for " 1 f" and 6 for " 1
            // flr".
            if (intIndex == -1 && strStreet.ToLower ().EndsWith (" 1 f"))// remove apartment
            {
                strStreet2 = "1 Fl";
                strStreet = ExtCore_String.Pop (context, strStreet, 4);
                strStreet = strStreet.TrimEnd ();
                intIndex = 0;
            }
            if (intIndex == -1 && strStreet.ToLower ().EndsWith (" 1 fl"))// remove apartment
            {
                strStreet2 = "1 Fl";
                strStreet = ExtCore_String.Pop (context, strStreet, 5);
                strStreet = strStreet.TrimEnd ();
                intIndex = 0;
            }
            if (intIndex == -1 && strStreet.ToLower ().EndsWith (" 1 flr"))// remove apartment
            {
                strStreet2 = "1 Fl";
                strStreet = ExtCore_String.Pop (context, strStreet, 6);
                strStreet = strStreet.TrimEnd ();
                intIndex = 0;
            }
            if (intIndex == -1 && strStreet.ToLower ().EndsWith (" 2 f"))// remove apartment
            {
                strStreet2 = "2 Fl";
                strStreet = ExtCore_String.Pop (context, strStreet, 4);
                strStreet = strStreet.TrimEnd ();
                intIndex = 0;
            }
            if (intIndex == -1 && strStreet.ToLower ().EndsWith (" 2 fl"))// remove apartment
            {
                strStreet2 = "2 Fl";
                strStreet = ExtCore_String.Pop (context, strStreet, 5);
                strStreet = strStreet.TrimEnd ();
                intIndex = 0;
            }
            if (intIndex == -1 && strStreet.ToLower ().EndsWith (" 2 flr"))// remove apartment
            {
                strStreet2 = "2 Fl";
                strStreet = ExtCore_String.Pop (context, strStreet, 6);
                strStreet = strStreet.TrimEnd ();
                intIndex = 0;
            }
            if (intIndex == -1 && strStreet.ToLower ().EndsWith (" 3 f"))// remove apartment
            {
                strStreet2 = "3 Fl";
                strStreet = ExtCore_String.Pop (context, strStreet, 4);
                strStreet = strStreet.TrimEnd ();
                intIndex = 0;
            }
            if (intIndex == -1 && strStreet.ToLower ().EndsWith (" 3 fl"))// remove apartment
            {
                strStreet2 = "3 Fl";
                strStreet = ExtCore_String.Pop (context, strStreet, 5);
                strStreet = strStreet.TrimEnd ();
                intIndex = 0;
            }
            if (intIndex == -1 && strStreet.ToLower ().EndsWith (" 3 flr"))// remove apartment
            {
                strStreet2 = "3 Fl";
                strStreet = ExtCore_String.Pop (context, strStreet, 6);
                strStreet = strStreet.TrimEnd ();
                intIndex = 0;
            }
        }

        /// <summary>
        /// Returns whether any of the five fields changed, starting from a fresh flag.
        /// </summary>
        public static bool Conform_Street_CompassDirLeft_Static (TrlCore_Context context, ref string strStreet, ref string strStreet2, ref string strStreetName, ref string strStreetNumber, ref string strStreetFraction)
        {
            bool  flgUpdated = false;
            Conform_Street_CompassDirLeft_Static (context, ref strStreet, ref strStreet2, ref strStreetName, ref strStreetNumber, ref strStreetFraction, ref flgUpdated);
            return flgUpdated;
        }

        /// <summary>
        /// Variant of Conform_Street_Static that, for names of three or more words, always calls
        /// Conform_Street_Direction_Right, leaves out the "Apt Apt" clean-up and the second ordinal
        /// step, and writes progress lines to the console; the other steps run in the same order.
        /// </summary>
        public static void Conform_Street_CompassDirLeft_Static (TrlCore_Context context, ref string strStreet, ref string strStreet2, ref string strStreetName, ref string strStreetNumber, ref string strStreetFraction, ref bool flgUpdated)
        {
            string[]    strParts;
            string      strWork = "";
            string      strWork2;
            string      strTokenWork;
            string      strDirectionWork;
            string      strStreetNumberWork;
            string      strStreetFractionWork;
            string      strStreetNameWork;

            // The street-change table is loaded before any GetUpdatedStreetToken_Static call
            // below.
            context.@global.LoadStreetChanges ();
            // step 1: clean up blanks

            strWork = strStreet.Trim ();
            // Leading zeros are stripped, e.g. "0012 Main St" becomes "12 Main St"; a street made
            // only of zeros becomes empty.
            while (strWork.StartsWith ("0"))
            {
                strWork = strWork.Remove (0, 1);
            }
            // Runs of two to four blanks collapse to one: the triple pass turns four blanks into
            // two and the double pass finishes the job.
            strWork = strWork.Replace ("   ", " ");
            strWork = strWork.Replace ("  ", " ");
            // A period or hyphen followed by a blank becomes a single blank, so "N. Main St."
            // becomes "N Main St."; a final period with nothing after it stays.
            strWork = strWork.Replace (". ", " ");
            strWork = strWork.Replace ("- ", " ");
            strWork2 = strStreet2.Trim ();
            strWork2 = strWork2.Replace ("   ", " ");
            strWork2 = strWork2.Replace ("  ", " ");
            strWork2 = strWork2.Replace (". ", " ");
            strWork2 = strWork2.Replace ("- ", " ");
            // A PO box line returns as soon as it is recognized: only Street is rewritten, and
            // Street2 and the split fields keep their old values.
            strWork = Conform_Street_POBox (context, strWork);
            ExtCore_Console.WriteLine (context, ExtCore_Debug.GetSourceLoc ("Conform_Street_CompassDirLeft_Static") + " po box exited with " + strWork);
            if (strWork.StartsWith ("PO Box"))
            {
                if (strWork != strStreet)
                {
                    flgUpdated = true;
                    strStreet = strWork;
                }
                return;
            }
            // Units are split off before the name is parsed so they never reach
            // ExtractStreetParts; Street2 then gets its own PO box rewrite.
            Conform_Street_Apartment (context, ref strWork, ref strWork2);
            strWork2 = Conform_Street_POBox (context, strWork2);
            // ExtractStreetParts divides the line into name, number and fraction text; only the
            // name is broken into words and reworked.
            ExtCore_Util.ExtractStreetParts (context, strWork, out strStreetNameWork, out strStreetNumberWork, out strStreetFractionWork);
            strParts = strStreetNameWork.Split (null);
            ExtCore_Console.WriteLine (context, ExtCore_Debug.GetSourceLoc ("Conform_Street_CompassDirLeft_Static") + " - strStreetNumberWork = \"" + strStreetNumberWork + "\"");
            // A one-word name passes through unchanged, and only the number and fraction are
            // rebuilt around it.
            if (strParts.Length >= 2)
            {
                if (strParts.Length == 2)
                {
                    // only 2 parts, check to see if only the last part is compass direction
                    strDirectionWork = Conform_Street_ExpandCompassDir (context, strParts[1], out bool flgResult);
                    if (flgResult)
                    {
                        // first make sure that the name is not the compass direction and the name is missing
                        strTokenWork = context.@global.GetUpdatedStreetToken_Static(strParts[0]);
                        if (IsGenericStreetType (context, strTokenWork))
                        {
                            strParts[1] = strParts[0];
                            strParts[0] = strDirectionWork;
                        }
                        strParts[1] = context.@global.GetUpdatedStreetToken_Static(strParts[1]);
                    }
                    else
                    {
                        strParts[1] = context.@global.GetUpdatedStreetToken_Static(strParts[1]);
                        if (IsGenericStreetType (context, strParts[1]))
                        {
                            strParts[0] = Conform_Street_NumberedStreet(context, strParts[0], strParts[1]);
                        }
                    }
                }
                else
                {
                    // Direction placement here is always the right-hand form, whatever conform
                    // method the committee uses; the token lookup then runs on every word except
                    // the first.
                    Conform_Street_Direction_Right (context, strParts);
                    for (int i = 1;i < strParts.Length;i++)
                    {
                        strParts[i] = context.@global.GetUpdatedStreetToken_Static(strParts[i]);
                    }
                    if (IsGenericStreetType (context, strParts[1]))
                    {
                        strParts[0] = Conform_Street_NumberedStreet (context, strParts[0], strParts[1]);
                    }
                }
            }
            strWork = "";
            // The rebuilt line starts with the number minus leading zeros, e.g. "007" gives "7".
            for (int i = 0;i < strStreetNumberWork.Length;i++)
            {
                if (strWork.Length != 0 || strStreetNumberWork[i] != '0')
                {
                    strWork += strStreetNumberWork[i].ToString ();
                }
            }
            // Fraction values .250, .500 and .750 come back as 1/4, 1/2 and 3/4 after the number;
            // any other fraction value is left out of the rebuilt line.
            switch (strStreetFractionWork)
            {
                case ".250":
                    strWork += " 1/4";
                    break;
                case ".500":
                    strWork += " 1/2";
                    break;
                case ".750":
                    strWork += " 3/4";
                    break;
            }
            // Words are joined with single blanks, and no blank is put before the first word when
            // there is no number.
            for (int i = 0; i < strParts.Length; i++)
            {
                if (strWork.Length != 0)
                {
                    strWork += " ";
                }
                strWork += strParts[i];
            }
            strWork = strWork.TrimEnd ();
            strWork2 = strWork2.TrimEnd ();
            if (strStreet != strWork)
            {
                strStreet = strWork;
                flgUpdated = true;
            }
            if (strStreet2 != strWork2)
            {
                strStreet2 = strWork2;
                flgUpdated = true;
            }
            ExtCore_Console.WriteLine (context, ExtCore_Debug.GetSourceLoc ("Conform_Street_CompassDirLeft_Static") + " - strStreetNumberWork = \"" + strStreetNumberWork + "\"");
            // The rebuilt line is split again so that name, number and fraction always match the
            // new Street text.
            ExtCore_Util.ExtractStreetParts (context, strWork, out strStreetNameWork, out strStreetNumberWork, out strStreetFractionWork);
            ExtCore_Console.WriteLine (context, ExtCore_Debug.GetSourceLoc ("Conform_Street_CompassDirLeft_Static") + " - strStreetNumberWork = \"" + strStreetNumberWork + "\"");
            if (strStreetName != strStreetNameWork)
            {
                strStreetName = strStreetNameWork;
                flgUpdated = true;
            }
            if (strStreetNumber != strStreetNumberWork)
            {
                strStreetNumber = strStreetNumberWork;
                flgUpdated = true;
            }
            if (strStreetFraction != strStreetFractionWork)
            {
                strStreetFraction = strStreetFractionWork;
                flgUpdated = true;
            }
            ExtCore_Console.WriteLine (context, ExtCore_Debug.GetSourceLoc ("Conform_Street_CompassDirLeft_Static") + " - strStreetNumber = \"" + strStreetNumber + "\"");
        }

        /// <summary>
        /// Conform method CompassDirLeft (46639) moves directions to the front; every other method value moves
        /// them to the end.
        /// </summary>
        public static void Conform_Street_Direction (TrlCore_Context context, int intAddressConformMethod, string[] strParts)
        {
            if (intAddressConformMethod == (int)TrlCore_Enum_AddressConformMethod.CompassDirLeft)
            {
                Conform_Street_Direction_Left (context, strParts);
            }
            else
            {
                Conform_Street_Direction_Right (context, strParts);
            }
        }

        /// <summary>
        /// Moves a compass direction to the front of a name of three or more words, changing the
        /// array in place. Checks run in order: a leading direction ends the method; otherwise a
        /// trailing one moves to the front; otherwise, for exactly three words not starting with
        /// "Old", a middle direction swaps with the first word.
        /// </summary>
        public static void Conform_Street_Direction_Left (TrlCore_Context context, string[] strParts)
        {
            string      strTempPrefix;
            string      strTempPostfix;

            // With fewer than three words nothing is reordered; two-word names are handled by the
            // caller.
            if (strParts.Length < 3)
            {
                return;
            }
            strTempPrefix = strParts[0];
            strTempPrefix = Conform_Street_AbbrevCompassDir (context, strTempPrefix);
            strParts[0] = strTempPrefix;
            // The first word is stored back in abbreviated form even when nothing moves, e.g.
            // "North" becomes "N".
            switch (strTempPrefix)
            {
                case "NE":			// prefix compass direction so no need to move
                case "NW":			// prefix compass direction so no need to move
                case "SE":			// prefix compass direction so no need to move
                case "SW":			// prefix compass direction so no need to move
                case "E":			// prefix compass direction so no need to move
                case "N":			// prefix compass direction so no need to move
                case "S":			// prefix compass direction so no need to move
                case "W":			// prefix compass direction so no need to move
                    return;
                default:
                    strTempPostfix = strParts[strParts.Length - 1];
                    strTempPostfix = Conform_Street_AbbrevCompassDir (context, strTempPostfix);
                    strParts[strParts.Length - 1] = strTempPostfix;
                    switch (strTempPostfix)
                    {
                        case "NE":		// postfix compass direction so move into prefix position
                        case "NW":		// postfix compass direction so move into prefix position
                        case "SE":		// postfix compass direction so move into prefix position
                        case "SW":		// postfix compass direction so move into prefix position
                        case "E":		// postfix compass direction so move into prefix position
                        case "N":		// postfix compass direction so move into prefix position
                        case "S":		// postfix compass direction so move into prefix position
                        case "W":		// postfix compass direction so move into prefix position
                            // Shifts every word one place right, the overlapping copy being
                            // handled by Array.ConstrainedCopy, and puts the direction first:
                            // ["Main","St","N"] becomes ["N","Main","St"].
                            Array.ConstrainedCopy (strParts, 0, strParts, 1, strParts.Length - 1);
                            strParts[0] = strTempPostfix;
                            return;
                        default:
                            if (strParts.Length == 3)
                            {
                                strTempPrefix = strParts[0];
                                // Names beginning with "Old" in any case keep their order;
                                // otherwise ["Main","N","St"] becomes ["N","Main","St"].
                                if (strTempPrefix.ToLower () != "old")
                                {
                                    strTempPostfix = strParts[1];
                                    strTempPostfix = Conform_Street_AbbrevCompassDir (context, strTempPostfix);
                                    strParts[1] = strTempPostfix;
                                    switch (strTempPostfix)
                                    {
                                        case "NE":		// move into prefix position
                                        case "NW":		// move into prefix position
                                        case "SE":		// move into prefix position
                                        case "SW":		// move into prefix position
                                        case "E":		// move into prefix position
                                        case "N":		// move into prefix position
                                        case "S":		// move into prefix position
                                        case "W":		// move into prefix position
                                            strParts[0] = strTempPostfix;
                                            strParts[1] = strTempPrefix;
                                            return;
                                    }
                                }
                            }
                            return;
                    }
            }
        }

        /// <summary>
        /// Mirror of the left-hand version: moves a compass direction to the end of a name of three
        /// or more words, in place.
        /// </summary>
        public static void Conform_Street_Direction_Right (TrlCore_Context context, string[] strParts)
        {
            string      strTempPrefix;
            string      strTempPostfix;

            if (strParts.Length < 3)
            {
                return;
            }
            strTempPostfix = strParts[strParts.Length - 1];
            strTempPostfix = Conform_Street_AbbrevCompassDir (context, strTempPostfix);
            strParts[strParts.Length - 1] = strTempPostfix;
            // A trailing direction is abbreviated and left where it is.
            switch (strTempPostfix)
            {
                case "NE":			// postfix compass direction so no need to move
                case "NW":			// postfix compass direction so no need to move
                case "SE":			// postfix compass direction so no need to move
                case "SW":			// postfix compass direction so no need to move
                case "E":			// postfix compass direction so no need to move
                case "N":			// postfix compass direction so no need to move
                case "S":			// postfix compass direction so no need to move
                case "W":			// postfix compass direction so no need to move
                    return;
                default:
                    // The second-to-last word is compared as is, without abbreviation, so only
                    // exact upper-case forms swap with the last word: ["Main","N","St"] becomes
                    // ["Main","St","N"].
                    strTempPrefix = strParts[strParts.Length - 2];
                    switch (strTempPrefix)
                    {
                        case "NE":
                        case "NW":
                        case "SE":
                        case "SW":
                        case "E":
                        case "N":
                        case "S":
                        case "W":
                            strParts[strParts.Length - 1] = strTempPrefix;
                            strParts[strParts.Length - 2] = strTempPostfix;
                            return;
                        default:
                            // Last case: a leading direction, abbreviated, moves to the end.
                            strTempPrefix = strParts[0];
                            strTempPrefix = Conform_Street_AbbrevCompassDir (context, strTempPrefix);
                            strParts[0] = strTempPrefix;
                            switch (strTempPrefix)
                            {
                                case "NE":		// prefix compass direction so move into postfix position
                                case "NW":		// prefix compass direction so move into postfix position
                                case "SE":		// prefix compass direction so move into postfix position
                                case "SW":		// prefix compass direction so move into postfix position
                                case "E":		// prefix compass direction so move into postfix position
                                case "N":		// prefix compass direction so move into postfix position
                                case "S":		// prefix compass direction so move into postfix position
                                case "W":		// prefix compass direction so move into postfix position
                                    // Shifts the words one place left and appends the direction:
                                    // ["N","Main","St"] becomes ["Main","St","N"].
                                    Array.ConstrainedCopy (strParts, 1, strParts, 0, strParts.Length - 1);
                                    strParts[strParts.Length - 1] = strTempPrefix;
                                    return;
                            }
                            return;
                    }
            }
        }

        /// <summary>
        /// Like the abbreviation helper, but single directions are spelled out (N gives North)
        /// while diagonals stay as two letters; flgDirection reports whether the token was a
        /// direction, and a non-direction is returned unchanged.
        /// </summary>
        public static string Conform_Street_ExpandCompassDir (TrlCore_Context context, string strSource, out bool flgDirection)
        {
            string  strResult = strSource;
            flgDirection = true;
            switch (strSource.ToUpper ())
            {
                case "NORTH":
                case "NO.":
                case "NO":
                case "N.":
                case "N":
                    strResult = "North";
                    break;
                case "SOUTH":
                case "SO.":
                case "SO":
                case "S.":
                case "S":
                    strResult = "South";
                    break;
                case "E.":
                case "EAST":
                case "E":
                    strResult = "East";
                    break;
                case "W.":
                case "WEST":
                case "W":
                    strResult = "West";
                    break;
                case "NW.":
                case "NW":
                case "N.W.":
                    strResult = "NW";
                    break;
                case "NE.":
                case "NE":
                case "N.E.":
                    strResult = "NE";
                    break;
                case "SW.":
                case "SW":
                case "S.W.":
                    strResult = "SW";
                    break;
                case "SE.":
                case "SE":
                case "S.E.":
                    strResult = "SE";
                    break;
                default:
                    flgDirection = false;
                    break;
            }
            return strResult;
        }


        /// <summary>
        /// Turns a street number into its ordinal form when the next word is Ave, Cir, Ct, Pl or
        /// St, and for any next word turns a spelled-out First to Nineteenth into digits; with no
        /// matching rule the source comes back unchanged.
        /// </summary>
        public static string Conform_Street_NumberedStreet (TrlCore_Context context, string strSource, string strTokenAfter)
        {
            string    strResult;
            ExtCore_Console.WriteLine (context, ExtCore_Debug.GetSourceLoc ("Conform_Street_NumberedStreet") + " - strSource = " + strSource);
            // Only these five types get numeric suffixes; other generic types such as Rd or Dr go
            // straight to the word table.
            if (strTokenAfter == "Ave" || strTokenAfter == "Cir" || strTokenAfter == "Ct" || strTokenAfter == "Pl" || strTokenAfter == "St")
            {
                // Wrong teen suffixes are corrected first, e.g. "11st" gives "11th" and "112nd"
                // gives "112th".
                if (strSource.EndsWith ("11st"))
                {
                    strResult = strSource.Replace ("11st", "11th");
                    return strResult;
                }
                if (strSource.EndsWith ("12nd"))
                {
                    strResult = strSource.Replace ("12nd", "12th");
                    return strResult;
                }
                if (strSource.EndsWith ("13rd"))
                {
                    strResult = strSource.Replace ("13rd", "13th");
                    return strResult;
                }
                // For a numeric source the last digit picks the suffix; 0 and 4 to 9 always take
                // "th", e.g. "20" gives "20th".
                if (ExtCore_Util.IsNumeric (context, strSource))
                {
                    switch (strSource[strSource.Length - 1])
                    {
                        case '0':
                        case '4':
                        case '5':
                        case '6':
                        case '7':
                        case '8':
                        case '9':
                            strResult = strSource + "th";
                            return strResult;
                        // 1, 2 and 3 take st, nd and rd unless the digit before is 1: "21" gives
                        // "21st", "111" gives "111th", "3" gives "3rd".
                        case '1':
                            if (strSource.Length >= 2)
                            {
                                if (strSource[strSource.Length - 2] == '1')
                                {
                                    strResult = strSource + "th";// 11th Street
                                }
                                else
                                {
                                    strResult = strSource + "st";// 31st Street
                                }
                            }
                            else
                            {
                                strResult = strSource + "st";// 1st Street
                            }
                            return strResult;
                        case '2':
                            if (strSource.Length >= 2)
                            {
                                if (strSource[strSource.Length - 2] == '1')
                                {
                                    strResult = strSource + "th";// 12th Street
                                }
                                else
                                {
                                    strResult = strSource + "nd";// 32nd Street
                                }
                            }
                            else
                            {
                                strResult = strSource + "nd";// 2nd Street
                            }
                            return strResult;
                        case '3':
                            if (strSource.Length >= 2)
                            {
                                if (strSource[strSource.Length - 2] == '1')
                                {
                                    strResult = strSource + "th";// 13th Street
                                }
                                else
                                {
                                    strResult = strSource + "rd";// 33rd Street
                                }
                            }
                            else
                            {
                                strResult = strSource + "rd";// 3rd Street
                            }
                            return strResult;
                    }
                }
            }
            ExtCore_Console.WriteLine (context, ExtCore_Debug.GetSourceLoc ("Conform_Street_NumberedStreet"));
            // The word table matches exact case only, so "First" gives "1st" but "FIRST" stays;
            // words past Nineteenth are not converted.
            switch (strSource)
            {
                case "First":
                    strResult = "1st";
                    break;
                case "Second":
                    strResult = "2nd";
                    break;
                case "Third":
                    strResult = "3rd";
                    break;
                case "Fourth":
                    strResult = "4th";
                    break;
                case "Fifth":
                    strResult = "5th";
                    break;
                case "Sixth":
                    strResult = "6th";
                    break;
                case "Seventh":
                    strResult = "7th";
                    break;
                case "Eighth":
                    strResult = "8th";
                    break;
                case "Ninth":
                    strResult = "9th";
                    break;
                case "Tenth":
                    strResult = "10th";
                    break;
                case "Eleventh":
                    strResult = "11th";
                    break;
                case "Twelfth":
                    strResult = "12th";
                    break;
                case "Thirteenth":
                    strResult = "13th";
                    break;
                case "Fourteenth":
                    strResult = "14th";
                    break;
                case "Fifteenth":
                    strResult = "15th";
                    break;
                case "Sixteenth":
                    strResult = "16th";
                    break;
                case "Seventeenth":
                    strResult = "17th";
                    break;
                case "Eighteenth":
                    strResult = "18th";
                    break;
                case "Nineteenth":
                    strResult = "19th";
                    break;
                default:
                    strResult = strSource;
                    break;
            }
            return strResult;
        }

        /// <summary>
        /// Rewrites the common PO box spellings at the start of a line to "PO Box". A line that
        /// matches none of them is returned exactly as passed in, without the capitalization and
        /// blank clean-up done on the working copy.
        /// </summary>
        public static string Conform_Street_POBox (TrlCore_Context context, string strStreet)
        {
            string strWork = ExtCore_Util.SetFirstLetterToUpper (context, strStreet);
            strWork = strWork.TrimStart ();
            strWork = ExtCore_String.RemoveExtraBlanks (context, strWork);
            // Tests are prefix matches tried in order on the cleaned copy, e.g. a line starting
            // "P.O. Box 12" gives "PO Box 12"; a line already starting "PO Box" is returned in its
            // cleaned form.
            if (strWork.StartsWith ("Box "))                               // No abbr.
            {
                strWork = strWork.Replace ("Box", "PO Box");
            }
            else if (strWork.StartsWith ("P.O. Box"))                       // Abbr.
            {
                strWork = strWork.Replace ("P.O. Box", "PO Box");
            }
            else if (strWork.StartsWith ("P O Box"))                        // Abbr.
            {
                strWork = strWork.Replace ("P O Box", "PO Box");
            }
            else if (strWork.StartsWith ("P.o Box"))                       // Abbr.
            {
                strWork = strWork.Replace ("P.o Box", "PO Box");
            }
            else if (strWork.StartsWith ("PO Box"))                        // Abbr.
            {

            }
            else
            {
                return strStreet;
            }
            return strWork;
        }


        /// <summary>
        /// Main street normalizer. It works on local copies, sets flgUpdated only when a final
        /// value differs from its input, and writes results back through the ref parameters; the
        /// conform method decides where directions go and, for CompassDirLeft, adds an ordinal
        /// step. Order: clean blanks, detect a PO box, split units into Street2, reshape the name
        /// words, rebuild the line, split it again.
        /// </summary>
        public static void Conform_Street_Static (TrlCore_Context context, int intAddressConformMethod, ref string strStreet, ref string strStreet2, ref string strStreetName, ref string strStreetNumber, ref string strStreetFraction, ref bool flgUpdated)
        {
            string[]    strParts;
            string      strWork = "";
            string      strWork2;
            string      strTokenWork;
            string      strDirectionWork;
            string      strStreetNumberWork;
            string      strStreetFractionWork;
            string      strStreetNameWork;

            // The street-change table has to be loaded before the token lookups further down.
            context.@global.LoadStreetChanges ();
            // step 1: clean up blanks

            strWork = strStreet.Trim ();
            // Leading zeros go first, e.g. "0012 Main St" becomes "12 Main St".
            while (strWork.StartsWith ("0"))
            {
                strWork = strWork.Remove (0, 1);
            }
            // The triple then double replace collapses runs of two to four blanks into one.
            strWork = strWork.Replace ("   ", " ");
            strWork = strWork.Replace ("  ", " ");
            // ". " and "- " become a blank, so "N. Main St" becomes "N Main St".
            strWork = strWork.Replace (". ", " ");
            strWork = strWork.Replace ("- ", " ");
            strWork2 = strStreet2.Trim ();
            strWork2 = strWork2.Replace ("   ", " ");
            strWork2 = strWork2.Replace ("  ", " ");
            strWork2 = strWork2.Replace (". ", " ");
            strWork2 = strWork2.Replace ("- ", " ");
            // A doubled "Apt" prefix is collapsed, e.g. "Apt Apt 4" becomes "Apt 4".
            strWork2 = strWork2.Replace ("Apt Apt", "Apt");
            strWork2 = strWork2.Replace ("Apt  Apt", "Apt");
            // A PO box in Street ends the method here; only Street can change and Street2 and the
            // split fields keep their values.
            strWork = Conform_Street_POBox (context, strWork);
            if (strWork.StartsWith ("PO Box"))
            {
                if (strWork != strStreet)
                {
                    flgUpdated = true;
                    strStreet = strWork;
                }
                return;
            }
            // Unit text is moved into Street2 before parsing, so it cannot be read as part of the
            // street name.
            Conform_Street_Apartment (context, ref strWork, ref strWork2);
            // Street2 gets the PO box rewrite on its own, so "Box 9" there becomes "PO Box 9"
            // while Street keeps the street address.
            strWork2 = Conform_Street_POBox (context, strWork2);
            // Only the name part is reworked; number and fraction are rebuilt as text afterwards.
            ExtCore_Util.ExtractStreetParts (context, strWork, out strStreetNameWork, out strStreetNumberWork, out strStreetFractionWork);
            // Split(null) splits on any white space.
            strParts = strStreetNameWork.Split (null);
            if (strParts.Length >= 2)
            {
                if (strParts.Length == 2)
                {
                    // only 2 parts, check to see if only the last part is compass direction
                    strDirectionWork = Conform_Street_ExpandCompassDir (context, strParts[1], out bool flgResult);
                    // Two-word names: when the second word is a direction and the first, after the
                    // token lookup, is a generic street type, the spelled-out direction moves to
                    // the front, e.g. "Ave N" becomes "North Ave" when the lookup yields "Ave".
                    if (flgResult)
                    {
                        // first make sure that the name is not the compass direction and the name is missing
                        strTokenWork = context.@global.GetUpdatedStreetToken_Static (strParts[0]);
                        if (IsGenericStreetType (context, strTokenWork))
                        {
                            strParts[1] = strParts[0];
                            strParts[0] = strDirectionWork;
                        }
                        strParts[1] = context.@global.GetUpdatedStreetToken_Static (strParts[1]);
                    }
                    else
                    {
                        // Otherwise the second word goes through the token lookup, and a generic
                        // type makes the first word an ordinal candidate: "21 St" becomes "21st
                        // St".
                        strParts[1] = context.@global.GetUpdatedStreetToken_Static (strParts[1]);
                        if (IsGenericStreetType (context, strParts[1]))
                        {
                            strParts[0] = Conform_Street_NumberedStreet (context, strParts[0], strParts[1]);
                        }
                    }
                }
                else
                {
                    // Three or more words: direction placement follows the conform method, then
                    // every word except the first goes through the token lookup.
                    Conform_Street_Direction (context, intAddressConformMethod, strParts);
                    for (int i = 1; i < strParts.Length; i++)
                    {
                        strParts[i] = context.@global.GetUpdatedStreetToken_Static (strParts[i]);
                    }
                    // The ordinal step looks only at the second word, which catches names like "5
                    // Ave N" after right-hand placement, giving "5th Ave N".
                    if (IsGenericStreetType (context, strParts[1]))
                    {
                        strParts[0] = Conform_Street_NumberedStreet (context, strParts[0], strParts[1]);
                    }
                    // With directions on the left the number sits second, so "N 5 Ave" becomes "N
                    // 5th Ave", assuming the lookup leaves "5" and "Ave" as they are.
                    if (intAddressConformMethod == (int)TrlCore_Enum_AddressConformMethod.CompassDirLeft)
                    {
                        strParts[1] = Conform_Street_NumberedStreet (context, strParts[1], strParts[2]);
                    }
                }
            }
            // The rebuilt line starts with the number minus any leading zeros.
            strWork = "";
            for (int i = 0; i < strStreetNumberWork.Length; i++)
            {
                if (strWork.Length != 0 || strStreetNumberWork[i] != '0')
                {
                    strWork += strStreetNumberWork[i].ToString ();
                }
            }
            // Only .250, .500 and .750 are written back as 1/4, 1/2 and 3/4; any other fraction
            // value is dropped from the line.
            switch (strStreetFractionWork)
            {
                case ".250":
                    strWork += " 1/4";
                    break;
                case ".500":
                    strWork += " 1/2";
                    break;
                case ".750":
                    strWork += " 3/4";
                    break;
            }
            // Words are appended with a single blank, and no blank precedes the first word when
            // there is no number.
            for (int i = 0; i < strParts.Length; i++)
            {
                if (strWork.Length != 0)
                {
                    strWork += " ";
                }
                strWork += strParts[i];
            }
            strWork = strWork.TrimEnd ();
            strWork2 = strWork2.TrimEnd ();
            // Each ref value and the flag change only when the final text differs from what was
            // passed in.
            if (strStreet != strWork)
            {
                strStreet = strWork;
                flgUpdated = true;
            }
            if (strStreet2 != strWork2)
            {
                strStreet2 = strWork2;
                flgUpdated = true;
            }
            // Splitting the rebuilt line again keeps StreetName, StreetNumber and StreetFraction
            // consistent with the new Street text.
            ExtCore_Util.ExtractStreetParts (context, strWork, out strStreetNameWork, out strStreetNumberWork, out strStreetFractionWork);
            if (strStreetName != strStreetNameWork)
            {
                strStreetName = strStreetNameWork;
                flgUpdated = true;
            }
            if (strStreetNumber != strStreetNumberWork)
            {
                strStreetNumber = strStreetNumberWork;
                flgUpdated = true;
            }
            if (strStreetFraction != strStreetFractionWork)
            {
                strStreetFraction = strStreetFractionWork;
                flgUpdated = true;
            }
            return;
        }

        /// <summary>
        /// Uses the committee's configured conform method.
        /// </summary>
        public static void Conform_Street_Static (TrlCore_Context context, ref string strStreet, ref string strStreet2, ref string strStreetName, ref string strStreetNumber, ref string strStreetFraction, ref bool flgUpdated)
        {
            Conform_Street_Static (context, context.@global.sqlcommitteeMaster.AddressConformMethod.Data, ref strStreet, ref strStreet2, ref strStreetName, ref strStreetNumber, ref strStreetFraction, ref flgUpdated);
        }

        /// <summary>
        /// Uses the Standard method, not the committee setting, and returns whether anything
        /// changed.
        /// </summary>
        public static bool Conform_Street_Static (TrlCore_Context context, ref string strStreet, ref string strStreet2, ref string strStreetName, ref string strStreetNumber, ref string strStreetFraction)
        {
            bool  flgUpdated = false;
            Conform_Street_Static (context, (int)TrlCore_Enum_AddressConformMethod.Standard, ref strStreet, ref strStreet2, ref strStreetName, ref strStreetNumber, ref strStreetFraction, ref flgUpdated);
            return flgUpdated;
        }

        /// <summary>
        /// Takes an explicit method and returns whether anything changed, starting from a fresh
        /// flag.
        /// </summary>
        public static bool Conform_Street_Static (TrlCore_Context context, int intAddressConformMethod, ref string strStreet, ref string strStreet2, ref string strStreetName, ref string strStreetNumber, ref string strStreetFraction)
        {
            bool flgUpdated = false;
            Conform_Street_Static (context, intAddressConformMethod, ref strStreet, ref strStreet2, ref strStreetName, ref strStreetNumber, ref strStreetFraction, ref flgUpdated);
            return flgUpdated;
        }

        /// <summary>
        /// Normalizes ZipCode in place by nation. Canada goes to its own routine; for US or a blank
        /// nation the rules below run in order; for any other nation only the trailing-hyphen rule
        /// applies. flgZeroFill restores leading zeros missing from short values.
        /// </summary>
        public void Conform_ZipCode (ref bool flgUpdated, bool flgZeroFill)
        {
            if (NationCode.Text == "CA")                   // Canada
            {
                Conform_ZipCode_Canada (ref flgUpdated);
                return;
            }
            // "12345-" becomes "12345".
            if (ZipCode.Text.Length == 6 && ZipCode.Text.EndsWith ("-"))// remove trailing -
            {
                ZipCode.Text = ZipCode.Text.Substring (0, 5);
                flgUpdated = true;
            }
            if (NationCode.Text == "US" || NationCode.Text == "")// United States
            {
                // "123456789" becomes "12345-6789".
                if (ZipCode.Text.Length == 9 && ZipCode.Text.IndexOf ("-") == -1)// add hyphen
                {
                    ZipCode.Text = ZipCode.Text.Substring (0, 5) + "-" + ZipCode.Text.Substring (5, 4);
                    flgUpdated = true;
                }
                // A ZIP+4 ending in 0000 is cut to five digits: "12345-0000" gives "12345".
                if (ZipCode.Text.Length == 10 && ZipCode.Text.EndsWith ("0000"))// remove trailing 0000
                {
                    ZipCode.Text = ZipCode.Text.Substring (0, 5);
                    flgUpdated = true;
                }
                // The hyphen position is taken once, before any zero fill, so both fill tests see
                // the original layout.
                int intHyphenPosition = ZipCode.Text.IndexOf ('-');
                if (flgZeroFill)
                {
                    // "1234" or "1234-5678" gains one leading zero. Since this lengthens the
                    // value, the two-zero test below only matches values that started with three
                    // digits, e.g. "123" gives "00123".
                    if (ZipCode.Text.Length == 4 || intHyphenPosition == 4)// add 0 to front
                    {
                        ZipCode.Text = "0" + ZipCode.Text;
                        flgUpdated = true;
                    }
                    if (ZipCode.Text.Length == 3 || intHyphenPosition == 3)// add 00 to front
                    {
                        ZipCode.Text = "00" + ZipCode.Text;
                        flgUpdated = true;
                    }
                }
                // Repeated because zero fill can create a new match: "1234-0000" is only nine
                // characters at the first check, becomes "01234-0000", and is then cut to "01234".
                if (ZipCode.Text.Length == 10 && ZipCode.Text.EndsWith ("0000"))// remove trailing 0000
                {
                    ZipCode.Text = ZipCode.Text.Substring (0, 5);
                    flgUpdated = true;
                }
            }
        }

        /// <summary>
        /// String form of Conform_ZipCode with one different rule: any nation other than CA or
        /// exactly "US", including a blank one, returns with no change, while the instance method
        /// treats blank as US.
        /// </summary>
        public static void Conform_ZipCode_Static (TrlCore_Context context, ref string strZipCode, string strNation, ref bool flgUpdated, bool flgZeroFill)
        {
            if (strNation == "CA")
            {
                Conform_ZipCode_Canada_Static (context, ref strZipCode, ref flgUpdated);
                return;
            }
            if (strNation != "US")
            {
                return;
            }
            if (strZipCode.Length == 6 && strZipCode.EndsWith ("-"))// remove trailing -
            {
                strZipCode = strZipCode.Substring (0, 5);
                flgUpdated = true;
            }
            if (strNation == "US" || strNation == "")// United States
            {
                if (strZipCode.Length == 9 && strZipCode.IndexOf ("-") == -1)// add hyphen
                {
                    strZipCode = strZipCode.Substring (0, 5) + "-" + strZipCode.Substring (5, 4);
                    flgUpdated = true;
                }
                if (strZipCode.Length == 10 && strZipCode.EndsWith ("0000"))// remove trailing 0000
                {
                    strZipCode = strZipCode.Substring (0, 5);
                    flgUpdated = true;
                }
                int intHyphenPosition = strZipCode.IndexOf ('-');
                if (flgZeroFill)
                {
                    if (strZipCode.Length == 4 || intHyphenPosition == 4)// add 0 to front
                    {
                        strZipCode = "0" + strZipCode;
                        flgUpdated = true;
                    }
                    if (strZipCode.Length == 3 || intHyphenPosition == 3)// add 00 to front
                    {
                        strZipCode = "00" + strZipCode;
                        flgUpdated = true;
                    }
                }
                if (strZipCode.Length == 10 && strZipCode.EndsWith ("0000"))// remove trailing 0000
                {
                    strZipCode = strZipCode.Substring (0, 5);
                    flgUpdated = true;
                }
            }
        }

        /// <summary>
        /// Trims, reduces doubled blanks and puts a blank into a six-character code that has none,
        /// e.g. "K1A0B1" gives "K1A 0B1", then writes back through AssignIfDifferent with the
        /// caller's flag.
        /// </summary>
        public void Conform_ZipCode_Canada (ref bool flgUpdated)
        {
            string strNew = ZipCode.Text;
            strNew = ZipCode.Text.Trim ();
            // Each pass halves a run of blanks (rounding up), so four passes reduce runs of up to
            // sixteen blanks to one: 16, 8, 4, 2, 1.
            strNew = strNew.Replace ("  ", " ");
            strNew = strNew.Replace ("  ", " ");
            strNew = strNew.Replace ("  ", " ");
            strNew = strNew.Replace ("  ", " ");
            if (ZipCode.Text.Length == 6 && ZipCode.Text.IndexOf (' ') == -1)
            {
                strNew = ZipCode.Text.Substring (0, 3) + " " + ZipCode.Text.Substring (3, 3);
            }
            ZipCode.AssignIfDifferent (strNew, ref flgUpdated);
        }

        /// <summary>
        /// String version: the normalized code is written to strZipCode and also returned, and
        /// flgUpdated is set when it differs from the original value kept in strNew.
        /// </summary>
        public static string Conform_ZipCode_Canada_Static (TrlCore_Context context, ref string strZipCode, ref bool flgUpdated)
        {
            string  strNew = strZipCode;
            strZipCode = strZipCode.Trim ();
            strZipCode = strZipCode.Replace ("  ", " ");
            strZipCode = strZipCode.Replace ("  ", " ");
            strZipCode = strZipCode.Replace ("  ", " ");
            strZipCode = strZipCode.Replace ("  ", " ");
            if (strZipCode.Length == 6 && strZipCode.IndexOf (' ') == -1)
            {
                strZipCode = strZipCode.Substring (0, 3) + " " + strZipCode.Substring (3, 3);
            }
            if (strZipCode != strNew)
            {
                flgUpdated = true;
            }
            return strZipCode;
        }

        /// <summary>
        /// Copies the district, county, precinct, MCD and user columns from another address, each
        /// through AssignIfDifferent_IfSelected with the shared flag; these are the columns
        /// ClearPoliticalIfDifferent blanks plus County and CountyCode.
        /// </summary>
        public void CopyPoliticalIfDifferent (TrlCore_SqlTable_Address sqladdress, ref bool flgUpdated)
        {
            CD.AssignIfDifferent_IfSelected (sqladdress.CD, ref flgUpdated);
            CityCouncilDistrict.AssignIfDifferent_IfSelected (sqladdress.CityCouncilDistrict, ref flgUpdated);
            COA.AssignIfDifferent_IfSelected (sqladdress.COA, ref flgUpdated);
            Commissioner_PoliceJuryDistrict.AssignIfDifferent_IfSelected (sqladdress.Commissioner_PoliceJuryDistrict, ref flgUpdated);
            County.AssignIfDifferent_IfSelected (sqladdress.County, ref flgUpdated);
            CountyCode.AssignIfDifferent_IfSelected (sqladdress.CountyCode, ref flgUpdated);
            DSF.AssignIfDifferent_IfSelected (sqladdress.DSF, ref flgUpdated);
            FIPS.AssignIfDifferent_IfSelected (sqladdress.FIPS, ref flgUpdated);
            HospitalDistrict.AssignIfDifferent_IfSelected (sqladdress.HospitalDistrict, ref flgUpdated);
            Judicial_AppealsCourtDistrict.AssignIfDifferent_IfSelected (sqladdress.Judicial_AppealsCourtDistrict, ref flgUpdated);
            Judicial_DistrictCourtDistrict.AssignIfDifferent_IfSelected (sqladdress.Judicial_DistrictCourtDistrict, ref flgUpdated);
            Judicial_JusticeofPeaceDistrict.AssignIfDifferent_IfSelected (sqladdress.Judicial_JusticeofPeaceDistrict, ref flgUpdated);
            Judicial_SupremeCourtDistrict.AssignIfDifferent_IfSelected (sqladdress.Judicial_SupremeCourtDistrict, ref flgUpdated);
            LD.AssignIfDifferent_IfSelected (sqladdress.LD, ref flgUpdated);
            LOO.AssignIfDifferent_IfSelected (sqladdress.LOO, ref flgUpdated);
            LOT.AssignIfDifferent_IfSelected (sqladdress.LOT, ref flgUpdated);
            MailCarrierRoute.AssignIfDifferent_IfSelected (sqladdress.MailCarrierRoute, ref flgUpdated);
            MailDeliveryPoint.AssignIfDifferent_IfSelected (sqladdress.MailDeliveryPoint, ref flgUpdated);
            McdName.AssignIfDifferent_IfSelected (sqladdress.McdName, ref flgUpdated);
            ParkDistrict.AssignIfDifferent_IfSelected (sqladdress.ParkDistrict, ref flgUpdated);
            PrecinctCode.AssignIfDifferent_IfSelected (sqladdress.PrecinctCode, ref flgUpdated);
            PrecinctName.AssignIfDifferent_IfSelected (sqladdress.PrecinctName, ref flgUpdated);
            PublicServiceComm.AssignIfDifferent_IfSelected (sqladdress.PublicServiceComm, ref flgUpdated);
            SchoolDistrict.AssignIfDifferent_IfSelected (sqladdress.SchoolDistrict, ref flgUpdated);
            SchoolSub_BoardDistrict.AssignIfDifferent_IfSelected (sqladdress.SchoolSub_BoardDistrict, ref flgUpdated);
            SD.AssignIfDifferent_IfSelected (sqladdress.SD, ref flgUpdated);
            SoilWaterDistrict.AssignIfDifferent_IfSelected (sqladdress.SoilWaterDistrict, ref flgUpdated);
            StateBoard_BESE.AssignIfDifferent_IfSelected (sqladdress.StateBoard_BESE, ref flgUpdated);
            StateMcdCode.AssignIfDifferent_IfSelected (sqladdress.StateMcdCode, ref flgUpdated);
            User01.AssignIfDifferent_IfSelected (sqladdress.User01, ref flgUpdated);
            User02.AssignIfDifferent_IfSelected (sqladdress.User02, ref flgUpdated);
            User03.AssignIfDifferent_IfSelected (sqladdress.User03, ref flgUpdated);
            User04.AssignIfDifferent_IfSelected (sqladdress.User04, ref flgUpdated);
            User05.AssignIfDifferent_IfSelected (sqladdress.User05, ref flgUpdated);
            User06.AssignIfDifferent_IfSelected (sqladdress.User06, ref flgUpdated);
            User07.AssignIfDifferent_IfSelected (sqladdress.User07, ref flgUpdated);
            User08.AssignIfDifferent_IfSelected (sqladdress.User08, ref flgUpdated);
            User09.AssignIfDifferent_IfSelected (sqladdress.User09, ref flgUpdated);
            User10.AssignIfDifferent_IfSelected (sqladdress.User10, ref flgUpdated);
            VoterWardCode.AssignIfDifferent_IfSelected (sqladdress.VoterWardCode, ref flgUpdated);
        }

        /// <summary>
        /// No correction step is defined for this table.
        /// </summary>
        public override void Correct (ExtCore_SqlConn sqlconn)
        {
        }

        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo ()
        {
            // Returns every public property and every public or non-public instance field of the
            // runtime type, so when this class is the runtime type its private retired fields are
            // included.
            return (GetType ().GetProperties (), GetType ().GetFields (BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
        }

        // ***** Core Methods

        private void UpdateGeoCodeSourceIDTodefaultZero (ExtCore_SqlConn sqlconn)
        {
            // One-time change that makes GeoCodeSourceId default to zero, guarded by a registry
            // flag. If the flag is set it does nothing; if the column is already NOT NULL it only
            // records the flag; otherwise it drops the update trigger, turns nulls into zeros,
            // alters the column, recreates the trigger and records the flag.
            ExtCore_SqlTable_Registry       sqlregistry = new ExtCore_SqlTable_Registry (context, sqldatabase, true);
            // The registry key values here are the same ones SetRegistryForGeocodeID writes, so
            // the two calls must stay in step.
            bool     flgAlreadyZeroDefault = sqlregistry.GetRegistryBool (null, 0, 100004, 0, false);
            if (flgAlreadyZeroDefault)
            {
                return;
            }
            if (isAlreadyNotNull_GeoCodeSourceId (sqlconn, sqlregistry))
            {
                SetRegistryForGeocodeID (sqlconn, sqlregistry);
                return;
            }
            // The table's update trigger is removed before nulls are replaced and the column
            // altered, and is recreated afterwards.
            DeleteTrigger_Update (sqlconn);
            ReplaceNullsWithZeros (sqlconn, GeoCodeSourceId);
            SqlAlterColumn_DefaultZeroIfNotNullable (sqlconn, GeoCodeSourceId);
            CreateTrigger_Update (sqlconn);

            SetRegistryForGeocodeID (sqlconn, sqlregistry);
        }

        /// <summary>
        /// Records the flag only after confirming the column really is NOT NULL, so if the alter
        /// did not take effect the flag stays unset and the change is attempted again later.
        /// </summary>
        private void SetRegistryForGeocodeID (ExtCore_SqlConn sqlconn, ExtCore_SqlTable_Registry registry)
        {
            if (isAlreadyNotNull_GeoCodeSourceId (sqlconn, registry) == false)
            {
                return;
            }
            // The registry table's own triggers are dropped while the flag is written and
            // recreated afterwards, update first, then insert.
            registry.DeleteTrigger_Update (sqlconn);
            registry.DeleteTrigger_Insert (sqlconn);
            registry.SetRegistryBool (sqlconn, 0, 100004, 0, true);
            registry.CreateTrigger_Update (sqlconn);
            registry.CreateTrigger_Insert (sqlconn);
        }

        private bool isAlreadyNotNull_GeoCodeSourceId (ExtCore_SqlConn sqlconn, ExtCore_SqlTable_Registry registry)
        {
            object result;
            // COLUMNPROPERTY returns 1 for a nullable column, 0 for not-null, and NULL when the
            // table or column cannot be found. The schema name "AlrolorUser" is fixed in this
            // query.
            SqlDataReader sqldatareader = sqldatabase.ExecuteReader (sqlconn, "SELECT COLUMNPROPERTY(OBJECT_ID('AlrolorUser." + TableName + "', 'U'), '" + GeoCodeSourceId.Name + "', 'AllowsNull');");
            // Reads the single value of the first row; the reader is closed and disposed even when
            // the read throws.
            try
            {
                sqldatareader.Read ();
                result = sqldatareader.GetValue (0);
            }
            finally
            {
                sqldatareader.Close ();
                sqldatareader.Dispose ();
            }
            // Starts as true (nullable): a NULL result arrives as DBNull, which Convert.ToBoolean
            // rejects, so a missing table or column counts as nullable. 1 gives true and 0 gives
            // false, and the method returns the negation, true only for a NOT NULL column.
            bool flgResult = true;
            try
            {
                flgResult = Convert.ToBoolean (result);
            }
            catch (Exception) { };
            return (!flgResult);
        }

        /// <summary>
        /// No extra descriptors are created here; each descriptor property builds itself on first
        /// read.
        /// </summary>
        public override void CreateDescriptors ()
        {
        }

        /// <summary>
        /// Generates the insert-if-not-found stored procedure. With the UpdateWhenFound bit off it
        /// looks up the address by the seven key columns and inserts it when missing; with the bit
        /// on it also reads the refreshable columns and updates those whose new value is non-empty
        /// and different. In both cases the id comes back through the OUTPUT parameter.
        /// </summary>
        public void CreateSQLProc_InsertIfNotFound (ExtCore_SqlConn sqlconn)
        {
            string          strSql = "";
            StringBuilder   stringbuilder = new StringBuilder (4000);
            string          strProcedureName;

            List<ExtCore_DescObj>   sequencedFieldList;

            // Descriptors are created before GetSequencedFieldList runs, so the list is taken from
            // fully built descriptors.
            CreatePropertyDescriptors ();

            // The procedure name is the table name plus a fixed suffix, so a different table name
            // gives a different procedure.
            strProcedureName = TableName + "_PR044963";
            sequencedFieldList = GetSequencedFieldList ();
            // The drop fails when the procedure does not exist yet; that error is swallowed so the
            // create always follows.
            try
            {
                strSql = "DROP PROC " + strProcedureName + "\n";
                SqlExecuteNonQuery (sqlconn, strSql);
            }
            catch (Exception) { };
            stringbuilder.AppendLine ("CREATE PROC " + strProcedureName);
            // One input parameter per sequenced column, then the flag with default 0, then the id
            // as OUTPUT.
            stringbuilder.Append (CreateSQLParameterList (null, sequencedFieldList, true));
            stringbuilder.AppendLine ("," + ExtCore_SqlVar.UpdateWhenFound + " bit = 0");
            // The body refers to the id through AddressId.SqlVarName, so this literal name and
            // that property must agree for the id to come back through the OUTPUT parameter.
            stringbuilder.AppendLine (",@CL044699 int OUTPUT");
            stringbuilder.AppendLine ("AS");
            // The id starts as NULL so that "not found" can be detected after either lookup.
            stringbuilder.AppendLine ("SET " + AddressId.SqlVarName + " = NULL");
            stringbuilder.AppendLine ("IF " + ExtCore_SqlVar.UpdateWhenFound + "=1");
            stringbuilder.AppendLine ("BEGIN");
            CreateSQLProc_InsertIfNotFound_SelectForUpdate (stringbuilder, sequencedFieldList);
            stringbuilder.AppendLine ("END");
            stringbuilder.AppendLine ("ELSE");
            stringbuilder.AppendLine ("BEGIN");
            // Plain lookup on the same seven columns that DefineConstraints makes unique, so at
            // most one row matches.
            stringbuilder.AppendLine ("  SELECT " + AddressId.SqlVarName + " = " + AddressId.Name + " FROM TB044697 WHERE ");
            stringbuilder.AppendLine (NationCode.Name + " = " + NationCode.SqlVarName + " AND ");
            stringbuilder.AppendLine (State.Name + " = " + State.SqlVarName + " AND ");
            stringbuilder.AppendLine (City.Name + " = " + City.SqlVarName + " AND ");
            stringbuilder.AppendLine (Street.Name + " = " + Street.SqlVarName + " AND ");
            stringbuilder.AppendLine (Street2.Name + " = " + Street2.SqlVarName + " AND ");
            stringbuilder.AppendLine (Street3.Name + " = " + Street3.SqlVarName + " AND ");
            stringbuilder.AppendLine (ZipCode.Name + " = " + ZipCode.SqlVarName);
            stringbuilder.AppendLine ("END");
            // A NULL id after the lookup means no match and leads to the insert; a found id leads
            // to the update only when the flag was passed as 1.
            stringbuilder.AppendLine ("IF " + AddressId.SqlVarName + " IS NULL");
            stringbuilder.AppendLine ("BEGIN");
            CreateSQLProc_InsertIfNotFound_Insert (stringbuilder);
            stringbuilder.AppendLine ("END");
            stringbuilder.AppendLine ("ELSE");
            stringbuilder.AppendLine ("BEGIN");
            stringbuilder.AppendLine ("  IF " + ExtCore_SqlVar.UpdateWhenFound + "=1");
            stringbuilder.AppendLine ("  BEGIN");
            CreateSQLProc_InsertIfNotFound_Update (stringbuilder, sequencedFieldList);
            stringbuilder.AppendLine ("  END");
            stringbuilder.AppendLine ("END");
            strSql = stringbuilder.ToString ();
            // Creation errors are swallowed, except in developer mode where they are written to
            // the console and shown.
            try
            {
                SqlExecuteNonQuery (sqlconn, strSql);
            }
            catch (Exception exception)
            {
                if (context.@global.Developer)
                {
                    ExtCore_Console.WriteLine (context, ExtCore_Debug.GetSourceLoc ("CreateSQLProc_InsertIfNotFound") + " - unable to create procedure -- error = \n" + exception.GetMessage ());
                    ExtCore_Util.DisplayError (context, ExtCore_Debug.GetSourceLoc ("CreateSQLProc_InsertIfNotFound") + " - unable to create procedure -- error = \n" + exception.GetMessage ());
                }
            }
        }

        public void CreateSQLProc_InsertIfNotFound_DeclareVariables(StringBuilder stringbuilder, List<ExtCore_DescObj> descriptorList)
        {
            ExtCore_DescDecimal     ddecimal;
            ExtCore_DescObj         descObj;
            string                  strWork;

            for (int i = 0;i < descriptorList.Count;i++)
            {
                descObj = descriptorList[i];
                if (descObj.UpdateWhenFound)
                {
                    strWork = "DECLARE @CUR_" + descObj.Name;
                    if (descObj is ExtCore_DescDecimal)
                    {
                        if (descObj.IsFloatTypeNeededToCircumventSqlBug ())
                        {
                            strWork += " float";
                        }
                        else
                        {
                            ddecimal = (ExtCore_DescDecimal)descObj;
                            strWork += String.Format(" decimal({0},{1})", ddecimal.Precision, ddecimal.DecimalPositions);
                        }
                    }
                    else if (descObj is ExtCore_DescString)
                    {
                        if (((ExtCore_DescString)descObj).MaxLength > 255)
                        {
                            strWork += " varchar(8000)";
                        }
                        else
                        {
                            strWork += " varchar(255)";
                        }
                    }
                    else
                    {
                        throw new ExtCore_Exception ("code missing to support this descriptor type");
                    }
                    strWork += ";";
                    stringbuilder.AppendLine (strWork);
                }
            }
        }

        /// <summary>
        /// Inserts every column through the base column and value lists, raises an error unless
        /// exactly one row went in, and stores the new identity in the id variable.
        /// </summary>
        public void CreateSQLProc_InsertIfNotFound_Insert (StringBuilder stringbuilder)
        {
            stringbuilder.AppendLine ("INSERT INTO TB044697 WITH (ROWLOCK)");
            stringbuilder.AppendLine ("(");
            stringbuilder.Append (CreateSQLColumnList ((List<ExtCore_DescObj>)null, true));
            stringbuilder.AppendLine (")");
            stringbuilder.AppendLine ("VALUES");
            stringbuilder.AppendLine ("(");
            stringbuilder.Append (CreateSQLValueList (null, (List<ExtCore_DescObj>)null, true));
            stringbuilder.AppendLine (")");
            // Severity 11 makes RAISERROR a real error rather than an informational message, so
            // the calling SQL statement fails.
            stringbuilder.AppendLine ("IF @@ROWCOUNT <> 1");
            stringbuilder.AppendLine ("   RAISERROR ('InsertAddress - Unable to create address record', 11, 1)");
            // SCOPE_IDENTITY gives the identity from this procedure's own insert, not one produced
            // inside a trigger.
            stringbuilder.AppendLine ("SET " + AddressId.SqlVarName + " = SCOPE_IDENTITY()");
        }

        public void CreateSQLProc_InsertIfNotFound_SelectForUpdate (StringBuilder stringbuilder, List<ExtCore_DescObj> descriptorList)
        {
            int                     intIndex;
            ExtCore_DescDecimal     ddecimal;
            ExtCore_DescObj         descObj;
            string                  strWork;

            for (intIndex = 0;intIndex < descriptorList.Count;intIndex++)
            {
                descObj = descriptorList[intIndex];
                if (descObj.UpdateWhenFound)
                {
                    strWork = "DECLARE @CUR_" + descObj.Name;
                    if (descObj is ExtCore_DescDecimal)
                    {
                        if (descObj.IsFloatTypeNeededToCircumventSqlBug ())
                        {
                            strWork += " float";
                        }
                        else
                        {
                            ddecimal = (ExtCore_DescDecimal)descObj;
                            strWork += String.Format(" decimal({0},{1})", ddecimal.Precision, ddecimal.DecimalPositions);
                        }
                    }
                    else if (descObj is ExtCore_DescString)
                    {
                        if (((ExtCore_DescString)descObj).MaxLength > 255)
                        {
                            strWork += " varchar(8000)";
                        }
                        else
                        {
                            strWork += " varchar(255)";
                        }
                    }
                    else
                    {
                        throw new ExtCore_Exception ("code missing to support this descriptor type");
                    }
                    strWork += ";";
                    stringbuilder.AppendLine (strWork);
                }
            }
            // The select list reads as "<id var> = <id column>,@CUR_<col>=<col>,..." with one
            // entry per refreshable column.
            stringbuilder.Append ("SELECT " + AddressId.SqlVarName + " = " + AddressId.Name);
            for (intIndex = 0;intIndex < descriptorList.Count;intIndex++)
            {
                descObj = descriptorList[intIndex];
                if (descObj.UpdateWhenFound)
                {
                    stringbuilder.Append(",@CUR_");
                    stringbuilder.Append(descObj.Name);
                    stringbuilder.Append("=");
                    stringbuilder.Append(descObj.Name);
                }
            }
            stringbuilder.AppendLine (" FROM TB044697 WHERE ");
            stringbuilder.AppendLine (NationCode.Name + " = " + NationCode.SqlVarName + " AND ");
            stringbuilder.AppendLine (State.Name + " = " + State.SqlVarName + " AND ");
            stringbuilder.AppendLine (City.Name + " = " + City.SqlVarName + " AND ");
            stringbuilder.AppendLine (Street.Name + " = " + Street.SqlVarName + " AND ");
            stringbuilder.AppendLine (Street2.Name + " = " + Street2.SqlVarName + " AND ");
            stringbuilder.AppendLine (Street3.Name + " = " + Street3.SqlVarName + " AND ");
            stringbuilder.AppendLine (ZipCode.Name + " = " + ZipCode.SqlVarName);
        }

        /// <summary>
        /// Emits the update as dynamic SQL: at run time it builds a SET list from the columns whose
        /// parameter is non-empty and differs from the current value, then runs it with
        /// sp_executesql, passing the id and every refreshable parameter. Nothing runs when the
        /// list stays empty.
        /// </summary>
        public void CreateSQLProc_InsertIfNotFound_Update (StringBuilder stringbuilder, List<ExtCore_DescObj> descriptorList)
        {
            int           intIndex;
            ExtCore_DescDecimal     ddecimal;
            ExtCore_DescString      dstring;
            ExtCore_DescObj         descriptor;
            string                  strWork;

            // nvarchar(4000) limits the run-time SET list and the full command to 4000 characters.
            stringbuilder.AppendLine ("DECLARE @sqlCommand nvarchar (4000)");
            stringbuilder.AppendLine ("DECLARE @sqlSets nvarchar (4000)");
            stringbuilder.AppendLine ("SET @sqlSets = ''");
            for (intIndex = 0;intIndex < descriptorList.Count;intIndex++)
            {
                descriptor = descriptorList[intIndex];
                if (descriptor.UpdateWhenFound)
                {
                    // A blank parameter never overwrites stored data; only non-empty values that
                    // differ from their @CUR_ copy are added.
                    stringbuilder.AppendLine ("IF " + descriptor.SqlVarName + " <> ''");
                    stringbuilder.AppendLine ("BEGIN");
                    stringbuilder.AppendLine ("  IF " + descriptor.SqlVarName + " <> @CUR_" + descriptor.Name);
                    stringbuilder.AppendLine ("  BEGIN");
                    // A comma is added only between entries, giving text like "a=@a,b=@b".
                    stringbuilder.AppendLine ("    IF @sqlSets <> ''");
                    stringbuilder.AppendLine ("    BEGIN");
                    stringbuilder.AppendLine ("      SET @sqlSets = @sqlSets + ','");
                    stringbuilder.AppendLine ("    END");
                    stringbuilder.AppendLine ("    SET @sqlSets = @sqlSets + '" + descriptor.Name + "=" + descriptor.SqlVarName + "'");
                    stringbuilder.AppendLine ("  END");
                    stringbuilder.AppendLine ("END");
                }
            }
            stringbuilder.AppendLine ("IF @sqlSets <> ''");
            stringbuilder.AppendLine ("BEGIN");
            // The SET list names parameters rather than values, so the values are bound by
            // sp_executesql instead of pasted into the command text.
            stringbuilder.AppendLine ("  SET @sqlCommand = 'UPDATE TB044697 WITH (ROWLOCK) SET ' + @sqlSets + ' WHERE " + AddressId.Name + "=" + AddressId.SqlVarName + "'");
            strWork = "";
            // The parameter definitions must cover every parameter the SET list could name; string
            // types here use each descriptor's own MaxLength.
            strWork = "EXEC sp_executesql @sqlCommand, N'" + AddressId.SqlVarName + " int";
            for (intIndex = 0;intIndex < descriptorList.Count;intIndex++)
            {
                descriptor = descriptorList[intIndex];
                if (descriptor.UpdateWhenFound)
                {
                    if (descriptor is ExtCore_DescDecimal)
                    {
                        if (descriptor.IsFloatTypeNeededToCircumventSqlBug ())
                        {
                            strWork += ", " + descriptor.SqlVarName + " float";
                        }
                        else
                        {
                            ddecimal = (ExtCore_DescDecimal)descriptor;
                            strWork += ", " + descriptor.SqlVarName + String.Format(" decimal({0},{1})", ddecimal.Precision, ddecimal.DecimalPositions);
                        }
                    }
                    else if (descriptor is ExtCore_DescString)
                    {
                        dstring = (ExtCore_DescString)descriptor;
                        strWork += ", " + descriptor.SqlVarName + " varchar(" + dstring.MaxLength.ToString () + ")";
                    }
                    else
                    {
                        throw new ExtCore_Exception ("code missing for this type of descriptor");
                    }
                }
            }
            // After the definition string come the assignments that pass each outer parameter into
            // the inner parameter of the same name.
            strWork += "', " + AddressId.SqlVarName + "=" + AddressId.SqlVarName;
            for (intIndex = 0;intIndex < descriptorList.Count;intIndex++)
            {
                descriptor = descriptorList[intIndex];
                if (descriptor.UpdateWhenFound)
                {
                    if (descriptor is ExtCore_DescDecimal)
                    {
                        strWork += ", " + descriptor.SqlVarName + "=" + descriptor.SqlVarName;
                    }
                    else if (descriptor is ExtCore_DescString)
                    {
                        dstring = (ExtCore_DescString)descriptor;
                        strWork += ", " + descriptor.SqlVarName + "=" + descriptor.SqlVarName;
                    }
                    else
                    {
                        throw new ExtCore_Exception ("code missing for this type of descriptor");
                    }
                }
            }
            stringbuilder.AppendLine (strWork);
            stringbuilder.AppendLine ("END");
        }

        /// <summary>
        /// The insert-if-not-found procedure is the only procedure generated for this table.
        /// </summary>
        public override void CreateSQLProcedures (ExtCore_SqlConn sqlconn)
        {
            CreateSQLProc_InsertIfNotFound (sqlconn);
        }

        /// <summary>
        /// Asks the global extension registry for the address extension only while no table
        /// extension is present.
        /// </summary>
        public override void CreateTableExtension ()
        {
            if (_TableExtension == null)
            {
                context.@global.TableExtensions.GetInstance_Address (this);
            }
        }

        /// <summary>
        /// Foreign keys to the address-type and precinct tables and a unique constraint on the
        /// seven key columns; the generated procedure's lookup and the Read helpers rely on that
        /// key.
        /// </summary>
        public override void DefineConstraints ()
        {
            DefineConstraint_Foreign (AddressTypeId, "TB044744", "CL044746");
            DefineConstraint_Foreign (PrecinctId, "TB046656", "CL046647");
            DefineConstraint_Unique (NationCode, State, City, Street, Street2, Street3, ZipCode);
            // When a logon committee is loaded, any committee id other than 1 throws; with id 1
            // and AristotleConversion set, the import-key foreign keys are added. Without a logon
            // committee only the constraints above are defined.
            if (context.@global.sqlcommitteeLogon != null)
            {
                if (context.@global.sqlcommitteeLogon.CommitteeId.Data != 1)
                {
                    throw new ExtCore_Exception (null);
                }
                else if (context.@global.sqlcommitteeLogon.AristotleConversion.Data)
                {
                    DefineConstraints_Aristotle ();
                }
            }
        }

        /// <summary>
        /// Links the two import reference keys to their source tables; both columns allow nulls.
        /// </summary>
        public void DefineConstraints_Aristotle ()
        {
            DefineConstraint_Foreign (ImportReferenceKey1, "TB008650", "CL008729");
            DefineConstraint_Foreign (ImportReferenceKey2, "TB008619", "CL008629");
        }

        /// <summary>
        /// Indexes for key lookup and for listing addresses by a district or area code followed by
        /// street name and number.
        /// </summary>
        public override void DefineIndexes ()
        {
            DefineIndex (State, City, Street, Street2, Street3, ZipCode);
            DefineIndex (County, StreetName, StreetNumber);
            DefineIndex (City, StreetName, StreetNumber);
            DefineIndex (SD, StreetName, StreetNumber);
            DefineIndex (CD, StreetName, StreetNumber);
            DefineIndex (LD, StreetName, StreetNumber);
            DefineIndex (StreetName, StreetNumber);
            DefineIndex (PrecinctId);
            DefineIndex (PrecinctCode, StreetName, StreetNumber);
            DefineIndex (PrecinctName, StreetName, StreetNumber);
            DefineIndex (NationCode, State, County);
            DefineIndex (NationCode, State, City, VoterWardCode);
            // Two more indexes are defined only for databases whose name starts with this prefix.
            if (sqldatabase.DatabaseNameProperty.StartsWith ("TrailBlazer_"))
            {
                DefineIndex (ZipCode, Street);
                DefineIndex (SchoolDistrict);
            }
        }

        /// <summary>
        /// Both filters call EnsureViewPresent before setting the DataView RowFilter; context.UseQ
        /// switches from the SQL column name to the grid column name.
        /// </summary>
        public void Filter_Id (int intWork)
        {
            EnsureViewPresent ();
            if (context.UseQ)
            {
                dataview.RowFilter = Street.SqlGridColName + " = '" + intWork.ToString () + "'";
            }
            else
            {
                dataview.RowFilter = Street.SqlColName + " = '" + intWork.ToString () + "'";
            }
        }

        public void Filter_Street (string strWork)
        {
            EnsureViewPresent ();
            // Single quotes are doubled so the value cannot close the filter's string literal, and
            // the filter is a contains match: "Farmer's Rd" gives LIKE '%Farmer''s Rd%'.
            strWork = strWork.Replace ("'", "''");
            if (context.UseQ)
            {
                dataview.RowFilter = Street.SqlGridColName + " LIKE '%" + strWork + "%'";
            }
            else
            {
                dataview.RowFilter = Street.SqlColName + " LIKE '%" + strWork + "%'";
            }
            ExtCore_Console.WriteLine (context, ExtCore_Debug.GetSourceLoc ("Filter_Street") + " Filter=" + dataview.RowFilter);
        }

        /// <summary>
        /// Street, then Street2 when non-empty, then Street3 only when selected and non-empty, then
        /// "City, ST  Zip" with two blanks before the zip, one item per line.
        /// </summary>
        public string GetAddressBlockForMobile ()
        {
            string  strReturn = "";
            strReturn += Street.Text;
            if (Street2.Text != "")
            {
                strReturn += "\n" + Street2.Text;
            }
            if (Street3.Selected && Street3.Text != "")
            {
                strReturn += "\n" + Street3.Text;
            }
            strReturn += "\n" + City.Text + ", " + State.Text + "  " + ZipCode.Text;
            return strReturn;
        }

        /// <summary>
        /// Adds a country line: five codes map to names, any other code is printed as is, and a
        /// blank code adds nothing.
        /// </summary>
        public string GetAddressBlockForMobile_WithNation ()
        {
            string      strReturn = GetAddressBlockForMobile ();
            string      strCountry;

            switch (NationCode.Text)
            {
                case "US":
                    strCountry = "United States";
                    break;
                case "CA":
                    strCountry = "Canada";
                    break;
                case "FR":
                    strCountry = "France";
                    break;
                case "GB":
                    strCountry = "United Kingdom";
                    break;
                case "IE":
                    strCountry = "Ireland";
                    break;
                default:
                    strCountry = NationCode.Text;
                    break;
            }
            if (strCountry.TrimEnd () == "")
            {
                return strReturn;
            }
            strReturn += "\n" + strCountry;
            return strReturn;
        }

        /// <summary>
        /// All three parts separated by ", ", e.g. "Sampletown, MN, 55000".
        /// </summary>
        public string GetCityStateZip ()
        {
            string strResult;
            strResult = City.Text + ", " + State.Text + ", " + ZipCode.Text;
            return strResult;
        }

        /// <summary>
        /// One-line description with the id in brackets, e.g. "12 Main St, Sampletown, MN, 55000
        /// [42]"; Street2 and Street3 appear only when selected and non-empty. If Street, City,
        /// State or ZipCode was not selected, only the id is given.
        /// </summary>
        public override string GetDescription ()
        {
            string      strWork;

            if (Street.Selected && City.Selected && State.Selected && ZipCode.Selected)
            {
                strWork = Street.Text;
                if (Street2.Selected)
                {
                    if (Street2.Text != "")
                    {
                        strWork = strWork + ", " + Street2.Text;
                    }
                }
                if (Street3.Selected)
                {
                    if (Street3.Text != "")
                    {
                        strWork = strWork + ", " + Street3.Text;
                    }
                }
                strWork = strWork + ", " + City.Text;
                strWork = strWork + ", " + State.Text;
                strWork = strWork + ", " + ZipCode.Text;
                strWork = strWork + " [" + AddressId.Data.ToString () + "]";
            }
            else
            {
                strWork = "Address ID = " + AddressId.Data.ToString ();
            }
            return strWork;
        }

        /// <summary>
        /// Multi-line block with no selection checks; empty second and third lines are skipped.
        /// </summary>
        public string GetDescription_AddressBlock ()
        {
            string      strWork;

            strWork = Street.Text;
            if (Street2.Text != "")
            {
                strWork = strWork + "\n" + Street2.Text;
            }
            if (Street3.Text != "")
            {
                strWork = strWork + "\n" + Street3.Text;
            }
            strWork = strWork + "\n" + City.Text;
            strWork = strWork + ", " + State.Text;
            strWork = strWork + ", " + ZipCode.Text;
            return strWork;
        }

        /// <summary>
        /// Same text as GetDescription without the id; when a required field was not selected it
        /// returns a message naming this method instead of an address.
        /// </summary>
        public string GetDescription_WithoutAddressId ()
        {
            string      strResult;
            if (Street.Selected && City.Selected && State.Selected && ZipCode.Selected)
            {
                strResult = Street.Text;
                if (Street2.Selected)
                {
                    if (Street2.Text != "")
                    {
                        strResult = strResult + ", " + Street2.Text;
                    }
                }
                if (Street3.Selected)
                {
                    if (Street3.Text != "")
                    {
                        strResult = strResult + ", " + Street3.Text;
                    }
                }
                strResult = strResult + ", " + City.Text;
                strResult = strResult + ", " + State.Text;
                strResult = strResult + ", " + ZipCode.Text;
            }
            else
            {
                strResult = ExtCore_Debug.GetSourceLoc ("GetDescription_WithoutAddressId") + " - address fields not selected";
            }
            return strResult;
        }

        /// <summary>
        /// Line-break version of the previous method, with the same selection rule and the same
        /// fallback message.
        /// </summary>
        public string GetDescription_WithoutAddressID_MultiLine ()
        {
            string      strResult;

            if (Street.Selected && City.Selected && State.Selected && ZipCode.Selected)
            {
                strResult = Street.Text;
                if (Street2.Selected)
                {
                    if (Street2.Text != "")
                    {
                        strResult = strResult + "\n" + Street2.Text;
                    }
                }
                if (Street3.Selected)
                {
                    if (Street3.Text != "")
                    {
                        strResult = strResult + "\n" + Street3.Text;
                    }
                }
                strResult = strResult + "\n" + City.Text;
                strResult = strResult + ", " + State.Text;
                strResult = strResult + ", " + ZipCode.Text;
            }
            else
            {
                strResult = ExtCore_Debug.GetSourceLoc ("GetDescription_WithoutAddressID_MultiLine") + " - address fields not selected";
            }
            return strResult;
        }

        /// <summary>
        /// Joins the non-empty codes as "CD: 5, SD: 12, LD: 30A, Ward: 2, Precinct: [0101] Name"; a
        /// separator is added only when something already precedes it.
        /// </summary>
        public string GetDistrictBlockForMobile ()
        {
            StringBuilder   sb = new StringBuilder (4096);
            if (CD.Text != "")
            {
                sb.Append ("CD: ");
                sb.Append (CD.Text);
            }
            if (SD.Text != "")
            {
                if (sb.Length != 0)
                {
                    sb.Append (", ");
                }
                sb.Append ("SD: ");
                sb.Append (SD.Text);
            }
            if (LD.Text != "")
            {
                if (sb.Length != 0)
                {
                    sb.Append (", ");
                }
                sb.Append ("LD: ");
                sb.Append (LD.Text);
            }
            if (VoterWardCode.Text != "")
            {
                if (sb.Length != 0)
                {
                    sb.Append (", ");
                }
                sb.Append ("Ward: ");
                sb.Append (VoterWardCode.Text);
            }
            // The precinct part appears if either code or name is present; code "12" with no name
            // gives "Precinct: [12]".
            if (PrecinctCode.Text != "" || PrecinctName.Text != "")
            {
                if (sb.Length != 0)
                {
                    sb.Append (", ");
                }
                sb.Append ("Precinct:");
                if (PrecinctCode.Text != "")
                {
                    sb.Append (" [");
                    sb.Append (PrecinctCode.Text);
                    sb.Append ("]");
                }
                if (PrecinctName.Text != "")
                {
                    sb.Append (" ");
                    sb.Append (PrecinctName.Text);
                }
            }
            return sb.ToString ();
        }

        /// <summary>
        /// Builds the map link from the one-line description without the id.
        /// </summary>
        public string GetGoogleMapsURL ()
        {
            string  strWork = GetDescription_WithoutAddressId ();
            return GetGoogleMapsURL_Static (context, strWork);
        }

        /// <summary>
        /// Builds a Google Maps search link by turning blanks into "+" and commas into %2C; no
        /// other character is encoded.
        /// </summary>
        public static string GetGoogleMapsURL_Static (TrlCore_Context context, string strAddress)
        {
            string  strResult;

            strAddress = strAddress.Replace (" ", "+");
            strAddress = strAddress.Replace (",", "%2C");
            strResult = "https://www.google.com/maps/search/?api=1&query=" + strAddress;
            return strResult;
        }

        /// <summary>
        /// Street lines joined with ", ", skipping empty second and third lines.
        /// </summary>
        public string GetStreet_AsSingleLine ()
        {
            string      strWork;

            strWork = Street.Text;
            if (Street2.Text != "")
            {
                strWork = strWork + ", " + Street2.Text;
            }
            if (Street3.Text != "")
            {
                strWork = strWork + ", " + Street3.Text;
            }
            return strWork;
        }

        /// <summary>
        /// Returns nothing; it fills the derived StreetCityStateZipBlock column with lines
        /// separated by the RTF "\par " control word.
        /// </summary>
        public void GetStreetCityStateZip ()
        {
            string  strWork = "";
            strWork = Street.Text + "\\par ";
            if (Street2.Text != "")
            {
                strWork = strWork + Street2.Text + "\\par ";
            }
            if (Street3.Text != "")
            {
                strWork = strWork + Street3.Text + "\\par ";
            }
            strWork = strWork + City.Text + ", " + State.Text + "  " + ZipCode.Text;
            StreetCityStateZipBlock.Text = strWork;
        }

        /// <summary>
        /// Same block with "&lt;br&gt;" after every line, including the last.
        /// </summary>
        public void GetStreetCityStateZip_html ()
        {
            string  strWork = "";
            strWork = Street.Text + "<br>";
            if (Street2.Text != "")
            {
                strWork = strWork + Street2.Text + "<br>";
            }
            if (Street3.Text != "")
            {
                strWork = strWork + Street3.Text + "<br>";
            }
            strWork = strWork + City.Text + ", " + State.Text + "  " + ZipCode.Text + "<br>";
            StreetCityStateZipBlock.Text = strWork;
        }

        /// <summary>
        /// Reads UseCount for this row's id through a separate table object, so this object's
        /// selection and data stay as they were; the count is logged before it is returned.
        /// </summary>
        public int GetUseCount (ExtCore_SqlConn sqlconn)
        {
            TrlCore_SqlTable_Address     sqladdress = new TrlCore_SqlTable_Address (context);
            sqladdress.SelectColumn (sqladdress.UseCount);
            sqladdress.SqlRead (sqlconn, AddressId.Data);
            TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly (context, "count  " + sqladdress.UseCount.Data.ToString (), ExtCore_Debug.GetSourceLoc ("GetUseCount"));
            return sqladdress.UseCount.Data;
        }

        /// <summary>
        /// Looks up an address by all seven key values with a throwaway table object;
        /// SqlReadConditional's result is used as a return code, zero giving the AddressId that was
        /// read and anything else giving 0.
        /// </summary>
        public static int IfExists_Static (TrlCore_Context context, ExtCore_SqlConn sqlconn, string strNation, string strState, string strCity, string strStreet, string strStreet2, string strStreet3, string strZipCode)
        {
            TrlCore_SqlTable_Address     sqlwork = new TrlCore_SqlTable_Address (context);
            int           intRecordsFound;

            sqlwork.SelectColumn (sqlwork.AddressId);
            sqlwork.AltWhere (sqlwork.NationCode, "=", strNation);
            sqlwork.AltWhereAnd (sqlwork.State, "=", strState);
            sqlwork.AltWhereAnd (sqlwork.City, "=", strCity);
            sqlwork.AltWhereAnd (sqlwork.Street, "=", strStreet);
            sqlwork.AltWhereAnd (sqlwork.Street2, "=", strStreet2);
            sqlwork.AltWhereAnd (sqlwork.Street3, "=", strStreet3);
            sqlwork.AltWhereAnd (sqlwork.ZipCode, "=", strZipCode);
            intRecordsFound = sqlwork.SqlReadConditional (sqlconn);
            if (intRecordsFound == 0)
            {
                return sqlwork.AddressId.Data;
            }
            return 0;
        }

        /// <summary>
        /// Returns false at once for an all-blank address whose zip is blank or "0"; otherwise it
        /// loads each row of dtable through GetData and returns true when all seven fields match
        /// ignoring case.
        /// </summary>
        public bool IsAddressEqual (string strState, string strCity, string strStreet, string strStreet2, string strStreet3, string strZipCode, string strNation)
        {
            if (strState == "" && strCity == "" && strStreet == "" && strStreet2 == "" && strStreet3 == "")
            {
                if (strZipCode == "" || strZipCode == "0")
                {
                    return false;
                }
            }
            for (int i = 0; i < dtable.Rows.Count; i++)
            {
                GetData (i);
                if (State.Text.ToLower () == strState.ToLower () && City.Text.ToLower () == strCity.ToLower () && Street.Text.ToLower () == strStreet.ToLower () && Street2.Text.ToLower () == strStreet2.ToLower () && Street3.Text.ToLower () == strStreet3.ToLower () && ZipCode.Text.ToLower () == strZipCode.ToLower () && NationCode.Text.ToLower () == strNation.ToLower ())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// False only when state, city and all three street lines are empty and the zip is empty or
        /// "0"; any one filled field makes it true.
        /// </summary>
        public bool IsAddressFieldsPresent ()
        {
            if (State.Text == "" && City.Text == "")
            {
                if (ZipCode.Text == "" || ZipCode.Text == "0")
                {
                    if (Street.Text == "" && Street2.Text == "" && Street3.Text == "")
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Exact-case match against sixteen abbreviations, so "Street" or "st" is not matched;
        /// callers run the token lookup first.
        /// </summary>
        public static bool IsGenericStreetType (TrlCore_Context context, string strValue)
        {
            switch (strValue)
            {
                case "Ave":
                case "Cir":
                case "Ext":
                case "Hwy":
                case "Spg":
                case "Ter":
                case "Trl":
                case "Blvd":
                case "Pkwy":
                case "Spgs":
                case "Ct":
                case "Dr":
                case "Ln":
                case "Pl":
                case "Rd":
                case "St":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Inner join to the address-type table on AddressTypeId; throws if this object already has
        /// that join.
        /// </summary>
        public TrlCore_SqlTable_AddressType Join_AddressType ()
        {
            string              strJoin;

            if (sqladdresstype != null)
            {
                throw new ExtCore_Exception ("redundant join request");
            }
            strJoin = ExtCore_SqlTable.StringFromRelation (context, "CL044746", "=", AddressTypeId);
            sqladdresstype = new TrlCore_SqlTable_AddressType (context);
            Join (52303, sqladdresstype, strJoin);
            return sqladdresstype;
        }

        /// <summary>
        /// Outer join to the nation table under its default alias.
        /// </summary>
        [ManualUpdate]
        [JoinOuterGenericDefault]
        public TrlCore_SqlTable_Nation     JoinOuter_Nation ()
        {
            return JoinOuter_Nation ("TB006452");
        }

        /// <summary>
        /// Outer join on NationCode under the given alias; throws if this object already has a
        /// nation join.
        /// </summary>
        [ManualUpdate]
        [JoinOuterGenericDefault]
        public TrlCore_SqlTable_Nation     JoinOuter_Nation (string strNameAs)
        {
            string      strJoin;

            if ((sqlnation != null))
            {
                throw new ExtCore_Exception ("redundant join request");
            }
            sqlnation = new TrlCore_SqlTable_Nation (context);
            sqlnation.TableNameAs = strNameAs;
            strJoin = ExtCore_SqlTable.StringFromRelation (context, sqlnation.NationCode, "=", NationCode.SqlColName, false);
            JoinOuter (51169, sqlnation, strJoin);
            return sqlnation;
        }

        /// <summary>
        /// Outer join to the precinct table on PrecinctId; throws if already joined.
        /// </summary>
        public TrlCore_SqlTable_Precinct     JoinOuter_Precinct ()
        {
            string      strJoin;

            if ((sqlprecinct != null))
            {
                throw new ExtCore_Exception ("redundant join request");
            }
            sqlprecinct = new TrlCore_SqlTable_Precinct (context);
            strJoin = ExtCore_SqlTable.StringFromRelation (context, sqlprecinct.PrecinctId, "=", PrecinctId);
            JoinOuter (47113, sqlprecinct, strJoin);
            return sqlprecinct;
        }

        /// <summary>
        /// Adds all three joins; since each join throws when repeated, this is only valid on an
        /// object with none of them yet.
        /// </summary>
        public override void JoinSearchTables ()
        {
            Join_AddressType ();
            JoinOuter_Nation ();
            JoinOuter_Precinct ();
        }

        /// <summary>
        /// Seeds the table with one sample address through Load_Detail.
        /// </summary>
        public override void Load (ExtCore_SqlConn sqlconn)
        {
            Load_Detail
            (sqlconn
                , "123 Example Street"
                , "Suite 100"
                , "Sampletown"
                , "MN"
                , "55000"
                , "US"
            );
        }

        /// <summary>
        /// Starts a clean row, fills the address type and key fields and inserts it; address type 3
        /// reads as "Other" in TranslateAddressType, and Street3 keeps its initialized value.
        /// </summary>
        public void Load_Detail (ExtCore_SqlConn sqlconn
                , string strAddr
                , string strAddr2
                , string strCity
                , string strState
                , string strZipCode
                , string strNationCode)
        {
            SqlInitialize ();
            AddressTypeId.Data = 3;
            Street.Text = strAddr;
            Street2.Text = strAddr2;
            City.Text = strCity;
            State.Text = strState;
            ZipCode.Text = strZipCode;
            NationCode.Text = strNationCode;
            SqlInsert (sqlconn);
        }

        /// <summary>
        /// Treats Street as a whole comma-separated address. On failure the non-zero code is
        /// returned and nothing changes; on success Street, Street2, City, State and ZipCode are
        /// assigned, so a three-part input leaves Street2 empty.
        /// </summary>
        public int ParseFullAddress ()
        {
            int    intRC;

            intRC = ParseFullAddress_Static (context, Street.Text
                , out string strStreet
                , out string strStreet2
                , out string strCity
                , out string strState
                , out string strZipCode);
            if (intRC != 0)
            {
                return intRC;
            }
            Street.AssignIfDifferent (strStreet);
            Street2.AssignIfDifferent (strStreet2);
            City.AssignIfDifferent (strCity);
            State.AssignIfDifferent (strState);
            ZipCode.AssignIfDifferent (strZipCode);
            return 0;
        }

        /// <summary>
        /// Splits on commas: two parts are city and "ST zip", three add the street, four add street
        /// and second line; any other count returns 1. "12 Main St, Sampletown, MN 55000" gives
        /// street "12 Main St", city "Sampletown", state "MN" and zip "55000".
        /// </summary>
        public static int ParseFullAddress_Static (TrlCore_Context context
                , string strSource
                , out string strStreet
                , out string strStreet2
                , out string strCity
                , out string strState
                , out string strZipCode)
        {
            string[]      strLines;
            string        strWork;

            strStreet = "";
            strStreet2 = "";
            strCity = "";
            strState = "";
            strZipCode = "";
            // All outputs are set to empty first, so they hold defined values even when 1 is
            // returned partway through.
            strLines = strSource.Split (',');
            ExtCore_Console.WriteLine (context, ExtCore_Debug.GetSourceLoc ("ParseFullAddress_Static") + " - strparts.length = " + strLines.Length.ToString ());
            if (strLines.Length == 2)
            {
                strWork = strLines[0];
                strCity = strWork.Trim ();
                strWork = strLines[1];
                if (ParseFullAddress_Static_StateZipCode (context, strWork, out strState, out strZipCode) != 0)
                {
                    return 1;
                }
            }
            else if (strLines.Length == 3)
            {
                strWork = strLines[0];
                strStreet = strWork.Trim ();
                strWork = strLines[1];
                strCity = strWork.Trim ();
                strWork = strLines[2];
                if (ParseFullAddress_Static_StateZipCode (context, strWork, out strState, out strZipCode) != 0)
                {
                    return 1;
                }
            }
            else if (strLines.Length == 4)
            {
                strWork = strLines[0];
                strStreet = strWork.Trim ();
                strWork = strLines[1];
                strStreet2 = strWork.Trim ();
                strWork = strLines[2];
                strCity = strWork.Trim ();
                strWork = strLines[3];
                if (ParseFullAddress_Static_StateZipCode (context, strWork, out strState, out strZipCode) != 0)
                {
                    return 1;
                }
            }
            else
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Checks the last part: one word is a state, two words are state and zip; the zip needs at
        /// least five characters with the first five numeric, and the state must be exactly two
        /// characters, so "MN 55000-1234" passes.
        /// </summary>
        public static int ParseFullAddress_Static_StateZipCode (TrlCore_Context context
                , string strSource
                , out string strState
                , out string strZipCode)
        {
            string[]      strParts;

            strState = "";
            strZipCode = "";
            strSource = strSource.Trim ();
            // Split(null) yields an empty entry for each doubled blank, so "MN  55000" gives three
            // parts and fails.
            strParts = strSource.Split (null);
            if (strParts.Length == 1)
            {
                strState = strParts[0];
            }
            else if (strParts.Length == 2)
            {
                strState = strParts[0];
                strZipCode = strParts[1];
                if (strZipCode.Length < 5)
                {
                    return 1;
                }
                if (ExtCore_String.IsNumeric (context, strZipCode.Substring(0, 5)) == false)
                {
                    return 1;
                }
            }
            else
            {
                return 1;
            }
            if (strState.Length != 2)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Reads by nation, state, city and the three street lines, without the zip.
        /// </summary>
        public int Read (ExtCore_SqlConn sqlconn, string strNation, string strState, string strCity, string strStreet, string strStreet2, string strStreet3)
        {
            AltWhere (NationCode, "=", strNation);
            AltWhereAnd (State, "=", strState);
            AltWhereAnd (City, "=", strCity);
            AltWhereAnd (Street, "=", strStreet);
            AltWhereAnd (Street2, "=", strStreet2);
            AltWhereAnd (Street3, "=", strStreet3);
            int intRC = SqlRead (sqlconn);
            // The where list built by AltWhere is cleared after the read, so the next read on this
            // object does not carry these conditions.
            sqlparmlistWhere = null;
            return intRC;
        }

        /// <summary>
        /// Same lookup including the zip, i.e. the full seven-column unique key.
        /// </summary>
        public int Read (ExtCore_SqlConn sqlconn
                , string strNation
                , string strState
                , string strCity
                , string strStreet
                , string strStreet2
                , string strStreet3
                , string strZipCode)
        {
            AltWhere (NationCode, "=", strNation);
            AltWhereAnd (State, "=", strState);
            AltWhereAnd (City, "=", strCity);
            AltWhereAnd (Street, "=", strStreet);
            AltWhereAnd (Street2, "=", strStreet2);
            AltWhereAnd (Street3, "=", strStreet3);
            AltWhereAnd (ZipCode, "=", strZipCode);
            int intRC = SqlRead (sqlconn);
            sqlparmlistWhere = null;
            return intRC;
        }

        /// <summary>
        /// The conditional versions use SqlReadConditional instead of SqlRead with the same
        /// conditions and clear the where list the same way.
        /// </summary>
        public int ReadConditional (ExtCore_SqlConn sqlconn
                , string strNation
                , string strState
                , string strCity
                , string strStreet
                , string strStreet2
                , string strStreet3
                , string strZipCode)
        {
            AltWhere (NationCode, "=", strNation);
            AltWhereAnd (State, "=", strState);
            AltWhereAnd (City, "=", strCity);
            AltWhereAnd (Street, "=", strStreet);
            AltWhereAnd (Street2, "=", strStreet2);
            AltWhereAnd (Street3, "=", strStreet3);
            AltWhereAnd (ZipCode, "=", strZipCode);
            int intRC = SqlReadConditional (sqlconn);
            sqlparmlistWhere = null;
            return intRC;
        }

        public int ReadConditional (ExtCore_SqlConn sqlconn
                , string strNation
                , string strState
                , string strCity
                , string strStreet
                , string strStreet2
                , string strStreet3)
        {
            AltWhere (NationCode, "=", strNation);
            AltWhereAnd (State, "=", strState);
            AltWhereAnd (City, "=", strCity);
            AltWhereAnd (Street, "=", strStreet);
            AltWhereAnd (Street2, "=", strStreet2);
            AltWhereAnd (Street3, "=", strStreet3);
            int intRC = SqlReadConditional (sqlconn);
            sqlparmlistWhere = null;
            return intRC;
        }

        /// <summary>
        /// Rebuilds the UseCount SQL text and stores it as the descriptor's derivation.
        /// </summary>
        public void RefreshDerivations ()
        {
            UseCount.Derivation = GetDerivation_UseCount ();
        }

        /// <summary>
        /// Registers the alias names this table can appear under, covering billing, home, mailing,
        /// registration, shipping and work addresses and their sub-roles.
        /// </summary>
        public override void RegisterTableNameAliases ()
        {
            RegisterTableNameAlias (49499, "Address/Billing");
            RegisterTableNameAlias (44809, "Address/DefaultDisplay");
            RegisterTableNameAlias (46820, "Address/DefaultDisplay/Match");
            RegisterTableNameAlias (46810, "Address/DefaultDisplay/Notify");
            RegisterTableNameAlias (46815, "Address/DefaultDisplay/Primary");
            RegisterTableNameAlias (46795, "Address/DefaultDisplay/Secondary");
            RegisterTableNameAlias (50456, "Address/Exists");
            RegisterTableNameAlias (44778, "Address/Home");
            RegisterTableNameAlias (51370, "Address/Home/Candidate");
            RegisterTableNameAlias (46821, "Address/Home/Match");
            RegisterTableNameAlias (46811, "Address/Home/Notify");
            RegisterTableNameAlias (46816, "Address/Home/Primary");
            RegisterTableNameAlias (46796, "Address/Home/Secondary");
            RegisterTableNameAlias (44775, "Address/Mailing");
            RegisterTableNameAlias (45642, "Address/Mailing/Candidate");
            RegisterTableNameAlias (46822, "Address/Mailing/Match");
            RegisterTableNameAlias (46812, "Address/Mailing/Notify");
            RegisterTableNameAlias (46817, "Address/Mailing/Primary");
            RegisterTableNameAlias (46797, "Address/Mailing/Secondary");
            RegisterTableNameAlias (45641, "Address/Mailing/Treasurer");
            RegisterTableNameAlias (47772, "Address/Primary");
            RegisterTableNameAlias (44776, "Address/Registration");
            RegisterTableNameAlias (46823, "Address/Registration/Match");
            RegisterTableNameAlias (46813, "Address/Registration/Notify");
            RegisterTableNameAlias (46818, "Address/Registration/Primary");
            RegisterTableNameAlias (46798, "Address/Registration/Secondary");
            RegisterTableNameAlias (49498, "Address/Shipping");
            RegisterTableNameAlias (44777, "Address/Work");
            RegisterTableNameAlias (46824, "Address/Work/Match");
            RegisterTableNameAlias (46814, "Address/Work/Notify");
            RegisterTableNameAlias (46819, "Address/Work/Primary");
            RegisterTableNameAlias (46799, "Address/Work/Secondary");
        }

        /// <summary>
        /// Parses both coordinates with ExtCore_Decimal.Parse and forwards to the decimal overload.
        /// </summary>
        public string SelectGPS (int intSeconds, string strLatitude, string strLongitude)
        {
            bool       flgParse1;
            bool       flgParse2;
            decimal    decLatitude;
            decimal    decLongitude;

            decLatitude = ExtCore_Decimal.Parse (context, strLatitude, out flgParse1);
            decLongitude = ExtCore_Decimal.Parse (context, strLongitude, out flgParse2);
            return SelectGPS (intSeconds, decLatitude, decLongitude);
        }

        /// <summary>
        /// Sets strWhere to a box around the point and returns strSql. The half-width is 0.000278
        /// times intSeconds on both axes; latitude 45 with 10 seconds gives 44.99722 &lt; Latitude
        /// &lt; 45.00278, with strict bounds.
        /// </summary>
        public string SelectGPS (int intSeconds, decimal decLatitude, decimal decLongitude)
        {
            // decimal(278, 0, 0, false, 6) is 278 scaled by ten to the minus sixth, i.e. 0.000278.
            decimal     decDegrees = new decimal (278, 0, 0, false, 6);
            string      strWork;
            string      strWork1;
            string      strWork2;

            // Zero is treated as 1 so the box never has zero width.
            if (intSeconds == 0)
            {
                intSeconds = 1;
            }
            decimal decSeconds = decDegrees * (decimal)intSeconds;
            decimal decLatitudeHigh = decLatitude + decSeconds;
            decimal decLatitudeLow = decLatitude - decSeconds;
            decimal decLongitudeHigh = decLongitude + decSeconds;
            decimal decLongitudeLow = decLongitude - decSeconds;
            strWork1 = Latitude.SqlColName + " > " + decLatitudeLow.ToString () + " AND " + Latitude.SqlColName + " < " + decLatitudeHigh.ToString ();
            strWork2 = Longitude.SqlColName + " > " + decLongitudeLow.ToString () + " AND " + Longitude.SqlColName + " < " + decLongitudeHigh.ToString ();
            strWork = ExtCore_SqlTable.StringFromAnd (context, strWork1, strWork2);
            strWhere = strWork;
            return strSql;
        }

        /// <summary>
        /// Default sort runs from nation down to street fraction, then full street lines, with
        /// AddressId last so equal addresses still sort the same way each time.
        /// </summary>
        public override void SetDefaultOrder ()
        {
            SetOrder (NationCode, State, City, StreetName, StreetNumber, StreetFraction, Street, Street2, AddressId);
        }

        /// <summary>
        /// Sets the table name, id, display names and view name and marks triggers as supplied;
        /// SqlInitialize runs after these are set.
        /// </summary>
        public override void SetTableInfo ()
        {
            TableName = "TB044697";
            TableId = 44697;
            SymbolicName = "Address";
            DisplayName = "Address";
            ViewName = "viewAddress";
            TriggersSupplied = true;
            SqlInitialize ();
        }

        /// <summary>
        /// 1, 2 and 3 map to names; any other value is shown as its number.
        /// </summary>
        public static string TranslateAddressType (TrlCore_Context context, int intValue)
        {
            string strResult;
            switch (intValue)
            {
                case 1:
                    strResult = "Residential";
                    break;
                case 2:
                    strResult = "Commercial";
                    break;
                case 3:
                    strResult = "Other";
                    break;
                default:
                    strResult = intValue.ToString ();
                    break;
            }
            return strResult;
        }

        //      ***** Derivation methods

        public string GetDerivation_IsStreetOdd ()
        {
            // Builds SQL that is 1 for an odd numeric street number and 0 otherwise. Commas are
            // removed before the modulo, so "1,235" gives 1, "124" gives 0, and a non-numeric
            // value such as "12A" gives 0.
            string  strDerivation = "0";
            strDerivation = "(CASE WHEN ISNUMERIC ("
                                    + StreetNumber.SqlColName
                                        + ") = 1 THEN (REPLACE("
                                            + StreetNumber.SqlColName
                                                + ",',','') % 2) ELSE 0 END)";
            // The built text is written out through the derivation log helper before it is
            // returned.
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly (context, strDerivation, ExtCore_Debug.GetSourceLoc ("GetDerivation_IsStreetOdd"));
            return strDerivation;
        }

        public string GetDerivation_UseCount ()
        {
            // Sums eight correlated COUNT subqueries, one per referencing column, each comparing
            // that column to this row's AddressId. Two tables are counted through two columns
            // each, so a row that points here through both columns counts twice.
            string      strRelation;
            string      strDerivation = "";
            string      strDerivation1;
            string      strDerivation2;
            string      strDerivation3;
            string      strDerivation4;
            string      strDerivation5;
            string      strDerivation6;
            string      strDerivation7;
            string      strDerivation8;

            strRelation = ExtCore_SqlTable.StringFromRelation (context, AddressId, "=", "CL044741", false);
            strDerivation1 = "(" + "SELECT COUNT (*) FROM TB044698 WHERE " + strRelation + ")";

            strRelation = ExtCore_SqlTable.StringFromRelation (context, AddressId, "=", "CL046159", false);
            strDerivation2 = "(" + "SELECT COUNT (*) FROM TB010611 WHERE " + strRelation + ")";

            strRelation = ExtCore_SqlTable.StringFromRelation (context, AddressId, "=", "CL046160", false);
            strDerivation3 = "(" + "SELECT COUNT (*) FROM TB010611 WHERE " + strRelation + ")";

            strRelation = ExtCore_SqlTable.StringFromRelation (context, AddressId, "=", "CL048979", false);
            strDerivation4 = "(" + "SELECT COUNT (*) FROM TB048928 WHERE " + strRelation + ")";

            strRelation = ExtCore_SqlTable.StringFromRelation (context, AddressId, "=", "CL048972", false);
            strDerivation5 = "(" + "SELECT COUNT (*) FROM TB048973 WHERE " + strRelation + ")";

            strRelation = ExtCore_SqlTable.StringFromRelation (context, AddressId, "=", "CL049496", false);
            strDerivation6 = "(" + "SELECT COUNT (*) FROM TB049160 WHERE " + strRelation + ")";

            strRelation = ExtCore_SqlTable.StringFromRelation (context, AddressId, "=", "CL049497", false);
            strDerivation7 = "(" + "SELECT COUNT (*) FROM TB049160 WHERE " + strRelation + ")";

            strRelation = ExtCore_SqlTable.StringFromRelation (context, AddressId, "=", "CL053931", false);
            strDerivation8 = "(" + "SELECT COUNT (*) FROM TB009955 WHERE " + strRelation + ")";

            strDerivation = "("
                            + strDerivation1
                            + " + "
                            + strDerivation2
                            + " + "
                            + strDerivation3
                            + " + "
                            + strDerivation4
                            + " + "
                            + strDerivation5
                            + " + "
                            + strDerivation6
                            + " + "
                            + strDerivation7
                            + " + "
                            + strDerivation8
                            + ")"
                            ;
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly (context, strDerivation, ExtCore_Debug.GetSourceLoc ("GetDerivation_UseCount"));
            return strDerivation;
        }

        public string GetDerivation_Zip5Virtual ()
        {
            // SQL SUBSTRING is 1-based, so this takes the first five characters, e.g. "12345-6789"
            // gives "12345".
            return "Substring (" + ZipCode.SqlColName + ", 1, 5)";
        }
    }

}
