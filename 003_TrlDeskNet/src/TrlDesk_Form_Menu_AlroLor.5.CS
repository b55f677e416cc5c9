using System;
using System.Diagnostics;
using System.Drawing;
using System.Web;
using System.Windows.Forms;

using ExtCore;
using TrlCore;
using ExtDeskNet;




using Microsoft.VisualBasic;
using Microsoft.Web.WebView2.Core;
using System.Text.Json;
using Janus.Windows.CalendarCombo;



namespace TrlDeskNet
{
   //--+---1----+----2----+----3----+----4----+----5----+----6----+----7----+----8----+----9----+----0----+----1----+----2----+----3----+----4---+
   public partial class TrlDesk_Form_Menu_AlroLor : TrlDesk_Form_Menu
   {
      public override void PrepareControls_Menu_Standard (ExtDesk_NavigateBar navigatebar)
      {
         // Top level containers.
         context.global.HideReminders = true;
         this.ctlSplitter1.Size = new Size(4, 4);
  
         // Docked to top, 1 of 2 menu parts, 300 px.
         // Contains a treeview of all apps.
         this.ctlPanelColumn1 = new ExtDesk_Panel(context);
         this.ctlPanelColumn1.BorderStyle = BorderStyle.None;
         this.ctlPanelColumn1.Dock = DockStyle.Fill;
         this.ctlPanelColumn1.Top = 26;

         // Docked to top, 2 of 2 menu parts.
         // Contains a treeview of open windows.
         this.ctlSplitter2 = new ExtDesk_Splitter(context, false);
         this.ctlSplitter2.Location = new Point(225, 0);
         this.ctlSplitter2.Dock = DockStyle.Top;
         this.ctlSplitter2.Name = "splitter2";
         this.ctlSplitter2.Size = new Size(6, 6);
         this.ctlSplitter2.TabIndex = 1;
         this.ctlSplitter2.TabStop = false;


         // Tree menu.
         // Standard pick menu.
         this.ctlTreeMenu = new ExtDesk_TreeView(context);
         this.ctlTreeMenu.ItemHeight = 18;
         this.ctlTreeMenu.BorderStyle = BorderStyle.None;
         this.ctlTreeMenu.Dock = DockStyle.Fill;
         this.ctlTreeMenu.LinkOnSingleClick = true;
         this.ctlTreeMenu.HideSelection = true;
         this.ctlTreeMenu.HideSelection = true;

         // Application tasks container.
         this.ctlCollapse1 = new ExtDesk_Panel_CollapseContainer(context);
         this.ctlCollapse1.Prepare ();
         this.ctlCollapse1.HeaderText = "Tasks";
         this.ctlCollapse1.Dock = DockStyle.Top;
         this.ctlCollapse1.Width = 225;
         this.ctlCollapse1.Height = 345;

     
         if (context.global.IsInternalMarketingMode) this.ctlCollapse1.HeightAsFraction = ExtCore_User.GetRegistryDecimal(context, ExtUser_Registry.TrlDesk_Menu_Tree_Task_Height_ElectInc, .5M);
         else this.ctlCollapse1.HeightAsFraction = ExtCore_User.GetRegistryDecimal(context, ExtUser_Registry.TrlDesk_Menu_Tree_Task_Height, .6M);
        
         
         this.ctlCollapse1.OpenPanelMainLayout();
         this.ctlCollapse1.PanelBody.Layout_Panel.AddControl(this.ctlTreeMenu);

         this.ctlCollapse1.Delegate_Expanded = new ExtDesk_Delegate_CollapseContainer(this.OnPanelsExpanded);
         this.ctlCollapse1.Delegate_Collapsed = new ExtDesk_Delegate_CollapseContainer(this.OnPanelsCollapsed);

         // Standard window command toolstrip 
         this.ToolstrippanelCurrent = new ExtDesk_ToolStripPanel(context);
         this.ToolstrippanelCurrent.Dock = DockStyle.Top;

         this.ToolstripCurrent = new ExtDesk_ToolStrip(context);
         this.ToolstripCurrent.Dock = DockStyle.Top;
         this.ToolstripCurrent.GripStyle = ToolStripGripStyle.Hidden;
         this.ToolstrippanelCurrent.Controls.Add(this.ToolstripCurrent);
         this.ToolstripCurrent.AddButton(null, "Maximize windows to full size. ---", ExtDesk_Icon.window_16, this.OnClick_MdiMaximize);
         this.ToolstripCurrent.AddButton(null, "Restore windows to non-maximized size.", ExtDesk_Icon.show16, this.OnClick_MdiRestore);
         this.ToolstripCurrent.AddButton(null, "Arrange windows in a cascaded layout.", ExtDesk_Icon.mdi_cascade16, this.OnClick_MdiCascade);
         this.ToolstripCurrent.AddButton(null, "Arrange windows vertically.", ExtDesk_Icon.mdi_tilevert16, this.OnClick_MdiTileV);
         this.ToolstripCurrent.AddButton(null, "Arrange windows horizontally.", ExtDesk_Icon.mdi_tilehztl16, this.OnClick_MdiTileH);
         this.ToolstripCurrent.AddSeparator();
         this.ToolstripCurrent.AddButton(null, "Close active window.", ExtDesk_Icon.close_window_16, this.OnClick_MdiClose);
          
         // Open window containers.
         this.ctlOpenWindows = new ExtDesk_WindowTreeView(context);
         this.ctlOpenWindows.ItemHeight = 18;
         this.ctlOpenWindows.BorderStyle = BorderStyle.None;
         this.ctlOpenWindows.Dock = DockStyle.Fill;
         this.ctlOpenWindows.LinkOnSingleClick = true;
         this.ctlOpenWindows.HideSelection = false;
         this.ctlOpenWindows.RegisterDragDrop(new DragEventHandler(this.OnDragDrop));
         this.ctlOpenWindows.RegisterDragEnter(new DragEventHandler(this.OnDragEnter));
         this.ctlOpenWindows.RegisterDragOver(new DragEventHandler(this.OnDragOver));
         this.ctlOpenWindows.Extension.PerformLockProcessing = false;
         this.ctlOpenWindows.RegisterTreeNodeMouseClick(this.OnTreeNodeMouseClick_OpenWindows);
         this.ctlOpenWindows.RegisterKeyPress(OnKeyPress_TreeCurrent);
         this.ctlOpenWindows.RegisterKeyDown(OnKeyDown_TreeCurrent);
         this.ctlOpenWindows.RegisterKeyUp(OnKeyUp_TreeCurrent);
 
         // Disable context menu for this particular tree on the menu form.
         this.ctlOpenWindows.ContextMenuStrip = null;


         // Open window containers.
         this.ctlCollapse2 = new ExtDesk_Panel_CollapseContainer(context);
         this.ctlCollapse2.Prepare ();
         this.ctlCollapse2.HeaderText = "Open Windows";
        // Reminders are hidden, so size this panel to fill up the remaining space.
         if (context.global.HideReminders) 
         {
            this.ctlCollapse2.Dock = DockStyle.Fill;
            this.ctlCollapse2.Width = 225;
         }
         else // Set the panel size and use a splitter to be able to resize between this panel and the reminder panel (NOT BEING USED CURRENTLY).
         {
            this.ctlCollapse2.Dock = DockStyle.Top;
            this.ctlCollapse2.Width = 225;
            this.ctlCollapse2.Height = 175;
        }
         if (context.global.IsInternalMarketingMode) this.ctlCollapse2.HeightAsFraction = ExtCore_User.GetRegistryDecimal (this.context, ExtUser_Registry.TrlDesk_Menu_Tree_Window_Height_ElectInc, .3m);
         else this.ctlCollapse2.HeightAsFraction = ExtCore_User.GetRegistryDecimal (this.context, ExtUser_Registry.TrlDesk_Menu_Tree_Window_Height, .2m);
        
         this.ctlCollapse2.OpenPanelMainLayout();
         this.ctlCollapse2.PanelBody.Layout_Panel.AddControl(this.ctlOpenWindows);
         this.ctlCollapse2.PanelBody.Layout_Panel.AddControl(this.ToolstripCurrent);

         // Only prepare this if we've added a third panel in the form.
         if (!context.global.HideReminders)
         {
            this.ctlSplitter3 = new ExtDesk_Splitter(context, false);
            this.ctlSplitter3.Location = new Point(225, 0);
            this.ctlSplitter3.Dock = DockStyle.Top;
            this.ctlSplitter3.Name = "splitter3";
            this.ctlSplitter3.Size = new Size(6, 6);
            this.ctlSplitter3.TabIndex = 1;
            this.ctlSplitter3.TabStop = false;
         }

         ToolStrip_Menu = new ExtDesk_ToolStrip(context);
         ToolStrip_Menu.Dock = DockStyle.Top;
         ToolStrip_Menu.GripStyle = ToolStripGripStyle.Hidden;
         Button_ShowAllModes = ToolStrip_Menu.AddButton(null, "Show both Tasks Menu and Open Windows list.", ExtDesk_Icon.menubar_16x16, OnClick_Menu_ShowAllModes);
         Button_ShowAllModes.Checked = true;
         ToolStrip_Menu.AddSeparator();
         Button_ShowApplictions = ToolStrip_Menu.AddButton(null, "Show application menu.", ExtDesk_Icon.tree16, OnClick_Menu_ShowApplictions);
         Button_ShowApplictions.Checked = false;
         Button_ShowOpenWindows = ToolStrip_Menu.AddButton(null, "Show open window list.", ExtDesk_Icon.mdi_cascade16, OnClick_Menu_ShowOpenWindows);
         Button_ShowOpenWindows.Checked = false;
         if (!context.global.HideReminders)
         {
            Button_ShowReminders = ToolStrip_Menu.AddButton(null, "Show reminders.", ExtDesk_Icon.timer16, OnClick_Menu_ShowReminders);
            Button_ShowReminders.Checked = false;
         }
         

         // Parent panel.
         this.ctlPanelColumn1.Controls.Add(this.ctlCollapse2);
         this.ctlCollapse2.IsCollapsable = false;

         // Add controls to column1.
         this.ctlPanelColumn1.Controls.Add(this.ctlSplitter2);
         this.ctlPanelColumn1.Controls.Add(this.ctlCollapse1);
         this.ctlCollapse1.IsCollapsable = false;
         this.ctlPanelColumn1.Controls.Add(this.ToolStrip_Menu);
         this.ctlPanelColumn1.BackColor = Color.White;


         // Create navigation bar button - default, selected.
         // Where caption and image property can be set at runtime.
         this.nvbMenu = new ExtDesk_NavigateBarButton(context, "Application Menu");
         this.nvbMenu.Enabled = true;
         this.nvbMenu.Visible = true;
         this.nvbMenu.RelatedControl = this.ctlPanelColumn1;
         this.nvbMenu.IsSelected = true;
         this.nvbMenu.Width = 225;
         this.nvbMenu.IsShowCaption = true;
         this.nvbMenu.IsShowCaptionDescription = false;
         this.nvbMenu.IsShowCaptionImage = false;
         this.nvbMenu.IsShowCollapseScreenCaption = true;
         navigatebar.NavigateBarButtons.Add (this.nvbMenu);

         this.SetMenuHeightsUsingPercentages();
      }

      public void PrepareControls_Tree_AllAppModes ()
      {
         TrlCore_SqlTable_Committee committee = this.context.global.sqlcommitteeLogon;
        
         this.ctlOpenWindows.AddImage (ExtDesk_Icon.folder_closed16);


         this.PrepareControls_Tree_Menu(this.ctlTreeMenu);
      }



      /// <summary>
      /// Preprae the standard menu control on the menu form.
      /// </summary>
      /// <param name="treeView"></param>
      public void PrepareControls_Tree_Menu (ExtDesk_TreeView treeView)
      {
         ExtDesk_TreeNode treenodeBase;

         bool pollingEnabled = false;
         if(context.global.PollingModuleActive) {
            pollingEnabled = this.SqlTable_Committee.isPollingOn.Data;
         
            if(context.global.ApplMode == 43957 || context.global.ApplMode == 44182)
            {
               context.global.Preference_ShowPoll = true;
               pollingEnabled = context.global.Preference_ShowPoll;
            } else context.global.Preference_ShowPoll = pollingEnabled;
         }

         this.TreeView = treeView;

         this.TreeView.Nodes.Clear();
         this.TreeView.AddImage(ExtDesk_Icon.folder_closed16);
         this.TreeView.BeginUpdate();
         try
         {
            if (context.global.DashboardModuleActive)
            {
               this.TreeNodeDashboard = this.TreeView.CreateGroup("Dashboard", ExtDesk_Icon.views16);
               this.PrepareControls_Tree_Dashboard(this.TreeNodeDashboard);
               this.TreeNodeDashboard.Collapse();
            }

            treenodeBase = TreeView.CreateGroup(context.global.GetCommitteeLabel(), ExtDesk_Icon.generator16);
            treenodeBase.Expand();

            this.PrepareControls_Tree_Committee(treenodeBase);

            if (context.global.CalendarModuleActive || context.global.TaskManagementModuleActive || context.global.TimeManagementModuleActive)
            {
               if (context.global.AllowRead_Calendar)
               {
                  treenodeBase = TreeView.CreateGroup("Calendar/Tasks", ExtDesk_Icon.user16b);
                  this.PrepareControls_Tree_Calendar(treenodeBase);
               }
            }
            else
            {
               if (context.global.EventManagementModuleActive)
               {
                  treenodeBase = TreeView.CreateGroup("Events", ExtDesk_Icon.user16b);
                  this.PrepareControls_Tree_Calendar(treenodeBase);
               }
               else this.PrepareControls_Tree_Calendar(treenodeBase);
            }
            if (context.global.CanvassingModuleActive)
            {
               if (context.global.AllowMassUpdate)
               {
                  treenodeBase = TreeView.CreateGroup("Canvassing", ExtDesk_Icon.group_user16);
                  this.PrepareControls_Tree_Canvassing(treenodeBase);
               }
            }

            if (context.global.AllowRead_Voter)
            {
               treenodeBase = TreeView.CreateGroup(context.global.VoterTitle, ExtDesk_Icon.group_user16);
               treenodeBase.Expand();
               this.PrepareControls_Tree_Voter(treenodeBase);
            }

            if (context.global.PollingModuleActive)
            {
               if (context.global.AllowRead_Poll & pollingEnabled)
               {
                  treenodeBase = TreeView.CreateGroup("Polling", ExtDesk_Icon.telephone_16);
                  this.PrepareControls_Tree_Polling(treenodeBase);
               }
            }
            if (!this.SqlTable_Committee.ElectIncLimitedVersion.Data)
            {
               if (context.global.EmailCampaignModuleActive)
               {
                  if (context.global.AllowBroadcast || context.global.AllowTextBroadcast)
                  {
                     treenodeBase = TreeView.CreateGroup("Communications", ExtDesk_Icon.sent_mail16);
                     this.PrepareControls_Tree_Communications(treenodeBase);
                  }
               }
               if (!context.global.IsInternalMarketingGroup)
               {
                  if (context.global.FinancialModuleActive)
                  {
                     if (context.global.AllowRead_Financial)
                     {
                        treenodeBase = TreeView.CreateGroup("Financial", ExtDesk_Icon.bank16);
                        this.PrepareControls_Tree_Financial(treenodeBase);
                     }
                  }
                  if (context.global.FecFilingModuleActiveAsComponent || context.global.StateFilingModuleActive)
                  {
                     if (context.global.ApplMode == 43957 || context.global.ApplMode == 44182)
                     {
                        if (context.global.AllowRead_Financial)
                        {
                           treenodeBase = TreeView.CreateGroup("Disclosure", ExtDesk_Icon.balance16);
                           this.PrepareControls_Tree_Disclosure(treenodeBase);
                        }
                     }
                  }
               }
            }

            if (context.global.Developer)
            {
               if (context.global.IsInternalMarketingMode || context.global.sqldatabasePrimary.DatabaseName.ToLower() == "testingdatabase")
               {
                  int clt = context.global.UserId;
                  if (clt == 5)
                  {
                     treenodeBase = TreeView.CreateGroup("Website", ExtDesk_Icon.web_server16);
                     this.PrepareControls_Tree_Website(treenodeBase);
                  }
               }
            }
            if (context.global.AllowUpdate_Security || context.global.AllowUpdate_SystemGallery || context.global.AllowRead_SystemGallery)
            {
               treenodeBase = TreeView.CreateGroup("System Manager", ExtDesk_Icon.generator16);
               TreeNodeSystemManager = treenodeBase;
               this.PrepareControls_Tree_System(treenodeBase);
            }
            if (context.global.Developer)
            {
               treenodeBase = TreeView.CreateGroup("Internal (Alex/Sam/Kim)", ExtDesk_Icon.generator16);
               this.PrepareControls_Tree_Internal(treenodeBase);
            }
         }
         finally
         {
            TreeView.EndUpdate();
         }
      }

      public void PrepareControls_Tree_Calendar(ExtDesk_TreeNode treenodeBase)
      {
         if (context.global.AllowRead_Calendar)
         {
            if (context.global.CalendarModuleActive)
            {
               treenodeBase.Create("Daily Calendar", OnClick_Calendar, ExtDesk_Icon.calendar16);
              
               if (context.global.Developer) { 
                   if (context.global.UserId == 5)
                   {
                    treenodeBase.Create("[Internal/Syncfusion] Daily Calendar", OnClick_Calendar_Syncfusion, ExtDesk_Icon.calendar16);
                   }
                }
            }
         }
       
        if (context.global.EventManagementModuleActive)
         {
            treenodeBase.Create("Events", TrlDesk_List_Event.Launch, ExtDesk_Icon.events16);
            treenodeBase.Create("Event Participants", TrlDesk_List_Event_EventParticipants.Launch, ExtDesk_Icon.user16b);

         }

         if (context.global.VenueChartingModuleActive)
         {
            treenodeBase.Create("Event Venues", TrlDesk_List_Venue.Launch, ExtDesk_Icon.events16);
         }

         if (context.global.IsInternalMarketingMode)
         {
            treenodeBase.Create("[Internal] Products", Int_OnClickProduct, ExtDesk_Icon.events16);
        }

         if (!context.global.IsInternalMarketingMode) 
         {
             if (context.global.RemindersModuleActive)
             {
                if (context.global.UserId == 5) treenodeBase.Create("Reminders", TrlDesk_List_Reminders.Launch, ExtDesk_Icon.timer16);
                else { if (context.global.IsRemindersLive) treenodeBase.Create("Reminders", TrlDesk_List_Reminders.Launch, ExtDesk_Icon.timer16); }
             }
         }

         if (context.global.TaskManagementModuleActive) treenodeBase.Create("Tasks", TrlDesk_List_Task.Launch, ExtDesk_Icon.events16);

         if (context.global.TimeManagementModuleActive)
         {
            if (context.global.IsInternalMarketingMode)
            {
               if (context.global.UserId == 5 || context.global.UserId == 43955)
               {
                  treenodeBase.Create("[Internal] Time Award", TrlDesk_List_TimeAward.Launch, ExtDesk_Icon.timer16);
               }
            }

            treenodeBase.Create("Time Log", TrlDesk_List_TimeLog.Launch, ExtDesk_Icon.timer16);
            if (context.global.IsInternalMarketingMode)
            {
               if (context.global.UserId == 5 || context.global.UserId == 43955)
               {
                  treenodeBase.Create("[Internal] Time Requirement", TrlDesk_List_TimeRequirement.Launch, ExtDesk_Icon.timer16);
               }
            }


         }

         treenodeBase.Expand();
      }

      public void PrepareControls_Tree_Canvassing (ExtDesk_TreeNode treenodeBase)
      {
         treenodeBase.Create("Canvassing Lists", TrlDesk_List_ListHeader.Launch, ExtDesk_Icon.contact16a);

        ExtDesk_TreeNode subTreenodeBase = treenodeBase.CreateGroup("Progress", ExtDesk_Icon.statistics16);
        subTreenodeBase.Create("By City", TrlDesk_List_City.Launch, ExtDesk_Icon.pricelist16);
        subTreenodeBase.Create("By City Ward", TrlDesk_List_Ward.Launch, ExtDesk_Icon.pricelist16);
        subTreenodeBase.Create("By County", TrlDesk_List_County.Launch, ExtDesk_Icon.pricelist16);
        subTreenodeBase.Create("By Precinct", TrlDesk_List_Precinct.Launch, ExtDesk_Icon.pricelist16);

        ExtDesk_TreeNode stb2 = treenodeBase.CreateGroup("Poll Watching", ExtDesk_Icon.statistics16);
        stb2.Create("Precincts", TrlDesk_List_Precinct_PollWatch.Launch, ExtDesk_Icon.pricelist16);

        if (context.global.IQModuleActive)
        {
            ExtDesk_TreeNode stb = treenodeBase.CreateGroup("Trail Blazer IQ (Mapping, Other)", ExtDesk_Icon.statistics16);
            stb.Create ("Trail Blazer IQ", this.OnClickOpenTrailBlazerIQ_AsSession, ExtDesk_Icon.web_synchronise16);
            stb.Create ("Trail Blazer IQ (Standalone)", this.OnClickOpenTrailBlazerIQ_AsWindow, ExtDesk_Icon.web_synchronise16);
        }
      }

      //--+----1----+----2----+----3----+----4----+----5----+----6----+----7----+----8
      //--+----1----+----2----+----3----+----4----+----5----+----6----+----7----+----8
      //--+----1----+----2----+----3----+----4----+----5----+----6----+----7----+----8
      //--+----1----+----2----+----3----+----4----+----5----+----6----+----7----+----8
      public async void OnClickOpenSupportChat_AsSession(object sender, EventArgs evArgs)
        {
            try
            {
                await TrlDesk_IqSupport.CreateIQSession(context, this, null, null);
         }
         catch (Exception excThis) 
         {
            ExtCore_Util.ProcessException_Core (this.context, excThis);
         }
        }

      public void OnClickOpenTrailBlazerIQ_AsWindow (object sender, EventArgs eventargs)
      {
         Process.Start ("https://" + context.global.WorkspaceName + "." + context.global.IQSite);
      }

      //--+----1----+----2----+----3----+----4----+----5----+----6----+----7----+----8
      //--+----1----+----2----+----3----+----4----+----5----+----6----+----7----+----8
      //--+----1----+----2----+----3----+----4----+----5----+----6----+----7----+----8
      //--+----1----+----2----+----3----+----4----+----5----+----6----+----7----+----8

        public async void OnClickOpenTrailBlazerIQ_AsSession(object sender, EventArgs evArgs)
        {
            try
            {
                await TrlDesk_IqSupport.CreateIQSession(context, this, null,null);
            }
            catch (Exception excThis)            {                ExtCore_Util.ProcessException_Core (this.context, excThis);            }
        }

   
        //--+----1----+----2----+----3----+----4----+----5----+----6----+----7----+----8
        //--+----1----+----2----+----3----+----4----+----5----+----6----+----7----+----8
        //--+----1----+----2----+----3----+----4----+----5----+----6----+----7----+----8
        //--+----1----+----2----+----3----+----4----+----5----+----6----+----7----+----8

        public async void OnClickOpenTrailBlazerIQ_AsMappingSession (object sender, EventArgs evArgs)
        {
            try
            {
                await TrlDesk_IqSupport.CreateIQSession(context, this, null, "admin/#/home/mapping");
         }
            catch (Exception excThis) { ExtCore_Util.ProcessException_Core (this.context, excThis); }
      }

      protected async void OnClickWindow (object objWork)
      {
         ExtDesk_Form form;
         try
         {
            if (!(objWork is ExtDesk_Form)) throw new ExtCore_Exception ("invalid object type");
            form = (ExtDesk_Form) objWork;
            
            if (form.panelform is ExtDesk_WebBrowserPanel webbrowserpanel)
            {
                    if (webbrowserpanel.DeferBrowserPreparation)
                    {
                        await webbrowserpanel.PrepareWebBrowserAsync(form.panelform.PanelMain, "https://" + context.global.WorkspaceName + "." + context.global.IQSite);
                        webbrowserpanel.DeferBrowserPreparation = false;
                }
            }


            if (form.IsMdiChild)
            {
               this.ActivateMDIChild (form);

               if (form.panelform != null) form.panelform.RefreshOnFocus ();
            } else {
               form.Activate ();
               form.Focus ();
            }
            if (form.ChildTabPageMDI != null && this.globalDesk.MdiParent.MenuTabControl != null) this.globalDesk.MdiParent.MenuTabControl.SelectedTab = form.ChildTabPageMDI;
         }
         catch (Exception excThis) { ExtCore_Util.ProcessException_Core (this.context, excThis); }
      }

   }
}
