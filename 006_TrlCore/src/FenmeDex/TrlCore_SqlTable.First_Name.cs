using System.Reflection;
using ExtCore;
namespace TrlCore
{
  /// <summary>
  /// For each first name encountered in our voter file, a record is created
  /// and its frequency of use as an uppercase first name as well as for the
  /// as an uppercase male first name or female first name is recorded. These
  /// values are found in the CSV file published by the Federal Census Bureau.
  /// Since the original file pre-sorted the list, these frequencies can be
  /// sorted in both ascending and descending order such that it is possible
  /// to determine the probability that a first name is or is not male or
  /// female. Once the sorting is finished, we will have normalized the list,
  /// such that a status record for the first name's normalization will exist.
  /// </summary>
  [AutoUpdate]
  [SqlTable]
  public partial class TrlCore_SqlTable_FirstName
    : TrlCore_SqlTable
  {
    #region Constants
    /// <summary>
    /// Each column has a numeric ID and a column name made of "CL" plus that ID padded to six
    /// digits. For example, 43447 becomes "CL043447". When one changes, the other must change with
    /// it.
    /// </summary>
    public new const int _ID_CensusFrequencyAsFemale = 43447;
    public new const int _ID_CensusFrequencyAsMale = 43446;
    public new const int _ID_FirstName = 43444;
    public new const int _ID_FirstNameId = 43443;
    public new const int _ID_Sex = 43445;
    public new const string _CL_CensusFrequencyAsFemale = "CL043447";
    public new const string _CL_CensusFrequencyAsMale = "CL043446";
    public new const string _CL_FirstName = "CL043444";
    public new const string _CL_FirstNameId = "CL043443";
    public new const string _CL_Sex = "CL043445";
    #endregion
    #region Context
    /// <summary>
    /// Hides the inherited context so callers get it typed as TrlCore_Context without a cast.
    /// </summary>
    public new TrlCore_Context context { get { return base.context; } }
    #endregion
    #region Descriptors
    protected ExtCore_DescDecimal _CensusFrequencyAsFemale;
    protected ExtCore_DescDecimal _CensusFrequencyAsMale;
    protected ExtCore_DescInteger _FirstNameId;
    protected ExtCore_DescString _FirstName;
    protected ExtCore_DescString _Sex;
    #endregion
    #region Construction
    /// <summary>
    /// Left empty because each column descriptor is created lazily by its own property getter
    /// below.
    /// </summary>
    public override void CreateDescriptors()
    {
    }
    #endregion
    #region Static / singleton
    /// <summary>
    /// Declared new and static, so every FirstName table instance shares one static-data object,
    /// separate from the base class's.
    /// </summary>
    static readonly new ExtCore_SqlTableStaticData _StaticData
      = new ExtCore_SqlTableStaticData();
    public override ExtCore_SqlTableStaticData StaticData
    {
      get { return _StaticData; }
    }
    #endregion
    #region Construction
    /// <summary>
    /// Create a table descriptor
    /// </summary>
    /// <param name="context"></param>
    public TrlCore_SqlTable_FirstName(TrlCore_Context context)
      : base(context)
    { }

    /// <summary>
    /// Create table descriptor, optionally incorporating select clause
    /// </summary>
    /// <param name="context"></param>
    /// <param name="flgSelect"></param>
    public TrlCore_SqlTable_FirstName(TrlCore_Context context, bool flgSelect)
      : base(context, flgSelect)
    { }

    /// <summary>
    /// Create descriptor and register with database
    /// </summary>
    public TrlCore_SqlTable_FirstName(TrlCore_Context context,
      ExtCore_SqlDatabase sqldatabase)
      : base(context, sqldatabase)
    { }

    /// <summary>
    /// Create descriptor and register with database, incorporating select
    /// clause
    /// </summary>
    public TrlCore_SqlTable_FirstName(TrlCore_Context context,
      ExtCore_SqlDatabase sqldatabase, bool flgSelect)
      : base(context, sqldatabase, flgSelect)
    { }
    #endregion
    #region Construction methods

    /// <summary>
    /// Create the column descriptors one-by-one
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescDecimal CensusFrequencyAsFemale
    {
      get
      {
        // The descriptor is created on the first read only, and later reads return the same
        // object. Settings applied to it therefore persist for this table instance.
        if (_CensusFrequencyAsFemale == null)
        {
          _CensusFrequencyAsFemale
            = CreateDescDecimal(_ID_CensusFrequencyAsFemale, _CL_CensusFrequencyAsFemale,
              "CensusFrequencyAsFemale", 4);
        }
        return _CensusFrequencyAsFemale;
      }
    }

    /// <summary>
    /// Create the column descriptors one-by-one
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescDecimal CensusFrequencyAsMale
    {
      get
      {
        if (_CensusFrequencyAsMale == null)
        {
          _CensusFrequencyAsMale
            = CreateDescDecimal(_ID_CensusFrequencyAsMale, _CL_CensusFrequencyAsMale,
              "CensusFrequencyAsMale", 4);
        }
        return _CensusFrequencyAsMale;
      }
    }

    /// <summary>
    /// Create the column descriptors one-by-one
    /// </summary>
    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger FirstNameId
    {
      get
      {
        if (_FirstNameId == null)
        {
          _FirstNameId
            = CreateDescInteger_Identity(_ID_FirstNameId, _CL_FirstNameId, "FirstNameId");
        }
        return _FirstNameId;
      }
    }

    /// <summary>
    /// Create the column descriptors one-by-one
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescString FirstName
    {
      get
      {
        if (_FirstName == null)
        {
          _FirstName
            = CreateDescString(_ID_FirstName, _CL_FirstName, "FirstName", 255);
        }
        return _FirstName;
      }
    }

    /// <summary>
    /// Create the column descriptors one-by-one
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescString Sex
    {
      get
      {
        if (_Sex == null)
        {
          _Sex
            = CreateDescString(_ID_Sex, _CL_Sex, "Sex", 255);
        }
        return _Sex;
      }
    }

    /// <summary>
    /// Define any SQL triggers required to maintain table consistency
    /// </summary>
    public override void CreateTableExtension()
    {
      if (_TableExtension == null)
      {
        // Guarded so an extension is requested only while none is attached to this instance.
        context.global.TableExtensions.GetInstance_FirstName(this);
      }
    }

    /// <summary>
    /// Define any SQL constraints required to maintain table consistency
    /// </summary>
    public override void DefineConstraints()
    {
      // First names must be unique, so inserting a duplicate name is rejected. This also means
      // ReadConditional can match at most one row.
      DefineConstraint_Unique(FirstName);
    }
    #endregion
    #region Table Definition

    /// <summary>
    /// Initialize the table name and SQL definition
    /// </summary>
    public override void SetTableInfo()
    {
      // The SQL table name is "TB" plus TableId padded to six digits, so 43442 gives "TB043442".
      // Keep the two in step.
      TableName = "TB043442";
      TableId = 43442;
      ViewName = "viewFirstName";
      DisplayName = "First Name";
      SymbolicName = "FirstName";
      TriggersSupplied = true;
      SkipExport = true;
      SqlInitialize();
    }

    /// <summary>
    /// Establish the default sort order for this table
    /// </summary>
    public override void SetDefaultOrder()
    {
      // FirstNameId follows FirstName as a tiebreaker, so the order is fully determined.
      SetOrder(FirstName, FirstNameId);
    }
    #endregion
    #region Specialized methods

    /// <summary>
    /// Read one first name record from the database that matches the
    /// specified first name name string.
    /// </summary>
    public int ReadConditional(ExtCore_SqlConn sqlconn,
      string strFirstName)
    {
      // Exact equality on the unique FirstName column, so at most one record can match.
      AltWhere(FirstName, "=", strFirstName);
      return SqlReadConditional(sqlconn);
    }

    /// <summary>
    /// If this table's primary keys are published through external links as
    /// foreign keys, ensure that those links are maintained when this table
    /// is modified
    /// </summary>
    [AutoUpdate]
    public override void RegisterTableReferences()
    { }

    public override string GetDescription()
    {
      // Uses RecordID rather than FirstNameId. A name "ANN" with record 12 gives "ANN [12]".
      return FirstName.Text
        + " [" + RecordID.ToString() + "]";
    }

    /// <summary>
    /// This member is required in order to support AutoUpdate -- member
    /// variables are also included in the output
    /// </summary>
    /// <returns></returns>
    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[])
      GetReflectionInfo()
    {
      // Only instance fields are returned, both public and non-public. The protected descriptor
      // fields are included, while the const IDs and the static _StaticData are not.
      return (
        GetType().GetProperties(),
        GetType().GetFields(BindingFlags.Instance
          | BindingFlags.NonPublic | BindingFlags.Public));
    }

    public void GenerateFromDistinctVoter()
    {
    }
    #endregion
  }
}
