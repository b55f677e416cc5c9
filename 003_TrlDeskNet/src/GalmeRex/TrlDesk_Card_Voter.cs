/*
 * Builds the tab pages of a voter card: a membership summary, module switches, name fields, notes
 * and contribution matching. Each CreatePage_ method adds a tab, selects it when its id matches
 * the remembered initial tab id, and either registers a builder with the tab or, for the Name tab,
 * builds it at once. Every builder follows the same sequence: open a layout, route activity to
 * ActionActivity, switch to display-only when ReadOnlyFlag is set, add columns and groups of
 * controls bound to sqlvoter, sqlorganization or sqlvotermatch, close the layout and call
 * BindDisplay. The controls are stored in fields so that handlers and other members can reach them
 * later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Text.Json;
using System.Windows.Forms;
using System.Threading.Tasks;

using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public partial class TrlDesk_Card_Voter : TrlDesk_Panel_Card
    {
        // -------------------------------------------------------------------------
        public void CreatePage_Membership_BuildPage(ExtDesk_TabPage tabpage)
        {
            // The note text is built in one of three mutually exclusive branches. A null
            // expiration date gives "No Membership History". A date before today gives the expiry
            // date in MM/dd/yyyy form. Otherwise the text shows the product description, a blank
            // line, and the since and expiration dates.
            string msg = "";

            // Each builder opens its layout from the tab page it is given and later closes it
            // through that same tab page.
            ExtDesk_Layout lo = tabpage.OpenLayout();

            lo.EventHandler_Activity = ActionActivity;

            // Display-only is set before any control is created, so every control this layout
            // creates afterward follows it.
            if (ReadOnlyFlag) lo.DisplayOnly = true;

            // A null expiration date is checked before .Data is read, so the date comparisons
            // below never run on an empty value.
            if (sqlvoter.MembershipExpirationDate.NullValue)
            {
                msg += "No Membership History";
            }
            else if (sqlvoter.MembershipExpirationDate.Data.Date < DateTime.Now.Date)
            {
                // Only the date parts are compared, so a membership that expires today still
                // counts as active and falls through to the last branch.
                msg += "Membership Expired: ";
                msg += sqlvoter.MembershipExpirationDate.Data.ToString("MM/dd/yyyy");
            }
            else
            {
                msg += "Membership: ";
                msg += sqlvoter.MembershipProductDescription.Text;
                msg += "\n\n";

                msg += "Active From: ";
                msg += sqlvoter.MembershipSinceDate.Data.ToString("MM/dd/yyyy");

                msg += " thru ";
                msg += sqlvoter.MembershipExpirationDate.Data.ToString("MM/dd/yyyy");
            }

            // The small vertical offsets here and below only space out the panel and label inside
            // the layout.
            lo.y += 5;

            lo.OpenColumn();

            // The panel height follows the tab page height minus 20, so the panel scales with the
            // tab size when the page is built.
            ExtDesk_GroupPanel panel = lo.OpenGroupPanel("Membership Note", ExtDesk_Icon.journal24, 500, tabpage.Height - 20);

            lo.y += 10;

            // The label is created after msg has been fully assembled, so it shows exactly one of
            // the three membership texts.
            ExtDesk_Label label = lo.CreateLabel(msg, 435, 50);
            label.TextAlign = ContentAlignment.TopLeft;

            lo.CloseGroupPanel();

            // The panel is marked header-only and anchored only after CloseGroupPanel, once its
            // contents have been laid out.
            panel.HeaderOnly = true;
            panel.AnchorAllButRight();

            lo.CloseColumn();

            tabpage.CloseLayout();

            // BindDisplay runs last, after the layout has been closed on the tab page, as it does
            // in every builder here.
            lo.BindDisplay();
        }

        // =========================================================================
        public void CreatePage_Modules(ExtDesk_TabControl tabcontrol)
        {
            // The Modules tab is compared with InitialTabPageId_License, so it is selected when
            // that stored id matches its own.
            TabpageModule = tabcontrol.CreateTabPage("Modules", 54095);

            if (InitialTabPageId_License == TabpageModule.TabPageId)
                tabcontrol.SelectedTab = TabpageModule;

            // The builder is registered with the tab page instead of being called directly, unlike
            // the Name tab, which is built straight away.
            TabpageModule.RegisterBuildPage(CreatePage_Modules_BuildPage);
        }
        public void CreatePage_Modules_BuildPage(ExtDesk_TabPage tabpage)
        {
            ExtDesk_Layout lo = tabpage.OpenLayout();

            lo.EventHandler_Activity = ActionActivity;

            if (ReadOnlyFlag) lo.DisplayOnly = true;

            lo.OpenColumn();

            lo.OpenGroup("General");

            // fullcrm is passed to the Full CRM checkbox and also decides whether the Voter Data
            // and Disclosure groups are built further down.
            bool fullcrm = true;

            // Unlike the other module boxes, this checkbox takes the extra arguments 60 and
            // fullcrm. Neither preset button below changes it.
            ctlModuleActive_FullCRM = lo.CreateCheckBox("Full CRM (Must be set on for legacy versions, not used for >= 8.5.0020 versions)", 200, 60,
                sqlorganization.ModuleActive_FullCRM, fullcrm);

            // locked decides whether the Gallery, Lawn Signs and Log Management boxes, the
            // Canvassing / Mapping, Website and Financial groups, and the Future box are created.
            // Both preset buttons assign to all of these controls, so the buttons need them to
            // have been created.
            bool locked = false;

            if (!locked)
            {
                lo.NewHalfLine();

                ctlModuleActive_Gallery = lo.CreateCheckBox("Gallery", 200, sqlorganization.ModuleActive_Gallery);
                ctlModuleActive_LawnSigns = lo.CreateCheckBox("Lawn Signs", 200, sqlorganization.ModuleActive_LawnSign);

                ctlModuleActive_LogManagement = lo.CreateCheckBox("Log Management", 200, sqlorganization.ModuleActive_LogManagement);

                lo.NewHalfLine();
            }

            lo.CloseGroup();

            // Each checkbox is bound to the sqlorganization column of the same module, so
            // BindDisplay at the end shows the organization's stored switch states.
            lo.OpenGroup("Relationships");

            ctlModuleActive_HouseholdManagement = lo.CreateCheckBox("Household Management", 200, sqlorganization.ModuleActive_HouseholdManagement);
            ctlModuleActive_RelationshipManagement = lo.CreateCheckBox("Relationship Management", 200, sqlorganization.ModuleActive_RelationshipManagement);

            lo.CloseGroup();

            lo.OpenGroup("Communications");

            ctlModuleActive_EmailCampaign = lo.CreateCheckBox("Email Campaign", 200, sqlorganization.ModuleActive_EmailCampaign);
            ctlModuleActive_Texting = lo.CreateCheckBox("Texting", 200, sqlorganization.ModuleActive_Texting);

            lo.CloseGroup();

            if (!locked)
            {
                lo.OpenGroup("Canvassing / Mapping");

                ctlModuleActive_IQ = lo.CreateCheckBox("IQ", 200, sqlorganization.ModuleActive_IQ);
                ctlModuleActive_Canvassing = lo.CreateCheckBox("Canvassing", 200, sqlorganization.ModuleActive_Canvassing);

                lo.CloseGroup();

                lo.OpenGroup("Website");

                ctlModuleActive_WebComponents = lo.CreateCheckBox("Web Components", 200, sqlorganization.ModuleActive_WebsiteComponents);

                lo.CloseGroup();
            }

            // The module groups are spread over three columns, and a fourth column holds the
            // preset buttons.
            lo.CloseColumn();

            lo.OpenColumn();

            lo.OpenGroup("Events");

            ctlModuleActive_EventManagement = lo.CreateCheckBox("Event Management", 200, sqlorganization.ModuleActive_EventManagement);
            ctlModuleActive_VenueCharting = lo.CreateCheckBox("Venue Charting", 200, sqlorganization.ModuleActive_VenueCharting);

            lo.CloseGroup();

            lo.OpenGroup("Calendar");

            ctlModuleActive_Calendar = lo.CreateCheckBox("Calendar", 200, sqlorganization.ModuleActive_Calendar);
            ctlModuleActive_Reminders = lo.CreateCheckBox("Reminders", 200, sqlorganization.ModuleActive_Reminders);
            ctlModuleActive_TaskManagement = lo.CreateCheckBox("Task Management", 200, sqlorganization.ModuleActive_TaskManagement);
            ctlModuleActive_TimeManagement = lo.CreateCheckBox("Time Management", 200, sqlorganization.ModuleActive_TimeManagement);

            lo.CloseGroup();

            lo.OpenGroup("Donations");

            ctlModuleActive_DonationManagement = lo.CreateCheckBox("Donation Management", 200, sqlorganization.ModuleActive_DonationManagement);
            ctlModuleActive_SoftCredits = lo.CreateCheckBox("Soft Credits", 200, sqlorganization.ModuleActive_SoftCredits);

            ctlModuleActive_PledgeManagement = lo.CreateCheckBox("Pledge Management", 200, sqlorganization.ModuleActive_PledgeManagement);
            ctlModuleActive_ProductSales = lo.CreateCheckBox("Product Sales", 200, sqlorganization.ModuleActive_ProductSales);

            lo.CloseGroup();

            if (!locked)
            {
                lo.OpenGroup("Financial");

                ctlModuleActive_Financial = lo.CreateCheckBox("Financial", 200, sqlorganization.ModuleActive_Financial);
                ctlModuleActive_Banking = lo.CreateCheckBox("Banking", 200, sqlorganization.ModuleActive_Banking);

                ctlModuleActive_Disbursements = lo.CreateCheckBox("Disbursements", 200, sqlorganization.ModuleActive_Disbursements);
                ctlModuleActive_Receipts = lo.CreateCheckBox("Receipts", 200, sqlorganization.ModuleActive_Receipts);
                ctlModuleActive_FinancialReports = lo.CreateCheckBox("Reports", 200, sqlorganization.ModuleActive_FinancialReports);

                lo.CloseGroup();
            }

            lo.CloseColumn();

            lo.OpenColumn();

            lo.OpenGroup("Analytics");

            ctlModuleActive_Dashboard = lo.CreateCheckBox("Dashboard", 200, sqlorganization.ModuleActive_Dashboard);
            ctlModuleActive_MetricDisplays = lo.CreateCheckBox("Metric Displays", 200, sqlorganization.ModuleActive_MetricDisplays);

            lo.CloseGroup();

            // Both the Voter Data and the Disclosure groups depend on fullcrm, so the preset
            // buttons also need it to be true when they set those controls.
            if (fullcrm)
            {
                lo.OpenGroup("Voter Data");

                ctlModuleActive_StateVoterList = lo.CreateCheckBox("State Voter List", 200, sqlorganization.ModuleActive_StateVoterList);
                ctlModuleActive_VoteHistory = lo.CreateCheckBox("Vote History", 200, sqlorganization.ModuleActive_VoteHistory);

                lo.CloseGroup();
            }

            if (fullcrm)
            {
                lo.OpenGroup("Disclosure");

                ctlModuleActive_FecFiler = lo.CreateCheckBox("Fec Disclosure Filing (FecFiler)", 200, sqlorganization.ModuleActive_FecFiling);
                ctlModuleActive_StateFiler = lo.CreateCheckBox("State Disclosure Filing", 200, sqlorganization.ModuleActive_StateFiling);

                lo.CloseGroup();
            }

            lo.OpenGroup("Miscellaneous");

            ctlModuleActive_SharedDatabases = lo.CreateCheckBox("Shared Databases", 200, sqlorganization.ModuleActive_SharedDatabases);

            ctlModuleActive_SqlSearch = lo.CreateCheckBox("SQL Search", 200, sqlorganization.ModuleActive_SqlSearch);

            if (!locked)
            {
                ctlModuleActive_Future = lo.CreateCheckBox("Future", 200, sqlorganization.ModuleActive_Future);
            }

            lo.CloseGroup();

            // Polling sits in its own group. Both presets set it to false.
            lo.OpenGroup("Deprecated (for now)");

            ctlModuleActive_Polling = lo.CreateCheckBox("Polling", 200, sqlorganization.ModuleActive_Polling);

            lo.CloseGroup();

            lo.CloseColumn();

            lo.OpenColumn();

            // The 100-unit vertical offset moves the preset buttons down, away from the top of
            // their column.
            lo.y += 100;

            // The Non-Profit preset sets 35 module boxes, every module control on the page except
            // Full CRM. It only changes Checked on the controls; nothing in the handler writes
            // sqlorganization.
            lo.CreateButton("Default Settings - Non-Profit", 200, delegate
            {
                ctlModuleActive_Calendar.Checked = true;
                ctlModuleActive_Canvassing.Checked = false;
                ctlModuleActive_Dashboard.Checked = true;
                ctlModuleActive_DonationManagement.Checked = true;
                ctlModuleActive_EmailCampaign.Checked = true;
                ctlModuleActive_EventManagement.Checked = true;
                ctlModuleActive_FecFiler.Checked = false;
                ctlModuleActive_Financial.Checked = false;
                ctlModuleActive_Banking.Checked = false;
                ctlModuleActive_Disbursements.Checked = false;
                ctlModuleActive_Receipts.Checked = false;
                ctlModuleActive_FinancialReports.Checked = false;
                ctlModuleActive_Future.Checked = false;
                ctlModuleActive_Gallery.Checked = true;
                ctlModuleActive_HouseholdManagement.Checked = true;
                ctlModuleActive_LawnSigns.Checked = false;
                ctlModuleActive_LogManagement.Checked = true;
                ctlModuleActive_MetricDisplays.Checked = true;
                ctlModuleActive_PledgeManagement.Checked = true;
                ctlModuleActive_RelationshipManagement.Checked = true;
                ctlModuleActive_SharedDatabases.Checked = false;
                ctlModuleActive_SoftCredits.Checked = true;
                ctlModuleActive_SqlSearch.Checked = true;
                ctlModuleActive_StateFiler.Checked = false;
                ctlModuleActive_IQ.Checked = true;
                ctlModuleActive_Polling.Checked = false;
                ctlModuleActive_ProductSales.Checked = false;
                ctlModuleActive_Reminders.Checked = false;
                ctlModuleActive_StateVoterList.Checked = false;
                ctlModuleActive_TaskManagement.Checked = true;
                ctlModuleActive_Texting.Checked = false;
                ctlModuleActive_TimeManagement.Checked = true;
                ctlModuleActive_VenueCharting.Checked = false;
                ctlModuleActive_VoteHistory.Checked = false;
                ctlModuleActive_WebComponents.Checked = true;
            });

            lo.NewLine();

            // The Political preset sets the same 35 boxes. Compared with Non-Profit, it turns on
            // Canvassing, FEC and state filing, every Financial box, Lawn Signs, Shared Databases,
            // State Voter List and Vote History, and turns off Soft Credits. All other boxes get
            // the same value in both presets.
            lo.CreateButton("Default Settings - Political", 200, delegate
            {
                ctlModuleActive_Calendar.Checked = true;
                ctlModuleActive_Canvassing.Checked = true;
                ctlModuleActive_Dashboard.Checked = true;
                ctlModuleActive_DonationManagement.Checked = true;
                ctlModuleActive_EmailCampaign.Checked = true;
                ctlModuleActive_EventManagement.Checked = true;
                ctlModuleActive_FecFiler.Checked = true;
                ctlModuleActive_Financial.Checked = true;
                ctlModuleActive_Banking.Checked = true;
                ctlModuleActive_Disbursements.Checked = true;
                ctlModuleActive_Receipts.Checked = true;
                ctlModuleActive_FinancialReports.Checked = true;
                ctlModuleActive_Future.Checked = false;
                ctlModuleActive_Gallery.Checked = true;
                ctlModuleActive_HouseholdManagement.Checked = true;
                ctlModuleActive_LawnSigns.Checked = true;
                ctlModuleActive_LogManagement.Checked = true;
                ctlModuleActive_MetricDisplays.Checked = true;
                ctlModuleActive_PledgeManagement.Checked = true;
                ctlModuleActive_RelationshipManagement.Checked = true;
                ctlModuleActive_SharedDatabases.Checked = true;
                ctlModuleActive_SoftCredits.Checked = false;
                ctlModuleActive_SqlSearch.Checked = true;
                ctlModuleActive_StateFiler.Checked = true;
                ctlModuleActive_IQ.Checked = true;
                ctlModuleActive_Polling.Checked = false;
                ctlModuleActive_ProductSales.Checked = false;
                ctlModuleActive_Reminders.Checked = false;
                ctlModuleActive_StateVoterList.Checked = true;
                ctlModuleActive_TaskManagement.Checked = true;
                ctlModuleActive_Texting.Checked = false;
                ctlModuleActive_TimeManagement.Checked = true;
                ctlModuleActive_VenueCharting.Checked = false;
                ctlModuleActive_VoteHistory.Checked = true;
                ctlModuleActive_WebComponents.Checked = true;
            });

            lo.CloseColumn();

            tabpage.CloseLayout();

            lo.BindDisplay();
        }

        // -------------------------------------------------------------------------
        public void CreatePage_Name(ExtDesk_TabControl tabcontrol)
        {
            // When the preference hides the Name page, no tab is created, TabpageName stays
            // unassigned, and InitialTabPageId_General is left unchanged.
            if (!Prefer.ShowGeneralNamePage) return;

            TabpageName = tabcontrol.CreateTabPage("Name", 53134);

            // A new record always opens on the Name tab and stores that tab's id in
            // InitialTabPageId_General. CreatePage_Other compares its own id with this field, so
            // the Other tab is then not selected.
            if (CreateNewFlag)
            {
                tabcontrol.SelectedTab = TabpageName;
                InitialTabPageId_General = TabpageName.TabPageId;
            }
            else
            {
                if (InitialTabPageId_General == TabpageName.TabPageId)
                    tabcontrol.SelectedTab = TabpageName;
            }

            // The Name page is built right away rather than through RegisterBuildPage, so its
            // controls exist as soon as the tab has been created.
            CreatePage_Name_BuildPage(TabpageName);
        }
        public void CreatePage_Name_BuildPage(ExtDesk_TabPage tabpage)
        {
            ExtDesk_Layout lo = tabpage.OpenLayout();

            lo.EventHandler_Activity = ActionActivity;

            if (ReadOnlyFlag) lo.DisplayOnly = true;

            lo.OpenColumn();

            // The left group box is kept so that its height can be matched to the right box after
            // both columns are built.
            ExtDesk_GroupBox box_left = lo.OpenGroup();

            // The title combo is set up for auto-fill first, and PrepareControls_VoterTitlePrefix
            // then fills its choices. Leaving it fires OnLeaveTitle.
            ctlTitle = lo.CreateComboBox("Title", 100, sqlvoter.Title);
            ctlTitle.PrepareAutoFill(null);
            PrepareControls_VoterTitlePrefix();
            ctlTitle.RegisterLeave(OnLeaveTitle);
            // OnTextChanged_Name is registered on Title, First, Middle, Last, Suffix and Nickname,
            // but not on Prior Last Name, so editing the prior last name does not raise it.
            ctlTitle.RegisterTextChanged(OnTextChanged_Name);

            ctlFirstName = lo.CreateTextBox("First Name", 240, sqlvoter.FirstName, true, 0, 0);
            ctlFirstName.PrepareFirstCharUpper();
            ctlFirstName.RegisterTextChanged(OnTextChanged_Name);

            ctlMiddleName = lo.CreateTextBox("Middle Name", 240, sqlvoter.MiddleName, true, 0, 0);
            ctlMiddleName.PrepareFirstCharUpper();
            ctlMiddleName.RegisterLeave(OnLeaveMiddleName);
            ctlMiddleName.RegisterTextChanged(OnTextChanged_Name);

            // Last Name is narrower than the other text boxes and passes false where they pass
            // true, so the suffix combo can follow it on the same row. Widths 178 and 60 add up to
            // 238, close to the 240 used by the single fields.
            ctlLastName = lo.CreateTextBox("Last Name / Suffix", 178, sqlvoter.LastName, false, 0, 0);
            ctlLastName.PrepareFirstCharUpper();
            ctlLastName.RegisterTextChanged(OnTextChanged_Name);

            ctlSuffix = lo.CreateComboBox(null, 60, sqlvoter.Suffix);
            ctlSuffix.PrepareAutoFill(null);
            // The suffix combo has no caption of its own and uses the "Last Name / Suffix" label
            // of the last-name box.
            ctlSuffix.ShareLabel(ctlLastName);
            PrepareControls_VoterTitleSuffix();
            ctlSuffix.RegisterTextChanged(OnTextChanged_Name);

            ctlPriorLastName = lo.CreateTextBox("Prior Last Name", 240, sqlvoter.PriorLastName, true, 0, 0);
            ctlPriorLastName.PrepareFirstCharUpper();

            ctlNickName = lo.CreateTextBox("Nickname", 240, sqlvoter.NickName, true, 0, 0);
            ctlNickName.PrepareFirstCharUpper();
            ctlNickName.RegisterTextChanged(OnTextChanged_Name);

            lo.CloseGroup();
            lo.CloseColumn();

            lo.OpenColumn();

            ExtDesk_GroupBox box_right = lo.OpenGroup();

            // The caption is built from context.global.VoterTitle, so the label follows the
            // configured voter wording. The extension method fills the contributor types, and a
            // change of selection fires OnContributorTypeChanged.
            ctlContributorType = lo.CreateComboBox(context.global.VoterTitle + " Type", 240, 240, sqlvoter.ContributorTypeId);
            TrlDesk_SqlTableExtensionMethods_Voter.LoadCombobox_ContributorTypes(sqlvoter, ctlContributorType);
            ctlContributorType.RegisterSelectedIndexChanged(OnContributorTypeChanged);
            ctlContributorType.AutoSizeDropDownWidth();

            ctlContactId = lo.CreateInfoBox(context.global.VoterTitle + " Id", 80, sqlvoter.ContactId);

            // The corporation type, candidate, filer id and related-committee controls are created
            // only when ApplMode is not 43958. In that mode these control fields are never
            // assigned here.
            if (context.global.ApplMode != 43958)
            {
                // Corporation Type is added only when the master jurisdiction state is empty or
                // "NC". In that case a blank entry with value 0 is added ahead of the loaded
                // types.
                switch (context.global.sqlcommitteeMaster.JurisdictionState.Text)
                {
                    case "":
                    case "NC":

                        var sql = context.global.GetCorporationTypes();

                        ctlCorporationType = lo.CreateComboBox("Corporation Type", 240, 240, sqlvoter.CorporationTypeId);
                        ctlCorporationType.Add("", 0);
                        ctlCorporationType.LoadSqlTable(sql, sql.Description, sql.CorporationTypeId);
                        ctlCorporationType.AutoSizeDropDownWidth();

                        break;
                }

                {
                    // The captions default to the FEC wording and change only when the logon
                    // office-sought value is one of the listed codes.
                    string a = "Candidate FEC";
                    string b = "Committee FEC Id";

                    switch (context.global.sqlcommitteeLogon.OfficeSought.Data)
                    {
                        case 10520:
                        case 10521:
                        case 10522:
                        case 10523:
                        case 10524:
                        case 10525:
                        case 10527:
                        case 10528:
                        case 10529:
                        case 10530:
                        case 10531:
                        case 10532:
                        case 10533:
                        case 10536:

                        case 42327:

                        case 43311:

                        case 44114:

                        case 44398:
                        case 44399:
                        case 44400:
                        case 44401:
                        case 44402:
                        case 44403:

                            // For a listed office, the logon state is upper-cased before the
                            // match. A state of "ca" with office 10520 therefore gives "Candidate
                            // FPPC" and "Committee FPPC Id", and any other state gives the RPT
                            // captions.
                            switch (context.global.sqlcommitteeLogon.State.Text.ToUpper())
                            {
                                case "CA":
                                    a = "Candidate FPPC";
                                    b = "Committee FPPC Id";
                                    break;

                                default:
                                    a = "Candidate RPT";
                                    b = "Committee RPT Id";
                                    break;
                            }

                            break;
                    }

                    ctlCandidateX = lo.CreateComboBox(a, 240, 240, sqlvoter.CandidateXid);
                    PrepareControls_Candidates();
                    // The candidate combo and the filer id box start disabled.
                    // OnSelectedIndexChanged_FilerEntity is registered for selection changes on
                    // the candidate combo.
                    ctlCandidateX.Enabled = false;
                    ctlCandidateX.RegisterSelectedIndexChanged(OnSelectedIndexChanged_FilerEntity);

                    ctlEntityFilerId = lo.CreateTextBox(b, 240, sqlvoter.EntityFilerId, true, 0, 0);
                    ctlEntityFilerId.Enabled = false;
                    // The filer id accepts 9 characters, or 11 when the master record's State is
                    // exactly "CO". This test reads sqlcommitteeMaster.State rather than the logon
                    // State used for the captions, and it does not change case.
                    ctlEntityFilerId.MaxLength = 9;
                    if (context.global.sqlcommitteeMaster.State.Text == "CO") ctlEntityFilerId.MaxLength = 11;
                }

                // Related Committee appears only for developers, and only for the same empty or
                // "NC" jurisdiction states as Corporation Type.
                if (context.global.Developer)
                {
                    switch (context.global.sqlcommitteeMaster.JurisdictionState.Text)
                    {
                        case "":
                        case "NC":
                            ctlVoterCommittee = lo.CreateComboBox("Related Committee", 240, 240, sqlvoter.RelatedCommitteeId);
                            PrepareControls_VoterCommittee(false);
                            ctlVoterCommittee.AutoSizeDropDownWidth();
                            ctlVoterCommittee.RegisterSelectedIndexChanged(OnSelectedIndexChanged_VoterCommittee);
                            break;
                    }
                }
            }

            lo.CloseGroup();
            lo.CloseColumn();

            // The heights of both boxes are synced only after both groups are closed, so the
            // taller column decides the height.
            lo.SyncHeights(box_left, box_right);

            tabpage.CloseLayout();

            lo.BindDisplay();
        }

        // =========================================================================
        public void CreatePage_Note(ExtDesk_TabControl tabcontrol)
        {
            // The Notes tab uses one of two tab ids depending on IsInternalMarketingMode. The id
            // it is compared with for initial selection also changes: InitialTabPageId_License in
            // that mode, InitialTabPageId_Logs otherwise.
            if (IsInternalMarketingMode)
            {
                TabpageNote = tabcontrol.CreateTabPage("Notes", 48349);

                if (InitialTabPageId_License == TabpageNote.TabPageId)
                    tabcontrol.SelectedTab = TabpageNote;
            }
            else
            {
                TabpageNote = tabcontrol.CreateTabPage("Notes", 43804);

                if (InitialTabPageId_Logs == TabpageNote.TabPageId)
                    tabcontrol.SelectedTab = TabpageNote;
            }

            // IsDataPresent_Log_Notes is registered before the builder, so the tab can report
            // whether notes exist without the page being built.
            TabpageNote.RegisterIsDataPresent(IsDataPresent_Log_Notes);

            TabpageNote.RegisterBuildPage(CreatePage_Note_BuildPage);
        }

        // -------------------------------------------------------------------------
        public void CreatePage_Note_BuildPage(ExtDesk_TabPage tabpage)
        {
            ExtDesk_Layout lo = tabpage.OpenLayout();

            lo.EventHandler_Activity = ActionActivity;

            if (ReadOnlyFlag) lo.DisplayOnly = true;

            lo.OpenColumn();

            ExtDesk_GroupPanel panel = lo.OpenGroupPanel("Notes", ExtDesk_Icon.notepad24, 500, tabpage.Height - 20);

            // The rich text panel is 40 units shorter than the tab, leaving space inside the
            // 20-units-shorter group panel for its header.
            ctlNotes = lo.CreateRichTextPanel(400, tabpage.Height - 60, sqlvoter.Notes);
            ctlNotes.AnchorAllButRight();

            lo.CloseGroupPanel();

            panel.HeaderOnly = true;
            panel.AnchorAllButRight();

            lo.CloseColumn();

            tabpage.CloseLayout();

            lo.BindDisplay();
        }

        // =========================================================================
        public void CreatePage_Other(ExtDesk_TabControl tabcontrol)
        {
            // When the preference hides the Other page, TabpageOther is not created and its
            // builder never runs.
            if (!Prefer.ShowGeneralOtherPage) return;

            TabpageOther = tabcontrol.CreateTabPage("Other", 46765);

            if (InitialTabPageId_General == TabpageOther.TabPageId)
                tabcontrol.SelectedTab = TabpageOther;

            // Like the Notes tab, the Other tab registers a data-present check together with a
            // builder that is registered separately.
            TabpageOther.RegisterIsDataPresent(IsDataPresent_Other);

            TabpageOther.RegisterBuildPage(CreatePage_Other_BuildPage);
        }

        // -------------------------------------------------------------------------
        public void CreatePage_Other_BuildPage(ExtDesk_TabPage tabpage)
        {
            // Each build creates a new match table with exactly the five columns the page and the
            // loader use, and it replaces any earlier sqlvotermatch.
            sqlvotermatch = new TrlCore.TrlCore_SqlTable_VoterMatch(context);
            sqlvotermatch.SelectColumn(sqlvotermatch.MatchMaximum);
            sqlvotermatch.SelectColumn(sqlvotermatch.MatchPercentage);
            sqlvotermatch.SelectColumn(sqlvotermatch.VoterId);
            sqlvotermatch.SelectColumn(sqlvotermatch.VoterMatchId);
            sqlvotermatch.SelectColumn(sqlvotermatch.WebEnabled);
            sqlvotermatch.CreateDataTable();

            // Only an existing record launches the modal loader with the contact id. A new record
            // skips it and keeps the match table without loaded data.
            if (!CreateNewFlag)
            {
                var modal = new TrlDesk_Compact_LoadVoterMatch(context, this);
                modal.VoterID = sqlvoter.ContactId.Data;
                modal.sqlvotermatch = sqlvotermatch;
                modal.LaunchAsModalDialog();
                // The modal's resources are freed and the modal disposed as soon as the dialog
                // returns, since the loaded rows now live in sqlvotermatch.
                modal.FreeResources();
                modal.Dispose();
            }

            ExtDesk_Layout lo = tabpage.OpenLayout();

            lo.EventHandler_Activity = ActionActivity;
            // Besides the activity handler, this page also registers OnActivatePage_Other to run
            // when the page is activated.
            lo.EventHandler_ActivatePage = OnActivatePage_Other;

            if (ReadOnlyFlag) lo.DisplayOnly = true;

            lo.OpenColumn();

            lo.OpenGroup("Match Contributions");

            // The Match Contributions checkbox is not bound to a column. Its initial state is set
            // by hand after BindDisplay, depending on whether a match row id was loaded.
            ctlMatchContributions = lo.CreateCheckBox("This organization (or individual) has agreed to match contributions received from others.", 500);

            lo.x += 20;

            // Percentage and maximum are bound to the match table. A maximum of 0.00 is shown to
            // the user as meaning no limit.
            ctlMatchPercentage = lo.CreateDecimalBox(null, 60, sqlvotermatch.MatchPercentage, false);
            lo.CreateLabel("percent subject to a maximum of", 170, false);
            ctlMatchMaximum = lo.CreateDecimalBox(null, 60, sqlvotermatch.MatchMaximum, false);
            lo.CreateLabel("contributed (0.00 indicates 'unlimited')", 250, true);

            ctlMatchWebEnable = lo.CreateCheckBox("Include this organization on donation page drop-down list", 500, sqlvotermatch.WebEnabled);

            lo.CloseGroup();
            lo.CloseColumn();

            tabpage.CloseLayout();

            lo.BindDisplay();

            // A non-zero VoterMatchId means a saved match row was loaded, so the checkbox starts
            // checked. Otherwise it keeps its created state.
            if (sqlvotermatch.VoterMatchId.Data != 0)
                ctlMatchContributions.Checked = true;

            // SetMatchFieldsStatus runs once here to set the match fields for the initial checkbox
            // state.
            SetMatchFieldsStatus();

            // The handler is registered only after the initial Checked value and field status have
            // been set, so that setup does not raise OnCheckedChanged_MatchContributions.
            ctlMatchContributions.RegisterCheckedChanged(OnCheckedChanged_MatchContributions);
        }
    }
}
