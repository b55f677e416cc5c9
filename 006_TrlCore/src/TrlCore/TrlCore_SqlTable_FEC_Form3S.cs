/*
 * Describes one database table to the ExtCore table framework, exposing each column as a lazily
 * created descriptor object (date, decimal, integer or string) paired with a numeric ID constant
 * and a column-name constant. SetTableInfo supplies the table's names and ID and then calls
 * SqlInitialize. GetReflectionInfo hands the framework the properties and instance fields through
 * which it can reach the descriptors. DefineConstraints ties F3S_RptId to a column of another
 * table. Rows are grouped by F3S_RptId: DeleteRowsForReport deletes the rows matching a given ID
 * on a supplied connection, and the two SelectRowsForReport overloads build a SELECT filtered on
 * that column and return its SQL text.
 */
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using ExtCore;
using TrlCore;
namespace TrlCore
{
/// <summary>
/// The class adds no state beyond its lazily created column descriptors; building and running SQL
/// is left to inherited members such as AltWhere, Where, SqlDelete and SetSqlSelect.
/// </summary>
[AutoUpdate]
[SqlTable]
public class TrlCore_SqlTable_FEC_Form3S : TrlCore_SqlTable
{

/// <summary>
/// Public accessor that simply returns the inherited context, which is the same context object each
/// constructor passes on to the base class.
/// </summary>
public         TrlCore_Context context { get { return base.context; } }

/// <summary>
/// The four constructors only forward to the matching base constructors: a context is always
/// required, while an explicit ExtCore_SqlDatabase and the flgSelect flag are optional.
/// DeleteRowsForReport uses the context-plus-flag form with the flag set to true.
/// </summary>
public TrlCore_SqlTable_FEC_Form3S(TrlCore_Context context) :base(context) { }
public TrlCore_SqlTable_FEC_Form3S(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
public TrlCore_SqlTable_FEC_Form3S(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
public TrlCore_SqlTable_FEC_Form3S(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

     /// <summary>
     /// Returns a static object, so every instance of this table class shares one
     /// ExtCore_SqlTableStaticData rather than holding its own.
     /// </summary>
     public override ExtCore_SqlTableStaticData StaticData
     {
          get { return _StaticData; }
     }
     /// <summary>
     /// Created once when the class is initialized and never replaced, since the field is static
     /// readonly.
     /// </summary>
     private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

     /// <summary>
     /// Reading F3S_RptId here creates its descriptor if it does not exist yet, which also fills
     /// descintegerOwnerKey as a side effect of that getter.
     /// </summary>
     public override void DefineConstraints()
     {
          // Declares F3S_RptId as a foreign key referring to the table and column named by the two
          // strings, which use the same TB and CL naming style this class uses for its own table
          // and columns.
          DefineConstraint_Foreign(F3S_RptId, "TB010713", "CL010770");
     }
     /// <summary>
     /// Deletes the rows whose F3S_RptId equals intId on the caller's connection rather than
     /// opening one, so the caller owns that connection and its lifetime.
     /// </summary>
     public static void DeleteRowsForReport(
          TrlCore_Context context,
          ExtCore_SqlConn sqlconn,
          int intId)
     {
          // A fresh instance is built because the filter added next is stored on the object; true
          // is passed for the flgSelect constructor argument.
          var obj = new TrlCore_SqlTable_FEC_Form3S(context, true);
          // The filter goes through AltWhere with the descriptor and the raw integer, unlike
          // SelectRowsForReport, which uses Where or string concatenation. For intId 17 the
          // condition is F3S_RptId = 17.
          obj.AltWhere(obj.F3S_RptId, "=", intId);
          // Runs after AltWhere, so the report filter is already in place when the delete is
          // issued.
          obj.SqlDelete(sqlconn);
         
     }
     ///<summary>
     /// each descriptor implements one column in the associated table.
     ///</summary>

     [ColumnDescriptor] //000019978
public ExtCore_DescDateTime        GeneralElectionDate            { get { return _GeneralElectionDate                            ?? (_GeneralElectionDate                             = CreateDescDateTime         (_ID_GeneralElectionDate                  , _CL_GeneralElectionDate                  ,"GeneralElectionDate"                 ));}}
/// <summary>
/// Numeric column ID handed to CreateDescDateTime together with the column name below and the
/// property name as a string. Every column in this class follows the same trio: an ID constant, a
/// CL-prefixed name constant and a protected backing field.
/// </summary>
public const int  _ID_GeneralElectionDate                             =    19978;
/// <summary>
/// Column name formed from CL and the ID padded to six digits, so 19978 becomes CL019978. Every
/// column here keeps that pairing between its two constants.
/// </summary>
public const string _CL_GeneralElectionDate                           ="CL019978";
     /// <summary>
     /// Null until the GeneralElectionDate getter first runs. The getter's ?? check then creates
     /// the descriptor once and returns that same object on each later read, so descriptors are not
     /// rebuilt on every access.
     /// </summary>
     protected ExtCore_DescDateTime   _GeneralElectionDate                          ;

     [ColumnDescriptor] //000019979
public ExtCore_DescDateTime        DayAfterGeneralElection        { get { return _DayAfterGeneralElection                        ?? (_DayAfterGeneralElection                         = CreateDescDateTime         (_ID_DayAfterGeneralElection              , _CL_DayAfterGeneralElection              ,"DayAfterGeneralElection"             ));}}
/// <summary>
/// This and GeneralElectionDate are the only two columns built by CreateDescDateTime.
/// </summary>
public const int  _ID_DayAfterGeneralElection                         =    19979;
public const string _CL_DayAfterGeneralElection                       ="CL019979";
     protected ExtCore_DescDateTime   _DayAfterGeneralElection                      ;

     [ColumnDescriptor] //000019947
public ExtCore_DescDecimal         Line6a_TotalContributions      { get { return _Line6a_TotalContributions                      ?? (_Line6a_TotalContributions                       = CreateDescDecimal          (_ID_Line6a_TotalContributions            , _CL_Line6a_TotalContributions            ,"Line6a_TotalContributions"           ));}}
/// <summary>
/// Line6a_TotalContributions is the first decimal column. Each decimal column is created by
/// CreateDescDecimal with its ID, its CL name and the property name as a string.
/// </summary>
public const int  _ID_Line6a_TotalContributions                       =    19947;
public const string _CL_Line6a_TotalContributions                     ="CL019947";
     protected ExtCore_DescDecimal    _Line6a_TotalContributions                    ;

     [ColumnDescriptor] //000019948
public ExtCore_DescDecimal         Line6b_TotalContributionRefunds{ get { return _Line6b_TotalContributionRefunds                 ?? (_Line6b_TotalContributionRefunds                 = CreateDescDecimal          (_ID_Line6b_TotalContributionRefunds      , _CL_Line6b_TotalContributionRefunds      ,"Line6b_TotalContributionRefunds"     ));}}
public const int  _ID_Line6b_TotalContributionRefunds                 =    19948;
public const string _CL_Line6b_TotalContributionRefunds               ="CL019948";
     protected ExtCore_DescDecimal    _Line6b_TotalContributionRefunds              ;

     [ColumnDescriptor] //000019949
public ExtCore_DescDecimal         Line6c_NetContributions        { get { return _Line6c_NetContributions                        ?? (_Line6c_NetContributions                         = CreateDescDecimal          (_ID_Line6c_NetContributions              , _CL_Line6c_NetContributions              ,"Line6c_NetContributions"             ));}}
/// <summary>
/// Stored as its own column beside 6a and 6b. This class derives none of the totals; it only
/// declares where they are kept.
/// </summary>
public const int  _ID_Line6c_NetContributions                         =    19949;
public const string _CL_Line6c_NetContributions                       ="CL019949";
     protected ExtCore_DescDecimal    _Line6c_NetContributions                      ;

     [ColumnDescriptor] //000019950
public ExtCore_DescDecimal         Line7a_TotalOperatingExpenditures{ get { return _Line7a_TotalOperatingExpenditures                 ?? (_Line7a_TotalOperatingExpenditures               = CreateDescDecimal          (_ID_Line7a_TotalOperatingExpenditures    , _CL_Line7a_TotalOperatingExpenditures    ,"Line7a_TotalOperatingExpenditures"   ));}}
/// <summary>
/// The IDs do not follow declaration order overall. The 31 decimal columns run from 19947 to 19977,
/// the two dates are 19978 and 19979, the key columns are 19980 and 19981, and the strings are
/// 19945 and 19946. 19944 is the table ID.
/// </summary>
public const int  _ID_Line7a_TotalOperatingExpenditures               =    19950;
public const string _CL_Line7a_TotalOperatingExpenditures             ="CL019950";
     protected ExtCore_DescDecimal    _Line7a_TotalOperatingExpenditures            ;

     [ColumnDescriptor] //000019951
public ExtCore_DescDecimal         Line7b_TotalOffsetsToOperatingExpenditures   { get { return _Line7b_TotalOffsetsToOperatingExpenditures           ?? (_Line7b_TotalOffsetsToOperatingExpenditures             = CreateDescDecimal          (_ID_Line7b_TotalOffsetsToOperatingExpenditures    , _CL_Line7b_TotalOffsetsToOperatingExpenditures    ,"Line7b_TotalOffsetsToOperatingExpenditures"     ));}}
public const int  _ID_Line7b_TotalOffsetsToOperatingExpenditures      =    19951;
public const string _CL_Line7b_TotalOffsetsToOperatingExpenditures    ="CL019951";
     protected ExtCore_DescDecimal    _Line7b_TotalOffsetsToOperatingExpenditures      ;

     [ColumnDescriptor] //000019952
public ExtCore_DescDecimal         Line7c_NetOperatingExpenditures{ get { return _Line7c_NetOperatingExpenditures                 ?? (_Line7c_NetOperatingExpenditures                 = CreateDescDecimal          (_ID_Line7c_NetOperatingExpenditures      , _CL_Line7c_NetOperatingExpenditures      ,"Line7c_NetOperatingExpenditures"     ));}}
public const int  _ID_Line7c_NetOperatingExpenditures                 =    19952;
public const string _CL_Line7c_NetOperatingExpenditures               ="CL019952";
     protected ExtCore_DescDecimal    _Line7c_NetOperatingExpenditures              ;

     [ColumnDescriptor] //000019953
public ExtCore_DescDecimal         Line11ai_ItemizedIndividualContributions   { get { return _Line11ai_ItemizedIndividualContributions           ?? (_Line11ai_ItemizedIndividualContributions             = CreateDescDecimal          (_ID_Line11ai_ItemizedIndividualContributions    , _CL_Line11ai_ItemizedIndividualContributions    ,"Line11ai_ItemizedIndividualContributions"     ));}}
/// <summary>
/// Line11ai through Line11aiii (IDs 19953 to 19955) are three independent decimal columns:
/// itemized, unitemized and total individual contributions.
/// </summary>
public const int  _ID_Line11ai_ItemizedIndividualContributions        =    19953;
public const string _CL_Line11ai_ItemizedIndividualContributions      ="CL019953";
     protected ExtCore_DescDecimal    _Line11ai_ItemizedIndividualContributions      ;

     [ColumnDescriptor] //000019954
public ExtCore_DescDecimal         Line11aii_UnitemizedIndividualContributions  { get { return _Line11aii_UnitemizedIndividualContributions   ?? (_Line11aii_UnitemizedIndividualContributions     = CreateDescDecimal          (_ID_Line11aii_UnitemizedIndividualContributions    , _CL_Line11aii_UnitemizedIndividualContributions    ,"Line11aii_UnitemizedIndividualContributions"     ));}}
public const int  _ID_Line11aii_UnitemizedIndividualContributions     =    19954;
public const string _CL_Line11aii_UnitemizedIndividualContributions   ="CL019954";
     protected ExtCore_DescDecimal    _Line11aii_UnitemizedIndividualContributions     ;

     [ColumnDescriptor] //000019955
public ExtCore_DescDecimal         Line11aiii_TotalIndividualContributions    { get { return _Line11aiii_TotalIndividualContributions     ?? (_Line11aiii_TotalIndividualContributions       = CreateDescDecimal          (_ID_Line11aiii_TotalIndividualContributions    , _CL_Line11aiii_TotalIndividualContributions    ,"Line11aiii_TotalIndividualContributions"     ));}}
public const int  _ID_Line11aiii_TotalIndividualContributions         =    19955;
public const string _CL_Line11aiii_TotalIndividualContributions       ="CL019955";
     protected ExtCore_DescDecimal    _Line11aiii_TotalIndividualContributions       ;

     [ColumnDescriptor] //000019956
public ExtCore_DescDecimal         Line11b_PoliticalPartyContributions   { get { return _Line11b_PoliticalPartyContributions            ?? (_Line11b_PoliticalPartyContributions              = CreateDescDecimal          (_ID_Line11b_PoliticalPartyContributions    , _CL_Line11b_PoliticalPartyContributions    ,"Line11b_PoliticalPartyContributions"     ));}}
public const int  _ID_Line11b_PoliticalPartyContributions             =    19956;
public const string _CL_Line11b_PoliticalPartyContributions           ="CL019956";
     protected ExtCore_DescDecimal    _Line11b_PoliticalPartyContributions           ;

     [ColumnDescriptor] //000019957
public ExtCore_DescDecimal         Line11c_PoliticalCommitteeContributions   { get { return _Line11c_PoliticalCommitteeContributions         ?? (_Line11c_PoliticalCommitteeContributions           = CreateDescDecimal          (_ID_Line11c_PoliticalCommitteeContributions    , _CL_Line11c_PoliticalCommitteeContributions    ,"Line11c_PoliticalCommitteeContributions"));}}
public const int  _ID_Line11c_PoliticalCommitteeContributions         =    19957;
public const string _CL_Line11c_PoliticalCommitteeContributions       ="CL019957";
     protected ExtCore_DescDecimal    _Line11c_PoliticalCommitteeContributions       ;

     [ColumnDescriptor] //000019958
public ExtCore_DescDecimal         Line11d_CandidateContributions {get { return _Line11d_CandidateContributions                  ?? (_Line11d_CandidateContributions                  = CreateDescDecimal          (_ID_Line11d_CandidateContributions       , _CL_Line11d_CandidateContributions       ,"Line11d_CandidateContributions"      ));}}
public const int  _ID_Line11d_CandidateContributions                  =    19958;
public const string _CL_Line11d_CandidateContributions                ="CL019958";
     protected ExtCore_DescDecimal    _Line11d_CandidateContributions               ;

     [ColumnDescriptor] //000019959
public ExtCore_DescDecimal         Line11e_TotalContributions     { get { return _Line11e_TotalContributions                     ?? (_Line11e_TotalContributions                      = CreateDescDecimal          (_ID_Line11e_TotalContributions           , _CL_Line11e_TotalContributions           ,"Line11e_TotalContributions"          ));}}
/// <summary>
/// Line11e_TotalContributions (19959) is a different column from Line6a_TotalContributions (19947),
/// despite the similar names.
/// </summary>
public const int  _ID_Line11e_TotalContributions                      =    19959;
public const string _CL_Line11e_TotalContributions                    ="CL019959";
     protected ExtCore_DescDecimal    _Line11e_TotalContributions                   ;

     [ColumnDescriptor] //000019960
public ExtCore_DescDecimal         Line12_TransfersFromOtherCommittees{ get { return _Line12_TransfersFromOtherCommittees                 ?? (_Line12_TransfersFromOtherCommittees                 = CreateDescDecimal          (_ID_Line12_TransfersFromOtherCommittees  , _CL_Line12_TransfersFromOtherCommittees  ,"Line12_TransfersFromOtherCommittees" ));}}
public const int  _ID_Line12_TransfersFromOtherCommittees             =    19960;
public const string _CL_Line12_TransfersFromOtherCommittees           ="CL019960";
     protected ExtCore_DescDecimal    _Line12_TransfersFromOtherCommittees          ;

     [ColumnDescriptor] //000019961
public ExtCore_DescDecimal         Line13a_LoansMadeOrGuaranteedByCandidate   { get { return _Line13a_LoansMadeOrGuaranteedByCandidate           ?? (_Line13a_LoansMadeOrGuaranteedByCandidate             = CreateDescDecimal          (_ID_Line13a_LoansMadeOrGuaranteedByCandidate    , _CL_Line13a_LoansMadeOrGuaranteedByCandidate    ,"Line13a_LoansMadeOrGuaranteedByCandidate"     ));}}
/// <summary>
/// Line13a to Line13c (IDs 19961 to 19963) follow the same lazy pattern. No decimal getter passes
/// the extra fourth argument that the string columns pass.
/// </summary>
public const int  _ID_Line13a_LoansMadeOrGuaranteedByCandidate        =    19961;
public const string _CL_Line13a_LoansMadeOrGuaranteedByCandidate      ="CL019961";
     protected ExtCore_DescDecimal    _Line13a_LoansMadeOrGuaranteedByCandidate      ;

     [ColumnDescriptor] //000019962
public ExtCore_DescDecimal         Line13b_OtherLoans             { get { return _Line13b_OtherLoans                             ?? (_Line13b_OtherLoans                              = CreateDescDecimal          (_ID_Line13b_OtherLoans                   , _CL_Line13b_OtherLoans                   ,"Line13b_OtherLoans"                  ));}}
public const int  _ID_Line13b_OtherLoans                              =    19962;
public const string _CL_Line13b_OtherLoans                            ="CL019962";
     protected ExtCore_DescDecimal    _Line13b_OtherLoans                           ;

     [ColumnDescriptor] //000019963
public ExtCore_DescDecimal         Line13c_TotalLoans             { get { return _Line13c_TotalLoans                             ?? (_Line13c_TotalLoans                              = CreateDescDecimal          (_ID_Line13c_TotalLoans                   , _CL_Line13c_TotalLoans                   ,"Line13c_TotalLoans"                  ));}}
public const int  _ID_Line13c_TotalLoans                              =    19963;
public const string _CL_Line13c_TotalLoans                            ="CL019963";
     protected ExtCore_DescDecimal    _Line13c_TotalLoans                           ;

     [ColumnDescriptor] //000019964
public ExtCore_DescDecimal        Line14_OffsetsToOperatingExpenditures   { get { return _Line14_OffsetsToOperatingExpenditures             ?? (_Line14_OffsetsToOperatingExpenditures               = CreateDescDecimal          (_ID_Line14_OffsetsToOperatingExpenditures    , _CL_Line14_OffsetsToOperatingExpenditures    ,"Line14_OffsetsToOperatingExpenditures" ));}}
/// <summary>
/// Line14_OffsetsToOperatingExpenditures (19964) is a separate column from
/// Line7b_TotalOffsetsToOperatingExpenditures (19951).
/// </summary>
public const int  _ID_Line14_OffsetsToOperatingExpenditures           =    19964;
public const string _CL_Line14_OffsetsToOperatingExpenditures         ="CL019964";
     protected ExtCore_DescDecimal   _Line14_OffsetsToOperatingExpenditures         ;

     [ColumnDescriptor] //000019965
public ExtCore_DescDecimal         Line15_OtherReceipts           { get { return _Line15_OtherReceipts                           ?? (_Line15_OtherReceipts                            = CreateDescDecimal          (_ID_Line15_OtherReceipts                 , _CL_Line15_OtherReceipts                 ,"Line15_OtherReceipts"                ));}}
public const int  _ID_Line15_OtherReceipts                            =    19965;
public const string _CL_Line15_OtherReceipts                          ="CL019965";
     protected ExtCore_DescDecimal    _Line15_OtherReceipts                         ;

     [ColumnDescriptor] //000019966
public ExtCore_DescDecimal         Line16_TotalReceipts           { get { return _Line16_TotalReceipts                           ?? (_Line16_TotalReceipts                            = CreateDescDecimal          (_ID_Line16_TotalReceipts                 , _CL_Line16_TotalReceipts                 ,"Line16_TotalReceipts"                ));}}
public const int  _ID_Line16_TotalReceipts                            =    19966;
public const string _CL_Line16_TotalReceipts                          ="CL019966";
     protected ExtCore_DescDecimal    _Line16_TotalReceipts                         ;

     [ColumnDescriptor] //000019967
public ExtCore_DescDecimal         Line17_OperatingExpenditures   { get { return _Line17_OperatingExpenditures                    ?? (_Line17_OperatingExpenditures                     = CreateDescDecimal          (_ID_Line17_OperatingExpenditures         , _CL_Line17_OperatingExpenditures         ,"Line17_OperatingExpenditures"        ));}}
public const int  _ID_Line17_OperatingExpenditures                    =    19967;
public const string _CL_Line17_OperatingExpenditures                  ="CL019967";
     protected ExtCore_DescDecimal    _Line17_OperatingExpenditures                 ;

     [ColumnDescriptor] //000019968
public ExtCore_DescDecimal        Line18_TransfersToOtherCommittees        { get { return _Line18_TransfersToOtherCommittees                  ?? (_Line18_TransfersToOtherCommittees                   = CreateDescDecimal          (_ID_Line18_TransfersToOtherCommittees    , _CL_Line18_TransfersToOtherCommittees    ,"Line18_TransfersToOtherCommittees"   ));}}
/// <summary>
/// Line18_TransfersToOtherCommittees (19968) and Line12_TransfersFromOtherCommittees (19960) are
/// separate columns with separate IDs.
/// </summary>
public const int  _ID_Line18_TransfersToOtherCommittees               =    19968;
public const string _CL_Line18_TransfersToOtherCommittees             ="CL019968";
     protected ExtCore_DescDecimal   _Line18_TransfersToOtherCommittees             ;

     [ColumnDescriptor] //000019969
public ExtCore_DescDecimal         Line19a_LoanRepaymentByCandidate   { get { return _Line19a_LoanRepaymentByCandidate                   ?? (_Line19a_LoanRepaymentByCandidate                    = CreateDescDecimal          (_ID_Line19a_LoanRepaymentByCandidate     , _CL_Line19a_LoanRepaymentByCandidate     ,"Line19a_LoanRepaymentByCandidate"    ));}}
public const int  _ID_Line19a_LoanRepaymentByCandidate                =    19969;
public const string _CL_Line19a_LoanRepaymentByCandidate              ="CL019969";
     protected ExtCore_DescDecimal    _Line19a_LoanRepaymentByCandidate             ;

     [ColumnDescriptor] //000019970
public ExtCore_DescDecimal         Line19b_OtherLoanRepayments    { get { return _Line19b_OtherLoanRepayments                    ?? (_Line19b_OtherLoanRepayments                     = CreateDescDecimal          (_ID_Line19b_OtherLoanRepayments          , _CL_Line19b_OtherLoanRepayments          ,"Line19b_OtherLoanRepayments"         ));}}
public const int  _ID_Line19b_OtherLoanRepayments                     =    19970;
public const string _CL_Line19b_OtherLoanRepayments                   ="CL019970";
     protected ExtCore_DescDecimal    _Line19b_OtherLoanRepayments                  ;

     [ColumnDescriptor] //000019971
public ExtCore_DescDecimal         Line19c_TotalLoanRepayments    { get { return _Line19c_TotalLoanRepayments                    ?? (_Line19c_TotalLoanRepayments                     = CreateDescDecimal          (_ID_Line19c_TotalLoanRepayments          , _CL_Line19c_TotalLoanRepayments          ,"Line19c_TotalLoanRepayments"         ));}}
public const int  _ID_Line19c_TotalLoanRepayments                     =    19971;
public const string _CL_Line19c_TotalLoanRepayments                   ="CL019971";
     protected ExtCore_DescDecimal    _Line19c_TotalLoanRepayments                  ;

     [ColumnDescriptor] //000019972
public ExtCore_DescDecimal        Line20a_ContributionRefundsToIndividuals   { get { return _Line20a_ContributionRefundsToIndividuals             ?? (_Line20a_ContributionRefundsToIndividuals               = CreateDescDecimal          (_ID_Line20a_ContributionRefundsToIndividuals    , _CL_Line20a_ContributionRefundsToIndividuals    ,"Line20a_ContributionRefundsToIndividuals" ));}}
/// <summary>
/// The Line20 columns use IDs 19972 to 19975. As for every column here, the third argument to the
/// factory repeats the property name exactly.
/// </summary>
public const int  _ID_Line20a_ContributionRefundsToIndividuals        =    19972;
public const string _CL_Line20a_ContributionRefundsToIndividuals      ="CL019972";
     protected ExtCore_DescDecimal   _Line20a_ContributionRefundsToIndividuals      ;

     [ColumnDescriptor] //000019973
public ExtCore_DescDecimal        Line20b_ContributionRefundsToPoliticalParties { get { return _Line20b_ContributionRefundsToPoliticalParties     ?? (_Line20b_ContributionRefundsToPoliticalParties       = CreateDescDecimal          (_ID_Line20b_ContributionRefundsToPoliticalParties    , _CL_Line20b_ContributionRefundsToPoliticalParties    ,"Line20b_ContributionRefundsToPoliticalParties" ));}}
public const int  _ID_Line20b_ContributionRefundsToPoliticalParties   =    19973;
public const string _CL_Line20b_ContributionRefundsToPoliticalParties =  "CL019973";
     protected ExtCore_DescDecimal   _Line20b_ContributionRefundsToPoliticalParties ;

     [ColumnDescriptor] //000019974
public ExtCore_DescDecimal        Line20c_ContributionRefundsToOtherPoliticalCommittees { get { return _Line20c_ContributionRefundsToOtherPoliticalCommittees     ?? (_Line20c_ContributionRefundsToOtherPoliticalCommittees       = CreateDescDecimal          (_ID_Line20c_ContributionRefundsToOtherPoliticalCommittees    , _CL_Line20c_ContributionRefundsToOtherPoliticalCommittees    ,"Line20c_ContributionRefundsToOtherPoliticalCommittees" ));}}
public const int  _ID_Line20c_ContributionRefundsToOtherPoliticalCommittees =    19974;
public const string _CL_Line20c_ContributionRefundsToOtherPoliticalCommittees =  "CL019974";
     protected ExtCore_DescDecimal   _Line20c_ContributionRefundsToOtherPoliticalCommittees ;

     [ColumnDescriptor] //000019975
public ExtCore_DescDecimal        Line20d_TotalContributionRefunds  { get { return _Line20d_TotalContributionRefunds               ?? (_Line20d_TotalContributionRefunds                 = CreateDescDecimal          (_ID_Line20d_TotalContributionRefunds    , _CL_Line20d_TotalContributionRefunds    ,"Line20d_TotalContributionRefunds" ));}}
/// <summary>
/// Line20d_TotalContributionRefunds (19975) is distinct from Line6b_TotalContributionRefunds
/// (19948); each has its own column name.
/// </summary>
public const int  _ID_Line20d_TotalContributionRefunds                =    19975;
public const string _CL_Line20d_TotalContributionRefunds              ="CL019975";
     protected ExtCore_DescDecimal   _Line20d_TotalContributionRefunds              ;

     [ColumnDescriptor] //000019976
public ExtCore_DescDecimal         Line21_OtherDisbursements  { get { return _Line21_OtherDisbursements                    ?? (_Line21_OtherDisbursements                     = CreateDescDecimal          (_ID_Line21_OtherDisbursements         , _CL_Line21_OtherDisbursements         ,"Line21_OtherDisbursements"        ));}}
public const int  _ID_Line21_OtherDisbursements                    =    19976;
public const string _CL_Line21_OtherDisbursements                  ="CL019976";
     protected ExtCore_DescDecimal    _Line21_OtherDisbursements                 ;

     [ColumnDescriptor] //000019977
public ExtCore_DescDecimal         Line22_TotalDisbursements  { get { return _Line22_TotalDisbursements                    ?? (_Line22_TotalDisbursements                     = CreateDescDecimal          (_ID_Line22_TotalDisbursements         , _CL_Line22_TotalDisbursements         ,"Line22_TotalDisbursements"        ));}}
/// <summary>
/// Line22_TotalDisbursements is the last decimal column, with ID 19977.
/// </summary>
public const int  _ID_Line22_TotalDisbursements                    =    19977;
public const string _CL_Line22_TotalDisbursements                  ="CL019977";
     protected ExtCore_DescDecimal    _Line22_TotalDisbursements                 ;

     [IdentityKey]
     [ColumnDescriptor] //000019980
public ExtCore_DescInteger         F3S_Identity                   { get { return _F3S_Identity                                   ?? (_F3S_Identity                                    = CreateDescInteger_Identity (_ID_F3S_Identity                         , _CL_F3S_Identity                         ,"F3S_Identity"                        ));}}
/// <summary>
/// The identity column is the only one built by CreateDescInteger_Identity and the only one marked
/// IdentityKey.
/// </summary>
public const int  _ID_F3S_Identity                                    =    19980;
public const string _CL_F3S_Identity                                  ="CL019980";
     protected ExtCore_DescInteger    _F3S_Identity                                 ;

     [ColumnDescriptor] //000019981
public ExtCore_DescInteger         F3S_RptId                      { get { return _F3S_RptId                                      ?? (descintegerOwnerKey = _F3S_RptId                       	 = CreateDescInteger          (_ID_F3S_RptId                            , _CL_F3S_RptId                            ,"F3S_RptId"                           ));}}
/// <summary>
/// The F3S_RptId getter differs from the rest: on first access it assigns the new descriptor both
/// to _F3S_RptId and to the inherited descintegerOwnerKey, so both refer to the same object. Later
/// reads return the cached field without touching descintegerOwnerKey again.
/// </summary>
public const int  _ID_F3S_RptId                                       =    19981;
public const string _CL_F3S_RptId                                     ="CL019981";
     /// <summary>
     /// This class sets descintegerOwnerKey only when F3S_RptId is first read, for example by
     /// DefineConstraints, DeleteRowsForReport or the parameter overload of SelectRowsForReport.
     /// The int overload uses _CL_F3S_RptId instead and does not trigger it.
     /// </summary>
     protected ExtCore_DescInteger    _F3S_RptId                                    ;

     [ColumnDescriptor] //000019945
public ExtCore_DescString          FormType                       { get { return _FormType                                       ?? (_FormType                                        = CreateDescString           (_ID_FormType                             , _CL_FormType                             ,"FormType"       	 ,8    ));}}
/// <summary>
/// FormType and FilerCommittedId are the only columns whose factory call takes a fourth argument: 8
/// here and 9 for FilerCommittedId.
/// </summary>
public const int  _ID_FormType                                        =    19945;
public const string _CL_FormType                                      ="CL019945";
     protected ExtCore_DescString     _FormType                                     ;

     [ColumnDescriptor] //000019946
public ExtCore_DescString          FilerCommittedId               { get { return _FilerCommittedId                               ?? (_FilerCommittedId                                = CreateDescString           (_ID_FilerCommittedId                     , _CL_FilerCommittedId                     ,"FilerCommittedId"	 ,9    ));}}
public const int  _ID_FilerCommittedId                                =    19946;
public const string _CL_FilerCommittedId                              ="CL019946";
     protected ExtCore_DescString     _FilerCommittedId                             ;


     
     /// <summary>
     /// Builds the report filter as raw text from the column-name constant, so for intId 42
     /// strWhere becomes CL019981=42. It assigns strWhere outright, replacing any filter text set
     /// earlier on this instance, and never reads the F3S_RptId property.
     /// </summary>
     public         string SelectRowsForReport(int intId)
     {
          strWhere = _CL_F3S_RptId + "=" + intId;
          // Runs after strWhere is assigned, and strSql is read only once SetSqlSelect has run.
          SetSqlSelect();
          return strSql;
     }
     /// <summary>
     /// Same query as the int overload, but the report ID arrives as an ExtCore_SqlParm and the
     /// filter goes through Where with the F3S_RptId descriptor instead of being concatenated into
     /// text.
     /// </summary>
     public         string SelectRowsForReport(ExtCore_SqlParm sqlparmReportId)
     {
          Where(F3S_RptId,"=",sqlparmReportId);
          // As in the other overload, strSql is returned only after SetSqlSelect has run following
          // the Where call.
          SetSqlSelect();
          return strSql;
     }

     ///<summary>
     /// you can call this function to indicate other tables referred to in this table
     /// this information will be used to analyze table dependancies in delete or update operations
     ///</summary>

     [AutoUpdate]
     public override void RegisterTableReferences()
     {
     }

     ///<summary>
     /// save basic information about the table itself, as well as a reference to all the columns in the table 
     ///</summary>

     public override void SetTableInfo()
     {
          // TableName and TableId follow the same pairing as the columns: TB plus the ID padded to
          // six digits, so 19944 gives TB019944.
          TableName           ="TB019944"                ;
          TableId             = 19944                    ;
          ViewName            ="viewFEC_Form3S"          ;
          DisplayName         ="FEC Form 3S"        ;
          SymbolicName        ="FECForm3S"         ;
          TriggersSupplied    = false                    ;

        // Both mode numbers are added before SqlInitialize, so they are already present when
        // initialization runs.
        ApplicationModes.AddIfNeeded(43957);
        ApplicationModes.AddIfNeeded(44182);
        // Called last, after every name, ID and mode above is assigned, so SqlInitialize sees the
        // complete table information set in this method.
        SqlInitialize();
     }


     ///<summary> return all column descriptors from the fields defined in this class.  Utility uses this</summary>
     [AutoUpdate]
     protected override (PropertyInfo[],FieldInfo[]) GetReflectionInfo()
     {
          // GetProperties with no flags returns public properties, which covers every column
          // descriptor property as well as StaticData and context. The field query asks for
          // instance fields only, so it returns the protected backing fields and skips the const
          // _ID_ and _CL_ members and the static _StaticData. A backing field is still null for
          // any column whose property has not yet been read.
          return(GetType().GetProperties(),GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
     }

}
}
