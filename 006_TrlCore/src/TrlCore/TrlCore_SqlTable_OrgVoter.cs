/*
 * Maps a link table that holds one row per pairing of an organization id with a voter id, and
 * builds the SQL that reads those pairs. Each column descriptor is created lazily by its property
 * getter, and constraints, the join and the queries all use those properties. Join_Voter must run
 * before SelectRowsForOrganization on the query-builder path, because the sort goes through the
 * joined voter table held in sqlvoter. SetTableInfo limits the table to databases registered here,
 * then calls SqlInitialize.
 */
using System.Reflection;
using System.Data.SqlTypes;
using ExtCore;

namespace TrlCore
{
	/// <summary>Relates an organization to a <see ex="TrailBlazer.TrlCore.TrlCore_SqlTable_Voter">voter</see>.</summary>
	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_OrgVoter : TrlCore_SqlTable
	{
		/// <summary>
		/// These stay null until their property getter first runs, so code in this class should
		/// read the properties rather than these fields.
		/// </summary>
		protected ExtCore_DescInteger _OrgId;
		protected ExtCore_DescInteger _OrgVoterId;
		protected ExtCore_DescInteger _VoterId;

		public const int _ID_OrgId = 43576;
		public const int _ID_OrgVoterId = 43577;
		public const int _ID_VoterId = 43575;
		public const string _CL_OrgId = "CL043576";
		public const string _CL_OrgVoterId = "CL043577";
		public const string _CL_VoterId = "CL043575";

		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		/// <summary>
		/// Null until Join_Voter runs; it blocks a second join and supplies the LastName and
		/// FirstName sort columns for SelectRowsForOrganization.
		/// </summary>
		public TrlCore_SqlTable_Voter sqlvoter;

		public new TrlCore_Context context
		{
			get { return ((TrlCore_Context)base.context); }
		}
		public override ExtCore_SqlTableStaticData StaticData
		{
			get { return _StaticData; }
		}
		[ColumnDescriptor]
		public ExtCore_DescInteger OrgId
		{
			get
			{
				if (_OrgId == null) _OrgId = CreateDescInteger(_ID_OrgId, _CL_OrgId, "OrgId");
				return (_OrgId);
			}
		}
		[IdentityKey]
		[ColumnDescriptor]
		public ExtCore_DescInteger OrgVoterId
		{
			get
			{
				if (_OrgVoterId == null)
				{
					_OrgVoterId = CreateDescInteger_Identity(_ID_OrgVoterId, _CL_OrgVoterId, "OrgVoterId");
					// VoterTitle is read only when the descriptor is first built, so a later
					// change to it does not reach an instance that has already built this
					// descriptor.
					_OrgVoterId.DisplayLabel = "Org" + context.@global.VoterTitle + "Id";
					_OrgVoterId.LabelLong = "Org" + context.@global.VoterTitle + " Id";
				}
				return (_OrgVoterId);
			}
		}
		[ColumnDescriptor]
		public ExtCore_DescInteger VoterId
		{
			get
			{
				if (_VoterId == null)
				{
					_VoterId = CreateDescInteger(_ID_VoterId, _CL_VoterId, "VoterId");
					_VoterId.DisplayLabel = context.@global.VoterTitle + "Id";
					_VoterId.LabelLong = context.@global.VoterTitle + " Id";
				}
				return (_VoterId);
			}
		}

		public TrlCore_SqlTable_OrgVoter(TrlCore_Context context)
			: base(context)
		{
			return;
		}
		public TrlCore_SqlTable_OrgVoter(TrlCore_Context context, bool flgSelect)
			: base(context, flgSelect)
		{
			return;
		}
		public TrlCore_SqlTable_OrgVoter(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
			: base(context, sqldatabase)
		{
			return;
		}
		public TrlCore_SqlTable_OrgVoter(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
			: base(context, sqldatabase, flgSelect)
		{
			return;
		}

		public override void CreateDescriptors()
		{
			return;
		}
		public override void DefineConstraints()
		{
			// Two foreign keys plus a unique pair, so an organization can hold a given voter at
			// most once and Read's two-key filter can match at most one row.
			DefineConstraint_Foreign(OrgId, "TB005181", "CL004940");
			DefineConstraint_Foreign(VoterId, "TB005498", "CL005500");
			DefineConstraint_Unique(OrgId, VoterId);
			return;
		}
		[AutoUpdate]
		protected override(PropertyInfo[], FieldInfo[]) GetReflectionInfo()
		{
			// GetProperties() returns public properties only, while the field call adds protected
			// and private instance fields such as the backing descriptors and sqlvoter; static
			// fields, including _StaticData and the constants, are excluded.
			return (this.GetType().GetProperties(), this.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
		}
		[AutoUpdate]
		[JoinInner]
		[JoinTableReference("sqlvoter")]
		[JoinLinkage("VoterId", "ContactId")]
		public TrlCore_SqlTable_Voter Join_Voter()
		{
			// A second call throws instead of replacing the joined table, so each instance joins
			// the voter table at most once.
			if (sqlvoter != null) throw (new ExtCore_Exception("redundant join request"));
			sqlvoter = new TrlCore_SqlTable_Voter(context);
			Join(sqlvoter, VoterId.SqlColName, sqlvoter.ContactId.SqlColName);
			return (sqlvoter);
		}
		public int Read(ExtCore_SqlConn sqlconn, int intOrgId, int intVoterId)
		{
			AltWhere(OrgId, "=", intOrgId);
			AltWhereAnd(VoterId, "=", intVoterId);
			return (SqlRead(sqlconn));
		}
		public string SelectRowsForOrganization(int intOrgId)
		{
			// With UseQ off, the filter and order are raw SQL text, and an int such as 12 yields
			// CL043576=12 with no quoting. With UseQ on, SetOrder dereferences sqlvoter and throws
			// if Join_Voter was not called.
			if (context.UseQ) Where(OrgId, "=", intOrgId);
			else strWhere = "CL043576=" + intOrgId.ToString();
			if (context.UseQ) SetOrder(sqlvoter.LastName, sqlvoter.FirstName);
			else strOrder = "CL005505,CL005506";
			SetSqlSelect();
			return (strSql);
		}
		public string SelectRowsForOrganization(ExtCore_SqlParm sqlparmOrgId)
		{
			// This overload always uses the query builder, so Join_Voter is required first
			// whatever UseQ is.
			Where(OrgId, "=", sqlparmOrgId);
			SetOrder(sqlvoter.LastName, sqlvoter.FirstName);
			SetSqlSelect();
			return (strSql);
		}
		public override void SetTableInfo()
		{
			TableName = "TB043574";
			TableId = 43574;
			ViewName = "viewOrgVoter";
			DisplayName = "Organization " + context.@global.VoterTitle;
			SymbolicName = "OrganizationContact";
			TriggersSupplied = true;
			CreateManually = true;
			/* Only databases which are explicitly registered on a table-by-table basis are allowed to be used. */
			RegisteredDatabasesOnly = true;
			RegisterDatabase("License");
			SqlInitialize();
		}
	}
}
