/*
 * Shows the top-level folders of the C: drive in a grid, with rows built from the file system
 * instead of read by a query. ActionRefresh clears the directory table object and adds one row per
 * folder, filling only the Path column. SetHeading and SetSqlSelect describe the ID and path
 * columns of that same object. Launch opens the list as an MDI child of the sending form.
 */
namespace TrlDeskNet
{
    using ExtDeskNet;
    using System;
    using System.IO;
    using System.Windows.Forms;
    using TrlCore;

    public class TrlDesk_List_WinDir : TrlDesk_Panel_List
    {
        private TrlCore_SqlTable_WinDirectory sqlwindirectory { get; set; }

        public TrlDesk_List_WinDir(TrlCore_Context context, ExtDesk_Form formCreator)
            : base(context, formCreator)
        {
            this.ShowSummary_All = true;
            // The grid is not filled when the panel opens; rows come from ActionRefresh.
            this.LoadDataGridAtStartup = false;
            sqlwindirectory = new TrlCore_SqlTable_WinDirectory(context);
            sqltable = sqlwindirectory;
            TreeNodeImage = ExtDesk_Icon.pricelist16;
            LaunchTitle = "Win Directory List";
            LaunchProgressMessage = "Preparing Win directory list...";
        } // TrlDesk_List_WinDir

        public TrlDesk_List_WinDir(TrlCore_Context context)
            : base(context)
        {
            this.ShowSummary_All = true;
            this.LoadDataGridAtStartup = false;
            sqlwindirectory = new TrlCore_SqlTable_WinDirectory(context);
            sqltable = sqlwindirectory;
            TreeNodeImage = ExtDesk_Icon.pricelist16;
            LaunchTitle = "Win Directory List";
            LaunchProgressMessage = "Preparing Win directory list...";
        } // TrlDesk_List_WinDir

        override public void ActionOpenNew()
        {
        } // ActionOpenNew

        override public void ActionRefresh()
        {
            // Rows from the previous refresh are cleared first, so repeated refreshes do not pile
            // up.
            sqlwindirectory.SqlClear();

            // Returns full paths of the direct subfolders of C:\, such as C:\Windows, not drive
            // letters; a missing or unreadable C:\ throws out of this method, as nothing here
            // catches it.
            string[] drives = Directory.GetDirectories(@"C:\");

            foreach (String drive in drives)
            {
                // Per folder: initialize, set Path, then create the row, so each row takes the
                // path set just before it.
                sqlwindirectory.SqlInitialize();
                sqlwindirectory.Path.Text = drive;
                sqlwindirectory.CreateDataRow();
            } // foreach
        } // ActionRefresh

        public static void Launch(Object sender, EventArgs eventargs)
        {
            var context = (TrlCore_Context)sender.GetContext();

            var panel = new TrlDesk_List_WinDir(context, (ExtDesk_Form)sender);
            panel.LaunchAsMDIForm(true);
        } // Launch

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetWindowTitle("Win Directory List");
        } // PrepareControls

        override public void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        } // PrepareMenu_Edit

        override public void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        } // PrepareMenu_File

        override public void SetHeading()
        {
            DeleteAllColumns();

            CreateIncludeColumn();
            CreateTextBoxColumn(sqlwindirectory.WinDirectoryId, "Win Directory ID", 50);
            CreateTextBoxColumn(sqlwindirectory.Path, "Directory Path", 500);
        } // SetHeading

        override public void SetSqlSelect()
        {
            SelectClear();
            SelectColumn(sqlwindirectory.Include);

            SelectColumn(sqlwindirectory.WinDirectoryId);
            SelectColumn(sqlwindirectory.Path);
        } // SetSqlSelect

        /// <summary>
        /// Overridden with an empty body, so no base cache upgrade runs for this list.
        /// </summary>
        override public void UpgradeCache()
        {
        }

    }
}
