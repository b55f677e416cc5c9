/*
 * Maps the SQL table of account transactions. Each row carries an account, a date, payment and
 * deposit amounts, a check number, a payee and a memo, cleared and voided flags, and optional
 * links to a deposit and an import reference key. Column descriptors are built lazily, and four of
 * them allow null. DefineConstraints and DefineIndexes add foreign keys and a unique filtered
 * index on DepositId, with one extra foreign key that depends on the committee logon in the global
 * context. Other members seed a starting row, build a query for one account's uncleared rows, test
 * whether Deposit or Expenditure rows refer to a transaction, and join TransactionType inner or
 * outer through the shared sqlTransactionType field.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using ExtCore;

namespace TrlCore
   {
    ///<summary>
    ///Represents a TrlCore SQL Database Table.
    ///</summary>
    [SqlTable]
    [AutoUpdate]
    public class TrlCore_SqlTable_Transaction : TrlCore_SqlTable
    	{
    	/// <summary>
    	/// One metadata object per class, shared by all instances through StaticData.
    	/// </summary>
    	private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    	/// <summary>
    	/// Numeric column ids, each matching the zero-padded digits of its CL name constant below,
    	/// as 9018 and CL009018.
    	/// </summary>
    	public const Int32 _ID_AccountFecTypeId = 21310;
    	public const Int32 _ID_AccountId = 11369;
    	public const Int32 _ID_CheckNumber = 11370;
    	public const Int32 _ID_Cleared = 11371;
    	public const Int32 _ID_ClearedDate = 50438;
    	public const Int32 _ID_Date = 11372;
    	public const Int32 _ID_DepositAmount = 11373;
    	public const Int32 _ID_DepositId = 43597;
    	public const Int32 _ID_ImportReferenceKey = 9018;
    	public const Int32 _ID_Memo = 11374;
    	public const Int32 _ID_Payee = 11375;
    	public const Int32 _ID_PaymentAmount = 11376;
    	public const Int32 _ID_PrevClearedDate = 50439;
    	public const Int32 _ID_PrintFlag = 11377;
    	public const Int32 _ID_TransactionId = 11378;
    	public const Int32 _ID_TransactionTypeId = 11379;
    	public const Int32 _ID_Voided = 11380;

    	public const String _CL_AccountFecTypeId = "CL021310";
    	public const String _CL_AccountId = "CL011369";
    	public const String _CL_CheckNumber = "CL011370";
    	public const String _CL_Cleared = "CL011371";
    	public const String _CL_ClearedDate = "CL050438";
    	public const String _CL_Date = "CL011372";
    	public const String _CL_DepositAmount = "CL011373";
    	public const String _CL_DepositId = "CL043597";
    	public const String _CL_ImportReferenceKey = "CL009018";
    	public const String _CL_Memo = "CL011374";
    	public const String _CL_Payee = "CL011375";
    	public const String _CL_PaymentAmount = "CL011376";
    	public const String _CL_PrevClearedDate = "CL050439";
    	public const String _CL_PrintFlag = "CL011377";
    	public const String _CL_TransactionId = "CL011378";
    	public const String _CL_TransactionTypeId = "CL011379";
    	public const String _CL_Voided = "CL011380";

    	/// <summary>
    	/// Descriptor caches grouped by type, each null until its property is first read.
    	/// </summary>
    	protected ExtCore_DescBool _Cleared;
    	protected ExtCore_DescBool _PrintFlag;
    	protected ExtCore_DescBool _Voided;
    	protected ExtCore_DescDateTime _ClearedDate;
    	protected ExtCore_DescDateTime _Date;
    	protected ExtCore_DescDateTime _PrevClearedDate;
    	protected ExtCore_DescDecimal _DepositAmount;
    	protected ExtCore_DescDecimal _PaymentAmount;
    	protected ExtCore_DescInteger _AccountFecTypeId;
    	protected ExtCore_DescInteger _AccountId;
    	protected ExtCore_DescInteger _DepositId;
    	protected ExtCore_DescInteger _ImportReferenceKey;
    	protected ExtCore_DescInteger _TransactionId;
    	protected ExtCore_DescInteger _TransactionTypeId;
    	protected ExtCore_DescString _CheckNumber;
    	protected ExtCore_DescString _Memo;
    	protected ExtCore_DescString _Payee;


    /// <summary>
    /// Shared by Join_TransactionType and JoinOuter_TransactionType, so whichever of the two runs
    /// first blocks the other.
    /// </summary>
    public TrlCore_SqlTable_TransactionType sqlTransactionType;

    #region Construction

    public TrlCore_SqlTable_Transaction(TrlCore_Context context): base(context)
        {
        return;
        }

    public TrlCore_SqlTable_Transaction(TrlCore_Context context, Boolean flgSelect): base(context, flgSelect)
        {
        return;
        }

    public TrlCore_SqlTable_Transaction(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase): base(context, sqldatabase)
        {
        return;
        }

    public TrlCore_SqlTable_Transaction(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect): base(context, sqldatabase, flgSelect)
        {
        return;
        }

    #endregion

    public new TrlCore_Context context { get { return base.context; } }

    public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
    
    #region Descriptors

    [ColumnDescriptor]
    public ExtCore_DescBool Cleared
        {
        get
            {
            if (_Cleared == null) _Cleared = CreateDescBool(_ID_Cleared, _CL_Cleared, "Cleared");
            return _Cleared;
            }
        }

    [ColumnDescriptor]
    public ExtCore_DescBool PrintFlag
        {
        get
            {
            if (_PrintFlag == null) _PrintFlag = CreateDescBool(_ID_PrintFlag, _CL_PrintFlag, "PrintFlag");
            return _PrintFlag;
            }
        }

    [ColumnDescriptor]
    public ExtCore_DescBool Voided
        {
        get
            {
            if (_Voided == null) _Voided = CreateDescBool(_ID_Voided, _CL_Voided, "Voided");
            return _Voided;
            }
        }

    [ColumnDescriptor]
    public ExtCore_DescDateTime ClearedDate
        {
        get
            {
            // NullAllowed is set inside the same branch that builds the descriptor, so it is
            // applied once and every later read returns it already configured.
            if (_ClearedDate == null) {_ClearedDate = CreateDescDateTime(_ID_ClearedDate, _CL_ClearedDate, "ClearedDate"); _ClearedDate.NullAllowed = true;}
            return _ClearedDate;
            }
        }

    [ColumnDescriptor]
    public ExtCore_DescDateTime Date
        {
        get
            {
            if (_Date == null) _Date = CreateDescDateTime(_ID_Date, _CL_Date, "Date");
            return _Date;
            }
        }

    [ColumnDescriptor]
    public ExtCore_DescDateTime PrevClearedDate
        {
        get
            {
            // Like ClearedDate, PrevClearedDate is marked nullable only at the moment the
            // descriptor is created.
            if (_PrevClearedDate == null) {_PrevClearedDate = CreateDescDateTime(_ID_PrevClearedDate, _CL_PrevClearedDate, "PrevClearedDate"); _PrevClearedDate.NullAllowed = true;}
            return _PrevClearedDate;
            }
        }

    [ColumnDescriptor]
    public ExtCore_DescDecimal DepositAmount
        {
        get
            {
            // The two money columns are decimal descriptors created with the same extra argument
            // of 2.
            if (_DepositAmount == null) _DepositAmount = CreateDescDecimal(_ID_DepositAmount, _CL_DepositAmount, "DepositAmount", 2);
            return _DepositAmount;
            }
        }

    [ColumnDescriptor]
    public ExtCore_DescDecimal PaymentAmount
        {
        get
            {
            if (_PaymentAmount == null) _PaymentAmount = CreateDescDecimal(_ID_PaymentAmount, _CL_PaymentAmount, "PaymentAmount", 2);
            return _PaymentAmount;
            }
        }

    [ColumnDescriptor]
    public ExtCore_DescInteger AccountFecTypeId
        {
        get
            {
            if (_AccountFecTypeId == null) _AccountFecTypeId = CreateDescInteger(_ID_AccountFecTypeId, _CL_AccountFecTypeId, "AccountFecTypeId");
            return _AccountFecTypeId;
            }
        }

    [ColumnDescriptor]
    public ExtCore_DescInteger AccountId
        {
        get
            {
            if (_AccountId == null) _AccountId = CreateDescInteger(_ID_AccountId, _CL_AccountId, "AccountId");
            return _AccountId;
            }
        }

    [ColumnDescriptor]
    public ExtCore_DescInteger DepositId
        {
        get
            {
            // DepositId allows null so that rows without a deposit stay outside the filtered
            // unique index built in DefineIndexes.
            if (_DepositId == null) {_DepositId = CreateDescInteger(_ID_DepositId, _CL_DepositId, "DepositId"); _DepositId.NullAllowed = true;}
            return _DepositId;
            }
        }

    [ColumnDescriptor]
    public ExtCore_DescInteger ImportReferenceKey
        {
        get
            {
            // Nullable, and it is the column that DefineConstraints_Aristotle gives a foreign key.
            if (_ImportReferenceKey == null) {_ImportReferenceKey = CreateDescInteger(_ID_ImportReferenceKey, _CL_ImportReferenceKey, "ImportReferenceKey"); _ImportReferenceKey.NullAllowed = true;}
            return _ImportReferenceKey;
            }
        }

    [ColumnDescriptor][IdentityKey]
    public ExtCore_DescInteger TransactionId
        {
        get
            {
            // The identity key of the table, created with the identity variant of the integer
            // descriptor.
            if (_TransactionId == null) _TransactionId = CreateDescInteger_Identity(_ID_TransactionId, _CL_TransactionId, "TransactionId");
            return _TransactionId;
            }
        }

    [ColumnDescriptor]
    public ExtCore_DescInteger TransactionTypeId
        {
        get
            {
            if (_TransactionTypeId == null) _TransactionTypeId = CreateDescInteger(_ID_TransactionTypeId, _CL_TransactionTypeId, "TransactionTypeId");
            return _TransactionTypeId;
            }
        }

    [ColumnDescriptor]
    public ExtCore_DescString CheckNumber
        {
        get
            {
            if (_CheckNumber == null) _CheckNumber = CreateDescString(_ID_CheckNumber, _CL_CheckNumber, "CheckNumber", 50);
            return _CheckNumber;
            }
        }

    [ColumnDescriptor]
    public ExtCore_DescString Memo
        {
        get
            {
            if (_Memo == null) _Memo = CreateDescString(_ID_Memo, _CL_Memo, "Memo", 150);
            return _Memo;
            }
        }

    [ColumnDescriptor]
    public ExtCore_DescString Payee
        {
        get
            {
            if (_Payee == null) _Payee = CreateDescString(_ID_Payee, _CL_Payee, "Payee", 50);
            return _Payee;
            }
        }

    #endregion

    #region SQL Initialization

public override void Correct(ExtCore_SqlConn sqlconn)
	{
	}

    public override void CreateDescriptors ()
        {
        return;
        }

    /// <summary>
    /// The account and deposit foreign keys are always defined first, and the remaining steps
    /// depend on the committee logon held in the global context.
    /// </summary>
    public override void DefineConstraints ()
        {
        DefineConstraint_Foreign(AccountId,"TB011331","CL01135 ");
        DefineConstraint_Foreign(DepositId,"TB011298","CL011300");
        // With no committee logon, neither check runs; with one, a CommitteeId other than 1 throws
        // after the first two keys are defined, and a true AristotleConversion adds one more
        // foreign key.
        if (context.global.sqlcommitteeLogon != null)
            {
            if (context.global.sqlcommitteeLogon.CommitteeId.Data != 1) throw new ExtCore_Exception();
            if (context.global.sqlcommitteeLogon.AristotleConversion.Data) DefineConstraints_Aristotle();
            }
        }

    /// <summary>
    /// Called from DefineConstraints only when the logon's AristotleConversion flag is true.
    /// </summary>
    public void DefineConstraints_Aristotle ()
        {
        DefineConstraint_Foreign(ImportReferenceKey,"TB008733","CL008685");
        }

    public override void DefineIndexes()
        {
        // Filtered to non-null values and marked unique, so a deposit id can appear on at most one
        // transaction, while any number of rows may have no deposit.
        DefineIndex_FilteredOnNonNull(DepositId).UniqueValues = true;
        }

    [ExtCore.AutoUpdateAttribute()]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() => (Properties: this.GetType().GetProperties(), Fields: this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));

    /// <summary>
    /// Loads the Deposit rows for intId through a table built with flgSelect true; returns true
    /// when at least one row comes back and false for an empty result.
    /// </summary>
    public Boolean IsReferencedByDeposit(ExtCore_SqlConn sqlconn,Int32 intId)
        {
        TrlCore_SqlTable_Deposit table = new TrlCore_SqlTable_Deposit(context, true);
        table.LoadRowsForTransaction(sqlconn,intId);
        if (table.dtable.Rows.Count != 0) return true;
        return false;
        }
    /// <summary>
    /// Runs the same test as IsReferencedByDeposit, but against the Expenditure table.
    /// </summary>
    public Boolean IsReferencedByExpenditure(ExtCore_SqlConn sqlconn,Int32 intId)
        {
        TrlCore_SqlTable_Expenditure table = new TrlCore_SqlTable_Expenditure(context, true);
        table.LoadRowsForTransaction(sqlconn,intId);
        if (table.dtable.Rows.Count != 0) return true;
        return false;
        }

    /// <summary>
    /// Inner join to TransactionType on TransactionTypeId; it shares its JoinIdentity and target
    /// field with the outer variant below.
    /// </summary>
    [AutoUpdate()][JoinIdentity("Transaction_TransactionType")][JoinInner()][JoinLinkage("TransactionTypeId","TransactionTypeId")][JoinTableReference("sqlTransactionType")]
    public TrlCore_SqlTable_TransactionType Join_TransactionType ()
        {
        // Both join methods check and set this same field, so calling either one twice, or one
        // after the other, throws.
        if (sqlTransactionType != null) throw new ExtCore_Exception("redundant join request");
        sqlTransactionType = new TrlCore_SqlTable_TransactionType(context);
        // Joins on the SQL column names of the two TransactionTypeId descriptors, passed as
        // strings.
        Join(50451,sqlTransactionType,TransactionTypeId.SqlColName,sqlTransactionType.TransactionTypeId.SqlColName);
        return sqlTransactionType;
        }

    /// <summary>
    /// Uses the same join id 50451 and link columns as Join_TransactionType, but calls JoinOuter,
    /// as its JoinOuter attribute records.
    /// </summary>
    [AutoUpdate()][JoinIdentity("Transaction_TransactionType")][JoinOuter()][JoinLinkage("TransactionTypeId","TransactionTypeId")][JoinTableReference("sqlTransactionType")]
    public TrlCore_SqlTable_TransactionType JoinOuter_TransactionType ()
        {
        if (sqlTransactionType != null) throw new ExtCore_Exception("redundant join request");
        sqlTransactionType = new TrlCore_SqlTable_TransactionType(context);
        JoinOuter(50451,sqlTransactionType,TransactionTypeId.SqlColName,sqlTransactionType.TransactionTypeId.SqlColName);
        return sqlTransactionType;
        }

    /// <summary>
    /// Seeds one row with identity 0, AccountId 1 and Cleared true.
    /// </summary>
    public override void Load(ExtCore_SqlConn sqlconn)
        {
        // Identity insert is on only around this insert, and the finally block turns it off even
        // if the insert throws.
        SetIdentityInsert(sqlconn, true);
        try
            {
            SqlInitialize();
            // descintegerIdentity is inherited from the base class; it is set explicitly to 0
            // here, which is why identity insert must be on.
            descintegerIdentity.Data = 0;
            AccountId.Data = 1;
            Cleared.Data = true;
            SqlInsert(sqlconn);
            }
        finally {SetIdentityInsert(sqlconn, false);}
        }

    /// <summary>
    /// Builds a SELECT for one account's uncleared rows, ordered by Date; the account id comes in
    /// as a parameter, and the text returned is strSql after SetSqlSelect fills it.
    /// </summary>
    public String SelectRowsForAccount_Open(ExtCore_SqlParm sqlparmAccountId)
        {
        // Example: with the parameter bound to 7, only rows where AccountId is 7 and Cleared is
        // false match.
        Where(AccountId,"=",sqlparmAccountId);
        WhereAnd(Cleared,"=",false);
        SetOrder(Date);
        SetSqlSelect();
        return strSql;
        }
    public override void SetIdentity(Int32 intId)
        {
        ExtCore_SqlConn sqlconn = null;
        SetIdentityInsert(sqlconn,true);
        SqlInitialize();
        descintegerIdentity.Data = intId;
        SqlInsert(sqlconn);
        SetIdentityInsert(sqlconn,false);
        }

    public override void SetTableInfo()
        {
        TableName = "TB011368";
        TableId = 11368;
        ViewName = "viewTransaction";
        DisplayName = "Transaction";
        SymbolicName = "Transaction";
        TriggersSupplied = true;
		// SqlInitialize runs last, after the table name, id and view name have been set.
		SqlInitialize();
        }

    #endregion
    }
   }
