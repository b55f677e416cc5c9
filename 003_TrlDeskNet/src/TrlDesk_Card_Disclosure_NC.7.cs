/*
 * Builds comma-separated disclosure report lines for debts (unpaid invoices), debt items and
 * contribution refunds, appending each field in order to the shared line buffer sbLine.
 * Generate_Invoice filters the invoice view to the reporting period and steps a progress form,
 * calling Generate_Invoice_Detail for each row. Each detail generator follows the same sequence:
 * StartLine, append the fields, optionally reconcile with the prior report, then FlushLine. When
 * the amend checkbox is set, a new row is marked as added; a changed row writes the prior line
 * marked deleted, then the new line marked added; an unchanged row is cleared. Period totals, the
 * amendment section count and the name dictionary are shared fields that these calls update.
 */
namespace TrlDeskNet
{
	using System;
	using System.Data;
	using System.Windows.Forms;
	using ExtCore;
	using ExtDeskNet;
	using TrlCore;
	using TrlDeskNet;

	public partial class TrlDesk_Card_Disclosure_NC : TrlDesk_Card_Disclosure
	{
		/// <summary>
		/// Searches the text of prior report row intRow, starting at intPos, for a line that begins
		/// with the row-ID marker. If strReceiptType is given, the line must also contain it; when
		/// it does not, one more occurrence is tried, and that second line is returned without
		/// checking its type. Returns the line without its newline, with intEnd set to the index of
		/// its last character. With no prior rows it returns "" and -1; when nothing is found it
		/// returns "" and 0.
		/// </summary>
		private string FindLineInPriorReport(string strId, string strReceiptType, int intRow, int intPos, out int intEnd)
		{
			bool flgEqual = false;
			int intStart = 0;
			int intFin = 0;
			string strEnds = "\n";
			// The search key is the quoted ID preceded by a tilde and comma, so for strId X1 the
			// text searched for is ~,"X1".
			string strLineFindId = "~,\"" + strId + "\"";
			string strLine = "";

			// With no prior rows there is nothing to search, and intEnd = -1 distinguishes this
			// case from a plain miss, which leaves intEnd at 0.
			if (sqlPriorToAmendment.dtable.Rows.Count == 0)
			{
				intEnd = -1;
				return "";
			}

			// Loads row intRow so that ReportContent.Text holds that prior report's text before
			// the search.
			sqlPriorToAmendment.GetData(intRow);
			intStart = sqlPriorToAmendment.ReportContent.Text.IndexOf(strLineFindId, intPos);
			if (intStart > -1)
			{
				if (strReceiptType == "")
					flgEqual = true;
				else
				{
					// The newline index is decremented so intFin points at the line's last
					// character; for a line starting at 10 with its newline at 25, intFin is 24
					// and Substring takes 15 characters, excluding the newline.
					intFin = sqlPriorToAmendment.ReportContent.Text.IndexOf(strEnds, intStart + 1);
					intFin--;

					strLine = sqlPriorToAmendment.ReportContent.Text.Substring(intStart, intFin - intStart + 1);
					if (strLine.IndexOf(strReceiptType) > -1)
						flgEqual = true;
					else
					{
						flgEqual = false;

						// Continues the search from the end of the rejected line so the same
						// occurrence is not found again.
						intPos = intFin;
						intStart = sqlPriorToAmendment.ReportContent.Text.IndexOf(strLineFindId, intPos);
						if (intStart < 0)
							flgEqual = false;
						else
						{
							intFin = sqlPriorToAmendment.ReportContent.Text.IndexOf(strEnds, intStart + 1);
							intFin--;

							strLine = sqlPriorToAmendment.ReportContent.Text.Substring(intStart, intFin - intStart + 1);
						}
					}
				}
			}

			// When no receipt type was given, this is the only place the matching line is cut out
			// of the text.
			if (flgEqual)
			{
				intFin = sqlPriorToAmendment.ReportContent.Text.IndexOf(strEnds, intStart + 1);
				intFin--;

				strLine = sqlPriorToAmendment.ReportContent.Text.Substring(intStart, intFin - intStart + 1);
			}

			// Returning the index of the last character lets a caller pass it back as intPos to
			// look for a later occurrence of the same ID.
			intEnd = intFin;
			return strLine;
		}

		/// <summary>
		/// Writes one debt-item line for an invoice, linked to its parent debt line by an ID built
		/// from the same invoice ID with the debt prefix used in Generate_Invoice_Detail. When
		/// amending, it compares the line with the prior report's line for the same row ID.
		/// Depending on that comparison, it marks the line as added, writes a deleted/added pair,
		/// or clears the line.
		/// </summary>
		public void Generate_DebtItem_Detail(TrlCore_SqlTable_Invoice sqlinvoicetrl)
		{
			bool flgNameFound;
			bool flgLineFound;
			int intGenerationNumber = 0;
			int intFin = 0;

			char chAmendCode = (char)46;    // '.'
			string strRowId;
			string strNameRowId;
			string strParentRowId;
			string strAmendCode = "";
			string strRowCode = "";

			string strLine = "";
			string strOriginalLine = "";

			int intPosement = 0;
			int intPos = 0;
			string strStartPiece = "";

			string strPriorLineTrimmed = "";
			string strNewLineTrimmed = "";

			// All three IDs come from the invoice or payee IDs with different prefixes, so the
			// debt-item row and its parent debt row share the invoice ID.
			strRowId = GenerateRowID(strIDPrefix_DebtItem_Invoice, sqlinvoicetrl.InvoiceId.Data);
			strNameRowId = GenerateRowID(strIDPrefix_Payee, sqlinvoicetrl.PayeeId.Data);
			strParentRowId = GenerateRowID(strIDPrefix_Debt_Invoice, sqlinvoicetrl.InvoiceId.Data);

			string memo = "Invoice ID " + sqlinvoicetrl.InvoiceId.Data.ToString();

			StartLine();
			AppendTextQuoted(strRowId, 50, false, "DebtItems - Row ID (" + memo + ")");                           // DebtId
			AppendTextQuoted(strReportRowID, 50, false, "DebtItems - Report Row ID (" + memo + ")");              // ReportId
			AppendTextQuoted(strParentRowId, 50, false, "DebtItems - Debt Row ID (" + memo + ")");                // DebtDetailId
			AppendTextQuoted(sqlinvoicetrl.sqlpayee.GetPayeeName(), 50, false, "DebtItems - Purchase Place(Payee Name - " + memo + ")");          // PurchasePlace
			AppendTextQuoted(strNameRowId, 50, false, "DebtItems - Debt Name Row ID (Payee ID - " + memo + ")");                // PurchaseName

			// The description is built as "category - type". "Non-Federal" must be removed before
			// "Federal", or it would leave "Non-" behind. For example, "Non-Federal Rent - Office"
			// becomes " Rent - Office": the double space is collapsed and the leading space is
			// kept.
			strStartPiece = sqlinvoicetrl.sqlexpenditurecategory.ExpenditureCategoryDescription.Text + " - " + sqlinvoicetrl.sqlexpendituretype.ExpenditureType.Text;
			strStartPiece = strStartPiece.Replace("Non-Federal", "");
			strStartPiece = strStartPiece.Replace("Federal", "");
			strStartPiece = strStartPiece.Replace("Fed C", "C");
			strStartPiece = strStartPiece.Replace("  ", " ");

			AppendTextQuoted(strStartPiece, 250, false, "DebtItems - Debt Item Description (Expenditure Category - " + memo + ")");        // DebtItemDescription

			AppendDate(sqlinvoicetrl.InvoiceDate.Data, true);											// DateIncurred
			AppendDecimal(sqlinvoicetrl.FinalAmount.Data, 2);											// AmountIncurred

			AppendTextQuoted(sqlinvoicetrl.Description.Text + " " + sqlinvoicetrl.Memo.Text);           // Purpose

			// intPosement marks the buffer length after the first blank amendment field. The
			// amendment code is later inserted at intPosement + 2 and the row ID at intPosement -
			// 1, so the fields written here must keep their order.
			AppendTextQuoted("");
			intPosement = sbLine.Length;															// intPosement to store start of this value...
			AppendTextQuoted("");
			AppendTextQuoted("");
			AppendTextQuoted("");

			AppendInteger((int)intGenerationNumber);                                                    // GenerationNumber
			// A blank state expenditure code defaults to "O". The default is written back into the
			// table field, not only into the output.
			if (sqlinvoicetrl.sqlstateexpenditurecategory.ExpenditureCode.Text == "")
				sqlinvoicetrl.sqlstateexpenditurecategory.ExpenditureCode.Text = "O";
			AppendTextQuoted(sqlinvoicetrl.sqlstateexpenditurecategory.ExpenditureCode.Text, 20, false, "DebtItems - Purpose Type Codes ( Invoice NC Expenditure Category  - " + memo + ")");   // PurposeTypeCodes


			if (ctlAmendNcReport.Checked)
			{
				listAmendmentRowIDs.AddIfNeeded(strRowId);

				// Looks up this row ID's line in the prior report, and snapshots the new line
				// before any amendment text is inserted into sbLine.
				strOriginalLine = FindLineInPriorReport(strRowId, "", out flgNameFound, out flgLineFound);
				strLine = sbLine.ToString();

				strPriorLineTrimmed = "";
				strNewLineTrimmed = "";
				if (strOriginalLine == "" || strOriginalLine == null)
					strPriorLineTrimmed = "";
				else
				{
					// Skips the leading fields so that only the rest of the line is compared. The
					// first end offset comes from the untrimmed original line and the second from
					// the trimmed one. If either search returns 1 or less, nothing is skipped and
					// the whole trimmed line is compared.
					strPriorLineTrimmed = RemoveAnyAmendmentData(strSection__06_DebtItem, strOriginalLine);

					intFin = FindEndOfField(strOriginalLine, strFieldType_String, 3);
					if (intFin > 1)
					{
						intFin++;
						intFin = FindEndOfField(strPriorLineTrimmed, strFieldType_String, intFin);
						if (intFin > 1)
							intFin++;
						else
							intFin = 0;
					}
					else
						intFin = 0;
					strNewLineTrimmed = strPriorLineTrimmed.Substring(intFin);
				}
			}

			// No prior line, or a prior line coded 'D', means the row is newly added, and it
			// counts as one amendment line. Otherwise the remainders of the new and prior lines
			// are compared: equal remainders clear the buffer, and different ones produce a
			// deleted prior line followed by an added new line, counting two.
			if (ctlAmendNcReport.Checked)
			{
				if (strOriginalLine != null)
				{
					if (strNewLineTrimmed != "")
					{
						// intPos stays 0 when the prior remainder is empty, so chAmendCode keeps
						// its '.' default.
						intPos = FindAmendCodeInDebtLine(strPriorLineTrimmed);
					}
					if (intPos > 0)
						chAmendCode = strOriginalLine[intPos];

					if (strPriorLineTrimmed == "" || chAmendCode == 'D') // 'D'
					{
						strAmendCode = "A";
						strRowCode = strRowId;
						// The higher offset is inserted first; inserting the row ID at intPosement
						// - 1 first would shift the spot meant for the code.
						sbLine.Insert(intPosement + 2, strAmendCode);
						sbLine.Insert(intPosement - 1, strRowCode);

						intAmendmentSectionCount++;
					}
					else
					{
						// Trims the new line the same way as the prior line, so both remainders
						// start after the same leading fields.
						intFin = FindEndOfField(strLine, strFieldType_String, 3);
						if (intFin > 1)
						{
							intFin++;
							intFin = FindEndOfField(strLine, strFieldType_String, intFin);
							if (intFin > 1)
								intFin++;
							else
								intFin = 0;
						}
						else
							intFin = 0;
						strLine = strLine.Substring(intFin);

						if (strLine.Equals(strNewLineTrimmed))
						{
							// An unchanged row leaves an empty buffer for the FlushLine at the end
							// of the method.
							sbLine.Clear();
						}
						else
						{
							strAmendCode = "D";		// Amend Code
							strRowCode = strRowId;  // Original Row Code
							// Marks the prior line as deleted by inserting "D" at the amend-code
							// position and the row ID three characters earlier, higher offset
							// first. If the position is 1 or less, or not below the original
							// line's length, the prior line is appended unmarked.
							intFin = FindAmendCodeInDebtItemLine(strPriorLineTrimmed);

							if (intFin > 1 && intFin < strOriginalLine.Length)
							{
								strPriorLineTrimmed = strPriorLineTrimmed.Insert(intFin, strAmendCode);
								strPriorLineTrimmed = strPriorLineTrimmed.Insert(intFin - 3, strRowCode);
							}

							// The deleted copy is appended here, ahead of the FlushLine at the end
							// of the method, so it comes before the added new line.
							AppendLineToContent(strPriorLineTrimmed);


							strAmendCode = "A";		// Amend Code
							strRowCode = strRowId;  // Original Row Code
							sbLine.Insert(intPosement + 2, strAmendCode);
							sbLine.Insert(intPosement - 1, strRowCode);
							intAmendmentSectionCount += 2;
						}
					}
				}
			}
			FlushLine();
		}

		/// <summary>
		/// Writes one expenditure line for a contribution refund, with the refund type code and the
		/// check payment code. The refund amount is written as both the paid and the original
		/// amount. The parent contribution's row ID is written as the original row ID, followed by
		/// the contribution's date and amount. The method also updates the period totals, applies
		/// the same amendment reconciliation as the debt lines using the expenditure section, and
		/// caches the voter's name.
		/// </summary>
		public void Generate_Expenditure_CtrRefund_Detail(TrlCore_SqlTable_DisclosureContributionRefund sqldisclosurecontributionrefund)
		{
			bool flgNameFound;
			bool flgLineFound;
			int intFin = 0;
			int intContributionTypeCode;
			bool flgParseOk;
			bool flgOrg;
			char chAmendCode = (char)46;    // '.'
			string strRowId;
			string strNameRowId;
			string strParentRowId;
			string strPaymentFrequency;
			string strContributorName;
			string strNameFirst;
			string strNameMiddle;
			string strNameLast;
			string strNameSuffix;
			string strAmendCode = "";
			string strRowCode = "";
			string strLine = "";
			string strOriginalLine = "";

			int intPosement = 0;
			int intPos = 0;
			string strContributionType;

			string strPriorLineTrimmed = "";
			string strNewLineTrimmed = "";

			strRowId = GenerateRowID(strIdPrefix_Contribution_Refund, sqldisclosurecontributionrefund.ContributionRefundId.Data);
			strNameRowId = GenerateRowID(strIdPrefix_Voter, sqldisclosurecontributionrefund.VoterId.Data);
			strParentRowId = GenerateRowID(strIdPrefix_Contribution, sqldisclosurecontributionrefund.ContributionId.Data);

			// aName is rebuilt on every call but is stored only if its name row ID is new; memo
			// describes the record inside each field label.
			aName = new TrlDesk_Disclosure_NC_Name(context, "Refund of Contribution", sqldisclosurecontributionrefund.ContributionId.Data, this);
			string memo = aName.GetDataDescription();

			StartLine();
			AppendTextQuoted(strRowId, 50, false, "Expenditures - Row ID (" + memo + ")");                           // DisclosureContributionId, Row ID
			AppendTextQuoted(strReportRowID, 50, false, "Expenditures - Report Row ID (" + memo + ")");                      // ReportId, Report Row ID

			flgOrg = sqldisclosurecontributionrefund.IsOrganization.Data;
			// For organizations the whole name is held in FirstName.
			if (flgOrg)
				strContributorName = sqldisclosurecontributionrefund.FirstName.Text; // CompanyName;
			else
			{
				strNameFirst = sqldisclosurecontributionrefund.FirstName.Text;
				strNameMiddle = sqldisclosurecontributionrefund.MiddleName.Text;
				strNameLast = sqldisclosurecontributionrefund.LastName.Text;
				strNameSuffix = sqldisclosurecontributionrefund.Suffix.Text;

				// Joins first, optional middle, last and optional suffix names with single spaces,
				// skipping null or empty middle and suffix names. For example, "Ann", null, "Lee"
				// and "Jr" become "Ann Lee Jr". The result is not trimmed, so an empty first name
				// leaves a leading space.
				strContributorName = strNameFirst;
				if (!sqldisclosurecontributionrefund.MiddleName.NullValue_Actual && sqldisclosurecontributionrefund.MiddleName.Text != "")
					strContributorName += " " + strNameMiddle;
				strContributorName += " " + strNameLast;
				if (!sqldisclosurecontributionrefund.Suffix.NullValue_Actual && sqldisclosurecontributionrefund.Suffix.Text != "")
					strContributorName += " " + strNameSuffix;
			}

			AppendTextQuoted(strContributorName, 250, false, "Expenditures - Name (Voter Name - " + memo + ")");                            // Contributor Name
			AppendTextQuoted(strNameRowId, 50, false, "Expenditures - Name RowID (Voter ID - " + memo + ")");                            // Contributor row id

			AppendTextQuoted(strExpenditureTypeCode_RefundOrReimbursement, 4, false, "Expenditure - ExpenditureTypeCode (RFND" + memo + ")"); // RFND Recipient Type
			AppendTextQuoted(" ");                                                                                          // Voter Address

			// Filters the account view to the payment account and reads its first row, so the bank
			// name comes from the first match.
			FilterAccount(sqldisclosurecontributionrefund.PaymentAccountId.Data);
			sqlaccountxx.GetDataThruView(0);
			string strAccountRowCode = GenerateRowCode(strIDPrefix_Account, sqldisclosurecontributionrefund.PaymentAccountId.Data, sqlaccountxx.BankName.Text);

			AppendTextQuoted(strAccountRowCode, 20, false, "Receipts (Account Code - " + memo + ")");     // Account Code

			AppendTextQuoted(strPaymentCode_Check, 4, true, "Expenditures - Payment Code (" + memo + ")");  // Payment Code (CHK)
			AppendTextQuoted(sqldisclosurecontributionrefund.CheckNumber.Text, 20, true, "Expenditures - Payment Number (Check Number - " + memo + ")");        // Check number

			AppendDate(sqldisclosurecontributionrefund.Date.Data, true);                                             // Date paid
			AppendDecimal(sqldisclosurecontributionrefund.Amount.Data, 2);                         // refund amount
			AppendDecimal(sqldisclosurecontributionrefund.Amount.Data, 2);                         // OriginalAmount

			AppendTextQuoted(" ");                                                                                          // LiquidationDate
			AppendTextQuoted("Refund", 250);                                                                                // Purpose
			AppendTextQuoted(" ");                                                                    // PaymentFrequency

			AppendTextQuoted(" ");                                                                           // CandidateOfficeRelationCode
			AppendTextQuoted(strParentRowId, 20, true, "Expenditures - Original Row ID ( <TBD> - " + memo + ")");                                                                                     // Original Row ID
			AppendDate(sqldisclosurecontributionrefund.ContributionDate.Data, true);                                               // ReceiptDate
			AppendDecimal(sqldisclosurecontributionrefund.ContributionAmount.Data, 2);                  // ReceiptAmount
			AppendInteger(0);                                                               // ReceiptLevelCode
			AppendTextQuoted(sqldisclosurecontributionrefund.Description.Text);                                               // Description
			AppendTextQuoted(" ", 50);                                                            // RowIDForMemo

			// The amendment insertions below are made relative to this mark, so the blank fields
			// that follow must keep their order.
			intPosement = sbLine.Length;
			AppendTextQuoted(" ", 1);                                                             // APA Code
			AppendTextQuoted(" ", 50);                                                            // Row ID (Blank - only on amendments)
			AppendTextQuoted(" ", 2);                                                             // A/D code
			AppendTextQuoted(" ", 1);                                                             // Receipt form type code
			AppendTextQuoted(" ", 1); ;                                                           // Receipt Location Code
			AppendTextQuoted(" ", 250);                                                           // Receipt StateOrForeignLocationDescription
			AppendTextQuoted(" ");                                                                                          // ContribTypeDesc
			AppendInteger(0);                                                                                               // ContributionAmount1
			AppendInteger(0);                                                                             // SuppAnnualCampaign1

			AppendText(" ");                                                                              // PaymentFrequency
			AppendTextQuoted(" ");                                                             // Part (v2.4)
			AppendTextQuoted(" ");                                                                       // Part Description (v2.4)
			AppendTextQuoted("L");                                                               // Occupation Type Code - Hard-coded as 'L'

			// Every refund adds to the non-media expenditure total for the period.
			decSumExpNonMediaPeriod += sqldisclosurecontributionrefund.Amount.Data;

			strContributionType = "";
			// The in-kind total is updated only inside the !flgParseOk branch, when
			// GetContributionType maps the parsed code to the in-kind payment code.
			intContributionTypeCode = ExtCore_Int32.Parse(context, sqldisclosurecontributionrefund.ContributionType.Text, out flgParseOk);
			if (!flgParseOk)
			{
				strContributionType = GetContributionType(intContributionTypeCode);
				if (strContributionType == strPaymentCode_InKind)
					decSumExpInKindAmountPeriod += sqldisclosurecontributionrefund.Amount.Data;
			}

			// Amounts below 50.01 write 1 and larger amounts write 0; for example 50.00 gives 1
			// and 50.01 gives 0.
			if (sqldisclosurecontributionrefund.Amount.Data < 50.01m)
				AppendInteger(1);
			else
				AppendInteger(0);

			if (ctlAmendNcReport.Checked)
			{
				listAmendmentRowIDs.AddIfNeeded(strRowId);

				// Same prior-line lookup and field skipping as the debt item, but for the
				// expenditure section.
				strOriginalLine = FindLineInPriorReport(strRowId, "", out flgNameFound, out flgLineFound);
				strLine = sbLine.ToString();

				strPriorLineTrimmed = "";
				strNewLineTrimmed = "";
				if (strOriginalLine == "" || strOriginalLine == null)
					strPriorLineTrimmed = "";
				else
				{
					strPriorLineTrimmed = RemoveAnyAmendmentData(strSection__07_Expenditure, strOriginalLine);

					intFin = FindEndOfField(strOriginalLine, strFieldType_String, 3);
					if (intFin > 1)
					{
						intFin++;
						intFin = FindEndOfField(strPriorLineTrimmed, strFieldType_String, intFin);
						if (intFin > 1)
							intFin++;
						else
							intFin = 0;
					}
					else
						intFin = 0;
					strNewLineTrimmed = strPriorLineTrimmed.Substring(intFin);
				}
			}

			// Same decision as for debt items: a new or previously deleted row gets "A"; an
			// unchanged row is cleared; a changed row writes a deleted prior line and then the
			// added new line.
			if (ctlAmendNcReport.Checked)
			{
				if (strOriginalLine != null)
				{
					if (strNewLineTrimmed != "")
					{
						intPos = FindAmendCodeInExpenditureLine(strPriorLineTrimmed);
					}
					if (intPos > 0)
						chAmendCode = strOriginalLine[intPos];

					if (strPriorLineTrimmed == "" || chAmendCode == 'D') // 'D'
					{
						strAmendCode = "A";
						strRowCode = strRowId;
						sbLine.Insert(intPosement + 2, strAmendCode);
						sbLine.Insert(intPosement - 1, strRowCode);

						intAmendmentSectionCount++;
					}
					else
					{
						intFin = FindEndOfField(strLine, strFieldType_String, 3);
						if (intFin > 1)
						{
							intFin++;
							intFin = FindEndOfField(strLine, strFieldType_String, intFin);
							if (intFin > 1)
								intFin++;
							else
								intFin = 0;
						}
						else
							intFin = 0;
						strLine = strLine.Substring(intFin);

						if (strLine.Equals(strNewLineTrimmed))
						{
							sbLine.Clear();
						}
						else
						{
							strAmendCode = "D";     // Amend Code
							strRowCode = strRowId;  // Original Row Code
							intFin = FindAmendCodeInExpenditureLine(strPriorLineTrimmed);
							if (intFin > 1 && intFin < strOriginalLine.Length)
							{
								strPriorLineTrimmed = strPriorLineTrimmed.Insert(intFin, strAmendCode);
								strPriorLineTrimmed = strPriorLineTrimmed.Insert(intFin - 3, strRowCode);
							}

							AppendLineToContent(strPriorLineTrimmed);

							strAmendCode = "A";     // Amend Code
							strRowCode = strRowId;  // Original Row Code
							sbLine.Insert(intPosement + 2, strAmendCode);
							sbLine.Insert(intPosement - 1, strRowCode);

							intAmendmentSectionCount += 2;
						}
					}
				}
			}
			FlushLine();

			// The voter relationship is stored in strPaymentFrequency and passed on with the
			// cached name.
			strPaymentFrequency = GetNcVoterRelationship(sqldisclosurecontributionrefund.VoterId.Data);

			// Save the name, with references to it, for future use...
			if (!dictionaryName.ContainsKey(strNameRowId))
			{
				// The first line to reach a given name row ID stores its name; later refunds for
				// the same voter do not replace it.
				aName.SetFromDiscCtrRef(sqldisclosurecontributionrefund, strPaymentFrequency, strContributorName, strNameRowId, strReportRowID);
				dictionaryName.Add(strNameRowId, aName);
			}
		}

		/// <summary>
		/// Selects invoices dated within the period, or with a positive balance at period start,
		/// and writes one debt line for each. The filter uses grid column names when context.UseQ
		/// is set and SQL column names otherwise. The two conditions are joined with OR before
		/// being applied as the view's row filter.
		/// </summary>
		public void Generate_Invoice()
		{
			string strFilterDate;
			string strFilterAmount;
			int intSeq;

			sqlinvoicexx.EnsureViewPresent();
			if (context.UseQ)
				strFilterDate = ExtCore_SqlTable.StringFromDateRange(context, sqlinvoicexx.InvoiceDate.SqlGridColName, dtBeginPeriod, dtEndingPeriod);
			else
				strFilterDate = ExtCore_SqlTable.StringFromDateRange(context, sqlinvoicexx.InvoiceDate.SqlColName, dtBeginPeriod, dtEndingPeriod);

			if (context.UseQ)
				strFilterAmount = ExtCore_SqlTable.StringFromRelation(context, sqlinvoicexx.BalanceAtPeriodStart.SqlGridColName, ">", 0m);
			else
				strFilterAmount = ExtCore_SqlTable.StringFromRelation(context, sqlinvoicexx.BalanceAtPeriodStart.SqlColName, ">", 0m);

			strFilterDate = ExtCore_SqlTable.StringFromOr(context, strFilterDate, strFilterAmount);

			// All the filters have been made. need to show the progress bar here...
			sqlinvoicexx.dataview.RowFilter = strFilterDate;
			// The progress bar is sized from the filtered count, which is also the loop bound.
			frmProgressxx.Reset(sqlinvoicexx.dataview.Count);
			frmProgressxx.SetText("Processing Invoices, Generating Debt Output...");

			for (intSeq = 0; intSeq < sqlinvoicexx.dataview.Count; intSeq++)
			{
				sqlinvoicexx.GetDataThruView(intSeq);
				frmProgressxx.Step();

				// A cancel returns at once, before any remaining invoices are written and before
				// the row filter is reset below.
				if (frmProgressxx.Cancel)
				{
					return;
				}

				Generate_Invoice_Detail(sqlinvoicexx);
			}

			// Restores the unfiltered invoice view once all rows are written.
			sqlinvoicexx.dataview.RowFilter = "";
		}

		/// <summary>
		/// Writes one debt line for an invoice: the payee name, "TO", the description, the
		/// beginning balance, the amount incurred this period, a payment or final amount, the
		/// ending balance and the purpose. It then applies the amendment reconciliation for the
		/// debt section. The ending balance is added to the owed total, and the payee's name is
		/// cached once per payee row ID.
		/// </summary>
		protected void Generate_Invoice_Detail(TrlCore_SqlTable_Invoice sqlinvoice)
		{
			bool flgNameFound;
			bool flgLineFound;
			int intGenerationNumber = 0;
			int intFin = 0;
			bool flgOrg;
			char chAmendCode = (char)46;    // '.'
			string strRowId;
			string strNameRowId;
			string strContributorName = "";
			string strNameFirst;
			string strNameLast;
			string strAmendCode = "";
			string strRowCode = "";
			string strLine = "";
			string strOriginalLine = "";

			int intPosement = 0;
			int intPos = 0;

			string strPriorLineTrimmed = "";
			string strNewLineTrimmed = "";

			string strContributionType;

			strRowId = GenerateRowID(strIDPrefix_Debt_Invoice, sqlinvoice.InvoiceId.Data);
			strNameRowId = GenerateRowID(strIDPrefix_Payee, sqlinvoice.PayeeId.Data);

			aName = new TrlDesk_Disclosure_NC_Name(context, "Invoice", sqlinvoice.InvoiceId.Data, this);
			string memo = aName.GetDataDescription();
			
			StartLine();
			AppendTextQuoted(strRowId, 50, false, "Debts - Row ID (" + memo + ")");                           // DebtId, Row ID
			AppendTextQuoted(strReportRowID, 50, false, "Debts - Report Row ID (" + memo + ")");                      // ReportId, Report Row ID

			// Without a company name, the payee's first and last names are joined and trimmed, so
			// "" and "Lee" give "Lee". With a company name, strContributorName stays "" and is
			// passed on empty when the name is cached.
			if (sqlinvoice.sqlpayee.CompanyName.NullValue_Actual || sqlinvoice.sqlpayee.CompanyName.Text == "")
			{
				strNameFirst = sqlinvoice.sqlpayee.FirstName.Text;
				strNameLast = sqlinvoice.sqlpayee.LastName.Text;

				strContributorName = strNameFirst;
				strContributorName += " " + strNameLast;
				strContributorName = strContributorName.Trim();

				AppendTextQuoted(strContributorName, 250, false, "Debts - Name (Payee First/Last Name - " + memo + ")");                            // Contributor Name
			}
			else
			{
				AppendTextQuoted(sqlinvoice.sqlpayee.CompanyName, 250, false, "Debts - Name (Payee Company Name - " + memo + ")");
			}

			AppendTextQuoted(strNameRowId, 50, false, "Debts - Name RowID (Payee ID - " + memo + ")");                            // Contributor row id

			AppendTextQuoted("TO");

			strContributionType = sqlinvoice.sqlexpenditurecategory.ExpenditureCategoryDescription.Text + " - " + sqlinvoice.sqlexpendituretype.ExpenditureType.Text;
			strContributionType = strContributionType.Replace("Non-Federal", "");
			strContributionType = strContributionType.Replace("Federal", "");
			strContributionType = strContributionType.Replace("Fed C", "C");
			strContributionType = strContributionType.Replace("  ", " ");

			AppendTextQuoted(strContributionType, 250, true, "Debts - Description (Expenditure Category and Type - " + memo + ")");

			AppendDecimal(sqlinvoice.BalanceAtPeriodStart.Data, 2);										// Beginning Balance
			// Net incurred amount for the period; for example, expenditures of 300 and refunds of
			// 50 write 250.
			AppendDecimal(sqlinvoice.ExpendituresThisPeriod.Data - sqlinvoice.ExpenditureRefundsThisPeriod.Data, 2);											// Amt Incurred

			// An invoice with a zero starting balance writes its final amount and has its ID
			// recorded in listInvoiceIDs; any other invoice writes zero here.
			if (sqlinvoice.BalanceAtPeriodStart.Data == decimal.Zero)
			{
				AppendDecimal(sqlinvoice.FinalAmount.Data, 2);                           // Amt Incurred
				listInvoiceIDs.Add(sqlinvoice.InvoiceId.Data);
			}
			else
				AppendDecimal(decimal.Zero, 2);                           // Amt Payment

			AppendDecimal(sqlinvoice.BalanceAtPeriodEnd.Data, 2);										// Ending Balance
			decSumInvOwedPeriod += sqlinvoice.BalanceAtPeriodEnd.Data;
			
			AppendTextQuoted(sqlinvoice.Description.Text + " " + sqlinvoice.Memo.Text);           // Purpose

			AppendTextQuoted("");
			// Marks where the amendment code and row ID are inserted later, as in the debt-item
			// line.
			intPosement = sbLine.Length;
			AppendTextQuoted("");
			AppendTextQuoted("");
			AppendTextQuoted("");

			AppendInteger((int)intGenerationNumber);                                                    // GenerationNumber

			if (ctlAmendNcReport.Checked)
			{
				listAmendmentRowIDs.AddIfNeeded(strRowId);

				strOriginalLine = FindLineInPriorReport(strRowId, "", out flgNameFound, out flgLineFound);
				strLine = sbLine.ToString();

				strPriorLineTrimmed = "";
				strNewLineTrimmed = "";
				// Skips the leading fields of the prior debt line before comparison, with the same
				// fallback to 0 as the other generators.
				if (strOriginalLine == "" || strOriginalLine == null)
					strPriorLineTrimmed = "";
				else
				{
					strPriorLineTrimmed = RemoveAnyAmendmentData(strSection__05_Debt, strOriginalLine);

					intFin = FindEndOfField(strOriginalLine, strFieldType_String, 3);
					if (intFin > 1)
					{
						intFin++;
						intFin = FindEndOfField(strPriorLineTrimmed, strFieldType_String, intFin);
						if (intFin > 1)
							intFin++;
						else
							intFin = 0;
					}
					else
						intFin = 0;
					strNewLineTrimmed = strPriorLineTrimmed.Substring(intFin);
				}
			}

			if (ctlAmendNcReport.Checked)
			{
				if (strOriginalLine != null)
				{
					if (strNewLineTrimmed != "")
					{
						intPos = FindAmendCodeInDebtLine(strPriorLineTrimmed);
					}
					if (intPos > 0)
						chAmendCode = strOriginalLine[intPos];

					if (strPriorLineTrimmed == "" || chAmendCode == 'D') // 'D'
					{
						strAmendCode = "A";
						strRowCode = strRowId;
						sbLine.Insert(intPosement + 2, strAmendCode);
						sbLine.Insert(intPosement - 1, strRowCode);

						intAmendmentSectionCount++;
					}
					else
					{
						intFin = FindEndOfField(strLine, strFieldType_String, 3);
						if (intFin > 1)
						{
							intFin++;
							intFin = FindEndOfField(strLine, strFieldType_String, intFin);
							if (intFin > 1)
								intFin++;
							else
								intFin = 0;
						}
						else
							intFin = 0;
						strLine = strLine.Substring(intFin);

						if (strLine.Equals(strNewLineTrimmed))
						{
							sbLine.Clear();
						}
						else
						{
							strAmendCode = "D";     // Amend Code
							strRowCode = strRowId;  // Original Row Code
							intFin = FindAmendCodeInDebtLine(strPriorLineTrimmed);

							if (intFin > 1 && intFin < strOriginalLine.Length)
							{
								strPriorLineTrimmed = strPriorLineTrimmed.Insert(intFin, strAmendCode);
								strPriorLineTrimmed = strPriorLineTrimmed.Insert(intFin - 3, strRowCode);
							}

							AppendLineToContent(strPriorLineTrimmed);


							strAmendCode = "A";     // Amend Code
							strRowCode = strRowId;  // Original Row Code
							sbLine.Insert(intPosement + 2, strAmendCode);
							sbLine.Insert(intPosement - 1, strRowCode);

							intAmendmentSectionCount += 2;
						}
					}
				}
			}

			FlushLine();


				// After the line is flushed, a pending error or warning flag adds an empty message
				// entry.
				if (flgErrWarnMsgMade)
					AddErrWarnMsg("", false);

			// An "ORG" payee counts as an organization only if filtering the account view by its
			// company name leaves at least one row.
			strContributionType = GetPayeeType(sqlinvoice.sqlpayee);
			if (strContributionType == "ORG")
			{
				FilterAccount(sqlinvoice.sqlpayee.CompanyName.Text);
				flgOrg = sqlaccountxx.dataview.Count >= 1;
			}
			else
				flgOrg = false;

			// Save the name, with references to it, for future use...
			if (!dictionaryName.ContainsKey(strNameRowId))
			{
				// Only the first invoice for a payee row ID stores the name; later invoices for
				// the same payee are skipped.
				aName.SetFromUnpaidInvoice(sqlinvoice, strContributorName, flgOrg, strNameRowId, strReportRowID);
				dictionaryName.Add(strNameRowId, aName);
			}
		}
	}
}
