/*
 * Defines the grid column layouts for the FEC schedule tables (A, B, C, C1, C2, D and E) and fills
 * one Schedule A line in sqlscha from either a contribution record or a transfer-in record. Each
 * PrepareGrid_Schedule_* method is a fixed series of Datagridunit calls that binds one field of
 * the matching SQL table per column. The three ActionNew_* methods read FECData,
 * context.global.sqlcommitteeMaster and shared fields such as formType, EntityType, TranID, the
 * aggregate amounts and the strCan* values, so a caller must set those before each call. They
 * report every gap or overflow through formDisclosure.AddWarning and keep going rather than
 * stopping, and the BuildName helpers cut text to a column limit and raise the same kind of
 * warning.
 */
using ExtCore;

namespace TrlDeskNet
{
    /// <summary>
    /// A grid panel for FEC disclosure schedules, built on TrlDesk_GridPanel, whose Datagridunit
    /// and context it uses. The members from FECData onward are public or protected, so the Form 3
    /// Schedule A panels that derive from it can set them and then call the fill methods below.
    /// </summary>
    public class TrlDesk_GridPanel_Fec : TrlDesk_GridPanel 
    {
        /// <summary>
        /// Only hands the context to the base panel. No columns exist after construction; one of
        /// the PrepareGrid_Schedule_* methods must run to lay out the grid.
        /// </summary>
        public TrlDesk_GridPanel_Fec(TrlCore.TrlCore_Context context) : base(context)
        {
            
        }

        /// <summary>
        /// The base version returns the row it was given, untouched. A derived panel can edit or
        /// replace the row, but it must return a row, because the signature gives callers no other
        /// result.
        /// </summary>
        public virtual System.Windows.Forms.DataGridViewRow NewMemoRow(System.Windows.Forms.DataGridViewRow dataGridViewRow)
        {
            //Placeholder for overriden function.
            return dataGridViewRow;
        }

        /// <summary>
        /// Lays out Schedule A. The bracketed [Col=n] numbers in the headers run from Form Type as
        /// 1 up to 45, in the order the columns are created; ID and Rpt ID carry no number.
        /// Inserting or moving a column therefore means renumbering the headers after it. The third
        /// argument of each call is the column width.
        /// </summary>
        public void PrepareGrid_Schedule_A(TrlCore.TrlCore_SqlTable_FEC_ScheduleA sqlscha)
        {
            // The caption is set and the include column is created before any data column, so the
            // include column comes first in the grid.
            Datagridunit.SetCaptionText("Schedule A - Itemized Receipts");
            Datagridunit.CreateIncludeColumn();
            Datagridunit.CreateTextBoxColumn(sqlscha.SAIdentity, "ID", 30);
            Datagridunit.CreateTextBoxColumn(sqlscha.SARptId, "Rpt ID", 30);
            Datagridunit.CreateTextBoxColumn(sqlscha.FormType, "Form Type [Col=1]", 50);
            Datagridunit.CreateTextBoxColumn(sqlscha.FecNumber, "Fec Cmte Id [Col=2]", 50);
            Datagridunit.CreateTextBoxColumn(sqlscha.TransactionId, "Tran Id [Col=3]", 80);
            // Freeze is called right after the Tran Id column. Every schedule except C2 calls it
            // at this same point, after its transaction id column, so a new column meant to sit in
            // that leading group must be created before this call.
            Datagridunit.Freeze();
            Datagridunit.CreateTextBoxColumn(sqlscha.BackReferenceTransactionId, "Back Ref Tran Id [Col=4]", 50);
            Datagridunit.CreateTextBoxColumn(sqlscha.BackReferenceScheduleName, "Back Ref Sched Name [Col=5]", 50);
            Datagridunit.CreateTextBoxColumn(sqlscha.EntityType, "Entity Type [Col=6]", 50);
            Datagridunit.CreateTextBoxColumn(sqlscha.OrganizationName, "Company Name [Col=7]", 100);
            Datagridunit.CreateTextBoxColumn(sqlscha.LastName, "Last Name [Col=8]", 80);
            Datagridunit.CreateTextBoxColumn(sqlscha.FirstName, "First Name [Col=9]", 80);
            Datagridunit.CreateTextBoxColumn(sqlscha.MiddleName, "Middle Name [Col=10]", 50);
            Datagridunit.CreateTextBoxColumn(sqlscha.Title, "Prefix [Col=11]", 40);
            Datagridunit.CreateTextBoxColumn(sqlscha.Suffix, "Suffix [Col=12]", 40);
            Datagridunit.CreateTextBoxColumn(sqlscha.Street, "Street 1 [Col=13]", 120);
            Datagridunit.CreateTextBoxColumn(sqlscha.Street2, "Street 2 [Col=14]", 50);
            Datagridunit.CreateTextBoxColumn(sqlscha.City, "City [Col=15]", 80);
            Datagridunit.CreateTextBoxColumn(sqlscha.State, "State [Col=16]", 50);
            Datagridunit.CreateTextBoxColumn(sqlscha.ZipCode, "Zip [Col=17]", 70);
            Datagridunit.CreateTextBoxColumn(sqlscha.ElectionCode, "Item Elect Cd [Col=18]", 50);
            Datagridunit.CreateTextBoxColumn(sqlscha.ElectionName, "Item Elect Other [Col=19]", 50);
            Datagridunit.CreateTextBoxColumn(sqlscha.ContributionDate, "Date Received [Col=20]", 60);
            // Money fields use CreateTextBoxColumn_Format2, and each one is followed directly by
            // ActivateSummary_Total. The total call is placed after the column it belongs to, so
            // keep the pair together when columns are reordered.
            Datagridunit.CreateTextBoxColumn_Format2(sqlscha.Amount, "Amount Received [Col=21]", 80);
            Datagridunit.ActivateSummary_Total();
            // Schedule A totals two columns: the amount received and the year or cycle to-date
            // aggregate.
            Datagridunit.CreateTextBoxColumn_Format2(sqlscha.AggregateAmount, "Amount Received [Year/Cycle]-To-Date [Col=22]", 80);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn(sqlscha.TransactionDescription, "Contribution Purpose Description [Col=23]", 50);
            Datagridunit.CreateTextBoxColumn(sqlscha.Employer, "Employer [Col=24]", 80);
            Datagridunit.CreateTextBoxColumn(sqlscha.Occupation, "Occupation [Col=25]", 80);
            Datagridunit.CreateTextBoxColumn(sqlscha.CandidateCommitteeFilerId, "Donor Committee Fec ID [Col=26]", 50);
            Datagridunit.CreateTextBoxColumn(sqlscha.CandidateCommitteeName, "Donor Committee Fec Name [Col=27]", 80);
            Datagridunit.CreateTextBoxColumn(sqlscha.CandidateFilerId, "Donor Candidate Fec ID [Col=28]", 50);
            Datagridunit.CreateTextBoxColumn(sqlscha.CandidateLastName, "Donor Candidate Last Name [Col=29]", 80);
            Datagridunit.CreateTextBoxColumn(sqlscha.CandidateFirstName, "Donor Candidate First Name [Col=30]", 80);
            Datagridunit.CreateTextBoxColumn(sqlscha.CandidateMiddleName, "Donor Candidate Middle Name [Col=31]", 50);
            Datagridunit.CreateTextBoxColumn(sqlscha.CandidateTitle, "Donor Candidate Prefix [Col=32]", 50);
            Datagridunit.CreateTextBoxColumn(sqlscha.CandidateSuffix, "Donor Candidate Suffix [Col=33]", 50);
            Datagridunit.CreateTextBoxColumn(sqlscha.CandidateOffice, "Candidate Office [Col=34]", 50);
            Datagridunit.CreateTextBoxColumn(sqlscha.CandidateOfficeState, "Candidate State [Col=35]", 50);
            Datagridunit.CreateTextBoxColumn(sqlscha.CandidateOfficeDistrict, "Candidate District [Col=36]", 50);
            Datagridunit.CreateTextBoxColumn(sqlscha.ConduitName, "Conduit Name [Col=37]", 80);
            Datagridunit.CreateTextBoxColumn(sqlscha.ConduitStreet, "Conduit Street 1 [Col=38]", 120);
            Datagridunit.CreateTextBoxColumn(sqlscha.ConduitStreet2, "Conduit Street 2 [Col=39]", 50);
            Datagridunit.CreateTextBoxColumn(sqlscha.ConduitCity, "Conduit City [Col=40]", 80);
            Datagridunit.CreateTextBoxColumn(sqlscha.ConduitState, "Conduit State [Col=41]", 50);
            Datagridunit.CreateTextBoxColumn(sqlscha.ConduitZipCode, "Conduit Zip [Col=42]", 70);
            Datagridunit.CreateTextBoxColumn(sqlscha.MemoCode, "Memo Code [Col=43]", 50);
            Datagridunit.CreateTextBoxColumn(sqlscha.MemoText, "Memo Text [Col=44]", 100);
            Datagridunit.CreateTextBoxColumn(sqlscha.ReferenceToSIorSLSystemCode, "Ref to SI or SL system Code [Col=45]", 50);
            // Width is set only after all columns are created, and every PrepareGrid method in
            // this class ends with the same value, 515.
            Datagridunit.Width = 515;
        }

        /// <summary>
        /// Lays out Schedule B. The same pattern applies here: include column first, ID and Rpt ID
        /// unnumbered, then fields numbered 1 to 44 in creation order. Totals are kept for the
        /// expenditure amount and the semi-annual refunded bundled amount.
        /// </summary>
        public void PrepareGrid_Schedule_B(TrlCore.TrlCore_SqlTable_FEC_ScheduleB sqlschb)
        {
            Datagridunit.SetCaptionText("Schedule B - Itemized Disbursements");
            Datagridunit.CreateIncludeColumn();
            Datagridunit.CreateTextBoxColumn(sqlschb.SB_Identity, "ID", 30);
            Datagridunit.CreateTextBoxColumn(sqlschb.SB_RptId, "Rpt ID", 30);
            Datagridunit.CreateTextBoxColumn(sqlschb.FormType, "Form Type [Col=1]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschb.FecCommitteeId, "FEC Committee ID [Col=2]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschb.TranId, "Tran ID [Col=3]", 90);
            // Freeze follows the Tran ID column, which is field 3, as it does in Schedule A.
            Datagridunit.Freeze();
            Datagridunit.CreateTextBoxColumn(sqlschb.BackRefTranId, "Back Tran ID [Col=4]", 80);
            Datagridunit.CreateTextBoxColumn(sqlschb.BackRefScheduleName, "Back Ref Schedule Name [Col=5]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschb.EntityType, "Entity Type [Col=6]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschb.PayeeCompanyName, "Payee Org Name [Col=7]", 100);
            Datagridunit.CreateTextBoxColumn(sqlschb.PayeeLastName, "Payee Last Name [Col=8]", 80);
            Datagridunit.CreateTextBoxColumn(sqlschb.PayeeFirstName, "Payee First Name [Col=9]", 80);
            Datagridunit.CreateTextBoxColumn(sqlschb.PayeeMiddleName, "Payee Middle Name [Col=10]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschb.PayeePrefix, "Payee Prefix [Col=11]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschb.PayeeSuffix, "Payee Suffix [Col=12]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschb.PayeeStreet, "Payee Street 1 [Col=13]", 120);
            Datagridunit.CreateTextBoxColumn(sqlschb.PayeeStreet2, "Payee Street 2 [Col=14]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschb.PayeeCity, "Payee City [Col=15]", 80);
            Datagridunit.CreateTextBoxColumn(sqlschb.PayeeState, "Payee State [Col=16]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschb.PayeeZipCode, "Payee Zip Code [Col=17]", 70);
            Datagridunit.CreateTextBoxColumn(sqlschb.ElectionCode, "Election Code [Col=18]", 80);
            Datagridunit.CreateTextBoxColumn(sqlschb.ElectionOtherDescription, "Election Other Description [Col=19]", 80);
            Datagridunit.CreateTextBoxColumn(sqlschb.ExpenditureDate, "Expenditure Date [Col=20]", 60);
            // The two Format2 money columns, Col=21 and Col=22, are each paired with a summary
            // total.
            Datagridunit.CreateTextBoxColumn_Format2(sqlschb.ExpenditureAmount, "Expenditure Amount [Col=21]", 80);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn_Format2(sqlschb.SemiAnnualRefundedBundledAmount, "Semi-Annual Refunded Bundled Amount [Col=22]", 80);
            Datagridunit.ActivateSummary_Total();
            // Purpose and category are plain text columns; only the two amount columns above are
            // formatted and totaled.
            Datagridunit.CreateTextBoxColumn(sqlschb.ExpenditurePurpose, "Expenditure Purpose Description [Col=23]", 80);
            Datagridunit.CreateTextBoxColumn(sqlschb.CategoryCode, "Category Code [Col=24]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschb.BeneficiaryCommitteeFecId, "Benificiary Committee FEC ID [Col=25]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschb.BeneficiaryCommitteeName, "Benificiary Committee Name [Col=26]", 80);
            Datagridunit.CreateTextBoxColumn(sqlschb.BeneficiaryCandidateFecId, "Benificiary Candidate FEC ID [Col=27]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschb.BeneficiaryCandidateLastName, "Benificiary Candidate Last Name [Col=28]", 80);
            Datagridunit.CreateTextBoxColumn(sqlschb.BeneficiaryCandidateFirstName, "Benificiary Candidate First Name [Col=29]", 80);
            Datagridunit.CreateTextBoxColumn(sqlschb.BeneficiaryCandidateMiddleName, "Benificiary Candidate Middle Name [Col=30]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschb.BeneficiaryCandidatePrefix, "Benificiary Candidate Prefix [Col=31]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschb.BeneficiaryCandidateSuffix, "Benificiary Candidate Suffix [Col=32]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschb.BeneficiaryCandidateOffice, "Benificiary Candidate Office [Col=33]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschb.BeneficiaryCandidateState, "Benificiary Candidate State [Col=34]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschb.BeneficiaryCandidateDistrict, "Benificiary Candidate District [Col=35]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschb.ConduitName, "Conduit Name [Col=36]", 80);
            Datagridunit.CreateTextBoxColumn(sqlschb.ConduitStreet, "Conduit Street 1 [Col=37]", 120);
            Datagridunit.CreateTextBoxColumn(sqlschb.ConduitStreet2, "Conduit Street 2 [Col=38]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschb.ConduitCity, "Conduit City [Col=39]", 80);
            Datagridunit.CreateTextBoxColumn(sqlschb.ConduitState, "Conduit State [Col=40]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschb.ConduitZipCode, "Conduit Zip Code [Col=41]", 70);
            Datagridunit.CreateTextBoxColumn(sqlschb.MemoCode, "Memo Code [Col=42]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschb.MemoText, "Memo Text/ Description [Col=43]", 120);
            Datagridunit.CreateTextBoxColumn(sqlschb.ReferenceToSIorSLSystemCode, "Reference to SI or SL System Code [Col=44]", 50);
            // Same closing width as the other schedules.
            Datagridunit.Width = 515;
        }

        /// <summary>
        /// Lays out Schedule C, loans. Here the ID and Rpt ID headers carry an empty "[Col=]"
        /// marker instead of no marker. Numbered fields run 1 to 38, and three money columns are
        /// totaled: original loan amount, payments to date and loan balance.
        /// </summary>
        public void PrepareGrid_Schedule_C(TrlCore.TrlCore_SqlTable_FEC_ScheduleC sqlschc)
        {
            Datagridunit.SetCaptionText("Schedule C - Loans");
            Datagridunit.CreateIncludeColumn();
            Datagridunit.CreateTextBoxColumn(sqlschc.SC_Identity, "ID [Col=]", 30);
            Datagridunit.CreateTextBoxColumn(sqlschc.SC_RptId, "Rpt ID [Col=]", 30);
            Datagridunit.CreateTextBoxColumn(sqlschc.FormType, "Form Type [Col=1]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc.FecCommitteeId, "Fec Cmte Id [Col=2]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc.TransactionId, "TranID [Col=3]", 50);
            // Freeze follows TranID, field 3.
            Datagridunit.Freeze();
            Datagridunit.CreateTextBoxColumn(sqlschc.ReceiptLineNumber, "Receipt Line Num [Col=4]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc.EntityType, "Entity Type [Col=5]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc.LenderOrganizationName, "Name (Loan Source) [Col=6]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc.LenderLastName, "Last Name [Col=7]", 80);
            Datagridunit.CreateTextBoxColumn(sqlschc.LenderFirstName, "First Name [Col=8]", 80);
            Datagridunit.CreateTextBoxColumn(sqlschc.LenderMiddleName, "Middle Name [Col=9]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc.LenderPrefix, "Lender Prefix [Col=10]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc.LenderSuffix, "Lender Suffix [Col=11]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc.LenderStreet, "Street 1 [Col=12]", 120);
            Datagridunit.CreateTextBoxColumn(sqlschc.LenderStreet2, "Street 2 [Col=13]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc.LenderCity, "City [Col=14]", 80);
            Datagridunit.CreateTextBoxColumn(sqlschc.LenderState, "State [Col=15]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc.LenderZipCode, "Zip [Col=16]", 70);
            Datagridunit.CreateTextBoxColumn(sqlschc.ElectionCode, "Election [Col=17]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc.ElectionDescription, "Election Desc [Col=18]", 50);
            // Original amount, payments and balance, Col=19 to 21, each get a Format2 column
            // directly followed by its total.
            Datagridunit.CreateTextBoxColumn_Format2(sqlschc.LoanAmount, "Org Amount of Loan [Col=19]", 80);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn_Format2(sqlschc.LoanPayments, "Payment to Date [Col=20]", 80);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn_Format2(sqlschc.LoanBalance, "Loan Balance [Col=21]", 80);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn(sqlschc.LoanDate, "Date (Incurred) [Col=22]", 60);
            Datagridunit.CreateTextBoxColumn(sqlschc.LoanDueDate, "Due Date Terms [Col=23]", 60);
            // The interest rate uses a plain text column, not Format2, so it is neither formatted
            // as money nor totaled.
            Datagridunit.CreateTextBoxColumn(sqlschc.LoanInterestRate, "PCT Rate Terms [Col=24]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc.Secured, "Secured [Col=25]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc.PersonalFunds, "Personal Funds [Col=26]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc.LenderFecCommitteeId, "Fec Cmte ID Num [Col=27]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc.LenderCandidateFecId, "Fec Candidate ID [Col=28]", 50);
            // These headers repeat the lender's name labels, but they are bound to the lender
            // candidate fields (Col=29 to 33), not the lender name fields (Col=7 to 11).
            Datagridunit.CreateTextBoxColumn(sqlschc.LenderCandidateLastName, "Last Name [Col=29]", 80);
            Datagridunit.CreateTextBoxColumn(sqlschc.LenderCandidateFirstName, "First Name [Col=30]", 80);
            Datagridunit.CreateTextBoxColumn(sqlschc.LenderCandidateMiddleName, "Middle Name [Col=31]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc.LenderCandidatePrefix, "Title [Col=32]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc.LenderCandidateSuffix, "Suffix [Col=33]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc.LenderCandidateOffice, "Can / Office [Col=34]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc.LenderCandidateState, "Can / State [Col=35]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc.LenderCandidateDistrict, "Can / Dist [Col=36]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc.MemoCode, "Memo Code [Col=37]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc.MemoText, "Memo Text [Col=38]", 100);
            // Closing width, as in the other schedules.
            Datagridunit.Width = 515;
        }

        /// <summary>
        /// Lays out Schedule C1, loans and lines of credit from lending institutions. After the
        /// numbered header, the letters (A.1, B.1, D.2, E.3 and so on) group the fields by section.
        /// Five money columns are totaled: loan amount, credit this draw, total balance, collateral
        /// value and estimated value.
        /// </summary>
        public void PrepareGrid_Schedule_C1(TrlCore.TrlCore_SqlTable_FEC_ScheduleC1 sqlschc1)
        {
            Datagridunit.SetCaptionText("Schedule C1 - Loans and Lines of Credit from Lending Institutions");
            Datagridunit.CreateIncludeColumn();
            Datagridunit.CreateTextBoxColumn(sqlschc1.SC1_Identity, "ID [Col=]", 30);
            Datagridunit.CreateTextBoxColumn(sqlschc1.SC1_RptId, "Rpt ID [Col=]", 30);
            Datagridunit.CreateTextBoxColumn(sqlschc1.FormType, "Form Type [Col=1]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc1.FecNumber, "Fec Cmte Id [Col=2]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc1.TransactionId, "Fec Trx ID # [Col=3]", 90);
            // Freeze follows the transaction id, field 3.
            Datagridunit.Freeze();
            Datagridunit.CreateTextBoxColumn(sqlschc1.BackReferenceTransactionId, "Back Ref TranID [Col=4]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc1.LenderOrganizationName, "Name (Loan Source) [Col=5]", 80);
            Datagridunit.CreateTextBoxColumn(sqlschc1.LenderStreet1, "Street 1 [Col=6]", 120);
            Datagridunit.CreateTextBoxColumn(sqlschc1.LenderStreet2, "Street 2 [Col=7]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc1.LenderCity, "City [Col=8]", 80);
            Datagridunit.CreateTextBoxColumn(sqlschc1.LenderState, "State [Col=9]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc1.LenderZipCode, "Zip [Col=10]", 70);
            // The loan amount is the first of the five totaled Format2 columns.
            Datagridunit.CreateTextBoxColumn_Format2(sqlschc1.LoanAmount, "Amount of Loan [Col=11]", 80);
            Datagridunit.ActivateSummary_Total();
            // The interest rate is a plain text column, as in Schedule C, so it is not totaled.
            Datagridunit.CreateTextBoxColumn(sqlschc1.LoanInterestRatePercent, "Loan Interest Rate Percent [Col=12]", 80);
            Datagridunit.CreateTextBoxColumn(sqlschc1.LoanIncurredDate, "Date (Incurred) [Col=13]", 60);
            Datagridunit.CreateTextBoxColumn(sqlschc1.LoanDueDate, "Date (Due) [Col=14]", 60);
            Datagridunit.CreateTextBoxColumn(sqlschc1.LoanRestructured, "A.1 (Loan Restructured?) [Col=15]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc1.DateOfOriginalLoan, "A.2 Date (Of Original Loan) [Col=16]", 60);
            // These Format2 columns are created 50 wide rather than the 80 used for most money
            // columns; they are still formatted and totaled the same way.
            Datagridunit.CreateTextBoxColumn_Format2(sqlschc1.CreditAmountThisDraw, "B.1 Credit Amt This Draw [Col=17]", 50);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn_Format2(sqlschc1.TotalBalance, "B.2 Total Balance [Col=18]", 50);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn(sqlschc1.OthersLiable, "Other Liable? (Guarantors) [Col=19]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc1.CollateralProvided, "D. Collateral? [Col=20]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc1.CollateralDescription, "D.1 Collateral Description [Col=21]", 50);
            // Collateral value is totaled even though it sits among the descriptive D fields.
            Datagridunit.CreateTextBoxColumn_Format2(sqlschc1.CollateralValue, "D.2 Collateral Value/Amount [Col=22]", 50);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn(sqlschc1.PerfectedInterest, "D.3 Perfected Interest [Col=23]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc1.FutureIncome, "E.1 Future Income? [Col=24]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc1.FutureIncomeDescription, "E.2 Description [Col=25]", 80);
            // The estimated value of future income is the last totaled column in C1.
            Datagridunit.CreateTextBoxColumn_Format2(sqlschc1.EstimatedValue, "E.3 Estimated Value [Col=26]", 50);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn(sqlschc1.DateAccountEstablished, "E.4 Date Account established [Col=27]", 60);
            Datagridunit.CreateTextBoxColumn(sqlschc1.AccountName, "E.5 IND/NAME (Account Location) [Col=28]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc1.AccountStreet1, "E.6 Street 1 [Col=29]", 120);
            Datagridunit.CreateTextBoxColumn(sqlschc1.AccountStreet2, "E.7 Street 2 [Col=30]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc1.AccountCity, "E.8 City [Col=31]", 80);
            Datagridunit.CreateTextBoxColumn(sqlschc1.AccountState, "E.9 State [Col=32]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc1.AccountZipCode, "E.10 Zip [Col=33]", 70);
            Datagridunit.CreateTextBoxColumn(sqlschc1.AccountAuthorizationDate, "E.11 Dep Acct Auth Date (Presidential) [Col=34]", 60);
            Datagridunit.CreateTextBoxColumn(sqlschc1.BasisOfLoanDescription, "F.Desc (state bases of Loan) [Col=35]", 80);
            Datagridunit.CreateTextBoxColumn(sqlschc1.TreasurerLastName, "G. Trs. Last Name [Col=36]", 80);
            Datagridunit.CreateTextBoxColumn(sqlschc1.TreasurerFirstName, "G. Trs. First Name [Col=37]", 80);
            Datagridunit.CreateTextBoxColumn(sqlschc1.TreasurerMiddleName, "G. Trs. Middle Name [Col=38]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc1.TreasurerPrefix, "G. Trs. Prefix [Col=39]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc1.TreasurerSuffix, "G. Trs. Suffix [Col=40]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc1.DateSignedByTreasurer, "G. Trs. Date Signed [Col=41]", 60);
            Datagridunit.CreateTextBoxColumn(sqlschc1.AuthorizedLastName, "H. Auth Last Name [Col=42]", 80);
            Datagridunit.CreateTextBoxColumn(sqlschc1.AuthorizedFirstName, "H. Auth First Name [Col=43]", 80);
            Datagridunit.CreateTextBoxColumn(sqlschc1.AuthorizedMiddleName, "H. Auth Middle Name [Col=44]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc1.AuthorizedPrefix, "H. Auth Prefix [Col=45]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc1.AuthorizedSuffix, "H. Auth Suffix [Col=46]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc1.AuthorizedTitle, "H. Auth Title [Col=47]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc1.DateSignedByAuthorized, "H. Auth Date Signed [Col=48]", 60);
            // Closing width, as in the other schedules.
            Datagridunit.Width = 515;
        }

        /// <summary>
        /// Lays out Schedule C2, guarantors. Unlike the other schedules, its headers carry no
        /// [Col=n] numbers and the method never calls Freeze. Only the guaranteed amount is
        /// totaled.
        /// </summary>
        public void PrepareGrid_Schedule_C2(TrlCore.TrlCore_SqlTable_FEC_ScheduleC2 sqlschc2)
        {
            Datagridunit.SetCaptionText("Schedule C2 - Loan Guarantor Name & Address Information");
            Datagridunit.CreateIncludeColumn();
            Datagridunit.CreateTextBoxColumn(sqlschc2.SC2_Identity, "ID", 30);
            Datagridunit.CreateTextBoxColumn(sqlschc2.SC2_RptId, "Rpt ID", 30);
            Datagridunit.CreateTextBoxColumn(sqlschc2.FormType, "Form Type", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc2.FecNumber, "Fec Cmte Id", 50);
            // C2 has no TransactionId column; the back reference transaction id stands where the
            // other schedules place their transaction id.
            Datagridunit.CreateTextBoxColumn(sqlschc2.BackReferenceTransactionId, "Back Ref TranID", 90);
            Datagridunit.CreateTextBoxColumn(sqlschc2.GuarantorLastName, "Last Name", 80);
            Datagridunit.CreateTextBoxColumn(sqlschc2.GuarantorFirstName, "First Name", 80);
            Datagridunit.CreateTextBoxColumn(sqlschc2.GuarantorMiddleName, "Middle Name", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc2.GuarantorPrefix, "Prefix", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc2.GuarantorSuffix, "Suffix", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc2.GuarantorStreet1, "Street 1", 120);
            Datagridunit.CreateTextBoxColumn(sqlschc2.GuarantorStreet2, "Street 2", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc2.GuarantorCity, "City", 80);
            Datagridunit.CreateTextBoxColumn(sqlschc2.GuarantorState, "State", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc2.GuarantorZipCode, "Zip Code", 70);
            Datagridunit.CreateTextBoxColumn(sqlschc2.GuarantorEmployer, "Employer", 80);
            Datagridunit.CreateTextBoxColumn(sqlschc2.GuarantorOccupation, "Occupation", 80);
            // The only money column in C2, paired with its total.
            Datagridunit.CreateTextBoxColumn_Format2(sqlschc2.GuaranteedAmount, "Amount of Guarantee", 80);
            Datagridunit.ActivateSummary_Total();
            // Closing width, as in the other schedules.
            Datagridunit.Width = 515;
        }

        /// <summary>
        /// Lays out Schedule D, debts and obligations. There are no back reference columns, so
        /// Entity Type is Col=4. The four balance columns (beginning, incurred, payments, closing)
        /// are all totaled.
        /// </summary>
        public void PrepareGrid_Schedule_D(TrlCore.TrlCore_SqlTable_FEC_ScheduleD sqlschd)
        {
            Datagridunit.SetCaptionText("Schedule D - Debts and Obligations");
            Datagridunit.CreateIncludeColumn();
            Datagridunit.CreateTextBoxColumn(sqlschd.SD_Identity, "ID", 30);
            Datagridunit.CreateTextBoxColumn(sqlschd.SD_RptId, "Rpt ID", 30);
            Datagridunit.CreateTextBoxColumn(sqlschd.FormType, "Form Type [Col=1]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschd.FecNumber, "Fec Cmte Id [Col=2]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschd.TransactionId, "Tran ID [Col=3]", 90);
            // Freeze follows Tran ID, field 3.
            Datagridunit.Freeze();
            Datagridunit.CreateTextBoxColumn(sqlschd.EntityType, "Entity Type [Col=4]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschd.CreditorOrganizationName, "Organization Name [Col=5]", 100);
            Datagridunit.CreateTextBoxColumn(sqlschd.CreditorLastName, "Last Name [Col=6]", 80);
            Datagridunit.CreateTextBoxColumn(sqlschd.CreditorFirstName, "First Name [Col=7]", 80);
            Datagridunit.CreateTextBoxColumn(sqlschd.CreditorMiddleName, "Middle Name [Col=8]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschd.CreditorPrefix, "Prefix [Col=9]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschd.CreditorSuffix, "Suffix [Col=10]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschd.CreditorStreet1, "Street 1 [Col=11]", 120);
            Datagridunit.CreateTextBoxColumn(sqlschd.CreditorStreet2, "Street 2 [Col=12]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschd.CreditorCity, "City [Col=13]", 80);
            Datagridunit.CreateTextBoxColumn(sqlschd.CreditorState, "State [Col=14]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschd.CreditorZipCode, "Zip Code [Col=15]", 70);
            Datagridunit.CreateTextBoxColumn(sqlschd.Description, "Nature/Purpose of Debt [Col=16]", 100);
            // The four consecutive Format2 balance columns, Col=17 to 20, are each followed by
            // their own ActivateSummary_Total.
            Datagridunit.CreateTextBoxColumn_Format2(sqlschd.PeriodBeginBalance, "Beginning Balance [Col=17]", 80);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn_Format2(sqlschd.IncurredThisPeriod, "Incurred this Period [Col=18]", 80);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn_Format2(sqlschd.PaymentsThisPeriod, "Payment this Period [Col=19]", 80);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn_Format2(sqlschd.PeriodEndBalance, "Balance at Close [Col=20]", 80);
            Datagridunit.ActivateSummary_Total();
            // Closing width, as in the other schedules.
            Datagridunit.Width = 515;
        }

        /// <summary>
        /// Lays out Schedule E, independent expenditures. Fields are numbered 1 to 44 with two
        /// totals: the expenditure amount and the calendar year-to-date amount for the office
        /// sought.
        /// </summary>
        public void PrepareGrid_Schedule_E(TrlCore.TrlCore_SqlTable_FEC_ScheduleE sqlsche)
        {
            Datagridunit.SetCaptionText("Schedule E - Itemized Independent Expenditures");
            Datagridunit.CreateIncludeColumn();
            Datagridunit.CreateTextBoxColumn(sqlsche.SE_Identity, "ID", 30);
            Datagridunit.CreateTextBoxColumn(sqlsche.SE_RptId, "Rpt ID", 30);
            Datagridunit.CreateTextBoxColumn(sqlsche.FormType, "Form Type [Col=1]", 50);
            Datagridunit.CreateTextBoxColumn(sqlsche.FecNumber, "Fec Cmte Id [Col=2]", 50);
            Datagridunit.CreateTextBoxColumn(sqlsche.TransactionId, "Tran Id [Col=3]", 90);
            // Freeze follows Tran Id, field 3.
            Datagridunit.Freeze();
            Datagridunit.CreateTextBoxColumn(sqlsche.BackReferenceTransactionId, "Back Reference Tran Id [Col=4]", 90);
            Datagridunit.CreateTextBoxColumn(sqlsche.BackReferenceScheduleName, "Back Reference Sched Name [Col=5]", 50);
            Datagridunit.CreateTextBoxColumn(sqlsche.EntityType, "Entity Type [Col=6]", 50);
            Datagridunit.CreateTextBoxColumn(sqlsche.PayeeOrganizationName, "Organization Name [Col=7]", 100);
            Datagridunit.CreateTextBoxColumn(sqlsche.PayeeLastName, "Last Name [Col=8]", 80);
            Datagridunit.CreateTextBoxColumn(sqlsche.PayeeFirstName, "First Name [Col=9]", 80);
            Datagridunit.CreateTextBoxColumn(sqlsche.PayeeMiddleName, "Middle Name [Col=10]", 50);
            Datagridunit.CreateTextBoxColumn(sqlsche.PayeePrefix, "Prefix [Col=11]", 50);
            Datagridunit.CreateTextBoxColumn(sqlsche.PayeeSuffix, "Suffix [Col=12]", 50);
            Datagridunit.CreateTextBoxColumn(sqlsche.PayeeStreet1, "Street 1 [Col=13]", 120);
            Datagridunit.CreateTextBoxColumn(sqlsche.PayeeStreet2, "Street 2 [Col=14]", 50);
            Datagridunit.CreateTextBoxColumn(sqlsche.PayeeCity, "City [Col=15]", 80);
            Datagridunit.CreateTextBoxColumn(sqlsche.PayeeState, "State [Col=16]", 50);
            Datagridunit.CreateTextBoxColumn(sqlsche.PayeeZipCode, "Zip Code [Col=17]", 70);
            Datagridunit.CreateTextBoxColumn(sqlsche.ElectionCode, "Item Elect CD [Col=18]", 50);
            Datagridunit.CreateTextBoxColumn(sqlsche.ElectionOtherDescription, "Item Elect Other [Col=19]", 50);
            Datagridunit.CreateTextBoxColumn(sqlsche.DisseminationDate, "Dissemination Date [Col=20]", 60);
            // The expenditure amount, Col=21, is totaled.
            Datagridunit.CreateTextBoxColumn_Format2(sqlsche.ExpenditureAmount, "Amount [Col=21]", 80);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn(sqlsche.DisbursementDate, "Disbursement Date [Col=22]", 60);
            // The calendar year-to-date column, Col=23, is also Format2 and totaled; the
            // dissemination and disbursement dates around it are plain text.
            Datagridunit.CreateTextBoxColumn_Format2(sqlsche.CalendarYtdExpenditures, "Calendar YTD - Office Sought [Col=23]", 80);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn(sqlsche.ExpenditurePurpose, "Transaction Description [Col=24]", 100);
            Datagridunit.CreateTextBoxColumn(sqlsche.CategoryCode, "Category Code [Col=25]", 50);
            Datagridunit.CreateTextBoxColumn(sqlsche.PayeeCommitteeFecNumber, "Committee Number [Col=26]", 50);
            // Support/oppose and the S/O candidate columns after it are plain text columns.
            Datagridunit.CreateTextBoxColumn(sqlsche.SupportOposeCode, "Support/Oppose [Col=27]", 50);
            Datagridunit.CreateTextBoxColumn(sqlsche.CandidateFecNumber, "S/O Candidate ID [Col=28]", 60);
            Datagridunit.CreateTextBoxColumn(sqlsche.CandidateLastName, "S/O Candidate Last Name [Col=29]", 80);
            Datagridunit.CreateTextBoxColumn(sqlsche.CandidateFirstName, "S/O Candidate First Name [Col=30]", 80);
            Datagridunit.CreateTextBoxColumn(sqlsche.CandidateMiddleName, "S/O Candidate Middle Name [Col=31]", 50);
            Datagridunit.CreateTextBoxColumn(sqlsche.CandidatePrefix, "S/O Candidate Prefix [Col=32]", 50);
            Datagridunit.CreateTextBoxColumn(sqlsche.CandidateSuffix, "S/O Candidate Suffix [Col=33]", 50);
            Datagridunit.CreateTextBoxColumn(sqlsche.CandidateOffice, "S/O Candidate Office [Col=34]", 60);
            Datagridunit.CreateTextBoxColumn(sqlsche.CandidateDistrict, "S/O Candidate District [Col=35]", 60);
            Datagridunit.CreateTextBoxColumn(sqlsche.CandidateState, "S/O Candidate State [Col=36]", 60);
            // The completing person's name fields and signing date follow the candidate fields,
            // ahead of the memo columns.
            Datagridunit.CreateTextBoxColumn(sqlsche.CompletingLastName, "Completing Last Name [Col=37]", 80);
            Datagridunit.CreateTextBoxColumn(sqlsche.CompletingFirstName, "Completing First Name [Col=38]", 80);
            Datagridunit.CreateTextBoxColumn(sqlsche.CompletingMiddleName, "Completing Middle Name [Col=39]", 50);
            Datagridunit.CreateTextBoxColumn(sqlsche.CompletingPrefix, "Completing Prefix [Col=40]", 50);
            Datagridunit.CreateTextBoxColumn(sqlsche.CompletingSuffix, "Completing Suffix [Col=41]", 50);
            Datagridunit.CreateTextBoxColumn(sqlsche.DateSigned, "Date (Signed) [Col=42]", 60);
            Datagridunit.CreateTextBoxColumn(sqlsche.MemoCode, "Memo Code [Col=43]", 50);
            Datagridunit.CreateTextBoxColumn(sqlsche.MemoText, "Memo Text [Col=44]", 100);
            // Closing width, as in the other schedules.
            Datagridunit.Width = 515;
        }

        // ==========================================================================================
        // Schedule A lines of the Form 3 panels. TrlDesk_GridPanel_Fec_FM3_Sch_A and
        // TrlDesk_GridPanel_Fec_FM3S_Sch_A both fill sqlscha through the members and methods below.
        // Other FEC panels declare their own members of some of these names, which hide these.
        public TrlDesk_Card_Disclosure_Data_FEC FECData;
        /// <summary>
        /// Receives every warning the fill methods and BuildName helpers raise. It must be set
        /// before any of them runs, because each one calls AddWarning on it.
        /// </summary>
        public TrlDesk_Card_Disclosure_FEC formDisclosure;
        /// <summary>
        /// The only member read from it here is FECContributionItemizedLevel, the threshold
        /// ActionNew_SqlTable_Contributions_Itemized compares the aggregate against.
        /// </summary>
        public TrlDesk_Compact_Disclosure_FEC formCompact;
        /// <summary>
        /// Its RecordID is copied into SARptId on every line, which ties the Schedule A line to
        /// this disclosure report.
        /// </summary>
        public TrlCore.TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport;
        /// <summary>
        /// The Schedule A line being filled. The fill methods only assign its fields; nothing in
        /// this class adds, saves or clears a row. A field that a branch does not assign keeps
        /// whatever value it held before.
        /// </summary>
        public TrlCore.TrlCore_SqlTable_FEC_ScheduleA sqlscha;

        /// <summary>
        /// Read by ActionNew_SqlTable_Transfers_Contributor, both as the aggregate it writes and as
        /// the 200 cutoff for employer and occupation, so it must be set before that call.
        /// </summary>
        protected decimal AggregateAmount;
        /// <summary>
        /// Written as the aggregate amount by ActionNew_SqlTable_Transfers_Transferer; it plays no
        /// part in any threshold.
        /// </summary>
        protected decimal AggregateAmountTransferer;
        /// <summary>
        /// Picks the branch in every fill method. CCM, PAC and PTY take the committee branch, CAN
        /// takes the candidate branch, and IND decides employer and occupation warnings. BuildName
        /// also checks for CCM, PAC, COM and ORG.
        /// </summary>
        protected string EntityType;
        /// <summary>
        /// Set by the OfficeSought switch in the CAN branches and then written to CandidateOffice;
        /// it is kept in a field, not a local.
        /// </summary>
        protected string FecCandidateOffice;
        // The form type written to each line and its warnings; TrlDesk_GridPanel_Fec_FM3_Sch_A keeps
        // it in its own formTypex field.
        protected virtual string formType { get; set; }
        /// <summary>
        /// strCanName, strCanOffice and strCanState are joined into the earmark memo as "Earmarked
        /// for " + name + ", " + office + ", " + state.
        /// </summary>
        protected string strCanName;
        protected string strCanOffice;
        protected string strCanState;
        /// <summary>
        /// Copied to TransactionId by all three fill methods, so it must hold the id for the line
        /// about to be filled.
        /// </summary>
        protected string TranID;
        /// <summary>
        /// Becomes the memo text, after trimming, in ActionNew_SqlTable_Transfers_Contributor.
        /// </summary>
        protected string TransfererName;
        /// <summary>
        /// Holds the ZIP code cut to at most five characters by the contribution method. Both
        /// transfer methods use a local variable instead of this field.
        /// </summary>
        protected string zipcode;
        /// <summary>
        /// Set only by the contribution method, and only when the committee type id is not 1.
        /// Otherwise it keeps its earlier value.
        /// </summary>
        protected string TransactionCode { get; set; }

        // ------------------------------------------------------
        // One contribution line of Schedule A. decAggregateAmount is tested against the itemization
        // level and written as the aggregate outside performance mode. boolPostElection takes the
        // post-election aggregate and election name in performance mode, and raises the missing
        // employer and occupation warnings for every donor rather than only individuals.
        public void ActionNew_SqlTable_Contributions_Itemized(decimal decAggregateAmount, bool boolPostElection)
        {
            // eleccode comes from the contribution's own election record. It is the value tested
            // for a leading G or P in both modes, even when the written code comes from elsewhere.
            string eleccode = "";
            // The donor's full display name, reused in the missing address, employer and
            // occupation warnings.
            string Header = FECData.sqlcontribution.sqlvoter.LastFirstMiddleName.Text;
            eleccode = FECData.sqlcontribution.sqlelection.ElectionFECCode.Text;
            // --------------------------------------------
            // Do not populate
            // PageNumber, LineNumber

            // Populate   
            sqlscha.SARptId.Data = sqldisclosurereport.RecordID;

            // A recount fund contribution changes the shared formType to "SA15" before FormType
            // and every later warning read it. Because formType is a property rather than a local,
            // the new value remains after this call returns.
            if (FECData.sqlcontribution.sqlelection.IsRecountCycleFund.Data)
                formType = "SA15";

            sqlscha.FormType.Text = formType;
            
            #region filer information

            // An empty committee FEC number only raises a warning; the line is still filled.
            sqlscha.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            if (sqlscha.FecNumber.Text == "")
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Required Filer Committee Id Number.", context.global.sqlcommitteeMaster);

            #endregion

            #region contribution information
            // The entity type is written as given; this method does not check that it is one of
            // the codes the branches below test for.
            sqlscha.EntityType.Text = EntityType;
            #endregion

            #region voter information for (Donor Info)

            // ----------------------------------------
            #region address information

            if (FECData.sqlcontribution.sqlvoter.AddressMainHomeId.Data == 0)
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Address: " + Header, FECData.sqlcontribution.sqlvoter);

            // Street, city and state use Assign_Truncate, and each emptiness test runs after the
            // assignment, so it checks the stored value. A missing main home address (id 0) is
            // warned about separately, just above.
            sqlscha.Street.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqladdressHome.Street.Text);
            if (sqlscha.Street.Text == "")
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "(warning) Missing Contributor Street1.", FECData.sqlcontribution.sqlvoter);
            sqlscha.Street2.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqladdressHome.Street2.Text);

            sqlscha.City.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqladdressHome.City.Text);
            if (sqlscha.City.Text == "")
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "(warning) Missing Contributor City.", FECData.sqlcontribution.sqlvoter);

            sqlscha.State.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqladdressHome.State.Text);
            if (sqlscha.State.Text == "")
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "(warning) Missing Contributor State.", FECData.sqlcontribution.sqlvoter);

            // Keeps the first five characters of a longer ZIP, so "12345-6789" is stored as
            // "12345". A ZIP of five or fewer characters is kept as it is, and an empty one
            // triggers the warning two lines down.
            if (FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5)
                zipcode = FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text.Substring(0, 5);
            else
                zipcode = FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text;
            // Assigned through Text, not Assign_Truncate; the step above already limits it to five
            // characters.
            sqlscha.ZipCode.Text = zipcode;
            if (sqlscha.ZipCode.Text == "")
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "(warning) Missing Contributor Zip.", FECData.sqlcontribution.sqlvoter);
            // ~ ~ ~ ~ ~ ~ ~ ~ ~ 
            #endregion

            // ----------------------------------------
            #region name information...election date and year, along with address and employer information

            // ------------------------------------------------------------------
            if (FECData.PerformanceMode)
            {
                // In performance mode the written code is eleccode itself. The name is filled only
                // for codes that do not start with G or P, and boolPostElection chooses between
                // the performance-mode name lookup and the plain one. This assumes eleccode is not
                // empty, because Substring(0, 1) throws ArgumentOutOfRangeException on an empty
                // string.
                sqlscha.ElectionCode.Text = eleccode;
                if (eleccode.Substring(0, 1) != "G" && eleccode.Substring(0, 1) != "P")
                    sqlscha.ElectionName.Assign_Truncate(boolPostElection ? FECData.sqlelectionLoad.GetElectionNamePerformanceMode(FECData.sqlcontribution.ElectionId.Data) : FECData.sqlelectionLoad.GetElectionName(FECData.sqlcontribution.ElectionId.Data));
                else
                    sqlscha.ElectionName.Assign_Truncate("");
            }
            else
            {
                // Outside performance mode the code is looked up through FECData.sqlelection by
                // the contribution's election id, and the name through context.global.sqlelection.
                // The G/P test still reads eleccode from the contribution's own election record.
                sqlscha.ElectionCode.Text = FECData.sqlelection.GetElectionCode(FECData.sqlcontribution.ElectionId.Data);
                if (eleccode.Substring(0, 1) != "G" && eleccode.Substring(0, 1) != "P")
                    sqlscha.ElectionName.Assign_Truncate(context.global.sqlelection.GetElectionName(FECData.sqlcontribution.ElectionId.Data));
                else
                    sqlscha.ElectionName.Assign_Truncate("");
            }

            // ----------------------------------------
            if (decAggregateAmount > formCompact.FECContributionItemizedLevel)
            {
                // These warnings apply only to individual donors (every donor on a post-election line)
                // on forms other than SA11C. The fields are still written, even when empty.
                if (FECData.sqlcontribution.sqlvoter.Employer.Text.Length == 0 && formType != "SA11C" && (boolPostElection || EntityType == "IND"))
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Employer: " + Header, FECData.sqlcontribution.sqlvoter);

                if (FECData.sqlcontribution.sqlvoter.Occupation.Text.Length == 0 && formType != "SA11C" && (boolPostElection || EntityType == "IND"))
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Missing Occupation: " + Header, FECData.sqlcontribution.sqlvoter);

                // Employer and occupation are written only when decAggregateAmount is strictly
                // above formCompact.FECContributionItemizedLevel. With a level of 200, an
                // aggregate of exactly 200 skips this block and leaves both fields as they were,
                // while 200.01 writes them, cut by BuildName to its 38 limit.
                sqlscha.Employer.Text = BuildName(38, FECData.sqlcontribution.sqlvoter.Employer.Text, "Employer");
                sqlscha.Occupation.Text = BuildName(38, FECData.sqlcontribution.sqlvoter.Occupation.Text, "Occupation");
            }

            // ----------------------------------------
            if (FECData.PerformanceMode)
                sqlscha.AggregateAmount.Data = boolPostElection ? FECData.sqlcontribution.Disclosure_PostElectionAggregate.Data : FECData.sqlcontribution.Disclosure_CycleAggregate.Data;
            else
                sqlscha.AggregateAmount.Data = decAggregateAmount;
            // The aggregate has just been chosen: in performance mode it is the post-election or
            // cycle aggregate from the contribution record, depending on boolPostElection, and
            // otherwise decAggregateAmount. The date is then stored as the eight-digit integer
            // produced by formatting it as yyyyMMdd.
            sqlscha.ContributionDate.Data = int.Parse(FECData.sqlcontribution.ContributionDate.Data.ToString("yyyyMMdd"));
            sqlscha.Amount.Data = FECData.sqlcontribution.Amount.Data;
            // For committee types other than 1, TransactionCode starts as "15". A CAN entity
            // changes it to "15c", and an outgoing earmark changes it to "15e" only when the
            // entity is not CAN, since CAN is tested first.
            if (context.global.sqlcommitteeMaster.CommitteeTypeId.Data != 1)
            {
                TransactionCode = "15";
                if (EntityType == "CAN")
                {
                    TransactionCode = "15c";
                }
                else if (FECData.sqlcontribution.EarmarkGoingOutFlag.Data == true)
                {
                    TransactionCode = "15e";
                }
            }
            // The contribution's memo text, trimmed and truncated, becomes the transaction
            // description.
            sqlscha.TransactionDescription.Assign_Truncate(FECData.sqlcontribution.MemoText.Text.Trim());
            #endregion
            #endregion

            #region conditional for Contributions to other political committees
            // Committee donors (CCM, PAC, PTY) take the committee's filer id and name from the
            // voter record. In the committee branch of the next lines, the committee name is read
            // from the voter's FirstName field, as the organization name is further down.
            if (EntityType == "CCM" || EntityType == "PAC" || EntityType == "PTY")
            {
                sqlscha.CandidateCommitteeFilerId.Text = FECData.sqlcontribution.sqlvoter.EntityFilerId.Text;
                // BuildName caps the committee name at 90 characters and raises its too-long or
                // too-short warnings.
                sqlscha.CandidateCommitteeName.Text = BuildName(90, FECData.sqlcontribution.sqlvoter.FirstName.Text, "Organization Name");

                // Candidate details are copied only when the voter links to a candidate
                // (CandidateXid > 0) and the donor is not a party.
                if (FECData.sqlcontribution.sqlvoter.CandidateXid.Data > 0 && EntityType != "PTY")
                {
                    sqlscha.CandidateFilerId.Text = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateFilerId.Text;
					if (FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateFilerId.Text.Trim() == "")
						formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, missing candidate (First Name)", FECData.sqlcontribution.sqlvoter.sqlcandidate);

					if (FECData.sqlcontribution.sqlvoter.sqlcandidate.LastName.Text.Trim() == "")
						formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, missing candidate (Last Name)", FECData.sqlcontribution.sqlvoter.sqlcandidate);
					// Each candidate name part is written even when its warning has fired, so an
					// empty value reaches the line as an empty field.
					sqlscha.CandidateLastName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.LastName.Text);

					sqlscha.CandidateFirstName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.FirstName.Text);
                    sqlscha.CandidateMiddleName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.MiddleName.Text);
                    sqlscha.CandidateTitle.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.Title.Text);
                    sqlscha.CandidateSuffix.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.Suffix.Text);

                    // Office code and state are copied with Text, not Assign_Truncate.
                    sqlscha.CandidateOffice.Text = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text;
                    sqlscha.CandidateOfficeState.Text = FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeState.Text;

                    if (FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text.Trim() == "")
                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, missing candidate (Office District)", FECData.sqlcontribution.sqlvoter.sqlcandidate);

                    // An empty district only warns and leaves CandidateOfficeDistrict as it was. A
                    // non-empty district is read with int.Parse, which throws FormatException on
                    // non-numeric text such as "AL".
                    if (FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text.Length > 0)
                        sqlscha.CandidateOfficeDistrict.Data = int.Parse(FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text);
                }
            }
            #endregion

            #region conditional for CANDIDATE OWN CONTRIBUTIONS OR CANDIDATE OWN REFUNDS
            else if (EntityType == "CAN")
            {
                // For a candidate's own contribution, the filer id, office, state and district
                // come from the committee master record, while the name parts come from the donor
                // voter record.
                if (context.global.sqlcommitteeMaster.CandidateFECNumber.Text.Trim() == "")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, Missing your committees candidate (FEC Filer Id)", context.global.sqlcommitteeMaster);
				sqlscha.CandidateFilerId.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;

                if (FECData.sqlcontribution.sqlvoter.LastName.Text.Trim() == "")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, Missing donor candidate last name.", FECData.sqlcontribution.sqlvoter);
				sqlscha.CandidateLastName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.LastName.Text);

                sqlscha.CandidateFirstName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.FirstName.Text);
                sqlscha.CandidateMiddleName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.MiddleName.Text);
                sqlscha.CandidateTitle.Assign_Truncate(FECData.sqlcontribution.sqlvoter.Title.Text);
                sqlscha.CandidateSuffix.Assign_Truncate(FECData.sqlcontribution.sqlvoter.Suffix.Text);

                // Only these three OfficeSought values set FecCandidateOffice, to P, H or S.
                switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
                {
                    case 10526: FecCandidateOffice = "P"; break;
                    case 10519: FecCandidateOffice = "H"; break;
                    case 10518: FecCandidateOffice = "S"; break;

                }

                // Warns when the office letter is empty; the value is still written on the next
                // line.
                if (FecCandidateOffice == "")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, Missing donor candidate office.", context.global.sqlcommitteeMaster);
				sqlscha.CandidateOffice.Text = FecCandidateOffice;

                if (context.global.sqlcommitteeMaster.JurisdictionState.Text.Trim() == "")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, Missing donor candidate jurisdiction state.", context.global.sqlcommitteeMaster);
				sqlscha.CandidateOfficeState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;

                // The jurisdiction district is written only when present and is parsed with
                // int.Parse, so any non-numeric text throws.
                if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                    sqlscha.CandidateOfficeDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
            }
            #endregion

            #region Conduit Information
            // Conduit fields are cleared unconditionally; this method never fills them.
            sqlscha.ConduitName.Text = "";
            sqlscha.ConduitStreet.Text = "";
            sqlscha.ConduitStreet2.Text = "";
            sqlscha.ConduitCity.Text = "";
            sqlscha.ConduitState.Text = "";
            sqlscha.ConduitZipCode.Text = "";
            #endregion

            #region Memo
            // Memo code starts empty and memo text starts as the non-monetary description. Payment
            // method 4 replaces that text with the description prefixed by "In-Kind Received ".
            sqlscha.MemoCode.Text = "";
            sqlscha.MemoText.Text = FECData.sqlcontribution.NonMonetaryDescription.Text;
            if (FECData.sqlcontribution.PaymentMethodId.Data == 4)
                sqlscha.MemoText.Text = "In-Kind Received " + FECData.sqlcontribution.NonMonetaryDescription.Text;

            // Each flag below sets memo code X and appends its word, putting one space before it
            // when text already exists. Flags stack: with an empty description, Redesignated plus
            // Reattributed gives "Redesignated Reattributed".
            if (FECData.sqlcontribution.Redesignated.Data)
            {
                sqlscha.MemoCode.Text = "X";
                if (sqlscha.MemoText.Text.Length > 0)
                    sqlscha.MemoText.Text = sqlscha.MemoText.Text + " ";
                sqlscha.MemoText.Text = sqlscha.MemoText.Text + "Redesignated";
            }
            // Redesignation adds its own word after any earlier ones.
            if (FECData.sqlcontribution.Redesignation.Data)
            {
                sqlscha.MemoCode.Text = "X";
                if (sqlscha.MemoText.Text.Length > 0)
                    sqlscha.MemoText.Text = sqlscha.MemoText.Text + " ";
                sqlscha.MemoText.Text = sqlscha.MemoText.Text + "Redesignation";
            }
            // Reattribution is tested and appended separately from Reattributed below.
            if (FECData.sqlcontribution.Reattribution.Data)
            {
                sqlscha.MemoCode.Text = "X";
                if (sqlscha.MemoText.Text.Length > 0)
                    sqlscha.MemoText.Text = sqlscha.MemoText.Text + " ";
                sqlscha.MemoText.Text = sqlscha.MemoText.Text + "Reattribution";
            }
            if (FECData.sqlcontribution.Reattributed.Data)
            {
                sqlscha.MemoCode.Text = "X";
                if (sqlscha.MemoText.Text.Length > 0)
                    sqlscha.MemoText.Text = sqlscha.MemoText.Text + " ";
                sqlscha.MemoText.Text = sqlscha.MemoText.Text + "Reattributed";
            }
            // The exempt legal flag appends the longest fixed text: "MEMO EXEMPT Exempt
            // Legal/Accounting".
            if (FECData.sqlcontribution.ExemptLegalServiceFlag.Data)
            {
                sqlscha.MemoCode.Text = "X";
                if (sqlscha.MemoText.Text.Length > 0)
                    sqlscha.MemoText.Text = sqlscha.MemoText.Text + " ";
                sqlscha.MemoText.Text = sqlscha.MemoText.Text + "MEMO EXEMPT Exempt Legal/Accounting";
            }
            // For an outgoing earmark, the pass-through flag alone decides the memo code. Without
            // it the code is set back to empty, even if an earlier flag had set X. The earmark
            // text is then appended with the same spacing rule.
            if (FECData.sqlcontribution.EarmarkGoingOutFlag.Data == true)
            {
                if (FECData.sqlcontribution.EarmarkGoingOutPassThroughFlag.Data == true)
                    sqlscha.MemoCode.Text = "X";
                else
                    sqlscha.MemoCode.Text = "";

                if (sqlscha.MemoText.Text.Length > 0)
                    sqlscha.MemoText.Text = sqlscha.MemoText.Text + " ";

                sqlscha.MemoText.Text = sqlscha.MemoText.Text + "Earmarked for " + strCanName + ", " + strCanOffice + ", " + strCanState;
            }

            // The final trim removes the trailing space left when the description is empty, so
            // payment method 4 with no description yields "In-Kind Received".
            sqlscha.MemoText.Text = sqlscha.MemoText.Text.Trim();
            #endregion

            #region Disclosure meta data
            // The transaction id comes from the shared TranID. Back reference fields and the SI/SL
            // code are cleared on every call.
            sqlscha.TransactionId.Text = TranID;
            sqlscha.BackReferenceTransactionId.Text = "";
            sqlscha.BackReferenceScheduleName.Text = "";
            sqlscha.ReferenceToSIorSLSystemCode.Text = "";
            #endregion
            // ------------------------------------------------
            // Populate
            switch (FECData.sqlcontribution.sqlvoter.ContributorTypeId.Data)
            {
                // Contributor types 1, 5 and 6 write the personal name parts with limits of 30,
                // 20, 20, 10 and 10 through BuildName. Types 2, 3, 4, 7, 8 and 20 write
                // OrganizationName from the voter's FirstName, capped at 200. Each branch writes
                // only its own name fields.
                case 1: // Ind
                case 5: // Loan
                case 6: // Gift
                    sqlscha.LastName.Text = BuildName(30, FECData.sqlcontribution.sqlvoter.LastName.Text, "Last Name");
                    sqlscha.FirstName.Text = BuildName(20, FECData.sqlcontribution.sqlvoter.FirstName.Text, "First Name");
                    sqlscha.MiddleName.Text = BuildName(20, FECData.sqlcontribution.sqlvoter.MiddleName.Text, "Middle Name");
                    sqlscha.Title.Text = BuildName(10, FECData.sqlcontribution.sqlvoter.Title.Text, "Title");
                    sqlscha.Suffix.Text = BuildName(10, FECData.sqlcontribution.sqlvoter.Suffix.Text, "Suffix");
                    break;

                case 2: // Org
                case 3: // Ctte
                case 4: // Party
                case 7:
                case 8:
                case 20:
                    sqlscha.OrganizationName.Text = BuildName(200, FECData.sqlcontribution.sqlvoter.FirstName.Text, "Organization Name");
                    break;

                // Any other contributor type id, including 0, only raises an error-level warning
                // naming the contact id, so the line gets no name at all.
                default:
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Error: Contributor type ID not set. Please verify voter " + FECData.sqlcontribution.sqlvoter.ContactId.Data.ToString() + " " + FECData.sqlcontribution.sqlvoter.FirstName.Text + " " + FECData.sqlcontribution.sqlvoter.LastName.Text, FECData.sqlcontribution.sqlvoter);
                    break;
            }
        }

        /// <summary>
        /// Fills a Schedule A transfer line from a contributor record in FECData.sqlcontribution.
        /// Compared with the contribution method it marks the line included, uses the shared
        /// AggregateAmount, always sets memo code X and uses BuildName_Contributor for names. It
        /// raises fewer missing-field warnings.
        /// </summary>
        public void ActionNew_SqlTable_Transfers_Contributor()
        {
            string Tran = "";
            // Holds the donor's full display name, despite the variable's name; it is used only in
            // the missing-address warning.
            string firstname = FECData.sqlcontribution.sqlvoter.LastFirstMiddleName.Text;

            // This transfer method and the transferer method set Include to true; the contribution
            // method does not touch it.
            sqlscha.Include.Data = true;
            sqlscha.SARptId.Data = sqldisclosurereport.RecordID;
            sqlscha.FormType.Text = formType;
            sqlscha.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            sqlscha.EntityType.Text = EntityType;

            sqlscha.Street.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqladdressHome.Street.Text);
            sqlscha.Street2.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqladdressHome.Street2.Text);

            sqlscha.City.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqladdressHome.City.Text);
            sqlscha.State.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqladdressHome.State.Text);
            string tempzipcode;
            // The ZIP is cut to five characters in a local variable, leaving the shared zipcode
            // field untouched, and is then written with Assign_Truncate.
            if (FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text.Length > 5)
                tempzipcode = FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text.Substring(0, 5);
            else
                tempzipcode = FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode.Text;
            if (FECData.sqlcontribution.sqlvoter.AddressMainHomeId.Data == 0)
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(),formType, "Missing Address: " + firstname, FECData.sqlcontribution.sqlvoter);
            sqlscha.ZipCode.Assign_Truncate(tempzipcode);

            // FindRow positions sqlelectionLoad on the election id. If no row is found, drow is
            // null and ExtCore_Exception is thrown, leaving the line partly filled with the fields
            // set above.
            if (FECData.PerformanceMode)
            {
                FECData.sqlelectionLoad.FindRow(FECData.sqlcontribution.ElectionId.Data);
                if (FECData.sqlelectionLoad.drow == null) throw new ExtCore_Exception();
                Tran = FECData.sqlelectionLoad.ElectionFECCode.Text;
                sqlscha.ElectionCode.Text = Tran;
                // As in the contribution method, the election name is kept only for codes that do
                // not start with G or P, and an empty code makes Substring throw.
                if (Tran.Substring(0, 1) != "G" && Tran.Substring(0, 1) != "P")
                    sqlscha.ElectionName.Assign_Truncate(FECData.sqlelectionLoad.ElectionName.Text);
                else
                    sqlscha.ElectionName.Assign_Truncate("");
            }
            else
            {
                // Single Row Load Cannot Leverage SqlCommand.Provider
                //
                sqlscha.ElectionCode.Text = FECData.sqlelection.GetElectionCode(FECData.sqlcontribution.ElectionId.Data);
                // Outside performance mode, GetElectionCode is called a second time with the same
                // id to obtain the code for the G/P test.
                Tran = FECData.sqlelection.GetElectionCode(FECData.sqlcontribution.ElectionId.Data);
                if (Tran.Substring(0, 1) != "G" && Tran.Substring(0, 1) != "P")
                    sqlscha.ElectionName.Assign_Truncate(context.global.sqlelection.GetElectionName(FECData.sqlcontribution.ElectionId.Data));
                else
                    sqlscha.ElectionName.Assign_Truncate("");
            }
            // This method uses a fixed cutoff of 200 with >=, not the itemization level. An
            // aggregate of 200 writes employer and occupation, while 199.99 clears both.
            if (AggregateAmount >= 200)
            {
                // For organization-type contributors, BuildName_Contributor returns an empty
                // string, so these fields end up empty for them even above the cutoff.
                sqlscha.Employer.Text = BuildName_Contributor(38, FECData.sqlcontribution.sqlvoter.Employer.Text, "Employer");
                sqlscha.Occupation.Text = BuildName_Contributor(38, FECData.sqlcontribution.sqlvoter.Occupation.Text, "Occupation");
            }
            else
            {
                sqlscha.Employer.Text = "";
                sqlscha.Occupation.Text = "";
            }
            sqlscha.AggregateAmount.Data = AggregateAmount;

            // The date is stored as the eight-digit yyyyMMdd integer, the same as in the
            // contribution method.
            if (FECData.sqlcontribution.ContributionDate.Data.ToString() != "")
                sqlscha.ContributionDate.Data = int.Parse(FECData.sqlcontribution.ContributionDate.Data.ToString("yyyyMMdd"));
            sqlscha.Amount.Data = FECData.sqlcontribution.Amount.Data;
            //Setting Description
            if (FECData.sqlcontribution.MemoText.Text != "")
                sqlscha.TransactionDescription.Text = FECData.sqlcontribution.MemoText.Text;
            else
                sqlscha.TransactionDescription.Text = "Transfer In Affiliated";
            // The memo text is used when it is not exactly empty; otherwise the fixed text
            // "Transfer In Affiliated" is used. A memo of only spaces passes the test and becomes
            // empty after this trim.
            sqlscha.TransactionDescription.Text = sqlscha.TransactionDescription.Text.Trim();

            // Writes the entity type to the console text output through ExtCore_Util as a trace
            // mark; it does not change the line.
            ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "EntityType  " + EntityType,ExtCore_Debug.GetSourceLoc());
            
            //If Candidate Committee
            if (EntityType == "CCM" || EntityType == "PAC" || EntityType == "PTY")
            {
                // The committee fields use Assign_Truncate directly, so an overlong committee name
                // is cut silently, with none of BuildName's warnings.
                sqlscha.CandidateCommitteeFilerId.Assign_Truncate(FECData.sqlcontribution.sqlvoter.EntityFilerId.Text);
                sqlscha.CandidateCommitteeName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.FirstName.Text);

                // As in the contribution method, candidate details are copied only for a linked
                // candidate on a non-party committee.
                if (FECData.sqlcontribution.sqlvoter.CandidateXid.Data > 0 && EntityType != "PTY")
                {
                    if (FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateFilerId.Text.Trim() == "")
                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(),formType, "Warning, missing candidate (Filer Id)", FECData.sqlcontribution.sqlvoter.sqlcandidate);
                    // The candidate filer id is written even after the empty-id warning, so it can
                    // be stored empty.
                    sqlscha.CandidateFilerId.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateFilerId.Text);
                    if (FECData.sqlcontribution.sqlvoter.sqlcandidate.FirstName.Text.Trim() == "")
                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(),formType, "Warning, missing candidate (First Name)", FECData.sqlcontribution.sqlvoter.sqlcandidate);
                    if (FECData.sqlcontribution.sqlvoter.sqlcandidate.LastName.Text.Trim() == "")
                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(),formType, "Warning, missing candidate (Last Name)", FECData.sqlcontribution.sqlvoter.sqlcandidate);
                    sqlscha.CandidateLastName.Text = FECData.sqlcontribution.sqlvoter.sqlcandidate.FirstName.Text;
                    sqlscha.CandidateFirstName.Text = FECData.sqlcontribution.sqlvoter.sqlcandidate.LastName.Text;
                    sqlscha.CandidateMiddleName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.MiddleName.Text);
                    sqlscha.CandidateTitle.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.Title.Text);
                    sqlscha.CandidateSuffix.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.Suffix.Text);
                    // Office code and state are truncated here, unlike the plain Text copy in the
                    // contribution method.
                    sqlscha.CandidateOffice.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode.Text);
                    sqlscha.CandidateOfficeState.Assign_Truncate(FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeState.Text);
                    if (FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text.Trim() == "")
                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(),formType, "Warning, missing candidate (Office District)", FECData.sqlcontribution.sqlvoter.sqlcandidate);
                    // The district follows the same rule as before: an empty value only warns, and
                    // a non-empty one goes through int.Parse, which throws on non-numeric text.
                    if (FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text.Length > 0)
                        sqlscha.CandidateOfficeDistrict.Data = int.Parse(FECData.sqlcontribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict.Text);
                }
            }
            else if (EntityType == "CAN")
            {
                // For a candidate's own transfer, the filer id, office, state and district come
                // from the committee master record, and the name parts from the voter record.
                if (context.global.sqlcommitteeMaster.CandidateFECNumber.Text.Trim() == "")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(),formType, "Warning, missing your committees candidate (FEC Filer Id)", context.global.sqlcommitteeMaster);
                sqlscha.CandidateFilerId.Assign_Truncate(context.global.sqlcommitteeMaster.CandidateFECNumber.Text);

                sqlscha.CandidateLastName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.LastName.Text);
                sqlscha.CandidateFirstName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.FirstName.Text);
                sqlscha.CandidateMiddleName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.MiddleName.Text);
                sqlscha.CandidateTitle.Assign_Truncate(FECData.sqlcontribution.sqlvoter.Title.Text);
                sqlscha.CandidateSuffix.Assign_Truncate(FECData.sqlcontribution.sqlvoter.Suffix.Text);
                // The same three OfficeSought values map to P, H and S as in the contribution
                // method; here no warning follows an empty result.
                switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
                {
                    case 10526:
                        FecCandidateOffice = "P";
                        break;
                    case 10519:
                        FecCandidateOffice = "H";
                        break;
                    case 10518:
                        FecCandidateOffice = "S";
                        break;
                }
                sqlscha.CandidateOffice.Assign_Truncate(FecCandidateOffice);
                sqlscha.CandidateOfficeState.Assign_Truncate(context.global.sqlcommitteeMaster.JurisdictionState.Text);
                // The district is parsed only when the jurisdiction district text is non-empty.
                if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                    sqlscha.CandidateOfficeDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);

            }
            else
            {
                // Any other entity type clears every candidate field and sets the district to 0.
                // The contribution method has no such branch and leaves those fields as they were.
                sqlscha.CandidateCommitteeFilerId.Text = "";// No End Line Writing for Non PAC Rptr
                sqlscha.CandidateCommitteeName.Text = ""; // No End Line Writing for Non PAC /or party committee Rptr
                sqlscha.CandidateFilerId.Text = "";// No End Line Writing for Non PAC/Party Rptr
                sqlscha.CandidateLastName.Assign_Truncate("");
                sqlscha.CandidateFirstName.Assign_Truncate("");
                sqlscha.CandidateMiddleName.Assign_Truncate("");
                sqlscha.CandidateTitle.Assign_Truncate("");
                sqlscha.CandidateSuffix.Assign_Truncate("");
                sqlscha.CandidateOffice.Text = "";
                sqlscha.CandidateOfficeState.Text = "";
                sqlscha.CandidateOfficeDistrict.Data = 0;
            }
            // Conduit fields are cleared unconditionally, as in the contribution method.
            sqlscha.ConduitName.Text = "";
            sqlscha.ConduitStreet.Text = "";
            sqlscha.ConduitStreet2.Text = "";
            sqlscha.ConduitCity.Text = "";
            sqlscha.ConduitState.Text = "";
            sqlscha.ConduitZipCode.Text = "";
            // Every line from this method is marked with memo code X.
            sqlscha.MemoCode.Text = "X";

            // The memo holds only the trimmed TransfererName; the contribution's own memo text
            // went to the transaction description instead.
            sqlscha.MemoText.Text = TransfererName;
            sqlscha.MemoText.Text = sqlscha.MemoText.Text.Trim();
            // The transaction id comes from the shared TranID, and the back references and SI/SL
            // code are cleared.
            sqlscha.TransactionId.Text = TranID;
            sqlscha.BackReferenceTransactionId.Text = "";
            sqlscha.BackReferenceScheduleName.Text = "";
            sqlscha.ReferenceToSIorSLSystemCode.Text = "";

            // The same contributor type groups as the contribution method. Types 1, 5 and 6 reach
            // the default branch of BuildName_Contributor, so they get truncation and its
            // warnings.
            switch (FECData.sqlcontribution.sqlvoter.ContributorTypeId.Data)
            {
                case 1:  
                case 5:
                case 6:
                    sqlscha.LastName.Text = BuildName_Contributor(30, FECData.sqlcontribution.sqlvoter.LastName.Text, "Last Name");
                    sqlscha.FirstName.Text = BuildName_Contributor(20, FECData.sqlcontribution.sqlvoter.FirstName.Text, "First Name");
                    sqlscha.MiddleName.Text = BuildName_Contributor(20, FECData.sqlcontribution.sqlvoter.MiddleName.Text, "Middle Name");
                    sqlscha.Title.Text = BuildName_Contributor(10, FECData.sqlcontribution.sqlvoter.Title.Text, "Title");
                    sqlscha.Suffix.Text = BuildName_Contributor(10, FECData.sqlcontribution.sqlvoter.Suffix.Text, "Suffix");
                    break;
                case 2:
                case 3:
                case 4:
                case 7:
                case 8:
                case 20:
                    // The organization name comes from the voter's FirstName and is cut silently
                    // by Assign_Truncate, without a too-long warning.
                    sqlscha.OrganizationName.Assign_Truncate(FECData.sqlcontribution.sqlvoter.FirstName.Text);
                    break;
                // The warning for an unknown type names the voter but, unlike the contribution
                // method, not the contact id.
                default:
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(),formType, "Error: Contributor type ID not set. Please verify voter " + FECData.sqlcontribution.sqlvoter.FirstName.Text + " " + FECData.sqlcontribution.sqlvoter.LastName.Text, FECData.sqlcontribution.sqlvoter);
                    break;
            }
        }

        /// <summary>
        /// Fills a Schedule A transfer line from FECData.sqltransferin and its sqltransferer rather
        /// than a contributor. Employer, occupation and memo are always empty, the aggregate comes
        /// from AggregateAmountTransferer, and the description is fixed.
        /// </summary>
        public void ActionNew_SqlTable_Transfers_Transferer()
        {
            string TranCode;

            // The header fields are set exactly as in the contributor transfer method.
            sqlscha.Include.Data = true;
            sqlscha.SARptId.Data = sqldisclosurereport.RecordID;
            sqlscha.FormType.Text = formType;
            sqlscha.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
            sqlscha.EntityType.Text = EntityType;

            // Street and Street2 are copied with Text and are not truncated. City and state come
            // from the transferer's sqlZipCode lookup, not from address fields on the transferer
            // record.
            sqlscha.Street.Text = FECData.sqltransferin.sqltransferer.Street.Text;
            sqlscha.Street2.Text = FECData.sqltransferin.sqltransferer.Street2.Text;
            string tempzipcode;
            // The ZIP is cut to five characters in a local variable, as in the contributor
            // transfer.
            if (FECData.sqltransferin.sqltransferer.ZipCode.Text.Length > 5)
                tempzipcode = FECData.sqltransferin.sqltransferer.ZipCode.Text.Substring(0, 5);
            else
                tempzipcode = FECData.sqltransferin.sqltransferer.ZipCode.Text;
            sqlscha.City.Assign_Truncate(FECData.sqltransferin.sqltransferer.sqlZipCode.City.Text);
            sqlscha.State.Text = FECData.sqltransferin.sqltransferer.sqlZipCode.State.Text;
            sqlscha.ZipCode.Text = tempzipcode;

            // The election comes from the transfer record's ElectionId. In performance mode a
            // missing election row throws ExtCore_Exception, the same as in the contributor
            // transfer.
            if (FECData.PerformanceMode)
            {
                FECData.sqlelectionLoad.FindRow(FECData.sqltransferin.ElectionId.Data);
                if (FECData.sqlelectionLoad.drow == null) throw new ExtCore_Exception();
                TranCode = FECData.sqlelectionLoad.ElectionFECCode.Text;
                sqlscha.ElectionCode.Text = TranCode;
                if (TranCode.Substring(0, 1) != "G" && TranCode.Substring(0, 1) != "P")
                    sqlscha.ElectionName.Assign_Truncate(FECData.sqlelectionLoad.ElectionName.Text);
                else
                    sqlscha.ElectionName.Assign_Truncate("");
            }
            else
            {
                // Outside performance mode, the code is again looked up twice, once for the field
                // and once for the G/P test.
                sqlscha.ElectionCode.Text = FECData.sqlelection.GetElectionCode(FECData.sqltransferin.ElectionId.Data);
                TranCode = FECData.sqlelection.GetElectionCode(FECData.sqltransferin.ElectionId.Data);
                if (TranCode.Substring(0, 1) != "G" && TranCode.Substring(0, 1) != "P")
                    sqlscha.ElectionName.Assign_Truncate(context.global.sqlelection.GetElectionName(FECData.sqltransferin.ElectionId.Data));
                else
                    sqlscha.ElectionName.Assign_Truncate("");
            }

            // Employer and occupation are always cleared for a transferer.
            sqlscha.Employer.Text = "";
            sqlscha.Occupation.Text = "";
            sqlscha.AggregateAmount.Data = AggregateAmountTransferer;

            // The transfer date is formatted into the same eight-digit yyyyMMdd integer.
            sqlscha.ContributionDate.Data = int.Parse(FECData.sqltransferin.TransferDate.Data.ToString("yyyyMMdd"));
            sqlscha.Amount.Data = FECData.sqltransferin.Amount.Data;
            // The description is always the fixed text "Transfer In Affiliated", whatever the
            // transfer record holds.
            sqlscha.TransactionDescription.Text = "Transfer In Affiliated";
            sqlscha.TransactionDescription.Text = sqlscha.TransactionDescription.Text.Trim();

            //If Candidate Committee
            if (EntityType == "CCM" || EntityType == "PAC" || EntityType == "PTY")
            {
                // For committee transferers only the filer id and committee name are written; this
                // branch sets none of the candidate fields.
                sqlscha.CandidateCommitteeFilerId.Assign_Truncate(FECData.sqltransferin.sqltransferer.FilerId.Text);
                sqlscha.CandidateCommitteeName.Assign_Truncate(FECData.sqltransferin.sqltransferer.CommitteeName.Text);
            }
            else if (EntityType == "CAN")
            {
                // For a CAN transferer, the candidate filer id, office, state and district come
                // from the committee master record, and only the last and first names come from
                // the transferer.
                if (context.global.sqlcommitteeMaster.CandidateFECNumber.Text.Trim() == "")
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Warning, missing your committees candidate (FEC Filer Id)", context.global.sqlcommitteeMaster);

                sqlscha.CandidateFilerId.Assign_Truncate(context.global.sqlcommitteeMaster.CandidateFECNumber.Text);

                sqlscha.CandidateLastName.Assign_Truncate(FECData.sqltransferin.sqltransferer.LastName.Text);
                sqlscha.CandidateFirstName.Assign_Truncate(FECData.sqltransferin.sqltransferer.FirstName.Text);
                // The same three-value OfficeSought mapping to P, H and S.
                switch (context.global.sqlcommitteeMaster.OfficeSought.Data)
                {
                    case 10526:
                        FecCandidateOffice = "P";
                        break;
                    case 10519:
                        FecCandidateOffice = "H";
                        break;
                    case 10518:
                        FecCandidateOffice = "S";
                        break;
                }
                sqlscha.CandidateOffice.Assign_Truncate(FecCandidateOffice);

                sqlscha.CandidateOfficeState.Assign_Truncate(context.global.sqlcommitteeMaster.JurisdictionState.Text);
                // The district is parsed with int.Parse only when the jurisdiction district text
                // is non-empty.
                if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
                    sqlscha.CandidateOfficeDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);

            }
            else
            {
                // Other entity types clear every candidate field and set the district to 0.
                sqlscha.CandidateCommitteeFilerId.Text = "";
                sqlscha.CandidateCommitteeName.Text = "";
                sqlscha.CandidateFilerId.Text = "";
                sqlscha.CandidateLastName.Assign_Truncate("");
                sqlscha.CandidateFirstName.Assign_Truncate("");
                sqlscha.CandidateMiddleName.Assign_Truncate("");
                sqlscha.CandidateTitle.Assign_Truncate("");
                sqlscha.CandidateSuffix.Assign_Truncate("");
                sqlscha.CandidateOffice.Text = "";
                sqlscha.CandidateOfficeState.Text = "";
                sqlscha.CandidateOfficeDistrict.Data = 0;
            }
            // Conduit and memo fields are all cleared; this method never fills them.
            sqlscha.ConduitName.Text = "";
            sqlscha.ConduitStreet.Text = "";
            sqlscha.ConduitStreet2.Text = "";
            sqlscha.ConduitCity.Text = "";
            sqlscha.ConduitState.Text = "";
            sqlscha.ConduitZipCode.Text = "";
            sqlscha.MemoCode.Text = "";
            sqlscha.MemoText.Text = "";
            sqlscha.MemoText.Text = sqlscha.MemoText.Text.Trim();
            // The transaction id comes from the shared TranID, as in the other fill methods.
            sqlscha.TransactionId.Text = TranID;
            sqlscha.BackReferenceTransactionId.Text = "";
            sqlscha.BackReferenceScheduleName.Text = "";
            sqlscha.ReferenceToSIorSLSystemCode.Text = "";
            // This switch reads the transferer's EntityTypeId, whose groups differ from
            // ContributorTypeId. Ids 1 and 4 write last and first names and clear the middle name,
            // title and suffix. Ids 2, 3, 5, 6 and 7 write the committee name, capped at 200
            // through BuildName_Transferer.
            switch (FECData.sqltransferin.sqltransferer.EntityTypeId.Data)
            {
                case 1:
                case 4:
                    sqlscha.LastName.Text = BuildName_Transferer(30, FECData.sqltransferin.sqltransferer.LastName.Text, "Last Name");
                    sqlscha.FirstName.Text = BuildName_Transferer(20, FECData.sqltransferin.sqltransferer.FirstName.Text, "First Name");
                    sqlscha.MiddleName.Text = "";
                    sqlscha.Title.Text = "";
                    sqlscha.Suffix.Text = "";
                    break;
                case 2:
                case 3:
                case 5:
                case 6:
                case 7:
                    sqlscha.OrganizationName.Text = BuildName_Transferer(200, FECData.sqltransferin.sqltransferer.CommitteeName.Text, "Committee Name");
                    break;
                default:
                    // Unlike the contributor warnings, this one passes no record to AddWarning; it
                    // names the transferer id and committee name in the message instead.
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Error: Transferer type ID not set. Please verify transferer id. " + FECData.sqltransferin.sqltransferer.TransfererId.Data.ToString() + " " + FECData.sqltransferin.sqltransferer.CommitteeName.Text);
                    break;
            }
        }

        /// <summary>
        /// Returns str cut to fit intLength and raises warnings about the current contribution's
        /// voter, which it reads from FECData.sqlcontribution even though it is given only a
        /// string. The shared formType labels each warning.
        /// </summary>
        public string BuildName(int intLength, string str, string strColumnName)
        {
            // A string longer than intLength is cut to its first intLength - 1 characters, so a
            // 45-character employer with a limit of 38 comes back as 37 characters. A string of
            // exactly intLength is kept whole.
            if (str.Length > intLength)
            {
                str = str.Substring(0, intLength - 1);
                // GetSourceLoc is given a fixed method name and location rather than the caller's
                // own, so every too-long warning from here reports the same source.
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("BuildName",
                        "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3S_Sch_A.CS",
                        2648), formType, strColumnName + " for " + FECData.sqlcontribution.sqlvoter.LastFirstMiddleName.Text
                        + " is too long.",
                        FECData.sqlcontribution.sqlvoter);
            }
            // The too-short check fires only when the result is empty and the voter is missing a
            // first or last name. An empty middle name for a voter with both names raises nothing.
            if (str.Length==0 && (FECData.sqlcontribution.sqlvoter.FirstName.Text.Length==0 || FECData.sqlcontribution.sqlvoter.LastName.Text.Length == 0))
            {
                // For CCM, PAC, COM and ORG, an empty Employer or Occupation is not reported, but
                // any other empty column still is.
                if ((EntityType == "CCM") || (EntityType == "PAC") || (EntityType == "COM") || EntityType == "ORG") // Committee
                {
                    if (strColumnName != "Occupation" && strColumnName != "Employer")
                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("BuildName",
                            "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3S_Sch_A.CS",
                            2656), formType, strColumnName + " for voter " + FECData.sqlcontribution.sqlvoter.LastFirstMiddleName.Text
                            + " is too short.",
                            FECData.sqlcontribution.sqlvoter);
                }
                else
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("BuildName",
                        "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3S_Sch_A.CS",
                        2659), formType, strColumnName + " for voter " + FECData.sqlcontribution.sqlvoter.LastFirstMiddleName.Text
                        + " is too short.",
                        FECData.sqlcontribution.sqlvoter);
            }
            // Returns the possibly shortened string; an empty input comes back empty.
            return (str);
        }
        /// <summary>
        /// Like BuildName, except that organization-type contributors always get an empty string
        /// back, whatever str holds. Its too-short warnings are also split by column: name columns
        /// and employer or occupation columns are checked on different conditions.
        /// </summary>
        public string BuildName_Contributor(int intLength, string str, string strColumnName)
        {
            switch (FECData.sqlcontribution.sqlvoter.ContributorTypeId.Data)
            {
                case 2: // Candidate
                case 3: // PAC
                case 4: // Committee
                case 7: // Party
                case 8: // Org
                case 20: // PAC under construction
                    // The input is discarded, so for these types the name, employer and occupation
                    // calls in the transfer method all yield empty fields.
                    str = "";
                    break;
                default:
                    // The same cut as BuildName: first intLength - 1 characters when the input is
                    // longer than intLength. Here the warning names the voter by first and last
                    // name.
                    if (str.Length > intLength)
                    {
                        str = str.Substring(0, intLength - 1);
                        formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("BuildName_Contributor",
                                "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3S_Sch_A.CS",
                                2745), formType, strColumnName + " for "
                                + FECData.sqlcontribution.sqlvoter.FirstName.Text + " "
                                + FECData.sqlcontribution.sqlvoter.LastName.Text + " is too long.",
                                FECData.sqlcontribution.sqlvoter);
                    }
                    // An empty result warns only for the First Name and Last Name columns, and
                    // only when the voter is missing either of those names.
                    if (str.Length==0 && (FECData.sqlcontribution.sqlvoter.FirstName.Text.Length==0 || FECData.sqlcontribution.sqlvoter.LastName.Text.Length == 0))
                    {
                        if (strColumnName == "First Name" || strColumnName == "Last Name")
                            formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("BuildName_Contributor",
                                "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3S_Sch_A.CS",
                                2756), formType, strColumnName + " for voter "
                                + FECData.sqlcontribution.sqlvoter.FirstName.Text + " "
                                + FECData.sqlcontribution.sqlvoter.LastName.Text + " is too short.",
                                FECData.sqlcontribution.sqlvoter);
                    }
                    // An empty result warns for Employer or Occupation when the voter is missing
                    // either one. A voter missing only an occupation therefore gets warnings for
                    // both columns if both come back empty.
                    if (str.Length==0 && (FECData.sqlcontribution.sqlvoter.Employer.Text.Length==0 || FECData.sqlcontribution.sqlvoter.Occupation.Text.Length == 0))
                    {
                        if (strColumnName == "Employer" || strColumnName == "Occupation")
                            formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("BuildName_Contributor",
                                "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_GridPanel\\TrlDesk_GridPanel_Fec_FM3S_Sch_A.CS",
                                2764), formType, strColumnName + " for voter "
                                + FECData.sqlcontribution.sqlvoter.FirstName.Text + " "
                                + FECData.sqlcontribution.sqlvoter.LastName.Text + " is too short.",
                                FECData.sqlcontribution.sqlvoter);
                    }
                    break;
            }
            // Returns the shortened string, or the empty string chosen for organization types.
            return (str);
        }
        /// <summary>
        /// Cuts and checks names taken from the transfer's sqltransferer. Its warnings identify the
        /// transferer by committee name, first and last name and TransfererId, and they pass no
        /// record to AddWarning.
        /// </summary>
        public string BuildName_Transferer(int intLength, string str, string strColumnName)
        {
            if (str.Length > intLength)
            {
                // The same cut as the other helpers: first intLength - 1 characters when the input
                // is longer than intLength.
                str = str.Substring(0, intLength - 1);
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("BuildName_Transferer"), formType,
                    strColumnName + " for " + FECData.sqltransferin.sqltransferer.CommitteeName.Text + " " + FECData.sqltransferin.sqltransferer.FirstName.Text + " " + FECData.sqltransferin.sqltransferer.LastName.Text + " Id=" + FECData.sqltransferin.sqltransferer.TransfererId.Data.ToString() + " is too long.");
            }
            // An empty result warns when any one of the committee name, first name or last name on
            // the transferer is empty. A committee transferer with an empty committee name
            // therefore warns even if its personal names are filled.
            if (str.Length == 0 &&
                (FECData.sqltransferin.sqltransferer.CommitteeName.Text.Length == 0 || FECData.sqltransferin.sqltransferer.FirstName.Text.Length == 0 || FECData.sqltransferin.sqltransferer.LastName.Text.Length == 0))
                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("BuildName_Transferer"), formType,
                    strColumnName + " for transferer " + FECData.sqltransferin.sqltransferer.CommitteeName.Text + " " + FECData.sqltransferin.sqltransferer.FirstName.Text + " " + FECData.sqltransferin.sqltransferer.LastName.Text + " Id=" + FECData.sqltransferin.sqltransferer.TransfererId.Data.ToString() + " is too short.");
            // Returns the possibly shortened string unchanged otherwise.
            return str;

        }
    }
}
