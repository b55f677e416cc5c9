/*
 * Describes the table that links email messages to email attachments: four column descriptors, a
 * unique pair constraint, two foreign keys and an index, plus a delete by message and an inner
 * join to the attachment table. Each descriptor is built on its first get and cached in its
 * backing field, so the constraint, index and join methods all work with the same descriptor
 * objects. SetTableInfo assigns the table names and ids before calling SqlInitialize.
 * Join_EmailAttachment can run only once per instance, because its result is kept in
 * sqlemailattachment.
 */
namespace TrlCore
{
using ExtCore;
  
  [SqlTable]
  [AutoUpdate]
  public class TrlCore_SqlTable_EmailMessageAttachment : TrlCore_SqlTable

  {
    /// <summary>
    /// Hides the base context with the typed one; the cast throws if the base holds some other
    /// context type.
    /// </summary>
    public new TrlCore_Context context
    { get { return (TrlCore_Context)base.context; } }

    /// <summary>
    /// One static instance per class, so every instance of this table shares it through StaticData.
    /// </summary>
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

    
    protected ExtCore_DescInteger _EmailAttachmentId; 
    public const int _ID_EmailAttachmentId = 47753;
    public const string _CL_EmailAttachmentId = "CL047753";    
    /// <summary>
    /// Built on the first get and returned from the field after that; the id and column constants
    /// go into the descriptor.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescInteger EmailAttachmentId
    { get { if (_EmailAttachmentId == null) _EmailAttachmentId = CreateDescInteger(_ID_EmailAttachmentId, _CL_EmailAttachmentId, "EmailAttachmentId");
        return _EmailAttachmentId; } }
  
    
    protected ExtCore_DescInteger _EmailMessageAttachmentId; 
    public const int _ID_EmailMessageAttachmentId = 47751;
    public const string _CL_EmailMessageAttachmentId = "CL047751";    
    /// <summary>
    /// Primary key, created through the identity variant of the factory, unlike the other integer
    /// columns here.
    /// </summary>
    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger EmailMessageAttachmentId
    { get { if (_EmailMessageAttachmentId == null) _EmailMessageAttachmentId = CreateDescInteger_Identity(_ID_EmailMessageAttachmentId, _CL_EmailMessageAttachmentId, "EmailMessageAttachmentId");
        return _EmailMessageAttachmentId; } }
  
    
    protected ExtCore_DescInteger _MessageId; 
    public const int _ID_MessageId = 47754;
    public const string _CL_MessageId = "CL047754";    
    [ColumnDescriptor]
    public ExtCore_DescInteger MessageId
    { get { if (_MessageId == null) _MessageId = CreateDescInteger(_ID_MessageId, _CL_MessageId, "MessageId");
        return _MessageId; } }
  
    protected ExtCore_DescString _FileName;
    public const int _ID_FileName = 47752;
    public const string _CL_FileName = "CL047752";    
    /// <summary>
    /// Virtual column with a 4096 maximum length; its Derivation is assigned only inside the
    /// creation branch, so it is set once per instance.
    /// </summary>
    [VirtualColumnDescriptor]
    public ExtCore_DescString FileName
    { get { if (_FileName == null) { _FileName = CreateDescString(_ID_FileName, _CL_FileName, "FileName", 4096);
                                       _FileName.Derivation = "''";
                                     } 
            return _FileName; }   }  
    /// <summary>
    /// Null until Join_EmailAttachment fills it; while it is set, a second join call throws.
    /// </summary>
    public TrlCore_SqlTable_EmailAttachment sqlemailattachment;
      
    public TrlCore_SqlTable_EmailMessageAttachment(TrlCore_Context context) : 


        base(context)
    {
    }

    public TrlCore_SqlTable_EmailMessageAttachment(TrlCore_Context context, 
                                 System.Boolean flgSelect) :  


        base(context, flgSelect)
    {
    }

    public TrlCore_SqlTable_EmailMessageAttachment(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : 
               base(context, sqldatabase)
    {
    }

    public TrlCore_SqlTable_EmailMessageAttachment(TrlCore_Context context, 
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




      // Unique over the pair, so an attachment can be linked to a given message at most once,
      // while the same attachment may still appear under other messages.
      DefineConstraint_Unique(MessageId, // 11157
                                        EmailAttachmentId);




      // MessageId has the same target table and column as the MessageId columns of the recipient
      // table and EmailMessageId in the document link table.
      DefineConstraint_Foreign(EmailAttachmentId, "TB047761", "CL047762" );
      DefineConstraint_Foreign(MessageId, "TB011157", "CL011160" );
    }


    public override void DefineIndexes()
    {




      // Index on the attachment column alone, since the unique pair leads with MessageId.
      DefineIndex(EmailAttachmentId);
    }


    /// <summary>
    /// Deletes the rows for one message: the MessageId condition is set first, then SqlDelete runs
    /// on the caller's connection with it.
    /// </summary>
    public void DeleteRowsForMessage(ExtCore_SqlConn sqlconn,
                                     System.Int32 intMessageId)
    {
      AltWhere(MessageId, "=", intMessageId);
      SqlDelete(sqlconn);
    }



    /// <summary>
    /// Returns the public properties plus the public and non-public instance fields, so protected
    /// backing fields such as _MessageId are included.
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
    /// Inner join on EmailAttachmentId in both tables, passing column names through SqlColName; the
    /// new attachment table is built with this table's context.
    /// </summary>
    [AutoUpdate]
    [JoinTableReference("sqlemailattachment")]
    [JoinLinkage("EmailAttachmentId", "EmailAttachmentId")]
    [JoinInner]
    [JoinIdentity("EmailMsgAttach_EmailAttachment")]
    public TrlCore_SqlTable_EmailAttachment Join_EmailAttachment()
    {
      if(sqlemailattachment != null) 
      {
        throw new ExtCore_Exception("redundant join request"); 
      }

      sqlemailattachment = new TrlCore_SqlTable_EmailAttachment(context);

      base.Join(47760, // TrlCore_EmailAttachment
                sqlemailattachment, EmailAttachmentId.SqlColName, 
                                    sqlemailattachment.EmailAttachmentId.SqlColName);

      return sqlemailattachment;
    }
  
    
    /// <summary>
    /// Table ids and names come first and SqlInitialize last, after every table property is set.
    /// </summary>
    public override void SetTableInfo()
    {
      TableName                    = "TB047750";
      TableId                      = 47750;
      ViewName                     = "viewEmailMessageAttachment";
      DisplayName                  = "Email Message Attachment";  
      SymbolicName                 = "EmailMessageAttachment";
      TriggersSupplied             = true;
      SqlInitialize();
    }
  } 
}
