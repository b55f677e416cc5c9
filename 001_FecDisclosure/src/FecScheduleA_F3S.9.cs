/*
 * Builds the Schedule A line items for an "FM3S" report from rows held by data-access objects:
 * contributions, loans, expenditure refunds, returned-check expenditures, other receipts and
 * transfers in. Each method reads the current row's fields, picks a form line (such as "SA11Ai",
 * "SA13b" or "SA14R"), an entity type and a transaction id, then calls Get_Contributions_ActionNew
 * or Get_Contributions_CreateRecord, which work from those shared fields. This means every field a
 * record needs must be set before that call. The loops keep running per-payer or per-transferer
 * totals that reset only when the id changes from the previous row, so they depend on rows
 * arriving grouped by that id. Totals before and after dtElection are kept apart in
 * PreAggregateAmount and PostAggregateAmount.
 */
namespace FecDisclosure
{
    using System;
    using System.Data;
    using ExtCore;

    public partial class FecScheduleA_F3S : FecScheduleA_Base
    {
        #region Methods

        /// <summary>
        /// Classifies the contribution already loaded in SqlContribution and emits it if it
        /// qualifies. Itemization tests read PreAggregateAmount, so the caller must set it for this
        /// contributor before calling. No row is read or advanced here.
        /// </summary>
        public void Get_Contributions_Pre()
        {
            // Set before any branch runs, so every Get_Contributions_ActionNew or
            // Get_Contributions_Partnership call made by this method sees it as true.
            flgPreGeneral = true;
            // Only outgoing earmarks load a candidate. For other contributions, strCanName,
            // strCanState and strCanOffice keep whatever values they already held.
            if ((Boolean)SqlContribution.EarmarkGoingOutFlag.Data)
            {
                // The candidate's name, office state and office type code are copied into fields
                // that later record-building code can read.
                SqlCandidate.FindCandidatebyID_ReturnZeroOnNotFound((Int32)SqlContribution.CandidateXId.Data);
                strCanName = SqlCandidate.LastFirstMiddleName.Text;
                strCanState = SqlCandidate.CandidateOfficeState.Text;
                strCanOffice = SqlCandidate.CandidateOfficeTypeCode.Text;
                // Turns the one-letter office code into a word, for example "S" becomes "Senate".
                // Any other code, including an empty one, becomes an empty string.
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
            // Each case sets formType, EntityType and a TranID made from the form line plus "-CN"
            // and the contribution id. For example, contribution 4521 on line "SA11Ai" gets
            // "SA11Ai-CN4521". An id with no case produces a warning and no record.
            switch ((Int32)SqlContribution.sqlvoter.ContributorTypeId.Data)
            {
                // Types 1 and 5 are itemized as "IND". Because this is an else-if chain, only the
                // first test that matches decides. A contribution that is forced, or whose
                // aggregate is above the level, never reaches the reattribution test. If no test
                // matches, nothing is emitted.
                case 1:
                case 5:
                    if ((Boolean)SqlContribution.ForceItemization.Data)
                    {
                        formType = "SA11Ai";
                        EntityType = "IND";
                        TranID = "SA11Ai-CN" + ((Int32)SqlContribution.ContributionId.Data).ToString();
                        // The partnership call comes after Get_Contributions_ActionNew, and
                        // strParentFormType is set just before it, so it runs with this record's
                        // form line as its parent.
                        Get_Contributions_ActionNew();
                        if ((Boolean)SqlContribution.FlagEarmarkIncoming.Data)
                        {
                            strParentFormType = formType;
                            Get_Contributions_Partnership((Int32)SqlContribution.ContributionId.Data, true);
                        }
                    }
                    else if (PreAggregateAmount > (Decimal)SqlDisc.FECContributionItemizedLevel.Data)
                    {
                        formType = "SA11Ai";
                        EntityType = "IND";
                        TranID = "SA11Ai-CN" + ((Int32)SqlContribution.ContributionId.Data).ToString();
                        Get_Contributions_ActionNew();
                        if ((Boolean)SqlContribution.FlagEarmarkIncoming.Data)
                        {
                            strParentFormType = formType;
                            Get_Contributions_Partnership((Int32)SqlContribution.ContributionId.Data, true);
                        }
                    }
                    else if ((Boolean)SqlContribution.Reattributed.Data ||
                        (Boolean)SqlContribution.Redesignated.Data)
                    {
                        // Subtracting the amount takes this contribution back out of the total,
                        // and the test here is at least the level rather than above it. For
                        // example, an aggregate of 300 with a reattributed 50 gives 250, which is
                        // itemized at a level of 200.
                        if ((PreAggregateAmount - ((Decimal)SqlContribution.Amount.Data)) >= (Decimal)SqlDisc.FECContributionItemizedLevel.Data)
                        {
                            formType = "SA11Ai";
                            EntityType = "IND";
                            TranID = "SA11Ai-CN" + ((Int32)SqlContribution.ContributionId.Data).ToString();
                            Get_Contributions_ActionNew();
                            if ((Boolean)SqlContribution.FlagEarmarkIncoming.Data)
                            {
                                strParentFormType = formType;
                                Get_Contributions_Partnership((Int32)SqlContribution.ContributionId.Data, true);
                            }
                        }
                    }
                    else if ((Decimal)SqlContribution.Amount.Data < 0)
                    {   //Refunds to a contributor are treated like a reattribution
                        // The amount is negative here, so subtracting it raises the figure. For
                        // example, an aggregate of 150 with a refund of -75 gives 225, which
                        // reaches a level of 200 and is itemized.
                        if ((PreAggregateAmount - ((Decimal)SqlContribution.Amount.Data)) >= (Decimal)SqlDisc.FECContributionItemizedLevel.Data)
                        {
                            formType = "SA11Ai";
                            EntityType = "IND";
                            TranID = "SA11Ai-CN" + ((Int32)SqlContribution.ContributionId.Data).ToString();
                            Get_Contributions_ActionNew();
                            if ((Boolean)SqlContribution.FlagEarmarkIncoming.Data)
                            {
                                strParentFormType = formType;
                                Get_Contributions_Partnership((Int32)SqlContribution.ContributionId.Data, true);
                            }
                        }
                    }
                    else if ((Boolean)SqlContribution.EarmarkGoingOutPassThroughFlag.Data)
                    {
                        formType = "SA11Ai";
                        EntityType = "IND";
                        TranID = "SA11Ai-CN" + ((Int32)SqlContribution.ContributionId.Data).ToString();
                        Get_Contributions_ActionNew();
                        if ((Boolean)SqlContribution.FlagEarmarkIncoming.Data)
                        {
                            strParentFormType = formType;
                            Get_Contributions_Partnership((Int32)SqlContribution.ContributionId.Data, true);
                        }
                    }
                    break;

                // Type 2 is itemized as "ORG". Here Get_Contributions_Partnership is called after
                // each Get_Contributions_ActionNew without checking FlagEarmarkIncoming, and
                // strParentFormType is not set. This case also itemizes exempt legal-service
                // contributions regardless of amount.
                case 2:
                    if ((Boolean)SqlContribution.ForceItemization.Data)
                    {
                        formType = "SA11Ai";
                        EntityType = "ORG";
                        TranID = "SA11Ai-CN" + ((Int32)SqlContribution.ContributionId.Data).ToString();
                        Get_Contributions_ActionNew();
                        Get_Contributions_Partnership((Int32)SqlContribution.ContributionId.Data, true);
                    }
                    else if (PreAggregateAmount > (Decimal)SqlDisc.FECContributionItemizedLevel.Data)
                    {
                        formType = "SA11Ai";
                        EntityType = "ORG";
                        TranID = "SA11Ai-CN" + ((Int32)SqlContribution.ContributionId.Data).ToString();
                        Get_Contributions_ActionNew();
                        Get_Contributions_Partnership((Int32)SqlContribution.ContributionId.Data, true);
                    }
                    else if ((Boolean)SqlContribution.ExemptLegalServiceFlag.Data)
                    {
                        formType = "SA11Ai";
                        EntityType = "ORG";
                        TranID = "SA11Ai-CN" + ((Int32)SqlContribution.ContributionId.Data).ToString();
                        Get_Contributions_ActionNew();
                        Get_Contributions_Partnership((Int32)SqlContribution.ContributionId.Data, true);
                    }
                    else if ((Boolean)SqlContribution.Reattributed.Data ||
                        (Boolean)SqlContribution.Redesignated.Data)
                    {
                        if ((PreAggregateAmount - ((Decimal)SqlContribution.Amount.Data)) >= (Decimal)SqlDisc.FECContributionItemizedLevel.Data)
                        {
                            formType = "SA11Ai";
                            EntityType = "ORG";
                            TranID = "SA11Ai-CN" + ((Int32)SqlContribution.ContributionId.Data).ToString();
                            Get_Contributions_ActionNew();
                            Get_Contributions_Partnership((Int32)SqlContribution.ContributionId.Data, true);
                        }
                    }
                    else if ((Decimal)SqlContribution.Amount.Data < 0)
                    {   //Refunds to a contributor are treated like a reattribution
                        if ((PreAggregateAmount - ((Decimal)SqlContribution.Amount.Data)) >= (Decimal)SqlDisc.FECContributionItemizedLevel.Data)
                        {
                            formType = "SA11Ai";
                            EntityType = "ORG";
                            TranID = "SA11Ai-CN" + ((Int32)SqlContribution.ContributionId.Data).ToString();
                            Get_Contributions_ActionNew();
                            Get_Contributions_Partnership((Int32)SqlContribution.ContributionId.Data, true);
                        }
                    }
                    else if ((Boolean)SqlContribution.EarmarkGoingOutFlag.Data)
                    {
                        formType = "SA11Ai";
                        EntityType = "ORG";
                        TranID = "SA11Ai-CN" + ((Int32)SqlContribution.ContributionId.Data).ToString();
                        Get_Contributions_ActionNew();
                    }
                    break;

                // Type 3 is itemized as "ORG" using the same test order as types 1 and 5. The last
                // test is EarmarkGoingOutFlag rather than the pass-through flag.
                case 3:
                    if ((Boolean)SqlContribution.ForceItemization.Data)
                    {
                        formType = "SA11Ai";
                        EntityType = "ORG";
                        TranID = "SA11Ai-CN" + ((Int32)SqlContribution.ContributionId.Data).ToString();
                        Get_Contributions_ActionNew();
                        if ((Boolean)SqlContribution.FlagEarmarkIncoming.Data)
                        {
                            strParentFormType = formType;
                            Get_Contributions_Partnership((Int32)SqlContribution.ContributionId.Data, true);
                        }
                    }
                    else if (PreAggregateAmount > (Decimal)SqlDisc.FECContributionItemizedLevel.Data)
                    {
                        formType = "SA11Ai";
                        EntityType = "ORG";
                        TranID = "SA11Ai-CN" + ((Int32)SqlContribution.ContributionId.Data).ToString();
                        Get_Contributions_ActionNew();
                        if ((Boolean)SqlContribution.FlagEarmarkIncoming.Data)
                        {
                            strParentFormType = formType;
                            Get_Contributions_Partnership((Int32)SqlContribution.ContributionId.Data, true);
                        }
                    }
                    else if ((Boolean)SqlContribution.Reattributed.Data ||
                         (Boolean)SqlContribution.Redesignated.Data)
                    {
                        // Itemizes when PreAggregateAmount less this amount reaches the level. A
                        // negative amount raises the figure in the same way as in the refund
                        // branches above.
                        if (((PreAggregateAmount - ((Decimal)SqlContribution.Amount.Data)) >= (Decimal)SqlDisc.FECContributionItemizedLevel.Data) ||
                            ((PreAggregateAmount - ((Decimal)SqlContribution.Amount.Data)) >= (Decimal)SqlDisc.FECContributionItemizedLevel.Data))
                        {
                            formType = "SA11Ai";
                            EntityType = "ORG";
                            TranID = "SA11Ai-CN" + ((Int32)SqlContribution.ContributionId.Data).ToString();
                            Get_Contributions_ActionNew();
                            if ((Boolean)SqlContribution.FlagEarmarkIncoming.Data)
                            {
                                strParentFormType = formType;
                                Get_Contributions_Partnership((Int32)SqlContribution.ContributionId.Data, true);
                            }
                        }
                    }
                    else if ((Boolean)SqlContribution.EarmarkGoingOutFlag.Data)
                    {
                        formType = "SA11Ai";
                        EntityType = "ORG";
                        TranID = "SA11Ai-CN" + ((Int32)SqlContribution.ContributionId.Data).ToString();
                        Get_Contributions_ActionNew();
                        if ((Boolean)SqlContribution.FlagEarmarkIncoming.Data)
                        {
                            strParentFormType = formType;
                            Get_Contributions_Partnership((Int32)SqlContribution.ContributionId.Data, true);
                        }
                    }
                    break;

                // Types 6, 8, 20, 4 and 7 have no threshold. Every contribution of these types
                // gets a record, on line "SA11D", "SA11C" or "SA11B" with the entity type set in
                // each case.
                case 6:
                    formType = "SA11D";
                    EntityType = "CAN";
                    TranID = "SA11D-CN" + ((Int32)SqlContribution.ContributionId.Data).ToString();
                    Get_Contributions_ActionNew();
                    if ((Boolean)SqlContribution.FlagEarmarkIncoming.Data)
                    {
                        strParentFormType = formType;
                        Get_Contributions_Partnership((Int32)SqlContribution.ContributionId.Data, true);
                    }
                    break;

                case 8:
                    formType = "SA11C";
                    EntityType = "PAC";
                    TranID = "SA11C-CN" + ((Int32)SqlContribution.ContributionId.Data).ToString();
                    Get_Contributions_ActionNew();
                    if ((Boolean)SqlContribution.FlagEarmarkIncoming.Data)
                    {
                        strParentFormType = formType;
                        Get_Contributions_Partnership((Int32)SqlContribution.ContributionId.Data, true);
                    }
                    break;

                case 20:
                    formType = "SA11C";
                    EntityType = "COM";
                    TranID = "SA11C-CN" + ((Int32)SqlContribution.ContributionId.Data).ToString();
                    Get_Contributions_ActionNew();
                    if ((Boolean)SqlContribution.FlagEarmarkIncoming.Data)
                    {
                        strParentFormType = formType;
                        Get_Contributions_Partnership((Int32)SqlContribution.ContributionId.Data, true);
                    }
                    break;

                // Unlike the other cases, the partnership call here runs before
                // Get_Contributions_ActionNew. strParentFormType still takes this case's form
                // line.
                case 4:
                    formType = "SA11C";
                    EntityType = "CCM";
                    TranID = "SA11C-CN" + ((Int32)SqlContribution.ContributionId.Data).ToString();
                    if ((Boolean)SqlContribution.FlagEarmarkIncoming.Data)
                    {
                        strParentFormType = formType;
                        Get_Contributions_Partnership((Int32)SqlContribution.ContributionId.Data, true);
                    }
                    Get_Contributions_ActionNew();
                    break;

                case 7:
                    formType = "SA11B";
                    EntityType = "CCM";
                    TranID = "SA11B-CN" + ((Int32)SqlContribution.ContributionId.Data).ToString();
                    Get_Contributions_ActionNew();
                    if ((Boolean)SqlContribution.FlagEarmarkIncoming.Data)
                    {
                        strParentFormType = formType;
                        Get_Contributions_Partnership((Int32)SqlContribution.ContributionId.Data, true);
                    }
                    break;

                default:
                    // The voter object is passed with the warning so the message can point at the
                    // record whose contributor type is missing.
                    FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "FM3S Sch_A", "Error: Contributor type ID not set. Please verify voter", SqlContribution.sqlvoter);
                    break;
            }
        }

        /// <summary>
        /// Walks every loan row, keeps a running total per LoanId and emits one record for each row
        /// dated on or after the period start. The form line and entity type come from the lender's
        /// creditor type code.
        /// </summary>
        public void Get_Loans()
        {
            Int32 intOldPayee = 0;
            AggregateAmount = 0;
            // With no rows, the method only resets AggregateAmount and does not start a progress
            // counter.
            if (((DataTable)(SqlLoan.dtable)).Rows.Count > 0)
            {
                this.FecReport.SetProgress_Current("Loan Totals", ((DataTable)(SqlLoan.dtable)).Rows.Count);
                for (Int32 i = 0; i < ((DataTable)(SqlLoan.dtable)).Rows.Count; i++)
                {
                    this.FecReport.GetProgress_Current();
                    SqlLoan.GetData(i);
                    // Rows dated before the period start are skipped entirely, so they do not add
                    // to AggregateAmount either.
                    if ((DateTime)SqlLoan.Date.Data >= (DateTime)SqlDisc.PeriodStartDate.Data)
                    {
                        strcity = SqlLoan.sqllender.sqlzipcode.City.Text;
                        strstate = SqlLoan.sqllender.sqlzipcode.State.Text; 
                        // Memo rows are still emitted, but they neither add to the running total
                        // nor change which loan is being summed.
                        if ((Boolean)SqlLoan.FECMemoFlag.Data == false)
                        {
                            // The sum resets whenever LoanId differs from the previous non-memo
                            // row. For example, two rows for loan 12 of 500 and 300 give 500 and
                            // then 800, and a row for loan 13 starts again at its own amount.
                            if (intOldPayee == (Int32)SqlLoan.LoanId.Data)
                            {
                                AggregateAmount += (Decimal)SqlLoan.Amount.Data;
                            }
                            else
                            {
                                AggregateAmount = (Decimal)SqlLoan.Amount.Data;
                            }
                            intOldPayee = (Int32)SqlLoan.LoanId.Data;
                        }
                        // "CAN" maps to line "SA13a" with entity "CAN". "OTH" and "EMP" map to
                        // "SA13b" with "IND". "ICV" and "UCV" map to "SA13b" with "ORG". The
                        // TranID is the line plus "-LN" and the loan id.
                        switch (SqlLoan.sqllender.CreditorTypeCode.Text)
                        {
                            case "CAN":
                                formType = "SA13a";
                                TranID = "SA13a-LN" + ((Int32)SqlLoan.LoanId.Data).ToString();
                                EntityType = "CAN";
                                break;

                            case "OTH":
                            case "EMP":
                                formType = "SA13b";
                                TranID = "SA13b-LN" + ((Int32)SqlLoan.LoanId.Data).ToString();
                                EntityType = "IND";
                                break;

                            case "ICV":
                            case "UCV":
                                formType = "SA13b";
                                TranID = "SA13b-LN" + ((Int32)SqlLoan.LoanId.Data).ToString();
                                EntityType = "ORG";
                                break;

                            default:
                                FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), "FM3S Sch_A", "Error: Loan Creditor type ID not set. Please verify Loan id. " + ((Int32)SqlLoan.LoanId.Data).ToString());
                                break;
                        }
                        Get_Contributions_CreateRecord();
                    }
                }//For
            }//If
        }

        /// <summary>
        /// Runs two passes that share intOldPayee and the aggregate fields: first expenditure
        /// refunds, then expenditures flagged as returned checks. Each pass keeps per-payer totals
        /// split at dtElection and emits a Schedule A offset record for each in-period row whose
        /// running total crosses its threshold.
        /// </summary>
        public void Get_Offsets()
        {
            Int32 intOldPayee = 0;
            AggregateAmount = 0;
            for (Int32 i = 0; i < ((DataTable)(SqlExpenditureRefund.dtable)).Rows.Count; i++)
            {
                SqlExpenditureRefund.GetData(i);
                EntityType = "";
                // For the same payer as the previous row, the amount is added to the pre-election
                // or post-election total according to its date. For a new payer, that side starts
                // over at this amount. AggregateAmount then mirrors whichever side was touched.
                if (intOldPayee == (Int32)SqlExpenditureRefund.PayeeId.Data)
                {
                    if ((DateTime)SqlExpenditureRefund.Date.Data <= dtElection)
                    {
                        PreAggregateAmount = PreAggregateAmount + (Decimal)SqlExpenditureRefund.Amount.Data;
                        AggregateAmount = PreAggregateAmount;
                    }
                    else if ((DateTime)SqlExpenditureRefund.Date.Data > dtElection)
                    {
                        PostAggregateAmount = PostAggregateAmount + (Decimal)SqlExpenditureRefund.Amount.Data;
                        AggregateAmount = PostAggregateAmount;
                    }
                }
                else if ((DateTime)SqlExpenditureRefund.Date.Data <= dtElection)
                {
                    PreAggregateAmount = (Decimal)SqlExpenditureRefund.Amount.Data;
                    AggregateAmount = PreAggregateAmount;
                }
                else if ((DateTime)SqlExpenditureRefund.Date.Data > dtElection)
                {
                    PostAggregateAmount = (Decimal)SqlExpenditureRefund.Amount.Data;
                    AggregateAmount = PostAggregateAmount;
                }
                // Unlike Get_Loans, every row counts toward the totals, including those dated
                // before the period start. Only the emitting step below is limited to the period.
                intOldPayee = (Int32)SqlExpenditureRefund.PayeeId.Data;
                if ((DateTime)SqlExpenditureRefund.Date.Data >= (DateTime)SqlDisc.PeriodStartDate.Data)
                {
                    // The refund threshold is the disclosure itemization level, compared strictly.
                    // For example, refunds of 120 and 100 from one payer before the election give
                    // 220, which is above a level of 200.
                    if (AggregateAmount > (Decimal)SqlDisc.FECContributionItemizedLevel.Data)
                    {
                        // The candidate lookup runs only when the payee has a non-empty filer id.
                        if (SqlExpenditureRefund.sqlinvoice.sqlpayee.PayeeFilerId.Text != "")
                            SqlCandidate.FindCandidatebyFECID(SqlExpenditureRefund.sqlinvoice.sqlpayee.PayeeFilerId.Text);
                        // "ICV" and "UCV" give "ORG" with code "17Y". "CAN" gives "CAN" with
                        // "17Z". "OTH" and "EMP" give "IND" with "17Y". Any other code leaves
                        // EntityType empty from the reset at the top of the loop.
                        switch (SqlExpenditureRefund.sqlinvoice.sqlpayee.CreditorTypeCode.Text)
                        {
                            case "ICV":
                            case "UCV":
                                EntityType = "ORG";
                                TransactionCode = "17Y";
                                break;

                            case "CAN":
                                EntityType = "CAN";
                                TransactionCode = "17Z";
                                break;

                            case "OTH":
                            case "EMP":
                                EntityType = "IND";
                                TransactionCode = "17Y";
                                break;
                        }
                        formType = "SA14R";
                        // The TranID joins "SA14-ER" with the refund id, and the offset fields
                        // carry the refund's own date and amount.
                        TranID = "SA14-ER" + ((Int32)SqlExpenditureRefund.RefundId.Data).ToString();
                        OffsetDate = (DateTime)SqlExpenditureRefund.Date.Data;
                        OffsetAmount = (Decimal)SqlExpenditureRefund.Amount.Data;    //The offsetting amount is a positive number
                        OffsetMemo = "Expenditure Refund";
                        strcity = SqlExpenditureRefund.sqlinvoice.sqlpayee.City.Text;
                        strstate = SqlExpenditureRefund.sqlinvoice.sqlpayee.State.Text;
                        Get_Contributions_CreateRecord();
                    }
                }
            }
            //Loop through expenditures
            for (Int32 i = 0; i < ((DataTable)(SqlExpenditure.dtable)).Rows.Count; i++)
            {
                SqlExpenditure.GetData(i);
                if ((Boolean)SqlExpenditure.ReturnedCheck.Data)//If a check was returned, it is treated like a refund... (only if over a $200 aggregate)
                {
                    EntityType = "";
                    if (intOldPayee == (Int32)SqlExpenditure.PayeeId.Data)
                    {
                        if ((DateTime)SqlExpenditure.ExpenditureDate.Data <= dtElection)
                        {
                            // Returned-check amounts are negated before summing. For example, an
                            // amount of -250 counts as +250 toward the payer's total.
                            PreAggregateAmount = PreAggregateAmount + -((Decimal)SqlExpenditure.Amount.Data);
                            AggregateAmount = PreAggregateAmount;
                        }
                        else if ((DateTime)SqlExpenditure.ExpenditureDate.Data > dtElection)
                        {
                            PostAggregateAmount = PostAggregateAmount + -((Decimal)SqlExpenditure.Amount.Data);
                            AggregateAmount = PostAggregateAmount;
                        }
                    }
                    else if ((DateTime)SqlExpenditure.ExpenditureDate.Data <= dtElection)
                    {
                        PreAggregateAmount = -((Decimal)SqlExpenditure.Amount.Data);
                        AggregateAmount = PreAggregateAmount;
                    }
                    else if ((DateTime)SqlExpenditure.ExpenditureDate.Data > dtElection)
                    {
                        PostAggregateAmount = -((Decimal)SqlExpenditure.Amount.Data);
                        AggregateAmount = PostAggregateAmount;
                    }
                    intOldPayee = (Int32)SqlExpenditure.PayeeId.Data;
                    if ((DateTime)SqlExpenditure.ExpenditureDate.Data >= (DateTime)SqlDisc.PeriodStartDate.Data)
                    {
                        // This pass uses a fixed threshold of 200, inclusive, rather than
                        // FECContributionItemizedLevel. So a running total of exactly 200 is
                        // emitted.
                        if (AggregateAmount >= 200)
                        {
                            if (SqlExpenditure.sqlinvoice.sqlpayee.PayeeFilerId.Text != "")
                                SqlCandidate.FindCandidatebyFECID(SqlExpenditure.sqlinvoice.sqlpayee.PayeeFilerId.Text);
                            switch (SqlExpenditure.sqlinvoice.sqlpayee.CreditorTypeCode.Text)
                            {
                                case "ICV":
                                case "UCV":
                                    EntityType = "ORG";
                                    TransactionCode = "17Y";
                                    break;

                                case "CAN":
                                    EntityType = "CAN";
                                    TransactionCode = "17Z";
                                    break;

                                case "OTH":
                                case "EMP":
                                    EntityType = "IND";
                                    TransactionCode = "17Y";
                                    break;
                            }
                            // Records from this pass use line "SA14E". The TranID joins "SA14-ER"
                            // with the expenditure id, and the memo takes the expenditure's
                            // description.
                            formType = "SA14E";
                            TranID = "SA14-ER" + ((Int32)SqlExpenditure.ExpenditureId.Data).ToString();
                            OffsetDate = (DateTime)SqlExpenditure.ExpenditureDate.Data;
                            OffsetAmount = -((Decimal)SqlExpenditure.Amount.Data);    //The offsetting amount is a positive number
                            OffsetMemo = (String)SqlExpenditure.Description.Text;
                            strcity = SqlExpenditure.sqlinvoice.sqlpayee.City.Text;
                            strstate = SqlExpenditure.sqlinvoice.sqlpayee.State.Text;
                            Get_Contributions_CreateRecord();
                        }
                    }
                }
            }//For
        }

        /// <summary>
        /// Emits line "SA15" records for other receipts. It uses the same per-payer,
        /// pre/post-election running totals as Get_Offsets, keyed by PayerId, with the same
        /// reliance on rows being grouped by payer.
        /// </summary>
        public void Get_Other()
        {

            Int32 intOldPayee = 0;
            AggregateAmount = 0;
            this.FecReport.SetProgress_Current("Receipt Totals", ((DataTable)(SqlReceipt.dtable)).Rows.Count);
            for (Int32 i = 0; i < ((DataTable)(SqlReceipt.dtable)).Rows.Count; i++)
            {
                this.FecReport.GetProgress_Current();
                SqlReceipt.GetData(i);
                EntityType = "";
                if (intOldPayee == (Int32)SqlReceipt.PayerId.Data)
                {
                    if ((DateTime)SqlReceipt.Date.Data <= dtElection )
                    {
                        PreAggregateAmount = PreAggregateAmount + (Decimal)SqlReceipt.Amount.Data;
                        AggregateAmount = PreAggregateAmount;
                    }
                    else if ((DateTime)SqlReceipt.Date.Data > dtElection)
                    {
                        PostAggregateAmount = PostAggregateAmount + (Decimal)SqlReceipt.Amount.Data;
                        AggregateAmount = PostAggregateAmount;
                    }
                }
                else if ((DateTime)SqlReceipt.Date.Data <= dtElection )
                {
                    PreAggregateAmount = (Decimal)SqlReceipt.Amount.Data;
                    AggregateAmount = PreAggregateAmount;
                }
                else if ((DateTime)SqlReceipt.Date.Data > dtElection )
                {
                    PostAggregateAmount = (Decimal)SqlReceipt.Amount.Data;
                    AggregateAmount = PostAggregateAmount;
                }
                intOldPayee = (Int32)SqlReceipt.PayerId.Data;
                if ((DateTime)SqlReceipt.Date.Data >= (DateTime)SqlDisc.PeriodStartDate.Data)
                {
                    // A receipt is emitted when its payer's running total on its side of the
                    // election date reaches 200, or when ForceDisclosureReport is set. For
                    // example, receipts of 150 and 60 from one payer give 210, so the second is
                    // emitted.
                    if ((AggregateAmount >= 200)
                        || (Boolean)SqlReceipt.ForceDisclosureReport.Data)
                    {
                        formType = "SA15";
                        TranID = "SA15-RC" + ((Int32)SqlReceipt.ReceiptId.Data).ToString();
                        strcity = SqlReceipt.sqlpayer.sqlzipcode.City.Text;
                        strstate = SqlReceipt.sqlpayer.sqlzipcode.State.Text;
                        // A non-empty company name marks the payer as an organization; otherwise
                        // the payer is treated as an individual.
                        if ((String)SqlReceipt.sqlpayer.CompanyName.Text != "")
                        {
                            EntityType = "ORG";
                        }
                        else
                        {
                            EntityType = "IND";
                        }
                        Get_Contributions_CreateRecord();
                    }
                }
            }
        }

        /// <summary>
        /// Emits one "SA12" record for each transfer in dated on or after the period start. It then
        /// emits detail records for the contributions linked to that transfer, numbered through a
        /// counter shared with Get_TransfersFromOtherCommittees_Detail.
        /// </summary>
        public void Get_TransfersFromOtherCommittees()
        {
            // Writes the current source location to the console on every call.
            var strTemp = ExtCore_Debug.GetSourceLoc();
            Console.WriteLine(strTemp);
            Int32 intOldTransferer = 0, intCount;

            AggregateAmount = 0;
            AggregateAmountTransferer = 0;
            this.FecReport.SetProgress_Current("Transfers In", ((DataTable)(SqlTransferIn.dtable)).Rows.Count);
            for (Int32 i = 0; i < ((DataTable)(SqlTransferIn.dtable)).Rows.Count; i++)
            {
                this.FecReport.GetProgress_Current();
                SqlTransferIn.GetData(i);
                if ((DateTime)SqlTransferIn.TransferDate.Data >= (DateTime)SqlDisc.PeriodStartDate.Data)
                {
                    // The counter restarts for each transfer, so detail TranIDs under every
                    // transfer are numbered from 1.
                    intCount = 0;
                    // The running total per transferer counts only in-period rows and resets when
                    // TransfererId changes from the previous in-period row.
                    if (intOldTransferer == (Int32)SqlTransferIn.sqltransferer.TransfererId.Data)
                    {
                        AggregateAmountTransferer = (Decimal)AggregateAmountTransferer + (Decimal)SqlTransferIn.Amount.Data;
                    }
                    else
                    {
                        AggregateAmountTransferer = (Decimal)SqlTransferIn.Amount.Data;
                    }
                    intOldTransferer = (Int32)SqlTransferIn.sqltransferer.TransfererId.Data;
                    TransfererName = BuildName_Transferer();
                    formType = "SA12"; //***Sch_A
                    TranID = "SA12-TI" + ((Int32)SqlTransferIn.TransferInId.Data).ToString();
                    // The entity type comes straight from the transferer's entity type code, not
                    // from a mapping table like the one used for contributions.
                    EntityType = (String)SqlTransferIn.sqltransferer.sqlEntitytype.EntityTypeCode.Text;
                    TransactionCode = "18G";
                    // boolTransferer is true for the transfer's own record and is set to false by
                    // the detail method, so record building can tell the two kinds apart.
                    boolTransferer = true;
                    Get_Contributions_CreateRecord();
                    // The lookup finds contributions whose transfer-in key matches this transfer.
                    // When none match, the loop body never runs and only the transfer record is
                    // produced. Each match repositions SqlContribution on that row.
                    foreach (DataRowView dr in FecReport.ContributionsByTransferInId.FindRows(SqlTransferIn.TransferInId.Data))
                    {
                        SqlContribution.GetData(dr.Row);
                        // The detail test uses the contribution's cycle aggregate, not a total
                        // built in this loop.
                        AggregateAmount = SqlContribution.Disclosure_CycleAggregate.Data;
                        Get_TransfersFromOtherCommittees_Detail(ref intCount);
                    }
                }
            } //Next TransferIn
        }

        ///<param name="intCount"></param>
        public void Get_TransfersFromOtherCommittees_Detail(ref Int32 intCount)
        {

            // Maps the contributor type to an entity type. Types 20, 4 and 7 all become "CCM". An
            // unlisted type falls back to "IND" instead of producing a warning.
            switch (SqlContribution.sqlvoter.ContributorTypeId.Data)
            {
                case 1:
                case 5:
                    EntityType = "IND";
                    break;

                case 6:
                    EntityType = "CAN";
                    break;

                case 8:
                    EntityType = "PAC";
                    break;

                case 20:
                case 4:
                    EntityType = "CCM";
                    break;

                case 7:
                    EntityType = "CCM";
                    break;

                case 2:
                    EntityType = "ORG";
                    break;

                default:
                    EntityType = "IND";
                    break;
            }
            // The counter advances for every linked contribution, including ones not itemized, so
            // suffixes can skip numbers. For example, if the second contribution is below the
            // level, the next itemized one gets "-3".
            intCount = intCount + 1;
            // Itemized when the cycle aggregate is strictly above the level or itemization is
            // forced. The TranID appends the counter, giving for example "SA12-TI77-2" for the
            // second contribution under transfer 77.
            if ((Decimal)AggregateAmount > (Decimal)SqlDisc.FECContributionItemizedLevel.Data || (Boolean)SqlContribution.ForceItemization.Data)
            {
                formType = "SA12"; //***Sch_A
                TranID = "SA12-TI" + ((Int32)SqlTransferIn.TransferInId.Data).ToString() + "-" + intCount.ToString();
                TransactionCode = "18G";
                boolTransferer = false;
                Get_Contributions_CreateRecord();
            }
        }

        #endregion Methods
    }
}
