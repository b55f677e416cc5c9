using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Function_Can_Return_Null=System.Nullable<int>;


using ExtCore;
using TrlCore;

using ExtDeskNet;
using TrlDeskNet;
using System.Threading.Tasks;

namespace TrlDeskNet
{
public class TrlDesk_Card_Task : TrlDesk_Panel_Card
{

  // controls

  public ExtDesk_CheckBox ctlRecurring;

  public ExtDesk_ComboBox ctlAssign;
  public ExtDesk_ComboBox ctlAuthor;
  public ExtDesk_ComboBox ctlEvent;
  public ExtDesk_ComboBox ctlProjectCategory;
  public ExtDesk_ComboBox ctlPriority;
  public ExtDesk_ComboBox ctlProject;
  public ExtDesk_ComboBox ctlRecurrenceCycle;
  public ExtDesk_ComboBox ctlProduct;
  public ExtDesk_ComboBox ctlRelease;
  public ExtDesk_ComboBox ctlStatus;

  public ExtDesk_TextBox ctlClient;
  public ExtDesk_ComboBox ctlDatabase;
  public ExtDesk_DateTimePicker ctlDateCreated;
  public ExtDesk_DateTimePicker ctlDateNextOperation;
  public ExtDesk_DateTimePicker ctlDateCompleted;
  public ExtDesk_DateTimePicker ctlDateStarted;
  public ExtDesk_RichTextBox ctlDescription;
  public ExtDesk_RichTextBox ctlNote;

  public ExtDesk_TabPage TabpageGallery;
  public ExtDesk_TabPage TabpageTimeLog;
  public ExtDesk_TabPage TabpageMain;

  public ExtDesk_ToolStripButton ctlAssociateAsset;
  public ExtDesk_ToolStripButton ctlNextOperAdvance;
  public ExtDesk_ToolStrip ToolstripNextOperDate;

  // properties

  public int InitialAssetId;
  public int DefaultAssignId;
  public int DefaultAuthorId;
  public int DefaultCategoryId;
  public int DefaultProjectId;
  public int DefaultProductId;
  public int DefaultReleaseId;

  // variables

  public TrlDesk_Compact_GalleryBrowser Compactgallerybrowser;

  public TrlDesk_DataGridUnit_TimeLog_ForTaskCard Datagridunittimelog;

  // sqltables

  public TrlCore_SqlTable_Task sqltask;
  public TrlCore_SqlTable_TaskDocument sqltaskdocument;
  public TrlCore_SqlTable_TimeLog sqltimelog;

  // constructor

  public TrlDesk_Card_Task(TrlCore_Context context, object objCreator) : base(context, objCreator)
  {
    WindowId = 52088;
    WindowPreferenceVersion = 2;

    IncludeTabControl = true;

    ShowDeleteButton = true;

    sqltask = new TrlCore_SqlTable_Task(context);

    if (sqltask.sqldatabase.IsLicense)
    {
      sqltask.JoinOuter_Asset();
      sqltask.JoinOuter_Voter_Client();
    }

    sqltable = sqltask;
  }

  // functions

  public override void ActionApply()
  {
    StandardApply();

    if (sqltask.sqldatabase.IsLicense)
      ctlNextOperAdvance.Enabled = true;
  }
  
  public override void ActionDelete()
  {
    var sqltimelog = new TrlCore_SqlTable_TimeLog(context);

    sqltimelog.SelectColumn(sqltimelog.TimeLogId);
    sqltimelog.AltWhere(sqltimelog.TaskId, "=", sqltask.TaskId.Data);

    sqltimelog.SqlLoad();

    if (sqltimelog.dtable.Rows.Count != 0)
    {
      ExtDesk_Util.DisplayError((ExtDesk_Panel)this, "Time log records have been associated with this task -- record cannot be deleted.");
      return;
    }

    base.ActionDelete();
  }

  public void CreatePage_Gallery()
  {
    TabpageGallery = CreateTabPage(DocsImagesLabel, 50237);

    TabpageGallery.RegisterBuildPage(new ExtDesk_Delegate_TabPage(CreatePage_Gallery_BuildPage));
  }

  public void CreatePage_Gallery_BuildPage(ExtDesk_TabPage tabpage)
  {
    // sqltable setup

    sqltaskdocument = new TrlCore_SqlTable_TaskDocument(context);

    sqltaskdocument.JoinOuter_Document();

    sqltaskdocument.SelectColumn(sqltaskdocument.DocumentId);
    sqltaskdocument.SelectColumn(sqltaskdocument.DocumentReferenceId);
    sqltaskdocument.SelectColumn(sqltaskdocument.OwnerId);
    sqltaskdocument.SelectColumn(sqltaskdocument.Name);
    sqltaskdocument.SelectColumn(sqltaskdocument.ParentDocumentReferenceId);
    sqltaskdocument.SelectColumn(sqltaskdocument.IsFolder);

    sqltaskdocument.SelectColumn(sqltaskdocument.sqldocument.DocumentId);
    sqltaskdocument.SelectColumn(sqltaskdocument.sqldocument.DocumentCategoryId);
    sqltaskdocument.SelectColumn(sqltaskdocument.sqldocument.DateCreatedUTC);
    sqltaskdocument.SelectColumn(sqltaskdocument.sqldocument.DateImportedUTC);
    sqltaskdocument.SelectColumn(sqltaskdocument.sqldocument.DateLastAccessedUTC);
    sqltaskdocument.SelectColumn(sqltaskdocument.sqldocument.DocumentSize);
    sqltaskdocument.SelectColumn(sqltaskdocument.sqldocument.Image32x32);
    sqltaskdocument.SelectColumn(sqltaskdocument.sqldocument.ImageWidth);
    sqltaskdocument.SelectColumn(sqltaskdocument.sqldocument.ImageHeight);
    sqltaskdocument.SelectColumn(sqltaskdocument.sqldocument.PublishOnWeb);
    sqltaskdocument.SelectColumn(sqltaskdocument.sqldocument.Name);

    sqltaskdocument.CreateDataTable();

    var compactloaddocumentreferences = new TrlDesk_Compact_LoadDocumentReferences(context, this);

    compactloaddocumentreferences.OwnerId = sqltask.TaskId.Data;
    compactloaddocumentreferences.sqldocumentreference = sqltaskdocument;

    compactloaddocumentreferences.LaunchAsModalDialog();

    compactloaddocumentreferences.FreeResources();

    // create image browser and update list of document references

    Compactgallerybrowser = new TrlDesk_Compact_GalleryBrowser(context, this);

    Compactgallerybrowser.AllowUpdate = true;
    Compactgallerybrowser.OwnerId = sqltask.TaskId.Data;
    Compactgallerybrowser.sqldocumentreference = sqltaskdocument;
    Compactgallerybrowser.SupportsFolders = true;
    Compactgallerybrowser.RootFolderId = 1;

    Compactgallerybrowser.Prepare();

    tabpage.PlacePanel(Compactgallerybrowser);
  }

  public void CreatePage_Main()
  {
    ExtDesk_GroupBox groupbox;
    ExtDesk_GroupBox groupbox2;
    ExtDesk_GroupBox groupbox3 = null;

    var sqlprojects = context.global.GetProjects();

    var tabpage = CreateTabPage("Main", 49761);

    TabpageTimeLog = tabpage;

    var layout = tabpage.OpenLayout();

    layout.EventHandler_Activity = new EventHandler(ActionActivity);

    layout.x += 10;
    layout.y += 10;

    // task project

    layout.OpenColumn();
    groupbox = layout.OpenGroup("");


    if (sqltask.sqldatabase.IsLicense)
    {
      ctlProject = layout.CreateComboBox("Project", 175, 175, sqltask.ProjectId);

      sqlprojects.LoadComboBox(ctlProject);

      ctlProjectCategory = layout.CreateComboBox("Category", 175, 175, sqltask.ProjectCategoryId);

      if (sqltask.ProjectId.Data != 0)
        LoadProjectCategories(sqltask.ProjectId.Data);
    }

    // product, release

    if (sqltask.sqldatabase.IsLicense)
    {
      ctlProduct = layout.CreateComboBox("Product", 175, 175, sqltask.ProductId);

      ctlProduct.Add("", 0);

      TrlDesk_Int_SqlTableExtension_Product.LoadComboBox(context, ctlProduct);

      ctlRelease = layout.CreateComboBox("Release", 175, 175, sqltask.ReleaseId);

      if (sqltask.ProductId.Data == 0)
        ctlRelease.ReadOnly = true;
      else
        LoadReleases(sqltask.ProductId.Data);
    }

    // voters

    if (sqltask.sqldatabase.IsLicense)
    {
      ctlAuthor = layout.CreateComboBox("Author", 175, 175, sqltask.AuthorVoterId);
      TrlDesk_SqlTableExtension_Voter.LoadCombobox_TrailBlazerEmployees(context, ctlAuthor);

      ctlAssign = layout.CreateComboBox("Assigned To", 175, 175, sqltask.AssignVoterId);
      TrlDesk_SqlTableExtension_Voter.LoadCombobox_TrailBlazerEmployees(context, ctlAssign);
    }

    layout.y += 4;

    ctlDateStarted = layout.CreateDateTimePicker("Date Started", 120, sqltask.DateStart);
    ctlDateCompleted = layout.CreateDateTimePicker("Date Completed", 120, sqltask.DateCompleted);

    ctlStatus = layout.CreateComboBox("Status", 120, 255, sqltask.TaskStatusId);

    TrlDesk_SqlTableExtension_TaskStatus.LoadComboBox(context, ctlStatus);

    if (sqltask.sqldatabase.IsLicense)
    {
      ctlPriority = layout.CreateComboBox("Priority", 120, 255, sqltask.Priority);

      ctlPriority.Add("", null);
      ctlPriority.Add("A1", null);
      ctlPriority.Add("A2", null);
      ctlPriority.Add("A3", null);
      ctlPriority.Add("A4", null);
      ctlPriority.Add("A5", null);
      ctlPriority.Add("B", null);
      ctlPriority.Add("C", null);
      ctlPriority.Add("D", null);
    }

    // set up recurring checkbox

    if (sqltask.sqldatabase.IsLicense)
    {
      layout.CreateDecimalBox("Projected Hours", 120, sqltask.ProjectedHours);

      ctlRecurring = layout.CreateCheckBox("This task recurs at periodic intervals", 300, sqltask.Recurring);

      // setup recurrence cycle and next operation date

      ctlRecurrenceCycle = layout.CreateComboBox("Recurrence Cycle", 120, 255, sqltask.TaskRecurrenceCycleId);

      TrlDesk_SqlTableExtension_TaskRecurrenceCycle.LoadComboBox(context, ctlRecurrenceCycle);

      ctlDateNextOperation = layout.CreateDateTimePicker("Date Next Oper", 120, sqltask.DateNextOperation);

      layout.x = ctlDateNextOperation.Left;

      var ptoolstrippanel = layout.CreateToolStripPanel("date next oper", 175);

      layout.NewLine();

      ToolstripNextOperDate = ptoolstrippanel.AddToolStrip();

      ToolstripNextOperDate.GripStyle = ToolStripGripStyle.Hidden;

      ctlNextOperAdvance = ToolstripNextOperDate.AddButton("+Advance", "Advance the next operation date according to the selected recurrence cycle.", null, new EventHandler(this.OnClick_Advance));

      if (!sqltask.Recurring.Data)
      {
        ctlRecurrenceCycle.Enabled = false;
        ctlNextOperAdvance.Enabled = false;
      }
    }

    layout.CloseGroup();
    layout.CloseColumn();

    // right portion

    layout.OpenColumn();

    groupbox2 = layout.OpenGroup();

    layout.CreateLabel("Description");

    layout.NewLine();

    layout.x += 20;
    layout.y += 2;

    ctlDescription = layout.CreateRichTextBox(440, 140, sqltask.Description);

    layout.NewLine();

    layout.CreateLabel("Additional Notes");

    layout.NewLine();

    layout.x += 20;
    layout.y += 2;

    ctlNote = layout.CreateRichTextBox(440, 140, sqltask.Note);

    layout.CloseGroup();

    layout.NewLine();

    if (sqltask.sqldatabase.IsLicense)
    {
      groupbox3 = layout.OpenGroup();

      ctlDatabase = layout.CreateComboBox("Database", 200, 255, sqltask.ClientVoterId);

      ctlDatabase.DropDownStyle = ComboBoxStyle.DropDown;
      ctlDatabase.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
      ctlDatabase.AutoCompleteSource = AutoCompleteSource.ListItems;

      ctlClient = layout.CreateInfoBox("Client", 200, sqltask.sqlvoterClient.FirstName);

      layout.CloseGroup();
    }

    layout.CloseColumn();

    if (sqltask.sqldatabase.IsLicense)
    {
      layout.SyncWidths(groupbox2, groupbox3);
      groupbox3.Height += 45;
      groupbox.Height = groupbox3.Bottom - groupbox.Top;
    }
    else
      layout.SyncHeights(groupbox, groupbox2);
    
    tabpage.CloseLayout();

    ctlDescription.AnchorAllButBottom();

    ctlNote.AnchorAllSides();

    if (sqltask.sqldatabase.IsLicense)
    {
      groupbox.AnchorAllButRight();
      groupbox2.AnchorAllSides();
      groupbox3.AnchorAllButTop();
    }
    else
    {
      groupbox.AnchorAllButRight();
      groupbox2.AnchorAllSides();
    }

    layout.BindDisplay();

    if (sqltask.sqldatabase.IsLicense)
    {
      LoadDatabaseNames();
  
      ctlDatabase.RegisterSelectedIndexChanged(new EventHandler(OnSelectedIndexChanged_Database));
      ctlDatabase.RegisterTextChanged(new EventHandler(OnSelectedIndexChanged_Database));
    }

    // register events
    if (sqltask.sqldatabase.IsLicense)
    {
      ctlProject.RegisterSelectedIndexChanged(new EventHandler(OnSelectedIndexChanged_Project));
      ctlProjectCategory.RegisterSelectedIndexChanged(new EventHandler(OnSelectedIndexChanged_ProjectCategory));
    }

    if (sqltask.sqldatabase.IsLicense)
      ctlProduct.RegisterSelectedIndexChanged(new EventHandler(this.OnSelectedIndexChanged_Product));

    ctlDateStarted.RegisterValueChanged(new EventHandler(OnValueChanged_DateStarted));
    ctlDateCompleted.RegisterValueChanged(new EventHandler(OnValueChanged_DateCompleted));
    
    if (sqltask.sqldatabase.IsLicense)
      ctlRecurring.RegisterCheckedChanged(new EventHandler(this.OnCheckedChanged_Recurring));
  }

  public void CreatePage_TimeLog()
  {
    TabpageTimeLog = CreateTabPage("Time Log");

    TabpageTimeLog.RegisterBuildPage(new ExtDesk_Delegate_TabPage(CreatePage_TimeLog_BuildPage));
  }

  public void CreatePage_TimeLog_BuildPage(ExtDesk_TabPage tabpage)
  {
    // sqltimelog setup

    sqltimelog = new TrlCore_SqlTable_TimeLog(context);

    sqltimelog.JoinSearchTables();

    sqltimelog.SelectColumn(sqltimelog.Include);

    sqltimelog.SelectColumn(sqltimelog.Approved);

    if (sqltask.sqldatabase.IsLicense)
      sqltimelog.SelectColumn(sqltimelog.ClientVoterId);

    sqltimelog.SelectColumn(sqltimelog.Comment);
    sqltimelog.SelectColumn(sqltimelog.CreateTime);
    sqltimelog.SelectColumn(sqltimelog.Date);
    sqltimelog.SelectColumn(sqltimelog.DeductionReason);
    sqltimelog.SelectColumn(sqltimelog.EndTime);
    sqltimelog.SelectColumn(sqltimelog.Hours);
    sqltimelog.SelectColumn(sqltimelog.MinutesDeducted);
    sqltimelog.SelectColumn(sqltimelog.MinutesDiff);

    if (sqltask.sqldatabase.IsLicense)
    {
      sqltimelog.SelectColumn(sqltimelog.ProjectCategoryId);
      sqltimelog.SelectColumn(sqltimelog.ProjectId);
    }

    sqltimelog.SelectColumn(sqltimelog.Resume);
    sqltimelog.SelectColumn(sqltimelog.StartTime);
    sqltimelog.SelectColumn(sqltimelog.TaskId);
    sqltimelog.SelectColumn(sqltimelog.TimeLogId);
    sqltimelog.SelectColumn(sqltimelog.TimeTypeId);
    sqltimelog.SelectColumn(sqltimelog.VoterId);

    sqltimelog.SelectColumn(sqltimelog.sqlvoter.ContactId);         // join
    sqltimelog.SelectColumn(sqltimelog.sqlvoter.LastFirstMiddleName);  // join

    if (context.global.SupportTimeLogEvents)
    {
      sqltimelog.SelectColumn(sqltimelog.sqlevent.EventId);         // join
      sqltimelog.SelectColumn(sqltimelog.sqlevent.EventName);       // join
    }

    ExtDesk_Layout layout;

    var compactloadtimelog = new TrlDesk_Compact_LoadTimeLog_ForTask(context, this);

    compactloadtimelog.TaskId = sqltask.TaskId.Data;
    compactloadtimelog.sqltimelog = sqltimelog;

    compactloadtimelog.LaunchAsModalDialog();

    compactloadtimelog.FreeResources();

    layout = tabpage.OpenLayout();

    layout.OpenColumn();

    Datagridunittimelog = new TrlDesk_DataGridUnit_TimeLog_ForTaskCard(context);

    Datagridunittimelog.sqltimelog = sqltimelog;
    Datagridunittimelog.TaskId = sqltask.TaskId.Data;
    Datagridunittimelog.Size = new Size(TabControl.Width - 10, TabControl.Height - 30);
    Datagridunittimelog.PrepareBase();
    Datagridunittimelog.Prepare();
    Datagridunittimelog.panelformOwner = this;

    layout.PlaceControl(Datagridunittimelog);

    Datagridunittimelog.PrepareAfter();

    Datagridunittimelog.AnchorAllSides();

    layout.CloseColumn();
  
    tabpage.CloseLayout();

    layout.BindDisplay();
  }

  public string GetClientName(int intVoterId)
  {
    var sqlvoter = new TrlCore_SqlTable_Voter(context);

    sqlvoter.SelectColumn(sqlvoter.FirstName);
    sqlvoter.SqlRead(null, intVoterId);

    string str = sqlvoter.FirstName.Text;

    return str;
  }

  public override void Insert_AfterTransactionCommitted()
  {
    // called after commit is performed

    if (Compactgallerybrowser != null)
      Compactgallerybrowser.OwnerId = sqltask.TaskId.Data;

    if (sqltableCaller != null)
    {
      var sqltasklocal = (TrlCore_SqlTable_Task)sqltableCaller;

      if (sqltasklocal.FieldList == null)
        throw new ExtCore_Exception("FieldList = null");

      sqltasklocal.SqlInitialize();
      sqltasklocal.CopySelected(sqltask, true, true);

      ctlStatus.CopyToDescriptors(sqltasklocal.TaskStatusId, sqltasklocal.sqltaskstatus.TaskStatusId, sqltasklocal.sqltaskstatus.TaskStatus);

      // single record being inserted, load it into the table before showing the data grid
      sqltasklocal.CreateDataRow();
      sqltasklocal.GridControl.PositionRowByCurrentSqlTableRow();
    }
  }

  public override void Insert_Before(ExtCore.ExtCore_SqlConn sqlconn)
  {
    if (sqltask.sqldatabase.IsLicense)
    {
      if (sqltask.ProjectCategoryId.Data == -1)
        sqltask.ProjectCategoryId.NullValue = true;
    }

    if (sqltask.sqldatabase.IsLicense)
    {
      if (InitialAssetId != 0)
        sqltask.AssetId.Data = InitialAssetId;
    }
  }

  public void LoadDatabaseNames()
  {
    var sqlvoter = new TrlCore_SqlTable_Voter(context);

    sqlvoter.Join_Organization();
    sqlvoter.sqlorg.Join_MetaDatabase();

    sqlvoter.SelectColumn(sqlvoter.ContactId);
    sqlvoter.SelectColumn(sqlvoter.sqlorg.sqlmetadatabase.DatabaseId);
    sqlvoter.SelectColumn(sqlvoter.sqlorg.sqlmetadatabase.DatabaseName);

    // database close = 47102

    sqlvoter.AltWhere(sqlvoter.sqlorg.sqlmetadatabase.StatusId, "<>", 47102);

    if (sqltask.ClientVoterId.Data != 0)
      sqlvoter.AltWhereOr(sqlvoter.ContactId, "=", sqltask.ClientVoterId.Data);

    sqlvoter.SetOrder(sqlvoter.sqlorg.sqlmetadatabase.DatabaseName);

    sqlvoter.SqlLoad();

    ctlDatabase.BeginUpdate();

    try
    {
      ctlDatabase.Add("", 0);

      var intCount = sqlvoter.dtable.Rows.Count;

      for (var i = 0; i < intCount; i = i + 1)
      {
        sqlvoter.GetData(i);

        ctlDatabase.Add(sqlvoter.sqlorg.sqlmetadatabase.DatabaseName.Text, sqlvoter.ContactId.Data);
      }
    }
    finally
    {
      ctlDatabase.EndUpdate();
    }
  }

  public void LoadEvents()
  {
    var sqlevent = context.global.GetEvents();

    ctlEvent.SkipEventProcessing = true;

    try
    {
      ctlEvent.SelectedIndex = -1;
      ctlEvent.Items.Clear();

      ctlEvent.Add("(none)", 0);
      ctlEvent.Add("(refresh list)", -1);
      ctlEvent.LoadSqlTable(sqlevent, sqlevent.EventName, sqlevent.EventId, sqlevent.Hide, sqltask.EventId.Data);

      ctlEvent.AutoSizeDropDownWidth();
    }
    finally
    {
      ctlEvent.SkipEventProcessing = false;
    }
  }

  public void LoadProjectCategories(int intProjectId)
  {
    try
    {
      ctlProjectCategory.SkipEventProcessing = true;

      TrlDesk_SqlTableExtension_ProjectCategory.LoadComboBox(context, intProjectId, ctlProjectCategory);
    }
    finally
    {
      ctlProjectCategory.SkipEventProcessing = false;
    }
  }

  public void LoadReleases(int intProductId)
  {
    ctlRelease.SkipEventProcessing = true;

    try
    {
      TrlDesk_Int_SqlTableExtension_ProductRelease.LoadComboBox(context, intProductId, ctlRelease);
    }
    finally
    {
      ctlRelease.SkipEventProcessing = false;
    }
  }

  public void OnCheckedChanged_Recurring(object sender, EventArgs evArgs)
  {
    if (ctlRecurring.Checked)
    {
      ctlRecurrenceCycle.Enabled = true;
      ctlRecurrenceCycle.SetIndex_Id(49751);    // daily
      ctlNextOperAdvance.Enabled = true;
    }
    else
    {
      ctlRecurrenceCycle.Enabled = false;
      ctlRecurrenceCycle.SelectedIndex = -1;
      ctlNextOperAdvance.Enabled = false;
    }
  }

  public void OnClick_Advance(object sender, EventArgs evArgs)
  {
    if (!ctlRecurring.Checked)
      throw new ExtCore_Exception(null);

    if (ctlRecurrenceCycle.SelectedIndex == -1)
      throw new ExtCore_Exception(null);

    switch (ctlRecurrenceCycle.GetId())
    {
      case 49751:   // daily
        ctlDateNextOperation.Assign(ctlDateNextOperation.Value.AddDays(1));
        break;

      case 49752:   // weekly
        ctlDateNextOperation.Assign(ctlDateNextOperation.Value.AddDays(7));
        break;

      case 49753:   // monthly
        ctlDateNextOperation.Assign(ctlDateNextOperation.Value.AddMonths(1));
        break;

      case 49754:   // quarterly
        ctlDateNextOperation.Assign(ctlDateNextOperation.Value.AddMonths(3));
        break;

      case 57463:   // six months
        ctlDateNextOperation.Assign(ctlDateNextOperation.Value.AddMonths(6));
        break;

      case 49755:   // annually
        ctlDateNextOperation.Assign(ctlDateNextOperation.Value.AddYears(1));
        break;

      default:
        throw new ExtCore_Exception(null);
    }

    ctlNextOperAdvance.Enabled = false;
  }

  public void OnClick_AssociateAsset(object sender, EventArgs evArgs)
  {
    var compact = new TrlDesk_Compact_AssociateAsset(context, this);

    compact.sqltask = sqltask;
    compact.ctlAssociateAsset = ctlAssociateAsset;

    var result = compact.LaunchAsModalDialog();

    try
    {
      if (result != DialogResult.OK)
        return;

      IndicateUpdateOccurred();
    }
    finally
    {
      compact.FreeResources();
    }
  }

  public void OnClick_OpenAsset(object sender, EventArgs evArgs)
  {
    ExtDesk_Panel_Card panelcard = new TrlDesk_Card_Asset(context, this);

    panelcard.RecordID = sqltask.AssetId.Data;

    panelcard.LaunchAsModalDialog(true);
  }

  public override void OnFormClosing_Cleanup()
  {
    if (Compactgallerybrowser != null)
      Compactgallerybrowser.OnParentFormClosing_Cleanup();
  }

  public void OnSelectedIndexChanged_Database(object sender, EventArgs evArgs)
  {
    if (ctlDatabase.SelectedIndex == -1)
    {
      ctlClient.Text = "";
    }
    else
    {
      var intId = ctlDatabase.GetId();

      if (intId == 0)
      {
        ctlClient.Text = "";
      }
      else
        ctlClient.Text = GetClientName(intId);
    }
  }

  public void OnSelectedIndexChanged_Product(object sender, EventArgs eventargs)
  {
    if (ctlProduct.GetId() == 0)
    {
      if (ctlRelease.SelectedIndex != -1)
      {
        ctlRelease.SelectedIndex = -1;
        sqltask.ReleaseId.AssignNullIfZero(0);
      }

      ctlRelease.Items.Clear();
      ctlRelease.ReadOnly = true;
    }
    else
    {
      if (ctlRelease.SelectedIndex != -1)
      {
        ctlRelease.SelectedIndex = -1;
        ctlRelease.Items.Clear();
        sqltask.ReleaseId.AssignNullIfZero(0);
      }

      var intProductId = ctlProduct.GetId();

      LoadReleases(intProductId);
      ctlRelease.ReadOnly = false;
    }
  }

  public void OnSelectedIndexChanged_Project(object sender, EventArgs eventargs)
  {
    if (ctlProjectCategory.SelectedIndex != -1)
      sqltask.ProjectCategoryId.AssignNullIfZero(0);
    
    var intProjectId = ctlProject.GetId();

    LoadProjectCategories(intProjectId);
  }

  public void OnSelectedIndexChanged_ProjectCategory(object sender, EventArgs eventargs)
  {
    if (ctlProject.SelectedIndex == -1)
      return;

    int intProjectId, intProjCategoryId;

    intProjectId = ctlProject.GetId();
    intProjCategoryId = ctlProjectCategory.GetId();

    if (intProjCategoryId == -2)
    {
      context.global.GetProjectCategories(true);

      LoadProjectCategories(intProjectId);

      ExtCore_Util.DisplayResult(context, this, "Project categories list updated");
    }
  }

  public void OnValueChanged_DateCompleted(object sender, EventArgs evArgs)
  {
    var intStatusId = ctlStatus.GetId();

    // if date completed is set, but status is not closed/refused, change status to closed

    if (ctlDateCompleted.Checked)
    {
      if (intStatusId == 21672 || intStatusId == 21673)
        ctlStatus.SetIndex_Id(21675);
    }
    else
    {
      if (intStatusId == 21675)
        ctlStatus.SetIndex_Id(21673);
    }
  }

  public void OnValueChanged_DateStarted(object sender, EventArgs evArgs)
  {
    // if date started is set, but the status is not started/paused, change status to started
    if (ctlDateStarted.Checked)
    {
      if (ctlStatus.GetId() == 21672)
        ctlStatus.SetIndex_Id(21673);
    }
    else
    {
      // if date started if cleared, and the status is started or completed, move it back to not started
      if (ctlStatus.GetId() == 21673)
        ctlStatus.SetIndex_Id(21672);
    }
  }
  
  protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
  {
    SetSizeAbsolute(800, 440);
    SupportsResizing = true;

    Panel_General.Height = 10;

    // new task

    if (CreateNewFlag)
    {
      sqltask.AuthorVoterId.Data = context.global.LogonUserIdFromVoterTable;
      sqltask.TaskStatusId.Data = 21672;    // not started

      sqltask.DateCreated.Data = DateTime.Now.Date;

      if (sqltask.sqldatabase.IsLicense)
      {
        switch (context.global.UserId)
        {
          case 2:
          case 5:
            sqltask.ProjectId.Data = 5;
            sqltask.AssignVoterId.Data = context.global.LogonUserIdFromVoterTable;
            break;

          default:
            sqltask.ProjectId.Data = 5;
            break;
        }
      }

      if (sqltask.sqldatabase.IsLicense)
      {
        if (DefaultProductId != 0)
          sqltask.ProductId.Data = DefaultProductId;

        if (DefaultReleaseId != 0)
          sqltask.ReleaseId.Data = DefaultReleaseId;
      }
    }

    CreatePage_Main();

    CreatePage_Gallery();

    CreatePage_TimeLog();

    Initializing = true;
    
    if (CreateNewFlag)
      Text = "Create New Task Card";
    else
      Text = "Task " + sqltask.RecordID + " Card";
  }

  public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile,
    ExtDesk_ToolStripMenuItem menufileinternalsi)
  {
    // create menu info

    if (sqltask.sqldatabase.IsLicense)
      menufile.Add("Associate an asset with this task...", new EventHandler(OnClick_AssociateAsset));
  }

  public override void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
  {
    // new task - set up initial values

    if (CreateNewFlag)
    {
      if (sqltask.sqldatabase.IsLicense)
      {
        if (InitialAssetId != 0)
        {
          var sqlasset = new TrlCore_SqlTable_Asset(context);

          sqlasset.SelectColumn(sqlasset.AssetId);
          sqlasset.SelectColumn(sqlasset.Description);
          sqlasset.SqlRead(null, InitialAssetId);

          sqltask.AssetId.Data = sqlasset.AssetId.Data;
          sqltask.sqlasset.AssetId.Data = sqlasset.AssetId.Data;
          sqltask.sqlasset.Description.Text = sqlasset.Description.Text;
        }
      }
    }

    // add asset button 

    toolstrip.AddSeparator();

    if (sqltask.sqldatabase.IsLicense)
    {
      string strText = null;

      if (sqltask.AssetId.Data != 0)
        strText = sqltask.sqlasset.Description.Text;

      ctlAssociateAsset = toolstrip.AddButton(strText, "Open asset record associated with this task...",
        ExtDesk_Icon.cash_16, new EventHandler(OnClick_OpenAsset));

      if (sqltask.AssetId.Data == 0)
        ctlAssociateAsset.Enabled = false;
    }
  }

  public override int Read(int intTaskId)
  {
    // sqltable.setup

    sqltask.SelectColumn((sqltask.AssetId));
    sqltask.SelectColumn((sqltask.DateCompleted));
    sqltask.SelectColumn((sqltask.DateCreated));
    sqltask.SelectColumn((sqltask.DateStart));
    sqltask.SelectColumn((sqltask.Description));
    sqltask.SelectColumn((sqltask.EventId));
    sqltask.SelectColumn((sqltask.Note));
    sqltask.SelectColumn((sqltask.TaskId));
    sqltask.SelectColumn((sqltask.TaskStatusId));
    sqltask.SelectColumn((sqltask.AuthorVoterId));

    if (sqltask.sqldatabase.IsLicense)
    {
      sqltask.SelectColumn((sqltask.AssignVoterId));
      sqltask.SelectColumn((sqltask.DateNextOperation));
      sqltask.SelectColumn((sqltask.Priority));
      sqltask.SelectColumn((sqltask.ProjectedHours));
      sqltask.SelectColumn((sqltask.Recurring));

      sqltask.SelectColumn((sqltask.ProductId));
      sqltask.SelectColumn((sqltask.ReleaseId));
      sqltask.SelectColumn((sqltask.TaskRecurrenceCycleId));
      sqltask.SelectColumn((sqltask.ClientVoterId));
      sqltask.SelectColumn((sqltask.ProjectCategoryId));
      sqltask.SelectColumn((sqltask.ProjectId));

      sqltask.SelectColumn((sqltask.sqlasset.AssetId));     // join
      sqltask.SelectColumn((sqltask.sqlasset.Description));     // join
    }

    if (sqltask.sqldatabase.IsLicense)
      sqltask.SelectColumn(sqltask.sqlvoterClient.FirstName);     // join

    // read

    if (CreateNewFlag)
      return 0;

    // read specific record

    SqlGroupOpen();

    var sqlparm = SqlGroupAddParm_Integer(intTaskId);

    SqlGroupRead((sqltask), sqltask.SelectID_New(sqlparm));
    
    SqlGroupClose();

    sqltask.RecordID = sqltask.TaskId.Data;

    // see if read succeeded

    int intReadStatus;

    intReadStatus = 0;

    if (sqltask.dtable.Rows.Count == 0)
    {
      ExtDesk_Util.DisplayError("Task number " + intTaskId + " not found.");

      intReadStatus = 1;
    }

    return intReadStatus;
  }

  public override void Update_After(ExtCore.ExtCore_SqlConn sqlconn)
  {
    TrlCore_SqlTable_TimeLog sqltimelog;
    bool blnUpdate;

    if (sqltask.sqldatabase.IsLicense)
    {
      if (sqltask.ProjectCategoryId.Data == -1)
        sqltask.ProjectCategoryId.NullValue = true;
    }

    // update timelog records related to this task - update filterbyjoin clientvoterid and projectcategoryid

    sqltimelog = new TrlCore_SqlTable_TimeLog(context);

    sqltimelog.SelectAll();

    blnUpdate = false;

    if (sqltask.sqldatabase.IsLicense)
    {
      if (sqltask.ProjectId.Modified)
      {
        sqltimelog.ProjectId.Data = sqltask.ProjectId.Data;
        blnUpdate = true;
      }

      if (sqltask.ProjectCategoryId.Modified)
      {
        if (!sqltask.ProjectCategoryId.NullValue)
        {
          sqltimelog.ProjectCategoryId.Data = sqltask.ProjectCategoryId.Data;
          blnUpdate = true;
        }
      }
    }

    if (sqltask.sqldatabase.IsLicense)
    {
      if (sqltask.ClientVoterId.Modified)
      {
        if (!sqltask.ClientVoterId.NullValue)
        {
          sqltimelog.ClientVoterId.Data = sqltask.ClientVoterId.Data;
          blnUpdate = true;
        }
      }
    }
      
    if (blnUpdate)
    {
      sqltimelog.AltWhere(sqltimelog.TaskId, "=", sqltask.TaskId.Data);
      sqltimelog.SqlUpdate(sqlconn);
    }
  }

  public override void Update_AfterTransactionCommitted()
  {
    if (sqltableCaller != null)
    {
      var sqltasklocal = (TrlCore_SqlTable_Task)sqltableCaller;

      if (sqltasklocal.TaskId.Data != sqltask.TaskId.Data)
        throw new ExtCore_Exception(null);

      sqltasklocal.CopySelected(sqltask, true, true);

      ctlStatus.CopyToDescriptors(sqltasklocal.TaskStatusId, sqltasklocal.sqltaskstatus.TaskStatusId, sqltasklocal.sqltaskstatus.TaskStatus);
      
      sqltasklocal.SetData();
    }
  }

  public override void Update_Before(ExtCore.ExtCore_SqlConn sqlconn)
  {
    TrlCore_SqlTable_TimeLog sqltimelog;
    bool blnUpdate;

    if (sqltask.sqldatabase.IsLicense)
    {
      if (sqltask.ProjectCategoryId.Data == -1)
        sqltask.ProjectCategoryId.AssignNullIfZero(0);
    }

    // unset for product feature

    if (sqltask.sqldatabase.IsLicense)
    {
      if (sqltask.ReleaseId.Data == -1)
        sqltask.ReleaseId.AssignNullIfZero(0);
    }

    // update timelog records related to this task - update filterbyjoin clientvoterid and projectcategoryid

    sqltimelog = new TrlCore_SqlTable_TimeLog(context);

    sqltimelog.SelectAll();

    blnUpdate = false;

    if (sqltask.sqldatabase.IsLicense)
    {
      if (sqltask.ProjectId.Modified)
      {
        sqltimelog.ProjectId.AssignNullIfZero(0);
        blnUpdate = true;
      }

      if (sqltask.ProjectCategoryId.Modified)
      {
        sqltimelog.ProjectCategoryId.AssignNullIfZero(0);
        blnUpdate = true;
      }
    }

    if (sqltask.sqldatabase.IsLicense)
    {
      if (sqltask.ClientVoterId.Modified)
      {
        sqltimelog.ClientVoterId.AssignNullIfZero(0);
        blnUpdate = true;
      }
    }

    if (blnUpdate)
    {
      sqltimelog.AltWhere(sqltimelog.TaskId, "=", sqltask.TaskId.Data);
      sqltimelog.SqlUpdate(sqlconn);
    }
  }

  public override int Validate()
  {
    if (sqltask.sqldatabase.IsLicense)
    {
      if (ctlProject.SelectedIndex == -1)
      {
        ExtDesk_Util.DisplayError((ExtDesk_Panel)this, "Please select a project.");
        return 1;
      }
    }

    if (ctlDescription.Text.Trim() == "")
    {
      ExtDesk_Util.DisplayError((ExtDesk_Panel)this, "Please supply a description for this task.");
      return 1;
    }

    return 0;
  }
}

}
