/*
 * Maps a time log table for the ExtCore SQL layer. Each column is described by a descriptor
 * property that is created on first access, while overrides supply the table's names, foreign-key
 * constraints, indexes and search joins. Join methods attach related tables to reference fields,
 * each at most once per instance, and GetTableInstance or JoinSearchTables build the usual join
 * set before columns are selected. Static clock routines close a voter's open period, split it
 * into two rows when it crosses midnight, and do their writes inside one audit transaction while
 * keeping an optional grid table in step. An open period is a row with time type 49549 and a null
 * end time, which the filtered unique index and the clocked-in lookups rely on.
 */
using ExtCore;
using System;
using System.Reflection;
namespace TrlCore
{
  /// <summary>
  /// Table Description: Time Log
  /// Source Table:      TB049536
  /// </summary>
  [AutoUpdate]
  [SqlTable]

  public class TrlCore_SqlTable_TimeLog: TrlCore_SqlTable
  {
    /// <summary>
    /// Hides the base context with the derived context type through a cast, so members such as
    /// global.SupportTimeLogEvents and global.TableExtensions can be reached; the cast throws if
    /// the base holds a context of another type.
    /// </summary>
    public new TrlCore_Context context { get { return (TrlCore_Context) base.context; } }
    /// <summary>
    /// Every instance returns the same static _StaticData object, so whatever the base layer keeps
    /// there is shared by all time log table instances.
    /// </summary>
    public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

    /// <summary>
    /// The four constructors only forward to the base; the flgSelect and sqldatabase overloads pass
    /// those arguments on unchanged.
    /// </summary>
    public TrlCore_SqlTable_TimeLog(TrlCore_Context context) : base(context) {
    }
    public TrlCore_SqlTable_TimeLog(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) {
    }
    public TrlCore_SqlTable_TimeLog(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) {
    }
    public TrlCore_SqlTable_TimeLog(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) {
    }

    /// <summary>
    /// Builds the join set used for searching. The event join is added only when time log events
    /// are supported, and the project, category, task and client voter joins only under a license
    /// database, while the time type and owning voter with household are always joined. Each join
    /// method throws on a second call, so run this once on an instance that has no joins yet, not
    /// after GetTableInstance.
    /// </summary>
    public override void JoinSearchTables() {
    if (context.global.SupportTimeLogEvents) {
      JoinOuter_Event();
      sqlevent.LinksEnabled = true;
    }

    if (sqldatabase.IsLicense) {
      JoinOuter_Project();
      JoinOuter_ProjectCategory();
    }

    Join_TimeType();

    if (sqldatabase.IsLicense) {
      JoinOuter_Task();
      sqltask.LinksEnabled = true;
    }

    Join_Voter();
      sqlvoter.LinksEnabled = true;
      // The household join hangs off the voter table, so it can only be added after Join_Voter has
      // set sqlvoter.
      sqlvoter.JoinOuter_Household();
      sqlvoter.sqlhousehold.LinksEnabled = true;

    if (sqldatabase.IsLicense) {
      // The organization and meta database joins are chained from the client voter table, so
      // JoinOuter_ClientVoter must come first; all three are outer, so rows without a client still
      // come back.
      JoinOuter_ClientVoter();
      sqlvoterClient.JoinOuter_Organization();
      sqlvoterClient.sqlorg.JoinOuter_MetaDatabase();
    }
    }
    public override void CreateTableExtension() {
      // Asks the global extension registry for a time log extension only while _TableExtension is
      // null; once an extension is set, the call does nothing.
      if (_TableExtension == null)
        context.global.TableExtensions.GetInstance_TimeLog(this);/* Table User Extensions */
    }
    /// <summary>
    /// Each single-column constraint ties a column here to a column of the named table. The FC
    /// constraints require a pair of values to occur together in one row of the referenced table;
    /// for example, FC3 requires TaskId and ProjectId to match a row's CL021503 and CL021531.
    /// </summary>
    public override void DefineConstraints() {
      /* Backward constraints */
      /*F1*/  DefineConstraint_Foreign (ProjectId, "TB049554", "CL049556");
      /*F2*/  DefineConstraint_Foreign (ProjectCategoryId, "TB021521", "CL021518");
      /*F3*/  DefineConstraint_Foreign (TimeTypeId, "TB049537", "CL049545");
      /*F4*/  DefineConstraint_Foreign (VoterId, "TB005498", "CL005500");
      /*F5*/  DefineConstraint_Foreign (ClientVoterId, "TB005498", "CL005500");
      /*F6*/  DefineConstraint_Foreign (TaskId, "TB021502", "CL021503");
      /*F7*/  DefineConstraint_Foreign (Date, "TB049568", "CL049573");
      /*FC1*/ DefineConstraint_Foreign (ProjectId, ProjectCategoryId, "TB021521", "CL021530", "CL021518");
      /*FC2*/ DefineConstraint_Foreign (TaskId, ClientVoterId, "TB021502", "CL021503", "CL049758");
      /*FC3*/ DefineConstraint_Foreign (TaskId, ProjectId, "TB021502", "CL021503", "CL021531");
      /*FC4*/ DefineConstraint_Foreign (TaskId, ProjectCategoryId, "TB021502", "CL021503", "CL021522");
      /*FC5*/ DefineConstraint_Foreign (VoterId, EventId, "TB011278", "CL011284", "CL011282");
    }
    /// <summary>
    /// Every index ends with TimeLogId, so rows with equal leading values are still ordered by
    /// their id.
    /// </summary>
    public override void DefineIndexes() {
      DefineIndex (Date, TimeLogId);
      DefineIndex (VoterId, StartTime, TimeLogId);
      DefineIndex (VoterId, EndTime, TimeLogId);
      DefineIndex (StartTime, TimeLogId);
      DefineIndex (EndTime, TimeLogId);
      DefineIndex (ClientVoterId, StartTime, TimeLogId);
      DefineIndex (TaskId, StartTime, TimeLogId);
      // Builds a filter from the EndTime IS NULL test and the TimeTypeId = 49549 relation through
      // StringFromRelationAnd. The unique index on VoterId then applies only to rows matching that
      // filter, which limits each voter to one open row of that type; this is why the clocked-in
      // lookups read a single record.
      string strFilter = StringFromRelationAnd (context, "(" + _CL_EndTime + " IS NULL)", _CL_TimeTypeId, "=", 49549);
      DefineIndex_Unique_Filtered (strFilter, VoterId);
    }
    public override void CreateDescriptors() {
    }
    /// <summary>
    /// Assigns the physical table name, numeric id, view name and display names first, then calls
    /// SqlInitialize last, after they are all in place.
    /// </summary>
    public override void SetTableInfo(){
      TableName = "TB049536";
      TableId = 49536;
      ViewName = "viewTimeLog";
      DisplayName = "Time Log";
      SymbolicName = "TimeLog";
      TriggersSupplied = true;
      SqlInitialize();
    }
    #region TrlCore_Descriptors

    /// <summary>
    /// Backing fields stay null until the matching property getter first creates the descriptor, so
    /// reading a field directly before its property has been used gives null.
    /// </summary>
    protected ExtCore_DescBool _Approved;
    protected ExtCore_DescDateTime _CreateTime;
    protected ExtCore_DescDateTime _Date;
    protected ExtCore_DescDateTime _EndTime;
    protected ExtCore_DescDateTime _StartTime;
    protected ExtCore_DescDecimal _Hours;
    protected ExtCore_DescInteger _ClientVoterId;
    protected ExtCore_DescInteger _EventId;
    protected ExtCore_DescInteger _MinutesDeducted;
    protected ExtCore_DescInteger _MinutesDiff;
    protected ExtCore_DescInteger _ProjectCategoryId;
    protected ExtCore_DescInteger _ProjectId;
    protected ExtCore_DescInteger _TaskId;
    protected ExtCore_DescInteger _TimeLogId;
    protected ExtCore_DescInteger _TimeTypeId;
    protected ExtCore_DescInteger _VoterId;
    protected ExtCore_DescString _Comment;
    protected ExtCore_DescString _DeductionReason;
    protected ExtCore_DescString _Resume;
    protected ExtCore_DescString _TimeLogYearMonth;

    /// <summary>
    /// The _ID_ numbers identify each column and the _CL_ strings are the physical column names.
    /// Each _CL_ value is "CL" plus the id padded to six digits (49664 gives CL049664), and the SQL
    /// derivations below hard-code some of these names.
    /// </summary>
    public const int _ID_Approved = 49664;
    public const int _ID_ClientVoterId = 49690;
    public const int _ID_Comment = 49544;
    public const int _ID_CreateTime = 49566;
    public const int _ID_Date = 49605;
    public const int _ID_DeductionReason = 49665;
    public const int _ID_EndTime = 49540;
    public const int _ID_EventId = 53746;
    public const int _ID_Hours = 49541;
    public const int _ID_MinutesDeducted = 49663;
    public const int _ID_MinutesDiff = 49567;
    public const int _ID_ProjectCategoryId = 49711;
    public const int _ID_ProjectId = 49557;
    public const int _ID_Resume = 49666;
    public const int _ID_StartTime = 49539;
    public const int _ID_TaskId = 49689;
    public const int _ID_TimeLogId = 49538;
    public const int _ID_TimeLogYearMonth = 53467;
    public const int _ID_TimeTypeId = 49543;
    public const int _ID_VoterId = 49542;

    public const string _CL_Approved = "CL049664";
    public const string _CL_ClientVoterId = "CL049690";
    public const string _CL_Comment = "CL049544";
    public const string _CL_CreateTime = "CL049566";
    public const string _CL_Date = "CL049605";
    public const string _CL_DeductionReason = "CL049665";
    public const string _CL_EndTime = "CL049540";
    public const string _CL_EventId = "CL053746";
    public const string _CL_Hours = "CL049541";
    public const string _CL_MinutesDeducted = "CL049663";
    public const string _CL_MinutesDiff = "CL049567";
    public const string _CL_ProjectCategoryId = "CL049711";
    public const string _CL_ProjectId = "CL049557";
    public const string _CL_Resume = "CL049666";
    public const string _CL_StartTime = "CL049539";
    public const string _CL_TaskId = "CL049689";
    public const string _CL_TimeLogId = "CL049538";
    public const string _CL_TimeLogYearMonth = "CL053467";
    public const string _CL_TimeTypeId = "CL049543";
    public const string _CL_VoterId = "CL049542";

    public int OwnerContactId;
    public string OwnerLastFirstMiddleName;
    public ExtCore_Delegate_NoParms EventHandler_Resume;
    public object SearchObject;
    /// <summary>
    /// Join targets stay null until the matching Join or JoinOuter method creates them. sqlvoter
    /// and sqlvoterClient are both voter tables, told apart in SQL by their TableNameAs aliases.
    /// </summary>
    public TrlCore_SqlTable_Event sqlevent;
    public TrlCore_SqlTable_Project sqlproject;
    public TrlCore_SqlTable_ProjectCategory sqlprojectcategory;
    public TrlCore_SqlTable_Task sqltask;
    public TrlCore_SqlTable_TimeType sqltimetype;
    public TrlCore_SqlTable_Voter sqlvoter;
    public TrlCore_SqlTable_Voter sqlvoterClient;

    #region ColumnBoolDescriptors
    /// <summary>
    /// Each descriptor getter builds its descriptor once, from the column id, physical name and
    /// property name, then returns the cached object on every later access.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescBool Approved{
      get {
        if (_Approved == null) {
          _Approved = CreateDescBool(_ID_Approved, _CL_Approved, "Approved");
        }
        return _Approved;
      }
    }
    #endregion
    #region ColumnDateTimeDescriptors
    /// <summary>
    /// CreateTime, StartTime and EndTime set LargeDateTime, but Date does not; StartTime and
    /// EndTime also default to the .NET "t" short time display pattern.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescDateTime CreateTime{
      get {
        if (_CreateTime == null) {
          _CreateTime = CreateDescDateTime(_ID_CreateTime, _CL_CreateTime, "CreateTime");
            _CreateTime.LargeDateTime = true;
        }
        return _CreateTime;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescDateTime Date{
      get {
        if (_Date == null) {
          _Date = CreateDescDateTime(_ID_Date, _CL_Date, "Date");
        }
        return _Date;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescDateTime EndTime{
      get {
        if (_EndTime == null) {
          _EndTime = CreateDescDateTime(_ID_EndTime, _CL_EndTime, "EndTime");
            _EndTime.LargeDateTime = true;
            _EndTime.DefaultDisplayFormat = "t";
        }
        return _EndTime;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescDateTime StartTime{
      get {
        if (_StartTime == null) {
          _StartTime = CreateDescDateTime(_ID_StartTime, _CL_StartTime, "StartTime");
            _StartTime.LargeDateTime = true;
            _StartTime.DefaultDisplayFormat = "t";
        }
        return _StartTime;
      }
    }
    #endregion
    #region ColumnDecimalDescriptors
    /// <summary>
    /// Hours is filled by CalculateHours_Static when the clock routines close a period, and the
    /// MinutesDiff derivation multiplies it by 60 for rows with no end time.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescDecimal Hours{
      get {
        if (_Hours == null) {
          _Hours = CreateDescDecimal(_ID_Hours, _CL_Hours, "Hours", 2);
        }
        return _Hours;
      }
    }
    #endregion
    #region ColumnIntegerDescriptors
    /// <summary>
    /// The optional links (client voter, event, project, category and task) allow null, which
    /// matches their outer joins; VoterId and TimeTypeId do not allow null and use inner joins.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescInteger ClientVoterId{
      get {
        if (_ClientVoterId == null) {
          _ClientVoterId = CreateDescInteger(_ID_ClientVoterId, _CL_ClientVoterId, "ClientVoterId");
          _ClientVoterId.NullAllowed = true;
        }
        return _ClientVoterId;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescInteger EventId{
      get {
        if (_EventId == null) {
          _EventId = CreateDescInteger(_ID_EventId, _CL_EventId, "EventId");
          _EventId.NullAllowed = true;
        }
        return _EventId;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescInteger MinutesDeducted{
      get {
        if (_MinutesDeducted == null) {
          _MinutesDeducted = CreateDescInteger(_ID_MinutesDeducted, _CL_MinutesDeducted, "MinutesDeducted");
        }
        return _MinutesDeducted;
      }
    }
    /// <summary>
    /// virtual column
    /// </summary>
    [VirtualColumnDescriptor]
    public ExtCore_DescInteger MinutesDiff{
      get {
        if (_MinutesDiff == null) {
          // Virtual column: the descriptor gets GetDerivation_MinutesDiff as its derivation, so
          // its value comes from that SQL expression.
          _MinutesDiff = CreateDescInteger(_ID_MinutesDiff, _CL_MinutesDiff, "MinutesDiff", GetDerivation_MinutesDiff);
        }
        return _MinutesDiff;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescInteger ProjectCategoryId{
      get {
        if (_ProjectCategoryId == null) {
          _ProjectCategoryId = CreateDescInteger(_ID_ProjectCategoryId, _CL_ProjectCategoryId, "ProjectCategoryId");
          _ProjectCategoryId.NullAllowed = true;
        }
        return _ProjectCategoryId;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescInteger ProjectId{
      get {
        if (_ProjectId == null) {
          _ProjectId = CreateDescInteger(_ID_ProjectId, _CL_ProjectId, "ProjectId");
          _ProjectId.NullAllowed = true;
        }
        return _ProjectId;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescInteger TaskId{
      get {
        if (_TaskId == null) {
          _TaskId = CreateDescInteger(_ID_TaskId, _CL_TaskId, "TaskId");
          _TaskId.NullAllowed = true;
        }
        return _TaskId;
      }
    }
    /// <summary>
    /// The identity key, created through the identity variant. The clock routines use its value to
    /// find the matching grid row and to target SqlUpdate.
    /// </summary>
    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger TimeLogId{
      get {
        if (_TimeLogId == null) {
          _TimeLogId = CreateDescInteger_Identity(_ID_TimeLogId, _CL_TimeLogId, "TimeLogId");
        }
        return _TimeLogId;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescInteger TimeTypeId{
      get {
        if (_TimeTypeId == null) {
          _TimeTypeId = CreateDescInteger(_ID_TimeTypeId, _CL_TimeTypeId, "TimeTypeId");
        }
        return _TimeTypeId;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescInteger VoterId{
      get {
        if (_VoterId == null) {
          _VoterId = CreateDescInteger(_ID_VoterId, _CL_VoterId, "VoterId");
        }
        return _VoterId;
      }
    }
    #endregion
    #region ColumnStringDescriptors
    [ColumnDescriptor]
    public ExtCore_DescString Comment{
      get {
        if (_Comment == null) {
          // The maximum lengths go to CreateDescString: 64000 for Comment here and 255 for
          // DeductionReason below.
          _Comment = CreateDescString(_ID_Comment, _CL_Comment, "Comment",  64000);
        }
        return _Comment;
      }
    }
    [ColumnDescriptor]
    public ExtCore_DescString DeductionReason{
      get {
        if (_DeductionReason == null) {
          _DeductionReason = CreateDescString(_ID_DeductionReason, _CL_DeductionReason, "DeductionReason",  255);
        }
        return _DeductionReason;
      }
    }
    /// <summary>
    /// virtual column
    /// </summary>
    [VirtualColumnDescriptor]
    public ExtCore_DescString Resume{
      get {
        if (_Resume == null) {
          // The extra argument is the SQL literal 'Resume', so every selected row carries that
          // text. The clock routines set Resume.Text to "Resume" on the rows they add to the grid,
          // so those rows match rows read from the database.
          _Resume = CreateDescString(_ID_Resume, _CL_Resume, "Resume", 255, "'Resume'");
        }
        return _Resume;
      }
    }
    /// <summary>
    /// virtual column
    /// </summary>
    [VirtualColumnDescriptor]
    public ExtCore_DescString TimeLogYearMonth{
      get {
        if (_TimeLogYearMonth == null) {
          // A size of 7 fits the year, slash and two-digit month that the derivation produces,
          // such as 2017/03.
          _TimeLogYearMonth = CreateDescString(_ID_TimeLogYearMonth, _CL_TimeLogYearMonth, "TimeLogYearMonth",  7, GetDerivation_TimelogYearMonth);
        }
        return _TimeLogYearMonth;
      }
    }
    #endregion
    #endregion
  public override void Correct(ExtCore_SqlConn sqlconn) {
  }
  #region ClockIn
  #region ClockInCalculation_Static

  /// <summary>
  /// calculates the hours worked during a single punch period after subtracting the specified breaks
  /// </summary>
  /// <param name="context">application context</param>
  /// <param name="datetimeStart">starting date and time</param>
  /// <param name="datetimeEnd">ending date and time</param>
  /// <param name="decMinutesDeducted">minutes of breaks taken</param>
  /// <param name="flgError">was there a calculation error?</param>
  /// <returns>hours worked calculation</returns>

  public static decimal CalculateHours_Static(TrlCore_Context context, DateTime datetimeStart,
    DateTime datetimeEnd, decimal decMinutesDeducted, out bool flgError) {
    // Takes the break off the end time, not off the span, then rejects a period whose adjusted end
    // falls before its start. Example: 08:00 to 12:30 with 30 minutes deducted moves the end to
    // 12:00, and a 4:00 span goes to GetHoursWithoutSeconds. Example: 08:00 to 08:20 with 30
    // deducted moves the end to 07:50, so flgError is true and 0 is returned. Equal start and end
    // give a zero span with no error.
    datetimeEnd = datetimeEnd.AddMinutes(-(double)decMinutesDeducted);
    if (datetimeEnd < datetimeStart) {
      flgError = true;
      return 0.0M; 
    }
    TimeSpan tspanDiff = datetimeEnd - datetimeStart;
    // The hours value itself comes from ExtCore_TimeSpan.GetHoursWithoutSeconds, which takes the
    // base ExtCore_Context, hence the cast.
    decimal decHours = ExtCore_TimeSpan.GetHoursWithoutSeconds((ExtCore_Context)context, tspanDiff);
    flgError = false;
    return decHours; 
  }
  #endregion
  #region ClockIn_WherePeriodSpansTwoDays

  /// <summary>
  /// handles a clock in request when the open period began on the previous day:
  /// the open period is closed at midnight, a period from midnight to the clock in time
  /// is added, and the new period is inserted
  /// </summary>
  /// <param name="context">application context</param>
  /// <param name="sqltimelogGrid">grid table that, if present, is updated with the changed rows</param>
  /// <param name="sqltimelogClockedIn">the record that is still clocked in</param>
  /// <param name="sqltimelogInsert">the record to insert</param>
  /// <param name="datetimeStart">the clock in time</param>
  
  public static void ClockIn_WherePeriodSpansTwoDays(TrlCore_Context context,
    TrlCore_SqlTable_TimeLog sqltimelogGrid, TrlCore_SqlTable_TimeLog sqltimelogClockedIn, 
    TrlCore_SqlTable_TimeLog sqltimelogInsert, DateTime datetimeStart) {
  // Every write below shares this sqlconn from BeginAuditTran. An exception thrown before
  // CommitAuditTran means the commit is never reached, so the changed rows are not committed by
  // this method.
  ExtCore_SqlConn sqlconn = null;
    sqltimelogClockedIn.BeginAuditTran(ref sqlconn, sqltimelogClockedIn.TableId,
      sqltimelogClockedIn.TimeLogId.Data, "Punch Out Operation");
    
    // When events are supported and the new row names an event, the event-voter link is made
    // first, on the same connection.
    if (context.global.SupportTimeLogEvents && sqltimelogInsert.EventId.Data != 0) {
      sqltimelogInsert.CreateVoterEventRecordIfMissing(sqlconn);
    }
  
    // Only a one-day crossing is handled: the open period's start date plus one day must equal the
    // clock-in date, otherwise this throws before any time log row changes. Example: a start at
    // 22:00 on the 4th with a clock-in at 06:15 on the 5th passes, but a clock-in on the 6th
    // throws.
    DateTime datetimePreStart = sqltimelogClockedIn.StartTime.Data.Date;
    if (datetimePreStart.AddDays(1.0) != datetimeStart.Date)
      throw new ExtCore_Exception();
    // The open row is closed at the midnight that begins the clock-in date. With a 22:00 start,
    // that gives 2 hours less the row's deducted minutes.
    sqltimelogClockedIn.EndTime.Data = datetimeStart.Date;
    bool flgError;
    decimal decHours = CalculateHours_Static(context, sqltimelogClockedIn.StartTime.Data,
      sqltimelogClockedIn.EndTime.Data, sqltimelogClockedIn.MinutesDeducted.Data, out flgError);
    if (flgError)
      throw new ExtCore_Exception();
    if (decHours < 0.0M)
      throw new ExtCore_Exception();
    sqltimelogClockedIn.Hours.Data = decHours;
    sqltimelogClockedIn.SqlUpdate(sqlconn, sqltimelogClockedIn.TimeLogId.Data);
    
    // The grid is optional. When it holds the closed row, that row's end, hours and MinutesDiff
    // are patched and written back with SetData; MinutesDiff is Hours times 60 cut to an int, so
    // 1.75 hours gives 105.
    if (sqltimelogGrid != null) {
      sqltimelogGrid.FindRow(sqltimelogClockedIn.TimeLogId.Data);
      if (sqltimelogGrid.drow != null) {
        sqltimelogGrid.EndTime.Data = sqltimelogClockedIn.EndTime.Data;
        sqltimelogGrid.Hours.Data = sqltimelogClockedIn.Hours.Data;
        sqltimelogGrid.MinutesDiff.Data = (int) (sqltimelogClockedIn.Hours.Data * 60M);
        sqltimelogGrid.SetData();
      }
    }
    
    // The same table object is reused for the part after midnight: date and start become midnight,
    // the end becomes the clock-in time, and deductions are cleared so the break counts only on
    // the first part. With a 06:15 clock-in, this row runs from 00:00 to 06:15.
    sqltimelogClockedIn.Date.Data = datetimeStart.Date;
    sqltimelogClockedIn.StartTime.Data = datetimeStart.Date;
    sqltimelogClockedIn.EndTime.Data = datetimeStart;
    sqltimelogClockedIn.MinutesDeducted.Data = 0;
    sqltimelogClockedIn.DeductionReason.Text = "";
    decHours = CalculateHours_Static(context, sqltimelogClockedIn.StartTime.Data,
      sqltimelogClockedIn.EndTime.Data, sqltimelogClockedIn.MinutesDeducted.Data, out flgError);
    if (flgError)
      throw new ExtCore_Exception();
    sqltimelogClockedIn.Hours.Data = decHours;
    // SqlInsert adds this as a second row instead of updating the first, so the period ends up as
    // one row on each date.
    sqltimelogClockedIn.SqlInsert(sqlconn);

    // Each grid row is built by SqlInitialize, copying the values, setting Include and then
    // CreateDataRow. The voter copy is skipped when the grid has no voter join, but the time type
    // copy dereferences sqltimetype on both tables.
    if (sqltimelogGrid != null) {
      sqltimelogGrid.SqlInitialize();
      sqltimelogGrid.CopySelected(sqltimelogClockedIn, true, false);
      sqltimelogGrid.MinutesDeducted.Data = 0;
      sqltimelogGrid.Resume.Text = "Resume";
      if (sqltimelogGrid.sqlvoter != null) {
        sqltimelogGrid.sqlvoter.ContactId.AssignIfDifferent(sqltimelogClockedIn.sqlvoter.ContactId.Data);
        sqltimelogGrid.sqlvoter.LastFirstMiddleName.AssignIfDifferent(sqltimelogClockedIn.sqlvoter.LastFirstMiddleName.Text);
      }
      sqltimelogGrid.sqltimetype.CopySelected(sqltimelogClockedIn.sqltimetype);
      sqltimelogGrid.Include.Data = true;
      sqltimelogGrid.CreateDataRow();
    }
    
    // The new open period starts exactly at the clock-in time and is dated on that day; all its
    // other fields are whatever the caller already set on sqltimelogInsert.
    sqltimelogInsert.Date.Data = datetimeStart.Date;
    sqltimelogInsert.StartTime.Data = datetimeStart;
    sqltimelogInsert.SqlInsert(sqlconn);

    if (sqltimelogGrid != null) {
      sqltimelogGrid.SqlInitialize();
      sqltimelogGrid.CopySelectedNested(sqltimelogInsert, true, false);
      sqltimelogGrid.Resume.Text = "Resume";
      sqltimelogGrid.Include.Data = true;
      sqltimelogGrid.CreateDataRow();
    }
    // Here the grid is repositioned only after the commit, whereas the single-day routine
    // repositions before it commits.
    sqltimelogClockedIn.CommitAuditTran(ref sqlconn);
    
    if (sqltimelogGrid != null && sqltimelogGrid.GridControl != null)
        sqltimelogGrid.GridControl.PositionRowByCurrentSqlTableRow(); 
  }
  #endregion  // ClockIn_WherePeriodSpansTwoDays

  #region ClockIn_WherePeriodWithinSingleDay

  /// <summary>
  /// handles a clock in request when the open period and the
  /// clock in time are on the same date
  /// </summary>
  /// <param name="context">application context</param>
  /// <param name="sqltimelogGrid">grid table that, if present, is updated with the changed rows</param>
  /// <param name="sqltimelogClockedIn">the record that is still clocked in; it is closed at the clock in time</param>
  /// <param name="sqltimelogInsert">the record to insert</param>
  /// <param name="datetimeStart">the clock in time</param>
  public static void ClockIn_WherePeriodWithinSingleDay(TrlCore_Context context,
    TrlCore_SqlTable_TimeLog sqltimelogGrid, TrlCore_SqlTable_TimeLog sqltimelogClockedIn, 
    TrlCore_SqlTable_TimeLog sqltimelogInsert, DateTime datetimeStart) {
    // Hours are worked out before the transaction starts, so an invalid period throws without
    // opening one. Example: open since 09:00 with 15 minutes deducted and a clock-in at 09:10
    // moves the end to 08:55, before 09:00, so this throws.
    bool flgError;
    decimal decHours = CalculateHours_Static(context, sqltimelogClockedIn.StartTime.Data,
      datetimeStart, sqltimelogClockedIn.MinutesDeducted.Data, out flgError);
    if (flgError)
      throw new ExtCore_Exception();
  
    ExtCore_SqlConn sqlconn = null;
    // The audit text includes the description of the row about to be inserted.
    sqltimelogClockedIn.BeginAuditTran(ref sqlconn, sqltimelogClockedIn.TableId,
      sqltimelogClockedIn.TimeLogId.Data, "Update Time Log: " + sqltimelogInsert.GetDescription());
  
    if (context.global.SupportTimeLogEvents && sqltimelogInsert.EventId.Data != 0) {
      sqltimelogInsert.CreateVoterEventRecordIfMissing(sqlconn);
    }
    
    // No midnight split happens here: the open row simply ends at the clock-in time, and the new
    // row starts at that same instant.
    sqltimelogClockedIn.EndTime.Data = datetimeStart;
    sqltimelogClockedIn.Hours.Data = decHours;
    sqltimelogClockedIn.SqlUpdate(sqlconn, sqltimelogClockedIn.TimeLogId.Data);
  
    if (sqltimelogGrid != null) {
      sqltimelogGrid.FindRow(sqltimelogClockedIn.TimeLogId.Data);
      if (sqltimelogGrid.drow != null) {
        // Unlike the two-day case, the grid row takes the updated record's values through
        // CopySelected instead of patching EndTime, Hours and MinutesDiff one by one.
        sqltimelogGrid.CopySelected(sqltimelogClockedIn, true, false);
        sqltimelogGrid.SetData();
      }
    }
    
    sqltimelogInsert.Date.Data = datetimeStart.Date;
    sqltimelogInsert.StartTime.Data = datetimeStart;
    sqltimelogInsert.SqlInsert(sqlconn);

    if (sqltimelogGrid != null) {
      sqltimelogGrid.SqlInitialize();
      sqltimelogGrid.CopySelectedNested(sqltimelogInsert, true, true);
      sqltimelogGrid.Resume.Text = "Resume";
      sqltimelogGrid.Include.Data = true;
      sqltimelogGrid.CreateDataRow();
      if (sqltimelogGrid.GridControl != null) 
        sqltimelogGrid.GridControl.PositionRowByCurrentSqlTableRow(); 
    }
    sqltimelogClockedIn.CommitAuditTran(ref sqlconn);
  }
  #endregion   // ClockIn_WherePeriodWithinSingleDay
  
  #region ClockOut_WherePeriodSpansTwoDays

  /// <summary>
  /// handles a clock out request when the open period began on the previous day:
  /// the open period is closed at midnight and a period from midnight
  /// to the clock out time is added
  /// </summary>
  /// <param name="context">application context</param>
  /// <param name="sqltimelogCard">the record that is still clocked in</param>
  /// <param name="sqltimelogGrid">grid table that, if present, is updated with the changed rows</param>
  /// <param name="datetimeNow">the clock out time</param>
  public static void ClockOut_WherePeriodSpansTwoDays(TrlCore_Context context,
    TrlCore_SqlTable_TimeLog sqltimelogCard, TrlCore_SqlTable_TimeLog sqltimelogGrid, 
    DateTime datetimeNow) {
    // Does the same split as the two-day clock-in, except that no new open row follows. The card's
    // row is closed at midnight and a second row from midnight to the clock-out time is inserted,
    // both on this connection; the event check uses the card's own EventId.
    ExtCore_SqlConn sqlconn = null;
    sqltimelogCard.BeginAuditTran(ref sqlconn, sqltimelogCard.TableId, sqltimelogCard.TimeLogId.Data, "Punch Out Operation");
    
    if (context.global.SupportTimeLogEvents && sqltimelogCard.EventId.Data != 0) {
      sqltimelogCard.CreateVoterEventRecordIfMissing(sqlconn);
    }
    
    DateTime datetimePreStart = sqltimelogCard.StartTime.Data.Date;
    // Example: a punch-in at 23:30 on the 4th and a clock-out at 01:10 on the 5th passes this
    // check. The first row becomes 23:30 to 00:00 (half an hour less deductions) and the inserted
    // row runs 00:00 to 01:10 with no deductions. A period still open two days later throws.
    if (datetimePreStart.AddDays(1.0) != datetimeNow.Date)
      throw new ExtCore_Exception();
    sqltimelogCard.EndTime.Data = datetimeNow.Date;
    bool flgError;
    decimal decHours = CalculateHours_Static(context, sqltimelogCard.StartTime.Data,
      sqltimelogCard.EndTime.Data, sqltimelogCard.MinutesDeducted.Data, out flgError);
    if (flgError)
      throw new ExtCore_Exception();
    if (decHours < 0.0M)
      throw new ExtCore_Exception();
    sqltimelogCard.Hours.Data = decHours;

    sqltimelogCard.SqlUpdate(sqlconn, sqltimelogCard.TimeLogId.Data);
    
    if (sqltimelogGrid != null) {
      sqltimelogGrid.FindRow(sqltimelogCard.TimeLogId.Data);
      if (sqltimelogGrid.drow != null) {
        sqltimelogGrid.EndTime.Data = sqltimelogCard.EndTime.Data;
        sqltimelogGrid.Hours.Data = sqltimelogCard.Hours.Data;
        sqltimelogGrid.MinutesDiff.Data = (int)(sqltimelogCard.Hours.Data * 60M);
        sqltimelogGrid.SetData();
      }
    }
    
    sqltimelogCard.Date.Data = datetimeNow.Date;
    sqltimelogCard.StartTime.Data = datetimeNow.Date;
    sqltimelogCard.EndTime.Data = datetimeNow;
    sqltimelogCard.MinutesDeducted.Data = 0;
    sqltimelogCard.DeductionReason.Text = "";
    decHours = CalculateHours_Static(context, sqltimelogCard.StartTime.Data,
      sqltimelogCard.EndTime.Data, sqltimelogCard.MinutesDeducted.Data, out flgError);
    if (flgError)
      throw new ExtCore_Exception();
    sqltimelogCard.Hours.Data = decHours;
    sqltimelogCard.SqlInsert(sqlconn);

    if (sqltimelogGrid != null) {
      sqltimelogGrid.SqlInitialize();
      sqltimelogGrid.CopySelected(sqltimelogCard, true, false);
      sqltimelogGrid.MinutesDeducted.Data = 0;
      sqltimelogGrid.Resume.Text = "Resume";
      if (sqltimelogGrid.sqlvoter != null) {
        sqltimelogGrid.sqlvoter.ContactId.AssignIfDifferent(sqltimelogCard.sqlvoter.ContactId.Data);
        sqltimelogGrid.sqlvoter.LastFirstMiddleName.AssignIfDifferent(sqltimelogCard.sqlvoter.LastFirstMiddleName.Text);
      }
      sqltimelogGrid.sqltimetype.CopySelected(sqltimelogCard.sqltimetype);
      sqltimelogGrid.Include.Data = true;
      sqltimelogGrid.CreateDataRow();
    }
    
    // The commit comes after both rows and the grid rows are written; the grid is repositioned
    // afterwards.
    sqltimelogCard.CommitAuditTran(ref sqlconn);
    
    if (sqltimelogGrid != null && sqltimelogGrid.GridControl != null)
      sqltimelogGrid.GridControl.PositionRowByCurrentSqlTableRow(); 
  }
  #endregion // ClockOut_WherePeriodSpansTwoDays
  #endregion // ClockIn
  #region CreateVoterEventRecordIfMissing

  /// <summary>
  /// Makes sure an event-voter row exists for this row's VoterId and EventId, using the caller's
  /// connection. A 0 result from SqlReadConditional means a match was found, so nothing is
  /// inserted; any other result inserts a row stamped with the local time now.
  /// </summary>
  public void CreateVoterEventRecordIfMissing(ExtCore_SqlConn sqlconn) {
    TrlCore_SqlTable_EventVoter sqleventvoter = new TrlCore_SqlTable_EventVoter(context);
    sqleventvoter.SelectColumn(sqleventvoter.VoterId);
    sqleventvoter.SelectColumn(sqleventvoter.EventId);
    sqleventvoter.SelectColumn(sqleventvoter.DateCreated);
    sqleventvoter.AltWhere(sqleventvoter.VoterId, "=",  VoterId.Data);
    sqleventvoter.AltWhereAnd(sqleventvoter.EventId, "=",  EventId.Data);
    int intResult = sqleventvoter.SqlReadConditional(sqlconn);
    if (intResult == 0)   // we found a record so dont insert
      return;
    sqleventvoter.VoterId.Data = VoterId.Data;
    sqleventvoter.EventId.Data = EventId.Data;
    sqleventvoter.DateCreated.Data = DateTime.Now;
    sqleventvoter.SqlInsert(sqlconn);
  }
  #endregion /* CreateVoterEventRecordIfMissing */
  /// <summary>
  /// Adds a VoterId filter bound to the given parameter to this instance, then returns the text
  /// that SqlDelete_Batch produces.
  /// </summary>
  public string DeleteRowsForVoter_Batch(ExtCore_SqlParm sqlparmVoterId) {
    Where (VoterId, "=", sqlparmVoterId);
    return SqlDelete_Batch();
  }
  #region GetClockedInRecordId

  /// <summary>
  /// finds the record of a contact that is still clocked in
  /// </summary>
  /// <param name="context">application context</param>
  /// <param name="sqlconn">sql connection</param>
  /// <param name="intContactId">the contact to check</param>
  /// <returns>The ID of the item that still is punched in, or 0 if everything was punched out.</returns>
  
  public static int GetClockedInRecordId(TrlCore_Context context, 
    ExtCore_SqlConn sqlconn, int intContactId) {
    // A fresh table instance is used, so no join or filter on the caller's objects affects the
    // query. A 0 result means the voter's open row of time type 49549 was found, and its TimeLogId
    // is returned; any other result returns 0.
    TrlCore_SqlTable_TimeLog sqltimelog = new TrlCore_SqlTable_TimeLog(context);
    sqltimelog.SelectColumn(sqltimelog.TimeLogId);
    sqltimelog.AltWhere(sqltimelog.VoterId, "=", intContactId);
    sqltimelog.WhereAndNull(sqltimelog.EndTime);
    sqltimelog.WhereAnd(sqltimelog.TimeTypeId, "=", 49549);
  
    int 
      intResult = sqltimelog.SqlReadConditional();
    if (intResult == 0) 
      return sqltimelog.TimeLogId.Data;
    return 0;
  }
  #endregion GetClockedInRecordId
  #region GetDerivation_MinutesDiff

  /// <summary>
  /// virtual column
  /// </summary>
  public string GetDerivation_MinutesDiff() {
    // Builds a SQL CASE over the physical names of EndTime (CL049540), Hours (CL049541), StartTime
    // (CL049539) and MinutesDeducted (CL049663). With no end time it uses Hours times 60 converted
    // to int; otherwise it uses the minute difference between start and end. Both branches
    // subtract the deducted minutes, so 09:00 to 10:30 with 15 deducted gives 90 - 15 = 75.
    string  strDerivation; 
    strDerivation =       "CASE WHEN (CL049540 IS NULL)";
    strDerivation = strDerivation + " THEN";
    strDerivation = strDerivation +   " (CONVERT (int,CL049541 * 60) - CL049663)";
    strDerivation = strDerivation + " ELSE";
    strDerivation = strDerivation +   " (datediff(mi,CL049539,CL049540) - CL049663)";
    strDerivation = strDerivation + " END";
    
    return strDerivation;
  }
  #endregion /* GetDerivation_ */
  #region GetDerivation_TimelogYearMonth

  /// <summary>
  /// virtual column
  /// </summary>
  public string GetDerivation_TimelogYearMonth() {
    string  strDerivation; 
    // Format is 2017/01
    strDerivation =       "CAST (YEAR(CL049539) as nvarchar(4))";
    strDerivation = strDerivation + " + '/' + ";
    strDerivation = strDerivation +   "RIGHT ('00'+ CAST (MONTH(CL049539) as nvarchar(2)),2)";
    // The derivation string and its source location are passed to
    // TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly; the string itself is returned
    // unchanged.
    TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strDerivation, 
      ExtCore_Debug.GetSourceLoc("GetDerivation_TimelogYearMonth"));
    return strDerivation; 
  }
  #endregion // GetDerivation_
  /// <summary>
  /// Returns the public properties and the public and non-public instance fields of the runtime
  /// type, so a subclass reports its own members as well.
  /// </summary>
  [AutoUpdate]
  protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() {
    return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
  }
  #region GetTableInstance
  /// <summary>
  /// Get table instance for this table class
  /// </summary>
  /// <param name="context">Application context</param>
  /// <param name="flgSelect">true-add select columns, false-do nothing with column selection</param>
  /// <returns>Table instance</returns>
  public static TrlCore_SqlTable_TimeLog GetTableInstance(TrlCore_Context context, bool flgSelect) {
    // Builds the standard display join set. Task is always outer-joined because its columns are
    // always selected, while product, release, client, project and category are added only under a
    // license. With flgSelect false the caller gets the joins only, with no selected columns and
    // no CreateDataTable.
    TrlCore_SqlTable_TimeLog sqltimelog = new TrlCore_SqlTable_TimeLog(context);
    sqltimelog.Join_Voter();
    sqltimelog.sqlvoter.LinksEnabled = true;
    sqltimelog.sqlvoter.JoinOuter_Household();
    sqltimelog.sqlvoter.sqlhousehold.LinksEnabled = true;
    sqltimelog.Join_TimeType();
    if (context.global.SupportTimeLogEvents) {
      sqltimelog.JoinOuter_Event();
      sqltimelog.sqlevent.LinksEnabled = true;
    }
    sqltimelog.JoinOuter_Task();
    if (sqltimelog.sqldatabase.IsLicense) { 
      sqltimelog.JoinOuter_ClientVoter();
      sqltimelog.sqlvoterClient.JoinOuter_Organization();
      sqltimelog.sqlvoterClient.sqlorg.JoinOuter_MetaDatabase();
      sqltimelog.sqltask.JoinOuter_Product();
      sqltimelog.sqltask.JoinOuter_Release();
      sqltimelog.JoinOuter_Project();
      sqltimelog.JoinOuter_ProjectCategory();
    }
    if (!flgSelect)
      return sqltimelog;
    // Each selected column needs its join from above: event columns are selected only when events
    // are supported and license columns only under a license, which matches the join conditions.
    // CreateDataTable runs once, after all columns are selected.
    sqltimelog.SelectColumn(sqltimelog.Include);
    sqltimelog.SelectColumn(sqltimelog.Approved);
    sqltimelog.SelectColumn(sqltimelog.Comment);
    sqltimelog.SelectColumn(sqltimelog.DeductionReason);
    sqltimelog.SelectColumn(sqltimelog.Hours);
    sqltimelog.SelectColumn(sqltimelog.Date);
    sqltimelog.SelectColumn(sqltimelog.CreateTime);
    sqltimelog.SelectColumn(sqltimelog.EndTime);
    sqltimelog.SelectColumn(sqltimelog.MinutesDeducted);
    sqltimelog.SelectColumn(sqltimelog.MinutesDiff);
    sqltimelog.SelectColumn(sqltimelog.StartTime);
    sqltimelog.SelectColumn(sqltimelog.TimeLogId);
    sqltimelog.SelectColumn(sqltimelog.TimeTypeId);
    sqltimelog.SelectColumn(sqltimelog.VoterId);
    sqltimelog.SelectColumn(sqltimelog.Resume);
    sqltimelog.SelectColumn(sqltimelog.sqltimetype.TimeTypeId);
    sqltimelog.SelectColumn(sqltimelog.sqltimetype.Description);
    sqltimelog.SelectColumn(sqltimelog.sqlvoter.ContactId);
    sqltimelog.SelectColumn(sqltimelog.sqlvoter.LastFirstMiddleName);
    if (context.global.SupportTimeLogEvents) {
      sqltimelog.SelectColumn(sqltimelog.EventId);
      sqltimelog.SelectColumn(sqltimelog.sqlevent.EventId);
      sqltimelog.SelectColumn(sqltimelog.sqlevent.EventName);
    }
    sqltimelog.SelectColumn(sqltimelog.TaskId);
    sqltimelog.SelectColumn(sqltimelog.sqltask.TaskId);
    sqltimelog.SelectColumn(sqltimelog.sqltask.Description);
    if (sqltimelog.sqldatabase.IsLicense) { 
      sqltimelog.SelectColumn(sqltimelog.ProjectId);
      sqltimelog.SelectColumn(sqltimelog.ProjectCategoryId);
      sqltimelog.SelectColumn(sqltimelog.ClientVoterId);
      sqltimelog.SelectColumn(sqltimelog.sqlproject.ProjectId);
      sqltimelog.SelectColumn(sqltimelog.sqlproject.Description);
      sqltimelog.SelectColumn(sqltimelog.sqlprojectcategory.ProjectCategoryId);
      sqltimelog.SelectColumn(sqltimelog.sqlprojectcategory.Description);
      sqltimelog.SelectColumn(sqltimelog.sqltask.sqlproduct.Name);
      sqltimelog.SelectColumn(sqltimelog.sqltask.sqlrelease.ReleaseName);
      sqltimelog.SelectColumn(sqltimelog.sqlvoterClient.ContactId);
      sqltimelog.SelectColumn(sqltimelog.sqlvoterClient.FirstName);
      sqltimelog.SelectColumn(sqltimelog.sqlvoterClient.sqlorg.sqlmetadatabase.DatabaseName);
    }
    sqltimelog.CreateDataTable();
    return sqltimelog;
  }
  #endregion // GetTableInstance

  #region IsClockedIn

  /// <summary>
  /// Checks to see if a given voter is punched in for work
  /// </summary>
  /// <param name="context">application context</param>
  /// <param name="sqlconn">sql connection</param>
  /// <param name="intContactId">the contact to check</param>
  /// <param name="datetimeStart">receives the punch-in time for the worker</param>
  /// <returns>true - if the user is punched in / false - if no punch-in is available</returns>
  
  public static bool IsClockedIn(TrlCore_Context context, 
    ExtCore_SqlConn sqlconn, int intContactId, out DateTime datetimeStart) {
    // Runs the same open-period query as GetClockedInRecordId, and also reads StartTime. When a
    // row is found, datetimeStart gets its start; otherwise it gets DateTime.Now, so callers must
    // tell the cases apart by the return value.
    TrlCore_SqlTable_TimeLog sqltimelog = new TrlCore_SqlTable_TimeLog(context);
    sqltimelog.SelectColumn(sqltimelog.TimeLogId);
    sqltimelog.SelectColumn(sqltimelog.StartTime);
    sqltimelog.AltWhere(sqltimelog.VoterId, "=", intContactId);
    sqltimelog.WhereAndNull(sqltimelog.EndTime);
    sqltimelog.WhereAnd(sqltimelog.TimeTypeId, "=", 49549);
    int
      intResult = sqltimelog.SqlReadConditional();
    if (intResult == 0) {
      datetimeStart = sqltimelog.StartTime.Data;
      return true;
    }
    datetimeStart = DateTime.Now;
    return false;
  }

  /// <summary>
  /// checks to see if a given voter is punched in for work
  /// </summary>
  /// <param name="context">application context</param>
  /// <param name="sqlconn">sql connection</param>
  /// <param name="intContactId">the contact to check</param>
  /// <returns>true - if the user is punched in /false - no punch-in available</returns>
  
  public static bool IsClockedIn(TrlCore_Context context, 
    ExtCore_SqlConn sqlconn, int intContactId) {
    // Overload for callers that need only the yes or no answer; the start time is discarded.
    DateTime datetimeDum;
    return IsClockedIn(context, sqlconn, intContactId, out datetimeDum);
  }
  #endregion /* IsClockedIn */
  #region Join_TimeType

  /// <summary>
  /// Join TrlCore_SqlTable_TimeType   DescName=TimeType  TableName=TB049537
  /// </summary>
  [AutoUpdate]
  [JoinInner]
  [JoinLinkage("TimeTypeId", "TimeTypeId" )]
  [JoinTableReference("sqltimetype")]
  [JoinIdentity("TimeLog_TimeType")]
  public TrlCore_SqlTable_TimeType Join_TimeType() {
    // Each join method throws on a second call because its reference field is already set, so one
    // table instance carries each join at most once.
    if (sqltimetype != null) {
      throw new ExtCore_Exception("redundant join request");
    }
    sqltimetype = new TrlCore_SqlTable_TimeType(context);
    Join(49548, sqltimetype, TimeTypeId, sqltimetype.TimeTypeId);
    return sqltimetype;
  }
  #endregion /* Join_ */
  #region Join_ContactDB_ContactId

  /// <summary>
  /// Join TrlCore_SqlTable_Voter   DescName=Voter  TableName=TB005498
  /// </summary>
  [AutoUpdate]
  [JoinInner]
  [JoinLinkage("VoterId", "ContactId" )]
  [JoinTableReference("sqlvoter")]
  [JoinIdentity("TimeLog_Voter")]
  [JoinTableNameAs("Voter_Owner")]
  public TrlCore_SqlTable_Voter Join_Voter() {
    // The alias TB049693 lets this owner voter join sit in one query beside the client voter join,
    // which uses TB047592, even though both use the voter table class.
    if (sqlvoter != null) {
      throw new ExtCore_Exception("redundant join request");
    }
    sqlvoter = new TrlCore_SqlTable_Voter(context);
    sqlvoter.TableNameAs = "TB049693";
    Join(49547, sqlvoter, VoterId, sqlvoter.ContactId);
    return sqlvoter;
  }
  #endregion /* Join_ */
  #region JoinOuter_ContactDB_ClientContactId

  /// <summary>
  /// Join TrlCore_SqlTable_Voter   DescName=Voter2  TableName=TB005498
  /// </summary>
  [AutoUpdate]
  [JoinOuter]
  [JoinLinkage("ClientVoterId", "ContactId" )]
  [JoinTableReference("sqlvoterClient")]
  [JoinIdentity("TimeLog_Voter_Client")]
  [JoinTableNameAs("Voter_Client")]
  public TrlCore_SqlTable_Voter JoinOuter_ClientVoter() {
    // Outer join, so rows with a null ClientVoterId are kept; the organization joins chain from
    // the table created here.
    if (sqlvoterClient != null) {
      throw new ExtCore_Exception("redundant join request");
    }
    sqlvoterClient = new TrlCore_SqlTable_Voter(context);
    sqlvoterClient.TableNameAs = "TB047592";
    JoinOuter(49691, sqlvoterClient, ClientVoterId, sqlvoterClient.ContactId);
    return sqlvoterClient;
  }
  #endregion /* Join_ */
  #region JoinOuter_EventId

  /// <summary>
  /// Join TrlCore_SqlTable_Event   DescName=Event  TableName=TB008972
  /// </summary>
  [AutoUpdate]
  [JoinOuter]
  [JoinLinkage("EventId", "EventId" )]
  [JoinTableReference("sqlevent")]
  [JoinIdentity("TimeLog_Event")]
  public TrlCore_SqlTable_Event JoinOuter_Event() {
    // Outer join because EventId may be null; both join builders call it only when time log events
    // are supported.
    if (sqlevent != null) {
      throw new ExtCore_Exception("redundant join request");
    }
    sqlevent = new TrlCore_SqlTable_Event(context);
    JoinOuter(53747, sqlevent, EventId, sqlevent.EventId);
    return sqlevent;
  }
  #endregion /* Join_ */
  #region JoinOuter_ProjectId

  /// <summary>
  /// Join TrlCore_SqlTable_Project   DescName=Project  TableName=TB021519
  /// </summary>
  [AutoUpdate]
  [JoinOuter]
  [JoinLinkage("ProjectId", "ProjectId" )]
  [JoinTableReference("sqlproject")]
  [JoinIdentity("TimeLog_Project")]
  public TrlCore_SqlTable_Project JoinOuter_Project() {
    // Outer join, so rows with a null ProjectId are kept.
    if (sqlproject != null) {
      throw new ExtCore_Exception("redundant join request");
    }
    sqlproject = new TrlCore_SqlTable_Project(context);
    JoinOuter(49560, sqlproject, ProjectId, sqlproject.ProjectId);
    return sqlproject;
  }
  #endregion /* Join_ */
  #region JoinOuter_ProjectCategoryId

  /// <summary>
  /// Join TrlCore_SqlTable_ProjectCategory   DescName=ProjectCategory  TableName=TB021523
  /// </summary>
  [AutoUpdate]
  [JoinOuter]
  [JoinLinkage("ProjectCategoryId", "ProjectCategoryId" )]
  [JoinTableReference("sqlprojectcategory")]
  [JoinIdentity("TimeLog_ProjectCategory")]
  public TrlCore_SqlTable_ProjectCategory JoinOuter_ProjectCategory() {
    // Outer join, so rows with a null ProjectCategoryId are kept.
    if (sqlprojectcategory != null) {
      throw new ExtCore_Exception("redundant join request");
    }
    sqlprojectcategory = new TrlCore_SqlTable_ProjectCategory(context);
    JoinOuter(49713, sqlprojectcategory, 
      ProjectCategoryId, sqlprojectcategory.ProjectCategoryId);
    return sqlprojectcategory;
  }
  #endregion /* Join_ */
  #region Join_TaskId

  /// <summary>
  /// Join TrlCore_SqlTable_Task   DescName=Tasks  TableName=TB021502
  /// </summary>
  [AutoUpdate]
  [JoinOuter]
  [JoinLinkage("TaskId", "TaskId" )]
  [JoinTableReference("sqltask")]
  [JoinIdentity("TimeLog_Task")]
  public TrlCore_SqlTable_Task JoinOuter_Task() {
    // Outer join on TaskId. GetTableInstance calls it in every case, JoinSearchTables only under a
    // license.
    if (sqltask != null) {
      throw new ExtCore_Exception("redundant join request");
    }
    sqltask = new TrlCore_SqlTable_Task(context);
    JoinOuter(49694, sqltask, TaskId, sqltask.TaskId);
    return sqltask;
  }
  #endregion /* Join_ */
  #region ReadClockedIn

  /// <summary>
  /// reads TimeLog records to locate a record specifying that 
  /// a given user is punched in
  /// </summary>
  /// <param name="sqlconn">sql connection</param>
  /// <param name="intContactId">user to evaluate</param>
  /// <returns>success indicator</returns>
  
  public int ReadClockedIn(ExtCore_SqlConn sqlconn, int intContactId) {
    // Unlike the static lookups, this filters the current instance and reads into it on the
    // caller's connection, so a 0 result leaves the open record's selected columns in this object.
    AltWhere(VoterId, "=", intContactId);
    AltWhereAnd(TimeTypeId, "=", 49549);
    WhereAndNull(EndTime);
    return SqlReadConditional(sqlconn);
  }
  #endregion /* ReadClockedIn */
  #region SelectColumnsForClockOperation

  /// <summary>
  /// Selects all columns, MinutesDiff, and display columns of the joined tables. It dereferences
  /// sqlvoter and sqltimetype, and under a license the project, category, task and client voter
  /// with its organization and meta database, so those joins must exist first, as JoinSearchTables
  /// and GetTableInstance set them up.
  /// </summary>
  public void SelectColumnsForClockOperation() {
    SelectAll();
    SelectColumn(MinutesDiff);
    SelectColumn(sqlvoter.ContactId);
    SelectColumn(sqlvoter.LastFirstMiddleName);
    SelectColumn(sqltimetype.TimeTypeId);
    SelectColumn(sqltimetype.Description);
    if (sqldatabase.IsLicense) { 
      SelectColumn(sqlproject.ProjectId);
      SelectColumn(sqlproject.Description);
      SelectColumn(sqlprojectcategory.ProjectCategoryId);
      SelectColumn(sqlprojectcategory.Description);
      SelectColumn(sqltask.TaskId);
      SelectColumn(sqltask.Description);
      SelectColumn(sqlvoterClient.ContactId);
      SelectColumn(sqlvoterClient.sqlorg.sqlmetadatabase.DatabaseName);
    }
  }    
  #endregion //  SelectColumnsForClockOperation
  /// <summary>
  /// Adds a VoterId filter bound to the parameter, builds the select with SetSqlSelect, and returns
  /// the resulting strSql text without running it.
  /// </summary>
  public string SelectRowsForVoter(ExtCore_SqlParm sqlparmVoterId) {
    Where(VoterId, "=", sqlparmVoterId);
    SetSqlSelect();
    return (strSql);
  }
  /// <summary>
  /// Static and readonly, so it is created once for the class and shared through the StaticData
  /// property.
  /// </summary>
  private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
    
  }
}
