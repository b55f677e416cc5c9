/*
 * Menu handlers that each open one preset working window in the desk's MDI area when a window tree
 * node is activated. Every handler casts the sender to the tree node and shows a small modeless
 * launch dialog. It then builds and launches the target list or panel, and closes the launch
 * dialog in a finally block so the dialog goes away even if setup throws. Filtered list handlers
 * keep a fixed order: launch the form, fetch its search, prepare the search unit, tick controls,
 * checkpoint, refresh, then lock the session. The dashboard handler picks the first suitable
 * dashboard from the primary database's dashboard table and returns its id, or 0 when none
 * qualifies; every other handler returns 0.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;
using FecDisclosure;
using System.IO.Compression;
using System.Text.Json;
using System.Threading.Tasks;

namespace TrlDeskNet
{
    public partial class TrlDesk_Form_Menu_AlroLor : TrlDesk_Form_Menu
    {
        /// <summary>
        /// Opens the voter list under format header 41 with one queue checkbox ticked. The JoelFull
        /// handler ticks the same checkbox but uses header 214 and a different title.
        /// </summary>
        public async Task<int> AutoStartSessions_Detail_ActiveLeads(Object sender, EventArgs args)
        {
            // A direct cast, so a sender that is not an ExtDesk_WindowTreeNode throws
            // InvalidCastException before any dialog appears. The node is passed to both the
            // launch dialog and the MDI launch.
            ExtDesk_WindowTreeNode node = (ExtDesk_WindowTreeNode) sender;
            ExtDesk_Compact_LaunchAutoSession frmLaunch = new ExtDesk_Compact_LaunchAutoSession(context, this.OpenWindows, node);
            // The launch dialog is shown before the try, so the finally below only runs once the
            // dialog exists. Because it is modeless, it does not block while the list form is
            // built.
            frmLaunch.LaunchAsModelessDialog();
            try
            {
                TrlDesk_List_Voter formlistvoter = new TrlDesk_List_Voter(context);
                formlistvoter.formCreator = this.globalDesk.formMain;
                // Set before LaunchAsMDIForm so the form is launched with this layout.
                formlistvoter.FormatHeaderId = 41; //Active Leads
                formlistvoter.LaunchAsMDIForm(node);
                // The search object is fetched only after LaunchAsMDIForm. The cast expects the
                // voter list to return a TrlDesk_Search_Voter; any other type throws here, and the
                // finally still closes the launch dialog.
                TrlDesk_Search_Voter search_voter = (TrlDesk_Search_Voter) formlistvoter.GetSearch();
                TrlDesk_Search_License search_license = search_voter.Searchlicense;
                TrlDesk_SearchUnit_License_General search_unit_license_general = search_license.Searchunitlicensegeneral;
                // Runs before any checkbox is touched so the unit's controls are ready when they
                // are set.
                search_unit_license_general.Prepare_IfNeeded();
                    search_unit_license_general.ctlJoelsQueue.Checked = true;
                    // Checkpoint follows the checkbox change, so the state the search unit records
                    // already includes the new filter when the refresh runs.
                    search_unit_license_general.Checkpoint();
                // The refresh runs only after the filter is checkpointed, so the first query
                // carries the queue filter. LockSession follows, so the locked session holds the
                // filtered state.
                formlistvoter.ActionRefresh();
                formlistvoter.LockSession();
                formlistvoter.SetWindowTitle("Active Leads");
            }
            finally
            {
                // Closing here rather than after the try means an exception from any step above
                // still removes the launch dialog before it reaches the caller.
                frmLaunch.formContainer.Close();
            }
            // The method has no await, so it runs synchronously and the caller receives a task
            // already completed with 0.
            return 0;
        }
        /// <summary>
        /// Same steps as the plain Active Leads handler, but it ticks a different queue checkbox
        /// and also the next-operation-due checkbox.
        /// </summary>
        public async Task<int> AutoStartSessions_Detail_ActiveLeads_ChadDue(Object sender, EventArgs args)
        {
            ExtDesk_WindowTreeNode node = (ExtDesk_WindowTreeNode) sender;
            ExtDesk_Compact_LaunchAutoSession frmLaunch = new ExtDesk_Compact_LaunchAutoSession(context, this.OpenWindows, node);
            frmLaunch.LaunchAsModelessDialog();
            try
            {
                TrlDesk_List_Voter formlistvoter = new TrlDesk_List_Voter(context);
                formlistvoter.formCreator = this.globalDesk.formMain;
                formlistvoter.FormatHeaderId = 41; //Active Leads
                formlistvoter.LaunchAsMDIForm(node);
                TrlDesk_Search_Voter search_voter = (TrlDesk_Search_Voter) formlistvoter.GetSearch();
                TrlDesk_Search_License search_license = search_voter.Searchlicense;
                TrlDesk_SearchUnit_License_General search_unit_license_general = search_license.Searchunitlicensegeneral;
                search_unit_license_general.Prepare_IfNeeded();
                // Both checkboxes are set before the single Checkpoint, so they are recorded
                // together and one refresh uses both.
                search_unit_license_general.ctlChadsQueue.Checked = true;
                search_unit_license_general.ctlNextOperationDue.Checked = true;
                search_unit_license_general.Checkpoint();
                formlistvoter.ActionRefresh();
                formlistvoter.LockSession();
                formlistvoter.SetWindowTitle("Active Leads [Dana's Due Today]");
            }
            finally
            {
                frmLaunch.formContainer.Close();
            }
            return 0;
        }
        /// <summary>
        /// Full variant of the previous handler: same header 41 and the same queue checkbox, but
        /// without the due checkbox.
        /// </summary>
        public async Task<int> AutoStartSessions_Detail_ActiveLeads_ChadFull(Object sender, EventArgs args)
        {
            ExtDesk_WindowTreeNode node = (ExtDesk_WindowTreeNode) sender;
            ExtDesk_Compact_LaunchAutoSession frmLaunch = new ExtDesk_Compact_LaunchAutoSession(context, this.OpenWindows, node);
            frmLaunch.LaunchAsModelessDialog();
            try
            {
                TrlDesk_List_Voter formlistvoter = new TrlDesk_List_Voter(context);
                formlistvoter.formCreator = this.globalDesk.formMain;
                formlistvoter.FormatHeaderId = 41; //Active Leads
                formlistvoter.LaunchAsMDIForm(node);
                TrlDesk_Search_Voter search_voter = (TrlDesk_Search_Voter) formlistvoter.GetSearch();
                TrlDesk_Search_License search_license = search_voter.Searchlicense;
                TrlDesk_SearchUnit_License_General search_unit_license_general = search_license.Searchunitlicensegeneral;
                search_unit_license_general.Prepare_IfNeeded();
                    search_unit_license_general.ctlChadsQueue.Checked = true;
                    search_unit_license_general.Checkpoint();
                formlistvoter.ActionRefresh();
                formlistvoter.LockSession();
                formlistvoter.SetWindowTitle("Active Leads [Dana's Full]");
            }
            finally
            {
                frmLaunch.formContainer.Close();
            }
            return 0;
        }
        /// <summary>
        /// Due variant for header 214: the queue checkbox plus the next-operation-due checkbox,
        /// with the startup grid load switched off.
        /// </summary>
        public async Task<int> AutoStartSessions_Detail_ActiveLeads_JoelDue(Object sender, EventArgs args)
        {
            ExtDesk_WindowTreeNode node = (ExtDesk_WindowTreeNode) sender;
            ExtDesk_Compact_LaunchAutoSession frmLaunch = new ExtDesk_Compact_LaunchAutoSession(context, this.OpenWindows, node);
            frmLaunch.LaunchAsModelessDialog();
            try
            {
                TrlDesk_List_Voter formlistvoter = new TrlDesk_List_Voter(context);
                formlistvoter.formCreator = this.globalDesk.formMain;
                formlistvoter.FormatHeaderId = 214; //Active Leads
                // Only this handler turns the startup grid load off before launching. The list is
                // then filled by the ActionRefresh below, after both checkboxes are checkpointed.
                formlistvoter.LoadDataGridAtStartup = false;
                formlistvoter.LaunchAsMDIForm(node);
                TrlDesk_Search_Voter search_voter = (TrlDesk_Search_Voter) formlistvoter.GetSearch();
                TrlDesk_Search_License search_license = search_voter.Searchlicense;
                TrlDesk_SearchUnit_License_General search_unit_license_general = search_license.Searchunitlicensegeneral;
                search_unit_license_general.Prepare_IfNeeded();
                search_unit_license_general.ctlJoelsQueue.Checked = true;
                search_unit_license_general.ctlNextOperationDue.Checked = true;
                search_unit_license_general.Checkpoint();
                formlistvoter.ActionRefresh();
                formlistvoter.LockSession();
                formlistvoter.SetWindowTitle("Active Leads [Robin's Due Today]");
            }
            finally
            {
                frmLaunch.formContainer.Close();
            }
            return 0;
        }
        /// <summary>
        /// Full variant for header 214: only the queue checkbox is ticked, with no due flag and no
        /// change to the startup grid load.
        /// </summary>
        public async Task<int> AutoStartSessions_Detail_ActiveLeads_JoelFull(Object sender, EventArgs args)
        {
            ExtDesk_WindowTreeNode node = (ExtDesk_WindowTreeNode) sender;
            ExtDesk_Compact_LaunchAutoSession frmLaunch = new ExtDesk_Compact_LaunchAutoSession(context, this.OpenWindows, node);
            frmLaunch.LaunchAsModelessDialog();
            try
            {
                TrlDesk_List_Voter formlistvoter = new TrlDesk_List_Voter(context);
                formlistvoter.formCreator = this.globalDesk.formMain;
                formlistvoter.FormatHeaderId = 214; //Active Leads
                formlistvoter.LaunchAsMDIForm(node);
                TrlDesk_Search_Voter search_voter = (TrlDesk_Search_Voter) formlistvoter.GetSearch();
                TrlDesk_Search_License search_license = search_voter.Searchlicense;
                TrlDesk_SearchUnit_License_General search_unit_license_general = search_license.Searchunitlicensegeneral;
                search_unit_license_general.Prepare_IfNeeded();
                    search_unit_license_general.ctlJoelsQueue.Checked = true;
                    search_unit_license_general.Checkpoint();
                formlistvoter.ActionRefresh();
                formlistvoter.LockSession();
                formlistvoter.SetWindowTitle("Active Leads [Robin's Full]");
            }
            finally
            {
                frmLaunch.formContainer.Close();
            }
            return 0;
        }
        /// <summary>
        /// Opens the application error list, which is built with this menu form as well as the
        /// context and has no search unit to configure.
        /// </summary>
        public async Task<int> AutoStartSessions_Detail_ApplicationErrorList(Object sender, EventArgs args)
        {
            ExtDesk_WindowTreeNode node = (ExtDesk_WindowTreeNode) sender;
            ExtDesk_Compact_LaunchAutoSession frmLaunch = new ExtDesk_Compact_LaunchAutoSession(context, this.OpenWindows, node);
            frmLaunch.LaunchAsModelessDialog();
            try
            {
                TrlDesk_Int_List_ApplError listapplerror = new TrlDesk_Int_List_ApplError(context, this);
                listapplerror.LaunchAsMDIForm(node);
                // The date controls are set after LaunchAsMDIForm and before ActionRefresh, so the
                // refresh queries with those dates.
                listapplerror.PrepareAfter_SetDateControlValues();
                listapplerror.ActionRefresh();
                listapplerror.LockSession();
            }
            finally
            {
                frmLaunch.formContainer.Close();
            }
            return 0;
        }
        /// <summary>
        /// Opens the client session list with the client-only checkbox ticked and a preset
        /// logged-in date range, then refreshes and locks it.
        /// </summary>
        public async Task<int> AutoStartSessions_Detail_ClientSession(Object sender, EventArgs args)
        {
            ExtDesk_WindowTreeNode node = (ExtDesk_WindowTreeNode) sender;
            ExtDesk_Compact_LaunchAutoSession frmLaunch = new ExtDesk_Compact_LaunchAutoSession(context, this.OpenWindows, node);
            frmLaunch.LaunchAsModelessDialog();
            try
            {
                TrlDesk_List_ClientSession listclientsession = new TrlDesk_List_ClientSession(context);
                listclientsession.formCreator = this.globalDesk.formMain;
                listclientsession.LaunchAsMDIForm(node);
                TrlDesk_Search_ClientSession searchclientsession = listclientsession.Searchclientsession;
                searchclientsession.Searchunitclientsessiongeneral.ctlClientOnly.Checked = true;
                // Selects the logged-in date range entry by its id, 49906, rather than by its
                // position in the list.
                searchclientsession.Searchunitclientsessiongeneral.ctlDateRangeLoggedIn.ctlDateSelection.SetIndex_Id(49906);
                // Checkpoint comes after both changes and before the refresh, in the same order
                // the voter handlers use.
                searchclientsession.Searchunitclientsessiongeneral.Checkpoint();
                listclientsession.ActionRefresh();
                listclientsession.LockSession();
            }
            finally
            {
                frmLaunch.formContainer.Close();
            }
            return 0;
        }
        /// <summary>
        /// Opens the contacts list with a layout chosen by the signed-in user id, then launches and
        /// locks it with no search filter or explicit refresh.
        /// </summary>
        public async Task<int> AutoStartSessions_Detail_Contacts(Object sender, EventArgs args)
        {
            ExtDesk_WindowTreeNode node = (ExtDesk_WindowTreeNode) sender;
            ExtDesk_Compact_LaunchAutoSession frmLaunch = new ExtDesk_Compact_LaunchAutoSession(context, this.OpenWindows, node);
            frmLaunch.LaunchAsModelessDialog();
            try
            {
                TrlDesk_List_Voter formlistvoter = new TrlDesk_List_Voter(context);
                formlistvoter.formCreator = this.globalDesk.formMain;
                // Three-way choice: user 48883 gets header 215, user 43955 gets 150, and every
                // other user gets 50. For example, user 12345 fails both tests and gets 50.
                if (context.global.UserId == 48883)
                    formlistvoter.FormatHeaderId = 215; //Contacts - POLLSTERS
                else if (context.global.UserId == 43955)
                    formlistvoter.FormatHeaderId = 150; //Contacts - TECH
                else
                    formlistvoter.FormatHeaderId = 50; //Contacts
                formlistvoter.LaunchAsMDIForm(node);
                formlistvoter.LockSession();
                formlistvoter.SetWindowTitle("Contacts");
            }
            finally
            {
                frmLaunch.formContainer.Close();
            }
            return 0;
        }
        /// <summary>
        /// Opens the contributions list, with the search's initial date selection chosen by user id
        /// and no explicit refresh.
        /// </summary>
        public async Task<int> AutoStartSessions_Detail_Contributions(Object sender, EventArgs args)
        {
            ExtDesk_WindowTreeNode node = (ExtDesk_WindowTreeNode) sender;
            ExtDesk_Compact_LaunchAutoSession frmLaunch = new ExtDesk_Compact_LaunchAutoSession(context, this.OpenWindows, node);
            frmLaunch.LaunchAsModelessDialog();
            try
            {
                TrlDesk_List_Contribution formlistcontribution = new TrlDesk_List_Contribution(context);
                formlistcontribution.formCreator = this.globalDesk.formMain;
                // Set before LaunchAsMDIForm, so the search starts with this date choice. User
                // 43955 gets 53691 and every other user gets 49909.
                if (context.global.UserId == 43955)
                    formlistcontribution.Searchcontribution.InitialDateSelection = 53691; //[Tech] Today (Pacific)
                else
                    formlistcontribution.Searchcontribution.InitialDateSelection = 49909;
                formlistcontribution.LaunchAsMDIForm(node);
                formlistcontribution.LockSession();
                formlistcontribution.SetWindowTitle("Contributions");
            }
            finally
            {
                frmLaunch.formContainer.Close();
            }
            return 0;
        }

        /// <summary>
        /// Opens the voter list under header 104 with the active license checkbox ticked. It uses
        /// the same prepare, checkpoint, refresh and lock order as the Active Leads handlers.
        /// </summary>
        public async Task<int> AutoStartSessions_Detail_CustomerRetention(Object sender, EventArgs args)
        {
            ExtDesk_WindowTreeNode node = (ExtDesk_WindowTreeNode) sender;
            ExtDesk_Compact_LaunchAutoSession frmLaunch = new ExtDesk_Compact_LaunchAutoSession(context, this.OpenWindows, node);
            frmLaunch.LaunchAsModelessDialog();
            try
            {
                TrlDesk_List_Voter formlistvoter = new TrlDesk_List_Voter(context);
                formlistvoter.formCreator = this.globalDesk.formMain;
                formlistvoter.FormatHeaderId = 104; //Customer Retention
                formlistvoter.LaunchAsMDIForm(node);
                TrlDesk_Search_Voter search_voter = (TrlDesk_Search_Voter) formlistvoter.GetSearch();
                TrlDesk_Search_License search_license = search_voter.Searchlicense;
                TrlDesk_SearchUnit_License_General search_unit_license_general = search_license.Searchunitlicensegeneral;
                search_unit_license_general.Prepare_IfNeeded();
                    search_unit_license_general.ctlActiveLicense.Checked = true;
                    search_unit_license_general.Checkpoint();
                formlistvoter.ActionRefresh();
                formlistvoter.LockSession();
                formlistvoter.SetWindowTitle("Customer Retention");
            }
            finally
            {
                frmLaunch.formContainer.Close();
            }
            return 0;
        }
        /// <summary>
        /// Finds a dashboard and restores it into a new 800 by 600 pallette panel, then makes that
        /// panel the desk's default pallette. It returns the dashboard id, or 0 when no row
        /// qualifies, and unlike the list handlers it locks no session.
        /// </summary>
        public async Task<int> AutoStartSessions_Detail_Dashboard(Object sender, EventArgs args)
        {
            // Starts at 0, which is also the "not found" result; a qualifying row whose
            // DashboardId is 0 leaves it unchanged in effect and the scan goes on.
            int intDashboardId = 0;
            ExtDesk_WindowTreeNode node = (ExtDesk_WindowTreeNode) sender;
            ExtDesk_Compact_LaunchAutoSession frmLaunch = new ExtDesk_Compact_LaunchAutoSession(context, this.OpenWindows, node);
            frmLaunch.LaunchAsModelessDialog();
            try
            {
                int intRow = 0;
                // Scans the shared dashboard table from row 0. An empty table skips the loop and
                // the method returns 0.
                while (intRow < context.global.sqldatabasePrimary.sqldashboard.dtable.Rows.Count)
                {
                    // GetData loads row intRow into the sqldashboard field objects, so the
                    // IsTemplate, TableType and DashboardId reads below refer to that row.
                    context.global.sqldatabasePrimary.sqldashboard.GetData(intRow);
                    // A row qualifies only if it is not a template and has TableType 0. Example:
                    // rows (template, type 0, id 3), (non-template, type 1, id 5) and
                    // (non-template, type 0, id 7) make the loop skip the first two and stop at id
                    // 7.
                    if (!context.global.sqldatabasePrimary.sqldashboard.IsTemplate.Data
                        && context.global.sqldatabasePrimary.sqldashboard.TableType.Data == 0)
                    {
                        intDashboardId = context.global.sqldatabasePrimary.sqldashboard.DashboardId.Data;
                        // Stops at the first qualifying row with a nonzero id; a qualifying row
                        // with id 0 is passed over.
                        if (intDashboardId != 0) break;
                    }
                    intRow++;
                }
                // Returning from inside the try still runs the outer finally, so the launch dialog
                // closes even when nothing is restored.
                if (intDashboardId == 0) return (0);
                // The panel is sized, prepared and launched into the MDI area with no tree node,
                // all before the dashboard is restored into it.
                ExtDesk_Panel_Pallette panelpallette = new ExtDesk_Panel_Pallette(context);
                panelpallette.Size = new Size(800, 600);
                panelpallette.ShowLastRefreshLabel = true;
                panelpallette.Prepare();
                panelpallette.LaunchAsMDIForm(null);
                    // A separate progress dialog is shown for the duration of the restore and
                    // closed in its own finally.
                    ExtDesk_Compact_Progress compactprogress = new ExtDesk_Compact_Progress(this.context, null, 0);
                    compactprogress.LaunchAsModelessDialog();
                    compactprogress.SetText("Restoring dashboard...");
                    try
                    {
                        panelpallette.Restore(intDashboardId);
                    }
                    finally
                    {
                        // CloseInProgress is set on this dialog before Close, while the launch
                        // dialog is closed without it.
                        compactprogress.formContainer.CloseInProgress = true;
                        compactprogress.formContainer.Close();
                    }
                    // Assigned only after Restore returns. If Restore throws, both dialogs still
                    // close but the default pallette stays unchanged.
                    this.globalDesk.DefaultPallette = panelpallette;
                return (intDashboardId);
            }
            finally
            {
                frmLaunch.formContainer.Close();
            }
        }
        /// <summary>
        /// Opens the database list. Prepare is called before the MDI launch here, and no search or
        /// refresh step follows.
        /// </summary>
        public async Task<int> AutoStartSessions_Detail_Databases(Object sender, EventArgs args)
        {
            ExtDesk_WindowTreeNode node = (ExtDesk_WindowTreeNode) sender;
            ExtDesk_Compact_LaunchAutoSession frmLaunch = new ExtDesk_Compact_LaunchAutoSession(context, this.OpenWindows, node);
            frmLaunch.LaunchAsModelessDialog();
            try
            {
                TrlDesk_Int_List_MetaDatabase listDatabases = new TrlDesk_Int_List_MetaDatabase(context);
                    listDatabases.Prepare();
                listDatabases.LaunchAsMDIForm(node);
                listDatabases.LockSession();
            }
            finally
            {
                frmLaunch.formContainer.Close();
            }
            return 0;
        }
        /// <summary>
        /// Opens the voter list under header 60, filtered through the favorites search unit instead
        /// of the license unit.
        /// </summary>
        public async Task<int> AutoStartSessions_Detail_DataTeam(Object sender, EventArgs args)
        {
            ExtDesk_WindowTreeNode node = (ExtDesk_WindowTreeNode) sender;
            ExtDesk_Compact_LaunchAutoSession frmLaunch = new ExtDesk_Compact_LaunchAutoSession(context, this.OpenWindows, node);
            frmLaunch.LaunchAsModelessDialog();
            try
            {
                TrlDesk_List_Voter formlistvoter = new TrlDesk_List_Voter(context);
                formlistvoter.formCreator = this.globalDesk.formMain;
                formlistvoter.FormatHeaderId = 60; //Data Team
                formlistvoter.LaunchAsMDIForm(node);
                TrlDesk_Search_Voter search_voter = (TrlDesk_Search_Voter) formlistvoter.GetSearch();
                ExtDesk_SearchUnit_Favorite search_unit_favorite = search_voter.searchunitfavorite;
                search_unit_favorite.Prepare_IfNeeded();
                    // Ticks favorite entry 55 by id and checkpoints it, so the refresh below runs
                    // with that favorite selected.
                    search_unit_favorite.ctlFavorite.CheckId(55); //data team
                    search_unit_favorite.Checkpoint();
                formlistvoter.ActionRefresh();
                formlistvoter.LockSession();
                formlistvoter.SetWindowTitle("Data Team");
            }
            finally
            {
                frmLaunch.formContainer.Close();
            }
            return 0;
        }
        /// <summary>
        /// Opens the demo participant list with the main form as creator, then launches and locks
        /// it with no filter or refresh.
        /// </summary>
        public async Task<int> AutoStartSessions_Detail_DemoParticipants(Object sender, EventArgs args)
        {
            ExtDesk_WindowTreeNode node = (ExtDesk_WindowTreeNode) sender;
            ExtDesk_Compact_LaunchAutoSession frmLaunch = new ExtDesk_Compact_LaunchAutoSession(context, this.OpenWindows, node);
            frmLaunch.LaunchAsModelessDialog();
            try
            {
                TrlDesk_Int_List_DemoParticipant listdemoparticipant = new TrlDesk_Int_List_DemoParticipant(context);
                    listdemoparticipant.formCreator = this.globalDesk.formMain;
                    listdemoparticipant.LaunchAsMDIForm(node);
                    listdemoparticipant.LockSession();
            }
            finally
            {
                frmLaunch.formContainer.Close();
            }
            return 0;
        }
        /// <summary>
        /// Same launch-and-lock pattern for the demo list, with the main form as creator.
        /// </summary>
        public async Task<int> AutoStartSessions_Detail_Demos(Object sender, EventArgs args)
        {
            ExtDesk_WindowTreeNode node = (ExtDesk_WindowTreeNode) sender;
            ExtDesk_Compact_LaunchAutoSession frmLaunch = new ExtDesk_Compact_LaunchAutoSession(context, this.OpenWindows, node);
            frmLaunch.LaunchAsModelessDialog();
            try
            {
                TrlDesk_Int_List_Demo listdemo = new TrlDesk_Int_List_Demo(context);
                    listdemo.formCreator = this.globalDesk.formMain;
                    listdemo.LaunchAsMDIForm(node);
                    listdemo.LockSession();
            }
            finally
            {
                frmLaunch.formContainer.Close();
            }
            return 0;
        }



	/// <summary>
	/// Opens the deposits list with the main form as creator and sets the window title after the
	/// session is locked.
	/// </summary>
	public async Task<int> AutoStartSessions_Detail_DepositsList(Object sender, EventArgs args)
	{
	    ExtDesk_WindowTreeNode node = (ExtDesk_WindowTreeNode)sender;
	    ExtDesk_Compact_LaunchAutoSession frmLaunch = new ExtDesk_Compact_LaunchAutoSession(context, this.OpenWindows, node);
	    frmLaunch.LaunchAsModelessDialog();
	    try
	    {
	        TrlDesk_List_Deposit formlistdeposit = new TrlDesk_List_Deposit(context);
	        formlistdeposit.formCreator = this.globalDesk.formMain;
	        formlistdeposit.LaunchAsMDIForm(node);
	        formlistdeposit.LockSession();
	        formlistdeposit.SetWindowTitle("Deposits");
	    }
	    finally
	    {
	        frmLaunch.formContainer.Close();
	    }
	    return 0;
	}

	/// <summary>
	/// Opens the email campaign queue list. Like the error list it receives this menu form, and
	/// Prepare runs before the MDI launch.
	/// </summary>
	public async Task<int> AutoStartSessions_Detail_EmailCampaignQueue(Object sender, EventArgs args)
        {
            ExtDesk_WindowTreeNode node = (ExtDesk_WindowTreeNode) sender;
            ExtDesk_Compact_LaunchAutoSession frmLaunch = new ExtDesk_Compact_LaunchAutoSession(context, this.OpenWindows, node);
            frmLaunch.LaunchAsModelessDialog();
            try
            {
                TrlDesk_Int_List_EmailCampaignQueue listemailcampaignqueue = new TrlDesk_Int_List_EmailCampaignQueue(context, this);
                    listemailcampaignqueue.Prepare();
                listemailcampaignqueue.LaunchAsMDIForm(node);
                listemailcampaignqueue.LockSession();
            }
            finally
            {
                frmLaunch.formContainer.Close();
            }
            return 0;
        }
    }
}
