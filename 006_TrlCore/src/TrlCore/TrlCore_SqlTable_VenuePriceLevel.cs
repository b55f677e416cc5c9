/*
 * Maps the price-level table for the ExtCore SQL layer and adds two uniqueness rules, a foreign
 * key on VenueChartId and an inner join to the chart table. Column descriptors are built lazily by
 * their getters and cached in protected fields. Join_VenueChart may be called once per instance.
 * It creates the chart table object on the same context, stores it in sqlvenuechart, registers the
 * column linkage with base.Join and returns the new object. SetTableInfo fixes the table, view and
 * display names and then calls SqlInitialize.
 */
using System;
using System.Reflection;

using ExtCore;

#pragma warning disable 109
namespace TrlCore
{
  [AutoUpdate]
  [SqlTable]
  public class 
      TrlCore_SqlTable_VenuePriceLevel : TrlCore_SqlTable
  {
    protected ExtCore_DescInteger _VenueChartId;
    protected ExtCore_DescInteger _VenuePriceLevelId;
    protected ExtCore_DescString _Description;
    public const int _ID_Description = 52243;
    public const int _ID_VenueChartId = 52246;
    public const int _ID_VenuePriceLevelId = 52242;

    public const string _CL_Description = "CL052243";
    public const string _CL_VenueChartId = "CL052246";
    public const string _CL_VenuePriceLevelId = "CL052242";

    /// <summary>
    /// Stays null until Join_VenueChart runs; a non-null value is what marks the join as already
    /// made.
    /// </summary>
    public TrlCore_SqlTable_VenueChart
        sqlvenuechart;

    public TrlCore_SqlTable_VenueSeat
        sqlvenueseat;

    public new TrlCore_Context
        context
        {
        get { return((TrlCore_Context)base.context); }
        }

    /// <summary>
    /// One static instance per table class, shared by every VenuePriceLevel object.
    /// </summary>
    static readonly ExtCore_SqlTableStaticData
        _StaticData = new ExtCore_SqlTableStaticData();

    public override ExtCore_SqlTableStaticData 
        StaticData { get { return(_StaticData); } }

    [ColumnDescriptor]
    public ExtCore_DescInteger
        VenueChartId
        {
        get
          {
          if (_VenueChartId == null)
            _VenueChartId
                = CreateDescInteger
                (   _ID_VenueChartId, _CL_VenueChartId,
                    "VenueChartId"
                );
          return(_VenueChartId);
          }
        }

    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger
        VenuePriceLevelId
        {
        get
          {
          // Identity column descriptor, created on the first read and cached.
          if (_VenuePriceLevelId == null)
            _VenuePriceLevelId
                = CreateDescInteger_Identity
                (   _ID_VenuePriceLevelId, _CL_VenuePriceLevelId,
                    "VenuePriceLevelId"
                );
          return(_VenuePriceLevelId);
          }
        }

    [ColumnDescriptor]
    public ExtCore_DescString
        Description
        {
        get
          {
          // The descriptor is created with a length of 255.
          if (_Description == null)
            _Description
                = CreateDescString
                (   _ID_Description, _CL_Description,
                    "Description", 255
                );
          return(_Description);
          }
        }

    public TrlCore_SqlTable_VenuePriceLevel(
        TrlCore_Context context) : base(context)
        { }

    public TrlCore_SqlTable_VenuePriceLevel(
        TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
        { }

    public TrlCore_SqlTable_VenuePriceLevel(
        TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
        : base(context, sqldatabase)
        { }

    public TrlCore_SqlTable_VenuePriceLevel(TrlCore_Context context,
        ExtCore_SqlDatabase sqldatabase, bool flgSelect)
        : base(context, sqldatabase, flgSelect)
        { }

    public override void 
        DefineConstraints()
      {
      // Description must be unique on its own, and VenueChartId plus VenuePriceLevelId must be
      // unique as a pair. Reading these properties here builds their descriptors if nothing read
      // them earlier.
      DefineConstraint_Unique(      Description);
      DefineConstraint_Unique(  VenueChartId,  VenuePriceLevelId);
      DefineConstraint_Foreign( VenueChartId,   "TB052204", "CL052212");
      }

[AutoUpdate]
protected override System.ValueTuple
    <PropertyInfo[], FieldInfo[]>
    GetReflectionInfo()
{
// Returns public properties and all instance fields of the runtime type, including the protected
// backing fields and the public sqlvenuechart field.
return
(   (   this.GetType().GetProperties(),
        this.GetType().GetFields
        (   BindingFlags.Instance
            | BindingFlags.Public
            | BindingFlags.NonPublic
        )
    )
);
}

    /// <summary>
    /// The attributes state the same join declaratively: the two linked column names, the field
    /// that holds the joined table, and the string naming this join.
    /// </summary>
    [AutoUpdate]
    [JoinInner]
    [JoinLinkage(  "VenueChartId",  "VenueChartId")]
    [JoinTableReference("sqlvenuechart")]
    [JoinIdentity("VenuePriceLevel_VenueChart")]
    public TrlCore_SqlTable_VenueChart
        Join_VenueChart()
      { 
      // A second call throws instead of replacing the table already joined.
      if (sqlvenuechart != null)
        throw new ExtCore_Exception
            ( "redundant join request");

      // The joined table is built on this object's own context.
      sqlvenuechart = new TrlCore_SqlTable_VenueChart(context);
      // Join id 52269 links this table's VenueChartId to the chart table's VenueChartId.
      base.Join(52269,   sqlvenuechart,
          VenueChartId, sqlvenuechart.VenueChartId
      );
      return(sqlvenuechart);
      } 

    public override void 
        SetTableInfo()
      {
      TableName = "TB052241";
      TableId = 52241;
      ViewName = "viewVenuePriceLevel";
      SymbolicName = "VenuePriceLevel";
      DisplayName = "Venue Price Level";

      TriggersSupplied = true;

      // SqlInitialize runs last, after the names and TriggersSupplied are set.
      SqlInitialize();
      }
    }
  }
#pragma warning restore 109
