using System.Reflection;
using ExtCore;

namespace TrlCore
{
  [AutoUpdate]
  [SqlTable]
  public class TrlCore_SqlTable_AriBill :
    TrlCore_SqlTable_AriImport
  {
    // BEGIN C4 SPECIFIED
    // END C4 SPECIFIED

    protected ExtCore_DescDateTime _bill_date;
    protected ExtCore_DescDateTime _bill_time;
    protected ExtCore_DescDateTime _print_date;
    protected ExtCore_DescDecimal _keyid;
    protected ExtCore_DescDecimal _p_batch_no;
    protected ExtCore_DescInteger _idnumber;
    protected ExtCore_DescInteger _ImportRecordId;
    protected ExtCore_DescString _bill_code;
    protected ExtCore_DescString _bill_mail;
    protected ExtCore_DescString _letter;
    protected ExtCore_DescString _staff;
    protected ExtCore_DescString _support;

    public const int _ID_bill_code = 8737;
    public const int _ID_bill_date = 8653;
    public const int _ID_bill_mail = 8738;
    public const int _ID_bill_time = 8654;
    public const int _ID_idnumber = 8739;
    public const int _ID_ImportRecordId = 8679;
    public const int _ID_keyid = 8655;
    public const int _ID_letter = 8740;
    public const int _ID_p_batch_no = 8656;
    public const int _ID_print_date = 8741;
    public const int _ID_staff = 8657;
    public const int _ID_support = 8742;

    public const string _CL_bill_code = "CL008737";
    public const string _CL_bill_date = "CL008653";
    public const string _CL_bill_mail = "CL008738";
    public const string _CL_bill_time = "CL008654";
    public const string _CL_idnumber = "CL008739";
    public const string _CL_ImportRecordId = "CL008679";
    public const string _CL_keyid = "CL008655";
    public const string _CL_letter = "CL008740";
    public const string _CL_p_batch_no = "CL008656";
    public const string _CL_print_date = "CL008741";
    public const string _CL_staff = "CL008657";
    public const string _CL_support = "CL008742";

    public new TrlCore_Context context => base.context;

    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    public override ExtCore_SqlTableStaticData StaticData => _StaticData;

    [ColumnDescriptor]
    public ExtCore_DescDateTime bill_date
    {
      get
      {
        if (_bill_date == null)
          _bill_date = CreateDescDateTime(_ID_bill_date, _CL_bill_date, "bill_date");
        return _bill_date;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescDateTime bill_time
    {
      get
      {
        if (_bill_time == null)
          _bill_time = CreateDescDateTime(_ID_bill_time, _CL_bill_time, "bill_time");
        return _bill_time;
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
    public ExtCore_DescString bill_code
    {
      get
      {
        if (_bill_code == null)
          _bill_code = CreateDescString(_ID_bill_code, _CL_bill_code, "bill_code", 255);
        return _bill_code;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescString bill_mail
    {
      get
      {
        if (_bill_mail == null)
          _bill_mail = CreateDescString(_ID_bill_mail, _CL_bill_mail, "bill_mail", 255);
        return _bill_mail;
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
    public ExtCore_DescString support
    {
      get
      {
        if (_support == null)
          _support = CreateDescString(_ID_support, _CL_support, "support", 255);
        return _support;
      }
    }

    public TrlCore_SqlTable_AriBill(TrlCore_Context context)
      : base(context)
    {
    }

    public TrlCore_SqlTable_AriBill(TrlCore_Context context, bool flgSelect)
      : base(context, flgSelect)
    {
    }

    public TrlCore_SqlTable_AriBill(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
      : base(context, sqldatabase)
    {
    }

    public TrlCore_SqlTable_AriBill(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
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
      TableName = "TB008644";
      TableId = 8644;
      ViewName = "viewAriBill";
      ImportName = "Billfile";
      DisplayName = "Aristotle Bill";
      SymbolicName = "AriBill";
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
