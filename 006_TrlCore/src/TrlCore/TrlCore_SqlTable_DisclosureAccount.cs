/*
 * Describes one SQL table to the ExtCore table framework. Each column has a numeric id, a matching
 * "CL" label and a typed descriptor that is built on first read. The class also sets the table
 * name and view, foreign-key constraints, default ordering, joins to related tables and a few
 * lookups that scan rows. Each join method stores the joined table in a public field and throws if
 * that join is asked for again. Load_Detail inserts a payee and a payer first, copies their new
 * identities into this row, and then inserts the row itself. The row lookups step through dtable
 * with GetData, so afterwards the descriptors hold whatever row the scan stopped on.
 */
namespace TrlCore
{
using ExtCore;

//>>CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__CSClassDeclarationBegin
[AutoUpdate]
[SqlTable]
public class TrlCore_SqlTable_DisclosureAccount: TrlCore_SqlTable
//<<CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__CSClassDeclarationBegin
{
#region Column Definitions

//>>CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__ColId_Constants
public const int _ID_ABANumber = 50326;
/// <summary>
/// Column ids. Each label constant below is "CL" followed by the same id padded to six digits, so
/// 50327 pairs with CL050327, and each descriptor receives both values together.
/// </summary>
public const int _ID_AccountBalance = 50327;
public const int _ID_AccountCity = 50328;
public const int _ID_AccountFecTypeId = 50329;
public const int _ID_AccountId = 50330;
public const int _ID_AccountName = 50331;
public const int _ID_AccountNumber = 50332;
public const int _ID_AccountState = 50333;
public const int _ID_AccountStreet = 50334;
public const int _ID_AccountStreet2 = 50335;
public const int _ID_AccountTypeId = 50336;
public const int _ID_AccountZipCode = 50337;
public const int _ID_BankCity = 50338;
public const int _ID_BankName = 50339;
/// <summary>
/// Ids do not follow alphabetical order: BankNationCode uses 52408 while its neighbours are in the
/// 5033x–5034x range. Always refer to a column by its constant, never by its position in this list.
/// </summary>
public const int _ID_BankNationCode = 52408;
public const int _ID_BankState = 50340;
public const int _ID_BankStreet = 50341;
public const int _ID_BankStreet2 = 50342;
public const int _ID_BankZipCode = 50343;
public const int _ID_CommitteeId = 50344;
public const int _ID_ContactName = 50345;
public const int _ID_FaxNumber = 50346;
public const int _ID_Inactive = 50347;
public const int _ID_LastBankStatementBalance = 50348;
public const int _ID_LastBankStatementDate = 50349;
public const int _ID_MiscBool1 = 50350;
public const int _ID_MiscDecimal1 = 50351;
public const int _ID_MiscInt2 = 50352;
public const int _ID_NonFederalAccountFlag = 50353;
public const int _ID_Notes = 50354;
public const int _ID_PayeeId = 50355;
public const int _ID_PayerId = 50356;
/// <summary>
/// PeriodBeginBalance and PeriodEndBalance take 50366 and 50367, after Submitted's 50365. The gap
/// at 50364 is the value SetTableInfo uses as TableId and in the name TB050364.
/// </summary>
public const int _ID_PeriodBeginBalance = 50366;
public const int _ID_PeriodEndBalance = 50367;
public const int _ID_PhoneNumber = 50357;
public const int _ID_PresidentialAuthDate = 50358;
public const int _ID_StartingBalance = 50359;
public const int _ID_StartingBalanceDate = 50360;
public const int _ID_StartingCheckNumber = 50361;
public const int _ID_Submitted = 50365;
public const int _ID_TransactionId = 50362;
public const int _ID_WebSite = 50363;
//<<CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__ColId_Constants

//>>CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__ColLabel_Constants
public const string _CL_ABANumber = "CL050326";
/// <summary>
/// Labels use the same six-digit padding as the ids. If an id changes, its label must change with
/// it, because both are passed side by side to the Create* helpers and the foreign-key definitions
/// use the same CL naming.
/// </summary>
public const string _CL_AccountBalance = "CL050327";
public const string _CL_AccountCity = "CL050328";
public const string _CL_AccountFecTypeId = "CL050329";
public const string _CL_AccountId = "CL050330";
public const string _CL_AccountName = "CL050331";
public const string _CL_AccountNumber = "CL050332";
public const string _CL_AccountState = "CL050333";
public const string _CL_AccountStreet = "CL050334";
public const string _CL_AccountStreet2 = "CL050335";
public const string _CL_AccountTypeId = "CL050336";
public const string _CL_AccountZipCode = "CL050337";
public const string _CL_BankCity = "CL050338";
public const string _CL_BankName = "CL050339";
public const string _CL_BankNationCode = "CL052408";
public const string _CL_BankState = "CL050340";
public const string _CL_BankStreet = "CL050341";
public const string _CL_BankStreet2 = "CL050342";
public const string _CL_BankZipCode = "CL050343";
public const string _CL_CommitteeId = "CL050344";
public const string _CL_ContactName = "CL050345";
public const string _CL_FaxNumber = "CL050346";
public const string _CL_Inactive = "CL050347";
public const string _CL_LastBankStatementBalance = "CL050348";
public const string _CL_LastBankStatementDate = "CL050349";
public const string _CL_MiscBool1 = "CL050350";
public const string _CL_MiscDecimal1 = "CL050351";
public const string _CL_MiscInt2 = "CL050352";
public const string _CL_NonFederalAccountFlag = "CL050353";
public const string _CL_Notes = "CL050354";
public const string _CL_PayeeId = "CL050355";
public const string _CL_PayerId = "CL050356";
public const string _CL_PeriodBeginBalance = "CL050366";
public const string _CL_PeriodEndBalance = "CL050367";
public const string _CL_PhoneNumber = "CL050357";
public const string _CL_PresidentialAuthDate = "CL050358";
public const string _CL_StartingBalance = "CL050359";
public const string _CL_StartingBalanceDate = "CL050360";
public const string _CL_StartingCheckNumber = "CL050361";
public const string _CL_Submitted = "CL050365";
public const string _CL_TransactionId = "CL050362";
public const string _CL_WebSite = "CL050363";
//<<CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__ColLabel_Constants

//>>CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__Members
protected ExtCore_DescBool _Inactive;
/// <summary>
/// Each backing field stays null until its descriptor property is first read. Code in this class
/// should read the properties rather than these fields, or it may find null.
/// </summary>
protected ExtCore_DescBool _MiscBool1;
protected ExtCore_DescBool _NonFederalAccountFlag;
protected ExtCore_DescBool _Submitted;
protected ExtCore_DescDateTime _LastBankStatementDate;
protected ExtCore_DescDateTime _PresidentialAuthDate;
protected ExtCore_DescDateTime _StartingBalanceDate;
/// <summary>
/// All decimal descriptors in this class are created with the same final argument, 2. A column that
/// needs a different value has to pass it in its own property getter.
/// </summary>
protected ExtCore_DescDecimal _AccountBalance;
protected ExtCore_DescDecimal _LastBankStatementBalance;
protected ExtCore_DescDecimal _MiscDecimal1;
protected ExtCore_DescDecimal _PeriodBeginBalance;
protected ExtCore_DescDecimal _PeriodEndBalance;
protected ExtCore_DescDecimal _StartingBalance;
protected ExtCore_DescInteger _AccountFecTypeId;
protected ExtCore_DescInteger _AccountId;
protected ExtCore_DescInteger _AccountTypeId;
protected ExtCore_DescInteger _CommitteeId;
protected ExtCore_DescInteger _MiscInt2;
protected ExtCore_DescInteger _PayeeId;
protected ExtCore_DescInteger _PayerId;
protected ExtCore_DescInteger _TransactionId;
/// <summary>
/// Every string descriptor gets a size argument in its getter. The values range from 2 for the
/// state and nation codes to 64000 for Notes.
/// </summary>
protected ExtCore_DescString _ABANumber;
protected ExtCore_DescString _AccountCity;
protected ExtCore_DescString _AccountName;
protected ExtCore_DescString _AccountNumber;
protected ExtCore_DescString _AccountState;
protected ExtCore_DescString _AccountStreet;
protected ExtCore_DescString _AccountStreet2;
protected ExtCore_DescString _AccountZipCode;
protected ExtCore_DescString _BankCity;
protected ExtCore_DescString _BankName;
protected ExtCore_DescString _BankNationCode;
protected ExtCore_DescString _BankState;
protected ExtCore_DescString _BankStreet;
protected ExtCore_DescString _BankStreet2;
protected ExtCore_DescString _BankZipCode;
protected ExtCore_DescString _ContactName;
protected ExtCore_DescString _FaxNumber;
protected ExtCore_DescString _Notes;
protected ExtCore_DescString _PhoneNumber;
protected ExtCore_DescString _StartingCheckNumber;
protected ExtCore_DescString _WebSite;
//<<CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__Members
#endregion  // Column Definitions

//>>CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__CSOperationalMembers
private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

/// <summary>
/// These related-table references are set only by the Join_ and JoinOuter_ methods, or, for
/// sqlpayee and sqlpayer, by Load_Detail. A non-null value is what makes a second join request
/// throw.
/// </summary>
public TrlCore_SqlTable_AccountType sqlAccountType;
public TrlCore_SqlTable_Committee sqlcommittee;
public TrlCore_SqlTable_Payee sqlpayee;
public TrlCore_SqlTable_Payer sqlpayer;
/// <summary>
/// Two separate ZipCode instances allow the account address and the bank address to be joined at
/// the same time. Each gets its own TableNameAs alias in its join method.
/// </summary>
public TrlCore_SqlTable_ZipCode sqlzipcode_Account;
public TrlCore_SqlTable_ZipCode sqlzipcode_Bank;

/// <summary>
/// Exposes the base context under the TrlCore_Context type, so code here can reach context.global
/// and pass context straight to the TrlCore table constructors.
/// </summary>
public new TrlCore_Context context {
    get {
        return base.context;
    }
}

/// <summary>
/// A single static-data object exists per class, and every instance of this table returns the same
/// one.
/// </summary>
public override ExtCore_SqlTableStaticData StaticData {
    get {
        return _StaticData;
    }
}
//<<CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__CSOperationalMembers

#region Table Descriptors

//>>CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__DescriptorProperties
[ColumnDescriptor]
public ExtCore_DescBool Inactive {
    // Lazy creation: the descriptor is built on first read and then cached. Later reads return the
    // same object, so settings made on it, such as NullAllowed, last for the life of the instance.
    get {
        if( _Inactive == null )
            _Inactive = CreateDescBool( _ID_Inactive, _CL_Inactive, "Inactive" );
        return _Inactive;
    }
}

[ColumnDescriptor]
public ExtCore_DescBool MiscBool1 {
    get {
        if( _MiscBool1 == null )
            _MiscBool1 = CreateDescBool( _ID_MiscBool1, _CL_MiscBool1, "MiscBool1" );
        return _MiscBool1;
    }
}

[ColumnDescriptor]
public ExtCore_DescBool NonFederalAccountFlag {
    get {
        if( _NonFederalAccountFlag == null )
            _NonFederalAccountFlag = CreateDescBool( _ID_NonFederalAccountFlag, _CL_NonFederalAccountFlag, "NonFederalAccountFlag" );
        return _NonFederalAccountFlag;
    }
}

[ColumnDescriptor]
public ExtCore_DescBool Submitted {
    get {
        if( _Submitted == null )
            _Submitted = CreateDescBool( _ID_Submitted, _CL_Submitted, "Submitted" );
        return _Submitted;
    }
}

[ColumnDescriptor]
public ExtCore_DescDateTime LastBankStatementDate {
    get {
        if( _LastBankStatementDate == null )
            _LastBankStatementDate = CreateDescDateTime( _ID_LastBankStatementDate, _CL_LastBankStatementDate, "LastBankStatementDate" );
        return _LastBankStatementDate;
    }
}

[ColumnDescriptor]
public ExtCore_DescDateTime PresidentialAuthDate {
    get {
        if( _PresidentialAuthDate == null )
            _PresidentialAuthDate = CreateDescDateTime( _ID_PresidentialAuthDate, _CL_PresidentialAuthDate, "PresidentialAuthDate" );
        return _PresidentialAuthDate;
    }
}

[ColumnDescriptor]
public ExtCore_DescDateTime StartingBalanceDate {
    get {
        if( _StartingBalanceDate == null )
            _StartingBalanceDate = CreateDescDateTime( _ID_StartingBalanceDate, _CL_StartingBalanceDate, "StartingBalanceDate" );
        return _StartingBalanceDate;
    }
}

[ColumnDescriptor]
public ExtCore_DescDecimal AccountBalance {
    // Like every decimal column here, AccountBalance is created with the final argument 2.
    get {
        if( _AccountBalance == null )
            _AccountBalance = CreateDescDecimal( _ID_AccountBalance, _CL_AccountBalance, "AccountBalance", 2 );
        return _AccountBalance;
    }
}

[ColumnDescriptor]
public ExtCore_DescDecimal LastBankStatementBalance {
    get {
        if( _LastBankStatementBalance == null )
            _LastBankStatementBalance = CreateDescDecimal( _ID_LastBankStatementBalance, _CL_LastBankStatementBalance, "LastBankStatementBalance", 2 );
        return _LastBankStatementBalance;
    }
}

[ColumnDescriptor]
public ExtCore_DescDecimal MiscDecimal1 {
    get {
        if( _MiscDecimal1 == null )
            _MiscDecimal1 = CreateDescDecimal( _ID_MiscDecimal1, _CL_MiscDecimal1, "MiscDecimal1", 2 );
        return _MiscDecimal1;
    }
}

[ColumnDescriptor]
public ExtCore_DescDecimal PeriodBeginBalance {
    get {
        if( _PeriodBeginBalance == null )
            _PeriodBeginBalance = CreateDescDecimal( _ID_PeriodBeginBalance, _CL_PeriodBeginBalance, "PeriodBeginBalance", 2 );
        return _PeriodBeginBalance;
    }
}

[ColumnDescriptor]
public ExtCore_DescDecimal PeriodEndBalance {
    get {
        if( _PeriodEndBalance == null )
            _PeriodEndBalance = CreateDescDecimal( _ID_PeriodEndBalance, _CL_PeriodEndBalance, "PeriodEndBalance", 2 );
        return _PeriodEndBalance;
    }
}

[ColumnDescriptor]
public ExtCore_DescDecimal StartingBalance {
    get {
        if( _StartingBalance == null )
            _StartingBalance = CreateDescDecimal( _ID_StartingBalance, _CL_StartingBalance, "StartingBalance", 2 );
        return _StartingBalance;
    }
}

[ColumnDescriptor]
public ExtCore_DescInteger AccountFecTypeId {
    get {
        if( _AccountFecTypeId == null )
            _AccountFecTypeId = CreateDescInteger( _ID_AccountFecTypeId, _CL_AccountFecTypeId, "AccountFecTypeId" );
        return _AccountFecTypeId;
    }
}

/// <summary>
/// This is the only column created through CreateDescInteger_Identity and marked IdentityKey.
/// FindAccount, FindFecAccountType, GetDescription and SetDefaultOrder all use it.
/// </summary>
[IdentityKey]
[ColumnDescriptor]
public ExtCore_DescInteger AccountId {
    get {
        if( _AccountId == null )
            _AccountId = CreateDescInteger_Identity( _ID_AccountId, _CL_AccountId, "AccountId" );
        return _AccountId;
    }
}

[ColumnDescriptor]
public ExtCore_DescInteger AccountTypeId {
    get {
        if( _AccountTypeId == null )
            _AccountTypeId = CreateDescInteger( _ID_AccountTypeId, _CL_AccountTypeId, "AccountTypeId" );
        return _AccountTypeId;
    }
}

[ColumnDescriptor]
public ExtCore_DescInteger CommitteeId {
    get {
        // NullAllowed is set inside the same null check, so it is applied once, right after
        // creation. CommitteeId is the only descriptor in this class marked this way, and
        // JoinOuter_Committee joins on it.
        if( _CommitteeId == null ) {
            _CommitteeId = CreateDescInteger( _ID_CommitteeId, _CL_CommitteeId, "CommitteeId" );
            _CommitteeId.NullAllowed = true;
        }
        return _CommitteeId;
    }
}

[ColumnDescriptor]
public ExtCore_DescInteger MiscInt2 {
    get {
        if( _MiscInt2 == null )
            _MiscInt2 = CreateDescInteger( _ID_MiscInt2, _CL_MiscInt2, "MiscInt2" );
        return _MiscInt2;
    }
}

[ColumnDescriptor]
public ExtCore_DescInteger PayeeId {
    get {
        if( _PayeeId == null )
            _PayeeId = CreateDescInteger( _ID_PayeeId, _CL_PayeeId, "PayeeId" );
        return _PayeeId;
    }
}

[ColumnDescriptor]
public ExtCore_DescInteger PayerId {
    get {
        if( _PayerId == null )
            _PayerId = CreateDescInteger( _ID_PayerId, _CL_PayerId, "PayerId" );
        return _PayerId;
    }
}

[ColumnDescriptor]
public ExtCore_DescInteger TransactionId {
    get {
        if( _TransactionId == null )
            _TransactionId = CreateDescInteger( _ID_TransactionId, _CL_TransactionId, "TransactionId" );
        return _TransactionId;
    }
}

[ColumnDescriptor]
public ExtCore_DescString ABANumber {
    // The size 50 for ABANumber is larger than the 20 given to AccountNumber. Each string column's
    // size is set independently in its own getter.
    get {
        if( _ABANumber == null )
            _ABANumber = CreateDescString( _ID_ABANumber, _CL_ABANumber, "ABANumber", 50 );
        return _ABANumber;
    }
}

[ColumnDescriptor]
public ExtCore_DescString AccountCity {
    get {
        if( _AccountCity == null )
            _AccountCity = CreateDescString( _ID_AccountCity, _CL_AccountCity, "AccountCity", 30 );
        return _AccountCity;
    }
}

[ColumnDescriptor]
public ExtCore_DescString AccountName {
    get {
        if( _AccountName == null )
            _AccountName = CreateDescString( _ID_AccountName, _CL_AccountName, "AccountName", 35 );
        return _AccountName;
    }
}

[ColumnDescriptor]
public ExtCore_DescString AccountNumber {
    get {
        if( _AccountNumber == null )
            _AccountNumber = CreateDescString( _ID_AccountNumber, _CL_AccountNumber, "AccountNumber", 20 );
        return _AccountNumber;
    }
}

[ColumnDescriptor]
public ExtCore_DescString AccountState {
    get {
        if( _AccountState == null )
            _AccountState = CreateDescString( _ID_AccountState, _CL_AccountState, "AccountState", 2 );
        return _AccountState;
    }
}

[ColumnDescriptor]
public ExtCore_DescString AccountStreet {
    get {
        if( _AccountStreet == null )
            _AccountStreet = CreateDescString( _ID_AccountStreet, _CL_AccountStreet, "AccountStreet", 34 );
        return _AccountStreet;
    }
}

[ColumnDescriptor]
public ExtCore_DescString AccountStreet2 {
    get {
        if( _AccountStreet2 == null )
            _AccountStreet2 = CreateDescString( _ID_AccountStreet2, _CL_AccountStreet2, "AccountStreet2", 50 );
        return _AccountStreet2;
    }
}

[ColumnDescriptor]
public ExtCore_DescString AccountZipCode {
    get {
        if( _AccountZipCode == null )
            _AccountZipCode = CreateDescString( _ID_AccountZipCode, _CL_AccountZipCode, "AccountZipCode", 10 );
        return _AccountZipCode;
    }
}

[ColumnDescriptor]
public ExtCore_DescString BankCity {
    get {
        if( _BankCity == null )
            _BankCity = CreateDescString( _ID_BankCity, _CL_BankCity, "BankCity", 30 );
        return _BankCity;
    }
}

/// <summary>
/// BankName is the widest name column at 200. Load_Detail copies it into the payee's CompanyName by
/// plain assignment and into the payer's CompanyName with Assign_Truncate.
/// </summary>
[ColumnDescriptor]
public ExtCore_DescString BankName {
    get {
        if( _BankName == null )
            _BankName = CreateDescString( _ID_BankName, _CL_BankName, "BankName", 200 );
        return _BankName;
    }
}

[ColumnDescriptor]
public ExtCore_DescString BankNationCode {
    get {
        if( _BankNationCode == null )
            _BankNationCode = CreateDescString( _ID_BankNationCode, _CL_BankNationCode, "BankNationCode", 2 );
        return _BankNationCode;
    }
}

[ColumnDescriptor]
public ExtCore_DescString BankState {
    get {
        if( _BankState == null )
            _BankState = CreateDescString( _ID_BankState, _CL_BankState, "BankState", 2 );
        return _BankState;
    }
}

[ColumnDescriptor]
public ExtCore_DescString BankStreet {
    get {
        if( _BankStreet == null )
            _BankStreet = CreateDescString( _ID_BankStreet, _CL_BankStreet, "BankStreet", 34 );
        return _BankStreet;
    }
}

[ColumnDescriptor]
public ExtCore_DescString BankStreet2 {
    get {
        if( _BankStreet2 == null )
            _BankStreet2 = CreateDescString( _ID_BankStreet2, _CL_BankStreet2, "BankStreet2", 50 );
        return _BankStreet2;
    }
}

[ColumnDescriptor]
public ExtCore_DescString BankZipCode {
    get {
        if( _BankZipCode == null )
            _BankZipCode = CreateDescString( _ID_BankZipCode, _CL_BankZipCode, "BankZipCode", 10 );
        return _BankZipCode;
    }
}

[ColumnDescriptor]
public ExtCore_DescString ContactName {
    get {
        if( _ContactName == null )
            _ContactName = CreateDescString( _ID_ContactName, _CL_ContactName, "ContactName", 50 );
        return _ContactName;
    }
}

/// <summary>
/// FaxNumber and PhoneNumber are the only columns here that pass the extra default-value argument,
/// and both pass the same value.
/// </summary>
[ColumnDescriptor]
public ExtCore_DescString FaxNumber {
    get {
        if( _FaxNumber == null )
            _FaxNumber = CreateDescString( _ID_FaxNumber, _CL_FaxNumber, "FaxNumber", 50, /* DEFAULT VALUE */ 43644 );
        return _FaxNumber;
    }
}

/// <summary>
/// Notes is given 64000, far larger than any other string column in this table.
/// </summary>
[ColumnDescriptor]
public ExtCore_DescString Notes {
    get {
        if( _Notes == null )
            _Notes = CreateDescString( _ID_Notes, _CL_Notes, "Notes", 64000 );
        return _Notes;
    }
}

[ColumnDescriptor]
public ExtCore_DescString PhoneNumber {
    get {
        if( _PhoneNumber == null )
            _PhoneNumber = CreateDescString( _ID_PhoneNumber, _CL_PhoneNumber, "PhoneNumber", 50, /* DEFAULT VALUE */ 43644 );
        return _PhoneNumber;
    }
}

/// <summary>
/// StartingCheckNumber is held as a string of size 8, not as an integer column.
/// </summary>
[ColumnDescriptor]
public ExtCore_DescString StartingCheckNumber {
    get {
        if( _StartingCheckNumber == null )
            _StartingCheckNumber = CreateDescString( _ID_StartingCheckNumber, _CL_StartingCheckNumber, "StartingCheckNumber", 8 );
        return _StartingCheckNumber;
    }
}

[ColumnDescriptor]
public ExtCore_DescString WebSite {
    get {
        if( _WebSite == null )
            _WebSite = CreateDescString( _ID_WebSite, _CL_WebSite, "WebSite", 255 );
        return _WebSite;
    }
}
//<<CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__DescriptorProperties
#endregion  // Table Descriptors

#region Table Management

//>>CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__CSPublicPartialMethodDeclarations
public TrlCore_SqlTable_DisclosureAccount( TrlCore_Context context )
    : base(context) {
}
//<<CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__CSPublicPartialMethodDeclarations

//>>CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__CSInternalPartialMethodDeclarations
public TrlCore_SqlTable_DisclosureAccount(TrlCore_Context context,
                                          bool flgSelect)
    : base(context, flgSelect)
{
}
//<<CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__CSInternalPartialMethodDeclarations

//>>CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__CSPrivatePartialMethodDeclarations
public TrlCore_SqlTable_DisclosureAccount(TrlCore_Context context,
                                          ExtCore_SqlDatabase sqldatabase)
    : base(context, sqldatabase)
{
}
//<<CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__CSPrivatePartialMethodDeclarations

//>>CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__CSPrivatePartialMethodDeclarations
public TrlCore_SqlTable_DisclosureAccount(TrlCore_Context context,
                                          ExtCore_SqlDatabase sqldatabase,
                                          bool flgSelect)
    : base(context, sqldatabase, flgSelect)
{
}
//<<CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__CSPrivatePartialMethodDeclarations
#endregion  // Table Management

#region Transaction Management

//>>CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__CSCorrectMethodDefinition
public override void Correct(ExtCore_SqlConn sqlconn)
{

}
//<<CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__CSCorrectMethodDefinition
#endregion  // Transaction Management

#region Table Definition

//>>CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__CreateDescriptorsMethodDefinition
public override void CreateDescriptors()
{

}
//<<CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__CreateDescriptorsMethodDefinition

//>>CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__DefineConstraintsMethodDefinition
public override void DefineConstraints()
{
    // Reading each descriptor property here also creates it if needed, so the constraints attach
    // to the same cached objects used elsewhere. PayeeId, PayerId and AccountTypeId are joined
    // below but get no foreign constraint here.
    DefineConstraint_Foreign(AccountFecTypeId, "TB021303", "CL021305");
    DefineConstraint_Foreign(CommitteeId, "TB009974", "CL010006");
    DefineConstraint_Foreign(TransactionId, "TB011368", "CL011378");
}
//<<CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__DefineConstraintsMethodDefinition
#endregion  // Table Definition

#region Database Queries

//>>CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__CSAccountQueries
public void FindAccount(int intTemp) {
    // Linear scan that loads each row into the descriptors through GetData and returns at the
    // first matching AccountId, leaving that row loaded. For example, with rows whose ids are 3, 7
    // and 9, FindAccount(7) stops at index 1. If nothing matches, the last row stays loaded and no
    // result reports the miss. On an empty table the current data is left unchanged.
    for( int intRow = 0; intRow < dtable.Rows.Count; intRow++ ) {
        GetData( intRow );
        if( AccountId.Data == intTemp ) return;
        }
    }
//<<CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__CSAccountQueries
#endregion  // Database Queries

#region Application Queries

// Returns 0 if not found
//>>CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__CSFindFECAccountType
public int FindFecAccountType(int intTemp) {
    // The loop does not stop at a match; it visits every row. The result is therefore the type of
    // the last matching row, and the last row in the table stays loaded afterwards.
    int intTypeId = 0;
    for( int intRow = 0; intRow < dtable.Rows.Count; intRow++ ) {
        GetData( intRow );
        // Example: rows (AccountId 5, type 2) then (AccountId 5, type 0) with intTemp 5 return 0.
        // On the desktop the message appears once, for the second row.
        if( AccountId.Data == intTemp ) {
            intTypeId = AccountFecTypeId.Data;
            // The message box is shown only on the desktop platform. On any other platform a zero type
            // is returned without notice.
            if( context.global.PlatformType == ExtCore_PlatformType.Desktop && intTypeId == 0 ) {
                // BankName.Text here comes from the matching row, because GetData has just loaded
                // it.
                ExtCore_MessageBox.Show( context, "Fec Account type not found. Please verify the following bank.\nAccount name:" + BankName.Text );
                }
            }
        }
    // Returns 0 both when no row matches and when a matching row holds type 0, so a zero result
    // cannot tell the two cases apart.
    return intTypeId;
    }
//<<CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__CSFindFECAccountType

//>>CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__CSGetDescription
public override string GetDescription(
    )
{
    // Built from whichever row is currently loaded. For example, BankName "First" with AccountId
    // 12 gives "First [12]".
    return BankName.Text + " [" + AccountId.Data + "]";
}
//<<CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__CSGetDescription

//>>CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__CSConstruct
[AutoUpdate]
protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
{
    // Returns public properties plus both public and non-public instance fields. The protected
    // backing fields are therefore included, and any whose property was never read are still null.
    return (
        GetType().GetProperties(),
        GetType().GetFields( System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public )
        );
}
//<<CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__CSConstruct
#endregion  // Application Queries

#region Miscellaneous Queries

//>>CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__CSMiscellaneousQueries
public string GetSum(int intId, string strTemp) {
    // The where clause is stored on this instance before SetSqlSelect runs, and the method then
    // returns strSql. For example, intId 4 makes the where text "CL01135 =4". The strWhere value
    // stays set on the instance after the call.
    strWhere = "CL01135 =" + intId;
    SetSqlSelect();
    return strSql;
    }
//<<CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__CSMiscellaneousQueries
#endregion  // Miscellaneous Queries

#region Common Operations
public override void CreateTableExtension()
{
    // An extension is requested only while _TableExtension is null, and this instance is passed in
    // so the extension can be tied to it.
    if( _TableExtension == null )
        context.global.TableExtensions.GetInstance_DisclosureAccount(this);
}

//>>CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__CreateExportTableMethodDefinition
public override ExtCore_SqlTable CreateExportTable() {
    // Uses a new instance, so the redundant-join checks on this object are not affected. The
    // export table gets the account type, payee and payer joins; the committee and zip-code outer
    // joins are not added.
    var sqltableExport = new TrlCore_SqlTable_DisclosureAccount(context);
    sqltableExport.Join_AccountType();
    sqltableExport.Join_Payee();
    sqltableExport.Join_Payer();
    return sqltableExport;
}
//<<CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__CreateExportTableMethodDefinition

//>>CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__JoinTableOperationMethod
public TrlCore_SqlTable_AccountType Join_AccountType(
    )
{
    #region Preconditions

    // A second call on the same instance throws, because the first call left sqlAccountType set.
    if( sqlAccountType != null )
        throw new ExtCore_Exception( "redundant join request" );
    #endregion

    sqlAccountType = new TrlCore_SqlTable_AccountType(context);
    // Inner join that matches this table's AccountTypeId column name against the same-named column
    // of the account type table.
    Join(47155, sqlAccountType, AccountTypeId.SqlColName, sqlAccountType.AccountTypeId.SqlColName);
    return sqlAccountType;

}
//<<CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__JoinTableOperationMethod

//>>CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__JoinTableOperationMethod
public TrlCore_SqlTable_Payee Join_Payee(
    )
{
    #region Preconditions

    // Besides repeated calls, this also throws after Load_Detail on the same instance, because
    // Load_Detail assigns sqlpayee.
    if( sqlpayee != null )
        throw new ExtCore_Exception( "redundant join request" );
    #endregion

    sqlpayee = new TrlCore_SqlTable_Payee(context);
    // Joins on the column names of PayeeId on both sides.
    Join(47156, sqlpayee, PayeeId.SqlColName, sqlpayee.PayeeId.SqlColName);
    return sqlpayee;

}
//<<CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__JoinTableOperationMethod

//>>CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__JoinTableOperationMethod
public TrlCore_SqlTable_Payer Join_Payer(
    )
{
    #region Preconditions

    // Like Join_Payee, this throws after Load_Detail on the same instance, because Load_Detail
    // assigns sqlpayer.
    if( sqlpayer != null )
        throw new ExtCore_Exception( "redundant join request" );
    #endregion

    sqlpayer = new TrlCore_SqlTable_Payer(context);
    Join(47157, sqlpayer, PayerId.SqlColName, sqlpayer.PayerId.SqlColName);
    return sqlpayer;

}
//<<CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__JoinTableOperationMethod

//>>CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__JoinOuterTableOperationMethod
public TrlCore_SqlTable_Committee JoinOuter_Committee(
    )
{
    #region Preconditions

    // A second call on the same instance throws, because the first call left sqlcommittee set.
    if( sqlcommittee != null )
        throw new ExtCore_Exception( "redundant join request" );
    #endregion

    sqlcommittee = new TrlCore_SqlTable_Committee(context);
    // Unlike the inner joins, this passes the descriptors themselves rather than their SqlColName
    // strings. CommitteeId allows null, so the outer join keeps accounts that have no committee
    // row.
    JoinOuter(47158, sqlcommittee, CommitteeId, sqlcommittee.CommitteeId);
    return sqlcommittee;

}
//<<CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__JoinOuterTableOperationMethod

//>>CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__JoinOuterTableOperationMethod
public TrlCore_SqlTable_ZipCode JoinOuter_ZipCodeAccount(
    )
{
    #region Preconditions

    // A second call on the same instance throws, because the first call left sqlzipcode_Account
    // set.
    if( sqlzipcode_Account != null )
        throw new ExtCore_Exception( "redundant join request" );
    #endregion

    sqlzipcode_Account = new TrlCore_SqlTable_ZipCode(context);
    // This alias differs from the one used in JoinOuter_ZipCodeBank, so both joins to the same
    // zip-code table can sit in one query without a name clash.
    sqlzipcode_Account.TableNameAs = "TB043896";
    // Outer join from AccountZipCode to the zip-code table's ZipCode column, so an account whose
    // zip is missing from that table is still returned.
    JoinOuter(47159, sqlzipcode_Account, AccountZipCode.SqlColName, sqlzipcode_Account.ZipCode.SqlColName);
    return sqlzipcode_Account;

}
//<<CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__JoinOuterTableOperationMethod

//>>CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__JoinOuterTableOperationMethod
public TrlCore_SqlTable_ZipCode JoinOuter_ZipCodeBank(
    )
{
    #region Preconditions

    // A second call on the same instance throws, because the first call left sqlzipcode_Bank set.
    if( sqlzipcode_Bank != null )
        throw new ExtCore_Exception( "redundant join request" );
    #endregion

    sqlzipcode_Bank = new TrlCore_SqlTable_ZipCode(context);
    // Uses a different alias from the account zip join, for the same reason as in
    // JoinOuter_ZipCodeAccount.
    sqlzipcode_Bank.TableNameAs = "TB043895";
    JoinOuter(47160, sqlzipcode_Bank, BankZipCode.SqlColName, sqlzipcode_Bank.ZipCode.SqlColName);
    return sqlzipcode_Bank;

}
//<<CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__JoinOuterTableOperationMethod

//>>CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__LoadRelatedTablesMethodDefinition
public override void Load(ExtCore_SqlConn sqlconn)
{
    // Load does nothing but delegate to Load_Detail with the same connection.
    Load_Detail(sqlconn);
}

public void Load_Detail(
    ExtCore_SqlConn sqlconn
    )
{
    // SqlInitialize runs on this row before any value is set, so the placeholder values below are
    // written onto a freshly initialized row.
    SqlInitialize();

    // Placeholder starting values: the names are fixed strings and both type ids are 1.
    AccountName.Text = "AccountName";
    BankName.Text = "Bank";
    AccountTypeId.Data = 1;
    AccountFecTypeId.Data = 1;

    // Payee first...payee is the real entitiy
    sqlpayee = new TrlCore_SqlTable_Payee(context, true); 
    // The payee is built with the flgSelect constructor and initialized before its fields are
    // filled.
    sqlpayee.SqlInitialize();
    // BankName was set to "Bank" just above, so the payee's CompanyName becomes "Bank".
    sqlpayee.CompanyName.Text = BankName.Text;
    sqlpayee.CreditorTypeCode.Text = "ICV";
    sqlpayee.EntityTypeCode.Text = "ORG";
    sqlpayee.AccountId.Data = 1;
    sqlpayee.Bank.Data = true;
    sqlpayee.CreditCard.Data = false;
    sqlpayee.SqlInsert(sqlconn);
    // PayeeId is read back through GetIdentity on the same connection right after the insert, then
    // cast to int. This is why the payee must be inserted before this row.
    PayeeId.Data = (int)sqlpayee.GetIdentity(sqlconn);

    // Payer useless at best
    sqlpayer = new TrlCore_SqlTable_Payer(context, true);
    // The payer follows the same sequence as the payee: initialize, fill, insert, then read back
    // its identity.
    sqlpayer.SqlInitialize();
    sqlpayer.CompanyName.Assign_Truncate(BankName.Text); // looks nice, otherwise useless
    sqlpayer.SqlInsert(sqlconn);
    // PayerId is read back through GetIdentity on the same connection, so the payer insert must
    // also come before this row's insert.
    PayerId.Data = (int)sqlpayer.GetIdentity(sqlconn);

    // LoadfromAccount runs on its own committee table instance with the same connection.
    TrlCore_SqlTable_Committee sqltableCommittee = new TrlCore_SqlTable_Committee(context, true);
    sqltableCommittee.LoadfromAccount(sqlconn);
    // CommitteeId is set to the literal 1, not to a value read from sqltableCommittee.
    CommitteeId.Data = 1;
    TransactionId.Data = 0;
    // This row is inserted last, once PayeeId, PayerId, CommitteeId and TransactionId are all
    // assigned. sqlpayee and sqlpayer stay set on this instance afterwards.
    SqlInsert(sqlconn);
}
//<<CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__LoadRelatedTablesMethodDefinition

//>>CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__RegisterTableReferencesMethod
[AutoUpdate]
public override void RegisterTableReferences()
{

}
//<<CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__RegisterTableReferencesMethod

//>>CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__SetDefaultOrderMethodDefinition
public override void SetDefaultOrder()
{
    // Rows are ordered by AccountName, and AccountId breaks ties between equal names, which gives
    // a stable order.
    SetOrder(AccountName, AccountId);
}
//<<CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__SetDefaultOrderMethodDefinition

//>>CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__SetTableInfoMethod
public override void SetTableInfo()
{
    // The table name uses the same TB plus six-digit-id pattern as the column labels, matching
    // TableId 50364.
    TableName = "TB050364";
    TableId = 50364;
    ViewName = "viewDisclosureAccount";
    DisplayName = "Disclosure Account";
    SymbolicName = "DisclosureAccount";
    // Marks that triggers are supplied for this table.
    TriggersSupplied = true; 
    // AddIfNeeded keeps each application mode from being added twice if SetTableInfo runs more
    // than once.
    ApplicationModes.AddIfNeeded(43957);
    ApplicationModes.AddIfNeeded(44182);
    // SqlInitialize runs last, after the table name, id and modes are set.
    SqlInitialize();
}
//<<CodeGenFramework.CS.TrlCore.SqlTables.SqlTable+TrlCore_SqlTable_DisclosureAccount+__SetTableInfoMethod
#endregion // Common Operations
}
}
