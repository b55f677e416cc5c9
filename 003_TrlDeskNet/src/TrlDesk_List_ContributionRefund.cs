/*
 * Shows contribution refunds in a grid, with each row joined to its contribution and to that
 * contribution's contact record. The constructor builds the refund table with its search joins and
 * then takes the contribution and voter tables from it, so all three share one query. It also
 * wires the search panel into the refund table. The base list then calls SetHeading for the grid
 * columns, SetSqlSelect for the selected columns and SetSqlWhere for the filter, and each grid
 * column uses a field object that SetSqlSelect also selects.
 */
using System;
using System.Collections.Generic;
using TrlCore;
using ExtCore;
using ExtDeskNet;
using FecDisclosure;

namespace TrlDeskNet
{
  public class TrlDesk_List_ContributionRefund : TrlDesk_Panel_List
  {
    /// <summary>
    /// Search panel returned by the refund table's GetSearch, which the constructor also assigns
    /// back to the table's search member.
    /// </summary>
    TrlDesk_Search_ContributionRefund Searchcontributionrefund;
        public TrlCore_SqlTable_Contribution sqlcontribution;
        public TrlCore_SqlTable_Voter sqlvoter;

        public TrlCore_SqlTable_ContributionRefund sqlcontributionrefund { get; set; }

    // constructor
    public TrlDesk_List_ContributionRefund(TrlCore_Context context) : base(context)
    {


        // get these from main table
        sqlcontributionrefund = new TrlCore_SqlTable_ContributionRefund(context);
        // The join runs before sqlcontribution and sqlvoter are read from the refund table, so
        // those fields refer to the tables joined into the refund query.
        sqlcontributionrefund.JoinSearchTables();
        sqlcontribution = sqlcontributionrefund.sqlcontribution;
        sqlvoter = sqlcontribution.sqlvoter;


        sqlcontributionrefund.DebugOpt = false;

        ShowNewButton = false;
            ShowIncludeColumn = true;
            AllowExport = context.global.AllowExport;
            LoadDataGridAtStartup = false;
            ShowSummary_All = true;
            AllowEdit = true;


    // The cast requires GetSearch to return a TrlDesk_Search_ContributionRefund; any other type
    // throws InvalidCastException here.
    Searchcontributionrefund = (TrlDesk_Search_ContributionRefund)sqlcontributionrefund.GetSearch();
            sqlcontributionrefund.search = Searchcontributionrefund;
    // Makes the refund table, with its joins and search, the table the base list loads.
    base.sqltable = sqlcontributionrefund;

        TreeNodeImage = ExtDesk_Icon.cash_16;

        // if in MDI Child mode, these captions will be used
        LaunchTitle = "Contribution Refund List";
            LaunchProgressMessage = "Preparing contribution refund list...";

    }
    public static void Launch (object sender, EventArgs eventargs) {

      // The sender is cast to ExtDesk_Form below, so a sender of any other type throws
      // InvalidCastException.
      TrlCore_Context     temp_context      = (TrlCore_Context)sender.GetContext();
      TrlDesk_List_ContributionRefund temp_panellist = new TrlDesk_List_ContributionRefund(temp_context);

      temp_panellist.formCreator = (ExtDesk_Form)sender;

      // show and position it
      temp_panellist.LaunchAsMDIForm(true, null);
    }

  // ===============================
  // Overridden form control
  // ===============================
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {

        base.SetWindowTitle("Contribution Refund List");
        

    }

    public override void PrepareGrid ()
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


    public override void SetHeading ()
    {
        
        // The owner form is reassigned on every heading build, so it follows the panel's current
        // container.
        sqlcontributionrefund.formOwner = (ExtCore_IForm)formContainer;

        // Clearing first keeps repeated calls from adding duplicate columns.
        DeleteAllColumns();
                
        CreateIncludeColumn();
        CreateTextBoxColumn(sqlcontributionrefund.ContributionRefundId, "Refund ID", 60);
        CreateTextBoxColumn_Date(sqlcontributionrefund.Date, "Refund Date");
        CreateTextBoxColumn_Format2(sqlcontributionrefund.Amount, "Refund Amount", 80);

        ActivateSummary_Total();

        // The Committee column appears only with multiple non-affiliated committees, and
        // SetSqlSelect selects CommitteeName under the same test, so the column and the select
        // stay in step.
        if (sqlcontributionrefund.sqldatabase.MultipleNonAffiliatedCommittees)  CreateTextBoxColumn(sqlcontribution.sqlcommittee.CommitteeName, "Committee", 160);

        // The caption is built from the configurable VoterTitle, so a title of "Donor" gives
        // "Donor ID".
        CreateLinkColumn(sqlvoter.ContactId, context.global.VoterTitle + " ID", 1);
        CreateLinkColumn(sqlvoter.LastName, "Last Name", 80);
        CreateLinkColumn(sqlvoter.FirstName, "First Name", 80);
        CreateLinkColumn(sqlvoter.MiddleName, "MI",19);
        
        CreateLinkColumn(sqlcontribution.ContributionId, "Contr ID", 60);
        CreateTextBoxColumn_Date(sqlcontribution.ContributionDate, "Contr Date");
        CreateTextBoxColumn_Format2(sqlcontribution.Amount, "Contribution Amount", 80);
        CreateTextBoxColumn_Format2(sqlcontribution.AmountAfterRefunds, "Amount After Refunds", 80);


    }

    public override void SetSqlSelect ()
    {

        SelectClear();

        SelectColumn(sqlcontributionrefund.Include);
        SelectColumn(sqlcontributionrefund.ContributionRefundId);
        SelectColumn(sqlcontributionrefund.Amount);
        SelectColumn(sqlcontributionrefund.Date);

        SelectColumn(sqlcontribution.ContributionId);
        SelectColumn(sqlcontribution.ContributionDate);
        // CommitteeId and the contribution's ContactId are selected even though no grid column
        // shows them.
        SelectColumn(sqlcontribution.CommitteeId);
        if (sqlcontribution.sqldatabase.MultipleNonAffiliatedCommittees) SelectColumn(sqlcontribution.sqlcommittee.CommitteeName);

        SelectColumn(sqlcontribution.Amount);
        SelectColumn(sqlcontribution.AmountAfterRefunds);

        SelectColumn(sqlcontribution.ContactId);

        SelectColumn(sqlvoter.ContactId);
        SelectColumn(sqlvoter.LastName);
        SelectColumn(sqlvoter.FirstName);
        SelectColumn(sqlvoter.MiddleName);

    }

    public override void SetSqlWhere()
    {


        TrlCore_SqlTable_User tempsqluserlogon = context.global.sqluserLogon;

        
        // With search disabled, strWhere is not reassigned, so the refund table keeps its previous
        // where clause.
        if (DisableSearch)
        {
            return;
        }
        
        var strWork = GetSql();

        if (tempsqluserlogon.ApplyUserFilter.Data)
        {
            // The user filter on the contribution's ContactId column is joined by StringFromAnd
            // with the clause from GetSql, so rows must pass both filters.
            strWork = ExtCore_SqlTable.StringFromAnd(context, TrlCore_SqlTable_Voter.GetUserFilter_Static(context, sqlcontributionrefund.sqlcontribution.ContactId.SqlColName), strWork);

        }

        sqlcontributionrefund.strWhere = strWork;
    }

  }
} //' module
