/*
 * Shows social application info records as a grid list panel that opens as an MDI child from a
 * menu click. The constructor creates the SQL table object on the primary database and sets panel
 * flags. PrepareData then turns on load-time progress, joins social site and social application,
 * and hands the table to the inherited sqltable. SetHeading builds the visible grid columns and
 * SetSqlSelect lists the columns to query, both reaching the joined tables through sqlsocialsite
 * and sqlsocialapplication, with the Include column leading both lists.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_List_SocialApplicationInfo : TrlDesk_Panel_List
    {
        /// <summary>
        /// Created once in the constructor and reused by each prepare method; PrepareData also
        /// assigns this same object to sqltable, so both names refer to one table.
        /// </summary>
        private TrlCore_SqlTable_SocialApplicationInfo sqlsocialapplicationinfo { get; set; }

        public TrlDesk_List_SocialApplicationInfo(TrlCore_Context context) : base(context)
        {
            // Set menus
            base.EnableMenuFile = true;   // ALWAYS SET THIS
            base.ShowSummary_All = true;
            base.ShowIncludeColumn = true;
            // This true value does not last: PrepareData sets ShowNewButton to false, so once data
            // is prepared the list has no New button.
            base.ShowNewButton = true;

            // Create sql table
            sqlsocialapplicationinfo = new TrlCore_SqlTable_SocialApplicationInfo(context, context.global.sqldatabasePrimary);

            // Set tree node
            TreeNodeImage = ExtDesk_Icon.file_server16;

            // Launch text
            LaunchTitle = "Social Application Info List";
            LaunchProgressMessage = "Preparing Social Application Info list...";
        }

        // Open this panel for screen/mode
        /// <summary>
        /// A static method such that "Social Application Info List..." appears in the main windows file menu
        /// </summary> 
        public static void Launch(object sender, EventArgs eventargs)
        {
            // sender = form creator
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();             // ExtensionMethods

            // Create panel
            ExtDesk_Panel_List panel = new TrlDesk_List_SocialApplicationInfo(context);

            // Prepare and open the panel
            panel.formCreator = (ExtDesk_Form)sender;
            // The MDI form stays open on its own and Launch returns straight away.
            panel.LaunchAsMDIForm(true);
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // Common
            SetWindowTitle("Social Application Info List");
        }
        public override void PrepareData()
        {
            // Set data connections

            // Set sql table...
            sqlsocialapplicationinfo.ShowProgressBarDuringLoad = true;
            LoadDataGridAtStartup = true;
            ShowNewButton = false;

            // Set joins
            sqlsocialapplicationinfo.Join_SocialSite();
            // Both joins are added to the table object before it is handed to sqltable, and
            // SetHeading and SetSqlSelect read the joined site and application columns through it.
            sqlsocialapplicationinfo.Join_SocialApplication();

            // Common
            sqltable = sqlsocialapplicationinfo;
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

            CreateLinkColumn(sqlsocialapplicationinfo.SocialApplicationInfoId, "Appl Info ID", 60);
            // A width of 1 keeps the site key in the grid while giving it next to no room; the
            // readable Description column beside it carries the site name.
            CreateTextBoxColumn(sqlsocialapplicationinfo.sqlsocialsite.SocialSiteId, "Social Site ID", 1);
            CreateTextBoxColumn(sqlsocialapplicationinfo.sqlsocialsite.Description, "Social Site", 150);
            CreateTextBoxColumn(sqlsocialapplicationinfo.sqlsocialapplication.SocialApplicationId, "Social Appl ID", 1);
            CreateTextBoxColumn(sqlsocialapplicationinfo.sqlsocialapplication.Description, "Social Application", 200);
            CreateTextBoxColumn(sqlsocialapplicationinfo.SiteApplicationInfo, "Site Appl Info", 100);
        }
        /// <summary>
        /// Starts from SelectClear and adds the Include column from sqltable first, so it relies on
        /// PrepareData having set sqltable; each remaining column matches one created in
        /// SetHeading, though in a different order.
        /// </summary>
        public override void SetSqlSelect()
        {
            // Reset
            SelectClear();

            // Set
            SelectColumn(sqltable.Include);

            SelectColumn(sqlsocialapplicationinfo.SocialApplicationInfoId);
            SelectColumn(sqlsocialapplicationinfo.SiteApplicationInfo);

            SelectColumn(sqlsocialapplicationinfo.sqlsocialsite.SocialSiteId);
            SelectColumn(sqlsocialapplicationinfo.sqlsocialsite.Description);

            SelectColumn(sqlsocialapplicationinfo.sqlsocialapplication.SocialApplicationId);
            SelectColumn(sqlsocialapplicationinfo.sqlsocialapplication.Description);

        }

    }
}
