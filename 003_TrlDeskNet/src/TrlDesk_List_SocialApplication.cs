/*
 * Lists social site applications by ID and description, reading them from the primary database
 * named in the context globals. The constructor only sets display options and builds the table;
 * PrepareData later enables the progress bar, startup loading and the New button and registers the
 * table as sqltable. Choosing New opens an application card as a modal dialog owned by this list.
 * The File menu puts print entries before the base items and Close after them.
 */
using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// This class publishes a list of social site applications.
    /// </summary>

    public class TrlDesk_List_SocialApplication : TrlDesk_Panel_List
    {
        #region "Data"
#region "Columns"
        /// <summary>
        /// Built in the constructor but handed to the base panel only in PrepareData.
        /// </summary>
        TrlCore.TrlCore_SqlTable_SocialApplication            sqlsocialapplication            { get; set; }
#endregion"Columns"
#endregion //Data

#region "Initialize"
        public TrlDesk_List_SocialApplication(TrlCore.TrlCore_Context context)
            : base(context)
        {
            base.EnableMenuFile       = true;
            base.ShowSummary_All      = true;
            base.ShowIncludeColumn    = true;

            TreeNodeImage = ExtDeskNet.ExtDesk_Icon.file_server16;
            // The two-argument constructor binds the table to the primary database taken from the
            // context globals.
            sqlsocialapplication = new TrlCore.TrlCore_SqlTable_SocialApplication(context, context.@global.sqldatabasePrimary);

            LaunchTitle              = "Social Site Application List";
            LaunchProgressMessage    = "Preparing Social Site Application list...";

        }
#endregion "Initialize"
#region "Methods"

        /// <summary>
        /// This handles the New handling
        /// </summary>
        /// 
        public override void ActionOpenNew()
        {
            // The card gets this list as owner; FreeResources runs once the modal dialog has
            // returned, releasing the card after each use.
            TrlDesk_Card_SocialApplication dskSocailApplicationCard = new TrlDesk_Card_SocialApplication(context, this);
            dskSocailApplicationCard.LaunchAsModalDialog();
            dskSocailApplicationCard.FreeResources();
        }
        public static void Launch(object sender, System.EventArgs eventargs)
        {
            TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context)((ExtDeskNet.ExtDesk_Form)sender).GetContext();
            ExtDeskNet.ExtDesk_Panel_List dskLaunch = new TrlDesk_List_SocialApplication(context);
            // formCreator is assigned after construction because the only constructor takes no
            // owner form.
            dskLaunch.formCreator             = ((ExtDeskNet.ExtDesk_Form)sender);
            dskLaunch.LaunchAsMDIForm();

        }

        protected override void PrepareControls(ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout)
        {

            SetWindowTitle("Social Site Application List");

        }
        /// <summary>
        /// Set Data
        /// </summary>

        public override void PrepareData()
        {
            // Unlike the SMS lists, the grid here loads as soon as the list opens, with a progress
            // bar shown during the load.
            sqlsocialapplication.ShowProgressBarDuringLoad = true;
            base.LoadDataGridAtStartup = true;
            base.ShowNewButton = true;
            base.sqltable = sqlsocialapplication;
        }
        public override void PrepareMenu_File(ExtDeskNet.ExtDesk_ToolStripDropDownButton menufile, ExtDeskNet.ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            menufile.Add("Print Preview...", new System.EventHandler(OnClickPrintPreview));
            menufile.Add("Print...", new System.EventHandler(OnClickPrint));
            menufile.CreateDivider();

            // Base File items sit between the print entries and Close, each group separated by a
            // divider.
            base.PrepareMenu_File(menufile, menufileinternalsi);
            menufile.CreateDivider();
            menufile.Add("Close", new System.EventHandler(OnClickClose));
        }
        /// <summary>
        /// Set heading of the list
        /// </summary>

        public override void SetHeading()
        {
            DeleteAllColumns();

            CreateIncludeColumn();
            CreateLinkColumn(sqlsocialapplication.SocialApplicationId, "Appl ID", 50);
            CreateLinkColumn(sqlsocialapplication.Description, "Description", 275);
        }
        /// <summary>
        /// Set SQL
        /// </summary>

        public override void SetSqlSelect()
        {
            // Include is fetched along with the two fields the heading shows as links.
            SelectClear();
            SelectColumn(sqlsocialapplication.Include);
            SelectColumn(sqlsocialapplication.SocialApplicationId);
            SelectColumn(sqlsocialapplication.Description);
        }
#endregion //Methods
    }
}
