/*
 * Maps the columns of an import source onto typed field descriptors, so that a voter import table
 * can be read through named fields. The caller supplies two parallel lists: source column names
 * and UI combo boxes. During Initialize, CreateDescriptors reads each combo box's text, lowercases
 * it and passes it with the matching column name to CreateDescriptor. That method's switch turns
 * each recognised label into a string, integer, decimal, date-time or bool descriptor on one
 * field, or appends it to a list field. Attribute builders gather several related columns.
 * SetTableInfo checks the required inputs and names the table.
 */
namespace TrlCore
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    using ExtCore;


    // Data

    [ExtCore.SqlTable] [ExtCore.SqlTableGeneric] [ExtCore.AutoUpdate]
    public class TrlCore_SqlTable_Voter_Import : TrlCore_SqlTable
    {
        // ---------- PUBLIC: - CONSTANT ----------

        public const String _CL_EarmarkInVoterId = "CL051233";
        /// <summary>
        /// Each _CL_ constant pairs with the _ID_ constant of the same suffix below: one is a
        /// column name string, the other an integer ID. The EarmarkInVoterId pair is the one this
        /// class hands to CreateDescInteger. It is used in the default branch of CreateDescriptor
        /// in place of a source column name.
        /// </summary>
        public const String _CL_FirstName = "FirstName";
        public const String _CL_HomePhone = "HomePhone";
        public const String _CL_LastName = "LastName";
        public const String _CL_LogNote = "Note";
        public const String _CL_MiddleName = "MiddleName";
        public const String _CL_NA_Address = "Address";
        public const String _CL_NA_City = "City";
        public const String _CL_NA_State = "State";
        public const String _CL_NA_ZipCode = "ZipCode";
        public const String _CL_NickName = "NickName";
        public const String _CL_Suffix = "Suffix";
        public const String _CL_Title = "Title";

        /// <summary>
        /// Keep each ID aligned with its _CL_ partner of the same suffix. The earmark branch passes
        /// both values, plus a field label, in a single CreateDescInteger call.
        /// </summary>
        public const int _ID_EarmarkInVoterId = 51233;
        public const int _ID_FirstName = 11044;
        public const int _ID_HomePhone = 11047;
        public const int _ID_LastName = 11045;
        public const int _ID_LogNote = 11052;
        public const int _ID_MiddleName = 11046;
        public const int _ID_NA_Address = 11041;
        public const int _ID_NA_City = 11042;
        public const int _ID_NA_State = 11048;
        public const int _ID_NA_ZipCode = 11049;
        public const int _ID_NickName = 11450;
        public const int _ID_Suffix = 11271;
        public const int _ID_Title = 11270;

        // ---------- PUBLIC: - DATA ----------

        public ExtCore_ArrayList ColumnNames;
        /// <summary>
        /// Parallel to ColumnNames: entry u is a combo box, cast to ExtCore_IComboBox, whose
        /// trimmed and lowercased text picks the field for ColumnNames[u]. CreateDescriptors loops
        /// over this list's count, so ColumnNames needs at least as many entries or the index
        /// lookup fails.
        /// </summary>
        public ExtCore_ArrayList ListBoxNames;
        /// <summary>
        /// Narrows the base context to TrlCore_Context. The explicit cast throws
        /// InvalidCastException if the base holds another context type. Inside CreateDescriptor the
        /// bare name context resolves to this property, while inside the constructor it is the
        /// parameter of the same name.
        /// </summary>
        public TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context) base.context;
            }
        }

        /// <summary>
        /// Every instance returns the same static _StaticData object. Whatever the base keeps there
        /// is therefore shared by all tables of this class rather than held per table.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData
        {
            get
            {
                return TrlCore_SqlTable_Voter_Import._StaticData;
            }
        }

        /// <summary>
        /// Filled by the group, group array and attribute array labels. The constructor leaves it
        /// null and CreateDescriptor creates it on first use. It stays null when no such column is
        /// selected, so readers must check for null before iterating.
        /// </summary>
        public ExtCore_ArrayList arraylistAttribute;
        /// <summary>
        /// Holds TrlCore_AttributeBuilder objects, each gathering folder name, attribute name, date
        /// and value descriptors from separate columns. The constructor creates it empty.
        /// GetNewAttributeBuilder appends to it, and every attribute builder case works on its last
        /// item.
        /// </summary>
        public ExtCore_ArrayList arraylistAttributeBuilders;
        /// <summary>
        /// One string descriptor per campaign roll column, in column order. It is created in the
        /// constructor because CreateDescriptor adds to it without a null check.
        /// </summary>
        public ExtCore_ArrayList arraylistCampaign;

        /// <summary>
        /// Like arraylistAttribute, it stays null until the first log_array column. Each such
        /// column then adds one string descriptor with a 64000 third argument, kept in column
        /// order.
        /// </summary>
        public ExtCore_ArrayList arraylistLogNotes;
        /// <summary>
        /// Receives the party role and party array columns. These are separate from the single
        /// Party, Party1 and Party2 descriptors, which hold one column each.
        /// </summary>
        public ExtCore_ArrayList arraylistParty;
        /// <summary>
        /// Gets a descriptor for each voterhistory column. It also gets one for each
        /// voterhistory_plus_voted_type and voterhistory_plus_party column, which additionally set
        /// VotedTypeCode or VotedPartyCode from the same column.
        /// </summary>
        public ExtCore_ArrayList arraylistVoterHistory;
        /// <summary>
        /// Within this class, the descriptor fields below are assigned only by CreateDescriptor,
        /// one per recognised label. A field whose label no combo box selected stays null. When two
        /// columns select the same scalar label, the later column's descriptor replaces the earlier
        /// one.
        /// </summary>
        public ExtCore_DescBool HeadofHousehold_Bool;
        public ExtCore_DescBool ThankYouSent;

        /// <summary>
        /// Date-time descriptors. Several dates also have string forms further down, for example
        /// BirthDate and BirthDateStringMMDDYYYY. Each form has its own label, so a source can map
        /// either or both.
        /// </summary>
        public ExtCore_DescDateTime AddressEffectiveDate;
        public ExtCore_DescDateTime BirthDate;
        public ExtCore_DescDateTime CreditCardExpiration;
        public ExtCore_DescDateTime Date;
        public ExtCore_DescDateTime DateAdded_Created;
        public ExtCore_DescDateTime DateLastUpdated;
        public ExtCore_DescDateTime ElectionDate;
        public ExtCore_DescDateTime LogDate;
        public ExtCore_DescDateTime NationalChangeOfAddressDate;
        public ExtCore_DescDateTime PCRDate;
        public ExtCore_DescDateTime RegistrationDate;
        public ExtCore_DescDateTime RegistrationLastChangedDate;
        public ExtCore_DescDateTime UserDate1;
        public ExtCore_DescDateTime UserDate2;
        public ExtCore_DescDateTime UserDate3;

        /// <summary>
        /// Decimal descriptors. Amount is reached by four labels, from amount to amountpledge. The
        /// two NA_ coordinates are reached only by the addr1 longitude and addr1 latitude labels,
        /// which have no bare form.
        /// </summary>
        public ExtCore_DescDecimal AllocationAmount;
        public ExtCore_DescDecimal AllocationPercent;
        public ExtCore_DescDecimal Amount;
        public ExtCore_DescDecimal AmountFromOther;
        public ExtCore_DescDecimal NA_Latitude;
        public ExtCore_DescDecimal NA_Longitude;
        public ExtCore_DescDecimal NonMonetaryDecimal;
        public ExtCore_DescDecimal UserDecimal01;
        public ExtCore_DescDecimal UserDecimal02;
        public ExtCore_DescDecimal UserDecimal03;
        public ExtCore_DescDecimal UserDecimal04;
        /// <summary>
        /// ContributionUser001 answers to both the fulldistrictcode and contribution user 001
        /// labels. ContributionUserDecimal01 is the decimal counterpart, with its own single label.
        /// </summary>
        public ExtCore_DescString ContributionUser001;
        public ExtCore_DescString ContributionUser002;
        public ExtCore_DescDecimal ContributionUserDecimal01;
        /// <summary>
        /// Integer descriptors. Most are built from the source column name. EarmarkInVoterId is the
        /// exception: it is built from this class's fixed ID and column name constants.
        /// </summary>
        public ExtCore_DescInteger Account;
        public ExtCore_DescInteger BirthDateYearInt;
        /// <summary>
        /// Set only in the default branch, when the global Developer flag is true and the label
        /// starts with incoming earmark. It is marked NullAllowed right after creation.
        /// </summary>
        public ExtCore_DescInteger EarmarkInVoterId;
        public ExtCore_DescInteger ElectionTypeId;
        public ExtCore_DescInteger EventId;
        public ExtCore_DescInteger ExpenditureTypeId;
        public ExtCore_DescInteger ExpenseCategoryId;
        public ExtCore_DescInteger HeadofHousehold_Int;
        public ExtCore_DescInteger ImportReferenceKey;
        public ExtCore_DescInteger LogMethod;
        public ExtCore_DescInteger MemorialTypeIdInt;
        public ExtCore_DescInteger MiscInt2;
        public ExtCore_DescInteger NonMonetaryTypeId;
        public ExtCore_DescInteger PartyId;
        public ExtCore_DescInteger PaymentMethodTypeId;
        public ExtCore_DescInteger PaymentTypeId;
        public ExtCore_DescInteger PledgeTypeId;
        public ExtCore_DescInteger RecurrenceTypeId;
        public ExtCore_DescInteger SexId;
        /// <summary>
        /// Integer form of the voter ID, mapped from voterid or voter id. TrailBlazerVoterIDstring
        /// holds a string form reached by four other labels, so a source can map the ID either way.
        /// </summary>
        public ExtCore_DescInteger TrailBlazerVoterId;
        public ExtCore_DescInteger UserInt001;
        /// <summary>
        /// String descriptors follow. Each uses the single-argument CreateDescString call unless
        /// its case in CreateDescriptor passes extra arguments, such as 80, 100 or 64000.
        /// </summary>
        public ExtCore_DescString ABSENTVoteHistory1;
        public ExtCore_DescString ABSENTVoteHistory2;
        public ExtCore_DescString ABSENTVoteHistory3;
        public ExtCore_DescString ABSENTVoteHistory4;
        public ExtCore_DescString ABSENTVoteHistory5;
        public ExtCore_DescString ABSENTVoteHistory6;
        public ExtCore_DescString ABSENTVoteHistory7;
        public ExtCore_DescString ABSENTVoteHistory8;
        public ExtCore_DescString ActiveStatus;
        /// <summary>
        /// String companion to AddressEffectiveDate. Its label is address effective date
        /// string_mmddyyyy, including the underscore, after lowercasing.
        /// </summary>
        public ExtCore_DescString AddressEffectiveDate_stringMMDDYyyy;
        public ExtCore_DescString AffidavitNumber;
        public ExtCore_DescString AllocationFund;
        public ExtCore_DescString AltEmail;
        public ExtCore_DescString AltEmailNote;
        public ExtCore_DescString AltPhone;
        public ExtCore_DescString AltPhone2;
        /// <summary>
        /// The phone, street, house number and apt builder fields each hold one piece of a value
        /// that is spread across numbered columns. This class only creates their descriptors.
        /// </summary>
        public ExtCore_DescString AltPhoneBuilder1;
        public ExtCore_DescString AltPhoneBuilder2;
        public ExtCore_DescString AltPhoneBuilder3;
        public ExtCore_DescString AltPhoneExt;
        public ExtCore_DescString AltPhoneExt2;
        public ExtCore_DescString BatchCode;
        /// <summary>
        /// Birth date strings come in several layouts, each with its own exact label. The yyyymmdd
        /// form is reached through the hyphenated labels birthdate-stringyyyymmdd and
        /// date-stringyyyymmdd.
        /// </summary>
        public ExtCore_DescString BirthDateStringMMDDYYYY;
        public ExtCore_DescString BirthDateStringYYMMDD;
        public ExtCore_DescString BirthDateStringYYYY;
        public ExtCore_DescString BirthDateStringYYYYMMDD;
        public ExtCore_DescString BirthDateYearStringYYYY;
        public ExtCore_DescString BirthPlace;
        public ExtCore_DescString BusFaxPhone;
        public ExtCore_DescString BusFaxPhoneExt;
        public ExtCore_DescString BusPhone;
        public ExtCore_DescString BusPhone2;
        public ExtCore_DescString BusPhone2Ext;
        public ExtCore_DescString BusPhoneBuilder1;
        public ExtCore_DescString BusPhoneBuilder2;
        public ExtCore_DescString BusPhoneBuilder3;
        public ExtCore_DescString BusPhoneExt;
        public ExtCore_DescString Category;
        public ExtCore_DescString CellPhone;
        public ExtCore_DescString CellPhoneExt;
        public ExtCore_DescString CFBRegistration;
        public ExtCore_DescString CheckMemo;
        public ExtCore_DescString CheckNumber;
        public ExtCore_DescString CompanyName;
        public ExtCore_DescString ContributorType_number_string;
        public ExtCore_DescString CreditCardConfirmNumber;
        public ExtCore_DescString CreditCardNumber;
        public ExtCore_DescString CreditCardType;
        public ExtCore_DescString CreditorTypeCode;
        /// <summary>
        /// Filled by the unprefixed bus labels, busstreet through buszipcode, and by
        /// carrierrouteid. No addr1 or addr2 label reaches these fields.
        /// </summary>
        public ExtCore_DescString DNU_BusCity;
        public ExtCore_DescString DNU_BusState;
        public ExtCore_DescString DNU_BusStreet;
        public ExtCore_DescString DNU_BusStreet2;
        public ExtCore_DescString DNU_BusStreet3;
        public ExtCore_DescString DNU_BusZipCode;
        public ExtCore_DescString DNU_CarrierRouteId;
        /// <summary>
        /// Filled by mail street, mail street2, mail street3, mail city, mail state, mail zipcode
        /// and mail zip 4. The mail lot, loo, dsf, dpt, coa and cart labels go instead to the first
        /// address's NA_ oldMail fields. Mailcitystatezip and mailcountry fill NA2 fields.
        /// </summary>
        public ExtCore_DescString DNU_oldMail_City;
        public ExtCore_DescString DNU_oldMail_State;
        public ExtCore_DescString DNU_oldMail_Street;
        public ExtCore_DescString DNU_oldMail_Street2;
        public ExtCore_DescString DNU_oldMail_Street3;
        public ExtCore_DescString DNU_oldMail_Zip4;
        public ExtCore_DescString DNU_oldMail_ZipCode;
        /// <summary>
        /// Election date in three string layouts. ElectionDateType takes the combined date-and-type
        /// label, and ElectionDate holds the date-time form.
        /// </summary>
        public ExtCore_DescString ElectionDateStringMMDDYYYY;
        public ExtCore_DescString ElectionDateStringYYMMDD;
        public ExtCore_DescString ElectionDateStringYYYYMMDD;
        public ExtCore_DescString ElectionDateType;
        public ExtCore_DescString ElectionName;
        public ExtCore_DescString ElectionTypeString;
        public ExtCore_DescString EMail;
        public ExtCore_DescString EmailNote;
        public ExtCore_DescString EmployeeId;
        public ExtCore_DescString Employer;
        public ExtCore_DescString EntityTypeCode;
        public ExtCore_DescString EventString;
        public ExtCore_DescString FamilyNotes;
        public ExtCore_DescString FaxPhone;
        public ExtCore_DescString FaxPhoneExt;
        public ExtCore_DescString FirstName;
        public ExtCore_DescString FullName;
        /// <summary>
        /// Head of household can arrive as a string, a bool or an integer. Each form has its own
        /// slash label: headofhousehold/str, headofhousehold/bool and headofhousehold/int.
        /// </summary>
        public ExtCore_DescString HeadofHousehold_Str;
        public ExtCore_DescString HomePhone;
        public ExtCore_DescString HomePhoneExt;
        public ExtCore_DescString HouseholdNatRecord;
        public ExtCore_DescString HouseholdRecord;
        public ExtCore_DescString ImportReferenceString;
        public ExtCore_DescString JobTitle;
        public ExtCore_DescString LastName;
        public ExtCore_DescString LogDateStringMMDDYYYY;
        /// <summary>
        /// Shared by the pledge instruction note, pledgenote and log_note labels. Unlike log_array,
        /// these labels keep only one descriptor: that of the last such column.
        /// </summary>
        public ExtCore_DescString LogNote;
        public ExtCore_DescString LogQuantity;
        public ExtCore_DescString Memorial_Person;
        public ExtCore_DescString MemorialTypeIdString;
        public ExtCore_DescString MemorialTypeString;
        public ExtCore_DescString MiddleName;
        public ExtCore_DescString MiscText1;
        public ExtCore_DescString MiscText2;
        public ExtCore_DescString MultiCommittee_String;
        /// <summary>
        /// First-address fields. Most are reachable by a bare label and by the same label prefixed
        /// with addr1 and a space, so both city and addr1 city fill NA_City.
        /// </summary>
        public ExtCore_DescString NA_Address;
        public ExtCore_DescString NA_Address2;
        public ExtCore_DescString NA_Address3;
        /// <summary>
        /// Reached only by the exact label address non standard. Neither the addr1 nor the addr2
        /// family covers it.
        /// </summary>
        public ExtCore_DescString NA_AddressNonStandard;
        public ExtCore_DescString NA_AddressTypeString;
        public ExtCore_DescString NA_AptBuilder1;
        public ExtCore_DescString NA_AptBuilder2;
        public ExtCore_DescString NA_CART_oldMail;
        public ExtCore_DescString NA_CD;
        public ExtCore_DescString NA_City;
        public ExtCore_DescString NA_CityCouncilDistrict;
        public ExtCore_DescString NA_CityStateZip;
        public ExtCore_DescString NA_COA_oldMail;
        public ExtCore_DescString NA_Commissioner_PoliceJuryDistrict;
        public ExtCore_DescString NA_County;
        public ExtCore_DescString NA_CountyCode;
        public ExtCore_DescString NA_DPT_oldMail;
        public ExtCore_DescString NA_DSF_oldMail;
        public ExtCore_DescString NA_FIPS;
        public ExtCore_DescString NA_Hospital;
        public ExtCore_DescString NA_HouseNumBuilder1;
        public ExtCore_DescString NA_HouseNumBuilder2;
        public ExtCore_DescString NA_HouseNumBuilder3;
        public ExtCore_DescString NA_Judicial_AppealsCourtDistrict;
        public ExtCore_DescString NA_Judicial_DistrictCourtDistrict;
        public ExtCore_DescString NA_Judicial_JusticeofPeaceDistrict;
        public ExtCore_DescString NA_Judicial_SupremeCourtDistrict;
        public ExtCore_DescString NA_LD;
        public ExtCore_DescString NA_LOO_oldMail;
        public ExtCore_DescString NA_LOT_oldMail;
        public ExtCore_DescString NA_MCDName;
        public ExtCore_DescString NA_MCDstatecode;
        public ExtCore_DescString NA_Nation;
        public ExtCore_DescString NA_Park;
        public ExtCore_DescString NA_PrecinctCode;
        public ExtCore_DescString NA_PrecinctName;
        public ExtCore_DescString NA_PublicServiceComm;
        public ExtCore_DescString NA_SchoolDistrict;
        public ExtCore_DescString NA_SchoolSubDistrict;
        public ExtCore_DescString NA_SD;
        public ExtCore_DescString NA_SoilWater;
        public ExtCore_DescString NA_State;
        public ExtCore_DescString NA_StateBoard_BESE;
        public ExtCore_DescString NA_StreetBuilder1;
        public ExtCore_DescString NA_StreetBuilder2;
        public ExtCore_DescString NA_StreetBuilder3;
        public ExtCore_DescString NA_StreetBuilder4;
        public ExtCore_DescString NA_StreetName;
        public ExtCore_DescString NA_StreetNumber;
        public ExtCore_DescString NA_User01;
        public ExtCore_DescString NA_User02;
        public ExtCore_DescString NA_User03;
        public ExtCore_DescString NA_User04;
        public ExtCore_DescString NA_User05;
        public ExtCore_DescString NA_User06;
        public ExtCore_DescString NA_User07;
        public ExtCore_DescString NA_User08;
        public ExtCore_DescString NA_User09;
        public ExtCore_DescString NA_User10;
        public ExtCore_DescString NA_VoterWardCode;
        public ExtCore_DescString NA_ZipCode;
        public ExtCore_DescString NA_ZipCodePlus4;
        /// <summary>
        /// Second-address fields. They answer to addr2 labels and, for most, to a bare label
        /// starting with old or mail or ending in 2, such as oldcity, mailcountry or fips2.
        /// </summary>
        public ExtCore_DescString NA2_AddressTypeString;
        public ExtCore_DescString NA2_CART_oldMail;
        public ExtCore_DescString NA2_COA_oldMail;
        public ExtCore_DescString NA2_Country_oldMail;
        public ExtCore_DescString NA2_oldAptBuilder1;
        public ExtCore_DescString NA2_oldAptBuilder2;
        public ExtCore_DescString NA2_OldCity;
        public ExtCore_DescString NA2_oldCityStateZip;
        public ExtCore_DescString NA2_oldCounty;
        public ExtCore_DescString NA2_oldCountyCode;
        public ExtCore_DescString NA2_DPT_oldMail;
        public ExtCore_DescString NA2_DSF_oldMail;
        public ExtCore_DescString NA2_FIPS;
        public ExtCore_DescString NA2_LOO_oldMail;
        public ExtCore_DescString NA2_LOT_oldMail;
        public ExtCore_DescString NA2_oldHouseNumBuilder1;
        public ExtCore_DescString NA2_oldHouseNumBuilder2;
        public ExtCore_DescString NA2_oldHouseNumBuilder3;
        public ExtCore_DescString NA2_OldState;
        public ExtCore_DescString NA2_oldStreet;
        public ExtCore_DescString NA2_oldStreet2;
        public ExtCore_DescString NA2_oldStreet3;
        public ExtCore_DescString NA2_oldStreetBuilder1;
        public ExtCore_DescString NA2_oldStreetBuilder2;
        public ExtCore_DescString NA2_oldStreetBuilder3;
        public ExtCore_DescString NA2_oldStreetBuilder4;
        public ExtCore_DescString NA2_OldZip4;
        public ExtCore_DescString NA2_OldZipCode;
        /// <summary>
        /// Pre-combined name strings, each mapped from its own label. In this class they stand
        /// beside FirstName, MiddleName, LastName and the others and are not derived from them.
        /// </summary>
        public ExtCore_DescString NameFirstandMiddle;
        public ExtCore_DescString NameFirstandMiddleandNick;
        public ExtCore_DescString NameLastandSuffix;
        public ExtCore_DescString NameLastFirstandMiddle;
        public ExtCore_DescString NameLastFirstandMiddleSuffix;
        public ExtCore_DescString NameOnCreditCard;
        public ExtCore_DescString NationalChangeOfAddressDateStringyymmdd;
        public ExtCore_DescString NickName;
        public ExtCore_DescString NonMonetaryDecimal_string;
        public ExtCore_DescString NonMonetaryDescription;
        public ExtCore_DescString NonMonetaryTypeID_string;
        public ExtCore_DescString Occupation;
        /// <summary>
        /// Party comes from the party label, Party1 from setpartybyprimary and Party2 from
        /// setpartybyprimary2. PartyId is the integer form from partyid.
        /// </summary>
        public ExtCore_DescString Party;
        public ExtCore_DescString Party1;
        public ExtCore_DescString Party2;
        public ExtCore_DescString PaymentTypeString;
        public ExtCore_DescString PCRNumber;
        public ExtCore_DescString PhoneBuilder1;
        public ExtCore_DescString PhoneBuilder2;
        public ExtCore_DescString PhoneBuilder3;
        public ExtCore_DescString PollAssistance;
        public ExtCore_DescString RatingString01;
        public ExtCore_DescString RatingString02;
        public ExtCore_DescString RatingString03;
        public ExtCore_DescString RatingString04;
        public ExtCore_DescString RegDateStringMMDDYYYY;
        public ExtCore_DescString RegDateStringYYMMDD;
        public ExtCore_DescString RegDateStringYYYYMMDD;
        public ExtCore_DescString RegistrationLastChangedDateStringyymmdd;
        public ExtCore_DescString Sex;
        public ExtCore_DescString SOSVoterNumber;
        public ExtCore_DescString Spouse;
        public ExtCore_DescString Suffix;
        public ExtCore_DescString TeleMatchPhone1;
        public ExtCore_DescString TeleMatchPhone1Ext;
        public ExtCore_DescString TeleMatchPhone2;
        public ExtCore_DescString TeleMatchPhone2Ext;
        public ExtCore_DescString Title;
        public ExtCore_DescString TrailBlazerVoterIDstring;
        /// <summary>
        /// User001 through User012 are matched in the default branch by prefix. A label that begins
        /// with user001 and continues with more text still fills User001. Only User001 gets the
        /// 64000 third argument. User010 can also be set by the fulldistrictcodelederof label, and
        /// the later column wins.
        /// </summary>
        public ExtCore_DescString User001;
        public ExtCore_DescString User002;
        public ExtCore_DescString User003;
        public ExtCore_DescString User004;
        public ExtCore_DescString User005;
        public ExtCore_DescString User006;
        public ExtCore_DescString User007;
        public ExtCore_DescString User008;
        public ExtCore_DescString User009;
        public ExtCore_DescString User010;
        public ExtCore_DescString User011;
        public ExtCore_DescString User012;
        public ExtCore_DescString UserDate1String;
        public ExtCore_DescString UserDate2String;
        public ExtCore_DescString UserDate3String;
        /// <summary>
        /// Besides their own labels, these codes are set by the voterhistory_plus_ labels, which
        /// point a second descriptor at a column already added to arraylistVoterHistory.
        /// </summary>
        public ExtCore_DescString VotedPartyCode;
        public ExtCore_DescString VotedTypeCode;
        public ExtCore_DescString VoteHistory1;
        public ExtCore_DescString VoteHistory2;
        public ExtCore_DescString VoteHistory3;
        public ExtCore_DescString VoteHistory4;
        public ExtCore_DescString VoteHistory5;
        public ExtCore_DescString VoteHistory6;
        public ExtCore_DescString VoteHistory7;
        public ExtCore_DescString VoteHistory8;
        public ExtCore_DescString VoteInPerson;
        public ExtCore_DescString VoterDistrict;
        /// <summary>
        /// Single string voter history, reachable by five alternative labels. It is separate from
        /// the VoteHistory1 to VoteHistory8 strings and from the arraylistVoterHistory list.
        /// </summary>
        public ExtCore_DescString VoterHistoryImport_VV;
        public ExtCore_DescString VoterNote;
        public ExtCore_DescString WebSite;

        // ---------- PUBLIC: - CREATE ----------

        // Pass the real global table name, not the subsititued TmpTable name

        // Make the arrayLists (not really necessary, but safer if you do this before
        // any CreateDescriptors calls)
        public TrlCore_SqlTable_Voter_Import(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, String strTableName, ExtCore_ArrayList arraylistColumnNames, ExtCore_ArrayList arraylistListBoxNames)
        {
            // SetTableInfo throws if this name, ColumnNames or ListBoxNames is null, so the caller
            // must supply all three here.
            base.TableName = strTableName;
            // The lists are stored by reference, not copied. CreateDescriptors reads both by the
            // same index, so the caller must keep their order aligned.
            this.ColumnNames = arraylistColumnNames;
            this.ListBoxNames = arraylistListBoxNames;
            // The attribute list and the log-note list start null. Their cases in CreateDescriptor
            // test for null and create them on first use.
            this.arraylistAttribute = null;
            // These four lists must exist before Initialize, because their CreateDescriptor cases
            // call Count or Add without a null check. They are built from the context parameter,
            // which shadows the context property inside the constructor.
            this.arraylistAttributeBuilders = new ExtCore_ArrayList(context);
            this.arraylistCampaign = new ExtCore_ArrayList(context);
            this.arraylistLogNotes = null;
            this.arraylistParty = new ExtCore_ArrayList(context);
            this.arraylistVoterHistory = new ExtCore_ArrayList(context);

            // Make sure that ExternalTable is set before Initialize (which runs CreateDescriptors) is invoked
            base.ExternalTable = true;

            // Initialize is passed bAutoUpdate, which is true
            base.Initialize(context, sqldatabase, true);
        }

        // ---------- PUBLIC: - METHODS ----------


        public void CreateDescriptor(String strSelect, String strColName)
        {
            // The switch compares strSelect exactly, so it must arrive trimmed and lowercased, as
            // CreateDescriptors provides. A label that differs in inner spacing or punctuation
            // falls through to default. Each case passes strColName, the source column, to the
            // factory, so the label picks the field and type while the column name comes from the
            // source.
            switch (strSelect)
            {
                // Note: Specify all labels in this table in lower case only - all comparisons with import source are converted to lower case before comparison

                case "park":
                // Every first-address label has an addr1-prefixed twin that maps to the same
                // field, so sources using either naming style map alike.
                case "addr1 park":
                    this.NA_Park = base.CreateDescString(strColName);
                    break;
                case "soilwater":
                case "addr1 soilwater":
                    this.NA_SoilWater = base.CreateDescString(strColName);
                    break;
                case "hospital":
                case "addr1 hospital":
                    this.NA_Hospital = base.CreateDescString(strColName);
                    break;
                case "statemcdcode":
                case "addr1 statemcdcode":
                    this.NA_MCDstatecode = base.CreateDescString(strColName);
                    break;
                case "mcdname":
                case "addr1 mcdname":
                    this.NA_MCDName = base.CreateDescString(strColName);
                    break;
                case "address":
                case "addr1 address":
                    this.NA_Address = base.CreateDescString(strColName);
                    break;
                case "address2":
                case "addr1 address2":
                    this.NA_Address2 = base.CreateDescString(strColName);
                    break;
                case "address3":
                case "addr1 address3":
                    this.NA_Address3 = base.CreateDescString(strColName);
                    break;
                case "nation":
                case "addr1 nation":
                    this.NA_Nation = base.CreateDescString(strColName);
                    break;
                case "fips":
                case "addr1 fips":
                    this.NA_FIPS = base.CreateDescString(strColName);
                    break;
                case "cd":
                case "addr1 cd":
                    // NA_CD passes null and 50 as extra arguments, where most string descriptors
                    // use the one-argument form. Zipcode, streetnumber and the four street
                    // builders below likewise pass 10, 15 and 100.
                    this.NA_CD = base.CreateDescString(strColName, null, 50);
                    break;
                case "city":
                case "addr1 city":
                    this.NA_City = base.CreateDescString(strColName);
                    break;
                case "citystatezip":
                case "addr1 citystatezip":
                    this.NA_CityStateZip = base.CreateDescString(strColName);
                    break;
                case "county":
                case "addr1 county":
                    this.NA_County = base.CreateDescString(strColName);
                    break;
                case "county code":
                case "addr1 county code":
                    this.NA_CountyCode = base.CreateDescString(strColName);
                    break;
                case "ld":
                case "addr1 ld":
                    this.NA_LD = base.CreateDescString(strColName);
                    break;
                case "state":
                case "addr1 state":
                    this.NA_State = base.CreateDescString(strColName);
                    break;
                case "zipcode":
                case "addr1 zipcode":
                    // Both zipcode forms pass 10 as the third argument. The zip-plus-4 field below
                    // uses the one-argument form.
                    this.NA_ZipCode = base.CreateDescString(strColName, null, 10);
                    break;
                case "precinctcode":
                case "addr1 precinctcode":
                    this.NA_PrecinctCode = base.CreateDescString(strColName);
                    break;
                case "precinctname":
                case "addr1 precinctname":
                    this.NA_PrecinctName = base.CreateDescString(strColName);
                    break;
                case "sd":
                case "addr1 sd":
                    this.NA_SD = base.CreateDescString(strColName);
                    break;
                case "streetname":
                case "addr1 streetname":
                    this.NA_StreetName = base.CreateDescString(strColName);
                    break;
                case "streetnumber":
                case "addr1 streetnumber":
                    // Street number passes 15, and street name below it the default form.
                    this.NA_StreetNumber = base.CreateDescString(strColName, null, 15);
                    break;
                case "voterwardcode":
                case "addr1 voterwardcode":
                    this.NA_VoterWardCode = base.CreateDescString(strColName);
                    break;
                case "zipcodeplus4":
                // Three spellings reach NA_ZipCodePlus4, including the one with a parenthesised
                // note. After lowercasing, the note must match character for character, spaces and
                // brackets included.
                case "zipcodeplus4(4 chars only)":
                case "addr1 zipcodeplus4(4 chars only)":
                    this.NA_ZipCodePlus4 = base.CreateDescString(strColName);
                    break;
                case "streetbuilder1":
                case "addr1 streetbuilder1":
                    // The street builder labels 1 to 4 each pass 100 as the third argument, for
                    // both the bare and the addr1 forms.
                    this.NA_StreetBuilder1 = base.CreateDescString(strColName, null, 100);
                    break;
                case "streetbuilder2":
                case "addr1 streetbuilder2":
                    this.NA_StreetBuilder2 = base.CreateDescString(strColName, null, 100);
                    break;
                case "streetbuilder3":
                case "addr1 streetbuilder3":
                    this.NA_StreetBuilder3 = base.CreateDescString(strColName, null, 100);
                    break;
                case "streetbuilder4":
                case "addr1 streetbuilder4":
                    this.NA_StreetBuilder4 = base.CreateDescString(strColName, null, 100);
                    break;
                case "mail lot":
                // Despite the mail prefix, the mail lot through mail cart labels fill
                // first-address NA_ oldMail fields. The mail2 forms further down fill the NA2
                // fields.
                case "addr1 lot":
                    this.NA_LOT_oldMail = base.CreateDescString(strColName);
                    break;
                case "mail loo":
                case "addr1 loo":
                    this.NA_LOO_oldMail = base.CreateDescString(strColName);
                    break;
                case "mail dsf":
                case "addr1 dsf":
                    this.NA_DSF_oldMail = base.CreateDescString(strColName);
                    break;
                case "mail dpt":
                case "addr1 dpt":
                    this.NA_DPT_oldMail = base.CreateDescString(strColName);
                    break;
                case "mail coa":
                case "addr1 coa":
                    this.NA_COA_oldMail = base.CreateDescString(strColName);
                    break;
                case "mail cart":
                case "addr1 cart":
                    this.NA_CART_oldMail = base.CreateDescString(strColName);
                    break;
                // District labels accept slashed, run-together and spaced forms of the same words,
                // plus a shorter name and its addr1 form. For example,
                // commissioner/policejurydistrict and addr1 commissioner district both fill
                // NA_Commissioner_PoliceJuryDistrict.
                case "commissioner/policejurydistrict":
                case "commissionerpolicejurydistrict":
                case "commissioner police jury district":
                case "commissioner district":
                case "addr1 commissioner district":
                    this.NA_Commissioner_PoliceJuryDistrict = base.CreateDescString(strColName);
                    break;
                case "judicial/districtcourtdistrict":
                case "judicialdistrictcourtdistrict":
                case "judicial district court district":
                case "district court":
                case "addr1 district court":
                    this.NA_Judicial_DistrictCourtDistrict = base.CreateDescString(strColName);
                    break;
                case "schoolsub/boarddistrict":
                case "schoolsubboarddistrict":
                case "school sub board district":
                case "school sub district":
                case "addr1 school sub district":
                    // Sub-district labels go here. The school board district, school district and
                    // addr1 school district labels go to NA_SchoolDistrict in the next case.
                    this.NA_SchoolSubDistrict = base.CreateDescString(strColName);
                    break;
                case "school board district":
                case "school district":
                case "addr1 school district":
                    this.NA_SchoolDistrict = base.CreateDescString(strColName);
                    break;
                case "citycouncildistrict":
                case "city council district":
                case "city council":
                case "addr1 city council":
                    this.NA_CityCouncilDistrict = base.CreateDescString(strColName);
                    break;
                case "judicial/appealscourtdistrict":
                case "judicialappealscourtdistrict":
                case "judicial appeals court district":
                case "appealscourtdistrict":
                case "appeals court district":
                case "addr1 appeals court district":
                    this.NA_Judicial_AppealsCourtDistrict = base.CreateDescString(strColName);
                    break;
                // Six spellings reach the justice of peace field. The addr1 form uses the short
                // justice of peace, not the full district wording.
                case "judicial/justiceofpeacedistrict":
                case "judicialjusticeofpeacedistrict":
                case "judicial justice of peace district":
                case "justice of peace district":
                case "justice of peace":
                case "addr1 justice of peace":
                    this.NA_Judicial_JusticeofPeaceDistrict = base.CreateDescString(strColName);
                    break;
                case "judicial/supremecourtdistrict":
                case "judicialsupremecourtdistrict":
                case "judicial supreme court district":
                case "supreme court district":
                case "addr1 supreme court district":
                    this.NA_Judicial_SupremeCourtDistrict = base.CreateDescString(strColName);
                    break;
                case "publicservicecomm":
                case "public service comm":
                case "addr1 public service comm":
                    this.NA_PublicServiceComm = base.CreateDescString(strColName);
                    break;
                // Five state board spellings, from stateboard/bese down to addr1 state board, all
                // reach NA_StateBoard_BESE.
                case "stateboard/bese":
                case "stateboardbese":
                case "stateboard":
                case "state board":
                case "addr1 state board":
                    this.NA_StateBoard_BESE = base.CreateDescString(strColName);
                    break;
                // Longitude and latitude exist only as addr1 labels. They are the only address
                // fields created as decimals.
                case "addr1 longitude":
                    this.NA_Longitude = base.CreateDescDecimal(strColName);
                    break;
                case "addr1 latitude":
                    this.NA_Latitude = base.CreateDescDecimal(strColName);
                    break;
                // The ten address user fields exist only in addr1 form. A bare label such as
                // user01 is not listed, and in the default branch it does not begin with any of
                // user001 to user012.
                case "addr1 user01":
                    this.NA_User01 = base.CreateDescString(strColName);
                    break;
                case "addr1 user02":
                    this.NA_User02 = base.CreateDescString(strColName);
                    break;
                case "addr1 user03":
                    this.NA_User03 = base.CreateDescString(strColName);
                    break;
                case "addr1 user04":
                    this.NA_User04 = base.CreateDescString(strColName);
                    break;
                case "addr1 user05":
                    this.NA_User05 = base.CreateDescString(strColName);
                    break;
                case "addr1 user06":
                    this.NA_User06 = base.CreateDescString(strColName);
                    break;
                case "addr1 user07":
                    this.NA_User07 = base.CreateDescString(strColName);
                    break;
                case "addr1 user08":
                    this.NA_User08 = base.CreateDescString(strColName);
                    break;
                case "addr1 user09":
                    this.NA_User09 = base.CreateDescString(strColName);
                    break;
                case "addr1 user10":
                    this.NA_User10 = base.CreateDescString(strColName);
                    break;
                // Address type string for the first address. The second address has its own
                // addr2-only label a few cases below.
                case "addresstypestring":
                case "addr1 addresstypestring":
                    this.NA_AddressTypeString = base.CreateDescString(strColName);
                    break;
                case "aptbuilder1":
                case "addr1 aptbuilder1":
                    this.NA_AptBuilder1 = base.CreateDescString(strColName);
                    break;
                // Unlike aptbuilder1, the second apt builder has only the addr1-prefixed label. A
                // bare aptbuilder2 falls through to the default branch.
                case "addr1 aptbuilder2":
                    this.NA_AptBuilder2 = base.CreateDescString(strColName);
                    break;
                // House number builders 1 to 3 take bare and addr1 forms and use the default
                // CreateDescString call, unlike the street builders.
                case "housenumbuilder1":
                case "addr1 housenumbuilder1":
                    this.NA_HouseNumBuilder1 = base.CreateDescString(strColName);
                    break;
                case "housenumbuilder2":
                case "addr1 housenumbuilder2":
                    this.NA_HouseNumBuilder2 = base.CreateDescString(strColName);
                    break;
                case "housenumbuilder3":
                case "addr1 housenumbuilder3":
                    this.NA_HouseNumBuilder3 = base.CreateDescString(strColName);
                    break;
                // 2ND ADDESS  BEYOND HERE
                case "addr2 addresstypestring":
                    // Only the addr2 form reaches NA2_AddressTypeString; no bare label exists for
                    // it.
                    this.NA2_AddressTypeString = base.CreateDescString(strColName);
                    break;
                // The second address's street, city, state and zip fields each answer to an
                // old-prefixed label and an addr2 label.
                case "oldstreet":
                case "addr2 address":
                    this.NA2_oldStreet = base.CreateDescString(strColName);
                    break;
                case "oldstreet2":
                case "addr2 address2":
                    this.NA2_oldStreet2 = base.CreateDescString(strColName);
                    break;
                case "oldstreet3":
                case "addr2 address3":
                    this.NA2_oldStreet3 = base.CreateDescString(strColName);
                    break;
                case "oldcity":
                case "addr2 city":
                    this.NA2_OldCity = base.CreateDescString(strColName);
                    break;
                case "oldstate":
                case "addr2 state":
                    this.NA2_OldState = base.CreateDescString(strColName);
                    break;
                case "oldzipcode":
                case "addr2 zipcode":
                    this.NA2_OldZipCode = base.CreateDescString(strColName);
                    break;
                case "oldzip4":
                case "addr2 zip4":
                    this.NA2_OldZip4 = base.CreateDescString(strColName);
                    break;
                // County and county code for the second address have only addr2 labels. The code
                // label is countycode with no space, whereas the first address uses county code.
                case "addr2 county":
                    this.NA2_oldCounty = base.CreateDescString(strColName);
                    break;
                case "addr2 countycode":
                    this.NA2_oldCountyCode = base.CreateDescString(strColName);
                    break;
                case "oldstreetbuilder1":
                case "addr2 streetbuilder1":
                    // The second-address street builders pass the same 100 as their first-address
                    // counterparts.
                    this.NA2_oldStreetBuilder1 = base.CreateDescString(strColName, null, 100);
                    break;
                case "oldstreetbuilder2":
                case "addr2 streetbuilder2":
                    this.NA2_oldStreetBuilder2 = base.CreateDescString(strColName, null, 100);
                    break;
                case "oldstreetbuilder3":
                case "addr2 streetbuilder3":
                    this.NA2_oldStreetBuilder3 = base.CreateDescString(strColName, null, 100);
                    break;
                case "oldstreetbuilder4":
                case "addr2 streetbuilder4":
                    this.NA2_oldStreetBuilder4 = base.CreateDescString(strColName, null, 100);
                    break;
                case "oldhousenumbuilder1":
                case "addr2 housenumbuilder1":
                    this.NA2_oldHouseNumBuilder1 = base.CreateDescString(strColName);
                    break;
                case "oldhousenumbuilder2":
                case "addr2 housenumbuilder2":
                    this.NA2_oldHouseNumBuilder2 = base.CreateDescString(strColName);
                    break;
                case "oldhousenumbuilder3":
                case "addr2 housenumbuilder3":
                    this.NA2_oldHouseNumBuilder3 = base.CreateDescString(strColName);
                    break;
                case "oldaptbuilder1":
                case "addr2 aptbuilder1":
                    this.NA2_oldAptBuilder1 = base.CreateDescString(strColName);
                    break;
                case "oldaptbuilder2":
                case "addr2 aptbuilder2":
                    this.NA2_oldAptBuilder2 = base.CreateDescString(strColName);
                    break;
                // The mailcitystatezip and mailcountry labels, unlike mail lot and the others,
                // fill second-address fields.
                case "mailcitystatezip":
                case "addr2 citystatezip":
                    this.NA2_oldCityStateZip = base.CreateDescString(strColName);
                    break;
                case "mailcountry":
                case "mail country":
                case "addr2 nation":
                    this.NA2_Country_oldMail = base.CreateDescString(strColName);
                    break;
                // fips2 is the bare alias for the second address's FIPS field; plain fips goes to
                // the first address.
                case "fips2":
                case "addr2 fips":
                    this.NA2_FIPS = base.CreateDescString(strColName);
                    break;
                // The mail2 lot through mail2 cart labels mirror the first address's mail forms
                // but fill NA2 fields.
                case "mail2 lot":
                case "addr2 lot":
                    this.NA2_LOT_oldMail = base.CreateDescString(strColName);
                    break;
                case "mail2 loo":
                case "addr2 loo":
                    this.NA2_LOO_oldMail = base.CreateDescString(strColName);
                    break;
                case "mail2 dsf":
                case "addr2 dsf":
                    this.NA2_DSF_oldMail = base.CreateDescString(strColName);
                    break;
                case "mail2 dpt":
                case "addr2 dpt":
                    this.NA2_DPT_oldMail = base.CreateDescString(strColName);
                    break;
                case "mail2 coa":
                case "addr2 coa":
                    this.NA2_COA_oldMail = base.CreateDescString(strColName);
                    break;
                case "mail2 cart":
                case "addr2 cart":
                    this.NA2_CART_oldMail = base.CreateDescString(strColName);
                    break;
                // Account is created as an integer descriptor under two labels.
                case "account":
                case "account number":
                    this.Account = base.CreateDescInteger(strColName);
                    break;
                // Maps the voter ID as an integer. The string labels in the next case map it as
                // text instead.
                case "voterid":
                case "voter id":
                    this.TrailBlazerVoterId = base.CreateDescInteger(strColName);
                    break;
                // Four labels all give the string form of the voter ID.
                case "voter id string":
                case "voteridstring":
                case "tb voter id":
                case "trail blazer record id":
                    this.TrailBlazerVoterIDstring = base.CreateDescString(strColName);
                    break;
                // The telematch phones and their extensions each have one exact label with no
                // spaces.
                case "telematchphone1":
                    this.TeleMatchPhone1 = base.CreateDescString(strColName);
                    break;
                case "telematchphone1ext":
                    this.TeleMatchPhone1Ext = base.CreateDescString(strColName);
                    break;
                case "telematchphone2":
                    this.TeleMatchPhone2 = base.CreateDescString(strColName);
                    break;
                case "telematchphone2ext":
                    this.TeleMatchPhone2Ext = base.CreateDescString(strColName);
                    break;

                // The bus address labels have no addr1 or addr2 form and fill the DNU_ bus fields.
                case "busstreet":
                    this.DNU_BusStreet = base.CreateDescString(strColName);
                    break;
                case "busstreet2":
                    this.DNU_BusStreet2 = base.CreateDescString(strColName);
                    break;
                case "busstreet3":
                    this.DNU_BusStreet3 = base.CreateDescString(strColName);
                    break;
                case "buscity":
                    this.DNU_BusCity = base.CreateDescString(strColName);
                    break;
                case "busstate":
                    this.DNU_BusState = base.CreateDescString(strColName);
                    break;
                case "buszipcode":
                    this.DNU_BusZipCode = base.CreateDescString(strColName);
                    break;
                case "address non standard":
                    this.NA_AddressNonStandard = base.CreateDescString(strColName);
                    break;
                // Four labels for the decimal Amount. A second amount column would replace the
                // first.
                case "amount":
                case "pledge amount":
                case "pledgeamount":
                case "amountpledge":
                    this.Amount = base.CreateDescDecimal(strColName);
                    break;
                case "amountfromother":
                    this.AmountFromOther = base.CreateDescDecimal(strColName);
                    break;
                case "batchcode":
                    this.BatchCode = base.CreateDescString(strColName);
                    break;
                case "category":
                    this.Category = base.CreateDescString(strColName);
                    break;
                case "cfbregistration":
                    this.CFBRegistration = base.CreateDescString(strColName);
                    break;
                // Five spellings map to DateAdded_Created, including the slashed
                // dateadded/created.
                case "dateadded":
                case "date added":
                case "datecreated":
                case "date created":
                case "dateadded/created":
                    this.DateAdded_Created = base.CreateDescDateTime(strColName);
                    break;
                // Three labels fill DateLastUpdated; plain updated is not among them.
                case "datelastupdated":
                case "dateupdated":
                case "date updated":
                    this.DateLastUpdated = base.CreateDescDateTime(strColName);
                    break;
                // date matches only the exact word or the two listed phrases. Pledge due date has
                // its own case and goes to UserDate1.
                case "date":
                case "pledge date":
                case "contribution date":
                    this.Date = base.CreateDescDateTime(strColName);
                    break;
                case "email":
                    // The four email fields each pass 80 as the third argument.
                    this.EMail = base.CreateDescString(strColName, null, 80);
                    break;
                case "altemail":
                    this.AltEmail = base.CreateDescString(strColName, null, 80);
                    break;
                case "emailnote":
                    this.EmailNote = base.CreateDescString(strColName, null, 80);
                    break;
                case "altemailnote":
                    this.AltEmailNote = base.CreateDescString(strColName, null, 80);
                    break;
                case "employer":
                    this.Employer = base.CreateDescString(strColName);
                    break;
                case "company name":
                    this.CompanyName = base.CreateDescString(strColName);
                    break;
                case "employeeid":
                    this.EmployeeId = base.CreateDescString(strColName);
                    break;
                case "firstname":
                case "first name":
                    this.FirstName = base.CreateDescString(strColName);
                    break;
                // Full name is kept as one string, separate from the part names.
                case "fullname":
                    this.FullName = base.CreateDescString(strColName);
                    break;
                case "jobtitle":
                    this.JobTitle = base.CreateDescString(strColName);
                    break;
                case "namefirstandmiddle":
                    this.NameFirstandMiddle = base.CreateDescString(strColName);
                    break;
                case "namelastfirstandmiddle":
                case "name last first and middle":
                    this.NameLastFirstandMiddle = base.CreateDescString(strColName);
                    break;
                case "namelastfirstandmiddlesuffix":
                case "name last first middle suffix":
                    this.NameLastFirstandMiddleSuffix = base.CreateDescString(strColName);
                    break;
                case "namefirstandmiddleandnick":
                    this.NameFirstandMiddleandNick = base.CreateDescString(strColName);
                    break;
                case "namelastandsuffix":
                    this.NameLastandSuffix = base.CreateDescString(strColName);
                    break;
                // Each phone and extension has a single run-together label. For the second
                // business phone, the extension label is busphoneext2 and it fills BusPhone2Ext.
                case "homephone":
                    this.HomePhone = base.CreateDescString(strColName);
                    break;
                case "altphone":
                    this.AltPhone = base.CreateDescString(strColName);
                    break;
                case "altphoneext":
                    this.AltPhoneExt = base.CreateDescString(strColName);
                    break;
                case "busfaxphone":
                    this.BusFaxPhone = base.CreateDescString(strColName);
                    break;
                case "busfaxphoneext":
                    this.BusFaxPhoneExt = base.CreateDescString(strColName);
                    break;
                case "busphoneext":
                    this.BusPhoneExt = base.CreateDescString(strColName);
                    break;
                case "cellphone":
                    this.CellPhone = base.CreateDescString(strColName);
                    break;
                case "cellphoneext":
                    this.CellPhoneExt = base.CreateDescString(strColName);
                    break;
                case "faxphone":
                    this.FaxPhone = base.CreateDescString(strColName);
                    break;
                case "faxphoneext":
                    this.FaxPhoneExt = base.CreateDescString(strColName);
                    break;
                case "busphone2":
                    this.BusPhone2 = base.CreateDescString(strColName);
                    break;
                case "busphoneext2":
                    this.BusPhone2Ext = base.CreateDescString(strColName);
                    break;
                case "altphone2":
                    this.AltPhone2 = base.CreateDescString(strColName);
                    break;
                case "altphoneext2":
                    this.AltPhoneExt2 = base.CreateDescString(strColName);
                    break;
                case "homephoneext":
                    this.HomePhoneExt = base.CreateDescString(strColName);
                    break;
                case "lastname":
                case "last name":
                    this.LastName = base.CreateDescString(strColName);
                    break;
                case "middlename":
                    this.MiddleName = base.CreateDescString(strColName);
                    break;
                // description shares MiscText1 with the misctext1 label.
                case "description":
                case "misctext1":
                    this.MiscText1 = base.CreateDescString(strColName);
                    break;
                case "misctext2":
                    this.MiscText2 = base.CreateDescString(strColName);
                    break;
                case "nickname":
                    this.NickName = base.CreateDescString(strColName);
                    break;
                case "pledge instruction note":
                case "pledgenote":
                case "log_note":
                    // The three note labels pass 64000 and fill one scalar field.
                    this.LogNote = base.CreateDescString(strColName, null, 64000);
                    break;
                case "logquantity":
                    this.LogQuantity = base.CreateDescString(strColName);
                    break;
                case "logmethod":
                    this.LogMethod = base.CreateDescInteger(strColName);
                    break;
                case "log_array":
                    // Created only on the first log_array column, with the context property.
                    if (this.arraylistLogNotes == null)
                    {
                        this.arraylistLogNotes = new ExtCore_ArrayList(context);
                    }

                    // Every log_array column appends a new descriptor instead of replacing one, so
                    // two log_array columns give two entries.
                    this.arraylistLogNotes.Add(base.CreateDescString(strColName, null, 64000));
                    break;
                case "voter_note":
                    this.VoterNote = base.CreateDescString(strColName, null, 64000);
                    break;
                case "occupation":
                    this.Occupation = base.CreateDescString(strColName);
                    break;
                // PCR date is a date-time and PCR number is a string, each with one label.
                case "pcrdate":
                    this.PCRDate = base.CreateDescDateTime(strColName);
                    break;
                case "pcrnumber":
                    this.PCRNumber = base.CreateDescString(strColName);
                    break;
                case "spouse":
                    this.Spouse = base.CreateDescString(strColName);
                    break;
                case "suffix":
                    this.Suffix = base.CreateDescString(strColName);
                    break;
                case "title":
                    this.Title = base.CreateDescString(strColName);
                    break;
                case "busphone":
                    this.BusPhone = base.CreateDescString(strColName);
                    break;
                // Birth date as a date-time; the string layouts have separate labels further down.
                case "birthdate":
                    this.BirthDate = base.CreateDescDateTime(strColName);
                    break;
                case "registrationdate":
                case "registration date":
                    this.RegistrationDate = base.CreateDescDateTime(strColName);
                    break;
                // pledge due date is an alias for UserDate1.
                case "pledge due date":
                case "user date 1":
                    this.UserDate1 = base.CreateDescDateTime(strColName);
                    break;
                // Each user date has a matching string label ending in stringmmddyyyy.
                case "user date 1 stringmmddyyyy":
                    this.UserDate1String = base.CreateDescString(strColName);
                    break;
                case "user date 2":
                    this.UserDate2 = base.CreateDescDateTime(strColName);
                    break;
                case "user date 2 stringmmddyyyy":
                    this.UserDate2String = base.CreateDescString(strColName);
                    break;
                case "user date 3":
                    this.UserDate3 = base.CreateDescDateTime(strColName);
                    break;
                case "user date 3 stringmmddyyyy":
                    this.UserDate3String = base.CreateDescString(strColName);
                    break;
                // voternumber and sos voter number both fill SOSVoterNumber.
                case "voternumber":
                case "sos voter number":
                    this.SOSVoterNumber = base.CreateDescString(strColName);
                    break;
                case "affidavitnumber":
                    this.AffidavitNumber = base.CreateDescString(strColName);
                    break;
                case "voterdistrict":
                    this.VoterDistrict = base.CreateDescString(strColName);
                    break;
                // The birth year has an integer and a string label.
                case "birthdateyearintyyyy":
                    this.BirthDateYearInt = base.CreateDescInteger(strColName);
                    break;
                case "birthdateyearstringyyyy":
                    this.BirthDateYearStringYYYY = base.CreateDescString(strColName);
                    break;
                // Three spellings map CheckNumber as a string.
                case "check":
                case "check number":
                case "checknumber":
                    this.CheckNumber = base.CreateDescString(strColName);
                    break;
                case "checkmemo":
                    this.CheckMemo = base.CreateDescString(strColName);
                    break;
                case "birthdatestringyymmdd":
                    this.BirthDateStringYYMMDD = base.CreateDescString(strColName);
                    break;
                case "birthdatestringmmddyyyy":
                    this.BirthDateStringMMDDYYYY = base.CreateDescString(strColName);
                    break;
                case "logdatestringmmddyyyy":
                    this.LogDateStringMMDDYYYY = base.CreateDescString(strColName);
                    break;
                // date-stringyyyymmdd also fills BirthDateStringYYYYMMDD, not a separate general
                // date field.
                case "birthdate-stringyyyymmdd":
                case "date-stringyyyymmdd":
                    this.BirthDateStringYYYYMMDD = base.CreateDescString(strColName);
                    break;
                case "birthdatestringyyyy":
                    this.BirthDateStringYYYY = base.CreateDescString(strColName);
                    break;
                // Registration date string forms: the yyyymmdd label is hyphenated and the yymmdd
                // and mmddyyyy labels are not.
                case "regdate-stringyyyymmdd":
                    this.RegDateStringYYYYMMDD = base.CreateDescString(strColName);
                    break;
                case "regdatestringyymmdd":
                    this.RegDateStringYYMMDD = base.CreateDescString(strColName);
                    break;
                // Following strings are redundant: convenient to view the String output - added for inspect, if nothing else
                case "registrationlastchangeddatestringyymmdd":
                    this.RegistrationLastChangedDateStringyymmdd = base.CreateDescString(strColName);
                    break;
                // The registration-last-changed and change-of-address dates each come as a
                // date-time and as a yymmdd string.
                case "registrationlastchangeddate":
                    this.RegistrationLastChangedDate = base.CreateDescDateTime(strColName);
                    break;
                case "nationalchangeofaddressdatestringyymmdd":
                    this.NationalChangeOfAddressDateStringyymmdd = base.CreateDescString(strColName);
                    break;
                case "nationalchangeofaddressdate":
                    this.NationalChangeOfAddressDate = base.CreateDescDateTime(strColName);
                    break;
                case "regdatestringmmddyyyy":
                    this.RegDateStringMMDDYYYY = base.CreateDescString(strColName);
                    break;
                case "birthplace":
                    this.BirthPlace = base.CreateDescString(strColName, null, 100);
                    break;
                // VoteHistory1 to VoteHistory8 are single strings, each matched by its own exact
                // label as written in these cases.
                case "votehistory1":
                    this.VoteHistory1 = base.CreateDescString(strColName);
                    break;
                case "votehistory2":
                    this.VoteHistory2 = base.CreateDescString(strColName);
                    break;
                case "votehistory3":
                    this.VoteHistory3 = base.CreateDescString(strColName);
                    break;
                case "votedistory4":
                    this.VoteHistory4 = base.CreateDescString(strColName);
                    break;
                case "votehistory5":
                    this.VoteHistory5 = base.CreateDescString(strColName);
                    break;
                case "votehistory6":
                    this.VoteHistory6 = base.CreateDescString(strColName);
                    break;
                case "votehistory7":
                    this.VoteHistory7 = base.CreateDescString(strColName);
                    break;
                case "votehistory8":
                    this.VoteHistory8 = base.CreateDescString(strColName);
                    break;
                case "stateexpenditurecategoryid":
                    // The stateexpenditurecategoryid label fills MiscInt2.
                    this.MiscInt2 = base.CreateDescInteger(strColName);
                    break;
                // Absent vote histories 2 to 8 each have their own label.
                case "absentvotehistory2":
                    this.ABSENTVoteHistory2 = base.CreateDescString(strColName);
                    break;
                case "absentvotehistory3":
                    this.ABSENTVoteHistory3 = base.CreateDescString(strColName);
                    break;
                case "absentvotehistory4":
                    this.ABSENTVoteHistory4 = base.CreateDescString(strColName);
                    break;
                case "absentvotehistory5":
                    this.ABSENTVoteHistory5 = base.CreateDescString(strColName);
                    break;
                case "absentvotehistory6":
                    this.ABSENTVoteHistory6 = base.CreateDescString(strColName);
                    break;
                case "absentvotehistory7":
                    this.ABSENTVoteHistory7 = base.CreateDescString(strColName);
                    break;
                case "absentvotehistory8":
                    this.ABSENTVoteHistory8 = base.CreateDescString(strColName);
                    break;
                case "headofhousehold/str":
                    this.HeadofHousehold_Str = base.CreateDescString(strColName);
                    break;
                case "thank you sent":
                    // ThankYouSent and the bool head-of-household form are the only bool
                    // descriptors created here.
                    this.ThankYouSent = base.CreateDescBool(strColName);
                    break;
                case "headofhousehold/bool":
                    this.HeadofHousehold_Bool = base.CreateDescBool(strColName);
                    break;
                case "headofhousehold/int":
                    this.HeadofHousehold_Int = base.CreateDescInteger(strColName);
                    break;
                case "householdrecord":
                    this.HouseholdRecord = base.CreateDescString(strColName);
                    break;
                case "householdnatrecord":
                    this.HouseholdNatRecord = base.CreateDescString(strColName);
                    break;
                // Sex as text and SexId as an integer are separate labels.
                case "sex":
                    this.Sex = base.CreateDescString(strColName);
                    break;
                case "sexid":
                    this.SexId = base.CreateDescInteger(strColName);
                    break;
                case "party":
                    this.Party = base.CreateDescString(strColName);
                    break;
                // Primary-based party strings fill Party1 and Party2.
                case "setpartybyprimary":
                    this.Party1 = base.CreateDescString(strColName);
                    break;
                case "setpartybyprimary2":
                    this.Party2 = base.CreateDescString(strColName);
                    break;
                case "partyid":
                    this.PartyId = base.CreateDescInteger(strColName);
                    break;
                case "payment type id":
                case "paymenttypeid":
                    this.PaymentTypeId = base.CreateDescInteger(strColName);
                    break;
                // The campaign committee label fills MultiCommittee_String.
                case "campaign committee":
                    this.MultiCommittee_String = base.CreateDescString(strColName);
                    break;
                // Phone, alt phone and business phone builders 1 to 3 each have one exact label.
                case "phonebuilder1":
                    this.PhoneBuilder1 = base.CreateDescString(strColName);
                    break;
                case "phonebuilder2":
                    this.PhoneBuilder2 = base.CreateDescString(strColName);
                    break;
                case "phonebuilder3":
                    this.PhoneBuilder3 = base.CreateDescString(strColName);
                    break;
                case "altphonebuilder1":
                    this.AltPhoneBuilder1 = base.CreateDescString(strColName);
                    break;
                case "altphonebuilder2":
                    this.AltPhoneBuilder2 = base.CreateDescString(strColName);
                    break;
                case "altphonebuilder3":
                    this.AltPhoneBuilder3 = base.CreateDescString(strColName);
                    break;
                case "busphonebuilder1":
                    this.BusPhoneBuilder1 = base.CreateDescString(strColName);
                    break;
                case "busphonebuilder2":
                    this.BusPhoneBuilder2 = base.CreateDescString(strColName);
                    break;
                case "busphonebuilder3":
                    this.BusPhoneBuilder3 = base.CreateDescString(strColName);
                    break;
                // Active status, vote-in-person and carrier route strings, one label each.
                case "activestatus":
                    this.ActiveStatus = base.CreateDescString(strColName);
                    break;
                case "voteinperson":
                    this.VoteInPerson = base.CreateDescString(strColName);
                    break;
                case "carrierrouteid":
                    this.DNU_CarrierRouteId = base.CreateDescString(strColName);
                    break;
                case "group":
                case "group array":
                case "attribute array":
                    // Created only on the first group or attribute column.
                    if (this.arraylistAttribute == null)
                    {
                        this.arraylistAttribute = new ExtCore_ArrayList(context);
                    }

                    // group, group array and attribute array columns all append to the same list,
                    // so their order in the source decides the list order.
                    this.arraylistAttribute.Add(base.CreateDescString(strColName));
                    break;
                // ///////////////// Attribute Builder
                case "attribute builder / attribute folder name":
                    // If there's no attribute builder, the indexes blow up
                    if (this.arraylistAttributeBuilders.Count == 0)
                    {
                        this.GetNewAttributeBuilder();
                    }
                    // The last builder is reused only while its folder name, attribute name and
                    // value are all still null. With columns folder, name, value, folder, name,
                    // value, the fourth column finds the first builder's folder already set and
                    // starts a second builder, giving two complete builders.
                    TrlCore_AttributeBuilder tBuilderValueThingy001 = (TrlCore_AttributeBuilder)this.arraylistAttributeBuilders.GetLastItem();
                    if (tBuilderValueThingy001.descstrAttributeFolderName != null)
                    {
                        tBuilderValueThingy001 = this.GetNewAttributeBuilder();
                    }

                    // A name or value already set means the last builder is past its folder step,
                    // so a later folder column starts a new builder instead of attaching to the
                    // earlier one.
                    if (tBuilderValueThingy001.descstrAttributeName != null)
                    {
                        tBuilderValueThingy001 = this.GetNewAttributeBuilder();
                    }

                    if (tBuilderValueThingy001.descstrValue != null)
                    {
                        tBuilderValueThingy001 = this.GetNewAttributeBuilder();
                    }

                    tBuilderValueThingy001.descstrAttributeFolderName = base.CreateDescString(strColName);
                    break;
                case "attribute builder / attribute name":
                    // If there's no attribute builder, the indexes blow up
                    if (this.arraylistAttributeBuilders.Count == 0)
                    {
                        this.GetNewAttributeBuilder();
                    }
                    // A name reuses the last builder unless that builder already has a name or a
                    // value. An existing folder name does not block it, so folder then name land
                    // together. With name then folder, the folder case sees the name and opens a
                    // new builder.
                    TrlCore_AttributeBuilder tBuilderValueThingy002 = (TrlCore_AttributeBuilder)this.arraylistAttributeBuilders.GetLastItem();
                    if (tBuilderValueThingy002.descstrAttributeName != null)
                    {
                        tBuilderValueThingy002 = this.GetNewAttributeBuilder();
                    }

                    if (tBuilderValueThingy002.descstrValue != null)
                    {
                        tBuilderValueThingy002 = this.GetNewAttributeBuilder();
                    }

                    tBuilderValueThingy002.descstrAttributeName = base.CreateDescString(strColName);
                    break;
                case "attribute builder / date":
                    // If there's no attribute builder, the indexes blow up
                    if (this.arraylistAttributeBuilders.Count == 0)
                    {
                        this.GetNewAttributeBuilder();
                    }
                    // Date checks only its own slot. It attaches to the latest builder whatever
                    // that builder holds, and a second date column opens a new builder.
                    TrlCore_AttributeBuilder tBuilderValueThingy003 = (TrlCore_AttributeBuilder)this.arraylistAttributeBuilders.GetLastItem();
                    if (tBuilderValueThingy003.descstrDate != null)
                    {
                        tBuilderValueThingy003 = this.GetNewAttributeBuilder();
                    }

                    tBuilderValueThingy003.descstrDate = base.CreateDescString(strColName);
                    break;
                case "attribute builder / value":
                    // If there's no attribute builder, the indexes blow up
                    if (this.arraylistAttributeBuilders.Count == 0)
                    {
                        this.GetNewAttributeBuilder();
                    }
                    // Value checks only its own slot. Name then value fill one builder, but a
                    // second value with no name between them opens a new builder that holds only a
                    // value.
                    TrlCore_AttributeBuilder tBuilderValueThingy004 = (TrlCore_AttributeBuilder)this.arraylistAttributeBuilders.GetLastItem();
                    if (tBuilderValueThingy004.descstrValue != null)
                    {
                        tBuilderValueThingy004 = this.GetNewAttributeBuilder();
                    }

                    tBuilderValueThingy004.descstrValue = base.CreateDescString(strColName);
                    break;
                case "party role":
                case "party array":
                    // party role and party array columns append to arraylistParty, in column
                    // order.
                    this.arraylistParty.Add(base.CreateDescString(strColName));
                    break;
                case "campaign roll":
                    // Each campaign roll column appends one descriptor.
                    this.arraylistCampaign.Add(base.CreateDescString(strColName));
                    break;
                case "voterhistory":
                    this.arraylistVoterHistory.Add(base.CreateDescString(strColName));
                    break;
                case "voterhistory_plus_voted_type":
                    // The same column gets two descriptors: one appended to the voter history list
                    // and one stored in VotedTypeCode.
                    this.arraylistVoterHistory.Add(base.CreateDescString(strColName));
                    this.VotedTypeCode = base.CreateDescString(strColName);
                    break;
                case "voterhistory_voted_type":
                case "voted_type":
                    this.VotedTypeCode = base.CreateDescString(strColName);
                    break;
                case "voterhistory_plus_party":
                    this.arraylistVoterHistory.Add(base.CreateDescString(strColName));
                    // Likewise, the column feeds both the history list and VotedPartyCode.
                    this.VotedPartyCode = base.CreateDescString(strColName);
                    break;
                case "voterhistory_voted_party":
                case "voted_party":
                    this.VotedPartyCode = base.CreateDescString(strColName);
                    break;

                /* Contribution */
                case "creditcardconfirmnumber":
                    this.CreditCardConfirmNumber = base.CreateDescString(strColName);
                    break;
                case "creditcardexpiration":
                    this.CreditCardExpiration = base.CreateDescDateTime(strColName);
                    break;
                case "creditcardnumber":
                    this.CreditCardNumber = base.CreateDescString(strColName);
                    break;
                case "creditcardtype":
                    this.CreditCardType = base.CreateDescString(strColName);
                    break;
                case "nameoncreditcard":
                    this.NameOnCreditCard = base.CreateDescString(strColName);
                    break;
                case "nonmonetarydescription":
                    this.NonMonetaryDescription = base.CreateDescString(strColName);
                    break;
                // The exact mail street to mail zip 4 labels fill the DNU_oldMail fields.
                case "mail street":
                    this.DNU_oldMail_Street = base.CreateDescString(strColName);
                    break;
                case "mail street2":
                    this.DNU_oldMail_Street2 = base.CreateDescString(strColName);
                    break;
                case "mail street3":
                    this.DNU_oldMail_Street3 = base.CreateDescString(strColName);
                    break;
                case "mail city":
                    this.DNU_oldMail_City = base.CreateDescString(strColName);
                    break;
                case "mail state":
                    this.DNU_oldMail_State = base.CreateDescString(strColName);
                    break;
                case "mail zipcode":
                    this.DNU_oldMail_ZipCode = base.CreateDescString(strColName);
                    break;
                case "mail zip 4":
                    this.DNU_oldMail_Zip4 = base.CreateDescString(strColName);
                    break;
                // fulldistrictcode is an alias for ContributionUser001.
                case "fulldistrictcode":
                case "contribution user 001":
                    this.ContributionUser001 = base.CreateDescString(strColName);
                    break;
                case "contribution user 002":
                    this.ContributionUser002 = base.CreateDescString(strColName);
                    break;
                case "fulldistrictcodelederof":
                    // User010 is also reachable through the user010 prefix in the default branch.
                    // Whichever column is processed later wins.
                    this.User010 = base.CreateDescString(strColName);
                    break;
                // Election date in date-time and three string layouts, plus the combined
                // date-and-type label.
                case "electiondate":
                    this.ElectionDate = base.CreateDescDateTime(strColName);
                    break;
                case "electiondatestringyymmdd":
                    this.ElectionDateStringYYMMDD = base.CreateDescString(strColName);
                    break;
                case "electiondatestringmmddyyyy":
                    this.ElectionDateStringMMDDYYYY = base.CreateDescString(strColName);
                    break;
                case "electiondate-stringyyyymmdd":
                    this.ElectionDateStringYYYYMMDD = base.CreateDescString(strColName);
                    break;
                case "election date and type: mm/dd/yyyy type":
                    this.ElectionDateType = base.CreateDescString(strColName);
                    break;
                // Six labels map ElectionName, including the short period and cycle.
                case "electioncycletext":
                case "electioncyclename":
                case "election name":
                case "electionname":
                case "period":
                case "cycle":
                    this.ElectionName = base.CreateDescString(strColName);
                    // Writes a mark to the console text-file log, with the current source
                    // location, each time an election name column is mapped.
                    ExtCore.ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "electionName created in ImportTable  ", ExtCore_Debug.GetSourceLoc());
                    break;
                case "electiontypeid":
                    this.ElectionTypeId = base.CreateDescInteger(strColName);
                    break;
                case "electiontypestring":
                    this.ElectionTypeString = base.CreateDescString(strColName);
                    break;
                // Event as an integer ID or as a string, each under two spellings.
                case "event id":
                case "eventid":
                    this.EventId = base.CreateDescInteger(strColName);
                    break;
                case "event string":
                case "eventstring":
                    this.EventString = base.CreateDescString(strColName);
                    break;
                case "paymenttypestring":
                case "payment type string":
                // recurring pledge type also fills PaymentTypeString.
                case "recurring pledge type":
                    this.PaymentTypeString = base.CreateDescString(strColName);
                    break;    
                case "pollassistance":
                case "poll assistance":
                    this.PollAssistance = base.CreateDescString(strColName);
                    break;
                // Five spellings map the single voter history string.
                case "voterhistoryimport/vv":
                case "voterhistoryimportvv":
                case "votervaultvoterhistory":
                case "voterhistorystring":
                case "voter history string":
                    this.VoterHistoryImport_VV = base.CreateDescString(strColName);
                    break;
                case "website":
                    this.WebSite = base.CreateDescString(strColName);
                    break;
                // The address effective date has a date-time label and a string label.
                case "address effective date":
                    this.AddressEffectiveDate = base.CreateDescDateTime(strColName);
                    break;
                case "address effective date string_mmddyyyy":
                    this.AddressEffectiveDate_stringMMDDYyyy = base.CreateDescString(strColName);
                    break;
                // The four user decimals and the contribution decimal each have one label.
                case "user decimal 01":
                    this.UserDecimal01 = base.CreateDescDecimal(strColName);
                    break;
                case "user decimal 02":
                    this.UserDecimal02 = base.CreateDescDecimal(strColName);
                    break;
                case "user decimal 03":
                    this.UserDecimal03 = base.CreateDescDecimal(strColName);
                    break;
                case "user decimal 04":
                    this.UserDecimal04 = base.CreateDescDecimal(strColName);
                    break;
                case "contribution user decimal 01":
                    this.ContributionUserDecimal01 = base.CreateDescDecimal(strColName);
                    break;
                // The rating strings pass an explicit null second argument and no third.
                case "rating string 01":
                    this.RatingString01 = base.CreateDescString(strColName, null);
                    break;
                case "rating string 02":
                    this.RatingString02 = base.CreateDescString(strColName, null);
                    break;
                case "rating string 03":
                    this.RatingString03 = base.CreateDescString(strColName, null);
                    break;
                case "rating string 04":
                    this.RatingString04 = base.CreateDescString(strColName, null);
                    break;
                // Three spellings map CreditorTypeCode.
                case "creditortype":
                case "creditortypecode":
                case "creditor type":
                    this.CreditorTypeCode = base.CreateDescString(strColName);
                    break;
                // entitytype without a space fills EntityTypeCode, while entity type with a space
                // goes further down to ContributorType_number_string.
                case "entitytypecode":
                case "entitytype":
                case "entity type code":
                    this.EntityTypeCode = base.CreateDescString(strColName);
                    break;
                case "expenditure type id":
                    this.ExpenditureTypeId = base.CreateDescInteger(strColName);
                    break;
                case "expense category id":
                    this.ExpenseCategoryId = base.CreateDescInteger(strColName);
                    break;
                // The memorial person, type string, integer ID and string ID each have their own
                // label.
                case "in honor/memory of":
                    this.Memorial_Person = base.CreateDescString(strColName);
                    break;
                case "memorial type string":
                    this.MemorialTypeString = base.CreateDescString(strColName);
                    break;
                case "memorial type id int":
                    this.MemorialTypeIdInt = base.CreateDescInteger(strColName);
                    break;
                case "memorial type id string":
                    this.MemorialTypeIdString = base.CreateDescString(strColName);
                    break;
                // Allocation fund is a string; amount and percent are decimals.
                case "allocation fund":
                    this.AllocationFund = base.CreateDescString(strColName);
                    break;
                case "allocation amount":
                    this.AllocationAmount = base.CreateDescDecimal(strColName);
                    break;
                case "allocation percent":
                    this.AllocationPercent = base.CreateDescDecimal(strColName);
                    break;
                case "payment method type id":
                    this.PaymentMethodTypeId = base.CreateDescInteger(strColName);
                    break;
                case "entity type":
                case "entity type number as string":
                    this.ContributorType_number_string = base.CreateDescString(strColName);
                    break;
                // Non-monetary type ID and quantity each come as a string label and as a typed
                // label.
                case "non-monetary type id string":
                    this.NonMonetaryTypeID_string = base.CreateDescString(strColName);
                    break;
                case "non-monetary item quantity string":
                    this.NonMonetaryDecimal_string = base.CreateDescString(strColName);
                    break;
                case "non-monetary type id":
                    this.NonMonetaryTypeId = base.CreateDescInteger(strColName);
                    break;
                case "non-monetary item quantity":
                    this.NonMonetaryDecimal = base.CreateDescDecimal(strColName);
                    break;
                case "family members":
                    this.FamilyNotes = base.CreateDescString(strColName);
                    break;
                // The import reference key is an integer and the import reference string is text.
                case "importreferencekey":
                    this.ImportReferenceKey = base.CreateDescInteger(strColName);
                    break;
                case "import reference string":
                    this.ImportReferenceString = base.CreateDescString(strColName);
                    break;
                // pledge type fills PledgeTypeId, and number pledges fills UserInt001.
                case "pledge type":
                    this.PledgeTypeId = base.CreateDescInteger(strColName);
                    break;
                case "number pledges":
                    this.UserInt001 = base.CreateDescInteger(strColName);
                    break;
                // These labels create nothing. Their columns are dropped without the not-in-list
                // message of the default branch.
                case "select field":
                case "columnnames":
                case "do not import":

                    break;

                default:
                    // Resort to a search for a prefix
                    if (context.@global.Developer && strSelect.StartsWith("incoming earmark "))
                    {
                        // Uses the fixed ID and column name constants plus a field label, not
                        // strColName. The selected source column name therefore plays no part in
                        // this descriptor.
                        this.EarmarkInVoterId = base.CreateDescInteger(TrlCore_SqlTable_Voter_Import._ID_EarmarkInVoterId, TrlCore_SqlTable_Voter_Import._CL_EarmarkInVoterId, "EarmarkInVoterId");
                        // Set after creation so that empty earmark values are permitted for this
                        // descriptor.
                        this.EarmarkInVoterId.NullAllowed = true;
                    }
                    else if (strSelect.StartsWith("user001"))
                    {
                        // User001 alone passes 64000 as the third argument; user002 to user012 use
                        // the one-argument form.
                        this.User001 = base.CreateDescString(strColName, null, 64000);
                    }
                    else if (strSelect.StartsWith("user002"))
                    {
                        this.User002 = base.CreateDescString(strColName);
                    }
                    else if (strSelect.StartsWith("user003"))
                    {
                        this.User003 = base.CreateDescString(strColName);
                    }
                    else if (strSelect.StartsWith("user004"))
                    {
                        this.User004 = base.CreateDescString(strColName);
                    }
                    else if (strSelect.StartsWith("user005"))
                    {
                        this.User005 = base.CreateDescString(strColName);
                    }
                    else if (strSelect.StartsWith("user006"))
                    {
                        this.User006 = base.CreateDescString(strColName);
                    }
                    else if (strSelect.StartsWith("user007"))
                    {
                        this.User007 = base.CreateDescString(strColName);
                    }
                    else if (strSelect.StartsWith("user008"))
                    {
                        this.User008 = base.CreateDescString(strColName);
                    }
                    else if (strSelect.StartsWith("user009"))
                    {
                        this.User009 = base.CreateDescString(strColName);
                    }
                    else if (strSelect.StartsWith("user010"))
                    {
                        this.User010 = base.CreateDescString(strColName);
                    }
                    else if (strSelect.StartsWith("user011"))
                    {
                        this.User011 = base.CreateDescString(strColName);
                    }
                    else if (strSelect.StartsWith("user012"))
                    {
                        this.User012 = base.CreateDescString(strColName);
                    }
                    else if (context.@global.PlatformType == ExtCore_PlatformType.Desktop)
                    {
                        ExtCore_MessageBox.Show(context, strSelect + " is not in list and will not be Imported");
                    }
                    break;
            }
        }


        /// <summary>
        /// Runs once over all combo boxes. A second call would append duplicates to the list
        /// fields, while scalar fields would simply be replaced.
        /// </summary>
        public override void CreateDescriptors()
        {
            // For each in the Select query, there is display ListBox - for the UI of cAppImport

            for (int u = 0; u < this.ListBoxNames.Count; u++)
            {
                // Trims and lowercases the selection to match the switch labels. For example, a
                // combo box showing " First Name " becomes first name, which maps that column to
                // FirstName.
                String strSelect = ((ExtCore_IComboBox)this.ListBoxNames[u]).Text.Trim();
                strSelect = strSelect.ToLower();
                // Column u is paired with combo box u. The cast throws if the entry is not a
                // String.
                String currCol = (String)this.ColumnNames[u];
                this.CreateDescriptor(strSelect, currCol);
            }
        }

        /// <summary>
        /// Builds a builder with this table's context, appends it and returns it. It becomes the
        /// last item, which later attribute builder cases pick up through GetLastItem.
        /// </summary>
        public TrlCore_AttributeBuilder GetNewAttributeBuilder()
        {
            TrlCore_AttributeBuilder tBuilderVALUE = new TrlCore_AttributeBuilder(this.context);
            this.arraylistAttributeBuilders.Add(tBuilderVALUE);
            return tBuilderVALUE;
        }

        /// <summary>
        /// GetType is non-virtual, so base.GetType() still returns the runtime type. The tuple
        /// therefore lists this class's public properties and its instance fields, private ones
        /// included.
        /// </summary>
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (base.GetType().GetProperties(), base.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
        }

        /// <summary>
        /// Validates the three inputs the constructor stores, throwing ExtCore_Exception for the
        /// first that is null. Only then does it set the names.
        /// </summary>
        public override void SetTableInfo()
        {
            if (base.TableName == null)
            {
                throw new ExtCore_Exception("Caller should have provided TableName through projection");
            }

            if (this.ColumnNames == null)
            {
                throw new ExtCore_Exception("Caller should have provided ColumnNames through projection");
            }

            if (this.ListBoxNames == null)
            {
                throw new ExtCore_Exception("Caller should have provided ListBoxNames through projection");
            }
            // The display name is the global VoterTitle followed by " List for Import"; the
            // symbolic name is fixed.
            base.DisplayName = context.@global.VoterTitle + " List for Import";
            base.SymbolicName = "ContactImport";
        }
        /// <summary>
        /// A single instance, created when the class is first used and returned by StaticData for
        /// every table object.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    }







}
