/*
 * Extension methods on ExtCore_SpeechSentence read the next tokens of a spoken search command and
 * narrow a voter query by ANDing new WHERE terms onto it. Each returns 0 on success; on failure it
 * returns 1 or the value from a GetError_ helper, with strError carrying the message. Tokens are
 * peeked with InspectToken and consumed with SkipInspectedTokens or GetRequiredToken.
 */
using ExtCore;

namespace TrlCore {
    public static class TrlCore_SpeechSentence {
        /// <summary>
        /// Picks a match mode, then reads one name token and ANDs onto the voter query a single OR
        /// term that tests last, first and middle name with the same relation and value.
        /// </summary>
        public static int Process_Contact_AnyNamePart(this ExtCore_SpeechSentence speechsentence, TrlCore_SqlTable_Voter sqlvoter, out string strError) {
            TrlCore_Context context = speechsentence.context as TrlCore_Context;
            ExtCore_MatchEntry me;

            strError = null;
            // any name part equal {name}
            string token = speechsentence.InspectToken();

            // A null peek means the command ended before any match mode, so this is reported as a
            // missing token.
            if (token == null) {
                return speechsentence.GetError_MissingTokenAtEndOfCommand(out strError); /* error */
            }

            if (ExtCore_MatchSet.Matches_Equal(context, speechsentence, out me)) {
                token = speechsentence.GetRequiredToken(out strError);

                // GetRequiredToken has already filled strError, so returning 1 keeps its message.
                if (token == null) {
                    return 1; /* error */
                }

                string wheresql = ExtCore_SqlBuilder.StringFromRelation(context, sqlvoter.LastName, "=", token);

                wheresql = ExtCore_SqlBuilder.StringFromRelationOr(context, wheresql, sqlvoter.FirstName, "=", token);
                wheresql = ExtCore_SqlBuilder.StringFromRelationOr(context, wheresql, sqlvoter.MiddleName, "=", token);
                sqlvoter.WhereAnd(wheresql);
            } else if (ExtCore_MatchSet.Matches_BeginsWith(context, speechsentence, out me)) {
                token = speechsentence.GetRequiredToken(out strError);

                if (token == null) {
                    return 1; /* error */
                }
                // Prefix match: a token of Smi becomes Smi%, which matches Smith in any of the
                // three name columns.
                string like = token + "%";
                string wheresql = ExtCore_SqlBuilder.StringFromRelation(context, sqlvoter.LastName, " LIKE ", like);

                wheresql = ExtCore_SqlBuilder.StringFromRelationOr(context, wheresql, sqlvoter.FirstName, " LIKE ", like);
                wheresql = ExtCore_SqlBuilder.StringFromRelationOr(context, wheresql, sqlvoter.MiddleName, " LIKE ", like);
                sqlvoter.WhereAnd(wheresql);
            } else if (ExtCore_MatchSet.Matches_Contains(context, speechsentence, out me)) {
                token = speechsentence.GetRequiredToken(out strError);

                if (token == null) {
                    return 1; /* error */
                }
                // Substring match: a token of mit becomes %mit%, which matches Smith or Mitchell
                // anywhere in a name.
                string like = "%" + token + "%";
                string wheresql = ExtCore_SqlBuilder.StringFromRelation(context, sqlvoter.LastName, " LIKE ", like);

                wheresql = ExtCore_SqlBuilder.StringFromRelationOr(context, wheresql, sqlvoter.FirstName, " LIKE ", like);
                wheresql = ExtCore_SqlBuilder.StringFromRelationOr(context, wheresql, sqlvoter.MiddleName, " LIKE ", like);
                sqlvoter.WhereAnd(wheresql);
            } else {
                // The peeked token fits none of the three match modes.
                return speechsentence.GetError_UnexpectedToken(token, out strError); /* error */
            }
            return 0;
        }

        /// <summary>
        /// Reads optional date-range and amount clauses in any order and any number, ANDs them into
        /// one expression on contribution columns, then adds an EXISTS subquery that requires at
        /// least one such contribution row for the voter.
        /// </summary>
        public static int Process_Contact_WithContributions(this ExtCore_SpeechSentence speechsentence, TrlCore_SqlTable_Voter sqlvoter, out string strError) {
            TrlCore_Context           context  = speechsentence.context as TrlCore_Context;
            ExtCore_DateRange         date_range;
            decimal                   amount1, amount2;
            int                       nresult;
            string                    token, relation, logic_and,                   buildsql, contact_id_equal, sql_expression;
            // Used here only to supply the contribution column objects for the SQL expressions.
            TrlCore_SqlTable_Contribution     sqlcontribution      = new TrlCore_SqlTable_Contribution(context);
            bool                      done = false;

            strError = null;

  /* contributions for "from" {Date_Range} */
  /*                   [where amount [ {relation} Number [ {logic} amount {relation} Number ]] */

            sql_expression = "";

            // The loop ends at the end of input or at the first token that is not from, for or
            // where. That token is not skipped, so the caller can still read it.
            while (!done) {
                token = speechsentence.InspectToken();

                if (token == null) {
                    break;
                }
                switch (token) {
                  case "from":
                  case "for":
                    speechsentence.SkipInspectedTokens();
                    if (speechsentence.Process_DateRange(out date_range, out nresult, out strError) != 0) {
                        return 1; /* error */
                    }
                    // Each date clause adds another AND term, so two from clauses must both hold.
                    sql_expression = ExtCore_SqlTable.StringFromDateRangeAnd(context, sql_expression, sqlcontribution.ContributionDate, date_range.Start, date_range.End);
                    break;
                  case "where":
                    speechsentence.SkipInspectedTokens();
                    token = speechsentence.InspectToken();

                    if (token == null) {
                        return speechsentence.GetError_MissingTokenAtEndOfCommand(out strError); /* error */
                    }
                    if (token != "amount") {
                        return speechsentence.GetError_UnexpectedToken(token, out strError); /* error */
                    }
                    speechsentence.SkipInspectedTokens();
                    if (speechsentence.Process_Amount(out relation, out amount1, out logic_and, out amount2, out strError) != 0) {
                        return 1; /* error */
                    }
                    // A null relation means no amount comparison was parsed. For between, amounts
                    // of 100 and 500 give AmountAfterRefunds >= 100 AND AmountAfterRefunds <= 500.
                    if (relation != null) {
                        if (relation == "between") {
                            sql_expression = ExtCore_SqlBuilder.StringFromRelationAnd(context, sql_expression, sqlcontribution.AmountAfterRefunds, ">=", amount1);
                            sql_expression = ExtCore_SqlBuilder.StringFromRelationAnd(context, sql_expression, sqlcontribution.AmountAfterRefunds, "<=", amount2);
                        } else {
                            sql_expression = ExtCore_SqlBuilder.StringFromRelationAnd(context, sql_expression, sqlcontribution.AmountAfterRefunds, relation, amount1);
                        }
                    }
                    // Whatever is returned in logic_and is passed as the relation operator for the
                    // comparison against amount2.
                    if (logic_and != null) {
                        sql_expression = ExtCore_SqlBuilder.StringFromRelationAnd(context, sql_expression, sqlcontribution.AmountAfterRefunds, logic_and, amount2);
                    }
                    break;
                  default:
                    done = true;
                    break;
                }
            }
            // The subquery column is compared with the voter's ContactId column, so each voter row
            // is checked only against its own contributions.
            contact_id_equal = ExtCore_SqlBuilder.StringFromRelation(context, "CL010595", "=", sqlvoter.ContactId.SqlColName, false);
            // With no date or amount clauses, any contribution row for the contact satisfies the
            // EXISTS.
            if (sql_expression != "") {
                contact_id_equal = ExtCore_SqlBuilder.StringFromAnd(context, contact_id_equal, sql_expression);
            }
            // The outer parentheses keep the whole EXISTS test as one term when it is ANDed with
            // the voter query's other conditions.
            buildsql = "(EXISTS (SELECT CL010562 FROM TB010611 WHERE " + contact_id_equal + "))";
            sqlvoter.WhereAnd(buildsql);
            return 0;
        }
    }
}
