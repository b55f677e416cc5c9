using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading.Tasks;
using ExtCore;

namespace ExtDeskNet
{
    public abstract class ExtDesk_Card_Email_Writer : ExtDesk_Panel_Form
    {
		// ------- fields ------

		public bool AllowAttachments;
		public bool EditorActive;
		public bool EnableEditor;
		public string LogMsg;
		public string Pop3Server;
		public string Pop3ServerUserName;
		public string Pop3ServerUserPassword;
		public bool ShowCC;
		public bool ShowDataMerge;
		public bool ShowFromAndTo;
		public string SmtpOrganizationName;
		public bool SmtpEnableSsl;
		public int SmtpPort;
		public bool SmtpRequiresAuthenication;
		public string SmtpReplyAddress;
		public string SmtpSenderName;
		public string SmtpServer;
		public string SmtpUserName;
		public string SmtpUserPassword;
		public bool TemplateEditingMode;
		public ExtDesk_ToolStripCheckBox ctlAutoGenerateTextVersion;
		public ExtDesk_Button ctlCC;
		public ExtDesk_ToolStripButton ctlCreateLink;
		public ExtDesk_ToolStripButton ctlEdit;
		public ExtDesk_ToolStripCheckBox ctlFilterContent;
		public ExtDesk_ToolStripCheckBox ctlForwardToFriend;
		public ExtDesk_TextBox ctlFrom;
		public ExtDesk_Button ctlFromSettings;
		public ExtDesk_ToolStripButton ctlGenerateText;
		public ExtDesk_ToolStripButton ctlInsertTemplate;
		public ExtDesk_TextBox ctlMailCC;
		public ExtDesk_TextBox ctlMailTo;
		public ExtDesk_Panel ctlPanelHeader;
		public ExtDesk_Button ctlSave;
		public ExtDesk_Button ctlSaveAndClose;
		public ExtDesk_ToolStripButton ctlSave_ToolStripButton;
		public ExtDesk_Button ctlSend;
		public ExtDesk_TextBox ctlSubject;
		public ExtDesk_TextBox ctlTemplateName;
		public ExtDesk_RichTextBox ctlText;
		public ExtDesk_Button ctlTo;
		public ExtDesk_ToolStrip ctlToolStripEdit;
		public ExtDesk_ToolStrip ctlToolStripFile;
		public ExtDesk_ToolStripPanel ctlToolStripPanel;
		public ExtDesk_ToolStripCheckBox ctlUnableToReadLink;
		public ExtDesk_WebBrowserEditor ctlWebBrowserEditor;
		public ExtDesk_ToolStripComboBox ctlcomboMergeData;
		public ExtDesk_ToolStripComboBox ctlcomboMergeLinks;
		public ExtDesk_ToolStripComboBox ctlcomboMergeWords;
		public ExtDesk_ToolStripComboBox ctlcomboPriority;
		public ExtDesk_TabControl ctltabControl;
		public abstract Task<int> GetEditorAsync();
		public abstract Task<int> OnClick_InsertTemplate(object sender, EventArgs evArgs);

        /// <summary>
        /// from email address as currently set
        /// </summary>
        public string SmtpFromAddress
        {
            get
            {
                return ctlFrom.Text.Trim();
            }
            set
            {
                ctlFrom.Text = value;
            }
        }
        /// <summary>
        /// sending log 
        /// </summary>
        public string Log
        {
            get
            {
                return LogMsg;
            }
            set
            {
                LogMsg += (value + "\n");
            }
        }
        /// <summary>
        /// email subject
        /// </summary>
        public string Subject
        {
            get
            {
                return ctlSubject.Text.Trim();
            }
            set
            {
                ctlSubject.Text = value;
            }
        }

        /// <summary>
        /// constructor - a little work for a parent to do, maybe - better to let the object do it
        /// </summary>
        /// <param name="context"></param>
        public ExtDesk_Card_Email_Writer(ExtCore_Context context, ExtDesk_Form formCreator) : base(context, formCreator)
        {
            // initialize element settings
            ShowFromAndTo = true;
            ShowDataMerge = true;
            SmtpPort = 25;
            LogMsg = "Email Log " + System.DateTime.Now.ToString() + ":\n";
            SmtpSenderName = "";
            SmtpOrganizationName = "";
            Pop3Server = "";
            Pop3ServerUserName = "";
            Pop3ServerUserPassword = "";
            SmtpReplyAddress = "";
            SmtpServer = "";
            SmtpUserName = "";
            SmtpUserPassword = "";
            // by default
            WindowId = 52115;
            WindowPreferenceVersion = 1;
            ShowToolStrip = true;
        }

        /// <summary>
        /// overridden by parent
        /// </summary>
        public virtual void ActionCC()
        {
            ExtDesk_Util.DisplayError("Warning, ExtDesk_Form/Card/Email/Writer.ActionCC was not overridden.");
        }

        /// <summary>
        /// allows a last synchronization with CKEditor before switching to text version
        /// </summary>
        public override void ActionCKEditorReady()
        {
            ctlWebBrowserEditor.CKEditorReady = true;
        }

        /// <summary>
        /// remove elements visually not displayed if requested
        /// </summary>
        public virtual async Task<int> ActionFilterContent()
        {
            // overridden if implemented
            return 0;
        }

        /// <summary>
        /// a request to edit an image
        /// </summary>
        public override async Task<int> ActionImageEdit()
        {
            await Task.Delay(0);
            throw new ExtCore_Exception("this method should have been overridden");
        }

        /// <summary>
        /// Save the email
        /// </summary>
		public virtual async Task<int> ActionSave()
		{
            ExtDesk_Util.DisplayError("ExtDesk_Form/Card/Email/Writer.ActionSave was not overridden -- Updates were not saved.");

			return 0;
		}

        /// <summary>
        /// Save as a template and also close the window
        /// </summary>
        public virtual async Task<int> ActionSaveAndCloseTemplate()
        {
            return 0;
        }

		/// <summary>
		/// Save pending email
		/// </summary>
		public virtual async Task<int> ActionSaveAndContinue()
		{
			MessageBox.Show("Warning, ExtDesk_Form/Card/Email/Writer.ActionSaveAndContinue was not overridden -- Updates may not be set.");

			return 0;
		}

        /// <summary>
        /// Save the template under the specified name
        /// </summary>
        public virtual void ActionSaveTemplate()
        {
            return;
        }

        /// <summary>
        /// Save the template under the specified name
        /// </summary>
		public virtual async Task<int> ActionSaveTemplateAs()
		{
            MessageBox.Show("Warning, ExtDesk_Form/Card/Email/Writer.ActionNewTemplate was not overridden -- Updates may not be set.");

			return 0;
		}

        /// <summary>
        /// Actually generate the mail message and send it
        /// </summary>
		public virtual async Task<int> ActionSend()
		{
            MessageBox.Show("Warning, ExtDesk_Form/Card/Email/Writer.ActionSend was not overridden -- Updates may not be set.");

			return 0;
		}

		/// <summary>
		/// overridden by parent
		/// </summary>
		public virtual void ActionViewList()
        {
            MessageBox.Show("Warning, ExtDesk_Form/Card/Email/Writer.ActionViewLIst was not overridden.");
        }

		/// <summary>
		/// overridden by parent
		/// </summary>
		public virtual async Task<int> ActionViewSettings()
        {
            MessageBox.Show("Warning, ExtDesk_Form/Card/Email/Writer.ActionViewSettings was not overridden.");
			return 0;
        }

		/// <summary>
		/// add a parent's contributions to content that should be merged
		/// </summary>
		public void AddMapLinks(string strName, string strKeyword, int intId)
        {
            if (ctlcomboMergeLinks == null)
                return;
            string strHtml = "<a href='" + strName + "/gateway/" + intId + ".ýmsgidý.aspx'>" + strKeyword + "</a>";
            ctlcomboMergeLinks.Add("«" + strKeyword + "»", strHtml);
        }

        /// <summary>
        /// Build and extract Text version of email from HTML version
        /// </summary>
		public virtual async Task<int> BuildTextEmail()
		{
			throw new ExtCore_Exception();
		}

        /// <summary>
        /// get the contents of the email editor widget
        /// </summary>
		public virtual string GetHtmlForEdit()
		{
			return ExtCore_Debug.GetSourceLoc("GetHtmlForEdit") + " - method should be overwritten";
		}

		/// <summary>
		/// must be overridden
		/// </summary>
		public virtual bool IsScheduledSendingOrSent()
		{
			throw new ExtCore_Exception();
		}

        /// <summary>
        /// the AutoGenerateTextVersion checkbox has been checked or unchecked
        /// </summary>
        public async Task<int> OnCheckedChanged_AutoGenerateTextVersion(object sender, EventArgs evArgs)
        {
            if (ctlAutoGenerateTextVersion.Checked)
            {
                await BuildTextEmail();
            }
            SetControlsEnableState();

            return 0;
        }

        /// <summary>
        /// FilterContent checkbox has been checked or unchecked
        /// </summary>
        public void OnCheckedChanged_FilterContent(object sender, EventArgs evArgs)
        {
            ActionFilterContent();
        }

        /// <summary>
        /// AddMergeData has been chosen
        /// we don't use this now since we don't have merge data values in this window
        /// </summary>
        public void OnClick_AddMergeData(object sender, EventArgs evArgs)
        {
        }

        /// <summary>
        /// user has chosen a text to add to the mail
        /// </summary>
        public async Task<int> OnClick_AddMergeWord(object sender, EventArgs evArgs)
        {
            if (ctlcomboMergeWords.SelectedIndex == 0)
                return 0;
            ExtDesk_ListBoxItem li = ctlcomboMergeWords.GetItem();
            if (li.Text.StartsWith("----"))
                return 0;
            if (ctltabControl.SelectedIndex == 0)
            {
                // HTML email -- put as HTML string
                // lose the previous control text
                Clipboard.SetDataObject(li.Text);
                await ctlWebBrowserEditor.InsertHtmlAsync(li.Text);
            }

            return 0;
        }

        /// <summary>
        /// CC control button has been clicked
        /// </summary>
        public void OnClick_CC(object sender, EventArgs evArgs)
        {
            ActionCC();
        }

        /// <summary>
        /// Edit button has been clicked
        /// allow the user to update the contents of the message
        /// </summary>
        public async Task<int> OnClick_Edit(object sender, EventArgs evArgs)
        {
            await GetEditorAsync();
            EditorActive = true;
            SetControlsEnableState();

            return 0;
        }

        /// <summary>
        /// Generate Text Version control has been clicked
        /// </summary>
        public async Task<int> OnClick_GenerateTextVersion(object sender, EventArgs evArgs)
        {
            if (ctlText.Text != "" && ExtDesk_MessageBox.VerifyIntent(this, "The existing text version will be replaced with a new one generated from the normal HTML version.") != DialogResult.OK)
                return 0;
            await BuildTextEmail();

            return 0;
        }

        /// <summary>
        /// Save control button has been clicked
        /// </summary>
        public async Task<int> OnClick_Save(object sender, EventArgs evArgs)
        {
            await ActionSave();

            return 0;
        }

        /// <summary>
        /// SaveTemplateAndClose control button has been clicked
        /// </summary>
		public async Task<int> OnClick_SaveAndCloseTemplate(object sender, EventArgs evArgs)
		{
            await ActionSaveAndCloseTemplate();

            return 0;
		}

		/// <summary>
		/// Save pending control button has been clicked
		/// </summary>
		public async Task<int> OnClick_SaveAndContinue(object sender, EventArgs evArgs)
		{
            await ActionSaveAndContinue();

            return 0;
		}

        /// <summary>
        /// SaveTemplate control button has been clicked
        /// </summary>
        public void OnClick_SaveTemplate(object sender, EventArgs evArgs)
        {
            ActionSaveTemplate();

            return;
        }

        /// <summary>
        /// SaveTemplateAs control button has been clicked
        /// </summary>
        public async Task<int> OnClick_SaveTemplateAs(object sender, EventArgs evArgs)
        {
            await ActionSaveTemplateAs();

            return 0;
        }

        /// <summary>
		/// Send control button has been clicked
        /// </summary>
		public async Task<int> OnClick_Send(object sender, EventArgs evArgs)
		{
            await ActionSend();

            return 0;
		}

        /// <summary>
        /// ViewList control button has been clicked
        /// </summary>
        public void OnClick_ViewList(object sender, EventArgs evArgs)
        {
            ActionViewList();
        }

		/// <summary>
		/// ViewSettings control button has been clicked
		/// show a form that will allow viewing of ur message settings
		/// </summary>
		public async Task<int> OnClick_ViewSettings(object sender, EventArgs evArgs)
		{
            await ActionViewSettings();

            return 0;
		}

        /// <summary>
        /// override this function in descendant class if you need something
        /// </summary>
        public override void OnFormClosing_Cleanup()
        {
            if (ctlWebBrowserEditor.timer != null)
            {
                if (ctlWebBrowserEditor.timer.Enabled)
                {
                    ctlWebBrowserEditor.timer.Enabled = false;
                    ctlWebBrowserEditor.timer.Tick -= TimerTick;
                }
            }
        }

        /// <summary>
        /// tab chosen message
        /// </summary>
        public async Task<int> OnSelectedIndexChanged_TabControl(object sender, EventArgs evArgs)
        {
            if (EditorActive)
            {
                if (ctltabControl.SelectedIndex == 1) // text version
                {
                    if (ctlAutoGenerateTextVersion.Checked)
                    {
                        await BuildTextEmail();
                    }
                }
                else
                {
                    if (ctlText.Text == "")
                    {
                        await BuildTextEmail();
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// build controls 
        /// </summary>
        protected override void PrepareControls(
            ExtDesk_Panel panel,
            ExtDesk_Layout layout)
        {
            panel.Size = new System.Drawing.Size(800, 600);
            // tab control with in-page and text versions and additional stuff added by the parent
            PrepareControls_TabControl(panel, layout);
			// Normal or RichText version
			PrepareControls_Tab_Html(
				ctltabControl,
				" Normal");
			// Text version
			PrepareControls_Tab_Text(
				ctltabControl, 
				"Text Version");
			// attachment listing if requested
			if (AllowAttachments)
			{
				PrepareControls_Tab_Attachments(
					ctltabControl,
					"Attachments");
			}
			// header panel includes From and To and Subject
			int intHeight = 135;
			if (ShowCC ) intHeight += 27;
			if (TemplateEditingMode) intHeight += 27;
			ctlPanelHeader = layout.CreatePanel(panel.Width, intHeight);
			ctlPanelHeader.Dock = DockStyle.Top;
            PrepareControls_Panel_Header(ctlPanelHeader);
			// dialog button
            CreateControlButton_Cancel();
			if (TemplateEditingMode) 
			{
				// save as template and exit editor at the same time
				ctlSaveAndClose = CreateControlButton(
					"  Save and Close",
					115,
					new AsyncEventHandler(OnClick_SaveAndCloseTemplate));
				ctlSaveAndClose.Image = ExtDesk_Icon.save_as_16;
				ctlSaveAndClose.ImageAlign = ContentAlignment.MiddleLeft;
				ctlSaveAndClose.TextAlign = ContentAlignment.MiddleCenter;
				// save updated template
				ctlSave = CreateControlButton(
					" Save",
					new EventHandler(OnClick_SaveTemplate));
				ctlSave.Image = ExtDesk_Icon.save16;
				ctlSave.ImageAlign = ContentAlignment.MiddleLeft;
				ctlSave.TextAlign = ContentAlignment.MiddleCenter;
			}
			else 
			{
				// create default Send button
				ctlSend = CreateControlButton(
					" Send",
					100,
					new AsyncEventHandler(OnClick_Send));
				ctlSend.Image = ExtDesk_Icon.mail_send_receive16a;
				ctlSend.ImageAlign = ContentAlignment.MiddleLeft;
				ctlSend.TextAlign = ContentAlignment.MiddleCenter;
			}
			// tab order
            if (TemplateEditingMode) ctlTemplateName.TabIndex = 2;
			ctlFromSettings.TabStop = false;
			ctlFrom.TabIndex = 5;
			ctlTo.TabStop = false;
			ctlMailTo.TabIndex = 10;
			if (ShowCC ) {
				ctlCC.TabStop = false;
				ctlMailCC.TabIndex = 20;
			}
			ctlSubject.TabIndex = 30;
			ctltabControl.TabIndex = 40;
			if (TemplateEditingMode) {
				ctlSave.TabIndex = 50;
				ctlSaveAndClose.TabIndex = 52;
			}
			else {
				ctlSend.TabIndex = 80;
			}
			Button_Cancel.TabIndex = 90;
			// now that all controls are created, we need to ensure that they are enabled appropriately
			SetControlsEnableState();
		}

		/// <summary>
		/// override if you need anything
		/// </summary>
		public override void PrepareControls_After()
        {
		}

        /// <summary>
        /// build header panel
        /// </summary>
        public void PrepareControls_Panel_Header(ExtDesk_Panel panel)
        {
			ExtDesk_Layout layoutHeader = panel.OpenLayout();
			layoutHeader.y += 5;
			layoutHeader.x += 5;
			layoutHeader.OpenColumn();
			layoutHeader.NewLine();
			if (TemplateEditingMode)
			{
				ctlTemplateName = layoutHeader.CreateTextBox("Template:", 65, panel.Width - 90, 255);
				ctlTemplateName.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
				ctlTemplateName.Text = "";
				layoutHeader.y += 1;
			}
            if (ShowFromAndTo)
            {
                ctlFromSettings = layoutHeader.CreateButton("From:", 60, new AsyncEventHandler(OnClick_ViewSettings));
                ctlFromSettings.TextAlign = ContentAlignment.MiddleLeft;
                ctlFromSettings.FlatStyle = FlatStyle.Flat;
                ctlFromSettings.Height -= 3;
                layoutHeader.x += 1;
                ctlFrom = layoutHeader.CreateTextBox((string)null, 65, panel.Width - 90, 255);
                ctlFrom.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
                ctlFrom.Text = "";
                layoutHeader.NewLine();
                layoutHeader.y += 2;
				ctlTo = layoutHeader.CreateButton("To:", 60, OnClick_ViewList);
				ctlTo.TextAlign = ContentAlignment.MiddleLeft;
                ctlTo.FlatStyle = FlatStyle.Flat;
                ctlTo.Height -= 3;
                layoutHeader.x += 1;
				ctlMailTo = layoutHeader.CreateTextBox((string)null, 65, panel.Width - 90, 255);
				ctlMailTo.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			}
            if (ShowCC)
            {
                layoutHeader.NewLine();
                layoutHeader.y += 2;
				ctlCC = layoutHeader.CreateButton("Cc:", 60, OnClick_CC);
				ctlCC.TextAlign = ContentAlignment.MiddleLeft;
				ctlCC.FlatStyle = FlatStyle.Flat;
				ctlCC.Height -= 3;	
                layoutHeader.x += 1;
				ctlMailCC = layoutHeader.CreateTextBox((string)null, 65, panel.Width - 90, 255);
				ctlMailCC.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			}
			layoutHeader.NewLine();
            ctlSubject = layoutHeader.CreateTextBox("Subject:", 65, panel.Width - 90, 255);
            ctlSubject.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			ctlSubject.Text = "";
            layoutHeader.NewLine();
			layoutHeader.y += 3;
			// toolbar as needed
			PrepareControls_ToolStripFile(layoutHeader);
			PrepareControls_ToolStripEdit(layoutHeader);
        }

        /// <summary>
        /// build attachment tab
        /// </summary>
        public virtual void PrepareControls_Tab_Attachments(ExtDesk_TabControl tabcontrol, string strPage)
        {
		}

		/// <summary>
		/// build in-page (HTML version)
		/// </summary>
		public async Task<int> PrepareControls_Tab_Html(
			ExtDesk_TabControl tabcontrol, 
			string strPage)
        {
			// create tab page
			ExtDesk_TabPage tabpage = tabcontrol.CreateTabPage(strPage);
			tabpage.ImageIndex = tabcontrol.AddImageIfNeeded(ExtDesk_Icon.html16);
			// create and style panel
			ExtDesk_Panel panelWeb = tabpage.OpenLayout().CreatePanel(760, 445);
			panelWeb.Dock = DockStyle.Fill;
			panelWeb.BorderStyle = BorderStyle.Fixed3D;
			// build layout for the panel
			ExtDesk_Layout layoutWebPanel = panelWeb.OpenLayout();
			// create web browser editor
			ctlWebBrowserEditor = new ExtDesk_WebBrowserEditor(context);
			ctlWebBrowserEditor.EnableEditor = EnableEditor;
			// Ensure final initialization is successful
			await ctlWebBrowserEditor.InitializeAsync();
			ctlWebBrowserEditor.Top = 100;
			ctlWebBrowserEditor.Dock = DockStyle.Fill;
			// allow message width to be determined
			ctlWebBrowserEditor.PanelformOwner = this;
			layoutWebPanel.AddControl(ctlWebBrowserEditor);
			tabpage.CloseLayout();
			// vsisiter has to be added after intialization
			ctlWebBrowserEditor.CoreWebView2.AddHostObjectToScript(
				"sybeTroScripting",
				new ExtDesk_WebBrowserScripting(this));

			return 0;
		}

		/// <summary>
		/// build text version tab
		/// </summary>
		public async Task<ExtDesk_TabPage> PrepareControls_Tab_Text(
			ExtDesk_TabControl tabcontrol,
			string strPage)
		{
			// create tab
			ExtDesk_TabPage tabpage = tabcontrol.CreateTabPage(strPage);
			ExtDesk_Layout layoutTab = tabpage.OpenLayout();
			// line toolstrip
			ExtDesk_ToolStripPanel panelToolStrip = layoutTab.CreateToolStripPanel("ToolStripPanel", layoutTab.Width);
			layoutTab.NewLine();
			panelToolStrip.SuspendLayout();
			ExtDesk_ToolStrip toolstrip = new ExtDesk_ToolStrip(context);
			toolstrip.GripStyle = ToolStripGripStyle.Hidden;
			toolstrip.SuspendLayout();
			// Auto Generate check box
            ctlAutoGenerateTextVersion = toolstrip.AddCheckBox("Auto-Generate Text Version", 95);
			ctlAutoGenerateTextVersion.Checked = true;
			// Manual Generate button
			ctlGenerateText = toolstrip.AddButton(
				"Generate Text Version",
				"Derive the text version of this email from the HTML version.",
                ExtDesk_Icon.generator16,
                OnClick_GenerateTextVersion);
			panelToolStrip.Join(toolstrip, 0);
			panelToolStrip.ResumeLayout(false);
			panelToolStrip.PerformLayout();
			toolstrip.ResumeLayout(false);
			toolstrip.PerformLayout();
			layoutTab.y += 4;
			ctlText = layoutTab.CreateRichTextBox(layoutTab.Width, layoutTab.Height - layoutTab.y, true);
			ctlText.AnchorAllSides();
			ctlText.WordWrap = true;
			ctlText.ReadOnlyBackColor = tabpage.BackColor;
			ctlAutoGenerateTextVersion.RegisterCheckedChanged(OnCheckedChanged_AutoGenerateTextVersion);
			ctlText.ReadOnly = true;

			return tabpage;
		}

		/// <summary>
		/// build tab control -- with page for normal, text version and additional
		/// </summary>
		public void PrepareControls_TabControl(
            ExtDesk_Panel panel,
            ExtDesk_Layout layout)
        {
			ctltabControl = layout.CreateTabControl(panel.Width, panel.Height - 110);
			if (ctltabControl.ImageList == null)
			{
				ctltabControl.ImageList = new ImageList();
			}
			ctltabControl.Dock = DockStyle.Fill;
			ctltabControl.SetTabsToShowOnBottom();
			ctltabControl.RegisterSelectedIndexChanged(OnSelectedIndexChanged_TabControl);
		}

        /// <summary>
        /// ToolStrip edit build
        /// </summary>
        public void PrepareControls_ToolStripEdit(ExtDesk_Layout layout)
		{
			ctlToolStripPanel = layout.CreateToolStripPanel("ToolStripPanel", Width);
			layout.NewLine();
			ctlToolStripPanel.SuspendLayout();
			ctlToolStripEdit = new ExtDesk_ToolStrip(context);
			ctlToolStripEdit.SuspendLayout();
			ctlToolStripEdit.GripStyle = ToolStripGripStyle.Hidden;
			ctlToolStripEdit.Dock = DockStyle.Right;
			ctlToolStripEdit.AddSeparator();
			if (ShowDataMerge)
			{
				ctlcomboMergeData = ctlToolStripEdit.AddComboBox();
				ctlcomboMergeData.DropDownWidth += 100;
				ctlcomboMergeData.Add("Insert Merge Data...", -1);
				ctlcomboMergeData.SelectedIndex = 0;
				ctlcomboMergeData.RegisterSelectedIndexChanged(OnClick_AddMergeData);
			}
			ctlToolStripEdit.AddSeparator();
			ctlcomboMergeWords = ctlToolStripEdit.AddComboBox();
			ctlcomboMergeWords.DropDownStyle = ComboBoxStyle.DropDownList;
			ctlcomboMergeWords.Add("Insert merge field...");
			ctlcomboMergeWords.SelectedIndex = 0;
			ctlcomboMergeWords.Width = 140;
			ctlcomboMergeWords.AutoSizeDropDownWidth();
			ctlcomboMergeWords.RegisterSelectedIndexChanged(OnClick_AddMergeWord);
			ctlToolStripEdit.AddSeparator();
			ctlFilterContent = ctlToolStripEdit.AddCheckBox(
				"Filter Content", 
				"Filter and adjust content so that it conforms with standards and features supported by the editor.");
			ctlFilterContent.RegisterCheckedChanged(OnCheckedChanged_FilterContent);
			ctlToolStripPanel.Join(ctlToolStripEdit, 0);
			ctlToolStripEdit.ResumeLayout(false);
			ctlToolStripEdit.PerformLayout();
			ctlToolStripPanel.ResumeLayout(false);
			ctlToolStripPanel.PerformLayout();
		}

        /// <summary>
		/// ToolStrip file build
		/// </summary>
		public void PrepareControls_ToolStripFile(ExtDesk_Layout layout)
		{
			ctlToolStripPanel = layout.CreateToolStripPanel("ToolStripPanel", Width);
			layout.NewLine();
			ctlToolStripPanel.SuspendLayout();
			ctlToolStripFile = new ExtDesk_ToolStrip(context);
			ctlToolStripFile.GripStyle = ToolStripGripStyle.Hidden;
			ctlToolStripFile.SuspendLayout();
			PrepareControls_ToolStripFile_Detail();
			ctlToolStripPanel.Join(ctlToolStripFile, 0);
			ctlToolStripPanel.ResumeLayout(false);
			ctlToolStripPanel.PerformLayout();
			ctlToolStripFile.ResumeLayout(false);
			ctlToolStripFile.PerformLayout();
		}

		/// <summary>
		/// add buttons to edit need to ToolStripFile
		/// </summary>
		public virtual void PrepareControls_ToolStripFile_Detail()
		{
			ctlEdit = ctlToolStripFile.AddButton("Edit", "Enter edit mode so that the email contents can be updated.", ExtDesk_Icon.edit16, OnClick_Edit);
			ctlSave_ToolStripButton = ctlToolStripFile.AddButton("Save", "Save", ExtDesk_Icon.save16, OnClick_Save);
			ctlToolStripFile.AddSeparator();
			ctlInsertTemplate = ctlToolStripFile.AddButton("Insert Template", "Replace the current email contents with the contents of a previously created template.", ExtDesk_Icon.insert_doc16, OnClick_InsertTemplate);
			ctlToolStripFile.AddButton("Save Template", "Save the current message as a template for later use.", ExtDesk_Icon.save16, OnClick_SaveTemplateAs);
			ctlToolStripFile.AddSeparator();
			ctlToolStripFile.AddLabel("Priority", null);
			ctlcomboPriority = ctlToolStripFile.AddComboBox();
			ctlcomboPriority.DropDownStyle = ComboBoxStyle.DropDownList;
			ctlcomboPriority.DropDownWidth += 15;
			ctlcomboPriority.AutoSize = false;
			ctlcomboPriority.Size = new Size(65, ctlcomboPriority.Height);
			ctlcomboPriority.Add("Low", 0);
			ctlcomboPriority.Add("Normal", 1);
			ctlcomboPriority.Add("High", 2);
			ctlcomboPriority.Add("None", 3);
			ctlcomboPriority.SelectedIndex = 1;
			ctlForwardToFriend = ctlToolStripFile.AddCheckBox("Forward to Friend", "Include the forward-to-friend link on emails.");
			ctlForwardToFriend.Checked = true;
			ctlUnableToReadLink = ctlToolStripFile.AddCheckBox("Unable-to-Read Link", "Include the unable-to-read link on emails.");
			ctlUnableToReadLink.Checked = true;
		}

		/// <summary>
		/// adjust the Button enable states to be appropriate
		/// </summary>
		public virtual void SetControlsEnableState()
		{
            if (EditorActive)
            {
                ctlEdit.Enabled = false;
                ctlSave_ToolStripButton.Enabled = true;
                ctlInsertTemplate.Enabled = true;
                ctlGenerateText.Enabled = true;
                ctlcomboMergeWords.Enabled = true;
                if (ctlCreateLink != null)
                    ctlCreateLink.Enabled = true;
            }
            else
            {
                ctlEdit.Enabled = true;
                ctlSave_ToolStripButton.Enabled = false;
                ctlInsertTemplate.Enabled = false;
                ctlGenerateText.Enabled = false;
                ctlcomboMergeWords.Enabled = false;
                if (ctlCreateLink != null)
                    ctlCreateLink.Enabled = false;
            }
            if (IsScheduledSendingOrSent())
            {
                ctlEdit.Enabled = false;
                ctlSend.Enabled = false;
                ctlSubject.ReadOnly = true;
                ctlcomboPriority.Enabled = false;
                ctlForwardToFriend.Enabled = false;
                ctlUnableToReadLink.Enabled = false;
                if (ctlCreateLink != null)
                    ctlCreateLink.Enabled = false;
            }
            else
            {
			    ctlSend.Enabled = true;
                ctlSubject.ReadOnly = false;
                ctlcomboPriority.Enabled = true;
                ctlForwardToFriend.Enabled = true;
                ctlUnableToReadLink.Enabled = true;
            }

		}

		/// <summary>
		/// asynchronously sets the HTML contents of the editor
		/// </summary>
		public async Task<int> SetHtmlAsync(string strHtml)
		{
			await ctlWebBrowserEditor.CKEditor_Editor_SetDataAsync(strHtml);

			return 0;
		}

		/// <summary>
		/// default tick does nothing
		/// </summary>
		private void TimerTick(object sender, EventArgs eventargs)
        {
        }

        /// <summary>
        /// verify that CKEditor has completed initialization, else display error
        /// </summary>
        /// <returns>0 if ready, else 1</returns>
        public int VerifyCKEditorReady()
        {
            if (ctlWebBrowserEditor == null)
                return 0;
            if (ctlWebBrowserEditor.CKEditorReady)
                return 0;
            ExtDesk_Util.DisplayError("The email editor has not yet completed initialization.  Please retry this operation in a few seconds.");

            return 1;
        }
    }
}
