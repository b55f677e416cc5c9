/*
 * Shows one employee record with the tasks assigned to that employee. Read adds the employee's
 * name, phone and note columns to sqlemployee, and the task columns to sqltask, which is joined to
 * product names and category descriptions; it then loads both tables in one grouped read keyed by
 * the employee id. PrepareControls lays out the employee fields and notes in two columns and
 * builds a task list panel over the same sqltask object. ActionPrint hands that table's where
 * clause to whichever of two task reports the user picks, so the report selects the rows the card
 * loaded.
 */
using System;
using System.Text.Json;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Mail;
using System.Web;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.VisualBasic;
using TrlCore;
using ExtCore;
using ExtDeskNet;
using FecDisclosure;

namespace TrlDeskNet
{
    public class TrlDesk_Int_Card_Employee : TrlDesk_Int_Card
    {
        /// <summary>
        /// sqlcategoryjoin and sqlproductjoin are used only as join targets for sqltask in Read.
        /// sqltask is shared with PageTaskList and with both print reports.
        /// </summary>
        TrlCore_SqlTable_ProjectCategory sqlcategoryjoin;
        TrlCore_SqlTable_Employee sqlemployee;
        TrlCore_SqlTable_ProductInternal sqlproductjoin;
        TrlCore_SqlTable_Task sqltask;

        TrlDesk_Panel_TaskList PageTaskList;

        /// <summary>
        /// All four tables are created before TakeControl, so they exist whenever the base card
        /// goes on to use the id and sqlemployee.
        /// </summary>
        public TrlDesk_Int_Card_Employee(TrlCore_Context context, int intId, Object objParent) : base(context)
        {
            sqlcategoryjoin = new TrlCore_SqlTable_ProjectCategory(context);
            sqlemployee = new TrlCore_SqlTable_Employee(context);
            sqlproductjoin = new TrlCore_SqlTable_ProductInternal(context);
            sqltask = new TrlCore_SqlTable_Task(context);

            WindowId = 52137;
            WindowPreferenceVersion = 1;
            // An explicit cast, so a non-null objParent that is not an ExtDesk_Form throws
            // InvalidCastException.
            frmParent = (ExtDesk_Form)objParent;
            ShowMenuBar = true;
            IncludeTabControl = true;
            ShowApplyButton = true;
            ShowCancelButton = true;
            ShowUpdateButton = true;
            TakeControl((ExtDesk_Form)objParent, sqlemployee, intId);
        }
        public override void ActionApply()
        {
            StandardApply();
        }
        public override void ActionPrint()
        {
            DialogResult result;
            TrlDesk_Int_Form_Select_ReportType_Product f;
            int intReportId;

            result = DialogResult.Yes;
            // An empty task table also occurs for a new card (id 0), where Read creates the table
            // but never fills it. The default button is Yes, so pressing Enter continues.
            if (sqltask.dtable.Rows.Count <= 0)
                result = MessageBox.Show("No Task's selected, continue?", "Warning",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            if (result == DialogResult.No) return;

            f = new TrlDesk_Int_Form_Select_ReportType_Product(context, this);
            result = f.LaunchAsModalDialog();
            // The finally frees the selection form both when the user cancels and after the chosen
            // id has been read.
            try
            {
                if (result != DialogResult.OK) return;
                intReportId = f.ctlListBox.GetId();
            }
            finally
            {
                f.FreeResources();
            }

            // Both cases copy sqltask.strWhere into the report's own task table so it selects the
            // same rows as the card. Any other id only shows a message and prints nothing.
            switch (intReportId)
            {
                case 9112: // Task List "Current Assignments"
                    TrlDesk_Int_Print_Product_Simple_Task_Assigned opt1 = new TrlDesk_Int_Print_Product_Simple_Task_Assigned(context);
                    opt1.sqlTask.strWhere = sqltask.strWhere;

                    opt1.formParent = this;
                    opt1.PreviewBeforePrinting = PreviewBeforePrinting;
                    opt1.Launch();
                    break;

                case 9113: // Task List "Status"
                    TrlDesk_Int_Print_Product_Simple_Task_Status opt2 = new TrlDesk_Int_Print_Product_Simple_Task_Status(context);

                    opt2.sqlTask.strWhere = sqltask.strWhere;
                    opt2.PreviewBeforePrinting = PreviewBeforePrinting;
                    opt2.formParent = this;
                    opt2.Launch();
                    break;

                default:
                    MessageBox.Show("Unexpected report type selection, report id = " + intReportId.ToString());
                    break;
            }
        }
        public override void ActionUpdate()
        {
            StandardUpdate();
        }

        /// <summary>
        /// The panel receives the card's sqltask instance before its own PrepareControls runs, so
        /// it works on the already-read table rather than a new query.
        /// </summary>
        public void CreatePage_Task()
        {
            PageTaskList = new TrlDesk_Panel_TaskList(context, null);
            PageTaskList.sqltask = sqltask;
            PageTaskList.PrepareControls();
        }
        public override void PrepareControls()
        {
            ExtDesk_Layout layout;
            ExtDesk_GroupBox group1, group2;
            ExtDesk_RichTextBox rtb;

            StandardPrepareControls();

            layout = OpenLayout();

            // Both menu entries route to handlers that are not defined in this class.
            ctlMenuFile.Add("Print Preview...", OnClickPrintPreview);
            ctlMenuFile.Add("Print...", OnClickPrint);

            layout.x += 10;
            layout.y += 10;

            layout.OpenColumn();
            group1 = layout.OpenGroup("Employee");
            layout.CreateTextBox("First Name", 220, sqlemployee.FirstName, true, 0, 0);
            layout.CreateTextBox("Middle Name", 220, sqlemployee.MiddleName, true, 0, 0);
            layout.CreateTextBox("Last Name", 220, sqlemployee.LastName, true, 0, 0);
            layout.CreateTextBox("Nick Name", 220, sqlemployee.NickName, true, 0, 0);

            layout.CreatePhoneBox("Phone", 220, sqlemployee.Phone);

            layout.CloseGroup();

            layout.CloseColumn();

            layout.OpenColumn();
            group2 = layout.OpenGroup("Notes");
            rtb = layout.CreateRichTextBox(400, 170, sqlemployee.Note);
            layout.CloseGroup();
            layout.CloseColumn();
            layout.SyncHeights(group1, group2);
            CreatePage_Task();

            // BindDisplay runs only after every bound control, including the task panel, has been
            // created.
            BindDisplay();
            // RecordID stays 0 for a new card because Read returns before assigning it when the id
            // is 0. For example, FirstName "Ann", LastName "Lee" and RecordID 17 give the title
            // "Ann Lee (17) Employee Card".
            if (sqlemployee.RecordID == 0)
            {
                Initializing = true;
                Initializing = false;
                Text = "Create New Employee Card";
            }
            else
            {
                Initializing = true;
                Initializing = false;
                Text = sqlemployee.FirstName.Text + " " + sqlemployee.LastName.Text + " (" + sqlemployee.RecordID.ToString() + ") Employee Card";
            }
        }
        /// <summary>
        /// Returns 0 on success or for a new record and 1 when the id has no employee row. Columns
        /// have to be selected before CreateDataTable so that each table is created with them.
        /// </summary>
        public override int Read(int intId)
        {
            sqlemployee.SelectColumn(sqlemployee.EmployeeId);
            sqlemployee.SelectColumn(sqlemployee.FirstName);
            sqlemployee.SelectColumn(sqlemployee.MiddleName);
            sqlemployee.SelectColumn(sqlemployee.LastName);
            sqlemployee.SelectColumn(sqlemployee.NickName);
            sqlemployee.SelectColumn(sqlemployee.Note);
            sqlemployee.SelectColumn(sqlemployee.Phone);
            sqlemployee.CreateDataTable();

            // Links the task's ProjectId to the product's ProductId and ProjectCategoryId to the
            // category, so that the product Name and the category Description can be selected as
            // task columns.
            sqltask.Join(sqlproductjoin, sqltask.ProjectId, sqlproductjoin.ProductId);
            sqltask.Join(sqlcategoryjoin, sqltask.ProjectCategoryId, sqlcategoryjoin.ProjectCategoryId);

            sqltask.SelectColumn(sqltask.TaskId);
            sqltask.SelectColumn(sqltask.ProjectId);
            sqltask.SelectColumn(sqlproductjoin.Name);
            sqltask.SelectColumn(sqltask.ProjectCategoryId);
            sqltask.SelectColumn(sqlcategoryjoin.Description);
            sqltask.SelectColumn(sqltask.Description);
            sqltask.SelectColumn(sqltask.ReleaseId);
            sqltask.SelectColumn(sqltask.AuthorVoterId);
            sqltask.SelectColumn(sqltask.AssignVoterId);
            sqltask.SelectColumn(sqltask.Note);
            sqltask.SelectColumn(sqltask.TaskStatusId);
            sqltask.SelectColumn(sqltask.ProjectedHours);
            sqltask.SelectColumn(sqltask.DateCreated);
            sqltask.SelectColumn(sqltask.DateStart);
            sqltask.SelectColumn(sqltask.DateCompleted);
            sqltask.SelectColumn(sqltask.Priority);
            sqltask.CreateDataTable();

            if (intId == 0)
                return 0;
            else
            {
                SqlGroupOpen();
                // A single integer parameter feeds both reads, so the tasks loaded are those whose
                // assignee matches the employee being shown.
                ExtCore_SqlParm parm1 = sqlgroupread.AddParm_Integer(intId);
                SqlGroupRead(sqlemployee, sqlemployee.SelectID_New(parm1));
                SqlGroupRead(sqltask, sqltask.SelectRowsForAssignee(parm1, null));
                // Orders the tasks by product name, then category description, then task id.
                sqltask.SetOrder(sqlproductjoin.Name, sqlcategoryjoin.Description, sqltask.TaskId);
                SqlGroupClose();

                // RecordID is taken from the loaded row's EmployeeId rather than from the intId
                // argument.
                sqlemployee.RecordID = sqlemployee.EmployeeId.Data;

                int iRc;
                iRc = 0;
                if (sqlemployee.dtable.Rows.Count == 0)
                {
                    MessageBox.Show("Employee number " + intId.ToString() + " not found.");
                    iRc = 1;
                }
                return iRc;
            }
        }
    }
}
