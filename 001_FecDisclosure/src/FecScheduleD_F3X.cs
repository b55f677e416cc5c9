/*
 * Turns each row of the loaded invoice table into at most one FEC Schedule D debt record: SD10
 * when none of the carried balances is negative, SD9 when any of them is. Get_Invoices drives the
 * loop. It resets the per-invoice state and skips invoices dated after the period end, paid
 * zero-amount invoices and returned checks. It then works out city, state, entity type, amounts
 * and candidate data into private properties, and GenerateDetail passes control to the SD9 or SD10
 * builder. Those builders read the shared properties and the current SqlInvoice row, fill
 * SqlScheduleD and add it with CreateDataRow.
 */
using System;
using System.Data;

namespace FecDisclosure
{
	public class FecScheduleD_F3X : FecScheduleD_Base
	{
		/// <summary>
		/// Per-invoice values set by Get_Invoices and read by the SD9 and SD10 builders; the string
		/// ones are cleared by ResetVariables at the start of each invoice.
		/// </summary>
		string strCity { get; set; }
		string strEntityType { get; set; }
		/// <summary>
		/// Candidate details start empty and are filled only when an invoice with a non-zero
		/// balance carries a positive CandidateXId.
		/// </summary>
		string strFecCandidateDistrict { get; set; } = "";
		string strFecCandidateID { get; set; } = "";
		string strFecCandidateName { get; set; } = "";
		string strFecCandidateOffice { get; set; } = "";
		string strFecCandidateState { get; set; } = "";
		string strFecCommitteeID { get; set; } = "";
		string strName { get; set; }
		string strState { get; set; }
		string strZipCode { get; set; }

		/// <summary>
		/// Amounts for the current invoice: zeroed at the top of each loop pass, set by
		/// FigureInvoiceNumbers, and possibly sign-flipped by ActionNew_SqlTable_Invoices_SD9
		/// before they are copied into the record.
		/// </summary>
		decimal decBeginningPeriodBalance { get; set; }
		decimal decIncurredThisPeriod { get; set; }
		decimal decOutstandingCloseofPeriod { get; set; }
		decimal decPaymentsThisPeriod { get; set; }

		/// <summary>
		/// Set to "SD9" or "SD10" once Get_Invoices has classified the invoice; GenerateDetail
		/// dispatches on it and most warnings use it as their form label.
		/// </summary>
		string formType { get; set; }
		/// <summary>
		/// Transaction id in the form "SD10-INV" or "SD9-INV" followed by the invoice id, e.g.
		/// "SD9-INV42" for invoice 42.
		/// </summary>
		string strTranID { get; set; }

		/// <summary>
		/// Requests the logon committee from the global context at construction, ahead of the
		/// builders that copy sqlcommitteeMaster.FECNumber into each record.
		/// </summary>
		public FecScheduleD_F3X(TrlCore.TrlCore_Context context, FecForm3X fecform3x)
				: base(context, fecform3x)
		{
			context.global.GetLogonCommittee();
		}

		/// <summary>
		/// Generation is driven entirely by invoices; every record comes from Get_Invoices.
		/// </summary>
		public override void Generate()
		{
			Get_Invoices();
		}

		/// <summary>
		/// Any formType other than SD9 or SD10, including the empty string left by ResetVariables,
		/// produces no record.
		/// </summary>
		public void GenerateDetail()
		{
			switch (formType)
			{
				case "SD9":
					ActionNew_SqlTable_Invoices_SD9();
					break;
				case "SD10":
					ActionNew_SqlTable_Invoices_SD10();
					break;
			}
		}

		/// <summary>
		/// Builds one SD10 record from the current invoice and the values Get_Invoices prepared,
		/// leaving all amounts unchanged.
		/// </summary>
		public void ActionNew_SqlTable_Invoices_SD10()
		{
			SqlScheduleD.SqlInitialize();
			SqlScheduleD.Include.Data = true;
			SqlScheduleD.FormType.Text = "SD10";
			SqlScheduleD.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;

			// A missing committee number only adds a warning; the record is still created.
			if (SqlScheduleD.FecNumber.Text == "")
			{
				FecReport.AddWarning(
					ExtCore.ExtCore_Debug.GetSourceLoc(),
					formType,
					"Missing Required Filer Committee Id Number.",
					context.global.sqlcommitteeMaster);
			}

			SqlScheduleD.EntityType.Text = strEntityType;
			// Any entity type other than IND or CAN is written as an organization name; IND and
			// CAN use last and first names instead.
			if (strEntityType != "IND" && strEntityType != "CAN")
			{
				// A blank or whitespace-only company name is reported, but the record is still
				// built with it.
				if (SqlInvoice.sqlpayee.CompanyName.Text.Trim() == "")
				{
					FecReport.AddWarning(
						ExtCore.ExtCore_Debug.GetSourceLoc(),
						"FM3x Sch_D",
						"Error: Payee company name is required",
						SqlInvoice.sqlpayee);
				}
				// When Assign_Truncate returns true, a truncation warning is added; the same
				// pattern repeats for every name and address field below.
				if (SqlScheduleD.CreditorOrganizationName.Assign_Truncate(SqlInvoice.sqlpayee.CompanyName.Text))
				{
					FecReport.AddWarning(
						ExtCore.ExtCore_Debug.GetSourceLoc(),
						formType,
						"Warning: Payee company name truncated",
						SqlInvoice.sqlpayee);
				}
			}
			else
			{
				if (SqlScheduleD.CreditorLastName.Assign_Truncate(SqlInvoice.sqlpayee.LastName.Text))
				{
					FecReport.AddWarning(
						ExtCore.ExtCore_Debug.GetSourceLoc(),
						formType,
						"Warning: Payee last name truncated",
						SqlInvoice.sqlpayee);
				}
				if (SqlScheduleD.CreditorFirstName.Assign_Truncate(SqlInvoice.sqlpayee.FirstName.Text))
				{
					FecReport.AddWarning(
						ExtCore.ExtCore_Debug.GetSourceLoc(),
						formType,
						"Warning: Payee first name truncated",
						SqlInvoice.sqlpayee);
				}
			}
			// Middle name, prefix and suffix are always written empty.
			SqlScheduleD.CreditorMiddleName.Text = "";
			SqlScheduleD.CreditorPrefix.Text = "";
			SqlScheduleD.CreditorSuffix.Text = "";

			if (SqlScheduleD.CreditorStreet1.Assign_Truncate(SqlInvoice.sqlpayee.Street.Text))
			{
				FecReport.AddWarning(
					ExtCore.ExtCore_Debug.GetSourceLoc(),
					formType,
					"Warning: Payee Street truncated",
					SqlInvoice.sqlpayee);
			}
			if (SqlScheduleD.CreditorStreet2.Assign_Truncate(SqlInvoice.sqlpayee.Street2.Text))
			{
				FecReport.AddWarning(
					ExtCore.ExtCore_Debug.GetSourceLoc(),
					formType,
					"Warning: Payee Street2 truncated",
					SqlInvoice.sqlpayee);
			}
			// City comes from strCity, which Get_Invoices may have taken from the zip code join
			// when the payee city was blank.
			if (SqlScheduleD.CreditorCity.Assign_Truncate(strCity))
			{
				FecReport.AddWarning(
					ExtCore.ExtCore_Debug.GetSourceLoc(),
					formType,
					"Warning: Payee city truncated",
					SqlInvoice.sqlpayee);
			}
			SqlScheduleD.CreditorState.Text = strState;
			// Only the first five characters of the zip code are kept, so "12345-6789" becomes
			// "12345"; shorter values pass through unchanged.
			if (SqlInvoice.sqlpayee.ZipCode.Text.Length > 5)
				strZipCode = SqlInvoice.sqlpayee.ZipCode.Text.Substring(0, 5);
			else
				strZipCode = SqlInvoice.sqlpayee.ZipCode.Text;
			SqlScheduleD.CreditorZipCode.Text = strZipCode;

			string strDescription;
			// The description is "Invoice: ", the invoice description, a space and the FEC
			// expenditure category text, cut to 40 characters; "Invoice: " uses 9 of them, leaving
			// 31 for the rest.
			strDescription = "Invoice: " + SqlInvoice.Description.Text + " ";
			strDescription += SqlInvoice.sqlexpenditurecategory.ExpenditureCategoryFECDescription.Text;
			if (strDescription.Length > 40)
				strDescription = strDescription.Substring(0, 40);
			SqlScheduleD.Description.Text = strDescription;

			// Balances are copied as Get_Invoices computed them; SD10 is chosen only when none of
			// payments, beginning or end balance is negative.
			SqlScheduleD.PeriodBeginBalance.Data = decBeginningPeriodBalance;
			SqlScheduleD.IncurredThisPeriod.Data = decIncurredThisPeriod;
			SqlScheduleD.PaymentsThisPeriod.Data = decPaymentsThisPeriod;
			SqlScheduleD.PeriodEndBalance.Data = decOutstandingCloseofPeriod;
			SqlScheduleD.TransactionId.Text = strTranID;
			SqlScheduleD.CreateDataRow();
		}

		/// <summary>
		/// Builds one SD9 record; unlike SD10, it first rewrites the amounts so that negative
		/// balances are reported as positive numbers.
		/// </summary>
		public void ActionNew_SqlTable_Invoices_SD9()
		{
			SqlScheduleD.SqlInitialize();
			SqlScheduleD.Include.Data = true;
			SqlScheduleD.FormType.Text = "SD9";

			// The end balance is made non-negative first, e.g. -150 becomes 150.
			if (decOutstandingCloseofPeriod <= 0)
				decOutstandingCloseofPeriod = -decOutstandingCloseofPeriod;

			// With no opening balance, the whole end balance counts as incurred this period and
			// payments are zeroed: beginning 0 and end -150 give incurred 150 and payments 0.
			if (decBeginningPeriodBalance == 0)
			{
				decIncurredThisPeriod = decOutstandingCloseofPeriod;
				decPaymentsThisPeriod = 0;
			}
			else if (decBeginningPeriodBalance <= 0)
			{
				// A negative opening balance flips the beginning balance and payments to positive,
				// e.g. beginning -200, payments -50 and end -150 become 200, 50 and 150; a
				// positive opening balance leaves payments with their original sign.
				decBeginningPeriodBalance = -decBeginningPeriodBalance;
				if (decOutstandingCloseofPeriod <= 0)
					decOutstandingCloseofPeriod = -decOutstandingCloseofPeriod;
				if (decPaymentsThisPeriod <= 0)
					decPaymentsThisPeriod = -decPaymentsThisPeriod;
			}

			// Unlike SD10, this builder adds no warning for a blank committee number or a blank
			// company name.
			SqlScheduleD.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;

			SqlScheduleD.EntityType.Text = strEntityType;
			if (strEntityType != "IND" && strEntityType != "CAN")
			{
				if (SqlScheduleD.CreditorOrganizationName.Assign_Truncate(SqlInvoice.sqlpayee.CompanyName.Text))
				{
					FecReport.AddWarning(
						ExtCore.ExtCore_Debug.GetSourceLoc(),
						formType,
						"Warning: Payee company name truncated", SqlInvoice.sqlpayee);
				}
			}
			else
			{
				if (SqlScheduleD.CreditorLastName.Assign_Truncate(SqlInvoice.sqlpayee.LastName.Text))
				{
					FecReport.AddWarning(
						ExtCore.ExtCore_Debug.GetSourceLoc(),
						formType,
						"Warning: Payee last name truncated",
						SqlInvoice.sqlpayee);
				}
				if (SqlScheduleD.CreditorFirstName.Assign_Truncate(SqlInvoice.sqlpayee.FirstName.Text))
				{
					FecReport.AddWarning(
						ExtCore.ExtCore_Debug.GetSourceLoc(),
						formType,
						"Warning: Payee first name truncated",
						SqlInvoice.sqlpayee);
				}
			}
			SqlScheduleD.CreditorMiddleName.Text = "";
			SqlScheduleD.CreditorPrefix.Text = "";
			SqlScheduleD.CreditorSuffix.Text = "";

			if (SqlScheduleD.CreditorStreet1.Assign_Truncate(SqlInvoice.sqlpayee.Street.Text))
			{
				FecReport.AddWarning(
					ExtCore.ExtCore_Debug.GetSourceLoc(),
					formType,
					"Warning: Payee Street truncated",
					SqlInvoice.sqlpayee);
			}
			if (SqlScheduleD.CreditorStreet2.Assign_Truncate(SqlInvoice.sqlpayee.Street2.Text))
			{
				FecReport.AddWarning(
					ExtCore.ExtCore_Debug.GetSourceLoc(),
					formType,
					"Warning: Payee Street2 truncated",
					SqlInvoice.sqlpayee);
			}
			if (SqlScheduleD.CreditorCity.Assign_Truncate(strCity))
			{
				FecReport.AddWarning(
					ExtCore.ExtCore_Debug.GetSourceLoc(),
					formType,
					"Warning: Payee city truncated",
					SqlInvoice.sqlpayee);
			}
			SqlScheduleD.CreditorState.Text = strState;


			if (SqlInvoice.sqlpayee.ZipCode.Text.Length > 5)
				strZipCode = SqlInvoice.sqlpayee.ZipCode.Text.Substring(0, 5);
			else
				strZipCode = SqlInvoice.sqlpayee.ZipCode.Text;
			SqlScheduleD.CreditorZipCode.Text = strZipCode;

			string strDescription;
			strDescription = "Invoice: " + SqlInvoice.Description.Text + " ";
			strDescription += SqlInvoice.sqlexpenditurecategory.ExpenditureCategoryFECDescription.Text;
			if (strDescription.Length > 40)
				strDescription = strDescription.Substring(0, 40);
			SqlScheduleD.Description.Text = strDescription;

			// The adjusted amounts are written, not the raw invoice figures; the adjustments also
			// stay in the properties until the next loop pass zeroes them.
			SqlScheduleD.PeriodBeginBalance.Data = decBeginningPeriodBalance;
			SqlScheduleD.IncurredThisPeriod.Data = decIncurredThisPeriod;
			SqlScheduleD.PaymentsThisPeriod.Data = decPaymentsThisPeriod;
			SqlScheduleD.PeriodEndBalance.Data = decOutstandingCloseofPeriod;

			SqlScheduleD.TransactionId.Text = strTranID;

			SqlScheduleD.CreateDataRow();
		}

		/// <summary>
		/// Builds a name with FecLine.Append_Name according to the payee creditor type. CAN, OTH
		/// and EMP prefer last and first name and fall back to the company. ICV prefers the company
		/// and falls back to the names. UCV uses the company only when it is non-empty.
		/// </summary>
		public string BuildName()
		{
			var line = new FecLine(context);

			switch (SqlInvoice.sqlpayee.CreditorTypeCode.Text)
			{
				case "CAN":
				case "OTH":
				case "EMP":
					line.Append_Name(SqlInvoice.sqlpayee.LastName.Text, true);
					line.Append_Name(SqlInvoice.sqlpayee.FirstName.Text, true);
					// The fallback checks the built line, so it applies only when both name
					// appends produced nothing.
					if (line.ToString() == "")
						line.Append_Name(SqlInvoice.sqlpayee.CompanyName.Text, true);
					break;
				case "ICV":
					line.Append_Name(SqlInvoice.sqlpayee.CompanyName.Text, true);
					if (line.ToString() == "")
					{
						line.Append_Name(SqlInvoice.sqlpayee.LastName.Text, true);
						line.Append_Name(SqlInvoice.sqlpayee.FirstName.Text, true);
					}
					break;
				case "UCV":
					if (SqlInvoice.sqlpayee.CompanyName.Text.Length > 0)
					{
						line.Append_Name(SqlInvoice.sqlpayee.CompanyName.Text, true);
					}
					else
					{
						line.Append_Name(SqlInvoice.sqlpayee.LastName.Text, true);
						line.Append_Name(SqlInvoice.sqlpayee.FirstName.Text, true);
					}
					break;
				// An unknown or empty creditor type adds a warning naming the payee id and appends
				// no name.
				default:
					FecReport.AddWarning(
						ExtCore.ExtCore_Debug.GetSourceLoc(),
						"",
						"Error: Payee type ID not set\nPlease verify payee id. " + SqlInvoice.sqlpayee.PayeeId.Data);
					break;
			}

			return line.ToString();
		}

		/// <summary>
		/// Derives the period figures from the current invoice row. Incurred is original amount
		/// minus deductions, and payments are non-memo expenditures minus refunds, e.g. 1000 - 100
		/// = 900 incurred and 300 - 50 = 250 paid. The beginning and end balances are taken as
		/// stored.
		/// </summary>
		public void FigureInvoiceNumbers(int intOwnerKey)
		{
			decIncurredThisPeriod = SqlInvoice.OriginalAmountThisPeriod.Data - SqlInvoice.DeductionsThisPeriod.Data;
			decBeginningPeriodBalance = SqlInvoice.BalanceAtPeriodStart.Data;

			decPaymentsThisPeriod =
					SqlInvoice.NonMemoExpendituresThisPeriod.Data - SqlInvoice.ExpenditureRefundsThisPeriod.Data;

			decOutstandingCloseofPeriod = SqlInvoice.BalanceAtPeriodEnd.Data;
		}

		/// <summary>
		/// Walks every invoice row in order; SqlInvoice.GetData(i) loads row i into the shared
		/// SqlInvoice fields that BuildName, FigureInvoiceNumbers and the builders read.
		/// </summary>
		public void Get_Invoices()
		{
			if (SqlInvoice.dtable.Rows.Count > 0)
			{
				FecReport.SetProgress_Current("Invoice Totals", SqlInvoice.dtable.Rows.Count);
				for (int i = 0; i < SqlInvoice.dtable.Rows.Count; ++i)
				{
					// Clearing the strings and zeroing the amounts keeps values from the previous
					// invoice out of this one, including values left by rows skipped below.
					ResetVariables();

					FecReport.GetProgress_Current();

					decBeginningPeriodBalance = 0;
					decIncurredThisPeriod = 0;
					decPaymentsThisPeriod = 0;
					decOutstandingCloseofPeriod = 0;

					SqlInvoice.GetData(i);

					// Rows are skipped after GetData and after progress is advanced, so a skipped
					// invoice counts toward progress but produces nothing.
					if (SqlInvoice.InvoiceDate.Data > SqlDisc.PeriodEndDate.Data)
						continue;

					if (SqlInvoice.OriginalAmount.Data == 0 && SqlInvoice.Paid.Data)
						continue;

					if (SqlInvoice.ReturnedCheck.Data)
						continue;

					// A blank or whitespace-only payee city or state falls back to the value from
					// the payee's zip code join.
					if (SqlInvoice.sqlpayee.City.Text.Trim() == "")
						strCity = SqlInvoice.sqlpayee.sqlzipcode_REMOVE_THIS_JOIN.City.Text;
					else
						strCity = SqlInvoice.sqlpayee.City.Text;

					if (SqlInvoice.sqlpayee.State.Text.Trim() == "")
						strState = SqlInvoice.sqlpayee.sqlzipcode_REMOVE_THIS_JOIN.State.Text;
					else
						strState = SqlInvoice.sqlpayee.State.Text;

					strName = BuildName();

					FigureInvoiceNumbers(SqlInvoice.InvoiceId.Data);

					strTranID = "SD10-INV" + SqlInvoice.InvoiceId.Data;

					// SD10 is the default; a negative value in payments, beginning balance or end
					// balance switches to SD9 and renames the transaction id to match, e.g.
					// "SD9-INV42".
					formType = "SD10";
					if (decPaymentsThisPeriod < 0 || decBeginningPeriodBalance < 0 || decOutstandingCloseofPeriod < 0)
					{
						formType = "SD9";
						strTranID = "SD9-INV" + SqlInvoice.InvoiceId.Data;
					}
					// An explicit payee entity type wins; otherwise it is mapped from the creditor
					// type: CAN stays CAN, ICV and UCV become ORG, EMP and OTH become IND, and any
					// other code leaves it empty and adds a warning.
					if (SqlInvoice.sqlpayee.EntityTypeCode.Text == "")
					{
						switch (SqlInvoice.sqlpayee.CreditorTypeCode.Text)
						{
							case "CAN":
								strEntityType = "CAN";
								break;
							case "ICV":
							case "UCV":
								strEntityType = "ORG";
								break;
							case "EMP":
							case "OTH":
								strEntityType = "IND";
								break;
							default:
								FecReport.AddWarning(
									ExtCore.ExtCore_Debug.GetSourceLoc(),
									"",
									"Error: Creditor Type Code not set\nPlease verify Payee id. " +
										SqlInvoice.sqlpayee.PayeeId.Data.ToString());
								break;
						}
					}
					else
					{
						strEntityType = SqlInvoice.sqlpayee.EntityTypeCode.Text;
					}
					// A record is produced only when the end balance or, failing that, the
					// beginning balance is non-zero; an invoice with both at zero is dropped even
					// if it had activity this period.
					if (decOutstandingCloseofPeriod != 0)
					{
						if (SqlInvoice.CandidateXId.Data > 0)
						{
							// The office type switch reads SqlCandidate after the FindFECbyID
							// lookup. H, P and S keep the candidate details, and O clears the
							// candidate id. C clears the candidate id and name and uses the
							// candidate filer id as the committee id.
							strFecCandidateID = SqlCandidate.FindFECbyID(SqlInvoice.CandidateXId.Data);
							switch (SqlCandidate.CandidateOfficeTypeCode.Text)
							{
								case "H":
								case "P":
								case "S":
									strFecCandidateOffice = SqlCandidate.CandidateOfficeTypeCode.Text;
									strFecCandidateName = SqlCandidate.LastFirstMiddleName.Text;
									strFecCandidateState = SqlCandidate.CandidateOfficeState.Text;
									strFecCandidateDistrict = SqlCandidate.CandidateOfficeDistrict.Text;
									strFecCommitteeID = SqlInvoice.sqlpayee.PayeeFilerId.Text;
									break;
								case "O":
									strFecCandidateID = "";
									break;
								case "C":
									strFecCandidateName = "";
									strFecCommitteeID = SqlCandidate.CandidateFilerId.Text;
									strFecCandidateID = "";
									break;
							}
						}

						GenerateDetail();
					}
					else if (decBeginningPeriodBalance != 0)
					{
						if (SqlInvoice.CandidateXId.Data > 0)
						{
							strFecCandidateID = SqlCandidate.FindFECbyID(SqlInvoice.CandidateXId.Data);
							switch (SqlCandidate.CandidateOfficeTypeCode.Text)
							{
								case "H":
								case "P":
								case "S":
									strFecCandidateOffice = SqlCandidate.CandidateOfficeTypeCode.Text;
									strFecCandidateName = SqlCandidate.LastFirstMiddleName.Text;
									strFecCandidateState = SqlCandidate.CandidateOfficeState.Text;
									strFecCandidateDistrict = SqlCandidate.CandidateOfficeDistrict.Text;
									strFecCommitteeID = SqlInvoice.sqlpayee.PayeeFilerId.Text;
									break;
								case "O":
									strFecCandidateID = "";
									break;
								case "C":
									strFecCandidateName = "";
									strFecCommitteeID = SqlCandidate.CandidateFilerId.Text;
									strFecCandidateID = "";
									break;
							}
						}
						GenerateDetail();
					}
				}
			}
		}

		/// <summary>
		/// Clears only the string state; the amounts are zeroed separately in Get_Invoices, and
		/// strName is overwritten by BuildName.
		/// </summary>
		public void ResetVariables()
		{
			formType = "";
			strEntityType = "";
			strCity = "";
			strState = "";
			strZipCode = "";
			strFecCommitteeID = "";
			strFecCandidateID = "";
			strFecCandidateName = "";
			strFecCandidateOffice = "";
			strFecCandidateState = "";
			strFecCandidateDistrict = "";
			strTranID = "";
		}
	}
}
