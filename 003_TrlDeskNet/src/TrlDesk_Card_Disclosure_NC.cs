/*
 * Builds the disclosure report text one section at a time. Each section is written as a category
 * header from WriteCategoryBegin, then a quoted column-header row, then detail lines. Each line is
 * assembled in sbLine through StartLine, the Append calls and FlushLine, and the section is closed
 * by WriteCategoryEnd. When ctlAmendNcReport is checked, detail lines are compared with the
 * matching line of the prior report. New rows get an "A" code, changed rows also re-emit the prior
 * line with a "D" code, and every row ID touched is kept in listAmendmentRowIDs.
 * ActionGenerate_Amend_Delete later emits "D" lines for prior rows never touched, and the section
 * count written in the header is overwritten with intAmendmentSectionCount.
 */
using Janus.Windows.Schedule;
using System;
using System.Data;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using ExtCore;
using TrlCore;
using ExtDeskNet;
using System.Runtime.CompilerServices;

namespace TrlDeskNet
{
	public partial class TrlDesk_Card_Disclosure_NC : TrlDesk_Card_Disclosure
	{
		#region Methods (Action)

		/// <summary>
		/// Writes one account detail line and, in amendment mode, decides whether the line is
		/// added, replaced or left out, then registers the account's name entry in dictionaryName.
		/// </summary>
		public void ActionGenerate_Account_Detail(TrlCore_SqlTable_DisclosureAccount sqldisclosureaccount)
		{
			bool flgLineFound;
			bool flgDeleteAccount;
			char chAmend;
			int intPos;
			int intLineStart;
			int intPos2;
			int intPosAmend = 0;
			string strRowID;
			string strRowCode;
			string strRowID_Name;
			string strLine_PriorReport = "";
			string strLine_Amend = "";
			string strLine_Amend_Letter;
			string strLine_Amend_Maybe = "";
			string stramendline = "";
			string strTemp;
			decimal decBeginBalancePeriod;


			// Row ID and row code both derive from the account ID under the account prefix, so the
			// same account yields the same row ID in the prior report and can be matched there.
			strRowID = GenerateRowID(strIDPrefix_Account,sqldisclosureaccount.AccountId.Data);
			strRowCode = GenerateRowCode(strIDPrefix_Account,sqldisclosureaccount.AccountId.Data,sqldisclosureaccount.BankName.Text);


			strRowID_Name = GenerateRowID(strIDPrefix_Account_Name,sqldisclosureaccount.AccountId.Data);

			// Need name information to form the Name portion of the "Name" column description for this output
			aName = new TrlDesk_Disclosure_NC_Name(context, "Account",sqldisclosureaccount.AccountId.Data,this);
			// strTemp is used here only inside field labels passed to the Append calls; it is
			// overwritten with the row ID later in amendment mode.
			strTemp = aName.GetDataDescription();


			StartLine();
			AppendTextQuoted(strRowID, 50, false,"Accounts - Row ID (" + strTemp + ")");
			AppendTextQuoted(strReportRowID, 50, false,"Accounts - Report Row ID (" + strTemp + ")");
			AppendTextQuoted(sqldisclosureaccount.BankName.Text, 250, false, "Accounts - Name (Bank Name - " + strTemp + ")");
			AppendTextQuoted(strRowID_Name, 50, false, "Accounts - Name Row ID (" + strTemp + ")");
			AppendTextQuoted(strRowCode, 20, false,"Accounts - Account Code (Account ID and Bank Name - " + strTemp + ")");
			AppendTextQuoted("To facilitate daily financial needs of organization");
			// Accounts with no entry in dictionaryAccountBalance get a zero beginning balance and
			// add nothing to decTotalAccountBeginBalancePeriod; either way the end balance is
			// computed by GetAccountEndBalance from the beginning balance chosen here.
			if (dictionaryAccountBalance.ContainsKey(sqldisclosureaccount.AccountId.Data))
			{
				TrlDesk_Disclosure_NC_AccountBalance balance = dictionaryAccountBalance[sqldisclosureaccount.AccountId.Data];
				AppendDecimal(balance.ctlBeginningBalance.Data,2);
				decBeginBalancePeriod = balance.ctlBeginningBalance.Data;
				decTotalAccountBeginBalancePeriod += decBeginBalancePeriod; // NET-350
			}
			else
			{
				AppendDecimal(decimal.Zero,2);
				decBeginBalancePeriod = decimal.Zero;
			}
			AppendDecimal(GetAccountEndBalance(sqldisclosureaccount.AccountId.Data,decBeginBalancePeriod),2);
			AppendTextQuoted("");
			AppendTextQuoted("");
			AppendTextQuoted("");

			// intLineStart marks the position after the first three empty fields; the amendment
			// row ID and letter are later inserted at offsets relative to it.
			intLineStart = sbLine.Length;

			AppendTextQuoted("");
			AppendTextQuoted("");
			AppendTextQuoted("");
			AppendTextQuoted(sqldisclosureaccount.sqlAccountType.AccountType, 30, false,"Accounts - Account Type (Account Type - " + strTemp + ")");
			AppendTextQuoted("");
			AppendInteger(0);


			// In amendment mode, the row ID is recorded so ActionGenerate_Amend_Delete will not
			// mark this row deleted, and the prior report is searched for a line with the same row
			// ID.
			if (ctlAmendNcReport.Checked)
			{
				// listAmendmentRowIDs contains list of affected Row ID's, whether NEW, UPDATE, or DELETE in Quarterly Amendment Report
				listAmendmentRowIDs.AddIfNeeded(strRowID);
				// ^^ UPDATE: Candidates AND PCs

				// NET-443
				strLine_PriorReport = FindLineInPriorReport(strRowID, "", out flgLineFound, out flgDeleteAccount);
				// The new line is captured before any amendment data is inserted, so it can be
				// compared with the prior line on equal terms.
				stramendline = sbLine.ToString(); // NET-443

				strLine_Amend = "";
				if (strLine_PriorReport == "" || strLine_PriorReport == null)
					strLine_Amend = "";
				else // we found line in prior NC report
				{
					// strLine_Amend is the prior line with its amendment data removed. The offset
					// computed next skips the first two string fields starting at index 3, so the
					// row ID and report row ID are left out of the comparison. If either field end
					// is not found (result 1 or less), the offset falls back to 0 and the whole
					// line is used.
					strLine_Amend = RemoveAnyAmendmentData(strSection__04_Account, strLine_PriorReport);
					intPos = FindEndOfField(strLine_PriorReport, strFieldType_String, 3);
					if (intPos > 1)
					{
						intPos++;
						intPos = FindEndOfField(strLine_Amend, strFieldType_String, intPos);
						if (intPos > 1)
							intPos++;
						else
							intPos = 0;
					}
					else
						intPos = 0;

					strLine_Amend_Maybe = strLine_Amend.Substring(intPos); // NET-443

				}
			}

			// A null prior line skips all amendment marking; an empty one still enters and is
			// handled as a new row.
			if (ctlAmendNcReport.Checked && strLine_PriorReport != null)
			{
				if (strLine_Amend_Maybe != "")
				{
					intPosAmend = FindAmendCodeInAccountLine(strLine_Amend);
				}
				// With no amendment code position found, '.' stands in so the 'D' test below
				// fails.
				if (intPosAmend > 0)
					chAmend = strLine_PriorReport[intPosAmend];
				else
					chAmend = '.';

				// No prior line, or a prior line already coded 'D', means the row is treated as
				// added: it gets "A" and counts once.
				if (strLine_Amend == "" || chAmend == 'D')
				{
					strLine_Amend_Letter = "A";
					strTemp = strRowID;

					// The insert at the higher offset runs first so the lower offset, intLineStart
					// - 1, still points where it did before.
					sbLine.Insert(intLineStart + 2, strLine_Amend_Letter);
					sbLine.Insert(intLineStart - 1, strTemp);

					intAmendmentSectionCount++;
				}
				else
				{
					// NET-443
					intPos = FindEndOfField(stramendline, strFieldType_String, 3);
					if (intPos > 1)
					{
						intPos++;
						intPos = FindEndOfField(stramendline, strFieldType_String, intPos);
						if (intPos > 1)
							intPos++;
						else
							intPos = 0;
					}
					else
						intPos = 0;

					stramendline = stramendline.Substring(intPos);

					if (stramendline.Equals(strLine_Amend_Maybe))
					{
						// An unchanged row is cleared from sbLine, so it adds nothing to the
						// amendment count.
						sbLine.Clear();
					}
					else
					{

						strLine_Amend_Letter = "D";
						strTemp = strRowID;

						// and then, knowing the Amend is "D"-lete, we'll put that information into the prior report:

						intPos2 = FindAmendCodeInAccountLine(strLine_Amend);
						// The prior line is marked only when the code position lies inside it;
						// otherwise it is appended unmarked.
						if (intPos2 > 1 && intPos2 < strLine_PriorReport.Length)
						{
							strLine_Amend = strLine_Amend.Insert(intPos2, strLine_Amend_Letter);
							// The letter is inserted first at intPos2, then the row ID three
							// characters earlier, so the earlier insert does not shift the
							// letter's position.
							strLine_Amend = strLine_Amend.Insert(intPos2 - 3, strTemp);
						}
						// and add it into the report
						AppendLineToContent(strLine_Amend);

						strLine_Amend_Letter = "A";
						strTemp = strRowID;

						sbLine.Insert(intLineStart + 2, strLine_Amend_Letter);
						sbLine.Insert(intLineStart - 1, strTemp);

						// A changed row counts twice: the re-emitted prior "D" line and the new
						// "A" line.
						intAmendmentSectionCount += 2;

					}
				}
			}
			// Writes what is left in sbLine, which is empty when an unchanged row was cleared
			// above.
			FlushLine();

			// Only the first name object stored under a name row ID is kept; a repeat leaves the
			// existing entry untouched.
			if (!dictionaryName.ContainsKey(strRowID_Name))
			{
				aName.SetFromAccounts(sqldisclosureaccount, strRowID_Name, strReportRowID);
				dictionaryName.Add(strRowID_Name, aName);
			}
		}
		public void ActionGenerate_AdminSupport()
		{
			bool flgHit;
		}

		public void ActionGenerate_AdminSupport_Detail()
		{
			string strRowID;
			string strRowCode;
			int intZero;

			strRowID = GenerateRowID("ADMS", -1);
			strRowCode = "(Admin Support ID <ParentID>)";

			intZero = 0;

			StartLine();
			AppendTextQuoted(strRowID, 50, false,"Admin Support - Row ID (" + strRowCode + ")");
			AppendTextQuoted(strReportRowID, 50, false,"Admin Support - Report Row ID (" + strRowCode + ")");
			AppendTextQuoted(/*parent entity name*/"<TBD - parent entity name>", 250, false, "Admin Support - Parent Entity Name ( <TBD> - " + strRowCode + ")");
			AppendTextQuoted(/*category type*/"TBD", 3, false, "Admin Support - Item Code ( <TBD> - " + strRowCode + ")");
			AppendTextQuoted(/*description*/"<TBD - item description>", 250, false, "Admin Support - Item Description ( <TBD> - " + strRowCode + ")");
			AppendDecimal(-1,2);
			AppendTextQuoted(/*comment*/"<TBD - comment>", 1000, false, "Admin Support - Comment ( <TBD> - " + strRowCode + ")");
			AppendTextQuoted("");
			AppendTextQuoted("");
			AppendTextQuoted("");
			AppendTextQuoted("");
			AppendInteger(intZero);
			FlushLine();
		}

		/// <summary>
		/// str1 is the section marker. The prior report is searched for it, and each line up to the
		/// next "\n[" is walked. Any row whose ID was not recorded in listAmendmentRowIDs while
		/// this section was generated is re-emitted with a "D" code.
		/// </summary>
		public void ActionGenerate_Amend_Delete(string str1)
		{
			bool flgLineFound = false;
			bool flgDeleteAccount = false;

			char ch;
			char ch2;
			int i;
			int intLineStart;
			int intPos;
			int intPos2;
			int intStop;
			int intPriorReportFilePos;
			string strLine_PriorReport;
			string strAmend_RowID;


			// With no prior report rows there is nothing to delete.
			if (sqlPriorToAmendment.dtable.Rows.Count == 0)
				return;


			// The loop starts and stops at the last index, so only the last prior report row is
			// examined.
			for (i = sqlPriorToAmendment.dtable.Rows.Count - 1;i >= sqlPriorToAmendment.dtable.Rows.Count - 1;i--)
			{
				sqlPriorToAmendment.GetData(i);

				intPos = sqlPriorToAmendment.ReportContent.Text.IndexOf(str1, 0);

				if (intPos < 0)
					continue;
				intLineStart = intPos;

				// If no later "\n[" exists, IndexOf returns -1, the while condition fails, and no
				// lines are processed.
				intStop = sqlPriorToAmendment.ReportContent.Text.IndexOf("\n[",intLineStart);

				// Lines are read only while more than 70 characters remain before the next section
				// marker.
				while (intLineStart + 70 < intStop && !flgLineFound)
				{
					// The returned line ends at intPriorReportFilePos, which is where the walk
					// resumes after this line.
					strLine_PriorReport = FindLineInPriorReport(intLineStart, out intPriorReportFilePos);
					intPos2 = strLine_PriorReport.IndexOf("\",\"", 3);
					// The row ID runs from index 3 up to the first "\",\"" after it; for example,
					// with that separator at index 9, Substring(3, 6) takes characters 3 to 8.
					strAmend_RowID = strLine_PriorReport.Substring(3, intPos2 - 3);

					// The header row is excluded by comparing its uppercase first field with "ROW
					// ID".
					if (!listAmendmentRowIDs.Contains(strAmend_RowID) && strAmend_RowID.ToUpper() != "ROW ID")
					{
						flgDeleteAccount = false;
						switch (str1)
						{
							// Every case follows the same steps, each using its section's own
							// finder for the amendment-code position.
							case strSection__04_Account:
								intPos2 = FindAmendCodeInAccountLine(strLine_PriorReport);
								if (intPos2 > 1 && intPos2 < strLine_PriorReport.Length)
								{
									ch = strLine_PriorReport[intPos2 + 1];
									ch2 = strLine_PriorReport[intPos2 + 2];
									ch = strLine_PriorReport[intPos2];
									ch2 = strLine_PriorReport[intPos2 - 1];
									// A line already coded 'D' sets flgDeleteAccount and is not
									// emitted again; the break leaves the switch.
									if (ch == 'D')
									{
										flgDeleteAccount = true;
										break;
									}

									// Old amendment data is stripped and the position is found
									// again on the stripped line. Then "D" is inserted there and
									// the row ID three characters before it, higher position
									// first.
									strLine_PriorReport = RemoveAnyAmendmentData(strSection__04_Account, strLine_PriorReport);
									intPos2 = FindAmendCodeInAccountLine(strLine_PriorReport);
									strLine_PriorReport = strLine_PriorReport.Insert(intPos2, "D");
									strLine_PriorReport = strLine_PriorReport.Insert(intPos2 - 3, strAmend_RowID);
								}
								break;

							case strSection__05_Debt:
								intPos2 = FindAmendCodeInDebtLine(strLine_PriorReport);
								if (intPos2 > 1 && intPos2 < strLine_PriorReport.Length)
								{
									ch = strLine_PriorReport[intPos2 + 1];
									ch2 = strLine_PriorReport[intPos2 + 2];
									ch = strLine_PriorReport[intPos2];
									ch2 = strLine_PriorReport[intPos2 - 1];
									if (ch == 'D')
									{
										flgDeleteAccount = true;
										break;
									}

									strLine_PriorReport = RemoveAnyAmendmentData(strSection__05_Debt, strLine_PriorReport);
									intPos2 = FindAmendCodeInDebtLine(strLine_PriorReport);
									strLine_PriorReport = strLine_PriorReport.Insert(intPos2, "D");
									strLine_PriorReport = strLine_PriorReport.Insert(intPos2 - 3, strAmend_RowID);
								}
								break;

							case strSection__06_DebtItem:
								intPos2 = FindAmendCodeInDebtItemLine(strLine_PriorReport);
								if (intPos2 > 1 && intPos2 < strLine_PriorReport.Length)
								{
									ch = strLine_PriorReport[intPos2 + 1];
									ch2 = strLine_PriorReport[intPos2 + 2];
									ch = strLine_PriorReport[intPos2];
									ch2 = strLine_PriorReport[intPos2 - 1];
									if (ch == 'D')
									{
										flgDeleteAccount = true;
										break;
									}

									strLine_PriorReport = RemoveAnyAmendmentData(strSection__06_DebtItem, strLine_PriorReport);
									intPos2 = FindAmendCodeInDebtItemLine(strLine_PriorReport);
									strLine_PriorReport = strLine_PriorReport.Insert(intPos2, "D");
									strLine_PriorReport = strLine_PriorReport.Insert(intPos2 - 3, strAmend_RowID);
								}
								break;

							case strSection__07_Expenditure:
								intPos2 = FindAmendCodeInExpenditureLine(strLine_PriorReport);
								if (intPos2 > 1 && intPos2 < strLine_PriorReport.Length)
								{
									ch = strLine_PriorReport[intPos2 + 1];
									ch2 = strLine_PriorReport[intPos2 + 2];
									ch = strLine_PriorReport[intPos2];
									ch2 = strLine_PriorReport[intPos2 - 1];
									if (ch == 'D')
									{
										flgDeleteAccount = true;
										break;
									}

									strLine_PriorReport = RemoveAnyAmendmentData(strSection__07_Expenditure, strLine_PriorReport);
									intPos2 = FindAmendCodeInExpenditureLine(strLine_PriorReport);
									strLine_PriorReport = strLine_PriorReport.Insert(intPos2, "D");
									strLine_PriorReport = strLine_PriorReport.Insert(intPos2 - 3, strAmend_RowID);
								}
								break;

							case strSection__08_Receipt:
								intPos2 = FindAmendCodeInReceiptLine(strLine_PriorReport);
								if (intPos2 > 1 && intPos2 < strLine_PriorReport.Length)
								{
									ch = strLine_PriorReport[intPos2 + 1];
									ch2 = strLine_PriorReport[intPos2 + 2];
									ch = strLine_PriorReport[intPos2];
									ch2 = strLine_PriorReport[intPos2 - 1];
									if (ch == 'D')
									{
										flgDeleteAccount = true;
										break;
									}

									strLine_PriorReport = RemoveAnyAmendmentData(strSection__08_Receipt, strLine_PriorReport);
									intPos2 = FindAmendCodeInReceiptLine(strLine_PriorReport);
									strLine_PriorReport = strLine_PriorReport.Insert(intPos2, "D");
									strLine_PriorReport = strLine_PriorReport.Insert(intPos2 - 3, strAmend_RowID);
								}
								break;

							case strSection__09_LoanItem:
								intPos2 = FindAmendCodeInLoanItemLine(strLine_PriorReport);
								if (intPos2 > 1 && intPos2 < strLine_PriorReport.Length)
								{
									ch = strLine_PriorReport[intPos2 + 1];
									ch2 = strLine_PriorReport[intPos2 + 2];
									ch = strLine_PriorReport[intPos2];
									ch2 = strLine_PriorReport[intPos2 - 1];
									if (ch == 'D')
									{
										flgDeleteAccount = true;
										break;
									}

									strLine_PriorReport = RemoveAnyAmendmentData(strSection__09_LoanItem, strLine_PriorReport);
									intPos2 = FindAmendCodeInLoanItemLine(strLine_PriorReport);
									strLine_PriorReport = strLine_PriorReport.Insert(intPos2, "D");
									strLine_PriorReport = strLine_PriorReport.Insert(intPos2 - 3, strAmend_RowID);
								}
								break;

							case strSection__10_Transfer:
								intPos2 = FindAmendCodeInTransferLine(strLine_PriorReport);
								if (intPos2 > 1 && intPos2 < strLine_PriorReport.Length)
								{
									ch = strLine_PriorReport[intPos2 + 1];
									ch2 = strLine_PriorReport[intPos2 + 2];
									ch = strLine_PriorReport[intPos2];
									ch2 = strLine_PriorReport[intPos2 - 1];
									if (ch == 'D')
									{
										flgDeleteAccount = true;
										break;
									}

									strLine_PriorReport = RemoveAnyAmendmentData(strSection__10_Transfer, strLine_PriorReport);
									intPos2 = FindAmendCodeInTransferLine(strLine_PriorReport);
									strLine_PriorReport = strLine_PriorReport.Insert(intPos2, "D");
									strLine_PriorReport = strLine_PriorReport.Insert(intPos2 - 3, strAmend_RowID);
								}
								break;

							case strSection__11_Name:
								intPos2 = FindAmendCodeInNameLine(strLine_PriorReport);
								if (intPos2 > 1 && intPos2 < strLine_PriorReport.Length)
								{
									ch = strLine_PriorReport[intPos2 + 1];
									ch2 = strLine_PriorReport[intPos2 + 2];
									ch = strLine_PriorReport[intPos2];
									ch2 = strLine_PriorReport[intPos2 - 1];
									if (ch == 'D')
									{
										flgDeleteAccount = true;
										break;
									}

									strLine_PriorReport = RemoveAnyAmendmentData(strSection__11_Name, strLine_PriorReport);
									intPos2 = FindAmendCodeInNameLine(strLine_PriorReport);
									strLine_PriorReport = strLine_PriorReport.Insert(intPos2, "D");
									strLine_PriorReport = strLine_PriorReport.Insert(intPos2 - 3, strAmend_RowID);
								}
								break;
						}
						// sbLine is cleared before reuse so no part of an earlier line remains.
						sbLine.Clear();
						// Recording the row ID after emitting it stops the same prior row from
						// being deleted twice, and each emitted line adds one to the section
						// count.
						if (!flgDeleteAccount)
						{
							sbLine.Append(strLine_PriorReport);
							FlushLine();

							// listAmendmentRowIDs contains list of affected Row ID's, whether NEW, UPDATE, or DELETE in Quarterly Amendment Report
							listAmendmentRowIDs.AddIfNeeded(strAmend_RowID);
							// ^^ DELETE

							intAmendmentSectionCount++;
						}
					}
					intLineStart = intPriorReportFilePos + 1;
				}
			}
		}

		/// <summary>
		/// Writes the cover section: one header row and one detail row. Its count is fixed at 1 and
		/// is never rewritten for amendments.
		/// </summary>
		public void ActionGenerate_Cover()
		{
			WriteCategoryBegin(strSection__02_Cover, 1);
			StartLine();
			AppendTextQuoted("Row ID");
			AppendTextQuoted("BOE ID");
			AppendTextQuoted("Entity Name");
			AppendTextQuoted("Entity Type Code");
			AppendTextQuoted("Fund Type Code");
			AppendTextQuoted("Date Filed");
			AppendTextQuoted("Report Year");
			AppendTextQuoted("Period Start Date");
			AppendTextQuoted("Period End Date");
			AppendTextQuoted("Report Type Code");
			AppendTextQuoted("Special Report Name");
			AppendTextQuoted("Comment");
			AppendTextQuoted("Is Amendment Flag");
			AppendTextQuoted("External ID");
			AppendTextQuoted("External Status");
			AppendTextQuoted("Report Group Code");
			AppendTextQuoted("Report Version Code");
			AppendTextQuoted("Signed Name");
			AppendTextQuoted("Qualifying Account");
			AppendTextQuoted("Used Segregated Account Flag");
			AppendTextQuoted("Candidate Full Name");
			AppendTextQuoted("Judicial Seat Sought");
			AppendTextQuoted("Number of Fundraisers");
			FlushLine();
			ActionGenerate_Cover_Detail();
			if (flgErrWarnMsgMade) AddErrWarnMsg("", false);
			WriteCategoryEnd();

		}
		/// <summary>
		/// Appends cover fields in the same order as the header row in ActionGenerate_Cover, so
		/// adding or removing a field here must be matched there.
		/// </summary>
		protected void ActionGenerate_Cover_Detail()
		{

			TrlCore_SqlTable_User sqlUser;

			string strVersionCode;
			string strUserName;
			string strOfficeSought;
			string strOfficeSoughtTemp;


			sqlUser = context.global.sqluserLogon;
			strVersionCode = "";


			StartLine();
			AppendTextQuoted(strReportRowID, 50, false, "Cover - Report Row ID");
			AppendTextQuoted(sqlcommittee.StateCommitteeNumber.Text, 20, false, "Cover - BoE ID");
			AppendTextQuoted(sqlcommittee.CommitteeName.Text, 250, false, "Cover - Entity Name (Committee Name - Committee ID 1" );
			AppendTextQuoted(strEntityTypeCode, 3, false, "Cover - Entity type ID ");
			AppendTextQuoted("");
			AppendDate(dtNcReportGenerated, true);
			AppendInteger(ctlReportYear.GetId());
			AppendDate(ctlDateBegin.Value, true);
			AppendDate(ctlDateEnd.Value, true);
			AppendTextQuoted(strNcReportType, 4, false, "Cover - Report Type Code (Report type - Parameters Tab");

			// The special report name is written only for special reports; otherwise an empty
			// value is written with the third argument set to true.
			if (isSpecialReport)
				AppendTextQuoted(ctlSpecialReportName.Text, 250, false, "Cover - Special Report Name (Special Report Name - Parameters Tab"); // Cover Sheet: Special Report Name
			else
				AppendTextQuoted("", 250, true, "Cover - Special Report Name (unused)");
			// The comment field and the two external fields below are written as unquoted empty
			// text.
			AppendText("");
			// ^^ comments from the filer

			if (ctlAmendNcReport.Checked)
				AppendInteger(1);
			else
				AppendInteger(0);

			AppendText("");
			AppendText("");
			AppendTextQuoted(strNcReportGroupCode, 1, false, "Cover - Report Group Code (Based on Office Sought - Committee ID 1");
			// The version code is "DIS" when that option is checked and empty otherwise.
			if (ctlReportVersionCodeDIS.Checked)
				strVersionCode = "DIS";
			AppendTextQuoted(strVersionCode, 3, false, "Cover - Report Verison Code (Report Version - Paramaters Tab)");
			strUserName = sqlUser.sqlvoter.FirstName.Text + " " + sqlUser.sqlvoter.LastName.Text;
			AppendTextQuoted(strUserName, 250, false, "Cover - Signed Name (User Name)");
			// Qualifying account is always written as 0.
			AppendInteger(0);
				// <qualifying_account>false=0/true=1</qualifying_account> Y=1 N=0

			if (ctlUserSegregatedAccount.Checked)
				AppendInteger(1);
				// <used_segregated_account>false=0/true=1</used_segregated_account> Y=1 N=0
				// Cover Sheet: Checkbox: Treasurer used a segregated account for post-election campaign expenditures...
			else
				AppendInteger(0);
			// The candidate name is written only when the candidate contact ID is non-null and
			// positive.
			if (!sqlcommittee.CandidateContactId.NullValue && sqlcommittee.CandidateContactId.Data > 0)
				AppendTextQuoted(sqlcommittee.CandidateName.Text, 250, false, "Cover - Candidate Name (Candidate Name - Committee ID 1)");
			else
				AppendTextQuoted("");


			strOfficeSought = FindOfficeSought(sqlcommittee);
			strOfficeSoughtTemp = strOfficeSought.ToLower();
			// The office text is matched in lowercase: "District Court Judge" contains "judge" and
			// is written, while "Governor" yields an empty field.
			if (strOfficeSoughtTemp.Contains("judge") || strOfficeSoughtTemp.Contains("judicial") || strOfficeSoughtTemp.Contains("justice"))
				{
						AppendTextQuoted(strOfficeSought, 250, false, "Cover - Judicial Seat Sought (Office Sought - Committee ID 1)");
				}
				else
				{
					AppendTextQuoted("", 250, false, "Cover - Judicial Seat Sought");
			}


			// Zero or negative fundraiser counts are written as 0.
			if (ctlNumberFundraisers.Data == 0 || ctlNumberFundraisers.Data < 0)
				AppendInteger(0);
			else
				AppendInteger(ctlNumberFundraisers.Data);
			FlushLine();
		}

		/// <summary>
		/// Writes the debt section from invoices dated within the period or carrying a positive
		/// balance at period start. In amendment mode it then appends deletions and rewrites the
		/// section count.
		/// </summary>
		public void ActionGenerate_Debt()
		{
			char ch;
			int intDebtCount;
			int intPtr = 0;
			string strFilterPeriod;
			string strFilterPositive;

			sqlinvoicexx.EnsureViewPresent();


			if (context.UseQ)
				strFilterPeriod = ExtCore_SqlTable.StringFromDateRange(context, sqlinvoicexx.InvoiceDate.SqlGridColName, dtBeginPeriod, dtEndingPeriod);
			else
				strFilterPeriod = ExtCore_SqlTable.StringFromDateRange(context, sqlinvoicexx.InvoiceDate.SqlColName, dtBeginPeriod, dtEndingPeriod);


			// Filter only invoices with balance > 0
			if (context.UseQ)
				strFilterPositive = ExtCore_SqlTable.StringFromRelation(context, sqlinvoicexx.BalanceAtPeriodStart.SqlGridColName, ">", 0m);
			else
				strFilterPositive = ExtCore_SqlTable.StringFromRelation(context, sqlinvoicexx.BalanceAtPeriodStart.SqlColName, ">", 0m);
			// Joining the two filters with OR means an invoice dated outside the period still
			// counts if its starting balance is above zero.
			strFilterPeriod = ExtCore_SqlTable.StringFromOr(context, strFilterPeriod, strFilterPositive);


			// This filter stays on the view, and its Count is the number later searched for in the
			// header.
			sqlinvoicexx.dataview.RowFilter = strFilterPeriod;
			intDebtCount = sqlinvoicexx.dataview.Count;




			WriteCategoryBegin(strSection__05_Debt, intDebtCount);

			// Walks back from the end of sbContent to the last '[', the start of the header just
			// written, and resets the amendment count for this section.
			if (ctlAmendNcReport.Checked)
			{
				intPtr = sbContent.Length - 1;
				ch = sbContent[intPtr];
				do
				{
					intPtr--;
					ch = sbContent[intPtr];
				} while (ch != '[');
				intAmendmentSectionCount = 0;
			}

			StartLine();
			AppendTextQuoted("Row ID");
			AppendTextQuoted("Report Row ID");
			AppendTextQuoted("Name");
			AppendTextQuoted("Name Row ID");
			AppendTextQuoted("Debt Type Code");
			AppendTextQuoted("Description");
			AppendTextQuoted("Begin Balance");
			AppendTextQuoted("Amount Paid");
			AppendTextQuoted("Amount Incurred");
			AppendTextQuoted("End Balance");
			AppendTextQuoted("Comment");
			AppendTextQuoted("Amendment Row ID");
			AppendTextQuoted("Amendment Code");
			AppendTextQuoted("External ID");
			AppendTextQuoted("External Status");
			AppendTextQuoted("Page Number");
			FlushLine();

			ActionGenerate_Debt_Detail();

			WriteCategoryEnd();

			if (ctlAmendNcReport.Checked)
			{
				// Deletions run after the detail lines so listAmendmentRowIDs already holds every
				// row the details emitted.
				ActionGenerate_Amend_Delete(strSection__05_Debt);
				// Only the 20 characters after intPtr are searched, so just the header's count
				// changes; for example, a header written with "12" where 3 rows were amended gets
				// "3".
				sbContent.Replace(sqlinvoicexx.dataview.Count.ToString(),intAmendmentSectionCount.ToString(),intPtr,20);
			}
			if (flgErrWarnMsgMade) AddErrWarnMsg("", false);
		}

		public void ActionGenerate_Debt_Detail()
		{
			Generate_Invoice();
		}

		/// <summary>
		/// Writes one group of debt item lines per ID in listInvoiceIDs, and uses that list's size
		/// as the section count, so the list must be filled before this call.
		/// </summary>
		public void ActionGenerate_DebtItems()
		{
			string strFilterSv;
			string strFilterId;
			char ch;
			int intPtr = 0;

			WriteCategoryBegin(strSection__06_DebtItem, listInvoiceIDs.Count);

			if (ctlAmendNcReport.Checked)
			{
				intPtr = sbContent.Length - 1;
				ch = sbContent[intPtr];
				do
				{
					intPtr--;
					ch = sbContent[intPtr];
				} while (ch != '[');
				intAmendmentSectionCount = 0;
			}

			StartLine();
			AppendTextQuoted("Row ID");
			AppendTextQuoted("Report Row ID");
			AppendTextQuoted("Debt Row ID");
			AppendTextQuoted("Purchase Place");
			AppendTextQuoted("Name Row ID");
			AppendTextQuoted("Description");
			AppendTextQuoted("Item Date");
			AppendTextQuoted("Amount");
			AppendTextQuoted("Comment");
			AppendTextQuoted("Amendment Row ID");
			AppendTextQuoted("Amendment Code");
			AppendTextQuoted("External ID");
			AppendTextQuoted("External Status");
			AppendTextQuoted("Current Page");
			AppendTextQuoted("Purpose Type Codes");
			FlushLine();


			frmProgressxx.Reset(listInvoiceIDs.Count);
			frmProgressxx.SetText("Processing Invoices, Generating Debt Items Output...");


			sqlinvoicexx.EnsureViewPresent();
			// The current row filter is saved and restored after the loop, so the debt filter set
			// earlier survives the per-invoice filtering.
			strFilterSv = sqlinvoicexx.dataview.RowFilter;


			// Each invoice is isolated by an ID filter, and row 0 of the view is loaded before its
			// items are generated.
			foreach (int shtItr in listInvoiceIDs)
			{
				if (context.UseQ)
					strFilterId = ExtCore_SqlTable.StringFromRelation(context, sqlinvoicexx.InvoiceId.SqlGridColName, "=", shtItr);
				else
					strFilterId = ExtCore_SqlTable.StringFromRelation(context, sqlinvoicexx.InvoiceId.SqlColName, "=", shtItr);

				sqlinvoicexx.dataview.RowFilter = strFilterId;

				sqlinvoicexx.GetDataThruView(0);

				frmProgressxx.Step();
				// Cancelling returns at once, before the filter is restored, the count is
				// rewritten and WriteCategoryEnd runs.
				if (frmProgressxx.Cancel)
				{
					return;
				}
				Generate_DebtItem_Detail(sqlinvoicexx);
			}


			sqlinvoicexx.dataview.RowFilter = strFilterSv;

			if (ctlAmendNcReport.Checked)
			{
				// Here the count is rewritten before WriteCategoryEnd, and no prior-report
				// deletions are generated for this section.
				sbContent.Replace(listInvoiceIDs.Count.ToString(), intAmendmentSectionCount.ToString(), intPtr, 20);
			}

			WriteCategoryEnd();
			if (flgErrWarnMsgMade) AddErrWarnMsg("", false);
		}


		public void ActionGenerate_ExemptSale()
		{
			bool flgReceiptIsExemptSale;
			bool flgRunOutputWriter;
		}

		/// <summary>
		/// Writes the expenditure section. Federal reports include only disclosure expenditures;
		/// others also include candidate refunds and loan principal and interest payments.
		/// </summary>
		public void ActionGenerate_Expenditure()
		{
			char ch;
			int intPtr = 0;
			int intCtr;
			int intExpenditureCount = 0;

			// The amendment count is reset here and reset again after the header is written.
			intAmendmentSectionCount = 0;
			sqlloanpaymentxx.EnsureViewPresent();
			sqldisclosureexpenditurexx.EnsureViewPresent();
			sqldisclosure_ctr_refund.EnsureViewPresent();
			if (isFederal)
			{
				intExpenditureCount += sqldisclosureexpenditurexx.dataview.Count;
			}
			else
			{
				// Both loan filters act on the same view, so each count is read right after its
				// filter is applied. For example, 5 principal payments, 2 interest payments, 10
				// expenditure rows and 1 refund give 18.
				FilterLoanPayment_PrincipalPaid();
				intExpenditureCount = sqlloanpaymentxx.dataview.Count;
				FilterLoanPayment_InterestPaid();
				intExpenditureCount += sqlloanpaymentxx.dataview.Count;
				intExpenditureCount += sqldisclosureexpenditurexx.dtable.Rows.Count;
				// NET-421. Add count of refunds to candidates / ballot measures, only for [expenditure] section and only show as "Purpose Contribution Refund"/
				intExpenditureCount += sqldisclosure_ctr_refund.dataview.Count; //9.7.2024. NET-579
			}

			WriteCategoryBegin(strSection__07_Expenditure, intExpenditureCount);

			if (ctlAmendNcReport.Checked)
			{
				intPtr = sbContent.Length - 1;
				ch = sbContent[intPtr];
				do
				{
					intPtr--;
					ch = sbContent[intPtr];
				} while (ch != '[');
				intAmendmentSectionCount = 0;
			}

			StartLine();
			AppendTextQuoted("Row ID");
			AppendTextQuoted("Report Row ID");
			AppendTextQuoted("Name");
			AppendTextQuoted("Name Row ID");
			AppendTextQuoted("Expenditure Type Code");
			AppendTextQuoted("Gift Type Code");
			AppendTextQuoted("Account Code");
			AppendTextQuoted("Payment Code");
			AppendTextQuoted("Payment Number");
			AppendTextQuoted("Expenditure Date");
			AppendTextQuoted("Amount");
			AppendTextQuoted("Sum to Date");
			AppendTextQuoted("Description");
			AppendTextQuoted("Purpose");
			AppendTextQuoted("Coordinated Committee Name");
			AppendTextQuoted("Coordinated Committee BOE ID");
			AppendTextQuoted("Original Row ID");
			AppendTextQuoted("Original Date");
			AppendTextQuoted("Original Amount");
			AppendTextQuoted("Remaining Balance");
			AppendTextQuoted("Comment");
			AppendTextQuoted("Amendment Row ID");
			AppendTextQuoted("Amendment Code");
			AppendTextQuoted("External ID");
			AppendTextQuoted("External Status");
			AppendTextQuoted("Declaration toward Candidate");
			AppendTextQuoted("Coordinated Committee Level");
			AppendTextQuoted("Coordinated Committee Level Name");
			AppendTextQuoted("Debt Row ID");
			AppendTextQuoted("Current Page");
			AppendTextQuoted("Item Number");
			AppendTextQuoted("Communication Date");
			AppendTextQuoted("Candidate Full Name");
			AppendTextQuoted("Candidate Office Sought");
			AppendTextQuoted("Purpose Type Codes");
			AppendTextQuoted("IsAggregateFlag");
			FlushLine();

			for (intCtr = 0;intCtr < sqldisclosureexpenditurexx.dataview.Count;intCtr++)
			{
				sqldisclosureexpenditurexx.GetDataThruView(intCtr);
				ActionGenerate_Expenditure_Detail(sqldisclosureexpenditurexx);
			}

			if (!isFederal)
			{

				// NET - 421
				for (intCtr = 0; intCtr < sqldisclosure_ctr_refund.dataview.Count; intCtr++)
				{
					// Refund rows are read by table index with GetData, while the other sources
					// are read through their views.
					sqldisclosure_ctr_refund.GetData(intCtr);
					Generate_Expenditure_CtrRefund_Detail(sqldisclosure_ctr_refund);
				}

				// The principal filter is applied again because the interest filter was the last
				// one set while counting.
				FilterLoanPayment_PrincipalPaid();
				for (intCtr = 0;intCtr < sqlloanpaymentxx.dataview.Count;intCtr++)
				{
					sqlloanpaymentxx.GetDataThruView(intCtr);
					ActionGenerate_Expenditure_Detail(sqlloanpaymentxx,strExpenditureTypeCode_LoanRepayment,sqlloanpaymentxx.AmountPrincipal.Data);
				}

				FilterLoanPayment_InterestPaid();
				for (intCtr = 0;intCtr < sqlloanpaymentxx.dataview.Count;intCtr++)
				{
					sqlloanpaymentxx.GetDataThruView(intCtr);
					// A payment that passes both filters gives two lines: one with the principal
					// amount under the loan repayment code, and one with the interest amount under
					// "INTR".
					ActionGenerate_Expenditure_Detail(sqlloanpaymentxx,"INTR",sqlloanpaymentxx.AmountInterest.Data);
				}
			}

			if (ctlAmendNcReport.Checked)
			{
				ActionGenerate_Amend_Delete(strSection__07_Expenditure);
				// The header count computed above is replaced by the number of amended lines for
				// this section; WriteCategoryEnd runs after this, unlike in the debt section.
				sbContent.Replace(intExpenditureCount.ToString(),intAmendmentSectionCount.ToString(),intPtr,20);
			}
			if (flgErrWarnMsgMade) AddErrWarnMsg("", false);
			WriteCategoryEnd();
		}

		#endregion Methods (Action)
	}
}
