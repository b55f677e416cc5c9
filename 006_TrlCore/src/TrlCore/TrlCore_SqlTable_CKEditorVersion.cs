/*
 * Maps a table of version records, each holding an identity key, a version, a build, a very long
 * note and a folder name. All column descriptors are created lazily on first read. Only the key
 * and Version descriptors call RegisterLink, once, when they are created. Version and Build
 * together form a unique pair and are also the default sort order. CreateTableExtension asks the
 * global table-extension registry for an instance only when none exists yet. UpgradeContents hands
 * its work to UpgradeContents_FromLicense. Load inserts nothing, so rows come from elsewhere.
 */
#pragma warning disable MissingCommentSummary
#pragma warning disable MissingCommentSummaryOnPublishedRoutine
#pragma warning disable IDE0060  
#pragma warning disable IDE0051 // Remove unused private member
#pragma warning disable CA1822
using ExtCore;
using System.Reflection;

namespace TrlCore
{
  /// <summary>
  /// TrlCore_SqlTable_CKEditorVersion:SqlTable-auto generated
  /// </summary>
  [SqlTable]
  [AutoUpdate]
  public class TrlCore_SqlTable_CKEditorVersion: TrlCore_SqlTable
  {
    /// <summary>
    /// Columns: CKEditorVersionId, Version, Build, Note, FolderName
    /// </summary>
    /// <value>Table Id/Name: 51181/TB051181</value>
    #pragma warning disable SA1623
    #pragma warning disable SA1401
    #region CKEditorVersionId
    protected ExtCore_DescInteger _CKEditorVersionId;
    /// <summary>
    /// Column id and physical column name for the key, following the "CL" plus six-digit id pattern
    /// used throughout.
    /// </summary>
    public const int _ID_CKEditorVersionId = 51179;
    public const string _CL_CKEditorVersionId = "CL051179";
    [ColumnDescriptor]
    [IdentityKey]
    public ExtCore_DescInteger CKEditorVersionId
    {
      get
      {
        if (_CKEditorVersionId == null)
        {
          _CKEditorVersionId = CreateDescInteger_Identity(_ID_CKEditorVersionId, _CL_CKEditorVersionId, "CKEditorVersionId");
          // Inside the null check, so RegisterLink runs only on the first read that creates the
          // descriptor, never on later reads.
          _CKEditorVersionId.RegisterLink();
        }
        return _CKEditorVersionId;
      }
    }
    #endregion CKEditorVersionId

    #region Version
    protected ExtCore_DescString _Version;
    public const int _ID_Version = 51180;
    public const string _CL_Version = "CL051180";
    [ColumnDescriptor]
    public ExtCore_DescString Version
    {
      get
      {
        if (_Version == null)
        {
          _Version = CreateDescString(_ID_Version, _CL_Version, "Version", 255);
          // As with the key, RegisterLink is called once at creation; the Build, Note and
          // FolderName getters below do not call it.
          _Version.RegisterLink();
        }
        return _Version;
      }
    }
    #endregion Version

    #region Build
    protected ExtCore_DescString _Build;
    public const int _ID_Build = 51185;
    public const string _CL_Build = "CL051185";
    /// <summary>
    /// The ?? form caches the descriptor exactly like the block getters above, but without a
    /// RegisterLink call.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescString Build =>
     _Build ?? (_Build =
      CreateDescString(_ID_Build, _CL_Build, "Build", 255));
    #endregion Build

    #region Note
    /// <summary>
    /// Note is created with a length argument of 64000000, far above the 255 used for the other
    /// string columns here.
    /// </summary>
    protected ExtCore_DescString _Note;
    public const int _ID_Note = 51186;
    public const string _CL_Note = "CL051186";
    /// <summary>
    /// Json file containing meta reference to CKEditor file structure on initial install
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescString Note =>
     _Note ?? (_Note =
      CreateDescString(_ID_Note, _CL_Note, "Note", 64000000));
    #endregion Note

    #region FolderName
    protected ExtCore_DescString _FolderName;
    public const int _ID_FolderName = 51187;
    public const string _CL_FolderName = "CL051187";
    /// <summary>
    /// Folder name containing files for this version of CKEditor
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescString FolderName =>
     _FolderName ?? (_FolderName =
      CreateDescString(_ID_FolderName, _CL_FolderName, "FolderName", 255));
    #endregion FolderName
    #pragma warning restore SA1401
    /// <summary>
    /// Exposes the base context cast to TrlCore_Context; the cast throws InvalidCastException if
    /// the base context is of another type.
    /// </summary>
    public TrlCore_Context context => (TrlCore_Context)base.context;
    #region Constructors
    public TrlCore_SqlTable_CKEditorVersion(TrlCore_Context context) : base(context) { }
    public TrlCore_SqlTable_CKEditorVersion(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
    public TrlCore_SqlTable_CKEditorVersion(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
    public TrlCore_SqlTable_CKEditorVersion(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }
    #endregion Constructors
    #region CreateTableExtension
    public override void CreateTableExtension()
    {
      // The registry is consulted only while _TableExtension is null, and it receives this table
      // instance.
      if (null == _TableExtension) {
        context.global.TableExtensions.GetInstance_CKEditorVersion(this);
      }
    }
    #endregion CreateTableExtension
    #region CreateDescriptors
    /// <summary>
    /// Left empty because each descriptor is created by its property getter on first use.
    /// </summary>
    public override void CreateDescriptors()
    {
    }
    #endregion CreateDescriptors
    #region SetTableInfo
    public override void SetTableInfo()
    {
      // All table identity values and TableBuildType are set before SqlInitialize is called at the
      // end.
      TableName = "TB051181";
      TableId = 51181;
      ViewName = "viewCKEditorVersion";
      DisplayName = "CKEditor Version";
      SymbolicName = "CKEditorVersion";
      // no auto-numbers
      TriggersSupplied = true;
      TableBuildType = 45808;
      SqlInitialize();
    }
    #endregion SetTableInfo
    #region DefineConstraints
    public override void DefineConstraints()
    {
      // The pair is unique, not each column. ("1.0","a") and ("1.0","b") may both exist, but a
      // second ("1.0","a") violates the constraint.
      DefineConstraint_Unique(Version, Build);
    }
    #endregion DefineConstraints
    #region Load
    /// <summary>
    /// Nothing is inserted on load, unlike tables whose Load writes a starter row.
    /// </summary>
    public override void Load(ExtCore_SqlConn sqlconn)
    {
    }
    #endregion Load
    #region DefineIndexes
    public override void DefineIndexes()
    {
    }
    #endregion DefineIndexes
    #region SetDefaultOrder
    public override void SetDefaultOrder()
    {
      // Sorts on the same two columns as the unique constraint, so every sort key identifies at
      // most one row.
      SetOrder(Version, Build);
    }
    #endregion SetDefaultOrder
    #region Load_Detail
    public void Load_Detail(ExtCore_SqlConn sqlconn, string strThisVersion, string strBuild, string strFolderName, int intVersionId)
    {
    }
    #endregion Load_Detail
    #region UpgradeContents
    public override void UpgradeContents()
    {
      // All upgrade work is delegated to the base class's license-based routine.
      UpgradeContents_FromLicense();
    }
    #endregion UpgradeContents
    #region RegisterTableReferences
    [AutoUpdate]
    public override void RegisterTableReferences()
    {
    }
    #endregion RegisterTableReferences
    #region DescriptorAccessors
    #endregion DescriptorAccessors
    #region protected members
    /// <summary>
    /// Gets PropertyInfo and FieldInfo for this instance.
    /// </summary>
    /// <returns></returns>
    [AutoUpdate()]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() =>
      (GetType().GetProperties(),
       GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
    #endregion protected members
    #region static
    /// <summary>
    /// Returns the one static object shared by every instance of this table class.
    /// </summary>
    public override ExtCore_SqlTableStaticData StaticData => _StaticData;
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    #endregion static
  }
}
