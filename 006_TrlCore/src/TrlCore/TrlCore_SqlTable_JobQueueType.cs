/*
 * Defines a lookup table of job queue types for the ExtCore table framework and seeds it with
 * sixteen fixed rows, each an explicit id and a description. The descriptors are built lazily. How
 * the Description descriptor is constructed depends on the
 * ExtCore.Include.BackgroundServicesUpdate flag. Description carries a unique constraint, so the
 * seeded descriptions must stay distinct. SetTableInfo marks the table as an independent build
 * type and skips it on export. UpgradeContents defers to UpgradeContents_FromLicense.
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
public class TrlCore_SqlTable_JobQueueType: TrlCore_SqlTable
{
  /// <summary>
  /// The field is static, so one static-data object is shared by every instance and returned by
  /// StaticData.
  /// </summary>
  private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();

// Column descriptors
  protected ExtCore.ExtCore_DescInteger _JobQueueTypeId;
  [ExtCore.IdentityKeyAttribute]
  [ExtCore.ColumnDescriptorAttribute]
  public ExtCore.ExtCore_DescInteger JobQueueTypeId { get {
    // The descriptor is created on first read and cached for all later reads.
    if (_JobQueueTypeId == null)
      { _JobQueueTypeId = CreateDescInteger_Identity(_ID_JobQueueTypeId,_CL_JobQueueTypeId,"JobQueueTypeId"); }
    return _JobQueueTypeId;
  } }

  protected ExtCore.ExtCore_DescString _Description;
  [ExtCore.ColumnDescriptorAttribute]
  public ExtCore.ExtCore_DescString Description { get {
    if (_Description == null) {
#pragma warning disable CS0162 // Unreachable code detected
      if (ExtCore.Include.BackgroundServicesUpdate) {
        _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 255, true, false);
      } else
        _Description = CreateDescString(_ID_Description,_CL_Description,"Description",255);
#pragma warning restore CS0162 // Unreachable code detected
    }
    return _Description;
  } }

// IDs and strings for column descriptors in the view
  public const int _ID_JobQueueTypeId = 54257;
  public const string _CL_JobQueueTypeId = "CL054257";
  public const int _ID_Description = 54258;
  public const string _CL_Description = "CL054258";

  public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

  // Table constructors
  public TrlCore_SqlTable_JobQueueType(TrlCore_Context context) : base(context)
  {
  }

  public TrlCore_SqlTable_JobQueueType(TrlCore_Context context,bool flgSelect) : base(context,flgSelect)
  {
  }

  public TrlCore_SqlTable_JobQueueType(TrlCore_Context context,ExtCore.ExtCore_SqlDatabase sqldatabase) : base(context,sqldatabase)
  {
  }

  public TrlCore_SqlTable_JobQueueType(TrlCore_Context context,ExtCore.ExtCore_SqlDatabase sqldatabase,bool flgSelect) : base(context,sqldatabase,flgSelect)
  {
  }

  public override void CreateTableExtension()
  {
    if (_TableExtension == null)
      { context.global.TableExtensions.GetInstance_JobQueueType(this); }
  }

  // Constraint definitions
  public override void DefineConstraints()
  {
    // Description must be unique. The sixteen descriptions seeded in Load are all different, so
    // any new seeded row needs a description not already in the list.
    DefineConstraint_Unique(Description);
  }

  public override ExtCore.ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

  [ExtCore.AutoUpdateAttribute]
  protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() => (GetType().GetProperties(), GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public));

  // Methods to load user data into table
  public override void Load(ExtCore.ExtCore_SqlConn sqlconn)
  {
    // Identity insert is on so the explicit ids are stored as given. The finally block turns it
    // off again even if one of the sixteen inserts throws.
    SetIdentityInsert(sqlconn,true);
    try
    {
      // The ids fall in separate ranges (1–4, 101–109, 200–201, 300) and are not inserted in id
      // order. Because each row supplies its own id, the gaps between the ranges stay unused.
      Load_Detail(sqlconn,200,"Create Database");
      Load_Detail(sqlconn,300,"Generate FEC Report");
      Load_Detail(sqlconn,4,"Import / Address");
      Load_Detail(sqlconn,1,"Import / Contact");
      Load_Detail(sqlconn,2,"Import / Contribution");
      Load_Detail(sqlconn,3,"Merge / Address");
      Load_Detail(sqlconn,101,"Merge / Contact / By Email");
      Load_Detail(sqlconn,102,"Merge / Contact / By Employee ID");
      Load_Detail(sqlconn,103,"Merge / Contact / By Name and Home Address");
      Load_Detail(sqlconn,104,"Merge / Contact / By Name and Work Address");
      Load_Detail(sqlconn,105,"Merge / Contact / By Cell Phone");
      Load_Detail(sqlconn,106,"Merge / Contact / By Home Phone");
      Load_Detail(sqlconn,109,"Merge / Contact / By Phone (Home or Cell)");
      Load_Detail(sqlconn,107,"Merge / Contact / By SOS Number");
      Load_Detail(sqlconn,108,"Merge / Contact / By User Field 001");
      Load_Detail(sqlconn,201,"Provision Database");

    }
    finally
    {
      SetIdentityInsert(sqlconn,false);
    }
  }

  // This method gets called once for each row to be inserted
  //   in the table at load time.
  public void Load_Detail(ExtCore.ExtCore_SqlConn sqlconn, int intJobQueueTypeId, String strDescription)
  {
    // SqlInitialize runs for each row before the id and description are assigned and the row is
    // inserted.
    SqlInitialize();
    JobQueueTypeId.Data = intJobQueueTypeId;
    Description.Text = strDescription;
    SqlInsert(sqlconn);
  }

  [ExtCore.AutoUpdateAttribute]
  public override void RegisterTableReferences()
  {
  }

  // Table information
  public override void SetTableInfo()
  {
    TableName = "TB054256";
    TableId = 54256;
    ViewName = "viewJobQueueType";
    DisplayName = "Job Queue Type";
    SymbolicName = "JobQueueType";
    TriggersSupplied = true;
    // The table is given the independent build type and excluded from export. It does not register
    // a database the way the request and status tables register "License".
    TableBuildType = (int)ExtCore.ExtCore_Enum_TableType.Independent;
    SkipExport = true;
    SqlInitialize();
  }

  public override void UpgradeContents()
  {
    UpgradeContents_FromLicense();
  }
}
}
