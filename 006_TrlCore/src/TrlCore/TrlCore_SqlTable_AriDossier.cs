/*
 * Describes one table as lazily built column descriptors and supplies the table-specific parts the
 * TrlCore_SqlTable_AriImport base asks for: names and IDs, a passive foreign constraint, an index
 * and column presence. Each descriptor property builds its descriptor on first read and caches it
 * in the matching protected field. SelectRowsForMaster filters on idnumber, orders by the import
 * record ID and returns the SQL text the base builds.
 */
using System.Data.SqlClient;
using System.Reflection;
using TrlCore;
using ExtCore;

namespace TrlCore
{
  [AutoUpdate]
  [SqlTable()]
  public class TrlCore_SqlTable_AriDossier : TrlCore_SqlTable_AriImport
  {
    /// <summary>
    /// Hides the base's static data, so all instances of this class share this one object through
    /// the StaticData override.
    /// </summary>
    new static readonly private ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    public new TrlCore_Context context => base.context;
    public override ExtCore_SqlTableStaticData StaticData => _StaticData;

    /// <summary>
    /// Each _ID_ value pairs with a _CL_ name that is "CL" plus the ID padded to six digits, so
    /// 8782 gives "CL008782"; change both together.
    /// </summary>
    public const int _ID_idnumber = 8782;
    public const int _ID_ImportRecordId = 8768;
    public const int _ID_keyid = 8698;
    public const int _ID_notes = 8697;
    public const int _ID_pict = 8781;
    public const string _CL_idnumber = "CL008782";
    public const string _CL_ImportRecordId = "CL008768";
    public const string _CL_keyid = "CL008698";
    public const string _CL_notes = "CL008697";
    public const string _CL_pict = "CL008781";
    protected ExtCore_DescDecimal _keyid;
    protected ExtCore_DescImage _pict;
    protected ExtCore_DescInteger _idnumber;
    protected ExtCore_DescInteger _ImportRecordId;
    protected ExtCore_DescString _notes;

    [ColumnDescriptor]
    public ExtCore_DescDecimal keyid
      => _keyid ?? (_keyid = CreateDescDecimal(_ID_keyid, _CL_keyid, "keyid"));

    [ColumnDescriptor]
    public ExtCore_DescImage pict
      => _pict ?? (_pict = CreateDescImage(_ID_pict, _CL_pict, "pict"))
      ;

    [ColumnDescriptor]
    public ExtCore_DescInteger idnumber
      => _idnumber ?? (_idnumber = CreateDescInteger(_ID_idnumber, _CL_idnumber, "idnumber"));

    [ColumnDescriptor]
    public ExtCore_DescInteger ImportRecordId
      => _ImportRecordId ?? (base.ImportRecordId = _ImportRecordId = CreateDescInteger_Identity(_ID_ImportRecordId, _CL_ImportRecordId, "ImportRecordId"));

    [ColumnDescriptor]
    public ExtCore_DescString notes
      => _notes ?? (_notes = CreateDescString(_ID_notes, _CL_notes, "notes", 64000));

    public TrlCore_SqlTable_AriDossier(TrlCore_Context context) : base(context)
    {
    }

    public TrlCore_SqlTable_AriDossier(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
    {
    }

    public TrlCore_SqlTable_AriDossier(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
    {
    }

    public TrlCore_SqlTable_AriDossier(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
    {
    }

    /// <summary>
    /// Left empty because each descriptor is created by its property on first read.
    /// </summary>
    override public void CreateDescriptors()
    {
    }

    override public void DefineConstraints()
    {
      DefinePassiveConstraint_Foreign(idnumber, "TB008650", "CL008925");
    }

    override public void DefineIndexes()
    {
      // Composite index with idnumber first, the column SelectRowsForMaster filters on, then
      // keyid.
      DefineIndex(idnumber, keyid);
    }

    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
      => (GetType().GetProperties(),
        GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));

    /// <summary>
    /// Returns true under any VendorVersion, so every column is treated as present.
    /// </summary>
    override public bool IsColumnPresent(ExtCore_DescObj descobj)
    {
      switch (VendorVersion)
      {
        case 9022:
          return true;
        default:
          return true;
      }
    }

    [AutoUpdate]
    override public void RegisterTableReferences()
    {
    }

    public string SelectRowsForMaster(ExtCore_SqlParm sqlparmIdNumber)
    {

      Where(idnumber, "=", sqlparmIdNumber);

      SetOrder(base.ImportRecordId);

      SetSqlSelect();

      return strSql;
    }

    override public void SetTableInfo()
    {
      // Runs the base setup first so these assignments replace what it sets; TableName follows the
      // same padding as the column names, 8648 giving "TB008648".
      base.SetTableInfo();
      TableName = "TB008648";
      TableId = 8648;
      ViewName = "viewAriDossier";
      ImportName = "Dossier";
      DisplayName = "Aristotle Dossier";
      SymbolicName = "AriDossier";
    }
  }
}
