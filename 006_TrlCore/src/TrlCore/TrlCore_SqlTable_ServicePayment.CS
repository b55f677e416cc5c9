namespace TrlCore
{
[ExtCore.AutoUpdateAttribute]
[ExtCore.SqlTableAttribute]
public class TrlCore_SqlTable_ServicePayment : TrlCore_SqlTable
{
  //column names

  public const int              _ID_Amount = 50890;
  public const int              _ID_CommitteeId = 50892;
  public const int              _ID_GatewayCustomerRef = 50978;
  public const int              _ID_GatewayTransactionRefStr = 50980;
  public const int              _ID_LicenseContributionId = 50979;
  public const int              _ID_PaymentDate = 50891;
  public const int              _ID_ServiceCreditCardId = 50893;
  public const int              _ID_ServicePaymentId = 50894;
  protected ExtCore.ExtCore_DescDateTime _PaymentDate;
  protected ExtCore.ExtCore_DescDecimal _Amount;
  protected ExtCore.ExtCore_DescInteger _CommitteeId;
  protected ExtCore.ExtCore_DescInteger _LicenseContributionId;
  protected ExtCore.ExtCore_DescInteger _ServiceCreditCardId;
  protected ExtCore.ExtCore_DescInteger _ServicePaymentId;

  public TrlCore_SqlTable_ServiceCreditCard sqlservicecreditcard;
  protected ExtCore.ExtCore_DescString _GatewayCustomerRef;
  protected ExtCore.ExtCore_DescString _GatewayTransactionRefStr;
  public const string           _CL_Amount = @"CL050890";
  public const string           _CL_CommitteeId = @"CL050892";
  public const string           _CL_GatewayCustomerRef = @"CL050978";
  public const string           _CL_GatewayTransactionRefStr = @"CL050980";
  public const string           _CL_LicenseContributionId = @"CL050979";
  public const string           _CL_PaymentDate = @"CL050891";
  public const string           _CL_ServiceCreditCardId = @"CL050893";
  public const string           _CL_ServicePaymentId = @"CL050894";

  public TrlCore_Context context { get { return base.context; } }

  static readonly private ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();
  public override ExtCore.ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

  [ExtCore.ColumnDescriptorAttribute]
  public ExtCore.ExtCore_DescDateTime          PaymentDate
  {
    get
    {
      //:begin get
      //:end get
      if (_PaymentDate == null)
      {
        //:begin create
        //:end create
        _PaymentDate = base.CreateDescDateTime(_ID_PaymentDate, _CL_PaymentDate, @"PaymentDate");
        //:begin post create
          _PaymentDate.LargeDateTime = true;
        //:end post create
      }
      return _PaymentDate;
    }
  }

  [ExtCore.ColumnDescriptorAttribute]
  public ExtCore.ExtCore_DescDecimal          Amount
  {
    get
    {
      //:begin get
      //:end get
      if (_Amount == null)
      {
        //:begin create
        //:end create
        _Amount = base.CreateDescDecimal(_ID_Amount, _CL_Amount, @"Amount", 2);
        //:begin post create
        //:end post create
      }
      return _Amount;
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
  public ExtCore.ExtCore_DescInteger          LicenseContributionId
  {
    get
    {
      //:begin get
      //:end get
      if (_LicenseContributionId == null)
      {
        //:begin create
        //:end create
        _LicenseContributionId = base.CreateDescInteger(_ID_LicenseContributionId, _CL_LicenseContributionId, @"LicenseContributionId");
        //:begin post create
        //:end post create
      }
      return _LicenseContributionId;
    }
  }

  [ExtCore.ColumnDescriptorAttribute]
  public ExtCore.ExtCore_DescInteger          ServiceCreditCardId
  {
    get
    {
      //:begin get
      //:end get
      if (_ServiceCreditCardId == null)
      {
        //:begin create
        //:end create
        _ServiceCreditCardId = base.CreateDescInteger(_ID_ServiceCreditCardId, _CL_ServiceCreditCardId, @"ServiceCreditCardId");
        //:begin post create
          _ServiceCreditCardId.NullAllowed = true;
        //:end post create
      }
      return _ServiceCreditCardId;
    }
  }

  [ExtCore.IdentityKeyAttribute]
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
        _ServicePaymentId = base.CreateDescInteger_Identity(_ID_ServicePaymentId, _CL_ServicePaymentId, @"ServicePaymentId");
        //:begin post create
        //:end post create
      }
      return _ServicePaymentId;
    }
  }

  [ExtCore.ColumnDescriptorAttribute]
  public ExtCore.ExtCore_DescString          GatewayCustomerRef
  {
    get
    {
      //:begin get
      //:end get
      if (_GatewayCustomerRef == null)
      {
        //:begin create
        //:end create
        _GatewayCustomerRef = base.CreateDescString(_ID_GatewayCustomerRef, _CL_GatewayCustomerRef, @"GatewayCustomerRef", 255);
        //:begin post create
        //:end post create
      }
      return _GatewayCustomerRef;
    }
  }

  [ExtCore.ColumnDescriptorAttribute]
  public ExtCore.ExtCore_DescString          GatewayTransactionRefStr
  {
    get
    {
      //:begin get
      //:end get
      if (_GatewayTransactionRefStr == null)
      {
        //:begin create
        //:end create
        _GatewayTransactionRefStr = base.CreateDescString(_ID_GatewayTransactionRefStr, _CL_GatewayTransactionRefStr, @"GatewayTransactionRefStr", 255);
        //:begin post create
        //:end post create
      }
      return _GatewayTransactionRefStr;
    }
  }

  public TrlCore_SqlTable_ServicePayment(TrlCore_Context context):
    base(context)
  {
    //:begin constructor
    //:end constructor
  }

  public TrlCore_SqlTable_ServicePayment(TrlCore_Context context, bool flgSelect):
    base(context, flgSelect)
  {
    //:begin constructor
    //:end constructor
  }

  public TrlCore_SqlTable_ServicePayment(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase):
    base(context, sqldatabase)
  {
    //:begin constructor
    //:end constructor
  }

  public TrlCore_SqlTable_ServicePayment(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect):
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
    DefineConstraint_Foreign(ServiceCreditCardId, "TB050848", "CL050851");
    //:end DefineConstraints
  }

  public override void FreeUserResources()
  {
    //:begin FreeUserResources
    sqlservicecreditcard = null;
    //:end FreeUserResources
  }

  [ExtCore.AutoUpdateAttribute]
  protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[])
  GetReflectionInfo()
  {
    //:begin GetReflectionInfo
    return (GetType().GetProperties(), 
    GetType().GetFields(System.Reflection.BindingFlags.Public 
    | System.Reflection.BindingFlags.NonPublic 
    | System.Reflection.BindingFlags.Instance));
    //:end GetReflectionInfo
  }

  [ExtCore.AutoUpdateAttribute]
  [ExtCore.JoinOuterAttribute]
  [ExtCore.JoinLinkageAttribute("ServiceCreditCardId", "CreditCardId")]
  [ExtCore.JoinTableReferenceAttribute("sqlservicecreditcard")]
  [ExtCore.JoinIdentityAttribute("ServicePayment_SvcCreditCard")]
  public TrlCore_SqlTable_ServiceCreditCard
JoinOuter_ServiceCreditCard()
  {
    //:begin JoinOuter_ServiceCreditCard
    if (sqlservicecreditcard != null)
      throw new ExtCore.ExtCore_Exception("redundant join request"
      , @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_ServicePayment.CS"
      , @"JoinOuter_ServiceCreditCard"
      , 0x000000c0);
    sqlservicecreditcard = new TrlCore_SqlTable_ServiceCreditCard(context);
    JoinOuter(
      50986
      , sqlservicecreditcard
      , ServiceCreditCardId.SqlColName
      , sqlservicecreditcard.CreditCardId.SqlColName
    );
    return sqlservicecreditcard;
    //:end JoinOuter_ServiceCreditCard
  }

  public string SelectRowsForCommittee
  ( ExtCore.ExtCore_SqlParm sqlparmCommitteeId
  )
  {
    //:begin SelectRowsForCommittee
    Where(CommitteeId, @"=", sqlparmCommitteeId);
    SetSqlSelect();
    return strSql;
    //:end SelectRowsForCommittee
  }

  public override void SetTableInfo()
  {
    //:begin SetTableInfo
    TableName = @"TB050889";
    TableId = 50889;
    ViewName = @"viewServicePayment";
    DisplayName = @"Service Payment";
    SymbolicName = @"ServicePayment";
    TriggersSupplied = true;
    SqlInitialize();
    //:end SetTableInfo
  }

  public override void UpdateVirtualColumns()
  {
    //:begin UpdateVirtualColumns
    for (int s = 0; s < dtable.Rows.Count; s++)
    {
      GetData(s);
      if (sqlservicecreditcard != null)
      {
        sqlservicecreditcard.CreditCardNumberEndsIn.Text
        = sqlservicecreditcard.GetCreditCardNumberEndsIn()
        ;
      }
      SetData();
    }
    //:end UpdateVirtualColumns
  }
}
}
