/*
 * Defines the Notify table. Each row pairs a notify type with a voter and a target voter and
 * carries an Active flag, and the table is registered for the License database. Foreign keys tie
 * NotifyTypeId to the NotifyType table (TB050212, column CL050214) and both voter columns to
 * TB005498. JoinOuter_TargetVoter can outer-join the voter table once per instance. Load seeds
 * every ordered pair of eight voter ids, self-pairs included, under notify type 50216. That is the
 * id NotifyType.Load gives its only row, so that row is what the foreign key refers to.
 */
#pragma warning disable 1591

namespace TrlCore
{
	using ExtCore;

	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_Notify : TrlCore_SqlTable
	{
		protected ExtCore_DescBool _Active;
		protected ExtCore_DescInteger _NotifyId;
		protected ExtCore_DescInteger _NotifyTypeId;
		protected ExtCore_DescInteger _TargetVoterId;
		protected ExtCore_DescInteger _VoterId;

		public const int _ID_Active = 50221;
		public const int _ID_NotifyId = 50217;
		public const int _ID_NotifyTypeId = 50218;
		public const int _ID_TargetVoterId = 50220;
		public const int _ID_VoterId = 50219;

		public const string _CL_Active = "CL050221";
		public const string _CL_NotifyId = "CL050217";
		public const string _CL_NotifyTypeId = "CL050218";
		public const string _CL_TargetVoterId = "CL050220";
		public const string _CL_VoterId = "CL050219";

		/// <summary>
		/// Stays null until JoinOuter_TargetVoter runs; once it is set, a second join call throws.
		/// </summary>
		public TrlCore_SqlTable_Voter sqlvoterTarget;

		/// <summary>
		/// The cast assumes the base context is a TrlCore_Context, which is the type every
		/// constructor here accepts.
		/// </summary>
		public new TrlCore_Context context { get { return (TrlCore_Context) base.context; } }

		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

		[ColumnDescriptor] public ExtCore_DescBool Active
		{
			get
			{
				// Active is created with true as its last argument, and Load_Detail also sets it
				// to true explicitly.
				if (_Active == null) _Active = CreateDescBool(_ID_Active, _CL_Active, "Active", true);
				return _Active;
			}
		}

		/// <summary>
		/// Identity key. Load_Detail never sets it, and Load does not switch identity insert on,
		/// unlike NotifyType.Load.
		/// </summary>
		[IdentityKey][ColumnDescriptor] public ExtCore_DescInteger NotifyId
		{
			get
			{
				if (_NotifyId == null)
					_NotifyId = CreateDescInteger_Identity(_ID_NotifyId, _CL_NotifyId, "NotifyId");
				return _NotifyId;
			}
		}

		[ColumnDescriptor] public ExtCore_DescInteger NotifyTypeId
		{
			get
			{
				if (_NotifyTypeId == null)
					_NotifyTypeId = CreateDescInteger(_ID_NotifyTypeId, _CL_NotifyTypeId, "NotifyTypeId");
				return _NotifyTypeId;
			}
		}

		[ColumnDescriptor] public ExtCore_DescInteger TargetVoterId
		{
			get
			{
				if (_TargetVoterId == null)
				{
					_TargetVoterId = CreateDescInteger(_ID_TargetVoterId, _CL_TargetVoterId, "TargetVoterId");
					// Both voter columns allow null but still carry foreign keys in
					// DefineConstraints.
					_TargetVoterId.NullAllowed = true;
				}

				return _TargetVoterId;
			}
		}

		[ColumnDescriptor] public ExtCore_DescInteger VoterId
		{
			get
			{
				if (_VoterId == null)
				{
					_VoterId = CreateDescInteger(_ID_VoterId, _CL_VoterId, "VoterId");
					_VoterId.NullAllowed = true;
				}

				return _VoterId;
			}
		}

		public TrlCore_SqlTable_Notify(TrlCore_Context context) : base(context)
		{
		}

		public TrlCore_SqlTable_Notify(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
		{
		}

		public TrlCore_SqlTable_Notify(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context,
			sqldatabase)
		{
		}

		public TrlCore_SqlTable_Notify(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) :
			base(context, sqldatabase, flgSelect)
		{
		}

		public override void CreateDescriptors()
		{
		}


		public override void DefineConstraints()
		{
			DefineConstraint_Foreign(NotifyTypeId, "TB050212", "CL050214");
			// Both voter columns point at the same table and column, CL005500 in TB005498.
			DefineConstraint_Foreign(VoterId, "TB005498", "CL005500");
			DefineConstraint_Foreign(TargetVoterId, "TB005498", "CL005500");
		}

		public override void DefineIndexes()
		{
			// Index columns in this order: NotifyTypeId first, then VoterId.
			DefineIndex(NotifyTypeId, VoterId);
		}

		[AutoUpdate] protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
		{
			var t = GetType();
			var x = t.GetProperties();
			var y = t.GetFields(System.Reflection.BindingFlags.Instance |
				System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
			return (PropertyInfo: x, FieldInfo: y);
		}

		[AutoUpdate]
		[JoinOuter]
		[JoinLinkage(nameof(TargetVoterId), nameof(TrlCore_SqlTable_Voter.ContactId))]
		[JoinTableReference(nameof(sqlvoterTarget))]
		[JoinIdentity("Notify_TargetVoter")]
		[JoinTableNameAs("Notify_TargetVoter")]
		public TrlCore_SqlTable_Voter JoinOuter_TargetVoter()
		{
			// Alias id 50222 and the alias name TB050223 give the joined voter table its own name
			// in the query. The attributes above record the same link, from TargetVoterId to
			// ContactId.
			var intAliasId = 50222;
			if (sqlvoterTarget != null)
				throw new ExtCore_Exception("redundant join request");
			// The new voter table shares this table's context.
			sqlvoterTarget = new TrlCore_SqlTable_Voter(context);
			sqlvoterTarget.TableNameAs = "TB050223";
			base.JoinOuter(intAliasId, sqlvoterTarget, TargetVoterId, sqlvoterTarget.ContactId);
			return sqlvoterTarget;
		}
		public override void Load(ExtCore_SqlConn sqlconn)
		{
			// Eight voter ids times eight target ids gives 64 inserts. They are grouped by voter
			// id in the order 4011, 37, 40841, 53161, 461, 38, 25957, 2562, and each group lists
			// the targets in that same order, so pairs such as 4011 to 4011 are included.
			Load_Detail(sqlconn, 50216, 4011, 4011);

			Load_Detail(sqlconn, 50216, 4011, 37);

			Load_Detail(sqlconn, 50216, 4011, 40841);

			Load_Detail(sqlconn, 50216, 4011, 53161);

			Load_Detail(sqlconn, 50216, 4011, 461);

			Load_Detail(sqlconn, 50216, 4011, 38);

			Load_Detail(sqlconn, 50216, 4011, 25957);

			Load_Detail(sqlconn, 50216, 4011, 2562);


			Load_Detail(sqlconn, 50216, 37, 4011);

			Load_Detail(sqlconn, 50216, 37, 37);

			Load_Detail(sqlconn, 50216, 37, 40841);

			Load_Detail(sqlconn, 50216, 37, 53161);

			Load_Detail(sqlconn, 50216, 37, 461);

			Load_Detail(sqlconn, 50216, 37, 38);

			Load_Detail(sqlconn, 50216, 37, 25957);

			Load_Detail(sqlconn, 50216, 37, 2562);


			Load_Detail(sqlconn, 50216, 40841, 4011);

			Load_Detail(sqlconn, 50216, 40841, 37);

			Load_Detail(sqlconn, 50216, 40841, 40841);

			Load_Detail(sqlconn, 50216, 40841, 53161);

			Load_Detail(sqlconn, 50216, 40841, 461);

			Load_Detail(sqlconn, 50216, 40841, 38);

			Load_Detail(sqlconn, 50216, 40841, 25957);

			Load_Detail(sqlconn, 50216, 40841, 2562);


			Load_Detail(sqlconn, 50216, 53161, 4011);

			Load_Detail(sqlconn, 50216, 53161, 37);

			Load_Detail(sqlconn, 50216, 53161, 40841);

			Load_Detail(sqlconn, 50216, 53161, 53161);

			Load_Detail(sqlconn, 50216, 53161, 461);

			Load_Detail(sqlconn, 50216, 53161, 38);

			Load_Detail(sqlconn, 50216, 53161, 25957);

			Load_Detail(sqlconn, 50216, 53161, 2562);


			Load_Detail(sqlconn, 50216, 461, 4011);

			Load_Detail(sqlconn, 50216, 461, 37);

			Load_Detail(sqlconn, 50216, 461, 40841);

			Load_Detail(sqlconn, 50216, 461, 53161);

			Load_Detail(sqlconn, 50216, 461, 461);

			Load_Detail(sqlconn, 50216, 461, 38);

			Load_Detail(sqlconn, 50216, 461, 25957);

			Load_Detail(sqlconn, 50216, 461, 2562);


			Load_Detail(sqlconn, 50216, 38, 4011);

			Load_Detail(sqlconn, 50216, 38, 37);

			Load_Detail(sqlconn, 50216, 38, 40841);

			Load_Detail(sqlconn, 50216, 38, 53161);

			Load_Detail(sqlconn, 50216, 38, 461);

			Load_Detail(sqlconn, 50216, 38, 38);

			Load_Detail(sqlconn, 50216, 38, 25957);

			Load_Detail(sqlconn, 50216, 38, 2562);


			Load_Detail(sqlconn, 50216, 25957, 4011);

			Load_Detail(sqlconn, 50216, 25957, 37);

			Load_Detail(sqlconn, 50216, 25957, 40841);

			Load_Detail(sqlconn, 50216, 25957, 53161);

			Load_Detail(sqlconn, 50216, 25957, 461);

			Load_Detail(sqlconn, 50216, 25957, 38);

			Load_Detail(sqlconn, 50216, 25957, 25957);

			Load_Detail(sqlconn, 50216, 25957, 2562);


			Load_Detail(sqlconn, 50216, 2562, 4011);

			Load_Detail(sqlconn, 50216, 2562, 37);

			Load_Detail(sqlconn, 50216, 2562, 40841);

			Load_Detail(sqlconn, 50216, 2562, 53161);

			Load_Detail(sqlconn, 50216, 2562, 461);

			Load_Detail(sqlconn, 50216, 2562, 38);

			Load_Detail(sqlconn, 50216, 2562, 25957);

			Load_Detail(sqlconn, 50216, 2562, 2562);
		}

		public void Load_Detail(ExtCore_SqlConn sqlconn, int intNotifyTypeId, int intVoterId, int intTargetVoterId)
		{
			// Each row starts with SqlInitialize, then sets the type, voter, target and Active
			// before calling SqlInsert; NotifyId is left to the identity column.
			SqlInitialize();
			NotifyTypeId.Data = intNotifyTypeId;
			VoterId.Data = intVoterId;
			TargetVoterId.Data = intTargetVoterId;
			Active.Data = true;
			SqlInsert(sqlconn);
		}

		public override void SetTableInfo()
		{
			TableName = "TB050213";
			TableId = 50213;
			ViewName = "viewNotify";
			DisplayName = "Notify";
			SymbolicName = "Notify";
			TriggersSupplied = true;
			// RegisteredDatabasesOnly together with RegisterDatabase("License") ties this table to
			// that named database; NotifyType uses the same setting.
			RegisteredDatabasesOnly = true;
			RegisterDatabase("License");
			SqlInitialize();
		}
	}
}
