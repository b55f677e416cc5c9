/*
 * Maps a database table of web referrers, storing each one in two forms: a full string and a
 * shorter indexable string. As in the other table classes, each column descriptor is built lazily
 * by its property and cached in a protected field. One shared static data object serves all
 * instances. The base class calls the overrides to learn the table's name, its registered
 * databases and its single uniqueness rule.
 */
using ExtCore;

namespace TrlCore
{
  //=========================================================================
  [AutoUpdate]
  [SqlTable]
  public class TrlCore_SqlTable_WebReferrer : TrlCore_SqlTable
  {
    /// <summary>
    /// Static, so every instance of this class gets the same static data object through StaticData.
    /// </summary>
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    //--------------
    public TrlCore_Context context { get { return ((TrlCore_Context)base.context); } }
    //--------------
    public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
    //--------------
    protected ExtCore_DescInteger _WebReferrerId;
    /// <summary>
    /// These fields are null until the matching property is first read, which creates the
    /// descriptor and stores it for reuse.
    /// </summary>
    protected ExtCore_DescString _WebReferrerFull;
    protected ExtCore_DescString _WebReferrerIndexable;
    public const int _ID_WebReferrerFull = 53705;
    public const int _ID_WebReferrerId = 53703;
    public const int _ID_WebReferrerIndexable = 53704;
    public const string _CL_WebReferrerFull = "CL053705";
    public const string _CL_WebReferrerId = "CL053703";
    public const string _CL_WebReferrerIndexable = "CL053704";
    //==================================================
    // DESCRIPTORS
    //==================================================
    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger WebReferrerId { get { if (this._WebReferrerId == null) { this._WebReferrerId = base.CreateDescInteger_Identity(_ID_WebReferrerId, _CL_WebReferrerId, "WebReferrerId"); }  return (this._WebReferrerId); } }
    /// <summary>
    /// WebReferrerFull is given a size argument of 64000, and WebReferrerIndexable below is given
    /// 880. Only the shorter column carries a constraint.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescString WebReferrerFull { get { if (this._WebReferrerFull == null) { this._WebReferrerFull = base.CreateDescString(_ID_WebReferrerFull, _CL_WebReferrerFull, "WebReferrerFull", 64000); }  return (this._WebReferrerFull); } }
    [ColumnDescriptor]
    public ExtCore_DescString WebReferrerIndexable { get { if (this._WebReferrerIndexable == null) { this._WebReferrerIndexable = base.CreateDescString(_ID_WebReferrerIndexable, _CL_WebReferrerIndexable, "WebReferrerIndexable", 880); }  return (this._WebReferrerIndexable); } }
    //==================================================
    // REFLECTION
    //==================================================
    [AutoUpdate]
    protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
    {
      // The runtime type's public properties and its public and non-public instance fields are
      // returned, so the protected descriptor fields are included.
      return (GetType().GetProperties(), GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public));
    }
    //================================================================================
    // CONSTRUCTORS
    //================================================================================
    public TrlCore_SqlTable_WebReferrer(TrlCore_Context context) : base(context) { }
    /// <summary>
    /// These constructors pass their arguments straight to the base class and do nothing else.
    /// </summary>
    public TrlCore_SqlTable_WebReferrer(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
    public TrlCore_SqlTable_WebReferrer(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
    public TrlCore_SqlTable_WebReferrer(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }
    //==================================================
    // DEFINE TABLE INFO
    //==================================================
    public override void SetTableInfo()
    {
      // The name, id, view and display values must stay consistent with the existing table and
      // view that other code refers to.
      TableName = "TB053702";
      TableId = 53702;
      ViewName = "viewWebReferrer";
      DisplayName = "Web Referrer";
      SymbolicName = "WebReferrer";
      TriggersSupplied = true;
      // With RegisteredDatabasesOnly set, the two RegisterDatabase calls below name the databases
      // this table is tied to, before SqlInitialize runs.
      RegisteredDatabasesOnly = true;
      RegisterDatabase("License");
      RegisterDatabase("TestingDatabase");
      SqlInitialize();
    }//SetTableInfo
    //==================================================
    // CREATE DESCRIPTORS
    //==================================================
    public override void CreateDescriptors()
    {

    }//CreateDescriptors
    //==================================================
    // DEFINE INDEXES
    //==================================================
    public override void DefineIndexes()
    {
      // No index is defined here; the only other column rule is the unique constraint below.
      return;
    }//DefineIndexes
    //==================================================
    // DEFINE CONSTRAINTS
    //==================================================
    public override void DefineConstraints()
    {
      // Uniqueness is enforced on WebReferrerIndexable alone, so two rows may not share the same
      // indexable value even if their full strings differ.
      DefineConstraint_Unique(WebReferrerIndexable);
    }//DefineConstraints
    //==================================================
    // CROSS LINKS
    //==================================================
    [AutoUpdate]
    public override void RegisterTableReferences()
    {
      // No references to other tables are registered for this table.
      return;
    }//RegisterTableReferences

  }//TrlCore_SqlTable_WebReferrer
  //=========================================================================

}
