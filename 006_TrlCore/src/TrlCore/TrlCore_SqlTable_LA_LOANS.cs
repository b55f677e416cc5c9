/*
 * Describes one table to the ExtCore SQL layer as a set of typed column descriptors: two
 * date-time, five decimal, two integer and twelve string columns. Each descriptor property builds
 * its descriptor on first read through the base class's CreateDesc* factories and keeps it in a
 * protected field. SetTableInfo fills in the table's names and identifiers and then calls
 * SqlInitialize. SelectID reuses the base's SQL-building state: it sets strWhere, calls
 * SetSqlSelect and returns the strSql that call leaves behind. All instances share one static
 * StaticData object.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using ExtCore;

namespace TrlCore
{
	#region TrlCore_SqlTable_LA_LOANS
	//	"LA_LOANS"
	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_LA_LOANS : TrlCore_SqlTable
	{

		#region Instance Variables
	
		/// <summary>
		/// Backing fields for the descriptor properties; each stays null until its property is
		/// first read.
		/// </summary>
		protected ExtCore_DescDateTime _Lns_011;
		protected ExtCore_DescDateTime _Lns_017;
		protected ExtCore_DescDecimal _Lns_013;
		protected ExtCore_DescDecimal _Lns_014;
		protected ExtCore_DescDecimal _Lns_015;
		protected ExtCore_DescDecimal _Lns_018;
		protected ExtCore_DescDecimal _Lns_019;
		protected ExtCore_DescInteger _Lns_Identity;
		protected ExtCore_DescInteger _Lns_RptId;
		protected ExtCore_DescString _Lns_001;
		protected ExtCore_DescString _Lns_002;
		protected ExtCore_DescString _Lns_003;
		protected ExtCore_DescString _Lns_004;
		protected ExtCore_DescString _Lns_005;
		protected ExtCore_DescString _Lns_006;
		protected ExtCore_DescString _Lns_007;
		protected ExtCore_DescString _Lns_008;
		protected ExtCore_DescString _Lns_009;
		protected ExtCore_DescString _Lns_010;
		protected ExtCore_DescString _Lns_012;
		protected ExtCore_DescString _Lns_016;
		/// <summary>
		/// Column IDs run in order from 42267 to 42287, one past TableId 42266 set in SetTableInfo;
		/// each is passed to its descriptor factory together with the matching _CL_ code.
		/// </summary>
		public const int _ID_Lns_001 = 42267;
		public const int _ID_Lns_002 = 42268;
		public const int _ID_Lns_003 = 42269;
		public const int _ID_Lns_004 = 42270;
		public const int _ID_Lns_005 = 42271;
		public const int _ID_Lns_006 = 42272;
		public const int _ID_Lns_007 = 42273;
		public const int _ID_Lns_008 = 42274;
		public const int _ID_Lns_009 = 42275;
		public const int _ID_Lns_010 = 42276;
		public const int _ID_Lns_011 = 42277;
		public const int _ID_Lns_012 = 42278;
		public const int _ID_Lns_013 = 42279;
		public const int _ID_Lns_014 = 42280;
		public const int _ID_Lns_015 = 42281;
		public const int _ID_Lns_016 = 42282;
		public const int _ID_Lns_017 = 42283;
		public const int _ID_Lns_018 = 42284;
		public const int _ID_Lns_019 = 42285;
		public const int _ID_Lns_Identity = 42286;
		public const int _ID_Lns_RptId = 42287;
		/// <summary>
		/// Each code is "CL" plus its column ID padded to six digits, so 42267 gives "CL042267".
		/// SelectID puts one of these codes straight into a WHERE clause, so the ID and code of a
		/// column must change together.
		/// </summary>
		public const string _CL_Lns_001 = "CL042267";
		public const string _CL_Lns_002 = "CL042268";
		public const string _CL_Lns_003 = "CL042269";
		public const string _CL_Lns_004 = "CL042270";
		public const string _CL_Lns_005 = "CL042271";
		public const string _CL_Lns_006 = "CL042272";
		public const string _CL_Lns_007 = "CL042273";
		public const string _CL_Lns_008 = "CL042274";
		public const string _CL_Lns_009 = "CL042275";
		public const string _CL_Lns_010 = "CL042276";
		public const string _CL_Lns_011 = "CL042277";
		public const string _CL_Lns_012 = "CL042278";
		public const string _CL_Lns_013 = "CL042279";
		public const string _CL_Lns_014 = "CL042280";
		public const string _CL_Lns_015 = "CL042281";
		public const string _CL_Lns_016 = "CL042282";
		public const string _CL_Lns_017 = "CL042283";
		public const string _CL_Lns_018 = "CL042284";
		public const string _CL_Lns_019 = "CL042285";
		public const string _CL_Lns_Identity = "CL042286";
		public const string _CL_Lns_RptId = "CL042287";
		/// <summary>
		/// Static readonly, so every instance of this class returns this same object from
		/// StaticData, while each instance keeps its own descriptor fields.
		/// </summary>
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		#endregion

		#region Properties

		/// <summary>
		/// Hides the base member and casts with "as", so it returns null when the base context is
		/// not a TrlCore_Context.
		/// </summary>
		public new TrlCore_Context context { get { return base.context as TrlCore_Context; } }

		/// <summary>
		/// Hands the base class the one shared per-class object, not a new one per instance.
		/// </summary>
		public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

		[ColumnDescriptor]
		public ExtCore_DescDateTime Lns_011
		{
			get
			{
				// Lazy creation: the first read builds the descriptor from its ID, code and
				// property name, and later reads return that same instance. There is no setter, so
				// this property never resets the field.
				if (_Lns_011 == null)
					_Lns_011 = CreateDescDateTime(_ID_Lns_011, _CL_Lns_011, "Lns_011");
				return _Lns_011;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescDateTime Lns_017
		{
			get
			{
				if (_Lns_017 == null)
					_Lns_017 = CreateDescDateTime(_ID_Lns_017, _CL_Lns_017, "Lns_017");
				return _Lns_017;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescDecimal Lns_013
		{
			get
			{
				// The trailing 12 goes to CreateDescDecimal as given; all five decimal columns
				// here pass the same value.
				if (_Lns_013 == null)
					_Lns_013 = CreateDescDecimal(_ID_Lns_013, _CL_Lns_013, "Lns_013", 12);
				return _Lns_013;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescDecimal Lns_014
		{
			get
			{
				if (_Lns_014 == null)
					_Lns_014 = CreateDescDecimal(_ID_Lns_014, _CL_Lns_014, "Lns_014", 12);
				return _Lns_014;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescDecimal Lns_015
		{
			get
			{
				if (_Lns_015 == null)
					_Lns_015 = CreateDescDecimal(_ID_Lns_015, _CL_Lns_015, "Lns_015", 12);
				return _Lns_015;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescDecimal Lns_018
		{
			get
			{
				if (_Lns_018 == null)
					_Lns_018 = CreateDescDecimal(_ID_Lns_018, _CL_Lns_018, "Lns_018", 12);
				return _Lns_018;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescDecimal Lns_019
		{
			get
			{
				if (_Lns_019 == null)
					_Lns_019 = CreateDescDecimal(_ID_Lns_019, _CL_Lns_019, "Lns_019", 12);
				return _Lns_019;
			}
		}

		/// <summary>
		/// The identity key is the only column built with CreateDescInteger_Identity; every other
		/// integer and string column uses the plain factory.
		/// </summary>
		[IdentityKey]
		[ColumnDescriptor]
		public ExtCore_DescInteger Lns_Identity
		{
			get
			{
				if (_Lns_Identity == null)
					_Lns_Identity = CreateDescInteger_Identity(_ID_Lns_Identity, _CL_Lns_Identity, "Lns_Identity");
				return _Lns_Identity;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger Lns_RptId
		{
			get
			{
				// SelectID filters on this column's code, _CL_Lns_RptId, and not on the identity
				// key.
				if (_Lns_RptId == null)
					_Lns_RptId = CreateDescInteger(_ID_Lns_RptId, _CL_Lns_RptId, "Lns_RptId");
				return _Lns_RptId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Lns_001
		{
			get
			{
				// The last argument goes to CreateDescString as given and differs per column, for
				// example 4 here, 1 for Lns_002 and 90 for Lns_005.
				if (_Lns_001 == null)
					_Lns_001 = CreateDescString(_ID_Lns_001, _CL_Lns_001, "Lns_001", 4);
				return _Lns_001;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Lns_002
		{
			get
			{
				if (_Lns_002 == null)
					_Lns_002 = CreateDescString(_ID_Lns_002, _CL_Lns_002, "Lns_002", 1);
				return _Lns_002;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Lns_003
		{
			get
			{
				if (_Lns_003 == null)
					_Lns_003 = CreateDescString(_ID_Lns_003, _CL_Lns_003, "Lns_003", 1);
				return _Lns_003;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Lns_004
		{
			get
			{
				if (_Lns_004 == null)
					_Lns_004 = CreateDescString(_ID_Lns_004, _CL_Lns_004, "Lns_004", 3);
				return _Lns_004;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Lns_005
		{
			get
			{
				if (_Lns_005 == null)
					_Lns_005 = CreateDescString(_ID_Lns_005, _CL_Lns_005, "Lns_005", 90);
				return _Lns_005;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Lns_006
		{
			get
			{
				if (_Lns_006 == null)
					_Lns_006 = CreateDescString(_ID_Lns_006, _CL_Lns_006, "Lns_006", 45);
				return _Lns_006;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Lns_007
		{
			get
			{
				if (_Lns_007 == null)
					_Lns_007 = CreateDescString(_ID_Lns_007, _CL_Lns_007, "Lns_007", 45);
				return _Lns_007;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Lns_008
		{
			get
			{
				if (_Lns_008 == null)
					_Lns_008 = CreateDescString(_ID_Lns_008, _CL_Lns_008, "Lns_008", 30);
				return _Lns_008;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Lns_009
		{
			get
			{
				if (_Lns_009 == null)
					_Lns_009 = CreateDescString(_ID_Lns_009, _CL_Lns_009, "Lns_009", 2);
				return _Lns_009;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Lns_010
		{
			get
			{
				if (_Lns_010 == null)
					_Lns_010 = CreateDescString(_ID_Lns_010, _CL_Lns_010, "Lns_010", 10);
				return _Lns_010;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Lns_012
		{
			get
			{
				if (_Lns_012 == null)
					_Lns_012 = CreateDescString(_ID_Lns_012, _CL_Lns_012, "Lns_012", 30);
				return _Lns_012;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescString Lns_016
		{
			get
			{
				if (_Lns_016 == null)
					_Lns_016 = CreateDescString(_ID_Lns_016, _CL_Lns_016, "Lns_016", 40);
				return _Lns_016;
			}
		}

		#endregion

		#region Constructors

		/// <summary>
		/// All four constructors only pass their arguments to the base; the optional database and
		/// flgSelect choose which base constructor runs.
		/// </summary>
		public TrlCore_SqlTable_LA_LOANS(TrlCore_Context context) : base(context)
		{
		}

		public TrlCore_SqlTable_LA_LOANS(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
		{
	    }

		public TrlCore_SqlTable_LA_LOANS(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
		{
	    }

		public TrlCore_SqlTable_LA_LOANS(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
		{
	    }

		#endregion

		#region Methods

		/// <summary>
		/// Calls the base SelectAll and creates nothing itself.
		/// </summary>
		public override void CreateDescriptors()
		{
			base.SelectAll();
	    }

		/// <summary>
		/// Returns the public properties and every instance field, public or not, so a caller sees
		/// both the [ColumnDescriptor] properties and the protected backing fields.
		/// </summary>
		[AutoUpdate]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() => (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));

		/// <summary>
		/// Empty: this table registers no references to other tables.
		/// </summary>
		[AutoUpdate]
		public override void RegisterTableReferences()
		{
		}

		/// <summary>
		/// Builds the SELECT text for rows whose RptId equals intId, for example 15 gives the
		/// filter "CL042287=15". It returns the text and does not run it.
		/// </summary>
		public string SelectID(int intId)
		{
			// Overwrites any earlier strWhere on this instance, so an earlier filter does not
			// carry over into the next query.
			strWhere = _CL_Lns_RptId + "=" + intId.ToString();
			// SetSqlSelect must run after strWhere is set, because strSql is read back from the
			// instance straight afterwards.
			SetSqlSelect();
			return strSql;
		}

		public override void SetTableInfo()
		{
			// The table name follows the same pattern as the column codes: "TB" plus TableId
			// padded to six digits, so 42266 gives "TB042266".
			this.TableName = "TB042266";
			this.TableId = 42266;
			this.ViewName = "LA_Loans";
			this.DisplayName = "LA Loans";
			this.SymbolicName = "LALoans";
			this.TriggersSupplied = true;
			// AddIfNeeded suggests repeated calls add no duplicates; this table is tied to modes
			// 43957 and 44182.
			this.ApplicationModes.AddIfNeeded(43957);
			this.ApplicationModes.AddIfNeeded(44182);
			// Runs last, after every table property above has been set.
			this.SqlInitialize();
		}


		#endregion
	}
	#endregion

} // namespace
