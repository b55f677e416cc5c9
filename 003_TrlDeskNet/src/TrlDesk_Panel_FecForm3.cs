/*
 * Shows one Form 3 record as a grid with one row per field. PrepareGrid fills a fresh
 * TrlCore_SqlTable_FecColumn table with one row per PrepareGridLine call, then binds a new grid to
 * that table and adds its six columns. Each row holds a position in the .FEC file, the form line
 * number, a description, and the value as text, with a second position and value for lines that
 * have two amounts. PrepareControls must run PrepareGrid before it docks and places Grid, because
 * Grid does not exist until then.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Panel_FecForm3 : TrlDesk_Panel_Form
    {
        /// <summary>
        /// Created in PrepareGrid, so it is null until PrepareControls or PrepareGrid has run, and
        /// it is bound to SqlFecColumn only after all rows exist.
        /// </summary>
        public ExtDesk_DataGridUnit Grid { get; set; }
        /// <summary>
        /// The record whose fields are displayed; it is read only in PrepareGrid, so it must be set
        /// before that runs.
        /// </summary>
        public TrlCore_SqlTable_FEC_Form3 SqlForm3 { get; set; }
        /// <summary>
        /// Replaced with a new table on each PrepareGrid call, so a second call starts the rows
        /// over instead of adding to the old table.
        /// </summary>
        public TrlCore_SqlTable_FecColumn SqlFecColumn { get; set; }

        /// <summary>
        /// Only stores the record; neither the rows nor the grid are built here, which leaves Grid
        /// null until PrepareControls.
        /// </summary>
        public TrlDesk_Panel_FecForm3(TrlCore_Context context, Control ctlOwner, TrlCore_SqlTable_FEC_Form3 sqlForm3)
            : base(context, ctlOwner)
        {
            SqlForm3 = sqlForm3;
            AutoScroll = true;
        }
        /// <summary>
        /// PrepareGrid comes first because it creates Grid; docking or placing the grid before that
        /// call would dereference null.
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            PrepareGrid();
            Grid.Dock = DockStyle.Fill;
            layout.PlaceControl(Grid);
        }
        public void PrepareGrid()
        {
            // The data table and its view are both created before any row is added, since every
            // PrepareGridLine call below appends to this table.
            SqlFecColumn = new TrlCore_SqlTable_FecColumn(context, true);
            SqlFecColumn.CreateDataTable();
            SqlFecColumn.CreateDataView("", "");

            // Rows 1 to 23 are single-value header fields with a blank line number; the first
            // argument is the position shown under '.FEC File Col / A', and these positions run in
            // sequence with the row order.
            PrepareGridLine(1, "", "Form Type", SqlForm3.FormType);
            PrepareGridLine(2, "", "FEC Committee ID", SqlForm3.FecCommitteeId);
            PrepareGridLine(3, "", "Committee Name", SqlForm3.CommitteeName);
            PrepareGridLine(4, "", "Change of Address", SqlForm3.ChangeOfAddress);
            PrepareGridLine(5, "", "Street 1", SqlForm3.Street1);
            PrepareGridLine(6, "", "Street 2", SqlForm3.Street2);
            PrepareGridLine(7, "", "City", SqlForm3.City);
            PrepareGridLine(8, "", "State", SqlForm3.State);
            PrepareGridLine(9, "", "Zip Code", SqlForm3.ZipCode);

            PrepareGridLine(10, "", "Election State", SqlForm3.ElectionState);
            PrepareGridLine(11, "", "Election District", SqlForm3.ElectionDistrict);
            PrepareGridLine(12, "", "Report Code", SqlForm3.ReportCode);
            PrepareGridLine(13, "", "Election Code", SqlForm3.ElectionCode);
            PrepareGridLine(14, "", "Election Date", SqlForm3.ElectionDate);
            PrepareGridLine(15, "", "State of Election", SqlForm3.StateOfElection);
            PrepareGridLine(16, "", "Period Begin Date", SqlForm3.PeriodBeginDate);
            PrepareGridLine(17, "", "Period End Date", SqlForm3.PeriodEndDate);
            PrepareGridLine(18, "", "Treasurer Last Name", SqlForm3.TreasurerLastName);
            PrepareGridLine(19, "", "Treasurer First Name", SqlForm3.TreasurerFirstName);
            PrepareGridLine(20, "", "Treasurer Middle Name", SqlForm3.TreasurerMiddleName);
            PrepareGridLine(21, "", "Treasurer Prefix", SqlForm3.TreasurerPrefix);
            PrepareGridLine(22, "", "Treasurer Suffix", SqlForm3.TreasurerSuffix);
            PrepareGridLine(23, "", "Date Signed", SqlForm3.DateSigned);
            PrepareGridLine(24, "6a", "Contributions", SqlForm3.Line06a_ColA_Contributions, 63, SqlForm3.Line06a_ColB_Contributions);
            PrepareGridLine(25, "6b", "Refunds", SqlForm3.Line06b_ColA_Refunds, 64, SqlForm3.Line06b_ColB_Refunds);
            PrepareGridLine(26, "6c", "Net Contributions", SqlForm3.Line06c_ColA_NetContributions, 65, SqlForm3.Line06c_ColB_NetContributions);
            PrepareGridLine(27, "7a", "Expenditures", SqlForm3.Line07a_ColA_Expenditures, 66, SqlForm3.Line07a_ColB_Expenditures);
            PrepareGridLine(28, "7b", "Expenditure Offsets", SqlForm3.Line07b_ColA_ExpenditureOffsets, 67, SqlForm3.Line07b_ColB_ExpenditureOffsets);
            PrepareGridLine(29, "7c", "Net Expenditures", SqlForm3.Line07c_ColA_NetExpenditures, 68, SqlForm3.Line07c_ColB_NetExpenditures);
            PrepareGridLine(30, "8", "Ending Cash Balance", SqlForm3.Line08_EndingCashBalance);
            PrepareGridLine(31, "9", "Debts Receivable", SqlForm3.Line09_DebtsReceivable);
            PrepareGridLine(32, "10", "Debts Payable", SqlForm3.Line10_DebtsPayable);
            PrepareGridLine(33, "11ai", "Itemized Individual Contributions", SqlForm3.Line11ai_ColA_ItemizedIndividualContributions, 69, SqlForm3.Line11ai_ColB_ItemizedIndividualContributions);
            PrepareGridLine(34, "11aii", "Unitemized Individual Contributions", SqlForm3.Line11aii_ColA_UnitemizedIndividualContributions, 70, SqlForm3.Line11aii_ColB_UnitemizedIndividualContributions);
            PrepareGridLine(35, "11aiii", "Individual Contributions", SqlForm3.Line11aiii_ColA_IndividualContributions, 71, SqlForm3.Line11aiii_ColB_IndividualContributions);
            PrepareGridLine(36, "11b", "Political Party Contributions", SqlForm3.Line11b_ColA_PoliticalPartyContributions, 72, SqlForm3.Line11b_ColB_PoliticalPartyContributions);
            PrepareGridLine(37, "11c", "Political Committee Contributions", SqlForm3.Line11c_ColA_PoliticalCommitteeContributions, 73, SqlForm3.Line11c_ColB_PoliticalCommitteeContributions);
            PrepareGridLine(38, "11d", "Candidate Contributions", SqlForm3.Line11d_ColA_CandidateContributions, 74, SqlForm3.Line11d_ColB_CandidateContributions);
            PrepareGridLine(39, "11e", "Total Contributions", SqlForm3.Line11e_ColA_TotalContributions, 75, SqlForm3.Line11e_ColB_TotalContributions);
            PrepareGridLine(40, "12", "Transfers In", SqlForm3.Line12_ColA_TransfersIn, 76, SqlForm3.Line12_ColB_TransfersIn);
            PrepareGridLine(41, "13a", "Loans Made or Guaranteed by Candidate", SqlForm3.Line13a_ColA_LoansMadeOrGuaranteedByCandidate, 77, SqlForm3.Line13a_ColB_LoansMadeOrGuaranteedByCandidate);
            PrepareGridLine(42, "13b", "Other Loans", SqlForm3.Line13b_ColA_OtherLoans, 78, SqlForm3.Line13b_ColB__OtherLoans);
            PrepareGridLine(43, "13c", "Total Loans", SqlForm3.Line13c_ColA_TotalLoans, 79, SqlForm3.Line13c_ColB_TotalLoans);
            PrepareGridLine(44, "14", "Expenditure Offsets", SqlForm3.Line14_ColA_ExpenditureOffsets, 80, SqlForm3.Line14_ColB_ExpenditureOffsets);
            PrepareGridLine(45, "15", "Other Receipts", SqlForm3.Line15_ColA_OtherReceipts, 81, SqlForm3.Line15_ColB_OtherReceipts);
            PrepareGridLine(46, "16", "Total Receipts", SqlForm3.Line16_ColA_TotalReceipts, 82, SqlForm3.Line16_ColB_TotalReceipts);
            PrepareGridLine(47, "17", "Expenditures", SqlForm3.Line17_ColA_Expenditures, 83, SqlForm3.Line17_ColB_Expenditures);
            PrepareGridLine(48, "18", "Transfers Out", SqlForm3.Line18_ColA_TransfersOut, 84, SqlForm3.Line18_ColB_TransfersOut);
            PrepareGridLine(49, "19a", "Loan Payments for Loans Made or Guaranteed by Candidate", SqlForm3.Line19a_ColA_LoanPaymentsForLoansMadeOrGuarantedByCandidate, 85, SqlForm3.Line19a_ColB_LoanPaymentsForLoansMadeOrGuaranteedByCandidate);
            PrepareGridLine(50, "19b", "Loan Payments for Other Loans", SqlForm3.Line19b_ColA_LoanPaymentsForOtherLoans, 86, SqlForm3.Line19b_ColB_LoanPaymentsForOtherLoans);
            PrepareGridLine(51, "19c", "Total Loan Payments", SqlForm3.Line19c_ColA_TotalLoanPayments, 87, SqlForm3.Line19c_ColB_TotalLoanPayments);
            PrepareGridLine(52, "20a", "Refunds to Individuals", SqlForm3.Line20a_ColA_RefundsToIndividuals, 88, SqlForm3.Line20a_ColB_RefundsToIndividuals);
            PrepareGridLine(53, "20b", "Refunds to Political Parties", SqlForm3.Line20b_ColA_RefundsToPoliticalParties, 89, SqlForm3.Line20b_ColB_RefundsToPoliticalParties);
            PrepareGridLine(54, "20c", "Refunds to Political Committees", SqlForm3.Line20c_ColA_RefundsToPoliticalCommittees, 90, SqlForm3.Line20c_ColB_RefundsToPoliticalCommittees);
            PrepareGridLine(55, "20d", "Total Refunds", SqlForm3.Line20d_ColA_TotalRefunds, 91, SqlForm3.Line20d_ColB_TotalRefunds);
            PrepareGridLine(56, "21", "Other Disbursements", SqlForm3.Line21_ColA_OtherDisbursements, 92, SqlForm3.Line21_ColB_OtherDisbursements);
            PrepareGridLine(57, "22", "Total Disbursements", SqlForm3.Line22_ColA_TotalDisbursements, 93, SqlForm3.Line22_ColB_TotalDisbursements);
            PrepareGridLine(58, "23", "Beginning Cash Balance", SqlForm3.Line23_BeginningCashBalance);
            PrepareGridLine(59, "24", "Total Receipts this Period", SqlForm3.Line24_Receipts);
            PrepareGridLine(60, "25", "Subtotal", SqlForm3.Line25_SubTotal);
            PrepareGridLine(61, "26", "Total Disbursements this Period", SqlForm3.Line26_Disbursements);
            PrepareGridLine(62, "27", "Cash Balance at Close of Period", SqlForm3.Line27_EndingCashBalance);


            // The grid is created after every row has been appended, so it binds to a table that
            // is already filled; its columns use the same field objects that PrepareGridLine
            // assigns.
            Grid = new ExtDesk_DataGridUnit(context);
            Grid.PrepareBase();
            Grid.SetDataSource(SqlFecColumn);
            Grid.CreateTextBoxColumn(SqlFecColumn.FecColumnNumber, ".FEC File Col / A", 60);
            Grid.CreateTextBoxColumn(SqlFecColumn.FecColumnNumber2, ".FEC File Col / B", 60);
            Grid.CreateTextBoxColumn(SqlFecColumn.LineNumber, "Line No.", 60);
            Grid.CreateTextBoxColumn(SqlFecColumn.Description, "Description", 240);
            // Column A and Column B show text that PrepareGridLine has already formatted, not the
            // raw numbers.
            Grid.CreateTextBoxColumn(SqlFecColumn.Value, "Column A", 120);
            Grid.CreateTextBoxColumn(SqlFecColumn.Value2, "Column B", 120);
            Grid.SetCaptionText("Form 3 - Receipts and Disbursements for an Authorized Committee");
        }
        /// <summary>
        /// Appends a row with a single value: it sets the table's current field values, then
        /// CreateDataRow adds them. This overload never assigns FecColumnNumber2 or Value2, so
        /// those keep whatever SqlInitialize leaves in them.
        /// </summary>
        public void PrepareGridLine(int intCol, string strLineNumber, string strDescription, ExtCore_DescObj descobj)
        {
            SqlFecColumn.SqlInitialize();
            SqlFecColumn.FecColumnNumber.Data = intCol;
            SqlFecColumn.LineNumber.Text = strLineNumber;
            SqlFecColumn.Description.Text = strDescription;
            // Formatting depends on the runtime type: a string is copied as it is, a decimal goes
            // through ExtCore_Decimal.GetFormatted with 2 as the decimal-places argument, and
            // every other type uses GetDataAsString.
            if (descobj is ExtCore_DescString)
            {
                ExtCore_DescString d1 = (ExtCore_DescString)descobj;
                SqlFecColumn.Value.Text = d1.Text;
            }
            else if (descobj is ExtCore_DescDecimal)
            {
                ExtCore_DescDecimal d2 = (ExtCore_DescDecimal)descobj;
                SqlFecColumn.Value.Text = ExtCore_Decimal.GetFormatted(context, d2.Data, 2);
            }
            else
                SqlFecColumn.Value.Text = descobj.GetDataAsString();

            // Rows appear in the grid in the order in which PrepareGridLine is called.
            SqlFecColumn.CreateDataRow();
        }
        /// <summary>
        /// Works like the single-value overload but also sets the column B position and value. The
        /// same type-based formatting is applied to descobj2 separately, so column A and column B
        /// may hold different types.
        /// </summary>
        public void PrepareGridLine(int intCol, string strLineNumber, string strDescription, ExtCore_DescObj descobj, int intCol2, ExtCore_DescObj descobj2)
        {
            SqlFecColumn.SqlInitialize();
            SqlFecColumn.FecColumnNumber.Data = intCol;
            SqlFecColumn.FecColumnNumber2.Data = intCol2;
            SqlFecColumn.LineNumber.Text = strLineNumber;
            SqlFecColumn.Description.Text = strDescription;
            if (descobj is ExtCore_DescString)
            {
                ExtCore_DescString d1 = (ExtCore_DescString)descobj;
                SqlFecColumn.Value.Text = d1.Text;
            }
            else if (descobj is ExtCore_DescDecimal)
            {
                ExtCore_DescDecimal d2 = (ExtCore_DescDecimal)descobj;
                SqlFecColumn.Value.Text = ExtCore_Decimal.GetFormatted(context, d2.Data, 2);
            }
            else
                SqlFecColumn.Value.Text = descobj.GetDataAsString();

            if (descobj2 is ExtCore_DescString)
            {
                ExtCore_DescString d1 = (ExtCore_DescString)descobj2;
                SqlFecColumn.Value2.Text = d1.Text;
            }
            else if (descobj2 is ExtCore_DescDecimal)
            {
                ExtCore_DescDecimal d2 = (ExtCore_DescDecimal)descobj2;
                SqlFecColumn.Value2.Text = ExtCore_Decimal.GetFormatted(context, d2.Data, 2);
            }
            else
                SqlFecColumn.Value2.Text = descobj2.GetDataAsString();


            // Both amounts go into one row, so each two-amount line stays a single grid row.
            SqlFecColumn.CreateDataRow();
        }
    }
}
