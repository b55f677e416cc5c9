/*
 * Maps one database table, named "TB019312" in SetTableInfo and displayed as "FEC Form 3P", onto a
 * TrlCore_SqlTable subclass. Each column is exposed as a descriptor object that is created on
 * first read and cached. Every column has an _ID integer constant and a _CL name constant; the
 * name is "CL" followed by the ID zero-padded to six digits. Each getter passes both constants,
 * plus its own name as a string, to a base Create... factory. The base class works with the table
 * through the overrides here: SetTableInfo supplies the table identity, DefineConstraints adds the
 * foreign key on FM3P_RptId, and GetReflectionInfo returns the members it inspects.
 * DeleteRowsForReport removes every row tied to one report id.
 */
using System.Data.SqlClient;
using System.Reflection;

namespace TrlCore
{
  /// <summary>
  /// The class stores no row values in plain fields. Each column's data sits in the descriptor
  /// object its property returns. Every backing field is an instance field, so each table object
  /// gets its own descriptors, while the column constants and _StaticData are shared by all
  /// instances.
  /// </summary>
  [ExtCore.AutoUpdate]
  [ExtCore.SqlTable]
  public class TrlCore_SqlTable_FEC_Form3P : TrlCore_SqlTable
  {
    /// <summary>
    /// Re-exposes the base context as a TrlCore_Context by casting on every read. Every constructor
    /// here accepts only a TrlCore_Context and hands it to the base, so members of this class can
    /// use the typed context without casting it themselves.
    /// </summary>
    public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

    /// <summary>
    /// This is the simplest of the four constructors, which cover the combinations of an explicit
    /// ExtCore_SqlDatabase and the flgSelect flag. Each one forwards its arguments unchanged to the
    /// matching base constructor and has an empty body. None of them calls SetTableInfo or
    /// DefineConstraints directly.
    /// </summary>
    public TrlCore_SqlTable_FEC_Form3P(TrlCore_Context context) : base(context)
    {
    }

    /// <summary>
    /// flgSelect goes straight to the base constructor. This class never reads it, so its effect is
    /// decided entirely there.
    /// </summary>
    public TrlCore_SqlTable_FEC_Form3P(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
    {
    }

    /// <summary>
    /// The sqldatabase argument is used only by the base. DeleteRowsForReport builds its instance
    /// with the context-only constructor, so that path never supplies a database here.
    /// </summary>
    public TrlCore_SqlTable_FEC_Form3P(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
    {
    }

    /// <summary>
    /// The argument order matches the base signature (context, sqldatabase, flgSelect). Swapping to
    /// another overload changes only what the base receives, because this class keeps none of these
    /// values itself.
    /// </summary>
    public TrlCore_SqlTable_FEC_Form3P(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
    {
    }

    /// <summary>
    /// Deletes every row whose FM3P_RptId equals intId, using the connection the caller passes in.
    /// Example: intId 42 restricts the delete to FM3P_RptId = 42, so rows for report 41 or 43 are
    /// not touched. An id that no row carries matches nothing. The method is static, so the caller
    /// needs no table object of its own.
    /// </summary>
    public static void DeleteRowsForReport(TrlCore_Context context, ExtCore.ExtCore_SqlConn sqlconn, int intId)
    {
      // A new, throwaway instance is built so the filter added next applies only to this delete
      // and not to any table object the caller already holds.
      TrlCore_SqlTable_FEC_Form3P TrlCore_SqlTable_FEC_Form3P_Item = new TrlCore_SqlTable_FEC_Form3P(context);
      // Reading FM3P_RptId here creates its descriptor on first access, which also sets
      // descintegerOwnerKey through that getter's chained assignment. The filter has to be added
      // before SqlDelete runs, because the delete is the call that acts on it.
      TrlCore_SqlTable_FEC_Form3P_Item.AltWhere(TrlCore_SqlTable_FEC_Form3P_Item.FM3P_RptId,"=", intId);
      // The delete goes through the supplied sqlconn, so the caller decides which connection
      // carries it and manages that connection's lifetime.
      TrlCore_SqlTable_FEC_Form3P_Item.SqlDelete(sqlconn);
      return;
    }

    /// <summary>
    /// Returns the runtime type's public properties, plus its public and non-public instance
    /// fields. Because GetType() is used rather than a fixed type, a subclass is inspected as
    /// itself. The Instance flag leaves out the static members: the const _ID_ and _CL_ values and
    /// _StaticData. The protected backing fields such as _FormType are included.
    /// </summary>
    [ExtCore.AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
    {
        return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
    }

    /// <summary>
    /// _StaticData is static, so every instance of this class shares one
    /// ExtCore_SqlTableStaticData. The StaticData override hands that shared object to the base, so
    /// whatever the base stores there is seen by all instances of this table.
    /// </summary>
    private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();
    public override ExtCore.ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

    /// <summary>
    /// This is the first of three bool columns. Like every column getter in the class, it builds
    /// its descriptor on the first read and returns the same cached object afterwards. A newly
    /// built table object starts with every backing field null.
    /// </summary>
    protected ExtCore.ExtCore_DescBool _CommitteeAddressChanged;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescBool CommitteeAddressChanged { get { if (_CommitteeAddressChanged == null) _CommitteeAddressChanged = CreateDescBool(_ID_CommitteeAddressChanged, _CL_CommitteeAddressChanged, "CommitteeAddressChanged"); return _CommitteeAddressChanged; } }

    /// <summary>
    /// The string literal "PrimaryActvity" repeats the property name. A rename has to update the
    /// literal and the _ID/_CL constant names by hand, because a symbol rename does not change
    /// string contents.
    /// </summary>
    protected ExtCore.ExtCore_DescBool _PrimaryActvity;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescBool PrimaryActvity { get { if (_PrimaryActvity == null) _PrimaryActvity = CreateDescBool(_ID_PrimaryActvity, _CL_PrimaryActvity, "PrimaryActvity"); return _PrimaryActvity; } }

    /// <summary>
    /// Uses ID 19323 and column name "CL019323". The three bool columns take the consecutive IDs
    /// 19321, 19322 and 19323, which sit between CommitteeZipCode (19320) and ReportCode (19324).
    /// </summary>
    protected ExtCore.ExtCore_DescBool _GeneralActivity;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescBool GeneralActivity { get { if (_GeneralActivity == null) _GeneralActivity = CreateDescBool(_ID_GeneralActivity, _CL_GeneralActivity, "GeneralActivity"); return _GeneralActivity; } }

    /// <summary>
    /// This is the first decimal column: it passes _ID 19330 and "CL019330" to CreateDescDecimal.
    /// Every LineNN getter uses the three-argument form, except Line17ai and Line17aii, which add a
    /// trailing 2.
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line06_ColA_BeginningCashBalance;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line06_ColA_BeginningCashBalance { get { if (_Line06_ColA_BeginningCashBalance == null) _Line06_ColA_BeginningCashBalance = CreateDescDecimal(_ID_Line06_ColA_BeginningCashBalance, _CL_Line06_ColA_BeginningCashBalance, "Line06_ColA_BeginningCashBalance"); return _Line06_ColA_BeginningCashBalance; } }

    /// <summary>
    /// In the LineNN group, IDs rise by one per property in declaration order. Line06 is 19330,
    /// Line07 is 19331, and so on up to Line31 at 19369. Line17ai and Line17aii are the exceptions,
    /// because they take IDs from a separate range.
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line07_ColA_TotalReceipts;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line07_ColA_TotalReceipts { get { if (_Line07_ColA_TotalReceipts == null) _Line07_ColA_TotalReceipts = CreateDescDecimal(_ID_Line07_ColA_TotalReceipts, _CL_Line07_ColA_TotalReceipts, "Line07_ColA_TotalReceipts"); return _Line07_ColA_TotalReceipts; } }

    /// <summary>
    /// Uses ID 19332, with "CL019332" as its column name. The getter only wraps the column. Nothing
    /// in this class computes the value from Line06 and Line07.
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line08_ColA_Subtotal;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line08_ColA_Subtotal { get { if (_Line08_ColA_Subtotal == null) _Line08_ColA_Subtotal = CreateDescDecimal(_ID_Line08_ColA_Subtotal, _CL_Line08_ColA_Subtotal, "Line08_ColA_Subtotal"); return _Line08_ColA_Subtotal; } }

    /// <summary>
    /// Uses ID 19333. The class holds no arithmetic between columns, so a value read here is only
    /// whatever the descriptor carries.
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line09_ColA_TotalDisbursements;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line09_ColA_TotalDisbursements { get { if (_Line09_ColA_TotalDisbursements == null) _Line09_ColA_TotalDisbursements = CreateDescDecimal(_ID_Line09_ColA_TotalDisbursements, _CL_Line09_ColA_TotalDisbursements, "Line09_ColA_TotalDisbursements"); return _Line09_ColA_TotalDisbursements; } }

    /// <summary>
    /// Uses ID 19334 ("CL019334"), the last of the five consecutive columns from 19330 to 19334
    /// that begin the LineNN group.
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line10_ColA_EndingCashBalance;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line10_ColA_EndingCashBalance { get { if (_Line10_ColA_EndingCashBalance == null) _Line10_ColA_EndingCashBalance = CreateDescDecimal(_ID_Line10_ColA_EndingCashBalance, _CL_Line10_ColA_EndingCashBalance, "Line10_ColA_EndingCashBalance"); return _Line10_ColA_EndingCashBalance; } }

    /// <summary>
    /// Line11 and Line12 are separate descriptors with IDs 19335 and 19336. Each getter caches its
    /// own object, so reading one never creates the other.
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line11_ColA_DebtsTo;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line11_ColA_DebtsTo { get { if (_Line11_ColA_DebtsTo == null) _Line11_ColA_DebtsTo = CreateDescDecimal(_ID_Line11_ColA_DebtsTo, _CL_Line11_ColA_DebtsTo, "Line11_ColA_DebtsTo"); return _Line11_ColA_DebtsTo; } }

    /// <summary>
    /// Uses ID 19336, with column name "CL019336".
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line12_ColA_DebtsBy;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line12_ColA_DebtsBy { get { if (_Line12_ColA_DebtsBy == null) _Line12_ColA_DebtsBy = CreateDescDecimal(_ID_Line12_ColA_DebtsBy, _CL_Line12_ColA_DebtsBy, "Line12_ColA_DebtsBy"); return _Line12_ColA_DebtsBy; } }

    /// <summary>
    /// Uses ID 19337. The descriptor is created with the literal name
    /// "Line13_ColA_ExpendituresSubjectToLimits", so a rename has to change that string along with
    /// the property.
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line13_ColA_ExpendituresSubjectToLimits;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line13_ColA_ExpendituresSubjectToLimits { get { if (_Line13_ColA_ExpendituresSubjectToLimits == null) _Line13_ColA_ExpendituresSubjectToLimits = CreateDescDecimal(_ID_Line13_ColA_ExpendituresSubjectToLimits, _CL_Line13_ColA_ExpendituresSubjectToLimits, "Line13_ColA_ExpendituresSubjectToLimits"); return _Line13_ColA_ExpendituresSubjectToLimits; } }

    /// <summary>
    /// Uses ID 19338 and column "CL019338".
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line14_ColA_NetContributions;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line14_ColA_NetContributions { get { if (_Line14_ColA_NetContributions == null) _Line14_ColA_NetContributions = CreateDescDecimal(_ID_Line14_ColA_NetContributions, _CL_Line14_ColA_NetContributions, "Line14_ColA_NetContributions"); return _Line14_ColA_NetContributions; } }

    /// <summary>
    /// Uses ID 19339 and column "CL019339".
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line15_ColA_NetOperatingExpenditures;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line15_ColA_NetOperatingExpenditures { get { if (_Line15_ColA_NetOperatingExpenditures == null) _Line15_ColA_NetOperatingExpenditures = CreateDescDecimal(_ID_Line15_ColA_NetOperatingExpenditures, _CL_Line15_ColA_NetOperatingExpenditures, "Line15_ColA_NetOperatingExpenditures"); return _Line15_ColA_NetOperatingExpenditures; } }

    /// <summary>
    /// Uses ID 19340. Line17aiii, declared further down, follows at 19341 in the main block, so the
    /// two columns on either side of the Line17ai/aii pair are consecutive.
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line16_ColA_FederalFunds;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line16_ColA_FederalFunds { get { if (_Line16_ColA_FederalFunds == null) _Line16_ColA_FederalFunds = CreateDescDecimal(_ID_Line16_ColA_FederalFunds, _CL_Line16_ColA_FederalFunds, "Line16_ColA_FederalFunds"); return _Line16_ColA_FederalFunds; } }

    /// <summary>
    /// Line17ai and Line17aii declare their constants next to the property rather than in the block
    /// further down. Their IDs are 54116 and 54117 instead of values in the 19xxx range. The column
    /// name still follows the same rule: 54116, padded to six digits, becomes "CL054116".
    /// </summary>
    public const int _ID_Line17ai_ColA_ItemizedIndividualContributions = 54116;
    public const string _CL_Line17ai_ColA_ItemizedIndividualContributions = "CL054116";
    /// <summary>
    /// This getter passes a trailing 2 to CreateDescDecimal, and so does Line17aii; no other
    /// decimal column here does. When adding a column next to these, pick the overload deliberately
    /// instead of copying a neighbour.
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line17ai_ColA_ItemizedIndividualContributions;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line17ai_ColA_ItemizedIndividualContributions { get { if (_Line17ai_ColA_ItemizedIndividualContributions == null) _Line17ai_ColA_ItemizedIndividualContributions = CreateDescDecimal(_ID_Line17ai_ColA_ItemizedIndividualContributions, _CL_Line17ai_ColA_ItemizedIndividualContributions, "Line17ai_ColA_ItemizedIndividualContributions", 2); return _Line17ai_ColA_ItemizedIndividualContributions; } }

    /// <summary>
    /// 54117 is one past Line17ai's ID. Together with 54113 to 54115, used by the treasurer middle
    /// name, prefix and suffix, this class uses 54113 to 54117 in that range.
    /// </summary>
    public const int _ID_Line17aii_ColA_UnitemizedIndividualContributions = 54117;
    public const string _CL_Line17aii_ColA_UnitemizedIndividualContributions = "CL054117";
    /// <summary>
    /// Like Line17ai, this is created with the extra argument 2, so the two columns share an
    /// overload that the 19xxx decimals do not use.
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line17aii_ColA_UnitemizedIndividualContributions;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line17aii_ColA_UnitemizedIndividualContributions { get { if (_Line17aii_ColA_UnitemizedIndividualContributions == null) _Line17aii_ColA_UnitemizedIndividualContributions = CreateDescDecimal(_ID_Line17aii_ColA_UnitemizedIndividualContributions, _CL_Line17aii_ColA_UnitemizedIndividualContributions, "Line17aii_ColA_UnitemizedIndividualContributions", 2); return _Line17aii_ColA_UnitemizedIndividualContributions; } }

    /// <summary>
    /// Line17aiii keeps its ID (19341) in the main block, right after Line16. The three Line17a
    /// columns therefore do not share a number range: 54116, 54117 and 19341.
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line17aiii_ColA_IndividualContributions;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line17aiii_ColA_IndividualContributions { get { if (_Line17aiii_ColA_IndividualContributions == null) _Line17aiii_ColA_IndividualContributions = CreateDescDecimal(_ID_Line17aiii_ColA_IndividualContributions, _CL_Line17aiii_ColA_IndividualContributions, "Line17aiii_ColA_IndividualContributions"); return _Line17aiii_ColA_IndividualContributions; } }

    /// <summary>
    /// Uses ID 19342 and column "CL019342".
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line17b_ColA_PoliticalPartyContributions;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line17b_ColA_PoliticalPartyContributions { get { if (_Line17b_ColA_PoliticalPartyContributions == null) _Line17b_ColA_PoliticalPartyContributions = CreateDescDecimal(_ID_Line17b_ColA_PoliticalPartyContributions, _CL_Line17b_ColA_PoliticalPartyContributions, "Line17b_ColA_PoliticalPartyContributions"); return _Line17b_ColA_PoliticalPartyContributions; } }

    /// <summary>
    /// Uses ID 19343 and column "CL019343".
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line17c_ColA_PoliticalCommitteeContributions;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line17c_ColA_PoliticalCommitteeContributions { get { if (_Line17c_ColA_PoliticalCommitteeContributions == null) _Line17c_ColA_PoliticalCommitteeContributions = CreateDescDecimal(_ID_Line17c_ColA_PoliticalCommitteeContributions, _CL_Line17c_ColA_PoliticalCommitteeContributions, "Line17c_ColA_PoliticalCommitteeContributions"); return _Line17c_ColA_PoliticalCommitteeContributions; } }

    /// <summary>
    /// Uses ID 19344 and column "CL019344".
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line17d_ColA_CandidateContributions;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line17d_ColA_CandidateContributions { get { if (_Line17d_ColA_CandidateContributions == null) _Line17d_ColA_CandidateContributions = CreateDescDecimal(_ID_Line17d_ColA_CandidateContributions, _CL_Line17d_ColA_CandidateContributions, "Line17d_ColA_CandidateContributions"); return _Line17d_ColA_CandidateContributions; } }

    /// <summary>
    /// Uses ID 19345, ending the Line17 run that begins at 19341. It is stored as its own column,
    /// independent of the Line17 columns above it.
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line17e_ColA_TotalContributions;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line17e_ColA_TotalContributions { get { if (_Line17e_ColA_TotalContributions == null) _Line17e_ColA_TotalContributions = CreateDescDecimal(_ID_Line17e_ColA_TotalContributions, _CL_Line17e_ColA_TotalContributions, "Line17e_ColA_TotalContributions"); return _Line17e_ColA_TotalContributions; } }

    /// <summary>
    /// Uses ID 19346 and column "CL019346".
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line18_ColA_TransfersIn;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line18_ColA_TransfersIn { get { if (_Line18_ColA_TransfersIn == null) _Line18_ColA_TransfersIn = CreateDescDecimal(_ID_Line18_ColA_TransfersIn, _CL_Line18_ColA_TransfersIn, "Line18_ColA_TransfersIn"); return _Line18_ColA_TransfersIn; } }

    /// <summary>
    /// Uses ID 19347. Its loan counterpart Line27a, declared below, is unrelated in code; each has
    /// its own ID and descriptor.
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line19a_ColA_LoansMadeOrGuaranteedByCandidate;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line19a_ColA_LoansMadeOrGuaranteedByCandidate { get { if (_Line19a_ColA_LoansMadeOrGuaranteedByCandidate == null) _Line19a_ColA_LoansMadeOrGuaranteedByCandidate = CreateDescDecimal(_ID_Line19a_ColA_LoansMadeOrGuaranteedByCandidate, _CL_Line19a_ColA_LoansMadeOrGuaranteedByCandidate, "Line19a_ColA_LoansMadeOrGuaranteedByCandidate"); return _Line19a_ColA_LoansMadeOrGuaranteedByCandidate; } }

    /// <summary>
    /// Uses ID 19348 and column "CL019348".
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line19b_ColA_OtherLoans;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line19b_ColA_OtherLoans { get { if (_Line19b_ColA_OtherLoans == null) _Line19b_ColA_OtherLoans = CreateDescDecimal(_ID_Line19b_ColA_OtherLoans, _CL_Line19b_ColA_OtherLoans, "Line19b_ColA_OtherLoans"); return _Line19b_ColA_OtherLoans; } }

    /// <summary>
    /// Uses ID 19349, directly after Line19a (19347) and Line19b (19348).
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line19c_ColA_TotalLoans;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line19c_ColA_TotalLoans { get { if (_Line19c_ColA_TotalLoans == null) _Line19c_ColA_TotalLoans = CreateDescDecimal(_ID_Line19c_ColA_TotalLoans, _CL_Line19c_ColA_TotalLoans, "Line19c_ColA_TotalLoans"); return _Line19c_ColA_TotalLoans; } }

    /// <summary>
    /// The Line20a to Line20d columns take consecutive IDs from 19350 to 19353, in declaration
    /// order.
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line20a_ColA_OperatingExpenditureOffsets;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line20a_ColA_OperatingExpenditureOffsets { get { if (_Line20a_ColA_OperatingExpenditureOffsets == null) _Line20a_ColA_OperatingExpenditureOffsets = CreateDescDecimal(_ID_Line20a_ColA_OperatingExpenditureOffsets, _CL_Line20a_ColA_OperatingExpenditureOffsets, "Line20a_ColA_OperatingExpenditureOffsets"); return _Line20a_ColA_OperatingExpenditureOffsets; } }

    /// <summary>
    /// Uses ID 19351 and column "CL019351".
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line20b_ColA_FundraisingOffsets;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line20b_ColA_FundraisingOffsets { get { if (_Line20b_ColA_FundraisingOffsets == null) _Line20b_ColA_FundraisingOffsets = CreateDescDecimal(_ID_Line20b_ColA_FundraisingOffsets, _CL_Line20b_ColA_FundraisingOffsets, "Line20b_ColA_FundraisingOffsets"); return _Line20b_ColA_FundraisingOffsets; } }

    /// <summary>
    /// Uses ID 19352 and column "CL019352".
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line20c_ColA_LegalAndAccountingOffsets;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line20c_ColA_LegalAndAccountingOffsets { get { if (_Line20c_ColA_LegalAndAccountingOffsets == null) _Line20c_ColA_LegalAndAccountingOffsets = CreateDescDecimal(_ID_Line20c_ColA_LegalAndAccountingOffsets, _CL_Line20c_ColA_LegalAndAccountingOffsets, "Line20c_ColA_LegalAndAccountingOffsets"); return _Line20c_ColA_LegalAndAccountingOffsets; } }

    /// <summary>
    /// Uses ID 19353, the last of the four Line20 columns.
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line20d_ColA_TotalExpenditureOffsets;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line20d_ColA_TotalExpenditureOffsets { get { if (_Line20d_ColA_TotalExpenditureOffsets == null) _Line20d_ColA_TotalExpenditureOffsets = CreateDescDecimal(_ID_Line20d_ColA_TotalExpenditureOffsets, _CL_Line20d_ColA_TotalExpenditureOffsets, "Line20d_ColA_TotalExpenditureOffsets"); return _Line20d_ColA_TotalExpenditureOffsets; } }

    /// <summary>
    /// Uses ID 19354 and column "CL019354".
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line21_ColA_OtherReceipts;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line21_ColA_OtherReceipts { get { if (_Line21_ColA_OtherReceipts == null) _Line21_ColA_OtherReceipts = CreateDescDecimal(_ID_Line21_ColA_OtherReceipts, _CL_Line21_ColA_OtherReceipts, "Line21_ColA_OtherReceipts"); return _Line21_ColA_OtherReceipts; } }

    /// <summary>
    /// Uses ID 19355. Line07_ColA_TotalReceipts (19331) is a different column with its own
    /// descriptor, even though the two names end the same way.
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line22_ColA_TotalReceipts;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line22_ColA_TotalReceipts { get { if (_Line22_ColA_TotalReceipts == null) _Line22_ColA_TotalReceipts = CreateDescDecimal(_ID_Line22_ColA_TotalReceipts, _CL_Line22_ColA_TotalReceipts, "Line22_ColA_TotalReceipts"); return _Line22_ColA_TotalReceipts; } }

    /// <summary>
    /// Uses ID 19356 and column "CL019356".
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line23_ColA_OperatingExpenditures;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line23_ColA_OperatingExpenditures { get { if (_Line23_ColA_OperatingExpenditures == null) _Line23_ColA_OperatingExpenditures = CreateDescDecimal(_ID_Line23_ColA_OperatingExpenditures, _CL_Line23_ColA_OperatingExpenditures, "Line23_ColA_OperatingExpenditures"); return _Line23_ColA_OperatingExpenditures; } }

    /// <summary>
    /// Uses ID 19357 and column "CL019357".
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line24_ColA_TransfersOut;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line24_ColA_TransfersOut { get { if (_Line24_ColA_TransfersOut == null) _Line24_ColA_TransfersOut = CreateDescDecimal(_ID_Line24_ColA_TransfersOut, _CL_Line24_ColA_TransfersOut, "Line24_ColA_TransfersOut"); return _Line24_ColA_TransfersOut; } }

    /// <summary>
    /// Uses ID 19358 and column "CL019358".
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line25_ColA_FundraisingExpenditures;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line25_ColA_FundraisingExpenditures { get { if (_Line25_ColA_FundraisingExpenditures == null) _Line25_ColA_FundraisingExpenditures = CreateDescDecimal(_ID_Line25_ColA_FundraisingExpenditures, _CL_Line25_ColA_FundraisingExpenditures, "Line25_ColA_FundraisingExpenditures"); return _Line25_ColA_FundraisingExpenditures; } }

    /// <summary>
    /// Uses ID 19359 and column "CL019359".
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line26_ColA_ExemptLegalAndAccountingExpenditures;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line26_ColA_ExemptLegalAndAccountingExpenditures { get { if (_Line26_ColA_ExemptLegalAndAccountingExpenditures == null) _Line26_ColA_ExemptLegalAndAccountingExpenditures = CreateDescDecimal(_ID_Line26_ColA_ExemptLegalAndAccountingExpenditures, _CL_Line26_ColA_ExemptLegalAndAccountingExpenditures, "Line26_ColA_ExemptLegalAndAccountingExpenditures"); return _Line26_ColA_ExemptLegalAndAccountingExpenditures; } }

    /// <summary>
    /// Uses ID 19360. The literal name
    /// "Line27a_ColA_LoanPaymentsForLoansMadeOrGuarantedByCandidate" repeats the property name
    /// character for character, and any rename has to keep the two matching.
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line27a_ColA_LoanPaymentsForLoansMadeOrGuarantedByCandidate;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line27a_ColA_LoanPaymentsForLoansMadeOrGuarantedByCandidate { get { if (_Line27a_ColA_LoanPaymentsForLoansMadeOrGuarantedByCandidate == null) _Line27a_ColA_LoanPaymentsForLoansMadeOrGuarantedByCandidate = CreateDescDecimal(_ID_Line27a_ColA_LoanPaymentsForLoansMadeOrGuarantedByCandidate, _CL_Line27a_ColA_LoanPaymentsForLoansMadeOrGuarantedByCandidate, "Line27a_ColA_LoanPaymentsForLoansMadeOrGuarantedByCandidate"); return _Line27a_ColA_LoanPaymentsForLoansMadeOrGuarantedByCandidate; } }

    /// <summary>
    /// Uses ID 19361 and column "CL019361".
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line27b_ColA_LoanPaymentsForOtherLoans;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line27b_ColA_LoanPaymentsForOtherLoans { get { if (_Line27b_ColA_LoanPaymentsForOtherLoans == null) _Line27b_ColA_LoanPaymentsForOtherLoans = CreateDescDecimal(_ID_Line27b_ColA_LoanPaymentsForOtherLoans, _CL_Line27b_ColA_LoanPaymentsForOtherLoans, "Line27b_ColA_LoanPaymentsForOtherLoans"); return _Line27b_ColA_LoanPaymentsForOtherLoans; } }

    /// <summary>
    /// Uses ID 19362, following Line27a (19360) and Line27b (19361).
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line27c_ColA_TotalLoanPayments;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line27c_ColA_TotalLoanPayments { get { if (_Line27c_ColA_TotalLoanPayments == null) _Line27c_ColA_TotalLoanPayments = CreateDescDecimal(_ID_Line27c_ColA_TotalLoanPayments, _CL_Line27c_ColA_TotalLoanPayments, "Line27c_ColA_TotalLoanPayments"); return _Line27c_ColA_TotalLoanPayments; } }

    /// <summary>
    /// The Line28a to Line28d columns take IDs 19363 to 19366, in order.
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line28a_ColA_RefundsToIndividuals;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line28a_ColA_RefundsToIndividuals { get { if (_Line28a_ColA_RefundsToIndividuals == null) _Line28a_ColA_RefundsToIndividuals = CreateDescDecimal(_ID_Line28a_ColA_RefundsToIndividuals, _CL_Line28a_ColA_RefundsToIndividuals, "Line28a_ColA_RefundsToIndividuals"); return _Line28a_ColA_RefundsToIndividuals; } }

    /// <summary>
    /// Uses ID 19364 and column "CL019364".
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line28b_ColA_RefundsToPoliticalParties;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line28b_ColA_RefundsToPoliticalParties { get { if (_Line28b_ColA_RefundsToPoliticalParties == null) _Line28b_ColA_RefundsToPoliticalParties = CreateDescDecimal(_ID_Line28b_ColA_RefundsToPoliticalParties, _CL_Line28b_ColA_RefundsToPoliticalParties, "Line28b_ColA_RefundsToPoliticalParties"); return _Line28b_ColA_RefundsToPoliticalParties; } }

    /// <summary>
    /// Uses ID 19365 and column "CL019365".
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line28c_ColA_RefundsToPoliticalCommittees;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line28c_ColA_RefundsToPoliticalCommittees { get { if (_Line28c_ColA_RefundsToPoliticalCommittees == null) _Line28c_ColA_RefundsToPoliticalCommittees = CreateDescDecimal(_ID_Line28c_ColA_RefundsToPoliticalCommittees, _CL_Line28c_ColA_RefundsToPoliticalCommittees, "Line28c_ColA_RefundsToPoliticalCommittees"); return _Line28c_ColA_RefundsToPoliticalCommittees; } }

    /// <summary>
    /// Uses ID 19366, the last of the Line28 group.
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line28d_ColA_TotalRefunds;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line28d_ColA_TotalRefunds { get { if (_Line28d_ColA_TotalRefunds == null) _Line28d_ColA_TotalRefunds = CreateDescDecimal(_ID_Line28d_ColA_TotalRefunds, _CL_Line28d_ColA_TotalRefunds, "Line28d_ColA_TotalRefunds"); return _Line28d_ColA_TotalRefunds; } }

    /// <summary>
    /// Uses ID 19367 and column "CL019367".
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line29_ColA_OtherExpenditures;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line29_ColA_OtherExpenditures { get { if (_Line29_ColA_OtherExpenditures == null) _Line29_ColA_OtherExpenditures = CreateDescDecimal(_ID_Line29_ColA_OtherExpenditures, _CL_Line29_ColA_OtherExpenditures, "Line29_ColA_OtherExpenditures"); return _Line29_ColA_OtherExpenditures; } }

    /// <summary>
    /// Uses ID 19368 and column "CL019368".
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line30_ColA_TotalExpenditures;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line30_ColA_TotalExpenditures { get { if (_Line30_ColA_TotalExpenditures == null) _Line30_ColA_TotalExpenditures = CreateDescDecimal(_ID_Line30_ColA_TotalExpenditures, _CL_Line30_ColA_TotalExpenditures, "Line30_ColA_TotalExpenditures"); return _Line30_ColA_TotalExpenditures; } }

    /// <summary>
    /// Uses ID 19369, the last LineNN column. The numbering then continues without a gap into
    /// PeriodExpenditures_Alabama at 19370.
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _Line31_ColA_ItemsOnHandToBeLiquidated;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal Line31_ColA_ItemsOnHandToBeLiquidated { get { if (_Line31_ColA_ItemsOnHandToBeLiquidated == null) _Line31_ColA_ItemsOnHandToBeLiquidated = CreateDescDecimal(_ID_Line31_ColA_ItemsOnHandToBeLiquidated, _CL_Line31_ColA_ItemsOnHandToBeLiquidated, "Line31_ColA_ItemsOnHandToBeLiquidated"); return _Line31_ColA_ItemsOnHandToBeLiquidated; } }

    /// <summary>
    /// Uses ID 19370. The two named PeriodExpenditures columns come right before the numbered
    /// FM3P_060 onward, which continue the same sequence from 19372.
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _PeriodExpenditures_Alabama;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal PeriodExpenditures_Alabama { get { if (_PeriodExpenditures_Alabama == null) _PeriodExpenditures_Alabama = CreateDescDecimal(_ID_PeriodExpenditures_Alabama, _CL_PeriodExpenditures_Alabama, "PeriodExpenditures_Alabama"); return _PeriodExpenditures_Alabama; } }

    /// <summary>
    /// Uses ID 19371 and column "CL019371".
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _PeriodExpenditures_Alaska;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal PeriodExpenditures_Alaska { get { if (_PeriodExpenditures_Alaska == null) _PeriodExpenditures_Alaska = CreateDescDecimal(_ID_PeriodExpenditures_Alaska, _CL_PeriodExpenditures_Alaska, "PeriodExpenditures_Alaska"); return _PeriodExpenditures_Alaska; } }

    /// <summary>
    /// This is the first of the numbered decimal columns FM3P_060 to FM3P_196. Their IDs mostly
    /// follow the suffix, but FM3P_070, 090, 170 and 190 take IDs from 19508 to 19511 instead. Look
    /// each ID up in the constant block rather than computing it from the suffix. For suffixes 060
    /// to 069 the ID is 19372 + (suffix − 60), so FM3P_065 gets 19377.
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _FM3P_060;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_060 { get { if (_FM3P_060 == null) _FM3P_060 = CreateDescDecimal(_ID_FM3P_060, _CL_FM3P_060, "FM3P_060"); return _FM3P_060; } }

    /// <summary>
    /// Uses ID 19373 and column "CL019373".
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _FM3P_061;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_061 { get { if (_FM3P_061 == null) _FM3P_061 = CreateDescDecimal(_ID_FM3P_061, _CL_FM3P_061, "FM3P_061"); return _FM3P_061; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_062;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_062 { get { if (_FM3P_062 == null) _FM3P_062 = CreateDescDecimal(_ID_FM3P_062, _CL_FM3P_062, "FM3P_062"); return _FM3P_062; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_063;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_063 { get { if (_FM3P_063 == null) _FM3P_063 = CreateDescDecimal(_ID_FM3P_063, _CL_FM3P_063, "FM3P_063"); return _FM3P_063; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_064;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_064 { get { if (_FM3P_064 == null) _FM3P_064 = CreateDescDecimal(_ID_FM3P_064, _CL_FM3P_064, "FM3P_064"); return _FM3P_064; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_065;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_065 { get { if (_FM3P_065 == null) _FM3P_065 = CreateDescDecimal(_ID_FM3P_065, _CL_FM3P_065, "FM3P_065"); return _FM3P_065; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_066;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_066 { get { if (_FM3P_066 == null) _FM3P_066 = CreateDescDecimal(_ID_FM3P_066, _CL_FM3P_066, "FM3P_066"); return _FM3P_066; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_067;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_067 { get { if (_FM3P_067 == null) _FM3P_067 = CreateDescDecimal(_ID_FM3P_067, _CL_FM3P_067, "FM3P_067"); return _FM3P_067; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_068;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_068 { get { if (_FM3P_068 == null) _FM3P_068 = CreateDescDecimal(_ID_FM3P_068, _CL_FM3P_068, "FM3P_068"); return _FM3P_068; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_069;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_069 { get { if (_FM3P_069 == null) _FM3P_069 = CreateDescDecimal(_ID_FM3P_069, _CL_FM3P_069, "FM3P_069"); return _FM3P_069; } }

    /// <summary>
    /// Uses ID 19509 and column "CL019509", not the 19382 its neighbours would suggest. FM3P_071
    /// takes 19382 instead, and everything after it shifts down by one.
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _FM3P_070;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_070 { get { if (_FM3P_070 == null) _FM3P_070 = CreateDescDecimal(_ID_FM3P_070, _CL_FM3P_070, "FM3P_070"); return _FM3P_070; } }

    /// <summary>
    /// From FM3P_071 to FM3P_089 the ID is 19382 + (suffix − 71). For example, FM3P_080 gives
    /// 19391, and its column is "CL019391".
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _FM3P_071;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_071 { get { if (_FM3P_071 == null) _FM3P_071 = CreateDescDecimal(_ID_FM3P_071, _CL_FM3P_071, "FM3P_071"); return _FM3P_071; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_072;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_072 { get { if (_FM3P_072 == null) _FM3P_072 = CreateDescDecimal(_ID_FM3P_072, _CL_FM3P_072, "FM3P_072"); return _FM3P_072; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_073;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_073 { get { if (_FM3P_073 == null) _FM3P_073 = CreateDescDecimal(_ID_FM3P_073, _CL_FM3P_073, "FM3P_073"); return _FM3P_073; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_074;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_074 { get { if (_FM3P_074 == null) _FM3P_074 = CreateDescDecimal(_ID_FM3P_074, _CL_FM3P_074, "FM3P_074"); return _FM3P_074; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_075;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_075 { get { if (_FM3P_075 == null) _FM3P_075 = CreateDescDecimal(_ID_FM3P_075, _CL_FM3P_075, "FM3P_075"); return _FM3P_075; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_076;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_076 { get { if (_FM3P_076 == null) _FM3P_076 = CreateDescDecimal(_ID_FM3P_076, _CL_FM3P_076, "FM3P_076"); return _FM3P_076; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_077;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_077 { get { if (_FM3P_077 == null) _FM3P_077 = CreateDescDecimal(_ID_FM3P_077, _CL_FM3P_077, "FM3P_077"); return _FM3P_077; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_078;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_078 { get { if (_FM3P_078 == null) _FM3P_078 = CreateDescDecimal(_ID_FM3P_078, _CL_FM3P_078, "FM3P_078"); return _FM3P_078; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_079;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_079 { get { if (_FM3P_079 == null) _FM3P_079 = CreateDescDecimal(_ID_FM3P_079, _CL_FM3P_079, "FM3P_079"); return _FM3P_079; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_080;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_080 { get { if (_FM3P_080 == null) _FM3P_080 = CreateDescDecimal(_ID_FM3P_080, _CL_FM3P_080, "FM3P_080"); return _FM3P_080; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_081;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_081 { get { if (_FM3P_081 == null) _FM3P_081 = CreateDescDecimal(_ID_FM3P_081, _CL_FM3P_081, "FM3P_081"); return _FM3P_081; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_082;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_082 { get { if (_FM3P_082 == null) _FM3P_082 = CreateDescDecimal(_ID_FM3P_082, _CL_FM3P_082, "FM3P_082"); return _FM3P_082; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_083;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_083 { get { if (_FM3P_083 == null) _FM3P_083 = CreateDescDecimal(_ID_FM3P_083, _CL_FM3P_083, "FM3P_083"); return _FM3P_083; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_084;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_084 { get { if (_FM3P_084 == null) _FM3P_084 = CreateDescDecimal(_ID_FM3P_084, _CL_FM3P_084, "FM3P_084"); return _FM3P_084; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_085;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_085 { get { if (_FM3P_085 == null) _FM3P_085 = CreateDescDecimal(_ID_FM3P_085, _CL_FM3P_085, "FM3P_085"); return _FM3P_085; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_086;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_086 { get { if (_FM3P_086 == null) _FM3P_086 = CreateDescDecimal(_ID_FM3P_086, _CL_FM3P_086, "FM3P_086"); return _FM3P_086; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_087;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_087 { get { if (_FM3P_087 == null) _FM3P_087 = CreateDescDecimal(_ID_FM3P_087, _CL_FM3P_087, "FM3P_087"); return _FM3P_087; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_088;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_088 { get { if (_FM3P_088 == null) _FM3P_088 = CreateDescDecimal(_ID_FM3P_088, _CL_FM3P_088, "FM3P_088"); return _FM3P_088; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_089;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_089 { get { if (_FM3P_089 == null) _FM3P_089 = CreateDescDecimal(_ID_FM3P_089, _CL_FM3P_089, "FM3P_089"); return _FM3P_089; } }

    /// <summary>
    /// Uses ID 19511. Its neighbours are FM3P_089 at 19400 and FM3P_091 at 19401, so no ID is
    /// skipped around it.
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _FM3P_090;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_090 { get { if (_FM3P_090 == null) _FM3P_090 = CreateDescDecimal(_ID_FM3P_090, _CL_FM3P_090, "FM3P_090"); return _FM3P_090; } }

    /// <summary>
    /// From FM3P_091 to FM3P_169 the ID is 19401 + (suffix − 91). For example, FM3P_120 gives 19430
    /// and column "CL019430", and FM3P_169 gives 19479.
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _FM3P_091;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_091 { get { if (_FM3P_091 == null) _FM3P_091 = CreateDescDecimal(_ID_FM3P_091, _CL_FM3P_091, "FM3P_091"); return _FM3P_091; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_092;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_092 { get { if (_FM3P_092 == null) _FM3P_092 = CreateDescDecimal(_ID_FM3P_092, _CL_FM3P_092, "FM3P_092"); return _FM3P_092; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_093;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_093 { get { if (_FM3P_093 == null) _FM3P_093 = CreateDescDecimal(_ID_FM3P_093, _CL_FM3P_093, "FM3P_093"); return _FM3P_093; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_094;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_094 { get { if (_FM3P_094 == null) _FM3P_094 = CreateDescDecimal(_ID_FM3P_094, _CL_FM3P_094, "FM3P_094"); return _FM3P_094; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_095;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_095 { get { if (_FM3P_095 == null) _FM3P_095 = CreateDescDecimal(_ID_FM3P_095, _CL_FM3P_095, "FM3P_095"); return _FM3P_095; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_096;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_096 { get { if (_FM3P_096 == null) _FM3P_096 = CreateDescDecimal(_ID_FM3P_096, _CL_FM3P_096, "FM3P_096"); return _FM3P_096; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_097;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_097 { get { if (_FM3P_097 == null) _FM3P_097 = CreateDescDecimal(_ID_FM3P_097, _CL_FM3P_097, "FM3P_097"); return _FM3P_097; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_098;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_098 { get { if (_FM3P_098 == null) _FM3P_098 = CreateDescDecimal(_ID_FM3P_098, _CL_FM3P_098, "FM3P_098"); return _FM3P_098; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_099;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_099 { get { if (_FM3P_099 == null) _FM3P_099 = CreateDescDecimal(_ID_FM3P_099, _CL_FM3P_099, "FM3P_099"); return _FM3P_099; } }

    /// <summary>
    /// Uses ID 19410. This is the first three-digit suffix above 099, and the formula for suffixes
    /// 091 to 169 still applies: 19401 + (100 − 91).
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _FM3P_100;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_100 { get { if (_FM3P_100 == null) _FM3P_100 = CreateDescDecimal(_ID_FM3P_100, _CL_FM3P_100, "FM3P_100"); return _FM3P_100; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_101;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_101 { get { if (_FM3P_101 == null) _FM3P_101 = CreateDescDecimal(_ID_FM3P_101, _CL_FM3P_101, "FM3P_101"); return _FM3P_101; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_102;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_102 { get { if (_FM3P_102 == null) _FM3P_102 = CreateDescDecimal(_ID_FM3P_102, _CL_FM3P_102, "FM3P_102"); return _FM3P_102; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_103;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_103 { get { if (_FM3P_103 == null) _FM3P_103 = CreateDescDecimal(_ID_FM3P_103, _CL_FM3P_103, "FM3P_103"); return _FM3P_103; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_104;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_104 { get { if (_FM3P_104 == null) _FM3P_104 = CreateDescDecimal(_ID_FM3P_104, _CL_FM3P_104, "FM3P_104"); return _FM3P_104; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_105;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_105 { get { if (_FM3P_105 == null) _FM3P_105 = CreateDescDecimal(_ID_FM3P_105, _CL_FM3P_105, "FM3P_105"); return _FM3P_105; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_106;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_106 { get { if (_FM3P_106 == null) _FM3P_106 = CreateDescDecimal(_ID_FM3P_106, _CL_FM3P_106, "FM3P_106"); return _FM3P_106; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_107;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_107 { get { if (_FM3P_107 == null) _FM3P_107 = CreateDescDecimal(_ID_FM3P_107, _CL_FM3P_107, "FM3P_107"); return _FM3P_107; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_108;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_108 { get { if (_FM3P_108 == null) _FM3P_108 = CreateDescDecimal(_ID_FM3P_108, _CL_FM3P_108, "FM3P_108"); return _FM3P_108; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_109;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_109 { get { if (_FM3P_109 == null) _FM3P_109 = CreateDescDecimal(_ID_FM3P_109, _CL_FM3P_109, "FM3P_109"); return _FM3P_109; } }

    /// <summary>
    /// Uses ID 19420 and column "CL019420".
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _FM3P_110;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_110 { get { if (_FM3P_110 == null) _FM3P_110 = CreateDescDecimal(_ID_FM3P_110, _CL_FM3P_110, "FM3P_110"); return _FM3P_110; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_111;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_111 { get { if (_FM3P_111 == null) _FM3P_111 = CreateDescDecimal(_ID_FM3P_111, _CL_FM3P_111, "FM3P_111"); return _FM3P_111; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_112;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_112 { get { if (_FM3P_112 == null) _FM3P_112 = CreateDescDecimal(_ID_FM3P_112, _CL_FM3P_112, "FM3P_112"); return _FM3P_112; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_113;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_113 { get { if (_FM3P_113 == null) _FM3P_113 = CreateDescDecimal(_ID_FM3P_113, _CL_FM3P_113, "FM3P_113"); return _FM3P_113; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_114;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_114 { get { if (_FM3P_114 == null) _FM3P_114 = CreateDescDecimal(_ID_FM3P_114, _CL_FM3P_114, "FM3P_114"); return _FM3P_114; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_115;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_115 { get { if (_FM3P_115 == null) _FM3P_115 = CreateDescDecimal(_ID_FM3P_115, _CL_FM3P_115, "FM3P_115"); return _FM3P_115; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_116;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_116 { get { if (_FM3P_116 == null) _FM3P_116 = CreateDescDecimal(_ID_FM3P_116, _CL_FM3P_116, "FM3P_116"); return _FM3P_116; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_117;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_117 { get { if (_FM3P_117 == null) _FM3P_117 = CreateDescDecimal(_ID_FM3P_117, _CL_FM3P_117, "FM3P_117"); return _FM3P_117; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_118;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_118 { get { if (_FM3P_118 == null) _FM3P_118 = CreateDescDecimal(_ID_FM3P_118, _CL_FM3P_118, "FM3P_118"); return _FM3P_118; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_119;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_119 { get { if (_FM3P_119 == null) _FM3P_119 = CreateDescDecimal(_ID_FM3P_119, _CL_FM3P_119, "FM3P_119"); return _FM3P_119; } }

    /// <summary>
    /// Uses ID 19430 and column "CL019430", the worked example for the 091 to 169 range.
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _FM3P_120;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_120 { get { if (_FM3P_120 == null) _FM3P_120 = CreateDescDecimal(_ID_FM3P_120, _CL_FM3P_120, "FM3P_120"); return _FM3P_120; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_121;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_121 { get { if (_FM3P_121 == null) _FM3P_121 = CreateDescDecimal(_ID_FM3P_121, _CL_FM3P_121, "FM3P_121"); return _FM3P_121; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_122;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_122 { get { if (_FM3P_122 == null) _FM3P_122 = CreateDescDecimal(_ID_FM3P_122, _CL_FM3P_122, "FM3P_122"); return _FM3P_122; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_123;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_123 { get { if (_FM3P_123 == null) _FM3P_123 = CreateDescDecimal(_ID_FM3P_123, _CL_FM3P_123, "FM3P_123"); return _FM3P_123; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_124;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_124 { get { if (_FM3P_124 == null) _FM3P_124 = CreateDescDecimal(_ID_FM3P_124, _CL_FM3P_124, "FM3P_124"); return _FM3P_124; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_125;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_125 { get { if (_FM3P_125 == null) _FM3P_125 = CreateDescDecimal(_ID_FM3P_125, _CL_FM3P_125, "FM3P_125"); return _FM3P_125; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_126;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_126 { get { if (_FM3P_126 == null) _FM3P_126 = CreateDescDecimal(_ID_FM3P_126, _CL_FM3P_126, "FM3P_126"); return _FM3P_126; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_127;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_127 { get { if (_FM3P_127 == null) _FM3P_127 = CreateDescDecimal(_ID_FM3P_127, _CL_FM3P_127, "FM3P_127"); return _FM3P_127; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_128;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_128 { get { if (_FM3P_128 == null) _FM3P_128 = CreateDescDecimal(_ID_FM3P_128, _CL_FM3P_128, "FM3P_128"); return _FM3P_128; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_129;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_129 { get { if (_FM3P_129 == null) _FM3P_129 = CreateDescDecimal(_ID_FM3P_129, _CL_FM3P_129, "FM3P_129"); return _FM3P_129; } }

    /// <summary>
    /// Uses ID 19440 and column "CL019440".
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _FM3P_130;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_130 { get { if (_FM3P_130 == null) _FM3P_130 = CreateDescDecimal(_ID_FM3P_130, _CL_FM3P_130, "FM3P_130"); return _FM3P_130; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_131;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_131 { get { if (_FM3P_131 == null) _FM3P_131 = CreateDescDecimal(_ID_FM3P_131, _CL_FM3P_131, "FM3P_131"); return _FM3P_131; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_132;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_132 { get { if (_FM3P_132 == null) _FM3P_132 = CreateDescDecimal(_ID_FM3P_132, _CL_FM3P_132, "FM3P_132"); return _FM3P_132; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_133;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_133 { get { if (_FM3P_133 == null) _FM3P_133 = CreateDescDecimal(_ID_FM3P_133, _CL_FM3P_133, "FM3P_133"); return _FM3P_133; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_134;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_134 { get { if (_FM3P_134 == null) _FM3P_134 = CreateDescDecimal(_ID_FM3P_134, _CL_FM3P_134, "FM3P_134"); return _FM3P_134; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_135;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_135 { get { if (_FM3P_135 == null) _FM3P_135 = CreateDescDecimal(_ID_FM3P_135, _CL_FM3P_135, "FM3P_135"); return _FM3P_135; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_136;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_136 { get { if (_FM3P_136 == null) _FM3P_136 = CreateDescDecimal(_ID_FM3P_136, _CL_FM3P_136, "FM3P_136"); return _FM3P_136; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_137;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_137 { get { if (_FM3P_137 == null) _FM3P_137 = CreateDescDecimal(_ID_FM3P_137, _CL_FM3P_137, "FM3P_137"); return _FM3P_137; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_138;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_138 { get { if (_FM3P_138 == null) _FM3P_138 = CreateDescDecimal(_ID_FM3P_138, _CL_FM3P_138, "FM3P_138"); return _FM3P_138; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_139;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_139 { get { if (_FM3P_139 == null) _FM3P_139 = CreateDescDecimal(_ID_FM3P_139, _CL_FM3P_139, "FM3P_139"); return _FM3P_139; } }

    /// <summary>
    /// Uses ID 19450 and column "CL019450".
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _FM3P_140;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_140 { get { if (_FM3P_140 == null) _FM3P_140 = CreateDescDecimal(_ID_FM3P_140, _CL_FM3P_140, "FM3P_140"); return _FM3P_140; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_141;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_141 { get { if (_FM3P_141 == null) _FM3P_141 = CreateDescDecimal(_ID_FM3P_141, _CL_FM3P_141, "FM3P_141"); return _FM3P_141; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_142;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_142 { get { if (_FM3P_142 == null) _FM3P_142 = CreateDescDecimal(_ID_FM3P_142, _CL_FM3P_142, "FM3P_142"); return _FM3P_142; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_143;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_143 { get { if (_FM3P_143 == null) _FM3P_143 = CreateDescDecimal(_ID_FM3P_143, _CL_FM3P_143, "FM3P_143"); return _FM3P_143; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_144;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_144 { get { if (_FM3P_144 == null) _FM3P_144 = CreateDescDecimal(_ID_FM3P_144, _CL_FM3P_144, "FM3P_144"); return _FM3P_144; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_145;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_145 { get { if (_FM3P_145 == null) _FM3P_145 = CreateDescDecimal(_ID_FM3P_145, _CL_FM3P_145, "FM3P_145"); return _FM3P_145; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_146;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_146 { get { if (_FM3P_146 == null) _FM3P_146 = CreateDescDecimal(_ID_FM3P_146, _CL_FM3P_146, "FM3P_146"); return _FM3P_146; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_147;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_147 { get { if (_FM3P_147 == null) _FM3P_147 = CreateDescDecimal(_ID_FM3P_147, _CL_FM3P_147, "FM3P_147"); return _FM3P_147; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_148;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_148 { get { if (_FM3P_148 == null) _FM3P_148 = CreateDescDecimal(_ID_FM3P_148, _CL_FM3P_148, "FM3P_148"); return _FM3P_148; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_149;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_149 { get { if (_FM3P_149 == null) _FM3P_149 = CreateDescDecimal(_ID_FM3P_149, _CL_FM3P_149, "FM3P_149"); return _FM3P_149; } }

    /// <summary>
    /// Uses ID 19460 and column "CL019460".
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _FM3P_150;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_150 { get { if (_FM3P_150 == null) _FM3P_150 = CreateDescDecimal(_ID_FM3P_150, _CL_FM3P_150, "FM3P_150"); return _FM3P_150; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_151;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_151 { get { if (_FM3P_151 == null) _FM3P_151 = CreateDescDecimal(_ID_FM3P_151, _CL_FM3P_151, "FM3P_151"); return _FM3P_151; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_152;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_152 { get { if (_FM3P_152 == null) _FM3P_152 = CreateDescDecimal(_ID_FM3P_152, _CL_FM3P_152, "FM3P_152"); return _FM3P_152; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_153;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_153 { get { if (_FM3P_153 == null) _FM3P_153 = CreateDescDecimal(_ID_FM3P_153, _CL_FM3P_153, "FM3P_153"); return _FM3P_153; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_154;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_154 { get { if (_FM3P_154 == null) _FM3P_154 = CreateDescDecimal(_ID_FM3P_154, _CL_FM3P_154, "FM3P_154"); return _FM3P_154; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_155;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_155 { get { if (_FM3P_155 == null) _FM3P_155 = CreateDescDecimal(_ID_FM3P_155, _CL_FM3P_155, "FM3P_155"); return _FM3P_155; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_156;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_156 { get { if (_FM3P_156 == null) _FM3P_156 = CreateDescDecimal(_ID_FM3P_156, _CL_FM3P_156, "FM3P_156"); return _FM3P_156; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_157;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_157 { get { if (_FM3P_157 == null) _FM3P_157 = CreateDescDecimal(_ID_FM3P_157, _CL_FM3P_157, "FM3P_157"); return _FM3P_157; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_158;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_158 { get { if (_FM3P_158 == null) _FM3P_158 = CreateDescDecimal(_ID_FM3P_158, _CL_FM3P_158, "FM3P_158"); return _FM3P_158; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_159;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_159 { get { if (_FM3P_159 == null) _FM3P_159 = CreateDescDecimal(_ID_FM3P_159, _CL_FM3P_159, "FM3P_159"); return _FM3P_159; } }

    /// <summary>
    /// Uses ID 19470 and column "CL019470".
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _FM3P_160;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_160 { get { if (_FM3P_160 == null) _FM3P_160 = CreateDescDecimal(_ID_FM3P_160, _CL_FM3P_160, "FM3P_160"); return _FM3P_160; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_161;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_161 { get { if (_FM3P_161 == null) _FM3P_161 = CreateDescDecimal(_ID_FM3P_161, _CL_FM3P_161, "FM3P_161"); return _FM3P_161; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_162;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_162 { get { if (_FM3P_162 == null) _FM3P_162 = CreateDescDecimal(_ID_FM3P_162, _CL_FM3P_162, "FM3P_162"); return _FM3P_162; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_163;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_163 { get { if (_FM3P_163 == null) _FM3P_163 = CreateDescDecimal(_ID_FM3P_163, _CL_FM3P_163, "FM3P_163"); return _FM3P_163; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_164;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_164 { get { if (_FM3P_164 == null) _FM3P_164 = CreateDescDecimal(_ID_FM3P_164, _CL_FM3P_164, "FM3P_164"); return _FM3P_164; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_165;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_165 { get { if (_FM3P_165 == null) _FM3P_165 = CreateDescDecimal(_ID_FM3P_165, _CL_FM3P_165, "FM3P_165"); return _FM3P_165; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_166;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_166 { get { if (_FM3P_166 == null) _FM3P_166 = CreateDescDecimal(_ID_FM3P_166, _CL_FM3P_166, "FM3P_166"); return _FM3P_166; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_167;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_167 { get { if (_FM3P_167 == null) _FM3P_167 = CreateDescDecimal(_ID_FM3P_167, _CL_FM3P_167, "FM3P_167"); return _FM3P_167; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_168;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_168 { get { if (_FM3P_168 == null) _FM3P_168 = CreateDescDecimal(_ID_FM3P_168, _CL_FM3P_168, "FM3P_168"); return _FM3P_168; } }

    /// <summary>
    /// Uses ID 19479, the last column in the 091 to 169 run.
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _FM3P_169;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_169 { get { if (_FM3P_169 == null) _FM3P_169 = CreateDescDecimal(_ID_FM3P_169, _CL_FM3P_169, "FM3P_169"); return _FM3P_169; } }

    /// <summary>
    /// Uses ID 19510 and column "CL019510", which falls between FM3P_070's 19509 and FM3P_090's
    /// 19511.
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _FM3P_170;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_170 { get { if (_FM3P_170 == null) _FM3P_170 = CreateDescDecimal(_ID_FM3P_170, _CL_FM3P_170, "FM3P_170"); return _FM3P_170; } }

    /// <summary>
    /// From FM3P_171 to FM3P_189 the ID is 19480 + (suffix − 171). For example, FM3P_180 gives
    /// 19489.
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _FM3P_171;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_171 { get { if (_FM3P_171 == null) _FM3P_171 = CreateDescDecimal(_ID_FM3P_171, _CL_FM3P_171, "FM3P_171"); return _FM3P_171; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_172;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_172 { get { if (_FM3P_172 == null) _FM3P_172 = CreateDescDecimal(_ID_FM3P_172, _CL_FM3P_172, "FM3P_172"); return _FM3P_172; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_173;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_173 { get { if (_FM3P_173 == null) _FM3P_173 = CreateDescDecimal(_ID_FM3P_173, _CL_FM3P_173, "FM3P_173"); return _FM3P_173; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_174;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_174 { get { if (_FM3P_174 == null) _FM3P_174 = CreateDescDecimal(_ID_FM3P_174, _CL_FM3P_174, "FM3P_174"); return _FM3P_174; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_175;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_175 { get { if (_FM3P_175 == null) _FM3P_175 = CreateDescDecimal(_ID_FM3P_175, _CL_FM3P_175, "FM3P_175"); return _FM3P_175; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_176;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_176 { get { if (_FM3P_176 == null) _FM3P_176 = CreateDescDecimal(_ID_FM3P_176, _CL_FM3P_176, "FM3P_176"); return _FM3P_176; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_177;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_177 { get { if (_FM3P_177 == null) _FM3P_177 = CreateDescDecimal(_ID_FM3P_177, _CL_FM3P_177, "FM3P_177"); return _FM3P_177; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_178;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_178 { get { if (_FM3P_178 == null) _FM3P_178 = CreateDescDecimal(_ID_FM3P_178, _CL_FM3P_178, "FM3P_178"); return _FM3P_178; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_179;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_179 { get { if (_FM3P_179 == null) _FM3P_179 = CreateDescDecimal(_ID_FM3P_179, _CL_FM3P_179, "FM3P_179"); return _FM3P_179; } }

    /// <summary>
    /// Uses ID 19489 and column "CL019489".
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _FM3P_180;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_180 { get { if (_FM3P_180 == null) _FM3P_180 = CreateDescDecimal(_ID_FM3P_180, _CL_FM3P_180, "FM3P_180"); return _FM3P_180; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_181;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_181 { get { if (_FM3P_181 == null) _FM3P_181 = CreateDescDecimal(_ID_FM3P_181, _CL_FM3P_181, "FM3P_181"); return _FM3P_181; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_182;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_182 { get { if (_FM3P_182 == null) _FM3P_182 = CreateDescDecimal(_ID_FM3P_182, _CL_FM3P_182, "FM3P_182"); return _FM3P_182; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_183;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_183 { get { if (_FM3P_183 == null) _FM3P_183 = CreateDescDecimal(_ID_FM3P_183, _CL_FM3P_183, "FM3P_183"); return _FM3P_183; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_184;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_184 { get { if (_FM3P_184 == null) _FM3P_184 = CreateDescDecimal(_ID_FM3P_184, _CL_FM3P_184, "FM3P_184"); return _FM3P_184; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_185;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_185 { get { if (_FM3P_185 == null) _FM3P_185 = CreateDescDecimal(_ID_FM3P_185, _CL_FM3P_185, "FM3P_185"); return _FM3P_185; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_186;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_186 { get { if (_FM3P_186 == null) _FM3P_186 = CreateDescDecimal(_ID_FM3P_186, _CL_FM3P_186, "FM3P_186"); return _FM3P_186; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_187;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_187 { get { if (_FM3P_187 == null) _FM3P_187 = CreateDescDecimal(_ID_FM3P_187, _CL_FM3P_187, "FM3P_187"); return _FM3P_187; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_188;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_188 { get { if (_FM3P_188 == null) _FM3P_188 = CreateDescDecimal(_ID_FM3P_188, _CL_FM3P_188, "FM3P_188"); return _FM3P_188; } }

    /// <summary>
    /// Uses ID 19498, the last column in the 171 to 189 run.
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _FM3P_189;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_189 { get { if (_FM3P_189 == null) _FM3P_189 = CreateDescDecimal(_ID_FM3P_189, _CL_FM3P_189, "FM3P_189"); return _FM3P_189; } }

    /// <summary>
    /// Uses ID 19508, the lowest of the four late IDs. Its neighbours are FM3P_189 at 19498 and
    /// FM3P_191 at 19499.
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _FM3P_190;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_190 { get { if (_FM3P_190 == null) _FM3P_190 = CreateDescDecimal(_ID_FM3P_190, _CL_FM3P_190, "FM3P_190"); return _FM3P_190; } }

    /// <summary>
    /// From FM3P_191 to FM3P_196 the ID is 19499 + (suffix − 191), ending at 19504.
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _FM3P_191;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_191 { get { if (_FM3P_191 == null) _FM3P_191 = CreateDescDecimal(_ID_FM3P_191, _CL_FM3P_191, "FM3P_191"); return _FM3P_191; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_192;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_192 { get { if (_FM3P_192 == null) _FM3P_192 = CreateDescDecimal(_ID_FM3P_192, _CL_FM3P_192, "FM3P_192"); return _FM3P_192; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_193;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_193 { get { if (_FM3P_193 == null) _FM3P_193 = CreateDescDecimal(_ID_FM3P_193, _CL_FM3P_193, "FM3P_193"); return _FM3P_193; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_194;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_194 { get { if (_FM3P_194 == null) _FM3P_194 = CreateDescDecimal(_ID_FM3P_194, _CL_FM3P_194, "FM3P_194"); return _FM3P_194; } }

    protected ExtCore.ExtCore_DescDecimal _FM3P_195;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_195 { get { if (_FM3P_195 == null) _FM3P_195 = CreateDescDecimal(_ID_FM3P_195, _CL_FM3P_195, "FM3P_195"); return _FM3P_195; } }

    /// <summary>
    /// This is the last decimal column, with ID 19504. The next ID, 19505, belongs to
    /// TreasurerLastName, not to a numbered column.
    /// </summary>
    protected ExtCore.ExtCore_DescDecimal _FM3P_196;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescDecimal FM3P_196 { get { if (_FM3P_196 == null) _FM3P_196 = CreateDescDecimal(_ID_FM3P_196, _CL_FM3P_196, "FM3P_196"); return _FM3P_196; } }

    /// <summary>
    /// This is the first of four integer columns with numbered names. Its ID, 19326, falls between
    /// ElectionCode (19325) and ElectionState (19327), which shows that the numbered and named
    /// columns share one sequence.
    /// </summary>
    protected ExtCore.ExtCore_DescInteger _FM3P_014;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescInteger FM3P_014 { get { if (_FM3P_014 == null) _FM3P_014 = CreateDescInteger(_ID_FM3P_014, _CL_FM3P_014, "FM3P_014"); return _FM3P_014; } }

    /// <summary>
    /// Uses ID 19328. FM3P_015 has no property; its slot in the sequence, 19327, belongs to
    /// ElectionState.
    /// </summary>
    protected ExtCore.ExtCore_DescInteger _FM3P_016;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescInteger FM3P_016 { get { if (_FM3P_016 == null) _FM3P_016 = CreateDescInteger(_ID_FM3P_016, _CL_FM3P_016, "FM3P_016"); return _FM3P_016; } }

    /// <summary>
    /// Uses ID 19329, the last ID before the LineNN decimals begin at 19330.
    /// </summary>
    protected ExtCore.ExtCore_DescInteger _FM3P_017;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescInteger FM3P_017 { get { if (_FM3P_017 == null) _FM3P_017 = CreateDescInteger(_ID_FM3P_017, _CL_FM3P_017, "FM3P_017"); return _FM3P_017; } }

    /// <summary>
    /// Uses ID 19506, between TreasurerLastName (19505) and TreasurerFirstName (19507). FM3P_197
    /// has no property; the slot after FM3P_196 belongs to TreasurerLastName.
    /// </summary>
    protected ExtCore.ExtCore_DescInteger _FM3P_198;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescInteger FM3P_198 { get { if (_FM3P_198 == null) _FM3P_198 = CreateDescInteger(_ID_FM3P_198, _CL_FM3P_198, "FM3P_198"); return _FM3P_198; } }

    /// <summary>
    /// This is the only column marked IdentityKey, and the only getter that uses
    /// CreateDescInteger_Identity instead of CreateDescInteger. Its ID is 19512.
    /// </summary>
    protected ExtCore.ExtCore_DescInteger _FM3P_Identity;
    [ExtCore.IdentityKey]
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescInteger FM3P_Identity { get { if (_FM3P_Identity == null) _FM3P_Identity = CreateDescInteger_Identity(_ID_FM3P_Identity, _CL_FM3P_Identity, "FM3P_Identity"); return _FM3P_Identity; } }

    /// <summary>
    /// The getter's chained assignment stores the new descriptor in both _FM3P_RptId and the base
    /// field descintegerOwnerKey, and it does so only on the first read. Until FM3P_RptId has been
    /// read, this class has not set descintegerOwnerKey. DeleteRowsForReport and DefineConstraints
    /// both read the property, so either call sets it.
    /// </summary>
    protected ExtCore.ExtCore_DescInteger _FM3P_RptId;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescInteger FM3P_RptId { get { if (_FM3P_RptId == null) descintegerOwnerKey = _FM3P_RptId = CreateDescInteger(_ID_FM3P_RptId, _CL_FM3P_RptId, "FM3P_RptId"); return _FM3P_RptId; } }

    /// <summary>
    /// Declares FM3P_RptId as a foreign key to column "CL010770" of table "TB010713". Those names
    /// follow the same TB/CL scheme this class uses for itself. This is the same column
    /// DeleteRowsForReport filters on.
    /// </summary>
    public override void DefineConstraints()
    {
      DefineConstraint_Foreign(FM3P_RptId, "TB010713", "CL010770");
    }


    /// <summary>
    /// This is the first string column. The last argument to CreateDescString differs from column
    /// to column: 4 here, 9 for FilerCommitteeId and CommitteeZipCode, and 90 for CommitteeName.
    /// Keep each value with its own column when editing.
    /// </summary>
    protected ExtCore.ExtCore_DescString _FormType;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescString FormType { get { if (_FormType == null) _FormType = CreateDescString(_ID_FormType, _CL_FormType, "FormType", 4); return _FormType; } }

    /// <summary>
    /// Uses ID 19314, with 9 as its last argument.
    /// </summary>
    protected ExtCore.ExtCore_DescString _FilerCommitteeId;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescString FilerCommitteeId { get { if (_FilerCommitteeId == null) _FilerCommitteeId = CreateDescString(_ID_FilerCommitteeId, _CL_FilerCommitteeId, "FilerCommitteeId", 9); return _FilerCommitteeId; } }

    /// <summary>
    /// Uses ID 19315 and passes 90, the largest last argument among the string columns.
    /// </summary>
    protected ExtCore.ExtCore_DescString _CommitteeName;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescString CommitteeName { get { if (_CommitteeName == null) _CommitteeName = CreateDescString(_ID_CommitteeName, _CL_CommitteeName, "CommitteeName", 90); return _CommitteeName; } }

    /// <summary>
    /// CommitteeStreet1 and CommitteeStreet2 both pass 34. Their IDs are 19316 and 19317.
    /// </summary>
    protected ExtCore.ExtCore_DescString _CommitteeStreet1;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescString CommitteeStreet1 { get { if (_CommitteeStreet1 == null) _CommitteeStreet1 = CreateDescString(_ID_CommitteeStreet1, _CL_CommitteeStreet1, "CommitteeStreet1", 34); return _CommitteeStreet1; } }

    protected ExtCore.ExtCore_DescString _CommitteeStreet2;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescString CommitteeStreet2 { get { if (_CommitteeStreet2 == null) _CommitteeStreet2 = CreateDescString(_ID_CommitteeStreet2, _CL_CommitteeStreet2, "CommitteeStreet2", 34); return _CommitteeStreet2; } }

    /// <summary>
    /// Uses ID 19318 and passes 18.
    /// </summary>
    protected ExtCore.ExtCore_DescString _CommitteeCity;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescString CommitteeCity { get { if (_CommitteeCity == null) _CommitteeCity = CreateDescString(_ID_CommitteeCity, _CL_CommitteeCity, "CommitteeCity", 18); return _CommitteeCity; } }

    /// <summary>
    /// Passes 2, the same value ElectionState uses. Its ID is 19319.
    /// </summary>
    protected ExtCore.ExtCore_DescString _CommitteeState;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescString CommitteeState { get { if (_CommitteeState == null) _CommitteeState = CreateDescString(_ID_CommitteeState, _CL_CommitteeState, "CommitteeState", 2); return _CommitteeState; } }

    /// <summary>
    /// Uses ID 19320 and passes 9, the same value FilerCommitteeId uses.
    /// </summary>
    protected ExtCore.ExtCore_DescString _CommitteeZipCode;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescString CommitteeZipCode { get { if (_CommitteeZipCode == null) _CommitteeZipCode = CreateDescString(_ID_CommitteeZipCode, _CL_CommitteeZipCode, "CommitteeZipCode", 9); return _CommitteeZipCode; } }


    /// <summary>
    /// Uses ID 19324 and passes 3. It follows the three bool columns in the ID sequence.
    /// </summary>
    protected ExtCore.ExtCore_DescString _ReportCode;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescString ReportCode { get { if (_ReportCode == null) _ReportCode = CreateDescString(_ID_ReportCode, _CL_ReportCode, "ReportCode", 3); return _ReportCode; } }

    /// <summary>
    /// Uses ID 19325 and passes 5. FM3P_014 (19326) comes next in the sequence.
    /// </summary>
    protected ExtCore.ExtCore_DescString _ElectionCode;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescString ElectionCode { get { if (_ElectionCode == null) _ElectionCode = CreateDescString(_ID_ElectionCode, _CL_ElectionCode, "ElectionCode", 5); return _ElectionCode; } }


    /// <summary>
    /// Uses ID 19327 and passes 2.
    /// </summary>
    protected ExtCore.ExtCore_DescString _ElectionState;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescString ElectionState { get { if (_ElectionState == null) _ElectionState = CreateDescString(_ID_ElectionState, _CL_ElectionState, "ElectionState", 2); return _ElectionState; } }


    /// <summary>
    /// Uses ID 19505 and passes 30. Its ID sits inside the numbered columns' range, right after
    /// FM3P_196.
    /// </summary>
    protected ExtCore.ExtCore_DescString _TreasurerLastName;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescString TreasurerLastName { get { if (_TreasurerLastName == null) _TreasurerLastName = CreateDescString(_ID_TreasurerLastName, _CL_TreasurerLastName, "TreasurerLastName", 30); return _TreasurerLastName; } }

    /// <summary>
    /// Uses ID 19507 and passes 20. TreasurerMiddleName below also passes 20.
    /// </summary>
    protected ExtCore.ExtCore_DescString _TreasurerFirstName;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescString TreasurerFirstName { get { if (_TreasurerFirstName == null) _TreasurerFirstName = CreateDescString(_ID_TreasurerFirstName, _CL_TreasurerFirstName, "TreasurerFirstName", 20); return _TreasurerFirstName; } }

    /// <summary>
    /// The middle name, prefix and suffix declare their constants next to their properties, with
    /// IDs 54113 to 54115. The name rule gives "CL054113" for 54113.
    /// </summary>
    public const int _ID_TreasurerMiddleName = 54113;
    public const string _CL_TreasurerMiddleName = "CL054113";
    protected ExtCore.ExtCore_DescString _TreasurerMiddleName;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescString TreasurerMiddleName { get { if (_TreasurerMiddleName == null) _TreasurerMiddleName = CreateDescString(_ID_TreasurerMiddleName, _CL_TreasurerMiddleName, "TreasurerMiddleName", 20); return _TreasurerMiddleName; } }

    /// <summary>
    /// Uses ID 54114 and passes 10. TreasurerSuffix also passes 10.
    /// </summary>
    public const int _ID_TreasurerPrefix = 54114;
    public const string _CL_TreasurerPrefix = "CL054114";
    protected ExtCore.ExtCore_DescString _TreasurerPrefix;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescString TreasurerPrefix { get { if (_TreasurerPrefix == null) _TreasurerPrefix = CreateDescString(_ID_TreasurerPrefix, _CL_TreasurerPrefix, "TreasurerPrefix", 10); return _TreasurerPrefix; } }

    /// <summary>
    /// Uses ID 54115, one below Line17ai's 54116.
    /// </summary>
    public const int _ID_TreasurerSuffix = 54115;
    public const string _CL_TreasurerSuffix = "CL054115";
    protected ExtCore.ExtCore_DescString _TreasurerSuffix;
    [ExtCore.ColumnDescriptor]
    public ExtCore.ExtCore_DescString TreasurerSuffix { get { if (_TreasurerSuffix == null) _TreasurerSuffix = CreateDescString(_ID_TreasurerSuffix, _CL_TreasurerSuffix, "TreasurerSuffix", 10); return _TreasurerSuffix; } }

    /// <summary>
    /// Registers no table references. The only link to another table in this class is the foreign
    /// key declared in DefineConstraints.
    /// </summary>
    [ExtCore.AutoUpdate]
    public override void RegisterTableReferences()
    {
    }

    /// <summary>
    /// IDs start at 19313, one above the TableId 19312 set in SetTableInfo. They rise by one per
    /// constant in this block, except for the FM3P_070, 090, 170 and 190 entries and the IDs from
    /// 19505 onward.
    /// </summary>
    public const int _ID_FormType = 19313;
    public const int _ID_FilerCommitteeId = 19314;
    public const int _ID_CommitteeName = 19315;
    public const int _ID_CommitteeStreet1 = 19316;
    public const int _ID_CommitteeStreet2 = 19317;
    public const int _ID_CommitteeCity = 19318;
    public const int _ID_CommitteeState = 19319;
    public const int _ID_CommitteeZipCode = 19320;
    public const int _ID_CommitteeAddressChanged = 19321;
    public const int _ID_PrimaryActvity = 19322;
    public const int _ID_GeneralActivity = 19323;
    public const int _ID_ReportCode = 19324;
    public const int _ID_ElectionCode = 19325;
    public const int _ID_FM3P_014 = 19326;
    public const int _ID_ElectionState = 19327;
    public const int _ID_FM3P_016 = 19328;
    public const int _ID_FM3P_017 = 19329;
    public const int _ID_Line06_ColA_BeginningCashBalance = 19330;
    public const int _ID_Line07_ColA_TotalReceipts = 19331;
    public const int _ID_Line08_ColA_Subtotal = 19332;
    public const int _ID_Line09_ColA_TotalDisbursements = 19333;
    public const int _ID_Line10_ColA_EndingCashBalance = 19334;
    public const int _ID_Line11_ColA_DebtsTo = 19335;
    public const int _ID_Line12_ColA_DebtsBy = 19336;
    public const int _ID_Line13_ColA_ExpendituresSubjectToLimits = 19337;
    public const int _ID_Line14_ColA_NetContributions = 19338;
    public const int _ID_Line15_ColA_NetOperatingExpenditures = 19339;
    public const int _ID_Line16_ColA_FederalFunds = 19340;
    public const int _ID_Line17aiii_ColA_IndividualContributions = 19341;
    public const int _ID_Line17b_ColA_PoliticalPartyContributions = 19342;
    public const int _ID_Line17c_ColA_PoliticalCommitteeContributions = 19343;
    public const int _ID_Line17d_ColA_CandidateContributions = 19344;
    public const int _ID_Line17e_ColA_TotalContributions = 19345;
    public const int _ID_Line18_ColA_TransfersIn = 19346;
    public const int _ID_Line19a_ColA_LoansMadeOrGuaranteedByCandidate = 19347;
    public const int _ID_Line19b_ColA_OtherLoans = 19348;
    public const int _ID_Line19c_ColA_TotalLoans = 19349;
    public const int _ID_Line20a_ColA_OperatingExpenditureOffsets = 19350;
    public const int _ID_Line20b_ColA_FundraisingOffsets = 19351;
    public const int _ID_Line20c_ColA_LegalAndAccountingOffsets = 19352;
    public const int _ID_Line20d_ColA_TotalExpenditureOffsets = 19353;
    public const int _ID_Line21_ColA_OtherReceipts = 19354;
    public const int _ID_Line22_ColA_TotalReceipts = 19355;
    public const int _ID_Line23_ColA_OperatingExpenditures = 19356;
    public const int _ID_Line24_ColA_TransfersOut = 19357;
    public const int _ID_Line25_ColA_FundraisingExpenditures = 19358;
    public const int _ID_Line26_ColA_ExemptLegalAndAccountingExpenditures = 19359;
    public const int _ID_Line27a_ColA_LoanPaymentsForLoansMadeOrGuarantedByCandidate = 19360;
    public const int _ID_Line27b_ColA_LoanPaymentsForOtherLoans = 19361;
    public const int _ID_Line27c_ColA_TotalLoanPayments = 19362;
    public const int _ID_Line28a_ColA_RefundsToIndividuals = 19363;
    public const int _ID_Line28b_ColA_RefundsToPoliticalParties = 19364;
    public const int _ID_Line28c_ColA_RefundsToPoliticalCommittees = 19365;
    public const int _ID_Line28d_ColA_TotalRefunds = 19366;
    public const int _ID_Line29_ColA_OtherExpenditures = 19367;
    public const int _ID_Line30_ColA_TotalExpenditures = 19368;
    public const int _ID_Line31_ColA_ItemsOnHandToBeLiquidated = 19369;
    public const int _ID_PeriodExpenditures_Alabama = 19370;
    public const int _ID_PeriodExpenditures_Alaska = 19371;
    public const int _ID_FM3P_060 = 19372;
    public const int _ID_FM3P_061 = 19373;
    public const int _ID_FM3P_062 = 19374;
    public const int _ID_FM3P_063 = 19375;
    public const int _ID_FM3P_064 = 19376;
    public const int _ID_FM3P_065 = 19377;
    public const int _ID_FM3P_066 = 19378;
    public const int _ID_FM3P_067 = 19379;
    public const int _ID_FM3P_068 = 19380;
    public const int _ID_FM3P_069 = 19381;
    /// <summary>
    /// Uses 19509 rather than the next ID in sequence. FM3P_071 on the following line continues
    /// from 19382, so the run does not shift up by one.
    /// </summary>
    public const int _ID_FM3P_070 = 19509;
    public const int _ID_FM3P_071 = 19382;
    public const int _ID_FM3P_072 = 19383;
    public const int _ID_FM3P_073 = 19384;
    public const int _ID_FM3P_074 = 19385;
    public const int _ID_FM3P_075 = 19386;
    public const int _ID_FM3P_076 = 19387;
    public const int _ID_FM3P_077 = 19388;
    public const int _ID_FM3P_078 = 19389;
    public const int _ID_FM3P_079 = 19390;
    public const int _ID_FM3P_080 = 19391;
    public const int _ID_FM3P_081 = 19392;
    public const int _ID_FM3P_082 = 19393;
    public const int _ID_FM3P_083 = 19394;
    public const int _ID_FM3P_084 = 19395;
    public const int _ID_FM3P_085 = 19396;
    public const int _ID_FM3P_086 = 19397;
    public const int _ID_FM3P_087 = 19398;
    public const int _ID_FM3P_088 = 19399;
    public const int _ID_FM3P_089 = 19400;
    /// <summary>
    /// Uses 19511. The lines on either side, 19400 and 19401, stay consecutive without it.
    /// </summary>
    public const int _ID_FM3P_090 = 19511;
    public const int _ID_FM3P_091 = 19401;
    public const int _ID_FM3P_092 = 19402;
    public const int _ID_FM3P_093 = 19403;
    public const int _ID_FM3P_094 = 19404;
    public const int _ID_FM3P_095 = 19405;
    public const int _ID_FM3P_096 = 19406;
    public const int _ID_FM3P_097 = 19407;
    public const int _ID_FM3P_098 = 19408;
    public const int _ID_FM3P_099 = 19409;
    public const int _ID_FM3P_100 = 19410;
    public const int _ID_FM3P_101 = 19411;
    public const int _ID_FM3P_102 = 19412;
    public const int _ID_FM3P_103 = 19413;
    public const int _ID_FM3P_104 = 19414;
    public const int _ID_FM3P_105 = 19415;
    public const int _ID_FM3P_106 = 19416;
    public const int _ID_FM3P_107 = 19417;
    public const int _ID_FM3P_108 = 19418;
    public const int _ID_FM3P_109 = 19419;
    public const int _ID_FM3P_110 = 19420;
    public const int _ID_FM3P_111 = 19421;
    public const int _ID_FM3P_112 = 19422;
    public const int _ID_FM3P_113 = 19423;
    public const int _ID_FM3P_114 = 19424;
    public const int _ID_FM3P_115 = 19425;
    public const int _ID_FM3P_116 = 19426;
    public const int _ID_FM3P_117 = 19427;
    public const int _ID_FM3P_118 = 19428;
    public const int _ID_FM3P_119 = 19429;
    public const int _ID_FM3P_120 = 19430;
    public const int _ID_FM3P_121 = 19431;
    public const int _ID_FM3P_122 = 19432;
    public const int _ID_FM3P_123 = 19433;
    public const int _ID_FM3P_124 = 19434;
    public const int _ID_FM3P_125 = 19435;
    public const int _ID_FM3P_126 = 19436;
    public const int _ID_FM3P_127 = 19437;
    public const int _ID_FM3P_128 = 19438;
    public const int _ID_FM3P_129 = 19439;
    public const int _ID_FM3P_130 = 19440;
    public const int _ID_FM3P_131 = 19441;
    public const int _ID_FM3P_132 = 19442;
    public const int _ID_FM3P_133 = 19443;
    public const int _ID_FM3P_134 = 19444;
    public const int _ID_FM3P_135 = 19445;
    public const int _ID_FM3P_136 = 19446;
    public const int _ID_FM3P_137 = 19447;
    public const int _ID_FM3P_138 = 19448;
    public const int _ID_FM3P_139 = 19449;
    public const int _ID_FM3P_140 = 19450;
    public const int _ID_FM3P_141 = 19451;
    public const int _ID_FM3P_142 = 19452;
    public const int _ID_FM3P_143 = 19453;
    public const int _ID_FM3P_144 = 19454;
    public const int _ID_FM3P_145 = 19455;
    public const int _ID_FM3P_146 = 19456;
    public const int _ID_FM3P_147 = 19457;
    public const int _ID_FM3P_148 = 19458;
    public const int _ID_FM3P_149 = 19459;
    public const int _ID_FM3P_150 = 19460;
    public const int _ID_FM3P_151 = 19461;
    public const int _ID_FM3P_152 = 19462;
    public const int _ID_FM3P_153 = 19463;
    public const int _ID_FM3P_154 = 19464;
    public const int _ID_FM3P_155 = 19465;
    public const int _ID_FM3P_156 = 19466;
    public const int _ID_FM3P_157 = 19467;
    public const int _ID_FM3P_158 = 19468;
    public const int _ID_FM3P_159 = 19469;
    public const int _ID_FM3P_160 = 19470;
    public const int _ID_FM3P_161 = 19471;
    public const int _ID_FM3P_162 = 19472;
    public const int _ID_FM3P_163 = 19473;
    public const int _ID_FM3P_164 = 19474;
    public const int _ID_FM3P_165 = 19475;
    public const int _ID_FM3P_166 = 19476;
    public const int _ID_FM3P_167 = 19477;
    public const int _ID_FM3P_168 = 19478;
    public const int _ID_FM3P_169 = 19479;
    /// <summary>
    /// Uses 19510, which sits between the values used by FM3P_070 and FM3P_090.
    /// </summary>
    public const int _ID_FM3P_170 = 19510;
    public const int _ID_FM3P_171 = 19480;
    public const int _ID_FM3P_172 = 19481;
    public const int _ID_FM3P_173 = 19482;
    public const int _ID_FM3P_174 = 19483;
    public const int _ID_FM3P_175 = 19484;
    public const int _ID_FM3P_176 = 19485;
    public const int _ID_FM3P_177 = 19486;
    public const int _ID_FM3P_178 = 19487;
    public const int _ID_FM3P_179 = 19488;
    public const int _ID_FM3P_180 = 19489;
    public const int _ID_FM3P_181 = 19490;
    public const int _ID_FM3P_182 = 19491;
    public const int _ID_FM3P_183 = 19492;
    public const int _ID_FM3P_184 = 19493;
    public const int _ID_FM3P_185 = 19494;
    public const int _ID_FM3P_186 = 19495;
    public const int _ID_FM3P_187 = 19496;
    public const int _ID_FM3P_188 = 19497;
    public const int _ID_FM3P_189 = 19498;
    /// <summary>
    /// Uses 19508, the lowest of the four late IDs that break up the numbered sequence.
    /// </summary>
    public const int _ID_FM3P_190 = 19508;
    public const int _ID_FM3P_191 = 19499;
    public const int _ID_FM3P_192 = 19500;
    public const int _ID_FM3P_193 = 19501;
    public const int _ID_FM3P_194 = 19502;
    public const int _ID_FM3P_195 = 19503;
    public const int _ID_FM3P_196 = 19504;
    /// <summary>
    /// 19505, 19506 and 19507 alternate between named and numbered columns: TreasurerLastName,
    /// FM3P_198, TreasurerFirstName.
    /// </summary>
    public const int _ID_TreasurerLastName = 19505;
    public const int _ID_FM3P_198 = 19506;
    public const int _ID_TreasurerFirstName = 19507;
    /// <summary>
    /// The identity and report-id columns take 19512 and 19513. These are the highest IDs in the
    /// 19xxx block, above all four late numbered columns.
    /// </summary>
    public const int _ID_FM3P_Identity = 19512;
    public const int _ID_FM3P_RptId = 19513;
    /// <summary>
    /// Each string is "CL" plus the matching _ID padded to six digits, so 19313 becomes "CL019313".
    /// Keep each one in step with its _ID constant: the getters pass both, so changing only one
    /// gives a descriptor whose ID and column name disagree.
    /// </summary>
    public const string _CL_FormType = "CL019313";
    public const string _CL_FilerCommitteeId = "CL019314";
    public const string _CL_CommitteeName = "CL019315";
    public const string _CL_CommitteeStreet1 = "CL019316";
    public const string _CL_CommitteeStreet2 = "CL019317";
    public const string _CL_CommitteeCity = "CL019318";
    public const string _CL_CommitteeState = "CL019319";
    public const string _CL_CommitteeZipCode = "CL019320";
    public const string _CL_CommitteeAddressChanged = "CL019321";
    public const string _CL_PrimaryActvity = "CL019322";
    public const string _CL_GeneralActivity = "CL019323";
    public const string _CL_ReportCode = "CL019324";
    public const string _CL_ElectionCode = "CL019325";
    public const string _CL_FM3P_014 = "CL019326";
    public const string _CL_ElectionState = "CL019327";
    public const string _CL_FM3P_016 = "CL019328";
    public const string _CL_FM3P_017 = "CL019329";
    public const string _CL_Line06_ColA_BeginningCashBalance = "CL019330";
    public const string _CL_Line07_ColA_TotalReceipts = "CL019331";
    public const string _CL_Line08_ColA_Subtotal = "CL019332";
    public const string _CL_Line09_ColA_TotalDisbursements = "CL019333";
    public const string _CL_Line10_ColA_EndingCashBalance = "CL019334";
    public const string _CL_Line11_ColA_DebtsTo = "CL019335";
    public const string _CL_Line12_ColA_DebtsBy = "CL019336";
    public const string _CL_Line13_ColA_ExpendituresSubjectToLimits = "CL019337";
    public const string _CL_Line14_ColA_NetContributions = "CL019338";
    public const string _CL_Line15_ColA_NetOperatingExpenditures = "CL019339";
    public const string _CL_Line16_ColA_FederalFunds = "CL019340";
    public const string _CL_Line17aiii_ColA_IndividualContributions = "CL019341";
    public const string _CL_Line17b_ColA_PoliticalPartyContributions = "CL019342";
    public const string _CL_Line17c_ColA_PoliticalCommitteeContributions = "CL019343";
    public const string _CL_Line17d_ColA_CandidateContributions = "CL019344";
    public const string _CL_Line17e_ColA_TotalContributions = "CL019345";
    public const string _CL_Line18_ColA_TransfersIn = "CL019346";
    public const string _CL_Line19a_ColA_LoansMadeOrGuaranteedByCandidate = "CL019347";
    public const string _CL_Line19b_ColA_OtherLoans = "CL019348";
    public const string _CL_Line19c_ColA_TotalLoans = "CL019349";
    public const string _CL_Line20a_ColA_OperatingExpenditureOffsets = "CL019350";
    public const string _CL_Line20b_ColA_FundraisingOffsets = "CL019351";
    public const string _CL_Line20c_ColA_LegalAndAccountingOffsets = "CL019352";
    public const string _CL_Line20d_ColA_TotalExpenditureOffsets = "CL019353";
    public const string _CL_Line21_ColA_OtherReceipts = "CL019354";
    public const string _CL_Line22_ColA_TotalReceipts = "CL019355";
    public const string _CL_Line23_ColA_OperatingExpenditures = "CL019356";
    public const string _CL_Line24_ColA_TransfersOut = "CL019357";
    public const string _CL_Line25_ColA_FundraisingExpenditures = "CL019358";
    public const string _CL_Line26_ColA_ExemptLegalAndAccountingExpenditures = "CL019359";
    public const string _CL_Line27a_ColA_LoanPaymentsForLoansMadeOrGuarantedByCandidate = "CL019360";
    public const string _CL_Line27b_ColA_LoanPaymentsForOtherLoans = "CL019361";
    public const string _CL_Line27c_ColA_TotalLoanPayments = "CL019362";
    public const string _CL_Line28a_ColA_RefundsToIndividuals = "CL019363";
    public const string _CL_Line28b_ColA_RefundsToPoliticalParties = "CL019364";
    public const string _CL_Line28c_ColA_RefundsToPoliticalCommittees = "CL019365";
    public const string _CL_Line28d_ColA_TotalRefunds = "CL019366";
    public const string _CL_Line29_ColA_OtherExpenditures = "CL019367";
    public const string _CL_Line30_ColA_TotalExpenditures = "CL019368";
    public const string _CL_Line31_ColA_ItemsOnHandToBeLiquidated = "CL019369";
    public const string _CL_PeriodExpenditures_Alabama = "CL019370";
    public const string _CL_PeriodExpenditures_Alaska = "CL019371";
    public const string _CL_FM3P_060 = "CL019372";
    public const string _CL_FM3P_061 = "CL019373";
    public const string _CL_FM3P_062 = "CL019374";
    public const string _CL_FM3P_063 = "CL019375";
    public const string _CL_FM3P_064 = "CL019376";
    public const string _CL_FM3P_065 = "CL019377";
    public const string _CL_FM3P_066 = "CL019378";
    public const string _CL_FM3P_067 = "CL019379";
    public const string _CL_FM3P_068 = "CL019380";
    public const string _CL_FM3P_069 = "CL019381";
    /// <summary>
    /// "CL019509" matches FM3P_070's out-of-sequence ID of 19509, not the position of this line in
    /// the list.
    /// </summary>
    public const string _CL_FM3P_070 = "CL019509";
    public const string _CL_FM3P_071 = "CL019382";
    public const string _CL_FM3P_072 = "CL019383";
    public const string _CL_FM3P_073 = "CL019384";
    public const string _CL_FM3P_074 = "CL019385";
    public const string _CL_FM3P_075 = "CL019386";
    public const string _CL_FM3P_076 = "CL019387";
    public const string _CL_FM3P_077 = "CL019388";
    public const string _CL_FM3P_078 = "CL019389";
    public const string _CL_FM3P_079 = "CL019390";
    public const string _CL_FM3P_080 = "CL019391";
    public const string _CL_FM3P_081 = "CL019392";
    public const string _CL_FM3P_082 = "CL019393";
    public const string _CL_FM3P_083 = "CL019394";
    public const string _CL_FM3P_084 = "CL019395";
    public const string _CL_FM3P_085 = "CL019396";
    public const string _CL_FM3P_086 = "CL019397";
    public const string _CL_FM3P_087 = "CL019398";
    public const string _CL_FM3P_088 = "CL019399";
    public const string _CL_FM3P_089 = "CL019400";
    /// <summary>
    /// "CL019511" matches FM3P_090's ID of 19511.
    /// </summary>
    public const string _CL_FM3P_090 = "CL019511";
    public const string _CL_FM3P_091 = "CL019401";
    public const string _CL_FM3P_092 = "CL019402";
    public const string _CL_FM3P_093 = "CL019403";
    public const string _CL_FM3P_094 = "CL019404";
    public const string _CL_FM3P_095 = "CL019405";
    public const string _CL_FM3P_096 = "CL019406";
    public const string _CL_FM3P_097 = "CL019407";
    public const string _CL_FM3P_098 = "CL019408";
    public const string _CL_FM3P_099 = "CL019409";
    public const string _CL_FM3P_100 = "CL019410";
    public const string _CL_FM3P_101 = "CL019411";
    public const string _CL_FM3P_102 = "CL019412";
    public const string _CL_FM3P_103 = "CL019413";
    public const string _CL_FM3P_104 = "CL019414";
    public const string _CL_FM3P_105 = "CL019415";
    public const string _CL_FM3P_106 = "CL019416";
    public const string _CL_FM3P_107 = "CL019417";
    public const string _CL_FM3P_108 = "CL019418";
    public const string _CL_FM3P_109 = "CL019419";
    public const string _CL_FM3P_110 = "CL019420";
    public const string _CL_FM3P_111 = "CL019421";
    public const string _CL_FM3P_112 = "CL019422";
    public const string _CL_FM3P_113 = "CL019423";
    public const string _CL_FM3P_114 = "CL019424";
    public const string _CL_FM3P_115 = "CL019425";
    public const string _CL_FM3P_116 = "CL019426";
    public const string _CL_FM3P_117 = "CL019427";
    public const string _CL_FM3P_118 = "CL019428";
    public const string _CL_FM3P_119 = "CL019429";
    public const string _CL_FM3P_120 = "CL019430";
    public const string _CL_FM3P_121 = "CL019431";
    public const string _CL_FM3P_122 = "CL019432";
    public const string _CL_FM3P_123 = "CL019433";
    public const string _CL_FM3P_124 = "CL019434";
    public const string _CL_FM3P_125 = "CL019435";
    public const string _CL_FM3P_126 = "CL019436";
    public const string _CL_FM3P_127 = "CL019437";
    public const string _CL_FM3P_128 = "CL019438";
    public const string _CL_FM3P_129 = "CL019439";
    public const string _CL_FM3P_130 = "CL019440";
    public const string _CL_FM3P_131 = "CL019441";
    public const string _CL_FM3P_132 = "CL019442";
    public const string _CL_FM3P_133 = "CL019443";
    public const string _CL_FM3P_134 = "CL019444";
    public const string _CL_FM3P_135 = "CL019445";
    public const string _CL_FM3P_136 = "CL019446";
    public const string _CL_FM3P_137 = "CL019447";
    public const string _CL_FM3P_138 = "CL019448";
    public const string _CL_FM3P_139 = "CL019449";
    public const string _CL_FM3P_140 = "CL019450";
    public const string _CL_FM3P_141 = "CL019451";
    public const string _CL_FM3P_142 = "CL019452";
    public const string _CL_FM3P_143 = "CL019453";
    public const string _CL_FM3P_144 = "CL019454";
    public const string _CL_FM3P_145 = "CL019455";
    public const string _CL_FM3P_146 = "CL019456";
    public const string _CL_FM3P_147 = "CL019457";
    public const string _CL_FM3P_148 = "CL019458";
    public const string _CL_FM3P_149 = "CL019459";
    public const string _CL_FM3P_150 = "CL019460";
    public const string _CL_FM3P_151 = "CL019461";
    public const string _CL_FM3P_152 = "CL019462";
    public const string _CL_FM3P_153 = "CL019463";
    public const string _CL_FM3P_154 = "CL019464";
    public const string _CL_FM3P_155 = "CL019465";
    public const string _CL_FM3P_156 = "CL019466";
    public const string _CL_FM3P_157 = "CL019467";
    public const string _CL_FM3P_158 = "CL019468";
    public const string _CL_FM3P_159 = "CL019469";
    public const string _CL_FM3P_160 = "CL019470";
    public const string _CL_FM3P_161 = "CL019471";
    public const string _CL_FM3P_162 = "CL019472";
    public const string _CL_FM3P_163 = "CL019473";
    public const string _CL_FM3P_164 = "CL019474";
    public const string _CL_FM3P_165 = "CL019475";
    public const string _CL_FM3P_166 = "CL019476";
    public const string _CL_FM3P_167 = "CL019477";
    public const string _CL_FM3P_168 = "CL019478";
    public const string _CL_FM3P_169 = "CL019479";
    /// <summary>
    /// "CL019510" matches FM3P_170's ID of 19510.
    /// </summary>
    public const string _CL_FM3P_170 = "CL019510";
    public const string _CL_FM3P_171 = "CL019480";
    public const string _CL_FM3P_172 = "CL019481";
    public const string _CL_FM3P_173 = "CL019482";
    public const string _CL_FM3P_174 = "CL019483";
    public const string _CL_FM3P_175 = "CL019484";
    public const string _CL_FM3P_176 = "CL019485";
    public const string _CL_FM3P_177 = "CL019486";
    public const string _CL_FM3P_178 = "CL019487";
    public const string _CL_FM3P_179 = "CL019488";
    public const string _CL_FM3P_180 = "CL019489";
    public const string _CL_FM3P_181 = "CL019490";
    public const string _CL_FM3P_182 = "CL019491";
    public const string _CL_FM3P_183 = "CL019492";
    public const string _CL_FM3P_184 = "CL019493";
    public const string _CL_FM3P_185 = "CL019494";
    public const string _CL_FM3P_186 = "CL019495";
    public const string _CL_FM3P_187 = "CL019496";
    public const string _CL_FM3P_188 = "CL019497";
    public const string _CL_FM3P_189 = "CL019498";
    /// <summary>
    /// "CL019508" matches FM3P_190's ID of 19508.
    /// </summary>
    public const string _CL_FM3P_190 = "CL019508";
    public const string _CL_FM3P_191 = "CL019499";
    public const string _CL_FM3P_192 = "CL019500";
    public const string _CL_FM3P_193 = "CL019501";
    public const string _CL_FM3P_194 = "CL019502";
    public const string _CL_FM3P_195 = "CL019503";
    public const string _CL_FM3P_196 = "CL019504";
    /// <summary>
    /// "CL019505", "CL019506" and "CL019507" follow the same alternation of named and numbered
    /// columns as their _ID constants.
    /// </summary>
    public const string _CL_TreasurerLastName = "CL019505";
    public const string _CL_FM3P_198 = "CL019506";
    public const string _CL_TreasurerFirstName = "CL019507";
    /// <summary>
    /// These are the name constants for the identity key and the report-id column that
    /// DefineConstraints and DeleteRowsForReport use.
    /// </summary>
    public const string _CL_FM3P_Identity = "CL019512";
    public const string _CL_FM3P_RptId = "CL019513";

    /// <summary>
    /// Fills in the base table description and then initialises it. Everything is assigned on base,
    /// so a subclass that overrides this method without calling it leaves these values unset.
    /// </summary>
    public override void SetTableInfo()
    {
      // The table name uses the TB prefix with the six-digit padded TableId, so 19312 becomes
      // "TB019312". This matches the scheme used for the CL column names.
      base.TableName = "TB019312";
      base.TableId = 19312;
      // ViewName gives a readable view name, separate from the coded TableName. DisplayName and
      // SymbolicName below are two more readable labels for the same table.
      base.ViewName = "viewFEC_Form3P";
      base.DisplayName = "FEC Form 3P";
      base.SymbolicName = "FECForm3P";
      // TriggersSupplied is set to false for this table.
      base.TriggersSupplied = false;
      // The two application-mode ids, 43957 and 44182, are added through AddIfNeeded on the base
      // collection, in that order. This method never removes an entry.
      base.ApplicationModes.AddIfNeeded(43957);
      base.ApplicationModes.AddIfNeeded(44182);
      // SqlInitialize runs last, after TableName, TableId, ViewName, the labels and the modes are
      // set, so anything it reads from them already has its final value. Moving it earlier would
      // let it run on an incomplete table description.
      base.SqlInitialize();
    }	// SetTableInfo()
  }
}
