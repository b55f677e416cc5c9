/*
 * Defines a SQL table of backup types, keyed by an identity integer and holding a unique
 * description. Its two column descriptors are created on first property access. When loaded, the
 * table is seeded with three rows, Full, Differential and Log, with fixed ids 1, 2 and 3.
 * SetTableInfo limits the table to the registered "License" database.
 */
using System.Diagnostics.Contracts;
using ExtCore;
using System.Reflection;

namespace TrlCore
{
  #region SqlTable_TrlCore_SqlBackupType
  [SqlTable]
  [AutoUpdate]
  public class TrlCore_SqlTable_SqlBackupType : TrlCore_SqlTable
  {
    /// <summary>
    /// Static, so one instance is shared by every object of this table class and returned through
    /// StaticData.
    /// </summary>
    static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    /// <summary>
    /// As a public instance field, this is included in the field list that GetReflectionInfo
    /// returns.
    /// </summary>
    public string strRef1 = "BackupFunction";

    public new TrlCore_Context context
    {
      get
      {
        // The "as" cast yields null if the base context is not a TrlCore_Context.
        return base.context as TrlCore_Context;
      }
    }

    /// <summary>
    /// Get Table-specific static item
    /// </summary>
    public override ExtCore_SqlTableStaticData StaticData
    {
      get
      {
        return _StaticData;
      }
    }

    #region Descriptor Objs
    protected ExtCore_DescInteger _SqlBackupTypeId;          
    public const int _ID_SqlBackupTypeId = 57498;
    public const string _CL_SqlBackupTypeId = "CL057498";

    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger SqlBackupTypeId
    {
      get
      {
        // The identity descriptor is created once and reused on later reads.
        if (_SqlBackupTypeId == null) _SqlBackupTypeId = CreateDescInteger_Identity(_ID_SqlBackupTypeId, _CL_SqlBackupTypeId, "SqlBackupTypeId");
        return _SqlBackupTypeId;
      }
    }

    protected ExtCore_DescString _Description;
    public const int _ID_Description = 57499;
    public const string _CL_Description = "CL057499";

    [ColumnDescriptor]
    public ExtCore_DescString Description
    {
      get
      {
        // Description values are limited to 255 characters.
        if (_Description == null) _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 255);
        return _Description;
      }
    }
    #endregion Descriptor Objs

    #region Constructors
    public TrlCore_SqlTable_SqlBackupType(TrlCore_Context context) : base(context) { }
    public TrlCore_SqlTable_SqlBackupType(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
    public TrlCore_SqlTable_SqlBackupType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
    public TrlCore_SqlTable_SqlBackupType(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }
    #endregion Constructors    

    /// <summary>
    /// Define Constraints
    /// </summary>
    public override void DefineConstraints()
    {
      // No two rows may share a Description, so each backup type name appears once.
      DefineConstraint_Unique(Description);
    }

    /// <summary>
    /// Get the Reflection Info
    /// </summary>
    [AutoUpdate]
    protected override( PropertyInfo[], 
                        FieldInfo [] ) GetReflectionInfo()
    { 
      PropertyInfo[] arrPropertyInfo = GetType().GetProperties();
      // The binding flags also return non-public instance fields, such as the backing descriptors
      // _SqlBackupTypeId and _Description.
      FieldInfo[] arrFieldInfos = GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);  
      return(arrPropertyInfo, arrFieldInfos);
    }

    /// <summary>
    /// Load the Data
    /// </summary>
    public override void Load(ExtCore_SqlConn sqlconn)
    {
      // Identity insert is enabled so the seeded rows keep their explicit ids. The finally block
      // switches it off even if an insert throws.
      SetIdentityInsert(sqlconn, true);
      try
      {
        Load_Detail(sqlconn, "Full", 1);
        Load_Detail(sqlconn, "Differential", 2);
        Load_Detail(sqlconn, "Log", 3);
      }
      finally
      {
        SetIdentityInsert(sqlconn, false);
      }
    }

    public void Load_Detail(ExtCore_SqlConn sqlconn, string strDescription, int intSqlBackupTypeId)
    {
      // SqlInitialize is called before each row, so every insert starts from an initialized state.
      SqlInitialize();
      Description.Text = strDescription;
      // The id is written explicitly, for example 3 for "Log", rather than generated by the
      // database.
      SqlBackupTypeId.Data = intSqlBackupTypeId;
      SqlInsert(sqlconn);
    }

    /// <summary>
    /// Register Table References
    /// </summary>
    [AutoUpdate]
    public override void RegisterTableReferences()
    {
    }

    /// <summary>
    /// Initialization for characteristics of the Sql Table.
    /// </summary>
    public override void SetTableInfo()
    {
      TableName = "TB057500";
      TableId = 57500;
      ViewName = "viewSqlBackupType";
      DisplayName = "SQL Backup Type";
      SymbolicName = "SqlBackupType";
      TriggersSupplied = true;
      RegisteredDatabasesOnly = true;
      // Because RegisteredDatabasesOnly is true, this table is created only in the registered
      // "License" database.
      RegisterDatabase("License");                  //only in license database

      SqlInitialize();                               
    }
  }
  #endregion SqlTable_TrlCore_SqlBackupType
}
