using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_Email_Settings : TrlDesk_Panel_Form
    {
        public ExtDesk_CheckBox ctlPop3Checked;
        public ExtDesk_CheckBox ctlSMTPEnableSsl;
        public ExtDesk_CheckBox ctlSMTPRequiresAuth;
        public ExtDesk_ComboBox ctlEvent;
        private ExtDesk_GroupBox ctlGroupPop3;
        private ExtDesk_GroupBox ctlGroupServer;
        public ExtDesk_Layout Layout;
        public ExtDesk_Layout LayoutServers;
        public ExtDesk_Layout LayoutSettings;
        public ExtDesk_MaskedTextBox ctlSMTPPort;
        private ExtDesk_TabControl ctlTabControl;
        private ExtDesk_TabPage ServersTab;
        private ExtDesk_TabPage SettingsTab;
        public ExtDesk_TextBox ctlFrom;
        public ExtDesk_TextBox ctlNameFrom;
        public ExtDesk_TextBox ctlOrganization;
        public ExtDesk_TextBox ctlPop3Server;
        public ExtDesk_TextBox ctlPop3ServerUserName;
        public ExtDesk_TextBox ctlPop3ServerUserPassword;
        public ExtDesk_TextBox ctlReply;
        public ExtDesk_TextBox ctlSMTPServer;
        public ExtDesk_TextBox ctlSMTPUserName;
        public ExtDesk_TextBox ctlSMTPUserPassword;

        public bool DisplayOnly = false;
        public bool IsSmtpUseServerSideEmail = false;
        public bool FlgEventChanging = false;

        public TrlDesk_Compact_Email_Settings(TrlCore_Context context, System.Windows.Forms.Control controlOwner) 
            : base(context, controlOwner)
        {
            // Quasi-constructor
            WindowId = 51665;
            WindowPreferenceVersion = 1;
        }

        public void Load_Events()
        {
            ctlEvent.BeginUpdate();

            try
            {
                ctlEvent.Add("(none)", 0);
                ctlEvent.Add("(refresh list)", -1);
                context.@global.GetEvents();
                int intRows = context.@global.sqlevent.dtable.Rows.Count;

                for (int indRow = 0; indRow < intRows; indRow++)
                {
                    context.@global.sqlevent.GetData(indRow);
                    if (!context.@global.sqlevent.Hide.Data)
                        ctlEvent.Add(context.@global.sqlevent.EventName.Text, context.@global.sqlevent.EventId.Data);
                }
            }
            finally
            {
                ctlEvent.EndUpdate();
            }

            ctlEvent.SelectedIndex = 0;
        }

        protected override void OnClickOK(object sender, System.EventArgs evArgs)
        {
            if (ctlFrom.Text.Trim() == "")
            {
                ExtDesk_Util.DisplayError("Please supply a *from* address.");
                return;
            }

            int rc = ExtCore_Util.ValidateEmailAddress(context, ctlFrom.Text);
            if (rc != 0)
            {
                ExtDesk_Util.DisplayError("From address \"" + ctlFrom.Text + "\" is not valid.");
                return;
            }

            if (ctlReply.Text.Trim() == "")
            {
                ExtDesk_Util.DisplayError("Please supply a *reply* address.");
                return;
            }

            rc = ExtCore_Util.ValidateEmailAddress(context, ctlReply.Text);
            if (rc != 0)
            {
                ExtDesk_Util.DisplayError("Reply address \"" + ctlReply.Text + "\" is not valid.");
                return;
            }


            ReturnToParentForm(System.Windows.Forms.DialogResult.OK);
        }

        public void OnPop3Checked(object sender, System.EventArgs evArgs)
        {
            ControlsUpdated = true;
            SetUpdateButtonsEnableState();

            Pop3CheckChanged(ctlPop3Checked.Checked);
        }

        public void OnSelectedIndexChanged_Events(object sender, System.EventArgs evArgs)
        {
            if (FlgEventChanging == true) { return; }
            FlgEventChanging = true;

            try
            {
                if (ctlEvent.SelectedIndex == -1) { return; } // protect against skip while refreshing list

                int id = ctlEvent.GetId();
                if (id == -1)
                {
                    ctlEvent.Items.Clear();
                    context.@global.GetEvents(true);
                    Load_Events();
                    ctlEvent.SelectedIndex = 0;
                    System.Windows.Forms.MessageBox.Show("The events list has been refreshed.");
                }
            }
            finally
            {
                FlgEventChanging = false;
            }

            ControlsUpdated = true;
            SetUpdateButtonsEnableState();
        }

        public void OnSMTPChecked(object sender, System.EventArgs evArgs)
        {
            ControlsUpdated = true;
            SetUpdateButtonsEnableState();

            SMTPCheckChanged(ctlSMTPRequiresAuth.Checked);
        }
                
        public void OnTextChanged(object sender, System.EventArgs evArgs)
        {
            ControlsUpdated = true;
            SetUpdateButtonsEnableState();
        }

        public void Pop3CheckChanged(bool flgValue)
        {
            if (flgValue == true)
            {
                ctlPop3Server.Enabled   = true;
                ctlPop3ServerUserName.Enabled = true;
                ctlPop3ServerUserPassword.Enabled = true;
            }
            else
            {
                ctlPop3Server.Enabled = false;
                ctlPop3ServerUserName.Enabled = false;
                ctlPop3ServerUserPassword.Enabled = false;
            }
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            Text = "Mail Properties ";


            panel.WriteConsole(ExtCore_Debug.GetSourceLoc("PrepareControls"));

            ctlTabControl = layout.CreateTabControl(panel.Width - 10, panel.Height - 10);
                        
            SettingsTab = ctlTabControl.CreateTabPage("Settings");
            SettingsTab.Visible = false;
            LayoutSettings = SettingsTab.OpenLayout();
            PrepareControls_SettingsTab();

            if (IsSmtpUseServerSideEmail == false)
            {
                ServersTab = ctlTabControl.CreateTabPage("Servers");
                LayoutServers = ServersTab.OpenLayout();
                PrepareControls_ServersTab();
            }

            ctlTabControl.SizeToContent();

            CreateControlButton(" Close ", ExtDesk_Icon.cancel16, this.OnClickCancel_VerifyIfUpdated);
            CreateControlButton_OK();
            Button_OK.Enabled = false;

            // initial values
            ControlsUpdated = false;
            SetUpdateButtonsEnableState();
        }

        private void PrepareControls_ServersTab()
        {
            LayoutServers.DisplayOnly = DisplayOnly;

            LayoutServers.y += 5;
            ctlGroupPop3 = LayoutServers.OpenGroup("Pop3 Server");
            ctlGroupPop3.HeaderOnly = true;
            ctlPop3Checked = LayoutServers.CreateCheckBox("Enable Pop3:", 200);
            ctlPop3Server = LayoutServers.CreateTextBox("Server:", 200, 200);
            ctlPop3ServerUserName = LayoutServers.CreateTextBox("User Name:", 200, 200);
            ctlPop3ServerUserPassword = LayoutServers.CreateTextBox("Password:", 200, 200);
            ctlPop3ServerUserPassword.PasswordChar = '*';
            LayoutServers.CloseGroup();

            ctlGroupServer = LayoutServers.OpenGroup("Smtp Server");
            ctlGroupServer.HeaderOnly = true;
            ctlSMTPServer = LayoutServers.CreateTextBox("Server/Port:", 165, 255, false);
            LayoutServers.x += 2;
            ctlSMTPPort = LayoutServers.CreateMaskedTextBox(null, 34, 34);
            ctlSMTPPort.Mask = "0000";
            ctlSMTPEnableSsl = LayoutServers.CreateCheckBox("This Server Requires An Encrypted Connection (SSL):", 300);
            LayoutServers.y += 3;
            ctlSMTPRequiresAuth = LayoutServers.CreateCheckBox("My Outgoing Server (SMTP) Requires Authentication:", 300);
            LayoutServers.y += 3;
            ctlSMTPUserName = LayoutServers.CreateTextBox("User Name:", 200, 200);
            ctlSMTPUserPassword = LayoutServers.CreateTextBox("Password:", 200, 200);
            ctlSMTPUserPassword.PasswordChar = '*';
            LayoutServers.CloseGroup();

            LayoutServers.SyncWidths(ctlGroupPop3, ctlGroupServer);
        }

        private void PrepareControls_SettingsTab()
        {
            LayoutSettings.y += 5;
            LayoutSettings.DisplayOnly = DisplayOnly;

            var group1 = LayoutSettings.OpenGroup("User Information");
            group1.HeaderOnly = true;
            ctlNameFrom = LayoutSettings.CreateTextBox("Name:", 250, 250);
            ctlOrganization = LayoutSettings.CreateTextBox("Organization:", 250, 250);
            ctlFrom = LayoutSettings.CreateTextBox("From Address:", 250, 250);
            ctlReply = LayoutSettings.CreateTextBox("Reply Address:", 250, 250);
            LayoutSettings.CloseGroup();

            LayoutSettings.NewLine();

            var group2 = LayoutSettings.OpenGroup("Other");
            group2.HeaderOnly = true;
            ctlEvent = LayoutSettings.CreateComboBox("Event", 250, 255);
            Load_Events();
            ctlEvent.AutoSizeDropDownWidth();
            ctlEvent.RegisterSelectedIndexChanged(new System.EventHandler(OnSelectedIndexChanged_Events));
            LayoutSettings.CloseGroup();

            LayoutSettings.SyncWidths(group1, group2);
        }

        public void PrepareData()
        {
        }

        public void SetEvents()
        {
            ctlNameFrom.RegisterTextChanged(new System.EventHandler(OnTextChanged));
            ctlOrganization.RegisterTextChanged(new System.EventHandler(OnTextChanged));
            ctlFrom.RegisterTextChanged(new System.EventHandler(OnTextChanged));
            ctlReply.RegisterTextChanged(new System.EventHandler(OnTextChanged));

            if (IsSmtpUseServerSideEmail == false)
            {
                ctlSMTPServer.RegisterTextChanged(new System.EventHandler(OnTextChanged));
                ctlSMTPPort.RegisterTextChanged(new System.EventHandler(OnTextChanged));
                ctlSMTPUserName.RegisterTextChanged(new System.EventHandler(OnTextChanged));
                ctlSMTPUserPassword.RegisterTextChanged(new System.EventHandler(OnTextChanged));
                ctlSMTPRequiresAuth.RegisterCheckedChanged(new System.EventHandler(OnSMTPChecked));
                ctlPop3Checked.RegisterCheckedChanged(new System.EventHandler(OnPop3Checked));
                ctlPop3Server.RegisterTextChanged(new System.EventHandler(OnTextChanged));
                ctlPop3ServerUserName.RegisterTextChanged(new System.EventHandler(OnTextChanged));
                ctlPop3ServerUserPassword.RegisterTextChanged(new System.EventHandler(OnTextChanged));
            }
        }

        public void SetUpdateButtonsEnableState()
        {
            if (ControlsUpdated == true)
                Button_OK.Enabled = true;
            else
                Button_OK.Enabled = false;
        }

        public void SMTPCheckChanged(bool flgValue)
        {
            ctlSMTPUserName.Enabled = flgValue;
            ctlSMTPUserPassword.Enabled = flgValue;
        }

        public override void VerifyParameters()
        {
        }
    }
 
}
