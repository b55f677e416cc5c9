/*
 * Formats and length-checks name fields for Schedule A lines, keeps running aggregate amounts per
 * contributor, finds rows in the Schedule A table and drives the contribution loop. Each length
 * check truncates an over-long value or flags an empty one, and records a warning through
 * FecReport.AddWarning tagged with formTypex and, in most cases, the related record. FindAggregate
 * and FindAggregate_Expenditure keep state between calls (LastvoterId or the caller's id), so
 * their totals are only correct when rows arrive grouped by contact or payee. Get_Contributions
 * resets that state, filters each contribution row, loads it into SqlContribution's fields and
 * hands off to Get_Contributions_Detail. Get_Contributions_ActionNew runs the original-record step
 * before Get_Contributions_CreateRecord when a contribution is reattributed or redesignated.
 */
using System;

namespace FecDisclosure
{
    public partial class FecScheduleA_F3 : FecScheduleA_Base
    {
        public string BuildName_OriginalMemo(int intLength, string str, string strColumnName)
        {
            // Truncation keeps intLength - 1 characters, so with intLength 30 a 35-character value
            // comes back as its first 29 characters. A null str throws here on Length.
            if (str.Length > intLength)
            {
                // intLength must be at least 1 or Substring throws; with intLength 1 any longer
                // value becomes "", which can then trigger the too-short warning below as well.
                str = str.Substring(0, intLength - 1);
                FecReport.AddWarning(
                    ExtCore.ExtCore_Debug.GetSourceLoc("BuildName_OriginalMemo"),
                    formTypex,
                    string.Concat(new object[]
                    {
                        strColumnName,
                        " for ",
                        sqlcontribution_OriginalRE.sqlvoter.FirstName.Text,
                        " ",
                        sqlcontribution_OriginalRE.sqlvoter.LastName.Text,
                        " Id=",
                        sqlcontribution_OriginalRE.sqlvoter.ContactId.Data,
                        " is too long."
                    }),
                    sqlcontribution_OriginalRE.sqlvoter);
            }

            // The too-short check runs after truncation and fires only when str is empty and the
            // original contributor lacks a first or a last name; an empty value for a contributor
            // with both names passes with no warning.
            if (str.Length == 0 && (sqlcontribution_OriginalRE.sqlvoter.FirstName.Text.Length == 0 ||
                                    sqlcontribution_OriginalRE.sqlvoter.LastName.Text.Length == 0))
            {
                FecReport.AddWarning(
                    ExtCore.ExtCore_Debug.GetSourceLoc("BuildName_OriginalMemo"),
                    formTypex,
                    string.Concat(new object[]
                    {
                        strColumnName,
                        " for voter ",
                        sqlcontribution_OriginalRE.sqlvoter.FirstName.Text,
                        " ",
                        sqlcontribution_OriginalRE.sqlvoter.LastName.Text,
                        " Id=",
                        sqlcontribution_OriginalRE.sqlvoter.ContactId.Data,
                        " is too short."
                    }),
                    sqlcontribution_OriginalRE.sqlvoter);
            }

            return str;
        }

        /// <summary>
        /// Builds the partnership contributor's display name from ContributorTypeId, appending name
        /// parts to a FecLine in the order shown and returning its text.
        /// </summary>
        public string BuildName_Partnership()
        {
            var fecLine = new FecLine(context);
            switch (sqlcontribution_Partnership.sqlvoter.ContributorTypeId.Data)
            {
                // Types 1, 5 and 6 get the full name in last, first, middle, title, suffix order;
                // the middle name is the one part passed false as Append_Name's second argument.
                case 1:
                case 5:
                case 6:
                    fecLine.Append_Name(sqlcontribution_Partnership.sqlvoter.LastName.Text, true);
                    fecLine.Append_Name(sqlcontribution_Partnership.sqlvoter.FirstName.Text, true);
                    fecLine.Append_Name(sqlcontribution_Partnership.sqlvoter.MiddleName.Text, false);
                    fecLine.Append_Name(sqlcontribution_Partnership.sqlvoter.Title.Text, true);
                    fecLine.Append_Name(sqlcontribution_Partnership.sqlvoter.Suffix.Text, true);
                    break;
                // Types 2, 3, 8, 4, 20 and 7 all append only FirstName, split into three case
                // groups that produce the same output.
                case 2:
                case 3:
                case 8:
                    fecLine.Append_Name(sqlcontribution_Partnership.sqlvoter.FirstName.Text, true);
                    break;
                case 4:
                case 20:
                    fecLine.Append_Name(sqlcontribution_Partnership.sqlvoter.FirstName.Text, true);
                    break;
                case 7:
                    fecLine.Append_Name(sqlcontribution_Partnership.sqlvoter.FirstName.Text, true);
                    break;
                // Any other type ID, including an unset one, appends nothing: the warning is
                // recorded and the FecLine is returned as it stands.
                default:
                    FecReport.AddWarning(
                        ExtCore.ExtCore_Debug.GetSourceLoc("BuildName_Partnership"),
                        formTypex,
                        "Error: Contributor-Partnership type ID=(" +
                        sqlcontribution_Partnership.sqlvoter.ContributorTypeId.Data +
                        ") not set\nPlease verify voter id. " + sqlcontribution_Partnership.sqlvoter.ContactId.Data +
                        " " + sqlcontribution_Partnership.sqlvoter.FirstName.Text + " " +
                        sqlcontribution_Partnership.sqlvoter.LastName.Text, sqlcontribution_Partnership.sqlvoter);
                    break;
            }

            return fecLine.ToString();
        }

        /// <summary>
        /// Same truncate-and-warn rules as BuildName_OriginalMemo, with the warning text and record
        /// taken from the partnership contribution's voter.
        /// </summary>
        public string BuildName_Partnership(int intLength, string str, string strColumnName)
        {
            if (str.Length > intLength)
            {
                str = str.Substring(0, intLength - 1);
                FecReport.AddWarning(
                    ExtCore.ExtCore_Debug.GetSourceLoc("BuildName_Partnership"),
                    formTypex,
                    string.Concat(new object[]
                    {
                        strColumnName,
                        " for ",
                        sqlcontribution_Partnership.sqlvoter.FirstName.Text,
                        " ",
                        sqlcontribution_Partnership.sqlvoter.LastName.Text,
                        " Id=",
                        sqlcontribution_Partnership.sqlvoter.ContactId.Data,
                        " is too long."
                    }),
                    sqlcontribution_Partnership.sqlvoter);
            }

            if (str.Length == 0 && (sqlcontribution_Partnership.sqlvoter.FirstName.Text.Length == 0 ||
                                    sqlcontribution_Partnership.sqlvoter.LastName.Text.Length == 0))
            {
                FecReport.AddWarning(
                    ExtCore.ExtCore_Debug.GetSourceLoc("BuildName_Partnership"),
                    formTypex,
                    string.Concat(new object[]
                    {
                        strColumnName,
                        " for voter ",
                        sqlcontribution_Partnership.sqlvoter.FirstName.Text,
                        " ",
                        sqlcontribution_Partnership.sqlvoter.LastName.Text,
                        " Id=",
                        sqlcontribution_Partnership.sqlvoter.ContactId.Data,
                        " is too short."
                    }),
                    sqlcontribution_Partnership.sqlvoter);
            }

            return str;
        }

        /// <summary>
        /// Same truncate-and-warn rules, applied to the payer of the current receipt.
        /// </summary>
        public string BuildName_Receipts(int intLength, string str, string strColumnName)
        {
            if (str.Length > intLength)
            {
                str = str.Substring(0, intLength - 1);
                FecReport.AddWarning(
                    ExtCore.ExtCore_Debug.GetSourceLoc("BuildName_Receipts"),
                    formTypex,
                    string.Concat(new object[]
                    {
                        strColumnName,
                        " for ",
                        SqlReceipt.sqlpayer.CompanyName.Text,
                        " ",
                        SqlReceipt.sqlpayer.FirstName.Text,
                        " ",
                        SqlReceipt.sqlpayer.LastName.Text,
                        " Id=",
                        SqlReceipt.sqlpayer.PayerId.Data,
                        " is too long."
                    }), SqlReceipt.sqlpayer);
            }

            // The empty check also looks at CompanyName, so an empty value for a payer without a
            // company name always warns, even when both person names are present.
            if (str.Length == 0 && (SqlReceipt.sqlpayer.CompanyName.Text.Length == 0 ||
                                    SqlReceipt.sqlpayer.FirstName.Text.Length == 0 ||
                                    SqlReceipt.sqlpayer.LastName.Text.Length == 0))
            {
                FecReport.AddWarning(
                    ExtCore.ExtCore_Debug.GetSourceLoc("BuildName_Receipts"),
                    formTypex,
                    string.Concat(new object[]
                    {
                        strColumnName,
                        " for payer ",
                        SqlReceipt.sqlpayer.CompanyName.Text,
                        " ",
                        SqlReceipt.sqlpayer.FirstName.Text,
                        " ",
                        SqlReceipt.sqlpayer.LastName.Text,
                        " Id=",
                        SqlReceipt.sqlpayer.PayerId.Data,
                        " is too short."
                    }), SqlReceipt.sqlpayer);
            }

            return str;
        }

        /// <summary>
        /// Same truncate-and-warn rules, applied to the payee of the invoice behind the current
        /// expenditure refund.
        /// </summary>
        public string BuildName_Refunds(int intLength, string str, string strColumnName)
        {
            if (str.Length > intLength)
            {
                str = str.Substring(0, intLength - 1);
                FecReport.AddWarning(
                    ExtCore.ExtCore_Debug.GetSourceLoc("BuildName_Refunds"),
                    formTypex,
                    string.Concat(new object[]
                    {
                        strColumnName,
                        " for ",
                        SqlExpenditureRefund.sqlinvoice.sqlpayee.CompanyName.Text,
                        " ",
                        SqlExpenditureRefund.sqlinvoice.sqlpayee.FirstName.Text,
                        " ",
                        SqlExpenditureRefund.sqlinvoice.sqlpayee.LastName.Text,
                        " Id=",
                        SqlExpenditureRefund.sqlinvoice.sqlpayee.PayeeId.Data,
                        " is too long."
                    }), SqlExpenditureRefund.sqlinvoice.sqlpayee);
            }

            // As for receipts, an empty company name alone is enough to make an empty value warn.
            if (str.Length == 0 &&
                (SqlExpenditureRefund.sqlinvoice.sqlpayee.CompanyName.Text.Length == 0 ||
                 SqlExpenditureRefund.sqlinvoice.sqlpayee.FirstName.Text.Length == 0 ||
                 SqlExpenditureRefund.sqlinvoice.sqlpayee.LastName.Text.Length == 0))
            {
                FecReport.AddWarning(
                    ExtCore.ExtCore_Debug.GetSourceLoc("BuildName_Refunds"),
                    formTypex,
                    string.Concat(new object[]
                    {
                        strColumnName,
                        " for payee ",
                        SqlExpenditureRefund.sqlinvoice.sqlpayee.CompanyName.Text,
                        " ",
                        SqlExpenditureRefund.sqlinvoice.sqlpayee.FirstName.Text,
                        " ",
                        SqlExpenditureRefund.sqlinvoice.sqlpayee.LastName.Text,
                        " Id=",
                        SqlExpenditureRefund.sqlinvoice.sqlpayee.PayeeId.Data,
                        " is too short."
                    }), SqlExpenditureRefund.sqlinvoice.sqlpayee);
            }

            return str;
        }

        /// <summary>
        /// Same truncate-and-warn rules, applied to the lender of the current loan.
        /// </summary>
        public string BuildName_Lender(int intLength, string str, string strColumnName)
        {
            // The lender is read once into a local, so both warnings refer to the same record.
            TrlCore.TrlCore_SqlTable_Lender sqllender = SqlLoan.sqllender;
            if (str.Length > intLength)
            {
                str = str.Substring(0, intLength - 1);
                FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc("BuildName_Lender"), formTypex,
                    strColumnName + " for " + sqllender.CompanyName.Text + " " + sqllender.FirstName.Text + " " + sqllender.LastName.Text + " Id=" + sqllender.LenderId.Data + " is too long.", sqllender);
            }

            if (str.Length == 0 && (sqllender.CompanyName.Text.Length == 0 ||
                                    sqllender.FirstName.Text.Length == 0 ||
                                    sqllender.LastName.Text.Length == 0))
            {
                FecReport.AddWarning(ExtCore.ExtCore_Debug.GetSourceLoc("BuildName_Lender"), formTypex,
                    strColumnName + " for lender " + sqllender.CompanyName.Text + " " + sqllender.FirstName.Text + " " + sqllender.LastName.Text + " Id=" + sqllender.LenderId.Data + " is too short.", sqllender);
            }

            return str;
        }

        /// <summary>
        /// Uses the transferer's committee name when it is non-empty; otherwise falls back to last
        /// name then first name.
        /// </summary>
        public string BuildName_Transferer()
        {
            var fecLine = new FecLine(context);
            if (SqlTransferIn.sqltransferer.CommitteeName.Text != "")
            {
                fecLine.Append_Name(SqlTransferIn.sqltransferer.CommitteeName.Text, true);
            }
            else
            {
                fecLine.Append_Name(SqlTransferIn.sqltransferer.LastName.Text, true);
                fecLine.Append_Name(SqlTransferIn.sqltransferer.FirstName.Text, true);
            }

            return fecLine.ToString();
        }

        /// <summary>
        /// Overrides the base version with the same truncate-and-warn rules for the transferer;
        /// unlike the other BuildName_ variants, neither AddWarning call passes the related record.
        /// </summary>
        public override string BuildName_Transferer(int intLength, string str, string strColumnName)
        {
            if (str.Length > intLength)
            {
                str = str.Substring(0, intLength - 1);
                FecReport.AddWarning(
                    ExtCore.ExtCore_Debug.GetSourceLoc("BuildName_Transferer"),
                    formTypex,
                    string.Concat(new object[]
                    {
                        strColumnName,
                        " for ",
                        SqlTransferIn.sqltransferer.CommitteeName.Text,
                        " ",
                        SqlTransferIn.sqltransferer.FirstName.Text,
                        " ",
                        SqlTransferIn.sqltransferer.LastName.Text,
                        " Id=",
                        SqlTransferIn.sqltransferer.TransfererId.Data,
                        " is too long."
                    }));
            }

            // Any one of committee, first or last name being empty is enough for an empty value to
            // warn, so a person transferer with no committee name always warns on an empty value.
            if (str.Length == 0 && (SqlTransferIn.sqltransferer.CommitteeName.Text.Length == 0 ||
                                    SqlTransferIn.sqltransferer.FirstName.Text.Length == 0 ||
                                    SqlTransferIn.sqltransferer.LastName.Text.Length == 0))
            {
                FecReport.AddWarning(
                    ExtCore.ExtCore_Debug.GetSourceLoc("BuildName_Transferer"),
                    formTypex,
                    string.Concat(new object[]
                    {
                        strColumnName,
                        " for transferer ",
                        SqlTransferIn.sqltransferer.CommitteeName.Text,
                        " ",
                        SqlTransferIn.sqltransferer.FirstName.Text,
                        " ",
                        SqlTransferIn.sqltransferer.LastName.Text,
                        " Id=",
                        SqlTransferIn.sqltransferer.TransfererId.Data,
                        " is too short."
                    }));
            }

            return str;
        }

        /// <summary>
        /// Keeps a running total per contact across calls, relying on LastvoterId from the previous
        /// call. For contact 7 with amounts 100 then 50, AggregateAmount goes 100 then 150; a
        /// following contact 9 with 20 restarts it at 20.
        /// </summary>
        public void FindAggregate()
        {
            if (LastvoterId == SqlContribution.ContactId.Data)
            {
                // An exempt legal-service contribution for the same contact leaves both totals
                // untouched and returns before LastvoterId is written, which is harmless since the
                // id is unchanged.
                if (SqlContribution.ExemptLegalServiceFlag.Data)
                {
                    return;
                }

                AggregateAmount += SqlContribution.Amount.Data;
                AggregateAmount_AfterRefunds += SqlContribution.AmountAfterRefunds.Data;
            }
            else if (SqlContribution.ExemptLegalServiceFlag.Data)
            {
                AggregateAmount = 0m;
                AggregateAmount_AfterRefunds = 0m;
            }
            else
            {
                AggregateAmount = SqlContribution.Amount.Data;
                AggregateAmount_AfterRefunds = SqlContribution.AmountAfterRefunds.Data;
            }

            LastvoterId = SqlContribution.ContactId.Data;
        }

        /// <summary>
        /// The caller holds the previous payee id by ref; consecutive expenditures to the same
        /// payee VoterId are summed, and a new payee restarts the total at its own amount.
        /// </summary>
        public void FindAggregate_Expenditure(ref int intLastID)
        {
            if (intLastID == SqlExpenditure.sqlinvoice.sqlpayee.VoterId.Data)
            {
                AggregateAmountExpenditure += SqlExpenditure.Amount.Data;
            }
            else
            {
                AggregateAmountExpenditure = SqlExpenditure.Amount.Data;
            }

            intLastID = SqlExpenditure.sqlinvoice.sqlpayee.VoterId.Data;
        }

        /// <summary>
        /// Sets the original-record aggregates from that single contribution rather than adding,
        /// and leaves them at their previous values when it is exempt.
        /// </summary>
        public void FindAggregate_OriginalRE()
        {
            if (sqlcontribution_OriginalRE.ExemptLegalServiceFlag.Data)
            {
                return;
            }

            AggregateAmountOriginalRe = sqlcontribution_OriginalRE.Amount.Data;
            AggregateAmountOriginalRe_AfterRefunds = sqlcontribution_OriginalRE.AmountAfterRefunds.Data;
        }

        /// <summary>
        /// Sums the contact's contributions in the order ContributionsByContactId returns them,
        /// counting only rows with CommitteeId at most 1 and a date from CycleBeginDate through
        /// PeriodEndDate, and stops after the row whose ContributionId matches, which is included
        /// in the sum.
        /// </summary>
        public decimal FindAggregate_Partner(int intVoterId, int intContributionId)
        {
            decimal d = 0m;
            System.Data.DataRowView[] rowViewArray = FecReport.ContributionsByContactId.FindRows(intVoterId);
            int i;
            // i is declared outside the loop so it can be tested afterwards: a break leaves it at
            // the matched index, below rowViewArray.Length.
            for (i = 0; i < rowViewArray.Length; i = i + 1)
            {
                System.Data.DataRow dataRow = rowViewArray[i].Row;
                if (!(SqlContribution.CommitteeId.GetData(dataRow) <= 1))
                {
                    continue;
                }

                DateTime dateTime = SqlContribution.ContributionDate.GetData(dataRow);
                if (dateTime.Date < SqlDisc.CycleBeginDate.Data.Date)
                {
                    continue;
                }

                if (!(dateTime.Date <= SqlDisc.PeriodEndDate.Data.Date))
                {
                    continue;
                }

                // Because filtered rows are skipped before the id test, a target contribution
                // outside the date range or with CommitteeId above 1 is never matched and ends in
                // the exception below.
                d += SqlContribution.Amount.GetData(dataRow);
                if (SqlContribution.ContributionId.GetData(dataRow) == intContributionId)
                {
                    break;
                }
            }

            // Reached when no row matched, including when the contact has no rows at all (0 == 0).
            // Two marker lines are written before the exception is thrown.
            if (i == rowViewArray.Length)
            {
                TrlCore.TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context,
                    "introw  " + i,
                    ExtCore.ExtCore_Debug.GetSourceLoc("FindAggregate_Partner"));
                TrlCore.TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly(context,
                    "intcontribID  " + intContributionId,
                    ExtCore.ExtCore_Debug.GetSourceLoc("FindAggregate_Partner"));
                throw new ExtCore.ExtCore_Exception(
                    string.Format("didn't find contribution record:intcontribID={0}, intVoterId={1}",
                        intContributionId, intVoterId));
            }

            return d;
        }

        /// <summary>
        /// Recomputes the partnership aggregates with a fresh query over the contact's
        /// contributions up to and including the current partnership contribution, within the cycle
        /// and restricted to CommitteeId at most 1.
        /// </summary>
        public void FindAggregate_Partnership()
        {
            AggregateAmount_Partnership = 0m;
            AggregateAmount_Partnership_AfterRefunds = 0m;
            var sqlTable = new TrlCore.TrlCore_SqlTable_Contribution(context);
            sqlTable.SelectColumn(sqlTable.Amount);
            sqlTable.SelectColumn(sqlTable.AmountAfterRefunds);
            // The lower bound is CycleBeginDate at midnight and the upper bound is the partnership
            // contribution's own date and time ("G" format). Filtering on id at most the current
            // ContributionId keeps later rows on the same timestamp out of the sum.
            sqlTable.strWhere = "CL010568>=" + sqlTable.WrapDate(SqlDisc.CycleBeginDate.Data.ToString("MM/dd/yyyy") +
                                                                 " 00:00:00") + " AND CL010568<=" +
                                sqlTable.WrapDate(sqlcontribution_Partnership.ContributionDate.Data.ToString("G")) +
                                " AND CL010562<=" + sqlcontribution_Partnership.ContributionId.Data + " AND CL010595 = " +
                                sqlcontribution_Partnership.ContactId.Data;
            // StringFromRelationAnd adds the CommitteeId <= 1 condition to the filter built above,
            // matching the committee rule in FindAggregate_Partner.
            sqlTable.strWhere =
                ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, sqlTable.strWhere, sqlTable.CommitteeId, "<=",
                    1);
            sqlTable.strOrder = "CL010595,CL010568";
            sqlTable.SqlLoad();

            // GetData(i) loads each row into the table's fields before Amount and
            // AmountAfterRefunds are read; the sum does not depend on strOrder.
            for (int i = 0; i < sqlTable.dtable.Rows.Count; i++)
            {
                sqlTable.GetData(i);
                AggregateAmount_Partnership += sqlTable.Amount.Data;
                AggregateAmount_Partnership_AfterRefunds += sqlTable.AmountAfterRefunds.Data;
            }
        }

        /// <summary>
        /// Linear search for the Schedule A row derived from the given voter and contribution;
        /// returns its index or -1. GetData runs on every row visited, so SqlScheduleA's fields end
        /// up holding the matched row, or the last row when nothing matches.
        /// </summary>
        public int FindTheRow(int intVoterId, int intContributionId)
        {
            for (int i = 0; i < SqlScheduleA.dtable.Rows.Count; i++)
            {
                SqlScheduleA.GetData(i);
                if (SqlScheduleA.SADerivationVoterId.Data == intVoterId &&
                    SqlScheduleA.SADerivationContributionId.Data == intContributionId)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Finds an insertion index for a name among Schedule A rows, comparing lowercased last
        /// name then first name with string.Compare; text holds the first name and text2 the last
        /// name.
        /// </summary>
        public int FindTheRow(string strLastName, string strFirstName)
        {
            string text = strFirstName.ToLower();
            string text2 = strLastName.ToLower();
            int result = -1;
            int i;
            for (i = 0; i < SqlScheduleA.dtable.Rows.Count; i++)
            {
                SqlScheduleA.GetData(i);
                string text3 = SqlScheduleA.FirstName.Text.ToLower();
                string text4 = SqlScheduleA.LastName.Text.ToLower();
                // When a last name is given, rows with a blank last name are ignored, as are rows
                // whose description starts with "Partnership".
                if (strLastName != "" && SqlScheduleA.LastName.Text.Trim() == "")
                {
                    continue;
                }

                if (SqlScheduleA.TransactionDescription.Text.StartsWith("Partnership"))
                {
                    continue;
                }

                // Returns the first remaining row whose name sorts after the given one. For rows
                // Adams, Baker, Clark and the name Brown, "baker" sorts before "brown" and "clark"
                // after it, so index 2 is returned.
                if (string.Compare(text2, text4) < 0)
                {
                    return i;
                }

                if (string.Compare(text2, text4) == 0 && string.Compare(text, text3) < 0)
                {
                    return i;
                }

                // Remembers the last visited row whose BackReferenceTransactionId contains "-CN"
                // after its first character; this only matters when no row sorts after the name.
                if (SqlScheduleA.BackReferenceTransactionId.Text.IndexOf("-CN") > 0)
                {
                    result = i;
                }
            }

            // With such a row, the result is the position just after it; otherwise Rows.Count,
            // which appends at the end.
            if (result >= 0)
            {
                return result + 1;
            }

            i = SqlScheduleA.dtable.Rows.Count;
            return i;
        }

        /// <summary>
        /// Resets the aggregate, formTypex and LastvoterId, then walks every loaded contribution
        /// row and passes the rows that pass the filters on to Get_Contributions_Detail.
        /// </summary>
        public void Get_Contributions()
        {
            AggregateAmount = 0m;
            formTypex = "";
            LastvoterId = 0;
            if (SqlContribution.dtable.Rows.Count > 0)
            {
                FecReport.SetProgress_Current("Schedule A", SqlContribution.dtable.Rows.Count);
                for (int i = 0; i < SqlContribution.dtable.Rows.Count; i++)
                {
                    // Progress advances for every row, skipped ones included, so the count matches
                    // the total given to SetProgress_Current.
                    FecReport.GetProgress_Current();
                    System.Data.DataRow dataRow = SqlContribution.dtable.Rows[i];
                    EntityType = "";
                    // AggregateAmount is taken from the row's precomputed cycle aggregate before
                    // the filters run, so a skipped row still overwrites it until the next row is
                    // read.
                    AggregateAmount = SqlContribution.Disclosure_CycleAggregate.GetData(dataRow);
                    // Filters read the raw DataRow through GetData(dataRow) and skip rows with
                    // payment method 9 or 10, then rows dated before PeriodStartDate.
                    if (SqlContribution.PaymentMethodId.GetData(dataRow) == 9 ||
                        SqlContribution.PaymentMethodId.GetData(dataRow) == 10)
                    {
                        continue;
                    }

                    if (!(SqlContribution.ContributionDate.GetData(dataRow).Date >= SqlDisc.PeriodStartDate.Data))
                    {
                        continue;
                    }

                    // Loads the row into SqlContribution's fields only after it passes the
                    // filters, since Get_Contributions_Detail works from those fields and not from
                    // dataRow.
                    SqlContribution.GetData(i);
                    Get_Contributions_Detail();
                }
            }
        }

        public void Get_Contributions_ActionNew()
        {
            // For a reattributed or redesignated contribution, the original record is handled
            // first. TranID (in a local) and formTypex (in formTypeSaved) are restored afterwards,
            // so the record created next uses the values from before that call.
            if (SqlContribution.Reattributed.Data || SqlContribution.Redesignated.Data)
            {
                string text = TranID;
                formTypeSaved = formTypex;
                Get_Contributions_OriginalRE();
                formTypex = formTypeSaved;
                TranID = text;
            }

            Get_Contributions_CreateRecord();
        }

        /// <summary>
        /// Builds one Schedule A row: SqlInitialize runs before any field is set, the report id is
        /// set before GenerateSwitch fills the rest, and CreateDataRow comes last so the row holds
        /// every value set before it.
        /// </summary>
        public void Get_Contributions_CreateRecord()
        {
            SqlScheduleA.SqlInitialize();
            SqlScheduleA.SARptId.Data = SqlDisc.DisclosureReportId.Data;
            GenerateSwitch();
            SqlScheduleA.CreateDataRow();
        }
    }
}
