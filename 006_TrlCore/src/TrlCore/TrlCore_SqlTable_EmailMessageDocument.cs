/*
 * Defines the link table between email messages and documents: an identity key and two foreign id
 * columns with their foreign keys, plus two indexes. Each index pairs one foreign id with the key.
 * The descriptors are created lazily and cached. DefineConstraints and DefineIndexes read them
 * through the properties, which creates any that are still missing. Unlike the attachment link
 * table, it defines no unique pair and no join method.
 */
namespace TrlCore
{
using ExtCore;
  
  
  /// <summary>Maps EmailMessages to their Documents.</summary>
  [SqlTable]
  [AutoUpdate]
  public class TrlCore_SqlTable_EmailMessageDocument : TrlCore_SqlTable

  {
    /// <summary>
    /// Typed view of the base context; the cast fails if the base holds another context type.
    /// </summary>
    public new TrlCore_Context context
    { get { return (TrlCore_Context)base.context; } }

    /// <summary>
    /// Static, so one instance is shared by all instances of this class.
    /// </summary>
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

    
    protected ExtCore_DescInteger _DocumentId;  /// <summary>The related Document</summary>
    public const int _ID_DocumentId = 51245;
    public const string _CL_DocumentId = "CL051245";    
    [ColumnDescriptor]
    public ExtCore_DescInteger DocumentId
    { get { if (_DocumentId == null) _DocumentId = CreateDescInteger(_ID_DocumentId, _CL_DocumentId, "DocumentId");
        return _DocumentId; } }
  
    
    protected ExtCore_DescInteger _EmailMessageDocumentId;  /// <summary>Primary Key</summary>
    public const int _ID_EmailMessageDocumentId = 51243;
    public const string _CL_EmailMessageDocumentId = "CL051243";    
    /// <summary>
    /// Identity key, built with CreateDescInteger_Identity rather than CreateDescInteger.
    /// </summary>
    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger EmailMessageDocumentId
    { get { if (_EmailMessageDocumentId == null) _EmailMessageDocumentId = CreateDescInteger_Identity(_ID_EmailMessageDocumentId, _CL_EmailMessageDocumentId, "EmailMessageDocumentId");
        return _EmailMessageDocumentId; } }
  
    
    protected ExtCore_DescInteger _EmailMessageId;  /// <summary>The related EmailMessage</summary>
    public const int _ID_EmailMessageId = 51244;
    public const string _CL_EmailMessageId = "CL051244";    
    [ColumnDescriptor]
    public ExtCore_DescInteger EmailMessageId
    { get { if (_EmailMessageId == null) _EmailMessageId = CreateDescInteger(_ID_EmailMessageId, _CL_EmailMessageId, "EmailMessageId");
        return _EmailMessageId; } }
  

    

    public TrlCore_SqlTable_EmailMessageDocument(TrlCore_Context context) : 


        base(context)
    {
    }

    public TrlCore_SqlTable_EmailMessageDocument(TrlCore_Context context, 
                                 System.Boolean flgSelect) :  


        base(context, flgSelect)
    {
    }

    public TrlCore_SqlTable_EmailMessageDocument(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : 
               base(context, sqldatabase)
    {
    }

    public TrlCore_SqlTable_EmailMessageDocument(TrlCore_Context context, 
                                 ExtCore_SqlDatabase sqldatabase, 
                                 System.Boolean flgSelect) :  



        base(context, sqldatabase, flgSelect)
    {
    }

    public override void CreateDescriptors()
    {

    }


    public override void DefineConstraints()
    {
      // EmailMessageId points at the same table and column as MessageId in the attachment link and
      // recipient tables; DocumentId points at a different table.
      DefineConstraint_Foreign(EmailMessageId, "TB011157", "CL011160" );
      DefineConstraint_Foreign(DocumentId, "TB008605", "CL008607" );
    }


    public override void DefineIndexes()
    {
      // Each index leads with a foreign id and adds the key, one serving lookups from a message
      // and the other from a document.
      DefineIndex(EmailMessageId,
                  EmailMessageDocumentId);

      DefineIndex(DocumentId,
                  EmailMessageDocumentId);
    }

  

    /// <summary>
    /// Returns the public properties and all instance fields, public or not, so the protected
    /// descriptor fields are seen.
    /// </summary>
    [AutoUpdate]
    protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
    {
      return (this.GetType().GetProperties(),
              this.GetType().GetFields(System.Reflection.BindingFlags.Public 
                                     | System.Reflection.BindingFlags.NonPublic
                                     | System.Reflection.BindingFlags.Instance));    
    } // GetReflectionInfo


    /// <summary>
    /// No table references are registered here.
    /// </summary>
    [AutoUpdate]
    public override void RegisterTableReferences()
    {

    }
  
    
    /// <summary>
    /// Names and ids are assigned before the final SqlInitialize.
    /// </summary>
    public override void SetTableInfo()
    {
      TableName                    = "TB051236";
      TableId                      = 51236;
      ViewName                     = "viewEmailMessageDocument";
      DisplayName                  = "Email Message Document";  
      SymbolicName                 = "EmailMessageDocument";
      TriggersSupplied             = true;
      SqlInitialize();
    }
  } 
}
