using System;
using System.Data;


namespace TrlCore
{
    /// <summary>
    /// Merge rule that pairs records sharing an email address; candidates must also agree on names
    /// and on any voter number both records carry.
    /// </summary>
    public class TrlCore_VoterMergeTable_Email : TrlCore_VoterMergeTable
    {		
        //--------------------//
        //--- Constructors ---//
        //--------------------//

        new public TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context)base.context;
            }
        }

        public TrlCore_VoterMergeTable_Email(TrlCore_Context context)
            : base(context)
        {
            StrMergeType = "Merge by Email";
        }

        /// <summary>
        /// Returns 0 when the home street lines match the duplicate's, 1 otherwise. Callers pass
        /// lowercase text, since the duplicate's lines are lowercased here and every test is
        /// case-sensitive.
        /// </summary>
        public int CompareAddress(string strStreet, string strStreet2, string strStreet3)
        {
            string strStreetDupl = sqlvoterDupl.sqladdressHome.Street.Text.ToLower();
            string strStreet2Dupl = sqlvoterDupl.sqladdressHome.Street2.Text.ToLower();
            string strStreet3Dupl = sqlvoterDupl.sqladdressHome.Street3.Text.ToLower();

            // A second or third street line is compared only when both records have one, so a
            // blank line on either side never blocks a match.
            if (strStreet2 != "" && strStreet2Dupl != "")
            {
                if (strStreet2Dupl != strStreet2)
                {
                    return 1;
                }
            }

            if (strStreet3 != "" && strStreet3Dupl != "")
            {
                if (strStreet3Dupl != strStreet3)
                {
                    return 1;
                }
            }

            // Streets of equal length must match exactly; the prefix and direction rules below
            // apply only when lengths differ.
            if (strStreetDupl.Length == strStreet.Length)
            {
                if (strStreetDupl != strStreet)
                {
                    return 1;
                }

                return 0;
            }

            // Under 8 characters there is too little text for a prefix match, so differing lengths
            // count as different.
            if (strStreet.Length < 8 || strStreetDupl.Length < 8)
            {
                return 1;
            }


            if (strStreet.Substring(0, 8) != strStreetDupl.Substring(0, 8))
            {
                return 1;
            }

            // The longer street may carry a trailing direction the shorter one lacks, so a short
            // direction word is dropped from the shorter one before testing whether it prefixes
            // the longer one.
            if (strStreet.Length > strStreetDupl.Length)
            {
                var wordsDupl = strStreetDupl.Split();
                // Needs at least three words so a lone number and direction are never stripped
                // down to a bare number.
                if (wordsDupl.Length > 2)
                {
                    switch(wordsDupl[wordsDupl.Length - 1])
                    {
                        case "e":
                        case "n":
                        case "s":
                        case "w":
                            // Drops the one-letter word and its space, e.g. "100 main st n"
                            // becomes "100 main st" before the prefix test.
                            strStreetDupl = ExtCore.ExtCore_String.Pop(context, strStreetDupl, 2);
                            strStreetDupl = strStreetDupl.TrimEnd();
                            break;
                        case "sw":
                        case "se":
                        case "nw":
                        case "ne":
                            strStreetDupl = ExtCore.ExtCore_String.Pop(context, strStreetDupl, 3);
                            strStreetDupl = strStreetDupl.TrimEnd();
                            break;
                    }

                    // After stripping, the prefix must still be 8 characters or more, so a short
                    // remnant cannot match many streets.
                    if (strStreetDupl.Length < 8)
                    {
                        return 1;
                    }
                }


                if (strStreet.Substring(0, strStreetDupl.Length) == strStreetDupl)
                {
                    return 0;
                }
            }
            else
            {
                var words = strStreet.Split();
                if (words.Length > 2)
                {
                    switch (words[words.Length - 1])
                    {
                        case "e":
                        case "n":
                        case "s":
                        case "w":
                            strStreet = ExtCore.ExtCore_String.Pop(context, strStreet, 2);
                            strStreet = strStreet.TrimEnd();
                            break;
                        case "sw":
                        case "se":
                        case "nw":
                        case "ne":
                            strStreet = ExtCore.ExtCore_String.Pop(context, strStreet, 3);
                            strStreet = strStreet.TrimEnd();
                            break;
                    }

                    if (strStreet.Length < 8)
                    {
                        return 1;
                    }
                }


                if (strStreetDupl.Substring(0, strStreet.Length) == strStreet)
                {
                    return 0;
                }
            }


            return 1;
        }

        public override string GetWarning()
        {
            return context.global.VoterTitlePlural + " with the same email address will be merged. " +
                "Do you wish to proceed?";
        }

        /// <summary>
        /// True when neither email field is set, so this record has nothing to match on.
        /// </summary>
        public override bool IfMissingData()
        {
            if (sqlvoter.EmailAddress.Text == "" && sqlvoter.AltEmailAddress.Text == "")
            {
                return true;
            }

            return false;
        }



        /// <summary>
        /// Returns 0 on the first candidate with matching last, first and middle names; a voter
        /// number set on both sides that differs excludes the candidate.
        /// </summary>
        public override int ReadDuplicate(ExtCore.ExtCore_SqlConn sqlconn)
        {
            sqlvoterDupl.LoadPotentialDuplicates_Email(sqlconn, sqlvoter);

            for (int i = 0; i < sqlvoterDupl.dtable.Rows.Count; i++)
            {
                sqlvoterDupl.GetData(i);
                if (sqlvoter.VoterNumber.Text != ""  && sqlvoterDupl.VoterNumber.Text != "")
                {
                    if (sqlvoter.VoterNumber.Text != sqlvoterDupl.VoterNumber.Text)
                    {
                        continue;
                    }
                }

                if (sqlvoter.CompareLastNames(sqlvoterDupl) == 0 &&
                    sqlvoter.CompareFirstNames(sqlvoterDupl) == 0 &&
                    sqlvoter.CompareMiddleNames(sqlvoterDupl) == 0)
                {
                    return 0;
                }
            }

            return 1;
        }

        /// <summary>
        /// No fuzzy matching for this rule; always reports no match.
        /// </summary>
        public override int ReadFuzzyDuplicate(ExtCore.ExtCore_SqlConn sqlconn)
        {
            return 1;
        }

        /// <summary>
        /// Columns read from each candidate must cover every field ReadDuplicate compares.
        /// </summary>
        public override void Select()
        {
            sqlvoterDupl.SelectColumn(sqlvoterDupl.ContactId);
            sqlvoterDupl.SelectColumn(sqlvoterDupl.UserId);
            sqlvoterDupl.SelectColumn(sqlvoterDupl.EmailAddress);
            sqlvoterDupl.SelectColumn(sqlvoterDupl.AltEmailAddress);
            sqlvoterDupl.SelectColumn(sqlvoterDupl.FirstName);
            sqlvoterDupl.SelectColumn(sqlvoterDupl.MiddleName);
            sqlvoterDupl.SelectColumn(sqlvoterDupl.LastName);
            sqlvoterDupl.SelectColumn(sqlvoterDupl.NickName);
            sqlvoterDupl.SelectColumn(sqlvoterDupl.VoterNumber);
        }

        public override void Select(TrlCore_SqlTable_Voter sqlvoter)
        {
            sqlvoter.SelectColumn(sqlvoter.ContactId);
            sqlvoter.SelectColumn(sqlvoter.UserId);
            sqlvoter.SelectColumn(sqlvoter.EmailAddress);
            sqlvoter.SelectColumn(sqlvoter.AltEmailAddress);
            sqlvoter.SelectColumn(sqlvoter.FirstName);
            sqlvoter.SelectColumn(sqlvoter.MiddleName);
            sqlvoter.SelectColumn(sqlvoter.LastName);
            sqlvoter.SelectColumn(sqlvoter.NickName);
            sqlvoter.SelectColumn(sqlvoter.VoterNumber);
        }
    }
}
