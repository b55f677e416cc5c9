/*
 * Models shopping cart lines as a SQL table and computes order totals from them. The aggregate
 * methods walk every row in dtable with GetData(rowid) and read the descriptors' Data values, so
 * they total whatever rows are currently loaded. Three public decimal fields hold the cart-wide
 * courier fee, flat shipping fee and discount, which apply once per order rather than once per
 * line. SetOrderTax is the only method that writes. It stores each line's tax, which GetOrderTax
 * and GetOrderTotalCharged then read, so it must run first whenever tax has to reflect the current
 * prices.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using ExtCore;
namespace TrlCore {
	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_VirtualShoppingCart : TrlCore_SqlTable {
		/// <summary>
		/// Same lazy descriptor pattern as the other tables. GetOrderHasShippingCosts reads this
		/// flag: a single row with it false makes the whole order pay courier and flat shipping
		/// fees.
		/// </summary>
		protected ExtCore_DescBool _ItemHasFreeShipping;
		public const int _ID_ItemHasFreeShipping = 8427;
		public const string _CL_ItemHasFreeShipping = "CL008427";
		[ColumnDescriptor]
		public ExtCore_DescBool ItemHasFreeShipping { get { return (_ItemHasFreeShipping == null) ? (_ItemHasFreeShipping = this.CreateDescBool(_ID_ItemHasFreeShipping,_CL_ItemHasFreeShipping,"ItemHasFreeShipping")) : (_ItemHasFreeShipping); } }
		/// <summary>
		/// When true, SetOrderTax writes 0 tax for the row whatever the percentage.
		/// </summary>
		protected ExtCore_DescBool _ItemIsTaxExempt;
		public const int _ID_ItemIsTaxExempt = 46237;
		public const string _CL_ItemIsTaxExempt = "CL046237";
		[ColumnDescriptor]
		public ExtCore_DescBool ItemIsTaxExempt { get { return (_ItemIsTaxExempt == null) ? (_ItemIsTaxExempt = this.CreateDescBool(_ID_ItemIsTaxExempt,_CL_ItemIsTaxExempt,"ItemIsTaxExempt")) : (_ItemIsTaxExempt); } }
		protected ExtCore_DescDateTime _ItemEventEnd;
		public const int _ID_ItemEventEnd = 8467;
		public const string _CL_ItemEventEnd = "CL008467";
		[ColumnDescriptor]
		public ExtCore_DescDateTime ItemEventEnd { get { return (_ItemEventEnd == null) ? (_ItemEventEnd = this.CreateDescDateTime(_ID_ItemEventEnd,_CL_ItemEventEnd,"ItemEventEnd")) : (_ItemEventEnd); } }
		protected ExtCore_DescDateTime _ItemEventStart;
		public const int _ID_ItemEventStart = 8468;
		public const string _CL_ItemEventStart = "CL008468";
		[ColumnDescriptor]
		public ExtCore_DescDateTime ItemEventStart { get { return (_ItemEventStart == null) ? (_ItemEventStart = this.CreateDescDateTime(_ID_ItemEventStart,_CL_ItemEventStart,"ItemEventStart")) : (_ItemEventStart); } }
		protected ExtCore_DescDecimal _CurrentLineTotal;
		public const int _ID_CurrentLineTotal = 45089;
		public const string _CL_CurrentLineTotal = "CL045089";
		[ColumnDescriptor]
		public ExtCore_DescDecimal CurrentLineTotal { get { return (_CurrentLineTotal == null) ? (_CurrentLineTotal = this.CreateDescDecimal(_ID_CurrentLineTotal,_CL_CurrentLineTotal,"CurrentLineTotal")) : (_CurrentLineTotal); } }
		protected ExtCore_DescDecimal _ItemHandlingFee;
		public const int _ID_ItemHandlingFee = 8426;
		public const string _CL_ItemHandlingFee = "CL008426";
		[ColumnDescriptor]
		public ExtCore_DescDecimal ItemHandlingFee { get { return (_ItemHandlingFee == null) ? (_ItemHandlingFee = this.CreateDescDecimal(_ID_ItemHandlingFee,_CL_ItemHandlingFee,"ItemHandlingFee")) : (_ItemHandlingFee); } }
		protected ExtCore_DescDecimal _ItemPrice;
		public const int _ID_ItemPrice = 8381;
		public const string _CL_ItemPrice = "CL008381";
		[ColumnDescriptor]
		public ExtCore_DescDecimal ItemPrice { get { return (_ItemPrice == null) ? (_ItemPrice = this.CreateDescDecimal(_ID_ItemPrice,_CL_ItemPrice,"ItemPrice")) : (_ItemPrice); } }
		/// <summary>
		/// Still read as a per-unit amount: GetHandlingFees and GetOrderTotalCharged multiply it by
		/// ItemQuantity along with ItemHandlingFee.
		/// </summary>
		protected ExtCore_DescDecimal _ItemShipping_NotUsed;
		public const int _ID_ItemShipping_NotUsed = 8389;
		public const string _CL_ItemShipping_NotUsed = "CL008389";
		[ColumnDescriptor]
		public ExtCore_DescDecimal ItemShipping_NotUsed { get { return (_ItemShipping_NotUsed == null) ? (_ItemShipping_NotUsed = this.CreateDescDecimal(_ID_ItemShipping_NotUsed,_CL_ItemShipping_NotUsed,"ItemShipping_NotUsed")) : (_ItemShipping_NotUsed); } }
		/// <summary>
		/// Holds the tax for the whole line, quantity already included by SetOrderTax, so the
		/// totals add it once per row without multiplying by ItemQuantity.
		/// </summary>
		protected ExtCore_DescDecimal _ItemTax;
		public const int _ID_ItemTax = 8397;
		public const string _CL_ItemTax = "CL008397";
		[ColumnDescriptor]
		public ExtCore_DescDecimal ItemTax { get { return (_ItemTax == null) ? (_ItemTax = this.CreateDescDecimal(_ID_ItemTax,_CL_ItemTax,"ItemTax")) : (_ItemTax); } }
		protected ExtCore_DescDecimal _ItemWeight;
		public const int _ID_ItemWeight = 8417;
		public const string _CL_ItemWeight = "CL008417";
		[ColumnDescriptor]
		public ExtCore_DescDecimal ItemWeight { get { return (_ItemWeight == null) ? (_ItemWeight = this.CreateDescDecimal(_ID_ItemWeight,_CL_ItemWeight,"ItemWeight")) : (_ItemWeight); } }
		protected ExtCore_DescInteger _ItemCategoryId;
		public const int _ID_ItemCategoryId = 8425;
		public const string _CL_ItemCategoryId = "CL008425";
		[ColumnDescriptor]
		public ExtCore_DescInteger ItemCategoryId { get { return (_ItemCategoryId == null) ? (_ItemCategoryId = this.CreateDescInteger(_ID_ItemCategoryId,_CL_ItemCategoryId,"ItemCategoryId")) : (_ItemCategoryId); } }
		protected ExtCore_DescInteger _ItemEventId;
		public const int _ID_ItemEventId = 8470;
		public const string _CL_ItemEventId = "CL008470";
		[ColumnDescriptor]
		public ExtCore_DescInteger ItemEventId { get { return (_ItemEventId == null) ? (_ItemEventId = this.CreateDescInteger(_ID_ItemEventId,_CL_ItemEventId,"ItemEventId")) : (_ItemEventId); } }
		protected ExtCore_DescInteger _ItemEventPartType;
		public const int _ID_ItemEventPartType = 8469;
		public const string _CL_ItemEventPartType = "CL008469";
		[ColumnDescriptor]
		public ExtCore_DescInteger ItemEventPartType { get { return (_ItemEventPartType == null) ? (_ItemEventPartType = this.CreateDescInteger(_ID_ItemEventPartType,_CL_ItemEventPartType,"ItemEventPartType")) : (_ItemEventPartType); } }
		protected ExtCore_DescInteger _ItemId;
		public const int _ID_ItemId = 8424;
		public const string _CL_ItemId = "CL008424";
		/// <summary>
		/// Identity key of the cart line.
		/// </summary>
		[IdentityKey]
		[ColumnDescriptor]
		public ExtCore_DescInteger ItemId { get { return (_ItemId == null) ? (_ItemId = this.CreateDescInteger_Identity(_ID_ItemId,_CL_ItemId,"ItemId")) : (_ItemId); } }
		protected ExtCore_DescInteger _ItemImageId;
		public const int _ID_ItemImageId = 8431;
		public const string _CL_ItemImageId = "CL008431";
		[ColumnDescriptor]
		public ExtCore_DescInteger ItemImageId { get { return (_ItemImageId == null) ? (_ItemImageId = this.CreateDescInteger(_ID_ItemImageId,_CL_ItemImageId,"ItemImageId")) : (_ItemImageId); } }
		protected ExtCore_DescInteger _ItemQuantity;
		public const int _ID_ItemQuantity = 8398;
		public const string _CL_ItemQuantity = "CL008398";
		[ColumnDescriptor]
		public ExtCore_DescInteger ItemQuantity { get { return (_ItemQuantity == null) ? (_ItemQuantity = this.CreateDescInteger(_ID_ItemQuantity,_CL_ItemQuantity,"ItemQuantity")) : (_ItemQuantity); } }
		/// <summary>
		/// The string columns differ only in the last argument passed to CreateDescString: 55 here,
		/// 100 for ItemDescription and 1000 for ItemNote.
		/// </summary>
		protected ExtCore_DescString _ItemCode;
		public const int _ID_ItemCode = 8428;
		public const string _CL_ItemCode = "CL008428";
		[ColumnDescriptor]
		public ExtCore_DescString ItemCode { get { return (_ItemCode == null) ? (_ItemCode = this.CreateDescString(_ID_ItemCode,_CL_ItemCode,"ItemCode",55)) : (_ItemCode); } }
		protected ExtCore_DescString _ItemDescription;
		public const int _ID_ItemDescription = 8430;
		public const string _CL_ItemDescription = "CL008430";
		[ColumnDescriptor]
		public ExtCore_DescString ItemDescription { get { return (_ItemDescription == null) ? (_ItemDescription = this.CreateDescString(_ID_ItemDescription,_CL_ItemDescription,"ItemDescription",100)) : (_ItemDescription); } }
		protected ExtCore_DescString _ItemNote;
		public const int _ID_ItemNote = 8429;
		public const string _CL_ItemNote = "CL008429";
		[ColumnDescriptor]
		public ExtCore_DescString ItemNote { get { return (_ItemNote == null) ? (_ItemNote = this.CreateDescString(_ID_ItemNote,_CL_ItemNote,"ItemNote",1000)) : (_ItemNote); } }
		/// <summary>
		/// These cart-wide values are not columns and are not set by any method here. The courier
		/// and flat fees are added only when GetOrderHasShippingCosts is true. The discount is
		/// subtracted by GetOrderTotalCharged in both cases.
		/// </summary>
		public decimal decCourierFee;
		public decimal decFlatShippingFeeForEntireCart;
		public decimal decOrderDiscount;
		public new TrlCore_Context context { get { return (TrlCore_Context) base.context; } }
		public TrlCore_SqlTable_VirtualShoppingCart(TrlCore_Context context) : base(context) { }
		public TrlCore_SqlTable_VirtualShoppingCart(TrlCore_Context context,Boolean flgSelect) : base(context,flgSelect) { }
		public TrlCore_SqlTable_VirtualShoppingCart(TrlCore_Context context,ExtCore_SqlDatabase sqldatabase) : base(context,sqldatabase) { }
		public TrlCore_SqlTable_VirtualShoppingCart(TrlCore_Context context,ExtCore_SqlDatabase sqldatabase,Boolean flgSelect) : base(context,sqldatabase,flgSelect) { }
		public override void CreateDescriptors() { }
		/// <summary>
		/// Joins the ItemNote text of every row in row order, with no separator. An empty table
		/// gives "".
		/// </summary>
		public String GetAllItemNotes() {
			var _result_ = "";
			// Loop thru the rows..
			for (int rowid=0;(rowid<this.dtable.Rows.Count);rowid++) {
				this.GetData(rowid);
				_result_ += ItemNote.Text;
			}
			return _result_;
		}
		/// <summary>
		/// Per row adds (ItemShipping_NotUsed + ItemHandlingFee) × ItemQuantity. Example: handling
		/// 1.50 × qty 2 plus 0.50 × qty 1 gives 3.50. If any row lacks free shipping, courier 5 and
		/// flat 2 raise it to 10.50.
		/// </summary>
		public decimal GetHandlingFees() {
			decimal _result_;
			_result_ = 0;
			var _flgNeedsShippingCosts = false;
			_flgNeedsShippingCosts = this.GetOrderHasShippingCosts();
			for (int _Rowid=0;(_Rowid<this.dtable.Rows.Count);_Rowid++) {
				this.GetData(_Rowid);
				_result_ = _result_ + ((ItemShipping_NotUsed.Data + ItemHandlingFee.Data) * ItemQuantity.Data);
			}
			// Courier and flat fees are added once for the cart, not once per row.
			if (_flgNeedsShippingCosts) {
				_result_ = _result_ + this.decCourierFee + this.decFlatShippingFeeForEntireCart;
			}
			return _result_;
		}
		/// <summary>
		/// Returns total units, not the row count: rows with quantities 2 and 3 give 5.
		/// </summary>
		public int GetItemCount() {
			var _result_ = (int) 0;
			for (int _Rowid=0;(_Rowid<this.dtable.Rows.Count);_Rowid++) {
				this.GetData(_Rowid);
				_result_ += ItemQuantity.Data;
			}
			return _result_;
		}
		/// <summary>
		/// Returns true at the first row without free shipping and stops scanning. It returns false
		/// only when every row has free shipping or the table is empty.
		/// </summary>
		public bool GetOrderHasShippingCosts() {
			var _result_ = false;
			for (int _Rowid=0;(_Rowid<this.dtable.Rows.Count);_Rowid++) {
				this.GetData(_Rowid);
				if (!ItemHasFreeShipping.Data) { return true; }
			}
			return _result_;
		}
		/// <summary>
		/// Sums the stored ItemTax values, so the result reflects the last SetOrderTax run.
		/// </summary>
		public decimal GetOrderTax() {
			decimal _result_;
			_result_ = 0;
			for (int _Rowid=0;(_Rowid<this.dtable.Rows.Count);_Rowid++) {
				this.GetData(_Rowid);
				_result_ = _result_ + ItemTax.Data;
			}
			return _result_;
		}
		/// <summary>
		/// Example: price 10, handling 1, shipping 0, qty 2 gives 22, plus stored tax 1.60 gives
		/// 23.60. If every row ships free, a discount of 3 leaves 20.60. Otherwise courier and flat
		/// fees are added before the discount is taken off.
		/// </summary>
		public decimal GetOrderTotalCharged() {
			decimal _result_;
			_result_ = 0;
			var _flgNeedShippingCosts = false;
			// Called before the loop because it moves through the rows itself with GetData. The
			// loop below then re-reads each row from the start.
			_flgNeedShippingCosts = this.GetOrderHasShippingCosts();
			for (int _Rowid=0;(_Rowid<this.dtable.Rows.Count);_Rowid++) {
				this.GetData(_Rowid);
				_result_ = _result_ + ((ItemShipping_NotUsed.Data + ItemHandlingFee.Data + ItemPrice.Data) * ItemQuantity.Data);
				_result_ = _result_ + ItemTax.Data;
			}
			if (_flgNeedShippingCosts) {
				_result_ = _result_ + this.decCourierFee + this.decFlatShippingFeeForEntireCart - this.decOrderDiscount;
			}
			else {
				_result_ = _result_ - this.decOrderDiscount;
			}
			return _result_;
		}
		/// <summary>
		/// Weight is per unit, so each row contributes ItemWeight × ItemQuantity.
		/// </summary>
		public decimal GetOrderTotalWeight() {
			decimal _result_;
			_result_ = 0;
			for (int _Rowid=0;(_Rowid<this.dtable.Rows.Count);_Rowid++) {
				this.GetData(_Rowid);
				_result_ = _result_ + (ItemWeight.Data * ItemQuantity.Data);
			}
			return _result_;
		}
		[AutoUpdate]
		protected override (PropertyInfo[],FieldInfo[]) GetReflectionInfo() { return (
			this.GetType().GetProperties(),
			this.GetType().GetFields(
				BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public
			)
			); }
		/// <summary>
		/// Price × quantity only; tax, handling and all cart-level fees and discount are left out.
		/// </summary>
		public decimal GetSubTotal() {
			decimal _result_;
			_result_ = 0;
			for (int _Rowid=0;(_Rowid<this.dtable.Rows.Count);_Rowid++) {
				this.GetData(_Rowid);
				_result_ = _result_ + (ItemPrice.Data * ItemQuantity.Data);
			}
			return _result_;
		}
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		[AutoUpdate]
		public override void RegisterTableReferences() { }
		/// <summary>
		/// decPercent is a percentage, so 8.25 means 8.25%. Example: price 9.99, qty 3 gives 29.97
		/// × 8.25 / 100 = 2.472525, stored as 2.47. Math.Round with no mode rounds midpoints to
		/// even, so 0.125 becomes 0.12. flgValue is not read.
		/// </summary>
		public void SetOrderTax(decimal decPercent, bool flgValue) {
			decimal test;
			test = 0;
			for (int _Rowid=0;(_Rowid<this.dtable.Rows.Count);_Rowid++) {
				this.GetData(_Rowid);
				test = ItemPrice.Data * ItemQuantity.Data * decPercent / 100;
				if (ItemIsTaxExempt.Data) {
					ItemTax.Data = 0;
				}
				else {
					ItemTax.Data = Math.Round(test, 2);
				}
				// Called after every row, exempt or not, so each row's new ItemTax is stored
				// before GetData moves on.
				this.SetData();
			}
		}
		public override ExtCore_SqlTableStaticData StaticData { get { return (_StaticData); } }
		public override void SetTableInfo() {
			this.TableName = "TB008419";
			this.TableId = 8419;
			this.DisplayName = "Virtual Shopping Cart";
			this.SymbolicName = "VirtualShoppingCart";
			this.ViewName = "viewVirtualShoppingCart";
			this.TriggersSupplied = false;
			this.ProvideTagInDataRow = true;
		}
	}
}
