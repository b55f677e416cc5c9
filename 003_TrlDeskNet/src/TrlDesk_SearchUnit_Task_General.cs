/*
 * Builds the general task search panel and turns its filter controls into an SQL WHERE fragment
 * over the task table. Prepare lays out the filter columns and fills them. Assignee, project,
 * category, recurrence and due controls exist only when the database's IsLicense flag is set, and
 * the event dropdown exists only when time log events are supported. Prepare_After finalizes the
 * lists and hooks project check changes, which add or drop that project's categories in the
 * category panel. GetSql ANDs each control's condition on the shared task table's columns and
 * marks that table as used in WHERE. Every method re-tests the same flags, because the gated
 * controls stay null when their flag is off.
 */
using System;
using System.Windows.Forms;

namespace TrlDeskNet
{
    public class TrlDesk_SearchUnit_Task_General : TrlDesk_SearchUnit
    {
        /// <summary>
        /// Controls are assigned in Prepare, not in the constructor, so they are null until Prepare
        /// runs, and the flag-gated ones stay null when their flag is off.
        /// </summary>
        public ExtDeskNet.ExtDesk_CheckBox ctlDue;
        public ExtDeskNet.ExtDesk_CheckedListDropDown ctlEvent;
        public ExtDeskNet.ExtDesk_CheckedListPanel ctlAssignee;
        public ExtDeskNet.ExtDesk_CheckedListPanel ctlProjectCategory;
        public ExtDeskNet.ExtDesk_CheckedListPanel ctlProject;
        public ExtDeskNet.ExtDesk_CheckedListPanel ctlStatus;
        public ExtDeskNet.ExtDesk_ComboBox ctlRecurrence;
        public ExtDeskNet.ExtDesk_DateTimePicker ctlDateFrom;
        public ExtDeskNet.ExtDesk_DateTimePicker ctlDateTo;
        public ExtDeskNet.ExtDesk_TextBox ctlDescription;
        /// <summary>
        /// Task table shared with the caller; GetSql reads its column names and sets its
        /// UsedInSQLWhere flag.
        /// </summary>
        public TrlCore.TrlCore_SqlTable_Task   sqltask;

        /// <summary>
        /// Only sets the panel type id, the DeferPrepare flag and the width; no controls exist yet.
        /// </summary>
        public TrlDesk_SearchUnit_Task_General(TrlCore.TrlCore_Context context, TrlCore.TrlCore_SqlTable_Task sqltaskParameter)
            : base(context)
        {
            sqltask = new TrlCore.TrlCore_SqlTable_Task(context);
            sqltask = sqltaskParameter;
            SearchPanelTypeId = 17626;
            DeferPrepare = false;
            SetWidth(1222);
        }
        /// <summary>
        /// After the base reset, every category is checked again, but only when the license flag
        /// means the category panel was created.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            if (sqltask.sqldatabase.IsLicense) ctlProjectCategory.CheckAll();
        }
        /// <summary>
        /// The copy gets the same context and task table object, so every instance reads columns
        /// from and flags that one table.
        /// </summary>
        public override ExtDeskNet.ExtDesk_SearchUnit CreateNewInstance()
        {
            ExtDeskNet.ExtDesk_SearchUnit unit = new TrlDesk_SearchUnit_Task_General(context, sqltask);
            return unit;
        }
        /// <summary>
        /// Conditions are ANDed in a fixed order: event, project, category, status, assignee,
        /// description, recurrence, due, then the base-class common part. For example, with events
        /// unsupported and IsLicense off, only status, description and the common part can
        /// contribute.
        /// </summary>
        public override string GetSql()
        {
            string str = "";
            string str2;

            if (context.global.SupportTimeLogEvents)
            {
                str2 = ctlEvent.GetSql(sqltask.EventId.SqlColName);
                // The event condition is ANDed only when it is non-empty.
                if (str2 != "") str = ExtCore.ExtCore_SqlTable.StringFromAnd(context, str, str2);
            }
            if (sqltask.sqldatabase.IsLicense)
            {
                str = ExtCore.ExtCore_SqlTable.StringFromAnd(context, str, ctlProject.GetSql(sqltask.ProjectId.SqlColName));
                str = ExtCore.ExtCore_SqlTable.StringFromAnd(context, str, ctlProjectCategory.GetSql(sqltask.ProjectCategoryId.SqlColName));
            }
            str = ExtCore.ExtCore_SqlTable.StringFromAnd(context, str, ctlStatus.GetSql(sqltask.TaskStatusId.SqlColName));
            if (sqltask.sqldatabase.IsLicense) str = ExtCore.ExtCore_SqlTable.StringFromAnd(context, str, ctlAssignee.GetSql(sqltask.AssignVoterId.SqlColName));
            // An empty box adds nothing. Otherwise the text is wrapped in % on both sides, so
            // "invoice" becomes "%invoice%" and matches that text anywhere in Description.
            if (ctlDescription.Text != "")
            {
                str2 = ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqltask.Description, " LIKE ", "%" + ctlDescription.Text + "%");
                str = ExtCore.ExtCore_SqlTable.StringFromAnd(context, str, str2);
            }
            if (sqltask.sqldatabase.IsLicense)
            {
                // The ids match those added in Prepare. The "<ignore>" id adds no condition, the
                // "Yes" id requires Recurring = 1, and any other id, the "No" entry, requires
                // Recurring = 0.
                if (ctlRecurrence.GetId() != 49745)
                {
                    if (ctlRecurrence.GetId() == 49746) str = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, str, sqltask.Recurring, "=", 1);
                    else str = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, str, sqltask.Recurring, "=", 0);
                }
                // Tasks Due is checked by default in Prepare, so unless the user unticks it,
                // DateNextOperation is bounded by today's date with the time part dropped.
                if (ctlDue.Checked) str = ExtCore.ExtCore_SqlTable.StringFromDateToAnd(context, str, sqltask.DateNextOperation, DateTime.Now.Date);
            }
            str = GetSql_Common(str);
            // The flag is set only when some condition was produced; an empty string leaves the
            // table unmarked.
            if (str != "") sqltask.UsedInSQLWhere = true;
            return str;
        }
        /// <summary>
        /// Callback registered on the event dropdown in Prepare, giving it the compact list to
        /// show.
        /// </summary>
        public ExtDeskNet.ExtDesk_Compact_CheckedList OnGetCompactCheckedList_Event()
        {
            TrlDesk_Compact_CheckedList_Event compactCheckedListEvent = new TrlDesk_Compact_CheckedList_Event(context, this);
            return compactCheckedListEvent;
        }
        /// <summary>
        /// CurrentValue is the state before the click. Checked therefore means the project is being
        /// unchecked and its categories are removed; otherwise it is being checked and they are
        /// inserted.
        /// </summary>
        public void OnItemCheck_Project(object sender, ItemCheckEventArgs itemcheckeventargs)
        {
            ExtDeskNet.ExtDesk_ListBoxItem item = (ExtDeskNet.ExtDesk_ListBoxItem)ctlProject.Items[itemcheckeventargs.Index];
            int intProjectId = item.ID;
            if (itemcheckeventargs.CurrentValue == CheckState.Checked) { OnItemCheck_Project_RemoveCategories(intProjectId); return; }
            OnItemCheck_Project_InsertCategories(intProjectId);
        }
        /// <summary>
        /// Scans every cached project category and adds only rows whose ProjectId equals the given
        /// id, passing that project id so removal can find them later, then shows the full list.
        /// </summary>
        public void OnItemCheck_Project_InsertCategories(int intProjectId)
        {
            TrlCore.TrlCore_SqlTable_ProjectCategory sqlTable1 = context.global.GetProjectCategories();
            for (int i = 0; i < sqlTable1.dtable.Rows.Count; i++)
            { sqlTable1.GetData(i); if (sqlTable1.ProjectId.Data != intProjectId) continue; ctlProjectCategory.AddFullInSequence(sqlTable1.Description.Text, sqlTable1.ProjectCategoryId.Data, sqlTable1.ProjectId.Data, true); }
            ctlProjectCategory.ShowAll();
        }
        /// <summary>
        /// Walks backwards so RemoveAt does not shift items not yet visited. A match is dropped
        /// from both the visible Items and FullList, so it cannot reappear when the full list is
        /// shown again.
        /// </summary>
        public void OnItemCheck_Project_RemoveCategories(int intProjectId)
        {
            for (int i = ctlProjectCategory.Items.Count - 1; !(i < 0); i--)
            {
                ExtDeskNet.ExtDesk_ListBoxItem item = (ExtDeskNet.ExtDesk_ListBoxItem)ctlProjectCategory.Items[i];
                if (item.TagAsInteger == intProjectId) { ctlProjectCategory.Items.RemoveAt(i); ctlProjectCategory.FullList.Remove(item); }
            }
        }
        /// <summary>
        /// Columns are laid out left to right: assignee, status, project, category, then event,
        /// description, recurrence and due. The controls are filled after the layout is built.
        /// </summary>
        public override void Prepare()
        {
            TrlCore.TrlCore_SqlTable_Project sqlTable1 = context.global.GetProjects();
            TrlCore.TrlCore_SqlTable_ProjectCategory sqlTable2 = context.global.GetProjectCategories();
            ExtDeskNet.ExtDesk_Layout layout = Prepare_Prolog("Task", ExtDeskNet.ExtDesk_Icon.bank_incoming24);
            if (sqltask.sqldatabase.IsLicense)
            {
                layout.OpenColumn();
                ctlAssignee = layout.CreateCheckedListPanel("Assigned To", null, 180, 140, true);
                layout.CloseColumn();
            }
            layout.OpenColumn();
            ctlStatus = layout.CreateCheckedListPanel("Status", null, 120, 140, true);
            layout.CloseColumn();
            if (sqltask.sqldatabase.IsLicense)
            {
                layout.OpenColumn();
                ctlProject = layout.CreateCheckedListPanel("Project", null, 240, 140, true);
                ctlProject.LoadSqlTable(sqlTable1, sqlTable1.Description, sqlTable1.ProjectId, true);
                layout.CloseColumn();
                layout.OpenColumn();
                ctlProjectCategory = layout.CreateCheckedListPanel("Category", null, 240, 140, true);
                // The fourth column argument, ProjectId, is the value the removal code compares
                // with each item's TagAsInteger.
                ctlProjectCategory.LoadSqlTable(sqlTable2, sqlTable2.Description, sqlTable2.ProjectCategoryId, sqlTable2.ProjectId, true);
                layout.CloseColumn();
            }
            layout.OpenColumn();
            if (context.global.SupportTimeLogEvents)
            {
                ctlEvent = layout.CreateCheckedListDropDown("Event", 200, true, null);
                ctlEvent.RegisterGetCompactCheckedList(new ExtDeskNet.ExtDesk_Delegate_GetCompactCheckedList(OnGetCompactCheckedList_Event));
            }
            ctlDescription = layout.CreateTextBox("Description", 200, 255, true);
            if (sqltask.sqldatabase.IsLicense)
            {
                ctlRecurrence = layout.CreateComboBox("Recurrence", 120, 255);
                ctlDue = layout.CreateCheckBox("Tasks Due", 100);
                ctlDue.Checked = true;
            }
            layout.CloseColumn();
            if (sqltask.sqldatabase.IsLicense)
            {
                // Loads the assignee list and pre-checks the logged-on user, so the default search
                // shows that user's tasks.
                TrlDesk_SqlTableExtension_Voter.LoadCheckedListPanel_TrailBlazerEmployees(context, ctlAssignee);
                ctlAssignee.CheckId(context.global.LogonUserIdFromVoterTable);
            }
            TrlDesk_SqlTableExtension_TaskStatus.LoadCheckedListPanel(context, ctlStatus);
            // Two status ids are checked by default; Clear does not re-check them here.
            ctlStatus.CheckId(21672);
            ctlStatus.CheckId(21673);
            if (sqltask.sqldatabase.IsLicense)
            {
                // These ids must stay in step with the comparisons in GetSql; "<ignore>" is
                // selected by default, except for one specific user id, which defaults to "Yes".
                ctlRecurrence.Add("<ignore>", 49745);
                ctlRecurrence.Add("Yes", 49746);
                ctlRecurrence.Add("No", 49747);
                ctlRecurrence.SetIndex_Id(49745);
                if (context.global.UserId == 5) ctlRecurrence.SetIndex_Id(49746);
            }
            Prepare_Epilog();
        }
        /// <summary>
        /// Finalizes each list that Prepare created under the same flags. The project check handler
        /// is registered only after the project and category panels are finalized.
        /// </summary>
        public override void Prepare_After()
        {
            if (sqltask.sqldatabase.IsLicense)
            {
                ctlProject.PrepareAfter();
                ctlProjectCategory.PrepareAfter();
            }
            ctlStatus.PrepareAfter();
            if (sqltask.sqldatabase.IsLicense) ctlAssignee.PrepareAfter();
            if (sqltask.sqldatabase.IsLicense)
            {
                ctlProject.RegisterItemCheckUser_Legacy(OnItemCheck_Project);
                ctlProject.MaintainItemCheckProcessing = true;
            }
        }
    }
}
