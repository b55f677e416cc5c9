/*
 * Maps a table of seven columns onto descriptors that are built lazily, in the same shape as
 * AriNote and AriProf: two date-time columns, one decimal, two integers and two strings. The
 * framework reads the descriptors via GetReflectionInfo and the overridden hooks, and the identity
 * descriptor is also passed to the base class. SelectRowsForMaster returns SQL text for the rows
 * of one idnumber in ImportRecordId order.
 */
using System.Data.SqlClient;
using System.Reflection;
using ExtCore;
namespace TrlCore {
  [AutoUpdate]
  [SqlTable()]
  public class TrlCore_SqlTable_AriTikl : TrlCore_SqlTable_AriImport {
    public TrlCore_Context context { get { return base.context; } }
    public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
    /// <summary>
    /// Each _CL_ string follows its id; for example, _ID_reason 8867 gives "CL008867".
    /// _ID_ImportRecordId 8690 sits far below the rest, which run from 8856 to 8867.
    /// </summary>
    public const int _ID_date = 8861;
    public const int _ID_idnumber = 8856;
    public const int _ID_ImportRecordId = 8690;
    public const int _ID_keyid = 8860;
    public const int _ID_reason = 8867;
    public const int _ID_time = 8866;
    public const int _ID_username = 8865;
    public const string _CL_date = "CL008861";
    public const string _CL_idnumber = "CL008856";
    public const string _CL_ImportRecordId = "CL008690";
    public const string _CL_keyid = "CL008860";
    public const string _CL_reason = "CL008867";
    public const string _CL_time = "CL008866";
    public const string _CL_username = "CL008865";
    /// <summary>
    /// date and time are separate date-time descriptors, each created on the first read of its
    /// property and cached in its field.
    /// </summary>
    protected ExtCore_DescDateTime _date;
    [ColumnDescriptor()]
    public ExtCore_DescDateTime date
    {
      get
      {
        if (_date == null) {
          _date = CreateDescDateTime(_ID_date, _CL_date, "date");
        }
        return _date;
      }
    }
    protected ExtCore_DescDateTime _time;
    [ColumnDescriptor()]
    public ExtCore_DescDateTime time
    {
      get
      {
        if (_time == null) {
          _time = CreateDescDateTime(_ID_time, _CL_time, "time");
        }
        return _time;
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
        // Creating the identity descriptor also stores it in base.ImportRecordId. This happens
        // once, since later reads skip the null branch.
        if (_ImportRecordId == null) {
          _ImportRecordId = CreateDescInteger_Identity(_ID_ImportRecordId, _CL_ImportRecordId, "ImportRecordId");
          base.ImportRecordId = _ImportRecordId;
        }
        return _ImportRecordId;
      }
    }
    protected ExtCore_DescString _reason;
    [ColumnDescriptor()]
    public ExtCore_DescString reason
    {
      get
      {
        if (_reason == null) {
          // reason and username are both created with length 255.
          _reason = CreateDescString(_ID_reason, _CL_reason, "reason", (255));
        }
        return _reason;
      }
    }
    protected ExtCore_DescString _username;
    [ColumnDescriptor()]
    public ExtCore_DescString username
    {
      get
      {
        if (_username == null) {
          _username = CreateDescString(_ID_username, _CL_username, "username", (255));
        }
        return _username;
      }
    }
    public TrlCore_SqlTable_AriTikl(TrlCore_Context context) : 
        base(context) {
    }
    public TrlCore_SqlTable_AriTikl(TrlCore_Context context, bool flgSelect) : 
        base(context, flgSelect) {
    }
    public TrlCore_SqlTable_AriTikl(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : 
        base(context, sqldatabase) {
    }
    public TrlCore_SqlTable_AriTikl(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : 
        base(context, sqldatabase, flgSelect) {
    }
    public override void CreateDescriptors() {
    }
    public override void DefineConstraints() {
      DefinePassiveConstraint_Foreign(idnumber, "TB008650", "CL008925");
    }
    public override void DefineIndexes() {
      // Indexes idnumber then keyid, the same pair used in AriNote and AriProf.
      DefineIndex(idnumber, keyid);
    }
    [AutoUpdate()]
    protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo() {
      return (GetType().GetProperties(), GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public));
    }
    public override bool IsColumnPresent(ExtCore_DescObj descobj) {
      var vendorversion = VendorVersion;
      // Returns true on both paths, whatever VendorVersion holds.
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
      // Ordering uses base.ImportRecordId, which this class fills only through the ImportRecordId
      // getter.
      SetOrder(base.ImportRecordId);
      SetSqlSelect();
      return strSql;
    }
    public override void SetTableInfo() {
      // The base values are set first and then replaced. TableName is "TB" plus TableId 8651
      // padded to six digits.
      base.SetTableInfo();
      TableName = "TB008651";
      TableId = 8651;
      ViewName = "viewAriTikl";
      ImportName = "Tiklfile";
      DisplayName = "Aristotle Tikl";
      SymbolicName = "AriTikl";
    }
    /// <summary>
    /// Each table class keeps its own static StaticData, so AriNote, AriProf and AriTikl do not
    /// share one object.
    /// </summary>
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
  }
}
