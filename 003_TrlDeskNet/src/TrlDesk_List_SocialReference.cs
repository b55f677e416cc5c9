/*
 * Lists social site references in a grid panel opened as an MDI child from a menu click. The
 * constructor sets panel flags and builds the reference table on the primary database. PrepareData
 * adds joins to the meta database, social application and social user, then a further join from
 * the user table to the social site, before assigning the table to sqltable. SetHeading and
 * SetSqlSelect then walk these joined tables, so a reference row shows its site, user, application
 * and database side by side.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_List_SocialReference : TrlDesk_Panel_List
    {
        /// <summary>
        /// Shared by PrepareData, SetHeading and SetSqlSelect; the site is reached only through its
        /// sqlsocialuser member, never directly from the reference.
        /// </summary>
        private TrlCore_SqlTable_SocialReference sqlsocialreference { get; set; }

        public TrlDesk_List_SocialReference(TrlCore_Context context) : base(context)
        {
            // Set menus
            base.EnableMenuFile = true;   // ALWAYS SET THIS
            base.ShowSummary_All = true;
            base.ShowIncludeColumn = true;
            // PrepareData later sets this to false, so the New button setting here is overridden
            // once data is prepared.
            base.ShowNewButton = true;

            // Set tree node
            TreeNodeImage = ExtDesk_Icon.file_server16;

            // Create sql table
            sqlsocialreference = new TrlCore_SqlTable_SocialReference(context, context.global.sqldatabasePrimary);

            // Launch text
            LaunchTitle = "Social Site Reference List";
            LaunchProgressMessage = "Preparing Social Site Reference list...";
        }

        // Description: Open this panel for screen/mode
        /// <summary>
        /// A static method such that "Social Site Reference List..." appears in the main windows file menu
        /// </summary>
        public static void Launch(object sender, EventArgs eventargs)
        {
            // sender = form creator
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();             // ExtensionMethods

            // Create panel
            ExtDesk_Panel_List panel = new TrlDesk_List_SocialReference(context);

            // Prepare and open the panel
            panel.formCreator = (ExtDesk_Form)sender;
            // The panel runs as an MDI child of the sender's form.
            panel.LaunchAsMDIForm(true);
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // Common
            SetWindowTitle("Social Site Reference List");
        }

        public override void PrepareData()
        {
            // Set data connections

            // Set sql table...
            sqlsocialreference.ShowProgressBarDuringLoad = true;
            LoadDataGridAtStartup = true;
            ShowNewButton = false;

            // Set joins
            sqlsocialreference.Join_MetaDatabase();
            sqlsocialreference.Join_SocialApplication();
            sqlsocialreference.Join_SocialUser();
            // This join is made on the nested user table, not on the reference table, which is why
            // SetHeading and SetSqlSelect reach the site as sqlsocialuser.sqlsocialsite.
            sqlsocialreference.sqlsocialuser.Join_SocialSite();

            // Common
            sqltable = sqlsocialreference;
        }

        /// <summary>
        /// Builds the File menu in display order: Print Preview and Print, a divider, then Close;
        /// the second parameter is not used here.
        /// </summary>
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

            CreateLinkColumn(sqlsocialreference.SocialReferenceId, "Social Site Ref ID", 60);

            CreateTextBoxColumn(sqlsocialreference.sqlsocialuser.sqlsocialsite.SocialSiteId, "Social Site ID", 1);
            CreateTextBoxColumn(sqlsocialreference.sqlsocialuser.sqlsocialsite.Description, "Social Site", 150);

            // Two user columns: SocialUserId, labelled as the key, is shrunk to width 1, while
            // SocialUserSiteId shows the user's ID on the site at a readable width.
            CreateTextBoxColumn(sqlsocialreference.sqlsocialuser.SocialUserId, "Social Site User Key", 1);
            CreateTextBoxColumn(sqlsocialreference.sqlsocialuser.SocialUserSiteId, "Social Site User ID", 100);

            CreateTextBoxColumn(sqlsocialreference.sqlsocialapplication.SocialApplicationId, "Social Site Application ID", 1);
            CreateTextBoxColumn(sqlsocialreference.sqlsocialapplication.Description, "Application", 200);

            CreateTextBoxColumn(sqlsocialreference.sqlmetadatabase.DatabaseId, "Database ID", 1);
            CreateTextBoxColumn(sqlsocialreference.sqlmetadatabase.DatabaseName, "Database Name", 150);

        }

        /// <summary>
        /// Clears the select list, adds the Include column from sqltable as set in PrepareData,
        /// then one column for each grid column made in SetHeading; the order differs, with the
        /// user columns placed ahead of the site columns.
        /// </summary>
        public override void SetSqlSelect()
        {
            // Reset
            SelectClear();

            // Set
            SelectColumn(sqltable.Include);

            SelectColumn(sqlsocialreference.SocialReferenceId);

            SelectColumn(sqlsocialreference.sqlsocialuser.SocialUserId);
            SelectColumn(sqlsocialreference.sqlsocialuser.SocialUserSiteId);

            SelectColumn(sqlsocialreference.sqlsocialuser.sqlsocialsite.SocialSiteId);
            SelectColumn(sqlsocialreference.sqlsocialuser.sqlsocialsite.Description);

            SelectColumn(sqlsocialreference.sqlsocialapplication.SocialApplicationId);
            SelectColumn(sqlsocialreference.sqlsocialapplication.Description);

            SelectColumn(sqlsocialreference.sqlmetadatabase.DatabaseId);
            SelectColumn(sqlsocialreference.sqlmetadatabase.DatabaseName);
        }

    }
}
