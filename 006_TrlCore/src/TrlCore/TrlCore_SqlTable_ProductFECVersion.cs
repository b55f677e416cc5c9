/*
 * Maps the product version table: it declares three column descriptors, a foreign key on
 * ProductId, the table's names and database registration, and five fixed seed rows. Each
 * descriptor is created on first access and cached, so every caller shares one instance per table
 * object. Load turns identity insert on, writes each seed row through Load_Detail, and turns it
 * off again in a finally block.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;

using ExtCore;

namespace TrlCore
{
	[SqlTable]
	[AutoUpdate]
	public class TrlCore_SqlTable_ProductFECVersion : TrlCore_SqlTable
	{
		[ColumnDescriptor]
		public    ExtCore_DescInteger ProductId
			{
			get
				{
				// The descriptor is built only on the first get and then reused, so values set
				// through it in Load_Detail are still there when SqlInsert runs.
				if (_ProductId == null)
					{
					_ProductId = CreateDescInteger(_ID_ProductId, _CL_ProductId, "ProductId");
					}
				return _ProductId;
				}
			}

		[ColumnDescriptor]
		[IdentityKey]
		public    ExtCore_DescInteger ProductVersionId
			{
			get
				{
				if (_ProductVersionId == null)
					{
					// This column is built with the identity variant, which is why Load must
					// enable identity insert before it supplies explicit ProductVersionId values.
					_ProductVersionId = CreateDescInteger_Identity(_ID_ProductVersionId, _CL_ProductVersionId, "ProductVersionId");
					}
				return _ProductVersionId;
				}
			}

		[ColumnDescriptor]
		public    ExtCore_DescString ProductVersionName
			{
			get
				{
				if (_ProductVersionName == null)
					{
					_ProductVersionName = CreateDescString(_ID_ProductVersionName, _CL_ProductVersionName, "ProductVersionName", 255);
					}
				return _ProductVersionName;
				}
			}

		public    TrlCore_Context context
			{
			get
				{
				return base.context;
				}
			}

		protected ExtCore_DescInteger   _ProductId;
		protected ExtCore_DescInteger   _ProductVersionId;
		protected ExtCore_DescString    _ProductVersionName;

		/// <summary>
		/// Each _CL_ string below is "CL0" followed by the matching _ID number, for example 48274
		/// gives "CL048274".
		/// </summary>
		public const int _ID_ProductId = 48274;
		public const int _ID_ProductVersionId = 48271;
		public const int _ID_ProductVersionName = 48272;
		public const string _CL_ProductId = "CL048274";
		public const string _CL_ProductVersionId = "CL048271";
		public const string _CL_ProductVersionName = "CL048272";

		/// <summary>
		/// Static, so all instances of this table class share one StaticData object.
		/// </summary>
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		public override ExtCore_SqlTableStaticData StaticData
			{
			get
				{
				return _StaticData;
				}
			}

		public TrlCore_SqlTable_ProductFECVersion                        (TrlCore_Context context) : base (context)
			{
			}

		public TrlCore_SqlTable_ProductFECVersion                        (TrlCore_Context context, bool flgSelect) : base (context, flgSelect)
			{
			}

		public TrlCore_SqlTable_ProductFECVersion                        (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base (context, sqldatabase)
			{
			}

		public TrlCore_SqlTable_ProductFECVersion                        (TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base (context, sqldatabase, flgSelect)
			{
			}

		public override void CreateDescriptors()
			{
			}

		public override void DefineConstraints()
			{
			// Links ProductId to column CL021526 of table TB021525.
			DefineConstraint_Foreign(ProductId, "TB021525", "CL021526");
			}

		[AutoUpdate]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
			{
			// NonPublic is included so the protected backing fields are returned along with the
			// public descriptor properties.
			return (GetType().GetProperties(), 
					GetType().GetFields(BindingFlags.Instance |
										BindingFlags.NonPublic |
										BindingFlags.Public));
			}

		public override void Load(ExtCore_SqlConn sqlconn)
			{
			// Needed because the rows below give fixed values for the identity column
			// ProductVersionId.
			SetIdentityInsert(sqlconn, true);

			try {
				// All five rows use ProductId 1, and their ids 48275 to 48279 do not follow the
				// order of the names.
				Load_Detail(sqlconn, 1, 48275, "Campaign Manager");
				Load_Detail(sqlconn, 1, 48277, "Non-Profit Manager");
				Load_Detail(sqlconn, 1, 48276, "PAC Manager");
				Load_Detail(sqlconn, 1, 48278, "Party Plus");
				Load_Detail(sqlconn, 1, 48279, "Professional");
				}
			finally {
				// Runs even when an insert throws, so identity insert is never left on after Load.
				SetIdentityInsert(sqlconn, false);
				}
			}

		public void Load_Detail(ExtCore_SqlConn sqlconn, int intProductId, int intProductVersionId, string strName)
			{
			SqlInitialize();
			ProductId.Data = intProductId;
			ProductVersionId.Data = intProductVersionId;
			ProductVersionName.Text = strName;
			SqlInsert(sqlconn);
			}

		[AutoUpdate]
		public override void RegisterTableReferences()
			{
			}

		public override void SetTableInfo()
			{
			// TableName and TableId share the number 48273, which sits just before the column ids
			// 48271, 48272 and 48274.
			TableName = "TB048273";
			TableId = 48273;
			ViewName = "viewProductVersion";
			DisplayName = "Product Version";
			SymbolicName = "ProductVersion";
			TriggersSupplied = true;
			RegisteredDatabasesOnly = true;
			RegisterDatabase("License");
			SqlInitialize();
			}
		}
	}
