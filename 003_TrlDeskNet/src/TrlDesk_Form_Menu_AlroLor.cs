/*
 * Builds a desktop main-menu form on top of TrlDesk_Form_Menu and can pre-open a set of working
 * windows for a signed-in user. The constructor sets the menu visibility flags, takes over the
 * owner form and subscribes this instance to MDI client, closing, image, shutdown and
 * window-geometry hooks on globalDesk and context.global. AutoStartSessions shows a progress
 * dialog whose save step is AutoStartSessions_Detail. That step picks a list of placeholders in
 * OpenWindows by UserId, each holding a callback. When a callback runs with the placeholder's tree
 * node as sender, it opens a filtered voter list in that node, refreshes it, locks it and titles
 * it.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using FecDisclosure;
using TrlCore;


namespace TrlDeskNet
{
    public partial class TrlDesk_Form_Menu_AlroLor : TrlDesk_Form_Menu
    {
        //=================================================================================================================
        // The following are used to "auto format" the mdi menu page
        //=================================================================================================================
        public new TrlCore_Context context
        {
            // Hides the base property with a typed view; the explicit cast throws
            // InvalidCastException if base.context holds anything other than a TrlCore_Context,
            // which the constructor's parameter type ensures for instances built here.
            get => (TrlCore_Context)base.context;
        }

        private ExtDesk_Panel_CollapseContainer CollapsePanel_Tasks { get; set; }           // This is the Tasks menu section
        private ExtDesk_ToolStrip ToolStrip_Menu { get; set; }
        public ExtDesk_ToolStripLabel Label_DebugText { get; set; }
        private ExtDesk_ToolStripButton Button_ShowAllModes { get; set; }
        private ExtDesk_ToolStripButton Button_ShowApplictions { get; set; }
        private ExtDesk_ToolStripButton Button_ShowOpenWindows { get; set; }
        private ExtDesk_ToolStripButton Button_ShowReminders { get; set; }
        /// <summary>
        /// Static, so one value is shared by every instance of this form rather than held per menu.
        /// </summary>
        public static ExtDesk_TreeNode TreeNodeSystemManager { get; set; }
        private ExtDesk_TreeNode treenodeTables { get; set; }
        public ExtDesk_TreeNode TreeNodeCalendar { get; set; }
        public ExtDesk_TreeNode TreeNodeDashboard { get; set; }
        public ExtDesk_TreeView TreeView { get; set; }
        private string BarCode { get; set; } = "";
        public ExtDesk_WebBrowserPanel IQWebBrowser { get; set; }
        public TrlDesk_Panel_Widget_StartPage StartPage { get; set; }
        private TrlDesk_Card_Calendar FormCalendar { get; set; }
        private TrlDesk_Card_Calendar_Syncfusion FormCalendarSyncfusion { get; set; }

        //=================================================================================================================
        // Member variables
        //=================================================================================================================
        private TrlCore_SqlTable_Committee SqlTable_Committee { get; set; }
        private TrlCore_SqlTable_Reminder sqlreminder { get; set; }


        //=================================================================================================================
        // Public methods
        //=================================================================================================================
        public TrlDesk_Form_Menu_AlroLor(TrlCore_Context context, object objOwner)
            : base(context)
        {
            // Keeps a reference to the committee table held on context.global so later code on
            // this form can reach it without going through the context.
            SqlTable_Committee = context.global.sqlcommitteeMaster;

            //Used primarily in the debug mode where we allow the user to determine the user's acess to the application
            if (context.global.User == "Internal/Taylor")
            {
                // Both branches of this check assign false to the tab-control and label flags, so
                // every user gets the same result here.
                this.ShowMenuTabControlx = false;
                this.ShowMenuLabel = false;
            }
            else
            {
                this.ShowMenuTabControlx = false;
                this.ShowMenuLabel = false;
            }

            // The remaining visibility flags are assigned before TakeControl takes over the owner
            // form, so all of them are in place by the time the owner's menu is taken over.
            this.ShowMenuBar = true;
            this.ShowMenuFile = true;
            this.ShowMenuEdit = false;
            this.ShowMenuView = false;
            this.ShowMenuHelp = true;


            //=============================================================================================================
            // Take control of the form
            //=============================================================================================================
            TakeControl((ExtDesk_Form)objOwner);


            //=============================================================================================================
            // Set up the desktop window paint
            //=============================================================================================================
            MdiClient formclient = this.globalDesk.MdiClient;
            // Paint and size-change handlers are attached to the MDI client through its Register
            // methods so the desktop background can be redrawn; the click handler is attached the
            // same way below.
            formclient.RegisterPaint(new PaintEventHandler(PaintClientBG));
            formclient.RegisterSizeChanged(new EventHandler(SizeClientBG));
            // The background color is fixed to white as part of the desktop setup, independent of
            // the owner form's colors.
            formclient.BackColor = System.Drawing.Color.White;
            formclient.RegisterClick(new EventHandler(this.OnMdiClick));


            //=============================================================================================================
            // Register the form closing event for special desktop processing
            //=============================================================================================================
            RegisterFormClosing(new FormClosingEventHandler(base.OnFormClosing));


            //=============================================================================================================
            // Allow for custom desktop images
            //=============================================================================================================
            globalDesk.EventHandler_SetImage += new ExtDesk_Delegate_SetImage(SetImage);


            //=============================================================================================================
            // Register events to shutdown the application
            //=============================================================================================================
            context.global.EventHandler_Shutdown += new ExtCore_Delegate_NoParms(ShutDown);


            //=============================================================================================================
            // Register the main window events
            //=============================================================================================================
            globalDesk.EventHandler_GetMainMenuWindowArea += new ExtDesk_Delegate_GetWindowArea(GetWindowArea);
            // The window-area and window-state callbacks are attached in this order, each with +=,
            // so any handlers already present on globalDesk stay subscribed alongside these.
            globalDesk.EventHandler_GetMainMenuWindowState += new ExtDesk_Delegate_GetWindowState(GetWindowState);
            // Runs right after the subscription, so it checks that the window-state handler list
            // on globalDesk is now non-null before the constructor goes on.
            ExtCore_Exception.Assert(globalDesk.EventHandler_GetMainMenuWindowState is not null, null, 96);


            //=============================================================================================================
            // For compact exec reporting
            //=============================================================================================================
            globalDesk.EventHandler_GetMdiClientSize += new ExtCore_Delegate_NoParms_ReturnSize(GetMdiClientSize);
        }

        //-------------------------------------------------------------------
        // Used to auto "start" client sessions based userid of the logged in account
        //-------------------------------------------------------------------
        public void AutoStartSessions()
        {
            // Outside internal marketing mode the method returns without creating the dialog, so
            // nothing is opened or freed.
            if (context.global.IsInternalMarketingMode)
            {
                // The dialog does no work of its own here; its save step is
                // AutoStartSessions_Detail, and the label text is what it shows while that step
                // runs.
                ExtDesk_Compact_SaveData clause = new(context, this)
                {
                    EventHandler_Save = AutoStartSessions_Detail,
                    ProgressLabelText = "Create auto-start sessions..."
                };

                clause.LaunchAsModalDialog();

                // FreeResources is called only after LaunchAsModalDialog returns, so the dialog's
                // resources are released once the save step has been run through it.
                clause.FreeResources();
            }
        }




        //-------------------------------------------------------------------
        // Used to auto "start" client sessions based userid of the logged in account
        //-------------------------------------------------------------------
        public void AutoStartSessions_Detail()
        {
            // The same mode check is repeated because this method is public and can be called
            // directly; outside that mode a direct call registers no placeholders.
            if (context.global.IsInternalMarketingMode)
            {
                // Each case only registers placeholders with a title, an optional icon and a
                // callback; none of the callbacks run here. Case lists differ in length, for
                // example UserId 2 gets six placeholders and UserId 5 gets eighteen, and any
                // UserId not listed falls to default and gets seven.
                switch (context.global.UserId)
                {
                    case 43697:
                        OpenWindows.CreatePlaceholder("Demos", ExtDesk_Icon.events16, AutoStartSessions_Detail_Demos);
                        OpenWindows.CreatePlaceholder("Active Clients", ExtDesk_Icon.contact16a, AutoStartSessions_Detail_ActiveClients);
                        OpenWindows.CreatePlaceholder("Active Clients [Morgan]", ExtDesk_Icon.contact16a, AutoStartSessions_Detail_ActiveClients_Chads);
                        OpenWindows.CreatePlaceholder("Expired Clients", ExtDesk_Icon.contact16a, AutoStartSessions_Detail_ExpiredClients);
                        OpenWindows.CreatePlaceholder("Active Leads [Morgan]", ExtDesk_Icon.contact16a, AutoStartSessions_Detail_ActiveLeads_ChadFull);
                        OpenWindows.CreatePlaceholder("Leads Due [Morgan]", ExtDesk_Icon.contact16a, AutoStartSessions_Detail_ActiveLeads_ChadDue);
                        // This overload is called without an icon, unlike most placeholders in the
                        // case lists.
                        OpenWindows.CreatePlaceholder("Products", AutoStartSessions_Detail_Product);
                        OpenWindows.CreatePlaceholder("Tasks", ExtDesk_Icon.pricelist16, AutoStartSessions_Detail_Task);
                        OpenWindows.CreatePlaceholder("Time Log", ExtDesk_Icon.pricelist16, AutoStartSessions_Detail_TimeLog);
                        break;
                    case 5:
                        OpenWindows.CreatePlaceholder("Application Error List", ExtDesk_Icon.download_binary16, AutoStartSessions_Detail_ApplicationErrorList);
                        OpenWindows.CreatePlaceholder("Email Campaign Queue", ExtDesk_Icon.pricelist16, AutoStartSessions_Detail_EmailCampaignQueue);
                        OpenWindows.CreatePlaceholder("Job Queue", ExtDesk_Icon.pricelist16, AutoStartSessions_Detail_JobQueue);
                        OpenWindows.CreatePlaceholder("Active Clients", ExtDesk_Icon.contact16a, AutoStartSessions_Detail_ActiveClients);
                        OpenWindows.CreatePlaceholder("Expired Clients", ExtDesk_Icon.contact16a, AutoStartSessions_Detail_ExpiredClients);
                        OpenWindows.CreatePlaceholder("Active Leads [Riley's Full]", ExtDesk_Icon.contact16a, AutoStartSessions_Detail_ActiveLeads_JoelFull);
                        OpenWindows.CreatePlaceholder("Active Leads [Riley's Due Today]", ExtDesk_Icon.contact16a, AutoStartSessions_Detail_ActiveLeads_JoelDue);
                        OpenWindows.CreatePlaceholder("Contributions", ExtDesk_Icon.cash_16, AutoStartSessions_Detail_Contributions);
                        OpenWindows.CreatePlaceholder("Data Team", ExtDesk_Icon.contact16a, AutoStartSessions_Detail_DataTeam);
                        OpenWindows.CreatePlaceholder("Log", ExtDesk_Icon.journal16, AutoStartSessions_Detail_Log);
                        OpenWindows.CreatePlaceholder("Products List", AutoStartSessions_Detail_Product);
                        OpenWindows.CreatePlaceholder("Task List", ExtDesk_Icon.pricelist16, AutoStartSessions_Detail_Task);
                        OpenWindows.CreatePlaceholder("Time Log", ExtDesk_Icon.pricelist16, AutoStartSessions_Detail_TimeLog);
                        OpenWindows.CreatePlaceholder("Demo List", ExtDesk_Icon.events16, AutoStartSessions_Detail_Demos);
                        OpenWindows.CreatePlaceholder("Customer Retention", ExtDesk_Icon.contact16a, AutoStartSessions_Detail_CustomerRetention);
                        OpenWindows.CreatePlaceholder("Client Sessions", ExtDesk_Icon.file_server16, AutoStartSessions_Detail_ClientSession);
                        OpenWindows.CreatePlaceholder("SQL Backups", ExtDesk_Icon.file_server16, AutoStartSessions_Detail_SqlBackup);
                        OpenWindows.CreatePlaceholder("Database List", ExtDesk_Icon.databases16, AutoStartSessions_Detail_Databases);
                        break;
                    case 48883:
                        OpenWindows.CreatePlaceholder("Application Error List", ExtDesk_Icon.download_binary16, AutoStartSessions_Detail_ApplicationErrorList);
                        OpenWindows.CreatePlaceholder("Demo List", ExtDesk_Icon.events16, AutoStartSessions_Detail_Demos);
                        OpenWindows.CreatePlaceholder("Customer Retention", ExtDesk_Icon.contact16a, AutoStartSessions_Detail_CustomerRetention);
                        OpenWindows.CreatePlaceholder("Active Clients", ExtDesk_Icon.contact16a, AutoStartSessions_Detail_ActiveClients);
                        OpenWindows.CreatePlaceholder("Active Leads [Riley Due]", ExtDesk_Icon.contact16a, AutoStartSessions_Detail_ActiveLeads_JoelDue);
                        OpenWindows.CreatePlaceholder("Expired Clients", ExtDesk_Icon.contact16a, AutoStartSessions_Detail_ExpiredClients);
                        OpenWindows.CreatePlaceholder("Product List", AutoStartSessions_Detail_Product);
                        OpenWindows.CreatePlaceholder("Task List", ExtDesk_Icon.pricelist16, AutoStartSessions_Detail_Task);
                        OpenWindows.CreatePlaceholder("Time Log", ExtDesk_Icon.pricelist16, AutoStartSessions_Detail_TimeLog);
                        OpenWindows.CreatePlaceholder("Data Team", ExtDesk_Icon.contact16a, AutoStartSessions_Detail_DataTeam);
                        OpenWindows.CreatePlaceholder("Email Campaign Queue", ExtDesk_Icon.pricelist16, AutoStartSessions_Detail_EmailCampaignQueue);
                        OpenWindows.CreatePlaceholder("Job Queue", ExtDesk_Icon.pricelist16, AutoStartSessions_Detail_JobQueue);
                        OpenWindows.CreatePlaceholder("Client Sessions", ExtDesk_Icon.events16, AutoStartSessions_Detail_ClientSession);
                        break;
                    case 50107:
                        OpenWindows.CreatePlaceholder("Application Error List", ExtDesk_Icon.download_binary16, AutoStartSessions_Detail_ApplicationErrorList);
                        OpenWindows.CreatePlaceholder("Demo List", ExtDesk_Icon.events16, AutoStartSessions_Detail_Demos);
                        OpenWindows.CreatePlaceholder("Customer Retention", ExtDesk_Icon.contact16a, AutoStartSessions_Detail_CustomerRetention);
                        OpenWindows.CreatePlaceholder("Active Clients", ExtDesk_Icon.contact16a, AutoStartSessions_Detail_ActiveClients);
                        OpenWindows.CreatePlaceholder("Task List", ExtDesk_Icon.pricelist16, AutoStartSessions_Detail_Task);
                        OpenWindows.CreatePlaceholder("Time Log", ExtDesk_Icon.pricelist16, AutoStartSessions_Detail_TimeLog);
                        OpenWindows.CreatePlaceholder("Data Team", ExtDesk_Icon.contact16a, AutoStartSessions_Detail_DataTeam);
                        OpenWindows.CreatePlaceholder("Email Campaign Queue", ExtDesk_Icon.pricelist16, AutoStartSessions_Detail_EmailCampaignQueue);
                        OpenWindows.CreatePlaceholder("Job Queue", ExtDesk_Icon.pricelist16, AutoStartSessions_Detail_JobQueue);
                        OpenWindows.CreatePlaceholder("SQL Backups", ExtDesk_Icon.file_server16, AutoStartSessions_Detail_SqlBackup);
                        OpenWindows.CreatePlaceholder("Databases", ExtDesk_Icon.databases16, AutoStartSessions_Detail_Databases);
                        break;
                    case 43955:
                        OpenWindows.CreatePlaceholder("Task List", ExtDesk_Icon.pricelist16, AutoStartSessions_Detail_Task);
                        OpenWindows.CreatePlaceholder("Time Log", ExtDesk_Icon.pricelist16, AutoStartSessions_Detail_TimeLog);
                        OpenWindows.CreatePlaceholder("Demos", ExtDesk_Icon.events16, AutoStartSessions_Detail_Demos);
                        OpenWindows.CreatePlaceholder("Active Clients", ExtDesk_Icon.contact16a, AutoStartSessions_Detail_ActiveClients);
                        OpenWindows.CreatePlaceholder("Data Team", ExtDesk_Icon.contact16a, AutoStartSessions_Detail_DataTeam);
                        OpenWindows.CreatePlaceholder("Contacts", ExtDesk_Icon.contact16a, AutoStartSessions_Detail_Contacts);
                        OpenWindows.CreatePlaceholder("Contributions", ExtDesk_Icon.cash_16, AutoStartSessions_Detail_Contributions);
                        OpenWindows.CreatePlaceholder("Deposits", AutoStartSessions_Detail_DepositsList);
                        OpenWindows.CreatePlaceholder("Overdue Invoices", AutoStartSessions_Detail_OverdueInvoices);
                        OpenWindows.CreatePlaceholder("Client Sessions", ExtDesk_Icon.file_server16, AutoStartSessions_Detail_ClientSession);
                        OpenWindows.CreatePlaceholder("Job Queue", ExtDesk_Icon.pricelist16, AutoStartSessions_Detail_JobQueue);
                        OpenWindows.CreatePlaceholder("SQL Backups", ExtDesk_Icon.file_server16, AutoStartSessions_Detail_SqlBackup);
                        OpenWindows.CreatePlaceholder("Databases", ExtDesk_Icon.databases16, AutoStartSessions_Detail_Databases);
                        break;

                    case 2:
                        OpenWindows.CreatePlaceholder("Application Error List", ExtDesk_Icon.download_binary16, AutoStartSessions_Detail_ApplicationErrorList);
                        OpenWindows.CreatePlaceholder("Product List", AutoStartSessions_Detail_Product);
                        OpenWindows.CreatePlaceholder("Task List", ExtDesk_Icon.pricelist16, AutoStartSessions_Detail_Task);
                        OpenWindows.CreatePlaceholder("Time Log", ExtDesk_Icon.pricelist16, AutoStartSessions_Detail_TimeLog);
                        OpenWindows.CreatePlaceholder("Job Queue", ExtDesk_Icon.pricelist16, AutoStartSessions_Detail_JobQueue);
                        OpenWindows.CreatePlaceholder("Databases", ExtDesk_Icon.databases16, AutoStartSessions_Detail_Databases);
                        break;
                    // Reached for every UserId that matches no case above, so a user with no entry
                    // still gets a basic set of lists.
                    default:
                        OpenWindows.CreatePlaceholder("Application Error List", ExtDesk_Icon.download_binary16, AutoStartSessions_Detail_ApplicationErrorList);
                        OpenWindows.CreatePlaceholder("Active Clients", ExtDesk_Icon.contact16a, AutoStartSessions_Detail_ActiveClients);
                        OpenWindows.CreatePlaceholder("Expired Clients", ExtDesk_Icon.contact16a, AutoStartSessions_Detail_ExpiredClients);
                        OpenWindows.CreatePlaceholder("Active Leads", ExtDesk_Icon.contact16a, AutoStartSessions_Detail_ActiveLeads);
                        OpenWindows.CreatePlaceholder("Product List", AutoStartSessions_Detail_Product);
                        OpenWindows.CreatePlaceholder("Task List", ExtDesk_Icon.pricelist16, AutoStartSessions_Detail_Task);
                        OpenWindows.CreatePlaceholder("Time Log", ExtDesk_Icon.pricelist16, AutoStartSessions_Detail_TimeLog);
                        break;
                }
            }
        }




        //-------------------------------------------------------------------
        // Perform the auto start for session windows
        //-------------------------------------------------------------------
        public async Task<int> AutoStartSessions_Detail_ActiveClients(
            object sender,
            EventArgs args)
        {
            // The callback relies on the placeholder passing its own tree node as sender; any
            // other sender type throws InvalidCastException here, before the launch dialog is
            // created.
            ExtDesk_WindowTreeNode node = (ExtDesk_WindowTreeNode)sender;

            // A modeless progress dialog is shown for the placeholder node while the list is
            // built, and it is closed in the finally block below.
            ExtDesk_Compact_LaunchAutoSession frmLaunch = new ExtDesk_Compact_LaunchAutoSession(context, OpenWindows, node);
            frmLaunch.LaunchAsModelessDialog();

            // The try covers all list setup so that the progress dialog is closed even if any step
            // throws; the exception still propagates to the caller after that.
            try
            {
                // formCreator is set from globalDesk.formMain, routed through
                // ExtCore_Exception.ValidateImmediate with this method's name, and the result is
                // cast to ExtDesk_Form.
                TrlDesk_List_Voter formlistvoter = new(context)
                {
                    formCreator = (ExtDesk_Form)ExtCore_Exception.ValidateImmediate(globalDesk.formMain, this, "AutoStartSessions_Detail_ActiveClients", 263)
                };

                // The layout id depends on the user, for example UserId 48883 gives 215, UserId
                // 43955 gives 150, and any other id such as 5 gives 50. It is assigned before
                // LaunchAsMDIForm, so the list opens with it already set.
                if (context.global.UserId == 48883) formlistvoter.FormatHeaderId = 215;       // Full
                else if (context.global.UserId == 43955) formlistvoter.FormatHeaderId = 150;       // Full
                else formlistvoter.FormatHeaderId = 50;


                // The list is opened into the placeholder's node before its search is fetched, and
                // every search step below works on the search of this opened list.
                formlistvoter.LaunchAsMDIForm(node);
                // GetSearch is cast to the voter search type; a different search type would throw
                // InvalidCastException, and the license search and its general unit are then
                // reached through it.
                TrlDesk_Search_Voter search_voter = (TrlDesk_Search_Voter)formlistvoter.GetSearch();
                TrlDesk_Search_License search_license = search_voter.Searchlicense;
                TrlDesk_SearchUnit_License_General search_unit_license_general = search_license.Searchunitlicensegeneral;
                // The general license unit is prepared before its checkbox is touched, so
                // ctlActiveLicense is set on a prepared unit.
                search_unit_license_general.Prepare_IfNeeded();

                // Turns on the active-license criterion, which is the only filter this callback
                // sets.
                search_unit_license_general.ctlActiveLicense.Checked = true;
                // The unit is checkpointed right after its checkbox changes and before the
                // refresh, keeping the new criterion as part of the search state the refresh runs
                // with.
                search_unit_license_general.Checkpoint();

                // The list is refreshed with the active-license filter first, then the session is
                // locked, so the lock applies to the already filtered result.
                formlistvoter.ActionRefresh();
                formlistvoter.LockSession();

                // The window title is set last, after the list is filled and locked.
                formlistvoter.SetWindowTitle("Active Clients");
            }
            finally
            {
                // Closes the progress dialog's container on success and on failure alike, because
                // it sits in finally.
                frmLaunch.formContainer.Close();
            }

            // Returns 0 once setup finishes; failures leave as exceptions rather than as a
            // different return value.
            return 0;
        }


        //-------------------------------------
        public async Task<int> AutoStartSessions_Detail_ActiveClients_Chads(
            object sender,
            EventArgs args)
        {
            // Same sender rule as the plain active-client callback: the sender must be the
            // placeholder's ExtDesk_WindowTreeNode or the cast throws.
            ExtDesk_WindowTreeNode node = (ExtDesk_WindowTreeNode)sender;

            // The progress dialog is shown for this node and closed in the finally block, the same
            // way as in the plain active-client callback.
            ExtDesk_Compact_LaunchAutoSession frmLaunch = new ExtDesk_Compact_LaunchAutoSession(context, OpenWindows, node);
            frmLaunch.LaunchAsModelessDialog();

            try
            {
                // Unlike the plain active-client callback, the layout id here is fixed at 50 for
                // every user, and formMain is cast straight to ExtDesk_Form without going through
                // ValidateImmediate.
                TrlDesk_List_Voter formlistvoter = new(context)
                {
                    formCreator = (ExtDesk_Form)globalDesk.formMain,
                    FormatHeaderId = 50
                };

                // Steps from opening the list through checkpointing the license unit match the
                // plain active-client callback, so both start from the same active-license filter.
                formlistvoter.LaunchAsMDIForm(node);
                TrlDesk_Search_Voter search_voter = (TrlDesk_Search_Voter)formlistvoter.GetSearch();
                TrlDesk_Search_License search_license = search_voter.Searchlicense;
                TrlDesk_SearchUnit_License_General search_unit_license_general = search_license.Searchunitlicensegeneral;
                search_unit_license_general.Prepare_IfNeeded();

                // Turns on the active-license criterion before the attribute filter is added
                // below.
                search_unit_license_general.ctlActiveLicense.Checked = true;
                // Checkpoints the license unit on its own; the attribute unit gets its own
                // checkpoint below.
                search_unit_license_general.Checkpoint();


                // Change the attribute
                ExtDesk_TreeGridNode treegridnode = ((ExtDesk_TreeGridUnit)search_voter.Searchvoterattribute.SearchunitattributeInclude.ctlAttributeSearch).treegridview.FindNode(10557);
                // The node FindNode returns for 10557 in the include-attribute tree grid is
                // checked, which adds an attribute criterion on top of the active-license one; the
                // include unit is then checkpointed separately from the license unit.
                treegridnode.Check(true);
                // Checkpointing the include unit right after the node is checked, and before the
                // refresh, keeps the attribute criterion in the state the refresh uses.
                search_voter.Searchvoterattribute.SearchunitattributeInclude.Checkpoint();




                // Refresh then lock, in the same order as the plain callback, so the locked list
                // carries both the license and attribute criteria.
                formlistvoter.ActionRefresh();
                formlistvoter.LockSession();

                // The title sets this window apart from the plain active-client list, since both
                // can be open at once for some users.
                formlistvoter.SetWindowTitle("Active Clients - Morgan");

            }
            finally
            {
                // Closing in finally means the progress dialog goes away even if the attribute
                // lookup or the refresh throws.
                frmLaunch.formContainer.Close();
            }

            // Returns 0 once setup finishes; failures surface only as exceptions raised from the
            // try block.
            return 0;
        }
    }
}
