using System;
using System.Data.SqlClient;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
   /// <summary>
   /// Maps one table of Form 3L cover-page data. Every column is exposed as a lazily created
   /// descriptor, and rows are linked to a report through FM3L_RptId.
   /// </summary>
   [AutoUpdateAttribute]
   [SqlTableAttribute]
   public class TrlCore_SqlTable_FEC_Form3L : TrlCore_SqlTable
   {
      protected ExtCore_DescBool _CommitteeAddressChanged;
      protected ExtCore_DescBool _SemiAnnualPeriod;
      protected ExtCore_DescBool _SemiAnnualJanToJun;
      protected ExtCore_DescBool _SemiAnnualJulToDec;
      protected ExtCore_DescDecimal _QuarterOrMonthPostBundledContributions;
      protected ExtCore_DescDecimal _SemiAnnualBundledContributions;
      protected ExtCore_DescInteger _FM3L_Identity;
      protected ExtCore_DescInteger _FM3L_RptId;
      protected ExtCore_DescInteger _ElectionDistrict;
      protected ExtCore_DescInteger _ElectionDate;
      protected ExtCore_DescInteger _CoverageBeginDate;
      protected ExtCore_DescInteger _CoverageEndDate;
      protected ExtCore_DescInteger _DateSigned;
      protected ExtCore_DescString _FormType;
      protected ExtCore_DescString _FilerCommitteeId;
      protected ExtCore_DescString _CommitteeName;
      protected ExtCore_DescString _CommitteeStreet1;
      protected ExtCore_DescString _CommitteeStreet2;
      protected ExtCore_DescString _CommitteeCity;
      protected ExtCore_DescString _CommitteeState;
      protected ExtCore_DescString _CommitteeZipCode;
      protected ExtCore_DescString _ElectionState_Col10;
      protected ExtCore_DescString _ReportCode;
      protected ExtCore_DescString _ElectionState_Col13;
      protected ExtCore_DescString _TreasurerLastName;
      protected ExtCore_DescString _TreasurerFirstName;
      protected ExtCore_DescString _TreasurerMiddleName;
      protected ExtCore_DescString _TreasurerPrefix;
      protected ExtCore_DescString _TreasurerSuffix;

      // Id values
      public const Int32 _ID_FM3L_Identity = 7821;
      public const Int32 _ID_FM3L_RptId = 7824;
      public const Int32 _ID_FormType = 7839;
      public const Int32 _ID_FilerCommitteeId = 7841;
      public const Int32 _ID_CommitteeName = 7840;
      public const Int32 _ID_CommitteeAddressChanged = 7832;
      public const Int32 _ID_CommitteeStreet1 = 7835;
      public const Int32 _ID_CommitteeStreet2 = 7830;
      public const Int32 _ID_CommitteeCity = 7828;
      public const Int32 _ID_CommitteeState = 7825;
      public const Int32 _ID_CommitteeZipCode = 7826;
      public const Int32 _ID_ElectionState_Col10 = 7823;
      public const Int32 _ID_ElectionDistrict = 7829;
      public const Int32 _ID_ReportCode = 7754;
      public const Int32 _ID_ElectionDate = 7755;
      public const Int32 _ID_ElectionState_Col13 = 7750;
      public const Int32 _ID_SemiAnnualPeriod = 7753;
      public const Int32 _ID_CoverageBeginDate = 7759;
      public const Int32 _ID_CoverageEndDate = 7748;
      public const Int32 _ID_SemiAnnualJanToJun = 7749;
      public const Int32 _ID_SemiAnnualJulToDec = 7756;
      public const Int32 _ID_QuarterOrMonthPostBundledContributions = 7758;
      public const Int32 _ID_SemiAnnualBundledContributions = 7757;
      public const Int32 _ID_TreasurerLastName = 7752;
      public const Int32 _ID_TreasurerFirstName = 7751;
      public const Int32 _ID_TreasurerMiddleName = 7775;
      public const Int32 _ID_TreasurerPrefix = 7774;
      public const Int32 _ID_TreasurerSuffix = 7763;
      public const Int32 _ID_DateSigned = 7772;

      // Column names
      public const string _CL_FM3L_Identity = "CL007821";
      /// <summary>
      /// Each column name is "CL" followed by its id from the list above, padded to six digits. For
      /// example, 7824 becomes "CL007824". Change an id and its name together.
      /// </summary>
      public const string _CL_FM3L_RptId = "CL007824";
      public const string _CL_FormType = "CL007839";
      public const string _CL_FilerCommitteeId = "CL007841";
      public const string _CL_CommitteeName = "CL007840";
      public const string _CL_CommitteeAddressChanged = "CL007832";
      public const string _CL_CommitteeStreet1 = "CL007835";
      public const string _CL_CommitteeStreet2 = "CL007830";
      public const string _CL_CommitteeCity = "CL007828";
      public const string _CL_CommitteeState = "CL007825";
      public const string _CL_CommitteeZipCode = "CL007826";
      public const string _CL_ElectionState_Col10 = "CL007823";
      public const string _CL_ElectionDistrict = "CL007829";
      public const string _CL_ReportCode = "CL007754";
      public const string _CL_ElectionDate = "CL007755";
      public const string _CL_ElectionState_Col13 = "CL007750";
      public const string _CL_SemiAnnualPeriod = "CL007753";
      public const string _CL_CoverageBeginDate = "CL007759";
      public const string _CL_CoverageEndDate = "CL007748";
      public const string _CL_SemiAnnualJanToJun = "CL007749";
      public const string _CL_SemiAnnualJulToDec = "CL007756";
      public const string _CL_QuarterOrMonthPostBundledContributions = "CL007758";
      public const string _CL_SemiAnnualBundledContributions = "CL007757";
      public const string _CL_TreasurerLastName = "CL007752";
      public const string _CL_TreasurerFirstName = "CL007751";
      public const string _CL_TreasurerMiddleName = "CL007775";
      public const string _CL_TreasurerPrefix = "CL007774";
      public const string _CL_TreasurerSuffix = "CL007763";
      public const string _CL_DateSigned = "CL007772";

      /// <summary>
      /// Hides the base property with the narrower TrlCore_Context type. The value is the same
      /// object the base holds.
      /// </summary>
      new public TrlCore_Context context { get { return (base.context); } }

      /// <summary>
      /// One instance is shared by all instances of this class and is returned by the StaticData
      /// override.
      /// </summary>
      static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

      /// <summary>
      /// Gets the encapsulated static members of this derived class instance.
      /// </summary>
      /// <value>The encapsulated static members.</value>
      public override ExtCore_SqlTableStaticData StaticData { get { return (_StaticData); } }

      /// <summary>
      /// Each descriptor is created on first read from its id, column name and property name, and
      /// then cached in its backing field. Later reads return the same instance.
      /// </summary>
      [ColumnDescriptorAttribute]
      public ExtCore_DescBool CommitteeAddressChanged { get { if (_CommitteeAddressChanged == null) { _CommitteeAddressChanged = CreateDescBool(_ID_CommitteeAddressChanged, _CL_CommitteeAddressChanged, nameof(CommitteeAddressChanged)); } return (_CommitteeAddressChanged); } }
      [ColumnDescriptorAttribute]
      public ExtCore_DescBool SemiAnnualPeriod { get { if (_SemiAnnualPeriod == null) { _SemiAnnualPeriod = CreateDescBool(_ID_SemiAnnualPeriod, _CL_SemiAnnualPeriod, nameof(SemiAnnualPeriod)); } return (_SemiAnnualPeriod); } }
      [ColumnDescriptorAttribute]
      public ExtCore_DescBool SemiAnnualJanToJun { get { if (_SemiAnnualJanToJun == null) { _SemiAnnualJanToJun = CreateDescBool(_ID_SemiAnnualJanToJun, _CL_SemiAnnualJanToJun, nameof(SemiAnnualJanToJun)); } return (_SemiAnnualJanToJun); } }
      [ColumnDescriptorAttribute]
      public ExtCore_DescBool SemiAnnualJulToDec { get { if (_SemiAnnualJulToDec == null) { _SemiAnnualJulToDec = CreateDescBool(_ID_SemiAnnualJulToDec, _CL_SemiAnnualJulToDec, nameof(SemiAnnualJulToDec)); } return (_SemiAnnualJulToDec); } }
      /// <summary>
      /// Bundled-contribution amounts are held as decimal descriptors.
      /// </summary>
      [ColumnDescriptorAttribute]
      public ExtCore_DescDecimal QuarterOrMonthPostBundledContributions { get { if (_QuarterOrMonthPostBundledContributions == null) { _QuarterOrMonthPostBundledContributions = CreateDescDecimal(_ID_QuarterOrMonthPostBundledContributions, _CL_QuarterOrMonthPostBundledContributions, nameof(QuarterOrMonthPostBundledContributions)); } return (_QuarterOrMonthPostBundledContributions); } }
      [ColumnDescriptorAttribute]
      public ExtCore_DescDecimal SemiAnnualBundledContributions { get { if (_SemiAnnualBundledContributions == null) { _SemiAnnualBundledContributions = CreateDescDecimal(_ID_SemiAnnualBundledContributions, _CL_SemiAnnualBundledContributions, nameof(SemiAnnualBundledContributions)); } return (_SemiAnnualBundledContributions); } }
      /// <summary>
      /// The table's identity column, created through the identity variant of the integer
      /// descriptor.
      /// </summary>
      [IdentityKeyAttribute]
      [ColumnDescriptorAttribute]
      public ExtCore_DescInteger FM3L_Identity { get { if (_FM3L_Identity == null) { _FM3L_Identity = CreateDescInteger_Identity(_ID_FM3L_Identity, _CL_FM3L_Identity, nameof(FM3L_Identity)); } return (_FM3L_Identity); } }
      /// <summary>
      /// Reading this property the first time also makes it the table's owner key
      /// (descintegerOwnerKey). Until some code has read FM3L_RptId, that key is not set by this
      /// class.
      /// </summary>
      [ColumnDescriptorAttribute]
      public ExtCore_DescInteger FM3L_RptId { get { if (_FM3L_RptId == null) { descintegerOwnerKey = _FM3L_RptId = CreateDescInteger(_ID_FM3L_RptId, _CL_FM3L_RptId, nameof(FM3L_RptId)); } return (_FM3L_RptId); } }
      [ColumnDescriptorAttribute]
      public ExtCore_DescInteger ElectionDistrict { get { if (_ElectionDistrict == null) { _ElectionDistrict = CreateDescInteger(_ID_ElectionDistrict, _CL_ElectionDistrict, nameof(ElectionDistrict)); } return (_ElectionDistrict); } }
      /// <summary>
      /// Dates in this table are stored in integer descriptors, not date types.
      /// </summary>
      [ColumnDescriptorAttribute]
      public ExtCore_DescInteger ElectionDate { get { if (_ElectionDate == null) { _ElectionDate = CreateDescInteger(_ID_ElectionDate, _CL_ElectionDate, nameof(ElectionDate)); } return (_ElectionDate); } }
      [ColumnDescriptorAttribute]
      public ExtCore_DescInteger CoverageBeginDate { get { if (_CoverageBeginDate == null) { _CoverageBeginDate = CreateDescInteger(_ID_CoverageBeginDate, _CL_CoverageBeginDate, nameof(CoverageBeginDate)); } return (_CoverageBeginDate); } }
      [ColumnDescriptorAttribute]
      public ExtCore_DescInteger CoverageEndDate { get { if (_CoverageEndDate == null) { _CoverageEndDate = CreateDescInteger(_ID_CoverageEndDate, _CL_CoverageEndDate, nameof(CoverageEndDate)); } return (_CoverageEndDate); } }
      [ColumnDescriptorAttribute]
      public ExtCore_DescInteger DateSigned { get { if (_DateSigned == null) { _DateSigned = CreateDescInteger(_ID_DateSigned, _CL_DateSigned, nameof(DateSigned)); } return (_DateSigned); } }
      /// <summary>
      /// The last argument is the string length given to the descriptor. FormType allows 4
      /// characters.
      /// </summary>
      [ColumnDescriptorAttribute]
      public ExtCore_DescString FormType { get { if (_FormType == null) { _FormType = CreateDescString(_ID_FormType, _CL_FormType, nameof(FormType), 4); } return (_FormType); } }
      /// <summary>
      /// FilerCommitteeId is created with a length of 9.
      /// </summary>
      [ColumnDescriptorAttribute]
      public ExtCore_DescString FilerCommitteeId { get { if (_FilerCommitteeId == null) { _FilerCommitteeId = CreateDescString(_ID_FilerCommitteeId, _CL_FilerCommitteeId, nameof(FilerCommitteeId), 9); } return (_FilerCommitteeId); } }
      [ColumnDescriptorAttribute]
      public ExtCore_DescString CommitteeName { get { if (_CommitteeName == null) { _CommitteeName = CreateDescString(_ID_CommitteeName, _CL_CommitteeName, nameof(CommitteeName), 200); } return (_CommitteeName); } }
      [ColumnDescriptorAttribute]
      public ExtCore_DescString CommitteeStreet1 { get { if (_CommitteeStreet1 == null) { _CommitteeStreet1 = CreateDescString(_ID_CommitteeStreet1, _CL_CommitteeStreet1, nameof(CommitteeStreet1), 34); } return (_CommitteeStreet1); } }
      [ColumnDescriptorAttribute]
      public ExtCore_DescString CommitteeStreet2 { get { if (_CommitteeStreet2 == null) { _CommitteeStreet2 = CreateDescString(_ID_CommitteeStreet2, _CL_CommitteeStreet2, nameof(CommitteeStreet2), 34); } return (_CommitteeStreet2); } }
      [ColumnDescriptorAttribute]
      public ExtCore_DescString CommitteeCity { get { if (_CommitteeCity == null) { _CommitteeCity = CreateDescString(_ID_CommitteeCity, _CL_CommitteeCity, nameof(CommitteeCity), 30); } return (_CommitteeCity); } }
      /// <summary>
      /// Both this state column and the two election state columns are created with a length of 2.
      /// </summary>
      [ColumnDescriptorAttribute]
      public ExtCore_DescString CommitteeState { get { if (_CommitteeState == null) { _CommitteeState = CreateDescString(_ID_CommitteeState, _CL_CommitteeState, nameof(CommitteeState), 2); } return (_CommitteeState); } }
      /// <summary>
      /// The ZIP code allows 9 characters, enough for a ZIP+4 code written without the hyphen.
      /// </summary>
      [ColumnDescriptorAttribute]
      public ExtCore_DescString CommitteeZipCode { get { if (_CommitteeZipCode == null) { _CommitteeZipCode = CreateDescString(_ID_CommitteeZipCode, _CL_CommitteeZipCode, nameof(CommitteeZipCode), 9); } return (_CommitteeZipCode); } }
      /// <summary>
      /// ElectionState_Col10 and ElectionState_Col13 are separate columns with separate ids; they
      /// are not two names for one column.
      /// </summary>
      [ColumnDescriptorAttribute]
      public ExtCore_DescString ElectionState_Col10 { get { if (_ElectionState_Col10 == null) { _ElectionState_Col10 = CreateDescString(_ID_ElectionState_Col10, _CL_ElectionState_Col10, nameof(ElectionState_Col10), 2); } return (_ElectionState_Col10); } }
      /// <summary>
      /// ReportCode is created with a length of 3.
      /// </summary>
      [ColumnDescriptorAttribute]
      public ExtCore_DescString ReportCode { get { if (_ReportCode == null) { _ReportCode = CreateDescString(_ID_ReportCode, _CL_ReportCode, nameof(ReportCode), 3); } return (_ReportCode); } }
      [ColumnDescriptorAttribute]
      public ExtCore_DescString ElectionState_Col13 { get { if (_ElectionState_Col13 == null) { _ElectionState_Col13 = CreateDescString(_ID_ElectionState_Col13, _CL_ElectionState_Col13, nameof(ElectionState_Col13), 2); } return (_ElectionState_Col13); } }
      [ColumnDescriptorAttribute]
      public ExtCore_DescString TreasurerLastName { get { if (_TreasurerLastName == null) { _TreasurerLastName = CreateDescString(_ID_TreasurerLastName, _CL_TreasurerLastName, nameof(TreasurerLastName), 30); } return (_TreasurerLastName); } }
      [ColumnDescriptorAttribute]
      public ExtCore_DescString TreasurerFirstName { get { if (_TreasurerFirstName == null) { _TreasurerFirstName = CreateDescString(_ID_TreasurerFirstName, _CL_TreasurerFirstName, nameof(TreasurerFirstName), 20); } return (_TreasurerFirstName); } }
      [ColumnDescriptorAttribute]
      public ExtCore_DescString TreasurerMiddleName { get { if (_TreasurerMiddleName == null) { _TreasurerMiddleName = CreateDescString(_ID_TreasurerMiddleName, _CL_TreasurerMiddleName, nameof(TreasurerMiddleName), 20); } return (_TreasurerMiddleName); } }
      [ColumnDescriptorAttribute]
      public ExtCore_DescString TreasurerPrefix { get { if (_TreasurerPrefix == null) { _TreasurerPrefix = CreateDescString(_ID_TreasurerPrefix, _CL_TreasurerPrefix, nameof(TreasurerPrefix), 10); } return (_TreasurerPrefix); } }
      [ColumnDescriptorAttribute]
      public ExtCore_DescString TreasurerSuffix { get { if (_TreasurerSuffix == null) { _TreasurerSuffix = CreateDescString(_ID_TreasurerSuffix, _CL_TreasurerSuffix, nameof(TreasurerSuffix), 10); } return (_TreasurerSuffix); } }


      #region Constructors

      /// <summary>
      /// Initializes a new instance of the SqlTable_FEC_Form3L class.
      /// </summary>
      /// <param name="context">The encapsulated database connection and transaction instance.</param>
      public TrlCore_SqlTable_FEC_Form3L(TrlCore_Context context) : base(context) { }

      /// <summary>
      /// Initializes a new instance of the SqlTable_FEC_Form3L class.
      /// </summary>
      /// <param name="context">The encapsulated database connection and transaction instance.</param>
      public TrlCore_SqlTable_FEC_Form3L(TrlCore_Context context, Boolean flgSelect) : base(context, flgSelect) { }

      /// <summary>
      /// Initializes a new instance of the SqlTable_FEC_Form3L class.
      /// </summary>
      /// <param name="context">The encapsulated database connection and transaction instance.</param>
      /// <param name="sqldatabase">An instance description for a database defined by a connection string.</param>
      public TrlCore_SqlTable_FEC_Form3L(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }

      /// <summary>
      /// Initializes a new instance of the SqlTable_FEC_Form3L class.
      /// </summary>
      /// <param name="context">The encapsulated database connection and transaction instance.</param>
      /// <param name="sqldatabase">An instance description for a database defined by a connection string.</param>
      public TrlCore_SqlTable_FEC_Form3L(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect) : base(context, sqldatabase, flgSelect) { }
      #endregion

      //=============================================
      // DefineConstraints -- Define table constraints
      //=============================================
      public override void DefineConstraints()
      {
         // FM3L_RptId is declared as a foreign key to column CL010770 of table TB010713, so each
         // row belongs to one row of that table.
         DefineConstraint_Foreign(FM3L_RptId, "TB010713", "CL010770");
      }

      //=============================================
      // DeleteRowsForReport -- Delete rows for report id
      //=============================================
      public static void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
      {
         // Uses a fresh instance so that filters set on other instances of this table do not enter
         // the delete.
         TrlCore_SqlTable_FEC_Form3L tblFEC_Form3L = new TrlCore_SqlTable_FEC_Form3L(context);

         // Every row whose report id equals intId is deleted, so one call removes all Form 3L rows
         // of that report.
         tblFEC_Form3L.AltWhere(tblFEC_Form3L.FM3L_RptId, "=", intId);
         tblFEC_Form3L.SqlDelete(sqlconn);
      }

      //=============================================
      // GetReflectionInfo -- Gets reflection info for properties and "fields"
      //=============================================
      [AutoUpdateAttribute]
      protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
      {
         // GetProperties with no flags returns only public properties, so every column descriptor
         // property must stay public.
         PropertyInfo[] infoProperty = GetType().GetProperties();
         // Instance fields are read both public and non-public so that the protected backing
         // fields are found. Because BindingFlags.Static is absent, the id and column-name
         // constants and _StaticData are left out.
         FieldInfo[] infoField = GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);

         return (infoProperty, infoField);
      }

      //=============================================
      // RegisterTableReferences -- Append table references to static table list
      //=============================================
      [AutoUpdateAttribute]
      public override void RegisterTableReferences()
      {
      }

      //=============================================
      // SelectRowsForReport -- Select rows for report id
      //=============================================
      public string SelectRowsForReport(int intId)
      {
         // The column name is written out here rather than taken from _CL_FM3L_RptId, so it must
         // be kept in step with that constant by hand. This assigns strWhere directly, replacing
         // any filter already set on this instance.
         strWhere = "CL007824=" + intId.ToString();
         SetSqlSelect();
         return (strSql);
      }

      //=============================================
      // SelectRowsForReport -- Select rows for report id
      //=============================================
      public string SelectRowsForReport(ExtCore_SqlParm sqlparmReportId)
      {
         // Parameterized form of the report filter: the id goes into sqlparmReportId rather than
         // into the SQL text. Unlike the integer overload, this goes through Where rather than
         // assigning strWhere.
         Where(FM3L_RptId, "=", sqlparmReportId);
         SetSqlSelect();
         return (strSql);
      }

      //=============================================
      // SetTableInfo -- Sets custom information for table class instance.
      //=============================================
      public override void SetTableInfo()
      {
         // The table name follows the same pattern as the column names: TableId 7822 becomes
         // "TB007822". The two must agree.
         TableName = "TB007822";
         TableId = 7822;
         // Name of the view registered for this table; it differs from TableName.
         ViewName = "viewFEC_Form3L";
         DisplayName = "FEC Form 3L";
         SymbolicName = "FECForm3L";
         // Marks that this class supplies no triggers of its own for the table.
         TriggersSupplied = false;
         // Registers the two application modes for this table through AddIfNeeded.
         ApplicationModes.AddIfNeeded(43957);
         ApplicationModes.AddIfNeeded(44182);

         // Called last, once every table setting above has been assigned.
         SqlInitialize();
      }
   }
}
