/*
 * Defines the descriptors, names, constraint, index and master-row query for a table of
 * twenty-seven columns, twenty-four of them strings of length 255. As in AriNote and AriTikl, each
 * descriptor is created the first time its property is read, cached in a protected field, and
 * found by the framework through GetReflectionInfo. The identity descriptor is also handed to the
 * base class. SelectRowsForMaster builds SQL text that picks the rows for one idnumber in
 * ImportRecordId order, and one static StaticData object is shared by all instances.
 */
using System.Data.SqlClient;
using System.Reflection;
using ExtCore;
namespace TrlCore {
  [AutoUpdate]
  [SqlTable()]
  public class TrlCore_SqlTable_AriProf : TrlCore_SqlTable_AriImport {
    public TrlCore_Context context { get { return base.context; } }
    public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
    /// <summary>
    /// The ids are listed by name, not by value, and are not consecutive. Each _CL_ string is "CL"
    /// plus its id padded to six digits; for example, _ID_district 8838 gives "CL008838". Adding a
    /// column needs both constants plus a getter that passes them to a Create method.
    /// </summary>
    public const int _ID_district = 8838;
    public const int _ID_ele_status = 8843;
    public const int _ID_idnumber = 8858;
    public const int _ID_ImportRecordId = 8773;
    public const int _ID_keyid = 8859;
    public const int _ID_next_elect = 8842;
    public const int _ID_office = 8837;
    public const int _ID_pol_type = 8836;
    public const int _ID_prof_aa = 8844;
    public const int _ID_prof_aaem = 8823;
    public const int _ID_prof_aaph = 8849;
    public const int _ID_prof_as = 8846;
    public const int _ID_prof_asem = 8825;
    public const int _ID_prof_asph = 8851;
    public const int _ID_prof_do = 8848;
    public const int _ID_prof_doem = 8862;
    public const int _ID_prof_doph = 8822;
    public const int _ID_prof_ld = 8845;
    public const int _ID_prof_ldem = 8824;
    public const int _ID_prof_ldph = 8850;
    public const int _ID_prof_pr = 8847;
    public const int _ID_prof_prem = 8826;
    public const int _ID_prof_prph = 8821;
    public const int _ID_prof_web = 8857;
    public const int _ID_sought = 8840;
    public const int _ID_status = 8839;
    public const int _ID_yr_elected = 8841;
    public const string _CL_district = "CL008838";
    public const string _CL_ele_status = "CL008843";
    public const string _CL_idnumber = "CL008858";
    public const string _CL_ImportRecordId = "CL008773";
    public const string _CL_keyid = "CL008859";
    public const string _CL_next_elect = "CL008842";
    public const string _CL_office = "CL008837";
    public const string _CL_pol_type = "CL008836";
    public const string _CL_prof_aa = "CL008844";
    public const string _CL_prof_aaem = "CL008823";
    public const string _CL_prof_aaph = "CL008849";
    public const string _CL_prof_as = "CL008846";
    public const string _CL_prof_asem = "CL008825";
    public const string _CL_prof_asph = "CL008851";
    public const string _CL_prof_do = "CL008848";
    public const string _CL_prof_doem = "CL008862";
    public const string _CL_prof_doph = "CL008822";
    public const string _CL_prof_ld = "CL008845";
    public const string _CL_prof_ldem = "CL008824";
    public const string _CL_prof_ldph = "CL008850";
    public const string _CL_prof_pr = "CL008847";
    public const string _CL_prof_prem = "CL008826";
    public const string _CL_prof_prph = "CL008821";
    public const string _CL_prof_web = "CL008857";
    public const string _CL_sought = "CL008840";
    public const string _CL_status = "CL008839";
    public const string _CL_yr_elected = "CL008841";
    /// <summary>
    /// keyid is the only decimal column and is created without any precision argument. It is the
    /// second key of the index in DefineIndexes.
    /// </summary>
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
    /// <summary>
    /// idnumber is used in three places: the foreign constraint, the index, and the Where clause in
    /// SelectRowsForMaster. Changing its name or type affects all three.
    /// </summary>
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
    /// <summary>
    /// CreateDescInteger_Identity is used only for ImportRecordId. The getter copies the new
    /// descriptor into base.ImportRecordId on its first run only, since later reads find the field
    /// already set.
    /// </summary>
    protected ExtCore_DescInteger _ImportRecordId;
    [ColumnDescriptor()]
    public ExtCore_DescInteger ImportRecordId
    {
      get
      {
        if (_ImportRecordId == null) {
          _ImportRecordId = CreateDescInteger_Identity(_ID_ImportRecordId, _CL_ImportRecordId, "ImportRecordId");
          base.ImportRecordId = _ImportRecordId;
        }
        return _ImportRecordId;
      }
    }
    /// <summary>
    /// district, like every other string descriptor in this class, is created with length 255.
    /// </summary>
    protected ExtCore_DescString _district;
    [ColumnDescriptor()]
    public ExtCore_DescString district
    {
      get
      {
        if (_district == null) {
          _district = CreateDescString(_ID_district, _CL_district, "district", (255));
        }
        return _district;
      }
    }
    protected ExtCore_DescString _ele_status;
    [ColumnDescriptor()]
    public ExtCore_DescString ele_status
    {
      get
      {
        if (_ele_status == null) {
          _ele_status = CreateDescString(_ID_ele_status, _CL_ele_status, "ele_status", (255));
        }
        return _ele_status;
      }
    }
    /// <summary>
    /// next_elect and yr_elected are declared as string descriptors of length 255, not as date or
    /// integer descriptors.
    /// </summary>
    protected ExtCore_DescString _next_elect;
    [ColumnDescriptor()]
    public ExtCore_DescString next_elect
    {
      get
      {
        if (_next_elect == null) {
          _next_elect = CreateDescString(_ID_next_elect, _CL_next_elect, "next_elect", (255));
        }
        return _next_elect;
      }
    }
    protected ExtCore_DescString _office;
    [ColumnDescriptor()]
    public ExtCore_DescString office
    {
      get
      {
        if (_office == null) {
          _office = CreateDescString(_ID_office, _CL_office, "office", (255));
        }
        return _office;
      }
    }
    protected ExtCore_DescString _pol_type;
    [ColumnDescriptor()]
    public ExtCore_DescString pol_type
    {
      get
      {
        if (_pol_type == null) {
          _pol_type = CreateDescString(_ID_pol_type, _CL_pol_type, "pol_type", (255));
        }
        return _pol_type;
      }
    }
    /// <summary>
    /// The prof_ descriptors come in five stems, aa, as, do, ld and pr, each with a bare, an "em"
    /// and a "ph" form, plus prof_web. Their ids are scattered, from 8821 for prof_prph to 8862 for
    /// prof_doem.
    /// </summary>
    protected ExtCore_DescString _prof_aa;
    [ColumnDescriptor()]
    public ExtCore_DescString prof_aa
    {
      get
      {
        if (_prof_aa == null) {
          _prof_aa = CreateDescString(_ID_prof_aa, _CL_prof_aa, "prof_aa", (255));
        }
        return _prof_aa;
      }
    }
    protected ExtCore_DescString _prof_aaem;
    [ColumnDescriptor()]
    public ExtCore_DescString prof_aaem
    {
      get
      {
        if (_prof_aaem == null) {
          _prof_aaem = CreateDescString(_ID_prof_aaem, _CL_prof_aaem, "prof_aaem", (255));
        }
        return _prof_aaem;
      }
    }
    protected ExtCore_DescString _prof_aaph;
    [ColumnDescriptor()]
    public ExtCore_DescString prof_aaph
    {
      get
      {
        if (_prof_aaph == null) {
          _prof_aaph = CreateDescString(_ID_prof_aaph, _CL_prof_aaph, "prof_aaph", (255));
        }
        return _prof_aaph;
      }
    }
    protected ExtCore_DescString _prof_as;
    [ColumnDescriptor()]
    public ExtCore_DescString prof_as
    {
      get
      {
        if (_prof_as == null) {
          _prof_as = CreateDescString(_ID_prof_as, _CL_prof_as, "prof_as", (255));
        }
        return _prof_as;
      }
    }
    protected ExtCore_DescString _prof_asem;
    [ColumnDescriptor()]
    public ExtCore_DescString prof_asem
    {
      get
      {
        if (_prof_asem == null) {
          _prof_asem = CreateDescString(_ID_prof_asem, _CL_prof_asem, "prof_asem", (255));
        }
        return _prof_asem;
      }
    }
    protected ExtCore_DescString _prof_asph;
    [ColumnDescriptor()]
    public ExtCore_DescString prof_asph
    {
      get
      {
        if (_prof_asph == null) {
          _prof_asph = CreateDescString(_ID_prof_asph, _CL_prof_asph, "prof_asph", (255));
        }
        return _prof_asph;
      }
    }
    protected ExtCore_DescString _prof_do;
    [ColumnDescriptor()]
    public ExtCore_DescString prof_do
    {
      get
      {
        if (_prof_do == null) {
          _prof_do = CreateDescString(_ID_prof_do, _CL_prof_do, "prof_do", (255));
        }
        return _prof_do;
      }
    }
    protected ExtCore_DescString _prof_doem;
    [ColumnDescriptor()]
    public ExtCore_DescString prof_doem
    {
      get
      {
        if (_prof_doem == null) {
          // prof_doem has id 8862, the highest in this class, so its column name is "CL008862".
          _prof_doem = CreateDescString(_ID_prof_doem, _CL_prof_doem, "prof_doem", (255));
        }
        return _prof_doem;
      }
    }
    protected ExtCore_DescString _prof_doph;
    [ColumnDescriptor()]
    public ExtCore_DescString prof_doph
    {
      get
      {
        if (_prof_doph == null) {
          _prof_doph = CreateDescString(_ID_prof_doph, _CL_prof_doph, "prof_doph", (255));
        }
        return _prof_doph;
      }
    }
    protected ExtCore_DescString _prof_ld;
    [ColumnDescriptor()]
    public ExtCore_DescString prof_ld
    {
      get
      {
        if (_prof_ld == null) {
          _prof_ld = CreateDescString(_ID_prof_ld, _CL_prof_ld, "prof_ld", (255));
        }
        return _prof_ld;
      }
    }
    protected ExtCore_DescString _prof_ldem;
    [ColumnDescriptor()]
    public ExtCore_DescString prof_ldem
    {
      get
      {
        if (_prof_ldem == null) {
          _prof_ldem = CreateDescString(_ID_prof_ldem, _CL_prof_ldem, "prof_ldem", (255));
        }
        return _prof_ldem;
      }
    }
    protected ExtCore_DescString _prof_ldph;
    [ColumnDescriptor()]
    public ExtCore_DescString prof_ldph
    {
      get
      {
        if (_prof_ldph == null) {
          _prof_ldph = CreateDescString(_ID_prof_ldph, _CL_prof_ldph, "prof_ldph", (255));
        }
        return _prof_ldph;
      }
    }
    protected ExtCore_DescString _prof_pr;
    [ColumnDescriptor()]
    public ExtCore_DescString prof_pr
    {
      get
      {
        if (_prof_pr == null) {
          _prof_pr = CreateDescString(_ID_prof_pr, _CL_prof_pr, "prof_pr", (255));
        }
        return _prof_pr;
      }
    }
    protected ExtCore_DescString _prof_prem;
    [ColumnDescriptor()]
    public ExtCore_DescString prof_prem
    {
      get
      {
        if (_prof_prem == null) {
          _prof_prem = CreateDescString(_ID_prof_prem, _CL_prof_prem, "prof_prem", (255));
        }
        return _prof_prem;
      }
    }
    protected ExtCore_DescString _prof_prph;
    [ColumnDescriptor()]
    public ExtCore_DescString prof_prph
    {
      get
      {
        if (_prof_prph == null) {
          _prof_prph = CreateDescString(_ID_prof_prph, _CL_prof_prph, "prof_prph", (255));
        }
        return _prof_prph;
      }
    }
    protected ExtCore_DescString _prof_web;
    [ColumnDescriptor()]
    public ExtCore_DescString prof_web
    {
      get
      {
        if (_prof_web == null) {
          _prof_web = CreateDescString(_ID_prof_web, _CL_prof_web, "prof_web", (255));
        }
        return _prof_web;
      }
    }
    protected ExtCore_DescString _sought;
    [ColumnDescriptor()]
    public ExtCore_DescString sought
    {
      get
      {
        if (_sought == null) {
          _sought = CreateDescString(_ID_sought, _CL_sought, "sought", (255));
        }
        return _sought;
      }
    }
    protected ExtCore_DescString _status;
    [ColumnDescriptor()]
    public ExtCore_DescString status
    {
      get
      {
        if (_status == null) {
          _status = CreateDescString(_ID_status, _CL_status, "status", (255));
        }
        return _status;
      }
    }
    protected ExtCore_DescString _yr_elected;
    [ColumnDescriptor()]
    public ExtCore_DescString yr_elected
    {
      get
      {
        if (_yr_elected == null) {
          _yr_elected = CreateDescString(_ID_yr_elected, _CL_yr_elected, "yr_elected", (255));
        }
        return _yr_elected;
      }
    }
    /// <summary>
    /// Each constructor passes its arguments unchanged to the matching base constructor; flgSelect
    /// and sqldatabase are not read in this class.
    /// </summary>
    public TrlCore_SqlTable_AriProf(TrlCore_Context context) : 
        base(context) {
    }
    public TrlCore_SqlTable_AriProf(TrlCore_Context context, bool flgSelect) : 
        base(context, flgSelect) {
    }
    public TrlCore_SqlTable_AriProf(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : 
        base(context, sqldatabase) {
    }
    public TrlCore_SqlTable_AriProf(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : 
        base(context, sqldatabase, flgSelect) {
    }
    /// <summary>
    /// Empty because every descriptor is built by its property getter on first read, not here.
    /// </summary>
    public override void CreateDescriptors() {
    }
    public override void DefineConstraints() {
      // This is the same passive foreign constraint as in AriNote and AriTikl: idnumber points at
      // column "CL008925" of table "TB008650".
      DefinePassiveConstraint_Foreign(idnumber, "TB008650", "CL008925");
    }
    public override void DefineIndexes() {
      // The index keys run idnumber then keyid, so the index leads with the column that
      // SelectRowsForMaster filters on.
      DefineIndex(idnumber, keyid);
    }
    [AutoUpdate()]
    protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo() {
      // GetProperties with no flags returns public properties only. The field call returns every
      // public or non-public instance field, so the protected descriptor fields are included,
      // while the const ids and the static _StaticData are left out.
      return (GetType().GetProperties(), GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public));
    }
    public override bool IsColumnPresent(ExtCore_DescObj descobj) {
      var vendorversion = VendorVersion;
      // The version check changes nothing, since both paths return true; every descriptor is
      // reported present.
      if (vendorversion == (9022)) {
        return true;
      }
      return true;
    }
    [AutoUpdate()]
    public override void RegisterTableReferences() {
    }
    /// <summary>
    /// Sets the filter and the order, runs SetSqlSelect, and returns strSql as it stands
    /// afterwards. The parameter object is handed to Where as is, and its value is not read here.
    /// </summary>
    public string SelectRowsForMaster(ExtCore_SqlParm sqlparmIdNumber) {
      Where(idnumber, "=", sqlparmIdNumber);
      // In this class, base.ImportRecordId is assigned only by the ImportRecordId getter, so
      // whether it is set at this point depends on that getter having run on this instance.
      SetOrder(base.ImportRecordId);
      SetSqlSelect();
      return strSql;
    }
    public override void SetTableInfo() {
      // The base call comes first, so the assignments below replace whatever it set. TableName
      // "TB008735" is "TB" plus TableId 8735 padded to six digits, the same scheme the column
      // names use.
      base.SetTableInfo();
      TableName = "TB008735";
      TableId = 8735;
      ViewName = "viewAriProf";
      ImportName = "Proffile";
      DisplayName = "Aristotle Prof";
      SymbolicName = "AriProf";
    }
    /// <summary>
    /// A single instance per class is created with the type and shared by every AriProf object;
    /// StaticData returns it.
    /// </summary>
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
  }
}
