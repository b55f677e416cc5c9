/*
 * A list panel showing contribution allocation rows, each joined to its contribution, the
 * contribution's donor and the fund it goes to, with an Include column and a total under Amount.
 * The constructor builds the allocation table and joins its search tables. It then takes the fund,
 * contribution and voter table objects from that one table, so SetHeading and SetSqlSelect refer
 * to the same joined objects. SetHeading lays out the grid, SetSqlSelect chooses the columns to
 * read, and SetSqlWhere turns the search panel and an optional per-user filter into the WHERE
 * text. The grid is not loaded at startup.
 */
using System;
using System.Collections.Generic;

using TrlCore;

using ExtCore;
using ExtDeskNet;

using static ExtDeskNet.ExtDesk_Object_ExtensionMethods;

namespace TrlDeskNet
    {
    public class TrlDesk_List_ContributionAllocation : TrlDesk_Panel_List
        {


        public TrlCore_SqlTable_Contribution sqlcontribution
            {
            get;
            set;
            }

        public TrlCore_SqlTable_ContributionAllocation sqlcontributionallocation
            {
            get;
            set;
            }

        public TrlCore_SqlTable_Fund sqlfund
            {
            get;
            set;
            }

        public TrlCore_SqlTable_Voter sqlvoter
            {
            get;
            set;
            }


        // Other:

        private TrlDesk_Search_ContributionAllocation Searchcontributionallocation
            {
            get;
            set;
            }


        public TrlDesk_List_ContributionAllocation(TrlCore_Context context) : base(context)
            {


            sqlcontributionallocation = new TrlCore_SqlTable_ContributionAllocation(context);

            // The join is done before the fund and contribution tables are read from the
            // allocation table below, so the references taken next are the ones used by this
            // joined query.
            sqlcontributionallocation.JoinSearchTables();


            sqlfund = sqlcontributionallocation.sqlfund;
            sqlcontribution = sqlcontributionallocation.sqlcontribution;
            // The voter is reached through the contribution rather than the allocation, so every
            // voter column here is the contributing donor.
            sqlvoter = sqlcontribution.sqlvoter;


            sqlcontributionallocation.DebugOpt = false;


            ShowNewButton = false;

            ShowIncludeColumn = true;

            AllowExport = context.global.AllowExport;

            LoadDataGridAtStartup = false;

            ShowSummary_All = true;

            AllowEdit = true;
            
            // The cast throws InvalidCastException if GetSearch returns a different search type;
            // the same object is then given back to the table so the list and the table share one
            // search.
            Searchcontributionallocation = (TrlDesk_Search_ContributionAllocation)sqlcontributionallocation.GetSearch();

            sqlcontributionallocation.search = Searchcontributionallocation;

            // Hands the allocation table to the base list as the table it works on.
            sqltable = sqlcontributionallocation;

            TreeNodeImage = ExtDesk_Icon.cash_16;

            LaunchTitle = "Contribution Allocation List";
            LaunchProgressMessage = "Preparing contribution allocation list...";
            }


        /// <summary>
        /// The sender must be an ExtDesk_Form, since it is cast to one; the context is taken from
        /// it and the list opens as an MDI child.
        /// </summary>
        public static void Launch(object sender, EventArgs eventargs)
            {

            var context = (TrlCore_Context)(sender.GetContext());




            TrlDesk_List_ContributionAllocation trldesk = new TrlDesk_List_ContributionAllocation(context);

            trldesk.formCreator = (ExtDesk_Form)sender;
            trldesk.LaunchAsMDIForm(true, null);
            }


        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
            {
            SetWindowTitle("Contribution Allocation List");
            }


        /// <summary>
        /// These overrides have empty bodies and do not call the base, so the base class adds no
        /// grid setup, menu items or toolbar items for this list.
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

        public override void SetHeading()
            {


            // Ties the table to the current container form each time the headings are rebuilt.
            sqlcontributionallocation.formOwner = formContainer;

            DeleteAllColumns();

            CreateIncludeColumn();

            CreateTextBoxColumn(sqlcontributionallocation.ContributionAllocationId, "ID", 1);

            CreateLinkColumn(sqlcontribution.ContributionId, "Contri- bution ID", 40);

            CreateTextBoxColumn_Date(sqlcontribution.ContributionDate, "Date");

            // The Committee column appears only when the database has several non-affiliated
            // committees; SetSqlSelect checks the same flag, so the column and its data stay in
            // step.
            if (sqlcontributionallocation.sqldatabase.MultipleNonAffiliatedCommittees)
                CreateTextBoxColumn(sqlcontribution.sqlcommittee.CommitteeName, "Committee", 160);

            CreateLinkColumn(sqlvoter.ContactId, context.global.VoterTitle + " ID", 1);

            CreateLinkColumn(sqlvoter.LastName, "Last Name", 80);

            CreateLinkColumn(sqlvoter.FirstName, "First Name", 80);

            CreateLinkColumn(sqlvoter.MiddleName, "MI", 19);

            CreateTextBoxColumn_Format2(sqlcontributionallocation.Amount, "Amount", 75);

            // Placed directly after the Amount column it totals; keep the two together when
            // reordering columns.
            ActivateSummary_Total();

            CreateTextBoxColumn(sqlfund.FundId, "Fund ID", 1);

            CreateTextBoxColumn(sqlfund.FundName, "Fund", 200);

            }

        /// <summary>
        /// Starts from an empty select list each time; the contribution's CommitteeId and ContactId
        /// are read even though the grid shows no column for them.
        /// </summary>
        public override void SetSqlSelect()
            {


            SelectClear();

            SelectColumn(sqlcontributionallocation.Include);

            SelectColumn(sqlcontributionallocation.ContributionAllocationId);

            SelectColumn(sqlcontributionallocation.Amount);

            SelectColumn(sqlcontribution.ContributionId);

            SelectColumn(sqlcontribution.ContributionDate);

            SelectColumn(sqlcontribution.CommitteeId);

            if (sqlcontribution.sqldatabase.MultipleNonAffiliatedCommittees) SelectColumn(sqlcontribution.sqlcommittee.CommitteeName);

            SelectColumn(sqlcontribution.ContactId);

            SelectColumn(sqlvoter.ContactId);

            SelectColumn(sqlvoter.LastName);

            SelectColumn(sqlvoter.FirstName);

            SelectColumn(sqlvoter.MiddleName);

            SelectColumn(sqlfund.FundId);

            SelectColumn(sqlfund.FundName);

            }


        public override void SetSqlWhere()
            {


            TrlCore_SqlTable_User sqluser = context.global.sqluserLogon;


            // Returning here leaves the table's existing strWhere untouched rather than clearing
            // it.
            if (DisableSearch) return;

            string strWhere = GetSql();

            // When the logged-on user has filtering turned on, the voter user filter on the
            // contribution's ContactId is ANDed with the search text, so a user sees only
            // allocations whose donor passes that filter.
            if (sqluser.ApplyUserFilter.Data)
                strWhere = ExtCore_SqlTable.StringFromAnd(context, TrlCore_SqlTable_Voter.GetUserFilter_Static(context, sqlcontributionallocation.sqlcontribution.ContactId.SqlColName), strWhere);

            sqlcontributionallocation.strWhere = strWhere;

            }

        }

    }
