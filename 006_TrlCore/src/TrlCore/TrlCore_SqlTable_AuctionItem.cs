/*
 * Describes a table of auction items with an identity key, an item number, short and long
 * descriptions, an image, an event link and money columns for fair market value, minimum bid and
 * bid increment. Each descriptor is created by its property on first read and then cached.
 * DefineConstraints links EventId to another table and makes ItemNumber unique, and DefineIndexes
 * adds one index on EventId then ItemNumber. SetTableInfo supplies the names and then calls
 * SqlInitialize. Rows in the auction bid table point at this table's identity column through their
 * ItemId.
 */
using System;
using System.Reflection;
using ExtCore;

namespace TrlCore
  {
  #region TrlCore_SqlTable_AuctionItem

  [AutoUpdate]
  [SqlTable]
  public class TrlCore_SqlTable_AuctionItem : TrlCore_SqlTable
    {
    // member fields - Descriptors
    protected ExtCore_DescInteger _AuctionItemId = null;
    protected ExtCore_DescInteger _ItemNumber = null;
    protected ExtCore_DescString _LongDescription = null;
    protected ExtCore_DescString _ShortDescription = null;
    protected ExtCore_DescDecimal _FairMarketValue = null;
    protected ExtCore_DescImage _Image = null;
    protected ExtCore_DescInteger _EventId = null;
    protected ExtCore_DescDecimal _MinimumBid = null;
    protected ExtCore_DescDecimal _BidIncrement = null;

    // constants

    public const int _ID_AuctionItemId = 52454;
    public const int _ID_BidIncrement = 52464;
    public const int _ID_EventId = 52460;
    public const int _ID_FairMarketValue = 52458;
    public const int _ID_Image = 52459;
    public const int _ID_ItemNumber = 52455;
    public const int _ID_LongDescription = 52456;
    public const int _ID_MinimumBid = 52463;
    public const int _ID_ShortDescription = 52457;

    /// <summary>
    /// Column name constants are "CL" plus the descriptor id padded to six digits, so 52454 gives
    /// "CL052454".
    /// </summary>
    public const string _CL_AuctionItemId = "CL052454";
    public const string _CL_BidIncrement = "CL052464";
    public const string _CL_EventId = "CL052460";
    public const string _CL_FairMarketValue = "CL052458";
    public const string _CL_Image = "CL052459";
    public const string _CL_ItemNumber = "CL052455";
    public const string _CL_LongDescription = "CL052456";
    public const string _CL_MinimumBid = "CL052463";
    public const string _CL_ShortDescription = "CL052457";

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
        return TrlCore_SqlTable_AuctionItem._StaticData;
        }
      }

    [ColumnDescriptor]
    public ExtCore_DescDecimal BidIncrement
      {
      get
        {
        // BidIncrement, FairMarketValue and MinimumBid are all decimal descriptors built with 2 as
        // their last argument, the same as Amount in the bid table.
        if (this._BidIncrement == null)
          this._BidIncrement = this.CreateDescDecimal(_ID_BidIncrement, _CL_BidIncrement, "BidIncrement", 2);

        return this._BidIncrement;
        }
      }

    [ColumnDescriptor]
    public ExtCore_DescDecimal FairMarketValue
      {
      get
        {
        if (this._FairMarketValue == null)
          this._FairMarketValue = this.CreateDescDecimal(_ID_FairMarketValue, _CL_FairMarketValue, "FairMarketValue", 2);

        return this._FairMarketValue;
        }
      }

    [ColumnDescriptor]
    public ExtCore_DescDecimal MinimumBid
      {
      get
        {
        if (this._MinimumBid == null)
          {
          // MinimumBid is the only descriptor in this table whose EntityName is set after
          // creation. It is set to "MinimumBId" as written, while the name passed on creation is
          // "MinimumBid".
          this._MinimumBid = this.CreateDescDecimal(_ID_MinimumBid, _CL_MinimumBid, "MinimumBid", 2);
          this._MinimumBid.EntityName = "MinimumBId";
          }

        return this._MinimumBid;
        }
      }

    [ColumnDescriptor]
    public ExtCore_DescImage Image
      {
      get
        {
        // Image is the only image descriptor here, and it takes no size argument.
        if (this._Image == null)
          this._Image = this.CreateDescImage(_ID_Image, _CL_Image, "Image");

        return this._Image;
        }
      }

    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger AuctionItemId
      {
      get
        {
        // AuctionItemId is the identity key, and its column name "CL052454" is what the bid
        // table's ItemId constraint refers to.
        if (this._AuctionItemId == null)
          this._AuctionItemId = this.CreateDescInteger_Identity(_ID_AuctionItemId, _CL_AuctionItemId, "AuctionItemId");

        return this._AuctionItemId;
        }
      }

    [ColumnDescriptor]
    public ExtCore_DescInteger EventId
      {
      get
        {
        // EventId is a plain integer, and DefineConstraints links it to the same table and column
        // as the bid table's EventId.
        if (this._EventId == null)
          this._EventId = this.CreateDescInteger(_ID_EventId, _CL_EventId, "EventId");

        return this._EventId;
        }
      }

    [ColumnDescriptor]
    public ExtCore_DescInteger ItemNumber
      {
      get
        {
        if (this._ItemNumber == null)
          this._ItemNumber = this.CreateDescInteger(_ID_ItemNumber, _CL_ItemNumber, "ItemNumber");

        return this._ItemNumber;
        }
      }

    [ColumnDescriptor]
    public ExtCore_DescString LongDescription
      {
      get
        {
        // LongDescription is created with 64000 as its size argument, while ShortDescription uses
        // 255.
        if (this._LongDescription == null)
          this._LongDescription = this.CreateDescString(_ID_LongDescription, _CL_LongDescription, "LongDescription", 64000);

        return this._LongDescription;
        }
      }

    [ColumnDescriptor]
    public ExtCore_DescString ShortDescription
      {
      get
        {
        if (this._ShortDescription == null)
          this._ShortDescription = this.CreateDescString(_ID_ShortDescription, _CL_ShortDescription, "ShortDescription", 255);

        return this._ShortDescription;
        }
      }

    // constructors

    public TrlCore_SqlTable_AuctionItem(TrlCore_Context context)
      : base(context: context)
      {
      }

    public TrlCore_SqlTable_AuctionItem(TrlCore_Context context, Boolean flgSelect)
      : base(context: context, flgSelect: flgSelect)
      {
      }

    public TrlCore_SqlTable_AuctionItem(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
      : base(context, sqldatabase: sqldatabase)
      {
      }

    public TrlCore_SqlTable_AuctionItem(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect)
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

    public override void DefineConstraints()
      {
      // define constraints
      this.DefineConstraint_Foreign(this.EventId, "TB011277", "CL011279");
      // The unique constraint is on ItemNumber alone, not on the pair with EventId. So item number
      // 7 in one event blocks item number 7 in any other event.
      this.DefineConstraint_Unique(this.ItemNumber);

      }
    #endregion

    #region DefineIndexes

    /// <summary>
    /// The single index orders rows by EventId, then ItemNumber, so the items of one event can be
    /// read in number order.
    /// </summary>
    public override void DefineIndexes()
      {
      // non-clustered indexes
      this.DefineIndex(this.EventId, this.ItemNumber);
      }
    #endregion

    #region GetReflectionInfo

    [AutoUpdate]
    protected override (System.Reflection.PropertyInfo[], 
                        System.Reflection.FieldInfo[]) GetReflectionInfo()
      {

      // Uses the runtime type, so it returns the public properties and the public and non-public
      // instance fields. The static constants and _StaticData are left out.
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
      // The bid table's ItemId constraint refers to this table name, "TB052453", which matches
      // TableId 52453.
      this.TableName                   = "TB052453";
      this.TableId                     = 52453;
      this.ViewName                    = "viewAuctionItem";
      this.SymbolicName                = "AuctionItem";
      this.DisplayName                 = "Auction Item";
      this.TriggersSupplied            = true;

      // Called last, after the names and the trigger flag are assigned.
      this.SqlInitialize();

      }
    #endregion

    // member methods

    }
  #endregion

  }
