/*
 * Shared Schedule C behavior for form-specific subclasses: creating the empty row table, rendering
 * its rows as delimited text, and saving them to the database. Subclasses fill SqlScheduleC
 * through Generate. GetFecText and Save then walk the same rows in table order: GetFecText emits
 * one 38-column line per row, and Save stamps each row with the current disclosure report id
 * before inserting it.
 */
using System.Text;
using System.Data;
using TrlCore;
using ExtCore;

namespace FecDisclosure

{
    public abstract class FecScheduleC_Base : FecSchedule
    {
        public FecScheduleC_Base(TrlCore_Context context, FecForm fecform)
            : base(context, fecform)
        {
        }

        /// <summary>
        /// Each row becomes its own FecLine with the new delimiter flag set and columns appended by
        /// explicit position 1 through 38. The finished lines are concatenated with no separator
        /// added here, so any line ending must come from FecLine itself.
        /// </summary>
        public override string GetFecText()
        {
            StringBuilder sr = new StringBuilder();
            for (int i = 0; i < SqlScheduleC.dtable.Rows.Count; i++)
            {
                SqlScheduleC.GetData(i);
                FecLine s = new FecLine(context);
                s.flgNewFECDelimitor = true;
                s.AppendColumn(1, SqlScheduleC.FormType.Text);                         
                s.AppendColumn(2, SqlScheduleC.FecCommitteeId.Text);                                        
                s.AppendColumn(3, SqlScheduleC.TransactionId.Text);                                         
                s.AppendColumn(4, SqlScheduleC.ReceiptLineNumber.Text);                                   
                s.AppendColumn(5, SqlScheduleC.EntityType.Text);                                   
                s.AppendColumn(6, SqlScheduleC.LenderOrganizationName.Text);
                s.AppendColumn(7, SqlScheduleC.LenderLastName.Text);
                s.AppendColumn(8, SqlScheduleC.LenderFirstName.Text);
                s.AppendColumn(9, SqlScheduleC.LenderMiddleName.Text);
                s.AppendColumn(10, SqlScheduleC.LenderPrefix.Text);
                s.AppendColumn(11, SqlScheduleC.LenderSuffix.Text);
                s.AppendColumn(12, SqlScheduleC.LenderStreet.Text);
                s.AppendColumn(13, SqlScheduleC.LenderStreet2.Text);
                s.AppendColumn(14, SqlScheduleC.LenderCity.Text);
                s.AppendColumn(15, SqlScheduleC.LenderState.Text);
                s.AppendColumn(16, SqlScheduleC.LenderZipCode.Text);
                s.AppendColumn(17, SqlScheduleC.ElectionCode.Text);
                s.AppendColumn(18, SqlScheduleC.ElectionDescription.Text);
                s.AppendColumn(19, SqlScheduleC.LoanAmount.Data);
                // Payments, balance and, at column 36, the district pass an extra true argument
                // that the other columns omit.
                s.AppendColumn(20, SqlScheduleC.LoanPayments.Data, true);
                s.AppendColumn(21, SqlScheduleC.LoanBalance.Data, true);
                s.AppendColumn(22, SqlScheduleC.LoanDate.Data);
                s.AppendColumn(23, SqlScheduleC.LoanDueDate.Text);
                s.AppendColumn(24, SqlScheduleC.LoanInterestRate.Text);
                s.AppendColumn(25, SqlScheduleC.Secured.Text);
                s.AppendColumn(26, SqlScheduleC.PersonalFunds.Text);
                s.AppendColumn(27, SqlScheduleC.LenderFecCommitteeId.Text);
                s.AppendColumn(28, SqlScheduleC.LenderCandidateFecId.Text);
                s.AppendColumn(29, SqlScheduleC.LenderCandidateLastName.Text);
                s.AppendColumn(30, SqlScheduleC.LenderCandidateFirstName.Text);
                s.AppendColumn(31, SqlScheduleC.LenderCandidateMiddleName.Text);
                s.AppendColumn(32, SqlScheduleC.LenderCandidatePrefix.Text);
                s.AppendColumn(33, SqlScheduleC.LenderCandidateSuffix.Text);
                s.AppendColumn(34, SqlScheduleC.LenderCandidateOffice.Text);
                s.AppendColumn(35, SqlScheduleC.LenderCandidateState.Text);
                s.AppendColumn(36, SqlScheduleC.LenderCandidateDistrict.Data, true);
                s.AppendColumn(37, SqlScheduleC.MemoCode.Text);
                s.AppendColumn(38, SqlScheduleC.MemoText.Text);
                s.Append();
                sr.Append(s.ToString());
            }

            return sr.ToString();
        }

        /// <summary>
        /// Selects every column plus the Include column, then creates the in-memory table that
        /// subclasses fill row by row with CreateDataRow.
        /// </summary>
        public static TrlCore_SqlTable_FEC_ScheduleC PrepareTable(TrlCore_Context context)
        {
            TrlCore_SqlTable_FEC_ScheduleC s = new TrlCore_SqlTable_FEC_ScheduleC(context);
            s.SelectAll();
            s.SelectColumn(s.Include);
            s.CreateDataTable();

            return s;
        }

        /// <summary>
        /// GetData loads row i, the report id is set on it, and SetData writes it back before
        /// SqlInsert, so the inserted row carries the id. Rows are inserted one at a time through
        /// the caller's connection.
        /// </summary>
        public override void Save(ExtCore_SqlConn sqlconn)
        {
            for (int i = 0; i < SqlScheduleC.dtable.Rows.Count; i++)
            {
                SqlScheduleC.GetData(i);
                SqlScheduleC.SC_RptId.Data = SqlDisc.DisclosureReportId.Data;
                SqlScheduleC.SetData();
                SqlScheduleC.SqlInsert(sqlconn);
            }
        }

    }
}
