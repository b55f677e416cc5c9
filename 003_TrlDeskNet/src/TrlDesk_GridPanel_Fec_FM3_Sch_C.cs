/*
 * Builds Schedule C loan rows for a disclosure report from the loan records held in FECData.
 * Create_Report runs Get_Loans, which walks every loan row, drops loans that fall outside the
 * reporting rules, works out payments, balance, form type and lender naming into instance fields,
 * and then calls the inherited ActionNew for each remaining loan. ActionNew_SqlTable copies those
 * instance fields and the current loan row into sqlschc, so they must be set for the same loan
 * before it runs. PrepareTable must bind sqlschc, and SpecifyAdditionalTables must supply the
 * disclosure report, before any row is filled.
 */
using System;
using System.Data;
using System.Windows.Forms;

using TrlCore;
using ExtCore;
using ExtDeskNet;
using System.Web;

namespace TrlDeskNet
{
	public class TrlDesk_GridPanel_Fec_FM3_Sch_C : TrlDesk_GridPanel_Fec
	{
		/// <summary>
		/// Set by Get_LoanBalance for the current loan: true when the loan is dated before the
		/// period start and had a zero balance at that start, which makes Get_Loans skip it.
		/// </summary>
		bool flgPaidBeforePeriod = false;
		decimal decLoanBalance, decLoanPayments;
		/// <summary>
		/// Per-loan values set in Get_Loans and read by ActionNew_SqlTable; between loans they keep
		/// the previous loan's values until overwritten.
		/// </summary>
		string FECEntityType, formType, strCity, strLenderFirstName, strLenderLastName, strLenderOrgName, strState;
		public TrlDesk_Card_Disclosure_Data_FEC FECData;
		public TrlDesk_Card_Disclosure_FEC formDisclosure;
		public TrlDesk_Compact_Disclosure_FEC formCompact;
		
		public TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport;
		public TrlCore_SqlTable_FEC_ScheduleC sqlschc;


		public TrlDesk_GridPanel_Fec_FM3_Sch_C(TrlCore_Context context)
			: base(context)
		{
			// Rows are generated from loans rather than entered by hand, so the New and Delete
			// buttons are hidden and the summary grid and include column are shown.
			DeleteMessage = "No message should show up";
			ShowSummaryGrid = true;
			ShowIncludeColumn = true;
			ShowButtonNew = false;
			ShowButtonDelete = false;
			context.global.GetLogonCommittee();
		}

		/// <summary>
		/// No edit step follows a new row; returning 0 lets the inherited flow continue without
		/// user input.
		/// </summary>
		public override int ActionNew_Edit()
		{
			int iResult = 0;
			return iResult;
		}
		public override void ActionNew_Panel()
		{
		}
		public override void ActionNew_SqlTable()
		{
			int iResult;

			TrlCore_SqlTable_Lender sqlLender = new TrlCore_SqlTable_Lender(context,true);
			sqlschc.Include.Data = true;
			sqlschc.SC_RptId.Data = sqldisclosurereport.RecordID;
			sqlschc.FormType.Text = formType;
			sqlschc.FecCommitteeId.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
			sqlschc.EntityType.Text = FECEntityType;
			
			sqlschc.LenderOrganizationName.Assign_Truncate(strLenderOrgName);
			sqlschc.LenderLastName.Text = strLenderLastName;
			sqlschc.LenderFirstName.Text = strLenderFirstName;
			sqlschc.LenderMiddleName.Text = "";
			sqlschc.LenderPrefix.Text = "";
			sqlschc.LenderSuffix.Text = "";
			sqlschc.LenderStreet.Text = FECData.sqlloan.sqllender.Street.Text;
			sqlschc.LenderStreet2.Text = FECData.sqlloan.sqllender.Street2.Text;
			sqlschc.LenderCity.Assign_Truncate(strCity);
			sqlschc.LenderState.Text = strState;
			String strZ;
			// Only the first five characters of the lender's zip are kept, so "12345-6789" becomes
			// "12345".
			if (FECData.sqlloan.sqllender.ZipCode.Text.Length > 5) strZ = FECData.sqlloan.sqllender.ZipCode.Text.Substring(0, 5); else strZ = FECData.sqlloan.sqllender.ZipCode.Text;
			sqlschc.LenderZipCode.Text = strZ;

			
			String strEC  = FECData.sqlelection.GetElectionCode(FECData.sqlloan.ElectionId.Data);
			
			sqlschc.ElectionCode.Text = strEC;
			sqlschc.ElectionDescription.Text = "";
			// The election description is filled only for codes starting with "S"; every other
			// code leaves it empty.
			if (strEC.StartsWith("S")) {
				sqlschc.ElectionDescription.Text = FECData.sqlloan.sqlelection.ElectionName.Text;
			}
			sqlschc.LoanAmount.Data = FECData.sqlloan.Amount.Data;
			// Memo loans report zero payments and zero balance whatever the loan row holds.
			if (FECData.sqlloan.FECMemoFlag.Data) {
				sqlschc.LoanPayments.Data = 0m;
				sqlschc.LoanBalance.Data = 0m;
			} else {
				sqlschc.LoanPayments.Data = decLoanPayments;
				sqlschc.LoanBalance.Data = decLoanBalance;
			}
			if (FECData.sqlloan.Date.Data.ToString("yyyyMMdd") != "")
				sqlschc.LoanDate.Data = Int32.Parse(FECData.sqlloan.Date.Data.ToString("yyyyMMdd"));
			sqlschc.LoanDueDate.Text = FECData.sqlloan.DateDue.Data.ToString("yyyyMMdd");
			sqlschc.LoanInterestRate.Text = FECData.sqlloan.InterestRate.Data.ToString();
			// Any one of the three collateral flags marks the loan as secured; only when all are
			// false is it "N".
			if (FECData.sqlloan.LoanCollateralTraditional.Data) sqlschc.Secured.Text = "Y";
			else if (FECData.sqlloan.LoanCollateralFutureReceipts.Data) sqlschc.Secured.Text = "Y";
			else if (FECData.sqlloan.LoanCollateralOther.Data) sqlschc.Secured.Text = "Y";
			else sqlschc.Secured.Text = "N";
			
			// The creditor type code is read through a separate lender table by LenderId, and
			// codes CAN, EMP and OTH mark the loan as personal funds.
			String strCTC = sqlLender.GetCreditorTypeCode(FECData.sqlloan.LenderId.Data);
			if ((strCTC == "CAN") || (strCTC =="EMP") || strCTC=="OTH") sqlschc.PersonalFunds.Text = "Y"; else sqlschc.PersonalFunds.Text = "N";
			// A non-candidate lender gets its filer id recorded; a candidate lender instead gets
			// the committee's candidate identity, office, state and district.
			if (FECEntityType != "CAN") {
				sqlschc.LenderFecCommitteeId.Text = FECData.sqlloan.sqllender.EntityFilerId.Text;
			}
			else {
				sqlschc.LenderCandidateFecId.Text = context.global.sqlcommitteeMaster.CandidateFECNumber.Text;

				TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);
				sqlvoter.SelectColumn(sqlvoter.FirstName);
				sqlvoter.SelectColumn(sqlvoter.LastName);
				sqlvoter.SelectColumn(sqlvoter.MiddleName);
				sqlvoter.SelectColumn(sqlvoter.Title);
				sqlvoter.SelectColumn(sqlvoter.Suffix);
				sqlvoter.strWhere = sqlvoter.ContactId.SqlColName + "=" + context.global.sqlcommitteeMaster.CandidateContactId.Data.ToString();
				sqlvoter.Conditional = true;
				iResult = sqlvoter.SqlRead();
				// A result of 0 is taken as the voter row being found; otherwise the candidate
				// name on the committee master is split into prefix, first, middle, last and
				// suffix.
				if (iResult == 0) {
					sqlschc.LenderCandidateLastName.Text = sqlvoter.LastName.Text;
					sqlschc.LenderCandidateFirstName.Text = sqlvoter.FirstName.Text;
					sqlschc.LenderCandidateMiddleName.Text = sqlvoter.MiddleName.Text;
					sqlschc.LenderCandidatePrefix.Text = sqlvoter.Title.Text;
					sqlschc.LenderCandidateSuffix.Text = sqlvoter.Suffix.Text;
				}
				else
				{
					string strPrefix = "", strFirst = "", strMiddle = "", strLast = "", strSuffix = "";
					ExtCore_Util.ExtractNameParts(context, context.global.sqlcommitteeMaster.CandidateName.Text, ref strPrefix, ref strFirst, ref strMiddle, ref strLast, ref strSuffix);
					sqlschc.LenderCandidateLastName.Assign_Truncate(strLast);
					sqlschc.LenderCandidateFirstName.Assign_Truncate(strFirst);
					sqlschc.LenderCandidateMiddleName.Assign_Truncate(strMiddle);
					sqlschc.LenderCandidatePrefix.Assign_Truncate(strPrefix);
					sqlschc.LenderCandidateSuffix.Assign_Truncate(strSuffix);
				}
				// Office sought maps to a one-letter code; any value not listed leaves the office
				// empty.
				switch (context.global.sqlcommitteeMaster.OfficeSought.Data) {
					case 10526:	//president
						sqlschc.LenderCandidateOffice.Text = "P";
						break;
					case 10519: //house
						sqlschc.LenderCandidateOffice.Text = "H";
						break;
					case 10518://senate
						sqlschc.LenderCandidateOffice.Text = "S";
						break;
					default:
						sqlschc.LenderCandidateOffice.Text = "";
						break;
				}
				sqlschc.LenderCandidateState.Text = context.global.sqlcommitteeMaster.JurisdictionState.Text;
				// The district is parsed only when present; Int32.Parse throws on non-numeric
				// text.
				if (context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
					sqlschc.LenderCandidateDistrict.Data = Int32.Parse(context.global.sqlcommitteeMaster.JurisdictionCD.Text);
			}
			// The transaction id ties the row to its loan, so LoanId 42 gives "SC10-LN42".
			sqlschc.TransactionId.Text = "SC10-LN" + FECData.sqlloan.LoanId.Data.ToString();
			// For SC/10 and SC/12 the receipt line defaults to 13B and becomes 13A when the lender
			// is the candidate or a guaranteed loan has the candidate as guarantor; SC/9 rows get
			// no receipt line here.
			if (formType == "SC/10" || formType == "SC/12") {
				sqlschc.ReceiptLineNumber.Text = "13B";
				if (FECEntityType == "CAN") sqlschc.ReceiptLineNumber.Text = "13A";
				else if (FECData.sqlloan.Guarantors.Data) {
					bool flgLenderGuaranteed = FECData.sqlloanguarantee.FindifCandidateGuaranteed(FECData.sqlloan.LoanId.Data);
					if (flgLenderGuaranteed) sqlschc.ReceiptLineNumber.Text = "13A";
				}
			}
			
			// Only memo loans get memo code "X"; other loans leave it as it stands.
			if (FECData.sqlloan.FECMemoFlag.Data) sqlschc.MemoCode.Text = "X";
			sqlschc.MemoText.Assign_Truncate(FECData.sqlloan.MemoText.Text);
				
		}
		/// <summary>
		/// Loans must be turned into rows before the summary grid totals are calculated.
		/// </summary>
		public void Create_Report()
		{
			Get_Loans();
			Datagridunit.PrepareSummaryGrid_Calculate();
		}
		/// <summary>
		/// Reads the loan row most recently loaded by GetData, so it must run after that call.
		/// </summary>
		public void Get_LoanBalance() {
			flgPaidBeforePeriod = false;
			if (FECData.sqlloan.Date.Data < FECData.dtBeginPeriod) {
				if (FECData.sqlloan.BalanceAtPeriodStart.Data == 0m) flgPaidBeforePeriod = true;
			}
			decLoanPayments = FECData.sqlloan.PrincipalPaidThruPeriodEnd.Data;
			decLoanBalance = FECData.sqlloan.BalanceAtPeriodEnd.Data;
		}
		public void Get_Loans()
		{
			if (FECData.sqlloan.dtable.Rows.Count > 0)
			{
				// Each loan row is loaded into sqlloan by GetData(i) and ticks the progress
				// counter on the disclosure form.
				formDisclosure.SetProgress_Current("New Loans", FECData.sqlloan.dtable.Rows.Count);
				for (int i = 0; i < FECData.sqlloan.dtable.Rows.Count; i++) {
					formDisclosure.GetProgress_Current();
					FECData.sqlloan.GetData(i);
					// Memo loans dated before the period start are skipped.
					if (FECData.sqlloan.FECMemoFlag.Data && FECData.sqlloan.Date.Data < FECData.dtBeginPeriod) {
					} else { 
					Get_LoanBalance();
					if (flgPaidBeforePeriod) {
					} else {
						// A loan with zero amount, zero balance and zero payments produces no row.
						if ((FECData.sqlloan.Amount.Data == 0m) && (decLoanBalance == 0m) && (decLoanPayments == 0m)) continue;

						// Loans dated after the period end produce no row.
						if (FECData.sqlloan.Date.Data <= FECData.dtEndingPeriod)
						{
							strCity = FECData.sqlloan.sqllender.City.Text;
							strState = FECData.sqlloan.sqllender.State.Text;

							// A negative end balance selects SC/9, otherwise SC/10; a balance of
							// -100 gives SC/9 and 0 gives SC/10.
							if (decLoanBalance < 0m) formType = "SC/9"; else formType = "SC/10";
							// The creditor type code decides whether the lender is filed as
							// candidate, organisation or individual, and which name fields carry
							// its name.
							switch (FECData.sqlloan.sqllender.CreditorTypeCode.Text) {
								case "CAN":
									FECEntityType = "CAN";
									strLenderOrgName = "";
									strLenderFirstName = FECData.sqlloan.sqllender.FirstName.Text;
									strLenderLastName = FECData.sqlloan.sqllender.LastName.Text;
									break;
								case "ICV":
								case "UCV":
									FECEntityType = "ORG";
									strLenderOrgName = FECData.sqlloan.sqllender.CompanyName.Text;
									// An organisation lender with no company name falls back to
									// first and last name joined by a space.
									if (strLenderOrgName.Length < 1) strLenderOrgName = FECData.sqlloan.sqllender.FirstName.Text + " " + FECData.sqlloan.sqllender.LastName.Text;
									strLenderFirstName = "";
									strLenderLastName = "";
									break;
								case "OTH":
								case "EMP":
									FECEntityType = "IND";
									strLenderOrgName = "";
									strLenderFirstName = FECData.sqlloan.sqllender.FirstName.Text;
									strLenderLastName = FECData.sqlloan.sqllender.LastName.Text;
									if (strLenderOrgName.Length > 1) {
										strLenderOrgName = FECData.sqlloan.sqllender.CompanyName.Text;
										strLenderFirstName = "";
										strLenderLastName = "";
									}
									break;
								default:
									formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Error: Creditor Type Code not set. Please verify lender", FECData.sqlloan.sqllender);
									break;
							}
							ActionNew();
						}
					}
				}
				}
			}
		}
		public override void PrepareGrid() {
			PrepareGrid_Schedule_C(sqlschc);
		}
		public override void PreparePanel()
		{
			
			// The side panel shows form text for the selected row's form type and transaction id.
			Layout_Ext_GridPanel.CtrlsCurrent.Add(new TrlDesk_Panel_Fec_FormText_New(context, formDisclosure, sqlschc.FormType, sqlschc.TransactionId));
			SetPanelWidth(250);
		}
		public override void PrepareTable()
		{
			// Binds the base table as the Schedule C table; the cast throws if the base table is
			// of another type.
			sqlschc = (TrlCore_SqlTable_FEC_ScheduleC)sqltable;
		}
		/// <summary>
		/// The report's RecordID becomes each row's report id, so this must be called before
		/// Create_Report.
		/// </summary>
		public void SpecifyAdditionalTables(TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport)
		{
			sqldisclosurereport = sqlfecdisclosurereport;
		}
	}
}
