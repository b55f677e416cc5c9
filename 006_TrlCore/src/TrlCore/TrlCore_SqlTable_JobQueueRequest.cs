/*
 * Defines a two-column lookup table of job queue requests for the ExtCore table framework and
 * seeds it with four fixed rows. The column descriptors are built lazily from the id and code
 * constants. Load_Detail reuses those same descriptor objects for every row it inserts. Load wraps
 * its Load_Detail calls in an identity-insert window so each row keeps the explicit id it is
 * given. SetTableInfo names the table and ties it to the "License" database.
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
public class TrlCore_SqlTable_JobQueueRequest: TrlCore_SqlTable
{
  /// <summary>
  /// The field is static, so every instance of this table class shares one static-data object,
  /// which the StaticData property returns.
  /// </summary>
  private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();

// Column descriptors
  protected ExtCore.ExtCore_DescInteger _JobQueueRequestId;
  [ExtCore.IdentityKeyAttribute]
  [ExtCore.ColumnDescriptorAttribute]
  public ExtCore.ExtCore_DescInteger JobQueueRequestId { get {
    // The descriptor is created on first access and cached, so later reads, including each
    // Load_Detail call, get the same object.
    if (_JobQueueRequestId == null)
      { _JobQueueRequestId = CreateDescInteger_Identity(_ID_JobQueueRequestId,_CL_JobQueueRequestId,"JobQueueRequestId"); }
    return _JobQueueRequestId;
  } }

  protected ExtCore.ExtCore_DescString _Request;
  [ExtCore.ColumnDescriptorAttribute]
  public ExtCore.ExtCore_DescString Request { get {
    if (_Request == null)
      { _Request = CreateDescString(_ID_Request,_CL_Request,"Request",255); }
    return _Request;
  } }

// IDs and strings for column descriptors in the view
  public const int _ID_JobQueueRequestId = 54261;
  /// <summary>
  /// Each column code is "CL" plus the column id padded to six digits: 54261 gives "CL054261". The
  /// table itself uses 54260 and "TB054260".
  /// </summary>
  public const string _CL_JobQueueRequestId = "CL054261";
  public const int _ID_Request = 54262;
  public const string _CL_Request = "CL054262";

  public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

  // Table constructors
  public TrlCore_SqlTable_JobQueueRequest(TrlCore_Context context) : base(context)
  {
  }

  public TrlCore_SqlTable_JobQueueRequest(TrlCore_Context context,bool flgSelect) : base(context,flgSelect)
  {
  }

  public TrlCore_SqlTable_JobQueueRequest(TrlCore_Context context,ExtCore.ExtCore_SqlDatabase sqldatabase) : base(context,sqldatabase)
  {
  }

  public TrlCore_SqlTable_JobQueueRequest(TrlCore_Context context,ExtCore.ExtCore_SqlDatabase sqldatabase,bool flgSelect) : base(context,sqldatabase,flgSelect)
  {
  }

  public override void CreateTableExtension()
  {
    if (_TableExtension == null)
      { context.global.TableExtensions.GetInstance_JobQueueRequest(this); }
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
    // Identity insert is on while seeding, so the ids passed to Load_Detail (1, 4, 2, 3) are
    // written as given rather than generated. The finally block turns it off again even if an
    // insert throws.
    SetIdentityInsert(sqlconn,true);
    try
    {
      Load_Detail(sqlconn,1,"Cancel");
      Load_Detail(sqlconn,4,"Checkpoint");
      Load_Detail(sqlconn,2,"Pause");
      Load_Detail(sqlconn,3,"Resume");

    }
    finally
    {
      SetIdentityInsert(sqlconn,false);
    }
  }

  // This method gets called once for each row to be inserted
  //   in the table at load time.
  public void Load_Detail(ExtCore.ExtCore_SqlConn sqlconn, int intImportJobQueueRequestId, String strRequest)
  {
    // SqlInitialize runs on every call, before the two column values are set, so each row is
    // inserted from a freshly initialized state.
    SqlInitialize();
    JobQueueRequestId.Data = intImportJobQueueRequestId;
    Request.Text = strRequest;
    SqlInsert(sqlconn);
  }

  [ExtCore.AutoUpdateAttribute]
  public override void RegisterTableReferences()
  {
  }

  // Table information
  public override void SetTableInfo()
  {
    TableName = "TB054260";
    TableId = 54260;
    ViewName = "viewJobQueueRequest";
    DisplayName = "Job Queue Request";
    SymbolicName = "JobQueueRequest";
    TriggersSupplied = true;
    RegisteredDatabasesOnly = true;
    RegisterDatabase("License");
    SqlInitialize();
  }
}
}
