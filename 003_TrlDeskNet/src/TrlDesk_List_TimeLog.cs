/*
 * Provides a time log list panel: a grid over time log rows, toolstrip buttons to clock in, add
 * entries and clock out, and file-menu batch actions that set or clear approval, repair end times
 * and hours, fill the Date column and strip seconds. Both constructors bind the grid to one time
 * log table and subscribe to its resume and after-update events, which re-sync the clock buttons.
 * Clock in, new and clock out each open a modal time log card, then reposition the grid, recompute
 * summaries and recheck the logon user's clock state. Many branches depend on whether the primary
 * database is the license database, which adds project and database columns and per-person status
 * labels. The toolstrip buttons must be built before any handler that enables or disables them
 * runs.
 */
namespace TrlDeskNet
{
using System;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

public class TrlDesk_List_TimeLog : TrlDesk_Panel_List
{
  /// <summary>
  /// Status labels are built in PrepareToolStrip_User only for the license database; any label left
  /// null is skipped by SetClockInStatus.
  /// </summary>
  public ExtDesk_ToolStripLabel ctlKristina;

  public ExtDesk_ToolStripLabel ctlBrian;
  public ExtDesk_ToolStripLabel ctlDan;
  public ExtDesk_ToolStripLabel ctlJim;
  public ExtDesk_ToolStripLabel ctlJoel;
  public ExtDesk_ToolStripLabel ctlKevin;
  public ExtDesk_ToolStripLabel ctlMark;
  public ExtDesk_ToolStripLabel ctlPat;
  public ExtDesk_ToolStripLabel ctlTom;

  /// <summary>
  /// Buttons are created in PrepareToolStrip_User_AfterNewButton; their Enabled state is driven by
  /// SetClockInStatusForMyself and ActionResume.
  /// </summary>
  public ExtDesk_ToolStripButton ctlClockIn;
  public ExtDesk_ToolStripButton ctlClockOut;
  public ExtDesk_ToolStripButton ctlNew;
  //
  // sqltimelog
  //
  public TrlCore_SqlTable_TimeLog sqltimelog { get; set; }

  // -----------------------------------------------------
  // Prepare
  //

  public TrlDesk_List_TimeLog(TrlCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
  {
    // The base New button is suppressed because PrepareToolStrip_User_AfterNewButton adds its own
    // New button, which is enabled only while the user is clocked in.
    ShowNewButton = false;
    EnableMenuFile = true;
    EnableMenuFileInternal = true;

    AllowExport = context.global.AllowExport;

    // Good to keep the DataGrid light at load time.
    if (((ExtCore_SqlDatabase)context.global.sqldatabasePrimary).IsLicense) LoadDataGridAtStartup = false;
      else LoadDataGridAtStartup = true;

    ShowSummary_All = true;

    TreeNodeImage          = ExtDesk_Icon.pricelist16;

    LaunchTitle            = "Time Log";
    LaunchProgressMessage  = "Preparing time log...";

    // The table is kept both in sqltimelog and in the base sqltable, so base grid code and this
    // class's handlers work on the same rows and current row.
    sqltimelog          = TrlCore_SqlTable_TimeLog.GetTableInstance(context, false);
    sqltable = sqltimelog;

    // Resume events reposition the grid and re-enable clock buttons; after-update events recheck
    // the logon user's clock state, which dereferences the toolstrip buttons.
    sqltimelog.EventHandler_Resume        += ActionResume;
    sqltimelog.EventHandler_AfterUpdate   += ActionAfterUpdate;
  } // TrlDesk_List_TimeLog

  /// <summary>
  /// Same setup as the other constructor, except that no creator form is passed and the file-menu
  /// flags keep their base defaults.
  /// </summary>
  public TrlDesk_List_TimeLog(TrlCore_Context context) : base(context)
  {
    ShowNewButton = false;

    AllowExport = context.global.AllowExport;

    // Good to keep the DataGrid light at load time.
    if (((ExtCore_SqlDatabase)context.global.sqldatabasePrimary).IsLicense) LoadDataGridAtStartup = false;
      else LoadDataGridAtStartup = true;

    ShowSummary_All = true;

    TreeNodeImage          = ExtDesk_Icon.pricelist16;

    LaunchTitle            = "Time Log";
    LaunchProgressMessage  = "Preparing time log...";

    sqltimelog          = TrlCore_SqlTable_TimeLog.GetTableInstance(context, false);
    sqltable = sqltimelog;

    sqltimelog.EventHandler_Resume        += ActionResume;
    sqltimelog.EventHandler_AfterUpdate   += ActionAfterUpdate;
  } // TrlDesk_List_TimeLog

  //
  // Actions
  //

  public void ActionAfterUpdate()
  {
    SetClockInStatusForMyself();
  }

  public void ActionResume()
  {
    // Moves the grid to the table's current row, then always enables Clock In; Clock Out is
    // enabled only when the current row has no end time, and otherwise is left as it was rather
    // than disabled.
    DataGridUnit.PositionRowByCurrentSqlTableRow();
    ctlClockIn.Enabled = true;

    if (sqltimelog.EndTime.NullValue) ctlClockOut.Enabled = true;
  } // ActionResume

  public static void Launch(object sender, EventArgs eventargs)
  {
    TrlCore_Context context;

    // sender must be an ExtDesk_Form: it supplies the context and becomes the creator form, and
    // any other sender type makes the cast throw an InvalidCastException.
    context = (TrlCore_Context)sender.GetContext();
    var panel = new TrlDesk_List_TimeLog(context, (ExtDesk_Form)sender);
    panel.LaunchAsMDIForm(true);
  } // Launch

  //
  // Event handling
  //

  public void OnClick_ClockIn(object sender, EventArgs evArgs)
  {
    DateTime datetimeNowNoSeconds;
    DialogResult result;

    TrlDesk_Card_TimeLog panelCard;

    // Initial open of card.
    panelCard = new TrlDesk_Card_TimeLog(context, this);

    datetimeNowNoSeconds = ExtCore_DateTime.GetTimeWithoutSeconds(context, DateTime.Now);

    // RecordID 0, unlike the existing ID that OnClick_ClockOut passes, opens the card without an
    // existing record, prefilled with the logon user as contact; the card writes into the grid's
    // table through sqltimeloggrid.
    panelCard.RecordID      = 0;
    panelCard.sqltimeloggrid   = sqltimelog;
    panelCard.InitialContactId = context.global.LogonUserIdFromVoterTable; 
    panelCard.InitialContactName = context.global.LogonLastFirstMiddle;
    panelCard.AllowUpdate_Type = false; // Only when clocking in.

    result = panelCard.LaunchAsModalDialog();

    // FreeResources runs in the finally block whether or not the dialog was accepted; on any
    // result but OK the method returns before the grid refresh and status recheck.
    try
    {
      if (result != DialogResult.OK) return;
    }
    finally
    {
      panelCard.FreeResources();
    }

    // After an accepted card the grid moves to the table's current row, resizes that row and
    // recalculates summary size and totals before the buttons are re-synced.
    DataGridUnit.PositionRowByCurrentSqlTableRow();
    DataGridUnit.ResizeRow(DataGridUnit.CurrentRowIndex);
    DataGridUnit.PrepareSummaryGrid_Size();
    DataGridUnit.PrepareSummaryGrid_Calculate();

    SetClockInStatusForMyself();

  } // OnClick_ClockIn

  public void OnClick_ClockOut(object sender, EventArgs evArgs)
  {
    int intReturn;
    string strProgramMessage;
    DialogResult result;

    TrlCore_SqlTable_TimeLog sqltimelogReadOnly;

    TrlDesk_Card_TimeLog panelCard;

   // Initial open of card, so we can update.
    sqltimelogReadOnly = new TrlCore_SqlTable_TimeLog(context);

    // A separate table instance does the lookup, so the query does not replace the grid table's
    // loaded rows or current row.
    sqltimelogReadOnly.JoinSearchTables();
    sqltimelogReadOnly.SelectColumnsForClockOperation();

    // ReadClockedIn returns 0 only for exactly one open clock-in of the logon user; with none or
    // with several, the error is shown and the buttons are forced to the clocked-out state.
    intReturn = sqltimelogReadOnly.ReadClockedIn(null, context.global.LogonUserIdFromVoterTable);
    if (intReturn != 0) // -1 no rows or +1 more than one row.
    {
      strProgramMessage = "You are already in a clocked-out state.";
      ExtDesk_Util.DisplayError(strProgramMessage);
      ctlClockIn.Enabled = true;
      ctlClockOut.Enabled = false;
      return;
    }

    // The open record may be outside the grid's current search; when FindRow leaves drow null the
    // grid position is not changed, but the card still opens on the record by its ID.
    sqltimelog.FindRow(sqltimelogReadOnly.TimeLogId.Data);

    if (sqltimelog.drow != null) DataGridUnit.PositionRowByCurrentSqlTableRow();

    panelCard = new TrlDesk_Card_TimeLog(context, this);

    panelCard.RecordID      = sqltimelogReadOnly.TimeLogId.Data;
    panelCard.sqltimeloggrid   = sqltimelog;
    panelCard.EnableDeleteButton = false;
    panelCard.AllowUpdate_Type   = false; // We don't want user to switch a clock-in to something else, because then stopwatch is wrong.
    panelCard.SetEndTime = true; // Supress "required" error in LeaveRow.

    result = panelCard.LaunchAsModalDialog();

    try
    {
      if (result != DialogResult.OK) return;
    }
    finally
    {
      panelCard.FreeResources();
    }

    DataGridUnit.PositionRowByCurrentSqlTableRow();

    DataGridUnit.ResizeRow(DataGridUnit.CurrentRowIndex);
    DataGridUnit.PrepareSummaryGrid_Size();
    DataGridUnit.PrepareSummaryGrid_Calculate();

    SetClockInStatusForMyself();
  } // OnClick_ClockOut

  public void OnClick_FixEndTime_CalculatedHours(object sender, EventArgs evArgs)
  {
    //
    // This will fix time log records created with the old end time.
    //
    bool boolChanged;
    int intReturn;
    int intCount = 0;
    TimeSpan timespan;
    DateTime datetimeEndTime_MinusDeduction;
    DateTime datetimeNow = DateTime.Now;
    decimal decimalHoursCalc;
    DialogResult result;
    ExtCore_SqlConn sqlconn = null;

    // Works on the grid table's rows in dtable order, skipping rows that fail GetData, are not
    // included, or have no end time.
    result = ExtDesk_MessageBox.VerifyIntent(this, "This function will fix time log records created with the old end time.  Do you wish to proceed?");
    if (result != DialogResult.OK) return;

    // All updates share one audit connection opened here and committed together by CommitAuditTran
    // after the loop.
    sqltimelog.BeginAuditTran(ref sqlconn, sqltimelog.TableId, 0, "Approve time log records");

    for (var intX = 0; intX < sqltimelog.dtable.Rows.Count; intX++)
    {
      intReturn = sqltimelog.GetData(intX);
      if (intReturn != 0) continue;

      if (sqltimelog.RowIncluded == false) continue;

      if (sqltimelog.EndTime.NullValue) continue;

      boolChanged = false;
      // Equality is exact, seconds included; e.g. if the row visited before started at 10:00:00
      // and this row ends at 09:59:00, the end time becomes 10:00:00.
      if (sqltimelog.EndTime.Data.AddMinutes(1) == datetimeNow)
      {
          sqltimelog.EndTime.Data = sqltimelog.EndTime.Data.AddMinutes(1);
          boolChanged = true;
      }

      // Hours come from end time minus minutes deducted minus start time; e.g. 08:00 to 12:30 with
      // 30 deducted gives a 4-hour span, passed to GetHoursWithoutSeconds, and Hours is set only
      // if the result differs.
      datetimeEndTime_MinusDeduction = sqltimelog.EndTime.Data.AddMinutes(-sqltimelog.MinutesDeducted.Data);

      timespan = datetimeEndTime_MinusDeduction - sqltimelog.StartTime.Data;
      decimalHoursCalc = ExtCore_TimeSpan.GetHoursWithoutSeconds(context, timespan);
      if (sqltimelog.Hours.Data != decimalHoursCalc)
      {
        sqltimelog.Hours.Data = decimalHoursCalc;
        boolChanged = true;
      }

      // Only changed rows are updated in the database, copied back to their grid row by SetData
      // and counted in the final message.
      if (boolChanged)
      {
        sqltimelog.SqlUpdate(sqlconn, sqltimelog.TimeLogId.Data);
        sqltimelog.SetData();
        intCount++;
      }

      // datetimeNow starts as the current time and after each visited row becomes that row's start
      // time, so each row is compared with the start of the row visited just before it.
      datetimeNow = sqltimelog.StartTime.Data;
    }

    sqltimelog.CommitAuditTran(ref sqlconn);

    ExtCore_Util.DisplayResult(context, "Operation complete - " + intCount.ToString() + " records updated.");
  } // OnClick_FixEndTime_CalculatedHours

  /// <summary>
  /// Same card setup as clock in, but the New button is enabled only while clocked in, so new
  /// entries are added inside an open clock-in session.
  /// </summary>
  public void OnClick_New(object sender, EventArgs evArgs)
  {
    DateTime datetimeNowNoSeconds;
    DialogResult result;

    TrlDesk_Card_TimeLog panelCard;

    panelCard = new TrlDesk_Card_TimeLog(context, this);

    datetimeNowNoSeconds = ExtCore_DateTime.GetTimeWithoutSeconds(context, DateTime.Now);

    panelCard.RecordID      = 0;
    panelCard.sqltimeloggrid   = sqltimelog;
    panelCard.InitialContactId = context.global.LogonUserIdFromVoterTable;
    panelCard.InitialContactName = context.global.LogonLastFirstMiddle;
    panelCard.AllowUpdate_Type = false; // Only when clocking in; not for new time entries.

    result = panelCard.LaunchAsModalDialog();

    try
    {
      if (result != DialogResult.OK) return;
    }
    finally
    {
      panelCard.FreeResources();
    }

    DataGridUnit.PositionRowByCurrentSqlTableRow();
    DataGridUnit.ResizeRow(DataGridUnit.CurrentRowIndex);
    DataGridUnit.PrepareSummaryGrid_Size();
    DataGridUnit.PrepareSummaryGrid_Calculate();

    SetClockInStatusForMyself();
  } // OnClick_New

  public void OnClick_RefreshLogonStatus(object sender, EventArgs evArgs)
  {
    // Re-reads every tracked person's open clock-in and updates the status labels.
    RefreshClockInStatus();
  } // OnClick_RefreshLogonStatus

  public void OnClick_ResetApprove(object sender, EventArgs evArgs)
  {
    int intCount = 0;
    int intReturn;
    DialogResult result;
    ExtCore_SqlConn sqlconn = null;

    result = ExtDesk_MessageBox.VerifyIntent(this,
      "The 'Approved' flag will be set off for all checked time log records.  Do you wish to proceed?");
    if (result != DialogResult.OK) return;

    // Only included rows that are currently approved are changed; each is updated in the database,
    // copied back to its grid row and counted, so the message reports rows actually changed.
    sqltimelog.BeginAuditTran(ref sqlconn, sqltimelog.TableId, 0, "Reset Approved flag");

    for (var intX = 0; intX < sqltimelog.dtable.Rows.Count; intX++)
    {
      intReturn = sqltimelog.GetData(intX);
      if (intReturn != 0) continue; // Between -1 (no rows) and +1 (more than one row)

      if (sqltimelog.RowIncluded == false) continue;

      if (sqltimelog.Approved.Data == false) continue; // Checked only
      sqltimelog.Approved.Data = false;
      sqltimelog.SqlUpdate(sqlconn, sqltimelog.TimeLogId.Data);
      sqltimelog.SetData();
      intCount++;
    }

    sqltimelog.CommitAuditTran(ref sqlconn);

    // Summary totals are recalculated because approval flags changed on loaded grid rows.
    DataGridUnit.PrepareSummaryGrid_Calculate();
    ExtCore_Util.DisplayResult(context, "'Approved' flag set off for " + intCount.ToString() + " records.");
  } // OnClick_ResetApprove

  public void OnClick_SetApprove(object sender, EventArgs evArgs)
  {
    int intCount = 0;
    int intReturn;
    DialogResult result;
    ExtCore_SqlConn sqlconn = null;

    result = ExtDesk_MessageBox.VerifyIntent(this,
      "The 'Approved' flag will be set on for all checked time log records.  Do you wish to proceed?");
    if (result != DialogResult.OK) return;

    // Mirror of OnClick_ResetApprove: included rows already approved are skipped, so the count
    // covers only rows switched on.
    sqltimelog.BeginAuditTran(ref sqlconn, sqltimelog.TableId, 0, "Approve time log records");

    for (var intX = 0; intX < sqltimelog.dtable.Rows.Count; intX++)
    {
      intReturn = sqltimelog.GetData(intX);
      if (intReturn != 0) continue; // Between -1 (no rows) and +1 (more than one row)

      if (sqltimelog.RowIncluded == false) continue;

      if (sqltimelog.Approved.Data == true) continue; // Optimization - already checked.
      sqltimelog.Approved.Data = true;
      sqltimelog.SqlUpdate(sqlconn, sqltimelog.TimeLogId.Data);
      sqltimelog.SetData();
      intCount++;
    }

    sqltimelog.CommitAuditTran(ref sqlconn);

    DataGridUnit.PrepareSummaryGrid_Calculate();
    ExtCore_Util.DisplayResult(context, "'Approved' flag set on for " + intCount.ToString() + " records.");
  } // OnClick_SetApprove

  public void OnClick_SetDateColumn(object sender, EventArgs evArgs)
  {
    TrlCore_SqlTable_TimeLog sqltimelog1;

    DialogResult result;
    ExtCore_SqlConn sqlconn = null;

    result = ExtDesk_MessageBox.VerifyIntent(this,
      "The Date column will be set to the StartTime date.  Do you wish to proceed?");
    if (result != DialogResult.OK) return;

    // Uses a new table instance loaded with only ID, start time and Date rather than the grid's
    // rows, so include checks do not limit it and the grid is not refreshed afterward.
    sqltimelog1 = new TrlCore_SqlTable_TimeLog(context);

    sqltimelog1.SelectColumn(sqltimelog1.TimeLogId);
    sqltimelog1.SelectColumn(sqltimelog1.StartTime);
    sqltimelog1.SelectColumn(sqltimelog1.Date);

    sqltimelog1.BeginAuditTran(ref sqlconn, sqltimelog1.TableId, 0, "Set Date column to StartTime date");

    sqltimelog1.SqlLoad(sqlconn);
    
    for (var intX = 0; intX < sqltimelog1.dtable.Rows.Count; intX++)
    {
      sqltimelog1.GetData(intX);
      // Rows without a start time keep their Date; otherwise Date takes the start time's date at
      // midnight, e.g. a start at 09:15 gives that same day at 00:00.
      if (sqltimelog1.StartTime.NullValue) continue;

      sqltimelog1.Date.Data = sqltimelog1.StartTime.Data.Date;

      sqltimelog1.SqlUpdate(sqlconn, sqltimelog1.TimeLogId.Data);
    }
    sqltimelog1.CommitAuditTran(ref sqlconn);

    ExtCore_Util.DisplayResult(context, "Date column set");
  } // OnClick_SetDateColumn

  public void OnClick_ZeroSeconds(object sender, EventArgs evArgs)
  {
    TrlCore_SqlTable_TimeLog sqltimelog1;

    DialogResult result;
    ExtCore_SqlConn sqlconn = null;

    result = ExtDesk_MessageBox.VerifyIntent(this,
      "Times will be updated to zero out seconds.  Do you wish to proceed?");
    if (result != DialogResult.OK) return;

    sqltimelog1 = new TrlCore_SqlTable_TimeLog(context);

    sqltimelog1.SelectColumn(sqltimelog1.TimeLogId);
    sqltimelog1.SelectColumn(sqltimelog1.StartTime);
    sqltimelog1.SelectColumn(sqltimelog1.EndTime);

    sqltimelog1.BeginAuditTran(ref sqlconn, sqltimelog1.TableId, 0, "Zero out seconds");

    sqltimelog1.SqlLoad(sqlconn);
    
    for (var intX = 0; intX < sqltimelog1.dtable.Rows.Count; intX++)
    {
      sqltimelog1.GetData(intX);

      // Both times pass through GetTimeWithoutSeconds, the same helper used when clocking in, and
      // every loaded row is written back whether or not a value changed.
      sqltimelog1.StartTime.Data = ExtCore_DateTime.GetTimeWithoutSeconds(context, sqltimelog1.StartTime.Data);
      sqltimelog1.EndTime.Data = ExtCore_DateTime.GetTimeWithoutSeconds(context, sqltimelog1.EndTime.Data);

      sqltimelog1.SqlUpdate(sqlconn, sqltimelog1.TimeLogId.Data);
    }
    sqltimelog1.CommitAuditTran(ref sqlconn);

    ExtCore_Util.DisplayResult(context, "Times updated to zero out seconds");
  } // OnClick_ZeroSeconds

  public override void OnMdiActivated(object sender, EventArgs evArgs)
  {
    // Activating the window refreshes the status labels only in the license database, the only
    // case in which those labels are built.
    if (sqltimelog.sqldatabase.IsLicense) RefreshClockInStatus();
  } // OnMdiActivated

  //
  // Prepare controls
  //

  public void PrepareAfter_SetDateControlValues()
  {
    ExtDesk_SearchRoot searchroot;
    ExtDesk_SearchUnit searchunit;

    TrlDesk_Search_TimeLog search;

    TrlDesk_SearchUnit_TimeLog_General searchunittimelog;

    // Reaches the general search unit through the search root's original unit, not the table's
    // SearchObject as PrepareSearch does, and sets only the date range, not the myself box.
    searchroot    = SearchRoot;
    searchunit   = searchroot.searchunitOriginal;
    search       = (TrlDesk_Search_TimeLog)searchunit.search;

    searchunittimelog = search.Searchunittimeloggeneral;

    searchunittimelog.ctlDateRange.ctlDateSelection.SetIndex_Id(49908); // This Month

    searchunittimelog.Checkpoint();
  } // PrepareAfter_SetDateControlValues

  protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
  {
    SetWindowTitle("Time Log");
  } // PrepareControls

  /// <summary>
  /// Overridden with an empty body, so the base Edit-menu preparation does not run and no Edit
  /// items are added.
  /// </summary>
  public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
  {
  }

  public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
  {
    // In the license database two specific user IDs also get the repair and approval items, and
    // every user gets the Date and seconds maintenance items; elsewhere approval items appear only
    // when approval is allowed.
    if (sqltimelog.sqldatabase.IsLicense)
    {
      if (context.global.UserId == 5 || context.global.UserId == 43955)
      {
        menufile.Add("[HR Admin] FixEndTime,Calc Hours", OnClick_FixEndTime_CalculatedHours);
        menufile.Add("[HR Admin] Set Approve Flag On", OnClick_SetApprove);
        menufile.Add("[HR Admin] Set Approve Flag Off", OnClick_ResetApprove);
      }
      menufile.Add("Set Date column to Start Time date", OnClick_SetDateColumn);
      menufile.Add("Zero out seconds within dates", OnClick_ZeroSeconds);
    }
    else
    {
      if (context.global.AllowApproval_TimeLog == true)
      {
        menufile.Add("Set Approve Flag On", OnClick_SetApprove);
        menufile.Add("Set Approve Flag Off", OnClick_ResetApprove);
      }
    }
  } // PrepareMenu_File

  //
  // Search
  //

  public override void PrepareSearch()
  {
    // The license-based code can't use this function.
    if (((ExtCore_SqlDatabase)sqltimelog.sqldatabase).IsLicense) return;

    TrlDesk_Search_TimeLog search;
    TrlDesk_SearchUnit_TimeLog_General searchunittimelogupdate;

    search = (TrlDesk_Search_TimeLog)sqltimelog.SearchObject;
    searchunittimelogupdate = search.Searchunittimeloggeneral;

    // Outside the license database the list opens filtered to the logon user's own records for
    // this month; Checkpoint is called after both settings.
    searchunittimelogupdate.ctlMyself.Checked = true;

    searchunittimelogupdate.ctlDateRange.ctlDateSelection.SetIndex_Id(49908); // This Month

    searchunittimelogupdate.Checkpoint();
  } // PrepareSearch

  //
  // Prepare - Toolstrip
  //

  public override void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
  {
    // Labels are added only for the license database; elsewhere they stay null and
    // SetClockInStatus returns early for them.
    if (((ExtCore_SqlDatabase)sqltimelog.sqldatabase).IsLicense)
    {
      ctlBrian = toolstrip.AddLabel("Alex", "Alex Morgan logon status");
      ctlJim = toolstrip.AddLabel("Sam", "Sam Taylor logon status");
      ctlJoel = toolstrip.AddLabel("Chris", "Chris Walker logon status");
      ctlKevin = toolstrip.AddLabel("Dana", "Dana Brooks logon status");
      ctlMark = toolstrip.AddLabel("Robin", "Robin Ellis logon status");
      ctlPat = toolstrip.AddLabel("Casey", "Casey Morgan logon status");
    }
  } // PrepareToolStrip_User

  public override void PrepareToolStrip_User_AfterNewButton(ExtDesk_ToolStrip toolstrip)
  {
    // Hides the base New button; the panel's own New button added below takes its place.
    StripButton_ToolStripNew.Visible = false;

    ctlClockIn = toolstrip.AddButton("Clock In", "Clock in to time management system.", ExtDesk_Icon.login16, OnClick_ClockIn);
    ctlNew = toolstrip.AddButton("New", "Create new time log record within clock-in session.", ExtDesk_Icon.plus16, OnClick_New);
    ctlClockOut = toolstrip.AddButton("Clock Out", "Clock out of time management system.", ExtDesk_Icon.logout16, OnClick_ClockOut);

    // The three buttons must exist before this call, since it sets their Enabled state;
    // ActionResume and ActionAfterUpdate rely on this toolstrip step having run first.
    SetClockInStatusForMyself();
  } // PrepareToolStrip_User_AfterNewButton

  public void RefreshClockInStatus()
  {
    TrlCore_SqlTable_TimeLog sqltimelog1;

    // Loads open clock-in/out rows for all users, meaning the type filter plus a null end time,
    // with only ID and voter selected, then marks each label from that one result.
    sqltimelog1 = new TrlCore_SqlTable_TimeLog(context);
    sqltimelog1.SelectColumn(sqltimelog1.TimeLogId);
    sqltimelog1.SelectColumn(sqltimelog1.VoterId);
    sqltimelog1.AltWhere(sqltimelog1.TimeTypeId, "=", 49549);  // Clock-in/clock-out
    sqltimelog1.WhereAndNull(sqltimelog1.EndTime);
    sqltimelog1.SqlLoad(null);
    RefreshClockInStatus_Detail(sqltimelog1);
  } // RefreshClockInStatus

  public void RefreshClockInStatus_Detail(TrlCore_SqlTable_TimeLog sqltimelogLoggedIn)
  {
    // Each label is matched to a fixed voter ID; a label that is null is skipped inside
    // SetClockInStatus.
    SetClockInStatus(sqltimelogLoggedIn, 27, ctlBrian);
    SetClockInStatus(sqltimelogLoggedIn, 37, ctlJim);
    SetClockInStatus(sqltimelogLoggedIn, 40841, ctlJoel);
    SetClockInStatus(sqltimelogLoggedIn, 53161, ctlKevin);
    SetClockInStatus(sqltimelogLoggedIn, 101630, ctlKristina);
    SetClockInStatus(sqltimelogLoggedIn, 461, ctlMark);
    SetClockInStatus(sqltimelogLoggedIn, 38, ctlPat);
    SetClockInStatus(sqltimelogLoggedIn, 2562, ctlTom);
  }
  public void SetClockInStatus(TrlCore_SqlTable_TimeLog sqltimelog, int intVoterId, ExtDesk_ToolStripLabel toolstriplabel)
  {
    if (toolstriplabel == null) return;

    // The parameter hides the sqltimelog field, so FindRow searches the freshly loaded open
    // clock-ins: a matching voter row underlines the label, no row sets regular font.
    sqltimelog.FindRow(sqltimelog.VoterId, intVoterId);
    if (sqltimelog.drow == null) toolstriplabel.SetFontRegular();
      else toolstriplabel.SetFontUnderline();
  } // SetClockInStatus

  public void SetClockInStatusForMyself()
  {
    bool boolClockedInAlready;
    DateTime datetimeClockInAt;

    // Clocked in enables New and Clock Out and disables Clock In; otherwise the reverse, so
    // exactly one of Clock In and Clock Out is enabled at a time.
    boolClockedInAlready = TrlCore_SqlTable_TimeLog.IsClockedIn(context, null, context.global.LogonUserIdFromVoterTable,
      out datetimeClockInAt);

    if (boolClockedInAlready)
    {
      ctlClockIn.Enabled = false;
      ctlNew.Enabled     = true;
      ctlClockOut.Enabled = true;
    }
    else
    {
      ctlClockIn.Enabled = true;
      ctlNew.Enabled     = false;
      ctlClockOut.Enabled = false;
    }
  } // SetClockInStatusForMyself

  // Data

  public override void SetDataView()
  {
    // Newest start first and, for equal start times, the higher ID first; e.g. IDs 10 and 12 both
    // starting at 09:00 list 12 then 10. This mirrors the descending flags set in SetSqlOrder.
    sqltimelog.dataview.Sort = sqltimelog.StartTime.SqlGridColName + " DESC," +
      sqltimelog.TimeLogId.SqlGridColName + " DESC";
  } // SetDataView

  // Heading

  public override void SetHeading()
  {
    // Two specific license-database users get their own fixed layouts and skip the general heading
    // entirely.
    if (sqltimelog.sqldatabase.IsLicense)
    {
      if (context.global.User == "Internal/Robin")
      {
        SetHeading_Mark();
        return;
      }
      if (context.global.User == "Internal/Dana")
      {
        SetHeading_Kevin();
        return;
      }
    }
    DeleteAllColumns();
    //
    CreateIncludeColumn();
    CreateLinkColumn(sqltimelog.TimeLogId, "Time Log ID", 50);
    CreateLinkColumn(sqltimelog.sqlvoter.ContactId, "Voter ID", 0);
    // The name column is titled Employee in the license database, otherwise it uses the configured
    // voter title.
    if (sqltimelog.sqldatabase.IsLicense)
      CreateLinkColumn(sqltimelog.sqlvoter.LastFirstMiddleName, "Employee", 160, flgWordWrap: true);
      else
      CreateLinkColumn(sqltimelog.sqlvoter.LastFirstMiddleName, context.global.VoterTitle, 160, flgWordWrap: true);
    CreateTextBoxColumn_Date(sqltimelog.Date, "Date");
    CreateTextBoxColumn_DateTime("hh:mm tt", sqltimelog.StartTime, "Start Time");
    CreateTextBoxColumn_DateTime("hh:mm tt", sqltimelog.EndTime, "End Time");
    FreezeColumn();
    CreateTextBoxColumn_Format0(sqltimelog.MinutesDeducted, "Minutes Deducted", 60);
    CreateTextBoxColumn(sqltimelog.DeductionReason, "Reason", 60);
    CreateTextBoxColumn_Format2(sqltimelog.Hours, "Hours", 60);
    //
    ActivateSummary_Total();
    // Minutes Diff and the project, category and database columns are license-only; the project
    // and database columns read joins that SetSqlSelect selects only under the same IsLicense
    // check, so the conditions must stay in step.
    if (sqltimelog.sqldatabase.IsLicense)
    {
      CreateTextBoxColumn_Format0(sqltimelog.MinutesDiff, "Minutes Diff", 57);
      ActivateSummary_Total();
    }
    //
    CreateTextBoxColumn(sqltimelog.sqltimetype.TimeTypeId, "Type ID", 0);
    CreateTextBoxColumn(sqltimelog.sqltimetype.Description, "Type", 80);
    CreateCheckBoxColumn(sqltimelog.Approved, "Approved", 60);
    ActivateSummary_Total();
    //
    if (sqltimelog.sqldatabase.IsLicense)
      CreateTextBoxColumn(sqltimelog.sqlvoterClient.sqlorg.sqlmetadatabase.DatabaseName, "Database", 120);
    CreateLinkColumn(sqltimelog.Resume, "Resume", 55);
    //
    if (sqltimelog.sqldatabase.IsLicense)
    {
      CreateTextBoxColumn(sqltimelog.sqlproject.ProjectId, "Project ID", 0);
      CreateTextBoxColumn(sqltimelog.sqlproject.Description, "Project", 120, flgWordWrap: true);
      CreateTextBoxColumn(sqltimelog.sqlprojectcategory.ProjectCategoryId, "Project Category ID", 0);
      CreateTextBoxColumn(sqltimelog.sqlprojectcategory.Description, "Category", 120, flgWordWrap: true);
    }
    //
    if (context.global.SupportTimeLogEvents)
    {
      CreateLinkColumn(sqltimelog.sqlevent.EventId, "Event ID", 0);
      CreateLinkColumn(sqltimelog.sqlevent.EventName, "Event", 200, flgWordWrap: true);
    }
    //
    CreateLinkColumn(sqltimelog.sqltask.TaskId, "Task ID", 0, flgWordWrap: true);
    CreateLinkColumn(sqltimelog.sqltask.Description, "Task", 200, flgWordWrap: true);
    CreateTextBoxColumn(sqltimelog.Comment, "Comment", 200, flgWordWrap: true);
    //
    if (sqltimelog.sqldatabase.IsLicense)
      CreateTextBoxColumn(sqltimelog.TimeLogYearMonth, "Year/Month", 75);
    //
    if (sqltimelog.sqldatabase.IsLicense)
      CreateTextBoxColumn_DateTime_HHMM(sqltimelog.CreateTime, "Created");
  } // SetHeading

  /// <summary>
  /// Shorter alternate layout; it reads project and database joins that SetSqlSelect selects only
  /// in the license database, the only case in which SetHeading calls it.
  /// </summary>
  public void SetHeading_Kevin()
  {
    DeleteAllColumns();
    //
    CreateLinkColumn(sqltimelog.TimeLogId, "Time Log ID", 23);
    CreateLinkColumn(sqltimelog.Resume, "Resume", 55);
    CreateTextBoxColumn_Date(sqltimelog.Date, "Date");
    CreateTextBoxColumn_DateTime("hh:mm tt", sqltimelog.StartTime, "Start Time");
    CreateTextBoxColumn_DateTime("hh:mm tt", sqltimelog.EndTime, "End Time");
    CreateTextBoxColumn(sqltimelog.sqlproject.Description, "Project", 120);
    CreateTextBoxColumn(sqltimelog.sqlprojectcategory.Description, "Category", 120);
    CreateTextBoxColumn(sqltimelog.sqlvoterClient.sqlorg.sqlmetadatabase.DatabaseName, "Database", 150);
    CreateTextBoxColumn_Format2(sqltimelog.Hours, "Hours", 60);
    //
    ActivateSummary_Total();
    //
    CreateLinkColumn(sqltimelog.sqltask.Description, "Task", 80);
    CreateTextBoxColumn(sqltimelog.Comment, "Comment", 200);
    CreateLinkColumn(sqltimelog.sqlvoter.LastFirstMiddleName, "Employee", 150);
    CreateIncludeColumn();
  } // SetHeading_Kevin

  /// <summary>
  /// Wider alternate layout that keeps most general columns plus Minutes Diff; like the shorter one
  /// it is reached only from SetHeading in the license database.
  /// </summary>
  public void SetHeading_Mark()
  {
    DeleteAllColumns();
    //
    CreateLinkColumn(sqltimelog.TimeLogId, "Time Log ID", 23);
    CreateTextBoxColumn_Date(sqltimelog.Date, "Date");
    CreateTextBoxColumn_DateTime("hh:mm tt", sqltimelog.StartTime, "Start Time");
    CreateTextBoxColumn_DateTime("hh:mm tt", sqltimelog.EndTime, "End Time");
    CreateTextBoxColumn_Format2(sqltimelog.Hours, "Hours", 60);
    //
    ActivateSummary_Total();
    //
    CreateTextBoxColumn_Format0(sqltimelog.MinutesDiff, "Minutes Diff", 44);
    //
    ActivateSummary_Total();
    //
    CreateLinkColumn(sqltimelog.Resume, "Resume", 22);
    CreateTextBoxColumn(sqltimelog.sqlproject.Description, "Project", 170);
    CreateTextBoxColumn(sqltimelog.sqlprojectcategory.Description, "Category", 218);
    CreateLinkColumn(sqltimelog.sqltask.Description, "Task", 140);
    CreateTextBoxColumn(sqltimelog.Comment, "Comment", 448, flgWordWrap: true);
    CreateTextBoxColumn(sqltimelog.sqlvoterClient.sqlorg.sqlmetadatabase.DatabaseName, "Database", 135);
    CreateTextBoxColumn(sqltimelog.sqlproject.ProjectId, "Project ID", 0);
    CreateTextBoxColumn_DateTime_HHMM(sqltimelog.CreateTime, "Created");
    CreateTextBoxColumn(sqltimelog.sqltimetype.TimeTypeId, "Type ID", 0);
    CreateTextBoxColumn(sqltimelog.sqltimetype.Description, "Type", 80);
    CreateTextBoxColumn_Format0(sqltimelog.MinutesDeducted, "Minutes Deducted", 60);
    CreateTextBoxColumn(sqltimelog.DeductionReason, "Reason", 100);
    CreateCheckBoxColumn(sqltimelog.Approved, "Approved by HR", 55);
    CreateLinkColumn(sqltimelog.sqlvoter.ContactId, "Voter ID", 3);
    CreateLinkColumn(sqltimelog.sqlvoter.LastFirstMiddleName, "Employee", 3);
    CreateTextBoxColumn(sqltimelog.sqlprojectcategory.ProjectCategoryId, "Project Category ID", 0);
    CreateTextBoxColumn(sqltimelog.TimeLogYearMonth, "Year/Month", 75);

    CreateIncludeColumn();
  } // SetHeading_Mark

  public override void SetSqlOrder()
  { // Note, we must add the descending sorts to the dataview also.
    sqltimelog.StartTime.SortDescending = true;
    sqltimelog.TimeLogId.SortDescending = true;
    // The SQL order puts VoterId between start time and ID, a key that the dataview sort in
    // SetDataView does not use.
    sqltimelog.SetOrder(sqltimelog.StartTime,
      sqltimelog.VoterId,
      sqltimelog.TimeLogId);
  } // SetSqlOrder

  // Select

  public override void SetSqlSelect()
  {
    // Every column read by any heading layout must be selected here; license-only joins are added
    // under the same IsLicense checks that SetHeading uses.
    SelectClear();
    //
    SelectColumn(sqltimelog.Include);
    SelectColumn(sqltimelog.TimeLogId);
    SelectColumn(sqltimelog.TimeTypeId);
    if (sqltimelog.sqldatabase.IsLicense)
    {
      SelectColumn(sqltimelog.ProjectId);
      SelectColumn(sqltimelog.ProjectCategoryId);
    }
    SelectColumn(sqltimelog.Comment);
    SelectColumn(sqltimelog.MinutesDeducted);
    SelectColumn(sqltimelog.DeductionReason);
    SelectColumn(sqltimelog.Hours);
    SelectColumn(sqltimelog.Date);
    SelectColumn(sqltimelog.EndTime);
    SelectColumn(sqltimelog.StartTime);
    SelectColumn(sqltimelog.CreateTime);
    SelectColumn(sqltimelog.VoterId);
    SelectColumn(sqltimelog.MinutesDiff);
    SelectColumn(sqltimelog.Approved);
    SelectColumn(sqltimelog.Resume);
    if (context.global.SupportTimeLogEvents)
    {
      // The event foreign key and the event table's columns are selected together under the same
      // flag that adds the heading's event columns.
      SelectColumn(sqltimelog.EventId);
      SelectColumn(sqltimelog.sqlevent.EventId);
      SelectColumn(sqltimelog.sqlevent.EventName);
    }
    SelectColumn(sqltimelog.TaskId);
    SelectColumn(sqltimelog.sqltask.TaskId);
    SelectColumn(sqltimelog.sqltask.Description);
    SelectColumn(sqltimelog.TimeLogYearMonth);
    SelectColumn(sqltimelog.sqltimetype.TimeTypeId);
    SelectColumn(sqltimelog.sqltimetype.Description);
    if (sqltimelog.sqldatabase.IsLicense)
    {
      SelectColumn(sqltimelog.sqlproject.ProjectId);
      SelectColumn(sqltimelog.sqlproject.Description);
      SelectColumn(sqltimelog.sqlprojectcategory.ProjectCategoryId);
      SelectColumn(sqltimelog.sqlprojectcategory.Description);
    }
    SelectColumn(sqltimelog.sqlvoter.ContactId);
    SelectColumn(sqltimelog.sqlvoter.LastFirstMiddleName);
    if (sqltimelog.sqldatabase.IsLicense)
    {
      SelectColumn(sqltimelog.sqlvoterClient.ContactId);
      SelectColumn(sqltimelog.sqlvoterClient.sqlorg.sqlmetadatabase.DatabaseName);
    }
  } // SetSqlSelect
} // TrlDesk_List_TimeLog
} // TrlDeskNet
