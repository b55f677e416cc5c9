/*
 * Describes the expenditure refund table (TB011643) for the ExtCore SQL layer. Column descriptors
 * are created lazily, each from a numeric ID, a column code and a display name, and cached in a
 * protected field. The ID and code constants are listed at the end of the class. SetTableInfo
 * supplies the table identity and then calls SqlInitialize. The Join methods attach invoice,
 * payee, committee, deposit and expenditure lookup tables, and the expenditure lookups can only be
 * joined after the invoice join exists. The SelectRows methods add WHERE and ORDER clauses to this
 * instance and return the SQL text that SetSqlSelect builds in strSql.
 */
using System.Data.SqlClient;
using ExtCore;

namespace TrlCore
{
[AutoUpdate]
[SqlTable]
public class TrlCore_SqlTable_ExpenditureRefund
: TrlCore_SqlTable
{
/// <summary>
/// Cache for the descriptor; it stays null until the property getter first runs.
/// </summary>
protected ExtCore_DescBool _CreditCardRefundExpenditure;
[ColumnDescriptor]
public ExtCore_DescBool CreditCardRefundExpenditure
{
get
{
// The same lazy pattern is used by every descriptor getter in this class: build the descriptor on
// first read, then return the cached object on later reads, so settings made to it persist.
if( _CreditCardRefundExpenditure == null )
{
_CreditCardRefundExpenditure = CreateDescBool( _ID_CreditCardRefundExpenditure, _CL_CreditCardRefundExpenditure, "CreditCardRefundExpenditure" );
// The entity name is set to "MiscBool2" instead of the property name. Code that matches columns by
// entity name will look for this column under that name.
_CreditCardRefundExpenditure.EntityName = "MiscBool2";
}
return( _CreditCardRefundExpenditure );
}
}
protected ExtCore_DescBool _Deposited;
[ColumnDescriptor]
public ExtCore_DescBool Deposited
{
get
{
if( _Deposited == null )
{
_Deposited = CreateDescBool( _ID_Deposited, _CL_Deposited, "Deposited" );
}
return( _Deposited );
}
}
protected ExtCore_DescBool _Disclosure_Itemized;
[VirtualColumnDescriptor]
public ExtCore_DescBool Disclosure_Itemized
{
get
{
if( _Disclosure_Itemized == null )
{
// Virtual columns are given a default expression. Here it is "0", while the decimal ones below use
// "0.00" and the string ones use an empty SQL literal.
_Disclosure_Itemized = CreateDescBool( _ID_Disclosure_Itemized, _CL_Disclosure_Itemized, "Disclosure_Itemized", "0" );
}
return( _Disclosure_Itemized );
}
}
protected ExtCore_DescBool _Disclosure_Organization;
[VirtualColumnDescriptor]
public ExtCore_DescBool Disclosure_Organization
{
get
{
if( _Disclosure_Organization == null )
{
_Disclosure_Organization = CreateDescBool( _ID_Disclosure_Organization, _CL_Disclosure_Organization, "Disclosure_Organization", "0" );
}
return( _Disclosure_Organization );
}
}
protected ExtCore_DescBool _Disclosure_Submitted;
[VirtualColumnDescriptor]
public ExtCore_DescBool Disclosure_Submitted
{
get
{
if( _Disclosure_Submitted == null )
{
_Disclosure_Submitted = CreateDescBool( _ID_Disclosure_Submitted, _CL_Disclosure_Submitted, "Disclosure_Submitted", "0" );
}
return( _Disclosure_Submitted );
}
}
protected ExtCore_DescBool _IncludeInDeposit;
[ColumnDescriptor]
public ExtCore_DescBool IncludeInDeposit
{
get
{
if( _IncludeInDeposit == null )
{
_IncludeInDeposit = CreateDescBool( _ID_IncludeInDeposit, _CL_IncludeInDeposit, "IncludeInDeposit" );
// The entity name is set to "Include", not "IncludeInDeposit".
_IncludeInDeposit.EntityName = "Include";
}
return( _IncludeInDeposit );
}
}
protected ExtCore_DescBool _InsufficientFundsFlag;
[ColumnDescriptor]
public ExtCore_DescBool InsufficientFundsFlag
{
get
{
if( _InsufficientFundsFlag == null )
{
_InsufficientFundsFlag = CreateDescBool( _ID_InsufficientFundsFlag, _CL_InsufficientFundsFlag, "InsufficientFundsFlag" );
}
return( _InsufficientFundsFlag );
}
}
protected ExtCore_DescBool _MiscBool1;
[ColumnDescriptor]
public ExtCore_DescBool MiscBool1
{
get
{
if( _MiscBool1 == null )
{
_MiscBool1 = CreateDescBool( _ID_MiscBool1, _CL_MiscBool1, "MiscBool1" );
}
return( _MiscBool1 );
}
}
protected ExtCore_DescBool _Reported;
[ColumnDescriptor]
public ExtCore_DescBool Reported
{
get
{
if( _Reported == null )
{
_Reported = CreateDescBool( _ID_Reported, _CL_Reported, "Reported" );
}
return( _Reported );
}
}
protected ExtCore_DescDateTime _Date;
[ColumnDescriptor]
public ExtCore_DescDateTime Date
{
get
{
if( _Date == null )
{
// Date is one of the two keys used for ordering, together with RefundId. See SetDefaultOrder and
// SelectRowsforInvoice.
_Date = CreateDescDateTime( _ID_Date, _CL_Date, "Date" );
}
return( _Date );
}
}
protected ExtCore_DescDateTime _DepositDate;
[ColumnDescriptor]
public ExtCore_DescDateTime DepositDate
{
get
{
if( _DepositDate == null )
{
_DepositDate = CreateDescDateTime( _ID_DepositDate, _CL_DepositDate, "DepositDate" );
}
return( _DepositDate );
}
}
protected ExtCore_DescDateTime _OriginalDate;
[ColumnDescriptor]
public ExtCore_DescDateTime OriginalDate
{
get
{
if( _OriginalDate == null )
{
_OriginalDate = CreateDescDateTime( _ID_OriginalDate, _CL_OriginalDate, "OriginalDate" );
}
return( _OriginalDate );
}
}
protected ExtCore_DescDecimal _Amount;
[ColumnDescriptor]
public ExtCore_DescDecimal Amount
{
get
{
if( _Amount == null )
{
// The last argument gives the number of decimal positions, 2 here. The disclosure aggregates and
// OriginalAmount use the same value.
_Amount = CreateDescDecimal( _ID_Amount, _CL_Amount, "Amount", 2 );
}
return( _Amount );
}
}
protected ExtCore_DescDecimal _Disclosure_CycleAggregate;
[VirtualColumnDescriptor]
public ExtCore_DescDecimal Disclosure_CycleAggregate
{
get
{
if( _Disclosure_CycleAggregate == null )
{
_Disclosure_CycleAggregate = CreateDescDecimal( _ID_Disclosure_CycleAggregate, _CL_Disclosure_CycleAggregate, "Disclosure_CycleAggregate", 2, "0.00" );
}
return( _Disclosure_CycleAggregate );
}
}
protected ExtCore_DescDecimal _Disclosure_PeriodAggregate;
[VirtualColumnDescriptor]
public ExtCore_DescDecimal Disclosure_PeriodAggregate
{
get
{
if( _Disclosure_PeriodAggregate == null )
{
_Disclosure_PeriodAggregate = CreateDescDecimal( _ID_Disclosure_PeriodAggregate, _CL_Disclosure_PeriodAggregate, "Disclosure_PeriodAggregate", 2, "0.00" );
}
return( _Disclosure_PeriodAggregate );
}
}
protected ExtCore_DescDecimal _Discrepancy;
[VirtualColumnDescriptor]
public ExtCore_DescDecimal Discrepancy
{
get
{
if( _Discrepancy == null )
{
// Discrepancy is created without a default. Its derivation and decimal positions are set
// afterwards on the cached object.
_Discrepancy = CreateDescDecimal( _ID_Discrepancy, _CL_Discrepancy, "Discrepancy" );
// The derivation expression refers to columns by code. CL011644 is this table's Amount column
// (_CL_Amount).
_Discrepancy.Derivation = "CL021065-CL010980-CL011644";
_Discrepancy.DecimalPositions = 2;
}
return( _Discrepancy );
}
// The setter is empty, so assigning to Discrepancy changes nothing. The cached descriptor returned
// by the getter stays as it was.
set
{
}
}
protected ExtCore_DescDecimal _OriginalAmount;
[ColumnDescriptor]
public ExtCore_DescDecimal OriginalAmount
{
get
{
if( _OriginalAmount == null )
{
_OriginalAmount = CreateDescDecimal( _ID_OriginalAmount, _CL_OriginalAmount, "OriginalAmount", 2 );
}
return( _OriginalAmount );
}
}
protected ExtCore_DescInteger _AccountFecTypeId;
[ColumnDescriptor]
public ExtCore_DescInteger AccountFecTypeId
{
get
{
if( _AccountFecTypeId == null )
{
_AccountFecTypeId = CreateDescInteger( _ID_AccountFecTypeId, _CL_AccountFecTypeId, "AccountFecTypeId" );
}
return( _AccountFecTypeId );
}
}
protected ExtCore_DescInteger _CommitteeId;
[ColumnDescriptor]
public ExtCore_DescInteger CommitteeId
{
get
{
if( _CommitteeId == null )
{
_CommitteeId = CreateDescInteger( _ID_CommitteeId, _CL_CommitteeId, "CommitteeId" );
}
return( _CommitteeId );
}
}
protected ExtCore_DescInteger _CreditCardRefundExpenditureInvoiceId;
[ColumnDescriptor]
public ExtCore_DescInteger CreditCardRefundExpenditureInvoiceId
{
get
{
if( _CreditCardRefundExpenditureInvoiceId == null )
{
_CreditCardRefundExpenditureInvoiceId = CreateDescInteger( _ID_CreditCardRefundExpenditureInvoiceId, _CL_CreditCardRefundExpenditureInvoiceId, "CreditCardRefundExpenditureInvoiceId" );
// The entity name is set to "MiscInt2", not the property name.
_CreditCardRefundExpenditureInvoiceId.EntityName = "MiscInt2";
}
return( _CreditCardRefundExpenditureInvoiceId );
}
}
protected ExtCore_DescInteger _DepositAccountId;
[ColumnDescriptor]
public ExtCore_DescInteger DepositAccountId
{
get
{
if( _DepositAccountId == null )
{
_DepositAccountId = CreateDescInteger( _ID_DepositAccountId, _CL_DepositAccountId, "DepositAccountId" );
// NullAllowed marks the column as nullable. Only DepositAccountId, DepositId, ImportReferenceKey
// and PayeeStateRelationId get this flag in this class. SelectRowsForDeposit depends on DepositId
// being null for refunds that are not yet deposited.
_DepositAccountId.NullAllowed = true;
}
return( _DepositAccountId );
}
}
protected ExtCore_DescInteger _DepositId;
[ColumnDescriptor]
public ExtCore_DescInteger DepositId
{
get
{
if( _DepositId == null )
{
_DepositId = CreateDescInteger( _ID_DepositId, _CL_DepositId, "DepositId" );
_DepositId.NullAllowed = true;
}
return( _DepositId );
}
}
protected ExtCore_DescInteger _DepositSequence;
[ColumnDescriptor]
public ExtCore_DescInteger DepositSequence
{
get
{
if( _DepositSequence == null )
{
_DepositSequence = CreateDescInteger( _ID_DepositSequence, _CL_DepositSequence, "DepositSequence" );
}
return( _DepositSequence );
}
}
protected ExtCore_DescInteger _ImportReferenceKey;
[ColumnDescriptor]
public ExtCore_DescInteger ImportReferenceKey
{
get
{
if( _ImportReferenceKey == null )
{
_ImportReferenceKey = CreateDescInteger( _ID_ImportReferenceKey, _CL_ImportReferenceKey, "ImportReferenceKey" );
_ImportReferenceKey.NullAllowed = true;
}
return( _ImportReferenceKey );
}
}
protected ExtCore_DescInteger _InvoiceId;
[ColumnDescriptor]
public ExtCore_DescInteger InvoiceId
{
get
{
if( _InvoiceId == null )
{
_InvoiceId = CreateDescInteger( _ID_InvoiceId, _CL_InvoiceId, "InvoiceId" );
}
return( _InvoiceId );
}
}
protected ExtCore_DescInteger _PayeeId;
[ColumnDescriptor]
public ExtCore_DescInteger PayeeId
{
get
{
if( _PayeeId == null )
{
_PayeeId = CreateDescInteger( _ID_PayeeId, _CL_PayeeId, "PayeeId" );
}
return( _PayeeId );
}
}
protected ExtCore_DescInteger _PayeeStateRelationId;
[ColumnDescriptor]
public ExtCore_DescInteger PayeeStateRelationId
{
get
{
if( _PayeeStateRelationId == null )
{
_PayeeStateRelationId = CreateDescInteger( _ID_PayeeStateRelationId, _CL_PayeeStateRelationId, "PayeeStateRelationId" );
_PayeeStateRelationId.NullAllowed = true;
}
return( _PayeeStateRelationId );
}
}
protected ExtCore_DescInteger _RefundId;
[ColumnDescriptor]
[IdentityKey]
public ExtCore_DescInteger RefundId
{
get
{
if( _RefundId == null )
{
// RefundId is the single identity column, which is why it is created with
// CreateDescInteger_Identity. It is also registered as a link through RegisterLink, and it is the
// tie-breaker in the default ordering.
_RefundId = CreateDescInteger_Identity( _ID_RefundId, _CL_RefundId, "RefundId" );
_RefundId.RegisterLink();
}
return( _RefundId );
}
}
protected ExtCore_DescInteger _TransactionId;
[ColumnDescriptor]
public ExtCore_DescInteger TransactionId
{
get
{
if( _TransactionId == null )
{
_TransactionId = CreateDescInteger( _ID_TransactionId, _CL_TransactionId, "TransactionId" );
}
return( _TransactionId );
}
}
protected ExtCore_DescString _CheckNumber;
[ColumnDescriptor]
public ExtCore_DescString CheckNumber
{
get
{
if( _CheckNumber == null )
{
// The last argument is the maximum length: 7 characters for CheckNumber, 75 for Description, 50
// for MiscStr1 and MiscStr2, and 255 for the disclosure strings.
_CheckNumber = CreateDescString( _ID_CheckNumber, _CL_CheckNumber, "CheckNumber", 7 );
}
return( _CheckNumber );
}
}
protected ExtCore_DescString _Description;
[ColumnDescriptor]
public ExtCore_DescString Description
{
get
{
if( _Description == null )
{
_Description = CreateDescString( _ID_Description, _CL_Description, "Description", 75 );
}
return( _Description );
}
}
protected ExtCore_DescString _Disclosure_DisbursementType;
[VirtualColumnDescriptor]
public ExtCore_DescString Disclosure_DisbursementType
{
get
{
if( _Disclosure_DisbursementType == null )
{
_Disclosure_DisbursementType = CreateDescString( _ID_Disclosure_DisbursementType, _CL_Disclosure_DisbursementType, "Disclosure_DisbursementType", 255, "''" );
}
return( _Disclosure_DisbursementType );
}
}
protected ExtCore_DescString _Disclosure_PayeeType;
[VirtualColumnDescriptor]
public ExtCore_DescString Disclosure_PayeeType
{
get
{
if( _Disclosure_PayeeType == null )
{
_Disclosure_PayeeType = CreateDescString( _ID_Disclosure_PayeeType, _CL_Disclosure_PayeeType, "Disclosure_PayeeType", 255, "''" );
}
return( _Disclosure_PayeeType );
}
}
protected ExtCore_DescString _Disclosure_PaymentType;
[VirtualColumnDescriptor]
public ExtCore_DescString Disclosure_PaymentType
{
get
{
if( _Disclosure_PaymentType == null )
{
_Disclosure_PaymentType = CreateDescString( _ID_Disclosure_PaymentType, _CL_Disclosure_PaymentType, "Disclosure_PaymentType", 255, "''" );
}
return( _Disclosure_PaymentType );
}
}
protected ExtCore_DescString _MiscStr1;
[ColumnDescriptor]
public ExtCore_DescString MiscStr1
{
get
{
if( _MiscStr1 == null )
{
_MiscStr1 = CreateDescString( _ID_MiscStr1, _CL_MiscStr1, "MiscStr1", 50 );
}
return( _MiscStr1 );
}
}
protected ExtCore_DescString _MiscStr2;
[ColumnDescriptor]
public ExtCore_DescString MiscStr2
{
get
{
if( _MiscStr2 == null )
{
_MiscStr2 = CreateDescString( _ID_MiscStr2, _CL_MiscStr2, "MiscStr2", 50 );
}
return( _MiscStr2 );
}
}
/// <summary>
/// Hides the base context with a typed view. The cast works because every constructor below only
/// accepts a TrlCore_Context.
/// </summary>
public new TrlCore_Context context
{
get
{
return( (TrlCore_Context) base.context );
}
}
/// <summary>
/// Static, so one StaticData object is shared by all instances of this table class.
/// </summary>
private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
public override ExtCore_SqlTableStaticData StaticData
{
get
{
return( _StaticData );
}
}
/// <summary>
/// Each constructor only forwards its arguments to the base table. The flgSelect and sqldatabase
/// options are handled there.
/// </summary>
public TrlCore_SqlTable_ExpenditureRefund( TrlCore_Context context )
: base( context )
{
}
public TrlCore_SqlTable_ExpenditureRefund( TrlCore_Context context, bool flgSelect )
: base( context, flgSelect )
{
}
public TrlCore_SqlTable_ExpenditureRefund( TrlCore_Context context, ExtCore_SqlDatabase sqldatabase )
: base( context, sqldatabase )
{
}
public TrlCore_SqlTable_ExpenditureRefund( TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect )
: base( context, sqldatabase, flgSelect )
{
}
/// <summary>
/// Both this override and CreateDescriptors are empty, because descriptors are built lazily by the
/// property getters.
/// </summary>
public override void Correct( ExtCore_SqlConn sqlconn )
{
}
public void CreateAdditionalVirtualColumns(  )
{
// Sets the same Derivation and DecimalPositions values that the Discrepancy getter applies when it
// first creates the descriptor.
Discrepancy = CreateDescDecimal( _ID_Discrepancy, _CL_Discrepancy, "Discrepancy" );
Discrepancy.Derivation = "CL021065-CL010980-CL011644";
Discrepancy.DecimalPositions = 2;
}
public override void CreateDescriptors(  )
{
}
/// <summary>
/// Builds a separate table instance for export, already joined to Invoice and Payee. The current
/// instance and its joins are left unchanged.
/// </summary>
public override ExtCore_SqlTable CreateExportTable(  )
{
TrlCore_SqlTable_ExpenditureRefund sqltable = new TrlCore_SqlTable_ExpenditureRefund( context );
// Join_Invoice must come first. It sets sqlinvoice, which the expenditure type and category joins
// require if a caller adds them later.
sqltable.Join_Invoice();
sqltable.Join_Payee();
return( sqltable );
}
public override void CreateTableExtension(  )
{
// The extension is requested only when none is attached yet, so repeated calls do not replace an
// existing extension.
if( _TableExtension == null )
{
context.global.TableExtensions.GetInstance_ExpenditureRefund( this );
}
}
public override void DefineConstraints(  )
{
// Each foreign key links a column of this table to a table code and a column code in another
// table, given as TBnnnnnn and CLnnnnnn strings.
DefineConstraint_Foreign( InvoiceId, "TB010978", "CL010993" );
DefineConstraint_Foreign( AccountFecTypeId, "TB021303", "CL021305" );
DefineConstraint_Foreign( DepositId, "TB011298", "CL011300" );
DefineConstraint_Foreign( TransactionId, "TB011368", "CL011378" );
// Checks on the logged-on committee apply only when one is present. The four constraints above
// have already been defined before this check can throw.
if( context.global.sqlcommitteeLogon != null )
{
// A logged-on committee whose CommitteeId is anything other than 1 stops constraint definition
// with an exception. In that case the committee and payee constraints below are never defined.
if( context.global.sqlcommitteeLogon.CommitteeId.Data != 1 )
{
throw new ExtCore_Exception( null, @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_ExpenditureRefund.CS", "DefineConstraints", 703 );
}
// The import reference key constraint is added only when the logged-on committee has
// AristotleConversion set to true.
if( context.global.sqlcommitteeLogon.AristotleConversion.Data == true )
{
DefineConstraints_Aristotle();
}
}
// CommitteeId gets a passive foreign key rather than the ordinary kind used for the other columns.
DefinePassiveConstraint_Foreign( CommitteeId, "TB009974", "CL010006" );
DefineConstraint_Foreign( PayeeId, "TB010966", "CL010972" );
}
public void DefineConstraints_Aristotle(  )
{
// Links ImportReferenceKey to its import table. It is called only from DefineConstraints under the
// AristotleConversion condition.
DefineConstraint_Foreign( ImportReferenceKey, "TB008732", "CL008626" );
}
public override void DefineIndexes(  )
{
// InvoiceId is the only column given an index here. It is the column that SelectRowsforInvoice
// filters on.
DefineIndex( InvoiceId );
}
[AutoUpdate]
protected override ( System.Reflection.PropertyInfo[] , System.Reflection.FieldInfo[] ) GetReflectionInfo(  )
{
// Returns all public properties, plus public and non-public instance fields of the runtime type.
// That includes the protected descriptor caches and the public join fields.
return( GetType().GetProperties(), GetType().GetFields( System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance ) );
}
/// <summary>
/// Holds the expenditure type table once Join_ExpenditureType has run; it is null before that.
/// </summary>
public TrlCore_SqlTable_ExpenditureType sqlexpendituretype;
[JoinInner]
public TrlCore_SqlTable_ExpenditureType Join_ExpenditureType(  )
{
// The join goes through the invoice's ExpenditureTypeId column, not a column of this table, so
// Join_Invoice must already have been called.
if( sqlinvoice == null )
{
throw new ExtCore_Exception( "join request must have invoice join first", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_ExpenditureRefund.CS", "Join_ExpenditureType", 736 );
}
// A second call throws rather than adding a duplicate join.
if( sqlexpendituretype != null )
{
throw new ExtCore_Exception( "redundant join request", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_ExpenditureRefund.CS", "Join_ExpenditureType", 739 );
}
sqlexpendituretype = new TrlCore_SqlTable_ExpenditureType( context );
// Joins on invoice.ExpenditureTypeId = expendituretype.ExpenditureTypeId, using the invoice
// table's column name.
Join( sqlexpendituretype, sqlinvoice.ExpenditureTypeId.SqlColName, sqlexpendituretype.ExpenditureTypeId.SqlColName );
return( sqlexpendituretype );
}
public TrlCore_SqlTable_ExpenditureCategory sqlexpensecategory;
[JoinInner]
public TrlCore_SqlTable_ExpenditureCategory Join_ExpenseCategory(  )
{
// Like Join_ExpenditureType, this depends on sqlinvoice, because the join key is the invoice's
// ExpenditureCategoryId.
if( sqlinvoice == null )
{
throw new ExtCore_Exception( "join request must have invoice join first", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_ExpenditureRefund.CS", "Join_ExpenseCategory", 752 );
}
if( sqlexpensecategory != null )
{
throw new ExtCore_Exception( "redundant join request", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_ExpenditureRefund.CS", "Join_ExpenseCategory", 755 );
}
sqlexpensecategory = new TrlCore_SqlTable_ExpenditureCategory( context );
Join( sqlexpensecategory, sqlinvoice.ExpenditureCategoryId.SqlColName, sqlexpensecategory.ExpenditureCategoryId.SqlColName );
return( sqlexpensecategory );
}
public TrlCore_SqlTable_Invoice sqlinvoice;
/// <summary>
/// sqlinvoiceOwner is not assigned by any code in this class.
/// </summary>
public TrlCore_SqlTable_Invoice sqlinvoiceOwner;
[JoinInner]
[JoinLinkage( "_CL_InvoiceId", "InvoiceId" )]
[JoinTableReference( "sqlinvoice" )]
public TrlCore_SqlTable_Invoice Join_Invoice(  )
{
if( sqlinvoice != null )
{
throw new ExtCore_Exception( "redundant join request", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_ExpenditureRefund.CS", "Join_Invoice", 770 );
}
sqlinvoice = new TrlCore_SqlTable_Invoice( context );
// Joins this table's InvoiceId column (by its code) to the invoice's InvoiceId. The join is inner,
// so refunds without a matching invoice drop out of the results.
Join( sqlinvoice, _CL_InvoiceId, sqlinvoice.InvoiceId.SqlColName );
return( sqlinvoice );
}
public TrlCore_SqlTable_Payee sqlPayee;
[JoinInner]
[JoinLinkage( "_CL_PayeeId", "PayeeId" )]
[JoinTableReference( "sqlPayee" )]
public TrlCore_SqlTable_Payee Join_Payee(  )
{
if( sqlPayee != null )
{
throw new ExtCore_Exception( "redundant join request", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_ExpenditureRefund.CS", "Join_Payee", 785 );
}
sqlPayee = new TrlCore_SqlTable_Payee( context );
// Inner join on PayeeId. Refunds without a matching payee row are excluded.
Join( sqlPayee, _CL_PayeeId, sqlPayee.PayeeId.SqlColName );
return( sqlPayee );
}
public TrlCore_SqlTable_Committee sqlcommittee;
[AutoUpdate]
[JoinOuter]
[JoinIdentity( "ExpRefund_Committee" )]
[JoinLinkage( "CommitteeId", "CommitteeId" )]
[JoinTableReference( "sqlcommittee" )]
public TrlCore_SqlTable_Committee JoinOuter_Committee(  )
{
if( sqlcommittee != null )
{
throw new ExtCore_Exception( "redundant join request", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_ExpenditureRefund.CS", "JoinOuter_Committee", 802 );
}
sqlcommittee = new TrlCore_SqlTable_Committee( context );
// Outer join, so refunds are kept even when no committee row matches. This overload takes the
// descriptors themselves plus a number, unlike the column-name overloads used by the other joins.
JoinOuter( 49783, sqlcommittee, CommitteeId, sqlcommittee.CommitteeId );
return( sqlcommittee );
}
public TrlCore_SqlTable_Deposit sqldeposit;
[JoinOuter]
[JoinLinkage( "_CL_DepositId", "DepositId" )]
[JoinTableReference( "sqldeposit" )]
public TrlCore_SqlTable_Deposit JoinOuter_Deposit(  )
{
if( sqldeposit != null )
{
throw new ExtCore_Exception( "redundant join request", @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_ExpenditureRefund.CS", "JoinOuter_Deposit", 819 );
}
sqldeposit = new TrlCore_SqlTable_Deposit( context );
// Outer join on DepositId. Refunds not yet deposited, where DepositId is null, still appear, with
// the deposit columns empty.
JoinOuter( sqldeposit, _CL_DepositId, sqldeposit.DepositId.SqlColName );
return( sqldeposit );
}
public string SelectRowsForDeposit( ExtCore_SqlParm sqlparmDepositId )
{
// Returns only the refunds already assigned to the given deposit.
Where( DepositId, "=", sqlparmDepositId );
SetSqlSelect();
return( strSql );
}
public string SelectRowsForDeposit( ExtCore_SqlParm sqlparmCommitteeId, ExtCore_SqlParm sqlparmDepositId )
{
// Selects undeposited refunds: DepositId is null and Deposited is false, limited to one committee.
// Refunds already on the given deposit are added through WhereOr.
WhereNull( DepositId );
WhereAnd( Deposited, "=", false );
// Committee ID 1 is treated specially: it matches every refund whose CommitteeId is 1 or less,
// instead of an exact match. For example, a parameter of 5 gives CommitteeId = 5.
if( sqlparmCommitteeId.DataInteger == 1 )
{
WhereAnd( CommitteeId, "<=", 1 );
}
else
{
WhereAnd( CommitteeId, "=", sqlparmCommitteeId );
}
// A deposit ID of 0 means no existing deposit, so no OR clause is added. Any other value, for
// example 12, also brings in rows whose DepositId is 12.
if( sqlparmDepositId.DataInteger != 0 )
{
WhereOr( DepositId, "=", sqlparmDepositId );
}
SetSqlSelect();
return( strSql );
}
public string SelectRowsForDeposit_Zero( ExtCore_SqlParm sqlparm )
{
Where( DepositId, "=", sqlparm );
// Matches rows on the given deposit or rows with no deposit at all.
WhereOrNull( DepositId );
SetSqlSelect();
return( strSql );
}
public string SelectRowsforInvoice( ExtCore_SqlParm sqlparmInvoiceId )
{
Where( InvoiceId, "=", sqlparmInvoiceId );
// Rows come back ordered by Date and then RefundId, so refunds on the same date keep a stable
// order.
SetDateSequenceOrder( Date, RefundId );
SetSqlSelect();
return( strSql );
}
public override void SetDefaultOrder(  )
{
// Default ordering is Date, then RefundId as the tie-breaker.
SetOrder( Date, RefundId );
}
public override void SetTableInfo(  )
{
// The numeric TableId equals the digits in TableName: TB011643 gives 11643.
TableName = "TB011643";
TableId = 11643;
ViewName = "viewExpenditureRefund";
DisplayName = "Expenditure Refund";
SymbolicName = "ExpenditureRefund";
TriggersSupplied = true;
// SqlInitialize is called last, after the table name, ID, view and other names are set.
SqlInitialize();
}
/// <summary>
/// Each column has a numeric _ID_ and a _CL_ code built from the same number padded to six digits.
/// For example, _ID_Amount 11644 pairs with "CL011644", and _ID_ImportReferenceKey 9052 pairs with
/// "CL009052".
/// </summary>
public const int _ID_AccountFecTypeId = 21333;
public const int _ID_Amount = 11644;
public const int _ID_CheckNumber = 11645;
public const int _ID_CommitteeId = 49773;
public const int _ID_CreditCardRefundExpenditure = 21339;
public const int _ID_CreditCardRefundExpenditureInvoiceId = 21335;
public const int _ID_Date = 11646;
public const int _ID_DepositAccountId = 11647;
public const int _ID_DepositDate = 11648;
public const int _ID_Deposited = 11649;
public const int _ID_DepositId = 19876;
public const int _ID_DepositSequence = 21334;
public const int _ID_Description = 11650;
public const int _ID_Disclosure_CycleAggregate = 47410;
public const int _ID_Disclosure_DisbursementType = 47411;
public const int _ID_Disclosure_Itemized = 47412;
public const int _ID_Disclosure_Organization = 47413;
public const int _ID_Disclosure_PayeeType = 47414;
public const int _ID_Disclosure_PaymentType = 47415;
public const int _ID_Disclosure_PeriodAggregate = 47416;
public const int _ID_Disclosure_Submitted = 47417;
public const int _ID_Discrepancy = 45323;
public const int _ID_ImportReferenceKey = 9052;
public const int _ID_IncludeInDeposit = 11651;
public const int _ID_InsufficientFundsFlag = 11652;
public const int _ID_InvoiceId = 11653;
public const int _ID_MiscBool1 = 21338;
public const int _ID_MiscStr1 = 21336;
public const int _ID_MiscStr2 = 21337;
public const int _ID_OriginalAmount = 21064;
public const int _ID_OriginalDate = 11654;
public const int _ID_PayeeId = 21067;
public const int _ID_PayeeStateRelationId = 52743;
public const int _ID_RefundId = 11655;
public const int _ID_Reported = 11656;
public const int _ID_TransactionId = 11657;
/// <summary>
/// The _CL_ codes are what the descriptors and the joins on InvoiceId, PayeeId and DepositId use as
/// SQL column names. Keep them in step with the _ID_ values above.
/// </summary>
public const string _CL_AccountFecTypeId = "CL021333";
public const string _CL_Amount = "CL011644";
public const string _CL_CheckNumber = "CL011645";
public const string _CL_CommitteeId = "CL049773";
public const string _CL_CreditCardRefundExpenditure = "CL021339";
public const string _CL_CreditCardRefundExpenditureInvoiceId = "CL021335";
public const string _CL_Date = "CL011646";
public const string _CL_DepositAccountId = "CL011647";
public const string _CL_DepositDate = "CL011648";
public const string _CL_Deposited = "CL011649";
public const string _CL_DepositId = "CL019876";
public const string _CL_DepositSequence = "CL021334";
public const string _CL_Description = "CL011650";
public const string _CL_Disclosure_CycleAggregate = "CL047410";
public const string _CL_Disclosure_DisbursementType = "CL047411";
public const string _CL_Disclosure_Itemized = "CL047412";
public const string _CL_Disclosure_Organization = "CL047413";
public const string _CL_Disclosure_PayeeType = "CL047414";
public const string _CL_Disclosure_PaymentType = "CL047415";
public const string _CL_Disclosure_PeriodAggregate = "CL047416";
public const string _CL_Disclosure_Submitted = "CL047417";
public const string _CL_Discrepancy = "CL045323";
public const string _CL_ImportReferenceKey = "CL009052";
public const string _CL_IncludeInDeposit = "CL011651";
public const string _CL_InsufficientFundsFlag = "CL011652";
public const string _CL_InvoiceId = "CL011653";
public const string _CL_MiscBool1 = "CL021338";
public const string _CL_MiscStr1 = "CL021336";
public const string _CL_MiscStr2 = "CL021337";
public const string _CL_OriginalAmount = "CL021064";
public const string _CL_OriginalDate = "CL011654";
public const string _CL_PayeeId = "CL021067";
public const string _CL_PayeeStateRelationId = "CL052743";
public const string _CL_RefundId = "CL011655";
public const string _CL_Reported = "CL011656";
public const string _CL_TransactionId = "CL011657";
}
}
