/*
 * Holds one import record as a flat set of typed field descriptors, plus the context passed to the
 * constructor, two lists of column descriptors, three array lists, a list of attribute builders
 * and a long table of integer ID constants. Each descriptor property is built by its own
 * initializer, so a new record has a separate, non-null descriptor behind every typed property
 * before the constructor body runs. The column lists and array lists get no initializer and stay
 * null until a caller assigns them. Apart from storing the context, the class does no work of its
 * own.
 */
using System.Collections.Generic;

namespace TrlCore
{
    /// <summary>
    /// The class names no base type or interface, and its only constructor takes a context, so a
    /// record cannot be created without passing one, even if the value passed is null.
    /// </summary>
    public class TrlCore_ImportRecord
    {

        /// <summary>
        /// A public field that is not readonly: the constructor stores whatever context it is
        /// given, null included, and any code holding the record can replace it later. No other
        /// member of the class reads it, so a null here only matters to callers that dereference
        /// it.
        /// </summary>
        public TrlCore_Context context;
        
        /// <summary>
        /// Settable, with no initializer, so it is null on a new record until a caller assigns a
        /// list; a foreach over it before that throws a NullReferenceException. Assigning stores
        /// the caller's list reference, so later changes the caller makes to that list show through
        /// here.
        /// </summary>
        public List<ExtCore.ExtCore_DescObj> EligibleColumnDescriptors { get; set; }
        /// <summary>
        /// Also null until assigned, and replaced independently of EligibleColumnDescriptors
        /// through its own setter. The class keeps no rule between the two lists: membership, order
        /// and counts are whatever the code that assigns them makes them.
        /// </summary>
        public List<ExtCore.ExtCore_DescObj> MappedColumnDescriptors { get; set; }
        /// <summary>
        /// Every typed descriptor property from here on is get-only with an initializer, so its
        /// reference stays fixed for the life of the record: callers can use the object it returns
        /// but cannot swap in another one. Each initializer calls new, so no two properties and no
        /// two records share a descriptor instance. All of them, starting with these three bool
        /// descriptors, are constructed with a null argument.
        /// </summary>
        public ExtCore.ExtCore_DescBool DoNotImport { get; } = new ExtCore.ExtCore_DescBool(null);
        /// <summary>
        /// One of three head-of-household descriptors, with HeadofHousehold_Int and
        /// HeadofHousehold_Str further down. They are separate objects of different descriptor
        /// types, and nothing in this class copies a value from one to another, so filling one
        /// leaves the other two as constructed.
        /// </summary>
        public ExtCore.ExtCore_DescBool HeadofHousehold_Bool { get; } = new ExtCore.ExtCore_DescBool(null);
        public ExtCore.ExtCore_DescBool ThankYouSent { get; } = new ExtCore.ExtCore_DescBool(null);

        /// <summary>
        /// The DateTime group runs from here to UserDate3, fifteen properties in all. Property
        /// names and ID constant names do not match one for one (DateAdded_Created here,
        /// _ID_DateCreated below), and the class declares no mapping between a property and a
        /// constant, so any pairing is made by the code that uses both.
        /// </summary>
        public ExtCore.ExtCore_DescDateTime AddressEffectiveDate { get; } = new ExtCore.ExtCore_DescDateTime(null);
        public ExtCore.ExtCore_DescDateTime AttributeBuilderDate { get; } = new ExtCore.ExtCore_DescDateTime(null);
        public ExtCore.ExtCore_DescDateTime BirthDate { get; } = new ExtCore.ExtCore_DescDateTime(null);
        public ExtCore.ExtCore_DescDateTime CreditCardExpiration { get; } = new ExtCore.ExtCore_DescDateTime(null);
        public ExtCore.ExtCore_DescDateTime ContributionDate { get; } = new ExtCore.ExtCore_DescDateTime(null);
        public ExtCore.ExtCore_DescDateTime DateAdded_Created { get; } = new ExtCore.ExtCore_DescDateTime(null);
        public ExtCore.ExtCore_DescDateTime DateLastUpdated { get; } = new ExtCore.ExtCore_DescDateTime(null);
        public ExtCore.ExtCore_DescDateTime ElectionDate { get; } = new ExtCore.ExtCore_DescDateTime(null);
        public ExtCore.ExtCore_DescDateTime LogDate { get; } = new ExtCore.ExtCore_DescDateTime(null);
        public ExtCore.ExtCore_DescDateTime PCRDate { get; } = new ExtCore.ExtCore_DescDateTime(null);
        public ExtCore.ExtCore_DescDateTime RegistrationDate { get; } = new ExtCore.ExtCore_DescDateTime(null);
        public ExtCore.ExtCore_DescDateTime RegistrationLastChangedDate { get; } = new ExtCore.ExtCore_DescDateTime(null);
        /// <summary>
        /// UserDate1 to UserDate3 are three independent descriptors with no array or index behind
        /// them, so code choosing a slot by number has to name each property; a value for slot 2
        /// reaches only UserDate2.
        /// </summary>
        public ExtCore.ExtCore_DescDateTime UserDate1 { get; } = new ExtCore.ExtCore_DescDateTime(null);
        public ExtCore.ExtCore_DescDateTime UserDate2 { get; } = new ExtCore.ExtCore_DescDateTime(null);
        public ExtCore.ExtCore_DescDateTime UserDate3 { get; } = new ExtCore.ExtCore_DescDateTime(null);

        /// <summary>
        /// Decimal descriptors start here and run to ContributionUserDecimal01, but
        /// ContributionUser001 and ContributionUser002 in the middle of the group are string
        /// descriptors, so the type of each member has to be read from its own declaration rather
        /// than from the block it sits in.
        /// </summary>
        public ExtCore.ExtCore_DescDecimal AllocationAmount { get; } = new ExtCore.ExtCore_DescDecimal(null);
        public ExtCore.ExtCore_DescDecimal AllocationPercent { get; } = new ExtCore.ExtCore_DescDecimal(null);
        public ExtCore.ExtCore_DescDecimal Amount { get; } = new ExtCore.ExtCore_DescDecimal(null);
        public ExtCore.ExtCore_DescDecimal AmountFromOther { get; } = new ExtCore.ExtCore_DescDecimal(null);
        /// <summary>
        /// Latitude and longitude are decimal descriptors for both address sets, four separate
        /// objects. Their constants (_ID_Addr1Latitude 54210, _ID_Addr1Longitude 54211,
        /// _ID_Addr2Latitude 57817, _ID_Addr2Longitude 57818) sit well apart from the other address
        /// constants, so code that expects address IDs to lie near one another misses them.
        /// </summary>
        public ExtCore.ExtCore_DescDecimal NA_Latitude { get; } = new ExtCore.ExtCore_DescDecimal(null);
        public ExtCore.ExtCore_DescDecimal NA_Longitude { get; } = new ExtCore.ExtCore_DescDecimal(null);
        public ExtCore.ExtCore_DescDecimal NA2_Latitude { get; } = new ExtCore.ExtCore_DescDecimal(null);
        public ExtCore.ExtCore_DescDecimal NA2_Longitude { get; } = new ExtCore.ExtCore_DescDecimal(null);
        /// <summary>
        /// NonMonetaryDecimal has a string twin, NonMonetaryDecimal_string, declared among the
        /// string descriptors; the two are distinct objects of different types, and this class
        /// keeps no link between them.
        /// </summary>
        public ExtCore.ExtCore_DescDecimal NonMonetaryDecimal { get; } = new ExtCore.ExtCore_DescDecimal(null);
        public ExtCore.ExtCore_DescDecimal UserDecimal01 { get; } = new ExtCore.ExtCore_DescDecimal(null);
        public ExtCore.ExtCore_DescDecimal UserDecimal02 { get; } = new ExtCore.ExtCore_DescDecimal(null);
        public ExtCore.ExtCore_DescDecimal UserDecimal03 { get; } = new ExtCore.ExtCore_DescDecimal(null);
        public ExtCore.ExtCore_DescDecimal UserDecimal04 { get; } = new ExtCore.ExtCore_DescDecimal(null);
        public ExtCore.ExtCore_DescString ContributionUser001 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString ContributionUser002 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescDecimal ContributionUserDecimal01 { get; } = new ExtCore.ExtCore_DescDecimal(null);

        /// <summary>
        /// Integer descriptors run from here to UserInt001. Several have a string counterpart
        /// further down: EventId and EventString, PaymentTypeId and PaymentTypeString,
        /// ElectionTypeId and ElectionTypeString, ImportReferenceKey and ImportReferenceString,
        /// SexId and Sex, PartyId and Party. As far as this class goes, each pair is two unrelated
        /// objects, so filling one does not fill the other.
        /// </summary>
        public ExtCore.ExtCore_DescInteger Account { get; } = new ExtCore.ExtCore_DescInteger(null);
        public ExtCore.ExtCore_DescInteger EarmarkInVoterId { get; } = new ExtCore.ExtCore_DescInteger(null);
        public ExtCore.ExtCore_DescInteger ElectionTypeId { get; } = new ExtCore.ExtCore_DescInteger(null);
        public ExtCore.ExtCore_DescInteger EventId { get; } = new ExtCore.ExtCore_DescInteger(null);
        public ExtCore.ExtCore_DescInteger ExpenditureTypeId { get; } = new ExtCore.ExtCore_DescInteger(null);
        public ExtCore.ExtCore_DescInteger ExpenseCategoryId { get; } = new ExtCore.ExtCore_DescInteger(null);
        public ExtCore.ExtCore_DescInteger HeadofHousehold_Int { get; } = new ExtCore.ExtCore_DescInteger(null);
        public ExtCore.ExtCore_DescInteger ImportReferenceKey { get; } = new ExtCore.ExtCore_DescInteger(null);
        public ExtCore.ExtCore_DescInteger LogMethod { get; } = new ExtCore.ExtCore_DescInteger(null);
        /// <summary>
        /// MemorialTypeIdInt has two string relatives, MemorialTypeIdString and MemorialTypeString,
        /// so three separate descriptors share this name stem, and none of the three has an ID
        /// constant with a matching name in this class.
        /// </summary>
        public ExtCore.ExtCore_DescInteger MemorialTypeIdInt { get; } = new ExtCore.ExtCore_DescInteger(null);
        public ExtCore.ExtCore_DescInteger MiscInt2 { get; } = new ExtCore.ExtCore_DescInteger(null);
        public ExtCore.ExtCore_DescInteger NonMonetaryTypeId { get; } = new ExtCore.ExtCore_DescInteger(null);
        public ExtCore.ExtCore_DescInteger PartyId { get; } = new ExtCore.ExtCore_DescInteger(null);
        public ExtCore.ExtCore_DescInteger PaymentMethodTypeId { get; } = new ExtCore.ExtCore_DescInteger(null);
        public ExtCore.ExtCore_DescInteger PaymentTypeId { get; } = new ExtCore.ExtCore_DescInteger(null);
        public ExtCore.ExtCore_DescInteger PledgeTypeId { get; } = new ExtCore.ExtCore_DescInteger(null);
        public ExtCore.ExtCore_DescInteger RecurrenceTypeId { get; } = new ExtCore.ExtCore_DescInteger(null);
        public ExtCore.ExtCore_DescInteger SexId { get; } = new ExtCore.ExtCore_DescInteger(null);
        /// <summary>
        /// Paired with the string descriptor TrailBlazerVoterIDstring. The nearest constant by
        /// name, _ID_TrailBlazerRecordId, says RecordId rather than VoterId, and the class does not
        /// tie it to either property.
        /// </summary>
        public ExtCore.ExtCore_DescInteger TrailBlazerVoterId { get; } = new ExtCore.ExtCore_DescInteger(null);
        public ExtCore.ExtCore_DescInteger UserInt001 { get; } = new ExtCore.ExtCore_DescInteger(null);

        /// <summary>
        /// String descriptors make up the rest of the typed properties, from here to WebSite.
        /// ABSENTVoteHistory1 to 8 and VoteHistory1 to 8 further down are sixteen separate
        /// descriptors with no shared array, so numbered slots map to names one at a time: history
        /// slot 3 is ABSENTVoteHistory3 or VoteHistory3, never an index.
        /// </summary>
        public ExtCore.ExtCore_DescString ABSENTVoteHistory1 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString ABSENTVoteHistory2 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString ABSENTVoteHistory3 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString ABSENTVoteHistory4 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString ABSENTVoteHistory5 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString ABSENTVoteHistory6 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString ABSENTVoteHistory7 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString ABSENTVoteHistory8 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString ActiveStatus { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString AffidavitNumber { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString AllocationFund { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString AltEmail { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString AltEmailNote { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString AltPhone { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString AltPhone2 { get; } = new ExtCore.ExtCore_DescString(null);
        /// <summary>
        /// Phone values arrive both as whole strings (AltPhone, AltPhone2) and as three builder
        /// parts (AltPhoneBuilder1 to 3), and the same pattern repeats for BusPhone and for
        /// PhoneBuilder1 to 3 further down. Each part is its own descriptor, and nothing here joins
        /// the parts into the whole-number property or splits a whole number into parts.
        /// </summary>
        public ExtCore.ExtCore_DescString AltPhoneBuilder1 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString AltPhoneBuilder2 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString AltPhoneBuilder3 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString AltPhoneExt { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString AltPhoneExt2 { get; } = new ExtCore.ExtCore_DescString(null);
        /// <summary>
        /// These three strings, with AttributeBuilderDate in the DateTime group, are single
        /// descriptors, while listAttributeBuilders near the end holds any number of
        /// TrlCore_AttributeBuilder objects; the class moves no values between the single
        /// descriptors and that list.
        /// </summary>
        public ExtCore.ExtCore_DescString AttributeBuilderAttributeFolderName { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString AttributeBuilderAttributeName { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString AttributeBuilderValue { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString BatchCode { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString BirthPlace { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString BusFaxPhone { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString BusFaxPhoneExt { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString BusPhone { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString BusPhone2 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString BusPhone2Ext { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString BusPhoneBuilder1 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString BusPhoneBuilder2 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString BusPhoneBuilder3 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString BusPhoneExt { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString Category { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString CellPhone { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString CellPhoneExt { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString CFBRegistration { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString CheckMemo { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString CheckNumber { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString CampaignCommittee { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString CompanyName { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString ContributorType_number_string { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString CreditCardConfirmNumber { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString CreditCardNumber { get; } = new ExtCore.ExtCore_DescString(null);
        /// <summary>
        /// CreditCardNumber, CreditCardType and CreditCardConfirmNumber are string descriptors,
        /// while CreditCardExpiration sits in the DateTime group, so the four are read through
        /// different descriptor types.
        /// </summary>
        public ExtCore.ExtCore_DescString CreditCardType { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString CreditorTypeCode { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString ElectionDateType { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString ElectionName { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString ElectionTypeString { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString EMail { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString EmailNote { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString EmployeeId { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString Employer { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString EntityTypeCode { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString EventString { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString FamilyNotes { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString FaxPhone { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString FaxPhoneExt { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString FirstName { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString FullName { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString HeadofHousehold_Str { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString HomePhone { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString HomePhoneExt { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString HouseholdNatRecord { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString HouseholdRecord { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString ImportReferenceString { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString JobTitle { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString LastName { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString LogArray { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString LogNote { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString LogQuantity { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString Memorial_Person { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString MemorialTypeIdString { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString MemorialTypeString { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString MiddleName { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString MiscText1 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString MiscText2 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString MultiCommittee_String { get; } = new ExtCore.ExtCore_DescString(null);
        /// <summary>
        /// First address set: whole-line fields (NA_Address to NA_Address3, NA_City, NA_State,
        /// NA_ZipCode) sit beside district, precinct and code fields, all plain string descriptors.
        /// Their constants use the prefix _ID_Addr1 instead of NA_, and the endings do not always
        /// match either (NA_Judicial_DistrictCourtDistrict against _ID_Addr1DistrictCourt), so a
        /// property's constant cannot be derived from its name by string rules.
        /// </summary>
        public ExtCore.ExtCore_DescString NA_Address { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_Address2 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_Address3 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_AddressNonStandard { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_AddressTypeString { get; } = new ExtCore.ExtCore_DescString(null);
        /// <summary>
        /// Addresses can also arrive in builder parts: NA_AptBuilder1 and 2, NA_HouseNumBuilder1 to
        /// 3 and NA_StreetBuilder1 to 4, each its own descriptor. As with the phone builders,
        /// nothing here assembles them into NA_Address or NA_StreetName.
        /// </summary>
        public ExtCore.ExtCore_DescString NA_AptBuilder1 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_AptBuilder2 { get; } = new ExtCore.ExtCore_DescString(null);
        /// <summary>
        /// Names ending in _oldMail, here and in the NA2_ set, are ordinary string descriptors
        /// created like all the others; their constants, such as _ID_Addr1CART and _ID_Addr2CART,
        /// drop the suffix.
        /// </summary>
        public ExtCore.ExtCore_DescString NA_CART_oldMail { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_CD { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_City { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_CityCouncilDistrict { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_CityStateZip { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_COA_oldMail { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_Commissioner_PoliceJuryDistrict { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_County { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_CountyCode { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_DPT_oldMail { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_DSF_oldMail { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_FIPS { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_Hospital { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_HouseNumBuilder1 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_HouseNumBuilder2 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_HouseNumBuilder3 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_Judicial_AppealsCourtDistrict { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_Judicial_DistrictCourtDistrict { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_Judicial_JusticeofPeaceDistrict { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_Judicial_SupremeCourtDistrict { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_LD { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_LOO_oldMail { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_LOT_oldMail { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_MCDName { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_MCDstatecode { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_Nation { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_Park { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_PrecinctCode { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_PrecinctName { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_PublicServiceComm { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_SchoolDistrict { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_SchoolSubDistrict { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_SD { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_SoilWater { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_State { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_StateBoard_BESE { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_StreetBuilder1 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_StreetBuilder2 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_StreetBuilder3 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_StreetBuilder4 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_StreetName { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_StreetNumber { get; } = new ExtCore.ExtCore_DescString(null);
        /// <summary>
        /// NA_User01 to NA_User10 match in count the ten _ID_Addr1User constants, which are
        /// consecutive from 48734 to 48743, so the constant for slot n is 48733 + n: slot 1 gives
        /// 48734 and slot 10 gives 48743. The _ID_Addr2User constants continue straight on from
        /// 48744 to 48753.
        /// </summary>
        public ExtCore.ExtCore_DescString NA_User01 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_User02 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_User03 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_User04 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_User05 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_User06 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_User07 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_User08 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_User09 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_User10 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_VoterWardCode { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_ZipCode { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA_ZipCodePlus4 { get; } = new ExtCore.ExtCore_DescString(null);
        /// <summary>
        /// The second address set does not mirror the first name for name: it has NA2_Street,
        /// NA2_Street2, NA2_Street3 and NA2_Zip4 where the first set has NA_Address to NA_Address3
        /// and NA_ZipCodePlus4. Code that handles both sets therefore cannot get an NA2_ property
        /// by swapping the prefix on an NA_ name.
        /// </summary>
        public ExtCore.ExtCore_DescString NA2_AddressTypeString { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA2_CART_oldMail { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA2_COA_oldMail { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA2_Country_oldMail { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA2_AptBuilder1 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA2_AptBuilder2 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA2_City { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA2_CityStateZip { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA2_County { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA2_CountyCode { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA2_DPT_oldMail { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA2_DSF_oldMail { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA2_FIPS { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA2_LOO_oldMail { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA2_LOT_oldMail { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA2_HouseNumBuilder1 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA2_HouseNumBuilder2 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA2_HouseNumBuilder3 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA2_State { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA2_Street { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA2_Street2 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA2_Street3 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA2_StreetBuilder1 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA2_StreetBuilder2 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA2_StreetBuilder3 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA2_StreetBuilder4 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA2_Zip4 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA2_ZipCode { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NA2_Nation { get; } = new ExtCore.ExtCore_DescString(null);
        /// <summary>
        /// The combined-name descriptors (NameFirstandMiddle, NameLastandSuffix and the rest) exist
        /// alongside FirstName, MiddleName, LastName, Suffix, NickName and FullName. Each is filled
        /// on its own; the class neither splits a combined name nor builds one from the parts.
        /// </summary>
        public ExtCore.ExtCore_DescString NameFirstandMiddle { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NameFirstandMiddleandNick { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NameLastandSuffix { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NameLastFirstandMiddle { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NameLastFirstandMiddleSuffix { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NameOnCreditCard { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NickName { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NonMonetaryDecimal_string { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NonMonetaryDescription { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString NonMonetaryItemQuantityDescription { get; } = new ExtCore.ExtCore_DescString(null);
        /// <summary>
        /// Spelled with a capital ID, unlike the integer NonMonetaryTypeId. C# names are
        /// case-sensitive, so the compiler keeps the two apart, but a reference typed with the
        /// other spelling binds to the other descriptor or fails to compile.
        /// </summary>
        public ExtCore.ExtCore_DescString NonMonetaryTypeID_string { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString Occupation { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString Party { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString PaymentTypeString { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString PCRNumber { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString PhoneBuilder1 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString PhoneBuilder2 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString PhoneBuilder3 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString PollAssistance { get; } = new ExtCore.ExtCore_DescString(null);
        /// <summary>
        /// RatingString01 to 04 have the consecutive constants _ID_RatingString01 to 04, 46286 to
        /// 46289, so slot n corresponds to 46285 + n; RatingString03 gives 46288.
        /// </summary>
        public ExtCore.ExtCore_DescString RatingString01 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString RatingString02 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString RatingString03 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString RatingString04 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString Sex { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString SOSVoterNumber { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString Spouse { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString Suffix { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString TeleMatchPhone1 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString TeleMatchPhone1Ext { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString TeleMatchPhone2 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString TeleMatchPhone2Ext { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString Title { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString TrailBlazerVoterIDstring { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString User001 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString User002 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString User003 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString User004 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString User005 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString User006 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString User007 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString User008 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString User009 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString User010 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString User011 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString User012 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString VotedPartyCode { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString VotedTypeCode { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString VoteHistory1 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString VoteHistory2 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString VoteHistory3 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString VoteHistory4 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString VoteHistory5 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString VoteHistory6 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString VoteHistory7 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString VoteHistory8 { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString VoteInPerson { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString VoterDistrict { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString VoterHistoryImport_VV { get; } = new ExtCore.ExtCore_DescString(null);
        public ExtCore.ExtCore_DescString WebSite { get; } = new ExtCore.ExtCore_DescString(null);

        /// <summary>
        /// These three ExtCore_ArrayList properties are settable and have no initializer, so they
        /// are null on a new record, unlike listAttributeBuilders below; a caller that adds to one
        /// has to assign an instance first. Setting one replaces the reference outright, and the
        /// record then shares that object with whoever assigned it.
        /// </summary>
        public ExtCore.ExtCore_ArrayList arraylistCampaign { get; set; }
        public ExtCore.ExtCore_ArrayList arraylistParty { get; set; }
        public ExtCore.ExtCore_ArrayList arraylistVoterHistory { get; set; }

        /// <summary>
        /// Get-only with an initializer, so it is an empty list on every new record and cannot be
        /// replaced or set to null through this property; callers add, remove or clear entries on
        /// the list itself. As a List&lt;T&gt; it accepts duplicates and keeps entries in insertion
        /// order.
        /// </summary>
        public List<TrlCore_AttributeBuilder> listAttributeBuilders { get; } = new List<TrlCore_AttributeBuilder>();

        /// <summary>
        /// Only stores the context. C# runs the property initializers above before this body, so
        /// every descriptor and listAttributeBuilders exist even when the context is null, while
        /// the two column lists and the three array lists are still null when the constructor
        /// returns.
        /// </summary>
        public TrlCore_ImportRecord(TrlCore_Context context)
        {
            this.context = context;
        }

        
        /// <summary>
        /// The _ID_ values from here to the end are public const ints, so they belong to the type
        /// rather than an instance (TrlCore_ImportRecord._ID_Addr1City) and can serve as switch
        /// case labels. Because they are compile-time constants, their values are copied into every
        /// assembly that uses them, so a changed number reaches another assembly only after that
        /// assembly is rebuilt. They are listed by name, so numeric order cannot be read off their
        /// positions.
        /// </summary>
        public const int _ID_Addr1Address = 46170;
        public const int _ID_Addr1Address2 = 46171;
        public const int _ID_Addr1Address3 = 46172;
        public const int _ID_Addr1AddressTypeString = 46178;
        public const int _ID_Addr1AppealsCourtDistrict = 46179;
        public const int _ID_Addr1AptBuilder1 = 46180;
        public const int _ID_Addr1AptBuilder2 = 46181;
        public const int _ID_Addr1CART = 46182;
        public const int _ID_Addr1CD = 46183;
        /// <summary>
        /// The numeric run breaks here: _ID_Addr1City is 46173 while the lines around it hold 46183
        /// and 46185, and 46173 to 46177 (City, CityStateZip, ZipCode, ZipCodePlus4, State) are
        /// spread over the list, so finding a constant by value means scanning all of them.
        /// </summary>
        public const int _ID_Addr1City = 46173;
        public const int _ID_Addr1CityCouncil = 46185;
        public const int _ID_Addr1CityStateZip = 46174;
        public const int _ID_Addr1COA = 46184;
        public const int _ID_Addr1CommissionerDistrict = 46186;
        public const int _ID_Addr1County = 46187;
        public const int _ID_Addr1CountyCode = 46188;
        public const int _ID_Addr1DistrictCourt = 46191;
        public const int _ID_Addr1DPT = 46189;
        public const int _ID_Addr1DSF = 46190;
        public const int _ID_Addr1FIPS = 46192;
        public const int _ID_Addr1Hospital = 46193;
        public const int _ID_Addr1HouseNumBuilder1 = 46194;
        public const int _ID_Addr1HouseNumBuilder2 = 46195;
        public const int _ID_Addr1HouseNumBuilder3 = 46196;
        public const int _ID_Addr1JusticeOfPeace = 46197;
        public const int _ID_Addr1Latitude = 54210;
        public const int _ID_Addr1Longitude = 54211;
        public const int _ID_Addr1LD = 46198;
        public const int _ID_Addr1LOO = 46199;
        public const int _ID_Addr1LOT = 46200;
        public const int _ID_Addr1MCDname = 46201;
        public const int _ID_Addr1Nation = 46202;
        public const int _ID_Addr1Park = 46203;
        public const int _ID_Addr1PrecinctCode = 46204;
        public const int _ID_Addr1PrecinctName = 46205;
        public const int _ID_Addr1PublicServiceComm = 46206;
        public const int _ID_Addr1SchoolDistrict = 46209;
        public const int _ID_Addr1SD = 46207;
        public const int _ID_Addr1SoilWater = 46210;
        public const int _ID_Addr1State = 46177;
        public const int _ID_Addr1StateBoard = 46212;
        public const int _ID_Addr1StateMCDcode = 46211;
        public const int _ID_Addr1StreetBuilder1 = 46213;
        public const int _ID_Addr1StreetBuilder2 = 46214;
        public const int _ID_Addr1StreetBuilder3 = 46215;
        public const int _ID_Addr1StreetBuilder4 = 46216;
        /// <summary>
        /// _ID_Addr1StreetName (54236) is one above _ID_Addr1StreetNumber (54235), though Name is
        /// listed first, and the pair sits in the 54000s with the latitude and attribute-builder
        /// constants rather than beside the other Addr1 values.
        /// </summary>
        public const int _ID_Addr1StreetName = 54236;
        public const int _ID_Addr1StreetNumber = 54235;
        public const int _ID_Addr1SubSchoolDistrict = 46208;
        public const int _ID_Addr1SupremeCourtDistrict = 46217;
        public const int _ID_Addr1User01 = 48734;
        public const int _ID_Addr1User02 = 48735;
        public const int _ID_Addr1User03 = 48736;
        public const int _ID_Addr1User04 = 48737;
        public const int _ID_Addr1User05 = 48738;
        public const int _ID_Addr1User06 = 48739;
        public const int _ID_Addr1User07 = 48740;
        public const int _ID_Addr1User08 = 48741;
        public const int _ID_Addr1User09 = 48742;
        public const int _ID_Addr1User10 = 48743;
        public const int _ID_Addr1VoterWardCode = 46218;
        public const int _ID_Addr1ZipCode = 46175;
        public const int _ID_Addr1ZipCodePlus4 = 46176;
        /// <summary>
        /// Addr2 constants form two runs: most district-style ones lie between 48754 and 48784,
        /// while whole-line ones such as _ID_Addr2Address 46219 and _ID_Addr2City 46222 sit near
        /// the Addr1 block. The gap between matching Addr1 and Addr2 constants is therefore not
        /// fixed: Address differs by 49 (46170 to 46219), but CD differs by 2573 (46183 to 48756).
        /// </summary>
        public const int _ID_Addr2Address = 46219;
        public const int _ID_Addr2Address2 = 46220;
        public const int _ID_Addr2Address3 = 46221;
        public const int _ID_Addr2AddressTypeString = 46226;
        public const int _ID_Addr2AppealsCourtDistrict = 48754;
        /// <summary>
        /// _ID_Addr2AptBuilder1 and 2 are 46168 and 46169, below _ID_Addr1Address at 46170, so
        /// Addr2 values do not all come after Addr1 values.
        /// </summary>
        public const int _ID_Addr2AptBuilder1 = 46168;
        public const int _ID_Addr2AptBuilder2 = 46169;
        public const int _ID_Addr2CART = 48755;
        public const int _ID_Addr2CD = 48756;
        public const int _ID_Addr2City = 46222;
        public const int _ID_Addr2CityCouncil = 48757;
        public const int _ID_Addr2CityStateZip = 46227;
        public const int _ID_Addr2COA = 48758;
        public const int _ID_Addr2CommissionerDistrict = 48759;
        public const int _ID_Addr2County = 48760;
        public const int _ID_Addr2CountyCode = 48761;
        public const int _ID_Addr2DistrictCourt = 48762;
        public const int _ID_Addr2DPT = 48763;
        public const int _ID_Addr2DSF = 48764;
        public const int _ID_Addr2FIPS = 48765;
        public const int _ID_Addr2Hospital = 48766;
        public const int _ID_Addr2HouseNumBuilder1 = 46228;
        public const int _ID_Addr2HouseNumBuilder2 = 46229;
        public const int _ID_Addr2HouseNumBuilder3 = 48767;
        public const int _ID_Addr2JusticeOfPeace = 48768;
        public const int _ID_Addr2Latitude = 57817;
        public const int _ID_Addr2Longitude = 57818;
        public const int _ID_Addr2LD = 48769;
        public const int _ID_Addr2LOO = 48770;
        public const int _ID_Addr2LOT = 48771;
        public const int _ID_Addr2MCDname = 48772;
        public const int _ID_Addr2Nation = 46230;
        public const int _ID_Addr2Park = 48773;
        public const int _ID_Addr2PrecinctCode = 48774;
        public const int _ID_Addr2PrecinctName = 48775;
        public const int _ID_Addr2PublicServiceComm = 48776;
        public const int _ID_Addr2SchoolDistrict = 48777;
        public const int _ID_Addr2SD = 48778;
        public const int _ID_Addr2SoilWater = 48779;
        public const int _ID_Addr2State = 46223;
        public const int _ID_Addr2StateBoard = 48780;
        public const int _ID_Addr2StateMCDcode = 48781;
        public const int _ID_Addr2StreetBuilder1 = 46231;
        public const int _ID_Addr2StreetBuilder2 = 46232;
        public const int _ID_Addr2StreetBuilder3 = 46233;
        public const int _ID_Addr2StreetBuilder4 = 46234;
        public const int _ID_Addr2SubSchoolDistrict = 48782;
        public const int _ID_Addr2SupremeCourtDistrict = 48783;
        public const int _ID_Addr2User01 = 48744;
        public const int _ID_Addr2User02 = 48745;
        public const int _ID_Addr2User03 = 48746;
        public const int _ID_Addr2User04 = 48747;
        public const int _ID_Addr2User05 = 48748;
        public const int _ID_Addr2User06 = 48749;
        public const int _ID_Addr2User07 = 48750;
        public const int _ID_Addr2User08 = 48751;
        public const int _ID_Addr2User09 = 48752;
        public const int _ID_Addr2User10 = 48753;
        public const int _ID_Addr2VoterWardCode = 48784;
        public const int _ID_Addr2ZipCode = 46224;
        public const int _ID_Addr2ZipCodePlus4 = 46225;
        /// <summary>
        /// Two constants share the address-effective-date stem, 48853 and 46235, while the record
        /// has a single AddressEffectiveDate descriptor of DateTime type; nothing here says which
        /// constant refers to it.
        /// </summary>
        public const int _ID_AddressEffDate = 48853;
        public const int _ID_AddressEffDateStrMMDDYYYY = 46235;
        public const int _ID_AddressNonStandard = 46236;
        public const int _ID_AffidavitNumber = 48854;
        public const int _ID_AltEmail = 48855;
        public const int _ID_AltEmailListFlag = 46238;
        public const int _ID_AltEmailNote = 48856;
        public const int _ID_AltPhone = 48857;
        public const int _ID_AltPhone2 = 48859;
        public const int _ID_AltPhone2Ext = 48860;
        public const int _ID_AltPhoneBuilder1 = 46239;
        public const int _ID_AltPhoneBuilder2 = 46240;
        public const int _ID_AltPhoneBuilder3 = 46241;
        public const int _ID_AltPhoneExt = 48858;
        public const int _ID_Amount = 46242;
        public const int _ID_AmountFromOther = 46243;
        /// <summary>
        /// _ID_AttributeArray (48733) and _ID_AttributeBuilderArray (54205) are different values.
        /// The builder constants 54205 to 54209 run in the order Array, FolderName, Name, Date,
        /// Value.
        /// </summary>
        public const int _ID_AttributeArray = 48733;
        public const int _ID_AttributeBuilderArray = 54205;
        public const int _ID_AttributeBuilderAttributeFolderName = 54206;
        public const int _ID_AttributeBuilderAttributeName = 54207;
        public const int _ID_AttributeBuilderDate = 54208;
        public const int _ID_AttributeBuilderValue = 54209;
        public const int _ID_BatchCode = 46439;
        public const int _ID_BirthDate = 48785;
        public const int _ID_BirthPlace = 48786;
        public const int _ID_BusCity = 46249;
        public const int _ID_BusFaxPhone = 46250;
        public const int _ID_BusFaxPhoneExt = 46251;
        public const int _ID_BusPhone = 46252;
        public const int _ID_BusPhone2 = 48787;
        public const int _ID_BusPhone2Ext = 48788;
        public const int _ID_BusPhoneBuilder1 = 46254;
        public const int _ID_BusPhoneBuilder2 = 46255;
        public const int _ID_BusPhoneBuilder3 = 46256;
        public const int _ID_BusPhoneExt = 46253;
        public const int _ID_BusState = 46257;
        public const int _ID_BusStreet = 46258;
        public const int _ID_BusStreet2 = 46259;
        public const int _ID_BusStreet3 = 46260;
        public const int _ID_BusZipCode = 46261;
        public const int _ID_CarrierRouteId = 46262;
        /// <summary>
        /// The values from 56358 to 56381, starting with _ID_CampaignCommittee here, are scattered
        /// through the list by name: CheckNumber 56359, ContributionDate 56361, EventId 56367,
        /// ThankYouSent 56371, NameOnCreditCard 56377 and PaymentTypeString 56381, among others.
        /// </summary>
        public const int _ID_CampaignCommittee = 56358;
        public const int _ID_Category = 46263;
        public const int _ID_CellPhone = 48790;
        public const int _ID_CellPhoneExt = 48791;
        public const int _ID_CFBRegistration = 48789;
        public const int _ID_CheckNumber = 56359;
        public const int _ID_CheckMemo = 56360;
        public const int _ID_ColumnNames = 46264;
        public const int _ID_ContributionDate = 56361;
        public const int _ID_CreditCardConfirmNumber = 56362;
        public const int _ID_CreditCardExpiration = 56363;
        public const int _ID_CreditCardNumber = 56364;
        public const int _ID_CreditCardType = 56365;
        public const int _ID_Date = 46265;
        public const int _ID_DateCreated = 48792;
        public const int _ID_DateUpdated = 48793;
        /// <summary>
        /// _ID_DoNotImport is 48732, directly below _ID_AttributeArray (48733) and the first
        /// _ID_Addr1User constant (48734), although the three are listed far apart.
        /// </summary>
        public const int _ID_DoNotImport = 48732;
        public const int _ID_ElectionName = 56366;
        public const int _ID_EventId = 56367;
        public const int _ID_EventString = 56368;
        /// <summary>
        /// Listed out of alphabetical order, between _ID_EventString and _ID_Email, so a reader
        /// scanning the names in sorted order passes over this pair.
        /// </summary>
        public const int _ID_ImportReferenceKey = 56369;
        public const int _ID_ImportReferenceString = 56370;
        public const int _ID_Email = 48794;
        public const int _ID_EmailNote = 48795;
        public const int _ID_EmployeeId = 48798;
        /// <summary>
        /// _ID_Employer is 48796, _ID_EmployerId is 48797 and _ID_EmployeeId is 48798. The names
        /// differ by a letter or two, so a typo picks a neighbouring ID and still compiles.
        /// </summary>
        public const int _ID_Employer = 48796; 
        public const int _ID_EmployerId = 48797;
        public const int _ID_EntityTypeNumberAsString = 46266;  
        public const int _ID_FamilyMembers = 48799;
        public const int _ID_FaxPhone = 48800;
        public const int _ID_FaxPhoneExt = 48801;
        public const int _ID_FirstName = 48802;
        public const int _ID_FullDistrictCode = 48803;
        public const int _ID_FullDistrictCodeLederof = 48804;
        public const int _ID_FullName = 46267;
        /// <summary>
        /// These three consecutive values, 46268 to 46270, spell HouseHold with a capital H, while
        /// the matching descriptors are HeadofHousehold_Str, _Bool and _Int, so an exact-name match
        /// between constant and property fails.
        /// </summary>
        public const int _ID_HeadofHouseHoldStr = 46268;
        public const int _ID_HeadofHouseHoldBool = 46269;
        public const int _ID_HeadofHouseHoldInt = 46270;
        public const int _ID_HomePhone = 48805;
        public const int _ID_HomePhoneExt = 48806;
        public const int _ID_HouseholdRecord = 48807;
        public const int _ID_HouseholdNatRecord = 48808;
        public const int _ID_JobTitle = 48809;
        public const int _ID_LastName = 48810;
        /// <summary>
        /// _ID_Log_Note (48812) and _ID_LogNote (46271) differ only by an underscore yet hold
        /// different values, so the spelling alone decides which ID a caller gets; _ID_Log_Array
        /// likewise carries an underscore that the LogArray descriptor lacks.
        /// </summary>
        public const int _ID_Log_Array = 48811;
        public const int _ID_Log_Note = 48812;
        public const int _ID_LogDate = 46272;
        public const int _ID_LogMethod = 46273;
        public const int _ID_LogNote = 46271;
        public const int _ID_MiddleName = 48813;
        public const int _ID_MiscText1 = 46274;
        public const int _ID_MiscText2 = 46275;
        public const int _ID_NameFirstandMiddle = 46277;
        public const int _ID_NameFirstandMiddleandNick = 46278;
        public const int _ID_NameFirstandSuffix = 46279;
        public const int _ID_NameLastFirstMiddleSuffix = 46276;
        public const int _ID_NameLastFirstAndMiddle = 48814;
        public const int _ID_NameLastAndSuffix = 48815;
        public const int _ID_NameOnCreditCard = 56377;
        public const int _ID_NickName = 48816;
        public const int _ID_NonMonetaryDescription = 56378;
        public const int _ID_NonMonetaryItemQuantityString = 56379;
        public const int _ID_NonMonetaryTypeID_string = 56380;
        public const int _ID_Note = 48827;
        public const int _ID_Occupation = 48817;
        public const int _ID_Party = 48818;
        public const int _ID_PaymentTypeString = 56381;
        public const int _ID_PCRDate = 46281;
        public const int _ID_PCRNumber = 46282;
        public const int _ID_PhoneBuilder1 = 46283;
        public const int _ID_PhoneBuilder2 = 46284;
        public const int _ID_PhoneBuilder3 = 46285;
        public const int _ID_PollAssistance = 48819;
        public const int _ID_RatingString01 = 46286;
        public const int _ID_RatingString02 = 46287;
        public const int _ID_RatingString03 = 46288;
        public const int _ID_RatingString04 = 46289;
        public const int _ID_RegistrationDate = 48820;
        /// <summary>
        /// _ID_SetPartybyPrimary and _ID_SetPartyByPrimary2 differ in the case of "by" as well as
        /// the trailing 2; both spellings have to be written exactly.
        /// </summary>
        public const int _ID_SetPartybyPrimary = 46294;
        public const int _ID_SetPartyByPrimary2 = 46295;
        public const int _ID_Sex = 48821;
        public const int _ID_SOSVoterNumber = 48822;
        public const int _ID_Spouse = 48823;
        public const int _ID_Suffix = 48824;
        public const int _ID_TeleMatchPhone1 = 46296;
        public const int _ID_TeleMatchPhone1Ext = 46297;
        public const int _ID_TeleMatchPhone2 = 46298;
        public const int _ID_TeleMatchPhone2Ext = 46299;
        public const int _ID_ThankYouSent = 56371;
        public const int _ID_ContributionUser001 = 56372;
        public const int _ID_ContributionUser002 = 56373;
        public const int _ID_ContributionUserDecimal01 = 56374;
        
        public const int _ID_Title = 48825;
        public const int _ID_TrailBlazerRecordId = 48826;
        /// <summary>
        /// _ID_User001 to _ID_User012 are consecutive from 48839 to 48850, matching in count the
        /// twelve User descriptors, so slot n corresponds to 48838 + n: User012 gives 48850.
        /// </summary>
        public const int _ID_User001 = 48839;
        public const int _ID_User002 = 48840;
        public const int _ID_User003 = 48841;
        public const int _ID_User004 = 48842;
        public const int _ID_User005 = 48843;
        public const int _ID_User006 = 48844;
        public const int _ID_User007 = 48845;
        public const int _ID_User008 = 48846;
        public const int _ID_User009 = 48847;
        public const int _ID_User010 = 48848;
        public const int _ID_User011 = 48849;
        public const int _ID_User012 = 48850;
        /// <summary>
        /// _ID_UserDate1 to 3 run 48829 to 48831, and _ID_UserDecimal01 to 04 run 48835 to 48838;
        /// within each group, slot n is the first value plus n minus 1.
        /// </summary>
        public const int _ID_UserDate1 = 48829;
        public const int _ID_UserDate2 = 48830;
        public const int _ID_UserDate3 = 48831;
        public const int _ID_UserDecimal01 = 48835;
        public const int _ID_UserDecimal02 = 48836;
        public const int _ID_UserDecimal03 = 48837;
        public const int _ID_UserDecimal04 = 48838;
        /// <summary>
        /// A single constant covers voter-history strings, while the record holds sixteen numbered
        /// vote-history descriptors and arraylistVoterHistory, and the class does not say which of
        /// them this constant refers to.
        /// </summary>
        public const int _ID_VoterHistoryString = 48828;
        /// <summary>
        /// Spelled Website with a lower-case s, while the descriptor is WebSite, so an exact-name
        /// match between the two fails.
        /// </summary>
        public const int _ID_Website = 48861;

    }
}
