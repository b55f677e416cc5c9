/*
 * Turns filing data held in the class's SqlForm… sources into delimited record text, one method
 * per form, schedule or header record. Every record is built with a FecLine made from the shared
 * context, with flgNewFECDelimitor set before any column goes in. Each column goes in with
 * AppendColumn and its position number, and Append() is called after the last column. The cover
 * forms write at most one record, while FORM99, FORMTEXT and the two schedules loop over every row
 * and join the per-row text in a StringBuilder. The row loaders (GetData) are shared state, so a
 * call leaves its source on whatever row it read last.
 */
using System;
using System.Linq;
using System.Text;
using ExtCore;
using TrlCore;

namespace FecDisclosure
{
    public partial class FecReport
    {
        /// <summary>
        /// Builds the text of one FORM3 record with 93 columns: identity, address, election and
        /// treasurer fields in columns 1–23, then the money lines in column A (24–62) and column B
        /// (63–93). If SqlForm3 has no rows, no column is added and the method returns the ToString
        /// of a FecLine that holds no data.
        /// </summary>
        public string v82_Create_File_FORM3()
        {
            // One FecLine holds the whole record, so every AppendColumn below adds to the same
            // line.
            FecLine l = new FecLine(context);
            // The flag is set before the first AppendColumn so that every column of this record is
            // written with the same delimiter setting.
            l.flgNewFECDelimitor = true;

            // An empty table skips both GetData and every append. Reading row 0 of an empty table
            // would not be possible.
            if (SqlForm3.dtable.Rows.Count > 0)
            {
                // The bound is the literal 1, so only row 0 is written, even when the table holds
                // several rows.
                for (int i = 0; i < 1; i++)
                {
                    // GetData(i) runs before any field is read, so the .Text and .Data values
                    // below are those of row i.
                    SqlForm3.GetData(i);
                    l.AppendColumn( 1, SqlForm3.FormType.Text);
                    l.AppendColumn( 2, SqlForm3.FecCommitteeId.Text);
                    l.AppendColumn( 3, SqlForm3.CommitteeName.Text);
                    l.AppendColumn( 4, SqlForm3.ChangeOfAddress.Data);
                    l.AppendColumn( 5, SqlForm3.Street1.Text);
                    l.AppendColumn( 6, SqlForm3.Street2.Text);
                    l.AppendColumn( 7, SqlForm3.City.Text);
                    l.AppendColumn( 8, SqlForm3.State.Text);
                    l.AppendColumn( 9, SqlForm3.ZipCode.Text);
                    l.AppendColumn( 10, SqlForm3.ElectionState.Text);
                    // The district goes in as Data with keepNumberAsGiven, like the money columns,
                    // and not as Text.
                    l.AppendColumn( 11, SqlForm3.ElectionDistrict.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 12, SqlForm3.ReportCode.Text);
                    l.AppendColumn( 13, SqlForm3.ElectionCode.Text);
                    l.AppendColumn( 14, SqlForm3.ElectionDate.Data);
                    l.AppendColumn( 15, SqlForm3.StateOfElection.Text);
                    l.AppendColumn( 16, SqlForm3.PeriodBeginDate.Data);
                    l.AppendColumn( 17, SqlForm3.PeriodEndDate.Data);
                    l.AppendColumn( 18, SqlForm3.TreasurerLastName.Text);
                    l.AppendColumn( 19, SqlForm3.TreasurerFirstName.Text);
                    l.AppendColumn( 20, SqlForm3.TreasurerMiddleName.Text);
                    l.AppendColumn( 21, SqlForm3.TreasurerPrefix.Text);
                    l.AppendColumn( 22, SqlForm3.TreasurerSuffix.Text);
                    l.AppendColumn( 23, SqlForm3.DateSigned.Data);
                    // From column 24 on, every value is a money line passed as Data with
                    // keepNumberAsGiven:true. The text, name and date columns above do not pass
                    // that flag.
                    l.AppendColumn( 24, SqlForm3.Line06a_ColA_Contributions.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 25, SqlForm3.Line06b_ColA_Refunds.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 26, SqlForm3.Line06c_ColA_NetContributions.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 27, SqlForm3.Line07a_ColA_Expenditures.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 28, SqlForm3.Line07b_ColA_ExpenditureOffsets.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 29, SqlForm3.Line07c_ColA_NetExpenditures.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 30, SqlForm3.Line08_EndingCashBalance.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 31, SqlForm3.Line09_DebtsReceivable.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 32, SqlForm3.Line10_DebtsPayable.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 33, SqlForm3.Line11ai_ColA_ItemizedIndividualContributions.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 34, SqlForm3.Line11aii_ColA_UnitemizedIndividualContributions.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 35, SqlForm3.Line11aiii_ColA_IndividualContributions.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 36, SqlForm3.Line11b_ColA_PoliticalPartyContributions.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 37, SqlForm3.Line11c_ColA_PoliticalCommitteeContributions.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 38, SqlForm3.Line11d_ColA_CandidateContributions.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 39, SqlForm3.Line11e_ColA_TotalContributions.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 40, SqlForm3.Line12_ColA_TransfersIn.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 41, SqlForm3.Line13a_ColA_LoansMadeOrGuaranteedByCandidate.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 42, SqlForm3.Line13b_ColA_OtherLoans.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 43, SqlForm3.Line13c_ColA_TotalLoans.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 44, SqlForm3.Line14_ColA_ExpenditureOffsets.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 45, SqlForm3.Line15_ColA_OtherReceipts.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 46, SqlForm3.Line16_ColA_TotalReceipts.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 47, SqlForm3.Line17_ColA_Expenditures.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 48, SqlForm3.Line18_ColA_TransfersOut.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 49, SqlForm3.Line19a_ColA_LoanPaymentsForLoansMadeOrGuarantedByCandidate.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 50, SqlForm3.Line19b_ColA_LoanPaymentsForOtherLoans.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 51, SqlForm3.Line19c_ColA_TotalLoanPayments.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 52, SqlForm3.Line20a_ColA_RefundsToIndividuals.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 53, SqlForm3.Line20b_ColA_RefundsToPoliticalParties.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 54, SqlForm3.Line20c_ColA_RefundsToPoliticalCommittees.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 55, SqlForm3.Line20d_ColA_TotalRefunds.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 56, SqlForm3.Line21_ColA_OtherDisbursements.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 57, SqlForm3.Line22_ColA_TotalDisbursements.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 58, SqlForm3.Line23_BeginningCashBalance.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 59, SqlForm3.Line24_Receipts.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 60, SqlForm3.Line25_SubTotal.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 61, SqlForm3.Line26_Disbursements.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 62, SqlForm3.Line27_EndingCashBalance.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 63, SqlForm3.Line06a_ColB_Contributions.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 64, SqlForm3.Line06b_ColB_Refunds.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 65, SqlForm3.Line06c_ColB_NetContributions.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 66, SqlForm3.Line07a_ColB_Expenditures.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 67, SqlForm3.Line07b_ColB_ExpenditureOffsets.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 68, SqlForm3.Line07c_ColB_NetExpenditures.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 69, SqlForm3.Line11ai_ColB_ItemizedIndividualContributions.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 70, SqlForm3.Line11aii_ColB_UnitemizedIndividualContributions.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 71, SqlForm3.Line11aiii_ColB_IndividualContributions.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 72, SqlForm3.Line11b_ColB_PoliticalPartyContributions.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 73, SqlForm3.Line11c_ColB_PoliticalCommitteeContributions.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 74, SqlForm3.Line11d_ColB_CandidateContributions.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 75, SqlForm3.Line11e_ColB_TotalContributions.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 76, SqlForm3.Line12_ColB_TransfersIn.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 77, SqlForm3.Line13a_ColB_LoansMadeOrGuaranteedByCandidate.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 78, SqlForm3.Line13b_ColB__OtherLoans.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 79, SqlForm3.Line13c_ColB_TotalLoans.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 80, SqlForm3.Line14_ColB_ExpenditureOffsets.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 81, SqlForm3.Line15_ColB_OtherReceipts.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 82, SqlForm3.Line16_ColB_TotalReceipts.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 83, SqlForm3.Line17_ColB_Expenditures.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 84, SqlForm3.Line18_ColB_TransfersOut.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 85, SqlForm3.Line19a_ColB_LoanPaymentsForLoansMadeOrGuaranteedByCandidate.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 86, SqlForm3.Line19b_ColB_LoanPaymentsForOtherLoans.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 87, SqlForm3.Line19c_ColB_TotalLoanPayments.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 88, SqlForm3.Line20a_ColB_RefundsToIndividuals.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 89, SqlForm3.Line20b_ColB_RefundsToPoliticalParties.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 90, SqlForm3.Line20c_ColB_RefundsToPoliticalCommittees.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 91, SqlForm3.Line20d_ColB_TotalRefunds.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 92, SqlForm3.Line21_ColB_OtherDisbursements.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 93, SqlForm3.Line22_ColB_TotalDisbursements.Data, keepNumberAsGiven:true);
                    // Append() with no arguments comes after column 93 and before ToString, which
                    // marks the end of the one record.
                    l.Append();
                }
            }
            // The result is at most one record, because of the loop bound above.
            return l.ToString();
        }

        /// <summary>
        /// Builds one FORM3L record of 27 columns from row 0 of SqlForm3L: committee identity and
        /// address, two election-state columns (10 and 14), period and coverage fields, the
        /// treasurer's name and the signing date.
        /// </summary>
        public string v82_Create_File_FORM3L()
        {
            FecLine l = new FecLine(context);
            l.flgNewFECDelimitor = true;

            // With no rows, the method returns the ToString of a FecLine that holds no data.
            if (SqlForm3L.dtable.Rows.Count > 0)
            {
                // As in FORM3, the bound of 1 means only the first row is written.
                for (int i = 0; i < 1; i++)
                {
                    SqlForm3L.GetData(i);
                    l.AppendColumn( 1, SqlForm3L.FormType.Text);
                    l.AppendColumn( 2, SqlForm3L.FilerCommitteeId.Text);
                    l.AppendColumn( 3, SqlForm3L.CommitteeName.Text);
                    l.AppendColumn( 4, SqlForm3L.CommitteeAddressChanged.Data);
                    l.AppendColumn( 5, SqlForm3L.CommitteeStreet1.Text);
                    l.AppendColumn( 6, SqlForm3L.CommitteeStreet2.Text);
                    l.AppendColumn( 7, SqlForm3L.CommitteeCity.Text);
                    l.AppendColumn( 8, SqlForm3L.CommitteeState.Text);
                    l.AppendColumn( 9, SqlForm3L.CommitteeZipCode.Text);
                    l.AppendColumn( 10, SqlForm3L.ElectionState_Col10.Text);
                    // The district is the only column in this record passed with
                    // keepNumberAsGiven.
                    l.AppendColumn( 11, SqlForm3L.ElectionDistrict.Data, keepNumberAsGiven:true);
                    l.AppendColumn( 12, SqlForm3L.ReportCode.Text);
                    l.AppendColumn( 13, SqlForm3L.ElectionDate.Data);
                    l.AppendColumn( 14, SqlForm3L.ElectionState_Col13.Text);
                    // Columns 15–21 are passed as .Data without keepNumberAsGiven. That includes
                    // the two bundled-contribution values in 20 and 21.
                    l.AppendColumn( 15, SqlForm3L.SemiAnnualPeriod.Data);
                    l.AppendColumn( 16, SqlForm3L.CoverageBeginDate.Data);
                    l.AppendColumn( 17, SqlForm3L.CoverageEndDate.Data);
                    l.AppendColumn( 18, SqlForm3L.SemiAnnualJanToJun.Data);
                    l.AppendColumn( 19, SqlForm3L.SemiAnnualJulToDec.Data);
                    l.AppendColumn( 20, SqlForm3L.QuarterOrMonthPostBundledContributions.Data);
                    l.AppendColumn( 21, SqlForm3L.SemiAnnualBundledContributions.Data);
                    l.AppendColumn( 22, SqlForm3L.TreasurerLastName.Text);
                    l.AppendColumn( 23, SqlForm3L.TreasurerFirstName.Text);
                    l.AppendColumn( 24, SqlForm3L.TreasurerMiddleName.Text);
                    l.AppendColumn( 25, SqlForm3L.TreasurerPrefix.Text);
                    l.AppendColumn( 26, SqlForm3L.TreasurerSuffix.Text);
                    l.AppendColumn( 27, SqlForm3L.DateSigned.Data);
                    // Ends the single FORM3L record after column 27.
                    l.Append();
                }
            }
            return l.ToString();
        }

        /// <summary>
        /// Builds one FORM3S record of 35 columns from row 0 of SqlForm3S: form type, filer id and
        /// two election dates, then 31 money lines.
        /// </summary>
        public string v82_Create_File_FORM3S()
        {
            FecLine l = new FecLine(context);
            l.flgNewFECDelimitor = true;

            if (SqlForm3S.dtable.Rows.Count > 0)
            {
                // Only row 0 is read, whatever the row count.
                for (int i = 0; i < 1; i++)
                {
                    SqlForm3S.GetData(i);
                    l.AppendColumn(1, SqlForm3S.FormType.Text);
                    l.AppendColumn(2, SqlForm3S.FilerCommittedId.Text);
                    l.AppendColumn(3, SqlForm3S.GeneralElectionDate.Data);
                    l.AppendColumn(4, SqlForm3S.DayAfterGeneralElection.Data);
                    // Columns 5 through 35 are all money lines, and each one is passed with
                    // keepNumberAsGiven: true.
                    l.AppendColumn(5, SqlForm3S.Line6a_TotalContributions.Data, keepNumberAsGiven: true);
                    l.AppendColumn(6, SqlForm3S.Line6b_TotalContributionRefunds.Data, keepNumberAsGiven: true);
                    l.AppendColumn(7, SqlForm3S.Line6c_NetContributions.Data, keepNumberAsGiven: true);
                    l.AppendColumn(8, SqlForm3S.Line7a_TotalOperatingExpenditures.Data, keepNumberAsGiven: true);
                    l.AppendColumn(9, SqlForm3S.Line7b_TotalOffsetsToOperatingExpenditures.Data, keepNumberAsGiven: true);
                    l.AppendColumn(10, SqlForm3S.Line7c_NetOperatingExpenditures.Data, keepNumberAsGiven: true);
                    l.AppendColumn(11, SqlForm3S.Line11ai_ItemizedIndividualContributions.Data, keepNumberAsGiven: true);
                    l.AppendColumn(12, SqlForm3S.Line11aii_UnitemizedIndividualContributions.Data, keepNumberAsGiven: true);
                    l.AppendColumn(13, SqlForm3S.Line11aiii_TotalIndividualContributions.Data, keepNumberAsGiven: true);
                    l.AppendColumn(14, SqlForm3S.Line11b_PoliticalPartyContributions.Data, keepNumberAsGiven: true);
                    l.AppendColumn(15, SqlForm3S.Line11c_PoliticalCommitteeContributions.Data, keepNumberAsGiven: true);
                    l.AppendColumn(16, SqlForm3S.Line11d_CandidateContributions.Data, keepNumberAsGiven: true);
                    l.AppendColumn(17, SqlForm3S.Line11e_TotalContributions.Data, keepNumberAsGiven: true);
                    l.AppendColumn(18, SqlForm3S.Line12_TransfersFromOtherCommittees.Data, keepNumberAsGiven: true);
                    l.AppendColumn(19, SqlForm3S.Line13a_LoansMadeOrGuaranteedByCandidate.Data, keepNumberAsGiven: true);
                    l.AppendColumn(20, SqlForm3S.Line13b_OtherLoans.Data, keepNumberAsGiven: true);
                    l.AppendColumn(21, SqlForm3S.Line13c_TotalLoans.Data, keepNumberAsGiven: true);
                    l.AppendColumn(22, SqlForm3S.Line14_OffsetsToOperatingExpenditures.Data, keepNumberAsGiven: true);
                    l.AppendColumn(23, SqlForm3S.Line15_OtherReceipts.Data, keepNumberAsGiven: true);
                    l.AppendColumn(24, SqlForm3S.Line16_TotalReceipts.Data, keepNumberAsGiven: true);
                    l.AppendColumn(25, SqlForm3S.Line17_OperatingExpenditures.Data, keepNumberAsGiven: true);
                    l.AppendColumn(26, SqlForm3S.Line18_TransfersToOtherCommittees.Data, keepNumberAsGiven: true);
                    l.AppendColumn(27, SqlForm3S.Line19a_LoanRepaymentByCandidate.Data, keepNumberAsGiven: true);
                    l.AppendColumn(28, SqlForm3S.Line19b_OtherLoanRepayments.Data, keepNumberAsGiven: true);
                    l.AppendColumn(29, SqlForm3S.Line19c_TotalLoanRepayments.Data, keepNumberAsGiven: true);
                    l.AppendColumn(30, SqlForm3S.Line20a_ContributionRefundsToIndividuals.Data, keepNumberAsGiven: true);
                    l.AppendColumn(31, SqlForm3S.Line20b_ContributionRefundsToPoliticalParties.Data, keepNumberAsGiven: true);
                    l.AppendColumn(32, SqlForm3S.Line20c_ContributionRefundsToOtherPoliticalCommittees.Data, keepNumberAsGiven: true);
                    l.AppendColumn(33, SqlForm3S.Line20d_TotalContributionRefunds.Data, keepNumberAsGiven: true);
                    l.AppendColumn(34, SqlForm3S.Line21_OtherDisbursements.Data, keepNumberAsGiven: true);
                    l.AppendColumn(35, SqlForm3S.Line22_TotalDisbursements.Data, keepNumberAsGiven: true);
                    // Ends the record after column 35. An empty table returns the ToString of a
                    // FecLine that holds no data.
                    l.Append();
                }
            }
            return l.ToString();
        }

        public string v82_Create_File_FORM3X()
        {
            throw new Exception();
        }

        /// <summary>
        /// Builds one FORM6 record of 24 columns from SqlForm6: committee identity and address,
        /// candidate identity and office, signer name and signing date.
        /// </summary>
        public string v82_Create_File_FORM6()
        {
            FecLine l = new FecLine(context);
            l.flgNewFECDelimitor = true;

            // Unlike the other one-record methods, this one calls no GetData. The columns take
            // whatever values SqlForm6's fields hold at the time of the call.
            if (SqlForm6.dtable.Rows.Count > 0)
            {
                l.AppendColumn(1, SqlForm6.FormType.Text);
                l.AppendColumn(2, SqlForm6.FecNumber.Text);
                // The original amendment date is passed with keepNumberAsGiven. Other dates in
                // this file, such as DateSigned in column 24, are passed without it.
                l.AppendColumn(3, SqlForm6.OriginalAmendmentDate.Data, keepNumberAsGiven: true);
                l.AppendColumn(4, SqlForm6.CommitteeName.Text);
                l.AppendColumn(5, SqlForm6.Street1.Text);
                l.AppendColumn(6, SqlForm6.Street2.Text);
                l.AppendColumn(7, SqlForm6.City.Text);
                l.AppendColumn(8, SqlForm6.State.Text);
                l.AppendColumn(9, SqlForm6.ZipCode.Text);
                l.AppendColumn(10, SqlForm6.CandidateFecNumber.Text);
                l.AppendColumn(11, SqlForm6.CandidateLastName.Text);
                l.AppendColumn(12, SqlForm6.CandidateFirstName.Text);
                l.AppendColumn(13, SqlForm6.CandidateMiddleName.Text);
                l.AppendColumn(14, SqlForm6.CandidatePrefix.Text);
                l.AppendColumn(15, SqlForm6.CandidateSuffix.Text);
                l.AppendColumn(16, SqlForm6.CandidateOffice.Text);
                l.AppendColumn(17, SqlForm6.CandidateState.Text);
                // The candidate district uses the same keepNumberAsGiven handling as the district
                // columns in the other records.
                l.AppendColumn(18, SqlForm6.CandidateDistrict.Data, keepNumberAsGiven: true);
                l.AppendColumn(19, SqlForm6.SignerLastName.Text);
                l.AppendColumn(20, SqlForm6.SignerFirstName.Text);
                l.AppendColumn(21, SqlForm6.SignerMiddleName.Text);
                l.AppendColumn(22, SqlForm6.SignerPrefix.Text);
                l.AppendColumn(23, SqlForm6.SignerSuffix.Text);
                l.AppendColumn(24, SqlForm6.DateSigned.Data);
                l.Append();
            }

            return l.ToString();
        }

        public string v82_Create_File_FORM65()
        {
            throw new Exception();
        }

        /// <summary>
        /// Writes four lines for every SqlForm99 row: the record with columns 1–13 plus the signing
        /// date and text code, then a "[BEGINTEXT]" line, the row's Content line and a "[ENDTEXT]"
        /// line. The text of all rows is joined in row order.
        /// </summary>
        public string v82_Create_File_FORM99()
        {
            // Collects the text of every row. With no rows, nothing is appended and the method
            // returns an empty string.
            StringBuilder buf = new StringBuilder();
            if (SqlForm99.dtable.Rows.Count > 0)
            {
                // Unlike the cover forms above, this loop covers every row of the table.
                for (int i = 0; i < SqlForm99.dtable.Rows.Count; i++)
                {
                    // GetData(i) comes first, so every field read in this pass comes from row i.
                    SqlForm99.GetData(i);

                    // A new FecLine for each row keeps one row's columns out of the next row's
                    // record.
                    FecLine l = new FecLine(context);
                    l.flgNewFECDelimitor = true;
                    l.AppendColumn( 1, SqlForm99.FormType.Text);
                    l.AppendColumn( 2, SqlForm99.FilerCommitteeId.Text);
                    l.AppendColumn( 3, SqlForm99.CommitteeName.Text);
                    l.AppendColumn( 4, SqlForm99.Street1.Text);
                    l.AppendColumn( 5, SqlForm99.Street2.Text);
                    l.AppendColumn( 6, SqlForm99.City.Text);
                    l.AppendColumn( 7, SqlForm99.State.Text);
                    l.AppendColumn( 8, SqlForm99.ZipCode.Text);
                    l.AppendColumn( 9, SqlForm99.TreasurerLastName.Text);
                    l.AppendColumn( 10, SqlForm99.TreasurerFirstName.Text);
                    l.AppendColumn( 11, SqlForm99.TreasurerMiddleName.Text);
                    l.AppendColumn( 12, SqlForm99.TreasurerPrefix.Text);
                    l.AppendColumn( 13, SqlForm99.TreasurerSuffix.Text);
                    // The date is formatted with the pattern yyyyMMdd (four-digit year, two-digit
                    // month, two-digit day), and that digit string is parsed to an int. The value
                    // goes in through Append rather than AppendColumn and carries no column
                    // number.
                    l.Append(int.Parse(SqlForm99.DateSigned.Data.ToString("yyyyMMdd")));
                    // The text code follows the date in the same way, through Append with no
                    // column number. Append() then ends the record.
                    l.Append(SqlForm99.TextCode.Text);
                    l.Append();
                    // The record's text goes into the buffer before the FecLine variable is
                    // replaced below.
                    buf.Append(l.ToString());

                    // The three lines after the record each get a new FecLine. flgNewFECDelimitor
                    // is not set on any of them.
                    l = new FecLine(context);
                    // A fixed marker line goes before the free text, and a matching "[ENDTEXT]"
                    // line follows it.
                    l.Append("[BEGINTEXT]", true);
                    l.Append();
                    buf.Append(l.ToString());

                    l = new FecLine(context);
                    // The whole Content value is passed as one Append call with true, so it forms
                    // one line of its own between the two markers.
                    l.Append(SqlForm99.Content.Text, true);
                    l.Append();
                    buf.Append(l.ToString());

                    l = new FecLine(context);
                    // This closing marker is written for every row, so each row's content is
                    // framed by its own pair of markers.
                    l.Append("[ENDTEXT]", true);
                    l.Append();
                    buf.Append(l.ToString());
                }
            }
            // The four lines of every row, in table order.
            return buf.ToString();
        }

        /// <summary>
        /// Writes one six-column text record for each SqlFormText row that GetData accepts. It puts
        /// back the row that was loaded before the call, even when an exception ends the loop.
        /// </summary>
        public string v82_Create_File_FORMTEXT()
        {
            StringBuilder buf = new StringBuilder();
            // Holds the row that is loaded on entry, so the finally block can load it again after
            // the loop has moved through the table.
            System.Data.DataRow currentRow = SqlFormText.drow;
            try
            {
                if (SqlFormText.dtable.Rows.Count > 0)
                {
                    // All rows are visited, and each one calls GetData(i) again.
                    for (int i = 0; i < SqlFormText.dtable.Rows.Count; i++)
                    {
                        // Any nonzero result from GetData(i) skips that row, and it adds nothing
                        // to the output. Only a result of 0 builds a record.
                        if (SqlFormText.GetData(i) != 0) continue;

                        // A new FecLine for each accepted row keeps its six columns in a record of
                        // its own.
                        FecLine l = new FecLine(context);
                        l.flgNewFECDelimitor = true;

                        l.AppendColumn( 1, SqlFormText.RecordType.Text);
                        l.AppendColumn( 2, SqlFormText.FecCommitteeID.Text);
                        l.AppendColumn( 3, SqlFormText.TranID.Text);
                        l.AppendColumn( 4, SqlFormText.BackRefTranID.Text);
                        l.AppendColumn( 5, SqlFormText.BackRefFormName.Text);
                        l.AppendColumn( 6, SqlFormText.Content.Text);
                        l.Append();
                        // Rows that pass add their record in table order. The skipped rows leave
                        // no gap or placeholder.
                        buf.Append(l.ToString());
                    }
                }
            }
            finally
            {
                // Loads the saved row again through the DataRow overload of GetData. If no row was
                // loaded on entry (null), nothing is restored, and SqlFormText stays on the last
                // row GetData read.
                if (currentRow != null) SqlFormText.GetData(currentRow);
            }

            // Returns an empty string when the table is empty or when every row is skipped.
            return buf.ToString();
        }

        /// <summary>
        /// Builds the one header record of eight columns from the first SqlFormHdr row.
        /// </summary>
        public string v82_Create_File_GeneralHeader()
        {
            // This FecLine is created before the row check, so an empty table returns its ToString
            // without any column.
            FecLine l = new FecLine(context);

            // The delimiter flag is set only inside this branch. With no rows, the returned line
            // never has it set.
            if (SqlFormHdr.dtable.Rows.Count > 0)
            {
                // The row index 0 is fixed, so any later header rows are ignored.
                SqlFormHdr.GetData(0);
                l.flgNewFECDelimitor = true;
                l.AppendColumn( 1, SqlFormHdr.RecordType.Text);
                l.AppendColumn( 2, SqlFormHdr.ElectronicFilingType.Text);
                l.AppendColumn( 3, SqlFormHdr.FecVersion.Text);
                l.AppendColumn( 4, SqlFormHdr.FilingSoftware.Text);
                l.AppendColumn( 5, SqlFormHdr.FilingSoftwareVersion.Text);
                l.AppendColumn( 6, SqlFormHdr.FecReportIdOfOriginalReport.Text);
                // The amendment number is passed as .Data without keepNumberAsGiven, unlike the
                // district and money columns elsewhere in this file.
                l.AppendColumn( 7, SqlFormHdr.AmendmentNumber.Data);
                l.AppendColumn( 8, SqlFormHdr.Comment.Text);
                l.Append();
            }
            return l.ToString();
        }

        /// <summary>
        /// Writes one 45-column Schedule A record for each SqlScheduleA row and joins them in row
        /// order. An empty table gives an empty string.
        /// </summary>
        public string v82_Create_File_Schedule_A()
        {
            StringBuilder buf = new StringBuilder();

            if (SqlScheduleA.dtable.Rows.Count > 0)
            {
                // Every row is written here, unlike the cover forms, which use only row 0.
                for (int i = 0; i < SqlScheduleA.dtable.Rows.Count; i++)
                {
                    // Loads row i into SqlScheduleA's fields before they are read below.
                    SqlScheduleA.GetData(i);

                    // A new FecLine for each row, with the same delimiter flag as the other
                    // records.
                    FecLine l = new FecLine(context);
                    l.flgNewFECDelimitor = true;
                    l.AppendColumn( 1, SqlScheduleA.FormType.Text);
                    l.AppendColumn( 2, SqlScheduleA.FecNumber.Text);
                    l.AppendColumn( 3, SqlScheduleA.TransactionId.Text);
                    l.AppendColumn( 4, SqlScheduleA.BackReferenceTransactionId.Text);
                    l.AppendColumn( 5, SqlScheduleA.BackReferenceScheduleName.Text);
                    l.AppendColumn( 6, SqlScheduleA.EntityType.Text);
                    l.AppendColumn( 7, SqlScheduleA.OrganizationName.Text);
                    l.AppendColumn( 8, SqlScheduleA.LastName.Text);
                    l.AppendColumn( 9, SqlScheduleA.FirstName.Text);
                    l.AppendColumn( 10, SqlScheduleA.MiddleName.Text);
                    l.AppendColumn( 11, SqlScheduleA.Title.Text);
                    l.AppendColumn( 12, SqlScheduleA.Suffix.Text);
                    l.AppendColumn( 13, SqlScheduleA.Street.Text);
                    l.AppendColumn( 14, SqlScheduleA.Street2.Text);
                    l.AppendColumn( 15, SqlScheduleA.City.Text);
                    l.AppendColumn( 16, SqlScheduleA.State.Text);
                    l.AppendColumn( 17, SqlScheduleA.ZipCode.Text);
                    l.AppendColumn( 18, SqlScheduleA.ElectionCode.Text);
                    l.AppendColumn( 19, SqlScheduleA.ElectionName.Text);
                    // The contribution date, the amount and the aggregate amount go in as .Data
                    // without keepNumberAsGiven.
                    l.AppendColumn( 20, SqlScheduleA.ContributionDate.Data);
                    l.AppendColumn( 21, SqlScheduleA.Amount.Data);
                    l.AppendColumn( 22, SqlScheduleA.AggregateAmount.Data);
                    l.AppendColumn( 23, SqlScheduleA.TransactionDescription.Text);
                    l.AppendColumn( 24, SqlScheduleA.Employer.Text);
                    l.AppendColumn( 25, SqlScheduleA.Occupation.Text);
                    l.AppendColumn( 26, SqlScheduleA.CandidateCommitteeFilerId.Text);
                    l.AppendColumn( 27, SqlScheduleA.CandidateCommitteeName.Text);
                    l.AppendColumn( 28, SqlScheduleA.CandidateFilerId.Text);
                    l.AppendColumn( 29, SqlScheduleA.CandidateLastName.Text);
                    l.AppendColumn( 30, SqlScheduleA.CandidateFirstName.Text);
                    l.AppendColumn( 31, SqlScheduleA.CandidateMiddleName.Text);
                    l.AppendColumn( 32, SqlScheduleA.CandidateTitle.Text);
                    l.AppendColumn( 33, SqlScheduleA.CandidateSuffix.Text);
                    l.AppendColumn( 34, SqlScheduleA.CandidateOffice.Text);
                    l.AppendColumn( 35, SqlScheduleA.CandidateOfficeState.Text);
                    // Of all the Schedule A columns, only the candidate office district passes
                    // keepNumberAsGiven.
                    l.AppendColumn( 36, SqlScheduleA.CandidateOfficeDistrict.Data, keepNumberAsGiven: true);
                    l.AppendColumn( 37, SqlScheduleA.ConduitName.Text);
                    l.AppendColumn( 38, SqlScheduleA.ConduitStreet.Text);
                    l.AppendColumn( 39, SqlScheduleA.ConduitStreet2.Text);
                    l.AppendColumn( 40, SqlScheduleA.ConduitCity.Text);
                    l.AppendColumn( 41, SqlScheduleA.ConduitState.Text);
                    l.AppendColumn( 42, SqlScheduleA.ConduitZipCode.Text);
                    // Columns 43–45 close the record: the memo code, the memo text and the
                    // reference code.
                    l.AppendColumn( 43, SqlScheduleA.MemoCode.Text);
                    l.AppendColumn( 44, SqlScheduleA.MemoText.Text);
                    l.AppendColumn( 45, SqlScheduleA.ReferenceToSIorSLSystemCode.Text);
                    l.Append();
                    // Each finished record is appended right after Append() ends it, so the output
                    // follows the table's row order.
                    buf.Append(l.ToString());
                }
            }

            return buf.ToString();
        }

        /// <summary>
        /// Writes one Schedule B record for each SqlScheduleB row in table order, covering the
        /// payee, election, purpose, beneficiary, conduit and memo fields. An empty table gives an
        /// empty string.
        /// </summary>
        public string v82_Create_File_Schedule_B()
        {
            StringBuilder buf = new StringBuilder();
            if (SqlScheduleB.dtable.Rows.Count > 0)
            {
                for (int i = 0; i < SqlScheduleB.dtable.Rows.Count; i++)
                {
                    // GetData(i) comes before the new FecLine, so each record holds only row i's
                    // values.
                    SqlScheduleB.GetData(i);
                    FecLine l = new FecLine(context);
                    l.flgNewFECDelimitor = true;

                    // Every Schedule B value here is passed as .Text, and none passes
                    // keepNumberAsGiven.
                    l.AppendColumn( 1, SqlScheduleB.FormType.Text);
                    l.AppendColumn( 2, SqlScheduleB.FecCommitteeId.Text);
                    l.AppendColumn( 3, SqlScheduleB.TranId.Text);
                    l.AppendColumn( 4, SqlScheduleB.BackRefTranId.Text);
                    l.AppendColumn( 5, SqlScheduleB.BackRefScheduleName.Text);
                    l.AppendColumn( 6, SqlScheduleB.EntityType.Text);
                    l.AppendColumn( 7, SqlScheduleB.PayeeCompanyName.Text);
                    l.AppendColumn( 8, SqlScheduleB.PayeeLastName.Text);
                    l.AppendColumn( 9, SqlScheduleB.PayeeFirstName.Text);
                    l.AppendColumn( 10, SqlScheduleB.PayeeMiddleName.Text);
                    l.AppendColumn( 11, SqlScheduleB.PayeePrefix.Text);
                    l.AppendColumn( 12, SqlScheduleB.PayeeSuffix.Text);
                    l.AppendColumn( 13, SqlScheduleB.PayeeStreet.Text);
                    l.AppendColumn( 14, SqlScheduleB.PayeeStreet2.Text);
                    l.AppendColumn( 15, SqlScheduleB.PayeeCity.Text);
                    l.AppendColumn( 16, SqlScheduleB.PayeeState.Text);
                    l.AppendColumn( 17, SqlScheduleB.PayeeZipCode.Text);
                    l.AppendColumn( 18, SqlScheduleB.ElectionCode.Text);
                    l.AppendColumn( 19, SqlScheduleB.ElectionOtherDescription.Text);
                    // The column numbers jump from 19 to 23. No AppendColumn call here uses 20, 21
                    // or 22.
                    l.AppendColumn( 23, SqlScheduleB.ExpenditurePurpose.Text);
                    l.AppendColumn( 24, SqlScheduleB.CategoryCode.Text);
                    l.AppendColumn( 25, SqlScheduleB.BeneficiaryCommitteeFecId.Text);
                    l.AppendColumn( 26, SqlScheduleB.BeneficiaryCommitteeName.Text);
                    l.AppendColumn( 27, SqlScheduleB.BeneficiaryCandidateFecId.Text);
                    l.AppendColumn( 28, SqlScheduleB.BeneficiaryCandidateLastName.Text);
                    l.AppendColumn( 29, SqlScheduleB.BeneficiaryCandidateFirstName.Text);
                    l.AppendColumn( 30, SqlScheduleB.BeneficiaryCandidateMiddleName.Text);
                    l.AppendColumn( 31, SqlScheduleB.BeneficiaryCandidatePrefix.Text);
                    l.AppendColumn( 32, SqlScheduleB.BeneficiaryCandidateSuffix.Text);
                    l.AppendColumn( 33, SqlScheduleB.BeneficiaryCandidateOffice.Text);
                    l.AppendColumn( 34, SqlScheduleB.BeneficiaryCandidateState.Text);
                    // The numbering jumps again, from 34 to 36. Column 35 is never passed.
                    l.AppendColumn( 36, SqlScheduleB.ConduitName.Text);
                    l.AppendColumn( 37, SqlScheduleB.ConduitStreet.Text);
                    l.AppendColumn( 38, SqlScheduleB.ConduitStreet2.Text);
                    l.AppendColumn( 39, SqlScheduleB.ConduitCity.Text);
                    l.AppendColumn( 40, SqlScheduleB.ConduitState.Text);
                    l.AppendColumn( 41, SqlScheduleB.ConduitZipCode.Text);
                    l.AppendColumn( 42, SqlScheduleB.MemoCode.Text);
                    l.AppendColumn( 43, SqlScheduleB.MemoText.Text);
                    l.AppendColumn( 44, SqlScheduleB.ReferenceToSIorSLSystemCode.Text);
                    // Ends the record after column 44, the last number used.
                    l.Append();
                    buf.Append(l.ToString());
                }
            }
            // All Schedule B records, joined in the order the rows were read.
            return buf.ToString();
        }
    }
}
