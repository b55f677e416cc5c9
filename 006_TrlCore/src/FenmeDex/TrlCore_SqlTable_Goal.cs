using ExtCore;
using System;
using System.Data.SqlClient;

namespace TrlCore
{
	/// <summary>
	/// Goal types, which Load seeds with four fixed ids. Table id 53049 gives the name "TB053049",
	/// and the column ids 53050 and 53051 follow it.
	/// </summary>
	[ExtCore.AutoUpdateAttribute()]
	[ExtCore.SqlTableAttribute()]
	public class TrlCore_SqlTable_Goal : TrlCore_SqlTable
	{
		public const int _ID_GoalId = 53050;
		public const int _ID_GoalDescription = 53051;
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		protected ExtCore.ExtCore_DescInteger _GoalId;
		protected ExtCore.ExtCore_DescString _GoalDescription;
		public const string _CL_GoalId = "CL053050";
		public const string _CL_GoalDescription = "CL053051";

		public new TrlCore_Context context
		{
			get
			{
				return (TrlCore_Context)base.context;
			}
		}

		public override ExtCore_SqlTableStaticData StaticData
		{
			get
			{
				return _StaticData;
			}
		}

		[ExtCore.IdentityKeyAttribute()]
		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescInteger GoalId
		{
			// The descriptor is created and linked on the first read, and later reads return the
			// same one. That is why CreateDescriptors is empty.
			get
			{
				if (_GoalId == null)
				{
					_GoalId = CreateDescInteger_Identity(_ID_GoalId, _CL_GoalId, "GoalId");
					_GoalId.RegisterLink();
				}
				return _GoalId;
			}
		}

		[ExtCore.ColumnDescriptorAttribute()]
		public ExtCore_DescString GoalDescription
		{
			get
			{
				if (_GoalDescription == null)
				{
					_GoalDescription = CreateDescString(_ID_GoalDescription, _CL_GoalDescription, "GoalDescription", 255);
					_GoalDescription.RegisterLink();
				}
				return _GoalDescription;
			}
		}

		public TrlCore_SqlTable_Goal(TrlCore_Context context)
			: base(context)
		{
		}

		public TrlCore_SqlTable_Goal(TrlCore_Context context, bool flgSelect)
			: base(context, flgSelect)
		{
		}

		public TrlCore_SqlTable_Goal(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
			: base(context, sqldatabase)
		{
		}

		public TrlCore_SqlTable_Goal(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
			: base(context, sqldatabase, flgSelect)
		{
		}

		public override void CreateDescriptors()
		{
		}

		public override void DefineConstraints()
		{
			// The four descriptions that Load writes are distinct, as this constraint requires.
			DefineConstraint_Unique(GoalDescription);
		}

		public override string GetDescription()
		{
			// For example, goal 1 reads "Contributions [1]".
			return GoalDescription.Text + " [" + GoalId.Data.ToString() + "]";
		}

		public override ExtCore_SqlTable GetInstance()
		{
			return new TrlCore_SqlTable_Goal(context);
		}

		[ExtCore.AutoUpdateAttribute()]
		protected override ValueTuple<System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]> GetReflectionInfo()
		{
			return new ValueTuple<System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]>
			(
				this.GetType().GetProperties(),
				this.GetType().GetFields
				(
					System.Reflection.BindingFlags.NonPublic
					| System.Reflection.BindingFlags.Public
					| System.Reflection.BindingFlags.Instance
				)
			);
		}

		public override void Load(ExtCore_SqlConn sqlconn)
		{
			// Identity insert is turned on so Load_Detail can write the explicit ids 1 to 4. The
			// finally turns it off even if an insert throws, because SQL Server allows identity
			// insert on for only one table per session.
			SetIdentityInsert(sqlconn, true);
			try
			{
				Load_Detail(sqlconn, "Contributions", 1);
				Load_Detail(sqlconn, "Contribution Count", 2);
				Load_Detail(sqlconn, "Contributor Count", 3);
				Load_Detail(sqlconn, "New Contributor Count", 4);
			}
			finally
			{
				SetIdentityInsert(sqlconn, false);
			}
		}

		/// <summary>
		/// Public, but GoalId is given explicitly, so identity insert must already be on, as Load
		/// arranges.
		/// </summary>
		public void Load_Detail(ExtCore_SqlConn sqlconn, string strDescription, int intGoalId)
		{
			SqlInitialize();
			GoalDescription.Text = strDescription;
			GoalId.Data = intGoalId;
			SqlInsert(sqlconn);
		}

		[ExtCore.AutoUpdateAttribute()]
		public override void RegisterTableReferences()
		{
		}

		public override void SetDefaultOrder()
		{
			SetOrder(GoalDescription, GoalId);
		}

		public override void SetTableInfo()
		{
			TableName = "TB053049";
			TableId = 53049;
			ViewName = "viewGoal";
			DisplayName = "Goal";
			SymbolicName = "Goal";
			// The seeded ids 1 to 4 stay below this value.
			SeedValue = 10000;
			TriggersSupplied = true;
			SqlInitialize();
		}
	}

}
