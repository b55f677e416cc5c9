using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    /// <summary>TrlDesk_Card_Disclosure_NC: NC State version of TrlDesk_Card_Disclosure.</summary>
    public partial class TrlDesk_Card_Disclosure_NC : TrlDesk_Card_Disclosure
    {           // begin class TrlDesk_Card_Disclosure_NC

        /// <summary>
        /// Generate one expenditure detail row from a disclosure expenditure.
        /// </summary>
		public void ActionGenerate_Expenditure_Detail (TrlCore_SqlTable_DisclosureExpenditure sqldisclosureexpenditure)
		{           // begin ActionGenerate_Expenditure_Detail(TrlCore_SqlTable_DisclosureExpenditure)
            bool flgExpenditureTypeCodes = false;
            bool flgIsCoordinatedExpenditure = false;
            bool flgCompanyHasAccount = false;
            decimal decPayeeTotals;
            int intAmendCode = 0;                                             // 1/21/24 Make empty column
            string strRowID;                                               // Assigned Row ID
            string strPayeeId;
            string strInvoiceId = string.Empty;
            string strContactName = string.Empty;
            string strName;
            string strAccount;
            string strNarrative;
            string strCandidateName = string.Empty;
            string strExpenditureType = string.Empty;
            string strExpenditureGiftCode = string.Empty;
            string strIsSupportOrOppose = string.Empty;
            string strMaxSeparatedRList = string.Empty;
            // Amendment-related fields
            string strLine;
            string strPostline = "";
            // Even under diff control and not set to amend, generate will generate the RowID.
            bool flgMatch;
            bool flgRemove;
            char chrIdentifier = '.';
            int intAmendcodePos;
            int intFieldEndPos = 0;
            int intAmendcodePosFirst = 0;
            string strComment = "";
            string strAmendInLineCode;
            string strExistingHeaderOnly = "";
            string strExistingLineOnly = "";
            // Assemble appropriate values from calls
            strRowID = GenerateRowID (strIDPrefix_Payment, sqldisclosureexpenditure.ExpenditureId.Data);
            strPayeeId = GenerateRowID (strIDPrefix_Payee, sqldisclosureexpenditure.PayeeId.Data);
            if (sqldisclosureexpenditure.InvoiceId.Data > 0)
                strInvoiceId = GenerateRowID (strIDPrefix_Debt_Invoice, sqldisclosureexpenditure.InvoiceId.Data);
            aName = new TrlDesk_Disclosure_NC_Name (context, "Expenditure", sqldisclosureexpenditure.ExpenditureId.Data, this);
            strName = aName.GetDataDescription();
            StartLine();
            AppendTextQuoted (strRowID, 50, false, @"Expenditures - Row ID (" + strName + @")");
            AppendTextQuoted (strReportRowID, 50, false, @"Expenditures - Report Row ID (" + strName + @")");
            if (sqldisclosureexpenditure.CompanyName.NullValue_Actual || sqldisclosureexpenditure.CompanyName.Text == "")    // 17-Oct-2023 Expand to ""
            {       // one more string to make up from the First and Last
                strContactName = sqldisclosureexpenditure.FirstName.Text;
                strContactName += " " + sqldisclosureexpenditure.LastName.Text;
                strContactName = strContactName.Trim();
                AppendTextQuoted (strContactName, 250, false, @"Expenditures - Name (Company Name - " + strName + @")");
            }
            else
                AppendTextQuoted (sqldisclosureexpenditure.CompanyName, 250, false, @"Expenditures - Name (First, Last Name - " + strName + @")");
            AppendTextQuoted (strPayeeId, 50, false, @"Expenditures - Name RowID (Payee ID - " + strName + @")");
            flgExpenditureTypeCodes =
                GetExpenditureTypeCodes (sqldisclosureexpenditure.InvoiceExpenditureCategoryId.Data, sqldisclosureexpenditure.InvoiceExpenditureTypeId.Data,
                                        out strExpenditureType, out strExpenditureGiftCode);
            if (!flgExpenditureTypeCodes) AddErrWarnMsg (@"Could not accurately map to N.C. Expenditure Type Code and Expenditure Gift Code (" + strName + @")");
            AppendTextQuoted (strExpenditureType, 4, false, @"Expenditures - Expenditure Type Code(From invoice category - " + strName + @")");
            switch (strExpenditureType)
            {
                case strExpenditureTypeCode_NonMonetaryGift:
                    decSumExpInKindAmountPeriod += sqldisclosureexpenditure.Amount.Data;
                    break;
                case strExpenditureTypeCode_OperatingExpense:
                    decSumExpOperatingAmountPeriod += sqldisclosureexpenditure.Amount.Data;
                    break;
                case strExpenditureTypeCode_CoordPartyExpenditure:
                    decSumExpCoordinatedPartyPeriod += sqldisclosureexpenditure.Amount.Data;
                    break;
                case strExpenditureTypeCode_ContributeCandOrComm:
                    decSumExpOtherCommitteesPeriod += sqldisclosureexpenditure.Amount.Data;
                    break;
            }
            AppendTextQuoted (strExpenditureGiftCode, 4, true, @"Expenditures - Expenditure Gift Code ( Based on Expenditure Type - " + strName + @")");
            if (sqldisclosureexpenditure.AccountId.Data != 0) strAccount = GenerateRowCode (strIDPrefix_Account, sqldisclosureexpenditure.AccountId.Data, sqldisclosureexpenditure.BankName.Text);
            else strAccount = " ";
            AppendTextQuoted (strAccount, 20, false, @"Expenditures - Account Code ( Account ID - " + strName + @")");
            AppendTextQuoted (sqldisclosureexpenditure.PaymentType.Text, 4, false, @"Expenditures - Payment Code (Payment Type - " + strName + @")");
            AppendTextQuoted (sqldisclosureexpenditure.CheckNumber.Text, 20, true, @"Expenditures - Payment Number (Check Number - " + strName + @")");
            AppendDate (sqldisclosureexpenditure.ExpenditureDate.Data, true);
            AppendDecimal (sqldisclosureexpenditure.Amount.Data, 2);       // Transaction Amount
            decPayeeTotals = GetPayeeCycleTotal (sqldisclosureexpenditure.PayeeId.Data);
            AppendDecimal (decPayeeTotals, 2);       // Sum of amount for Payee to date
            SetNonMonetaryExpenseVariables (sqldisclosureexpenditure.InvoiceExpenditureTypeId.Data);
            if (isInKind || isGift) strNarrative = sqldisclosureexpenditure.Description.Text;    // same value as Purpose Descrip."...must be present for 'In-Kind' and 'Gift'.
            else strNarrative = " ";
            AppendTextQuoted (strNarrative, 250, (strExpenditureType != strExpenditureTypeCode_NonMonetaryGift), @"Expenditures - Description (Description - " + strName + @")");
            AppendTextQuoted (sqldisclosureexpenditure.Description.Text, 250, true, @"Expenditures - Purpose (Description - " + strName + @")");
            // Check Invoice.InvoiceExpenditureType is Support/Oppose Candidate
            // If so, also need candidate name and office sought
            strIsSupportOrOppose = IsExpendSupportOrOppose (sqldisclosureexpenditure.InvoiceExpenditureTypeId.Data);
            if (strIsSupportOrOppose != "") GetExpendSupportOrOpposeCandidate (sqldisclosureexpenditure.InvoiceId.Data, out strCandidateName, out strMaxSeparatedRList);
            flgIsCoordinatedExpenditure = IsCoordinatedExpenditure (sqldisclosureexpenditure.InvoiceId.Data);
            if (sqldisclosureexpenditure.InvoiceCoordinatedCommitteeId.Data == 0)    // Invoice-Coordinated CommitteeId not set
            {
                AppendTextQuoted (" ", 250, true, @"Expenditures - Coordinated Committee Name (Invoice-Coordinated Committee not set -" + strName + @")");
                AppendTextQuoted (" ", 20, true, @"Expenditures - Coordinated Committee BOE ID (Invoice Coordinated Committee not set - " + strName + @")");
            }
            else
            {
                FilterCommittee (sqldisclosureexpenditure.InvoiceCoordinatedCommitteeId.Data);
                sqlCommittee.GetDataThruView (0);
                AppendTextQuoted (sqlCommittee.CommitteeName.Text, 250, false, @"Expenditures - Coordinated Committee Name ( Invoice-Coordinated Committee Name -" + strName + @")");
                AppendTextQuoted (sqlCommittee.StateCommitteeNumber.Text, 20, false, @"Expenditures - Coordinated Committee BOE ID (Invoice Coordinated Committee State not set - " + strName + @")");
            }
            AppendTextQuoted (" ", 20, true, @"Expenditures - Original Row ID ( <TBD> - " + strName + @")");
            AppendTextQuoted (" ", intStartPosOrd_10_TRANSFER, true, @"Expenditures - Original Row Date ( <TBD> - " + strName + @")");
            AppendInteger (0);
            AppendInteger (0);
            AppendTextQuoted (sqldisclosureexpenditure.Description.Text);
            AppendTextQuoted (" ");        // 21 Address Line 1 (black out)
            intAmendcodePos = sbLine.Length;
            AppendTextQuoted (" ");        // 22 Address Line 2 (black out)
            AppendTextQuoted (" ");        // 23 Address City (black out)
            AppendTextQuoted (" ");       // 23 Address State (black out)
            AppendTextQuoted (strIsSupportOrOppose, 1, true, @"Expenditures - Declaration Toward Candidate ( Invoice Candidate -" + strName + @")");
            if (sqldisclosureexpenditure.InvoiceCoordinatedCommitteeId.Data == 0)
            {
                AppendTextQuoted (" ", 1, true, @"Expenditures - Coordinated Committee Level (Invoice-Coordinated Committee not set - " + strName + @")");
                AppendTextQuoted (" ", 250, true, @"Expenditures - Coordinated Committee Level Name (Invoice-Coordinated Committee not set - " + strName + @")");
            }
            else
            {
                strIsSupportOrOppose = FindOfficeJurisdictionLevel (sqlCommittee);
                switch (strIsSupportOrOppose)
                {
                    case "Federal":
                        strIsSupportOrOppose = "F";
                        break;
                    case "State":
                        strIsSupportOrOppose = "S";
                        break;
                    case "County":
                        strIsSupportOrOppose = "C";
                        break;
                    case "City":
                    case "Local":
                        strIsSupportOrOppose = "M";
                        break;
                    default:
                        strIsSupportOrOppose = " ";
                        break;
                }
                AppendTextQuoted (strIsSupportOrOppose, 1, true, @"Expenditures - Coordinated Committee Level (Invoice-Coordinated Committee Level set from Office Sought - " + strName + @")");
                strIsSupportOrOppose = GetNcJurisdiction (sqlCommittee);
                AppendTextQuoted (strIsSupportOrOppose, 250, true, @"Expenditures - Coordinated Committee Level Name (Invoice-Coordinated Committee Level Name set: Office Sought + Jurisdiction - " + strName + @")");
            }
            AppendTextQuoted (strInvoiceId, 50, true, @"Expenditures - Debt Row ID (Invoice ID - " + strName + @")");
            AppendInteger (intAmendCode);
            AppendInteger (0);
                // Date of the Communication
            if (sqldisclosureexpenditure.InvoiceStateDate1.NullValue) strLine = " ";
            else
                strLine = sqldisclosureexpenditure.InvoiceStateDate1.Data.ToString ("MM/dd/yyyy");
            AppendTextQuoted (strLine, intStartPosOrd_10_TRANSFER, true, @"Expenditures - Communication Date (Invoice - Communication Date - " + strName + @")");
            AppendTextQuoted (strCandidateName, 250, true, @"Expenditures - Support/Oppose Candidate Full Name (Invoice Candidate -" + strName + @")");
            AppendTextQuoted (strMaxSeparatedRList, 250, true, @"Expenditures - Support/Oppose Candidate Office Sought (Invoice Candidate Office - " + strName + @")");
            AppendTextQuoted (sqldisclosureexpenditure.StateExpenditureCategoryCode.Text, 20, false, @"Expenditures - Purpose Type Codes (Invoice NC Expenditure Category - " + strName + @")");
            // Increment new amount basis for non-media
            if  (sqldisclosureexpenditure.StateExpenditureCategoryCode.Text != "A")
                decSumExpNonMediaPeriod += sqldisclosureexpenditure.Amount.Data;
            if ( (sqldisclosureexpenditure.StateExpenditureCategoryCode.Text != "A")
                    && (sqldisclosureexpenditure.Amount.Data < new decimal(5001, 0, 0, false, 2)) ) // Flag non-media amounts under $50.01
                AppendInteger (1);
            else 
                AppendInteger (0);

            // Only attempt Amend processing if amend option set true. 
            // for each section of detail lines (e.g. Expenditure),
            // determine if the RowID appears in the previous aggregate report.
            //Amendment processing for Invoice Detail- Amend Flags should be generated for these 3 scenarios
            //1.	New row added to set of Invoice Detail- A7 (ACTION): “A” + PNR (IREF): RowId_of previously disclosed Invoice so that any inFlow can be deleted when an Invoice added. 
            //2.	Invoice was previously deleted and now restored. A7: “A” + PNR: RowId_of previously disclosed Invoice
            //3.	An older row record is deleted for the same Invoice. A7: “D” + PNR: RowId_of of deleted Invoice to delete and Invoice and all its children records.
            //When any non-matching date occurs create the delete row and the delete code: set the insert point relative pos for 
            //      for the delete point to be immediately prior to the new add record.
            if (ctlAmendNcReport.Checked)
            {           // add test for cancel amend
                // Always add the row ID as amendment
                listAmendmentRowIDs.AddIfNeeded (strRowID);
                strLine = FindLineInPriorReport (strRowID, "", out flgRemove, out flgMatch);
                strPostline = sbLine.ToString();                             // Remap from start to end of new line gen'ed.
                strExistingLineOnly = "";
                if (strLine == "" || strLine == null) strExistingLineOnly = ""; // Value can be null (strLine = String.Empty;)
                else
                {
                    strExistingLineOnly = RemoveAnyAmendmentData (strSection__07_Expenditure, strLine);
                    intFieldEndPos = FindEndOfField (strLine, strFieldType_String, 3);
                    if (intFieldEndPos > 1)
                    {
                        intFieldEndPos++;           // Move to the seperator.
                        intFieldEndPos = FindEndOfField (strExistingLineOnly, strFieldType_String, intFieldEndPos);
                        if (intFieldEndPos > 1) intFieldEndPos++; // move to the seperator.
                        else intFieldEndPos = 0;     // Couldn't find a field end; stream must be messed up somehow
                    }
                    else intFieldEndPos = 0;           // Couldn't find a field end
                    strExistingHeaderOnly = strExistingLineOnly.Substring (intFieldEndPos);
                }           // Full Line
            }           // Amend NC Report
            if (ctlAmendNcReport.Checked && strLine != null)
            {           // Potentially OK but invlaid line fetched (because string update probably malformed).
                if (strExistingHeaderOnly != "")
                {
                    intAmendcodePosFirst = FindAmendCodeInExpenditureLine (strExistingLineOnly);
                }           // When not set, have nothing.
                if (intAmendcodePosFirst > 0)        // This is only testable if there is a delete code present
                    chrIdentifier = strLine[intAmendcodePosFirst];         // Get the Amendment Code for ease of processing.
                if (strExistingLineOnly == "" || chrIdentifier == 'D')      // Or is a new row added.
                {
                    strAmendInLineCode = "A";                           // Add Code
                    strComment = strRowID;
                    sbLine.Insert ((intAmendcodePos + 2), strAmendInLineCode);
                    sbLine.Insert ((intAmendcodePos - 1), strComment);         //;   object val, int insert point
                    intAmendmentSectionCount ++;
                }       // End of incr ement of A,.
                else
                {       // Insert delete code,.
                    intFieldEndPos = FindEndOfField (strPostline, strFieldType_String, 3);
                    if (intFieldEndPos > 1)
                    {
                        intFieldEndPos++;           // Move to the separator.
                        intFieldEndPos = FindEndOfField (strPostline, strFieldType_String, intFieldEndPos);
                        if (intFieldEndPos > 1) intFieldEndPos++;     // move to the separator.
                        else intFieldEndPos = 0;     // no string end; should be at next separate sep
                    }
                    else intFieldEndPos = 0;           // String end not found.
                    strPostline = strPostline.Substring (intFieldEndPos); // Next separator at/AFTER couplet
                    if (strPostline.Equals (strExistingHeaderOnly))
                    {                                       // Bags are identical; nothing to do
                        sbLine.Clear();                     // Clear the line of all in it
                    }       // Nothing to do identical.
                    else
                    {                   // Need to make two rows: Delete at next (prior) point in the output Expenditure file
                        strAmendInLineCode = "D";               // Delete Code
                        strComment = strRowID;
                        intFieldEndPos = FindAmendCodeInExpenditureLine (strExistingLineOnly);
                        if ((intFieldEndPos > 1) && (intFieldEndPos < strLine.Length))
                        {
                            strExistingLineOnly = strExistingLineOnly.Insert (intFieldEndPos, strAmendInLineCode);
                            strExistingLineOnly = strExistingLineOnly.Insert (intFieldEndPos - 3, strComment);
                        }
                        AppendLineToContent (strExistingLineOnly);
                        strAmendInLineCode = "A";            // That's been done... now do the ADD for the same RowId
                        strComment = strRowID;
                        sbLine.Insert ((intAmendcodePos + 2), strAmendInLineCode);
                        sbLine.Insert ((intAmendcodePos - 1), strComment);
                        intAmendmentSectionCount += 2;                   // Add the two rows to the section count
                    }           // Need to make two rows as a ruptured set.
                }           // Existing deleted, but record present and needs to be updated.
            }       // Amend the Report.
            FlushLine();

            #region (OFF)C) Clear any 'Communicate Error/Warning" msg already built
            if (flgErrWarnMsgMade) AddErrWarnMsg ("", false);
            #endregion

            #region (OFF)D) Generate the Name Object row for the Payee
            sqlaccountxx.EnsureViewPresent();       // Already there
            // The current payee might be a company that has an account.
            if (sqldisclosureexpenditure.PayeeType.Text == "ORG")
            {
                FilterAccount (sqldisclosureexpenditure.CompanyName.Text);
                if (sqlaccountxx.dataview.Count < 1) flgCompanyHasAccount = false; // Never filtered or not present
                else flgCompanyHasAccount = true;
            }
            else flgCompanyHasAccount = false;
            sqlaccountxx.dataview.RowFilter = "";
            aName.SetFromDiscExpenditure (sqldisclosureexpenditure, strContactName, flgCompanyHasAccount, strPayeeId, strReportRowID);
            // if it's already in the dictionary we don't need to add it
            if (dictionaryName.ContainsKey (strPayeeId)) ;
            else
                dictionaryName.Add (strPayeeId, aName);       // Create a record
            #endregion
        }           // End of method ActionGenerate_Expenditure_Detail(TrlCore_SqlTable_DisclosureExpenditure)


        // Loan payments are generated as two payments: Interest Expenditures-INTR and Loan Repayment Expenditures-LNRP
        public void ActionGenerate_Expenditure_Detail (TrlCore_SqlTable_LoanPayment sqlloanpayment, string strCode, decimal decAmount)
        {           // begin ActionGenerate_Expenditure_Detail(TrlCore_SqlTable_LoanPayment)
            int intAmendCode = 0;
            string strRowId;
            string strPayeeID = string.Empty;
            string strInterestOrRepayment = string.Empty;
            string strName = string.Empty;
            string strTypeIdentifier = string.Empty;
            string strPaymentType = string.Empty;
            string strAccount = string.Empty;
            string strLoanRowID = string.Empty;
            // Even under diff control and not set to amend, generate will generate the RowID.
            bool flgMatch;
            bool flgRemove;
            char chrIdentifier = '.';
            int intAmendcodePos;
            int intFieldEndPos = 0;
            int intAmendcodePosFirst = 0;
            // Amendment-related fields need to be relocated after Gen'ed.
            string strAmendInLineCode;
            string strLine = "";
            string strExistingHeaderOnly = "";
            string strComment = "";
            string strPostline = "";
            string strExistingLineOnly = "";
            // Row ID for interest or for principal
            switch (strCode)
            {
                case "INTR":     // Interest
                    #region (OFF) Interest Payment
                    strTypeIdentifier = "Interest Portion";
                    decSumInterestPaidPeriod += decAmount;
                    strRowId = GenerateRowID (strIdPrefix_LoanPayment_Interest, sqlloanpayment.LoanPaymentId.Data);
                    #endregion
                    #region (OFF) Check!!!
                    if (context.global.Developer) flgDebugNC = false;
                    #endregion
                    break;
                case strExpenditureTypeCode_LoanRepayment:          // Principal
                    #region (OFF) Principal Payment
                    strTypeIdentifier = "Principal Portion";
                    strRowId = GenerateRowID (strIdPrefix_LoanPayment_Principal, sqlloanpayment.LoanPaymentId.Data);
                    #endregion
                    #region (OFF) Check!!!
                    if (context.global.Developer) flgDebugNC = false;
                    #endregion
                    break;
                default:
                    strTypeIdentifier = "";
                    strRowId = "";
                    break;
            }           // end switch for the type of payment
            #region (OFF) A) Row IDs for Lender and Loan
            strPayeeID = GenerateRowID (strIdPrefix_Lender, sqlloanpayment.sqlloan.sqllender.LenderId.Data);
            strLoanRowID = GenerateRowID (strIdPrefix_Loan, sqlloanpayment.sqlloan.LoanId.Data);
            #endregion
            aName = new TrlDesk_Disclosure_NC_Name (context, "Loan Payment (" + strTypeIdentifier + ")",
                                                    sqlloanpayment.LoanPaymentId.Data, this);
            strName = aName.GetDataDescription();
            StartLine();
            #region (OFF) Row ID and Report Row ID
            AppendTextQuoted (strRowId, 50, false, @"Expenditures - Row ID (" + strName + @")");
            AppendTextQuoted (strReportRowID, 50, false, @"Expenditures - Report Row ID (" + strName + @")");
            #endregion
            AppendTextQuoted (sqlloanpayment.sqlloan.sqllender.GetLenderName(), 250, false, @"Expenditures - Name (Lender Name - " + strName + @")");
            AppendTextQuoted (strPayeeID, 50, false, @"Expenditures - Names RowID (Lender ID - " + strName + @")");
            AppendTextQuoted (strCode, 4, false, @"Expenditures - Expenditure Type Code (" + strName + @")");
            AppendTextQuoted (@" ", 4, true, @"Expenditures - Expenditure Gift Code (" + strName + @")");
            strAccount = GenerateRowCode (strIDPrefix_Account, sqlloanpayment.PaymentAccountId.Data,
                                    sqlloanpayment.sqlaccount.BankName.Text);
            AppendTextQuoted (strAccount, 20, false, @"Expenditures Account Code - (Payment Account ID - " + strName + @")");
            strPaymentType = GetLoanPaymentType (sqlloanpayment.TransactionTypeId.Data);
            AppendTextQuoted (strPaymentType, 4, false, @"Expenditures - Payment Code (From Transaction Type - " + strName + @")");
            AppendTextQuoted (sqlloanpayment.CheckNumber.Text, 20, true, @"Expenditures - Payment Number ( CheckNumber - " + strName + @")");
            AppendDate (sqlloanpayment.Date.Data, true);
            AppendDecimal (decAmount, 2);
            decSumLoanPaymentsPeriod += decAmount;
            AppendDecimal (decimal.Zero);
            AppendTextQuoted (@" ", 250, true, @"Expenditures - Description (" + strName + @")");
            AppendTextQuoted (sqlloanpayment.Description.Text + @" (Loan payment - " + strCode + @")",
                                             250, false, @"Expenditures - Purpose (Description - " + strName + @")");
            AppendTextQuoted (" ", 250, true, @"Expenditures - Coordinated Committee Name (" + strName + @")");
            AppendTextQuoted (" ", 20, true, @"Expenditures - Coordinated Committee BOE ID (" + strName + @")");
            AppendTextQuoted (strLoanRowID, 20, true, @"Expenditures - Original Row ID ( Encoded Loan ID - " + strName + @")");
            AppendDate (sqlloanpayment.sqlloan.Date.Data, true);
            AppendDecimal (sqlloanpayment.sqlloan.Amount.Data, 2);
            AppendDecimal (sqlloanpayment.sqlloan.BalanceAtPeriodEnd.Data, 2);
            AppendTextQuoted (sqlloanpayment.MemoText.Text);
            AppendTextQuoted (" ");        // 21 Address Line 1 (black out)
            intAmendcodePos = sbLine.Length;
            AppendTextQuoted (" ");        // 22 Address Line 2 (black out)
            AppendTextQuoted (" ");        // 23 Address City (black out)
            AppendTextQuoted (" ");       // 23 Address State (black out)
            AppendTextQuoted (" ", 1, true, @"Expenditures - Declaration for/against candidate (" + strName + @")");
            AppendTextQuoted (" ", 1, true, @"Expenditures - Coordinated Committee Level (" + strName + @")");
            AppendTextQuoted (" ", 250, true, @"Expenditures - Coordinated Committee Level Name (" + strName + @")");
            AppendTextQuoted (" ", 50, true, @"Expenditures  - Debt Row ID (" + strName + @")");
            AppendInteger (intAmendCode);
            AppendInteger (0);
            AppendTextQuoted (" ", intStartPosOrd_10_TRANSFER, true, @"Expenditures - Communication Date (" + strName + @")");
            AppendTextQuoted (" ", 250, true, @"Expenditures - Support/Oppose Candidate Full Name (" + strName + @")");
            AppendTextQuoted (" ", 250, true, @"Expenditures - Support/Oppose Candidate Office Sought (" + strName + @")");
            AppendTextQuoted (@"O", 20, true, @"Expenditures - Purpose Type Codes ( Loan Payment - " + strName + @")");
            decSumExpNonMediaPeriod += decAmount;
            if (decAmount < new decimal(5001, 0, 0, false, 2))
                AppendInteger (1);  // Amount under $50.01
            else
                AppendInteger (0);
            // Only attempt Amend processing if amend option set true. 
            // for each section of detail lines (e.g. Expenditure),
            // determine if the RowID appears in the previous aggregate report.
            //Amendment processing for Invoice Detail- Amend Flags should be generated for these 3 scenarios
            //1.	New row added to set of Invoice Detail- A7 (ACTION): “A” + PNR (IREF): RowId_of previously disclosed Invoice so that any inFlow can be deleted when an Invoice added. 
            //2.	Invoice was previously deleted and now restored. A7: “A” + PNR: RowId_of previously disclosed Invoice
            //3.	An older row record is deleted for the same Invoice. A7: “D” + PNR: RowId_of of deleted Invoice to delete and Invoice and all its children records.
            //When any non-matching date occurs create the delete row and the delete code: set the insert point relative pos for 
            //      for the delete point to be immediately prior to the new add record.
            if (ctlAmendNcReport.Checked)
            {           // add test for cancel amend
                // Always add the row ID as amendment
                listAmendmentRowIDs.AddIfNeeded (strRowId);
                strLine = FindLineInPriorReport (strRowId, "", out flgRemove, out flgMatch);
                strPostline = sbLine.ToString();                             // Remap from start to end of new line gen'ed.
                strExistingLineOnly = "";
                if (strLine == "" || strLine == null) strExistingLineOnly = ""; // Value can be null (strLine = String.Empty;)
                else
                {
                    strExistingLineOnly = RemoveAnyAmendmentData (strSection__07_Expenditure, strLine);
                    intFieldEndPos = FindEndOfField (strLine, strFieldType_String, 3);
                    if (intFieldEndPos > 1)
                    {
                        intFieldEndPos++;           // Move to the separator.
                        intFieldEndPos = FindEndOfField (strExistingLineOnly, strFieldType_String, intFieldEndPos);
                        if (intFieldEndPos > 1) intFieldEndPos++; // move to the separator.
                        else intFieldEndPos = 0;     // Couldn't find a field end; stream must be messed up somehow
                    }
                    else intFieldEndPos = 0;           // Couldn't find a field end
                    strExistingHeaderOnly = strExistingLineOnly.Substring (intFieldEndPos);
                }           // Full Line
            }           // Amend NC Report
            if (ctlAmendNcReport.Checked && strLine != null)
            {           // Potentially OK but invlaid line fetched (because string update probably malformed).
                if (strExistingHeaderOnly != "")
                {
                    intAmendcodePosFirst = FindAmendCodeInExpenditureLine (strExistingLineOnly);
                }           // When not set, have nothing.
                if (intAmendcodePosFirst > 0)        // This is only testable if it is present
                    chrIdentifier = strLine[intAmendcodePosFirst];         // Get the Amendment Code for ease of processing.
                if (strExistingLineOnly == "" || chrIdentifier == 'D')      // Or is a new row added.
                {
                    strAmendInLineCode = "A";                           // Add Code
                    strComment = strRowId;
                    sbLine.Insert ((intAmendcodePos + 2), strAmendInLineCode);
                    sbLine.Insert ((intAmendcodePos - 1), strComment);         //;   object val, int insert point
                    intAmendmentSectionCount++;
                }       // End of incr ement of A,.
                else
                {       // Insert delete code,.
                    intFieldEndPos = FindEndOfField (strPostline, strFieldType_String, 3);
                    if (intFieldEndPos > 1)
                    {
                        intFieldEndPos++;           // Move to the separator.
                        intFieldEndPos = FindEndOfField (strPostline, strFieldType_String, intFieldEndPos);
                        if (intFieldEndPos > 1) intFieldEndPos++;     // move to the separator.
                        else intFieldEndPos = 0;     // no string end; should be at next separate sep
                    }
                    else intFieldEndPos = 0;           // String end not found.
                    strPostline = strPostline.Substring (intFieldEndPos); // Next separator at/AFTER couplet
                    if (strPostline.Equals (strExistingHeaderOnly))
                    {                                       // Bags are identical; nothing to do
                        sbLine.Clear();                     // Clear the line of all in it
                    }       // Nothing to do identical.
                    else
                    {                   // Need to make two rows: Delete at next (prior) point in the output Expenditure file
                        strAmendInLineCode = "D";               // Delete Code
                        strComment = strRowId;
                        intFieldEndPos = FindAmendCodeInExpenditureLine (strExistingLineOnly);
                        if ((intFieldEndPos > 1) && (intFieldEndPos < strLine.Length))
                        {
                            strExistingLineOnly = strExistingLineOnly.Insert (intFieldEndPos, strAmendInLineCode);
                            strExistingLineOnly = strExistingLineOnly.Insert (intFieldEndPos - 3, strComment);
                        }
                        AppendLineToContent (strExistingLineOnly);
                        strAmendInLineCode = "A";            // That's been done... now do the ADD for the same RowId
                        strComment = strRowId;
                        sbLine.Insert ((intAmendcodePos + 2), strAmendInLineCode);
                        sbLine.Insert ((intAmendcodePos - 1), strComment);
                        intAmendmentSectionCount += 2;                   // Add the two rows to the section count
                    }           // Need to make two rows as a ruptured set.
                }           // Existing deleted, but record present and needs to be updated.
            }       // Amend the Report.
            FlushLine();

            #region Clear any 'Communicate Error/Warning" msg already built
            if (flgErrWarnMsgMade) AddErrWarnMsg ("", false);
            #endregion
			
            #region  Generate the Name Object row for the Lender
            aName.SetFromLoan (sqlloanpayment.sqlloan, strInterestOrRepayment, strPayeeID, strReportRowID);
            // if it's already in the dictionary we don't need to add it
            if (dictionaryName.ContainsKey (strPayeeID)) ;
            else
                dictionaryName.Add (strPayeeID, aName);       // Create a record
            #endregion
        }           // End of method ActionGenerate_Expenditure_Detail(TrlCore_SqlTable_LoanPayment)
		
		public void ActionGenerate_ExpenditureItems()
		{ // begin ActionGenerate_ExpenditureItems()
            // Expenditure items are not generated by row; nothing to write.
        }           // End of method ActionGenerate_ExpenditureItems()
        
        /// <summary>
		/// ActionGenerate_GnS: Header for goods and services section.
		/// </summary>
		public void ActionGenerate_GnS()
		{           // begin ActionGenerate_GnS
            WriteCategoryBegin ("GNS");
            StartLine();
            AppendTextQuoted ("Row ID");
            AppendTextQuoted ("Report Row ID");
            AppendTextQuoted ("Event Name");
            AppendTextQuoted ("Name Row ID");
            AppendTextQuoted ("Description");
            AppendTextQuoted ("Attendance");
            AppendTextQuoted ("Start Date");
            AppendTextQuoted ("End Date");
            AppendTextQuoted ("Amount");
            AppendTextQuoted ("Comment");
            AppendTextQuoted ("Amendment Row ID");
            AppendTextQuoted ("Amendment Code");
            AppendTextQuoted ("External ID");
            AppendTextQuoted ("External Status");
            AppendTextQuoted ("Page Number");
            FlushLine();
            WriteCategoryEnd();
        }           // End of method ActionGenerate_GnS
        
        /// <summary>
		/// ActionGenerate_GnSItem: Header of collection of fixed columns.
		/// </summary>
		public void ActionGenerate_GnSItem()
		{           // begin ActionGenerate_GnSItem
            WriteCategoryBegin ("GNS_ITEM");
            StartLine();
            AppendTextQuoted ("Row ID");
            AppendTextQuoted ("Report Row ID");
            AppendTextQuoted ("Goods and Services Row ID");
            AppendTextQuoted ("Description");
            AppendTextQuoted ("Amount Per Item");
            AppendTextQuoted ("Account Code");
            AppendTextQuoted ("Number Sold");
            AppendTextQuoted ("Number Paid by Check");
            AppendTextQuoted ("Number Paid by Cash");
            AppendTextQuoted ("Number Paid by Other");
            AppendTextQuoted (strFieldType_Date);
            AppendTextQuoted ("Amount Total");
            AppendTextQuoted ("Comment");
            AppendTextQuoted ("Amendment Row ID");
            AppendTextQuoted ("Amendment Code");
            AppendTextQuoted ("External ID");
            AppendTextQuoted ("External Status");
            AppendTextQuoted ("Page Number");
            FlushLine();
            WriteCategoryEnd();
        }           // End of method ActionGenerate_GnSItem
        
        /// <summary>
		/// ActionGenerate_Header: Generate the file header section of the .CSV
		/// </summary>
		public void ActionGenerate_Header()
		{               // begin ActionGenerate_Header
            StringBuilder sbFile = sbContent;
            string strApplName = "";
            #region A) Set up the file header
            sbFile.AppendLine (strSection__01_FileHeader);
            sbFile.AppendLine (@"VERSION: 4.12.0");
            switch (context.global.ApplMode)
            {           // What application we are
                case 43957:         // Campaign
                    strApplName = @"Trail Blazer Campaign Manager";
                    break;
                case 44182:         // PAC
                    strApplName = @"Trail Blazer PAC Manager";
                    break;
                default:
                    throw new ExtCore_Exception ((string) null);
            }           // What application we are
            strApplName += @", " + context.global.ApplVersionString;
            sbFile.AppendLine (@"SOURCE: " + strApplName);
            sbFile.AppendLine (@"FIELD SEPARATOR: ,");
            sbFile.AppendLine (@"ROW INDICATOR: ~,");
            sbFile.AppendLine (@"STRING DELIMITER: """);
            sbFile.AppendLine (@"HEADER INCLUDED: Y");
            sbFile.AppendLine (@"ID HISTORICAL: Y");
            // 5-Nov-2023 e-mail address only for file checking (filling-out aggrev report).
            sbFile.AppendLine (@"EMAIL ADDRESS: " + context.global.sqluserLogon.sqlvoter.EmailAddress.Text);      
            sbFile.AppendLine (@""); // Section end
            #endregion  // of file head section
        }           // End of method ActionGenerate_Header
        
        /// <summary>
		/// ActionGenerate_LoanItem: Header of collection of fixed columns.
		/// </summary>
		public void ActionGenerate_LoanItem()
		{           // begin ActionGenerate_LoanItem
            char chrAmendCode;
            int intLongestSection = 0;
            // Forgiven loan payments are part of the guarantees section in the HTML
            sqlloanpaymentxx.EnsureViewPresent();      // Definition in spot for now; later may make mode-specific
            FilterLoanPayment_Forgiven();      // Get the run: filter set by condition in this class.
            int intItemsCount = sqlloanguaranteexx.dtable.Rows.Count + sqlloanpaymentxx.dataview.Count;      // not filtered value: generate for any.
            if (intItemsCount == 0) return;
            WriteCategoryBegin (strSection__09_LoanItem, intItemsCount);
            if (ctlAmendNcReport.Checked)
            {           // order the search for the beginnging of the last section generated
                intLongestSection = sbContent.Length - 1;
                chrAmendCode = sbContent[intLongestSection];
                do
                {
                    intLongestSection--;                    // reset the control variable of the search
                    chrAmendCode = sbContent[intLongestSection];        // reset the control variable
                }
                while (chrAmendCode != '[');
                // Where we are now is at the left bracket of the section.
            }           // Set the delete section code
            intAmendmentSectionCount = 0;
            
            // Header
            StartLine();          // capture header fields
            AppendTextQuoted ("Row ID");        // 1
            AppendTextQuoted ("Report Row ID");
            AppendTextQuoted ("Receipt Row ID");
            AppendTextQuoted ("Name");
            AppendTextQuoted ("Name Row ID");
            AppendTextQuoted ("Is Amount Flag");
            AppendTextQuoted ("Amount");
            AppendTextQuoted ("Share");
            AppendTextQuoted ("Comment");
            AppendTextQuoted ("Amendment Row ID");
            AppendTextQuoted ("Amendment Code");        // 11
            AppendTextQuoted ("External ID");
            AppendTextQuoted ("External Status");
            AppendTextQuoted ("Sum to Date");
            AppendTextQuoted ("Page Number");           // 15
            FlushLine();

            // Copy the record lines into the buffer: two views to two output tables
            for (int intRow = 0; intRow < sqlloanguaranteexx.dtable.Rows.Count; intRow++)
            {           // output each Guarantee Item
                sqlloanguaranteexx.GetData (intRow);
                ActionGenerate_LoanItem_Guarantee_Detail (sqlloanguaranteexx);
            }           // end of generaing Guarantees of Loan

            for (int intRow = 0; intRow < sqlloanpaymentxx.dataview.Count; intRow++)
            {           // output each worked item
                sqlloanpaymentxx.GetDataThruView (intRow);
                ActionGenerate_LoanItem_Forgiven_Detail (sqlloanpaymentxx);
            }           // end of generaing Forgiven (Guarranties) of Loan

            #region Handle the Amend Delete of the Section
            // No reason to acumulate a record count: we've already been counting as we add each loan payment or guarantee
            if (ctlAmendNcReport.Checked)
            {                       // Checked
                ActionGenerate_Amend_Delete (strSection__09_LoanItem);
                // Replace the original count with the amended count
                sbContent.Replace (intItemsCount.ToString(), intAmendmentSectionCount.ToString(),
                                    intLongestSection, 20);
            }           // Checked
            #endregion
            WriteCategoryEnd();
            if (flgErrWarnMsgMade) AddErrWarnMsg ("", false);
        }           // End of method ActionGenerate_LoanItem
    }           // end class TrlDesk_Card_Disclosure_NC
}
