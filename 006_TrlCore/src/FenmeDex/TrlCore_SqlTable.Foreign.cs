using System;
using System.Reflection;
using ExtCore;
namespace TrlCore
{
  /// <summary>
  /// Implements a link to an external database table that is always
  /// positioned at the first record and which cannot be modified. This
  /// table is able to process queries against external data in exactly the
  /// same way as the other tables. The external table's columns however
  /// have a limited set of data types: Boolean, Date/Time, Money, String,
  /// and Integer.
  /// </summary>
  [AutoUpdate]
  [SqlTable]
  public partial class TrlCore_SqlTable_Foreign
    : TrlCore_SqlTable
  {
    #region Constants
    /// <summary>
    /// Follows the same naming pattern: the column name is "CL" plus the six-digit padded ID, so
    /// 49004 gives "CL049004".
    /// </summary>
    public new const int _ID_AttrID_ImportedAttributes = 49004;
    public new const int _ID_AttrID_ImportedAttributesRoot = 49007;
    public new const int _ID_AttrID_ImportedContributions = 49005;
    public new const int _ID_AttrID_ImportedVoter = 49003;
    public new const int _ID_AttrID_ImportFolder = 49002;
    public new const int _ID_DatabaseName = 43431;
    public new const int _ID_Disabled = 43435;
    public new const int _ID_EncryptionSalt = 43436;
    public new const int _ID_ForeignId = 43429;
    public new const int _ID_Location = 43432;
    public new const int _ID_Name = 43430;
    public new const int _ID_Password = 43434;
    public new const int _ID_ShortName = 43437;
    public new const int _ID_StateWideSOSList = 49019;
    public new const int _ID_User = 43433;
    public new const string _CL_AttrID_ImportedAttributes = "CL049004";
    public new const string _CL_AttrID_ImportedAttributesRoot = "CL049007";
    public new const string _CL_AttrID_ImportedContributions = "CL049005";
    public new const string _CL_AttrID_ImportedVoter = "CL049003";
    public new const string _CL_AttrID_ImportFolder = "CL049002";
    public new const string _CL_DatabaseName = "CL043431";
    public new const string _CL_Disabled = "CL043435";
    public new const string _CL_EncryptionSalt = "CL043436";
    public new const string _CL_ForeignId = "CL043429";
    public new const string _CL_Location = "CL043432";
    public new const string _CL_Name = "CL043430";
    public new const string _CL_Password = "CL043434";
    public new const string _CL_ShortName = "CL043437";
    public new const string _CL_StateWideSOSList = "CL049019";
    public new const string _CL_User = "CL043433";
    #endregion
    #region Context
    /// <summary>
    /// Hides the inherited context so it is typed as TrlCore_Context.
    /// </summary>
    public new TrlCore_Context context { get { return base.context; } }
    #endregion
    #region Descriptors
    protected ExtCore_DescBool _Disabled;
    protected ExtCore_DescBool _StateWideSOSList;
    protected ExtCore_DescInteger _AttrID_ImportedAttributes;
    protected ExtCore_DescInteger _AttrID_ImportedAttributesRoot;
    protected ExtCore_DescInteger _AttrID_ImportedContributions;
    protected ExtCore_DescInteger _AttrID_ImportedVoter;
    protected ExtCore_DescInteger _AttrID_ImportFolder;
    protected ExtCore_DescInteger _EncryptionSalt;
    protected ExtCore_DescInteger _ForeignId;
    protected ExtCore_DescString _DatabaseName;
    protected ExtCore_DescString _Location;
    protected ExtCore_DescString _Name;
    protected ExtCore_DescString _Password;
    protected ExtCore_DescString _ShortName;
    protected ExtCore_DescString _User;
    #endregion
    #region Construction
    public override void CreateDescriptors()
    {
    }
    #endregion
    #region Static / singleton
    /// <summary>
    /// One static-data object is shared by every Foreign table instance.
    /// </summary>
    static readonly new ExtCore_SqlTableStaticData _StaticData
      = new ExtCore_SqlTableStaticData();
    public override ExtCore_SqlTableStaticData StaticData
    {
      get { return _StaticData; }
    }
    #endregion
    #region Construction
    /// <summary>
    /// Create a table descriptor
    /// </summary>
    /// <param name="context"></param>
    public TrlCore_SqlTable_Foreign(TrlCore_Context context)
      : base(context)
    { }

    /// <summary>
    /// Create table descriptor, optionally incorporating select clause
    /// </summary>
    /// <param name="context"></param>
    /// <param name="flgSelect"></param>
    public TrlCore_SqlTable_Foreign(TrlCore_Context context, bool flgSelect)
      : base(context, flgSelect)
    { }

    /// <summary>
    /// Create descriptor and register with database
    /// </summary>
    public TrlCore_SqlTable_Foreign(TrlCore_Context context,
      ExtCore_SqlDatabase sqldatabase)
      : base(context, sqldatabase)
    { }

    /// <summary>
    /// Create descriptor and register with database, incorporating select
    /// clause
    /// </summary>
    public TrlCore_SqlTable_Foreign(TrlCore_Context context,
      ExtCore_SqlDatabase sqldatabase, bool flgSelect)
      : base(context, sqldatabase, flgSelect)
    { }
    #endregion
    #region Construction methods

    /// <summary>
    /// Create the column descriptors one-by-one
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescBool Disabled
    {
      get
      {
        if (_Disabled == null)
        {
          _Disabled
            = CreateDescBool(_ID_Disabled, _CL_Disabled, "Disabled");
          // The entity name is set separately from the column name and here reads "Disable", not
          // "Disabled".
          _Disabled.EntityName = "Disable";
        }
        return _Disabled;
      }
    }

    /// <summary>
    /// Create the column descriptors one-by-one
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescBool StateWideSOSList
    {
      get
      {
        if (_StateWideSOSList == null)
        {
          _StateWideSOSList
            = CreateDescBool(_ID_StateWideSOSList, _CL_StateWideSOSList, "StateWideSOSList");
        }
        return _StateWideSOSList;
      }
    }

    /// <summary>
    /// Create the column descriptors one-by-one
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescInteger AttrID_ImportedAttributes
    {
      get
      {
        if (_AttrID_ImportedAttributes == null)
        {
          _AttrID_ImportedAttributes
            = CreateDescInteger(_ID_AttrID_ImportedAttributes, _CL_AttrID_ImportedAttributes, "AttrID_ImportedAttributes");
          // Nullable, so a shared database may have no link here. When set, the value must satisfy
          // the foreign constraint defined in DefineConstraints.
          _AttrID_ImportedAttributes.NullAllowed = true;
          _AttrID_ImportedAttributes.EntityName = "ImportedAttributes";
        }
        return _AttrID_ImportedAttributes;
      }
    }

    /// <summary>
    /// Create the column descriptors one-by-one
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescInteger AttrID_ImportedAttributesRoot
    {
      get
      {
        if (_AttrID_ImportedAttributesRoot == null)
        {
          _AttrID_ImportedAttributesRoot
            = CreateDescInteger(_ID_AttrID_ImportedAttributesRoot, _CL_AttrID_ImportedAttributesRoot, "AttrID_ImportedAttributesRoot");
          _AttrID_ImportedAttributesRoot.NullAllowed = true;
          _AttrID_ImportedAttributesRoot.EntityName = "ImportedAttributesRoot";
        }
        return _AttrID_ImportedAttributesRoot;
      }
    }

    /// <summary>
    /// Create the column descriptors one-by-one
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescInteger AttrID_ImportedContributions
    {
      get
      {
        if (_AttrID_ImportedContributions == null)
        {
          _AttrID_ImportedContributions
            = CreateDescInteger(_ID_AttrID_ImportedContributions, _CL_AttrID_ImportedContributions, "AttrID_ImportedContributions");
          _AttrID_ImportedContributions.NullAllowed = true;
          _AttrID_ImportedContributions.EntityName = "ImportedContributions";
        }
        return _AttrID_ImportedContributions;
      }
    }

    /// <summary>
    /// Create the column descriptors one-by-one
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescInteger AttrID_ImportedVoter
    {
      get
      {
        if (_AttrID_ImportedVoter == null)
        {
          _AttrID_ImportedVoter
            = CreateDescInteger(_ID_AttrID_ImportedVoter, _CL_AttrID_ImportedVoter, "AttrID_ImportedVoter");
          _AttrID_ImportedVoter.NullAllowed = true;
          // The entity name is "ImportedContact" although the column is AttrID_ImportedVoter.
          _AttrID_ImportedVoter.EntityName = "ImportedContact";
        }
        return _AttrID_ImportedVoter;
      }
    }

    /// <summary>
    /// Create the column descriptors one-by-one
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescInteger AttrID_ImportFolder
    {
      get
      {
        if (_AttrID_ImportFolder == null)
        {
          _AttrID_ImportFolder
            = CreateDescInteger(_ID_AttrID_ImportFolder, _CL_AttrID_ImportFolder, "AttrID_ImportFolder");
          _AttrID_ImportFolder.NullAllowed = true;
          _AttrID_ImportFolder.EntityName = "ImportFolder";
        }
        return _AttrID_ImportFolder;
      }
    }

    /// <summary>
    /// Create an integer field descriptor for the salt that is required to
    /// encrypt passwords at this location
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescInteger EncryptionSalt
    {
      get
      {
        if (_EncryptionSalt == null)
        {
          _EncryptionSalt = CreateDescInteger(
            _ID_EncryptionSalt, _CL_EncryptionSalt, "EncryptionSalt");
          // The base field descintegerSalt is filled only here, on the first read of
          // EncryptionSalt. This property must therefore be read before anything relies on that
          // field.
          descintegerSalt = _EncryptionSalt;
          _EncryptionSalt.Hidden = true;
        }
        return _EncryptionSalt;
      }
    }

    /// <summary>
    /// Create the column descriptors one-by-one
    /// </summary>
    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger ForeignId
    {
      get
      {
        if (_ForeignId == null)
        {
          _ForeignId
            = CreateDescInteger_Identity(_ID_ForeignId, _CL_ForeignId, "ForeignId");
          // Registered as a link, as Name is below.
          _ForeignId.RegisterLink();
        }
        return _ForeignId;
      }
    }

    /// <summary>
    /// Create the column descriptors one-by-one
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescString DatabaseName
    {
      get
      {
        if (_DatabaseName == null)
        {
          _DatabaseName
            = CreateDescString(_ID_DatabaseName, _CL_DatabaseName, "DatabaseName", 255);
        }
        return _DatabaseName;
      }
    }

    /// <summary>
    /// Create the column descriptors one-by-one
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescString Location
    {
      get
      {
        if (_Location == null)
        {
          _Location
            = CreateDescString(_ID_Location, _CL_Location, "Location", 255);
        }
        return _Location;
      }
    }

    /// <summary>
    /// Create the column descriptors one-by-one
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescString Name
    {
      get
      {
        if (_Name == null)
        {
          _Name
            = CreateDescString(_ID_Name, _CL_Name, "Name", 255);
          _Name.RegisterLink();
        }
        return _Name;
      }
    }

    /// <summary>
    /// Create descriptor for an encrypted string
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescString Password
    {
      get
      {
        if (_Password == null)
        {
          _Password
            = CreateDescString(_ID_Password, _CL_Password, "Password", 255);
          // PrepareForEncryption runs only when the descriptor is first created, and it applies to
          // every later access through this property.
          _Password.PrepareForEncryption();
        }
        return _Password;
      }
    }

    /// <summary>
    /// Create the column descriptors one-by-one
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescString ShortName
    {
      get
      {
        if (_ShortName == null)
        {
          _ShortName
            = CreateDescString(_ID_ShortName, _CL_ShortName, "ShortName", 255);
        }
        return _ShortName;
      }
    }

    /// <summary>
    /// Create the column descriptors one-by-one
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescString User
    {
      get
      {
        if (_User == null)
        {
          _User
            = CreateDescString(_ID_User, _CL_User, "User", 255);
        }
        return _User;
      }
    }

    /// <summary>
    /// Define any SQL triggers required to maintain table consistency
    /// </summary>
    public override void CreateTableExtension()
    {
      if (_TableExtension == null)
      {
        // Guarded so an extension is requested only while none is attached to this instance.
        context.global.TableExtensions.GetInstance_Foreign(this);
      }
    }

    /// <summary>
    /// Define any SQL constraints required to maintain table consistency
    /// </summary>
    public override void DefineConstraints()
    {
      // All five attribute columns point at the same target column, CL043300 in TB043303. Because
      // each column is nullable, a null value leaves that link unset and is not checked by the
      // foreign key.
      DefineConstraint_Foreign(AttrID_ImportFolder,
        "TB043303", "CL043300");
      DefineConstraint_Foreign(AttrID_ImportedVoter,
        "TB043303", "CL043300");
      DefineConstraint_Foreign(AttrID_ImportedAttributes,
        "TB043303", "CL043300");
      DefineConstraint_Foreign(AttrID_ImportedContributions,
        "TB043303", "CL043300");
      DefineConstraint_Foreign(AttrID_ImportedAttributesRoot,
        "TB043303", "CL043300");
    }
    #endregion
    #region Table Definition

    /// <summary>
    /// Initialize the table name and SQL definition
    /// </summary>
    public override void SetTableInfo()
    {
      // "TB" plus TableId padded to six digits, so 43428 gives "TB043428".
      TableName = "TB043428";
      TableId = 43428;
      ViewName = "viewForeign";
      DisplayName = "Shared Database";
      SymbolicName = "Foreign";
      TriggersSupplied = true;
      SkipExport = true;
      SqlInitialize();
    }

    /// <summary>
    /// Establish the default sort order for this table
    /// </summary>
    public override void SetDefaultOrder()
    {
      // Name has no unique constraint here, so ForeignId breaks ties between equal names.
      SetOrder(Name, ForeignId);
    }
    #endregion
    #region Specialized methods

    /// <summary>
    /// If this table's primary keys are published through external links as
    /// foreign keys, ensure that those links are maintained when this table
    /// is modified
    /// </summary>
    [AutoUpdate]
    public override void RegisterTableReferences()
    { }

    public override string GetDescription()
    {
      // Unlike FirstName, the bracketed number here is ForeignId.Data. A shared database named
      // "Main" with ID 3 shows as "Main [3]".
      return Name.Text
        + " [" + ForeignId.Data.ToString() + "]";
    }

    /// <summary>
    /// This member is required in order to support AutoUpdate -- member
    /// variables are also included in the output
    /// </summary>
    /// <returns></returns>
    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[])
      GetReflectionInfo()
    {
      // Only instance fields, public and non-public, are returned. The const IDs and the static
      // _StaticData stay out.
      return (
        GetType().GetProperties(),
        GetType().GetFields(BindingFlags.Instance
          | BindingFlags.NonPublic | BindingFlags.Public));
    }
    #endregion
  }
}
