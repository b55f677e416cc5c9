namespace TrlCore
{
[ExtCore.AutoUpdateAttribute]
[ExtCore.SqlTableAttribute]
public class TrlCore_SqlTable_ServiceItem : TrlCore_SqlTable
{
  //column names

  public const int              _ID_Description = 50869;
  public const int              _ID_ServiceItemId = 50868;
  protected ExtCore.ExtCore_DescInteger _ServiceItemId;
  protected ExtCore.ExtCore_DescString _Description;
  public const string           _CL_Description = @"CL050869";
  public const string           _CL_ServiceItemId = @"CL050868";

  public TrlCore_Context context { get { return base.context; } }

  static readonly private ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();
  public override ExtCore.ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

  [ExtCore.IdentityKeyAttribute]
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
        _ServiceItemId = base.CreateDescInteger_Identity(_ID_ServiceItemId, _CL_ServiceItemId, @"ServiceItemId");
        //:begin post create
        //:end post create
      }
      return _ServiceItemId;
    }
  }

  [ExtCore.ColumnDescriptorAttribute]
  public ExtCore.ExtCore_DescString          Description
  {
    get
    {
      //:begin get
      //:end get
      if (_Description == null)
      {
        //:begin create
        //:end create
        _Description = base.CreateDescString(_ID_Description, _CL_Description, @"Description", 255);
        //:begin post create
        //:end post create
      }
      return _Description;
    }
  }

  public TrlCore_SqlTable_ServiceItem(TrlCore_Context context):
    base(context)
  {
    //:begin constructor
    //:end constructor
  }

  public TrlCore_SqlTable_ServiceItem(TrlCore_Context context, bool flgSelect):
    base(context, flgSelect)
  {
    //:begin constructor
    //:end constructor
  }

  public TrlCore_SqlTable_ServiceItem(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase):
    base(context, sqldatabase)
  {
    //:begin constructor
    //:end constructor
  }

  public TrlCore_SqlTable_ServiceItem(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect):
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
    DefineConstraint_Unique(Description);
    //:end DefineConstraints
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

  public override void Load(ExtCore.ExtCore_SqlConn sqlconn)
  {
    //:begin Load
    SetIdentityInsert(sqlconn, true);
    try
    {

      Load_Detail(sqlconn, 50904, "Text message");
    }
    finally
    {
      SetIdentityInsert(sqlconn, false);
    }
    //:end Load
  }

  public void Load_Detail(ExtCore.ExtCore_SqlConn sqlconn
  , int intServiceItemId
  , string strDescription
  )
  {
    //:begin Load_Detail
    SqlInitialize();
    ServiceItemId.Data = intServiceItemId;
    Description.Text = strDescription;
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
    TableName = @"TB050866";
    TableId = 50866;
    ViewName = @"viewServiceItem";
    DisplayName = @"Service Item";
    SymbolicName = @"ServiceItem";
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
