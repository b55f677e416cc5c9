/*
 * Describes one import table as lazily built column descriptors and supplies the table-specific
 * parts the TrlCore_SqlTable_AriImport base asks for: names, a passive foreign constraint and an
 * index on idnumber, per-vendor-version column presence, a table extension, a join to
 * TrlCore_SqlTable_AriMaster and the generic list columns. Each descriptor property builds its
 * descriptor on first read and caches it. JoinSearchTables joins the master table on idnumber and
 * fills sqlarimaster, which ListGeneric_Select then reads for name columns, so the join must come
 * first. IsColumnPresent always hides the virtual Trl_InvoiceId and, under VendorVersion 9022, a
 * fixed set of column IDs.
 */
using System.Data.SqlClient;
using System.Reflection;
using TrlCore;
using ExtCore;

namespace TrlCore
{
  [AutoUpdate]
  [SqlTable()]
  public class TrlCore_SqlTable_AriExp : TrlCore_SqlTable_AriImport
  {
    /// <summary>
    /// Hides the base's static data, so all instances of this class share this one object through
    /// the StaticData override.
    /// </summary>
    new static readonly private ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    /// <summary>
    /// Re-exposes the inherited context under the TrlCore_Context type, which CreateTableExtension
    /// and Join_AriMaster use.
    /// </summary>
    public new TrlCore_Context context => base.context;
    public override ExtCore_SqlTableStaticData StaticData => _StaticData;

    /// <summary>
    /// Null until Join_AriMaster runs; after that it holds the joined master table whose columns
    /// ListGeneric_Select reads.
    /// </summary>
    public TrlCore_SqlTable_AriMaster sqlarimaster;
    /// <summary>
    /// Each _ID_ value pairs with a _CL_ name that is "CL" plus the ID padded to six digits (8707
    /// gives "CL008707"); IsColumnPresent compares raw ID numbers, so a changed ID must be changed
    /// there as well.
    /// </summary>
    public const int _ID_amendment = 8707;
    public const int _ID_amount = 8784;
    public const int _ID_approve = 8709;
    public const int _ID_bchk = 8790;
    public const int _ID_check_no = 8788;
    public const int _ID_chk_status = 8705;
    public const int _ID_credit = 8702;
    public const int _ID_date = 8700;
    public const int _ID_e_batch_id = 8789;
    public const int _ID_fec_id = 8792;
    public const int _ID_idnumber = 8783;
    public const int _ID_ImportRecordId = 8685;
    public const int _ID_item_no = 8787;
    public const int _ID_keyid = 8699;
    public const int _ID_kind = 8701;
    public const int _ID_loan_no = 8708;
    public const int _ID_on_1099 = 8791;
    public const int _ID_overlimit = 8728;
    public const int _ID_period = 8786;
    public const int _ID_plantamt1 = 8798;
    public const int _ID_plantamt2 = 8714;
    public const int _ID_plantamt3 = 8799;
    public const int _ID_plantamt4 = 8715;
    public const int _ID_plantamt5 = 8800;
    public const int _ID_plantamt6 = 8633;
    public const int _ID_plantamt7 = 8634;
    public const int _ID_plantamt8 = 8632;
    public const int _ID_plantid1 = 8794;
    public const int _ID_plantid2 = 8710;
    public const int _ID_plantid3 = 8795;
    public const int _ID_plantid4 = 8711;
    public const int _ID_plantid5 = 8796;
    public const int _ID_plantid6 = 8712;
    public const int _ID_plantid7 = 8797;
    public const int _ID_plantid8 = 8713;
    public const int _ID_purpose = 8703;
    public const int _ID_reported = 8704;
    public const int _ID_request = 8793;
    public const int _ID_SkipImport = 7766;
    public const int _ID_statement = 8706;
    public const int _ID_time = 8785;
    public const int _ID_Trl_InvoiceId = 9076;
    public const int _ID_userid = 8813;
    public const string _CL_amendment = "CL008707";
    public const string _CL_amount = "CL008784";
    public const string _CL_approve = "CL008709";
    public const string _CL_bchk = "CL008790";
    public const string _CL_check_no = "CL008788";
    public const string _CL_chk_status = "CL008705";
    public const string _CL_credit = "CL008702";
    public const string _CL_date = "CL008700";
    public const string _CL_e_batch_id = "CL008789";
    public const string _CL_fec_id = "CL008792";
    public const string _CL_idnumber = "CL008783";
    public const string _CL_ImportRecordId = "CL008685";
    public const string _CL_item_no = "CL008787";
    public const string _CL_keyid = "CL008699";
    public const string _CL_kind = "CL008701";
    public const string _CL_loan_no = "CL008708";
    public const string _CL_on_1099 = "CL008791";
    public const string _CL_overlimit = "CL008728";
    public const string _CL_period = "CL008786";
    public const string _CL_plantamt1 = "CL008798";
    public const string _CL_plantamt2 = "CL008714";
    public const string _CL_plantamt3 = "CL008799";
    public const string _CL_plantamt4 = "CL008715";
    public const string _CL_plantamt5 = "CL008800";
    public const string _CL_plantamt6 = "CL008633";
    public const string _CL_plantamt7 = "CL008634";
    public const string _CL_plantamt8 = "CL008632";
    public const string _CL_plantid1 = "CL008794";
    public const string _CL_plantid2 = "CL008710";
    public const string _CL_plantid3 = "CL008795";
    public const string _CL_plantid4 = "CL008711";
    public const string _CL_plantid5 = "CL008796";
    public const string _CL_plantid6 = "CL008712";
    public const string _CL_plantid7 = "CL008797";
    public const string _CL_plantid8 = "CL008713";
    public const string _CL_purpose = "CL008703";
    public const string _CL_reported = "CL008704";
    public const string _CL_request = "CL008793";
    public const string _CL_SkipImport = "CL007766";
    public const string _CL_statement = "CL008706";
    public const string _CL_time = "CL008785";
    public const string _CL_Trl_InvoiceId = "CL009076";
    public const string _CL_userid = "CL008813";
    /// <summary>
    /// One cached descriptor per column, null until the property of the same name is first read.
    /// </summary>
    protected ExtCore_DescBool _bchk;
    protected ExtCore_DescBool _on_1099;
    protected ExtCore_DescBool _SkipImport;
    protected ExtCore_DescDateTime _approve;
    protected ExtCore_DescDateTime _date;
    protected ExtCore_DescDateTime _request;
    protected ExtCore_DescDateTime _statement;
    protected ExtCore_DescDateTime _time;
    protected ExtCore_DescDecimal _amount;
    protected ExtCore_DescDecimal _credit;
    protected ExtCore_DescDecimal _e_batch_id;
    protected ExtCore_DescDecimal _keyid;
    protected ExtCore_DescDecimal _plantamt1;
    protected ExtCore_DescDecimal _plantamt2;
    protected ExtCore_DescDecimal _plantamt3;
    protected ExtCore_DescDecimal _plantamt4;
    protected ExtCore_DescDecimal _plantamt5;
    protected ExtCore_DescDecimal _plantamt6;
    protected ExtCore_DescDecimal _plantamt7;
    protected ExtCore_DescDecimal _plantamt8;
    protected ExtCore_DescInteger _idnumber;
    protected ExtCore_DescInteger _ImportRecordId;
    protected ExtCore_DescInteger _Trl_InvoiceId;
    protected ExtCore_DescString _amendment;
    protected ExtCore_DescString _check_no;
    protected ExtCore_DescString _chk_status;
    protected ExtCore_DescString _fec_id;
    protected ExtCore_DescString _item_no;
    protected ExtCore_DescString _kind;
    protected ExtCore_DescString _loan_no;
    protected ExtCore_DescString _overlimit;
    protected ExtCore_DescString _period;
    protected ExtCore_DescString _plantid1;
    protected ExtCore_DescString _plantid2;
    protected ExtCore_DescString _plantid3;
    protected ExtCore_DescString _plantid4;
    protected ExtCore_DescString _plantid5;
    protected ExtCore_DescString _plantid6;
    protected ExtCore_DescString _plantid7;
    protected ExtCore_DescString _plantid8;
    protected ExtCore_DescString _purpose;
    protected ExtCore_DescString _reported;
    protected ExtCore_DescString _userid;

    [ColumnDescriptor]
    public ExtCore_DescBool bchk
      => _bchk ?? (_bchk = CreateDescBool(_ID_bchk, _CL_bchk, "bchk"));

    [ColumnDescriptor]
    public ExtCore_DescBool on_1099
      => _on_1099 ?? (_on_1099 = CreateDescBool(_ID_on_1099, _CL_on_1099, "on_1099"));

    [ColumnDescriptor]
    public ExtCore_DescBool SkipImport
      => _SkipImport ?? (base.SkipImport = _SkipImport = CreateDescBool(_ID_SkipImport, _CL_SkipImport, "SkipImport", true));

    [ColumnDescriptor]
    public ExtCore_DescDateTime approve
      => _approve ?? (_approve = CreateDescDateTime(_ID_approve, _CL_approve, "approve"));

    [ColumnDescriptor]
    public ExtCore_DescDateTime date
      => _date ?? (_date = CreateDescDateTime(_ID_date, _CL_date, "date"));

    [ColumnDescriptor]
    public ExtCore_DescDateTime request
      => _request ?? (_request = CreateDescDateTime(_ID_request, _CL_request, "request"));

    [ColumnDescriptor]
    public ExtCore_DescDateTime statement
      => _statement ?? (_statement = CreateDescDateTime(_ID_statement, _CL_statement, "statement"));

    [ColumnDescriptor]
    public ExtCore_DescDateTime time
      => _time ?? (_time = CreateDescDateTime(_ID_time, _CL_time, "time"));

    /// <summary>
    /// The amount-style columns (amount, credit, plantamt1 to plantamt8) pass 2 as an extra
    /// argument, while keyid and e_batch_id use the shorter call.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescDecimal amount
      => _amount ?? (_amount = CreateDescDecimal(_ID_amount, _CL_amount, "amount", 2));

    [ColumnDescriptor]
    public ExtCore_DescDecimal credit
      => _credit ?? (_credit = CreateDescDecimal(_ID_credit, _CL_credit, "credit", 2));

    [ColumnDescriptor]
    public ExtCore_DescDecimal e_batch_id
      => _e_batch_id ?? (_e_batch_id = CreateDescDecimal(_ID_e_batch_id, _CL_e_batch_id, "e_batch_id"));

    [ColumnDescriptor]
    public ExtCore_DescDecimal keyid
      => _keyid ?? (_keyid = CreateDescDecimal(_ID_keyid, _CL_keyid, "keyid"));

    [ColumnDescriptor]
    public ExtCore_DescDecimal plantamt1
      => _plantamt1 ?? (_plantamt1 = CreateDescDecimal(_ID_plantamt1, _CL_plantamt1, "plantamt1", 2));

    [ColumnDescriptor]
    public ExtCore_DescDecimal plantamt2
      => _plantamt2 ?? (_plantamt2 = CreateDescDecimal(_ID_plantamt2, _CL_plantamt2, "plantamt2", 2));

    [ColumnDescriptor]
    public ExtCore_DescDecimal plantamt3
      => _plantamt3 ?? (_plantamt3 = CreateDescDecimal(_ID_plantamt3, _CL_plantamt3, "plantamt3", 2));

    [ColumnDescriptor]
    public ExtCore_DescDecimal plantamt4
      => _plantamt4 ?? (_plantamt4 = CreateDescDecimal(_ID_plantamt4, _CL_plantamt4, "plantamt4", 2));

    [ColumnDescriptor]
    public ExtCore_DescDecimal plantamt5
      => _plantamt5 ?? (_plantamt5 = CreateDescDecimal(_ID_plantamt5, _CL_plantamt5, "plantamt5", 2));

    [ColumnDescriptor]
    public ExtCore_DescDecimal plantamt6
      => _plantamt6 ?? (_plantamt6 = CreateDescDecimal(_ID_plantamt6, _CL_plantamt6, "plantamt6", 2));

    [ColumnDescriptor]
    public ExtCore_DescDecimal plantamt7
      => _plantamt7 ?? (_plantamt7 = CreateDescDecimal(_ID_plantamt7, _CL_plantamt7, "plantamt7", 2));

    [ColumnDescriptor]
    public ExtCore_DescDecimal plantamt8
      => _plantamt8 ?? (_plantamt8 = CreateDescDecimal(_ID_plantamt8, _CL_plantamt8, "plantamt8", 2));

    [ColumnDescriptor]
    public ExtCore_DescInteger idnumber
      => _idnumber ?? (_idnumber = CreateDescInteger(_ID_idnumber, _CL_idnumber, "idnumber"));

    [ColumnDescriptor]
    public ExtCore_DescInteger ImportRecordId
      => _ImportRecordId ?? (base.ImportRecordId = _ImportRecordId = CreateDescInteger_Identity(_ID_ImportRecordId, _CL_ImportRecordId, "ImportRecordId"));

    /// <summary>
    /// Virtual column: it is built like the others, but IsColumnPresent always returns false for
    /// it, so code that consults that method treats it as absent.
    /// </summary>
    [VirtualColumnDescriptor()]
    public ExtCore_DescInteger Trl_InvoiceId
    {
      get
      {
        if (_Trl_InvoiceId == null)
        {
          _Trl_InvoiceId = CreateDescInteger(_ID_Trl_InvoiceId, _CL_Trl_InvoiceId, "Trl_InvoiceId");
          // The derivation text is set only when the descriptor is first created, so every later
          // read returns the same configured object.
          _Trl_InvoiceId.Derivation = "0";
        }
        return _Trl_InvoiceId;
      }
    }

    /// <summary>
    /// Every string column in this class passes 255 as the last argument.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescString amendment
      => _amendment ?? (_amendment = CreateDescString(_ID_amendment, _CL_amendment, "amendment", 255));

    [ColumnDescriptor]
    public ExtCore_DescString check_no
      => _check_no ?? (_check_no = CreateDescString(_ID_check_no, _CL_check_no, "check_no", 255));

    [ColumnDescriptor]
    public ExtCore_DescString chk_status
      => _chk_status ?? (_chk_status = CreateDescString(_ID_chk_status, _CL_chk_status, "chk_status", 255));

    [ColumnDescriptor]
    public ExtCore_DescString fec_id
      => _fec_id ?? (_fec_id = CreateDescString(_ID_fec_id, _CL_fec_id, "fec_id", 255));

    [ColumnDescriptor]
    public ExtCore_DescString item_no
      => _item_no ?? (_item_no = CreateDescString(_ID_item_no, _CL_item_no, "item_no", 255));

    [ColumnDescriptor]
    public ExtCore_DescString kind
      => _kind ?? (_kind = CreateDescString(_ID_kind, _CL_kind, "kind", 255));

    [ColumnDescriptor]
    public ExtCore_DescString loan_no
      => _loan_no ?? (_loan_no = CreateDescString(_ID_loan_no, _CL_loan_no, "loan_no", 255));

    [ColumnDescriptor]
    public ExtCore_DescString overlimit
      => _overlimit ?? (_overlimit = CreateDescString(_ID_overlimit, _CL_overlimit, "overlimit", 255));

    [ColumnDescriptor]
    public ExtCore_DescString period
      => _period ?? (_period = CreateDescString(_ID_period, _CL_period, "period", 255));

    [ColumnDescriptor]
    public ExtCore_DescString plantid1
      => _plantid1 ?? (_plantid1 = CreateDescString(_ID_plantid1, _CL_plantid1, "plantid1", 255));

    [ColumnDescriptor]
    public ExtCore_DescString plantid2
      => _plantid2 ?? (_plantid2 = CreateDescString(_ID_plantid2, _CL_plantid2, "plantid2", 255));

    [ColumnDescriptor]
    public ExtCore_DescString plantid3
      => _plantid3 ?? (_plantid3 = CreateDescString(_ID_plantid3, _CL_plantid3, "plantid3", 255));

    [ColumnDescriptor]
    public ExtCore_DescString plantid4
      => _plantid4 ?? (_plantid4 = CreateDescString(_ID_plantid4, _CL_plantid4, "plantid4", 255));

    [ColumnDescriptor]
    public ExtCore_DescString plantid5
      => _plantid5 ?? (_plantid5 = CreateDescString(_ID_plantid5, _CL_plantid5, "plantid5", 255));

    [ColumnDescriptor]
    public ExtCore_DescString plantid6
      => _plantid6 ?? (_plantid6 = CreateDescString(_ID_plantid6, _CL_plantid6, "plantid6", 255));

    [ColumnDescriptor]
    public ExtCore_DescString plantid7
      => _plantid7 ?? (_plantid7 = CreateDescString(_ID_plantid7, _CL_plantid7, "plantid7", 255));

    [ColumnDescriptor]
    public ExtCore_DescString plantid8
      => _plantid8 ?? (_plantid8 = CreateDescString(_ID_plantid8, _CL_plantid8, "plantid8", 255));

    [ColumnDescriptor]
    public ExtCore_DescString purpose
      => _purpose ?? (_purpose = CreateDescString(_ID_purpose, _CL_purpose, "purpose", 255));

    [ColumnDescriptor]
    public ExtCore_DescString reported
      => _reported ?? (_reported = CreateDescString(_ID_reported, _CL_reported, "reported", 255));

    [ColumnDescriptor]
    public ExtCore_DescString userid
      => _userid ?? (_userid = CreateDescString(_ID_userid, _CL_userid, "userid", 255));

    public TrlCore_SqlTable_AriExp(TrlCore_Context context) : base(context)
    {
    }

    public TrlCore_SqlTable_AriExp(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
    {
    }

    public TrlCore_SqlTable_AriExp(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
    {
    }

    public TrlCore_SqlTable_AriExp(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
    {
    }

    /// <summary>
    /// Left empty because each descriptor is created by its property on first read.
    /// </summary>
    override public void CreateDescriptors()
    {
    }

    /// <summary>
    /// Asks the global table-extension registry for this table's extension only while
    /// _TableExtension is still null, so a call once an extension is attached does nothing.
    /// </summary>
    override public void CreateTableExtension()
    {
      if (_TableExtension == null)
      {
        context.global.TableExtensions.GetInstance_AriExp(this);
      }
    }

    override public void DefineConstraints()
    {
      // Passive foreign constraint from idnumber to a column of another table, both given as coded
      // names in the same TB/CL form as this class's own names.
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
    /// Decides per descriptor whether its column exists for the current VendorVersion.
    /// </summary>
    override public bool IsColumnPresent(ExtCore_DescObj descobj)
    {
      // Checked before the version switch, so Trl_InvoiceId is absent under every vendor version.
      if (descobj == Trl_InvoiceId) return false;
      switch (VendorVersion)
      {
        case 9022:
          // Matches on the numeric column ID, not on the descriptor object; for example plantamt6
          // has ID 8633 and userid 8813, so under version 9022 both report absent.
          switch (descobj.ColumnId)
          {
            // The twenty IDs listed are those of plantamt1 to plantamt8, plantid1 to plantid8,
            // loan_no, approve, request and userid; any other ID falls to the default and stays
            // present.
            case 8632:
            case 8633:
            case 8634:
            case 8708:
            case 8709:
            case 8710:
            case 8711:
            case 8712:
            case 8713:
            case 8714:
            case 8715:
            case 8793:
            case 8794:
            case 8795:
            case 8796:
            case 8797:
            case 8798:
            case 8799:
            case 8800:
            case 8813:
              return false;
            default:
              return true;
          }
        // Any other VendorVersion keeps every column except Trl_InvoiceId.
        default:
          return true;
      }
    }

    /// <summary>
    /// Creates a fresh master table on the same context and joins it on equal idnumber columns; a
    /// second call on the same instance throws instead of adding a duplicate join.
    /// </summary>
    public TrlCore_SqlTable_AriMaster Join_AriMaster()
    {
      if (sqlarimaster != null)
        throw new ExtCore_Exception("redundant join request");

      sqlarimaster = new TrlCore_SqlTable_AriMaster(context);
      // The join is given as SQL column names taken from each table's idnumber descriptor.
      Join(sqlarimaster, idnumber.SqlColName, sqlarimaster.idnumber.SqlColName);
      return sqlarimaster;
    }

    /// <summary>
    /// Search queries always get the master join, which ListGeneric_Select depends on.
    /// </summary>
    override public void JoinSearchTables()
    {
      Join_AriMaster();
    }

    /// <summary>
    /// Column list for the generic listing; the last two come from the joined master table, so
    /// sqlarimaster must already be set by Join_AriMaster, as JoinSearchTables does.
    /// </summary>
    override public void ListGeneric_Select()
    {
      SelectColumn(idnumber);
      // Selects the base's SkipImport descriptor, which is the same object as this class's
      // SkipImport once that getter has run.
      SelectColumn(base.SkipImport);
      SelectColumn(date);
      SelectColumn(amount);
      SelectColumn(period);
      SelectColumn(kind);
      SelectColumn(purpose);
      SelectColumn(check_no);
      SelectColumn(sqlarimaster.last_name);
      SelectColumn(sqlarimaster.first_name);
    }

    [AutoUpdate]
    override public void RegisterTableReferences()
    {
    }

    public string SelectRowsForMaster(ExtCore_SqlParm sqlparmIdNumber)
    {

      // Limits rows to the given idnumber parameter and orders them by import record ID before the
      // base builds the SELECT into strSql.
      Where(idnumber, "=", sqlparmIdNumber);

      SetOrder(base.ImportRecordId);

      SetSqlSelect();

      return strSql;
    }

    override public void SetTableInfo()
    {
      // Base setup runs first so these assignments override it; TableId 8733 and TableName
      // "TB008733" follow the same padding as the column names.
      base.SetTableInfo();
      TableName = "TB008733";
      TableId = 8733;
      ViewName = "viewAriExp";
      ImportName = "expfile";
      DisplayName = "Aristotle Exp";
      SymbolicName = "AriExp";
    }
  }
}
