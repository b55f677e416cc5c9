/*
 * Shows a grid of task records whose columns and selected fields change with the database's
 * IsLicense flag: project, category, product, release and people columns when it is set, event
 * columns when it is not. Both constructors bind one TrlCore_SqlTable_Task, with its search tables
 * joined, as the list's sqltable, so SetSqlSelect and SetHeading work on the same field objects.
 * ActionOpenNew opens a modal task card and then refreshes the summary grid. The Start/Resume link
 * column calls OnClick_StartResume, which rereads the task and marks a status-21672 task as
 * started inside an audit transaction. It then updates the visible row and opens a modal time log
 * card prefilled from that task.
 */
using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_List_Task : TrlDesk_Panel_List
    {
        /// <summary>
        /// OnClick_StartResume reads the clicked task's ids from this object's fields and writes
        /// the new status, date and label back into them before calling SetData.
        /// </summary>
        TrlCore_SqlTable_Task sqltask { get; set; }
        #region constructor

        /// <summary>
        /// Launch uses this constructor, passing the form that opened the list; assigning sqltable
        /// hands the joined task table to the base list.
        /// </summary>
        public TrlDesk_List_Task(TrlCore_Context context, ExtDesk_Form formCreator)
            : base(context, formCreator)
        {
            ShowSummary_All = true;
            AllowExport = context.@global.AllowExport;
            sqltask = new TrlCore_SqlTable_Task(context);
            sqltask.JoinSearchTables();
            sqltable = sqltask;
            TreeNodeImage = ExtDesk_Icon.pricelist16;
            LaunchTitle = "[Internal] Task List";
            LaunchProgressMessage = "Preparing task list...";
        }

        /// <summary>
        /// Same setup without a creator form; any change to one constructor must be repeated in the
        /// other.
        /// </summary>
        public TrlDesk_List_Task(TrlCore_Context context)
            : base(context)
        {
            ShowSummary_All = true;
            AllowExport = context.@global.AllowExport;
            sqltask = new TrlCore_SqlTable_Task(context);
            sqltask.JoinSearchTables();
            sqltable = sqltask;
            TreeNodeImage = ExtDesk_Icon.pricelist16;
            LaunchTitle = "[Internal] Task List";
            LaunchProgressMessage = "Preparing task list...";
        }
        #endregion constructor

        /// <summary>
        /// RecordID 0 opens the card for a new task, as OnClick_StartResume does for time logs;
        /// after the modal card closes, the summary grid is resized and recalculated so the totals
        /// reflect any task that was added.
        /// </summary>
        public override void ActionOpenNew()
        {
            TrlDesk_Card_Task form = new TrlDesk_Card_Task(context, this);
            form.RecordID = 0;
            form.sqltableCaller = TrlCore_SqlTable_Task.GetReference_Static(context,sqltask);
            form.LaunchAsModalDialog();
            form.FreeResources();
            DataGridUnit.PrepareSummaryGrid_Size();
            DataGridUnit.PrepareSummaryGrid_Calculate();
        }

        /// <summary>
        /// Event-handler signature; sender must be an ExtDesk_Form whose context is a
        /// TrlCore_Context, otherwise a cast throws InvalidCastException.
        /// </summary>
        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context;
            ExtDesk_Panel_List list;
            context = (TrlCore_Context)((ExtDesk_Form)sender).GetContext();
            list = new TrlDesk_List_Task(context,(ExtDesk_Form)sender);
            list.LaunchAsMDIForm(true,null);
        }

        /// <summary>
        /// Wired to the Start/Resume link column in SetHeading; the task it works on comes from
        /// sqltask.TaskId.Data, not from the two parameters.
        /// </summary>
        public void OnClick_StartResume(int intRow, int intTimeLogId)
        {
            ExtCore_SqlConn conn = null;
            TrlDesk_Card_TimeLog form2;
            TrlDesk_List_TimeLog form1;
            TrlCore_SqlTable_Task sqltaskWork;
            ExtDesk_Form formExisting = null;

            //  See if task exists -- may have been deleted since start/ resume list displayed
            sqltaskWork = new TrlCore_SqlTable_Task(context);
            // Only the id, start date and status are selected, which is all the check and the
            // update below need.
            sqltaskWork.SelectColumn(sqltaskWork.TaskId);
            sqltaskWork.SelectColumn(sqltaskWork.DateStart);
            sqltaskWork.SelectColumn(sqltaskWork.TaskStatusId);
            var sqlResult = sqltaskWork.SqlRead(null, sqltask.TaskId.Data);
            // Any nonzero result from SqlRead is treated as "not found", and the method stops
            // before touching any data or opening a time log.
            if (sqlResult != 0)
            {
                ExtDesk_Util.DisplayError("Task " + sqltask.TaskId.Data.ToString() + " not found -- must have been deleted since this list was displayed");
                return;
            }

            //  If task was never started, setup the auto time record and update the task to be started
            if (sqltaskWork.TaskStatusId.Data == 21672)
            {
                // conn starts null and is passed by ref, so BeginAuditTran, SqlUpdate and
                // CommitAuditTran share one connection and the audit entry records the status
                // before the change.
                sqltaskWork.BeginAuditTran(ref conn, sqltaskWork.TableId, sqltaskWork.TaskStatusId.Data,
                    "Task Started: " + sqltaskWork.TaskStatusId.Data.ToString());
                sqltaskWork.TaskStatusId.Data = 21673;
                // .Date drops the time of day, so the stored start date is today at midnight.
                sqltaskWork.DateStart.Data = System.DateTime.Now.Date;
                sqltaskWork.SqlUpdate(conn, (long)sqltaskWork.TaskId.Data);
                sqltaskWork.CommitAuditTran(ref conn);
                // Update data on this page based on task start/ resume
                sqltask.TaskStatusId.Data = 21673;
                // The joined status fields are set as well, so the row shows "Started" and the
                // link reads "Resume" without reloading the list.
                sqltask.sqltaskstatus.TaskStatusId.Data = 21673;
                sqltask.sqltaskstatus.TaskStatus.Text = "Started";
                sqltask.DateStart.Data = sqltaskWork.DateStart.Data;
                sqltask.StartResume.Text = "Resume";
                sqltask.SetData();
            }

            //  If a time log list exists, activate to bring current timer into view
            formExisting = context.GlobalDesk().FindWindow_TimeLog(out form1);
            if (formExisting != null) formExisting.Activate();

            form2 = new TrlDesk_Card_TimeLog(context, this);
            form2.RecordID = 0;
            // Prefill: with IsLicense the project, category and client contact come from the task,
            // otherwise its event; the task id is set in both cases.
            if (form1 != null) form2.sqltimeloggrid = form1.sqltimelog; // Ensures standard refresh after time record added
            if (sqltask.sqldatabase.IsLicense) { form2.InitialProjectId = sqltask.ProjectId.Data; form2.InitialProjectCategoryId = sqltask.ProjectCategoryId.Data; }
            else form2.InitialEventId = sqltask.EventId.Data;
            form2.InitialTaskId = sqltask.TaskId.Data;
            // ContactId is cast to int to fit InitialClientVoterId.
            if (sqltask.sqldatabase.IsLicense) form2.InitialClientVoterId = (int)sqltask.sqlvoterClient.ContactId.Data;
            form2.CalledFromTaskCard = true;
            form2.LaunchAsModalDialog();

            form2.FreeResources();
            // The open time log list's summary is refreshed after the card closes, so its totals
            // include the new entry.
            if (form1 != null)
            {
                form1.DataGridUnit.PrepareSummaryGrid_Size();
                form1.DataGridUnit.PrepareSummaryGrid_Calculate();
            }
        }

        /// <summary>
        /// Only the window title is set; no extra controls are added.
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetWindowTitle("Task List");
        }

        /// <summary>
        /// Empty override: the base implementation is not called and no Edit items are added.
        /// </summary>
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }

        /// <summary>
        /// Empty override: the base implementation is not called and no File items are added.
        /// </summary>
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }

        /// <summary>
        /// Columns are rebuilt from scratch, and the order of the Create calls is the display
        /// order. Each ActivateSummary_Total call comes right after the hours column it follows.
        /// </summary>
        public override void SetHeading()
        {
            DeleteAllColumns();
            CreateIncludeColumn();

            CreateLinkColumn(sqltask.TaskId, "Task ID", 50);
            if (sqltask.sqldatabase.IsLicense)
            {
                CreateTextBoxColumn(sqltask.sqlvoterAuthor.FirstName, "Author", 70);
                CreateTextBoxColumn(sqltask.sqlvoterAssign.FirstName, "Assigned To", 70);
            }

            CreateTextBoxColumn_Date(sqltask.DateCreated, "Date Created");
            if (sqltask.sqldatabase.IsLicense) CreateTextBoxColumn_Date(sqltask.DateNextOperation, "Date Next Operation");
            CreateTextBoxColumn_Date(sqltask.DateStart, "Date Started");
            CreateTextBoxColumn_Date(sqltask.DateCompleted, "Date Completed");

            if (sqltask.sqldatabase.IsLicense) CreateTextBoxColumn(sqltask.sqlvoterClient.sqlorg.sqlmetadatabase.DatabaseName, "Database", 0);
            // The link column carries the OnClick_StartResume delegate and the TaskId field.
            CreateLinkColumn(sqltask.StartResume, "Start/ Resume", 55, new ExtCore_Delegate_OpenExisting(OnClick_StartResume), sqltask.TaskId);
            if (sqltask.sqldatabase.IsLicense)
            {
                CreateTextBoxColumn(sqltask.sqlproject.Description, "Project", 140, true);
                CreateTextBoxColumn(sqltask.sqlprojectcategory.Description, "Category", 140, true);
            }
            else
            {
                CreateLinkColumn(sqltask.sqlevent.EventId, "Event ID", 0, true);
                CreateLinkColumn(sqltask.sqlevent.EventName, "Event", 200, true);
            }
            if (sqltask.sqldatabase.IsLicense)
            {
                CreateTextBoxColumn(sqltask.sqlproduct.Name, "Product", 140, true);
                CreateTextBoxColumn(sqltask.sqlrelease.ReleaseName, "Release", 80, true);
            }
            CreateLinkColumn(sqltask.Description, "Task Description", 240, true);
            if (sqltask.sqldatabase.IsLicense)
            {
                CreateCheckBoxColumn(sqltask.Recurring, "Recur", 40);
                CreateTextBoxColumn(sqltask.sqltaskrecurrencecycle.Description, "Recurrence Cycle", 80);
                CreateTextBoxColumn(sqltask.Priority, "Priority", 50);
                CreateTextBoxColumn_Format2(sqltask.ProjectedHours, "Projected Hours", 55);
                ActivateSummary_Total();
                CreateTextBoxColumn_Format2(sqltask.ActualHours, "Actual Hours", 55);
                ActivateSummary_Total();
            }
            else
            {
                CreateTextBoxColumn_Format2(sqltask.ActualHours, "Hours", 55);
                ActivateSummary_Total();
            }
            CreateTextBoxColumn(sqltask.sqltaskstatus.TaskStatus, "Status", 65);
        }

        /// <summary>
        /// Must select every field SetHeading shows, plus the ids OnClick_StartResume reads
        /// (ProjectId, ProjectCategoryId, EventId, ContactId, TaskStatusId), under the same
        /// IsLicense branches.
        /// </summary>
        public override void SetSqlSelect()
        {
            SelectClear();
            // Include is selected first, matching CreateIncludeColumn at the start of SetHeading.
            SelectColumn(sqltask.Include);

            SelectColumn(sqltask.TaskId);
            SelectColumn(sqltask.Description);
            SelectColumn(sqltask.DateCreated);
            SelectColumn(sqltask.DateStart);
            SelectColumn(sqltask.DateCompleted);
            if (sqltask.sqldatabase.IsLicense)
            {
                SelectColumn(sqltask.DateNextOperation);
                SelectColumn(sqltask.Priority);
            }
            if (sqltask.sqldatabase.IsLicense)
            {
                SelectColumn(sqltask.ProjectId);
                SelectColumn(sqltask.ProjectCategoryId);
            }
            if (sqltask.sqldatabase.IsLicense) SelectColumn(sqltask.ProjectedHours);
            SelectColumn(sqltask.ActualHours);
            if (sqltask.sqldatabase.IsLicense) SelectColumn(sqltask.Recurring);
            SelectColumn(sqltask.StartResume);
            SelectColumn(sqltask.TaskStatusId);
            if (sqltask.sqldatabase.IsLicense)
            {
                SelectColumn(sqltask.sqlvoterAssign.FirstName);
                SelectColumn(sqltask.sqlvoterAuthor.FirstName);
            }
            if (sqltask.sqldatabase.IsLicense)
            {
                SelectColumn(sqltask.sqlprojectcategory.Description);
                SelectColumn(sqltask.sqlproject.Description);
                SelectColumn(sqltask.sqlproduct.ProductId);
                SelectColumn(sqltask.sqlproduct.Name);
                SelectColumn(sqltask.sqlrelease.ReleaseId);
                SelectColumn(sqltask.sqlrelease.ReleaseName);
            }
            else
            {
                SelectColumn(sqltask.EventId);
                SelectColumn(sqltask.sqlevent.EventId);
                SelectColumn(sqltask.sqlevent.EventName);
            }
            if (sqltask.sqldatabase.IsLicense) SelectColumn(sqltask.sqltaskrecurrencecycle.Description);
            SelectColumn(sqltask.sqltaskstatus.TaskStatusId);
            SelectColumn(sqltask.sqltaskstatus.TaskStatus);
            if (sqltask.sqldatabase.IsLicense)
            {
                SelectColumn(sqltask.sqlvoterClient.ContactId);
                SelectColumn(sqltask.sqlvoterClient.sqlorg.sqlmetadatabase.DatabaseName);
            }
        }
    }
}
