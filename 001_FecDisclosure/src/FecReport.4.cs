/*
 * Builds and loads three data sets for a disclosure report: non-monetary contribution rows,
 * contribution refund rows, and an election record. The two contribution methods follow the same
 * pattern: create a new table object, add its joins, choose columns, add WHERE filters, set the
 * sort order, and finally call SqlLoad with the caller's connection. They rely on shared instance
 * state: context, PerformanceMode and SqlDisc, whose CycleBeginDate, PeriodEndDate and ElectionId
 * must already hold data, because they are read without a null check. Each method overwrites its
 * own result field (SqlContribution_NonMon, SqlContributionRefund or SqlElection) on every call,
 * so calling one again discards the earlier load.
 */
using System.Linq;

using ExtCore;
using TrlCore;

namespace FecDisclosure {
    public partial class FecReport {

        //=============================================================
        //
        //  SQL TABLES - ContributionRefund
        //  
        //=============================================================
        public void GetSqlContributionNonMonetary(ExtCore_SqlConn sqlconn) {
            // A new table object is created on every call, so the joins, columns and filters below
            // always start from an empty query instead of adding to a previous one.
            SqlContribution_NonMon = new TrlCore_SqlTable_Contribution(context);
            // Join_Voter runs before anything goes through sqlvoter, and the election join runs
            // before any sqlelection column is selected below, so the joins come first.
            SqlContribution_NonMon.Join_Voter();
            SqlContribution_NonMon.JoinOuter_Election();
            // The candidate and home-address joins go through the voter join rather than the
            // contribution, so their columns are reached below as sqlvoter.sqlcandidate and
            // sqlvoter.sqladdressHome.
            SqlContribution_NonMon.sqlvoter.JoinOuter_Candidate();
            SqlContribution_NonMon.sqlvoter.JoinOuter_HomeAddress_IfNormalized();

            // Each contribution column is selected one at a time rather than with SelectAll, so a
            // field missing from this list is never loaded for these rows.
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.AccountFecTypeId);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.Amount);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.AmountAfterRefunds);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.AmountUnallocated);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.BatchCode);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.CandidateXId);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.CheckNumber);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.CommitteeId);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.ContributionDate);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.ContributionId);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.ContributionTypeId);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.CtrRedesignationDate);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.CtrRefundDate);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.DepositAccountId);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.DepositDate);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.Deposited);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.DepositId);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.Disclosure_ContributionType);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.Disclosure_ContributorType);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.Disclosure_CycleAggregate);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.Disclosure_Itemized);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.Disclosure_Organization);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.Disclosure_PaymentMethod);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.Disclosure_PeriodAggregate);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.Disclosure_Submitted);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.EarmarkGoingOutFlag);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.EarmarkGoingOutPassThroughFlag);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.ElectionId);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.ExemptLegalServiceFlag);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.F3LBundleFlag);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.F3LBundlerID_ContactId);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.FECRecordNumber);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.FlagEarmarkIncoming);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.ForceItemization);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.InsufficientFundsFlag);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.MemoText);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.NonMonetaryDescription);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.NonMonetaryItemQuantity);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.NonMonetaryRelationId);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.NonMonetaryTypeId);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.OriginalLiabilityDate);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.PartnerCtrId);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.PartnerCtrPercentage);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.PaymentMethodId);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.PaymentMethodName);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.Reattributed);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.ReattributedContribId);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.Reattribution);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.ReattributionContribId);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.ReattributionDate);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.Redesignated);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.RedesignatedContribId);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.Redesignation);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.RedesignationContribId);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.Refunded);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.Reported);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.ReturnedCheck);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.ReturnedCheckContributionId);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.ReturnedCheckTransactionId);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.SupportOpposeFlag);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.TransferInId);

            // ContactId is selected on the contribution here and again on the voter further down,
            // so both sides of the voter join are in the result.
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.ContactId);

            // Contributor name, address, occupation and employer come from the voter join and the
            // home address reached through it.
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlvoter.FirstName);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlvoter.MiddleName);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlvoter.LastName);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlvoter.Suffix);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlvoter.NickName);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlvoter.Title);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlvoter.sqladdressHome.Street);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlvoter.sqladdressHome.Street2);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlvoter.sqladdressHome.Street3);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlvoter.sqladdressHome.City);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlvoter.sqladdressHome.State);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlvoter.sqladdressHome.ZipCode);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlvoter.Occupation);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlvoter.Employer);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlvoter.ContributorTypeId);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlvoter.EntityFilerId);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlvoter.CandidateXid);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlvoter.LastFirstMiddleName);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlvoter.ContactId);

            // Candidate details are read through the voter's candidate join, not through the
            // contribution's own CandidateXId column selected above.
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlvoter.sqlcandidate.CandidateFederalFlag);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlvoter.sqlcandidate.CandidateFilerId);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlvoter.sqlcandidate.CandidateLocalDistrict);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlvoter.sqlcandidate.LastFirstMiddleName);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlvoter.sqlcandidate.LastName);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlvoter.sqlcandidate.FirstName);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlvoter.sqlcandidate.MiddleName);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlvoter.sqlcandidate.Title);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlvoter.sqlcandidate.Suffix);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlvoter.sqlcandidate.CandidateOfficeDistrict);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlvoter.sqlcandidate.CandidateOfficeState);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlvoter.sqlcandidate.CandidateOfficeTypeCode);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlvoter.sqlcandidate.CandidatePartyTypeCode);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlvoter.sqlcandidate.CandidateXId);

            //mini election
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlelection.ElectionFECCode);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlelection.ElectionName);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlelection.IsRecountCycleFund);
            SqlContribution_NonMon.SelectColumn(SqlContribution_NonMon.sqlelection.ElectionTypeId);

            //WHERE
            SqlContribution_NonMon.AltWhereDateRange(SqlContribution_NonMon.ContributionDate, SqlDisc.CycleBeginDate.Data, SqlDisc.PeriodEndDate.Data);
            // The three conditions are combined with AND on top of the date range: PaymentMethodId
            // must equal 4, CommitteeId must be at most 1, and AccountFecTypeId must equal 1.
            SqlContribution_NonMon.AltWhereAnd(SqlContribution_NonMon.PaymentMethodId, "=", 4);
            SqlContribution_NonMon.AltWhereAnd(SqlContribution_NonMon.CommitteeId, "<=", 1);
            SqlContribution_NonMon.AltWhereAnd(SqlContribution_NonMon.AccountFecTypeId, "=", 1);

            // Rows are sorted by the voter's last name and then first name, using each column's
            // SqlColName, with two fixed column names appended after them as further sort keys.
            SqlContribution_NonMon.strOrder = SqlContribution_NonMon.sqlvoter.LastName.SqlColName + "," +
                SqlContribution_NonMon.sqlvoter.FirstName.SqlColName + ",CL010595,CL010568";
            // The load comes last because it uses the joins, columns, filters and order that were
            // set up above.
            SqlContribution_NonMon.SqlLoad(sqlconn);
        }

        /// <summary>
        /// Loads refund rows and joins each one to its voter, its contribution and that
        /// contribution's election, its candidate, its home address and its account. In performance
        /// mode, it also builds data views and aggregates after loading.
        /// </summary>
        public void GetSqlContributionRefund(ExtCore_SqlConn sqlconn) {
            SqlContributionRefund = new TrlCore_SqlTable_ContributionRefund(context);
            SqlContributionRefund.Join_Voter();
            // The election is joined through the refunded contribution, not through the refund
            // itself, so its columns are reached as sqlcontribution.sqlelection.
            SqlContributionRefund.JoinOuter_Contribution();
            SqlContributionRefund.sqlcontribution.JoinOuter_Election();
            SqlContributionRefund.sqlvoter.JoinOuter_Candidate();
            SqlContributionRefund.sqlvoter.JoinOuter_HomeAddress_IfNormalized();
            // The account join is required because the WHERE clause below filters on
            // sqlaccount.AccountFecTypeId.
            SqlContributionRefund.Join_Account();

            //SELECT
            SqlContributionRefund.SelectAll();  //for performance mode, we overwrite Disclosure_CycleAggregate

            //Performance Mode
            if (PerformanceMode) {
                // Disclosure_CycleAggregate is selected by name only when PerformanceMode is on,
                // on top of what SelectAll returns.
                SqlContributionRefund.SelectColumn(SqlContributionRefund.Disclosure_CycleAggregate);
            }

            // The account's FEC type is selected explicitly because it comes from the joined
            // account table, not from the refund table.
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlaccount.AccountFecTypeId);

            //note: because this object joins from a third table, after a non-PerformanceMode SqlLoad call
            //some of these fields (such as External_PreciseVoterIdMatchCode) end up nil... so we re-select
            //them

            //fill in from SelectAll()
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlvoter.FirstName);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlvoter.MiddleName);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlvoter.LastName);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlvoter.Suffix);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlvoter.NickName);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlvoter.Title);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlvoter.sqladdressHome.Street);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlvoter.sqladdressHome.Street2);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlvoter.sqladdressHome.Street3);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlvoter.sqladdressHome.City);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlvoter.sqladdressHome.State);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlvoter.sqladdressHome.ZipCode);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlvoter.Occupation);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlvoter.Employer);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlvoter.ContributorTypeId);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlvoter.EntityFilerId);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlvoter.CandidateXid);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlvoter.ContactId);

            // ElectionId is read from the joined contribution, which the election join below also
            // goes through.
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlcontribution.ElectionId);
            //candidate
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlvoter.sqlcandidate.CandidateFederalFlag);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlvoter.sqlcandidate.CandidateFilerId);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlvoter.sqlcandidate.CandidateLocalDistrict);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlvoter.sqlcandidate.LastFirstMiddleName);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlvoter.sqlcandidate.LastName);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlvoter.sqlcandidate.FirstName);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlvoter.sqlcandidate.MiddleName);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlvoter.sqlcandidate.Title);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlvoter.sqlcandidate.Suffix);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlvoter.sqlcandidate.CandidateOfficeDistrict);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlvoter.sqlcandidate.CandidateOfficeState);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlvoter.sqlcandidate.CandidateOfficeTypeCode);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlvoter.sqlcandidate.CandidatePartyTypeCode);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlvoter.sqlcandidate.CandidateXId);
            //mini election
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlcontribution.sqlelection.ElectionFECCode);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlcontribution.sqlelection.ElectionName);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlcontribution.sqlelection.IsRecountCycleFund);
            SqlContributionRefund.SelectColumn(SqlContributionRefund.sqlcontribution.sqlelection.ElectionTypeId);

            //WHERE
            SqlContributionRefund.AltWhereDateRange(SqlContributionRefund.Date, SqlDisc.CycleBeginDate.Data, SqlDisc.PeriodEndDate.Data);
            // Only the account-type filter is added here, with no payment-method or committee
            // condition.
            SqlContributionRefund.AltWhereAnd(SqlContributionRefund.sqlaccount.AccountFecTypeId, "=", 1);

            // Rows are sorted by the voter's last and first name, followed by two fixed column
            // names, the same pattern as the non-monetary query.
            SqlContributionRefund.strOrder = SqlContributionRefund.sqlvoter.LastName.SqlColName + "," + SqlContributionRefund.sqlvoter.FirstName.SqlColName + ",CL010609,CL010602";
            SqlContributionRefund.SqlLoad(sqlconn);

            // In performance mode, the data views are created first and then the aggregates are
            // calculated. Both calls happen only after SqlLoad has filled the table, and neither
            // runs outside performance mode.
            if (PerformanceMode) {
                CreateContributionRefundDataViews();
                CalculateContributionRefundAggregates();
            }
        }

        //=============================================================
        //
        //  SQL TABLES - Election
        //  
        //=============================================================
        public void GetSqlElection(ExtCore_SqlConn sqlconn) {
            // A new election table is created on every call, replacing any earlier SqlElection.
            // The second constructor argument is passed as true.
            SqlElection = new TrlCore_SqlTable_Election(context, true);
            SqlElection.SqlLoad(sqlconn);
            // The election id comes from the disclosure record SqlDisc, so SqlDisc.ElectionId must
            // be loaded before this overload is called.
            int intId = SqlDisc.ElectionId.Data;
            SqlElection.SqlRead(sqlconn, intId);
        }

        /// <summary>
        /// Same as the other overload except the caller passes the election id directly, so SqlDisc
        /// is not read. SqlLoad still runs before SqlRead, in the same order.
        /// </summary>
        public void GetSqlElection(ExtCore_SqlConn sqlconn, int intId) {
            SqlElection = new TrlCore_SqlTable_Election(context, true);
            SqlElection.SqlLoad(sqlconn);
            SqlElection.SqlRead(sqlconn, intId);
        }

    }
}
