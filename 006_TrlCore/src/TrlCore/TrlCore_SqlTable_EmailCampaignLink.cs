  using System.Reflection;

  namespace TrlCore
  {

  /// <summary>
  /// The tracked links of an email campaign, numbered in the order they stand in the message,
  /// with the text each one is shown under. TrlCore_SqlProc_CreateCampaignLink rebuilds them.
  /// </summary>
  [ExtCore.AutoUpdate] 
  [ExtCore.SqlTable] 
  public class TrlCore_SqlTable_EmailCampaignLink: TrlCore_SqlTable
  { public TrlCore_Context context {get { return base.context;}}
  public override ExtCore.ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
  private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = 
  new ExtCore.ExtCore_SqlTableStaticData();


  protected ExtCore.ExtCore_DescInteger  _CampaignId;
  public const int _ID_CampaignId = 57947;
  public const string _CL_CampaignId = "CL057947";
  [ExtCore.ColumnDescriptor] 
  public ExtCore.ExtCore_DescInteger  CampaignId  
  { 
    get 
    {
      if (_CampaignId == null) 
        {_CampaignId = CreateDescInteger(_ID_CampaignId , _CL_CampaignId, "CampaignId"); ;}
      return _CampaignId;
    }
  }
  protected ExtCore.ExtCore_DescInteger  _CampaignLinkId;
  public const int _ID_CampaignLinkId = 57948;
  public const string _CL_CampaignLinkId = "CL057948";
  [ExtCore.ColumnDescriptor] 
  [ExtCore.IdentityKey] 
  public ExtCore.ExtCore_DescInteger  CampaignLinkId  
  { 
    get 
    {
      if (_CampaignLinkId == null) 
        {_CampaignLinkId = CreateDescInteger_Identity(_ID_CampaignLinkId , _CL_CampaignLinkId, "CampaignLinkId"); ;}
      return _CampaignLinkId;
    }
  }
  protected ExtCore.ExtCore_DescInteger  _CampaignLinkNumber;
  public const int _ID_CampaignLinkNumber = 57949;
  public const string _CL_CampaignLinkNumber = "CL057949";
  [ExtCore.ColumnDescriptor] 
  public ExtCore.ExtCore_DescInteger  CampaignLinkNumber  
  { 
    get 
    {
      if (_CampaignLinkNumber == null) 
        {_CampaignLinkNumber = CreateDescInteger(_ID_CampaignLinkNumber , _CL_CampaignLinkNumber, "CampaignLinkNumber"); ;}
      return _CampaignLinkNumber;
    }
  }
  protected ExtCore.ExtCore_DescInteger  _TrackedLinkId;
  public const int _ID_TrackedLinkId = 57950;
  public const string _CL_TrackedLinkId = "CL057950";
  [ExtCore.ColumnDescriptor] 
  public ExtCore.ExtCore_DescInteger  TrackedLinkId  
  { 
    get 
    {
      if (_TrackedLinkId == null) 
        {_TrackedLinkId = CreateDescInteger(_ID_TrackedLinkId , _CL_TrackedLinkId, "TrackedLinkId"); ;}
      return _TrackedLinkId;
    }
  }
  protected ExtCore.ExtCore_DescString  _DisplayText;
  public const int _ID_DisplayText = 57951;
  public const string _CL_DisplayText = "CL057951";
  [ExtCore.ColumnDescriptor] 
  public ExtCore.ExtCore_DescString  DisplayText  
  { 
    get 
    {
      if (_DisplayText == null) 
        {_DisplayText = CreateDescString(_ID_DisplayText , _CL_DisplayText, "DisplayText", 4000); ;}
      return _DisplayText;
    }
  }
  public TrlCore_SqlTable_EmailCampaignLink( TrlCore_Context context): base(context){}
  public TrlCore_SqlTable_EmailCampaignLink( TrlCore_Context context, bool flgSelect): base(context, flgSelect){}
  public TrlCore_SqlTable_EmailCampaignLink( TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase): base(context, sqldatabase){}
  public TrlCore_SqlTable_EmailCampaignLink( TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect): base(context, sqldatabase, flgSelect){}

  public override void CreateDescriptors()
  {
  }
  public override void DefineConstraints()
  {
    DefineConstraint_Foreign( CampaignId                ,  "TB042304", "CL042305");   //Email Campaign  
    DefineConstraint_Foreign( TrackedLinkId             ,  "TB043245", "CL043247");   //Email Tracked Link  
  }
  [ExtCore.AutoUpdate] 
  protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo () 
  {
    return (
        this.GetType().GetProperties(),
        this.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | 
                                BindingFlags.NonPublic)
    );
  }

  /// <summary>
  /// Deletes every link of the campaign.
  /// </summary>
  public void DeleteRowsForCampaign(ExtCore.ExtCore_SqlConn sqlconn, int intCampaignId)
  {
    AltWhere(CampaignId, "=", intCampaignId);
    SqlDelete(sqlconn);
  }

  public override void SetTableInfo()
  {
    TableName = "TB051080";
    TableId = 51080;
    ViewName = "viewEmailCampaignLink";
    DisplayName = "Email Campaign Link";
    SymbolicName = "EmailCampaignLink";
    TriggersSupplied = true;

    SqlInitialize();
  }  
  }
  }
