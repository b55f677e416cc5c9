/*
 * Builds the tab pages of a voter card in a WinForms desktop application and checks the card's
 * logon-user entries before saving. The CreatePage methods add a tab to a tab control and select
 * it when its id matches the matching InitialTabPageId. They also register an IsDataPresent check
 * and a build callback that fills the page. Build methods open a layout on the page, create
 * labelled controls bound to columns of the shared sqlvoter table, then close the layout and call
 * BindDisplay. Grid pages place a grid panel, give it its table and owner key, register OnUpdate
 * and launch it. ErrorsFound runs the logon-user checks, and GetEmailAddress chooses which contact
 * record supplies the email address.
 */
using ExtCore;
using ExtDeskNet;
using FecDisclosure;
using System;
using System.Collections.Generic;
using TrailBlazer;
using System.Drawing;
using System.Windows.Forms;
using TrlCore;
using System.Data.SqlClient;
using Microsoft.Web.WebView2.WinForms;
using System.Xml.Serialization;
using Janus.Windows.CalendarCombo;

namespace TrlDeskNet
{
    public partial class TrlDesk_Card_Voter : TrlDesk_Panel_Card
    {
        /// <summary>
        /// Fills the user-defined fields page in two columns. The left column has six combo boxes
        /// with autofill and three date pickers. The right column has six plain text boxes and
        /// three decimal boxes, each bound to the matching sqlvoter column.
        /// </summary>
        public void CreatePage_User_BuildPage(ExtDesk_TabPage tabpage)
        {
            ExtDesk_Layout layout;
            // This list is never filled, so it is passed to any combo box whose list of existing
            // values is too large, instead of the full list.
            var autofill = new List<string>();

            layout = tabpage.OpenLayout();
            layout.EventHandler_Activity = ActionActivity;
            layout.EventHandler_ActivatePage = OnActivatePage_User;
            // Labels on this page are 175 wide, wider than the Work page's 110.
            layout.intLabelWidth = 175;
            // Display-only is set before any control is created on the layout.
            if (ReadOnlyFlag) layout.DisplayOnly = true;
            layout.OpenColumn();
              layout.OpenGroup("User, Text (255 limit)");
                ctlVtrUser001 = layout.CreateComboBox_SmartLabel(context.globalLabel.Voter_UserField01, 185, sqlvoter.User001);
                // The cut-off is strict: a list of exactly 1000 values is still used for autofill,
                // while 1001 values get the empty list.
                if (sqlvoter.sqldatabase.VoterUser001.Count > 1000) ctlVtrUser001.PrepareAutoFill(autofill);
                else ctlVtrUser001.PrepareAutoFill(sqlvoter.sqldatabase.VoterUser001);
                // Called after PrepareAutoFill, so the drop-down width is sized once the combo box
                // has its items.
                ctlVtrUser001.AutoSizeDropDownWidth();

                ctlVtrUser002 = layout.CreateComboBox_SmartLabel(context.globalLabel.Voter_UserField02, 185, sqlvoter.User002);
                if (sqlvoter.sqldatabase.VoterUser002.Count > 1000) ctlVtrUser002.PrepareAutoFill(autofill);
                else ctlVtrUser002.PrepareAutoFill(sqlvoter.sqldatabase.VoterUser002);
                ctlVtrUser002.AutoSizeDropDownWidth();

                ctlVtrUser003 = layout.CreateComboBox_SmartLabel(context.globalLabel.Voter_UserField03, 185, sqlvoter.User003);
                if (sqlvoter.sqldatabase.VoterUser003.Count > 1000) ctlVtrUser003.PrepareAutoFill(autofill);
                else ctlVtrUser003.PrepareAutoFill(sqlvoter.sqldatabase.VoterUser003);
                ctlVtrUser003.AutoSizeDropDownWidth();

                ctlVtrUser004 = layout.CreateComboBox_SmartLabel(context.globalLabel.Voter_UserField04, 185, sqlvoter.User004);
                if (sqlvoter.sqldatabase.VoterUser004.Count > 1000) ctlVtrUser004.PrepareAutoFill(autofill);
                else ctlVtrUser004.PrepareAutoFill(sqlvoter.sqldatabase.VoterUser004);
                ctlVtrUser004.AutoSizeDropDownWidth();

                ctlVtrUser005 = layout.CreateComboBox_SmartLabel(context.globalLabel.Voter_UserField05, 185, sqlvoter.User005);
                if (sqlvoter.sqldatabase.VoterUser005.Count > 1000) ctlVtrUser005.PrepareAutoFill(autofill);
                else ctlVtrUser005.PrepareAutoFill(sqlvoter.sqldatabase.VoterUser005);
                ctlVtrUser005.AutoSizeDropDownWidth();

                ctlVtrUser006 = layout.CreateComboBox_SmartLabel(context.globalLabel.Voter_UserField06, 185, sqlvoter.User006);
                if (sqlvoter.sqldatabase.VoterUser006.Count > 1000) ctlVtrUser006.PrepareAutoFill(autofill);
                else ctlVtrUser006.PrepareAutoFill(sqlvoter.sqldatabase.VoterUser006);
                ctlVtrUser006.AutoSizeDropDownWidth();
            layout.CloseGroup();

            layout.OpenGroup("User, Date");
                // The date pickers are not kept in fields; their values are reached only through
                // the UserDate1 to UserDate3 columns of sqlvoter.
                layout.CreateDateTimePicker_SmartLabel(context.globalLabel.General_UserFieldDate1, 185, sqlvoter.UserDate1);
                layout.CreateDateTimePicker_SmartLabel(context.globalLabel.General_UserFieldDate2, 185, sqlvoter.UserDate2);
                layout.CreateDateTimePicker_SmartLabel(context.globalLabel.General_UserFieldDate3, 185, sqlvoter.UserDate3);
            layout.CloseGroup();

            layout.CloseColumn();
            layout.OpenColumn();

            // Same heading as the left column's first group; fields 07 to 12 are plain text boxes
            // with no autofill.
            layout.OpenGroup("User, Text (255 limit)");
                layout.CreateTextBox_SmartLabel(context.globalLabel.Voter_UserField07, 185, sqlvoter.User007);
                layout.CreateTextBox_SmartLabel(context.globalLabel.Voter_UserField08, 185, sqlvoter.User008);
                layout.CreateTextBox_SmartLabel(context.globalLabel.Voter_UserField09, 185, sqlvoter.User009);
                layout.CreateTextBox_SmartLabel(context.globalLabel.Voter_UserField10, 185, sqlvoter.User010);
                layout.CreateTextBox_SmartLabel(context.globalLabel.Voter_UserField11, 185, sqlvoter.User011);
                layout.CreateTextBox_SmartLabel(context.globalLabel.Voter_UserField12, 185, sqlvoter.User012);
            layout.CloseGroup();

            layout.OpenGroup("User, Numbers (Decimals)");
                layout.CreateDecimalBox_SmartLabel(context.globalLabel.General_UserDecimal01, 185, sqlvoter.UserDecimal01, true);
                layout.CreateDecimalBox_SmartLabel(context.globalLabel.General_UserDecimal02, 185, sqlvoter.UserDecimal02, true);
                layout.CreateDecimalBox_SmartLabel(context.globalLabel.General_UserDecimal03, 185, sqlvoter.UserDecimal03, true);
            layout.CloseGroup();

            layout.CloseColumn();

            // BindDisplay is called after the layout is closed, once every control on the page
            // exists.
            tabpage.CloseLayout();
            layout.BindDisplay();
        }
        /// <summary>
        /// Adds the Permissions tab only when the ShowAdminAccessPage preference is on. The tab is
        /// selected when InitialTabPageId_Admin matches its id.
        /// </summary>
        public void CreatePage_UserPermissions(ExtDesk_TabControl tabcontrol)
        {
            if (Prefer.ShowAdminAccessPage)   // Attributes
            {
                TabpageUserAttribute = tabcontrol.CreateTabPage("Permissions", 9205);
                if (InitialTabPageId_Admin == TabpageUserAttribute.TabPageId) tabcontrol.SelectedTab = TabpageUserAttribute;
                TabpageUserAttribute.RegisterIsDataPresent(IsDataPresent_Admin_Attributes);
                TabpageUserAttribute.RegisterBuildPage(CreatePage_UserPermissions_BuildPage);
            }
        }
        /// <summary>
        /// The permissions grid reads the access checkboxes on the Logon page, so that page must
        /// exist and be built before the grid's Enabled state is set at the end.
        /// </summary>
        public void CreatePage_UserPermissions_BuildPage(ExtDesk_TabPage tabpage)  // Admin, Attributes
        {
            // Without a Logon tab the permissions page is left empty.
            if (TabpageLogon == null) return;
            if (!TabpageLogon.PageBuilt)
            {
                // Builds the Logon page now so ctlAllowWindowsAccess and ctlAllowProfileAccess
                // exist. Marking it built also makes ErrorsFound_User run its checks for this
                // card.
                CreatePage_Logon_BuildPage(TabpageLogon);
                TabpageLogon.PageBuilt = true;
            }

            ExtCore_SqlTable_UserAttribute sqluserattribute = context.global.GetUserAttributes();

            TreegridunitattributecardUser = new TrlDesk_TreeGridUnit_Attribute_Card(context);
            tabpage.PlaceControl(TreegridunitattributecardUser);
            // Attribute definitions come from the global table and this card's assignments from
            // sqluserattributeassignment. Changes are reported to OnUpdate_UserAttribute.
            TreegridunitattributecardUser.SpecifyAttributeTable(context.global.sqluserattribute);
            TreegridunitattributecardUser.SpecifyAttributeAssignmentTable(sqluserattributeassignment);
            TreegridunitattributecardUser.RegisterUpdate(OnUpdate_UserAttribute);
            TreegridunitattributecardUser.ColumnWidth_Tree = 380;
            TreegridunitattributecardUser.ColumnWidth_Value = 220;
            TreegridunitattributecardUser.Heading_Tree = "Attribute";
            TreegridunitattributecardUser.Heading_Include = "Yes";
            TreegridunitattributecardUser.Heading_Value = "Note";
            TreegridunitattributecardUser.UseCondensedFormat = true;
            // The attribute list cannot be edited from this grid. In read-only mode, assigning
            // attributes is turned off as well.
            TreegridunitattributecardUser.AllowAttributeUpdates = false;
            if (ReadOnlyFlag) TreegridunitattributecardUser.AllowAttributeAssignment = false;

            // IsSpecialAttribute decides per attribute whether its row is disabled.
            TreegridunitattributecardUser.Event_IsAttributeDisabled = IsSpecialAttribute;
            // Prepare and PrepareAfter run only after every setting above has been applied.
            TreegridunitattributecardUser.Prepare();
            TreegridunitattributecardUser.PrepareAfter();

            // The grid is enabled only when Windows or profile access is checked. Polling access
            // alone leaves it disabled.
            if (ctlAllowWindowsAccess.Checked || ctlAllowProfileAccess.Checked)
                TreegridunitattributecardUser.Enabled = true;
            else
                TreegridunitattributecardUser.Enabled = false;
        }
        /// <summary>
        /// For a saved voter (ContactId not 0), first runs a modal loader dialog that shares
        /// sqlvoterhistory, then builds the history grid. A new voter with ContactId 0 skips the
        /// loader.
        /// </summary>
        public void CreatePage_VoteHistory_BuildPage(ExtDesk_TabPage tabpage)
        {
            if (sqlvoter.ContactId.Data != 0)
            {
                TrlDesk_Compact_LoadVoterHistory compact;

                compact = new TrlDesk_Compact_LoadVoterHistory(context, this);
                compact.VoterId = sqlvoter.ContactId.Data;
                compact.sqlvoterhistory = sqlvoterhistory;
                compact.LaunchAsModalDialog();
                // Resources are freed once the modal dialog has returned.
                compact.FreeResources();
            }

            // The panel is placed on the TabpageVoteHistory field, not on the tabpage argument.
            ctlVoterHist = new TrlDesk_GridPanel_VoterHistory(context);
            TabpageVoteHistory.PlacePanel(ctlVoterHist);
            ctlVoterHist.sqlvoterhistory = sqlvoterhistory;
            ctlVoterHist.FormCardVoter = this;
            ctlVoterHist.sqltable = sqlvoterhistory;
            ctlVoterHist.DeleteMessage = "Voter History will be deleted.";
            ctlVoterHist.DescintegerOwnerKey = sqlvoterhistory.VoterId;
            ctlVoterHist.sqlvoterelection = context.global.sqlvoterelection;
            ctlVoterHist.sqlvotedtype = context.global.sqlvoterelectiontype;
            ctlVoterHist.sqlpartytype = context.global.sqlpartytype;

            // Rows are tied to the voter through the VoterId column, with the voter's ContactId as
            // the key value.
            ctlVoterHist.SpecifyTable((ExtCore_SqlTable)sqlvoterhistory, sqlvoterhistory.VoterId, sqlvoter.ContactId.Data);

            ctlVoterHist.SpecifyParentForm(formContainer);
            ctlVoterHist.AllowExport = context.global.AllowExport;
            ctlVoterHist.RegisterUpdate(OnUpdate);
            // Launch comes last, after the tables, parent form, export flag and update handler are
            // set.
            ctlVoterHist.Launch();
        }
        /// <summary>
        /// Adds the Work tab only when the ShowGeneralWorkPage preference is on.
        /// </summary>
        public void CreatePage_Work(ExtDesk_TabControl tabcontrol)
        {
            if (Prefer.ShowGeneralWorkPage)
            {
                TabpageWork = tabcontrol.CreateTabPage("Work", 43787);
                if (InitialTabPageId_General == TabpageWork.TabPageId) tabcontrol.SelectedTab = TabpageWork;
                TabpageWork.RegisterIsDataPresent(IsDataPresent_Work);
                TabpageWork.RegisterBuildPage(CreatePage_Work_BuildPage);
            }
        }
        /// <summary>
        /// Builds the employer and occupation fields. Extra controls depend on the committee's
        /// state, jurisdiction, application mode and ShowPage_Work_Full.
        /// </summary>
        public void CreatePage_Work_BuildPage(ExtDesk_TabPage tabpage)
        {
            ExtDesk_Layout layout;

            layout = tabpage.OpenLayout();
            layout.EventHandler_Activity = ActionActivity;
            layout.EventHandler_ActivatePage = OnActivatePage_Work;
            layout.intLabelWidth = 110;
            if (ReadOnlyFlag) layout.DisplayOnly = true;

            layout.OpenColumn();
                ExtDesk_GroupBox group = layout.OpenGroup();
                    ctlEmployer = layout.CreateTextBox_SmartLabel(context.globalLabel.Voter_Employer, 270, sqlvoter.Employer);
                    ctlEmployer.PrepareFirstCharUpper();
                    // Typing in Employer and Occupation is routed to OnKeyUpEmployer and
                    // OnKeyUpOccupation.
                    ctlEmployer.RegisterTextChanged(OnKeyUpEmployer);
                    // The state is upper-cased before comparing, so "ca" and "CA" both match.
                    // Outside CA no treasurer controls are created.
                    if (context.global.sqlcommitteeLogon.State.Text.ToUpper() == "CA")
                    {
                        // ctlContributorType must already exist when this page is built. Only the
                        // listed ids get the treasurer label, button and ID box; any other id gets
                        // none.
                        switch (ctlContributorType.GetId())
                        {
                            case 2:   // Ca, Individual
                            case 3:   // Ca, Organization
                            case 4:   // Ca, Business Entity
                            case 7:   // Ca, Business Entity with IRS Status Partnership
                            case 8:   // Ca, Business Entity with IRS Status LLC
                            case 10:  // Ca, Small Contributor (non itemized)
                            case 11:  // Ca, Candidate
                            case 12:  // Ca, Candidate's Controlled Committee
                            case 20:  // Ca, Committee
                            case 100: // Ca, Individual but Anonymous
                            case 101: // Ca, special code - Pac-4 
                                layout.CreateLabel("Treasurer", true);
                                // Moves the layout's current y position down 2 before the button
                                // is placed.
                                layout.y += 2;
                                layout.CreateButton("Treasurer " + context.global.VoterTitle + " ID", 97, SetTreasurer);
                                // The box is read-only, so the treasurer ID is not typed here; the
                                // button is wired to SetTreasurer.
                                ctlTreasurerVoterID = layout.CreateTextBox(null, 40, sqlvoter.IfCAandCmmtWhoIsTreasurer_ContactId);
                                ctlTreasurerVoterID.ReadOnly = true;
                                break;
                        }
                    }

                    ctlOccupation = layout.CreateTextBox("Occupation", 270, sqlvoter.Occupation);
                    ctlOccupation.RegisterTextChanged(OnKeyUpOccupation);
                    ctlOccupation.PrepareFirstCharUpper();

                    // Uses JurisdictionState, not State, and compares case-sensitively. Only "CO"
                    // adds an occupation-type combo loaded for that jurisdiction.
                    switch (context.global.sqlcommitteeLogon.JurisdictionState.Text)
                    {
                        case "CO":
                            ctlStateOccupationType = layout.CreateComboBox("CO Occupation Ty", 270,255, sqlvoter.StateOccupationTypeId);
                            TrlCore_Context_ExtensionMethods.GlobalDesk(context).sqlstateoccupationtype.LoadComboBox(ctlStateOccupationType, TrlCore_Context_ExtensionMethods.GlobalDesk(context).sqlcommitteeLogon.JurisdictionState.Text);
                            break;
                    }

                    ExtDesk_TextBox textbox_jobtitle = layout.CreateTextBox("Job Title", 270, sqlvoter.JobTitle);
                    textbox_jobtitle.PrepareFirstCharUpper();

                    // ShowPage_Work_Full adds the employee number field, plus campaign/ethics
                    // fields and the ethics payroll combo.
                    if (ShowPage_Work_Full)
                    {
                        if (context.global.ApplMode == (int)TrlCore_Enum.ApplMode.Campaign || context.global.ApplMode == (int)TrlCore_Enum.ApplMode.Ethics)
                        {
                            string value = "Lobbyist";

                            // In CA the lobbyist checkbox gets the longer intermediary label.
                            if (context.global.sqlcommitteeLogon.State.Text.ToUpper() == "CA") value = "Intermediary / F3I Bundle or Lobbyist";

                            layout.CreateTextBox_Url("Web Site", 270, sqlvoter.BusWebSite);
                            layout.CreateLabel("");
                            ctlLobbyist = layout.CreateCheckBox(value, 265, sqlvoter.LobbyistFlag);
                            ctlLobbyist.RegisterCheckedChanged(OnCheckedChanged_Lobbyist);
                            // Records the checked state as it stands when the page is built.
                            ctlLobbyist.Checkpoint_Checked = ctlLobbyist.Checked;
                            layout.CreateTextBox("CFB Number", 100, sqlvoter.CFBRegistration);                                    
                        }

                        layout.CreateTextBox("Employee Number", 270, sqlvoter.EmployeeId);

                        if (context.global.ApplMode == (int)TrlCore_Enum.ApplMode.Ethics)
                        {
                            // Ethics mode only. Items are blank (0), Weekly (1), BiWeekly (2),
                            // SemiMonthly (3) and Monthly (4), stored in the PayrollFrequency
                            // column.
                            ctlPayrollFrequency = layout.CreateComboBox("PayrollFrequency", 240, 240, sqlvoter.PayrollFrequency);
                            ctlPayrollFrequency.Add("",0);
                            ctlPayrollFrequency.Add("Weekly",1 );
                            ctlPayrollFrequency.Add("BiWeekly",2 );
                            ctlPayrollFrequency.Add("SemiMonthly",3 );
                            ctlPayrollFrequency.Add("Monthly",4 );
                        }
                    }
                layout.CloseGroup();
            layout.CloseColumn();

            tabpage.CloseLayout();
            layout.BindDisplay();
        }
        /// <summary>
        /// Unlike the other tabs, this one is added with no preference check. It is selected when
        /// InitialTabPageId_License matches its id.
        /// </summary>
        public void CreatePage_YearEndData(ExtDesk_TabControl tabcontrol)
        {
            ExtDesk_TabPage tabpage = tabcontrol.CreateTabPage("Year-End Data", 47205);
            if (InitialTabPageId_License == tabpage.TabPageId) tabcontrol.SelectedTab = tabpage;
            tabpage.RegisterIsDataPresent(IsDataPresent_YearEndHistory);
            tabpage.RegisterBuildPage(CreatePage_YearEndData_BuildPage);
        }
        public void CreatePage_YearEndData_BuildPage(ExtDesk_TabPage tabpage)
        {
            // The year-end table is loaded only on the first build and then reused. It reads nine
            // columns, limited to rows whose OrgId equals the organization's OrgId.
            if (sqlyearendhistory == null)
            {
                sqlyearendhistory = new TrlCore_SqlTable_YearEndHistory(context);
                sqlyearendhistory.SelectColumn(sqlyearendhistory.DateCreate);
                sqlyearendhistory.SelectColumn(sqlyearendhistory.OrgId);
                sqlyearendhistory.SelectColumn(sqlyearendhistory.ReceiptsYearEndTotal);
                sqlyearendhistory.SelectColumn(sqlyearendhistory.ReportDate);
                sqlyearendhistory.SelectColumn(sqlyearendhistory.SoftwareId);
                sqlyearendhistory.SelectColumn(sqlyearendhistory.Version);
                sqlyearendhistory.SelectColumn(sqlyearendhistory.VersionId);
                sqlyearendhistory.SelectColumn(sqlyearendhistory.Year);
                sqlyearendhistory.SelectColumn(sqlyearendhistory.YearEndHistoryId);
                sqlyearendhistory.AltWhere(sqlyearendhistory.OrgId, "=", sqlorganization.OrgId.Data);
                sqlyearendhistory.SqlLoad();
            }

            // The grid shares the loaded table and keys new rows to the same OrgId.
            TrlDesk_Int_GridPanel_OrgYearEnd grid = new TrlDesk_Int_GridPanel_OrgYearEnd(context);
            tabpage.PlacePanel(grid);
            grid.sqlyearendhistory = sqlyearendhistory;
            grid.SpecifyTable(sqlyearendhistory, sqlyearendhistory.OrgId, sqlorganization.OrgId.Data);
            grid.RegisterUpdate(OnUpdate);
            grid.Launch();
        }
        /// <summary>
        /// Adds the Contribution and Refund tabs. Each grid is built and launched here rather than
        /// in a build callback.
        /// </summary>
        public void CreatePages_Financial(ExtDesk_TabControl tabcontrol)
        {
            // In LGL application mode an exception is thrown before any financial tab is created.
            if (context.global.ApplMode == (int)TrlCore_Enum.ApplMode.LGL) throw new ExtCore_Exception(null, @"C:\Users\devuser\source\repos\Ext.TrailBlazer\TrailBlazer\Source\TrlDesk_Card\TrlDesk_Card_Voter.CS", "CreatePages_Financial", 5788);


            ExtDesk_TabPage tabpage;

            if (ShowPage_Contribution)
            {
                TabpageContributeInner = tabcontrol.CreateTabPage("Contribution", 43801);
                if (InitialTabPageId_Financial == TabpageContributeInner.TabPageId) tabcontrol.SelectedTab = TabpageContributeInner;

                ctlContribution = new TrlDesk_GridPanel_Contribution(context);
                TabpageContributeInner.PlacePanel(ctlContribution);
                // Contributions are keyed to the voter by ContactId. The pledge and voter tables
                // are handed over as well.
                ctlContribution.SpecifyTable((ExtCore_SqlTable)sqlcontribution, sqlcontribution.ContactId, sqlvoter.ContactId.Data);
                ctlContribution.SpecifyAdditionalTables(sqlvoter, sqlpledgeheader, sqlpledgedetail, sqlpledgecontribution);
                ctlContribution.DisplayOnly = ReadOnlyFlag;
                ctlContribution.SpecifyParentForm(formContainer);
                ctlContribution.SpecifyPanelForm(this);
                ctlContribution.FormCardVoter = this;
                // When this voter has no contribution rows, ContributionDate is set to the current
                // time.
                if (((ExtCore_SqlTable)sqlcontribution).dtable.Rows.Count == 0) sqlcontribution.ContributionDate.Data = DateTime.Now;
                ctlContribution.AllowExport = context.global.AllowExport;
                ctlContribution.AllowExport = context.global.AllowExport;

                ctlContribution.RegisterUpdate(OnUpdate);
                // The contribution grid shares the card's contributor type combo.
                ctlContribution.ctlContributorType = ctlContributorType;
                ctlContribution.Launch();

                // Registered after Launch, so this callback runs in addition to the grid already
                // built.
                TabpageContributeInner.RegisterBuildPage(OnContributionPageFirstDisplayed);

            }

            if (ShowPage_Refund)
            {
                tabpage = tabcontrol.CreateTabPage("Refund", 43802);
                if (InitialTabPageId_Financial == tabpage.TabPageId) tabcontrol.SelectedTab = tabpage;

                ctlContributionRefund = new TrlDesk_GridPanel_ContributionRefund(context);
                tabpage.PlacePanel(ctlContributionRefund);
                // Refunds are keyed by their VoterId column to the voter's ContactId.
                ctlContributionRefund.SpecifyTable((ExtCore_SqlTable)sqlcontributionrefund, sqlcontributionrefund.VoterId, sqlvoter.ContactId.Data);

                ctlContributionRefund.sqlvoter = sqlvoter;
                ctlContributionRefund.sqlcontribution = sqlcontribution;
                ctlContributionRefund.SpecifyParentForm(formContainer);
                ctlContributionRefund.SpecifyPanelForm(this);
                ctlContributionRefund.FormCardVoter = this;
                ctlContributionRefund.AllowExport = context.global.AllowExport;
                ctlContributionRefund.AllowExport = context.global.AllowExport;
                ctlContributionRefund.RegisterUpdate(OnUpdate);
                ctlContributionRefund.Launch();
                // Relabels the delete tool after Launch.
                ctlContributionRefund.ctlToolDelete.Text = "Void/Delete";

                // In read-only mode the contribution layout becomes display-only. When that layout
                // is display-only, New on the refund grid is disabled.
                if (ReadOnlyFlag) ctlContribution.Layoutx.DisplayOnly = true;
                if (ctlContribution.Layoutx.DisplayOnly) ctlContributionRefund.ctlToolNew.Enabled = false;
                tabpage.RegisterBuildPage(OnContributionRefundPageFirstDisplayed);


            }
        }
        /// <summary>
        /// Name is always added. The other general tabs follow their ShowPage flags, and the User
        /// tab needs both the card flag and the global ShowVoterPage_User flag.
        /// </summary>
        public void CreatePages_General(ExtDesk_TabControl tabcontrol)
        {
            CreatePage_Name(tabcontrol);
            if (ShowPage_Address) CreatePage_Address(tabcontrol);
            if (ShowPage_Contact) CreatePage_Contact(tabcontrol);
            if (ShowPage_Profile) CreatePage_Profile(tabcontrol);
            if (ShowPage_Work) CreatePage_Work(tabcontrol);
            if (ShowPage_User)
            {
                if (context.global.ShowVoterPage_User) CreatePage_User(tabcontrol);
            }
            if (ShowPage_Membership) CreatePage_Membership(tabcontrol);
            if (ShowPage_Other) CreatePage_Other(tabcontrol);
        }
        public void CreatePages_Household(ExtDesk_TabControl tabcontrol)
        {
            if (ShowPage_Household_Voters)
            {
                CreatePage_Household_Voters(tabcontrol);
            }
        }
        /// <summary>
        /// Only the logon-user checks decide whether saving is blocked.
        /// </summary>
        public override bool ErrorsFound()
        {
            if (ErrorsFound_User()) return true;

            return false;
        }
        /// <summary>
        /// Returns true at the first problem, after showing a message and focusing ctlUser. Which
        /// check runs depends on three cases: a new card, a saved card without a user record, or a
        /// saved card with one.
        /// </summary>
        public bool ErrorsFound_User()
        {
            string logon_user_id;
            TrlCore_SqlTable_User checkuser;

            // If the Logon page is missing or was never built, there is nothing to check and
            // saving goes ahead.
            if (TabpageLogon == null) return false;
            if (!TabpageLogon.PageBuilt) return false;  // it was never built, so no entries made

                // On a new card, Windows or polling access needs a nonblank logon ID that no user
                // already has.
                if (CreateNewFlag)
                {
                    if (ctlAllowWindowsAccess.Checked || ctlAllowPollingAccess.Checked)
                    {
                        // Only trailing spaces are trimmed: "bob  " is checked as "bob", but "
                        // bob" keeps its leading spaces.
                        logon_user_id = ctlUser.Text.TrimEnd();
                        if (logon_user_id == "")
                        {
                            MessageBox.Show("User ID required");
                            ctlUser.Focus();
                            return true;
                        }
                        checkuser = TrlCore_SqlTable_User.Read_ByLogonUserId_Static(context, logon_user_id);
                        if (checkuser != null)
                        {
                            MessageBox.Show("Logon User ID \"" + logon_user_id + "\" is already in use.");
                            ctlUser.Focus();
                            return true;
                        }
                    }
                }
                else
                {
                    // A saved voter with UserId 0 has no user record yet. Checking any of the four
                    // access boxes then requires a new, unused logon ID.
                    if (sqluser.UserId.Data == 0)
                    {
                        if (ctlAllowWindowsAccess.Checked || ctlAllowPollingAccess.Checked || ctlAllowProfileAccess.Checked || ctlAssignToCommittee.Checked)
                        {
                            logon_user_id = ctlUser.Text.TrimEnd();
                            if (logon_user_id == "")
                            {
                                MessageBox.Show("User ID required");
                                ctlUser.Focus();
                                return true;
                            }
                            checkuser = TrlCore_SqlTable_User.Read_ByLogonUserId_Static(context, logon_user_id);
                            if (checkuser != null)
                            {
                                MessageBox.Show("Logon User ID \"" + logon_user_id + "\" is already in use.");
                                ctlUser.Focus();
                                return true;
                            }
                        }
                    }
                    else
                    {
                        // For an existing user the ID is checked only when ctlUser was edited.
                        if (ctlUser.Modified)
                        {
                            logon_user_id = ctlUser.Text.TrimEnd();
                            if (logon_user_id == "")
                            {
                                MessageBox.Show("User ID required");
                                ctlUser.Focus();
                                return true;
                            }
                            checkuser = TrlCore_SqlTable_User.Read_ByLogonUserId_Static(context, logon_user_id);
                            if (checkuser != null)
                            {
                                // An ID found on this same voter is accepted. For example,
                                // retyping the voter's own ID gives no error, while an ID held by
                                // another voter does.
                                if (checkuser.VoterId.Data != sqlvoter.ContactId.Data)
                                {
                                    MessageBox.Show("Logon User ID \"" + logon_user_id + "\" is already in use.");
                                    ctlUser.Focus();
                                    return true;
                                }
                            }
                        }
                    }
                }
            return false;
        }
        /// <summary>
        /// Individuals always use their own record. Otherwise the primary contact's record is used,
        /// unless its ContactId is 0, in which case the card's own record is used. The bitmap comes
        /// from the chosen overload.
        /// </summary>
        public string GetEmailAddress(out Bitmap bitmap)
        {
            if (IsIndividual()) return GetEmailAddress(sqlvoter, out bitmap);
            else
            {
                if (sqlvoterPrimaryContact.ContactId.Data == 0) return GetEmailAddress(sqlvoter, out bitmap);
                else return GetEmailAddress(sqlvoterPrimaryContact, out bitmap);
            }
        }


    }
}
