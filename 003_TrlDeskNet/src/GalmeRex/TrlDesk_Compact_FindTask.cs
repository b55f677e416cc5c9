/*
 * Lets the user find a task by description and, when the database's IsLicense flag is set, by
 * project and project category, then pick one and return to the parent form with that task read
 * into sqltask. Much of the code branches on IsLicense: PrepareTable adds product and release
 * joins and project columns only then, selecting the event id otherwise, and PrepareControls
 * creates the project and category combo boxes only then. The public fields ProjectId,
 * ProjectCategoryId, StrDescription and SubjectTaskId preset the search; VerifyParameters turns a
 * null StrDescription into an empty string, which PrepareControls then tests. Search runs
 * LoadList; OK or a row's Select button sets TaskID from grid column 1, reads that task and closes
 * with OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using ExtDeskNet;
using ExtCore;
 
using TrlCore;

namespace TrlDeskNet
{
 	public class TrlDesk_Compact_FindTask : 
 	  TrlDesk_Panel_Form
	{
	  ExtDesk_Button ctlOK;
	  ExtDesk_DataGridUnit ctlTasks;
	  public ExtDesk_TextBox ctlDescription;
	  public ExtDesk_ComboBox ctlEvent;
	  public ExtDesk_ComboBox ctlProject, ctlProjectCategory;
	  /// <summary>
	  /// TaskID is set only when a task is chosen; the other ids preset the search combo boxes.
	  /// </summary>
	  public int EventId;
	  public int ProjectId;
	  public int ProjectCategoryId;
	  public int TaskID; 
	  public string ProjectDescription;
	  public string StrDescription;  
	  public TrlCore_SqlTable_Task sqltask;
	  /// <summary>
	  /// Nonzero excludes that task from the results; 0 applies no exclusion.
	  /// </summary>
	  public int SubjectTaskId = 0;
	  
	  public TrlDesk_Compact_FindTask(TrlCore_Context context,
	    Control controlOwner) :
	    base(context, controlOwner)
	  {
		sqltask = new TrlCore_SqlTable_Task(context);
			
	    WindowId = 51681;
		WindowPreferenceVersion = 1;
		ShowToolStrip = true;
	  }

      public void LoadList()
      {
		string StrWhere = "";
		bool flgWhere = false;
	   
		sqltask.SqlClear();
		if (sqltask.sqldatabase.IsLicense)
		{
		  // A category filter, when present, takes the place of the project filter in StrWhere; a
		  // category id of -1 adds no category condition.
		  if (ctlProject.SelectedIndex != -1)
		    StrWhere = ExtCore_SqlTable.StringFromRelation(context, sqltask.ProjectId,
		      "=", ctlProject.GetId());
		  if (ctlProjectCategory.SelectedIndex != -1)
		    if (ctlProjectCategory.GetId() != -1) StrWhere = ExtCore_SqlTable.StringFromRelation(context,
		      sqltask.ProjectCategoryId, "=", ctlProjectCategory.GetId());
		}
		ExtCore_SqlTable.SetWhere(context, sqltask.Description, "%" + ctlDescription.Text,
		  ref StrWhere, ref flgWhere);
		// E.g. SubjectTaskId 42 adds TaskId <> 42, joined with AND to the conditions above.
		if (SubjectTaskId != 0)
		  StrWhere = ExtCore_SqlTable.StringFromRelationAnd(context, StrWhere,
		    sqltask.TaskId, "<>", SubjectTaskId);

		sqltask.strWhere = StrWhere;

		sqltask.ShowProgressBarDuringLoad = true;
		// Row limits come from global settings.
		sqltask.intLoadMaxRows = context.global.LoadMaxRows; 
		sqltask.intLoadVerifyThreshold = context.global.LoadVerifyThreshold;
		sqltask.SqlLoad();

		ctlTasks.CaptionText = "Task List (" +
		  sqltask.dtable.Rows.Count.ToString() + " records found)";
	   }
		
      public void OnClickNew(object sender, EventArgs eventargs)
	  {
        // The card starts with RecordID 0, the case the New button's tooltip describes as creating
        // a new task, and is freed after the modal dialog closes.
        TrlDesk_Card_Task Card = new TrlDesk_Card_Task(context, this);
        Card.RecordID = 0;
        Card.LaunchAsModalDialog();
		Card.FreeResources();
	  }

      public void OnClickOK(object sender, EventArgs eventargs)
	  {
	    // CurrentRowIndex -1 means no row is current, so nothing is returned.
	    if (ctlTasks.CurrentRowIndex == -1)
	    {
	      MessageBox.Show("Please search and select a valid task.");
	    }
	    else
        {
	      // Column 1 is the Task ID column, since the Select button column is created first at
	      // index 0.
	      TaskID = (int) ctlTasks.GetCellValue(1, ctlTasks.CurrentRowIndex);
	      // Leaves the chosen task's data in the public sqltask for use after the dialog returns.
	      sqltask.SqlRead(null, TaskID);
		  ReturnToParentForm(DialogResult.OK);
	    }
	  }

	  public void OnClickSearch(object sender, EventArgs eventargs)
	  {
	    LoadList();
	    ctlTasks.datagridview.Focus();
	  }

      /// <summary>
      /// Same result as OnClickOK, but without the check for a current row.
      /// </summary>
      public void OnClickSelect(ExtDesk_DataGridViewButtonCell datagridviewbuttoncell)
	  {
	      TaskID = (int) ctlTasks.GetCellValue(1, ctlTasks.CurrentRowIndex);
	      sqltask.SqlRead(null, TaskID);
		  ReturnToParentForm(DialogResult.OK);
	  }
	  
	  public void OnSelectedIndexChanged_Project(object sender, EventArgs eventargs)
      {
		int Id = ctlProject.GetId();
		
		// The first project category in the combo box is <No Assignment> representing -1.
		ctlProjectCategory.Items.Clear();
		
		// Both loaders fill the combo box for the newly selected project id.
		TrlDesk_SqlTableExtension_ProjectCategory.LoadComboBox(context, Id, ctlProjectCategory);

		TrlDesk_ComboBox.LoadProjectCategories(context, ctlProjectCategory, Id);
      }

      public void OnSelectedIndexChanged_ProjectCategory(object sender, System.EventArgs eventargs)
      {
		if (ctlProjectCategory.SelectedIndex != -1)
		{
		  // A category id of -2 refreshes the global project category list with
		  // GetProjectCategories(true) and reloads the combo box for the current project.
		  if (ctlProjectCategory.GetId() == -2)
		  {
		    context.global.GetProjectCategories(true);
		    
			TrlDesk_SqlTableExtension_ProjectCategory.LoadComboBox(context,
			  ctlProject.GetId(), ctlProjectCategory);

			TrlDesk_ComboBox.LoadProjectCategories(context, ctlProjectCategory, ctlProject.GetId());

			ctlProjectCategory.AutoSizeDropDownWidth();
			ExtCore_Util.DisplayResult(context, this, "Project categories list updated");
		  }
		}
      }
      
      
      protected override void PrepareControls(ExtDesk_Panel panel,
      
        ExtDesk_Layout layout)
	  {
		int HeightWindow;
		TrlCore_SqlTable_Event sqlevent = null;
		TrlCore_SqlTable_Project sqlproject = null;

		// Only the list matching the IsLicense mode is fetched; the other stays null.
		if (sqltask.sqldatabase.IsLicense) sqlproject = context.global.GetProjects();
		else sqlevent = context.global.GetEvents();

	    PrepareTable();
	    
	    Text = "Find Task";
		SupportsResizing = true;

	    layout.OpenSection();

		// The taller panel makes room for the two extra combo boxes.
		if (sqltask.sqldatabase.IsLicense) HeightWindow = 100;
		else HeightWindow = 70;

		ExtDesk_GroupPanel grouppanel;
	    grouppanel = layout.OpenGroupPanel("Search Criteria",
	      ExtDesk_Icon.group_user24, 600, HeightWindow);
	    
	    layout.OpenColumn();
	    layout.y += 4;

		if (sqltask.sqldatabase.IsLicense)
		{
	      ctlProject = layout.CreateComboBox("Project", 240, 255);
		  ctlProjectCategory = layout.CreateComboBox("Category",
			  240, 255);
		}
		
		ctlDescription = layout.CreateTextBox("Description", 240, 255);

	    layout.CloseColumn();

	    layout.CloseGroupPanel();
	    grouppanel.HeaderOnly = true;
	    grouppanel.AnchorAllButBottom();

	    layout.CloseSection();


	    layout.OpenSection();
	    ctlTasks = layout.CreateDataGridUnit(200, 140);
	    ctlTasks.AllowExport = context.global.AllowExport;
	    ctlTasks.PrepareBase();
	    ctlTasks.SetDataSource(sqltask);
		ctlTasks.CaptionText = "Task List";

		ctlTasks.datagridview.StandardTab = true;
		ctlTasks.AllowExport = context.global.AllowExport;
		
		ctlTasks.CreateButtonColumn("Select", 60,
		  new ExtDesk_Delegate_DataGridViewButtonCell(OnClickSelect));
		
		ctlTasks.CreateTextBoxColumn(sqltask.TaskId, "Task ID", 50);
		ctlTasks.CreateTextBoxColumn(sqltask.Description, "Task Description", 400);
	    
	    layout.NewLine();
	    layout.CloseSection();
	    
	    // Set after the layout sizes the grid at 200 wide, matching the 600-wide search panel.
	    ctlTasks.Width = 600;
		ctlTasks.AnchorAllSides();

		if (sqltask.sqldatabase.IsLicense)
		{
	      ctlProject.LoadSqlTable(sqlproject, sqlproject.Description,
		    sqlproject.ProjectId);
		  // Preselects the preset project before the change handler is registered below.
		  ctlProject.SetIndex_Id(this.ProjectId);

		  ctlProject.RegisterSelectedIndexChanged(
			new EventHandler(OnSelectedIndexChanged_Project));

		  TrlDesk_SqlTableExtension_ProjectCategory.LoadComboBox(context,
		    ProjectId, ctlProjectCategory);

		  TrlDesk_ComboBox.LoadProjectCategories(context, ctlProjectCategory, ProjectId);

		  // A ProjectCategoryId of 0 leaves the category selection as loaded.
		  if (this.ProjectCategoryId != 0)
			ctlProjectCategory.SetIndex_Id(this.ProjectCategoryId);

		  ctlProjectCategory.RegisterSelectedIndexChanged(
			new EventHandler(OnSelectedIndexChanged_ProjectCategory));
		}

		CreateControlButton_Cancel();
		ctlOK = CreateControlButton("OK", new EventHandler(OnClickOK));

		// Swaps the tab order so OK comes before Cancel.
		ctlOK.TabIndex--;
		CancelButton.TabIndex++;

	    // A preset description fills the search box but no search runs until Search is clicked.
	    if (StrDescription != "" && StrDescription != null)
	    {
	      ctlDescription.Text = this.StrDescription;
		}

		// Called after all grid columns, including the Select button column, exist.
		ctlTasks.PrepareHandlers();
	  }

	  
	  public void PrepareData()
	  {
	  }
      
      public void PrepareTable()
      {
		if (sqltask.sqldatabase.IsLicense)
		{
		  sqltask.JoinOuter_Product();
		  sqltask.JoinOuter_Release();
		}

	    sqltask.SelectColumn(sqltask.TaskId);
	    sqltask.SelectColumn(sqltask.Description);
		if (sqltask.sqldatabase.IsLicense)
		{
		  sqltask.SelectColumn(sqltask.ProjectId);
		  sqltask.SelectColumn(sqltask.ProjectCategoryId);
		}
		else sqltask.SelectColumn(sqltask.EventId);

		if (sqltask.sqldatabase.IsLicense)
		{
		  sqltask.SelectColumn(sqltask.ClientVoterId);
		  sqltask.SelectColumn(sqltask.sqlproduct.Name);
		  sqltask.SelectColumn(sqltask.sqlrelease.ReleaseName);
		}
		sqltask.CreateDataTable();
      }
      
      
	  public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
	  {
		string StrTooltip;
		
	    StrTooltip = "Display " + context.global.VoterTitlePlural.ToLower() +
		  " matching search criteria.";
		// Making the Search button the AcceptButton lets Enter run the search.
		AcceptButton = toolstrip.AddButton("Search", StrTooltip,
		  ExtDesk_Icon.binoc16, new EventHandler(OnClickSearch));
		toolstrip.AddSeparator();
		toolstrip.AddButton("New", "Create new task.",
		  ExtDesk_Icon.field_insertb16, new EventHandler(OnClickNew));
	  }
	  
		
	  public override void VerifyParameters()
	  {
		if (StrDescription == null) StrDescription = "";
	  }
	}
}
