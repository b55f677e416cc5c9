  using System.Reflection;

  namespace TrlCore
  {

  [ExtCore.AutoUpdate] 
  [ExtCore.SqlTable] 
  /// <summary>
  /// The documents attached to an email campaign, as the email template documents are for a
  /// template.
  /// </summary>
  public class TrlCore_SqlTable_EmailCampaignDocument: TrlCore_SqlTable
  { public TrlCore_Context context {get { return base.context;}}
  public override ExtCore.ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
  private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = 
  new ExtCore.ExtCore_SqlTableStaticData();


  protected ExtCore.ExtCore_DescInteger  _DocumentId;
  public const int _ID_DocumentId = 51239;
  public const string _CL_DocumentId = "CL051239";
  [ExtCore.ColumnDescriptor] 
  public ExtCore.ExtCore_DescInteger  DocumentId  
  { 
    get 
    {
      if (_DocumentId == null) 
        {_DocumentId = CreateDescInteger(_ID_DocumentId , _CL_DocumentId, "DocumentId"); ;}
      return _DocumentId;
    }
  }
  protected ExtCore.ExtCore_DescInteger  _EmailCampaignDocumentId;
  public const int _ID_EmailCampaignDocumentId = 51237;
  public const string _CL_EmailCampaignDocumentId = "CL051237";
  [ExtCore.ColumnDescriptor] 
  [ExtCore.IdentityKey] 
  public ExtCore.ExtCore_DescInteger  EmailCampaignDocumentId  
  { 
    get 
    {
      if (_EmailCampaignDocumentId == null) 
        {_EmailCampaignDocumentId = CreateDescInteger_Identity(_ID_EmailCampaignDocumentId , _CL_EmailCampaignDocumentId, "EmailCampaignDocumentId"); ;}
      return _EmailCampaignDocumentId;
    }
  }
  protected ExtCore.ExtCore_DescInteger  _EmailCampaignId;
  public const int _ID_EmailCampaignId = 51238;
  public const string _CL_EmailCampaignId = "CL051238";
  [ExtCore.ColumnDescriptor] 
  public ExtCore.ExtCore_DescInteger  EmailCampaignId  
  { 
    get 
    {
      if (_EmailCampaignId == null) 
        {_EmailCampaignId = CreateDescInteger(_ID_EmailCampaignId , _CL_EmailCampaignId, "EmailCampaignId"); ;}
      return _EmailCampaignId;
    }
  }

  public TrlCore_SqlTable_EmailCampaignDocument( TrlCore_Context context): base(context){}
  public TrlCore_SqlTable_EmailCampaignDocument( TrlCore_Context context, bool flgSelect): base(context, flgSelect){}
  public TrlCore_SqlTable_EmailCampaignDocument( TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase): base(context, sqldatabase){}
  public TrlCore_SqlTable_EmailCampaignDocument( TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect): base(context, sqldatabase, flgSelect){}

  public override void CreateDescriptors()
  {
  }
  public override void DefineConstraints()
  {
    DefineConstraint_Foreign( EmailCampaignId           ,  "TB042304", "CL042305");   //Email Campaign  
    DefineConstraint_Foreign( DocumentId                ,  "TB008605", "CL008607");   //Document  
  }
  public override void DefineIndexes()
  {
    DefineIndex ( EmailCampaignId          , EmailCampaignDocumentId  );   //Email Campaign  
    DefineIndex ( DocumentId               , EmailCampaignDocumentId  );   //Document  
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

  [ExtCore.AutoUpdate]
  public override void RegisterTableReferences() 
  {
  }
  public override void SetTableInfo()
  {
    TableName = "TB051234";
    TableId = 51234;
    ViewName = "viewEmailCampaignDocument";
    DisplayName = "Email Campaign Document";
    SymbolicName = "EmailCampaignDocument";
    TriggersSupplied = true;

    SqlInitialize();
  }  
  }
  }
