/*
 * Holds the lookup table of reminder methods: an identity id, a separate integer key and a name of
 * up to 50 characters, each descriptor made on first read. Load seeds six rows through
 * Load_Detail, which pairs each name with a fixed key value before inserting. FindByTypeID maps an
 * id to a name by scanning the rows already in dtable.
 */
using System;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
  [AutoUpdate]
  [SqlTable]
  public class TrlCore_SqlTable_ReminderMethod : TrlCore_SqlTable
  {
    public const int _ID_ReminderMethodId = 44909;
    public const int _ID_ReminderMethodKeyId = 44910;
    public const int _ID_ReminderMethodName = 44911;
    public const string _CL_ReminderMethodId = "CL044909";
    public const string _CL_ReminderMethodKeyId = "CL044910";
    public const string _CL_ReminderMethodName = "CL044911";

    protected ExtCore_DescInteger _ReminderMethodId;
    protected ExtCore_DescInteger _ReminderMethodKeyId;
    protected ExtCore_DescString _ReminderMethodName;

    public TrlCore_Context context => (TrlCore_Context)base.context;

    public override ExtCore_SqlTableStaticData StaticData => _StaticData;

    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger ReminderMethodId
    {
      get
      {
        if (_ReminderMethodId == null)
        {
          _ReminderMethodId = CreateDescInteger_Identity(_ID_ReminderMethodId, _CL_ReminderMethodId, "ReminderMethodId"
                      );
        }
        return _ReminderMethodId;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescInteger ReminderMethodKeyId
    {
      get
      {
        if (_ReminderMethodKeyId == null)
        {
          _ReminderMethodKeyId = CreateDescInteger(_ID_ReminderMethodKeyId, _CL_ReminderMethodKeyId, "ReminderMethodKeyId"
                      );
        }
        return _ReminderMethodKeyId;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString ReminderMethodName
    {
      get
      {
        if (_ReminderMethodName == null)
        {
          _ReminderMethodName = CreateDescString(_ID_ReminderMethodName, _CL_ReminderMethodName, "ReminderMethodName",
                      50);
        }
        return _ReminderMethodName;
      }
    }

    public TrlCore_SqlTable_ReminderMethod(TrlCore_Context context)
      : base(context)
    {
    }

    public TrlCore_SqlTable_ReminderMethod(TrlCore_Context context, bool flgSelect)
      : base(context, flgSelect)
    {
    }

    public TrlCore_SqlTable_ReminderMethod(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
      : base(context, sqldatabase)
    {
    }

    public TrlCore_SqlTable_ReminderMethod(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
      : base(context, sqldatabase, flgSelect)
    {
    }

    public override void CreateDescriptors()
    {
    }

    public string FindByTypeID(int intId)
    {
      // dtable must be filled first. Each GetData(i) loads row i into the descriptors, so the last
      // row read stays current.
      for (int i = 0; i < dtable.Rows.Count; i++)
      {
        GetData(i);
        // Compares against ReminderMethodId, not the key, so passing a key value such as 44919
        // finds Email only if the generated id happens to equal it.
        if (ReminderMethodId.Data == intId)
        {
          return ReminderMethodName.Text;
        }
      }
      // Returned when nothing matches or the table is empty.
      return "Unknown Log Type";
    }

    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
    {
      Type type = GetType();
      return (type.GetProperties(), type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
    }

    public override void Load(ExtCore_SqlConn sqlconn)
    {
      // Rows are inserted in this order, so their identity ids follow it. Each key value is stored
      // separately from the generated id.
      Load_Detail(sqlconn, "AutoEmail", 44945);
      Load_Detail(sqlconn, "Email", 44919);
      Load_Detail(sqlconn, "Mail", 44944);
      Load_Detail(sqlconn, "Phone", 44920);
      Load_Detail(sqlconn, "SMS", 44946);
      Load_Detail(sqlconn, "Telepathy", 44947);
    }

    public void Load_Detail(ExtCore_SqlConn sqlconn, string strName, int intValue)
    {
      SqlInitialize();
      ReminderMethodName.Text = strName;
      // The key is stored as given; the id column is left to the identity.
      ReminderMethodKeyId.Data = intValue;
      SqlInsert(sqlconn);
    }

    [AutoUpdate]
    public override void RegisterTableReferences()
    {
    }

    public override void SetTableInfo()
    {
      // TableId repeats the numeric part of TableName.
      base.TableName = "TB044912";
      base.TableId = 44912;
      base.ViewName = "viewReminderMethod";
      base.SymbolicName = "ReminderMethod";
      base.DisplayName = "Reminder Method";
      base.TriggersSupplied = true;
      SqlInitialize();
    }
  }
}
