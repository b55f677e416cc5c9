/*
 * Describes the task recurrence cycle lookup table, with an identity key and a description column
 * built lazily by their getters. Load seeds the table with a fixed set of cycles by calling
 * Load_Detail once per row while identity insert is switched on, so each row keeps the id it is
 * given. SetTableInfo sets the table's names and id and then calls SqlInitialize.
 */
using System.Reflection;
using ExtCore;

namespace TrlCore
{
	[SqlTable()]
	[AutoUpdate()]
	public class TrlCore_SqlTable_TaskRecurrenceCycle : TrlCore_SqlTable
	{
		#region Descriptors

		protected ExtCore_DescInteger _TaskRecurrenceCycleId = null;
		protected ExtCore_DescString _Description = null;

		public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

		public const int _ID_Description = 49749;
		public const int _ID_TaskRecurrenceCycleId = 49750;

		public const string _CL_Description = "CL049749";
		public const string _CL_TaskRecurrenceCycleId = "CL049750";

		[IdentityKey()]
		[ColumnDescriptor()]
		public ExtCore_DescInteger TaskRecurrenceCycleId
		{
			get
			{
				if (_TaskRecurrenceCycleId == null) 
					_TaskRecurrenceCycleId = base.CreateDescInteger_Identity(_ID_TaskRecurrenceCycleId, _CL_TaskRecurrenceCycleId, "TaskRecurrenceCycleId");
				return _TaskRecurrenceCycleId;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescString Description
		{
			get
			{
				if (_Description == null) 
					_Description = base.CreateDescString(_ID_Description, _CL_Description, "Description", 255);
				return _Description;
			}
		}

		#endregion

		#region Constructors

		public TrlCore_SqlTable_TaskRecurrenceCycle(TrlCore_Context context) : base(context)
		{
		}

		public TrlCore_SqlTable_TaskRecurrenceCycle(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
		{
		}

		public TrlCore_SqlTable_TaskRecurrenceCycle(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
		{
		}

		public TrlCore_SqlTable_TaskRecurrenceCycle(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
		{
		}

		#endregion

		#region Methods

		public override void CreateDescriptors()
		{
		}

		/// <summary>
		/// Asks the context's shared TableExtensions registry for this table's extension, passing
		/// the table itself; skipped once _TableExtension is set.
		/// </summary>
		public override void CreateTableExtension()
		{
			if (_TableExtension == null)
				context.global.TableExtensions.GetInstance_TaskRecurrenceCycle(this);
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
			// Rows carry their own values for the identity column, so identity insert is on for
			// the whole batch; finally turns it off even when an insert throws.
			base.SetIdentityInsert(sqlconn, true);
			try
			{
				this.Load_Detail(sqlconn, 49751, "Daily");
				this.Load_Detail(sqlconn, 49752, "Weekly");
				this.Load_Detail(sqlconn, 49753, "Monthly");
				this.Load_Detail(sqlconn, 49754, "Quarterly");
				// Rows go in the order listed; Semi-yearly uses 57463, outside the 49751 to 49755
				// run of the others.
				this.Load_Detail(sqlconn, 57463, "Semi-yearly");
				this.Load_Detail(sqlconn, 49755, "Yearly");
			}
			finally
			{
				base.SetIdentityInsert(sqlconn, false);
			}
		}

		/// <summary>
		/// Writes one row: SqlInitialize runs first, then the id and text are set and the row is
		/// inserted through the given connection. It does not switch identity insert itself; Load
		/// does that around its calls.
		/// </summary>
		public void Load_Detail(ExtCore_SqlConn sqlconn, int intRecurrenceCycleId, string strDescription)
		{
			base.SqlInitialize();

			this.TaskRecurrenceCycleId.Data = intRecurrenceCycleId;
			this.Description.Text = strDescription;

			base.SqlInsert(sqlconn);
		}

		[AutoUpdate()]
		public override void RegisterTableReferences()
		{
		}

		public override void SetTableInfo()
		{
			base.TableName = "TB049748";
			base.TableId = 49748;
			base.ViewName = "viewTaskRecurrenceCycle";
			base.DisplayName = "Task Recurrence Cycle";
			base.SymbolicName = "TaskRecurrenceCycle";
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
