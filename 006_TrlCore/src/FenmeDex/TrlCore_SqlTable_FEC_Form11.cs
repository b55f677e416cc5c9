using System.Data.SqlClient;
using System.Reflection;
using ExtCore;
namespace TrlCore {
	/// <summary>
	/// Describes one FEC Form 11 table: column descriptors, the key, the foreign key to the report
	/// table and table metadata. Each column property is built lazily, so the object creates only
	/// the descriptors that are actually touched.
	/// </summary>
	[SqlTable()]
	[AutoUpdate()]
	public class TrlCore_SqlTable_FEC_Form11 : TrlCore_SqlTable {
		/// <summary>
		/// Hides the base property with a typed view. The cast throws if base.context holds
		/// anything other than a TrlCore_Context.
		/// </summary>
		public TrlCore_Context context {
			get {
				return (TrlCore_Context)base.context;
			}
		}
		/// <summary>
		/// Static, so every Form 11 instance shares one StaticData object. Form 12 declares its own
		/// field and so keeps a separate one.
		/// </summary>
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		public override ExtCore_SqlTableStaticData StaticData {
			get {
				return (ExtCore_SqlTableStaticData)_StaticData;
			}
		}
		/// <summary>
		/// Each property builds its descriptor on first read and caches it. Later reads return the
		/// same instance. A null field means the column has not been touched yet, not that it is
		/// absent.
		/// </summary>
		protected ExtCore_DescDateTime _F11_22;
		[ColumnDescriptor()]
		public ExtCore_DescDateTime F11_22 {
			get {
				if (_F11_22 == null) {
					_F11_22 = CreateDescDateTime(_ID_F11_22, _CL_F11_22, "F11_22");
				}
				return _F11_22;
			}
		}
		protected ExtCore_DescDateTime _F11_28;
		[ColumnDescriptor()]
		public ExtCore_DescDateTime F11_28 {
			get {
				if (_F11_28 == null) {
					_F11_28 = CreateDescDateTime(_ID_F11_28, _CL_F11_28, "F11_28");
				}
				return _F11_28;
			}
		}
		protected ExtCore_DescDecimal _F11_23;
		[ColumnDescriptor()]
		public ExtCore_DescDecimal F11_23 {
			get {
				if (_F11_23 == null) {
					_F11_23 = CreateDescDecimal(_ID_F11_23, _CL_F11_23, "F11_23");
				}
				return _F11_23;
			}
		}
		protected ExtCore_DescInteger _F11_07;
		[ColumnDescriptor()]
		public ExtCore_DescInteger F11_07 {
			get {
				if (_F11_07 == null) {
					_F11_07 = CreateDescInteger(_ID_F11_07, _CL_F11_07, "F11_07");
				}
				return _F11_07;
			}
		}
		protected ExtCore_DescInteger _F11_Identity;
		[ColumnDescriptor()]
		[IdentityKey()]
		public ExtCore_DescInteger F11_Identity {
			get {
				// Built through the identity variant and marked IdentityKey, so this column is the
				// row's generated key.
				if (_F11_Identity == null) {
					_F11_Identity = this.CreateDescInteger_Identity(_ID_F11_Identity, _CL_F11_Identity, "F11_Identity");
				}
				return _F11_Identity;
			}
		}
		protected ExtCore_DescInteger _F11_RptId;
		[ColumnDescriptor()]
		public ExtCore_DescInteger F11_RptId {
			get {
				if (_F11_RptId == null) {
					// Reading this property also sets descintegerOwnerKey, and only on the first
					// read. Until something reads F11_RptId, the owner key stays unset.
					// DefineConstraints and DeleteRowsForReport both read it.
					descintegerOwnerKey = _F11_RptId = this.CreateDescInteger(_ID_F11_RptId, _CL_F11_RptId, "F11_RptId");
				}
				return _F11_RptId;
			}
		}
		protected ExtCore_DescString _F11_01;
		[ColumnDescriptor()]
		public ExtCore_DescString F11_01 {
			get {
				if (_F11_01 == null) {
					// The trailing number is the size given to the string column, for example 3
					// here and 90 for F11_08.
					_F11_01 = CreateDescString(_ID_F11_01, _CL_F11_01, "F11_01", 3);
				}
				return _F11_01;
			}
		}
		protected ExtCore_DescString _F11_02;
		[ColumnDescriptor()]
		public ExtCore_DescString F11_02 {
			get {
				if (_F11_02 == null) {
					_F11_02 = CreateDescString(_ID_F11_02, _CL_F11_02, "F11_02", 9);
				}
				return _F11_02;
			}
		}
		protected ExtCore_DescString _F11_03;
		[ColumnDescriptor()]
		public ExtCore_DescString F11_03 {
			get {
				if (_F11_03 == null) {
					_F11_03 = CreateDescString(_ID_F11_03, _CL_F11_03, "F11_03", 30);
				}
				return _F11_03;
			}
		}
		protected ExtCore_DescString _F11_04;
		[ColumnDescriptor()]
		public ExtCore_DescString F11_04 {
			get {
				if (_F11_04 == null) {
					_F11_04 = CreateDescString(_ID_F11_04, _CL_F11_04, "F11_04", 9);
				}
				return _F11_04;
			}
		}
		protected ExtCore_DescString _F11_05;
		[ColumnDescriptor()]
		public ExtCore_DescString F11_05 {
			get {
				if (_F11_05 == null) {
					_F11_05 = CreateDescString(_ID_F11_05, _CL_F11_05, "F11_05", 1);
				}
				return _F11_05;
			}
		}
		protected ExtCore_DescString _F11_06;
		[ColumnDescriptor()]
		public ExtCore_DescString F11_06 {
			get {
				if (_F11_06 == null) {
					_F11_06 = CreateDescString(_ID_F11_06, _CL_F11_06, "F11_06", 2);
				}
				return _F11_06;
			}
		}
		protected ExtCore_DescString _F11_08;
		[ColumnDescriptor()]
		public ExtCore_DescString F11_08 {
			get {
				if (_F11_08 == null) {
					_F11_08 = CreateDescString(_ID_F11_08, _CL_F11_08, "F11_08", 90);
				}
				return _F11_08;
			}
		}
		protected ExtCore_DescString _F11_09;
		[ColumnDescriptor()]
		public ExtCore_DescString F11_09 {
			get {
				if (_F11_09 == null) {
					_F11_09 = CreateDescString(_ID_F11_09, _CL_F11_09, "F11_09", 34);
				}
				return _F11_09;
			}
		}
		protected ExtCore_DescString _F11_10;
		[ColumnDescriptor()]
		public ExtCore_DescString F11_10 {
			get {
				if (_F11_10 == null) {
					_F11_10 = CreateDescString(_ID_F11_10, _CL_F11_10, "F11_10", 34);
				}
				return _F11_10;
			}
		}
		protected ExtCore_DescString _F11_11;
		[ColumnDescriptor()]
		public ExtCore_DescString F11_11 {
			get {
				if (_F11_11 == null) {
					_F11_11 = CreateDescString(_ID_F11_11, _CL_F11_11, "F11_11", 18);
				}
				return _F11_11;
			}
		}
		protected ExtCore_DescString _F11_12;
		[ColumnDescriptor()]
		public ExtCore_DescString F11_12 {
			get {
				if (_F11_12 == null) {
					_F11_12 = CreateDescString(_ID_F11_12, _CL_F11_12, "F11_12", 2);
				}
				return _F11_12;
			}
		}
		protected ExtCore_DescString _F11_13;
		[ColumnDescriptor()]
		public ExtCore_DescString F11_13 {
			get {
				if (_F11_13 == null) {
					_F11_13 = CreateDescString(_ID_F11_13, _CL_F11_13, "F11_13", 9);
				}
				return _F11_13;
			}
		}
		protected ExtCore_DescString _F11_14;
		[ColumnDescriptor()]
		public ExtCore_DescString F11_14 {
			get {
				if (_F11_14 == null) {
					_F11_14 = CreateDescString(_ID_F11_14, _CL_F11_14, "F11_14", 38);
				}
				return _F11_14;
			}
		}
		protected ExtCore_DescString _F11_15;
		[ColumnDescriptor()]
		public ExtCore_DescString F11_15 {
			get {
				if (_F11_15 == null) {
					_F11_15 = CreateDescString(_ID_F11_15, _CL_F11_15, "F11_15", 90);
				}
				return _F11_15;
			}
		}
		protected ExtCore_DescString _F11_16;
		[ColumnDescriptor()]
		public ExtCore_DescString F11_16 {
			get {
				if (_F11_16 == null) {
					_F11_16 = CreateDescString(_ID_F11_16, _CL_F11_16, "F11_16", 9);
				}
				return _F11_16;
			}
		}
		protected ExtCore_DescString _F11_17;
		[ColumnDescriptor()]
		public ExtCore_DescString F11_17 {
			get {
				if (_F11_17 == null) {
					_F11_17 = CreateDescString(_ID_F11_17, _CL_F11_17, "F11_17", 34);
				}
				return _F11_17;
			}
		}
		protected ExtCore_DescString _F11_18;
		[ColumnDescriptor()]
		public ExtCore_DescString F11_18 {
			get {
				if (_F11_18 == null) {
					_F11_18 = CreateDescString(_ID_F11_18, _CL_F11_18, "F11_18", 34);
				}
				return _F11_18;
			}
		}
		protected ExtCore_DescString _F11_19;
		[ColumnDescriptor()]
		public ExtCore_DescString F11_19 {
			get {
				if (_F11_19 == null) {
					_F11_19 = CreateDescString(_ID_F11_19, _CL_F11_19, "F11_19", 18);
				}
				return _F11_19;
			}
		}
		protected ExtCore_DescString _F11_20;
		[ColumnDescriptor()]
		public ExtCore_DescString F11_20 {
			get {
				if (_F11_20 == null) {
					_F11_20 = CreateDescString(_ID_F11_20, _CL_F11_20, "F11_20", 2);
				}
				return _F11_20;
			}
		}
		protected ExtCore_DescString _F11_21;
		[ColumnDescriptor()]
		public ExtCore_DescString F11_21 {
			get {
				if (_F11_21 == null) {
					_F11_21 = CreateDescString(_ID_F11_21, _CL_F11_21, "F11_21", 9);
				}
				return _F11_21;
			}
		}
		protected ExtCore_DescString _F11_24;
		[ColumnDescriptor()]
		public ExtCore_DescString F11_24 {
			get {
				if (_F11_24 == null) {
					_F11_24 = CreateDescString(_ID_F11_24, _CL_F11_24, "F11_24", 5);
				}
				return _F11_24;
			}
		}
		protected ExtCore_DescString _F11_25;
		[ColumnDescriptor()]
		public ExtCore_DescString F11_25 {
			get {
				if (_F11_25 == null) {
					_F11_25 = CreateDescString(_ID_F11_25, _CL_F11_25, "F11_25", 20);
				}
				return _F11_25;
			}
		}
		protected ExtCore_DescString _F11_26;
		[ColumnDescriptor()]
		public ExtCore_DescString F11_26 {
			get {
				if (_F11_26 == null) {
					_F11_26 = CreateDescString(_ID_F11_26, _CL_F11_26, "F11_26", 1);
				}
				return _F11_26;
			}
		}
		protected ExtCore_DescString _F11_27;
		[ColumnDescriptor()]
		public ExtCore_DescString F11_27 {
			get {
				if (_F11_27 == null) {
					_F11_27 = CreateDescString(_ID_F11_27, _CL_F11_27, "F11_27", 38);
				}
				return _F11_27;
			}
		}
		/// <summary>
		/// Column ids run from 20926 to 20955, one above the table id 20925. Identity and RptId
		/// come first, then 01 to 28. Property order above groups by type, not id. 20956 is already
		/// Form 12's table id, so that number is taken.
		/// </summary>
		public const int _ID_F11_Identity = 20926;
		public const int _ID_F11_RptId = 20927;
		public const int _ID_F11_01 = 20928;
		public const int _ID_F11_02 = 20929;
		public const int _ID_F11_03 = 20930;
		public const int _ID_F11_04 = 20931;
		public const int _ID_F11_05 = 20932;
		public const int _ID_F11_06 = 20933;
		public const int _ID_F11_07 = 20934;
		public const int _ID_F11_08 = 20935;
		public const int _ID_F11_09 = 20936;
		public const int _ID_F11_10 = 20937;
		public const int _ID_F11_11 = 20938;
		public const int _ID_F11_12 = 20939;
		public const int _ID_F11_13 = 20940;
		public const int _ID_F11_14 = 20941;
		public const int _ID_F11_15 = 20942;
		public const int _ID_F11_16 = 20943;
		public const int _ID_F11_17 = 20944;
		public const int _ID_F11_18 = 20945;
		public const int _ID_F11_19 = 20946;
		public const int _ID_F11_20 = 20947;
		public const int _ID_F11_21 = 20948;
		public const int _ID_F11_22 = 20949;
		public const int _ID_F11_23 = 20950;
		public const int _ID_F11_24 = 20951;
		public const int _ID_F11_25 = 20952;
		public const int _ID_F11_26 = 20953;
		public const int _ID_F11_27 = 20954;
		public const int _ID_F11_28 = 20955;
		/// <summary>
		/// Each database column name is "CL" plus the id zero-padded to six digits, for example
		/// 20926 gives "CL020926". Keep the two lists in step.
		/// </summary>
		public const string _CL_F11_Identity = "CL020926";
		public const string _CL_F11_RptId = "CL020927";
		public const string _CL_F11_01 = "CL020928";
		public const string _CL_F11_02 = "CL020929";
		public const string _CL_F11_03 = "CL020930";
		public const string _CL_F11_04 = "CL020931";
		public const string _CL_F11_05 = "CL020932";
		public const string _CL_F11_06 = "CL020933";
		public const string _CL_F11_07 = "CL020934";
		public const string _CL_F11_08 = "CL020935";
		public const string _CL_F11_09 = "CL020936";
		public const string _CL_F11_10 = "CL020937";
		public const string _CL_F11_11 = "CL020938";
		public const string _CL_F11_12 = "CL020939";
		public const string _CL_F11_13 = "CL020940";
		public const string _CL_F11_14 = "CL020941";
		public const string _CL_F11_15 = "CL020942";
		public const string _CL_F11_16 = "CL020943";
		public const string _CL_F11_17 = "CL020944";
		public const string _CL_F11_18 = "CL020945";
		public const string _CL_F11_19 = "CL020946";
		public const string _CL_F11_20 = "CL020947";
		public const string _CL_F11_21 = "CL020948";
		public const string _CL_F11_22 = "CL020949";
		public const string _CL_F11_23 = "CL020950";
		public const string _CL_F11_24 = "CL020951";
		public const string _CL_F11_25 = "CL020952";
		public const string _CL_F11_26 = "CL020953";
		public const string _CL_F11_27 = "CL020954";
		public const string _CL_F11_28 = "CL020955";

		public TrlCore_SqlTable_FEC_Form11(TrlCore_Context context) : base(context) {
		}

		public TrlCore_SqlTable_FEC_Form11(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) {
		}

		public TrlCore_SqlTable_FEC_Form11(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) {
		}

		public TrlCore_SqlTable_FEC_Form11(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) {
		}

		public override void DefineConstraints() {
			// Ties F11_RptId to column CL010770 of table TB010713, the parent report.
			base.DefineConstraint_Foreign((ExtCore_DescObj)this.F11_RptId, "TB010713", "CL010770");
		}

		/// <summary>
		/// Deletes every row of this table whose F11_RptId equals intId, over the caller's
		/// connection. A fresh instance is used, so filters on other instances do not affect the
		/// delete.
		/// </summary>
		public static void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId) {
			TrlCore_SqlTable_FEC_Form11 tblx_FEC_Form11 = new TrlCore_SqlTable_FEC_Form11(context, true);
			// The filter is added before SqlDelete so the delete is limited to this report's rows.
			tblx_FEC_Form11.AltWhere(tblx_FEC_Form11.F11_RptId, "=", intId);
			tblx_FEC_Form11.SqlDelete(sqlconn);
		}

		[AutoUpdate()]
		protected override(PropertyInfo[], FieldInfo[]) GetReflectionInfo() {
			// GetProperties() returns public properties. The field call returns instance fields
			// only, so the protected backing fields are included. Static _StaticData and the const
			// ids and names are left out.
			return (this.GetType().GetProperties(), this.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
		}

		/// <summary>
		/// No references to register; the only link, to the report table, is declared in
		/// DefineConstraints.
		/// </summary>
		[AutoUpdate()]
		public override void RegisterTableReferences() {
		}

		public override void SetTableInfo() {
			// Same naming as the columns: "TB" plus TableId zero-padded, so 20925 gives
			// "TB020925".
			TableName = "TB020925";
			TableId = 20925;
			ViewName = "viewFEC_Form11";
			DisplayName = "FEC Form 11";
			SymbolicName = "FECForm11";
			TriggersSupplied = false;
			ApplicationModes.AddIfNeeded(43957);
			ApplicationModes.AddIfNeeded(44182);
			// Called last, after the names, id and modes above have been set.
			SqlInitialize();
		}
	}
}
