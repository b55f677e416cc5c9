using System.Reflection;
using ExtCore;

namespace TrlCore
{
  [AutoUpdate]
  [SqlTable]
  public class TrlCore_SqlTable_AriCase :
    TrlCore_SqlTable_AriImport
  {
    // BEGIN C4 SPECIFIED
    // END C4 SPECIFIED

    protected ExtCore_DescDateTime _close_date;
    protected ExtCore_DescDateTime _open_date;
    protected ExtCore_DescDateTime _print_date;
    protected ExtCore_DescDateTime _rem_date;
    protected ExtCore_DescDecimal _keyid;
    protected ExtCore_DescDecimal _p_batch_no;
    protected ExtCore_DescInteger _case_num;
    protected ExtCore_DescInteger _idnumber;
    protected ExtCore_DescInteger _ImportRecordId;
    protected ExtCore_DescString _agency;
    protected ExtCore_DescString _case_mail;
    protected ExtCore_DescString _descript;
    protected ExtCore_DescString _letter;
    protected ExtCore_DescString _notes;
    protected ExtCore_DescString _staff;
    protected ExtCore_DescString _status;

    public const int _ID_agency = 8631;
    public const int _ID_case_mail = 8716;
    public const int _ID_case_num = 8801;
    public const int _ID_close_date = 8717;
    public const int _ID_descript = 8802;
    public const int _ID_idnumber = 8718;
    public const int _ID_ImportRecordId = 8765;
    public const int _ID_keyid = 8803;
    public const int _ID_letter = 8731;
    public const int _ID_notes = 8816;
    public const int _ID_open_date = 8719;
    public const int _ID_p_batch_no = 8804;
    public const int _ID_print_date = 8720;
    public const int _ID_rem_date = 8805;
    public const int _ID_staff = 8636;
    public const int _ID_status = 8818;

    public const string _CL_agency = "CL008631";
    public const string _CL_case_mail = "CL008716";
    public const string _CL_case_num = "CL008801";
    public const string _CL_close_date = "CL008717";
    public const string _CL_descript = "CL008802";
    public const string _CL_idnumber = "CL008718";
    public const string _CL_ImportRecordId = "CL008765";
    public const string _CL_keyid = "CL008803";
    public const string _CL_letter = "CL008731";
    public const string _CL_notes = "CL008816";
    public const string _CL_open_date = "CL008719";
    public const string _CL_p_batch_no = "CL008804";
    public const string _CL_print_date = "CL008720";
    public const string _CL_rem_date = "CL008805";
    public const string _CL_staff = "CL008636";
    public const string _CL_status = "CL008818";

    public new TrlCore_Context context => base.context;

    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    public override ExtCore_SqlTableStaticData StaticData => _StaticData;

    [ColumnDescriptor]
    public ExtCore_DescDateTime close_date
    {
      get
      {
        if (_close_date == null)
          _close_date = CreateDescDateTime(_ID_close_date, _CL_close_date, "close_date");
        return _close_date;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescDateTime open_date
    {
      get
      {
        if (_open_date == null)
          _open_date = CreateDescDateTime(_ID_open_date, _CL_open_date, "open_date");
        return _open_date;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescDateTime print_date
    {
      get
      {
        if (_print_date == null)
          _print_date = CreateDescDateTime(_ID_print_date, _CL_print_date, "print_date");
        return _print_date;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescDateTime rem_date
    {
      get
      {
        if (_rem_date == null)
          _rem_date = CreateDescDateTime(_ID_rem_date, _CL_rem_date, "rem_date");
        return _rem_date;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescDecimal keyid
    {
      get
      {
        if (_keyid == null)
          _keyid = CreateDescDecimal(_ID_keyid, _CL_keyid, "keyid");
        return _keyid;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescDecimal p_batch_no
    {
      get
      {
        if (_p_batch_no == null)
          _p_batch_no = CreateDescDecimal(_ID_p_batch_no, _CL_p_batch_no, "p_batch_no");
        return _p_batch_no;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescInteger case_num
    {
      get
      {
        if (_case_num == null)
          _case_num = CreateDescInteger(_ID_case_num, _CL_case_num, "case_num");
        return _case_num;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescInteger idnumber
    {
      get
      {
        if (_idnumber == null)
          _idnumber = CreateDescInteger(_ID_idnumber, _CL_idnumber, "idnumber");
        return _idnumber;
      }
    }
    [ColumnDescriptor]
    public new ExtCore_DescInteger ImportRecordId
    {
      get
      {
        if (_ImportRecordId == null)
          base.ImportRecordId = _ImportRecordId = CreateDescInteger_Identity(_ID_ImportRecordId, _CL_ImportRecordId, "ImportRecordId");
        return _ImportRecordId;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescString agency
    {
      get
      {
        if (_agency == null)
          _agency = CreateDescString(_ID_agency, _CL_agency, "agency", 255);
        return _agency;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescString case_mail
    {
      get
      {
        if (_case_mail == null)
          _case_mail = CreateDescString(_ID_case_mail, _CL_case_mail, "case_mail", 255);
        return _case_mail;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescString descript
    {
      get
      {
        if (_descript == null)
          _descript = CreateDescString(_ID_descript, _CL_descript, "descript", 255);
        return _descript;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescString letter
    {
      get
      {
        if (_letter == null)
          _letter = CreateDescString(_ID_letter, _CL_letter, "letter", 255);
        return _letter;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescString notes
    {
      get
      {
        if (_notes == null)
          _notes = CreateDescString(_ID_notes, _CL_notes, "notes", 64000);
        return _notes;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescString staff
    {
      get
      {
        if (_staff == null)
          _staff = CreateDescString(_ID_staff, _CL_staff, "staff", 255);
        return _staff;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescString status
    {
      get
      {
        if (_status == null)
          _status = CreateDescString(_ID_status, _CL_status, "status", 255);
        return _status;
      }
    }

    public TrlCore_SqlTable_AriCase(TrlCore_Context context)
      : base(context)
    {
    }

    public TrlCore_SqlTable_AriCase(TrlCore_Context context, bool flgSelect)
      : base(context, flgSelect)
    {
    }

    public TrlCore_SqlTable_AriCase(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
      : base(context, sqldatabase)
    {
    }

    public TrlCore_SqlTable_AriCase(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
      : base(context, sqldatabase, flgSelect)
    {
    }
    // BEGIN C7 SPECIFIED
    // END C7 SPECIFIED

    // BEGIN GENERATED BY ExtCoreTableGenerateCommandLine - DO NOT EDIT
    public override void CreateDescriptors()
    {
      // Purposefully Left Intentionally Blank
    }

    public override void DefineConstraints()
    {
      DefinePassiveConstraint_Foreign(idnumber, "TB008650", "CL008925");
    }

    public override void DefineIndexes()
    {
      DefineIndex(idnumber, keyid);
    }

    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
    {
      return
      (
        GetType().GetProperties(),
        GetType().GetFields
        (
          BindingFlags.Instance
            | BindingFlags.Public
            | BindingFlags.NonPublic
        )
      );
    }

    [AutoUpdate]
    public override void RegisterTableReferences()
    {
      // Purposefully Left Intentionally Blank
    }

    public override void SetTableInfo()
    {
      base.SetTableInfo();
      TableName = "TB008645";
      TableId = 8645;
      ViewName = "viewAriCase";
      ImportName = "Casefile";
      DisplayName = "Aristotle Case";
      SymbolicName = "AriCase";
    }

    public override bool IsColumnPresent(ExtCore_DescObj descobj)
    {
      return VendorVersion switch
      {
        9022 => true,
          _ => true,
      };
    }
    // END GENERATED BY ExtCoreTableGenerateCommandLine

    public string SelectRowsForMaster(ExtCore_SqlParm sqlparmIdNumber)
    {
      Where(idnumber, "=", sqlparmIdNumber);
      SetOrder(base.ImportRecordId);
      SetSqlSelect();
      return strSql;
    }

    // BEGIN C6 SPECIFIED
    // END C6 SPECIFIED
  }
}
