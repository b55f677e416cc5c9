/*
 * Builds SQL scalar subquery strings that the voter table uses as derived columns. They cover
 * contribution totals for an event, for the next or previous election, for soft credits, for date
 * windows and for user-defined filters, plus a contributor-type label and e-mail open, send and
 * count figures. Each method returns a parenthesized expression that refers to a column of the
 * outer voter row (ContactId, ContributorTypeId or EmailAddress), so the text only works when
 * spliced into a query over this table. When context.UseQ is set, column names and FROM clauses
 * come from table objects such as TrlCore_SqlTable_Contribution; otherwise the subqueries are
 * written with literal table and column identifiers. Predicates are grown step by step through
 * StringFromRelation, StringFromRelationAnd and StringFromAnd, and election totals read the
 * committee logon in context.@global, falling back to the literal 0.
 */
using ExtCore;

using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace TrlCore
{
    public partial class TrlCore_SqlTable_Voter : TrlCore_SqlTable
    {
        /// <summary>
        /// Returns a correlated subquery that sums AmountAfterRefunds over contributions whose
        /// contact matches the outer row and whose event id equals intEventId. For example,
        /// intEventId 42 adds a condition comparing the event column with 42. SUM over no matching
        /// rows yields SQL NULL rather than 0, so a contact with no gifts to that event shows NULL.
        /// </summary>
        public string  GetDerivation_ContributionTotalForEvent(int intEventId)
        {
            string strRel;
            string strSQL;

            // context.UseQ chooses between the table-object form and the literal-identifier form;
            // both branches produce the same layout of subquery.
            if (context.UseQ)
            {
                TrlCore_SqlTable_Contribution datacontribution = new TrlCore_SqlTable_Contribution(context);
                // The alias is assigned before the predicate and FROM clause are read from
                // datacontribution, so both are built with the alias already in place.
                datacontribution.TableNameAs = "TB047927";

                // This correlates the inner query with the outer row: the contribution's contact
                // column is compared with this table's ContactId column name, not with a value.
                strRel = StringFromRelation(context, datacontribution.ContactId, "=", ContactId.SqlColName);
                strRel = StringFromRelationAnd(context, strRel, datacontribution.EventId, "=", intEventId);

                // The text has the form (SELECT SUM (amount) FROM ... WHERE contact AND event),
                // and the outer parentheses let it stand as one scalar column expression.
                strSQL =
                    "("
                        + "SELECT SUM ("
                            + datacontribution.AmountAfterRefunds.SqlColName
                            + ") "
                        + datacontribution.GetSql_FromClause() 
                        + " WHERE "
                            + strRel
                    + ")";
            }
            else
            {
                // The same subquery is written with literal table and column identifiers instead
                // of the table object, and the outer ContactId column still supplies the
                // correlation.
                strRel = StringFromRelation(context, "CL010595", "=", ContactId.SqlColName);
                strRel = StringFromRelationAnd(context, strRel, "CL042407", "=", intEventId);
                strSQL =
                    "("
                        + "SELECT SUM ("
                            + "CL010666"
                            + ") FROM TB010611 WHERE "
                            + strRel
                        + ")";
            }

            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strSQL, ExtCore.ExtCore_Debug.GetSourceLoc());

            return strSQL;
        }
        /// <summary>
        /// Sums AmountAfterRefunds for the outer contact in the election held as ElectionNextId on
        /// the committee logon, keeping only contributions whose CommitteeId is at most 1. Without
        /// a logged-on committee, or when ElectionNextId is not selected, the expression is the
        /// literal 0, so the derived column still evaluates to a number.
        /// </summary>
        public string GetDerivation_ContributionTotalNextElection()
        {
            string strSQL;

            // This is checked first because both the Selected flag and the election id below are
            // read through sqlcommitteeLogon.
            if (context.@global.sqlcommitteeLogon == null)
            {
                strSQL = "0";
            }
            else
            {
                // ElectionNextId.Data is read and placed in the predicate only when the id is
                // selected; otherwise the literal 0 further down is used.
                if (context.@global.sqlcommitteeLogon.ElectionNextId.Selected)
                {
                    string strRel;

                    if (context.UseQ)
                    {
                        TrlCore_SqlTable_Contribution datacontribution = new TrlCore_SqlTable_Contribution(context);
                        datacontribution.TableNameAs = "TB047927";

                        strRel = StringFromRelation(context, datacontribution.ContactId, "=", ContactId.SqlColName);
                        // Keeps contributions whose committee id is at most 1: for example, 1
                        // passes and 2 is dropped.
                        strRel = StringFromRelationAnd(context, strRel, datacontribution.CommitteeId, "<=", 1);
                        strRel = StringFromRelationAnd(context, strRel, datacontribution.ElectionId, "=", context.@global.sqlcommitteeLogon.ElectionNextId.Data);

                        strSQL =
                            "("
                                + "SELECT SUM ("
                                    + datacontribution.AmountAfterRefunds.SqlColName
                                    + ") "
                                + datacontribution.GetSql_FromClause() 
                                + " WHERE "
                                    + strRel
                            + ")";
                    }
                    else
                    {
                        // Literal-identifier form of the same three conditions: outer contact,
                        // committee id at most 1, and the next election id.
                        strRel = StringFromRelation(context, "CL010595", "=", ContactId.SqlColName);
                        strRel = StringFromRelationAnd(context, strRel, "CL010796", "<=", 1);
                        strRel = StringFromRelationAnd(context, strRel, "CL010572", "=", context.@global.sqlcommitteeLogon.ElectionNextId.Data);
                        
                        strSQL =
                            "("
                               + "SELECT SUM ("
                                + "CL010666"
                                + ") FROM TB010611 WHERE "
                                + strRel
                            + ")";
                    }
                }
                else
                {
                    // Selected is false, so 0 is returned instead of a subquery with no election
                    // id to compare.
                    strSQL = "0";
                }
            }

            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strSQL, ExtCore.ExtCore_Debug.GetSourceLoc());

            return strSQL;
        }
        /// <summary>
        /// Follows GetDerivation_ContributionTotalNextElection step for step, but takes the
        /// election id from ElectionPrevGenId instead of ElectionNextId. A missing logon or an
        /// unselected id likewise gives the literal 0.
        /// </summary>
        public string GetDerivation_ContributionTotalPreviousElection()
        {
            string strSQL;

            if (context.@global.sqlcommitteeLogon == null)
            {
                strSQL = "0";
            }
            else
            {
                if (context.@global.sqlcommitteeLogon.ElectionPrevGenId.Selected)
                {
                    string strRel;

                    if (context.UseQ)
                    {
                        TrlCore_SqlTable_Contribution datacontribution = new TrlCore_SqlTable_Contribution(context);
                        datacontribution.TableNameAs = "TB047927";

                        strRel = StringFromRelation(context, datacontribution.ContactId, "=", ContactId.SqlColName);
                        strRel = StringFromRelationAnd(context, strRel, datacontribution.CommitteeId, "<=", 1);
                        // ElectionPrevGenId.Data supplies the value compared with the
                        // contribution's ElectionId.
                        strRel = StringFromRelationAnd(context, strRel, datacontribution.ElectionId, "=", context.@global.sqlcommitteeLogon.ElectionPrevGenId.Data);

                        strSQL =
                            "("
                                + "SELECT SUM ("
                                    + datacontribution.AmountAfterRefunds.SqlColName
                                    + ") "
                                + datacontribution.GetSql_FromClause()
                                + " WHERE "
                                    + strRel
                                + ")";
                    }
                    else
                    {
                        strRel = StringFromRelation(context, "CL010595", "=", ContactId.SqlColName);
                        strRel = StringFromRelationAnd(context, strRel, "CL010796", "<=", 1);
                        strRel = StringFromRelationAnd(context, strRel, "CL010572", "=", context.@global.sqlcommitteeLogon.ElectionPrevGenId.Data);

                        strSQL =
                            "("
                               + "SELECT SUM ("
                                    + "CL010666"
                                    + ") FROM TB010611 WHERE "
                                    + strRel
                                + ")";
                    }
                }
                else
                {
                    strSQL = "0";
                }
            }

            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strSQL, ExtCore.ExtCore_Debug.GetSourceLoc());

            return strSQL;
        }
        /// <summary>
        /// Sums AmountAfterRefunds of contributions credited to the outer contact through the
        /// soft-credit table. The inner join pairs each soft-credit row with its contribution by
        /// contribution id, and the filter matches the soft-credit row's contact, not the
        /// contribution's own contact. The sum is wrapped in ISNULL(...,0.0), so a contact with no
        /// soft credits gets 0.0 instead of NULL. No committee or date condition is applied.
        /// </summary>
        public string GetDerivation_ContributionTotalSoftCredit()
        {
            string strSQL;
            string strRel;
            string strJoin;

            if (context.UseQ)
            {
                TrlCore_SqlTable_SoftCredit datasoftcredit = new TrlCore_SqlTable_SoftCredit(context);
                TrlCore_SqlTable_Contribution datacontribution = new TrlCore_SqlTable_Contribution(context);

                strRel = StringFromRelation(context, datasoftcredit.ContactId, "=", ContactId.SqlColName);

                // The join names the soft-credit table literally and takes both join columns from
                // the table objects; no alias is set on either object in this method.
                strJoin = "INNER JOIN TB046767 ON "
                    + datasoftcredit.ContributionId.SqlColName
                    + " = "
                    + datacontribution.ContributionId.SqlColName;

                // The shape is (ISNULL((SELECT SUM (amount) FROM ... INNER JOIN ... WHERE
                // ...),0.0)), with the outer parentheses making the whole expression one column
                // value.
                strSQL =
                    "("
                        + "ISNULL"
                        + "(("
                        + "SELECT SUM ("
                            + datacontribution.AmountAfterRefunds.SqlColName
                            + ") "
                            + "FROM TB010611 "
                            + strJoin
                            + " WHERE "
                                + strRel
                        + "),0.0"
                    + "))"
                ;
            }
            else
            {
                strRel = StringFromRelation(context, "CL010595", "=", ContactId.SqlColName);

                // Literal form of the same join condition, paired with the contact filter above.
                strJoin = "INNER JOIN TB046767 ON CL046770 = CL010562";

                strSQL =
                    "("
                        + "ISNULL"
                        + "(("
                        + "SELECT SUM ("
                            + "CL010666"
                            + ") FROM TB010611 "
                            + strJoin
                            + " WHERE "
                                + strRel
                        + "),0.0"
                    + "))"
                ;
            }

            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strSQL, ExtCore.ExtCore_Debug.GetSourceLoc());

            return strSQL;
        }
        /// <summary>
        /// Sums Amount, not AmountAfterRefunds, for the outer contact over contributions with
        /// committee id at most 1 and a contribution date from datetimePeriodStart through
        /// datetimePeriodEnd. The date condition comes from StringFromDateRange, which also
        /// receives this table object.
        /// </summary>
        public string GetDerivation_ContributionTotalThisPeriod()
        {
            string strSQL;
            string strRel;

            if (context.UseQ)
            {
                TrlCore_SqlTable_Contribution datacontribution = new TrlCore_SqlTable_Contribution(context);
                datacontribution.TableNameAs = "TB047927";

                strRel = StringFromRelation(context, datacontribution.ContactId, "=", ContactId.SqlColName);
                strRel = StringFromRelationAnd(context, strRel, datacontribution.CommitteeId, "<=", 1);
                // StringFromAnd joins two finished predicates, whereas StringFromRelationAnd adds
                // a single comparison, so the date range is built on its own and then appended.
                strRel = StringFromAnd(context, strRel, StringFromDateRange(context, this, datacontribution.ContributionDate.SqlColName, datetimePeriodStart, datetimePeriodEnd));

                strSQL =
                    "("
                        + "SELECT SUM ("
                            + datacontribution.Amount.SqlColName
                            + ") "
                            + datacontribution.GetSql_FromClause() 
                            + " WHERE "
                                + strRel
                        + ")";
            }
            else
            {
                strRel = StringFromRelation(context, "CL010595", "=", ContactId.SqlColName);
                strRel = StringFromRelationAnd(context, strRel, "CL010796", "<=", 1);
                strRel = StringFromAnd(context, strRel, StringFromDateRange(context, this, "CL010568", datetimePeriodStart, datetimePeriodEnd));

                strSQL =
                    "("
                        + "SELECT SUM ("
                            + "CL010557"
                            + ") FROM TB010611 WHERE "
                                + strRel
                    + ")";
            }

            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strSQL, ExtCore.ExtCore_Debug.GetSourceLoc());

            return strSQL;
        }
        /// <summary>
        /// Like GetDerivation_ContributionTotalThisPeriod, but with only an upper date bound: every
        /// qualifying contribution dated up to datetimePeriodEnd counts, however old.
        /// StringFromDateTo receives the ContributionDate column object in one branch and a literal
        /// column name in the other.
        /// </summary>
        public string GetDerivation_ContributionTotalThruPeriodEnd()
        {
            string strSQL;
            string strRel;

            if (context.UseQ)
            {
                TrlCore_SqlTable_Contribution datacontribution = new TrlCore_SqlTable_Contribution(context);
                datacontribution.TableNameAs = "TB047927";

                strRel = StringFromRelation(context, datacontribution.ContactId, "=", ContactId.SqlColName);
                strRel = StringFromRelationAnd(context, strRel, datacontribution.CommitteeId, "<=", 1);
                strRel = StringFromAnd(context, strRel, StringFromDateTo(context, datacontribution.ContributionDate, datetimePeriodEnd));

                strSQL =
                    "("
                        + "SELECT SUM ("
                            + datacontribution.Amount.SqlColName
                            + ") "
                            + datacontribution.GetSql_FromClause() 
                            + " WHERE "
                                + strRel
                        + ")";
            }
            else
            {
                strRel = StringFromRelation(context, "CL010595", "=", ContactId.SqlColName);
                strRel = StringFromRelationAnd(context, strRel, "CL010796", "<=", 1);
                strRel = StringFromAnd(context, strRel, StringFromDateTo(context, "CL010568", datetimePeriodEnd));

                strSQL =
                    "("
                    + "SELECT SUM ("
                        + "CL010557"
                        + ") FROM TB010611 WHERE "
                            + strRel
                    + ")";
            }

            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strSQL, ExtCore.ExtCore_Debug.GetSourceLoc());

            return strSQL;
        }
        /// <summary>
        /// Shared body for the user-defined totals. GetDerivation_FilteredContribution turns the
        /// descriptor into the full WHERE predicate against the aliased contribution table, and the
        /// result sums AmountAfterRefunds over matching rows. No contact condition is added here,
        /// so any tie to the outer row comes only from that predicate. The table-object form is
        /// used whatever context.UseQ holds.
        /// </summary>
        public string GetDerivation_ContributionTotalUser(ExtCore_DescDecimal descdecimal)
        {
            string strSQL;
            string strRel;

            TrlCore_SqlTable_Contribution datacontribution = new TrlCore_SqlTable_Contribution(context);
            datacontribution.TableNameAs = "TB047927";

            strRel = GetDerivation_FilteredContribution(datacontribution, descdecimal);

            // The built predicate is written to the console, prefixed with the source location.
            ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc() + " - strRel = " + strRel);

            strSQL =
                "("
                    + "SELECT SUM ("
                        + datacontribution.AmountAfterRefunds.SqlColName
                        + ") "
                    + datacontribution.GetSql_FromClause()
                    + " WHERE "
                        + strRel
                    + ")";

            return strSQL;
        }
        /// <summary>
        /// Each of the twelve numbered wrappers, 01 through 12, passes its own
        /// ContributionTotalUser descriptor to GetDerivation_ContributionTotalUser.
        /// </summary>
        public string GetDerivation_ContributionTotalUser01()
        {
            return GetDerivation_ContributionTotalUser(ContributionTotalUser01);
        }
        public string GetDerivation_ContributionTotalUser02()
        {
            return GetDerivation_ContributionTotalUser(ContributionTotalUser02);
        }
        public string GetDerivation_ContributionTotalUser03()
        {
            return GetDerivation_ContributionTotalUser(ContributionTotalUser03);
        }
        public string GetDerivation_ContributionTotalUser04()
        {
            return GetDerivation_ContributionTotalUser(ContributionTotalUser04);
        }
        public string GetDerivation_ContributionTotalUser05()
        {
            return GetDerivation_ContributionTotalUser(ContributionTotalUser05);
        }
        public string GetDerivation_ContributionTotalUser06()
        {
            return GetDerivation_ContributionTotalUser(ContributionTotalUser06);
        }
        public string GetDerivation_ContributionTotalUser07()
        {
            return GetDerivation_ContributionTotalUser(ContributionTotalUser07);
        }
        public string GetDerivation_ContributionTotalUser08()
        {
            return GetDerivation_ContributionTotalUser(ContributionTotalUser08);
        }
        public string GetDerivation_ContributionTotalUser09()
        {
            return GetDerivation_ContributionTotalUser(ContributionTotalUser09);
        }
        public string GetDerivation_ContributionTotalUser10()
        {
            return GetDerivation_ContributionTotalUser(ContributionTotalUser10);
        }
        public string GetDerivation_ContributionTotalUser11()
        {
            return GetDerivation_ContributionTotalUser(ContributionTotalUser11);
        }
        public string GetDerivation_ContributionTotalUser12()
        {
            return GetDerivation_ContributionTotalUser(ContributionTotalUser12);
        }
        /// <summary>
        /// Passes ContributionTotalUserCashCheckCredit to the variant that also limits the payment
        /// method.
        /// </summary>
        public string GetDerivation_ContributionTotalUserCashCheckCC()
        {
            return GetDerivation_ContributionTotalUserCashCkCC(ContributionTotalUserCashCheckCredit);
        }
        /// <summary>
        /// Same as GetDerivation_ContributionTotalUser, but adds PaymentMethodId &lt;= 3 to the
        /// descriptor's predicate. A contribution with payment method id 4 is therefore left out,
        /// while ids up to 3 are summed.
        /// </summary>
        public string GetDerivation_ContributionTotalUserCashCkCC(ExtCore_DescDecimal descdecimal)
        {
            string strSQL;
            string strRel;

            TrlCore_SqlTable_Contribution datacontribution = new TrlCore_SqlTable_Contribution(context);
            datacontribution.TableNameAs = "TB047927";

            strRel = GetDerivation_FilteredContribution(datacontribution, descdecimal);
            // The payment condition is appended after the descriptor predicate, so it narrows
            // whatever rows that predicate already selects.
            strRel = StringFromRelationAnd(context, strRel, datacontribution.PaymentMethodId, "<=", 3);

            strSQL =
                "("
                    + "SELECT SUM ("
                        + datacontribution.AmountAfterRefunds.SqlColName
                        + ") "
                    + datacontribution.GetSql_FromClause()
                    + " WHERE "
                        + strRel
                    + ")";

            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strSQL, ExtCore.ExtCore_Debug.GetSourceLoc());

            return strSQL;
        }
        /// <summary>
        /// Sums Amount for the outer contact, committee id at most 1, over contribution dates from
        /// datetimePeriodStartOfYear through datetimePeriodEnd. Compared with
        /// GetDerivation_ContributionTotalThisPeriod, only the lower date bound differs.
        /// </summary>
        public string GetDerivation_ContributionTotalYearThruPeriodEnd()
        {
            string strSQL;
            string strRel;

            if (context.UseQ)
            {
                TrlCore_SqlTable_Contribution datacontribution = new TrlCore_SqlTable_Contribution(context);
                datacontribution.TableNameAs = "TB047927";

                strRel = StringFromRelation(context, datacontribution.ContactId, "=", ContactId.SqlColName);
                strRel = StringFromRelationAnd(context, strRel, datacontribution.CommitteeId, "<=", 1);
                strRel = StringFromAnd(context, strRel, StringFromDateRange(context, this, datacontribution.ContributionDate.SqlColName, datetimePeriodStartOfYear, datetimePeriodEnd));

                strSQL =
                    "("
                        + "SELECT SUM ("
                            + datacontribution.Amount.SqlColName
                            + ") "
                            + datacontribution.GetSql_FromClause() 
                            + " WHERE "
                                + strRel
                    + ")";
            }
            else
            {
                strRel = StringFromRelation(context, "CL010595", "=", ContactId.SqlColName);
                strRel = StringFromRelationAnd(context, strRel, "CL010796", "<=", 1);
                strRel = StringFromAnd(context, strRel, StringFromDateRange(context, this, "CL010568", datetimePeriodStartOfYear, datetimePeriodEnd));

                strSQL =
                    "("
                        + "SELECT SUM ("
                            + "CL010557"
                            + ") FROM TB010611 WHERE "
                            + strRel
                    + ")";
            }

            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strSQL, ExtCore.ExtCore_Debug.GetSourceLoc());

            return strSQL;
        }
        /// <summary>
        /// Sums AmountAfterRefunds for the outer contact, committee id at most 1, dated from
        /// datetimePeriodStartOfThisYear through datetimeToday, so the window follows the current
        /// date rather than the report period. With no committee logon the result is the literal 0;
        /// otherwise the logon is not read at all.
        /// </summary>
        public string GetDerivation_ContributionTotalYTD()
        {
            string strSQL = "";
            string strRel;

            if (context.@global.sqlcommitteeLogon == null)
            {
                strSQL = "0";
            }
            else
            {
                if (context.UseQ)
                {
                    TrlCore_SqlTable_Contribution datacontribution = new TrlCore_SqlTable_Contribution(context);
                    datacontribution.TableNameAs = "TB047927";

                    strRel = StringFromRelation(context, datacontribution.ContactId, "=", ContactId.SqlColName);
                    strRel = StringFromRelationAnd(context, strRel, datacontribution.CommitteeId, "<=", 1);
                    strRel = StringFromAnd(context, strRel, StringFromDateRange(context, this, "CL010568", datetimePeriodStartOfThisYear, datetimeToday));

                    strSQL =
                        "("
                            + "SELECT SUM ("
                                + datacontribution.AmountAfterRefunds.SqlColName
                                + ") "
                                + datacontribution.GetSql_FromClause() 
                                + " WHERE "
                                    + strRel
                        + ")";
                }
                else
                {
                    strRel = StringFromRelation(context, "CL010595", "=", ContactId.SqlColName);
                    strRel = StringFromRelationAnd(context, strRel, "CL010796", "<=", 1);
                    strRel = StringFromAnd(context, strRel, StringFromDateRange(context, this, "CL010568", datetimePeriodStartOfThisYear, datetimeToday));

                    strSQL =
                        "("
                            + "SELECT SUM ("
                                + "CL010666"
                                + ") FROM TB010611 WHERE "
                                + strRel
                        + ")";
                }
            }

            return strSQL;
        }
        /// <summary>
        /// Maps ContributorTypeId to a display label with a SQL CASE evaluated per row. Several ids
        /// share a label: 4, 7, 20 and 102 give 'Political Org', 8 and 13 give 'PAC', and 100 and
        /// 101 give 'Labor'. Any other id, such as 5, or a NULL id falls to ELSE and yields an
        /// empty string.
        /// </summary>
        public string GetDerivation_ContributorTypeName()
        {
            string strSQL;

            // The integer ids are concatenated into the SQL text, so each branch reads like WHEN
            // column = 9. The order of the WHEN clauses does not change the result, because no id
            // appears twice.
            strSQL =
                "(CASE WHEN "
                + ContributorTypeId.SqlColName + " = " + 1
                + " THEN 'Individual' "

                + " WHEN "
                + ContributorTypeId.SqlColName + " = " + 9
                + " THEN 'Anonymous'  "

                + " WHEN "
                + ContributorTypeId.SqlColName + " = " + 6
                + " THEN 'Candidate'  "

                + " WHEN "
                + ContributorTypeId.SqlColName + " = " + 11
                + " THEN 'Foundation'  "

                + " WHEN "
                + ContributorTypeId.SqlColName + " = " + 3
                + " THEN 'Corporation' "

                + " WHEN "
                + ContributorTypeId.SqlColName + " = " + 12
                + " THEN 'Government' "                

                + " WHEN "
                + ContributorTypeId.SqlColName + " = " + 8
                + " THEN 'PAC' "

                + " WHEN "
                + ContributorTypeId.SqlColName + " = " + 4
                + " THEN 'Political Org' "

                + " WHEN "
                + ContributorTypeId.SqlColName + " = " + 20
                + " THEN 'Political Org' "

                + " WHEN "
                + ContributorTypeId.SqlColName + " = " + 7
                + " THEN 'Political Org' "

                + " WHEN "
                + ContributorTypeId.SqlColName + " = " + 102
                + " THEN 'Political Org' "

                + " WHEN "
                + ContributorTypeId.SqlColName + " = " + 13
                + " THEN 'PAC' "

                + " WHEN "
                + ContributorTypeId.SqlColName + " = " + 2
                + " THEN 'Partnership' "

                + " WHEN "
                + ContributorTypeId.SqlColName + " = " + 101
                + " THEN 'Labor' "

                + " WHEN "
                + ContributorTypeId.SqlColName + " = " + 100
                + " THEN 'Labor' "

                + " ELSE "
                    + "''"
                + " END"
                + ")";

            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strSQL, ExtCore.ExtCore_Debug.GetSourceLoc());

            return strSQL;
        }
        /// <summary>
        /// Returns the most recent DateOpened among the outer contact's e-mail messages. The IS NOT
        /// NULL condition excludes unopened rows, so a contact whose messages were never opened
        /// gets no row and the subquery yields NULL. Ordering by DateOpened DESC, then MessageId
        /// DESC, makes TOP (1) pick the newest date, taking the higher message id first on ties.
        /// </summary>
        public string GetDerivation_EmailLastOpenDate()
        {
            string strSQL;
            string strRel;

            if (context.UseQ)
            {
                TrlCore_SqlTable_EmailMessage dataemailmessage = new TrlCore_SqlTable_EmailMessage(context);

                strRel = StringFromRelation(context, dataemailmessage.VoterId, "=", ContactId.SqlColName);
                // The operator ' IS NOT ' and the value NULL are passed as separate pieces, which
                // together form the null test.
                strRel = StringFromRelationAnd(context, strRel, dataemailmessage.DateOpened, " IS NOT ", "NULL");


                strSQL = "(SELECT TOP (1) ("
                        + dataemailmessage.DateOpened.SqlColName
                    + ") FROM TB011157 WHERE "
                    + strRel
                    + " ORDER BY "
                        + dataemailmessage.DateOpened.SqlColName
                        + " DESC , "
                        + dataemailmessage.MessageId.SqlColName
                    + " DESC )";
            }
            else
            {
                strRel = StringFromRelation(context, "CL011169", "=", ContactId.SqlColName);
                strRel = StringFromRelationAnd(context, strRel, "CL011164", " IS NOT ", "NULL");

                strSQL = "(SELECT TOP (1) (CL011164) FROM TB011157 WHERE "
                    + strRel
                    + " ORDER BY "
                        + "CL011164"
                    + " DESC , "
                        + "CL011160"
                    + " DESC )";
            }

            return strSQL;
        }
        /// <summary>
        /// Returns the latest submission date among the outer contact's e-mail messages, picked by
        /// TOP (1) with the date descending and then the message id descending. There is no null
        /// filter, but SQL Server sorts NULLs last when descending, so NULL comes back only when no
        /// message has a date or the contact has no messages. This method is built only from the
        /// table object, whatever context.UseQ holds.
        /// </summary>
        public string GetDerivation_EmailLastSentDate()
        {
            string strSQL;
            string strRel;

            TrlCore_SqlTable_EmailMessage dataemailmessage = new TrlCore_SqlTable_EmailMessage(context);

            strRel = StringFromRelation(context, dataemailmessage.VoterId, "=", ContactId.SqlColName);

            strSQL = "(SELECT TOP (1) ("
                        + dataemailmessage.DateSubmittedToHurricane.SqlColName
                    + ") FROM TB011157 WHERE "
                    + strRel
                    + " ORDER BY "
                        + dataemailmessage.DateSubmittedToHurricane.SqlColName
                        + " DESC , "
                        + dataemailmessage.MessageId.SqlColName
                    + " DESC )";

            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strSQL, ExtCore.ExtCore_Debug.GetSourceLoc());

            return strSQL;
        }
        /// <summary>
        /// Counts e-mail messages to the outer contact that were sent to the contact's current
        /// EmailAddress and are flagged Opened = 1. COUNT(*) gives 0 when nothing matches, unlike
        /// the SUM-based totals, which give NULL. Messages sent to any other address of the same
        /// contact are not counted.
        /// </summary>
        public string GetDerivation_EmailMessagesOpened()
        {
            string strSQL;
            string strRel;

            if (context.UseQ)
            {
                TrlCore_SqlTable_EmailMessage dataemailmessage = new TrlCore_SqlTable_EmailMessage(context);

                strRel = StringFromRelation(context, dataemailmessage.VoterId, "=", ContactId.SqlColName);
                // Compares two columns: the message's recipient address with the outer row's
                // EmailAddress column.
                strRel = StringFromRelationAnd(context, strRel, dataemailmessage.AddressTo, "=", EmailAddress.SqlColName);
                strRel = StringFromRelationAnd(context, strRel, dataemailmessage.Opened, "=", 1);

                strSQL = "(SELECT COUNT (*) FROM TB011157 WHERE "
                    + strRel
                    + ")";
            }
            else
            {
                strRel = StringFromRelation(context, "CL011169", "=", ContactId.SqlColName);
                strRel = StringFromRelationAnd(context, strRel, "CL011174", "=", EmailAddress.SqlColName);
                strRel = StringFromRelationAnd(context, strRel, "CL044624", "=", 1);

                strSQL = "(SELECT COUNT (*) FROM TB011157 WHERE "
                    + strRel
                    + ")";
            }

            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strSQL, ExtCore.ExtCore_Debug.GetSourceLoc());

            return strSQL;
        }
    }
}
