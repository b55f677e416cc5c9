/*
 * Defines the SQL table of import columns, where each row holds a column ID, display name, data
 * type, sequence and flags for the import kinds it belongs to. CreateColumnList takes the
 * descriptor objects of a TrlCore_ImportRecord and passes each one through UpdateDesc. UpdateDesc
 * stamps a fixed column ID, a display name, the import flags and a column type onto the
 * descriptor, then appends it to ImportColumnList. GetEligibleColumnDescriptors filters that list
 * by import type and builds the list first if it is missing. Load builds the list from a new
 * import record and inserts one row per descriptor while identity insert is switched on.
 * ImportColumnList and LastSequenceAssigned are instance state shared by these methods, so
 * UpdateDesc works only after CreateColumnList has created the list.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using ExtCore;

namespace TrlCore {
  /// <summary>
  /// Each column descriptor property creates its descriptor on first read and caches it in a
  /// protected backing field. Each descriptor pairs a numeric ID constant with a code made of "CL"
  /// and that ID padded to six digits, so 46161 gives "CL046161".
  /// </summary>
  [AutoUpdate]
  [SqlTable]
  public class TrlCore_SqlTable_ImportColumn : TrlCore_SqlTable {
    /// <summary>
    /// These backing fields stay null until their property getters first run, so other code should
    /// read the properties rather than the fields.
    /// </summary>
    protected ExtCore_DescBool _IncludeForAddressImport;
    protected ExtCore_DescBool _IncludeForContactImport;
    protected ExtCore_DescBool _IncludeForContributionImport;
    /// <summary>
    /// The ID and CL constants are public, so other code can refer to these columns without
    /// creating an instance.
    /// </summary>
    public const int _ID_IncludeForAddressImport = 56453;
    public const int _ID_IncludeForContactImport = 54203;
    public const int _ID_IncludeForContributionImport = 54204;
    public const string _CL_IncludeForAddressImport = "CL056453";
    public const string _CL_IncludeForContactImport = "CL054203";
    public const string _CL_IncludeForContributionImport = "CL054204";
    /// <summary>
    /// _ImportTypeId and its ID and CL constants have no getter here. The same ID and code appear
    /// as literals in the RetiredColumnDescriptor attribute further down.
    /// </summary>
    protected ExtCore_DescInteger _DataType;
    protected ExtCore_DescInteger _ImportColumnId;
    protected ExtCore_DescInteger _ImportTypeId;
    protected ExtCore_DescInteger _Sequence;
    protected ExtCore_DescString _ColumnName;
    public const int _ID_ColumnName = 46161;
    public const int _ID_DataType = 54224;
    public const int _ID_ImportColumnId = 46162;
    public const int _ID_ImportTypeId = 48851;
    public const int _ID_Sequence = 54225;
    public const string _CL_ColumnName = "CL046161";
    public const string _CL_DataType = "CL054224";
    public const string _CL_ImportColumnId = "CL046162";
    public const string _CL_ImportTypeId = "CL048851";
    public const string _CL_Sequence = "CL054225";

    /// <summary>
    /// Returns base.context typed as TrlCore_Context. Load relies on this when it passes context to
    /// the TrlCore_ImportRecord constructor.
    /// </summary>
    public TrlCore_Context context {
      get {
        return base.context;
      }
    }

    /// <summary>
    /// Each row Load inserts raises this by 1000. Starting from 0, rows get sequences 1000, 2000,
    /// 3000 and so on. Load never resets it, so a second Load on the same instance carries on from
    /// the last value.
    /// </summary>
    public int LastSequenceAssigned { get; set; }

    /// <summary>
    /// This is null until CreateColumnList runs, and every call replaces it with a new list. It is
    /// publicly settable, so callers can also swap in their own list.
    /// </summary>
    public List<ExtCore_DescObj> ImportColumnList { get; set; }

    /// <summary>
    /// Identity key of the table. CreateDescInteger_Identity marks it as the identity column, and
    /// Load writes explicit values into it.
    /// </summary>
    [ColumnDescriptor]
    [IdentityKey]
    public ExtCore_DescInteger ImportColumnId {
      get {
        if (_ImportColumnId == null) {
          _ImportColumnId = CreateDescInteger_Identity(_ID_ImportColumnId, _CL_ImportColumnId, "ImportColumnId");
        }

        return _ImportColumnId;
      }
    }

    /// <summary>
    /// Marks column 48851 as retired. The field is private and readonly and is never assigned here.
    /// GetReflectionInfo asks for non-public instance fields, so this field is among those it
    /// returns.
    /// </summary>
    [RetiredColumnDescriptor(48851, "CL048851")]
    private readonly ExtCore_DescInteger ImportTypeId;

    /// <summary>
    /// Load stores descobj.GetDataTypeAsInteger() here, one value per descriptor.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescInteger DataType {
      get {
        if (_DataType == null) {
          _DataType = CreateDescInteger(_ID_DataType, _CL_DataType, "DataType");
        }

        return _DataType;
      }
    }

    /// <summary>
    /// Holds the display name, up to 255 characters. DefineConstraints makes this column unique, so
    /// the names passed to UpdateDesc in CreateColumnList must differ from one another once Load
    /// inserts them.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescString ColumnName {
      get {
        if (_ColumnName == null) {
          _ColumnName = CreateDescString(_ID_ColumnName, _CL_ColumnName, "ColumnName", 255);
        }

        return _ColumnName;
      }
    }

    /// <summary>
    /// Load fills this in steps of 1000 through LastSequenceAssigned. The order of the UpdateDesc
    /// calls in CreateColumnList therefore becomes the sequence order.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescInteger Sequence {
      get {
        if (_Sequence == null) {
          _Sequence = CreateDescInteger(_ID_Sequence, _CL_Sequence, "Sequence");
        }

        return _Sequence;
      }
    }

    /// <summary>
    /// Load copies this from the descriptor's IncludeForContactImport, which UpdateDesc sets from
    /// its VtrImport argument.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescBool IncludeForContactImport {
      get {
        if (_IncludeForContactImport == null) {
          _IncludeForContactImport = CreateDescBool(_ID_IncludeForContactImport, _CL_IncludeForContactImport, "IncludeForContactImport");
        }

        return _IncludeForContactImport;
      }
    }

    /// <summary>
    /// Load copies this from the descriptor's IncludeForContributionImport, which UpdateDesc sets
    /// from its CtrImport argument.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescBool IncludeForContributionImport {
      get {
        if (_IncludeForContributionImport == null) {
          _IncludeForContributionImport = CreateDescBool(_ID_IncludeForContributionImport, _CL_IncludeForContributionImport, "IncludeForContributionImport");
        }

        return _IncludeForContributionImport;
      }
    }

    /// <summary>
    /// UpdateDesc has no parameter for this flag, unlike the other two, so CreateColumnList never
    /// sets it on descriptors.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescBool IncludeForAddressImport {
      get {
        if (_IncludeForAddressImport == null) {
          _IncludeForAddressImport = CreateDescBool(_ID_IncludeForAddressImport, _CL_IncludeForAddressImport, "IncludeForAddressImport");
        }

        return _IncludeForAddressImport;
      }
    }

    /// <summary>
    /// Returns the single static _StaticData instance, so every instance of this table shares the
    /// same static data.
    /// </summary>
    public override ExtCore_SqlTableStaticData StaticData {
      get { return _StaticData; }
    }

    /// <summary>
    /// Build the list of import columns from the import record
    /// </summary>
    /// <param name="importrecord">Imported record with all possible values filled in</param>
    public List<ExtCore_DescObj> CreateColumnList(TrlCore_ImportRecord importrecord) {
      // The list is replaced rather than appended to, so calling this again does not duplicate
      // entries. UpdateDesc changes the descriptors on importrecord in place, so the caller's
      // record ends up carrying the IDs and flags. The call order sets list order, and Load uses
      // that order for Sequence. If LastSequenceAssigned starts at 0, the do-not-import entry gets
      // 1000.
      ImportColumnList = new List<ExtCore_DescObj>();

      //need a column to no import the record. Someone may have a column of stuff they don't want to map that
      //shouldn't result in an "unknown column" error
      UpdateDesc(importrecord.DoNotImport, 48732, "<do not import>", true);

      //default attribute builder values
      UpdateDesc(importrecord.AttributeBuilderAttributeFolderName, 54206, "Attribute Builder / Attribute Folder Name", VtrImport: true, 
        AllowMultiMap: true, 
        Builder: true);
      // The attribute builder entries set AllowMultiMap and Builder, so GetImportColumnType
      // returns Builder for them. CtrImport is left at its default of false, so they are eligible
      // for contact imports only.
      UpdateDesc(importrecord.AttributeBuilderAttributeName, 54207, "Attribute Builder / Attribute Name", VtrImport: true, 
        AllowMultiMap: true, 
        Builder: true);
      UpdateDesc(importrecord.AttributeBuilderDate, 54208, "Attribute Builder / Date", VtrImport: true, 
        AllowMultiMap: true, 
        Builder: true);
      UpdateDesc(importrecord.AttributeBuilderValue, 54209, "Attribute Builder / Value", VtrImport: true, 
        AllowMultiMap: true, 
        Builder: true);

      //Name
      UpdateDesc(importrecord.Title, 48825, "Name - Title", true, true);
      // Positional flags are read in the order VtrImport, CtrImport, AllowMultiMap, Compound,
      // Builder. "true, true" makes a Basic column that is eligible for both contact and
      // contribution imports.
      UpdateDesc(importrecord.FirstName, 48802, "Name - First Name", true, true);
      UpdateDesc(importrecord.MiddleName, 48813, "Name - Middle Name", true, true);
      UpdateDesc(importrecord.LastName, 48810, "Name - Last Name", true, true);
      UpdateDesc(importrecord.Suffix, 48824, "Name - Suffix", true, true);
      UpdateDesc(importrecord.FullName, 46267, "Name - Full Name", true, true);
      // "true, false, false, true" sets VtrImport and Compound only. This gives a contact-only
      // column of type Compound.
      UpdateDesc(importrecord.NameLastFirstandMiddle, 48814, "Name - Last First and Middle", true, false, false, true);
      // The same as the line above, except CtrImport is also true, so this compound name column is
      // eligible for contribution imports too.
      UpdateDesc(importrecord.NameLastFirstandMiddleSuffix, 46276, "Name - Last First Middle Suffix", true, true, false, true);
      UpdateDesc(importrecord.NameFirstandMiddle, 46277, "Name - First and Middle", true, false, false, true);
      UpdateDesc(importrecord.NameFirstandMiddleandNick, 46278, "Name - First and Middle and Nick", true, false, false, true);
      UpdateDesc(importrecord.NameLastandSuffix, 48815, "Name - Last and Suffix", true, false, false, true);
      // Only VtrImport is true, so nick name is a Basic column for contact imports only.
      UpdateDesc(importrecord.NickName, 48816, "Name - Nick Name", true, false);
 
      //Address
      UpdateDesc(importrecord.NA_Address, 46170, "Addr1 Address", true, true);
      // The core Addr1 fields use "true, true" and so appear in both import kinds. The district
      // and user fields further down pass only VtrImport and are contact-only.
      UpdateDesc(importrecord.NA_Address2, 46171, "Addr1 Address2", true, true);
      UpdateDesc(importrecord.NA_Address3, 46172, "Addr1 Address3", true, true);
      UpdateDesc(importrecord.NA_City, 46173, "Addr1 City", true, true);
      // Compound, eligible for both imports. The single uploaded value holds city, state and zip
      // together.
      UpdateDesc(importrecord.NA_CityStateZip, 46174, "Addr1 CityStateZip", true, true, false, true);
      UpdateDesc(importrecord.NA_State, 46177, "Addr1 State", true, true);
      UpdateDesc(importrecord.NA_ZipCode, 46175, "Addr1 ZipCode", true, true);
      UpdateDesc(importrecord.NA_ZipCodePlus4, 46176, "Addr1 Zip Code Plus4(4 chars only)", true, true);
      UpdateDesc(importrecord.NA_Nation, 46202, "Addr1 Nation", true, true);
      // Street name and number pass only VtrImport, so unlike the Addr1 lines above they are not
      // offered for contribution imports.
      UpdateDesc(importrecord.NA_StreetName, 54236, "Addr1 StreetName", true);
      UpdateDesc(importrecord.NA_StreetNumber, 54235, "Addr1 Street Number", true);
      // The fifth positional flag is Builder, so these builder pieces get
      // ImportColumnType.Builder. They are contact-only and cannot be mapped more than once.
      UpdateDesc(importrecord.NA_StreetBuilder1, 46213, "Addr1 StreetBuilder1", true, false, false, false, true);
      UpdateDesc(importrecord.NA_StreetBuilder2, 46214, "Addr1 StreetBuilder2", true, false, false, false, true);
      UpdateDesc(importrecord.NA_StreetBuilder3, 46215, "Addr1 StreetBuilder3", true, false, false, false, true);
      UpdateDesc(importrecord.NA_StreetBuilder4, 46216, "Addr1 StreetBuilder4", true, false, false, false, true);
      UpdateDesc(importrecord.NA_HouseNumBuilder1, 46194, "Addr1 HouseNumBuilder1", true, false, false, false, true);
      UpdateDesc(importrecord.NA_HouseNumBuilder2, 46195, "Addr1 HouseNumBuilder2", true, false, false, false, true);
      UpdateDesc(importrecord.NA_HouseNumBuilder3, 46196, "Addr1 HouseNumBuilder3", true, false, false, false, true);
      UpdateDesc(importrecord.NA_AptBuilder1, 46180, "Addr1 AptBuilder1", true, false, false, false, true);
      UpdateDesc(importrecord.NA_AptBuilder2, 46181, "Addr1 AptBuilder2", true, false, false, false, true);

      // This and the following district and code fields pass only VtrImport, so each is a Basic,
      // contact-only column.
      UpdateDesc(importrecord.NA_Judicial_AppealsCourtDistrict, 46179, "Addr1 Appeals Court District", true);
      UpdateDesc(importrecord.NA_CART_oldMail, 46182, "Addr1 CART", true);
      UpdateDesc(importrecord.NA_CD, 46183, "Addr1 CD", true);
      UpdateDesc(importrecord.NA_COA_oldMail, 46184, "Addr1 COA", true);
      UpdateDesc(importrecord.NA_CityCouncilDistrict, 46185, "Addr1 City Council", true);
      UpdateDesc(importrecord.NA_Commissioner_PoliceJuryDistrict, 46186, "Addr1 Commissioner District", true);
      UpdateDesc(importrecord.NA_County, 46187, "Addr1 County", true);
      UpdateDesc(importrecord.NA_CountyCode, 46188, "Addr1 County Code", true);
      UpdateDesc(importrecord.NA_AddressTypeString, 46178, "Addr1 Address Type", true);
      UpdateDesc(importrecord.NA_DPT_oldMail, 46189, "Addr1 DPT", true);
      UpdateDesc(importrecord.NA_DSF_oldMail, 46190, "Addr1 DSF", true);
      UpdateDesc(importrecord.NA_Judicial_DistrictCourtDistrict, 46191, "Addr1 District Court", true);
      UpdateDesc(importrecord.NA_FIPS, 46192, "Addr1 FIPS", true);
      UpdateDesc(importrecord.NA_Hospital, 46193, "Addr1 Hospital", true);
      UpdateDesc(importrecord.NA_Judicial_JusticeofPeaceDistrict, 46197, "Addr1 Justice of Peace", true);
      UpdateDesc(importrecord.NA_Latitude, 54210, "Addr1 Latitude", true);
      UpdateDesc(importrecord.NA_Longitude, 54211, "Addr1 Longitude", true);
      UpdateDesc(importrecord.NA_LD, 46198, "Addr1 LD", true);
      UpdateDesc(importrecord.NA_LOO_oldMail, 46199, "Addr1 LOO", true);
      UpdateDesc(importrecord.NA_LOT_oldMail, 46200, "Addr1 LOT", true);
      UpdateDesc(importrecord.NA_MCDName, 46201, "Addr1 MCDname", true);
      UpdateDesc(importrecord.NA_Park, 46203, "Addr1 Park", true);
      UpdateDesc(importrecord.NA_PrecinctCode, 46204, "Addr1 PrecinctCode", true);
      UpdateDesc(importrecord.NA_PrecinctName, 46205, "Addr1 PrecinctName", true);
      UpdateDesc(importrecord.NA_PublicServiceComm, 46206, "Addr1 Public Service Comm", true);
      UpdateDesc(importrecord.NA_SD, 46207, "Addr1 SD", true);
      UpdateDesc(importrecord.NA_SchoolDistrict, 46209, "Addr1 School District", true);
      UpdateDesc(importrecord.NA_SchoolSubDistrict, 46208, "Addr1 School Sub District", true);
      UpdateDesc(importrecord.NA_SoilWater, 46210, "Addr1 Soilwater", true);
      UpdateDesc(importrecord.NA_MCDstatecode, 46211, "Addr1 State MCD code", true);
      UpdateDesc(importrecord.NA_StateBoard_BESE, 46212, "Addr1 State Board", true);
      UpdateDesc(importrecord.NA_Judicial_SupremeCourtDistrict, 46217, "Addr1 Supreme Court District", true);
      UpdateDesc(importrecord.NA_VoterWardCode, 46218, "Addr1 Voter Ward Code", true);
      UpdateDesc(importrecord.NA_User01, 48734, "Addr1 User01", true);
      UpdateDesc(importrecord.NA_User02, 48735, "Addr1 User02", true);
      UpdateDesc(importrecord.NA_User03, 48736, "Addr1 User03", true);
      UpdateDesc(importrecord.NA_User04, 48737, "Addr1 User04", true);
      UpdateDesc(importrecord.NA_User05, 48738, "Addr1 User05", true);
      UpdateDesc(importrecord.NA_User06, 48739, "Addr1 User06", true);
      UpdateDesc(importrecord.NA_User07, 48740, "Addr1 User07", true);
      UpdateDesc(importrecord.NA_User08, 48741, "Addr1 User08", true);
      UpdateDesc(importrecord.NA_User09, 48742, "Addr1 User09", true);
      UpdateDesc(importrecord.NA_User10, 48743, "Addr1 User10", true);

      //second address
      UpdateDesc(importrecord.NA2_Street, 46219, "Addr2 Address", true);
      // Every Addr2 entry passes CtrImport as false, so the second address appears only in contact
      // imports, including its city, state and zip.
      UpdateDesc(importrecord.NA2_Street2, 46220, "Addr2 Address2", true);
      UpdateDesc(importrecord.NA2_Street3, 46221, "Addr2 Address3", true);
      UpdateDesc(importrecord.NA2_City, 46222, "Addr2 City", true);
      UpdateDesc(importrecord.NA2_State, 46223, "Addr2 State", true);
      UpdateDesc(importrecord.NA2_ZipCode, 46224, "Addr2 Zip Code", true);
      UpdateDesc(importrecord.NA2_Zip4, 46225, "Addr2 Zip Code Plus4(4 chars only)", true);
      UpdateDesc(importrecord.NA2_Nation, 46230, "Addr2 Nation", true);
      UpdateDesc(importrecord.NA2_AddressTypeString, 46226, "Addr2 Address Type", true);

      // This is the only Compound column in the Addr2 group, and it is contact-only, unlike its
      // Addr1 counterpart.
      UpdateDesc(importrecord.NA2_CityStateZip, 46227, "Addr2 CityStateZip", true, false, false, true);
      // These Addr2 builder pieces follow the Addr1 pattern, with Builder set and every other flag
      // false apart from VtrImport.
      UpdateDesc(importrecord.NA2_StreetBuilder1, 46231, "Addr2 StreetBuilder1", true, false, false, false, true);
      UpdateDesc(importrecord.NA2_StreetBuilder2, 46232, "Addr2 StreetBuilder2", true, false, false, false, true);
      UpdateDesc(importrecord.NA2_StreetBuilder3, 46233, "Addr2 StreetBuilder3", true, false, false, false, true);
      UpdateDesc(importrecord.NA2_StreetBuilder4, 46234, "Addr2 StreetBuilder4", true, false, false, false, true);
      UpdateDesc(importrecord.NA2_HouseNumBuilder1, 46228, "Addr2 HouseNumBuilder1", true, false, false, false, true);
      UpdateDesc(importrecord.NA2_HouseNumBuilder2, 46229, "Addr2 HouseNumBuilder2", true, false, false, false, true);

      // County, code, coordinates and mailing fields for Addr2 are Basic and contact-only.
      UpdateDesc(importrecord.NA2_County, 48760, "Addr2 County", true);
      UpdateDesc(importrecord.NA2_CountyCode, 48761, "Addr2 County Code", true);
      UpdateDesc(importrecord.NA2_Latitude, 57817, "Addr2 Latitude", true);
      UpdateDesc(importrecord.NA2_Longitude, 57818, "Addr2 Longitude", true);
      UpdateDesc(importrecord.NA2_CART_oldMail, 48755, "Addr2 CART", true);
      UpdateDesc(importrecord.NA2_COA_oldMail, 48758, "Addr2 COA", true);
      UpdateDesc(importrecord.NA2_DPT_oldMail, 48763, "Addr2 DPT", true);
      UpdateDesc(importrecord.NA2_DSF_oldMail, 48764, "Addr2 DSF", true);
      UpdateDesc(importrecord.NA2_FIPS, 48765, "Addr2 FIPS", true);
      UpdateDesc(importrecord.NA2_LOO_oldMail, 48770, "Addr2 LOO", true);
      UpdateDesc(importrecord.NA2_LOT_oldMail, 48771, "Addr2 LOT", true);

      //phone data
      UpdateDesc(importrecord.EMail, 48794, "EMail - Primary Email Address", true, true);
      // The email note and the alternate email fields are contact-only, while the primary email
      // above is eligible for both imports.
      UpdateDesc(importrecord.EmailNote, 48795, "EMail - Primary Email Address Note", true);
      UpdateDesc(importrecord.AltEmail, 48855, "Email - Alt Email Address", true);
      UpdateDesc(importrecord.AltEmailNote, 48856, "Email - Alt Email Address Note", true);

      // Home, cell and the first business phone, with their notes, use "true, true" and so are
      // eligible for both imports. The other phones are contact-only.
      UpdateDesc(importrecord.HomePhone, 48805, "Phone - Home", true, true);
      UpdateDesc(importrecord.HomePhoneExt, 48806, "Phone - Home Ext/Note", true, true);
      UpdateDesc(importrecord.CellPhone, 48790, "Phone - Cell", true, true);
      UpdateDesc(importrecord.CellPhoneExt, 48791, "Phone - Cell Ext/Note", true, true);
      UpdateDesc(importrecord.AltPhone, 48857, "Phone - Alt", true);
      UpdateDesc(importrecord.AltPhoneExt, 48858, "Phone - Alt Ext/Note", true);
      UpdateDesc(importrecord.AltPhone2, 48859, "Phone - Alt 2", true);
      UpdateDesc(importrecord.AltPhoneExt2, 48860, "Phone - Alt Ext/Note 2", true);
      UpdateDesc(importrecord.BusPhone, 46252, "Phone - Bus", true, true);
      UpdateDesc(importrecord.BusPhoneExt, 46253, "Phone - Bus Ext/Note", true, true);
      UpdateDesc(importrecord.BusPhone2, 48787, "Phone - Bus 2", true);
      UpdateDesc(importrecord.BusPhone2Ext, 48788, "Phone - Bus Ext/Note 2", true);
      UpdateDesc(importrecord.BusFaxPhone, 46250, "Phone - Bus Fax", true);
      UpdateDesc(importrecord.BusFaxPhoneExt, 46251, "Phone - Bus Fax Ext/Note", true);
      UpdateDesc(importrecord.FaxPhone, 48800, "Phone - Fax", true);
      UpdateDesc(importrecord.FaxPhoneExt, 48801, "Phone - Fax Ext/Note", true);

      // The phone builder parts are typed Builder and are contact-only, in the same way as the
      // address builders.
      UpdateDesc(importrecord.PhoneBuilder1, 46283, "Phone - PhoneBuilder1", true, false, false, false, true);
      UpdateDesc(importrecord.PhoneBuilder2, 46284, "Phone - PhoneBuilder2", true, false, false, false, true);
      UpdateDesc(importrecord.PhoneBuilder3, 46285, "Phone - PhoneBuilder3", true, false, false, false, true);
      UpdateDesc(importrecord.AltPhoneBuilder1, 46239, "Phone - AltPhoneBuilder1", true, false, false, false, true);
      UpdateDesc(importrecord.AltPhoneBuilder2, 46240, "Phone - AltPhoneBuilder2", true, false, false, false, true);
      UpdateDesc(importrecord.AltPhoneBuilder3, 46241, "Phone - AltPhoneBuilder3", true, false, false, false, true);
      UpdateDesc(importrecord.BusPhoneBuilder1, 46254, "Phone - BusPhoneBuilder1", true, false, false, false, true);
      UpdateDesc(importrecord.BusPhoneBuilder2, 46255, "Phone - BusPhoneBuilder2", true, false, false, false, true);
      UpdateDesc(importrecord.BusPhoneBuilder3, 46256, "Phone - BusPhoneBuilder3", true, false, false, false, true);

      //etc
      UpdateDesc(importrecord.AddressEffectiveDate, 48853, "Address Effective Date", true);
      // This and the following general fields are contact-only unless a second true is passed, as
      // with the employment fields further down.
      UpdateDesc(importrecord.NA_AddressNonStandard, 46236, "Address Non Standard", true);
      UpdateDesc(importrecord.AffidavitNumber, 48854, "Affidavit Number", true);

      UpdateDesc(importrecord.BirthDate, 48785, "Birth Date", true);
      UpdateDesc(importrecord.BirthPlace, 48786, "Birth Place", true);
      UpdateDesc(importrecord.CFBRegistration, 48789, "CFB Registration", true);
      UpdateDesc(importrecord.DateAdded_Created, 48792, "Date Created", true);
      UpdateDesc(importrecord.DateLastUpdated, 48793, "Date Updated", true);
      // The employment fields pass "true, true", so contribution imports can map them as well as
      // contact imports.
      UpdateDesc(importrecord.Employer, 48796, "Employment - Employer", true, true);
      UpdateDesc(importrecord.EmployeeId, 48798, "Employment - Employee ID", true, true);
      UpdateDesc(importrecord.JobTitle, 48809, "Employment - Job Title", true, true);
      UpdateDesc(importrecord.Occupation, 48817, "Employment - Occupation", true, true);
      UpdateDesc(importrecord.ContributorType_number_string, 46266, "Entity Type number as string", true);
      UpdateDesc(importrecord.FamilyNotes, 48799, "Family Members", true);
      UpdateDesc(importrecord.HeadofHousehold_Str, 46268, "Head of Household/Str", true);
      UpdateDesc(importrecord.HeadofHousehold_Bool, 46269, "Head of Household/Bool", true);
      UpdateDesc(importrecord.HeadofHousehold_Int, 46270, "Head of Household/Int", true);
      UpdateDesc(importrecord.HouseholdRecord, 48807, "Household Record", true);
      UpdateDesc(importrecord.HouseholdNatRecord, 48808, "Household Nat Record", true);

      // LogArray is eligible for both imports and allows multiple mappings, but it sets neither
      // Builder nor Compound, so its type stays Basic.
      UpdateDesc(importrecord.LogArray, 48811, "Log_Array", VtrImport: true, 
        CtrImport: true, 
        AllowMultiMap: true);

      // From here through the user fields, entries pass only VtrImport, except the PCR, SOS voter
      // number and record ID lines, which add CtrImport.
      UpdateDesc(importrecord.MiscText1, 46274, "Misc Text 1", true);
      UpdateDesc(importrecord.MiscText2, 46275, "Misc Text 2", true);
      UpdateDesc(importrecord.PCRDate, 46281, "PCR Date", true, true);
      UpdateDesc(importrecord.PCRNumber, 46282, "PCR Number", true, true);
      UpdateDesc(importrecord.Party, 48818, "Party", true);
      UpdateDesc(importrecord.PollAssistance, 48819, "Poll Assistance", true);
      UpdateDesc(importrecord.RatingString01, 46286, "Rating String 01", true);
      UpdateDesc(importrecord.RatingString02, 46287, "Rating String 02", true);
      UpdateDesc(importrecord.RatingString03, 46288, "Rating String 03", true);
      UpdateDesc(importrecord.RatingString04, 46289, "Rating String 04", true);
      UpdateDesc(importrecord.RegistrationDate, 48820, "Registration Date", true);
      UpdateDesc(importrecord.SOSVoterNumber, 48822, "SOS Voter Number", true, true);
      UpdateDesc(importrecord.Sex, 48821, "Sex,Gender", true);
      UpdateDesc(importrecord.Spouse, 48823, "Spouse", true);
      UpdateDesc(importrecord.TrailBlazerVoterId, 48826, "Trail Blazer Record ID", true, true);

      //user fields
      UpdateDesc(importrecord.UserDate1, 48829, "User Date 1", true);
      // The user date, decimal and text fields are all Basic and contact-only.
      UpdateDesc(importrecord.UserDate2, 48830, "User Date 2", true);
      UpdateDesc(importrecord.UserDate3, 48831, "User Date 3", true);
      UpdateDesc(importrecord.UserDecimal01, 48835, "User Decimal 01", true);
      UpdateDesc(importrecord.UserDecimal02, 48836, "User Decimal 02", true);
      UpdateDesc(importrecord.UserDecimal03, 48837, "User Decimal 03", true);
      UpdateDesc(importrecord.UserDecimal04, 48838, "User Decimal 04", true);
      UpdateDesc(importrecord.User001, 48839, "User001", true);
      UpdateDesc(importrecord.User002, 48840, "User002", true);
      UpdateDesc(importrecord.User003, 48841, "User003", true);
      UpdateDesc(importrecord.User004, 48842, "User004", true);
      UpdateDesc(importrecord.User005, 48843, "User005", true);
      UpdateDesc(importrecord.User006, 48844, "User006", true);
      UpdateDesc(importrecord.User007, 48845, "User007", true);
      UpdateDesc(importrecord.User008, 48846, "User008", true);
      UpdateDesc(importrecord.User009, 48847, "User009", true);
      UpdateDesc(importrecord.User010, 48848, "User010", true);
      UpdateDesc(importrecord.User011, 48849, "User011", true);
      UpdateDesc(importrecord.User012, 48850, "User012", true);
      UpdateDesc(importrecord.VoterHistoryImport_VV, 48828, "Voter History String", true);

      //extra
      UpdateDesc(importrecord.WebSite, 48861, "Website", true);

      //CTR import stuff
      UpdateDesc(importrecord.CampaignCommittee, 56358, "Committee", false, true);
      // Every entry in this contribution block passes VtrImport as false and CtrImport as true.
      // GetEligibleColumnDescriptors therefore returns these for import type 48692 and never for
      // 48691.
      UpdateDesc(importrecord.BatchCode, 46439, "Batch Code", false, true);
      UpdateDesc(importrecord.ContributionDate, 46265, "Contribution Date", false, true);
      UpdateDesc(importrecord.CheckNumber, 56359, "Check Number", false, true);
      UpdateDesc(importrecord.CheckMemo, 56360, "Check Memo", false, true);
      UpdateDesc(importrecord.Amount, 46242, "Amount", false, true);
      UpdateDesc(importrecord.AmountFromOther, 46243, "Amount From Other", false, true);
      UpdateDesc(importrecord.ElectionName, 56366, "Election Name", false, true);
      UpdateDesc(importrecord.EventId, 56367, "Event ID", false, true);
      UpdateDesc(importrecord.EventString, 56368, "Event Name", false, true);
      UpdateDesc(importrecord.NonMonetaryDescription, 56378, "Non-Monetary Description", false, true);
      UpdateDesc(importrecord.NonMonetaryTypeID_string, 56380, "Non-Monetary Type ID", false, true);
      UpdateDesc(importrecord.NonMonetaryItemQuantityDescription, 56379, "Non-Monetary Item Quantity", false, true);
      UpdateDesc(importrecord.PaymentTypeString, 56381, "Payment Type", false, true);
      UpdateDesc(importrecord.ThankYouSent, 56371, "Thank You Sent", false, true);
      UpdateDesc(importrecord.ContributionUser001, 56372, "Contribution User 001", false, true);
      UpdateDesc(importrecord.ContributionUser002, 56373, "Contribution User 002", false, true);
      UpdateDesc(importrecord.ContributionUserDecimal01, 56374, "Contribution User Decimal 01", false, true);

      // Returns the same list object that is stored in ImportColumnList, so changes the caller
      // makes to it also show up in the property.
      return ImportColumnList;
    }

    #region getintegrationdata
    /// <summary>
    /// Builder and Compound exclude each other. Passing both as true throws ExtCore_Exception.
    /// Otherwise Builder is chosen before Compound, and Basic is used when neither is set. For
    /// example, Builder true and Compound false gives Builder.
    /// </summary>
    private ImportColumnType GetImportColumnType(bool builder, bool compound) {
      if (builder && compound) {
        throw new ExtCore_Exception(null, string.Format(@"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_ImportColumn.CS"), nameof(GetImportColumnType), 415);
      }

      if (builder) {
        return ImportColumnType.Builder;
      } else if (compound) {
        return ImportColumnType.Compound;
      } else {
        return ImportColumnType.Basic;
      }
    }

    /// <summary>
    /// Gets the column descriptors eligible for the import type
    /// </summary>
    public List<ExtCore_DescObj> GetEligibleColumnDescriptors(TrlCore_ImportRecord sqlvoterimport, int intImportType) {
      //make sure it's all filled in
      if (ImportColumnList == null) {
        // The list is built only when it is null. If it was already built from another record, the
        // sqlvoterimport argument is ignored and the existing descriptors are filtered instead.
        CreateColumnList(sqlvoterimport);
      }

      List<ExtCore_DescObj> objs = new List<ExtCore_DescObj>();
      foreach (ExtCore_DescObj objdesc in ImportColumnList) {
        // The switch runs once per element, so an unsupported import type throws only when the
        // list has at least one entry. An empty list returns an empty result for any type.
        switch (intImportType) {
          // Import type 48691 keeps descriptors flagged IncludeForContactImport, which UpdateDesc
          // sets from VtrImport.
          case 48691:
            if (objdesc.IncludeForContactImport) {
              objs.Add(objdesc);
            }
            break;

          // Import type 48692 keeps descriptors flagged IncludeForContributionImport, which
          // UpdateDesc sets from CtrImport.
          case 48692:
            if (objdesc.IncludeForContributionImport) {
              objs.Add(objdesc);
            }
            break;

          default:
            throw new ExtCore_Exception(strMessage: string.Format("Code not implemented for this import type"),
              strPath: string.Format(@"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_ImportColumn.CS"),
              strMember: nameof(GetEligibleColumnDescriptors),
              intLineNumber: 449);
        }
      }

      return objs;
    }
    #endregion

    #region constructor
    /// <summary>
    /// Each constructor passes its arguments straight to the matching TrlCore_SqlTable base
    /// constructor and adds no setup of its own.
    /// </summary>
    public TrlCore_SqlTable_ImportColumn(TrlCore_Context context)
                        : base(context) {
    }

    public TrlCore_SqlTable_ImportColumn(TrlCore_Context context, bool flgSelect)
                        : base(context, flgSelect) {
    }

    public TrlCore_SqlTable_ImportColumn(TrlCore_Context context,
                        ExtCore_SqlDatabase sqldatabase)
                        : base(context, sqldatabase) {
    }

    public TrlCore_SqlTable_ImportColumn(TrlCore_Context context,
                        ExtCore_SqlDatabase sqldatabase, bool flgSelect)
                        : base(context, sqldatabase, flgSelect) {
    }
    #endregion

    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() {
      // Properties are taken with GetProperties(), which returns public ones only. Fields include
      // both public and non-public instance fields, so the protected backing fields and the
      // retired private field are part of the result.
      return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
    }

    public override void DefineConstraints() {
      // Declares a uniqueness constraint on ColumnName. The display names given in
      // CreateColumnList therefore act as a second key beside ImportColumnId.
      DefineConstraint_Unique(ColumnName);
    }

    #region "load" functions
    /// <summary>
    /// load the trailblazer provided columns
    /// </summary>
    public override void Load(ExtCore_SqlConn sqlconn) {
      // A local function that captures sqlconn and writes one row per descriptor. SqlInitialize is
      // called at the start of every row, before the values are copied in.
      void Load_Detail(ExtCore_DescObj descobj) {
        this.SqlInitialize();
        // The column ID chosen in UpdateDesc goes into the identity key. This is why Load wraps
        // the inserts in SetIdentityInsert, switching it on and then off.
        ImportColumnId.Data = descobj.ColumnId;
        ColumnName.Text = descobj.Name;
        IncludeForContactImport.Data = descobj.IncludeForContactImport;
        IncludeForContributionImport.Data = descobj.IncludeForContributionImport;
        DataType.Data = descobj.GetDataTypeAsInteger();
        //Data for IncludeForAddressImport and ImportTypeId will remain null. Values are irrelevant for the initial data load
        LastSequenceAssigned += 1000;
        Sequence.Data = LastSequenceAssigned;

        SqlInsert(sqlconn);
      }

      // The try/finally switches identity insert off again even if building the list or one of the
      // inserts throws partway through.
      SetIdentityInsert(sqlconn, true);
      try {
        // A new import record supplies new descriptors. CreateColumnList then replaces
        // ImportColumnList, so any list built earlier on this instance is discarded before the
        // inserts.
        TrlCore_ImportRecord voterimport = new TrlCore_ImportRecord(context);
        CreateColumnList(voterimport);

        foreach (ExtCore_DescObj objdesc in ImportColumnList) {
          Load_Detail(objdesc);
        }
      }
      finally {
        SetIdentityInsert(sqlconn, false);
      }
    }
    #endregion

    #region AutoUpdate functions
    /// <summary>
    /// Has an empty body, so this table registers no references to other tables.
    /// </summary>
    [AutoUpdate]
    public override void RegisterTableReferences() {
    }

    public override void SetDefaultOrder() {
      // Rows are ordered by ColumnName first, with ImportColumnId breaking ties.
      SetOrder(ColumnName, ImportColumnId);
    }

    public override void SetTableInfo() {
      // TableId 46163 follows the same padding pattern as the CL codes, so the table name is
      // "TB046163". SqlInitialize runs last, after all the table settings are assigned.
      TableName = "TB046163";
      TableId = 46163;
      ViewName = "viewImportColumn";
      DisplayName = "Import Column";
      SymbolicName = "ImportColumn";
      TriggersSupplied = true;
      TableBuildType = 45808;
      SkipExport = true;
      SqlInitialize();
    }

    public override void UpgradeContents() {
      // Content upgrades are passed to the base UpgradeContents_FromLicense, and nothing is added
      // here.
      base.UpgradeContents_FromLicense();
    }

    /// <summary>
    /// Static and readonly, so every instance of this table shares one ExtCore_SqlTableStaticData
    /// object for its lifetime.
    /// </summary>
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    /// <summary>
    /// Update the descriptor object's import configuration and add it to the import column list
    /// </summary>
    /// <param name="descobj">Crebas column description module</param>
    /// <param name="intColumnId">trailblazer column id</param>
    /// <param name="strColumnName">column name as it appears in trailblazer</param>
    /// <param name="VtrImport">true to include this column in voter imports</param>
    /// <param name="CtrImport">true to include this column in contribution imports</param>
    /// <param name="AllowMultiMap">true to allow a Builder column to be mapped more than once. Example: attribute builder</param>
    /// <param name="Compound">True if the column is one that contains two different fields (location and zip, as an example).</param>
    /// <param name="Builder">True if the column is one that an input column gets mapped to for building multiple columns of data (the value in the upload is split into components, which are then mapped to fields)</param>
    public void UpdateDesc(ExtCore_DescObj descobj, int intColumnId,
                          string strColumnName, bool VtrImport = false,
                          bool CtrImport = false, bool AllowMultiMap = false,
                          bool Compound = false, bool Builder = false) {
      // Changes the passed descriptor in place and then appends it. ImportColumnList must already
      // exist, since CreateColumnList creates it, or the Add fails. Passing the same descriptor
      // twice adds it twice, and the later values overwrite the earlier ones on that shared
      // object.
      descobj.ColumnId = intColumnId;
      descobj.Name = strColumnName;
      descobj.IncludeForContactImport = VtrImport;
      descobj.IncludeForContributionImport = CtrImport;
      descobj.AllowMultiMap = AllowMultiMap;
      // If Builder and Compound are both true, GetImportColumnType throws here. The descriptor's
      // ID, name and flags have already been changed by then, but it is never added to the list.
      descobj.ImportColumnType = GetImportColumnType(Builder, Compound);
      ImportColumnList.Add(descobj);
    }
    #endregion
  }
}
