using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// List panel for social sites, showing each site's ID and description only, with no joins.
    /// </summary>
    public class TrlDesk_List_SocialSite : TrlDesk_Panel_List
    {
        private TrlCore_SqlTable_SocialSite sqlsocialsite { get; set; }

        public TrlDesk_List_SocialSite(TrlCore_Context context) : base(context)
        {
            // Set menus
            base.EnableMenuFile = true;   // ALWAYS SET THIS
            base.ShowSummary_All = true;
            base.ShowIncludeColumn = true;
            // Set back to false in PrepareData, so the New button stays hidden.
            base.ShowNewButton = true;

            // Set tree node
            TreeNodeImage = ExtDesk_Icon.file_server16;

            // Create sql table
            sqlsocialsite = new TrlCore_SqlTable_SocialSite(context, context.global.sqldatabasePrimary);

            // Launch text
            LaunchTitle = "Social Site List";
            LaunchProgressMessage = "Preparing Social Site list...";
        }

        // Open this panel for screen/mode
        /// <summary>
        /// A static method such that "Social Site  List..." appears in the main windows file menu
        /// </summary> 
        public static void Launch(object sender, EventArgs eventargs)
        {
            // sender = form creator
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();             // ExtensionMethods

            // Create panel
            ExtDesk_Panel_List panel = new TrlDesk_List_SocialSite(context);

            // Prepare and open the panel
            panel.formCreator = (ExtDesk_Form)sender;
            // The panel opens as an MDI child and Launch returns at once.
            panel.LaunchAsMDIForm(true);
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // Common
            SetWindowTitle("Social Site List");
        }

        public override void PrepareData()
        {
            // Set data connections

            // Set sql table...
            sqlsocialsite.ShowProgressBarDuringLoad = true;
            // Rows load as soon as the panel opens.
            LoadDataGridAtStartup = true;
            ShowNewButton = false;

            // Common
            sqltable = sqlsocialsite;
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
            // The ID is a link column, so clicking it leads to the site's own record.
            CreateLinkColumn(sqlsocialsite.SocialSiteId, "Social Site ID", 60);
            CreateTextBoxColumn(sqlsocialsite.Description, "Description", 200);

        }
        public override void SetSqlSelect()
        {
            // Reset
            SelectClear();

            // Set
            SelectColumn(sqltable.Include);
            // These two columns match the two heading columns; each heading needs its column
            // selected.
            SelectColumn(sqlsocialsite.SocialSiteId);
            SelectColumn(sqlsocialsite.Description);
        }

    }
}
