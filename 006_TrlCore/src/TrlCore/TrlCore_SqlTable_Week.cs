/*
 * Describes one row-set of weeks, each bounded by StartDate and EndDate, and lazily builds a
 * column descriptor per field the first time its property is read. Stored columns (dates, week
 * number, year, identity) map to real columns. Each decimal column is virtual and is given a
 * GetDerivation method that returns an SQL expression summing hours from the time log, time award
 * or time requirement tables. Each expression takes the week's bounds from the StartDate and
 * EndDate descriptors, so a week's totals come from rows dated inside it or, for the "available"
 * balances, from every row up to its end. Setting FilterByVoterId to a non-zero value narrows
 * every subquery to that voter; the field is read each time a derivation string is built.
 */
using System.Collections.Generic;
using ExtCore;

namespace TrlCore
{
	[SqlTable, AutoUpdate]
	public class TrlCore_SqlTable_Week : TrlCore_SqlTable
	{
		/// <summary>
		/// Column ids; each has a matching _CL_ name below that is "CL" followed by the id padded
		/// to six digits, so 49578 pairs with "CL049578". Keep both in step when adding a column.
		/// </summary>
		public const int _ID_EndDate = 49578;
		public const int _ID_HoursAvailable_Personal = 49638;
		public const int _ID_HoursAvailable_Surplus = 50516;
		public const int _ID_HoursAvailable_Vacation = 49639;
		public const int _ID_HoursAwarded_Personal = 49636;
		public const int _ID_HoursAwarded_Vacation = 49637;
		public const int _ID_HoursLogged = 49613;
		public const int _ID_HoursLogged_Holiday = 49595;
		public const int _ID_HoursLogged_Other = 49607;
		public const int _ID_HoursLogged_Personal = 49596;
		public const int _ID_HoursLogged_Vacation = 49594;
		public const int _ID_HoursLogged_Worked = 49593;
		public const int _ID_HoursLogged_Worked_GaldaLia = 49734;
		public const int _ID_HoursLogged_Worked_Midwest = 49733;
		public const int _ID_HoursLogged_Worked_Net = 49736;
		public const int _ID_HoursRequired = 49731;
		public const int _ID_HoursSurplus = 49732;
		public const int _ID_StartDate = 49577;
		public const int _ID_WeekId = 49580;
		public const int _ID_WeekOfYear = 49619;
		public const int _ID_Year = 49581;

		public const string _CL_EndDate = "CL049578";
		public const string _CL_HoursAvailable_Personal = "CL049638";
		public const string _CL_HoursAvailable_Surplus = "CL050516";
		public const string _CL_HoursAvailable_Vacation = "CL049639";
		public const string _CL_HoursAwarded_Personal = "CL049636";
		public const string _CL_HoursAwarded_Vacation = "CL049637";
		public const string _CL_HoursLogged = "CL049613";
		public const string _CL_HoursLogged_Holiday = "CL049595";
		public const string _CL_HoursLogged_Other = "CL049607";
		public const string _CL_HoursLogged_Personal = "CL049596";
		public const string _CL_HoursLogged_Vacation = "CL049594";
		public const string _CL_HoursLogged_Worked = "CL049593";
		public const string _CL_HoursLogged_Worked_GaldaLia = "CL049734";
		public const string _CL_HoursLogged_Worked_Midwest = "CL049733";
		public const string _CL_HoursLogged_Worked_Net = "CL049736";
		public const string _CL_HoursRequired = "CL049731";
		public const string _CL_HoursSurplus = "CL049732";
		public const string _CL_StartDate = "CL049577";
		public const string _CL_WeekId = "CL049580";
		public const string _CL_WeekOfYear = "CL049619";
		public const string _CL_Year = "CL049581";

		/// <summary>
		/// Descriptor caches, each null until its property is first read; the property then creates
		/// it and returns the same object on later reads.
		/// </summary>
		protected ExtCore_DescDateTime _EndDate;
		protected ExtCore_DescDateTime _StartDate;
		protected ExtCore_DescDecimal _HoursAvailable_Personal;
		protected ExtCore_DescDecimal _HoursAvailable_Surplus;
		protected ExtCore_DescDecimal _HoursAvailable_Vacation;
		protected ExtCore_DescDecimal _HoursAwarded_Personal;
		protected ExtCore_DescDecimal _HoursAwarded_Vacation;
		protected ExtCore_DescDecimal _HoursLogged;
		protected ExtCore_DescDecimal _HoursLogged_Holiday;
		protected ExtCore_DescDecimal _HoursLogged_Other;
		protected ExtCore_DescDecimal _HoursLogged_Personal;
		protected ExtCore_DescDecimal _HoursLogged_Vacation;
		protected ExtCore_DescDecimal _HoursLogged_Worked;
		protected ExtCore_DescDecimal _HoursLogged_Worked_GaldaLia;
		protected ExtCore_DescDecimal _HoursLogged_Worked_Midwest;
		protected ExtCore_DescDecimal _HoursLogged_Worked_Net;
		protected ExtCore_DescDecimal _HoursRequired;
		protected ExtCore_DescDecimal _HoursSurplus;
		protected ExtCore_DescInteger _WeekId;
		protected ExtCore_DescInteger _WeekOfYear;
		protected ExtCore_DescInteger _Year;

		/// <summary>
		/// A stored column: the date-time descriptor is built once from its id, column name and
		/// display name.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescDateTime EndDate
		{
			get
			{
				if (_EndDate == null) {
					_EndDate = CreateDescDateTime(_ID_EndDate, _CL_EndDate, "EndDate");
				}
				return _EndDate;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescDateTime StartDate
		{
			get
			{
				if (_StartDate == null) {
					_StartDate = CreateDescDateTime(_ID_StartDate, _CL_StartDate, "StartDate");
				}
				return _StartDate;
			}
		}

		/// <summary>
		/// A virtual column: the derivation method is passed as a delegate, not called here, and
		/// each decimal descriptor in this class is created with the same argument 2.
		/// </summary>
		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal HoursAvailable_Personal
		{
			get
			{
				if (_HoursAvailable_Personal == null) {
					_HoursAvailable_Personal = CreateDescDecimal(_ID_HoursAvailable_Personal, _CL_HoursAvailable_Personal, "HoursAvailable_Personal", 2, GetDerivation_HoursAvailable_Personal);
				}
				return _HoursAvailable_Personal;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal HoursAvailable_Surplus
		{
			get
			{
				if (_HoursAvailable_Surplus == null) {
					_HoursAvailable_Surplus = CreateDescDecimal(_ID_HoursAvailable_Surplus, _CL_HoursAvailable_Surplus, "HoursAvailable_Surplus", 2, GetDerivation_HoursAvailable_Surplus);
				}
				return _HoursAvailable_Surplus;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal HoursAvailable_Vacation
		{
			get
			{
				if (_HoursAvailable_Vacation == null) {
					_HoursAvailable_Vacation = CreateDescDecimal(_ID_HoursAvailable_Vacation, _CL_HoursAvailable_Vacation, "HoursAvailable_Vacation", 2, GetDerivation_HoursAvailable_Vacation);
				}
				return _HoursAvailable_Vacation;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal HoursAwarded_Personal
		{
			get
			{
				if (_HoursAwarded_Personal == null) {
					_HoursAwarded_Personal = CreateDescDecimal(_ID_HoursAwarded_Personal, _CL_HoursAwarded_Personal, "HoursAwarded_Personal", 2, GetDerivation_HoursAwarded_Personal);
				}
				return _HoursAwarded_Personal;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal HoursAwarded_Vacation
		{
			get
			{
				if (_HoursAwarded_Vacation == null) {
					_HoursAwarded_Vacation = CreateDescDecimal(_ID_HoursAwarded_Vacation, _CL_HoursAwarded_Vacation, "HoursAwarded_Vacation", 2, GetDerivation_HoursAwarded_Vacation);
				}
				return _HoursAwarded_Vacation;
			}
		}

		/// <summary>
		/// The derivation for this column drops projects 2, 17 and 3 but applies no time type,
		/// unlike the per-type HoursLogged_ columns.
		/// </summary>
		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal HoursLogged
		{
			get
			{
				if (_HoursLogged == null) {
					_HoursLogged = CreateDescDecimal(_ID_HoursLogged, _CL_HoursLogged, "HoursLogged", 2, GetDerivation_HoursLogged);
				}
				return _HoursLogged;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal HoursLogged_Holiday
		{
			get
			{
				if (_HoursLogged_Holiday == null) {
					_HoursLogged_Holiday = CreateDescDecimal(_ID_HoursLogged_Holiday, _CL_HoursLogged_Holiday, "HoursLogged_Holiday", 2, GetDerivation_HoursLogged_Holiday);
				}
				return _HoursLogged_Holiday;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal HoursLogged_Other
		{
			get
			{
				if (_HoursLogged_Other == null) {
					_HoursLogged_Other = CreateDescDecimal(_ID_HoursLogged_Other, _CL_HoursLogged_Other, "HoursLogged_Other", 2, GetDerivation_HoursLogged_Other);
				}
				return _HoursLogged_Other;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal HoursLogged_Personal
		{
			get
			{
				if (_HoursLogged_Personal == null) {
					_HoursLogged_Personal = CreateDescDecimal(_ID_HoursLogged_Personal, _CL_HoursLogged_Personal, "HoursLogged_Personal", 2, GetDerivation_HoursLogged_Personal);
				}
				return _HoursLogged_Personal;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal HoursLogged_Vacation
		{
			get
			{
				if (_HoursLogged_Vacation == null) {
					_HoursLogged_Vacation = CreateDescDecimal(_ID_HoursLogged_Vacation, _CL_HoursLogged_Vacation, "HoursLogged_Vacation", 2, GetDerivation_HoursLogged_Vacation);
				}
				return _HoursLogged_Vacation;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal HoursLogged_Worked
		{
			get
			{
				if (_HoursLogged_Worked == null) {
					_HoursLogged_Worked = CreateDescDecimal(_ID_HoursLogged_Worked, _CL_HoursLogged_Worked, "HoursLogged_Worked", 2, GetDerivation_HoursLogged_Worked);
				}
				return _HoursLogged_Worked;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal HoursLogged_Worked_GaldaLia
		{
			get
			{
				if (_HoursLogged_Worked_GaldaLia == null) {
					_HoursLogged_Worked_GaldaLia = CreateDescDecimal(_ID_HoursLogged_Worked_GaldaLia, _CL_HoursLogged_Worked_GaldaLia, "HoursLogged_Worked_GaldaLia", 2, GetDerivation_HoursLogged_Worked_GaldaLia);
				}
				return _HoursLogged_Worked_GaldaLia;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal HoursLogged_Worked_Midwest
		{
			get
			{
				if (_HoursLogged_Worked_Midwest == null) {
					_HoursLogged_Worked_Midwest = CreateDescDecimal(_ID_HoursLogged_Worked_Midwest, _CL_HoursLogged_Worked_Midwest, "HoursLogged_Worked_Midwest", 2, GetDerivation_HoursLogged_Worked_Midwest);
				}
				return _HoursLogged_Worked_Midwest;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal HoursLogged_Worked_Net
		{
			get
			{
				if (_HoursLogged_Worked_Net == null) {
					_HoursLogged_Worked_Net = CreateDescDecimal(_ID_HoursLogged_Worked_Net, _CL_HoursLogged_Worked_Net, "HoursLogged_Worked_Net", 2, GetDerivation_HoursLogged_Worked_Net);
				}
				return _HoursLogged_Worked_Net;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal HoursRequired
		{
			get
			{
				if (_HoursRequired == null) {
					_HoursRequired = CreateDescDecimal(_ID_HoursRequired, _CL_HoursRequired, "HoursRequired", 2, GetDerivation_HoursRequired);
				}
				return _HoursRequired;
			}
		}

		[VirtualColumnDescriptor]
		public ExtCore_DescDecimal HoursSurplus
		{
			get
			{
				if (_HoursSurplus == null) {
					_HoursSurplus = CreateDescDecimal(_ID_HoursSurplus, _CL_HoursSurplus, "HoursSurplus", 2, GetDerivation_HoursSurplus);
				}
				return _HoursSurplus;
			}
		}

		/// <summary>
		/// The key column, built with the identity variant of the integer descriptor rather than
		/// the plain one used for WeekOfYear and Year.
		/// </summary>
		[ColumnDescriptor, IdentityKey]
		public ExtCore_DescInteger WeekId
		{
			get
			{
				if (_WeekId == null) {
					_WeekId = CreateDescInteger_Identity(_ID_WeekId, _CL_WeekId, "WeekId");
				}
				return _WeekId;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger WeekOfYear
		{
			get
			{
				if (_WeekOfYear == null) {
					_WeekOfYear = CreateDescInteger(_ID_WeekOfYear, _CL_WeekOfYear, "WeekOfYear");
				}
				return _WeekOfYear;
			}
		}

		[ColumnDescriptor]
		public ExtCore_DescInteger Year
		{
			get
			{
				if (_Year == null) {
					_Year = CreateDescInteger(_ID_Year, _CL_Year, "Year");
					// EntityName is set only on the first read, inside the null check, so it is
					// applied once to the cached descriptor; Year is also the column
					// DefineConstraints ties to another table.
					_Year.EntityName = "YearId";
				}
				return _Year;
			}
		}

		/// <summary>
		/// Hides the base context with a typed view; the as cast yields null if the base context is
		/// not a TrlCore_Context, though every constructor here requires one.
		/// </summary>
		public TrlCore_Context context => base.context as TrlCore_Context;

		public override ExtCore_SqlTableStaticData StaticData => _StaticData;

		/// <summary>
		/// Static, so one StaticData object is shared by every instance of this class.
		/// </summary>
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		public TrlCore_SqlTable_Week(TrlCore_Context context)
			: base(context)
		{
		}

		public TrlCore_SqlTable_Week(TrlCore_Context context, bool flgSelect)
			: base(context, flgSelect)
		{
		}

		public TrlCore_SqlTable_Week(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
			: base(context, sqldatabase)
		{
		}

		public TrlCore_SqlTable_Week(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
			: base(context, sqldatabase, flgSelect)
		{
		}

		/// <summary>
		/// Zero means no voter filter. Any other value adds a "VoterId = value" term to every
		/// subquery; with 7, each sum counts only rows for voter 7.
		/// </summary>
		public int FilterByVoterId = 0;
		/// <summary>
		/// Left empty; descriptors are created on demand by the properties above.
		/// </summary>
		public override void CreateDescriptors()
		{

		}

		/// <summary>
		/// StartDate and EndDate are each unique on their own, so two weeks may not share a start
		/// date, nor an end date.
		/// </summary>
		public override void DefineConstraints()
		{
			DefineConstraint_Foreign(Year, "TB049571", "CL049588");
			DefineConstraint_Unique(StartDate);
			DefineConstraint_Unique(EndDate);
		}

		/// <summary>
		/// Running balance, not a weekly figure: awards of time type 49552 dated up to EndDate
		/// minus logs of the same type up to EndDate, with no lower date bound. Example: 40 awarded
		/// and 16 logged so far gives 24. ISNULL turns an empty sum into 0.0, so a voter with no
		/// rows gets 0 - 0 = 0 rather than NULL.
		/// </summary>
		public string GetDerivation_HoursAvailable_Personal()
		{
			string SQL1;
			string SQL2;
			string RelFilter;
			var timeAwardTable = new TrlCore_SqlTable_TimeAward(context);
			var timeLogTable = new TrlCore_SqlTable_TimeLog(context);

			// RelFilter is built by chaining AND terms onto the previous string.
			RelFilter = StringFromRelation(context, timeAwardTable.Date, "<=", EndDate);
			RelFilter = StringFromRelationAnd(context, RelFilter, timeAwardTable.TimeTypeId, "=", 49552);
			if (FilterByVoterId != 0) {
				RelFilter = StringFromRelationAnd(context, RelFilter, timeAwardTable.VoterId, "=", FilterByVoterId);
			}

			SQL1 = "(ISNULL((SELECT SUM (" + timeAwardTable.Hours.SqlColName + ") " + timeAwardTable.GetSql_FromClause() + " WHERE " + RelFilter + "),0.0))";

			// StringFromRelation starts a fresh filter, replacing the award filter before the log
			// subquery is built.
			RelFilter = StringFromRelation(context, timeLogTable.Date, "<=", EndDate);
			RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.TimeTypeId, "=", 49552);
			if (FilterByVoterId != 0) {
				RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.VoterId, "=", FilterByVoterId);
			}

			SQL2 = "(ISNULL((SELECT SUM (" + timeLogTable.Hours.SqlColName + ") " + timeLogTable.GetSql_FromClause() + " WHERE " + RelFilter + "),0.0))";

			return "(" + SQL1 + " - " + SQL2 + ")";
		}

		/// <summary>
		/// Cumulative surplus up to EndDate: all logged hours of any time type outside projects 2,
		/// 17 and 3, minus all required hours. Example: 500 logged and 480 required gives 20. It
		/// differs from HoursSurplus, which counts only the week's own rows.
		/// </summary>
		public string GetDerivation_HoursAvailable_Surplus()
		{
			string SQL1;
			string SQL2;
			string RelFilter;
			var timeLogTable = new TrlCore_SqlTable_TimeLog(context);
			var timeReqTable = new TrlCore_SqlTable_TimeRequirement(context);

			RelFilter = StringFromRelation(context, timeLogTable.Date, "<=", EndDate);
			// These three exclusions are the same ones used by GetDerivation_HoursLogged and
			// GetDerivation_HoursLogged_Worked_Net.
			RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.ProjectId, "<>", 2);
			RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.ProjectId, "<>", 17);
			RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.ProjectId, "<>", 3);
			if (FilterByVoterId != 0) {
				RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.VoterId, "=", FilterByVoterId);
			}

			SQL1 = "(ISNULL((SELECT SUM (" + timeLogTable.Hours.SqlColName + ") " + timeLogTable.GetSql_FromClause() + " WHERE " + RelFilter + "),0.0))";

			// The requirement subquery has only the date and voter terms; there are no type or
			// project filters on that table here.
			RelFilter = StringFromRelation(context, timeReqTable.Date, "<=", EndDate);
			if (FilterByVoterId != 0) {
				RelFilter = StringFromRelationAnd(context, RelFilter, timeReqTable.VoterId, "=", FilterByVoterId);
			}

			SQL2 = "(ISNULL((SELECT SUM (" + timeReqTable.Hours.SqlColName + ") " + timeReqTable.GetSql_FromClause() + " WHERE " + RelFilter + "),0.0))";

			return "(" + SQL1 + " - " + SQL2 + ")";    
		}

		/// <summary>
		/// Same shape as GetDerivation_HoursAvailable_Personal with time type 49551: awards up to
		/// EndDate minus logs up to EndDate. Example: 80 awarded and 24 logged gives 56.
		/// </summary>
		public string GetDerivation_HoursAvailable_Vacation()
		{
			string SQL1;
			string SQL2;
			string RelFilter;
			var timeAwardTable = new TrlCore_SqlTable_TimeAward(context);
			var timeLogTable = new TrlCore_SqlTable_TimeLog(context);

			RelFilter = StringFromRelation(context, timeAwardTable.Date, "<=", EndDate);
			RelFilter = StringFromRelationAnd(context, RelFilter, timeAwardTable.TimeTypeId, "=", 49551);
			if (FilterByVoterId != 0) {
				RelFilter = StringFromRelationAnd(context, RelFilter, timeAwardTable.VoterId, "=", FilterByVoterId);
			}

			SQL1 = "(ISNULL((SELECT SUM (" + timeAwardTable.Hours.SqlColName + ") " + timeAwardTable.GetSql_FromClause() + " WHERE " + RelFilter + "),0.0))";

			RelFilter = StringFromRelation(context, timeLogTable.Date, "<=", EndDate);
			RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.TimeTypeId, "=", 49551);
			if (FilterByVoterId != 0) {
				RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.VoterId, "=", FilterByVoterId);
			}

			SQL2 = "(ISNULL((SELECT SUM (" + timeLogTable.Hours.SqlColName + ") " + timeLogTable.GetSql_FromClause() + " WHERE " + RelFilter + "),0.0))";

			return "(" + SQL1 + " - " + SQL2 + ")";
		}

		/// <summary>
		/// Awards of type 49552 inside the week, both bounds inclusive, so a row dated exactly on
		/// StartDate or EndDate counts. Returns the bare ISNULL sum with no subtraction.
		/// </summary>
		public string GetDerivation_HoursAwarded_Personal()
		{
			string SQL;
			string RelFilter;
			var timeAwardTable = new TrlCore_SqlTable_TimeAward(context);

			RelFilter = StringFromRelation(context, timeAwardTable.Date, ">=", StartDate);
			RelFilter = StringFromRelationAnd(context, RelFilter, timeAwardTable.Date, "<=", EndDate);
			RelFilter = StringFromRelationAnd(context, RelFilter, timeAwardTable.TimeTypeId, "=", 49552);
			if (FilterByVoterId != 0) {
				RelFilter = StringFromRelationAnd(context, RelFilter, timeAwardTable.VoterId, "=", FilterByVoterId);
			}

			SQL = "(ISNULL ((SELECT SUM (" + timeAwardTable.Hours.SqlColName + ") " + timeAwardTable.GetSql_FromClause() + " WHERE " + RelFilter + "),0.0))";

			return SQL;
		}

		/// <summary>
		/// As the personal award sum, but with time type 49551.
		/// </summary>
		public string GetDerivation_HoursAwarded_Vacation()
		{
			string SQL;
			string RelFilter;
			var timeAwardTable = new TrlCore_SqlTable_TimeAward(context);

			RelFilter = StringFromRelation(context, timeAwardTable.Date, ">=", StartDate);
			RelFilter = StringFromRelationAnd(context, RelFilter, timeAwardTable.Date, "<=", EndDate);
			RelFilter = StringFromRelationAnd(context, RelFilter, timeAwardTable.TimeTypeId, "=", 49551);
			if (FilterByVoterId != 0) {
				RelFilter = StringFromRelationAnd(context, RelFilter, timeAwardTable.VoterId, "=", FilterByVoterId);
			}

			SQL = "(ISNULL ((SELECT SUM (" + timeAwardTable.Hours.SqlColName + ") " + timeAwardTable.GetSql_FromClause() + " WHERE " + RelFilter + "),0.0))";

			return SQL;
		}

		/// <summary>
		/// Logged hours inside the week for any time type, excluding projects 2, 17 and 3. The
		/// voter term comes before the project terms here, which does not change the result since
		/// all terms are joined by AND.
		/// </summary>
		public string GetDerivation_HoursLogged()
		{
			string SQL;
			string RelFilter;
			var timeLogTable = new TrlCore_SqlTable_TimeLog(context);

			RelFilter = StringFromRelation(context, timeLogTable.Date, ">=", StartDate);
			RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.Date, "<=", EndDate);
			if (FilterByVoterId != 0) {
				RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.VoterId, "=", FilterByVoterId);
			}
			RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.ProjectId, "<>", 2);
			RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.ProjectId, "<>", 17);
			RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.ProjectId, "<>", 3);

			SQL = "(ISNULL ((SELECT SUM (" + timeLogTable.Hours.SqlColName + ") " + timeLogTable.GetSql_FromClause() + " WHERE " + RelFilter + "),0.0))";

			return SQL;
		}

		/// <summary>
		/// Week-bounded sum of log rows with time type 49550.
		/// </summary>
		public string GetDerivation_HoursLogged_Holiday()
		{
			string SQL;
			string RelFilter;
			var timeLogTable = new TrlCore_SqlTable_TimeLog(context);

			RelFilter = StringFromRelation(context, timeLogTable.Date, ">=", StartDate);
			RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.Date, "<=", EndDate);
			RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.TimeTypeId, "=", 49550);
			if (FilterByVoterId != 0) {
				RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.VoterId, "=", FilterByVoterId);
			}

			SQL = "(ISNULL ((SELECT SUM (" + timeLogTable.Hours.SqlColName + ") " + timeLogTable.GetSql_FromClause() + " WHERE " + RelFilter + "),0.0))";

			return SQL;
		}

		/// <summary>
		/// Week-bounded sum of log rows with time type 49553.
		/// </summary>
		public string GetDerivation_HoursLogged_Other()
		{
			string SQL;
			string RelFilter;
			var timeLogTable = new TrlCore_SqlTable_TimeLog(context);

			RelFilter = StringFromRelation(context, timeLogTable.Date, ">=", StartDate);
			RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.Date, "<=", EndDate);
			RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.TimeTypeId, "=", 49553);
			if (FilterByVoterId != 0) {
				RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.VoterId, "=", FilterByVoterId);
			}

			SQL = "(ISNULL ((SELECT SUM (" + timeLogTable.Hours.SqlColName + ") " + timeLogTable.GetSql_FromClause() + " WHERE " + RelFilter + "),0.0))";

			return SQL;
		}

		/// <summary>
		/// Week-bounded sum of log rows with time type 49552, the same type
		/// GetDerivation_HoursAvailable_Personal subtracts cumulatively.
		/// </summary>
		public string GetDerivation_HoursLogged_Personal()
		{
			string SQL;
			string RelFilter;
			var timeLogTable = new TrlCore_SqlTable_TimeLog(context);

			RelFilter = StringFromRelation(context, timeLogTable.Date, ">=", StartDate);
			RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.Date, "<=", EndDate);
			RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.TimeTypeId, "=", 49552);
			if (FilterByVoterId != 0) {
				RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.VoterId, "=", FilterByVoterId);
			}

			SQL = "(ISNULL ((SELECT SUM (" + timeLogTable.Hours.SqlColName + ") " + timeLogTable.GetSql_FromClause() + " WHERE " + RelFilter + "),0.0))";

			return SQL;
		}

		/// <summary>
		/// Week-bounded sum of log rows with time type 49551.
		/// </summary>
		public string GetDerivation_HoursLogged_Vacation()
		{
			string SQL;
			string RelFilter;
			var timeLogTable = new TrlCore_SqlTable_TimeLog(context);

			RelFilter = StringFromRelation(context, timeLogTable.Date, ">=", StartDate);
			RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.Date, "<=", EndDate);
			RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.TimeTypeId, "=", 49551);
			if (FilterByVoterId != 0) {
				RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.VoterId, "=", FilterByVoterId);
			}

			SQL = "(ISNULL ((SELECT SUM (" + timeLogTable.Hours.SqlColName + ") " + timeLogTable.GetSql_FromClause() + " WHERE " + RelFilter + "),0.0))";

			return SQL;
		}

		/// <summary>
		/// Time type 49549 within the week, for every project. Rows with a NULL ProjectId are
		/// counted here but in none of the three project splits. Apart from those rows, this equals
		/// GaldaLia plus Midwest plus Net. Example: 40 = 8 + 12 + 20.
		/// </summary>
		public string GetDerivation_HoursLogged_Worked()
		{
			string SQL;
			string RelFilter;
			var timeLogTable = new TrlCore_SqlTable_TimeLog(context);

			RelFilter = StringFromRelation(context, timeLogTable.Date, ">=", StartDate);
			RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.Date, "<=", EndDate);
			// Only the time type narrows this sum; there is no project term, unlike the three
			// project splits.
			RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.TimeTypeId, "=", 49549);
			if (FilterByVoterId != 0) {
				RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.VoterId, "=", FilterByVoterId);
			}

			SQL = "(ISNULL ((SELECT SUM (" + timeLogTable.Hours.SqlColName + ") " + timeLogTable.GetSql_FromClause() + " WHERE " + RelFilter + "),0.0))";

			return SQL;
		}

		/// <summary>
		/// Worked hours (type 49549) inside the week for project 3 only.
		/// </summary>
		public string GetDerivation_HoursLogged_Worked_GaldaLia()
		{
			string SQL;
			string RelFilter;
			var timeLogTable = new TrlCore_SqlTable_TimeLog(context);

			RelFilter = StringFromRelation(context, timeLogTable.Date, ">=", StartDate);
			RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.Date, "<=", EndDate);
			RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.TimeTypeId, "=", 49549);
			if (FilterByVoterId != 0) {
				RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.VoterId, "=", FilterByVoterId);
			}
			RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.ProjectId, "=", 3);

			SQL = "(ISNULL ((SELECT SUM (" + timeLogTable.Hours.SqlColName + ") " + timeLogTable.GetSql_FromClause() + " WHERE " + RelFilter + "),0.0))";

			return SQL;
		}

		/// <summary>
		/// Worked hours (type 49549) inside the week for projects 2 and 17 together.
		/// </summary>
		public string GetDerivation_HoursLogged_Worked_Midwest()
		{
			string SQL;
			string RelFilter;
			var timeLogTable = new TrlCore_SqlTable_TimeLog(context);

			RelFilter = StringFromRelation(context, timeLogTable.Date, ">=", StartDate);
			RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.Date, "<=", EndDate);
			RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.TimeTypeId, "=", 49549);
			if (FilterByVoterId != 0) {
				RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.VoterId, "=", FilterByVoterId);
			}
			// StringFromInAnd turns this list into one IN term ANDed onto the filter, so adding a
			// project here widens this split; the same project would then also need an exclusion
			// in GetDerivation_HoursLogged_Worked_Net.
			var projectIdList = new List<int> {
				2, 17
			};
			RelFilter = StringFromInAnd(context, RelFilter, timeLogTable.ProjectId, projectIdList);

			SQL = "(ISNULL ((SELECT SUM (" + timeLogTable.Hours.SqlColName + ") " + timeLogTable.GetSql_FromClause() + " WHERE " + RelFilter + "),0.0))";

			return SQL;
		}

		/// <summary>
		/// Time type 49549 on every project except 2, 17 and 3. Keep the list aligned with the
		/// GaldaLia and Midwest splits so no project is counted twice or dropped.
		/// </summary>
		public string GetDerivation_HoursLogged_Worked_Net()
		{
			string SQL;
			string RelFilter;
			var timeLogTable = new TrlCore_SqlTable_TimeLog(context);

			RelFilter = StringFromRelation(context, timeLogTable.Date, ">=", StartDate);
			RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.Date, "<=", EndDate);
			RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.TimeTypeId, "=", 49549);
			if (FilterByVoterId != 0) {
				RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.VoterId, "=", FilterByVoterId);
			}
			// Each <> term is a separate AND; in SQL a NULL ProjectId fails all three, which is
			// why such rows fall outside this split.
			RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.ProjectId, "<>", 2);
			RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.ProjectId, "<>", 17);
			RelFilter = StringFromRelationAnd(context, RelFilter, timeLogTable.ProjectId, "<>", 3);

			SQL = "(ISNULL ((SELECT SUM (" + timeLogTable.Hours.SqlColName + ") " + timeLogTable.GetSql_FromClause() + " WHERE " + RelFilter + "),0.0))";

			return SQL;
		}

		/// <summary>
		/// Required hours dated inside the week, filtered only by date and, when set, by voter.
		/// </summary>
		public string GetDerivation_HoursRequired()
		{
			string SQL;
			string RelFilter;
			var timeReqTable = new TrlCore_SqlTable_TimeRequirement(context);

			RelFilter = StringFromRelation(context, timeReqTable.Date, ">=", StartDate);
			RelFilter = StringFromRelationAnd(context, RelFilter, timeReqTable.Date, "<=", EndDate);
			if (FilterByVoterId != 0) {
				RelFilter = StringFromRelationAnd(context, RelFilter, timeReqTable.VoterId, "=", FilterByVoterId);
			}

			SQL = "(ISNULL ((SELECT SUM (" + timeReqTable.Hours.SqlColName + ") " + timeReqTable.GetSql_FromClause() + " WHERE " + RelFilter + "),0.0))";

			return SQL;
		}

		/// <summary>
		/// Both operands are week-bounded subqueries, so this is the week's own surplus. Example:
		/// 42 logged outside projects 2, 17 and 3, and 40 required, gives 2; it goes negative when
		/// fewer hours are logged than required.
		/// </summary>
		public string GetDerivation_HoursSurplus()
		{
			return "(" + GetDerivation_HoursLogged() + " - " + GetDerivation_HoursRequired() + ")";
		}

		/// <summary>
		/// GetProperties with no flags returns public properties, instance and static; the field
		/// lookup asks for instance fields only, public and non-public, so the descriptor caches
		/// and FilterByVoterId are included while the const ids and the static _StaticData are not.
		/// GetType uses the runtime type, so a subclass's members are included too.
		/// </summary>
		[AutoUpdate]
		protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
		{
			return (
				GetType().GetProperties(),
				GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			);
		}

		#region Referenced by

		[AutoUpdate]
		public override void RegisterTableReferences()
		{

		}

		#endregion Referenced by

		/// <summary>
		/// TableName is "TB" followed by TableId padded to six digits, the same pattern as the
		/// column names. SqlInitialize is called after every assignment, so it runs with this
		/// table's names and flags already set.
		/// </summary>
		public override void SetTableInfo()
		{
			TableName = "TB049569";
			TableId = 49569;
			ViewName = "viewWeek";
			DisplayName = "Week";
			SymbolicName = "Week";
			TriggersSupplied = true;
			TableBuildType = 45808;
			SkipExport = true;
			base.SqlInitialize();
		}

		/// <summary>
		/// Hands content upgrades to the base class's license-driven routine.
		/// </summary>
		public override void UpgradeContents()
		{
			UpgradeContents_FromLicense();
		}
	}
}
