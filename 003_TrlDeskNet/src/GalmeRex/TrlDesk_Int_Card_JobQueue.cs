/*
 * Shows and edits one job queue record in a tabbed desktop card. The header holds read-only
 * identity and timing fields, the Control tab holds the request, status and pacing controls with
 * throughput figures, the Import tab is blank, and the Merge tab holds merge counters. The
 * constructor builds a joined query and hands it to the base card, and Read fills that query's
 * columns for one id. PrepareControls writes to ctlLabel, so PrepareToolStrip_User must run before
 * it. After a committed save, the edited request, status and pacing values are copied back into
 * the caller's sqljobqueueCaller table.
 */
namespace TrlDeskNet {
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Windows.Forms;
  using ExtCore;
  using ExtDeskNet;
  using TrlCore;


  /// <summary>
  /// The card keeps the bound controls as properties so event handlers and
  /// Update_AfterTransactionCommitted can read their current values after the layout is built.
  /// </summary>
  public class TrlDesk_Int_Card_JobQueue : TrlDesk_Panel_Card {
    public ExtDesk_CheckBox ctlPacingEnabled { get; set; }
    public ExtDesk_ComboBox ctlRequest { get; set; }
    public ExtDesk_ComboBox ctlStatus { get; set; }
    public ExtDesk_DateTimePicker ctlStartDate { get; set; }
    public ExtDesk_IntegerBox ctlRestartReference { get; set; }
    public ExtDesk_IntegerBox ctlRecordsInSet { get; set; }
    public ExtDesk_IntegerBox ctlRecordsProcessed { get; set; }
    public ExtDesk_IntegerBox ctlTransactionsProcessed { get; set; }
    public ExtDesk_DecimalBox ctlHoursToComplete { get; set; }
    public ExtDesk_DecimalBox ctlRecordsProcessedPerSecond { get; set; }
    public ExtDesk_DecimalBox ctlRecordsProcessedPerSecondSinceCheckpoint { get; set; }
    public ExtDesk_DecimalBox ctlTransactionsProcessedPerSecond { get; set; }
    public ExtDesk_DecimalBox ctlTransactionsProcessedPerSecondSinceCheckpoint { get; set; }
    public ExtDesk_DecimalBox ctlResourceUnitPacing { get; set; }
    public ExtDesk_DecimalBox ctlResourceUnitsConsumed { get; set; }
    public ExtDesk_DecimalBox ctlResourceUnitsConsumedAtCheckpoint { get; set; }
    public ExtDesk_DecimalBox ctlResourceUnitsConsumedSinceCheckpoint { get; set; }
    public ExtDesk_DecimalBox ctlResourceUnitsConsumedPerSecond { get; set; }
    public ExtDesk_DecimalBox ctlResourceUnitsConsumedPerSecondSinceCheckpoint { get; set; }
    public ExtDesk_TabPage pageControl { get; set; }
    public ExtDesk_TabPage pageImport { get; set; }
    public ExtDesk_TabPage pageMerge { get; set; }
    public ExtDesk_ToolStripLabel ctlLabel { get; set; }

    /// <summary>
    /// The root of the join tree. Every other sqlXxx table here is reached from it, so one read
    /// fills all of them.
    /// </summary>
    TrlCore_SqlTable_JobQueue sqljobqueue { get; set; }
    /// <summary>
    /// Set by the caller. Update_AfterTransactionCommitted dereferences it without a null check, so
    /// it must be assigned before any save commits.
    /// </summary>
    public TrlCore_SqlTable_JobQueue sqljobqueueCaller { get; set; }
    TrlCore_SqlTable_JobQueueRequest sqljobqueuerequest { get; set; }
    TrlCore_SqlTable_JobQueueStatus sqljobqueuestatus { get; set; }
    TrlCore_SqlTable_JobQueueType sqljobqueuetype { get; set; }
    TrlCore_SqlTable_Organization sqlorganization { get; set; }
    TrlCore_SqlTable_Voter sqlvoter { get; set; }

    public TrlDesk_Int_Card_JobQueue(TrlCore_Context context, object objOwner) : base(context, objOwner) {
      WindowId = 54263;
      WindowPreferenceVersion = 2;
      Text = "Job Queue Record";
      EnableMenuFile = true;
      IncludeTabControl = true;
      ShowCancelButton = true;
      ShowDeleteButton = false;
      // The delete button is shown for one specific user id only. ActionDelete still applies its
      // own organization check.
      if (context.global.UserId == 5) ShowDeleteButton = true;
      ShowPrintButton = false;
      ShowSaveButton = true;
      ShowSaveAndCloseButton = true;

      sqljobqueue = new TrlCore_SqlTable_JobQueue(context);
        // Outer joins keep the job row even when it has no organization or voter. In that case the
        // Client field and the toolstrip label's first part come back empty.
        sqlorganization = sqljobqueue.JoinOuter_Organization();
          sqlvoter = sqlorganization.JoinOuter_Voter();
        // Request, status and type are plain joins, unlike the organization and voter.
        sqljobqueuerequest = sqljobqueue.Join_JobQueueRequest();
        sqljobqueuestatus = sqljobqueue.Join_JobQueueStatus();
        sqljobqueuetype = sqljobqueue.Join_JobQueueType();

      // Hands the root table to the base card, so its standard read, save and delete operate on
      // this joined query.
      sqltable = sqljobqueue;
    }

    /// <summary>
    /// Deletion is allowed only when OrgId is 0 or one of the two listed ids. For example, OrgId 0
    /// falls through to StandardDelete, while any other value shows the error and returns without
    /// deleting.
    /// </summary>
    public override void ActionDelete() {
      switch(sqljobqueue.OrgId.Data) {
        case 0:
        case 24971:
        case 33245:
          break;
        default:
          ExtDesk_Util.DisplayError("Deletion of job queue records for this client are not allowed.");
          return;
      }
      StandardDelete();
      return;
    }

    protected void CreatePage_Control() {
      ExtDesk_Layout layout;
      GroupBox gb_control, gb_records, gb_transactions, gb_resourceutilization;
      pageControl = CreateTabPage("Control");
      layout = pageControl.OpenLayout();
      layout.OpenSection();
      layout.OpenColumn(220);
      gb_control = layout.OpenGroup("Control");
      layout.OpenColumn();

      ctlRequest = layout.CreateComboBox("Pending Request", 80, 255, sqljobqueue.JobQueueRequestId);
      ctlStatus = layout.CreateComboBox("Status", 80, 255, sqljobqueue.JobQueueStatusId);
      // The checkbox is created only when Include.ImportPerformance is set. Otherwise
      // ctlPacingEnabled stays null, which is why every later use is guarded by the same flag.
      if(Include.ImportPerformance) ctlPacingEnabled = layout.CreateCheckBox("Resource Pacing Enabled", 200, sqljobqueue.PacingEnabled);
      ctlResourceUnitPacing = layout.CreateDecimalBox("Resource Pacing (% of capacity)", 80, sqljobqueue.ResourceUnitsPacing);
      layout.CloseColumn();

      layout.CloseGroup();
      gb_records = layout.OpenGroup("Records");
      layout.OpenColumn();
      ctlRecordsInSet = layout.CreateIntegerInfoBox("Records in dataset", 80, sqljobqueue.ImportLines);
      ctlRecordsProcessed = layout.CreateIntegerInfoBox("Records Processed", 80, sqljobqueue.RecordsProcessed);
      ctlRecordsProcessedPerSecond = layout.CreateDecimalInfoBox("Per Second", 80, sqljobqueue.RecordsProcessedPerSecond);
      ctlRecordsProcessedPerSecondSinceCheckpoint = layout.CreateDecimalInfoBox("Per Second Since Checkpoint", 80, sqljobqueue.RecordsProcessedPerSecondSinceCheckpoint);
      layout.CloseColumn();
      layout.CloseGroup();
      gb_transactions = layout.OpenGroup("Transactions");
      layout.OpenColumn();
      ctlTransactionsProcessed = layout.CreateIntegerInfoBox("Transactions Processed", 80, sqljobqueue.TransactionsProcessed);
      ctlTransactionsProcessedPerSecond = layout.CreateDecimalInfoBox("Per Second", 80, sqljobqueue.TransactionsProcessedPerSecond);
      ctlTransactionsProcessedPerSecondSinceCheckpoint = layout.CreateDecimalInfoBox("Per Second Since Checkpoint", 80, sqljobqueue.TransactionsProcessedPerSecondSinceCheckpoint);
      layout.CloseColumn();
      layout.CloseGroup();
      gb_resourceutilization = layout.OpenGroup("Resource Utilization (% of capacity)");
      layout.OpenColumn();
      ctlResourceUnitsConsumedPerSecond = layout.CreateDecimalInfoBox("Since Start", 80, sqljobqueue.ResourceUnitsConsumedPerSecond);
      ctlResourceUnitsConsumedPerSecondSinceCheckpoint = layout.CreateDecimalInfoBox("Since Checkpoint", 80, sqljobqueue.ResourceUnitsConsumedSinceCheckpointPerSecond);
      layout.CloseColumn();
      layout.CloseGroup();
      layout.CloseColumn();
      layout.CloseSection();
      // Gives the four stacked groups one common width.
      layout.SyncWidths(gb_control, gb_records, gb_transactions, gb_resourceutilization);
      pageControl.CloseLayout();
      
      // Status starts read-only. Only the File menu item wired to OnClickEnableStatusUpdate
      // unlocks it.
      ctlStatus.Enabled = false;
      // The blank entry with id 0 is added before the table rows, so index 0 means no pending
      // request. OnTextChanged_Pacing relies on that position.
      ctlRequest.Add("", 0);
      ctlRequest.LoadSqlTable(context.global.sqljobqueuerequest, context.global.sqljobqueuerequest.Request, context.global.sqljobqueuerequest.JobQueueRequestId);
      ctlStatus.LoadSqlTable(context.global.sqljobqueuestatus, context.global.sqljobqueuestatus.Status, context.global.sqljobqueuestatus.JobQueueStatusId);

      // Toggling the checkbox re-evaluates whether the pacing box can be edited.
      if(Include.ImportPerformance) ctlPacingEnabled.RegisterCheckedChanged(OnCheckChanged_PacingEnabled);
      // Typing a pacing value may also pick a default request; see OnTextChanged_Pacing.
      ctlResourceUnitPacing.RegisterTextChanged(OnTextChanged_Pacing);
    }

    protected void CreatePage_Import() {
      pageImport = CreateTabPage("Import");
    }

    protected void CreatePage_Merge() {
      ExtDesk_Layout layout;
      pageMerge = CreateTabPage("Merge");
      layout = pageMerge.OpenLayout();
      layout.OpenSection();
      layout.OpenColumn();
      layout.OpenGroup();
      layout.OpenColumn(210);
      layout.CreateIntegerInfoBox("Records Merged", 70, sqljobqueue.RecordsMerged);
      layout.CreateIntegerInfoBox("Missing Data - Merge Not Attempted", 70, sqljobqueue.RecordsMissingData);
      layout.CreateIntegerInfoBox("Merge Match Found", 70, sqljobqueue.RecordsDuplicateFound);
      layout.CreateIntegerInfoBox("Merge Match Not Found", 70, sqljobqueue.RecordsDuplicateNotFound);
      layout.CreateIntegerInfoBox("[Internal] Records Not Found", 70, sqljobqueue.RecordsNotFound);
      layout.CloseColumn();
      layout.CloseGroup();
      layout.CloseColumn();
      layout.CloseSection();
      pageMerge.CloseLayout();
    }

    protected void OnCheckChanged_PacingEnabled(object sender, EventArgs args) {
      // The inner flag check repeats the guard used where the handler is registered.
      if(Include.ImportPerformance) SetControlsEnableState();
    }

    protected void OnClickEnableStatusUpdate(object sender, EventArgs args) {
			// Nothing in this card disables the control again afterwards.
			ctlStatus.Enabled = true;
			return;
		}

    /// <summary>
    /// Unsaved edits are applied first so the reread does not discard them. The same id is then
    /// read again, virtual columns are recomputed, row 0 is loaded into the column values, and the
    /// controls are rebound.
    /// </summary>
    protected void OnClickRefresh(object sneder, EventArgs args) {
      if(IsUpdated()) ActionApply();
      sqljobqueue.SqlRead(null, sqljobqueue.JobQueueId.Data);
      sqljobqueue.UpdateVirtualColumns();
      sqljobqueue.GetData(0);
      BindDisplay();
    }

    protected void OnTextChanged_Pacing(object sender, EventArgs args) {
      // If no request is chosen (index 0, the blank entry, or -1, no selection), changing the
      // pacing text selects the request whose id is 4. A request the user already chose is left
      // alone.
      if(ctlRequest.SelectedIndex == 0 || ctlRequest.SelectedIndex == -1) ctlRequest.SetIndex_Id(4);
    }

    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout) {
      // Sets the card's window to a fixed 700 by 750 size.
      SetSizeAbsolute(700,750);
      // This needs the record already read and ctlLabel already created by PrepareToolStrip_User.
      // With an outer join that finds no voter, only the job name follows the separator.
      ctlLabel.Text = sqlvoter.FirstName.Text + " : " + sqljobqueue.JobName.Text;
      CreatePage_Control();
      CreatePage_Import();
      CreatePage_Merge();
      // Only the header layout built below is display-only. The tab pages use their own layouts
      // and keep editable controls.
      layout.DisplayOnly = true;
      layout.OpenSection();
      layout.OpenColumn();
      GroupBox gb_main = layout.OpenGroup();
      layout.CreateInfoBox("Job Queue ID", 70, sqljobqueue.JobQueueId);
      layout.CreateInfoBox("Client", 260, sqlvoter.FirstName);
      layout.CreateInfoBox("Job Type", 260, sqljobqueuetype.Description);
      layout.CreateInfoBox("Job ID", 70, sqljobqueue.ImportJobId);
      layout.CreateInfoBox("Job Name", 260, sqljobqueue.JobName);
      layout.CreateInfoBox("Run Number", 70, sqljobqueue.ImportRunNumber);
      layout.CloseGroup();
      layout.CloseColumn();
      layout.OpenColumn(140);
      GroupBox gb_datetimes = layout.OpenGroup();
      layout.CreateDateTimePicker_Time("Time Queued", 120, sqljobqueue.TimeQueued);
      layout.CreateDateTimePicker_Time("Time Started", 120, sqljobqueue.TimeStarted);
      layout.CreateDateTimePicker_Time("Time Checkpointed", 120, sqljobqueue.TimeCheckpointed);
      layout.CreateDateTimePicker_Time("Time Completed", 120, sqljobqueue.TimeCompleted);
      ctlHoursToComplete = layout.CreateDecimalBox("Hours to Complete", 70, sqljobqueue.HoursToComplete);
      layout.CloseGroup();
      layout.CloseColumn();
      layout.CloseSection();
      // Keeps the identity group and the date-time group the same height side by side.
      layout.SyncHeights(gb_main, gb_datetimes);
      // Sets the pacing box's starting enable state from the loaded checkbox value.
      if(Include.ImportPerformance) SetControlsEnableState();
    }

    /// <summary>
    /// Adds nothing to the Edit menu.
    /// </summary>
    public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi) {
    }

    public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi) {
      // The only File menu addition. It unlocks the otherwise disabled Status combo box.
      menufile.Add("[Dana] Enable Status control", OnClickEnableStatusUpdate);
    }

    public override void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip) {
      // Refresh saves pending edits and rereads the record; see OnClickRefresh.
      toolstrip.AddButton("Refresh", "Refresh information", null, OnClickRefresh);
      // The label starts empty and is filled in PrepareControls once data is loaded.
      ctlLabel = toolstrip.AddLabel("", "");
      ctlLabel.SetFontBold();
    }

    /// <summary>
    /// The column list and data table are built even for id 0, so a new record gets an empty table
    /// with the full schema. For a real id, one parameterized read runs inside a SQL group. The
    /// method returns 0 on success, and 1 after showing an error when no row matches.
    /// </summary>
    public override int Read(int intId) {
      sqljobqueue.SelectColumn(sqljobqueue.Include);
      sqljobqueue.SelectColumn(sqljobqueue.JobQueueId);
      sqljobqueue.SelectColumn(sqljobqueue.ImportJobId);
      sqljobqueue.SelectColumn(sqljobqueue.JobName);
      sqljobqueue.SelectColumn(sqljobqueue.ImportRunNumber);
      sqljobqueue.SelectColumn(sqljobqueue.JobQueueRequestId);
      sqljobqueue.SelectColumn(sqljobqueue.JobQueueStatusId);
      sqljobqueue.SelectColumn(sqljobqueue.JobQueueTypeId);
      sqljobqueue.SelectColumn(sqljobqueue.OrgId);
      sqljobqueue.SelectColumn(sqljobqueue.TimeQueued);
      sqljobqueue.SelectColumn(sqljobqueue.TimeCompleted);
      sqljobqueue.SelectColumn(sqljobqueue.TimeStarted);
      sqljobqueue.SelectColumn(sqljobqueue.ImportLines);
      sqljobqueue.SelectColumn(sqljobqueue.LinesImported);
      sqljobqueue.SelectColumn(sqljobqueue.ErrorCount);
      sqljobqueue.SelectColumn(sqljobqueue.RecordsMerged);
      sqljobqueue.SelectColumn(sqljobqueue.RecordsMissingData);
      sqljobqueue.SelectColumn(sqljobqueue.RecordsDuplicateFound);
      sqljobqueue.SelectColumn(sqljobqueue.RecordsDuplicateNotFound);
      sqljobqueue.SelectColumn(sqljobqueue.RecordsNotFound);
      sqljobqueue.SelectColumn(sqljobqueue.RecordsProcessed);
      sqljobqueue.SelectColumn(sqljobqueue.RecordsProcessedAtCheckpoint);
      sqljobqueue.SelectColumn(sqljobqueue.ResourceUnitsConsumed);
      sqljobqueue.SelectColumn(sqljobqueue.ResourceUnitsConsumedAtCheckpoint);
      sqljobqueue.SelectColumn(sqljobqueue.ResourceUnitsConsumedPerSecond);
      sqljobqueue.SelectColumn(sqljobqueue.ResourceUnitsConsumedSinceCheckpoint);
      sqljobqueue.SelectColumn(sqljobqueue.ResourceUnitsConsumedSinceCheckpointPerSecond);
      sqljobqueue.SelectColumn(sqljobqueue.ResourceUnitsPacing);
      sqljobqueue.SelectColumn(sqljobqueue.RestartReference);
      sqljobqueue.SelectColumn(sqljobqueue.TimeCheckpointed);
      sqljobqueue.SelectColumn(sqljobqueue.TimePauseStarted);
      sqljobqueue.SelectColumn(sqljobqueue.TimeStage1Completed);
      sqljobqueue.SelectColumn(sqljobqueue.SecondsTranspiredWhilePaused);
      sqljobqueue.SelectColumn(sqljobqueue.RecordsProcessedPerSecond);
      sqljobqueue.SelectColumn(sqljobqueue.RecordsProcessedPerSecondSinceCheckpoint);
      sqljobqueue.SelectColumn(sqljobqueue.HoursToComplete);
      // PacingEnabled is selected only under the same flag that creates its checkbox.
      if(Include.ImportPerformance)
        sqljobqueue.SelectColumn(sqljobqueue.PacingEnabled);
      sqljobqueue.SelectColumn(sqljobqueue.Pacing);
      sqljobqueue.SelectColumn(sqljobqueue.TransactionsProcessed);
      sqljobqueue.SelectColumn(sqljobqueue.TransactionsProcessedAtCheckpoint);
      sqljobqueue.SelectColumn(sqljobqueue.TransactionsProcessedPerSecond);
      sqljobqueue.SelectColumn(sqljobqueue.TransactionsProcessedPerSecondSinceCheckpoint);
      // Joined display columns are selected through the root table, so they arrive in the same
      // row.
      sqljobqueue.SelectColumn(sqljobqueue.sqljobqueuerequest.Request);
      sqljobqueue.SelectColumn(sqljobqueue.sqljobqueuestatus.Status);
      sqljobqueue.SelectColumn(sqljobqueue.sqljobqueuetype.Description);
      sqljobqueue.SelectColumn(sqlvoter.FirstName);
      sqljobqueue.CreateDataTable();
      // Id 0 returns before any query runs, leaving the empty table in place.
      if(intId == 0) return 0;
      SqlGroupOpen();
      ExtCore_SqlParm parm = SqlGroupAddParm_Integer(intId);
      SqlGroupRead(sqljobqueue, sqljobqueue.SelectID_New(parm));
      SqlGroupClose();
      // Copies the loaded key into RecordID, which is kept separate from the column value.
      sqljobqueue.RecordID = sqljobqueue.JobQueueId.Data;
      int returncode = 0;
      if(sqljobqueue.dtable.Rows.Count == 0) {
        ExtDesk_Util.DisplayError("Job queue record " + intId.ToString() + " not found.");
        returncode = 1;
      }
      sqljobqueue.UpdateVirtualColumns();
      sqljobqueue.GetData(0);
      return returncode;
    }

    /// <summary>
    /// The pacing box is editable only while the checkbox is checked. When
    /// Include.ImportPerformance is off, the box keeps whatever state it already had.
    /// </summary>
    public void SetControlsEnableState() {
      if(Include.ImportPerformance) {
      if(ctlPacingEnabled.Checked) ctlResourceUnitPacing.Enabled = true;
          else ctlResourceUnitPacing.Enabled = false;
      }
    }
    
    /// <summary>
    /// Each of the three values is compared with the caller's copy and overwritten only when
    /// different. SetData runs once, and only if something changed. For example, if status is
    /// unchanged and pacing goes from 50 to 75, only the pacing is copied and SetData is called
    /// once.
    /// </summary>
    public override void Update_AfterTransactionCommitted() {
      bool modified = false;
      if(sqljobqueueCaller.sqljobqueuerequest.Request.Text != ctlRequest.Text) {
        sqljobqueueCaller.sqljobqueuerequest.Request.Text = ctlRequest.Text;
        modified = true;
      }
      if(sqljobqueueCaller.sqljobqueuestatus.Status.Text != ctlStatus.Text) {
        sqljobqueueCaller.sqljobqueuestatus.Status.Text = ctlStatus.Text;
        modified = true;
      }
      if(sqljobqueueCaller.ResourceUnitsPacing.Data != ctlResourceUnitPacing.Data) {
        sqljobqueueCaller.ResourceUnitsPacing.Data = ctlResourceUnitPacing.Data;
        modified = true;
      }
      if(modified)
        sqljobqueueCaller.SetData();
    }
  }
}
