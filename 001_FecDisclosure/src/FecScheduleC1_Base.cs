/*
 * Turns the rows of the SqlScheduleC1 data table into filing text and into database inserts. A
 * derived class fills that table first. GetFecText then walks it row by row, loads each row into
 * the column fields and emits one delimited line of 48 columns. Save walks the same rows, stamps
 * each with the current disclosure report id and inserts it. Both use the inherited SqlScheduleC1
 * and SqlDisc objects, so the table must be filled before either is called.
 */
using System.Text;
using TrlCore;
using ExtCore;
using System.Data;

namespace FecDisclosure
{
	/// <summary>
	/// Abstract base that supplies output and saving for the schedule; a derived class fills
	/// SqlScheduleC1 through Generate.
	/// </summary>
	public abstract class FecScheduleC1_Base : FecSchedule
	{
		public FecScheduleC1_Base(TrlCore.TrlCore_Context context, FecForm fecform) : base(context, fecform)
		{
		}

		/// <summary>
		/// Returns one line per table row joined together, or an empty string when the table has no
		/// rows; the first argument of each AppendColumn call gives that value's column number.
		/// </summary>
		public override string GetFecText()
		{
			StringBuilder str1 = new StringBuilder();
			for (int i1 = 0; i1 < this.SqlScheduleC1.dtable.Rows.Count; i1++)
			{
				// GetData(i1) loads row i1 into the column fields read below, and a fresh FecLine
				// per row keeps each line separate from the previous one.
				this.SqlScheduleC1.GetData(i1);
				FecLine fecLine1 = new FecLine(context);
				fecLine1.flgNewFECDelimitor = true;
				fecLine1.AppendColumn(1, this.SqlScheduleC1.FormType.Text);
				fecLine1.AppendColumn(2, this.SqlScheduleC1.FecNumber.Text);
				fecLine1.AppendColumn(3, this.SqlScheduleC1.TransactionId.Text);
				fecLine1.AppendColumn(4, this.SqlScheduleC1.BackReferenceTransactionId.Text);
				fecLine1.AppendColumn(5, this.SqlScheduleC1.LenderOrganizationName.Text);
				fecLine1.AppendColumn(6, this.SqlScheduleC1.LenderStreet1.Text);
				fecLine1.AppendColumn(7, this.SqlScheduleC1.LenderStreet2.Text);
				fecLine1.AppendColumn(8, this.SqlScheduleC1.LenderCity.Text);
				fecLine1.AppendColumn(9, this.SqlScheduleC1.LenderState.Text);
				fecLine1.AppendColumn(10, this.SqlScheduleC1.LenderZipCode.Text);
				// Amounts and dates are passed through Data rather than Text, so FecLine receives
				// the typed value; the F3 GenerateDetail stores dates as yyyyMMdd integers.
				fecLine1.AppendColumn(11, this.SqlScheduleC1.LoanAmount.Data);
				fecLine1.AppendColumn(12, this.SqlScheduleC1.LoanInterestRatePercent.Text);
				fecLine1.AppendColumn(13, this.SqlScheduleC1.LoanIncurredDate.Data);
				fecLine1.AppendColumn(14, this.SqlScheduleC1.LoanDueDate.Text);
				fecLine1.AppendColumn(15, this.SqlScheduleC1.LoanRestructured.Text);
				fecLine1.AppendColumn(16, this.SqlScheduleC1.DateOfOriginalLoan.Data);
				// Only columns 17 and 18 carry an explicit pattern; read as a .NET custom numeric
				// format it yields exactly two decimals, so 1500 becomes 1500.00.
				fecLine1.AppendColumn(17, this.SqlScheduleC1.CreditAmountThisDraw.Data, "#########.00");
				fecLine1.AppendColumn(18, this.SqlScheduleC1.TotalBalance.Data, "#########.00");
				fecLine1.AppendColumn(19, this.SqlScheduleC1.OthersLiable.Text);
				fecLine1.AppendColumn(20, this.SqlScheduleC1.CollateralProvided.Text);
				fecLine1.AppendColumn(21, this.SqlScheduleC1.CollateralDescription.Text);
				fecLine1.AppendColumn(22, this.SqlScheduleC1.CollateralValue.Data);
				fecLine1.AppendColumn(23, this.SqlScheduleC1.PerfectedInterest.Text);
				fecLine1.AppendColumn(24, this.SqlScheduleC1.FutureIncome.Text);
				fecLine1.AppendColumn(25, this.SqlScheduleC1.FutureIncomeDescription.Text);
				fecLine1.AppendColumn(26, this.SqlScheduleC1.EstimatedValue.Data);
				fecLine1.AppendColumn(27, this.SqlScheduleC1.DateAccountEstablished.Data);
				fecLine1.AppendColumn(28, this.SqlScheduleC1.AccountName.Text);
				fecLine1.AppendColumn(29, this.SqlScheduleC1.AccountStreet1.Text);
				fecLine1.AppendColumn(30, this.SqlScheduleC1.AccountStreet2.Text);
				fecLine1.AppendColumn(31, this.SqlScheduleC1.AccountCity.Text);
				fecLine1.AppendColumn(32, this.SqlScheduleC1.AccountState.Text);
				fecLine1.AppendColumn(33, this.SqlScheduleC1.AccountZipCode.Text);
				fecLine1.AppendColumn(34, this.SqlScheduleC1.AccountAuthorizationDate.Data);
				fecLine1.AppendColumn(35, this.SqlScheduleC1.BasisOfLoanDescription.Text);
				fecLine1.AppendColumn(36, this.SqlScheduleC1.TreasurerLastName.Text);
				fecLine1.AppendColumn(37, this.SqlScheduleC1.TreasurerFirstName.Text);
				fecLine1.AppendColumn(38, this.SqlScheduleC1.TreasurerMiddleName.Text);
				fecLine1.AppendColumn(39, this.SqlScheduleC1.TreasurerPrefix.Text);
				fecLine1.AppendColumn(40, this.SqlScheduleC1.TreasurerSuffix.Text);
				fecLine1.AppendColumn(41, this.SqlScheduleC1.DateSignedByTreasurer.Data);
				fecLine1.AppendColumn(42, this.SqlScheduleC1.AuthorizedLastName.Text);
				fecLine1.AppendColumn(43, this.SqlScheduleC1.AuthorizedFirstName.Text);
				fecLine1.AppendColumn(44, this.SqlScheduleC1.AuthorizedMiddleName.Text);
				fecLine1.AppendColumn(45, this.SqlScheduleC1.AuthorizedPrefix.Text);
				fecLine1.AppendColumn(46, this.SqlScheduleC1.AuthorizedSuffix.Text);
				fecLine1.AppendColumn(47, this.SqlScheduleC1.AuthorizedTitle.Text);
				fecLine1.AppendColumn(48, this.SqlScheduleC1.DateSignedByAuthorized.Data);
				fecLine1.Append();
				str1.Append(fecLine1.ToString());
			}
			return str1.ToString();
		}

		protected void PrepareTable()
		{
		}

		/// <summary>
		/// Inserts the rows one SqlInsert at a time through the given connection; the report id is
		/// assigned before SetData and SetData comes before SqlInsert, so the insert sees the new
		/// id.
		/// </summary>
		public override void Save(ExtCore_SqlConn sqlconn)
		{
			for (int i1 = 0; i1 < this.SqlScheduleC1.dtable.Rows.Count; i1++)
			{
				this.SqlScheduleC1.GetData(i1);
				// Every row is tied to the report currently held in SqlDisc, replacing whatever
				// report id the row held before.
				SqlScheduleC1.SC1_RptId.Data = SqlDisc.DisclosureReportId.Data;
				SqlScheduleC1.SetData();
				this.SqlScheduleC1.SqlInsert(sqlconn);
			}
		}
	}
}
