/*
 * Defines a small lookup table of FEC file-format versions, each row holding an identity key and a
 * unique version string such as "8.3". Load fills it with a fixed list of versions whose keys are
 * given explicitly instead of generated, which is why identity insert is switched on around the
 * inserts. The override settings mark the table as skipped on export and refresh its contents
 * through UpgradeContents_FromLicense.
 */
using ExtCore;

namespace TrlCore
  {
  // 57805 FecFormat
  [AutoUpdate()]
  [SqlTable()]
  public class TrlCore_SqlTable_FecFormat : TrlCore_SqlTable
    { 
    /// <summary>
    /// Re-exposes base.context with the TrlCore_Context type.
    /// </summary>
    public new 
      TrlCore_Context context
      { get { return (base.context); } }
    /// <summary>
    /// Gives this class its own static-data object, shared by all its instances, apart from the one
    /// the base declares.
    /// </summary>
    private new 
      static readonly ExtCore_SqlTableStaticData _StaticData =
          new ExtCore_SqlTableStaticData();
    public override 
      ExtCore_SqlTableStaticData StaticData
      { get { return (_StaticData); } }

    protected ExtCore_DescInteger _FecFormatId;
    /// <summary>
    /// primary key
    /// </summary>
    [IdentityKey()]
    [ColumnDescriptor()]
    public ExtCore_DescInteger FecFormatId
      {
      get
        {
        if (_FecFormatId == null)
          _FecFormatId = CreateDescInteger_Identity (
              _ID_FecFormatId, _CL_FecFormatId, "FecFormatId");
        return (_FecFormatId);
        }
      }
    public const int _ID_FecFormatId = 57806;
    public const string _CL_FecFormatId = "CL057806";

    protected ExtCore_DescString _Description;
    [ColumnDescriptor()]
    public ExtCore_DescString Description
      {
      get
        {
        if (_Description == null)
          _Description = CreateDescString (
              _ID_Description, _CL_Description, "Description", 255);
        return (_Description);
        }
      }
    public const int _ID_Description = 57807;
    public const string _CL_Description = "CL057807";

    public TrlCore_SqlTable_FecFormat(
        TrlCore_Context context
        ) : base (context) 
      { 
      }
    public TrlCore_SqlTable_FecFormat(
        TrlCore_Context context,
        bool            flgSelect
        ) : base (context, flgSelect) // flgSelect = select indicator
      { 
      }
    public TrlCore_SqlTable_FecFormat(
        TrlCore_Context context,
        ExtCore_SqlDatabase sqldatabase
        ) : base (context, sqldatabase) 
      { 
      }
    public TrlCore_SqlTable_FecFormat (
        TrlCore_Context context,
        ExtCore_SqlDatabase sqldatabase,
        bool            flgSelect
        ) : base (context, sqldatabase, flgSelect) // flgSelect = select indicator
      { 
      }
    public override void DefineConstraints ()
      {
      // Description must be unique, so each version string can be stored only once; the list in
      // Load uses each string once.
      DefineConstraint_Unique (Description);
      }
    [AutoUpdate()]
    protected override(System.Reflection.PropertyInfo [], System.Reflection.FieldInfo []) 
        GetReflectionInfo()
      {
      return(GetType().GetProperties(), 
        GetType().GetFields(System.Reflection.BindingFlags.Instance |
          System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic));
      }
    /// <summary>
    /// Inserts the known format versions with fixed keys; each key is the version with its dot
    /// removed, so "6.4" is stored as 604 and "8.5" as 805.
    /// </summary>
    public override void Load(
        ExtCore_SqlConn sqlconn
        )
      {
      // Identity insert lets the explicit FecFormatId values below be written instead of generated
      // keys; the finally block turns it off again even when an insert throws.
      SetIdentityInsert (sqlconn, true);
      try
        {
        Load_Detail (sqlconn, "6.4", 604);

        Load_Detail (sqlconn, "8.0", 800);
        Load_Detail (sqlconn, "8.1", 801);
        Load_Detail (sqlconn, "8.2", 802);
        Load_Detail (sqlconn, "8.3", 803);
        Load_Detail (sqlconn, "8.4", 804);
        Load_Detail (sqlconn, "8.5", 805);
        }
      finally
        {
        SetIdentityInsert (sqlconn, false);
        }
      }
    public void Load_Detail(
        ExtCore_SqlConn sqlconn,
        string strDescription,
        int intFormatId
        )
      {
      // SqlInitialize runs at the start of every row, before the two values for that row are
      // assigned and inserted.
      SqlInitialize ();

      Description.Text = strDescription;
      FecFormatId.Data = intFormatId;

      SqlInsert (sqlconn);
      }
    [AutoUpdate()]
    public override void RegisterTableReferences()
      {
      }
    public override void SetTableInfo()
      {
      TableName                = "TB057805";
      TableId                  = 57805;
      ViewName                 = "viewFecFormat";
      DisplayName              = "FEC Format";
      SymbolicName             = "FecFormat";
      TriggersSupplied         = true;

      TableBuildType           = 45808;

      // SkipExport is true, so this table is marked to be left out of exports.
      SkipExport               = true;

      SqlInitialize ();
      }
    public override void UpgradeContents ()
      {
      // Table contents are refreshed through the license-based upgrade path, not through Load.
      UpgradeContents_FromLicense ();
      }
    }
  }
