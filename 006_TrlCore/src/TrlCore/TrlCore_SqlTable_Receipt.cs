/*
 * Maps the receipt table: each column is a descriptor object built on first access from a numeric
 * column ID, a column label and a display name, and three extra virtual decimal columns are SQL
 * CASE expressions over Date and Amount bounded by the table's period dates. Join methods attach
 * account, committee, election, payer, receipt-type and transaction tables, each storing the
 * joined table in a public field. The constraint, ordering and table-info overrides supply the
 * table's metadata, and SetTableInfo ends by calling base.SqlInitialize. The SelectRows methods
 * add WHERE and ORDER terms to this instance, call SetSqlSelect and return the resulting strSql
 * text.
 */
using System.Reflection;
using ExtCore;

namespace TrlCore
{
  [AutoUpdate]
  [SqlTable]
  public class TrlCore_SqlTable_Receipt : TrlCore_SqlTable
  {
    /// <summary>
    /// The backing object is static, so all receipt table instances share one StaticData object.
    /// </summary>
    public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    /// <summary>
    /// Hides the base context property so that members here can read context.global and pass
    /// context to the joined table constructors.
    /// </summary>
    public new TrlCore_Context context { get { return base.context; } }

    /// <summary>
    /// Passed as the source-name argument to every ExtCore_Exception thrown in this class.
    /// </summary>
    private const string _fileName_ = "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_Receipt.CS";

    // ColumnDescriptors

    protected ExtCore_DescBool _Deposited;
    [ColumnDescriptor]
    public ExtCore_DescBool Deposited
    {
      // Same pattern for every column below: the descriptor is created on the first get and cached
      // in the protected field, so later gets return the same object and its settings.
      get { if(_Deposited == null) { _Deposited = base.CreateDescBool(_ID_Deposited, _CL_Deposited, "Deposited"); } return _Deposited; }
    }
    /// <summary>
    /// Each column has an _ID_ integer constant and a _CL_ label constant; the label is the ID
    /// zero-padded to six digits after "CL", so 11515 gives "CL011515".
    /// </summary>
    public const int     _ID_Deposited = 11515;
    public const string  _CL_Deposited = "CL011515";

    protected ExtCore_DescBool _ForceDisclosureReport;
    [ColumnDescriptor]
    public ExtCore_DescBool ForceDisclosureReport
    {
      get { if(_ForceDisclosureReport == null) { _ForceDisclosureReport = base.CreateDescBool(_ID_ForceDisclosureReport, _CL_ForceDisclosureReport, "ForceDisclosureReport"); } return _ForceDisclosureReport; }
    }
    public const int     _ID_ForceDisclosureReport = 47877;
    public const string  _CL_ForceDisclosureReport = "CL047877";

    protected ExtCore_DescBool _IncludeInDeposit;
    [ColumnDescriptor]
    public ExtCore_DescBool IncludeInDeposit
    {
      get { if(_IncludeInDeposit == null) { _IncludeInDeposit = base.CreateDescBool(_ID_IncludeInDeposit, _CL_IncludeInDeposit, "IncludeInDeposit"); } return _IncludeInDeposit; }
    }
    public const int     _ID_IncludeInDeposit = 11518;
    public const string  _CL_IncludeInDeposit = "CL011518";

    protected ExtCore_DescBool _InsufficientFundsFlag;
    [ColumnDescriptor]
    public ExtCore_DescBool InsufficientFundsFlag
    {
      get { if(_InsufficientFundsFlag == null) { _InsufficientFundsFlag = base.CreateDescBool(_ID_InsufficientFundsFlag, _CL_InsufficientFundsFlag, "InsufficientFundsFlag"); } return _InsufficientFundsFlag; }
    }
    public const int     _ID_InsufficientFundsFlag = 11519;
    public const string  _CL_InsufficientFundsFlag = "CL011519";

    protected ExtCore_DescBool _MiscFlag1;
    [ColumnDescriptor]
    public ExtCore_DescBool MiscFlag1
    {
      get { if(_MiscFlag1 == null) { _MiscFlag1 = base.CreateDescBool(_ID_MiscFlag1, _CL_MiscFlag1, "MiscFlag1"); } return _MiscFlag1; }
    }
    public const int     _ID_MiscFlag1 = 16105;
    public const string  _CL_MiscFlag1 = "CL016105";

    protected ExtCore_DescBool _Paraphernalia;
    [ColumnDescriptor]
    public ExtCore_DescBool Paraphernalia
    {
      get { if(_Paraphernalia == null) { _Paraphernalia = base.CreateDescBool(_ID_Paraphernalia, _CL_Paraphernalia, "Paraphernalia"); } return _Paraphernalia; }
    }
    public const int     _ID_Paraphernalia = 16106;
    public const string  _CL_Paraphernalia = "CL016106";

    protected ExtCore_DescBool _Reported;
    [ColumnDescriptor]
    public ExtCore_DescBool Reported
    {
      get { if(_Reported == null) { _Reported = base.CreateDescBool(_ID_Reported, _CL_Reported, "Reported"); } return _Reported; }
    }
    public const int     _ID_Reported = 11523;
    public const string  _CL_Reported = "CL011523";

    protected ExtCore_DescDateTime _Date;
    [ColumnDescriptor]
    public ExtCore_DescDateTime Date
    {
      get { if(_Date == null) { _Date = base.CreateDescDateTime(_ID_Date, _CL_Date, "Date"); } return _Date; }
    }
    public const int     _ID_Date = 11512;
    public const string  _CL_Date = "CL011512";

    protected ExtCore_DescDateTime _DepositDate;
    [ColumnDescriptor]
    public ExtCore_DescDateTime DepositDate
    {
      get { if(_DepositDate == null) { _DepositDate = base.CreateDescDateTime(_ID_DepositDate, _CL_DepositDate, "DepositDate"); } return _DepositDate; }
    }
    public const int     _ID_DepositDate = 11514;
    public const string  _CL_DepositDate = "CL011514";

    protected ExtCore_DescDateTime _MiscDateTime1;
    [ColumnDescriptor]
    public ExtCore_DescDateTime MiscDateTime1
    {
      get { if(_MiscDateTime1 == null) { _MiscDateTime1 = base.CreateDescDateTime(_ID_MiscDateTime1, _CL_MiscDateTime1, "MiscDateTime1"); } return _MiscDateTime1; }
    }
    public const int     _ID_MiscDateTime1 = 16107;
    public const string  _CL_MiscDateTime1 = "CL016107";

    protected ExtCore_DescDateTime _MiscDateTime2;
    [ColumnDescriptor]
    public ExtCore_DescDateTime MiscDateTime2
    {
      get { if(_MiscDateTime2 == null) { _MiscDateTime2 = base.CreateDescDateTime(_ID_MiscDateTime2, _CL_MiscDateTime2, "MiscDateTime2"); } return _MiscDateTime2; }
    }
    public const int     _ID_MiscDateTime2 = 16108;
    public const string  _CL_MiscDateTime2 = "CL016108";

    protected ExtCore_DescDecimal _Amount;
    [ColumnDescriptor]
    public ExtCore_DescDecimal Amount
    {
      // All four decimal descriptors are created with 2 as the extra argument; the three virtual
      // ones below also pass a derivation method.
      get { if(_Amount == null) { _Amount = base.CreateDescDecimal(_ID_Amount, _CL_Amount, "Amount", 2); } return _Amount; }
    }
    public const int     _ID_Amount = 11510;
    public const string  _CL_Amount = "CL011510";

    protected ExtCore_DescDecimal _AmountBeforePeriod;
    /// <summary>
    /// Has no stored field of its own; its value comes from the CASE text returned by
    /// GetDerivation_AmountBeforePeriod.
    /// </summary>
    [VirtualColumnDescriptor]
    public ExtCore_DescDecimal AmountBeforePeriod
    {
      // The derivation is built when the column is selected, so it embeds the period dates as
      // they are at that moment.
      get { if(_AmountBeforePeriod == null) { _AmountBeforePeriod = base.CreateDescDecimal(_ID_AmountBeforePeriod, _CL_AmountBeforePeriod, "AmountBeforePeriod", 2, GetDerivation_AmountBeforePeriod); } return _AmountBeforePeriod; }
    }
    public const int     _ID_AmountBeforePeriod = 45776;
    public const string  _CL_AmountBeforePeriod = "CL045776";

    protected ExtCore_DescDecimal _AmountThisPeriod;
    [VirtualColumnDescriptor]
    public ExtCore_DescDecimal AmountThisPeriod
    {
      get { if(_AmountThisPeriod == null) { _AmountThisPeriod = base.CreateDescDecimal(_ID_AmountThisPeriod, _CL_AmountThisPeriod, "AmountThisPeriod", 2, GetDerivation_AmountThisPeriod); } return _AmountThisPeriod; }
    }
    public const int     _ID_AmountThisPeriod = 45777;
    public const string  _CL_AmountThisPeriod = "CL045777";

    protected ExtCore_DescDecimal _AmountThruPeriodEnd;
    [VirtualColumnDescriptor]
    public ExtCore_DescDecimal AmountThruPeriodEnd
    {
      get { if(_AmountThruPeriodEnd == null) { _AmountThruPeriodEnd = base.CreateDescDecimal(_ID_AmountThruPeriodEnd, _CL_AmountThruPeriodEnd, "AmountThruPeriodEnd", 2, GetDerivation_AmountThruPeriodEnd); } return _AmountThruPeriodEnd; }
    }
    public const int     _ID_AmountThruPeriodEnd = 45778;
    public const string  _CL_AmountThruPeriodEnd = "CL045778";

    protected ExtCore_DescInteger _AccountFecTypeId;
    [ColumnDescriptor]
    public ExtCore_DescInteger AccountFecTypeId
    {
      get { if(_AccountFecTypeId == null) { _AccountFecTypeId = base.CreateDescInteger(_ID_AccountFecTypeId, _CL_AccountFecTypeId, "AccountFecTypeId"); } return _AccountFecTypeId; }
    }
    public const int     _ID_AccountFecTypeId = 16103;
    public const string  _CL_AccountFecTypeId = "CL016103";

    protected ExtCore_DescInteger _CommitteeId;
    [ColumnDescriptor]
    public ExtCore_DescInteger CommitteeId
    {
      get { if(_CommitteeId == null) { _CommitteeId = base.CreateDescInteger(_ID_CommitteeId, _CL_CommitteeId, "CommitteeId"); } return _CommitteeId; }
    }
    public const int     _ID_CommitteeId = 49771;
    public const string  _CL_CommitteeId = "CL049771";

    protected ExtCore_DescInteger _DepositAccountId;
    [ColumnDescriptor]
    public ExtCore_DescInteger DepositAccountId
    {
      // DepositAccountId, DepositId, ImportReferenceKey and TransactionId are the only columns set
      // NullAllowed, and the flag is set once, when the descriptor is first created.
      get { if(_DepositAccountId == null) { _DepositAccountId = base.CreateDescInteger(_ID_DepositAccountId, _CL_DepositAccountId, "DepositAccountId"); _DepositAccountId.NullAllowed = true; } return _DepositAccountId; }
    }
    public const int     _ID_DepositAccountId = 11513;
    public const string  _CL_DepositAccountId = "CL011513";

    protected ExtCore_DescInteger _DepositId;
    [ColumnDescriptor]
    public ExtCore_DescInteger DepositId
    {
      get { if(_DepositId == null) { _DepositId = base.CreateDescInteger(_ID_DepositId, _CL_DepositId, "DepositId"); _DepositId.NullAllowed = true; } return _DepositId; }
    }
    public const int     _ID_DepositId = 16109;
    public const string  _CL_DepositId = "CL016109";

    protected ExtCore_DescInteger _DepositSequence;
    [ColumnDescriptor]
    public ExtCore_DescInteger DepositSequence
    {
      get { if(_DepositSequence == null) { _DepositSequence = base.CreateDescInteger(_ID_DepositSequence, _CL_DepositSequence, "DepositSequence"); } return _DepositSequence; }
    }
    public const int     _ID_DepositSequence = 47001;
    public const string  _CL_DepositSequence = "CL047001";

    protected ExtCore_DescInteger _ElectionId;
    [ColumnDescriptor]
    public ExtCore_DescInteger ElectionId
    {
      get { if(_ElectionId == null) { _ElectionId = base.CreateDescInteger(_ID_ElectionId, _CL_ElectionId, "ElectionId"); } return _ElectionId; }
    }
    public const int     _ID_ElectionId = 11517;
    public const string  _CL_ElectionId = "CL011517";

    protected ExtCore_DescInteger _EventId;
    [ColumnDescriptor]
    public ExtCore_DescInteger EventId
    {
      get { if(_EventId == null) { _EventId = base.CreateDescInteger(_ID_EventId, _CL_EventId, "EventId"); } return _EventId; }
    }
    public const int     _ID_EventId = 16104;
    public const string  _CL_EventId = "CL016104";

    protected ExtCore_DescInteger _ImportReferenceKey;
    [ColumnDescriptor]
    public ExtCore_DescInteger ImportReferenceKey
    {
      get { if(_ImportReferenceKey == null) { _ImportReferenceKey = base.CreateDescInteger(_ID_ImportReferenceKey, _CL_ImportReferenceKey, "ImportReferenceKey"); _ImportReferenceKey.NullAllowed = true; } return _ImportReferenceKey; }
    }
    public const int     _ID_ImportReferenceKey = 9139;
    public const string  _CL_ImportReferenceKey = "CL009139";

    protected ExtCore_DescInteger _PayerId;
    [ColumnDescriptor]
    public ExtCore_DescInteger PayerId
    {
      get { if(_PayerId == null) { _PayerId = base.CreateDescInteger(_ID_PayerId, _CL_PayerId, "PayerId"); } return _PayerId; }
    }
    public const int     _ID_PayerId = 11520;
    public const string  _CL_PayerId = "CL011520";

    protected ExtCore_DescInteger _ReceiptId;
    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger ReceiptId
    {
      // The only descriptor built with the identity variant, matching the IdentityKey attribute on
      // this property.
      get { if(_ReceiptId == null) { _ReceiptId = base.CreateDescInteger_Identity(_ID_ReceiptId, _CL_ReceiptId, "ReceiptId"); } return _ReceiptId; }
    }
    public const int     _ID_ReceiptId = 11521;
    public const string  _CL_ReceiptId = "CL011521";

    protected ExtCore_DescInteger _ReceiptTypeId;
    [ColumnDescriptor]
    public ExtCore_DescInteger ReceiptTypeId
    {
      get { if(_ReceiptTypeId == null) { _ReceiptTypeId = base.CreateDescInteger(_ID_ReceiptTypeId, _CL_ReceiptTypeId, "ReceiptTypeId"); } return _ReceiptTypeId; }
    }
    public const int     _ID_ReceiptTypeId = 11522;
    public const string  _CL_ReceiptTypeId = "CL011522";

    protected ExtCore_DescInteger _TransactionId;
    [ColumnDescriptor]
    public ExtCore_DescInteger TransactionId
    {
      get { if(_TransactionId == null) { _TransactionId = base.CreateDescInteger(_ID_TransactionId, _CL_TransactionId, "TransactionId"); _TransactionId.NullAllowed = true; } return _TransactionId; }
    }
    public const int     _ID_TransactionId = 11524;
    public const string  _CL_TransactionId = "CL011524";

    protected ExtCore_DescString _CheckNumber;
    [ColumnDescriptor]
    public ExtCore_DescString CheckNumber
    {
      // The last argument is the string column's length: 25 here, 40 for Description, 30 for the
      // two misc strings.
      get { if(_CheckNumber == null) { _CheckNumber = base.CreateDescString(_ID_CheckNumber, _CL_CheckNumber, "CheckNumber", 25); } return _CheckNumber; }
    }
    public const int     _ID_CheckNumber = 11511;
    public const string  _CL_CheckNumber = "CL011511";

    protected ExtCore_DescString _Description;
    [ColumnDescriptor]
    public ExtCore_DescString Description
    {
      get { if(_Description == null) { _Description = base.CreateDescString(_ID_Description, _CL_Description, "Description", 40); } return _Description; }
    }
    public const int     _ID_Description = 11516;
    public const string  _CL_Description = "CL011516";

    protected ExtCore_DescString _MiscString1;
    [ColumnDescriptor]
    public ExtCore_DescString MiscString1
    {
      get { if(_MiscString1 == null) { _MiscString1 = base.CreateDescString(_ID_MiscString1, _CL_MiscString1, "MiscString1", 30); } return _MiscString1; }
    }
    public const int     _ID_MiscString1 = 16101;
    public const string  _CL_MiscString1 = "CL016101";

    protected ExtCore_DescString _MiscString2;
    [ColumnDescriptor]
    public ExtCore_DescString MiscString2
    {
      get { if(_MiscString2 == null) { _MiscString2 = base.CreateDescString(_ID_MiscString2, _CL_MiscString2, "MiscString2", 30); } return _MiscString2; }
    }
    public const int     _ID_MiscString2 = 16102;
    public const string  _CL_MiscString2 = "CL016102";

    // SqlRow -- Join Rows

    public TrlCore_SqlTable_Account      sqlaccount;
    [AutoUpdate]
    [JoinInner]
    [JoinLinkage("DepositAccountId", "AccountId")]
    [JoinTableReference("sqlaccount")]
    [JoinIdentity("Receipt_DepositAccount")]
    public TrlCore_SqlTable_Account Join_DepositAccount()
    {
      // A second call on the same instance throws instead of adding another join; sqlaccount stays
      // null until this method runs, so callers must call it before reading that field.
      if(sqlaccount != null) { throw new ExtCore_Exception("redundant join request", _fileName_, "Join_DepositAccount", 695); }
      this.sqlaccount = new TrlCore_SqlTable_Account(context);
      // Inner joins pass column names as strings, read from the SqlColName of the descriptors on
      // both sides.
      this.Join(47178, this.sqlaccount, DepositAccountId.SqlColName, this.sqlaccount.AccountId.SqlColName);
      return this.sqlaccount;
    }

    public TrlCore_SqlTable_Committee    sqlcommittee;
    [AutoUpdate]
    [JoinOuter]
    [JoinLinkage("CommitteeId", "CommitteeId")]
    [JoinTableReference("sqlcommittee")]
    [JoinIdentity("Receipt_Committee")]
    public TrlCore_SqlTable_Committee JoinOuter_Committee()
    {
      if(sqlcommittee != null) { throw new ExtCore_Exception("redundant join request", _fileName_, "JoinOuter_Committee", 763); }
      this.sqlcommittee = new TrlCore_SqlTable_Committee(context);
      // Outer joins pass the descriptor objects themselves rather than their SqlColName strings.
      this.JoinOuter(49781, this.sqlcommittee, this.CommitteeId, this.sqlcommittee.CommitteeId);
      return this.sqlcommittee;
    }

    public TrlCore_SqlTable_Election     sqlelection;
    [AutoUpdate]
    [JoinOuter]
    [JoinLinkage("ElectionId", "ElectionId")]
    [JoinTableReference("sqlelection")]
    [JoinIdentity("Receipt_Election")]
    public TrlCore_SqlTable_Election JoinOuter_Election()
    {
      if(sqlelection != null) { throw new ExtCore_Exception("redundant join request", _fileName_, "JoinOuter_Election", 782); }
      this.sqlelection = new TrlCore_SqlTable_Election(context);
      this.JoinOuter(49793, this.sqlelection, this.ElectionId, this.sqlelection.ElectionId);
      return this.sqlelection;
    }

    public TrlCore_SqlTable_Payer        sqlpayer;
    [AutoUpdate]
    [JoinInner]
    [JoinLinkage("PayerId", "PayerId")]
    [JoinTableReference("sqlpayer")]
    [JoinIdentity("Receipt_Payer")]
    public TrlCore_SqlTable_Payer Join_Payer()
    {
      if(sqlpayer != null) { throw new ExtCore_Exception("redundant join request", _fileName_, "Join_Payer", 712); }
      this.sqlpayer = new TrlCore_SqlTable_Payer(context);
      // The joined column is given as a literal label, the same one the passive PayerId constraint
      // in DefineConstraints names, rather than read from a descriptor of sqlpayer.
      this.Join(47179, this.sqlpayer, PayerId.SqlColName, "CL011503");
      return this.sqlpayer;
    }

    public TrlCore_SqlTable_ReceiptType  sqlreceipttype;
    [AutoUpdate]
    [JoinInner]
    [JoinLinkage("ReceiptTypeId", "ReceiptTypeId")]
    [JoinTableReference("sqlreceipttype")]
    [JoinIdentity("Receipt_ReceiptType")]
    public TrlCore_SqlTable_ReceiptType Join_ReceiptType()
    {
      if(sqlreceipttype != null) { throw new ExtCore_Exception("redundant join request", _fileName_, "Join_ReceiptType", 729); }
      this.sqlreceipttype = new TrlCore_SqlTable_ReceiptType(context);
      this.Join(47180, this.sqlreceipttype, ReceiptTypeId.SqlColName, this.sqlreceipttype.ReceiptTypeId.SqlColName);
      return this.sqlreceipttype;
    }

    public TrlCore_SqlTable_Transaction  sqltransaction;
    [AutoUpdate]
    [JoinInner]
    [JoinLinkage("TransactionId", "TransactionId")]
    [JoinTableReference("sqltransaction")]
    [JoinIdentity("Receipt_Transaction")]
    public TrlCore_SqlTable_Transaction Join_Transaction()
    {
      if(sqltransaction != null) { throw new ExtCore_Exception("redundant join request", _fileName_, "Join_Transaction", 746); }
      this.sqltransaction = new TrlCore_SqlTable_Transaction(context);
      this.Join(47181, this.sqltransaction, TransactionId.SqlColName, this.sqltransaction.TransactionId.SqlColName);
      return this.sqltransaction;
    }

    // Constructor

    public TrlCore_SqlTable_Receipt(TrlCore_Context context) : base(context) { }

    public TrlCore_SqlTable_Receipt(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }

    public TrlCore_SqlTable_Receipt(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }

    public TrlCore_SqlTable_Receipt(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

    // Descriptor & Constraints

    public override void Correct(ExtCore_SqlConn sqlconn)
    {
    }

    public override void CreateDescriptors()
    {
      // Rejects a period start before 2002 in both the global context and this table, so a start
      // year of 2001 throws here; SetTableInfo repeats the same two checks.
      if(context.global.datetimePeriodStart.Year < 2002) { throw new ExtCore_Exception("year < 2002", _fileName_, "CreateDescriptors", 560); }
      if(this.datetimePeriodStart.Year < 2002) { throw new ExtCore_Exception("year < 2002", _fileName_, "CreateDescriptors", 562); }
    }

    public override ExtCore_SqlTable CreateExportTable()
    {
      // Builds a fresh receipt table for export and inner-joins it to deposit account, payer and
      // transaction; the committee, election and receipt-type joins are not added here.
      ExtCore_SqlTable sqltable = new TrlCore_SqlTable_Receipt(context);
      ((TrlCore_SqlTable_Receipt)sqltable).Join_DepositAccount();
      ((TrlCore_SqlTable_Receipt)sqltable).Join_Payer();
      ((TrlCore_SqlTable_Receipt)sqltable).Join_Transaction();
      return sqltable;
    }

    public override void CreateTableExtension()
    {
      // The request is made only while _TableExtension is still null; this method assigns nothing
      // itself and passes this table to the global TableExtensions.GetInstance_Receipt.
      if(this._TableExtension == null)
      {
        context.global.TableExtensions.GetInstance_Receipt(this);
      }
    }

    public override void DefineConstraints()
    {
      this.DefineConstraint_Foreign(AccountFecTypeId, "TB021303", "CL021305");
      this.DefineConstraint_Foreign(TransactionId, "TB011368", "CL011378");
      this.DefineConstraint_Foreign(DepositId, "TB011298", "CL011300");
      if(context.global.sqlcommitteeLogon != null)
      {
        // When a committee is logged on, its CommitteeId must be 1 or an exception with a null
        // message is thrown; with no logon, both this check and the import key constraint are
        // skipped.
        if(context.global.sqlcommitteeLogon.CommitteeId.Data != 1) { throw new ExtCore_Exception(null, _fileName_, "DefineConstraints", 635); }
        // The ImportReferenceKey foreign constraint is added only when the logged-on committee has
        // AristotleConversion set.
        if(context.global.sqlcommitteeLogon.AristotleConversion.Data)
        {
          this.DefineConstraints_Aristotle();
        }
      }
      // The remaining five columns get passive foreign constraints, not the
      // DefineConstraint_Foreign calls used for AccountFecTypeId, TransactionId and DepositId
      // above.
      this.DefinePassiveConstraint_Foreign(DepositAccountId, "TB011331", "CL01135 ");
      this.DefinePassiveConstraint_Foreign(ElectionId, "TB010656", "CL010653");
      this.DefinePassiveConstraint_Foreign(EventId, "TB011277", "CL011279");
      this.DefinePassiveConstraint_Foreign(PayerId, "TB011499", "CL011503");
      this.DefinePassiveConstraint_Foreign(CommitteeId, "TB009974", "CL010006");
    }

    public void DefineConstraints_Aristotle()
    {
      this.DefineConstraint_Foreign(ImportReferenceKey, "TB008732", "CL008626");
    }

    public string GetDerivation_AmountBeforePeriod()
    {
      // Amount counts only when Date passes the StringFromDateTo test against the day before
      // period start; otherwise the column is 0. With Amount 100 and Date on or after period
      // start, the result is 0.
      return "(CASE WHEN " + ExtCore_SqlTable.StringFromDateTo(context, this.Date, datetimePeriodStart.AddDays(-1.0)) + " THEN " + this.Amount.SqlColName + " ELSE 0 END)";
    }

    public string GetDerivation_AmountThisPeriod()
    {
      // Amount counts only when Date passes the StringFromDateRange test between period start and
      // period end; a receipt of 100 dated in that range yields 100, any other date yields 0.
      return "(CASE WHEN " + ExtCore_SqlTable.StringFromDateRange(context, this.Date, datetimePeriodStart, datetimePeriodEnd) + " THEN " + this.Amount.SqlColName + " ELSE 0 END)";
    }

    public string GetDerivation_AmountThruPeriodEnd()
    {
      // Uses period end as the StringFromDateTo bound, so receipts dated before period start also
      // count here, unlike AmountThisPeriod.
      return "(CASE WHEN " + ExtCore_SqlTable.StringFromDateTo(context, this.Date, datetimePeriodEnd) + " THEN " + this.Amount.SqlColName + " ELSE 0 END)";
    }

    // Auto Update

    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
    {
      // Returns all public properties, plus public and non-public instance fields, which include
      // the protected descriptor caches and the public joined-table fields.
      return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
    }

    public string SelectRowsForDeposit(ExtCore_SqlParm sqlparmDepositId)
    {
      // Adds its condition to this instance and then builds strSql, so the returned text holds
      // whatever WHERE terms the instance already carried plus this one.
      this.Where(this.DepositId, "=", sqlparmDepositId);
      base.SetSqlSelect();
      return this.strSql;
    }

    public string SelectRowsForDeposit(ExtCore_SqlParm sqlparmCommitteeId, ExtCore_SqlParm sqlparmDepositId)
    {
      // Starts from receipts with no DepositId that are not flagged Deposited, then narrows by
      // committee.
      this.WhereNull(this.DepositId);
      this.WhereAnd(this.Deposited, "=", false);
      // A committee parameter of 1 matches CommitteeId 1 or lower; any other value matches that
      // committee exactly, so parameter 5 gives CommitteeId = 5.
      if(sqlparmCommitteeId.DataInteger == 1)
      {
        this.WhereAnd(this.CommitteeId, "<=", 1);
      }
      else
      {
        this.WhereAnd(this.CommitteeId, "=", sqlparmCommitteeId);
      }
      // A non-zero deposit parameter appends an OR term for receipts already in that deposit; with
      // 0, only the undeposited rows above are selected. For committee 5 and deposit 42, the terms
      // are DepositId null, Deposited false, CommitteeId = 5, then OR DepositId = 42.
      if(sqlparmDepositId.DataInteger != 0)
      {
        this.WhereOr(this.DepositId, "=", sqlparmDepositId);
      }
      base.SetSqlSelect();
      return this.strSql;
    }

    public string SelectRowsForDeposit_Zero(ExtCore_SqlParm sqlparm)
    {
      // Compares DepositId to the parameter by its name through the string overload of Where, then
      // appends an OR term for a null DepositId.
      this.Where(this.DepositId, "=", sqlparm.ParmName, false);
      this.WhereOrNull(this.DepositId);
      base.SetSqlSelect();
      return this.strSql;
    }

    public string SelectRowsForDepositAccount_Interest(ExtCore_SqlParm sqlparmAccountId)
    {
      this.Where(this.DepositAccountId, "=", sqlparmAccountId);
      // Limits the rows to receipt type 1 for the given deposit account.
      this.WhereAnd(this.ReceiptTypeId, "=", 1);
      base.SetSqlSelect();
      return this.strSql;
    }

    public string SelectRowsForPayer(ExtCore_SqlParm sqlparmPayerId)
    {
      this.Where(this.PayerId, "=", sqlparmPayerId);
      // Orders the payer's receipts by ReceiptId alone, not by the Date-based default order.
      this.SetOrder(this.ReceiptId);
      base.SetSqlSelect();
      return this.strSql;
    }

    // SetDefaultListOrder, SetDefaultOrder, SetTableInfo

    public override void SetDefaultListOrder()
    {
      // List order is built by SetDateSequenceOrder from Date with ReceiptId passed second, while
      // SetDefaultOrder below uses the plain SetOrder with the same two columns.
      this.SetDateSequenceOrder(this.Date, this.ReceiptId);
    }

    public override void SetDefaultOrder()
    {
      // Receipts sharing a Date are ordered by ReceiptId after it.
      this.SetOrder(this.Date, this.ReceiptId);
    }

    public override void SetTableInfo()
    {
      // Same period-start year checks as CreateDescriptors, run before any table metadata is set.
      if(context.global.datetimePeriodStart.Year < 2002) { throw new ExtCore_Exception("year < 2002", _fileName_, "SetTableInfo", 887); }
      if(this.datetimePeriodStart.Year < 2002) { throw new ExtCore_Exception("year < 2002", _fileName_, "SetTableInfo", 889); }
      this.TableName = "TB011509";
      this.TableId = 11509;
      this.ViewName = "viewReceipt";
      this.DisplayName = "Receipt";
      this.SymbolicName = "Receipt";
      this.TriggersSupplied = true;
      // Called last, after every table property above has been assigned.
      base.SqlInitialize();
    }
  }
}
