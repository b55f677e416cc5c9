/*
 * Describes a SQL-backed table of event cart lines, one row per event product, product, product
 * type, quantity and venue seat, keyed by an identity column. Each column is a descriptor object
 * that its property builds on first use from a numeric id and a matching "CL" label. SetTableInfo
 * fixes the table name, id and view. GetTicketCount walks the loaded rows with GetData and totals
 * the quantities of one product type.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using ExtCore;
namespace TrlCore {
	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_VirtualEventCart : TrlCore_SqlTable {
		/// <summary>
		/// Each column uses this pattern: a protected backing field, an id, and a label that is
		/// "CL" plus the zero-padded id. The property creates the descriptor only when the field is
		/// still null, then returns the cached one.
		/// </summary>
		protected ExtCore_DescInteger _AutoId;
		public const int _ID_AutoId = 49122;
		public const string _CL_AutoId = "CL049122";
		/// <summary>
		/// The only key column, so it is built with CreateDescInteger_Identity rather than
		/// CreateDescInteger.
		/// </summary>
		[IdentityKey]
		[ColumnDescriptor]
		public ExtCore_DescInteger AutoId { get { return (_AutoId == null) ? (_AutoId = this.CreateDescInteger_Identity(_ID_AutoId,_CL_AutoId,"AutoId")) : (_AutoId); } }
		protected ExtCore_DescInteger _EventProductId;
		public const int _ID_EventProductId = 49123;
		public const string _CL_EventProductId = "CL049123";
		[ColumnDescriptor]
		public ExtCore_DescInteger EventProductId { get { return (_EventProductId == null) ? (_EventProductId = this.CreateDescInteger(_ID_EventProductId,_CL_EventProductId,"EventProductId")) : (_EventProductId); } }
		protected ExtCore_DescInteger _ProductId;
		public const int _ID_ProductId = 49190;
		public const string _CL_ProductId = "CL049190";
		[ColumnDescriptor]
		public ExtCore_DescInteger ProductId { get { return (_ProductId == null) ? (_ProductId = this.CreateDescInteger(_ID_ProductId,_CL_ProductId,"ProductId")) : (_ProductId); } }
		protected ExtCore_DescInteger _ProductTypeId;
		public const int _ID_ProductTypeId = 49125;
		public const string _CL_ProductTypeId = "CL049125";
		[ColumnDescriptor]
		public ExtCore_DescInteger ProductTypeId { get { return (_ProductTypeId == null) ? (_ProductTypeId = this.CreateDescInteger(_ID_ProductTypeId,_CL_ProductTypeId,"ProductTypeId")) : (_ProductTypeId); } }
		protected ExtCore_DescInteger _Quantity;
		public const int _ID_Quantity = 49124;
		public const string _CL_Quantity = "CL049124";
		[ColumnDescriptor]
		public ExtCore_DescInteger Quantity { get { return (_Quantity == null) ? (_Quantity = this.CreateDescInteger(_ID_Quantity,_CL_Quantity,"Quantity")) : (_Quantity); } }
		protected ExtCore_DescInteger _VenueSeatId;
		public const int _ID_VenueSeatId = 52382;
		public const string _CL_VenueSeatId = "CL052382";
		[ColumnDescriptor]
		public ExtCore_DescInteger VenueSeatId { get { return (_VenueSeatId == null) ? (_VenueSeatId = this.CreateDescInteger(_ID_VenueSeatId,_CL_VenueSeatId,"VenueSeatId")) : (_VenueSeatId); } }
		/// <summary>
		/// Hides the base member and casts it back to TrlCore_Context; every constructor here
		/// accepts only that type.
		/// </summary>
		public new TrlCore_Context context { get { return (TrlCore_Context) base.context; } }
		/// <summary>
		/// All four overloads pass their arguments unchanged to the base constructor.
		/// </summary>
		public TrlCore_SqlTable_VirtualEventCart(TrlCore_Context context) : base(context) { }
		public TrlCore_SqlTable_VirtualEventCart(TrlCore_Context context,Boolean flgSelect) : base(context,flgSelect) { }
		public TrlCore_SqlTable_VirtualEventCart(TrlCore_Context context,ExtCore_SqlDatabase sqldatabase) : base(context,sqldatabase) { }
		public TrlCore_SqlTable_VirtualEventCart(TrlCore_Context context,ExtCore_SqlDatabase sqldatabase,Boolean flgSelect) : base(context,sqldatabase,flgSelect) { }
		public void ClearCart(int EventID)
		{
		}
		/// <summary>
		/// Left empty; each descriptor is built by its property getter instead.
		/// </summary>
		public override void CreateDescriptors() { }
		/// <summary>
		/// Returns every public property, plus instance fields of any visibility, so the protected
		/// descriptor backing fields are included.
		/// </summary>
		[AutoUpdate]
		protected override (PropertyInfo[],FieldInfo[]) GetReflectionInfo() { return (
			this.GetType().GetProperties(),
			this.GetType().GetFields(
				BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public
			)
			); }
		/// <summary>
		/// Sums Quantity only over rows whose ProductTypeId equals 49090; an empty table returns 0.
		/// </summary>
		public int GetTicketCount() {
			var _result_ = (int) 0;
			for (int rowid=0;(rowid<this.dtable.Rows.Count);rowid++) {
				this.GetData(rowid);
				// Example: rows (49090, qty 2), (other type, qty 5), (49090, qty 1) give 2 + 1 =
				// 3.
				if ((this.ProductTypeId.Data == (int) 49090)) {
					_result_ += this.Quantity.Data;
				}
			}
			return _result_;
		}
		[AutoUpdate]
		public override void RegisterTableReferences() { }
		/// <summary>
		/// One static instance is shared by every object of this class; each table class declares
		/// its own.
		/// </summary>
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		public override ExtCore_SqlTableStaticData StaticData { get { return (_StaticData); } }
		/// <summary>
		/// TableName is "TB" followed by the zero-padded TableId, matching the "CL" column labels.
		/// </summary>
		public override void SetTableInfo() {
			this.TableName = "TB049126";
			this.TableId = 49126;
			this.DisplayName = "Virtual Event Cart";
			this.SymbolicName = "VirtualEventCart";
			this.ViewName = "viewVirtualEventCart";
			this.TriggersSupplied = false;
			this.ProvideTagInDataRow = true;
		}
	}
}
