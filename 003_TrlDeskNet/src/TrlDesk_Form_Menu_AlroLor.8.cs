/*
 * Builds the System branch of a desktop menu tree: lists, developer lists, license lists, settings
 * and tools. Each method takes a base tree node, makes a named group under it with CreateGroup,
 * and then adds entries with Create, each pairing a label with a launcher delegate and usually an
 * icon. Which entries appear depends on flags read from context.global (module switches, ApplMode,
 * Developer, AllowExport, sqldatabasePrimary.IsLicense), plus
 * SqlTable_Committee.ElectIncLimitedVersion.Data and Include.BackupFunction. The methods share no
 * state of their own beyond that context. Entries are created in the order of the calls, which
 * roughly follows the labels alphabetically.
 */
using ExtCore;
using ExtDeskNet;
using System.Collections;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public partial class TrlDesk_Form_Menu_AlroLor : TrlDesk_Form_Menu
    {
        // system > lists

        #region lists

        public void PrepareControls_Tree_System_Lists(ExtDesk_TreeNode treenodeBase)
        {
            // Every entry in this method goes under this group node. Each Create call hands over a
            // label, the static Launch delegate of a list form, and an icon.
            ExtDesk_TreeNode treenodeGroup_List = treenodeBase.CreateGroup("Lists");
            // Either module flag is enough. Payment Types further down uses the same OR test, so
            // Account Types and Payment Types always appear or vanish together.
            if (context.global.FinancialModuleActive || context.global.DonationManagementModuleActive)
            {
                treenodeGroup_List.Create("Account Types", TrlDesk_List_AccountType.Launch, ExtDesk_Icon.pricelist16);
            }
            if (context.global.FecFilingModuleActive)
            {
                // Candidates needs both the FEC filing module and the campaign or PAC mode.
                // Either condition alone is not enough.
                if (context.global.ApplMode == 43957 || context.global.ApplMode == 44182) treenodeGroup_List.Create("Candidates", TrlDesk_List_Candidate.Launch, ExtDesk_Icon.pricelist16);
            }

            // The non-profit mode has no use for geographic or political subdivisions, so Cities,
            // Counties, Office Types, Precincts and Wards are all hidden in that mode. A new list
            // of that kind should use the same check.
            if (context.global.ApplMode != 43958) treenodeGroup_List.Create("Cities", TrlDesk_List_City.Launch, ExtDesk_Icon.pricelist16);

            // Committees are added in every mode. Only their text varies, because it comes from
            // GetCommitteeLabel rather than a fixed string.
            treenodeGroup_List.Create(context.global.GetCommitteeLabel(), TrlDesk_List_Committee.Launch, ExtDesk_Icon.pricelist16);
            
            if (context.global.ApplMode != 43958) treenodeGroup_List.Create("Counties", TrlDesk_List_County.Launch, ExtDesk_Icon.pricelist16);

            // Elections are likewise unconditional, with the label supplied by GetElectionLabel.
            treenodeGroup_List.Create(context.global.GetElectionLabel(), TrlDesk_List_Election.Launch, ExtDesk_Icon.pricelist16);

            // Both checks must pass. For example, with VoteHistoryModuleActive true but ApplMode
            // 43958, neither of the two election history entries is created.
            if (context.global.VoteHistoryModuleActive)
            {
                // Vote history lists are shown only in the campaign and PAC modes, even when the vote
                // history module is active.
                if (context.global.ApplMode == 43957 || context.global.ApplMode == 44182)
                {
                    treenodeGroup_List.Create("Elections, Voter History", TrlDesk_List_VoterElection.Launch, ExtDesk_Icon.pricelist16);
                    treenodeGroup_List.Create("Elections, Voting Types", TrlDesk_List_VotedType.Launch, ExtDesk_Icon.pricelist16);
                }
            }

            // The limited-version check wraps the module check, so it takes priority. With
            // ElectIncLimitedVersion.Data true, the expenditure entries stay hidden even when
            // FinancialModuleActive is true. The same pattern guards the FEC expenditure, lobbyist
            // and state expenditure entries below.
            if (SqlTable_Committee.ElectIncLimitedVersion.Data)
            {
                // never see these in elect since there are no payment or expenditure tables
            }
            else
            {
                if (context.global.FinancialModuleActive)
                {
                    treenodeGroup_List.Create("Expenditure Refunds", TrlDesk_List_ExpenditureRefund.Launch, ExtDesk_Icon.pricelist16);
                    treenodeGroup_List.Create("Expenditure Categories", TrlDesk_List_ExpenditureCategory.Launch, ExtDesk_Icon.pricelist16);
                }
            }

            if (context.global.EventManagementModuleActive) treenodeGroup_List.Create("Event Participant Types", TrlDesk_List_EventParticipantType.Launch, ExtDesk_Icon.pricelist16);

            // The label is built at run time by appending a fixed suffix to VoterTitle. If
            // VoterTitle were "Member", the entry would read "Member Salutation Types".
            treenodeGroup_List.Create(context.global.VoterTitle + " Salutation Types", TrlDesk_List_VoterSalutationType.Launch, ExtDesk_Icon.pricelist16);

            if (SqlTable_Committee.ElectIncLimitedVersion.Data)
            {
                // never see these in elect since there are no payment or expenditure tables
            }
            else
            {
                if (context.global.FecFilingModuleActive) treenodeGroup_List.Create("FEC Expenditure Categories", TrlDesk_List_FECExpenditureCategory.Launch, ExtDesk_Icon.pricelist16);
            }

            if (context.global.DonationManagementModuleActive) treenodeGroup_List.Create("Funds", TrlDesk_List_Fund.Launch, ExtDesk_Icon.pricelist16);

            // Genders and Import Jobs are added unconditionally and carry their own icons instead
            // of the pricelist icon most lists use.
            treenodeGroup_List.Create("Genders", TrlDesk_List_Gender.Launch, ExtDesk_Icon.user16a);

            treenodeGroup_List.Create("Import Jobs", TrlDesk_List_ImportJob.Launch, ExtDesk_Icon.import16);

            // Languages is shown only when FutureModuleActive is true.
            if (context.global.FutureModuleActive) treenodeGroup_List.Create("Languages", TrlDesk_List_Language.Launch, ExtDesk_Icon.pricelist16);

            if (context.global.LawnSignModuleActive) treenodeGroup_List.Create("Lawn Sign Types", TrlDesk_List_LawnSignType.Launch, ExtDesk_Icon.pricelist16);

            if (SqlTable_Committee.ElectIncLimitedVersion.Data)
            {
                // not payment or expenditure tables
            }
            else
            {
                // Lobbyists needs both the full version, with the limited flag false, and the FEC
                // filing module.
                if (context.global.FecFilingModuleActive) treenodeGroup_List.Create("Lobbyists", TrlDesk_List_Lobbyist.Launch, ExtDesk_Icon.pricelist16);
            }

            treenodeGroup_List.Create("Log Types", TrlDesk_List_LogType.Launch, ExtDesk_Icon.pricelist16);

            if (context.global.DonationManagementModuleActive) treenodeGroup_List.Create("Memorial Types", TrlDesk_List_MemorialType.Launch, ExtDesk_Icon.pricelist16);

            treenodeGroup_List.Create("Nations", TrlDesk_List_Nation.Launch, ExtDesk_Icon.pricelist16);

            // Unlike the FEC expenditure and lobbyist entries, Non-Monetary Types is not wrapped
            // in the limited-version check. It depends only on the FEC filing flag.
            if (context.global.FecFilingModuleActive) treenodeGroup_List.Create("Non-Monetary Types", TrlDesk_List_NonMonetaryType.Launch, ExtDesk_Icon.pricelist16);

            if (context.global.ApplMode != 43958) treenodeGroup_List.Create("Office Types", TrlDesk_List_OfficeType.Launch, ExtDesk_Icon.pricelist16);

            // The launcher for this entry comes from an ExtDesk list class, not a TrlDesk one. The
            // gating matches Account Types.
            if (context.global.FinancialModuleActive || context.global.DonationManagementModuleActive) treenodeGroup_List.Create("Payment Types", ExtDesk_List_PaymentType.Launch, ExtDesk_Icon.pricelist16);

            if (context.global.ApplMode != 43958) treenodeGroup_List.Create("Precincts", TrlDesk_List_Precinct.Launch, ExtDesk_Icon.pricelist16);

            // Both project entries depend on the task management flag and share the events icon.
            if (context.global.TaskManagementModuleActive)
            {
                treenodeGroup_List.Create("Projects", TrlDesk_List_Project.Launch, ExtDesk_Icon.events16);
                treenodeGroup_List.Create("Project Categories", TrlDesk_List_ProjectCategory.Launch, ExtDesk_Icon.events16);
            }

            if (context.global.RelationshipManagementModuleActive) treenodeGroup_List.Create("Relationships", TrlDesk_List_Relation.Launch, ExtDesk_Icon.pricelist16);

            if (context.global.SharedDatabasesModuleActive) treenodeGroup_List.Create("Shared Databases", TrlDesk_List_Foreign.Launch, ExtDesk_Icon.pricelist16);

            // Soft Credit Types requires two separate flags, the module switch and
            // SupportSoftCredits. Either one being false hides it.
            if (context.global.SoftCreditsModuleActive)
            {
                if (context.global.SupportSoftCredits) treenodeGroup_List.Create("Soft Credit Types", TrlDesk_List_SoftCreditType.Launch, ExtDesk_Icon.pricelist16);
            }

            treenodeGroup_List.Create("States/Provinces", TrlDesk_List_State.Launch, ExtDesk_Icon.pricelist16);

            if (context.global.StateFilingModuleActive) treenodeGroup_List.Create("State Election Types", TrlDesk_List_StateElectionType.Launch, ExtDesk_Icon.pricelist16);

            if (SqlTable_Committee.ElectIncLimitedVersion.Data)
            {
                // never see these in elect since there are no payment or expenditure tables
            }
            else
            {
                if (context.global.StateFilingModuleActive) treenodeGroup_List.Create("State Expenditure Categories", TrlDesk_List_StateExpenditureCategory.Launch, ExtDesk_Icon.pricelist16);
            }

            // StateFilingModuleActive controls five entries in this group. State Expenditure
            // Categories additionally needs the limited-version flag to be false.
            if (context.global.StateFilingModuleActive)
            {
                treenodeGroup_List.Create("State Occupation Types", TrlDesk_List_StateOccupationType.Launch, ExtDesk_Icon.pricelist16);
                treenodeGroup_List.Create("State Office Types", TrlDesk_List_StateOfficeType.Launch, ExtDesk_Icon.pricelist16);
            }

            // This entry appears only for developers. Its label carries an internal marker in
            // brackets.
            if (context.global.Developer) treenodeGroup_List.Create("[ Internal ] Sync Systems", TrlDesk_List_SyncSystem.Launch, ExtDesk_Icon.sync_databases16);

            // List Disposition depends on the canvassing module and reuses the sync icon rather
            // than the pricelist icon.
            if (context.global.CanvassingModuleActive) treenodeGroup_List.Create("List Disposition", TrlDesk_List_ListDisposition.Launch, ExtDesk_Icon.sync_databases16);

            if (context.global.ApplMode != 43958) treenodeGroup_List.Create("Wards", TrlDesk_List_Ward.Launch, ExtDesk_Icon.pricelist16);

            treenodeGroup_List.Create("Zip Codes", TrlDesk_List_ZipCode.Launch, ExtDesk_Icon.pricelist16);
        }

        /// <summary>
        /// Builds a second, developer-oriented list group under the same kind of base node. This
        /// method itself checks no role. Only the texting and state filing module flags affect
        /// which entries appear.
        /// </summary>
        public void PrepareControls_Tree_System_Lists_Developer(ExtDesk_TreeNode treenodeBase)
        {
            ExtDesk_TreeNode treenodeGroup_List = treenodeBase.CreateGroup("[Int] Lists - Developer");

            // This call passes no icon argument, unlike every other entry in this method.
            treenodeGroup_List.Create("Aristotle FEC Filings", TrlDesk_List_AriFiling.Launch);


            treenodeGroup_List.Create("Congressional Districts", TrlDesk_List_CongressionalDistrict.Launch, ExtDesk_Icon.pricelist16);

            treenodeGroup_List.Create("Disclosure Specifications", TrlDesk_List_DisclosureSpec.Launch, ExtDesk_Icon.pricelist16);

            treenodeGroup_List.Create("Contact Documents", TrlDesk_List_ContactDocument.Launch, ExtDesk_Icon.image16);

            treenodeGroup_List.Create("Documents", TrlDesk_List_Document.Launch, ExtDesk_Icon.image16);

            treenodeGroup_List.Create("E-mail Service Providers (ESPs)", TrlDesk_List_ESP.Launch, ExtDesk_Icon.pricelist16);

            treenodeGroup_List.Create("ESP IP Addresses", TrlDesk_List_ESPIPAddress.Launch, ExtDesk_Icon.pricelist16);

            treenodeGroup_List.Create("Import Maps", TrlDesk_List_ImportMap.Launch, ExtDesk_Icon.verify_document_16);

            treenodeGroup_List.Create("First Names", TrlDesk_List_FirstName.Launch, ExtDesk_Icon.pricelist16);

            treenodeGroup_List.Create("Format Detail", ExtDesk_List_FormatDetail.Launch, ExtDesk_Icon.pricelist16);

            // SMS Keywords appears only when the texting module is active.
            if (context.global.TextingModuleActive) treenodeGroup_List.Create("SMS Keywords", TrlDesk_List_SmsKeyword.Launch, ExtDesk_Icon.pricelist16);

            treenodeGroup_List.Create("SQL Connection Audit Trail", ExtDesk_List_ConnectionAudit.Launch, ExtDesk_Icon.mail_item16);

            treenodeGroup_List.Create("SQL Connection Client Address List", ExtDesk_List_ClientAddress.Launch, ExtDesk_Icon.mail_item16);

            if (context.global.StateFilingModuleActive) treenodeGroup_List.Create("[Internal] State Disclosure Specifications", TrlDesk_List_DisclosureSpec.Launch, ExtDesk_Icon.pricelist16);

            // Tables, Update Header, Update Detail and Format Detail all open ExtDesk list forms,
            // while most other entries here open TrlDesk ones.
            treenodeGroup_List.Create("Tables", ExtDesk_List_MetaTable.Launch, ExtDesk_Icon.table16);

            treenodeGroup_List.Create("Update Header", ExtDesk_List_UpdateHeader.Launch, ExtDesk_Icon.pricelist16);

            treenodeGroup_List.Create("Update Detail", ExtDesk_List_UpdateDetail.Launch, ExtDesk_Icon.pricelist16);

            treenodeGroup_List.Create("Users", TrlDesk_List_User.Launch, ExtDesk_Icon.table16);

            treenodeGroup_List.Create("Years", TrlDesk_List_Year.Launch, ExtDesk_Icon.table16);
        }

        /// <summary>
        /// Builds the license list group. Every entry is unconditional except SQL Backups, so this
        /// group is never empty.
        /// </summary>
        public void PrepareControls_Tree_System_Lists_License(ExtDesk_TreeNode treenodeBase)
        {
            ExtDesk_TreeNode treenodeGroup_List = treenodeBase.CreateGroup("[Int] Lists - License");

            treenodeGroup_List.Create("Assets", TrlDesk_List_Asset.Launch, ExtDesk_Icon.mail_item16);

            treenodeGroup_List.Create("Asset Locations", TrlDesk_List_AssetLocation.Launch, ExtDesk_Icon.mail_item16);

            treenodeGroup_List.Create("Asset Networks", TrlDesk_List_AssetNetwork.Launch, ExtDesk_Icon.mail_item16);

            treenodeGroup_List.Create("Blocklisted IP Addresses", TrlDesk_List_Blacklist.Launch, ExtDesk_Icon.stop16);

            treenodeGroup_List.Create("Bounced Emails", TrlDesk_Int_List_EmailBounce.Launch, ExtDesk_Icon.mail_item16);

            treenodeGroup_List.Create("CKEditor Versions", TrlDesk_List_CKEditorVersion.Launch, ExtDesk_Icon.pricelist16);

            treenodeGroup_List.Create("Client Sessions", TrlDesk_List_ClientSession.Launch, ExtDesk_Icon.mail_item16);

            // Dates opens the same TrlDesk_List_Date.Launch that the Tools group offers as Date
            // Management when the primary database is a license database.
            treenodeGroup_List.Create("Dates", TrlDesk_List_Date.Launch, ExtDesk_Icon.calendar16);

            treenodeGroup_List.Create("E-mail Campaign Queue", TrlDesk_Int_List_EmailCampaignQueue.Launch, ExtDesk_Icon.pricelist16);

            treenodeGroup_List.Create("Email Domains", TrlDesk_Int_List_EmailDomains.Launch, ExtDesk_Icon.mail_item16);

            treenodeGroup_List.Create("Email Daemon Codes", TrlDesk_Int_List_EmailDaemonCodes.Launch, ExtDesk_Icon.mail_item16);

            treenodeGroup_List.Create("FEC Files", TrlDesk_List_FecFile.Launch, ExtDesk_Icon.pricelist16);

            treenodeGroup_List.Create("Import Columns", TrlDesk_List_ImportColumn.Launch, ExtDesk_Icon.databases16);

            treenodeGroup_List.Create("Import Column Aliases", TrlDesk_List_ImportColumnAlias.Launch, ExtDesk_Icon.databases16);

            treenodeGroup_List.Create("Job Queue", TrlDesk_Int_List_JobQueue.Launch, ExtDesk_Icon.databases16);

            treenodeGroup_List.Create("Jurisdictions", TrlDesk_List_Jurisdiction.Launch, ExtDesk_Icon.pricelist16);

            treenodeGroup_List.Create("Message Types", TrlDesk_List_MessageType.Launch, ExtDesk_Icon.pricelist16);

            treenodeGroup_List.Create("Search Phrases", TrlDesk_Int_List_SearchPhrase.Launch, ExtDesk_Icon.pricelist16);

            treenodeGroup_List.Create("Search Rankings", TrlDesk_Int_List_SearchRank.Launch, ExtDesk_Icon.pricelist16);

            treenodeGroup_List.Create("SMS Campaign Queue", TrlDesk_List_SmsCampaignQueue.Launch, ExtDesk_Icon.pricelist16);

            treenodeGroup_List.Create("SMS Primary Keywords", TrlDesk_List_SmsMasterKeyword.Launch, ExtDesk_Icon.pricelist16);

            // The gate here is the static Include.BackupFunction flag, not a value on
            // context.global. It does not depend on the current context.
            if (Include.BackupFunction) treenodeGroup_List.Create("SQL Backups", TrlDesk_List_SqlBackup.Launch, ExtDesk_Icon.pricelist16);

            treenodeGroup_List.Create("State House Districts", TrlDesk_List_StateHouseDistrict.Launch, ExtDesk_Icon.pricelist16);

            treenodeGroup_List.Create("State Senate Districts", TrlDesk_List_StateSenateDistrict.Launch, ExtDesk_Icon.pricelist16);

            treenodeGroup_List.Create("Tweets", TrlDesk_List_Tweet.Launch, ExtDesk_Icon.table16);
        }

        #endregion lists

        // system > settings

        #region settings

        public void PrepareControls_Tree_System_Settings(ExtDesk_TreeNode treenodeBase)
        {
            // Builds the settings group. Customize Labels and the distinct-value update are added
            // in every case. The rest depend on module, license and developer flags.
            ExtDesk_TreeNode treenodeGroup_System = treenodeBase.CreateGroup("Settings");

            // Called without an icon argument, like the internal record entries below.
            treenodeGroup_System.Create("Customize Labels", TrlDesk_List_CustomColumnLabels.Launch);

            if (context.global.DonationManagementModuleActive) treenodeGroup_System.Create("Payment Gateway", ExtDesk_Card_CreditCardProvider.Launch, ExtDesk_Icon.credit_card_16);
            // IsLicense on the primary database decides this entry. The same test controls Date
            // Management in the Tools group.
            if (context.global.sqldatabasePrimary.IsLicense) treenodeGroup_System.Create("[Internal] Update License control record", TrlDesk_Card_Control.Launch);
            // Developer-only entries. The CKEditor settings also need the email campaign module,
            // so a developer without that module sees only the primary record entry.
            if (context.global.Developer)
            {
                treenodeGroup_System.Create("[Internal] Update primary record", TrlDesk_Card_Master.Launch);

                if (context.global.EmailCampaignModuleActive) treenodeGroup_System.Create("[Internal] CKEditor Settings", TrlDesk_Card_CKEditor.Launch, ExtDesk_Icon.pricelist16);
            }
            // The AsyncEventHandler is built explicitly instead of passing the method group. C#
            // overload resolution therefore binds this call to the Create overload that takes that
            // delegate type.
            if (context.global.WebsiteComponentsModuleActive) treenodeGroup_System.Create("Website Configuration", new AsyncEventHandler(TrlDesk_Card_WebSiteConfiguration.Launch), ExtDesk_Icon.web_server16);

            // This entry runs a click handler on an administration utility class instead of a list
            // or card Launch method.
            treenodeGroup_System.Create("Update Unique Search Values (Drop Downs)", TrlDesk_Util_Administration.OnClickLoadDistinctValueTable, ExtDesk_Icon.db_sql_procedure16);
        }

        #endregion settings

        // system > tools

        #region tools

        public void PrepareControls_Tree_System_Tools(ExtDesk_TreeNode treenodeBase)
        {
            // Builds the tools group, including a nested record lock subgroup.
            ExtDesk_TreeNode treenodeGroup_Tools = treenodeBase.CreateGroup("Tools");

            if (context.global.HouseholdManagementModuleActive) treenodeGroup_Tools.Create("Create Household Records", TrlDesk_Compact_CreateHouseholds.Launch, ExtDesk_Icon.home_green16);

            if (context.global.sqldatabasePrimary.IsLicense) treenodeGroup_Tools.Create("Date Management", TrlDesk_List_Date.Launch, ExtDesk_Icon.calendar16);

            // The legacy household entry needs both the household module and developer rights.
            // Either flag alone shows only the regular Create Household Records entry.
            if (context.global.HouseholdManagementModuleActive)
            {
                if (context.global.Developer) treenodeGroup_Tools.Create("[Internal] Create Household Records - From Legacy", TrlDesk_Compact_CreateHouseholds_FromLegacy.Launch, ExtDesk_Icon.home_green16);
            }

            // The handler is OnClick_Export, a member reached without qualification from this form
            // or its base. AllowExport decides whether it is offered.
            if (context.global.AllowExport) treenodeGroup_Tools.Create("Export Utility", OnClick_Export, ExtDesk_Icon.export16);

            // This subgroup is created unconditionally. It always receives the voter lock entry,
            // so it is never empty. The payee entry is added only with the FEC filing module.
            ExtDesk_TreeNode treenodeGroup_Tools_LockMgmt = treenodeGroup_Tools.CreateGroup("Record Lock Management");
            if (context.global.FecFilingModuleActive) treenodeGroup_Tools_LockMgmt.Create("Payee Lock Management", TrlDesk_List_PayeeLock.Launch, ExtDesk_Icon.key_16);

            // As with salutation types, the label is built by prefixing VoterTitle, so it follows
            // whatever title the context supplies.
            treenodeGroup_Tools_LockMgmt.Create(context.global.VoterTitle + " Lock Management", TrlDesk_List_VoterLock.Launch, ExtDesk_Icon.key_16);

            // Session Management is added for every user. The internal session query below is
            // added only for developers.
            treenodeGroup_Tools.Create("Session Management", ExtDesk_List_Session.Launch, ExtDesk_Icon.file_server16);

            if (context.global.Developer) treenodeGroup_Tools.Create("[Internal] Session Query", ExtDesk_List_Session.Launch, ExtDesk_Icon.question_mark_16);
            
        }        

        #endregion tools
    }
}
