using ExtCore;
using System;
using System.Data;
using System.Text;
using TrlCore;

namespace FecDisclosure
{
    public abstract class FecScheduleA_Base : FecSchedule
    {
        public FecScheduleA_Base(TrlCore_Context context,FecForm fecform) :base(context,fecform) { }

        public static string GenerateIncomingEarmarkMemoText(TrlCore_SqlTable_Contribution sqlcontribution,TrlCore_SqlTable_Contribution sqlcontributionEarmark)
        {
            string text;

            // With no earmark record, or one whose voter has ContactId 0, the memo uses the same
            // fixed fallback text instead of a name.
            if (sqlcontributionEarmark==null)
            {
                text = "Earmarked through xxxxxxxxxx.";
            }
            else if (sqlcontributionEarmark.sqlvoter.ContactId.Data == 0)
            {
                text = "Earmarked through xxxxxxxxxx.";
            }
            else
            {
                text = "Earmarked through " + sqlcontributionEarmark.sqlvoter.GetFullName() + ".";
            }

            return text;
        }

        public static string GenerateOutgoingEarmarkMemoText(TrlCore_SqlTable_Contribution sqlcontribution)
        {
            string text;

            text = "Earmarked for " + sqlcontribution.sqlcandidate.CommitteeName.Text;

            // Office codes other than H, S or C leave the text with just the committee name. This
            // memo has no closing period, unlike the incoming earmark memo.
            switch (sqlcontribution.sqlcandidate.CandidateOfficeTypeCode.Text)
            {
                case ("H"): text = text + ", U.S. House"; break;
                case ("S"): text = text + ", U.S. Senate"; break;
                case ("C"): text = text + ", Committee"; break;
            }

            return text;
        }

        public static string GenerateTransferInMemoText(TrlCore_SqlTable_Contribution sqlcontribution)
        {
            string text;
            TrlCore_SqlTable_Transferer sqltransferer = sqlcontribution.sqltransferin.sqltransferer;

            // TransferInId 0 takes the fixed text path, and the transferer's fields are not read.
            if (sqlcontribution.TransferInId.Data==0)
                text = "xxxxxxxxxx";
            else
            {
                text = sqltransferer.CommitteeName.Text;

                // When the committee name is empty, the memo falls back to the transferer's first
                // and last name joined by one space.
                if (text=="")
                {
                    text = sqltransferer.FirstName.Text + " " + sqltransferer.LastName.Text;
                }
            }

            // Every transfer memo starts with the same header line, followed by a newline and then
            // the name.
            return "Transfer In Affiliated\n"+text;
        }

        public override String GetFecText()
        {
            StringBuilder fec_line_text = new StringBuilder();

            // An empty table yields an empty string, not an error.
            for (Int32 i = 0; i < SqlScheduleA.dtable.Rows.Count; i++)
            {
                // GetData loads row i into the shared field objects. Every column read below sees
                // only the current row, so this call has to come first.
                SqlScheduleA.GetData(i);

                FecLine fec_line = new FecLine(context);

                fec_line.flgNewFECDelimitor = true;

                // The column numbers follow the electronic filing layout for this record.
                // Renumbering or skipping one shifts every later field in the output line.
                fec_line.AppendColumn(1,SqlScheduleA.FormType.Text);
                fec_line.AppendColumn(2,SqlScheduleA.FecNumber.Text);
                fec_line.AppendColumn(3,SqlScheduleA.TransactionId.Text);
                fec_line.AppendColumn(4,SqlScheduleA.BackReferenceTransactionId.Text);
                fec_line.AppendColumn(5,SqlScheduleA.BackReferenceScheduleName.Text);
                fec_line.AppendColumn(6,SqlScheduleA.EntityType.Text);
                fec_line.AppendColumn(7,SqlScheduleA.OrganizationName.Text);
                fec_line.AppendColumn(8,SqlScheduleA.LastName.Text);
                fec_line.AppendColumn(9,SqlScheduleA.FirstName.Text);
                fec_line.AppendColumn(10,SqlScheduleA.MiddleName.Text);
                fec_line.AppendColumn(11,SqlScheduleA.Title.Text);
                fec_line.AppendColumn(12,SqlScheduleA.Suffix.Text);
                fec_line.AppendColumn(13,SqlScheduleA.Street.Text);
                fec_line.AppendColumn(14,SqlScheduleA.Street2.Text);
                fec_line.AppendColumn(15,SqlScheduleA.City.Text);
                fec_line.AppendColumn(16,SqlScheduleA.State.Text);
                fec_line.AppendColumn(17,SqlScheduleA.ZipCode.Text);
                fec_line.AppendColumn(18,SqlScheduleA.ElectionCode.Text);
                fec_line.AppendColumn(19,SqlScheduleA.ElectionName.Text);
                fec_line.AppendColumn(20,SqlScheduleA.ContributionDate.Data);
                fec_line.AppendColumn(21,SqlScheduleA.Amount.Data);
                fec_line.AppendColumn(22,SqlScheduleA.AggregateAmount.Data);
                fec_line.AppendColumn(23,SqlScheduleA.TransactionDescription.Text);
                fec_line.AppendColumn(24,SqlScheduleA.Employer.Text);
                fec_line.AppendColumn(25,SqlScheduleA.Occupation.Text);
                fec_line.AppendColumn(26,SqlScheduleA.CandidateCommitteeFilerId.Text);
                fec_line.AppendColumn(27,SqlScheduleA.CandidateCommitteeName.Text);
                fec_line.AppendColumn(28,SqlScheduleA.CandidateFilerId.Text);
                fec_line.AppendColumn(29,SqlScheduleA.CandidateLastName.Text);
                fec_line.AppendColumn(30,SqlScheduleA.CandidateFirstName.Text);
                fec_line.AppendColumn(31,SqlScheduleA.CandidateMiddleName.Text);
                fec_line.AppendColumn(32,SqlScheduleA.CandidateTitle.Text);
                fec_line.AppendColumn(33,SqlScheduleA.CandidateSuffix.Text);
                fec_line.AppendColumn(34,SqlScheduleA.CandidateOffice.Text);
                fec_line.AppendColumn(35,SqlScheduleA.CandidateOfficeState.Text);
                // The district is the only column passed with the extra true argument. Keep that
                // when reordering or copying column calls.
                fec_line.AppendColumn(36,SqlScheduleA.CandidateOfficeDistrict.Data,true);
                fec_line.AppendColumn(37,SqlScheduleA.ConduitName.Text);
                fec_line.AppendColumn(38,SqlScheduleA.ConduitStreet.Text);
                fec_line.AppendColumn(39,SqlScheduleA.ConduitStreet2.Text);
                fec_line.AppendColumn(40,SqlScheduleA.ConduitCity.Text);
                fec_line.AppendColumn(41,SqlScheduleA.ConduitState.Text);
                fec_line.AppendColumn(42,SqlScheduleA.ConduitZipCode.Text);
                fec_line.AppendColumn(43,SqlScheduleA.MemoCode.Text);
                fec_line.AppendColumn(44,SqlScheduleA.MemoText.Text);
                fec_line.AppendColumn(45, SqlScheduleA.ReferenceToSIorSLSystemCode.Text);

                // Append finishes the line before ToString runs. Lines are joined with no
                // separator here, so any line ending has to come from FecLine.
                fec_line.Append();
                fec_line_text.Append(fec_line.ToString());
            }

            return fec_line_text.ToString();

        }

        public static TrlCore_SqlTable_FEC_ScheduleA PrepareTable(TrlCore_Context context)
        {
            TrlCore_SqlTable_FEC_ScheduleA sqlScheduleA = new TrlCore_SqlTable_FEC_ScheduleA(context);
            sqlScheduleA.SelectAll();
            // The extra columns are added after SelectAll and before CreateDataTable, so the data
            // table is built with them.
            sqlScheduleA.SelectColumn(sqlScheduleA.Include);
            sqlScheduleA.SelectColumn(sqlScheduleA.SADerivationContributionId);
            sqlScheduleA.SelectColumn(sqlScheduleA.SADerivationVoterId);
            sqlScheduleA.CreateDataTable();

            return sqlScheduleA;
        }

        /// <summary>
        /// One insert is made per table row. An empty table inserts nothing.
        /// </summary>
        public override void Save(ExtCore_SqlConn sqlconn)
        {
            for (Int32 i = 0; i < SqlScheduleA.dtable.Rows.Count; i++)
            {
                SqlScheduleA.GetData(i);
                // Stamp the report id after GetData and before SetData. GetData loads row i into
                // the fields, and SetData writes the fields back, so each inserted row carries
                // this disclosure's report id. In any other order the value would be overwritten
                // or never reach the row.
                SqlScheduleA.SARptId.Data = SqlDisc.DisclosureReportId.Data;
                SqlScheduleA.SetData();
                SqlScheduleA.SqlInsert(sqlconn);
            }            
        }

    }
}
