namespace TrlCore
{
// OWNER IS  "FEC_ReportHeader"
// TB019054 "FEC_ScheduleC" page 2
// =============================================================================
// Named Constants are included in the JavaScript that creates the database 
//TB019054 "FEC_ScheduleC"   V6.11.01
//CL019075 ~v6.2_SC___v6.1_Nuse01  string     %  [RETIRED. Formerly FilerName, like v6.1_SA3L_  un-useable in 6.2]
//CL019079 ~v6.2_SC___v6.1_Nuse02  string     %  [RETIRED. Formerly Secured=, like v6.1_SA3L_  un-useable in 6.2]
//CL019108 SC_Identity             int           [From v6.2. added by program for wizdrop]
//CL019109 SC_RptId                int       FK  [From v6.2. ReportId added by program for wizdrop, k alternate for ReportHeader k.  Shown on MasterDetail 'String1'].
//CL019055 FormType                string    8   [Like "F3XN". The outer envelope has a number like 3.0]
//CL019056 FecCommitteeId          string    9   [Nine alphanumeric characters]
//CL019080 TransactionId           string    20  [From v6.2. The 20-character FEC transaction id, used to address and amend the ScheduleC down in TrlCore.]
//CL019081 ReceiptLineNumber       string    8   [FROM v6.2. The three digit reline assigned by the FEC, below 5000 starts at 1, above 5000 all start at 5001. By amended, is modified.]
//CL019057 EntityType              string    3   [Untested. source is "ORG"]
//CL019058 LenderOrganizationName  string    90  [Who loaned the money, their business name. Fec name implies is required even if individual]
//CL044467 LenderLastName          string    30
//CL044468 LenderFirstName         string    20
//CL044469 LenderMiddleName        string    20
//CL044470 LenderPrefix            string    10
//CL044471 LenderSuffix            string    10
//CL019059 LenderStreet            string    34  [fec name implies required, limit 34 seems not to be a hard limit]
//CL019060 LenderStreet2           string    34
//CL019061 LenderCity              string    30
//CL019062 LenderState             string    2   [FEC shows as 9 not two, probably is string2]
//CL019063 LenderZipCode           string    9   [From v6.2. set to 9 for proper zipcode, good for reporting].
//CL019064 ElectionCode            string    5   [LikeF3XN: G, P, O, C, A =  primary, general, other, convention, post-general.  more ( F3X form: G = general, P = primary, O = other, C = convention, R = runoff, S = special) ]
//CL019065 ElectionDescription     string    20  [From v6.2. user field. leave up to user and preset at first, there are some simple qualifiers like 'GUAM'. "G - General", "P - Primary", "C - Convention", "O - Other"]
//CL019066 LoanAmount              decimal     %
//CL019067 LoanPayments            decimal     %
//CL019068 LoanBalance             decimal     %  [Debtor estimates this on forms. Currently allow user to update, do not suggest anything]
//CL019069 LoanDate                int         %  [FEC epoch form. Pop calendar on web page]
//CL019070 LoanDueDate             string    15  [Allow free-form, only tracking LoanDate for queries]
//CL019071 LoanInterestRate        string    15  [Seems to be a string made of decimal chars, could be "25.1121% -- entity notes about interest rates up to 99%]
//CL019072 Secured                 string    1   [Like "F". Hard set in 6.2]
//CL005776 PersonalFunds           string   1    [Follow onscreen help]
//CL019073 LenderFecCommitteeId    string   9    [Nine alphanumeric characters]
//CL019074 LenderCandidateFecId    string   9    [CYCLE / CANDIDATE ID NUMBER]
//CL044472 LenderCandidateLastName string   30   [From v6.2. CANDIDATE LAST NAME]
//CL044473 LenderCandidateFirstName string  20   [From v6.2. CANDIDATE FIRST NAME]
//CL044474 LenderCandidateMiddleName string 20   [From v6.2. CANDIDATE MIDDLE NAME]
//CL044475 LenderCandidatePrefix   string   10  [From v6.2. CANDIDATE PREFIX]
//CL044476 LenderCandidateSuffix    string  10  [From v6.2. CANDIDATE SUFFIX]
//CL019076 LenderCandidateOffice    string   1 [One character string “H”, “S” or “P”]
//CL019077 LenderCandidateState    string   2    [From v6.2. CANDIDATE STATE]
//CL019078 LenderCandidateDistrict int      2    [From v6.2. CANDIDATE DISTRICT]
//CL005770 MemoCode                string    1 
//CL005772 MemoText                string  100



[ExtCore.AutoUpdate]
[ExtCore.SqlTable]
public class TrlCore_SqlTable_FEC_ScheduleC : TrlCore_SqlTable
{
// CONTEXT THAT OWNS THIS TABLE
public new TrlCore_Context context { get { return base.context; } }

/// <summary>
/// This is static, so every instance of this table class shares a single copy of the static data.
/// </summary>
static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = 
                                      new ExtCore.ExtCore_SqlTableStaticData();
public override ExtCore.ExtCore_SqlTableStaticData StaticData 
                                           { get { return _StaticData; } }

/// <summary>
/// Every _ID_ constant pairs with the _CL_ constant of the same name as "CL" plus the id padded to
/// six digits. For example, 19108 pairs with "CL019108", and 5776 pairs with "CL005776". Keep each
/// pair in step when adding or renumbering columns.
/// </summary>
public const int _ID_SC_Identity             = 19108;
public const int _ID_SC_RptId                = 19109;
public const int _ID_v6_2_SC___v6_1_UNuse01  = 19075;// RETIRED
public const int _ID_v6_2_SC___v6_1_UNuse02  = 19079;// RETIRED
public const int _ID_FormType                = 19055;
public const int _ID_FecCommitteeId          = 19056;
public const int _ID_TransactionId           = 19080;
public const int _ID_ReceiptLineNumber       = 19081;
public const int _ID_EntityType              = 19057;
public const int _ID_LenderOrganizationName  = 19058;
public const int _ID_LenderLastName          = 44467;
public const int _ID_LenderFirstName         = 44468;
public const int _ID_LenderMiddleName        = 44469;
public const int _ID_LenderPrefix            = 44470;
public const int _ID_LenderSuffix            = 44471;
public const int _ID_LenderStreet            = 19059;
public const int _ID_LenderStreet2           = 19060;
public const int _ID_LenderCity              = 19061;
public const int _ID_LenderState             = 19062;
public const int _ID_LenderZipCode           = 19063;
public const int _ID_ElectionCode            = 19064;
public const int _ID_ElectionDescription     = 19065;
public const int _ID_LoanAmount              = 19066;
public const int _ID_LoanPayments            = 19067;
public const int _ID_LoanBalance             = 19068;
public const int _ID_LoanDate                = 19069;
public const int _ID_LoanDueDate             = 19070;
public const int _ID_LoanInterestRate        = 19071;
public const int _ID_Secured                 = 19072;
/// <summary>
/// C# has no octal literals, so the leading zeros change nothing: 005776 is 5776, and it lines up
/// with "CL005776" below.
/// </summary>
public const int _ID_PersonalFunds           = 005776;
public const int _ID_LenderFecCommitteeId    = 19073;
public const int _ID_LenderCandidateFecId    = 19074;
public const int _ID_LenderCandidateLastName = 44472;
public const int _ID_LenderCandidateFirstName= 44473;
public const int _ID_LenderCandidateMiddleName=44474;
public const int _ID_LenderCandidatePrefix   = 44475;
public const int _ID_LenderCandidateSuffix   = 44476;
public const int _ID_LenderCandidateOffice   = 19076;
public const int _ID_LenderCandidateState    = 19077;
public const int _ID_LenderCandidateDistrict = 19078;
/// <summary>
/// 005770 is the decimal value 5770, not octal, and matches "CL005770".
/// </summary>
public const int _ID_MemoCode                = 005770;
/// <summary>
/// 005772 is the decimal value 5772, and matches "CL005772".
/// </summary>
public const int _ID_MemoText                = 005772;


/// <summary>
/// Column codes are the "CL" prefix plus the six-digit form of the matching _ID_ value. They must
/// stay unique within the table and agree with the numbered list in the header notes.
/// </summary>
public const string _CL_SC_Identity             = "CL019108";
public const string _CL_SC_RptId                = "CL019109";
public const string _CL_v6_2_SC___v6_1_UNuse01  = "CL019075";
public const string _CL_v6_2_SC___v6_1_UNuse02  = "CL019079";
public const string _CL_FormType                = "CL019055";
public const string _CL_FecCommitteeId          = "CL019056";
public const string _CL_TransactionId           = "CL019080";
public const string _CL_ReceiptLineNumber       = "CL019081";
public const string _CL_EntityType              = "CL019057";
public const string _CL_LenderOrganizationName  = "CL019058";
public const string _CL_LenderLastName          = "CL044467";
public const string _CL_LenderFirstName         = "CL044468";
public const string _CL_LenderMiddleName        = "CL044469";
public const string _CL_LenderPrefix            = "CL044470";
public const string _CL_LenderSuffix            = "CL044471";
public const string _CL_LenderStreet            = "CL019059";
public const string _CL_LenderStreet2           = "CL019060";
public const string _CL_LenderCity              = "CL019061";
public const string _CL_LenderState             = "CL019062";
public const string _CL_LenderZipCode           = "CL019063";
public const string _CL_ElectionCode            = "CL019064";
public const string _CL_ElectionDescription     = "CL019065";
public const string _CL_LoanAmount              = "CL019066";
public const string _CL_LoanPayments            = "CL019067";
public const string _CL_LoanBalance             = "CL019068";
public const string _CL_LoanDate                = "CL019069";
public const string _CL_LoanDueDate             = "CL019070";
public const string _CL_LoanInterestRate        = "CL019071";
public const string _CL_Secured                 = "CL019072";
public const string _CL_PersonalFunds           = "CL005776";
public const string _CL_LenderFecCommitteeId    = "CL019073";
public const string _CL_LenderCandidateFecId    = "CL019074";
public const string _CL_LenderCandidateLastName = "CL044472";
public const string _CL_LenderCandidateFirstName= "CL044473";
public const string _CL_LenderCandidateMiddleName="CL044474";
public const string _CL_LenderCandidatePrefix   = "CL044475"; 
public const string _CL_LenderCandidateSuffix   = "CL044476"; 
public const string _CL_LenderCandidateOffice   = "CL019076";
public const string _CL_LenderCandidateState    = "CL019077";
public const string _CL_LenderCandidateDistrict = "CL019078";
public const string _CL_MemoCode                = "CL005770";
public const string _CL_MemoText                = "CL005772";

/// <summary>
/// Retired columns keep their ids and codes reserved, so the numbers are never reused. The fields
/// are private readonly and are never assigned here. They can only be seen through reflection,
/// which is why GetReflectionInfo also asks for non-public fields.
/// </summary>
[ExtCore.RetiredColumnDescriptor(_ID_v6_2_SC___v6_1_UNuse01, _CL_v6_2_SC___v6_1_UNuse01)]
private readonly ExtCore.ExtCore_DescString v6_2_SC___v6_1_UNuse01;
[ExtCore.RetiredColumnDescriptor(_ID_v6_2_SC___v6_1_UNuse02, _CL_v6_2_SC___v6_1_UNuse02)]
private readonly ExtCore.ExtCore_DescString v6_2_SC___v6_1_UNuse02;

/// <summary>
/// Decimal columns take no length argument, unlike the string columns below.
/// </summary>
protected ExtCore.ExtCore_DescDecimal _LoanAmount;
/// <summary>
/// Each descriptor is created once, on the first read, and cached in its backing field. Later reads
/// return the same object. "new" hides the base member of the same name, so callers holding the
/// base type do not reach this one.
/// </summary>
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescDecimal LoanAmount 
 { get { if (_LoanAmount == null) _LoanAmount = CreateDescDecimal(_ID_LoanAmount, _CL_LoanAmount,
       "LoanAmount");   return _LoanAmount; } }

protected ExtCore.ExtCore_DescDecimal _LoanPayments;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescDecimal LoanPayments 
 { get { if (_LoanPayments == null) _LoanPayments = CreateDescDecimal(_ID_LoanPayments, _CL_LoanPayments,
       "LoanPayments"); return _LoanPayments; } }
protected ExtCore.ExtCore_DescDecimal _LoanBalance;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescDecimal LoanBalance 
 { get { if (_LoanBalance == null) _LoanBalance = CreateDescDecimal(_ID_LoanBalance, _CL_LoanBalance,
       "LoanBalance");   return _LoanBalance; } }


protected ExtCore.ExtCore_DescInteger _SC_Identity;
/// <summary>
/// This is the identity key of the table. It is built through CreateDescInteger_Identity rather
/// than CreateDescInteger, unlike every other integer column.
/// </summary>
[ExtCore.IdentityKey]
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescInteger SC_Identity 
 { get { if (_SC_Identity == null) _SC_Identity = CreateDescInteger_Identity(_ID_SC_Identity, _CL_SC_Identity,
       "SC_Identity");   return _SC_Identity; } }

protected ExtCore.ExtCore_DescInteger _SC_RptId;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescInteger SC_RptId 
 { get { if (_SC_RptId == null) descintegerOwnerKey = _SC_RptId = CreateDescInteger(_ID_SC_RptId, _CL_SC_RptId,
       "SC_RptId");   return _SC_RptId; } }

protected ExtCore.ExtCore_DescInteger _LoanDate;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescInteger LoanDate 
 { get { if (_LoanDate == null) _LoanDate = CreateDescInteger(_ID_LoanDate, _CL_LoanDate,
       "LoanDate");   return _LoanDate; } }

protected ExtCore.ExtCore_DescInteger _LenderCandidateDistrict;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescInteger LenderCandidateDistrict 
 { get { if (_LenderCandidateDistrict == null) _LenderCandidateDistrict = CreateDescInteger(_ID_LenderCandidateDistrict, _CL_LenderCandidateDistrict,
       "LenderCandidateDistrict");   return _LenderCandidateDistrict; } }


protected ExtCore.ExtCore_DescString _FormType;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescString FormType 
 { get { if (_FormType == null) _FormType = CreateDescString(_ID_FormType, _CL_FormType,
       "FormType", 8);   return _FormType; } }

protected ExtCore.ExtCore_DescString _FecCommitteeId;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescString FecCommitteeId 
 { get { if (_FecCommitteeId == null) _FecCommitteeId = CreateDescString(_ID_FecCommitteeId, _CL_FecCommitteeId,
       "FecCommitteeId", 9);   return _FecCommitteeId; } }

protected ExtCore.ExtCore_DescString _TransactionId;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescString TransactionId 
 { get { if (_TransactionId == null) _TransactionId = CreateDescString(_ID_TransactionId, _CL_TransactionId,
       "TransactionId", 20);   return _TransactionId; } }

/// <summary>
/// The line number is stored as text of up to 8 characters, not as an integer, even though it holds
/// digits.
/// </summary>
protected ExtCore.ExtCore_DescString _ReceiptLineNumber;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescString ReceiptLineNumber 
 { get { if (_ReceiptLineNumber == null) _ReceiptLineNumber = CreateDescString(_ID_ReceiptLineNumber, _CL_ReceiptLineNumber,
       "ReceiptLineNumber", 8);   return _ReceiptLineNumber; } }

protected ExtCore.ExtCore_DescString _EntityType;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescString EntityType 
 { get { if (_EntityType == null) _EntityType = CreateDescString(_ID_EntityType, _CL_EntityType,
       "EntityType", 3);   return _EntityType; } }

protected ExtCore.ExtCore_DescString _LenderOrganizationName;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescString LenderOrganizationName 
 { get { if (_LenderOrganizationName == null) _LenderOrganizationName = CreateDescString(_ID_LenderOrganizationName, _CL_LenderOrganizationName,
       "LenderOrganizationName", 90);   return _LenderOrganizationName; } }

protected ExtCore.ExtCore_DescString _LenderLastName;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescString LenderLastName 
 { get { if (_LenderLastName == null) _LenderLastName = CreateDescString(_ID_LenderLastName, _CL_LenderLastName,
       "LenderLastName", 30);   return _LenderLastName; } }

protected ExtCore.ExtCore_DescString _LenderFirstName;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescString LenderFirstName 
 { get { if (_LenderFirstName == null) _LenderFirstName = CreateDescString(_ID_LenderFirstName, _CL_LenderFirstName,
       "LenderFirstName", 20);   return _LenderFirstName; } }

protected ExtCore.ExtCore_DescString _LenderMiddleName;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescString LenderMiddleName 
 { get { if (_LenderMiddleName == null) _LenderMiddleName = CreateDescString(_ID_LenderMiddleName, _CL_LenderMiddleName,
       "LenderMiddleName", 20);   return _LenderMiddleName; } }


protected ExtCore.ExtCore_DescString _LenderPrefix;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescString LenderPrefix 
 { get { if (_LenderPrefix == null) _LenderPrefix = CreateDescString(_ID_LenderPrefix, _CL_LenderPrefix,
       "LenderPrefix", 10);   return _LenderPrefix; } }

protected ExtCore.ExtCore_DescString _LenderSuffix;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescString LenderSuffix 
 { get { if (_LenderSuffix == null) _LenderSuffix = CreateDescString(_ID_LenderSuffix, _CL_LenderSuffix,
       "LenderSuffix", 10);   return _LenderSuffix; } }

protected ExtCore.ExtCore_DescString _LenderStreet;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescString LenderStreet 
 { get { if (_LenderStreet == null) _LenderStreet = CreateDescString(_ID_LenderStreet, _CL_LenderStreet,
       "LenderStreet", 34);   return _LenderStreet; } }

protected ExtCore.ExtCore_DescString _LenderStreet2;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescString LenderStreet2 
 { get { if (_LenderStreet2 == null) _LenderStreet2 = CreateDescString(_ID_LenderStreet2, _CL_LenderStreet2,
       "LenderStreet2", 34);   return _LenderStreet2; } }


protected ExtCore.ExtCore_DescString _LenderCity;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescString LenderCity 
 { get { if (_LenderCity == null) _LenderCity = CreateDescString(_ID_LenderCity, _CL_LenderCity,
       "LenderCity", 30);   return _LenderCity; } }

protected ExtCore.ExtCore_DescString _LenderState;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescString LenderState 
 { get { if (_LenderState == null) _LenderState = CreateDescString(_ID_LenderState, _CL_LenderState,
       "LenderState", 2);  return _LenderState; } }

protected ExtCore.ExtCore_DescString _LenderZipCode;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescString LenderZipCode 
 { get { if (_LenderZipCode == null) _LenderZipCode = CreateDescString(_ID_LenderZipCode, _CL_LenderZipCode,
       "LenderZipCode", 9);   return _LenderZipCode; } }// Best at 9, only needed for grouping.

protected ExtCore.ExtCore_DescString _ElectionCode;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescString ElectionCode 
 { get { if (_ElectionCode == null) _ElectionCode = CreateDescString(_ID_ElectionCode, _CL_ElectionCode,
       "ElectionCode", 5);   return _ElectionCode; } }
// LikeF3XN: G, P, O, C, A =  primary, general, other, convention, post-general.  more 
// ( F3X form: G = general, P = primary, O = other, C = convention, R = runoff, S = special)

protected ExtCore.ExtCore_DescString _ElectionDescription;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescString ElectionDescription 
 { get { if (_ElectionDescription == null) _ElectionDescription = CreateDescString(_ID_ElectionDescription, _CL_ElectionDescription,
       "ElectionDescription", 20);   return _ElectionDescription; } }
// leave up to user and preset at first, 
// there are some simple qualifiers like 'GUAM'
// "G - General", "P - Primary", "C - Convention", "O - Other"


protected ExtCore.ExtCore_DescString _LoanDueDate;
/// <summary>
/// The due date is free text, so only LoanDate can be used in date queries.
/// </summary>
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescString LoanDueDate 
 { get { if (_LoanDueDate == null) _LoanDueDate = CreateDescString(_ID_LoanDueDate, _CL_LoanDueDate,
       "LoanDueDate", 15);   return _LoanDueDate; } }

/// <summary>
/// The rate is kept as free text of up to 15 characters, so the database cannot sort or compare it
/// numerically.
/// </summary>
protected ExtCore.ExtCore_DescString _LoanInterestRate;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescString LoanInterestRate 
 { get { if (_LoanInterestRate == null) _LoanInterestRate = CreateDescString(_ID_LoanInterestRate, _CL_LoanInterestRate,
       "LoanInterestRate", 15);   return _LoanInterestRate; } }


/// <summary>
/// The width is one character, matching single-letter values like "F".
/// </summary>
protected ExtCore.ExtCore_DescString _Secured;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescString Secured 
 { get { if (_Secured == null) _Secured = CreateDescString(_ID_Secured, _CL_Secured,
       "Secured", 1);   return _Secured; } }

protected ExtCore.ExtCore_DescString _PersonalFunds;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescString PersonalFunds 
 { get { if (_PersonalFunds == null) _PersonalFunds = CreateDescString(_ID_PersonalFunds, _CL_PersonalFunds,
       "PersonalFunds", 1);   return _PersonalFunds; } }
// follow onscreen help
protected ExtCore.ExtCore_DescString _LenderFecCommitteeId;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescString LenderFecCommitteeId 
 { get { if (_LenderFecCommitteeId == null) _LenderFecCommitteeId = CreateDescString(_ID_LenderFecCommitteeId, _CL_LenderFecCommitteeId,
       "LenderFecCommitteeId", 9);   return _LenderFecCommitteeId; } }

protected ExtCore.ExtCore_DescString _LenderCandidateFecId;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescString LenderCandidateFecId 
 { get { if (_LenderCandidateFecId == null) _LenderCandidateFecId = CreateDescString(_ID_LenderCandidateFecId, _CL_LenderCandidateFecId,
       "LenderCandidateFecId", 9);   return _LenderCandidateFecId; } }

protected ExtCore.ExtCore_DescString _LenderCandidateLastName;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescString LenderCandidateLastName 
 { get { if (_LenderCandidateLastName == null) _LenderCandidateLastName = CreateDescString(_ID_LenderCandidateLastName, _CL_LenderCandidateLastName,
       "LenderCandidateLastName", 30);   return _LenderCandidateLastName; } }

protected ExtCore.ExtCore_DescString _LenderCandidateFirstName;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescString LenderCandidateFirstName 
 { get { if (_LenderCandidateFirstName == null) _LenderCandidateFirstName = CreateDescString(_ID_LenderCandidateFirstName, _CL_LenderCandidateFirstName,
       "LenderCandidateFirstName", 20);   return _LenderCandidateFirstName; } }

protected ExtCore.ExtCore_DescString _LenderCandidateMiddleName;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescString LenderCandidateMiddleName 
 { get { if (_LenderCandidateMiddleName == null) _LenderCandidateMiddleName = CreateDescString(_ID_LenderCandidateMiddleName, _CL_LenderCandidateMiddleName,
       "LenderCandidateMiddleName", 20);   return _LenderCandidateMiddleName; } }

protected ExtCore.ExtCore_DescString _LenderCandidatePrefix;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescString LenderCandidatePrefix 
 { get { if (_LenderCandidatePrefix == null) _LenderCandidatePrefix = CreateDescString(_ID_LenderCandidatePrefix, _CL_LenderCandidatePrefix,
       "LenderCandidatePrefix", 10);   return _LenderCandidatePrefix; } }

protected ExtCore.ExtCore_DescString _LenderCandidateSuffix;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescString LenderCandidateSuffix 
 { get { if (_LenderCandidateSuffix == null) _LenderCandidateSuffix = CreateDescString(_ID_LenderCandidateSuffix, _CL_LenderCandidateSuffix,
       "LenderCandidateSuffix", 10);   return _LenderCandidateSuffix; } }

/// <summary>
/// The width is one character, which fits the single-letter office codes in the header notes.
/// </summary>
protected ExtCore.ExtCore_DescString _LenderCandidateOffice;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescString LenderCandidateOffice 
 { get { if (_LenderCandidateOffice == null) _LenderCandidateOffice = CreateDescString(_ID_LenderCandidateOffice, _CL_LenderCandidateOffice,
       "LenderCandidateOffice", 1);  return _LenderCandidateOffice; } }

protected ExtCore.ExtCore_DescString _LenderCandidateState;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescString LenderCandidateState 
 { get { if (_LenderCandidateState == null) _LenderCandidateState = CreateDescString(_ID_LenderCandidateState, _CL_LenderCandidateState,
       "LenderCandidateState", 2);  return _LenderCandidateState; } }


protected ExtCore.ExtCore_DescString _MemoCode;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescString MemoCode 
 { get { if (_MemoCode == null) _MemoCode = CreateDescString(_ID_MemoCode, _CL_MemoCode,
       "MemoCode", 1);   return _MemoCode; } }

protected ExtCore.ExtCore_DescString _MemoText;
[ExtCore.ColumnDescriptor]   public new ExtCore.ExtCore_DescString MemoText 
 { get { if (_MemoText == null) _MemoText = CreateDescString(_ID_MemoText, _CL_MemoText,
       "MemoText", 100);   return _MemoText; } }


public override void SelectAdditionalColumns() {
    base.SelectColumn(Include); // must  reference one from this table
}


/// <summary>
/// This returns the public properties, where the column descriptors live, together with all
/// instance fields, public or not. Dropping BindingFlags.NonPublic would hide the private
/// retired-column fields. Dropping Instance would return no fields at all.
/// </summary>
[ExtCore.AutoUpdate] protected override (System.Reflection.PropertyInfo[], 
      System.Reflection.FieldInfo[]) GetReflectionInfo() 
         { return (this.GetType().GetProperties(), // public 
          this.GetType().GetFields( System.Reflection.BindingFlags.NonPublic | 
                System.Reflection.BindingFlags.Public | 
                System.Reflection.BindingFlags.Instance)); }
/// <summary>
/// No table references are registered here. The only link, to the report header, is declared in
/// DefineConstraints.
/// </summary>
[ExtCore.AutoUpdate] public override void RegisterTableReferences() {
 ;}



/// <summary>
/// The report id goes in as a SQL parameter here. The generated statement is returned and also left
/// in strSql on this instance.
/// </summary>
public string SelectRowsForReport(ExtCore.ExtCore_SqlParm sqlparmReportId) 
                     { Where(SC_RptId, "=", sqlparmReportId); SetSqlSelect(); return strSql; }
/// <summary>
/// This overload writes strWhere directly from the integer id instead of going through Where.
/// </summary>
public string SelectRowsForReport(int intId) 
                     { strWhere = "CL"+_ID_SC_RptId.ToString("D6")+ "=" + intId; 
                       SetSqlSelect(); return strSql; }
/// <summary>
/// This is static and works on a fresh table instance, so the delete filter never lands on a
/// caller's instance. It removes every row whose SC_RptId equals intId. The delete runs on the
/// connection the caller passes in.
/// </summary>
public static void DeleteRowsForReport(TrlCore_Context context, 
        ExtCore.ExtCore_SqlConn sqlconn, int intId) {
             var tab = new TrlCore_SqlTable_FEC_ScheduleC(context);
             tab.AltWhere(tab.SC_RptId, "=", intId); tab.SqlDelete(sqlconn);  }



public TrlCore_SqlTable_FEC_ScheduleC(TrlCore_Context context) : base(context) { }
public TrlCore_SqlTable_FEC_ScheduleC(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
public TrlCore_SqlTable_FEC_ScheduleC(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
public TrlCore_SqlTable_FEC_ScheduleC(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

public override void DefineConstraints()
{ 
  // SC_RptId must match CL010770 in TB010713. Per the column notes, that value is the report
  // header's key. This is also the first read of SC_RptId in the table setup, which records the
  // owner key.
  DefineConstraint_Foreign(SC_RptId, "TB010713", "CL010770");
}

public override void SetTableInfo() {
    // The table name follows the same "TB" plus six-digit pattern as TableId. For example, 19054
    // becomes "TB019054". Keep the two in step.
    TableName = "TB019054";
    TableId = 19054;
    // The view name does not follow the TB pattern. It keeps the lowercase "view" prefix noted
    // here.
    ViewName = "viewFEC_ScheduleC"; // note lowercase v
    DisplayName = "FEC Schedule C";
    SymbolicName = "FECScheduleC";
    TriggersSupplied = false;
    ApplicationModes.AddIfNeeded(43957);
    ApplicationModes.AddIfNeeded(44182);

    // SqlInitialize is called last, after the names, ids, trigger flag and modes above are all
    // set.
    SqlInitialize(); return; } }}
