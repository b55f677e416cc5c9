/*
 * Defines a lookup table of job queue statuses for the ExtCore table framework and seeds it with
 * seven fixed rows. The id and status column descriptors are created lazily from the id and code
 * constants below. Load_Detail reuses them for every inserted row. Load brackets its inserts with
 * identity insert on and off, so each status keeps the explicit id it is given. SetTableInfo names
 * the table, limits it to registered databases and registers "License".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using TrlCore;

namespace TrlCore
{
[ExtCore.AutoUpdateAttribute]
[ExtCore.SqlTableAttribute]
public class TrlCore_SqlTable_JobQueueStatus: TrlCore_SqlTable
{
  /// <summary>
  /// The field is static, so all instances of this table class share one static-data object,
  /// exposed through StaticData.
  /// </summary>
  private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();

// Column descriptors
  protected ExtCore.ExtCore_DescInteger _JobQueueStatusId;
  [ExtCore.IdentityKeyAttribute]
  [ExtCore.ColumnDescriptorAttribute]
  public ExtCore.ExtCore_DescInteger JobQueueStatusId { get {
    // The descriptor is built once on first access and reused after that, including by each
    // Load_Detail call.
    if (_JobQueueStatusId == null)
      { _JobQueueStatusId = CreateDescInteger_Identity(_ID_JobQueueStatusId,_CL_JobQueueStatusId,"JobQueueStatusId"); }
    return _JobQueueStatusId;
  } }

  protected ExtCore.ExtCore_DescString _Status;
  [ExtCore.ColumnDescriptorAttribute]
  public ExtCore.ExtCore_DescString Status { get {
    if (_Status == null)
      { _Status = CreateDescString(_ID_Status,_CL_Status,"Status",255); }
    return _Status;
  } }

// IDs and strings for column descriptors in the view
  public const string _CL_JobQueueStatusId = "CL054254";
  public const string _CL_Status = "CL054255";
  /// <summary>
  /// The column ids follow the table id 54253: 54254 for the key and 54255 for Status. Each code is
  /// "CL" plus the six-digit id.
  /// </summary>
  public const int _ID_JobQueueStatusId = 54254;
  public const int _ID_Status = 54255;

  public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

  // Table constructors
  public TrlCore_SqlTable_JobQueueStatus(TrlCore_Context context) : base(context)
  {
  }

  public TrlCore_SqlTable_JobQueueStatus(TrlCore_Context context,bool flgSelect) : base(context,flgSelect)
  {
  }

  public TrlCore_SqlTable_JobQueueStatus(TrlCore_Context context,ExtCore.ExtCore_SqlDatabase sqldatabase) : base(context,sqldatabase)
  {
  }

  public TrlCore_SqlTable_JobQueueStatus(TrlCore_Context context,ExtCore.ExtCore_SqlDatabase sqldatabase,bool flgSelect) : base(context,sqldatabase,flgSelect)
  {
  }

  public override void CreateTableExtension()
  {
    if (_TableExtension == null)
      { context.global.TableExtensions.GetInstance_JobQueueStatus(this); }
  }

  // Constraint definitions
  public override void DefineConstraints()
  {
  }

  public override ExtCore.ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

  [ExtCore.AutoUpdateAttribute]
  protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() => (GetType().GetProperties(), GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public));

  // Methods to load user data into table
  public override void Load(ExtCore.ExtCore_SqlConn sqlconn)
  {
    // Identity insert must be on for the explicit ids to be stored. The finally block switches it
    // off even when an insert fails partway through the list.
    SetIdentityInsert(sqlconn,true);
    try
    {
      Load_Detail(sqlconn,1,"Queued");
      Load_Detail(sqlconn,2,"Releasing");
      Load_Detail(sqlconn,3,"Running");
      // Insertion order is not id order. "Awaiting Review" is inserted fourth but gets id 7,
      // because every row supplies its own id instead of taking the next identity value.
      Load_Detail(sqlconn,7,"Awaiting Review");
      Load_Detail(sqlconn,4,"Paused");
      Load_Detail(sqlconn,5,"Cancelled");
      Load_Detail(sqlconn,6,"Completed");

    }
    finally
    {
      SetIdentityInsert(sqlconn,false);
    }
  }

  // This method gets called once for each row to be inserted
  //   in the table at load time.
  public void Load_Detail(ExtCore.ExtCore_SqlConn sqlconn, int intImportJobQueueStatusId, String strStatus)
  {
    // SqlInitialize is called for each row before the id and status are assigned and SqlInsert
    // runs.
    SqlInitialize();
    JobQueueStatusId.Data = intImportJobQueueStatusId;
    Status.Text = strStatus;
    SqlInsert(sqlconn);
  }

  [ExtCore.AutoUpdateAttribute]
  public override void RegisterTableReferences()
  {
  }

  // Table information
  public override void SetTableInfo()
  {
    TableName = "TB054253";
    TableId = 54253;
    ViewName = "viewJobQueueStatus";
    DisplayName = "Job Queue Status";
    SymbolicName = "JobQueueStatus";
    TriggersSupplied = true;
    RegisteredDatabasesOnly = true;
    RegisterDatabase("License");
    SqlInitialize();
  }
}
}
