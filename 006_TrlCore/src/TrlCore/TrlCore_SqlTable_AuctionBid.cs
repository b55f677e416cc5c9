/*
 * Describes a table of bids. Each row has an identity key, a time, an amount and integer links to
 * an event, an event ticket, an item and a contact. The properties create the column descriptors
 * lazily and cache them on the instance. DefineConstraints ties each link column to a column in
 * another table, and DefineIndexes adds three two-column indexes that each end with the bid id.
 * SetTableInfo supplies the table names and an entity class name, then calls SqlInitialize.
 */
using System;
using System.Reflection;
using ExtCore;

namespace TrlCore
  {
  #region TrlCore_SqlTable_AuctionBid

  [AutoUpdate]
  [SqlTable]
  public class TrlCore_SqlTable_AuctionBid : TrlCore_SqlTable
    {
    // member fields - Descriptors
    protected ExtCore_DescInteger _AuctionBidId = null;
    protected ExtCore_DescDateTime _Time = null;
    protected ExtCore_DescDecimal _Amount = null;
    protected ExtCore_DescInteger _EventId = null;
    protected ExtCore_DescInteger _EventTicketId = null;
    protected ExtCore_DescInteger _ItemId = null;
    protected ExtCore_DescInteger _ContactId = null;

    // constants

    public const int _ID_Amount = 52450;
    public const int _ID_AuctionBidId = 52447;
    public const int _ID_ContactId = 52461;
    public const int _ID_EventId = 52449;
    public const int _ID_EventTicketId = 52448;
    public const int _ID_ItemId = 52452;
    public const int _ID_Time = 52451;

    /// <summary>
    /// Column name constants are "CL" plus the descriptor id padded to six digits, so 52450 gives
    /// "CL052450".
    /// </summary>
    public const string _CL_Amount = "CL052450";
    public const string _CL_AuctionBidId = "CL052447";
    public const string _CL_ContactId = "CL052461";
    public const string _CL_EventId = "CL052449";
    public const string _CL_EventTicketId = "CL052448";
    public const string _CL_ItemId = "CL052452";
    public const string _CL_Time = "CL052451";

    // static data
    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    // properties

    public new TrlCore_Context context
      {
      get
        {
        // Casts the base context to TrlCore_Context, and the cast throws if the base holds another
        // context type.
        return ((TrlCore_Context)(base.context));
        }
      }

    public override ExtCore_SqlTableStaticData StaticData
      {
      get
        {
        // One static data object per table class, shared by all its instances.
        return TrlCore_SqlTable_AuctionBid._StaticData;
        }
      }

    [ColumnDescriptor]
    public ExtCore_DescDateTime Time
      {
      get
        {
        // Each descriptor property builds its descriptor on first read and returns the cached one
        // after that.
        if (this._Time == null)
          this._Time = this.CreateDescDateTime(_ID_Time, _CL_Time, "Time");

        return this._Time;
        }
      }

    [ColumnDescriptor]
    public ExtCore_DescDecimal Amount
      {
      get
        {
        if (this._Amount == null)
          this._Amount = this.CreateDescDecimal(_ID_Amount, _CL_Amount, "Amount", 2);

        return this._Amount;
        }
      }

    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger AuctionBidId
      {
      get
        {
        // AuctionBidId is the identity key and the second column of every index in DefineIndexes.
        if (this._AuctionBidId == null)
          this._AuctionBidId = this.CreateDescInteger_Identity(_ID_AuctionBidId, _CL_AuctionBidId, "AuctionBidId");

        return this._AuctionBidId;
        }
      }

    [ColumnDescriptor]
    public ExtCore_DescInteger ContactId
      {
      get
        {
        // ContactId is a plain integer descriptor, and its link to another table comes only from
        // DefineConstraints.
        if (this._ContactId == null)
          this._ContactId = this.CreateDescInteger(_ID_ContactId, _CL_ContactId, "ContactId");

        return this._ContactId;
        }
      }

    [ColumnDescriptor]
    public ExtCore_DescInteger EventId
      {
      get
        {
        if (this._EventId == null)
          this._EventId = this.CreateDescInteger(_ID_EventId, _CL_EventId, "EventId");

        return this._EventId;
        }
      }

    [ColumnDescriptor]
    public ExtCore_DescInteger EventTicketId
      {
      get
        {
        if (this._EventTicketId == null)
          this._EventTicketId = this.CreateDescInteger(_ID_EventTicketId, _CL_EventTicketId, "EventTicketId");

        return this._EventTicketId;
        }
      }

    [ColumnDescriptor]
    public ExtCore_DescInteger ItemId
      {
      get
        {
        if (this._ItemId == null)
          this._ItemId = this.CreateDescInteger(_ID_ItemId, _CL_ItemId, "ItemId");

        return this._ItemId;
        }
      }

    // constructors

    public TrlCore_SqlTable_AuctionBid(TrlCore_Context context)
      : base(context: context)
      {
      }

    public TrlCore_SqlTable_AuctionBid(TrlCore_Context context, Boolean flgSelect)
      : base(context: context, flgSelect: flgSelect)
      {
      }

    public TrlCore_SqlTable_AuctionBid(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
      : base(context, sqldatabase: sqldatabase)
      {
      }

    public TrlCore_SqlTable_AuctionBid(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect)
      : base(context: context, sqldatabase: sqldatabase, flgSelect: flgSelect)
      {
      }

    // SqlTable methods

    #region CreateDescriptors

    public override void CreateDescriptors()
      {
      }
    #endregion

    #region DefineConstraints

    /// <summary>
    /// Each foreign constraint names the referenced table and column by their TB and CL codes, not
    /// by class.
    /// </summary>
    public override void DefineConstraints()
      {
      // define constraints
      this.DefineConstraint_Foreign(this.EventTicketId, "TB049098", "CL049107");
      // EventId targets the same table and column as EventId in the auction item table. ItemId
      // targets that auction item table by its name "TB052453" and its AuctionItemId column
      // "CL052454".
      this.DefineConstraint_Foreign(this.EventId, "TB011277", "CL011279");
      this.DefineConstraint_Foreign(this.ItemId, "TB052453", "CL052454");
      this.DefineConstraint_Foreign(this.ContactId, "TB005498", "CL005500");

      }
    #endregion

    #region DefineIndexes

    public override void DefineIndexes()
      {
      // non-clustered indexes
      this.DefineIndex(this.EventId, this.AuctionBidId);
      // Each index leads with a link column and ends with AuctionBidId. This way, the bids for one
      // event, item or contact are ordered by bid id within that value.
      this.DefineIndex(this.ItemId, this.AuctionBidId);
      this.DefineIndex(this.ContactId, this.AuctionBidId);
      }
    #endregion

    #region GetReflectionInfo

    [AutoUpdate]
    protected override (System.Reflection.PropertyInfo[], 
                        System.Reflection.FieldInfo[]) GetReflectionInfo()
      {

      // Uses the runtime type, so it returns the public properties and the public and non-public
      // instance fields. The static constants and _StaticData are excluded.
      return( this.GetType().GetProperties(),
              this.GetType().GetFields(  System.Reflection.BindingFlags.Instance | 
                                         System.Reflection.BindingFlags.NonPublic | 
                                         System.Reflection.BindingFlags.Public)
        );

      }
    #endregion

    #region RegisterTableReferences

    [AutoUpdate]
    public override void RegisterTableReferences()
      {
      }
    #endregion

    #region SetTableInfo

    public override void SetTableInfo()
      {
      // TableId 52446 padded to six digits after "TB" gives this table name.
      this.TableName                   = "TB052446";
      this.TableId                     = 52446;
      this.ViewName                    = "viewAuctionBid";
      this.SymbolicName                = "AuctionBid";
      this.DisplayName                 = "Auction Bid";
      this.TriggersSupplied            = true;
      // The entity class name is set as spelled here; the auction item table sets none.
      this.EntityClassName             = "AuctionBIdEntity";

      // Called last, after all table properties are assigned.
      this.SqlInitialize();

      }
    #endregion

    // member methods

    }
  #endregion

  }
