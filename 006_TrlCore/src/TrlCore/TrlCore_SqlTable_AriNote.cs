/*
 * Describes one SQL table as a set of column descriptors, along with its names, one foreign
 * constraint, one index and a select query. Each descriptor is created the first time its property
 * is read and is then cached in a protected field. The framework reaches the descriptors through
 * GetReflectionInfo and the overridden hooks. SelectRowsForMaster turns a parameter into SQL text
 * for the rows that share one idnumber, ordered by ImportRecordId.
 */
using System.Data.SqlClient;
using System.Reflection;
using ExtCore;
namespace TrlCore {
  [AutoUpdate]
  [SqlTable()]
  public class TrlCore_SqlTable_AriNote : TrlCore_SqlTable_AriImport {
    public TrlCore_Context context { get { return base.context; } }
    public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
    /// <summary>
    /// Each _ID_ constant pairs with a _CL_ string of the same number, "CL" followed by the id
    /// padded to six digits, so _ID_note_text 8585 gives "CL008585". Being const, both sets are
    /// static and so fall outside the instance-field list that GetReflectionInfo builds.
    /// </summary>
    public const int _ID_clientcode = 8587;
    public const int _ID_idnumber = 8582;
    public const int _ID_ImportRecordId = 8549;
    public const int _ID_keyid = 8548;
    public const int _ID_note_date = 8583;
    public const int _ID_note_staff = 8586;
    public const int _ID_note_text = 8585;
    public const int _ID_note_time = 8584;
    public const string _CL_clientcode = "CL008587";
    public const string _CL_idnumber = "CL008582";
    public const string _CL_ImportRecordId = "CL008549";
    public const string _CL_keyid = "CL008548";
    public const string _CL_note_date = "CL008583";
    public const string _CL_note_staff = "CL008586";
    public const string _CL_note_text = "CL008585";
    public const string _CL_note_time = "CL008584";
    /// <summary>
    /// Each descriptor field stays null until its property is first read. The getter then calls the
    /// matching Create method with the id, the column name and the logical name, and returns that
    /// same object on every later read.
    /// </summary>
    protected ExtCore_DescDateTime _note_date;
    [ColumnDescriptor()]
    public ExtCore_DescDateTime note_date
    {
      get
      {
        if (_note_date == null) {
          _note_date = CreateDescDateTime(_ID_note_date, _CL_note_date, "note_date");
        }
        return _note_date;
      }
    }
    protected ExtCore_DescDateTime _note_time;
    [ColumnDescriptor()]
    public ExtCore_DescDateTime note_time
    {
      get
      {
        if (_note_time == null) {
          _note_time = CreateDescDateTime(_ID_note_time, _CL_note_time, "note_time");
        }
        return _note_time;
      }
    }
    protected ExtCore_DescDecimal _keyid;
    [ColumnDescriptor()]
    public ExtCore_DescDecimal keyid
    {
      get
      {
        if (_keyid == null) {
          _keyid = CreateDescDecimal(_ID_keyid, _CL_keyid, "keyid");
        }
        return _keyid;
      }
    }
    protected ExtCore_DescInteger _idnumber;
    [ColumnDescriptor()]
    public ExtCore_DescInteger idnumber
    {
      get
      {
        if (_idnumber == null) {
          _idnumber = CreateDescInteger(_ID_idnumber, _CL_idnumber, "idnumber");
        }
        return _idnumber;
      }
    }
    protected ExtCore_DescInteger _ImportRecordId;
    [ColumnDescriptor()]
    public ExtCore_DescInteger ImportRecordId
    {
      get
      {
        // The identity descriptor is also stored in base.ImportRecordId, so base-class code and
        // SelectRowsForMaster use this same object. That assignment runs only here, on the
        // getter's first call.
        if (_ImportRecordId == null) {
          _ImportRecordId = CreateDescInteger_Identity(_ID_ImportRecordId, _CL_ImportRecordId, "ImportRecordId");
          base.ImportRecordId = _ImportRecordId;
        }
        return _ImportRecordId;
      }
    }
    protected ExtCore_DescString _clientcode;
    [ColumnDescriptor()]
    public ExtCore_DescString clientcode
    {
      get
      {
        if (_clientcode == null) {
          _clientcode = CreateDescString(_ID_clientcode, _CL_clientcode, "clientcode", (255));
        }
        return _clientcode;
      }
    }
    protected ExtCore_DescString _note_staff;
    [ColumnDescriptor()]
    public ExtCore_DescString note_staff
    {
      get
      {
        if (_note_staff == null) {
          _note_staff = CreateDescString(_ID_note_staff, _CL_note_staff, "note_staff", (255));
        }
        return _note_staff;
      }
    }
    protected ExtCore_DescString _note_text;
    [ColumnDescriptor()]
    public ExtCore_DescString note_text
    {
      get
      {
        if (_note_text == null) {
          // note_text is created with length 64000, while clientcode and note_staff are created
          // with 255.
          _note_text = CreateDescString(_ID_note_text, _CL_note_text, "note_text", (64000));
        }
        return _note_text;
      }
    }
    public TrlCore_SqlTable_AriNote(TrlCore_Context context) : 
        base(context) {
    }
    public TrlCore_SqlTable_AriNote(TrlCore_Context context, bool flgSelect) : 
        base(context, flgSelect) {
    }
    public TrlCore_SqlTable_AriNote(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : 
        base(context, sqldatabase) {
    }
    public TrlCore_SqlTable_AriNote(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : 
        base(context, sqldatabase, flgSelect) {
    }
    /// <summary>
    /// Left empty because each descriptor is built by its property getter on first access instead.
    /// </summary>
    public override void CreateDescriptors() {
    }
    public override void DefineConstraints() {
      // Links idnumber to column "CL008925" of table "TB008650" as a passive foreign constraint.
      // AriProf and AriTikl name the same target.
      DefinePassiveConstraint_Foreign(idnumber, "TB008650", "CL008925");
    }
    public override void DefineIndexes() {
      DefineIndex(idnumber, keyid);
    }
    [AutoUpdate()]
    protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo() {
      // GetType() reads the runtime type, so a subclass's members are included too. The field
      // lookup takes instance fields only, public and non-public, which picks up the protected
      // descriptor fields.
      return (GetType().GetProperties(), GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public));
    }
    public override bool IsColumnPresent(ExtCore_DescObj descobj) {
      var vendorversion = VendorVersion;
      // Both branches return true, so every descriptor is reported present whatever VendorVersion
      // holds.
      if (vendorversion == (9022)) {
        return true;
      }
      return true;
    }
    [AutoUpdate()]
    public override void RegisterTableReferences() {
    }
    public string SelectRowsForMaster(ExtCore_SqlParm sqlparmIdNumber) {
      Where(idnumber, "=", sqlparmIdNumber);
      // In this class, base.ImportRecordId is assigned only when the ImportRecordId getter first
      // runs, so the ordering depends on that getter having been read on this instance.
      SetOrder(base.ImportRecordId);
      SetSqlSelect();
      return strSql;
    }
    public override void SetTableInfo() {
      base.SetTableInfo();
      TableName = "TB008617";
      TableId = 8617;
      ViewName = "viewAriNote";
      ImportName = "Notefile";
      DisplayName = "Aristotle Note";
      SymbolicName = "AriNote";
    }
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
  }
}
