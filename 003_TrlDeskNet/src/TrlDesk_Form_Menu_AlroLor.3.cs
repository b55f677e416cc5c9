#define TributePeople
#if TBD_TRAILBLAZER_DEVELOPMENT_ACTIVE
#define Development
#else
#define Production
#endif

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.IO;
using System.Threading.Tasks;

using TrlCore;
using ExtCore;
using ExtDeskNet;


namespace TrlDeskNet
    {
    public partial class TrlDesk_Form_Menu_AlroLor : TrlDesk_Form_Menu
        {
        public async Task<int> AutoStartSessions_Detail_ExpiredClients(object sender, EventArgs args)
            {
            ExtDesk_WindowTreeNode node = (ExtDesk_WindowTreeNode)sender;

            ExtDesk_Compact_LaunchAutoSession frmLaunch = new ExtDesk_Compact_LaunchAutoSession(context, base.OpenWindows, node);
            frmLaunch.LaunchAsModelessDialog();
            TrlDesk_List_Voter formlistvoter;
            TrlDesk_Search_Voter search_voter;
            TrlDesk_Search_License search_license;
            TrlDesk_SearchUnit_License_General search_unit_license_general;

            // Look at all licenses that will expire.
            //
            try
                {
                //-----------------------------------
                // Show clients with expired clients check box checked
                //---------------------------------------
                formlistvoter = new TrlDesk_List_Voter(context);
                formlistvoter.formCreator = (ExtDesk_Form)base.globalDesk.formMain;

                if (context.global.UserId == 48883)
                    formlistvoter.FormatHeaderId = 215;
                else
                    formlistvoter.FormatHeaderId = 50; // List Client 50,49 alt
                
                
                formlistvoter.LaunchAsMDIForm(node);
                search_voter = (TrlDesk_Search_Voter)formlistvoter.GetSearch();
                search_license = search_voter.Searchlicense;
                search_unit_license_general = search_license.Searchunitlicensegeneral;
                search_unit_license_general.Prepare_IfNeeded();
                search_unit_license_general.ctlExpiredLicense.Checked = true;
                search_unit_license_general.Checkpoint();
                formlistvoter.ActionRefresh();

                formlistvoter.LockSession();
                formlistvoter.SetWindowTitle("Expired Clients");
                }
            finally
                {
                frmLaunch.formContainer.Close();
                }
            return 0;
            }

        public async Task<int> AutoStartSessions_Detail_JobQueue(object sender, EventArgs args)
            {
            ExtDesk_WindowTreeNode node = (ExtDesk_WindowTreeNode)sender;
            ExtDesk_Compact_LaunchAutoSession frmLaunch = new ExtDesk_Compact_LaunchAutoSession(context, base.OpenWindows, node);
            frmLaunch.LaunchAsModelessDialog();
            try
                {
                TrlDesk_Int_List_JobQueue listjobqueue = new TrlDesk_Int_List_JobQueue(context, this);
                listjobqueue.Prepare();
                listjobqueue.LaunchAsMDIForm(node);
                listjobqueue.LockSession();
                }
            finally
                {
                frmLaunch.formContainer.Close();
                }
            return 0;
            }

        public async Task<int> AutoStartSessions_Detail_Log(object sender, EventArgs args)
            {
            ExtDesk_WindowTreeNode node = (ExtDesk_WindowTreeNode)sender;
            ExtDesk_Compact_LaunchAutoSession frmLaunch = new ExtDesk_Compact_LaunchAutoSession(context, base.OpenWindows, node);
            frmLaunch.LaunchAsModelessDialog();
            try
                {
                TrlDesk_List_Log formlistlog = new TrlDesk_List_Log(context);
                formlistlog.formCreator = (ExtDesk_Form)base.globalDesk.formMain;
                formlistlog.Searchlog.InitialDateRangeSelection = (int)ExtCore_Enum_DateFilter.Today;
                formlistlog.LaunchAsMDIForm(node);

                bool s = false;

                formlistlog.LockSession();
                formlistlog.SetWindowTitle("Log");
                }
            finally
                {
                frmLaunch.formContainer.Close();
                }
            return 0;
            }

        public async Task<int> AutoStartSessions_Detail_OverdueInvoices(object sender, EventArgs args)
            {
            ExtDesk_WindowTreeNode node = (ExtDesk_WindowTreeNode)sender;

            ExtDesk_Compact_LaunchAutoSession frmLaunch = new ExtDesk_Compact_LaunchAutoSession(context, base.OpenWindows, node);
            frmLaunch.LaunchAsModelessDialog();

            try
                {
                TrlDesk_List_PledgeDetail formlistpledgedetail = new TrlDesk_List_PledgeDetail(context);
                formlistpledgedetail.formCreator = (ExtDesk_Form)base.globalDesk.formMain;
                formlistpledgedetail.LaunchAsMDIForm(node);
                formlistpledgedetail.LockSession();
                formlistpledgedetail.SetWindowTitle("Overdue Invoices");
                }
            finally
                {
                frmLaunch.formContainer.Close();
                }
            return 0;
            }

        public async Task<int> AutoStartSessions_Detail_Product(object sender, EventArgs args)
            {
            ExtDesk_Global globalDesk = ((ExtCore_Context)context).GlobalDesk();
            ExtDesk_WindowTreeNode node = (ExtDesk_WindowTreeNode)sender;

            ExtDesk_Compact_LaunchAutoSession frmLaunch = new ExtDesk_Compact_LaunchAutoSession(context, base.OpenWindows, node);
            frmLaunch.LaunchAsModelessDialog();
            try
                {
                TrlDesk_Int_List_Product listproduct = new TrlDesk_Int_List_Product(context, (ExtDesk_Form)globalDesk.formMain);
                listproduct.LaunchAsMDIForm(node);
                listproduct.LockSession();
                }
            finally
                {
                frmLaunch.formContainer.Close();
                }
            return 0;
            }

        public async Task<int> AutoStartSessions_Detail_SmsCampaignQueue(object sender, EventArgs args)
            {
            ExtDesk_WindowTreeNode node = (ExtDesk_WindowTreeNode)sender;
            ExtDesk_Compact_LaunchAutoSession frmLaunch
                = new ExtDesk_Compact_LaunchAutoSession(context, base.OpenWindows, node);
            frmLaunch.LaunchAsModelessDialog();

            try
                {
                var listsmscampaignqueue = new TrlDesk_List_SmsCampaignQueue(context, this);
                listsmscampaignqueue.Prepare();
                listsmscampaignqueue.LaunchAsMDIForm(node);
                listsmscampaignqueue.LockSession();
                }
            finally
                {
                frmLaunch?.formContainer.Close();
                }
            return 0;
            }

        public async Task<int> AutoStartSessions_Detail_SqlBackup(object sender, EventArgs args)
            {
            ExtDesk_WindowTreeNode node = (ExtDesk_WindowTreeNode)sender;

            ExtDesk_Compact_LaunchAutoSession frmLaunch = new ExtDesk_Compact_LaunchAutoSession(context, base.OpenWindows, node);
            frmLaunch.LaunchAsModelessDialog();
            try
                {
                TrlDesk_List_SqlBackup listjSqlBackup = new TrlDesk_List_SqlBackup(context);
                listjSqlBackup.Prepare();
                listjSqlBackup.LaunchAsMDIForm(node);
                listjSqlBackup.LockSession();
                }
            finally
                {

                frmLaunch.formContainer.Close();
                }
            return 0;
            }

        public async Task<int> AutoStartSessions_Detail_SupportChat(object sender, EventArgs args)
            {
            ExtDesk_Global globalDesk = ((ExtCore_Context)context).GlobalDesk();
            ExtDesk_WindowTreeNode node = (ExtDesk_WindowTreeNode)sender;

            ExtDesk_Compact_LaunchAutoSession frmLaunch = new ExtDesk_Compact_LaunchAutoSession(context, base.OpenWindows, node);
            frmLaunch.LaunchAsModelessDialog();
            try
                {
                await TrlDesk_ChatSupport.CreateChatSession(sender,args,node);
                }
            finally
                {
                frmLaunch.formContainer.Close();
                }
            return 0;
            }

        public async Task<int> AutoStartSessions_Detail_Task(object sender, EventArgs args)
            {
            ExtDesk_WindowTreeNode node = (ExtDesk_WindowTreeNode)sender;

            ExtDesk_Compact_LaunchAutoSession frmLaunch = new ExtDesk_Compact_LaunchAutoSession(context, base.OpenWindows, node);
            frmLaunch.LaunchAsModelessDialog();

            try
                {
                TrlDesk_List_Task listtask = new TrlDesk_List_Task(context, (ExtDesk_Form)base.globalDesk.formMain);
                listtask.LaunchAsMDIForm(node);
                listtask.LockSession();
                }
            finally
                {
                frmLaunch.formContainer.Close();
                }
            return 0;
            }

        public async Task<int> AutoStartSessions_Detail_TimeLog(object sender, EventArgs args)
            {
            ExtDesk_WindowTreeNode node = (ExtDesk_WindowTreeNode)sender;

            ExtDesk_Compact_LaunchAutoSession frmLaunch = new ExtDesk_Compact_LaunchAutoSession(context, base.OpenWindows, node);
            frmLaunch.LaunchAsModelessDialog();

            try
                {
                TrlDesk_List_TimeLog listtimelog = new TrlDesk_List_TimeLog(context, (ExtDesk_Form)base.globalDesk.formMain);
                listtimelog.LaunchAsMDIForm(node);

                listtimelog.PrepareAfter_SetDateControlValues();
                listtimelog.ActionRefresh();
                listtimelog.LockSession();
                listtimelog.RefreshClockInStatus();

                }
            finally
                {
                frmLaunch.formContainer.Close();
                }
            return 0;
            }

        public async Task<int> AutoStartSessions_Detail_Tweet(object sender, EventArgs args)
            {
            ExtDesk_WindowTreeNode node = (ExtDesk_WindowTreeNode)sender;

            ExtDesk_Compact_LaunchAutoSession frmLaunch = new ExtDesk_Compact_LaunchAutoSession(context, base.OpenWindows, node);
            frmLaunch.LaunchAsModelessDialog();

            try
                {
                TrlDesk_List_Tweet listtweet = new TrlDesk_List_Tweet(context);
                listtweet.LaunchAsMDIForm(node);

                listtweet.LockSession();
                }
            finally
                {
                frmLaunch.formContainer.Close();
                }
            return 0;
            }

        public override void CreateLogonLabel()
            {
            ExtDesk_Label label;
            ExtDesk_LinkLabel linklabel;
            ExtCore_SqlDatabase db = context.global.sqldatabasePrimary;

            label = new ExtDesk_Label(context);
            linklabel = new ExtDesk_LinkLabel(context);

            label.Text = "Logon = ";
            label.Top = ControlButtonTop + 4;
            label.Left = 5;
            label.Width = 50;
            label.AnchorBottomLeft();
            this.Controls.Add(label);

            linklabel.Text = "";
            if (context.global.Developer)
                linklabel.Text = "[" + db.DataSource + "/" + db.DatabaseNameProperty + "] ";
            linklabel.Text += context.global.LogonName;
            linklabel.Top = label.Top;
            linklabel.Left = label.Left + label.Width;
            linklabel.AnchorBottomLeft();
            this.Controls.Add(linklabel);
            linklabel.RegisterLinkClicked(OnClick_LogonUser);
            }

        public override void CreateMenuStrip_User()
            {
            }

        public void GarbageCollect()
            {
            GC.Collect();
            }

        public Size GetMdiClientSize()
            {
            MdiClient mdiclient =  globalDesk.MdiClient;
            return mdiclient.ClientSize;
            }

        public Rectangle GetWindowArea()
            {
            return this.Bounds;
            }

        public FormWindowState GetWindowState()
            {
            return WindowState;
            }

        public void Int_OnClick_FixPollQ_A(System.Object sender, System.EventArgs evArgs)
            {
            ExtCore_SqlConn sqlconn = null;
            TrlCore_SqlTable_VoterPoll sqltableq = new TrlCore_SqlTable_VoterPoll(context, true);
            TrlCore_SqlTable_VoterPoll sqltableqsort = new TrlCore_SqlTable_VoterPoll(context, true);
            TrlCore_SqlTable_VoterPollAnswer sqltablea = new TrlCore_SqlTable_VoterPollAnswer(context, true);

            sqltablea.strOrder = sqltablea.VoterId.SqlColName;
            sqltablea.SqlLoad();

            sqltableq.strOrder = sqltableq.VoterId.SqlColName;
            sqltableq.SqlLoad();

            bool found = false;
            int newidvalue = 0;
            int oldidvalue = 0;

            // Begin transaction and go through all of the poll answers, adding
            // a poll row for each client whose answers have no poll row yet.
            //
            sqltableq.BeginAuditTran(ref sqlconn,0,0,"Fixed Orphaned Q and A: Set Poll");

            ExtDesk_Compact_Progress frmprogress = new ExtDesk_Compact_Progress(context, this, sqltablea.dtable.Rows.Count);
            frmprogress.Launch();
            frmprogress.SetText("Beginning Correction");
            for (int i = 0; i < sqltablea.dtable.Rows.Count; i++)
                {
                sqltablea.GetData(i);
                frmprogress.Step();
                ExtCore_Application.DoEvents(context);
                frmprogress.Refresh();

                newidvalue = sqltablea.VoterId.Data;
                if (newidvalue == oldidvalue) continue;
                oldidvalue = sqltablea.VoterId.Data;

                found = false;
                for (int j = 0; j < sqltableq.dtable.Rows.Count; j++)
                    {
                    found = false;
                    sqltableq.GetData(j);
                    if (sqltablea.VoterId.Data == sqltableq.VoterId.Data)
                        {
                        found = true;
                        break;
                        }
                    }
                if (found) continue;

                // We did not find the q table already filled in.
                // We must fill it in with the value from this answer.
                //
                sqltableqsort.SqlInitialize();
                sqltableqsort.VoterId.Data = sqltablea.VoterId.Data;
                sqltableqsort.PollId.Data = sqltablea.PollId.Data;
                sqltableqsort.SqlInsert(sqlconn);
                }
            frmprogress.Close();

            // End Transaction
            sqltableq.CommitAuditTran(ref sqlconn);
            }

        void Int_OnClickClass(System.Object sender, System.EventArgs evArgs)
            {
            ExtDesk_Panel_List panel = new TrlDesk_Int_List_Class(context, this);
            CallDialogDepending(panel);
            }

        void Int_OnClickEmployee(System.Object sender, System.EventArgs evArgs)
            {
            ExtDesk_Panel_List panel = new TrlDesk_Int_List_Employee(context, this);
            panel.LaunchAsMDIForm(true, null);
            }

        void Int_OnClickProduct(System.Object sender, System.EventArgs evArgs)
            {
            ExtDesk_Panel_List panel = new TrlDesk_Int_List_Product(context, this);
            panel.LaunchAsMDIForm(true, null);
            }

        void Int_OnClickSoftErrors(System.Object sender, System.EventArgs evArgs)
            {
            try
                {
                ExtDesk_Panel_List panel = new TrlDesk_Int_List_ApplError(context, this);
                panel.LaunchAsMDIForm(true, null);
                }
            catch (Exception e)
                {
                ProcessException(e);
                }
            }

        public void OnClick_Calendar(System.Object sender, System.EventArgs evArgs)
            {
            if (context.global.IsInternalMarketingMode)
                {
                FormCalendar.formContainer.Show();
                FormCalendar.formContainer.Activate();
                ctlOpenWindows.SelectedNode = TreeNodeCalendar;
                return;
                }

            bool s = false;
            bool reportready = false;
            TrlDesk_Card_Calendar formcalendar =
                new TrlDesk_Card_Calendar(context, this);
            formcalendar.Prepare();
            formcalendar.LaunchAsMDIForm(null);
            }

        public void OnClick_Calendar_Syncfusion(System.Object sender, System.EventArgs evArgs)
            {
            ExtDesk_TreeNode node;

            bool b = false;
            FormCalendarSyncfusion = new TrlDesk_Card_Calendar_Syncfusion(context, this);
            FormCalendarSyncfusion.Prepare();
            FormCalendarSyncfusion.LaunchAsMDIForm(null);
            if (context.global.IsInternalMarketingMode)
                {
                FormCalendarSyncfusion.Locked = true;
                FormCalendarSyncfusion.Button_Cancel.Enabled = false;
                }
            else
                {
                FormCalendarSyncfusion.formContainer.WindowState = FormWindowState.Maximized;
                }

            if (FormCalendarSyncfusion.formContainer == null)
                {
                FormCalendarSyncfusion.LaunchAsMDIForm(null);
                return;
                }

            FormCalendarSyncfusion.formContainer.Show();
            FormCalendarSyncfusion.formContainer.Activate();

            if (FormCalendarSyncfusion.formContainer.WindowTreeNode == null)
                {
                node = OpenWindows.Insert(FormCalendarSyncfusion.formCreator, this);
                node.SetImage(FormCalendarSyncfusion.TreeNodeImage);
                }
            else
                {
                ctlOpenWindows.SelectedNode = FormCalendarSyncfusion.formContainer.WindowTreeNode;
                }

            FormCalendarSyncfusion.RefreshData();
            }

        public void OnClick_ContributionsBatch(System.Object sender, System.EventArgs evArgs)
            {
            }

        public void OnClick_ContributionTest(System.Object sender, EventArgs evArgs)
            {
            string errormessage;

            ExtCore_CreditCard credo = new ExtCore.Extension.ExtCore_CreditCard_ICSAccess(context);
            credo.TestOnly = true;
            credo.AuthorizeLoginID = "YOUR_LOGIN_ID";
            credo.AuthorizePassword = "YOUR_PASSWORD";
            credo.AuthorizeTransKey = "";

            credo.FirstName = "John";
            credo.LastName = "Smith";
            credo.Address1 = "123 Sample Street";
            credo.City = "Minneapolis";
            credo.State = "MN";
            credo.Zip = "55404";
            credo.NationCode = "US";
            credo.Description = "Product Purchase";

            credo.CardNumber = "4111111111111111";
            credo.SetCreditCardDate("09", "10");
            credo.CardCVVCode = "123";
            decimal a = Decimal.Parse("4.9500");
            credo.Amount = a;
            bool success = credo.ValidateCard(out errormessage);
            ExtDesk_Compact_MessageBox.Launch(context, "AUTH=" + success + "\nMESS=" + errormessage + "\nERROR=" + credo.Result_ErrorDesc, null);
            }

        public static void OnClick_DashBoard_New(ExtDesk_TreeNode treenode)
            {
            TrlCore_Context context = (TrlCore_Context)treenode.context;
            ExtDesk_Global globalDesk = ((ExtCore_Context)context).GlobalDesk();
            TrlDesk_Compact_CreateDashboard formcreatedashboard
                = new TrlDesk_Compact_CreateDashboard(context, null);
            formcreatedashboard.LaunchAsModalDialog();
            try
                {
                if (formcreatedashboard.DialogResult == DialogResult.Cancel)
                    return;
                ExtDesk_TreeNode nodedashboards = null;
                ExtDesk_TreeNode noderesult = null;

                if (formcreatedashboard.sqldashboardsave.IsTemplate.Data == false)
                    {
                    nodedashboards = (ExtDesk_TreeNode)treenode.TagAlternate;
                    noderesult = nodedashboards.Create(formcreatedashboard.sqldashboardsave.Name.Text,
                        OnClick_DashBoard_OpenExisting, formcreatedashboard.sqldashboardsave.DashboardId.Data, ExtDesk_Icon.views16);
                    }

                
                // Reload the object
                //
                ExtDesk_Panel_Pallette panel = new ExtDesk_Panel_Pallette(context);
                panel.Size = new System.Drawing.Size(800, 600);
                bool b = true;
                panel.ShowLastRefreshLabel = b;
                panel.Prepare();

                panel.TreeNode = noderesult;
                panel.Restore(formcreatedashboard.sqldashboardsave.DashboardId.Data);
                panel.DashBoardTitle = formcreatedashboard.sqldashboardsave.Name.Text;
                panel.LaunchAsMDIForm(null);
                globalDesk.DefaultPallette = panel;
                }
            finally
                {
                formcreatedashboard.FreeResources();
                }
            return;
            }

        public static async Task<int> OnClick_DashBoard_OpenExisting(ExtDesk_TreeNode treenode)
            {
            TrlCore_Context context = (TrlCore_Context)treenode.context;
            ExtDesk_Global globalDesk = ((ExtCore_Context)context).GlobalDesk();

            int intId = (int)treenode.TagAlternate;

            ExtDesk_Form form = context.GlobalDesk().FindWindow_Dashboard(intId);
            if (form != null)
                {
                form.Activate();
                return 0;
                }

            ExtDesk_Panel_Pallette panelpallette = new ExtDesk_Panel_Pallette(context);
            panelpallette.Size = new System.Drawing.Size(800, 600);
            bool b = true;
            panelpallette.ShowLastRefreshLabel = b;
            panelpallette.Prepare();
            panelpallette.TreeNode = treenode;
            panelpallette.LaunchTitle = treenode.Text;
            panelpallette.Text = treenode.Text;
            panelpallette.LaunchAsMDIForm(null);

            ExtDesk_Compact_Progress progress = new ExtDesk_Compact_Progress(context, null, 0);
            progress.LaunchAsModelessDialog();
            progress.SetText("Restoring dashboard...");
            try
                {
                await panelpallette.Restore(intId);
                }
            finally
                {
                progress.formContainer.CloseInProgress = true;
                progress.formContainer.Close();
                }
            globalDesk.DefaultPallette = panelpallette;
            return 0;
            }

        public void OnClick_DashBoard_OpenFromNavBar(System.Object sender, MouseEventArgs mouseeventargs)
            {
            ExtDesk_Form form, form_target = null;
            ExtDesk_Form formparent = globalDesk.MdiParent;

            if (mouseeventargs.Button != MouseButtons.Left) return;

            // At this point, we will look for the Dashboards window and activate it
            // if it is already created.

            for (int i = 0; i < formparent.MdiChildren.Length; i++)
                {
                form = (ExtDesk_Form)formparent.MdiChildren[i];
                if (form.panelform is ExtDesk_Panel_Pallette)
                    {
                    form_target = form;
                    break;
                    }
                }

            if (form_target != null)
                {
                form_target.Activate();
                }
            }

        public override void OnClick_DeleteReportPreferences(System.Object sender, System.EventArgs evArgs)
            {
            TrlDesk_Compact_DeleteReportPreferences form
                = new TrlDesk_Compact_DeleteReportPreferences(context, this);
            form.LaunchAsModalDialog();
            form.FreeResources();
            }
        }
    }
