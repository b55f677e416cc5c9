/*
 * Describes the next-operation table: an identity id and a unique description of up to 255
 * characters, both created lazily by their properties. Load seeds ten fixed rows with explicit ids
 * by turning identity insert on, inserting each row through Load_Detail, and turning it off again
 * in a finally block. GetDescription renders a row as its description followed by its id in
 * brackets. The table is limited to registered databases, with "License" registered.
 */
namespace TrlCore
{
   using sqlc = ExtCore.ExtCore_SqlConn;
	using ExtCore;
	using System.Data.SqlClient;
	using System.Reflection;
	
	[AutoUpdateAttribute()]
	[SqlTableAttribute()]
	public class TrlCore_SqlTable_NextOperation : TrlCore_SqlTable
	{
		
		private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();

		protected ExtCore_DescInteger _NextOperationId;
		protected ExtCore_DescString _NextOperationDescription;

		/// <summary>
		/// Description and id use consecutive ids, with the table id 47705 just below them.
		/// </summary>
		public const int _ID_NextOperationDescription = 47707;
		public const int _ID_NextOperationId = 47706;

		public new TrlCore_Context context
		{
			get { return (TrlCore_Context) base.context; }
		}
		
		public override ExtCore.ExtCore_SqlTableStaticData StaticData
		{
			get { return _StaticData; }
		}

		public const string _CL_NextOperationDescription = "CL047707";
		[ColumnDescriptorAttribute()]
		public ExtCore_DescString NextOperationDescription
		{
			get
			{
				if ((_NextOperationDescription == null)) {
					_NextOperationDescription = CreateDescString(_ID_NextOperationDescription, _CL_NextOperationDescription, "NextOperationDescription", 255);
				}
				return _NextOperationDescription;
			}
		}

		public const string _CL_NextOperationId = "CL047706";
		/// <summary>
		/// The identity key is still written explicitly during Load, which is why identity insert
		/// is switched on there.
		/// </summary>
		[IdentityKeyAttribute()]
		[ColumnDescriptorAttribute()]
		public ExtCore_DescInteger NextOperationId
		{
			get
			{
				if ((_NextOperationId == null)) {
					_NextOperationId = CreateDescInteger_Identity(_ID_NextOperationId, _CL_NextOperationId, "NextOperationId");
				}
				return _NextOperationId;
			}
		}

		public TrlCore_SqlTable_NextOperation(TrlCore_Context context) : 
				base(context)
		{
		}

		public TrlCore_SqlTable_NextOperation(TrlCore_Context context, bool flgSelect) : 
				base(context, flgSelect)
		{
		}

		public TrlCore_SqlTable_NextOperation(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : 
				base(context, sqldatabase)
		{
		}

		public TrlCore_SqlTable_NextOperation(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : 
				base(context, sqldatabase, flgSelect)
		{
		}

		public override void CreateDescriptors()
		{
		}

		public override void DefineConstraints()
		{
			// Each description may appear only once, so running Load twice against the same table
			// would break this constraint on the first duplicate row.
			DefineConstraint_Unique(NextOperationDescription);
		}

		public override string GetDescription()
		{
			// For example, description "Demo" with id 47716 gives "Demo [47716]".
			return (NextOperationDescription.Text + (" [" 
							+ (NextOperationId.Data + "]")));
		}
		
		[AutoUpdateAttribute()]
		protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
		{
			return (GetType().GetProperties(), GetType().GetFields(
							BindingFlags.NonPublic
							| BindingFlags.Instance
							| BindingFlags.Public));
		}

		public override void Load(sqlc sqlconn)
		{
			// Must be on before any insert, since every Load_Detail call sets NextOperationId
			// explicitly.
			SetIdentityInsert(sqlconn, true);
			try{
				Load_Detail(sqlconn, "Contact", 47711);
				Load_Detail(sqlconn, "Contact after demo", 47712);
				Load_Detail(sqlconn, "Contact after mailing", 47713);
				Load_Detail(sqlconn, "Contact in response to web inquiry", 47714);
				Load_Detail(sqlconn, "Contact on a regular basis", 47715);
				Load_Detail(sqlconn, "Demo", 47716);
				// Rows go in ordered by description, not by id; these two ids are higher than the
				// row that follows.
				Load_Detail(sqlconn, "Send $100 offer", 52562);
				Load_Detail(sqlconn, "Send proposal", 52563);
				Load_Detail(sqlconn, "Verify contract received", 47717);
				Load_Detail(sqlconn, "Verify payment received", 47718);
			}
			finally{
				// Runs even if an insert throws, so the connection is not left with identity
				// insert enabled.
				SetIdentityInsert(sqlconn, false);
			}
		}
		
		public void Load_Detail(sqlc sqlconn, string strDescription, int intNextOperationID)
		{
			// SqlInitialize runs before each row's values are set, then the description and
			// explicit id are assigned and one row is inserted.
			SqlInitialize();
			NextOperationDescription.Text = strDescription;
			NextOperationId.Data = intNextOperationID;
			SqlInsert(sqlconn);
		}

		[AutoUpdateAttribute()]
		public override void RegisterTableReferences()
		{
		}

		public override void SetTableInfo()
		{
			TableName = "TB047705";
			TableId = 47705;
			ViewName = "viewNextOperation";
			DisplayName = "Next Operation";
			SymbolicName = "NextOperation";
			TriggersSupplied = true;
			// Together with RegisterDatabase("License") below, restricts this table to registered
			// databases.
			RegisteredDatabasesOnly = true;
			RegisterDatabase("License");

			SqlInitialize();
		}
	}
}
