/*
 * Defines the lookup table of import line statuses, with an integer identity key and a status text
 * of up to 255 characters. SetTableInfo gives the table its storage name, view and display names.
 * Load seeds six fixed status rows with explicit ids. It switches identity insert on around the
 * inserts and back off in a finally block. Each row goes through Load_Detail, which reuses this
 * one table object for every insert.
 */
namespace TrlCore
{
    using ExtCore;
    using System.Reflection;


    [SqlTableAttribute]
    [AutoUpdate]
    public class TrlCore_SqlTable_ImportLineStatus : TrlCore_SqlTable
	{
		protected ExtCore_DescInteger _ImportLineStatusId;
		protected ExtCore_DescString _ImportLineStatus;

		public const int _ID_ImportLineStatus=51311;
		public const int _ID_ImportLineStatusId=51312;

		public const string _CL_ImportLineStatus="CL051311";
		public const string _CL_ImportLineStatusId="CL051312";

		private static readonly ExtCore_SqlTableStaticData _StaticData=new ExtCore_SqlTableStaticData();

		public new TrlCore_Context context => (TrlCore_Context) base.context;

		public override ExtCore_SqlTableStaticData StaticData => _StaticData;

		/// <summary>
		/// Built on first access and cached in the protected field, so every later read returns the
		/// same descriptor.
		/// </summary>
		[IdentityKey()]
		[ColumnDescriptor]
		public ExtCore_DescInteger ImportLineStatusId => (_ImportLineStatusId == null ? _ImportLineStatusId = CreateDescInteger_Identity(_ID_ImportLineStatusId, _CL_ImportLineStatusId, "ImportLineStatusId") : _ImportLineStatusId);

		[ColumnDescriptor()]
		public ExtCore_DescString ImportLineStatus => (_ImportLineStatus == null ? _ImportLineStatus = CreateDescString(_ID_ImportLineStatus, _CL_ImportLineStatus, "ImportLineStatus", 255) : _ImportLineStatus);


		public TrlCore_SqlTable_ImportLineStatus(TrlCore_Context context) : base(context)
		{
		}

		public TrlCore_SqlTable_ImportLineStatus(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
		{
		}

		public TrlCore_SqlTable_ImportLineStatus(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
		{
		}

		public TrlCore_SqlTable_ImportLineStatus(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
		{
		}

		public override void CreateDescriptors()
		{
		}

		public override void DefineConstraints()
		{
		}

		[AutoUpdate]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
		{
			return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
		}

		public override void Load(ExtCore_SqlConn sqlconn)
		{
			// Identity insert lets the fixed ids below be stored as given rather than generated by
			// the database.
			SetIdentityInsert(sqlconn, true);
			try
			{
				Load_Detail(sqlconn, 54166, "Header");
				Load_Detail(sqlconn, 51317, "Uploaded");
				Load_Detail(sqlconn, 51318, "Imported");
				Load_Detail(sqlconn, 51319, "Rejected");
				Load_Detail(sqlconn, 56426, "Corrected");
				Load_Detail(sqlconn, 57466, "Deleted");
			}
			finally
			{
				// Runs even if an insert throws, so identity insert is not left switched on for
				// the connection.
				SetIdentityInsert(sqlconn, false);
			}
		}

		public void Load_Detail(ExtCore_SqlConn sqlconn, int intImportLineStatusId, string strStatus)
		{
			// Each row is set up the same way: initialize, fill both columns, then insert.
			SqlInitialize();

			ImportLineStatusId.Data = intImportLineStatusId;
			ImportLineStatus.Text = strStatus;

			SqlInsert(sqlconn);
		}

		[AutoUpdate]
		public override void RegisterTableReferences()
		{
		}

		public override void SetTableInfo()
		{
			TableName = "TB051307";
			TableId = 51307;
			ViewName = "viewImportLineStatus";
			DisplayName = "Import Line Status";
			SymbolicName = "ImportLineStatus";
			TableBuildType = 45808;
			TriggersSupplied = true;

			// Called last, after every table property above has been set.
			SqlInitialize();
		}

		public override void UpgradeContents()
		{
			// Upgrades delegate wholly to the license-based upgrade.
			UpgradeContents_FromLicense();
		}
	}
}
