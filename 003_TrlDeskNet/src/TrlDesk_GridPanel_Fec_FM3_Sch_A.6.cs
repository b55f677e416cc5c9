/*
 * Builds Schedule A rows for a disclosure grid from the contribution rows already loaded in
 * FECData.sqlcontribution. Get_Contributions walks each row and sets AggregateAmount, either from
 * a stored column in performance mode or through FindAggregate. It skips two payment methods and
 * rows dated before dtBeginning, then passes the rest to Get_Contributions_Detail. That method
 * uses the contributor type and itemization tests to set formTypex, EntityType and TranID, which
 * Get_Contributions_ActionNew then uses to create a record, sometimes followed by
 * Get_Contributions_Partnership. FindAggregate_Partner and FindAggregate_Partnership compute
 * running totals per contact, and the FindTheRow overloads locate positions in sqlscha.
 */
using ExtCore;
using System.Data;
using TrailBlazer;
using ExtCore;
using TrlCore;
using TrlCore;
using System;
using System.CodeDom;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.Web;
using TrlDeskNet;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using System.Net.Http;

namespace TrlDeskNet
{
	public partial class TrlDesk_GridPanel_Fec_FM3_Sch_A : TrlDesk_GridPanel_Fec
    {
        /// <summary>
        /// Returns the running total of a contact's amounts from the cycle start up to and
        /// including the given contribution, and throws ExtCore_Exception if that contribution is
        /// not among the matched rows. For example, matched rows of 100, 50 and 25 with the target
        /// second give 150.
        /// </summary>
        public decimal FindAggregate_Partner(int intVoterId,int intContributionId)
        {
            decimal result;
            // Performance mode reads from the in-memory ContributionsByContactId index, so the
            // order of foundRows decides which earlier rows are counted before the target.
            if (FECData.PerformanceMode)
            {
                decimal decimalAggregate = 0m;
                DataRowView[] foundRows =
                    FECData.ContributionsByContactId.FindRows(intVoterId);
                int i;
                for (i = 0; i < foundRows.Length; i++)
                {
                    DataRowView drv = foundRows[i];
                    DataRow dr = drv.Row;
                    // Only rows with CommitteeId at most 1, dated within
                    // dtBeginCycle..dtEndingPeriod inclusive, are summed. A target row that fails
                    // either test is never matched, so the call ends in the exception below.
                    if (FECData.sqlcontribution.CommitteeId.GetData(dr) > 1) continue;
                    DateTime dt = FECData.sqlcontribution.ContributionDate.GetData(dr);
                    if (dt < FECData.dtBeginCycle || dt > FECData.dtEndingPeriod) continue;
                    decimalAggregate += FECData.sqlcontribution.Amount.GetData(dr);
                    // The amount is added before the id test, so the target's own amount is part
                    // of the result.
                    if (FECData.sqlcontribution.ContributionId.GetData(dr) == intContributionId) break;
                }
                // i reaches Length only when the loop ran out without a break, which also happens
                // when foundRows is empty. Both values are logged before throwing.
                if (i == foundRows.Length)
                {
                    TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "introw  " + i.ToString(), ExtCore_Debug.GetSourceLoc());
                    TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "intcontribID  " + intContributionId.ToString(), ExtCore_Debug.GetSourceLoc());
                    throw new ExtCore_Exception(string.Format("didn't find contribution record:intcontribID={0}, intVoterId={1}", intContributionId, intVoterId));
                }
                result = decimalAggregate;
            }
            else
            {
                try
                {
                    // listOfEarmarks is keyed by contact id. The first call for a contact runs the
                    // query and stores the loaded table, and later calls for the same contact
                    // reuse those rows without querying again.
                    if (!listOfEarmarks.TryGetValue(intVoterId, out var sqlcontribution))
                    {
                        sqlcontribution = new TrlCore_SqlTable_Contribution(context);
                        sqlcontribution.SelectColumn(sqlcontribution.Amount);
                        sqlcontribution.SelectColumn(sqlcontribution.ContributionId);
                        // The query applies the same contact, committee and date-range filters as
                        // the performance branch.
                        sqlcontribution.AltWhere(sqlcontribution.ContactId, "=", intVoterId);
                        sqlcontribution.AltWhereAnd(sqlcontribution.CommitteeId, "<=", 1);
                        sqlcontribution.AltWhereDateRangeAnd(sqlcontribution.ContributionDate, FECData.dtBeginCycle, FECData.dtEndingPeriod);
                        // Ordering by date, then by id for same-date rows, makes the running sum
                        // below follow that order.
                        sqlcontribution.SetOrder(sqlcontribution.ContributionDate, sqlcontribution.ContributionId);
                        sqlcontribution.SqlLoad();
                        listOfEarmarks.Add(intVoterId, sqlcontribution);
                    }
                    decimal decimalAggregate2 = 0m;
                    int i;
                    for (i = 0; i < sqlcontribution.dtable.Rows.Count; i++)
                    {
                        // GetData(i) copies row i into the column Data properties that the next
                        // lines read.
                        sqlcontribution.GetData(i);
                        decimalAggregate2 += sqlcontribution.Amount.Data;
                        if (sqlcontribution.ContributionId.Data == intContributionId)
                        {
                            break;
                        }
                    }
                    // Same not-found rule as the performance branch: the loop finished without
                    // reaching the requested contribution id.
                    if (i == sqlcontribution.dtable.Rows.Count)
                    {
                        TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "introw  " + i.ToString(), ExtCore_Debug.GetSourceLoc());
                        TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context, "intcontribID  " + intContributionId.ToString(), ExtCore_Debug.GetSourceLoc());
                        throw new ExtCore_Exception(string.Format("didn't find contribution record:intcontribID={0}, intVoterId={1}", intContributionId, intVoterId));
                    }

                    return decimalAggregate2;

                }
                catch (Exception)
                {

                    throw;
                }
            }
            // Only the performance branch reaches here; the other branch returns from inside the
            // try.
            return result;
        }

        /// <summary>
        /// Sums Amount and AmountAfterRefunds into the two partnership aggregate fields for the
        /// contact on sqlcontribution_Partnership's current row, so that table must already be
        /// positioned on a row. Rows must fall between the cycle start and that row's date, have a
        /// contribution id no higher than its id, and have CommitteeId at most 1. Because both the
        /// date and the id limits apply, a row dated earlier but with a higher id is left out. For
        /// example, with current id 500, an earlier-dated row with id 520 is excluded.
        /// </summary>
        public void FindAggregate_Partnership()
        {
            // Both totals are reset on each call, so the result reflects only this query.
            AggregateAmount_Partnership = 0m;
            AggregateAmount_Partnership_AfterRefunds = 0;
            int i;
            TrlCore_SqlTable_Contribution sqlcontribution = new TrlCore_SqlTable_Contribution(context);
            sqlcontribution.SelectColumn(sqlcontribution.Amount);
            sqlcontribution.SelectColumn(sqlcontribution.AmountAfterRefunds);
            // The start bound is the cycle start date at midnight, formatted MM/dd/yyyy. The end
            // bound is the partnership row's full date-time in the "G" format, which follows the
            // current culture. Both pass through WrapDate, and the id and contact values are
            // written straight into the filter text.
            sqlcontribution.strWhere = "CL010568>=" + ((ExtCore_SqlTable)sqlcontribution).WrapDate(FECData.dtBeginCycle.ToString("MM/dd/yyyy") + " 00:00:00") + " AND CL010568<=" + ((ExtCore_SqlTable)sqlcontribution).WrapDate(sqlcontribution_Partnership.ContributionDate.Data.ToString("G")) + " AND CL010562<=" + sqlcontribution_Partnership.ContributionId.Data.ToString() + " AND CL010595 = " + sqlcontribution_Partnership.ContactId.Data.ToString();
            // StringFromRelationAnd joins the committee condition to the filter string built
            // above.
            sqlcontribution.strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, sqlcontribution.strWhere, sqlcontribution.CommitteeId, "<=", 1);
            sqlcontribution.strOrder = "CL010595,CL010568";
            ((ExtCore_SqlTable)sqlcontribution).SqlLoad();
            // Every loaded row is added to both totals; the sort order set above does not change
            // the sums.
            for (i = 0; i < sqlcontribution.dtable.Rows.Count; i++)
            {
                sqlcontribution.GetData(i);
                AggregateAmount_Partnership += sqlcontribution.Amount.Data;
                AggregateAmount_Partnership_AfterRefunds += sqlcontribution.AmountAfterRefunds.Data;
            }
        }

        /// <summary>
        /// Entry point for Schedule A: resets AggregateAmount, formTypex and LastvoterId, then
        /// handles each loaded contribution row in order. The progress bar is set to the row count
        /// and advanced once per row, including rows that are skipped.
        /// </summary>
        public void Get_Contributions()
        {
            AggregateAmount = 0.0M;
            formTypex = "";
            LastvoterId = 0;
            if (((ExtCore_SqlTable)FECData.sqlcontribution).dtable.Rows.Count > 0)
            {
                formDisclosure.SetProgress_Current("Schedule A", ((ExtCore_SqlTable)FECData.sqlcontribution).dtable.Rows.Count);
                for (int i = 0; i < ((ExtCore_SqlTable)FECData.sqlcontribution).dtable.Rows.Count; i++)
                {
                    formDisclosure.GetProgress_Current();
                    if (FECData.PerformanceMode)
                    {
                        // This branch reads the row's fields directly from the DataRow and calls
                        // GetData(i) only for rows that pass. This keeps the Data properties,
                        // which Get_Contributions_Detail reads, set only when a record is built.
                        DataRow r = ((ExtCore_SqlTable)FECData.sqlcontribution).dtable.Rows[i];
                        EntityType = "";
                        // AggregateAmount is taken from the row's stored Disclosure_CycleAggregate
                        // before the skip tests, so it is set even for rows that are then skipped.
                        AggregateAmount = FECData.sqlcontribution.Disclosure_CycleAggregate.GetData(r);
                        if (FECData.sqlcontribution.PaymentMethodId.GetData(r) == 9) continue;
                        if (FECData.sqlcontribution.PaymentMethodId.GetData(r) == 10) continue;
                        // Only the date part is compared, so any time on the dtBeginning day still
                        // qualifies.
                        if (FECData.sqlcontribution.ContributionDate.GetData(r).Date >= dtBeginning)
                        {
                            ((ExtCore_SqlTable)FECData.sqlcontribution).GetData(i);
                            Get_Contributions_Detail();
                        }
                    }
                    else
                    {
                        ((ExtCore_SqlTable)FECData.sqlcontribution).GetData(i);
                        // EntityType is cleared for each row, so a row that reaches the default
                        // case of Get_Contributions_Detail has no entity type.
                        EntityType = "";
                        // FindAggregate runs for every row, before the payment-method and date
                        // tests, so skipped rows still trigger that work.
                        FindAggregate();
                        // Same skip rules as the performance branch, applied to the loaded Data
                        // values: payment methods 9 and 10 and rows dated before dtBeginning
                        // produce no record.
                        if (FECData.sqlcontribution.PaymentMethodId.Data != 9 && FECData.sqlcontribution.PaymentMethodId.Data != 10 && FECData.sqlcontribution.ContributionDate.Data.Date >= dtBeginning)
                        {
                            ((ExtCore_SqlTable)FECData.sqlcontribution).GetData(i);
                            Get_Contributions_Detail();
                        }

                    }

                }
            }
        }

        /// <summary>
        /// Linear search of sqlscha for the first row whose two derivation ids both match. It
        /// returns that index, or -1 if none match, and leaves sqlscha loaded with the last row it
        /// examined.
        /// </summary>
        public int FindTheRow(int intVoterId, int intContributionId)
        {
            for (int i = 0; i < ((ExtCore_SqlTable)sqlscha).dtable.Rows.Count; i++)
            {
                ((ExtCore_SqlTable)sqlscha).GetData(i);
                if (sqlscha.SADerivationVoterId.Data != intVoterId) continue;
                if (sqlscha.SADerivationContributionId.Data == intContributionId)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Returns an insertion index that keeps sqlscha in order by last name, then first name,
        /// compared in lowercase with the culture-aware string.Compare. With last names Adams,
        /// Baker and Clark, searching for Brown returns 2, the index of Clark. Rows with a blank
        /// last name are ignored when a last name is given, and so are rows whose description
        /// starts with "Partnership". If no row sorts after the name, the result comes from the
        /// "-CN" rows, or else is the row count.
        /// </summary>
        public int FindTheRow(string strLastName, string strFirstName)
        {
            string stowner1 = strFirstName.ToLower();
            string stownerl = strLastName.ToLower();
            int org_location = -1;
            for (int i = 0; i < ((ExtCore_SqlTable)sqlscha).dtable.Rows.Count; i++)
            {
                ((ExtCore_SqlTable)sqlscha).GetData(i);
                string strf = sqlscha.FirstName.Text.ToLower();
                string strl = sqlscha.LastName.Text.ToLower();
                // A blank strLastName disables this skip, so rows with blank last names then take
                // part in the comparisons.
                if ((strLastName != "") && (sqlscha.LastName.Text.Trim() == "")) continue;
                if (sqlscha.TransactionDescription.Text.StartsWith("Partnership")) continue;
                // The first row whose last name sorts after the search name ends the scan. When
                // the last names are equal, the first names decide the order.
                if (string.Compare(stownerl, strl) < 0)
                {
                    return i;
                }
                if (string.Compare(stownerl, strl) == 0)
                {
                    if (string.Compare(stowner1, strf) < 0)
                    {
                        return i;
                    }
                }

                // IndexOf greater than 0 requires "-CN" to appear after the start of the text.
                // org_location keeps the last such row seen before any early return.
                if (sqlscha.BackReferenceTransactionId.Text.IndexOf("-CN") > 0)
                {
                    org_location = i;
                }
            }

            if (org_location >= 0)
            {

                // Returns the position just after that row; for example, a last "-CN" row at index
                // 4 gives 5.
                org_location++;
                return org_location;
            }
            else
                return ((ExtCore_SqlTable)sqlscha).dtable.Rows.Count;
        }
        /// <summary>
        /// Creates the record for the current contribution. For reattributed or redesignated
        /// contributions it first calls Get_Contributions_OriginalRE, saving and restoring TranID
        /// and formTypex around that call. The record created afterwards uses the values the caller
        /// set, even if that call changes them.
        /// </summary>
        public void Get_Contributions_ActionNew()
		{
			if (FECData.sqlcontribution.Reattributed.Data || FECData.sqlcontribution.Redesignated.Data)
			{
				string saveTranID = TranID;
				formTypeSaved = formTypex;
				Get_Contributions_OriginalRE();
				formTypex = formTypeSaved;
				TranID = saveTranID;
			}
			Get_Contributions_CreateRecord();
		}

		/// <summary>
		/// In performance mode the row is built directly: SqlInitialize, ActionNew_SqlTable, then
		/// CreateDataRow, in that order. Otherwise base.ActionNew is used.
		/// </summary>
		public void Get_Contributions_CreateRecord()
		{
			if (FECData.PerformanceMode)
			{
				sqlscha.SqlInitialize();
				ActionNew_SqlTable();
				sqlscha.CreateDataRow();
			}
			else
			{
				base.ActionNew();
			}
		}

        /// <summary>
        /// Expects FECData.sqlcontribution to be loaded with the current row and AggregateAmount to
        /// be already set by Get_Contributions. For outgoing earmarks it first fills the candidate
        /// name, state and office fields.
        /// </summary>
        public void Get_Contributions_Detail()
        {
            if (FECData.sqlcontribution.EarmarkGoingOutFlag.Data)
            {
                FECData.sqlcandidate.FindCandidatebyID_ReturnZeroOnNotFound(FECData.sqlcontribution.CandidateXId.Data);
                strCanName = FECData.sqlcandidate.LastFirstMiddleName.Text;
                strCanState = FECData.sqlcandidate.CandidateOfficeState.Text;
                strCanOffice = FECData.sqlcandidate.CandidateOfficeTypeCode.Text;
                // Office letters H, S, P and C map to words, and any other code becomes an empty
                // string.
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
            // Chooses the path by contributor type. Every TranID is the form type plus "-CN" plus
            // the contribution id, so contribution 1234 on SA11Ai gives "SA11Ai-CN1234". A row
            // that passes no test in its case gets no record.
            switch (FECData.sqlcontribution.sqlvoter.ContributorTypeId.Data)
            {
                case 1:
                case 5:
                    EntityType = "IND";
                    formTypex = "SA11Ai";
                    // The first matching branch wins: forced itemization, then the aggregate or
                    // the absolute amount above FECContributionItemizedLevel, then exempt legal
                    // service, then reattributed or redesignated, then negative amounts, then
                    // outgoing earmarks. The aggregate test is strict, so an aggregate exactly at
                    // the level does not itemize here.
                    if (FECData.sqlcontribution.ForceItemization.Data)
                    {
                        TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data;
                        Get_Contributions_ActionNew();
                        // strParentFormType is set from formTypex before each partnership
                        // follow-up. In this case the follow-up runs only for incoming earmarks.
                        if (FECData.sqlcontribution.FlagEarmarkIncoming.Data)
                        {
                            strParentFormType = formTypex;
                            Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data);
                        }
                    }
                    else if (AggregateAmount > formCompact.FECContributionItemizedLevel || ExtCore_Decimal.GetAbsolute(context, FECData.sqlcontribution.Amount.Data) > formCompact.FECContributionItemizedLevel)
                    {
                        TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data;
                        Get_Contributions_ActionNew();
                        if (FECData.sqlcontribution.FlagEarmarkIncoming.Data)
                        {
                            strParentFormType = formTypex;
                            Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data);
                        }
                    }
                    else if (FECData.sqlcontribution.ExemptLegalServiceFlag.Data)
                    {
                        TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data;
                        Get_Contributions_ActionNew();
                        if (FECData.sqlcontribution.FlagEarmarkIncoming.Data)
                        {
                            strParentFormType = formTypex;
                            Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data);
                        }
                    }
                    else if (FECData.sqlcontribution.Reattributed.Data || FECData.sqlcontribution.Redesignated.Data)
                    {
                        // For reattributed or redesignated rows, the amount is subtracted from the
                        // aggregate before comparing with >=. With a level of 200, an aggregate of
                        // 150 and an amount of -80, 150 + 80 = 230, so the row is itemized.
                        if (AggregateAmount + decimal.Negate(FECData.sqlcontribution.Amount.Data) >= formCompact.FECContributionItemizedLevel)
                        {
                            TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data;
                            Get_Contributions_ActionNew();
                            if (FECData.sqlcontribution.FlagEarmarkIncoming.Data)
                            {
                                strParentFormType = formTypex;
                                Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data);
                            }
                        }
                    }
                    else if (FECData.sqlcontribution.Amount.Data < 0m)
                    {
                        if (AggregateAmount + decimal.Negate(FECData.sqlcontribution.Amount.Data) >= formCompact.FECContributionItemizedLevel)
                        {
                            TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data;
                            Get_Contributions_ActionNew();
                            if (FECData.sqlcontribution.FlagEarmarkIncoming.Data)
                            {
                                strParentFormType = formTypex;
                                Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data);
                            }
                        }
                    }
                    else if (FECData.sqlcontribution.EarmarkGoingOutFlag.Data)
                    {
                        TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data;
                        Get_Contributions_ActionNew();
                        if (FECData.sqlcontribution.FlagEarmarkIncoming.Data)
                        {
                            strParentFormType = formTypex;
                            Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data);
                        }
                    }
                    break;
                // Same branch order as types 1 and 5, but without the absolute-amount test. Here
                // the partnership follow-up runs without the incoming-earmark check in every
                // branch except the outgoing-earmark one, which only creates the record.
                case 2:
     
                    EntityType = "ORG";
                    formTypex = "SA11Ai";
                    if (FECData.sqlcontribution.ForceItemization.Data)
                    {
                        TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data;
                        Get_Contributions_ActionNew();
                        strParentFormType = formTypex;
                        Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data);
                    }
                    else if (AggregateAmount > formCompact.FECContributionItemizedLevel)
                    {

                        TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data;
                        Get_Contributions_ActionNew();
                        strParentFormType = formTypex;
                        Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data);
                    }
                    else if (FECData.sqlcontribution.ExemptLegalServiceFlag.Data)
                    {
     
                        TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data;
                        Get_Contributions_ActionNew();
                        strParentFormType = formTypex;
                        Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data);
                    }
                    else if (FECData.sqlcontribution.Reattributed.Data || FECData.sqlcontribution.Redesignated.Data)
                    {
                        if (AggregateAmount + decimal.Negate(FECData.sqlcontribution.Amount.Data) >= formCompact.FECContributionItemizedLevel)
                        {

                            TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data;
                            Get_Contributions_ActionNew();
                            strParentFormType = formTypex;
                            Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data);
                        }
                    }
                    else if (FECData.sqlcontribution.Amount.Data < 0m)
                    {
                        if (AggregateAmount + decimal.Negate(FECData.sqlcontribution.Amount.Data) >= formCompact.FECContributionItemizedLevel)
                        {

                            TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data;
                            Get_Contributions_ActionNew();
                            strParentFormType = formTypex;
                            Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data);
                        }
                    }
                    else if (FECData.sqlcontribution.EarmarkGoingOutFlag.Data)
                    {

                        TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data;
                        Get_Contributions_ActionNew();
                    }
                    break;
                // Same tests as type 2 except that there is no negative-amount branch, so a
                // negative amount that is not forced, exempt, reattributed or redesignated and
                // whose aggregate is not above the level creates no record. The partnership
                // follow-up again requires the incoming-earmark flag.
                case 3:
                    EntityType = "ORG";
                    formTypex = "SA11Ai";
                    if (FECData.sqlcontribution.ForceItemization.Data)
                    {

                        TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data;
                        Get_Contributions_ActionNew();
                        if (FECData.sqlcontribution.FlagEarmarkIncoming.Data)
                        {
                            strParentFormType = formTypex;
                            Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data);
                        }
                    }
                    else if (AggregateAmount > formCompact.FECContributionItemizedLevel)
                    {

                        TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data;
                        Get_Contributions_ActionNew();
                        if (FECData.sqlcontribution.FlagEarmarkIncoming.Data)
                        {
                            strParentFormType = formTypex;
                            Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data);
                        }
                    }
                    else if (FECData.sqlcontribution.ExemptLegalServiceFlag.Data)
                    {
                        TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data;
                        Get_Contributions_ActionNew();
                        if (FECData.sqlcontribution.FlagEarmarkIncoming.Data)
                        {
                            strParentFormType = formTypex;
                            Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data);
                        }
                    }
                    else if (FECData.sqlcontribution.Reattributed.Data || FECData.sqlcontribution.Redesignated.Data)
                    {
                        if (AggregateAmount + decimal.Negate(FECData.sqlcontribution.Amount.Data) >= formCompact.FECContributionItemizedLevel)
                        {
                            TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data;
                            Get_Contributions_ActionNew();
                            if (FECData.sqlcontribution.FlagEarmarkIncoming.Data)
                            {
                                strParentFormType = formTypex;
                                Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data);
                            }
                        }
                    }
                    else if (FECData.sqlcontribution.EarmarkGoingOutFlag.Data)
                    {

                        TranID = "SA11Ai-CN" + FECData.sqlcontribution.ContributionId.Data;
                        Get_Contributions_ActionNew();
                        if (FECData.sqlcontribution.FlagEarmarkIncoming.Data)
                        {

                            strParentFormType = formTypex;
                            Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data);
                        }
                    }
                    break;
                // Types 6, 8, 20, 4 and 7 create a record with no itemization test, using a fixed
                // form type and entity type. Types 4 and 7 share the CCM entity type but use
                // different forms.
                case 6:
                    formTypex = "SA11D";
                    EntityType = "CAN";

                    TranID = "SA11D-CN" + FECData.sqlcontribution.ContributionId.Data;
                    Get_Contributions_ActionNew();
                    if (FECData.sqlcontribution.FlagEarmarkIncoming.Data)
                    {
                        strParentFormType = formTypex;
                        Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data);
                    }
                    break;
                case 8:
                    formTypex = "SA11C";
                    EntityType = "PAC";

                    TranID = "SA11C-CN" + FECData.sqlcontribution.ContributionId.Data;
                    Get_Contributions_ActionNew();
                    if (FECData.sqlcontribution.FlagEarmarkIncoming.Data)
                    {
                        strParentFormType = formTypex;
                        Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data);
                    }
                    break;
                case 20:
                    formTypex = "SA11C";
                    EntityType = "COM";

                    TranID = "SA11C-CN" + FECData.sqlcontribution.ContributionId.Data;
                    Get_Contributions_ActionNew();
                    if (FECData.sqlcontribution.FlagEarmarkIncoming.Data)
                    {
                        strParentFormType = formTypex;
                        Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data);
                    }
                    break;
                case 4:
                    formTypex = "SA11C";
                    EntityType = "CCM";

                    TranID = "SA11C-CN" + FECData.sqlcontribution.ContributionId.Data;
                    Get_Contributions_ActionNew();
                    if (FECData.sqlcontribution.FlagEarmarkIncoming.Data)
                    {
                        strParentFormType = formTypex;
                        Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data);
                    }
                    break;
                case 7:
                    formTypex = "SA11B";
                    EntityType = "CCM";

                    TranID = "SA11B-CN" + FECData.sqlcontribution.ContributionId.Data;
                    Get_Contributions_ActionNew();
                    if (FECData.sqlcontribution.FlagEarmarkIncoming.Data)
                    {
                        strParentFormType = formTypex;
                        Get_Contributions_Partnership(FECData.sqlcontribution.ContributionId.Data);
                    }
                    break;
                // An unlisted type only records a warning and creates no record. The formTypex
                // passed to the warning is whatever the previous row left, or empty on the first
                // row.
                default:
                    formDisclosure.AddWarning(ExtCore_Debug.GetSourceLoc(), formTypex, "Error: Contributor type ID not set. Please verify voter", FECData.sqlcontribution.sqlvoter);
                    break;
            }
        }
    }
}
