/*
 * Describes the duration unit lookup table and seeds it with four fixed rows whose identity values
 * are supplied by hand. Load switches identity insert on, writes Day, Week, Month and Year through
 * Load_Detail, and switches it off again in a finally block. SetTableInfo also sets a build type
 * and marks the table to be skipped on export, and UpgradeContents hands off to the license-based
 * upgrade.
 */
using System;
using System.Linq;
using System.Reflection;
using ExtCore;

namespace TrlCore
  {
  [AutoUpdate ()]
  [SqlTable ()]
  public class TrlCore_SqlTable_DurationUnit : TrlCore_SqlTable
    {

    // class variables
    protected ExtCore_DescInteger       _DurationUnitId = null;              // DurationUnitId
    protected ExtCore_DescInteger       _Sequence = null;                    // Sequence
    protected ExtCore_DescString        _Description = null;                // Description

    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData ();

    // define primary key IDs
    public const int                    _ID_Description = 52516;
    public const int                    _ID_DurationUnitId = 52517;
    public const int                    _ID_Sequence = 52526;

    // define descriptor symbols
    public const string                    _CL_Description = "CL052516";
    public const string                    _CL_DurationUnitId = "CL052517";
    public const string                    _CL_Sequence = "CL052526";

    // properties

    public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

    public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }      // indicates data loaded from static memory

    [IdentityKey ()]
    [ColumnDescriptor ()]
    public ExtCore_DescInteger            DurationUnitId
      {
      get
        {
        if (_DurationUnitId == null)
          {
          // Marked as the identity key, yet Load_Detail assigns it directly, which is why Load
          // wraps the inserts in identity insert.
          _DurationUnitId = CreateDescInteger_Identity (_ID_DurationUnitId, _CL_DurationUnitId, "DurationUnitId");
          }
        return (_DurationUnitId);
        }
      }

    [ColumnDescriptor ()]
    public ExtCore_DescInteger            Sequence
      {
      get
        {
        if (_Sequence == null)
          {
          // Sequence orders the rows separately from their IDs: Day 1, Week 7, Month 30, Year 365,
          // while the IDs run 52520, 52521, 52518, 52519.
          _Sequence = CreateDescInteger (_ID_Sequence, _CL_Sequence, "Sequence");
          }
        return (_Sequence);
        }
      }

    [ColumnDescriptor ()]
    public ExtCore_DescString        Description
      {
      get
        {
        if (_Description == null)
          {
          _Description = CreateDescString (_ID_Description, _CL_Description, "Description", 255);
          }
        return (_Description);
        }
      }

    // constructor
    public TrlCore_SqlTable_DurationUnit (TrlCore_Context context) : base (context)
      {
      // nothing to do
      }

    // constructor
    public TrlCore_SqlTable_DurationUnit (TrlCore_Context context, bool flgSelect) : base (context, flgSelect)
      {
      // nothing to do
      }

    // constructor
    public TrlCore_SqlTable_DurationUnit (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base (context, sqldatabase)
      {
      // nothing to do
      }

    // constructor
    public TrlCore_SqlTable_DurationUnit (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base (context, sqldatabase, flgSelect)
      {
      // nothing to do
      }

    /// <summary>
    /// Empty because the getters build the descriptors; DefineConstraints below is also empty, so
    /// this table declares no keys to other tables.
    /// </summary>
    public override void CreateDescriptors ()
      {
      }

    public override void DefineConstraints ()
      {
      }

    [AutoUpdate ()]
    protected override ValueTuple<PropertyInfo[], FieldInfo[]> GetReflectionInfo ()
      {
      // get and return all property and class (field) info from the class
      Type t = this.GetType ();
      PropertyInfo[] pi = t.GetProperties ();
      FieldInfo[] fi = t.GetFields (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
      return (new ValueTuple<PropertyInfo[], FieldInfo[]> (pi, fi));
      }

    public override void Load (ExtCore_SqlConn sqlconn)
      {
      SetIdentityInsert (sqlconn, true);
      try
        {
        // The IDs are fixed, and nothing here checks for existing rows before inserting them.
        Load_Detail (sqlconn, 52520, "Day", 1);
        Load_Detail (sqlconn, 52521, "Week", 7);
        Load_Detail (sqlconn, 52518, "Month", 30);
        Load_Detail (sqlconn, 52519, "Year", 365);
        }

      finally
        {
        // Placed in finally so identity insert is switched off even if one of the inserts throws,
        // rather than leaving the connection with it still on.
        SetIdentityInsert (sqlconn, false);
        }

      }

    public void Load_Detail (ExtCore_SqlConn sqlconn, int intDurationUnitId, string strDescription, int intSequence)
      {

      // load one row into the table -- id must be specified
      SqlInitialize ();
      // Must be set before SqlInsert, because here the ID is not left to the identity key.
      DurationUnitId.Data = intDurationUnitId;
      Description.Text = strDescription;
      Sequence.Data = intSequence;
      SqlInsert (sqlconn);

      return;
      }

    [AutoUpdate ()]
    public override void RegisterTableReferences ()
      {
      // register table referencess
      }

    public override void SetTableInfo ()
      {
      // set SQL table info
      TableName = "TB052515";
      TableId = 52515;
      ViewName = "viewDurationUnit";
      SymbolicName = "DurationUnit";
      DisplayName = "Duration Unit";
      TriggersSupplied = true;
      TableBuildType = 45808;
      SkipExport = true;
      base.SqlInitialize ();
      }

    public override void UpgradeContents ()
      {
      // All upgrade work is delegated; this class adds nothing of its own.
      UpgradeContents_FromLicense ();
      }
    }
  }
