/*
 * Maps one database table with an identity key column and a long text column, and builds each
 * column's descriptor on first access. SetTableInfo assigns the physical table name, id, view name
 * and display names, then calls SqlInitialize. Load goes through Load_Detail, which re-initialises
 * the descriptors, empties the text column and inserts one row. A retired integer column is
 * declared only through an attribute on a field, so its id and column name stay known to the base
 * class. Reflection info and a static data object shared by every instance are handed to the base
 * class.
 */
#pragma warning disable MissingCommentSummary
#pragma warning disable MissingCommentSummaryOnPublishedRoutine
#pragma warning disable IDE0060  
#pragma warning disable IDE0051 // Remove unused private member
#pragma warning disable CA1822
#pragma warning disable SA1623
using ExtCore;
using System.Reflection;

namespace TrlCore
{
  /// <summary>
  /// TrlCore_SqlTable_CKEditor:SqlTable-auto generated
  /// </summary>
  [SqlTable]
  [AutoUpdate]
  public class TrlCore_SqlTable_CKEditor: TrlCore_SqlTable
  {
    /// <summary>
    /// Columns: CKEditorId, ExtraAllowedContent
    /// </summary>
    /// <value>Table Id/Name: 51172/TB051172</value>
    #pragma warning disable SA1401 // Fields should be private
    #region CKEditorId
    /// <summary>
    /// Identifier code for CKEditor
    /// </summary>
    protected ExtCore_DescInteger _CKEditorId;
    /// <summary>
    /// Column id and physical column name passed to the descriptor factory; in this file each name
    /// is "CL" followed by the six-digit id, e.g. 51170 gives "CL051170".
    /// </summary>
    public const int _ID_CKEditorId = 51170;
    public const string _CL_CKEditorId = "CL051170";
    /// <summary>
    /// Identifier code for CKEditor
    /// </summary>
    [ColumnDescriptor()]
    [IdentityKey()]
    public ExtCore_DescInteger CKEditorId
    {
      get
      {
        // The descriptor is created once and cached in the protected field, so every later read
        // returns the same instance and a value set on it is still there on the next read.
        if ((_CKEditorId == null))
        {
          // The identity factory is used because this is the table's key column, also marked by
          // the IdentityKey attribute above.
          _CKEditorId = CreateDescInteger_Identity(_ID_CKEditorId, _CL_CKEditorId, "CKEditorId");
        }
        return _CKEditorId;
      }
    }
    #endregion CKEditorId

    /// <summary>
    /// Retired column: its id and name are carried only by the RetiredColumnDescriptor attribute on
    /// the readonly field below, and no accessor creates a descriptor for it.
    /// </summary>
    protected ExtCore_DescInteger _DummyInteger;
    public const int _ID_DummyInteger = 51173;
    public const string _CL_DummyInteger = "CL051173";
    /// <summary>
    /// extraneous
    /// </summary>
    [RetiredColumnDescriptor(51173, _CL_DummyInteger)]
    private readonly ExtCore_DescInteger DummyInteger;

    protected ExtCore_DescString _ExtraAllowedContent;
    public const int _ID_ExtraAllowedContent = 51171;
    public const string _CL_ExtraAllowedContent = "CL051171";
    /// <summary>
    /// Extra content supplied by the website for the editor
    /// </summary>
    [ColumnDescriptor()]
    public ExtCore_DescString ExtraAllowedContent
    {
      get
      {
        if ((_ExtraAllowedContent == null))
        {
          // 64000 is passed as the length argument, much larger than the 255 used for short string
          // columns elsewhere.
          _ExtraAllowedContent = CreateDescString(_ID_ExtraAllowedContent, _CL_ExtraAllowedContent, "ExtraAllowedContent", 64000);
        }
        return _ExtraAllowedContent;
      }
    }
    #pragma warning restore SA1401
    #region Constructors
    /// <summary>
    /// Each constructor passes its context, optional database and flgSelect arguments unchanged to
    /// the base class.
    /// </summary>
    public TrlCore_SqlTable_CKEditor(TrlCore_Context context) : base(context) { }
    public TrlCore_SqlTable_CKEditor(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
    public TrlCore_SqlTable_CKEditor(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
    public TrlCore_SqlTable_CKEditor(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }
    #endregion Constructors

    #region SetTableInfo
    public override void SetTableInfo()
    {
      // SqlInitialize comes last, after every name, the id and TriggersSupplied have been
      // assigned.
      TableName = "TB051172";
      TableId = 51172;
      ViewName = "viewCKEditor";
      DisplayName = "CKEditor";
      SymbolicName = "CKEditor";
      // no auto-numbers
      TriggersSupplied = true;
      SqlInitialize();
    }
    #endregion SetTableInfo
    #region DefineConstraints
    /// <summary>
    /// No unique or foreign-key constraints are defined for this table.
    /// </summary>
    public override void DefineConstraints()
    {
    }
    #endregion DefineConstraints
    #region Load
    /// <summary>
    /// Loading consists only of the single detail insert below.
    /// </summary>
    public override void Load(ExtCore_SqlConn sqlconn)
    {
      Load_Detail(sqlconn);
    }
    #endregion Load
    #region Load_Detail
    public void Load_Detail(ExtCore_SqlConn sqlconn)
    {
      // Re-initialising first clears earlier state. The text column is then set to empty before
      // SqlInsert writes through the given connection. Each call therefore inserts one more row,
      // and the key column is never assigned here.
      SqlInitialize();
      ExtraAllowedContent.Text = "";
      SqlInsert(sqlconn);
    }
    #endregion Load_Detail
    #region RegisterTableReferences
    [AutoUpdate()]
    public override void RegisterTableReferences()
    {
    }
    #endregion RegisterTableReferences
    #region DescriptorAccessors
    #pragma warning disable SA1623
    #pragma warning restore SA1623
    #endregion DescriptorAccessors
    #region Method_Reflection
    /// <summary>
    /// Gets PropertyInfo and FieldInfo for this instance.
    /// </summary>
    /// <returns></returns>
    [AutoUpdate()]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
    {
      // Returns the public properties plus public and non-public instance fields of the runtime
      // type. This includes the protected backing fields and the private DummyInteger field whose
      // attribute records the retired column.
      return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
    }
    #endregion Method_Reflection
    #region static
    /// <summary>
    /// Hides the base context with a typed version; the cast throws InvalidCastException if the
    /// base context is not a TrlCore_Context.
    /// </summary>
    new public TrlCore_Context context => (TrlCore_Context)base.context;
    public override ExtCore_SqlTableStaticData StaticData => _StaticData;
    /// <summary>
    /// Static, so one object is shared by all instances of this class and returned through the
    /// StaticData override.
    /// </summary>
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    #endregion static
  }
}
