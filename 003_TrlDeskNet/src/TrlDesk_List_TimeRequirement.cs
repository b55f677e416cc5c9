/*
 * Shows time-requirement rows in a list panel. Each row joins a voter's name to a requirement
 * date, the period it covers and a number of hours, with a total under the Hours column. Both
 * constructors build one TrlCore_SqlTable_TimeRequirement, join its search tables and hand it to
 * the base as sqltable, so the select, sort and heading overrides all read columns from that same
 * object. New records open in a modal card that is given this list's table. After the card closes,
 * the summary grid is resized and recalculated.
 */
using ExtCore;
using ExtDeskNet;
using System;
using TrlCore;

namespace TrlDeskNet
{    //###
    public class TrlDesk_List_TimeRequirement : TrlDesk_Panel_List
    {
        /// <summary>
        /// Typed reference to the same object stored in the base sqltable. Members use it to reach
        /// time-requirement columns and the joined sqlvoter table without a cast.
        /// </summary>
        private TrlCore_SqlTable_TimeRequirement sqltimerequirement { get; set; }

        //********************************************************************************
        public TrlDesk_List_TimeRequirement(TrlCore_Context context, ExtDesk_Form formCreator)
            : base(context, formCreator)
        {
            // Only this constructor, which also receives the creating form, enables the internal
            // File menu that PrepareMenu_File adds its entry to.
            EnableMenuFileInternal = true;
            AllowExport = context.global.AllowExport;
            ShowSummary_All = true;
            LoadDataGridAtStartup = false;

            TreeNodeImage = ExtDesk_Icon.pricelist16;
            LaunchTitle = "Time Requirement";
            LaunchProgressMessage = "Preparing time requirement...";

            sqltimerequirement = new TrlCore_SqlTable_TimeRequirement(context);
            // Joins the search tables so that the sqlvoter columns (ContactId,
            // LastFirstMiddleName) used by SetHeading and SetSqlSelect are reachable from this
            // table.
            sqltimerequirement.JoinSearchTables();

            sqltable = sqltimerequirement;
        }

        //********************************************************************************
        public TrlDesk_List_TimeRequirement(TrlCore_Context context)
            : base(context)
        {
            // Same setup as the constructor above, but without a creator form and without enabling
            // the internal File menu.
            AllowExport = context.global.AllowExport;
            ShowSummary_All = true;
            LoadDataGridAtStartup = false;

            TreeNodeImage = ExtDesk_Icon.pricelist16;
            LaunchTitle = "Time Requirement";
            LaunchProgressMessage = "Preparing time requirement...";

            sqltimerequirement = new TrlCore_SqlTable_TimeRequirement(context);
            sqltimerequirement.JoinSearchTables();

            sqltable = sqltimerequirement;
        }

        //********************************************************************************
        public override void ActionOpenNew()
        {
            TrlDesk_Card_TimeRequirement vCard;

            vCard = new TrlDesk_Card_TimeRequirement(context, this);
            // The card is opened with RecordID 0 for a new entry and receives this list's table
            // through sqltimerequirementcaller.
            vCard.RecordID = 0;

            vCard.sqltimerequirementcaller = sqltimerequirement;
            // Being modal, this call returns only after the card closes. Its resources are then
            // freed and the summary row is resized and recalculated, so the Hours total is rebuilt
            // afterwards.
            vCard.LaunchAsModalDialog();

            vCard.FreeResources();

            DataGridUnit.PrepareSummaryGrid_Size();
            DataGridUnit.PrepareSummaryGrid_Calculate();
        }

        //********************************************************************************
        //#!! generic
        public static void Launch(Object sender, EventArgs eventargs)
        {
            TrlCore_Context context;
            TrlDesk_List_TimeRequirement vList;

            // The sender must carry a TrlCore_Context and must itself be an ExtDesk_Form;
            // otherwise one of the two casts throws InvalidCastException.
            context = (TrlCore_Context)sender.GetContext();

            vList = new TrlDesk_List_TimeRequirement(context, (ExtDesk_Form)sender);
            vList.LaunchAsMDIForm(true);
        }

        //********************************************************************************
        public void OnClick_CreateTimeRequirementRecords(Object sender, EventArgs evArgs)
        {
            // Opens a compact modal dialog for creating time-requirement records and frees it once
            // the dialog returns. This handler is wired up only through the internal File menu
            // entry added in PrepareMenu_File.
            TrlDesk_Compact_CreateTimeRequirementRecords vCompact =
                new TrlDesk_Compact_CreateTimeRequirementRecords(context, this);
            vCompact.LaunchAsModalDialog();
            vCompact.FreeResources();
        }

        //********************************************************************************
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetWindowTitle("Time Requirement");
        }

        //********************************************************************************
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit,
            ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }

        //********************************************************************************
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile,
            ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            // Only the user whose UserId equals 5 gets this internal entry; for any other user
            // this list adds nothing to the menu.
            if (context.global.UserId == 5)  //special functions
                menufileinternalsi.Add("[Internal] Create Time Requirement Records",
                    OnClick_CreateTimeRequirementRecords);
        }

        //********************************************************************************
        public override void SetDataView()
        {
            // Sorts the in-memory view by newest date first, then by voter and then by ID,
            // matching the SQL order set in SetSqlOrder. The built string has the form "<Date col>
            // DESC,<VoterId col>,<TimeRequirementId col>". For example, two rows on the same date
            // sort by ascending VoterId, and ties there by ascending TimeRequirementId.
            sqltimerequirement.dataview.Sort =
                sqltimerequirement.Date.SqlGridColName + " DESC,"
                + sqltimerequirement.VoterId.SqlGridColName + ","
                + sqltimerequirement.TimeRequirementId.SqlGridColName;
        }


        //********************************************************************************
        public override void SetHeading()
        {
            DeleteAllColumns();

            CreateIncludeColumn();
            // UserId 5 sees the ID as a link column; every other user sees it as plain text of the
            // same width.
            if (context.global.UserId == 5)  //special functions
                CreateLinkColumn(sqltimerequirement.TimeRequirementId,
                    "Time Require- ment ID", 50);
            else
                CreateTextBoxColumn(sqltimerequirement.TimeRequirementId,
                    "Time Require- ment ID", 50);
            CreateLinkColumn(sqltimerequirement.sqlvoter.ContactId, "Voter ID", 0);
            CreateLinkColumn(sqltimerequirement.sqlvoter.LastFirstMiddleName, "Employee", 160);
            CreateTextBoxColumn_Date(sqltimerequirement.Date, "Require- ment Date");
            CreateTextBoxColumn_Date(sqltimerequirement.StartDate, "Covers From");
            CreateTextBoxColumn_Date(sqltimerequirement.EndDate, "Covers To");
            CreateTextBoxColumn_Format2(sqltimerequirement.Hours, "Hours", 60);

            // Called directly after the Hours column, the only numeric column in this grid; the
            // Created column is added after it.
            ActivateSummary_Total();

            CreateTextBoxColumn_Date(sqltimerequirement.CreateDate, "Created");
        }

        //********************************************************************************
        public override void SetSqlOrder()
        {
            // SortDescending is set on Date before SetOrder, giving the SQL order Date descending,
            // then VoterId, then TimeRequirementId.
            sqltimerequirement.Date.SortDescending = true;
            sqltimerequirement.SetOrder(sqltimerequirement.Date,
                sqltimerequirement.VoterId,
                sqltimerequirement.TimeRequirementId);
        }

        //********************************************************************************
        public override void SetSqlSelect()
        {
            SelectClear();

            // Selects every column that SetHeading, SetDataView and SetSqlOrder use. VoterId is
            // here for sorting, and Include backs the include column.
            SelectColumn(sqltimerequirement.Include);
            SelectColumn(sqltimerequirement.TimeRequirementId);
            SelectColumn(sqltimerequirement.Hours);
            SelectColumn(sqltimerequirement.Date);
            SelectColumn(sqltimerequirement.EndDate);
            SelectColumn(sqltimerequirement.StartDate);
            SelectColumn(sqltimerequirement.CreateDate);
            SelectColumn(sqltimerequirement.VoterId);
            SelectColumn(sqltimerequirement.sqlvoter.ContactId);
            SelectColumn(sqltimerequirement.sqlvoter.LastFirstMiddleName);
        }
    }
    //###
}
