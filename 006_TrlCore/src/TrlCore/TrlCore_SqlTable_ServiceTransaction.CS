namespace TrlCore
{
[ExtCore.AutoUpdateAttribute]
[ExtCore.SqlTableAttribute]
public class TrlCore_SqlTable_ServiceTransaction : TrlCore_SqlTable
{
  //column names

  public const int              _ID_CommitteeId = 50898;
  public const int              _ID_ServiceInvoiceId = 50899;
  public const int              _ID_ServicePaymentId = 50900;
  public const int              _ID_ServiceTransactionId = 50896;
  public const int              _ID_TransactionDate = 50897;
  protected ExtCore.ExtCore_DescDateTime _TransactionDate;
  protected ExtCore.ExtCore_DescInteger _CommitteeId;
  protected ExtCore.ExtCore_DescInteger _ServiceInvoiceId;
  protected ExtCore.ExtCore_DescInteger _ServicePaymentId;
  protected ExtCore.ExtCore_DescInteger _ServiceTransactionId;
  public const string           _CL_CommitteeId = @"CL050898";
  public const string           _CL_ServiceInvoiceId = @"CL050899";
  public const string           _CL_ServicePaymentId = @"CL050900";
  public const string           _CL_ServiceTransactionId = @"CL050896";
  public const string           _CL_TransactionDate = @"CL050897";

  public TrlCore_Context context { get { return base.context; } }

  static readonly private ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();
  public override ExtCore.ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

  [ExtCore.ColumnDescriptorAttribute]
  public ExtCore.ExtCore_DescDateTime          TransactionDate
  {
    get
    {
      //:begin get
      //:end get
      if (_TransactionDate == null)
      {
        //:begin create
        //:end create
        _TransactionDate = base.CreateDescDateTime(_ID_TransactionDate, _CL_TransactionDate, @"TransactionDate");
        //:begin post create
          _TransactionDate.LargeDateTime = true;
        //:end post create
      }
      return _TransactionDate;
    }
  }

  [ExtCore.ColumnDescriptorAttribute]
  public ExtCore.ExtCore_DescInteger          CommitteeId
  {
    get
    {
      //:begin get
      //:end get
      if (_CommitteeId == null)
      {
        //:begin create
        //:end create
        _CommitteeId = base.CreateDescInteger(_ID_CommitteeId, _CL_CommitteeId, @"CommitteeId");
        //:begin post create
        //:end post create
      }
      return _CommitteeId;
    }
  }

  [ExtCore.ColumnDescriptorAttribute]
  public ExtCore.ExtCore_DescInteger          ServiceInvoiceId
  {
    get
    {
      //:begin get
      //:end get
      if (_ServiceInvoiceId == null)
      {
        //:begin create
        //:end create
        _ServiceInvoiceId = base.CreateDescInteger(_ID_ServiceInvoiceId, _CL_ServiceInvoiceId, @"ServiceInvoiceId");
        //:begin post create
          _ServiceInvoiceId.NullAllowed = true;
        //:end post create
      }
      return _ServiceInvoiceId;
    }
  }

  [ExtCore.ColumnDescriptorAttribute]
  public ExtCore.ExtCore_DescInteger          ServicePaymentId
  {
    get
    {
      //:begin get
      //:end get
      if (_ServicePaymentId == null)
      {
        //:begin create
        //:end create
        _ServicePaymentId = base.CreateDescInteger(_ID_ServicePaymentId, _CL_ServicePaymentId, @"ServicePaymentId");
        //:begin post create
          _ServicePaymentId.NullAllowed = true;
        //:end post create
      }
      return _ServicePaymentId;
    }
  }

  [ExtCore.IdentityKeyAttribute]
  [ExtCore.ColumnDescriptorAttribute]
  public ExtCore.ExtCore_DescInteger          ServiceTransactionId
  {
    get
    {
      //:begin get
      //:end get
      if (_ServiceTransactionId == null)
      {
        //:begin create
        //:end create
        _ServiceTransactionId = base.CreateDescInteger_Identity(_ID_ServiceTransactionId, _CL_ServiceTransactionId, @"ServiceTransactionId");
        //:begin post create
        //:end post create
      }
      return _ServiceTransactionId;
    }
  }

  public TrlCore_SqlTable_ServiceTransaction(TrlCore_Context context):
    base(context)
  {
    //:begin constructor
    //:end constructor
  }

  public TrlCore_SqlTable_ServiceTransaction(TrlCore_Context context, bool flgSelect):
    base(context, flgSelect)
  {
    //:begin constructor
    //:end constructor
  }

  public TrlCore_SqlTable_ServiceTransaction(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase):
    base(context, sqldatabase)
  {
    //:begin constructor
    //:end constructor
  }

  public TrlCore_SqlTable_ServiceTransaction(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect):
    base(context, sqldatabase, flgSelect)
  {
    //:begin constructor
    //:end constructor
  }

  public override void CreateDescriptors()
  {
    //:begin CreateDescriptors
    //:end CreateDescriptors
  }

  public override void DefineConstraints()
  {
    //:begin DefineConstraints
    DefineConstraint_Foreign(CommitteeId, "TB009974", "CL010006");
    DefineConstraint_Foreign(ServiceInvoiceId, "TB050870", "CL050875");
    DefineConstraint_Foreign(ServicePaymentId, "TB050889", "CL050894");
    //:end DefineConstraints
  }

  [ExtCore.AutoUpdateAttribute]
  protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[])
  GetReflectionInfo()
  {
    //:begin GetReflectionInfo
    return (GetType().GetProperties
(), GetType().GetFields
(  System.Reflection.BindingFlags.Public 
| System.Reflection.BindingFlags.NonPublic 
| System.Reflection.BindingFlags.Instance));
    //:end GetReflectionInfo
  }

  [ExtCore.AutoUpdateAttribute]
  public override void RegisterTableReferences()
  {
    //:begin RegisterTableReferences
    //:end RegisterTableReferences
  }

  public override void SetTableInfo()
  {
    //:begin SetTableInfo
    TableName = @"TB050895";
    TableId = 50895;
    ViewName = @"viewServiceTransaction";
    DisplayName = @"Service Transaction";
    SymbolicName = @"ServiceTransaction";
    TriggersSupplied = true;
    SqlInitialize();
    //:end SetTableInfo
  }
}
}
