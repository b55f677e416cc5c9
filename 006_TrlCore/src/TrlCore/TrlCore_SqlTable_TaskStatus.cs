/*
 * Describes the task status lookup table, with an identity key and a status text column created
 * lazily by their getters. Load seeds six fixed statuses through Load_Detail inside an
 * identity-insert window, and SetTableInfo sets the table's names and id before calling
 * SqlInitialize.
 */
using System.Reflection;
using ExtCore;

namespace TrlCore
{
	[SqlTable()]
	[AutoUpdate()]
	public class TrlCore_SqlTable_TaskStatus : TrlCore_SqlTable
	{
		#region Descriptors

		/// <summary>
		/// Both stay null until their getters first run and then hold the cached descriptor.
		/// </summary>
		protected ExtCore_DescInteger _TaskStatusId = null;
		protected ExtCore_DescString _TaskStatus = null;

		public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

		public const int _ID_TaskStatus = 49700;
		public const int _ID_TaskStatusId = 49701;

		public const string _CL_TaskStatus = "CL049700";
		public const string _CL_TaskStatusId = "CL049701";

		[IdentityKey()]
		[ColumnDescriptor()]
		public ExtCore_DescInteger TaskStatusId
		{
			get
			{
				if (_TaskStatusId == null) 
					_TaskStatusId = base.CreateDescInteger_Identity(_ID_TaskStatusId, _CL_TaskStatusId, "TaskStatusId");
				return _TaskStatusId;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescString TaskStatus
		{
			get
			{
				if (_TaskStatus == null) 
					_TaskStatus = base.CreateDescString(_ID_TaskStatus, _CL_TaskStatus, "TaskStatus", 255);
				return _TaskStatus;
			}
		}

		#endregion

		#region Constructors

		public TrlCore_SqlTable_TaskStatus(TrlCore_Context context) : base(context)
		{
		}

		public TrlCore_SqlTable_TaskStatus(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
		{
		}

		public TrlCore_SqlTable_TaskStatus(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
		{
		}

		public TrlCore_SqlTable_TaskStatus(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
		{
		}

		#endregion

		#region Methods

		public override void CreateDescriptors()
		{
		}

		/// <summary>
		/// Looks up this table's extension in the context's shared registry, only while
		/// _TableExtension is still null.
		/// </summary>
		public override void CreateTableExtension()
		{
			if (_TableExtension == null)
				context.global.TableExtensions.GetInstance_TaskStatus(this);
		}

		public override void DefineConstraints()
		{
		}

		[AutoUpdate()]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
		{
			return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
		}

		public override void Load(ExtCore_SqlConn sqlconn)
		{
			// The rows set explicit identity values, so identity insert is enabled first and
			// disabled in finally even if an insert fails.
			base.SetIdentityInsert(sqlconn, true);
			try
			{
				// Rows are inserted in alphabetical order of their text, not in id order; Created
				// has the lowest id, 21672.
				this.Load_Detail(sqlconn, 22104, "Approval");
				this.Load_Detail(sqlconn, 22103, "Cancelled ");
				this.Load_Detail(sqlconn, 21675, "Completed");
				this.Load_Detail(sqlconn, 21672, "Created");
				this.Load_Detail(sqlconn, 21673, "Started");
				this.Load_Detail(sqlconn, 21674, "Waiting");
			}
			finally
			{
				base.SetIdentityInsert(sqlconn, false);
			}
		}

		/// <summary>
		/// Resets through SqlInitialize, sets the key and text, then inserts; it relies on the
		/// caller to have identity insert on.
		/// </summary>
		public void Load_Detail(ExtCore_SqlConn sqlconn, int intTaskStatusId, string strStatus)
		{
			base.SqlInitialize();

			this.TaskStatusId.Data = intTaskStatusId;
			this.TaskStatus.Text = strStatus;

			base.SqlInsert(sqlconn);
		}

		[AutoUpdate()]
		public override void RegisterTableReferences()
		{
		}

		/// <summary>
		/// Table name and id share the number 49699, with TB prefixed and the number padded to six
		/// digits.
		/// </summary>
		public override void SetTableInfo()
		{
			base.TableName = "TB049699";
			base.TableId = 49699;
			base.ViewName = "viewTaskStatus";
			base.DisplayName = "Task Status";
			base.SymbolicName = "TaskStatus";
			base.TriggersSupplied = true;

			base.SqlInitialize();
		}

		#endregion

		#region Static

		private static ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

		#endregion
	}
}
