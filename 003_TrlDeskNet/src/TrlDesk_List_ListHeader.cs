/*
 * Lists canvassing lists with their status, counts, primary assignee and script, joining the
 * header table to status, assignment, voter and attribute tables. The grid is not loaded at
 * startup: SetDataGrid binds the table and shows a caption asking the user to search first. Each
 * count column gets a total summary, and several headers use the global voter title so the wording
 * follows the configured term. The Edit menu's Update status item opens a modal compact panel that
 * works on this list's own header table object. No New button is shown, and Launch opens the panel
 * as an MDI child.
 */
using System;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_List_ListHeader : TrlDesk_Panel_List
    {
        /// <summary>
        /// Shared with the compact update panel through OnClick_UpdateStatus, so both work on one
        /// table object.
        /// </summary>
        private TrlCore.TrlCore_SqlTable_ListHeader sqllistheader { get; set; }

        public TrlDesk_List_ListHeader(TrlCore.TrlCore_Context context)
            : base(context)
        {
            ShowNewButton = false;
            EnableMenuEdit = true;
            // With this set to false, SetDataGrid's caption asks for search criteria before any
            // rows are shown.
            LoadDataGridAtStartup = false;
            ShowSummary_All = true;

            AllowEdit = true;
            AllowExport = context.@global.AllowExport;

            sqllistheader = new TrlCore.TrlCore_SqlTable_ListHeader(context);
            sqllistheader.JoinSearchTables();
            sqltable = sqllistheader;
            // Links are enabled on the primary assignment table, whose voter ContactId and name
            // are created as link columns in SetHeading.
            sqllistheader.sqllistassignmentPrimary.LinksEnabled = true;
            TreeNodeImage = ExtDeskNet.ExtDesk_Icon.pricelist16;
            LaunchTitle = "Canvassing Lists";
            LaunchProgressMessage = "Preparing canvassing lists...";
        }

        public static void Launch(
            object sender,
            EventArgs eventargs)
        {
            TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context)sender.GetContext();

            TrlDesk_List_ListHeader panel = new TrlDesk_List_ListHeader(context);

            panel.formCreator = (ExtDeskNet.ExtDesk_Form)sender;

            panel.LaunchAsMDIForm(true);
        }

        protected override void PrepareControls(
            ExtDeskNet.ExtDesk_Panel panel,
            ExtDeskNet.ExtDesk_Layout layout)
        {
            SetWindowTitle("Canvassing Lists");
        }

        public void OnClick_UpdateStatus(
            object sender,
            EventArgs evArgs)
        {
            // The panel receives this list as its second argument and is given the same
            // sqllistheader object this list uses.
            TrlDesk_Compact_UpdateCanvassingLists panel = new TrlDesk_Compact_UpdateCanvassingLists(context, this);

            panel.sqllistheader = sqllistheader;

            panel.LaunchAsModalDialog();

            // FreeResources runs once the modal dialog has returned.
            panel.FreeResources();
        }

        public override void PrepareMenu_Edit(
            ExtDeskNet.ExtDesk_ToolStripDropDownButton menuedit,
            ExtDeskNet.ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
            // Adds the only custom Edit entry, wired to OnClick_UpdateStatus.
            menuedit.Add("Update status...", OnClick_UpdateStatus);
        }

        public override void PrepareMenu_File(
            ExtDeskNet.ExtDesk_ToolStripDropDownButton menufile,
            ExtDeskNet.ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }

        /// <summary>
        /// Replaces the base grid setup. It binds the header table as data source, stores the table
        /// on the grid and the grid on the table, and sets a caption made of the database qualifier
        /// followed by the search prompt.
        /// </summary>
        public override void SetDataGrid()
        {
            // If sqllistheader is null, the grid is left unbound.
            if (sqllistheader != null)
            {
                DataGridUnit.SetDataSource(sqllistheader);
                DataGridUnit.sqltable = sqllistheader;
                DataGridUnit.CaptionText = sqllistheader.GetDBQualifier() + " Canvassing Lists [ -- enter search criteria above, then press \"Search\" -- ]";
                sqllistheader.GridControl = DataGridUnit;
            }
        }

        public override void SetHeading()
        {
            DeleteAllColumns();

            CreateIncludeColumn();

            CreateLinkColumn(sqllistheader.ListHeaderId, "ID", 40);
            CreateLinkColumn(sqllistheader.Description, "Description", 240);
            // Freeze is called once the include, ID and Description columns exist, before the
            // Status column is added.
            DataGridUnit.Freeze();
            CreateTextBoxColumn(sqllistheader.sqlliststatus.Description, "Status", 60);
            CreateTextBoxColumn_Date(sqllistheader.DateCreated, "Date Created");
            CreateTextBoxColumn_Date(sqllistheader.DateOpened, "Date Opened");
            CreateTextBoxColumn_Date(sqllistheader.DateClosed, "Date Closed");
            // Headers embed the global VoterTitle; for example, a title of "Member" gives
            // "Canvassed Member Count" here and "Member Count" two columns later.
            CreateTextBoxColumn_Format0(sqllistheader.ProcessedVoterCount, "Canvassed " + context.@global.VoterTitle + " Count", 65);
            // Each count column is followed by its own ActivateSummary_Total call; a new count
            // column needs the same pairing.
            ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqllistheader.VoterCount, context.@global.VoterTitle + " Count", 65);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqllistheader.ProcessedAddressCount, "Canvassed Address Count", 65);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqllistheader.AddressCount, "Address Count", 65);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format0(sqllistheader.AssignmentCount, "Assignment Count", 65);
            ActivateSummary_Total();
            CreateLinkColumn(sqllistheader.sqllistassignmentPrimary.sqlvoter.ContactId, "Assigned To ID", 05);
            CreateLinkColumn(sqllistheader.sqllistassignmentPrimary.sqlvoter.LastFirstMiddleName, "Assigned To", 140);
            CreateTextBoxColumn(sqllistheader.sqlvoterattribute.AttributeId, "Script ID", 0);
            CreateTextBoxColumn(sqllistheader.sqlvoterattribute.AttributeName, "Script Name", 160);
        }

        public override void SetSqlSelect()
        {
            SelectClear();

            SelectColumn(sqllistheader.Include);

            SelectColumn(sqllistheader.ListHeaderId);
            // ListStatusId is fetched from both the header and the joined status table, while only
            // the status description is displayed.
            SelectColumn(sqllistheader.ListStatusId);
            SelectColumn(sqllistheader.Description);
            SelectColumn(sqllistheader.DateCreated);
            SelectColumn(sqllistheader.DateOpened);
            SelectColumn(sqllistheader.DateClosed);
            SelectColumn(sqllistheader.VoterCount);
            SelectColumn(sqllistheader.ProcessedVoterCount);
            SelectColumn(sqllistheader.AddressCount);
            SelectColumn(sqllistheader.ProcessedAddressCount);
            SelectColumn(sqllistheader.AssignmentCount);
            SelectColumn(sqllistheader.sqlliststatus.ListStatusId);
            SelectColumn(sqllistheader.sqlliststatus.Description);
            // AssignedToContactId is fetched together with the voter's ContactId and name, which
            // back the two Assigned To columns.
            SelectColumn(sqllistheader.sqllistassignmentPrimary.AssignedToContactId);
            SelectColumn(sqllistheader.sqllistassignmentPrimary.sqlvoter.ContactId);
            SelectColumn(sqllistheader.sqllistassignmentPrimary.sqlvoter.LastFirstMiddleName);
            SelectColumn(sqllistheader.sqlvoterattribute.AttributeId);
            SelectColumn(sqllistheader.sqlvoterattribute.AttributeName);
        }
    }
}
