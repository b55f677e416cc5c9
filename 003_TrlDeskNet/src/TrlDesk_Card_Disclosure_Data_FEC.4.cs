/*
 * Builds and runs one contribution query and keeps its result on the shared field
 * sqlcontributionNonMon, so that other parts of the class can read the loaded rows from its dtable
 * afterwards. The query joins each contribution to its voter record, and through that voter to a
 * candidate and a home address, and also to an election. It then selects a fixed list of columns
 * and filters by date range and three fixed column values. It orders the rows by name and loads
 * them through the connection passed in. The fields context, dtBeginCycle and dtEndingPeriod must
 * be set before the call, because the table object, the date filter and the log lines all read
 * them.
 */
using System.Windows.Forms;
using ExtCore;
using TrlCore;
namespace TrlDeskNet
{
    public partial class TrlDesk_Card_Disclosure_Data_FEC
    {
        /// <summary>
        /// Each call builds a new table object and replaces the one held in sqlcontributionNonMon,
        /// so any rows loaded by an earlier call are no longer held there. The method returns
        /// nothing: callers read the result from sqlcontributionNonMon.dtable after it returns. The
        /// sqlconn argument is used only by SqlLoad at the end, so all the query setup before that
        /// point runs without touching the database.
        /// </summary>
        public void GetSqlContributionNonMonetary(ExtCore_SqlConn sqlconn)
        {
            // The table object is created with the shared context, which is also passed to the
            // console log lines at the end of the method.
            sqlcontributionNonMon = new TrlCore_SqlTable_Contribution(context);
            // The voter join comes first because the candidate and home-address joins below are
            // made through sqlcontributionNonMon.sqlvoter. Every later reference to sqlvoter
            // depends on this call having been made.
            sqlcontributionNonMon.Join_Voter();
            // The election join hangs off the contribution table itself, not off the voter, so it
            // is independent of the voter joins. The ElectionFECCode, ElectionName,
            // IsRecountCycleFund and ElectionTypeId columns selected near the end come from it.
            sqlcontributionNonMon.JoinOuter_Election();
            sqlcontributionNonMon.sqlvoter.JoinOuter_Candidate();
            // The home-address join is requested through sqlvoter, so the Street, Street2,
            // Street3, City, State and ZipCode columns selected later are read from
            // sqlvoter.sqladdressHome.
            sqlcontributionNonMon.sqlvoter.JoinOuter_HomeAddress_IfNormalized();
            // Columns from the contribution table itself are selected first. This run continues
            // down to ContactId, after which the columns of the joined tables follow. Every column
            // the later code reads from dtable has to be added in this list, because only selected
            // columns are loaded.
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.AccountFecTypeId);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.Amount);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.AmountAfterRefunds);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.AmountUnallocated);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.BatchCode);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.CandidateXId);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.CheckNumber);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.CommitteeId);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.ContributionDate);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.ContributionId);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.ContributionTypeId);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.CtrRedesignationDate);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.CtrRefundDate);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.DepositAccountId);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.DepositDate);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.Deposited);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.DepositId);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.Disclosure_ContributionType);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.Disclosure_ContributorType);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.Disclosure_CycleAggregate);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.Disclosure_Itemized);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.Disclosure_Organization);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.Disclosure_PaymentMethod);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.Disclosure_PeriodAggregate);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.Disclosure_Submitted);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.EarmarkGoingOutFlag);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.EarmarkGoingOutPassThroughFlag);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.ElectionId);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.ExemptLegalServiceFlag);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.F3LBundleFlag);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.F3LBundlerID_ContactId);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.FECRecordNumber);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.FlagEarmarkIncoming);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.ForceItemization);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.InsufficientFundsFlag);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.MemoText);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.NonMonetaryDescription);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.NonMonetaryItemQuantity);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.NonMonetaryRelationId);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.NonMonetaryTypeId);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.OriginalLiabilityDate);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.PartnerCtrId);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.PartnerCtrPercentage);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.PaymentMethodId);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.PaymentMethodName);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.Reattributed);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.ReattributedContribId);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.Reattribution);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.ReattributionContribId);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.ReattributionDate);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.Redesignated);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.RedesignatedContribId);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.Redesignation);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.RedesignationContribId);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.Refunded);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.Reported);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.ReturnedCheck);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.ReturnedCheckContributionId);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.ReturnedCheckTransactionId);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.SupportOpposeFlag);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.TransferInId);
            // ContactId is selected both here from the contribution and again from sqlvoter
            // further down. Likewise, CandidateXId and LastFirstMiddleName appear on more than one
            // table, so code reading dtable must take care to use the intended table's column.
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.ContactId);
            // From here to ContactId below, the columns come from the voter table: the name parts,
            // the home address, occupation, employer and the voter's own type and identifier
            // fields.
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlvoter.FirstName);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlvoter.MiddleName);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlvoter.LastName);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlvoter.Suffix);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlvoter.NickName);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlvoter.Title);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlvoter.sqladdressHome.Street);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlvoter.sqladdressHome.Street2);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlvoter.sqladdressHome.Street3);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlvoter.sqladdressHome.City);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlvoter.sqladdressHome.State);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlvoter.sqladdressHome.ZipCode);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlvoter.Occupation);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlvoter.Employer);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlvoter.ContributorTypeId);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlvoter.EntityFilerId);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlvoter.CandidateXid);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlvoter.LastFirstMiddleName);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlvoter.ContactId);
            // Candidate columns are read through sqlvoter.sqlcandidate, the join added on sqlvoter
            // above. They give the candidate's name parts and office, party and identifier fields
            // for each contribution row.
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlvoter.sqlcandidate.CandidateFederalFlag);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlvoter.sqlcandidate.CandidateFilerId);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlvoter.sqlcandidate.CandidateLocalDistrict);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlvoter.sqlcandidate.LastFirstMiddleName);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlvoter.sqlcandidate.LastName);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlvoter.sqlcandidate.FirstName);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlvoter.sqlcandidate.MiddleName);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlvoter.sqlcandidate.Title);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlvoter.sqlcandidate.Suffix);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlvoter.sqlcandidate.CandidateOfficeDistrict);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlvoter.sqlcandidate.CandidateOfficeState);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlvoter.sqlcandidate.CandidateOfficeTypeCode);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlvoter.sqlcandidate.CandidatePartyTypeCode);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlvoter.sqlcandidate.CandidateXId);
            // Election columns are taken last, from the election join set up at the start of the
            // method.
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlelection.ElectionFECCode);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlelection.ElectionName);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlelection.IsRecountCycleFund);
            sqlcontributionNonMon.SelectColumn(sqlcontributionNonMon.sqlelection.ElectionTypeId);
            // The date filter uses the class fields dtBeginCycle and dtEndingPeriod, so the loaded
            // rows depend on those fields as they stand when this line runs, not when the data is
            // later read.
            sqlcontributionNonMon.AltWhereDateRange(sqlcontributionNonMon.ContributionDate, dtBeginCycle, dtEndingPeriod);
            // Each AltWhereAnd adds one more condition on a contribution column, given as a
            // column, an operator string and a value. The values 4 and 1 used here and below are
            // fixed literals.
            sqlcontributionNonMon.AltWhereAnd(sqlcontributionNonMon.PaymentMethodId, "=", 4);
            // The operator here is "<=", unlike the "=" used in the two conditions around it.
            sqlcontributionNonMon.AltWhereAnd(sqlcontributionNonMon.CommitteeId, "<=", 1);
            sqlcontributionNonMon.AltWhereAnd(sqlcontributionNonMon.AccountFecTypeId, "=", 1);
            // The sort string is plain SQL text: the voter's LastName and FirstName column names,
            // joined by commas, followed by two fixed column names used as they stand. For
            // example, it becomes "<last>,<first>,CL010595,CL010568".
            sqlcontributionNonMon.strOrder = sqlcontributionNonMon.sqlvoter.LastName.SqlColName
            + "," + sqlcontributionNonMon.sqlvoter.FirstName.SqlColName + ",CL010595,CL010568"; // order by last name, first name.
            // The query runs here, and its rows land in sqlcontributionNonMon.dtable. Everything
            // above only describes the query.
            sqlcontributionNonMon.SqlLoad(sqlconn);
            // The row count is logged after the load, so it shows how many contributions matched
            // the date and column filters. Each log line is prefixed with the current source
            // location.
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc().ToString()
                + " - contribution line count = "
                + sqlcontributionNonMon.dtable.Rows.Count.ToString());
            // The two range dates are logged after the count, so a zero or unexpected count can be
            // checked against the bounds that produced it.
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc().ToString()
                + " - dtBeginCycle = " + dtBeginCycle.ToString());
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc().ToString()
                + " - dtEndingPeriod = " + dtEndingPeriod.ToString());
        }
    }

}
