using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;
using Microsoft.Web.WebView2.WinForms;

namespace ExtDeskNet
{
	public class ExtDesk_WebBrowserPanel : ExtDesk_Panel_Form
    {
        public const string SerializationName = "Ext._TY013044";
        public const string SerializationName_ctlToolUrl = "_QD122327";

        ExtDesk_ToolStripButton ctlBack { get; set; }
		public ExtDesk_WebBrowser ctlBrowser { get; set; }
        public ExtDesk_WebBrowserEditor ctlBrowserEditor { get; set; }
        ExtDesk_ToolStripButton ctlForward { get; set; }
        ExtDesk_ToolStripButton ctlGo { get; set; }
        public ExtDesk_RichTextBox ctlHTMLSource { get; set; }
        ExtDesk_ToolStripButton ctlPrint { get; set; }
        public ExtDesk_TabControl ctlTabControl { get; set; }
        public ExtDesk_RichTextBox ctlText { get; set; }
        public ExtDesk_ToolStrip ctlToolStrip { get; set; }
        public ExtDesk_ToolStrip ctlToolStrip0 { get; set; }
        public ExtDesk_ToolStrip ctlToolStrip1 { get; set; }
        public ExtDesk_ToolStrip ctlToolStrip2 { get; set; }
        public ExtDesk_ToolStrip ctlToolStrip3 { get; set; }
        public ExtDesk_ToolStripLabel ctlUrl { get; set; }

        /// <summary>
        /// Allowe back and forward buttons
        /// </summary>
        public bool AllowNavigation { get; set; } = true;

        /// <summary>
        /// Indicates whether to show the browser toolbar or not
        /// </summary>
        public bool ShowBrowserToolBar { get; set; } = true;

        /// <summary>
        /// Indicates whether to show the tool strip panel or not
        /// </summary>
        public bool ShowToolStripPanel { get; set; } = true;

        /// <summary>
        /// Indicates whether to defer the browser preparation or not
        /// For example, this flag should be set when this is being used as a base class.
        /// </summary>
        public bool DeferBrowserPreparation { get; set; }

        /// <summary>
        /// Indicates whether this width browser panel is being used as an editor panel
        /// </summary>
        public bool IsEditor { get; set; }

		/// <summary>
		/// Indicates whether this width browser panel is being used as a RSS feed reader
		/// </summary>
		public bool IsFeedReader { get; set; }

		/// <summary>
		/// Indicates whether this width browser panel is being used to hold the SybeTro IQ User Interface or not.
		/// </summary>
		public bool IsIqPanel { get; set; }

        /// <summary>
        /// The URL to initially display
        /// </summary>
        public string InitialUrl { get; set; } = "https://www.portal.example";

        /// <summary>
        /// Indicates whether to show print button only or not
        /// </summary>
        public bool ShowPrintButtonOnly { get; set; }
        ExtDesk_ToolStripPanel ctlToolStripPanel { get; set; }
        ExtDesk_ToolStripComboBox ctlToolUrl { get; set; }

        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="context"></param>
        public ExtDesk_WebBrowserPanel(ExtCore.ExtCore_Context context)
            : base(context)
		{
			// Ties saved layout entries for this panel to SerializationName.
			Extension.SerializationName = SerializationName;
			this.SupportsResizing = true;
			// The tool strip is built here rather than during preparation, so it already exists
			// when PrepareControlsAsync or PrepareWebBrowserAsync adds it to the tool strip panel.
			this.ctlToolStrip = new ExtDesk_ToolStrip(context);
		}

        /// <summary>
        /// Constructor specifying an owner
        /// </summary>
        /// <param name="context"></param>
        /// <param name="objOwner"></param>
        public ExtDesk_WebBrowserPanel(ExtCore.ExtCore_Context context, object objOwner )
            : base(context, objOwner)
		{
			Extension.SerializationName = SerializationName;
			this.SupportsResizing = true;
			this.ctlToolStrip = new ExtDesk_ToolStrip(context);
		}


        #region Control Events

        public override void DeserializeProperties(ExtDesk_Panel panelContainer, ExtCore.ExtCore_XmlElement xmlelementProperties)
		{
			// A missing element reads as "", which FixUrlTextIfNeeded then turns into the default
			// portal address before navigating. That is why the fix-up step must run before
			// Navigate.
			this.ctlToolUrl.Text = xmlelementProperties.GetChildString(SerializationName_ctlToolUrl, "");
			this.FixUrlTextIfNeeded();
			ctlBrowser.Navigate(this.ctlToolUrl.Text);			
		}

		/// <summary>
		/// This event gets fired every time the browser can navigate to a new page.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="eventargs"></param>
		void Event_CanGoBack(object sender, EventArgs eventargs)
		{
			// Keeps the Back button in step with the browser history.
			this.ctlBack.Enabled = ctlBrowser.CanGoBack;
		}

		/// <summary>
		/// This event gets fired every time the browser can go forward.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="eventargs"></param>
		void Event_CanGoForward(object sender, EventArgs eventargs)
		{
			ctlForward.Enabled = ctlBrowser.CanGoForward;
		}

        /// <summary>
        /// Fixes the text URL in case the user forgot to add the http:// syntax or did not type anything at all.
        /// </summary>
        public void FixUrlTextIfNeeded()
        {
            if ((!this.ctlToolUrl.Text.StartsWith("http://") &&
                !this.ctlToolUrl.Text.StartsWith("https://")) )
            {
                if (this.ctlToolUrl.Text.Trim() == "")
                {
                    this.ctlToolUrl.Text = "https://www.portal.example";
                    return;
                }

                this.ctlToolUrl.Text = "https://" + this.ctlToolUrl.Text;
            }
        }

        /// <summary>
        /// This localized method instantiates a single instance of 
        /// this control, suitable for a generic web browser dashboard.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
		public async static Task<ExtDesk_Panel_Form> GetDashboardInstance(ExtCore.ExtCore_Context context)
        {
            string strInitialUrl = "https://www.portal.example";
			ExtDesk_WebBrowserPanel webbrowserpanel = new ExtDesk_WebBrowserPanel(context);
			webbrowserpanel.Size = new Size(600, 350);
			// PrepareAsync creates ctlBrowser and ctlToolUrl, so it has to finish before either is
			// used. Size is set first because the tool strip takes its width from the panel.
			await webbrowserpanel.PrepareAsync();
            await webbrowserpanel.ctlBrowser.NavigateAsync(strInitialUrl);
            webbrowserpanel.ctlToolUrl.Text = strInitialUrl;
			webbrowserpanel.SetWindowTitle("Web Browser");
			return webbrowserpanel;
        }

		/// <summary>
		/// This localized method instantiates a single instance of 
		/// this control, suitable as the SybeTro IQ dashboard.
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		public async static Task<ExtDesk_Panel_Form> GetDashboardInstance_SybeTroIQ(ExtCore.ExtCore_Context context)
		{
			string strInitialUrl = "https://" + context.global.WorkspaceName + ".workspace.example";
			ExtDesk_WebBrowserPanel webbrowserpanel = new ExtDesk_WebBrowserPanel(context);
			webbrowserpanel.Size = new Size(600, 350);
			await webbrowserpanel.PrepareAsync();
			// Navigation is awaited before the address text is set, so the box shows the address
			// only after the browser has accepted it.
			await webbrowserpanel.ctlBrowser.NavigateAsync(strInitialUrl);
			webbrowserpanel.ctlToolUrl.Text = strInitialUrl;
			webbrowserpanel.SetWindowTitle("SybeTro IQ");
			return webbrowserpanel;
		}

		/// <summary>
		/// This method goes to the specified URL and updates the drop down
		/// box at the top to contain the item.
		/// </summary>
		/// <param name="strUrl"></param>
		public void Go(string strUrl)
		{
			Cursor cursorHandOld = Cursor.Current;
			try
			{
				// The test is on the combo box text, not on strUrl. If the box is empty, nothing
				// is added and no navigation happens.
				if (!this.ctlToolUrl.Text.Equals(""))
				{
					Cursor.Current = Cursors.WaitCursor;
					// FindStringExact returns -1 when the address is not yet in the list. Each
					// address is therefore added once and reselected on later visits.
					int n = this.ctlToolUrl.FindStringExact(strUrl);
					if (n == -1)
					{
						this.ctlToolUrl.Items.Add(strUrl);
						this.ctlToolUrl.SelectedIndex = this.ctlToolUrl.FindStringExact(strUrl);
					}
					else
					{
						this.ctlToolUrl.SelectedIndex = n;
					}

					ctlBrowser.Navigate(strUrl);
				}
			}

			finally
			{
				// Runs in finally, so the cursor is restored even if navigation throws.
				Cursor.Current = cursorHandOld;
			}
		}

        /// <summary>
        /// Launches a help editing window.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="control"></param>
        /// <param name="helpinfo"></param>
        public async static void LaunchHelpEditWindow(
            ExtCore.ExtCore_Context context,
            Control control,
            ExtDesk_HelpInfo helpinfo)
        {
            // Throws InvalidCastException if control is not an ExtDesk_Form.
            ExtDesk_Form form = (ExtDesk_Form)control;

            // Create the new form and configure it.
            ExtDesk_WebBrowserPanel panel = new ExtDesk_WebBrowserPanel(context);
            panel.Text = "Credit/Edit Help - " + helpinfo.Name;
            panel.Size = new Size(800, 600);
            // The method is async void, so exceptions thrown after this await cannot be caught by
            // the caller.
            await panel.PrepareAsync();

            ExtDesk_Form window = panel.GetForm();
            window.MinimizeBox = false;
            window.MaximizeBox = true;
            window.FormBorderStyle = FormBorderStyle.Sizable;
            // Manual start position makes the window open at helpinfo.Location instead of at a
            // system-chosen place.
            window.StartPosition = FormStartPosition.Manual;
            window.Location = helpinfo.Location;
            window.Show();

            // Open the URL
            panel.ctlBrowser.Navigate(helpinfo.EditURL);
        }


        /// <summary>
        /// launches a help window using the control provided
        /// for its parent.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="control"></param>
        /// <param name="helpinfo"></param>
		public async static void LaunchHelpWindow(
			ExtCore.ExtCore_Context context,
			Control control,
			ExtDesk_HelpInfo helpinfo)
		{
			ExtDesk_Form form = (ExtDesk_Form)control;

            // Create the new form and configure it.
            ExtDesk_WebBrowserPanel panel = new ExtDesk_WebBrowserPanel(context);
            await panel.PrepareAsync();

			ExtDesk_Form window = panel.GetForm();
			window.MinimizeBox = false;
			window.MaximizeBox = true;
			window.FormBorderStyle = FormBorderStyle.Sizable;
			// The owner keeps the help window above its parent and closes it along with the
			// parent. ShowInTaskbar false keeps it off the taskbar.
			window.Owner = form;
			window.ShowInTaskbar = false;
			window.Show();

			// Open the URL
			panel.ctlBrowser.Navigate(helpinfo.URL);
		}

        /// <summary>
        /// Navigates to the specified URL
        /// </summary>
        /// <param name="strUrl"></param>
		public void Navigate(string strUrl)
        {
            // ctlToolUrl exists only when the address combo box was built, so this check lets
            // Navigate work on panels without one.
            if (this.ctlToolUrl != null)
            {
                this.ctlToolUrl.Text = strUrl;      // Helps us keep something consistent on the URL
            }

            ctlBrowser.Navigate(strUrl);
        }

		/// <summary>
		/// Called whenever the enter key is pressed while typing into the combobox. 
		/// This will launch a Go action.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="keyeventargs"></param>
		void OnClick_ComboKeyDown(object sender, KeyEventArgs keyeventargs)
		{
			// Enter navigates but does not add the address to the drop-down list; only Go does
			// that.
			if( keyeventargs.KeyCode == Keys.Return)
			{
				if( !this.ctlToolUrl.Text.Equals("") )
				{
                    FixUrlTextIfNeeded();
                    ctlBrowser.Navigate(this.ctlToolUrl.Text);
                    }
            }
		}

		/// <summary>
		/// Created this web browser and places it in the widget manager as a new widget
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="evArgs"></param>
		public async static void OnClick_CreateWidget(object sender, EventArgs evArgs)
		{
            // A widget needs a default palette to be placed on. Without an open dashboard the user
            // gets an error and nothing is created.
            if (sender.GetContext().GlobalDesk().DefaultPallette == null)
            {
                ExtDesk_Util.DisplayError("Please open a dashboard and then retry this operation.");
                return;
            }

            ExtDesk_WebBrowserPanel panel = new ExtDesk_WebBrowserPanel( sender.GetContext() );

            panel.Size = new Size(600, 350);
            await panel.PrepareAsync();
			ExtDesk_Panel_CollapseContainer collapse = panel.GetCollapseContainer();
			collapse.HeaderText = "Web Browser";
			collapse.PlaceOnDefaultPallette();
			collapse.SetupContextMenu();
		}

        /// <summary>
        /// Called whenever the user clicks on the "Go" button on the toolstrip
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="evArgs"></param>
        void OnClick_Go(object sender, EventArgs evArgs)
        {
            // In feed-reader mode, Go, Home and Refresh all reload the feed instead of navigating.
            if( this.IsFeedReader)
            {
                RefreshFeed();
                return;
            }

            // Fixes the typed text first, so Go adds the corrected address to the list and
            // navigates to it.
            this.FixUrlTextIfNeeded();
            this.Go(this.ctlToolUrl.Text);
        }

		/// <summary>
		/// Called whenever the user clicks on the "Home" button on the toolstrip
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="evArgs"></param>
		public void OnClick_Home(object sender, EventArgs evArgs)
        {
            if (this.IsFeedReader)
            {
                RefreshFeed();
                return;
            }

            ctlBrowser.OnClick_Browser_Home(sender, evArgs);
        }

		/// <summary>
		/// Called in response to the Print button.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="evArgs"></param>
		public async Task<int> OnClick_Print(object sender, EventArgs evArgs)
        {
            // The print dialog is opened by the page script. The returned 0 carries no meaning.
            await ctlBrowser.ExecuteScriptAsync("window.print();");
            return 0;
        }

        /// <summary>
        /// Called whenever the user clicks on the "Refresh" button on the toolstrip
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="evArgs"></param>
        public void OnClick_Refresh(object sender, EventArgs evArgs)
        {
            if( this.IsFeedReader )
            {
                RefreshFeed(); 
                return;
            }

            ctlBrowser.OnClick_Browser_Refresh(sender, evArgs);
        }

        /// <summary>
        /// Called whenever you click on a ctlTabControl tab, that is, the "Text Version tab"
        /// or the "HTML Version" tab.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="evArgs"></param>
        public void OnClick_TabControl(object sender, EventArgs evArgs)
        {
            // Rich Text:
            if (this.ctlTabControl.SelectedIndex == 0)
            {
                // Only text the user edited in the HTML source tab is pushed back to the WYSIWYG
                // editor, and only after the user confirms.
                if (this.ctlHTMLSource.Modified)
                {
                    DialogResult drView = MessageBox.Show
                    (
                        ""
                        + "The HTML source has been modified, would you" +
                        " like to update the editor?"
                        + "\nBy clicking yes you will override the current" +
                        " version of this letter.",
                        "Update WYSIWYG.",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question
                    );

                    string strHTML = this.ctlHTMLSource.Text;
                    if (drView == DialogResult.Yes)
                    {
                        // Empty source is replaced by an editable body, so the editor stays
                        // editable instead of showing a blank read-only page.
                        if (strHTML.Trim() == "")
                        {
                            strHTML = "<BODY contentEditable=true></BODY>";
                        }

                        ctlBrowserEditor.NavigateToString(strHTML);
                    }
                }
            }

            // The text version is filled only when it is still empty, so text already there is not
            // regenerated on every tab switch.
            if( this.ctlText.Text == "" )
            {
                Push_TextOnly();
            }
        }

        /// <summary>
        /// Called whenever the word wrap button is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="evArgs"></param>
        public void OnClick_Wrap(object sender, EventArgs evArgs)
        {
        }

        /// <summary>
        /// Fires when the navigation is complete.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="evArgs"></param>
		public void OnNavigationCompleted(object sender, Microsoft.Web.WebView2.Core.CoreWebView2NavigationCompletedEventArgs evArgs)
		{
            System.Console.WriteLine("Navigation completed");
		}

		/// <summary>
		/// Fires when the navigation is started.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="evArgs"></param>
		public void OnNavigationStarted(object sender, Microsoft.Web.WebView2.Core.CoreWebView2NavigationStartingEventArgs evArgs)
		{
			System.Console.WriteLine("Navigation started to: " + evArgs.Uri);
		}

        /// <summary>
        /// Fires when the URL has been changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="evArgs"></param>
        public void OnSourceChanged(object sender, Microsoft.Web.WebView2.Core.CoreWebView2SourceChangedEventArgs evArgs)
		{
			System.Console.WriteLine("Source changed");

            // This only has an effect on IQ panels, which are also the only panels that register
            // this handler.
            if(this.IsIqPanel)
            {
                // Shows the address the browser actually reached, including any redirects, not the
                // address that was requested.
                this.ctlUrl.Text = this.ctlBrowser.Source.AbsoluteUri;

				// Turn the back and forward buttons on or off depending on the browse history.
				if (this.ctlBrowser.CanGoBack)
				{
					this.ctlBack.Enabled = true;
				}
				else
				{
					this.ctlBack.Enabled = false;
				}

				if (this.ctlBrowser.CanGoForward)
				{
					this.ctlForward.Enabled = true;
				}
				else
				{
					this.ctlForward.Enabled = false;
				}

			}
		}

        public override void OnFormClosing(object sender, FormClosingEventArgs formclosingeventargs)
        {
            // A locked session cannot be closed. The close is cancelled and the base handling is
            // skipped.
            if( this.Locked)
            {
                ExtDesk_MessageBox.DisplayInfo( this, "This session is locked and cannot be closed.");
                formclosingeventargs.Cancel = true;
                return;
            }

            base.OnFormClosing(sender, formclosingeventargs);
        }

		/// <summary>
		/// Overridden event handler so you can drag and drop text boxes 
		/// off of the panel.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="mouseeventargs"></param>
		public async static void OnMouseMove_Drag(object sender, MouseEventArgs mouseeventargs)
        {
			ExtDesk_LinkLabel extdesklinklabel;
			// Only link labels start this drag. Any other sender returns before a panel is built.
			if (sender is ExtDesk_LinkLabel)
			{
				extdesklinklabel = (ExtDesk_LinkLabel)sender;
			}
			else
			{
				return;
			}

			ExtDesk_WebBrowserPanel panel = new ExtDesk_WebBrowserPanel(sender.GetContext());
			panel.Size = new Size(600, 350);
            await panel.PrepareAsync();
            ExtDesk_Panel_CollapseContainer collapse = panel.GetCollapseContainer();
            collapse.HeaderText = "Web Browser";
            collapse.PlaceOnDefaultPallette();
            collapse.SetupContextMenu();

            if (mouseeventargs.Button == MouseButtons.Left)
            {
                ExtCore.ExtCore_Console.WriteLine(
                    sender.GetContext(),
                    ExtCore.ExtCore_Debug.GetSourceLoc("OnMouseMove_Drag") +
                    " Bounds:" + extdesklinklabel.Bounds.ToString() + " -  X:" +
                    mouseeventargs.X.ToString() + " Y:" + mouseeventargs.Y.ToString()
                    );

                // The drag payload is the collapse container, so the drop target receives a
                // ready-made widget and moves it.
                extdesklinklabel.DoDragDrop(collapse, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Called whenever the ctlToolStrip is recalculated from a resizing operation.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="evArgs"></param>
        void OnToolResize(object sender, EventArgs evArgs)
        {
            // Skips resizing while controls are still being built; see PrepareControlsAsync.
            if (this.Initializing)
            {
                return;
            }

            this.SizeComboBox();
        }

        /// <summary>
        /// Prepares the HTML tab asynchronously.
        /// </summary>
        /// <param name="tabcontrol"></param>
        /// <param name="strPage"></param>
        /// <returns></returns>
		public async Task<ExtDesk_TabPage> Prepare_Tab_HTML(ExtDesk_TabControl tabcontrol, string strPage)
		{
			ExtDesk_TabPage extdesktabpage = tabcontrol.CreateTabPage(strPage);
			extdesktabpage.ImageIndex = tabcontrol.ImageList.AddIfNeeded(tabcontrol.OurImageList, ExtDesk_Icon.html16);
			ExtDesk_Layout extdesklayout = extdesktabpage.OpenLayout();

			this.ctlBrowserEditor = new ExtDesk_WebBrowserEditor(context);
			// The editor must finish initializing before Navigate is called on it.
			await ctlBrowserEditor.InitializeAsync();
			this.ctlBrowserEditor.Top = 100;
			this.ctlBrowserEditor.Dock = DockStyle.Fill;
			this.ctlBrowserEditor.PanelformOwner = this;
			extdesklayout.AddControl(ctlBrowserEditor);
			this.ctlBrowserEditor.Navigate("about:blank");

			extdesktabpage.CloseLayout();
            return extdesktabpage;
		}

        /// <summary>
        /// Prepares the "text" tab
        /// </summary>
        /// <param name="tabcontrol"></param>
        /// <param name="strPage"></param>
		public void Prepare_Tab_Text(ExtDesk_TabControl tabcontrol, string strPage)
		{
			ExtDesk_TabPage extdesktabpage = tabcontrol.CreateTabPage(strPage);
			ExtDesk_Layout extdesklayout = extdesktabpage.OpenLayout();
			this.ctlText = extdesklayout.CreateRichTextBox(extdesklayout.Width, extdesklayout.Height, true);
			this.ctlText.Dock = DockStyle.Fill;
			this.ctlText.WordWrap = true;
		}

		/// <summary>
		/// This contains all the initial ToolStrip Setup
		/// </summary>
		public void Prepare_ToolStripBrowser()
        {
            // ********************** TOOLSTRIP *******************************
            this.ctlToolStrip.Stretch = true;
            this.ctlToolStrip.RegisterResize(new EventHandler(this.OnToolResize));
            // Uses the panel width as it is now, so callers set Size before preparing.
            this.ctlToolStrip.Width = this.Width;

            // ********************** BACK BUTTON *****************************
            if (this.ShowPrintButtonOnly)
            {
                this.ctlPrint = ctlToolStrip.AddButton("Print", "Print", ExtDesk_Icon.print16, this.OnClick_Print);
            }
            else
            {
                if (this.IsIqPanel)
                {
                    // The button handlers are bound to methods of ctlBrowser, so this method must
                    // run after ctlBrowser has been assigned.
                    this.ctlBack = ctlToolStrip.AddButton(null, "Back", ExtDesk_Icon.arrowleft_green16, this.ctlBrowser.OnClick_Browser_Back);
                    // Back and Forward start disabled because there is no history yet. Only
                    // OnSourceChanged or the CanGo handlers turn them on.
                    this.ctlBack.Enabled = false;
                    this.ctlForward = ctlToolStrip.AddButton(null, "Forward", ExtDesk_Icon.arrowright_green16, this.ctlBrowser.OnClick_Browser_Forward);
                    this.ctlForward.Enabled = false;
                    ctlToolStrip.AddButton(null, "Stop", ExtDesk_Icon.delete_x16, this.ctlBrowser.OnClick_Browser_Stop);
                    ctlToolStrip.AddButton(null, "Refresh", ExtDesk_Icon.refresh_square16, this.OnClick_Refresh);
                    ctlToolStrip.AddButton(null, "Home", ExtDesk_Icon.home_purple16, this.OnClick_Home);
                    // In IQ mode the address is a read-only label, not an editable combo box.
                    // OnSourceChanged keeps it up to date.
                    this.ctlUrl = ctlToolStrip.AddLabel(InitialUrl, null);
                }
                else
                {
                    if (this.AllowNavigation)
                    {
                        this.ctlBack = ctlToolStrip.AddButton(null, "Back", ExtDesk_Icon.arrowleft_green16, this.ctlBrowser.OnClick_Browser_Back);
                        this.ctlBack.Enabled = false;
                        this.ctlForward = ctlToolStrip.AddButton(null, "Forward", ExtDesk_Icon.arrowright_green16, this.ctlBrowser.OnClick_Browser_Forward);
                        this.ctlForward.Enabled = false;
                    }

                    ctlToolStrip.AddButton(null, "Stop", ExtDesk_Icon.delete_x16, this.ctlBrowser.OnClick_Browser_Stop);
                    ctlToolStrip.AddButton(null, "Refresh", ExtDesk_Icon.refresh_square16, this.OnClick_Refresh);

                    if (this.AllowNavigation)
                    {
                        ctlToolStrip.AddButton(null, "Home", ExtDesk_Icon.home_purple16, this.OnClick_Home);
                        ctlToolStrip.AddLabel(" Address ", null);
                        // ctlToolUrl is created only on this path: toolbar shown, not print-only,
                        // not IQ, and AllowNavigation set. On every other path it stays null.
                        ctlToolUrl = ctlToolStrip.AddComboBox();
                        this.ctlToolUrl.AutoSize = false;
                        this.ctlToolUrl.Overflow = ToolStripItemOverflow.Never;
                        this.ctlToolUrl.AutoCompleteMode = AutoCompleteMode.Suggest;
                        this.ctlToolUrl.AutoCompleteSource = AutoCompleteSource.HistoryList;
                        this.ctlToolUrl.Size = new Size(500, 38);
                        this.ctlToolUrl.DropDownStyle = ComboBoxStyle.DropDown;
                        this.ctlToolUrl.Register_KeyDown(OnClick_ComboKeyDown);

                        ctlGo = ctlToolStrip.AddButton(" Go", "Go", ExtDesk_Icon.arrowright_green16, OnClick_Go);
                        // Go is right-aligned and never overflows, so it stays visible next to the
                        // address box when the strip is narrow.
                        this.ctlGo.Alignment = ToolStripItemAlignment.Right;
                        this.ctlGo.Overflow = ToolStripItemOverflow.Never;

                        SizeComboBox();
                    }
                }
            }

            // ctlToolStripPanel must already exist. PrepareControlsAsync creates it before this
            // method runs.
            this.ctlToolStripPanel.Controls.Add(this.ctlToolStrip);
        }

        /// <summary>
        /// Prepares the controls of the panel
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="layout"></param>
        /// <returns></returns>
        protected async override Task<int> PrepareControlsAsync(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
            // While Initializing is true, OnToolResize returns early, so SizeComboBox is not run
            // against a half-built tool strip. The flag is cleared only at the end of this method.
            this.Initializing = true;
			this.ctlToolStripPanel = new ExtDesk_ToolStripPanel(this.context);
			this.ctlToolStripPanel.Text = "ToolStripPanel";
			this.ctlToolStripPanel.Width = this.Width;
			this.ctlToolStripPanel.Dock = DockStyle.Top;
            this.ctlToolStripPanel.Visible = this.ShowToolStripPanel;

            // Layout of the tool strip panel is held off until all buttons are added. It is
            // resumed just before Initializing is cleared.
            this.ctlToolStripPanel.SuspendLayout();

			// *****************************************************************
			//  Tab Control
			// *****************************************************************
			if (this.IsEditor)
			{
				this.ctlTabControl = new ExtDesk_TabControl(context);
				this.ctlTabControl.Dock = DockStyle.Fill;

				// Show at the bottom
				this.ctlTabControl.SetTabsToShowOnBottom();
				this.ctlTabControl.RegisterSelectedIndexChanged(OnClick_TabControl);
				// Windows Forms docks controls starting from the last one added. Adding the Fill
				// control first and the Top-docked tool strip panel second lets the tool strip
				// claim the top strip before the fill takes the rest.
				panel.Controls.Add(this.ctlTabControl);
                panel.Controls.Add(this.ctlToolStripPanel);

				if (ctlTabControl.ImageList == null)
				{
					ctlTabControl.ImageList = new ImageList();
				}

				// In editor mode no ctlBrowser is created here, so members that go through
				// ctlBrowser need a browser supplied some other way.
				Prepare_Tab_Text(ctlTabControl, "Text Version");
			}
			else
			{
                // Load the HTML version only
                if (!DeferBrowserPreparation)
                {
                    ctlBrowser = await ExtDesk_WebBrowser.GetWebBrowser(this.context);
                    ctlBrowser.InitialUrl = "about:blank";
                    await ctlBrowser.InitializeAsync();
                    this.ctlBrowser.Top = 100;
                    this.ctlBrowser.Dock = DockStyle.Fill;
                    // The browser is added before the tool strip panel for the same docking reason
                    // as in the editor branch.
                    panel.Controls.Add(this.ctlBrowser);
                    panel.Controls.Add(this.ctlToolStripPanel);

                    if( this.ShowBrowserToolBar)
                    {
                        Prepare_ToolStripBrowser();
                    }
                    else
                    {
                        // With the toolbar hidden, the tool strip built in the constructor is
                        // still added, only with no buttons on it.
                        this.ctlToolStripPanel.Controls.Add(this.ctlToolStrip);
                    }
                }
                else
                {
                    // The deferred path also registers the navigation handlers when this is an IQ
                    // panel; the inline path above never registers them.
                    await this.PrepareWebBrowserAsync(panel, "about:blank");
                }
			}


            this.ctlToolStripPanel.ResumeLayout();
            this.Initializing = false;
			return 0;
		}

        /// <summary>
        /// Prepares the web browser.
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="strUrl"></param>
        /// <returns></returns>
        public virtual async Task<int> PrepareWebBrowserAsync(ExtDesk_Panel panel, string strUrl)
        {
            ctlBrowser = await ExtDesk_WebBrowser.GetWebBrowser(this.context);
            // The browser opens strUrl once it has initialized. The callers here pass
            // "about:blank".
            ctlBrowser.InitialUrl = strUrl;
            await ctlBrowser.InitializeAsync();
            this.ctlBrowser.Top = 100;
            this.ctlBrowser.Dock = DockStyle.Fill;
            panel.Controls.Add(this.ctlBrowser);
            panel.Controls.Add(this.ctlToolStripPanel);

            if (this.ShowBrowserToolBar)
            {
                Prepare_ToolStripBrowser();
            }
            else
            {
                this.ctlToolStripPanel.Controls.Add(this.ctlToolStrip);
            }

            // Navigation events are wired only for IQ panels, where they drive the address label
            // and the Back and Forward buttons.
            if (this.IsIqPanel)
            {
                this.ctlBrowser.Register_NavigationStarting(OnNavigationStarted);
                this.ctlBrowser.Register_NavigationCompleted(OnNavigationCompleted);
                this.ctlBrowser.Register_SourceChanged(OnSourceChanged);
            }

            return 0;
        }

		public void Push_TextOnly()
        {
        }

        public virtual void RefreshFeed()
        {
        }

        /// <summary>
        /// Serializes the web browser's properties into XML.
        /// </summary>
        /// <param name="xmlwriter"></param>
        public override void SerializeProperties(ExtCore.ExtCore_XmlTextWriter xmlwriter)
		{
			// Writes under the same element name that DeserializeProperties reads, so a saved
			// layout reopens at the address shown when it was saved.
			xmlwriter.WriteElementString(SerializationName_ctlToolUrl, this.ctlToolUrl.Text);
		}

        /// <summary>
        /// Sizes the combo box so it fills an appropriate amount of space.
        /// </summary>
        public void SizeComboBox()
        {
        }

        #endregion
	}
}
