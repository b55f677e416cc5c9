/*
 * Describes one SQL table, TB042217 (view LA_CoverPage2), to the ExtCore table layer: eighteen
 * columns, each with a numeric id, a physical column name and a typed descriptor. The id and name
 * constants feed the lazy property getters, which build each descriptor on first access and keep
 * it in a protected field that later reads reuse. SetTableInfo sets the table-level names and
 * modes and then calls SqlInitialize. SelectID builds a filter on the report id column and returns
 * the SQL produced from it. GetReflectionInfo gives the base class the properties and instance
 * fields of the runtime type, so it can find the descriptors.
 */
using System.Reflection;
using System.Data.SqlClient;

using ExtCore;

namespace TrlCore
{
	/// <summary>
	/// TrlCore_SqlTable_LA_COVERPAGE2 maps to table: LA_COVERPAGE2
	/// </summary>
	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_LA_COVERPAGE2 : TrlCore_SqlTable
	{
		#region Constructors

		/// <summary>
		/// All four constructors pass their arguments to the matching base constructor unchanged;
		/// the overloads differ only in whether an ExtCore_SqlDatabase and the flgSelect flag are
		/// supplied.
		/// </summary>
		public TrlCore_SqlTable_LA_COVERPAGE2(TrlCore_Context context) : base(context){}
		public TrlCore_SqlTable_LA_COVERPAGE2(TrlCore_Context context, bool flgSelect) : base(context, flgSelect){}
		public TrlCore_SqlTable_LA_COVERPAGE2(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context,sqldatabase){}
		public TrlCore_SqlTable_LA_COVERPAGE2(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context,sqldatabase, flgSelect){}

		#endregion

		#region IDs and CLs

		// Column identifiers
		public const int _ID_CoverPage_001 = 42218;
		public const int _ID_CoverPage_002 = 42219;
		public const int _ID_CoverPage_003 = 42220;
		public const int _ID_CoverPage_004 = 42221;
		public const int _ID_CoverPage_005 = 42222;
		public const int _ID_CoverPage_006 = 42223;
		public const int _ID_CoverPage_007 = 42224;
		public const int _ID_CoverPage_008 = 42225;
		public const int _ID_CoverPage_009 = 42226;
		public const int _ID_CoverPage_010 = 42227;
		public const int _ID_CoverPage_011 = 42228;
		public const int _ID_CoverPage_012 = 42229;
		public const int _ID_CoverPage_013 = 42230;
		public const int _ID_CoverPage_014 = 42231;
		public const int _ID_CoverPage_015 = 42232;
		public const int _ID_CoverPage_016 = 42233;
		/// <summary>
		/// The identity and RptId ids continue the run after CoverPage_016 (42233), taking 42234
		/// and 42235.
		/// </summary>
		public const int _ID_CoverPage_Identity = 42234;
		public const int _ID_CoverPage_RptId = 42235;

		// Column names
		public const string _CL_CoverPage_001 = "CL042218";
		public const string _CL_CoverPage_002 = "CL042219";
		public const string _CL_CoverPage_003 = "CL042220";
		public const string _CL_CoverPage_004 = "CL042221";
		public const string _CL_CoverPage_005 = "CL042222";
		public const string _CL_CoverPage_006 = "CL042223";
		public const string _CL_CoverPage_007 = "CL042224";
		public const string _CL_CoverPage_008 = "CL042225";
		public const string _CL_CoverPage_009 = "CL042226";
		public const string _CL_CoverPage_010 = "CL042227";
		public const string _CL_CoverPage_011 = "CL042228";
		public const string _CL_CoverPage_012 = "CL042229";
		public const string _CL_CoverPage_013 = "CL042230";
		public const string _CL_CoverPage_014 = "CL042231";
		public const string _CL_CoverPage_015 = "CL042232";
		public const string _CL_CoverPage_016 = "CL042233";
		/// <summary>
		/// Each name is "CL" followed by the matching identifier zero-padded to six digits, so
		/// 42234 gives "CL042234"; when adding a column, keep the id and name lists in step.
		/// </summary>
		public const string _CL_CoverPage_Identity = "CL042234";
		public const string _CL_CoverPage_RptId = "CL042235";

		#endregion

		#region Properties

		/// <summary>
		/// context.AnchorContext
		/// </summary>
		public TrlCore_Context context { get { return (TrlCore_Context) base.context; } }

		#region Statics

		/// <summary>
		/// The field is static, so every instance of this class shares one
		/// ExtCore_SqlTableStaticData object, and each table class has its own because each
		/// declares its own field.
		/// </summary>
		static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		/// <summary>
		/// Returns the shared static object rather than per-instance data, so anything the base
		/// class stores through StaticData is seen by every instance of this table.
		/// </summary>
		public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData;}}
		#endregion
		#region Public Descriptors

		/// <summary>
		/// Identity: PK, intColumnType(0)
		/// </summary>
		protected ExtCore_DescInteger _CoverPage_Identity;
		/// <summary>
		/// Identity: PK, intColumnType(0)
		/// </summary>
		[IdentityKey]
		[ColumnDescriptor]
		public ExtCore_DescInteger CoverPage_Identity
		{
			get
			{
				// Null means the descriptor has not been built yet for this instance; after the
				// first call the same object is returned each time.
				if(_CoverPage_Identity == null)
				{
					// Unlike the other integer column, this one goes through
					// CreateDescInteger_Identity, which together with the IdentityKey attribute
					// marks it apart from the plain integer columns.
					_CoverPage_Identity = CreateDescInteger_Identity(_ID_CoverPage_Identity,_CL_CoverPage_Identity,"CoverPage_Identity");
				}
				return _CoverPage_Identity;
			}
		}
		/// <summary>
		/// AnchorRowId: MF,intColumnType(0)
		/// </summary>
		protected ExtCore_DescInteger _CoverPage_RptId;
		/// <summary>
		/// AnchorRowId: MF,intColumnType(0)
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger CoverPage_RptId
		{
			get
			{
				if(_CoverPage_RptId == null)
				{
					// The report id column is a plain integer descriptor; SelectID filters on its
					// column name.
					_CoverPage_RptId = CreateDescInteger(_ID_CoverPage_RptId,_CL_CoverPage_RptId,"CoverPage_RptId");
				}
				return _CoverPage_RptId;
			}
		}
		/// <summary>
		/// 01: strColumnType(10),varchar
		/// </summary>
		protected ExtCore_DescString _CoverPage_001;
		/// <summary>
		/// 01: strColumnType(10),varchar
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString CoverPage_001
		{
			get
			{
				if(_CoverPage_001 == null)
				{
					// String descriptors get one more argument than the integer ones, a per-column
					// number that differs between columns: 4 here, 3 for CoverPage_002, 90 for
					// CoverPage_003.
					_CoverPage_001 = CreateDescString(_ID_CoverPage_001,_CL_CoverPage_001,"CoverPage_001",4);
				}
				return _CoverPage_001;
			}
		}
		/// <summary>
		/// 02: strColumnType(10),varchar
		/// </summary>
		protected ExtCore_DescString _CoverPage_002;
		/// <summary>
		/// 02: strColumnType(10),varchar
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString CoverPage_002
		{
			get
			{
				if(_CoverPage_002 == null)
				{
					_CoverPage_002 = CreateDescString(_ID_CoverPage_002,_CL_CoverPage_002,"CoverPage_002",3);
				}
				return _CoverPage_002;
			}
		}
		/// <summary>
		/// 03: strColumnType(10),varchar
		/// </summary>
		protected ExtCore_DescString _CoverPage_003;
		/// <summary>
		/// 03: strColumnType(10),varchar
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString CoverPage_003
		{
			get
			{
				if(_CoverPage_003 == null)
				{
					_CoverPage_003 = CreateDescString(_ID_CoverPage_003,_CL_CoverPage_003,"CoverPage_003",90);
				}
				return _CoverPage_003;
			}
		}
		/// <summary>
		/// 04: strColumnType(10),varchar
		/// </summary>
		protected ExtCore_DescString _CoverPage_004;
		/// <summary>
		/// 04: strColumnType(10),varchar
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString CoverPage_004
		{
			get
			{
				if(_CoverPage_004 == null)
				{
					_CoverPage_004 = CreateDescString(_ID_CoverPage_004,_CL_CoverPage_004,"CoverPage_004",45);
				}
				return _CoverPage_004;
			}
		}
		/// <summary>
		/// 05: strColumnType(10),varchar
		/// </summary>
		protected ExtCore_DescString _CoverPage_005;
		/// <summary>
		/// 05: strColumnType(10),varchar
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString CoverPage_005
		{
			get
			{
				if(_CoverPage_005 == null)
				{
					_CoverPage_005 = CreateDescString(_ID_CoverPage_005,_CL_CoverPage_005,"CoverPage_005",45);
				}
				return _CoverPage_005;
			}
		}
		/// <summary>
		/// 06: strColumnType(10),varchar
		/// </summary>
		protected ExtCore_DescString _CoverPage_006;
		/// <summary>
		/// 06: strColumnType(10),varchar
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString CoverPage_006
		{
			get
			{
				if(_CoverPage_006 == null)
				{
					_CoverPage_006 = CreateDescString(_ID_CoverPage_006,_CL_CoverPage_006,"CoverPage_006",30);
				}
				return _CoverPage_006;
			}
		}
		/// <summary>
		/// 07: strColumnType(10),varchar
		/// </summary>
		protected ExtCore_DescString _CoverPage_007;
		/// <summary>
		/// 07: strColumnType(10),varchar
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString CoverPage_007
		{
			get
			{
				if(_CoverPage_007 == null)
				{
					// The same lazy pattern repeats for every column, so a new column needs its id
					// and name constants, a protected field and a getter that fills that field.
					_CoverPage_007 = CreateDescString(_ID_CoverPage_007,_CL_CoverPage_007,"CoverPage_007",2);
				}
				return _CoverPage_007;
			}
		}
		/// <summary>
		/// 08: strColumnType(10),varchar
		/// </summary>
		protected ExtCore_DescString _CoverPage_008;
		/// <summary>
		/// 08: strColumnType(10),varchar
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString CoverPage_008
		{
			get
			{
				if(_CoverPage_008 == null)
				{
					_CoverPage_008 = CreateDescString(_ID_CoverPage_008,_CL_CoverPage_008,"CoverPage_008",10);
				}
				return _CoverPage_008;
			}
		}
		/// <summary>
		/// 09: strColumnType(10),varchar
		/// </summary>
		protected ExtCore_DescString _CoverPage_009;
		/// <summary>
		/// 09: strColumnType(10),varchar
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString CoverPage_009
		{
			get
			{
				if(_CoverPage_009 == null)
				{
					_CoverPage_009 = CreateDescString(_ID_CoverPage_009,_CL_CoverPage_009,"CoverPage_009",30);
				}
				return _CoverPage_009;
			}
		}
		/// <summary>
		/// 10: strColumnType(10),varchar
		/// </summary>
		protected ExtCore_DescString _CoverPage_010;
		/// <summary>
		/// 10: strColumnType(10),varchar
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString CoverPage_010
		{
			get
			{
				if(_CoverPage_010 == null)
				{
					_CoverPage_010 = CreateDescString(_ID_CoverPage_010,_CL_CoverPage_010,"CoverPage_010",45);
				}
				return _CoverPage_010;
			}
		}
		/// <summary>
		/// 11: strColumnType(10),varchar
		/// </summary>
		protected ExtCore_DescString _CoverPage_011;
		/// <summary>
		/// 11: strColumnType(10),varchar
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString CoverPage_011
		{
			get
			{
				if(_CoverPage_011 == null)
				{
					// This column passes 1, the smallest number given to any string column in this
					// class.
					_CoverPage_011 = CreateDescString(_ID_CoverPage_011,_CL_CoverPage_011,"CoverPage_011",1);
				}
				return _CoverPage_011;
			}
		}
		/// <summary>
		/// 12: strColumnType(10),varchar
		/// </summary>
		protected ExtCore_DescString _CoverPage_012;
		/// <summary>
		/// 12: strColumnType(10),varchar
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString CoverPage_012
		{
			get
			{
				if(_CoverPage_012 == null)
				{
					_CoverPage_012 = CreateDescString(_ID_CoverPage_012,_CL_CoverPage_012,"CoverPage_012",40);
				}
				return _CoverPage_012;
			}
		}
		/// <summary>
		/// 13: strColumnType(10),varchar
		/// </summary>
		protected ExtCore_DescString _CoverPage_013;
		/// <summary>
		/// 13: strColumnType(10),varchar
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString CoverPage_013
		{
			get
			{
				if(_CoverPage_013 == null)
				{
					_CoverPage_013 = CreateDescString(_ID_CoverPage_013,_CL_CoverPage_013,"CoverPage_013",40);
				}
				return _CoverPage_013;
			}
		}
		/// <summary>
		/// 14: strColumnType(10),varchar
		/// </summary>
		protected ExtCore_DescString _CoverPage_014;
		/// <summary>
		/// 14: strColumnType(10),varchar
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString CoverPage_014
		{
			get
			{
				if(_CoverPage_014 == null)
				{
					_CoverPage_014 = CreateDescString(_ID_CoverPage_014,_CL_CoverPage_014,"CoverPage_014",40);
				}
				return _CoverPage_014;
			}
		}
		/// <summary>
		/// 15: strColumnType(10),varchar
		/// </summary>
		protected ExtCore_DescString _CoverPage_015;
		/// <summary>
		/// 15: strColumnType(10),varchar
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString CoverPage_015
		{
			get
			{
				if(_CoverPage_015 == null)
				{
					_CoverPage_015 = CreateDescString(_ID_CoverPage_015,_CL_CoverPage_015,"CoverPage_015",40);
				}
				return _CoverPage_015;
			}
		}
		/// <summary>
		/// 16: strColumnType(10),varchar
		/// </summary>
		protected ExtCore_DescString _CoverPage_016;
		/// <summary>
		/// 16: strColumnType(10),varchar
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString CoverPage_016
		{
			get
			{
				if(_CoverPage_016 == null)
				{
					// This column passes 80; only CoverPage_003 and CoverPage_004 style columns
					// differ, with 90 being the largest value used here.
					_CoverPage_016 = CreateDescString(_ID_CoverPage_016,_CL_CoverPage_016,"CoverPage_016",80);
				}
				return _CoverPage_016;
			}
		}
		#endregion
		#endregion

		#region Methods

		/// <summary>
		/// Creates descriptors for all columns.
		/// </summary>
		public override void CreateDescriptors() {
			// Creating descriptors is delegated entirely to SelectAll; this class adds no steps of
			// its own.
			SelectAll();
		}

		/// <summary>
		/// Gets properties and fields.
		/// </summary>
		/// <returns></returns>
		[AutoUpdate]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
		{
			// GetProperties with no arguments returns the public properties, which include the
			// descriptor properties, and the field query returns public and non-public instance
			// fields, which include the protected backing fields; static members such as
			// _StaticData and the constants are excluded.
			return (this.GetType().GetProperties(),this.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
		}

		/// <summary>
		/// RegisterTableReferences
		/// </summary>
		[AutoUpdate]
		public override void RegisterTableReferences()
		{
		}

		/// <summary>
		/// SelectID - select the rows of a report by its id
		/// </summary>
		/// <param name="intId"></param>
		/// <returns></returns>
		public string SelectID(int intId) {
			// The integer is turned into text directly, so for intId 7 the filter becomes
			// "CL042235=7" and for -5 it becomes "CL042235=-5".
			strWhere = _CL_CoverPage_RptId + "=" + intId.ToString() ;
			// strWhere is assigned before SetSqlSelect is called, and strSql is read afterwards,
			// so the returned text is whatever SetSqlSelect leaves in strSql once the filter is in
			// place.
			SetSqlSelect();
			return strSql ;
		}

		/// <summary>
		/// Sets table names, various codes and flags
		/// </summary>
		public override void SetTableInfo ()	{
			// The physical table name follows the same pattern as the column names, "TB" plus
			// TableId padded to six digits, and 42217 sits just below the first column id, 42218.
			TableName = "TB042217";
			TableId  =  42217;
			ViewName =  "LA_CoverPage2";
			DisplayName =  "LA Cover Page 2";
			SymbolicName = "LACoverPage2";
			TriggersSupplied = true;
			// The same two mode numbers are added in the LA_FORMHDR table class.
			ApplicationModes.AddIfNeeded(43957);
			ApplicationModes.AddIfNeeded(44182);
			// SqlInitialize runs last, after the names, id, flags and modes have all been
			// assigned.
			SqlInitialize();
		}

		#endregion
	}
}
