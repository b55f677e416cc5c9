using System;
using System.Windows.Forms;

using System.Data;
using System.Linq;

using ExtCore;
using ExtDeskNet;
using TrlCore;


namespace TrlDeskNet
{
	//	==============	TrlDesk_Card_Disclosure_NC	==============
	//	==============				==============
	//	==============
	public partial class TrlDesk_Card_Disclosure_NC : TrlDesk_Card_Disclosure
	{
//		=================================================
//		==============	Page 2 - Contributions	==============
//		=================================================

	#region Page 2 - Contributions


//		=================================================
//		==============	'Receipts - PARSE ROW  (RECEIPT.TXT) TO MODIFY. Page 2 - Contributions ============== SUB
//		=================================================
		public void Generate_Receipt_Ctr_Detail( TrlCore_SqlTable_DisclosureContribution sqldisclosurecontribution )
		{
			bool							flgCtrCash	= false;
			bool							flgCtrCreditCard = false;
			bool							flgFoundPriorReport;
			bool							flgIsDelete;
			char							chrTypeOfAmendment = '.';
			int								intAmendmentType = 0;
			int								intFieldsAddeddStrtPoint = 0;
			int								intIsPreviouslyReportedFlag;
			int								intLen;
			string							strID_Receipt;
			string							strID_Voter;
			string							strName;
			string							strNameRowId = "";
			string							strNameDescription;
			string							strCode_Account = "";
			string							strCode_Payment = "";
			string							strNC_ExplanationCode = "";
			string							auto = "";
			string							amt = "";
			string							cll = "";
			string							clm = "";
			string							cln = "";
			string							clo = "";
			string							clp = "";
            string                          clq = "";

            strID_Receipt = GenerateRowID( strIdPrefix_Contribution, sqldisclosurecontribution.ContributionId.Data );
			strID_Voter = GenerateRowID( strIdPrefix_Voter, sqldisclosurecontribution.VoterId.Data );
            aName = new TrlDesk_Disclosure_NC_Name(context, "Contribution", sqldisclosurecontribution.ContributionId.Data, this);
            strNameDescription = aName.GetDataDescription();

			StartLine();
			AppendTextQuoted( strID_Receipt, 50, false, "Receipts - Row ID (" + strNameDescription + ")" );
			AppendTextQuoted( strReportRowID, 50, false, "Receipts - Report Row ID (" + strNameDescription + ")" );
			if ( sqldisclosurecontribution.IsOrganization.Data ) {
				strName = sqldisclosurecontribution.FirstName.Text;
			} else {
				strName = sqldisclosurecontribution.FirstName.Text;
				if ( (!(sqldisclosurecontribution.MiddleName.NullValue_Actual))
					&& (sqldisclosurecontribution.MiddleName.Text != "")
				   ) {
					strName = strName + " " + sqldisclosurecontribution.MiddleName.Text;
				}
				strName = strName + " " + sqldisclosurecontribution.LastName.Text;
			}
			AppendTextQuoted( strName, 250, false, "Receipts - Name (Voter Name - " + strNameDescription + ")" );
			AppendTextQuoted( strID_Voter, 50, false, "Receipts - Name Row ID (Voter ID - " + strNameDescription + ")" );
			AppendTextQuoted( "GEN" );
			// Organizations always get 0. Individuals get 0 only when the cycle aggregate is over
			// 50. For example, 50.00 gives 1 and 50.01 gives 0.
			if ( sqldisclosurecontribution.IsOrganization.Data ) {
				AppendInteger( 0 );
			} else if ( sqldisclosurecontribution.CycleAggregateFull.Data > 50 ) {
				AppendInteger( 0 );
			} else {
				AppendInteger( 1 );
			}
			// Methods 3 and 9 both map to the credit-card code. Unknown methods fall back to cash.
			// Only in-kind (4) adds to the in-kind total and clears flgCtrCash.
			switch ( sqldisclosurecontribution.PaymentMethodId.Data ) {
			case 1:
				strCode_Payment = strPaymentCode_Cash;
				flgCtrCash = true;
				break;
			case 2:
				strCode_Payment = strPaymentCode_Check;
				flgCtrCash = true;
				break;
			case 3:
				strCode_Payment = strPaymentCode_CreditCard;
				flgCtrCreditCard = true;
				flgCtrCash = true;
				break;
			case 4:
				strCode_Payment = strPaymentCode_InKind;
				decSumCtrInKindAmountPeriod += sqldisclosurecontribution.Amount.Data;
				flgCtrCash = false;
				break;
			case 9:
				strCode_Payment = strPaymentCode_CreditCard;
				flgCtrCreditCard = true;
				flgCtrCash = true;
				break;
			case 8:
				strCode_Payment = strPaymentCode_Draft;
				flgCtrCash = true;
				break;
			default:
				strCode_Payment = strPaymentCode_Cash;
				flgCtrCash = true;
				break;
			}
			if ( sqldisclosurecontribution.DepositAccountId.Data == 0 ) {
				strCode_Account = "";
			} else {
				strCode_Account = GenerateRowCode( strIDPrefix_Account, sqldisclosurecontribution.DepositAccountId.Data, sqldisclosurecontribution.DepositBankName.Text );
			}
			// !flgCtrCash is passed as the third argument, so in-kind lines get the opposite
			// setting from all other payment methods.
			AppendTextQuoted( strCode_Account, 20, !flgCtrCash, "Receipts - Account Code (no deposited Account ID for - " + strNameDescription + ")" );
			AppendTextQuoted( strCode_Payment, 4, false, "Receipts - Payment Code (Payment Method - " + strNameDescription + ")" );
			AppendTextQuoted( sqldisclosurecontribution.CheckNumber.Text, 20, true, "Receipts - Payment Number (Check Number - " + strNameDescription + ")" );
			AppendDate( sqldisclosurecontribution.ContributionDate.Data, true );
			AppendDecimal( sqldisclosurecontribution.Amount.Data, 2 );
			// The 48-hour notice total grows only while building a 48-hour report.
			if ( is48HourReport ) {
				decSumCtr48HourNoticePeriod += sqldisclosurecontribution.Amount.Data;
			} else {
				//	No calculation
			}
			AppendDecimal( sqldisclosurecontribution.CycleAggregateFull.Data, 2 );
			// Each contribution adds to at most one source total. Transfers (11) and the listed
			// unmapped types add to none.
			switch ( sqldisclosurecontribution.sqlvoter.ContributorTypeId.Data ) {
			case 1:  //Individual
			case 5:  //Federal
			case 6:  //Live-in Relative
			case 9:  //Spouse
				decSumCtrFromIndividualPeriod += sqldisclosurecontribution.Amount.Data;
				break;
			case 2:  //Corporation
			case 3:  //Joint Fundraising Account
			case 100:  //Contribution from Outside NC (In-State) OS
			case 101:  //Contribution from Outside NC (Out-of-State)
				decSumCtrFromOutsidePeriod += sqldisclosurecontribution.Amount.Data;
				break;
			case 7:  //Political Party
				decSumCtrFromPoliticalPartyPeriod += sqldisclosurecontribution.Amount.Data;
				break;
			case 11:  //Transfer
				break;
			case 4:  //Candidate Committee
			case 8:  //Political Action Committee
			case 13:  //Independent Expenditure Committee
			case 20:  //CC2CC
				decSumCtrFromOtherCommitteePeriod += sqldisclosurecontribution.Amount.Data;
				break;
			case 10:
			case 12:
			case 14:
			case 15:
			case 16:
			case 17:
			case 18:
			case 19:
			case 102:
			default:
				//	No calculation - No target for them and assumed not a contribution.
				break;
			}
			// The non-monetary description and the memo are joined with no separator, then
			// trimmed.
			strNC_ExplanationCode = sqldisclosurecontribution.NonMonetaryDescription.Text + sqldisclosurecontribution.MemoText.Text;
			strNC_ExplanationCode = strNC_ExplanationCode.Trim();
			AppendTextQuoted( strNC_ExplanationCode, 250, true, "Receipts - Description (Memo - " + strNameDescription + ")" );
			AppendTextQuoted( "" );
			flgFoundPriorReport = IsReceiptPreviouslyReported( strID_Receipt );
			if ( flgFoundPriorReport ) {
				intIsPreviouslyReportedFlag = 1;
			} else {
				intIsPreviouslyReportedFlag = 0;
			}
			AppendInteger( intIsPreviouslyReportedFlag );
			AppendTextQuoted( "" );
			AppendTextQuoted( "" );
			AppendDecimal( 0m, 2 );
			AppendTextQuoted( "" );
			AppendInteger( 0 );
			AppendTextQuoted( "" );
			AppendTextQuoted( "" );
			AppendTextQuoted( "" );
			AppendDecimal( 0m, 2 );
			AppendTextQuoted( "" );
			AppendTextQuoted( strNC_ExplanationCode );
			AppendTextQuoted( clo );
			// Marks where the trailing amendment fields begin. The "A" code and the row ID are
			// later inserted at offsets from this point, so every field appended above it shifts
			// where those inserts land.
			intFieldsAddeddStrtPoint = sbLine.Length;  //		Record End point in old rec (for update)
			AppendTextQuoted( strNameRowId );
			AppendTextQuoted( "" );
			AppendTextQuoted( "" );
			AppendInteger( intAmendmentType );
			AppendInteger( 0 );
			AppendTextQuoted( "" );
			AppendInteger( 0 );
			AppendTextQuoted( "" );  //	Service Category
			// The credit-card flag is set only by payment methods 3 and 9.
			if ( flgCtrCreditCard ) {
				AppendInteger( 1 );
			} else {
				AppendInteger( 0 );
			}
			// strNC_ExplanationCode is reused here, after its memo value has already been written
			// twice above.
			strNC_ExplanationCode = GetNcReceiptSourceExplanation();
			AppendTextQuoted( strNC_ExplanationCode, 4, false, "Receipts - Source Explanation (Voter Contributor Type - " + strNameDescription + ")" );
			// Every receipt row ID is recorded for the amendment whenever the amended-report box
			// is checked, even if the line is later dropped as unchanged.
			if ( ((CheckBox)(ctlAmendNcReport)).Checked ) {  //	"Generate as an amended report?"
				listAmendmentRowIDs.AddIfNeeded( strID_Receipt );
				cll = FindLineInPriorReport( strID_Receipt, "", out flgFoundPriorReport, out flgIsDelete );
				clp = sbLine.ToString();
				clq = "";

				// Null and an empty string both count as no prior line here. Below, an empty
				// string still gets an added row, while null skips amendment marking entirely.
				if ( cll == "" || cll==null ) {
					clq = "";
				} else {
					clq = RemoveAnyAmendmentData( strSection__08_Receipt, cll );  //		Remove the amendment data so can compare w/ clp
					// Only the text after the fourth string field is compared. The earlier fields
					// are left out of the comparison. If a field end is not found, the offset
					// drops to 0 and the whole line is compared.
					intLen = FindEndOfField( cll, strFieldType_String, 3 );  //	Find the end of the 3rd string field
					if ( intLen > 1 ) {
						intLen++;  //	Skip past the Delimiter
						intLen = FindEndOfField( clq, strFieldType_String, intLen );  //	Find the end of the 4th string field
						if ( intLen > 1 ) {
							intLen++;  //	Skip past the Delimiter
						} else {
							intLen = 0;
						}
					} else {
						intLen = 0;
					}
					// clm is the prior line, with amendment data removed, from after the fourth
					// string field. It is compared with the same slice of the new line below.
					clm = clq.Substring( intLen );
				}
			}
			if ( ((CheckBox)(ctlAmendNcReport)).Checked && (cll != null) ) {
				//		'   Possible Explanations:
				//		'   1. No record in Prior Report (can't determine whether needed change)
				//		'   2. RowID (and all other fields) was in Report but there is no change, so No Change
				//		'   3. RowID (and all other fields) was in Report, but something is different.  Mark Deleted.
				//		'	      (Still create a new row w/ all new data - prior row is deleted, new row now added)
				//		'   4. RowID not in Report.  Add new row.

				if ( clm != "" ) {
					intAmendmentType = FindAmendCodeInExpenditureLine( clq );
				}

				if ( intAmendmentType > 0 ) {
					// The character at the amendment position of the prior line is read. 'D' means
					// the prior row was a delete, so this row is written as a new add.
					chrTypeOfAmendment =  cll[intAmendmentType];
				}

				// An empty prior line or a prior delete both lead to a plain add.
				if ( clq == "" || chrTypeOfAmendment == 'D' ) {
					amt = "A";  //	Add a new row
					auto = strID_Receipt;

					// Insert at the higher offset first. Inserting the row ID first would push the
					// "A" code two places past where it belongs.
					sbLine.Insert( intFieldsAddeddStrtPoint + 2, amt );
					// The row ID goes just before the marked point. The "A" code above is further
					// right, so this insert does not move it.
					sbLine.Insert( intFieldsAddeddStrtPoint - 1, auto );
					intAmendmentSectionCount++;
				} else {

					//	    ' Was in prior report:
					//	    'Is there any change in the record?

					intLen = FindEndOfField( clp, strFieldType_String, 3 );  //	Find the end of the 3rd string field
					if ( intLen > 1 ) {
						intLen++;  //	Skip past the Delimiter
						intLen = FindEndOfField( clp, strFieldType_String, intLen );  //	Find the end of the 4th string field
						if ( intLen > 1 ) {
							intLen++;  //	Skip past the Delimiter
						} else {
							intLen = 0;
						}
					} else {
						intLen = 0;
					}
					clp = clp.Substring( intLen );

					// Both slices are equal, so nothing changed. The line buffer is emptied before
					// FlushLine.
					if ( clp.Equals( clm ) ) {
						//		'No change - Do nothing
						sbLine.Length = 0;

					} else {
						//	    ' Data changed - Mark Delete prior row and Add the row with current values
						amt = "D";  //	Delete the prior row
						auto = strID_Receipt;
						// The "D" code goes at the amendment position of the prior line, and the
						// row ID 3 characters before it. The higher index is inserted first so the
						// lower insert does not shift it.
						intLen = FindAmendCodeInReceiptLine( clq );
						// Both inserts are skipped when the position is not past 1 or falls beyond
						// the prior line's length.
						if ( intLen > 1 && intLen < cll.Length ) {
							clq = clq.Insert( intLen, amt );
							clq = clq.Insert( intLen - 3, auto );
						}

						// The prior line, now marked as deleted, is written before the new added
						// line that FlushLine emits.
						AppendLineToContent( clq );

						amt = "A";  //	Create a new row with new data
						auto = strID_Receipt;


						sbLine.Insert( intFieldsAddeddStrtPoint + 2, amt );
						sbLine.Insert( intFieldsAddeddStrtPoint - 1, auto );
						// Two rows were produced for this receipt: the deleted prior row and the
						// added new row.
						intAmendmentSectionCount += 2;

					}
				}
			}

			FlushLine();
			if ( flgErrWarnMsgMade ) {
				AddErrWarnMsg( "", false );
			}

			//	========== Now load the dictionary

			cln = GetNcVoterRelationship( sqldisclosurecontribution.VoterId.Data );
			// The first entry for a voter ID is kept. Later contributions from the same voter do
			// not replace it.
			if ( !dictionaryName.ContainsKey( strID_Voter ) ) {
				aName.SetFromDiscCtr( sqldisclosurecontribution, cln, strName, strID_Voter, strReportRowID );
				dictionaryName.Add( strID_Voter, aName );
			}
		}


		//	===== Page2 Finish =====


//		=================================================
//		==============	WriteReceipt_InterestOnBankAccount - From Page 2 Receipt - Line 8	==============
//		=================================================
		public void Generate_Receipt_Detail( TrlCore_SqlTable_Receipt sqlreceipt )
		{
			bool							flgCheck	= false;
			bool							flgFoundPriorReport;
			bool							flgIsDelete;
			char							chrTypeOfAmendment = '.';
			int								intAmendmentType = 0;
			int								intFieldsAddeddStrtPoint = 0;
			int								intIsPreviouslyReportedFlag;
			int								intLen;
			string							strID_Payment;
			string							strID_Payor;
			string							strName;
			string							strNameDescription;
			string							strCode_Account = "";
			string							strCode_Payment = "";
			string							auto = "";
			string							amt = "";
			string							cll = "";
			string							clm = "";
			string							clp = "";
            string                          clq = "";

            strID_Payment = GenerateRowID( strIdPrefix_Receipt, sqlreceipt.ReceiptId.Data );
            strID_Payor = GenerateRowID( strIDPrefix_Payor, sqlreceipt.PayerId.Data );
            aName = new TrlDesk_Disclosure_NC_Name(context, "Receipt (Interest)", sqlreceipt.ReceiptId.Data, this);
            strNameDescription = aName.GetDataDescription();

			StartLine();
			AppendTextQuoted( strID_Payment, 50, false, "Receipts (Row ID - " + strNameDescription + ")" );
			AppendTextQuoted( strReportRowID, 50, false, "Receipts  - Report Row ID (" + strNameDescription + ")" );
			// When the company name is null or blank, the payer is treated as a person and the
			// first and last names are joined. Otherwise the company name is used and flgCheck is
			// set.
			if ( sqlreceipt.sqlpayer.CompanyName.NullValue_Actual || sqlreceipt.sqlpayer.CompanyName.Text.Trim() == "" ) {
				strName = sqlreceipt.sqlpayer.FirstName.Text;
				strName = strName + " " + sqlreceipt.sqlpayer.LastName.Text;
				strName = strName.Trim();
				AppendTextQuoted( strName, 255, false, "Receipts  - Name (Payee First/Last name - " + strNameDescription + ")" );
				flgCheck = false;
			} else {
				AppendTextQuoted( sqlreceipt.sqlpayer.CompanyName, 255, false, "Receipts - Name (Payee Company Name - " + strNameDescription + ")" );
				strName = sqlreceipt.sqlpayer.CompanyName.Text;
				flgCheck = true;
			}
			AppendTextQuoted( strID_Payor, 50, false, "Receipts - Name Row ID (Payee ID - " + strNameDescription + ")" );
			// Type 1 adds to the interest total and type 4 to the refunds total. Types 2, 3 and
			// any other type add to the outside-source total.
			switch ( sqlreceipt.ReceiptTypeId.Data ) {
			case 1:
				strCode_Payment = "INT";
				decSumInterestEarnedPeriod += sqlreceipt.Amount.Data;
				break;
			case 2:
				strCode_Payment = "GNS";
				decSumCtrFromOutsidePeriod += sqlreceipt.Amount.Data;
				break;
			case 4:
				decSumRefundsToCommitteePeriod += sqlreceipt.Amount.Data;
				strCode_Payment = strExpenditureTypeCode_RefundOrReimbursement;
				break;
			case 3:
				decSumCtrFromOutsidePeriod += sqlreceipt.Amount.Data;
				strCode_Payment = "GEN";
				break;
			default:
				decSumCtrFromOutsidePeriod += sqlreceipt.Amount.Data;
				strCode_Payment = "GEN";
				break;
			}
			AppendTextQuoted( strCode_Payment );
			// Unlike contributions, the 0/1 flag here tests this receipt's own amount, not an
			// aggregate. Company payers always get 0.
			if ( flgCheck ) {
				AppendInteger( 0 );
			} else if ( sqlreceipt.Amount.Data > 50 ) {
				AppendInteger( 0 );
			} else {
				AppendInteger( 1 );
			}
			strCode_Account = GenerateRowCode( strIDPrefix_Account, sqlreceipt.DepositAccountId.Data, sqlreceipt.sqlaccount.BankName.Text );
			AppendTextQuoted( strCode_Account, 20, true, "Receipts - Account Code (Account ID - " + strNameDescription + ")" );
			// strCode_Payment is reused. The type code written above is replaced here by the
			// payment code taken from the check number.
			strCode_Payment = GetReceiptPaymentCode( sqlreceipt.CheckNumber.Text );
			AppendTextQuoted( strCode_Payment, 4, false, "Receipts - Payment Code (" + strNameDescription + ")" );
			AppendTextQuoted( sqlreceipt.CheckNumber.Text, 20, true, "Receipts - Payment Number (Check Number - " + strNameDescription + ")" );
			AppendDate( sqlreceipt.Date.Data, true );
			AppendDecimal( sqlreceipt.Amount.Data, 2 );
			// The receipt amount is written twice, in both the amount and the aggregate fields.
			AppendDecimal( sqlreceipt.Amount.Data, 2 );
			AppendTextQuoted( sqlreceipt.Description.Text, 250, true, "Receipts - Description (Comment - " + strNameDescription + ")" );  //	250 = 260 - 10 for delete flag
		    AppendTextQuoted( sqlreceipt.Description.Text, 250, true, "Receipts - Purpose (Comment - " + strNameDescription + ")" );  //	250 = 260 - 10 for delete flag
			flgFoundPriorReport = IsReceiptPreviouslyReported( strID_Payment );
			if ( flgFoundPriorReport ) {
				intIsPreviouslyReportedFlag = 1;
			} else {
				intIsPreviouslyReportedFlag = 0;
			}
			AppendInteger( intIsPreviouslyReportedFlag );
			AppendTextQuoted( "" );
			AppendTextQuoted( "" );
			AppendDecimal( 0m, 2 );
			AppendTextQuoted( "" );
			AppendInteger( 0 );
			AppendTextQuoted( "" );
			AppendTextQuoted( "" );
			AppendTextQuoted( "" );
			AppendDecimal( 0m, 2 );
			AppendTextQuoted( "" );
			AppendTextQuoted( sqlreceipt.Description.Text );  //	Comment
			AppendTextQuoted( "" );  //	Added for NC - Added Explanation Code
			intFieldsAddeddStrtPoint = sbLine.Length;
			AppendTextQuoted( "" );
			AppendTextQuoted( "" );
			AppendTextQuoted( "" );
			AppendInteger( intAmendmentType );
			AppendInteger( 0 );
			// AppendText is used here because AppendTextQuoted wrote two double quotes instead of
			// one.
			AppendText( "" );  //	Couldn't use AppendTextQuoted here because it put out 2 """" instead of 1)
			AppendInteger( 0 );
			AppendTextQuoted( "" );  //	Service Category
			AppendInteger( 0 );
			AppendTextQuoted( "\"\"" );  //	Source Explanation

			if ( ((CheckBox)(ctlAmendNcReport)).Checked ) {  //	"Generate as an amended report?"
				listAmendmentRowIDs.AddIfNeeded( strID_Payment );
				// In this method the prior line is in clm, the new line in cll and the stripped
				// prior line in clp. The roles differ from those in the contribution method.
				clm = FindLineInPriorReport( strID_Payment, "", out flgFoundPriorReport, out flgIsDelete );  //	Only call this function w/ Payment ID to speed program
				cll = sbLine.ToString();
				clp = "";

				if ( clm == "" || clm==null ) {
					clp = "";
				} else {
					clp = RemoveAnyAmendmentData( strSection__08_Receipt, clm );  //		Remove the amendment data so can compare w/ cll

					intLen = FindEndOfField( clm, strFieldType_String, 3 );  //	Find the end of the 3rd string field
					if ( intLen > 1 ) {
						intLen++;  //	Skip past the Delimiter
						intLen = FindEndOfField( clp, strFieldType_String, intLen );  //	Find the end of the 4th string field
						if ( intLen > 1 ) {
							intLen++;  //	Skip past the Delimiter
						} else {
							intLen = 0;
						}
					} else {
						intLen = 0;
					}
					clq = clp.Substring( intLen );
				}
			}

			// Null from the lookup skips marking. An empty string falls through to an added row.
			if ( ((CheckBox)(ctlAmendNcReport)).Checked && (clm != null) ) {

				//		'   Possible Explanations:
				//		'   1. No record in Prior Report (can't determine whether needed change)
				//		'   2. RowID (and all other fields) was in Report but there is no change, so No Change
				//		'   3. RowID (and all other fields) was in Report, but something is different.  Mark Deleted.
				//		'	      (Still create a new row w/ all new data - prior row is deleted, new row now added)
				//		'   4. RowID not in Report.  Add new row.

				if ( clq != "" ) {
					intAmendmentType = FindAmendCodeInDebtLine( clp );
				}

				if ( intAmendmentType > 0 ) {
					chrTypeOfAmendment =  clm[intAmendmentType];
				}

				if ( clp == "" || chrTypeOfAmendment == 'D' ) {
					amt = "A";  //	Add a new row
					auto = strID_Payment;

					sbLine.Insert( intFieldsAddeddStrtPoint + 2, amt );
					sbLine.Insert( intFieldsAddeddStrtPoint - 1, auto );
					intAmendmentSectionCount++;
				} else {

					//	    ' Was in prior report:
					//	    'Is there any change in the record?

					intLen = FindEndOfField( cll, strFieldType_String, 3 );  //	Find the end of the 3rd string field
					if ( intLen > 1 ) {
						intLen++;  //	Skip past the Delimiter
						intLen = FindEndOfField( cll, strFieldType_String, intLen );  //	Find the end of the 4th string field
						if ( intLen > 1 ) {
							intLen++;  //	Skip past the Delimiter
						} else {
							intLen = 0;
						}
					} else {
						intLen = 0;
					}
					cll = cll.Substring( intLen );

					// The new line's slice after the fourth string field is compared with the
					// stripped prior slice.
					if ( cll.Equals( clq ) ) {
						//		'No change - Do nothing
						sbLine.Length = 0;

					} else {
						//	    ' Data changed - Mark Delete prior row and Add the row with current values
						amt = "D";  //	Delete the prior row
						auto = strID_Payment;
						intLen = FindAmendCodeInReceiptLine( clp );
						// The "D" code and the row ID are inserted only when the position lies
						// strictly between 1 and the prior line's length.
						if ( intLen > 1 && intLen < clm.Length ) {
							clp = clp.Insert( intLen, amt );
							clp = clp.Insert( intLen - 3, auto );
						}

						AppendLineToContent( clp );

						amt = "A";  //	Create a new row with new data
						auto = strID_Payment;


						sbLine.Insert( intFieldsAddeddStrtPoint + 2, amt );
						sbLine.Insert( intFieldsAddeddStrtPoint - 1, auto );
						intAmendmentSectionCount += 2;

					}
				}
			}

			FlushLine();

			//	========== Now load the dictionary
			if ( !dictionaryName.ContainsKey( strID_Payor ) ) {
				aName.SetFromReceipt( sqlreceipt, strName, strID_Payor, strReportRowID );
				dictionaryName.Add( strID_Payor, aName );
			}
		}


		//	===== Page 2 - END Receipts =====

//	==============	WriteReceipt_ExpeRefund	==============
//		===== From Expenditure as Receipt or Offset	=====
		public void Generate_Receipt_ExpeRefund_Detail( TrlCore_SqlTable_DisclosureExpenditureRefund sqldisclosureexpenditurerefund, decimal decSubTotal )
		{
			bool							flgFoundPriorReport;
			bool							flgIsDelete;
			char							chrTypeOfAmendment = '.';
			int								intAmendmentType = 0;
			int								intFieldsAddeddStrtPoint = 0;
			int								intIsPreviouslyReportedFlag;
			int								intLen;
			string							strID_Payment;
			string							strID_Payee;
			string							strName;
			string							strNameRowId = "";
			string							strNameDescription;
			string							strCode_Account = "";
			string							auto = "";
			string							amt = "";
			string							crl = "";
			string							cll = "";
			string							clm = "";
			string							clo = "";
			string							clp = "";

            strID_Payment = GenerateRowID( strIdPrefix_Payment_Refund, sqldisclosureexpenditurerefund.ExpenditureRefundId.Data );
            strID_Payee = GenerateRowID( strIDPrefix_Payee, sqldisclosureexpenditurerefund.PayeeId.Data );
            aName = new TrlDesk_Disclosure_NC_Name(context, "Expenditure Refund", sqldisclosureexpenditurerefund.ExpenditureRefundId.Data, this);
            strNameDescription = aName.GetDataDescription();

			StartLine();
			AppendTextQuoted( strID_Payment, 50, false, "Receipt - Row ID (" + strNameDescription + ")" );  //	1 <RowID></RowID>
			AppendTextQuoted( strReportRowID, 50, false, "Receipt - Report Row ID (" + strNameDescription + ")" );
			if ( sqldisclosureexpenditurerefund.IsOrganization.Data ) {
				AppendTextQuoted( sqldisclosureexpenditurerefund.CompanyName.Text, 255, false, "Receipt - Name (Payee Company Name - " + strNameDescription + ")" );  //	2 <Name Required="Yes"></Name>
			} else {
				strName = sqldisclosureexpenditurerefund.FirstName.Text;
				strName = strName + " " + sqldisclosureexpenditurerefund.LastName.Text;
				strName = strName.Trim();
				AppendTextQuoted( strName, 250, false, "Receipt - Name (Payee First/Last Name - " + strNameDescription + ")" );
			}
			AppendTextQuoted( strID_Payee, 50, false, "Receipt - Name Row ID (Payee ID - " + strNameDescription + ")" );  //	3 " <NameRowID Required="Yes"></NameRowID>
			AppendTextQuoted( strExpenditureTypeCode_RefundOrReimbursement );  //	4 <JFC Required="Yes"></JFC>
			// Type is always 1 for expenditure refunds.
			AppendInteger( 1 );  //	5 <Type Required="Yes"></Type>
			// Without a deposit account, a single space is written instead of an account code.
			if ( sqldisclosureexpenditurerefund.DepositAccountId.Data > 0 ) {
				strCode_Account = GenerateRowCode( strIDPrefix_Account, sqldisclosureexpenditurerefund.DepositAccountId.Data, sqldisclosureexpenditurerefund.DepositBankName.Text );
				AppendTextQuoted( strCode_Account, 20, true, "Receipts - Account Code (Account ID - " + strNameDescription + ")" );  //	6 <AccountCode></AccountCode>
			} else {
				AppendTextQuoted( " " );  //	6 <AccountCode></AccountCode>
			}
			AppendTextQuoted( sqldisclosureexpenditurerefund.PaymentType.Text );  //	7 <PaymentCode Required="Yes"></PaymentCode>
			AppendTextQuoted( sqldisclosureexpenditurerefund.CheckNumber.Text );  //	8 <PaymentNumber></PaymentNumber>
			AppendDate( sqldisclosureexpenditurerefund.Date.Data, true );  //	9 <Date Required="Yes"></Date>
			AppendDecimal( sqldisclosureexpenditurerefund.Amount.Data, 2 );  //	10 <Amount Required="Yes"></Amount>
			// The aggregate comes from the caller's decSubTotal, not from this row.
			AppendDecimal( decSubTotal, 2 );  //	11 <Aggregate Required="Yes"></Aggregate>
			AppendTextQuoted( sqldisclosureexpenditurerefund.Description.Text, 250, false, "Receipt - Description (Description - " + strNameDescription + ")" );  //	250 = 260 - 10 for delete flag
			AppendTextQuoted( sqldisclosureexpenditurerefund.Description.Text, 250, false, "Receipt - Purpose (Description - " + strNameDescription + ")" );  //	13 <Purpose Required="Yes"></Purpose>
			flgFoundPriorReport = IsReceiptPreviouslyReported( strID_Payment );
			if ( flgFoundPriorReport ) {
				intIsPreviouslyReportedFlag = 1;
			} else {
				intIsPreviouslyReportedFlag = 0;
			}
			AppendInteger( intIsPreviouslyReportedFlag );
			// Only the first matching expenditure is used for the related row ID, date and amount.
			// With no match, blanks and 0.00 are written.
			GetSqlExpenditureForRefundData( sqldisclosureexpenditurerefund.InvoiceId.Data, sqldisclosureexpenditurerefund.Date.Data );
			if ( ((DataTable)sqlExpenditureForRefundData.dtable).Rows.Count > 0 ) {
				sqlExpenditureForRefundData.GetData( 0 );
				clo = GenerateRowID( strIDPrefix_Payment, sqlExpenditureForRefundData.ExpenditureId.Data );
				AppendTextQuoted( clo );  //  related row id
				AppendDate( sqlExpenditureForRefundData.ExpenditureDate.Data, true );  //  related date
				AppendDecimal( sqlExpenditureForRefundData.Amount.Data, 2 );  //  related amount
			} else {
				AppendTextQuoted( " " );
				AppendTextQuoted( " " );
				AppendDecimal( decimal.Zero, 2 );
			}
			AppendTextQuoted( " " );
			AppendInteger( 0 );
			AppendTextQuoted( " " );
			AppendTextQuoted( " " );
			AppendTextQuoted( " " );
			AppendDecimal( decimal.Zero, 2 );
			AppendTextQuoted( " " );
			AppendTextQuoted( sqldisclosureexpenditurerefund.Description.Text );  //  Explanation
			AppendTextQuoted( " " );
			intFieldsAddeddStrtPoint = sbLine.Length;  //		Record End point in old rec (for update)
			AppendTextQuoted( " " );
			AppendTextQuoted( " " );
			AppendTextQuoted( " " );
			AppendInteger( intAmendmentType );
			// The amendment type is written twice here, where the other receipt kinds write it
			// once followed by 0.
			AppendInteger( intAmendmentType );
			AppendText( " " );
			AppendInteger( 0 );
			AppendTextQuoted( " " );
			AppendInteger( 0 );
			AppendTextQuoted( " " );

			if ( ((CheckBox)(ctlAmendNcReport)).Checked ) {  //	"Generate as an amended report?"
				listAmendmentRowIDs.AddIfNeeded( strID_Payment );
				// In this method crl is the prior line, cll the new line, clp the stripped prior
				// line and clm its slice after the fourth field.
				crl = FindLineInPriorReport( strID_Payment, "", out flgFoundPriorReport, out flgIsDelete );  //	Only call this function w/ Payment ID to speed program
				cll = sbLine.ToString();
				clp = "";

				if ( crl == "" || crl==null ) {
					clp = "";
				} else {
					clp = RemoveAnyAmendmentData( strSection__08_Receipt, crl );  //		Remove the amendment data so can compare w/ cll
					intLen = FindEndOfField( crl, strFieldType_String, 3 );  //	Find the end of the 3rd string field
					if ( intLen > 1 ) {
						intLen++;  //	Skip past the Delimiter
						intLen = FindEndOfField( clp, strFieldType_String, intLen );  //	Find the end of the 4th string field
						if ( intLen > 1 ) {
							intLen++;  //	Skip past the Delimiter
						} else {
							intLen = 0;
						}
					} else {
						intLen = 0;
					}
					clm = clp.Substring( intLen );
				}
			}

			//	================ Compared
			//	Compare the current line and the prior line and output the final line accordingly
			if ( ((CheckBox)(ctlAmendNcReport)).Checked && (crl != null) ) {
				//		'   Possible Explanations:
				//		'   1. No record in Prior Report (can't determine whether needed change)
				//		'   2. RowID (and all other fields) was in Report but there is no change, so No Change
				//		'   3. RowID (and all other fields) was in Report, but something is different.  Mark Deleted.
				//		'	      (Still create a new row w/ all new data - prior row is deleted, new row now added)
				//		'   4. RowID not in Report.  Add new row.

				if ( clm != "" ) {
					intAmendmentType = FindAmendCodeInExpenditureLine( clp );
				}

				if ( intAmendmentType > 0 ) {
					chrTypeOfAmendment =  crl[intAmendmentType];
				}

				if ( clp == "" || chrTypeOfAmendment == 'D' ) {
					amt = "A";  //	Add a new row
					auto = strID_Payment;


					sbLine.Insert( intFieldsAddeddStrtPoint + 2, amt );
					sbLine.Insert( intFieldsAddeddStrtPoint - 1, auto );
					intAmendmentSectionCount++;
				} else {
					//		' Was in prior report:
					//		'Is there any change in the record?

					intLen = FindEndOfField( cll, strFieldType_String, 3 );  //	Find the end of the 3rd string field
					if ( intLen > 1 ) {
						intLen++;  //	Skip past the Delimiter
						intLen = FindEndOfField( cll, strFieldType_String, intLen );  //	Find the end of the 4th string field
						if ( intLen > 1 ) {
							intLen++;  //	Skip past the Delimiter
						} else {
							intLen = 0;
						}
					} else {
						intLen = 0;
					}
					cll = cll.Substring( intLen );

					// Equal slices mean the refund is unchanged, and the line buffer is emptied.
					if ( cll.Equals( clm ) ) {
						//		'No change - Do nothing
						sbLine.Length = 0;
					} else {
						//		' Data changed - Mark Delete prior row and Add the row with current values

						amt = "D";  //	Delete the prior row
						auto = strID_Payment;
						// The "D" code goes at the amendment position, and the row ID 3 characters
						// earlier, with the higher index inserted first.
						intLen = FindAmendCodeInReceiptLine( clp );
						if ( intLen > 1 && intLen < crl.Length ) {
							clp = clp.Insert( intLen, amt );
							clp = clp.Insert( intLen - 3, auto );
						}

						AppendLineToContent( clp );

						amt = "A";  //	Create a new row with new data
						auto = strID_Payment;


						sbLine.Insert( intFieldsAddeddStrtPoint + 2, amt );
						sbLine.Insert( intFieldsAddeddStrtPoint - 1, auto );
						// Counts both the deleted prior row and the added new row.
						intAmendmentSectionCount += 2;

					}
				}
			}

			FlushLine();
			if ( flgErrWarnMsgMade ) {
				AddErrWarnMsg( "", false );
			}

			//	========== Now load the dictionary
			if ( !dictionaryName.ContainsKey( strID_Payee ) ) {
				aName.SetFromDiscExpRef( sqldisclosureexpenditurerefund, strNameRowId, strID_Payee, strReportRowID );
				dictionaryName.Add( strID_Payee, aName );
			}
		}


		//	 ===== Page 2 - END ===== Expenditures as Receipts or Offsets


	#endregion Page 2 - Contributions
	}
}
