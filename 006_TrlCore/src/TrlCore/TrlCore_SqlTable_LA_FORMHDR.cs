/*
 * Describes the SQL table TB042164 (view LA_FormHDR) to the ExtCore table layer: nine columns,
 * each with a numeric id, a physical column name and a typed descriptor. Getters build each
 * descriptor lazily from the constants and keep it in a protected field. SetTableInfo sets
 * table-level names and modes and then calls SqlInitialize, and SelectID returns the SQL for rows
 * matching a report id.
 */
using System.Reflection;
using System.Data.SqlClient;

using ExtCore;

namespace TrlCore
{
	/// <summary>
	/// TrlCore_SqlTable_LA_FORMHDR maps to table: LA_FORMHDR
	/// </summary>
	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_LA_FORMHDR : TrlCore_SqlTable
	{
		#region Constructors

		/// <summary>
		/// Every overload passes its arguments unchanged to the matching base constructor.
		/// </summary>
		public TrlCore_SqlTable_LA_FORMHDR(TrlCore_Context context) : base(context){}
		public TrlCore_SqlTable_LA_FORMHDR(TrlCore_Context context, bool flgSelect) : base(context, flgSelect){}
		public TrlCore_SqlTable_LA_FORMHDR(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context,sqldatabase){}
		public TrlCore_SqlTable_LA_FORMHDR(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context,sqldatabase, flgSelect){}

		#endregion

		#region IDs and CLs

		// Column identifiers
		public const int _ID_HDR_01 = 42165;
		public const int _ID_HDR_02 = 42166;
		public const int _ID_HDR_03 = 42167;
		public const int _ID_HDR_04 = 42168;
		public const int _ID_HDR_05 = 42169;
		public const int _ID_HDR_06 = 42170;
		public const int _ID_HDR_07 = 42171;
		/// <summary>
		/// The identity id, 18854, lies outside the 42165 to 42173 run used by the other columns.
		/// </summary>
		public const int _ID_Hdr_Identity = 18854;
		public const int _ID_Hdr_RptId = 42173;

		// Column names
		public const string _CL_HDR_01 = "CL042165";
		public const string _CL_HDR_02 = "CL042166";
		public const string _CL_HDR_03 = "CL042167";
		public const string _CL_HDR_04 = "CL042168";
		public const string _CL_HDR_05 = "CL042169";
		public const string _CL_HDR_06 = "CL042170";
		public const string _CL_HDR_07 = "CL042171";
		/// <summary>
		/// Names are "CL" plus the id zero-padded to six digits, so 18854 becomes "CL018854" and
		/// 42173 becomes "CL042173".
		/// </summary>
		public const string _CL_Hdr_Identity = "CL018854";
		public const string _CL_Hdr_RptId = "CL042173";

		#endregion

		#region Properties

		/// <summary>
		/// context.AnchorContext
		/// </summary>
		public TrlCore_Context context { get { return (TrlCore_Context) base.context; } }

		#region Statics

		/// <summary>
		/// One static instance is shared by every object of this class, and StaticData returns that
		/// same instance.
		/// </summary>
		static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData;}}
		#endregion
		#region Public Descriptors

		/// <summary>
		/// Identity: PK,int
		/// </summary>
		protected ExtCore_DescInteger _Hdr_Identity;
		/// <summary>
		/// Identity: PK,int
		/// </summary>
		[IdentityKey]
		[ColumnDescriptor]
		public ExtCore_DescInteger Hdr_Identity
		{
			get
			{
				if(_Hdr_Identity == null)
				{
					// Built once on first access, then reused; the identity column goes through
					// CreateDescInteger_Identity instead of CreateDescInteger.
					_Hdr_Identity = CreateDescInteger_Identity(_ID_Hdr_Identity,_CL_Hdr_Identity,"Hdr_Identity");
				}
				return _Hdr_Identity;
			}
		}
		/// <summary>
		/// int
		/// </summary>
		protected ExtCore_DescInteger _Hdr_RptId;
		/// <summary>
		/// int
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger Hdr_RptId
		{
			get
			{
				if(_Hdr_RptId == null)
				{
					// SelectID filters on this column's name.
					_Hdr_RptId = CreateDescInteger(_ID_Hdr_RptId,_CL_Hdr_RptId,"Hdr_RptId");
				}
				return _Hdr_RptId;
			}
		}
		/// <summary>
		/// varchar
		/// </summary>
		protected ExtCore_DescString _HDR_01;
		/// <summary>
		/// varchar
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString HDR_01
		{
			get
			{
				if(_HDR_01 == null)
				{
					// The last argument varies per string column: 3 here, 90 for HDR_05, 16 for
					// HDR_06.
					_HDR_01 = CreateDescString(_ID_HDR_01,_CL_HDR_01,"HDR_01",3);
				}
				return _HDR_01;
			}
		}
		/// <summary>
		/// varchar
		/// </summary>
		protected ExtCore_DescString _HDR_02;
		/// <summary>
		/// varchar
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString HDR_02
		{
			get
			{
				if(_HDR_02 == null)
				{
					_HDR_02 = CreateDescString(_ID_HDR_02,_CL_HDR_02,"HDR_02",3);
				}
				return _HDR_02;
			}
		}
		/// <summary>
		/// varchar
		/// </summary>
		protected ExtCore_DescString _HDR_03;
		/// <summary>
		/// varchar
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString HDR_03
		{
			get
			{
				if(_HDR_03 == null)
				{
					_HDR_03 = CreateDescString(_ID_HDR_03,_CL_HDR_03,"HDR_03",2);
				}
				return _HDR_03;
			}
		}
		/// <summary>
		/// varchar
		/// </summary>
		protected ExtCore_DescString _HDR_04;
		/// <summary>
		/// varchar
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString HDR_04
		{
			get
			{
				if(_HDR_04 == null)
				{
					_HDR_04 = CreateDescString(_ID_HDR_04,_CL_HDR_04,"HDR_04",4);
				}
				return _HDR_04;
			}
		}
		/// <summary>
		/// varchar
		/// </summary>
		protected ExtCore_DescString _HDR_05;
		/// <summary>
		/// varchar
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString HDR_05
		{
			get
			{
				if(_HDR_05 == null)
				{
					_HDR_05 = CreateDescString(_ID_HDR_05,_CL_HDR_05,"HDR_05",90);
				}
				return _HDR_05;
			}
		}
		/// <summary>
		/// varchar
		/// </summary>
		protected ExtCore_DescString _HDR_06;
		/// <summary>
		/// varchar
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString HDR_06
		{
			get
			{
				if(_HDR_06 == null)
				{
					_HDR_06 = CreateDescString(_ID_HDR_06,_CL_HDR_06,"HDR_06",16);
				}
				return _HDR_06;
			}
		}
		/// <summary>
		/// varchar
		/// </summary>
		protected ExtCore_DescString _HDR_07;
		/// <summary>
		/// varchar
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString HDR_07
		{
			get
			{
				if(_HDR_07 == null)
				{
					// HDR_07 passes 1, the smallest value among these string columns.
					_HDR_07 = CreateDescString(_ID_HDR_07,_CL_HDR_07,"HDR_07",1);
				}
				return _HDR_07;
			}
		}
		#endregion
		#endregion

		#region Methods

		/// <summary>
		/// Creates descriptors for all columns.
		/// </summary>
		public override void CreateDescriptors() {
		}

		/// <summary>
		/// Gets properties and fields.
		/// </summary>
		/// <returns></returns>
		[AutoUpdate]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
		{
			// Returns the public properties, which include the descriptors, together with all
			// instance fields, public and non-public, which include the protected backing fields;
			// static members are left out.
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
			// For intId 12 the filter becomes "CL042173=12"; strWhere is set before SetSqlSelect
			// runs, and strSql is read afterwards.
			strWhere = _CL_Hdr_RptId + "=" + intId.ToString() ;
			SetSqlSelect();
			return strSql ;
		}

		/// <summary>
		/// Sets table names, various codes and flags
		/// </summary>
		public override void SetTableInfo ()	{
			// Table name is "TB" plus TableId padded to six digits; 42164 sits just below the
			// first column id, 42165.
			TableName = "TB042164";
			TableId  =  42164;
			ViewName =  "LA_FormHDR";
			DisplayName =  "LA Form Hdr";
			SymbolicName =  "LAFormHdr";
			TriggersSupplied = true;
			ApplicationModes.AddIfNeeded(43957);
			ApplicationModes.AddIfNeeded(44182);
			// SqlInitialize runs last, after all table-level values have been assigned.
			SqlInitialize();
		}

		#endregion
	}
}
