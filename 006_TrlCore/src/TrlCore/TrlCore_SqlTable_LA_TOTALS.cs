/*
 * Describes one database table to the ExtCore table framework: its name, id, application modes and
 * six column descriptors. Each descriptor is built on first read of its property and cached in a
 * protected field. Each column pairs a numeric id with a column name made of "CL" plus the id
 * padded to six digits, and the table name follows the same pattern with "TB". SetTableInfo
 * assigns the table properties and then calls SqlInitialize. SelectID builds a SELECT filtered on
 * TTL_RptId and returns the SQL text.
 */
#pragma warning disable CS0109 // member does not hide accessible member

using System.Data.SqlClient;
using ExtCore;
using System.Reflection;

using TrlCore;

namespace TrlCore
	{
	// ******************************************
	// Class: TrlCore_SqlTable_LA_TOTALS
	// ******************************************
	//
	//	Table Id: 42,236
	//
	
	[SqlTable]
	[AutoUpdate]
	public class TrlCore_SqlTable_LA_TOTALS : TrlCore_SqlTable
		{

		/// <summary>
		/// One instance is shared by every object of this class, and the StaticData override hands
		/// that same object to the base class.
		/// </summary>
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData ();
		public override ExtCore_SqlTableStaticData StaticData
			{
			get
				{
				return _StaticData;
				}
			}
		
		/// <summary>
		/// Hides the inherited context member with one typed as TrlCore_Context and returns the
		/// same base value.
		/// </summary>
		public new TrlCore_Context context
			{
			get
				{
				return base.context;
				}
			}
			
	/// Table Information: Protected Variables for Column Objects
		
		protected ExtCore_DescDecimal _TTL_04;
		/// <summary>
		/// These backing fields stay null until the matching property is first read.
		/// CreateDescriptors is empty, so a descriptor exists only after its property has been
		/// touched.
		/// </summary>
		protected ExtCore_DescInteger _TTL_Identity;
		protected ExtCore_DescInteger _TTL_RptId;
		protected ExtCore_DescString _TTL_01;
		protected ExtCore_DescString _TTL_02;
		protected ExtCore_DescString _TTL_03;

		/// <summary>
		/// Column ids. Each _CL_ name below is "CL" plus the id padded to six digits, so 42242
		/// becomes "CL042242".
		/// </summary>
		public const int _ID_TTL_01 = 42237;
		public const int _ID_TTL_02 = 42238;
		public const int _ID_TTL_03 = 42239;
		public const int _ID_TTL_04 = 42240;
		public const int _ID_TTL_Identity = 42241;
		public const int _ID_TTL_RptId = 42242;

		public const string _CL_TTL_01 = "CL042237";
		public const string _CL_TTL_02 = "CL042238";
		public const string _CL_TTL_03 = "CL042239";
		public const string _CL_TTL_04 = "CL042240";
		public const string _CL_TTL_Identity = "CL042241";
		public const string _CL_TTL_RptId = "CL042242";
		
		// Table Information: ColDescriptor Property procedure
		
		
		[ColumnDescriptor]
		public ExtCore_DescDecimal TTL_04
			{
			get
				{
				if (_TTL_04 == null)
					{
					_TTL_04 = CreateDescDecimal (_ID_TTL_04, _CL_TTL_04, "TTL_04", 12);
					}
				return _TTL_04;
				}
			}

		[IdentityKey]
		[ColumnDescriptor]
		public ExtCore_DescInteger TTL_Identity
			{
			get
				{
				if (_TTL_Identity == null)
					{
					// Built with the identity variant, which matches the IdentityKey attribute on
					// this property.
					_TTL_Identity = CreateDescInteger_Identity (_ID_TTL_Identity, _CL_TTL_Identity, "TTL_Identity");
					}
				return _TTL_Identity;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescInteger TTL_RptId
			{
			get
				{
				if (_TTL_RptId == null)
					{
					_TTL_RptId = CreateDescInteger (_ID_TTL_RptId, _CL_TTL_RptId, "TTL_RptId");
					}
				return _TTL_RptId;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescString TTL_01
			{
			get
				{
				if (_TTL_01 == null)
					{
					_TTL_01 = CreateDescString (_ID_TTL_01, _CL_TTL_01, "TTL_01", 3);
					}
				return _TTL_01;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescString TTL_02
			{
			get
				{
				if (_TTL_02 == null)
					{
					_TTL_02 = CreateDescString (_ID_TTL_02, _CL_TTL_02, "TTL_02", 8);
					}
				return _TTL_02;
				}
			}

		[ColumnDescriptor]
		public ExtCore_DescString TTL_03
			{
			get
				{
				if (_TTL_03 == null)
					{
					_TTL_03 = CreateDescString (_ID_TTL_03, _CL_TTL_03, "TTL_03", 8);
					}
				return _TTL_03;
				}
			}

		// Constructors

		public TrlCore_SqlTable_LA_TOTALS (TrlCore_Context context) : base (context)
			{
			}

		public TrlCore_SqlTable_LA_TOTALS (TrlCore_Context context, bool flgSelect) : base (context, flgSelect)
			{
			}

		public TrlCore_SqlTable_LA_TOTALS (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base (context, sqldatabase)
			{
			}
			
		public TrlCore_SqlTable_LA_TOTALS (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base (context, sqldatabase, flgSelect)
			{
			}

		// Table Information: CreateDescriptors method -- creates and instantiates all column descriptors
		
		public override void CreateDescriptors ()
			{
			}

		// Table Information: Reflection method -- reflection of this object and its columns

		[AutoUpdate]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
			{
			// Returns the public properties plus both public and non-public instance fields, so
			// the protected backing fields are part of the reflected set.
			return (this.GetType().GetProperties(), this.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
			}

		// Table Information: RegisterTable method -- registers links for foreign key columns

		[AutoUpdate]
		public override void RegisterTableReferences ()
			{
			}
			
		// Table Information: SELECT methods -- one for each predefined SELECT; also canned DELETE

		public string SelectID (int intId)
			{
			// The literal column name equals _CL_TTL_RptId; renaming that constant does not change
			// this filter. For example, intId 7 gives "CL042242=7".
			strWhere = "CL042242="+intId.ToString();
			// SetSqlSelect builds strSql from the instance state, including the strWhere set just
			// above, so these two lines must stay in this order.
			SetSqlSelect ();
			return strSql;
		}

// Table Information: SetTableInfo - setting properties for this table

		public override void SetTableInfo ()
			{
			// The table name follows the TB plus six-digit pattern of the TableId below.
			TableName = "TB042236";
			TableId = 42236;
			ViewName = "LA_Totals";
			DisplayName = "LA Totals";
			SymbolicName = "LATotals";
			TriggersSupplied = true;
			ApplicationModes.AddIfNeeded (43957);
			ApplicationModes.AddIfNeeded (44182);
			// Called last, after every table property above has been assigned.
			SqlInitialize ();
			}
		}
	}
