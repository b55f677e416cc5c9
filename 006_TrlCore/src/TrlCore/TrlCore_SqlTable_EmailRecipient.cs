/*
 * Defines the recipients of an email message. Each row holds an address, a message id, an optional
 * voter id and three flags for To, Cc and Bcc. The counting and address-string methods walk the
 * rows already in dtable, calling GetData(i) for each index before reading the flag and address
 * descriptors. Rows must therefore be loaded first, and after each call the last GetData was for
 * the final row. Join_Voter links VoterId to the voter table's ContactId once per instance.
 * Descriptors are created on first get and cached.
 */
namespace TrlCore
{
using ExtCore;
  
  
  /// <summary>Email recipient. Based on Contact data, but fixed at the time of creation.</summary>
  [SqlTable]
  [AutoUpdate]
  public class TrlCore_SqlTable_EmailRecipient : TrlCore_SqlTable

  {
    /// <summary>
    /// Typed context; the cast throws if the base context is of another type.
    /// </summary>
    public new TrlCore_Context context
    { get { return (TrlCore_Context)base.context; } }

    /// <summary>
    /// Static, so shared by every instance of this table.
    /// </summary>
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

    
    protected ExtCore_DescBool _SendBcc;  /// <summary>Whether to Send visibly, but Bcc so it's not shared with the recipient.</summary>
    public const int _ID_SendBcc = 49851;
    public const string _CL_SendBcc = "CL049851";    
    /// <summary>
    /// The three Send flags are independent booleans, so a row may have none, one or several of
    /// them set.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescBool SendBcc
    { get { if (_SendBcc == null) _SendBcc = CreateDescBool(_ID_SendBcc, _CL_SendBcc, "SendBcc");
        return _SendBcc; } }
  
    
    protected ExtCore_DescBool _SendCc;  /// <summary>Whether to Send visibly, in Cc.</summary>
    public const int _ID_SendCc = 49850;
    public const string _CL_SendCc = "CL049850";    
    [ColumnDescriptor]
    public ExtCore_DescBool SendCc
    { get { if (_SendCc == null) _SendCc = CreateDescBool(_ID_SendCc, _CL_SendCc, "SendCc");
        return _SendCc; } }
  
    
    protected ExtCore_DescBool _SendTo;  /// <summary>Whether to Send visibly, directly to the selected recipient.</summary>
    public const int _ID_SendTo = 49849;
    public const string _CL_SendTo = "CL049849";    
    [ColumnDescriptor]
    public ExtCore_DescBool SendTo
    { get { if (_SendTo == null) _SendTo = CreateDescBool(_ID_SendTo, _CL_SendTo, "SendTo");
        return _SendTo; } }
  
    
    protected ExtCore_DescInteger _EmailRecipientId;  /// <summary>Primary Key</summary>
    public const int _ID_EmailRecipientId = 49843;
    public const string _CL_EmailRecipientId = "CL049843";    
    /// <summary>
    /// Identity primary key, made with the identity factory.
    /// </summary>
    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger EmailRecipientId
    { get { if (_EmailRecipientId == null) _EmailRecipientId = CreateDescInteger_Identity(_ID_EmailRecipientId, _CL_EmailRecipientId, "EmailRecipientId");
        return _EmailRecipientId; } }
  
    
    protected ExtCore_DescInteger _MessageId;  /// <summary>References TrlCore.EmailMessage</summary>
    public const int _ID_MessageId = 49846;
    public const string _CL_MessageId = "CL049846";    
    [ColumnDescriptor]
    public ExtCore_DescInteger MessageId
    { get { if (_MessageId == null) _MessageId = CreateDescInteger(_ID_MessageId, _CL_MessageId, "MessageId");
        return _MessageId; } }
  
    
    protected ExtCore_DescInteger _VoterId;  /// <summary>References TrlCore_Voter, not always filled in.</summary>
    public const int _ID_VoterId = 49844;
    public const string _CL_VoterId = "CL049844";    
    [ColumnDescriptor]
    public ExtCore_DescInteger VoterId
    { get { if (_VoterId == null) _VoterId = CreateDescInteger(_ID_VoterId, _CL_VoterId, "VoterId");
        return _VoterId; } }
  
    
    protected ExtCore_DescString _EmailAddress;  /// <summary>The email address of this recipient, formatted as an email header should be formatted.</summary>
    public const int _ID_EmailAddress = 49845;
    public const string _CL_EmailAddress = "CL049845";    
    /// <summary>
    /// At most 255 characters; the string methods join these texts as stored.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescString EmailAddress
    { get { if (_EmailAddress == null) _EmailAddress = CreateDescString(_ID_EmailAddress, _CL_EmailAddress, "EmailAddress", 255);
        return _EmailAddress; } }
  

    /// <summary>
    /// Null until Join_Voter sets it; a second join throws.
    /// </summary>
    public TrlCore_SqlTable_Voter sqlvoter;
    

    public TrlCore_SqlTable_EmailRecipient(TrlCore_Context context) : 


        base(context)
    {
    }

    public TrlCore_SqlTable_EmailRecipient(TrlCore_Context context, 
                                 System.Boolean flgSelect) :  


        base(context, flgSelect)
    {
    }

    public TrlCore_SqlTable_EmailRecipient(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : 
               base(context, sqldatabase)
    {
    }

    public TrlCore_SqlTable_EmailRecipient(TrlCore_Context context, 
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




      // MessageId references the same table and column as MessageId in the attachment link table;
      // VoterId references a different table.
      DefineConstraint_Foreign(MessageId, "TB011157", "CL011160" );
      DefineConstraint_Foreign(VoterId, "TB005498", "CL005500" );
    }
    

    /// <summary>
    /// Counts the rows with SendTo set. Example: rows flagged To, Cc, none and none give 1; an
    /// empty dtable gives 0.
    /// </summary>
    public System.Int32 GetCount_To()
    {
      System.Int32 intSend = 0;
      for (System.Int32 i = 0; i < dtable.Rows.Count; i++)
      {
        GetData(i);
        if (SendTo.Data)  intSend++;
      }

      return intSend;
    }

    /// <summary>
    /// Counts the rows with none of the three flags set. For rows To, To plus Cc, Cc, none and none
    /// the result is 2, since any row with a flag is skipped.
    /// </summary>
    public System.Int32 GetCount_Unchecked()
    {
      System.Int32 intSend = 0;
      for (System.Int32 i = 0; i < dtable.Rows.Count; i++)
      {
        GetData(i);
        if ((!SendTo.Data) && (!SendCc.Data) && (!SendBcc.Data)) intSend++;
      }

      return intSend;
    }
    
    /// <summary>
    /// Joins the Bcc addresses with ';' and no spaces, in row order. Example: rows a (Bcc), b (To)
    /// and c (Bcc) give "a;c"; with no Bcc rows the result is an empty string.
    /// </summary>
    public System.String GetRecipientString_Bcc()
    {
      System.String strAddress = "";
      for (System.Int32 i = 0; i < dtable.Rows.Count; i++)
      {
        GetData(i);
        if (SendBcc.Data)
        {
          // The separator goes in only once something has been collected, so none comes before the
          // first address.
          if (strAddress != "") strAddress += ";";
          strAddress += EmailAddress.Text;
        }
      }

      return strAddress;
    }
    
    
    /// <summary>
    /// Same walk as the Bcc version, filtered on SendCc; a row flagged for both Cc and Bcc appears
    /// in both strings.
    /// </summary>
    public System.String GetRecipientString_Cc()
    {
      System.String strAddress = "";
      for (System.Int32 i = 0; i < dtable.Rows.Count; i++)
      {
        GetData(i);
        if (SendCc.Data)
        {
          if (strAddress != "") strAddress += ";";
          strAddress += EmailAddress.Text;
        }
      }

      return strAddress;
    }

    /// <summary>
    /// Filtered on SendTo, so the rows counted by GetCount_To are the ones listed here, in row
    /// order.
    /// </summary>
    public System.String GetRecipientString_To()
    {
      System.String strAddress = "";
      for (System.Int32 i = 0; i < dtable.Rows.Count; i++)
      {
        GetData(i);
        if (SendTo.Data)
        {
          if (strAddress != "") strAddress += ";";
          strAddress += EmailAddress.Text;
        }
      }

      return strAddress;
    }

    /// <summary>
    /// Returns the public properties and every instance field, public or non-public, so the
    /// protected descriptor fields are reachable.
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
    /// Joins VoterId to the voter table's ContactId, passing descriptors rather than column names;
    /// the joined table is built with this context and kept in sqlvoter.
    /// </summary>
    public TrlCore_SqlTable_Voter Join_Voter()
    {
      if(sqlvoter!= null) 
      {
        throw new ExtCore_Exception("redundant join request"); 
      }

      sqlvoter = new TrlCore_SqlTable_Voter(context);

      base.Join(49848, // TrlCore_Voter
                sqlvoter, VoterId, sqlvoter.ContactId);

      return sqlvoter;
    }


    [AutoUpdate]
    public override void RegisterTableReferences()
    {

    }
  
    
    /// <summary>
    /// All the table properties are set before SqlInitialize.
    /// </summary>
    public override void SetTableInfo()
    {
      TableName                    = "TB049847";
      TableId                      = 49847;
      ViewName                     = "viewEmailRecipient";
      DisplayName                  = "Email Recipient";  
      SymbolicName                 = "EmailRecipient";
      TriggersSupplied             = true;
      SqlInitialize();
    }
  } // TrlCore_SqlTable_EmailRecipient
}
