/*
 * Builds the Schedule A memo entry for the original contribution behind a reattribution or
 * redesignation, but only when that original is dated before the reporting period. The flags on
 * SqlContribution pick the referenced contribution id. That id is loaded through a joined
 * contribution, voter, home address and election query limited to committee 1. If the original
 * predates PeriodStartDate, the same query object is reused to load every committee 1 contribution
 * by that contact from CycleBeginDate to PeriodEndDate. Rows are walked in order with
 * FindAggregate_OriginalRE, and on the original row the shared fields formType, TranID,
 * EntityTypeOriginalRE, strOriginalREFormType and the candidate strings are filled before
 * Get_Contributions_CreateRecord is called.
 */
using System;
using ExtCore;
using TrlCore;

namespace FecDisclosure
    {
    public partial class FecScheduleA_F3S:FecScheduleA_Base
        {
        /// <summary>
        /// Takes no arguments and returns nothing: it reads SqlContribution and SqlDisc and writes
        /// its results into instance fields, so callers must have the current contribution and the
        /// disclosure period loaded first. Every path leaves through a return, either early or
        /// after the original row has been handled.
        /// </summary>
        public void Get_Contributions_OriginalRE() 
            {
            // A fresh table object is created on every call and replaces whatever the field held,
            // so no joins, columns or filters from an earlier call carry over into this query.
            sqlcontribution_OriginalRE = new TrlCore_SqlTable_Contribution(context);

            // Join to Contributor
            this.sqlcontribution_OriginalRE.Join_Voter();
            // The home address join is outer, as is the election join below, so a contribution is
            // still returned when the contributor has no home address or the contribution has no
            // election row.
            this.sqlcontribution_OriginalRE.sqlvoter.JoinOuter_HomeAddress();

            // Join to Election
            this.sqlcontribution_OriginalRE.JoinOuter_Election();

            // Select from the 3 main tables
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.sqlvoter.ContactId);
            // The contact fields selected here include ContributorTypeId, which picks the schedule
            // line in the switch below, and LastName and FirstName, whose column names are reused
            // in the sort order of the second query.
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.sqlvoter.BirthDate);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.sqlvoter.ConduitFlag);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.sqlvoter.ContributorTypeId);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.sqlvoter.Employer);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.sqlvoter.Occupation);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.sqlvoter.FirstName);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.sqlvoter.PhoneHome);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.sqlvoter.JobTitle);

            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.sqlvoter.LastName);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.sqlvoter.LobbyistFlag);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.sqlvoter.Sex);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.sqlvoter.Suffix);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.sqlvoter.Title);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.sqlvoter.VoterNumber);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.sqlvoter.EntityFilerId);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.sqlvoter.CandidateXid);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.sqlvoter.MiddleName);

            // Address
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.Street);
            // Address columns are reached through sqlvoter.sqladdressHome because they come from
            // the outer-joined home address table, not from the voter table itself.
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.Street2);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.Street3);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.StreetFraction);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.StreetName);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.StreetNumber);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.City);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.County);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.State);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.ZipCode);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.sqlvoter.sqladdressHome.SD);

            // Contribution
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.AccountFecTypeId);
            // Amount and the Reattributed, Redesignated, ExemptLegalServiceFlag,
            // EarmarkGoingOutFlag and FlagEarmarkIncoming flags selected in this block drive the
            // branches of the contributor type switch. ContactId and ContributionDate feed the
            // second query's filters.
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.Amount);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.AmountAfterRefunds);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.CandidateXId);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.CheckNumber);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.CommitteeId);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.ContributionDate);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.ContributionId);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.ElectionId);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.MemoText);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.NonMonetaryDescription);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.PartnerCtrId);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.PartnerCtrPercentage);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.PaymentMethodId);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.ContactId);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.ExemptLegalServiceFlag);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.EarmarkGoingOutFlag);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.FlagEarmarkIncoming);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.Reattributed);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.Redesignated);
            // The election columns come from the outer-joined election table and are read through
            // sqlelection.
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.sqlelection.ElectionFECCode);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.sqlelection.ElectionName);
            this.sqlcontribution_OriginalRE.SelectColumn(this.sqlcontribution_OriginalRE.sqlelection.IsRecountCycleFund);

            // Get the ContributionID referenced by the reattribution or redesignation.
            int curContributionId;
            // These flags are read from SqlContribution, the contribution currently being
            // processed, not from the new query. Reattributed is tested first, so a contribution
            // flagged both ways follows ReattributedContribId. Comparing with true sends any other
            // value on to the next test, and when neither flag is true nothing is queried at all.
            if (SqlContribution.Reattributed.Data == true)
                curContributionId = SqlContribution.ReattributedContribId.Data;
            else if (SqlContribution.Redesignated.Data == true)
                curContributionId = SqlContribution.RedesignatedContribId.Data;
            else
                return;  // the memo changes should only occur on reattributed or redesignated contributions.


            // The first load fetches only the referenced original, matched by its id within
            // committee 1. Its ContributionDate and ContactId are then read for the date test and
            // the contributor filter.
            this.sqlcontribution_OriginalRE.AltWhere(this.sqlcontribution_OriginalRE.ContributionId, "=", curContributionId);
            // Only committee 1.
            this.sqlcontribution_OriginalRE.AltWhereAnd(this.sqlcontribution_OriginalRE.CommitteeId, "=", 1);

            // The column Data values are read directly after this load, without a GetData call, to
            // get the original's date and contact.
            this.sqlcontribution_OriginalRE.SqlLoad();

            // Only process originals dated before the start of the reporting period.
            if (((DateTime) this.sqlcontribution_OriginalRE.ContributionDate.Data).Date < this.SqlDisc.PeriodStartDate.Data)
                {
                // Get the contributor to lookup all contributions in this cycle by this
                this.sqlcontribution_OriginalRE.AltWhereDateRange(this.sqlcontribution_OriginalRE.ContributionDate, this.SqlDisc.CycleBeginDate.Data, this.SqlDisc.PeriodEndDate.Data);
                // Only committee 1.
                this.sqlcontribution_OriginalRE.AltWhereAnd(this.sqlcontribution_OriginalRE.CommitteeId, "=", 1);

                // Only process contributions by the original contributor
                this.sqlcontribution_OriginalRE.AltWhereAnd(this.sqlcontribution_OriginalRE.ContactId, "=", this.sqlcontribution_OriginalRE.ContactId.Data);
                // Rows are ordered by the contributor's last and first name columns and then by
                // three further column codes. Because the contact filter fixes the contributor,
                // the names stay the same across rows and those last three codes settle the order
                // in which rows are visited.
                this.sqlcontribution_OriginalRE.strOrder =
                    this.sqlcontribution_OriginalRE.sqlvoter.LastName.SqlColName + "," +
                    this.sqlcontribution_OriginalRE.sqlvoter.FirstName.SqlColName + "," +
                    "CL010595,CL010568,CL010562";

                // Loads the matching rows into dtable, which the loop below walks by index.
                this.sqlcontribution_OriginalRE.SqlLoad(null, true);

                // The running total is zeroed before the walk, and FindAggregate_OriginalRE runs
                // on each visited row before any test. Rows sorted after the original are never
                // visited, because handling the original ends the method.
                this.AggregateAmountOriginalRe = 0;
                // If the original row is not among the loaded rows, the loop runs to the end and
                // no record is created.
                for (int intRowIdx = 0; intRowIdx < this.sqlcontribution_OriginalRE.dtable.Rows.Count; intRowIdx++)
                    {
                    // Makes row intRowIdx the current row, so every .Data read below refers to it.
                    this.sqlcontribution_OriginalRE.GetData(intRowIdx);
                    this.FindAggregate_OriginalRE();

                    // Reprocess the original contribution that spurred this trip.
                    if (this.sqlcontribution_OriginalRE.ContributionId.Data == curContributionId)
                        {
                        // formType is set before any branch, so it is also the label passed to
                        // AddWarning when the contributor type is not recognised.
                        formType = "ORIGINALMEMO";
                        // A true EarmarkGoingOutFlag loads the earmarked candidate and copies
                        // name, state and office into the strCan fields. The default branch covers
                        // any other value and leaves those fields as they were.
                        switch (this.sqlcontribution_OriginalRE.EarmarkGoingOutFlag.Data)
                            {
                            default:
                                // not an earmark
                                break;
                            case true:
                                // Looks up the candidate by this row's CandidateXId. The
                                // SqlCandidate fields read on the next lines come from that
                                // lookup.
                                this.SqlCandidate.FindCandidatebyID_ReturnZeroOnNotFound(this.sqlcontribution_OriginalRE.CandidateXId.Data);
                                this.strCanName = this.SqlCandidate.LastFirstMiddleName.Text;
                                this.strCanState = this.SqlCandidate.CandidateOfficeState.Text;
                                this.strCanOffice = this.SqlCandidate.CandidateOfficeTypeCode.Text;
                                // Turns the one-letter office code into a word. For example "S"
                                // becomes "Senate", and any code other than H, S, P or C becomes
                                // an empty string.
                                switch (this.strCanOffice)
                                    {
                                    case "H":
                                        this.strCanOffice = "House";
                                        break;
                                    case "S":
                                        this.strCanOffice = "Senate";
                                        break;
                                    case "P":
                                        this.strCanOffice = "President";
                                        break;
                                    case "C":
                                        this.strCanOffice = "Committee";
                                        break;
                                    default:
                                        this.strCanOffice = "";
                                        break;
                                    }
                                break;
                          }
                        // The contributor type chooses the schedule line and the entity code.
                        // Types 1, 5, 2 and 3 pass through itemization tests. Types 6, 8, 20, 4
                        // and 7 always produce a record. Any other value only adds a warning.
                        switch (this.sqlcontribution_OriginalRE.sqlvoter.ContributorTypeId.Data)
                            {
                            case 1:
                            case 5:
                                this.EntityTypeOriginalRE = "IND";
                                strOriginalREFormType = "SA11Ai";
                                // The tests form an else-if chain, so the first match wins: an
                                // aggregate above the level creates the record even for an exempt
                                // legal, memo, refund or earmark row. With a level of 200, an
                                // aggregate of 250 creates a record here, while exactly 200 fails
                                // this strict test and falls through to the later ones.
                                if (this.AggregateAmountOriginalRe > this.SqlDisc.FECContributionItemizedLevel.Data)
                                    {
                                    // TranID is the line prefix plus the contribution id, so id
                                    // 4512 gives SA11Ai-CN4512.
                                    TranID = "SA11Ai-CN" + this.sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                    this.Get_Contributions_CreateRecord();
                                    // This return only skips the break, since the method returns
                                    // after the switch anyway. The real effect of
                                    // FlagEarmarkIncoming is that strParentFormType is set to
                                    // SA11Ai.
                                    if (this.sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data == true)
                                        {
                                        strParentFormType = strOriginalREFormType;
                                        return;
                                        }
                                    }
                                else if (this.sqlcontribution_OriginalRE.ExemptLegalServiceFlag.Data == true)
                                    {
                                    // Sched A - Exempt Legal
                                    TranID = "SA11Ai-CN" + this.sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                    // Exempt legal rows are recorded whatever the aggregate, as
                                    // long as the aggregate test above did not already match.
                                    this.Get_Contributions_CreateRecord();
                                    if (this.sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data == true)
                                        {
                                        strParentFormType = strOriginalREFormType;
                                        return;
                                        }
                                    }
                                else if ((this.sqlcontribution_OriginalRE.Reattributed.Data == true) || (this.sqlcontribution_OriginalRE.Redesignated.Data == true))
                                    {
                                    // Sched A - Memo
                                    if ((this.AggregateAmountOriginalRe + (-this.sqlcontribution_OriginalRE.Amount.Data)) >= this.SqlDisc.FECContributionItemizedLevel.Data)
                                        {
                                        // The memo test adds the negated amount to the aggregate
                                        // and uses >=. With a level of 200, an aggregate of 180
                                        // and an amount of -30 give 210, which creates a record.
                                        // An amount of 30 gives 150, which does not.
                                        TranID = "SA11Ai-CN" + this.sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                        this.Get_Contributions_CreateRecord();
                                        if (this.sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data == true)
                                            {
                                            strParentFormType = strOriginalREFormType;
                                            return;
                                            }
                                        }
                                    }
                                else if (this.sqlcontribution_OriginalRE.Amount.Data < 0)
                                    {
                                    // Sched A - Refund Or Adjustment
                                    if ((this.AggregateAmountOriginalRe + (-this.sqlcontribution_OriginalRE.Amount.Data)) >= this.SqlDisc.FECContributionItemizedLevel.Data)
                                        {
                                        // Negative amounts that are not memos use the same
                                        // negated-amount test. A refund of -30 on an aggregate of
                                        // 180 reaches 210 and is recorded at a level of 200.
                                        TranID = "SA11Ai-CN" + this.sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                        this.Get_Contributions_CreateRecord();
                                        if (this.sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data == true)
                                            {
                                            strParentFormType = strOriginalREFormType;
                                            return;
                                            }
                                        }
                                    }
                                else if (this.sqlcontribution_OriginalRE.EarmarkGoingOutFlag.Data == true)
                                    {
                                    // Sched A - Earmark
                                    TranID = "SA11Ai-CN" + this.sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                    // An outgoing earmark is recorded whatever the aggregate.
                                    // These are the only rows for which the candidate fields above
                                    // were refreshed.
                                    this.Get_Contributions_CreateRecord();
                                    if (this.sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data == true)
                                        {
                                        strParentFormType = strOriginalREFormType;
                                        return;
                                        }
                                    }
                                // A type 1 or 5 row that matches no test reaches this break, and
                                // the method then returns with no record.
                                break;
                            case 2:
                                // Types 2 and 3 share the ORG entity code and the SA11Ai line but
                                // differ in how they leave after recording.
                                this.EntityTypeOriginalRE = "ORG";
                                strOriginalREFormType = "SA11Ai";
                                if (this.AggregateAmountOriginalRe > this.SqlDisc.FECContributionItemizedLevel.Data)
                                    {
                                    TranID = "SA11Ai-CN" + this.sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                    this.Get_Contributions_CreateRecord();
                                    // For type 2, each recording branch except the earmark one
                                    // sets strParentFormType and returns without checking
                                    // FlagEarmarkIncoming.
                                    strParentFormType = strOriginalREFormType;
                                    return;
                                    }
                                else if (this.sqlcontribution_OriginalRE.ExemptLegalServiceFlag.Data == true)
                                    {
                                    // Sched A - Exempt Legal
                                    TranID = "SA11Ai-CN" + this.sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                    this.Get_Contributions_CreateRecord();
                                    strParentFormType = strOriginalREFormType;
                                    return;
                                    }
                                else if ((this.sqlcontribution_OriginalRE.Reattributed.Data == true) || (this.sqlcontribution_OriginalRE.Redesignated.Data == true))
                                    {
                                    // Sched A - Memo
                                    if ((this.AggregateAmountOriginalRe + (-this.sqlcontribution_OriginalRE.Amount.Data)) >= this.SqlDisc.FECContributionItemizedLevel.Data)
                                        {
                                        TranID = "SA11Ai-CN" + this.sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                        this.Get_Contributions_CreateRecord();
                                        strParentFormType = strOriginalREFormType;
                                        return;
                                        }
                                    }
                                else if (this.sqlcontribution_OriginalRE.Amount.Data < 0)
                                    {
                                    // Sched A - Refund Or Adjustment
                                    if ((this.AggregateAmountOriginalRe + (-this.sqlcontribution_OriginalRE.Amount.Data)) >= this.SqlDisc.FECContributionItemizedLevel.Data)
                                        {
                                        TranID = "SA11Ai-CN" + this.sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                        this.Get_Contributions_CreateRecord();
                                        strParentFormType = strOriginalREFormType;
                                        return;
                                        }
                                    }
                                else if (this.sqlcontribution_OriginalRE.EarmarkGoingOutFlag.Data == true)
                                    {
                                    // Sched A - Earmark
                                    TranID = "SA11Ai-CN" + this.sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                    this.Get_Contributions_CreateRecord();
                                    // The type 2 earmark branch returns without setting
                                    // strParentFormType.
                                    return;
                                    }
                                break;
                            case 3:
                                this.EntityTypeOriginalRE = "ORG";
                                strOriginalREFormType = "SA11Ai";
                                // Type 3 follows the pattern of types 1 and 5, setting
                                // strParentFormType only when FlagEarmarkIncoming is true. It has
                                // no negative-amount branch, so a negative amount that is not a
                                // memo falls through to the earmark test.
                                if (this.AggregateAmountOriginalRe > this.SqlDisc.FECContributionItemizedLevel.Data)
                                    {
                                    TranID = "SA11Ai-CN" + this.sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                    this.Get_Contributions_CreateRecord();
                                    if (this.sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data == true)
                                        {
                                        strParentFormType = strOriginalREFormType;
                                        return;
                                        }
                                    }
                                else if (this.sqlcontribution_OriginalRE.ExemptLegalServiceFlag.Data == true)
                                    {
                                    // Sched A - Exempt Legal
                                    TranID = "SA11Ai-CN" + this.sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                    this.Get_Contributions_CreateRecord();
                                    if (this.sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data == true)
                                        {
                                        strParentFormType = strOriginalREFormType;
                                        return;
                                        }
                                    }
                                else if ((this.sqlcontribution_OriginalRE.Reattributed.Data == true) || (this.sqlcontribution_OriginalRE.Redesignated.Data == true))
                                    {
                                    // Sched A - Memo
                                    if ((this.AggregateAmountOriginalRe + (-this.sqlcontribution_OriginalRE.Amount.Data)) >= this.SqlDisc.FECContributionItemizedLevel.Data)
                                        {
                                        TranID = "SA11Ai-CN" + this.sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                        this.Get_Contributions_CreateRecord();
                                        if (this.sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data == true)
                                            {
                                            strParentFormType = strOriginalREFormType;
                                            return;
                                            }
                                        }
                                    }
                                else if (this.sqlcontribution_OriginalRE.EarmarkGoingOutFlag.Data == true)
                                    {
                                    // Sched A - Earmark
                                    TranID = "SA11Ai-CN" + this.sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                    this.Get_Contributions_CreateRecord();
                                    if (this.sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data == true)
                                        {
                                        strParentFormType = strOriginalREFormType;
                                        return;
                                        }
                                    }
                                break;
                            case 6:
                                // Type 6 uses line SA11D with entity CAN and is recorded with no
                                // aggregate test. For example, id 77 gives TranID SA11D-CN77.
                                strOriginalREFormType = "SA11D";
                                this.EntityTypeOriginalRE = "CAN";
                                TranID = "SA11D-CN" + this.sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                this.Get_Contributions_CreateRecord();
                                if (this.sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data == true)
                                    {
                                    strParentFormType = strOriginalREFormType;
                                    return;
                                    }
                                break;
                            case 8:
                                // Types 8, 20 and 4 all use line SA11C and differ only in the
                                // entity code: PAC, COM and CCM.
                                strOriginalREFormType = "SA11C";
                                this.EntityTypeOriginalRE = "PAC";
                                TranID = "SA11C-CN" + this.sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                this.Get_Contributions_CreateRecord();
                                if (this.sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data == true)
                                    {
                                    strParentFormType = strOriginalREFormType;
                                    return;
                                    }
                                break;
                            case 20:
                                strOriginalREFormType = "SA11C";
                                this.EntityTypeOriginalRE = "COM";
                                TranID = "SA11C-CN" + this.sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                this.Get_Contributions_CreateRecord();
                                if (this.sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data == true)
                                    {
                                    strParentFormType = strOriginalREFormType;
                                    return;
                                    }
                                break;
                            case 4:
                                strOriginalREFormType = "SA11C";
                                this.EntityTypeOriginalRE = "CCM";
                                TranID = "SA11C-CN" + this.sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                this.Get_Contributions_CreateRecord();
                                if (this.sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data == true)
                                    {
                                    strParentFormType = strOriginalREFormType;
                                    return;
                                    }
                                break;
                            case 7:
                                // Type 7 also uses the CCM entity code but goes on line SA11B.
                                strOriginalREFormType = "SA11B";
                                this.EntityTypeOriginalRE = "CCM";
                                TranID = "SA11B-CN" + this.sqlcontribution_OriginalRE.ContributionId.Data.ToString();
                                this.Get_Contributions_CreateRecord();
                                if (this.sqlcontribution_OriginalRE.FlagEarmarkIncoming.Data == true)
                                    {
                                    strParentFormType = strOriginalREFormType;
                                    return;
                                    }
                                break;
                            default:
                                // Any other contributor type, including an unset one, produces no
                                // record. The warning carries formType, which is ORIGINALMEMO at
                                // this point, together with the voter table.
                                this.FecReport.AddWarning(ExtCore_Debug.GetSourceLoc(), formType, "Error: Contributor type ID not set. Please verify voter", this.sqlcontribution_OriginalRE.sqlvoter);
                                break;
                            }

                        // Once the original row has been handled the method ends, whichever branch
                        // ran and whether or not a record was created.
                        return;
                        }
                    }
                }
            }
        }
    }
