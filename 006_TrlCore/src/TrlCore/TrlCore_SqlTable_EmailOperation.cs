/*
 * Defines a lookup-like table of email operations with an identity key and a description, and
 * seeds it with fixed rows. Load turns identity insert on, inserts nine rows through Load_Detail
 * with explicit ids, and turns it off again in a finally block. Load_Detail reinitializes the row,
 * fills the description and id, and inserts it on the caller's connection. SetTableInfo also sets
 * a TableBuildType, which no other table here does, and UpgradeContents hands off to the
 * license-based upgrade.
 */
namespace TrlCore
{
using ExtCore;
  
  
  /// <summary>A list of the operations that can be performed on an email. These are extended with voter-specific information to create ScheduleStatus records. Sort of a lookup table, but not exactly. NOT site specific.</summary>
  [SqlTable]
  [AutoUpdate]
  public class TrlCore_SqlTable_EmailOperation : TrlCore_SqlTable

  {
    public new TrlCore_Context context
    { get { return (TrlCore_Context)base.context; } }

    /// <summary>
    /// One instance shared by all instances of this table class.
    /// </summary>
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

    
    protected ExtCore_DescInteger _EmailOperationId;  /// <summary>Primary key</summary>
    public const int _ID_EmailOperationId = 51156;
    public const string _CL_EmailOperationId = "CL051156";    
    /// <summary>
    /// Identity key, yet Load writes explicit values into it.
    /// </summary>
    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger EmailOperationId
    { get { if (_EmailOperationId == null) _EmailOperationId = CreateDescInteger_Identity(_ID_EmailOperationId, _CL_EmailOperationId, "EmailOperationId");
        return _EmailOperationId; } }
  
    
    protected ExtCore_DescString _Description;  /// <summary>An operation that can be performed on an email, as previewed to a user.</summary>
    public const int _ID_Description = 51157;
    public const string _CL_Description = "CL051157";    
    /// <summary>
    /// String column created with a 255 maximum length.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescString Description
    { get { if (_Description == null) _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 255);
        return _Description; } }
  

    

    public TrlCore_SqlTable_EmailOperation(TrlCore_Context context) : 


        base(context)
    {
    }

    public TrlCore_SqlTable_EmailOperation(TrlCore_Context context, 
                                 System.Boolean flgSelect) :  


        base(context, flgSelect)
    {
    }

    public TrlCore_SqlTable_EmailOperation(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : 
               base(context, sqldatabase)
    {
    }

    public TrlCore_SqlTable_EmailOperation(TrlCore_Context context, 
                                 ExtCore_SqlDatabase sqldatabase, 
                                 System.Boolean flgSelect) :  



        base(context, sqldatabase, flgSelect)
    {
    }

    public override void CreateDescriptors()
    {

    }


    /// <summary>
    /// No constraints are defined for this table.
    /// </summary>
    public override void DefineConstraints()
    {

    }

  

    [AutoUpdate]
    protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
    {
      return (this.GetType().GetProperties(),
              this.GetType().GetFields(System.Reflection.BindingFlags.Public 
                                     | System.Reflection.BindingFlags.NonPublic
                                     | System.Reflection.BindingFlags.Instance));    
    } // GetReflectionInfo


    /// <summary>
    /// The ids are given rather than generated, so identity insert has to be on before the inserts;
    /// the finally block switches it off even when an insert throws.
    /// </summary>
    public override void Load(ExtCore_SqlConn sqlconn)
    {
      SetIdentityInsert(sqlconn, true);
      try
      {
        // Rows go in the listed order, not id order: 51191 comes first, then ids from 51158 upward
        // with gaps, each paired with its description.
        Load_Detail(sqlconn, "create",                              51191);
        Load_Detail(sqlconn, "save",                                51158);
        Load_Detail(sqlconn, "save after adjusting settings",       51164);
        Load_Detail(sqlconn, "save prior to filtering content",     51178);
        Load_Detail(sqlconn, "save prior to restore",               51159);
        Load_Detail(sqlconn, "save prior to insert template",       51160);
        Load_Detail(sqlconn, "save prior to test",                  51161);
        Load_Detail(sqlconn, "save prior to schedule",              51163);
        Load_Detail(sqlconn, "save prior to send",                  51162);
      }
      finally
      {
        SetIdentityInsert(sqlconn, false);
      }
    }
    
    /// <summary>
    /// Inserts one row: SqlInitialize runs before the two values are set, then SqlInsert writes
    /// them on the given connection. Load wraps its calls in identity insert because the id is set
    /// explicitly here.
    /// </summary>
    public void Load_Detail(ExtCore_SqlConn sqlconn,
                            System.String strDescription,
                            System.Int32 intEmailOperationId)
    {
      SqlInitialize();
      Description.Text                = strDescription;
      EmailOperationId.Data           = intEmailOperationId;
      SqlInsert(sqlconn);
    }


    /// <summary>
    /// No table references are registered.
    /// </summary>
    [AutoUpdate]
    public override void RegisterTableReferences()
    {

    }
    
    /// <summary>
    /// TableBuildType is set only for this table among those here; SqlInitialize runs after all the
    /// properties are set.
    /// </summary>
    public override void SetTableInfo()
    {
      TableName                    = "TB051155";
      TableId                      = 51155;
      TableBuildType               = 45808;
      ViewName                     = "viewEmailOperation";
      DisplayName                  = "Email Operation";  
      SymbolicName                 = "EmailOperation";
      TriggersSupplied             = true;
      SqlInitialize();
    }

    /// <summary>
    /// Upgrading the contents delegates entirely to UpgradeContents_FromLicense.
    /// </summary>
    public override void UpgradeContents()
    {
      UpgradeContents_FromLicense();

    }    
  } 
}
