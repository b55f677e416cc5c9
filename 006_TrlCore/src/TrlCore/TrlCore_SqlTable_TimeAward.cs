/*
 * Describes the time award table: dated rows of hours for a voter and a time type, with a comment.
 * Column descriptors are built lazily and cached; DefineConstraints links TimeTypeId, VoterId and
 * Date to other tables, and DefineIndexes adds lookups by date and by voter with start or end
 * date. Join_TimeType and Join_Voter each attach one related table object for a query and keep it
 * in a public field, and JoinSearchTables calls both. SetTableInfo sets names and id, then calls
 * SqlInitialize.
 */
using System.Reflection;
using ExtCore;

namespace TrlCore
{
	[SqlTable()]
	[AutoUpdate()]
	public class TrlCore_SqlTable_TimeAward : TrlCore_SqlTable
	{
		#region Descriptors

		/// <summary>
		/// Each field is null until its property is first read, then holds the cached descriptor.
		/// </summary>
		protected ExtCore_DescDateTime _CreateDate = null;
		protected ExtCore_DescDateTime _Date = null;
		protected ExtCore_DescDateTime _EndDate = null;
		protected ExtCore_DescDateTime _StartDate = null;
		protected ExtCore_DescDecimal _Hours = null;
		protected ExtCore_DescInteger _TimeAwardId = null;
		protected ExtCore_DescInteger _TimeTypeId = null;
		protected ExtCore_DescInteger _VoterId = null;
		protected ExtCore_DescString _Comment = null;

		public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

		public const int _ID_Comment = 49627;
		public const int _ID_CreateDate = 49628;
		public const int _ID_Date = 49629;
		public const int _ID_EndDate = 49630;
		public const int _ID_Hours = 49631;
		public const int _ID_StartDate = 49632;
		public const int _ID_TimeAwardId = 49633;
		public const int _ID_TimeTypeId = 49634;
		public const int _ID_VoterId = 49635;

		public const string _CL_Comment = "CL049627";
		public const string _CL_CreateDate = "CL049628";
		public const string _CL_Date = "CL049629";
		public const string _CL_EndDate = "CL049630";
		public const string _CL_Hours = "CL049631";
		public const string _CL_StartDate = "CL049632";
		public const string _CL_TimeAwardId = "CL049633";
		public const string _CL_TimeTypeId = "CL049634";
		public const string _CL_VoterId = "CL049635";

		[ColumnDescriptor()]
		public ExtCore_DescDateTime CreateDate
		{
			get
			{
				if (_CreateDate == null) 
					_CreateDate = base.CreateDescDateTime(_ID_CreateDate, _CL_CreateDate, "CreateDate");
				return _CreateDate;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescDateTime Date
		{
			get
			{
				if (_Date == null) 
					_Date = base.CreateDescDateTime(_ID_Date, _CL_Date, "Date");
				return _Date;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescDateTime EndDate
		{
			get
			{
				if (_EndDate == null) 
					_EndDate = base.CreateDescDateTime(_ID_EndDate, _CL_EndDate, "EndDate");
				return _EndDate;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescDateTime StartDate
		{
			get
			{
				if (_StartDate == null) 
					_StartDate = base.CreateDescDateTime(_ID_StartDate, _CL_StartDate, "StartDate");
				return _StartDate;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescDecimal Hours
		{
			get
			{
				if (_Hours == null) 
					_Hours = base.CreateDescDecimal(_ID_Hours, _CL_Hours, "Hours", 2);
				return _Hours;
			}
		}

		/// <summary>
		/// Built with the identity variant, so the database supplies this key's value on insert.
		/// </summary>
		[IdentityKey()]
		[ColumnDescriptor()]
		public ExtCore_DescInteger TimeAwardId
		{
			get
			{
				if (_TimeAwardId == null) 
					_TimeAwardId = base.CreateDescInteger_Identity(_ID_TimeAwardId, _CL_TimeAwardId, "TimeAwardId");
				return _TimeAwardId;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescInteger TimeTypeId
		{
			get
			{
				if (_TimeTypeId == null) 
					_TimeTypeId = base.CreateDescInteger(_ID_TimeTypeId, _CL_TimeTypeId, "TimeTypeId");
				return _TimeTypeId;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescInteger VoterId
		{
			get
			{
				if (_VoterId == null) 
					_VoterId = base.CreateDescInteger(_ID_VoterId, _CL_VoterId, "VoterId");
				return _VoterId;
			}
		}

		[ColumnDescriptor()]
		public ExtCore_DescString Comment
		{
			get
			{
				if (_Comment == null) 
					_Comment = base.CreateDescString(_ID_Comment, _CL_Comment, "Comment", 64000);
				return _Comment;
			}
		}

		#endregion

		#region Constructors

		public TrlCore_SqlTable_TimeAward(TrlCore_Context context) : base(context)
		{
		}

		public TrlCore_SqlTable_TimeAward(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
		{
		}

		public TrlCore_SqlTable_TimeAward(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
		{
		}

		public TrlCore_SqlTable_TimeAward(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
		{
		}

		#endregion

		#region Methods

		public override void CreateDescriptors()
		{
		}

		public override void CreateTableExtension()
		{
			if (_TableExtension == null)
				context.global.TableExtensions.GetInstance_TimeAward(this);
		}

		/// <summary>
		/// Each call ties one column to a column of another table, given by table and column name,
		/// e.g. TimeTypeId to CL049545 of TB049537.
		/// </summary>
		public override void DefineConstraints()
		{
			this.DefineConstraint_Foreign(TimeTypeId, "TB049537", "CL049545");
			this.DefineConstraint_Foreign(VoterId, "TB005498", "CL005500");
			this.DefineConstraint_Foreign(Date, "TB049568", "CL049573");
		}

		public override void DefineIndexes()
		{
			// Every index ends with TimeAwardId, so rows that share the leading values, such as
			// one voter with two awards on the same start date, still get distinct ordered keys.
			this.DefineIndex(Date, TimeAwardId);
			this.DefineIndex(VoterId, StartDate, TimeAwardId);
			this.DefineIndex(VoterId, EndDate, TimeAwardId);
			this.DefineIndex(StartDate, TimeAwardId);
			this.DefineIndex(EndDate, TimeAwardId);
		}

		[AutoUpdate()]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
		{
			return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
		}
		/// <summary>
		/// Null until Join_TimeType runs; then it holds the joined time type table, whose
		/// descriptors the caller can use in the query.
		/// </summary>
		public TrlCore_SqlTable_TimeType sqltimetype;

		[AutoUpdate()]
		[JoinInner()]
		[JoinLinkage("TimeTypeId", "TimeTypeId")]
		[JoinTableReference("sqltimetype")]
		[JoinIdentity("TimeLog_TimeType")]
		public TrlCore_SqlTable_TimeType Join_TimeType()
		{
			// A second call on the same object throws instead of adding the join twice.
			if (this.sqltimetype != null) throw new ExtCore_Exception("redundant join request");

			this.sqltimetype = new TrlCore_SqlTable_TimeType(this.context);

			// Links this.TimeTypeId to the joined table's TimeTypeId under join id 49548; the
			// attributes above mark it as an inner join.
			base.Join(49548, this.sqltimetype, this.TimeTypeId, this.sqltimetype.TimeTypeId);

			return this.sqltimetype;
		}
		/// <summary>
		/// Set by Join_Voter to the joined voter table; null before that.
		/// </summary>
		public TrlCore_SqlTable_Voter sqlvoter;

		[AutoUpdate()]
		[JoinInner()]
		[JoinLinkage("VoterId", "ContactId")]
		[JoinTableReference("sqlvoter")]
		[JoinIdentity("TimeLog_Voter")]
		public TrlCore_SqlTable_Voter Join_Voter()
		{
			if (this.sqlvoter != null) throw new ExtCore_Exception("redundant join request");

			this.sqlvoter = new TrlCore_SqlTable_Voter(this.context);

			// Voter rows match on ContactId, not on a VoterId column: this.VoterId is joined to
			// sqlvoter.ContactId under join id 49547.
			base.Join(49547, this.sqlvoter, this.VoterId, this.sqlvoter.ContactId);

			return this.sqlvoter;
		}

		/// <summary>
		/// Joins both related tables; because each join throws on a repeat, calling this after
		/// either Join_ method on the same object throws.
		/// </summary>
		public override void JoinSearchTables()
		{
			this.Join_TimeType();
			this.Join_Voter();
		}

		public override void SetTableInfo()
		{
			// Name and id share the number 49626, written TB049626.
			base.TableName = "TB049626";
			base.TableId = 49626;
			base.ViewName = "viewTimeAward";
			base.DisplayName = "Time Award";
			base.SymbolicName = "TimeAward";
			base.TriggersSupplied = true;

			base.SqlInitialize();
		}

		#endregion

		#region Static

		/// <summary>
		/// One static metadata object per class, shared by all its instances and returned by
		/// StaticData.
		/// </summary>
		private static ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

		#endregion
	}
}
