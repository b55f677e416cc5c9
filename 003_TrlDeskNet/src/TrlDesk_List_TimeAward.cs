/*
 * Lists time award records ordered by award date, newest first, then by voter and award id. The
 * same order is applied in the SQL through SetSqlOrder and in the in-memory data view through
 * SetDataView. Both constructors bind a TrlCore_SqlTable_TimeAward with its search tables joined
 * as the list's sqltable and set the grid not to load at startup. ActionOpenNew opens a modal
 * award card and refreshes the summary. For UserId 5, the ID column is a link and an internal File
 * menu item opens a modal panel for creating time award records.
 */
using System;
using TrlCore;
using ExtCore;
using ExtDeskNet;


namespace TrlDeskNet
{
    public class TrlDesk_List_TimeAward : TrlDesk_Panel_List
    {
        #region constructor

        /// <summary>
        /// Serves both as the list's sqltable and as the caller table handed to new award cards.
        /// </summary>
        TrlCore_SqlTable_TimeAward sqltimeaward { get; set; }

        /// <summary>
        /// EnableMenuFileInternal is set only in this constructor, not in the one without a creator
        /// form.
        /// </summary>
        public TrlDesk_List_TimeAward(TrlCore_Context context, ExtDesk_Form formCreator)
            : base(context, formCreator)
        {
            EnableMenuFileInternal = true;
            AllowExport = context.@global.AllowExport;
            ShowSummary_All = true;
            LoadDataGridAtStartup = false;
            TreeNodeImage = ExtDesk_Icon.pricelist16;
            LaunchTitle = "Time Award";
            LaunchProgressMessage = "Preparing time award...";
            sqltimeaward = new TrlCore_SqlTable_TimeAward(context);
            sqltimeaward.JoinSearchTables();
            sqltable = sqltimeaward;
        }

        public TrlDesk_List_TimeAward(TrlCore_Context context)
            : base(context)
        {
            AllowExport = context.@global.AllowExport;
            ShowSummary_All = true;
            LoadDataGridAtStartup = false;
            TreeNodeImage = ExtDesk_Icon.pricelist16;
            LaunchTitle = "Time Award";
            LaunchProgressMessage = "Preparing time award...";
            sqltimeaward = new TrlCore_SqlTable_TimeAward(context);
            sqltimeaward.JoinSearchTables();
            sqltable = sqltimeaward;
        }
        #endregion constructor

        /// <summary>
        /// The card gets this list's table as sqltimeawardcaller; after it closes, the summary grid
        /// is resized and recalculated.
        /// </summary>
        public override void ActionOpenNew()
        {
            TrlDesk_Card_TimeAward form = new TrlDesk_Card_TimeAward(context, this);
            form.RecordID = 0;
            form.sqltimeawardcaller = sqltimeaward;
            form.LaunchAsModalDialog();
            form.FreeResources();
            DataGridUnit.PrepareSummaryGrid_Size();
            DataGridUnit.PrepareSummaryGrid_Calculate();
        }

        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore_Context context;
            ExtDesk_Panel_List list;
            context = (TrlCore_Context)((ExtDesk_Form)sender).GetContext();
            list = new TrlDesk_List_TimeAward(context,(ExtDesk_Form)sender);
            list.LaunchAsMDIForm(true,null);
        }

        /// <summary>
        /// Handler for the internal menu item added in PrepareMenu_File; the panel runs modally and
        /// is freed afterwards.
        /// </summary>
        public void OnClick_CreateTimeAwardRecords(object sender, EventArgs evArgs)
        {
            TrlDesk_Compact_CreateTimeAwardRecords panel = new TrlDesk_Compact_CreateTimeAwardRecords(context, this);
            panel.LaunchAsModalDialog();
            panel.FreeResources();
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetWindowTitle("Time Award");
        }

        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }

        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            // The item goes into the internal submenu and is added only when UserId is 5.
            if (context.@global.UserId == 5)
                menufileinternalsi.Add("[Internal] Create Time Award Records", new System.EventHandler(OnClick_CreateTimeAwardRecords));
        }

        public override void SetDataView()
        {
            // Builds a sort string such as "<date col> DESC,<voter col>,<id col>" from the grid
            // column names, matching the order set in SetSqlOrder.
            sqltimeaward.dataview.Sort = sqltimeaward.Date.SqlGridColName + " DESC," + sqltimeaward.VoterId.SqlGridColName + "," + sqltimeaward.TimeAwardId.SqlGridColName;
        }

        public override void SetHeading()
        {
            DeleteAllColumns();
            CreateIncludeColumn();

            // Same UserId check as the menu: only that user gets a clickable ID.
            if (context.@global.UserId == 5)
                CreateLinkColumn(sqltimeaward.TimeAwardId, "Time Award ID", 50);
            else
                CreateTextBoxColumn(sqltimeaward.TimeAwardId, "Time Award ID", 50);
            CreateLinkColumn(sqltimeaward.sqlvoter.ContactId, "Voter ID", 0);
            CreateLinkColumn(sqltimeaward.sqlvoter.LastFirstMiddleName, "Employee", 160);
            CreateTextBoxColumn_Date(sqltimeaward.Date, "Award Date");
            CreateTextBoxColumn_Date(sqltimeaward.StartDate, "Covers From");
            CreateTextBoxColumn_Date(sqltimeaward.EndDate, "Covers To");
            CreateTextBoxColumn_Format2(sqltimeaward.Hours, "Hours", 60);
            // Adds a total under the Hours column just created.
            ActivateSummary_Total();
            CreateTextBoxColumn(sqltimeaward.sqltimetype.TimeTypeId, "Type ID", 0);
            CreateTextBoxColumn(sqltimeaward.sqltimetype.Description, "Type", 80);
            CreateTextBoxColumn(sqltimeaward.Comment, "Comment", 300);
            CreateTextBoxColumn_Date(sqltimeaward.CreateDate, "Created");
        }

        public override void SetSqlOrder()
        {
            // Date is flagged descending before SetOrder is called; the voter and id keys are not
            // flagged.
            sqltimeaward.Date.SortDescending = true;
            sqltimeaward.SetOrder(sqltimeaward.Date,
                sqltimeaward.VoterId,
                sqltimeaward.TimeAwardId);
        }

        public override void SetSqlSelect()
        {
            SelectClear();
            SelectColumn(sqltimeaward.Include);

            SelectColumn(sqltimeaward.TimeAwardId);
            // TimeTypeId and VoterId are selected alongside the joined type and voter columns the
            // heading displays.
            SelectColumn(sqltimeaward.TimeTypeId);
            SelectColumn(sqltimeaward.Comment);
            SelectColumn(sqltimeaward.Hours);
            SelectColumn(sqltimeaward.Date);
            SelectColumn(sqltimeaward.EndDate);
            SelectColumn(sqltimeaward.StartDate);
            SelectColumn(sqltimeaward.CreateDate);

            SelectColumn(sqltimeaward.VoterId);

            SelectColumn(sqltimeaward.sqltimetype.TimeTypeId);
            SelectColumn(sqltimeaward.sqltimetype.Description);

            SelectColumn(sqltimeaward.sqlvoter.ContactId);
            SelectColumn(sqltimeaward.sqlvoter.LastFirstMiddleName);
        }
    }
}
