/*
 * Handles the desktop main menu's commands and keys. Most menu clicks build a dialog with the
 * shared context and this form as owner, show it modally and then free it; a few open MDI windows
 * or outside programs instead. The mode buttons switch the left pane by changing the visibility
 * and docking of the collapse panels and splitters, with a different stack depending on
 * HideReminders. Reminder rows and 10-digit numeric barcodes both lead to voter windows, and the
 * two tree key handlers share context.global.Processing as a guard against running twice at once.
 * PrepareControls builds the menu tree, registers the Enter handler, records this form in
 * globalDesk and then starts the forms timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text.Json;

using ExtCore;
using FecDisclosure;
using TrlCore;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{
	public partial class TrlDesk_Form_Menu_AlroLor : TrlDesk_Form_Menu
	{
        public override void OnClick_DeleteWindowPreferences( object sender, EventArgs evArgs)// Source
        {
            // The dialog is freed only after LaunchAsModalDialog returns, so the dialog's
            // resources last until the user closes it; the other dialog handlers below follow the
            // same order.
            TrlDesk_Compact_DeleteWindowPreferences form = new TrlDesk_Compact_DeleteWindowPreferences(context, this);	form.LaunchAsModalDialog();	form.FreeResources();
        }

		public void OnClick_Email_Read(object sender, System.EventArgs evArgs)// Sameple
		{
		}

		public override void OnClick_Error(object sender, EventArgs evArgs)// Source
		{
			// The true argument asks for file and line data in each frame, and every frame's text
			// is appended to one string.
			String strStackTrace=""; System.Diagnostics.StackFrame[] objStack;  System.Diagnostics.StackTrace t = new System.Diagnostics.StackTrace(true);
			objStack = t.GetFrames();	foreach(System.Diagnostics.StackFrame objFrame in objStack) { strStackTrace += objFrame;	}
			String strMsg = "This is test error, Internal use only\n"+"StackTrace.StackFrame\n"+strStackTrace;
			// Throws every time it is clicked, so this handler always ends in an ExtCore_Exception
			// whose message is the test text followed by the collected stack frames.
			throw(new ExtCore.ExtCore_Exception(strMsg, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\Other\\TrlDesk_Form_Menu_AlroLor.CS", "OnClick_Error", 1729 ));
		}

        public void OnClick_Export(object sender, System.EventArgs evArgs)// Source
		{
			// Tables are loaded only when TableList is still null, so later exports reuse the list
			// already in memory.
			if(this.context.global.TableList == null)	this.context.global.LoadTables();

			ExtDeskNet.ExtDesk_Compact_GeneralExport form = new ExtDeskNet.ExtDesk_Compact_GeneralExport(context, this);
            // Prepare runs before LoadTables_All, and the export dialog is shown only after all
            // tables are loaded into it.
            form.Prepare();
			form.LoadTables_All(); form.LaunchAsModalDialog();	form.FreeResources();
		}
		
		public void OnClick_History(object sender, EventArgs evArgs)// Source
		{
		}

		public void OnClick_Knowledge(object sender, EventArgs evArgs)// Source
		{
		}

		public void OnClick_KnowledgeBase(object sender, EventArgs evArgs)// Source
		{
			try
			{
				// If starting the process throws, the catch shows a message box with an update
				// page address instead. That address carries the formatted application version as
				// a query value.
				System.Diagnostics.Process.Start("https://www.support-site.example/kb");

			}
			catch (Exception e)
			{
				System.Windows.Forms.MessageBox.Show(	"Your system will not open Explorer." +
					"\nPlease visit this web site for updates." +
					"\nhttps://www.support-site.example/update.htm?myver=" + context.global.ApplVersionNumber_Format_0_0_zzz0_zzzz0
					);
			}
		}

		public void OnClick_LaunchWebApp(object sender, EventArgs evArgs)// Source
		{
			// The primary database name becomes the host label of the web app address, so each
			// database opens its own admin page. Unlike OnClick_KnowledgeBase, this method has no
			// catch, so a failure to start the process propagates to the caller.
			String strCommitteeName = this.context.global.sqldatabasePrimary.DatabaseName;
			String strMsg = "http://"+strCommitteeName+".webapp.example/#/admin";
			System.Diagnostics.Process.Start(strMsg);
		
		}

        private void OnClick_List_Lenders(object sender, EventArgs evArgs)// Source
        {
            TrlDesk_List_Lender form = new TrlDesk_List_Lender(context);
            // The sender is cast to ExtDesk_Form, so this handler expects to be raised with an
            // ExtDesk_Form as sender.
            form.formCreator = (ExtDesk_Form)sender;
            form.LaunchAsMDIForm(true, null);
        }


        public void OnClick_LogonUser(object sender, LinkLabelLinkClickedEventArgs linklabellinkclickedeventargs)// Source
		{
            // A value of zero means the logged-on user has no linked voter record, and then the
            // click does nothing.
            if (context.global.LogonUserIdFromVoterTable == 0) return;

            TrlDesk_Card_Voter form = new TrlDesk_Card_Voter(context, null);
			// The voter card gets the logged-on user's voter id as its RecordID before it is
			// prepared, shown modally and freed.
			form.RecordID = context.global.LogonUserIdFromVoterTable;
			form.Prepare();	form.LaunchAsModalDialog();	form.FreeResources();
		}

		public void OnClick_Menu_ShowAllModes(object sender, System.EventArgs evArgs)// Sameple
		{
            // With HideReminders set, the stack is ctlCollapse1 and ctlCollapse2 with ctlSplitter2
            // between them, and ctlCollapse2 takes the remaining space. Otherwise ctlSplitter3 and
            // CollapsePanel_Tasks are added, and the tasks panel fills instead. The panels above
            // the filled one are docked Top.
            if(context.global.HideReminders)
            {
                this.ctlCollapse2.Visible = true;
                this.ctlCollapse2.Dock = DockStyle.Fill;
                this.ctlSplitter2.Visible = true;
                this.ctlSplitter2.Dock = DockStyle.Top;
                this.ctlCollapse1.Visible = true;
                this.ctlCollapse1.Dock= DockStyle.Top;

                this.Button_ShowApplictions.Checked = false;
                this.Button_ShowOpenWindows.Checked = false;
            }
            else
            {
                this.ctlSplitter3.Visible= true;
                this.ctlSplitter3.Dock = DockStyle.Top;
                this.ctlCollapse2.Visible = true;
                this.ctlCollapse2.Dock = DockStyle.Top;
                this.ctlSplitter2.Visible = true;
                this.ctlSplitter2.Dock = DockStyle.Top;
                this.ctlCollapse1.Visible = true;
                this.ctlCollapse1.Dock = DockStyle.Top;
                this.CollapsePanel_Tasks.Visible = true;
                this.CollapsePanel_Tasks.Dock = DockStyle.Fill;


                this.Button_ShowApplictions.Checked = false;
                this.Button_ShowOpenWindows.Checked = false;
                // The reminders button is cleared only in this branch, where a reminders panel is
                // part of the stack.
                this.Button_ShowReminders.Checked = false;
            }

            // Both branches end with the all-modes button checked and the other mode buttons
            // cleared.
            this.Button_ShowAllModes.Checked = true;
		}

		public void OnClick_Menu_ShowApplictions(object sender, System.EventArgs evArgs)// Sameple
		{
            // Each branch first hides every panel and splitter in its stack, then shows
            // ctlCollapse1 alone, docked Fill, so it takes the whole area.
            if (context.global.HideReminders)
            {
                this.ctlCollapse2.Visible = false;
                this.ctlSplitter2.Visible = false;
                this.ctlCollapse1.Visible = false;

                this.Button_ShowAllModes.Checked = false;
                this.Button_ShowApplictions.Checked = true;
                this.Button_ShowOpenWindows.Checked = false;

                this.ctlCollapse1.Visible = true;
                this.ctlCollapse1.Dock = DockStyle.Fill;

            }
            else
            {
                this.ctlSplitter3.Visible = false;
                this.ctlCollapse2.Visible = false;
                this.ctlSplitter2.Visible = false;
                this.ctlCollapse1.Visible = false;
                this.CollapsePanel_Tasks.Visible = false;

                this.Button_ShowAllModes.Checked = false;
                this.Button_ShowApplictions.Checked = true;
                this.Button_ShowOpenWindows.Checked = false;
                this.Button_ShowReminders.Checked = false;

                this.ctlCollapse1.Visible = true;
                this.ctlCollapse1.Dock = DockStyle.Fill;
            }
		}

		public void OnClick_Menu_ShowOpenWindows(object sender, System.EventArgs evArgs)// Sameple
		{
            // Works like OnClick_Menu_ShowApplictions, but ctlCollapse2 is the one panel left
            // visible and filling the area.
            if (context.global.HideReminders)
            {
                this.ctlCollapse2.Visible = false;
                this.ctlSplitter2.Visible = false;
                this.ctlCollapse1.Visible = false;

                this.Button_ShowAllModes.Checked = false;
                this.Button_ShowApplictions.Checked = false;
                this.Button_ShowOpenWindows.Checked = true;

                this.ctlCollapse2.Visible = true;
                this.ctlCollapse2.Dock = DockStyle.Fill;
            }
            else
            {
                this.ctlSplitter3.Visible = false;
                this.ctlCollapse2.Visible = false;
                this.ctlSplitter2.Visible = false;
                this.ctlCollapse1.Visible = false;
                this.CollapsePanel_Tasks.Visible = false;

                this.Button_ShowAllModes.Checked = false;
                this.Button_ShowApplictions.Checked = false;
                this.Button_ShowOpenWindows.Checked = true;
                this.Button_ShowReminders.Checked = false;

                this.ctlCollapse2.Visible = true;
                this.ctlCollapse2.Dock = DockStyle.Fill;
            }
		}
		
		public void OnClick_Menu_ShowReminders(object sender, System.EventArgs evArgs)// Source
		{
            // With HideReminders set, this only hides the panels and clears the other buttons: no
            // panel is shown afterwards and no mode button is checked.
            if (context.global.HideReminders)
            {
                this.ctlCollapse2.Visible = false;
                this.ctlSplitter2.Visible = false;
                this.ctlCollapse1.Visible = false;

                this.Button_ShowAllModes.Checked = false;
                this.Button_ShowApplictions.Checked = false;
                this.Button_ShowOpenWindows.Checked = false;
            }
            else
            {
                this.ctlSplitter3.Visible = false;
                this.ctlCollapse2.Visible = false;
                this.ctlSplitter2.Visible = false;
                this.ctlCollapse1.Visible = false;

                // The tasks panel is made visible here and again below, where it is also docked
                // Fill as the only visible panel.
                this.CollapsePanel_Tasks.Visible = true;

                this.Button_ShowAllModes.Checked = false;
                this.Button_ShowApplictions.Checked = false;
                this.Button_ShowOpenWindows.Checked = false;
                this.Button_ShowReminders.Checked = true;

                this.CollapsePanel_Tasks.Visible = true;
                this.CollapsePanel_Tasks.Dock = DockStyle.Fill;
            }
		}

		public void OnClick_Open_Reminder(int intRow, int intId)// Source
		{
			// The clicked row is loaded first, so SourceTbl_OwnerTbl and the other sqlreminder
			// fields read by OnClick_Open_Reminder_Voter describe this reminder.
			this.sqlreminder.GetData(intRow);
			int intOwnerTbl = this.sqlreminder.SourceTbl_OwnerTbl.Data;
			switch(intOwnerTbl)
			{
				// Only this owner table value is handled; a reminder with any other owner table
				// value does nothing when clicked.
				case 10616:
					OnClick_Open_Reminder_Voter(); 
					break;
			}
		}

		public void OnClick_Open_Reminder_Voter()// Source
		{
			// Relies on sqlreminder already holding the row loaded by OnClick_Open_Reminder. A
			// SourceRecordId of zero or less counts as orphaned, and the exception reports the
			// creator id and the reminder id.
			if(this.sqlreminder.SourceRecordId.Data <= 0) throw(new ExtCore.ExtCore_Exception(
				"\nOrphaned Reminder CreatedBy ID=" + this.sqlreminder.CreatedBy.Data.ToString() +
				" - ReminderID="+ this.sqlreminder.ReminderId.Data.ToString() +
				" was found.", 
				"C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\Other\\TrlDesk_Form_Menu_AlroLor.CS", "OnClick_Open_Reminder_Voter", 2044 ));


			TrlDesk_Card_Voter form = new TrlDesk_Card_Voter(context, null);
			// The voter id comes from the linked log's OwnerId rather than from SourceRecordId,
			// and the window title comes from the log's voter name.
			form.RecordID = this.sqlreminder.sqllog.OwnerId.Data;
			form.LaunchTitle = this.sqlreminder.sqllog.sqlvoter.FirstLastName.Text;		
			form.FlgDoReminder = true;
			form.LaunchAsMDIForm(true, null);
			// The reminder controls are set up only if launching the MDI window reported no
			// initialization error. LogId picks the log entry the card opens on.
			if(!form.InitializationError) 	form.PrepareControls_OpenReminder(this.sqlreminder.sqllog.LogId.Data);
		}

        public void OnClick_ProcessAdHocFile(object sender, System.EventArgs evArgs)// Sample
        {
            ExtDeskNet.ExtDesk_File.Process_AdHoc(context);
        }

		public override void OnClick_RefreshApplicationMenu( object sender, EventArgs evArgs)// Source
		{
			// The license is checked again before the menu tree is rebuilt, and only then is the
			// refresh confirmed to the user.
			TrlDesk_Card_Logon.CheckLicense(context, true);
			this.PrepareControls_Tree_Menu(this.ctlTreeMenu);
			ExtDeskNet.ExtDesk_MessageBox.DisplayResult(this, "Application Menu Refreshed");
		}

		public void OnClick_RegularExpressionTest(object sender, System.EventArgs evArgs)// Sample
		{
			ExtDeskNet.ExtDesk_Panel_Form form = new TrlDesk_Compact_RegularExpressionTest(context, this);
			form.LaunchAsModalDialog();
			form.FreeResources();
		}

		public override void OnClick_SetFonts(object sender, System.EventArgs evArgs)// Source
		{
			TrlDesk_Compact_SetFonts form  = new TrlDesk_Compact_SetFonts(context, this);
			form.LaunchAsModalDialog();
			form.FreeResources();
		}
		
		public override void OnClick_SpecifyDateSequence(object sender, System.EventArgs evArgs)// Source
		{
			TrlDesk_Compact_SpecifyDateSequence form = new TrlDesk_Compact_SpecifyDateSequence(context, this);
			form.LaunchAsModalDialog(); form.FreeResources();
		}

        public override void OnClick_SpecifyValidation(object sender, System.EventArgs evArgs)// Source
        {
            TrlDesk_Card_CurrentPeriod form = new TrlDesk_Card_CurrentPeriod(context, this);
            // The current-period card is keyed by the logged-on committee's id.
            form.RecordID = context.global.sqlcommitteeLogon.CommitteeId.Data;
            form.LaunchAsModalDialog(); form.FreeResources();
        }
		
		public override void OnClick_SpecifyWordWrapDefault(object sender, System.EventArgs evArgs)// Source
		{
			TrlDesk_Compact_SpecifyWordWrapDefault form = new TrlDesk_Compact_SpecifyWordWrapDefault(context, this);
			form.LaunchAsModalDialog(); form.FreeResources();
		}
		public void OnClick_Test_EML_File(object sender, System.EventArgs evArgs)// Source
		{
		}

		public void OnClick_Test_Ftp(object sender, System.EventArgs evArgs)// Sample
		{
		}

		public void OnKeyBoardEvents(object sender, System.EventArgs eventargs)// Sample
		{
		}

		/// <summary>
		/// Works on the characters collected in BarCode. With barcode entry turned off, or fewer
		/// than 10 characters collected, it returns and leaves BarCode unchanged. Exactly 10 digits
		/// are treated as a voter id; anything longer, or 10 characters that are not all digits,
		/// are simply cleared.
		/// </summary>
		public void OnKeyBoardEvents_ProcessCode()// Source
		{
			int intWork = 0;

			if(this.context.global.Interpret10DigitsAsBarCodeEntry == false)	return;
			if(BarCode.Length < 10) return;

			if(BarCode.Length == 10 && ExtCore.ExtCore_Util.IsNumeric(context, BarCode))
			{
				Console.WriteLine("1) BarCode="+BarCode);
				// Leading zeros are stripped before parsing. For example, "0000012345" becomes
				// "12345" and opens voter 12345. "0000000000" becomes an empty string, the parse
				// fails, intWork stays 0, and nothing opens.
				String strWork = BarCode.TrimStart(new char[] { '0' });
				try
				{
					// Ten digits can exceed int.MaxValue (2147483647). For example, "3000000000"
					// makes int.Parse throw; the catch leaves intWork at 0, and the open call then
					// does nothing.
					intWork = int.Parse(strWork);
				}
				catch(Exception e)
				{
				}
				finally
				{
					// The finally clears BarCode whether or not the parse succeeded, so the next
					// keystrokes start a fresh code.
					BarCode="";
				}
				this.OnKeyBoardEvents_ProcessCode_OpenVoter(intWork);
				BarCode="";
			}
			else
			{
				BarCode = "";
			}
			Console.WriteLine("2) BarCode="+BarCode);
		}

		public void OnKeyBoardEvents_ProcessCode_OpenVoter(int intWork)// Source
		{

			try
			{
				// Only positive ids open the dialog. Any exception raised while launching is
				// reported to the user as an invalid barcode showing that id, and BarCode is
				// cleared either way.
				if(intWork > 0)
				{
					TrlDesk_Compact_OpenVoter form = new TrlDesk_Compact_OpenVoter(context, this);	
					form.VoterId = intWork;
					form.VoterDescription = " Opening " + context.global.VoterTitle;
					form.FrmParent = this;
					form.sqldatabase = context.global.sqldatabasePrimary;
					form.LaunchAsModalDialog();	form.FreeResources();
				}
			}
			catch(Exception e)
			{
				MessageBox.Show("BarCode is not valid Code:"+intWork.ToString());
			}
			finally
			{
				BarCode = "";
			}
		}

		public void OnKeyDown_TreeCurrent(object sender, System.Windows.Forms.KeyEventArgs keyeventargs)// Source
		{
		}

		public void OnKeyPress_TreeCurrent(object sender, System.Windows.Forms.KeyPressEventArgs keypresseventargs)
        {
            // When PerformLockProcessing is on, Processing acts as a reentrancy guard: a key press
            // that arrives while another is being handled is dropped. The finally resets the flag,
            // including after the early return for no selection.
            if(this.TreeView.Extension.PerformLockProcessing)
            {
                if (context.global.Processing) return;
                context.global.Processing = true;
            }

            try
			{
				// Only '(' and '&' act here. The selected node's Tag is cast to a panel form, and
				// that form's container window is brought up through OnClickWindow.
				if(keypresseventargs.KeyChar == '(' || keypresseventargs.KeyChar == '&')
				{
					ExtDeskNet.ExtDesk_TreeNode treenode = (ExtDeskNet.ExtDesk_TreeNode)this.TreeView.SelectedNode;
					if(treenode == null)	return;
					ExtDeskNet.ExtDesk_Panel_Form form = (ExtDeskNet.ExtDesk_Panel_Form)treenode.Tag;
					OnClickWindow(form.formContainer);
				}
			}
			catch(Exception e)
			{
				// When shutdown was requested because reconnecting failed, the exception is
				// rethrown instead of being passed to ProcessException_Core.
				if (context.global.ShutdownRequested_UnableToReconnect) throw;
				ExtCore.ExtCore_Util.ProcessException_Core(context, e);
			}
			finally
			{
                if (this.TreeView.Extension.PerformLockProcessing) context.global.Processing = false;
            }
		}

        public void OnKeyPress_TreeView(object sender, KeyPressEventArgs keypresseventargs)// Source
        {
            // formMain is read before the guard and is used as the handler's sender only when this
            // control's top-level control is not an ExtDesk_Form.
            ExtDeskNet.ExtDesk_Form formMain = this.globalDesk.MdiParent;
            if (this.TreeView.Extension.PerformLockProcessing)
            {
                if (context.global.Processing) return;
                context.global.Processing = true;
            }

            try
            {
                ExtDeskNet.ExtDesk_TreeNode tnSelected = (ExtDeskNet.ExtDesk_TreeNode)TreeView.SelectedNode;
                if (tnSelected == null) return;

                // Only Enter acts, and only on nodes whose Tag holds an EventHandler. The node is
                // recolored Purple before its handler runs, so it stays marked even if the handler
                // throws.
                if (keypresseventargs.KeyChar == '\r')
                {
                    if (tnSelected.Tag is System.EventHandler)
                    {
                        if (tnSelected.ForeColor != Color.Purple) tnSelected.ForeColor = Color.Purple;

                        System.EventHandler handler = (System.EventHandler)tnSelected.Tag;
                        if (this.TopLevelControl is ExtDeskNet.ExtDesk_Form) handler(this.TopLevelControl, keypresseventargs);
                        else handler(formMain, keypresseventargs);
                    }
                }
            }
            catch (Exception e)
            {
                if (context.global.ShutdownRequested_UnableToReconnect) throw;
                ExtCore.ExtCore_Util.ProcessException_Core(context, e);
            }
            finally
            {
                if (this.TreeView.Extension.PerformLockProcessing) context.global.Processing = false;
            }
        }

        public async void OnKeyUp_TreeCurrent(object sender, KeyEventArgs keyeventargs)// Source 
        {
            // This runs on key up, after the arrow key has already moved the selection, so
            // SelectedNode is the node just reached.
            if (keyeventargs.KeyCode == Keys.Down || keyeventargs.KeyCode == Keys.Up)
            {
                ExtDeskNet.ExtDesk_WindowTreeNode treenode = (ExtDeskNet.ExtDesk_WindowTreeNode)this.ctlOpenWindows.SelectedNode;
                if (treenode == null) return;

                // A placeholder node has no window yet. Its handler is run once to create one,
                // and the node is then switched to FormCreated so later selections activate that
                // window instead of launching another.
                if (treenode.Status == ExtDeskNet.ExtDesk_WindowTreeNodeStatus.Placeholder)
                {
                    await treenode.LaunchEventHandler(treenode, new EventArgs());
                    treenode.Status = ExtDeskNet.ExtDesk_WindowTreeNodeStatus.FormCreated;
                    // Focus returns to the open-windows tree after the window is created or
                    // activated, so arrow navigation can continue.
                    this.ctlOpenWindows.Focus();
                }
                else
                {
                    ExtDeskNet.ExtDesk_Form formContainer = treenode.WindowForm;
                    OnClickWindow(formContainer);
                    this.ctlOpenWindows.Focus();
                }
            }
        }

        //-- Left area mouse events
        public void OnMdiClick(object sender, EventArgs evArgs)
		{
		}

        public void OnPanelsCollapsed(ExtDeskNet.ExtDesk_Panel_CollapseContainer panelcollapsecontainer)// Source
        {
        }

        public void OnPanelsExpanded(ExtDeskNet.ExtDesk_Panel_CollapseContainer panelcollapsecontainer)// Source
        {
        }


        //- - - OpenWindow events: OnTreeNodeMouseClick_OpenWindows is in TrlDesk_Form_Menu_AlroLor.10.cs

        protected  void PaintClientBG(object sender, PaintEventArgs painteventargs)// Source
        {
            MdiClient client = this.globalDesk.MdiClient;
            // Painting is clipped to the MDI client's client rectangle.
            painteventargs.Graphics.Clip = new Region(client.ClientRectangle);
        }

		//Prepare formMenu controls
		// - - - - - - - - - - - - - 
		public override void PrepareControls()
		{
			//-- Put down main title bar
			if(this.context.global.Developer)	this.Text = context.global.sqlcommitteeLogon.CommitteeName.Text + " - Trail Blazer " + this.context.global.ApplVersionString;
			else this.Text  = "Trail Blazer " + this.context.global.ApplVersionString + " " + context.global.sqlcommitteeLogon.CommitteeName.Text;

			// With ExperimentalMenu set, no tree is built and no Enter handler is registered.
			if(this.context.global.ExperimentalMenu) 
			{
			}
			else
			{
                // A standalone filing product gets only the filing tree; every other setup gets
                // the tree with all application modes.
                if (context.global.FecFilingModuleActiveAsStandaloneProduct) PrepareControls_Tree_Fec();
                else PrepareControls_Tree_AllAppModes();


                // This hooks OnKeyPress_TreeView, so Enter on a tree node runs the handler stored
                // in that node's Tag.
                this.TreeView.RegisterKeyPress(this.OnKeyPress_TreeView);
			}

			//--  Preset main menu area info.
			this.globalDesk.MainMenu = this;
			// globalDesk points at this form both as main menu and as main form before the timer
			// starts.
			this.globalDesk.formMain = this;

			// The timer is set up last, after the tree and the globalDesk references are in place.
			this.SetupFormsTimer();
		}

		public override void PrepareControls_Menu_Extended(ExtDeskNet.ExtDesk_NavigateBar navigatebar)// Source
		{
            // Each button is added only when DisableNavigationButtons is false. Each gets a panel
            // from one of the helpers below, with the same width of 225 and the same caption
            // settings, and only the dashboard button gets a mouse click handler.
            if (ExtDesk_NavigateBar.DisableNavigationButtons) { }
            else
            {
                ExtDeskNet.ExtDesk_NavigateBarButton navbutton = navigatebar.AddMenuButton("DashBoard Toolbox", true);
                // The helper returns the panel it was given, so the new panel can be assigned
                // straight to RelatedControl.
                navbutton.RelatedControl = PrepareControls_Menu_Extended_Dashboard(new ExtDeskNet.ExtDesk_Panel(context));
                navbutton.MouseClick += new MouseEventHandler(this.OnClick_DashBoard_OpenFromNavBar);
                navbutton.Width = 225;
                navbutton.IsSelected = false;
                navbutton.IsShowCaption = true;
                navbutton.IsShowCaptionImage = true;
                navbutton.IsShowCaptionDescription = false;
                navbutton.IsShowCollapseScreenCaption = true;
                navbutton.Image = ExtDesk_Icon.views24;
            }

            if (ExtDesk_NavigateBar.DisableNavigationButtons) { }
            else
            {
                ExtDeskNet.ExtDesk_NavigateBarButton navbutton = navigatebar.AddMenuButton("Configure System", true);
                navbutton.RelatedControl = PrepareControls_Menu_Extended_System(new ExtDeskNet.ExtDesk_Panel(context));
                navbutton.Width = 225;
                navbutton.IsSelected = false;
                navbutton.IsShowCaption = true;
                navbutton.IsShowCaptionImage = true;
                navbutton.IsShowCaptionDescription = false;
                navbutton.IsShowCollapseScreenCaption = true;
                navbutton.Image = ExtDesk_Icon.views24;
            }
		}
        public ExtDeskNet.ExtDesk_Panel PrepareControls_Menu_Extended_Dashboard(ExtDeskNet.ExtDesk_Panel panel)
        {
            // Fills the given panel with a borderless tree docked Fill. It holds one "Dashboard"
            // group filled in by PrepareControls_Tree_Dashboard.
            ExtDeskNet.ExtDesk_TreeView tree = new ExtDeskNet.ExtDesk_TreeView(context);
            tree.ItemHeight = 18;
            tree.BorderStyle = BorderStyle.None;
            tree.Dock = DockStyle.Fill;
            tree.LinkOnSingleClick = true;
            tree.HideSelection = true;
            tree.HideSelection = true;
            tree.ImageList.Images.Add(ExtDeskNet.ExtDesk_Icon.folder_closed16);
            // BeginUpdate and EndUpdate bracket the build in try/finally, so drawing resumes even
            // if filling the group throws.
            tree.BeginUpdate();
            try
            {
                ExtDeskNet.ExtDesk_TreeNode node = tree.CreateGroup("Dashboard", ExtDesk_Icon.user16b);
                PrepareControls_Tree_Dashboard(node);
            }
            finally
            {
                tree.EndUpdate();
            }
            panel.Controls.Add(tree);
            return panel;
        }

        public ExtDeskNet.ExtDesk_Panel PrepareControls_Menu_Extended_System(ExtDeskNet.ExtDesk_Panel panel)
        {
            // Matches the dashboard builder, except that the icon is added through AddImage and
            // the group is "System", filled in by PrepareControls_Tree_System.
            ExtDeskNet.ExtDesk_TreeView tree = new ExtDeskNet.ExtDesk_TreeView(context);
            tree.ItemHeight = 18;
            tree.BorderStyle = BorderStyle.None;
            tree.Dock = DockStyle.Fill;
            tree.LinkOnSingleClick = true;
            tree.HideSelection = true;
            tree.HideSelection = true;
            tree.AddImage(ExtDeskNet.ExtDesk_Icon.folder_closed16);
            tree.BeginUpdate();
            try
            {
                ExtDeskNet.ExtDesk_TreeNode node = tree.CreateGroup("System", ExtDesk_Icon.user16b);
                PrepareControls_Tree_System(node);
            }
            finally
            {
                tree.EndUpdate();
            }
            panel.Controls.Add(tree);
            return panel;
        }

        }
}
