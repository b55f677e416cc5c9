/*
 * Selects the loans dated within the disclosure period and, for each one, fills one SqlScheduleC1
 * row with lender, loan terms, collateral, pledged bank account and signer data. Generate calls
 * Get_Loans, which filters the SqlLoan rows, puts the lender name, city and state into private
 * fields, then calls GenerateDetail. GenerateDetail reads those fields together with the current
 * SqlLoan row and appends a row with CreateDataRow. The lookups against SqlScheduleC and
 * SqlAccount move those tables' current row as they scan. The base class later emits and saves the
 * rows built here.
 */
using System;
using System.Data;
using ExtCore;
using TrlCore;

namespace FecDisclosure
{
	public class FecScheduleC1_F3 : FecScheduleC1_Base
	{
		/// <summary>
		/// Get_Loans sets these for the current loan and GenerateDetail reads them; zipcode serves
		/// as scratch for both the lender and the account zip.
		/// </summary>
		private string BackRefTranID { get; set; }
		private string EntityType { get; set; }
		private string formType { get; set; }
		private string strCity { get; set; }
		private string strName { get; set; }
		private string strState { get; set; }
		private string zipcode { get; set; }

		public TrlCore_SqlTable_Voter sqlVoter { get; set; }

		/// <summary>
		/// Both constructors call GetLogonCommittee, and GenerateDetail later reads the filer
		/// number, treasurer and office sought from context.global.sqlcommitteeMaster.
		/// </summary>
		public FecScheduleC1_F3(TrlCore.TrlCore_Context context, FecForm3 fecform3) : base(context, fecform3)
		{
			context.global.GetLogonCommittee();
		}

		public FecScheduleC1_F3(TrlCore.TrlCore_Context context, FecForm3S_F3 fecform3s) : base(context, fecform3s)
		{
			context.global.GetLogonCommittee();
		}

		/// <summary>
		/// Builds the schedule's rows: PrepareTable first, then one row per qualifying loan through
		/// Get_Loans.
		/// </summary>
		public override void Generate()
		{
			PrepareTable();
			Get_Loans();
		}

		/// <summary>
		/// Expects SqlLoan to be on the current loan and formType, strName, strCity and strState to
		/// be already set by Get_Loans; it starts a fresh record with SqlInitialize and ends by
		/// appending it with CreateDataRow.
		/// </summary>
		public void GenerateDetail()
		{
			SqlScheduleC1.SqlInitialize();
			SqlScheduleC1.Include.Data = true;

			SqlScheduleC1.FormType.Text = formType;
			SqlScheduleC1.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
			// A missing filer number only adds a warning, and the row is still built.
			if (SqlScheduleC1.FecNumber.Text == "")
				FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Missing Required Filer Committee Id Number.", context.global.sqlcommitteeMaster);
			// For LoanId 42 the key is SC10-LN42, which gives TransactionId SC10-LN42-001 with
			// back reference SC10-LN42; when SqlScheduleC has no such id the back reference
			// becomes empty and the TransactionId is just -001.
			BackRefTranID = "SC10-LN" + SqlLoan.LoanId.Data.ToString();
			if (FindBackReferenceID(BackRefTranID) == false)
				BackRefTranID = "";
			SqlScheduleC1.TransactionId.Text = BackRefTranID + "-001";
			SqlScheduleC1.BackReferenceTransactionId.Text = BackRefTranID;

			SqlScheduleC1.LenderOrganizationName.Assign_Truncate(strName);
			SqlScheduleC1.LenderStreet1.Text = SqlLoan.sqllender.Street.Text;
			SqlScheduleC1.LenderStreet2.Text = SqlLoan.sqllender.Street2.Text;
			SqlScheduleC1.LenderCity.Assign_Truncate(strCity);
			SqlScheduleC1.LenderState.Text = strState;

			// Keeps only the first five characters, so 123456789 becomes 12345; shorter values
			// pass through unchanged.
			if (SqlLoan.sqllender.ZipCode.Text.Length > 5)
				zipcode = SqlLoan.sqllender.ZipCode.Text.Substring(0, 5);
			else
				zipcode = SqlLoan.sqllender.ZipCode.Text;
			SqlScheduleC1.LenderZipCode.Text = zipcode;

			SqlScheduleC1.LoanAmount.Data = SqlLoan.Amount.Data;
			SqlScheduleC1.LoanInterestRatePercent.Text = SqlLoan.InterestRate.Data.ToString();
			// Dates are written as yyyyMMdd digits parsed to an integer; the loan date serves as
			// both the incurred date and the date of the original loan.
			if (SqlLoan.Date.Data.ToString("yyyyMMdd") != "")
				SqlScheduleC1.LoanIncurredDate.Data = int.Parse(SqlLoan.Date.Data.ToString("yyyyMMdd"));
			if (SqlLoan.DateDue.Data.ToString("yyyyMMdd") != "")
				SqlScheduleC1.LoanDueDate.Text = SqlLoan.DateDue.Data.ToString("yyyyMMdd");
			if (SqlLoan.Restructured.Data == true)
				SqlScheduleC1.LoanRestructured.Text = "Y";
			else
				SqlScheduleC1.LoanRestructured.Text = "N";
			if (SqlLoan.Date.Data.ToString("yyyyMMdd") != "")
				SqlScheduleC1.DateOfOriginalLoan.Data = int.Parse(SqlLoan.Date.Data.ToString("yyyyMMdd"));

			if (SqlLoan.LineOfCredit.Data == true)
			{
				//
				// at this time we are not going to populate line 17 and 18 because they are a
				// financial mess at this moment
				//
				SqlScheduleC1.CreditAmountThisDraw.Data = decimal.Parse("0.00");
				SqlScheduleC1.TotalBalance.Data = decimal.Parse("0.00");
			}
			else
			{
				SqlScheduleC1.CreditAmountThisDraw.Data = decimal.Parse("0.00");
				SqlScheduleC1.TotalBalance.Data = decimal.Parse("0.00");
			}

			// Boolean loan flags become Y or N text.
			if (SqlLoan.Guarantors.Data == true)
				SqlScheduleC1.OthersLiable.Text = "Y";
			else
				SqlScheduleC1.OthersLiable.Text = "N";
			// Description, value and perfected interest are set only when traditional collateral
			// exists; otherwise they keep whatever SqlInitialize gave them.
			if (SqlLoan.LoanCollateralTraditional.Data == true)
			{
				SqlScheduleC1.CollateralProvided.Text = "Y";
				SqlScheduleC1.CollateralDescription.Text = SqlLoan.LoanCollateralTraditionalDescr.Text;
				SqlScheduleC1.CollateralValue.Data = SqlLoan.LoanCollateralTraditionalValue.Data;
				if (SqlLoan.LoanCollateralPerfectedInterest.Data == true)
					SqlScheduleC1.PerfectedInterest.Text = "Y";
				else
					SqlScheduleC1.PerfectedInterest.Text = "N";
			}
			else
				SqlScheduleC1.CollateralProvided.Text = "N";
			if (SqlLoan.LoanCollateralFutureReceipts.Data == true)
			{
				SqlScheduleC1.FutureIncome.Text = "Y";
				SqlScheduleC1.FutureIncomeDescription.Text = SqlLoan.LoanCollateralFutureReceiptsDescr.Text;
				SqlScheduleC1.EstimatedValue.Data = SqlLoan.LoanCollateralFutureReceiptsValue.Data;
				// The pledged account must be among the SqlAccount rows, or building stops with an
				// exception; on a match FindBankAccount leaves SqlAccount on that row, and the
				// account fields below read from it.
				if (FindBankAccount(SqlLoan.LoanCollateralAccountId.Data) == 0)
					throw new ExtCore.ExtCore_Exception("Resource Mismatch");
				if (SqlAccount.StartingBalanceDate.Data.ToString("yyyyMMdd") != "")
					SqlScheduleC1.DateAccountEstablished.Data = (int.Parse(SqlAccount.StartingBalanceDate.Data.ToString("yyyyMMdd")));
				SqlScheduleC1.AccountName.Assign_Truncate(SqlAccount.BankName.Text);
				SqlScheduleC1.AccountStreet1.Text = SqlAccount.AccountStreet.Text;

				// zipcode is reused here for the account and is cut to five characters like the
				// lender's.
				if (SqlAccount.AccountZipCode.Text.Length > 5)
					zipcode = SqlAccount.AccountZipCode.Text.Substring(0, 5);
				else
					zipcode = SqlAccount.AccountZipCode.Text;

				SqlScheduleC1.AccountCity.Assign_Truncate(SqlAccount.sqlzipcode_Account.City.Text);
				SqlScheduleC1.AccountState.Text = SqlAccount.sqlzipcode_Account.State.Text;
				SqlScheduleC1.AccountZipCode.Text = zipcode;
				// The authorization date is filled only for a committee whose office sought is
				// US_President.
				if (context.global.sqlcommitteeMaster.OfficeSought.Data == (int)TrlCore_Enum_Office.US_President)
					if (SqlAccount.PresidentialAuthDate.Data.ToString("yyyyMMdd") != "")
						SqlScheduleC1.AccountAuthorizationDate.Data = (int.Parse(SqlAccount.PresidentialAuthDate.Data.ToString("yyyyMMdd")));
			}
			else
				SqlScheduleC1.FutureIncome.Text = "N";

			SqlScheduleC1.BasisOfLoanDescription.Text = SqlLoan.Description.Text;

			// The treasurer is looked up as a contact by the committee's TreasurerContactId; a
			// SqlRead result of 0 is taken as found, and the authorized signer is then copied from
			// the treasurer with the title Treasurer.
			TrlCore_SqlTable_Voter sqltreasurer = new TrlCore_SqlTable_Voter(context);
			sqltreasurer.SelectColumn(sqltreasurer.FirstName);
			sqltreasurer.SelectColumn(sqltreasurer.LastName);
			sqltreasurer.SelectColumn(sqltreasurer.MiddleName);
			sqltreasurer.SelectColumn(sqltreasurer.Title);
			sqltreasurer.SelectColumn(sqltreasurer.Suffix);
			sqltreasurer.strWhere = sqltreasurer.ContactId.SqlColName + "=" + context.global.sqlcommitteeMaster.TreasurerContactId.Data.ToString();
			sqltreasurer.Conditional = true;
			if (sqltreasurer.SqlRead() == 0)
			{
				SqlScheduleC1.TreasurerLastName.Text = sqltreasurer.LastName.Text;
				if (SqlScheduleC1.TreasurerLastName.Text == "")
					FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Missing Required Last Name.", sqltreasurer);
				SqlScheduleC1.TreasurerFirstName.Text = sqltreasurer.FirstName.Text;
				if (SqlScheduleC1.TreasurerFirstName.Text == "")
					FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Missing Required First Name.", sqltreasurer);
				SqlScheduleC1.TreasurerMiddleName.Text = sqltreasurer.MiddleName.Text;
				SqlScheduleC1.TreasurerPrefix.Text = sqltreasurer.Title.Text;
				SqlScheduleC1.TreasurerSuffix.Text = sqltreasurer.Suffix.Text;

				SqlScheduleC1.AuthorizedLastName.Text = sqltreasurer.LastName.Text;
				SqlScheduleC1.AuthorizedFirstName.Text = sqltreasurer.FirstName.Text;
				SqlScheduleC1.AuthorizedMiddleName.Text = sqltreasurer.MiddleName.Text;
				SqlScheduleC1.AuthorizedPrefix.Text = sqltreasurer.Title.Text;
				SqlScheduleC1.AuthorizedSuffix.Text = sqltreasurer.Suffix.Text;
				SqlScheduleC1.AuthorizedTitle.Text = "Treasurer";
			}
			else
			{
				string str1;
				string str2;
				string str3;
				string str4;
				string str5;
				str1 = "";
				str2 = "";
				str3 = "";
				str4 = "";
				str5 = "";
				// With no contact row the free-text TreasurerName is split; judging by how the
				// results are used, the ref arguments receive prefix, first, middle, last and
				// suffix in that order.
				ExtCore.ExtCore_Util.ExtractNameParts(context, context.global.sqlcommitteeMaster.TreasurerName.Text, ref str5, ref str2, ref str3, ref str4, ref str1);
				SqlScheduleC1.TreasurerLastName.Assign_Truncate(str4);
				if (SqlScheduleC1.TreasurerLastName.Text == "")
					FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Missing Required Treasure Last Name.", context.global.sqlcommitteeMaster);
				SqlScheduleC1.TreasurerFirstName.Assign_Truncate(str2);
				if (SqlScheduleC1.TreasurerFirstName.Text == "")
					FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Missing Required Treasure First Name.", context.global.sqlcommitteeMaster);
				SqlScheduleC1.TreasurerMiddleName.Assign_Truncate(str3);
				SqlScheduleC1.TreasurerPrefix.Assign_Truncate(str5);
				SqlScheduleC1.TreasurerSuffix.Assign_Truncate(str1);

				SqlScheduleC1.AuthorizedLastName.Assign_Truncate(str4);
				if (SqlScheduleC1.AuthorizedLastName.Text == "")
					FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Missing Required Authorized Last Name.", context.global.sqlcommitteeMaster);
				SqlScheduleC1.AuthorizedFirstName.Assign_Truncate(str2);
				if (SqlScheduleC1.AuthorizedFirstName.Text == "")
					FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Missing Required Authorized First Name.", context.global.sqlcommitteeMaster);
				SqlScheduleC1.AuthorizedMiddleName.Assign_Truncate(str3);
				SqlScheduleC1.AuthorizedPrefix.Assign_Truncate(str5);
				SqlScheduleC1.AuthorizedSuffix.Assign_Truncate(str1);
				SqlScheduleC1.AuthorizedTitle.Text = "Treasurer";
			}
			// Both signature dates are set to the loan date.
			if (SqlLoan.Date.Data.ToString("yyyyMMdd") != "")
				SqlScheduleC1.DateSignedByTreasurer.Data = (int.Parse(SqlLoan.Date.Data.ToString("yyyyMMdd")));
			if (SqlLoan.Date.Data.ToString("yyyyMMdd") != "")
				SqlScheduleC1.DateSignedByAuthorized.Data = (int.Parse(SqlLoan.Date.Data.ToString("yyyyMMdd")));
			// Appends the filled record as a new row of the SqlScheduleC1 table, which GetFecText
			// and Save later walk.
			SqlScheduleC1.CreateDataRow();
		}

		/// <summary>
		/// Returns true if any SqlScheduleC row has this TransactionId, and false for an empty
		/// table; the loop checks every row without stopping, so SqlScheduleC ends on its last row,
		/// not on the match.
		/// </summary>
		public bool FindBackReferenceID(string str)
		{
			bool brval = false;
			for (int i1 = 0; i1 < SqlScheduleC.dtable.Rows.Count; i1++)
			{
				SqlScheduleC.GetData(i1);
				if (SqlScheduleC.TransactionId.Text == str)
					brval = true;
			}
			return brval;
		}

		/// <summary>
		/// Returns the id when found and 0 otherwise, so an account whose id is 0 reads as not
		/// found; on a match SqlAccount stays loaded with that row.
		/// </summary>
		public int FindBankAccount(int intId)
		{
			for (int i1 = 0; i1 < SqlAccount.dtable.Rows.Count; i1++)
			{
				SqlAccount.GetData(i1);
				if (intId == SqlAccount.AccountId.Data)
					return (SqlAccount.AccountId.Data);
			}
			return (0);
		}

		public void Get_Loans()
		{
			// When there are no loans the loop and the progress setup are both skipped.
			if (SqlLoan.dtable.Rows.Count > 0)
			{
				FecReport.SetProgress_Current("New Loans", SqlLoan.dtable.Rows.Count);
				for (int i1 = 0; i1 < SqlLoan.dtable.Rows.Count; i1++)
				{
					FecReport.GetProgress_Current();
					SqlLoan.GetData(i1);
					// Creditors of type CAN are kept only for bank loans, so the CAN case below is
					// reached only for bank loans.
					if ((SqlLoan.sqllender.CreditorTypeCode.Text == "CAN") && (SqlLoan.BankLoan.Data == false))
						continue;
					// Memo loans and loans dated before PeriodStartDate or after PeriodEndDate are
					// skipped; the bounds are inclusive, so a loan dated on either edge is kept.
					if ((SqlLoan.FECMemoFlag.Data == true) || (SqlLoan.Date.Data < SqlDisc.PeriodStartDate.Data) || (SqlLoan.Date.Data > SqlDisc.PeriodEndDate.Data))
						continue;

					formType = "SC1/10";
					strCity = SqlLoan.sqllender.sqlzipcode.City.Text;
					strState = SqlLoan.sqllender.sqlzipcode.State.Text;
					// The creditor type chooses the lender name: the personal name for CAN, the
					// company name first for ICV and UCV, and the personal name first for OTH and
					// EMP.
					switch (SqlLoan.sqllender.CreditorTypeCode.Text)
					{
						case "CAN":
						{
							EntityType = "CAN";
							strName = SqlLoan.sqllender.FirstName.Text + " " + SqlLoan.sqllender.LastName.Text;
						}
						break;
						case "ICV":
						case "UCV":
						{
							EntityType = "ORG";
							strName = SqlLoan.sqllender.CompanyName.Text;
							if (strName.Length < 1)
								strName = SqlLoan.sqllender.FirstName.Text + " " + SqlLoan.sqllender.LastName.Text;
						}
						break;
						case "OTH":
						case "EMP":			//  DON'T know what EMP creditor type is.
						{
							EntityType = "IND";
							strName = SqlLoan.sqllender.FirstName.Text + " " + SqlLoan.sqllender.LastName.Text;
							if (strName.Length < 1)
								strName = SqlLoan.sqllender.CompanyName.Text;
						}
						break;
						// An unknown type only adds a warning; strName and EntityType keep
						// whatever they last held, and GenerateDetail still runs.
						default:
							FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc(), formType, "Error: Creditor Type Code not set. Please verify lender", SqlLoan.sqllender);
							break;
					}
					GenerateDetail();
				}
			}
		}
	}
}
