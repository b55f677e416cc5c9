/*
 * Builds the itemized receipt rows for a Schedule A report panel from several FECData tables:
 * partnership contributions, memo expenditures, loans, expenditure refunds, other receipts and
 * transfers in. Each Get_ method walks its source table and skips rows dated before dtBeginning.
 * It keeps a running aggregate and compares it with formCompact.FECContributionItemizedLevel.
 * Before each call to Get_Contributions_CreateRecord it sets the members formTypex, TranID,
 * EntityType and, in some methods, TransactionCode. Progress and data warnings go to
 * formDisclosure, and FECData.PerformanceMode switches the partnership and transfer-in methods
 * between indexed DataView lookups and full table scans.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using ExtCore;
using System.Runtime.InteropServices;
using System.Linq;
using TrlCore;


namespace TrlDeskNet
{
    public partial class TrlDesk_GridPanel_Fec_FM3_Sch_A : TrlDesk_GridPanel_Fec
    {
        /// <summary>
        /// Loads the contributions whose partner id matches intId into sqlcontribution_Partnership,
        /// then emits one record per qualifying row. It leaves formTypex set to "PARTNERSHIP" even
        /// when no row qualifies.
        /// </summary>
        public void Get_Contributions_Partnership(int intId)
        {
            // Contributor type ids tested in the switch below; the other handled types (4, 6, 7
            // and 20) are written there as literals.
            const int INDIVIDUALS_CLASS = 1;
            const int ORGANIZATIONS_CLASS = 3;
            const int PC = 5;
            const int PAC_CLASS = 8;

            // The partnership table is prepared lazily on first use and reused afterwards, so it
            // must be cleared before every load.
            if (sqlcontribution_Partnership == null)
                PrepareTable_PartnershipContributions();

            sqlcontribution_Partnership.SqlClear();

            // Both branches fill the same table and keep only contributions whose CommitteeId is
            // at most 1. The performance path copies rows from data already in memory, while the
            // other path runs a query.
            if (FECData.PerformanceMode)
            {
                // Uses the prebuilt DataView index keyed on partner id, so only the matching rows
                // are visited instead of the whole contribution table.
                DataRowView[] rows = FECData.ContributionsByPartnerCtrId.FindRows(intId);

                for (int i = 0; i < rows.Length; i++)
                {
                    DataRowView row = rows[i];
                    DataRow dr = row.Row;

                    if (FECData.sqlcontribution.CommitteeId.GetData(dr) > 1) // skip any contributions that are allocated to other committees
                        continue;

                    // Copies each column from the source row into the partnership table's current
                    // record. A column added to the partnership table but not listed here stays
                    // unset on this path.
                    sqlcontribution_Partnership.sqlvoter.ContactId.CopyData(FECData.sqlcontribution.sqlvoter.ContactId, dr);
                    sqlcontribution_Partnership.sqlvoter.ContributorTypeId.CopyData(FECData.sqlcontribution.sqlvoter.ContributorTypeId, dr);
                    sqlcontribution_Partnership.sqlvoter.Employer.CopyText(FECData.sqlcontribution.sqlvoter.Employer, dr);
                    sqlcontribution_Partnership.sqlvoter.Occupation.CopyText(FECData.sqlcontribution.sqlvoter.Occupation, dr);
                    sqlcontribution_Partnership.sqlvoter.FirstName.CopyText(FECData.sqlcontribution.sqlvoter.FirstName, dr);
                    sqlcontribution_Partnership.sqlvoter.LastName.CopyText(FECData.sqlcontribution.sqlvoter.LastName, dr);
                    sqlcontribution_Partnership.sqlvoter.Suffix.CopyText(FECData.sqlcontribution.sqlvoter.Suffix, dr);
                    sqlcontribution_Partnership.sqlvoter.Title.CopyText(FECData.sqlcontribution.sqlvoter.Title, dr);
                    sqlcontribution_Partnership.sqlvoter.EntityFilerId.CopyText(FECData.sqlcontribution.sqlvoter.EntityFilerId, dr);
                    sqlcontribution_Partnership.sqlvoter.CandidateXid.CopyData(FECData.sqlcontribution.sqlvoter.CandidateXid, dr);
                    sqlcontribution_Partnership.sqlvoter.MiddleName.CopyText(FECData.sqlcontribution.sqlvoter.MiddleName, dr);
                    sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street.CopyText(FECData.sqlcontribution.sqlvoter.sqladdressHome.Street, dr);
                    sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street2.CopyText(FECData.sqlcontribution.sqlvoter.sqladdressHome.Street2, dr);
                    sqlcontribution_Partnership.sqlvoter.sqladdressHome.Street3.CopyText(FECData.sqlcontribution.sqlvoter.sqladdressHome.Street3, dr);
                    sqlcontribution_Partnership.sqlvoter.sqladdressHome.City.CopyText(FECData.sqlcontribution.sqlvoter.sqladdressHome.City, dr);
                    sqlcontribution_Partnership.sqlvoter.sqladdressHome.State.CopyText(FECData.sqlcontribution.sqlvoter.sqladdressHome.State, dr);
                    sqlcontribution_Partnership.sqlvoter.sqladdressHome.ZipCode.CopyText(FECData.sqlcontribution.sqlvoter.sqladdressHome.ZipCode, dr);
                    sqlcontribution_Partnership.Amount.CopyData(FECData.sqlcontribution.Amount, dr);
                    sqlcontribution_Partnership.AmountAfterRefunds.CopyData(FECData.sqlcontribution.AmountAfterRefunds, dr);
                    sqlcontribution_Partnership.CandidateXId.CopyData(FECData.sqlcontribution.CandidateXId, dr);
                    sqlcontribution_Partnership.CheckNumber.CopyText(FECData.sqlcontribution.CheckNumber, dr);
                    sqlcontribution_Partnership.CommitteeId.CopyData(FECData.sqlcontribution.CommitteeId, dr);
                    sqlcontribution_Partnership.ContributionDate.CopyData(FECData.sqlcontribution.ContributionDate, dr);
                    sqlcontribution_Partnership.ContributionId.CopyData(FECData.sqlcontribution.ContributionId, dr);
                    sqlcontribution_Partnership.ElectionId.CopyData(FECData.sqlcontribution.ElectionId, dr);
                    sqlcontribution_Partnership.ForceItemization.CopyData(FECData.sqlcontribution.ForceItemization, dr);
                    sqlcontribution_Partnership.MemoText.CopyText(FECData.sqlcontribution.MemoText, dr);
                    sqlcontribution_Partnership.NonMonetaryDescription.CopyText(FECData.sqlcontribution.NonMonetaryDescription, dr);
                    sqlcontribution_Partnership.PartnerCtrId.CopyData(FECData.sqlcontribution.PartnerCtrId, dr);
                    sqlcontribution_Partnership.PartnerCtrPercentage.CopyData(FECData.sqlcontribution.PartnerCtrPercentage, dr);
                    sqlcontribution_Partnership.PaymentMethodId.CopyData(FECData.sqlcontribution.PaymentMethodId, dr);
                    sqlcontribution_Partnership.ContactId.CopyData(FECData.sqlcontribution.ContactId, dr);
                    sqlcontribution_Partnership.Reattributed.CopyData(FECData.sqlcontribution.Reattributed, dr);
                    sqlcontribution_Partnership.Redesignated.CopyData(FECData.sqlcontribution.Redesignated, dr);
                    sqlcontribution_Partnership.sqlelection.ElectionFECCode.CopyText(FECData.sqlcontribution.sqlelection.ElectionFECCode, dr);
                    sqlcontribution_Partnership.sqlelection.ElectionName.CopyText(FECData.sqlcontribution.sqlelection.ElectionName, dr);
                    sqlcontribution_Partnership.sqlelection.IsRecountCycleFund.CopyData(FECData.sqlcontribution.sqlelection.IsRecountCycleFund, dr);

                    // Appends the values just copied as a new row, so the loop below sees exactly
                    // one row per accepted contribution.
                    sqlcontribution_Partnership.CreateDataRow();

                }
            }
            else
            {
                // The query path builds its filter from intId and then ANDs on CommitteeId <= 1,
                // which matches the skip rule of the in-memory path.
                sqlcontribution_Partnership.strWhere = "CL011198 = " + intId.ToString();
                sqlcontribution_Partnership.strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, sqlcontribution_Partnership.strWhere, sqlcontribution_Partnership.CommitteeId, "<=", 1);

                sqlcontribution_Partnership.SqlLoad(null);
            }

            formTypex = "PARTNERSHIP";
            if (sqlcontribution_Partnership.dtable.Rows.Count > 0)
            {
                for (int i = 0; i < sqlcontribution_Partnership.dtable.Rows.Count; i++)
                {
                    sqlcontribution_Partnership.GetData(i);

                    EntityType = "";

                    // Runs for every loaded row, ahead of the date filter, so rows before
                    // dtBeginning still pass through FindAggregate_Partnership.
                    if (FECData.PerformanceMode == false)
                        FindAggregate_Partnership();

                    // Only the date part is compared, so a contribution made at any time on the
                    // dtBeginning day is kept.
                    if (sqlcontribution_Partnership.ContributionDate.Data.Date < dtBeginning)
                        continue;

                    // Each case chooses the entity type and the TranID prefix and appends the
                    // contribution id; for example, contribution 42 from an individual gets
                    // "SA11Ai-CN42".
                    switch (sqlcontribution_Partnership.sqlvoter.ContributorTypeId.Data)
                    {
                        case INDIVIDUALS_CLASS: // Individuals
                        case PC: // Personal Contribution not included within Campaign Contributions
                            formTypex = "PARTNERSHIP";
                            EntityType = "IND";
                            TranID = "SA11Ai-CN" + sqlcontribution_Partnership.ContributionId.Data.ToString();

                            // AggregateAmount_Partnership is swapped for the per-partner aggregate
                            // only while this record is built and is restored afterwards, so the
                            // value held across loop iterations is not disturbed.
                            decimal flastaggregate = AggregateAmount_Partnership;
                            AggregateAmount_Partnership = FindAggregate_Partner(sqlcontribution_Partnership.ContactId.Data, sqlcontribution_Partnership.ContributionId.Data);

                            // Individuals and type 5 are itemized only above the itemization level
                            // or when forced; the other handled types below always create a
                            // record.
                            if (AggregateAmount_Partnership > formCompact.FECContributionItemizedLevel || sqlcontribution_Partnership.ForceItemization.Data)
                                Get_Contributions_CreateRecord();

                            AggregateAmount_Partnership = flastaggregate;
                            break;
                        case ORGANIZATIONS_CLASS: // Organizations
                            formTypex = "PARTNERSHIP";
                            EntityType = "ORG";
                            TranID = "SA11Ai-CN" + sqlcontribution_Partnership.ContributionId.Data.ToString();

                            flastaggregate = AggregateAmount_Partnership;
                            AggregateAmount_Partnership = FindAggregate_Partner(sqlcontribution_Partnership.ContactId.Data, sqlcontribution_Partnership.ContributionId.Data);

                            Get_Contributions_CreateRecord();
                            AggregateAmount_Partnership = flastaggregate;
                            break;
                        case 6:  // CANDIDATES
                            formTypex = "PARTNERSHIP";
                            EntityType = "CAN";
                            TranID = "SA11D-CN" + sqlcontribution_Partnership.ContributionId.Data.ToString();

                            flastaggregate = AggregateAmount_Partnership;
                            AggregateAmount_Partnership = FindAggregate_Partner(sqlcontribution_Partnership.ContactId.Data, sqlcontribution_Partnership.ContributionId.Data);

                            Get_Contributions_CreateRecord();
                            AggregateAmount_Partnership = flastaggregate;
                            break;
                        case  PAC_CLASS: // POLITICAL ACTION COMMITTEES
                            formTypex = "PARTNERSHIP";
                            EntityType = "PAC";
                            TranID = "SA11C-CN" + sqlcontribution_Partnership.ContributionId.Data.ToString();

                            flastaggregate = AggregateAmount_Partnership;
                            AggregateAmount_Partnership = FindAggregate_Partner(sqlcontribution_Partnership.ContactId.Data, sqlcontribution_Partnership.ContributionId.Data);

                            Get_Contributions_CreateRecord();
                            AggregateAmount_Partnership = flastaggregate;
                            break;
                        case 20: // Committees
                            formTypex = "PARTNERSHIP";
                            EntityType = "COM";
                            TranID = "SA11C-CN" + sqlcontribution_Partnership.ContributionId.Data.ToString();

                            flastaggregate = AggregateAmount_Partnership;
                            AggregateAmount_Partnership = FindAggregate_Partner(sqlcontribution_Partnership.ContactId.Data, sqlcontribution_Partnership.ContributionId.Data);

                            Get_Contributions_CreateRecord();
                            AggregateAmount_Partnership = flastaggregate;
                            break;
                        case 4: // COORDINATED COMMITTEES
                            formTypex = "PARTNERSHIP";
                            EntityType = "CCM";
                            TranID = "SA11C-CN" + sqlcontribution_Partnership.ContributionId.Data.ToString();

                            flastaggregate = AggregateAmount_Partnership;
                            AggregateAmount_Partnership = FindAggregate_Partner(sqlcontribution_Partnership.ContactId.Data, sqlcontribution_Partnership.ContributionId.Data);

                            Get_Contributions_CreateRecord();
                            AggregateAmount_Partnership = flastaggregate;
                            break;
                        // Type 7 uses the "SA11B" prefix but reports the entity type as "CCM".
                        case 7: // PC3
                            formTypex = "PARTNERSHIP";
                            EntityType = "CCM";
                            TranID = "SA11B-CN" + sqlcontribution_Partnership.ContributionId.Data.ToString();

                            flastaggregate = AggregateAmount_Partnership;
                            AggregateAmount_Partnership = FindAggregate_Partner(sqlcontribution_Partnership.ContactId.Data, sqlcontribution_Partnership.ContributionId.Data);

                            Get_Contributions_CreateRecord();
                            AggregateAmount_Partnership = flastaggregate;
                            break;

                        // An unrecognised contributor type only raises a warning that points at
                        // the voter, and no record is created.
                        default:
                            formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Error: Contributor type ID not set. Please verify voter.", sqlcontribution_Partnership.sqlvoter);
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// Emits "UNPAIDREIMBURSMENT" records for memo-flagged expenditures above the itemization
        /// level, or whose payee has contributor type 6. Each record is tied to a row index found
        /// through the payee's contributions.
        /// </summary>
        public void Get_Expenditures()
        {
            // These locals persist across expenditures. intLastSequence and intpresequence number
            // successive expenditures that attach after the same backward offset row.
            int intLastExpenditureId = 0;
            int intLastSequence = 0;
            int intpresequence = 1;
            AggregateAmount = 0;
            AggregateAmountExpenditure = 0;
            
            formDisclosure.SetProgress_Current("Expenditures", FECData.sqlexpenditure.dtable.Rows.Count);

            for (int introw=0;introw<FECData.sqlexpenditure.dtable.Rows.Count;introw++)
            {
                AggregateAmountForThisExpenditure = 0;
                formDisclosure.GetProgress_Current();

                FECData.sqlexpenditure.GetData(introw);

                // Together with the next test, only rows with FECMemoFlag set and
                // PreventScheduleAItemization cleared go on.
                if (FECData.sqlexpenditure.FECMemoFlag.Data && FECData.sqlexpenditure.PreventScheduleAItemization.Data)
                    continue;

                if (FECData.sqlexpenditure.FECMemoFlag.Data == false)
                {
                    continue;
                }

                if (FECData.sqlexpenditure.sqlinvoice.FinalAmount.Data != FECData.sqlexpenditure.sqlinvoice.BalanceAtPeriodEnd.Data)  // only checks, not payments with creditor that are not final
                    continue;

                // Expenditures dated before the reporting period are dropped after their memo and
                // invoice checks.
                if (FECData.sqlexpenditure.ExpenditureDate.Data < dtBeginning)
                    continue;

                // find the aggregate expenditure 
                FindAggregate_Expenditure(ref intLastExpenditureId);
                // This starting value is used for the payee's check below when no earlier dated
                // offset is found.
                AggregateAmountForThisExpenditure = AggregateAmountExpenditure;

                // Resets the state that FindAggregate works from, so each expenditure's scan of
                // contributions starts fresh.
                LastvoterId =0;
                AggregateAmount = 0;

                int intIndexAggregateOffsetForward = -1;
                int intIndexAggregateOffsetBackward = -1;

                bool boolConstructRecord = false;

                // The threshold test is strictly greater, so an aggregate exactly equal to the
                // itemization level does not by itself build a record.
                if(AggregateAmountExpenditure > formCompact.FECContributionItemizedLevel)
                {
                    boolConstructRecord = true;
                }

                if (FECData.sqlexpenditure.sqlinvoice.sqlpayee.sqlvoter.ContributorTypeId.Data == 6)
                    boolConstructRecord = true;

                // Find either already used offsets, or offsets between dates.
                // If used and offset later than this expenditure, then add amount to thisexpenditures as memo
                // If used and offset previous then use the transaction id to set search index for further offsets.

                if (FECData.sqlcontribution.dtable.Rows.Count>0)
                {
                    // Scans every contribution row for each expenditure, so the cost grows with
                    // expenditures times contributions.
                    for (int i=0;i<FECData.sqlcontribution.dtable.Rows.Count;i++)
                    {
                        FECData.sqlcontribution.GetData(i);

                        // Matches the expenditure's payee voter id against the contribution's
                        // contact id.
                        if (FECData.sqlexpenditure.sqlinvoice.sqlpayee.VoterId.Data != FECData.sqlcontribution.ContactId.Data) // not for this person
                            continue;

                        FindAggregate();                            // this test needs to identify MOST recent use of offset

                        // see whether the offsets are before or after this expenditure date

                        if (FECData.sqlcontribution.ContributionDate.Data.Date <= FECData.sqlexpenditure.ExpenditureDate.Data)           // standard offsets
                        {
                            // For a contribution on or before the expenditure date, the
                            // contribution aggregate is added to the expenditure aggregate. Each
                            // matching earlier row overwrites this sum, so the last one scanned
                            // wins.
                            AggregateAmountForThisExpenditure = AggregateAmount + AggregateAmountExpenditure;

                            if (FECData.sqlexpenditure.sqlinvoice.sqlpayee.sqlvoter.ContributorTypeId.Data == 6)
                                boolConstructRecord = true;

                            if(AggregateAmountForThisExpenditure > formCompact.FECContributionItemizedLevel)
                            {
                                boolConstructRecord = true;
                            }

                        }

                        // FindTheRow with contact and contribution ids returns -1 when the
                        // contribution is not in the grid, and then the offset bookkeeping below
                        // is skipped.
                        int intIndexOffset = FindTheRow(FECData.sqlcontribution.ContactId.Data, FECData.sqlcontribution.ContributionId.Data);

                        if (intIndexOffset != -1)
                        {
                            // FORWARD OFFSETS?
                            if (FECData.sqlcontribution.ContributionDate.Data.Date > FECData.sqlexpenditure.ExpenditureDate.Data)
                            {
                                // A later-dated offset adds this expenditure's amount to sqlscha's
                                // AggregateAmount, but only once the record has already been
                                // chosen for building.
                                if (boolConstructRecord)
                                    sqlscha.AggregateAmount.Data += FECData.sqlexpenditure.Amount.Data;

                                // Keeps the first later offset found in table order, while the
                                // backward index below keeps the last earlier one.
                                if (intIndexAggregateOffsetForward == -1)
                                {
                                    intIndexAggregateOffsetForward = intIndexOffset;
                                }
                            }
                            else
                            {
                                intIndexAggregateOffsetBackward = intIndexOffset;
                            }
                        }
                    }
                }
                else
                {
                    // Without any contribution rows the decision rests only on the expenditure's
                    // own aggregate.
                    AggregateAmountForThisExpenditure = AggregateAmountExpenditure;
                    if (AggregateAmountForThisExpenditure > formCompact.FECContributionItemizedLevel)
                        boolConstructRecord = true;
                }

                if (boolConstructRecord==false)
                    continue;

                // The form type and TranID are set only for records that will be built; for
                // example, expenditure 15 gets "SA11Ai-EX15".
                formTypex = "UNPAIDREIMBURSMENT";

                TranID = "SA11Ai-EX" + FECData.sqlexpenditure.ExpenditureId.Data.ToString();

                // When no offset row was found, the payee's last and first name locate a row
                // instead, and that index is passed on unchecked.
                if (intIndexAggregateOffsetForward == -1 && intIndexAggregateOffsetBackward == -1)
                {
					// not found
					int intCandidateXIDRow = FindTheRow(FECData.sqlexpenditure.sqlinvoice.sqlpayee.sqlvoter.LastName.Text, FECData.sqlexpenditure.sqlinvoice.sqlpayee.sqlvoter.FirstName.Text);
                    ActionNew(intCandidateXIDRow);
                }
                else
                {
                    // A later offset takes precedence over an earlier one.
                    if(intIndexAggregateOffsetForward >-1)
                        ActionNew(intIndexAggregateOffsetForward);
                    else
                    {
                        // Consecutive expenditures tied to the same backward row get increasing
                        // positions after it. With backward index 10 twice in a row, the first
                        // passes 11 and the second 12, and a different index resets the count to
                        // 1.
                        if (intLastSequence == intIndexAggregateOffsetBackward)
                            intpresequence += 1;
                        else
                        {
                            intpresequence = 1;
                            intLastSequence = intIndexAggregateOffsetBackward;
                        }
                        ActionNew(intIndexAggregateOffsetBackward + intpresequence); // return data of the matching payee
                    }
                }
            }
        }

        /// <summary>
        /// Emits SA13a or SA13b loan records for loans dated within dtBeginning and
        /// FECData.dtEndingPeriod, both ends inclusive.
        /// </summary>
        public void Get_Loans()
        {
            int intLastLoanId = 0;
            AggregateAmount = 0;

            if (FECData.sqlloan.dtable.Rows.Count > 0)
            {
                formDisclosure.SetProgress_Current("Loan Totals", FECData.sqlloan.dtable.Rows.Count);

                for (int i = 0; i < FECData.sqlloan.dtable.Rows.Count; i++)
                {
                    formDisclosure.GetProgress_Current();

                    FECData.sqlloan.GetData(i);

                    // Out-of-period loans are skipped before aggregation, so they never add to a
                    // loan's running total.
                    if (FECData.sqlloan.Date.Data < dtBeginning || FECData.sqlloan.Date.Data > FECData.dtEndingPeriod)
                        continue;

                    // City and state come from the lender's zip code record and are kept in
                    // members for the record builder.
                    strCity = FECData.sqlloan.sqllender.sqlzipcode.City.Text;
                    strState = FECData.sqlloan.sqllender.sqlzipcode.State.Text;

                    // Only non-memo rows change the aggregate. Rows with the same LoanId add up
                    // only while they are adjacent; for example, loan 5 with amounts 100 and then
                    // 50 gives 100 and then 150, and loan 6 restarts the total at its own amount.
                    if (FECData.sqlloan.FECMemoFlag.Data == false)
                    {
                        if (intLastLoanId == FECData.sqlloan.LoanId.Data)
                            AggregateAmount += FECData.sqlloan.Amount.Data;
                        else
                            AggregateAmount = FECData.sqlloan.Amount.Data;

                        intLastLoanId = FECData.sqlloan.LoanId.Data;
                    }

                    // Creditor type codes map to a form type and entity type, with "OTH" and "EMP"
                    // reported as individuals and "ICV" and "UCV" as organizations.
                    switch(FECData.sqlloan.sqllender.CreditorTypeCode.Text)
                    {
                        case "CAN":
                            formTypex = "SA13a";
                            TranID = "SA13a-LN" + FECData.sqlloan.LoanId.Data.ToString();
                            EntityType = "CAN";
                            break;
                        case "OTH":
                        case "EMP":
                            formTypex = "SA13b";
                            TranID = "SA13b-LN" + FECData.sqlloan.LoanId.Data.ToString();
                            EntityType = "IND";
                            break;
                        case "ICV":
                        case "UCV":
                            formTypex = "SA13b";
                            TranID = "SA13b-LN" + FECData.sqlloan.LoanId.Data.ToString();
                            EntityType = "ORG";
                            break;
                        // On an unknown code only a warning is added; formTypex, TranID and
                        // EntityType keep their previous values.
                        default:
                            formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Error: Loan Creditor type ID not set\nPlease verify Loan id. " + FECData.sqlloan.LoanId.Data.ToString(), FECData.sqlloan.sqllender);
                            break;
                    }
                    // Called for every in-period loan whatever its aggregate, including the
                    // warning case above.
                    Get_Contributions_CreateRecord();
                }
            }
        }


        /// <summary>
        /// Emits SA14 records for expenditure refunds once a payee's running refund total, counted
        /// over adjacent rows, exceeds the itemization level.
        /// </summary>
        public void Get_Offsets()
        {
            int intLastExpenditureId = 0;
            AggregateAmount = 0;

            formDisclosure.SetProgress_Current("Expenditure Refund", FECData.sqlexpenditurerefund.dtable.Rows.Count);

            for (int i = 0; i < FECData.sqlexpenditurerefund.dtable.Rows.Count; i++)
            {
                formDisclosure.GetProgress_Current();

                FECData.sqlexpenditurerefund.GetData(i);
                EntityType = "";
                // The memo builder is cleared for each refund and is replaced below for credit
                // card refunds, so no memo text carries over to the next row.
                creditCardMemoStringBuilder.Clear();

                // The aggregate is updated before the date test, so refunds from before
                // dtBeginning still count toward the total of later refunds from the same payee in
                // adjacent rows.
                if (intLastExpenditureId == FECData.sqlexpenditurerefund.PayeeId.Data)
                    AggregateAmount += FECData.sqlexpenditurerefund.Amount.Data;
                else
                    AggregateAmount = FECData.sqlexpenditurerefund.Amount.Data;

                intLastExpenditureId = FECData.sqlexpenditurerefund.PayeeId.Data;

                if(FECData.sqlexpenditurerefund.CreditCardRefundExpenditure.Data)
                {
                    creditCardMemoStringBuilder = new StringBuilder("MEMO: Credit Card Refund");
                }

                if (FECData.sqlexpenditurerefund.Date.Data >= dtBeginning)
                {
                    if (AggregateAmount > formCompact.FECContributionItemizedLevel)
                    {
                        formTypex = "SA14";

                        // The candidate lookup returns 0 when not found, which only adds a
                        // warning; the record is still built.
                        if(FECData.sqlexpenditurerefund.sqlinvoice.CandidateXId.Data>0)
                        {
                            int row = FECData.sqlcandidate.FindCandidatebyID_ReturnZeroOnNotFound(FECData.sqlexpenditurerefund.sqlinvoice.CandidateXId.Data);
                            if (row == 0)
                                formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Candidate ID not correct for Invoice number " + FECData.sqlexpenditurerefund.InvoiceId.Data.ToString());
                        }

                        // Candidate and committee-type payees get transaction code 17Z, and
                        // individuals and organizations get 17Y. A code not listed leaves
                        // EntityType empty and TransactionCode as last assigned.
                        switch (FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.EntityTypeCode.Text)
                        {
                            case "CAN":  // candidate

                                EntityType = "CAN";
                                TransactionCode = "17Z";
                                break;
                            case "CCM":  // CCM
                                EntityType = "CCM";
                                TransactionCode = "17Z";
                                break;
                            case "COM":  // committee
                                EntityType = "COM";
                                TransactionCode = "17Z";
                                break;
                            case "IND":  // individual
                                EntityType = "IND";
                                TransactionCode = "17Y";
                                break;
                            case "ORG":  // organization
                                EntityType = "ORG";
                                TransactionCode = "17Y";
                                break;
                            case "PAC":  // PAC
                                EntityType = "PAC";
                                TransactionCode = "17Z";
                                break;
                            case "PTY":  // party committee
                                EntityType = "PTY";
                                TransactionCode = "17Z";
                                break;
                        }
                        TranID = "SA14-ER" + FECData.sqlexpenditurerefund.RefundId.Data.ToString();

                        // Each blank address field adds its own warning. Whitespace-only values
                        // count as blank because of the Trim, and the record is still created.
                        if (FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.Street.Text.Trim() == "")
                            formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Missing required payee's (Street Line 1)", FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee);
                        if (FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.City.Text.Trim() == "")
                            formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Missing required payee's (City)", FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee);
                        if (FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.State.Text.Trim() == "")
                            formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Missing required payee's (State)", FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee);
                        if (FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee.ZipCode.Text.Trim() == "")
                            formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Missing required payee's (Zipcode)", FECData.sqlexpenditurerefund.sqlinvoice.sqlpayee);

                        Get_Contributions_CreateRecord();
                    }
                }
            }
        }


        /// <summary>
        /// Emits SA14 or SA15 records for other receipts whose running total per payer exceeds the
        /// itemization level, or which are forced into disclosure.
        /// </summary>
        public void Get_Other()
        {
            int intLastExpenditureId = 0;
            // Writes the source location to the console on entry and again on exit.
            Console.WriteLine(ExtCore_Debug.GetSourceLoc());
            AggregateAmount = 0;

            formDisclosure.SetProgress_Current("Receipts", FECData.sqlreceipt.dtable.Rows.Count);

            for (int i = 0; i < FECData.sqlreceipt.dtable.Rows.Count; i++)
            {
                formDisclosure.GetProgress_Current();

                FECData.sqlreceipt.GetData(i);
                EntityType = "";

                // Like the refunds, the running total per payer is built before the date test and
                // only across adjacent rows with the same PayerId.
                if (intLastExpenditureId == FECData.sqlreceipt.PayerId.Data)
                    AggregateAmount += FECData.sqlreceipt.Amount.Data;
                else
                    AggregateAmount = FECData.sqlreceipt.Amount.Data;

                intLastExpenditureId = FECData.sqlreceipt.PayerId.Data;

                if (FECData.sqlreceipt.Date.Data >= dtBeginning)
                {
                    // ForceDisclosureReport itemizes a receipt regardless of its aggregate.
                    if (AggregateAmount > formCompact.FECContributionItemizedLevel || FECData.sqlreceipt.ForceDisclosureReport.Data)
                    {
                        // Receipt type 4 goes to SA14, and every other type goes to SA15 with the
                        // matching TranID prefix.
                        if (FECData.sqlreceipt.ReceiptTypeId.Data == 4)
                        {
                            formTypex = "SA14";
                            TranID = "SA14-RC" + FECData.sqlreceipt.ReceiptId.Data.ToString();
                        }
                        else
                        {
                            formTypex = "SA15";
                            TranID = "SA15-RC" + FECData.sqlreceipt.ReceiptId.Data.ToString();
                        }
                        strCity = FECData.sqlreceipt.sqlpayer.sqlzipcode.City.Text;
                        strState = FECData.sqlreceipt.sqlpayer.sqlzipcode.State.Text;

                        // Any non-empty company name marks the payer as an organization; otherwise
                        // it is reported as an individual.
                        if (FECData.sqlreceipt.sqlpayer.CompanyName.Text != "")
                            EntityType = "ORG";
                        else
                            EntityType = "IND";

                        Get_Contributions_CreateRecord();
                    }
                }
            }
            Console.WriteLine(ExtCore_Debug.GetSourceLoc());
        }

        /// <summary>
        /// For each in-period transfer in, emits one SA12 header record for the transferring
        /// committee and then SA12 detail records for the contributions carried by that transfer.
        /// </summary>
        public void Get_TransfersFromOtherCommittees()
        {
            int intLastExpenditureId = 0;
            Console.WriteLine(ExtCore_Debug.GetSourceLoc());

            AggregateAmount = 0;
            AggregateAmountTransferer = 0;

            // intCounter numbers the detail rows of one transfer and is reset for each transfer.
            int intCounter = 0;

            formDisclosure.SetProgress_Current("Transfers In", FECData.sqltransferin.dtable.Rows.Count);

            for (int it = 0; it < FECData.sqltransferin.dtable.Rows.Count;it++)
            {
                formDisclosure.GetProgress_Current();

                FECData.sqltransferin.GetData(it);

                // Unlike the refunds and receipts, the transferer aggregate is updated only for
                // in-period rows.
                if (FECData.sqltransferin.TransferDate.Data >= dtBeginning)
                {
                    intCounter = 0;

                    if (intLastExpenditureId == FECData.sqltransferin.sqltransferer.TransfererId.Data)
                        AggregateAmountTransferer += FECData.sqltransferin.Amount.Data;
                    else
                        AggregateAmountTransferer = FECData.sqltransferin.Amount.Data;

                    intLastExpenditureId = FECData.sqltransferin.sqltransferer.TransfererId.Data;
                    // The transferer name and the boolTransferer flag are set before the header
                    // record is created.
                    TransfererName = BuildName_Transferer();

                    formTypex = "SA12";
                    TranID = "SA12-TI" + FECData.sqltransferin.TransferInId.Data.ToString();
                    EntityType = FECData.sqltransferin.sqltransferer.sqlEntitytype.EntityTypeCode.Text;
                    TransactionCode = "18G";
                    boolTransferer = true;
                    Get_Contributions_CreateRecord();

                    // The performance path reads each contribution's stored cycle aggregate
                    // through the TransferInId index, while the other path recomputes aggregates
                    // by scanning every contribution.
                    if(FECData.PerformanceMode) {
						DataRowView[] rows = FECData.ContributionsByTransferInId.FindRows(FECData.sqltransferin.TransferInId.Data);

						for (int i=0;i<rows.Length;i++) {
							DataRowView row = rows[i];
							FECData.sqlcontribution.GetData(row.Row);
							AggregateAmount = FECData.sqlcontribution.Disclosure_CycleAggregate.Data;
							Get_TransfersFromOtherCommittees_Detail(ref intCounter);
						}
                    } else {
	                    // Resets the state FindAggregate works from before the full scan.
	                    LastvoterId =0;
	                    AggregateAmount = 0;


	                    for (int i=0;i<FECData.sqlcontribution.dtable.Rows.Count;i++)
	                    {
	                        FECData.sqlcontribution.GetData(i);

	                        // FindAggregate runs on every contribution before the filters, so rows
	                        // from other transfers or payment methods still pass through it.
	                        FindAggregate();

	                        // Per the existing comment, payment method 9 marks transfers in, and
	                        // only those tied to the current TransferInId continue.
	                        if (FECData.sqlcontribution.PaymentMethodId.Data != 9) // transfers in
	                            continue;

	                        if (FECData.sqlcontribution.TransferInId.Data != FECData.sqltransferin.TransferInId.Data)
	                            continue;

	                        Get_TransfersFromOtherCommittees_Detail(ref intCounter);
	                    }
                    }
                }
            }
        }

        /// <summary>
        /// Sets EntityType from the current FECData.sqlcontribution row and, when the row
        /// qualifies, emits one numbered SA12 detail record for the transfer loaded in
        /// FECData.sqltransferin.
        /// </summary>
        public void Get_TransfersFromOtherCommittees_Detail(ref int intCount)
        {
            // This mapping differs from the one in Get_Contributions_Partnership: type 20 maps to
            // CCM, type 2 to ORG, and type 3 or any unlisted type falls back to IND.
            switch (FECData.sqlcontribution.sqlvoter.ContributorTypeId.Data)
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
                case 4:
                case 20:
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

            // The counter advances for every detail row, even rows not itemized, so the TranID
            // suffixes can have gaps.
            intCount += 1;

            // Uses AggregateAmount as set by the caller, either the stored cycle aggregate or the
            // value left by FindAggregate.
            if (AggregateAmount > formCompact.FECContributionItemizedLevel || FECData.sqlcontribution.ForceItemization.Data)
            {
                formTypex = "SA12";
                // For example, the second detail row of transfer 77 gets "SA12-TI77-2", which
                // keeps it apart from the header's "SA12-TI77".
                TranID = "SA12-TI" + FECData.sqltransferin.TransferInId.Data.ToString() + "-" + intCount.ToString();
                TransactionCode = "18G";
                // Cleared so the record builder treats this as a contributor detail row rather
                // than the transferer header.
                boolTransferer = false;
                Get_Contributions_CreateRecord();
            }
        }

        /// <summary>
        /// Sets up the grid by passing sqlscha to the Schedule A grid preparation.
        /// </summary>
        public override void PrepareGrid()
        {
            PrepareGrid_Schedule_A(sqlscha);
        }
    }

}
