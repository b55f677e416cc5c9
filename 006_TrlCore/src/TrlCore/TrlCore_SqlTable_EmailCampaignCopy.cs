  using System.Reflection;

  namespace TrlCore
  {

  [ExtCore.AutoUpdate] 
  [ExtCore.SqlTable] 
  /// <summary>
  /// The saved versions of an email campaign's message, one row per save, as the email template
  /// copies are for a template.
  /// </summary>
  public class TrlCore_SqlTable_EmailCampaignCopy: TrlCore_SqlTable
  { public TrlCore_Context context {get { return base.context;}}
  public override ExtCore.ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
  private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = 
  new ExtCore.ExtCore_SqlTableStaticData();


  protected ExtCore.ExtCore_DescBool  _FilterContent;
  public const int _ID_FilterContent = 57946;
  public const string _CL_FilterContent = "CL057946";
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
  public const int _ID_TimeCreated = 51118;
  public const string _CL_TimeCreated = "CL051118";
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
  public const int _ID_BodyHtmlLength = 57940;
  public const string _CL_BodyHtmlLength = "CL057940";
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
  public const int _ID_BodyTextLength = 57941;
  public const string _CL_BodyTextLength = "CL057941";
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
  public const int _ID_CreateVoterId = 57944;
  public const string _CL_CreateVoterId = "CL057944";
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
  public const int _ID_EmailOperationId = 57945;
  public const string _CL_EmailOperationId = "CL057945";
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
  protected ExtCore.ExtCore_DescInteger  _EmailCampaignCopyId;
  public const int _ID_EmailCampaignCopyId = 51115;
  public const string _CL_EmailCampaignCopyId = "CL051115";
  [ExtCore.ColumnDescriptor] 
  [ExtCore.IdentityKey] 
  public ExtCore.ExtCore_DescInteger  EmailCampaignCopyId  
  { 
    get 
    {
      if (_EmailCampaignCopyId == null) 
        {_EmailCampaignCopyId = CreateDescInteger_Identity(_ID_EmailCampaignCopyId , _CL_EmailCampaignCopyId, "EmailCampaignCopyId"); ;}
      return _EmailCampaignCopyId;
    }
  }
  protected ExtCore.ExtCore_DescInteger  _EmailCampaignId;
  public const int _ID_EmailCampaignId = 51116;
  public const string _CL_EmailCampaignId = "CL051116";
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
  protected ExtCore.ExtCore_DescString  _BodyHtml;
  public const int _ID_BodyHtml = 51113;
  public const string _CL_BodyHtml = "CL051113";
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
  public const int _ID_BodyText = 51114;
  public const string _CL_BodyText = "CL051114";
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
  public const int _ID_DisplayCommand = 57942;
  public const string _CL_DisplayCommand = "CL057942";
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
  public const int _ID_Note = 51117;
  public const string _CL_Note = "CL051117";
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
  public const int _ID_RestoreCommand = 57943;
  public const string _CL_RestoreCommand = "CL057943";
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
  public TrlCore_SqlTable_EmailCampaign sqlemailcampaign;
  public TrlCore_SqlTable_Voter sqlvoter;
  public TrlCore_SqlTable_EmailCampaignCopy( TrlCore_Context context): base(context){}
  public TrlCore_SqlTable_EmailCampaignCopy( TrlCore_Context context, bool flgSelect): base(context, flgSelect){}
  public TrlCore_SqlTable_EmailCampaignCopy( TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase): base(context, sqldatabase){}
  public TrlCore_SqlTable_EmailCampaignCopy( TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect): base(context, sqldatabase, flgSelect){}

  public override void CreateDescriptors()
  {
  }
  public override void DefineConstraints()
  {
    DefineConstraint_Foreign( EmailOperationId          ,  "TB051155", "CL051156");   //EmailOperation  
    DefineConstraint_Foreign( EmailCampaignId           ,  "TB042304", "CL042305");   //Email Campaign  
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
  [ExtCore.JoinIdentity("EmailCampaignCopy_EmailOperation")] 
  public TrlCore_SqlTable_EmailOperation Join_EmailOperation()
  {
    if (sqlemailoperation != null) {throw new ExtCore.ExtCore_Exception("redundant join request");}
    
    sqlemailoperation = new TrlCore_SqlTable_EmailOperation(context);
    Join ( sqlemailoperation, EmailOperationId, sqlemailoperation.EmailOperationId);
    return sqlemailoperation;
  }


  [ExtCore.AutoUpdate] 
  [ExtCore.JoinInner] 
  [ExtCore.JoinLinkage("EmailCampaignId" ,"EmailCampaignId" )] 
  [ExtCore.JoinTableReference("sqlemailcampaign")] 
  [ExtCore.JoinIdentity("EmailCampaignCopy_EmailCampaign")] 
  public TrlCore_SqlTable_EmailCampaign Join_EmailCampaign()
  {
    if (sqlemailcampaign != null) {throw new ExtCore.ExtCore_Exception("redundant join request");}
    
    sqlemailcampaign = new TrlCore_SqlTable_EmailCampaign(context);
    Join ( sqlemailcampaign, EmailCampaignId, sqlemailcampaign.EmailCampaignId);
    return sqlemailcampaign;
  }


  [ExtCore.AutoUpdate] 
  [ExtCore.JoinInner] 
  [ExtCore.JoinLinkage("CreateVoterId" ,"ContactId" )] 
  [ExtCore.JoinTableReference("sqlvoter")] 
  [ExtCore.JoinIdentity("EmailCampaignCopy_Voter")] 
  public TrlCore_SqlTable_Voter Join_Voter()
  {
    if (sqlvoter != null) {throw new ExtCore.ExtCore_Exception("redundant join request");}
    
    sqlvoter = new TrlCore_SqlTable_Voter(context);
    Join ( sqlvoter, CreateVoterId, sqlvoter.ContactId);
    return sqlvoter;
  }

  /// <summary>
  /// Deletes every saved copy of the campaign.
  /// </summary>
  public void DeleteRowsForCampaign(ExtCore.ExtCore_SqlConn sqlconn, int intCampaignId)
  {
    AltWhere(EmailCampaignId, "=", intCampaignId);
    SqlDelete(sqlconn);
  }

  public override void SetTableInfo()
  {
    TableName = "TB051112";
    TableId = 51112;
    ViewName = "viewEmailCampaignCopy";
    DisplayName = "Email Campaign Copy";
    SymbolicName = "EmailCampaignCopy";
    TriggersSupplied = true;

    SqlInitialize();
  }  
  }
  }
