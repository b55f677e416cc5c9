/*
 * Maps the link table TB008385 (view viewEventProduct), which pairs event ids with product ids and
 * a Sequence number. Join_Product attaches an inner join to the product table once per instance
 * and keeps it in sqlproduct, and SelectColumnsForEventComplete relies on that join to select the
 * product columns. LoadRowsForEvent filters by an event id and loads rows, while
 * SelectRowsForEvent filters by a parameter and returns the generated SQL text. Constraints and
 * indexes tie both ids to other tables and keep each event-product pair unique.
 */
using System.Data.SqlClient;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
  [AutoUpdate]
  [SqlTable]
  public class TrlCore_SqlTable_EventProduct : TrlCore_SqlTable
  {
    new public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

    private   static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    public    override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }


    #region[ columns ]

    protected ExtCore_DescInteger _EventId          = null;
    protected ExtCore_DescInteger _EventProductId   = null;  // identity
    protected ExtCore_DescInteger _ProductId        = null;
    protected ExtCore_DescInteger _Sequence         = null;

    public    const     int        _ID_EventId        = 8440;
    public    const     int        _ID_EventProductId = 8386;  // identity
    public    const     int        _ID_ProductId      = 8382;
    public    const     int        _ID_Sequence       = 49069;

    public    const     string     _CL_EventId        = "CL008440";
    public    const     string     _CL_EventProductId = "CL008386";  // identity 
    public    const     string     _CL_ProductId      = "CL008382";
    public    const     string     _CL_Sequence       = "CL049069";

    [ColumnDescriptor]
    public ExtCore_DescInteger EventId { get { if (_EventId == null) _EventId = CreateDescInteger(_ID_EventId, _CL_EventId, "EventId"); return _EventId; } }

    [IdentityKey] 
    [ColumnDescriptor]
    public ExtCore_DescInteger EventProductId { get { if (_EventProductId == null) _EventProductId = CreateDescInteger_Identity(_ID_EventProductId, _CL_EventProductId, "EventProductId"); return _EventProductId; } }

    [ColumnDescriptor]
    public ExtCore_DescInteger ProductId { get { if (_ProductId == null) _ProductId = CreateDescInteger(_ID_ProductId, _CL_ProductId, "ProductId"); return _ProductId; } }

    [ColumnDescriptor]
    public ExtCore_DescInteger Sequence { get { if (_Sequence == null) _Sequence = CreateDescInteger(_ID_Sequence, _CL_Sequence, "Sequence"); return _Sequence; } }

    #endregion

    #region[ joins ]

    /// <summary>
    /// Null until Join_Product runs; after that it holds the joined product table whose columns can
    /// be selected.
    /// </summary>
    public TrlCore_SqlTable_Product sqlproduct;

    #endregion


    /// <summary>
    /// All four constructors pass their arguments to the base table class unchanged.
    /// </summary>
    public TrlCore_SqlTable_EventProduct(TrlCore_Context context)
      : base((TrlCore_Context)context) { }

    public TrlCore_SqlTable_EventProduct(TrlCore_Context context, bool flgSelect)
      : base((TrlCore_Context)context, flgSelect) { }

    public TrlCore_SqlTable_EventProduct(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
      : base((TrlCore_Context)context, sqldatabase) { }

    public TrlCore_SqlTable_EventProduct(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
      : base((TrlCore_Context)context, sqldatabase, flgSelect) { }

    #region[ methods ]

    public override void CreateDescriptors()
    {
      // Phantom method required for table locking
      return;
    }  // End Method

    public override void DefineConstraints()
    {
      // ProductId links to column CL044820 of TB044821 and EventId to CL011279 of TB011277.
      DefineConstraint_Foreign(ProductId, "TB044821", "CL044820");
      DefineConstraint_Foreign(EventId, "TB011277", "CL011279");
      // A product can appear at most once per event, though the same product may be linked to many
      // events.
      DefineConstraint_Unique(EventId, ProductId);

    }  // End Method

    public override void DefineIndexes()
    {
      // Both indexes end with EventProductId; the first leads with EventId, the column the two
      // event filters below use.
      DefineIndex(EventId, Sequence, EventProductId);
      DefineIndex(ProductId, EventProductId);
    }  // End Method

    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() => (

      GetType().GetProperties(),

      GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)

    );  // End Method

    [AutoUpdate]
    [JoinInner]
    [JoinLinkage("ProductId", "ProductId")]
    [JoinTableReference("sqlproduct")]
    public TrlCore_SqlTable_Product Join_Product()
    {
        // A second call on the same instance throws instead of adding another join.
        if (this.sqlproduct != null)
            throw new ExtCore_Exception("redundant join request");
        else
        {
            this.sqlproduct = new TrlCore_SqlTable_Product(this.context);
            // Joins on this table's ProductId column equal to the product table's ProductId
            // column.
            base.Join(this.sqlproduct, this.ProductId.SqlColName, this.sqlproduct.ProductId.SqlColName);
            return this.sqlproduct;
        }  // End If / else
    }  // End Method

    /// <summary>
    /// Filters on the given event id with AltWhere and loads the matching rows through sqlconn.
    /// </summary>
    public void LoadRowsForEvent(ExtCore_SqlConn sqlconn, int intEventId)
    {
      AltWhere(EventId, "=", intEventId);
      SqlLoad(sqlconn);
    }  // End Method

    public void SelectColumnsForEventComplete()
    {
      // Calls Join_Product, so this method throws if the join already exists, for example when it
      // is run twice on one instance.
      Join_Product();
      SelectColumn(ProductId);
      SelectColumn(EventProductId);
      // These columns come from the joined product table, which is why the join must come first.
      SelectColumn(sqlproduct.Code);
      SelectColumn(sqlproduct.Description);
      SelectColumn(sqlproduct.ProductId);
      SelectColumn(sqlproduct.DurationUnitId);
      SelectColumn(sqlproduct.DurationQuantity);
      SelectColumn(sqlproduct.UnitCost);
      SelectColumn(sqlproduct.UnitPrice);
      SelectColumn(sqlproduct.QuantityOnHand);
      SelectColumn(sqlproduct.MaxOrderQuantity);
      SelectColumn(sqlproduct.ProductTypeId);
      SelectColumn(sqlproduct.MembershipPortalAccess);
      SelectColumn(sqlproduct.MembershipOnBehalfOfOrganization);
      SelectColumn(sqlproduct.MembershipBackDateGracePeriod);
      SelectColumn(sqlproduct.QuantityAvailable);
      SelectColumn(sqlproduct.ConsiderCompleteWhenOrdered);

      return;
    }  // End Method

    public override void SetTableInfo()
    {
      TableName     = "TB008385"     ;
      // TableId 8385 matches the padded name "TB008385".
      TableId       = 8385           ;
      ViewName      = "viewEventProduct";
      DisplayName   = "Event Product";
      SymbolicName  = "EventProduct";
      TriggersSupplied     = true;

      SqlInitialize();

    }  // End Method

    /// <summary>
    /// Unlike LoadRowsForEvent, this filters with a parameter object and returns the SQL text from
    /// strSql instead of loading rows.
    /// </summary>
    public string SelectRowsForEvent(ExtCore_SqlParm sqlparmEventId)
    {
      Where(EventId, "=", sqlparmEventId);
      SetSqlSelect();
      return(strSql);
    }  // End Method

    #endregion
  }
}
