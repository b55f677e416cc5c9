/*
 * Describes the table that stores donor search data for each contact: a data source reference, a
 * query URL, JSON text and a creation timestamp, each held in a descriptor built on first read and
 * cached. DefineConstraints ties DataSourceId and ContactId to other tables. SelectRowsForVoter
 * and DeleteRowsForVoter_Batch both filter ContactId against a caller-supplied parameter and
 * return the SQL string the base class builds.
 */
using ExtCore;
using System;
using System.Linq;
using System.Reflection;

namespace TrlCore
  {
  [AutoUpdate ()]
  [SqlTable ()]
  public class TrlCore_SqlTable_DonorSearchData : TrlCore_SqlTable
    {

    // class variables
    protected ExtCore_DescDateTime    _DateCreatedUTC = null;                // Creation Timestamp for this record.
    protected ExtCore_DescInteger     _ContactId = null;                     // Contact Id.
    protected ExtCore_DescInteger     _DataSourceId = null;                  // ID of data source.
    protected ExtCore_DescInteger     _DonorSearchDataId = null;             // Sequential ID for this table.
    protected ExtCore_DescString      _JsonData = null;                      // JSON data. Format is business dependent.
    protected ExtCore_DescString      _QueryUrl = null;                      // Query URL data. Format is business dependent.

    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData ();

    // define primary key IDs
    public const int                   _ID_DateCreatedUTC = 54073;
    public const int                   _ID_ContactId = 54071;
    public const int                   _ID_DataSourceId = 54070;
    public const int                   _ID_DonorSearchDataId = 54072;
    public const int                   _ID_JsonData = 54074;
    public const int                   _ID_QueryUrl = 54075;

    // define descriptor symbols
    public const string                    _CL_DateCreatedUTC = "CL054073";
    public const string                    _CL_ContactId = "CL054071";
    public const string                    _CL_DataSourceId = "CL054070";
    public const string                    _CL_DonorSearchDataId = "CL054072";
    public const string                    _CL_JsonData = "CL054074";
    public const string                    _CL_QueryUrl = "CL054075";

    // properties

    public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

    public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }      // indicates data loaded from static memory

    [ColumnDescriptor ()]
    public ExtCore_DescDateTime         DateCreatedUTC
      {
      get
        {
        if (_DateCreatedUTC == null)
          {
          // No default is passed here, and nothing in this class sets the timestamp.
          _DateCreatedUTC = CreateDescDateTime (_ID_DateCreatedUTC, _CL_DateCreatedUTC, "DateCreatedUTC");
          }
        return (_DateCreatedUTC);
        }
      }

    [ColumnDescriptor ()]
    public ExtCore_DescInteger          ContactId
      {
      get
        {
        if (_ContactId == null)
          {
          // Holds the voter's contact: the methods below take a parameter named for the voter and
          // compare it with this column.
          _ContactId = CreateDescInteger (_ID_ContactId, _CL_ContactId, "ContactId");
          }
        return (_ContactId);
        }
      }

    [ColumnDescriptor ()]
    public ExtCore_DescInteger          DataSourceId
      {
      get
        {
        if (_DataSourceId == null)
          {
          _DataSourceId = CreateDescInteger (_ID_DataSourceId, _CL_DataSourceId, "DataSourceId");
          }
        return (_DataSourceId);
        }
      }

    [IdentityKey ()]
    [ColumnDescriptor ()]
    public ExtCore_DescInteger          DonorSearchDataId
      {
      get
        {
        if (_DonorSearchDataId == null)
          {
          _DonorSearchDataId = CreateDescInteger_Identity (_ID_DonorSearchDataId, _CL_DonorSearchDataId, "DonorSearchDataId");
          }
        return (_DonorSearchDataId);
        }
      }

    [ColumnDescriptor ()]
    public ExtCore_DescString           JsonData
      {
      get
        {
        if (_JsonData == null)
          {
          // The size argument here is far larger than the 4000 given to QueryUrl; this class never
          // parses the JSON text.
          _JsonData = CreateDescString (_ID_JsonData, _CL_JsonData, "JsonData", 64000000);
          }
        return (_JsonData);
        }
      }

    [ColumnDescriptor ()]
    public ExtCore_DescString           QueryUrl
      {
      get
        {
        if (_QueryUrl == null)
          {
          _QueryUrl = CreateDescString (_ID_QueryUrl, _CL_QueryUrl, "QueryUrl", 4000);
          }
        return (_QueryUrl);
        }
      }

    // constructor
    public TrlCore_SqlTable_DonorSearchData (TrlCore_Context context) : base (context)
      {
      // nothing to do
      }

    // constructor
    public TrlCore_SqlTable_DonorSearchData (TrlCore_Context context, bool flgSelect) : base (context, flgSelect)
      {
      // nothing to do
      }

    // constructor
    public TrlCore_SqlTable_DonorSearchData (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base (context, sqldatabase)
      {
      // nothing to do
      }

    // constructor
    public TrlCore_SqlTable_DonorSearchData (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base (context, sqldatabase, flgSelect)
      {
      // nothing to do
      }

    /// <summary>
    /// This class has no CreateDescriptors override, unlike the other tables; the getters still
    /// build DataSourceId and ContactId when they are read here.
    /// </summary>
    public override void DefineConstraints ()
      {
      // define foreign keys
      base.DefineConstraint_Foreign (DataSourceId, "TB054065", "CL054067");
      // Uses the same target pair as DonationPage.VoterId, so both tables point at one contact
      // table.
      base.DefineConstraint_Foreign (ContactId, "TB005498", "CL005500");
      }

    /// <summary>
    /// Adds a filter ContactId = parameter to this instance and returns the string SqlDelete_Batch
    /// produces; the return value is SQL text, not a row count.
    /// </summary>
    public string DeleteRowsForVoter_Batch (ExtCore_SqlParm sqlparmVoterId)
      {
      // filter on the contact
      Where (ContactId, "=", sqlparmVoterId);

      // create the SQL string
      return (SqlDelete_Batch ());
      }

    [AutoUpdate ()]
    protected override ValueTuple<PropertyInfo[], FieldInfo[]> GetReflectionInfo ()
      {
      // get and return all property and class (field) info from the class
      Type t = this.GetType ();
      // As in the other tables, the static _StaticData and the constants are left out because only
      // instance fields are requested.
      PropertyInfo[] pi = t.GetProperties ();
      FieldInfo[] fi = t.GetFields (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
      return (new ValueTuple<PropertyInfo[], FieldInfo[]> (pi, fi));
      }

    /// <summary>
    /// Registers nothing, although two foreign keys are declared above.
    /// </summary>
    [AutoUpdate ()]
    public override void RegisterTableReferences ()
      {
      // register table referencess
      }

    public string SelectRowsForVoter (ExtCore_SqlParm sqlparmVoterId)
      {
      // filter on the contact
      Where (ContactId, "=", sqlparmVoterId);
      SetSqlSelect ();

      return (strSql);
      }

    public override void SetTableInfo ()
      {
      // set SQL table info
      TableName = "TB054068";
      TableId = 54068;
      ViewName = "viewDonorSearchData";
      SymbolicName = "DonorSearchData";
      DisplayName = "Donor Search Data";
      TriggersSupplied = true;
      // Called after the names are set; unlike DurationUnit, this table assigns no build type or
      // export flag.
      base.SqlInitialize ();
      }
    }
  }
