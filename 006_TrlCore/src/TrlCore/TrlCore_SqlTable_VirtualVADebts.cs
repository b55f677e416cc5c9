/*
 * Describes a SQL table of debt records. Each row holds a Name and separate first and last names,
 * an address split into Address, City, State and Zip columns, a balance, a purpose and a start
 * date. Its columns are lazily created descriptors, and the class adds no calculations of its own.
 * SetTableInfo differs from the cart tables in this document: it marks the table to be skipped on
 * export and ends by calling SqlInitialize.
 */
using System;
using System.Reflection;
using ExtCore;
namespace TrlCore {
	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_VirtualVADebts : TrlCore_SqlTable {
		/// <summary>
		/// Same lazy pattern as the cart tables: the descriptor is created on first access and
		/// cached in the protected field. Every string column here passes 255 as the last argument.
		/// </summary>
		protected ExtCore_DescString _Address;
		public const int _ID_Address = 47076;
		public const string _CL_Address = "CL047076";
		[ColumnDescriptor]
		public ExtCore_DescString Address { get { return (_Address == null) ? (_Address = this.CreateDescString(_ID_Address,_CL_Address,"Address",255)) : (_Address); } }
		/// <summary>
		/// Passes 2 as an extra argument to CreateDescDecimal, which the shopping cart's decimal
		/// columns omit.
		/// </summary>
		protected ExtCore_DescDecimal _Balance;
		public const int _ID_Balance = 47082;
		public const string _CL_Balance = "CL047082";
		[ColumnDescriptor]
		public ExtCore_DescDecimal Balance { get { return (_Balance == null) ? (_Balance = this.CreateDescDecimal(_ID_Balance,_CL_Balance,"Balance",2)) : (_Balance); } }
		protected ExtCore_DescString _City;
		public const int _ID_City = 47077;
		public const string _CL_City = "CL047077";
		[ColumnDescriptor]
		public ExtCore_DescString City { get { return (_City == null) ? (_City = this.CreateDescString(_ID_City,_CL_City,"City",255)) : (_City); } }
		protected ExtCore_DescString _FirstName;
		public const int _ID_FirstName = 50324;
		public const string _CL_FirstName = "CL050324";
		[ColumnDescriptor]
		public ExtCore_DescString FirstName { get { return (_FirstName == null) ? (_FirstName = this.CreateDescString(_ID_FirstName,_CL_FirstName,"FirstName",255)) : (_FirstName); } }
		protected ExtCore_DescString _LastName;
		public const int _ID_LastName = 50323;
		public const string _CL_LastName = "CL050323";
		[ColumnDescriptor]
		public ExtCore_DescString LastName { get { return (_LastName == null) ? (_LastName = this.CreateDescString(_ID_LastName,_CL_LastName,"LastName",255)) : (_LastName); } }
		protected ExtCore_DescString _Name;
		public const int _ID_Name = 47075;
		public const string _CL_Name = "CL047075";
		[ColumnDescriptor]
		public ExtCore_DescString Name { get { return (_Name == null) ? (_Name = this.CreateDescString(_ID_Name,_CL_Name,"Name",255)) : (_Name); } }
		protected ExtCore_DescString _Purpose;
		public const int _ID_Purpose = 47080;
		public const string _CL_Purpose = "CL047080";
		[ColumnDescriptor]
		public ExtCore_DescString Purpose { get { return (_Purpose == null) ? (_Purpose = this.CreateDescString(_ID_Purpose,_CL_Purpose,"Purpose",255)) : (_Purpose); } }
		/// <summary>
		/// The only date column; no method here reads or compares it.
		/// </summary>
		protected ExtCore_DescDateTime _StartDate;
		public const int _ID_StartDate = 47081;
		public const string _CL_StartDate = "CL047081";
		[ColumnDescriptor]
		public ExtCore_DescDateTime StartDate { get { return (_StartDate == null) ? (_StartDate = this.CreateDescDateTime(_ID_StartDate,_CL_StartDate,"StartDate")) : (_StartDate); } }
		protected ExtCore_DescString _State;
		public const int _ID_State = 47078;
		public const string _CL_State = "CL047078";
		[ColumnDescriptor]
		public ExtCore_DescString State { get { return (_State == null) ? (_State = this.CreateDescString(_ID_State,_CL_State,"State",255)) : (_State); } }
		protected ExtCore_DescString _Zip;
		public const int _ID_Zip = 47079;
		public const string _CL_Zip = "CL047079";
		[ColumnDescriptor]
		public ExtCore_DescString Zip { get { return (_Zip == null) ? (_Zip = this.CreateDescString(_ID_Zip,_CL_Zip,"Zip",255)) : (_Zip); } }
		/// <summary>
		/// Casts the base context back to TrlCore_Context; the constructors accept only that type.
		/// </summary>
		public new TrlCore_Context context { get { return (TrlCore_Context) base.context; } }
		/// <summary>
		/// The four overloads forward their arguments to the base constructor unchanged.
		/// </summary>
		public TrlCore_SqlTable_VirtualVADebts(TrlCore_Context context) : base(context) { }
		public TrlCore_SqlTable_VirtualVADebts(TrlCore_Context context,Boolean flgSelect) : base(context,flgSelect) { }
		public TrlCore_SqlTable_VirtualVADebts(TrlCore_Context context,ExtCore_SqlDatabase sqldatabase) : base(context,sqldatabase) { }
		public TrlCore_SqlTable_VirtualVADebts(TrlCore_Context context,ExtCore_SqlDatabase sqldatabase,Boolean flgSelect) : base(context,sqldatabase,flgSelect) { }
		/// <summary>
		/// Empty, because each property getter builds its own descriptor.
		/// </summary>
		public override void CreateDescriptors() { }
		/// <summary>
		/// Returns all public properties and all instance fields, public and non-public, which
		/// includes the protected descriptor fields.
		/// </summary>
		[AutoUpdate]
		protected override (PropertyInfo[],FieldInfo[]) GetReflectionInfo() { return (
			this.GetType().GetProperties(),
			this.GetType().GetFields(
				BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public
			)
			); }
		/// <summary>
		/// A single static instance shared by every VirtualVADebts object.
		/// </summary>
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		[AutoUpdate]
		public override void RegisterTableReferences() { }
		public override ExtCore_SqlTableStaticData StaticData { get { return (_StaticData); } }
		/// <summary>
		/// Unlike the cart tables, this does not set ProvideTagInDataRow, and it sets SkipExport to
		/// true. SqlInitialize runs after every property above has been assigned, so it sees these
		/// final values.
		/// </summary>
		public override void SetTableInfo() {
			this.TableName = "TB047074";
			this.TableId = 47074;
			this.ViewName = "viewVirtualVADebts";
			this.DisplayName = "Virtual VA Debts";
			this.SymbolicName = "VirtualVADebts";
			this.TriggersSupplied = false;
			this.SkipExport = true;
			this.SqlInitialize();
		}
	}
}
