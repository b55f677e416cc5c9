/*
 * Shows tasks in a grid whose toolstrip holds a status dropdown with four checkable items and a
 * text box that filters on the description. Prepare must run once per instance: it creates the
 * task table, formats the grid from it, binds datatable and wires handlers. ActionRefresh empties
 * the table and has a load dialog refill it for ReleaseId, then updates row sizes, summary and
 * caption. Filter combines the checked statuses with OR, adds the description text with AND, and
 * hands the expression to the base Filter. The Start/Restart link column opens a time log card
 * prefilled from the task table.
 */
using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using System.Windows.Forms;
using System.Diagnostics;


namespace TrlDeskNet
{
	public class TrlDesk_DataGridUnit_Task : TrlDesk_DataGridUnit
	{
		public ExtDesk_ToolStripDropDownButton ctlStatus;
		public ExtDesk_ToolStripMenuItem ctlStatusCancelled;
		public ExtDesk_ToolStripMenuItem ctlStatusCreated;
		public ExtDesk_ToolStripMenuItem ctlStatusStarted;
		public ExtDesk_ToolStripMenuItem ctlStatusCompleted;

		public ExtDesk_ToolStripTextBox ctlFilter;
		public ExtDesk_ToolStripButton ctlClearFilter;
		public ExtDesk_ToolStripButton ctlFilterButton;
		public int ProductId;
		public int ReleaseId;
		public TrlCore_SqlTable_Task sqltask;
        /// <summary>
        /// Declared with new, so it hides the base Prepare; a call through a TrlDesk_DataGridUnit
        /// reference runs the base version instead. The table must exist before Prepare_Format, and
        /// datatable is read from sqltask only after formatting.
        /// </summary>
        public new void Prepare()
        {
            // Throws if sqltask is already set, so a second Prepare on the same instance fails
            // here.
            Prepare_CreateTable();
            base.Prepare_Format(sqltask);
            datatable = sqltask.dtable;
            SetCaptionWithCount("Tasks");
            PrepareHandlers();
        }
		/// <summary>
		/// Every display flag is assigned before PrepareBase, so all of them are already set when
		/// it runs; Debug is switched on only for developer contexts.
		/// </summary>
		public TrlDesk_DataGridUnit_Task(TrlCore_Context context) : base(context)
		{
			if (context.global.Developer)
				Debug = true;

			AllowExport = context.global.AllowExport;
			ShowNewButton = true;
			ShowToolStrip = true;
			ShowRefreshButton = true;
			ShowSortFilterFormatButtons = true;
			ShowIncludeColumn = true;
			AllowFormatSave = true;
			AllowFormatDefault = true;
			ShowSummary = true;
			MultiSelect = true;
			PrepareBase();
		}
		/// <summary>
		/// Opens a task card with RecordID 0 and this unit's ProductId and ReleaseId as defaults,
		/// then frees it; the grid itself is not refreshed here.
		/// </summary>
		public override void ActionNew()
		{
			TrlDesk_Card_Task dkBiz = new TrlDesk_Card_Task(context,panelformOwner);
			dkBiz.RecordID = 0;
			dkBiz.DefaultProductId = ProductId;
			dkBiz.DefaultReleaseId = ReleaseId;
			dkBiz.LaunchAsModalDialog();
			dkBiz.FreeResources();
		}
		/// <summary>
		/// Clears the loaded rows, then gives the load dialog both ReleaseId and this unit's own
		/// sqltask, so the dialog fills the same table the grid shows; ProductId is not passed on.
		/// </summary>
		public override void ActionRefresh()
		{
			sqltask.SqlClear();
			TrlDesk_Compact_LoadTasks dkBiz = new TrlDesk_Compact_LoadTasks(context,this);
			dkBiz.ReleaseId = ReleaseId;
			dkBiz.sqltask = sqltask;
			dkBiz.LaunchAsModalDialog();
			dkBiz.FreeResources();
			SetAutoSizeRowsAsAppropriate();
			PrepareSummaryGrid_Refresh();
			SetCaptionWithCount("Tasks");
		}
		/// <summary>
		/// With Created and Started checked only, the status part is two equality tests on the
		/// TaskStatusId grid column joined by OR; with all four checked it stays empty.
		/// </summary>
		public void Filter()
		{
			string strFilterMain = "";
			string strFilterStatus = "";
			if (ctlStatus.IsAllChecked() == false)
			{
				if (ctlStatusCreated.Checked) strFilterStatus = ExtCore_SqlTable.StringFromRelationOr(context, strFilterStatus, sqltask.TaskStatusId.GridColName,"=", (int)TrlCore_Enum.EnumTaskStatus.Created);
				if (ctlStatusStarted.Checked) strFilterStatus = ExtCore_SqlTable.StringFromRelationOr(context, strFilterStatus, sqltask.TaskStatusId.GridColName,"=", (int)TrlCore_Enum.EnumTaskStatus.Started);
				if (ctlStatusCompleted.Checked) strFilterStatus = ExtCore_SqlTable.StringFromRelationOr(context, strFilterStatus, sqltask.TaskStatusId.GridColName,"=", (int)TrlCore_Enum.EnumTaskStatus.Completed);
				if (ctlStatusCancelled.Checked) strFilterStatus = ExtCore_SqlTable.StringFromRelationOr(context, strFilterStatus, sqltask.TaskStatusId.GridColName,"=", (int)TrlCore_Enum.EnumTaskStatus.Cancelled);
				// When the dropdown is not fully checked but no item is, the status part becomes
				// TaskId = 0 rather than staying empty, which would otherwise add no status
				// condition at all.
				if (strFilterStatus == "") strFilterStatus = ExtCore_SqlTable.StringFromRelation(context, sqltask.TaskId.GridColName, "=", 0);
			}
			strFilterMain = ExtCore_SqlTable.StringFromAnd(context, strFilterMain, strFilterStatus);
			// The typed text is wrapped in % on both sides for a substring match, e.g. "db"
			// becomes "%db%".
			if (ctlFilter.Text != "") strFilterMain = ExtCore_SqlTable.StringFromRelationAnd(context, strFilterMain, sqltask.Description.GridColName, " LIKE ", "%" + ctlFilter.Text + "%");
			Filter(strFilterMain);
			PrepareSummaryGrid_Refresh();
			SetAutoSizeRowsAsAppropriate();
			// Replaces the plain caption from SetCaptionWithCount with the count of rows left in
			// the filtered dataview.
			SetTitle();
		}
		/// <summary>
		/// Refilters on every toggle, underlines the label while only some statuses are checked,
		/// and reopens the dropdown after the change.
		/// </summary>
		public void OnCheckedChanged_Status(Object sender, EventArgs eventargs)
		{
			Filter();
			if (ctlStatus.IsAllChecked()) ctlStatus.SetFontNormal();
			else ctlStatus.SetFontUnderline ();
			ctlStatus.ShowDropDown();
		}
		public void OnClickClearFilter(Object sender, EventArgs eventargs)
		{
			ctlFilter.Text = "";
			ctlFilter.Focus();
		}
		/// <summary>
		/// Only moves focus to the text box; filtering itself runs from OnTextChanged_Filter.
		/// </summary>
		public void OnClickEnterFilter(Object sender, EventArgs eventargs)
		{
			ctlFilter.Focus();
		}
		/// <summary>
		/// Activates the time log window and opens a new time log card on that list's table,
		/// prefilled with the project, category and task read from sqltask; when the card returns,
		/// the list's summary grid is resized and recalculated.
		/// </summary>
		public void OnClick_Resume(int intRow, int intTimeLogId)
		{
            TrlDesk_List_TimeLog dkList;

			ExtDesk_Form frmTemp = context.GlobalDesk().FindWindow_TimeLog(out dkList);
			frmTemp.Activate();
            TrlDesk_Card_TimeLog dkBiz = new TrlDesk_Card_TimeLog(context, panelformOwner);
			dkBiz.RecordID = 0;
			dkBiz.sqltimeloggrid = dkList.sqltimelog;
			dkBiz.InitialProjectId = sqltask.ProjectId.Data;
			dkBiz.InitialProjectCategoryId = sqltask.ProjectCategoryId.Data;
			dkBiz.InitialTaskId = sqltask.TaskId.Data; dkBiz.CalledFromTaskCard = true;
			dkBiz.LaunchAsModalDialog();
			dkBiz.FreeResources();
            dkList.DataGridUnit.PrepareSummaryGrid_Size();
            dkList.DataGridUnit.PrepareSummaryGrid_Calculate();
		}
		/// <summary>
		/// Refilters on every text change; the clear button is enabled only while there is text,
		/// matching its disabled start state.
		/// </summary>
		public void OnTextChanged_Filter(Object objSender, EventArgs eventargs)
		{
			Filter();
			if (ctlFilter.Text == "") ctlClearFilter.Enabled = false;
			else ctlClearFilter.Enabled = true;
		}
		/// <summary>
		/// Joins the search tables and sets the owner before returning the table, which is also
		/// kept in sqltask for the other methods.
		/// </summary>
		public override ExtCore_SqlTable Prepare_CreateTable()
		{
			if (sqltask != null)
				throw new ExtCore_Exception("redundant Prepare Table request");
			sqltask = new TrlCore_SqlTable_Task(context);
			sqltask.JoinSearchTables();
			sqltask.SetOwner(panelformOwner);
			return sqltask;
		}
		/// <summary>
		/// All four status items start checked, so the first Filter call adds no status condition;
		/// CheckOnClick makes each click toggle its item and call OnCheckedChanged_Status.
		/// </summary>
		public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
		{
			base.PrepareToolStrip(toolstrip);
			toolstrip.AddSeparator();
			ctlStatus = toolstrip.AddDropDownButton(
				"Status",
				"Filter by task status."
				);
			ctlStatusCreated = ctlStatus.Add(
				"Created",
				OnCheckedChanged_Status
				);
			ctlStatusCreated.CheckOnClick = true;
			ctlStatusCreated.Checked = true;
			ctlStatusStarted = ctlStatus.Add(
				"Started",
				OnCheckedChanged_Status
				);
			ctlStatusStarted.CheckOnClick = true;
			ctlStatusStarted.Checked = true;
			ctlStatusCompleted = ctlStatus.Add(
				"Completed",
				OnCheckedChanged_Status
				);
			ctlStatusCompleted.CheckOnClick = true;
			ctlStatusCompleted.Checked = true;
			ctlStatusCancelled = ctlStatus.Add(
				"Cancelled",
				OnCheckedChanged_Status
				);
			ctlStatusCancelled.CheckOnClick = true;
			ctlStatusCancelled.Checked = true;
			toolstrip.AddSeparator();
			ctlFilterButton = toolstrip.AddButton(
				null,
				"Filter description field based upon entered text",
				ExtDesk_Icon.search16,
				OnClickEnterFilter);
			ctlFilter = toolstrip.AddTextBox("Filter on description");
			ctlFilter.Width = 100;
			ctlFilter.RegisterTextChanged(OnTextChanged_Filter);
			ctlClearFilter = toolstrip.AddButton(
				null,
				"Clear filter text",
				ExtDesk_Icon.delete_x16,
				OnClickClearFilter);
			ctlClearFilter.Enabled = false;
		}
		/// <summary>
		/// Columns are created in display order, Freeze is called after the Description column, and
		/// ActivateSummary_Total follows each of the two hours columns.
		/// </summary>
		public override void Prepare_SystemFormat()
		{

			DeleteAllColumns();

			// Identification Section

			CreateIncludeColumn();
			CreateLinkColumn(sqltask.TaskId, "Task ID", 50);
			CreateTextBoxColumn(sqltask.sqlvoterAuthor.FirstName , "Author", 70);
			CreateTextBoxColumn(sqltask.sqlvoterAssign.FirstName , "Assigned To", 70);
			CreateTextBoxColumn_Date(sqltask.DateCreated, "Date Created");
			CreateTextBoxColumn_Date(sqltask.DateNextOperation, "Date Next Operation");
			CreateTextBoxColumn_Date(sqltask.DateStart, "Date Started");
			CreateTextBoxColumn_Date(sqltask.DateCompleted, "Date Completed");
			// Clicking this link calls OnClick_Resume, with TaskId given as the extra column.
			CreateLinkColumn(sqltask.StartResume, "Start/ Restart", 55, OnClick_Resume, sqltask.TaskId);
			CreateTextBoxColumn(sqltask.sqlproject.Description, "Project", 140, true);
			CreateTextBoxColumn(sqltask.sqlprojectcategory.Description, "Category", 140, true);
			CreateTextBoxColumn(sqltask.sqlproduct.Name, "Product", 140, true);
			CreateTextBoxColumn(sqltask.sqlrelease.ReleaseName, "Release", 80, true);
			CreateLinkColumn(sqltask.Description, "Description", 240, true);
			Freeze();
			CreateCheckBoxColumn(sqltask.Recurring, "Recur", 40);
			CreateTextBoxColumn(sqltask.sqltaskrecurrencecycle.Description, "Recurrence Cycle", 80);
			CreateTextBoxColumn(sqltask.Priority, "Priority", 50);
			CreateTextBoxColumn_Format2(sqltask.ProjectedHours, "Projected Hours", 50);
			ActivateSummary_Total();
			CreateTextBoxColumn_Format2(sqltask.ActualHours, "Actual Hours", 50);
			ActivateSummary_Total();
			CreateTextBoxColumn(sqltask.sqltaskstatus.TaskStatus, "Status", 65);

		}
		/// <summary>
		/// Selects every column the format shows, plus TaskStatusId used by Filter and ProjectId
		/// and ProjectCategoryId read by OnClick_Resume.
		/// </summary>
		public override void Prepare_SystemSelect()
		{
			sqltask.SelectColumn(sqltask.Include);

			sqltask.SelectColumn(sqltask.TaskId);
			sqltask.SelectColumn(sqltask.Description);
			sqltask.SelectColumn(sqltask.ProjectId);
			sqltask.SelectColumn(sqltask.ProjectCategoryId);
			sqltask.SelectColumn(sqltask.ProductId);
			sqltask.SelectColumn(sqltask.ReleaseId);
			sqltask.SelectColumn(sqltask.AuthorVoterId);
			sqltask.SelectColumn(sqltask.AssignVoterId);
			sqltask.SelectColumn(sqltask.TaskStatusId);
			sqltask.SelectColumn(sqltask.ProjectedHours);
			sqltask.SelectColumn(sqltask.ActualHours);
			sqltask.SelectColumn(sqltask.DateCreated);
			sqltask.SelectColumn(sqltask.DateNextOperation);
			sqltask.SelectColumn(sqltask.DateStart);
			sqltask.SelectColumn(sqltask.DateCompleted);
			sqltask.SelectColumn(sqltask.Priority);
            sqltask.SelectColumn(sqltask.Recurring);
			sqltask.SelectColumn(sqltask.StartResume);

			sqltask.SelectColumn(sqltask.sqlvoterAssign.FirstName);
			sqltask.SelectColumn(sqltask.sqlvoterAuthor.FirstName);

			sqltask.SelectColumn(sqltask.sqlproject.ProjectId);
			sqltask.SelectColumn(sqltask.sqlproject.Description);
			sqltask.SelectColumn(sqltask.sqlprojectcategory.ProjectCategoryId);
			sqltask.SelectColumn(sqltask.sqlprojectcategory.Description);
			sqltask.SelectColumn(sqltask.sqlproduct.ProductId);
			sqltask.SelectColumn(sqltask.sqlproduct.Name);
			sqltask.SelectColumn(sqltask.sqlrelease.ReleaseId);
			sqltask.SelectColumn(sqltask.sqlrelease.ReleaseName);
			sqltask.SelectColumn(sqltask.sqltaskrecurrencecycle.Description);
			sqltask.SelectColumn(sqltask.sqltaskstatus.TaskStatusId);
			sqltask.SelectColumn(sqltask.sqltaskstatus.TaskStatus);

		}
		/// <summary>
		/// Reads the count from the dataview, so it reflects the current filter rather than the
		/// whole table.
		/// </summary>
		public void SetTitle()
		{
			SetCaptionText("Tasks [" + sqltask.dataview.Count + " records found]");
		}
	}
}
