/*
 * Defines a per-voter selection table for email, holding names, a role, an address and two flags,
 * Send and Copy. The flags' factory calls pass true as an extra argument. GetAddressLists walks
 * the rows in dtable and positions the descriptors on each with GetData(i). From the two flags it
 * builds ';' separated strings and lists for To and Cc. GetNameForLogNote formats the current
 * row's names and address. Descriptors are created on first get and cached.
 */
namespace TrlCore
{
using ExtCore;
  
  
  /// <summary>A Voter that has been selected for email. These need to be gleaned from the EmailScheduleConfig.</summary>
  [SqlTable]
  [AutoUpdate]
  public class TrlCore_SqlTable_EmailSelection : TrlCore_SqlTable

  {
    /// <summary>
    /// Typed context; the cast throws if the base holds another context type.
    /// </summary>
    public new TrlCore_Context context
    { get { return (TrlCore_Context)base.context; } }

    /// <summary>
    /// Static, so one instance is shared by all instances of this class.
    /// </summary>
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

    
    protected ExtCore_DescBool _Copy;  /// <summary>Send with the full address for the recipient.</summary>
    public const int _ID_Copy = 47749;
    public const string _CL_Copy = "CL047749";    
    /// <summary>
    /// Created with an extra true argument, like Send; Copy selects the Cc side in GetAddressLists.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescBool Copy
    { get { if (_Copy == null) _Copy = CreateDescBool(_ID_Copy, _CL_Copy, "Copy", true);
            return _Copy; } }
  
    
    protected ExtCore_DescBool _Send;  /// <summary>Whether the notification will be sent to this voter, or copied to them, or not at all.</summary>
    public const int _ID_Send = 47748;
    public const string _CL_Send = "CL047748";    
    /// <summary>
    /// Send selects the To side in GetAddressLists; the two flags are read independently of each
    /// other.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescBool Send
    { get { if (_Send == null) _Send = CreateDescBool(_ID_Send, _CL_Send, "Send", true);
            return _Send; } }
  
    
    protected ExtCore_DescInteger _EmailSelectionId;  /// <summary>TrlCore_Voter.ContactId</summary>
    public const int _ID_EmailSelectionId = 47742;
    public const string _CL_EmailSelectionId = "CL047742";    
    /// <summary>
    /// Identity key, made by the identity factory rather than the plain integer one.
    /// </summary>
    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger EmailSelectionId
    { get { if (_EmailSelectionId == null) _EmailSelectionId = CreateDescInteger_Identity(_ID_EmailSelectionId, _CL_EmailSelectionId, "EmailSelectionId");
        return _EmailSelectionId; } }
  
    
    protected ExtCore_DescString _EmailAddress;  /// <summary>The email address of the voter.</summary>
    public const int _ID_EmailAddress = 47747;
    public const string _CL_EmailAddress = "CL047747";    
    /// <summary>
    /// At most 255 characters; used as-is in both address outputs and in the log note.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescString EmailAddress
    { get { if (_EmailAddress == null) _EmailAddress = CreateDescString(_ID_EmailAddress, _CL_EmailAddress, "EmailAddress", 255);
        return _EmailAddress; } }
  
    
    protected ExtCore_DescString _FirstName;  /// <summary>The voter's first name.</summary>
    public const int _ID_FirstName = 47744;
    public const string _CL_FirstName = "CL047744";    
    [ColumnDescriptor]
    public ExtCore_DescString FirstName
    { get { if (_FirstName == null) _FirstName = CreateDescString(_ID_FirstName, _CL_FirstName, "FirstName", 255);
        return _FirstName; } }
    
    
    protected ExtCore_DescString _LastName;  /// <summary>The voter's last name.</summary>
    public const int _ID_LastName = 47743;
    public const string _CL_LastName = "CL047743";    
    [ColumnDescriptor]
    public ExtCore_DescString LastName
    { get { if (_LastName == null) _LastName = CreateDescString(_ID_LastName, _CL_LastName, "LastName", 255);
        return _LastName; } }
  
    
    protected ExtCore_DescString _MiddleName;  /// <summary>The voter's middle name.</summary>
    public const int _ID_MiddleName = 47745;
    public const string _CL_MiddleName = "CL047745";    
    [ColumnDescriptor]
    public ExtCore_DescString MiddleName
    { get { if (_MiddleName == null) _MiddleName = CreateDescString(_ID_MiddleName, _CL_MiddleName, "MiddleName", 255);
        return _MiddleName; } }
  
    
    protected ExtCore_DescString _Role;  /// <summary>A host-defined category for a type of voter, like "VERIFIER" or "CANVASSER" or "OBSERVER"</summary>
    public const int _ID_Role = 47746;
    public const string _CL_Role = "CL047746";    
    [ColumnDescriptor]
    public ExtCore_DescString Role
    { get { if (_Role == null) _Role = CreateDescString(_ID_Role, _CL_Role, "Role", 255);
        return _Role; } }
  

    

    public TrlCore_SqlTable_EmailSelection(TrlCore_Context context) : 


        base(context)
    {
    }

    public TrlCore_SqlTable_EmailSelection(TrlCore_Context context, 
                                 System.Boolean flgSelect) :  


        base(context, flgSelect)
    {
    }

    public TrlCore_SqlTable_EmailSelection(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : 
               base(context, sqldatabase)
    {
    }

    public TrlCore_SqlTable_EmailSelection(TrlCore_Context context, 
                                 ExtCore_SqlDatabase sqldatabase, 
                                 System.Boolean flgSelect) :  



        base(context, sqldatabase, flgSelect)
    {
    }

    public override void CreateDescriptors()
    {

    }

    /// <summary>
    /// Builds two outputs per side: rows with Send go to strAddressTo and arraylistTo, and rows
    /// with Copy go to strAddressCc and arraylistCC, so a row with both flags lands on both sides.
    /// Example: rows a (Send), b (Copy) and c (Send, Copy) give To "a;c" and Cc "b;c", with lists
    /// [a, c] and [b, c].
    /// </summary>
    public void GetAddressLists(out System.String strAddressTo, 
                                out ExtCore_ArrayList arraylistTo, 
                                out System.String strAddressCc,
                                out ExtCore_ArrayList arraylistCC)
    {
      // Every out value is set before the loop, so an empty dtable returns empty strings and empty
      // lists.
      strAddressTo = "";
      strAddressCc = "";
      arraylistTo = new ExtCore_ArrayList(context);
      arraylistCC = new ExtCore_ArrayList(context);

      for (System.Int32 i = 0; i < dtable.Rows.Count; i++)
      {
        GetData(i);
        if (Send.Data)
        {
          // A separator is added only after something has been collected, so the code adds no
          // leading ';'.
          if (strAddressTo.Length != 0) strAddressTo += ";";
          strAddressTo += EmailAddress.Text;
          // The list gets each address as its own entry, alongside the joined string.
          arraylistTo.Add(EmailAddress.Text);
        }
        
        if (Copy.Data)
        {
          if (strAddressCc.Length != 0) strAddressCc += ";";
          strAddressCc += EmailAddress.Text;
          arraylistCC.Add(EmailAddress.Text);
        }
      }
    }

    
    /// <summary>
    /// Uses the descriptors' current values, so a row must be positioned first; MiddleName is not
    /// used. Example: "First", "Last" and "addr" give "First Last &lt;addr&gt;". Trim removes only
    /// outer spaces, so with an empty last name the result is "First  &lt;addr&gt;", with two inner
    /// spaces.
    /// </summary>
    public System.String GetNameForLogNote()
    {
      return (FirstName.Text + " " + LastName.Text + " <" + EmailAddress.Text + ">").Trim();
    }

    /// <summary>
    /// Returns the public properties and all instance fields, so the protected descriptor fields
    /// are included.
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
    /// No table references are registered.
    /// </summary>
    [AutoUpdate]
    public override void RegisterTableReferences()
    {

    }
  
    
    /// <summary>
    /// DisplayName matches SymbolicName here; SqlInitialize comes after all the properties are set.
    /// </summary>
    public override void SetTableInfo()
    {
      TableName                    = "TB047741";
      TableId                      = 47741;
      ViewName                     = "viewEmailSelection";
      DisplayName                  = "EmailSelection";  
      SymbolicName                 = "EmailSelection";
      TriggersSupplied             = true;
      SqlInitialize();
    }
  } 
}
