using System.Data.SqlClient;
using System.Reflection;
using ExtCore;
namespace TrlCore {
	/// <summary>
	/// Describes one FEC Form 12 table. It follows the same pattern as Form 11, with nineteen
	/// columns plus the key and report link.
	/// </summary>
	[SqlTable()]
	[AutoUpdate()]
	public class TrlCore_SqlTable_FEC_Form12 : TrlCore_SqlTable {
		/// <summary>
		/// Typed view of the base context. The cast throws if it holds another type.
		/// </summary>
		public TrlCore_Context context {
			get {
				return (TrlCore_Context)base.context;
			}
		}
		/// <summary>
		/// One StaticData per class, shared by all Form 12 instances and separate from Form 11's.
		/// </summary>
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		public override ExtCore_SqlTableStaticData StaticData {
			get {
				return (ExtCore_SqlTableStaticData)_StaticData;
			}
		}
		/// <summary>
		/// Built on first read and cached. Later reads return the same descriptor.
		/// </summary>
		protected ExtCore_DescDateTime _F12_14;
		[ColumnDescriptor()]
		public ExtCore_DescDateTime F12_14 {
			get {
				if (_F12_14 == null) {
					_F12_14 = CreateDescDateTime(_ID_F12_14, _CL_F12_14, "F12_14");
				}
				return _F12_14;
			}
		}
		protected ExtCore_DescDateTime _F12_16;
		[ColumnDescriptor()]
		public ExtCore_DescDateTime F12_16 {
			get {
				if (_F12_16 == null) {
					_F12_16 = CreateDescDateTime(_ID_F12_16, _CL_F12_16, "F12_16");
				}
				return _F12_16;
			}
		}
		protected ExtCore_DescDateTime _F12_17;
		[ColumnDescriptor()]
		public ExtCore_DescDateTime F12_17 {
			get {
				if (_F12_17 == null) {
					_F12_17 = CreateDescDateTime(_ID_F12_17, _CL_F12_17, "F12_17");
				}
				return _F12_17;
			}
		}
		protected ExtCore_DescDateTime _F12_19;
		[ColumnDescriptor()]
		public ExtCore_DescDateTime F12_19 {
			get {
				if (_F12_19 == null) {
					_F12_19 = CreateDescDateTime(_ID_F12_19, _CL_F12_19, "F12_19");
				}
				return _F12_19;
			}
		}
		protected ExtCore_DescDecimal _F12_15;
		[ColumnDescriptor()]
		public ExtCore_DescDecimal F12_15 {
			get {
				if (_F12_15 == null) {
					_F12_15 = CreateDescDecimal(_ID_F12_15, _CL_F12_15, "F12_15");
				}
				return _F12_15;
			}
		}
		protected ExtCore_DescDecimal _F12_18;
		[ColumnDescriptor()]
		public ExtCore_DescDecimal F12_18 {
			get {
				if (_F12_18 == null) {
					_F12_18 = CreateDescDecimal(_ID_F12_18, _CL_F12_18, "F12_18");
				}
				return _F12_18;
			}
		}
		protected ExtCore_DescInteger _F12_07;
		[ColumnDescriptor()]
		public ExtCore_DescInteger F12_07 {
			get {
				if (_F12_07 == null) {
					_F12_07 = CreateDescInteger(_ID_F12_07, _CL_F12_07, "F12_07");
				}
				return _F12_07;
			}
		}
		protected ExtCore_DescInteger _F12_Identity;
		[ColumnDescriptor()]
		[IdentityKey()]
		public ExtCore_DescInteger F12_Identity {
			get {
				if (_F12_Identity == null) {
					// Identity variant plus IdentityKey makes this the row's generated key.
					_F12_Identity = this.CreateDescInteger_Identity(_ID_F12_Identity, _CL_F12_Identity, "F12_Identity");
				}
				return _F12_Identity;
			}
		}
		protected ExtCore_DescInteger _F12_RptId;
		[ColumnDescriptor()]
		public ExtCore_DescInteger F12_RptId {
			get {
				if (_F12_RptId == null) {
					// Also sets descintegerOwnerKey, only on the first read of F12_RptId.
					descintegerOwnerKey = _F12_RptId = this.CreateDescInteger(_ID_F12_RptId, _CL_F12_RptId, "F12_RptId");
				}
				return _F12_RptId;
			}
		}
		protected ExtCore_DescString _F12_01;
		[ColumnDescriptor()]
		public ExtCore_DescString F12_01 {
			get {
				if (_F12_01 == null) {
					// The trailing number is the string column's size, from 1 (F12_05) up to 90
					// (F12_08).
					_F12_01 = CreateDescString(_ID_F12_01, _CL_F12_01, "F12_01", 3);
				}
				return _F12_01;
			}
		}
		protected ExtCore_DescString _F12_02;
		[ColumnDescriptor()]
		public ExtCore_DescString F12_02 {
			get {
				if (_F12_02 == null) {
					_F12_02 = CreateDescString(_ID_F12_02, _CL_F12_02, "F12_02", 9);
				}
				return _F12_02;
			}
		}
		protected ExtCore_DescString _F12_03;
		[ColumnDescriptor()]
		public ExtCore_DescString F12_03 {
			get {
				if (_F12_03 == null) {
					_F12_03 = CreateDescString(_ID_F12_03, _CL_F12_03, "F12_03", 30);
				}
				return _F12_03;
			}
		}
		protected ExtCore_DescString _F12_04;
		[ColumnDescriptor()]
		public ExtCore_DescString F12_04 {
			get {
				if (_F12_04 == null) {
					_F12_04 = CreateDescString(_ID_F12_04, _CL_F12_04, "F12_04", 9);
				}
				return _F12_04;
			}
		}
		protected ExtCore_DescString _F12_05;
		[ColumnDescriptor()]
		public ExtCore_DescString F12_05 {
			get {
				if (_F12_05 == null) {
					_F12_05 = CreateDescString(_ID_F12_05, _CL_F12_05, "F12_05", 1);
				}
				return _F12_05;
			}
		}
		protected ExtCore_DescString _F12_06;
		[ColumnDescriptor()]
		public ExtCore_DescString F12_06 {
			get {
				if (_F12_06 == null) {
					_F12_06 = CreateDescString(_ID_F12_06, _CL_F12_06, "F12_06", 2);
				}
				return _F12_06;
			}
		}
		protected ExtCore_DescString _F12_08;
		[ColumnDescriptor()]
		public ExtCore_DescString F12_08 {
			get {
				if (_F12_08 == null) {
					_F12_08 = CreateDescString(_ID_F12_08, _CL_F12_08, "F12_08", 90);
				}
				return _F12_08;
			}
		}
		protected ExtCore_DescString _F12_09;
		[ColumnDescriptor()]
		public ExtCore_DescString F12_09 {
			get {
				if (_F12_09 == null) {
					_F12_09 = CreateDescString(_ID_F12_09, _CL_F12_09, "F12_09", 34);
				}
				return _F12_09;
			}
		}
		protected ExtCore_DescString _F12_10;
		[ColumnDescriptor()]
		public ExtCore_DescString F12_10 {
			get {
				if (_F12_10 == null) {
					_F12_10 = CreateDescString(_ID_F12_10, _CL_F12_10, "F12_10", 34);
				}
				return _F12_10;
			}
		}
		protected ExtCore_DescString _F12_11;
		[ColumnDescriptor()]
		public ExtCore_DescString F12_11 {
			get {
				if (_F12_11 == null) {
					_F12_11 = CreateDescString(_ID_F12_11, _CL_F12_11, "F12_11", 18);
				}
				return _F12_11;
			}
		}
		protected ExtCore_DescString _F12_12;
		[ColumnDescriptor()]
		public ExtCore_DescString F12_12 {
			get {
				if (_F12_12 == null) {
					_F12_12 = CreateDescString(_ID_F12_12, _CL_F12_12, "F12_12", 2);
				}
				return _F12_12;
			}
		}
		protected ExtCore_DescString _F12_13;
		[ColumnDescriptor()]
		public ExtCore_DescString F12_13 {
			get {
				if (_F12_13 == null) {
					_F12_13 = CreateDescString(_ID_F12_13, _CL_F12_13, "F12_13", 9);
				}
				return _F12_13;
			}
		}
		/// <summary>
		/// Ids run from 20957 to 20977, following table id 20956, which itself follows Form 11's
		/// last column 20955.
		/// </summary>
		public const int _ID_F12_Identity = 20957;
		public const int _ID_F12_RptId = 20958;
		public const int _ID_F12_01 = 20959;
		public const int _ID_F12_02 = 20960;
		public const int _ID_F12_03 = 20961;
		public const int _ID_F12_04 = 20962;
		public const int _ID_F12_05 = 20963;
		public const int _ID_F12_06 = 20964;
		public const int _ID_F12_07 = 20965;
		public const int _ID_F12_08 = 20966;
		public const int _ID_F12_09 = 20967;
		public const int _ID_F12_10 = 20968;
		public const int _ID_F12_11 = 20969;
		public const int _ID_F12_12 = 20970;
		public const int _ID_F12_13 = 20971;
		public const int _ID_F12_14 = 20972;
		public const int _ID_F12_15 = 20973;
		public const int _ID_F12_16 = 20974;
		public const int _ID_F12_17 = 20975;
		public const int _ID_F12_18 = 20976;
		public const int _ID_F12_19 = 20977;
		/// <summary>
		/// "CL" plus the six-digit padded id. Must match the id list above entry for entry.
		/// </summary>
		public const string _CL_F12_Identity = "CL020957";
		public const string _CL_F12_RptId = "CL020958";
		public const string _CL_F12_01 = "CL020959";
		public const string _CL_F12_02 = "CL020960";
		public const string _CL_F12_03 = "CL020961";
		public const string _CL_F12_04 = "CL020962";
		public const string _CL_F12_05 = "CL020963";
		public const string _CL_F12_06 = "CL020964";
		public const string _CL_F12_07 = "CL020965";
		public const string _CL_F12_08 = "CL020966";
		public const string _CL_F12_09 = "CL020967";
		public const string _CL_F12_10 = "CL020968";
		public const string _CL_F12_11 = "CL020969";
		public const string _CL_F12_12 = "CL020970";
		public const string _CL_F12_13 = "CL020971";
		public const string _CL_F12_14 = "CL020972";
		public const string _CL_F12_15 = "CL020973";
		public const string _CL_F12_16 = "CL020974";
		public const string _CL_F12_17 = "CL020975";
		public const string _CL_F12_18 = "CL020976";
		public const string _CL_F12_19 = "CL020977";

		public TrlCore_SqlTable_FEC_Form12(TrlCore_Context context) : base(context) {
		}

		public TrlCore_SqlTable_FEC_Form12(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) {
		}

		public TrlCore_SqlTable_FEC_Form12(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) {
		}

		public TrlCore_SqlTable_FEC_Form12(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) {
		}

		public override void DefineConstraints() {
			// Same parent as Form 11: column CL010770 of TB010713.
			base.DefineConstraint_Foreign((ExtCore_DescObj)this.F12_RptId, "TB010713", "CL010770");
		}

		/// <summary>
		/// Deletes all rows whose F12_RptId equals intId, using a fresh instance and the caller's
		/// connection.
		/// </summary>
		public static void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId) {
			TrlCore_SqlTable_FEC_Form12 tblx_FEC_Form12 = new TrlCore_SqlTable_FEC_Form12(context, true);
			// Set before SqlDelete so only this report's rows are deleted.
			tblx_FEC_Form12.AltWhere(tblx_FEC_Form12.F12_RptId, "=", intId);
			tblx_FEC_Form12.SqlDelete(sqlconn);
		}

		[AutoUpdate()]
		protected override(PropertyInfo[], FieldInfo[]) GetReflectionInfo() {
			// Public properties plus all instance fields. Statics and consts are left out.
			return (this.GetType().GetProperties(), this.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
		}

		[AutoUpdate()]
		public override void RegisterTableReferences() {
		}

		public override void SetTableInfo() {
			// "TB" plus TableId padded to six digits.
			TableName = "TB020956";
			TableId = 20956;
			ViewName = "viewFEC_Form12";
			DisplayName = "FEC Form 12";
			SymbolicName = "FECForm12";
			TriggersSupplied = false;
			ApplicationModes.AddIfNeeded(43957);
			ApplicationModes.AddIfNeeded(44182);
			// Stays after the settings above.
			SqlInitialize();
		}
	}
}
