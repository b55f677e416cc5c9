  using System.Reflection;

  namespace TrlCore
  {

  [ExtCore.AutoUpdate] 
  [ExtCore.SqlTable] 
  public class TrlCore_SqlTable_EmailTemplateDocument: TrlCore_SqlTable
  { public TrlCore_Context context {get { return base.context;}}
  public override ExtCore.ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
  private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = 
  new ExtCore.ExtCore_SqlTableStaticData();


  protected ExtCore.ExtCore_DescInteger  _DocumentId;
  public const int _ID_DocumentId = 51242;
  public const string _CL_DocumentId = "CL051242";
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
  protected ExtCore.ExtCore_DescInteger  _EmailTemplateDocumentId;
  public const int _ID_EmailTemplateDocumentId = 51240;
  public const string _CL_EmailTemplateDocumentId = "CL051240";
  [ExtCore.ColumnDescriptor] 
  [ExtCore.IdentityKey] 
  public ExtCore.ExtCore_DescInteger  EmailTemplateDocumentId  
  { 
    get 
    {
      if (_EmailTemplateDocumentId == null) 
        {_EmailTemplateDocumentId = CreateDescInteger_Identity(_ID_EmailTemplateDocumentId , _CL_EmailTemplateDocumentId, "EmailTemplateDocumentId"); ;}
      return _EmailTemplateDocumentId;
    }
  }
  protected ExtCore.ExtCore_DescInteger  _EmailTemplateId;
  public const int _ID_EmailTemplateId = 51241;
  public const string _CL_EmailTemplateId = "CL051241";
  [ExtCore.ColumnDescriptor] 
  public ExtCore.ExtCore_DescInteger  EmailTemplateId  
  { 
    get 
    {
      if (_EmailTemplateId == null) 
        {_EmailTemplateId = CreateDescInteger(_ID_EmailTemplateId , _CL_EmailTemplateId, "EmailTemplateId"); ;}
      return _EmailTemplateId;
    }
  }

  public TrlCore_SqlTable_EmailTemplateDocument( TrlCore_Context context): base(context){}
  public TrlCore_SqlTable_EmailTemplateDocument( TrlCore_Context context, bool flgSelect): base(context, flgSelect){}
  public TrlCore_SqlTable_EmailTemplateDocument( TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase): base(context, sqldatabase){}
  public TrlCore_SqlTable_EmailTemplateDocument( TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect): base(context, sqldatabase, flgSelect){}

  public override void CreateDescriptors()
  {
  }
  public override void DefineConstraints()
  {
    DefineConstraint_Foreign( EmailTemplateId           ,  "TB011062", "CL011064");   //Email Template  
    DefineConstraint_Foreign( DocumentId                ,  "TB008605", "CL008607");   //Document  
  }
  public override void DefineIndexes()
  {
    DefineIndex ( EmailTemplateId          , EmailTemplateDocumentId  );   //Email Template  
    DefineIndex ( DocumentId               , EmailTemplateDocumentId  );   //Document  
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
    TableName = "TB051235";
    TableId = 51235;
    ViewName = "viewEmailTemplateDocument";
    DisplayName = "Email Template Document";
    SymbolicName = "EmailTemplateDocument";
    TriggersSupplied = true;

    SqlInitialize();
  }  
  }
  }
