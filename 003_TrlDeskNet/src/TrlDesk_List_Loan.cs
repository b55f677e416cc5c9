/*
 * Lists loans made to others, joining each loan to its lender and to committee and election data.
 * The committee column appears only for databases with multiple internal committees. SetHeading
 * and SetSqlSelect test the same flag, so the Committee column is built exactly when CommitteeName
 * is selected. The amount, principal, interest and balance columns each carry a total summary. New
 * loans are not started from here: the New button is hidden and ActionOpenNew is empty. Launch
 * opens the list as an MDI child.
 */
using System;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_List_Loan : TrlDesk_Panel_List
    {
        private TrlCore.TrlCore_SqlTable_Loan sqlloan { get; set; }

        public TrlDesk_List_Loan(
            TrlCore.TrlCore_Context context)
            : base(context)
        {
            ShowSummary_All = true;

            ShowNewButton = false;

            AllowExport = context.@global.AllowExport;

            sqlloan = new TrlCore.TrlCore_SqlTable_Loan(context);
            // The lender is joined with Join_Lender, while committee and election use the outer
            // join variants.
            sqlloan.Join_Lender();
            sqlloan.JoinOuter_Committee();
            sqlloan.JoinOuter_Election();
            sqltable = sqlloan;
            // Links are turned on for the lender table, whose company, last name and first name
            // are created as link columns.
            sqlloan.sqllender.LinksEnabled = true;
            TreeNodeImage = ExtDeskNet.ExtDesk_Icon.bank_outgoing16;
            LaunchTitle = "Loan List";
            LaunchProgressMessage = "Preparing loan list...";
        }

        public override void ActionOpenNew()
        {
        }

        public static void Launch(
            object sender,
            EventArgs eventargs)
        {
            TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context)sender.GetContext();

            TrlDesk_List_Loan panel = new TrlDesk_List_Loan(context);

            panel.formCreator = (ExtDeskNet.ExtDesk_Form)sender;

            panel.LaunchAsMDIForm(true);
        }

        protected override void PrepareControls(
            ExtDeskNet.ExtDesk_Panel panel,
            ExtDeskNet.ExtDesk_Layout layout)
        {
            SetWindowTitle("Loans");

            // ShowNewButton is already false; this additionally disables the New button when
            // financial updates are not allowed.
            if (!context.@global.AllowUpdate_Financial) this.DisableNewButton();
        }

        public override void PrepareMenu_Edit(
            ExtDeskNet.ExtDesk_ToolStripDropDownButton menuedit,
            ExtDeskNet.ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }

        public override void PrepareMenu_File(
            ExtDeskNet.ExtDesk_ToolStripDropDownButton menufile,
            ExtDeskNet.ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }

        public override void SetHeading()
        {
            // The grid caption is set here in SetHeading, while the window title is set in
            // PrepareControls.
            DataGridUnit.SetCaptionText("Loans Made to Others");

            DeleteAllColumns();

            CreateIncludeColumn();

            CreateTextBoxColumn(sqlloan.LoanId, "Loan ID", 40);
            CreateTextBoxColumn_Date(sqlloan.Date, "Loan Date");
            // Must match the MultipleInternalCommittees test in SetSqlSelect, which selects
            // CommitteeName under the same condition.
            if (sqlloan.sqldatabase.MultipleInternalCommittees) CreateTextBoxColumn(sqlloan.sqlcommittee.CommitteeName, "Committee", 160);
            CreateLinkColumn(sqlloan.sqllender.CompanyName, "Lender Company Name", 180);
            CreateLinkColumn(sqlloan.sqllender.LastName, "Lender Last Name", 80);
            CreateLinkColumn(sqlloan.sqllender.FirstName, "Lender First Name", 80);
            // FreezeColumn comes after the three lender name columns and before Loan Amount.
            FreezeColumn();
            CreateTextBoxColumn_Format2(sqlloan.Amount, "Loan Amount", 80);
            ActivateSummary_Total();
            // The election name comes from the outer-joined election table.
            CreateTextBoxColumn(sqlloan.sqlelection.ElectionName, "Election", 100);
            CreateTextBoxColumn_Date(sqlloan.DateDue, "Date Due");
            CreateTextBoxColumn_Format2(sqlloan.PrincipalPaid, "Principal Paid", 80);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format2(sqlloan.PrincipalForgiven, "Principal Forgiven", 80);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format2(sqlloan.InterestPaid, "Interest Paid", 80);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format2(sqlloan.Balance, "Loan Balance", 80);
            ActivateSummary_Total();
        }

        public override void SetSqlSelect()
        {
            // No SelectClear call comes before these selections, unlike in the sign type and
            // canvassing lists.
            SelectColumn(sqlloan.Include);
            SelectColumn(sqlloan.LoanId);
            SelectColumn(sqlloan.Date);
            SelectColumn(sqlloan.DateDue);
            SelectColumn(sqlloan.Amount);
            SelectColumn(sqlloan.PrincipalPaid);
            SelectColumn(sqlloan.PrincipalForgiven);
            SelectColumn(sqlloan.InterestPaid);
            SelectColumn(sqlloan.Balance);

            if (sqlloan.sqldatabase.MultipleInternalCommittees)
            {
                SelectColumn(sqlloan.sqlcommittee.CommitteeId);
                SelectColumn(sqlloan.sqlcommittee.CommitteeName);
            }

            SelectColumn(sqlloan.sqlelection.ElectionName);
            // LenderId is fetched but has no grid column; the lender name columns are the link
            // columns.
            SelectColumn(sqlloan.sqllender.LenderId);
            SelectColumn(sqlloan.sqllender.CompanyName);
            SelectColumn(sqlloan.sqllender.LastName);
            SelectColumn(sqlloan.sqllender.FirstName);
        }
    }
}
