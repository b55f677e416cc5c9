/*
 * A list panel of contribution match records, each pairing a primary contribution and its donor
 * with a matching donor, plus expected and received amounts. The constructor builds the match
 * table and joins its search tables. It takes the primary contribution, the primary donor (through
 * that contribution) and the matching donor from the joined table, so headings and selects use the
 * same objects. Both amount columns are totalled, and the Received amount can be edited in the
 * grid. SetSqlWhere combines the search panel text with an optional per-user filter on the primary
 * donor.
 */
using System;
using System.Collections.Generic;

using TrlCore;

using ExtCore;
using ExtDeskNet;

using static ExtDeskNet.ExtDesk_Object_ExtensionMethods;

namespace TrlDeskNet
    {
    public class TrlDesk_List_ContributionMatch : TrlDesk_Panel_List
        {

        /// <summary>
        /// Kept so SetHeading can unlock this column for editing after it is created.
        /// </summary>
        public ExtDesk_DataGridViewDecimalColumn ctlReceived;


        public TrlCore_SqlTable_Contribution sqlcontributionprimary
            {
            get;
            set;
            }

        public TrlCore_SqlTable_ContributionMatch sqlcontributionmatch
            {
            get;
            set;
            }

        public TrlCore_SqlTable_Voter sqlvoterprimary
            {
            get;
            set;
            }

        public TrlCore_SqlTable_Voter sqlvotersecondary
            {
            get;
            set;
            }


        // Other:

        private TrlDesk_Search_ContributionMatch Searchcontributionmatch
            {
            get;
            set;
            }


        public TrlDesk_List_ContributionMatch(TrlCore_Context context) : base(context)
            {


            sqlcontributionmatch = new TrlCore_SqlTable_ContributionMatch(context);

            sqlcontributionmatch.JoinSearchTables();


            // The primary voter comes from the primary contribution. The secondary voter is the
            // match table's matching voter, shown under the "[Match]" headings.
            sqlcontributionprimary = sqlcontributionmatch.sqlcontributionPrimary;
            sqlvoterprimary = sqlcontributionprimary.sqlvoter;
            sqlvotersecondary = sqlcontributionmatch.sqlvoterMatch;


            sqlcontributionmatch.DebugOpt = false;


            ShowNewButton = false;

            ShowIncludeColumn = true;

            AllowExport = context.global.AllowExport;

            LoadDataGridAtStartup = false;

            ShowSummary_All = true;

            AllowEdit = true;
            
            // The cast throws if GetSearch returns another search type; the shared search object
            // is then assigned back to the table.
            Searchcontributionmatch = (TrlDesk_Search_ContributionMatch)sqlcontributionmatch.GetSearch();

            sqlcontributionmatch.search = Searchcontributionmatch;

            sqltable = sqlcontributionmatch;

            TreeNodeImage = ExtDesk_Icon.cash_16;

            LaunchTitle = "Contribution Match List";
            LaunchProgressMessage = "Preparing contribution match list...";
            }


        /// <summary>
        /// The sender is cast to ExtDesk_Form and supplies the context; the list opens as an MDI
        /// child.
        /// </summary>
        public static void Launch(object sender, EventArgs eventargs)
            {

            var context = (TrlCore_Context)(sender.GetContext());




            TrlDesk_List_ContributionMatch trldesk = new TrlDesk_List_ContributionMatch(context);

            trldesk.formCreator = (ExtDesk_Form)sender;
            trldesk.LaunchAsMDIForm(true, null);
            }


        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
            {
            SetWindowTitle("Contribution Match List");
            }


        /// <summary>
        /// These overrides are empty and skip the base implementation, so no extra grid, menu or
        /// toolbar setup is added.
        /// </summary>
        public override void PrepareGrid()
            {
            }

        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
            {
            }

        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
            {
            }


        public override void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
            {
            }

        /// <summary>
        /// Columns run as matching donor, then the primary contribution and the two amounts, then
        /// the primary donor.
        /// </summary>
        public override void SetHeading()
            {


            sqlcontributionmatch.formOwner = formContainer;

            DeleteAllColumns();

            CreateIncludeColumn();

            CreateTextBoxColumn(sqlcontributionmatch.ContributionMatchId, "ID", 1);

            CreateLinkColumn(sqlvotersecondary.ContactId, "[Match] Donor ID", 1);

            CreateLinkColumn(sqlvotersecondary.LastName, "[Match] Donor Last Name", 80);

            CreateLinkColumn(sqlvotersecondary.FirstName, "[Match] Donor First Name", 80);

            CreateLinkColumn(sqlvotersecondary.MiddleName, "[Match] Donor MI", 45);

            CreateLinkColumn(sqlcontributionprimary.ContributionId, "Contri- bution ID", 40);

            CreateTextBoxColumn_Date(sqlcontributionprimary.ContributionDate, "Contribution Date");

            CreateTextBoxColumn_Format2(sqlcontributionmatch.AmountExpected, "Amount Expected", 75);

            // Each ActivateSummary_Total follows the amount column it totals, giving separate
            // totals for Expected and Received.
            ActivateSummary_Total();

            ctlReceived = CreateDecimalColumn(sqlcontributionmatch.AmountReceived, "Amount Received", 75);

            ActivateSummary_Total();

            // Only Received is unlocked here; Amount Expected is created as a read-only text box
            // column.
            ctlReceived.ReadOnly = false;

            CreateLinkColumn(sqlvoterprimary.ContactId, "Donor ID", 1);

            CreateLinkColumn(sqlvoterprimary.LastName, "Donor Last Name", 80);

            CreateLinkColumn(sqlvoterprimary.FirstName, "Donor First Name", 80);

            CreateLinkColumn(sqlvoterprimary.MiddleName, "Donor MI", 45);
            }

        /// <summary>
        /// CommitteeId, the committee name and the contribution's ContactId are read even though
        /// the grid has no columns for them.
        /// </summary>
        public override void SetSqlSelect()
            {


            SelectClear();

            SelectColumn(sqlcontributionmatch.Include);

            SelectColumn(sqlcontributionmatch.ContributionMatchId);

            SelectColumn(sqlcontributionmatch.AmountExpected);

            SelectColumn(sqlcontributionmatch.AmountReceived);

            SelectColumn(sqlcontributionprimary.ContributionId);

            SelectColumn(sqlcontributionprimary.ContributionDate);

            SelectColumn(sqlcontributionprimary.CommitteeId);

            if (sqlcontributionprimary.sqldatabase.MultipleNonAffiliatedCommittees) SelectColumn(sqlcontributionprimary.sqlcommittee.CommitteeName);

            SelectColumn(sqlcontributionprimary.ContactId);

            SelectColumn(sqlvoterprimary.ContactId);

            SelectColumn(sqlvoterprimary.LastName);

            SelectColumn(sqlvoterprimary.FirstName);

            SelectColumn(sqlvoterprimary.MiddleName);

            SelectColumn(sqlvotersecondary.ContactId);

            SelectColumn(sqlvotersecondary.LastName);

            SelectColumn(sqlvotersecondary.FirstName);

            SelectColumn(sqlvotersecondary.MiddleName);

            }


        public override void SetSqlWhere()
            {


            TrlCore_SqlTable_User sqluser = context.global.sqluserLogon;


            // Returning here keeps the table's previous strWhere instead of clearing it.
            if (DisableSearch) return;

            string strWhere = GetSql();

            // The user filter is keyed on the match's PrimaryContactId, so visibility follows the
            // primary donor, not the matching donor.
            if (sqluser.ApplyUserFilter.Data)
                strWhere = ExtCore_SqlTable.StringFromAnd(context, TrlCore_SqlTable_Voter.GetUserFilter_Static(context, sqlcontributionmatch.PrimaryContactId.SqlColName), strWhere);

            sqlcontributionmatch.strWhere = strWhere;

            }

        }

    }
