/*
 * Maps the table TB050079 (view viewEventPromo) onto descriptors for a promo code tied to an
 * event: code, description, discount amount and percent, start and expiration dates, and an active
 * flag. Every column property builds its descriptor on first read and caches it in its protected
 * field. DefineConstraints ties EventId to another table and makes each promo code unique within
 * one event, and LoadRowsForEvent loads all promos for one event id. GetDescription combines the
 * code and the description into a display label, and CreateTableExtension requests an extension
 * object from the global registry when none exists.
 */
using System.Data.SqlClient;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
  [AutoUpdate]
  [SqlTable]
  public class TrlCore_SqlTable_EventPromo : TrlCore_SqlTable
  {
    /// <summary>
    /// Typed view of the base context; the cast throws if the base context is not a
    /// TrlCore_Context.
    /// </summary>
    new public TrlCore_Context context { get { return(TrlCore_Context)base.context; } }

    #region[ table basics ]

    /// <summary>
    /// Static, so one static-data object is shared by every instance of this class.
    /// </summary>
    private   static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    public    override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

    #endregion
    #region[ columns ]

    /// <summary>
    /// Each field stays null until its property is first read, after which the created descriptor
    /// is reused.
    /// </summary>
    protected ExtCore_DescBool     _Active           = null;
    protected ExtCore_DescDateTime _ExpirationDate   = null;
    protected ExtCore_DescDateTime _StartDate        = null;
    protected ExtCore_DescDecimal  _DiscountAmount   = null;
    protected ExtCore_DescDecimal  _DiscountPercent  = null;
    protected ExtCore_DescInteger  _EventId          = null;
    protected ExtCore_DescInteger  _EventPromoId     = null;  // identity
    protected ExtCore_DescString   _Description      = null;
    protected ExtCore_DescString   _PromoCode        = null;

    /// <summary>
    /// Each CL code is "CL" plus the id padded to six digits, e.g. 50086 gives "CL050086", so ids
    /// and codes must change together.
    /// </summary>
    public    const     int         _ID_Active            = 50086;
    public    const     int         _ID_Description       = 50085;
    public    const     int         _ID_DiscountAmount    = 50082;
    public    const     int         _ID_DiscountPercent   = 50084;
    public    const     int         _ID_EventId           = 50083;
    public    const     int         _ID_EventPromoId      = 50080; // identity
    public    const     int         _ID_ExpirationDate    = 50088;
    public    const     int         _ID_PromoCode         = 50081;
    public    const     int         _ID_StartDate         = 50087;

    public    const     string      _CL_Active            = "CL050086";
    public    const     string      _CL_Description       = "CL050085";
    public    const     string      _CL_DiscountAmount    = "CL050082";
    public    const     string      _CL_DiscountPercent   = "CL050084";
    public    const     string      _CL_EventId           = "CL050083";
    public    const     string      _CL_EventPromoId      = "CL050080"; // identity
    public    const     string      _CL_ExpirationDate    = "CL050088";
    public    const     string      _CL_PromoCode         = "CL050081";
    public    const     string      _CL_StartDate         = "CL050087";

    [ColumnDescriptor]
    public ExtCore_DescBool  Active { get { if (_Active == null) _Active = CreateDescBool(_ID_Active, _CL_Active, "Active"); return _Active; } }

    [ColumnDescriptor]
    public ExtCore_DescDateTime  ExpirationDate { get { if (_ExpirationDate == null) _ExpirationDate = CreateDescDateTime(_ID_ExpirationDate, _CL_ExpirationDate, "ExpirationDate"); return _ExpirationDate; } }

    [ColumnDescriptor]
    public ExtCore_DescDateTime  StartDate { get { if (_StartDate == null) _StartDate = CreateDescDateTime(_ID_StartDate, _CL_StartDate, "StartDate"); return _StartDate; } }

    [ColumnDescriptor]
    public ExtCore_DescDecimal DiscountAmount { get { if (_DiscountAmount == null) _DiscountAmount = CreateDescDecimal(_ID_DiscountAmount, _CL_DiscountAmount, "DiscountAmount", 2); return _DiscountAmount; } }

    [ColumnDescriptor]
    public ExtCore_DescDecimal DiscountPercent { get { if (_DiscountPercent == null) _DiscountPercent = CreateDescDecimal(_ID_DiscountPercent, _CL_DiscountPercent, "DiscountPercent", 4); return _DiscountPercent; } }

    [ColumnDescriptor]
    public ExtCore_DescInteger EventId { get { if (_EventId == null) _EventId = CreateDescInteger(_ID_EventId, _CL_EventId, "EventId"); return _EventId; } }

    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger EventPromoId { get { if (_EventPromoId == null) _EventPromoId = CreateDescInteger_Identity(_ID_EventPromoId, _CL_EventPromoId, "EventPromoId"); return _EventPromoId; } }

    [ColumnDescriptor]
    public ExtCore_DescString Description { get { if (_Description == null) _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 255); return _Description; } }

    [ColumnDescriptor]
    public ExtCore_DescString PromoCode { get { if (_PromoCode == null) _PromoCode = CreateDescString(_ID_PromoCode, _CL_PromoCode, "PromoCode", 255); return _PromoCode; } }
    #endregion

    public TrlCore_SqlTable_EventPromo(TrlCore_Context context) : base((TrlCore_Context)context) { }
    public TrlCore_SqlTable_EventPromo(TrlCore_Context context, bool flgSelect) : base((TrlCore_Context)context, flgSelect) { }
    public TrlCore_SqlTable_EventPromo(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base((TrlCore_Context)context, sqldatabase) { }
    public TrlCore_SqlTable_EventPromo(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base((TrlCore_Context)context, sqldatabase, flgSelect) { }

    public override void CreateDescriptors()
    {
      // Phantom method required for table locking
      return;
    }  // End Method

    public override void CreateTableExtension()
    {
      // Requests an extension from the global TableExtensions registry only while _TableExtension
      // is still null.
      if (_TableExtension == null) context.global.TableExtensions.GetInstance_EventPromo(this);
    }  // End Method

    public override void DefineConstraints()
    {
      // EventId links to column CL011279 of TB011277, the same target used by EventProduct.
      DefineConstraint_Foreign(EventId, "TB011277", "CL011279");
      // A promo code may repeat across events but not within one event.
      DefineConstraint_Unique(EventId, PromoCode);

    }  // End Method

    public override string GetDescription()
    {
      // Label is the code followed by the description in brackets, e.g. code "SAVE10" and
      // description "Early" give "SAVE10 [Early]".
      return PromoCode.Text + " [" + Description.Text + "]";
    }  // End Method

    [AutoUpdate]
    protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() => (
      
      GetType().GetProperties(), 
      
      GetType().GetFields( BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance )

    );  // End Method

    public void LoadRowsForEvent(ExtCore_SqlConn sqlconn, int intEventId) 
    {
      // Filters on the given event id with AltWhere, then loads every matching row through
      // sqlconn.
      AltWhere(EventId, "=", intEventId);
      SqlLoad(sqlconn);

      return;
    }  // End Method

    [AutoUpdate]
    public override void RegisterTableReferences()
    {
      // Phantom method required for table locking
      return;
    }  // End Method

    public override void SetTableInfo()
    {
      TableName           = "TB050079"     ;
      // TableId 50079 matches the padded name "TB050079".
      TableId             = 50079           ;
      ViewName            = "viewEventPromo";
      DisplayName         = "Event Promo";
      SymbolicName        = "EventPromo";
      TriggersSupplied    = true;

      SqlInitialize();

    }  // End Method

  }
}
