/*
 * Maps one SQL table of calendar dates to typed column descriptors and builds the SQL text for its
 * computed hour columns. Each stored column (Date, DayOfWeek, WeekId and the rest) and each
 * virtual hour column is exposed by a property that creates its descriptor on first read and
 * caches it in a protected field. Each virtual column's descriptor is given a GetDerivation_
 * method. That method returns a correlated subquery summing Hours from TimeAward or TimeLog rows
 * whose Date relates to this row's Date, narrowed by a time type id, sometimes by project ids, and
 * by FilterByVoterId when it is nonzero. The framework overrides set the table names, the foreign
 * and unique constraints and the reflection info, and GetOpenState_TimeLog reads one date's open
 * flag directly.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;

using ExtCore;

namespace TrlCore
{
	/// <summary>
	/// Every descriptor here is declared with new, so it hides a same-named member of
	/// TrlCore_SqlTable. Code that holds this object through a base-typed reference sees the base
	/// member, not these.
	/// </summary>
	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_Date : TrlCore_SqlTable
	{
	// constants

		public new const int _ID_Date = 49573;
		/// <summary>
		/// Each _ID_ constant is the numeric id passed as the first argument when the matching
		/// descriptor is created. The _CL_ constant with the same suffix is passed beside it as the
		/// SQL column name.
		/// </summary>
		public new const int _ID_DateId = 49572;
		public new const int _ID_Day = 49616;
		public new const int _ID_DayOfWeek = 49617;
		public new const int _ID_DayOfYear = 49615;
		public new const int _ID_HoursAvailable_Personal = 49646;
		public new const int _ID_HoursAvailable_Vacation = 49647;
		public new const int _ID_HoursAwarded_Personal = 49644;
		public new const int _ID_HoursAwarded_Vacation = 49645;
		public new const int _ID_HoursLogged = 49623;
		public new const int _ID_HoursLogged_Holiday = 49591;
		public new const int _ID_HoursLogged_Other = 49606;
		public new const int _ID_HoursLogged_Personal = 49592;
		public new const int _ID_HoursLogged_Vacation = 49590;
		public new const int _ID_HoursLogged_Worked = 49589;
		public new const int _ID_HoursLogged_Worked_GaldaLia = 49740;
		public new const int _ID_HoursLogged_Worked_Midwest	= 49741;
		public new const int _ID_HoursLogged_Worked_Net = 49742;
		public new const int _ID_Month = 49618;
		public new const int _ID_MonthId = 49575;
		public new const int _ID_OpenState_TimeLog = 49667;
		public new const int _ID_WeekId = 49574;
		public new const int _ID_Year = 49576;

		/// <summary>
		/// Each column name is "CL" followed by the matching _ID_ value padded to six digits, e.g.
		/// _ID_Date 49573 gives "CL049573". The pair must be changed together so that id and name
		/// keep describing the same column.
		/// </summary>
		public new const string _CL_Date = "CL049573";
		public new const string _CL_DateId = "CL049572";
		public new const string _CL_Day = "CL049616";
		public new const string _CL_DayOfWeek = "CL049617";
		public new const string _CL_DayOfYear = "CL049615";
		public new const string _CL_HoursAvailable_Personal = "CL049646";
		public new const string _CL_HoursAvailable_Vacation = "CL049647";
		public new const string _CL_HoursAwarded_Personal = "CL049644";
		public new const string _CL_HoursAwarded_Vacation = "CL049645";
		public new const string _CL_HoursLogged = "CL049623";
		public new const string _CL_HoursLogged_Holiday = "CL049591";
		public new const string _CL_HoursLogged_Other = "CL049606";
		public new const string _CL_HoursLogged_Personal = "CL049592";
		public new const string _CL_HoursLogged_Vacation = "CL049590";
		public new const string _CL_HoursLogged_Worked = "CL049589";
		public new const string _CL_HoursLogged_Worked_GaldaLia = "CL049740";
		public new const string _CL_HoursLogged_Worked_Midwest = "CL049741";
		public new const string _CL_HoursLogged_Worked_Net = "CL049742";
		public new const string _CL_Month= "CL049618";
		public new const string _CL_MonthId = "CL049575";
		public new const string _CL_OpenState_TimeLog = "CL049667";
		public new const string _CL_WeekId = "CL049574";
		public new const string _CL_Year = "CL049576";

	// static data

		static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		/// <summary>
		/// Voter filter read by every GetDerivation_ method at the moment it runs. When it is
		/// nonzero, each subquery gains a "VoterId = FilterByVoterId" test. At 0 no voter test is
		/// added, so the sums cover all voters.
		/// </summary>
		public int		FilterByVoterId;

		/// <summary>
		/// The constructors accept only TrlCore_Context, so this cast holds for any instance built
		/// through them. It gives the derivations access to the typed context they pass to the SQL
		/// string helpers.
		/// </summary>
		new public TrlCore_Context context { get { return ((TrlCore_Context) base.context); } }
		/// <summary>
		/// A single static instance is returned for every object of this class, so whatever the
		/// base class stores in it is shared across all Date table instances.
		/// </summary>
		public override ExtCore_SqlTableStaticData StaticData { get { return(_StaticData); } }
		
#region DESCRIPTORS

// database columns

		protected ExtCore_DescBool			_OpenState_TimeLog;
			/// <summary>
			/// The descriptor is created on the first read of OpenState_TimeLog.
			/// LicenseCopyExactException is set only inside that creation branch, so it is applied
			/// once and then kept with the cached instance.
			/// </summary>
			[ColumnDescriptor]
			public new ExtCore_DescBool			OpenState_TimeLog  { get { if( _OpenState_TimeLog == null )
								{ _OpenState_TimeLog = CreateDescBool( _ID_OpenState_TimeLog, _CL_OpenState_TimeLog, "OpenState_TimeLog", true );
								  _OpenState_TimeLog.LicenseCopyExactException = true; }
							   return( _OpenState_TimeLog ); } }


		/// <summary>
		/// Date is the column every derivation correlates against: TimeAward and TimeLog rows are
		/// matched to this row through it. It is also the key that GetOpenState_TimeLog filters on.
		/// </summary>
		protected ExtCore_DescDateTime			_Date;
			[ColumnDescriptor]
			public new ExtCore_DescDateTime			Date  { get { if( _Date == null )
								{ _Date = CreateDescDateTime( _ID_Date, _CL_Date, "Date" ); }
							   return( _Date ); } }


		protected ExtCore_DescInteger			_DateId;
			/// <summary>
			/// DateId is built with CreateDescInteger_Identity rather than CreateDescInteger, and
			/// it is the only descriptor marked with IdentityKeyAttribute.
			/// </summary>
			[IdentityKeyAttribute]
			[ColumnDescriptor]
			public new ExtCore_DescInteger			DateId  { get { if( _DateId == null )
								{ _DateId = CreateDescInteger_Identity( _ID_DateId, _CL_DateId, "DateId" ); }
							   return( _DateId ); } }


		/// <summary>
		/// Day, DayOfWeek, DayOfYear, Month and the other plain integer columns all follow the same
		/// lazy pattern: create on first read, then return the cached field.
		/// </summary>
		protected ExtCore_DescInteger			_Day;
			[ColumnDescriptor]
			public new ExtCore_DescInteger			Day  { get { if( _Day == null )
								{ _Day = CreateDescInteger( _ID_Day, _CL_Day, "Day" ); }
							   return( _Day ); } }


		protected ExtCore_DescInteger			_DayOfWeek;
			[ColumnDescriptor]
			public new ExtCore_DescInteger			DayOfWeek  { get { if( _DayOfWeek == null )
								{ _DayOfWeek = CreateDescInteger( _ID_DayOfWeek, _CL_DayOfWeek, "DayOfWeek" ); }
							   return( _DayOfWeek ); } }


		protected ExtCore_DescInteger			_DayOfYear;
			[ColumnDescriptor]
			public new ExtCore_DescInteger			DayOfYear  { get { if( _DayOfYear == null )
								{ _DayOfYear = CreateDescInteger( _ID_DayOfYear, _CL_DayOfYear, "DayOfYear" ); }
							   return( _DayOfYear ); } }


		/// <summary>
		/// A virtual column: the descriptor is given GetDerivation_HoursAvailable_Personal as a
		/// delegate rather than an SQL string. The SQL text is therefore built whenever that
		/// delegate is invoked, using the FilterByVoterId value at that time.
		/// </summary>
		protected ExtCore_DescDecimal			_HoursAvailable_Personal;
			[VirtualColumnDescriptor]
			public new ExtCore_DescDecimal			HoursAvailable_Personal { get { if( _HoursAvailable_Personal == null )
								{ _HoursAvailable_Personal = CreateDescDecimal( _ID_HoursAvailable_Personal,	
											_CL_HoursAvailable_Personal, "HoursAvailable_Personal",
											2, GetDerivation_HoursAvailable_Personal ); }
							   return( _HoursAvailable_Personal ); } }

		/// <summary>
		/// Same as HoursAvailable_Personal except that the delegate filters on time type 49551
		/// instead of 49552.
		/// </summary>
		protected ExtCore_DescDecimal			_HoursAvailable_Vacation;
			[VirtualColumnDescriptor]
			public new ExtCore_DescDecimal			HoursAvailable_Vacation	{ get { if( _HoursAvailable_Vacation == null )
								{ _HoursAvailable_Vacation = CreateDescDecimal( _ID_HoursAvailable_Vacation,	
											_CL_HoursAvailable_Vacation, "HoursAvailable_Vacation",
											2, GetDerivation_HoursAvailable_Vacation ); }
							   return( _HoursAvailable_Vacation ); } }


		/// <summary>
		/// Backed by a same-day sum of TimeAward hours, unlike HoursAvailable_Personal, which sums
		/// every award up to and including the row's date.
		/// </summary>
		protected ExtCore_DescDecimal			_HoursAwarded_Personal;
			[VirtualColumnDescriptor]
			public new ExtCore_DescDecimal			HoursAwarded_Personal	{ get { if( _HoursAwarded_Personal == null )
								{ _HoursAwarded_Personal = CreateDescDecimal( _ID_HoursAwarded_Personal,	
											_CL_HoursAwarded_Personal, "HoursAwarded_Personal",
											2, GetDerivation_HoursAwarded_Personal ); }
							   return( _HoursAwarded_Personal ); } }


		protected ExtCore_DescDecimal			_HoursAwarded_Vacation;
			[VirtualColumnDescriptor]
			public new ExtCore_DescDecimal			HoursAwarded_Vacation	{ get { if( _HoursAwarded_Vacation == null )
								{ _HoursAwarded_Vacation = CreateDescDecimal( _ID_HoursAwarded_Vacation,	
											_CL_HoursAwarded_Vacation, "HoursAwarded_Vacation",
											2, GetDerivation_HoursAwarded_Vacation ); }
							   return( _HoursAwarded_Vacation ); } }


		/// <summary>
		/// HoursLogged sums TimeLog hours of every time type; it narrows only by date, voter and
		/// three excluded project ids.
		/// </summary>
		protected ExtCore_DescDecimal			_HoursLogged;
			[VirtualColumnDescriptor]
			public new ExtCore_DescDecimal			HoursLogged  { get { if( _HoursLogged == null )
								{ _HoursLogged = CreateDescDecimal( _ID_HoursLogged,	
											_CL_HoursLogged, "HoursLogged",
											2, GetDerivation_HoursLogged ); }
							   return( _HoursLogged ); } }


		protected ExtCore_DescDecimal			_HoursLogged_Holiday;
			[VirtualColumnDescriptor]
			public new ExtCore_DescDecimal			HoursLogged_Holiday  { get { if( _HoursLogged_Holiday == null )
								{ _HoursLogged_Holiday = CreateDescDecimal( _ID_HoursLogged_Holiday,	
											_CL_HoursLogged_Holiday, "HoursLogged_Holiday",
											2, GetDerivation_HoursLogged_Holiday ); }
							   return( _HoursLogged_Holiday ); } }


		protected ExtCore_DescDecimal			_HoursLogged_Other;
			[VirtualColumnDescriptor]
			public new ExtCore_DescDecimal			HoursLogged_Other  { get { if( _HoursLogged_Other == null )
								{ _HoursLogged_Other = CreateDescDecimal( _ID_HoursLogged_Other,	
											_CL_HoursLogged_Other, "HoursLogged_Other",
											2, GetDerivation_HoursLogged_Other ); }
							   return( _HoursLogged_Other ); } }


		protected ExtCore_DescDecimal			_HoursLogged_Personal;
			[VirtualColumnDescriptor]
			public new ExtCore_DescDecimal			HoursLogged_Personal	{ get { if( _HoursLogged_Personal == null )
								{ _HoursLogged_Personal = CreateDescDecimal( _ID_HoursLogged_Personal,	
											_CL_HoursLogged_Personal, "HoursLogged_Personal",
											2, GetDerivation_HoursLogged_Personal ); }
							   return( _HoursLogged_Personal ); } }


		protected ExtCore_DescDecimal			_HoursLogged_Vacation;
			[VirtualColumnDescriptor]
			public new ExtCore_DescDecimal			HoursLogged_Vacation	{ get { if( _HoursLogged_Vacation == null )
								{ _HoursLogged_Vacation = CreateDescDecimal( _ID_HoursLogged_Vacation,	
											_CL_HoursLogged_Vacation, "HoursLogged_Vacation",
											2, GetDerivation_HoursLogged_Vacation ); }
							   return( _HoursLogged_Vacation ); } }


		protected ExtCore_DescDecimal			_HoursLogged_Worked;
			[VirtualColumnDescriptor]
			public new ExtCore_DescDecimal			HoursLogged_Worked	{ get { if( _HoursLogged_Worked == null )
								{ _HoursLogged_Worked = CreateDescDecimal( _ID_HoursLogged_Worked,	
											_CL_HoursLogged_Worked, "HoursLogged_Worked",
											2, GetDerivation_HoursLogged_Worked ); }
							   return( _HoursLogged_Worked ); } }


		/// <summary>
		/// GaldaLia, Midwest and Net all sum TimeLog rows of time type 49549 but differ in their
		/// project tests; see their derivations.
		/// </summary>
		protected ExtCore_DescDecimal			_HoursLogged_Worked_GaldaLia;
			[VirtualColumnDescriptor]
			public new ExtCore_DescDecimal			HoursLogged_Worked_GaldaLia	{ get { if( _HoursLogged_Worked_GaldaLia == null )
								{ _HoursLogged_Worked_GaldaLia = CreateDescDecimal( _ID_HoursLogged_Worked_GaldaLia,	
											_CL_HoursLogged_Worked_GaldaLia, "HoursLogged_Worked_GaldaLia",
											2, GetDerivation_HoursLogged_Worked_GaldaLia ); }
							   return( _HoursLogged_Worked_GaldaLia ); } }


		protected ExtCore_DescDecimal			_HoursLogged_Worked_Midwest;
			[VirtualColumnDescriptor]
			public new ExtCore_DescDecimal			HoursLogged_Worked_Midwest	{ get { if( _HoursLogged_Worked_Midwest == null )
								{ _HoursLogged_Worked_Midwest = CreateDescDecimal( _ID_HoursLogged_Worked_Midwest,	
											_CL_HoursLogged_Worked_Midwest, "HoursLogged_Worked_Midwest",
											2, GetDerivation_HoursLogged_Worked_Midwest ); }
							   return( _HoursLogged_Worked_Midwest ); } }
 
		protected ExtCore_DescDecimal			_HoursLogged_Worked_Net;
			[VirtualColumnDescriptor]
			public new ExtCore_DescDecimal			HoursLogged_Worked_Net	{ get { if( _HoursLogged_Worked_Net == null )
								{ _HoursLogged_Worked_Net = CreateDescDecimal( _ID_HoursLogged_Worked_Net,	
											_CL_HoursLogged_Worked_Net, "HoursLogged_Worked_Net",
											2, GetDerivation_HoursLogged_Worked_Net ); }
							   return( _HoursLogged_Worked_Net ); } }


		/// <summary>
		/// Month, MonthId, WeekId and Year are stored integers; MonthId, WeekId and Year are also
		/// tied to other tables by DefineConstraints.
		/// </summary>
		protected ExtCore_DescInteger			_Month;
			[ColumnDescriptor]
			public new ExtCore_DescInteger			Month  { get { if( _Month == null )
								{ _Month = CreateDescInteger( _ID_Month, _CL_Month, "Month" ); }
							   return( _Month ); } }


		protected ExtCore_DescInteger			_MonthId;
			[ColumnDescriptor]
			public new ExtCore_DescInteger			MonthId  { get { if( _MonthId == null )
								{ _MonthId = CreateDescInteger( _ID_MonthId, _CL_MonthId, "MonthId" ); }
							   return( _MonthId ); } }


		protected ExtCore_DescInteger			_WeekId;
			[ColumnDescriptor]
			public new ExtCore_DescInteger			WeekId  { get { if( _WeekId == null )
								{ _WeekId = CreateDescInteger( _ID_WeekId, _CL_WeekId, "WeekId" ); }
							   return( _WeekId ); } }


		protected ExtCore_DescInteger			_Year;
			[ColumnDescriptor]
			public new ExtCore_DescInteger			Year  { get { if( _Year == null )
								{ _Year = CreateDescInteger( _ID_Year, _CL_Year, "Year" ); }
							   return( _Year ); } }

#endregion

#region CONSTRUCTOR

		/// <summary>
		/// All four constructors only forward to the matching base constructor; descriptors are not
		/// created here but on first property read.
		/// </summary>
		public TrlCore_SqlTable_Date( TrlCore_Context context )
			: base( context )
		{
		}

		public TrlCore_SqlTable_Date( TrlCore_Context context, bool flgSelect )
			: base( context, flgSelect )
		{
		}

		public TrlCore_SqlTable_Date( TrlCore_Context context, ExtCore_SqlDatabase sqldatabase )
			: base( context, sqldatabase )
		{
		}

		public TrlCore_SqlTable_Date( TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect )
			: base( context, sqldatabase, flgSelect )
		{
		}

#endregion

#region CREATE DESCRIPTORS

		/// <summary>
		/// Left empty because each descriptor is created lazily by its property getter.
		/// </summary>
		public override void CreateDescriptors()
		{
		}

#endregion

#region CREATE TABLE EXTENSION

		/// <summary>
		/// The null check means that once _TableExtension has been set, later calls skip the
		/// lookup. The instance is requested from the context's global TableExtensions by passing
		/// this table.
		/// </summary>
		public override void CreateTableExtension()
		{
			if( _TableExtension == null )
				context.global.TableExtensions.GetInstance_Date( this );
		}

#endregion

#region DEFINE CONSTRAINTS

		public override void DefineConstraints()
		{
			// Foreign keys tie WeekId, MonthId and Year to named columns of three other tables, so
			// a date row's week, month and year values must exist there.
			DefineConstraint_Foreign( WeekId, "TB049569", "CL049580" );
			DefineConstraint_Foreign( MonthId, "TB049570", "CL049584" );
			DefineConstraint_Foreign( Year, "TB049571", "CL049588" );

			// Unique on Date, so no calendar date appears twice. This is why GetOpenState_TimeLog
			// can look up a single row by date alone.
			DefineConstraint_Unique( Date );
		}

#endregion

#region VIRTUAL COLUMN DERIVATIONS
		/// <summary>
		/// Returns "(awarded - taken)" for time type 49552 as running totals. Both sums include
		/// every row dated on or before this row's Date, and each is wrapped in ISNULL(...,0.0), so
		/// a date with no rows yields 0 rather than NULL. Example: 40 hours awarded and 16 logged
		/// up to the date gives (40 - 16) = 24.
		/// </summary>
		public string GetDerivation_HoursAvailable_Personal()
		{
			// total hours awarded time type Personal
			string subSql1, subSql2, whereClause;

			// These table objects are built only to supply column names and FROM clauses for the
			// subqueries; nothing is read through them.
			TrlCore_SqlTable_TimeAward timeAward = new TrlCore_SqlTable_TimeAward( this.context );
			TrlCore_SqlTable_TimeLog timeLog = new TrlCore_SqlTable_TimeLog( this.context );

			// Relates the other table's Date column to this table's Date column, which makes the
			// subquery correlated: it is evaluated per date row.
			whereClause = StringFromRelation( context, timeAward.Date, "<=", Date );
			whereClause = StringFromRelationAnd( context, whereClause, timeAward.TimeTypeId, "=", 49552 );

			if( this.FilterByVoterId != 0 )
				whereClause = StringFromRelationAnd( context, whereClause, timeAward.VoterId, "=", this.FilterByVoterId );

			// ISNULL turns the NULL that SUM returns over zero rows into 0.0, so the subtraction
			// below never yields NULL just because one side has no rows.
			subSql1 = "(ISNULL((SELECT SUM (" + timeAward.Hours.SqlColName + ") " + timeAward.GetSql_FromClause() + " WHERE " + whereClause + "),0.0))";

			// total hours taken time type Personal
			whereClause = StringFromRelation( context, timeLog.Date, "<=", Date );
			whereClause = StringFromRelationAnd( context, whereClause, timeLog.TimeTypeId, "=", 49552 );

			if( this.FilterByVoterId != 0 )
				whereClause = StringFromRelationAnd( context, whereClause, timeLog.VoterId, "=", this.FilterByVoterId );

			subSql2 = "(ISNULL((SELECT SUM (" + timeLog.Hours.SqlColName + ") " + timeLog.GetSql_FromClause() + " WHERE " + whereClause + "),0.0))";

			// derivation
			return( "(" + subSql1 + " - " + subSql2 + ")" );
		}

		/// <summary>
		/// Identical in shape to GetDerivation_HoursAvailable_Personal, with time type 49551 on
		/// both the award and the log sums.
		/// </summary>
		public string GetDerivation_HoursAvailable_Vacation()
		{
			// total hours awarded time type Vacation
			string subSql1, subSql2, whereClause;

			TrlCore_SqlTable_TimeAward timeAward = new TrlCore_SqlTable_TimeAward( this.context );
			TrlCore_SqlTable_TimeLog timeLog = new TrlCore_SqlTable_TimeLog( this.context );

			whereClause = StringFromRelation( context, timeAward.Date, "<=", Date );
			whereClause = StringFromRelationAnd( context, whereClause, timeAward.TimeTypeId, "=", 49551 );

			if( this.FilterByVoterId != 0 )
				whereClause = StringFromRelationAnd( context, whereClause, timeAward.VoterId, "=", this.FilterByVoterId );

			subSql1 = "(ISNULL((SELECT SUM (" + timeAward.Hours.SqlColName + ") " + timeAward.GetSql_FromClause() + " WHERE " + whereClause + "),0.0))";

			// total hours taken time type Vacation
			whereClause = StringFromRelation( context, timeLog.Date, "<=", Date );
			whereClause = StringFromRelationAnd( context, whereClause, timeLog.TimeTypeId, "=", 49551 );

			if( this.FilterByVoterId != 0 )
				whereClause = StringFromRelationAnd( context, whereClause, timeLog.VoterId, "=", this.FilterByVoterId );

			subSql2 = "(ISNULL((SELECT SUM (" + timeLog.Hours.SqlColName + ") " + timeLog.GetSql_FromClause() + " WHERE " + whereClause + "),0.0))";

			// derivation
			return( "(" + subSql1 + " - " + subSql2 + ")" );
		}

		/// <summary>
		/// Sums TimeAward hours dated exactly on this row's Date for time type 49552. There is no
		/// ISNULL wrapper, so a date with no matching awards yields NULL, not 0.
		/// </summary>
		public string GetDerivation_HoursAwarded_Personal()
		{
			// sum of all time awarded for time type personal

			TrlCore_SqlTable_TimeAward timeAward = new TrlCore_SqlTable_TimeAward( this.context );

			string whereClause = StringFromRelation( context, timeAward.Date, "=", Date );
			whereClause = StringFromRelationAnd( context, whereClause, timeAward.TimeTypeId, "=", 49552 );

			if( this.FilterByVoterId != 0 )
				whereClause = StringFromRelationAnd( context, whereClause, timeAward.VoterId, "=", this.FilterByVoterId );

			return( "(SELECT SUM (" + timeAward.Hours.SqlColName + ") " + timeAward.GetSql_FromClause() + " WHERE " + whereClause + ")" );
		}

		/// <summary>
		/// Same as GetDerivation_HoursAwarded_Personal with time type 49551; it yields NULL on a
		/// date with no matching awards.
		/// </summary>
		public string GetDerivation_HoursAwarded_Vacation()
		{
			// sum of all time awarded for time type vacation

			TrlCore_SqlTable_TimeAward timeAward = new TrlCore_SqlTable_TimeAward( this.context );

			string whereClause = StringFromRelation( context, timeAward.Date, "=", Date );
			whereClause = StringFromRelationAnd( context, whereClause, timeAward.TimeTypeId, "=", 49551 );

			if( this.FilterByVoterId != 0 )
				whereClause = StringFromRelationAnd( context, whereClause, timeAward.VoterId, "=", this.FilterByVoterId );

			return( "(SELECT SUM (" + timeAward.Hours.SqlColName + ") " + timeAward.GetSql_FromClause() + " WHERE " + whereClause + ")" );
		}

		/// <summary>
		/// No time type test: all TimeLog rows on the date count except those with ProjectId 2, 17
		/// or 3. Without ISNULL, a date with no remaining rows gives NULL.
		/// </summary>
		public string GetDerivation_HoursLogged()
		{
			// sum of all time logged for voter
			TrlCore_SqlTable_TimeLog timeLog = new TrlCore_SqlTable_TimeLog( this.context );

			string whereClause = StringFromRelation( context, timeLog.Date, "=", Date );

			if( this.FilterByVoterId != 0 )
				whereClause = StringFromRelationAnd( context, whereClause, timeLog.VoterId, "=", this.FilterByVoterId );

			whereClause = StringFromRelationAnd( context, whereClause, timeLog.ProjectId, "<>", 2 );
			whereClause = StringFromRelationAnd( context, whereClause, timeLog.ProjectId, "<>", 17 );
			whereClause = StringFromRelationAnd( context, whereClause, timeLog.ProjectId, "<>", 3 );

			return( "(SELECT SUM (" + timeLog.Hours.SqlColName + ") " + timeLog.GetSql_FromClause() + " WHERE " + whereClause + ")" );
		}

		/// <summary>
		/// Exact-date sum of TimeLog hours for time type 49550, optionally per voter; it yields
		/// NULL when nothing matches.
		/// </summary>
		public string GetDerivation_HoursLogged_Holiday()
		{
			// sum of all time logged for voter time type holiday

			TrlCore_SqlTable_TimeLog timeLog = new TrlCore_SqlTable_TimeLog( this.context );

			string whereClause = StringFromRelation( context, timeLog.Date, "=", Date );
			whereClause = StringFromRelationAnd( context, whereClause, timeLog.TimeTypeId, "=", 49550 );

			if( this.FilterByVoterId != 0 )
				whereClause = StringFromRelationAnd( context, whereClause, timeLog.VoterId, "=", this.FilterByVoterId );

			return( "(SELECT SUM (" + timeLog.Hours.SqlColName + ") " + timeLog.GetSql_FromClause() + " WHERE " + whereClause + ")" );
		}

		/// <summary>
		/// Exact-date sum of TimeLog hours for time type 49553, optionally per voter; it yields
		/// NULL when nothing matches.
		/// </summary>
		public string GetDerivation_HoursLogged_Other()
		{
			// sum of all time logged for voter time type other

			TrlCore_SqlTable_TimeLog timeLog = new TrlCore_SqlTable_TimeLog( this.context );

			string whereClause = StringFromRelation( context, timeLog.Date, "=", Date );
			whereClause = StringFromRelationAnd( context, whereClause, timeLog.TimeTypeId, "=", 49553 );

			if( this.FilterByVoterId != 0 )
				whereClause = StringFromRelationAnd( context, whereClause, timeLog.VoterId, "=", this.FilterByVoterId );

			return( "(SELECT SUM (" + timeLog.Hours.SqlColName + ") " + timeLog.GetSql_FromClause() + " WHERE " + whereClause + ")" );
		}

		/// <summary>
		/// Exact-date sum for time type 49552. It is the same-day counterpart of the taken side in
		/// GetDerivation_HoursAvailable_Personal, which uses "&lt;=" instead of "=".
		/// </summary>
		public string GetDerivation_HoursLogged_Personal()
		{
			// sum of all time logged for voter time type personal

			TrlCore_SqlTable_TimeLog timeLog = new TrlCore_SqlTable_TimeLog( this.context );

			string whereClause = StringFromRelation( context, timeLog.Date, "=", Date );
			whereClause = StringFromRelationAnd( context, whereClause, timeLog.TimeTypeId, "=", 49552 );

			if( this.FilterByVoterId != 0 )
				whereClause = StringFromRelationAnd( context, whereClause, timeLog.VoterId, "=", this.FilterByVoterId );

			return( "(SELECT SUM (" + timeLog.Hours.SqlColName + ") " + timeLog.GetSql_FromClause() + " WHERE " + whereClause + ")" );
		}

		/// <summary>
		/// Exact-date sum for time type 49551, the same type used by the vacation award and
		/// available derivations.
		/// </summary>
		public string GetDerivation_HoursLogged_Vacation()
		{
			// sum of all time logged for voter time type vacation

			TrlCore_SqlTable_TimeLog timeLog = new TrlCore_SqlTable_TimeLog( this.context );

			string whereClause = StringFromRelation( context, timeLog.Date, "=", Date );
			whereClause = StringFromRelationAnd( context, whereClause, timeLog.TimeTypeId, "=", 49551 );

			if( this.FilterByVoterId != 0 )
				whereClause = StringFromRelationAnd( context, whereClause, timeLog.VoterId, "=", this.FilterByVoterId );

			return( "(SELECT SUM (" + timeLog.Hours.SqlColName + ") " + timeLog.GetSql_FromClause() + " WHERE " + whereClause + ")" );
		}

		/// <summary>
		/// Time type 49549 limited to ProjectId 3. Example for one date with type 49549 rows of 5h
		/// on project 3, 2h on project 2 and 1h on project 9: this gives 5, Midwest gives 2, Net
		/// gives 1, and GaldaLia gives 8.
		/// </summary>
		public string GetDerivation_HoursLogged_Worked()
		{
			// sum of all time logged for voter by time type worked

			TrlCore_SqlTable_TimeLog timeLog = new TrlCore_SqlTable_TimeLog( this.context );

			string whereClause = StringFromRelation( context, timeLog.Date, "=", Date );
			whereClause = StringFromRelationAnd( context, whereClause, timeLog.TimeTypeId, "=", 49549 );

			if( this.FilterByVoterId != 0 )
				whereClause = StringFromRelationAnd( context, whereClause, timeLog.VoterId, "=", this.FilterByVoterId );

			whereClause = StringFromRelationAnd( context, whereClause, timeLog.ProjectId, "=", 3 );

			return( "(SELECT SUM (" + timeLog.Hours.SqlColName + ") " + timeLog.GetSql_FromClause() + " WHERE " + whereClause + ")" );
		}

		/// <summary>
		/// Same time type and voter filter as GetDerivation_HoursLogged_Worked, but with no project
		/// test, so every project's hours for type 49549 on the date are summed.
		/// </summary>
		public string GetDerivation_HoursLogged_Worked_GaldaLia()
		{
			// sum of all time logged for voter by time type worked
			TrlCore_SqlTable_TimeLog timeLog = new TrlCore_SqlTable_TimeLog( this.context );

			string whereClause = StringFromRelation( context, timeLog.Date, "=", Date );
			whereClause = StringFromRelationAnd( context, whereClause, timeLog.TimeTypeId, "=", 49549 );

			if( this.FilterByVoterId != 0 )
				whereClause = StringFromRelationAnd( context, whereClause, timeLog.VoterId, "=", this.FilterByVoterId );

			return( "(SELECT SUM (" + timeLog.Hours.SqlColName + ") " + timeLog.GetSql_FromClause() + " WHERE " + whereClause + ")" );
		}

		public string GetDerivation_HoursLogged_Worked_Midwest()
		{
			// sum of all time logged for voter by time type worked

			TrlCore_SqlTable_TimeLog timeLog = new TrlCore_SqlTable_TimeLog( this.context );

			string whereClause = StringFromRelation( context, timeLog.Date, "=", Date );
			whereClause = StringFromRelationAnd( context, whereClause, timeLog.TimeTypeId, "=", 49549 );

			if( this.FilterByVoterId != 0 )
				whereClause = StringFromRelationAnd( context, whereClause, timeLog.VoterId, "=", this.FilterByVoterId );

			// StringFromInAnd adds a membership test on ProjectId, so only rows whose project is 2
			// or 17 are summed.
			List<int> projToIdList = new List<int>();
			projToIdList.Add( 2 );
			projToIdList.Add( 17 );

			whereClause = StringFromInAnd( context, whereClause, timeLog.ProjectId, projToIdList );

			return( "(SELECT SUM (" + timeLog.Hours.SqlColName + ") " + timeLog.GetSql_FromClause() + " WHERE " + whereClause + ")" );
		}

		/// <summary>
		/// Uses the same three excluded project ids as GetDerivation_HoursLogged, but also requires
		/// time type 49549. It therefore covers the type 49549 rows that neither Worked (project 3)
		/// nor Midwest (projects 2 and 17) count.
		/// </summary>
		public string GetDerivation_HoursLogged_Worked_Net()
		{
			// sum of all time logged for voter by time type worked

			TrlCore_SqlTable_TimeLog timeLog = new TrlCore_SqlTable_TimeLog( this.context );

			string whereClause = StringFromRelation( context, timeLog.Date, "=", Date );
			whereClause = StringFromRelationAnd( context, whereClause, timeLog.TimeTypeId, "=", 49549 );

			if( this.FilterByVoterId != 0 )
				whereClause = StringFromRelationAnd( context, whereClause, timeLog.VoterId, "=", this.FilterByVoterId );

			whereClause = StringFromRelationAnd( context, whereClause, timeLog.ProjectId, "<>", 2 );
			whereClause = StringFromRelationAnd( context, whereClause, timeLog.ProjectId, "<>", 17 );
			whereClause = StringFromRelationAnd( context, whereClause, timeLog.ProjectId, "<>", 3 );

			return( "(SELECT SUM (" + timeLog.Hours.SqlColName + ") " + timeLog.GetSql_FromClause() + " WHERE " + whereClause + ")" );
		}
#endregion

		/// <summary>
		/// Reads the OpenState_TimeLog flag for one calendar day using a fresh table object on the
		/// caller's connection. Only the date part of datetime is compared, so 14:30 on a day
		/// matches that day's row.
		/// </summary>
		public static Boolean GetOpenState_TimeLog( TrlCore_Context context, ExtCore_SqlConn sqlconn, DateTime datetime )
		{
			TrlCore_SqlTable_Date		date = new TrlCore_SqlTable_Date( context );

			// Only this one column is selected, so only OpenState_TimeLog.Data is filled by the
			// read below.
			date.SelectColumn( date.OpenState_TimeLog );
			date.AltWhere( date.Date, "=", datetime.Date );

			// Any nonzero result from SqlReadConditional makes the method return false without
			// touching the descriptor's data.
			if( date.SqlReadConditional( sqlconn ) != 0 )
				return( false );

			return( date.OpenState_TimeLog.Data );
		}

#region DEFINE REFLECTION INFO
		/// <summary>
		/// Uses the runtime type, so a subclass's properties and fields are included. The fields
		/// cover public and non-public instance members, which reaches the protected descriptor
		/// fields above.
		/// </summary>
		[AutoUpdate]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() =>
			(GetType().GetProperties(), GetType().GetFields( BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance ) );
		/// <summary>
		/// Registers no table references for this table.
		/// </summary>
		[AutoUpdate]
		public override void RegisterTableReferences()
		{
		}

#endregion

#region DEFINE TABLE

		/// <summary>
		/// Table name, numeric id, view and display names and build type are fixed here. SkipExport
		/// is set before SqlInitialize.
		/// </summary>
		public override void SetTableInfo()
		{
			TableName = "TB049568";
			TableId = 49568;
			ViewName = "viewDate";
			DisplayName = "Date";
			SymbolicName = "Date";
			TriggersSupplied = true;
			TableBuildType = 45808;

			SkipExport = true;

			// Called last, after all the fields above are assigned, so the initialization runs
			// with the table's names and ids already in place.
			SqlInitialize();
		}

#endregion

#region UPGRADE

		/// <summary>
		/// Contents are upgraded only through the base class's license-based routine; this table
		/// adds no upgrade steps of its own.
		/// </summary>
		public override void UpgradeContents()
		{
			base.UpgradeContents_FromLicense();
		}
#endregion
	}
}
