/*
 * Builds the License tab page of the voter card and the tabs that hang off it. One long method
 * lays out four group boxes of organization and license fields in a left column, and a nested tab
 * control in a right column. It then fills the lookup combos, binds the display and attaches
 * change handlers. Most child tabs only register a data-present check and a build callback, so
 * their content is built later by the BuildPage methods. The Log, Email Log and Clicked Links
 * builders first load their table through a modal compact loader when the voter has a ContactId.
 * The Logon page is the exception and is built at once.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TrlCore;
using TrlDeskNet;



namespace TrlDeskNet
{   public partial class TrlDesk_Card_Voter : TrlDesk_Panel_Card
    {   public void CreatePage_License_BuildPage(ExtDesk_TabPage tabpage)
        {   ExtDesk_GroupBox ExtDesk_GroupBox_1;
            ExtDesk_GroupBox ExtDesk_GroupBox_2;
            ExtDesk_GroupBox ExtDesk_GroupBox_3;
            ExtDesk_GroupBox ExtDesk_GroupBox_4;
            ExtDesk_Layout ExtDesk_Layout_1 = tabpage.OpenLayout();
            
            // Every control created through this layout reports activity to ActionActivity;
            // setting DisplayOnly here, before any control exists, makes the whole page read-only
            // for a read-only card.
            ExtDesk_Layout_1.EventHandler_Activity = ActionActivity;
            if (ReadOnlyFlag) ExtDesk_Layout_1.DisplayOnly = true;
            
            ExtDesk_Layout_1.OpenColumn(120);
            // The organization id is zero-padded to six digits in the caption, so an OrgId of 42
            // shows as "ID=000042".
            ExtDesk_GroupBox_1 = ExtDesk_Layout_1.OpenGroup("Trail Blazer License (ID=" + sqlorganization.OrgId.Data.ToString("000000") + ")");
            ctlLicenseStartDate = ExtDesk_Layout_1.CreateDateTimePicker("License Start", 120, sqlorganization.DateLicenseStart);
            ctlLicenseEndDate2 = ExtDesk_Layout_1.CreateDateTimePicker("License Termination", 120, sqlorganization.DateLicenseEnd);
            ctlLicenseEndDate = ExtDesk_Layout_1.CreateDateTimePicker("Logon Termination", 120, sqlorganization.DateDatabaseEnd);
            ctlLicenseFirstRenewal = ExtDesk_Layout_1.CreateDateTimePicker("First Renewal", 120, sqlorganization.DateFirstRenewal);
            // First Renewal stays editable only for the one user id compared here; everyone else
            // sees it read-only.
            if (this.context.global.UserId != 5) ctlLicenseFirstRenewal.ReadOnly = true;
            ctlSalesTaxRate = ExtDesk_Layout_1.CreateDecimalBox("Sales Tax", 50, sqlorganization.SalesTaxRate, 3, false);
            // Shifting x by 10 places the Exempt checkbox on the same row as the sales tax box, a
            // little to its right.
            ExtDesk_Layout_1.x += 10;
            ctlExemptFromSalesTax = ExtDesk_Layout_1.CreateCheckBox("Exempt", 70, sqlorganization.ExemptFromSalesTax, true);
            ctlActualRecordCount = ExtDesk_Layout_1.CreateIntegerBox("Rcds Actual/Contract", 70, sqlorganization.ActualRecordCount, false);
            ctlActualRecordCount.ReadOnly = true;
            // With a null label, this box sits beside the read-only actual count and gives the
            // paired "actual/contract" entry; only the contracted count can be edited.
            ctlContractedRecordCount = ExtDesk_Layout_1.CreateIntegerBox(null, 70, sqlorganization.ContractedRecordCount, true);
            ExtDesk_Layout_1.CloseGroup();
            ExtDesk_GroupBox_2 = ExtDesk_Layout_1.OpenGroup();

            ExtDesk_TextBox ExtDesk_TextBox_1 = ExtDesk_Layout_1.CreateInfoBox("Date Created", 120, 255);
            // The creation date comes from the voter row, not the organization, and is shown as
            // plain MM/dd/yyyy text in an info box.
            ExtDesk_TextBox_1.Text = sqlvoter.CreateDate.Data.ToString("MM/dd/yyyy");
            ExtDesk_TextBox_1.ReadOnly = true;
            ctlOrganizationDate = ExtDesk_Layout_1.CreateDateTimePicker("Organization Date", 120, sqlorganization.DateOrganized);
            ctlNextOperationDate = ExtDesk_Layout_1.CreateDateTimePicker("Date Next Operation", 120, sqlorganization.DateNextOperation);
            ctlNextOperation = ExtDesk_Layout_1.CreateComboBox("Next Operation", 160, 255, sqlorganization.NextOperationId);
            ctlNextOperation.Add("<none>", 0);
            context.global.GetNextOperations();
            ctlNextOperation.LoadSqlTable(context.global.sqlnextoperation, context.global.sqlnextoperation.NextOperationDescription, context.global.sqlnextoperation.NextOperationId);
            ctlNextOperation.AutoSizeDropDownWidth();
            ctlContactFrequency = ExtDesk_Layout_1.CreateComboBox("Contact Frequency", 160, 255, sqlorganization.ContactFrequencyId);
            ctlContactFrequency.Add("<none>", 0);
            context.global.GetContactFrequencies();
            ctlContactFrequency.LoadSqlTable(context.global.sqlcontactfrequency, context.global.sqlcontactfrequency.ContactFrequencyDescription, context.global.sqlcontactfrequency.ContactFrequencyId);
            ctlContactFrequency.AutoSizeDropDownWidth();
            ctlNextOperationNote = ExtDesk_Layout_1.CreateTextBox("Next Oper Note", 160, sqlorganization.NextOperationNote, true);
            ExtDesk_Layout_1.CloseGroup();
            ExtDesk_GroupBox_3 = ExtDesk_Layout_1.OpenGroup();
            ctlOrganizationType = ExtDesk_Layout_1.CreateComboBox("Organization Type", 160, 255, sqlorganization.OrgTypeId);
            ctlOrganizationType.AutoSizeDropDownWidth();
            // The Party box appears only in internal marketing mode, and forces upper case as it
            // is typed.
            if (IsInternalMarketingMode)
            {   ExtDesk_TextBox_1 = ExtDesk_Layout_1.CreateTextBox("Party", 50, sqlvoter.Party, true);
                ExtDesk_TextBox_1.CharacterCasing = CharacterCasing.Upper;
            }
            ctlFilingStatus = ExtDesk_Layout_1.CreateComboBox("Filing Status", 160, 255, sqlorganization.FilingStatusId);
            TrlDesk_SqlTableExtensionMethods_FilingStatus_Extend.LoadComboBox_FilingStatus(context.global.sqlfilingstatus, ctlFilingStatus);
            ctlFECNumber = ExtDesk_Layout_1.CreateTextBox("FEC Number", 160, sqlorganization.FECNumber, true);
            ExtDesk_Layout_1.CreateInfoBox("Filing Software", 160, sqlorganization.FilingSoftwareUsed);
            ExtDesk_Layout_1.CreateTextBox("Product in Use", 160, sqlorganization.ProductInUse, true);
            ctlDatabaseName = ExtDesk_Layout_1.CreateComboBox("Database Name", 160, 255, sqlorganization.DatabaseId);
            // Database choices are read fresh from the meta database table by the helper below
            // rather than from a global cache.
            CreatePage_License_BuildPage_LoadDatabases(ctlDatabaseName);
            ctlDatabaseName.AutoSizeDropDownWidth();
            
            ExtDesk_Layout_1.CloseGroup();
            ExtDesk_GroupBox_4 = ExtDesk_Layout_1.OpenGroup("Office Type/Jurisdiction");
            // Candidate Office is created only for the same single user id that may edit First
            // Renewal.
            if (this.context.global.UserId == 5) ExtDesk_Layout_1.CreateTextBox("Candidate Office", 160, sqlorganization.CandidateOffice, true);
            ctlOfficeType = ExtDesk_Layout_1.CreateComboBox("Office Type", 160, 255, sqlorganization.OfficeTypeId);
            ctlOfficeState = ExtDesk_Layout_1.CreateComboBox("State", 160, 255, sqlorganization.CandidateState);
            ctlOfficeState.PrepareForStateSelection();
            ctlOfficeCD = ExtDesk_Layout_1.CreateComboBox("CD/SD/LD", 45, 255, sqlorganization.CD, false);
            ctlOfficeSD = ExtDesk_Layout_1.CreateComboBox(null, 45, 255, sqlorganization.SD, false);
            ctlOfficeLD = ExtDesk_Layout_1.CreateComboBox(null, 45, 255, sqlorganization.LD);
            // The three district lists are filled for the state already stored on the
            // organization; OnTextChanged_OfficeState, registered at the end, handles later state
            // changes.
            TrlDesk_SqlTableExtensionMethods_CongressionalDistrict.LoadComboBox(this.context.global.sqlcongressionaldistrict, ctlOfficeCD, sqlorganization.CandidateState.Text);
            TrlDesk_SqlTableExtensionMethods_StateSenateDistrict.LoadCombobox(this.context.global.sqlstatesenatedistrict, ctlOfficeSD, sqlorganization.CandidateState.Text);
            TrlDesk_SqlTableExtensionMethods_StateHouseDistrict.LoadComboBox(this.context.global.sqlstatehousedistrict, ctlOfficeLD, sqlorganization.CandidateState.Text);
            // Each district combo gets auto-fill, upper-case translation of keystrokes and string
            // binding, so district codes are kept as text rather than numeric ids.
            ctlOfficeCD.PrepareAutoFill(null);
            ctlOfficeCD.RegisterKeyPress(ctlOfficeCD.OnKeyPress_TranslateUpper);
            ctlOfficeCD.BoundAsString = true;
            ctlOfficeSD.PrepareAutoFill(null);
            ctlOfficeSD.RegisterKeyPress(ctlOfficeSD.OnKeyPress_TranslateUpper);
            ctlOfficeSD.BoundAsString = true;
            ctlOfficeLD.PrepareAutoFill(null);
            ctlOfficeLD.RegisterKeyPress(ctlOfficeLD.OnKeyPress_TranslateUpper);
            ctlOfficeLD.BoundAsString = true;
            ExtDesk_Layout_1.CloseGroup();
            ExtDesk_Layout_1.CloseColumn();
            ExtDesk_Layout_1.OpenColumn();
            
            // The inner tab control is the screen width less 580 pixels, but never under 800; a
            // 1366-pixel screen gives 786, which is raised to 800, while a 1920-pixel screen gives
            // 1340.
            int _1366 = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - 580;
            if (_1366 < 800) _1366 = 800;
            TabControlLicense = ExtDesk_Layout_1.CreateTabControl(_1366, 600);
            TabControlLicense.DataPresentSupport = true;
            ExtDesk_Layout_1.NewLine();
            // Tab order follows these calls; most CreatePage_ calls only register a page and its
            // builders, so building waits for the page to be shown.
            CreatePage_Modules(TabControlLicense);
            CreatePage_Dashboard(TabControlLicense);
            
            CreatePage_Address(TabControlLicense);
            CreatePage_Contact(TabControlLicense);
            CreatePage_Attribute_InternalMarketing(TabControlLicense);
            CreatePage_Contribute(TabControlLicense);
            CreatePage_Pledges(TabControlLicense);
            // The client user tab is added only for contributor type ids 1, 5, 6 and 9.
            if (sqlvoter.ContributorTypeId.Data is 1 or 5 or 6 or 9) CreatePage_ClientUser(TabControlLicense);
            CreatePage_ClientSession(TabControlLicense);
            // The Log tab is registered inline rather than through a CreatePage_ helper, and it is
            // preselected when its page id matches the requested initial License tab.
            TabPageVoterLogs = TabControlLicense.CreateTabPage("Log", 48348);
            if (InitialTabPageId_License == TabPageVoterLogs.TabPageId) TabControlLicense.SelectedTab = TabPageVoterLogs;
            TabPageVoterLogs.RegisterIsDataPresent(IsDataPresent_Log_Log);
            TabPageVoterLogs.RegisterBuildPage(CreatePage_Log_Log_BuildPage);
            CreatePage_Note(TabControlLicense);
            CreatePage_Log_Email(TabControlLicense);
            if (context.global.EmailCampaignModuleActive) CreatePage_Log_ClickedLinks(TabControlLicense);
            CreatePage_Demo(TabControlLicense);
            CreatePage_Quotation(TabControlLicense);
            CreatePage_FECFile(TabControlLicense);
            CreatePage_YearEndData(TabControlLicense);
            CreatePage_User(TabControlLicense);
            ExtDesk_Layout_1.CloseColumn();
            // Syncing the group widths after both columns are closed gives the four left-hand
            // groups one common width.
            ExtDesk_Layout_1.SyncWidths(ExtDesk_GroupBox_1, ExtDesk_GroupBox_2, ExtDesk_GroupBox_3, ExtDesk_GroupBox_4);
            tabpage.CloseLayout();
            
            ctlOrganizationType.Add("<none>", 0);
            TrlDesk_SqlTableExtensionMethods_OrganizationType.LoadComboBox(this.context.GlobalDesk().sqlorganizationtype, ctlOrganizationType);
            ctlOfficeType.Add("<none>", 0);
            TrlDesk_SqlTableExtensionMethods_OfficeType.LoadCombobox(this.context.GlobalDesk().sqlofficetype, ctlOfficeType, 1);
            
            // BindDisplay runs after every combo list on this page is filled.
            ExtDesk_Layout_1.BindDisplay();
            
            // Members of the internal marketing group may view but not change the license dates,
            // organization date, filing status, FEC number and database.
            if (this.context.global.IsInternalMarketingGroup)
            {   ctlLicenseStartDate.ReadOnly = true;
                ctlLicenseEndDate.ReadOnly = true;
                ctlOrganizationDate.ReadOnly = true;
                ctlFilingStatus.ReadOnly = true;
                ctlFECNumber.ReadOnly = true;
                ctlDatabaseName.ReadOnly = true;
            }
            // For that group the Log tab is selected, replacing any initial tab chosen above.
            if (this.context.global.IsInternalMarketingGroup) TabControlLicense.SelectedTab = TabPageVoterLogs;
            
            // Handlers are attached only after BindDisplay, so any change events raised while
            // stored values are loaded reach no handler here.
            TabControlLicense.RegisterSelected(OnSelected_TabPage_License);
            ctlNextOperationDate.RegisterValueChanged(OnValueChanged_DateNextOperation);
            ctlOfficeType.RegisterSelectedIndexChanged(OnSelectedIndexChanged_OfficeType);
            ctlOfficeState.RegisterTextChanged(OnTextChanged_OfficeState);
            // SetEnableState_Jurisdiction sets the starting enable state of the jurisdiction
            // controls from the loaded values.
            SetEnableState_Jurisdiction();
        }
        public void CreatePage_License_BuildPage_LoadDatabases(ExtDesk_ComboBox combobox)
        {   TrlCore_SqlTable_MetaDatabase sqlmetadatabase = new(context);
            sqlmetadatabase.SelectColumn(sqlmetadatabase.DatabaseId);
            sqlmetadatabase.SelectColumn(sqlmetadatabase.DatabaseName);
            sqlmetadatabase.SetOrder(sqlmetadatabase.DatabaseName);
            // DoEvents is turned off on the table before SqlLoad runs.
            sqlmetadatabase.DoEvents = false;
            sqlmetadatabase.SqlLoad();

            // BeginUpdate suspends repainting while items are added; the finally block makes sure
            // EndUpdate runs even if an Add throws.
            combobox.BeginUpdate();
            try
            {   combobox.Add("<none>", 0);
                for (int rowindex = 0; rowindex < sqlmetadatabase.dtable.Rows.Count; rowindex++)
                {   sqlmetadatabase.GetData(rowindex);
                    combobox.Add(sqlmetadatabase.DatabaseName.Text, sqlmetadatabase.DatabaseId.Data);
                }
            }
            finally
            {   combobox.EndUpdate();
            }
        }
        /// <summary>
        /// The module check is repeated here, so calling this when email campaigns are inactive
        /// adds no tab.
        /// </summary>
        public void CreatePage_Log_ClickedLinks(ExtDesk_TabControl tabcontrol) // 47786
        {   if (!context.global.EmailCampaignModuleActive) return;
            ExtDesk_TabPage local_tabpage;
            // In internal marketing mode the tab takes a different page id and is matched against
            // the initial License tab id; otherwise it is matched against the initial Logs tab id.
            if (IsInternalMarketingMode)
            {   local_tabpage = tabcontrol.CreateTabPage("Clicked Links", 48351);
                if (InitialTabPageId_License == local_tabpage.TabPageId) tabcontrol.SelectedTab = local_tabpage;
            }
            else
            {   local_tabpage = tabcontrol.CreateTabPage("Clicked Links", 47786);
                if (InitialTabPageId_Logs == local_tabpage.TabPageId) tabcontrol.SelectedTab = local_tabpage;
            }
            local_tabpage.RegisterIsDataPresent(IsDataPresent_Log_EmailClickedLink);
            local_tabpage.RegisterBuildPage(CreatePage_Log_ClickedLinks_BuildPage);
        }
        /// <summary>
        /// Builds the clicked-links grid when the tab is first shown.
        /// </summary>
        public void CreatePage_Log_ClickedLinks_BuildPage(ExtDesk_TabPage tabpage)
        {   TrlDesk_DataGridUnit_ClickedLink datagrid = new(context);
            datagrid.SpecifyParentForm(formContainer);
            datagrid.SpecifyOwner(this);
            datagrid.LocationId = 51505;
            datagrid.Prepare();
            var sqlemailclickedlink = datagrid.sqlemailclickedlink;
            // A modal loader fills the grid's table only for a voter with a nonzero ContactId
            // whose table has not been loaded yet; otherwise the grid shows the table as it
            // already is.
            if (sqlvoter.ContactId.Data != 0)
            {   if (!sqlemailclickedlink.LoadPerformed)
                {   TrlDesk_Compact_LoadClickedLinks dialog = new(context, this);
                    dialog.VoterId = sqlvoter.ContactId.Data;
                    dialog.sqlemailclickedlink = sqlemailclickedlink;
                    dialog.LaunchAsModalDialog();
                    dialog.FreeResources();
                }
            }
            // The caption count is read after any load, so it reflects the rows actually present.
            datagrid.CaptionText = "Clicked Links [" + sqlemailclickedlink.dtable.Rows.Count.ToString() + " records found]";
            tabpage.PlacePanel(datagrid);
            // PrepareAfter runs after PlacePanel, and then the last row is brought into view.
            datagrid.PrepareAfter();
            datagrid.PositionLastRow();
        }
        /// <summary>
        /// The Email Log tab follows the same id and initial-tab rules as Clicked Links, but is
        /// kept in TabpageLogEmail for the builder below.
        /// </summary>
        public void CreatePage_Log_Email(ExtDesk_TabControl tabcontrol)
        {   if (IsInternalMarketingMode)
            {   TabpageLogEmail = tabcontrol.CreateTabPage("Email Log", 48350);
                if (InitialTabPageId_License == TabpageLogEmail.TabPageId) tabcontrol.SelectedTab = TabpageLogEmail;
            }
            else
            {   TabpageLogEmail = tabcontrol.CreateTabPage("Email Log", 43805);
                if (InitialTabPageId_Logs == TabpageLogEmail.TabPageId) tabcontrol.SelectedTab = TabpageLogEmail;
            }
            TabpageLogEmail.RegisterIsDataPresent(IsDataPresent_Log_EmailLog);
            TabpageLogEmail.RegisterBuildPage(CreatePage_Log_Email_BuildPage);
        }
        /// <summary>
        /// Loads the email messages and builds the email grid on the Email Log tab.
        /// </summary>
        public async void CreatePage_Log_Email_BuildPage(ExtDesk_TabPage tabpage)
        {   if (sqlvoter.ContactId.Data != 0)
            {   TrlDesk_Compact_LoadMessages dialog = new(context, this);
                dialog.VoterId = sqlvoter.ContactId.Data;
                dialog.sqlemailmessage = sqlemailmessage;
                dialog.LaunchAsModalDialog();
                dialog.FreeResources();
                EmailsLoaded = true; // set these flags here and below instead of in Load since some funcs can allow exit before Load
            }
            
            ctlLogEmail = new TrlDesk_GridPanel_Log_Email(context);
            TabpageLogEmail.PlacePanel(ctlLogEmail);
            // The grid is tied to sqlemailmessage through its VoterId column, keyed by the voter's
            // RecordID.
            ctlLogEmail.SpecifyTable(sqlemailmessage, sqlemailmessage.VoterId, sqlvoter.RecordID);
            ctlLogEmail.SpecifyAdditionalTables(sqlvoter);
            ctlLogEmail.SpecifyParentForm(formContainer);
            ctlLogEmail.FormCardVoter = this;
            ctlLogEmail.DisplayOnly = ReadOnlyFlag;
            ctlLogEmail.AllowExport = context.global.AllowExport;
            
            // When most-recent-first display is off, the grid is told to open on its last row.
            if (!context.global.ShowMostRecentDateFirst) ctlLogEmail.PositionLastRow = true;
            await ctlLogEmail.LaunchAsync(); // launchasync calls positionlastrow if necessary, but have to set flag first
            // The caption is set after the await, once LaunchAsync has completed.
            ctlLogEmail.Datagridunit.CaptionText = "Email Log [" + sqlemailmessage.dtable.Rows.Count.ToString() + " records found]";
            ctlLogEmail.OnActivated_User(null, null);
        }
        /// <summary>
        /// Loads the voter's log entries and builds the log grid on the Log tab.
        /// </summary>
        public void CreatePage_Log_Log_BuildPage(ExtDesk_TabPage tabpage)
        {   if (sqlvoter.ContactId.Data != 0)
            {   if (!sqllog.LoadPerformed)
                {   TrlDesk_Compact_LoadLog dialog = new(context, this);
                    dialog.VoterId = sqlvoter.ContactId.Data;
                    dialog.sqllog = sqllog;
                    dialog.LaunchAsModalDialog();
                    dialog.FreeResources();
                }
            }
            
            ctlLog = new TrlDesk_GridPanel_Log(context);
            tabpage.PlacePanel(ctlLog);
            // A read-only card gives a display-only grid, except for the one database name tested
            // below (compared in lower case), which turns on special logic and keeps the grid
            // editable.
            if (ReadOnlyFlag) ctlLog.DisplayOnly = true;
            if (sqllog.sqldatabase.DatabaseNameProperty.ToLower() == "renrizou")
            {   ctlLog.SpecialLogicForRenriZo = true;
                ctlLog.DisplayOnly = false;
            }
            // Log rows are filtered by OwnerType equal to the voter's class id and OwnerId equal
            // to its ContactId.
            ctlLog.SpecifyTable(sqllog, sqllog.OwnerType, sqlvoter.GetClassId(), sqllog.OwnerId, sqlvoter.ContactId.Data);
            ctlLog.SpecifyAdditionalTables(sqlvoterJoinLog);
            ctlLog.SpecifyParentForm(this.formContainer);
            ctlLog.AllowExport = context.global.AllowExport;
            ctlLog.RegisterUpdate(OnUpdate_VoterLog); // do this version at first instead of OnUpdated_VoterLog, we need the voter panel to autosave since the logaddform will see whether person is still a committeemember on autoedit in editadd v. create
            if (!context.global.ShowMostRecentDateFirst) ctlLog.PositionLastRow = true;
            ctlLog.EventHandler_Activity = ActionActivity;
            ctlLog.Launch();
            ctlLog.SetGridCaption();
            ctlLog.OnActivated_User(null, null);
        }
        /// <summary>
        /// Unlike the other tabs, the Logon page is built right away when the preference is on, and
        /// marked PageBuilt so it is not built a second time.
        /// </summary>
        public void CreatePage_Logon(ExtDesk_TabControl tabcontrol) // 43808
        {   TrlCore_SqlTable_Committee sqlcommittee = this.context.GlobalDesk().sqlcommitteeLogon;
            if (Prefer.ShowAdminLogonPage)
            {   TabpageLogon = tabcontrol.CreateTabPage("Logon", 43808);
                if (InitialTabPageId_Admin == TabpageLogon.TabPageId) tabcontrol.SelectedTab = TabpageLogon;
                CreatePage_Logon_BuildPage(TabpageLogon);
                TabpageLogon.PageBuilt = true;
            }
        }
        /// <summary>
        /// Builds the logon and access controls for the user record linked to this voter.
        /// </summary>
        public void CreatePage_Logon_BuildPage(ExtDesk_TabPage tabpage)
        {   TrlCore_SqlTable_Committee sqlcommittee = this.context.GlobalDesk().sqlcommitteeLogon;
            bool y = false;
            ExtDesk_Layout layout = tabpage.OpenLayout();
            if (ReadOnlyFlag) layout.DisplayOnly = true;
            layout.EventHandler_Activity = ActionActivity;
            layout.EventHandler_ActivatePage = OnActivatePage_Admin_Logon;
            layout.OpenColumn();
            ctlGroupBoxLogon = layout.OpenGroup("Logon Information");
            ctlAllowWindowsAccess = layout.CreateCheckBox("Allow Windows-based Access", 200, sqluser.AllowAccessWindows);
            ctlAllowWindowsAccess.RegisterCheckedChanged(OnClick_AllowWindowsAccess);
            ctlAllowProfileAccess = layout.CreateCheckBox("Allow Web-based Profile Access", 200, sqluser.AllowAccessProfile);
            ctlAllowProfileAccess.RegisterCheckedChanged(OnClick_AllowProfileAccess);
            ctlAllowPollingAccess = layout.CreateCheckBox("Allow Polling Access", 200, sqluser.AllowAccessPolling);
            ctlAllowPollingAccess.RegisterCheckedChanged(OnClick_AllowPollingAccess);
            layout.x += 40;
            ctlPollAssigned = layout.CreateComboBox("Poll Assigned", 125, 125, sqluser.PollId);
            CreatePage_Logon_BuildPage_LoadPoll();
            // If polling access is off, the assigned poll is cleared to id 0 and locked.
            if (ctlAllowPollingAccess.Checked == false)
             { ctlPollAssigned.SetIndex_Id(0);
               ctlPollAssigned.ReadOnly = true;
             }
            ctlAllowMembershipAccess = layout.CreateCheckBox("Allow Membership Access", 200, sqluser.AllowAccessMembership);
            ctlAllowMembershipAccess.RegisterCheckedChanged(OnClick_AllowMembershipAccess);
            layout.x += 40;
            ctlMembershipExpirationDate = layout.CreateDateTimePicker("Expiration Date", 125, sqluser.MembershipExpirationDate);
            // The support-role checkbox exists only on a license database, so
            // ctlTrailBlazerSupportRole may be unset elsewhere.
            if (sqluser.sqldatabase.IsLicense) ctlTrailBlazerSupportRole = layout.CreateCheckBox("Trail Blazer Support Role", 200, sqluser.TrailBlazerSupportUser);
            layout.y += 5;
            ctlUser = layout.CreateTextBox("User ID", 220, sqluser.LogonUserId, true);
            // The logon user id is checked by OnValidatingLogonUserId when the box validates.
            ctlUser.RegisterValidating(OnValidatingLogonUserId);
            ctlPassword = layout.CreateTextBox("Password", 220, sqluser.LogonPassword, true);
            ctlUserCannotChangePassword = layout.CreateCheckBox("User cannot change password", 200, sqluser.UserCannotChangePassword);
            ctlAccountEmailAddress = layout.CreateTextBox("E-mail Address", 220, sqluser.EmailAddress_PasswordReset, true);
            ctlAssignToCommittee = layout.CreateCheckBox("Assign to Committee:", 200);
            ctlUserCommittee = layout.CreateComboBox("", 220, 255, sqluser.CommitteeId);
            TrlDesk_SqlTableExtension_Committee.PrepareComboBoxForCommitteeSelection(this.context, ctlUserCommittee, true);
            // With only one item in the committee list, there is nothing to pick and the combo is
            // locked.
            if (ctlUserCommittee.Items.Count == 1) ctlUserCommittee.ReadOnly = true;
            
            // The preset access buttons appear only for one specific logon name, compared in lower
            // case.
            if (this.context.global.User.ToLower() == "internal/jdoe")
            {   ctlLogonAdmin = layout.CreateButton("Full Access", 97, OnClick_Logon_SetAdmin);
                ctlLogonFinancial = layout.CreateButton("Financial", 97, OnClick_Logon_SetFinancial);
                ctlLogonCommunications = layout.CreateButton("Communications", 97, OnClick_Logon_SetCommunications);
                ctlLogonMassUpdates = layout.CreateButton("Mass Updates", 97, OnClick_Logon_SetMassUpdates);
            }
            // Revoke All Access is always created and drawn white on red.
            ctlLogonRevokeAllAccess = layout.CreateButton("Revoke All Access", 110, OnClick_Logon_RevokeAllAccess);
            ctlLogonRevokeAllAccess.BackColor = Color.Red;
            ctlLogonRevokeAllAccess.ForeColor = Color.White;
            
            if (y == false)
            {   ctlPassword.PasswordChar = '*';
                ctlPassword.SetContextMenuStrip(ctlPassword.CreateContextMenuStrip());
            }
            layout.CloseGroup();
            layout.CloseColumn();
            layout.x += 15;
            tabpage.CloseLayout();
            layout.BindDisplay();
            // The expiration date is locked after binding and cannot be edited on this page.
            ctlMembershipExpirationDate.ReadOnly = true;
            SetEnableAccessPageControls();
            // A null CommitteeId disables the committee combo; otherwise the assign box is ticked,
            // before its handler is attached so that this does not trigger it.
            if (sqluser.CommitteeId.NullValue) ctlUserCommittee.Enabled = false; else ctlAssignToCommittee.Checked = true;
            ctlAssignToCommittee.RegisterCheckedChanged(OnCheckedChanged_AssignToCommittee);
        }
        /// <summary>
        /// Fills the poll combo with a blank entry of id 0, then one entry per loaded poll row,
        /// labelled with its id and name, so poll 12 named Spring shows as "12 Spring".
        /// </summary>
        public void CreatePage_Logon_BuildPage_LoadPoll()
        {   ctlPollAssigned.Add("", 0);
            for (int rowindex = 0; rowindex < sqlpoll.dtable.Rows.Count; rowindex++)
            {   sqlpoll.GetData(rowindex);
                ctlPollAssigned.Add(sqlpoll.PollId.Data.ToString() + " " + sqlpoll.PollName.Text, sqlpoll.PollId.Data);
            }
        }
        /// <summary>
        /// The Membership tab is added only when the preference asks for it, and is then built
        /// lazily like the other registered tabs.
        /// </summary>
        public void CreatePage_Membership(ExtDesk_TabControl tabcontrol) // 53035
        {   if (Prefer.ShowGeneralMembershipPage)
            {   ExtDesk_TabPage local_tabpage = tabcontrol.CreateTabPage("Membership", 53035);
                TabpageMembership = local_tabpage;
                if (InitialTabPageId_General == local_tabpage.TabPageId) tabcontrol.SelectedTab = local_tabpage;
                local_tabpage.RegisterIsDataPresent(IsDataPresent_Membership);
                local_tabpage.RegisterBuildPage(CreatePage_Membership_BuildPage);
            }
        }
    }
}
