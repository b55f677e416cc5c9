/*
 * Builds the navigation tree of a desktop menu form by adding labelled entries, each wired to an
 * EventHandler that opens a list, report, card or utility. The groups and entries that appear
 * depend on module, permission and Developer flags read from context.global. Each
 * PrepareControls_Tree_* method receives a tree node and appends children in call order, which is
 * also their display order. PrepareControls_Tree_System calls its sibling builders in a fixed
 * sequence. PrepareControls_Tree_Internal can call PrepareControls_Tree_License, which places its
 * groups through TreeView rather than under the node it was given. The only form field written
 * here is treenodeTables, which PrepareControls_Tree_System_Internal sets.
 */
using System;
using System.Collections.Generic;
using ExtDeskNet;
using TrlCore;
using ExtCore;

namespace TrlDeskNet
{
    public partial class TrlDesk_Form_Menu_AlroLor : TrlDesk_Form_Menu
    {
        /// <summary>
        /// Fills the financial area under treenodeBase with up to four groups, each added only when
        /// its module flag is on. The parameter is reused as a cursor. Each block moves it down
        /// into a new group, adds entries, then casts Parent back, so the next group lands as a
        /// sibling of the previous one rather than inside it.
        /// </summary>
        public void PrepareControls_Tree_Financial(ExtDesk_TreeNode treenodeBase)
        {
            if (context.global.BankingModuleActive)
            {
                // The cursor now points at the new Banking group, so the three Create calls below
                // add children of Banking, not of the node that was passed in.
                treenodeBase = treenodeBase.CreateGroup("Banking", ExtDesk_Icon.bank16);
                treenodeBase.Create("Accounts", new EventHandler(TrlDesk_List_Account.Launch), ExtDesk_Icon.bank16);
                treenodeBase.Create("Deposits", new EventHandler(TrlDesk_List_Deposit.Launch), ExtDesk_Icon.bank_incoming16);
                treenodeBase.Create("Account Transfers", new EventHandler(TrlDesk_List_AccountTransfer.Launch), ExtDesk_Icon.transactions16);
                // Banking and Disbursements call Expand before climbing back, so they are opened
                // as they are built. Receipts and Reports have no Expand call in this method.
                treenodeBase.Expand();
                // This climb is what keeps Disbursements from nesting under Banking. Without it,
                // every later group would sit one level deeper than intended.
                treenodeBase = (ExtDesk_TreeNode)treenodeBase.Parent;
            }

            if (context.global.DisbursementsModuleActive)
            {
                treenodeBase = treenodeBase.CreateGroup("Disbursements", ExtDesk_Icon.bank_outgoing16);
                treenodeBase.Create("Payees (Invoicing)", new EventHandler(TrlDesk_List_Payee.Launch), ExtDesk_Icon.bank_outgoing16);
                treenodeBase.Create("Transfers Out", new EventHandler(TrlDesk_List_TransferOut.Launch), ExtDesk_Icon.bank_outgoing16);
                treenodeBase.Create("Lenders", new EventHandler(TrlDesk_List_Lender.Launch), ExtDesk_Icon.bank_outgoing16);
                treenodeBase.Create("Loans", new EventHandler(TrlDesk_List_Loan.Launch), ExtDesk_Icon.bank_outgoing16);
                // The two [Internal] loan entries appear only for developers. They are inserted
                // between Loans and Invoices, so the order of entries in this group depends on the
                // flag.
                if (context.global.Developer)
                {
                    treenodeBase.Create("[Internal] Loans to Others", new EventHandler(TrlDesk_List_LoanOut.Launch), ExtDesk_Icon.bank_outgoing16);
                    treenodeBase.Create("[Internal] Loan Guarantees", new EventHandler(TrlDesk_List_LoanGuarantee.Launch), ExtDesk_Icon.bank_outgoing16);
                }
                treenodeBase.Create("Invoices", new EventHandler(TrlDesk_List_Invoice.Launch), ExtDesk_Icon.bank_outgoing16);
                treenodeBase.Create("Payments", new EventHandler(TrlDesk_List_Expenditure.Launch), ExtDesk_Icon.bank_outgoing16);
                treenodeBase.Expand();
                treenodeBase = (ExtDesk_TreeNode)treenodeBase.Parent;
            }

            if (context.global.ReceiptsModuleActive)
            {
                treenodeBase = treenodeBase.CreateGroup("Receipts", ExtDesk_Icon.bank_incoming16);
                treenodeBase.Create("Payers", new EventHandler(TrlDesk_List_Payer.Launch), ExtDesk_Icon.bank_incoming16);
                treenodeBase.Create("Receipts", new EventHandler(TrlDesk_List_Receipt.Launch), ExtDesk_Icon.bank_incoming16);
                treenodeBase.Create("Transfers In", new EventHandler(TrlDesk_List_TransferIn.Launch), ExtDesk_Icon.bank_incoming16);
                treenodeBase.Create("Transferers", new EventHandler(TrlDesk_List_Transferer.Launch), ExtDesk_Icon.bank_incoming16);
                // Unlike the Disbursements group, the Lenders entry here goes through the form's
                // own OnClick_List_Lenders handler rather than TrlDesk_List_Lender.Launch. Loans
                // uses the same TrlDesk_List_Loan launcher in both groups.
                treenodeBase.Create("Lenders", new EventHandler(this.OnClick_List_Lenders), ExtDesk_Icon.bank_incoming16);
                treenodeBase.Create("Loans", new EventHandler(TrlDesk_List_Loan.Launch), ExtDesk_Icon.bank_incoming16);
                // Receipts climbs back without calling Expand first, so it is left as built.
                treenodeBase = (ExtDesk_TreeNode)treenodeBase.Parent;
            }

            if (context.global.FinancialReportsModuleActive)
            {
                // Reports gets eight direct report entries followed by two subgroups. Those
                // subgroups are created from the Reports node, so they sit one level below it
                // rather than beside it.
                treenodeBase = treenodeBase.CreateGroup("Reports", ExtDesk_Icon.statistics16);
                treenodeBase.Create("Deposit", new EventHandler(TrlDesk_PrintDoc_BankDeposit.Launch), ExtDesk_Icon.statistics16);
                treenodeBase.Create("Receipts", new EventHandler(TrlDesk_PrintDoc_Receipts.Launch), ExtDesk_Icon.statistics16);
                treenodeBase.Create("Loans", new EventHandler(TrlDesk_PrintDoc_Loans.Launch), ExtDesk_Icon.statistics16);
                treenodeBase.Create("Events Estimated Summary", new EventHandler(TrlDesk_PrintDoc_Events_ProjectedSummary.Launch), ExtDesk_Icon.statistics16);
                treenodeBase.Create("Events Summary", new EventHandler(TrlDesk_PrintDoc_Event_Summary.Launch), ExtDesk_Icon.statistics16);
                treenodeBase.Create("Events Estimated vs Actual Summary", new EventHandler(TrlDesk_PrintDoc_Events_ActualVsProjected.Launch), ExtDesk_Icon.statistics16);
                treenodeBase.Create("YearEnd", new EventHandler(TrlDesk_PrintDoc_Statement_YearEnd.Launch), ExtDesk_Icon.statistics16);
                treenodeBase.Create("Statement", new EventHandler(TrlDesk_PrintDoc_Statement.Launch), ExtDesk_Icon.statistics16);

                // The cursor moves from Reports into a Disbursements subgroup. It shares its label
                // with the module group of the same name but is a separate node holding report
                // launchers.
                treenodeBase = treenodeBase.CreateGroup("Disbursements", ExtDesk_Icon.statistics16);
                treenodeBase.Create("By Time", new EventHandler(TrlDesk_PrintDoc_Disbursements.Launch), ExtDesk_Icon.statistics16);
                treenodeBase.Create("By Day", new EventHandler(TrlDesk_PrintDoc_Disbursements_byDay.Launch), ExtDesk_Icon.statistics16);
                treenodeBase.Create("By Month", new EventHandler(TrlDesk_PrintDoc_Disbursements_byMonth.Launch), ExtDesk_Icon.statistics16);
                treenodeBase.Create("By Week", new EventHandler(TrlDesk_PrintDoc_Disbursement_byWeek.Launch), ExtDesk_Icon.statistics16);
                treenodeBase.Create("By Category Totals", new EventHandler(TrlDesk_PrintDoc_Expense_byCatTotals.Launch), ExtDesk_Icon.statistics16);
                treenodeBase.Create("By Payees", new EventHandler(TrlDesk_PrintDoc_Payees.Launch), ExtDesk_Icon.statistics16);
                treenodeBase.Create("By Payees/Summary", new EventHandler(TrlDesk_PrintDoc_Disbursement_byAmount.Launch), ExtDesk_Icon.statistics16);
                treenodeBase.Create("By Event", new EventHandler(TrlDesk_PrintDoc_Expense_byEvent_One.Launch), ExtDesk_Icon.statistics16);
                treenodeBase.Create("By Event-All", new EventHandler(TrlDesk_PrintDoc_Expense_byEvent.Launch), ExtDesk_Icon.statistics16);
                treenodeBase.Create("By Event-All/Itemized", new EventHandler(TrlDesk_PrintDoc_Expense_byEvent_Itemized.Launch), ExtDesk_Icon.statistics16);
                treenodeBase.Create("By Category", new EventHandler(TrlDesk_PrintDoc_Expense_byEventCategory.Launch), ExtDesk_Icon.statistics16);
                // Back to Reports, so the Invoices subgroup becomes a sibling of this one inside
                // Reports instead of a child of it.
                treenodeBase = (ExtDesk_TreeNode)treenodeBase.Parent;

                treenodeBase = treenodeBase.CreateGroup("Invoices", ExtDesk_Icon.statistics16);
                treenodeBase.Create("By Time", new EventHandler(TrlDesk_PrintDoc_Invoices.Launch), ExtDesk_Icon.statistics16);
                treenodeBase.Create("By Payee Name", new EventHandler(TrlDesk_PrintDoc_ItemizedPayee.Launch), ExtDesk_Icon.statistics16);
                treenodeBase.Create("By Payee Totals", new EventHandler(TrlDesk_PrintDoc_PayeeTotals.Launch), ExtDesk_Icon.statistics16);
                treenodeBase.Create("Itemized", new EventHandler(TrlDesk_PrintDoc_ItemizedInvoices.Launch), ExtDesk_Icon.statistics16);
                // This climb returns only to Reports, not to the node originally passed in.
                // Nothing later in the method reads the cursor, so its final position has no
                // effect.
                treenodeBase = (ExtDesk_TreeNode)treenodeBase.Parent;

            }


        }

        /// <summary>
        /// Adds the same six receipt entries, with the same handlers and icons, as the Receipts
        /// group in PrepareControls_Tree_Financial. Here they go directly into the given node, with
        /// no group of their own and no module flag check. Changing one list does not change the
        /// other.
        /// </summary>
        public void PrepareControls_Tree_Fec_Receipts(ExtDesk_TreeNode treenodeBase)
        {
            treenodeBase.Create("Payers", new EventHandler(TrlDesk_List_Payer.Launch), ExtDesk_Icon.bank_incoming16);
            treenodeBase.Create("Receipts", new EventHandler(TrlDesk_List_Receipt.Launch), ExtDesk_Icon.bank_incoming16);
            treenodeBase.Create("Transfers In", new EventHandler(TrlDesk_List_TransferIn.Launch), ExtDesk_Icon.bank_incoming16);
            treenodeBase.Create("Transferers", new EventHandler(TrlDesk_List_Transferer.Launch), ExtDesk_Icon.bank_incoming16);
            treenodeBase.Create("Lenders", new EventHandler(this.OnClick_List_Lenders), ExtDesk_Icon.bank_incoming16);
            treenodeBase.Create("Loans", new EventHandler(TrlDesk_List_Loan.Launch), ExtDesk_Icon.bank_incoming16);
        }
	
        /// <summary>
        /// Adds a flat list of maintenance, repair and test utilities to the given node. None of
        /// these entries pass an icon argument. No flag or permission is checked for them in this
        /// method, so each is added whenever the method runs.
        /// </summary>
        public void PrepareControls_Tree_Internal(ExtDesk_TreeNode treenodeBase)
        {

            treenodeBase.Create("List Windows directories", new EventHandler(TrlDesk_List_WinDir.Launch));
            treenodeBase.Create("Create missing organization records", new EventHandler(TrlDesk_Util_Administration.OnClickCreateMissingOrganizationRecords));
            // The two duplicate-removal entries take their handlers from table extension classes
            // rather than the administration utility class used by most repair entries.
            treenodeBase.Create("Delete Duplicates, VoterAddress", new EventHandler(TrlDesk_SqlTableExtension_VoterAddress.OnClick_DeleteDuplicates));
            treenodeBase.Create("Delete Duplicates, VoterEvent", new EventHandler(TrlDesk_SqlTableExtension_EventVoter.OnClick_DeleteDuplicates));
            treenodeBase.Create("Fix FECFiles", new EventHandler(TrlDesk_Util_Administration.OnClickFixFECFiles));
            treenodeBase.Create("Fix voter attributes - ensure reserved present", new EventHandler(TrlDesk_Util_Administration.OnClickFixVoterAttributes));
            treenodeBase.Create("Fix voter attributes - seeding problem on Calnerex's database", new EventHandler(TrlDesk_Util_Administration.OnClickFixVoterAttributes_SeedingIssue));
            treenodeBase.Create("Fix voter attribute assignments", new EventHandler(TrlDesk_Util_Administration.OnClickFixVoterAttributeAssignment));
            treenodeBase.Create("Fix voter history", new EventHandler(TrlDesk_Util_Administration.OnClickFixVoterHistory));
            treenodeBase.Create("Fix missing voter to user links", new EventHandler(TrlDesk_Util_Administration.OnClickFixMissingVoterToUserLink));
            treenodeBase.Create("Help Videos", new EventHandler(TrlDesk_Compact_FlashHelp.OnClickLaunch));
            // Several test entries from here down use the form's own OnClick_* handlers instead of
            // a static Launch method on another class.
            treenodeBase.Create("Ad-Hoc Processing of CSV File - see Ext/File.Process/AdHoc", new EventHandler(this.OnClick_ProcessAdHocFile));
            treenodeBase.Create("History test", new EventHandler(this.OnClick_History));
            treenodeBase.Create("Process Files...", new EventHandler(ExtDesk_Compact_ProcessFiles.Launch));
            treenodeBase.Create("Poster", new EventHandler(ExtDesk_Card_Poster.Launch));
            treenodeBase.Create("Contribution Test", new EventHandler(this.OnClick_ContributionTest));
            treenodeBase.Create("ftp Test", new EventHandler(this.OnClick_Test_Ftp));
            treenodeBase.Create("ship Date Test", new EventHandler(this.OnClick_Test_EML_File));
            treenodeBase.Create("Regular Expression Test", new EventHandler(this.OnClick_RegularExpressionTest));
            treenodeBase.Create("Mark's (Customize non-profits)", new EventHandler(TrlDesk_Card_Mark.OnClickLaunch));
            treenodeBase.Create("Setup State Voted Types (New Customer)", new EventHandler(TrlDesk_Card_SetupStateVotedType.OnClickLaunch));
            treenodeBase.Create("knowledge", new EventHandler(this.OnClick_Knowledge));
            // The license groups are added only when the primary database name, lowered before
            // comparing, equals "license", so for example "License" and "LICENSE" both match. They
            // are created through TreeView.CreateGroup, not through treenodeBase, so they are not
            // placed between knowledge and Split File even though the call sits there.
            // PrepareControls_Tree_System tests IsLicense on the same database object instead of
            // comparing its name.
            if(context.global.sqldatabasePrimary.DatabaseNameProperty.ToLower() == "license")
                 this.PrepareControls_Tree_License();
            // The two file-split utilities come after the license check, so they stay at the end
            // of this node's own list either way.
            treenodeBase.Create("Split File", new EventHandler(ExtDesk_Util.SplitFile));
            treenodeBase.Create("Split to two files, good and bad", new EventHandler(ExtDesk_Util.SplitToTwofiles));

        }

        /// <summary>
        /// Builds six "[Internal]" groups by calling TreeView.CreateGroup directly, so it takes no
        /// node argument. The local variable is rebound to each new group in turn, and no Parent
        /// climb is used. Each group therefore comes from TreeView rather than nesting inside the
        /// one before it.
        /// </summary>
        public void PrepareControls_Tree_License()
        {
            // The contact-management entries use the Create overload without an icon, as do the
            // task-management and development-tool entries further down.
            ExtDesk_TreeNode treenodeBase = TreeView.CreateGroup("[Internal] Contact Management");
            treenodeBase.Create("Load FEC New Committee Registrations", new EventHandler(TrlDesk_Compact_LoadFecNewCommitteeRegistrations.Launch));
            treenodeBase.Create("Load FEC Senate Committees", new EventHandler(TrlDesk_Compact_LoadFecSenateCommittees.Launch));
            treenodeBase.Create("Load FEC Senate Committees Info", new EventHandler(TrlDesk_Compact_LoadFecSenateCommitteesInfo.Launch));
            treenodeBase.Create("Load FEC Files", new EventHandler(TrlDesk_Compact_LoadFecFiles.Launch));
            treenodeBase.Create("Load Watchguard", new EventHandler(TrlDesk_Compact_LoadWatchguard.Launch));

            // Every social media entry passes the same group_user16 icon.
            treenodeBase = TreeView.CreateGroup("[Internal] Social Media");
            treenodeBase.Create("Create Audience Files", new EventHandler(TrlDesk_Compact_CreateAudienceFiles.Launch), ExtDesk_Icon.group_user16);
            treenodeBase.Create("Media Platforms", new EventHandler(TrlDesk_List_MediaPlatform.Launch), ExtDesk_Icon.group_user16);
            treenodeBase.Create("Social Media Applications", new EventHandler(TrlDesk_List_SocialApplication.Launch), ExtDesk_Icon.group_user16);
            treenodeBase.Create("Social Media Application Info List", new EventHandler(TrlDesk_List_SocialApplicationInfo.Launch), ExtDesk_Icon.group_user16);
            treenodeBase.Create("Social Media Sites", new EventHandler(TrlDesk_List_SocialSite.Launch), ExtDesk_Icon.group_user16);
            treenodeBase.Create("Social Media References", new EventHandler(TrlDesk_List_SocialReference.Launch), ExtDesk_Icon.group_user16);
            treenodeBase.Create("Social Media Users", new EventHandler(TrlDesk_List_SocialUser.Launch), ExtDesk_Icon.group_user16);

            // The Reports group is created and the variable is immediately rebound to the next
            // group, so Reports is added with no entries.
            treenodeBase = TreeView.CreateGroup("[Internal] Reports");

            treenodeBase = TreeView.CreateGroup("[Internal] Task Management");
            treenodeBase.Create("Employee List", new EventHandler(this.Int_OnClickEmployee));
            treenodeBase.Create("Product List", new EventHandler(this.Int_OnClickProduct));

            treenodeBase = TreeView.CreateGroup("[Internal] Development Tools");
            treenodeBase.Create("Class List", new EventHandler(this.Int_OnClickClass));

            // Only the Support group gives its entries distinct icons, one for errors and one for
            // databases.
            treenodeBase = TreeView.CreateGroup("[Internal] Support");
            treenodeBase.Create("Software Errors", new EventHandler(this.Int_OnClickSoftErrors), ExtDesk_Icon.download_binary16);
            treenodeBase.Create("Databases", new EventHandler(TrlDesk_Int_List_MetaDatabase.Launch), ExtDesk_Icon.databases16);
        }

        /// <summary>
        /// Run Assigned Poll is always added. Poll administration and reports require
        /// AllowUpdate_Security, and the poll-results list additionally requires Developer.
        /// </summary>
        public void PrepareControls_Tree_Polling(ExtDesk_TreeNode treenodeBase)
        {
            treenodeBase.Create("Run Assigned Poll", new EventHandler(TrlDesk_Form_RunPoll.OnClickLaunch), ExtDesk_Icon.telephone_16);
            if (context.global.AllowUpdate_Security)
            {
                treenodeBase.Create("Polls", new EventHandler(TrlDesk_List_Poll.Launch), ExtDesk_Icon.telephone_16);
                if (context.global.Developer)
                    treenodeBase.Create("[int] Poll Results", new EventHandler(TrlDesk_List_PollResults.Launch), ExtDesk_Icon.telephone_16);

                // The reports subgroup is created from the given node after the Polls entries, so
                // it appears below them. The Age/Sex report uses the statistics icon, while the
                // group keeps the telephone icon.
                treenodeBase = treenodeBase.CreateGroup("Polling Reports", ExtDesk_Icon.telephone_16);
                treenodeBase.Create("Age/Sex", new EventHandler(TrlDesk_PrintDoc_Poll_Summary.Launch), ExtDesk_Icon.statistics16);
                // The climb back restores the cursor to the node passed in, but nothing later in
                // the method reads it.
                treenodeBase = (ExtDesk_TreeNode)treenodeBase.Parent;
            }
        }

        /// <summary>
        /// Campaigns is always added. The [Internal] message list appears only for developers and
        /// comes after Campaigns.
        /// </summary>
        public void PrepareControls_Tree_Sms(ExtDesk_TreeNode treenodeBase)
        {
            treenodeBase.Create("Campaigns", new EventHandler(TrlDesk_List_SmsCampaign.Launch), ExtDesk_Icon.sent_mail16);
            if (context.global.Developer)
                treenodeBase.Create("[Internal] Messages", new EventHandler(TrlDesk_List_SmsMessage.Launch), ExtDesk_Icon.sent_mail16);
        }

        public void PrepareControls_Tree_System(ExtDesk_TreeNode treenodeBase)
        {
            // The gallery entry depends only on AllowRead_SystemGallery, so it can appear even for
            // users who pass none of the checks below.
            if (context.global.AllowRead_SystemGallery)
                treenodeBase.Create("System Gallery", new EventHandler(TrlDesk_Compact_GalleryBrowser.Launch_SystemGallery), ExtDesk_Icon.image16);

            // Without AllowUpdate_Security the method stops here, so such users see at most the
            // System Gallery entry.
            if (!context.global.AllowUpdate_Security) return;

            // The call order sets the sibling order under treenodeBase: license lists (developer
            // on a license database), developer lists, general lists, settings, tools, then the
            // Internal group for developers. Developer is tested twice so the developer-only lists
            // come before the general ones, while Internal comes last.
            if (context.global.Developer)
            {
                // The license lists require both Developer and IsLicense on the primary database.
                // A developer on any other database gets only the developer lists from this
                // branch.
                if (context.global.sqldatabasePrimary.IsLicense)
                    this.PrepareControls_Tree_System_Lists_License(treenodeBase);
                this.PrepareControls_Tree_System_Lists_Developer(treenodeBase);
            }
            this.PrepareControls_Tree_System_Lists(treenodeBase);

            this.PrepareControls_Tree_System_Settings(treenodeBase);

            this.PrepareControls_Tree_System_Tools(treenodeBase);

            if (context.global.Developer)
                this.PrepareControls_Tree_System_Internal(treenodeBase);
        }

        /// <summary>
        /// Adds one Internal group under the given node and fills it with administration entries.
        /// It checks no Developer flag itself, so it relies on PrepareControls_Tree_System calling
        /// it only inside that check.
        /// </summary>
        public void PrepareControls_Tree_System_Internal(ExtDesk_TreeNode treenodeBase)
        {
            ExtDesk_TreeNode treenodeInternal = treenodeBase.CreateGroup("Internal");
            // Each call creates a new ExtDesk_TreeGroup_Tables with the form's context and stores
            // it in treenodeTables, replacing any earlier reference. It is then attached under
            // Internal with the label Tables.
            this.treenodeTables = new ExtDesk_TreeGroup_Tables(context);
            treenodeInternal.AttachGroup(this.treenodeTables, "Tables");
            // Only a placeholder child is added under Tables here. Its text marks it as content to
            // be replaced before the group is expanded, and it gives the group a child at build
            // time.
            this.treenodeTables.Create("<replace before expand>");

            treenodeInternal.Create("Benchmark", new EventHandler(TrlDesk_Compact_Benchmark.Launch));
            treenodeInternal.Create("Database Maintenance", new EventHandler(TrlDesk_Util_Administration.OnClickUpgrade));
  
            // When the filing module is active, an extra subgroup is added under Internal between
            // Database Maintenance and Create SQL Procedures. This shifts where the entries below
            // it appear.
            if (context.global.FecFilingModuleActive)
            {
                ExtDesk_TreeNode treenodeLoadFecLocation = treenodeInternal.CreateGroup("Import Aristotle");
            }

            // The remaining entries are added in this fixed order, which is their display order.
            // Four of them pass the contact icon, and the rest use the overload without an icon.
            treenodeInternal.Create("Create SQL Procedures", new EventHandler(TrlDesk_Util_Administration.OnClickCreateSQLProcedures));
            treenodeInternal.Create("Create Missing Voter Event Records", new EventHandler(TrlDesk_Util_Administration.OnClickCreateMissingVoterEventRecords));
            treenodeInternal.Create("Change Application Mode", new EventHandler(TrlDesk_Util_Administration.OnClickOpenAppModeChange));
            treenodeInternal.Create("View Database Registry", new EventHandler(TrlDesk_Util_Administration.OnClickOpenListViewOfRegistry));
            treenodeInternal.Create("Create Root Attribute Node", new EventHandler(TrlDesk_Util_Administration.OnClickCreateAttributesRootNode));
            treenodeInternal.Create("Execute SQL Statements", new EventHandler(TrlDesk_Util_Administration.OnClickExecSQL));
            treenodeInternal.Create("Fix Contribution & PledgeHeader EventIDs", new EventHandler(TrlDesk_Util_Administration.OnClickFixContributionAndPledgeEventIds));
            treenodeInternal.Create("Fix E-mail Clicked-Link Table", new EventHandler(TrlDesk_Util_Administration.OnClickFixEmailClickedLinkTable));
            treenodeInternal.Create("Fix VoterRelation Table", new EventHandler(TrlDesk_Util_Administration.OnClickFixVoterRelationTable));
            treenodeInternal.Create("Load Zip Codes - File", new EventHandler(TrlDesk_Util_Administration.OnClickLoadZipCodes_File_Batch));
            treenodeInternal.Create("Parse Bad Emails", new EventHandler(TrlDesk_Util_Administration.OnClickParseBadEmails));
            treenodeInternal.Create("Fix Session User IDs", new EventHandler(TrlDesk_Util_Administration.OnClickFixSession));
            treenodeInternal.Create("Generate Voter History...", new EventHandler(TrlDesk_Compact_GenerateVoterHistory.Launch), ExtDesk_Icon.contact16a);
            treenodeInternal.Create("Process Hurricane Suppression List...", new EventHandler(TrlDesk_Compact_ProcessHurricaneSuppression.Launch));
            treenodeInternal.Create("Rebuild Database...", new EventHandler(TrlDesk_Compact_RebuildDatabase.Launch));
            treenodeInternal.Create("Rename Columns - Legacy Address...", new EventHandler(TrlDesk_Util_Administration.OnClickRenameColumns_Legacy_Address));
            treenodeInternal.Create("Rename Columns - Retired Derived Columns...", new EventHandler(TrlDesk_Util_Administration.OnClickRenameColumns_Retired_Derived));
            treenodeInternal.Create("Rename Columns - Retired User-Profile Columns...", new EventHandler(TrlDesk_Util_Administration.OnClickRenameColumns_Retired_User));
            treenodeInternal.Create("Update All Addresses...", new EventHandler(TrlDesk_Compact_AddressUpdate.Launch), ExtDesk_Icon.contact16a);
            treenodeInternal.Create("Update All Voters...", new EventHandler(TrlDesk_Compact_VoterUpdate.Launch), ExtDesk_Icon.contact16a);
            // This repair entry uses the form's own handler, while the other repair entries here
            // call TrlDesk_Util_Administration or a Launch method.
            treenodeInternal.Create("Fix Orphanded Poll Q and A...", new EventHandler(this.Int_OnClick_FixPollQ_A), ExtDesk_Icon.contact16a);
            // The user list sits in the developer-only Internal group rather than among the
            // permission-gated system lists.
            treenodeInternal.Create("Users", new EventHandler(TrlDesk_List_User.Launch));
            treenodeInternal.Create("Copy Log Text to UserDecimal", new EventHandler(TrlDesk_Util_Administration.OnClickCopyLogTextToUserDecimal));
        }
    }
}
