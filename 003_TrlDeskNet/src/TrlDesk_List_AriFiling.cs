/*
 * Shows a grid of filing records, each with a date range and a long row of decimal amounts, and
 * opens a modal card for a new record. The constructor builds one filing table object and hands it
 * to the base list as its sqltable, so every other override works on the same column objects.
 * SetSqlSelect picks the columns, SetHeading lays out the grid and adds a total for each amount,
 * and UpdateVirtualColumns fills two total columns row by row from other amounts. Launch is the
 * static entry point that opens the list as an MDI child of the calling form.
 */
using ExtCore;
using ExtDeskNet;
using System.Collections.Generic;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_List_AriFiling : TrlDesk_Panel_List
    {
        /// <summary>
        /// Kept as the concrete table type so the overrides can reach its named columns. The base
        /// class only sees it through sqltable, which the constructor sets to this same instance.
        /// </summary>
        private TrlCore_SqlTable_AriFiling sqlarifiling { get; set; }

        /// <summary>
        /// Turns on the include column, editing and summaries for every column. Export follows the
        /// context's global setting, so this list never allows export when that flag is off.
        /// </summary>
        public TrlDesk_List_AriFiling(TrlCore_Context context) : base(context)
        {
            this.ShowIncludeColumn = true;
            this.AllowEdit = true;
            this.AllowExport = context.global.AllowExport;
            this.ShowSummary_All = true;

            sqlarifiling = new TrlCore_SqlTable_AriFiling(context);

            this.sqltable = sqlarifiling;

            this.LaunchTitle = "Account AriFiling List";
            this.LaunchProgressMessage = "Preparing AriFiling list...";
        }

        /// <summary>
        /// Opens an empty card with RecordID 0, which is what this new-record action passes.
        /// LaunchAsModalDialog is called as a modal dialog, so FreeResources runs only after the
        /// card closes.
        /// </summary>
        public override void ActionOpenNew()
        {
            var newcard = new TrlDesk_Card_AriFiling(context, this) { RecordID = 0 };
            newcard.Prepare();
            newcard.LaunchAsModalDialog();
            newcard.FreeResources();
        }

        /// <summary>
        /// Static handler for a menu or button event. The sender must be a TrlDesk_Form whose
        /// GetContext returns a TrlCore_Context; if either cast fails, an InvalidCastException is
        /// thrown before any panel is shown.
        /// </summary>
        public static void Launch(object sender, System.EventArgs eventargs)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            TrlDesk_List_AriFiling panel = new TrlDesk_List_AriFiling(context);
            panel.formCreator = (TrlDesk_Form)sender;
            panel.LaunchAsMDIForm();
        }

        /// <summary>
        /// Only the window title is set here; no extra controls are added to the panel or layout.
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            this.SetWindowTitle("Aristotle Filings");
        }

        /// <summary>
        /// Has an empty body and no base call, so this list adds no entries to the Edit menu.
        /// </summary>
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }

        /// <summary>
        /// Empty like the Edit override, so this list adds nothing to the File menu.
        /// </summary>
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }

        /// <summary>
        /// Columns appear in the grid in the order they are created here. That order differs from
        /// SetSqlSelect, so a new amount needs a line in both methods. DeleteAllColumns comes first
        /// so that building the heading again starts from an empty grid.
        /// </summary>
        public override void SetHeading()
        {
            this.DeleteAllColumns();

            this.CreateIncludeColumn();

            this.CreateLinkColumn(sqlarifiling.FilingId, "ID", 40);
            this.CreateLinkColumn(sqlarifiling.Description, "Description", 200);
            this.CreateTextBoxColumn_Date(sqlarifiling.BeginDate, "Begin Date");
            this.CreateTextBoxColumn_Date(sqlarifiling.EndDate, "End Date");
            // Called right after the two date columns, so the freeze point falls after the
            // include, ID, description and date columns. The amount columns to its right can then
            // scroll past them.
            this.FreezeColumn();

            // Each decimal column is followed by ActivateSummary_Total, pairing one total with the
            // column just created. A new amount column placed without that call would get no
            // total.
            this.CreateDecimalColumn(sqlarifiling.ContributionsAristotle, "AriCont Contributions", 80);
            this.ActivateSummary_Total();

            this.CreateDecimalColumn(sqlarifiling.ContributionsReported, "Contributions Reported (line-6a)", 80);
            this.ActivateSummary_Total();

            this.CreateDecimalColumn(sqlarifiling.ExpenditureOffsetsReported, "Expenditure Offsets Reported (line-7b)", 80);
            this.ActivateSummary_Total();

            this.CreateDecimalColumn(sqlarifiling.OtherReceiptsReported, "Other Receipts Reported (line-15)", 80);
            this.ActivateSummary_Total();

            this.CreateDecimalColumn(sqlarifiling.TotalReceiptsReported, "Total Receipts Reported (line-16)", 80);
            this.ActivateSummary_Total();

            this.CreateDecimalColumn(sqlarifiling.ContributionsTrailblazer, "Trail Blazer Contributions", 80);
            this.ActivateSummary_Total();

            this.CreateDecimalColumn(sqlarifiling.ExpenditureRefundsTrailBlazer, "Trail Blazer Expenditure Refunds", 80);
            this.ActivateSummary_Total();

            this.CreateDecimalColumn(sqlarifiling.TransfersInTrailBlazer, "Trail Blazer Transfers In", 80);
            this.ActivateSummary_Total();

            this.CreateDecimalColumn(sqlarifiling.ReceiptsTrailBlazer, "Trail Blazer Receipts", 80);
            this.ActivateSummary_Total();

            this.CreateDecimalColumn(sqlarifiling.TotalTrailblazerReceipts, "Total Trail Blazer Receipts", 80);
            this.ActivateSummary_Total();

            this.CreateDecimalColumn(sqlarifiling.ExpendituresAristotle, "AriExp Expenditures", 80);
            this.ActivateSummary_Total();

            this.CreateDecimalColumn(sqlarifiling.ExpendituresMemoAristotle, "AriExp Memo Expenditures", 80);
            this.ActivateSummary_Total();

            this.CreateDecimalColumn(sqlarifiling.ExpendituresActualAristotle, "AriExp Actual Expenditures", 80);
            this.ActivateSummary_Total();

            this.CreateDecimalColumn(sqlarifiling.ExpendituresReported, "Expenditures Reported (line-7a)", 80);
            this.ActivateSummary_Total();

            this.CreateDecimalColumn(sqlarifiling.ContributionRefundsReported, "Contribution Refunds Reported (line-6b)", 80);
            this.ActivateSummary_Total();

            this.CreateDecimalColumn(sqlarifiling.OtherDisbursementsReported, "Other Disbursements Reported (line-21)", 80);
            this.ActivateSummary_Total();

            this.CreateDecimalColumn(sqlarifiling.TotalDisbursementsReported, "Total Disbursements Reported (line-22)", 80);
            this.ActivateSummary_Total();

            this.CreateDecimalColumn(sqlarifiling.ExpendituresTrailBlazer, "Trail Blazer Expenditures", 80);
            this.ActivateSummary_Total();

            this.CreateDecimalColumn(sqlarifiling.ExpendituresMemoTrailBlazer, "Trail Blazer Memo Expenditures", 80);
            this.ActivateSummary_Total();

            this.CreateDecimalColumn(sqlarifiling.ExpendituresActualTrailBlazer, "Trail Blazer Actual Expenditures", 80);
            this.ActivateSummary_Total();

            this.CreateDecimalColumn(sqlarifiling.ContributionRefundsTrailblazer, "Trail Blazer Contribution Refunds", 80);
            this.ActivateSummary_Total();

            this.CreateDecimalColumn(sqlarifiling.TransfersOutTrailBlazer, "Trail Blazer Transfers Out", 80);
            this.ActivateSummary_Total();

            this.CreateDecimalColumn(sqlarifiling.TotalTrailBlazerExpenditures, "Total Trail Blazer Expenditures", 80);
            this.ActivateSummary_Total();

            this.CreateDecimalColumn(sqlarifiling.DebtOwedToCommitteeReported, "Debt Owed TO Committee Reported", 80);
            this.ActivateSummary_Total();

            this.CreateDecimalColumn(sqlarifiling.DebtOwedByCommitteeReported, "Debt Owed BY Committee Reported (line-10)", 80);
            this.ActivateSummary_Total();

            this.CreateDecimalColumn(sqlarifiling.BeginCashReported, "Beginning Cash Balance Reported", 80);
            this.ActivateSummary_Total();

            this.CreateDecimalColumn(sqlarifiling.EndCashReported, "Ending Cash Balance Reported (line 8)", 80);
            this.ActivateSummary_Total();
        }

        /// <summary>
        /// Picks the table columns to load. The two total columns computed in UpdateVirtualColumns
        /// are selected like the others, so they are present in each row before being overwritten.
        /// </summary>
        public override void SetSqlSelect()
        {
            this.SelectClear();

            // The include flag is selected first and backs the include column that SetHeading
            // creates.
            this.SelectColumn(sqlarifiling.Include);

            this.SelectColumn(sqlarifiling.FilingId);
            this.SelectColumn(sqlarifiling.Description);
            this.SelectColumn(sqlarifiling.BeginDate);
            this.SelectColumn(sqlarifiling.EndDate);
            this.SelectColumn(sqlarifiling.ContributionsReported);
            this.SelectColumn(sqlarifiling.ContributionsAristotle);
            this.SelectColumn(sqlarifiling.ExpendituresReported);
            this.SelectColumn(sqlarifiling.ExpendituresAristotle);
            this.SelectColumn(sqlarifiling.ExpendituresMemoAristotle);
            this.SelectColumn(sqlarifiling.ExpendituresActualAristotle);

            this.SelectColumn(sqlarifiling.BeginCashReported);
            this.SelectColumn(sqlarifiling.EndCashReported);
            this.SelectColumn(sqlarifiling.ContributionRefundsReported);
            this.SelectColumn(sqlarifiling.ExpenditureOffsetsReported);
            this.SelectColumn(sqlarifiling.OtherReceiptsReported);
            this.SelectColumn(sqlarifiling.OtherDisbursementsReported);
            this.SelectColumn(sqlarifiling.TotalReceiptsReported);
            this.SelectColumn(sqlarifiling.TotalDisbursementsReported);

            this.SelectColumn(sqlarifiling.DebtOwedByCommitteeReported);
            this.SelectColumn(sqlarifiling.DebtOwedToCommitteeReported);

            this.SelectColumn(sqlarifiling.ContributionsTrailblazer);
            this.SelectColumn(sqlarifiling.TotalTrailblazerReceipts);

            this.SelectColumn(sqlarifiling.ContributionRefundsTrailblazer);
            this.SelectColumn(sqlarifiling.ReceiptsTrailBlazer);
            this.SelectColumn(sqlarifiling.ExpendituresTrailBlazer);
            this.SelectColumn(sqlarifiling.TotalTrailBlazerExpenditures);
            this.SelectColumn(sqlarifiling.ExpendituresActualTrailBlazer);
            this.SelectColumn(sqlarifiling.ExpendituresMemoTrailBlazer);
            this.SelectColumn(sqlarifiling.ExpenditureRefundsTrailBlazer);
            this.SelectColumn(sqlarifiling.TransfersInTrailBlazer);
            this.SelectColumn(sqlarifiling.TransfersOutTrailBlazer);
        }

        /// <summary>
        /// Walks every loaded row of dtable and recomputes the two totals. With no rows loaded the
        /// loop body never runs.
        /// </summary>
        public override void UpdateVirtualColumns()
        {
            for (int i = 0; i < sqlarifiling.dtable.Rows.Count; i++)
            {
                // GetData(i) brings row i into the column objects before the sums read them.
                // SetData after the sums closes the pair for that row, so each row's totals use
                // only that row's amounts.
                sqlarifiling.GetData(i);

                // Receipts total is the sum of four fields: contributions, expenditure refunds,
                // transfers in and other receipts. For example, 100 + 20 + 30 + 50 gives 200,
                // which replaces whatever value was loaded for this column.
                sqlarifiling.TotalTrailblazerReceipts.Data = sqlarifiling.ContributionsTrailblazer.Data + 
                    sqlarifiling.ExpenditureRefundsTrailBlazer.Data + sqlarifiling.TransfersInTrailBlazer.Data + 
                    sqlarifiling.ReceiptsTrailBlazer.Data;

                // Expenditure total adds the actual expenditures, not the plain or memo figures,
                // to contribution refunds and transfers out. For example, 400 + 10 + 90 gives 500.
                sqlarifiling.TotalTrailBlazerExpenditures.Data = sqlarifiling.ExpendituresActualTrailBlazer.Data + 
                    sqlarifiling.ContributionRefundsTrailblazer.Data + sqlarifiling.TransfersOutTrailBlazer.Data;

                // Called once per row after both sums, so each row's own computed totals are the
                // values set.
                sqlarifiling.SetData();
            }
        }
    }
}
