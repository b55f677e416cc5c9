/*
 * Describes one disclosure contribution refund table to the ExtCore SQL layer. Each column has a
 * name constant, a numeric id and a descriptor that is built on first use and carries its type,
 * length and link names. SetTableInfo supplies the table's names and id. DefineConstraints and
 * DefineIndexes declare a foreign key and two indexes through those descriptors, and
 * GetReflectionInfo hands the base class the properties and fields to scan. Two join methods store
 * the joined ContributionRefund and Voter tables in public fields, each at most once per instance;
 * JoinSearchTables applies them and CreateExportTable returns a new instance already joined.
 */
using ExtCore;
using System.Reflection;
using System.Data.SqlClient;

namespace TrlCore
  {
  // ======================================================================================================================
  // ==============================                                               =========================================
  // ==============================        TrlCore_SqlTable_DisclosureContributionRefund          =========================================
  // ==============================                                               =========================================
  // ======================================================================================================================
  [SqlTable]
  [AutoUpdate]
  public class TrlCore_SqlTable_DisclosureContributionRefund : TrlCore_SqlTable
    {
    // ======================================================================================================================
    // ==============================                                               =========================================
    // ==============================                     Initialization            =========================================
    // ==============================                                               =========================================
    // ======================================================================================================================
    #region Initialization
    public TrlCore_SqlTable_DisclosureContributionRefund(TrlCore_Context context) : base(context)
      {
      }
    /// <summary>
    /// The constructors forward every argument unchanged to the matching base constructor and do no
    /// work of their own; this overload passes flgSelect on with the context.
    /// </summary>
    public TrlCore_SqlTable_DisclosureContributionRefund(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
      {
      }
    /// <summary>
    /// This overload hands an explicit ExtCore_SqlDatabase to the base, and the next one passes
    /// both that database and flgSelect.
    /// </summary>
    public TrlCore_SqlTable_DisclosureContributionRefund(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
      {
      }
    public TrlCore_SqlTable_DisclosureContributionRefund(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
      {
      }
    #endregion

    // ==================================================================================================================
    // ==============================                                           =========================================
    // ==============================                 Public Properties         =========================================
    // ==============================                                           =========================================
    // ==================================================================================================================
    #region Public Properties
    #region Table
    public new TrlCore_Context             context        { get { return (TrlCore_Context)base.context; } }
    /// <summary>
    /// Returns the single static object below, so every instance of this class shares one
    /// StaticData rather than holding its own. The context property above hides the base member and
    /// casts base.context to TrlCore_Context; that cast throws InvalidCastException if base.context
    /// holds another type.
    /// </summary>
    public override ExtCore_SqlTableStaticData    StaticData    { get { return (_StaticData); } }
    /// <summary>
    /// Created once for the class and never replaced, since it is static readonly. The field search
    /// in GetReflectionInfo asks only for instance fields, so this static field is not among the
    /// fields it returns.
    /// </summary>
    static readonly ExtCore_SqlTableStaticData              _StaticData        = new ExtCore_SqlTableStaticData();

    #region Column Names
    /// <summary>
    /// Each column name is CL followed by the column id written in six digits; for example,
    /// Amount's id 47548 gives "CL047548". A name and its _ID_ twin are always passed together to
    /// one Create call, so changing only one of them makes the pair disagree.
    /// </summary>
    public const string _CL_Amount = "CL047548";
    public const string _CL_BirthDate  = "CL052482";
    public const string _CL_CheckNumber = "CL052508";
    public const string _CL_City = "CL047565";
    public const string _CL_ContributionAmount = "CL052756";
    public const string _CL_ContributionDate = "CL052755";
    public const string _CL_ContributionId     = "CL047582";
    public const string _CL_ContributionRefundId = "CL047549";
    public const string _CL_ContributionType = "CL047553";
    public const string _CL_ContributorType = "CL047554";
    public const string _CL_CorporationTypeId     = "CL052636";
    public const string _CL_County  = "CL052484";
    public const string _CL_CycleAggregate = "CL047555";
    public const string _CL_Date = "CL047551";
    public const string _CL_Description = "CL047552";
    public const string _CL_DiscContributionRefundId = "CL047550";
    public const string _CL_DisclosureReportId = "CL047561";
    public const string _CL_EmailAddress = "CL052488";
    public const string _CL_Employer = "CL052487";
    public const string _CL_FirstName = "CL047566";
    public const string _CL_IsCommittee    = "CL052442";
    public const string _CL_IsOrganization = "CL047557";
    public const string _CL_Itemized  = "CL047556";
    public const string _CL_JobTitle = "CL052480";
    public const string _CL_LastName = "CL047567";
    public const string _CL_MiddleName = "CL047568";
    public const string _CL_NationCode = "CL052483";
    public const string _CL_NickName = "CL052479";
    public const string _CL_OccupationString = "CL052481";
    public const string _CL_PaymentAccountId = "CL052472";
    public const string _CL_PaymentMethod = "CL047558";
    public const string _CL_PeriodAggregate = "CL047559";
    public const string _CL_PhoneNumber = "CL052485";
    public const string _CL_PhoneNumberExt = "CL052486";
    public const string _CL_Sex = "CL052489";
    public const string _CL_State = "CL047569";
    public const string _CL_Street = "CL047570";
    public const string _CL_Street2 = "CL047571";
    public const string _CL_Submitted = "CL047560";
    public const string _CL_Suffix = "CL047572";
    public const string _CL_Title = "CL052478";
    public const string _CL_VoterId     = "CL047562";
    public const string _CL_VoterNumber = "CL052407";
    public const string _CL_VoterRelatedCommitteeId     = "CL052746";
    public const string _CL_ZipCode = "CL047573";

    #endregion

    #region Column Ids
    /// <summary>
    /// Each id equals the digits of the matching _CL_ name above, for example BirthDate 52482 and
    /// "CL052482". The ids are the first argument of every descriptor factory call in the Columns
    /// region.
    /// </summary>
    public const int _ID_Amount = 47548;
    public const int _ID_BirthDate   = 52482;
    public const int _ID_CheckNumber = 52508;
    public const int _ID_City = 47565;
    public const int _ID_ContributionAmount = 52756;
    public const int _ID_ContributionDate = 52755;
    public const int _ID_ContributionId      = 47582;
    public const int _ID_ContributionRefundId = 47549;
    public const int _ID_ContributionType = 47553;
    public const int _ID_ContributorType = 47554;
    public const int _ID_CorporationTypeId      = 52636;
    public const int _ID_County   = 52484;
    public const int _ID_CycleAggregate = 47555;
    public const int _ID_Date = 47551;
    public const int _ID_Description = 47552;
    public const int _ID_DiscContributionRefundId = 47550;
    public const int _ID_DisclosureReportId = 47561;
    public const int _ID_EmailAddress = 52488;
    public const int _ID_Employer = 52487;
    public const int _ID_FirstName = 47566;
    public const int _ID_IsCommittee     = 52442;
    public const int _ID_IsOrganization = 47557;
    public const int _ID_Itemized   = 47556;
    public const int _ID_JobTitle = 52480;
    public const int _ID_LastName = 47567;
    public const int _ID_MiddleName = 47568;
    public const int _ID_NationCode = 52483;
    public const int _ID_NickName = 52479;
    public const int _ID_OccupationString = 52481;
    public const int _ID_PaymentAccountId = 52472;
    public const int _ID_PaymentMethod = 47558;
    public const int _ID_PeriodAggregate = 47559;
    public const int _ID_PhoneNumber = 52485;
    public const int _ID_PhoneNumberExt = 52486;
    public const int _ID_Sex = 52489;
    public const int _ID_State = 47569;
    public const int _ID_Street = 47570;
    public const int _ID_Street2 = 47571;
    public const int _ID_Submitted = 47560;
    public const int _ID_Suffix = 47572;
    public const int _ID_Title = 52478;
    public const int _ID_VoterId     = 47562;
    public const int _ID_VoterNumber = 52407;
    public const int _ID_VoterRelatedCommitteeId     = 52746;
    public const int _ID_ZipCode = 47573;
    #endregion
    #endregion

    #region Columns
    /// <summary>
    /// Every descriptor property works the same way. The first get builds the object, stores it in
    /// the protected field beneath, and later gets return that same object. The null check is the
    /// only guard, so assigning null to the field makes the next get build a fresh descriptor.
    /// </summary>
    [ColumnDescriptor]
        public ExtCore_DescBool     IsCommittee     { get { if (_IsCommittee == null) { _IsCommittee = CreateDescBool (_ID_IsCommittee, _CL_IsCommittee, "IsCommittee"); } return (_IsCommittee); } }
        protected ExtCore_DescBool  _IsCommittee = null;

    /// <summary>
    /// The four bool columns are built through CreateDescBool with only id, name and display name,
    /// and no extra setting.
    /// </summary>
    [ColumnDescriptor]
        public ExtCore_DescBool     IsOrganization     { get { if (_IsOrganization == null) { _IsOrganization = CreateDescBool (_ID_IsOrganization, _CL_IsOrganization, "IsOrganization"); } return (_IsOrganization); } }
        protected ExtCore_DescBool  _IsOrganization = null;

    [ColumnDescriptor]
        public ExtCore_DescBool     Itemized     { get { if (_Itemized == null) { _Itemized = CreateDescBool (_ID_Itemized, _CL_Itemized, "Itemized"); } return (_Itemized); } }
        protected ExtCore_DescBool  _Itemized = null;

    [ColumnDescriptor]
        public ExtCore_DescBool     Submitted     { get { if (_Submitted == null) { _Submitted = CreateDescBool (_ID_Submitted, _CL_Submitted, "Submitted"); } return (_Submitted); } }
        protected ExtCore_DescBool  _Submitted = null;

    /// <summary>
    /// The date columns pass no size argument to CreateDescDateTime, unlike the decimal and string
    /// columns further down.
    /// </summary>
    [ColumnDescriptor]
        public ExtCore_DescDateTime     BirthDate     { get { if (_BirthDate == null) { _BirthDate = CreateDescDateTime (_ID_BirthDate, _CL_BirthDate, "BirthDate"); } return (_BirthDate); } }
        protected ExtCore_DescDateTime  _BirthDate = null;

    [ColumnDescriptor]
        public ExtCore_DescDateTime     ContributionDate     { get { if (_ContributionDate == null) { _ContributionDate = CreateDescDateTime (_ID_ContributionDate, _CL_ContributionDate, "ContributionDate"); } return (_ContributionDate); } }
        protected ExtCore_DescDateTime  _ContributionDate = null;

    [ColumnDescriptor]
        public ExtCore_DescDateTime     Date     { get { if (_Date == null) { _Date = CreateDescDateTime (_ID_Date, _CL_Date, "Date"); } return (_Date); } }
        protected ExtCore_DescDateTime  _Date = null;

    /// <summary>
    /// All four decimal columns (Amount, ContributionAmount, CycleAggregate and PeriodAggregate)
    /// pass the same trailing argument 2 to CreateDescDecimal.
    /// </summary>
    [ColumnDescriptor]
        public ExtCore_DescDecimal     Amount     { get { if (_Amount == null) { _Amount = CreateDescDecimal (_ID_Amount, _CL_Amount, "Amount", 2); } return (_Amount); } }
        protected ExtCore_DescDecimal  _Amount = null;

    [ColumnDescriptor]
        public ExtCore_DescDecimal     ContributionAmount     { get { if (_ContributionAmount == null) { _ContributionAmount = CreateDescDecimal (_ID_ContributionAmount, _CL_ContributionAmount, "ContributionAmount", 2); } return (_ContributionAmount); } }
        protected ExtCore_DescDecimal  _ContributionAmount = null;

    [ColumnDescriptor]
        public ExtCore_DescDecimal     CycleAggregate     { get { if (_CycleAggregate == null) { _CycleAggregate = CreateDescDecimal (_ID_CycleAggregate, _CL_CycleAggregate, "CycleAggregate", 2); } return (_CycleAggregate); } }
        protected ExtCore_DescDecimal  _CycleAggregate = null;

    [ColumnDescriptor]
        public ExtCore_DescDecimal     PeriodAggregate     { get { if (_PeriodAggregate == null) { _PeriodAggregate = CreateDescDecimal (_ID_PeriodAggregate, _CL_PeriodAggregate, "PeriodAggregate", 2); } return (_PeriodAggregate); } }
        protected ExtCore_DescDecimal  _PeriodAggregate = null;

    /// <summary>
    /// Most integer columns use plain CreateDescInteger. The exceptions are
    /// DiscContributionRefundId, which uses the identity factory, and VoterId and
    /// VoterRelatedCommitteeId, which set extra fields after creation.
    /// </summary>
    [ColumnDescriptor]
        public ExtCore_DescInteger     ContributionId     { get { if (_ContributionId == null) { _ContributionId = CreateDescInteger (_ID_ContributionId, _CL_ContributionId, "ContributionId"); } return (_ContributionId); } }
        protected ExtCore_DescInteger  _ContributionId = null;

    [ColumnDescriptor]
        public ExtCore_DescInteger     ContributionRefundId     { get { if (_ContributionRefundId == null) { _ContributionRefundId = CreateDescInteger (_ID_ContributionRefundId, _CL_ContributionRefundId, "ContributionRefundId"); } return (_ContributionRefundId); } }
        protected ExtCore_DescInteger  _ContributionRefundId = null;

    [ColumnDescriptor]
        public ExtCore_DescInteger     CorporationTypeId     { get { if (_CorporationTypeId == null) { _CorporationTypeId = CreateDescInteger (_ID_CorporationTypeId, _CL_CorporationTypeId, "CorporationTypeId"); } return (_CorporationTypeId); } }
        protected ExtCore_DescInteger  _CorporationTypeId = null;

    /// <summary>
    /// This is the only column marked with IdentityKey and the only one built through
    /// CreateDescInteger_Identity; the attribute and the factory call both mark it.
    /// </summary>
    [IdentityKey]
    [ColumnDescriptor]
        public ExtCore_DescInteger     DiscContributionRefundId     { get { if (_DiscContributionRefundId == null) { _DiscContributionRefundId = CreateDescInteger_Identity (_ID_DiscContributionRefundId, _CL_DiscContributionRefundId, "DiscContributionRefundId"); } return (_DiscContributionRefundId); } }
        protected ExtCore_DescInteger  _DiscContributionRefundId = null;

    /// <summary>
    /// DefineConstraints ties this column to another table by a foreign key, so the first
    /// DefineConstraints call also builds this descriptor.
    /// </summary>
    [ColumnDescriptor]
        public ExtCore_DescInteger     DisclosureReportId     { get { if (_DisclosureReportId == null) { _DisclosureReportId = CreateDescInteger (_ID_DisclosureReportId, _CL_DisclosureReportId, "DisclosureReportId"); } return (_DisclosureReportId); } }
        protected ExtCore_DescInteger  _DisclosureReportId = null;

    [ColumnDescriptor]
        public ExtCore_DescInteger     PaymentAccountId     { get { if (_PaymentAccountId == null) { _PaymentAccountId = CreateDescInteger (_ID_PaymentAccountId, _CL_PaymentAccountId, "PaymentAccountId"); } return (_PaymentAccountId); } }
        protected ExtCore_DescInteger  _PaymentAccountId = null;

    /// <summary>
    /// EntityName is set to "ContactId", the same name that JoinLinkage on Join_Voter pairs with
    /// VoterId. It is assigned only inside the null check, so it is applied once, when the
    /// descriptor is first built.
    /// </summary>
    [ColumnDescriptor]
        public ExtCore_DescInteger     VoterId     { get { if (_VoterId == null) { _VoterId = CreateDescInteger (_ID_VoterId, _CL_VoterId, "VoterId"); _VoterId.EntityName = "ContactId"; } return (_VoterId); } }
        protected ExtCore_DescInteger  _VoterId = null;

    /// <summary>
    /// This is the only descriptor in the class that sets NullAllowed explicitly, here to true. It
    /// also receives EntityName "ContactRelatedCommitteeId" on first build.
    /// </summary>
    [ColumnDescriptor]
        public ExtCore_DescInteger     VoterRelatedCommitteeId     { get { if (_VoterRelatedCommitteeId == null) { _VoterRelatedCommitteeId = CreateDescInteger (_ID_VoterRelatedCommitteeId, _CL_VoterRelatedCommitteeId, "VoterRelatedCommitteeId"); _VoterRelatedCommitteeId.NullAllowed = true; _VoterRelatedCommitteeId.EntityName = "ContactRelatedCommitteeId"; } return (_VoterRelatedCommitteeId); } }
        protected ExtCore_DescInteger  _VoterRelatedCommitteeId = null;

    /// <summary>
    /// The string factory takes a length as its last argument. Most string columns pass 255, while
    /// Description passes 35 and Sex passes 1.
    /// </summary>
    [ColumnDescriptor]
        public ExtCore_DescString     CheckNumber     { get { if (_CheckNumber == null) { _CheckNumber = CreateDescString (_ID_CheckNumber, _CL_CheckNumber, "CheckNumber", 255); } return (_CheckNumber); } }
        protected ExtCore_DescString  _CheckNumber = null;

    [ColumnDescriptor]
        public ExtCore_DescString     City     { get { if (_City == null) { _City = CreateDescString (_ID_City, _CL_City, "City", 255); } return (_City); } }
        protected ExtCore_DescString  _City = null;

    [ColumnDescriptor]
        public ExtCore_DescString     ContributionType     { get { if (_ContributionType == null) { _ContributionType = CreateDescString (_ID_ContributionType, _CL_ContributionType, "ContributionType", 255); } return (_ContributionType); } }
        protected ExtCore_DescString  _ContributionType = null;

    [ColumnDescriptor]
        public ExtCore_DescString     ContributorType     { get { if (_ContributorType == null) { _ContributorType = CreateDescString (_ID_ContributorType, _CL_ContributorType, "ContributorType", 255); } return (_ContributorType); } }
        protected ExtCore_DescString  _ContributorType = null;

    [ColumnDescriptor]
        public ExtCore_DescString     County     { get { if (_County == null) { _County = CreateDescString (_ID_County, _CL_County, "County", 255); } return (_County); } }
        protected ExtCore_DescString  _County = null;

    /// <summary>
    /// Length 35, shorter than the 255 given to most other string columns.
    /// </summary>
    [ColumnDescriptor]
        public ExtCore_DescString     Description     { get { if (_Description == null) { _Description = CreateDescString (_ID_Description, _CL_Description, "Description", 35); } return (_Description); } }
        protected ExtCore_DescString  _Description = null;

    [ColumnDescriptor]
        public ExtCore_DescString     EmailAddress     { get { if (_EmailAddress == null) { _EmailAddress = CreateDescString (_ID_EmailAddress, _CL_EmailAddress, "EmailAddress", 255); } return (_EmailAddress); } }
        protected ExtCore_DescString  _EmailAddress = null;

    [ColumnDescriptor]
        public ExtCore_DescString     Employer     { get { if (_Employer == null) { _Employer = CreateDescString (_ID_Employer, _CL_Employer, "Employer", 255); } return (_Employer); } }
        protected ExtCore_DescString  _Employer = null;

    [ColumnDescriptor]
        public ExtCore_DescString     FirstName     { get { if (_FirstName == null) { _FirstName = CreateDescString (_ID_FirstName, _CL_FirstName, "FirstName", 255); } return (_FirstName); } }
        protected ExtCore_DescString  _FirstName = null;

    [ColumnDescriptor]
        public ExtCore_DescString     JobTitle     { get { if (_JobTitle == null) { _JobTitle = CreateDescString (_ID_JobTitle, _CL_JobTitle, "JobTitle", 255); } return (_JobTitle); } }
        protected ExtCore_DescString  _JobTitle = null;

    [ColumnDescriptor]
        public ExtCore_DescString     LastName     { get { if (_LastName == null) { _LastName = CreateDescString (_ID_LastName, _CL_LastName, "LastName", 255); } return (_LastName); } }
        protected ExtCore_DescString  _LastName = null;

    [ColumnDescriptor]
        public ExtCore_DescString     MiddleName     { get { if (_MiddleName == null) { _MiddleName = CreateDescString (_ID_MiddleName, _CL_MiddleName, "MiddleName", 255); } return (_MiddleName); } }
        protected ExtCore_DescString  _MiddleName = null;

    [ColumnDescriptor]
        public ExtCore_DescString     NationCode     { get { if (_NationCode == null) { _NationCode = CreateDescString (_ID_NationCode, _CL_NationCode, "NationCode", 255); } return (_NationCode); } }
        protected ExtCore_DescString  _NationCode = null;

    [ColumnDescriptor]
        public ExtCore_DescString     NickName     { get { if (_NickName == null) { _NickName = CreateDescString (_ID_NickName, _CL_NickName, "NickName", 255); } return (_NickName); } }
        protected ExtCore_DescString  _NickName = null;

    [ColumnDescriptor]
        public ExtCore_DescString     OccupationString     { get { if (_OccupationString == null) { _OccupationString = CreateDescString (_ID_OccupationString, _CL_OccupationString, "OccupationString", 255); } return (_OccupationString); } }
        protected ExtCore_DescString  _OccupationString = null;

    [ColumnDescriptor]
        public ExtCore_DescString     PaymentMethod     { get { if (_PaymentMethod == null) { _PaymentMethod = CreateDescString (_ID_PaymentMethod, _CL_PaymentMethod, "PaymentMethod", 255); } return (_PaymentMethod); } }
        protected ExtCore_DescString  _PaymentMethod = null;

    [ColumnDescriptor]
        public ExtCore_DescString     PhoneNumber     { get { if (_PhoneNumber == null) { _PhoneNumber = CreateDescString (_ID_PhoneNumber, _CL_PhoneNumber, "PhoneNumber", 255); } return (_PhoneNumber); } }
        protected ExtCore_DescString  _PhoneNumber = null;

    [ColumnDescriptor]
        public ExtCore_DescString     PhoneNumberExt     { get { if (_PhoneNumberExt == null) { _PhoneNumberExt = CreateDescString (_ID_PhoneNumberExt, _CL_PhoneNumberExt, "PhoneNumberExt", 255); } return (_PhoneNumberExt); } }
        protected ExtCore_DescString  _PhoneNumberExt = null;

    /// <summary>
    /// Length 1, the smallest of any string column here.
    /// </summary>
    [ColumnDescriptor]
        public ExtCore_DescString     Sex     { get { if (_Sex == null) { _Sex = CreateDescString (_ID_Sex, _CL_Sex, "Sex", 1); } return (_Sex); } }
        protected ExtCore_DescString  _Sex = null;

    [ColumnDescriptor]
        public ExtCore_DescString     State     { get { if (_State == null) { _State = CreateDescString (_ID_State, _CL_State, "State", 255); } return (_State); } }
        protected ExtCore_DescString  _State = null;

    [ColumnDescriptor]
        public ExtCore_DescString     Street     { get { if (_Street == null) { _Street = CreateDescString (_ID_Street, _CL_Street, "Street", 255); } return (_Street); } }
        protected ExtCore_DescString  _Street = null;

    [ColumnDescriptor]
        public ExtCore_DescString     Street2     { get { if (_Street2 == null) { _Street2 = CreateDescString (_ID_Street2, _CL_Street2, "Street2", 255); } return (_Street2); } }
        protected ExtCore_DescString  _Street2 = null;

    [ColumnDescriptor]
        public ExtCore_DescString     Suffix     { get { if (_Suffix == null) { _Suffix = CreateDescString (_ID_Suffix, _CL_Suffix, "Suffix", 255); } return (_Suffix); } }
        protected ExtCore_DescString  _Suffix = null;

    [ColumnDescriptor]
        public ExtCore_DescString     Title     { get { if (_Title == null) { _Title = CreateDescString (_ID_Title, _CL_Title, "Title", 255); } return (_Title); } }
        protected ExtCore_DescString  _Title = null;

    /// <summary>
    /// Receives EntityName "Contact_Number" on first build, in the same way that VoterId receives
    /// "ContactId".
    /// </summary>
    [ColumnDescriptor]
        public ExtCore_DescString     VoterNumber     { get { if (_VoterNumber == null) { _VoterNumber = CreateDescString (_ID_VoterNumber, _CL_VoterNumber, "VoterNumber", 255); _VoterNumber.EntityName = "Contact_Number"; } return (_VoterNumber); } }
        protected ExtCore_DescString  _VoterNumber = null;

    [ColumnDescriptor]
        public ExtCore_DescString     ZipCode     { get { if (_ZipCode == null) { _ZipCode = CreateDescString (_ID_ZipCode, _CL_ZipCode, "ZipCode", 255); } return (_ZipCode); } }
        protected ExtCore_DescString  _ZipCode = null;

      #endregion

    #region Tables
      /// <summary>
      /// Stays null until Join_ContributionRefund assigns it. Once it is set, a second call to that
      /// join throws.
      /// </summary>
      public TrlCore_SqlTable_ContributionRefund  sqlcontributionrefund;
      /// <summary>
      /// Join_Voter and Join_Voter_AsPrimary both write this field. Whichever runs first fills it
      /// and the other then throws, so an instance never holds both Voter joins.
      /// </summary>
      public TrlCore_SqlTable_Voter  sqlvoter;
    #endregion
    #endregion

    // ====================================================================================================================
    // ==============================                                             =========================================
    // ==============================                 Public Methods              =========================================
    // ==============================                                             =========================================
    // ====================================================================================================================
    #region Public Methods
    #region Table
    public override void CreateDescriptors()
      {
      }
    /// <summary>
    /// Builds a new instance through the context-only constructor, so no sqldatabase or flgSelect
    /// value of this instance is carried over. The join fields of this instance are neither read
    /// nor changed.
    /// </summary>
    public override ExtCore_SqlTable CreateExportTable()
      {
        TrlCore_SqlTable_DisclosureContributionRefund        expt = new TrlCore_SqlTable_DisclosureContributionRefund(context);
        // The joins are applied to the new instance; its join fields have not been assigned by any
        // code in this class.
        expt.JoinSearchTables();
        // The caller receives the new, joined table; this instance stays as it was.
        return (expt);
      }
    public override void DefineConstraints()
      {
        // Declares a foreign key from DisclosureReportId to table "TB047249", column "CL047242".
        // Reading DisclosureReportId here also builds its descriptor if no earlier get did.
        base.DefineConstraint_Foreign(DisclosureReportId, "TB047249", "CL047242");
      }
    public override void DefineIndexes()
      {
        // Declares two separate single-column indexes, on ContributionRefundId and on VoterId.
        // These are the same columns that Join_ContributionRefund and the Voter joins link on.
        base.DefineIndex(ContributionRefundId);
        base.DefineIndex(VoterId);
      }
    [AutoUpdate]
    protected override (PropertyInfo[] , FieldInfo[]) GetReflectionInfo()
      {
      // GetProperties() with no flags returns public properties only, which include the column
      // descriptors. The field call adds public and non-public instance fields, such as the
      // protected descriptor fields and the two public join fields. It leaves out static members,
      // including _StaticData and every const name and id. GetType() gives the runtime type, so
      // members declared by a subclass are returned as well.
      return( GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
      }

    #region Joins
    // This method performs a Join with ContributionRefund
    [AutoUpdate]
    [JoinInner]
    [JoinLinkage ("ContributionRefundId", "ContributionRefundId")]
    [JoinTableReference ("sqlcontributionrefund")]
    [JoinIdentity ("DiscCtrRefund_ContributionRefund")]
    public TrlCore_SqlTable_ContributionRefund Join_ContributionRefund ()
      {
      // Guards against a second ContributionRefund join on the same instance; the exception
      // message reports the repeated request.
      if (sqlcontributionrefund != null) { throw new ExtCore_Exception ("redundant join request"); }
      // The joined table is built with this table's context.
      sqlcontributionrefund = new TrlCore_SqlTable_ContributionRefund (context);
      // Links this table's ContributionRefundId to the column of the same name on the joined
      // table, matching the JoinLinkage attribute. This join passes 47563 as its first argument,
      // while both Voter joins pass 47564.
      Join (47563, sqlcontributionrefund, ContributionRefundId, sqlcontributionrefund.ContributionRefundId);
      // Returns the joined table so the caller can reach its columns; the same object stays in
      // sqlcontributionrefund.
      return (sqlcontributionrefund);
      }

    // This method performs a Join with Voter
    [AutoUpdate]
    [JoinInner]
    [JoinLinkage ("VoterId", "ContactId")]
    [JoinTableReference ("sqlvoter")]
    [JoinIdentity ("DiscCtrRefund_Voter")]
    public TrlCore_SqlTable_Voter Join_Voter ()
      {
      // Throws when sqlvoter is already set, including when Join_Voter_AsPrimary or
      // JoinSearchTables ran first.
      if (sqlvoter != null) { throw new ExtCore_Exception ("redundant join request"); }
      sqlvoter = new TrlCore_SqlTable_Voter (context);
      // VoterId links to ContactId on the joined Voter table, the same pairing named in
      // JoinLinkage and in VoterId's EntityName.
      Join (47564, sqlvoter, VoterId, sqlvoter.ContactId);
      return (sqlvoter);
      }

    // This method performs a Join with Voter_Primary
    [AutoUpdate]
    [JoinInner]
    [JoinLinkage ("VoterId", "ContactId")]
    [JoinTableReference ("sqlvoter")]
    [JoinIdentity ("DiscCtrRefund_Voter")]
    [JoinTableNameAs ("Voter_Primary")]
    public TrlCore_SqlTable_Voter Join_Voter_AsPrimary ()
      {
      // Uses the same guard and the same field as Join_Voter, so only one of these two joins can
      // succeed per instance.
      if (sqlvoter != null) { throw new ExtCore_Exception ("redundant join request"); }
      sqlvoter = new TrlCore_SqlTable_Voter (context);
      // The alias is assigned before Join is called. It is the only step that sets this method
      // apart from Join_Voter: both pass 47564 and share the JoinIdentity "DiscCtrRefund_Voter".
      // Only this method also carries JoinTableNameAs "Voter_Primary".
      sqlvoter.TableNameAs = "TB008485";
      Join (47564, sqlvoter, VoterId, sqlvoter.ContactId);
      // The returned table is the same object now held in sqlvoter, with TableNameAs already set.
      return (sqlvoter);
      }


    /// <summary>
    /// Applies the ContributionRefund join and then the aliased Voter join. Calling this on an
    /// instance that already holds either join throws, and so does calling Join_Voter after it.
    /// </summary>
    public override void JoinSearchTables()
      {
      Join_ContributionRefund ();
      // Uses the aliased form, so after this call sqlvoter has TableNameAs "TB008485".
      Join_Voter_AsPrimary ();
      }
    #endregion
    /// <summary>
    /// Fills in this table's names, id and application modes, then calls SqlInitialize.
    /// </summary>
    public override void SetTableInfo()
      {
      // TableName and TableId share the digits 47484, following the same pattern as the column
      // names and ids.
      TableName = "TB047484";
      TableId = 47484;
      ViewName = "viewDisclosureContributionRefund";
      DisplayName = "Disclosure Contribution Refund";
      SymbolicName = "DisclosureContributionRefund";
      TriggersSupplied = true;
      // Adds two application mode ids, each through AddIfNeeded.
      ApplicationModes.AddIfNeeded (43957);
      ApplicationModes.AddIfNeeded (44182);
      // Runs last, after every table property above has been assigned.
      SqlInitialize ();
      }
    #endregion
    #endregion
    }
  }
