/*
 * Builds one Form 3X summary record. Create_Report sets the period and cycle start dates and seeds
 * the cycle itemized and unitemized individual totals from the previous report. It then runs a
 * fixed sequence of Get* passes over the row tables held by FECData, and each pass fills a group
 * of cycle and period decimal fields. On the period side, each pass counts only rows dated on or
 * after dtBeginPeriod; the cycle-side filter differs from pass to pass. ActionNew_SqlTable then
 * turns those fields, the compact form's controls and the committee master record into the Line
 * columns of sqlform3x, and every column B value also gets its own registry adjustment. All totals
 * live in instance fields shared between the passes, so the call order in Create_Report matters,
 * and fields that no pass clears keep their values between runs on one instance.
 */
namespace TrlDeskNet
{
	using System;
	using System.Linq;
	using System.Windows.Forms;
	using System.Data;
	using TrlCore;
	using ExtCore;
	using ExtDeskNet;
	using FecDisclosure;
	/// <summary>
	/// Grid panel whose record is one Form 3X row; the New and Delete buttons are switched off, and
	/// Create_Report calls base.ActionNew itself once the totals are gathered.
	/// </summary>
	public class TrlDesk_GridPanel_Fec_FM3x : TrlDesk_GridPanel
	{
		#region Variables
		// Election/Cycle Variables.
		bool federalFundsOnly = false;
		/// <summary>
		/// Running total for the contact of the current contribution row, kept by FindAggregate;
		/// GetRCItemized and GetRContribution compare it with
		/// formCompact.FECContributionItemizedLevel to decide itemization.
		/// </summary>
		Decimal AggregateAmount = 0m;
		/// <summary>
		/// Per-invoice running total; FindAggregateLevin keeps it by InvoiceId, and
		/// TestForNonLevinFunds clears and refills it for one invoice on each call.
		/// </summary>
		Decimal AggregateLevinAmount = 0m;
		/// <summary>
		/// Sum of payroll-deduction amounts booked as unitemized for the current contact in the
		/// period; it is moved to itemized when the contact's aggregate ends above the itemization
		/// level, and it is cleared at each contact change.
		/// </summary>
		decimal AggregatePeriodPayrollAmount = 0m;
		/// <summary>
		/// Cycle fields feed column B of the form, and GetDisbursements(true) and
		/// GetReceiptTotal(true) sum groups of them.
		/// </summary>
		decimal decCycleTotalContrib = 0m;
		decimal decCycleTotalContribCAN { get; set; }
		decimal decCycleTotalContribIND = 0m;
		/// <summary>
		/// These cycle itemized and unitemized individual totals are not built from contribution
		/// rows: Create_Report copies them from the previous report, and column B adds the current
		/// period's values to them.
		/// </summary>
		decimal decCycleTotalContribINDi = 0m;
		decimal decCycleTotalContribINDun = 0m;
		decimal decCycleTotalContribPAC = 0m;
		decimal decCycleTotalContribPPC = 0m;
		decimal decCycleTotalExpCtrFed = 0m;
		/// <summary>
		/// Three federal election activity buckets filled by the FEA case in GetExpenditures:
		/// FedOnly when the invoice has no Levin amount, otherwise NonLevin for account types 1 and
		/// 4 and Levin for type 2.
		/// </summary>
		decimal decCycleTotalExpElctActFedOnly = 0m;
		decimal decCycleTotalExpElctActLevin = 0m;
		decimal decCycleTotalExpElctActNonLevin = 0m;
		decimal decCycleTotalExpenditures = 0m;
		decimal decCycleTotalExpendituresNonMonetary = 0m;
		decimal decCycleTotalExpendituresOTH = 0m;
		decimal decCycleTotalExpIndependent = 0m;
		decimal decCycleTotalExpLoanPayment = 0m;
		decimal decCycleTotalExpLoanPaymentCAN { get; set; }
		decimal decCycleTotalExpLoanPaymentOTH = 0m;
		decimal decCycleTotalExpPrtyCoordinated = 0m;
		decimal decCycleTotalExpRefunds = 0m;
		/// <summary>
		/// Shared federal and non-federal cycle totals are raised by the SFN case in
		/// GetExpenditures through the 36/64 split, and no method in this class clears them.
		/// </summary>
		decimal decCycleTotalExpSharedFed = 0m;
		decimal decCycleTotalExpSharedNonFed = 0m;
		decimal decCycleTotalfederalrefund = 0m;
		decimal decCycleTotalLevinTransfer = 0m;
		decimal decCycleTotalNonFederalTransfer = 0m;
		decimal decCycleTotalRLoans = 0m;
		decimal decCycleTotalRLoansCAN { get; set; }
		decimal decCycleTotalRLoansOTH { get; set; }
		decimal decCycleTotalrefund = 0m;
		decimal decCycleTotalrefundIND = 0m;
		decimal decCycleTotalrefundPAC = 0m;
		decimal decCycleTotalrefundPPC = 0m;
		decimal decCycleTotalROther = 0m;
		decimal decCycleTotalRRefundsRebates = 0m;
		decimal decCycleTotalTransferIn = 0m;
		decimal decCycleTotalTransferOut = 0m;
		// Period Variables.
		decimal decPeriodTotalContrib = 0m;
		decimal decPeriodTotalContribCAN { get; set; }
		decimal decPeriodTotalContribIND = 0m;
		decimal decPeriodTotalContribINDi = 0m;
		decimal decPeriodTotalContribINDun = 0m;
		decimal decPeriodTotalContribPAC = 0m;
		decimal decPeriodTotalContribPPC = 0m;
		decimal decPeriodTotalExpCtrFed = 0m;
		decimal decPeriodTotalExpElctActFedOnly = 0m;
		decimal decPeriodTotalExpElctActLevin = 0m;
		decimal decPeriodTotalExpElctActNonLevin = 0m;
		decimal decPeriodTotalExpenditures = 0m;
		decimal decPeriodTotalExpendituresNonMonetary = 0m;
		decimal decPeriodTotalExpendituresOTH = 0m;
		decimal decPeriodTotalExpIndependent = 0m;
		decimal decPeriodTotalExpLoanPayment = 0m;
		decimal decPeriodTotalExpLoanPaymentCAN = 0m;
		decimal decPeriodTotalExpLoanPaymentOTH = 0m;
		decimal decPeriodTotalExpPrtyCoordinated = 0m;
		decimal decPeriodTotalExpRefunds = 0m;
		decimal decPeriodTotalExpSharedFed = 0m;
		decimal decPeriodTotalExpSharedNonFed = 0m;
		decimal decPeriodTotalfederalrefund = 0m;
		decimal decPeriodTotalInvDebt = 0m;
		decimal decPeriodTotalInvOwed = 0m;
		decimal decPeriodTotalLevinTransfer = 0m;
		decimal decPeriodTotalLoanDebt = 0m;
		decimal decPeriodTotalLoanOwed = 0m;
		decimal decPeriodTotalNonFederalTransfer = 0m;
		decimal decPeriodTotalRLoans = 0m;
		decimal decPeriodTotalRLoansCAN = 0m;
		decimal decPeriodTotalRLoansOTH = 0m;
		decimal decPeriodTotalrefund = 0m;
		decimal decPeriodTotalrefundIND = 0m;
		decimal decPeriodTotalrefundPAC = 0m;
		decimal decPeriodTotalrefundPPC = 0m;
		decimal decPeriodTotalROther = 0m;
		decimal decPeriodTotalRRefundsRebates = 0m;
		decimal decPeriodTotalTransferIn = 0m;
		decimal decPeriodTotalTransferOut = 0m;

		/// <summary>
		/// Set to the base grid panel's layout in PreparePanel.
		/// </summary>
		public ExtDesk_Layout layout;
		/// <summary>
		/// Account FEC type of the expenditure row being processed; GetExpenditures sets it for
		/// each row and TestForNonLevinFunds reads it, with 1 treated as the federal account and 2
		/// as the Levin account in the code's own comments.
		/// </summary>
		int AccountTypeId;
		/// <summary>
		/// Payment and deposit account type ids of the current account transfer row, set in
		/// GetAccountTransfers.
		/// </summary>
		int DepositAccount;
		int PaymentAccount;
		/// <summary>
		/// Last InvoiceId seen by FindAggregateLevin; a different id restarts AggregateLevinAmount.
		/// </summary>
		int lastInvoiceID = 0;
		/// <summary>
		/// Last ContactId seen by FindAggregate; GetRContribution resets it to 0 before each pass
		/// and also reads it to spot a contact change.
		/// </summary>
		int lastVoterID = 0;
		/// <summary>
		/// Holds the loaded row tables (contributions, expenditures, loans, loan payments,
		/// transfers, receipts, invoices and refunds), and every Get* pass steps through them with
		/// GetData(i).
		/// </summary>
		public TrlDesk_Card_Disclosure_Data_FEC FECData;
		public TrlDesk_Card_Disclosure_FEC formDisclosure;
		public TrlDesk_Card_Disclosure_Line Line;
		/// <summary>
		/// Compact form that supplies period dates, balances, checkboxes and the itemization level;
		/// GetCompactData and ActionNew_SqlTable read it directly.
		/// </summary>
		public TrlDesk_Compact_Disclosure_FEC formCompact;
		/// <summary>
		/// Cycle start, period start and period end, set by Create_Report before any Get* pass
		/// runs; period sums compare row dates with dtBeginPeriod.
		/// </summary>
		DateTime dtBeginningCycle;
		DateTime dtBeginPeriod;
		DateTime dtEndPeriod;
		/// <summary>
		/// Report header strings filled by GetCompactData and copied into sqlform3x by
		/// ActionNew_SqlTable; strElectionDate is either empty or an eight-digit yyyyMMdd string.
		/// </summary>
		string strAmendment;
		string strElectionDate;
		string strElectionState { get; set; }
		string strRptCode;
		string strRptPgi;

		/// <summary>
		/// Second expenditure table, reloaded at the start of GetExpenditures and scanned by
		/// TestForNonLevinFunds for each FEA row.
		/// </summary>
		public TrlCore_SqlTable_Expenditure sqilExpenditureLevin;
		/// <summary>
		/// Report row set through SpecifyAdditionalTables; its RecordID becomes F3X_RptId, and
		/// Create_Report reads its period dates and election when formCompact is null.
		/// </summary>
		public TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport;
		/// <summary>
		/// Typed view of base.sqltable, assigned in PrepareTable; PrepareGrid, PreparePanel and
		/// ActionNew_SqlTable all dereference it.
		/// </summary>
		public TrlCore_SqlTable_FEC_Form3X sqlform3x;
		#endregion
		/// <summary>
		/// Creates the Levin expenditure table up front so GetExpenditures can reload it on every
		/// report, and turns off the grid's New and Delete buttons.
		/// </summary>
		public TrlDesk_GridPanel_Fec_FM3x(TrlCore_Context context) : base(context)
		{
			sqilExpenditureLevin = new TrlCore_SqlTable_Expenditure(context, true);
			DeleteMessage = "No message should show up";
			ShowButtonNew = false;//override should not turn on. Because Panel does not have access to some variables ActionNew requires.
			ShowButtonDelete = false;//override should not turn on.
		}
		#region Actions
		/// <summary>
		/// Fills every field of the new sqlform3x row from the totals gathered by Create_Report's
		/// passes, so its values only mean something after those passes have run. Column A lines
		/// take period fields; column B lines take cycle fields plus a per-line adjustment read
		/// with GetSqlRegistryDecimal. The method also reads the committee master, the compact
		/// form's controls and sqldisclosurereport, and it may show a dialog through Qualifiedtest.
		/// </summary>
		public override void ActionNew_SqlTable()
		{
			decPeriodTotalExpenditures += decPeriodTotalExpendituresNonMonetary;
			decCycleTotalExpenditures += decCycleTotalExpendituresNonMonetary;
			//------------------------------------------------

			sqlform3x.F3X_RptId.Data = sqldisclosurereport.RecordID;
			// The form type is F3XN, F3XA or F3XT, as chosen in GetCompactData.
			sqlform3x.FormType.Text = strAmendment;
			sqlform3x.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
			sqlform3x.CommitteeName.Text = context.global.sqlcommitteeMaster.CommitteeName.Text;
			sqlform3x.Street1.Text = context.global.sqlcommitteeMaster.Address1.Text;
			sqlform3x.Street2.Text = context.global.sqlcommitteeMaster.Address2.Text;
			sqlform3x.City.Text = context.global.sqlcommitteeMaster.City.Text;
			sqlform3x.State.Text = context.global.sqlcommitteeMaster.State.Text;
			// The zip code goes through Assign_Truncate, while the other address fields are plain
			// Text copies.
			sqlform3x.ZipCode.Assign_Truncate(context.global.sqlcommitteeMaster.ZipCode.Text);
			sqlform3x.ChangeOfAddress.Data = formCompact.ctlCmmtAddressChanged.Checked;
			// Qualifiedtest can open a Yes/No dialog for committee types 5 and 6 when the registry
			// flag is not yet set.
			sqlform3x.QualifiedCommittee.Data = Qualifiedtest();
			sqlform3x.ReportCode.Text = strRptCode;
			sqlform3x.ElectionCode.Text = strRptPgi;
			// GetCompactData fills strElectionDate only for report codes starting with 12 or 30;
			// in that case the eight-digit string is parsed into an int, and an empty string
			// leaves the column untouched.
			if (strElectionDate != "") sqlform3x.ElectionDate.Data = Int32.Parse(strElectionDate);
			sqlform3x.ElectionState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;
			// Dates are stored as yyyyMMdd ints by formatting the control value and parsing the
			// result; the period bounds here come from the compact form's controls, not from
			// dtBeginPeriod and dtEndPeriod.
			sqlform3x.PeriodBeginDate.Data = Int32.Parse(formCompact.ctlBeginPeriod.Value.ToString("yyyyMMdd"));
			sqlform3x.PeriodEndDate.Data = Int32.Parse(formCompact.ctlEndPeriod.Value.ToString("yyyyMMdd"));
			sqlform3x.Line06b_ColA_BeginningCashBalance.Data = formCompact.decBeginBalance;
			// Column A receipts come from GetReceiptTotal(false), which sums period contributions,
			// transfers in, all loans received, expenditure refunds, federal refunds, other
			// receipts and refunds/rebates.
			sqlform3x.Line06c_ColA_TotalReceipts.Data = GetReceiptTotal(false);
			// Subtotal 6d is the beginning balance plus period receipts; for example, 1,000
			// beginning cash and 500 in receipts give 1,500.
			sqlform3x.Line06d_ColA_SubTotal.Data = formCompact.decBeginBalance + GetReceiptTotal(false);
			sqlform3x.Line07_ColA_TotalDisbursements.Data = GetDisbursements(false);
			// When decEndBalance is exactly zero, ending cash is derived: a subtotal of 1,500
			// minus 300 in disbursements gives 1,200. Any non-zero value is copied unchanged.
			if (formCompact.decEndBalance == 0m)
				sqlform3x.Line08_ColA_EndingCashBalance.Data = sqlform3x.Line06d_ColA_SubTotal.Data - sqlform3x.Line07_ColA_TotalDisbursements.Data;
			else
				sqlform3x.Line08_ColA_EndingCashBalance.Data = formCompact.decEndBalance;


			sqlform3x.Line09_ColA_DebtsTo.Data = decPeriodTotalInvOwed + decPeriodTotalLoanOwed;
			sqlform3x.Line10_ColA_DebtsBy.Data = decPeriodTotalInvDebt + decPeriodTotalLoanDebt;
			sqlform3x.Line11ai_ColA_ItemizedContributionsFromIndividuals.Data = decPeriodTotalContribINDi;
			sqlform3x.Line11aii_ColA_UnitemizedContributionsFromIndividuals.Data = decPeriodTotalContribINDun;
			sqlform3x.Line11_ColA_TotalContributionsFromIndividuals.Data = decPeriodTotalContribIND;
			sqlform3x.Line11b_ColA_ContributionsFromPoliticalPartyCommittees.Data = decPeriodTotalContribPPC;
			sqlform3x.Line11c_ColA_ContributionsFromOtherPoliticalCommittees.Data = decPeriodTotalContribPAC;
			sqlform3x.Line11d_ColA_TotalContributions.Data = decPeriodTotalContrib;
			sqlform3x.Line12_ColA_TransfersFromAffiliatedAndOtherPartyCommittees.Data = decPeriodTotalTransferIn;
			sqlform3x.Line13_ColA_LoansReceived.Data = decPeriodTotalRLoansOTH;
			sqlform3x.Line14_ColA_LoanPaymentsReceived.Data = 0m;
			sqlform3x.Line15_ColA_OffsetsToOperatingExpenditures.Data = decPeriodTotalExpRefunds + decPeriodTotalRRefundsRebates;
			sqlform3x.Line16_ColA_FederalContributionRefunds.Data = decPeriodTotalfederalrefund;
			sqlform3x.Line17_ColA_OtherFederalReceipts.Data = decPeriodTotalROther;
			sqlform3x.Line18a_ColA_TransfersFromNonFederalAccountH3.Data = decPeriodTotalNonFederalTransfer;
			sqlform3x.Line19_ColA_TotalReceipts.Data = GetReceiptTotal(false) + decPeriodTotalNonFederalTransfer + decPeriodTotalLevinTransfer;
			sqlform3x.Line20_ColA_TotalFederalReceipts.Data = GetReceiptTotal(false);
			sqlform3x.Line21ai_ColA_OperatingExpendituresFederalShare.Data = decPeriodTotalExpSharedFed;
			sqlform3x.Line21aii_ColA_OperatingExpendituresNonFederalShare.Data = decPeriodTotalExpSharedNonFed;
			sqlform3x.Line21b_ColA_OtherFederalOperatingExpenditures.Data = decPeriodTotalExpenditures;
			sqlform3x.Line21c_ColA_TotalOperatingExpenditures.Data = decPeriodTotalExpenditures + decPeriodTotalExpSharedFed + decPeriodTotalExpSharedNonFed;
			sqlform3x.Line22_ColA_TransferToAffiliatedAndOtherPartyCommittees.Data = decPeriodTotalTransferOut;
			sqlform3x.Line23_ColA_ContributionsToFederalCandidateCommittees.Data = decPeriodTotalExpCtrFed;
			sqlform3x.Line24_ColA_IndependentExpenditures.Data = decPeriodTotalExpIndependent;
			sqlform3x.Line25_ColA_CoordinatedExpendituresMadeByPartyCommittees.Data = decPeriodTotalExpPrtyCoordinated;
			sqlform3x.Line26_ColA_LoanRepaymentsMade.Data = decPeriodTotalExpLoanPaymentOTH;
			sqlform3x.Line27_ColA_LoansMade.Data = 0m;
			sqlform3x.Line28a_ColA_ContributionRefundsToIndividuals.Data = decPeriodTotalrefundIND;
			sqlform3x.Line28b_ColA_ContributionRefundsToPoliticalPartyCommittees.Data = decPeriodTotalrefundPPC;
			sqlform3x.Line28c_ColA_ContributionRefundsToOtherPoliticalCommittees.Data = decPeriodTotalrefundPAC;
			sqlform3x.Line28d_ColA_TotalContributionRefunds.Data = decPeriodTotalrefund;
			sqlform3x.Line29_ColA_OtherDisbursements.Data = decPeriodTotalExpendituresOTH;
			sqlform3x.Line31_ColA_TotalDisbursements.Data = GetDisbursements(false);
			// Federal disbursements are total disbursements less the period non-federal share from
			// SFN expenditures.
			sqlform3x.Line32_ColA_TotalFederalDisbursements.Data = GetDisbursements(false) - decPeriodTotalExpSharedNonFed;
			sqlform3x.Line33_ColA_TotalContributions.Data = decPeriodTotalContrib;
			sqlform3x.Line34_ColA_TotalContributionRefunds.Data = decPeriodTotalrefund;
			// Net contributions are contributions less refunds; for example, 2,000 and 150 give
			// 1,850.
			sqlform3x.Line35_ColA_NetContributions.Data = decPeriodTotalContrib - decPeriodTotalrefund;
			sqlform3x.Line36_ColA_TotalFederalOperatingExpenditures.Data = decPeriodTotalExpenditures + decPeriodTotalExpSharedFed;
			sqlform3x.Line37_ColA_OffsetsToOperatingExpenditures.Data = decPeriodTotalExpRefunds + decPeriodTotalRRefundsRebates;
			sqlform3x.Line38_ColA_NetOperatingExpenditures.Data = (decPeriodTotalExpenditures + decPeriodTotalExpSharedFed) - (decPeriodTotalExpRefunds + decPeriodTotalRRefundsRebates);
			sqlform3x.Line6a_ColB_CashOnHandJan1.Data = formCompact.decBeginCycleBalance;
			sqlform3x.YearForLine6a.Data = Int32.Parse(formCompact.ctlBeginPeriod.Value.ToString("yyyy"));
			// Every column B amount adds its own stored adjustment, read with
			// GetSqlRegistryDecimal under a separate Form3X_CycleAdjust key; the keys are
			// independent, so the 6c adjustment is not part of 6d, which has its own key.
			sqlform3x.Line6c_ColB_TotalReceipts.Data = GetReceiptTotal(true) + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_06c);
			sqlform3x.Line6d_ColB_Subtotal.Data = formCompact.decBeginCycleBalance + GetReceiptTotal(true) + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_06d);
			sqlform3x.Line07_ColB_TotalDisbursements.Data = GetDisbursements(true) + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_07);
			if (formCompact.decEndBalance == 0m)
				sqlform3x.Line08_ColB_EndingCashBalance.Data = sqlform3x.Line6d_ColB_Subtotal.Data - sqlform3x.Line07_ColB_TotalDisbursements.Data + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_08);
			else
				sqlform3x.Line08_ColB_EndingCashBalance.Data = formCompact.decEndBalance;
			sqlform3x.Line11ai_ColB_ItemizedContributionsFromIndividuals.Data = decCycleTotalContribINDi + decPeriodTotalContribINDi + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_11ai);
			sqlform3x.Line11aii_ColB_UnitemizedContributionsFromIndividuals.Data = decCycleTotalContribINDun + decPeriodTotalContribINDun + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_11aii);
			sqlform3x.Line11aiii_ColB_TotalContributionsFromIndividuals.Data = decCycleTotalContribIND + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_11aiii_total);
			sqlform3x.Line11b_ColB_ContributionsFromPoliticalPartyCommittees.Data = decCycleTotalContribPPC + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_11b);
			sqlform3x.Line11c_ColB_ContributionsFromOtherPoliticalCommittees.Data = decCycleTotalContribPAC + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_11c);
			sqlform3x.Line11d_ColB_TotalContributions.Data = decCycleTotalContrib + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_11d);
			sqlform3x.Line12_ColB_TransfersFromAffiliatedAndOtherPartyCommittees.Data = decCycleTotalTransferIn + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_12);
			sqlform3x.Line13_ColB_LoansReceived.Data = decCycleTotalRLoansOTH + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_13);
			sqlform3x.Line14_ColB_LoanPaymentsReceived.Data = 0m + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_14);
			sqlform3x.Line15_ColB_OffsetsToOperatingExpenditures.Data = decCycleTotalExpRefunds + decCycleTotalRRefundsRebates + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_15);
			sqlform3x.Line16_ColB_RefundsOfFederalContributions.Data = decCycleTotalfederalrefund + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_16);
			sqlform3x.Line17_ColB_OtherFederalReceipts.Data = decCycleTotalROther + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_17);
			sqlform3x.Line18a_ColB_TransfersFromNonFederalAccountH3.Data = decCycleTotalNonFederalTransfer + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_18a);
			// Column B total receipts are GetReceiptTotal(true) plus cycle non-federal and Levin
			// transfers plus their own adjustment.
			sqlform3x.Line19_ColB_TotalReceipts.Data = GetReceiptTotal(true) + decCycleTotalNonFederalTransfer + decCycleTotalLevinTransfer + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_19_total);
			sqlform3x.Line20_ColB_TotalFederalReceipts.Data = GetReceiptTotal(true) + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_20_total);
			sqlform3x.Line21ai_ColB_OperatingExpendituresFederalShare.Data = decCycleTotalExpSharedFed + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_21ai);
			sqlform3x.Line21aii_ColB_OperatingExpendituresNonFederalShare.Data = decCycleTotalExpSharedNonFed + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_21aii);
			sqlform3x.Line21b_ColB_OtherFederalOperatingExpenditures.Data = decCycleTotalExpenditures + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_21b);
			sqlform3x.Line21c_ColB_TotalOperatingExpenditures.Data = decCycleTotalExpenditures + decCycleTotalExpSharedFed + decCycleTotalExpSharedNonFed + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_21c);
			sqlform3x.Line22_ColB_TransfersToAffiliatedAndOtherPartyCommittees.Data = decCycleTotalTransferOut + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_22);
			sqlform3x.Line23_ColB_ContributionsToFederalCandidateCommittees.Data = decCycleTotalExpCtrFed + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_23);
			sqlform3x.Line24_ColB_IndependentExpenditures.Data = decCycleTotalExpIndependent + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_24);
			sqlform3x.Line25_ColB_CoordinatedExpendituresMadeByPartyCommittees.Data = decCycleTotalExpPrtyCoordinated + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_25);
			sqlform3x.Line26_ColB_LoanRepaymentsMade.Data = decCycleTotalExpLoanPaymentOTH + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_26);
			sqlform3x.Line27_ColB_LoansMade.Data = 0m + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_27);
			sqlform3x.Line28a_ColB_ContributionRefundsToIndividuals.Data = decCycleTotalrefundIND + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_28a);
			sqlform3x.Line28b_ColB_ContributionRefundsToPoliticalPartyCommittees.Data = decCycleTotalrefundPPC + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_28b);
			sqlform3x.Line28c_ColB_ContributionRefundsToOtherPoliticalCommittees.Data = decCycleTotalrefundPAC + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_28c);
			sqlform3x.Line28d_ColB_TotalContributionRefunds.Data = decCycleTotalrefund + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_28d);
			sqlform3x.Line29_ColB_OtherDisbursements.Data = decCycleTotalExpendituresOTH + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_29);
			sqlform3x.Line31_ColB_TotalDisbursements.Data = GetDisbursements(true) + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_31_total);
			// Cycle federal disbursements subtract only the cycle non-federal share of SFN
			// expenditures from GetDisbursements(true).
			sqlform3x.Line32_TotalFederalDisbursements.Data = GetDisbursements(true) - decCycleTotalExpSharedNonFed + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_32_total);
			sqlform3x.Line33_ColB_TotalContributions.Data = decCycleTotalContrib + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_33_total);
			sqlform3x.Line34_ColB_TotalContributionRefunds.Data = decCycleTotalrefund + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_34_total);
			sqlform3x.Line35_ColB_NetContributions.Data = (decCycleTotalContrib - decCycleTotalrefund) + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_35_net);
			sqlform3x.Line36_ColB_TotalFederalOperatingExpenditures.Data = decCycleTotalExpenditures + decCycleTotalExpSharedFed + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_36_total);
			sqlform3x.Line37_ColB_OffsetsToOperatingExpenditures.Data = decCycleTotalExpRefunds + decCycleTotalRRefundsRebates + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_37);
			sqlform3x.Line38_ColB_NetOperatingExpenditures.Data = (decCycleTotalExpenditures + decCycleTotalExpSharedFed) - (decCycleTotalExpRefunds + decCycleTotalRRefundsRebates) + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_38_net);
			// Looks up the committee's treasurer in the voter table by TreasurerContactId,
			// selecting only the five name columns.
			TrlCore_SqlTable_Voter treasurer = new TrlCore_SqlTable_Voter(context);
			treasurer.SelectColumn(treasurer.FirstName);
			treasurer.SelectColumn(treasurer.LastName);
			treasurer.SelectColumn(treasurer.MiddleName);
			treasurer.SelectColumn(treasurer.Title);
			treasurer.SelectColumn(treasurer.Suffix);
			// The where clause is built by concatenating the numeric contact id into the SQL text.
			treasurer.strWhere = treasurer.ContactId.SqlColName + "=" + context.global.sqlcommitteeMaster.TreasurerContactId.Data.ToString();
			treasurer.Conditional = true;
			// When SqlRead returns 0, the name parts are copied from the voter columns; any other
			// return value falls back to splitting the committee master's TreasurerName string.
			int total = treasurer.SqlRead();
			if (total == 0)
			{
				sqlform3x.TreasurerLastName.Text = treasurer.LastName.Text;
				sqlform3x.TreasurerFirstName.Text = treasurer.FirstName.Text;
				sqlform3x.TreasurerMiddleName.Text = treasurer.MiddleName.Text;
				sqlform3x.TreasurerPrefix.Text = treasurer.Title.Text;
				sqlform3x.TreasurerSuffix.Text = treasurer.Suffix.Text;
			}
			else
			{
				string strPrefix = "";
				string strFirst = "";
				string strMiddle = "";
				string strLast = "";
				string strSuffix = "";
				// ExtractNameParts fills the five ref strings; they start empty, so any part it
				// does not fill stays empty, and each part is truncated on assignment.
				ExtCore_Util.ExtractNameParts(context, context.global.sqlcommitteeMaster.TreasurerName.Text, ref strPrefix, ref strFirst, ref strMiddle, ref strLast, ref strSuffix);
				sqlform3x.TreasurerLastName.Assign_Truncate(strLast);
				sqlform3x.TreasurerFirstName.Assign_Truncate(strFirst);
				sqlform3x.TreasurerMiddleName.Assign_Truncate(strMiddle);
				sqlform3x.TreasurerPrefix.Assign_Truncate(strPrefix);
				sqlform3x.TreasurerSuffix.Assign_Truncate(strSuffix);
			}
			// The signature date comes from the compact form and is stored as a yyyyMMdd int, like
			// the period dates.
			sqlform3x.DateSigned.Data = Int32.Parse(formCompact.ctlSignatureDate.Value.ToString("yyyyMMdd"));
			sqlform3x.Line18b_ColA_TransfersFromNonFederalAccountH5Levin.Data = decPeriodTotalLevinTransfer;
			sqlform3x.Line18c_ColA_TotalNonFederalTransfers.Data = decPeriodTotalNonFederalTransfer + decPeriodTotalLevinTransfer;
			sqlform3x.Line30ai_ColA_SharedFederalActivityH6FedShare.Data = decPeriodTotalExpElctActNonLevin;
			sqlform3x.Line30aii_ColA_SharedFederalActivityH6NonFed.Data = decPeriodTotalExpElctActLevin;
			sqlform3x.Line30b_ColA_NonAllocable100PctFedElectionActivity.Data = decPeriodTotalExpElctActFedOnly;
			sqlform3x.Line30c_ColA_TotalFederalElectionActivity.Data = decPeriodTotalExpElctActFedOnly + decPeriodTotalExpElctActLevin + decPeriodTotalExpElctActNonLevin;
			// The column B transfer and election activity lines mirror the column A block above,
			// and each adds its own cycle adjustment.
			sqlform3x.Line18b_ColB_TransferFromNonFederalAccountH5Levin.Data = decCycleTotalLevinTransfer + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_18b);
			sqlform3x.Line18c_ColB_TotalNonFederalTransfers.Data = decCycleTotalNonFederalTransfer + decCycleTotalLevinTransfer + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_18c);
			sqlform3x.Line30ai_ColB_SharedFederalActivityH6FedShare.Data = decCycleTotalExpElctActNonLevin + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_30ai);
			sqlform3x.Line30aii_ColB_SharedFederalActivityH6NonFed.Data = decCycleTotalExpElctActLevin + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_30aii);
			sqlform3x.Line30b_ColB_NonAllocable100PctFedElectionActivity.Data = decCycleTotalExpElctActFedOnly + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_30b);
			sqlform3x.Line30c_ColB_TotalFederalElectionActivity.Data = decCycleTotalExpElctActFedOnly + decCycleTotalExpElctActLevin + decCycleTotalExpElctActNonLevin + context.global.GetSqlRegistryDecimal(null, (int)TrlCore_Enum_Key.Form3X_CycleAdjust_Line_30c);
		}
		/// <summary>
		/// Pulls a Name out and build it in a proper format
		/// </summary>
		/// <param name="str"></param>
		/// <returns>string, the formatted name</returns>
		public string BuildCandidateName(string str)
		{
			// Splits str into prefix, first, middle, last and suffix with ExtractNameParts, then
			// rebuilds it in the order last, first, middle, prefix, suffix. The rebuild uses a new
			// local Line that hides the Line field, and only the middle part is appended with
			// false as the second argument. Trim runs on the assembled line before ToString
			// returns it.
			string strPrefix = "";
			string strFirst = "";
			string strMiddle = "";
			string strLast = "";
			string strSuffix = "";
			ExtCore_Util.ExtractNameParts(context, str, ref strPrefix, ref strFirst, ref strMiddle, ref strLast, ref strSuffix);
			TrlDesk_Card_Disclosure_Line Line = new TrlDesk_Card_Disclosure_Line(context);
			Line.Append_Name(strLast, true);
			Line.Append_Name(strFirst, true);
			Line.Append_Name(strMiddle, false);
			Line.Append_Name(strPrefix, true);
			Line.Append_Name(strSuffix, true);

			Line.Trim();

			return Line.ToString();
		}
		/// <summary>
		/// Splits decAmount into a 36% federal share and the remainder. Because the non-federal
		/// share is found by subtraction, the two outputs always add back to decAmount; for
		/// example, 500.00 gives 180.00 federal and 320.00 non-federal.
		/// </summary>
		public void CalculateFederalAndNonFederalShares(decimal decAmount, out decimal decFederalShare, out decimal decNonFederalShare)
		{
			decimal decFederalPct = 0.36m;
			decFederalShare = ExtCore_Decimal.Multiply(context, decAmount, decFederalPct, 2);
			decNonFederalShare = decAmount - decFederalShare;
		}
		//Gather all of the values from each table and store into varibles to be uploaded into the metadata and exportdetail
		public bool Create_Report()
		{
			// This only adds warnings to formDisclosure for a missing address, city or zip; it
			// does not stop the report.
			Create_Report_CheckRequiredFields();
			if (formCompact != null)
			{
				// With a compact form, the period starts at midnight of its begin control, the
				// cycle starts on the first day of January of the same year, and the period end is
				// taken from dtendvalue.
				dtBeginPeriod = DateTime.Parse(formCompact.ctlBeginPeriod.Value.ToString("MM/dd/yyyy 00:00:00"));
				dtBeginningCycle = DateTime.Parse("01/01/" + formCompact.ctlBeginPeriod.Value.ToString("yyyy") + " 00:00:00");//Date must be set to ccyy0101
				dtEndPeriod = formCompact.dtendvalue;
			}
			else
			{
				// Without a compact form, the dates come from the stored report row and the
				// election's cycle start, so SpecifyAdditionalTables and FECData must be set
				// first.
				dtBeginPeriod = sqldisclosurereport.PeriodStartDate.Data;
				dtBeginningCycle = FECData.sqlelection.GetCycleStartDate_Read(sqldisclosurereport.ElectionId.Data);
				dtEndPeriod = sqldisclosurereport.PeriodEndDate.Data;
			}
			// When the period starts at the cycle start, nothing is carried forward and the two
			// cycle individual totals keep whatever values they already hold.
			if (dtBeginPeriod != dtBeginningCycle)
			{
				//Get Previous unitemized period totals. - don't need to check if they are paid.
				TrlCore_SqlTable_FEC_Disclosure_Report prevReport = new TrlCore_SqlTable_FEC_Disclosure_Report(context);
				prevReport.SelectColumn(prevReport.ReportCycleContribINDi);
				prevReport.SelectColumn(prevReport.ReportCycleContribINDun);
				prevReport.SelectColumn(prevReport.ReportTypeCode);
				// The previous report is the one whose PeriodEndDate is the day before this period
				// begins; a period starting on the 1st of a month matches a report ending on the
				// last day of the month before.
				DateTime dt = dtBeginPeriod;
				dt = dt.AddDays(-1);
				prevReport.AltWhereDateRange(prevReport.PeriodEndDate, dt, dt);
				// Rows come newest report id first, so the loop below takes the most recently
				// created matching report that is not an excluded type.
				prevReport.strOrder = prevReport.DisclosureReportId.SqlColName + " DESC ";
				prevReport.SqlLoad();
				if (prevReport.dtable.Rows.Count > 0)
				{
					for (int i = 0; i < prevReport.dtable.Rows.Count; i++)
					{
						prevReport.GetData(i);
						// Form types F1, F2, F8, 24, 48 and F99 are skipped by continue. The first
						// row of any other type supplies both cycle totals, and the break after
						// the switch then leaves the loop. If every row is an excluded type, the
						// fields keep their earlier values.
						switch (prevReport.ReportTypeCode.Text)//had to screen for test based on type since amended and termination reports did not carry over.
						{
							case "F1":
							case "F2":
							case "F8":
							case "24":
							case "48":
							case "F99":
								continue;
							default:
								decCycleTotalContribINDi = prevReport.ReportCycleContribINDi.Data;
								decCycleTotalContribINDun = prevReport.ReportCycleContribINDun.Data;
								break;
						}
						break;
					}
				}
				else
				{
					// When no report ends the day before, the cycle individual totals restart at
					// zero.
					decCycleTotalContribINDi = 0m;
					decCycleTotalContribINDun = 0m;
				}
			}

			// The passes run in this fixed order. GetExpLoanPayments must follow GetExpenditures,
			// because GetExpenditures clears the operating expenditure totals that
			// GetExpLoanPayments adds loan interest into. GetExpenditures also reloads the Levin
			// table that TestForNonLevinFunds scans.
			GetCompactData();
			GetAccountTransfers();
			GetRContribution();
			GetExpCRefund();
			GetTransfersIn();
			GetExpenditures();
			GetExpRefunds();
			GetRLoans();
			GetROther();
			GetExpLoanPayments();
			GetDebtInvoices();
			GetDebtLoans();
			GetTransfersOut();
			// base.ActionNew runs only after every total is in its field; ActionNew_SqlTable in
			// this class reads those fields to fill the new row.
			base.ActionNew();
			// Returns true on every run that completes; exceptions, such as the one
			// GetRContribution throws for an unknown contributor type, propagate instead.
			return true;
		}
		/// <summary>
		/// Checks three committee master fields after Trim, so whitespace-only values also raise a
		/// warning; each warning passes the master record along.
		/// </summary>
		public void Create_Report_CheckRequiredFields()
		{
			if (context.global.sqlcommitteeMaster.Address1.Text.Trim() == "") formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), string.Empty, "Missing required committee's (Address Line 1)", context.global.sqlcommitteeMaster);
			if (context.global.sqlcommitteeMaster.City.Text.Trim() == "") formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), string.Empty, "Missing required committee's (City)", context.global.sqlcommitteeMaster);
			if (context.global.sqlcommitteeMaster.ZipCode.Text.Trim() == "") formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), string.Empty, "Missing required committee's (Zipcode)", context.global.sqlcommitteeMaster);
		}

		/// <summary>
		/// Keeps AggregateAmount as a running sum over consecutive rows with the same ContactId; a
		/// different contact restarts it at that row's amount. For example, contact 7 with 120 then
		/// 100 gives 220, and a following contact 9 with 50 resets it to 50. It therefore gives a
		/// per-contact total only when each contact's rows sit next to each other in the table.
		/// </summary>
		public void FindAggregate()
		{
			if (lastVoterID == FECData.sqlcontribution.ContactId.Data)
				AggregateAmount += FECData.sqlcontribution.Amount.Data;
			else
				AggregateAmount = FECData.sqlcontribution.Amount.Data;

			// lastVoterID is updated after the comparison, so any code in GetRContribution that
			// runs after this call sees it equal to the current ContactId.
			lastVoterID = FECData.sqlcontribution.ContactId.Data;
		}

		/// <summary>
		/// Uses the same running-sum rule as FindAggregate, keyed on the current expenditure row's
		/// InvoiceId and summing into AggregateLevinAmount.
		/// </summary>
		public void FindAggregateLevin()
		{
			if (lastInvoiceID == FECData.sqlexpenditure.InvoiceId.Data)
				AggregateLevinAmount += FECData.sqlexpenditure.Amount.Data;
			else
				AggregateLevinAmount = FECData.sqlexpenditure.Amount.Data;

			lastInvoiceID = FECData.sqlexpenditure.InvoiceId.Data;
		}

		public void GetAccountTransfers()
		{
			if (FECData.sqlaccounttransfer.dtable.Rows.Count > 0)
			{
				formDisclosure.SetProgress_Current("Account Transfer", FECData.sqlaccounttransfer.dtable.Rows.Count);
				for (int i = 0; i < FECData.sqlaccounttransfer.dtable.Rows.Count; i++)
				{
					FECData.sqlaccounttransfer.GetData(i);
					formDisclosure.GetProgress_Current();
					PaymentAccount = FECData.sqlaccounttransfer.PaymentFecAccountTypeId.Data;
					DepositAccount = FECData.sqlaccounttransfer.DepositFecAccountTypeId.Data;
					// Non-Federal funds (Regular Non-Federal Funds to Federal Fund)
					if (PaymentAccount == 3 && (DepositAccount == 1 || DepositAccount == 4))
					{
						// The cycle sums use the same date >= dtBeginPeriod test as the period
						// sums below, so each qualifying row adds the same amount to both.
						if (FECData.sqlaccounttransfer.Date.Data >= dtBeginPeriod)
							decCycleTotalNonFederalTransfer += FECData.sqlaccounttransfer.Amount.Data;
					}
					// Levin Non-Federal funds (Non-Regular Non-Federal Funds to Federal Fund)
					if (PaymentAccount == 2 && (DepositAccount == 1 || DepositAccount == 4))
					{
						if (FECData.sqlaccounttransfer.Date.Data >= dtBeginPeriod)
							decCycleTotalLevinTransfer += FECData.sqlaccounttransfer.Amount.Data;
					}

					if (FECData.sqlaccounttransfer.Date.Data >= dtBeginPeriod)
					{
						// Non-Federal Regular Non-Federal Funds to Federal Fund
						if (PaymentAccount == 3 && (DepositAccount == 1 || DepositAccount == 4))
						{
							if (FECData.sqlaccounttransfer.Date.Data >= dtBeginPeriod)
								decPeriodTotalNonFederalTransfer += FECData.sqlaccounttransfer.Amount.Data;
						}
						// Levin Non-Federal Non-Regular Non-Federal funds to Federal Fund
						if (PaymentAccount == 2 && (DepositAccount == 1 || DepositAccount == 4))
						{
							if (FECData.sqlaccounttransfer.Date.Data >= dtBeginPeriod)
								decPeriodTotalLevinTransfer += FECData.sqlaccounttransfer.Amount.Data;
						}
					}
				}
			}
		}

		/// <summary>
		/// Sets the report header strings from the compact form; the report type code decides the
		/// amendment type, the PGI code and whether an election date is looked up.
		/// </summary>
		public void GetCompactData()
		{
			// A ticked amendment checkbox gives F3XA and an unticked one gives F3XN; a report code
			// starting with TER then overrides either with F3XT.
			if (formCompact.ctlAmendment.Checked) strAmendment = FecEnum_FormAmendType.F3XA.ToString(); else strAmendment = FecEnum_FormAmendType.F3XN.ToString();
			strRptCode = formCompact.ctlReportType.GetCode();
			if (strRptCode.StartsWith(FecEnum_ReportTypeCode.TER.ToString()))
				strAmendment = FecEnum_FormAmendType.F3XT.ToString();

			// Only codes starting with 12 carry an election code from the election control; codes
			// starting with 12 or 30 also read that election's date.
			if (strRptCode.StartsWith("12")) strRptPgi = formCompact.ctlElection.GetCode(); else strRptPgi = "";
			if (strRptCode.StartsWith("12") || strRptCode.StartsWith("30"))
			{
				TrlCore_SqlTable_Election election = new TrlCore_SqlTable_Election(context, true);
				election.SqlRead(null, formCompact.ctlElection.GetId());
				// The election date is kept as an eight-digit yyyyMMdd string so
				// ActionNew_SqlTable can parse it back to an int; other report codes leave it
				// empty, which skips ElectionDate there.
				strElectionDate = election.ElectionDate.Data.ToString("yyyyMMdd");
				// strElectionState is set here, but ActionNew_SqlTable fills the ElectionState
				// column straight from the committee master.
				strElectionState = context.global.sqlcommitteeMaster.JurisdictionState.Text;
			}
			else
			{
				strElectionDate = "";
				strElectionState = "";
			}

		}

		/// <summary>
		/// Rebuilds the invoice debt totals from the BalanceAtPeriodEnd of each row in
		/// sqlinvoicefor, clearing both fields first.
		/// </summary>
		public void GetDebtInvoices()
		{
			decimal balance;
			balance = 0m;
			decPeriodTotalInvDebt = 0m;
			decPeriodTotalInvOwed = 0m;
			if (FECData.sqlinvoicefor.dtable.Rows.Count > 0)
			{
				formDisclosure.SetProgress_Current("Debt Totals", FECData.sqlinvoicefor.dtable.Rows.Count);
				for (int i = 0; i < FECData.sqlinvoicefor.dtable.Rows.Count; i++)
				{
					formDisclosure.GetProgress_Current();
					FECData.sqlinvoicefor.GetData(i);

					// Rows with a zero original amount that are marked paid, and returned-check
					// rows, add nothing.
					if (FECData.sqlinvoicefor.OriginalAmount.Data == 0m && FECData.sqlinvoicefor.Paid.Data == true) continue;
					if (FECData.sqlinvoicefor.ReturnedCheck.Data == true) continue;
					balance = FECData.sqlinvoicefor.BalanceAtPeriodEnd.Data;
					// Positive balances add to decPeriodTotalInvDebt, and negative ones are
					// subtracted into decPeriodTotalInvOwed so it holds a positive sum. For
					// example, balances of 200, -50 and 0 give a debt of 200 and an owed amount of
					// 50; the zero affects neither.
					if (balance > 0)
						decPeriodTotalInvDebt += balance;
					if (balance < 0)
						decPeriodTotalInvOwed -= balance;
				}
			}
		}

		/// <summary>
		/// Applies the same sign split as GetDebtInvoices to loans, skipping memo loans and loans
		/// dated after dtEndPeriod.
		/// </summary>
		public void GetDebtLoans()
		{
			decimal decBalance;
			decBalance = 0m;
			decPeriodTotalLoanDebt = 0m;
			decPeriodTotalLoanOwed = 0m;
			if (FECData.sqlloan.dtable.Rows.Count > 0)
			{
				formDisclosure.SetProgress_Current("Loan Debt Totals", FECData.sqlloan.dtable.Rows.Count);
				for (int i = 0; i < FECData.sqlloan.dtable.Rows.Count; i++)
				{
					formDisclosure.GetProgress_Current();
					FECData.sqlloan.GetData(i);
					if (FECData.sqlloan.FECMemoFlag.Data) continue;
					//continue if Loan happened after Report Period End
					if (FECData.sqlloan.Date.Data > dtEndPeriod) continue;
					decBalance = FECData.sqlloan.BalanceAtPeriodEnd.Data;
					if (decBalance > 0)
						decPeriodTotalLoanDebt += decBalance;
					if (decBalance < 0)
						decPeriodTotalLoanOwed -= decBalance;
				}
			}
		}

		/// <summary>
		/// boolId true sums cycle fields for column B, and false sums period fields for column A.
		/// The period branch also adds the shared federal and non-federal shares and the three
		/// election activity buckets, which the cycle branch leaves out. Example for the period
		/// branch: expenditures of 800, refunds of 50 and shares of 180 and 320, with nothing else,
		/// give 1,350.
		/// </summary>
		public decimal GetDisbursements(bool boolId)
		{
			decimal decDisbursement;
			decDisbursement = 0m;
			if (boolId)// true = COLB / (cycle), false = COLA / (period)
			{
				decDisbursement += decCycleTotalExpenditures;
				decDisbursement += decCycleTotalExpIndependent;
				decDisbursement += decCycleTotalExpCtrFed;
				decDisbursement += decCycleTotalExpPrtyCoordinated;
				decDisbursement += decCycleTotalTransferOut;
				decDisbursement += decCycleTotalExpLoanPayment;
				decDisbursement += decCycleTotalrefund;
				decDisbursement += decCycleTotalExpendituresOTH;
				return decDisbursement;
			}
			else
			{
				decDisbursement += decPeriodTotalExpenditures;
				decDisbursement += decPeriodTotalExpIndependent;
				decDisbursement += decPeriodTotalExpCtrFed;
				decDisbursement += decPeriodTotalExpPrtyCoordinated;
				decDisbursement += decPeriodTotalTransferOut;
				decDisbursement += decPeriodTotalExpLoanPayment;
				decDisbursement += decPeriodTotalrefund;
				decDisbursement += decPeriodTotalExpendituresOTH;
				decDisbursement += decPeriodTotalExpSharedFed;
				decDisbursement += decPeriodTotalExpSharedNonFed;
				decDisbursement += decPeriodTotalExpElctActFedOnly + decPeriodTotalExpElctActLevin + decPeriodTotalExpElctActNonLevin;
				return decDisbursement;
			}
		}

		/// <summary>
		/// Totals contribution refunds paid from account FEC type 1, clearing the eight refund
		/// fields first; each row adds to the overall total and to at most one sub-bucket chosen by
		/// contributor type.
		/// </summary>
		public void GetExpCRefund()
		{
			decCycleTotalrefund = 0m;
			decPeriodTotalrefund = 0m;
			decCycleTotalrefundPPC = 0m;
			decPeriodTotalrefundPPC = 0m;
			decCycleTotalrefundPAC = 0m;
			decPeriodTotalrefundPAC = 0m;
			decCycleTotalrefundIND = 0m;
			decPeriodTotalrefundIND = 0m;
			int itemp = 0;
			if (FECData.sqlcontributionrefund.dtable.Rows.Count > 0)//Form3X.Line_28: Does not handle the Membership accounts.
			{

				formDisclosure.SetProgress_Current("Contribution Refunds", FECData.sqlcontributionrefund.dtable.Rows.Count);
				for (int i = 0; i < FECData.sqlcontributionrefund.dtable.Rows.Count; i++)
				{
					formDisclosure.GetProgress_Current();
					FECData.sqlcontributionrefund.GetData(i);
					itemp = FECData.sqlcontributionrefund.sqlaccount.AccountFecTypeId.Data;
					if (itemp == 1)
					{
						decCycleTotalrefund += FECData.sqlcontributionrefund.Amount.Data;
						// Cycle mapping: committee, organization, individual, non-voting
						// individual and member go to IND; PAC and out-of-state chapter go to PAC;
						// party goes to PPC; any other type adds only to decCycleTotalrefund.
						switch (FECData.sqlcontributionrefund.sqlvoter.ContributorTypeId.Data)
						{
							case (int)TrlCore_Lookup_ContributorTypes.Cmmt://commitee
								decCycleTotalrefundIND += FECData.sqlcontributionrefund.Amount.Data;
								break;
							case (int)TrlCore_Lookup_ContributorTypes.Org://organization
								decCycleTotalrefundIND += FECData.sqlcontributionrefund.Amount.Data;
								break;
							case (int)TrlCore_Lookup_ContributorTypes.Indiv://Individual
								decCycleTotalrefundIND += FECData.sqlcontributionrefund.Amount.Data;
								break;
							case (int)TrlCore_Lookup_ContributorTypes.IndivNonVote://Non-Voting Individual
								decCycleTotalrefundIND += FECData.sqlcontributionrefund.Amount.Data;
								break;
							case (int)TrlCore_Lookup_ContributorTypes.Pac://PAC
								decCycleTotalrefundPAC += FECData.sqlcontributionrefund.Amount.Data;
								break;
							case (int)TrlCore_Lookup_ContributorTypes.Party://Party
								decCycleTotalrefundPPC += FECData.sqlcontributionrefund.Amount.Data;
								break;
							case (int)TrlCore_Lookup_ContributorTypes.OutStChap://Out of State Chapter
								decCycleTotalrefundPAC += FECData.sqlcontributionrefund.Amount.Data;
								break;
							case (int)TrlCore_Lookup_ContributorTypes.Member://Member
								decCycleTotalrefundIND += FECData.sqlcontributionrefund.Amount.Data;
								break;
						}


						if (FECData.sqlcontributionrefund.Date.Data >= dtBeginPeriod)
						{
							decPeriodTotalrefund += FECData.sqlcontributionrefund.Amount.Data;
							// The period mapping differs: organization and member rows add only to
							// decPeriodTotalrefund and to no sub-bucket, so 28a + 28b + 28c can be
							// less than 28d.
							switch (FECData.sqlcontributionrefund.sqlvoter.ContributorTypeId.Data)
							{
								case (int)TrlCore_Lookup_ContributorTypes.Cmmt://commitee
									decPeriodTotalrefundIND += FECData.sqlcontributionrefund.Amount.Data;
									break;
								case (int)TrlCore_Lookup_ContributorTypes.Org://organization
									break;
								case (int)TrlCore_Lookup_ContributorTypes.Indiv://Individual
									decPeriodTotalrefundIND += FECData.sqlcontributionrefund.Amount.Data;
									break;
								case (int)TrlCore_Lookup_ContributorTypes.IndivNonVote://Non-Voting Individual
									decPeriodTotalrefundIND += FECData.sqlcontributionrefund.Amount.Data;
									break;
								case (int)TrlCore_Lookup_ContributorTypes.Pac://PAC
									decPeriodTotalrefundPAC += FECData.sqlcontributionrefund.Amount.Data;
									break;
								case (int)TrlCore_Lookup_ContributorTypes.Party://Party
									decPeriodTotalrefundPPC += FECData.sqlcontributionrefund.Amount.Data;
									break;
								case (int)TrlCore_Lookup_ContributorTypes.OutStChap://Out of State Chapter
									decPeriodTotalrefundPAC += FECData.sqlcontributionrefund.Amount.Data;
									break;
								case (int)TrlCore_Lookup_ContributorTypes.Member://Member
									break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Classifies each expenditure row by its itemized transaction code and adds it to the
		/// matching cycle total, and also to the period total when it is dated on or after
		/// dtBeginPeriod. Only the four operating and other-disbursement totals are cleared here;
		/// the independent, candidate, coordinated, shared and election activity totals are only
		/// ever added to.
		/// </summary>
		public void GetExpenditures()
		{
			// Reloads the Levin table on every run so TestForNonLevinFunds sees the current rows.
			sqilExpenditureLevin.SqlLoad();
			decimal Amount12;
			decimal Amount13;
			int invExpendKey = 0;
			int expendCatKey = 0;
			decCycleTotalExpenditures = 0m;
			decPeriodTotalExpenditures = 0m;
			decCycleTotalExpendituresOTH = 0m;
			decPeriodTotalExpendituresOTH = 0m;
			string queryCallBack = "";
			if (FECData.sqlexpenditure.dtable.Rows.Count > 0)
			{
				formDisclosure.SetProgress_Current("Expenditures Totals", FECData.sqlexpenditure.dtable.Rows.Count);
				for (int i = 0; i < FECData.sqlexpenditure.dtable.Rows.Count; i++)
				{
					formDisclosure.GetProgress_Current();

					FECData.sqlexpenditure.GetData(i);
					// Credit card and memo expenditures are skipped entirely.
					if (FECData.sqlexpenditure.CreditCardExpenditure.Data)
						continue;
					if (FECData.sqlexpenditure.FECMemoFlag.Data)
						continue;

					// AccountTypeId is a field rather than a local because TestForNonLevinFunds
					// reads it for the same row.
					AccountTypeId = FECData.sqlexpenditure.sqlAccount.AccountFecTypeId.Data;
					//Bank Fees Expenditure
					if (FECData.sqlexpenditure.Description.Text == "Bank Service Charge" && FECData.sqlexpenditure.sqlinvoice.ExpenditureTypeId.Data != 9)
					{
						// A description of exactly "Bank Service Charge" with an ExpenditureTypeId
						// other than 9 is forced into the EXP case whatever its transaction code;
						// invExpendKey is not updated in this branch.
						expendCatKey = 1;//Cash(Monetary) Expenditures. Federal Shared Expenditures, Levin Shared Expenditures
						queryCallBack = "EXP";
					}
					else
					{
						expendCatKey = FECData.sqlexpenditure.sqlinvoice.ExpenditureCategoryId.Data;//Cash(Monetary) Expenditures. Federal Shared Expenditures, Levin Shared Expenditures
						invExpendKey = FECData.sqlexpenditure.sqlinvoice.ExpenditureTypeId.Data;//Operating, Transfer, Contribution,
						queryCallBack = FECData.sqlexpenditure.sqlexpendituretype.ItemizedTransactionCode.Text;
					}

					// Each case applies its own account test: EXP, CVN, 24E/24A and the
					// 24U/24F/24N/24T group count only federal (type 1) rows, while SFN, 24K/24Z,
					// 24C and FEA count rows from any account.
					switch (queryCallBack)
					{
						// 24I rows are recognised but add to no total.
						case "24I"://Independent Expenditures (cycle only)
							break;
						case "EXP"://Operating Expenditures
							if (AccountTypeId == 1)
							{//federal account
								decCycleTotalExpenditures += FECData.sqlexpenditure.Amount.Data;
								if (FECData.sqlexpenditure.ExpenditureDate.Data >= dtBeginPeriod)
								{
									decPeriodTotalExpenditures += FECData.sqlexpenditure.Amount.Data;
								}
							}
							break;
						case "CVN"://Other Disbursements
							switch (FECData.sqlexpenditure.sqlexpenditurecategory.ExpenditureCategoryFECCode.Text)
							{//populate line 29 and 6b from other disbursements
								case "007":
								case "011":
								case "012":
									if (AccountTypeId == 1)
									{//federal account
										decCycleTotalExpendituresOTH += FECData.sqlexpenditure.Amount.Data;
										if (FECData.sqlexpenditure.ExpenditureDate.Data >= dtBeginPeriod)
											decPeriodTotalExpendituresOTH += FECData.sqlexpenditure.Amount.Data;
									}
									break;
								default:
									if (AccountTypeId == 1)
									{// Operating federal account
										decCycleTotalExpenditures += FECData.sqlexpenditure.Amount.Data;
										if (FECData.sqlexpenditure.ExpenditureDate.Data >= dtBeginPeriod)
										{
											decPeriodTotalExpenditures += FECData.sqlexpenditure.Amount.Data;
										}
									}
									break;
							}
							break;
						case "SFN"://Non - Federal Account Disbursements
							// SFN rows add the full amount to cycle operating expenditures and the
							// 36/64 split to the shared totals; for example, 500 adds 500 to
							// decCycleTotalExpenditures, 180 to the federal share and 320 to the
							// non-federal share. The period side gets only the two shares.
							CalculateFederalAndNonFederalShares(FECData.sqlexpenditure.Amount.Data, out Amount12, out Amount13);
							decCycleTotalExpenditures += FECData.sqlexpenditure.Amount.Data;
							decCycleTotalExpSharedFed += Amount12;
							decCycleTotalExpSharedNonFed += Amount13;
							if (FECData.sqlexpenditure.ExpenditureDate.Data >= dtBeginPeriod)
							{
								decPeriodTotalExpSharedFed += Amount12;
								decPeriodTotalExpSharedNonFed += Amount13;
							}
							break;
						case "24E"://Independent Expenditures
						case "24A"://Independent Expenditures
							if (AccountTypeId == 1)
							{//federal account
								decCycleTotalExpIndependent += FECData.sqlexpenditure.Amount.Data; // CycleTotal Line24 Independent Expenditures
								if (FECData.sqlexpenditure.ExpenditureDate.Data >= dtBeginPeriod)
									decPeriodTotalExpIndependent += FECData.sqlexpenditure.Amount.Data; // PeriodTotal Line24 Independent Expenditures
							}
							break;
						case "24K"://Contributions to Federal Candidates
						case "24Z"://Contributions to Federal Candidates
							decCycleTotalExpCtrFed += FECData.sqlexpenditure.Amount.Data; // CycleTotal Line23 Contributions to Federal Candidates and Committees
							if (FECData.sqlexpenditure.ExpenditureDate.Data >= dtBeginPeriod)
								decPeriodTotalExpCtrFed += FECData.sqlexpenditure.Amount.Data; // PeriodTotal Line23 Contributions to Federal Candidates and Committees
							break;
						case "24C"://Coordinated Expenditures
							decCycleTotalExpPrtyCoordinated += FECData.sqlexpenditure.Amount.Data; // CycleTotal Line25 Coordinated Expenditures
							if (FECData.sqlexpenditure.ExpenditureDate.Data >= dtBeginPeriod)
								decPeriodTotalExpPrtyCoordinated += FECData.sqlexpenditure.Amount.Data; // PeriodTotal Line25 Coordinated Expenditures
							break;
						case "24U"://Other Disbursements
						case "24F"://Other Disbursements
						case "24N"://Other Disbursements
						case "24T"://Other Disbursements
							if (AccountTypeId == 1)
							{//federal account
								decCycleTotalExpendituresOTH += FECData.sqlexpenditure.Amount.Data; // CycleTotal Line29 Other Disbursements
								if (FECData.sqlexpenditure.ExpenditureDate.Data >= dtBeginPeriod)
									decPeriodTotalExpendituresOTH += FECData.sqlexpenditure.Amount.Data; // PeriodTotal Line29 Other Disbursements
							}
							break;
						case "FEA":
							// TestForNonLevinFunds returns false when a positive Levin amount is
							// found for this invoice, which sends the row to the Levin or
							// non-Levin bucket by account type; true sends it to the 100% federal
							// bucket.
							federalFundsOnly = TestForNonLevinFunds(FECData.sqlexpenditure.InvoiceId.Data);
							// The full FEA amount also goes into cycle operating expenditures, on
							// top of one election activity bucket.
							decCycleTotalExpenditures += FECData.sqlexpenditure.Amount.Data;
							if (federalFundsOnly == false)
							{
								// Account types 1 and 4 go to the non-Levin bucket and type 2 goes
								// to the Levin bucket; other types add only to the cycle
								// expenditures above.
								if ((AccountTypeId == 1) || (AccountTypeId == 4)) //Operating federal or membership account
									decCycleTotalExpElctActNonLevin += FECData.sqlexpenditure.Amount.Data;
								if (AccountTypeId == 2) //Non Federal Levin Account (Federal Share)
									decCycleTotalExpElctActLevin += FECData.sqlexpenditure.Amount.Data;
								if (FECData.sqlexpenditure.ExpenditureDate.Data >= dtBeginPeriod)
								{
									if ((AccountTypeId == 1) || (AccountTypeId == 4)) //Operating federal account
										decPeriodTotalExpElctActNonLevin += FECData.sqlexpenditure.Amount.Data;
									if (AccountTypeId == 2) //Non Federal Levin Account (Federal Share)
										decPeriodTotalExpElctActLevin += FECData.sqlexpenditure.Amount.Data;
								}
							}
							else
							{
								//Fundraising - this should always be Fed 100%
								decCycleTotalExpElctActFedOnly += FECData.sqlexpenditure.Amount.Data;
								if (FECData.sqlexpenditure.ExpenditureDate.Data >= dtBeginPeriod)
									decPeriodTotalExpElctActFedOnly += FECData.sqlexpenditure.Amount.Data;
							}
							break;
						default://No information is entered in the expenditure
							{
								// Unknown transaction codes do not stop the run; they produce a
								// warning naming the expenditure, payee and invoice ids, plus the
								// current invExpendKey and code.
								string btnMsg = "When creating Form 3x we found\n" + "the Expenditure (" + FECData.sqlexpenditure.ExpenditureId.Data + ")\n" + "with the Payee ID (" + FECData.sqlexpenditure.PayeeId.Data + ")\n" + "for the Invoice ID (" + FECData.sqlexpenditure.InvoiceId.Data + ")\n" + "does not have a correct Expenditure, \n" + "the Expenditure ID currently is (" + invExpendKey + "), \n" + "the Expenditure Type currently is (" + queryCallBack + "), \n" + "correct or call Trail Blazer Support for Help";
								formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "FM3x", btnMsg);
							}
							break;
					}
				}
			}
			else
				formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "", "No Information for Form FEC 3x Expenditures");
		}

		/// <summary>
		/// Totals principal repayments on federal-account loan payments dated on or after the cycle
		/// start; interest is added to operating expenditures instead of to repayments.
		/// </summary>
		public void GetExpLoanPayments()
		{
			decCycleTotalExpLoanPayment = 0m;
			decPeriodTotalExpLoanPayment = 0m;

			decCycleTotalExpLoanPaymentCAN = 0m;
			decPeriodTotalExpLoanPaymentCAN = 0m;
			decCycleTotalExpLoanPaymentOTH = 0m;
			decPeriodTotalExpLoanPaymentOTH = 0m;

			if (FECData.sqlloanpayment.dtable.Rows.Count > 0)
			{
				formDisclosure.SetProgress_Current("Loan Payment Totals", FECData.sqlloanpayment.dtable.Rows.Count);
				for (int i = 0; i < FECData.sqlloanpayment.dtable.Rows.Count; i++)
				{
					formDisclosure.GetProgress_Current();
					FECData.sqlloanpayment.GetData(i);
					if (FECData.sqlloanpayment.sqlaccount.AccountFecTypeId.Data == 1)
					{// federal account
						if (FECData.sqlloanpayment.Date.Data >= dtBeginningCycle)
						{
							// Interest goes into decCycleTotalExpenditures, so this method has to
							// run after GetExpenditures, which clears that field.
							decCycleTotalExpenditures += FECData.sqlloanpayment.AmountInterest.Data;
							decCycleTotalExpLoanPayment += FECData.sqlloanpayment.AmountPrincipal.Data;
							// qa is true only for loans that have guarantors and whose guarantee
							// lookup reports a candidate guarantee.
							bool qa = false;
							if (FECData.sqlloan.IsGuarantors(FECData.sqlloanpayment.LoanId.Data))
								qa = FECData.sqlloanguarantee.FindifCandidateGuaranteed(FECData.sqlloanpayment.LoanId.Data);

							if (FECData.sqlloanpayment.sqlloan.sqllender.CreditorTypeCode.Text == "CAN")
								decCycleTotalExpLoanPaymentCAN += FECData.sqlloanpayment.AmountPrincipal.Data;
							else
							{
								if (qa)
									decCycleTotalExpLoanPaymentCAN += FECData.sqlloanpayment.AmountPrincipal.Data;
								else
									decCycleTotalExpLoanPaymentOTH += FECData.sqlloanpayment.AmountPrincipal.Data;
							}

							if (FECData.sqlloanpayment.Date.Data >= dtBeginPeriod)
							{
								decPeriodTotalExpenditures += FECData.sqlloanpayment.AmountInterest.Data;
								decPeriodTotalExpLoanPayment += FECData.sqlloanpayment.AmountPrincipal.Data;

								if (FECData.sqlloanpayment.sqlloan.sqllender.CreditorTypeCode.Text == "CAN")
									decPeriodTotalExpLoanPaymentCAN += FECData.sqlloanpayment.AmountPrincipal.Data;
								else
								{
									if (qa)
										decPeriodTotalExpLoanPaymentCAN += FECData.sqlloanpayment.AmountPrincipal.Data;
									else
										decPeriodTotalExpLoanPaymentOTH += FECData.sqlloanpayment.AmountPrincipal.Data;
								}
							}
						}
					}
				}
			}
		}

		public void GetExpRefunds()
		{
			decCycleTotalExpRefunds = 0m;
			decPeriodTotalExpRefunds = 0m;

			string strTRAN;

			if (FECData.sqlexpenditurerefund.dtable.Rows.Count > 0)
			{
				formDisclosure.SetProgress_Current("Expenditure Refund Totals", FECData.sqlexpenditurerefund.dtable.Rows.Count);
				for (int i = 0; i < FECData.sqlexpenditurerefund.dtable.Rows.Count; i++)
				{
					formDisclosure.GetProgress_Current();
					FECData.sqlexpenditurerefund.GetData(i);
					if (FECData.sqlexpenditurerefund.Date.Data >= dtBeginningCycle)
					{
						strTRAN = FECData.sqlexpenditurerefund.sqlexpendituretype.ItemizedTransactionCode.Text;
						if (strTRAN != "24K") // Refunds of Contributions to Federal Candidates and Committees (line 23) 
							decCycleTotalExpRefunds += FECData.sqlexpenditurerefund.Amount.Data; //CycleTotal Line 15 Offsets to Operating Expenditures (Refunds)
						else
							decCycleTotalfederalrefund += FECData.sqlexpenditurerefund.Amount.Data; //CycleTotal Line 16 Refunds to Federal Contributions
						if (FECData.sqlexpenditurerefund.Date.Data >= dtBeginPeriod)
						{
							if (strTRAN != "24K") // Refunds of Contributions to Federal Candidates and Committees (line 23)
								decPeriodTotalExpRefunds += FECData.sqlexpenditurerefund.Amount.Data;
							else
								decPeriodTotalfederalrefund += FECData.sqlexpenditurerefund.Amount.Data;
						}

					}
				}
			}
		}

		/// <summary>
		/// Adds the current contribution row to the individual totals and decides whether it is
		/// itemized or unitemized for the period. It relies on FindAggregate having already updated
		/// AggregateAmount for this row, as GetRContribution does before its switch.
		/// </summary>
		public void GetRCItemized()
		{
			decCycleTotalContribIND += FECData.sqlcontribution.Amount.Data;
			if (FECData.sqlcontribution.ContributionDate.Data.Date >= dtBeginPeriod)
			{
				decPeriodTotalContribIND += FECData.sqlcontribution.Amount.Data;
				// A row is itemized when the contact's aggregate is above
				// formCompact.FECContributionItemizedLevel, when the row's absolute amount alone
				// is above it, or when ForceItemization is set. With a level of 200, aggregates of
				// 150 then 250 send the first row to unitemized and the second to itemized, and
				// the earlier 150 stays unitemized.
				if (AggregateAmount > formCompact.FECContributionItemizedLevel ||
					ExtCore_Decimal.GetAbsolute(context, FECData.sqlcontribution.Amount.Data) > formCompact.FECContributionItemizedLevel ||
					FECData.sqlcontribution.ForceItemization.Data == true)
				{
					string logM = "";
					logM += "ContributionID=" + FECData.sqlcontribution.ContributionId.Data.ToString(); logM += "|";
					logM += "decPeriodTotalContribINDi B4|"; logM += decPeriodTotalContribINDi.ToString(); logM += "|";
					logM += "AggregatePeriodPayrollAmount|"; logM += AggregatePeriodPayrollAmount.ToString(); logM += "|";
					decPeriodTotalContribINDi += FECData.sqlcontribution.Amount.Data;
					logM += "decPeriodTotalContribINDi AFTER|"; logM += decPeriodTotalContribINDi.ToString();

					// The before and after values of the itemized total are written as a
					// pipe-separated line through OutputConsoleStringToTextFile_MarkOnly.
					ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, ExtCore_Debug.GetSourceLoc(), "|" + logM);
				}
				else if (FECData.sqlcontribution.Amount.Data < decimal.Zero)
				{
					// A negative amount is itemized when the aggregate before it was above the
					// level, since adding back its absolute value undoes its effect. For example,
					// an aggregate of 220 and a refund of -30 leave 190; 190 + 30 = 220 > 200, so
					// the -30 reduces the itemized total.
					if ((AggregateAmount + decimal.Negate(FECData.sqlcontribution.Amount.Data)) > formCompact.FECContributionItemizedLevel)
					{
						string logM = "";
						logM += "ContributionID=" + FECData.sqlcontribution.ContributionId.Data.ToString(); logM += "|";
						logM += "decPeriodTotalContribINDi B4|"; logM += decPeriodTotalContribINDi.ToString(); logM += "|";
						logM += "AggregatePeriodPayrollAmount|"; logM += AggregatePeriodPayrollAmount.ToString(); logM += "|";
						decPeriodTotalContribINDi += FECData.sqlcontribution.Amount.Data;
						logM += "decPeriodTotalContribINDi AFTER|"; logM += decPeriodTotalContribINDi.ToString();
						ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, ExtCore_Debug.GetSourceLoc(), "|" + logM);
					}
					else
					{
						// Payroll deductions booked as unitemized are also tracked in
						// AggregatePeriodPayrollAmount, so GetRContribution can later move them to
						// itemized if the contact's aggregate ends above the level.
						if (FECData.sqlcontribution.PaymentMethodId.Data == (int)TrlCore_Enum_PaymentMethod.PayrollDeduction)
						{
							AggregatePeriodPayrollAmount += FECData.sqlcontribution.Amount.Data;
						}
						decPeriodTotalContribINDun += FECData.sqlcontribution.Amount.Data;
						System.Console.WriteLine("ContribID|" + FECData.sqlcontribution.ContributionId.Data.ToString());
					}
				}
				else
				{
					if (FECData.sqlcontribution.PaymentMethodId.Data == (int)TrlCore_Enum_PaymentMethod.PayrollDeduction)
					{
						AggregatePeriodPayrollAmount += FECData.sqlcontribution.Amount.Data;
					}
					decPeriodTotalContribINDun += FECData.sqlcontribution.Amount.Data;
					System.Console.WriteLine("ContribID|" + FECData.sqlcontribution.ContributionId.Data.ToString());
				}
			}

		}

		/// <summary>
		/// Walks every contribution row, counts the qualifying federal ones into cycle and period
		/// totals, and routes them by contributor type, with individual-type rows going through
		/// GetRCItemized. Payroll amounts for each contact are settled at every contact change and
		/// once more after the loop.
		/// </summary>
		public void GetRContribution()
		{
			decCycleTotalContrib = 0m;
			decPeriodTotalContrib = 0m;
			decCycleTotalContribPPC = 0m;
			decPeriodTotalContribPPC = 0m;
			decCycleTotalContribPAC = 0m;
			decPeriodTotalContribPAC = 0m;
			decCycleTotalContribCAN = 0m;
			decPeriodTotalContribCAN = 0m;
			// decCycleTotalContribINDi and INDun are not cleared here because they hold the
			// carry-forward values set by Create_Report.
			decCycleTotalContribIND = 0m;
			decPeriodTotalContribINDi = 0m;
			decPeriodTotalContribINDun = 0m;
			decPeriodTotalExpendituresNonMonetary = 0m;
			decCycleTotalExpendituresNonMonetary = 0m;
			AggregatePeriodPayrollAmount = 0m;
			// Clearing AggregateAmount and lastVoterID makes the first row start a new contact;
			// the contact-change test below then sees an aggregate of 0 and moves nothing.
			AggregateAmount = 0m;
			lastVoterID = 0;
			DialogResult message = DialogResult.No;
			if (FECData.sqlcontribution.dtable.Rows.Count > 0)
			{
				formDisclosure.SetProgress_Current("Countribution Totals", FECData.sqlcontribution.dtable.Rows.Count);
				for (int i = 0; i < FECData.sqlcontribution.dtable.Rows.Count; i++)
				{
					//According to the manual, Payroll Are only aggregated if they exceed the itemization amount.
					formDisclosure.GetProgress_Current();
					FECData.sqlcontribution.GetData(i);


					if (FECData.sqlcontribution.FECMemoFlag.Data) continue;
					// This contact-change test runs before FindAggregate, so AggregateAmount still
					// holds the previous contact's total. With a level of 200, a previous-contact
					// aggregate of 260 with 40 in payroll deductions moves 40 from unitemized to
					// itemized; the payroll sum is then cleared in either case.
					if (lastVoterID != FECData.sqlcontribution.ContactId.Data)
					{
						if (AggregateAmount > formCompact.FECContributionItemizedLevel)
						{
							decPeriodTotalContribINDi += AggregatePeriodPayrollAmount;
							decPeriodTotalContribINDun -= AggregatePeriodPayrollAmount;
						}
						AggregatePeriodPayrollAmount = 0m;
					}

					// Transfer-in rows are never counted as contributions here; a missing
					// TransferInId only adds a warning.
					if (FECData.sqlcontribution.PaymentMethodId.Data == (int)TrlCore_Enum_PaymentMethod.TransferIn)
					{
						if (FECData.sqlcontribution.TransferInId.Data <= 0)
						{
							formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "FM3x", "contribution marked as Transfer-in record, without supporting Transferin ID", FECData.sqlcontribution.sqlvoter);
						}
					}
					else if (FECData.sqlcontribution.AccountFecTypeId.Data == 1 &&
							FECData.sqlcontribution.ExemptLegalServiceFlag.Data == false)
					{
						// Only federal-account (type 1) rows without the exempt legal service flag
						// are aggregated and can be counted. FindAggregate runs before the
						// exclusions below, so excluded rows still add to the contact's aggregate.
						FindAggregate();
						// Partnership payments, outgoing earmarks and the four
						// redesignation/reattribution flags leave the row out of every total.
						if (FECData.sqlcontribution.PaymentMethodId.Data == (int)TrlCore_Enum_PaymentMethod.Partnership)
						{
							//don't count and continue.
						}
						else if (FECData.sqlcontribution.EarmarkGoingOutPassThroughFlag.Data == true)
						{
						}
						else if (FECData.sqlcontribution.Redesignation.Data == true)
						{
						}
						else if (FECData.sqlcontribution.Reattribution.Data == true)
						{
						}
						else if (FECData.sqlcontribution.Reattributed.Data == true)
						{
						}
						else if (FECData.sqlcontribution.Redesignated.Data == true)
						{
						}

						else
						{
							decCycleTotalContrib += FECData.sqlcontribution.Amount.Data;
							if (FECData.sqlcontribution.PaymentMethodId.Data == (int)TrlCore_Enum_PaymentMethod.NonMonetary)
								decCycleTotalExpendituresNonMonetary += FECData.sqlcontribution.Amount.Data;

							// The period test compares the date part of ContributionDate, with the
							// time of day dropped, against dtBeginPeriod.
							if (FECData.sqlcontribution.ContributionDate.Data.Date >= dtBeginPeriod)
							{
								decPeriodTotalContrib += FECData.sqlcontribution.Amount.Data;
								if (FECData.sqlcontribution.PaymentMethodId.Data == (int)TrlCore_Enum_PaymentMethod.NonMonetary)
									decPeriodTotalExpendituresNonMonetary += FECData.sqlcontribution.Amount.Data;
							}

							// Contributor type picks the bucket: individual-like types go through
							// GetRCItemized; PAC, out-of-state chapter and other committee go to
							// PAC (11c); party goes to PPC (11b).
							switch (FECData.sqlcontribution.sqlvoter.ContributorTypeId.Data)
							{
								//(d) The treasurer of a multicandidate political committee may contribute
								//personal funds to the committee in unlimited amounts.11 CFR 110.1(i).
								case (int)TrlCore_Lookup_ContributorTypes.Cmmt://commitee
									// A committee-type contributor whose contact is the
									// committee's candidate is counted in the CAN totals instead
									// of the individual lines.
									if (context.global.sqlcommitteeMaster.CandidateContactId.Data == FECData.sqlcontribution.ContactId.Data)
									{
										decCycleTotalContribCAN += FECData.sqlcontribution.Amount.Data; // CycleTotal Line55 Itemized Contributions from Self/Family/Friends
										if (FECData.sqlcontribution.ContributionDate.Data.Date >= dtBeginPeriod)
											decPeriodTotalContribCAN += FECData.sqlcontribution.Amount.Data; // PeriodTotal Line55 Itemized Contributions from Self/Family/Friends
									}
									else
									{
										if (lastVoterID != FECData.sqlcontribution.ContactId.Data)
										{
											message = MessageBox.Show(
												"Voter " + FECData.sqlcontribution.sqlvoter.FirstName.Text + " " + FECData.sqlcontribution.sqlvoter.LastName.Text + " is not the candidate\n"
													+ "in the committee record, or the contributor type is wrong.\n"
													+ "Would you like to treat this voter as an Individual", "Warning",
													MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
											if (message == DialogResult.Yes)
												GetRCItemized();
										}
										else if (message == DialogResult.Yes)
											GetRCItemized();
									}
									break;
								// Organization rows go through GetRCItemized whether or not
								// Refunded is above zero.
								case (int)TrlCore_Lookup_ContributorTypes.Org://organization
									if (FECData.sqlcontribution.Refunded.Data > decimal.Zero)
									{
										GetRCItemized();
									}
									else
									{
										GetRCItemized();
									}
									break;
								case (int)TrlCore_Lookup_ContributorTypes.Indiv://Individual
									GetRCItemized();
									break;
								case (int)TrlCore_Lookup_ContributorTypes.IndivNonVote://Non-Voting Individual
									GetRCItemized();
									break;
								case (int)TrlCore_Lookup_ContributorTypes.Pac://PAC
								case (int)TrlCore_Lookup_ContributorTypes.OutStChap://Out of State Chapter
								case (int)TrlCore_Lookup_ContributorTypes.OtherCmmt://Other Committee
									decCycleTotalContribPAC += FECData.sqlcontribution.Amount.Data;
									if (FECData.sqlcontribution.ContributionDate.Data.Date >= dtBeginPeriod)
										decPeriodTotalContribPAC += FECData.sqlcontribution.Amount.Data;
									break;
								case (int)TrlCore_Lookup_ContributorTypes.Party://Party
									decCycleTotalContribPPC += FECData.sqlcontribution.Amount.Data;
									if (FECData.sqlcontribution.ContributionDate.Data.Date >= dtBeginPeriod)
										decPeriodTotalContribPPC += FECData.sqlcontribution.Amount.Data;
									break;
								case (int)TrlCore_Lookup_ContributorTypes.Member://Member
									GetRCItemized();
									break;
								// Any other contributor type throws ExtCore_Exception, which ends
								// this pass and the whole Create_Report run.
								default:
									throw new ExtCore_Exception("-Contributor Type ID not valid.");
							}
						}
					}
				}
			}
			// The last contact's payroll amounts have no later contact change, so they are settled
			// here with the same level test.
			if (AggregatePeriodPayrollAmount > decimal.Zero)
			{
				if (AggregateAmount > formCompact.FECContributionItemizedLevel)
				{
					decPeriodTotalContribINDi += AggregatePeriodPayrollAmount;
					System.Console.WriteLine("ContribID|" + FECData.sqlcontribution.ContributionId.Data.ToString());
					decPeriodTotalContribINDun -= AggregatePeriodPayrollAmount;
					System.Console.WriteLine("ContribID|" + FECData.sqlcontribution.ContributionId.Data.ToString());
				}
				AggregatePeriodPayrollAmount = 0m;
			}
		}

		/// <summary>
		/// boolId true sums the seven cycle receipt fields for column B, and false sums the
		/// matching period fields for column A. For example, contributions of 1,000, loans of 200
		/// and other receipts of 50, with zeros elsewhere, give 1,250.
		/// </summary>
		public decimal GetReceiptTotal(bool boolId)
		{
			decimal decTotal;
			decTotal = 0m;
			if (boolId)// true = COLB / (cycle), false = COLA / (period).
			{
				decTotal += decCycleTotalContrib;
				decTotal += decCycleTotalTransferIn;
				decTotal += decCycleTotalRLoans;
				decTotal += decCycleTotalExpRefunds;
				decTotal += decCycleTotalfederalrefund;
				decTotal += decCycleTotalROther;
				decTotal += decCycleTotalRRefundsRebates;
				return decTotal;
			}
			else
			{
				decTotal += decPeriodTotalContrib;
				decTotal += decPeriodTotalTransferIn;
				decTotal += decPeriodTotalRLoans;
				decTotal += decPeriodTotalExpRefunds;
				decTotal += decPeriodTotalfederalrefund;
				decTotal += decPeriodTotalROther;
				decTotal += decPeriodTotalRRefundsRebates;
				return decTotal;
			}
		}

		/// <summary>
		/// Totals federal-account loans received that are dated from the cycle start through
		/// dtEndPeriod, skipping memo loans, and splits them into CAN (candidate lender or
		/// candidate-guaranteed) and OTH.
		/// </summary>
		public void GetRLoans()
		{
			decCycleTotalRLoans = 0m;
			decPeriodTotalRLoans = 0m;
			decCycleTotalRLoansCAN = 0m;
			decPeriodTotalRLoansCAN = 0m;
			decCycleTotalRLoansOTH = 0m;
			decPeriodTotalRLoansOTH = 0m;
			if (FECData.sqlloan.dtable.Rows.Count > 0)
			{
				formDisclosure.SetProgress_Current("Loan Totals", FECData.sqlloan.dtable.Rows.Count);
				for (int i = 0; i < FECData.sqlloan.dtable.Rows.Count; i++)
				{
					formDisclosure.GetProgress_Current();
					FECData.sqlloan.GetData(i);
					if (FECData.sqlloan.FECMemoFlag.Data)
						continue;
					if (FECData.sqlloan.AccountFecTypeId.Data == 1)//decCycleTotalRLoans - get receives line 13
					{// federal account
						if (FECData.sqlloan.Date.Data >= dtBeginningCycle && (FECData.sqlloan.Date.Data <= dtEndPeriod))
						{
							decCycleTotalRLoans += FECData.sqlloan.Amount.Data;
							bool qx = false;
							// qx is looked up only when the loan's Guarantors flag is set; a
							// lender code of CAN takes precedence over it.
							if (FECData.sqlloan.Guarantors.Data)
								qx = FECData.sqlloanguarantee.FindifCandidateGuaranteed(FECData.sqlloan.LoanId.Data);

							if (FECData.sqlloan.sqllender.CreditorTypeCode.Text == "CAN")
								decCycleTotalRLoansCAN += FECData.sqlloan.Amount.Data;
							else
							{
								if (qx)
									decCycleTotalRLoansCAN += FECData.sqlloan.Amount.Data;
								else
									decCycleTotalRLoansOTH += FECData.sqlloan.Amount.Data;
							}

							// Period amounts add only loans dated on or after dtBeginPeriod; the
							// end bound was already applied above.
							if (FECData.sqlloan.Date.Data >= dtBeginPeriod)
							{
								decPeriodTotalRLoans += FECData.sqlloan.Amount.Data;

								if (FECData.sqlloan.sqllender.CreditorTypeCode.Text == "CAN")
									decPeriodTotalRLoansCAN += FECData.sqlloan.Amount.Data;
								else
								{
									if (qx)
										decPeriodTotalRLoansCAN += FECData.sqlloan.Amount.Data;
									else
										decPeriodTotalRLoansOTH += FECData.sqlloan.Amount.Data;
								}
							}
						}
					}
				}
			}
		}

		public void GetROther()
		{
			decCycleTotalROther = 0m;
			decPeriodTotalROther = 0m;
			int itemp;
			decCycleTotalRRefundsRebates = 0m;
			decPeriodTotalRRefundsRebates = 0m;
			if (FECData.sqlreceipt.dtable.Rows.Count > 0)
			{
				formDisclosure.SetProgress_Current("Other Receipts Totals", FECData.sqlreceipt.dtable.Rows.Count);
				for (itemp = 0; itemp < FECData.sqlreceipt.dtable.Rows.Count; itemp++)
				{
					System.Console.WriteLine("ID:" + FECData.sqlreceipt.ReceiptId.Data.ToString() + " Amount:" + FECData.sqlreceipt.Amount.Data.ToString() + " Total:" + decCycleTotalROther.ToString());
					formDisclosure.GetProgress_Current();
					FECData.sqlreceipt.GetData(itemp);

					if (FECData.sqlreceipt.ReceiptTypeId.Data == (int)TrlCore_Enum_ReceiptType.Refund)//refund / rebate & operating
					{
						if (FECData.sqlreceipt.AccountFecTypeId.Data == 1) decCycleTotalRRefundsRebates += FECData.sqlreceipt.Amount.Data; // 37 Refunds and Rebates
						if (FECData.sqlreceipt.Date.Data >= dtBeginPeriod)
						{
							if (FECData.sqlreceipt.AccountFecTypeId.Data == 1) decPeriodTotalRRefundsRebates += FECData.sqlreceipt.Amount.Data; // 37 Refunds & Rebates
						}
					}
					else//Handle other type
					{
						if (FECData.sqlreceipt.AccountFecTypeId.Data == 1) decCycleTotalROther += FECData.sqlreceipt.Amount.Data; // 17 other receipts (Operating Rebate)
						if (FECData.sqlreceipt.Date.Data >= dtBeginPeriod)
						{
							if (FECData.sqlreceipt.AccountFecTypeId.Data == 1) decPeriodTotalROther += FECData.sqlreceipt.Amount.Data; // 17 other receipts (Operating Rebate)
						}
					}
				}
			}
		}

		/// <summary>
		/// Handles transfers in to federal accounts: the cycle total takes every such row, and the
		/// period total only those dated on or after dtBeginPeriod.
		/// </summary>
		public void GetTransfersIn()
		{
			decCycleTotalTransferIn = 0m;
			decPeriodTotalTransferIn = 0m;
			if (FECData.sqltransferin.dtable.Rows.Count > 0)
			{
				formDisclosure.SetProgress_Current("Transfer IN Totals", FECData.sqltransferin.dtable.Rows.Count);
				for (int i = 0; i < FECData.sqltransferin.dtable.Rows.Count; i++)
				{
					formDisclosure.GetProgress_Current();
					FECData.sqltransferin.GetData(i);
					if (FECData.sqltransferin.AccountFecTypeId.Data == 1) // Federal Committee Type
					{
						decCycleTotalTransferIn += FECData.sqltransferin.Amount.Data;
						if (FECData.sqltransferin.TransferDate.Data >= dtBeginPeriod) decPeriodTotalTransferIn += FECData.sqltransferin.Amount.Data;
					}
				}
			}
		}

		/// <summary>
		/// Works like GetTransfersIn for outgoing transfers, with the account type taken from the
		/// linked account row.
		/// </summary>
		public void GetTransfersOut()
		{
			decCycleTotalTransferOut = 0m;
			decPeriodTotalTransferOut = 0m;


			int itemp = 0;
			if (FECData.sqltransferout.dtable.Rows.Count > 0)
			{
				formDisclosure.SetProgress_Current("Transfer OUT Total", FECData.sqltransferout.dtable.Rows.Count);
				for (int i = 0; i < FECData.sqltransferout.dtable.Rows.Count; i++)
				{
					formDisclosure.GetProgress_Current();
					FECData.sqltransferout.GetData(i);
					itemp = FECData.sqltransferout.sqlaccount.AccountFecTypeId.Data;
					if (itemp == 1) // Federal Committee Type
					{
						decCycleTotalTransferOut += FECData.sqltransferout.Amount.Data;
						if (FECData.sqltransferout.Date.Data >= dtBeginPeriod) decPeriodTotalTransferOut += FECData.sqltransferout.Amount.Data;
					}
				}
			}
		}

		/// <summary>
		/// Creates one grid column per sqlform3x field in the order of the Col numbers in the
		/// headers, using plain columns for the identity, header and date fields and Format2
		/// columns for the money lines; sqlform3x must already have been assigned by PrepareTable.
		/// </summary>
		public override void PrepareGrid()
		{
			Datagridunit.SetCaptionText("Form 3X - Report of Receipts and Disbursements for other than an Authorized Committee");
			Datagridunit.CreateTextBoxColumn(sqlform3x.F3X_Identity, "ID", 30);
			Datagridunit.CreateTextBoxColumn(sqlform3x.F3X_RptId, "Rpt ID", 30);
			Datagridunit.CreateTextBoxColumn(sqlform3x.FormType, "Form Type [Col=1]", 80);
			Datagridunit.CreateTextBoxColumn(sqlform3x.FecNumber, "FEC Committee Id [Col=2]", 80);
			Datagridunit.CreateTextBoxColumn(sqlform3x.CommitteeName, "Committee Name [Col=3]", 100);
			Datagridunit.CreateTextBoxColumn(sqlform3x.ChangeOfAddress, "Address Change [Col=4]", 50);
			Datagridunit.CreateTextBoxColumn(sqlform3x.Street1, "Street 1 [Col=5]", 120);
			Datagridunit.CreateTextBoxColumn(sqlform3x.Street2, "Street 2 [Col=6]", 50);
			Datagridunit.CreateTextBoxColumn(sqlform3x.City, "City [Col=7]", 80);
			Datagridunit.CreateTextBoxColumn(sqlform3x.State, "State [Col=8]", 50);
			Datagridunit.CreateTextBoxColumn(sqlform3x.ZipCode, "Zip [Col=9]", 70);
			Datagridunit.CreateTextBoxColumn(sqlform3x.ReportCode, "Rpt Code [Col=10]", 80);
			Datagridunit.CreateTextBoxColumn(sqlform3x.ElectionCode, "Rpt PGI [Col=11]", 80);
			Datagridunit.CreateTextBoxColumn(sqlform3x.ElectionDate, "Election Date [Col=12]", 80);
			Datagridunit.CreateTextBoxColumn(sqlform3x.ElectionState, "Election State [Col=13]", 50);
			Datagridunit.CreateTextBoxColumn(sqlform3x.PeriodBeginDate, "Date From [Col=14]", 60);
			Datagridunit.CreateTextBoxColumn(sqlform3x.PeriodEndDate, "Date To [Col=15]", 60);
			Datagridunit.CreateTextBoxColumn(sqlform3x.QualifiedCommittee, "Qualified Committee [Col=16]", 80);
			Datagridunit.CreateTextBoxColumn(sqlform3x.TreasurerLastName, "Treasurer Last Name [Col=17]", 80);
			Datagridunit.CreateTextBoxColumn(sqlform3x.TreasurerFirstName, "Treasurer First Name [Col=18]", 80);
			Datagridunit.CreateTextBoxColumn(sqlform3x.TreasurerMiddleName, "Treasurer Middle Name [Col=19]", 50);
			Datagridunit.CreateTextBoxColumn(sqlform3x.TreasurerPrefix, "Treasurer Prefix [Col=20]", 50);
			Datagridunit.CreateTextBoxColumn(sqlform3x.TreasurerSuffix, "Treasurer Suffix [Col=21]", 50);
			Datagridunit.CreateTextBoxColumn(sqlform3x.DateSigned, "Date Signed [Col=22]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line06b_ColA_BeginningCashBalance, "6(b) Period Beginning Cash [Col=23]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line06c_ColA_TotalReceipts, "6(c) Period Total Receipts [Col=24]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line06d_ColA_SubTotal, "6(d) Period Subtotal [Col=25]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line07_ColA_TotalDisbursements, "7. Period Total Disbursements [Col=26]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line08_ColA_EndingCashBalance, "8. Ending Cash [Col=27]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line09_ColA_DebtsTo, "9. Debts to [Col=28]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line10_ColA_DebtsBy, "10. Debts by [Col=29]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line11ai_ColA_ItemizedContributionsFromIndividuals, "11(a)i Period Itemized Contributions [Col=30]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line11aii_ColA_UnitemizedContributionsFromIndividuals, "11(a)ii Period Unitemized Contributions [Col=31]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line11_ColA_TotalContributionsFromIndividuals, "11(a)iii Period Total Contributions [Col=32]", 80);

			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line11b_ColA_ContributionsFromPoliticalPartyCommittees, "11(b) Period Political Party Contributions [Col=33]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line11c_ColA_ContributionsFromOtherPoliticalCommittees, "11(c) Period Other Political Committee Contributions [Col=34]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line11d_ColA_TotalContributions, "11(d) Period Total Contributions [Col=35]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line12_ColA_TransfersFromAffiliatedAndOtherPartyCommittees, "12. Period Transfers In [Col=36]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line13_ColA_LoansReceived, "13. Period Loans Received [Col=37]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line14_ColA_LoanPaymentsReceived, "14. Period Loan Payments Received [Col=38]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line15_ColA_OffsetsToOperatingExpenditures, "15. Period Offsets to Operating Expenditures (Refunds) [Col=39]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line16_ColA_FederalContributionRefunds, "16. Period Refunds of Federal Contributions [Col=40]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line17_ColA_OtherFederalReceipts, "17. Period Other Federal Receipts (Dividends) [Col=41]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line18a_ColA_TransfersFromNonFederalAccountH3, "18(a) Period Transfers from Non-Federal Account (H3) [Col=42]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line18b_ColA_TransfersFromNonFederalAccountH5Levin, "18(b) Period Transfers from Non-Federal (Levin - H5) [Col=43]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line18c_ColA_TotalNonFederalTransfers, "18(c) Period Total Non-Federal Transfers (18a+18b) [Col=44]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line19_ColA_TotalReceipts, "19. Period Total Receipts [Col=45]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line20_ColA_TotalFederalReceipts, "20. Period Total Federal Receipts [Col=46]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line21ai_ColA_OperatingExpendituresFederalShare, "21(a)i Period Federal Share [Col=47]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line21aii_ColA_OperatingExpendituresNonFederalShare, "21(a)ii Period Non-Federal Share [Col=48]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line21b_ColA_OtherFederalOperatingExpenditures, "21(b) Period Other Federal Operating Expenditures [Col=49]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line21c_ColA_TotalOperatingExpenditures, "21(c) Period Total Operating Expenditures [Col=50]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line22_ColA_TransferToAffiliatedAndOtherPartyCommittees, "22. Period Transfers Out [Col=51]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line23_ColA_ContributionsToFederalCandidateCommittees, "23. Period Contributions to Federal Candidates/Committees [Col=52]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line24_ColA_IndependentExpenditures, "24. Period Independent Expenditures [Col=53]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line25_ColA_CoordinatedExpendituresMadeByPartyCommittees, "25. Period Coordinated Expenditures [Col=54]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line26_ColA_LoanRepaymentsMade, "26. Period Loan Repayments [Col=55]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line27_ColA_LoansMade, "27. Period Loans Made [Col=56]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line28a_ColA_ContributionRefundsToIndividuals, "28(a) Perod Refunds to individuals [Col=57]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line28b_ColA_ContributionRefundsToPoliticalPartyCommittees, "28(b) Period Refunds to political parties [Col=58]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line28c_ColA_ContributionRefundsToOtherPoliticalCommittees, "28(c) Period Refunds to other political committees [Col=59]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line28d_ColA_TotalContributionRefunds, "28(d) Period Total Refunds [Col=60]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line29_ColA_OtherDisbursements, "29. Period Other disbursements [Col=61]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line30ai_ColA_SharedFederalActivityH6FedShare, "30(a)i Period Shared Federal Activity (H6) Fed Share [Col=62]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line30aii_ColA_SharedFederalActivityH6NonFed, "30(a)ii Period Shared Federal Activity (H6) Non-Fed [Col=63]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line30b_ColA_NonAllocable100PctFedElectionActivity, "30(b) Period Non-Allocable 100% Fed Election Activity [Col=64]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line30c_ColA_TotalFederalElectionActivity, "30(c) Period Total Federal Election Activity [Col=65]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line31_ColA_TotalDisbursements, "31. Period Total Disbursements [Col=66]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line32_ColA_TotalFederalDisbursements, "32. Period Total Federal Disbursements [Col=67]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line33_ColA_TotalContributions, "33. Period Total Contributions [Col=68]", 80);

			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line34_ColA_TotalContributionRefunds, "34. Period Total Contribution Refunds [Col=69]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line35_ColA_NetContributions, "35. Period Net Contributions [Col=70]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line36_ColA_TotalFederalOperatingExpenditures, "36. Period Total Federal Operating Expenditures [Col=71]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line37_ColA_OffsetsToOperatingExpenditures, "37. Period Offsets to Operating Expenditures [Col=72]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line38_ColA_NetOperatingExpenditures, "38. Period Net Operating Expenditures [Col=73]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line6a_ColB_CashOnHandJan1, "6(a) Cycle Beginning Cash [Col=74]", 80);
			// YearForLine6a uses a plain column, unlike the money columns around it.
			Datagridunit.CreateTextBoxColumn(sqlform3x.YearForLine6a, "Year [Col=75]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line6c_ColB_TotalReceipts, "6(c) Cycle Total Receipts [Col=76]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line6d_ColB_Subtotal, "6(d) Cycle Subtotal [Col=77]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line07_ColB_TotalDisbursements, "7. Cycle Total Disbursements [Col=78]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line08_ColB_EndingCashBalance, "8. Closing Cash on Hand [Col=79]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line11ai_ColB_ItemizedContributionsFromIndividuals, "11(a)i Cycle Itemized Contributions [Col=80]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line11aii_ColB_UnitemizedContributionsFromIndividuals, "11(a)ii Cycle Unitemized Contributions [Col=81]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line11aiii_ColB_TotalContributionsFromIndividuals, "11(a)iii Cycle Total Contributions [Col=82]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line11b_ColB_ContributionsFromPoliticalPartyCommittees, "11(b) Cycle Political Party Committes [Col=83]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line11c_ColB_ContributionsFromOtherPoliticalCommittees, "11(c) Cycle Other Political Committees (PACs) [Col=84]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line11d_ColB_TotalContributions, "11(d) Cycle Total Contributions [Col=85]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line12_ColB_TransfersFromAffiliatedAndOtherPartyCommittees, "12. Cycle Transfer from Affiliated/ Other Party Committees [Col=86]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line13_ColB_LoansReceived, "13. Cycle All Loans Received [Col=87]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line14_ColB_LoanPaymentsReceived, "14. Cycle Loan Repayments Received [Col=88]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line15_ColB_OffsetsToOperatingExpenditures, "15. Cycle Offsets to Operating Expenditures (Refunds) [Col=89]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line16_ColB_RefundsOfFederalContributions, "16. Cycle Refunds of Federal Contributions [Col=90]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line17_ColB_OtherFederalReceipts, "17. Cycle Other Federal Receits (Dividends) [Col=91]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line18a_ColB_TransfersFromNonFederalAccountH3, "18(a) Cycle Transfers from Non-Federal Account (H3) [Col=92]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line18b_ColB_TransferFromNonFederalAccountH5Levin, "18(b) Cycle Transfers from Non-Federal (Levin - H5) [Col=93]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line18c_ColB_TotalNonFederalTransfers, "18(c) Cycle Total Non-Federal Transfers (18a+18b) [Col=94]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line19_ColB_TotalReceipts, "19. Cycle Total Receipts [Col=95]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line20_ColB_TotalFederalReceipts, "20. Cycle Total Federal Receipts [Col=96]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line21ai_ColB_OperatingExpendituresFederalShare, "21(a)i Cycle Federal Share [Col=97]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line21aii_ColB_OperatingExpendituresNonFederalShare, "21(a)ii Cycle Non-Federal Share [Col=98]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line21b_ColB_OtherFederalOperatingExpenditures, "21(b) Cycle Other Federal Operating Expenditures [Col=99]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line21c_ColB_TotalOperatingExpenditures, "21(c) Cycle Total Operating Expenditures [Col=100]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line22_ColB_TransfersToAffiliatedAndOtherPartyCommittees, "22. Cycle Transfer to Affiliated/ Other Party Committes [Col=101]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line23_ColB_ContributionsToFederalCandidateCommittees, "23. Cycle Contributions to Federal Candidates/ Committees [Col=102]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line24_ColB_IndependentExpenditures, "24. Cycle Independent Expenditures [Col=103]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line25_ColB_CoordinatedExpendituresMadeByPartyCommittees, "25. Cycle Coordinated Expenditures Made by Party Committees [Col=104]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line26_ColB_LoanRepaymentsMade, "26. Cycle Loan Repayments Made [Col=105]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line27_ColB_LoansMade, "27. Cycle Loans Made [Col=106]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line28a_ColB_ContributionRefundsToIndividuals, "28(a) Cycle Individuals/Persons [Col=107]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line28b_ColB_ContributionRefundsToPoliticalPartyCommittees, "28(b) Cycle Political Party Committees [Col=108]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line28c_ColB_ContributionRefundsToOtherPoliticalCommittees, "28(c) Cycle Other Political Committees [Col=109]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line28d_ColB_TotalContributionRefunds, "28(d) Cycle Total Contributions Refunds [Col=110]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line29_ColB_OtherDisbursements, "29. Cycle Other Disbursements [Col=111]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line30ai_ColB_SharedFederalActivityH6FedShare, "30(a)i Cycle Shared Federal Activity (H6) Fed Share [Col=112]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line30aii_ColB_SharedFederalActivityH6NonFed, "30(a)ii Cycle Shared Federal Activity (H6) Non-Fed [Col=113]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line30b_ColB_NonAllocable100PctFedElectionActivity, "30(b) Cycle Non-Allocable 100% Fed Election Activity [Col=114]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line30c_ColB_TotalFederalElectionActivity, "30(c) Cycle Total Federal Election Activity [Col=115]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line31_ColB_TotalDisbursements, "31. Cycle Total Disbursements [Col=116]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line32_TotalFederalDisbursements, "32. Cycle Total Federal Disbursements [Col=117]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line33_ColB_TotalContributions, "33. Cycle Total Contributions [Col=118]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line34_ColB_TotalContributionRefunds, "34. Cycle Total Contribution Refunds [Col=119]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line35_ColB_NetContributions, "35. Cycle Net Contributions [Col=120]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line36_ColB_TotalFederalOperatingExpenditures, "36. Cycle Total Federal Operating Expenditures [Col=121]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line37_ColB_OffsetsToOperatingExpenditures, "37. Cycle Offsets to Operating Expenditures [Col=122]", 80);
			Datagridunit.CreateTextBoxColumn_Format2(sqlform3x.Line38_ColB_NetOperatingExpenditures, "38. Cycle Net Operating Expenditures [Col=123]", 80);
			Datagridunit.Width = 515;
		}

		/// <summary>
		/// Adds a form-type text panel bound to sqlform3x.FormType and formDisclosure to the
		/// current layout's controls, then sets the panel width.
		/// </summary>
		public override void PreparePanel()
		{
			layout = Layout_Ext_GridPanel;
			TrlDesk_Panel_Fec_FormText_New formText = new TrlDesk_Panel_Fec_FormText_New(context, formDisclosure, sqlform3x.FormType, null);
			layout.CtrlsCurrent.Add(formText);

			base.SetPanelWidth(250);
		}

		/// <summary>
		/// Casts the base table to the Form 3X table type; if base.sqltable is some other type, the
		/// cast throws InvalidCastException.
		/// </summary>
		public override void PrepareTable()
		{
			sqlform3x = (TrlCore_SqlTable_FEC_Form3X)base.sqltable;
		}

		/// <summary>
		/// Returns true only for committee type ids 5 and 6 that are either already flagged in the
		/// user registry or answered Yes now. A Yes is saved, so later reports skip the dialog; a
		/// No is not saved, so the question comes back next time.
		/// </summary>
		public bool Qualifiedtest()
		{
			if (context.global.sqlcommitteeMaster.CommitteeTypeId.Data == 5 ||
				context.global.sqlcommitteeMaster.CommitteeTypeId.Data == 6)
			{
				if (ExtCore_User.GetRegistryBool(context, (int)TrlCore_Enum_Key.FEC_Report_QualifiedMultiCandidate, false))
					return true;

				DialogResult message = MessageBox.Show("Are you Qualified as MultiCandidate Committee.", "FEC Disclosure",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if (message == DialogResult.Yes)
				{
					ExtCore_User.SetRegistryBool(context, (int)TrlCore_Enum_Key.FEC_Report_QualifiedMultiCandidate, true);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Stores the disclosure report row; call it before Create_Report falls back to
		/// sqldisclosurereport and before ActionNew_SqlTable reads its RecordID.
		/// </summary>
		public void SpecifyAdditionalTables(TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport)
		{
			sqldisclosurereport = sqlfecdisclosurereport;
		}

		/// <summary>
		/// Used to filter-out to receiot non-level funds. 
		/// </summary>
		/// <param name="intId">Invoice Id</param>
		/// <returns></returns>
		public bool TestForNonLevinFunds(int intId)
		{
			// Clears the aggregate, then sums the Levin table's amounts for rows with this invoice
			// id. The account test reads the AccountTypeId field that GetExpenditures set for the
			// current expenditure, not a column of the scanned row, so when AccountTypeId is
			// anything other than 2 nothing is added and the method returns true.
			AggregateLevinAmount = 0m;
			for (int i = 0; i < sqilExpenditureLevin.dtable.Rows.Count; i++)
			{
				sqilExpenditureLevin.GetData(i);
				if (sqilExpenditureLevin.InvoiceId.Data == intId)
				{
					if (AccountTypeId == 2) AggregateLevinAmount += sqilExpenditureLevin.Amount.Data;//Non federal Levin
				}
			}
			// True means no positive Levin amount was found, and false means the sum is above
			// zero; for example, two matching rows of 30 and 20 with AccountTypeId 2 give 50 and
			// return false.
			if (AggregateLevinAmount > 0m) return false; else return true;//Non-Levin (Federal)
		}
		#endregion Actions

	}//End TrlDesk_GridPanel_Fec_FM3x
}
