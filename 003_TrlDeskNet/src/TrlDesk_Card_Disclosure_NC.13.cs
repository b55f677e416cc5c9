namespace TrlDeskNet
{
    using System;
    using ExtCore;
    using ExtDeskNet;
    using TrlCore;

    /// <summary>
    /// The type and method codes the shared disclosure steps ask every state card for, in the
    /// North Carolina codes this card writes (see ActionGenerate_Receipt and the expenditure lines).
    /// </summary>
    public partial class TrlDesk_Card_Disclosure_NC : TrlDesk_Card_Disclosure
    {
        /// <summary>
        /// Same mapping as the receipt lines: methods 3 and 9 are credit card, unknown methods cash.
        /// </summary>
        public override string GetContributionPaymentMethod()
        {
            switch (sqlcontributionxx.PaymentMethodId.Data)
            {
                case 1: return strPaymentCode_Cash;
                case 2: return strPaymentCode_Check;
                case 3:
                case 9: return strPaymentCode_CreditCard;
                case 4: return strPaymentCode_InKind;
                case 8: return strPaymentCode_Draft;
                default: return strPaymentCode_Cash;
            }
        }

        /// <summary>
        /// In-kind contributions carry the in-kind code; all others are general receipts.
        /// </summary>
        public override string GetContributionType()
        {
            if (sqlcontributionxx.PaymentMethodId.Data == 4) return strPaymentCode_InKind;
            return "GEN";
        }

        /// <summary>
        /// The same codes for a type code a row stores as text (a contribution refund): 4 is
        /// in-kind, all others general receipts.
        /// </summary>
        public string GetContributionType(int intContributionTypeCode)
        {
            if (intContributionTypeCode == 4) return strPaymentCode_InKind;
            return "GEN";
        }

        /// <summary>
        /// Individuals, committees and other organizations, as for payees.
        /// </summary>
        public override string GetContributorType()
        {
            if (IsContributorACommittee(sqlcontributionxx.sqlvoter)) return "COM";
            if (IsContributorAnOrganization(sqlcontributionxx.sqlvoter)) return "ORG";
            return strReceiptsSourceExplanation_Individual;
        }

        /// <summary>
        /// Expenditure types 3 and 5 are gifts in kind; every other expenditure is an operating
        /// expense.
        /// </summary>
        public override string GetExpenditureDisbursementType()
        {
            switch (sqlexpenditure.sqlinvoice.ExpenditureTypeId.Data)
            {
                case 3:
                case 5:
                    return strExpenditureTypeCode_NonMonetaryGift;
                default:
                    return strExpenditureTypeCode_OperatingExpense;
            }
        }

        /// <summary>
        /// Refunds point at the payment row of their invoice, in the payment id form of this card.
        /// </summary>
        public override string GetExpenditureIDForRefund()
        {
            return strIdPrefix_Payment_Refund + sqlexpenditurerefundxx.InvoiceId.Data.ToString();
        }

        /// <summary>
        /// Row ids of the report lines: the kind's prefix followed by the record id, for example
        /// "VTR1234". A negative id (a line with no record behind it) gives the prefix alone.
        /// </summary>
        public string GenerateRowID(string strPrefix, int intId)
        {
            if (intId < 0) return strPrefix;
            return strPrefix + intId.ToString();
        }

        /// <summary>
        /// Row codes name an object of the report, such as a bank account: the row id joined to
        /// the object's name by the object delimiter, for example "AC12|First Bank". Codes are at
        /// most 20 characters, so a long name is cut.
        /// </summary>
        public string GenerateRowCode(string strPrefix, int intId, string strName)
        {
            string strCode = GenerateRowID(strPrefix, intId);
            if (strName != null && strName.Trim() != "") strCode += strAccountObjectDelimiter + strName.Trim();
            if (strCode.Length > 20) strCode = strCode.Substring(0, 20);
            return strCode;
        }

        public override string GetExpenditurePaymentType()
        {
            if (sqlexpenditure.CreditCardExpenditure.Data) return strPaymentCode_CreditCard;
            return strPaymentCode_Check;
        }

        /// <summary>
        /// The N.C. expenditure type code of an invoice. The expenditure type marks in-kind gifts,
        /// coordinated and independent expenditures and contributions to candidates or committees;
        /// otherwise the category decides: loan repayments, refunds of contributions and political
        /// contributions have their own codes, every other category is an operating expense. No
        /// gift code applies to these types. Returns false when the invoice has neither a type nor
        /// a category, so the caller can warn.
        /// </summary>
        private bool GetExpenditureTypeCodes(int intCategoryId, int intTypeId, out string strExpenditureType, out string strExpenditureGiftCode)
        {
            strExpenditureGiftCode = " ";
            switch (intTypeId)
            {
                case (int)TrlCore_Enum_ExpType.InKindContrToFederalCandidate_Com:
                case (int)TrlCore_Enum_ExpType.InKindContrToNonFedCandidate_Comm:
                    strExpenditureType = strExpenditureTypeCode_NonMonetaryGift;
                    return true;
                case (int)TrlCore_Enum_ExpType.CoordinatedExpForFederalCandidate:
                    strExpenditureType = strExpenditureTypeCode_CoordPartyExpenditure;
                    return true;
                case (int)TrlCore_Enum_ExpType.IndependentExpSupportingCandidate:
                case (int)TrlCore_Enum_ExpType.IndependentExpOpposingCandidate:
                    strExpenditureType = strExpenditureTypeCode_IndependentExpenditure;
                    return true;
                case (int)TrlCore_Enum_ExpType.ContrToFederalCandidate_Committee:
                case (int)TrlCore_Enum_ExpType.ContrToNonFedCandidate_Committee:
                    strExpenditureType = strExpenditureTypeCode_ContributeCandOrComm;
                    return true;
            }
            switch (intCategoryId)
            {
                case 9:     // Loan Repayments
                    strExpenditureType = strExpenditureTypeCode_LoanRepayment;
                    break;
                case 10:    // Refunds of Contributions
                    strExpenditureType = strExpenditureTypeCode_RefundOrReimbursement;
                    break;
                case 11:    // Political Contributions
                    strExpenditureType = strExpenditureTypeCode_ContributeCandOrComm;
                    break;
                default:
                    strExpenditureType = strExpenditureTypeCode_OperatingExpense;
                    break;
            }
            return (intCategoryId != 0 || intTypeId != 0);
        }

        /// <summary>
        /// The candidate an invoice supports or opposes: the full name and the office sought, read
        /// through sqlInvoiceCandidate. An invoice with no candidate gives blanks.
        /// </summary>
        private void GetExpendSupportOrOpposeCandidate(int intInvoiceId, out string strCandidateName, out string strOfficeSought)
        {
            strCandidateName = " ";
            strOfficeSought = " ";
            if (sqlInvoiceCandidate == null) SetUpSqlInvoiceCandidate();
            sqlInvoiceCandidate.AltWhere(sqlInvoiceCandidate.InvoiceId, "=", intInvoiceId);
            sqlInvoiceCandidate.SqlLoad(null);
            if (sqlInvoiceCandidate.dtable.Rows.Count == 0) return;
            sqlInvoiceCandidate.GetData(0);
            if (sqlInvoiceCandidate.CandidateXId.Data == 0) return;
            strCandidateName = (sqlInvoiceCandidate.sqlcandidate.Title.Text + " " +
                                sqlInvoiceCandidate.sqlcandidate.FirstName.Text + " " +
                                sqlInvoiceCandidate.sqlcandidate.MiddleName.Text + " " +
                                sqlInvoiceCandidate.sqlcandidate.LastName.Text + " " +
                                sqlInvoiceCandidate.sqlcandidate.Suffix.Text).Replace("  ", " ").Trim();
            strOfficeSought = sqlInvoiceCandidate.sqlcandidate.sqlofficetype.OfficeDescription.Text.Trim();
            if (strCandidateName == "") strCandidateName = " ";
            if (strOfficeSought == "") strOfficeSought = " ";
        }

        /// <summary>
        /// The jurisdiction of a committee's office, by the level FindOfficeJurisdictionLevel gives:
        /// the county or city for those levels, the local district for other local offices, and
        /// the state for federal and state offices.
        /// </summary>
        protected string GetNcJurisdiction(TrlCore_SqlTable_Committee sqlcommitteeJurisdiction)
        {
            switch (FindOfficeJurisdictionLevel(sqlcommitteeJurisdiction))
            {
                case "County":
                    return sqlcommitteeJurisdiction.JurisdictionCounty.Text.Trim();
                case "City":
                    return sqlcommitteeJurisdiction.JurisdictionCity.Text.Trim();
                case "Local":
                    return sqlcommitteeJurisdiction.JurisdictionLocalDistrict.Text.Trim();
                default:
                    return sqlcommitteeJurisdiction.JurisdictionState.Text.Trim();
            }
        }

        /// <summary>
        /// The payment code of a loan payment from its bank transaction type: cash withdrawals are
        /// cash, card payments card, wires and electronic payments EFT, everything else a check.
        /// </summary>
        private string GetLoanPaymentType(int intTransactionTypeId)
        {
            switch (intTransactionTypeId)
            {
                case (int)TrlCore_Enum_PaymentMethodType.Cash:
                    return strPaymentCode_Cash;
                case (int)TrlCore_Enum_PaymentMethodType.CreditCard:
                    return strPaymentCode_CreditCard;
                case (int)TrlCore_Enum_PaymentMethodType.DebitCard:
                    return strPaymentCode_DebitCard;
                case (int)TrlCore_Enum_PaymentMethodType.WireTransfer:
                case (int)TrlCore_Enum_PaymentMethodType.ElectronicBillPay:
                case (int)TrlCore_Enum_PaymentMethodType.AutoWithdrawal:
                    return strPaymentCode_ElectronicFundsTransfer;
                default:
                    return strPaymentCode_Check;
            }
        }

        /// <summary>
        /// The entity type of the filing committee on the cover, by the same rule as the
        /// committee's name row: PAC in the PAC product, party or candidate committee otherwise.
        /// </summary>
        private void GetCmmtEntityTypeCode()
        {
            if (context.global.ApplMode == 44182) strEntityTypeCode = TrlDesk_Disclosure_NC_Name.StrNcCommitteeTypeCode_PAC;
            else if (context.global.ApplMode == 43957)
            {
                if (sqlCommittee.CommitteeTypeId.Data == 4) strEntityTypeCode = TrlDesk_Disclosure_NC_Name.StrNcCommitteeTypeCode_Party;
                else strEntityTypeCode = TrlDesk_Disclosure_NC_Name.StrNcCommitteeTypeCode_Candidate;
            }
            else strEntityTypeCode = "";
        }

        /// <summary>
        /// The source explanation of the contribution being written (sqldisclosurecontributionxx),
        /// by its contributor type: corporations and joint fundraising accounts CORP, donors from
        /// outside the state IND, committees and parties POL; individuals need none.
        /// </summary>
        private string GetNcReceiptSourceExplanation()
        {
            switch (sqldisclosurecontributionxx.sqlvoter.ContributorTypeId.Data)
            {
                case 2:     // Corporation
                case 3:     // Joint Fundraising Account
                    return strReceiptsSourceExplanation_Corporation;
                case 100:   // Outside NC (In-State)
                case 101:   // Outside NC (Out-of-State)
                    return strReceiptsSourceExplanation_Individual;
                case 4:     // Candidate Committee
                case 7:     // Political Party
                case 8:     // Political Action Committee
                case 13:    // Independent Expenditure Committee
                case 20:    // CC2CC
                    return strReceiptsSourceExplanation_PoliticalCommittee;
                default:
                    return "";
            }
        }

        /// <summary>
        /// An account's balance at the end of the period: the beginning balance plus the
        /// account's deposits less its payments dated within the period, from the bank register.
        /// </summary>
        private decimal GetAccountEndBalance(int intAccountId, decimal decBeginBalance)
        {
            ExtCore_SqlConn sqlconn = null;
            string strWhere;

            if (sqlTransaction == null) GetSqlTransaction();
            strWhere = ExtCore_SqlTable.StringFromDateRange(context, sqlTransaction.Date, dtBeginPeriod, dtEndingPeriod);
            strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strWhere, sqlTransaction.AccountId, "=", intAccountId);
            sqlTransaction.strWhere = strWhere;
            return decBeginBalance + sqlTransaction.GetSumDecimal(sqlconn, sqlTransaction.DepositAmount.SqlColName)
                                   - sqlTransaction.GetSumDecimal(sqlconn, sqlTransaction.PaymentAmount.SqlColName);
        }

        /// <summary>
        /// Writes one receipt line for a loan: "LOAN" for the proceeds of a loan made in the
        /// period, "OTLN" for the balance still owed at the period end. The line has the layout of
        /// the other receipt lines, and the lender goes into the name rows.
        /// </summary>
        public void Generate_Receipt_Loan_Detail(TrlCore_SqlTable_Loan sqlloan, string strCode)
        {
            string strID_Loan;
            string strID_Lender;
            string strName;
            string strNameDescription;
            decimal decAmount;

            if (strCode == "LOAN")
            {
                strID_Loan = GenerateRowID(strIdPrefix_Loan, sqlloan.LoanId.Data);
                decAmount = sqlloan.Amount.Data;
            }
            else
            {
                strID_Loan = GenerateRowID(strIdPrefix_Loan_Item, sqlloan.LoanId.Data);
                decAmount = sqlloan.BalanceAtPeriodEnd.Data;
            }
            strID_Lender = GenerateRowID(strIdPrefix_Lender, sqlloan.LenderId.Data);
            aName = new TrlDesk_Disclosure_NC_Name(context, "Receipt (Loan " + strCode + ")", sqlloan.LoanId.Data, this);
            strNameDescription = aName.GetDataDescription();
            strName = sqlloan.sqllender.GetLenderName();

            StartLine();
            AppendTextQuoted(strID_Loan, 50, false, "Receipts (Row ID - " + strNameDescription + ")");
            AppendTextQuoted(strReportRowID, 50, false, "Receipts - Report Row ID (" + strNameDescription + ")");
            AppendTextQuoted(strName, 255, false, "Receipts - Name (Lender Name - " + strNameDescription + ")");
            AppendTextQuoted(strID_Lender, 50, false, "Receipts - Name Row ID (Lender ID - " + strNameDescription + ")");
            AppendTextQuoted(strCode);
            AppendInteger(0);
            AppendTextQuoted(GenerateRowCode(strIDPrefix_Account, sqlloan.DepositAccountId.Data, ""), 20, true, "Receipts - Account Code (Account ID - " + strNameDescription + ")");
            AppendTextQuoted(strPaymentCode_Check, 4, false, "Receipts - Payment Code (" + strNameDescription + ")");
            AppendTextQuoted(sqlloan.CheckNumber.Text, 20, true, "Receipts - Payment Number (Check Number - " + strNameDescription + ")");
            AppendDate(sqlloan.Date.Data, true);
            AppendDecimal(decAmount, 2);
            AppendDecimal(decAmount, 2);
            AppendTextQuoted(sqlloan.Description.Text, 250, true, "Receipts - Description (Description - " + strNameDescription + ")");
            AppendTextQuoted(sqlloan.Description.Text, 250, true, "Receipts - Purpose (Description - " + strNameDescription + ")");
            AppendInteger(IsReceiptPreviouslyReported(strID_Loan) ? 1 : 0);
            AppendTextQuoted("");
            AppendTextQuoted("");
            AppendDecimal(0m, 2);
            AppendTextQuoted("");
            AppendInteger(0);
            AppendTextQuoted("");
            AppendTextQuoted("");
            AppendTextQuoted("");
            AppendDecimal(0m, 2);
            AppendTextQuoted("");
            AppendTextQuoted(sqlloan.MemoText.Text);
            AppendTextQuoted("");
            AppendTextQuoted("");
            AppendTextQuoted("");
            AppendTextQuoted("");
            AppendInteger(0);
            AppendInteger(0);
            AppendText("");
            AppendInteger(0);
            AppendTextQuoted("");
            AppendInteger(0);
            AppendTextQuoted("\"\"");
            if (ctlAmendNcReport.Checked) listAmendmentRowIDs.AddIfNeeded(strID_Loan);
            FlushLine();

            listLoanIDs.AddIfNeeded(sqlloan.LoanId.Data);
            if (!dictionaryName.ContainsKey(strID_Lender))
            {
                aName.SetFromLoan(sqlloan, strName, strID_Lender, strReportRowID);
                dictionaryName.Add(strID_Lender, aName);
            }
        }

        /// <summary>
        /// Fills the election-cycle totals of the summary (cycle start to period end) from the
        /// cycle queries, with the same groupings the period lines use: contributor types for the
        /// receipt sources, payment method 4 for in-kind, expenditure types for the expenditure
        /// kinds, and the receipt, refund, loan, transfer and bank-register sums.
        /// </summary>
        private void GenerateSummaryCycleValues()
        {
            ExtCore_SqlConn sqlconn = null;
            string strAmount;
            decimal decSumExpAllCycle;

            GetSqlContributionForReportCycle();
            strAmount = sqlContributionForReportSummary.Amount.SqlColName;
            decSumCtrAllCycle = sqlContributionForReportSummary.GetSumDecimal(sqlconn, strAmount);
            GetSqlContributionForReportCycle_SetWhere(1, 5, 6, 9, int.MinValue);
            decSumCtrFromIndividualCycle = sqlContributionForReportSummary.GetSumDecimal(sqlconn, strAmount);
            GetSqlContributionForReportCycle_SetWhere(2, 3, 100, 101, int.MinValue);
            decSumCtrFromOutsideCycle = sqlContributionForReportSummary.GetSumDecimal(sqlconn, strAmount);
            GetSqlContributionForReportCycle_SetWhere(7, int.MinValue, int.MinValue, int.MinValue, int.MinValue);
            decSumCtrFromPoliticalPartyCycle = sqlContributionForReportSummary.GetSumDecimal(sqlconn, strAmount);
            GetSqlContributionForReportCycle_SetWhere(4, 8, 13, 20, int.MinValue);
            decSumCtrFromOtherCommitteeCycle = sqlContributionForReportSummary.GetSumDecimal(sqlconn, strAmount);
            GetSqlContributionForReportCycle_SetWhere(true, 4, int.MinValue, int.MinValue);
            decSumCtrInKindAmountCycle = sqlContributionForReportSummary.GetSumDecimal(sqlconn, strAmount);

            GetReceiptCycleSums();
            GetRefundRelatedCycleSums();

            GetSqlContributionRefundsForReportCycle();
            GetSqlContributionRefundsForReportCycle_SetWhere();
            decSumCtrRefundedCycle = sqlContributionRefundForReportCycle.GetSumDecimal(sqlconn, sqlContributionRefundForReportCycle.Amount.SqlColName);

            GetSqlExpendituresForReportCycle();
            strAmount = sqlExpenditureForReportCycle.Amount.SqlColName;
            decSumExpAllCycle = sqlExpenditureForReportCycle.GetSumDecimal(sqlconn, strAmount);
            GetSqlExpendituresForReportCycle_SetWhere(true, (int)TrlCore_Enum_ExpType.InKindContrToFederalCandidate_Com, (int)TrlCore_Enum_ExpType.InKindContrToNonFedCandidate_Comm, int.MinValue, int.MinValue, int.MinValue);
            decSumExpInKindAmountCycle = sqlExpenditureForReportCycle.GetSumDecimal(sqlconn, strAmount);
            GetSqlExpendituresForReportCycle_SetWhere(true, (int)TrlCore_Enum_ExpType.CoordinatedExpForFederalCandidate, int.MinValue, int.MinValue, int.MinValue, int.MinValue);
            decSumExpCoordinatedPartyCycle = sqlExpenditureForReportCycle.GetSumDecimal(sqlconn, strAmount);
            GetSqlExpendituresForReportCycle_SetWhere(true, (int)TrlCore_Enum_ExpType.ContrToFederalCandidate_Committee, (int)TrlCore_Enum_ExpType.ContrToNonFedCandidate_Committee, int.MinValue, int.MinValue, int.MinValue);
            decSumExpOtherCommitteesCycle = sqlExpenditureForReportCycle.GetSumDecimal(sqlconn, strAmount);
            decSumExpOperatingAmountCycle = decSumExpAllCycle - decSumExpInKindAmountCycle - decSumExpCoordinatedPartyCycle - decSumExpOtherCommitteesCycle;

            GetSqlLoanForReportCycle();
            decSumLoanProceedsCycle = sqlLoanForReportSummary.GetSumDecimal(sqlconn, sqlLoanForReportSummary.Amount.SqlColName);

            // The repayment filters are built on the loan summary's where clause, from the
            // payment table's columns; each sum below runs the payment table with that clause.
            GetSqlLoanRepaymentForReportCycle();
            GetSqlLoanRepaymentForReportCycle_SetWhere();
            sqlLoanPaymentsForReportCycle.strWhere = sqlLoanForReportSummary.strWhere;
            decSumLoanPaymentsCycle = sqlLoanPaymentsForReportCycle.GetSumDecimal(sqlconn, sqlLoanPaymentsForReportCycle.AmountTotal.SqlColName);
            GetSqlLoanRepaymentForReportCycle_SetWhere(true);
            sqlLoanPaymentsForReportCycle.strWhere = sqlLoanForReportSummary.strWhere;
            decSumForgivenLoanAmountCycle = sqlLoanPaymentsForReportCycle.GetSumDecimal(sqlconn, sqlLoanPaymentsForReportCycle.PrincipalForgiven.SqlColName);
            GetSqlLoanRepaymentForReportCycle_SetWhere(true, 0);
            sqlLoanPaymentsForReportCycle.strWhere = sqlLoanForReportSummary.strWhere;
            decSumInterestPaidCycle = sqlLoanPaymentsForReportCycle.GetSumDecimal(sqlconn, sqlLoanPaymentsForReportCycle.AmountInterest.SqlColName);

            GetSqlAccountTransferForReportCycle();
            decSumAccountTransferCycle = sqlAccountTransferForReportCycle.GetSumDecimal(sqlconn, sqlAccountTransferForReportCycle.Amount.SqlColName);

            GetTransActionCycleSum();
            GetUnpaidInvoiceCycleSums();
        }
    }
}
