using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// List panel for social site users, joined to their site so the site description shows.
    /// </summary>
    public class TrlDesk_List_SocialUser : TrlDesk_Panel_List
    {
        private TrlCore_SqlTable_SocialUser sqlsocialuser { get; set; }

        public TrlDesk_List_SocialUser(TrlCore_Context context) : base(context)
        {
            // Set menus
            base.EnableMenuFile = true;   // ALWAYS SET THIS
            base.ShowSummary_All = true;
            base.ShowIncludeColumn = true;
            // PrepareData resets this to false, so no New button shows.
            base.ShowNewButton = true;

            // Set tree node
            TreeNodeImage = ExtDesk_Icon.file_server16;

            // Create sql table
            sqlsocialuser = new TrlCore_SqlTable_SocialUser(context, context.global.sqldatabasePrimary);

            // Launch text
            LaunchTitle = "Social Site List";
            // These launch texts match the site list's, while the window title reads "Social Site
            // User List".
            LaunchProgressMessage = "Preparing Social Site list...";
        }

        // Open this panel for screen/mode
        /// <summary>
        /// A static method such that "Social Site User List..." appears in the main windows file menu
        /// </summary> 
        public static void Launch(object sender, EventArgs eventargs)
        {
            // sender = form creator
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();             // ExtensionMethods

            // Create panel
            ExtDesk_Panel_List panel = new TrlDesk_List_SocialUser(context);

            // Prepare and open the panel
            panel.formCreator = (ExtDesk_Form)sender;
            // The MDI form stays open on its own.
            panel.LaunchAsMDIForm(true);
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // Common
            SetWindowTitle("Social Site User List");
        }

        public override void PrepareData()
        {
            // Set data connections

            // Set sql table...
            sqlsocialuser.ShowProgressBarDuringLoad = true;
            // Rows load as soon as the panel opens.
            LoadDataGridAtStartup = true;
            ShowNewButton = false;

            // Set joins
            sqlsocialuser.Join_SocialSite();

            // Common
            sqltable = sqlsocialuser;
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

            CreateIncludeColumn();

            CreateLinkColumn(sqlsocialuser.SocialUserId, "Social Site User Key", 60);

            // A width of 1 keeps the site ID in the grid while leaving it close to hidden.
            CreateTextBoxColumn(sqlsocialuser.sqlsocialsite.SocialSiteId, "Social Site ID", 1);
            CreateTextBoxColumn(sqlsocialuser.sqlsocialsite.Description, "Social Site", 100);

            CreateTextBoxColumn(sqlsocialuser.SocialUserSiteId, "Social Site User ID", 200);
        }

        public override void SetSqlSelect()
        {
            // Reset
            SelectClear();

            // Set
            SelectColumn(sqltable.Include);

            SelectColumn(sqlsocialuser.SocialUserId);
            SelectColumn(sqlsocialuser.SocialUserSiteId);

            // These site columns can only be read because Join_SocialSite ran in PrepareData.
            SelectColumn(sqlsocialuser.sqlsocialsite.SocialSiteId);
            SelectColumn(sqlsocialuser.sqlsocialsite.Description);
        }

    }
}
