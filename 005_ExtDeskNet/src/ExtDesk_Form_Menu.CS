using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using ExtCore;

namespace ExtDeskNet
{
   public abstract partial class ExtDesk_Form_Menu : ExtDesk_Form
   {
      public ExtDesk_Form_Menu(ExtCore_Context context) : base(context)
      {
      }
      //----------------------------------------------
      // Top of the bottom row of controls, laid out as ExtDesk_Panel_Form lays out its control buttons.
      public int ControlButtonTop
      {
         get { return ClientRectangle.Height - (globalDesk.ButtonHeight + 4); }
      }
      public string Title
      {
         set
         {
            if (ctlTopLabel != null)
               ctlTopLabel.Text = " " + value;
            if (ctlTopLabel3 != null)
               ctlTopLabel3.Text = value;
         }
      }
      //----------------------------------------------
      public virtual void ActionClose()
      {
         StandardClose();
      }
      //---------------------------------------------
      public virtual void ActionOK()
      {
         // Can be overridden by parent
         ;
      }
      //---------------------------------------------
      public virtual void ActionPrint()
      {
         StandardPrint();
      }
      //---------------------------------------------
      public virtual void ActionPrintPreview()
      {
         StandardPrintPreview();
      }
      //---------------------------------------------
      public void CloseLayout()
      {
         if (Layout == null)
            throw new ExtCore_Exception("Attempt to close layout manager, but it had never been opened.",ExtCore_MethodInfo.GetSrcFilePathName(),"CloseLayout",ExtCore_MethodInfo.GetSrcFileLineNum());
         Layout.Initializing = false;
      }
      //---------------------------------------------
      public virtual void CreateLogonLabel()
      {
      }
      //---------------------------------------------
      public void CreateMenuStrip()
      {
         ctlMenuStrip = new ExtDesk_MenuStrip(context);
         ctlMenuStrip.Location = new System.Drawing.Point(0, 0);
         ctlMenuStrip.Dock = DockStyle.Top;
         ctlMenuStrip.AllowMerge = true;
         MainMenuStrip = ctlMenuStrip;
         //
         if (context.global.ApplID == 44309 ||
             context.global.ApplID == 42416)
         {
            ctlMenuFile = ctlMenuStrip.AddItem("&File");
            ctlMenuFile.MergeIndex = 0;
            ctlMenuFile.Visible = ShowMenuFile;

            ctlMenuEdit = ctlMenuStrip.AddItem("&Edit");
            ctlMenuEdit.MergeIndex = 1;
            ctlMenuEdit.Visible = ShowMenuEdit;

            ctlMenuView = ctlMenuStrip.AddItem("&View");
            ctlMenuView.MergeIndex = 2;
            ctlMenuView.Visible = ShowMenuView;
         }
         //
         ctlMenuSettings = ctlMenuStrip.AddItem("&Settings");
         ctlMenuSettings.MergeIndex = 10;
         ctlMenuSettings.Visible = ShowMenuHelp; 
         ctlMenuSettings.Add(
            "Change password...",
            null/*shortcutext*/,
            null/*image*/,
            new System.EventHandler(OnClick_ChangePassword));

         string tooltip = "You can specify allowable data ranges for transaction data entry.";
         ctlCurrentPeriod = ctlMenuSettings.Add(
                                       "Current period settings...",
                                       tooltip,
                                       null/*image*/,
                                       new System.EventHandler(OnClick_SpecifyValidation));

         tooltip = "For certain reports (mostly labels), margins, etc., can be adjusted in order to align printing with the print media.  \n";
         tooltip += "These settings are preserved for use when the report is rerun.  If you wish to revert to the default \n";
         tooltip += "settings provided with Trail Blazer, you can delete these custom saved settings.";
         ctlMenuSettings.Add(
                     "Delete custom report settings (margins, etc.) ...",
                     tooltip,
                     null/*image*/,
                     new System.EventHandler(OnClick_DeleteReportPreferences));

         tooltip = "When a window is sized or moved, the window coordinates are saved and then \n";
         tooltip += "later used when the window is again created.  If you wish to revert to the default \n";
         tooltip += "settings provided with Trail Blazer, you can delete these custom saved settings.";
         ctlMenuSettings.Add(
                     "Delete custom window size and location settings...",
                     tooltip,
                     null/*image*/,
                     new System.EventHandler(OnClick_DeleteWindowPreferences));

         ctlMenuSettings.Add(
                     "Refresh Application Menu",
                     "",
                     null/*image*/,
                     new System.EventHandler(OnClick_RefreshApplicationMenu));

         if (context.global.Developer)
         {
            tooltip = "Specify fonts to use for various user interface controls.\n";
            ctlMenuSettings.Add(
                        "[Internal] Specify fonts...",
                        tooltip,
                        null/*image*/,
                        new System.EventHandler(OnClick_SetFonts));
         }

         tooltip = "You can indicate here the sort order on dates within lists, either the record with the most recent date on the top of the list or on the bottom of the list.";

         ctlMenuSettings.Add(
            "Specify date sequence on lists...",
            tooltip,
            null/*image*/,
            new System.EventHandler(OnClick_SpecifyDateSequence));


         tooltip = "You can indicate here the default word wrap setting to be used when creating data grids (lists).";

         ctlMenuSettings.Add(
            "Specify word wrap default...",
            tooltip,
            null/*image*/,
            new System.EventHandler(OnClick_SpecifyWordWrapDefault));

         ctlMenuHelp = ctlMenuStrip.AddItem("&Help");
         ctlMenuItemHelp = ctlMenuHelp;
         ctlMenuHelp.MergeIndex = 99;
         ctlMenuHelp.MergeAction = System.Windows.Forms.MergeAction.Replace;
         ctlMenuHelp.Visible = ShowMenuHelp;

         if (context.global.Site == "Internal" || 
             context.global.Developer)
         {
            ctlMenuDevelop = ctlMenuStrip.AddItem("&Develop");
            ctlMenuDevelop.MergeIndex = 500;

            // Anyone classified as a developer can get the following ...
            CreateMenuStrip_Develop();
            ctlMenuDevelop.Add(
               "[Internal] Dump Form",
               new System.EventHandler(OnClickDump));

            ctlMenuDevelop.Add(
               "[Internal] Clear Console",
               new System.EventHandler(OnClickClearConsole));

            ctlMenuDevelop.Add(
               "[Internal] Display Window State",
               new System.EventHandler(OnClick_DisplayWindowState));

            ctlMenuDevelop.Add(
               "[Internal] Generate build and revision values",
               new System.EventHandler(OnClick_GenerateBuildAndRevisionValues));

            ctlMenuDevelop.Add(
               "[Internal] Show MDI Form Info",
               new System.EventHandler(OnClickShowMDIForms));

            ctlMenuDevelop.Add(
               "[Internal] Show Form DPI Info",
               new System.EventHandler(OnClickShowDPI));

            ctlMenuDevelop.Add(
               "[Internal] Show/Hide SQL Keys",
               new System.EventHandler(OnClickShowHideKeys));

            ctlMenuDevelop.Add(
               "[Internal] Show/Hide Future Features",
               new System.EventHandler(OnClickShowHideFutureFeatures));

            ctlMenuDevelop.Add(
               "[Internal] Set Form 800x600",
               new EventHandler(OnClick_Developer800x600));

            ctlMenuDevelop.Add(
               "[Internal] Set Form 1024x768",
               new EventHandler(OnClick_Developer1024x768));

            ctlMenuDevelop.Add(
               "[Internal] Set Form 1280x600",
               new EventHandler(OnClick_Developer1280x600));

            ctlMenuDevelop.Add(
               "[Internal] Set Form 1280x1024",
               new EventHandler(OnClick_Developer1280x1024));

            ctlMenuDevelop.Add(
               "[Internal] Set/Reset AbendOnUpdate option",
               new System.EventHandler(OnClick_SetAbendOnUpdate));

            ctlMenuDevelop.Add(
               "[Internal] Throw Error - Testonly",
               new System.EventHandler(OnClick_Error));

            ctlMenuDevelop.Add(
               "[Internal] Left-Justify Labels",
               new System.EventHandler(OnClick_LeftJustifyLabels));

            ctlMenuDevelop.Add(
               "[Internal] Right-Justify Labels",
               new System.EventHandler(OnClick_RightJustifyLabels));
         }
         Controls.Add(ctlMenuStrip);

         //
         if (context.global.EventHandler_CreateHelpMenu != null)
         {
            context.global.EventHandler_CreateHelpMenu(context, this);
         }
         //
         CreateMenuStrip_User();
      }
      //---------------------------------------------
      public virtual void CreateMenuStrip_Develop()
      {
         ;
      }
      //---------------------------------------------
      public virtual void CreateMenuStrip_User()
      {
         ;
      }
      //---------------------------------------------
      public void GetClientSize()
      {
         // If the site wants to know the changing size of the working form region,
         //   we can get that size here.
         foreach (Control c in Controls)
         {
            if (c is MdiClient)
            {
               context.global.FormHeightFull = c.Height;
               context.global.FormWidthFull  = c.Width;
            }
         }

      }
      //---------------------------------------------
      private void OnChildActivate(Object sender, EventArgs evArgs)
      {
         try
         {
            if (ActiveMdiChild != null)
            {
               Title = " " + ActiveMdiChild.Text;

               ExtDesk_Form frmChildForm = (ExtDesk_Form)ActiveMdiChild;
               ExtDesk_Panel_Form formChildPanel = frmChildForm.panelform;
               if (formChildPanel != null)
               {
                  formChildPanel.OnMdiActivated(sender, evArgs);
               }
            }
            else
            {
               if (context.global.Developer && context.global.ApplID == 44309)
                  Title = " Main menu (Developer Mode)";
               else
                  Title = " Main menu";
            }
         }
         catch (Exception e)
         {
            ProcessException(e);
         }
      }
      //---------------------------------------------
      void OnClick_ChangePassword(Object sender, EventArgs evArgs)
      {
         ExtCore_SqlTable_User user = (ExtCore_SqlTable_User)context.global.sqluserTemplate.GetInstance();
         user.SelectColumn(user.UserCannotChangePassword);
         user.SqlRead(null, context.global.LogonUserIdFromUserTable);
         if (user.UserCannotChangePassword.Data)
         {
            ExtDesk_MessageBox.DisplayError(this, "Your profile currently does not allow you to change your password.  Please contact a user with administrative rights to either change your password or change your profile to allow you to change you password yourself.");
            return;
         }
         ExtDesk_Compact_ChangePassword compactChangePassword = new ExtDesk_Compact_ChangePassword(context, this);
         compactChangePassword.LaunchAsModalDialog();
      }
      //---------------------------------------------
      public virtual void OnClick_DeleteReportPreferences(Object sender, EventArgs evArgs)
      {
          // Handled in panel level
      }
      //---------------------------------------------
      public virtual void OnClick_DeleteWindowPreferences(Object sender, EventArgs evArgs)
      {
          // Handled in panel level
      }
      //---------------------------------------------
      public void OnClick_DisplayWindowState(Object sender, EventArgs evArgs)
      {
         if (globalDesk.FormWindowState == FormWindowState.Maximized)
            MessageBox.Show("context.global.FormWindowState = extcore/FormWindowState.Maximized");
         else if (globalDesk.FormWindowState == FormWindowState.Normal)
            MessageBox.Show("context.global.FormWindowState = extcore/FormWindowState.Normal");
         else
            MessageBox.Show("context.global.FormWindowState = extcore/FormWindowState.Minimized");
      }
      //---------------------------------------------
      public void OnClick_GenerateBuildAndRevisionValues(Object sender, EventArgs evArgs)
      {
         DateTime dateTimeNow = DateTime.Now;

         TimeSpan tsBuild = dateTimeNow.Date.Subtract(new DateTime(2000, 1, 1));
         long lBuild = tsBuild.Days;

         TimeSpan tsDay = dateTimeNow.Subtract(new DateTime(dateTimeNow.Year, dateTimeNow.Month, dateTimeNow.Day));
         int iRevision = (int)(tsDay.TotalSeconds / 2);

         MessageBox.Show(string.Format("Build = {0}, Revision = {1}", lBuild, iRevision));
      }
      //---------------------------------------------
      public void OnClick_LeftJustifyLabels(Object sender, EventArgs evArgs)
      {
         context.global.RightJustifyLabels = false;
         ExtCore_Util.DisplayResult(context, "Labels will be left-justified.");
      }
      //---------------------------------------------
      public void OnClick_MdiCascade(Object sender, EventArgs evArgs)
      {
         LayoutMdi(MdiLayout.Cascade);
         globalDesk.SetWindowState_Normal();
      }
      //---------------------------------------------
      public void OnClick_MdiClose(Object sender, EventArgs evArgs)
      {
         ExtDesk_Form frmCurrentMdiChild = (ExtDesk_Form)ActiveMdiChild;

         // There may be none
         if (frmCurrentMdiChild == null) return;

         if (frmCurrentMdiChild.WindowTreeNode != null)
            if (frmCurrentMdiChild.WindowTreeNode.Nodes.Count > 0)
            {
               ExtDesk_MessageBox.DisplayWarning(this, "Window \"" + frmCurrentMdiChild.WindowTreeNode.Text + "\" has child windows that must first be closed.");
               return;
            }

         context.global.Processing = false;
         frmCurrentMdiChild.Close();
      }
      //---------------------------------------------
      public void OnClick_MdiMaximize(Object sender, EventArgs evArgs)
      {
         ExtDesk_Form frmCurrentMdiChild = (ExtDesk_Form)ActiveMdiChild;

         // There may be none
         if (frmCurrentMdiChild == null) return;

         frmCurrentMdiChild.WindowState = FormWindowState.Maximized;
         globalDesk.SetWindowState_Maximized();
      }
      //---------------------------------------------
      public void OnClick_MdiRestore(Object sender, EventArgs evArgs)
      {
         ExtDesk_Form frmCurrentMdiChild = (ExtDesk_Form)ActiveMdiChild;

         // There may be none
         if (frmCurrentMdiChild == null) return;

         frmCurrentMdiChild.WindowState = FormWindowState.Normal;
         globalDesk.SetWindowState_Normal();
      }
      //---------------------------------------------
      public void OnClick_MdiTileH(Object sender, EventArgs evArgs)
      {
         LayoutMdi(MdiLayout.TileHorizontal);
         globalDesk.SetWindowState_Normal();
      }
      //---------------------------------------------
      public void OnClick_MdiTileV(Object sender, EventArgs evArgs)
      {
         LayoutMdi(MdiLayout.TileVertical);
         globalDesk.SetWindowState_Normal();
      }
      //---------------------------------------------
      public virtual void OnClick_RefreshApplicationMenu(Object sender, EventArgs evArgs)
      {
         // Do nothing.
      }
      //---------------------------------------------
      public void OnClick_RightJustifyLabels(Object sender, EventArgs evArgs)
      {
         context.global.RightJustifyLabels = true;
         ExtCore_Util.DisplayResult(context, "Labels will be right-justified.");
      }
      //---------------------------------------------
      public void OnClick_SetAbendOnUpdate(Object sender, EventArgs evArgs)
      {
         if (context.global.AbendOnUpdate)
         {
            context.global.AbendOnUpdate = false;
            MessageBox.Show("AbendOnUpdate set off");
         }
         else
         {
            context.global.AbendOnUpdate = true;
            MessageBox.Show("AbendOnUpdate set on");
         }
      }
      //---------------------------------------------
      public virtual void OnClick_SetFonts(Object sender, EventArgs evArgs)
      {
         // Overriden by site -- some call SetFonts 
      }
      //---------------------------------------------
      public void OnClick_ShowHiddenAttributes(Object sender, EventArgs evArgs)
      {
         context.global.ShowHiddenAttributes = ctlShowHiddenAttributes.Checked;

         if (ctlShowHiddenAttributes.Checked)
            ExtCore_Util.DisplayResult(context, "On new displays, hidden attributes will now be displayed.");
         else
            ExtCore_Util.DisplayResult(context, "On new displays, hidden attributes will no longer be displayed.");
      }
      //---------------------------------------------
      public virtual void OnClick_SpecifyDateSequence(Object sender, EventArgs evArgs)
      {
          // Handled in panel level
      }
      //---------------------------------------------
      public virtual void OnClick_SpecifyValidation(Object sender, EventArgs evArgs)
      {
          // Handled in panel level
      }
      //---------------------------------------------
      public virtual void OnClick_SpecifyWordWrapDefault(Object sender, EventArgs evArgs)
      {
          // Handled in panel level
      }
      //---------------------------------------------

      public void OnClick_ToolBarDock(Object sender, EventArgs evArgs)
      {
         try
         {
            ctlToolBar_Tac.BackgroundImage = ImageList.Images[4];
            ctlToolBar_Tac.UnRegisterClick(self);
            ctlToolBar_Tac.RegisterClick(OnClick_ToolBarUnDock);

            ctlSideTab.Visible = false;
            ctlSplitter1.Visible = true;
            if (!context.global.HideReminders)
               ctlSplitter3.Hide();
            ctlMenuMdiDock.Checked = true;
            ctlMenuMdiUnDock.Checked = false;
            ctlPanelMain.Location = new System.Drawing.Point(0, 0);
            ctlPanelMain.Width = 200;
            ctlPanelMain.Dock = DockStyle.Left;
            ctlPanelMain.Visible = true;
            ctlPanelMain.Focus();
         }
         catch (Exception e)
         {
            ProcessException(e);
         }
      }
      //---------------------------------------------

      public void OnClick_ToolBarUnDock(Object sender, EventArgs evArgs)
      {
         try
         {
            ctlToolBar_Tac.BackgroundImage = ImageList.Images[5];
            ctlToolBar_Tac.DeregisterClick(OnClick_ToolBarUnDock);
            ctlToolBar_Tac.RegisterClick(OnClick_ToolBarDock);
            ctlMenuMdiDock.Checked = false;
            ctlMenuMdiUnDock.Checked = true;
            if (ShowMenuTabControlx)
               ctlPanelMain.Location = new System.Drawing.Point(29, ctlTopLabel3.Height + 28);
            else if (ShowMenuLabel)
               ctlPanelMain.Location = new System.Drawing.Point(29, ctlTopLabel3.Height);
            else
               ctlPanelMain.Location = new System.Drawing.Point(29, 0);
            ctlPanelMain.Width = 210;
            ctlPanelMain.Height = this.Height;
            ctlPanelMain.Dock = DockStyle.None;
            ctlPanelMain.Focus();
            ctlPanelMain.Visible = true;
            ctlSplitter1.Visible = false;
            if (!context.global.HideReminders)
               ctlSplitter3.Show();
            ctlSideTab.Visible = true;
         }
         catch (Exception e)
         {
            ProcessException(e);
         }
      }
      //---------------------------------------------
      public void OnClick_UpdateWindowTitle(Object sender, EventArgs evArgs)
      {
         ExtDesk_Compact_UpdateWindowTitle windowTitle;

         ExtDesk_Form theForm = null;
         ExtDesk_Panel_Form panelForm = null;
         ExtDesk_WindowTreeNode treeNode = (ExtDesk_WindowTreeNode)((ExtDesk_ToolStripMenuItem)sender).Tag;

         if (treeNode.Status == ExtDesk_WindowTreeNodeStatus.Placeholder)
         {
            windowTitle = new ExtDesk_Compact_UpdateWindowTitle(context, treeNode);
         }
         else
         {
            theForm = treeNode.WindowForm;

            panelForm = theForm.panelform;
            if (panelForm == null)
            {
                // This panel is only here to perform the update 
                windowTitle = new ExtDesk_Compact_UpdateWindowTitle(context, theForm);
            }
            else
            {
                windowTitle = new ExtDesk_Compact_UpdateWindowTitle(context, panelForm);
            }
         }
         windowTitle.LaunchAsModalDialog();
         windowTitle.FreeResources();
      }
      //---------------------------------------------

      public void OnClose(Object sender, EventArgs evArgs)
      {
         if (WindowState == FormWindowState.Minimized)
         {
            context.global.Settings.FormMaximized = false;
            context.global.Settings.FormSize = RestoreBounds.Size;
            context.global.Settings.FormLocation = RestoreBounds.Location;
         }
         else if (WindowState == FormWindowState.Maximized)
         {
            context.global.Settings.FormMaximized = true;
            context.global.Settings.FormSize = RestoreBounds.Size;
            context.global.Settings.FormLocation = RestoreBounds.Location;
         }
         else
         {
            context.global.Settings.FormMaximized = false;
            context.global.Settings.FormSize = Size;
            context.global.Settings.FormLocation = Location;
         }

         context.global.Settings.Save();
      }
      //---------------------------------------------

      public void OnDragDrop(object sender, DragEventArgs drageventargs)
      {
         ExtDesk_TreeNode nodeToWhichIsDragged;

         Point localCoordinates = ctlOpenWindows.PointToClient(new Point(drageventargs.X, drageventargs.Y));

         nodeToWhichIsDragged = (ExtDesk_TreeNode)ctlOpenWindows.GetNodeAt(localCoordinates.X, localCoordinates.Y);

         if (nodeToWhichIsDragged == null)
            return;

         if (nodeToWhichIsDragged.EventHandler_DragDrop != null)
            nodeToWhichIsDragged.EventHandler_DragDrop(sender, drageventargs);
      }
      //---------------------------------------------
      public void OnDragEnter(object sender, DragEventArgs drageventargs)
      {
         drageventargs.Effect = DragDropEffects.Move;
      }
      //---------------------------------------------
      public void OnDragOver(object sender, DragEventArgs drageventargs)
      {
         drageventargs.Effect = DragDropEffects.Move;
      }
      //---------------------------------------------
      public virtual void OnLoad(Object objWork, EventArgs eventargs)
      {
         try
         {
            SetClientSize();
            GetClientSize();

         }
         catch (Exception e)
         {
            ProcessException(e);
         }
      }
      //---------------------------------------------
      public void OnOpening_TreeCurrentContextMenu(object sender, CancelEventArgs canceleventargs)
      {
         ExtDesk_ContextMenuStrip contextMenuStrip = ctlOpenWindows.ContextMenuStrip;

         ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("OnOpening_TreeCurrentContextMenu", ExtCore_MethodInfo.GetSrcFilePathName(), ExtCore_MethodInfo.GetSrcFileLineNum()) + " x = " +
                                      contextMenuStrip.Left + ", y = " + contextMenuStrip.Right);
      }
      //---------------------------------------------
      public void OnSizeChanged(Object sender, EventArgs evArgs)
      {
         if (context.global.ExperimentalMenu)
            return;
         SetMenuHeightsUsingPercentages();
      }
      //---------------------------------------------
      public virtual void PrepareControls()
      {
         System.Windows.Forms.MessageBox.Show("Warning, ExtDesk_Form/Card/PrepareControls was not overridden -- control variables may not be set.");
      }
      //---------------------------------------------
      public virtual void PrepareControls_Menu_Extended(ExtDesk_NavigateBar ctlNavigateBar)
      {
         // Can be overridden by site
      }
      //---------------------------------------------
      public virtual void PrepareControls_Menu_Standard(ExtDesk_NavigateBar ctlNavigateBar)
      {
         ctlSplitter1.Size = new System.Drawing.Size(4, 4);
         ctlPanelColumn1 = new ExtDesk_Panel(context);

         ctlPanelColumn1.Height = 400;
         ctlPanelColumn1.Width = 225;

         ctlPanelColumn1.BorderStyle = System.Windows.Forms.BorderStyle.None;
         ctlPanelColumn1.Dock = DockStyle.Fill;

         ctlSplitter2 = new ExtDesk_Splitter(context, true);

         ctlSplitter2.Location = new System.Drawing.Point(225, 0);
         ctlSplitter2.Dock = DockStyle.Top;
         ctlSplitter2.Name = "splitter2";
         ctlSplitter2.Size = new System.Drawing.Size(5, 5);
         ctlSplitter2.TabIndex = 1;
         ctlSplitter2.TabStop = false;

         ctlTreeMenu = new ExtDesk_TreeView(context, true);

         ctlTreeMenu.ItemHeight = 18;
         ctlTreeMenu.BorderStyle = System.Windows.Forms.BorderStyle.None;
         ctlTreeMenu.Dock = DockStyle.Fill;
         ctlTreeMenu.LinkOnSingleClick = true;
         if (context.global.Developer)
            ctlTreeMenu.HideSelection = false;
         else
            ctlTreeMenu.HideSelection = true;

         ctlCollapse1 = new ExtDesk_Panel_CollapseContainer(context);
         ctlCollapse1.Prepare();
         ctlCollapse1.HeaderText = "Tasks";
         ctlCollapse1.Dock = DockStyle.Top;
         ctlCollapse1.Width = 225;
         ctlCollapse1.Height = 345;
         ctlCollapse1.OpenHeight = 345;
         ctlCollapse1.OpenPanelMainLayout();
         ctlCollapse1.PanelBody.Layout_Panel.AddControl(ctlTreeMenu);

         ToolstrippanelCurrent = new ExtDesk_ToolStripPanel(context);
         ToolstrippanelCurrent.Dock = DockStyle.Top;
         ToolstripCurrent = new ExtDesk_ToolStrip(context);
         ToolstripCurrent.Dock = DockStyle.Top;
         ToolstripCurrent.GripStyle = ToolStripGripStyle.Hidden;
         ToolstrippanelCurrent.Controls.Add(ToolstripCurrent);

         ToolstripCurrent.AddButton(null, "Maximize windows to full size.", ExtDesk_Icon.window_16, new System.EventHandler(OnClick_MdiMaximize));
         ToolstripCurrent.AddButton(null, "Restore windows to non-maximized size.", ExtDesk_Icon.show16, new System.EventHandler(OnClick_MdiRestore));
         ToolstripCurrent.AddButton(null, "Arrange windows in a cascaded layout.", ExtDesk_Icon.mdi_cascade16, new System.EventHandler(OnClick_MdiCascade));
         ToolstripCurrent.AddButton(null, "Arrange windows vertically.", ExtDesk_Icon.mdi_tilevert16, new System.EventHandler(OnClick_MdiTileV));
         ToolstripCurrent.AddButton(null, "Arrange windows horizontally.", ExtDesk_Icon.mdi_tilehztl16, new System.EventHandler(OnClick_MdiTileH));
         ToolstripCurrent.AddSeparator();
         ToolstripCurrent.AddButton(null, "Close active window.", ExtDesk_Icon.close_window_16, new System.EventHandler(OnClick_MdiClose));


         ctlOpenWindows = new ExtDesk_WindowTreeView(context);

         ctlOpenWindows.ItemHeight = 18;
         ctlOpenWindows.BorderStyle = System.Windows.Forms.BorderStyle.None;
         ctlOpenWindows.Dock = DockStyle.Fill;
         ctlOpenWindows.LinkOnSingleClick = true;
         ctlOpenWindows.HideSelection = false;

         ctlOpenWindows.RegisterDragDrop(OnDragDrop);
         ctlOpenWindows.RegisterDragEnter(OnDragEnter);
         ctlOpenWindows.RegisterDragOver(OnDragOver);

         ExtDesk_ContextMenuStrip contextMenuStrip;
         contextMenuStrip = ctlOpenWindows.CreateContextMenuStrip();
         contextMenuStrip.CreateMenuItem("Update Window Title...", null, OnClick_UpdateWindowTitle);
         contextMenuStrip.RegisterOpening(OnOpening_TreeCurrentContextMenu);

         ctlCollapse2 = new ExtDesk_Panel_CollapseContainer(context);
         ctlCollapse2.Prepare();
         ctlCollapse2.HeaderText = "Open Windows";
         ctlCollapse2.Dock = DockStyle.Fill;
         ctlCollapse2.Width = 225;
         ctlCollapse2.Height = 175;
         ctlCollapse2.OpenHeight = 175;
         ctlCollapse2.OpenPanelMainLayout();
         ctlCollapse2.PanelBody.Layout_Panel.AddControl(ctlOpenWindows);
         if (context.global.ApplID != 44309)
            ctlCollapse2.PanelBody.Layout_Panel.AddControl(ToolstripCurrent);

         ctlPanelColumn1.Controls.Add(ctlCollapse2);
         ctlPanelColumn1.Controls.Add(ctlSplitter2);
         ctlPanelColumn1.Controls.Add(ctlCollapse1);

         if (context.global.ApplID != 44309)
         {
            ctlCollapse1.IsCollapsable = false;
            ctlCollapse2.IsCollapsable = false;
         }

         // Attach the navigation menu
         nvbMenu = ctlNavigateBar.AddMenuButton("Application Menu");
         nvbMenu.RelatedControl = ctlPanelColumn1;
         nvbMenu.Enabled = true;
         nvbMenu.Width = 225;
         nvbMenu.IsDisplayed = true;
         nvbMenu.IsShowCaption = false;
         nvbMenu.IsShowCaptionDescription = false;
         nvbMenu.IsShowCaptionImage = true;
         nvbMenu.IsShowCollapseScreenCaption = false;
         nvbMenu.Image = ExtDesk_Icon.home_purple24;
      }
      //---------------------------------------------

      public void SetClientSize()
      {
         // Get the size from the saved user settings
         StartPosition = FormStartPosition.Manual;
         Size = context.global.Settings.FormSize;
         Location = context.global.Settings.FormLocation;
         if (context.global.Settings.FormMaximized)
            WindowState = FormWindowState.Maximized;
      }
      //-------------------------------------------
      public virtual void SetMenuHeightsUsingPercentages()
      {
         int iClientHeightPanelColumn1 = ctlPanelColumn1.ClientSize.Height - ctlSplitter2.Height;

         if (ctlCollapse1.HeightAsFraction == decimal.Zero) ctlCollapse1.HeightAsFraction = decimal.Parse(".75");
         if (ctlCollapse2.HeightAsFraction == decimal.Zero) ctlCollapse2.HeightAsFraction = decimal.Parse(".25");

         ctlCollapse1.Height = (int)(iClientHeightPanelColumn1 * ctlCollapse1.HeightAsFraction);
         ctlCollapse2.Height = (int)(iClientHeightPanelColumn1 * ctlCollapse2.HeightAsFraction);
      }
      //---------------------------------------------
      public void StandardClose()
      {
         ReturnToParentForm();
      }
      //---------------------------------------------
      public void StandardPrint()
      {
      }
      //---------------------------------------------
      public void StandardPrintPreview()
      {
         PreviewBeforePrinting = true;
         ActionPrint();
         PreviewBeforePrinting = false;
      }
      //---------------------------------------------
      void self(Object sender, EventArgs eventargs)
      {
         foreach (ExtDesk_Form form in MdiChildren)
         {
            if (form.ChildTabPageMDI != null)
               if (form.ChildTabPageMDI.Equals(MenuTabControl.SelectedTab))
                  form.Select();
         }
      }
      //---------------------------------------------
      public void TakeControl(ExtDesk_Form frmPar)	//Called from the card form being loaded
      {
         HideParent = false;
         if (globalDesk.WindowManagementStyle != ExtDesk_Enum_WindowManagementStyle.Modeless)
            IsMdiContainer = true;
         globalDesk.MdiParent = (ExtDesk_Form)this;

         foreach (Control c in Controls)
         {
            if (c is MdiClient)
            {
               globalDesk.MdiClient = (MdiClient)c;
               globalDesk.MdiClient.Tag = new ExtDesk_Control_Extension(context, this);
               break;
            }
         }

         TakeControl_NavigationMenu();
         if (ShowMenuBar)
            CreateMenuStrip();
         PrepareControls();

         if (Layout != null)
            CloseLayout();
      }
      //---------------------------------------------

      public void TakeControl_NavigationMenu()
      {
         ctlSplitter1 = new ExtDesk_Splitter(context, true);

         ctlSplitter1.Location = new System.Drawing.Point(225, 0);
         ctlSplitter1.Dock = DockStyle.Left;
         ctlSplitter1.Name = "splitter1";
         ctlSplitter1.Size = new System.Drawing.Size(6, 6);
         ctlSplitter1.TabIndex = 1;

         ctlNavigateBarX = new ExtDesk_NavigateBar(context);

         ctlNavigateBarX.Width = 225;
         ctlNavigateBarX.Height = 400;

         ctlNavigateBarX.IsShowCollapsibleScreen = true;
         ctlNavigateBarX.IsShowCollapseButton = true;
         ctlNavigateBarX.Dock = DockStyle.Left;
         ctlNavigateBarX.CollapsedScreenWidth = 225;

         Controls.Add(ctlSplitter1);
         Controls.Add(ctlNavigateBarX);

         PrepareControls_Menu_Standard(ctlNavigateBarX);
         PrepareControls_Menu_Extended(ctlNavigateBarX);

         if (context.global.ApplID == 41935)
         {
             nvbMenu.IsShowCaption = true;
             nvbMenu.IsShowCaptionImage = true;
             nvbMenu.IsShowCollapseScreenCaption = true;


             ctlNavigateBarX.NavigateBarDisplayedButtonCount = 0;
             ctlNavigateBarX.DisplayedButtonCount = 0;
             ctlNavigateBarX.nvbSplitter.Visible = true;
             ctlNavigateBarX.OverFlowPanel.Visible = true;
             ctlNavigateBarX.OverFlowPanel.Height = 32;
             ctlNavigateBarX.RelatedControlContainer.Dock = DockStyle.Fill;
         }
         this.RegisterSizeChanged(OnSizeChanged);
      }
   }
}
