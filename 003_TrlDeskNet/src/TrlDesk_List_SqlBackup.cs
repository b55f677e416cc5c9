using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// List panel for SQL backups, with totals for counts and file sizes, storage location flags
    /// and edit dialogs for flags and links.
    /// </summary>
    public class TrlDesk_List_SqlBackup : TrlDesk_Panel_List
    {
        private TrlCore_SqlTable_SqlBackup sqlbackup { get; set; }

        /// <summary>
        /// Public tag with no reader in this panel.
        /// </summary>
        public string strRef1 = "BackupFunction";

        public TrlDesk_List_SqlBackup(TrlCore_Context context) : base(context)
        {
            // Set menus to display
            base.EnableMenuEdit = true;
            base.EnableMenuFile = true;   // ALWAYS SET THIS
            base.ShowSummary_All = true;
            base.ShowIncludeColumn = true;
            // PrepareData turns the New button off again, so it does not show.
            base.ShowNewButton = true;

            // Set tree node
            TreeNodeImage = ExtDesk_Icon.file_server16;

            // Set data
            base.LoadDataGridAtStartup = false;
            sqlbackup = new TrlCore_SqlTable_SqlBackup(context, context.global.sqldatabasePrimary);
            // The joins are made in the constructor here, not in PrepareData as in the other
            // lists, so they exist before any heading or select is built.
            sqlbackup.Join_SqlBackupType();
            sqlbackup.Join_MetaDatabase();

            // Launch text
            LaunchTitle = "SQL Backups";
            LaunchProgressMessage = "Preparing SQL Backups list...";

        }

        // Common code

        // Open this panel for screen/mode
        /// <summary>
        /// A static method such that "SQL Backups List..." appears in the main windows file menu
        /// </summary> 
        public static void Launch(object sender, EventArgs eventargs)
        {
            // sender = form creator
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();             // ExtensionMethods

            // Create panel
            ExtDesk_Panel_List panel = new TrlDesk_List_SqlBackup(context);

            // Prepare and open the panel
            panel.formCreator = (ExtDesk_Form)sender;
            panel.LaunchAsMDIForm(true);
        }

        // Called programmatically as a response to a click on a link column cell (View.HyperLinks)
        // This is a response to the call in SetHeading
        public void OnClickDatabase(int intDatabaseId)
        {

            // Set the right card object and panel
            TrlDesk_Card_MetaDatabase card = new TrlDesk_Card_MetaDatabase(context, sqlbackup.panelformOwner);

            // Prepare panel
            card.RecordID = intDatabaseId;

            // Launch the panel 
            _ = card.LaunchAsModalDialog();
            // Runs only after the modal card closes, since LaunchAsModalDialog blocks until then.
            card.FreeResources();

            return;

        }

        // Menu... Display compact panel for setting BackupDelete flag
        // Action taken by TrlDesk_Compact_SetSqlBackupDeleteFlag
        public void OnClickSetBackupDeleteFlags(object sender, EventArgs evArgs)
        {
            // Error check and display (if needed)
            if (sqlbackup.ViewRowCount == 0)
            {
                // With no rows in view there is nothing for the dialog to act on, so a message
                // shows in its place.
                TrlCore_Util.DisplayEmptySqlBackupFlags(context);
                return;
            }

            // Continue..
            TrlDesk_Compact_SetSqlBackupDeleteFlag panel = new TrlDesk_Compact_SetSqlBackupDeleteFlag(context, formContainer);
            // The dialog works on this panel's own table object, so it sees the rows currently
            // loaded.
            panel.sqlbackup = sqlbackup;
            panel.LaunchAsModalDialog();
            panel.FreeResources();

        }

        // Menu... Display compact panel for setting backup flags
        // Action taken by TrlDesk_Compact_SetSqlBackupFlags
        public void OnClickSetBackupFlags(object sender, EventArgs evArgs)
        {
            // Error check and display (if needed)
            if (sqlbackup.ViewRowCount == 0)
            {
                TrlCore_Util.DisplayEmptySqlBackupFlags(context);
                return;
            }

            // Continue..
            TrlDesk_Compact_SetSqlBackupFlags panel = new TrlDesk_Compact_SetSqlBackupFlags(context, formContainer);
            panel.sqlbackup = sqlbackup;
            panel.LaunchAsModalDialog();
            panel.FreeResources();

        }

        // Menu... Display compact panel for setting backup links
        // Action taken by TrlDesk_Compact_SetSqlBackupLinks
        public void OnClickSetBackupLinks(object sender, EventArgs evArgs)
        {
            // Unlike the flag dialogs this one has no empty-view check and is not given the backup
            // table.
            TrlDesk_Compact_SetSqlBackupLinks panel = new TrlDesk_Compact_SetSqlBackupLinks(context, formContainer);
            _ = panel.LaunchAsModalDialog();
            panel.FreeResources();

        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // Common
            SetWindowTitle("SQL Backups");

        }

        public override void PrepareData()
        {

            // Set data connections

            // Set table and view
            sqlbackup.ShowProgressBarDuringLoad = true;     // Show progress bar      
            // Rows do not load on open; the user must ask for them, which avoids a slow startup on
            // a large backup table.
            LoadDataGridAtStartup = false;
            ShowNewButton = false;

            // Common
            sqltable = sqlbackup;

        }

        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
            // Append menu items
            // This is phase 1: a single user only to begin with
            if (context.global.UserId == 5) menuedit.Add("[Pat] Set SQL Backup Delete Flags...", OnClickSetBackupDeleteFlags);
            // The delete flag item appears only for the one user ID checked above; other items are
            // open to all users.
            menuedit.Add("Set SQL Backup Flags...", OnClickSetBackupFlags);
            menuedit.Add("Set SQL Backup Links...", OnClickSetBackupLinks);

        }

        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            // Append menu items
            menufile.Add("Print Preview...", OnClickPrintPreview);
            menufile.Add("Print...", OnClickPrint);
            menufile.CreateDivider();
            menufile.Add("Close", OnClickClose);

        }

        public override void SetHeading()
        {

            DeleteAllColumns();

            // Common
            CreateIncludeColumn();

            // Create columns in sql-grid
            CreateLinkColumn(sqlbackup.SqlBackupId, "ID", 60);
            // Joined columns
            CreateTextBoxColumn(sqlbackup.SqlBackupTypeId, "Type ID", 0);
            // Type and database IDs use width 0 so they stay in the grid as data while not shown.
            CreateTextBoxColumn(sqlbackup.sqlbackuptype.Description, "Type", 70);

            // Joined columns
            CreateTextBoxColumn(sqlbackup.sqlmetadatabase.DatabaseId, "Database ID", 0);
            // Clicking a database name passes that row's DatabaseId to OnClickDatabase, which
            // opens the database card.
            CreateLinkColumn(sqlbackup.sqlmetadatabase.DatabaseName, "Database", 200, false, OnClickDatabase, sqlbackup.sqlmetadatabase.DatabaseId);

            // Rest
            CreateTextBoxColumn_DateTime(sqlbackup.DateUsedInPathName, "Time");
            CreateTextBoxColumn_Format0(sqlbackup.UpdateHeaderCount, "Update Header Count", 80);
            // ActivateSummary_Total applies to the column created just before it, so it must
            // directly follow that column.
            ActivateSummary_Total();

            CreateTextBoxColumn_Format0(sqlbackup.ContactRecordCount, "Contact Record Count", 80);
            ActivateSummary_Total();

            CreateTextBoxColumn(sqlbackup.BackupFileName, "File Name", 400);

            // Columns up to and including File Name stay fixed while the rest scroll sideways.
            FreezeColumn();        // Freeze to here...

            CreateTextBoxColumn_Format0(sqlbackup.FileLength, "File Length", 90);
            ActivateSummary_Total();

            CreateCheckBoxColumn(sqlbackup.Deleted, "Deleted", 60);
            CreateCheckBoxColumn(sqlbackup.ExistsOnMSSQL01, "Exists on MSSQL01", 60);
            CreateCheckBoxColumn(sqlbackup.ExistsOnMSSQL02, "Exists on MSSQL02", 60);
            CreateCheckBoxColumn(sqlbackup.ExistsOnNAS, "Exists on NAS", 60);
            CreateCheckBoxColumn(sqlbackup.ExistsOnVELRODOR, "Exists on XPS8940- JGIBSON", 60);
            CreateCheckBoxColumn(sqlbackup.ExistsOnVELRODOR_ExternalDisk1, "Exists on TB External Disk 1", 60);
            CreateCheckBoxColumn(sqlbackup.ExistsOnVELRODOR_ExternalDisk2, "Exists on TB External Disk 2", 60);
            CreateCheckBoxColumn(sqlbackup.ExistsOnVELRODOR_ExternalDisk3, "Exists on TB External Disk 3", 60);

        }

        public override void SetSqlSelect()
        {

            // Reset
            SelectClear();

            // Set
            SelectColumn(sqltable.Include);

            // Set table joins
            SelectColumn(sqlbackup.SqlBackupId);

            // The joined key columns are also selected below, since the headings read them through
            // the joined tables and not from these base columns.
            SelectColumn(sqlbackup.DatabaseId);
            SelectColumn(sqlbackup.SqlBackupTypeId);
            SelectColumn(sqlbackup.DateUsedInPathName);
            SelectColumn(sqlbackup.UserUpdates);
            SelectColumn(sqlbackup.UpdateHeaderCount);
            SelectColumn(sqlbackup.ContactRecordCount);
            SelectColumn(sqlbackup.BackupFileName);
            SelectColumn(sqlbackup.FileLength);
            SelectColumn(sqlbackup.Deleted);
            SelectColumn(sqlbackup.ExistsOnMSSQL01);
            SelectColumn(sqlbackup.ExistsOnMSSQL02);
            SelectColumn(sqlbackup.ExistsOnVELRODOR);
            SelectColumn(sqlbackup.ExistsOnVELRODOR_ExternalDisk1);
            SelectColumn(sqlbackup.ExistsOnVELRODOR_ExternalDisk2);
            SelectColumn(sqlbackup.ExistsOnVELRODOR_ExternalDisk3);
            SelectColumn(sqlbackup.ExistsOnNAS);

            SelectColumn(sqlbackup.sqlbackuptype.SqlBackupTypeId);
            SelectColumn(sqlbackup.sqlbackuptype.Description);

            // Database is joined in the constructor
            SelectColumn(sqlbackup.sqlmetadatabase.DatabaseId);
            SelectColumn(sqlbackup.sqlmetadatabase.DatabaseName);
            // Selected for use by the panel or its dialogs, though no grid column shows it.
            SelectColumn(sqlbackup.sqlmetadatabase.LastFullSqlBackupId);

        }

    }
}
