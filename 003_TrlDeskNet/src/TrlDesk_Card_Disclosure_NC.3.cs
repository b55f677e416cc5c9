/*
 * Builds the Loan Items, Names and Officers sections of a delimited disclosure report, one line at
 * a time. For each line, StartLine opens the shared sbLine buffer, the Append helpers fill it
 * column by column, and FlushLine emits it. The forgiven-loan, guarantee and officer generators
 * write their own rows. Each also stores a TrlDesk_Disclosure_NC_Name in dictionaryName, keyed by
 * the counterpart's name row ID. ActionGenerate_Name must therefore run after them, so it can emit
 * one Names row per key. When ctlAmendNcReport is checked, every row is matched by row ID against
 * the prior report. A row that is new, or was previously deleted, is tagged A. A row that is
 * unchanged has its line cleared. A changed row is written as a D copy of the old line followed by
 * an A copy of the new one, and intAmendmentSectionCount totals the lines each case yields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
namespace TrlDeskNet
{
    public partial class TrlDesk_Card_Disclosure_NC : TrlDesk_Card_Disclosure
    {
        /// <summary>
        /// Writes one Loan Items row for a forgiven loan payment and queues its lender for the
        /// Names section. The payment, the lender and the loan each get a row ID from GenerateRowID
        /// with their own prefix. Two payments on one loan therefore share the loan row ID but keep
        /// distinct row IDs. The method depends on the shared strReportRowID, sbLine,
        /// dictionaryName and amendment state. It adds the forgiven principal to
        /// decSumForgivenLoanAmountPeriod every time it runs, so calling it twice for one payment
        /// counts that amount twice.
        /// </summary>
        public void ActionGenerate_LoanItem_Forgiven_Detail(
            TrlCore_SqlTable_LoanPayment sqlloanpayment)
        {//---ActionGenerate_LoanItem_Forgiven_Detail-----
            //---------------------------------------------
            string strThisForgivenLoanRowID = "";
            string strSourceForgivenLoanLenderReportRowID = "";
            string strNewForgivenLoanReportRowID = "";
            string strGuarantorRowId = "";
            string strGuarantorFullName = "";
            string strLenderName = "";
            bool flgDeleteLoanItem = false;
            bool flgIsContributorAnOrganization = false;
            // Starts as '.', which is not 'D'. Unless a prior record yields an amendment-code
            // position, the later test takes the add path only when the stripped old line is
            // empty.
            char cAmd = '.';
            // Will hold sbLine's length just before the Amendment Code column is appended. Both
            // the A/D code and the amendment row ID are inserted at fixed offsets from this
            // position. It must therefore be captured after the field that precedes it and before
            // any later column is appended.
            int intSemicolonIndex3 = 0;
            int intPosOfCategoryInDeltaSource = 0;
            int intAmendmentCodePos = 0;
            string strAmendCode = "";
            string strDeltaRecord = "";
            string strCacheLine = "";
            string strPriorRecord = "";
            string strFirstOldRecord = "";
            //---
            strThisForgivenLoanRowID = GenerateRowID(
                                                     strIdPrefix_LoanPayment_Forgiven,
                                                     sqlloanpayment.LoanPaymentId.Data
                                                     );
            // The lender's row ID is written as a column of this row and is also the
            // dictionaryName key. All forgiven payments from one lender therefore collapse into a
            // single Names entry.
            strSourceForgivenLoanLenderReportRowID = GenerateRowID(
                                                                   strIdPrefix_Lender,
                                                                   sqlloanpayment.sqlloan.sqllender.
                                                                       LenderId.
                                                                       Data
                                                                   );
            // Built from LoanId rather than the payment ID, so every payment against the same loan
            // carries the same loan row ID in this column.
            strNewForgivenLoanReportRowID = GenerateRowID(
                                                          strIdPrefix_Loan,
                                                          sqlloanpayment.LoanId.Data
                                                          );
            // Replaces the shared aName field on each call. The object is labelled with the loan
            // ID (for example "Loan Forgiven (Loan ID 42)") and keyed by the payment ID. It is
            // filled from the loan and stored later, but only if the lender is not yet in
            // dictionaryName.
            aName = new TrlDesk_Disclosure_NC_Name(context,
                                                   "Loan Forgiven (Loan ID " +
                                                       sqlloanpayment.LoanId.
                                                                      Data.
                                                                      ToString(
                                                                                     ) +
                                                       ")",
                                                   sqlloanpayment.LoanPaymentId.
                                                                  Data,
                                                   this
                                                   );
            // The description only feeds the field labels passed to AppendTextQuoted. Despite the
            // variable it lands in, it is not a guarantor's name.
            strGuarantorFullName = aName.GetDataDescription();
            //---
            StartLine();
            // Columns must be appended in the fixed Loan Items order. Each text call passes a
            // maximum length, a flag and a label naming the field and this payment, and that label
            // is what shows up in any message the append raises.
            AppendTextQuoted(strThisForgivenLoanRowID,
                             50,
                             false,
                             "LoanItems - Row ID (" + strGuarantorFullName + ")"
                             );
            // strReportRowID is the same for every row of the report and ties this line to the
            // report it belongs to.
            AppendTextQuoted(strReportRowID,
                             50,
                             false,
                             "LoanItems - Report Row ID (" + strGuarantorFullName +
                                 ")"
                             );
            AppendTextQuoted(strNewForgivenLoanReportRowID,
                             50,
                             false,
                             "LoanItems - Report Row ID ( " +
                                 strGuarantorFullName + ")"
                             );
            // The lender name is kept in a local because it is passed again to SetFromLoan when
            // the lender is first added to dictionaryName.
            strLenderName = sqlloanpayment.sqlloan.sqllender.GetLenderName();
            AppendTextQuoted(strLenderName,
                             250,
                             false,
                             "LoanItems - Lender Name (Loan Lender's Name - " +
                                 strGuarantorFullName + ")"
                             );
            AppendTextQuoted(strSourceForgivenLoanLenderReportRowID,
                             50,
                             false,
                             "LoanItems - Report Row ID (Loan Lender's ID - " +
                                 strGuarantorFullName + ")"
                             );
            // The supplier indicator is always Entity for a forgiven loan's lender, whatever the
            // lender record holds.
            AppendInteger((int) TrlCore_Static.SupplierInd.Entity);
            // The forgiven principal is written here with two decimal places. It is written again
            // near the end of the row without the precision argument.
            AppendDecimal(sqlloanpayment.PrincipalForgiven.Data, 2);
            // Running total for the period. This method only ever adds to it and never resets it.
            decSumForgivenLoanAmountPeriod += sqlloanpayment.PrincipalForgiven.
                                                             Data;
            AppendInteger(0);
            AppendTextQuoted(sqlloanpayment.MemoText.Text);
            // An empty field placed immediately before the recorded position. In amend mode the
            // row ID is later inserted into it as the amendment row ID.
            AppendTextQuoted("");
            // The current length marks where the Amendment Code column begins. Example: if sbLine
            // is 180 characters long here, the code is later inserted at 182 and the row ID at
            // 179, three characters apart.
            intSemicolonIndex3 = sbLine.Length;
            AppendTextQuoted("");
            AppendTextQuoted("");
            AppendTextQuoted("");
            AppendDecimal(sqlloanpayment.PrincipalForgiven.Data);
            // Trailing integer column, fixed at 0 for forgiven loans. The row now holds 15
            // columns, the same count the guarantee rows write.
            AppendInteger(0);
            //+++
            if (ctlAmendNcReport.Checked)
            {//---if (ctlAmendNcReport.Checked)-----------------------------
                //---Record this row id to match against prior report-----
                listAmendmentRowIDs.AddIfNeeded(strThisForgivenLoanRowID);
                //---
                strFirstOldRecord = "";
                // The row ID was just noted in listAmendmentRowIDs. FindLineInPriorReport returns
                // the prior report's line with this row ID. An empty result means the payment was
                // not reported before. A null result also skips all amendment tagging below, so
                // the line is flushed with empty amendment fields.
                strPriorRecord =
                    FindLineInPriorReport(strThisForgivenLoanRowID,
                                          "",
                                          out flgDeleteLoanItem,
                                          out flgIsContributorAnOrganization
                                          );
                // Snapshot of the new line taken before any amendment insert, so it can later be
                // compared with the stripped old line on equal terms.
                strCacheLine = sbLine.ToString();
                strDeltaRecord = "";
                // Empty and null both leave strDeltaRecord empty. This later selects the add path,
                // but only when the prior record is not null.
                if (strPriorRecord == "" || strPriorRecord == null)
                {//---no prior record---------------------------------
                    strDeltaRecord = "";
                    //---
                }//---no prior record---------------------------------
                else
                {//---got a prior record------------------------------------
                    // The old line with its amendment data removed, so codes added by an earlier
                    // amendment do not make an otherwise unchanged row look different.
                    strDeltaRecord = RemoveAnyAmendmentData(
                                                            strSection__09_LoanItem,
                                                            strPriorRecord
                                                            );
                    // Finds where the comparison starts. The first FindEndOfField call uses
                    // argument 3. Its result plus one is passed to a second call on the stripped
                    // line, and that result plus one is the start. Any result of 1 or less falls
                    // back to 0, so the whole line is compared. Example: results 10 and then 25
                    // give a start of 26, so the first 26 characters are left out.
                    intPosOfCategoryInDeltaSource = FindEndOfField(strPriorRecord,
                                                                   strFieldType_String,
                                                                   3
                                                                   );
                    //---
                    if (intPosOfCategoryInDeltaSource > 1)
                    {//---contribution id > 1----------------------------
                        intPosOfCategoryInDeltaSource++;
                        intPosOfCategoryInDeltaSource =
                            FindEndOfField(strDeltaRecord,
                                           strFieldType_String,
                                           intPosOfCategoryInDeltaSource
                                           );
                        //---
                        if (intPosOfCategoryInDeltaSource > 1)
                            intPosOfCategoryInDeltaSource++;
                        else
                            intPosOfCategoryInDeltaSource = 0;
                        //---
                    }
                    else
                        intPosOfCategoryInDeltaSource = 0;
                    //---
                    strFirstOldRecord = strDeltaRecord.Substring(
                                                                 intPosOfCategoryInDeltaSource
                                                                 );
                    //---
                }//---got a prior record------------------------------------
                //---
            }//---if (ctlAmendNcReport.Checked)-----------------------------
            // Tagging happens only in amend mode and only when the lookup returned non-null. With
            // a null result the row is flushed untouched and nothing is counted.
            if (ctlAmendNcReport.Checked)
            {//++++++++if (ctlAmendNcReport.Checked)++++++++++++++++++++++++++
                if (strPriorRecord != null)
                {
                    if (strFirstOldRecord != "")
                    {
                        // The code position is sought only when the compared part of the old line
                        // is non-empty. Otherwise intAmendmentCodePos stays 0 and no code
                        // character is read.
                        intAmendmentCodePos =
                            FindAmendCodeInLoanItemLine(strDeltaRecord);
                    }

                    // A position above 0 reads the code character from the prior record. A 'D'
                    // there means the old row was itself a deletion, so this row is treated as
                    // newly added.
                    if (intAmendmentCodePos > 0)
                        cAmd = strPriorRecord[intAmendmentCodePos];

                    //---ReportRowID has changed or was not found-----
                    if (strDeltaRecord == "" || cAmd == 'D')
                    {
                        //---The contribution is all new so add it as a new record-----
                        strAmendCode = "A";
                        strGuarantorRowId = strThisForgivenLoanRowID;
                        // The code goes in at the later offset first, so the following insert at
                        // intSemicolonIndex3 − 1 is not shifted. Reversing the two would push the
                        // code right by the length of the row ID.
                        sbLine.Insert(intSemicolonIndex3 + 2, strAmendCode);
                        sbLine.Insert(intSemicolonIndex3 - 1, strGuarantorRowId);
                        // A pure add contributes one line to the section's amendment count.
                        intAmendmentSectionCount += 1;
                    }
                    else
                    {
                        //---the old record had the same ReportRowID-----------
                        //----find the Category for the current parent-----
                        intPosOfCategoryInDeltaSource = FindEndOfField(strCacheLine,
                                                                       strFieldType_String,
                                                                       3
                                                                       );
                        //---
                        if (intPosOfCategoryInDeltaSource > 1)
                        {//---contribution id > 1----------------------------
                            intPosOfCategoryInDeltaSource++;
                            // The same two-step skip is applied to the new line, so both sides
                            // drop the same leading fields before comparison. If what remains is
                            // equal, sbLine is cleared, FlushLine receives an empty line and
                            // nothing is counted.
                            intPosOfCategoryInDeltaSource =
                                FindEndOfField(strCacheLine,
                                               strFieldType_String,
                                               intPosOfCategoryInDeltaSource
                                               );
                            //---
                            if (intPosOfCategoryInDeltaSource > 1)
                                intPosOfCategoryInDeltaSource++;
                            else
                                intPosOfCategoryInDeltaSource = 0;
                            //---
                        }
                        else
                            intPosOfCategoryInDeltaSource = 0;
                        //---
                        strCacheLine = strCacheLine.Substring(
                                                              intPosOfCategoryInDeltaSource
                                                              );
                        //----
                        if (strCacheLine.Equals(strFirstOldRecord))
                        {//---Identical case-----------------------------
                            //---No Amendment: 
                            sbLine.Clear();
                            //---
                        }//---Identical case-----------------------------
                        else
                        {//---Changed case-----------------------------
                         //--Need to write a delete record for 
                         //  old Contribution and then a new add
                         //  record for new data
                         //----------------------------
                         //---write a delete record with old data-----
                            strAmendCode = "D";
                            // A changed row re-emits the old line tagged D. The code position is
                            // taken from strDeltaRecord, the text that is about to be written, so
                            // the inserts land in that text.
                            strGuarantorRowId = strThisForgivenLoanRowID;
                            intAmendmentCodePos =
                                FindAmendCodeInLoanItemLine(strDeltaRecord);
                            //---
                            if (intAmendmentCodePos > 1)
                            {//---Amendment Code pos > 1-----------------------
                                // Both inserts happen only when the position is above 1 and below
                                // the prior record's length. Otherwise the old line is written
                                // without the D and the row ID, but the count still rises by two.
                                if (intAmendmentCodePos < strPriorRecord.Length)
                                {//---Pos less than length of parent string-----
                                    // D goes in at the code position first, then the row ID three
                                    // characters earlier. The gap of three matches the +2 and −1
                                    // offsets used on new lines, and inserting at the later
                                    // position first keeps the earlier one valid.
                                    strDeltaRecord = strDeltaRecord.Insert(
                                                                           intAmendmentCodePos,
                                                                           strAmendCode
                                                                           );
                                    strDeltaRecord = strDeltaRecord.Insert(
                                                                           intAmendmentCodePos -
                                                                               3,
                                                                           strGuarantorRowId
                                                                           );
                                    //---
                                }//---Pos less than length of parent string-----
                                //---
                            }//---Amendment Code pos > 1-----------------------
                            //---
                            AppendLineToContent(strDeltaRecord);
                            //---write add record for current data-----
                            strAmendCode = "A";
                            // The D copy has already been passed to AppendLineToContent, so the
                            // old line precedes the new one. The current line is now tagged A with
                            // the same offsets as the add path.
                            strGuarantorRowId = strThisForgivenLoanRowID;
                            sbLine.Insert(intSemicolonIndex3 + 2, strAmendCode);
                            sbLine.Insert(intSemicolonIndex3 - 1, strGuarantorRowId);
                            // Two lines, the D copy and the A line, count toward the section
                            // total.
                            intAmendmentSectionCount += 2;
                            //---
                        }//---Changed case-----------------------------
                        //-------else identical
                        //---
                    }//---the old record had the same ReportRowID-----------
                    //----else, Report Row ID has changed or was not found
                    //---
                }
                //---else (strPriorRecord != null)
            }//++++++++if (ctlAmendNcReport.Checked)++++++++++++++++++++++++++
             //--- write the data row
            FlushLine();
            // Whenever an append for this row set flgErrWarnMsgMade, AddErrWarnMsg is called once
            // after the flush with empty text and false.
            if (flgErrWarnMsgMade)
                AddErrWarnMsg("", false);
            //---
            if (!dictionaryName.ContainsKey(strSourceForgivenLoanLenderReportRowID)
               )
            {//---Only add once---
                // Only the first payment from a given lender fills the shared aName from the loan
                // and stores it. Later payments leave the existing entry as it is, so the Names
                // row reflects the first loan seen for that lender.
                aName.SetFromLoan(sqlloanpayment.sqlloan,
                                  strLenderName,
                                  strSourceForgivenLoanLenderReportRowID,
                                  strReportRowID
                                  );
                dictionaryName.Add(strSourceForgivenLoanLenderReportRowID, aName);
                //---
            }//---Only add once---
            //---
        }//---End ActionGenerate_LoanItem_Forgiven_Detail-------------
         //-------------------------------------------------------------
         //-------------------------------------------------------------
        protected void ActionGenerate_LoanItem_Guarantee_Detail(
            TrlCore_SqlTable_LoanGuarantee sqlloanguarantee)
        {//---ActionGenerate_LoanItem_Guarantee_Detail-----
            //---------------------------------------------
            bool flgIsContributorAnOrganization = false;
            // Writes one Loan Items row for a voter's guarantee of a loan and queues the guarantor
            // for the Names section. The row keeps the 15-column layout of the forgiven row, but
            // carries the guarantor's name, the amount guaranteed this period and the loan
            // percentage. Amendment handling follows the same add, identical and changed cases.
            string strThisGuarantorRowID = "";
            string strSourceGuarantorReportRowID = "";
            string strNewGuarantorReportRowID = "";
            string strGuarantorFullName = "";
            string strGuarantorRowId = "";
            string strGuarantorDescription = "";
            bool flgDeleteLoanItem = false;
            char cAmd = '.'; //Amendment Code inputted as "A" or "D"
            int intAmendmentCodePos = 0;
            int intSemicolonIndex3 = 0;
            int intPosOfCategoryInDeltaSource = 0;
            string strRelationshipCode = "";
            string strAmendCode = "";
            string strDeltaRecord = "";
            string strCacheLine = "";
            string strPriorRecord = "";
            string strFirstOldRecord = "";
            //---
            //Generate a row ID for Debts
            //---
            strThisGuarantorRowID = GenerateRowID(
                                                  strIdPrefix_Loan_Item,
                                                  sqlloanguarantee.LoanGuaranteeId.
                                                                   Data
                                                  );
            // The guarantor's row ID comes from the voter prefix and VoterId. It is the
            // dictionaryName key, so a voter guaranteeing several loans gets only one Names entry.
            strSourceGuarantorReportRowID = GenerateRowID(strIdPrefix_Voter,
                                                          sqlloanguarantee.
                                                              VoterId.Data
                                                          );
            // The loan row ID comes from LoanId and is written in the column labelled Receipt Row
            // ID.
            strNewGuarantorReportRowID = GenerateRowID(strIdPrefix_Loan,
                                                       sqlloanguarantee.LoanId.
                                                                        Data
                                                       );
            // A new name object is made per guarantee, labelled Loan Guarantee and keyed by the
            // guarantee's ID. It replaces the shared aName field.
            aName = new TrlDesk_Disclosure_NC_Name(context,
                                                   "Loan Guarantee",
                                                   sqlloanguarantee.
                                                       LoanGuaranteeId.Data,
                                                   this
                                                   );
            strGuarantorDescription = aName.GetDataDescription();
            //---
            StartLine();
            AppendTextQuoted(strThisGuarantorRowID,
                             50,
                             false,
                             "LoanItems - Row ID (" + strGuarantorDescription + ")"
                             );
            AppendTextQuoted(strReportRowID,
                             50,
                             false,
                             "LoanItems - Report Row ID (" + strGuarantorDescription +
                                 ")"
                             );
            AppendTextQuoted(strNewGuarantorReportRowID,
                             50,
                             false,
                             "LoanItems - Receipt Row ID (Loan ID -" +
                                 strGuarantorDescription + ")"
                             );
            // Builds the guarantor's display name. The middle name is added only when it is
            // neither null nor empty, and the final Trim removes the stray space a blank part
            // leaves. Example: First Ann, Middle null, Last Lee gives "Ann Lee". First empty and
            // Last Lee gives "Lee".
            strGuarantorFullName =
                sqlloanguarantee.sqlvoter.FirstName.Text;
            //---
            if (!sqlloanguarantee.sqlvoter.MiddleName.NullValue_Actual)
                if (sqlloanguarantee.sqlvoter.MiddleName.Text != "")
                //---
                    strGuarantorFullName = strGuarantorFullName + " " +
                                           sqlloanguarantee.sqlvoter.
                                                         MiddleName.Text;
            strGuarantorFullName = strGuarantorFullName + " " +
                                   sqlloanguarantee.sqlvoter.LastName.Text;
            strGuarantorFullName = strGuarantorFullName.Trim();
            //---
            AppendTextQuoted(strGuarantorFullName,
                             250,
                             false,
                             "LoanItems - Name (Voter Name data - " +
                                 strGuarantorDescription + ")"
                             );
            // The voter's row ID goes in the same column where the forgiven row places the
            // lender's row ID.
            AppendTextQuoted(strSourceGuarantorReportRowID,
                             50,
                             false,
                             "LoanItems -  Report Row ID (" + strGuarantorDescription + ")"
                            );
            //--- write Loan Lender Indicator data
            AppendInteger((Int32) TrlCore_Static.SupplierInd.Entity);
            // The amount guaranteed this period is written with two decimals here and again later
            // without the precision argument. The loan percentage takes the column where the
            // forgiven row writes a literal 0.
            AppendDecimal(sqlloanguarantee.AmountThisPeriod.Data, 2);
            AppendDecimal(sqlloanguarantee.LoanPercentage.Data);
            // Two empty text fields sit where the forgiven row writes the memo and an empty field.
            // The second receives the inserted amendment row ID in amend mode.
            AppendTextQuoted("");
            AppendTextQuoted("");
            intSemicolonIndex3 = sbLine.Length;
            AppendTextQuoted("");
            AppendTextQuoted("");
            AppendTextQuoted("");
            AppendDecimal(sqlloanguarantee.AmountThisPeriod.Data);
            // The final column is the not-a-committee indicator, in place of the literal 0 that
            // forgiven rows write.
            AppendInteger((Int32) TrlCore_Static.CmteInd.NotACommittee);
            //+++
            if (ctlAmendNcReport.Checked)
            {//---if (ctlAmendNcReport.Checked)-----------------------------
                //---Record this row id to match against prior report-----
                listAmendmentRowIDs.AddIfNeeded(strThisGuarantorRowID);
                //---
                strFirstOldRecord = "";
                // Same prior-report lookup as for forgiven payments, keyed by this guarantee's row
                // ID. The organisation flag it returns is replaced after the row is flushed.
                strPriorRecord =
                    FindLineInPriorReport(strThisGuarantorRowID,
                                          "",
                                          out flgDeleteLoanItem,
                                          out flgIsContributorAnOrganization
                                          );
                strCacheLine = sbLine.ToString();
                strDeltaRecord = "";
                if (strPriorRecord == "" || strPriorRecord == null)
                {//---no prior record---------------------------------
                    strDeltaRecord = "";
                    //---
                }//---no prior record---------------------------------
                else
                {//---got a prior record------------------------------------
                    strDeltaRecord = RemoveAnyAmendmentData(
                                                            strSection__09_LoanItem,
                                                            strPriorRecord
                                                            );
                    // Same two-step skip of leading fields as the forgiven path. Example: if the
                    // first step returns 1, the start is 0 and the entire stripped old line
                    // becomes strFirstOldRecord.
                    intPosOfCategoryInDeltaSource = FindEndOfField(strPriorRecord,
                                                                   strFieldType_String,
                                                                   3
                                                                   );
                    //---
                    if (intPosOfCategoryInDeltaSource > 1)
                    {//---contribution id > 1----------------------------
                        intPosOfCategoryInDeltaSource++;
                        intPosOfCategoryInDeltaSource =
                            FindEndOfField(strDeltaRecord,
                                           strFieldType_String,
                                           intPosOfCategoryInDeltaSource
                                           );
                        //---
                        if (intPosOfCategoryInDeltaSource > 1)
                            intPosOfCategoryInDeltaSource++;
                        else
                            intPosOfCategoryInDeltaSource = 0;
                        //---
                    }
                    else
                        intPosOfCategoryInDeltaSource = 0;
                    //---
                    strFirstOldRecord = strDeltaRecord.Substring(
                                                                 intPosOfCategoryInDeltaSource
                                                                 );
                    //---
                }//---got a prior record------------------------------------
                //---
            }//---if (ctlAmendNcReport.Checked)-----------------------------
            // Without braces, the inner if is the only statement of the outer one. Tagging
            // therefore runs only in amend mode with a non-null prior record.
            if (ctlAmendNcReport.Checked)
                if (strPriorRecord != null)
                {//+++++++if (strPriorRecord != null)+++++++++++++++
                    if (strFirstOldRecord != "")
                    {
                        // Here the position used for the 'D' check is found with
                        // FindAmendCodeInDebtLine on the stripped old line.
                        intAmendmentCodePos =
                            FindAmendCodeInDebtLine(strDeltaRecord);
                    }

                    if (intAmendmentCodePos > 0)
                        cAmd = strPriorRecord[intAmendmentCodePos];

                    //---ReportRowID has changed or was not found-----
                    if (strDeltaRecord == "" || cAmd == 'D')
                    {
                        //---The debt record is all new so add it as a new record-----
                        strAmendCode = "A";
                        strGuarantorRowId = strThisGuarantorRowID;
                        // Same insertion order as the forgiven path: the code goes two characters
                        // past the recorded start, then the row ID one character before it.
                        sbLine.Insert(intSemicolonIndex3 + 2, strAmendCode);
                        sbLine.Insert(intSemicolonIndex3 - 1, strGuarantorRowId);
                        intAmendmentSectionCount += 1;
                    }
                    else
                    {
                        //---the old record had the same ReportRowID-----------
                        //----find the Category for the current parent-----
                        intPosOfCategoryInDeltaSource = FindEndOfField(strCacheLine,
                                                                       strFieldType_String,
                                                                       3
                                                                       );
                        //---
                        if (intPosOfCategoryInDeltaSource > 1)
                        {//---contribution id > 1----------------------------
                            intPosOfCategoryInDeltaSource++;
                            // The new line's leading fields are skipped with the same two steps
                            // before comparing. A guarantee whose remaining columns all match the
                            // old line is therefore cleared rather than sent again.
                            intPosOfCategoryInDeltaSource =
                                FindEndOfField(strCacheLine,
                                               strFieldType_String,
                                               intPosOfCategoryInDeltaSource
                                               );
                            //---
                            if (intPosOfCategoryInDeltaSource > 1)
                                intPosOfCategoryInDeltaSource++;
                            else
                                intPosOfCategoryInDeltaSource = 0;
                            //---
                        }
                        else
                            intPosOfCategoryInDeltaSource = 0;
                        //---
                        strCacheLine = strCacheLine.Substring(
                                                              intPosOfCategoryInDeltaSource
                                                              );
                        //----
                        if (strCacheLine.Equals(strFirstOldRecord))
                        {//---Identical case-----------------------------
                            //---No Amendment: 
                            sbLine.Clear();
                            //---
                        }//---Identical case-----------------------------
                        else
                        {//---Changed case-----------------------------
                         //--Need to write a delete record for 
                         //  old Contribution and then a new add
                         //  record for new data
                         //----------------------------
                         //---write a delete record with old data-----
                            strAmendCode = "D";
                            strGuarantorRowId = strThisGuarantorRowID;
                            // For the D copy of the old line, the code position comes from
                            // FindAmendCodeInLoanItemLine on the stripped old line.
                            intAmendmentCodePos =
                                FindAmendCodeInLoanItemLine(strDeltaRecord);
                            //---
                            if (intAmendmentCodePos > 1)
                            {//---Amendment Code pos > 1-----------------------
                                if (intAmendmentCodePos < strPriorRecord.Length)
                                {//---Pos less than length of parent string-----
                                    strDeltaRecord = strDeltaRecord.Insert(
                                                                           intAmendmentCodePos,
                                                                           strAmendCode
                                                                           );
                                    strDeltaRecord = strDeltaRecord.Insert(
                                                                           intAmendmentCodePos -
                                                                               3,
                                                                           strGuarantorRowId
                                                                           );
                                    //---
                                }//---Pos less than length of parent string-----
                                //---
                            }//---Amendment Code pos > 1-----------------------
                            //---
                            AppendLineToContent(strDeltaRecord);
                            //---write add record for current data-----
                            strAmendCode = "A";
                            strGuarantorRowId = strThisGuarantorRowID;
                            // The current line takes an A with the add path's offsets after the D
                            // copy has been written, and both lines are counted.
                            sbLine.Insert(intSemicolonIndex3 + 2, strAmendCode);
                            sbLine.Insert(intSemicolonIndex3 - 1, strGuarantorRowId);
                            intAmendmentSectionCount += 2;
                            //---
                        }//---Changed case-----------------------------
                        //-------else identical
                        //---
                    }//---the old record had the same ReportRowID-----------
                    //----else, Report Row ID has changed or was not found
                    //---
                }//++++++++else (strPriorRecord != null)++++++++
            // FlushLine runs in every case: amend mode off, a null prior record, or a line cleared
            // as identical.
            FlushLine();
            //+++
            flgIsContributorAnOrganization =
                IsContributorAnOrganization(sqlloanguarantee.sqlvoter);
            // The relationship code is looked up by VoterId after flushing. Together with the
            // organisation flag and the assembled full name, it fills the shared aName for the
            // Names section.
            strRelationshipCode =
                GetNcVoterRelationship(sqlloanguarantee.VoterId.Data);
            // Unlike the forgiven path, SetFromLoanGuarantee runs on every call. The object is
            // stored only if the voter's row ID is new, so an existing entry keeps the data it was
            // first given.
            aName.SetFromLoanGuarantee(sqlloanguarantee,
                                       strRelationshipCode,
                                       strGuarantorFullName,
                                       flgIsContributorAnOrganization,
                                       strSourceGuarantorReportRowID,
                                       strReportRowID
                                       );
            //---
            if (!dictionaryName.ContainsKey(strSourceGuarantorReportRowID))
                dictionaryName.Add(strSourceGuarantorReportRowID, aName);
            //---
        }
        //---------------------------------------------------
        //---End ActionGenerate_LoanItem_Guarantee_Detail
        //---------- NAMES BEGIN---------------------
        //------------------------
        //---------------------------------------------------
        public void ActionGenerate_Name()
        {//---ActionGenerate_Name-------------
            // Writes the Names section: a header with dictionaryName.Count, the column titles, one
            // row per queued name and, in amend mode, the section's delete rows. It relies on the
            // loan and officer generators having filled dictionaryName first.
            char chrSearch;
            int intSemicolonIndex1 = 0;
            //---
            WriteCategoryBegin(strSection__11_Name, dictionaryName.Count);
            if (ctlAmendNcReport.Checked)
            {//---if (ctlAmendNcReport.Checked)-----------------------------
                // In amend mode the code scans backward from the end of sbContent to the nearest
                // '[' before the last character, which is taken as the start of the header just
                // written. A '[' must exist, or the index drops below zero.
                // intAmendmentSectionCount is then zeroed for this section.
                intSemicolonIndex1 = sbContent.Length - 1;
                chrSearch = sbContent[intSemicolonIndex1];
                do
                {
                    intSemicolonIndex1--;
                    chrSearch = sbContent[intSemicolonIndex1];
                } while (chrSearch != '[');
                //---
                intAmendmentSectionCount = 0;
                //---
            }//---if (ctlAmendNcReport.Checked)---------------------------
            // The title row is an ordinary line and does not take part in the amendment count.
            StartLine();
            //--- write data row headers  47 column headings
            AppendTextQuoted("Row ID");
            AppendTextQuoted("Report Row ID");
            AppendTextQuoted("Is Org");
            AppendTextQuoted("Org Type Code");
            AppendTextQuoted("Org Level Code");
            AppendTextQuoted("Org Level Name");
            AppendTextQuoted("Org Name");
            AppendTextQuoted("Attention");
            AppendTextQuoted("Org BoE ID");
            AppendTextQuoted("Org Federal ID");
            AppendTextQuoted("Office");
            AppendTextQuoted("Jurisdiction");
            AppendTextQuoted("Title");
            AppendTextQuoted("First Name");
            AppendTextQuoted("Middle Name");
            AppendTextQuoted("Last Name");
            AppendTextQuoted("Suffix");
            AppendTextQuoted("Nick Name");
            AppendTextQuoted("Best Efforts Flag");
            AppendTextQuoted("Job Title");
            AppendTextQuoted("Profession");
            AppendTextQuoted("Employer's Name");
            AppendTextQuoted("Specific Field Code");
            AppendTextQuoted("Gender Code");
            AppendTextQuoted("Birth Date");
            AppendTextQuoted("Voter Registration Number");
            AppendTextQuoted("Is US Mailing Address Flag");
            AppendTextQuoted("Street Line 1");
            AppendTextQuoted("Street Line 2");
            AppendTextQuoted("City");
            AppendTextQuoted("County");
            AppendTextQuoted("State");
            AppendTextQuoted("Zip");
            AppendTextQuoted("Zip Plus 4");
            AppendTextQuoted("Country");
            AppendTextQuoted("Country Postal");
            AppendTextQuoted("Area Code");
            AppendTextQuoted("Phone Number");
            AppendTextQuoted("Phone Extension");
            AppendTextQuoted("Email");
            AppendTextQuoted("Comment");
            // These two titles head the columns that detail rows fill with the name's row ID and
            // its A or D code when amending.
            AppendTextQuoted("Amendment Row ID");
            AppendTextQuoted("Amendment Code");
            AppendTextQuoted("External ID");
            AppendTextQuoted("External Status");
            AppendTextQuoted("Committee Type Code");
            AppendTextQuoted("Family Relation Code");
            FlushLine();
            //---
            ActionGenerate_Name_Detail();
            //---
            if (ctlAmendNcReport.Checked)
                ActionGenerate_Amend_Delete(strSection__11_Name);
            //---
            if (ctlAmendNcReport.Checked)
                sbContent.Replace(dictionaryName.Count + "",
                                  intAmendmentSectionCount + "",
                                  intSemicolonIndex1,
                                  20);
            // Just before closing, in amend mode, Replace swaps the count written in the header
            // for intAmendmentSectionCount. It replaces every occurrence of the old count text
            // within the 20 characters from the bracket, so the buffer must hold at least that
            // many. Example: with 12 names, 3 new and 1 changed, the detail rows add 3 + 2 = 5 and
            // "12" becomes "5".
            WriteCategoryEnd();
            // Same message call as after each row, repeated once for the section as a whole.
            if (flgErrWarnMsgMade)
                AddErrWarnMsg("", false);
        }//---ActionGenerate_Name-------------
        //------------------------------------
        private void ActionGenerate_Name_Detail()
        {//--- NAMES
            //+++
            //---ActionGenerate_Name_Detail
            //---
            bool flgHasActualSelect = false;
            // Writes one Names row per dictionaryName entry, in the dictionary's enumeration
            // order, from the fields stored on each entry. A local aName shadows the shared field
            // inside the loop. Each branch appends the same number of columns as the title row, so
            // rows stay aligned whether or not the name is an organisation.
            bool flgIsCommittee = false;
            bool flgHasOrgId = false;
            int intDataNameShort;
            //---
            string strField = "";
            string strWorkCategory;
            string strWorkConvert;
            string strNameRowID = "";
            //---
            bool flgHasPerson = false;
            bool flgWorkBoolean = false;
            bool flgWorkBoolean2 = false;
            char chrSearch = '.';
            int intSemicolonIndex3 = 0;
            int intPosOfCategoryInDeltaSource = 0;
            int intAmendmentCodePos = 0;
            string strAmendCode = "";
            string strDeltaRecord = "";
            string strCacheLine = "";
            string strPriorRecord = "";
            string strFirstOldRecord = "";
            //---
            foreach (KeyValuePair<string, TrlDesk_Disclosure_NC_Name> row in
                dictionaryName)
            {//---foreach ( KeyValuePair<string, TrlDesk_Disclosure_NC_Name> row )---
                //---
                TrlDesk_Disclosure_NC_Name aName = row.Value;
                flgWorkBoolean = false;
                // GetName supplies the name that ends the row label. Example: a row-type
                // description X, intTbzID 7 and name Y give "X ID 7: Y", which is used in every
                // field label for this row.
                strNameRowID = aName.GetName();
                strWorkCategory = GetRowTypeDesc(aName.strRowId);
                strField = strWorkCategory + " ID " +
                           aName.intTbzID.ToString(
                                                         ) +
                           ": " + strNameRowID;
                strWorkConvert = "";
                //---
                StartLine();
                //--- write each field for the row
                AppendTextQuoted(aName.strRowId,
                                 50,
                                 false,
                                 "Names - Row ID (" + strField + ")"
                                 );
                // Next comes the Is Org column. flgHasPerson copies aName.flgIsOrg, so an
                // organisation is written as Entity and anything else as Individual.
                // flgIsCommittee is set when the org type code is COM.
                AppendTextQuoted(strReportRowID,
                                 50,
                                 false,
                                 "Names - Report Row ID (" + strField + ")"
                                 );
                //--- is_org
                if (aName.flgIsOrg)
                    flgHasPerson = true;
                else
                    flgHasPerson = false;
                //---
                if (aName.strOrgTypeCode == "COM")
                    flgIsCommittee = true;
                //--- is_org
                if (flgHasPerson)
                //---
                    AppendInteger((int) TrlCore_Static.SupplierInd.Entity);
                else
                    AppendInteger(
                                  (int) TrlCore_Static.SupplierInd.Individual
                                  );
                //---
                if (!aName.flgIsOrg)
                {//---none org---
                    // Non-organisations still get the org type code, followed by three empty
                    // fields in place of level code, level name and org name. This keeps the
                    // column count equal to the organisation branch.
                    AppendTextQuoted(aName.strOrgTypeCode,
                                     3,
                                     true,
                                     "Names - Org Type Code (" + strField + ")"
                                     );
                    AppendTextQuoted("");
                    AppendTextQuoted("");
                    AppendTextQuoted("");
                    //---
                }//---none org---
                else
                {//---an org----
                    AppendTextQuoted(aName.strOrgTypeCode,
                                     3,
                                     true,
                                     "Names - Org Type Code (" + strField + ")"
                                     );
                    // For organisations, the level code, level name and org name each receive
                    // !flgIsCommittee as their flag. The flag is therefore false when
                    // flgIsCommittee is set.
                    AppendTextQuoted(aName.strOrgLevelCode,
                                     1,
                                     !flgIsCommittee,
                                     "Names - Org Level Code (" + strField + ")"
                                     );
                    AppendTextQuoted(aName.strOrgLevelName,
                                     250,
                                     !flgIsCommittee,
                                     "Names - Org Level Name (" + strField + ")"
                                     );
                    AppendTextQuoted(aName.strOrgName,
                                     250,
                                     !flgIsCommittee,
                                     "Names - Org Name (" + strField + ")"
                                     );
                    //---
                }//---an org---
                AppendTextQuoted(aName.strAttention,
                                 250,
                                 true,
                                 "Names - Attention (" + strField + ")"
                                 );
                //--- independent expenditure omit BoeId, FederalId
                if (aName.strOrgBoeId != "" || aName.strOrgFederalId != "")
                    flgHasOrgId = true;
                //---
                AppendTextQuoted(aName.strOrgBoeId,
                                 20,
                                 flgHasOrgId,
                                 "Names - Org BoE ID (" + strField + ")"
                                 );
                // BoE ID and federal ID both receive flgHasOrgId as their flag. It is set when
                // either ID is non-empty.
                AppendTextQuoted(aName.strOrgFederalId,
                                 30,
                                 flgHasOrgId,
                                 "Names - Org Federal ID (" + strField + ")"
                                 );
                AppendTextQuoted(aName.strOfficexx,
                                 100,
                                 true,
                                 "Names - Office (" + strField + ")"
                                 );
                // Jurisdiction, Title and Suffix all use intStartPosOrd_10_TRANSFER as their
                // maximum length.
                AppendTextQuoted(aName.strJurisdiction,
                                 intStartPosOrd_10_TRANSFER,
                                 true,
                                 "Names - Jurisdiction (" + strField + ")"
                                 );
                AppendTextQuoted(aName.strTitle,
                                 intStartPosOrd_10_TRANSFER,
                                 true,
                                 "Names - Title (" + strField + ")"
                                 );
                //---
                AppendTextQuoted(aName.strFirstName,
                                 50,
                                 aName.flgIsOrg,
                                 "Names - First Name (" + strField + ")"
                                 );
                // First and last name pass aName.flgIsOrg as the flag and middle name passes true.
                // For organisations all three name parts therefore get true.
                AppendTextQuoted(aName.strMiddleName,
                                 50,
                                 true,
                                 "Names - Middle Name (" + strField + ")"
                                 );
                AppendTextQuoted(aName.strLastName,
                                 50,
                                 aName.flgIsOrg,
                                 "Names - Last Name (" + strField + ")"
                                 );
                AppendTextQuoted(aName.strSuffixx,
                                 intStartPosOrd_10_TRANSFER,
                                 true,
                                 "Names - Suffix (" + strField + ")"
                                 );
                // After the nick name, Best Efforts comes from ctlBestEffortsData and is the same
                // for every row. The Job Title flag that follows is true for organisations or when
                // an employer name is present. Profession and Employer pass flgIsOrg.
                AppendTextQuoted(aName.strNickName,
                                 50,
                                 true,
                                 "Names - Nick Name (" + strField + ")"
                                 );
                //--- Best Efforts Flag
                if (ctlBestEffortsData.Checked)
                //---
                    AppendInteger((Int32) TrlCore_Static.Bool.True);
                else
                    AppendInteger((Int32) TrlCore_Static.Bool.False);
                //--- Job Title
                if (aName.strEmployerName != "")
                //---
                    flgWorkBoolean = true;
                else
                    flgWorkBoolean = false;
                //---
                AppendTextQuoted(aName.strJobTitle,
                                 250,
                                 aName.flgIsOrg || flgWorkBoolean,
                                 "Names - Job Title (" + strField + ")"
                                 );
                //--- Profession
                AppendTextQuoted(aName.strProfession,
                                 250,
                                 aName.flgIsOrg,
                                 "Names - Profession (" + strField + ")"
                                 );
                //--- EmployerName
                AppendTextQuoted(aName.strEmployerName,
                                 250,
                                 aName.flgIsOrg,
                                 "Names - Employer Name (" + strField + ")"
                                 );
                //--- Specific Field Code
                if (aName.strProfession != "" ||
                    aName.strSpecificFieldCode != ""
                   )
                //---
                    flgWorkBoolean = true;
                else
                    flgWorkBoolean = false;
                //---
                AppendTextQuoted(aName.strSpecificFieldCode,
                                 3,
                                 true,
                                 "Names - Specific Field Code (" + strField + ")"
                                 );
                //--- Gender Code
                AppendTextQuoted(aName.strGenderCode,
                                 1,
                                 true,
                                 "Names - Gender Code (" + strField + ")"
                                 );
                //--- Birth Date 
                if (!aName.flgIsOrg)
                {//---not an org ----
                    // The birth date is written only for non-organisations, formatted MM/dd/yyyy.
                    // The values 01/01/1900 and 06/06/2079 are written as empty, and organisations
                    // always get an empty field.
                    strWorkConvert = aName.dtBirthDate.ToString("MM/dd/yyyy");
                    if (strWorkConvert != "01/01/1900" &&
                        strWorkConvert != "06/06/2079")
                    //---
                        AppendTextQuoted(strWorkConvert);
                    else
                        AppendText("");
                    //---
                }
                else
                //---
                    AppendTextQuoted("");
                //--- Voter Registration Number
                AppendTextQuoted(aName.strVoterRegistrationNumber,
                                 30,
                                 true,
                                 "Names - Voter Registration Number (" + strField +
                                     ")"
                                 );
                //--- Is US Mailing Address Flag
                if (aName.flgIsUsMailingAddressFlag)
                //---
                    AppendInteger((Int32) TrlCore_Static.Bool.True);
                else
                    AppendInteger((Int32) TrlCore_Static.Bool.False);
                //---
                AppendTextQuoted(aName.strStreetLine1,
                                 250,
                                 false,
                                 "Names - Street Line 1 (" + strField + ")"
                                 );
                AppendTextQuoted(aName.strStreetLine2,
                                 250,
                                 true,
                                 "Names - Street Line 2 (" + strField + ")"
                                 );
                AppendTextQuoted(aName.strCity,
                                 100,
                                 false,
                                 "Names - City (" + strField + ")"
                                 );
                AppendTextQuoted(aName.strCounty,
                                 50,
                                 true,
                                 "Names - County (" + strField + ")"
                                 );
                // State passes the negation of flgIsUsMailingAddressFlag, while Country and
                // Country Postal pass the flag itself. For a US mailing address, State gets false
                // and the country fields get true, and the reverse holds otherwise.
                AppendTextQuoted(aName.strStatex,
                                 2,
                                 !aName.flgIsUsMailingAddressFlag,
                                 "Names - State (" + strField + ")"
                                 );
                //---
                if (aName.strZip5 == "" && aName.flgIsUsMailingAddressFlag)
                    AddErrWarnMsg("Missing value for Names - Zip Code (" + strField +
                                      ")"
                                  );
                //---
                //---
                AppendText(aName.strZip5);
                // A missing zip is reported only for US mailing addresses. Zip and Zip Plus 4 are
                // then written as plain text with no length argument.
                AppendText(aName.strZipPlus4);
                AppendTextQuoted(aName.strCountry,
                                 50,
                                 aName.flgIsUsMailingAddressFlag,
                                 "Names - Country (" + strField + ")"
                                 );
                AppendTextQuoted(aName.strCountryPostal,
                                 50,
                                 aName.flgIsUsMailingAddressFlag,
                                 "Names - Country Postal Code (" + strField +
                                     ")"
                                 );
                //--- Area Code & Phone Number
                flgHasActualSelect = false;
                //---
                if (aName.strAreaCode == null)
                //---
                    AppendText("");
                else
                {//---else not null---
                    // A null area code writes an empty field. Otherwise the trimmed text is
                    // parsed. When it is not blank and Parse sets flgHasActualSelect, a
                    // non-numeric message is raised and an empty field written. Otherwise the
                    // trimmed text itself is written. Example: " 123 " is written as 123 if Parse
                    // accepts it, and a blank value is written as empty.
                    intDataNameShort = ExtCore_Int32.Parse(context,
                                                           aName.strAreaCode.
                                                               Trim(),
                                                           out flgHasActualSelect
                                                           );
                    //---
                    if (aName.strAreaCode.Trim() != "" && flgHasActualSelect
                       )
                    {
                        AddErrWarnMsg(
                                      "Invalid value, non-numeric: " +
                                          aName.strAreaCode +
                                          " Area Code (Names -" + strField +
                                          ")" +
                                          "  - nothing used in report"
                                     );
                        //---
                        AppendText("");
                    }
                    else
                        AppendText(aName.strAreaCode.Trim());
                    //---
                }//---else not null---
                //---
                flgHasActualSelect = false;
                //---
                strWorkConvert = aName.strPhoneNumber.Trim();
                // The phone number is trimmed and stripped of hyphens and spaces only; any other
                // character stays. Example: " 12-34 56 " becomes 123456. The extension is only
                // trimmed.
                strWorkConvert = strWorkConvert.Replace("-", "");
                strWorkConvert = strWorkConvert.Replace(" ", "");
                AppendText(strWorkConvert);
                AppendText(aName.strPhoneExtension.Trim());
                AppendTextQuoted(aName.strEmail,
                                 250,
                                 true,
                                 "Names - Email (" + strField + ")"
                                 );
                AppendTextQuoted(aName.strComment);
                //---
                AppendTextQuoted(aName.strAmendmentRowId,
                                 50,
                                 true,
                                 "Names - Admendment Row ID (" + strField + ")"
                                 );
                //---
                intSemicolonIndex3 = sbLine.Length;
                // intSemicolonIndex3 was captured just above, between the Amendment Row ID and
                // Amendment Code columns. The stored strAmendmentRowId and strAmendmentCode are
                // written first, and amendment inserts go into those fields.
                AppendTextQuoted(aName.strAmendmentCode,
                                 1,
                                 true,
                                 "Names - Admendment Code (" + strField + ")"
                                 );
                // External ID and External Status stay empty. The committee type code then gets a
                // flag that is true unless the org type is COM. An empty family relation code is
                // replaced by a single space on the stored name object before it is written.
                AppendText("");
                AppendText("");
                //---
                AppendTextQuoted(aName.strCommitteeTypeCode,
                                 3,
                                 aName.strOrgTypeCode != "COM",
                                 "Names - Committee Type Code (" + strField + ")"
                                 );
                //---RelationshipCode.
                if (aName.strFamilyRelationCode == "")
                    aName.strFamilyRelationCode = " ";
                //---
                AppendTextQuoted(aName.strFamilyRelationCode,
                                 1,
                                 aName.flgIsOrg,
                                 "Names - Family Relation Code (" + strField +
                                     ")"
                                 );
                //+++
                if (ctlAmendNcReport.Checked)
                {//---if (ctlAmendNcReport.Checked)-----------------------------
                    //---Record this row id to match against prior report-----
                    listAmendmentRowIDs.AddIfNeeded(aName.strRowId);
                    //---
                    strPriorRecord =
                        FindLineInPriorReport(aName.strRowId,
                                              "",
                                              out flgWorkBoolean,
                                              out flgWorkBoolean2
                                              );
                    // Snapshot of the finished name row before any amendment insert.
                    // flgWorkBoolean and flgWorkBoolean2 serve here only as the lookup's out
                    // parameters.
                    strCacheLine = sbLine.ToString();
                    strDeltaRecord = "";
                    if (strPriorRecord == "" || strPriorRecord == null)
                    {//---no prior record---------------------------------
                        strDeltaRecord = "";
                        //---
                    }//---no prior record---------------------------------
                    else
                    {//---got a prior record------------------------------------
                        // The old line is stripped using the Names section's rules, then the same
                        // two-step skip of leading fields used for loan items is applied.
                        strDeltaRecord = RemoveAnyAmendmentData(
                                                                strSection__11_Name,
                                                                strPriorRecord
                                                                );
                        intPosOfCategoryInDeltaSource =
                            FindEndOfField(strPriorRecord,
                                           strFieldType_String,
                                           3
                                           );
                        //---
                        if (intPosOfCategoryInDeltaSource > 1)
                        {//---contribution id > 1----------------------------
                            intPosOfCategoryInDeltaSource++;
                            intPosOfCategoryInDeltaSource =
                                FindEndOfField(strDeltaRecord,
                                               strFieldType_String,
                                               intPosOfCategoryInDeltaSource
                                               );
                            //---
                            if (intPosOfCategoryInDeltaSource > 1)
                                intPosOfCategoryInDeltaSource++;
                            else
                                intPosOfCategoryInDeltaSource = 0;
                            //---
                        }
                        else
                            intPosOfCategoryInDeltaSource = 0;
                        //---
                        strFirstOldRecord =
                            strDeltaRecord.Substring(intPosOfCategoryInDeltaSource);
                        //---
                    }//---got a prior record------------------------------------
                    //---
                }//---if (ctlAmendNcReport.Checked)---------------------------
                if (ctlAmendNcReport.Checked)
                    if (strPriorRecord != null)
                    {//++++++++else (strPriorRecord != null)++++++++
                        if (strFirstOldRecord != "")
                        {
                            // The code position is located with FindAmendCodeInNameLine. A 'D' at
                            // that position in the prior record sends the row down the add path.
                            intAmendmentCodePos =
                                FindAmendCodeInNameLine(strDeltaRecord);
                        }
                        if (intAmendmentCodePos > 0)
                            chrSearch = strPriorRecord[intAmendmentCodePos];
                        //---ReportRowID has changed or was not found-----
                        if (strDeltaRecord == "" || chrSearch == 'D')
                        {
                            //---The name record is all new so add it as a new record-----
                            strAmendCode = "A";
                            // The add path inserts the name's own row ID. strNameRowID, which
                            // until now held the display name for the label, is overwritten.
                            strNameRowID = aName.strRowId;
                            sbLine.Insert(intSemicolonIndex3 + 2, strAmendCode);
                            sbLine.Insert(intSemicolonIndex3 - 1, strNameRowID);
                            intAmendmentSectionCount += 1;
                        }
                        else
                        {
                            //---the old record had the same ReportRowID----------
                            //----find the Category for the current parent-----
                            intPosOfCategoryInDeltaSource =
                                FindEndOfField(strCacheLine,
                                               strFieldType_String,
                                               3
                                               );
                            //---
                            if (intPosOfCategoryInDeltaSource > 1)
                            {//---contribution id > 1----------------------------
                                intPosOfCategoryInDeltaSource++;
                                // Identical rows, after their leading fields are skipped, are
                                // cleared. An unchanged name therefore yields no line and adds
                                // nothing to the count.
                                intPosOfCategoryInDeltaSource =
                                    FindEndOfField(strCacheLine,
                                                   strFieldType_String,
                                                   intPosOfCategoryInDeltaSource
                                                   );
                                //---
                                if (intPosOfCategoryInDeltaSource > 1)
                                    intPosOfCategoryInDeltaSource++;
                                else
                                    intPosOfCategoryInDeltaSource = 0;
                                //---
                            }
                            else
                                intPosOfCategoryInDeltaSource = 0;
                            //---
                            strCacheLine = strCacheLine.Substring(
                                                                  intPosOfCategoryInDeltaSource
                                                                  );
                            //----
                            if (strCacheLine.Equals(strFirstOldRecord))
                            {//---Identical case-----------------------------
                                //---No Amendment: 
                                sbLine.Clear();
                                //---
                            }//---Identical case-----------------------------
                            else
                            {//---Changed case-----------------------------
                             //--Need to write a delete record for 
                             //  old Contribution and then a new add
                             //  record for new data
                             //----------------------------
                             //---write a delete record with old data-----
                                strAmendCode = "D";
                                strNameRowID = aName.strRowId;
                                // The changed path reuses intPosOfCategoryInDeltaSource to hold
                                // the code position in the stripped old line. It applies the same
                                // guard as loan items: above 1 and below the prior record's
                                // length.
                                intPosOfCategoryInDeltaSource =
                                    FindAmendCodeInNameLine(strDeltaRecord);
                                //---
                                if (intPosOfCategoryInDeltaSource > 1)
                                {//---Amendment Code pos > 1-----------------------
                                    if (intPosOfCategoryInDeltaSource < strPriorRecord.Length
                                       )
                                    {//---Pos less than length of parent string-----
                                        strDeltaRecord = strDeltaRecord.Insert(
                                                                               intPosOfCategoryInDeltaSource,
                                                                               strAmendCode
                                                                               );
                                        strDeltaRecord = strDeltaRecord.Insert(
                                                                               intPosOfCategoryInDeltaSource -
                                                                                   3,
                                                                               strNameRowID
                                                                               );
                                        //---
                                    }//---Pos less than length of parent string-----
                                    //---
                                }//---Amendment Code pos > 1-----------------------
                                //---
                                AppendLineToContent(strDeltaRecord);
                                //---write add record for current data-----
                                strAmendCode = "A";
                                strNameRowID = aName.strRowId;
                                // The current row is then tagged A. The D copy has already gone
                                // out through AppendLineToContent, so the old line comes first in
                                // the output.
                                sbLine.Insert(intSemicolonIndex3 + 2,
                                              strAmendCode
                                             );
                                sbLine.Insert(intSemicolonIndex3 - 1, strNameRowID);
                                intAmendmentSectionCount += 2;
                                //---
                            }//---Changed case-----------------------------
                            //-------else identical
                            //---
                        }//---the old record had the same ReportRowID-----------
                        //----else, Report Row ID has changed or was not found
                        //---
                    }//++++++++else (strPriorRecord != null)++++++++
                //---
                FlushLine();
                // The message call runs per name row, after that row has been flushed.
                if (flgErrWarnMsgMade)
                //---
                    AddErrWarnMsg("",
                                  false
                                 );
                //---
            }//---foreach ( KeyValuePair<string, string> row )---
            //---
        }//---ActionGenerate_Name_Detail
        //------------------  NAMES END ---------------
        //---
        public void ActionGenerate_Officer()
        {//---ActionGenerate_Officer---
            //write the header
            int intCounter = CountNumberOfficerRecords();
            // Writes the Officers section. The header count comes from CountNumberOfficerRecords,
            // the committee's own row is written first, and then each committee voter yields one
            // row per officer role it matches.
            WriteCategoryBegin(strSection__03_Officer, intCounter);
            // The title row has 13 columns. The committee row and each voter row also append 13
            // fields, so the columns line up.
            StartLine();
            //--- write data row headers
            AppendTextQuoted("Row ID");
            AppendTextQuoted("Report Row ID");
            AppendTextQuoted("Name");
            AppendTextQuoted("Name Row ID");
            AppendTextQuoted("Officer Type Code");
            AppendTextQuoted("Candidate ID");
            AppendTextQuoted("Office");
            AppendTextQuoted("Jurisdiction");
            AppendTextQuoted("Party");
            AppendTextQuoted("Position");
            AppendTextQuoted("External ID");
            AppendTextQuoted("External Status");
            AppendTextQuoted("Current Page");
            FlushLine();
            //---
            ActionGenerate_Officer_Detail(sqlcommittee,
                                           "COM"
                                          );
            if (flgErrWarnMsgMade)
                AddErrWarnMsg("",
                              false
                             );
            //---
            for (intCounter = 0;
                 intCounter < sqlCommitteeVoter.dtable.Rows.Count;
                 intCounter++)
            {
                // Called with each row index before that voter's ContactId is compared with the
                // committee's officer IDs below.
                sqlCommitteeVoter.GetData(intCounter);
                // Candidate rows are produced only when the application mode equals 43957 and a
                // non-null candidate contact ID matches this voter.
                if (context.global.ApplMode == 43957)
                {//---Mode CA---
                    if (!sqlcommittee.CandidateContactId.NullValue)
                        if (sqlcommittee.CandidateContactId.Data ==
                            sqlCommitteeVoter.ContactId.Data)
                        {//---cand---
                            ActionGenerate_Officer_Detail(sqlcommittee,
                                                           "CND",
                                                           sqlCommitteeVoter
                                                          );
                            //---
                            if (flgErrWarnMsgMade)
                                AddErrWarnMsg("",
                                              false
                                             );
                            //---
                        }//---cand---
                    //---
                }//---Mode CA---
                // A voter whose contact ID matches more than one officer slot gets one row per
                // matching role, each with its own type code. A null officer ID never matches.
                if (!sqlcommittee.AsstTreasurerContactId.NullValue)
                    if (sqlcommittee.AsstTreasurerContactId.Data ==
                        sqlCommitteeVoter.ContactId.Data)
                    {//---asst---
                        ActionGenerate_Officer_Detail(sqlcommittee,
                                                       "AST",
                                                       sqlCommitteeVoter
                                                      );
                        //---
                        if (flgErrWarnMsgMade)
                            AddErrWarnMsg("",
                                          false
                                         );
                        //---
                    }//---asst---
                if (!sqlcommittee.TreasurerContactId.NullValue)
                    if (sqlcommittee.TreasurerContactId.Data ==
                        sqlCommitteeVoter.ContactId.Data)
                    {//---treas---
                        ActionGenerate_Officer_Detail(sqlcommittee,
                                                       "TRS",
                                                       sqlCommitteeVoter
                                                      );
                        //---
                        if (flgErrWarnMsgMade)
                            AddErrWarnMsg("",
                                          false
                                         );
                        //---
                    }//---treas---
                // The custodian slot is compared through CustodianofRecordsVoterId, against the
                // same ContactId used for the other roles.
                if (!sqlcommittee.CustodianofRecordsVoterId.NullValue)
                    if (sqlcommittee.CustodianofRecordsVoterId.Data ==
                        sqlCommitteeVoter.ContactId.Data)
                    {//---cust---
                        ActionGenerate_Officer_Detail(sqlcommittee,
                                                       "CST",
                                                       sqlCommitteeVoter
                                                      );
                        //---
                        if (flgErrWarnMsgMade)
                            AddErrWarnMsg("",
                                          false
                                         );
                        //---
                    }//---cust---
                //---
            }
            //---
            WriteCategoryEnd();
        }//---nd ActionGenerate_Officer ------------
        /// <summary>
        /// Writes one officer row for a voter acting in role strType and queues the voter in
        /// dictionaryName. The row ID is GenerateRowID(strType, committee ID). The name row ID,
        /// which is also the dictionary key, comes from the voter prefix and the contact ID, except
        /// for the controlling-entity code, which uses strType and the committee ID.
        /// </summary>
        private void ActionGenerate_Officer_Detail(
            TrlCore_SqlTable_Committee sqlCommittee,
            string strType,
            TrlCore_SqlTable_Voter sqlvoter)
        {//---ActionGenerate_Officer_Detail w/ sqlVoter---
            int intCandidateCount = 0;
            string strRowID;
            string strCommitteeID = "";
            string strName = "";
            string strField = "";
            string strParty = "";
            string strJurisdiction = "";
            //---
            strRowID = GenerateRowID(strType,
                                     sqlCommittee.CommitteeId.Data
                                    );
            // COM is handed to the two-argument overload, and this method returns right after the
            // switch. A code not listed leaves strCommitteeID and strName empty.
            switch (strType)
            {
            case "COM":
                ActionGenerate_Officer_Detail(sqlCommittee,
                                               strType
                                              );
                //---
                break;
                //---
            case "AST":
                strCommitteeID = GenerateRowID(strIdPrefix_Voter,
                                               sqlvoter.ContactId.Data
                                              );
                strName = "Agent/Asst Treasurer";
                //---
                break;
                //---
            case "CND":
                strCommitteeID = GenerateRowID(strIdPrefix_Voter,
                                               sqlvoter.ContactId.Data
                                              );
                strName = "Candidate";
                //---
                break;
                //---
            case "TRS":
                strCommitteeID = GenerateRowID(strIdPrefix_Voter,
                                               sqlvoter.ContactId.Data
                                              );
                strName = "Treasurer";
                //---
                break;
                //---
            case "CST":
                strCommitteeID = GenerateRowID(strIdPrefix_Voter,
                                               sqlvoter.ContactId.Data
                                              );
                strName = "Preparer/Custodian of Records";
                //---
                break;
                //---
            //---
            case strOfficerCode_ControllingEntity:
                // strName stays empty in this case, so the name label reads "Committee ()".
                strCommitteeID = GenerateRowID(strType,
                                               sqlCommittee.CommitteeId.Data
                                              );
                //---
                break;
                //---
            }
            //---
            if (strType == "COM")
            //---
                return;
            // The label combines Committee with the role name, for example "Committee
            // (Treasurer)", and is keyed by the voter's contact ID.
            aName = new TrlDesk_Disclosure_NC_Name(context,
                                                   "Committee (" + strName + ")",
                                                   sqlvoter.ContactId.Data,
                                                   this
                                                  );
            strField = aName.GetDataDescription();
            //--- write a new row
            StartLine();
            //--- write each field for the row
            AppendTextQuoted(strRowID,
                             50,
                             false,
                             "Officers - Row ID (" + strField + ")"
                             );
            AppendTextQuoted(strReportRowID,
                             50,
                             false,
                             "Officers - Report Row ID (" + strField + ")"
                             );
            // The name column takes the voter's full name, and the following Name Row ID column
            // links this row to its Names entry.
            AppendTextQuoted(sqlvoter.GetFullName(),
                             250,
                             false,
                             "Officers - Officer Name (" + strField + ")"
                             );
            AppendTextQuoted(strCommitteeID,
                             50,
                             false,
                             "Officers - Name Row ID (" + strField + ")"
                             );
            AppendTextQuoted(strType,
                             3,
                             false,
                             "Officers - Officer Type Code (" + strField + ")"
                             );
            //---
            if (strType == "CND")
            {//---Candidate Specifics---
             //+++
                AppendTextQuoted(sqlCommittee.CandidateFECNumber.Text,
                                 intStartPosOrd_10_TRANSFER,
                                 false,
                                 "Officers - Candidate ID (Candidate - " + strField +
                                     ")"
                                 );
                // Candidate rows fill Candidate ID, Office, Jurisdiction and Party from the
                // committee. Other roles get four empty fields, so the Position column stays
                // aligned.
                AppendTextQuoted(FindOfficeSought(sqlCommittee),
                                 100,
                                 false,
                                 "Officers - Office Sought (Candidate - " + strField +
                                     ")"
                                 );
                strJurisdiction = GetNcJurisdiction(sqlCommittee);
                AppendTextQuoted(strJurisdiction,
                                 intStartPosOrd_10_TRANSFER,
                                 false,
                                 "Officers - Jurisdiction (Candidate - " + strField +
                                     ")"
                                 );
                strParty =
                    context.global.FindPartyName(sqlCommittee.
                                                              PartyCommitteePartyTypeCode.
                                                              Text
                                                             );
                // A party of None or an empty party is written as Non-Partisan. Any other name
                // from FindPartyName is written unchanged.
                if (strParty == "None" || strParty == "")
                    strParty = "Non-Partisan";
                //---
                AppendTextQuoted(strParty,
                                 50,
                                 false,
                                 "Officers - Party (Candidate - " + strField + ")"
                                 );
                //---
            }//---Candidate Specifics---
            else
            {
                AppendTextQuoted("");
                AppendTextQuoted("");
                AppendTextQuoted("");
                AppendTextQuoted("");
            }
            // Only the CST role gets position text. External ID and External Status follow empty,
            // and Current Page is intCandidateCount, which stays 0 in this method.
            if (strType == "CST")
            //---
                AppendTextQuoted(
                                 "Custodian of Books"
                                );
            else
                AppendTextQuoted("");
            //---
            AppendTextQuoted("");
            AppendTextQuoted("");
            AppendInteger(intCandidateCount);
            FlushLine();
            if (flgErrWarnMsgMade)
                AddErrWarnMsg("",
                              false
                             );
            //---
            string strRelationshipCode =
                GetNcVoterRelationship(sqlvoter.ContactId.Data);
            // The relationship code comes from the contact ID, and SetFromOfficers fills aName.
            // The entry is stored only if its name row ID is not already a key, so a voter holding
            // two roles keeps the first role's entry.
            aName.SetFromOfficers(sqlvoter,
                                   strRelationshipCode,
                                   strCommitteeID,
                                   strReportRowID
                                  );
            //---
            if (!dictionaryName.ContainsKey(strCommitteeID))
                dictionaryName.Add(strCommitteeID, aName);
            //---
        }//---nd ActionGenerate_Officer_Detail w/ sqlVoter---
        //---------------------------------------------
        private void ActionGenerate_Officer_Detail(
            TrlCore_SqlTable_Committee sqlCommittee,
            string strType)
        {//---ActionGenerate_Officer_Detail---
            // Writes the committee's own officer row and Names entry. Only type COM produces
            // output; any other type leaves this method without writing anything.
            string strRowID;
            string strField = "";
            string strCommitteeID;
            int intCandidateCount = 0;
            //---
            strRowID = GenerateRowID("COM",
                                     sqlCommittee.CommitteeId.Data
                                    );
            // The row ID uses the literal COM prefix while the name row ID uses
            // strIDPrefix_Committee2. The committee's dictionary key therefore differs from the
            // row's own ID.
            strCommitteeID = GenerateRowID(strIDPrefix_Committee2,
                                           sqlCommittee.CommitteeId.Data
                                          );
            switch (strType)
            {
            case "COM":
                //---
                aName = new TrlDesk_Disclosure_NC_Name(context,
                                                       "Committee",
                                                       sqlCommittee.
                                                           CommitteeId.
                                                           Data,
                                                       this
                                                      );
                strField = aName.GetDataDescription();
                //--- write a new row
                StartLine();
                //--- write each field for the row
                AppendTextQuoted(strRowID,
                                 50,
                                 false,
                                 "Officers - Row ID (" + strField + ")"
                                 );
                AppendTextQuoted(strReportRowID,
                                 50,
                                 false,
                                 "Officers - Report Row ID (" + strField + ")"
                                 );
                // The committee row writes the committee name, then seven empty fields from
                // Candidate ID through External Status, and Current Page 0. This gives the same 13
                // columns as a voter row.
                AppendTextQuoted(sqlCommittee.CommitteeName,
                                 250,
                                 false,
                                 "Officers - Name (Committee Name - " + strField +
                                     ")"
                                 );
                AppendTextQuoted(strCommitteeID,
                                 50,
                                 false,
                                 "Officers - Name Row ID (" + strField + ")"
                                 );
                AppendTextQuoted(strType,
                                 3,
                                 false,
                                 "Officers - Officer Type Code (" + strField + ")"
                                 );
                //---
                AppendTextQuoted("");
                AppendTextQuoted("");
                AppendTextQuoted("");
                AppendTextQuoted("");
                AppendTextQuoted("");
                AppendTextQuoted("");
                AppendTextQuoted("");
                AppendInteger(intCandidateCount);
                FlushLine();
                if (flgErrWarnMsgMade)
                    AddErrWarnMsg("",
                                  false
                                 );
                //---
                aName.SetFromCommittee(sqlCommittee, strCommitteeID, strReportRowID);
                // SetFromCommittee fills the name first. It is stored only if no entry already
                // uses this key, so a repeated call keeps the first committee entry.
                if (!dictionaryName.ContainsKey(strCommitteeID))
                    dictionaryName.Add(strCommitteeID, aName);
                //---
                break;
                //---
            }
            //
        }//---ActionGenerate_Officer_Detail---
    }
}
