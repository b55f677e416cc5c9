/*
 * Maps one table onto typed ExtCore column descriptors: two date-time, two decimal, two integer
 * and sixteen string columns. Each property builds its descriptor through a base factory the first
 * time it is read and caches it in the matching protected field. SetTableInfo records the table
 * name, view, display and symbolic names, the ID and two application modes, then initializes the
 * SQL state. SelectID is the lookup: it writes a filter on the RptId column into strWhere, has the
 * base rebuild strSql and returns that text. One StaticData object is shared by every instance of
 * the class.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using ExtCore;

namespace TrlCore
{
	#region TrlCore_SqlTable_LA_RECEIPTS
	//	"LA_RECEIPTS"
	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_LA_RECEIPTS : TrlCore_SqlTable
	{

		#region Instance Variables
	
		/// <summary>
		/// Null until the matching property is first read; after that the property returns this
		/// cached descriptor.
		/// </summary>
		protected ExtCore_DescDateTime _Rcpt_011;
		protected ExtCore_DescDateTime _Rcpt_018;
		protected ExtCore_DescDecimal _Rcpt_012;
		protected ExtCore_DescDecimal _Rcpt_013;
		protected ExtCore_DescInteger _Rcpt_Identity;
		protected ExtCore_DescInteger _Rcpt_RptId;
		protected ExtCore_DescString _Rcpt_001;
		protected ExtCore_DescString _Rcpt_002;
		protected ExtCore_DescString _Rcpt_003;
		protected ExtCore_DescString _Rcpt_004;
		protected ExtCore_DescString _Rcpt_005;
		protected ExtCore_DescString _Rcpt_006;
		protected ExtCore_DescString _Rcpt_007;
		protected ExtCore_DescString _Rcpt_008;
		protected ExtCore_DescString _Rcpt_009;
		protected ExtCore_DescString _Rcpt_010;
		protected ExtCore_DescString _Rcpt_014;
		protected ExtCore_DescString _Rcpt_015;
		protected ExtCore_DescString _Rcpt_016;
		protected ExtCore_DescString _Rcpt_017;
		protected ExtCore_DescString _Rcpt_019;
		protected ExtCore_DescString _Rcpt_020;
		/// <summary>
		/// Column IDs run in order from 42244 to 42265, each one above TableId 42243; the identity
		/// column and the RptId column take the last two.
		/// </summary>
		public const int _ID_Rcpt_001 = 42244;
		public const int _ID_Rcpt_002 = 42245;
		public const int _ID_Rcpt_003 = 42246;
		public const int _ID_Rcpt_004 = 42247;
		public const int _ID_Rcpt_005 = 42248;
		public const int _ID_Rcpt_006 = 42249;
		public const int _ID_Rcpt_007 = 42250;
		public const int _ID_Rcpt_008 = 42251;
		public const int _ID_Rcpt_009 = 42252;
		public const int _ID_Rcpt_010 = 42253;
		public const int _ID_Rcpt_011 = 42254;
		public const int _ID_Rcpt_012 = 42255;
		public const int _ID_Rcpt_013 = 42256;
		public const int _ID_Rcpt_014 = 42257;
		public const int _ID_Rcpt_015 = 42258;
		public const int _ID_Rcpt_016 = 42259;
		public const int _ID_Rcpt_017 = 42260;
		public const int _ID_Rcpt_018 = 42261;
		public const int _ID_Rcpt_019 = 42262;
		public const int _ID_Rcpt_020 = 42263;
		public const int _ID_Rcpt_Identity = 42264;
		public const int _ID_Rcpt_RptId = 42265;
		/// <summary>
		/// Each code is "CL" plus its column ID padded to six digits, for example 42265 becomes
		/// "CL042265". SelectID writes that code literally, so renumbering the RptId column means
		/// editing SelectID as well.
		/// </summary>
		public const string _CL_Rcpt_001 = "CL042244";
		public const string _CL_Rcpt_002 = "CL042245";
		public const string _CL_Rcpt_003 = "CL042246";
		public const string _CL_Rcpt_004 = "CL042247";
		public const string _CL_Rcpt_005 = "CL042248";
		public const string _CL_Rcpt_006 = "CL042249";
		public const string _CL_Rcpt_007 = "CL042250";
		public const string _CL_Rcpt_008 = "CL042251";
		public const string _CL_Rcpt_009 = "CL042252";
		public const string _CL_Rcpt_010 = "CL042253";
		public const string _CL_Rcpt_011 = "CL042254";
		public const string _CL_Rcpt_012 = "CL042255";
		public const string _CL_Rcpt_013 = "CL042256";
		public const string _CL_Rcpt_014 = "CL042257";
		public const string _CL_Rcpt_015 = "CL042258";
		public const string _CL_Rcpt_016 = "CL042259";
		public const string _CL_Rcpt_017 = "CL042260";
		public const string _CL_Rcpt_018 = "CL042261";
		public const string _CL_Rcpt_019 = "CL042262";
		public const string _CL_Rcpt_020 = "CL042263";
		public const string _CL_Rcpt_Identity = "CL042264";
		public const string _CL_Rcpt_RptId = "CL042265";
		/// <summary>
		/// Because it is static, every instance of this class returns this one object from
		/// StaticData.
		/// </summary>
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		#endregion

		#region Properties

		/// <summary>
		/// Casts the base context with "as", so the result is null when the base holds some other
		/// context type.
		/// </summary>
		public new TrlCore_Context context { get { return base.context as TrlCore_Context; } }

		/// <summary>
		/// Gives the base the shared per-class static data.
		/// </summary>
		public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

		[ColumnDescriptor]
		public ExtCore_DescDateTime Rcpt_011
		{
			get
			{
				// First read creates the descriptor from its ID constant, CL code and property
				// name; later reads return that same object, and nothing in this class sets the
				// field back to null.
				if (_Rcpt_011 == null)
					_Rcpt_011 = CreateDescDateTime(_ID_Rcpt_011, _CL_Rcpt_011, "Rcpt_011");
				return _Rcpt_011;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescDateTime Rcpt_018
		{
			get
			{
				if (_Rcpt_018 == null)
					_Rcpt_018 = CreateDescDateTime(_ID_Rcpt_018, _CL_Rcpt_018, "Rcpt_018");
				return _Rcpt_018;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescDecimal Rcpt_012
		{
			get
			{
				// The 12 is passed through to CreateDescDecimal as given, the same for both
				// decimal columns.
				if (_Rcpt_012 == null)
					_Rcpt_012 = CreateDescDecimal(_ID_Rcpt_012, _CL_Rcpt_012, "Rcpt_012", 12);
				return _Rcpt_012;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescDecimal Rcpt_013
		{
			get
			{
				if (_Rcpt_013 == null)
					_Rcpt_013 = CreateDescDecimal(_ID_Rcpt_013, _CL_Rcpt_013, "Rcpt_013", 12);
				return _Rcpt_013;
			}
		}

		/// <summary>
		/// The only column marked [IdentityKey], and the only one built with
		/// CreateDescInteger_Identity.
		/// </summary>
		[IdentityKey]
		[ColumnDescriptor]
		public ExtCore_DescInteger Rcpt_Identity
		{
			get
			{
				if (_Rcpt_Identity == null)
					_Rcpt_Identity = CreateDescInteger_Identity(_ID_Rcpt_Identity, _CL_Rcpt_Identity, "Rcpt_Identity");
				return _Rcpt_Identity;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger Rcpt_RptId
		{
			get
			{
				// This is the column that SelectID filters on.
				if (_Rcpt_RptId == null)
					_Rcpt_RptId = CreateDescInteger(_ID_Rcpt_RptId, _CL_Rcpt_RptId, "Rcpt_RptId");
				return _Rcpt_RptId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Rcpt_001
		{
			get
			{
				// The last argument goes to CreateDescString unchanged and varies per column: 4
				// here, 3 for Rcpt_002, 90 for Rcpt_004 and 1 for the flag-like columns such as
				// Rcpt_010.
				if (_Rcpt_001 == null)
					_Rcpt_001 = CreateDescString(_ID_Rcpt_001, _CL_Rcpt_001, "Rcpt_001", 4);
				return _Rcpt_001;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Rcpt_002
		{
			get
			{
				if (_Rcpt_002 == null)
					_Rcpt_002 = CreateDescString(_ID_Rcpt_002, _CL_Rcpt_002, "Rcpt_002", 3);
				return _Rcpt_002;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Rcpt_003
		{
			get
			{
				if (_Rcpt_003 == null)
					_Rcpt_003 = CreateDescString(_ID_Rcpt_003, _CL_Rcpt_003, "Rcpt_003", 3);
				return _Rcpt_003;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Rcpt_004
		{
			get
			{
				if (_Rcpt_004 == null)
					_Rcpt_004 = CreateDescString(_ID_Rcpt_004, _CL_Rcpt_004, "Rcpt_004", 90);
				return _Rcpt_004;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Rcpt_005
		{
			get
			{
				if (_Rcpt_005 == null)
					_Rcpt_005 = CreateDescString(_ID_Rcpt_005, _CL_Rcpt_005, "Rcpt_005", 45);
				return _Rcpt_005;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Rcpt_006
		{
			get
			{
				if (_Rcpt_006 == null)
					_Rcpt_006 = CreateDescString(_ID_Rcpt_006, _CL_Rcpt_006, "Rcpt_006", 45);
				return _Rcpt_006;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Rcpt_007
		{
			get
			{
				if (_Rcpt_007 == null)
					_Rcpt_007 = CreateDescString(_ID_Rcpt_007, _CL_Rcpt_007, "Rcpt_007", 30);
				return _Rcpt_007;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Rcpt_008
		{
			get
			{
				if (_Rcpt_008 == null)
					_Rcpt_008 = CreateDescString(_ID_Rcpt_008, _CL_Rcpt_008, "Rcpt_008", 2);
				return _Rcpt_008;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Rcpt_009
		{
			get
			{
				if (_Rcpt_009 == null)
					_Rcpt_009 = CreateDescString(_ID_Rcpt_009, _CL_Rcpt_009, "Rcpt_009", 10);
				return _Rcpt_009;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Rcpt_010
		{
			get
			{
				if (_Rcpt_010 == null)
					_Rcpt_010 = CreateDescString(_ID_Rcpt_010, _CL_Rcpt_010, "Rcpt_010", 1);
				return _Rcpt_010;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Rcpt_014
		{
			get
			{
				if (_Rcpt_014 == null)
					_Rcpt_014 = CreateDescString(_ID_Rcpt_014, _CL_Rcpt_014, "Rcpt_014", 90);
				return _Rcpt_014;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Rcpt_015
		{
			get
			{
				if (_Rcpt_015 == null)
					_Rcpt_015 = CreateDescString(_ID_Rcpt_015, _CL_Rcpt_015, "Rcpt_015", 1);
				return _Rcpt_015;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Rcpt_016
		{
			get
			{
				if (_Rcpt_016 == null)
					_Rcpt_016 = CreateDescString(_ID_Rcpt_016, _CL_Rcpt_016, "Rcpt_016", 1);
				return _Rcpt_016;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Rcpt_017
		{
			get
			{
				if (_Rcpt_017 == null)
					_Rcpt_017 = CreateDescString(_ID_Rcpt_017, _CL_Rcpt_017, "Rcpt_017", 1);
				return _Rcpt_017;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Rcpt_019
		{
			get
			{
				if (_Rcpt_019 == null)
					_Rcpt_019 = CreateDescString(_ID_Rcpt_019, _CL_Rcpt_019, "Rcpt_019", 1);
				return _Rcpt_019;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Rcpt_020
		{
			get
			{
				if (_Rcpt_020 == null)
					_Rcpt_020 = CreateDescString(_ID_Rcpt_020, _CL_Rcpt_020, "Rcpt_020", 90);
				return _Rcpt_020;
			}
		}

		#endregion

		#region Constructors

		/// <summary>
		/// The constructors add nothing of their own; each forwards the context, and optionally a
		/// database and flgSelect, to the base overload with the same shape.
		/// </summary>
		public TrlCore_SqlTable_LA_RECEIPTS(TrlCore_Context context) : base(context)
		{
		}

		public TrlCore_SqlTable_LA_RECEIPTS(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
		{
	    }

		public TrlCore_SqlTable_LA_RECEIPTS(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
		{
	    }

		public TrlCore_SqlTable_LA_RECEIPTS(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
		{
	    }

		#endregion

		#region Methods

		/// <summary>
		/// Delegates entirely to the base SelectAll.
		/// </summary>
		public override void CreateDescriptors()
		{
			base.SelectAll();
	    }

		/// <summary>
		/// Public properties plus all instance fields, public and non-public, so the protected
		/// _Rcpt_ fields are visible to the caller as well as the [ColumnDescriptor] properties.
		/// </summary>
		[AutoUpdate]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() => (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));

		/// <summary>
		/// Empty, so this table declares no links to other tables.
		/// </summary>
		[AutoUpdate]
		public override void RegisterTableReferences()
		{
		}

		/// <summary>
		/// Returns SELECT text for rows whose RptId column equals intId; it does not run the query.
		/// For intId 7 the filter is "CL042265=7".
		/// </summary>
		public string SelectID(int intId)
		{
			// The literal "CL042265" is the same value as _CL_Rcpt_RptId, written out here rather
			// than taken from the constant. Assigning replaces any filter left on this instance by
			// an earlier call.
			strWhere = "CL042265=" + intId.ToString();
			// Rebuilds strSql from the current strWhere, so it must come after the assignment
			// above and before strSql is read.
			SetSqlSelect();
			return strSql;
		}

		public override void SetTableInfo()
		{
			// "TB" plus TableId padded to six digits: 42243 gives "TB042243".
			this.TableName = "TB042243";
			this.TableId = 42243;
			this.ViewName = "LA_Receipts";
			this.DisplayName = "LA Receipts";
			this.SymbolicName = "LAReceipts";
			this.TriggersSupplied = true;
			// Links the table to application modes 43957 and 44182; the "IfNeeded" call suggests a
			// repeat call adds no duplicate.
			this.ApplicationModes.AddIfNeeded(43957);
			this.ApplicationModes.AddIfNeeded(44182);
			// Called last, so it runs with the table name, ID, view and modes already set.
			this.SqlInitialize();
		}


		#endregion
	}
	#endregion

} // namespace
