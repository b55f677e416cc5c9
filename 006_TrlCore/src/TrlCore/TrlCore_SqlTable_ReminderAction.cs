/*
 * Holds the lookup table of reminder actions: an identity id and a name of up to 50 characters,
 * each descriptor created on first read. Load seeds the table through Load_Detail, which sets only
 * the name before each insert, so the ids come from the identity column in call order.
 * FindbyTypeID turns an id back into its name by scanning the rows already in dtable.
 */
using System;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
  [AutoUpdate]
  [SqlTable]
  public class TrlCore_SqlTable_ReminderAction : TrlCore_SqlTable
  {
    public const int _ID_ReminderActionId = 44951;
    public const int _ID_ReminderActionName = 44953;
    public const string _CL_ReminderActionId = "CL044951";
    public const string _CL_ReminderActionName = "CL044953";

    protected ExtCore_DescInteger _ReminderActionId;
    protected ExtCore_DescString _ReminderActionName;

    public TrlCore_Context context => (TrlCore_Context)base.context;

    public override ExtCore_SqlTableStaticData StaticData => _StaticData;

    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger ReminderActionId
    {
      get
      {
        if (_ReminderActionId == null)
        {
          _ReminderActionId = CreateDescInteger_Identity(_ID_ReminderActionId, _CL_ReminderActionId, "ReminderActionId"
                      );
        }
        return _ReminderActionId;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString ReminderActionName
    {
      get
      {
        if (_ReminderActionName == null)
        {
          _ReminderActionName = CreateDescString(_ID_ReminderActionName, _CL_ReminderActionName, "ReminderActionName",
                      50);
        }
        return _ReminderActionName;
      }
    }

    public TrlCore_SqlTable_ReminderAction(TrlCore_Context context)
      : base(context)
    {
    }

    public TrlCore_SqlTable_ReminderAction(TrlCore_Context context, bool flgSelect)
      : base(context, flgSelect)
    {
    }

    public TrlCore_SqlTable_ReminderAction(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
      : base(context, sqldatabase)
    {
    }

    public TrlCore_SqlTable_ReminderAction(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
      : base(context, sqldatabase, flgSelect)
    {
    }

    public override void CreateDescriptors()
    {
    }

    public string FindbyTypeID(int intId)
    {
      // dtable must be filled first. GetData(i) moves row i into the descriptors, so afterwards
      // the current row is the match or the last row scanned.
      for (int i = 0; i < dtable.Rows.Count; i++)
      {
        GetData(i);
        if (ReminderActionId.Data == intId)
        {
          return ReminderActionName.Text;
        }
      }
      // Returned when nothing matches or the table is empty.
      return "Unknown Reminder Type";
    }

    public override string GetDescription()
    {
      return ReminderActionName.Text + " [" + RecordID + "]";
    }

    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
    {
      Type type = GetType();
      return (type.GetProperties(), type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
    }

    public override void Load(ExtCore_SqlConn sqlconn)
    {
      // Inserts three rows in this order. Nothing here checks for existing names, so each run of
      // Load inserts all three again.
      Load_Detail(sqlconn, "Schedule Meeting");
      Load_Detail(sqlconn, "Send Info");
      Load_Detail(sqlconn, "Send Thank You");
    }

    public void Load_Detail(ExtCore_SqlConn sqlconn, string strName)
    {
      SqlInitialize();
      // Only the name is set; the id is an identity column.
      ReminderActionName.Text = strName;
      SqlInsert(sqlconn);
    }

    [AutoUpdate]
    public override void RegisterTableReferences()
    {
    }

    public override void SetTableInfo()
    {
      // TableId repeats the numeric part of TableName.
      base.TableName = "TB044950";
      base.TableId = 44950;
      base.ViewName = "viewReminderAction";
      base.SymbolicName = "ReminderAction";
      base.DisplayName = "Reminder Action";
      base.TriggersSupplied = true;
      SqlInitialize();
    }
  }
}
