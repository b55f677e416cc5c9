/*
 * Presents Schedule C1 loan and line-of-credit rows from one SqlScheduleC1 table in a wide grid.
 * The constructor keeps the table and sets display flags ahead of PrepareBase. PrepareGrid then
 * pins the header height, binds the table, writes the caption from its row count and rebuilds
 * every column in a fixed order. Five money columns are created with CreateTextBoxColumn_Format2,
 * each followed at once by ActivateSummary_Total. PrepareSummaryGrid runs only after the last of
 * these.
 */
using ExtDeskNet;
using System;
using System.Linq;
using System.Windows.Forms;
using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_DataGridUnit_Fec_ScheduleC1 : TrlDesk_DataGridUnit
    {
        /// <summary>
        /// PrepareGrid and SetTitle both dereference this, so it must be non-null before either
        /// runs, or a NullReferenceException follows.
        /// </summary>
        public TrlCore_SqlTable_FEC_ScheduleC1 SqlScheduleC1 { get; set; }

        public TrlDesk_DataGridUnit_Fec_ScheduleC1(TrlCore_Context context, TrlCore_SqlTable_FEC_ScheduleC1 sqlScheduleC1) : base(context)
        {
            SqlScheduleC1 = sqlScheduleC1;

            // These flags are set before PrepareBase, so that call runs with them rather than with
            // the base defaults.
            AllowExport = true;
            AllowFormatSave = false;
            ShowToolStrip = true;
            ShowIncludeColumn = true;
            ShowSummary = true;
            ShowSortFilterFormatButtons = false;
            MultiSelect = true;

            PrepareBase();
        }
        public void PrepareGrid()
        {
            // PrepareTable is overridden below with an empty body, so this call has no effect for
            // this grid.
            PrepareTable();

            // The header height is fixed at 80. Resizing is disabled and the minimum and maximum
            // equal it, so long captions such as the E.11 one do not change it.
            datagridview.ColumnHeadersHeight = 80;
            datagridview.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            MinimumColumnHeadersHeight = 80;
            MaximumColumnHeadersHeight = 80;

            // Binding must come before SetTitle, which reads the bound table's dataview count.
            SetDataSource(SqlScheduleC1);

            SetTitle();
            // Clears whatever columns exist, so the grid ends with exactly the columns created
            // below, in this order.
            DeleteAllColumns();

            CreateIncludeColumn();
            // Header text is shown exactly as written, including the bracketed Col labels; here
            // and on the next line the label has no number after the equals sign.
            CreateTextBoxColumn(SqlScheduleC1.SC1_Identity, "ID [Col=]", 30);
            CreateTextBoxColumn(SqlScheduleC1.SC1_RptId, "Rpt ID [Col=]", 30);
            CreateTextBoxColumn(SqlScheduleC1.FormType, "Form Type [Col=1]", 50);
            CreateTextBoxColumn(SqlScheduleC1.FecNumber, "Fec Cmte Id [Col=2]", 50);
            CreateTextBoxColumn(SqlScheduleC1.TransactionId, "Fec Trx ID # [Col=3]", 90);
            // Runs once Fec Trx ID is created, after the include column and five data columns;
            // moving it changes which columns exist when it runs.
            Freeze();
            CreateTextBoxColumn(SqlScheduleC1.BackReferenceTransactionId, "Back Ref TranID [Col=4]", 50);
            CreateTextBoxColumn(SqlScheduleC1.LenderOrganizationName, "Name (Loan Source) [Col=5]", 80);
            CreateTextBoxColumn(SqlScheduleC1.LenderStreet1, "Street 1 [Col=6]", 120);
            CreateTextBoxColumn(SqlScheduleC1.LenderStreet2, "Street 2 [Col=7]", 50);
            CreateTextBoxColumn(SqlScheduleC1.LenderCity, "City [Col=8]", 80);
            CreateTextBoxColumn(SqlScheduleC1.LenderState, "State [Col=9]", 50);
            CreateTextBoxColumn(SqlScheduleC1.LenderZipCode, "Zip [Col=10]", 70);
            CreateTextBoxColumn_Format2(SqlScheduleC1.LoanAmount, "Amount of Loan [Col=11]", 80);
            // Each ActivateSummary_Total call sits right after one Format2 column. The five are
            // Amount of Loan here, then Credit Amt This Draw, Total Balance, Collateral
            // Value/Amount and Estimated Value.
            ActivateSummary_Total();
            CreateTextBoxColumn(SqlScheduleC1.LoanInterestRatePercent, "Loan Interest Rate Percent [Col=12]", 80);
            CreateTextBoxColumn(SqlScheduleC1.LoanIncurredDate, "Date (Incurred) [Col=13]", 60);
            CreateTextBoxColumn(SqlScheduleC1.LoanDueDate, "Date (Due) [Col=14]", 60);
            // Plain text columns such as this yes/no style field get no summary call, unlike the
            // Format2 amount columns.
            CreateTextBoxColumn(SqlScheduleC1.LoanRestructured, "A.1 (Loan Restructured?) [Col=15]", 50);
            CreateTextBoxColumn(SqlScheduleC1.DateOfOriginalLoan, "A.2 Date (Of Original Loan) [Col=16]", 60);
            CreateTextBoxColumn_Format2(SqlScheduleC1.CreditAmountThisDraw, "B.1 Credit Amt This Draw [Col=17]", 50);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format2(SqlScheduleC1.TotalBalance, "B.2 Total Balance [Col=18]", 50);
            ActivateSummary_Total();
            CreateTextBoxColumn(SqlScheduleC1.OthersLiable, "Other Liable? (Guarantors) [Col=19]", 50);
            CreateTextBoxColumn(SqlScheduleC1.CollateralProvided, "D. Collateral? [Col=20]", 50);
            CreateTextBoxColumn(SqlScheduleC1.CollateralDescription, "D.1 Collateral Description [Col=21]", 50);
            CreateTextBoxColumn_Format2(SqlScheduleC1.CollateralValue, "D.2 Collateral Value/Amount [Col=22]", 50);
            ActivateSummary_Total();
            CreateTextBoxColumn(SqlScheduleC1.PerfectedInterest, "D.3 Perfected Interest [Col=23]", 50);
            CreateTextBoxColumn(SqlScheduleC1.FutureIncome, "E.1 Future Income? [Col=24]", 50);
            CreateTextBoxColumn(SqlScheduleC1.FutureIncomeDescription, "E.2 Description [Col=25]", 80);
            CreateTextBoxColumn_Format2(SqlScheduleC1.EstimatedValue, "E.3 Estimated Value [Col=26]", 50);
            ActivateSummary_Total();
            CreateTextBoxColumn(SqlScheduleC1.DateAccountEstablished, "E.4 Date Account established [Col=27]", 60);
            CreateTextBoxColumn(SqlScheduleC1.AccountName, "E.5 IND/NAME (Account Location) [Col=28]", 50);
            CreateTextBoxColumn(SqlScheduleC1.AccountStreet1, "E.6 Street 1 [Col=29]", 120);
            CreateTextBoxColumn(SqlScheduleC1.AccountStreet2, "E.7 Street 2 [Col=30]", 50);
            CreateTextBoxColumn(SqlScheduleC1.AccountCity, "E.8 City [Col=31]", 80);
            CreateTextBoxColumn(SqlScheduleC1.AccountState, "E.9 State [Col=32]", 50);
            CreateTextBoxColumn(SqlScheduleC1.AccountZipCode, "E.10 Zip [Col=33]", 70);
            CreateTextBoxColumn(SqlScheduleC1.AccountAuthorizationDate, "E.11 Dep Acct Auth Date (Presidential) [Col=34]", 60);
            CreateTextBoxColumn(SqlScheduleC1.BasisOfLoanDescription, "F.Desc (state bases of Loan) [Col=35]", 80);
            CreateTextBoxColumn(SqlScheduleC1.TreasurerLastName, "G. Trs. Last Name [Col=36]", 80);
            CreateTextBoxColumn(SqlScheduleC1.TreasurerFirstName, "G. Trs. First Name [Col=37]", 80);
            CreateTextBoxColumn(SqlScheduleC1.TreasurerMiddleName, "G. Trs. Middle Name [Col=38]", 50);
            CreateTextBoxColumn(SqlScheduleC1.TreasurerPrefix, "G. Trs. Prefix [Col=39]", 50);
            CreateTextBoxColumn(SqlScheduleC1.TreasurerSuffix, "G. Trs. Suffix [Col=40]", 50);
            CreateTextBoxColumn(SqlScheduleC1.DateSignedByTreasurer, "G. Trs. Date Signed [Col=41]", 60);
            CreateTextBoxColumn(SqlScheduleC1.AuthorizedLastName, "H. Auth Last Name [Col=42]", 80);
            CreateTextBoxColumn(SqlScheduleC1.AuthorizedFirstName, "H. Auth First Name [Col=43]", 80);
            CreateTextBoxColumn(SqlScheduleC1.AuthorizedMiddleName, "H. Auth Middle Name [Col=44]", 50);
            CreateTextBoxColumn(SqlScheduleC1.AuthorizedPrefix, "H. Auth Prefix [Col=45]", 50);
            CreateTextBoxColumn(SqlScheduleC1.AuthorizedSuffix, "H. Auth Suffix [Col=46]", 50);
            CreateTextBoxColumn(SqlScheduleC1.AuthorizedTitle, "H. Auth Title [Col=47]", 50);
            CreateTextBoxColumn(SqlScheduleC1.DateSignedByAuthorized, "H. Auth Date Signed [Col=48]", 60);
            // Called once, after the last column, so all five ActivateSummary_Total calls have
            // already run.
            PrepareSummaryGrid();
            PrepareHandlers();
        }
        public override void PrepareTable()
        {
        }
        /// <summary>
        /// Only forwards to the base implementation and adds nothing of its own.
        /// </summary>
        public override void PrepareToolStrip(ExtDesk_ToolStrip toolstrip)
        {
            base.PrepareToolStrip(toolstrip);
        }
        public void SetTitle()
        {
            // With 3 rows in the dataview the caption ends "[3 records found]". The count is read
            // only when this runs.
            SetCaptionText("Schedule C1 - Loans and Lines of Credit from Lending Institutions" + " [" + SqlScheduleC1.dataview.Count.ToString() + " records found]");
        }
    }
}
