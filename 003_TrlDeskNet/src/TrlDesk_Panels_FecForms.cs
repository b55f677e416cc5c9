/*
 * Two panel classes, one for a Form 6 record and one for a Form 3S record, each show their record
 * as a four-column grid with one row per field. Both follow the same path: the constructor stores
 * the record, PrepareControls calls PrepareGrid, and PrepareGrid fills a new FecColumn table
 * through repeated PrepareGridLine calls before binding a newly created grid to it. The two
 * PrepareGridLine methods are identical but share nothing, because each panel owns its own table
 * and grid. Form 6 rows leave the line-number cell empty, while most Form 3S rows carry a report
 * line label such as 6a.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;


namespace TrlDeskNet
{
    /// <summary>
    /// Rows are numbered 1 to 24 in the same order they are added, so the column numbers follow the
    /// order of calls in PrepareGrid.
    /// </summary>
    public class TrlDesk_Panel_FecForm6: TrlDesk_Panel_Form
    {
        public ExtDesk_DataGridUnit Grid { get; set; }
        public TrlCore_SqlTable_FEC_Form6 SqlForm6 { get; set; }
        public TrlCore_SqlTable_FecColumn SqlFecColumn { get; set; }

        /// <summary>
        /// Only the record is stored here; Grid and SqlFecColumn remain null until PrepareControls
        /// runs PrepareGrid.
        /// </summary>
        public TrlDesk_Panel_FecForm6(TrlCore_Context context, Control ctlOwner, TrlCore_SqlTable_FEC_Form6 sqlForm6)
            :  base(context, ctlOwner)
        {
            SqlForm6 = sqlForm6;
            AutoScroll = true;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // Grid is assigned inside PrepareGrid, so this call must come before the Dock
            // assignment, or that assignment would throw on a null Grid.
            PrepareGrid();
            Grid.Dock = DockStyle.Fill;
            layout.PlaceControl(Grid);
        }

        public void PrepareGrid()
        {
            // Each call creates and replaces the table, so running PrepareGrid twice does not add
            // a second copy of the rows to one table.
            SqlFecColumn = new TrlCore_SqlTable_FecColumn(context, true);
            SqlFecColumn.CreateDataTable();
            SqlFecColumn.CreateDataView("", "");

            // The first argument is the number shown in the .FEC File Col column. The second
            // argument is empty for every Form 6 row, so the Line No. column stays blank on this
            // panel.
            PrepareGridLine(1, "", "Form Type", SqlForm6.FormType);
            PrepareGridLine(2, "", "FEC Committee ID", SqlForm6.FecNumber);
            PrepareGridLine(3, "", "Original Amendment Date", SqlForm6.OriginalAmendmentDate);
            PrepareGridLine(4, "", "Committee Name", SqlForm6.CommitteeName);
            PrepareGridLine(5, "", "Street 1", SqlForm6.Street1);
            PrepareGridLine(6, "", "Street 2", SqlForm6.Street2);
            PrepareGridLine(7, "", "City", SqlForm6.City);
            PrepareGridLine(8, "", "State", SqlForm6.State);
            PrepareGridLine(9, "", "Zip Code", SqlForm6.ZipCode);

            PrepareGridLine(10, "", "Candidate FEC ID", SqlForm6.CandidateFecNumber);
            PrepareGridLine(11, "", "Candidate Last Name", SqlForm6.CandidateLastName);
            PrepareGridLine(12, "", "Candidate First Name", SqlForm6.CandidateFirstName);
            PrepareGridLine(13, "", "Candidate Middle Name", SqlForm6.CandidateMiddleName);
            PrepareGridLine(14, "", "Candidate Prefix", SqlForm6.CandidatePrefix);
            PrepareGridLine(15, "", "Candidate Suffix", SqlForm6.CandidateSuffix);

            PrepareGridLine(16, "", "Candidate Office", SqlForm6.CandidateOffice);
            PrepareGridLine(17, "", "Candidate State", SqlForm6.CandidateState);
            PrepareGridLine(18, "", "Candidate District", SqlForm6.CandidateDistrict);

            PrepareGridLine(19, "", "Signer Last Name", SqlForm6.SignerLastName);
            PrepareGridLine(20, "", "Signer First Name", SqlForm6.SignerFirstName);
            PrepareGridLine(21, "", "Signer Middle Name", SqlForm6.SignerMiddleName);
            PrepareGridLine(22, "", "Signer Prefix", SqlForm6.SignerPrefix);
            PrepareGridLine(23, "", "Signer Suffix", SqlForm6.SignerSuffix);

            // Date Signed is the last row, number 24; a new field added after it would take number
            // 25 to keep numbers matching call order.
            PrepareGridLine(24, "", "Date Signed", SqlForm6.DateSigned);
          
            // Binding happens only after all rows are added. The column definitions reuse the
            // table's own field objects, so they must refer to the same SqlFecColumn the rows were
            // built in.
            Grid = new ExtDesk_DataGridUnit(context);
            Grid.PrepareBase();
            Grid.SetDataSource(SqlFecColumn);
            Grid.CreateTextBoxColumn(SqlFecColumn.FecColumnNumber, ".FEC File Col", 60);
            Grid.CreateTextBoxColumn(SqlFecColumn.LineNumber, "Line No.", 60);
            Grid.CreateTextBoxColumn(SqlFecColumn.Description, "Description", 240);
            Grid.CreateTextBoxColumn(SqlFecColumn.Value, "Value", 120);

            Grid.SetCaptionText("Form 6 - 48 Hour Notice");
        }

        /// <summary>
        /// Sets the table's shared field objects for one row and then adds that row. The next call
        /// overwrites those fields, so each call must finish before the next one starts.
        /// </summary>
        public void PrepareGridLine(int intCol, string strLineNumber, string strDescription, ExtCore_DescObj descobj)
        {
            SqlFecColumn.SqlInitialize();
            SqlFecColumn.FecColumnNumber.Data = intCol;
            SqlFecColumn.LineNumber.Text = strLineNumber;
            SqlFecColumn.Description.Text = strDescription;

            // A string is copied as is, and a decimal is passed to GetFormatted with the panel
            // context and 2. Any other kind falls back to GetDataAsString, so every row gets a
            // text Value.
            if (descobj is ExtCore_DescString)
            {
                ExtCore_DescString descString = (ExtCore_DescString)descobj;
                SqlFecColumn.Value.Text = descString.Text;
            }
            else if (descobj is ExtCore_DescDecimal)
            {
                ExtCore_DescDecimal descDecimal = (ExtCore_DescDecimal)descobj;
                SqlFecColumn.Value.Text = ExtCore_Decimal.GetFormatted(context, descDecimal.Data, 2);
            }
            else
            {
                SqlFecColumn.Value.Text = descobj.GetDataAsString();
            }
            SqlFecColumn.CreateDataRow();
        }
    }


    /// <summary>
    /// Works like the Form 6 panel, but most rows also carry the report's line label. Rows 1 to 35
    /// are numbered in call order.
    /// </summary>
    public class TrlDesk_Panel_FecForm3S : TrlDesk_Panel_Form
    {
        public ExtDesk_DataGridUnit Grid { get; set; }
        public TrlCore_SqlTable_FEC_Form3S SqlForm3S { get; set; }
        public TrlCore_SqlTable_FecColumn SqlFecColumn { get; set; }

        /// <summary>
        /// Grid and SqlFecColumn stay null until PrepareGrid runs from PrepareControls.
        /// </summary>
        public TrlDesk_Panel_FecForm3S(TrlCore_Context context, Control ctlOwner, TrlCore_SqlTable_FEC_Form3S sqlForm3S) 
            : base(context, ctlOwner)
        {
            SqlForm3S = sqlForm3S;
            AutoScroll = true;
        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // PrepareGrid creates Grid, so it must run before Grid is docked and placed.
            PrepareGrid();
            Grid.Dock = DockStyle.Fill;
            layout.PlaceControl(Grid);
        }

        public void PrepareGrid()
        {
            // A fresh table on every call means repeated calls replace the rows instead of adding
            // to them.
            SqlFecColumn = new TrlCore_SqlTable_FecColumn(context, true);
            SqlFecColumn.CreateDataTable();
            SqlFecColumn.CreateDataView("", "");

            // Rows 1 to 4 are header fields with an empty line label. From row 5 on, the second
            // argument holds the report line, for example 6a for row 5, so the Line No. column is
            // filled for those rows.
            PrepareGridLine(1, "", "Form Type", SqlForm3S.FormType);
            PrepareGridLine(2, "", "FEC Committee ID", SqlForm3S.FilerCommittedId);
            PrepareGridLine(3, "", "General Election Date", SqlForm3S.GeneralElectionDate);
            PrepareGridLine(4, "", "Day after General Election", SqlForm3S.DayAfterGeneralElection);
            PrepareGridLine(5, "6a", "Total Contributions", SqlForm3S.Line6a_TotalContributions);
            PrepareGridLine(6, "6b", "Total Contribution Refunds", SqlForm3S.Line6b_TotalContributionRefunds);
            PrepareGridLine(7, "6c", "Net Contributions", SqlForm3S.Line6c_NetContributions);
            PrepareGridLine(8, "7a", "Total Operating Expenditures", SqlForm3S.Line7a_TotalOperatingExpenditures);
            PrepareGridLine(9, "7b", "Total Offsets to Operating Expenditures", SqlForm3S.Line7b_TotalOffsetsToOperatingExpenditures);
            PrepareGridLine(10, "7c", "Net Operating Expenditures", SqlForm3S.Line7c_NetOperatingExpenditures);
            PrepareGridLine(11, "11ai", "Itemized Individual Contributions", SqlForm3S.Line11ai_ItemizedIndividualContributions);
            PrepareGridLine(12, "11aii", "Unitemized Individual Contributions", SqlForm3S.Line11aii_UnitemizedIndividualContributions);
            PrepareGridLine(13, "11aiii", "Total Individual Contributions", SqlForm3S.Line11aiii_TotalIndividualContributions);
            PrepareGridLine(14, "11b", "Political Party Contributions", SqlForm3S.Line11b_PoliticalPartyContributions);
            PrepareGridLine(15, "11c", "Political Committee Contributions", SqlForm3S.Line11c_PoliticalCommitteeContributions);
            PrepareGridLine(16, "11d", "Candidate Contributions", SqlForm3S.Line11d_CandidateContributions);
            PrepareGridLine(17, "11e", "Total Contributions", SqlForm3S.Line11e_TotalContributions);
            PrepareGridLine(18, "12", "Transfers from Other Committees", SqlForm3S.Line12_TransfersFromOtherCommittees);
            PrepareGridLine(19, "13a", "Loans Made or Guaranteed by Candidate", SqlForm3S.Line13a_LoansMadeOrGuaranteedByCandidate);
            PrepareGridLine(20, "13b", "Other Loans", SqlForm3S.Line13b_OtherLoans);
            PrepareGridLine(21, "13c", "Total Loans", SqlForm3S.Line13c_TotalLoans);
            PrepareGridLine(22, "14", "Offsets to Operating Expenditures", SqlForm3S.Line14_OffsetsToOperatingExpenditures);
            PrepareGridLine(23, "15", "Other Receipts", SqlForm3S.Line15_OtherReceipts);
            PrepareGridLine(24, "16", "Total Receipts", SqlForm3S.Line16_TotalReceipts);
            PrepareGridLine(25, "17", "Operating Expenditures", SqlForm3S.Line17_OperatingExpenditures);
            PrepareGridLine(26, "18", "Transfers to Other Committees", SqlForm3S.Line18_TransfersToOtherCommittees);
            PrepareGridLine(27, "19a", "Loan Repayment by Candidate", SqlForm3S.Line19a_LoanRepaymentByCandidate);
            PrepareGridLine(28, "19b", "Other Loan Repayments", SqlForm3S.Line19b_OtherLoanRepayments);
            PrepareGridLine(29, "19c", "Total Loan Repayments", SqlForm3S.Line19c_TotalLoanRepayments);
            PrepareGridLine(30, "20a", "Contribution Refunds to Individuals", SqlForm3S.Line20a_ContributionRefundsToIndividuals);
            PrepareGridLine(31, "20b", "Contribution Refunds to Political Parties", SqlForm3S.Line20b_ContributionRefundsToPoliticalParties);
            PrepareGridLine(32, "20c", "Contribution Refunds to Other Political Committees", SqlForm3S.Line20c_ContributionRefundsToOtherPoliticalCommittees);
            PrepareGridLine(33, "20d", "Total Contribution Refunds", SqlForm3S.Line20d_TotalContributionRefunds);
            PrepareGridLine(34, "21", "Other Disbursements", SqlForm3S.Line21_OtherDisbursements);
            PrepareGridLine(35, "22", "Total Disbursements", SqlForm3S.Line22_TotalDisbursements);

            // The grid is bound only after all 35 rows exist, and its columns use the field
            // objects of the same table.
            Grid = new ExtDesk_DataGridUnit(context);
            Grid.PrepareBase();
            Grid.SetDataSource(SqlFecColumn);
            Grid.CreateTextBoxColumn(SqlFecColumn.FecColumnNumber, ".FEC File Col", 60);
            Grid.CreateTextBoxColumn(SqlFecColumn.LineNumber, "Line No.", 60);
            Grid.CreateTextBoxColumn(SqlFecColumn.Description, "Description", 240);
            Grid.CreateTextBoxColumn(SqlFecColumn.Value, "Value", 120);

            // The caption is the only text on this panel that names the form; it is set after the
            // columns are built.
            Grid.SetCaptionText("Form 3S - Additional Summary Report of Receipts and Disbursements for an Authorized Committee for Reports that Cross Election Cycles");
        }

        /// <summary>
        /// Same logic as in the Form 6 panel: it fills the shared fields, picks how to turn the
        /// value into text, and then adds the row.
        /// </summary>
        public void PrepareGridLine(int intCol, string strLineNumber, string strDescription, ExtCore_DescObj descobj)
        {
            SqlFecColumn.SqlInitialize();
            SqlFecColumn.FecColumnNumber.Data = intCol;
            SqlFecColumn.LineNumber.Text = strLineNumber;
            SqlFecColumn.Description.Text = strDescription;

            // A string is copied unchanged, and a decimal is formatted through GetFormatted with
            // the context and 2. Anything else uses GetDataAsString.
            if (descobj is ExtCore_DescString)
            {
                ExtCore_DescString descString = (ExtCore_DescString)descobj;
                SqlFecColumn.Value.Text = descString.Text;
            }
            else if (descobj is ExtCore_DescDecimal)
            {
                ExtCore_DescDecimal descDecimal = (ExtCore_DescDecimal)descobj;
                SqlFecColumn.Value.Text = ExtCore_Decimal.GetFormatted(context, descDecimal.Data, 2);
            }
            else
            {
                SqlFecColumn.Value.Text = descobj.GetDataAsString();
            }
            SqlFecColumn.CreateDataRow();
        }
    }
}
