  using System.Reflection;

  namespace TrlCore
  {

  [ExtCore.AutoUpdate] 
  [ExtCore.SqlTable] 
  public class TrlCore_SqlTable_EmailTemplateCopy: TrlCore_SqlTable
  { public TrlCore_Context context {get { return base.context;}}
  public override ExtCore.ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
  private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = 
  new ExtCore.ExtCore_SqlTableStaticData();


  protected ExtCore.ExtCore_DescBool  _FilterContent;
  public const int _ID_FilterContent = 51176;
  public const string _CL_FilterContent = "CL051176";
  [ExtCore.ColumnDescriptor] 
  public ExtCore.ExtCore_DescBool  FilterContent  
  { 
    get 
    {
      if (_FilterContent == null) 
        {_FilterContent = CreateDescBool(_ID_FilterContent , _CL_FilterContent, "FilterContent"); ;}
      return _FilterContent;
    }
  }
  protected ExtCore.ExtCore_DescDateTime  _TimeCreated;
  public const int _ID_TimeCreated = 51146;
  public const string _CL_TimeCreated = "CL051146";
  [ExtCore.ColumnDescriptor] 
  public ExtCore.ExtCore_DescDateTime  TimeCreated  
  { 
    get 
    {
      if (_TimeCreated == null) 
        {_TimeCreated = CreateDescDateTime(_ID_TimeCreated , _CL_TimeCreated, "TimeCreated"); _TimeCreated.LargeDateTime = true;}
      return _TimeCreated;
    }
  }
  protected ExtCore.ExtCore_DescInteger  _BodyHtmlLength;
  public const int _ID_BodyHtmlLength = 51138;
  public const string _CL_BodyHtmlLength = "CL051138";
  [ExtCore.ColumnDescriptor] 
  public ExtCore.ExtCore_DescInteger  BodyHtmlLength  
  { 
    get 
    {
      if (_BodyHtmlLength == null) 
        {_BodyHtmlLength = CreateDescInteger(_ID_BodyHtmlLength , _CL_BodyHtmlLength, "BodyHtmlLength"); ;}
      return _BodyHtmlLength;
    }
  }
  protected ExtCore.ExtCore_DescInteger  _BodyTextLength;
  public const int _ID_BodyTextLength = 51140;
  public const string _CL_BodyTextLength = "CL051140";
  [ExtCore.ColumnDescriptor] 
  public ExtCore.ExtCore_DescInteger  BodyTextLength  
  { 
    get 
    {
      if (_BodyTextLength == null) 
        {_BodyTextLength = CreateDescInteger(_ID_BodyTextLength , _CL_BodyTextLength, "BodyTextLength"); ;}
      return _BodyTextLength;
    }
  }
  protected ExtCore.ExtCore_DescInteger  _CreateVoterId;
  public const int _ID_CreateVoterId = 51151;
  public const string _CL_CreateVoterId = "CL051151";
  [ExtCore.ColumnDescriptor] 
  public ExtCore.ExtCore_DescInteger  CreateVoterId  
  { 
    get 
    {
      if (_CreateVoterId == null) 
        {_CreateVoterId = CreateDescInteger(_ID_CreateVoterId , _CL_CreateVoterId, "CreateVoterId");  _CreateVoterId.EntityName = "CreateContactId"; }
      return _CreateVoterId;
    }
  }
  protected ExtCore.ExtCore_DescInteger  _EmailOperationId;
  public const int _ID_EmailOperationId = 51167;
  public const string _CL_EmailOperationId = "CL051167";
  [ExtCore.ColumnDescriptor] 
  public ExtCore.ExtCore_DescInteger  EmailOperationId  
  { 
    get 
    {
      if (_EmailOperationId == null) 
        {_EmailOperationId = CreateDescInteger(_ID_EmailOperationId , _CL_EmailOperationId, "EmailOperationId"); ;}
      return _EmailOperationId;
    }
  }
  protected ExtCore.ExtCore_DescInteger  _EmailTemplateCopyId;
  public const int _ID_EmailTemplateCopyId = 51142;
  public const string _CL_EmailTemplateCopyId = "CL051142";
  [ExtCore.ColumnDescriptor] 
  [ExtCore.IdentityKey] 
  public ExtCore.ExtCore_DescInteger  EmailTemplateCopyId  
  { 
    get 
    {
      if (_EmailTemplateCopyId == null) 
        {_EmailTemplateCopyId = CreateDescInteger_Identity(_ID_EmailTemplateCopyId , _CL_EmailTemplateCopyId, "EmailTemplateCopyId"); ;}
      return _EmailTemplateCopyId;
    }
  }
  protected ExtCore.ExtCore_DescInteger  _EmailTemplateId;
  public const int _ID_EmailTemplateId = 51143;
  public const string _CL_EmailTemplateId = "CL051143";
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
  protected ExtCore.ExtCore_DescString  _BodyHtml;
  public const int _ID_BodyHtml = 51137;
  public const string _CL_BodyHtml = "CL051137";
  [ExtCore.ColumnDescriptor] 
  public ExtCore.ExtCore_DescString  BodyHtml  
  { 
    get 
    {
      if (_BodyHtml == null) 
        {_BodyHtml = CreateDescString(_ID_BodyHtml , _CL_BodyHtml, "BodyHtml", 64000000); ;}
      return _BodyHtml;
    }
  }
  protected ExtCore.ExtCore_DescString  _BodyText;
  public const int _ID_BodyText = 51139;
  public const string _CL_BodyText = "CL051139";
  [ExtCore.ColumnDescriptor] 
  public ExtCore.ExtCore_DescString  BodyText  
  { 
    get 
    {
      if (_BodyText == null) 
        {_BodyText = CreateDescString(_ID_BodyText , _CL_BodyText, "BodyText", 64000000); ;}
      return _BodyText;
    }
  }
  protected ExtCore.ExtCore_DescString  _DisplayCommand;
  public const int _ID_DisplayCommand = 51141;
  public const string _CL_DisplayCommand = "CL051141";
  [ExtCore.VirtualColumnDescriptor] 
  public ExtCore.ExtCore_DescString  DisplayCommand  
  { 
    get 
    {
      if (_DisplayCommand == null) 
        {_DisplayCommand = CreateDescString(_ID_DisplayCommand , _CL_DisplayCommand, "DisplayCommand", 255); _DisplayCommand.Derivation = "'display'"; }
      return _DisplayCommand;
    }
  }
  protected ExtCore.ExtCore_DescString  _Note;
  public const int _ID_Note = 51144;
  public const string _CL_Note = "CL051144";
  [ExtCore.ColumnDescriptor] 
  public ExtCore.ExtCore_DescString  Note  
  { 
    get 
    {
      if (_Note == null) 
        {_Note = CreateDescString(_ID_Note , _CL_Note, "Note", 255); ;}
      return _Note;
    }
  }
  protected ExtCore.ExtCore_DescString  _RestoreCommand;
  public const int _ID_RestoreCommand = 51145;
  public const string _CL_RestoreCommand = "CL051145";
  [ExtCore.VirtualColumnDescriptor] 
  public ExtCore.ExtCore_DescString  RestoreCommand  
  { 
    get 
    {
      if (_RestoreCommand == null) 
        {_RestoreCommand = CreateDescString(_ID_RestoreCommand , _CL_RestoreCommand, "RestoreCommand", 255); _RestoreCommand.Derivation = "'restore'"; }
      return _RestoreCommand;
    }
  }
  public TrlCore_SqlTable_EmailOperation sqlemailoperation;
  public TrlCore_SqlTable_EmailTemplate sqlemailtemplate;
  public TrlCore_SqlTable_Voter sqlvoter;
  public TrlCore_SqlTable_EmailTemplateCopy( TrlCore_Context context): base(context){}
  public TrlCore_SqlTable_EmailTemplateCopy( TrlCore_Context context, bool flgSelect): base(context, flgSelect){}
  public TrlCore_SqlTable_EmailTemplateCopy( TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase): base(context, sqldatabase){}
  public TrlCore_SqlTable_EmailTemplateCopy( TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect): base(context, sqldatabase, flgSelect){}

  public override void CreateDescriptors()
  {
  }
  public override void DefineConstraints()
  {
    DefineConstraint_Foreign( EmailOperationId          ,  "TB051155", "CL051156");   //EmailOperation  
    DefineConstraint_Foreign( EmailTemplateId           ,  "TB011062", "CL011064");   //Email Template  
    DefineConstraint_Foreign( CreateVoterId             ,  "TB005498", "CL005500");   //Voter  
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
  [ExtCore.JoinInner] 
  [ExtCore.JoinLinkage("EmailOperationId" ,"EmailOperationId" )] 
  [ExtCore.JoinTableReference("sqlemailoperation")] 
  [ExtCore.JoinIdentity("EmailOperCopy_EmailOperation")] 
  public TrlCore_SqlTable_EmailOperation Join_EmailOperation()
  {
    if (sqlemailoperation != null) {throw new ExtCore.ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_EmailTemplateCopy.CS", "Join_EmailOperation", 273);}
    
    sqlemailoperation = new TrlCore_SqlTable_EmailOperation(context);
    Join ( 51166  , sqlemailoperation, EmailOperationId, sqlemailoperation.EmailOperationId);
    return sqlemailoperation;
  }


  [ExtCore.AutoUpdate] 
  [ExtCore.JoinInner] 
  [ExtCore.JoinLinkage("EmailTemplateId" ,"EmailTemplateId" )] 
  [ExtCore.JoinTableReference("sqlemailtemplate")] 
  [ExtCore.JoinIdentity("EmailTemplateCopy_EmailTemplate")] 
  public TrlCore_SqlTable_EmailTemplate Join_EmailTemplate()
  {
    if (sqlemailtemplate != null) {throw new ExtCore.ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_EmailTemplateCopy.CS", "Join_EmailTemplate", 290);}
    
    sqlemailtemplate = new TrlCore_SqlTable_EmailTemplate(context);
    Join ( 51147  , sqlemailtemplate, EmailTemplateId, sqlemailtemplate.EmailTemplateId);
    return sqlemailtemplate;
  }


  [ExtCore.AutoUpdate] 
  [ExtCore.JoinInner] 
  [ExtCore.JoinLinkage("CreateVoterId" ,"ContactId" )] 
  [ExtCore.JoinTableReference("sqlvoter")] 
  [ExtCore.JoinIdentity("EmailTemplateCopy_Voter")] 
  public TrlCore_SqlTable_Voter Join_Voter()
  {
    if (sqlvoter != null) {throw new ExtCore.ExtCore_Exception("redundant join request", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_EmailTemplateCopy.CS", "Join_Voter", 307);}
    
    sqlvoter = new TrlCore_SqlTable_Voter(context);
    Join ( 51154  , sqlvoter, CreateVoterId, sqlvoter.ContactId);
    return sqlvoter;
  }

  public override void SetTableInfo()
  {
    TableName = "TB051136";
    TableId = 51136;
    ViewName = "viewEmailTemplateCopy";
    DisplayName = "Email Template Copy";
    SymbolicName = "EmailTemplateCopy";
    TriggersSupplied = true;

    SqlInitialize();
  }  
  }
  }
