/*
 * Builds SQL text for the voter table's virtual columns. Each public method returns one
 * parenthesized scalar expression, most of them a correlated subquery that counts or sums rows in
 * another table whose contact or voter column equals this table's ContactId column, so the value
 * is worked out per voter row once the text is placed in a larger query. Most methods branch on
 * context.UseQ: when it is set, column objects and the FROM clause come from a new helper table
 * object; otherwise fixed table and column names are used. Filters grow by passing a string
 * through the StringFromRelation, StringFromRelationAnd and StringFromAnd helpers called on this
 * table. Nothing here runs a query, and the period-based methods read the datetimePeriod fields at
 * call time.
 */
using System.Data.SqlClient;

using ExtCore;

namespace TrlCore {
    public partial class TrlCore_SqlTable_Voter: TrlCore_SqlTable {

        //$$102 virtual columns based on TrlCore_SqlTable_Contribution
        public string GetDer_NonMonetaryContributions_count() {
            // Counts, per voter, contribution rows for that contact whose committee value is at
            // most 1 and whose payment method equals 4. Because COUNT is used, a voter with no
            // matching rows gets 0 rather than NULL.
            string derivation;
            string s;
            // The helper object's alias is set before any column or FROM text is asked for, so
            // every later call on voth sees it.
            if (this.context.UseQ) {
                var voth = new TrlCore_SqlTable_Contribution(context);
                voth.TableNameAs = "TB047927";
                // ContactId.SqlColName is this voter table's column and goes in as the right-hand
                // side, so the subquery compares against the outer row rather than a constant;
                // this is what makes the count per voter.
                s = StringFromRelation(context, voth.ContactId, "=", ContactId.SqlColName);
                s = StringFromRelationAnd(context, s, voth.CommitteeId, "<=", 1);
                s = StringFromRelationAnd(context, s, voth.PaymentMethodId, "=", 4);
                // The whole subquery is wrapped in parentheses so the caller can drop it in as a
                // single operand or select-list item.
                derivation = "(SELECT COUNT (*) " + voth.GetSql_FromClause() + " WHERE " + s + ")";
            } else {
                // Without UseQ the same three relations are built from fixed column names, and the
                // FROM clause names the table directly with no alias.
                s = StringFromRelation(context, "CL010595", "=", ContactId.SqlColName);
                s = StringFromRelationAnd(context, s, "CL010796", "<=", 1);
                s = StringFromRelationAnd(context, s, "CL010582", "=", 4);
                derivation = $"(SELECT COUNT (*) FROM TB010611 WHERE " + s + ")";
            }
            // The finished text and the source location from ExtCore_Debug.GetSourceLoc go to
            // TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly. Strings are immutable and
            // passed by value here, so the returned text is exactly what was built above.
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context,derivation,ExtCore_Debug.GetSourceLoc());
            return derivation;
        } // GetDer_NonMonetaryContributions_count
        /// <summary>
        /// Sums the amount column of the same non-monetary contribution rows, limited by date to
        /// the day before datetimePeriodStart. SQL's SUM over no rows gives NULL, so a voter with
        /// no matching earlier contributions gets NULL, not 0.
        /// </summary>
        public string GetDer_NonMonetaryContributionsBeforePeriod() {
            string derivation;
            string s;
            if (this.context.UseQ) {
                var voth = new TrlCore_SqlTable_Contribution(context);
                voth.TableNameAs = "TB047927";
                s = StringFromRelation(context, voth.ContactId, "=", ContactId.SqlColName);
                s = StringFromRelationAnd(context, s, voth.CommitteeId, "<=", 1);
                // AddDays(-1.0) moves the bound back one day. For a period that starts on the
                // first of a month, StringFromDateTo receives the last day of the previous month.
                s = StringFromAnd(context, s, StringFromDateTo(context, voth.ContributionDate, datetimePeriodStart.AddDays(-1.0)));
                s = StringFromRelationAnd(context, s, voth.PaymentMethodId, "=", 4);
                // The relations are added in the same order as in the count method, with the date
                // test inserted between the committee and payment method tests.
                derivation = "(SELECT SUM (" + voth.Amount.SqlColName + ") " + voth.GetSql_FromClause() + " WHERE " + s + ")";
            } else {
                s = StringFromRelation(context, "CL010595", "=", ContactId.SqlColName);
                s = StringFromRelationAnd(context, s, "CL010796", "<=", 1);
                // The fixed-name branch uses the same shifted bound, so both branches cut off at
                // the same day.
                s = StringFromAnd(context, s, StringFromDateTo(context, "CL010568", datetimePeriodStart.AddDays(-1.0)));
                s = StringFromRelationAnd(context, s, "CL010582", "=", 4);
                derivation = $"(SELECT SUM (CL010557) FROM TB010611 WHERE " + s + ")";
            }
            return derivation;
        } // GetDer_NonMonetaryContributionsBeforePeriod
        /// <summary>
        /// Same non-monetary sum, but the date window is Date_Special_Start to Date_Special_End
        /// from context.global.sqlcommitteeLogon rather than this table's period fields. Changing
        /// this table's period therefore does not change this result.
        /// </summary>
        public string GetDer_NonMonetaryContributionsDateRange() {
            string derivation;
            string s;
            if (this.context.UseQ) {
                var voth = new TrlCore_SqlTable_Contribution(context);
                voth.TableNameAs = "TB047927";
                s = StringFromRelation(context, voth.ContactId, "=", ContactId.SqlColName);
                s = StringFromRelationAnd(context, s, voth.CommitteeId, "<=", 1);
                // StringFromDateRange receives the committee logon object as its second argument
                // here, whereas the period methods pass this.
                s = StringFromAnd(context, s, StringFromDateRange(context, context.global.sqlcommitteeLogon, voth.ContributionDate.SqlColName, context.global.sqlcommitteeLogon.Date_Special_Start, context.global.sqlcommitteeLogon.Date_Special_End));
                s = StringFromRelationAnd(context, s, voth.PaymentMethodId, "=", 4);
                derivation = "(SELECT SUM (" + voth.Amount.SqlColName + ") " + voth.GetSql_FromClause() + " WHERE " + s + ")";
            } else {
                s = StringFromRelation(context, "CL010595", "=", ContactId.SqlColName);
                s = StringFromRelationAnd(context, s, "CL010796", "<=", 1);
                s = StringFromAnd(context, s, StringFromDateRange(context, context.global.sqlcommitteeLogon, "CL010568", context.global.sqlcommitteeLogon.Date_Special_Start, context.global.sqlcommitteeLogon.Date_Special_End));
                s = StringFromRelationAnd(context, s, "CL010582", "=", 4);
                derivation = $"(SELECT SUM (CL010557) FROM TB010611 WHERE " + s + ")";
            }
            // Like the count method, this sum is also handed to
            // SQLDerivationStringToTextFile_MarkOnly before it is returned.
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, derivation, ExtCore_Debug.GetSourceLoc());
            return derivation;
        } // GetDer_NonMonetaryContributionsDateRange
        /// <summary>
        /// Sums non-monetary amounts whose contribution date falls in the window from
        /// datetimePeriodStart to datetimePeriodEnd, with this table passed to StringFromDateRange.
        /// </summary>
        public string GetDer_NonMonetaryContributionsThisPeriod() {
            string derivation;
            string s;
            if (this.context.UseQ) {
                var voth = new TrlCore_SqlTable_Contribution(context);
                voth.TableNameAs = "TB047927";
                s = StringFromRelation(context, voth.ContactId, "=", ContactId.SqlColName);
                s = StringFromRelationAnd(context, s, voth.CommitteeId, "<=", 1);
                // Both bounds come from fields on this table, so they must hold the intended
                // period before the call. The text is built once and captures their values at that
                // moment.
                s = StringFromAnd(context, s, StringFromDateRange(context, this, voth.ContributionDate.SqlColName, datetimePeriodStart, datetimePeriodEnd));
                s = StringFromRelationAnd(context, s, voth.PaymentMethodId, "=", 4);
                derivation = "(SELECT SUM (" + voth.Amount.SqlColName + ") " + voth.GetSql_FromClause() + " WHERE " + s + ")";
            } else {
                s = StringFromRelation(context, "CL010595", "=", ContactId.SqlColName);
                s = StringFromRelationAnd(context, s, "CL010796", "<=", 1);
                s = StringFromAnd(context, s, StringFromDateRange(context, this, "CL010568", datetimePeriodStart, datetimePeriodEnd));
                s = StringFromRelationAnd(context, s, "CL010582", "=", 4);
                derivation = $"(SELECT SUM (CL010557) FROM TB010611 WHERE " + s + ")";
            }
            return derivation;
        } // GetDer_NonMonetaryContributionsThisPeriod
        /// <summary>
        /// Cumulative sum: only an upper bound of datetimePeriodEnd is applied, so every earlier
        /// matching contribution is included, whatever its year.
        /// </summary>
        public string GetDer_NonMonetaryContributionsThruPeriodEnd() {
            string derivation;
            string s;
            if (this.context.UseQ) {
                var voth = new TrlCore_SqlTable_Contribution(context);
                voth.TableNameAs = "TB047927";
                s = StringFromRelation(context, voth.ContactId, "=", ContactId.SqlColName);
                s = StringFromRelationAnd(context, s, voth.CommitteeId, "<=", 1);
                // StringFromDateTo takes the column object itself here, while StringFromDateRange
                // elsewhere takes its SqlColName string.
                s = StringFromAnd(context, s, StringFromDateTo(context, voth.ContributionDate, datetimePeriodEnd));
                s = StringFromRelationAnd(context, s, voth.PaymentMethodId, "=", 4);
                derivation = "(SELECT SUM (" + voth.Amount.SqlColName + ") " + voth.GetSql_FromClause() + " WHERE " + s + ")";
            } else {
                s = StringFromRelation(context, "CL010595", "=", ContactId.SqlColName);
                s = StringFromRelationAnd(context, s, "CL010796", "<=", 1);
                s = StringFromAnd(context, s, StringFromDateTo(context, "CL010568", datetimePeriodEnd));
                s = StringFromRelationAnd(context, s, "CL010582", "=", 4);
                derivation = $"(SELECT SUM (CL010557) FROM TB010611 WHERE " + s + ")";
            }
            return derivation;
        } // GetDer_NonMonetaryContributionsThruPeriodEnd
        /// <summary>
        /// Year-to-date sum: the window runs from datetimePeriodStartOfYear to datetimePeriodEnd.
        /// With a period ending mid-year, everything from the start of that year up to the end date
        /// is added.
        /// </summary>
        public string GetDer_NonMonetaryContributionsYearThruPeriodEnd() {
            string derivation;
            string s;
            if (this.context.UseQ) {
                var voth = new TrlCore_SqlTable_Contribution(context);
                voth.TableNameAs = "TB047927";
                s = StringFromRelation(context, voth.ContactId, "=", ContactId.SqlColName);
                s = StringFromRelationAnd(context, s, voth.CommitteeId, "<=", 1);
                s = StringFromAnd(context, s, StringFromDateRange(context, this, voth.ContributionDate.SqlColName, datetimePeriodStartOfYear, datetimePeriodEnd));
                s = StringFromRelationAnd(context, s, voth.PaymentMethodId, "=", 4);
                derivation = "(SELECT SUM (" + voth.Amount.SqlColName + ") " + voth.GetSql_FromClause() + " WHERE " + s + ")";
            } else {
                s = StringFromRelation(context, "CL010595", "=", ContactId.SqlColName);
                s = StringFromRelationAnd(context, s, "CL010796", "<=", 1);
                s = StringFromAnd(context, s, StringFromDateRange(context, this, "CL010568", datetimePeriodStartOfYear, datetimePeriodEnd));
                s = StringFromRelationAnd(context, s, "CL010582", "=", 4);
                derivation = $"(SELECT SUM (CL010557) FROM TB010611 WHERE " + s + ")";
            }
            return derivation;
        } // GetDer_NonMonetaryContributionsYearThruPeriodEnd
        //$ End virtual columns based on TrlCore_SqlTable_Contribution

        //$$m VoterAddress virtual columns
        public string GetDerivation_AddressCount() {
            // Counts every address row for the voter, current or former. Only the relation text
            // depends on UseQ. Both branches put it into the same fixed FROM clause, and the
            // helper object supplies just its ContactId column.
            string sel;
            if (this.context.UseQ) {
                var voth = new TrlCore_SqlTable_VoterAddress(context);
                sel = StringFromRelation(this.context, voth.ContactId, "=", ContactId.SqlColName);
            } else {
                sel = StringFromRelation(this.context, "CL044743", "=", ContactId.SqlColName);
            }
            return $"(SELECT COUNT (*) FROM TB044698 WHERE " + sel + ")";
        } // GetDerivation_AddressCount
        /// <summary>
        /// Adds Flag_Former = 0 to the plain count, so an address marked former is left out.
        /// </summary>
        public string GetDerivation_AddressCountCurrent() {
            string sel;
            if (this.context.UseQ) {
                var voth = new TrlCore_SqlTable_VoterAddress(context);
                sel = StringFromRelation(this.context, voth.ContactId, "=", ContactId.SqlColName);
                // Each further relation is ANDed to sel, narrowing the set, so order does not
                // change the count.
                sel = StringFromRelationAnd(this.context, sel, voth.Flag_Former, "=", 0);
            } else {
                sel = StringFromRelation(this.context, "CL044743", "=", ContactId.SqlColName);
                sel = StringFromRelationAnd(this.context, sel, "CL044787", "=", 0);
            }
            return $"(SELECT COUNT (*) FROM TB044698 WHERE " + sel + ")";
        } // GetDerivation_AddressCountCurrent
        /// <summary>
        /// Counts current addresses with the default-display flag set. Both tests are ANDed, so a
        /// former address is not counted even if it carries the flag.
        /// </summary>
        public string GetDerivation_AddressFlagCount_DefaultDisplay() {
            string derivation;
            string sel;
            if (this.context.UseQ) {
                var voth = new TrlCore_SqlTable_VoterAddress(context);
                sel = StringFromRelation(this.context, voth.ContactId, "=", ContactId.SqlColName);
                sel = StringFromRelationAnd(this.context, sel, voth.Flag_Former, "=", 0);
                sel = StringFromRelationAnd(this.context, sel, voth.Flag_DefaultDisplay, "=", 1);
            } else {
                sel = StringFromRelation(this.context, "CL044743", "=", ContactId.SqlColName);
                sel = StringFromRelationAnd(this.context, sel, "CL044787", "=", 0);
                sel = StringFromRelationAnd(this.context, sel, "CL044786", "=", 1);
            }
            // The text is kept in derivation so it can be passed to
            // SQLDerivationStringToTextFile_MarkOnly before it is returned.
            derivation = $"(SELECT COUNT (*) FROM TB044698 WHERE " + sel + ")";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, derivation, ExtCore_Debug.GetSourceLoc());
            return derivation;
        } // GetDerivation_AddressFlagCount_DefaultDisplay
        /// <summary>
        /// Former addresses only. This compares Flag_Former to 1 and, unlike the other flag counts,
        /// tests no second flag.
        /// </summary>
        public string GetDerivation_AddressFlagCount_Former() {
            string sel;
            if (this.context.UseQ) {
                var voth = new TrlCore_SqlTable_VoterAddress(context);
                sel = StringFromRelation(this.context, voth.ContactId, "=", ContactId.SqlColName);
                sel = StringFromRelationAnd(this.context, sel, voth.Flag_Former, "=", 1);
            } else {
                sel = StringFromRelation(this.context, "CL044743", "=", ContactId.SqlColName);
                sel = StringFromRelationAnd(this.context, sel, "CL044787", "=", 1);
            }
            return $"(SELECT COUNT (*) FROM TB044698 WHERE " + sel + ")";
        } // GetDerivation_AddressFlagCount_Former
        /// <summary>
        /// Current addresses with the mailing flag set: Flag_Former must be 0 and Flag_Mailing must
        /// be 1.
        /// </summary>
        public string GetDerivation_AddressFlagCount_Mailing() {
            string sel;
            if (this.context.UseQ) {
                var voth = new TrlCore_SqlTable_VoterAddress(context);
                sel = StringFromRelation(this.context, voth.ContactId, "=", ContactId.SqlColName);
                sel = StringFromRelationAnd(this.context, sel, voth.Flag_Former, "=", 0);
                sel = StringFromRelationAnd(this.context, sel, voth.Flag_Mailing, "=", 1);
            } else {
                sel = StringFromRelation(this.context, "CL044743", "=", ContactId.SqlColName);
                sel = StringFromRelationAnd(this.context, sel, "CL044787", "=", 0);
                sel = StringFromRelationAnd(this.context, sel, "CL044789", "=", 1);
            }
            return $"(SELECT COUNT (*) FROM TB044698 WHERE " + sel + ")";
        } // GetDerivation_AddressFlagCount_Mailing
        /// <summary>
        /// Current addresses flagged as main home. Same pattern as the mailing count, and the text
        /// is also passed to SQLDerivationStringToTextFile_MarkOnly.
        /// </summary>
        public string GetDerivation_AddressFlagCount_MainHome() {
            string derivation;
            string sel;
            if (this.context.UseQ) {
                var voth = new TrlCore_SqlTable_VoterAddress(context);
                sel = StringFromRelation(this.context, voth.ContactId, "=", ContactId.SqlColName);
                sel = StringFromRelationAnd(this.context, sel, voth.Flag_Former, "=", 0);
                sel = StringFromRelationAnd(this.context, sel, voth.Flag_MainHome, "=", 1);
            } else {
                sel = StringFromRelation(this.context, "CL044743", "=", ContactId.SqlColName);
                sel = StringFromRelationAnd(this.context, sel, "CL044787", "=", 0);
                sel = StringFromRelationAnd(this.context, sel, "CL044790", "=", 1);
            }
            derivation = $"(SELECT COUNT (*) FROM TB044698 WHERE " + sel + ")";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context,derivation,ExtCore_Debug.GetSourceLoc());
            return derivation;
        } // GetDerivation_AddressFlagCount_MainHome    
        /// <summary>
        /// Current addresses flagged as main work, built and passed on the same way as the main
        /// home count.
        /// </summary>
        public string GetDerivation_AddressFlagCount_MainWork() {
            string derivation;
            string sel;
            if (this.context.UseQ) {
                var voth = new TrlCore_SqlTable_VoterAddress(context);
                sel = StringFromRelation(this.context, voth.ContactId, "=", ContactId.SqlColName);
                sel = StringFromRelationAnd(this.context, sel, voth.Flag_Former, "=", 0);
                sel = StringFromRelationAnd(this.context, sel, voth.Flag_MainWork, "=", 1);
            } else {
                sel = StringFromRelation(this.context, "CL044743", "=", ContactId.SqlColName);
                sel = StringFromRelationAnd(this.context, sel, "CL044787", "=", 0);
                sel = StringFromRelationAnd(this.context, sel, "CL044791", "=", 1);
            }
            derivation = $"(SELECT COUNT (*) FROM TB044698 WHERE " + sel + ")";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, derivation, ExtCore_Debug.GetSourceLoc());
            return derivation;
        } // GetDerivation_AddressFlagCount_MainWork
        /// <summary>
        /// Current addresses flagged as other home: Flag_Former 0 and Flag_OtherHome 1.
        /// </summary>
        public string GetDerivation_AddressFlagCount_OtherHome() {
            string sel;
            if (this.context.UseQ) {
                var voth = new TrlCore_SqlTable_VoterAddress(context);
                sel = StringFromRelation(this.context, voth.ContactId, "=", ContactId.SqlColName);
                sel = StringFromRelationAnd(this.context, sel, voth.Flag_Former, "=", 0);
                sel = StringFromRelationAnd(this.context, sel, voth.Flag_OtherHome, "=", 1);
            } else {
                sel = StringFromRelation(this.context, "CL044743", "=", ContactId.SqlColName);
                sel = StringFromRelationAnd(this.context, sel, "CL044787", "=", 0);
                sel = StringFromRelationAnd(this.context, sel, "CL044807", "=", 1);
            }
            return $"(SELECT COUNT (*) FROM TB044698 WHERE " + sel + ")";
        } // GetDerivation_AddressFlagCount_OtherHome
        /// <summary>
        /// Current addresses flagged as other work: Flag_Former 0 and Flag_OtherWork 1.
        /// </summary>
        public string GetDerivation_AddressFlagCount_OtherWork() {
            string sel;
            if (this.context.UseQ) {
                var voth = new TrlCore_SqlTable_VoterAddress(context);
                sel = StringFromRelation(this.context, voth.ContactId, "=", ContactId.SqlColName);
                sel = StringFromRelationAnd(this.context, sel, voth.Flag_Former, "=", 0);
                sel = StringFromRelationAnd(this.context, sel, voth.Flag_OtherWork, "=", 1);
            } else {
                sel = StringFromRelation(this.context, "CL044743", "=", ContactId.SqlColName);
                sel = StringFromRelationAnd(this.context, sel, "CL044787", "=", 0);
                sel = StringFromRelationAnd(this.context, sel, "CL044808", "=", 1);
            }
            return $"(SELECT COUNT (*) FROM TB044698 WHERE " + sel + ")";
        } // GetDerivation_AddressFlagCount_OtherWork
        /// <summary>
        /// Current addresses flagged for registration: Flag_Former 0 and Flag_Registration 1.
        /// </summary>
        public string GetDerivation_AddressFlagCount_Registration() {
            string sel;
            if (this.context.UseQ) {
                var voth = new TrlCore_SqlTable_VoterAddress(context);
                sel = StringFromRelation(this.context, voth.ContactId, "=", ContactId.SqlColName);
                sel = StringFromRelationAnd(this.context, sel, voth.Flag_Former, "=", 0);
                sel = StringFromRelationAnd(this.context, sel, voth.Flag_Registration, "=", 1);
            } else {
                sel = StringFromRelation(this.context, "CL044743", "=", ContactId.SqlColName);
                sel = StringFromRelationAnd(this.context, sel, "CL044787", "=", 0);
                sel = StringFromRelationAnd(this.context, sel, "CL044792", "=", 1);
            }
            return $"(SELECT COUNT (*) FROM TB044698 WHERE " + sel + ")";
        } // GetDerivation_AddressFlagCount_Registration
        //$ End VoterAddress virtual columns

        //$$m General ExtCore virtual columns
        public string GetDerivation_AdhocDateTime1() {
            // Returns the SQL literal NULL, so the column can appear in a select list but has no
            // value on any row.
            return $"NULL";
        }
        /// <summary>
        /// Age in whole years from BirthDate to the database server's clock at the time the query
        /// runs, not when this text is built.
        /// </summary>
        public string GetDerivation_Age() {
            string select;
            // DATEDIFF gives a whole day count, and dividing by 365.25 gives a fractional year.
            // ROUND to 0 places, then the cast to int. For example, 10,000 days gives 27.38 and so
            // 27, while 10,100 days gives 27.65 and rounds up to 28.
            select = "(CAST ((ROUND (((DATEDIFF (day," + BirthDate.SqlColName + ",GETDATE())) / 365.25),0)) AS int))";
            // The CASE returns NULL outright when BirthDate is NULL and only evaluates the age
            // expression for rows that have a birth date.
            return "(CASE WHEN " + BirthDate.SqlColName + " IS NULL THEN (NULL) ELSE " + select + " END)";
        } // GetDerivation_Age
        //$ End General ExtCore virtual columns

        //$$m EmailMessage virtual columns
        public string GetDerivation_AltEmailMessagesOpened() {
            // Counts email message rows for this voter that were sent to the voter's alternate
            // address and are marked opened.
            string derivation;
            if (this.context.UseQ) {
                var voth = new TrlCore_SqlTable_EmailMessage(context);
                string s = StringFromRelation(this.context, voth.VoterId, "=", ContactId.SqlColName);
                // AltEmailAddress.SqlColName goes in as the value, so this compares two columns:
                // the message's recipient and the outer row's alternate address. Under SQL's =
                // rules, a voter with a NULL alternate address matches nothing and gets 0.
                s = StringFromRelationAnd(this.context, s, voth.AddressTo, "=", AltEmailAddress.SqlColName);
                s = StringFromRelationAnd(this.context, s, voth.Opened, "=", 1);
                derivation = $"(SELECT COUNT (*) FROM TB011157 WHERE " + s + ")";
            } else {
                // The fixed-name branch builds the same three relations against the same table
                // named in the FROM clause of the UseQ branch.
                string s = StringFromRelation(this.context, "CL011169", "=", ContactId.SqlColName);
                s = StringFromRelationAnd(this.context, s, "CL011174", "=", AltEmailAddress.SqlColName);
                s = StringFromRelationAnd(this.context, s, "CL044624", "=", 1);
                derivation = $"(SELECT COUNT (*) FROM TB011157 WHERE " + s + ")";
            }
            return derivation;
        } // GetDerivation_AltEmailMessagesOpened

    }
}
