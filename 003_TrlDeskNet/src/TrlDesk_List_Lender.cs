/*
 * Lists lenders from a lender SQL table joined to its search tables, with an include column, a
 * total summary on the Loans amount, and export governed by the global setting. Editing and the
 * New button both follow the global AllowUpdate_Financial flag. The constructor turns AllowEdit on
 * only when that flag is set, and PrepareControls disables the New button when it is not.
 * ActionOpenNew opens a lender card for a new record as a separate MDI window. Launch is the
 * static menu entry that opens the list itself.
 */
using System;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_List_Lender : TrlDesk_Panel_List
    {
        private TrlCore.TrlCore_SqlTable_Lender sqllender { get; set; }

        public TrlDesk_List_Lender(
            TrlCore.TrlCore_Context context)
            : base(context)
        {
            this.ShowIncludeColumn = true;
            this.ShowSummary_All = true;

            // Without AllowUpdate_Financial, AllowEdit keeps whatever value the base set.
            if (context.@global.AllowUpdate_Financial) this.AllowEdit = true;
            this.AllowExport = context.@global.AllowExport;

            sqllender = new TrlCore.TrlCore_SqlTable_Lender(context);
            sqllender.JoinSearchTables();
            sqltable = sqllender;
            this.TreeNodeImage = ExtDeskNet.ExtDesk_Icon.bank_incoming16;
            this.LaunchTitle = "Lender List";
            this.LaunchProgressMessage = "Preparing lender list...";
        }

        public override void ActionOpenNew()
        {
            // Unlike the modal sign type card, this card is not disposed here; it is prepared and
            // then launched as its own MDI window.
            TrlDesk_Card_Lender card = new TrlDesk_Card_Lender(context, this);

            card.RecordID = 0;
            card.Prepare();

            card.LaunchAsMDIForm();
        }

        public static void Launch(
            object sender,
            EventArgs eventargs)
        {
            TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context)sender.GetContext();

            TrlDesk_List_Lender panel = new TrlDesk_List_Lender(context);

            // sender must be an ExtDesk_Form; any other sender makes this cast throw.
            panel.formCreator = (ExtDeskNet.ExtDesk_Form)sender;

            panel.LaunchAsMDIForm(true);
        }

        protected override void PrepareControls(
            ExtDeskNet.ExtDesk_Panel panel,
            ExtDeskNet.ExtDesk_Layout layout)
        {
            SetWindowTitle("Lenders (Loans)");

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
            DeleteAllColumns();

            CreateIncludeColumn();

            CreateLinkColumn(sqllender.LenderId, "ID", 30);
            CreateLinkColumn(sqllender.CompanyName, "Company Name", 175);
            CreateTextBoxColumn(sqllender.FirstName, "First Name", 125);
            CreateTextBoxColumn(sqllender.LastName, "Last Name", 125);
            CreateTextBoxColumn(sqllender.Street, "Street", 175);
            // The zip column's header comes from the context's label settings rather than a fixed
            // string.
            CreateTextBoxColumn(sqllender.ZipCode, context.globalLabel.General_Zip.Label, 95);
            CreateTextBoxColumn(sqllender.WorkPhone, "Phone Number", 100);
            CreateTextBoxColumn_Format2(sqllender.Loans, "Loans", 80);

            // Placed right after the Loans column, the only money column in this grid;
            // ShowSummary_All is set in the constructor.
            ActivateSummary_Total();
        }

        public override void SetSqlSelect()
        {
            // No SelectClear call comes first, and the calls go through sqllender directly.
            // BusFaxPhone is fetched although SetHeading builds no column for it.
            sqllender.SelectColumn(sqllender.Include);

            sqllender.SelectColumn(sqllender.LenderId);
            sqllender.SelectColumn(sqllender.CompanyName);
            sqllender.SelectColumn(sqllender.FirstName);
            sqllender.SelectColumn(sqllender.LastName);
            sqllender.SelectColumn(sqllender.Street);
            sqllender.SelectColumn(sqllender.ZipCode);
            sqllender.SelectColumn(sqllender.WorkPhone);
            sqllender.SelectColumn(sqllender.BusFaxPhone);
            sqllender.SelectColumn(sqllender.Loans);
        }
    }
}
