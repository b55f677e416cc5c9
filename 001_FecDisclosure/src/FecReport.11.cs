/*
 * Turns the rows of six schedule tables (C, C1, C2, D, E and H4) into delimited text, with one
 * method per table that returns all of that table's lines as a single string. Every method takes
 * the same path: for each row index it calls GetData on the table, builds a fresh FecLine from the
 * report's context, sets flgNewFECDelimitor, and appends the row's fields under column numbers
 * counting up from 1. It then calls Append and adds the line's ToString output to a StringBuilder.
 * Text fields go in through .Text, and amounts and dates through .Data, sometimes with a bool or a
 * format string that selects a different AppendColumn overload. Each method reads and advances
 * only its own table, and an empty table yields an empty string.
 */
using System.Text;
using ExtCore;
using TrlCore;
namespace FecDisclosure
{
    public partial class FecReport
    {
        /// <summary>
        /// Writes one line per Schedule C row, 38 columns each. Columns 20, 21 and 36 pass true as
        /// a third argument, while the other .Data columns, 19 and 22, use the two-argument
        /// overload. Keep that split when moving or adding columns, because it decides which
        /// AppendColumn overload handles each value.
        /// </summary>
        public string v82_Create_File_Schedule_C()
        {
            // Collects every row's finished text. With three rows the result is the three ToString
            // outputs back to back, since nothing is inserted between them here.
            StringBuilder sb = new StringBuilder();
            // With zero rows the block is skipped, and the method returns an empty string rather
            // than null.
            if (SqlScheduleC.dtable.Rows.Count > 0)
            {
                // Rows are visited from index 0 to Count - 1, so the output order matches the
                // table's row order.
                for (int rows_index = 0; rows_index < SqlScheduleC.dtable.Rows.Count; rows_index++)
                {
                    // Every field read below goes through the table object, not through a row, so
                    // GetData(rows_index) has to come first. Moving it after any AppendColumn
                    // would mix values from this call with values left by the previous one.
                    SqlScheduleC.GetData(rows_index);
                    // A new FecLine per row keeps one row's columns out of the next row's line.
                    FecLine line = new FecLine(context);
                    // Set before the first AppendColumn, in the same position as in every method
                    // in this file.
                    line.flgNewFECDelimitor = true;
                    // Column numbers are passed explicitly and run 1 to 38 without gaps. Inserting
                    // a field means renumbering every column after it.
                    line.AppendColumn(1, SqlScheduleC.FormType.Text);
                    line.AppendColumn(2, SqlScheduleC.FecCommitteeId.Text);
                    line.AppendColumn(3, SqlScheduleC.TransactionId.Text);
                    line.AppendColumn(4, SqlScheduleC.ReceiptLineNumber.Text);
                    line.AppendColumn(5, SqlScheduleC.EntityType.Text);
                    line.AppendColumn(6, SqlScheduleC.LenderOrganizationName.Text);
                    line.AppendColumn(7, SqlScheduleC.LenderLastName.Text);
                    line.AppendColumn(8, SqlScheduleC.LenderFirstName.Text);
                    line.AppendColumn(9, SqlScheduleC.LenderMiddleName.Text);
                    line.AppendColumn(10, SqlScheduleC.LenderPrefix.Text);
                    line.AppendColumn(11, SqlScheduleC.LenderSuffix.Text);
                    line.AppendColumn(12, SqlScheduleC.LenderStreet.Text);
                    line.AppendColumn(13, SqlScheduleC.LenderStreet2.Text);
                    line.AppendColumn(14, SqlScheduleC.LenderCity.Text);
                    line.AppendColumn(15, SqlScheduleC.LenderState.Text);
                    line.AppendColumn(16, SqlScheduleC.LenderZipCode.Text);
                    line.AppendColumn(17, SqlScheduleC.ElectionCode.Text);
                    line.AppendColumn(18, SqlScheduleC.ElectionDescription.Text);
                    // Amounts and dates are passed as .Data instead of .Text, so they go through a
                    // different overload than the text columns.
                    line.AppendColumn(19, SqlScheduleC.LoanAmount.Data);
                    line.AppendColumn(20, SqlScheduleC.LoanPayments.Data, true);
                    line.AppendColumn(21, SqlScheduleC.LoanBalance.Data, true);
                    line.AppendColumn(22, SqlScheduleC.LoanDate.Data);
                    line.AppendColumn(23, SqlScheduleC.LoanDueDate.Text);
                    line.AppendColumn(24, SqlScheduleC.LoanInterestRate.Text);
                    line.AppendColumn(25, SqlScheduleC.Secured.Text);
                    line.AppendColumn(26, SqlScheduleC.PersonalFunds.Text);
                    line.AppendColumn(27, SqlScheduleC.LenderFecCommitteeId.Text);
                    line.AppendColumn(28, SqlScheduleC.LenderCandidateFecId.Text);
                    line.AppendColumn(29, SqlScheduleC.LenderCandidateLastName.Text);
                    line.AppendColumn(30, SqlScheduleC.LenderCandidateFirstName.Text);
                    line.AppendColumn(31, SqlScheduleC.LenderCandidateMiddleName.Text);
                    line.AppendColumn(32, SqlScheduleC.LenderCandidatePrefix.Text);
                    line.AppendColumn(33, SqlScheduleC.LenderCandidateSuffix.Text);
                    line.AppendColumn(34, SqlScheduleC.LenderCandidateOffice.Text);
                    line.AppendColumn(35, SqlScheduleC.LenderCandidateState.Text);
                    // LenderCandidateDistrict is sent as .Data with true. Schedule E sends its
                    // CandidateDistrict as .Text instead.
                    line.AppendColumn(36, SqlScheduleC.LenderCandidateDistrict.Data, true);
                    line.AppendColumn(37, SqlScheduleC.MemoCode.Text);
                    line.AppendColumn(38, SqlScheduleC.MemoText.Text);
                    // Append runs once, after the last column and before ToString. The same order
                    // closes the row in every method here.
                    line.Append();
                    // StringBuilder.Append adds no separator, so any break between lines must
                    // already be part of FecLine's ToString output.
                    sb.Append(line.ToString());
                }
            }
            // Returns the concatenation of all rows, or an empty string when the table had none.
            return sb.ToString();
        }
        /// <summary>
        /// Writes one line per Schedule C1 row, 48 columns each. Unlike Schedule C, column 2 reads
        /// FecNumber and column 4 reads BackReferenceTransactionId, and no column passes a bool.
        /// Only columns 17 and 18 pass a format string.
        /// </summary>
        public string v82_Create_File_Schedule_C1()
        {
            StringBuilder sb = new StringBuilder();
            // An empty C1 table skips the loop and yields an empty string.
            if (SqlScheduleC1.dtable.Rows.Count > 0)
            {
                for (int rows_index = 0; rows_index < SqlScheduleC1.dtable.Rows.Count; rows_index++)
                {
                    // Same precondition as in Schedule C: all field reads below depend on this
                    // call having loaded the current index.
                    SqlScheduleC1.GetData(rows_index);
                    FecLine line = new FecLine(context);
                    line.flgNewFECDelimitor = true;
                    line.AppendColumn(1, SqlScheduleC1.FormType.Text);
                    line.AppendColumn(2, SqlScheduleC1.FecNumber.Text);
                    line.AppendColumn(3, SqlScheduleC1.TransactionId.Text);
                    line.AppendColumn(4, SqlScheduleC1.BackReferenceTransactionId.Text);
                    line.AppendColumn(5, SqlScheduleC1.LenderOrganizationName.Text);
                    line.AppendColumn(6, SqlScheduleC1.LenderStreet1.Text);
                    line.AppendColumn(7, SqlScheduleC1.LenderStreet2.Text);
                    line.AppendColumn(8, SqlScheduleC1.LenderCity.Text);
                    line.AppendColumn(9, SqlScheduleC1.LenderState.Text);
                    line.AppendColumn(10, SqlScheduleC1.LenderZipCode.Text);
                    line.AppendColumn(11, SqlScheduleC1.LoanAmount.Data);
                    line.AppendColumn(12, SqlScheduleC1.LoanInterestRatePercent.Text);
                    // Dates such as LoanIncurredDate, DateOfOriginalLoan and the signature dates
                    // go through .Data. LoanDueDate stays as .Text, as it does in Schedule C.
                    line.AppendColumn(13, SqlScheduleC1.LoanIncurredDate.Data);
                    line.AppendColumn(14, SqlScheduleC1.LoanDueDate.Text);
                    line.AppendColumn(15, SqlScheduleC1.LoanRestructured.Text);
                    line.AppendColumn(16, SqlScheduleC1.DateOfOriginalLoan.Data);
                    // Read as a .NET custom numeric format, "#########.00" keeps exactly two
                    // decimals and writes no leading zero, so 1234.5 becomes 1234.50 and 0.5
                    // becomes .50. Only CreditAmountThisDraw and TotalBalance use it; LoanAmount
                    // in column 11 takes the plain overload.
                    line.AppendColumn(17, SqlScheduleC1.CreditAmountThisDraw.Data, "#########.00");
                    line.AppendColumn(18, SqlScheduleC1.TotalBalance.Data, "#########.00");
                    line.AppendColumn(19, SqlScheduleC1.OthersLiable.Text);
                    line.AppendColumn(20, SqlScheduleC1.CollateralProvided.Text);
                    line.AppendColumn(21, SqlScheduleC1.CollateralDescription.Text);
                    // CollateralValue and EstimatedValue at column 26 are amounts passed without a
                    // format string, unlike columns 17 and 18.
                    line.AppendColumn(22, SqlScheduleC1.CollateralValue.Data);
                    line.AppendColumn(23, SqlScheduleC1.PerfectedInterest.Text);
                    line.AppendColumn(24, SqlScheduleC1.FutureIncome.Text);
                    line.AppendColumn(25, SqlScheduleC1.FutureIncomeDescription.Text);
                    line.AppendColumn(26, SqlScheduleC1.EstimatedValue.Data);
                    line.AppendColumn(27, SqlScheduleC1.DateAccountEstablished.Data);
                    line.AppendColumn(28, SqlScheduleC1.AccountName.Text);
                    line.AppendColumn(29, SqlScheduleC1.AccountStreet1.Text);
                    line.AppendColumn(30, SqlScheduleC1.AccountStreet2.Text);
                    line.AppendColumn(31, SqlScheduleC1.AccountCity.Text);
                    line.AppendColumn(32, SqlScheduleC1.AccountState.Text);
                    line.AppendColumn(33, SqlScheduleC1.AccountZipCode.Text);
                    line.AppendColumn(34, SqlScheduleC1.AccountAuthorizationDate.Data);
                    line.AppendColumn(35, SqlScheduleC1.BasisOfLoanDescription.Text);
                    line.AppendColumn(36, SqlScheduleC1.TreasurerLastName.Text);
                    line.AppendColumn(37, SqlScheduleC1.TreasurerFirstName.Text);
                    line.AppendColumn(38, SqlScheduleC1.TreasurerMiddleName.Text);
                    line.AppendColumn(39, SqlScheduleC1.TreasurerPrefix.Text);
                    line.AppendColumn(40, SqlScheduleC1.TreasurerSuffix.Text);
                    line.AppendColumn(41, SqlScheduleC1.DateSignedByTreasurer.Data);
                    line.AppendColumn(42, SqlScheduleC1.AuthorizedLastName.Text);
                    line.AppendColumn(43, SqlScheduleC1.AuthorizedFirstName.Text);
                    line.AppendColumn(44, SqlScheduleC1.AuthorizedMiddleName.Text);
                    line.AppendColumn(45, SqlScheduleC1.AuthorizedPrefix.Text);
                    line.AppendColumn(46, SqlScheduleC1.AuthorizedSuffix.Text);
                    line.AppendColumn(47, SqlScheduleC1.AuthorizedTitle.Text);
                    line.AppendColumn(48, SqlScheduleC1.DateSignedByAuthorized.Data);
                    // Closes the 48-column line before its text is collected.
                    line.Append();
                    sb.Append(line.ToString());
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Writes one line per Schedule C2 row, 17 columns each, the shortest layout in this file.
        /// Only the last column, GuaranteedAmount, goes through .Data.
        /// </summary>
        public string v82_Create_File_Schedule_C2()
        {
            StringBuilder sb = new StringBuilder();
            if (SqlScheduleC2.dtable.Rows.Count > 0)
            {
                for (int rows_index = 0; rows_index < SqlScheduleC2.dtable.Rows.Count; rows_index++)
                {
                    // Loads the row the following reads refer to; it must stay ahead of the first
                    // AppendColumn.
                    SqlScheduleC2.GetData(rows_index);
                    FecLine line = new FecLine(context);
                    line.flgNewFECDelimitor = true;
                    line.AppendColumn(1, SqlScheduleC2.FormType.Text);
                    line.AppendColumn(2, SqlScheduleC2.FecNumber.Text);
                    line.AppendColumn(3, SqlScheduleC2.TransactionId.Text);
                    line.AppendColumn(4, SqlScheduleC2.BackReferenceTransactionId.Text);
                    // Guarantor name parts occupy columns 5 to 9, in last, first, middle, prefix,
                    // suffix order. The other name blocks in this file use the same order.
                    line.AppendColumn(5, SqlScheduleC2.GuarantorLastName.Text);
                    line.AppendColumn(6, SqlScheduleC2.GuarantorFirstName.Text);
                    line.AppendColumn(7, SqlScheduleC2.GuarantorMiddleName.Text);
                    line.AppendColumn(8, SqlScheduleC2.GuarantorPrefix.Text);
                    line.AppendColumn(9, SqlScheduleC2.GuarantorSuffix.Text);
                    line.AppendColumn(10, SqlScheduleC2.GuarantorStreet1.Text);
                    line.AppendColumn(11, SqlScheduleC2.GuarantorStreet2.Text);
                    line.AppendColumn(12, SqlScheduleC2.GuarantorCity.Text);
                    line.AppendColumn(13, SqlScheduleC2.GuarantorState.Text);
                    line.AppendColumn(14, SqlScheduleC2.GuarantorZipCode.Text);
                    line.AppendColumn(15, SqlScheduleC2.GuarantorEmployer.Text);
                    line.AppendColumn(16, SqlScheduleC2.GuarantorOccupation.Text);
                    line.AppendColumn(17, SqlScheduleC2.GuaranteedAmount.Data);
                    line.Append();
                    sb.Append(line.ToString());
                }
            }
            // Returns an empty string when the C2 table has no rows.
            return sb.ToString();
        }
        /// <summary>
        /// Writes one line per Schedule D row, 20 columns each. Columns 17 to 20, the four balance
        /// and period amounts, are the only .Data columns, and all of them pass true.
        /// </summary>
        public string v82_Create_File_Schedule_D()
        {
            StringBuilder sb = new StringBuilder();
            if (SqlScheduleD.dtable.Rows.Count > 0)
            {
                for (int rows_index = 0; rows_index < SqlScheduleD.dtable.Rows.Count; rows_index++)
                {
                    // Must precede the field reads for this row, as in the other methods.
                    SqlScheduleD.GetData(rows_index);
                    FecLine line = new FecLine(context);
                    line.flgNewFECDelimitor = true;
                    line.AppendColumn(1, SqlScheduleD.FormType.Text);
                    line.AppendColumn(2, SqlScheduleD.FecNumber.Text);
                    line.AppendColumn(3, SqlScheduleD.TransactionId.Text);
                    line.AppendColumn(4, SqlScheduleD.EntityType.Text);
                    line.AppendColumn(5, SqlScheduleD.CreditorOrganizationName.Text);
                    line.AppendColumn(6, SqlScheduleD.CreditorLastName.Text);
                    line.AppendColumn(7, SqlScheduleD.CreditorFirstName.Text);
                    line.AppendColumn(8, SqlScheduleD.CreditorMiddleName.Text);
                    line.AppendColumn(9, SqlScheduleD.CreditorPrefix.Text);
                    line.AppendColumn(10, SqlScheduleD.CreditorSuffix.Text);
                    line.AppendColumn(11, SqlScheduleD.CreditorStreet1.Text);
                    line.AppendColumn(12, SqlScheduleD.CreditorStreet2.Text);
                    line.AppendColumn(13, SqlScheduleD.CreditorCity.Text);
                    line.AppendColumn(14, SqlScheduleD.CreditorState.Text);
                    line.AppendColumn(15, SqlScheduleD.CreditorZipCode.Text);
                    line.AppendColumn(16, SqlScheduleD.Description.Text);
                    // Begin balance, incurred, payments and end balance are all passed with true.
                    // A new amount column added to this schedule would need the same choice made
                    // explicitly.
                    line.AppendColumn(17, SqlScheduleD.PeriodBeginBalance.Data, true);
                    line.AppendColumn(18, SqlScheduleD.IncurredThisPeriod.Data, true);
                    line.AppendColumn(19, SqlScheduleD.PaymentsThisPeriod.Data, true);
                    line.AppendColumn(20, SqlScheduleD.PeriodEndBalance.Data, true);
                    line.Append();
                    sb.Append(line.ToString());
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Writes one line per Schedule E row, 44 columns each. .Data is used at columns 20 to 23
        /// and 42, none of them with a flag. CandidateDistrict at column 35 stays as text.
        /// </summary>
        public string v82_Create_File_Schedule_E()
        {
            StringBuilder sb = new StringBuilder();
            if (SqlScheduleE.dtable.Rows.Count > 0)
            {
                for (int rows_index = 0; rows_index < SqlScheduleE.dtable.Rows.Count; rows_index++)
                {
                    // Loads the row whose fields the 44 reads below take.
                    SqlScheduleE.GetData(rows_index);
                    FecLine line = new FecLine(context);
                    line.flgNewFECDelimitor = true;
                    line.AppendColumn(1, SqlScheduleE.FormType.Text);
                    line.AppendColumn(2, SqlScheduleE.FecNumber.Text);
                    line.AppendColumn(3, SqlScheduleE.TransactionId.Text);
                    line.AppendColumn(4, SqlScheduleE.BackReferenceTransactionId.Text);
                    line.AppendColumn(5, SqlScheduleE.BackReferenceScheduleName.Text);
                    line.AppendColumn(6, SqlScheduleE.EntityType.Text);
                    line.AppendColumn(7, SqlScheduleE.PayeeOrganizationName.Text);
                    line.AppendColumn(8, SqlScheduleE.PayeeLastName.Text);
                    line.AppendColumn(9, SqlScheduleE.PayeeFirstName.Text);
                    line.AppendColumn(10, SqlScheduleE.PayeeMiddleName.Text);
                    line.AppendColumn(11, SqlScheduleE.PayeePrefix.Text);
                    line.AppendColumn(12, SqlScheduleE.PayeeSuffix.Text);
                    line.AppendColumn(13, SqlScheduleE.PayeeStreet1.Text);
                    line.AppendColumn(14, SqlScheduleE.PayeeStreet2.Text);
                    line.AppendColumn(15, SqlScheduleE.PayeeCity.Text);
                    line.AppendColumn(16, SqlScheduleE.PayeeState.Text);
                    line.AppendColumn(17, SqlScheduleE.PayeeZipCode.Text);
                    line.AppendColumn(18, SqlScheduleE.ElectionCode.Text);
                    line.AppendColumn(19, SqlScheduleE.ElectionOtherDescription.Text);
                    // DisseminationDate, ExpenditureAmount, DisbursementDate and
                    // CalendarYtdExpenditures are consecutive .Data columns passed without a third
                    // argument.
                    line.AppendColumn(20, SqlScheduleE.DisseminationDate.Data);
                    line.AppendColumn(21, SqlScheduleE.ExpenditureAmount.Data);
                    line.AppendColumn(22, SqlScheduleE.DisbursementDate.Data);
                    line.AppendColumn(23, SqlScheduleE.CalendarYtdExpenditures.Data);
                    line.AppendColumn(24, SqlScheduleE.ExpenditurePurpose.Text);
                    line.AppendColumn(25, SqlScheduleE.CategoryCode.Text);
                    line.AppendColumn(26, SqlScheduleE.PayeeCommitteeFecNumber.Text);
                    line.AppendColumn(27, SqlScheduleE.SupportOposeCode.Text);
                    line.AppendColumn(28, SqlScheduleE.CandidateFecNumber.Text);
                    line.AppendColumn(29, SqlScheduleE.CandidateLastName.Text);
                    line.AppendColumn(30, SqlScheduleE.CandidateFirstName.Text);
                    line.AppendColumn(31, SqlScheduleE.CandidateMiddleName.Text);
                    line.AppendColumn(32, SqlScheduleE.CandidatePrefix.Text);
                    line.AppendColumn(33, SqlScheduleE.CandidateSuffix.Text);
                    line.AppendColumn(34, SqlScheduleE.CandidateOffice.Text);
                    line.AppendColumn(35, SqlScheduleE.CandidateDistrict.Text);
                    line.AppendColumn(36, SqlScheduleE.CandidateState.Text);
                    line.AppendColumn(37, SqlScheduleE.CompletingLastName.Text);
                    line.AppendColumn(38, SqlScheduleE.CompletingFirstName.Text);
                    line.AppendColumn(39, SqlScheduleE.CompletingMiddleName.Text);
                    line.AppendColumn(40, SqlScheduleE.CompletingPrefix.Text);
                    line.AppendColumn(41, SqlScheduleE.CompletingSuffix.Text);
                    // DateSigned is the only .Data column in the closing block; the memo fields
                    // that follow are text.
                    line.AppendColumn(42, SqlScheduleE.DateSigned.Data);
                    line.AppendColumn(43, SqlScheduleE.MemoCode.Text);
                    line.AppendColumn(44, SqlScheduleE.MemoText.Text);
                    line.Append();
                    sb.Append(line.ToString());
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Writes one line per Schedule H4 row, 33 columns each. Columns 19 to 23 pass false
        /// explicitly, the only calls in this file that do.
        /// </summary>
        public string v82_Create_File_Schedule_H4()
        {
            StringBuilder sb = new StringBuilder();
            if (SqlScheduleH4.dtable.Rows.Count > 0)
            {
                for (int rows_index = 0; rows_index < SqlScheduleH4.dtable.Rows.Count; rows_index++)
                {
                    // Same row-loading precondition as the other five methods.
                    SqlScheduleH4.GetData(rows_index);
                    FecLine line = new FecLine(context);
                    line.flgNewFECDelimitor = true;
                    line.AppendColumn(1, SqlScheduleH4.FormType.Text);
                    line.AppendColumn(2, SqlScheduleH4.FecNumber.Text);
                    line.AppendColumn(3, SqlScheduleH4.TransactionId.Text);
                    line.AppendColumn(4, SqlScheduleH4.BackReferenceTransactionId.Text);
                    line.AppendColumn(5, SqlScheduleH4.BackReferenceScheduleName.Text);
                    line.AppendColumn(6, SqlScheduleH4.EntityType.Text);
                    line.AppendColumn(7, SqlScheduleH4.PayeeOrganizationName.Text);
                    line.AppendColumn(8, SqlScheduleH4.PayeeLastName.Text);
                    line.AppendColumn(9, SqlScheduleH4.PayeeFirstName.Text);
                    line.AppendColumn(10, SqlScheduleH4.PayeeMiddleName.Text);
                    line.AppendColumn(11, SqlScheduleH4.PayeePrefix.Text);
                    line.AppendColumn(12, SqlScheduleH4.PayeeSuffix.Text);
                    line.AppendColumn(13, SqlScheduleH4.PayeeStreet1.Text);
                    line.AppendColumn(14, SqlScheduleH4.PayeeStreet2.Text);
                    line.AppendColumn(15, SqlScheduleH4.PayeeCity.Text);
                    line.AppendColumn(16, SqlScheduleH4.PayeeState.Text);
                    line.AppendColumn(17, SqlScheduleH4.PayeeZipCode.Text);
                    line.AppendColumn(18, SqlScheduleH4.AccountOrEventIdentifier.Text);
                    // ExpenditureDate is grouped with the four amount columns and also passed with
                    // false.
                    line.AppendColumn(19, SqlScheduleH4.ExpenditureDate.Data, false);
                    line.AppendColumn(20, SqlScheduleH4.TotalExpenditure.Data, false);
                    line.AppendColumn(21, SqlScheduleH4.FederalShare.Data, false);
                    line.AppendColumn(22, SqlScheduleH4.NonFederalShare.Data, false);
                    line.AppendColumn(23, SqlScheduleH4.ActivityExpenditureYTD.Data, false);
                    line.AppendColumn(24, SqlScheduleH4.ExpenditurePurpose.Text);
                    line.AppendColumn(25, SqlScheduleH4.CategoryCode.Text);
                    // The six activity indicators in columns 26 to 31 are passed as text, each in
                    // its own column.
                    line.AppendColumn(26, SqlScheduleH4.ActivityIsAdministrative.Text);
                    line.AppendColumn(27, SqlScheduleH4.ActivityIsDirectFundraising.Text);
                    line.AppendColumn(28, SqlScheduleH4.ActivityIsExempt.Text);
                    line.AppendColumn(29, SqlScheduleH4.ActivityIsGenericVoterDrive.Text);
                    line.AppendColumn(30, SqlScheduleH4.ActivityIsDirectCandidateSupport.Text);
                    line.AppendColumn(31, SqlScheduleH4.ActivityIsPublicCommunications.Text);
                    line.AppendColumn(32, SqlScheduleH4.MemoCode.Text);
                    line.AppendColumn(33, SqlScheduleH4.MemoText.Text);
                    line.Append();
                    sb.Append(line.ToString());
                }
            }
            // Returns an empty string when the H4 table has no rows, like every method in this
            // file.
            return sb.ToString();
        }
    }
}
