/*
 * Writes out and stores the Schedule E rows held in SqlScheduleE. GetFecText loads each row in
 * turn and writes its fields as 44 numbered columns of one FecLine, joining the lines in row
 * order. Save loads each row, stamps it with the current disclosure report id and inserts it
 * through the given connection. Both methods move SqlScheduleE's current row, so afterwards its
 * fields reflect the last row processed, when there is one.
 */
using System.Text;

namespace FecDisclosure
{
	/// <summary>
	/// Holds no state of its own; both overrides work only from SqlScheduleE and SqlDisc.
	/// </summary>
	public abstract class FecScheduleE_Base : FecSchedule
	{
		public FecScheduleE_Base(TrlCore.TrlCore_Context context, FecForm fecform)
				: base(context, fecform)
		{ }

		public override string GetFecText()
		{
			var strFecText = new StringBuilder();
			// An empty Schedule E table yields an empty string.
			for (int i = 0; i < SqlScheduleE.dtable.Rows.Count; i++)
			{
				SqlScheduleE.GetData(i);

				var line = new FecLine(context);

				// Set before any column is appended, so every column of this line uses the
				// delimiter this flag selects.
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
				// Dates and amounts are passed as Data values rather than text, leaving their
				// formatting to FecLine's AppendColumn.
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
				line.AppendColumn(42, SqlScheduleE.DateSigned.Data);
				line.AppendColumn(43, SqlScheduleE.MemoCode.Text);
				line.AppendColumn(44, SqlScheduleE.MemoText.Text);
				// Append finishes the line after the last column; the StringBuilder adds no
				// separator of its own between lines.
				line.Append();

				strFecText.Append(line.ToString());
			}
			return strFecText.ToString();
		}

		/// <summary>
		/// Inserts one row per Schedule E entry on the caller's connection.
		/// </summary>
		public override void Save(ExtCore.ExtCore_SqlConn sqlconn)
		{
			for (int i = 0; i < SqlScheduleE.dtable.Rows.Count; i++)
			{
				SqlScheduleE.GetData(i);
				// The report id is written into each row before SetData and SqlInsert, so every
				// inserted row is tied to the current disclosure report.
				SqlScheduleE.SE_RptId.Data = SqlDisc.DisclosureReportId.Data;
				SqlScheduleE.SetData();
				SqlScheduleE.SqlInsert(sqlconn);
			}
		}
	}
}
