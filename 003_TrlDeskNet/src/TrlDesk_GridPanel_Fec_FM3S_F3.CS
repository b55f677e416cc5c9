#pragma warning disable CS0168 // Variable is declared but never used

using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
	public class TrlDesk_GridPanel_Fec_FM3S_F3 : TrlDesk_GridPanel
	{	
		private decimal CycleTotalContrib;
		private decimal CycleTotalContribCAN;
		private decimal CycleTotalContribIND;
		private decimal cycleTotalContribINDi;
		private decimal cycleTotalContribINDun;
		private decimal CycleTotalContribNM;
		private decimal CycleTotalContribPAC;
		private decimal CycleTotalContribPPC;
		private decimal CycleTotalExpenditures;
		private decimal CycleTotalExpendituresOTH;
		private decimal CycleTotalExpLoanPayment;
		private decimal CycleTotalExpLoanPaymentCAN;
		private decimal CycleTotalExpLoanPaymentOTH;
		private decimal CycleTotalExpRefunds;
		private decimal CycleTotalRecountExpense;
		private decimal CycleTotalRecountReceipt;
		private decimal CycleTotalRefund;
		private decimal CycleTotalRefundIND;
		private decimal CycleTotalRefundPAC;
		private decimal CycleTotalRefundPPC;
		private decimal CycleTotalRLoans;
		private decimal CycleTotalRLoansCAN;
		private decimal CycleTotalRLoansOTH;
		private decimal CycleTotalROther;
		private decimal CycleTotalRRefundsRebates;
		private decimal CycleTotalTransferIn;
		private decimal CycleTotalTransferOut;
		private decimal PeriodTotalContrib;
		private decimal PeriodTotalContribCAN;
		private decimal PeriodTotalContribIND;
		private decimal PeriodTotalContribINDi;
		private decimal PeriodTotalContribINDun;
		private decimal PeriodTotalContribNM;
		private decimal PeriodTotalContribPAC;
		private decimal PeriodTotalContribPPC;
		private decimal PeriodTotalExpenditures;
		private decimal PeriodTotalExpendituresOTH;
		private decimal PeriodTotalExpLoanPayment;
		private decimal PeriodTotalExpLoanPaymentCAN;
		private decimal PeriodTotalExpLoanPaymentOTH;
		private decimal PeriodTotalExpRefunds;
		private decimal PeriodTotalInvDebt;
		private decimal PeriodTotalInvOwed;
		private decimal PeriodTotalLoanDebt;
		private decimal PeriodTotalLoanOwed;
		private decimal PeriodTotalRecountExpense;
		private decimal PeriodTotalRecountReceipt;
		private decimal PeriodTotalrefund;
		private decimal PeriodTotalrefundIND;
		private decimal PeriodTotalrefundPAC;
		private decimal PeriodTotalrefundPPC;
		private decimal PeriodTotalRLoans;
		private decimal PeriodTotalRLoansCAN;
		private decimal PeriodTotalRLoansOTH;
		private decimal PeriodTotalROther;
		private decimal PeriodTotalRRefundsRebates;
		private decimal PeriodTotalTransferIn;
		private decimal PeriodTotalTransferOut;
		private decimal PostAggregateAmount;
		private decimal PreAggregateAmount;
		public ExtDesk_Layout layout;
		private DateTime dtBeginningCycle;
		private DateTime dtBeginPeriod;
		private DateTime dtElection;
		private DateTime dtDyAfterElection_changetoelection;
		private DateTime dtEndPeriod;
		private string election;
		private string strAmendment;
		private string strElectionDate;
		private string strElectionState;
		private string strRptCode;
		private string strRptPgi;
		public TrlDesk_Card_Disclosure_Data_FEC FECData;
		public TrlDesk_Card_Disclosure_FEC formDisclosure;
		public TrlDesk_Card_Disclosure_Line Line;
		public TrlDesk_Compact_Disclosure_FEC formCompact;
		public TrlCore.TrlCore_SqlTable_Contribution sqlcontribution;
		public TrlCore.TrlCore_SqlTable_Contribution sqlcontributionNonMon;
		public TrlCore.TrlCore_SqlTable_ContributionRefund sqlcontributionrefund;
		public TrlCore.TrlCore_SqlTable_Election sqlelection;
		public TrlCore.TrlCore_SqlTable_Expenditure sqlexpenditure;
		public TrlCore.TrlCore_SqlTable_ExpenditureCategory sqlexpcat;
		public TrlCore.TrlCore_SqlTable_ExpenditureRefund sqlexpenditurerefund;
		public TrlCore.TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport;
		public TrlCore.TrlCore_SqlTable_FEC_Form3 sqlform3;
		public TrlCore.TrlCore_SqlTable_Invoice sqlinvoice_form3s;
		public TrlCore.TrlCore_SqlTable_Loan sqlloan;
		public TrlCore.TrlCore_SqlTable_LoanGuarantee sqlloanguarantee;
		public TrlCore.TrlCore_SqlTable_LoanPayment sqlloanpayment;
		public TrlCore.TrlCore_SqlTable_Receipt sqlreceipt;
		public TrlCore.TrlCore_SqlTable_TransferIn sqltransferin;
		public TrlCore.TrlCore_SqlTable_TransferOut sqltransferout;
		private decimal AggregateAmount { get; set; }
		private decimal CycleTotalRefundCAN { get; set; }
		private decimal GeneralCandidateCtrTotal { get; set; }
		private decimal GeneralReceiptsTotal { get; set; }
		private decimal PeriodTotalrefundCAN { get; set; }
		private decimal PrimaryCandidateCtrTotal { get; set; }
		private decimal PrimaryReceiptsTotal { get; set; }
		private int lastVoterID = 0;
		private int VoterId = 0;

		public TrlDesk_GridPanel_Fec_FM3S_F3 (TrlCore.TrlCore_Context context)
            : base (context)
		{
			sqlelection = new TrlCore.TrlCore_SqlTable_Election (context, true);
			sqlexpcat = new TrlCore.TrlCore_SqlTable_ExpenditureCategory(context, true);
			DeleteMessage = "No message should show up";

			sqlelection.SqlLoad ();
		    ShowButtonNew = false;
		    ShowButtonDelete = false;
            }
		public override void ActionNew_SqlTable()
		{
			sqlform3.FM3_RptId.Data = sqldisclosurereport.RecordID;
			sqlform3.FormType.Text = this.strAmendment;
			sqlform3.FecCommitteeId.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
			sqlform3.CommitteeName.Text = context.global.sqlcommitteeMaster.CommitteeName.Text;
			sqlform3.Street1.Text = context.global.sqlcommitteeMaster.Address1.Text;
			sqlform3.Street2.Text = context.global.sqlcommitteeMaster.Address2.Text;
			sqlform3.City.Text = context.global.sqlcommitteeMaster.City.Text;
			sqlform3.State.Text = context.global.sqlcommitteeMaster.State.Text;
			sqlform3.ZipCode.Text = context.global.sqlcommitteeMaster.ZipCode.Text;
			sqlform3.ChangeOfAddress.Data = this.formCompact.ctlCmmtAddressChanged.Checked;
			sqlform3.ElectionState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;
			if (context.global.sqlcommitteeMaster.JurisdictionCD.Text == "")
			{
				formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc("ActionNew_SqlTable"), "F3", "Warning: Jurisdiction CD information missing in committee set up.",context.global.sqlcommitteeMaster);
				sqlform3.ElectionDistrict.Data = 0;
			}
			else sqlform3.ElectionDistrict.Data = int.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
			sqlform3.ReportCode.Text = this.strRptCode;
			sqlform3.ElectionCode.Text = this.strRptPgi;
            
			if (this.strElectionDate != "") sqlform3.ElectionDate.Data = int.Parse(this.strElectionDate);
			sqlform3.StateOfElection.Text = this.strElectionState;
			sqlform3.PeriodBeginDate.Data = int.Parse (this.formCompact.ctlBeginPeriod.Value.ToString("yyyyMMdd"));
			sqlform3.PeriodEndDate.Data = int.Parse (this.formCompact.ctlEndPeriod.Value.ToString("yyyyMMdd"));
			sqlform3.Line06a_ColA_Contributions.Data = PeriodTotalContrib;
			sqlform3.Line06b_ColA_Refunds.Data = PeriodTotalrefund;
			sqlform3.Line06c_ColA_NetContributions.Data = PeriodTotalContrib - PeriodTotalrefund;
			sqlform3.Line07a_ColA_Expenditures.Data = PeriodTotalExpenditures;
			sqlform3.Line07b_ColA_ExpenditureOffsets.Data = PeriodTotalExpRefunds;
			sqlform3.Line07c_ColA_NetExpenditures.Data = PeriodTotalExpenditures - PeriodTotalExpRefunds;
			sqlform3.Line08_EndingCashBalance.Data = formCompact.decEndBalance;
			sqlform3.Line09_DebtsReceivable.Data = this.PeriodTotalInvOwed + this.PeriodTotalLoanOwed;
			sqlform3.Line10_DebtsPayable.Data = this.PeriodTotalInvDebt + this.PeriodTotalLoanDebt;
			sqlform3.Line11ai_ColA_ItemizedIndividualContributions.Data = this.PeriodTotalContribINDi;
			sqlform3.Line11aii_ColA_UnitemizedIndividualContributions.Data = this.PeriodTotalContribINDun;
			sqlform3.Line11aiii_ColA_IndividualContributions.Data = this.PeriodTotalContribIND;
			sqlform3.Line11b_ColA_PoliticalPartyContributions.Data = this.PeriodTotalContribPPC;
			sqlform3.Line11c_ColA_PoliticalCommitteeContributions.Data = this.PeriodTotalContribPAC;
			sqlform3.Line11d_ColA_CandidateContributions.Data = this.PeriodTotalContribCAN;
			sqlform3.Line11e_ColA_TotalContributions.Data = this.PeriodTotalContrib;
			sqlform3.Line12_ColA_TransfersIn.Data = this.PeriodTotalTransferIn;
			sqlform3.Line13a_ColA_LoansMadeOrGuaranteedByCandidate.Data = this.PeriodTotalRLoansCAN;
			sqlform3.Line13b_ColA_OtherLoans.Data = this.PeriodTotalRLoansOTH;
			sqlform3.Line13c_ColA_TotalLoans.Data = this.PeriodTotalRLoans;
			sqlform3.Line14_ColA_ExpenditureOffsets.Data = this.PeriodTotalExpRefunds + this.PeriodTotalRRefundsRebates;
			sqlform3.Line15_ColA_OtherReceipts.Data = this.PeriodTotalROther;
			sqlform3.Line16_ColA_TotalReceipts.Data = GetRecieptTotal (false);
			sqlform3.Line17_ColA_Expenditures.Data = PeriodTotalExpenditures;
			sqlform3.Line18_ColA_TransfersOut.Data = this.PeriodTotalTransferOut;
			sqlform3.Line19a_ColA_LoanPaymentsForLoansMadeOrGuarantedByCandidate.Data = this.PeriodTotalExpLoanPaymentCAN;
			sqlform3.Line19b_ColA_LoanPaymentsForOtherLoans.Data = this.PeriodTotalExpLoanPaymentOTH;
			sqlform3.Line19c_ColA_TotalLoanPayments.Data = this.PeriodTotalExpLoanPayment;
			sqlform3.Line20a_ColA_RefundsToIndividuals.Data = this.PeriodTotalrefundIND;
			sqlform3.Line20b_ColA_RefundsToPoliticalParties.Data = this.PeriodTotalrefundPPC;
			sqlform3.Line20c_ColA_RefundsToPoliticalCommittees.Data = this.PeriodTotalrefundPAC;
			sqlform3.Line20d_ColA_TotalRefunds.Data = this.PeriodTotalrefund;
			sqlform3.Line21_ColA_OtherDisbursements.Data = this.PeriodTotalExpendituresOTH;
			sqlform3.Line22_ColA_TotalDisbursements.Data = GetDisbursements (false);
			sqlform3.Line23_BeginningCashBalance.Data = this.formCompact.decBeginBalance;
			sqlform3.Line24_Receipts.Data = GetRecieptTotal(false);
			sqlform3.Line25_SubTotal.Data = this.formCompact.decBeginBalance + GetRecieptTotal (false);
			sqlform3.Line26_Disbursements.Data = GetDisbursements (false);

			sqlform3.Line27_EndingCashBalance.Data = sqlform3.Line25_SubTotal.Data - sqlform3.Line26_Disbursements.Data;
			sqlform3.Line08_EndingCashBalance.Data = sqlform3.Line27_EndingCashBalance.Data;
			sqlform3.Line06a_ColB_Contributions.Data = CycleTotalContrib + context.global.GetSqlRegistryDecimal(null,48150);
			sqlform3.Line06b_ColB_Refunds.Data = this.CycleTotalRefund + context.global.GetSqlRegistryDecimal(null,48151);
			sqlform3.Line06c_ColB_NetContributions.Data = CycleTotalContrib - CycleTotalRefund + context.global.GetSqlRegistryDecimal(null,48152);
			sqlform3.Line07a_ColB_Expenditures.Data = this.CycleTotalExpenditures + context.global.GetSqlRegistryDecimal(null,48153);
			sqlform3.Line07b_ColB_ExpenditureOffsets.Data = this.CycleTotalExpRefunds + context.global.GetSqlRegistryDecimal(null,48154);
			sqlform3.Line07c_ColB_NetExpenditures.Data = this.CycleTotalExpenditures - this.CycleTotalExpRefunds + context.global.GetSqlRegistryDecimal(null,48155);
			sqlform3.Line11ai_ColB_ItemizedIndividualContributions.Data = this.cycleTotalContribINDi + context.global.GetSqlRegistryDecimal(null,48156);
			sqlform3.Line11aii_ColB_UnitemizedIndividualContributions.Data = this.cycleTotalContribINDun + context.global.GetSqlRegistryDecimal(null,48157);
			sqlform3.Line11aiii_ColB_IndividualContributions.Data = this.CycleTotalContribIND + context.global.GetSqlRegistryDecimal(null,48158);
			sqlform3.Line11b_ColB_PoliticalPartyContributions.Data = this.CycleTotalContribPPC + context.global.GetSqlRegistryDecimal(null,48159);
			sqlform3.Line11c_ColB_PoliticalCommitteeContributions.Data = this.CycleTotalContribPAC + context.global.GetSqlRegistryDecimal(null,48160);
			sqlform3.Line11d_ColB_CandidateContributions.Data = this.CycleTotalContribCAN + context.global.GetSqlRegistryDecimal(null,48161);
			sqlform3.Line11e_ColB_TotalContributions.Data = this.CycleTotalContrib + context.global.GetSqlRegistryDecimal(null,48162);
			sqlform3.Line12_ColB_TransfersIn.Data = this.CycleTotalTransferIn + context.global.GetSqlRegistryDecimal(null,48163);
			sqlform3.Line13a_ColB_LoansMadeOrGuaranteedByCandidate.Data = this.CycleTotalRLoansCAN + context.global.GetSqlRegistryDecimal(null,48164);
			sqlform3.Line13b_ColB__OtherLoans.Data = this.CycleTotalRLoansOTH + context.global.GetSqlRegistryDecimal(null,48165);
			sqlform3.Line13c_ColB_TotalLoans.Data = this.CycleTotalRLoans + context.global.GetSqlRegistryDecimal(null,48166);
			sqlform3.Line14_ColB_ExpenditureOffsets.Data = CycleTotalExpRefunds + CycleTotalRRefundsRebates + context.global.GetSqlRegistryDecimal(null,48167);
			sqlform3.Line15_ColB_OtherReceipts.Data = this.CycleTotalROther + context.global.GetSqlRegistryDecimal(null,48168);
			sqlform3.Line16_ColB_TotalReceipts.Data = GetRecieptTotal(true) + context.global.GetSqlRegistryDecimal(null,48169);
			sqlform3.Line17_ColB_Expenditures.Data = this.CycleTotalExpenditures + context.global.GetSqlRegistryDecimal(null,48170);
			sqlform3.Line18_ColB_TransfersOut.Data = this.CycleTotalTransferOut + context.global.GetSqlRegistryDecimal(null,48171);
			sqlform3.Line19a_ColB_LoanPaymentsForLoansMadeOrGuaranteedByCandidate.Data = this.CycleTotalExpLoanPaymentCAN + context.global.GetSqlRegistryDecimal(null,48172);
			sqlform3.Line19b_ColB_LoanPaymentsForOtherLoans.Data = this.CycleTotalExpLoanPaymentOTH + context.global.GetSqlRegistryDecimal(null,48173);
			sqlform3.Line19c_ColB_TotalLoanPayments.Data = this.CycleTotalExpLoanPayment + context.global.GetSqlRegistryDecimal(null,48174);
			sqlform3.Line20a_ColB_RefundsToIndividuals.Data = this.CycleTotalRefundIND + context.global.GetSqlRegistryDecimal(null,48175);
			sqlform3.Line20b_ColB_RefundsToPoliticalParties.Data = this.CycleTotalRefundPPC + context.global.GetSqlRegistryDecimal(null,48176);
			sqlform3.Line20c_ColB_RefundsToPoliticalCommittees.Data = this.CycleTotalRefundPAC + context.global.GetSqlRegistryDecimal(null,48177);
			sqlform3.Line20d_ColB_TotalRefunds.Data = this.CycleTotalRefund + context.global.GetSqlRegistryDecimal(null,48178);
			sqlform3.Line21_ColB_OtherDisbursements.Data = CycleTotalExpendituresOTH + context.global.GetSqlRegistryDecimal(null,48179);
			sqlform3.Line22_ColB_TotalDisbursements.Data = GetDisbursements(true) + context.global.GetSqlRegistryDecimal(null,48180);

		    TrlCore.TrlCore_SqlTable_Voter sqlvoter = new TrlCore.TrlCore_SqlTable_Voter(context);
		    sqlvoter.SelectColumn(sqlvoter.FirstName);
            sqlvoter.SelectColumn(sqlvoter.LastName);
            sqlvoter.SelectColumn(sqlvoter.MiddleName);
            sqlvoter.SelectColumn(sqlvoter.Title);
            sqlvoter.SelectColumn(sqlvoter.Suffix);
            sqlvoter.strWhere = sqlvoter.ContactId.SqlColName +
		            "=" + context.global.sqlcommitteeMaster.TreasurerContactId.Data;
		    sqlvoter.Conditional = true;
		    int rc1 = sqlvoter.SqlRead();
		    if (rc1 == 0)
		    {
		        sqlform3.TreasurerLastName.Assign_Truncate(sqlvoter.LastName.Text);
		        sqlform3.TreasurerFirstName.Assign_Truncate(sqlvoter.FirstName.Text);
		        sqlform3.TreasurerMiddleName.Assign_Truncate(sqlvoter.MiddleName.Text);
		        sqlform3.TreasurerPrefix.Assign_Truncate(sqlvoter.Title.Text);
		        sqlform3.TreasurerSuffix.Assign_Truncate(sqlvoter.Suffix.Text);
		    }
		    else
		    {
		        string strPrefix = "";
		        string strFirst = "";
		        string strMiddle = "";
		        string strLast = "";
		        string strSuffix = "";
		        ExtCore.ExtCore_Util.ExtractNameParts(context, context.global.sqlcommitteeMaster.TreasurerName.Text,
		            ref strPrefix, ref strFirst, ref strMiddle, ref strLast, ref strSuffix);
		        sqlform3.TreasurerLastName.Assign_Truncate(strLast);
		        sqlform3.TreasurerFirstName.Assign_Truncate(strFirst);
		        sqlform3.TreasurerMiddleName.Assign_Truncate(strMiddle);
		        sqlform3.TreasurerPrefix.Assign_Truncate(strPrefix);
		        sqlform3.TreasurerSuffix.Assign_Truncate(strSuffix);
		    }

			sqlform3.DateSigned.Data = int.Parse (DateTime.Now.ToString ("yyyyMMdd"));
			sqlform3.DateSigned.Data = int.Parse (this.formCompact.ctlSignatureDate.Value.ToString ("yyyyMMdd"));

		    sqlvoter = new TrlCore.TrlCore_SqlTable_Voter(context);
		    sqlvoter.SelectColumn(sqlvoter.FirstName);
		    sqlvoter.SelectColumn(sqlvoter.LastName);
		    sqlvoter.SelectColumn(sqlvoter.MiddleName);
		    sqlvoter.SelectColumn(sqlvoter.Title);
		    sqlvoter.SelectColumn(sqlvoter.Suffix);
		    sqlvoter.strWhere = sqlvoter.ContactId.SqlColName +
		                        "=" + context.global.sqlcommitteeMaster.CandidateContactId.Data;
		    sqlvoter.Conditional = true;
		    rc1 = sqlvoter.SqlRead();
		    if (rc1 == 0)
		    {
		    }
		    else
		    {
		        string strPrefix = "";
		        string strFirst = "";
		        string strMiddle = "";
		        string strLast = "";
		        string strSuffix = "";
		        ExtCore.ExtCore_Util.ExtractNameParts(context, context.global.sqlcommitteeMaster.CandidateName.Text,
		            ref strPrefix, ref strFirst, ref strMiddle, ref strLast, ref strSuffix);
		    }
		}
		public string BuildCandidateName(string  strTemp)
		{
			string strPrefix = "";
			string strFirst = "";
			string strMiddle = "";
			string strLast  = "";
			string strSuffix = "";
			ExtCore.ExtCore_Util.ExtractNameParts(context, strTemp,ref strPrefix,ref  strFirst,ref  strMiddle,
                                   ref strLast,
                                   ref strSuffix );
			TrlDesk_Card_Disclosure_Line line1 = new TrlDesk_Card_Disclosure_Line (context);
            line1.Append_Name(strLast, true);
            line1.Append_Name(strFirst, true);
            line1.Append_Name(strMiddle, false);
			line1.Append_Name(strPrefix, true);
			line1.Append_Name(strSuffix, true);
			line1.Trim ();
			return line1.ToString ();
		}

		public void Create_Report()
		{
            TrlCore.TrlCore_SqlTable_Committee committee = context.global.sqlcommitteeMaster;
			GetCompactData ();
			GetContribution ();
			GetTransfersIn ();
			GetLoans ();
			GetOther ();
			GetDebtInvoices ();
			GetDebtLoans ();
		    CycleTotalRecountExpense = 0;
		    PeriodTotalRecountExpense = 0;
            GetTransfersOut ();
			GetExpCRefund ();
			GetExpenditures ();
			GetExpRefunds ();
			GetExpLoanPayments ();
			GetExpCNonMonetary ();
            this.CycleTotalExpendituresOTH += this.CycleTotalRecountExpense;
            this.PeriodTotalExpendituresOTH += this.PeriodTotalRecountExpense;
            ActionNew ();
		}

		public string ExpCatCode(int intId)
		{
			if (sqlexpenditure.Description.Text == "Bank Service Charge") return "001";

			sqlexpcat.SqlClear ();
            sqlexpcat.strWhere = "CL011036 = " + intId;
			sqlexpcat.strOrder = "CL011036";
			sqlexpcat.SqlLoad ();
			for (int i = 0; i < sqlexpcat.dtable.Rows.Count; i++)
			{
				sqlexpcat.GetData (i);
				if (intId == sqlexpcat.ExpenditureCategoryId.Data) return sqlexpcat.ExpenditureCategoryFECCode.Text;
			}

			return "001";
		}
		public void FindAggregete()
		{
			if (lastVoterID == VoterId)
			{
				if (sqlcontribution.ContributionDate.Data.Date <= dtElection)
				{
					PreAggregateAmount = PreAggregateAmount + sqlcontribution.Amount.Data;
					AggregateAmount = AggregateAmount + sqlcontribution.Amount.Data;
				}
				else if (sqlcontribution.ContributionDate.Data.Date > dtElection)
				{
					PostAggregateAmount = PostAggregateAmount + sqlcontribution.Amount.Data;
					AggregateAmount = AggregateAmount + sqlcontribution.Amount.Data;
				}
				else
				{
					// This should never happen
				}
			}
			else // Change of Voter 
			{
				if (sqlcontribution.ContributionDate.Data.Date <= dtElection)
				{
					PreAggregateAmount = sqlcontribution.Amount.Data;
					AggregateAmount = sqlcontribution.Amount.Data;
					PostAggregateAmount = 0;
				}
				else if (sqlcontribution.ContributionDate.Data.Date > dtElection)
				{
					PostAggregateAmount = sqlcontribution.Amount.Data;
					AggregateAmount = sqlcontribution.Amount.Data;
					PreAggregateAmount = 0;
				}
			}
			lastVoterID = sqlcontribution.ContactId.Data;
		}
		public void GetCompactData()
		{
			// Table Form3
			if (formCompact.ctlAmendment.Checked) this.strAmendment = "F3A"; else this.strAmendment = "F3N";
			strRptCode = formCompact.ctlReportType.GetCode();

			if (strRptCode.StartsWith("12")) this.strRptPgi = this.formCompact.ctlElection.GetCode(); else strRptPgi = "";
			dtElection = TrlCore.TrlCore_SqlTable_Election.GetElectionDateStatic (this.context, this.formCompact.ctlElection.GetId());
			dtDyAfterElection_changetoelection = TrlCore.TrlCore_SqlTable_Election.GetElectionDateStatic (this.context, this.formCompact.ctlElection.GetId());
			strElectionDate = dtDyAfterElection_changetoelection.ToString ("yyyyMMdd");

			dtDyAfterElection_changetoelection = ExtCore_Util.GetDateAtEnd_NextDay (this.context, dtDyAfterElection_changetoelection);
			// Annual or Off yr should have blank date
			if ((strRptCode.StartsWith ("12"))
			    || (strRptCode.StartsWith ("30"))
			   )
			{
				strElectionState = context.global.sqlcommitteeMaster.JurisdictionState.Text;
			}
			else
			{
				strElectionDate = "";
				strElectionState = "";
			}


			sqlcontribution = FECData.sqlcontribution;
			sqlcontributionrefund = FECData.sqlcontributionrefund;
			sqltransferin = FECData.sqltransferin;
			sqlexpenditure = FECData.sqlexpenditure;
			sqlexpenditurerefund = this.FECData.sqlexpenditurerefund;
			sqlloan = this.FECData.sqlloan;
			sqlloanguarantee = this.FECData.sqlloanguarantee;
			sqlreceipt = this.FECData.sqlreceipt;
			sqlloanpayment = this.FECData.sqlloanpayment;
			sqlinvoice_form3s = this.FECData.sqlinvoicefor;
			sqltransferout = this.FECData.sqltransferout;
			sqlcontributionNonMon = this.FECData.sqlcontributionNonMon;
		}

		public void GetContribution()
		{
			int contrib_type = 0;
			CycleTotalContrib = 0;
			PeriodTotalContrib = 0;
			CycleTotalContribPPC = 0;
			PeriodTotalContribPPC = 0;
			CycleTotalContribPAC = 0;
			PeriodTotalContribPAC = 0;
			CycleTotalContribCAN = 0;
			PeriodTotalContribCAN = 0;
			CycleTotalContribIND = 0;
			PeriodTotalContribINDi = 0;
			PeriodTotalContribINDun = 0;
			PeriodTotalRecountReceipt = 0;
			CycleTotalRecountReceipt = 0;
			election = "";
		    lastVoterID = 0;
			DialogResult dresult = DialogResult.No;
		    bool isDone;

			if (sqlcontribution.dtable.Rows.Count > 0)
			{
				formDisclosure.SetProgress_Current ("Contribution Totals", sqlcontribution.dtable.Rows.Count);
				for (int i = 0; i < sqlcontribution.dtable.Rows.Count; i++)
				{
					formDisclosure.GetProgress_Current ();
					sqlcontribution.GetData (i);
					if (sqlcontribution.FECMemoFlag.Data) isDone = true;
                        else if (sqlcontribution.PaymentMethodId.Data == 9) isDone = true;
                        else if (sqlcontribution.ExemptLegalServiceFlag.Data == true) isDone = true;
                        else
						{			
							contrib_type = sqlcontribution.sqlvoter.ContributorTypeId.Data;
							VoterId = sqlcontribution.ContactId.Data;
							election = sqlelection.GetElectionName (sqlcontribution.ElectionId.Data);

                            FindAggregete();
							if (sqlcontribution.PaymentMethodId.Data == 10) isDone = true;
							else if (sqlcontribution.EarmarkGoingOutPassThroughFlag.Data == true) isDone = true;
                            else if (sqlcontribution.Redesignation.Data == true) isDone = true;
                            else if (sqlcontribution.Reattribution.Data == true) isDone = true;
                                else if (sqlcontribution.Reattributed.Data == true) isDone = true;
                                else if (sqlcontribution.Redesignated.Data == true) isDone = true;
                                else
                                {
                                    if (election.StartsWith("P")) this.PrimaryReceiptsTotal = this.PrimaryReceiptsTotal + sqlcontribution.Amount.Data;
                                    if (election.StartsWith("C")) this.PrimaryReceiptsTotal = this.PrimaryReceiptsTotal + sqlcontribution.Amount.Data;
                                    if (election.StartsWith("G")) this.GeneralReceiptsTotal = this.GeneralReceiptsTotal + sqlcontribution.Amount.Data;
                                    if (election.StartsWith("S")) this.GeneralReceiptsTotal = this.GeneralReceiptsTotal + sqlcontribution.Amount.Data;
                                    if (election.StartsWith("R")) this.GeneralReceiptsTotal = this.GeneralReceiptsTotal + sqlcontribution.Amount.Data;
                                    if (election.StartsWith("O")) this.GeneralReceiptsTotal = this.GeneralReceiptsTotal + sqlcontribution.Amount.Data;
                                    if (sqlcontribution.sqlelection.IsRecountCycleFund.Data)
                                    {
                                        if (sqlcontribution.ContributionDate.Data.Date <= dtElection) CycleTotalRecountReceipt = CycleTotalRecountReceipt + sqlcontribution.Amount.Data;
                                        if (sqlcontribution.ContributionDate.Data.Date >= dtBeginPeriod) PeriodTotalRecountReceipt = PeriodTotalRecountReceipt + sqlcontribution.Amount.Data;
                                    }
                                    else
                                    {
                                        if (sqlcontribution.ContributionDate.Data.Date <= dtElection) CycleTotalContrib = CycleTotalContrib + sqlcontribution.Amount.Data;
                                            if (sqlcontribution.ContributionId.Data == 14742 || sqlcontribution.ContributionId.Data == 14729)
                                            {

                                                TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, "CycleTotalContrib "+ CycleTotalContrib.ToString(), ExtCore_Debug.GetSourceLoc());
                                            }
                                        if (sqlcontribution.ContributionDate.Data.Date >= dtBeginPeriod) PeriodTotalContrib = PeriodTotalContrib + sqlcontribution.Amount.Data;
                                        switch (contrib_type)
                                        {
                                            case 6:
                                                if (context.global.sqlcommitteeMaster.CandidateContactId.Data == sqlcontribution.ContactId.Data)
                                                {
                                                    if (election.StartsWith("P")) this.PrimaryCandidateCtrTotal = this.PrimaryCandidateCtrTotal + sqlcontribution.Amount.Data;
                                                    if (election.StartsWith("C")) this.PrimaryCandidateCtrTotal = this.PrimaryCandidateCtrTotal + sqlcontribution.Amount.Data;
                                                    if (election.StartsWith("G")) this.GeneralCandidateCtrTotal = this.GeneralCandidateCtrTotal + sqlcontribution.Amount.Data;
                                                    if (election.StartsWith("S")) this.GeneralCandidateCtrTotal = this.GeneralCandidateCtrTotal + sqlcontribution.Amount.Data;
                                                    if (election.StartsWith("R")) this.GeneralCandidateCtrTotal = this.GeneralCandidateCtrTotal + sqlcontribution.Amount.Data;
                                                    if (election.StartsWith("O")) this.GeneralCandidateCtrTotal = this.GeneralCandidateCtrTotal + sqlcontribution.Amount.Data;
                                                    if (sqlcontribution.ContributionDate.Data.Date <= dtElection) CycleTotalContribCAN = CycleTotalContribCAN + sqlcontribution.Amount.Data;
                                                    if (sqlcontribution.ContributionDate.Data.Date >= dtBeginPeriod) PeriodTotalContribCAN = PeriodTotalContribCAN + sqlcontribution.Amount.Data;
                                                }
                                                else
                                                {
                                                    if (lastVoterID != VoterId)
                                                    {
                                                        dresult = MessageBox.Show("Voter " + sqlcontribution.sqlvoter.FirstName.Text + " " + sqlcontribution.sqlvoter.LastName.Text + " is not the candidate\nin the committee record, or the contributor type is wrong.\nWould you like to treat this voter as an Individual", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                                        if (dresult == DialogResult.Yes) GetRCItemized();
                                                    }
                                                    else if (dresult == DialogResult.Yes) GetRCItemized();
                                                }

                                                break;
                                            case 3: // corporation
                                                if (sqlcontribution.Refunded.Data > 0) GetRCItemized();
                                                else
                                                {
                                                    string strWarning = "There is a contribution by a corporation. This is not allowed under current federal law. Please refund this donation. Name of organization is " + sqlcontribution.sqlvoter.FirstName.Text + " " + sqlcontribution.sqlvoter.LastName.Text;
                                                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "F3", strWarning, sqlcontribution.sqlvoter);
                                                    GetRCItemized();
                                                }
                                                break;
                                            case 1:
                                            case 5:
                                                GetRCItemized();
                                                break;
                                            case 2:
                                                GetRCItemized();
                                                break;
                                            case 4: // Political Committee and subtypes
                                            case 8:
                                            case 20:
                                                if (sqlcontribution.ContributionDate.Data.Date <= dtElection) CycleTotalContribPAC = CycleTotalContribPAC + sqlcontribution.Amount.Data;
                                                if (sqlcontribution.ContributionDate.Data.Date >= dtBeginPeriod) PeriodTotalContribPAC = PeriodTotalContribPAC + sqlcontribution.Amount.Data;
                                                break;
                                            case 7: // Party and subtypes
                                                if (sqlcontribution.ContributionDate.Data.Date <= dtElection) CycleTotalContribPPC = CycleTotalContribPPC + sqlcontribution.Amount.Data;
                                                if (sqlcontribution.ContributionDate.Data.Date >= dtBeginPeriod) PeriodTotalContribPPC = PeriodTotalContribPPC + sqlcontribution.Amount.Data;
                                                break;
                                        }
                                    }
                                }
						}
				}
			}
			else
			{
				// None
			}
		}
		public void GetDebtInvoices()
		{
			decimal decAmount = 0;
			PeriodTotalInvDebt = 0;
			PeriodTotalInvOwed = 0;
			if (sqlinvoice_form3s.dtable.Rows.Count > 0)
			{
				formDisclosure.SetProgress_Current ("Debt Totals", sqlinvoice_form3s.dtable.Rows.Count);
				for (int i = 0; i < sqlinvoice_form3s.dtable.Rows.Count; i++)
				{
					formDisclosure.GetProgress_Current ();
					sqlinvoice_form3s.GetData (i);
					decAmount = sqlinvoice_form3s.BalanceAtPeriodEnd.Data;
					if (decAmount > 0)
					{
						PeriodTotalInvDebt = PeriodTotalInvDebt + decAmount;
					}
					if (decAmount < 0)
					{
						PeriodTotalInvOwed = PeriodTotalInvOwed - decAmount;
					}
				}
			}
			else
			{
				// None
			}
		}
		public void GetDebtLoans()
		{
			decimal decAmount = 0;
			PeriodTotalLoanDebt = 0;
			PeriodTotalLoanOwed = 0;
			if (sqlloan.dtable.Rows.Count > 0)
			{
				formDisclosure.SetProgress_Current ("Loan Debts", sqlloan.dtable.Rows.Count);
				for (int i = 0; i < sqlloan.dtable.Rows.Count; i++)
				{
					formDisclosure.GetProgress_Current ();
					sqlloan.GetData (i);
					if (sqlloan.FECMemoFlag.Data) // Memo
					{

					}
                    else
					{
                        if (sqlloan.Date.Data >= this.dtEndPeriod) continue;
						decAmount = sqlloan.BalanceAtPeriodEnd.Data;
						if (decAmount > 0) PeriodTotalLoanDebt = PeriodTotalLoanDebt + decAmount;
						if (decAmount < 0) PeriodTotalLoanOwed = PeriodTotalLoanOwed - decAmount;
					}
				}
			}
			else
			{
				// None
			}
		}
		public decimal GetDisbursements (bool boolId)
		{
			decimal decValue = 0;

			if (boolId)
			{
				decValue = decValue + CycleTotalExpenditures;
				decValue = decValue + CycleTotalTransferOut;
				decValue = decValue + CycleTotalExpLoanPayment;
				decValue = decValue + CycleTotalRefund;
				decValue = decValue + CycleTotalExpendituresOTH;
			
				return decValue;
			}
			else
			{
				decValue = decValue + PeriodTotalExpenditures;
				decValue = decValue + PeriodTotalTransferOut;
				decValue = decValue + PeriodTotalExpLoanPayment;
				decValue = decValue + PeriodTotalrefund;
				decValue = decValue + PeriodTotalExpendituresOTH;
			
				return decValue;
			}
		}
		public void GetExpCNonMonetary()
		{
			CycleTotalContribNM = 0;
			PeriodTotalContribNM = 0;
            lastVoterID = 0;

			if (sqlcontributionNonMon.dtable.Rows.Count > 0)
			{
				formDisclosure.SetProgress_Current ("Non Monetary Contributions", sqlcontributionNonMon.dtable.Rows.Count);
				for (int i = 0; i < sqlcontributionNonMon.dtable.Rows.Count; i++)
				{
					formDisclosure.GetProgress_Current ();
					sqlcontributionNonMon.GetData (i);
                    if (sqlcontributionNonMon.ExemptLegalServiceFlag.Data == true)
                    {

                    }
                    else if (sqlcontributionNonMon.sqlelection.IsRecountCycleFund.Data)
                    {
                        if (sqlcontributionNonMon.ContributionDate.Data.Date <= dtElection) CycleTotalRecountExpense = CycleTotalRecountExpense + sqlcontributionNonMon.Amount.Data;
                        if (sqlcontributionNonMon.ContributionDate.Data.Date >= dtBeginPeriod) PeriodTotalRecountExpense = PeriodTotalRecountExpense + sqlcontributionNonMon.Amount.Data;
                    }
                    else
                    {
                        if (sqlcontributionNonMon.ContributionDate.Data.Date <= dtElection) CycleTotalContribNM = CycleTotalContribNM + sqlcontributionNonMon.Amount.Data;
                        if (sqlcontributionNonMon.ContributionDate.Data.Date >= dtBeginPeriod) PeriodTotalContribNM = PeriodTotalContribNM + sqlcontributionNonMon.Amount.Data;
                    }
                }
			}
			else
			{
				//None
			}

			CycleTotalExpenditures = CycleTotalExpenditures + CycleTotalContribNM;
			PeriodTotalExpenditures = PeriodTotalExpenditures + PeriodTotalContribNM;
		}
		public void GetExpCRefund()
		{
			int contrib_type = 0;
			CycleTotalRefund = 0;
			PeriodTotalrefund = 0;
			CycleTotalRefundPPC = 0;
			PeriodTotalrefundPPC = 0;
			CycleTotalRefundPAC = 0;
			PeriodTotalrefundPAC = 0;
			CycleTotalRefundCAN = 0;
			PeriodTotalrefundCAN = 0;
			CycleTotalRefundIND = 0;
			PeriodTotalrefundIND = 0;
			if (sqlcontributionrefund.dtable.Rows.Count > 0)
			{
				formDisclosure.SetProgress_Current ("Contribution Refunds", sqlcontributionrefund.dtable.Rows.Count);
				for (int i = 0; i < sqlcontributionrefund.dtable.Rows.Count; i++)
				{
					formDisclosure.GetProgress_Current ();
					sqlcontributionrefund.GetData (i);
					contrib_type = sqlcontributionrefund.sqlvoter.ContributorTypeId.Data;
                    if (sqlcontributionrefund.sqlcontribution.sqlelection.IsRecountCycleFund.Data)
                    {
                        if (sqlcontributionrefund.Date.Data.Date <= dtElection) CycleTotalRecountExpense = CycleTotalRecountExpense + sqlcontributionrefund.Amount.Data;
                        if (sqlcontributionrefund.Date.Data >= dtBeginPeriod) PeriodTotalRecountExpense = PeriodTotalRecountExpense + sqlcontributionrefund.Amount.Data;
                    }
                    else
                    {
                        if (sqlcontributionrefund.Date.Data.Date <= dtElection)
                        {
                            this.CycleTotalRefund = CycleTotalRefund + sqlcontributionrefund.Amount.Data;
                            switch (contrib_type)
                            {
                                case 6: // candidate as indiv
                                    CycleTotalRefundIND = CycleTotalRefundIND + sqlcontributionrefund.Amount.Data;
                                    break;
                                case 3: // corporation
                                    CycleTotalRefundIND = CycleTotalRefundIND + sqlcontributionrefund.Amount.Data;
                                    break;
                                case 1:
                                case 2:
                                case 5:
                                    CycleTotalRefundIND = CycleTotalRefundIND + sqlcontributionrefund.Amount.Data;
                                    break;
                                case 4: // Political Committee and subtypes
                                case 8:
                                    CycleTotalRefundPAC = CycleTotalRefundPAC + sqlcontributionrefund.Amount.Data;
                                    break;
                                case 7: // Party and subtypes
                                    CycleTotalRefundPPC = CycleTotalRefundPPC + sqlcontributionrefund.Amount.Data;
                                    break;
                            }
                        }
                        if (sqlcontributionrefund.Date.Data >= dtBeginPeriod)
                        {
                            PeriodTotalrefund = PeriodTotalrefund + sqlcontributionrefund.Amount.Data;
                            switch (contrib_type)
                            {
                                case 6: // candidate as indiv
                                    PeriodTotalrefundIND = PeriodTotalrefundIND + sqlcontributionrefund.Amount.Data;
                                    break;
                                case 3: // corporation
                                    PeriodTotalrefundIND = PeriodTotalrefundIND + sqlcontributionrefund.Amount.Data;
                                    break;
                                case 1:
                                case 2:
                                case 5:
                                    PeriodTotalrefundIND = PeriodTotalrefundIND + sqlcontributionrefund.Amount.Data;
                                    break;
                                case 4: // Political Committee and subtypes
                                case 8:
                                    PeriodTotalrefundPAC = PeriodTotalrefundPAC + sqlcontributionrefund.Amount.Data;
                                    break;
                                case 7: // Party and subtypes
                                    PeriodTotalrefundPPC = PeriodTotalrefundPPC + sqlcontributionrefund.Amount.Data;
                                    break;
                            }
                        }
                    }
				}
			}
			else
			{
				//None
			}
		}
		public void GetExpenditures()
		{
			string strCode = "";

			CycleTotalExpenditures = 0;
			PeriodTotalExpenditures = 0;
			CycleTotalExpendituresOTH = 0;
			PeriodTotalExpendituresOTH = 0;
            if (sqlexpenditure.dtable.Rows.Count > 0)
            {
                formDisclosure.SetProgress_Current("Expenditures", sqlexpenditure.dtable.Rows.Count);
                for (int i = 0; i < sqlexpenditure.dtable.Rows.Count; i++)
                {
                    formDisclosure.GetProgress_Current();
                    sqlexpenditure.GetData(i);
                    bool doit = true;
                    if (sqlexpenditure.CreditCardExpenditure.Data == true) doit = false;
                    if (sqlexpenditure.sqlexpendituretype.ItemizedTransactionCode.Text == "24I") doit = false;
                    if (!doit)
                        continue;
                    if (sqlexpenditure.FECMemoFlag.Data) doit = false;
                    if (doit)
                    {
                        if (sqlexpenditure.Description.Text == "Bank Service Charge") strCode = "001"; else strCode = sqlexpenditure.sqlexpenditurecategory.ExpenditureCategoryFECCode.Text;

                        if (sqlexpenditure.sqlinvoice.sqlelection.IsRecountCycleFund.Data)
                        {
                            if (sqlexpenditure.ExpenditureDate.Data <= dtElection) CycleTotalRecountExpense = CycleTotalRecountExpense + sqlexpenditure.Amount.Data;
                            if (sqlexpenditure.ExpenditureDate.Data >= dtBeginPeriod) PeriodTotalRecountExpense = PeriodTotalRecountExpense + sqlexpenditure.Amount.Data;
                        }
                        else switch (strCode)
                            {
                                case "001": // operating expenses
                                case "004":
                                case "007":
                                case "006":
                                case "003":
                                case "005":
                                case "010":
                                case "008":
                                case "002":
                                    if (sqlexpenditure.ExpenditureDate.Data <= dtElection) CycleTotalExpenditures = CycleTotalExpenditures + sqlexpenditure.Amount.Data;
                                    if (sqlexpenditure.ExpenditureDate.Data >= dtBeginPeriod)
                                    {
                                        this.PeriodTotalExpenditures = PeriodTotalExpenditures + sqlexpenditure.Amount.Data;
                                    }
                                    break;
                                case "012":
                                case "011":
                                    if (sqlexpenditure.ExpenditureDate.Data <= dtElection) CycleTotalExpendituresOTH = CycleTotalExpendituresOTH + sqlexpenditure.Amount.Data;
                                    if (sqlexpenditure.ExpenditureDate.Data >= dtBeginPeriod)
                                    {
                                        this.PeriodTotalExpendituresOTH = PeriodTotalExpendituresOTH + sqlexpenditure.Amount.Data;
                                    }
                                    break;
                                default:
                                    string strMessage = "The Expediture (" + sqlexpenditure.ExpenditureId.Data.ToString() + ")does not have a correct Category code, \ncorrect or call Trail Blazer Support for Help";
                                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "F3", strMessage);
                                    break;
                            }
                    }
                }
            }
            else formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "F3", "No Information for Form FEC 3 Expenditures");
		}
		public void GetExpLoanPayments()
		{
			CycleTotalExpLoanPayment = 0;
			PeriodTotalExpLoanPayment = 0;
			CycleTotalExpLoanPaymentCAN = 0;
			PeriodTotalExpLoanPaymentCAN = 0;
			CycleTotalExpLoanPaymentOTH = 0;
			PeriodTotalExpLoanPaymentOTH = 0;
			if (sqlloanpayment.dtable.Rows.Count > 0)
			{
				formDisclosure.SetProgress_Current ("Loan Payments", sqlloanpayment.dtable.Rows.Count);
				for (int i = 0; i < sqlloanpayment.dtable.Rows.Count; i++)
				{
					formDisclosure.GetProgress_Current ();
					sqlloanpayment.GetData (i);
                    if (sqlloanpayment.sqlloan.sqlelection.IsRecountCycleFund.Data)
                    {
                        if (sqlloanpayment.Date.Data >= this.dtBeginningCycle)
                        {
                            CycleTotalRecountExpense = CycleTotalRecountExpense + sqlloanpayment.AmountInterest.Data;
                            CycleTotalRecountExpense = CycleTotalRecountExpense + sqlloanpayment.AmountPrincipal.Data;
                        }
                        if (sqlloanpayment.Date.Data >= dtBeginPeriod)
                        {
                            PeriodTotalRecountExpense = PeriodTotalRecountExpense + sqlloanpayment.AmountInterest.Data;
                            PeriodTotalRecountExpense = PeriodTotalRecountExpense + sqlloanpayment.AmountPrincipal.Data;
                        }
                    }
                    else if (sqlloanpayment.Date.Data >= this.dtBeginningCycle)
                    {
                        bool candidateguarantor = false;
                        if (sqlloanpayment.Date.Data <= dtElection)
                        {
                            CycleTotalExpenditures = CycleTotalExpenditures + sqlloanpayment.AmountInterest.Data;
                            CycleTotalExpLoanPayment = CycleTotalExpLoanPayment + sqlloanpayment.AmountPrincipal.Data;
                            if (sqlloan.IsGuarantors(sqlloanpayment.LoanId.Data)) candidateguarantor = sqlloanguarantee.FindifCandidateGuaranteed(sqlloanpayment.LoanId.Data);
                            if (sqlloanpayment.sqlloan.sqllender.CreditorTypeCode.Text == "CAN") CycleTotalExpLoanPaymentCAN = CycleTotalExpLoanPaymentCAN + sqlloanpayment.AmountPrincipal.Data;
                            else
                            {
                                if (candidateguarantor) CycleTotalExpLoanPaymentCAN = CycleTotalExpLoanPaymentCAN + sqlloanpayment.AmountPrincipal.Data;
                                else CycleTotalExpLoanPaymentOTH = CycleTotalExpLoanPaymentOTH + sqlloanpayment.AmountPrincipal.Data;
                            }
                        }
                        if (sqlloanpayment.Date.Data >= dtBeginPeriod)
                        {
                            PeriodTotalExpenditures = PeriodTotalExpenditures + sqlloanpayment.AmountInterest.Data;
                            PeriodTotalExpLoanPayment = PeriodTotalExpLoanPayment + sqlloanpayment.AmountPrincipal.Data;
                            if (sqlloanpayment.sqlloan.sqllender.CreditorTypeCode.Text == "CAN") PeriodTotalExpLoanPaymentCAN = PeriodTotalExpLoanPaymentCAN + sqlloanpayment.AmountPrincipal.Data;
                            else
                            {
                                if (candidateguarantor) PeriodTotalExpLoanPaymentCAN = PeriodTotalExpLoanPaymentCAN + sqlloanpayment.AmountPrincipal.Data;
                                else PeriodTotalExpLoanPaymentOTH = PeriodTotalExpLoanPaymentOTH + sqlloanpayment.AmountPrincipal.Data;
                            }
                        }
                    }
                }
			}
			else
			{
				//None
			}
		}

		public void GetExpRefunds()
		{
			CycleTotalExpRefunds = 0;
			PeriodTotalExpRefunds = 0;
			if (sqlexpenditurerefund.dtable.Rows.Count > 0)
			{
				formDisclosure.SetProgress_Current ("Expenditure Refunds", sqlexpenditurerefund.dtable.Rows.Count);
				for (int i = 0; i < sqlexpenditurerefund.dtable.Rows.Count; i++)
				{
					formDisclosure.GetProgress_Current ();
					sqlexpenditurerefund.GetData (i);
                    election = sqlelection.GetElectionName(sqlexpenditurerefund.sqlinvoice.ElectionId.Data);
                    if (election.StartsWith("P")) this.PrimaryReceiptsTotal = this.PrimaryReceiptsTotal + sqlexpenditurerefund.Amount.Data; 
                    if (election.StartsWith("C")) this.PrimaryReceiptsTotal = this.PrimaryReceiptsTotal + sqlexpenditurerefund.Amount.Data; 
                    if (election.StartsWith("G")) this.GeneralReceiptsTotal = this.GeneralReceiptsTotal + sqlexpenditurerefund.Amount.Data; 
                    if (election.StartsWith("S")) this.GeneralReceiptsTotal = this.GeneralReceiptsTotal + sqlexpenditurerefund.Amount.Data; 
                    if (election.StartsWith("R")) this.GeneralReceiptsTotal = this.GeneralReceiptsTotal + sqlexpenditurerefund.Amount.Data; 
                    if (election.StartsWith("O")) this.GeneralReceiptsTotal = this.GeneralReceiptsTotal + sqlexpenditurerefund.Amount.Data;
                    if (sqlexpenditurerefund.sqlinvoice.sqlelection.IsRecountCycleFund.Data)
                    {
                        if (sqlexpenditurerefund.Date.Data <= this.dtElection) CycleTotalRecountExpense = CycleTotalRecountExpense + sqlexpenditurerefund.Amount.Data;
                        if (sqlexpenditurerefund.Date.Data >= dtBeginPeriod) PeriodTotalRecountExpense = PeriodTotalRecountExpense + sqlexpenditurerefund.Amount.Data;
                    }
                    else
                    {
                        if (sqlexpenditurerefund.Date.Data <= this.dtElection) CycleTotalExpRefunds = CycleTotalExpRefunds + sqlexpenditurerefund.Amount.Data;
                        if (sqlexpenditurerefund.Date.Data >= dtBeginPeriod) PeriodTotalExpRefunds = PeriodTotalExpRefunds + sqlexpenditurerefund.Amount.Data;
                    }
                }
			}
		}
		public void GetLoans()
		{
			CycleTotalRLoans = 0;
			PeriodTotalRLoans = 0;
			CycleTotalRLoansCAN = 0;
			PeriodTotalRLoansCAN = 0;
			CycleTotalRLoansOTH = 0;
			PeriodTotalRLoansOTH = 0;
			election = "";
			if (sqlloan.dtable.Rows.Count > 0)
            {
                formDisclosure.SetProgress_Current ("Loan Totals", sqlloan.dtable.Rows.Count);
				for (int i = 0; i < sqlloan.dtable.Rows.Count; i++)
				{
					formDisclosure.GetProgress_Current ();
					sqlloan.GetData (i);
					if (sqlloan.FECMemoFlag.Data) // Memo
					{

					}
                    else
                    {
                        election = sqlelection.GetElectionName(sqlloan.ElectionId.Data);
                        if (sqlloan.Date.Data >= dtBeginningCycle && sqlloan.Date.Data < this.dtEndPeriod)
                        {
                            if (sqlloan.Date.Data <= dtElection) CycleTotalRLoans = CycleTotalRLoans + sqlloan.Amount.Data;
                            bool candidateguarantor = false;
                            if (sqlloan.Guarantors.Data) candidateguarantor = sqlloanguarantee.FindifCandidateGuaranteed(sqlloan.LoanId.Data);
                            if (sqlloan.Date.Data <= dtElection)
                            {
                                if (sqlloan.sqllender.CreditorTypeCode.Text == "CAN")
                                {
                                    if (election.StartsWith("P"))
                                    {
                                        this.PrimaryCandidateCtrTotal = this.PrimaryCandidateCtrTotal + sqlloan.Amount.Data;
                                        this.PrimaryReceiptsTotal = this.PrimaryReceiptsTotal + sqlloan.Amount.Data;
                                    }
                                    if (election.StartsWith("C"))
                                    {
                                        this.PrimaryCandidateCtrTotal = this.PrimaryCandidateCtrTotal + sqlloan.Amount.Data;
                                        this.PrimaryReceiptsTotal = this.PrimaryReceiptsTotal + sqlloan.Amount.Data;
                                    }
                                    if (election.StartsWith("G"))
                                    {
                                        this.GeneralCandidateCtrTotal = this.GeneralCandidateCtrTotal + sqlloan.Amount.Data;
                                        this.GeneralReceiptsTotal = this.GeneralReceiptsTotal + sqlloan.Amount.Data;
                                    }
                                    if (election.StartsWith("S"))
                                    {
                                        this.GeneralCandidateCtrTotal = this.GeneralCandidateCtrTotal + sqlloan.Amount.Data;
                                        this.GeneralReceiptsTotal = this.GeneralReceiptsTotal + sqlloan.Amount.Data;
                                    }
                                    if (election.StartsWith("R"))
                                    {
                                        this.GeneralCandidateCtrTotal = this.GeneralCandidateCtrTotal + sqlloan.Amount.Data;
                                        this.GeneralReceiptsTotal = this.GeneralReceiptsTotal + sqlloan.Amount.Data;
                                    }
                                    if (election.StartsWith("O"))
                                    {
                                        this.GeneralCandidateCtrTotal = this.GeneralCandidateCtrTotal + sqlloan.Amount.Data;
                                        this.GeneralReceiptsTotal = this.GeneralReceiptsTotal + sqlloan.Amount.Data;
                                    }
                                    CycleTotalRLoansCAN = CycleTotalRLoansCAN + sqlloan.Amount.Data;

                                }
                                else
                                {
                                    if (election.StartsWith("P")) this.PrimaryReceiptsTotal = this.PrimaryReceiptsTotal + sqlloan.Amount.Data;
                                    if (election.StartsWith("C")) this.PrimaryReceiptsTotal = this.PrimaryReceiptsTotal + sqlloan.Amount.Data;
                                    if (election.StartsWith("G")) this.GeneralReceiptsTotal = this.GeneralReceiptsTotal + sqlloan.Amount.Data;
                                    if (election.StartsWith("S")) this.GeneralReceiptsTotal = this.GeneralReceiptsTotal + sqlloan.Amount.Data;
                                    if (election.StartsWith("R")) this.GeneralReceiptsTotal = this.GeneralReceiptsTotal + sqlloan.Amount.Data;
                                    if (election.StartsWith("O")) this.GeneralReceiptsTotal = this.GeneralReceiptsTotal + sqlloan.Amount.Data;

                                    if (candidateguarantor) CycleTotalRLoansCAN = CycleTotalRLoansCAN + sqlloan.Amount.Data;
                                    else CycleTotalRLoansOTH = CycleTotalRLoansOTH + sqlloan.Amount.Data;
                                }
                            }
                            if (sqlloan.Date.Data >= dtBeginPeriod)
                            {
                                PeriodTotalRLoans = PeriodTotalRLoans + sqlloan.Amount.Data;
                                if (sqlloan.sqllender.CreditorTypeCode.Text == "CAN") PeriodTotalRLoansCAN = PeriodTotalRLoansCAN + sqlloan.Amount.Data;
                                else
                                {
                                    if (candidateguarantor) PeriodTotalRLoansCAN = PeriodTotalRLoansCAN + sqlloan.Amount.Data;
                                    else PeriodTotalRLoansOTH = PeriodTotalRLoansOTH + sqlloan.Amount.Data;
                                }
                            }
                        }
                    }
				}
			}
		}
		public void GetOther()
		{
			CycleTotalROther = this.CycleTotalRecountReceipt;
			PeriodTotalROther = this.PeriodTotalRecountReceipt;
			int i;
			CycleTotalRRefundsRebates = 0;
			PeriodTotalRRefundsRebates = 0;
			if (sqlreceipt.dtable.Rows.Count > 0)
			{
				formDisclosure.SetProgress_Current ("Receipts Total", sqlreceipt.dtable.Rows.Count);
				for (i = 0; i < sqlreceipt.dtable.Rows.Count; i++)
				{
					formDisclosure.GetProgress_Current ();
					sqlreceipt.GetData (i);
                    election = sqlelection.GetElectionName(sqlreceipt.ElectionId.Data);
                    if (election.StartsWith("P")) this.PrimaryReceiptsTotal = this.PrimaryReceiptsTotal + sqlreceipt.Amount.Data;
                    if (election.StartsWith("C")) this.PrimaryReceiptsTotal = this.PrimaryReceiptsTotal + sqlreceipt.Amount.Data;
                    if (election.StartsWith("G")) this.GeneralReceiptsTotal = this.GeneralReceiptsTotal + sqlreceipt.Amount.Data;
                    if (election.StartsWith("S")) this.GeneralReceiptsTotal = this.GeneralReceiptsTotal + sqlreceipt.Amount.Data;
                    if (election.StartsWith("R")) this.GeneralReceiptsTotal = this.GeneralReceiptsTotal + sqlreceipt.Amount.Data;
                    if (election.StartsWith("O")) this.GeneralReceiptsTotal = this.GeneralReceiptsTotal + sqlreceipt.Amount.Data;

                    if (sqlreceipt.ReceiptTypeId.Data == 4)
                    {
                        if (sqlreceipt.Date.Data <= dtElection) CycleTotalRRefundsRebates = CycleTotalRRefundsRebates + sqlreceipt.Amount.Data;
                        if (sqlreceipt.Date.Data >= dtBeginPeriod) PeriodTotalRRefundsRebates = PeriodTotalRRefundsRebates + sqlreceipt.Amount.Data;
                    }
                    else
                    {
                        if (sqlreceipt.Date.Data <= dtElection) CycleTotalROther = CycleTotalROther + sqlreceipt.Amount.Data;
                        if (sqlreceipt.Date.Data >= dtBeginPeriod) PeriodTotalROther = PeriodTotalROther + sqlreceipt.Amount.Data;
                    }
                }
			}
		}

	    public void GetRCItemized()
        { string DEBUG_string;
			if (sqlcontribution.ContributionDate.Data.Date <= dtElection) 
			{
				CycleTotalContribIND = CycleTotalContribIND + sqlcontribution.Amount.Data;
                if ((this.PreAggregateAmount > this.formCompact.FECContributionItemizedLevel) ||
                    (ExtCore_Decimal.GetAbsolute(context, sqlcontribution.Amount.Data) > this.formCompact.FECContributionItemizedLevel) ||
                    (sqlcontribution.ForceItemization.Data == true))
                    cycleTotalContribINDi = cycleTotalContribINDi + sqlcontribution.Amount.Data;
                else
                {
                    if (sqlcontribution.Amount.Data < 0)
                    {
                        if ((this.PreAggregateAmount + (-sqlcontribution.Amount.Data)) > this.formCompact.FECContributionItemizedLevel)
                            cycleTotalContribINDi = cycleTotalContribINDi + sqlcontribution.Amount.Data;
                        else
                            cycleTotalContribINDun = cycleTotalContribINDun + sqlcontribution.Amount.Data;
                    }
                    else
                    cycleTotalContribINDun = cycleTotalContribINDun + sqlcontribution.Amount.Data;
                }
			} 
		    if (sqlcontribution.ContributionDate.Data.Date >= dtBeginPeriod)
		    {
		        if (sqlcontribution.ContributionDate.Data.Date <= dtElection) 
		        {
		            PeriodTotalContribIND = PeriodTotalContribIND + sqlcontribution.Amount.Data;
		            if ((this.PreAggregateAmount > this.formCompact.FECContributionItemizedLevel) ||
		                (ExtCore_Decimal.GetAbsolute(context, sqlcontribution.Amount.Data) >
		                 formCompact.FECContributionItemizedLevel) ||
		                (sqlcontribution.ForceItemization.Data == true))
		            {
		                DEBUG_string = "";
		                DEBUG_string = DEBUG_string + "ID: " + sqlcontribution.ContributionId.Data.ToString();
                        DEBUG_string = DEBUG_string + "|amount: " + sqlcontribution.Amount.Data.ToString();
                        ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context,DEBUG_string, ExtCore_Debug.GetSourceLoc());
                        PeriodTotalContribINDi = PeriodTotalContribINDi + sqlcontribution.Amount.Data;
		            }
		            else
		            {
		                if (sqlcontribution.Amount.Data < 0)
		                {
		                    if ((this.PreAggregateAmount + (-sqlcontribution.Amount.Data)) > new decimal(200))
		                    {
                                DEBUG_string = "";
                                DEBUG_string = DEBUG_string + "ID: " + sqlcontribution.ContributionId.Data.ToString();
                                DEBUG_string = DEBUG_string + "|amount: " + sqlcontribution.Amount.Data.ToString();
                                ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, DEBUG_string, ExtCore_Debug.GetSourceLoc()); PeriodTotalContribINDi = PeriodTotalContribINDi + sqlcontribution.Amount.Data;
		                    }
		                    else
		                        PeriodTotalContribINDun = PeriodTotalContribINDun + sqlcontribution.Amount.Data;
		                }
		                else
		                    PeriodTotalContribINDun = PeriodTotalContribINDun + sqlcontribution.Amount.Data;
		            }
		        }
		        else
		        {
		            PeriodTotalContribIND = PeriodTotalContribIND + sqlcontribution.Amount.Data;
		            if ((this.PostAggregateAmount > this.formCompact.FECContributionItemizedLevel) ||
		                (ExtCore_Decimal.GetAbsolute(context, sqlcontribution.Amount.Data) >
		                 formCompact.FECContributionItemizedLevel)
		                || (sqlcontribution.ForceItemization.Data == true))
		            {
                        DEBUG_string = "";
                        DEBUG_string = DEBUG_string + "ID: " + sqlcontribution.ContributionId.Data.ToString();
                        DEBUG_string = DEBUG_string + "|amount: " + sqlcontribution.Amount.Data.ToString();
                        ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, DEBUG_string, ExtCore_Debug.GetSourceLoc()); PeriodTotalContribINDi = PeriodTotalContribINDi + sqlcontribution.Amount.Data;
		            }
		            else
		            {
		                if (sqlcontribution.Amount.Data < 0)
		                {
		                    if ((this.PostAggregateAmount + (-sqlcontribution.Amount.Data)) > new decimal(200))
		                    {
                                DEBUG_string = "";
		                        DEBUG_string = DEBUG_string + "ID: " + sqlcontribution.ContributionId.Data.ToString();
                                DEBUG_string = DEBUG_string + "|amount: " + sqlcontribution.Amount.Data.ToString();
                                ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, DEBUG_string, ExtCore_Debug.GetSourceLoc()); PeriodTotalContribINDi = PeriodTotalContribINDi + sqlcontribution.Amount.Data;
		                    }
		                    else
		                        PeriodTotalContribINDun = PeriodTotalContribINDun + sqlcontribution.Amount.Data;
		                }
		                else
		                    PeriodTotalContribINDun = PeriodTotalContribINDun + sqlcontribution.Amount.Data;
		            }
		        }
		    }

            ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "PeriodTotalContribINDi  " + PeriodTotalContribINDi.ToString(),  ExtCore_Debug.GetSourceLoc());
        }

        public decimal GetRecieptTotal (bool boolId)
		{
			decimal decValue;

			decValue = 0;
			if (boolId)
			{
				decValue = decValue + CycleTotalContrib;
				decValue = decValue + CycleTotalTransferIn;
				decValue = decValue + CycleTotalRLoans;
				decValue = decValue + CycleTotalExpRefunds;
				decValue = decValue + CycleTotalROther;
				decValue = decValue + CycleTotalRRefundsRebates;
			
				return decValue;
			}
			else
			{
				decValue = decValue + PeriodTotalContrib;
				decValue = decValue + PeriodTotalTransferIn;
				decValue = decValue + PeriodTotalRLoans;
				decValue = decValue + PeriodTotalExpRefunds;
				decValue = decValue + PeriodTotalROther;
				decValue = decValue + PeriodTotalRRefundsRebates;
			
				return decValue;
			}
		}
		public void GetTransfersIn()
		{

			CycleTotalTransferIn = 0;
			PeriodTotalTransferIn = 0;
		    election = "";
			if (sqltransferin.dtable.Rows.Count > 0)
			{
				formDisclosure.SetProgress_Current ("Transfer In", sqltransferin.dtable.Rows.Count);
				for (int i = 0; i < sqltransferin.dtable.Rows.Count; i++)
				{
					formDisclosure.GetProgress_Current ();
					sqltransferin.GetData (i);
                    election = sqlelection.GetElectionName(sqltransferin.ElectionId.Data);
                    if (election.StartsWith("P")) this.PrimaryReceiptsTotal = this.PrimaryReceiptsTotal + sqltransferin.Amount.Data;
                    if (election.StartsWith("C")) this.PrimaryReceiptsTotal = this.PrimaryReceiptsTotal + sqltransferin.Amount.Data;
                    if (election.StartsWith("G")) this.GeneralReceiptsTotal = this.GeneralReceiptsTotal + sqltransferin.Amount.Data;
                    if (election.StartsWith("S")) this.GeneralReceiptsTotal = this.GeneralReceiptsTotal + sqltransferin.Amount.Data;
                    if (election.StartsWith("R")) this.GeneralReceiptsTotal = this.GeneralReceiptsTotal + sqltransferin.Amount.Data;
                    if (election.StartsWith("O")) this.GeneralReceiptsTotal = this.GeneralReceiptsTotal + sqltransferin.Amount.Data;
                    if (sqltransferin.TransferDate.Data <= dtElection) CycleTotalTransferIn = CycleTotalTransferIn + sqltransferin.Amount.Data;
					if (sqltransferin.TransferDate.Data >= dtBeginPeriod) PeriodTotalTransferIn = PeriodTotalTransferIn + sqltransferin.Amount.Data;
				}
			}
			else
			{
			}
		}
		public void GetTransfersOut()
		{
			CycleTotalTransferOut = 0;
			PeriodTotalTransferOut = 0;
			if (sqltransferout.dtable.Rows.Count > 0)
			{
				formDisclosure.SetProgress_Current ("Transfers Out", sqltransferout.dtable.Rows.Count);
				for (int i = 0; i < sqltransferout.dtable.Rows.Count; i++)
				{
					formDisclosure.GetProgress_Current ();
					sqltransferout.GetData (i);
					if (sqltransferout.Date.Data <= dtElection) CycleTotalTransferOut = CycleTotalTransferOut + sqltransferout.Amount.Data;
					if (sqltransferout.Date.Data >= dtBeginPeriod) PeriodTotalTransferOut = PeriodTotalTransferOut + sqltransferout.Amount.Data;
				}
			}
			else
			{
			}
		}
		public override void PrepareGrid ()
		{
			this.Datagridunit.SetCaptionText ("Form 3 - Report of Receipts and Disbursements for an Authorized Committee");
			this.Datagridunit.CreateTextBoxColumn (sqlform3.FM3_Identity, "ID", 30);
			this.Datagridunit.CreateTextBoxColumn (sqlform3.FM3_RptId, "Rpt ID", 30);
			this.Datagridunit.CreateTextBoxColumn (sqlform3.FormType, "Form Type [Col=1]", 60);
			this.Datagridunit.CreateTextBoxColumn (sqlform3.FecCommitteeId, "Committee ID [Col=2]", 60);
			this.Datagridunit.CreateTextBoxColumn (sqlform3.CommitteeName, "Committee Name [Col=3]", 100);
			this.Datagridunit.CreateTextBoxColumn (sqlform3.ChangeOfAddress, "Address Changed [Col=4]", 60);
			this.Datagridunit.CreateTextBoxColumn (sqlform3.Street1, "Street 1 [Col=5]", 120);
			this.Datagridunit.CreateTextBoxColumn (sqlform3.Street2, "Street 2 [Col=6]", 3);
			this.Datagridunit.CreateTextBoxColumn (sqlform3.City, "City [Col=7]", 80);
			this.Datagridunit.CreateTextBoxColumn (sqlform3.State, "State [Col=8]", 40);
			this.Datagridunit.CreateTextBoxColumn (sqlform3.ZipCode, "Zip Code [Col=9]", 70);
			this.Datagridunit.CreateTextBoxColumn (sqlform3.ElectionState, "Election State [Col=10]", 40);
			this.Datagridunit.CreateTextBoxColumn (sqlform3.ElectionDistrict, "Election District [Col=11]", 40);
			this.Datagridunit.CreateTextBoxColumn (sqlform3.ReportCode, "RptCode [Col=12]", 60);
			this.Datagridunit.CreateTextBoxColumn (sqlform3.ElectionCode, "RptPgi [Col=13]", 60);
			this.Datagridunit.CreateTextBoxColumn (sqlform3.ElectionDate, "Election Date [Col=14]", 60);
			this.Datagridunit.CreateTextBoxColumn (sqlform3.StateOfElection, "Election State [Col=15]", 40);
			this.Datagridunit.CreateTextBoxColumn (sqlform3.PeriodBeginDate, "Date From [Col=16]", 60);
			this.Datagridunit.CreateTextBoxColumn (sqlform3.PeriodEndDate, "Date To [Col=17]", 60);
			this.Datagridunit.CreateTextBoxColumn (sqlform3.TreasurerLastName, "Trsr Last Name [Col=18]", 80);
			this.Datagridunit.CreateTextBoxColumn (sqlform3.TreasurerFirstName, "Trsr First Name [Col=19]", 80);
			this.Datagridunit.CreateTextBoxColumn (sqlform3.TreasurerMiddleName, "Trsr Middle Name [Col=20]", 25);
			this.Datagridunit.CreateTextBoxColumn (sqlform3.TreasurerPrefix, "Trsr Prefix [Col=21]", 40);
			this.Datagridunit.CreateTextBoxColumn (sqlform3.TreasurerSuffix, "Trsr Suffix [Col=22]", 40);
			this.Datagridunit.CreateTextBoxColumn (sqlform3.DateSigned, "Date [Col=23]", 60);

			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line06a_ColA_Contributions, "6(a) Period Total Contributions [Col=24]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line06b_ColA_Refunds, "6(b) Period Total Contribution Refunds [Col=25]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line06c_ColA_NetContributions, "6(c) Period Net Contributions [Col=26]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line07a_ColA_Expenditures, "7(a) Period Total Operating Expenditures [Col=27]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line07b_ColA_ExpenditureOffsets, "7(b) Period Offsets to Operating Expenditures [Col=28]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line07c_ColA_NetExpenditures, "7(c) Period Net Operating Expenditures [Col=29]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line08_EndingCashBalance, "8. Period Ending Cash on hand [Col=30]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line09_DebtsReceivable, "9. Period Debts To (Totals from Sch C and/or D) [Col=31]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line10_DebtsPayable, "10. Period Debts By (Totals from Sch C and/or D) [Col=32]", 80);

			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line11ai_ColA_ItemizedIndividualContributions, "11(a.i) Period Itemized Individual Contributions [Col=33]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line11aii_ColA_UnitemizedIndividualContributions, "11(a.ii) Period Unitemized Individual Contributions [Col=34]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line11aiii_ColA_IndividualContributions, "11(a.iii) Period Total Individual Contributions [Col=35]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line11b_ColA_PoliticalPartyContributions, "11(b) Period Political Party Contributions [Col=36]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line11c_ColA_PoliticalCommitteeContributions, "11(c) Period Other Political Committee Contributions [Col=37]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line11d_ColA_CandidateContributions, "11(d) Period Candidate Contributions [Col=38]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line11e_ColA_TotalContributions, "11(e) Period Total Contributions [Col=39]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line12_ColA_TransfersIn, "12. Period Transfers In [Col=40]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line13a_ColA_LoansMadeOrGuaranteedByCandidate, "13(a) Period Loans from the Candidate [Col=41]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line13b_ColA_OtherLoans, "13(b) Period Loans from Others [Col=42]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line13c_ColA_TotalLoans, "13(c) Period Total Loans [Col=43]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line14_ColA_ExpenditureOffsets, "14. Period Expenditure Refunds [Col=44]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line15_ColA_OtherReceipts, "15. Period Other Receipts [Col=45]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line16_ColA_TotalReceipts, "16. Period Total Receipts [Col=46]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line17_ColA_Expenditures, "17. Period Operating Expenditures [Col=47]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line18_ColA_TransfersOut, "18. Period Transfers Out [Col=48]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line19a_ColA_LoanPaymentsForLoansMadeOrGuarantedByCandidate, "19(a) Period Payments of Loans Made/Guar by the Candidate [Col=49]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line19b_ColA_LoanPaymentsForOtherLoans, "19(b) Period Payments of Other Loans [Col=50]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line19c_ColA_TotalLoanPayments, "19(c) Period Total Loan Payments [Col=51]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line20a_ColA_RefundsToIndividuals, "20(a) Period Refunds to individuals [Col=52]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line20b_ColA_RefundsToPoliticalParties, "20(b) Period Refunds to Political Party Committees [Col=53]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line20c_ColA_RefundsToPoliticalCommittees, "20(c) Period Refunds to other Political Committees [Col=54]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line20d_ColA_TotalRefunds, "20(d) Period Total Contribution Refunds [Col=55]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line21_ColA_OtherDisbursements, "21. Period Other Disbursements [Col=56]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line22_ColA_TotalDisbursements, "22. Period Total Disbursements [Col=57]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line23_BeginningCashBalance, "23. Period Beginning Cash [Col=58]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line24_Receipts, "24. Period Total Receipts [Col=59]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line25_SubTotal, "25. Period Subtotal [Col=60]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line26_Disbursements, "26. Period Total Disbursements [Col=61]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line27_EndingCashBalance, "27. Period Ending Cash [Col=62]", 80);

			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line06a_ColB_Contributions, "6(a) Cycle Total Contributions [Col=63]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line06b_ColB_Refunds, "6(b) Cycle Total Contribution Refunds [Col=64]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line06c_ColB_NetContributions, "6(c) Cycle Net Contributions [Col=65]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line07a_ColB_Expenditures, "7(a) Cycle Total Operating Expenditures [Col=66]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line07b_ColB_ExpenditureOffsets, "7(b_ Cycle Offsets to Operating Expenditures [Col=67]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line07c_ColB_NetExpenditures, "7(c) Cycle Net Operating Expenditures [Col=68]", 80);

			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line11ai_ColB_ItemizedIndividualContributions, "11(a.i) Cycle Itemized Individual Contributions [Col=69]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line11aii_ColB_UnitemizedIndividualContributions, "11(a.ii) Cycle Unitemized Individual Contributions [Col=70]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line11aiii_ColB_IndividualContributions, "11(a.iii) Cycle Total Individual Contributions [Col=71]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line11b_ColB_PoliticalPartyContributions, "11(b) Cycle Political Party Contributions [Col=72]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line11c_ColB_PoliticalCommitteeContributions, "11(c) Cycle Other Political Committee Contributions [Col=73]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line11d_ColB_CandidateContributions, "11(d) Cycle Candidate Contributions [Col=74]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line11e_ColB_TotalContributions, "11(e) Cycle Total Contributions [Col=75]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line12_ColB_TransfersIn, "12. Cycle Transfers In [Col=76]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line13a_ColB_LoansMadeOrGuaranteedByCandidate, "13(a) Cycle Loans Made/Guar by Candidate [Col=77]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line13b_ColB__OtherLoans, "13(b) Cycle Other Loans [Col=78]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line13c_ColB_TotalLoans, "13(c) Cycle Total Loans [Col=79]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line14_ColB_ExpenditureOffsets, "14. Cycle Expenditure Refunds [Col=80]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line15_ColB_OtherReceipts, "15. Cycle Other Receipts [Col=81]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line16_ColB_TotalReceipts, "16. Cycle Total Receipts [Col=82]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line17_ColB_Expenditures, "17. Cycle Operating Expenditures [Col=83]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line18_ColB_TransfersOut, "18. Cycle Transfers Out [Col=84]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line19a_ColB_LoanPaymentsForLoansMadeOrGuaranteedByCandidate, "19(a) Cycle Payments of Loans Made/Guar by the Candidate [Col=85]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line19b_ColB_LoanPaymentsForOtherLoans, "19(b) Cycle Payments of Loans Made by Others [Col=86]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line19c_ColB_TotalLoanPayments, "19(c) Cycle Total Loan Payments [Col=87]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line20a_ColB_RefundsToIndividuals, "20(a) Cycle Refunds to Individuals [Col=88]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line20b_ColB_RefundsToPoliticalParties, "20(b) Cycle Refunds to Political Party Committees [Col=89]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line20c_ColB_RefundsToPoliticalCommittees, "20(c) Cycle Refunds to Other Political Committees [Col=90]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line20d_ColB_TotalRefunds, "20(d) Cycle Total Contribution Refunds [Col=91]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line21_ColB_OtherDisbursements, "21. Cycle Other Disbursements [Col=92]", 80);
			this.Datagridunit.CreateTextBoxColumn_Format2 (sqlform3.Line22_ColB_TotalDisbursements, "22. Cycle Total Disbursements [Col=93]", 80);

			this.Datagridunit.Width = 515;
		}
		public override void PreparePanel()
		{
			layout = Layout_Ext_GridPanel;
		    TrlDesk_Panel_Fec_FormText_New sqlform3_FormType_Panel = new TrlDesk_Panel_Fec_FormText_New(context, formDisclosure, sqlform3.FormType, null);
            layout.CtrlsCurrent.Add (sqlform3_FormType_Panel);
			SetPanelWidth (250);
		}
		public override void PrepareTable()
		{
			sqlform3 = (TrlCore.TrlCore_SqlTable_FEC_Form3) sqltable;
			if (formCompact != null)
			{
				dtBeginPeriod = ExtCore_Util.GetDateWithTimeZero (this.context, this.formCompact.ctlBeginPeriod.Value);
				dtBeginningCycle = formCompact.dtcyclestart;
				dtEndPeriod = formCompact.dtendvalue;
			}
			else
			{
				dtBeginPeriod = sqldisclosurereport.PeriodStartDate.Data;
				dtEndPeriod = sqldisclosurereport.PeriodEndDate.Data;
				dtBeginningCycle = FECData.sqlelection.GetCycleStartDate_Read (sqldisclosurereport.ElectionId.Data);
			}
		}

        public void SpecifyAdditionalTables(TrlCore.TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport)
        {
			this.sqldisclosurereport = sqlfecdisclosurereport;
        }
    }
}
