/*
 * Maps one database table of named variants that belong to a web page, each holding an HTML body.
 * Each column is described by a descriptor object that its property builds on first read and then
 * caches. The base class drives setup through the overrides here: table info, indexes, constraints
 * and table references. One shared static data object serves every instance. SelectRowsForWebPage
 * adds a filter on the page id and returns the SQL text that the base class builds from it.
 */
using ExtCore;

namespace TrlCore
{
  //=========================================================================
  [AutoUpdate]
  [SqlTable]
  public class TrlCore_SqlTable_WebPageVariant : TrlCore_SqlTable
  {
    /// <summary>
    /// Because the field is static, StaticData hands every instance of this class the same object,
    /// so whatever the base class keeps there is shared and not rebuilt per instance.
    /// </summary>
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    //--------------
    public TrlCore_Context context { get { return ((TrlCore_Context)base.context); } }
    //--------------
    public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
    //--------------
    protected ExtCore_DescInteger _WebPageId;
    /// <summary>
    /// Each backing field stays null until its descriptor property is first read; the property then
    /// creates the descriptor and stores it here, so later reads return that same object.
    /// </summary>
    protected ExtCore_DescInteger _WebPageVariantId;
    protected ExtCore_DescString _Html;
    protected ExtCore_DescString _VariantName;
    public const int _ID_Html = 53687;
    public const int _ID_VariantName = 53686;
    public const int _ID_WebPageId = 53685;
    public const int _ID_WebPageVariantId = 53684;
    public const string _CL_Html = "CL053687";
    public const string _CL_VariantName = "CL053686";
    public const string _CL_WebPageId = "CL053685";
    public const string _CL_WebPageVariantId = "CL053684";
    //==================================================
    // DESCRIPTORS
    //==================================================
    [ColumnDescriptor]
    public ExtCore_DescInteger WebPageId { get { if (this._WebPageId == null) { this._WebPageId = base.CreateDescInteger(_ID_WebPageId, _CL_WebPageId, "WebPageId"); }  return (this._WebPageId); } }
    /// <summary>
    /// The identity key descriptor comes from CreateDescInteger_Identity rather than
    /// CreateDescInteger. Like VariantName, it also has RegisterLink called on it once, right after
    /// creation.
    /// </summary>
    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger WebPageVariantId { get { if (this._WebPageVariantId == null) { this._WebPageVariantId = base.CreateDescInteger_Identity(_ID_WebPageVariantId, _CL_WebPageVariantId, "WebPageVariantId"); this._WebPageVariantId.RegisterLink();}  return (this._WebPageVariantId); } }
    /// <summary>
    /// Html is given a size argument of 1000000, while VariantName below is given 255.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescString Html { get { if (this._Html == null) { this._Html = base.CreateDescString(_ID_Html, _CL_Html, "Html", 1000000); }  return (this._Html); } }
    [ColumnDescriptor]
    public ExtCore_DescString VariantName { get { if (this._VariantName == null) { this._VariantName = base.CreateDescString(_ID_VariantName, _CL_VariantName, "VariantName", 255); this._VariantName.RegisterLink();}  return (this._VariantName); } }
    //==================================================
    // REFLECTION
    //==================================================
    [AutoUpdate]
    protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
    {
      // GetType() is the runtime type, so a derived class reports its own members. The field
      // lookup asks for public and non-public instance fields, which takes in the protected
      // backing fields above.
      return (GetType().GetProperties(), GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public));
    }
    //================================================================================
    // CONSTRUCTORS
    //================================================================================
    public TrlCore_SqlTable_WebPageVariant(TrlCore_Context context) : base(context) { }
    /// <summary>
    /// All four constructors only forward to the base class; they differ in whether a flag and an
    /// explicit database are passed.
    /// </summary>
    public TrlCore_SqlTable_WebPageVariant(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
    public TrlCore_SqlTable_WebPageVariant(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
    public TrlCore_SqlTable_WebPageVariant(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }
    //==================================================
    // DEFINE TABLE INFO
    //==================================================
    public override void SetTableInfo()
    {
      // The table name, numeric id, view name and the two display names are set here. A change
      // must keep them consistent with whatever already refers to this table.
      TableName = "TB053683";
      TableId = 53683;
      ViewName = "viewWebPageVariant";
      DisplayName = "Web Page Variant";
      SymbolicName = "WebPageVariant";
      TriggersSupplied = true;
      RegisteredDatabasesOnly = true;
      RegisterDatabase("License");
      RegisterDatabase("TestingDatabase");
      // SqlInitialize is called only after every property above has been assigned, including the
      // two registered databases.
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
      // The index covers WebPageId and then VariantName, matching the lookup that
      // SelectRowsForWebPage makes by page id.
      DefineIndex(WebPageId, VariantName);
    }//DefineIndexes
    //==================================================
    // DEFINE CONSTRAINTS
    //==================================================
    public override void DefineConstraints()
    {
      // WebPageId is constrained as a foreign key to column CL048252 of table TB048251, so a
      // variant row must point at an existing row there.
      DefineConstraint_Foreign(WebPageId, "TB048251", "CL048252");
      DefineConstraint_Unique(WebPageId, WebPageVariantId);
      // A page cannot hold two variants with the same name; the pair above also makes WebPageId
      // plus WebPageVariantId unique.
      DefineConstraint_Unique(WebPageId, VariantName);
    }//DefineConstraints
    //==================================================
    // CROSS LINKS
    //==================================================
    [AutoUpdate]
    public override void RegisterTableReferences()
    {
      return;
    }//RegisterTableReferences
    //==================================================
    // GET DESCRIPTION
    //==================================================
    public override string GetDescription()
    {
      // Builds the name followed by the id in brackets; for a variant named Mobile with id 12 it
      // returns "Mobile [12]".
      return (VariantName.Text + " [" + WebPageVariantId.Data.ToString() + "]");
    }//GetDescription
    //==================================================
    // DEFINE SQL MEMBERS
    //==================================================
    // SELECT
    public string SelectRowsForWebPage(ExtCore_SqlParm sqlparmWebPageId)
    {
      // The filter is added before SetSqlSelect builds the statement, and the method returns the
      // resulting strSql. Rows come back only for the page whose id the parameter carries.
      Where(WebPageId, "=", sqlparmWebPageId);
      this.SetSqlSelect();
      return (strSql);
    }//SelectRowsForWebPage

  }//TrlCore_SqlTable_WebPageVariant
  //=========================================================================

}
