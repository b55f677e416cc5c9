/*
 * Loads the contributions dated within a given range into SqlContribution, together with each
 * contributor's name, home address, employment and type, the linked candidate, the election, and
 * the transferer's names. GetSqlContribution builds the query in steps on a fresh table object: it
 * declares the joins, chooses the columns, adds the date and id filters and the sort order, and
 * then runs the load. When PerformanceMode is set, it then builds data views and aggregates from
 * the loaded rows. It ends by logging the row count and the two date bounds.
 */
using System;
using System.Linq;
using System.Security.Principal;
using ExtCore;
using TrlCore;

namespace FecDisclosure
{
    public partial class FecReport
	{
		/// <summary>
		/// Replaces the SqlContribution field on every call. sqlconn is used only to run the load,
		/// and dtBegin and dtEnd serve only as the ContributionDate bounds and in the closing log
		/// lines.
		/// </summary>
		public void GetSqlContribution(ExtCore_SqlConn sqlconn, DateTime dtBegin, DateTime dtEnd)
		{
			// A new table object is created from context, so the joins, columns and filters from
			// any earlier call are dropped, not added to.
			SqlContribution = new TrlCore_SqlTable_Contribution(context);

			// Candidate and address joins are called on sqlvoter, and the transferer join on
			// sqltransferin. Those tables are reached only through the voter and transfer-in joins
			// declared here, so those two joins come first in this sequence.
			SqlContribution.Join_Voter();
			SqlContribution.JoinOuter_Election();
			SqlContribution.sqlvoter.JoinOuter_Candidate();
			SqlContribution.sqlvoter.JoinOuter_HomeAddress_IfNormalized();
			// The mailing address is joined, but this method selects columns only from
			// sqladdressHome.
			SqlContribution.sqlvoter.JoinOuter_MailingAddress_IfNormalized();
			SqlContribution.JoinOuter_TransferIn();
			SqlContribution.sqltransferin.JoinOuter_Transferer();

			// Columns from the contribution table itself. These calls decide which columns exist
			// in dtable after the load, so any code that reads a column from the loaded rows needs
			// it selected here.
			SqlContribution.SelectColumn(SqlContribution.AccountFecTypeId);
			SqlContribution.SelectColumn(SqlContribution.Amount);
			SqlContribution.SelectColumn(SqlContribution.AmountAfterRefunds);
			SqlContribution.SelectColumn(SqlContribution.AmountUnallocated);
			SqlContribution.SelectColumn(SqlContribution.BatchCode);
			SqlContribution.SelectColumn(SqlContribution.CandidateXId);
			SqlContribution.SelectColumn(SqlContribution.CheckNumber);
			SqlContribution.SelectColumn(SqlContribution.CommitteeId);
			SqlContribution.SelectColumn(SqlContribution.ContributionDate);
			SqlContribution.SelectColumn(SqlContribution.ContributionId);
			SqlContribution.SelectColumn(SqlContribution.ContributionTypeId);
			SqlContribution.SelectColumn(SqlContribution.CtrRedesignationDate);
			SqlContribution.SelectColumn(SqlContribution.CtrRefundDate);
			SqlContribution.SelectColumn(SqlContribution.DepositAccountId);
			SqlContribution.SelectColumn(SqlContribution.DepositDate);
			SqlContribution.SelectColumn(SqlContribution.Deposited);
			SqlContribution.SelectColumn(SqlContribution.DepositId);
			SqlContribution.SelectColumn(SqlContribution.Disclosure_ContributionType);
			SqlContribution.SelectColumn(SqlContribution.Disclosure_ContributorType);
			SqlContribution.SelectColumn(SqlContribution.Disclosure_CycleAggregate);
			SqlContribution.SelectColumn(SqlContribution.Disclosure_Itemized);
			SqlContribution.SelectColumn(SqlContribution.Disclosure_Organization);
			SqlContribution.SelectColumn(SqlContribution.Disclosure_PaymentMethod);
			SqlContribution.SelectColumn(SqlContribution.Disclosure_PeriodAggregate);
			SqlContribution.SelectColumn(SqlContribution.Disclosure_PostElectionAggregate);
			SqlContribution.SelectColumn(SqlContribution.Disclosure_Submitted);
			SqlContribution.SelectColumn(SqlContribution.EarmarkGoingOutFlag);
			SqlContribution.SelectColumn(SqlContribution.EarmarkGoingOutPassThroughFlag);
			SqlContribution.SelectColumn(SqlContribution.ElectionId);
			SqlContribution.SelectColumn(SqlContribution.ExemptLegalServiceFlag);
			SqlContribution.SelectColumn(SqlContribution.F3LBundleFlag);
			SqlContribution.SelectColumn(SqlContribution.F3LBundlerID_ContactId);
			SqlContribution.SelectColumn(SqlContribution.FECMemoFlag);
			SqlContribution.SelectColumn(SqlContribution.FECRecordNumber);
			SqlContribution.SelectColumn(SqlContribution.FlagEarmarkIncoming);
			SqlContribution.SelectColumn(SqlContribution.ForceItemization);
			SqlContribution.SelectColumn(SqlContribution.InsufficientFundsFlag);
			SqlContribution.SelectColumn(SqlContribution.MemoText);
			SqlContribution.SelectColumn(SqlContribution.NonMonetaryDescription);
			SqlContribution.SelectColumn(SqlContribution.NonMonetaryItemQuantity);
			SqlContribution.SelectColumn(SqlContribution.NonMonetaryRelationId);
			SqlContribution.SelectColumn(SqlContribution.NonMonetaryTypeId);
			SqlContribution.SelectColumn(SqlContribution.OriginalLiabilityDate);
			SqlContribution.SelectColumn(SqlContribution.PartnerCtrId);
			SqlContribution.SelectColumn(SqlContribution.PartnerCtrPercentage);
			SqlContribution.SelectColumn(SqlContribution.PaymentMethodId);
			SqlContribution.SelectColumn(SqlContribution.PaymentMethodName);
			SqlContribution.SelectColumn(SqlContribution.Reattributed);
			SqlContribution.SelectColumn(SqlContribution.ReattributedContribId);
			SqlContribution.SelectColumn(SqlContribution.Reattribution);
			SqlContribution.SelectColumn(SqlContribution.ReattributionContribId);
			SqlContribution.SelectColumn(SqlContribution.ReattributionDate);
			SqlContribution.SelectColumn(SqlContribution.Redesignated);
			SqlContribution.SelectColumn(SqlContribution.RedesignatedContribId);
			SqlContribution.SelectColumn(SqlContribution.Redesignation);
			SqlContribution.SelectColumn(SqlContribution.RedesignationContribId);
			SqlContribution.SelectColumn(SqlContribution.Refunded);
			SqlContribution.SelectColumn(SqlContribution.Reported);
			SqlContribution.SelectColumn(SqlContribution.ReturnedCheck);
			SqlContribution.SelectColumn(SqlContribution.ReturnedCheckContributionId);
			SqlContribution.SelectColumn(SqlContribution.ReturnedCheckTransactionId);
			SqlContribution.SelectColumn(SqlContribution.SupportOpposeFlag);
			SqlContribution.SelectColumn(SqlContribution.TransferInId);

			// ContactId is selected from the contribution table here and again from the voter
			// table further down, so both values are in the loaded rows.
			SqlContribution.SelectColumn(SqlContribution.ContactId);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.FirstName);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.MiddleName);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.LastName);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.Suffix);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.NickName);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.Title);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.AddressMainHomeId);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.sqladdressHome.Street);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.sqladdressHome.Street2);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.sqladdressHome.Street3);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.sqladdressHome.City);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.sqladdressHome.State);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.sqladdressHome.ZipCode);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.Occupation);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.Employer);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.PayrollFrequency);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.ContributorTypeId);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.EntityFilerId);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.CandidateXid);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.LastFirstMiddleName);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.ContactId);
			// Candidate columns are reached through sqlvoter.sqlcandidate, so they come from the
			// candidate joined to the contributor, not to the contribution row.
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.sqlcandidate.CandidateFederalFlag);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.sqlcandidate.CandidateFilerId);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.sqlcandidate.CandidateLocalDistrict);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.sqlcandidate.LastFirstMiddleName);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.sqlcandidate.FirstName);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.sqlcandidate.MiddleName);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.sqlcandidate.Suffix);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.sqlcandidate.Title);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.sqlcandidate.LastName);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeDistrict);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeState);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.sqlcandidate.CandidateOfficeTypeCode);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.sqlcandidate.CandidatePartyTypeCode);
			SqlContribution.SelectColumn(SqlContribution.sqlvoter.sqlcandidate.CandidateXId);
			// Election columns come from the election joined at the start.
			SqlContribution.SelectColumn(SqlContribution.sqlelection.ElectionFECCode);
			SqlContribution.SelectColumn(SqlContribution.sqlelection.ElectionName);
			SqlContribution.SelectColumn(SqlContribution.sqlelection.IsRecountCycleFund);
			SqlContribution.SelectColumn(SqlContribution.sqlelection.ElectionTypeId);
			// Only the transferer's committee name, last name and first name are selected from the
			// transfer-in chain.
			SqlContribution.SelectColumn(SqlContribution.sqltransferin.sqltransferer.CommitteeName);
			SqlContribution.SelectColumn(SqlContribution.sqltransferin.sqltransferer.LastName);
			SqlContribution.SelectColumn(SqlContribution.sqltransferin.sqltransferer.FirstName);

			// The date-range filter on ContributionDate comes first. The two AltWhereAnd calls add
			// conditions that CommitteeId and AccountFecTypeId each equal the literal 1.
			SqlContribution.AltWhereDateRange(SqlContribution.ContributionDate, dtBegin, dtEnd);
			SqlContribution.AltWhereAnd(SqlContribution.CommitteeId, "=", 1);
			SqlContribution.AltWhereAnd(SqlContribution.AccountFecTypeId, "=", 1);
			// Rows are sorted by contributor last name, then first name, then by three raw column
			// names written here as literals. For example, two contributors with the same last
			// name are ordered by first name, and rows that tie on both names fall back to the
			// listed columns in order. The last two names come from the literal, not from the
			// column objects, so changing those columns elsewhere does not change this string.
			SqlContribution.strOrder = SqlContribution.sqlvoter.LastName.SqlColName + "," + SqlContribution.sqlvoter.FirstName.SqlColName + ",CL010595,CL010568, CL010562";

			// Runs the query. The loaded rows are in SqlContribution.dtable, which the row-count
			// log below reads.
			SqlContribution.SqlLoad(sqlconn);

            // The views are created before the aggregates are calculated, and both run only after
            // the load, so they see the rows just read. When PerformanceMode is off, neither step
            // runs here.
            if (PerformanceMode)
            {
                CreateContributionDataViews();
                CalculateContributionAggregates();
            }

            // Logs the row count, then the begin and end dates, each tagged with the source
            // location.
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - contribution line count = " + SqlContribution.dtable.Rows.Count);
			ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - dtBegin = " + dtBegin);
			ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - dtEnd = " + dtEnd);
		}
    }
}
