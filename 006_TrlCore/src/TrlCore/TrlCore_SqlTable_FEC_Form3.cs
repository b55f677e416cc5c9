/*
 * Describes one Form 3 table to the ExtCore SQL layer. Each live column is a descriptor object,
 * built the first time its property is read and cached on the instance; it is keyed by a numeric
 * ID and a column name formed from that ID. The class also supplies the table's name, view and
 * foreign key, plus helpers that select or delete by report. Callers build an instance from a
 * context and read descriptor properties to set conditions or values. Inherited methods then turn
 * that state into SQL such as the strSql text. FM3_RptId carries the report link that the report
 * helpers filter on.
 */
namespace TrlCore
{
  using System.Reflection;

  using ExtCore;

  /// <summary>
  /// Carries both [AutoUpdate] and [SqlTable]; [AutoUpdate] also appears on GetReflectionInfo and
  /// RegisterTableReferences. Every column member has the same fixed shape. Adding a column takes
  /// four parts: a [ColumnDescriptor] property, its protected backing field, an _ID_ integer
  /// constant and a matching _CL_ string constant. The property must pass those two constants to
  /// the right Create call. If one part is missing or mismatched, the descriptor is built with the
  /// wrong ID or name.
  /// </summary>
  [AutoUpdate]
  [SqlTable]
  public class TrlCore_SqlTable_FEC_Form3 : TrlCore_SqlTable
  {
    /// <summary>
    /// All four constructors hand their arguments unchanged to the matching TrlCore_SqlTable
    /// constructor and add no setup of their own. Every column backing field therefore starts null
    /// and is filled only when its property is first read. This one-argument form is the one
    /// DeleteRowsForReport uses for its throwaway instance.
    /// </summary>
    public TrlCore_SqlTable_FEC_Form3(TrlCore_Context context) : base(context) { }
    /// <summary>
    /// Adds flgSelect, which goes straight to the base constructor; its effect is decided there,
    /// not here.
    /// </summary>
    public TrlCore_SqlTable_FEC_Form3(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
    /// <summary>
    /// Supplies an ExtCore_SqlDatabase alongside the context. Both go to the base unchanged, so
    /// which database the instance works against is settled by the base class.
    /// </summary>
    public TrlCore_SqlTable_FEC_Form3(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
    public TrlCore_SqlTable_FEC_Form3(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

    #region Properties

    /// <summary>
    /// Hides the inherited member with a property that simply reads base.context. Both names
    /// therefore yield the same object, and assigning through either is impossible because this one
    /// has no setter.
    /// </summary>
    public new TrlCore_Context context { get { return base.context; } }

    /// <summary>
    /// Returns the static _StaticData field rather than a per-object value. Whatever the base class
    /// keeps in this ExtCore_SqlTableStaticData is shared by every instance of this class for the
    /// life of the process.
    /// </summary>
    public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

    /// <summary>
    /// The only boolean column in the table; the other live columns use decimal, integer or string
    /// descriptors.
    /// </summary>
    [ColumnDescriptor] public ExtCore_DescBool ChangeOfAddress
    {
      // Shows the lazy pattern every live column getter repeats. On the first read the field is
      // null, so CreateDescBool(18864, "CL018864", "ChangeOfAddress") is called and the result is
      // stored. Every later read on the same instance returns that stored object, so conditions or
      // values set on it persist. The third argument is a string literal equal to the property
      // name; renaming the property does not update it.
      get { if (_ChangeOfAddress == null) _ChangeOfAddress = CreateDescBool(_ID_ChangeOfAddress, _CL_ChangeOfAddress, "ChangeOfAddress"); return _ChangeOfAddress; }
    }

    /// <summary>
    /// Starts the column A money lines, 39 decimal descriptors in all. Their IDs run from 18877
    /// through 18915 in the order the properties are declared. The lines without a column suffix
    /// (08, 09, 10 and 23 through 27) sit inside this run.
    /// </summary>
    [ColumnDescriptor] public ExtCore_DescDecimal Line06a_ColA_Contributions
    {
      // First read calls CreateDescDecimal(18877, "CL018877", "Line06a_ColA_Contributions") and
      // caches the result. Each decimal getter below differs only in its field and its pair of
      // constants.
      get { if (_Line06a_ColA_Contributions == null) _Line06a_ColA_Contributions = CreateDescDecimal(_ID_Line06a_ColA_Contributions, _CL_Line06a_ColA_Contributions, "Line06a_ColA_Contributions"); return _Line06a_ColA_Contributions; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line06b_ColA_Refunds
    {
      get { if (_Line06b_ColA_Refunds == null) _Line06b_ColA_Refunds = CreateDescDecimal(_ID_Line06b_ColA_Refunds, _CL_Line06b_ColA_Refunds, "Line06b_ColA_Refunds"); return _Line06b_ColA_Refunds; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line06c_ColA_NetContributions
    {
      get { if (_Line06c_ColA_NetContributions == null) _Line06c_ColA_NetContributions = CreateDescDecimal(_ID_Line06c_ColA_NetContributions, _CL_Line06c_ColA_NetContributions, "Line06c_ColA_NetContributions"); return _Line06c_ColA_NetContributions; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line07a_ColA_Expenditures
    {
      get { if (_Line07a_ColA_Expenditures == null) _Line07a_ColA_Expenditures = CreateDescDecimal(_ID_Line07a_ColA_Expenditures, _CL_Line07a_ColA_Expenditures, "Line07a_ColA_Expenditures"); return _Line07a_ColA_Expenditures; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line07b_ColA_ExpenditureOffsets
    {
      get { if (_Line07b_ColA_ExpenditureOffsets == null) _Line07b_ColA_ExpenditureOffsets = CreateDescDecimal(_ID_Line07b_ColA_ExpenditureOffsets, _CL_Line07b_ColA_ExpenditureOffsets, "Line07b_ColA_ExpenditureOffsets"); return _Line07b_ColA_ExpenditureOffsets; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line07c_ColA_NetExpenditures
    {
      get { if (_Line07c_ColA_NetExpenditures == null) _Line07c_ColA_NetExpenditures = CreateDescDecimal(_ID_Line07c_ColA_NetExpenditures, _CL_Line07c_ColA_NetExpenditures, "Line07c_ColA_NetExpenditures"); return _Line07c_ColA_NetExpenditures; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line08_EndingCashBalance
    {
      get { if (_Line08_EndingCashBalance == null) _Line08_EndingCashBalance = CreateDescDecimal(_ID_Line08_EndingCashBalance, _CL_Line08_EndingCashBalance, "Line08_EndingCashBalance"); return _Line08_EndingCashBalance; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line09_DebtsReceivable
    {
      get { if (_Line09_DebtsReceivable == null) _Line09_DebtsReceivable = CreateDescDecimal(_ID_Line09_DebtsReceivable, _CL_Line09_DebtsReceivable, "Line09_DebtsReceivable"); return _Line09_DebtsReceivable; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line10_DebtsPayable
    {
      get { if (_Line10_DebtsPayable == null) _Line10_DebtsPayable = CreateDescDecimal(_ID_Line10_DebtsPayable, _CL_Line10_DebtsPayable, "Line10_DebtsPayable"); return _Line10_DebtsPayable; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line11ai_ColA_ItemizedIndividualContributions
    {
      get { if (_Line11ai_ColA_ItemizedIndividualContributions == null) _Line11ai_ColA_ItemizedIndividualContributions = CreateDescDecimal(_ID_Line11ai_ColA_ItemizedIndividualContributions, _CL_Line11ai_ColA_ItemizedIndividualContributions, "Line11ai_ColA_ItemizedIndividualContributions"); return _Line11ai_ColA_ItemizedIndividualContributions; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line11aii_ColA_UnitemizedIndividualContributions
    {
      get { if (_Line11aii_ColA_UnitemizedIndividualContributions == null) _Line11aii_ColA_UnitemizedIndividualContributions = CreateDescDecimal(_ID_Line11aii_ColA_UnitemizedIndividualContributions, _CL_Line11aii_ColA_UnitemizedIndividualContributions, "Line11aii_ColA_UnitemizedIndividualContributions"); return _Line11aii_ColA_UnitemizedIndividualContributions; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line11aiii_ColA_IndividualContributions
    {
      get { if (_Line11aiii_ColA_IndividualContributions == null) _Line11aiii_ColA_IndividualContributions = CreateDescDecimal(_ID_Line11aiii_ColA_IndividualContributions, _CL_Line11aiii_ColA_IndividualContributions, "Line11aiii_ColA_IndividualContributions"); return _Line11aiii_ColA_IndividualContributions; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line11b_ColA_PoliticalPartyContributions
    {
      get { if (_Line11b_ColA_PoliticalPartyContributions == null) _Line11b_ColA_PoliticalPartyContributions = CreateDescDecimal(_ID_Line11b_ColA_PoliticalPartyContributions, _CL_Line11b_ColA_PoliticalPartyContributions, "Line11b_ColA_PoliticalPartyContributions"); return _Line11b_ColA_PoliticalPartyContributions; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line11c_ColA_PoliticalCommitteeContributions
    {
      get { if (_Line11c_ColA_PoliticalCommitteeContributions == null) _Line11c_ColA_PoliticalCommitteeContributions = CreateDescDecimal(_ID_Line11c_ColA_PoliticalCommitteeContributions, _CL_Line11c_ColA_PoliticalCommitteeContributions, "Line11c_ColA_PoliticalCommitteeContributions"); return _Line11c_ColA_PoliticalCommitteeContributions; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line11d_ColA_CandidateContributions
    {
      get { if (_Line11d_ColA_CandidateContributions == null) _Line11d_ColA_CandidateContributions = CreateDescDecimal(_ID_Line11d_ColA_CandidateContributions, _CL_Line11d_ColA_CandidateContributions, "Line11d_ColA_CandidateContributions"); return _Line11d_ColA_CandidateContributions; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line11e_ColA_TotalContributions
    {
      get { if (_Line11e_ColA_TotalContributions == null) _Line11e_ColA_TotalContributions = CreateDescDecimal(_ID_Line11e_ColA_TotalContributions, _CL_Line11e_ColA_TotalContributions, "Line11e_ColA_TotalContributions"); return _Line11e_ColA_TotalContributions; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line12_ColA_TransfersIn
    {
      get { if (_Line12_ColA_TransfersIn == null) _Line12_ColA_TransfersIn = CreateDescDecimal(_ID_Line12_ColA_TransfersIn, _CL_Line12_ColA_TransfersIn, "Line12_ColA_TransfersIn"); return _Line12_ColA_TransfersIn; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line13a_ColA_LoansMadeOrGuaranteedByCandidate
    {
      get { if (_Line13a_ColA_LoansMadeOrGuaranteedByCandidate == null) _Line13a_ColA_LoansMadeOrGuaranteedByCandidate = CreateDescDecimal(_ID_Line13a_ColA_LoansMadeOrGuaranteedByCandidate, _CL_Line13a_ColA_LoansMadeOrGuaranteedByCandidate, "Line13a_ColA_LoansMadeOrGuaranteedByCandidate"); return _Line13a_ColA_LoansMadeOrGuaranteedByCandidate; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line13b_ColA_OtherLoans
    {
      get { if (_Line13b_ColA_OtherLoans == null) _Line13b_ColA_OtherLoans = CreateDescDecimal(_ID_Line13b_ColA_OtherLoans, _CL_Line13b_ColA_OtherLoans, "Line13b_ColA_OtherLoans"); return _Line13b_ColA_OtherLoans; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line13c_ColA_TotalLoans
    {
      get { if (_Line13c_ColA_TotalLoans == null) _Line13c_ColA_TotalLoans = CreateDescDecimal(_ID_Line13c_ColA_TotalLoans, _CL_Line13c_ColA_TotalLoans, "Line13c_ColA_TotalLoans"); return _Line13c_ColA_TotalLoans; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line14_ColA_ExpenditureOffsets
    {
      get { if (_Line14_ColA_ExpenditureOffsets == null) _Line14_ColA_ExpenditureOffsets = CreateDescDecimal(_ID_Line14_ColA_ExpenditureOffsets, _CL_Line14_ColA_ExpenditureOffsets, "Line14_ColA_ExpenditureOffsets"); return _Line14_ColA_ExpenditureOffsets; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line15_ColA_OtherReceipts
    {
      get { if (_Line15_ColA_OtherReceipts == null) _Line15_ColA_OtherReceipts = CreateDescDecimal(_ID_Line15_ColA_OtherReceipts, _CL_Line15_ColA_OtherReceipts, "Line15_ColA_OtherReceipts"); return _Line15_ColA_OtherReceipts; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line16_ColA_TotalReceipts
    {
      get { if (_Line16_ColA_TotalReceipts == null) _Line16_ColA_TotalReceipts = CreateDescDecimal(_ID_Line16_ColA_TotalReceipts, _CL_Line16_ColA_TotalReceipts, "Line16_ColA_TotalReceipts"); return _Line16_ColA_TotalReceipts; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line17_ColA_Expenditures
    {
      get { if (_Line17_ColA_Expenditures == null) _Line17_ColA_Expenditures = CreateDescDecimal(_ID_Line17_ColA_Expenditures, _CL_Line17_ColA_Expenditures, "Line17_ColA_Expenditures"); return _Line17_ColA_Expenditures; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line18_ColA_TransfersOut
    {
      get { if (_Line18_ColA_TransfersOut == null) _Line18_ColA_TransfersOut = CreateDescDecimal(_ID_Line18_ColA_TransfersOut, _CL_Line18_ColA_TransfersOut, "Line18_ColA_TransfersOut"); return _Line18_ColA_TransfersOut; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line19a_ColA_LoanPaymentsForLoansMadeOrGuarantedByCandidate
    {
      // The field, the _ID_ constant and the _CL_ constant for this line all use the same spelling
      // as the property. A reference typed by copying the column B name will not compile.
      get { if (_Line19a_ColA_LoanPaymentsForLoansMadeOrGuarantedByCandidate == null) _Line19a_ColA_LoanPaymentsForLoansMadeOrGuarantedByCandidate = CreateDescDecimal(_ID_Line19a_ColA_LoanPaymentsForLoansMadeOrGuarantedByCandidate, _CL_Line19a_ColA_LoanPaymentsForLoansMadeOrGuarantedByCandidate, "Line19a_ColA_LoanPaymentsForLoansMadeOrGuarantedByCandidate"); return _Line19a_ColA_LoanPaymentsForLoansMadeOrGuarantedByCandidate; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line19b_ColA_LoanPaymentsForOtherLoans
    {
      get { if (_Line19b_ColA_LoanPaymentsForOtherLoans == null) _Line19b_ColA_LoanPaymentsForOtherLoans = CreateDescDecimal(_ID_Line19b_ColA_LoanPaymentsForOtherLoans, _CL_Line19b_ColA_LoanPaymentsForOtherLoans, "Line19b_ColA_LoanPaymentsForOtherLoans"); return _Line19b_ColA_LoanPaymentsForOtherLoans; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line19c_ColA_TotalLoanPayments
    {
      get { if (_Line19c_ColA_TotalLoanPayments == null) _Line19c_ColA_TotalLoanPayments = CreateDescDecimal(_ID_Line19c_ColA_TotalLoanPayments, _CL_Line19c_ColA_TotalLoanPayments, "Line19c_ColA_TotalLoanPayments"); return _Line19c_ColA_TotalLoanPayments; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line20a_ColA_RefundsToIndividuals
    {
      get { if (_Line20a_ColA_RefundsToIndividuals == null) _Line20a_ColA_RefundsToIndividuals = CreateDescDecimal(_ID_Line20a_ColA_RefundsToIndividuals, _CL_Line20a_ColA_RefundsToIndividuals, "Line20a_ColA_RefundsToIndividuals"); return _Line20a_ColA_RefundsToIndividuals; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line20b_ColA_RefundsToPoliticalParties
    {
      get { if (_Line20b_ColA_RefundsToPoliticalParties == null) _Line20b_ColA_RefundsToPoliticalParties = CreateDescDecimal(_ID_Line20b_ColA_RefundsToPoliticalParties, _CL_Line20b_ColA_RefundsToPoliticalParties, "Line20b_ColA_RefundsToPoliticalParties"); return _Line20b_ColA_RefundsToPoliticalParties; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line20c_ColA_RefundsToPoliticalCommittees
    {
      get { if (_Line20c_ColA_RefundsToPoliticalCommittees == null) _Line20c_ColA_RefundsToPoliticalCommittees = CreateDescDecimal(_ID_Line20c_ColA_RefundsToPoliticalCommittees, _CL_Line20c_ColA_RefundsToPoliticalCommittees, "Line20c_ColA_RefundsToPoliticalCommittees"); return _Line20c_ColA_RefundsToPoliticalCommittees; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line20d_ColA_TotalRefunds
    {
      get { if (_Line20d_ColA_TotalRefunds == null) _Line20d_ColA_TotalRefunds = CreateDescDecimal(_ID_Line20d_ColA_TotalRefunds, _CL_Line20d_ColA_TotalRefunds, "Line20d_ColA_TotalRefunds"); return _Line20d_ColA_TotalRefunds; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line21_ColA_OtherDisbursements
    {
      get { if (_Line21_ColA_OtherDisbursements == null) _Line21_ColA_OtherDisbursements = CreateDescDecimal(_ID_Line21_ColA_OtherDisbursements, _CL_Line21_ColA_OtherDisbursements, "Line21_ColA_OtherDisbursements"); return _Line21_ColA_OtherDisbursements; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line22_ColA_TotalDisbursements
    {
      get { if (_Line22_ColA_TotalDisbursements == null) _Line22_ColA_TotalDisbursements = CreateDescDecimal(_ID_Line22_ColA_TotalDisbursements, _CL_Line22_ColA_TotalDisbursements, "Line22_ColA_TotalDisbursements"); return _Line22_ColA_TotalDisbursements; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line23_BeginningCashBalance
    {
      get { if (_Line23_BeginningCashBalance == null) _Line23_BeginningCashBalance = CreateDescDecimal(_ID_Line23_BeginningCashBalance, _CL_Line23_BeginningCashBalance, "Line23_BeginningCashBalance"); return _Line23_BeginningCashBalance; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line24_Receipts
    {
      get { if (_Line24_Receipts == null) _Line24_Receipts = CreateDescDecimal(_ID_Line24_Receipts, _CL_Line24_Receipts, "Line24_Receipts"); return _Line24_Receipts; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line25_SubTotal
    {
      get { if (_Line25_SubTotal == null) _Line25_SubTotal = CreateDescDecimal(_ID_Line25_SubTotal, _CL_Line25_SubTotal, "Line25_SubTotal"); return _Line25_SubTotal; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line26_Disbursements
    {
      get { if (_Line26_Disbursements == null) _Line26_Disbursements = CreateDescDecimal(_ID_Line26_Disbursements, _CL_Line26_Disbursements, "Line26_Disbursements"); return _Line26_Disbursements; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line27_EndingCashBalance
    {
      get { if (_Line27_EndingCashBalance == null) _Line27_EndingCashBalance = CreateDescDecimal(_ID_Line27_EndingCashBalance, _CL_Line27_EndingCashBalance, "Line27_EndingCashBalance"); return _Line27_EndingCashBalance; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line06a_ColB_Contributions
    {
      get { if (_Line06a_ColB_Contributions == null) _Line06a_ColB_Contributions = CreateDescDecimal(_ID_Line06a_ColB_Contributions, _CL_Line06a_ColB_Contributions, "Line06a_ColB_Contributions"); return _Line06a_ColB_Contributions; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line06b_ColB_Refunds
    {
      get { if (_Line06b_ColB_Refunds == null) _Line06b_ColB_Refunds = CreateDescDecimal(_ID_Line06b_ColB_Refunds, _CL_Line06b_ColB_Refunds, "Line06b_ColB_Refunds"); return _Line06b_ColB_Refunds; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line06c_ColB_NetContributions
    {
      get { if (_Line06c_ColB_NetContributions == null) _Line06c_ColB_NetContributions = CreateDescDecimal(_ID_Line06c_ColB_NetContributions, _CL_Line06c_ColB_NetContributions, "Line06c_ColB_NetContributions"); return _Line06c_ColB_NetContributions; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line07a_ColB_Expenditures
    {
      get { if (_Line07a_ColB_Expenditures == null) _Line07a_ColB_Expenditures = CreateDescDecimal(_ID_Line07a_ColB_Expenditures, _CL_Line07a_ColB_Expenditures, "Line07a_ColB_Expenditures"); return _Line07a_ColB_Expenditures; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line07b_ColB_ExpenditureOffsets
    {
      get { if (_Line07b_ColB_ExpenditureOffsets == null) _Line07b_ColB_ExpenditureOffsets = CreateDescDecimal(_ID_Line07b_ColB_ExpenditureOffsets, _CL_Line07b_ColB_ExpenditureOffsets, "Line07b_ColB_ExpenditureOffsets"); return _Line07b_ColB_ExpenditureOffsets; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line07c_ColB_NetExpenditures
    {
      get { if (_Line07c_ColB_NetExpenditures == null) _Line07c_ColB_NetExpenditures = CreateDescDecimal(_ID_Line07c_ColB_NetExpenditures, _CL_Line07c_ColB_NetExpenditures, "Line07c_ColB_NetExpenditures"); return _Line07c_ColB_NetExpenditures; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line11ai_ColB_ItemizedIndividualContributions
    {
      get { if (_Line11ai_ColB_ItemizedIndividualContributions == null) _Line11ai_ColB_ItemizedIndividualContributions = CreateDescDecimal(_ID_Line11ai_ColB_ItemizedIndividualContributions, _CL_Line11ai_ColB_ItemizedIndividualContributions, "Line11ai_ColB_ItemizedIndividualContributions"); return _Line11ai_ColB_ItemizedIndividualContributions; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line11aii_ColB_UnitemizedIndividualContributions
    {
      get { if (_Line11aii_ColB_UnitemizedIndividualContributions == null) _Line11aii_ColB_UnitemizedIndividualContributions = CreateDescDecimal(_ID_Line11aii_ColB_UnitemizedIndividualContributions, _CL_Line11aii_ColB_UnitemizedIndividualContributions, "Line11aii_ColB_UnitemizedIndividualContributions"); return _Line11aii_ColB_UnitemizedIndividualContributions; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line11aiii_ColB_IndividualContributions
    {
      get { if (_Line11aiii_ColB_IndividualContributions == null) _Line11aiii_ColB_IndividualContributions = CreateDescDecimal(_ID_Line11aiii_ColB_IndividualContributions, _CL_Line11aiii_ColB_IndividualContributions, "Line11aiii_ColB_IndividualContributions"); return _Line11aiii_ColB_IndividualContributions; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line11b_ColB_PoliticalPartyContributions
    {
      get { if (_Line11b_ColB_PoliticalPartyContributions == null) _Line11b_ColB_PoliticalPartyContributions = CreateDescDecimal(_ID_Line11b_ColB_PoliticalPartyContributions, _CL_Line11b_ColB_PoliticalPartyContributions, "Line11b_ColB_PoliticalPartyContributions"); return _Line11b_ColB_PoliticalPartyContributions; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line11c_ColB_PoliticalCommitteeContributions
    {
      get { if (_Line11c_ColB_PoliticalCommitteeContributions == null) _Line11c_ColB_PoliticalCommitteeContributions = CreateDescDecimal(_ID_Line11c_ColB_PoliticalCommitteeContributions, _CL_Line11c_ColB_PoliticalCommitteeContributions, "Line11c_ColB_PoliticalCommitteeContributions"); return _Line11c_ColB_PoliticalCommitteeContributions; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line11d_ColB_CandidateContributions
    {
      get { if (_Line11d_ColB_CandidateContributions == null) _Line11d_ColB_CandidateContributions = CreateDescDecimal(_ID_Line11d_ColB_CandidateContributions, _CL_Line11d_ColB_CandidateContributions, "Line11d_ColB_CandidateContributions"); return _Line11d_ColB_CandidateContributions; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line11e_ColB_TotalContributions
    {
      get { if (_Line11e_ColB_TotalContributions == null) _Line11e_ColB_TotalContributions = CreateDescDecimal(_ID_Line11e_ColB_TotalContributions, _CL_Line11e_ColB_TotalContributions, "Line11e_ColB_TotalContributions"); return _Line11e_ColB_TotalContributions; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line12_ColB_TransfersIn
    {
      get { if (_Line12_ColB_TransfersIn == null) _Line12_ColB_TransfersIn = CreateDescDecimal(_ID_Line12_ColB_TransfersIn, _CL_Line12_ColB_TransfersIn, "Line12_ColB_TransfersIn"); return _Line12_ColB_TransfersIn; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line13a_ColB_LoansMadeOrGuaranteedByCandidate
    {
      get { if (_Line13a_ColB_LoansMadeOrGuaranteedByCandidate == null) _Line13a_ColB_LoansMadeOrGuaranteedByCandidate = CreateDescDecimal(_ID_Line13a_ColB_LoansMadeOrGuaranteedByCandidate, _CL_Line13a_ColB_LoansMadeOrGuaranteedByCandidate, "Line13a_ColB_LoansMadeOrGuaranteedByCandidate"); return _Line13a_ColB_LoansMadeOrGuaranteedByCandidate; }
    }
    /// <summary>
    /// The name has a double underscore between ColB and OtherLoans. The column A name,
    /// Line13b_ColA_OtherLoans, has a single one.
    /// </summary>
    [ColumnDescriptor] public ExtCore_DescDecimal Line13b_ColB__OtherLoans
    {
      // The backing field, the _ID_ constant and the _CL_ constant all keep the double underscore.
      // Code must use the exact spelling to reach ID 18931 and column CL018931.
      get { if (_Line13b_ColB__OtherLoans == null) _Line13b_ColB__OtherLoans = CreateDescDecimal(_ID_Line13b_ColB__OtherLoans, _CL_Line13b_ColB__OtherLoans, "Line13b_ColB__OtherLoans"); return _Line13b_ColB__OtherLoans; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line13c_ColB_TotalLoans
    {
      get { if (_Line13c_ColB_TotalLoans == null) _Line13c_ColB_TotalLoans = CreateDescDecimal(_ID_Line13c_ColB_TotalLoans, _CL_Line13c_ColB_TotalLoans, "Line13c_ColB_TotalLoans"); return _Line13c_ColB_TotalLoans; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line14_ColB_ExpenditureOffsets
    {
      get { if (_Line14_ColB_ExpenditureOffsets == null) _Line14_ColB_ExpenditureOffsets = CreateDescDecimal(_ID_Line14_ColB_ExpenditureOffsets, _CL_Line14_ColB_ExpenditureOffsets, "Line14_ColB_ExpenditureOffsets"); return _Line14_ColB_ExpenditureOffsets; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line15_ColB_OtherReceipts
    {
      get { if (_Line15_ColB_OtherReceipts == null) _Line15_ColB_OtherReceipts = CreateDescDecimal(_ID_Line15_ColB_OtherReceipts, _CL_Line15_ColB_OtherReceipts, "Line15_ColB_OtherReceipts"); return _Line15_ColB_OtherReceipts; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line16_ColB_TotalReceipts
    {
      get { if (_Line16_ColB_TotalReceipts == null) _Line16_ColB_TotalReceipts = CreateDescDecimal(_ID_Line16_ColB_TotalReceipts, _CL_Line16_ColB_TotalReceipts, "Line16_ColB_TotalReceipts"); return _Line16_ColB_TotalReceipts; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line17_ColB_Expenditures
    {
      get { if (_Line17_ColB_Expenditures == null) _Line17_ColB_Expenditures = CreateDescDecimal(_ID_Line17_ColB_Expenditures, _CL_Line17_ColB_Expenditures, "Line17_ColB_Expenditures"); return _Line17_ColB_Expenditures; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line18_ColB_TransfersOut
    {
      get { if (_Line18_ColB_TransfersOut == null) _Line18_ColB_TransfersOut = CreateDescDecimal(_ID_Line18_ColB_TransfersOut, _CL_Line18_ColB_TransfersOut, "Line18_ColB_TransfersOut"); return _Line18_ColB_TransfersOut; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line19a_ColB_LoanPaymentsForLoansMadeOrGuaranteedByCandidate
    {
      get { if (_Line19a_ColB_LoanPaymentsForLoansMadeOrGuaranteedByCandidate == null) _Line19a_ColB_LoanPaymentsForLoansMadeOrGuaranteedByCandidate = CreateDescDecimal(_ID_Line19a_ColB_LoanPaymentsForLoansMadeOrGuaranteedByCandidate, _CL_Line19a_ColB_LoanPaymentsForLoansMadeOrGuaranteedByCandidate, "Line19a_ColB_LoanPaymentsForLoansMadeOrGuaranteedByCandidate"); return _Line19a_ColB_LoanPaymentsForLoansMadeOrGuaranteedByCandidate; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line19b_ColB_LoanPaymentsForOtherLoans
    {
      get { if (_Line19b_ColB_LoanPaymentsForOtherLoans == null) _Line19b_ColB_LoanPaymentsForOtherLoans = CreateDescDecimal(_ID_Line19b_ColB_LoanPaymentsForOtherLoans, _CL_Line19b_ColB_LoanPaymentsForOtherLoans, "Line19b_ColB_LoanPaymentsForOtherLoans"); return _Line19b_ColB_LoanPaymentsForOtherLoans; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line19c_ColB_TotalLoanPayments
    {
      get { if (_Line19c_ColB_TotalLoanPayments == null) _Line19c_ColB_TotalLoanPayments = CreateDescDecimal(_ID_Line19c_ColB_TotalLoanPayments, _CL_Line19c_ColB_TotalLoanPayments, "Line19c_ColB_TotalLoanPayments"); return _Line19c_ColB_TotalLoanPayments; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line20a_ColB_RefundsToIndividuals
    {
      get { if (_Line20a_ColB_RefundsToIndividuals == null) _Line20a_ColB_RefundsToIndividuals = CreateDescDecimal(_ID_Line20a_ColB_RefundsToIndividuals, _CL_Line20a_ColB_RefundsToIndividuals, "Line20a_ColB_RefundsToIndividuals"); return _Line20a_ColB_RefundsToIndividuals; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line20b_ColB_RefundsToPoliticalParties
    {
      get { if (_Line20b_ColB_RefundsToPoliticalParties == null) _Line20b_ColB_RefundsToPoliticalParties = CreateDescDecimal(_ID_Line20b_ColB_RefundsToPoliticalParties, _CL_Line20b_ColB_RefundsToPoliticalParties, "Line20b_ColB_RefundsToPoliticalParties"); return _Line20b_ColB_RefundsToPoliticalParties; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line20c_ColB_RefundsToPoliticalCommittees
    {
      get { if (_Line20c_ColB_RefundsToPoliticalCommittees == null) _Line20c_ColB_RefundsToPoliticalCommittees = CreateDescDecimal(_ID_Line20c_ColB_RefundsToPoliticalCommittees, _CL_Line20c_ColB_RefundsToPoliticalCommittees, "Line20c_ColB_RefundsToPoliticalCommittees"); return _Line20c_ColB_RefundsToPoliticalCommittees; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line20d_ColB_TotalRefunds
    {
      get { if (_Line20d_ColB_TotalRefunds == null) _Line20d_ColB_TotalRefunds = CreateDescDecimal(_ID_Line20d_ColB_TotalRefunds, _CL_Line20d_ColB_TotalRefunds, "Line20d_ColB_TotalRefunds"); return _Line20d_ColB_TotalRefunds; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line21_ColB_OtherDisbursements
    {
      get { if (_Line21_ColB_OtherDisbursements == null) _Line21_ColB_OtherDisbursements = CreateDescDecimal(_ID_Line21_ColB_OtherDisbursements, _CL_Line21_ColB_OtherDisbursements, "Line21_ColB_OtherDisbursements"); return _Line21_ColB_OtherDisbursements; }
    }
    [ColumnDescriptor] public ExtCore_DescDecimal Line22_ColB_TotalDisbursements
    {
      get { if (_Line22_ColB_TotalDisbursements == null) _Line22_ColB_TotalDisbursements = CreateDescDecimal(_ID_Line22_ColB_TotalDisbursements, _CL_Line22_ColB_TotalDisbursements, "Line22_ColB_TotalDisbursements"); return _Line22_ColB_TotalDisbursements; }
    }
    /// <summary>
    /// Marked with [IdentityKey] as well as [ColumnDescriptor]; no other property in the class
    /// carries [IdentityKey]. Its ID, 18959, is the highest in the table's 188xx range.
    /// </summary>
    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger FM3_Identity
    {
      // Built through CreateDescInteger_Identity instead of the plain CreateDescInteger used by
      // the other integer columns. This is the one column whose descriptor comes from the identity
      // factory.
      get { if (_FM3_Identity == null) _FM3_Identity = CreateDescInteger_Identity(_ID_FM3_Identity, _CL_FM3_Identity, "FM3_Identity"); return _FM3_Identity; }
    }
    /// <summary>
    /// Holds the report link for each row. DefineConstraints declares it a foreign key, and
    /// DeleteRowsForReport and both SelectRowsForReport overloads filter on it.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescInteger FM3_RptId
    {
      // Uses a chained assignment: on the first read the new descriptor is stored both in
      // _FM3_RptId and in the inherited descintegerOwnerKey. The inherited field is set through
      // this getter the first time it runs. Later reads return the cached descriptor without
      // touching descintegerOwnerKey again. Any path that reads FM3_RptId, including
      // DefineConstraints, fills both fields.
      get { if (_FM3_RptId == null) descintegerOwnerKey = _FM3_RptId = CreateDescInteger(_ID_FM3_RptId, _CL_FM3_RptId, "FM3_RptId"); return _FM3_RptId; }
    }
    [ColumnDescriptor]
    public ExtCore_DescInteger ElectionDistrict
    {
      // Stored as a plain integer descriptor with ID 18866 and column CL018866, built through the
      // ordinary CreateDescInteger factory.
      get { if (_ElectionDistrict == null) _ElectionDistrict = CreateDescInteger(_ID_ElectionDistrict, _CL_ElectionDistrict, "ElectionDistrict"); return _ElectionDistrict; }
    }
    [ColumnDescriptor]
    public ExtCore_DescInteger ElectionDate
    {
      // This date, like PeriodBeginDate, PeriodEndDate and DateSigned, is held in an integer
      // descriptor rather than a date type. Callers read and write whole numbers, and this class
      // defines no encoding for them.
      get { if (_ElectionDate == null) _ElectionDate = CreateDescInteger(_ID_ElectionDate, _CL_ElectionDate, "ElectionDate"); return _ElectionDate; }
    }
    [ColumnDescriptor]
    public ExtCore_DescInteger PeriodBeginDate
    {
      // Begins the period pair with PeriodEndDate; their IDs 18875 and 18876 sit just after four
      // retired columns, 18871 through 18874.
      get { if (_PeriodBeginDate == null) _PeriodBeginDate = CreateDescInteger(_ID_PeriodBeginDate, _CL_PeriodBeginDate, "PeriodBeginDate"); return _PeriodBeginDate; }
    }
    [ColumnDescriptor]
    public ExtCore_DescInteger PeriodEndDate
    {
      get { if (_PeriodEndDate == null) _PeriodEndDate = CreateDescInteger(_ID_PeriodEndDate, _CL_PeriodEndDate, "PeriodEndDate"); return _PeriodEndDate; }
    }
    [ColumnDescriptor]
    public ExtCore_DescInteger DateSigned
    {
      // DateSigned has ID 18948, placed between the retired columns 18947 and 18949 rather than
      // next to the other dates.
      get { if (_DateSigned == null) _DateSigned = CreateDescInteger(_ID_DateSigned, _CL_DateSigned, "DateSigned"); return _DateSigned; }
    }
    /// <summary>
    /// Starts the string columns. Each CreateDescString call takes one more argument than the bool,
    /// decimal and integer factories: a trailing integer that differs per column.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescString FormType
    {
      // First read calls CreateDescString(18856, "CL018856", "FormType", 4) and caches the result.
      // Among the string getters, FormType, ReportCode and ElectionCode pass trailing values of 4,
      // 3 and 5. The state-code columns pass 2.
      get { if (_FormType == null) _FormType = CreateDescString(_ID_FormType, _CL_FormType, "FormType", 4); return _FormType; }
    }
    [ColumnDescriptor]
    public ExtCore_DescString FecCommitteeId
    {
      // Passes 9 as the trailing value, the same as ZipCode.
      get { if (_FecCommitteeId == null) _FecCommitteeId = CreateDescString(_ID_FecCommitteeId, _CL_FecCommitteeId, "FecCommitteeId", 9); return _FecCommitteeId; }
    }
    [ColumnDescriptor]
    public ExtCore_DescString CommitteeName
    {
      // Passes 200, the largest trailing value of any string column here; the street lines pass 34
      // and City 30.
      get { if (_CommitteeName == null) _CommitteeName = CreateDescString(_ID_CommitteeName, _CL_CommitteeName, "CommitteeName", 200); return _CommitteeName; }
    }
    [ColumnDescriptor]
    public ExtCore_DescString Street1
    {
      get { if (_Street1 == null) _Street1 = CreateDescString(_ID_Street1, _CL_Street1, "Street1", 34); return _Street1; }
    }
    [ColumnDescriptor]
    public ExtCore_DescString Street2
    {
      get { if (_Street2 == null) _Street2 = CreateDescString(_ID_Street2, _CL_Street2, "Street2", 34); return _Street2; }
    }
    [ColumnDescriptor]
    public ExtCore_DescString City
    {
      get { if (_City == null) _City = CreateDescString(_ID_City, _CL_City, "City", 30); return _City; }
    }
    [ColumnDescriptor]
    public ExtCore_DescString State
    {
      // State passes 2, as do ElectionState and StateOfElection. Those are three separate columns
      // with IDs 18862, 18865 and 18870.
      get { if (_State == null) _State = CreateDescString(_ID_State, _CL_State, "State", 2); return _State; }
    }
    [ColumnDescriptor]
    public ExtCore_DescString ZipCode
    {
      get { if (_ZipCode == null) _ZipCode = CreateDescString(_ID_ZipCode, _CL_ZipCode, "ZipCode", 9); return _ZipCode; }
    }
    [ColumnDescriptor]
    public ExtCore_DescString ElectionState
    {
      // ElectionState and StateOfElection are distinct columns with their own descriptors and
      // constants. Setting one does not affect the other.
      get { if (_ElectionState == null) _ElectionState = CreateDescString(_ID_ElectionState, _CL_ElectionState, "ElectionState", 2); return _ElectionState; }
    }
    [ColumnDescriptor]
    public ExtCore_DescString ReportCode
    {
      get { if (_ReportCode == null) _ReportCode = CreateDescString(_ID_ReportCode, _CL_ReportCode, "ReportCode", 3); return _ReportCode; }
    }
    [ColumnDescriptor]
    public ExtCore_DescString ElectionCode
    {
      get { if (_ElectionCode == null) _ElectionCode = CreateDescString(_ID_ElectionCode, _CL_ElectionCode, "ElectionCode", 5); return _ElectionCode; }
    }
    [ColumnDescriptor]
    public ExtCore_DescString StateOfElection
    {
      get { if (_StateOfElection == null) _StateOfElection = CreateDescString(_ID_StateOfElection, _CL_StateOfElection, "StateOfElection", 2); return _StateOfElection; }
    }
    /// <summary>
    /// The five treasurer name columns use IDs 44583 through 44587, outside the 188xx run used by
    /// the other live columns. Their column names follow the same rule, for example "CL044583".
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescString TreasurerLastName
    {
      get { if (_TreasurerLastName == null) _TreasurerLastName = CreateDescString(_ID_TreasurerLastName, _CL_TreasurerLastName, "TreasurerLastName", 30); return _TreasurerLastName; }
    }
    [ColumnDescriptor]
    public ExtCore_DescString TreasurerFirstName
    {
      // First and middle name pass 20, the last name 30, and prefix and suffix 10 each.
      get { if (_TreasurerFirstName == null) _TreasurerFirstName = CreateDescString(_ID_TreasurerFirstName, _CL_TreasurerFirstName, "TreasurerFirstName", 20); return _TreasurerFirstName; }
    }
    [ColumnDescriptor]
    public ExtCore_DescString TreasurerMiddleName
    {
      get { if (_TreasurerMiddleName == null) _TreasurerMiddleName = CreateDescString(_ID_TreasurerMiddleName, _CL_TreasurerMiddleName, "TreasurerMiddleName", 20); return _TreasurerMiddleName; }
    }
    [ColumnDescriptor]
    public ExtCore_DescString TreasurerPrefix
    {
      get { if (_TreasurerPrefix == null) _TreasurerPrefix = CreateDescString(_ID_TreasurerPrefix, _CL_TreasurerPrefix, "TreasurerPrefix", 10); return _TreasurerPrefix; }
    }
    [ColumnDescriptor]
    public ExtCore_DescString TreasurerSuffix
    {
      get { if (_TreasurerSuffix == null) _TreasurerSuffix = CreateDescString(_ID_TreasurerSuffix, _CL_TreasurerSuffix, "TreasurerSuffix", 10); return _TreasurerSuffix; }
    }

    #region Retired

    /// <summary>
    /// Each of these 19 private readonly fields carries a RetiredColumnDescriptor attribute with an
    /// ID and a column name. The values repeat the matching _ID_ and _CL_ constants as literals, so
    /// a change to one must be copied to the other. No property exposes these fields. They are
    /// still returned by GetReflectionInfo, whose field query includes non-public instance fields.
    /// </summary>
    [RetiredColumnDescriptor(18871, "CL018871")] readonly private ExtCore_DescBool v6_1_Unusedd_oldFM3_016;
    [RetiredColumnDescriptor(18872, "CL018872")] readonly private ExtCore_DescBool v6_1_Unusedd_oldFM3_017;
    [RetiredColumnDescriptor(18873, "CL018873")] readonly private ExtCore_DescBool v6_1_Unusedd_oldFM3_018;
    [RetiredColumnDescriptor(18874, "CL018874")] readonly private ExtCore_DescBool v6_1_Unusedd_oldFM3_019;
    [RetiredColumnDescriptor(18947, "CL018947")] readonly private ExtCore_DescString v6_1_Unusedd_oldFM3_092;
    [RetiredColumnDescriptor(18950, "CL018950")] readonly private ExtCore_DescString v6_1_Unusedd_oldFM3_095;
    /// <summary>
    /// The v6_4 group mixes IDs from both ranges: 18949, 18951 to 18957, and 44588 to 44592. The
    /// 445xx values follow directly after the live treasurer IDs 44583 to 44587.
    /// </summary>
    [RetiredColumnDescriptor(18949, "CL018949")] readonly private ExtCore_DescString v6_4_unusedd_v6_1_FM3_024;
    [RetiredColumnDescriptor(44588, "CL044588")] readonly private ExtCore_DescString v6_4_unusedd_v6_1_FM3_025;
    [RetiredColumnDescriptor(44589, "CL044589")] readonly private ExtCore_DescString v6_4_unusedd_v6_1_FM3_026;
    [RetiredColumnDescriptor(44590, "CL044590")] readonly private ExtCore_DescString v6_4_unusedd_v6_1_FM3_027;
    [RetiredColumnDescriptor(44591, "CL044591")] readonly private ExtCore_DescString v6_4_unusedd_v6_1_FM3_028;
    [RetiredColumnDescriptor(44592, "CL044592")] readonly private ExtCore_DescString v6_4_unusedd_v6_1_FM3_029;
    [RetiredColumnDescriptor(18951, "CL018951")] readonly private ExtCore_DescString v6_4_unusedd_v6_1_FM3_030;
    /// <summary>
    /// These six retired fields use decimal descriptors; the earlier ones in this group use string
    /// or bool descriptors.
    /// </summary>
    [RetiredColumnDescriptor(18952, "CL018952")] readonly private ExtCore_DescDecimal v6_4_unusedd_v6_1_FM3_101;
    [RetiredColumnDescriptor(18953, "CL018953")] readonly private ExtCore_DescDecimal v6_4_unusedd_v6_1_FM3_102;
    [RetiredColumnDescriptor(18954, "CL018954")] readonly private ExtCore_DescDecimal v6_4_unusedd_v6_1_FM3_103;
    [RetiredColumnDescriptor(18955, "CL018955")] readonly private ExtCore_DescDecimal v6_4_unusedd_v6_1_FM3_104;
    [RetiredColumnDescriptor(18956, "CL018956")] readonly private ExtCore_DescDecimal v6_4_unusedd_v6_1_FM3_105;
    [RetiredColumnDescriptor(18957, "CL018957")] readonly private ExtCore_DescDecimal v6_4_unusedd_v6_1_FM3_106;

    #endregion Retired

    #endregion Properties

    #region Private fields to support Properties

    /// <summary>
    /// Each live column property caches its descriptor in one of these fields. They are protected
    /// rather than private, so a subclass can read them or replace them. A field is null until its
    /// property is first read. Code that uses a field directly, bypassing the property, must handle
    /// that null.
    /// </summary>
    protected ExtCore_DescBool _ChangeOfAddress;
    protected ExtCore_DescDecimal _Line06a_ColA_Contributions;
    protected ExtCore_DescDecimal _Line06b_ColA_Refunds;
    protected ExtCore_DescDecimal _Line06c_ColA_NetContributions;
    protected ExtCore_DescDecimal _Line07a_ColA_Expenditures;
    protected ExtCore_DescDecimal _Line07b_ColA_ExpenditureOffsets;
    protected ExtCore_DescDecimal _Line07c_ColA_NetExpenditures;
    protected ExtCore_DescDecimal _Line08_EndingCashBalance;
    protected ExtCore_DescDecimal _Line09_DebtsReceivable;
    protected ExtCore_DescDecimal _Line10_DebtsPayable;
    protected ExtCore_DescDecimal _Line11ai_ColA_ItemizedIndividualContributions;
    protected ExtCore_DescDecimal _Line11aii_ColA_UnitemizedIndividualContributions;
    protected ExtCore_DescDecimal _Line11aiii_ColA_IndividualContributions;
    protected ExtCore_DescDecimal _Line11b_ColA_PoliticalPartyContributions;
    protected ExtCore_DescDecimal _Line11c_ColA_PoliticalCommitteeContributions;
    protected ExtCore_DescDecimal _Line11d_ColA_CandidateContributions;
    protected ExtCore_DescDecimal _Line11e_ColA_TotalContributions;
    protected ExtCore_DescDecimal _Line12_ColA_TransfersIn;
    protected ExtCore_DescDecimal _Line13a_ColA_LoansMadeOrGuaranteedByCandidate;
    protected ExtCore_DescDecimal _Line13b_ColA_OtherLoans;
    protected ExtCore_DescDecimal _Line13c_ColA_TotalLoans;
    protected ExtCore_DescDecimal _Line14_ColA_ExpenditureOffsets;
    protected ExtCore_DescDecimal _Line15_ColA_OtherReceipts;
    protected ExtCore_DescDecimal _Line16_ColA_TotalReceipts;
    protected ExtCore_DescDecimal _Line17_ColA_Expenditures;
    protected ExtCore_DescDecimal _Line18_ColA_TransfersOut;
    protected ExtCore_DescDecimal _Line19a_ColA_LoanPaymentsForLoansMadeOrGuarantedByCandidate;
    protected ExtCore_DescDecimal _Line19b_ColA_LoanPaymentsForOtherLoans;
    protected ExtCore_DescDecimal _Line19c_ColA_TotalLoanPayments;
    protected ExtCore_DescDecimal _Line20a_ColA_RefundsToIndividuals;
    protected ExtCore_DescDecimal _Line20b_ColA_RefundsToPoliticalParties;
    protected ExtCore_DescDecimal _Line20c_ColA_RefundsToPoliticalCommittees;
    protected ExtCore_DescDecimal _Line20d_ColA_TotalRefunds;
    protected ExtCore_DescDecimal _Line21_ColA_OtherDisbursements;
    protected ExtCore_DescDecimal _Line22_ColA_TotalDisbursements;
    protected ExtCore_DescDecimal _Line23_BeginningCashBalance;
    protected ExtCore_DescDecimal _Line24_Receipts;
    protected ExtCore_DescDecimal _Line25_SubTotal;
    protected ExtCore_DescDecimal _Line26_Disbursements;
    protected ExtCore_DescDecimal _Line27_EndingCashBalance;
    /// <summary>
    /// The column B fields follow the same order as the column B properties and constants; the
    /// names must match exactly for the getters to compile.
    /// </summary>
    protected ExtCore_DescDecimal _Line06a_ColB_Contributions;
    protected ExtCore_DescDecimal _Line06b_ColB_Refunds;
    protected ExtCore_DescDecimal _Line06c_ColB_NetContributions;
    protected ExtCore_DescDecimal _Line07a_ColB_Expenditures;
    protected ExtCore_DescDecimal _Line07b_ColB_ExpenditureOffsets;
    protected ExtCore_DescDecimal _Line07c_ColB_NetExpenditures;
    protected ExtCore_DescDecimal _Line11ai_ColB_ItemizedIndividualContributions;
    protected ExtCore_DescDecimal _Line11aii_ColB_UnitemizedIndividualContributions;
    protected ExtCore_DescDecimal _Line11aiii_ColB_IndividualContributions;
    protected ExtCore_DescDecimal _Line11b_ColB_PoliticalPartyContributions;
    protected ExtCore_DescDecimal _Line11c_ColB_PoliticalCommitteeContributions;
    protected ExtCore_DescDecimal _Line11d_ColB_CandidateContributions;
    protected ExtCore_DescDecimal _Line11e_ColB_TotalContributions;
    protected ExtCore_DescDecimal _Line12_ColB_TransfersIn;
    protected ExtCore_DescDecimal _Line13a_ColB_LoansMadeOrGuaranteedByCandidate;
    protected ExtCore_DescDecimal _Line13b_ColB__OtherLoans;
    protected ExtCore_DescDecimal _Line13c_ColB_TotalLoans;
    protected ExtCore_DescDecimal _Line14_ColB_ExpenditureOffsets;
    protected ExtCore_DescDecimal _Line15_ColB_OtherReceipts;
    protected ExtCore_DescDecimal _Line16_ColB_TotalReceipts;
    protected ExtCore_DescDecimal _Line17_ColB_Expenditures;
    protected ExtCore_DescDecimal _Line18_ColB_TransfersOut;
    protected ExtCore_DescDecimal _Line19a_ColB_LoanPaymentsForLoansMadeOrGuaranteedByCandidate;
    protected ExtCore_DescDecimal _Line19b_ColB_LoanPaymentsForOtherLoans;
    protected ExtCore_DescDecimal _Line19c_ColB_TotalLoanPayments;
    protected ExtCore_DescDecimal _Line20a_ColB_RefundsToIndividuals;
    protected ExtCore_DescDecimal _Line20b_ColB_RefundsToPoliticalParties;
    protected ExtCore_DescDecimal _Line20c_ColB_RefundsToPoliticalCommittees;
    protected ExtCore_DescDecimal _Line20d_ColB_TotalRefunds;
    protected ExtCore_DescDecimal _Line21_ColB_OtherDisbursements;
    protected ExtCore_DescDecimal _Line22_ColB_TotalDisbursements;
    /// <summary>
    /// Seven integer fields. _FM3_RptId shares its object with the inherited descintegerOwnerKey
    /// once the FM3_RptId getter has run.
    /// </summary>
    protected ExtCore_DescInteger _FM3_Identity;
    protected ExtCore_DescInteger _FM3_RptId;
    protected ExtCore_DescInteger _ElectionDistrict;
    protected ExtCore_DescInteger _ElectionDate;
    protected ExtCore_DescInteger _PeriodBeginDate;
    protected ExtCore_DescInteger _PeriodEndDate;
    protected ExtCore_DescInteger _DateSigned;
    /// <summary>
    /// Seventeen string fields, one for each string column property, in the same order as the
    /// properties.
    /// </summary>
    protected ExtCore_DescString _FormType;
    protected ExtCore_DescString _FecCommitteeId;
    protected ExtCore_DescString _CommitteeName;
    protected ExtCore_DescString _Street1;
    protected ExtCore_DescString _Street2;
    protected ExtCore_DescString _City;
    protected ExtCore_DescString _State;
    protected ExtCore_DescString _ZipCode;
    protected ExtCore_DescString _ElectionState;
    protected ExtCore_DescString _ReportCode;
    protected ExtCore_DescString _ElectionCode;
    protected ExtCore_DescString _StateOfElection;
    protected ExtCore_DescString _TreasurerLastName;
    protected ExtCore_DescString _TreasurerFirstName;
    protected ExtCore_DescString _TreasurerMiddleName;
    protected ExtCore_DescString _TreasurerPrefix;
    protected ExtCore_DescString _TreasurerSuffix;

    #endregion Private fields to support Properties

    #region Column Constants

    /// <summary>
    /// Each column has a numeric ID here and a column name in the _CL_ block below. The name is
    /// "CL" followed by the ID padded with zeros to six digits: 18959 becomes "CL018959" and 44583
    /// becomes "CL044583". The two are written out by hand, so changing one means changing the
    /// other. Within 18856 through 18959, every number belongs to either a live or a retired column
    /// of this table.
    /// </summary>
    public const int _ID_FM3_Identity = 18959;
    /// <summary>
    /// SelectRowsForReport(int) does not use this constant. It embeds the matching column name
    /// "CL018958" as a literal, so changing this ID would leave that method filtering on the old
    /// column.
    /// </summary>
    public const int _ID_FM3_RptId = 18958;
    /// <summary>
    /// The retired IDs are listed among the live ones. Each matches the first argument of the
    /// RetiredColumnDescriptor attribute on the field with the same suffix.
    /// </summary>
    public const int _ID_v6_1_Unusedd_oldFM3_016 = 18871;
    public const int _ID_v6_1_Unusedd_oldFM3_017 = 18872;
    public const int _ID_v6_1_Unusedd_oldFM3_018 = 18873;
    public const int _ID_v6_1_Unusedd_oldFM3_019 = 18874;
    public const int _ID_v6_1_Unusedd_oldFM3_092 = 18947;
    public const int _ID_v6_1_Unusedd_oldFM3_095 = 18950;
    public const int _ID_FormType = 18856;
    public const int _ID_FecCommitteeId = 18857;
    public const int _ID_CommitteeName = 18858;
    public const int _ID_ChangeOfAddress = 18864;
    public const int _ID_Street1 = 18859;
    public const int _ID_Street2 = 18860;
    public const int _ID_City = 18861;
    public const int _ID_State = 18862;
    public const int _ID_ZipCode = 18863;
    public const int _ID_ElectionState = 18865;
    public const int _ID_ElectionDistrict = 18866;
    public const int _ID_ReportCode = 18867;
    public const int _ID_ElectionCode = 18868;
    public const int _ID_ElectionDate = 18869;
    public const int _ID_StateOfElection = 18870;
    public const int _ID_PeriodBeginDate = 18875;
    public const int _ID_PeriodEndDate = 18876;
    /// <summary>
    /// The treasurer name IDs are the only live ones above 18959. They run consecutively from 44583
    /// to 44587.
    /// </summary>
    public const int _ID_TreasurerLastName = 44583;
    public const int _ID_TreasurerFirstName = 44584;
    public const int _ID_TreasurerMiddleName = 44585;
    public const int _ID_TreasurerPrefix = 44586;
    public const int _ID_TreasurerSuffix = 44587;
    public const int _ID_DateSigned = 18948;
    /// <summary>
    /// The money line IDs run consecutively from 18877 for Line06a column A through 18946 for
    /// Line22 column B. They follow the order in which the properties are declared.
    /// </summary>
    public const int _ID_Line06a_ColA_Contributions = 18877;
    public const int _ID_Line06b_ColA_Refunds = 18878;
    public const int _ID_Line06c_ColA_NetContributions = 18879;
    public const int _ID_Line07a_ColA_Expenditures = 18880;
    public const int _ID_Line07b_ColA_ExpenditureOffsets = 18881;
    public const int _ID_Line07c_ColA_NetExpenditures = 18882;
    public const int _ID_Line08_EndingCashBalance = 18883;
    public const int _ID_Line09_DebtsReceivable = 18884;
    public const int _ID_Line10_DebtsPayable = 18885;
    public const int _ID_Line11ai_ColA_ItemizedIndividualContributions = 18886;
    public const int _ID_Line11aii_ColA_UnitemizedIndividualContributions = 18887;
    public const int _ID_Line11aiii_ColA_IndividualContributions = 18888;
    public const int _ID_Line11b_ColA_PoliticalPartyContributions = 18889;
    public const int _ID_Line11c_ColA_PoliticalCommitteeContributions = 18890;
    public const int _ID_Line11d_ColA_CandidateContributions = 18891;
    public const int _ID_Line11e_ColA_TotalContributions = 18892;
    public const int _ID_Line12_ColA_TransfersIn = 18893;
    public const int _ID_Line13a_ColA_LoansMadeOrGuaranteedByCandidate = 18894;
    public const int _ID_Line13b_ColA_OtherLoans = 18895;
    public const int _ID_Line13c_ColA_TotalLoans = 18896;
    public const int _ID_Line14_ColA_ExpenditureOffsets = 18897;
    public const int _ID_Line15_ColA_OtherReceipts = 18898;
    public const int _ID_Line16_ColA_TotalReceipts = 18899;
    public const int _ID_Line17_ColA_Expenditures = 18900;
    public const int _ID_Line18_ColA_TransfersOut = 18901;
    public const int _ID_Line19a_ColA_LoanPaymentsForLoansMadeOrGuarantedByCandidate = 18902;
    public const int _ID_Line19b_ColA_LoanPaymentsForOtherLoans = 18903;
    public const int _ID_Line19c_ColA_TotalLoanPayments = 18904;
    public const int _ID_Line20a_ColA_RefundsToIndividuals = 18905;
    public const int _ID_Line20b_ColA_RefundsToPoliticalParties = 18906;
    public const int _ID_Line20c_ColA_RefundsToPoliticalCommittees = 18907;
    public const int _ID_Line20d_ColA_TotalRefunds = 18908;
    public const int _ID_Line21_ColA_OtherDisbursements = 18909;
    public const int _ID_Line22_ColA_TotalDisbursements = 18910;
    public const int _ID_Line23_BeginningCashBalance = 18911;
    public const int _ID_Line24_Receipts = 18912;
    public const int _ID_Line25_SubTotal = 18913;
    public const int _ID_Line26_Disbursements = 18914;
    public const int _ID_Line27_EndingCashBalance = 18915;
    public const int _ID_Line06a_ColB_Contributions = 18916;
    public const int _ID_Line06b_ColB_Refunds = 18917;
    public const int _ID_Line06c_ColB_NetContributions = 18918;
    public const int _ID_Line07a_ColB_Expenditures = 18919;
    public const int _ID_Line07b_ColB_ExpenditureOffsets = 18920;
    public const int _ID_Line07c_ColB_NetExpenditures = 18921;
    public const int _ID_Line11ai_ColB_ItemizedIndividualContributions = 18922;
    public const int _ID_Line11aii_ColB_UnitemizedIndividualContributions = 18923;
    public const int _ID_Line11aiii_ColB_IndividualContributions = 18924;
    public const int _ID_Line11b_ColB_PoliticalPartyContributions = 18925;
    public const int _ID_Line11c_ColB_PoliticalCommitteeContributions = 18926;
    public const int _ID_Line11d_ColB_CandidateContributions = 18927;
    public const int _ID_Line11e_ColB_TotalContributions = 18928;
    public const int _ID_Line12_ColB_TransfersIn = 18929;
    public const int _ID_Line13a_ColB_LoansMadeOrGuaranteedByCandidate = 18930;
    public const int _ID_Line13b_ColB__OtherLoans = 18931;
    public const int _ID_Line13c_ColB_TotalLoans = 18932;
    public const int _ID_Line14_ColB_ExpenditureOffsets = 18933;
    public const int _ID_Line15_ColB_OtherReceipts = 18934;
    public const int _ID_Line16_ColB_TotalReceipts = 18935;
    public const int _ID_Line17_ColB_Expenditures = 18936;
    public const int _ID_Line18_ColB_TransfersOut = 18937;
    public const int _ID_Line19a_ColB_LoanPaymentsForLoansMadeOrGuaranteedByCandidate = 18938;
    public const int _ID_Line19b_ColB_LoanPaymentsForOtherLoans = 18939;
    public const int _ID_Line19c_ColB_TotalLoanPayments = 18940;
    public const int _ID_Line20a_ColB_RefundsToIndividuals = 18941;
    public const int _ID_Line20b_ColB_RefundsToPoliticalParties = 18942;
    public const int _ID_Line20c_ColB_RefundsToPoliticalCommittees = 18943;
    public const int _ID_Line20d_ColB_TotalRefunds = 18944;
    public const int _ID_Line21_ColB_OtherDisbursements = 18945;
    public const int _ID_Line22_ColB_TotalDisbursements = 18946;
    /// <summary>
    /// The v6_4 retired ID constants. Their values equal the first attribute arguments on the
    /// matching private fields, such as 18949 for v6_4_unusedd_v6_1_FM3_024.
    /// </summary>
    public const int _ID_v6_4_unusedd_v6_1_FM3_024 = 18949;
    public const int _ID_v6_4_unusedd_v6_1_FM3_025 = 44588;
    public const int _ID_v6_4_unusedd_v6_1_FM3_026 = 44589;
    public const int _ID_v6_4_unusedd_v6_1_FM3_027 = 44590;
    public const int _ID_v6_4_unusedd_v6_1_FM3_028 = 44591;
    public const int _ID_v6_4_unusedd_v6_1_FM3_029 = 44592;
    public const int _ID_v6_4_unusedd_v6_1_FM3_030 = 18951;
    public const int _ID_v6_4_unusedd_v6_1_FM3_101 = 18952;
    public const int _ID_v6_4_unusedd_v6_1_FM3_102 = 18953;
    public const int _ID_v6_4_unusedd_v6_1_FM3_103 = 18954;
    public const int _ID_v6_4_unusedd_v6_1_FM3_104 = 18955;
    public const int _ID_v6_4_unusedd_v6_1_FM3_105 = 18956;
    public const int _ID_v6_4_unusedd_v6_1_FM3_106 = 18957;

    /// <summary>
    /// Column names used in SQL. Each is "CL" followed by the six-digit zero-padded form of the
    /// matching _ID_ constant.
    /// </summary>
    public const string _CL_FM3_Identity = "CL018959";
    /// <summary>
    /// The same text appears as a literal inside SelectRowsForReport(int). Keep the two in step if
    /// this value changes.
    /// </summary>
    public const string _CL_FM3_RptId = "CL018958";
    public const string _CL_v6_1_Unusedd_oldFM3_016 = "CL018871";
    public const string _CL_v6_1_Unusedd_oldFM3_017 = "CL018872";
    public const string _CL_v6_1_Unusedd_oldFM3_018 = "CL018873";
    public const string _CL_v6_1_Unusedd_oldFM3_019 = "CL018874";
    public const string _CL_v6_1_Unusedd_oldFM3_092 = "CL018947";
    public const string _CL_v6_1_Unusedd_oldFM3_095 = "CL018950";
    public const string _CL_FormType = "CL018856";
    public const string _CL_FecCommitteeId = "CL018857";
    public const string _CL_CommitteeName = "CL018858";
    public const string _CL_ChangeOfAddress = "CL018864";
    public const string _CL_Street1 = "CL018859";
    public const string _CL_Street2 = "CL018860";
    public const string _CL_City = "CL018861";
    public const string _CL_State = "CL018862";
    public const string _CL_ZipCode = "CL018863";
    public const string _CL_ElectionState = "CL018865";
    public const string _CL_ElectionDistrict = "CL018866";
    public const string _CL_ReportCode = "CL018867";
    public const string _CL_ElectionCode = "CL018868";
    public const string _CL_ElectionDate = "CL018869";
    public const string _CL_StateOfElection = "CL018870";
    public const string _CL_PeriodBeginDate = "CL018875";
    public const string _CL_PeriodEndDate = "CL018876";
    public const string _CL_TreasurerLastName = "CL044583";
    public const string _CL_TreasurerFirstName = "CL044584";
    public const string _CL_TreasurerMiddleName = "CL044585";
    public const string _CL_TreasurerPrefix = "CL044586";
    public const string _CL_TreasurerSuffix = "CL044587";
    public const string _CL_DateSigned = "CL018948";
    /// <summary>
    /// Column A names run from "CL018877" to "CL018915", following the IDs one for one.
    /// </summary>
    public const string _CL_Line06a_ColA_Contributions = "CL018877";
    public const string _CL_Line06b_ColA_Refunds = "CL018878";
    public const string _CL_Line06c_ColA_NetContributions = "CL018879";
    public const string _CL_Line07a_ColA_Expenditures = "CL018880";
    public const string _CL_Line07b_ColA_ExpenditureOffsets = "CL018881";
    public const string _CL_Line07c_ColA_NetExpenditures = "CL018882";
    public const string _CL_Line08_EndingCashBalance = "CL018883";
    public const string _CL_Line09_DebtsReceivable = "CL018884";
    public const string _CL_Line10_DebtsPayable = "CL018885";
    public const string _CL_Line11ai_ColA_ItemizedIndividualContributions = "CL018886";
    public const string _CL_Line11aii_ColA_UnitemizedIndividualContributions = "CL018887";
    public const string _CL_Line11aiii_ColA_IndividualContributions = "CL018888";
    public const string _CL_Line11b_ColA_PoliticalPartyContributions = "CL018889";
    public const string _CL_Line11c_ColA_PoliticalCommitteeContributions = "CL018890";
    public const string _CL_Line11d_ColA_CandidateContributions = "CL018891";
    public const string _CL_Line11e_ColA_TotalContributions = "CL018892";
    public const string _CL_Line12_ColA_TransfersIn = "CL018893";
    public const string _CL_Line13a_ColA_LoansMadeOrGuaranteedByCandidate = "CL018894";
    public const string _CL_Line13b_ColA_OtherLoans = "CL018895";
    public const string _CL_Line13c_ColA_TotalLoans = "CL018896";
    public const string _CL_Line14_ColA_ExpenditureOffsets = "CL018897";
    public const string _CL_Line15_ColA_OtherReceipts = "CL018898";
    public const string _CL_Line16_ColA_TotalReceipts = "CL018899";
    public const string _CL_Line17_ColA_Expenditures = "CL018900";
    public const string _CL_Line18_ColA_TransfersOut = "CL018901";
    public const string _CL_Line19a_ColA_LoanPaymentsForLoansMadeOrGuarantedByCandidate = "CL018902";
    public const string _CL_Line19b_ColA_LoanPaymentsForOtherLoans = "CL018903";
    public const string _CL_Line19c_ColA_TotalLoanPayments = "CL018904";
    public const string _CL_Line20a_ColA_RefundsToIndividuals = "CL018905";
    public const string _CL_Line20b_ColA_RefundsToPoliticalParties = "CL018906";
    public const string _CL_Line20c_ColA_RefundsToPoliticalCommittees = "CL018907";
    public const string _CL_Line20d_ColA_TotalRefunds = "CL018908";
    public const string _CL_Line21_ColA_OtherDisbursements = "CL018909";
    public const string _CL_Line22_ColA_TotalDisbursements = "CL018910";
    public const string _CL_Line23_BeginningCashBalance = "CL018911";
    public const string _CL_Line24_Receipts = "CL018912";
    public const string _CL_Line25_SubTotal = "CL018913";
    public const string _CL_Line26_Disbursements = "CL018914";
    public const string _CL_Line27_EndingCashBalance = "CL018915";
    /// <summary>
    /// Column B names run from "CL018916" to "CL018946", following the IDs one for one.
    /// </summary>
    public const string _CL_Line06a_ColB_Contributions = "CL018916";
    public const string _CL_Line06b_ColB_Refunds = "CL018917";
    public const string _CL_Line06c_ColB_NetContributions = "CL018918";
    public const string _CL_Line07a_ColB_Expenditures = "CL018919";
    public const string _CL_Line07b_ColB_ExpenditureOffsets = "CL018920";
    public const string _CL_Line07c_ColB_NetExpenditures = "CL018921";
    public const string _CL_Line11ai_ColB_ItemizedIndividualContributions = "CL018922";
    public const string _CL_Line11aii_ColB_UnitemizedIndividualContributions = "CL018923";
    public const string _CL_Line11aiii_ColB_IndividualContributions = "CL018924";
    public const string _CL_Line11b_ColB_PoliticalPartyContributions = "CL018925";
    public const string _CL_Line11c_ColB_PoliticalCommitteeContributions = "CL018926";
    public const string _CL_Line11d_ColB_CandidateContributions = "CL018927";
    public const string _CL_Line11e_ColB_TotalContributions = "CL018928";
    public const string _CL_Line12_ColB_TransfersIn = "CL018929";
    public const string _CL_Line13a_ColB_LoansMadeOrGuaranteedByCandidate = "CL018930";
    public const string _CL_Line13b_ColB__OtherLoans = "CL018931";
    public const string _CL_Line13c_ColB_TotalLoans = "CL018932";
    public const string _CL_Line14_ColB_ExpenditureOffsets = "CL018933";
    public const string _CL_Line15_ColB_OtherReceipts = "CL018934";
    public const string _CL_Line16_ColB_TotalReceipts = "CL018935";
    public const string _CL_Line17_ColB_Expenditures = "CL018936";
    public const string _CL_Line18_ColB_TransfersOut = "CL018937";
    public const string _CL_Line19a_ColB_LoanPaymentsForLoansMadeOrGuaranteedByCandidate = "CL018938";
    public const string _CL_Line19b_ColB_LoanPaymentsForOtherLoans = "CL018939";
    public const string _CL_Line19c_ColB_TotalLoanPayments = "CL018940";
    public const string _CL_Line20a_ColB_RefundsToIndividuals = "CL018941";
    public const string _CL_Line20b_ColB_RefundsToPoliticalParties = "CL018942";
    public const string _CL_Line20c_ColB_RefundsToPoliticalCommittees = "CL018943";
    public const string _CL_Line20d_ColB_TotalRefunds = "CL018944";
    public const string _CL_Line21_ColB_OtherDisbursements = "CL018945";
    public const string _CL_Line22_ColB_TotalDisbursements = "CL018946";

    /// <summary>
    /// The retired column names, each matching the second argument of the RetiredColumnDescriptor
    /// attribute on the field with the same suffix.
    /// </summary>
    public const string _CL_v6_4_unusedd_v6_1_FM3_024 = "CL018949";
    public const string _CL_v6_4_unusedd_v6_1_FM3_025 = "CL044588";
    public const string _CL_v6_4_unusedd_v6_1_FM3_026 = "CL044589";
    public const string _CL_v6_4_unusedd_v6_1_FM3_027 = "CL044590";
    public const string _CL_v6_4_unusedd_v6_1_FM3_028 = "CL044591";
    public const string _CL_v6_4_unusedd_v6_1_FM3_029 = "CL044592";
    public const string _CL_v6_4_unusedd_v6_1_FM3_030 = "CL018951";
    public const string _CL_v6_4_unusedd_v6_1_FM3_101 = "CL018952";
    public const string _CL_v6_4_unusedd_v6_1_FM3_102 = "CL018953";
    public const string _CL_v6_4_unusedd_v6_1_FM3_103 = "CL018954";
    public const string _CL_v6_4_unusedd_v6_1_FM3_104 = "CL018955";
    public const string _CL_v6_4_unusedd_v6_1_FM3_105 = "CL018956";
    public const string _CL_v6_4_unusedd_v6_1_FM3_106 = "CL018957";

    #endregion Column Constants

    #region Static Methods and Constants

    /// <summary>
    /// Created once when the class is initialized and never replaced, because it is static
    /// readonly. StaticData hands this same object to every instance.
    /// </summary>
    static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    /// <summary>
    /// Deletes the rows whose FM3_RptId equals intId on the connection the caller supplies. It
    /// builds its own table object, so no condition set on another instance leaks into the delete.
    /// For intId 42 the filter is FM3_RptId = 42. The method returns nothing, so the caller cannot
    /// learn from it how many rows were removed.
    /// </summary>
    public static void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
    {
      // A fresh instance is built with the one-argument constructor. Its descriptors are all
      // unbuilt, and it carries no earlier where condition.
      var sql = new TrlCore_SqlTable_FEC_Form3(context);
      // Reading sql.FM3_RptId builds that descriptor on this instance, and with it
      // descintegerOwnerKey. The condition goes through AltWhere, whereas the parameter overload
      // of SelectRowsForReport uses Where.
      sql.AltWhere(sql.FM3_RptId, "=", intId);
      // The delete runs only after the condition is set. Calling SqlDelete on this instance
      // without the AltWhere step would carry no report filter from this method.
      sql.SqlDelete(sqlconn);
    }

    #endregion Static Methods and Constants

    #region Methods

    /// <summary>
    /// Declares the table's one foreign key. Reading FM3_RptId here builds that descriptor, which
    /// also sets descintegerOwnerKey as a side effect.
    /// </summary>
    public override void DefineConstraints()
    {
      // Links FM3_RptId to column CL010770 of table TB010713, both named by literal strings rather
      // than constants.
      DefineConstraint_Foreign(FM3_RptId, "TB010713", "CL010770");
    }

    /// <summary>
    /// Returns the runtime type's properties and fields for the base class to inspect. GetType() is
    /// used, so a subclass instance reports its own members as well as inherited ones.
    /// GetProperties() with no flags returns only public properties. The field query adds
    /// non-public instance fields, so the protected backing fields and the private retired fields
    /// are included. Private fields declared in base classes are not returned by GetFields on a
    /// derived type.
    /// </summary>
    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() { return (this.GetType().GetProperties(), this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)); }

    /// <summary>
    /// An empty override, so this class registers no table references.
    /// </summary>
    [AutoUpdate]
    public override void RegisterTableReferences()
    {
    }

    /// <summary>
    /// Builds a select for the rows whose report column equals intId and returns the SQL text. The
    /// condition is assigned to strWhere outright, so any condition stored there before is replaced
    /// rather than combined. Calling it twice on one instance keeps only the second filter. The
    /// text also lives on in strSql until the next build.
    /// </summary>
    public string SelectRowsForReport(int intId)
    {
      // The integer is formatted into the text: intId 42 gives "CL018958=42", and -5 gives
      // "CL018958=-5". The column name is the literal, not _CL_FM3_RptId.
      strWhere = "CL018958=" + intId;
      // Sets the condition before SetSqlSelect runs, then returns whatever strSql holds after it.
      SetSqlSelect();
      return strSql;
    }

    /// <summary>
    /// Same purpose as the integer overload, but the report id arrives as an ExtCore_SqlParm
    /// instead of being written into the text. The condition is added through Where on the
    /// FM3_RptId descriptor rather than by assigning strWhere.
    /// </summary>
    public string SelectRowsForReport(ExtCore_SqlParm sqlparmReportId)
    {
      // Reading FM3_RptId builds the descriptor if needed. How this condition combines with one
      // set earlier on the same instance depends on Where in the base class.
      Where(FM3_RptId, "=", sqlparmReportId);
      SetSqlSelect();
      return strSql;
    }

    /// <summary>
    /// Fills in the table's identity for the ExtCore layer. The stored name "TB018855" follows the
    /// same "TB" plus six-digit padding as the column names, from TableId 18855.
    /// </summary>
    public override void SetTableInfo()
    {
      TableName = "TB018855";
      TableId = 18855;
      // Sets a view name and a display name alongside the stored table name. The three are
      // separate strings, and none is derived from another here.
      ViewName = "viewFEC_Form3";
      DisplayName = "FEC Form 3";
      SymbolicName = "FECForm3";
      // Sets TriggersSupplied to false for this table; what that flag controls is decided by the
      // base class.
      TriggersSupplied = false;
      // Adds the two application mode values through AddIfNeeded, a name that suggests a repeated
      // call of SetTableInfo does not add them twice.
      ApplicationModes.AddIfNeeded(43957);
      ApplicationModes.AddIfNeeded(44182);
      // Runs after every assignment above, so TableName, TableId, ViewName and ApplicationModes
      // already hold this table's values when SqlInitialize reads the instance.
      SqlInitialize();
    }

    #endregion Methods
  }
}
