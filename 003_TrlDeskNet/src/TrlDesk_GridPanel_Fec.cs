namespace TrlDeskNet
{
    public class TrlDesk_GridPanel_Fec : TrlDesk_GridPanel 
    {
        /// <summary>
        /// All grid setup goes through the base panel's Datagridunit. The constructor only passes
        /// the context on to the base.
        /// </summary>
        public TrlDesk_GridPanel_Fec(TrlCore.TrlCore_Context context) : base(context)
        {
            
        }

        /// <summary>
        /// This is a virtual hook that returns the row it was given, unchanged. Subclasses override
        /// it to fill in a memo row. Callers get their own argument back when there is no override.
        /// </summary>
        public virtual System.Windows.Forms.DataGridViewRow NewMemoRow(System.Windows.Forms.DataGridViewRow dataGridViewRow)
        {
            //Placeholder for overriden function.
            return dataGridViewRow;
        }

        /// <summary>
        /// Every PrepareGrid method builds its columns strictly in call order. Freeze and
        /// ActivateSummary_Total take no column argument, so each one acts at its position in the
        /// sequence. Insert new columns only where the existing pairs and the frozen block stay
        /// intact.
        /// </summary>
        public void PrepareGrid_Schedule_A(TrlCore.TrlCore_SqlTable_FEC_ScheduleA sqlscha)
        {
            Datagridunit.SetCaptionText("Schedule A - Itemized Receipts");
            Datagridunit.CreateIncludeColumn();
            // ID and Rpt ID have no bracketed position in their headers. The numbered columns that
            // follow start at Col=1, and in this grid they end at Col=45.
            Datagridunit.CreateTextBoxColumn(sqlscha.SAIdentity, "ID", 30);
            Datagridunit.CreateTextBoxColumn(sqlscha.SARptId, "Rpt ID", 30);
            // The bracketed number in each header is the field position it names. These numbers
            // run in the same order as the columns are created, so renumber the later headers when
            // a column is inserted.
            Datagridunit.CreateTextBoxColumn(sqlscha.FormType, "Form Type [Col=1]", 50);
            Datagridunit.CreateTextBoxColumn(sqlscha.FecNumber, "Fec Cmte Id [Col=2]", 50);
            Datagridunit.CreateTextBoxColumn(sqlscha.TransactionId, "Tran Id [Col=3]", 80);
            // Freeze comes right after the transaction id column, so the include column, ID, Rpt
            // ID, Form Type, committee id and transaction id stay pinned while the rest scroll.
            // The pinned text columns take 30+30+50+50+80 = 240 of the 515 pixel width, which
            // leaves at most 275 for scrolling, less the include column. Adding a column above
            // this line widens the pinned block and narrows that space.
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
            // Amount columns use the Format2 variant while identifiers, dates and names use the
            // plain text box column. A new money column needs both the Format2 call and its own
            // ActivateSummary_Total to match.
            Datagridunit.CreateTextBoxColumn_Format2(sqlscha.Amount, "Amount Received [Col=21]", 80);
            // Each ActivateSummary_Total sits directly after the Format2 amount column it is meant
            // to total. If a column is moved or inserted between the two calls, the total lands on
            // a different column.
            Datagridunit.ActivateSummary_Total();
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
            // The width is fixed at 515 whatever the column widths add up to, so most of the
            // columns are reached by scrolling sideways.
            Datagridunit.Width = 515;
        }

        public void PrepareGrid_Schedule_B(TrlCore.TrlCore_SqlTable_FEC_ScheduleB sqlschb)
        {
            Datagridunit.SetCaptionText("Schedule B - Itemized Disbursements");
            Datagridunit.CreateIncludeColumn();
            Datagridunit.CreateTextBoxColumn(sqlschb.SB_Identity, "ID", 30);
            Datagridunit.CreateTextBoxColumn(sqlschb.SB_RptId, "Rpt ID", 30);
            Datagridunit.CreateTextBoxColumn(sqlschb.FormType, "Form Type [Col=1]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschb.FecCommitteeId, "FEC Committee ID [Col=2]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschb.TranId, "Tran ID [Col=3]", 90);
            // In this grid, the pinned block ends after the 90 wide Tran ID column.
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
            // Both amount columns in this grid are totalled, including the semi-annual refunded
            // bundled amount.
            Datagridunit.CreateTextBoxColumn_Format2(sqlschb.ExpenditureAmount, "Expenditure Amount [Col=21]", 80);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn_Format2(sqlschb.SemiAnnualRefundedBundledAmount, "Semi-Annual Refunded Bundled Amount [Col=22]", 80);
            Datagridunit.ActivateSummary_Total();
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
            Datagridunit.Width = 515;
        }

        public void PrepareGrid_Schedule_C(TrlCore.TrlCore_SqlTable_FEC_ScheduleC sqlschc)
        {
            Datagridunit.SetCaptionText("Schedule C - Loans");
            Datagridunit.CreateIncludeColumn();
            // Here the ID and Rpt ID headers carry an empty "[Col=]" marker where Schedules A, B,
            // D and E use none. The numbered fields still start at Form Type.
            Datagridunit.CreateTextBoxColumn(sqlschc.SC_Identity, "ID [Col=]", 30);
            Datagridunit.CreateTextBoxColumn(sqlschc.SC_RptId, "Rpt ID [Col=]", 30);
            Datagridunit.CreateTextBoxColumn(sqlschc.FormType, "Form Type [Col=1]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc.FecCommitteeId, "Fec Cmte Id [Col=2]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc.TransactionId, "TranID [Col=3]", 50);
            // With Freeze after the transaction id, the key columns stay in view while the lender,
            // amount and candidate columns scroll.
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
            // In this grid, three amount columns are totalled in a row: original amount, payments
            // to date and balance. Each has its own ActivateSummary_Total directly after it.
            Datagridunit.CreateTextBoxColumn_Format2(sqlschc.LoanAmount, "Org Amount of Loan [Col=19]", 80);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn_Format2(sqlschc.LoanPayments, "Payment to Date [Col=20]", 80);
            Datagridunit.ActivateSummary_Total();
            // The balance is shown and totalled as its own stored column. It is not worked out
            // from the amount and payment columns next to it.
            Datagridunit.CreateTextBoxColumn_Format2(sqlschc.LoanBalance, "Loan Balance [Col=21]", 80);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn(sqlschc.LoanDate, "Date (Incurred) [Col=22]", 60);
            Datagridunit.CreateTextBoxColumn(sqlschc.LoanDueDate, "Due Date Terms [Col=23]", 60);
            Datagridunit.CreateTextBoxColumn(sqlschc.LoanInterestRate, "PCT Rate Terms [Col=24]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc.Secured, "Secured [Col=25]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc.PersonalFunds, "Personal Funds [Col=26]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc.LenderFecCommitteeId, "Fec Cmte ID Num [Col=27]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc.LenderCandidateFecId, "Fec Candidate ID [Col=28]", 50);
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
            Datagridunit.Width = 515;
        }

        public void PrepareGrid_Schedule_C1(TrlCore.TrlCore_SqlTable_FEC_ScheduleC1 sqlschc1)
        {
            // Only the money columns use CreateTextBoxColumn_Format2 and get a total. The rate,
            // date and yes/no columns between them use the plain text box column.
            Datagridunit.SetCaptionText("Schedule C1 - Loans and Lines of Credit from Lending Institutions");
            Datagridunit.CreateIncludeColumn();
            Datagridunit.CreateTextBoxColumn(sqlschc1.SC1_Identity, "ID [Col=]", 30);
            Datagridunit.CreateTextBoxColumn(sqlschc1.SC1_RptId, "Rpt ID [Col=]", 30);
            Datagridunit.CreateTextBoxColumn(sqlschc1.FormType, "Form Type [Col=1]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc1.FecNumber, "Fec Cmte Id [Col=2]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc1.TransactionId, "Fec Trx ID # [Col=3]", 90);
            // The frozen block ends at the transaction id, which is 90 wide here, so the back
            // reference column is the first one to scroll.
            Datagridunit.Freeze();
            Datagridunit.CreateTextBoxColumn(sqlschc1.BackReferenceTransactionId, "Back Ref TranID [Col=4]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc1.LenderOrganizationName, "Name (Loan Source) [Col=5]", 80);
            Datagridunit.CreateTextBoxColumn(sqlschc1.LenderStreet1, "Street 1 [Col=6]", 120);
            Datagridunit.CreateTextBoxColumn(sqlschc1.LenderStreet2, "Street 2 [Col=7]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc1.LenderCity, "City [Col=8]", 80);
            Datagridunit.CreateTextBoxColumn(sqlschc1.LenderState, "State [Col=9]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc1.LenderZipCode, "Zip [Col=10]", 70);
            Datagridunit.CreateTextBoxColumn_Format2(sqlschc1.LoanAmount, "Amount of Loan [Col=11]", 80);
            Datagridunit.ActivateSummary_Total();
            // The interest rate uses a plain text column and has no total, even though it sits
            // between two totalled amount columns.
            Datagridunit.CreateTextBoxColumn(sqlschc1.LoanInterestRatePercent, "Loan Interest Rate Percent [Col=12]", 80);
            Datagridunit.CreateTextBoxColumn(sqlschc1.LoanIncurredDate, "Date (Incurred) [Col=13]", 60);
            Datagridunit.CreateTextBoxColumn(sqlschc1.LoanDueDate, "Date (Due) [Col=14]", 60);
            Datagridunit.CreateTextBoxColumn(sqlschc1.LoanRestructured, "A.1 (Loan Restructured?) [Col=15]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc1.DateOfOriginalLoan, "A.2 Date (Of Original Loan) [Col=16]", 60);
            // The credit draw, total balance, collateral value and estimated value columns below
            // are each created at width 50, narrower than the 80 used for the loan amount above.
            Datagridunit.CreateTextBoxColumn_Format2(sqlschc1.CreditAmountThisDraw, "B.1 Credit Amt This Draw [Col=17]", 50);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn_Format2(sqlschc1.TotalBalance, "B.2 Total Balance [Col=18]", 50);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn(sqlschc1.OthersLiable, "Other Liable? (Guarantors) [Col=19]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc1.CollateralProvided, "D. Collateral? [Col=20]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc1.CollateralDescription, "D.1 Collateral Description [Col=21]", 50);
            Datagridunit.CreateTextBoxColumn_Format2(sqlschc1.CollateralValue, "D.2 Collateral Value/Amount [Col=22]", 50);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn(sqlschc1.PerfectedInterest, "D.3 Perfected Interest [Col=23]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc1.FutureIncome, "E.1 Future Income? [Col=24]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc1.FutureIncomeDescription, "E.2 Description [Col=25]", 80);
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
            Datagridunit.Width = 515;
        }

        public void PrepareGrid_Schedule_C2(TrlCore.TrlCore_SqlTable_FEC_ScheduleC2 sqlschc2)
        {
            // Unlike the other schedules, this grid calls Freeze nowhere, so every column scrolls,
            // including ID and the back reference. Its headers also carry no bracketed field
            // position.
            Datagridunit.SetCaptionText("Schedule C2 - Loan Guarantor Name & Address Information");
            Datagridunit.CreateIncludeColumn();
            Datagridunit.CreateTextBoxColumn(sqlschc2.SC2_Identity, "ID", 30);
            Datagridunit.CreateTextBoxColumn(sqlschc2.SC2_RptId, "Rpt ID", 30);
            Datagridunit.CreateTextBoxColumn(sqlschc2.FormType, "Form Type", 50);
            Datagridunit.CreateTextBoxColumn(sqlschc2.FecNumber, "Fec Cmte Id", 50);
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
            // The guarantee amount is the only totalled column in this grid, and it is the last
            // column created.
            Datagridunit.CreateTextBoxColumn_Format2(sqlschc2.GuaranteedAmount, "Amount of Guarantee", 80);
            Datagridunit.ActivateSummary_Total();
            // The text columns here add up to 1170 pixels before the include column, against a
            // fixed width of 515, so more than half the grid is off screen at first.
            Datagridunit.Width = 515;
        }

        public void PrepareGrid_Schedule_D(TrlCore.TrlCore_SqlTable_FEC_ScheduleD sqlschd)
        {
            Datagridunit.SetCaptionText("Schedule D - Debts and Obligations");
            Datagridunit.CreateIncludeColumn();
            Datagridunit.CreateTextBoxColumn(sqlschd.SD_Identity, "ID", 30);
            Datagridunit.CreateTextBoxColumn(sqlschd.SD_RptId, "Rpt ID", 30);
            Datagridunit.CreateTextBoxColumn(sqlschd.FormType, "Form Type [Col=1]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschd.FecNumber, "Fec Cmte Id [Col=2]", 50);
            Datagridunit.CreateTextBoxColumn(sqlschd.TransactionId, "Tran ID [Col=3]", 90);
            // The creditor name and address columns scroll past the pinned key columns. The four
            // balance columns at the far right each get a total.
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
            // All four balance columns are totalled on their own. Beginning balance, incurred,
            // payments and closing balance are each summed down the rows, and no column is derived
            // from the others.
            Datagridunit.CreateTextBoxColumn_Format2(sqlschd.PeriodBeginBalance, "Beginning Balance [Col=17]", 80);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn_Format2(sqlschd.IncurredThisPeriod, "Incurred this Period [Col=18]", 80);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn_Format2(sqlschd.PaymentsThisPeriod, "Payment this Period [Col=19]", 80);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn_Format2(sqlschd.PeriodEndBalance, "Balance at Close [Col=20]", 80);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.Width = 515;
        }

        public void PrepareGrid_Schedule_E(TrlCore.TrlCore_SqlTable_FEC_ScheduleE sqlsche)
        {
            Datagridunit.SetCaptionText("Schedule E - Itemized Independent Expenditures");
            Datagridunit.CreateIncludeColumn();
            Datagridunit.CreateTextBoxColumn(sqlsche.SE_Identity, "ID", 30);
            Datagridunit.CreateTextBoxColumn(sqlsche.SE_RptId, "Rpt ID", 30);
            Datagridunit.CreateTextBoxColumn(sqlsche.FormType, "Form Type [Col=1]", 50);
            Datagridunit.CreateTextBoxColumn(sqlsche.FecNumber, "Fec Cmte Id [Col=2]", 50);
            Datagridunit.CreateTextBoxColumn(sqlsche.TransactionId, "Tran Id [Col=3]", 90);
            // Freeze follows the transaction id here as in the other schedules, so the back
            // reference columns are the first to scroll.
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
            // Only the two amount columns are totalled. The dissemination and disbursement dates
            // on either side of them use the plain text column.
            Datagridunit.CreateTextBoxColumn_Format2(sqlsche.ExpenditureAmount, "Amount [Col=21]", 80);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn(sqlsche.DisbursementDate, "Disbursement Date [Col=22]", 60);
            // The calendar year-to-date figure is totalled across rows like the amount column. The
            // total is the plain sum of the rows shown.
            Datagridunit.CreateTextBoxColumn_Format2(sqlsche.CalendarYtdExpenditures, "Calendar YTD - Office Sought [Col=23]", 80);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn(sqlsche.ExpenditurePurpose, "Transaction Description [Col=24]", 100);
            Datagridunit.CreateTextBoxColumn(sqlsche.CategoryCode, "Category Code [Col=25]", 50);
            Datagridunit.CreateTextBoxColumn(sqlsche.PayeeCommitteeFecNumber, "Committee Number [Col=26]", 50);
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
            Datagridunit.CreateTextBoxColumn(sqlsche.CompletingLastName, "Completing Last Name [Col=37]", 80);
            Datagridunit.CreateTextBoxColumn(sqlsche.CompletingFirstName, "Completing First Name [Col=38]", 80);
            Datagridunit.CreateTextBoxColumn(sqlsche.CompletingMiddleName, "Completing Middle Name [Col=39]", 50);
            Datagridunit.CreateTextBoxColumn(sqlsche.CompletingPrefix, "Completing Prefix [Col=40]", 50);
            Datagridunit.CreateTextBoxColumn(sqlsche.CompletingSuffix, "Completing Suffix [Col=41]", 50);
            Datagridunit.CreateTextBoxColumn(sqlsche.DateSigned, "Date (Signed) [Col=42]", 60);
            Datagridunit.CreateTextBoxColumn(sqlsche.MemoCode, "Memo Code [Col=43]", 50);
            Datagridunit.CreateTextBoxColumn(sqlsche.MemoText, "Memo Text [Col=44]", 100);
            Datagridunit.Width = 515;
        }
    }
}
