//File ExtCore_SqlTable_ReportPreference.CS
//Generated on 8/22/2019 5:15:11 PM
//Warning:  Do not modify this file, it may be replaced without warning.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Transactions;
//Header Code File
namespace ExtCore
{
  /// <summary>
  /// Table class for per-user report preferences. Each row ties a UserId and ReportId to four
  /// margin values and a PreferenceVersion. The unique constraint allows one row per UserId and
  /// ReportId. FindRow locates the logged-on user's row among the loaded rows.
  /// </summary>
  [Copyright("Copyright (c) Harborline Software LLC.  All rights reserved.")]
  [AutoUpdate]
  [SqlTable]
  public class ExtCore_SqlTable_ReportPreference : ExtCore_SqlTable
  {
    /// <summary>
    /// Shared by all instances of this table class, and returned by the StaticData override.
    /// </summary>
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    private static readonly List<ExtCore_SqlTableReference> __TableReferenceList = new List<ExtCore_SqlTableReference>();
    protected ExtCore_DescInteger _MarginBottom;
    protected ExtCore_DescInteger _MarginLeft;
    protected ExtCore_DescInteger _MarginRight;
    protected ExtCore_DescInteger _MarginTop;
    protected ExtCore_DescInteger _PreferenceVersion;
    protected ExtCore_DescInteger _ReportId;
    protected ExtCore_DescInteger _ReportPreferenceId;
    protected ExtCore_DescInteger _UserId;
    /// <summary>
    /// Column ids. Each _CL_ constant below is "CL" followed by the matching id padded to six
    /// digits, and the two are passed together when each descriptor is created.
    /// </summary>
    public const Int32 _ID_MarginBottom                       = 53142;
    public const Int32 _ID_MarginLeft                         = 53143;
    public const Int32 _ID_MarginRight                        = 53147;
    public const Int32 _ID_MarginTop                          = 53145;
    public const Int32 _ID_PreferenceVersion                  = 53144;
    public const Int32 _ID_ReportId                           = 53148;
    public const Int32 _ID_ReportPreferenceId                 = 53149;
    public const Int32 _ID_UserId                             = 53146;

    public const String _CL_MarginBottom                    = "CL053142";
    public const String _CL_MarginLeft                      = "CL053143";
    public const String _CL_MarginRight                     = "CL053147";
    public const String _CL_MarginTop                       = "CL053145";
    public const String _CL_PreferenceVersion               = "CL053144";
    public const String _CL_ReportId                        = "CL053148";
    public const String _CL_ReportPreferenceId              = "CL053149";
    public const String _CL_UserId                          = "CL053146";

    public new ExtCore_Context context
    {
      get
      {
        return base.context;
      }
    }
    //Static Data Property
    public override ExtCore_SqlTableStaticData StaticData
    {
      get
      {
        return _StaticData;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescInteger MarginBottom
    {
      get
      {
        if (_MarginBottom == null)
          _MarginBottom = CreateDescInteger(_ID_MarginBottom, _CL_MarginBottom, "MarginBottom");
        return _MarginBottom;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescInteger MarginLeft
    {
      get
      {
        if (_MarginLeft == null)
          _MarginLeft = CreateDescInteger(_ID_MarginLeft, _CL_MarginLeft, "MarginLeft");
        return _MarginLeft;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescInteger MarginRight
    {
      get
      {
        if (_MarginRight == null)
          _MarginRight = CreateDescInteger(_ID_MarginRight, _CL_MarginRight, "MarginRight");
        return _MarginRight;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescInteger MarginTop
    {
      get
      {
        if (_MarginTop == null)
          _MarginTop = CreateDescInteger(_ID_MarginTop, _CL_MarginTop, "MarginTop");
        return _MarginTop;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescInteger PreferenceVersion
    {
      get
      {
        if (_PreferenceVersion == null)
          _PreferenceVersion = CreateDescInteger(_ID_PreferenceVersion, _CL_PreferenceVersion, "PreferenceVersion");
        return _PreferenceVersion;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescInteger ReportId
    {
      get
      {
        if (_ReportId == null)
          _ReportId = CreateDescInteger(_ID_ReportId, _CL_ReportId, "ReportId");
        return _ReportId;
      }
    }
    /// <summary>
    /// Identity column, created through CreateDescInteger_Identity rather than CreateDescInteger.
    /// </summary>
    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger ReportPreferenceId
    {
      get
      {
        if (_ReportPreferenceId == null)
          _ReportPreferenceId = CreateDescInteger_Identity(_ID_ReportPreferenceId, _CL_ReportPreferenceId, "ReportPreferenceId");
        return _ReportPreferenceId;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescInteger UserId
    {
      get
      {
        if (_UserId == null)
        {
          _UserId = CreateDescInteger(_ID_UserId, _CL_UserId, "UserId");
          // The user column may hold null. It is still part of the unique pair with ReportId and a
          // foreign key to the User table.
          _UserId.NullAllowed = true;
        }
        return _UserId;
      }
    }
    protected override List<ExtCore_SqlTableReference> _TableReferenceList
    {
      get
      {
        return __TableReferenceList;
      }
    }
    //Constructor
    public ExtCore_SqlTable_ReportPreference(ExtCore_Context context)
      : base(context)
    {
    }
    public ExtCore_SqlTable_ReportPreference(ExtCore_Context context, bool flgSelect)
      : base(context, flgSelect)
    {
    }
    public ExtCore_SqlTable_ReportPreference(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase)
      : base(context, sqldatabase)
    {
    }
    public ExtCore_SqlTable_ReportPreference(ExtCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
      : base(context, sqldatabase, flgSelect)
    {
    }
    public override void CreateDescriptors()
    {
    }
    /// <summary>
    /// Asks the global TableExtensions for this table's extension. The null check skips the request
    /// once _TableExtension is already set.
    /// </summary>
    public override void CreateTableExtension()
    {
      if (_TableExtension == null)
        context.global.TableExtensions.GetInstance_ReportPreference(this);
    }
    public override void DefineConstraints()
    {
      // At most one preference row per UserId and ReportId. UserId must also match the given
      // column of the User table.
      DefineConstraint_Unique(UserId, ReportId);
      DefineConstraint_Foreign(UserId, ExtCore_TableNames.User, "CL011072");
    }
    public override void DefineIndexes()
    {
    }
    /// <summary>
    /// Scans the loaded rows in order, loading each with GetData, and stops at the first row
    /// matching the report id, the version and the logged-on user's id. On a match the descriptors
    /// and drow stay on that row. Without a match, including an empty table where the loop never
    /// runs, drow is set to null, which is how callers tell the two apart. The GetData result is
    /// not checked here.
    /// </summary>
    public void FindRow(Int32 intReportId, Int32 intReportPreferenceVersion)
    {
      Int32 intI;
      for (intI = 0; intI < dtable.Rows.Count; intI++)
      {
        GetData(intI);
        if (ReportId.Data == intReportId)
          if (PreferenceVersion.Data == intReportPreferenceVersion)
            if (UserId.Data == context.global.LogonUserIdFromUserTable)
              break;
      }
      // intI reaches the row count only when the loop ran to the end without a break, meaning no
      // row matched.
      if (intI == dtable.Rows.Count)
      {
        drow = null;
        return;
      }
    }
    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
    {
      // Returns the public properties and all public and non-public instance fields of the runtime
      // type.
      return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
    }
    [AutoUpdate]
    public override void RegisterRelatedTables()
    {
    }
    [AutoUpdate]
    public override void RegisterTableReferences()
    {
    }
    [AutoUpdate]
    public override void RegisterViewModels()
    {
    }
    /// <summary>
    /// Sets the table name, id, view, symbolic and display names, marks triggers as supplied and
    /// export as skipped, and then resets the descriptors with SqlInitialize.
    /// </summary>
    public override void SetTableInfo()
    {
      TableName = ExtCore_TableNames.ReportPreference;
      TableId = 53141;
      ViewName = "viewReportPreference";
      SymbolicName = "ReportPreference";
      DisplayName = "Report Preference";
      TriggersSupplied = true;
      SkipExport = true;
      SqlInitialize();
    }
  }
}
