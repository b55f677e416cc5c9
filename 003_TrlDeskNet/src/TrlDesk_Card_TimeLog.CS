using System;
using System.Windows.Forms;
using System.Data;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet {
  public class TrlDesk_Card_TimeLog : TrlDesk_Panel_Card {

    private const int TLTYP_WORK = 49549;
    private const int METSTAT_INACTIVE = 47102;
    private const int TASKPROJECTID_NONWORK = 19;

    public bool AllowUpdate_Type = true;
    public bool CalledFromContactCard = false;
    public bool CalledFromTaskCard = false;
    public bool DenyUpdateAccess = false;
    public bool SetEndTime = false;

    public int InitialContactId;
    public int InitialEventId;
    public int InitialProjectId;
    public int InitialProjectCategoryId;
    public int InitialClientVoterId;
    public int InitialTaskId;

    public string InitialComment;
    public string InitialContactName;

    // Column controls

    public ExtDesk_Button          ctlNameButton;
    public ExtDesk_ComboBox        ctlDeductionReason;
    public ExtDesk_ComboBox        ctlEvent;
    public ExtDesk_ComboBox        ctlProject;
    public ExtDesk_ComboBox        ctlProjectCategory;
    public ExtDesk_ComboBox        ctlTaskCombo;
    public ExtDesk_ComboBox        ctlTimeType;
    public ExtDesk_DateTimePicker  ctlStartTime;
    public ExtDesk_DateTimePicker  ctlEndTime;
    public ExtDesk_DecimalBox      ctlHours;
    public ExtDesk_RichTextBox     ctlComment;
    public ExtDesk_RichTextBox     ctlTask;
    public ExtDesk_TextBox         ctlNameTextBox;
    public ExtDesk_TextBox         ctlTaskId;
    public ExtDesk_TextBox         ctlProduct;
    public ExtDesk_TextBox         ctlRelease;
    public ExtDesk_CheckBox        ctlApproved;
    public ExtDesk_ComboBox        ctlName;
    public ExtDesk_IntegerBox      ctlMinutesAdjust;
    public ExtDesk_IntegerBox      ctlMinutesDeducted;
    public ExtDesk_LinkLabel       ctlUpdateTask;
    public ExtDesk_TextBox         ctlClient;
    public ExtDesk_ComboBox        ctlDatabase;
    public ExtDesk_ToolStrip       ToolstripStartTime;
    public ExtDesk_ToolStrip       ToolstripEndTime;
    public ExtDesk_ToolStrip       ToolstripTask;
    public ExtDesk_ToolStripButton ctlTaskSelect;
    public ExtDesk_ToolStripButton ctlTaskClear;

    // End column controls

    public TrlCore_SqlTable_TimeLog sqltimelogcard;
    public TrlCore_SqlTable_TimeLog sqltimeloggrid;

    //____________________________________________________________________________

    public TrlDesk_Card_TimeLog(TrlCore_Context context, object objCreator) : base(context, objCreator) {

      WindowId = 52091;
      WindowPreferenceVersion = 2;

      ShowSaveButton = false;
      ShowDeleteButton = true;

      sqltimelogcard = TrlCore_SqlTable_TimeLog.GetTableInstance(context, true);

      sqltable = sqltimelogcard;
    }

    //____________________________________________________________________________

    public override void ActionApply() {

      if (ctlTimeType.GetId() == TLTYP_WORK) {
        if (CreateNewFlag) {
          ActionApply_Work_Insert();
        }
        else {
          ActionApply_Work_Update();
        }
      }
      else {
        ActionApply_NonWork();
      }
    }

    //____________________________________________________________________________

    public void ActionApply_NonWork() {
      
      bool flagCreateNew = CreateNewFlag;

      base.ActionApply();

      if (flagCreateNew) {
        ActionApply_Work_Insert_CreateGridRow();
      }
      else {
        ActionApply_Work_Update_UpdateGridRow();
      }
    }

    //____________________________________________________________________________

    public void ActionApply_Work_Insert() {

      DateTime datetimeStart = ExtCore_DateTime.GetTimeWithoutSeconds(context,ctlStartTime.Value);

      if (ctlEndTime.Checked) {
        ActionApply_Work_Insert_EndDateProvided(datetimeStart);
      }
      else {
        ActionApply_Work_Insert_EndDateNotProvided(datetimeStart);
      }
    }

    //____________________________________________________________________________

    public void ActionApply_Work_Insert_CreateGridRow() {

      if (sqltimeloggrid == null) {
        return;
      }

      sqltimeloggrid.SqlInitialize();
      sqltimeloggrid.CopySelectedNested(sqltimelogcard, true, true);
      sqltimeloggrid.Include.Data = true;

      if (sqltimeloggrid.sqlvoter != null) {
        sqltimeloggrid.sqlvoter.ContactId.Data = sqltimelogcard.VoterId.Data;
        sqltimeloggrid.sqlvoter.LastFirstMiddleName.Text = ctlNameTextBox.Text;
      }

      sqltimeloggrid.MinutesDiff.Data = (int) (sqltimelogcard.Hours.Data * 60);
      
      if (sqltimelogcard.sqldatabase.IsLicense) {

        sqltimeloggrid.sqlproject.ProjectId.Data = sqltimelogcard.ProjectId.Data;
        sqltimeloggrid.sqlproject.Description.Text = ctlProject.Text;

        if (ctlProjectCategory.SelectedIndex != -1) {
          sqltimeloggrid.sqlprojectcategory.ProjectCategoryId.Data = 
            sqltimelogcard.ProjectCategoryId.Data;
          sqltimeloggrid.sqlprojectcategory.Description.Text = ctlProjectCategory.Text;
        }
      }

      sqltimeloggrid.TaskId.Data = sqltimelogcard.TaskId.Data;
      sqltimeloggrid.sqltask.TaskId.Data = sqltimelogcard.TaskId.Data;
      sqltimeloggrid.sqltask.Description.Text = ctlTask.Text;

      ExtCore_Console.WriteLine(context, 
                                ExtCore_Debug.GetSourceLoc() + " - ctlTask.Text = " + ctlTask.Text);
      ExtCore_Console.WriteLine(context, 
                                ExtCore_Debug.GetSourceLoc() + " - description = " 
                                + sqltimeloggrid.sqltask.Description.Text);

      if (sqltimelogcard.sqldatabase.IsLicense) {
        if (ctlDatabase.SelectedIndex != -1) {
          sqltimeloggrid.sqlvoterClient.ContactId.Data = 
            ctlDatabase.GetId();
          sqltimeloggrid.sqlvoterClient.sqlorg.sqlmetadatabase.DatabaseName.Text = ctlDatabase.Text;
        }
      }

      sqltimeloggrid.sqltimetype.Description.Text = ctlTimeType.Text;

      if (context.global.SupportTimeLogEvents) {
        if (ctlEvent.SelectedIndex != 0) { // Not "(none)"
          sqltimeloggrid.EventId.Data = ctlEvent.GetId();
          sqltimeloggrid.sqlevent.EventId.Data = ctlEvent.GetId();
          if (sqltimeloggrid.EventId.Data == 0) {
            sqltimeloggrid.sqlevent.EventName.Text = "";
          }
          else {
            sqltimeloggrid.sqlevent.EventName.Text = ctlEvent.Text;
          }
        }
      }

      sqltimeloggrid.Resume.Text = "Resume";

      sqltimeloggrid.CreateDataRow();

      if (sqltimeloggrid.GridControl != null) {
        sqltimeloggrid.GridControl.PositionRowByCurrentSqlTableRow();
      }
    }

    //____________________________________________________________________________

    ///<summary>
    /// Time insertion WITHOUT an end date
    ///
    /// There should be at most one "clocked in" (ie, incomplete) time log record 
    /// for any given voter. On insert of a time log record WITH an end time 
    /// provided, we'll first try to locate the clocked in record, and if 
    /// found, we'll add an end time AND perform a time logging add.  If 
    /// the open record wasn't found, we'll just perform a time logging add.
    ///</summary>

    public void ActionApply_Work_Insert_EndDateNotProvided(DateTime datetimeStart) {

      datetimeStart = ExtCore_DateTime.GetTimeWithoutSeconds(context, ctlStartTime.Value);
      int rc;
      DateTime datetimeNow = ExtCore_DateTime.GetTimeWithoutSeconds(context, 
                                                                    DateTime.Now);

      TrlCore_SqlTable_TimeLog sqltimelogClockedIn = TrlCore_SqlTable_TimeLog.GetTableInstance(context, true);

      rc = sqltimelogClockedIn.ReadClockedIn(null,
                                            sqltimelogcard.VoterId.Data);

      if (rc == 0) { // Clocked-in state exists
        BindUpdate();
        if (context.global.SupportTimeLogEvents) {
          if (ctlEvent.SelectedIndex != 0) { // Not "(none)"
            sqltimelogcard.sqlevent.EventId.Data = ctlEvent.GetId();
            sqltimelogcard.sqlevent.EventName.Text = ctlEvent.Text;
          }
        }
        sqltimelogcard.sqltimetype.Description.Text = ctlTimeType.Text;
        sqltimelogcard.MinutesDeducted.Data = ctlMinutesDeducted.Data;
        if (sqltimelogcard.TaskId.Data != 0) {
          sqltimelogcard.sqltask.TaskId.Data = sqltimelogcard.TaskId.Data;
          sqltimelogcard.sqltask.Description.Text = ctlTask.Text;
        }

        if (ctlEndTime.Value.Date == sqltimelogClockedIn.StartTime.Data.Date) {

          TrlCore_SqlTable_TimeLog.ClockIn_WherePeriodWithinSingleDay(context,
                                                                      sqltimeloggrid,
                                                                      sqltimelogClockedIn, 
                                                                      sqltimelogcard, 
                                                                      datetimeStart);
        }
        else {
          TrlCore_SqlTable_TimeLog.ClockIn_WherePeriodSpansTwoDays(context,
                                                                   sqltimeloggrid,
                                                                   sqltimelogClockedIn, 
                                                                   sqltimelogcard, 
                                                                   datetimeStart);
        }
      }
      else { // Clocked-out state exists

        // This state occurs when the last time log (or the only existing log) 
        // was specified with an end time.  It results in a single new log record 
        // being created that doesn't indicate an end time.

        base.ActionApply();
        ActionApply_Work_Insert_CreateGridRow();
      }
    }

    //____________________________________________________________________________

    ///<summary>
    /// Insertion WITH an ending time
    ///
    /// If a found pre-existing log has no ending time, it implies that someone 
    /// has never clocked out, so we'll fill in the ending time for that pre-existing 
    /// log -- and then we'll clock in (create a new log) with the time entered 
    /// on-screen.
    ///</summary>

    public void ActionApply_Work_Insert_EndDateProvided(DateTime datetimeStart) {

      datetimeStart = ExtCore_DateTime.GetTimeWithoutSeconds(context, ctlStartTime.Value);
      int rc;
      DateTime datetimeNow = ExtCore_DateTime.GetTimeWithoutSeconds(context, 
                                                                    DateTime.Now);

      TrlCore_SqlTable_TimeLog sqltimelogClockedIn = TrlCore_SqlTable_TimeLog.GetTableInstance(context, true);

      rc = sqltimelogClockedIn.ReadClockedIn(null,
                                            sqltimelogcard.VoterId.Data);

      if (rc == 0) { // Clocked-in state exists that has no end time

        BindUpdate();
        if (context.global.SupportTimeLogEvents) {
          if (ctlEvent.SelectedIndex != 0) { // Not "(none)"
            sqltimelogcard.sqlevent.EventId.Data = ctlEvent.GetId();
            sqltimelogcard.sqlevent.EventName.Text = ctlEvent.Text;
          }
        }
        sqltimelogcard.sqltimetype.Description.Text = ctlTimeType.Text;
        sqltimelogcard.MinutesDeducted.Data = ctlMinutesDeducted.Data;
        if (sqltimelogcard.TaskId.Data != 0) {
          sqltimelogcard.sqltask.TaskId.Data = sqltimelogcard.TaskId.Data;
          sqltimelogcard.sqltask.Description.Text = ctlTask.Text;
        }

        if (ctlEndTime.Value.Date == sqltimelogClockedIn.StartTime.Data.Date) {

          TrlCore_SqlTable_TimeLog.ClockIn_WherePeriodWithinSingleDay(context,
                                                                      sqltimeloggrid,
                                                                      sqltimelogClockedIn, 
                                                                      sqltimelogcard, 
                                                                      datetimeStart);
        }
        else {

          TrlCore_SqlTable_TimeLog.ClockIn_WherePeriodSpansTwoDays(context,
                                                                   sqltimeloggrid,
                                                                   sqltimelogClockedIn, 
                                                                   sqltimelogcard, 
                                                                   datetimeStart);
        }
      }
      else { // Clocked-out state exists
        base.ActionApply();
        ActionApply_Work_Insert_CreateGridRow();
      }
    }

    //____________________________________________________________________________

    public void ActionApply_Work_Update() {

      DateTime datetimeStart = ExtCore_DateTime.GetTimeWithoutSeconds(context,ctlStartTime.Value);

      if (ctlEndTime.Checked) {
        ActionApply_Work_Update_EndDateProvided(datetimeStart);
      }
      else {
        ActionApply_Work_Update_EndDateNotProvided(datetimeStart);
      }
    }

    //____________________________________________________________________________

    public void ActionApply_Work_Update_EndDateNotProvided(DateTime datetimeStart) {

      base.ActionApply();
      ActionApply_Work_Update_UpdateGridRow();
    }

    //____________________________________________________________________________

    public void ActionApply_Work_Update_EndDateProvided(DateTime datetimeStart) {

      DateTime datetimeEnd = ExtCore_DateTime.GetTimeWithoutSeconds(context,ctlEndTime.Value);

      if (datetimeEnd.Hour == 0 && datetimeEnd.Minute == 0) {
      }
      else if (datetimeEnd.Date != datetimeStart.Date) {
        if (datetimeStart.Date.AddDays((double) 1) != datetimeEnd.Date) {
          throw new ExtCore_Exception(null);
        }

        ActionApply_Work_Update_EndDateProvided_Span(datetimeStart, datetimeEnd);
        return;
      }

      base.ActionApply();
      ActionApply_Work_Update_UpdateGridRow();
    }

    //____________________________________________________________________________

    public void ActionApply_Work_Update_EndDateProvided_Span(DateTime datetimeStart,
                                                             DateTime datetimeEnd) {

      TrlCore_SqlTable_TimeLog.ClockOut_WherePeriodSpansTwoDays(context,
                                                                sqltimelogcard,
                                                                sqltimeloggrid,
                                                                datetimeEnd);

    }

    //____________________________________________________________________________

    public void ActionApply_Work_Update_UpdateGridRow() {

      if (sqltimeloggrid == null) {
        return;
      }

      if (sqltimeloggrid.drow == null) {
        return;
      }

      if (sqltimeloggrid.TimeLogId.Data != sqltimelogcard.TimeLogId.Data)  {
        throw new ExtCore_Exception(null);
      }

      sqltimeloggrid.CopySelected(sqltimelogcard, true, true);
      sqltimeloggrid.MinutesDiff.Data = (int) (sqltimeloggrid.Hours.Data * 60);

      if (context.global.SupportTimeLogEvents) {
        sqltimeloggrid.sqlevent.EventId.Data = sqltimelogcard.EventId.Data;
        if (sqltimelogcard.EventId.Data == 0) {
          sqltimeloggrid.sqlevent.EventName.Text = "";
        }
        else {
          sqltimeloggrid.sqlevent.EventName.Text = ctlEvent.Text;
        }
      }

      if (sqltimelogcard.sqldatabase.IsLicense) {

        sqltimeloggrid.sqlproject.ProjectId.Data = sqltimelogcard.ProjectId.Data;
        sqltimeloggrid.sqlproject.Description.Text = ctlProject.Text;

        sqltimeloggrid.sqlprojectcategory.ProjectCategoryId.Data = sqltimelogcard.ProjectCategoryId.Data;
        sqltimeloggrid.sqlprojectcategory.Description.Text = ctlProjectCategory.Text;

        if (ctlDatabase.SelectedIndex == -1) {
          sqltimeloggrid.sqlvoterClient.ContactId.Data = 0;
          sqltimeloggrid.sqlvoterClient.sqlorg.sqlmetadatabase.DatabaseName.Text = "";
        }
        else {
          sqltimeloggrid.sqlvoterClient.ContactId.Data = ctlDatabase.GetId();
          sqltimeloggrid.sqlvoterClient.sqlorg.sqlmetadatabase.DatabaseName.Text = ctlDatabase.Text;
        }
      }

      sqltimeloggrid.sqltask.TaskId.Data = sqltimelogcard.TaskId.Data;
      sqltimeloggrid.sqltask.Description.Text = ctlTask.Text;

      sqltimeloggrid.SetData();
    }

    //____________________________________________________________________________

    public void CalculateHours() {

      TimeSpan timespan;
      decimal decimalHours;

      if (ctlEndTime.Checked) {

        DateTime datetimeEndTime = ctlEndTime.Value.AddMinutes(-ctlMinutesDeducted.Data);
        timespan = datetimeEndTime - ctlStartTime.Value;
        decimalHours = ExtCore_TimeSpan.GetHoursWithoutSeconds(context, timespan);
      }
      else {
        decimalHours = 0;
      }
      ctlHours.Assign(decimalHours);
    }

    //____________________________________________________________________________

    public string GetClientName(int intVoterId) {

      TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);
      sqlvoter.SelectColumn(sqlvoter.FirstName);
      sqlvoter.SqlRead(null, intVoterId);

      string strText = sqlvoter.FirstName.Text;
      return strText;
    }

    //____________________________________________________________________________

    /// <summary>
    /// Obtain associated information for a given task Id.
    ///
    /// Sets the following record variables
    ///
    /// sqltimelogcard.TaskId
    ///
    /// sqltimelogcard.sqltask.TaskId
    /// sqltimelogcard.sqltask.Description
    /// sqltimelogcard.sqltask.sqlproduct.Name
    /// sqltimelogcard.sqltask.sqlrelease.ReleaseName
    ///
    /// </summary>

    public void GetTaskInformation(int intTaskId) {

      TrlCore_SqlTable_Task sqltask = new TrlCore_SqlTable_Task(context);

      if (sqltask.sqldatabase.IsLicense) {
        sqltask.JoinOuter_Product();
        sqltask.JoinOuter_Release();
      }

      sqltask.SelectColumn(sqltask.Description);

      if (sqltask.sqldatabase.IsLicense) {
        sqltask.SelectColumn(sqltask.sqlproduct.Name);
        sqltask.SelectColumn(sqltask.sqlrelease.ReleaseName);
      }

      sqltask.SqlRead(null, intTaskId);

      sqltimelogcard.TaskId.Data = intTaskId;
      sqltimelogcard.sqltask.TaskId.Data = intTaskId;
      sqltimelogcard.sqltask.Description.Text = sqltask.Description.Text;

      if (sqltask.sqldatabase.IsLicense) {
        sqltimelogcard.sqltask.sqlproduct.Name.Text = 
          sqltask.sqlproduct.Name.Text;
        sqltimelogcard.sqltask.sqlrelease.ReleaseName.Text =
          sqltask.sqlrelease.ReleaseName.Text;
      }
    }

    //____________________________________________________________________________

    public override void Insert_Before(ExtCore_SqlConn sqlconn) {

      if (ctlTimeType.GetId() != TLTYP_WORK) {
        sqltimelogcard.CreateTime.AssignServerDate();
        sqltimelogcard.Date.Data = sqltimelogcard.StartTime.Data.Date;
        sqltimelogcard.StartTime.Data = sqltimelogcard.StartTime.Data.Date;
      }
      else {

        if (context.global.SupportTimeLogEvents) {
          if (sqltimelogcard.EventId.Data != 0) {
            sqltimelogcard.CreateVoterEventRecordIfMissing(sqlconn);
          }
        }

        if (sqltimelogcard.sqldatabase.IsLicense) {
          if (sqltimelogcard.ProjectCategoryId.Data == -1) {
            sqltimelogcard.ProjectCategoryId.NullValue = true;
          }
        }

        sqltimelogcard.StartTime.Data = ExtCore_DateTime.GetTimeWithoutSeconds(context,
                                                                               sqltimelogcard.StartTime.Data);
        sqltimelogcard.CreateTime.AssignServerDate();
        sqltimelogcard.Date.Data = sqltimelogcard.StartTime.Data.Date;
      }
    }

    //_____________________________________________________________________________

    public void LoadDatabaseNames() {

      TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);
      sqlvoter.Join_Organization();
      sqlvoter.sqlorg.Join_MetaDatabase();
      
      sqlvoter.SelectColumn(sqlvoter.ContactId);
      sqlvoter.SelectColumn(sqlvoter.sqlorg.sqlmetadatabase.DatabaseId);
      sqlvoter.SelectColumn(sqlvoter.sqlorg.sqlmetadatabase.DatabaseName);

      sqlvoter.AltWhere(sqlvoter.sqlorg.sqlmetadatabase.StatusId, "<>", METSTAT_INACTIVE);

      if (sqltimelogcard.ClientVoterId.Data != 0) {
        sqlvoter.AltWhereOr(sqlvoter.ContactId, "=", sqltimelogcard.ClientVoterId.Data);
      }

      sqlvoter.SetOrder(sqlvoter.sqlorg.sqlmetadatabase.DatabaseName);
      
      sqlvoter.SqlLoad(null);
      
      ctlDatabase.BeginUpdate();
      
      try {

        ctlDatabase.Add("", 0); // Blank at top of list

        for (int i = 0; i < sqlvoter.dtable.Rows.Count; i++) {
          sqlvoter.GetData(i);
          ctlDatabase.Add(sqlvoter.sqlorg.sqlmetadatabase.DatabaseName.Text, 
                         sqlvoter.ContactId.Data);
        }
      }
      finally {
        ctlDatabase.EndUpdate();
      }
    }

    //____________________________________________________________________________

    public void LoadEvents() {

      TrlCore_SqlTable_Event sqlevent = context.global.GetEvents();

      ctlEvent.SkipEventProcessing = true;

      try {

        ctlEvent.SelectedIndex = -1;
        ctlEvent.Items.Clear();
        ctlEvent.Add("(none)", 0);
        ctlEvent.Add("(refresh list)", -1);
        ctlEvent.LoadSqlTable(sqlevent, sqlevent.EventName,
                             sqlevent.EventId,
                             sqlevent.Hide, 
                             sqltimelogcard.EventId.Data);
        ctlEvent.AutoSizeDropDownWidth();
      }
      finally {
        ctlEvent.SkipEventProcessing = false;
      }
    }

    //____________________________________________________________________________

    public void LoadProjectCategories(int intProjectId) {

      ctlProjectCategory.SkipEventProcessing = true;
      
      try {
        TrlDesk_SqlTableExtension_ProjectCategory.LoadComboBox(context,
                                                              intProjectId,
                                                              ctlProjectCategory);

        ctlProjectCategory.AutoSizeDropDownWidth();
      }
      finally {
        ctlProjectCategory.SkipEventProcessing = false;
      }
    }

    //____________________________________________________________________________

    public void LoadProjects() {

      TrlCore_SqlTable_Project sqlproject = context.global.GetProjects();

      ctlProject.SkipEventProcessing = true;
      
      try {

        ctlProject.SelectedIndex = -1;
        ctlProject.Items.Clear();
        ctlProject.Add("<refresh>", -2);
        ctlProject.LoadSqlTable(sqlproject, sqlproject.Description,
                                       sqlproject.ProjectId);
        ctlProject.AutoSizeDropDownWidth();

        ctlProjectCategory.SelectedIndex = -1;
        ctlProjectCategory.Items.Clear();
      }
      finally {
        ctlProject.SkipEventProcessing = false;
      }
    }

    //_____________________________________________________________________________

    public override void OnActivated_User(Object sender, EventArgs eventargs) {

      if (CreateNewFlag) {
        if (sqltimelogcard.sqldatabase.IsLicense) {
          if (InitialProjectId != 0) {
            ctlProject.SetIndex_Id(InitialProjectId);
            ctlComment.ModifyText(InitialComment);
          }
          if (InitialProjectCategoryId != 0) {
            ctlProjectCategory.SetIndex_Id(InitialProjectCategoryId);
          }
        }
        else {
          if (InitialComment != null) {
            ctlComment.ModifyTextIfDifferent(InitialComment);
          }
        }
      }
    }

    //_____________________________________________________________________________

    public void OnClick_ClearTask(Object sender, EventArgs evArgs) {

      sqltimelogcard.TaskId.AssignIfDifferent_NullIfZero(0);

      sqltimelogcard.sqltask.TaskId.Data = 0;
      sqltimelogcard.sqltask.Description.Text = "";

      ctlTask.Text = "";

      ctlTaskClear.Enabled = false;
    }

    //_____________________________________________________________________________

    public void OnClick_DecrementEnd1(Object sender, EventArgs evArgs) {
      ctlEndTime.Value = ctlEndTime.Value.AddMinutes(-1);
      CalculateHours();
    }

    //_____________________________________________________________________________

    public void OnClick_DecrementEnd15(Object sender, EventArgs evArgs) {
      ctlEndTime.Value = ctlEndTime.Value.AddMinutes(-15);
      CalculateHours();
    }

    //_____________________________________________________________________________

    public void OnClick_DecrementEnd5(Object sender, EventArgs evArgs) {
      ctlEndTime.Value = ctlEndTime.Value.AddMinutes(-5);
      CalculateHours();
    }

    //_____________________________________________________________________________

    public void OnClick_DecrementStart1(Object sender, EventArgs evArgs) {
      ctlStartTime.Value = ctlStartTime.Value.AddMinutes(-1);
      CalculateHours();
    }

    //_____________________________________________________________________________

    public void OnClick_DecrementStart15(Object sender, EventArgs evArgs) {
      ctlStartTime.Value = ctlStartTime.Value.AddMinutes(-15);
      CalculateHours();
    }

    //_____________________________________________________________________________

    public void OnClick_DecrementStart5(Object sender, EventArgs evArgs) {
      ctlStartTime.Value = ctlStartTime.Value.AddMinutes(-5);
      CalculateHours();
    }

    //_____________________________________________________________________________

    public void OnClick_IncrementEnd1(Object sender, EventArgs evArgs) {
      ctlEndTime.Value = ctlEndTime.Value.AddMinutes(1);
      CalculateHours();
    }

    //_____________________________________________________________________________

    public void OnClick_IncrementEnd15(Object sender, EventArgs evArgs) {
      ctlEndTime.Value = ctlEndTime.Value.AddMinutes(15);
      CalculateHours();
    }

    //_____________________________________________________________________________

    public void OnClick_IncrementEnd5(Object sender, EventArgs evArgs) {
      ctlEndTime.Value = ctlEndTime.Value.AddMinutes(5);
      CalculateHours();
    }

    //_____________________________________________________________________________

    public void OnClick_IncrementStart1(Object sender, EventArgs evArgs) {
      ctlStartTime.Value = ctlStartTime.Value.AddMinutes(1);
      CalculateHours();
    }

    //_____________________________________________________________________________

    public void OnClick_IncrementStart15(Object sender, EventArgs evArgs) {
      ctlStartTime.Value = ctlStartTime.Value.AddMinutes(15);
      CalculateHours();
    }

    //_____________________________________________________________________________

    public void OnClick_IncrementStart5(Object sender, EventArgs evArgs) {
      ctlStartTime.Value = ctlStartTime.Value.AddMinutes(5);
      CalculateHours();
    }

    //_____________________________________________________________________________

    public void OnClick_Name(Object sender, EventArgs evArgs) {

      TrlDesk_Compact_FindVoter dlg = new TrlDesk_Compact_FindVoter(context, this);
      dlg.LaunchAsModalDialog();
      try {
        if (dlg.DialogResult == DialogResult.Cancel) {
          return;
        }
      }
      finally {
        dlg.FreeResources();
      }

      sqltimelogcard.VoterId.Data = dlg.sqlvoter.ContactId.Data;
      sqltimelogcard.sqlvoter.ContactId.Data = sqltimelogcard.VoterId.Data;
      sqltimelogcard.sqlvoter.LastFirstMiddleName.Text = dlg.sqlvoter.GetLastFirstMiddle();
      ctlNameTextBox.Text = sqltimelogcard.sqlvoter.LastFirstMiddleName.Text;

      IndicateUpdateOccurred();
    }
    
    //_____________________________________________________________________________

    ///<summary>
    /// User has selected a task from the modal dialog
    /// This event copies data from sqltask, the return 
    /// value of the dialog to the screen
    ///</summary>

    public void OnClick_SelectTask(Object sender, EventArgs eventargs) {

      TrlDesk_Compact_FindTask dlg = new TrlDesk_Compact_FindTask(context, this);
      
      if (sqltimelogcard.sqldatabase.IsLicense) {
        if (ctlProject.SelectedIndex != -1) {
          dlg.ProjectId = ctlProject.GetId();
        }

        if (ctlProjectCategory.SelectedIndex != -1) {
          dlg.ProjectCategoryId = ctlProjectCategory.GetId();
        }
      }

      dlg.LaunchAsModalDialog();
      try {
        if (dlg.DialogResult == DialogResult.Cancel) {
          return;
        }

        TrlCore_SqlTable_Task sqltask = dlg.sqltask;

        if (sqltimelogcard.sqldatabase.IsLicense) {
          ctlProject.SetIndex_Id(sqltask.ProjectId.Data);

          if (sqltask.ProjectCategoryId.Data == 0) {
            ctlProjectCategory.SelectedIndex = -1;
          }
          else {
            ctlProjectCategory.SetIndex_Id(sqltask.ProjectCategoryId.Data);
          }
        }

        sqltimelogcard.TaskId.Data = sqltask.TaskId.Data;
        ctlTask.Text = sqltask.Description.Text;
        ctlTaskClear.Enabled = true;

        if (sqltimelogcard.sqldatabase.IsLicense) {
          ctlProduct.Text = sqltask.sqlproduct.Name.Text;
          ctlRelease.Text = sqltask.sqlrelease.ReleaseName.Text;
          if (sqltask.ClientVoterId.Data == 0) {
            ctlDatabase.SelectedIndex = -1;
          }
          else {
            ctlDatabase.SetIndex_Id(sqltask.ClientVoterId.Data);
          }
        }
        
        if (sqltimelogcard.sqldatabase.IsLicense) {
          ctlProject.ReadOnly = true;
          ctlProjectCategory.ReadOnly = true;
        }
      }
      finally {
        dlg.FreeResources();
      }
    }
    
    //_____________________________________________________________________________

    public void OnSelectedIndexChanged_Database(Object sender, EventArgs evArgs) {

      if (ctlDatabase.SelectedIndex == -1) {
        ctlClient.Text = "";
        return;
      }

      int clientVoterId = ctlDatabase.GetId();
      
      if (clientVoterId == 0) {
        ctlClient.Text = "";
      }
      else {
        ctlClient.Text = GetClientName(clientVoterId);
      }
    }

    //_____________________________________________________________________________

    public void OnSelectedIndexChanged_Event(System.Object sender, System.EventArgs eventargs) {

      if (ctlEvent.SelectedIndex == -1) {
        return;
      }

      if (ctlEvent.GetId() == -1) { // Selected "refresh list"
        context.global.GetEvents(true); // refresh required
        LoadEvents();
        ctlEvent.SelectedIndex = 0;
        ExtCore_Util.DisplayResult(context, this, "Event list updated");
      }
    }

    //_____________________________________________________________________________

    public void OnSelectedIndexChanged_Project(Object sender, EventArgs eventargs) {

      int intProjectId = ctlProject.GetId();
      if (intProjectId == -2) { // from "refresh" option
        context.global.GetProjects(true);
        LoadProjects();
        ExtCore_Util.DisplayResult(context, this, "Project list updated");
      }
      else {
        LoadProjectCategories(intProjectId);
      }
    }

    //_____________________________________________________________________________

    public void OnSelectedIndexChanged_ProjectCategory(Object sender, EventArgs eventargs) {

      if (ctlProject.SelectedIndex == -1) {
        return;
      }

      int intProjectId = ctlProject.GetId();

      int intProjectCategoryId = ctlProjectCategory.GetId();
      if (intProjectCategoryId == -2) { // from "refresh" option
        context.global.GetProjectCategories(true);
        LoadProjectCategories(intProjectId);
        ExtCore_Util.DisplayResult(context, this, "Project categories list updated");
      }
    }

    //_____________________________________________________________________________

    public void OnSelectedIndexChanged_Type(Object sender, EventArgs evArgs) {

      int timetypeId = ctlTimeType.GetId();

      if (timetypeId == TLTYP_WORK) {
        ToolstripStartTime.Enabled = true;
        ToolstripEndTime.Enabled = true;
        ctlHours.AssignIfDifferent(0);
      }
      else {

        if (ctlEndTime.Checked) {
          ctlEndTime.AssignCheckedIfDifferent(false);
        }
        ctlMinutesDeducted.AssignIfDifferent(0);
        ctlDeductionReason.SelectedIndex = -1;

        if (ToolstripEndTime.Enabled) {
          ctlHours.AssignIfDifferent(0);
        }
        
        if (sqltimelogcard.sqldatabase.IsLicense) {       
          ctlProject.SetIndex_Id(TASKPROJECTID_NONWORK);
          ctlDatabase.SelectedIndex = -1;
          ctlTask.Text = "";
          sqltimelogcard.TaskId.AssignIfDifferent_NullIfZero(0);
        }

        ToolstripStartTime.Enabled = false;
        ToolstripEndTime.Enabled = false;
      }

      SetControls();
    }

    //_____________________________________________________________________________

    public void OnTextChanged_MinutesDeducted(Object sender, EventArgs evArgs) {

      CalculateHours();
    }

    //_____________________________________________________________________________

    public void OnValueChanged_AdjustStartTime(Object sender, EventArgs evArgs) {

      DateTime dtstartnew = ctlStartTime.Value;
      DateTime dtstart = sqltimelogcard.StartTime.Data;

      TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "ctlMinutesAdjust.Data  " + ctlMinutesAdjust.Data.ToString(),
                                                          ExtCore_Debug.GetSourceLoc());

      if (ctlMinutesAdjust.Data == 0) {
        TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "dtstart  " + dtstart.ToString(),
                                                            ExtCore_Debug.GetSourceLoc());
        ctlStartTime.Value = dtstart;
      }
      else {
        int iMinutes = ctlMinutesAdjust.Data * -1;
        ctlStartTime.Value = dtstart.AddMinutes(iMinutes);
        CalculateHours();
      }
    }

    ////____________________________________________________________________________

    public void OnValueChanged_EndTime(Object sender, EventArgs evArgs) {
      ctlEndTime.Value = ExtCore_DateTime.GetTimeWithoutSeconds(context,ctlEndTime.Value);
      CalculateHours();
    }

    //_____________________________________________________________________________

    public void OnValueChanged_StartTime(Object sender, EventArgs evArgs) {

      ctlStartTime.Value = ExtCore_DateTime.GetTimeWithoutSeconds(context,ctlStartTime.Value);

      if (ctlEndTime.Checked) {
        if (ctlStartTime.Value > ctlEndTime.Value) {
          ctlEndTime.Value = ctlStartTime.Value;
        }       
      }

      CalculateHours();
    }

    //_____________________________________________________________________________

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout) {

      TrlCore_SqlTable_TimeType sqltimetype = context.global.sqltimetype;

      ExtDesk_GroupBox group_col1, group_col2, group_col3 = null;

      if (CreateNewFlag) {

        if (InitialTaskId != 0) {
          GetTaskInformation(InitialTaskId);
        }
      }

      // ------------------------------------

      // Determine whether current record should be
      // displayed only, rather than updated

      if (!CreateNewFlag) {
        if (!context.global.AllowUpdate_TimeLog) {
          if (sqltimelogcard.VoterId.Data != context.global.LogonUserIdFromVoterTable) {
            ReadOnlyFlag = true;
            layout.DisplayOnly = true;             
            DisableDeleteButton();
          }
        }

        if (sqltimelogcard.Approved.Data) {
          if (sqltimelogcard.sqldatabase.IsLicense) {
            if (context.global.UserId == 5 || 
                context.global.UserId == 2) {
            }
            else {
              ReadOnlyFlag = true;
              layout.DisplayOnly = true;             
              DisableDeleteButton();
            }
          }
          else { // standard edition
            ReadOnlyFlag = true;
            layout.DisplayOnly = true;             
            DisableDeleteButton();
          }
        }
      }
      // -------------------------------------

      TrlCore_SqlTable_Project sqlproject = context.global.GetProjects();

      layout.EventHandler_Activity = new EventHandler(ActionActivity);

      if (CreateNewFlag) {

        if (InitialContactId == 0) {
          sqltimelogcard.VoterId.Data = context.global.LogonUserIdFromVoterTable;
          if (!sqltimelogcard.sqldatabase.IsLicense) {
            sqltimelogcard.sqlvoter.LastFirstMiddleName.Text = context.global.LogonLastFirstMiddle;
          }
        }
        else {
          sqltimelogcard.VoterId.Data = InitialContactId;
          sqltimelogcard.sqlvoter.ContactId.Data = InitialContactId;
          sqltimelogcard.sqlvoter.LastFirstMiddleName.Text = InitialContactName;
        }
        sqltimelogcard.TimeTypeId.Data = TLTYP_WORK;

        if (sqltimelogcard.sqldatabase.IsLicense) {
          switch (context.global.UserId) {

            case 50453:
              sqltimelogcard.ProjectId.Data = 8; // GP
              break;

            case 2:
            case 5:
              sqltimelogcard.ProjectId.Data = 5; // ER
              break;

            case 43955:
            case 48883:
            case 50107:
              sqltimelogcard.ProjectId.Data = 4; // DWS
              break;

            case 43697:
              sqltimelogcard.ProjectId.Data = 8; // GP
              break;
  
            case 47701:
              sqltimelogcard.ProjectId.Data = 8; // GP
              break;

            case 47672:
            case 53019:
              sqltimelogcard.ProjectId.Data = 13; // BLAND
              break;

            default:
              sqltimelogcard.ProjectId.Data = 4; // DWS
              break;
          }
        }
      }

      // --------------------------------

      // Prepare column one controls

      layout.OpenSection();
      layout.OpenColumn();

      group_col1 = layout.OpenGroup();

      #region Section_PrepareControls_Layout
      ctlNameTextBox = layout.CreateInfoBox(context.global.VoterTitle, 200, sqltimelogcard.sqlvoter.LastFirstMiddleName);

      ctlTimeType = layout.CreateComboBox("Type", 200,255, sqltimelogcard.TimeTypeId);

      ctlStartTime = layout.CreateDateTimePicker_Time("Start Time", 200, sqltimelogcard.StartTime);
      ctlStartTime.ShowCheckBox = false;

      layout.x = ctlStartTime.Left + 10;
      ExtDesk_ToolStripPanel toolstrippanel1 = layout.CreateToolStripPanel("start time toolstrip", 190);
      ToolstripStartTime = toolstrippanel1.AddToolStrip();
      ToolstripStartTime.GripStyle = ToolStripGripStyle.Hidden;
      ToolstripStartTime.AddButton("-15", null, null, new EventHandler(OnClick_DecrementStart15));
      ToolstripStartTime.AddButton("-5",  null, null, new EventHandler(OnClick_DecrementStart5));
      ToolstripStartTime.AddButton("-1",  null, null, new EventHandler(OnClick_DecrementStart1));
      ToolstripStartTime.AddSeparator();
      ToolstripStartTime.AddButton("+1",  null, null, new EventHandler(OnClick_IncrementStart1));
      ToolstripStartTime.AddButton("+5",  null, null, new EventHandler(OnClick_IncrementStart5));
      ToolstripStartTime.AddButton("+15", null, null, new EventHandler(OnClick_IncrementStart15));

      layout.NewLine();
      layout.NewHalfLine();

      ctlEndTime = layout.CreateDateTimePicker_Time("End Time", 200, sqltimelogcard.EndTime);

      layout.x = ctlStartTime.Left + 10;
      ExtDesk_ToolStripPanel toolstrippanel2 = layout.CreateToolStripPanel("end time toolstrip", 190);
      ToolstripEndTime = toolstrippanel2.AddToolStrip();
      ToolstripEndTime.GripStyle = ToolStripGripStyle.Hidden;
      ToolstripEndTime.AddButton("-15", null, null, new EventHandler(OnClick_DecrementEnd15));
      ToolstripEndTime.AddButton("-5",  null, null, new EventHandler(OnClick_DecrementEnd5));
      ToolstripEndTime.AddButton("-1",  null, null, new EventHandler(OnClick_DecrementEnd1));
      ToolstripEndTime.AddSeparator();
      ToolstripEndTime.AddButton("+1",  null, null, new EventHandler(OnClick_IncrementEnd1));
      ToolstripEndTime.AddButton("+5",  null, null, new EventHandler(OnClick_IncrementEnd5));
      ToolstripEndTime.AddButton("+15", null, null, new EventHandler(OnClick_IncrementEnd15));

      layout.NewLine();
      layout.NewHalfLine();

      if (ReadOnlyFlag) {
        ToolstripStartTime.Enabled = false;
        ToolstripEndTime.Enabled = false;
      }

      ctlMinutesDeducted = layout.CreateIntegerBox("Minutes Deducted", 40, 
                           sqltimelogcard.MinutesDeducted, false);

      ctlDeductionReason = layout.CreateComboBox(null, 160,255, sqltimelogcard.DeductionReason);
      ctlDeductionReason.BoundAsString = true;

      if (sqltimelogcard.sqldatabase.IsLicense) {
        layout.CreateLabel("Adjust Start Time By x Minutes",160);
        ctlMinutesAdjust = layout.CreateIntegerBox(null, 30, true);
        layout.CreateLabel("  (0 resets back to original start time)", 190, true);
        
        ctlMinutesAdjust.RegisterTextChanged(OnValueChanged_AdjustStartTime);

        layout.y += 2; // account for half lines preceeding
      }

      ctlHours = layout.CreateDecimalBox("Time Elapsed", 40, sqltimelogcard.Hours);
      ctlHours.ReadOnly = true;

      layout.CloseGroup();

      layout.NewLine();

      layout.CloseColumn();

      // --------------------------------------

      // Prepare column two controls

      layout.OpenColumn();
      group_col2 = layout.OpenGroup();

      // ------------------------
      // ctlEvent

      if (context.global.SupportTimeLogEvents) {
        ctlEvent = layout.CreateComboBox("Event", 200, 255, 
                                          sqltimelogcard.EventId);
      }

      // -------------------------------------
      // ctlProject/ctlProjectCategory
      
      if (sqltimelogcard.sqldatabase.IsLicense) {
        ctlProject = layout.CreateComboBox("Project", 200, 255, 
                                          sqltimelogcard.ProjectId);

        ctlProjectCategory = layout.CreateComboBox("Category", 200, 255, 
                                          sqltimelogcard.ProjectCategoryId);
      }
      
      // -----------------------------------------

      if (sqltimelogcard.sqldatabase.IsLicense) {        
        ctlProduct = layout.CreateTextBox("Product", 200, 255);
        ctlProduct.ReadOnly = true;
        
        ctlRelease = layout.CreateTextBox("Release", 200, 255);
        ctlRelease.ReadOnly = true;
      }

      layout.CreateLabel("Task", layout.intLabelWidth);

      ExtDesk_ToolStripPanel toolstrippanel3 = layout.CreateToolStripPanel("", 120);
      ToolstripTask = toolstrippanel3.AddToolStrip();
      ToolstripTask.GripStyle = ToolStripGripStyle.Hidden;
      ctlTaskSelect = ToolstripTask.AddButton("Select", 
                                  "Associate a task with this time log record.", 
                                  ExtDesk_Icon.binoc16, 
                                  new EventHandler(OnClick_SelectTask));
      ToolstripTask.AddSeparator();
      ctlTaskClear = ToolstripTask.AddButton(null, 
                                  "Clear task selection.", 
                                  ExtDesk_Icon.cleanup16, 
                                  new EventHandler(OnClick_ClearTask));
      layout.NewLine();

      layout.x += 20;
      layout.y += 2;

      ctlTask = layout.CreateRichTextBox(284, 60, sqltimelogcard.sqltask.Description);
      ctlTask.SetReadOnly(true);

      layout.NewLine();

      layout.CreateLabel("Comment");
      layout.NewLine();

      layout.x += 20;
      layout.y += 2;
      
      ctlComment = layout.CreateRichTextBox(284,100, sqltimelogcard.Comment);

      layout.CloseGroup();

      // -----------------------------------------
      // ctlDatabase/ctlClient

      if (sqltimelogcard.sqldatabase.IsLicense) {
        layout.NewLine();
        group_col3= layout.OpenGroup();

        ctlDatabase = layout.CreateComboBox("Database", 200, 255, 
                                            sqltimelogcard.ClientVoterId);

        ctlDatabase.DropDownStyle = ComboBoxStyle.DropDown;
        ctlDatabase.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        ctlDatabase.AutoCompleteSource = AutoCompleteSource.ListItems;
        
        ctlClient = layout.CreateInfoBox("Client", 200, sqltimelogcard.sqlvoterClient.FirstName);

        layout.CloseGroup();
      }
      #endregion

      layout.CloseColumn();
      layout.CloseSection();

      // -------------

      if (sqltimelogcard.sqldatabase.IsLicense) {
        layout.SyncWidths(group_col1, group_col2, group_col3);
        group_col1.Height = group_col3.Bottom - group_col1.Top;
      }
      else {
        layout.SyncWidths(group_col1, group_col2);
        layout.SyncHeights(group_col1, group_col2);
      }

      // ------------------

      layout.OpenSection();

      ctlApproved = layout.CreateCheckBox("Approved", 200, sqltimelogcard.Approved);
      
      if (sqltimelogcard.sqldatabase.IsLicense) {
        if (context.global.UserId == 5) {
          ctlApproved.Enabled = true;
        }
        else {
          ctlApproved.Enabled = false;
        }
      }
      else {
        ctlApproved.Enabled = false;
      }

      layout.CloseSection();

      // -------------

      // Load lists, prepare comboboxes

      ctlTimeType.LoadSqlTable(sqltimetype, 
                               sqltimetype.Description,
                               sqltimetype.TimeTypeId);

      if (context.global.SupportTimeLogEvents) {
        LoadEvents();
        ctlEvent.RegisterSelectedIndexChanged(
          new EventHandler(this.OnSelectedIndexChanged_Event));
      }

      if (sqltimelogcard.sqldatabase.IsLicense) {
        LoadProjects();

        LoadProjectCategories(sqltimelogcard.ProjectId.Data);
      }

      ctlStartTime.RegisterValueChanged(new EventHandler(OnValueChanged_StartTime));
      ctlEndTime.RegisterValueChanged(new EventHandler(OnValueChanged_EndTime));
      ctlMinutesDeducted.RegisterTextChanged(new EventHandler(OnTextChanged_MinutesDeducted));
      ctlDeductionReason.Add("");
      ctlDeductionReason.Add("Lunch break");
      ctlDeductionReason.Add("Personal business");

      ctlTimeType.RegisterSelectedIndexChanged(new EventHandler(OnSelectedIndexChanged_Type));

      if (sqltimelogcard.sqldatabase.IsLicense) {
        ctlTask.ReadOnly = true;
      }

      if (sqltimelogcard.sqldatabase.IsLicense) {      

        LoadDatabaseNames();
      
        ctlDatabase.RegisterSelectedIndexChanged(
          new EventHandler(OnSelectedIndexChanged_Database));
        ctlDatabase.RegisterTextChanged(
          new EventHandler(OnSelectedIndexChanged_Database));

        if (CreateNewFlag) {
          if (InitialClientVoterId != 0) {
            sqltimelogcard.ClientVoterId.Data = InitialClientVoterId;
            sqltimelogcard.sqlvoterClient.FirstName.Text = 
              GetClientName(InitialClientVoterId); 
          }            
        }
        
        ctlProduct.Text = sqltimelogcard.sqltask.sqlproduct.Name.Text;
        ctlRelease.Text = sqltimelogcard.sqltask.sqlrelease.ReleaseName.Text;
      }

      if (sqltimelogcard.sqldatabase.IsLicense) {      
        ctlProject.RegisterSelectedIndexChanged(
          new EventHandler(OnSelectedIndexChanged_Project));
        ctlProjectCategory.RegisterSelectedIndexChanged(
          new EventHandler(OnSelectedIndexChanged_ProjectCategory));
      }
    }

    protected override void PrepareControlsAfterBind() {

      SetControls();

      if (CreateNewFlag) {

        if (context.global.SupportTimeLogEvents) {
          if (InitialEventId != 0) {
            ctlEvent.SetIndex_Id_WithoutFiringEvents(InitialEventId);
          }
        }

        ctlStartTime.Value = ExtCore_DateTime.GetTimeWithoutSeconds(context,
                                                                    ctlStartTime.Value);
        ctlStartTime.Modified = true;
        BoundControlsUpdated = true;
        SetControlButtonsEnableState();
      }
      else {

        if (ctlApproved.Checked) {
          ToolstripStartTime.Enabled = false;
          ToolstripEndTime.Enabled = false;
        }
        else {

          // SetEndTime allows subclasses to instruct 
          // this form to prepare with a default end time

          if (SetEndTime) {
            if (!ctlEndTime.Checked) {
              ctlEndTime.Value = ExtCore_DateTime.GetTimeWithoutSeconds(context,DateTime.Now);
              ctlEndTime.Checked = true;
              ctlEndTime.Modified = true;
              CalculateHours();
              IndicateUpdateOccurred();
            }
          }
        }
      }	

      ctlEndTime.Checkpoint();
      if (sqltimelogcard.sqltask.TaskId.Data == 0) {
        ctlTaskClear.Enabled = false;
      }
    }
    
    //_____________________________________________________________________________

    public override int Read(int intTimeLogId) {

      if (CreateNewFlag) {
        return 0;
      }

      SqlGroupOpen();

      int rc;
      
 
      ExtCore_SqlParm intparmId = SqlGroupAddParm_Integer(intTimeLogId);
      
      SqlGroupRead(sqltimelogcard, sqltimelogcard.SelectID_New(intparmId));
      
      SqlGroupClose();

      sqltimelogcard.RecordID = sqltimelogcard.TimeLogId.Data;

      rc = 0;
      if (sqltimelogcard.dtable.Rows.Count == 0) {
        ExtDesk_Util.DisplayError("TimeLog number " + intTimeLogId.ToString() + " not found.");
        rc = 1;
      }

      return rc;
    }

    //_____________________________________________________________________________

    public void SetControls() {

      int intTimeTypeId = ctlTimeType.GetId();

      if (intTimeTypeId == TLTYP_WORK) {

        ctlStartTime.FlgIgnoreFormatChange = false;
        ctlStartTime.SetFormatNormal();

        ctlEndTime.FlgIgnoreFormatChange = false;
        ctlEndTime.SetFormatNormal();

        if (!ReadOnlyFlag) { // 5/19/2015
          ctlEndTime.ReadOnly = false;
          ctlMinutesDeducted.ReadOnly = false;
          ctlDeductionReason.ReadOnly = false;
        }

        if (sqltimelogcard.sqldatabase.IsLicense) {
          if (CalledFromTaskCard || CalledFromContactCard || 
              sqltimelogcard.TaskId.Data != 0) {
            ctlProject.ReadOnly = true;
            ctlProjectCategory.ReadOnly = true;
            if (sqltimelogcard.sqldatabase.IsLicense) ctlDatabase.ReadOnly = true;
          }
          else {
            if (!ReadOnlyFlag) { // 5/19/2015
              ctlProject.ReadOnly = false;
              ctlProjectCategory.ReadOnly = false;
              if (sqltimelogcard.sqldatabase.IsLicense) ctlDatabase.ReadOnly = false;
            }
          }
        }

        ctlHours.ReadOnly = true;
        ToolstripStartTime.Enabled = true;
        ToolstripEndTime.Enabled = true;
      }
      else {

        ctlStartTime.Format = DateTimePickerFormat.Short;
        ctlStartTime.FlgIgnoreFormatChange = true;

        ctlEndTime.Format = DateTimePickerFormat.Short;
        ctlEndTime.FlgIgnoreFormatChange = true;

        ctlEndTime.ReadOnly = true;
        ctlMinutesDeducted.ReadOnly = true;
        ctlDeductionReason.ReadOnly = true;

        if (sqltimelogcard.sqldatabase.IsLicense) {
          ctlProject.ReadOnly = true;
          ctlProjectCategory.ReadOnly = true;
          ctlDatabase.ReadOnly = true;
        }

        if (!ReadOnlyFlag) { // 5/19/2015
          ctlHours.ReadOnly = false;
        }

        ToolstripStartTime.Enabled = false;
        ToolstripEndTime.Enabled = false;
      }
      
      if (ctlApproved.Checked) {
        ctlEndTime.ReadOnly = true;
        ctlHours.ReadOnly = true;
      }
    }

    //_____________________________________________________________________________

    public override void Update_Before(ExtCore_SqlConn sqlconn) {

      sqltimelogcard.Date.AssignIfDifferent(sqltimelogcard.StartTime.Data.Date);

      if (ctlTimeType.GetId() != TLTYP_WORK) {
        sqltimelogcard.StartTime.Data = sqltimelogcard.StartTime.Data.Date;
      }
      
      if (context.global.SupportTimeLogEvents) {
        if (sqltimelogcard.EventId.Data != 0) {
          sqltimelogcard.CreateVoterEventRecordIfMissing(sqlconn);
        }
      }

      if (sqltimelogcard.sqldatabase.IsLicense) {
        if (sqltimelogcard.ProjectCategoryId.Data == -1) {
          sqltimelogcard.ProjectCategoryId.NullValue = true;
        }

        if (sqltimelogcard.ClientVoterId.Data == -1) {
          sqltimelogcard.ClientVoterId.NullValue = true;
        }
      }
    }

    //_____________________________________________________________________________

    public override int Validate() {

      if (ctlTimeType.GetId() == TLTYP_WORK) {
        if (CreateNewFlag) {

          return Validate_Work_Insert();
        }
        else {
          return Validate_Work_Update();
        }
      }
      else {
        return Validate_NonWork();
      }
    }

    //_____________________________________________________________________________

    public int Validate_NonWork() {

      return 0;
    }

      //____________________________________________________________________________

    public int Validate_Work_Insert() {

      int rc;

      DateTime datetimeStart = ExtCore_DateTime.GetTimeWithoutSeconds(context,ctlStartTime.Value);

      if (sqltimelogcard.sqldatabase.IsLicense) {
        bool flagIsOpen = TrlCore_SqlTable_Date.GetOpenState_TimeLog(context,
                                                                     null,
                                                                     datetimeStart);
        if (!flagIsOpen) {
          ExtDesk_Util.DisplayError(this, "Date " + datetimeStart.ToString("MM/dd/yyyy") + 
                                    " is not open for time logging purposes.");
          return 1;
        }
      }

      string strInfo;
      TrlDesk_Compact_ClockInQuestion dlg;

      TrlCore_SqlTable_TimeLog sqltimelogClockedIn = TrlCore_SqlTable_TimeLog.GetTableInstance(context,true);

      rc = sqltimelogClockedIn.ReadClockedIn(null,
                                            sqltimelogcard.VoterId.Data);

      if (rc == 0) { // Clocked-In State exists

        DateTime datetimeLastClockIn;
        DateTime datetimeNow = ExtCore_DateTime.GetTimeWithoutSeconds(context,DateTime.Now);

        // Assess whether the new clock in is for current day
                                            
        if (datetimeStart.Date != datetimeNow.Date) {
          strInfo = "You last clocked in " + ExtCore_DateTime.ToStringOnAt_CultureSensitive(context, sqltimelogClockedIn.StartTime.Data) + ".  ";
          strInfo += "Please clock out with the correct time before proceeding.";
          ExtDesk_Util.DisplayError(strInfo);
          RejectCancelIfDataUpdated = false;
          StandardCancel();
          return 1;
        }
        
        // Assess whether last clock span spans multiple days
        //
        // (This can only happen if someone fails to clock out over night.
        //  This scenario assumes he accidentally forgot.)

        datetimeLastClockIn = sqltimelogClockedIn.StartTime.Data;
        if (datetimeLastClockIn.Date.AddDays(1) < datetimeStart.Date) {
          strInfo = "You last clocked in " + ExtCore_DateTime.ToStringOnAt_CultureSensitive(context, sqltimelogClockedIn.StartTime.Data) + ".  ";
          strInfo += "Given the time span between your clock-in time and the time entered on your new clock-in, it's likely that you unintentionally neglected to clock out.  ";
          strInfo += "Please clock out with the correct time before proceeding.";
          ExtDesk_Util.DisplayError(strInfo);
          RejectCancelIfDataUpdated = false;
          StandardCancel();
          return 1;
        }

        // Assess whether last clock span spans multiple days
        //
        // (This can only happen if someone _knows_ he failed to clock 
        //  out over night, and which wants to correct the faulty state,
        //  still maintaining one log for the entire day as though it 
        //  were one log).
        
        if (sqltimelogClockedIn.StartTime.Data.Date.AddDays(1) == datetimeStart.Date) { 
          dlg = new TrlDesk_Compact_ClockInQuestion(context, this);
          dlg.DatetimeStart = sqltimelogClockedIn.StartTime.Data;
          dlg.LaunchAsModalDialog();

          if (!dlg.ctlProceed.Checked) {
            RejectCancelIfDataUpdated = false;
            StandardCancel();
            return 1;
          }
        }
      }


      if (ctlEndTime.Checked) {
        rc = Validate_Work_Insert_EndDateProvided(datetimeStart);
      }
      else {
        rc = Validate_Work_Insert_EndDateNotProvided(datetimeStart);
      }

      if (rc != 0) return rc;

      return 0;
    }

    //____________________________________________________________________________

    ///<summary>
    /// Test the logic which allows the input of a new time 
    /// logging record WITHOUT a provided ending time.
    /// 
    /// Specifically, we ensure that no existing logging record  
    /// exists which overlaps the period defined by the new 
    /// time logging record -- no matter whether the existing 
    /// logging record provides no end date (in which case it 
    /// determines a clocked in state) or that it does indeed 
    /// provide an ending date.
    ///
    /// There shouldn't ever be a case where:
    /// 
    ///    No ending date is provided, because this implies clocked-in status
    ///    for the user, and no two clocked-in states are permitted for any 
    ///    given user.
    /// </summary>
    
    public int Validate_Work_Insert_EndDateNotProvided(DateTime datetimeStart) {
      int intVoterId = sqltimelogcard.VoterId.Data;
      
      TrlCore_SqlTable_TimeLog sqltimelogVerify = new TrlCore_SqlTable_TimeLog(context);
      sqltimelogVerify.SelectColumn(sqltimelogVerify.TimeLogId);
      sqltimelogVerify.SelectColumn(sqltimelogVerify.StartTime);
      sqltimelogVerify.SelectColumn(sqltimelogVerify.EndTime);
      sqltimelogVerify.AltWhere(sqltimelogVerify.VoterId, "=", intVoterId);
      sqltimelogVerify.AltWhereAnd(sqltimelogVerify.StartTime, "<=", datetimeStart);
      sqltimelogVerify.AltWhereAnd(sqltimelogVerify.EndTime, ">", datetimeStart);
      sqltimelogVerify.AltWhereAnd(sqltimelogVerify.TimeTypeId, "=", TLTYP_WORK);
      sqltimelogVerify.SqlLoad(null);
      if (sqltimelogVerify.dtable.Rows.Count != 0) {

        if (context.global.Developer) {
          sqltimelogVerify.GetData(0);
          ExtCore_Console.WriteLine(context, 
                                    ExtCore_Debug.GetSourceLoc() + 
                                    " - datetimestart = "            + datetimeStart.ToString() +
                                    ", sqltimelogVerify.StartTime = " + sqltimelogVerify.StartTime.Data.ToString() +
                                    ", sqltimelogVerify.EndTime = "   + sqltimelogVerify.EndTime.Data.ToString());
        }

        ExtDesk_Util.DisplayError(
          "The starting time specified falls within the time period specified " 
          + "on an existing log record.");

        return 1;
      }

      return 0;
    }

    //____________________________________________________________________________

    ///<summary>
    /// Test the logic which allows the input of a new time logging 
    /// record WITH a provided ending time.
    ///
    /// Specifically, we ensure that no existing logging record  
    /// exists which overlaps the period defined by the new 
    /// time logging record.
    ///
    /// Further, the time period must remain on the same day -- 
    /// start date and end date must be identical, else we 
    /// reject the new time log record.
    ///
    /// In short, no log record may straddle midnight boundaries.
    ///</summary>

    public int Validate_Work_Insert_EndDateProvided(DateTime datetimeStart) {

      DateTime datetimeEnd;
      
      int intVoterId = sqltimelogcard.VoterId.Data;
      
      TrlCore_SqlTable_TimeLog sqltimelogVerify = new TrlCore_SqlTable_TimeLog(context);
      sqltimelogVerify.SelectColumn(sqltimelogVerify.TimeLogId);
      sqltimelogVerify.SelectColumn(sqltimelogVerify.StartTime);
      sqltimelogVerify.SelectColumn(sqltimelogVerify.EndTime);
      sqltimelogVerify.AltWhere(sqltimelogVerify.VoterId, "=", intVoterId);
      sqltimelogVerify.AltWhereAnd(sqltimelogVerify.StartTime, "<=", datetimeStart);
      sqltimelogVerify.AltWhereAnd(sqltimelogVerify.EndTime, ">", datetimeStart);
      sqltimelogVerify.AltWhereAnd(sqltimelogVerify.TimeTypeId, "=", TLTYP_WORK);
      sqltimelogVerify.SqlLoad(null);
      if (sqltimelogVerify.dtable.Rows.Count != 0) {

        if (context.global.Developer) {
          sqltimelogVerify.GetData(0);
          ExtCore_Console.WriteLine(context, 
                                    ExtCore_Debug.GetSourceLoc() + 
                                    " - datetimestart = "            + datetimeStart.ToString() +
                                    ", sqltimelogVerify.StartTime = " + sqltimelogVerify.StartTime.Data.ToString() +
                                    ", sqltimelogVerify.EndTime = "   + sqltimelogVerify.EndTime.Data.ToString());
        }

        ExtDesk_Util.DisplayError(
          "The starting time specified falls within the time period specified " 
          + "on an existing log record.");

        return 1;
      }


      datetimeEnd = ExtCore_DateTime.GetTimeWithoutSeconds(context,ctlEndTime.Value);
      if (datetimeEnd.Date != datetimeStart.Date) {

        ExtDesk_Util.DisplayError(
          "Time periods cannot span more than one day.  Start date and end date "
          + "must be identical.  If you cross a midnight barrier with a time period, "
          + "you'll need to break up the time log record into two distinct records.");

        return 1;
      }

      sqltimelogVerify.AltWhere(sqltimelogVerify.VoterId, "=", intVoterId);
      sqltimelogVerify.AltWhereAnd(sqltimelogVerify.StartTime, "<=", datetimeEnd);
      sqltimelogVerify.AltWhereAnd(sqltimelogVerify.EndTime, ">", datetimeEnd);
      sqltimelogVerify.AltWhereAnd(sqltimelogVerify.TimeTypeId, "=", TLTYP_WORK);      
      sqltimelogVerify.SqlLoad(null);
      if (sqltimelogVerify.dtable.Rows.Count != 0) {

        ExtDesk_Util.DisplayError(
          "The ending time specified falls within the time period specified " 
          + "on an existing log record.");

        return 1;
      }

      sqltimelogVerify.AltWhere(sqltimelogVerify.VoterId, "=", intVoterId);
      sqltimelogVerify.AltWhereAnd(sqltimelogVerify.StartTime, ">", datetimeStart);
      sqltimelogVerify.AltWhereAnd(sqltimelogVerify.EndTime, "<", datetimeEnd);
      sqltimelogVerify.AltWhereAnd(sqltimelogVerify.TimeTypeId, "=", TLTYP_WORK);
      sqltimelogVerify.SqlLoad(null);
      if (sqltimelogVerify.dtable.Rows.Count != 0) {

        ExtDesk_Util.DisplayError(
          "The time period specified encompasses the time period specified " 
          + "on an existing log record.");

        return 1;
      }

      return 0;
    }

    //____________________________________________________________________________

    public int Validate_Work_Update() {
      
      int rc;
      
      if (ctlStartTime.Modified || ctlEndTime.Modified) {

        DateTime datetimeStart = ExtCore_DateTime.GetTimeWithoutSeconds(context,ctlStartTime.Value);

        if (sqltimelogcard.sqldatabase.IsLicense) {
          bool flagIsOpen = TrlCore_SqlTable_Date.GetOpenState_TimeLog(context,
                                                                       null,
                                                                       datetimeStart);
          if (!flagIsOpen) {
            ExtDesk_Util.DisplayError(this, "Date " + datetimeStart.ToString("MM/dd/yyyy") + 
                                      " is not open for time logging purposes.");
            return 1;
          }
        }

        if (ctlEndTime.Checked) {
          rc = Validate_Work_Update_EndDateProvided(datetimeStart);
        }
        else {
          rc = Validate_Work_Update_EndDateNotProvided(datetimeStart);
        }

        if (rc != 0) return rc;
      }

      return 0;
    }

    //____________________________________________________________________________

    ///<summary>
    /// Test the logic which allows the update/modification of a new time 
    /// logging record WITHOUT a provided ending time.
    /// 
    /// Specifically, we ensure that no existing logging record  
    /// exists which overlaps the period defined by the updated 
    /// time logging record -- no matter whether the existing 
    /// logging record provides no end date (in which case it 
    /// determines a clocked in state) or that it does indeed 
    /// provide an ending date.
    ///
    /// On such time log records, we ALSO require that no other 
    /// existing time log record exist which lacks an end date, 
    /// ie, which has a clocked-in state.
    ///
    /// There shouldn't ever be a case where:
    /// 
    ///    No ending date is provided, because this implies clocked-in status
    ///    for the user, and no two clocked-in states are permitted for any 
    ///    given user.
    /// </summary>

    public int Validate_Work_Update_EndDateNotProvided(DateTime datetimeStart) {
      int intVoterId = sqltimelogcard.VoterId.Data;
      int intTimeLogId;

      TrlCore_SqlTable_TimeLog sqltimelogVerify = new TrlCore_SqlTable_TimeLog(context);
      sqltimelogVerify.SelectColumn(sqltimelogVerify.TimeLogId);
      sqltimelogVerify.AltWhere(sqltimelogVerify.VoterId, "=", intVoterId);
      sqltimelogVerify.AltWhereAnd(sqltimelogVerify.StartTime, "<=", datetimeStart);
      sqltimelogVerify.AltWhereAnd(sqltimelogVerify.EndTime, ">", datetimeStart);
      sqltimelogVerify.AltWhereAnd(sqltimelogVerify.TimeTypeId, "=", TLTYP_WORK);
      sqltimelogVerify.AltWhereAnd(sqltimelogVerify.TimeLogId, "<>", 
                                                                  sqltimelogcard.TimeLogId.Data);
      sqltimelogVerify.SqlLoad(null);
      if (sqltimelogVerify.dtable.Rows.Count != 0) {

        ExtDesk_Util.DisplayError(
          "The starting time specified falls within the time period specified " 
          + "on an existing log record.");

        return 1;
      }

      intTimeLogId = TrlCore_SqlTable_TimeLog.GetClockedInRecordId(context,
                                                                   null,
                                                                   intVoterId);

      if (intTimeLogId != 0) {
        if (sqltimelogcard.TimeLogId.Data != intTimeLogId) {
          ExtDesk_Util.DisplayError("There is already one time log record defining "
                                    + "the current clock-in period, so you must specify an "
                                    + "end time.");
          return 1;
        }
      }

      return 0;
    }

    //____________________________________________________________________________

    ///<summary>
    /// Test the logic which allows the udpate/modification of a time 
    /// logging record WITH a provided ending time.
    ///
    /// Specifically, we ensure that no existing logging record (besides 
    /// one current being updated) exists which overlaps the period 
    /// defined by the time logging record being udpated.
    ///
    /// Further, the time period may either remain on the same day, or 
    /// it may span over midnight.  We reject periods which begin more 
    /// than one day prior to current day used to specify end time.
    ///</summary>

    public int Validate_Work_Update_EndDateProvided(DateTime datetimeStart) {

      DateTime datetimeEnd;
      
      int intVoterId = sqltimelogcard.VoterId.Data;
      
      TrlCore_SqlTable_TimeLog sqltimelogVerify = new TrlCore_SqlTable_TimeLog(context);
      sqltimelogVerify.SelectColumn(sqltimelogVerify.TimeLogId);
      sqltimelogVerify.AltWhere(sqltimelogVerify.VoterId, "=", intVoterId);
      sqltimelogVerify.AltWhereAnd(sqltimelogVerify.StartTime, "<=", datetimeStart);
      sqltimelogVerify.AltWhereAnd(sqltimelogVerify.EndTime, ">", datetimeStart);
      sqltimelogVerify.AltWhereAnd(sqltimelogVerify.TimeTypeId, "=", TLTYP_WORK);
      sqltimelogVerify.AltWhereAnd(sqltimelogVerify.TimeLogId, "<>", 
                                                                  sqltimelogcard.TimeLogId.Data);
      sqltimelogVerify.SqlLoad(null);
      if (sqltimelogVerify.dtable.Rows.Count != 0) {

        ExtDesk_Util.DisplayError(
          "The starting time specified falls within the time period specified " 
          + "on an existing log record.");

        return 1;
      }

      datetimeEnd = ExtCore_DateTime.GetTimeWithoutSeconds(context,ctlEndTime.Value);

      if (datetimeEnd < datetimeStart) {
        ExtDesk_Util.DisplayError("The start time and/or end time appears to be incorrect -- "
                                  + "the start time is greater than the end time.");
        return 1;
      }

      if (datetimeEnd.Date != datetimeStart.Date) {
        // spans midnight boundaries:
        //
        // end day must be one greater than start day, else reject the attempt 
        // to record an update since a log record cannot span more than two days.

        if (datetimeStart.Date.AddDays(1) != datetimeEnd.Date) {
        
          ExtDesk_Util.DisplayError(
            "Time period entry cannot specify a period that spans more than "
            + "two days.  Please correct and retry Save operation."
          );

          return 1;
        }

        TrlDesk_Compact_ClockInQuestion dlg = 
          new TrlDesk_Compact_ClockInQuestion(context, this);
        dlg.DatetimeStart = datetimeEnd;
        dlg.LaunchAsModalDialog();

        if (!dlg.ctlProceed.Checked) {
          return 1;
        }
      }

      sqltimelogVerify.AltWhere(sqltimelogVerify.VoterId, "=", intVoterId);
      sqltimelogVerify.AltWhereAnd(sqltimelogVerify.StartTime, "<", datetimeEnd);
      sqltimelogVerify.AltWhereAnd(sqltimelogVerify.EndTime, ">", datetimeEnd);
      sqltimelogVerify.AltWhereAnd(sqltimelogVerify.TimeTypeId, "=", TLTYP_WORK);
      sqltimelogVerify.AltWhereAnd(sqltimelogVerify.TimeLogId, "<>", 
                                                                  sqltimelogcard.TimeLogId.Data);
      sqltimelogVerify.SqlLoad(null);
      if (sqltimelogVerify.dtable.Rows.Count != 0) {

        ExtDesk_Util.DisplayError(
          "The ending time specified falls within the time period specified " 
          + "on an existing log record.");

        return 1;
      }

      sqltimelogVerify.AltWhere(sqltimelogVerify.VoterId, "=", intVoterId);
      sqltimelogVerify.AltWhereAnd(sqltimelogVerify.StartTime, ">", datetimeStart);
      sqltimelogVerify.AltWhereAnd(sqltimelogVerify.EndTime, "<=", datetimeEnd);
      sqltimelogVerify.AltWhereAnd(sqltimelogVerify.TimeTypeId, "=", TLTYP_WORK);
      sqltimelogVerify.AltWhereAnd(sqltimelogVerify.TimeLogId, "<>", 
                                                                  sqltimelogcard.TimeLogId.Data);
      sqltimelogVerify.SqlLoad(null);
      if (sqltimelogVerify.dtable.Rows.Count != 0) {

        ExtDesk_Util.DisplayError(
          "The time period specified encompasses the time period specified " 
          + "on an existing log record.");

        return 1;
      }

      return 0;
    }

    //_____________________________________________________________________________

    public override void VerifyParameters() {
    }
  }
}
