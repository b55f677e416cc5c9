using System.Reflection;
using ExtCore;
namespace TrlCore
{
  /// <summary>
  /// The Fund table is used by Ethics Commissions to
  /// record contributions to a known fund -- the fund is only known by its
  /// name. So given the name of the fund a pointer to the fund record is
  /// stored in the contribution record.
  /// + Has a name
  /// </summary>
  [AutoUpdate]
  [SqlTable]
  public partial class TrlCore_SqlTable_Fund
    : TrlCore_SqlTable
  {
    #region Constants
    /// <summary>
    /// Same pattern: "CL" plus the six-digit padded ID, so 46744 gives "CL046744".
    /// </summary>
    public new const int _ID_FundId = 46744;
    public new const int _ID_FundName = 46745;
    public new const int _ID_NonTaxDeductible = 53293;
    public new const int _ID_ShowInDropdowns = 50203;
    public new const int _ID_WebEnabled = 48569;
    public new const string _CL_FundId = "CL046744";
    public new const string _CL_FundName = "CL046745";
    public new const string _CL_NonTaxDeductible = "CL053293";
    public new const string _CL_ShowInDropdowns = "CL050203";
    public new const string _CL_WebEnabled = "CL048569";
    #endregion
    #region Context
    public new TrlCore_Context context { get { return base.context; } }
    #endregion
    #region Descriptors
    protected ExtCore_DescBool _NonTaxDeductible;
    protected ExtCore_DescBool _ShowInDropdowns;
    protected ExtCore_DescBool _WebEnabled;
    protected ExtCore_DescInteger _FundId;
    protected ExtCore_DescString _FundName;
    #endregion
    #region Construction
    public override void CreateDescriptors()
    {
    }
    #endregion
    #region Static / singleton
    /// <summary>
    /// One static-data object is shared by every Fund table instance.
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
    public TrlCore_SqlTable_Fund(TrlCore_Context context)
      : base(context)
    { }

    /// <summary>
    /// Create table descriptor, optionally incorporating select clause
    /// </summary>
    /// <param name="context"></param>
    /// <param name="flgSelect"></param>
    public TrlCore_SqlTable_Fund(TrlCore_Context context, bool flgSelect)
      : base(context, flgSelect)
    { }

    /// <summary>
    /// Create descriptor and register with database
    /// </summary>
    public TrlCore_SqlTable_Fund(TrlCore_Context context,
      ExtCore_SqlDatabase sqldatabase)
      : base(context, sqldatabase)
    { }

    /// <summary>
    /// Create descriptor and register with database, incorporating select
    /// clause
    /// </summary>
    public TrlCore_SqlTable_Fund(TrlCore_Context context,
      ExtCore_SqlDatabase sqldatabase, bool flgSelect)
      : base(context, sqldatabase, flgSelect)
    { }
    #endregion
    #region Construction methods

    /// <summary>
    /// Create the column descriptors one-by-one
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescBool NonTaxDeductible
    {
      get
      {
        if (_NonTaxDeductible == null)
        {
          _NonTaxDeductible
            = CreateDescBool(_ID_NonTaxDeductible, _CL_NonTaxDeductible, "NonTaxDeductible");
        }
        return _NonTaxDeductible;
      }
    }

    /// <summary>
    /// Create the column descriptors one-by-one
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescBool ShowInDropdowns
    {
      get
      {
        if (_ShowInDropdowns == null)
        {
          _ShowInDropdowns
            = CreateDescBool(_ID_ShowInDropdowns, _CL_ShowInDropdowns, "ShowInDropdowns");
          // The entity name differs from the column name only in the capital D of "DropDowns".
          _ShowInDropdowns.EntityName = "ShowInDropDowns";
        }
        return _ShowInDropdowns;
      }
    }

    /// <summary>
    /// Create the column descriptors one-by-one
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescBool WebEnabled
    {
      get
      {
        if (_WebEnabled == null)
        {
          _WebEnabled
            = CreateDescBool(_ID_WebEnabled, _CL_WebEnabled, "WebEnabled");
        }
        return _WebEnabled;
      }
    }

    /// <summary>
    /// Create the column descriptors one-by-one
    /// </summary>
    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger FundId
    {
      get
      {
        if (_FundId == null)
        {
          _FundId
            = CreateDescInteger_Identity(_ID_FundId, _CL_FundId, "FundId");
          // Both FundId and FundName call RegisterLink.
          _FundId.RegisterLink();
        }
        return _FundId;
      }
    }

    /// <summary>
    /// Create the column descriptors one-by-one
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescString FundName
    {
      get
      {
        if (_FundName == null)
        {
          _FundName
            = CreateDescString(_ID_FundName, _CL_FundName, "FundName", 255);
          _FundName.RegisterLink();
        }
        return _FundName;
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
        context.global.TableExtensions.GetInstance_Fund(this);
      }
    }

    /// <summary>
    /// Define any SQL constraints required to maintain table consistency
    /// </summary>
    public override void DefineConstraints()
    {
      // Contributions identify a fund only by its name, so names must be unique. A duplicate
      // FundName is rejected.
      DefineConstraint_Unique(FundName);
    }
    #endregion
    #region Table Definition

    /// <summary>
    /// Initialize the table name and SQL definition
    /// </summary>
    public override void SetTableInfo()
    {
      // "TB" plus TableId padded to six digits, so 46742 gives "TB046742".
      TableName = "TB046742";
      TableId = 46742;
      ViewName = "viewFund";
      DisplayName = "Fund";
      SymbolicName = "Fund";
      TriggersSupplied = true;
      ApplicationModes.AddIfNeeded(43958);
      SqlInitialize();
    }

    /// <summary>
    /// Establish the default sort order for this table
    /// </summary>
    public override void SetDefaultOrder()
    {
      // FundId follows FundName as a tiebreaker, so the order is fully determined.
      SetOrder(FundName, FundId);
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

    public override string GetDescription()
    {
      // Uses FundId.Data for the bracketed number. A fund "General" with ID 4 shows as "General
      // [4]".
      return FundName.Text
        + " [" + FundId.Data.ToString() + "]";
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
      // Only instance fields, public and non-public, are returned. The const IDs and the static
      // _StaticData are left out.
      return (
        GetType().GetProperties(),
        GetType().GetFields(BindingFlags.Instance
          | BindingFlags.NonPublic | BindingFlags.Public));
    }

    /// <summary>
    /// Return an instance of a related table
    /// </summary>
    /// <returns></returns>
    public override ExtCore_SqlTable GetInstance()
    {
      // Built with the context-only constructor, so the new instance has no select clause and no
      // database passed in.
      return new TrlCore_SqlTable_Fund(context);
    }
    #endregion
  }
}
