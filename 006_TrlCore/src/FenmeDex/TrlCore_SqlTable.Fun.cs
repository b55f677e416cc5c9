using System.Reflection;
using ExtCore;
namespace TrlCore
{
  /// <summary>
  /// A table that permits us to play with SQL queries
  /// </summary>
  [AutoUpdate]
  [SqlTable]
  public partial class TrlCore_SqlTable_Fun
    : TrlCore_SqlTable
  {
    #region Constants
    /// <summary>
    /// The IDs follow the same pattern of "CL" plus a six-digit padded ID, so 44307 gives
    /// "CL044307". TableId 20987 sits in the same number range as the Num columns.
    /// </summary>
    public new const int _ID_DrawDate = 44307;
    public new const int _ID_Num1 = 20981;
    public new const int _ID_Num2 = 20982;
    public new const int _ID_Num3 = 20983;
    public new const int _ID_Num4 = 20984;
    public new const int _ID_Num5 = 20985;
    public new const int _ID_NumId = 20988;
    public new const int _ID_NumPB = 20986;
    public new const string _CL_DrawDate = "CL044307";
    public new const string _CL_Num1 = "CL020981";
    public new const string _CL_Num2 = "CL020982";
    public new const string _CL_Num3 = "CL020983";
    public new const string _CL_Num4 = "CL020984";
    public new const string _CL_Num5 = "CL020985";
    public new const string _CL_NumId = "CL020988";
    public new const string _CL_NumPB = "CL020986";
    #endregion
    #region Context
    /// <summary>
    /// Hides the inherited context so it is typed as TrlCore_Context.
    /// </summary>
    public new TrlCore_Context context { get { return base.context; } }
    #endregion
    #region Descriptors
    protected ExtCore_DescDateTime _DrawDate;
    protected ExtCore_DescInteger _Num1;
    protected ExtCore_DescInteger _Num2;
    protected ExtCore_DescInteger _Num3;
    protected ExtCore_DescInteger _Num4;
    protected ExtCore_DescInteger _Num5;
    protected ExtCore_DescInteger _NumId;
    protected ExtCore_DescInteger _NumPB;
    #endregion
    #region Construction
    /// <summary>
    /// Left empty because each descriptor is created lazily in its property getter.
    /// </summary>
    public override void CreateDescriptors()
    {
    }
    #endregion
    #region Static / singleton
    /// <summary>
    /// One static-data object is shared by every Fun table instance.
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
    public TrlCore_SqlTable_Fun(TrlCore_Context context)
      : base(context)
    { }

    /// <summary>
    /// Create table descriptor, optionally incorporating select clause
    /// </summary>
    /// <param name="context"></param>
    /// <param name="flgSelect"></param>
    public TrlCore_SqlTable_Fun(TrlCore_Context context, bool flgSelect)
      : base(context, flgSelect)
    { }

    /// <summary>
    /// Create descriptor and register with database
    /// </summary>
    public TrlCore_SqlTable_Fun(TrlCore_Context context,
      ExtCore_SqlDatabase sqldatabase)
      : base(context, sqldatabase)
    { }

    /// <summary>
    /// Create descriptor and register with database, incorporating select
    /// clause
    /// </summary>
    public TrlCore_SqlTable_Fun(TrlCore_Context context,
      ExtCore_SqlDatabase sqldatabase, bool flgSelect)
      : base(context, sqldatabase, flgSelect)
    { }
    #endregion
    #region Construction methods

    /// <summary>
    /// Create the column descriptors one-by-one
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescDateTime DrawDate
    {
      get
      {
        // The descriptor is created on the first read and reused afterwards.
        if (_DrawDate == null)
        {
          _DrawDate
            = CreateDescDateTime(_ID_DrawDate, _CL_DrawDate, "DrawDate");
        }
        return _DrawDate;
      }
    }

    /// <summary>
    /// Create the column descriptors one-by-one
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescInteger Num1
    {
      get
      {
        if (_Num1 == null)
        {
          _Num1
            = CreateDescInteger(_ID_Num1, _CL_Num1, "Num1");
        }
        return _Num1;
      }
    }

    /// <summary>
    /// Create the column descriptors one-by-one
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescInteger Num2
    {
      get
      {
        if (_Num2 == null)
        {
          _Num2
            = CreateDescInteger(_ID_Num2, _CL_Num2, "Num2");
        }
        return _Num2;
      }
    }

    /// <summary>
    /// Create the column descriptors one-by-one
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescInteger Num3
    {
      get
      {
        if (_Num3 == null)
        {
          _Num3
            = CreateDescInteger(_ID_Num3, _CL_Num3, "Num3");
        }
        return _Num3;
      }
    }

    /// <summary>
    /// Create the column descriptors one-by-one
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescInteger Num4
    {
      get
      {
        if (_Num4 == null)
        {
          _Num4
            = CreateDescInteger(_ID_Num4, _CL_Num4, "Num4");
        }
        return _Num4;
      }
    }

    /// <summary>
    /// Create the column descriptors one-by-one
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescInteger Num5
    {
      get
      {
        if (_Num5 == null)
        {
          _Num5
            = CreateDescInteger(_ID_Num5, _CL_Num5, "Num5");
        }
        return _Num5;
      }
    }

    /// <summary>
    /// Create the column descriptors one-by-one
    /// </summary>
    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger NumId
    {
      get
      {
        if (_NumId == null)
        {
          // NumId is the identity key for this table.
          _NumId
            = CreateDescInteger_Identity(_ID_NumId, _CL_NumId, "NumId");
        }
        return _NumId;
      }
    }

    /// <summary>
    /// Create the column descriptors one-by-one
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescInteger NumPB
    {
      get
      {
        if (_NumPB == null)
        {
          _NumPB
            = CreateDescInteger(_ID_NumPB, _CL_NumPB, "NumPB");
        }
        return _NumPB;
      }
    }

    #endregion
    #region Table Definition

    /// <summary>
    /// Initialize the table name and SQL definition
    /// </summary>
    public override void SetTableInfo()
    {
      // "TB" plus TableId padded to six digits, so 20987 gives "TB020987".
      TableName = "TB020987";
      TableId = 20987;
      ViewName = "viewFun";
      DisplayName = "Fun";
      SymbolicName = "Fun";
      // With RegisteredDatabasesOnly set, this table applies only to databases named through
      // RegisterDatabase. Here that is just "DEV", so any other database needs its own
      // RegisterDatabase call.
      RegisteredDatabasesOnly = true;
      RegisterDatabase("DEV");
      SqlInitialize();
    }
    #endregion
    #region Specialized methods

    /// <summary>
    /// If this table's primary keys are published through external links as
    /// foreign keys, ensure that those links are maintained when this table
    /// is modified
    /// </summary>
    [AutoUpdate]
    public override void RegisterTableReferences()
    { }

    /// <summary>
    /// This member is required in order to support AutoUpdate -- member
    /// variables are also included in the output
    /// </summary>
    /// <returns></returns>
    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[])
      GetReflectionInfo()
    {
      // Only instance fields, public and non-public, are returned. The const IDs and the static
      // _StaticData are left out.
      return (
        GetType().GetProperties(),
        GetType().GetFields(BindingFlags.Instance
          | BindingFlags.NonPublic | BindingFlags.Public));
    }
    #endregion
  }
}
