/*
 * Lists the fields of one Form 3X table object as rows of a grid, one row per field, each row
 * giving the FEC file column number, the form line number, a description and the value.
 * PrepareControls calls PrepareGrid, which builds a fresh in-memory FecColumn table, appends a row
 * per field through the PrepareGridLine overloads, and only then creates the grid, binds it to
 * that table and defines its six columns. Both overloads share one field buffer on SqlFecColumn:
 * each resets it with SqlInitialize, fills it, then appends it with CreateDataRow. SqlForm3X must
 * be set before PrepareControls runs, because PrepareGrid reads its fields directly.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// Panel that gets its controls through the base class's PrepareControls hook and holds the
    /// Form 3X object it displays.
    /// </summary>
    public class TrlDesk_Panel_FecForm3X : TrlDesk_Panel_Form
    {
        /// <summary>
        /// Null until PrepareGrid runs. PrepareGrid replaces it with a new grid on each call.
        /// </summary>
        public ExtDesk_DataGridUnit Grid { get; set; }

        // SQL Table Object
        public TrlCore_SqlTable_FEC_Form3X SqlForm3X { get; set; } = null;

        // Temporary Table for Grid
        public TrlCore_SqlTable_FecColumn SqlFecColumn { get; set; } = null;

        /// <summary>
        /// Stores the Form 3X object for PrepareGrid to read later and builds no rows itself.
        /// </summary>
        public TrlDesk_Panel_FecForm3X(
           TrlCore_Context context,
           Control ctlOwner,
           TrlCore_SqlTable_FEC_Form3X sqlForm3X)
           : base(context, ctlOwner)
        {
            SqlForm3X = sqlForm3X;
            // Lets the panel scroll when the docked grid needs more room than the owner gives it.
            AutoScroll = true;
        }

        /// <summary>
        /// PrepareGrid has to come first, because Grid is only created there, and setting Dock or
        /// placing it before then would touch a null reference.
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            PrepareGrid();
            Grid.Dock = DockStyle.Fill;
            layout.PlaceControl(Grid);
        }

        /// <summary>
        /// Builds every row before the grid exists, so the grid is bound to a table that is already
        /// filled. Calling it again discards the previous SqlFecColumn and Grid and rebuilds both.
        /// </summary>
        public void PrepareGrid()
        {
            // A new table object on every call, so rows from an earlier call are never carried
            // into the new grid.
            SqlFecColumn = new TrlCore_SqlTable_FecColumn(context, true);
            SqlFecColumn.CreateDataTable();
            // The data table and view must exist before any PrepareGridLine call, since each of
            // those appends through CreateDataRow.
            SqlFecColumn.CreateDataView("", "");

            // Rows 1 to 22 are the header fields and use the single-value overload. Their FEC
            // column B number and Column B value are never set, so they keep whatever
            // SqlInitialize leaves.
            PrepareGridLine(1, "", "Form Type", SqlForm3X.FormType);
            PrepareGridLine(2, "", "FEC Committee ID", SqlForm3X.FecNumber);
            PrepareGridLine(3, "", "Committee Name", SqlForm3X.CommitteeName);
            PrepareGridLine(4, "", "Change of Address", SqlForm3X.ChangeOfAddress);
            PrepareGridLine(5, "", "Street 1", SqlForm3X.Street1);
            PrepareGridLine(6, "", "Street 2", SqlForm3X.Street2);
            PrepareGridLine(7, "", "City", SqlForm3X.City);
            PrepareGridLine(8, "", "State", SqlForm3X.State);
            PrepareGridLine(9, "", "Zip Code", SqlForm3X.ZipCode);
            PrepareGridLine(10, "", "Report Code", SqlForm3X.ReportCode);
            PrepareGridLine(11, "", "Election Code", SqlForm3X.ElectionCode);
            PrepareGridLine(12, "", "Election Date", SqlForm3X.ElectionDate);
            PrepareGridLine(13, "", "Election State", SqlForm3X.ElectionState);
            PrepareGridLine(14, "", "Period Begin Date", SqlForm3X.PeriodBeginDate);
            PrepareGridLine(15, "", "Period End Date", SqlForm3X.PeriodEndDate);
            PrepareGridLine(16, "", "Qualified Committee", SqlForm3X.QualifiedCommittee);
            PrepareGridLine(17, "", "Treasurer Last Name", SqlForm3X.TreasurerLastName);
            PrepareGridLine(18, "", "Treasurer First Name", SqlForm3X.TreasurerFirstName);
            PrepareGridLine(19, "", "Treasurer Middle Name", SqlForm3X.TreasurerMiddleName);
            PrepareGridLine(20, "", "Prefix", SqlForm3X.TreasurerPrefix);
            PrepareGridLine(21, "", "Suffix", SqlForm3X.TreasurerSuffix);
            PrepareGridLine(22, "", "Date Signed", SqlForm3X.DateSigned);
            // The 6a row passes 0 as its column A number and null as its column A value, so the
            // two-value overload leaves both unset and only column B (74) is filled. Its line
            // number text includes the year, e.g. YearForLine6a.Data of 2020 gives "6a 2020".
            PrepareGridLine(0, $"6a {SqlForm3X.YearForLine6a.Data}", "Cash on Hand Jan 1st", null, 74, SqlForm3X.Line6a_ColB_CashOnHandJan1);

            PrepareGridLine(23, "6b", "Beginning Cash Balance", SqlForm3X.Line06b_ColA_BeginningCashBalance);
            // From here on, each row pairs column A and column B of the same form line. Column A
            // numbers continue 24, 25, … up to 73, in the order of these calls.
            PrepareGridLine(24, "6c", "Total Receipts", SqlForm3X.Line06c_ColA_TotalReceipts, 76, SqlForm3X.Line6c_ColB_TotalReceipts);
            PrepareGridLine(25, "6d", "SubTotal", SqlForm3X.Line06d_ColA_SubTotal, 77, SqlForm3X.Line6d_ColB_Subtotal);
            PrepareGridLine(26, "7", "Total Disbursements", SqlForm3X.Line07_ColA_TotalDisbursements,78, SqlForm3X.Line07_ColB_TotalDisbursements);
            PrepareGridLine(27, "8", "Ending Cash Balance", SqlForm3X.Line08_ColA_EndingCashBalance, 79, SqlForm3X.Line08_ColB_EndingCashBalance);
            PrepareGridLine(28, "9", "Debts To", SqlForm3X.Line09_ColA_DebtsTo);
            PrepareGridLine(29, "10", "Debts By", SqlForm3X.Line10_ColA_DebtsBy);
            PrepareGridLine(30, "11ai", "Itemized Contributions from Individuals", SqlForm3X.Line11ai_ColA_ItemizedContributionsFromIndividuals,80, SqlForm3X.Line11ai_ColB_ItemizedContributionsFromIndividuals);
            PrepareGridLine(31, "11aii", "Unitemized Contributions from Individuals", SqlForm3X.Line11aii_ColA_UnitemizedContributionsFromIndividuals, 81, SqlForm3X.Line11aii_ColB_UnitemizedContributionsFromIndividuals);
            PrepareGridLine(32, "11aiii", "Total Contributions from Individuals", SqlForm3X.Line11_ColA_TotalContributionsFromIndividuals, 82, SqlForm3X.Line11aiii_ColB_TotalContributionsFromIndividuals);
            PrepareGridLine(33, "11b", "Contributions from Political Party Committees", SqlForm3X.Line11b_ColA_ContributionsFromPoliticalPartyCommittees, 83, SqlForm3X.Line11b_ColB_ContributionsFromPoliticalPartyCommittees);
            PrepareGridLine(34, "11c", "Contributions from Other Political Committees", SqlForm3X.Line11c_ColA_ContributionsFromOtherPoliticalCommittees, 84, SqlForm3X.Line11c_ColB_ContributionsFromOtherPoliticalCommittees);
            PrepareGridLine(35, "11d", "Total Contributions", SqlForm3X.Line11d_ColA_TotalContributions, 85, SqlForm3X.Line11d_ColB_TotalContributions);
            PrepareGridLine(36, "12", "Transfer from Affiliated and Other Party Committees", SqlForm3X.Line12_ColA_TransfersFromAffiliatedAndOtherPartyCommittees, 86, SqlForm3X.Line12_ColB_TransfersFromAffiliatedAndOtherPartyCommittees);
            PrepareGridLine(37, "13", "Loans Received", SqlForm3X.Line13_ColA_LoansReceived, 87, SqlForm3X.Line13_ColB_LoansReceived);
            PrepareGridLine(38, "14", "Loan Payments Received", SqlForm3X.Line14_ColA_LoanPaymentsReceived, 88, SqlForm3X.Line14_ColB_LoanPaymentsReceived);
            PrepareGridLine(39, "15", "Offsets to Operating Expenditures", SqlForm3X.Line15_ColA_OffsetsToOperatingExpenditures, 89, SqlForm3X.Line15_ColB_OffsetsToOperatingExpenditures);
            PrepareGridLine(40, "16", "Federal Contribution Refunds", SqlForm3X.Line16_ColA_FederalContributionRefunds,90, SqlForm3X.Line16_ColB_RefundsOfFederalContributions);
            PrepareGridLine(41, "17", "Other Federal Receipts", SqlForm3X.Line17_ColA_OtherFederalReceipts, 91, SqlForm3X.Line17_ColB_OtherFederalReceipts);
            PrepareGridLine(42, "18a", "Transfers from Non-Federal Account H3", SqlForm3X.Line18a_ColA_TransfersFromNonFederalAccountH3, 92, SqlForm3X.Line18a_ColB_TransfersFromNonFederalAccountH3);
            PrepareGridLine(43, "18b", "Transfers from Non-Federal Account H5 Levin", SqlForm3X.Line18b_ColA_TransfersFromNonFederalAccountH5Levin, 93, SqlForm3X.Line18b_ColA_TransfersFromNonFederalAccountH5Levin);
            PrepareGridLine(44, "18c", "Total Non-Federal Transfers", SqlForm3X.Line18c_ColA_TotalNonFederalTransfers, 94, SqlForm3X.Line18c_ColB_TotalNonFederalTransfers);
            PrepareGridLine(45, "19", "Total Receipts", SqlForm3X.Line19_ColA_TotalReceipts, 95, SqlForm3X.Line19_ColB_TotalReceipts);
            PrepareGridLine(46, "20", "Total Federal Receipts", SqlForm3X.Line20_ColA_TotalFederalReceipts, 96, SqlForm3X.Line20_ColB_TotalFederalReceipts);
            PrepareGridLine(47, "21ai", "Operating Expenditures Federal Share", SqlForm3X.Line21ai_ColA_OperatingExpendituresFederalShare, 97, SqlForm3X.Line21ai_ColB_OperatingExpendituresFederalShare);
            PrepareGridLine(48, "21aii", "Operating Expenditures Non-Federal Share", SqlForm3X.Line21aii_ColA_OperatingExpendituresNonFederalShare, 98, SqlForm3X.Line21aii_ColB_OperatingExpendituresNonFederalShare);
            PrepareGridLine(49, "21b", "Other Federal Operating Expenditures", SqlForm3X.Line21b_ColA_OtherFederalOperatingExpenditures, 99, SqlForm3X.Line21b_ColB_OtherFederalOperatingExpenditures);
            PrepareGridLine(50, "21c", "Total Operating Expenditures", SqlForm3X.Line21c_ColA_TotalOperatingExpenditures, 100, SqlForm3X.Line21c_ColB_TotalOperatingExpenditures);
            PrepareGridLine(51, "22", "Transfer to Affiliated and Other Party Committees", SqlForm3X.Line22_ColA_TransferToAffiliatedAndOtherPartyCommittees, 101, SqlForm3X.Line22_ColB_TransfersToAffiliatedAndOtherPartyCommittees);
            PrepareGridLine(52, "23", "Contributions to Federal Candidate Committees", SqlForm3X.Line23_ColA_ContributionsToFederalCandidateCommittees, 102, SqlForm3X.Line23_ColB_ContributionsToFederalCandidateCommittees);
            PrepareGridLine(53, "24", "Independent Expenditures", SqlForm3X.Line24_ColA_IndependentExpenditures, 103, SqlForm3X.Line24_ColB_IndependentExpenditures);
            PrepareGridLine(54, "25", "Coordinated Expenditures Made by Party Committees", SqlForm3X.Line25_ColA_CoordinatedExpendituresMadeByPartyCommittees, 104,SqlForm3X.Line25_ColB_CoordinatedExpendituresMadeByPartyCommittees);
            PrepareGridLine(55, "26", "Loan Repayments Made", SqlForm3X.Line26_ColA_LoanRepaymentsMade, 105, SqlForm3X.Line26_ColB_LoanRepaymentsMade);
            PrepareGridLine(56, "27", "Loans Made", SqlForm3X.Line27_ColA_LoansMade, 106, SqlForm3X.Line27_ColB_LoansMade);
            PrepareGridLine(57, "28a", "Contribution Refunds to Individuals", SqlForm3X.Line28a_ColA_ContributionRefundsToIndividuals, 107, SqlForm3X.Line28a_ColB_ContributionRefundsToIndividuals);
            PrepareGridLine(58, "28b", "Contribution Refunds to Political Party Committees", SqlForm3X.Line28b_ColA_ContributionRefundsToPoliticalPartyCommittees, 108, SqlForm3X.Line28b_ColB_ContributionRefundsToPoliticalPartyCommittees);
            PrepareGridLine(59, "28c", "Contribution Refunds to Other Political Committees", SqlForm3X.Line28c_ColA_ContributionRefundsToOtherPoliticalCommittees, 109, SqlForm3X.Line28c_ColB_ContributionRefundsToOtherPoliticalCommittees);
            PrepareGridLine(60, "28d", "Total Contribution Refunds", SqlForm3X.Line28d_ColA_TotalContributionRefunds, 110, SqlForm3X.Line28d_ColB_TotalContributionRefunds);
            PrepareGridLine(61, "29", "Other Disbursements", SqlForm3X.Line29_ColA_OtherDisbursements, 111, SqlForm3X.Line29_ColB_OtherDisbursements);
            PrepareGridLine(62, "30ai", "Shared Federal Activity H6 Fed Share", SqlForm3X.Line30ai_ColA_SharedFederalActivityH6FedShare, 112, SqlForm3X.Line30ai_ColB_SharedFederalActivityH6FedShare);
            PrepareGridLine(63, "30aii", "Shared Federal Activity H6 Non-Fed", SqlForm3X.Line30aii_ColA_SharedFederalActivityH6NonFed, 113, SqlForm3X.Line30aii_ColB_SharedFederalActivityH6NonFed);
            PrepareGridLine(64, "30b", "Non-Allocable 100 Pct Fed Election Activity", SqlForm3X.Line30b_ColA_NonAllocable100PctFedElectionActivity, 114, SqlForm3X.Line30b_ColB_NonAllocable100PctFedElectionActivity);
            PrepareGridLine(65, "30c", "Total Federal Election Activity", SqlForm3X.Line30c_ColA_TotalFederalElectionActivity, 115, SqlForm3X.Line30c_ColB_TotalFederalElectionActivity);
            PrepareGridLine(66, "31", "Total Disbursements", SqlForm3X.Line31_ColA_TotalDisbursements, 116, SqlForm3X.Line31_ColB_TotalDisbursements);
            PrepareGridLine(67, "32", "Total Federal Disbursements", SqlForm3X.Line32_ColA_TotalFederalDisbursements, 117, SqlForm3X.Line32_TotalFederalDisbursements);
            PrepareGridLine(68, "33", "Total Contributions", SqlForm3X.Line33_ColA_TotalContributions, 118, SqlForm3X.Line33_ColB_TotalContributions);
            PrepareGridLine(69, "34", "Total Contribution Refunds", SqlForm3X.Line34_ColA_TotalContributionRefunds, 119, SqlForm3X.Line34_ColB_TotalContributionRefunds);
            PrepareGridLine(70, "35", "Net Contributions", SqlForm3X.Line35_ColA_NetContributions, 120, SqlForm3X.Line35_ColB_NetContributions);
            PrepareGridLine(71, "36", "Total Federal Operating Expenditures", SqlForm3X.Line36_ColA_TotalFederalOperatingExpenditures,121, SqlForm3X.Line36_ColB_TotalFederalOperatingExpenditures);
            PrepareGridLine(72, "37", "Offsets to Operating Expenditures", SqlForm3X.Line37_ColA_OffsetsToOperatingExpenditures, 122, SqlForm3X.Line37_ColB_OffsetsToOperatingExpenditures);
            PrepareGridLine(73, "38", "Net Operating Expenditures", SqlForm3X.Line38_ColA_NetOperatingExpenditures, 123, SqlForm3X.Line38_ColB_NetOperatingExpenditures);

            // The grid is created only after all rows exist. SetDataSource binds it to
            // SqlFecColumn, and the CreateTextBoxColumn calls below map its fields to visible
            // columns.
            Grid = new ExtDesk_DataGridUnit(context);
            Grid.PrepareBase();
            Grid.SetDataSource(SqlFecColumn);
            // Column order and header text are set here. The last argument is the column width
            // passed to CreateTextBoxColumn.
            Grid.CreateTextBoxColumn(SqlFecColumn.FecColumnNumber, ".FEC File Col / A", 60);
            Grid.CreateTextBoxColumn(SqlFecColumn.FecColumnNumber2, ".FEC File Col / B", 50);
            Grid.CreateTextBoxColumn(SqlFecColumn.LineNumber, "Line No.", 60);
            Grid.CreateTextBoxColumn(SqlFecColumn.Description, "Description", 240);
            // Value and Value2 hold text already formatted by PrepareGridLine, so the grid shows
            // strings and not raw decimals.
            Grid.CreateTextBoxColumn(SqlFecColumn.Value, "Column A", 120);
            Grid.CreateTextBoxColumn(SqlFecColumn.Value2, "Column B", 120);

            Grid.SetCaptionText("Form 3X - Receipts and Disbursements for other than an Authorized Committee");

        }

        /// <summary>
        /// Appends one row with a single value. FecColumnNumber2 and Value2 are not touched, so
        /// they keep their state after SqlInitialize.
        /// </summary>
        public void PrepareGridLine(int intCol, string strLineNumber, string strDescription, ExtCore_DescObj descobj)
        {
            // The same SqlFecColumn field objects are reused for every row, so this reset comes
            // before filling them. Without it, a field not set below could carry over from the
            // previous row.
            SqlFecColumn.SqlInitialize();
            SqlFecColumn.FecColumnNumber.Data = intCol;
            SqlFecColumn.LineNumber.Text = strLineNumber;
            SqlFecColumn.Description.Text = strDescription;

            // Picks the text form by the value's runtime type. A null descobj fails both is tests
            // and reaches the final branch.
            if (descobj is ExtCore_DescString)
            {
                var x = (ExtCore_DescString)descobj;
                // String values are copied as they are, with no formatting.
                SqlFecColumn.Value.Text = x.Text;
            }
            else if (descobj is ExtCore_DescDecimal)
            {
                var x = (ExtCore_DescDecimal)descobj;
                // Decimal values are formatted through ExtCore_Decimal.GetFormatted with the
                // panel's context and 2 as the last argument, so all decimal cells go through the
                // same formatting.
                SqlFecColumn.Value.Text = ExtCore_Decimal.GetFormatted(context, x.Data, 2);
            }
            else
                SqlFecColumn.Value.Text = descobj.GetDataAsString();

            // Appends a row built from the field values set above. It must come last, after every
            // field is filled.
            SqlFecColumn.CreateDataRow();
        }

        /// <summary>
        /// Appends one row with values for both column A and column B. Passing 0 for intCol or null
        /// for descobj leaves the column A number or value at its reset state, which the 6a row
        /// relies on.
        /// </summary>
        public void PrepareGridLine(int intCol, string strLineNumber, string strDescription, 
                                    ExtCore_DescObj descobj, int intCol2, ExtCore_DescObj descobj2)
        {
            SqlFecColumn.SqlInitialize();
            // A value of 0 means the row has no column A number, so the field is left at its reset
            // state instead of showing 0.
            if (intCol != 0)
                SqlFecColumn.FecColumnNumber.Data = intCol;
            // Column B's number is always written, even when column A's is skipped.
            SqlFecColumn.FecColumnNumber2.Data = intCol2;
            SqlFecColumn.LineNumber.Text = strLineNumber;
            SqlFecColumn.Description.Text = strDescription;

            // Only column A gets a null check. A null descobj leaves Value empty of any text set
            // here.
            if (descobj!=null)
            {
                if (descobj is ExtCore_DescString)
                {
                    var x = (ExtCore_DescString)descobj;
                    SqlFecColumn.Value.Text = x.Text;
                }
                else if (descobj is ExtCore_DescDecimal)
                {
                    var x = (ExtCore_DescDecimal)descobj;
                    SqlFecColumn.Value.Text = ExtCore_Decimal.GetFormatted(context, x.Data, 2);
                }
                else
                    SqlFecColumn.Value.Text = descobj.GetDataAsString();
            }

            // Column B uses the same three-way type dispatch as column A, but without the null
            // guard.
            if (descobj2 is ExtCore_DescString)
            {
                var x = (ExtCore_DescString)descobj2;
                SqlFecColumn.Value2.Text = x.Text;
            }
            else if (descobj2 is ExtCore_DescDecimal)
            {
                var x = (ExtCore_DescDecimal)descobj2;
                SqlFecColumn.Value2.Text = ExtCore_Decimal.GetFormatted(context, x.Data, 2);
            }
            else
                SqlFecColumn.Value2.Text = descobj2.GetDataAsString();

            // Appends the row only after both columns and their numbers are filled, just as the
            // single-value overload does.
            SqlFecColumn.CreateDataRow();
        }
    }
}
