/*
 * Builds one Schedule A row in SqlScheduleA from one of three sources: a loan and its lender, an
 * expenditure refund and its invoice payee, or an other receipt and its payer. Each method follows
 * the same order: it sets the include flag, form type, filer id and entity type, then the address,
 * election code and name, amounts and date, and candidate or committee fields. It then clears the
 * conduit and back-reference fields, sets the transaction id, and fills the person or organization
 * name last. The methods read members that must already hold the current item: EntityType,
 * formTypex, TranID, AggregateAmount, the source record, and, for loans and other receipts,
 * strCity and strState. Missing data is reported through FecReport.AddWarning and the row is still
 * built, except when the election row is missing, which throws.
 */
using System;

using System.Reflection;
using ExtCore;

namespace FecDisclosure
{
	public partial class FecScheduleA_F3 : FecScheduleA_Base
	{
		/// <summary>
		/// Fills SqlScheduleA from SqlLoan and its lender. Depending on EntityType, candidate
		/// details come from a lookup by the lender's filer id or from the committee master record.
		/// The lender's creditor type code decides whether a person name or an organization name is
		/// written.
		/// </summary>
		public void GenerateLoans()
		{

			// These name parts are only used by the CAN branch, where they receive the pieces that
			// ExtractNameParts splits from the candidate name.
			string fecElectionCode = "";
			string fecFirstName = "";
			string fecMiddleName = "";
			string fecTitle = "";
			string fecLastName = "";
			string fecSuffix = "";

			SqlScheduleA.Include.Data = true;

			SqlScheduleA.FormType.Text = this.formTypex;

			// An empty filer id only adds a warning, and the method goes on to fill the rest of
			// the row.
			SqlScheduleA.FecNumber.Text = this.context.global.sqlcommitteeMaster.FECNumber.Text;
			if (SqlScheduleA.FecNumber.Text == "")
			{
				this.FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formTypex, "Missing Required Filer Committee Id Number.", this.context.global.sqlcommitteeMaster);
			}
			SqlScheduleA.EntityType.Text = EntityType;

			SqlScheduleA.Street.Text = this.SqlLoan.sqllender.Street.Text;
			if (SqlScheduleA.Street.Text == "")
			{
				this.FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formTypex, "(warning) Missing Contributor Street1.", this.SqlLoan.sqllender);
			}
			SqlScheduleA.Street2.Text = this.SqlLoan.sqllender.Street2.Text;
			// City and state are taken from the strCity and strState members, not from the lender
			// row, so they must be set for this loan before the call.
			SqlScheduleA.City.Assign_Truncate(strCity);
			if (SqlScheduleA.City.Text == "")
			{
				this.FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formTypex, "(warning) Missing Contributor City.", this.SqlLoan.sqllender);
			}
			SqlScheduleA.State.Text = strState;
			if (SqlScheduleA.State.Text == "")
			{
				this.FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formTypex, "(warning) Missing Contributor State.", this.SqlLoan.sqllender);
			}
			// Keeps only the first five characters, so "12345-6789" becomes "12345". A zip of five
			// characters or fewer, including an empty one, is used as is. The result is stored in
			// the shared strZipCode member, which overwrites any earlier value.
			if (this.SqlLoan.sqllender.ZipCode.Text.Length > 5)
			{
				strZipCode = this.SqlLoan.sqllender.ZipCode.Text.Substring(0, 5);
			}
			else
			{
				strZipCode = this.SqlLoan.sqllender.ZipCode.Text;
			}
			SqlScheduleA.ZipCode.Text = strZipCode;
			if (SqlScheduleA.ZipCode.Text == "")
			{
				this.FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formTypex, "(warning) Missing Contributor Zip.", this.SqlLoan.sqllender);
			}

			// FindRow positions SqlElection_Load on the loan's election. If no row matches, drow
			// is null and the row is abandoned with an exception that carries no message.
			SqlElection_Load.FindRow(this.SqlLoan.ElectionId.Data);
			if (SqlElection_Load.drow == null)
			{
				throw new ExtCore_Exception((string)null);
			}

			fecElectionCode = SqlElection_Load.ElectionFECCode.Text;

			SqlScheduleA.ElectionCode.Text = fecElectionCode;
			// The election name is written only when the code's first character is neither G nor
			// P. For codes that start with G or P, the name is blanked.
			if (fecElectionCode.Substring(0, 1) != "G" && fecElectionCode.Substring(0, 1) != "P")
			{
				SqlScheduleA.ElectionName.Assign_Truncate(SqlElection_Load.ElectionName.Text);
			}
			else
			{
				SqlScheduleA.ElectionName.Assign_Truncate("");
			}

			// Employer and occupation are filled only once the aggregate reaches 200. Below that,
			// whatever those fields already hold is left unchanged.
			if (this.AggregateAmount >= 200)
			{
				SqlScheduleA.Employer.Text = this.BuildName_Lender(38, this.SqlLoan.sqllender.Employer.Text, "Employer");
				SqlScheduleA.Occupation.Text = this.BuildName_Lender(38, this.SqlLoan.sqllender.Occupation.Text, "Occupation");
			}
			SqlScheduleA.AggregateAmount.Data = this.AggregateAmount;
			// The date is formatted as the eight digits yyyyMMdd and parsed as an int, so numeric
			// order matches date order.
			SqlScheduleA.ContributionDate.Data = int.Parse(SqlLoan.Date.Data.ToString("yyyyMMdd"));
			SqlScheduleA.Amount.Data = SqlLoan.Amount.Data;

			// Sets the TransactionCode member from EntityType. CAN gives 16C, ORG gives 16F and
			// IND gives 16G, and every other type gets an empty code.
			switch (EntityType)
			{
				case "CAN":
					TransactionCode = "16C";
					break;
				case "ORG":
					TransactionCode = "16F";
					break;
				case "IND":
					TransactionCode = "16G";
					break;
				default:
					TransactionCode = "";
					break;
			};

			SqlScheduleA.TransactionDescription.Text = SqlLoan.Description.Text.Trim();



			// For a committee lender, writes the lender's filer id and company name (at most 90
			// characters). Candidate details are looked up only when that filer id is non-empty.
			if (EntityType == "CCM" || EntityType == "PAC")
			{
				SqlScheduleA.CandidateCommitteeFilerId.Text = this.SqlLoan.sqllender.EntityFilerId.Text;
				SqlScheduleA.CandidateCommitteeName.Text = this.BuildName_Lender(90, this.SqlLoan.sqllender.CompanyName.Text, "Company Name");

				if (this.SqlLoan.sqllender.EntityFilerId.Text != "")
				{
					SqlCandidate.FindCandidatebyFECID(this.SqlLoan.sqllender.EntityFilerId.Text);

					SqlScheduleA.CandidateLastName.Assign_Truncate(SqlCandidate.LastName.Text);
					SqlScheduleA.CandidateFirstName.Assign_Truncate(SqlCandidate.FirstName.Text);
					SqlScheduleA.CandidateMiddleName.Assign_Truncate(SqlCandidate.MiddleName.Text);
					SqlScheduleA.CandidateTitle.Assign_Truncate(SqlCandidate.Title.Text);
					SqlScheduleA.CandidateSuffix.Assign_Truncate(SqlCandidate.Suffix.Text);
					SqlScheduleA.CandidateOffice.Text = SqlCandidate.CandidateOfficeTypeCode.Text;
					SqlScheduleA.CandidateOfficeState.Text = SqlCandidate.CandidateOfficeState.Text;
					// The district is parsed only when it is non-empty. A non-numeric district
					// makes int.Parse throw.
					if (SqlCandidate.CandidateOfficeDistrict.Text.Length > 0)
					{
						SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse(SqlCandidate.CandidateOfficeDistrict.Text);
					}
				}
			}
			else if (EntityType == "CAN")
			{
				// For a candidate entity, all candidate data comes from the committee master
				// record. The stored candidate name is split into title, first, middle, last and
				// suffix before each part is assigned.
				SqlScheduleA.CandidateFilerId.Text = this.context.global.sqlcommitteeMaster.CandidateFECNumber.Text;
				fecFirstName = "";
				fecMiddleName = "";
				fecTitle = "";
				fecLastName = "";
				fecSuffix = "";
				ExtCore_Util.ExtractNameParts(this.context, this.context.global.sqlcommitteeMaster.CandidateName.Text, ref fecTitle, ref fecFirstName, ref fecMiddleName, ref fecLastName, ref fecSuffix);
				SqlScheduleA.CandidateLastName.Assign_Truncate(fecLastName);
				SqlScheduleA.CandidateFirstName.Assign_Truncate(fecFirstName);
				SqlScheduleA.CandidateMiddleName.Assign_Truncate(fecMiddleName);
				SqlScheduleA.CandidateTitle.Assign_Truncate(fecTitle);
				SqlScheduleA.CandidateSuffix.Assign_Truncate(fecSuffix);
				// Maps the three listed OfficeSought values to S, H or P. Any other value leaves
				// FecCandidateOffice as it was before the call.
				switch (this.context.global.sqlcommitteeMaster.OfficeSought.Data)
				{
					case 10518:
						FecCandidateOffice = "S";
						break;
					case 10519:
						FecCandidateOffice = "H";
						break;
					case 10526:
						FecCandidateOffice = "P";
						break;
				};
				SqlScheduleA.CandidateOffice.Text = FecCandidateOffice;
				SqlScheduleA.CandidateOfficeState.Text = this.context.global.sqlcommitteeMaster.JurisdictionState.Text;
				if (this.context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
				{
					SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse(this.context.global.sqlcommitteeMaster.JurisdictionCD.Text);
				}
			}

			// Conduit fields are always blanked for loans.
			SqlScheduleA.ConduitName.Text = "";
			SqlScheduleA.ConduitStreet.Text = "";
			SqlScheduleA.ConduitStreet2.Text = "";
			SqlScheduleA.ConduitCity.Text = "";
			SqlScheduleA.ConduitState.Text = "";
			SqlScheduleA.ConduitZipCode.Text = "";

			// A set memo flag writes the memo code X and copies the loan's memo text. Otherwise
			// both fields are blanked.
			if (SqlLoan.FECMemoFlag.Data)
			{
				SqlScheduleA.MemoCode.Text = "X";
				SqlScheduleA.MemoText.Text = SqlLoan.MemoText.Text;
			}
			else
			{
				SqlScheduleA.MemoCode.Text = "";
				SqlScheduleA.MemoText.Text = "";
			}

			SqlScheduleA.TransactionId.Text = this.TranID;
			SqlScheduleA.BackReferenceTransactionId.Text = "";
			SqlScheduleA.BackReferenceScheduleName.Text = "";
			SqlScheduleA.ReferenceToSIorSLSystemCode.Text = "";

			// CAN, EMP and OTH lenders get last, first and title fields, capped at 30, 20 and 10.
			// ICV and UCV get an organization name capped at 200. Any other code writes no name
			// and adds a warning that carries the lender id and company name.
			switch (this.SqlLoan.sqllender.CreditorTypeCode.Text)
			{
				case "CAN":
				case "EMP":
				case "OTH":
					SqlScheduleA.LastName.Text = this.BuildName_Lender(30, this.SqlLoan.sqllender.LastName.Text, "Last Name");
					SqlScheduleA.FirstName.Text = this.BuildName_Lender(20, this.SqlLoan.sqllender.FirstName.Text, "First Name");
					SqlScheduleA.MiddleName.Text = "";
					SqlScheduleA.Title.Text = this.BuildName_Lender(10, this.SqlLoan.sqllender.AuthTitle.Text, "Title");
					SqlScheduleA.Suffix.Text = "";
					break;
				case "ICV":
				case "UCV":
					SqlScheduleA.OrganizationName.Text = this.BuildName_Lender(200, this.SqlLoan.sqllender.CompanyName.Text, "Company Name");
					break;
				default:
					this.FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formTypex, "Error: Creditor Type ID not set\nPlease verify lender id. " + this.SqlLoan.sqllender.LenderId.Data.ToString() + " " + this.SqlLoan.sqllender.CompanyName.Text, this.SqlLoan.sqllender);
					break;
			}
		}

		/// <summary>
		/// Fills SqlScheduleA from SqlExpenditureRefund, reading the address and names from the
		/// payee on the refund's invoice. The election is looked up in one of two ways depending on
		/// FecReport.PerformanceMode, and any memo comes from creditCardMemoStringBuilder.
		/// </summary>
		public void GenerateOffsets()
		{
			string fecElectionCode = "";

			string fecTitle = "";
			string fecFirstName = "";
			string fecMiddleName = "";
			string fecLastName = "";
			string fecSuffix = "";

			SqlScheduleA.Include.Data = true;

			SqlScheduleA.FormType.Text = this.formTypex;

			SqlScheduleA.FecNumber.Text = this.context.global.sqlcommitteeMaster.FECNumber.Text;
			SqlScheduleA.EntityType.Text = EntityType;
			// Unlike the loan and other-receipt methods, city and state are read directly from the
			// payee row here. No missing-address warnings are raised.
			SqlScheduleA.Street.Text = this.SqlExpenditureRefund.sqlinvoice.sqlpayee.Street.Text;
			SqlScheduleA.Street2.Text = this.SqlExpenditureRefund.sqlinvoice.sqlpayee.Street2.Text;
			SqlScheduleA.City.Assign_Truncate(this.SqlExpenditureRefund.sqlinvoice.sqlpayee.City.Text);
			SqlScheduleA.State.Text = this.SqlExpenditureRefund.sqlinvoice.sqlpayee.State.Text;
			if (this.SqlExpenditureRefund.sqlinvoice.sqlpayee.ZipCode.Text.Length > 5)
			{
				strZipCode = this.SqlExpenditureRefund.sqlinvoice.sqlpayee.ZipCode.Text.Substring(0, 5);
			}
			else
			{
				strZipCode = this.SqlExpenditureRefund.sqlinvoice.sqlpayee.ZipCode.Text;
			}
			SqlScheduleA.ZipCode.Text = strZipCode;

			// In performance mode the election row is found through SqlElection_Load, and a
			// missing row throws. Otherwise the code and name are fetched by id from SqlElection
			// and context.global.sqlelection.
			if (this.FecReport.PerformanceMode == true)
			{
				SqlElection_Load.FindRow(this.SqlExpenditureRefund.sqlinvoice.ElectionId.Data);
				if (SqlElection_Load.drow == null)
				{
					throw new ExtCore_Exception((string)null);
				}

				fecElectionCode = SqlElection_Load.ElectionFECCode.Text;
				SqlScheduleA.ElectionCode.Text = fecElectionCode;
				// An empty election code skips the name rule and adds a warning that names the
				// invoice.
				if (fecElectionCode.Length >= 1)
				{
					if (fecElectionCode.Substring(0, 1) != "G" && fecElectionCode.Substring(0, 1) != "P")
					{
						SqlScheduleA.ElectionName.Assign_Truncate(SqlElection_Load.ElectionName.Text);
					}
					else
					{
						SqlScheduleA.ElectionName.Assign_Truncate("");
					}
				}
				else
				{
					FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formTypex, string.Format("Missing Expenditure Refund Election Name on Invoice: {0}", this.SqlExpenditureRefund.sqlinvoice.InvoiceId), this.SqlExpenditureRefund.sqlPayee);
				}
			}
			else
			{
				// GetElectionCode is called twice for the same id, once to fill the row and once
				// to get the code checked below.
				SqlScheduleA.ElectionCode.Text = SqlElection.GetElectionCode(this.SqlExpenditureRefund.sqlinvoice.ElectionId.Data);
				fecElectionCode = SqlElection.GetElectionCode(this.SqlExpenditureRefund.sqlinvoice.ElectionId.Data);
				if (fecElectionCode.Length >= 1)
				{
					if (fecElectionCode.Substring(0, 1) != "G" && fecElectionCode.Substring(0, 1) != "P")
					{
						SqlScheduleA.ElectionName.Assign_Truncate(context.global.sqlelection.GetElectionName(this.SqlExpenditureRefund.sqlinvoice.ElectionId.Data));
					}
					else
					{
						SqlScheduleA.ElectionName.Assign_Truncate("");
					}
				}
				else
				{
					FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formTypex, string.Format("Missing Expenditure Refund Election Name on Invoice: {0}", this.SqlExpenditureRefund.sqlinvoice.InvoiceId), this.SqlExpenditureRefund.sqlPayee);
				}
			}

			// The employer and occupation fields are blanked only when the aggregate is above 200.
			// At 200 or below they keep their earlier contents.
			if (this.AggregateAmount > 200)
			{
				SqlScheduleA.Employer.Text = "";
				SqlScheduleA.Occupation.Text = "";
			}

			SqlScheduleA.AggregateAmount.Data = this.AggregateAmount;
			SqlScheduleA.ContributionDate.Data = int.Parse(SqlExpenditureRefund.Date.Data.ToString("yyyyMMdd"));
			SqlScheduleA.Amount.Data = SqlExpenditureRefund.Amount.Data;



			// Refunds always carry this fixed description instead of the record's own text.
			SqlScheduleA.TransactionDescription.Text = "Expenditure Refund";

			// PTY is treated as a committee here as well. Candidate details are still skipped for
			// PTY, and also when the payee has no filer id.
			if (EntityType == "CCM" || EntityType == "PAC" || EntityType == "PTY")
			{
				SqlScheduleA.CandidateCommitteeFilerId.Text = this.SqlExpenditureRefund.sqlinvoice.sqlpayee.PayeeFilerId.Text;
				SqlScheduleA.CandidateCommitteeName.Text = this.BuildName_Refunds(90, this.SqlExpenditureRefund.sqlinvoice.sqlpayee.CompanyName.Text, "Company Name");

				if (this.SqlExpenditureRefund.sqlinvoice.sqlpayee.PayeeFilerId.Text != "" && EntityType != "PTY")
				{
					// Reads SqlCandidate as it currently stands. Unlike GenerateLoans, this method
					// does no lookup by filer id first.
					SqlScheduleA.CandidateFilerId.Text = this.SqlCandidate.CandidateFilerId.Text;
					SqlScheduleA.CandidateLastName.Assign_Truncate(SqlCandidate.LastName.Text);
					SqlScheduleA.CandidateFirstName.Assign_Truncate(SqlCandidate.FirstName.Text);
					SqlScheduleA.CandidateMiddleName.Assign_Truncate(SqlCandidate.MiddleName.Text);
					SqlScheduleA.CandidateTitle.Assign_Truncate(SqlCandidate.Title.Text);
					SqlScheduleA.CandidateSuffix.Assign_Truncate(SqlCandidate.Suffix.Text);
					SqlScheduleA.CandidateOffice.Text = SqlCandidate.CandidateOfficeTypeCode.Text;
					SqlScheduleA.CandidateOfficeState.Text = SqlCandidate.CandidateOfficeState.Text;
					if (SqlCandidate.CandidateOfficeDistrict.Text.Length > 0)
					{
						SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse(SqlCandidate.CandidateOfficeDistrict.Text);
					}
				}
			}
			else if (EntityType == "CAN")
			{
				SqlScheduleA.CandidateFilerId.Text = this.context.global.sqlcommitteeMaster.CandidateFECNumber.Text;
				fecFirstName = "";
				fecMiddleName = "";
				fecTitle = "";
				fecLastName = "";
				fecSuffix = "";
				ExtCore_Util.ExtractNameParts(context, context.global.sqlcommitteeMaster.CandidateName.Text, ref fecTitle, ref fecFirstName, ref fecMiddleName, ref fecLastName, ref fecSuffix);
				SqlScheduleA.CandidateLastName.Assign_Truncate(fecLastName);
				SqlScheduleA.CandidateFirstName.Assign_Truncate(fecFirstName);
				SqlScheduleA.CandidateMiddleName.Assign_Truncate(fecMiddleName);
				SqlScheduleA.CandidateTitle.Assign_Truncate(fecTitle);
				SqlScheduleA.CandidateSuffix.Assign_Truncate(fecSuffix);
				switch (this.context.global.sqlcommitteeMaster.OfficeSought.Data)
				{
					case 10518:
						FecCandidateOffice = "S";
						break;
					case 10519:
						FecCandidateOffice = "H";
						break;
					case 10526:
						FecCandidateOffice = "P";
						break;
				};
				SqlScheduleA.CandidateOffice.Text = FecCandidateOffice;
				SqlScheduleA.CandidateOfficeState.Text = this.context.global.sqlcommitteeMaster.JurisdictionState.Text;
				if (this.context.global.sqlcommitteeMaster.JurisdictionCD.Text.Length > 0)
				{
					SqlScheduleA.CandidateOfficeDistrict.Data = int.Parse(this.context.global.sqlcommitteeMaster.JurisdictionCD.Text);
				}
			}

			SqlScheduleA.ConduitName.Text = "";
			SqlScheduleA.ConduitStreet.Text = "";
			SqlScheduleA.ConduitStreet2.Text = "";
			SqlScheduleA.ConduitCity.Text = "";
			SqlScheduleA.ConduitState.Text = "";
			SqlScheduleA.ConduitZipCode.Text = "";

			SqlScheduleA.MemoCode.Text = "";
			SqlScheduleA.MemoText.Text = "";
			// Memo code and text stay blank unless the credit card memo builder holds text.
			if (this.creditCardMemoStringBuilder.Length > 0)
			{
				SqlScheduleA.MemoCode.Assign_Truncate("X");
				// When Assign_Truncate returns true, a warning records the full memo text next to
				// what was stored.
				if (SqlScheduleA.MemoText.Assign_Truncate(this.creditCardMemoStringBuilder.ToString()) == true)
				{
					FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formTypex, "(warning) Truncated Memo. Full: " + this.creditCardMemoStringBuilder.ToString());
				}
			}

			SqlScheduleA.TransactionId.Text = this.TranID;
			SqlScheduleA.BackReferenceTransactionId.Text = "";
			SqlScheduleA.BackReferenceScheduleName.Text = "";
			SqlScheduleA.ReferenceToSIorSLSystemCode.Text = "";

			// The name rules match GenerateLoans, except that the title is always blank here. The
			// warning for an unknown type shows the payee id and the person's name.
			switch (this.SqlExpenditureRefund.sqlinvoice.sqlpayee.CreditorTypeCode.Text)
			{
				case "CAN":
				case "EMP":
				case "OTH":
					SqlScheduleA.LastName.Text = this.BuildName_Refunds(30, this.SqlExpenditureRefund.sqlinvoice.sqlpayee.LastName.Text, "Last Name");
					SqlScheduleA.FirstName.Text = this.BuildName_Refunds(20, this.SqlExpenditureRefund.sqlinvoice.sqlpayee.FirstName.Text, "First Name");
					SqlScheduleA.MiddleName.Text = "";
					SqlScheduleA.Title.Text = "";
					SqlScheduleA.Suffix.Text = "";
					break;
				case "ICV":
				case "UCV":
					SqlScheduleA.OrganizationName.Text = this.BuildName_Refunds(200, this.SqlExpenditureRefund.sqlinvoice.sqlpayee.CompanyName.Text, "Company Name");
					break;
				default:
					this.FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), this.formTypex, "Error: Creditor type ID not set\nPlease verify creditor id. " + this.SqlExpenditureRefund.sqlinvoice.sqlpayee.PayeeId.Data.ToString() + " " + SqlExpenditureRefund.sqlinvoice.sqlpayee.FirstName.Text + " " + SqlExpenditureRefund.sqlinvoice.sqlpayee.LastName.Text, this.SqlExpenditureRefund.sqlinvoice.sqlpayee);
					break;
			}
		}
		/// <summary>
		/// Fills SqlScheduleA from SqlReceipt and its payer. Employer, occupation, candidate,
		/// conduit, memo and back-reference fields are always blanked, so only the address,
		/// election, amounts, description and name carry data.
		/// </summary>
		public void GenerateOther()
		{
			string fecElectionCode = "";

			SqlScheduleA.Include.Data = true;

			SqlScheduleA.FormType.Text = this.formTypex;

			SqlScheduleA.FecNumber.Text = this.context.global.sqlcommitteeMaster.FECNumber.Text;
			SqlScheduleA.EntityType.Text = EntityType;

			SqlScheduleA.Street.Text = this.SqlReceipt.sqlpayer.Street.Text;
			SqlScheduleA.Street2.Text = this.SqlReceipt.sqlpayer.Street2.Text;
			// Like GenerateLoans, this relies on strCity and strState being set for this receipt
			// before the call.
			SqlScheduleA.City.Assign_Truncate(strCity);
			SqlScheduleA.State.Text = strState;
			if (this.SqlReceipt.sqlpayer.ZipCode.Text.Length > 5)
			{
				strZipCode = this.SqlReceipt.sqlpayer.ZipCode.Text.Substring(0, 5);
			}
			else
			{
				strZipCode = this.SqlReceipt.sqlpayer.ZipCode.Text;
			}
			SqlScheduleA.ZipCode.Text = strZipCode;
			SqlElection_Load.FindRow(this.SqlReceipt.ElectionId.Data);
			if (SqlElection_Load.drow == null)
			{
				throw new ExtCore_Exception((string)null);
			}

			fecElectionCode = SqlElection_Load.ElectionFECCode.Text;
			SqlScheduleA.ElectionCode.Text = fecElectionCode;
			// Uses the same rule as the loan method: the election name is kept unless the code
			// starts with G or P.
			if (fecElectionCode.Substring(0, 1) != "G" && fecElectionCode.Substring(0, 1) != "P")
			{
				SqlScheduleA.ElectionName.Assign_Truncate(SqlElection_Load.ElectionName.Text);
			}
			else
			{
				SqlScheduleA.ElectionName.Assign_Truncate("");
			}

			SqlScheduleA.Employer.Text = "";
			SqlScheduleA.Occupation.Text = "";

			SqlScheduleA.AggregateAmount.Data = this.AggregateAmount;
			SqlScheduleA.ContributionDate.Data = int.Parse(SqlReceipt.Date.Data.ToString("yyyyMMdd"));
			SqlScheduleA.Amount.Data = SqlReceipt.Amount.Data;


			// A description that is only whitespace falls back to the receipt type's name.
			// Whichever text is chosen is then trimmed.
			if (this.SqlReceipt.Description.Text.Trim() != "")
			{
				SqlScheduleA.TransactionDescription.Text = SqlReceipt.Description.Text;
			}
			else
			{
				SqlScheduleA.TransactionDescription.Text = SqlReceipt.sqlreceipttype.ReceiptType.Text;
			}
			SqlScheduleA.TransactionDescription.Text = SqlScheduleA.TransactionDescription.Text.Trim();


			SqlScheduleA.CandidateCommitteeFilerId.Text = "";
			SqlScheduleA.CandidateCommitteeName.Text = "";

			SqlScheduleA.CandidateFilerId.Text = "";
			SqlScheduleA.CandidateLastName.Assign_Truncate("");
			SqlScheduleA.CandidateFirstName.Assign_Truncate("");
			SqlScheduleA.CandidateMiddleName.Assign_Truncate("");
			SqlScheduleA.CandidateTitle.Assign_Truncate("");
			SqlScheduleA.CandidateSuffix.Assign_Truncate("");
			SqlScheduleA.CandidateOffice.Text = "";
			SqlScheduleA.CandidateOfficeState.Text = "";

			SqlScheduleA.ConduitName.Text = "";
			SqlScheduleA.ConduitStreet.Text = "";
			SqlScheduleA.ConduitStreet2.Text = "";
			SqlScheduleA.ConduitCity.Text = "";
			SqlScheduleA.ConduitState.Text = "";
			SqlScheduleA.ConduitZipCode.Text = "";

			SqlScheduleA.MemoCode.Text = "";
			SqlScheduleA.MemoText.Text = "";
			SqlScheduleA.TransactionId.Text = this.TranID;
			SqlScheduleA.BackReferenceTransactionId.Text = "";
			SqlScheduleA.BackReferenceScheduleName.Text = "";
			SqlScheduleA.ReferenceToSIorSLSystemCode.Text = "";

			// A non-empty company name makes the payer an organization (at most 200 characters).
			// Otherwise the last and first names are written, capped at 30 and 20.
			if (this.SqlReceipt.sqlpayer.CompanyName.Text != "")
			{
				SqlScheduleA.OrganizationName.Text = this.BuildName_Receipts(200, this.SqlReceipt.sqlpayer.CompanyName.Text, "Company Name");
			}
			else
			{
				SqlScheduleA.LastName.Text = this.BuildName_Receipts(30, this.SqlReceipt.sqlpayer.LastName.Text, "Last Name");
				SqlScheduleA.FirstName.Text = this.BuildName_Receipts(20, this.SqlReceipt.sqlpayer.FirstName.Text, "First Name");
				SqlScheduleA.MiddleName.Text = "";
				SqlScheduleA.Title.Text = "";
				SqlScheduleA.Suffix.Text = "";
			}
		}
	}
}
