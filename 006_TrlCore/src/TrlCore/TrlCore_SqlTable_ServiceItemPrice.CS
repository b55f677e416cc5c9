namespace TrlCore
{
[ExtCore.AutoUpdateAttribute]
[ExtCore.SqlTableAttribute]
public class TrlCore_SqlTable_ServiceItemPrice : TrlCore_SqlTable
{
  //column names

  public const int              _ID_Breakpoint = 50969;
  public const int              _ID_DisplayOnGraphic = 50971;
  public const int              _ID_Label1 = 50972;
  public const int              _ID_Label2 = 50973;
  public const int              _ID_ServiceItemId = 50968;
  public const int              _ID_ServiceItemPriceId = 50967;
  public const int              _ID_UnitPrice = 50970;
  protected ExtCore.ExtCore_DescBool _DisplayOnGraphic;
  protected ExtCore.ExtCore_DescDecimal _UnitPrice;
  protected ExtCore.ExtCore_DescInteger _Breakpoint;
  protected ExtCore.ExtCore_DescInteger _ServiceItemId;
  protected ExtCore.ExtCore_DescInteger _ServiceItemPriceId;
  protected ExtCore.ExtCore_DescString _Label1;
  protected ExtCore.ExtCore_DescString _Label2;
  public const string           _CL_Breakpoint = @"CL050969";
  public const string           _CL_DisplayOnGraphic = @"CL050971";
  public const string           _CL_Label1 = @"CL050972";
  public const string           _CL_Label2 = @"CL050973";
  public const string           _CL_ServiceItemId = @"CL050968";
  public const string           _CL_ServiceItemPriceId = @"CL050967";
  public const string           _CL_UnitPrice = @"CL050970";

  public TrlCore_Context context { get { return base.context; } }

  static readonly private ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();
  public override ExtCore.ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

  [ExtCore.ColumnDescriptorAttribute]
  public ExtCore.ExtCore_DescBool          DisplayOnGraphic
  {
    get
    {
      //:begin get
      //:end get
      if (_DisplayOnGraphic == null)
      {
        //:begin create
        //:end create
        _DisplayOnGraphic = base.CreateDescBool(_ID_DisplayOnGraphic, _CL_DisplayOnGraphic, @"DisplayOnGraphic");
        //:begin post create
        //:end post create
      }
      return _DisplayOnGraphic;
    }
  }

  [ExtCore.ColumnDescriptorAttribute]
  public ExtCore.ExtCore_DescDecimal          UnitPrice
  {
    get
    {
      //:begin get
      //:end get
      if (_UnitPrice == null)
      {
        //:begin create
        //:end create
        _UnitPrice = base.CreateDescDecimal(_ID_UnitPrice, _CL_UnitPrice, @"UnitPrice", 4);
        //:begin post create
        //:end post create
      }
      return _UnitPrice;
    }
  }

  [ExtCore.ColumnDescriptorAttribute]
  public ExtCore.ExtCore_DescInteger          Breakpoint
  {
    get
    {
      //:begin get
      //:end get
      if (_Breakpoint == null)
      {
        //:begin create
        //:end create
        _Breakpoint = base.CreateDescInteger(_ID_Breakpoint, _CL_Breakpoint, @"Breakpoint");
        //:begin post create
        //:end post create
      }
      return _Breakpoint;
    }
  }

  [ExtCore.ColumnDescriptorAttribute]
  public ExtCore.ExtCore_DescInteger          ServiceItemId
  {
    get
    {
      //:begin get
      //:end get
      if (_ServiceItemId == null)
      {
        //:begin create
        //:end create
        _ServiceItemId = base.CreateDescInteger(_ID_ServiceItemId, _CL_ServiceItemId, @"ServiceItemId");
        //:begin post create
        //:end post create
      }
      return _ServiceItemId;
    }
  }

  [ExtCore.IdentityKeyAttribute]
  [ExtCore.ColumnDescriptorAttribute]
  public ExtCore.ExtCore_DescInteger          ServiceItemPriceId
  {
    get
    {
      //:begin get
      //:end get
      if (_ServiceItemPriceId == null)
      {
        //:begin create
        //:end create
        _ServiceItemPriceId = base.CreateDescInteger_Identity(_ID_ServiceItemPriceId, _CL_ServiceItemPriceId, @"ServiceItemPriceId");
        //:begin post create
        //:end post create
      }
      return _ServiceItemPriceId;
    }
  }

  [ExtCore.ColumnDescriptorAttribute]
  public ExtCore.ExtCore_DescString          Label1
  {
    get
    {
      //:begin get
      //:end get
      if (_Label1 == null)
      {
        //:begin create
        //:end create
        _Label1 = base.CreateDescString(_ID_Label1, _CL_Label1, @"Label1", 255);
        //:begin post create
        //:end post create
      }
      return _Label1;
    }
  }

  [ExtCore.ColumnDescriptorAttribute]
  public ExtCore.ExtCore_DescString          Label2
  {
    get
    {
      //:begin get
      //:end get
      if (_Label2 == null)
      {
        //:begin create
        //:end create
        _Label2 = base.CreateDescString(_ID_Label2, _CL_Label2, @"Label2", 255);
        //:begin post create
        //:end post create
      }
      return _Label2;
    }
  }

  public TrlCore_SqlTable_ServiceItemPrice(TrlCore_Context context):
    base(context)
  {
    //:begin constructor
    //:end constructor
  }

  public TrlCore_SqlTable_ServiceItemPrice(TrlCore_Context context, bool flgSelect):
    base(context, flgSelect)
  {
    //:begin constructor
    //:end constructor
  }

  public TrlCore_SqlTable_ServiceItemPrice(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase):
    base(context, sqldatabase)
  {
    //:begin constructor
    //:end constructor
  }

  public TrlCore_SqlTable_ServiceItemPrice(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect):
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
    DefineConstraint_Unique(ServiceItemId, Breakpoint);
    DefineConstraint_Foreign(ServiceItemId, "TB050866", "CL050868");
    //:end DefineConstraints
  }

  [ExtCore.AutoUpdateAttribute]
  protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[])
  GetReflectionInfo()
  {
    //:begin GetReflectionInfo
    return (GetType().GetProperties
(), GetType().GetFields
( System.Reflection.BindingFlags.Public 
| System.Reflection.BindingFlags.NonPublic 
| System.Reflection.BindingFlags.Instance));
    //:end GetReflectionInfo
  }

  public override void Load(ExtCore.ExtCore_SqlConn sqlconn)
  {
    //:begin Load
    Load_Detail(sqlconn, 50904, 500, 0.05m, true, "", "500 Texts");
    Load_Detail(sqlconn, 50904, 1000, 0.045m, true, "10% off", "1,000 Texts");
    Load_Detail(sqlconn, 50904, 5000, 0.04m, true, "20% off", "5,000 Texts");
    Load_Detail(sqlconn, 50904, 20000, 0.035m, true, "30% off", "20,000 Texts");
    Load_Detail(sqlconn, 50904, 100000, 0.03m, true, "40% off", "100,000 Texts");
    //:end Load
  }

  public void Load_Detail(ExtCore.ExtCore_SqlConn sqlconn
  , int intServiceItemId
  , int intBreakpoint
  , decimal decUnitPrice
  , bool flgDisplay
  , string strLabel1
  , string strLabel2
  )
  {
    //:begin Load_Detail
    SqlInitialize();
    ServiceItemId.Data = intServiceItemId;
    Breakpoint.Data = intBreakpoint;
    UnitPrice.Data = decUnitPrice;
    DisplayOnGraphic.Data = flgDisplay;
    Label1.Text = strLabel1;
    Label2.Text = strLabel2;
    SqlInsert(sqlconn);
    //:end Load_Detail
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
    TableName = @"TB050966";
    TableId = 50966;
    ViewName = @"viewServiceItemPrice";
    DisplayName = @"Service Item Price";
    SymbolicName = @"ServiceItemPrice";
    TriggersSupplied = true;
    TableBuildType = 45808;
    SkipExport = true;
    SqlInitialize();
    //:end SetTableInfo
  }

  public override void UpgradeContents()
  {
    //:begin UpgradeContents
    UpgradeContents_FromLicense();
    //:end UpgradeContents
  }
}
}
