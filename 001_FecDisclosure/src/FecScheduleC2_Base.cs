/*
 * Turns the SqlScheduleC2 rows that a subclass builds into report text, and saves those rows.
 * GetFecText walks every row and lays its fields out as one delimited line per row. The column
 * order depends on the disclosure's FEC format. Save stamps each row with the disclosure report id
 * and inserts it. Subclasses only fill SqlScheduleC2, and these two methods read it.
 */
using System;
using System.Data;
using System.Text;
using TrlCore;
using ExtCore;

namespace FecDisclosure
{
    public abstract class FecScheduleC2_Base : FecSchedule
    {
        public FecScheduleC2_Base(TrlCore_Context context, FecForm fecform)
            : base(context, fecform)
        {            
        }

        // Convert all DataRows in SqlScheduleC2 into a single FEC string and return it
        public override string GetFecText()
        {
            StringBuilder sb = new StringBuilder();
            // An empty table yields an empty string.
            for (int k = 0; k < SqlScheduleC2.dtable.Rows.Count; k++)
            {
                SqlScheduleC2.GetData(k);
                FecLine fl = new FecLine(context);
                // Set on each new line before any column is appended.
                fl.flgNewFECDelimitor = true;
                // The format comes from the disclosure record, so every row in one call uses the
                // same layout.
                switch ((FecFormatEnum)SqlDisc.FecFormat.Data)
                {
                    case FecFormatEnum.Version_8_4:
                        // The 8.4 layout has 17 columns, with the guarantor's last name in column
                        // 5 and the amount in column 17.
                        fl.AppendColumn(1, SqlScheduleC2.FormType.Text);
                        fl.AppendColumn(2, SqlScheduleC2.FecNumber.Text);
                        fl.AppendColumn(3, SqlScheduleC2.TransactionId.Text);
                        fl.AppendColumn(4, SqlScheduleC2.BackReferenceTransactionId.Text);
                        fl.AppendColumn(5, SqlScheduleC2.GuarantorLastName.Text);
                        fl.AppendColumn(6, SqlScheduleC2.GuarantorFirstName.Text);
                        fl.AppendColumn(7, SqlScheduleC2.GuarantorMiddleName.Text);
                        fl.AppendColumn(8, SqlScheduleC2.GuarantorPrefix.Text);
                        fl.AppendColumn(9, SqlScheduleC2.GuarantorSuffix.Text);
                        fl.AppendColumn(10, SqlScheduleC2.GuarantorStreet1.Text);
                        fl.AppendColumn(11, SqlScheduleC2.GuarantorStreet2.Text);
                        fl.AppendColumn(12, SqlScheduleC2.GuarantorCity.Text);
                        fl.AppendColumn(13, SqlScheduleC2.GuarantorState.Text);
                        fl.AppendColumn(14, SqlScheduleC2.GuarantorZipCode.Text);
                        fl.AppendColumn(15, SqlScheduleC2.GuarantorEmployer.Text);
                        fl.AppendColumn(16, SqlScheduleC2.GuarantorOccupation.Text);
                        fl.AppendColumn(17, SqlScheduleC2.GuaranteedAmount.Data);                        
                        break;
                    case FecFormatEnum.Version_8_5:
                        fl.AppendColumn(1, SqlScheduleC2.FormType.Text);
                        fl.AppendColumn(2, SqlScheduleC2.FecNumber.Text);
                        fl.AppendColumn(3, SqlScheduleC2.TransactionId.Text);
                        fl.AppendColumn(4, SqlScheduleC2.BackReferenceTransactionId.Text);
                        // The 8.5 layout inserts the entity, organization name and committee FEC
                        // id at columns 5 to 7. This shifts the later fields by three, for 20
                        // columns in all.
                        fl.AppendColumn(5, SqlScheduleC2.GuarantorEntity.Text);
                        fl.AppendColumn(6, SqlScheduleC2.GuarantorOrganizationName.Text);
                        fl.AppendColumn(7, SqlScheduleC2.GuarantorCommitteeFecId.Text);
                        fl.AppendColumn(8, SqlScheduleC2.GuarantorLastName.Text);
                        fl.AppendColumn(9, SqlScheduleC2.GuarantorFirstName.Text);
                        fl.AppendColumn(10, SqlScheduleC2.GuarantorMiddleName.Text);
                        fl.AppendColumn(11, SqlScheduleC2.GuarantorPrefix.Text);
                        fl.AppendColumn(12, SqlScheduleC2.GuarantorSuffix.Text);
                        fl.AppendColumn(13, SqlScheduleC2.GuarantorStreet1.Text);
                        fl.AppendColumn(14, SqlScheduleC2.GuarantorStreet2.Text);
                        fl.AppendColumn(15, SqlScheduleC2.GuarantorCity.Text);
                        fl.AppendColumn(16, SqlScheduleC2.GuarantorState.Text);
                        fl.AppendColumn(17, SqlScheduleC2.GuarantorZipCode.Text);
                        fl.AppendColumn(18, SqlScheduleC2.GuarantorEmployer.Text);
                        fl.AppendColumn(19, SqlScheduleC2.GuarantorOccupation.Text);
                        fl.AppendColumn(20, SqlScheduleC2.GuaranteedAmount.Data);
                        break;
                    default:
                        // Any other format throws, so no text is returned for the whole schedule.
                        throw new ExtCore_Exception(null);
                }
                // Every row ends with a line break, including the last one.
                sb.AppendLine(fl.ToString());
            }
            return (sb.ToString());
        }

        public override void Save(ExtCore_SqlConn sqlconn)
        {
            for (int k = 0; k < SqlScheduleC2.dtable.Rows.Count; k++)
            {
                SqlScheduleC2.GetData(k);
                // The report id is assigned before SetData and SqlInsert so that the inserted row
                // carries it. Every row gets the same id.
                SqlScheduleC2.SC2_RptId.Data = SqlDisc.DisclosureReportId.Data;
                SqlScheduleC2.SetData();
                SqlScheduleC2.SqlInsert(sqlconn);
            }
        }
    }
}
