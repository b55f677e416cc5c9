using System.Data.SqlClient;
using ExtCore;

namespace TrlCore
{
  /// <summary>
  /// Describes table TB019568. Each column is declared three ways: an integer ID, a column name
  /// built from that ID, and a lazily created descriptor property. All three must agree for every
  /// column, and a column's descriptor must be built from its own ID and name pair.
  /// </summary>
  [AutoUpdate]
  [SqlTable]
  public class TrlCore_SqlTable_FEC_Form3X : TrlCore_SqlTable
  {
    //=========================================================================
    public new TrlCore_Context context
    { get { return ((TrlCore_Context)base.context); } }
    //=========================================================================
    public override ExtCore_SqlTableStaticData StaticData
    { get { return _StaticData; } }
    //=========================================================================
    public const int _ID_F3X_Identity = 19688;
    /// <summary>
    /// The IDs do not follow the order of the form lines: ColA runs 19585–19629, ColB 19630–19673,
    /// the 30-series and 18b/18c lines sit at 19676–19687, and the treasurer name parts at
    /// 44625–44629. Column names are derived from these numbers, so renumbering one renames its
    /// column.
    /// </summary>
    public const int _ID_F3X_RptId = 19689;
    public const int _ID_FormType = 19569;
    public const int _ID_FecNumber = 19570;
    public const int _ID_CommitteeName = 19571;
    /// <summary>
    /// ChangeOfAddress is 19577 and QualifiedCommittee is 19578, which falls between ZipCode and
    /// ReportCode. Declaration order says nothing about ID order.
    /// </summary>
    public const int _ID_ChangeOfAddress = 19577;
    public const int _ID_Street1 = 19572;
    public const int _ID_Street2 = 19573;
    public const int _ID_City = 19574;
    public const int _ID_State = 19575;
    public const int _ID_ZipCode = 19576;
    public const int _ID_ReportCode = 19579;
    public const int _ID_ElectionCode = 19580;
    public const int _ID_ElectionDate = 19581;
    public const int _ID_ElectionState = 19582;
    public const int _ID_PeriodBeginDate = 19583;
    public const int _ID_PeriodEndDate = 19584;
    public const int _ID_QualifiedCommittee = 19578;
    /// <summary>
    /// The treasurer name parts share the table with the 19xxx columns, but their IDs come from a
    /// separate range. Their column names keep the same six-digit padding, for example 44625 →
    /// "CL044625".
    /// </summary>
    public const int _ID_TreasurerLastName = 44625;
    public const int _ID_TreasurerFirstName = 44626;
    public const int _ID_TreasurerMiddleName = 44627;
    public const int _ID_TreasurerPrefix = 44628;
    public const int _ID_TreasurerSuffix = 44629;
    public const int _ID_DateSigned = 19675;
    public const int _ID_Line06b_ColA_BeginningCashBalance = 19585;
    public const int _ID_Line06c_ColA_TotalReceipts = 19586;
    public const int _ID_Line06d_ColA_SubTotal = 19587;
    public const int _ID_Line07_ColA_TotalDisbursements = 19588;
    public const int _ID_Line08_ColA_EndingCashBalance = 19589;
    public const int _ID_Line09_ColA_DebtsTo = 19590;
    public const int _ID_Line10_ColA_DebtsBy = 19591;
    public const int _ID_Line11ai_ColA_ItemizedContributionsFromIndividuals = 19592;
    public const int _ID_Line11aii_ColA_UnitemizedContributionsFromIndividuals = 19593;
    /// <summary>
    /// The ColA total of individual contributions is named Line11, while its ColB counterpart is
    /// Line11aiii (19638). Code that pairs the columns by name has to allow for this.
    /// </summary>
    public const int _ID_Line11_ColA_TotalContributionsFromIndividuals = 19594;
    public const int _ID_Line11b_ColA_ContributionsFromPoliticalPartyCommittees = 19595;
    public const int _ID_Line11c_ColA_ContributionsFromOtherPoliticalCommittees = 19596;
    public const int _ID_Line11d_ColA_TotalContributions = 19597;
    public const int _ID_Line12_ColA_TransfersFromAffiliatedAndOtherPartyCommittees = 19598;
    public const int _ID_Line13_ColA_LoansReceived = 19599;
    public const int _ID_Line14_ColA_LoanPaymentsReceived = 19600;
    public const int _ID_Line15_ColA_OffsetsToOperatingExpenditures = 19601;
    public const int _ID_Line16_ColA_FederalContributionRefunds = 19602;
    public const int _ID_Line17_ColA_OtherFederalReceipts = 19603;
    public const int _ID_Line18a_ColA_TransfersFromNonFederalAccountH3 = 19604;
    public const int _ID_Line18b_ColA_TransfersFromNonFederalAccountH5Levin = 19676;
    public const int _ID_Line18c_ColA_TotalNonFederalTransfers = 19677;
    public const int _ID_Line19_ColA_TotalReceipts = 19605;
    public const int _ID_Line20_ColA_TotalFederalReceipts = 19606;
    public const int _ID_Line21ai_ColA_OperatingExpendituresFederalShare = 19607;
    public const int _ID_Line21aii_ColA_OperatingExpendituresNonFederalShare = 19608;
    public const int _ID_Line21b_ColA_OtherFederalOperatingExpenditures = 19609;
    public const int _ID_Line21c_ColA_TotalOperatingExpenditures = 19610;
    public const int _ID_Line22_ColA_TransferToAffiliatedAndOtherPartyCommittees = 19611;
    public const int _ID_Line23_ColA_ContributionsToFederalCandidateCommittees = 19612;
    public const int _ID_Line24_ColA_IndependentExpenditures = 19613;
    public const int _ID_Line25_ColA_CoordinatedExpendituresMadeByPartyCommittees = 19614;
    public const int _ID_Line26_ColA_LoanRepaymentsMade = 19615;
    public const int _ID_Line27_ColA_LoansMade = 19616;
    public const int _ID_Line28a_ColA_ContributionRefundsToIndividuals = 19617;
    public const int _ID_Line28b_ColA_ContributionRefundsToPoliticalPartyCommittees = 19618;
    /// <summary>
    /// This ID constant has a shorter name than its column-name constant
    /// (_CL_Line28c_ColA_ContributionRefundsToOtherPoliticalCommittees). Both hold 19619, and the
    /// Line28c ColA descriptor is built from this pair.
    /// </summary>
    public const int _ID_Line28c_ColA_OtherPoliticalCommittees = 19619;
    public const int _ID_Line28d_ColA_TotalContributionRefunds = 19620;
    public const int _ID_Line29_ColA_OtherDisbursements = 19621;
    public const int _ID_Line30ai_ColA_SharedFederalActivityH6FedShare = 19678;
    public const int _ID_Line30aii_ColA_SharedFederalActivityH6NonFed = 19679;
    public const int _ID_Line30b_ColA_NonAllocable100PctFedElectionActivity = 19680;
    public const int _ID_Line30c_ColA_TotalFederalElectionActivity = 19681;
    public const int _ID_Line31_ColA_TotalDisbursements = 19622;
    public const int _ID_Line32_ColA_TotalFederalDisbursements = 19623;
    public const int _ID_Line33_ColA_TotalContributions = 19624;
    public const int _ID_Line34_ColA_TotalContributionRefunds = 19625;
    public const int _ID_Line35_ColA_NetContributions = 19626;
    public const int _ID_Line36_ColA_TotalFederalOperatingExpenditures = 19627;
    public const int _ID_Line37_ColA_OffsetsToOperatingExpenditures = 19628;
    public const int _ID_Line38_ColA_NetOperatingExpenditures = 19629;
    /// <summary>
    /// Line6a exists only in ColB. YearForLine6a (19631) is stored beside it as a separate integer
    /// column.
    /// </summary>
    public const int _ID_Line6a_ColB_CashOnHandJan1 = 19630;
    public const int _ID_YearForLine6a = 19631;
    public const int _ID_Line6c_ColB_TotalReceipts = 19632;
    public const int _ID_Line6d_ColB_Subtotal = 19633;
    public const int _ID_Line07_ColB_TotalDisbursements = 19634;
    public const int _ID_Line08_ColB_EndingCashBalance = 19635;
    public const int _ID_Line11ai_ColB_ItemizedContributionsFromIndividuals = 19636;
    public const int _ID_Line11aii_ColB_UnitemizedContributionsFromIndividuals = 19637;
    public const int _ID_Line11aiii_ColB_TotalContributionsFromIndividuals = 19638;
    public const int _ID_Line11b_ColB_ContributionsFromPoliticalPartyCommittees = 19639;
    public const int _ID_Line11c_ColB_ContributionsFromOtherPoliticalCommittees = 19640;
    public const int _ID_Line11d_ColB_TotalContributions = 19641;
    public const int _ID_Line12_ColB_TransfersFromAffiliatedAndOtherPartyCommittees = 19642;
    public const int _ID_Line13_ColB_LoansReceived = 19643;
    public const int _ID_Line14_ColB_LoanPaymentsReceived = 19644;
    public const int _ID_Line15_ColB_OffsetsToOperatingExpenditures = 19645;
    public const int _ID_Line16_ColB_RefundsOfFederalContributions = 19646;
    public const int _ID_Line17_ColB_OtherFederalReceipts = 19647;
    public const int _ID_Line18a_ColB_TransfersFromNonFederalAccountH3 = 19648;
    public const int _ID_Line18b_ColB_TransferFromNonFederalAccountH5Levin = 19682;
    public const int _ID_Line18c_ColB_TotalNonFederalTransfers = 19683;
    public const int _ID_Line19_ColB_TotalReceipts = 19649;
    public const int _ID_Line20_ColB_TotalFederalReceipts = 19650;
    public const int _ID_Line21ai_ColB_OperatingExpendituresFederalShare = 19651;
    public const int _ID_Line21aii_ColB_OperatingExpendituresNonFederalShare = 19652;
    public const int _ID_Line21b_ColB_OtherFederalOperatingExpenditures = 19653;
    public const int _ID_Line21c_ColB_TotalOperatingExpenditures = 19654;
    public const int _ID_Line22_ColB_TransfersToAffiliatedAndOtherPartyCommittees = 19655;
    public const int _ID_Line23_ColB_ContributionsToFederalCandidateCommittees = 19656;
    public const int _ID_Line24_ColB_IndependentExpenditures = 19657;
    public const int _ID_Line25_ColB_CoordinatedExpendituresMadeByPartyCommittees = 19658;
    public const int _ID_Line26_ColB_LoanRepaymentsMade = 19659;
    public const int _ID_Line27_ColB_LoansMade = 19660;
    public const int _ID_Line28a_ColB_ContributionRefundsToIndividuals = 19661;
    public const int _ID_Line28b_ColB_ContributionRefundsToPoliticalPartyCommittees = 19662;
    public const int _ID_Line28c_ColB_ContributionRefundsToOtherPoliticalCommittees = 19663;
    public const int _ID_Line28d_ColB_TotalContributionRefunds = 19664;
    public const int _ID_Line29_ColB_OtherDisbursements = 19665;
    public const int _ID_Line30ai_ColB_SharedFederalActivityH6FedShare = 19684;
    public const int _ID_Line30aii_ColB_SharedFederalActivityH6NonFed = 19685;
    public const int _ID_Line30b_ColB_NonAllocable100PctFedElectionActivity = 19686;
    public const int _ID_Line30c_ColB_TotalFederalElectionActivity = 19687;
    public const int _ID_Line31_ColB_TotalDisbursements = 19666;
    /// <summary>
    /// This ColB-range ID (19667) has no "ColB" in its name, unlike its neighbours. The property,
    /// ID and column-name constant all use the name as written, so a rename must touch all three.
    /// </summary>
    public const int _ID_Line32_TotalFederalDisbursements = 19667;
    public const int _ID_Line33_ColB_TotalContributions = 19668;
    public const int _ID_Line34_ColB_TotalContributionRefunds = 19669;
    public const int _ID_Line35_ColB_NetContributions = 19670;
    public const int _ID_Line36_ColB_TotalFederalOperatingExpenditures = 19671;
    public const int _ID_Line37_ColB_OffsetsToOperatingExpenditures = 19672;
    public const int _ID_Line38_ColB_NetOperatingExpenditures = 19673;
    /// <summary>
    /// This ID pairs with the RetiredColumnDescriptor below, which repeats 19674 and "CL019674" as
    /// literals rather than using these constants. Any change has to be made in both places.
    /// </summary>
    public const int _ID_new_unusedd_old_F3X_106_TreasName = 19674;
    /// <summary>
    /// Column names are "CL" followed by the ID zero-padded to six digits. For example, 19688 →
    /// "CL019688" and 19569 → "CL019569". Each name here must match its _ID_ constant by that rule.
    /// </summary>
    public const string _CL_F3X_Identity = "CL019688";
    public const string _CL_F3X_RptId = "CL019689";
    public const string _CL_FormType = "CL019569";
    public const string _CL_FecNumber = "CL019570";
    public const string _CL_CommitteeName = "CL019571";
    public const string _CL_ChangeOfAddress = "CL019577";
    public const string _CL_Street1 = "CL019572";
    public const string _CL_Street2 = "CL019573";
    public const string _CL_City = "CL019574";
    public const string _CL_State = "CL019575";
    public const string _CL_ZipCode = "CL019576";
    public const string _CL_ReportCode = "CL019579";
    public const string _CL_ElectionCode = "CL019580";
    public const string _CL_ElectionDate = "CL019581";
    public const string _CL_ElectionState = "CL019582";
    public const string _CL_PeriodBeginDate = "CL019583";
    public const string _CL_PeriodEndDate = "CL019584";
    public const string _CL_QualifiedCommittee = "CL019578";
    public const string _CL_TreasurerLastName = "CL044625";
    public const string _CL_TreasurerFirstName = "CL044626";
    public const string _CL_TreasurerMiddleName = "CL044627";
    public const string _CL_TreasurerPrefix = "CL044628";
    public const string _CL_TreasurerSuffix = "CL044629";
    public const string _CL_DateSigned = "CL019675";
    /// <summary>
    /// Cash-balance and summary lines, ColA group. The stored names keep the zero-padded line
    /// numbers ("Line06b", "Line07") that the member names use.
    /// </summary>
    public const string _CL_Line06b_ColA_BeginningCashBalance = "CL019585";
    public const string _CL_Line06c_ColA_TotalReceipts = "CL019586";
    public const string _CL_Line06d_ColA_SubTotal = "CL019587";
    public const string _CL_Line07_ColA_TotalDisbursements = "CL019588";
    public const string _CL_Line08_ColA_EndingCashBalance = "CL019589";
    public const string _CL_Line09_ColA_DebtsTo = "CL019590";
    public const string _CL_Line10_ColA_DebtsBy = "CL019591";
    public const string _CL_Line11ai_ColA_ItemizedContributionsFromIndividuals = "CL019592";
    public const string _CL_Line11aii_ColA_UnitemizedContributionsFromIndividuals = "CL019593";
    public const string _CL_Line11_ColA_TotalContributionsFromIndividuals = "CL019594";
    public const string _CL_Line11b_ColA_ContributionsFromPoliticalPartyCommittees = "CL019595";
    public const string _CL_Line11c_ColA_ContributionsFromOtherPoliticalCommittees = "CL019596";
    public const string _CL_Line11d_ColA_TotalContributions = "CL019597";
    public const string _CL_Line12_ColA_TransfersFromAffiliatedAndOtherPartyCommittees = "CL019598";
    public const string _CL_Line13_ColA_LoansReceived = "CL019599";
    public const string _CL_Line14_ColA_LoanPaymentsReceived = "CL019600";
    public const string _CL_Line15_ColA_OffsetsToOperatingExpenditures = "CL019601";
    public const string _CL_Line16_ColA_FederalContributionRefunds = "CL019602";
    public const string _CL_Line17_ColA_OtherFederalReceipts = "CL019603";
    public const string _CL_Line18a_ColA_TransfersFromNonFederalAccountH3 = "CL019604";
    public const string _CL_Line18b_ColA_TransfersFromNonFederalAccountH5Levin = "CL019676";
    public const string _CL_Line18c_ColA_TotalNonFederalTransfers = "CL019677";
    public const string _CL_Line19_ColA_TotalReceipts = "CL019605";
    public const string _CL_Line20_ColA_TotalFederalReceipts = "CL019606";
    public const string _CL_Line21ai_ColA_OperatingExpendituresFederalShare = "CL019607";
    public const string _CL_Line21aii_ColA_OperatingExpendituresNonFederalShare = "CL019608";
    public const string _CL_Line21b_ColA_OtherFederalOperatingExpenditures = "CL019609";
    public const string _CL_Line21c_ColA_TotalOperatingExpenditures = "CL019610";
    public const string _CL_Line22_ColA_TransferToAffiliatedAndOtherPartyCommittees = "CL019611";
    public const string _CL_Line23_ColA_ContributionsToFederalCandidateCommittees = "CL019612";
    public const string _CL_Line24_ColA_IndependentExpenditures = "CL019613";
    public const string _CL_Line25_ColA_CoordinatedExpendituresMadeByPartyCommittees = "CL019614";
    public const string _CL_Line26_ColA_LoanRepaymentsMade = "CL019615";
    public const string _CL_Line27_ColA_LoansMade = "CL019616";
    public const string _CL_Line28a_ColA_ContributionRefundsToIndividuals = "CL019617";
    public const string _CL_Line28b_ColA_ContributionRefundsToPoliticalPartyCommittees = "CL019618";
    /// <summary>
    /// This is the column name for Line28c ColA. Its ID constant is the one named
    /// _ID_Line28c_ColA_OtherPoliticalCommittees, and both carry 19619.
    /// </summary>
    public const string _CL_Line28c_ColA_ContributionRefundsToOtherPoliticalCommittees = "CL019619";
    public const string _CL_Line28d_ColA_TotalContributionRefunds = "CL019620";
    public const string _CL_Line29_ColA_OtherDisbursements = "CL019621";
    public const string _CL_Line30ai_ColA_SharedFederalActivityH6FedShare = "CL019678";
    public const string _CL_Line30aii_ColA_SharedFederalActivityH6NonFed = "CL019679";
    public const string _CL_Line30b_ColA_NonAllocable100PctFedElectionActivity = "CL019680";
    public const string _CL_Line30c_ColA_TotalFederalElectionActivity = "CL019681";
    public const string _CL_Line31_ColA_TotalDisbursements = "CL019622";
    public const string _CL_Line32_ColA_TotalFederalDisbursements = "CL019623";
    public const string _CL_Line33_ColA_TotalContributions = "CL019624";
    public const string _CL_Line34_ColA_TotalContributionRefunds = "CL019625";
    public const string _CL_Line35_ColA_NetContributions = "CL019626";
    public const string _CL_Line36_ColA_TotalFederalOperatingExpenditures = "CL019627";
    public const string _CL_Line37_ColA_OffsetsToOperatingExpenditures = "CL019628";
    public const string _CL_Line38_ColA_NetOperatingExpenditures = "CL019629";
    /// <summary>
    /// ColB column names start at CL019630, right after the last ColA name CL019629, apart from the
    /// 18b/18c and 30-series names in the 19682–19687 range.
    /// </summary>
    public const string _CL_Line6a_ColB_CashOnHandJan1 = "CL019630";
    public const string _CL_YearForLine6a = "CL019631";
    public const string _CL_Line6c_ColB_TotalReceipts = "CL019632";
    public const string _CL_Line6d_ColB_Subtotal = "CL019633";
    public const string _CL_Line07_ColB_TotalDisbursements = "CL019634";
    public const string _CL_Line08_ColB_EndingCashBalance = "CL019635";
    public const string _CL_Line11ai_ColB_ItemizedContributionsFromIndividuals = "CL019636";
    public const string _CL_Line11aii_ColB_UnitemizedContributionsFromIndividuals = "CL019637";
    public const string _CL_Line11aiii_ColB_TotalContributionsFromIndividuals = "CL019638";
    public const string _CL_Line11b_ColB_ContributionsFromPoliticalPartyCommittees = "CL019639";
    public const string _CL_Line11c_ColB_ContributionsFromOtherPoliticalCommittees = "CL019640";
    public const string _CL_Line11d_ColB_TotalContributions = "CL019641";
    public const string _CL_Line12_ColB_TransfersFromAffiliatedAndOtherPartyCommittees = "CL019642";
    public const string _CL_Line13_ColB_LoansReceived = "CL019643";
    public const string _CL_Line14_ColB_LoanPaymentsReceived = "CL019644";
    public const string _CL_Line15_ColB_OffsetsToOperatingExpenditures = "CL019645";
    public const string _CL_Line16_ColB_RefundsOfFederalContributions = "CL019646";
    public const string _CL_Line17_ColB_OtherFederalReceipts = "CL019647";
    public const string _CL_Line18a_ColB_TransfersFromNonFederalAccountH3 = "CL019648";
    public const string _CL_Line18b_ColB_TransferFromNonFederalAccountH5Levin = "CL019682";
    public const string _CL_Line18c_ColB_TotalNonFederalTransfers = "CL019683";
    public const string _CL_Line19_ColB_TotalReceipts = "CL019649";
    public const string _CL_Line20_ColB_TotalFederalReceipts = "CL019650";
    public const string _CL_Line21ai_ColB_OperatingExpendituresFederalShare = "CL019651";
    public const string _CL_Line21aii_ColB_OperatingExpendituresNonFederalShare = "CL019652";
    public const string _CL_Line21b_ColB_OtherFederalOperatingExpenditures = "CL019653";
    public const string _CL_Line21c_ColB_TotalOperatingExpenditures = "CL019654";
    public const string _CL_Line22_ColB_TransfersToAffiliatedAndOtherPartyCommittees = "CL019655";
    public const string _CL_Line23_ColB_ContributionsToFederalCandidateCommittees = "CL019656";
    public const string _CL_Line24_ColB_IndependentExpenditures = "CL019657";
    public const string _CL_Line25_ColB_CoordinatedExpendituresMadeByPartyCommittees = "CL019658";
    public const string _CL_Line26_ColB_LoanRepaymentsMade = "CL019659";
    public const string _CL_Line27_ColB_LoansMade = "CL019660";
    public const string _CL_Line28a_ColB_ContributionRefundsToIndividuals = "CL019661";
    public const string _CL_Line28b_ColB_ContributionRefundsToPoliticalPartyCommittees = "CL019662";
    public const string _CL_Line28c_ColB_ContributionRefundsToOtherPoliticalCommittees = "CL019663";
    public const string _CL_Line28d_ColB_TotalContributionRefunds = "CL019664";
    public const string _CL_Line29_ColB_OtherDisbursements = "CL019665";
    public const string _CL_Line30ai_ColB_SharedFederalActivityH6FedShare = "CL019684";
    public const string _CL_Line30aii_ColB_SharedFederalActivityH6NonFed = "CL019685";
    public const string _CL_Line30b_ColB_NonAllocable100PctFedElectionActivity = "CL019686";
    public const string _CL_Line30c_ColB_TotalFederalElectionActivity = "CL019687";
    public const string _CL_Line31_ColB_TotalDisbursements = "CL019666";
    /// <summary>
    /// This column name belongs to the ColB-range Line32 member, which has no "ColB" in its name.
    /// It is the counterpart of CL019623.
    /// </summary>
    public const string _CL_Line32_TotalFederalDisbursements = "CL019667";
    public const string _CL_Line33_ColB_TotalContributions = "CL019668";
    public const string _CL_Line34_ColB_TotalContributionRefunds = "CL019669";
    public const string _CL_Line35_ColB_NetContributions = "CL019670";
    public const string _CL_Line36_ColB_TotalFederalOperatingExpenditures = "CL019671";
    public const string _CL_Line37_ColB_OffsetsToOperatingExpenditures = "CL019672";
    public const string _CL_Line38_ColB_NetOperatingExpenditures = "CL019673";
    /// <summary>
    /// This is the column name of the retired descriptor field below. No property exposes it.
    /// </summary>
    public const string _CL_new_unusedd_old_F3X_106_TreasName = "CL019674";
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescBool ChangeOfAddress
    {
      // Every descriptor getter follows this pattern: it builds the descriptor on first access and
      // then returns the cached object. The backing field stays null until the property is read
      // once.
      get { 
        // Boolean column. The ID, column name and display string passed here must all describe the
        // same column.
        if (_ChangeOfAddress == null) { _ChangeOfAddress = CreateDescBool(_ID_ChangeOfAddress, _CL_ChangeOfAddress, "ChangeOfAddress"); }
        return _ChangeOfAddress;
      }
    }
    protected ExtCore_DescBool _ChangeOfAddress;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescBool QualifiedCommittee
    {
      get { 
        // QualifiedCommittee is the only other boolean column. Its ID, 19578, falls among the
        // address and report IDs.
        if (_QualifiedCommittee == null) { _QualifiedCommittee = CreateDescBool(_ID_QualifiedCommittee, _CL_QualifiedCommittee, "QualifiedCommittee"); }
        return _QualifiedCommittee;
      }
    }
    protected ExtCore_DescBool _QualifiedCommittee;
    //=========================================================================
    [RetiredColumnDescriptor(19674, "CL019674")]
    private readonly ExtCore_DescString new_unusedd_old_F3X_106_TreasName;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line06b_ColA_BeginningCashBalance
    {
      get { 
        // Money lines are decimal columns. Subtotals and totals such as 6d, 11d, 19 and 31 are
        // stored as their own columns. Nothing in this class computes them from other lines or
        // checks that they add up.
        if (_Line06b_ColA_BeginningCashBalance == null) { _Line06b_ColA_BeginningCashBalance = CreateDescDecimal(_ID_Line06b_ColA_BeginningCashBalance, _CL_Line06b_ColA_BeginningCashBalance, "Line06b_ColA_BeginningCashBalance"); }
        return _Line06b_ColA_BeginningCashBalance;
      }
    }
    protected ExtCore_DescDecimal _Line06b_ColA_BeginningCashBalance;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line06c_ColA_TotalReceipts
    {
      get { 
        if (_Line06c_ColA_TotalReceipts == null) { _Line06c_ColA_TotalReceipts = CreateDescDecimal(_ID_Line06c_ColA_TotalReceipts, _CL_Line06c_ColA_TotalReceipts, "Line06c_ColA_TotalReceipts"); }
        return _Line06c_ColA_TotalReceipts;
      }
    }
    protected ExtCore_DescDecimal _Line06c_ColA_TotalReceipts;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line06d_ColA_SubTotal
    {
      get { 
        if (_Line06d_ColA_SubTotal == null) { _Line06d_ColA_SubTotal = CreateDescDecimal(_ID_Line06d_ColA_SubTotal, _CL_Line06d_ColA_SubTotal, "Line06d_ColA_SubTotal"); }
        return _Line06d_ColA_SubTotal;
      }
    }
    protected ExtCore_DescDecimal _Line06d_ColA_SubTotal;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line07_ColA_TotalDisbursements
    {
      get { 
        // Line07 ColA (19588) and Line31 ColA (19622) are separate columns even though both hold
        // total disbursements. Writing one does not update the other.
        if (_Line07_ColA_TotalDisbursements == null) { _Line07_ColA_TotalDisbursements = CreateDescDecimal(_ID_Line07_ColA_TotalDisbursements, _CL_Line07_ColA_TotalDisbursements, "Line07_ColA_TotalDisbursements"); }
        return _Line07_ColA_TotalDisbursements;
      }
    }
    protected ExtCore_DescDecimal _Line07_ColA_TotalDisbursements;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line08_ColA_EndingCashBalance
    {
      get { 
        // The ending cash balance is stored, not derived here from 6d and Line07.
        if (_Line08_ColA_EndingCashBalance == null) { _Line08_ColA_EndingCashBalance = CreateDescDecimal(_ID_Line08_ColA_EndingCashBalance, _CL_Line08_ColA_EndingCashBalance, "Line08_ColA_EndingCashBalance"); }
        return _Line08_ColA_EndingCashBalance;
      }
    }
    protected ExtCore_DescDecimal _Line08_ColA_EndingCashBalance;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line09_ColA_DebtsTo
    {
      get { 
        // Line09 and Line10 debt columns exist only in ColA. There are no ColB IDs for them.
        if (_Line09_ColA_DebtsTo == null) { _Line09_ColA_DebtsTo = CreateDescDecimal(_ID_Line09_ColA_DebtsTo, _CL_Line09_ColA_DebtsTo, "Line09_ColA_DebtsTo"); }
        return _Line09_ColA_DebtsTo;
      }
    }
    protected ExtCore_DescDecimal _Line09_ColA_DebtsTo;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line10_ColA_DebtsBy
    {
      get { 
        if (_Line10_ColA_DebtsBy == null) { _Line10_ColA_DebtsBy = CreateDescDecimal(_ID_Line10_ColA_DebtsBy, _CL_Line10_ColA_DebtsBy, "Line10_ColA_DebtsBy"); }
        return _Line10_ColA_DebtsBy;
      }
    }
    protected ExtCore_DescDecimal _Line10_ColA_DebtsBy;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line11ai_ColA_ItemizedContributionsFromIndividuals
    {
      get { 
        if (_Line11ai_ColA_ItemizedContributionsFromIndividuals == null) { _Line11ai_ColA_ItemizedContributionsFromIndividuals = CreateDescDecimal(_ID_Line11ai_ColA_ItemizedContributionsFromIndividuals, _CL_Line11ai_ColA_ItemizedContributionsFromIndividuals, "Line11ai_ColA_ItemizedContributionsFromIndividuals"); }
        return _Line11ai_ColA_ItemizedContributionsFromIndividuals;
      }
    }
    protected ExtCore_DescDecimal _Line11ai_ColA_ItemizedContributionsFromIndividuals;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line11aii_ColA_UnitemizedContributionsFromIndividuals
    {
      get { 
        if (_Line11aii_ColA_UnitemizedContributionsFromIndividuals == null) { _Line11aii_ColA_UnitemizedContributionsFromIndividuals = CreateDescDecimal(_ID_Line11aii_ColA_UnitemizedContributionsFromIndividuals, _CL_Line11aii_ColA_UnitemizedContributionsFromIndividuals, "Line11aii_ColA_UnitemizedContributionsFromIndividuals"); }
        return _Line11aii_ColA_UnitemizedContributionsFromIndividuals;
      }
    }
    protected ExtCore_DescDecimal _Line11aii_ColA_UnitemizedContributionsFromIndividuals;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line11_ColA_TotalContributionsFromIndividuals
    {
      get { 
        // The ColA total of individual contributions is stored separately from its parts 11ai and
        // 11aii.
        if (_Line11_ColA_TotalContributionsFromIndividuals == null) { _Line11_ColA_TotalContributionsFromIndividuals = CreateDescDecimal(_ID_Line11_ColA_TotalContributionsFromIndividuals, _CL_Line11_ColA_TotalContributionsFromIndividuals, "Line11_ColA_TotalContributionsFromIndividuals"); }
        return _Line11_ColA_TotalContributionsFromIndividuals;
      }
    }
    protected ExtCore_DescDecimal _Line11_ColA_TotalContributionsFromIndividuals;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line11b_ColA_ContributionsFromPoliticalPartyCommittees
    {
      get { 
        if (_Line11b_ColA_ContributionsFromPoliticalPartyCommittees == null) { _Line11b_ColA_ContributionsFromPoliticalPartyCommittees = CreateDescDecimal(_ID_Line11b_ColA_ContributionsFromPoliticalPartyCommittees, _CL_Line11b_ColA_ContributionsFromPoliticalPartyCommittees, "Line11b_ColA_ContributionsFromPoliticalPartyCommittees"); }
        return _Line11b_ColA_ContributionsFromPoliticalPartyCommittees;
      }
    }
    protected ExtCore_DescDecimal _Line11b_ColA_ContributionsFromPoliticalPartyCommittees;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line11c_ColA_ContributionsFromOtherPoliticalCommittees
    {
      get { 
        if (_Line11c_ColA_ContributionsFromOtherPoliticalCommittees == null) { _Line11c_ColA_ContributionsFromOtherPoliticalCommittees = CreateDescDecimal(_ID_Line11c_ColA_ContributionsFromOtherPoliticalCommittees, _CL_Line11c_ColA_ContributionsFromOtherPoliticalCommittees, "Line11c_ColA_ContributionsFromOtherPoliticalCommittees"); }
        return _Line11c_ColA_ContributionsFromOtherPoliticalCommittees;
      }
    }
    protected ExtCore_DescDecimal _Line11c_ColA_ContributionsFromOtherPoliticalCommittees;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line11d_ColA_TotalContributions
    {
      get { 
        if (_Line11d_ColA_TotalContributions == null) { _Line11d_ColA_TotalContributions = CreateDescDecimal(_ID_Line11d_ColA_TotalContributions, _CL_Line11d_ColA_TotalContributions, "Line11d_ColA_TotalContributions"); }
        return _Line11d_ColA_TotalContributions;
      }
    }
    protected ExtCore_DescDecimal _Line11d_ColA_TotalContributions;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line12_ColA_TransfersFromAffiliatedAndOtherPartyCommittees
    {
      get { 
        if (_Line12_ColA_TransfersFromAffiliatedAndOtherPartyCommittees == null) { _Line12_ColA_TransfersFromAffiliatedAndOtherPartyCommittees = CreateDescDecimal(_ID_Line12_ColA_TransfersFromAffiliatedAndOtherPartyCommittees, _CL_Line12_ColA_TransfersFromAffiliatedAndOtherPartyCommittees, "Line12_ColA_TransfersFromAffiliatedAndOtherPartyCommittees"); }
        return _Line12_ColA_TransfersFromAffiliatedAndOtherPartyCommittees;
      }
    }
    protected ExtCore_DescDecimal _Line12_ColA_TransfersFromAffiliatedAndOtherPartyCommittees;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line13_ColA_LoansReceived
    {
      get { 
        if (_Line13_ColA_LoansReceived == null) { _Line13_ColA_LoansReceived = CreateDescDecimal(_ID_Line13_ColA_LoansReceived, _CL_Line13_ColA_LoansReceived, "Line13_ColA_LoansReceived"); }
        return _Line13_ColA_LoansReceived;
      }
    }
    protected ExtCore_DescDecimal _Line13_ColA_LoansReceived;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line14_ColA_LoanPaymentsReceived
    {
      get { 
        if (_Line14_ColA_LoanPaymentsReceived == null) { _Line14_ColA_LoanPaymentsReceived = CreateDescDecimal(_ID_Line14_ColA_LoanPaymentsReceived, _CL_Line14_ColA_LoanPaymentsReceived, "Line14_ColA_LoanPaymentsReceived"); }
        return _Line14_ColA_LoanPaymentsReceived;
      }
    }
    protected ExtCore_DescDecimal _Line14_ColA_LoanPaymentsReceived;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line15_ColA_OffsetsToOperatingExpenditures
    {
      get { 
        if (_Line15_ColA_OffsetsToOperatingExpenditures == null) { _Line15_ColA_OffsetsToOperatingExpenditures = CreateDescDecimal(_ID_Line15_ColA_OffsetsToOperatingExpenditures, _CL_Line15_ColA_OffsetsToOperatingExpenditures, "Line15_ColA_OffsetsToOperatingExpenditures"); }
        return _Line15_ColA_OffsetsToOperatingExpenditures;
      }
    }
    protected ExtCore_DescDecimal _Line15_ColA_OffsetsToOperatingExpenditures;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line16_ColA_FederalContributionRefunds
    {
      get { 
        if (_Line16_ColA_FederalContributionRefunds == null) { _Line16_ColA_FederalContributionRefunds = CreateDescDecimal(_ID_Line16_ColA_FederalContributionRefunds, _CL_Line16_ColA_FederalContributionRefunds, "Line16_ColA_FederalContributionRefunds"); }
        return _Line16_ColA_FederalContributionRefunds;
      }
    }
    protected ExtCore_DescDecimal _Line16_ColA_FederalContributionRefunds;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line17_ColA_OtherFederalReceipts
    {
      get { 
        if (_Line17_ColA_OtherFederalReceipts == null) { _Line17_ColA_OtherFederalReceipts = CreateDescDecimal(_ID_Line17_ColA_OtherFederalReceipts, _CL_Line17_ColA_OtherFederalReceipts, "Line17_ColA_OtherFederalReceipts"); }
        return _Line17_ColA_OtherFederalReceipts;
      }
    }
    protected ExtCore_DescDecimal _Line17_ColA_OtherFederalReceipts;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line18a_ColA_TransfersFromNonFederalAccountH3
    {
      get { 
        if (_Line18a_ColA_TransfersFromNonFederalAccountH3 == null) { _Line18a_ColA_TransfersFromNonFederalAccountH3 = CreateDescDecimal(_ID_Line18a_ColA_TransfersFromNonFederalAccountH3, _CL_Line18a_ColA_TransfersFromNonFederalAccountH3, "Line18a_ColA_TransfersFromNonFederalAccountH3"); }
        return _Line18a_ColA_TransfersFromNonFederalAccountH3;
      }
    }
    protected ExtCore_DescDecimal _Line18a_ColA_TransfersFromNonFederalAccountH3;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line18b_ColA_TransfersFromNonFederalAccountH5Levin
    {
      get { 
        // 18b ColA has ID 19676, outside the 19585–19629 block used by the other ColA lines.
        if (_Line18b_ColA_TransfersFromNonFederalAccountH5Levin == null) { _Line18b_ColA_TransfersFromNonFederalAccountH5Levin = CreateDescDecimal(_ID_Line18b_ColA_TransfersFromNonFederalAccountH5Levin, _CL_Line18b_ColA_TransfersFromNonFederalAccountH5Levin, "Line18b_ColA_TransfersFromNonFederalAccountH5Levin"); }
        return _Line18b_ColA_TransfersFromNonFederalAccountH5Levin;
      }
    }
    protected ExtCore_DescDecimal _Line18b_ColA_TransfersFromNonFederalAccountH5Levin;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line18c_ColA_TotalNonFederalTransfers
    {
      get { 
        // 18c stores the total of the non-federal transfers as entered. It is not summed from 18a
        // and 18b here.
        if (_Line18c_ColA_TotalNonFederalTransfers == null) { _Line18c_ColA_TotalNonFederalTransfers = CreateDescDecimal(_ID_Line18c_ColA_TotalNonFederalTransfers, _CL_Line18c_ColA_TotalNonFederalTransfers, "Line18c_ColA_TotalNonFederalTransfers"); }
        return _Line18c_ColA_TotalNonFederalTransfers;
      }
    }
    protected ExtCore_DescDecimal _Line18c_ColA_TotalNonFederalTransfers;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line19_ColA_TotalReceipts
    {
      get { 
        if (_Line19_ColA_TotalReceipts == null) { _Line19_ColA_TotalReceipts = CreateDescDecimal(_ID_Line19_ColA_TotalReceipts, _CL_Line19_ColA_TotalReceipts, "Line19_ColA_TotalReceipts"); }
        return _Line19_ColA_TotalReceipts;
      }
    }
    protected ExtCore_DescDecimal _Line19_ColA_TotalReceipts;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line20_ColA_TotalFederalReceipts
    {
      get { 
        if (_Line20_ColA_TotalFederalReceipts == null) { _Line20_ColA_TotalFederalReceipts = CreateDescDecimal(_ID_Line20_ColA_TotalFederalReceipts, _CL_Line20_ColA_TotalFederalReceipts, "Line20_ColA_TotalFederalReceipts"); }
        return _Line20_ColA_TotalFederalReceipts;
      }
    }
    protected ExtCore_DescDecimal _Line20_ColA_TotalFederalReceipts;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line21ai_ColA_OperatingExpendituresFederalShare
    {
      get { 
        if (_Line21ai_ColA_OperatingExpendituresFederalShare == null) { _Line21ai_ColA_OperatingExpendituresFederalShare = CreateDescDecimal(_ID_Line21ai_ColA_OperatingExpendituresFederalShare, _CL_Line21ai_ColA_OperatingExpendituresFederalShare, "Line21ai_ColA_OperatingExpendituresFederalShare"); }
        return _Line21ai_ColA_OperatingExpendituresFederalShare;
      }
    }
    protected ExtCore_DescDecimal _Line21ai_ColA_OperatingExpendituresFederalShare;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line21aii_ColA_OperatingExpendituresNonFederalShare
    {
      get { 
        if (_Line21aii_ColA_OperatingExpendituresNonFederalShare == null) { _Line21aii_ColA_OperatingExpendituresNonFederalShare = CreateDescDecimal(_ID_Line21aii_ColA_OperatingExpendituresNonFederalShare, _CL_Line21aii_ColA_OperatingExpendituresNonFederalShare, "Line21aii_ColA_OperatingExpendituresNonFederalShare"); }
        return _Line21aii_ColA_OperatingExpendituresNonFederalShare;
      }
    }
    protected ExtCore_DescDecimal _Line21aii_ColA_OperatingExpendituresNonFederalShare;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line21b_ColA_OtherFederalOperatingExpenditures
    {
      get { 
        if (_Line21b_ColA_OtherFederalOperatingExpenditures == null) { _Line21b_ColA_OtherFederalOperatingExpenditures = CreateDescDecimal(_ID_Line21b_ColA_OtherFederalOperatingExpenditures, _CL_Line21b_ColA_OtherFederalOperatingExpenditures, "Line21b_ColA_OtherFederalOperatingExpenditures"); }
        return _Line21b_ColA_OtherFederalOperatingExpenditures;
      }
    }
    protected ExtCore_DescDecimal _Line21b_ColA_OtherFederalOperatingExpenditures;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line21c_ColA_TotalOperatingExpenditures
    {
      get { 
        if (_Line21c_ColA_TotalOperatingExpenditures == null) { _Line21c_ColA_TotalOperatingExpenditures = CreateDescDecimal(_ID_Line21c_ColA_TotalOperatingExpenditures, _CL_Line21c_ColA_TotalOperatingExpenditures, "Line21c_ColA_TotalOperatingExpenditures"); }
        return _Line21c_ColA_TotalOperatingExpenditures;
      }
    }
    protected ExtCore_DescDecimal _Line21c_ColA_TotalOperatingExpenditures;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line22_ColA_TransferToAffiliatedAndOtherPartyCommittees
    {
      get { 
        if (_Line22_ColA_TransferToAffiliatedAndOtherPartyCommittees == null) { _Line22_ColA_TransferToAffiliatedAndOtherPartyCommittees = CreateDescDecimal(_ID_Line22_ColA_TransferToAffiliatedAndOtherPartyCommittees, _CL_Line22_ColA_TransferToAffiliatedAndOtherPartyCommittees, "Line22_ColA_TransferToAffiliatedAndOtherPartyCommittees"); }
        return _Line22_ColA_TransferToAffiliatedAndOtherPartyCommittees;
      }
    }
    protected ExtCore_DescDecimal _Line22_ColA_TransferToAffiliatedAndOtherPartyCommittees;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line23_ColA_ContributionsToFederalCandidateCommittees
    {
      get { 
        if (_Line23_ColA_ContributionsToFederalCandidateCommittees == null) { _Line23_ColA_ContributionsToFederalCandidateCommittees = CreateDescDecimal(_ID_Line23_ColA_ContributionsToFederalCandidateCommittees, _CL_Line23_ColA_ContributionsToFederalCandidateCommittees, "Line23_ColA_ContributionsToFederalCandidateCommittees"); }
        return _Line23_ColA_ContributionsToFederalCandidateCommittees;
      }
    }
    protected ExtCore_DescDecimal _Line23_ColA_ContributionsToFederalCandidateCommittees;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line24_ColA_IndependentExpenditures
    {
      get { 
        if (_Line24_ColA_IndependentExpenditures == null) { _Line24_ColA_IndependentExpenditures = CreateDescDecimal(_ID_Line24_ColA_IndependentExpenditures, _CL_Line24_ColA_IndependentExpenditures, "Line24_ColA_IndependentExpenditures"); }
        return _Line24_ColA_IndependentExpenditures;
      }
    }
    protected ExtCore_DescDecimal _Line24_ColA_IndependentExpenditures;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line25_ColA_CoordinatedExpendituresMadeByPartyCommittees
    {
      get { 
        if (_Line25_ColA_CoordinatedExpendituresMadeByPartyCommittees == null) { _Line25_ColA_CoordinatedExpendituresMadeByPartyCommittees = CreateDescDecimal(_ID_Line25_ColA_CoordinatedExpendituresMadeByPartyCommittees, _CL_Line25_ColA_CoordinatedExpendituresMadeByPartyCommittees, "Line25_ColA_CoordinatedExpendituresMadeByPartyCommittees"); }
        return _Line25_ColA_CoordinatedExpendituresMadeByPartyCommittees;
      }
    }
    protected ExtCore_DescDecimal _Line25_ColA_CoordinatedExpendituresMadeByPartyCommittees;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line26_ColA_LoanRepaymentsMade
    {
      get { 
        if (_Line26_ColA_LoanRepaymentsMade == null) { _Line26_ColA_LoanRepaymentsMade = CreateDescDecimal(_ID_Line26_ColA_LoanRepaymentsMade, _CL_Line26_ColA_LoanRepaymentsMade, "Line26_ColA_LoanRepaymentsMade"); }
        return _Line26_ColA_LoanRepaymentsMade;
      }
    }
    protected ExtCore_DescDecimal _Line26_ColA_LoanRepaymentsMade;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line27_ColA_LoansMade
    {
      get { 
        if (_Line27_ColA_LoansMade == null) { _Line27_ColA_LoansMade = CreateDescDecimal(_ID_Line27_ColA_LoansMade, _CL_Line27_ColA_LoansMade, "Line27_ColA_LoansMade"); }
        return _Line27_ColA_LoansMade;
      }
    }
    protected ExtCore_DescDecimal _Line27_ColA_LoansMade;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line28a_ColA_ContributionRefundsToIndividuals
    {
      get { 
        if (_Line28a_ColA_ContributionRefundsToIndividuals == null) { _Line28a_ColA_ContributionRefundsToIndividuals = CreateDescDecimal(_ID_Line28a_ColA_ContributionRefundsToIndividuals, _CL_Line28a_ColA_ContributionRefundsToIndividuals, "Line28a_ColA_ContributionRefundsToIndividuals"); }
        return _Line28a_ColA_ContributionRefundsToIndividuals;
      }
    }
    protected ExtCore_DescDecimal _Line28a_ColA_ContributionRefundsToIndividuals;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line28b_ColA_ContributionRefundsToPoliticalPartyCommittees
    {
      get { 
        if (_Line28b_ColA_ContributionRefundsToPoliticalPartyCommittees == null) { _Line28b_ColA_ContributionRefundsToPoliticalPartyCommittees = CreateDescDecimal(_ID_Line28b_ColA_ContributionRefundsToPoliticalPartyCommittees, _CL_Line28b_ColA_ContributionRefundsToPoliticalPartyCommittees, "Line28b_ColA_ContributionRefundsToPoliticalPartyCommittees"); }
        return _Line28b_ColA_ContributionRefundsToPoliticalPartyCommittees;
      }
    }
    protected ExtCore_DescDecimal _Line28b_ColA_ContributionRefundsToPoliticalPartyCommittees;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line28c_ColA_ContributionRefundsToOtherPoliticalCommittees
    {
      get { 
        // The ID argument comes from the shorter-named constant
        // _ID_Line28c_ColA_OtherPoliticalCommittees, while the column name and display string use
        // the longer name. Both constants hold 19619, so the pair stays consistent.
        if (_Line28c_ColA_ContributionRefundsToOtherPoliticalCommittees == null) { _Line28c_ColA_ContributionRefundsToOtherPoliticalCommittees = CreateDescDecimal(_ID_Line28c_ColA_OtherPoliticalCommittees, _CL_Line28c_ColA_ContributionRefundsToOtherPoliticalCommittees, "Line28c_ColA_ContributionRefundsToOtherPoliticalCommittees"); }
        return _Line28c_ColA_ContributionRefundsToOtherPoliticalCommittees;
      }
    }
    protected ExtCore_DescDecimal _Line28c_ColA_ContributionRefundsToOtherPoliticalCommittees;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line28d_ColA_TotalContributionRefunds
    {
      get { 
        if (_Line28d_ColA_TotalContributionRefunds == null) { _Line28d_ColA_TotalContributionRefunds = CreateDescDecimal(_ID_Line28d_ColA_TotalContributionRefunds, _CL_Line28d_ColA_TotalContributionRefunds, "Line28d_ColA_TotalContributionRefunds"); }
        return _Line28d_ColA_TotalContributionRefunds;
      }
    }
    protected ExtCore_DescDecimal _Line28d_ColA_TotalContributionRefunds;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line29_ColA_OtherDisbursements
    {
      get { 
        if (_Line29_ColA_OtherDisbursements == null) { _Line29_ColA_OtherDisbursements = CreateDescDecimal(_ID_Line29_ColA_OtherDisbursements, _CL_Line29_ColA_OtherDisbursements, "Line29_ColA_OtherDisbursements"); }
        return _Line29_ColA_OtherDisbursements;
      }
    }
    protected ExtCore_DescDecimal _Line29_ColA_OtherDisbursements;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line30ai_ColA_SharedFederalActivityH6FedShare
    {
      get { 
        // The 30-series ColA lines use IDs 19678–19681, not the main ColA block.
        if (_Line30ai_ColA_SharedFederalActivityH6FedShare == null) { _Line30ai_ColA_SharedFederalActivityH6FedShare = CreateDescDecimal(_ID_Line30ai_ColA_SharedFederalActivityH6FedShare, _CL_Line30ai_ColA_SharedFederalActivityH6FedShare, "Line30ai_ColA_SharedFederalActivityH6FedShare"); }
        return _Line30ai_ColA_SharedFederalActivityH6FedShare;
      }
    }
    protected ExtCore_DescDecimal _Line30ai_ColA_SharedFederalActivityH6FedShare;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line30aii_ColA_SharedFederalActivityH6NonFed
    {
      get { 
        if (_Line30aii_ColA_SharedFederalActivityH6NonFed == null) { _Line30aii_ColA_SharedFederalActivityH6NonFed = CreateDescDecimal(_ID_Line30aii_ColA_SharedFederalActivityH6NonFed, _CL_Line30aii_ColA_SharedFederalActivityH6NonFed, "Line30aii_ColA_SharedFederalActivityH6NonFed"); }
        return _Line30aii_ColA_SharedFederalActivityH6NonFed;
      }
    }
    protected ExtCore_DescDecimal _Line30aii_ColA_SharedFederalActivityH6NonFed;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line30b_ColA_NonAllocable100PctFedElectionActivity
    {
      get { 
        if (_Line30b_ColA_NonAllocable100PctFedElectionActivity == null) { _Line30b_ColA_NonAllocable100PctFedElectionActivity = CreateDescDecimal(_ID_Line30b_ColA_NonAllocable100PctFedElectionActivity, _CL_Line30b_ColA_NonAllocable100PctFedElectionActivity, "Line30b_ColA_NonAllocable100PctFedElectionActivity"); }
        return _Line30b_ColA_NonAllocable100PctFedElectionActivity;
      }
    }
    protected ExtCore_DescDecimal _Line30b_ColA_NonAllocable100PctFedElectionActivity;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line30c_ColA_TotalFederalElectionActivity
    {
      get { 
        if (_Line30c_ColA_TotalFederalElectionActivity == null) { _Line30c_ColA_TotalFederalElectionActivity = CreateDescDecimal(_ID_Line30c_ColA_TotalFederalElectionActivity, _CL_Line30c_ColA_TotalFederalElectionActivity, "Line30c_ColA_TotalFederalElectionActivity"); }
        return _Line30c_ColA_TotalFederalElectionActivity;
      }
    }
    protected ExtCore_DescDecimal _Line30c_ColA_TotalFederalElectionActivity;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line31_ColA_TotalDisbursements
    {
      get { 
        if (_Line31_ColA_TotalDisbursements == null) { _Line31_ColA_TotalDisbursements = CreateDescDecimal(_ID_Line31_ColA_TotalDisbursements, _CL_Line31_ColA_TotalDisbursements, "Line31_ColA_TotalDisbursements"); }
        return _Line31_ColA_TotalDisbursements;
      }
    }
    protected ExtCore_DescDecimal _Line31_ColA_TotalDisbursements;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line32_ColA_TotalFederalDisbursements
    {
      get { 
        // Line32 ColA is named with "ColA". Its ColB partner further down omits the column tag.
        if (_Line32_ColA_TotalFederalDisbursements == null) { _Line32_ColA_TotalFederalDisbursements = CreateDescDecimal(_ID_Line32_ColA_TotalFederalDisbursements, _CL_Line32_ColA_TotalFederalDisbursements, "Line32_ColA_TotalFederalDisbursements"); }
        return _Line32_ColA_TotalFederalDisbursements;
      }
    }
    protected ExtCore_DescDecimal _Line32_ColA_TotalFederalDisbursements;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line33_ColA_TotalContributions
    {
      get { 
        if (_Line33_ColA_TotalContributions == null) { _Line33_ColA_TotalContributions = CreateDescDecimal(_ID_Line33_ColA_TotalContributions, _CL_Line33_ColA_TotalContributions, "Line33_ColA_TotalContributions"); }
        return _Line33_ColA_TotalContributions;
      }
    }
    protected ExtCore_DescDecimal _Line33_ColA_TotalContributions;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line34_ColA_TotalContributionRefunds
    {
      get { 
        if (_Line34_ColA_TotalContributionRefunds == null) { _Line34_ColA_TotalContributionRefunds = CreateDescDecimal(_ID_Line34_ColA_TotalContributionRefunds, _CL_Line34_ColA_TotalContributionRefunds, "Line34_ColA_TotalContributionRefunds"); }
        return _Line34_ColA_TotalContributionRefunds;
      }
    }
    protected ExtCore_DescDecimal _Line34_ColA_TotalContributionRefunds;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line35_ColA_NetContributions
    {
      get { 
        if (_Line35_ColA_NetContributions == null) { _Line35_ColA_NetContributions = CreateDescDecimal(_ID_Line35_ColA_NetContributions, _CL_Line35_ColA_NetContributions, "Line35_ColA_NetContributions"); }
        return _Line35_ColA_NetContributions;
      }
    }
    protected ExtCore_DescDecimal _Line35_ColA_NetContributions;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line36_ColA_TotalFederalOperatingExpenditures
    {
      get { 
        if (_Line36_ColA_TotalFederalOperatingExpenditures == null) { _Line36_ColA_TotalFederalOperatingExpenditures = CreateDescDecimal(_ID_Line36_ColA_TotalFederalOperatingExpenditures, _CL_Line36_ColA_TotalFederalOperatingExpenditures, "Line36_ColA_TotalFederalOperatingExpenditures"); }
        return _Line36_ColA_TotalFederalOperatingExpenditures;
      }
    }
    protected ExtCore_DescDecimal _Line36_ColA_TotalFederalOperatingExpenditures;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line37_ColA_OffsetsToOperatingExpenditures
    {
      get { 
        if (_Line37_ColA_OffsetsToOperatingExpenditures == null) { _Line37_ColA_OffsetsToOperatingExpenditures = CreateDescDecimal(_ID_Line37_ColA_OffsetsToOperatingExpenditures, _CL_Line37_ColA_OffsetsToOperatingExpenditures, "Line37_ColA_OffsetsToOperatingExpenditures"); }
        return _Line37_ColA_OffsetsToOperatingExpenditures;
      }
    }
    protected ExtCore_DescDecimal _Line37_ColA_OffsetsToOperatingExpenditures;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line38_ColA_NetOperatingExpenditures
    {
      get { 
        if (_Line38_ColA_NetOperatingExpenditures == null) { _Line38_ColA_NetOperatingExpenditures = CreateDescDecimal(_ID_Line38_ColA_NetOperatingExpenditures, _CL_Line38_ColA_NetOperatingExpenditures, "Line38_ColA_NetOperatingExpenditures"); }
        return _Line38_ColA_NetOperatingExpenditures;
      }
    }
    protected ExtCore_DescDecimal _Line38_ColA_NetOperatingExpenditures;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line6a_ColB_CashOnHandJan1
    {
      get { 
        // This is the opening balance for ColB. The year it refers to is stored separately in
        // YearForLine6a.
        if (_Line6a_ColB_CashOnHandJan1 == null) { _Line6a_ColB_CashOnHandJan1 = CreateDescDecimal(_ID_Line6a_ColB_CashOnHandJan1, _CL_Line6a_ColB_CashOnHandJan1, "Line6a_ColB_CashOnHandJan1"); }
        return _Line6a_ColB_CashOnHandJan1;
      }
    }
    protected ExtCore_DescDecimal _Line6a_ColB_CashOnHandJan1;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line6c_ColB_TotalReceipts
    {
      get { 
        if (_Line6c_ColB_TotalReceipts == null) { _Line6c_ColB_TotalReceipts = CreateDescDecimal(_ID_Line6c_ColB_TotalReceipts, _CL_Line6c_ColB_TotalReceipts, "Line6c_ColB_TotalReceipts"); }
        return _Line6c_ColB_TotalReceipts;
      }
    }
    protected ExtCore_DescDecimal _Line6c_ColB_TotalReceipts;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line6d_ColB_Subtotal
    {
      get { 
        if (_Line6d_ColB_Subtotal == null) { _Line6d_ColB_Subtotal = CreateDescDecimal(_ID_Line6d_ColB_Subtotal, _CL_Line6d_ColB_Subtotal, "Line6d_ColB_Subtotal"); }
        return _Line6d_ColB_Subtotal;
      }
    }
    protected ExtCore_DescDecimal _Line6d_ColB_Subtotal;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line07_ColB_TotalDisbursements
    {
      get { 
        if (_Line07_ColB_TotalDisbursements == null) { _Line07_ColB_TotalDisbursements = CreateDescDecimal(_ID_Line07_ColB_TotalDisbursements, _CL_Line07_ColB_TotalDisbursements, "Line07_ColB_TotalDisbursements"); }
        return _Line07_ColB_TotalDisbursements;
      }
    }
    protected ExtCore_DescDecimal _Line07_ColB_TotalDisbursements;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line08_ColB_EndingCashBalance
    {
      get { 
        if (_Line08_ColB_EndingCashBalance == null) { _Line08_ColB_EndingCashBalance = CreateDescDecimal(_ID_Line08_ColB_EndingCashBalance, _CL_Line08_ColB_EndingCashBalance, "Line08_ColB_EndingCashBalance"); }
        return _Line08_ColB_EndingCashBalance;
      }
    }
    protected ExtCore_DescDecimal _Line08_ColB_EndingCashBalance;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line11ai_ColB_ItemizedContributionsFromIndividuals
    {
      get { 
        if (_Line11ai_ColB_ItemizedContributionsFromIndividuals == null) { _Line11ai_ColB_ItemizedContributionsFromIndividuals = CreateDescDecimal(_ID_Line11ai_ColB_ItemizedContributionsFromIndividuals, _CL_Line11ai_ColB_ItemizedContributionsFromIndividuals, "Line11ai_ColB_ItemizedContributionsFromIndividuals"); }
        return _Line11ai_ColB_ItemizedContributionsFromIndividuals;
      }
    }
    protected ExtCore_DescDecimal _Line11ai_ColB_ItemizedContributionsFromIndividuals;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line11aii_ColB_UnitemizedContributionsFromIndividuals
    {
      get { 
        if (_Line11aii_ColB_UnitemizedContributionsFromIndividuals == null) { _Line11aii_ColB_UnitemizedContributionsFromIndividuals = CreateDescDecimal(_ID_Line11aii_ColB_UnitemizedContributionsFromIndividuals, _CL_Line11aii_ColB_UnitemizedContributionsFromIndividuals, "Line11aii_ColB_UnitemizedContributionsFromIndividuals"); }
        return _Line11aii_ColB_UnitemizedContributionsFromIndividuals;
      }
    }
    protected ExtCore_DescDecimal _Line11aii_ColB_UnitemizedContributionsFromIndividuals;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line11aiii_ColB_TotalContributionsFromIndividuals
    {
      get { 
        // The ColB name uses "11aiii" where the ColA equivalent uses "11". The two properties are
        // matched by position on the form, not by name.
        if (_Line11aiii_ColB_TotalContributionsFromIndividuals == null) { _Line11aiii_ColB_TotalContributionsFromIndividuals = CreateDescDecimal(_ID_Line11aiii_ColB_TotalContributionsFromIndividuals, _CL_Line11aiii_ColB_TotalContributionsFromIndividuals, "Line11aiii_ColB_TotalContributionsFromIndividuals"); }
        return _Line11aiii_ColB_TotalContributionsFromIndividuals;
      }
    }
    protected ExtCore_DescDecimal _Line11aiii_ColB_TotalContributionsFromIndividuals;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line11b_ColB_ContributionsFromPoliticalPartyCommittees
    {
      get { 
        if (_Line11b_ColB_ContributionsFromPoliticalPartyCommittees == null) { _Line11b_ColB_ContributionsFromPoliticalPartyCommittees = CreateDescDecimal(_ID_Line11b_ColB_ContributionsFromPoliticalPartyCommittees, _CL_Line11b_ColB_ContributionsFromPoliticalPartyCommittees, "Line11b_ColB_ContributionsFromPoliticalPartyCommittees"); }
        return _Line11b_ColB_ContributionsFromPoliticalPartyCommittees;
      }
    }
    protected ExtCore_DescDecimal _Line11b_ColB_ContributionsFromPoliticalPartyCommittees;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line11c_ColB_ContributionsFromOtherPoliticalCommittees
    {
      get { 
        if (_Line11c_ColB_ContributionsFromOtherPoliticalCommittees == null) { _Line11c_ColB_ContributionsFromOtherPoliticalCommittees = CreateDescDecimal(_ID_Line11c_ColB_ContributionsFromOtherPoliticalCommittees, _CL_Line11c_ColB_ContributionsFromOtherPoliticalCommittees, "Line11c_ColB_ContributionsFromOtherPoliticalCommittees"); }
        return _Line11c_ColB_ContributionsFromOtherPoliticalCommittees;
      }
    }
    protected ExtCore_DescDecimal _Line11c_ColB_ContributionsFromOtherPoliticalCommittees;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line11d_ColB_TotalContributions
    {
      get { 
        if (_Line11d_ColB_TotalContributions == null) { _Line11d_ColB_TotalContributions = CreateDescDecimal(_ID_Line11d_ColB_TotalContributions, _CL_Line11d_ColB_TotalContributions, "Line11d_ColB_TotalContributions"); }
        return _Line11d_ColB_TotalContributions;
      }
    }
    protected ExtCore_DescDecimal _Line11d_ColB_TotalContributions;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line12_ColB_TransfersFromAffiliatedAndOtherPartyCommittees
    {
      get { 
        if (_Line12_ColB_TransfersFromAffiliatedAndOtherPartyCommittees == null) { _Line12_ColB_TransfersFromAffiliatedAndOtherPartyCommittees = CreateDescDecimal(_ID_Line12_ColB_TransfersFromAffiliatedAndOtherPartyCommittees, _CL_Line12_ColB_TransfersFromAffiliatedAndOtherPartyCommittees, "Line12_ColB_TransfersFromAffiliatedAndOtherPartyCommittees"); }
        return _Line12_ColB_TransfersFromAffiliatedAndOtherPartyCommittees;
      }
    }
    protected ExtCore_DescDecimal _Line12_ColB_TransfersFromAffiliatedAndOtherPartyCommittees;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line13_ColB_LoansReceived
    {
      get { 
        if (_Line13_ColB_LoansReceived == null) { _Line13_ColB_LoansReceived = CreateDescDecimal(_ID_Line13_ColB_LoansReceived, _CL_Line13_ColB_LoansReceived, "Line13_ColB_LoansReceived"); }
        return _Line13_ColB_LoansReceived;
      }
    }
    protected ExtCore_DescDecimal _Line13_ColB_LoansReceived;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line14_ColB_LoanPaymentsReceived
    {
      get { 
        if (_Line14_ColB_LoanPaymentsReceived == null) { _Line14_ColB_LoanPaymentsReceived = CreateDescDecimal(_ID_Line14_ColB_LoanPaymentsReceived, _CL_Line14_ColB_LoanPaymentsReceived, "Line14_ColB_LoanPaymentsReceived"); }
        return _Line14_ColB_LoanPaymentsReceived;
      }
    }
    protected ExtCore_DescDecimal _Line14_ColB_LoanPaymentsReceived;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line15_ColB_OffsetsToOperatingExpenditures
    {
      get { 
        if (_Line15_ColB_OffsetsToOperatingExpenditures == null) { _Line15_ColB_OffsetsToOperatingExpenditures = CreateDescDecimal(_ID_Line15_ColB_OffsetsToOperatingExpenditures, _CL_Line15_ColB_OffsetsToOperatingExpenditures, "Line15_ColB_OffsetsToOperatingExpenditures"); }
        return _Line15_ColB_OffsetsToOperatingExpenditures;
      }
    }
    protected ExtCore_DescDecimal _Line15_ColB_OffsetsToOperatingExpenditures;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line16_ColB_RefundsOfFederalContributions
    {
      get { 
        if (_Line16_ColB_RefundsOfFederalContributions == null) { _Line16_ColB_RefundsOfFederalContributions = CreateDescDecimal(_ID_Line16_ColB_RefundsOfFederalContributions, _CL_Line16_ColB_RefundsOfFederalContributions, "Line16_ColB_RefundsOfFederalContributions"); }
        return _Line16_ColB_RefundsOfFederalContributions;
      }
    }
    protected ExtCore_DescDecimal _Line16_ColB_RefundsOfFederalContributions;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line17_ColB_OtherFederalReceipts
    {
      get { 
        if (_Line17_ColB_OtherFederalReceipts == null) { _Line17_ColB_OtherFederalReceipts = CreateDescDecimal(_ID_Line17_ColB_OtherFederalReceipts, _CL_Line17_ColB_OtherFederalReceipts, "Line17_ColB_OtherFederalReceipts"); }
        return _Line17_ColB_OtherFederalReceipts;
      }
    }
    protected ExtCore_DescDecimal _Line17_ColB_OtherFederalReceipts;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line18a_ColB_TransfersFromNonFederalAccountH3
    {
      get { 
        if (_Line18a_ColB_TransfersFromNonFederalAccountH3 == null) { _Line18a_ColB_TransfersFromNonFederalAccountH3 = CreateDescDecimal(_ID_Line18a_ColB_TransfersFromNonFederalAccountH3, _CL_Line18a_ColB_TransfersFromNonFederalAccountH3, "Line18a_ColB_TransfersFromNonFederalAccountH3"); }
        return _Line18a_ColB_TransfersFromNonFederalAccountH3;
      }
    }
    protected ExtCore_DescDecimal _Line18a_ColB_TransfersFromNonFederalAccountH3;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line18b_ColB_TransferFromNonFederalAccountH5Levin
    {
      get { 
        // This property says "Transfer" (singular), while the ColA property says "Transfers". The
        // names here must match the constants exactly as spelled.
        if (_Line18b_ColB_TransferFromNonFederalAccountH5Levin == null) { _Line18b_ColB_TransferFromNonFederalAccountH5Levin = CreateDescDecimal(_ID_Line18b_ColB_TransferFromNonFederalAccountH5Levin, _CL_Line18b_ColB_TransferFromNonFederalAccountH5Levin, "Line18b_ColB_TransferFromNonFederalAccountH5Levin"); }
        return _Line18b_ColB_TransferFromNonFederalAccountH5Levin;
      }
    }
    protected ExtCore_DescDecimal _Line18b_ColB_TransferFromNonFederalAccountH5Levin;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line18c_ColB_TotalNonFederalTransfers
    {
      get { 
        if (_Line18c_ColB_TotalNonFederalTransfers == null) { _Line18c_ColB_TotalNonFederalTransfers = CreateDescDecimal(_ID_Line18c_ColB_TotalNonFederalTransfers, _CL_Line18c_ColB_TotalNonFederalTransfers, "Line18c_ColB_TotalNonFederalTransfers"); }
        return _Line18c_ColB_TotalNonFederalTransfers;
      }
    }
    protected ExtCore_DescDecimal _Line18c_ColB_TotalNonFederalTransfers;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line19_ColB_TotalReceipts
    {
      get { 
        if (_Line19_ColB_TotalReceipts == null) { _Line19_ColB_TotalReceipts = CreateDescDecimal(_ID_Line19_ColB_TotalReceipts, _CL_Line19_ColB_TotalReceipts, "Line19_ColB_TotalReceipts"); }
        return _Line19_ColB_TotalReceipts;
      }
    }
    protected ExtCore_DescDecimal _Line19_ColB_TotalReceipts;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line20_ColB_TotalFederalReceipts
    {
      get { 
        if (_Line20_ColB_TotalFederalReceipts == null) { _Line20_ColB_TotalFederalReceipts = CreateDescDecimal(_ID_Line20_ColB_TotalFederalReceipts, _CL_Line20_ColB_TotalFederalReceipts, "Line20_ColB_TotalFederalReceipts"); }
        return _Line20_ColB_TotalFederalReceipts;
      }
    }
    protected ExtCore_DescDecimal _Line20_ColB_TotalFederalReceipts;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line21ai_ColB_OperatingExpendituresFederalShare
    {
      get { 
        if (_Line21ai_ColB_OperatingExpendituresFederalShare == null) { _Line21ai_ColB_OperatingExpendituresFederalShare = CreateDescDecimal(_ID_Line21ai_ColB_OperatingExpendituresFederalShare, _CL_Line21ai_ColB_OperatingExpendituresFederalShare, "Line21ai_ColB_OperatingExpendituresFederalShare"); }
        return _Line21ai_ColB_OperatingExpendituresFederalShare;
      }
    }
    protected ExtCore_DescDecimal _Line21ai_ColB_OperatingExpendituresFederalShare;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line21aii_ColB_OperatingExpendituresNonFederalShare
    {
      get { 
        if (_Line21aii_ColB_OperatingExpendituresNonFederalShare == null) { _Line21aii_ColB_OperatingExpendituresNonFederalShare = CreateDescDecimal(_ID_Line21aii_ColB_OperatingExpendituresNonFederalShare, _CL_Line21aii_ColB_OperatingExpendituresNonFederalShare, "Line21aii_ColB_OperatingExpendituresNonFederalShare"); }
        return _Line21aii_ColB_OperatingExpendituresNonFederalShare;
      }
    }
    protected ExtCore_DescDecimal _Line21aii_ColB_OperatingExpendituresNonFederalShare;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line21b_ColB_OtherFederalOperatingExpenditures
    {
      get { 
        if (_Line21b_ColB_OtherFederalOperatingExpenditures == null) { _Line21b_ColB_OtherFederalOperatingExpenditures = CreateDescDecimal(_ID_Line21b_ColB_OtherFederalOperatingExpenditures, _CL_Line21b_ColB_OtherFederalOperatingExpenditures, "Line21b_ColB_OtherFederalOperatingExpenditures"); }
        return _Line21b_ColB_OtherFederalOperatingExpenditures;
      }
    }
    protected ExtCore_DescDecimal _Line21b_ColB_OtherFederalOperatingExpenditures;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line21c_ColB_TotalOperatingExpenditures
    {
      get { 
        if (_Line21c_ColB_TotalOperatingExpenditures == null) { _Line21c_ColB_TotalOperatingExpenditures = CreateDescDecimal(_ID_Line21c_ColB_TotalOperatingExpenditures, _CL_Line21c_ColB_TotalOperatingExpenditures, "Line21c_ColB_TotalOperatingExpenditures"); }
        return _Line21c_ColB_TotalOperatingExpenditures;
      }
    }
    protected ExtCore_DescDecimal _Line21c_ColB_TotalOperatingExpenditures;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line22_ColB_TransfersToAffiliatedAndOtherPartyCommittees
    {
      get { 
        if (_Line22_ColB_TransfersToAffiliatedAndOtherPartyCommittees == null) { _Line22_ColB_TransfersToAffiliatedAndOtherPartyCommittees = CreateDescDecimal(_ID_Line22_ColB_TransfersToAffiliatedAndOtherPartyCommittees, _CL_Line22_ColB_TransfersToAffiliatedAndOtherPartyCommittees, "Line22_ColB_TransfersToAffiliatedAndOtherPartyCommittees"); }
        return _Line22_ColB_TransfersToAffiliatedAndOtherPartyCommittees;
      }
    }
    protected ExtCore_DescDecimal _Line22_ColB_TransfersToAffiliatedAndOtherPartyCommittees;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line23_ColB_ContributionsToFederalCandidateCommittees
    {
      get { 
        if (_Line23_ColB_ContributionsToFederalCandidateCommittees == null) { _Line23_ColB_ContributionsToFederalCandidateCommittees = CreateDescDecimal(_ID_Line23_ColB_ContributionsToFederalCandidateCommittees, _CL_Line23_ColB_ContributionsToFederalCandidateCommittees, "Line23_ColB_ContributionsToFederalCandidateCommittees"); }
        return _Line23_ColB_ContributionsToFederalCandidateCommittees;
      }
    }
    protected ExtCore_DescDecimal _Line23_ColB_ContributionsToFederalCandidateCommittees;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line24_ColB_IndependentExpenditures
    {
      get { 
        if (_Line24_ColB_IndependentExpenditures == null) { _Line24_ColB_IndependentExpenditures = CreateDescDecimal(_ID_Line24_ColB_IndependentExpenditures, _CL_Line24_ColB_IndependentExpenditures, "Line24_ColB_IndependentExpenditures"); }
        return _Line24_ColB_IndependentExpenditures;
      }
    }
    protected ExtCore_DescDecimal _Line24_ColB_IndependentExpenditures;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line25_ColB_CoordinatedExpendituresMadeByPartyCommittees
    {
      get { 
        if (_Line25_ColB_CoordinatedExpendituresMadeByPartyCommittees == null) { _Line25_ColB_CoordinatedExpendituresMadeByPartyCommittees = CreateDescDecimal(_ID_Line25_ColB_CoordinatedExpendituresMadeByPartyCommittees, _CL_Line25_ColB_CoordinatedExpendituresMadeByPartyCommittees, "Line25_ColB_CoordinatedExpendituresMadeByPartyCommittees"); }
        return _Line25_ColB_CoordinatedExpendituresMadeByPartyCommittees;
      }
    }
    protected ExtCore_DescDecimal _Line25_ColB_CoordinatedExpendituresMadeByPartyCommittees;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line26_ColB_LoanRepaymentsMade
    {
      get { 
        if (_Line26_ColB_LoanRepaymentsMade == null) { _Line26_ColB_LoanRepaymentsMade = CreateDescDecimal(_ID_Line26_ColB_LoanRepaymentsMade, _CL_Line26_ColB_LoanRepaymentsMade, "Line26_ColB_LoanRepaymentsMade"); }
        return _Line26_ColB_LoanRepaymentsMade;
      }
    }
    protected ExtCore_DescDecimal _Line26_ColB_LoanRepaymentsMade;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line27_ColB_LoansMade
    {
      get { 
        if (_Line27_ColB_LoansMade == null) { _Line27_ColB_LoansMade = CreateDescDecimal(_ID_Line27_ColB_LoansMade, _CL_Line27_ColB_LoansMade, "Line27_ColB_LoansMade"); }
        return _Line27_ColB_LoansMade;
      }
    }
    protected ExtCore_DescDecimal _Line27_ColB_LoansMade;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line28a_ColB_ContributionRefundsToIndividuals
    {
      get { 
        if (_Line28a_ColB_ContributionRefundsToIndividuals == null) { _Line28a_ColB_ContributionRefundsToIndividuals = CreateDescDecimal(_ID_Line28a_ColB_ContributionRefundsToIndividuals, _CL_Line28a_ColB_ContributionRefundsToIndividuals, "Line28a_ColB_ContributionRefundsToIndividuals"); }
        return _Line28a_ColB_ContributionRefundsToIndividuals;
      }
    }
    protected ExtCore_DescDecimal _Line28a_ColB_ContributionRefundsToIndividuals;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line28b_ColB_ContributionRefundsToPoliticalPartyCommittees
    {
      get { 
        if (_Line28b_ColB_ContributionRefundsToPoliticalPartyCommittees == null) { _Line28b_ColB_ContributionRefundsToPoliticalPartyCommittees = CreateDescDecimal(_ID_Line28b_ColB_ContributionRefundsToPoliticalPartyCommittees, _CL_Line28b_ColB_ContributionRefundsToPoliticalPartyCommittees, "Line28b_ColB_ContributionRefundsToPoliticalPartyCommittees"); }
        return _Line28b_ColB_ContributionRefundsToPoliticalPartyCommittees;
      }
    }
    protected ExtCore_DescDecimal _Line28b_ColB_ContributionRefundsToPoliticalPartyCommittees;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line28c_ColB_ContributionRefundsToOtherPoliticalCommittees
    {
      get { 
        if (_Line28c_ColB_ContributionRefundsToOtherPoliticalCommittees == null) { _Line28c_ColB_ContributionRefundsToOtherPoliticalCommittees = CreateDescDecimal(_ID_Line28c_ColB_ContributionRefundsToOtherPoliticalCommittees, _CL_Line28c_ColB_ContributionRefundsToOtherPoliticalCommittees, "Line28c_ColB_ContributionRefundsToOtherPoliticalCommittees"); }
        return _Line28c_ColB_ContributionRefundsToOtherPoliticalCommittees;
      }
    }
    protected ExtCore_DescDecimal _Line28c_ColB_ContributionRefundsToOtherPoliticalCommittees;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line28d_ColB_TotalContributionRefunds
    {
      get { 
        if (_Line28d_ColB_TotalContributionRefunds == null) { _Line28d_ColB_TotalContributionRefunds = CreateDescDecimal(_ID_Line28d_ColB_TotalContributionRefunds, _CL_Line28d_ColB_TotalContributionRefunds, "Line28d_ColB_TotalContributionRefunds"); }
        return _Line28d_ColB_TotalContributionRefunds;
      }
    }
    protected ExtCore_DescDecimal _Line28d_ColB_TotalContributionRefunds;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line29_ColB_OtherDisbursements
    {
      get { 
        if (_Line29_ColB_OtherDisbursements == null) { _Line29_ColB_OtherDisbursements = CreateDescDecimal(_ID_Line29_ColB_OtherDisbursements, _CL_Line29_ColB_OtherDisbursements, "Line29_ColB_OtherDisbursements"); }
        return _Line29_ColB_OtherDisbursements;
      }
    }
    protected ExtCore_DescDecimal _Line29_ColB_OtherDisbursements;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line30ai_ColB_SharedFederalActivityH6FedShare
    {
      get { 
        // The 30-series ColB lines use IDs 19684–19687.
        if (_Line30ai_ColB_SharedFederalActivityH6FedShare == null) { _Line30ai_ColB_SharedFederalActivityH6FedShare = CreateDescDecimal(_ID_Line30ai_ColB_SharedFederalActivityH6FedShare, _CL_Line30ai_ColB_SharedFederalActivityH6FedShare, "Line30ai_ColB_SharedFederalActivityH6FedShare"); }
        return _Line30ai_ColB_SharedFederalActivityH6FedShare;
      }
    }
    protected ExtCore_DescDecimal _Line30ai_ColB_SharedFederalActivityH6FedShare;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line30aii_ColB_SharedFederalActivityH6NonFed
    {
      get { 
        if (_Line30aii_ColB_SharedFederalActivityH6NonFed == null) { _Line30aii_ColB_SharedFederalActivityH6NonFed = CreateDescDecimal(_ID_Line30aii_ColB_SharedFederalActivityH6NonFed, _CL_Line30aii_ColB_SharedFederalActivityH6NonFed, "Line30aii_ColB_SharedFederalActivityH6NonFed"); }
        return _Line30aii_ColB_SharedFederalActivityH6NonFed;
      }
    }
    protected ExtCore_DescDecimal _Line30aii_ColB_SharedFederalActivityH6NonFed;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line30b_ColB_NonAllocable100PctFedElectionActivity
    {
      get { 
        if (_Line30b_ColB_NonAllocable100PctFedElectionActivity == null) { _Line30b_ColB_NonAllocable100PctFedElectionActivity = CreateDescDecimal(_ID_Line30b_ColB_NonAllocable100PctFedElectionActivity, _CL_Line30b_ColB_NonAllocable100PctFedElectionActivity, "Line30b_ColB_NonAllocable100PctFedElectionActivity"); }
        return _Line30b_ColB_NonAllocable100PctFedElectionActivity;
      }
    }
    protected ExtCore_DescDecimal _Line30b_ColB_NonAllocable100PctFedElectionActivity;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line30c_ColB_TotalFederalElectionActivity
    {
      get { 
        if (_Line30c_ColB_TotalFederalElectionActivity == null) { _Line30c_ColB_TotalFederalElectionActivity = CreateDescDecimal(_ID_Line30c_ColB_TotalFederalElectionActivity, _CL_Line30c_ColB_TotalFederalElectionActivity, "Line30c_ColB_TotalFederalElectionActivity"); }
        return _Line30c_ColB_TotalFederalElectionActivity;
      }
    }
    protected ExtCore_DescDecimal _Line30c_ColB_TotalFederalElectionActivity;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line31_ColB_TotalDisbursements
    {
      get { 
        if (_Line31_ColB_TotalDisbursements == null) { _Line31_ColB_TotalDisbursements = CreateDescDecimal(_ID_Line31_ColB_TotalDisbursements, _CL_Line31_ColB_TotalDisbursements, "Line31_ColB_TotalDisbursements"); }
        return _Line31_ColB_TotalDisbursements;
      }
    }
    protected ExtCore_DescDecimal _Line31_ColB_TotalDisbursements;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line32_TotalFederalDisbursements
    {
      get { 
        // This is the ColB-range total federal disbursements column (CL019667). The member name
        // has no "ColB" and must be used as written.
        if (_Line32_TotalFederalDisbursements == null) { _Line32_TotalFederalDisbursements = CreateDescDecimal(_ID_Line32_TotalFederalDisbursements, _CL_Line32_TotalFederalDisbursements, "Line32_TotalFederalDisbursements"); }
        return _Line32_TotalFederalDisbursements;
      }
    }
    protected ExtCore_DescDecimal _Line32_TotalFederalDisbursements;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line33_ColB_TotalContributions
    {
      get { 
        if (_Line33_ColB_TotalContributions == null) { _Line33_ColB_TotalContributions = CreateDescDecimal(_ID_Line33_ColB_TotalContributions, _CL_Line33_ColB_TotalContributions, "Line33_ColB_TotalContributions"); }
        return _Line33_ColB_TotalContributions;
      }
    }
    protected ExtCore_DescDecimal _Line33_ColB_TotalContributions;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line34_ColB_TotalContributionRefunds
    {
      get { 
        if (_Line34_ColB_TotalContributionRefunds == null) { _Line34_ColB_TotalContributionRefunds = CreateDescDecimal(_ID_Line34_ColB_TotalContributionRefunds, _CL_Line34_ColB_TotalContributionRefunds, "Line34_ColB_TotalContributionRefunds"); }
        return _Line34_ColB_TotalContributionRefunds;
      }
    }
    protected ExtCore_DescDecimal _Line34_ColB_TotalContributionRefunds;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line35_ColB_NetContributions
    {
      get { 
        if (_Line35_ColB_NetContributions == null) { _Line35_ColB_NetContributions = CreateDescDecimal(_ID_Line35_ColB_NetContributions, _CL_Line35_ColB_NetContributions, "Line35_ColB_NetContributions"); }
        return _Line35_ColB_NetContributions;
      }
    }
    protected ExtCore_DescDecimal _Line35_ColB_NetContributions;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line36_ColB_TotalFederalOperatingExpenditures
    {
      get { 
        if (_Line36_ColB_TotalFederalOperatingExpenditures == null) { _Line36_ColB_TotalFederalOperatingExpenditures = CreateDescDecimal(_ID_Line36_ColB_TotalFederalOperatingExpenditures, _CL_Line36_ColB_TotalFederalOperatingExpenditures, "Line36_ColB_TotalFederalOperatingExpenditures"); }
        return _Line36_ColB_TotalFederalOperatingExpenditures;
      }
    }
    protected ExtCore_DescDecimal _Line36_ColB_TotalFederalOperatingExpenditures;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line37_ColB_OffsetsToOperatingExpenditures
    {
      get { 
        if (_Line37_ColB_OffsetsToOperatingExpenditures == null) { _Line37_ColB_OffsetsToOperatingExpenditures = CreateDescDecimal(_ID_Line37_ColB_OffsetsToOperatingExpenditures, _CL_Line37_ColB_OffsetsToOperatingExpenditures, "Line37_ColB_OffsetsToOperatingExpenditures"); }
        return _Line37_ColB_OffsetsToOperatingExpenditures;
      }
    }
    protected ExtCore_DescDecimal _Line37_ColB_OffsetsToOperatingExpenditures;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescDecimal Line38_ColB_NetOperatingExpenditures
    {
      get { 
        if (_Line38_ColB_NetOperatingExpenditures == null) { _Line38_ColB_NetOperatingExpenditures = CreateDescDecimal(_ID_Line38_ColB_NetOperatingExpenditures, _CL_Line38_ColB_NetOperatingExpenditures, "Line38_ColB_NetOperatingExpenditures"); }
        return _Line38_ColB_NetOperatingExpenditures;
      }
    }
    protected ExtCore_DescDecimal _Line38_ColB_NetOperatingExpenditures;
    //=========================================================================
    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger F3X_Identity
    {
      // This is the table's identity key. It is created through the identity variant of the
      // integer factory, unlike the ordinary integer columns below it.
      get { 
        if (_F3X_Identity == null) { _F3X_Identity = CreateDescInteger_Identity(_ID_F3X_Identity, _CL_F3X_Identity, "F3X_Identity"); }
        return _F3X_Identity;
      }
    }
    protected ExtCore_DescInteger _F3X_Identity;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescInteger F3X_RptId
    {
      get { 
        // The chained assignment also stores this descriptor as the owner key. That only happens
        // on the first read of F3X_RptId, so descintegerOwnerKey keeps its previous value until
        // this getter has run once.
        if (_F3X_RptId == null) { descintegerOwnerKey = _F3X_RptId = CreateDescInteger(_ID_F3X_RptId, _CL_F3X_RptId, "F3X_RptId"); }
        return _F3X_RptId;
      }
    }
    protected ExtCore_DescInteger _F3X_RptId;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescInteger ElectionDate
    {
      get { 
        // Dates (ElectionDate, PeriodBeginDate, PeriodEndDate, DateSigned) are stored as integer
        // columns, not as date types.
        if (_ElectionDate == null) { _ElectionDate = CreateDescInteger(_ID_ElectionDate, _CL_ElectionDate, "ElectionDate"); }
        return _ElectionDate;
      }
    }
    protected ExtCore_DescInteger _ElectionDate;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescInteger PeriodBeginDate
    {
      get { 
        if (_PeriodBeginDate == null) { _PeriodBeginDate = CreateDescInteger(_ID_PeriodBeginDate, _CL_PeriodBeginDate, "PeriodBeginDate"); }
        return _PeriodBeginDate;
      }
    }
    protected ExtCore_DescInteger _PeriodBeginDate;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescInteger PeriodEndDate
    {
      get { 
        if (_PeriodEndDate == null) { _PeriodEndDate = CreateDescInteger(_ID_PeriodEndDate, _CL_PeriodEndDate, "PeriodEndDate"); }
        return _PeriodEndDate;
      }
    }
    protected ExtCore_DescInteger _PeriodEndDate;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescInteger DateSigned
    {
      get { 
        if (_DateSigned == null) { _DateSigned = CreateDescInteger(_ID_DateSigned, _CL_DateSigned, "DateSigned"); }
        return _DateSigned;
      }
    }
    protected ExtCore_DescInteger _DateSigned;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescInteger YearForLine6a
    {
      get { 
        // This holds the year that goes with Line6a_ColB_CashOnHandJan1. It is a plain integer
        // column.
        if (_YearForLine6a == null) { _YearForLine6a = CreateDescInteger(_ID_YearForLine6a, _CL_YearForLine6a, "YearForLine6a"); }
        return _YearForLine6a;
      }
    }
    protected ExtCore_DescInteger _YearForLine6a;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescString FormType
    {
      get { 
        // The last argument is the column's maximum string length. The form type allows up to 4
        // characters.
        if (_FormType == null) { _FormType = CreateDescString(_ID_FormType, _CL_FormType, "FormType", 4); }
        return _FormType;
      }
    }
    protected ExtCore_DescString _FormType;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescString FecNumber
    {
      get { 
        // The committee filing number allows up to 9 characters.
        if (_FecNumber == null) { _FecNumber = CreateDescString(_ID_FecNumber, _CL_FecNumber, "FecNumber", 9); }
        return _FecNumber;
      }
    }
    protected ExtCore_DescString _FecNumber;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescString CommitteeName
    {
      get { 
        // At 200 characters, the committee name is the widest string column in the table.
        if (_CommitteeName == null) { _CommitteeName = CreateDescString(_ID_CommitteeName, _CL_CommitteeName, "CommitteeName", 200); }
        return _CommitteeName;
      }
    }
    protected ExtCore_DescString _CommitteeName;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescString Street1
    {
      get { 
        // Street1 and Street2 share a 34-character limit.
        if (_Street1 == null) { _Street1 = CreateDescString(_ID_Street1, _CL_Street1, "Street1", 34); }
        return _Street1;
      }
    }
    protected ExtCore_DescString _Street1;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescString Street2
    {
      get { 
        if (_Street2 == null) { _Street2 = CreateDescString(_ID_Street2, _CL_Street2, "Street2", 34); }
        return _Street2;
      }
    }
    protected ExtCore_DescString _Street2;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescString City
    {
      get { 
        if (_City == null) { _City = CreateDescString(_ID_City, _CL_City, "City", 30); }
        return _City;
      }
    }
    protected ExtCore_DescString _City;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescString State
    {
      get { 
        // State and ElectionState are both limited to 2 characters.
        if (_State == null) { _State = CreateDescString(_ID_State, _CL_State, "State", 2); }
        return _State;
      }
    }
    protected ExtCore_DescString _State;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescString ZipCode
    {
      get { 
        // ZipCode allows up to 9 characters, which is room for nine digits with no separator.
        if (_ZipCode == null) { _ZipCode = CreateDescString(_ID_ZipCode, _CL_ZipCode, "ZipCode", 9); }
        return _ZipCode;
      }
    }
    protected ExtCore_DescString _ZipCode;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescString ReportCode
    {
      get { 
        // ReportCode allows 3 characters and ElectionCode allows 5.
        if (_ReportCode == null) { _ReportCode = CreateDescString(_ID_ReportCode, _CL_ReportCode, "ReportCode", 3); }
        return _ReportCode;
      }
    }
    protected ExtCore_DescString _ReportCode;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescString ElectionCode
    {
      get { 
        if (_ElectionCode == null) { _ElectionCode = CreateDescString(_ID_ElectionCode, _CL_ElectionCode, "ElectionCode", 5); }
        return _ElectionCode;
      }
    }
    protected ExtCore_DescString _ElectionCode;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescString ElectionState
    {
      get { 
        if (_ElectionState == null) { _ElectionState = CreateDescString(_ID_ElectionState, _CL_ElectionState, "ElectionState", 2); }
        return _ElectionState;
      }
    }
    protected ExtCore_DescString _ElectionState;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescString TreasurerLastName
    {
      get { 
        // Treasurer name limits: last name 30, first and middle 20, prefix and suffix 10.
        if (_TreasurerLastName == null) { _TreasurerLastName = CreateDescString(_ID_TreasurerLastName, _CL_TreasurerLastName, "TreasurerLastName", 30); }
        return _TreasurerLastName;
      }
    }
    protected ExtCore_DescString _TreasurerLastName;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescString TreasurerFirstName
    {
      get { 
        if (_TreasurerFirstName == null) { _TreasurerFirstName = CreateDescString(_ID_TreasurerFirstName, _CL_TreasurerFirstName, "TreasurerFirstName", 20); }
        return _TreasurerFirstName;
      }
    }
    protected ExtCore_DescString _TreasurerFirstName;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescString TreasurerMiddleName
    {
      get { 
        if (_TreasurerMiddleName == null) { _TreasurerMiddleName = CreateDescString(_ID_TreasurerMiddleName, _CL_TreasurerMiddleName, "TreasurerMiddleName", 20); }
        return _TreasurerMiddleName;
      }
    }
    protected ExtCore_DescString _TreasurerMiddleName;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescString TreasurerPrefix
    {
      get { 
        if (_TreasurerPrefix == null) { _TreasurerPrefix = CreateDescString(_ID_TreasurerPrefix, _CL_TreasurerPrefix, "TreasurerPrefix", 10); }
        return _TreasurerPrefix;
      }
    }
    protected ExtCore_DescString _TreasurerPrefix;
    //=========================================================================
    [ColumnDescriptor]
    public ExtCore_DescString TreasurerSuffix
    {
      get { 
        if (_TreasurerSuffix == null) { _TreasurerSuffix = CreateDescString(_ID_TreasurerSuffix, _CL_TreasurerSuffix, "TreasurerSuffix", 10); }
        return _TreasurerSuffix;
      }
    }
    protected ExtCore_DescString _TreasurerSuffix;
    //=========================================================================
    public TrlCore_SqlTable_FEC_Form3X(TrlCore_Context context) : base(context)
    {
    }
    //=========================================================================
    public TrlCore_SqlTable_FEC_Form3X(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
    {
    }
    //=========================================================================
    public TrlCore_SqlTable_FEC_Form3X(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
    {
    }
    //=========================================================================
    public TrlCore_SqlTable_FEC_Form3X(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
    {
    }
    //=========================================================================
    public override void DefineConstraints()
    {
      // F3X_RptId must refer to column CL010770 of table TB010713. Reading F3X_RptId here also
      // triggers the getter that sets the owner key.
      DefineConstraint_Foreign(F3X_RptId, "TB010713", "CL010770");
    }
    //=========================================================================
    public static void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
    {
      // A fresh table object is used so that its where clause holds only the report filter.
      TrlCore_SqlTable_FEC_Form3X sqltable = new TrlCore_SqlTable_FEC_Form3X(context);
      // This deletes every Form 3X row whose F3X_RptId equals intId. All matching rows are
      // removed, not just the first.
      sqltable.AltWhere(sqltable.F3X_RptId, "=", intId);
      sqltable.SqlDelete(sqlconn);
    }
    //=========================================================================
    [AutoUpdate]
    protected override (System.Reflection.PropertyInfo[],System.Reflection.FieldInfo[]) GetReflectionInfo()
    {
      // GetFields is called with NonPublic so that the protected backing fields and the private
      // retired descriptor field are included. Without the Static flag, the constants and
      // _StaticData are left out. GetProperties() returns the public descriptor properties.
      return (GetType().GetProperties(), GetType().GetFields(
        System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | 
        System.Reflection.BindingFlags.Public));
    }
    //=========================================================================
    [AutoUpdate]
    public override void RegisterTableReferences()
    {
    }
    //=========================================================================
    public string SelectRowsForReport(int intId)
    {
      // This builds the where clause as literal text from the column name and the integer. For
      // example, 42 gives "CL019689=42". The assignment replaces any earlier strWhere.
      strWhere = _CL_F3X_RptId + "=" + intId.ToString();
      // The select text is regenerated after strWhere is set, so the returned strSql reflects this
      // filter.
      SetSqlSelect();
      return strSql;
    }
    //=========================================================================
    public string SelectRowsForReport(ExtCore_SqlParm sqlparmReportId)
    {
      // This overload filters on the same column through a SQL parameter instead of embedding the
      // value in the text.
      Where(F3X_RptId, "=", sqlparmReportId);
      SetSqlSelect();
      return strSql;
    }
    //=========================================================================
    public override void SetTableInfo()
    {
      // The table name follows the column rule with a "TB" prefix: 19568 → "TB019568". TableName
      // and TableId must stay in agreement.
      TableName = "TB019568";
      TableId = 19568;
      // The view name is readable text, while the table and column names are ID-based.
      ViewName = "viewFEC_Form3X";
      DisplayName = "FEC Form 3X";
      SymbolicName = "FECForm3X";
      // No triggers are supplied for this table.
      TriggersSupplied = false;
      // AddIfNeeded adds each application mode only once, so calling SetTableInfo again does not
      // duplicate entries.
      ApplicationModes.AddIfNeeded(43957);
      ApplicationModes.AddIfNeeded(44182);
      // This runs after every table property above has been assigned, so it sees the final names,
      // ID and modes.
      SqlInitialize();
    }
    //=========================================================================
    private static readonly ExtCore_SqlTableStaticData _StaticData =
      new ExtCore_SqlTableStaticData();
    //=========================================================================
  }
}
