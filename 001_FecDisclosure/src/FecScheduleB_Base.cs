/*
 * Turns the Schedule B rows held in the inherited SqlScheduleB table into FEC report text and
 * saves them under the current disclosure report. GetFecText and Save each walk every row of
 * SqlScheduleB.dtable. Both call GetData(i) first so that the column fields hold that row before
 * they are read or changed. Save stamps each row with the report id from SqlDisc, writes the
 * fields back with SetData and inserts the row through the connection it is given.
 */
namespace FecDisclosure {
	public abstract class FecScheduleB_Base : FecSchedule {
		public FecScheduleB_Base(TrlCore.TrlCore_Context context, FecForm fecform) : base(context, fecform) {
		}

		/// <summary>
		/// Contributor type ids (the voter's ContributorTypeId) as the disbursement schedules group
		/// them.
		/// </summary>
		public enum CommitteeType {
			Individual = 1,
			Cmt_Individual = 2,
			Corporation = 3,
			Cmt_FormerFedAdmin = 4,
			Candidate = 5,
			Cmt_Exploratory = 6,
			LaborOrgGov = 7,
			LaborOrgPac = 8,
			/// <summary>
			/// The ids run 1 to 8 and then jump to 20, so code that casts to this enum should not
			/// treat the values as contiguous.
			/// </summary>
			MCC_MON = 20,
		}

		/// <summary>
		/// Transferee type ids of a transfer out: individuals and parties are named by person,
		/// committees and government by committee name.
		/// </summary>
		public enum TRANSEREE {
			COUNTRY_PARTY = 1,
			CAMPAIGN_COMMITTEE = 2,
			POLITICAL_COMMITTEE = 3,
			INDIVIDUAL = 4,
			POLITICAL_COMMITTEE_CON_AFFILIC = 5,
			POLITICAL_COMMITTEE_DETERMINE = 6,
			GOVERMENT = 7,
		}

		/// <summary>
		/// Builds text such as "Earmarked by " plus the voter's full name. It adds " and
		/// transmitted by committee check" only when EarmarkGoingOutPassThroughFlag is false, so a
		/// pass-through earmark gets the bare phrase.
		/// </summary>
		public static string GenerateOutgoingEarmarkMemoText(TrlCore.TrlCore_SqlTable_Contribution sqlcontribution) => "Earmarked by " + sqlcontribution.sqlvoter.GetFullName() + (sqlcontribution.EarmarkGoingOutPassThroughFlag.Data ? "" : " and transmitted by committee check");

		/// <summary>
		/// Return a FEC report string for all records of SqlScheduleB.
		/// </summary>
		public override string GetFecText() {
			System.Text.StringBuilder strb = new System.Text.StringBuilder();

			// An empty table yields an empty string.
			for (int i = 0; i < SqlScheduleB.dtable.Rows.Count; i++) {
				// Loads row i into the field objects; without it every line would repeat whatever
				// row was loaded last.
				SqlScheduleB.GetData(i);
				// A fresh FecLine per row keeps one record's columns from carrying into the next.
				FecLine fecline = new FecLine(context) { flgNewFECDelimitor = true };
				fecline.AppendColumn(1, SqlScheduleB.FormType.Text);
				fecline.AppendColumn(2, SqlScheduleB.FecCommitteeId.Text);
				fecline.AppendColumn(3, SqlScheduleB.TranId.Text);
				fecline.AppendColumn(4, SqlScheduleB.BackRefTranId.Text);
				fecline.AppendColumn(5, SqlScheduleB.BackRefScheduleName.Text);
				fecline.AppendColumn(6, SqlScheduleB.EntityType.Text);
				fecline.AppendColumn(7, SqlScheduleB.PayeeCompanyName.Text);
				fecline.AppendColumn(8, SqlScheduleB.PayeeLastName.Text);
				fecline.AppendColumn(9, SqlScheduleB.PayeeFirstName.Text);
				fecline.AppendColumn(10, SqlScheduleB.PayeeMiddleName.Text);
				fecline.AppendColumn(11, SqlScheduleB.PayeePrefix.Text);
				fecline.AppendColumn(12, SqlScheduleB.PayeeSuffix.Text);
				fecline.AppendColumn(13, SqlScheduleB.PayeeStreet.Text);
				fecline.AppendColumn(14, SqlScheduleB.PayeeStreet2.Text);
				fecline.AppendColumn(15, SqlScheduleB.PayeeCity.Text);
				fecline.AppendColumn(16, SqlScheduleB.PayeeState.Text);
				fecline.AppendColumn(17, SqlScheduleB.PayeeZipCode.Text);
				fecline.AppendColumn(18, SqlScheduleB.ElectionCode.Text);
				fecline.AppendColumn(19, SqlScheduleB.ElectionOtherDescription.Text);
				// The date and the two amounts in columns 20 to 22 are passed as Data values, not
				// Text.
				fecline.AppendColumn(20, SqlScheduleB.ExpenditureDate.Data);
				fecline.AppendColumn(21, SqlScheduleB.ExpenditureAmount.Data);
				fecline.AppendColumn(22, SqlScheduleB.SemiAnnualRefundedBundledAmount.Data);
				fecline.AppendColumn(23, SqlScheduleB.ExpenditurePurpose.Text);
				fecline.AppendColumn(24, SqlScheduleB.CategoryCode.Text);
				fecline.AppendColumn(25, SqlScheduleB.BeneficiaryCommitteeFecId.Text);
				fecline.AppendColumn(26, SqlScheduleB.BeneficiaryCommitteeName.Text);
				fecline.AppendColumn(27, SqlScheduleB.BeneficiaryCandidateFecId.Text);
				fecline.AppendColumn(28, SqlScheduleB.BeneficiaryCandidateLastName.Text);
				fecline.AppendColumn(29, SqlScheduleB.BeneficiaryCandidateFirstName.Text);
				fecline.AppendColumn(30, SqlScheduleB.BeneficiaryCandidateMiddleName.Text);
				fecline.AppendColumn(31, SqlScheduleB.BeneficiaryCandidatePrefix.Text);
				fecline.AppendColumn(32, SqlScheduleB.BeneficiaryCandidateSuffix.Text);
				fecline.AppendColumn(33, SqlScheduleB.BeneficiaryCandidateOffice.Text);
				fecline.AppendColumn(34, SqlScheduleB.BeneficiaryCandidateState.Text);
				// Column 35 is always written as an empty string, which keeps the later columns in
				// their numbered places.
				fecline.AppendColumn(35, "");
				fecline.AppendColumn(36, SqlScheduleB.ConduitName.Text);
				fecline.AppendColumn(37, SqlScheduleB.ConduitStreet.Text);
				fecline.AppendColumn(38, SqlScheduleB.ConduitStreet2.Text);
				fecline.AppendColumn(39, SqlScheduleB.ConduitCity.Text);
				fecline.AppendColumn(40, SqlScheduleB.ConduitState.Text);
				fecline.AppendColumn(41, SqlScheduleB.ConduitZipCode.Text);
				fecline.AppendColumn(42, SqlScheduleB.MemoCode.Text);
				fecline.AppendColumn(43, SqlScheduleB.MemoText.Text);
				fecline.AppendColumn(44, SqlScheduleB.ReferenceToSIorSLSystemCode.Text);
				// All 44 columns are appended before Append and ToString. No separator is added
				// between rows here beyond what FecLine itself emits.
				fecline.Append();
				strb.Append(fecline.ToString());
			}
			return strb.ToString();
		}
		protected void PrepareTable() { }
		public override void Save(ExtCore.ExtCore_SqlConn sqlconn) {
			for (int i = 0; i < SqlScheduleB.dtable.Rows.Count; i++) {
				SqlScheduleB.GetData(i);
				// The report id must be set before SetData, or the inserted row would carry the
				// stale SB_RptId.
				SqlScheduleB.SB_RptId.Data = SqlDisc.DisclosureReportId.Data;
				SqlScheduleB.SetData();
				// Each row is inserted on its own as the loop runs, so a failure partway through
				// leaves the earlier rows already inserted.
				SqlScheduleB.SqlInsert(sqlconn);
			}
		}
	}
}
