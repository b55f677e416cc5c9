/*
 * Turns the logged-on committee's expenditure rows into Schedule E lines for a 24/48-hour report.
 * Get_Expenditures loads expenditures with their invoice, category, type, payee and account data,
 * and keeps only "24A" and "24E" rows dated on or before the ending period. It keeps a running
 * total per payee, and emits a line for each in-period row whose total reaches the threshold.
 * Before each base.ActionNew() call it sets the payee fields, and ActionNew_SqlTable_Expenditures
 * copies those fields with the current row into sqlsche. The caller must first assign the public
 * form and data fields and call SpecifyAdditionalTables.
 */
using System;
using ExtCore;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_GridPanel_Fec_FM24_48_Sch_E : TrlDesk_GridPanel_Fec
	{
		private bool flgFirstTimeThrough { get; set; }

		/// <summary>
		/// Running total for the current payee, kept by FindAggregateAmount and written out as
		/// CalendarYtdExpenditures.
		/// </summary>
		decimal decAggregateAmount;
		/// <summary>
		/// Payee of the previous row that passed the type filter; starts at 0 until the first such
		/// row.
		/// </summary>
		int lastPayeeId;

		string strCanOffice;
		string strCity;
		/// <summary>
		/// Set by Get_Expenditures for the current row just before base.ActionNew() and read by
		/// ActionNew_SqlTable_Expenditures.
		/// </summary>
		string strEntityType;
		string strExpenditureType;
		string strName;
		string strState;
		string strZipCode;
		string TranID;

		/// <summary>
		/// Assigned by the caller before Create_Report; both the row loop and the line fill read
		/// them without checks.
		/// </summary>
		public TrlDesk_Card_Disclosure_Data_FEC FECData;
		public TrlDesk_Card_Disclosure_FEC formDisclosure;
		public TrlDesk_Compact_Disclosure_FEC_F24_Notary formNotary;
		public TrlDesk_Compact_Disclosure_FEC formCompact;

		public TrlCore_SqlTable_Expenditure sqlexpenditure48;
		public TrlCore_SqlTable_FEC_Disclosure_Report sqldisclosurereport;
		public TrlCore_SqlTable_FEC_ScheduleE sqlsche;

		/// <summary>
		/// With the New and Delete buttons hidden, lines come only from Create_Report.
		/// </summary>
		public TrlDesk_GridPanel_Fec_FM24_48_Sch_E(TrlCore_Context context) : base(context)
		{
			DeleteMessage = "No message should show up";
			ShowButtonNew = false;
			ShowButtonDelete = false;

			context.global.GetLogonCommittee();
		}

		// ==============================================================================
		public override int ActionNew_Edit()
		{
			int returnValue = 0; // only possible return value

			return returnValue;
		}

		public override void ActionNew_Panel()
		{
		}

		/// <summary>
		/// Routes new-line filling to the Schedule E builder below.
		/// </summary>
		public override void ActionNew_SqlTable()
		{
			ActionNew_SqlTable_Expenditures();
		}

		/// <summary>
		/// Fills one Schedule E line from the current sqlexpenditure48 row, the strXxx fields, the
		/// candidate row loaded in FECData and the treasurer in formCompact. The payee name parts
		/// are cleared because the whole name goes in PayeeOrganizationName.
		/// </summary>
		public void ActionNew_SqlTable_Expenditures()
		{
			// Links the line to its parent report record, so SpecifyAdditionalTables must have run
			// first.
			sqlsche.SE_RptId.Data = sqldisclosurereport.RecordID; // parent table link
			sqlsche.FormType.Text = "SE";
			sqlsche.FecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
			sqlsche.EntityType.Text = strEntityType;
			sqlsche.PayeeOrganizationName.Text = strName;
			sqlsche.PayeeStreet1.Text = sqlexpenditure48.sqlpayeeMemo.Street.Text;
			sqlsche.PayeeStreet2.Text = sqlexpenditure48.sqlpayeeMemo.Street2.Text;
			sqlsche.PayeeCity.Text = strCity;
			sqlsche.PayeeState.Text = strState;
			// Keeps only the first five characters of the payee ZIP, so a nine-digit ZIP keeps
			// just its five-digit prefix; shorter values pass through unchanged.
			if (sqlexpenditure48.sqlpayeeMemo.ZipCode.Text.Length > 5)
				strZipCode = sqlexpenditure48.sqlpayeeMemo.ZipCode.Text.Substring(0, 5);
			else
				strZipCode = sqlexpenditure48.sqlpayeeMemo.ZipCode.Text;
			sqlsche.PayeeZipCode.Text = strZipCode;
			string purpose = sqlexpenditure48.Description.Text;
			// Purpose is cut to its first 40 characters.
			if (purpose.Length > 40)
				purpose = purpose.Substring(0, 40);
			sqlsche.ExpenditurePurpose.Text = purpose;

			// The date is stored as an eight-digit integer: year * 10000 + month * 100 + day.
			sqlsche.DisbursementDate.Data = int.Parse(sqlexpenditure48.ExpenditureDate.Data.ToString("yyyyMMdd"));
			sqlsche.ExpenditureAmount.Data = sqlexpenditure48.Amount.Data;
			// Only "24A" and "24E" rows reach here, so "24E" gives "S" and "24A" gives "O".
			if (strExpenditureType == "24E")
				sqlsche.SupportOposeCode.Text = "S";
			else
				sqlsche.SupportOposeCode.Text = "O";

			sqlsche.CandidateFecNumber.Text = FECData.sqlcandidate.CandidateFilerId.Text;
			// Assign_Truncate is used for the name parts, while most other fields are assigned
			// directly through Text.
			sqlsche.CandidateLastName.Assign_Truncate(FECData.sqlcandidate.LastName.Text);
			sqlsche.CandidateFirstName.Assign_Truncate(FECData.sqlcandidate.FirstName.Text);
			sqlsche.CandidateMiddleName.Assign_Truncate(FECData.sqlcandidate.MiddleName.Text);
			sqlsche.CandidatePrefix.Assign_Truncate(FECData.sqlcandidate.Title.Text);
			sqlsche.CandidateSuffix.Assign_Truncate(FECData.sqlcandidate.Suffix.Text);

			sqlsche.CompletingLastName.Assign_Truncate(formCompact.sqlcommitteexxx.sqlvoterTreasurer.LastName.Text);
			sqlsche.CompletingFirstName.Assign_Truncate(formCompact.sqlcommitteexxx.sqlvoterTreasurer.FirstName.Text);
			sqlsche.CompletingMiddleName.Assign_Truncate(formCompact.sqlcommitteexxx.sqlvoterTreasurer.MiddleName.Text);
			sqlsche.CompletingPrefix.Assign_Truncate(formCompact.sqlcommitteexxx.sqlvoterTreasurer.Title.Text);
			sqlsche.CompletingSuffix.Assign_Truncate(formCompact.sqlcommitteexxx.sqlvoterTreasurer.Suffix.Text);

			sqlsche.CandidateOffice.Text = FECData.sqlcandidate.CandidateOfficeTypeCode.Text;
			sqlsche.CandidateState.Text = FECData.sqlcandidate.CandidateOfficeState.Text;
			sqlsche.CandidateDistrict.Text = FECData.sqlcandidate.CandidateOfficeDistrict.Text;
			sqlsche.PayeeCommitteeFecNumber.Text = context.global.sqlcommitteeMaster.FECNumber.Text;
			sqlsche.PayeeLastName.Text = "";
			sqlsche.PayeeFirstName.Text = "";
			sqlsche.PayeeMiddleName.Text = "";
			sqlsche.PayeePrefix.Text = "";
			sqlsche.PayeeSuffix.Text = "";
			// The signing date is the current local date, in the same eight-digit form.
			sqlsche.DateSigned.Data = int.Parse(System.DateTime.Now.ToString("yyyyMMdd"));
			sqlsche.TransactionId.Text = TranID;
			sqlsche.MemoCode.Text = "";
			sqlsche.MemoText.Text = "";
			sqlsche.BackReferenceTransactionId.Text = "";
			sqlsche.BackReferenceScheduleName.Text = "";

			// Looks up the election code for the invoice's election.
			sqlsche.ElectionCode.Text = FECData.sqlelection.GetElectionCode(sqlexpenditure48.sqlinvoice.ElectionId.Data);

			sqlsche.ElectionOtherDescription.Text = "";
			sqlsche.CategoryCode.Text = sqlexpenditure48.sqlexpenditurecategory.ExpenditureCategoryFECCode.Text;
			// The running total includes this row's amount.
			sqlsche.CalendarYtdExpenditures.Data = decAggregateAmount;

		}

		/// <summary>
		/// Builds the payee display name from the memo payee. Individual-type codes ("CAN", "OTH",
		/// "EMP") use last then first name, and fall back to the company name if both are empty.
		/// "ICV" uses the company name only. "UCV" prefers the company name and otherwise uses last
		/// and first. Any other code adds a warning and returns the line with nothing appended.
		/// </summary>
		public string BuildName()
		{
			var typeText = sqlexpenditure48.sqlpayeeMemo.CreditorTypeCode.Text;
			TrlDesk_Card_Disclosure_Line newLine = new TrlDesk_Card_Disclosure_Line(context);


			switch (typeText)
			{
				case "CAN":
				case "OTH":
				case "EMP":
					newLine.Append_Name(sqlexpenditure48.sqlpayeeMemo.LastName.Text, true);
					newLine.Append_Name(sqlexpenditure48.sqlpayeeMemo.FirstName.Text, true);
					// An empty line means both name parts were blank.
					if (newLine.ToString() == "")
						newLine.Append_Name(sqlexpenditure48.sqlpayeeMemo.CompanyName.Text, true);
					break;

				case "ICV":
					newLine.Append_Name(sqlexpenditure48.sqlpayeeMemo.CompanyName.Text, true);
					break;

				case "UCV":
					if (sqlexpenditure48.sqlpayeeMemo.CompanyName.Text.Length > 0)
                    {
						newLine.Append_Name(sqlexpenditure48.sqlpayeeMemo.CompanyName.Text, true);
					}
                    else
					{
						newLine.Append_Name(sqlexpenditure48.sqlpayeeMemo.LastName.Text, true);
						newLine.Append_Name(sqlexpenditure48.sqlpayeeMemo.FirstName.Text, true);
					}
					break;

				// Get_Expenditures only calls this method for the five codes above, so this
				// warning comes only from other callers.
				default:
					formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "FM24 Sch_E", "Error: Payee type ID not set" + "\n" + "Please verify payee id. " + sqlexpenditure48.sqlpayeeMemo.PayeeId.Data.ToString(), sqlexpenditure48.sqlpayeeMemo);
					break;
			}

			return newLine.ToString();
		}

		public void Create_Report()
		{
			Get_Expenditures();
		}

		/// <summary>
		/// Adds the amount when the payee matches the previous row and restarts otherwise, so the
		/// total covers consecutive rows in load order. Example: payee 7 with 6000 then 5000 gives
		/// 6000 then 11000; a following row for payee 9 with 300 resets the total to 300.
		/// </summary>
		public void FindAggregateAmount()
		{
			if (lastPayeeId == sqlexpenditure48.PayeeId.Data)
				decAggregateAmount += sqlexpenditure48.Amount.Data;
			else
				decAggregateAmount = sqlexpenditure48.Amount.Data;
			lastPayeeId = sqlexpenditure48.PayeeId.Data;
		}

		/// <summary>
		/// Rebuilds sqlexpenditure48 on each call, then walks its rows in load order. Rows before
		/// the beginning period still add to the running total but emit no line.
		/// </summary>
		public void Get_Expenditures()
		{
			{
				sqlexpenditure48 = new TrlCore_SqlTable_Expenditure(context);
				sqlexpenditure48.Join_Invoice();
				sqlexpenditure48.Join_ExpenditureCategory();
				sqlexpenditure48.Join_ExpenditureType();
				sqlexpenditure48.Join_MemoPayee();
				sqlexpenditure48.sqlpayeeMemo.JoinOuter_ZipCode();
				sqlexpenditure48.Join_Account();
				sqlexpenditure48.sqlAccount.Join_AccountType();

				// SelectColumn adds the joined columns that the loop, BuildName and
				// ActionNew_SqlTable_Expenditures read.
				sqlexpenditure48.SelectAll();

				sqlexpenditure48.SelectColumn(sqlexpenditure48.sqlinvoice.ElectionId);
				sqlexpenditure48.SelectColumn(sqlexpenditure48.sqlinvoice.CandidateXId);
				sqlexpenditure48.SelectColumn(sqlexpenditure48.sqlinvoice.InvoiceId);
				sqlexpenditure48.SelectColumn(sqlexpenditure48.sqlinvoice.CreditCardPayment);
				sqlexpenditure48.SelectColumn(sqlexpenditure48.sqlexpendituretype.ItemizedTransactionCode);
				sqlexpenditure48.SelectColumn(sqlexpenditure48.sqlexpenditurecategory.ExpenditureCategoryFECCode);
				sqlexpenditure48.SelectColumn(sqlexpenditure48.sqlexpenditurecategory.ExpenditureCategoryDescription);
				sqlexpenditure48.SelectColumn(sqlexpenditure48.sqlpayeeMemo.PayeeId);
				sqlexpenditure48.SelectColumn(sqlexpenditure48.sqlpayeeMemo.FirstName);
				sqlexpenditure48.SelectColumn(sqlexpenditure48.sqlpayeeMemo.LastName);
				sqlexpenditure48.SelectColumn(sqlexpenditure48.sqlpayeeMemo.CompanyName);
				sqlexpenditure48.SelectColumn(sqlexpenditure48.sqlpayeeMemo.Street);
				sqlexpenditure48.SelectColumn(sqlexpenditure48.sqlpayeeMemo.Street2);
				sqlexpenditure48.SelectColumn(sqlexpenditure48.sqlpayeeMemo.ZipCode);
				sqlexpenditure48.SelectColumn(sqlexpenditure48.sqlpayeeMemo.City);
				sqlexpenditure48.SelectColumn(sqlexpenditure48.sqlpayeeMemo.State);
				sqlexpenditure48.SelectColumn(sqlexpenditure48.sqlpayeeMemo.Phone);
				sqlexpenditure48.SelectColumn(sqlexpenditure48.sqlpayeeMemo.PhoneExt);
				sqlexpenditure48.SelectColumn(sqlexpenditure48.sqlpayeeMemo.EntityTypeCode);
				sqlexpenditure48.SelectColumn(sqlexpenditure48.sqlpayeeMemo.CreditorTypeCode);
				sqlexpenditure48.SelectColumn(sqlexpenditure48.sqlpayeeMemo.PayeeFilerId);
				sqlexpenditure48.SelectColumn(sqlexpenditure48.sqlpayeeMemo.PayeeFilerEntityId);
				sqlexpenditure48.SelectColumn(sqlexpenditure48.sqlAccount.sqlAccountType.CreditCard);
				sqlexpenditure48.SelectColumn(sqlexpenditure48.sqlpayeeMemo.sqlzipcode_REMOVE_THIS_JOIN.City);
				sqlexpenditure48.SelectColumn(sqlexpenditure48.sqlpayeeMemo.sqlzipcode_REMOVE_THIS_JOIN.State);

				sqlexpenditure48.SqlLoad(null);

				decimal thresholdValue;
				DialogResult answer = DialogResult.None;

				if (sqlexpenditure48.dtable.Rows.Count > 0)
				{
					flgFirstTimeThrough = true;

					formDisclosure.SetProgress_Current("Expenditures Totals", sqlexpenditure48.dtable.Rows.Count);
					// The default threshold of 10000 can drop to 200 through the dialog below.
					thresholdValue = 10000;
					for (int inlp = 0; inlp < sqlexpenditure48.dtable.Rows.Count; inlp++)
					{
						formDisclosure.GetProgress_Current();

						sqlexpenditure48.GetData(inlp);

						// Later rows are skipped before aggregation, so they never count toward
						// any total.
						if (sqlexpenditure48.ExpenditureDate.Data > FECData.dtEndingPeriod)
							continue;

						// only Schedule 24E and 24A rows
						strExpenditureType = sqlexpenditure48.sqlexpendituretype.ItemizedTransactionCode.Text;
						if (strExpenditureType == "24A" || strExpenditureType == "24E")
						{ }
						else continue;

						// Runs for every 24A/24E row up to the ending period, including rows
						// before the beginning period.
						FindAggregateAmount();

						if (sqlexpenditure48.ExpenditureDate.Data >= FECData.dtBeginPeriod)
						{
							// The dialog shows at most once per call. A YesNo box returns Yes or
							// No, so answer leaves None after the first prompt. The prompt appears
							// only if the first in-period row is below 10000.
							if (answer == DialogResult.None && decAggregateAmount < thresholdValue)
							{
								string messageText = "You did not exceed the required reporting threshold; only itemized items over $10,000 Aggregate will show." + Environment.NewLine +
																 "Would you like to override and make it a threshold of $200 instead of $10,000?" + Environment.NewLine +
																 "Usually, you only do this if testing the Report and is NOT a report that will be submitted.";
								string messageTextAbbr = "Warning threshold not meet";
								var messageButton = MessageBoxButtons.YesNo;
								answer = MessageBox.Show(messageText, messageTextAbbr, messageButton);

								if (answer == DialogResult.Yes)
								{
									thresholdValue = 200;
								}
							}

							// Example: a payee with 8000 before the period and 3000 inside it
							// reaches 11000 and emits a line; 3000 alone would need the 200
							// override.
							if (decAggregateAmount >= thresholdValue)
							{
								// Loads the invoice's candidate into FECData.sqlcandidate, which
								// ActionNew_SqlTable_Expenditures reads for the candidate fields.
								FECData.sqlcandidate.FindCandidatebyID_ReturnZeroOnNotFound(sqlexpenditure48.sqlinvoice.CandidateXId.Data);
								SetCandidateOffice();

								strCity = sqlexpenditure48.sqlpayeeMemo.City.Text;
								strState = sqlexpenditure48.sqlpayeeMemo.State.Text;
								// Maps the creditor type to an entity type: "CAN" to "CAN", "ICV"
								// and "UCV" to "ORG", and "OTH" and "EMP" to "IND". The
								// transaction id is "SE24-EXP" plus the expenditure id.
								switch (sqlexpenditure48.sqlpayeeMemo.CreditorTypeCode.Text)
								{
									case "CAN":
										strEntityType = "CAN";
										strName = BuildName();
										TranID = "SE24-EXP" + sqlexpenditure48.ExpenditureId.Data;
										base.ActionNew();
										break;

									case "ICV":
									case "UCV":
										strEntityType = "ORG";
										strName = BuildName();
										TranID = "SE24-EXP" + sqlexpenditure48.ExpenditureId.Data;
										base.ActionNew();
										break;

									case "OTH":
									case "EMP":
										strEntityType = "IND";
										strName = BuildName();
										TranID = "SE24-EXP" + sqlexpenditure48.ExpenditureId.Data;
										base.ActionNew();
										break;

									// An unknown creditor type gets a warning naming the payee id,
									// and no line is added.
									default:
										formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), "Sch_E", "Error: Creditor Type Code not set. Please verify Payee id. " + sqlexpenditure48.sqlpayeeMemo.PayeeId.Data.ToString(), sqlexpenditure48.sqlpayeeMemo);
										break;
								}
							}
						}
					}
				}
			}
		}

		public override void PrepareGrid()
		{
			PrepareGrid_Schedule_E(sqlsche);
		}

		public override void PreparePanel()
		{
		}

		/// <summary>
		/// Casts the panel's table; it must be a Schedule E table, or the cast throws. This must
		/// run before any line is filled.
		/// </summary>
		public override void PrepareTable()
		{
			sqlsche = (TrlCore_SqlTable_FEC_ScheduleE)sqltable;
		}

		/// <summary>
		/// Maps the candidate office code H, S, P or C to its word, and any other code to an empty
		/// string.
		/// </summary>
		public void SetCandidateOffice()
		{
			strCanOffice = FECData.sqlcandidate.CandidateOfficeTypeCode.Text;
			switch (strCanOffice)
			{
				case "H":
					strCanOffice = "House";
					break;

				case "S":
					strCanOffice = "Senate";
					break;

				case "P":
					strCanOffice = "President";
					break;

				case "C":
					strCanOffice = "Committee";
					break;

				default:
					strCanOffice = "";
					break;
			}
		}

		/// <summary>
		/// Must be called before Create_Report so new lines can link to the report record.
		/// </summary>
		public void SpecifyAdditionalTables(TrlCore_SqlTable_FEC_Disclosure_Report sqlfecdisclosurereport)
		{
			sqldisclosurereport = sqlfecdisclosurereport;

		}

	}

}
