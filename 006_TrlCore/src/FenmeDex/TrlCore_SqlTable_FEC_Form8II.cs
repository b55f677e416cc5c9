using System.Reflection;
using ExtCore;
#region User Namespaces
#endregion

namespace TrlCore
{
	/// <summary>
	/// Table class for one report schedule. Each column has a numeric ID, a "CL" column name built
	/// from that ID, a lazily created descriptor, and a length for string columns. Rows belong to a
	/// parent report through F8II_RptId.
	/// </summary>
	[SqlTable]
	[AutoUpdate]
	public class TrlCore_SqlTable_FEC_Form8II : TrlCore_SqlTable
	{
		/// <summary>
		/// Column IDs. These are fixed identifiers of existing columns, so never renumber them.
		/// They are listed by the leading number in each name, not by ID. The 445xx block sits
		/// apart from the 202xx block, and the 03 and 19 entries are out of ID order too.
		/// </summary>
		public const int _ID_F8II_Identity = 20268;
		public const int _ID_F8II_RptId = 20269;
		public const int _ID_newF8II_01_oldF8II_01 = 20270;
		public const int _ID_newF8II_02_oldF8II_02 = 20271;
		/// <summary>
		/// Its ID, 20298, is the highest in the 202xx block even though it is listed third, so ID
		/// order does not give column order.
		/// </summary>
		public const int _ID_newF8II_03_oldF8II_29 = 20298;
		public const int _ID_newF8II_04_oldUnusedd = 44557;
		/// <summary>
		/// The _derived columns 05 to 10 have lengths 90, 30, 20, 20, 10 and 10.
		/// newUnusedd_oldF8II_04 also keeps length 90, so both shapes stay in the table.
		/// </summary>
		public const int _ID_newF8II_05_oldF8II_04_derived = 44541;
		public const int _ID_newF8II_06_oldF8II_04_derived = 44542;
		public const int _ID_newF8II_07_oldF8II_04_derived = 44543;
		public const int _ID_newF8II_08_oldF8II_04_derived = 44544;
		public const int _ID_newF8II_09_oldF8II_04_derived = 44545;
		public const int _ID_newF8II_10_oldF8II_04_derived = 44546;
		public const int _ID_newF8II_11_oldF8II_05 = 20274;
		public const int _ID_newF8II_12_oldF8II_06 = 20275;
		public const int _ID_newF8II_13_oldF8II_07 = 20276;
		public const int _ID_newF8II_14_oldF8II_08 = 20277;
		public const int _ID_newF8II_15_oldF8II_09 = 20278;
		public const int _ID_newF8II_16_oldF8II_10 = 20279;
		public const int _ID_newF8II_17_oldF8II_11 = 20280;
		public const int _ID_newF8II_18_oldF8II_12 = 20281;
		public const int _ID_newF8II_19_oldF8II_03 = 20272;
		public const int _ID_newF8II_20_oldF8II_13 = 20282;
		public const int _ID_newF8II_21_oldF8II_14 = 20283;
		public const int _ID_newF8II_22_oldF8II_15 = 20284;
		public const int _ID_newF8II_23_oldF8II_16 = 20285;
		public const int _ID_newF8II_24_oldF8II_17 = 20286;
		public const int _ID_newF8II_25_oldF8II_18 = 20287;
		public const int _ID_newF8II_26_oldF8II_19 = 20288;
		public const int _ID_newF8II_27_oldF8II_20 = 20289;
		public const int _ID_newF8II_28_oldF8II_21 = 20290;
		public const int _ID_newF8II_29_oldF8II_22_derived = 44547;
		public const int _ID_newF8II_30_oldF8II_22_derived = 44548;
		public const int _ID_newF8II_31_oldF8II_22_derived = 44549;
		public const int _ID_newF8II_32_oldF8II_22_derived = 44550;
		public const int _ID_newF8II_33_oldF8II_22_derived = 44551;
		public const int _ID_newF8II_34_oldF8II_23 = 20292;
		public const int _ID_newF8II_35_oldF8II_24 = 20293;
		public const int _ID_newF8II_36_oldF8II_25 = 20294;
		public const int _ID_newF8II_37_oldF8II_26_derived = 44552;
		public const int _ID_newF8II_38_oldF8II_26_derived = 44553;
		public const int _ID_newF8II_39_oldF8II_26_derived = 44554;
		public const int _ID_newF8II_40_oldF8II_26_derived = 44555;
		public const int _ID_newF8II_41_oldF8II_26_derived = 44556;
		public const int _ID_newF8II_42_oldF8II_27 = 20296;
		/// <summary>
		/// These four columns still have descriptors and IDs, so they remain in the table and in
		/// the reflection lists.
		/// </summary>
		public const int _ID_newUnusedd_oldF8II_04 = 20273;
		public const int _ID_newUnusedd_oldF8II_22 = 20291;
		public const int _ID_newUnusedd_oldF8II_26 = 20295;
		public const int _ID_newUnusedd_oldF8II_28 = 20297;

		/// <summary>
		/// Each column name is "CL" plus its ID padded to six digits, for example 20268 -&gt;
		/// "CL020268" and 44557 -&gt; "CL044557". Keep these in step with the _ID_ constants above.
		/// SelectRowsForReport(int) also repeats "CL020269" as a literal.
		/// </summary>
		public const string _CL_F8II_Identity = "CL020268";
		public const string _CL_F8II_RptId = "CL020269";
		public const string _CL_newF8II_01_oldF8II_01 = "CL020270";
		public const string _CL_newF8II_02_oldF8II_02 = "CL020271";
		public const string _CL_newF8II_03_oldF8II_29 = "CL020298";
		public const string _CL_newF8II_04_oldUnusedd = "CL044557";
		public const string _CL_newF8II_05_oldF8II_04_derived = "CL044541";
		public const string _CL_newF8II_06_oldF8II_04_derived = "CL044542";
		public const string _CL_newF8II_07_oldF8II_04_derived = "CL044543";
		public const string _CL_newF8II_08_oldF8II_04_derived = "CL044544";
		public const string _CL_newF8II_09_oldF8II_04_derived = "CL044545";
		public const string _CL_newF8II_10_oldF8II_04_derived = "CL044546";
		public const string _CL_newF8II_11_oldF8II_05 = "CL020274";
		public const string _CL_newF8II_12_oldF8II_06 = "CL020275";
		public const string _CL_newF8II_13_oldF8II_07 = "CL020276";
		public const string _CL_newF8II_14_oldF8II_08 = "CL020277";
		public const string _CL_newF8II_15_oldF8II_09 = "CL020278";
		public const string _CL_newF8II_16_oldF8II_10 = "CL020279";
		public const string _CL_newF8II_17_oldF8II_11 = "CL020280";
		public const string _CL_newF8II_18_oldF8II_12 = "CL020281";
		public const string _CL_newF8II_19_oldF8II_03 = "CL020272";
		public const string _CL_newF8II_20_oldF8II_13 = "CL020282";
		public const string _CL_newF8II_21_oldF8II_14 = "CL020283";
		public const string _CL_newF8II_22_oldF8II_15 = "CL020284";
		public const string _CL_newF8II_23_oldF8II_16 = "CL020285";
		public const string _CL_newF8II_24_oldF8II_17 = "CL020286";
		public const string _CL_newF8II_25_oldF8II_18 = "CL020287";
		public const string _CL_newF8II_26_oldF8II_19 = "CL020288";
		public const string _CL_newF8II_27_oldF8II_20 = "CL020289";
		public const string _CL_newF8II_28_oldF8II_21 = "CL020290";
		public const string _CL_newF8II_29_oldF8II_22_derived = "CL044547";
		public const string _CL_newF8II_30_oldF8II_22_derived = "CL044548";
		public const string _CL_newF8II_31_oldF8II_22_derived = "CL044549";
		public const string _CL_newF8II_32_oldF8II_22_derived = "CL044550";
		public const string _CL_newF8II_33_oldF8II_22_derived = "CL044551";
		public const string _CL_newF8II_34_oldF8II_23 = "CL020292";
		public const string _CL_newF8II_35_oldF8II_24 = "CL020293";
		public const string _CL_newF8II_36_oldF8II_25 = "CL020294";
		public const string _CL_newF8II_37_oldF8II_26_derived = "CL044552";
		public const string _CL_newF8II_38_oldF8II_26_derived = "CL044553";
		public const string _CL_newF8II_39_oldF8II_26_derived = "CL044554";
		public const string _CL_newF8II_40_oldF8II_26_derived = "CL044555";
		public const string _CL_newF8II_41_oldF8II_26_derived = "CL044556";
		public const string _CL_newF8II_42_oldF8II_27 = "CL020296";
		public const string _CL_newUnusedd_oldF8II_04 = "CL020273";
		public const string _CL_newUnusedd_oldF8II_22 = "CL020291";
		public const string _CL_newUnusedd_oldF8II_26 = "CL020295";
		public const string _CL_newUnusedd_oldF8II_28 = "CL020297";

		/// <summary>
		/// Shared by every instance of this class through the StaticData override, so anything
		/// stored here applies to the table, not to one instance.
		/// </summary>
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		/// <summary>
		/// Backing fields start null and are filled on the first read of the matching property.
		/// GetReflectionInfo includes non-public instance fields, so reflection sees these as well
		/// as the public properties.
		/// </summary>
		protected ExtCore_DescDateTime _newF8II_16_oldF8II_10 = null;

		protected ExtCore_DescDateTime _newF8II_42_oldF8II_27 = null;

		protected ExtCore_DescDecimal _newF8II_17_oldF8II_11 = null;

		protected ExtCore_DescDecimal _newF8II_18_oldF8II_12 = null;

		protected ExtCore_DescInteger _F8II_Identity = null;

		protected ExtCore_DescInteger _F8II_RptId = null;

		protected ExtCore_DescInteger _newF8II_36_oldF8II_25 = null;

		protected ExtCore_DescInteger _newUnusedd_oldF8II_28 = null;

		protected ExtCore_DescString _newF8II_01_oldF8II_01 = null;

		protected ExtCore_DescString _newF8II_02_oldF8II_02 = null;

		protected ExtCore_DescString _newF8II_03_oldF8II_29 = null;

		protected ExtCore_DescString _newF8II_04_oldUnusedd = null;

		protected ExtCore_DescString _newF8II_05_oldF8II_04_derived = null;

		protected ExtCore_DescString _newF8II_06_oldF8II_04_derived = null;

		protected ExtCore_DescString _newF8II_07_oldF8II_04_derived = null;

		protected ExtCore_DescString _newF8II_08_oldF8II_04_derived = null;

		protected ExtCore_DescString _newF8II_09_oldF8II_04_derived = null;

		protected ExtCore_DescString _newF8II_10_oldF8II_04_derived = null;

		protected ExtCore_DescString _newF8II_11_oldF8II_05 = null;

		protected ExtCore_DescString _newF8II_12_oldF8II_06 = null;

		protected ExtCore_DescString _newF8II_13_oldF8II_07 = null;

		protected ExtCore_DescString _newF8II_14_oldF8II_08 = null;

		protected ExtCore_DescString _newF8II_15_oldF8II_09 = null;

		protected ExtCore_DescString _newF8II_19_oldF8II_03 = null;

		protected ExtCore_DescString _newF8II_20_oldF8II_13 = null;

		protected ExtCore_DescString _newF8II_21_oldF8II_14 = null;

		protected ExtCore_DescString _newF8II_22_oldF8II_15 = null;

		protected ExtCore_DescString _newF8II_23_oldF8II_16 = null;

		protected ExtCore_DescString _newF8II_24_oldF8II_17 = null;

		protected ExtCore_DescString _newF8II_25_oldF8II_18 = null;

		protected ExtCore_DescString _newF8II_26_oldF8II_19 = null;

		protected ExtCore_DescString _newF8II_27_oldF8II_20 = null;

		protected ExtCore_DescString _newF8II_28_oldF8II_21 = null;

		protected ExtCore_DescString _newF8II_29_oldF8II_22_derived = null;

		protected ExtCore_DescString _newF8II_30_oldF8II_22_derived = null;

		protected ExtCore_DescString _newF8II_31_oldF8II_22_derived = null;

		protected ExtCore_DescString _newF8II_32_oldF8II_22_derived = null;

		protected ExtCore_DescString _newF8II_33_oldF8II_22_derived = null;

		protected ExtCore_DescString _newF8II_34_oldF8II_23 = null;

		protected ExtCore_DescString _newF8II_35_oldF8II_24 = null;

		protected ExtCore_DescString _newF8II_37_oldF8II_26_derived = null;

		protected ExtCore_DescString _newF8II_38_oldF8II_26_derived = null;

		protected ExtCore_DescString _newF8II_39_oldF8II_26_derived = null;

		protected ExtCore_DescString _newF8II_40_oldF8II_26_derived = null;

		protected ExtCore_DescString _newF8II_41_oldF8II_26_derived = null;

		protected ExtCore_DescString _newUnusedd_oldF8II_04 = null;

		protected ExtCore_DescString _newUnusedd_oldF8II_22 = null;

		protected ExtCore_DescString _newUnusedd_oldF8II_26 = null;

		/// <summary>
		/// Every constructor takes a TrlCore_Context and passes it to the base, so this cast matches
		/// what the table was built with.
		/// </summary>
		public TrlCore_Context context {
			get {
				return (TrlCore_Context) base.context;
			}
		}

		/// <summary>
		/// Returns the one static instance, so all instances of this table share the same static
		/// data.
		/// </summary>
		public override ExtCore_SqlTableStaticData StaticData {
			get {
				return _StaticData;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescDateTime newF8II_16_oldF8II_10 {
			get {
				if ((_newF8II_16_oldF8II_10 == null)) {
					// Creates the descriptor on first access and caches it. The name string must
					// equal the property name, and the ID and column-name constants must belong to
					// the same column.
					_newF8II_16_oldF8II_10 = base.CreateDescDateTime(_ID_newF8II_16_oldF8II_10, _CL_newF8II_16_oldF8II_10, "newF8II_16_oldF8II_10");
				}
				return _newF8II_16_oldF8II_10;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescDateTime newF8II_42_oldF8II_27 {
			get {
				if ((_newF8II_42_oldF8II_27 == null)) {
					_newF8II_42_oldF8II_27 = base.CreateDescDateTime(_ID_newF8II_42_oldF8II_27, _CL_newF8II_42_oldF8II_27, "newF8II_42_oldF8II_27");
				}
				return _newF8II_42_oldF8II_27;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescDecimal newF8II_17_oldF8II_11 {
			get {
				if ((_newF8II_17_oldF8II_11 == null)) {
					_newF8II_17_oldF8II_11 = base.CreateDescDecimal(_ID_newF8II_17_oldF8II_11, _CL_newF8II_17_oldF8II_11, "newF8II_17_oldF8II_11");
				}
				return _newF8II_17_oldF8II_11;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescDecimal newF8II_18_oldF8II_12 {
			get {
				if ((_newF8II_18_oldF8II_12 == null)) {
					_newF8II_18_oldF8II_12 = base.CreateDescDecimal(_ID_newF8II_18_oldF8II_12, _CL_newF8II_18_oldF8II_12, "newF8II_18_oldF8II_12");
				}
				return _newF8II_18_oldF8II_12;
			}
		}

		[ColumnDescriptorAttribute()]
		[IdentityKeyAttribute()]
		public ExtCore_DescInteger F8II_Identity {
			get {
				if ((_F8II_Identity == null)) {
					_F8II_Identity = base.CreateDescInteger_Identity(_ID_F8II_Identity, _CL_F8II_Identity, "F8II_Identity");
				}
				return _F8II_Identity;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescInteger F8II_RptId {
			get {
				if ((_F8II_RptId == null)) {
					// Besides caching the descriptor, this also sets descintegerOwnerKey, which
					// makes the report column the owner key. That happens only when this property
					// is first read, for example by DefineConstraints, Where or AltWhere below.
					descintegerOwnerKey = _F8II_RptId = base.CreateDescInteger(_ID_F8II_RptId, _CL_F8II_RptId, "F8II_RptId");
				}
				return _F8II_RptId;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescInteger newF8II_36_oldF8II_25 {
			get {
				if ((_newF8II_36_oldF8II_25 == null)) {
					_newF8II_36_oldF8II_25 = base.CreateDescInteger(_ID_newF8II_36_oldF8II_25, _CL_newF8II_36_oldF8II_25, "newF8II_36_oldF8II_25");
				}
				return _newF8II_36_oldF8II_25;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescInteger newUnusedd_oldF8II_28 {
			get {
				if ((_newUnusedd_oldF8II_28 == null)) {
					_newUnusedd_oldF8II_28 = base.CreateDescInteger(_ID_newUnusedd_oldF8II_28, _CL_newUnusedd_oldF8II_28, "newUnusedd_oldF8II_28");
				}
				return _newUnusedd_oldF8II_28;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_01_oldF8II_01 {
			get {
				if ((_newF8II_01_oldF8II_01 == null)) {
					// For string columns the trailing number is the column length, 8 here.
					// Changing it changes the declared column size.
					_newF8II_01_oldF8II_01 = base.CreateDescString(_ID_newF8II_01_oldF8II_01, _CL_newF8II_01_oldF8II_01, "newF8II_01_oldF8II_01", 8);
				}
				return _newF8II_01_oldF8II_01;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_02_oldF8II_02 {
			get {
				if ((_newF8II_02_oldF8II_02 == null)) {
					_newF8II_02_oldF8II_02 = base.CreateDescString(_ID_newF8II_02_oldF8II_02, _CL_newF8II_02_oldF8II_02, "newF8II_02_oldF8II_02", 9);
				}
				return _newF8II_02_oldF8II_02;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_03_oldF8II_29 {
			get {
				if ((_newF8II_03_oldF8II_29 == null)) {
					_newF8II_03_oldF8II_29 = base.CreateDescString(_ID_newF8II_03_oldF8II_29, _CL_newF8II_03_oldF8II_29, "newF8II_03_oldF8II_29", 20);
				}
				return _newF8II_03_oldF8II_29;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_04_oldUnusedd {
			get {
				if ((_newF8II_04_oldUnusedd == null)) {
					_newF8II_04_oldUnusedd = base.CreateDescString(_ID_newF8II_04_oldUnusedd, _CL_newF8II_04_oldUnusedd, "newF8II_04_oldUnusedd", 3);
				}
				return _newF8II_04_oldUnusedd;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_05_oldF8II_04_derived {
			get {
				if ((_newF8II_05_oldF8II_04_derived == null)) {
					// This is the widest of the 05–10 group. Its length, 90, equals the one on
					// newUnusedd_oldF8II_04.
					_newF8II_05_oldF8II_04_derived = base.CreateDescString(_ID_newF8II_05_oldF8II_04_derived, _CL_newF8II_05_oldF8II_04_derived, "newF8II_05_oldF8II_04_derived", 90);
				}
				return _newF8II_05_oldF8II_04_derived;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_06_oldF8II_04_derived {
			get {
				if ((_newF8II_06_oldF8II_04_derived == null)) {
					_newF8II_06_oldF8II_04_derived = base.CreateDescString(_ID_newF8II_06_oldF8II_04_derived, _CL_newF8II_06_oldF8II_04_derived, "newF8II_06_oldF8II_04_derived", 30);
				}
				return _newF8II_06_oldF8II_04_derived;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_07_oldF8II_04_derived {
			get {
				if ((_newF8II_07_oldF8II_04_derived == null)) {
					_newF8II_07_oldF8II_04_derived = base.CreateDescString(_ID_newF8II_07_oldF8II_04_derived, _CL_newF8II_07_oldF8II_04_derived, "newF8II_07_oldF8II_04_derived", 20);
				}
				return _newF8II_07_oldF8II_04_derived;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_08_oldF8II_04_derived {
			get {
				if ((_newF8II_08_oldF8II_04_derived == null)) {
					_newF8II_08_oldF8II_04_derived = base.CreateDescString(_ID_newF8II_08_oldF8II_04_derived, _CL_newF8II_08_oldF8II_04_derived, "newF8II_08_oldF8II_04_derived", 20);
				}
				return _newF8II_08_oldF8II_04_derived;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_09_oldF8II_04_derived {
			get {
				if ((_newF8II_09_oldF8II_04_derived == null)) {
					_newF8II_09_oldF8II_04_derived = base.CreateDescString(_ID_newF8II_09_oldF8II_04_derived, _CL_newF8II_09_oldF8II_04_derived, "newF8II_09_oldF8II_04_derived", 10);
				}
				return _newF8II_09_oldF8II_04_derived;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_10_oldF8II_04_derived {
			get {
				if ((_newF8II_10_oldF8II_04_derived == null)) {
					_newF8II_10_oldF8II_04_derived = base.CreateDescString(_ID_newF8II_10_oldF8II_04_derived, _CL_newF8II_10_oldF8II_04_derived, "newF8II_10_oldF8II_04_derived", 10);
				}
				return _newF8II_10_oldF8II_04_derived;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_11_oldF8II_05 {
			get {
				if ((_newF8II_11_oldF8II_05 == null)) {
					_newF8II_11_oldF8II_05 = base.CreateDescString(_ID_newF8II_11_oldF8II_05, _CL_newF8II_11_oldF8II_05, "newF8II_11_oldF8II_05", 34);
				}
				return _newF8II_11_oldF8II_05;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_12_oldF8II_06 {
			get {
				if ((_newF8II_12_oldF8II_06 == null)) {
					_newF8II_12_oldF8II_06 = base.CreateDescString(_ID_newF8II_12_oldF8II_06, _CL_newF8II_12_oldF8II_06, "newF8II_12_oldF8II_06", 34);
				}
				return _newF8II_12_oldF8II_06;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_13_oldF8II_07 {
			get {
				if ((_newF8II_13_oldF8II_07 == null)) {
					_newF8II_13_oldF8II_07 = base.CreateDescString(_ID_newF8II_13_oldF8II_07, _CL_newF8II_13_oldF8II_07, "newF8II_13_oldF8II_07", 18);
				}
				return _newF8II_13_oldF8II_07;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_14_oldF8II_08 {
			get {
				if ((_newF8II_14_oldF8II_08 == null)) {
					_newF8II_14_oldF8II_08 = base.CreateDescString(_ID_newF8II_14_oldF8II_08, _CL_newF8II_14_oldF8II_08, "newF8II_14_oldF8II_08", 2);
				}
				return _newF8II_14_oldF8II_08;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_15_oldF8II_09 {
			get {
				if ((_newF8II_15_oldF8II_09 == null)) {
					_newF8II_15_oldF8II_09 = base.CreateDescString(_ID_newF8II_15_oldF8II_09, _CL_newF8II_15_oldF8II_09, "newF8II_15_oldF8II_09", 9);
				}
				return _newF8II_15_oldF8II_09;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_19_oldF8II_03 {
			get {
				if ((_newF8II_19_oldF8II_03 == null)) {
					_newF8II_19_oldF8II_03 = base.CreateDescString(_ID_newF8II_19_oldF8II_03, _CL_newF8II_19_oldF8II_03, "newF8II_19_oldF8II_03", 3);
				}
				return _newF8II_19_oldF8II_03;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_20_oldF8II_13 {
			get {
				if ((_newF8II_20_oldF8II_13 == null)) {
					_newF8II_20_oldF8II_13 = base.CreateDescString(_ID_newF8II_20_oldF8II_13, _CL_newF8II_20_oldF8II_13, "newF8II_20_oldF8II_13", 100);
				}
				return _newF8II_20_oldF8II_13;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_21_oldF8II_14 {
			get {
				if ((_newF8II_21_oldF8II_14 == null)) {
					_newF8II_21_oldF8II_14 = base.CreateDescString(_ID_newF8II_21_oldF8II_14, _CL_newF8II_21_oldF8II_14, "newF8II_21_oldF8II_14", 100);
				}
				return _newF8II_21_oldF8II_14;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_22_oldF8II_15 {
			get {
				if ((_newF8II_22_oldF8II_15 == null)) {
					_newF8II_22_oldF8II_15 = base.CreateDescString(_ID_newF8II_22_oldF8II_15, _CL_newF8II_22_oldF8II_15, "newF8II_22_oldF8II_15", 100);
				}
				return _newF8II_22_oldF8II_15;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_23_oldF8II_16 {
			get {
				if ((_newF8II_23_oldF8II_16 == null)) {
					_newF8II_23_oldF8II_16 = base.CreateDescString(_ID_newF8II_23_oldF8II_16, _CL_newF8II_23_oldF8II_16, "newF8II_23_oldF8II_16", 1);
				}
				return _newF8II_23_oldF8II_16;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_24_oldF8II_17 {
			get {
				if ((_newF8II_24_oldF8II_17 == null)) {
					_newF8II_24_oldF8II_17 = base.CreateDescString(_ID_newF8II_24_oldF8II_17, _CL_newF8II_24_oldF8II_17, "newF8II_24_oldF8II_17", 100);
				}
				return _newF8II_24_oldF8II_17;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_25_oldF8II_18 {
			get {
				if ((_newF8II_25_oldF8II_18 == null)) {
					_newF8II_25_oldF8II_18 = base.CreateDescString(_ID_newF8II_25_oldF8II_18, _CL_newF8II_25_oldF8II_18, "newF8II_25_oldF8II_18", 1);
				}
				return _newF8II_25_oldF8II_18;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_26_oldF8II_19 {
			get {
				if ((_newF8II_26_oldF8II_19 == null)) {
					_newF8II_26_oldF8II_19 = base.CreateDescString(_ID_newF8II_26_oldF8II_19, _CL_newF8II_26_oldF8II_19, "newF8II_26_oldF8II_19", 100);
				}
				return _newF8II_26_oldF8II_19;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_27_oldF8II_20 {
			get {
				if ((_newF8II_27_oldF8II_20 == null)) {
					_newF8II_27_oldF8II_20 = base.CreateDescString(_ID_newF8II_27_oldF8II_20, _CL_newF8II_27_oldF8II_20, "newF8II_27_oldF8II_20", 9);
				}
				return _newF8II_27_oldF8II_20;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_28_oldF8II_21 {
			get {
				if ((_newF8II_28_oldF8II_21 == null)) {
					_newF8II_28_oldF8II_21 = base.CreateDescString(_ID_newF8II_28_oldF8II_21, _CL_newF8II_28_oldF8II_21, "newF8II_28_oldF8II_21", 9);
				}
				return _newF8II_28_oldF8II_21;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_29_oldF8II_22_derived {
			get {
				if ((_newF8II_29_oldF8II_22_derived == null)) {
					// The _derived columns 29 to 33 have lengths 30, 20, 20, 10 and 10.
					// newUnusedd_oldF8II_22 keeps length 37.
					_newF8II_29_oldF8II_22_derived = base.CreateDescString(_ID_newF8II_29_oldF8II_22_derived, _CL_newF8II_29_oldF8II_22_derived, "newF8II_29_oldF8II_22_derived", 30);
				}
				return _newF8II_29_oldF8II_22_derived;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_30_oldF8II_22_derived {
			get {
				if ((_newF8II_30_oldF8II_22_derived == null)) {
					_newF8II_30_oldF8II_22_derived = base.CreateDescString(_ID_newF8II_30_oldF8II_22_derived, _CL_newF8II_30_oldF8II_22_derived, "newF8II_30_oldF8II_22_derived", 20);
				}
				return _newF8II_30_oldF8II_22_derived;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_31_oldF8II_22_derived {
			get {
				if ((_newF8II_31_oldF8II_22_derived == null)) {
					_newF8II_31_oldF8II_22_derived = base.CreateDescString(_ID_newF8II_31_oldF8II_22_derived, _CL_newF8II_31_oldF8II_22_derived, "newF8II_31_oldF8II_22_derived", 20);
				}
				return _newF8II_31_oldF8II_22_derived;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_32_oldF8II_22_derived {
			get {
				if ((_newF8II_32_oldF8II_22_derived == null)) {
					_newF8II_32_oldF8II_22_derived = base.CreateDescString(_ID_newF8II_32_oldF8II_22_derived, _CL_newF8II_32_oldF8II_22_derived, "newF8II_32_oldF8II_22_derived", 10);
				}
				return _newF8II_32_oldF8II_22_derived;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_33_oldF8II_22_derived {
			get {
				if ((_newF8II_33_oldF8II_22_derived == null)) {
					_newF8II_33_oldF8II_22_derived = base.CreateDescString(_ID_newF8II_33_oldF8II_22_derived, _CL_newF8II_33_oldF8II_22_derived, "newF8II_33_oldF8II_22_derived", 10);
				}
				return _newF8II_33_oldF8II_22_derived;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_34_oldF8II_23 {
			get {
				if ((_newF8II_34_oldF8II_23 == null)) {
					_newF8II_34_oldF8II_23 = base.CreateDescString(_ID_newF8II_34_oldF8II_23, _CL_newF8II_34_oldF8II_23, "newF8II_34_oldF8II_23", 1);
				}
				return _newF8II_34_oldF8II_23;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_35_oldF8II_24 {
			get {
				if ((_newF8II_35_oldF8II_24 == null)) {
					_newF8II_35_oldF8II_24 = base.CreateDescString(_ID_newF8II_35_oldF8II_24, _CL_newF8II_35_oldF8II_24, "newF8II_35_oldF8II_24", 2);
				}
				return _newF8II_35_oldF8II_24;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_37_oldF8II_26_derived {
			get {
				if ((_newF8II_37_oldF8II_26_derived == null)) {
					// The _derived columns 37 to 41 have lengths 30, 20, 20, 10 and 10.
					// newUnusedd_oldF8II_26 keeps length 38.
					_newF8II_37_oldF8II_26_derived = base.CreateDescString(_ID_newF8II_37_oldF8II_26_derived, _CL_newF8II_37_oldF8II_26_derived, "newF8II_37_oldF8II_26_derived", 30);
				}
				return _newF8II_37_oldF8II_26_derived;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_38_oldF8II_26_derived {
			get {
				if ((_newF8II_38_oldF8II_26_derived == null)) {
					_newF8II_38_oldF8II_26_derived = base.CreateDescString(_ID_newF8II_38_oldF8II_26_derived, _CL_newF8II_38_oldF8II_26_derived, "newF8II_38_oldF8II_26_derived", 20);
				}
				return _newF8II_38_oldF8II_26_derived;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_39_oldF8II_26_derived {
			get {
				if ((_newF8II_39_oldF8II_26_derived == null)) {
					_newF8II_39_oldF8II_26_derived = base.CreateDescString(_ID_newF8II_39_oldF8II_26_derived, _CL_newF8II_39_oldF8II_26_derived, "newF8II_39_oldF8II_26_derived", 20);
				}
				return _newF8II_39_oldF8II_26_derived;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_40_oldF8II_26_derived {
			get {
				if ((_newF8II_40_oldF8II_26_derived == null)) {
					_newF8II_40_oldF8II_26_derived = base.CreateDescString(_ID_newF8II_40_oldF8II_26_derived, _CL_newF8II_40_oldF8II_26_derived, "newF8II_40_oldF8II_26_derived", 10);
				}
				return _newF8II_40_oldF8II_26_derived;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newF8II_41_oldF8II_26_derived {
			get {
				if ((_newF8II_41_oldF8II_26_derived == null)) {
					_newF8II_41_oldF8II_26_derived = base.CreateDescString(_ID_newF8II_41_oldF8II_26_derived, _CL_newF8II_41_oldF8II_26_derived, "newF8II_41_oldF8II_26_derived", 10);
				}
				return _newF8II_41_oldF8II_26_derived;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newUnusedd_oldF8II_04 {
			get {
				if ((_newUnusedd_oldF8II_04 == null)) {
					_newUnusedd_oldF8II_04 = base.CreateDescString(_ID_newUnusedd_oldF8II_04, _CL_newUnusedd_oldF8II_04, "newUnusedd_oldF8II_04", 90);
				}
				return _newUnusedd_oldF8II_04;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newUnusedd_oldF8II_22 {
			get {
				if ((_newUnusedd_oldF8II_22 == null)) {
					_newUnusedd_oldF8II_22 = base.CreateDescString(_ID_newUnusedd_oldF8II_22, _CL_newUnusedd_oldF8II_22, "newUnusedd_oldF8II_22", 37);
				}
				return _newUnusedd_oldF8II_22;
			}
		}

		[ColumnDescriptorAttribute()]
		public ExtCore_DescString newUnusedd_oldF8II_26 {
			get {
				if ((_newUnusedd_oldF8II_26 == null)) {
					_newUnusedd_oldF8II_26 = base.CreateDescString(_ID_newUnusedd_oldF8II_26, _CL_newUnusedd_oldF8II_26, "newUnusedd_oldF8II_26", 38);
				}
				return _newUnusedd_oldF8II_26;
			}
		}

		public TrlCore_SqlTable_FEC_Form8II(TrlCore_Context context) : 
				base(context) {
		}

		public TrlCore_SqlTable_FEC_Form8II(TrlCore_Context context, bool flgSelect) : 
				base(context, flgSelect) {
		}

		public TrlCore_SqlTable_FEC_Form8II(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : 
				base(context, sqldatabase) {
		}

		public TrlCore_SqlTable_FEC_Form8II(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : 
				base(context, sqldatabase, flgSelect) {
		}

		public override void DefineConstraints() {
			// Links each row to its parent report. The report column must hold a key that exists
			// in column CL010770 of table TB010713.
			base.DefineConstraint_Foreign(F8II_RptId, "TB010713", "CL010770");
		}

		/// <summary>
		/// Deletes every row whose report column equals intId, using the caller's connection, so it
		/// runs inside whatever the caller has open on sqlconn. A fresh table object is used so the
		/// filter set here does not touch any other instance.
		/// </summary>
		public static void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId) {
			TrlCore_SqlTable_FEC_Form8II sqltable = new TrlCore_SqlTable_FEC_Form8II(context, true);
			// AltWhere on the report column limits the delete to this one report. The filter goes
			// through the descriptor, so it follows the column name in _CL_F8II_RptId.
			sqltable.AltWhere(sqltable.F8II_RptId, "=", intId);
			sqltable.SqlDelete(sqlconn);
		}

		[AutoUpdate()]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() {
			// Public properties plus public and non-public instance fields. The non-public flag is
			// what brings in the protected backing fields. GetType() returns the runtime type, so
			// a subclass also gets its own members.
			return (this.GetType().GetProperties(), this.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
		}

		[AutoUpdate()]
		public override void RegisterTableReferences() {
		}

		public override void SelectAdditionalColumns() {
			base.SelectColumn(base.Include);
		}

		/// <summary>
		/// Builds the select by setting strWhere directly, which replaces any earlier where text on
		/// this instance. The column name is a literal equal to _CL_F8II_RptId, so a rename has to
		/// change both. The id is formatted by int.ToString(), for example 57 -&gt; "CL020269=57".
		/// </summary>
		public string SelectRowsForReport(int intId) {
			strWhere = "CL020269=" + intId.ToString();
			SetSqlSelect();
			return (strSql);
		}

		/// <summary>
		/// This overload filters through the F8II_RptId descriptor and a parameter instead of text.
		/// Both overloads return the strSql built by SetSqlSelect.
		/// </summary>
		public string SelectRowsForReport(ExtCore_SqlParm sqlparmReportId) {
			Where(F8II_RptId, "=", sqlparmReportId);
			SetSqlSelect();
			return (strSql);
		}

		public override void SetTableInfo() {
			// Table name is "TB" plus TableId padded to six digits: 20267 -> "TB020267". The
			// column IDs start right after it at 20268.
			TableName = "TB020267";
			TableId = ((int)(20267));
			ViewName = "viewFEC_Form8II";
			DisplayName = "FEC Form 8II";
			SymbolicName = "FECForm8II";
			TriggersSupplied = false;
			// AddIfNeeded keeps repeated calls from adding a mode twice.
			ApplicationModes.AddIfNeeded(43957);
			ApplicationModes.AddIfNeeded(44182);
			// Runs after the names, IDs and modes above are assigned.
			SqlInitialize();
		}
	}
}
