  using System;
  using System.Reflection;

  namespace TrlCore
  {

  [ExtCore.AutoUpdate] 
  [ExtCore.SqlTable] 
  public class TrlCore_SqlTable_EmailTemplateAttributeAssignmnt: TrlCore_SqlTable
  { public TrlCore_Context context {get { return base.context;}}
  public override ExtCore.ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
  private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = 
  new ExtCore.ExtCore_SqlTableStaticData();


  protected ExtCore.ExtCore_DescInteger  _EmailTemplAttrAsgnId;
  public const int _ID_EmailTemplAttrAsgnId = 53613;
  public const string _CL_EmailTemplAttrAsgnId = "CL053613";
  [ExtCore.ColumnDescriptor] 
  [ExtCore.IdentityKey] 
  public ExtCore.ExtCore_DescInteger  EmailTemplAttrAsgnId  
  { 
    get 
    {
      if (_EmailTemplAttrAsgnId == null) 
        {_EmailTemplAttrAsgnId = CreateDescInteger_Identity(_ID_EmailTemplAttrAsgnId , _CL_EmailTemplAttrAsgnId, "EmailTemplAttrAsgnId"); ;}
      return _EmailTemplAttrAsgnId;
    }
  }

  protected ExtCore.ExtCore_DescInteger  _EmailTemplAttrId;
  public const int _ID_EmailTemplAttrId = 53615;
  public const string _CL_EmailTemplAttrId = "CL053615";
  [ExtCore.ColumnDescriptor] 
  public ExtCore.ExtCore_DescInteger  EmailTemplAttrId  
  { 
    get 
    {
      if (_EmailTemplAttrId == null) 
        {_EmailTemplAttrId = CreateDescInteger(_ID_EmailTemplAttrId , _CL_EmailTemplAttrId, "EmailTemplAttrId"); ;}
      return _EmailTemplAttrId;
    }
  }

  protected ExtCore.ExtCore_DescInteger  _EmailTemplId;
  public const int _ID_EmailTemplId = 53614;
  public const string _CL_EmailTemplId = "CL053614";
  [ExtCore.ColumnDescriptor] 
  public ExtCore.ExtCore_DescInteger  EmailTemplId  
  { 
    get 
    {
      if (_EmailTemplId == null) 
        {_EmailTemplId = CreateDescInteger(_ID_EmailTemplId , _CL_EmailTemplId, "EmailTemplId"); ;}
      return _EmailTemplId;
    }
  }

  public TrlCore_SqlTable_EmailTemplateAttributeAssignmnt( TrlCore_Context context): base(context){}
  public TrlCore_SqlTable_EmailTemplateAttributeAssignmnt( TrlCore_Context context, bool flgSelect): base(context, flgSelect){}
  public TrlCore_SqlTable_EmailTemplateAttributeAssignmnt( TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase): base(context, sqldatabase){}
  public TrlCore_SqlTable_EmailTemplateAttributeAssignmnt( TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect): base(context, sqldatabase, flgSelect){}

  public override void CreateDescriptors()
  {
  }
  public override void DefineConstraints()
  {
    DefineConstraint_Foreign( EmailTemplId              ,  "TB011062", "CL011064");   //Email Template  
    DefineConstraint_Foreign( EmailTemplAttrId          ,  "TB053609", "CL053610");   //EmailTemplateAttribute  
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
    TableName = "TB053612";
    TableId = 53612;
    ViewName = "viewEmailTemplateAttributeAssignment";
    DisplayName = "Email Template Attribute Assignment";
    SymbolicName = "EmailTemplateAttributeAssignment";
    EntityClassName = "EmailTemplateAttributeAssignmentEntity";
    TriggersSupplied = true;

    SqlInitialize();
  }  
  }
  }
