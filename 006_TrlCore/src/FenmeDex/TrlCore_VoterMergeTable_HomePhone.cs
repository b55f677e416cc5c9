using System.Data.SqlClient;
using System.Data;


namespace TrlCore
{
    /// <summary>
    /// Merge rule that pairs records sharing a home phone number, then checks names and any voter
    /// number both records carry.
    /// </summary>
    public class TrlCore_VoterMergeTable_HomePhone : TrlCore_VoterMergeTable
    {
        //--------------------//
        //--- Constructors ---//
        //--------------------//
        public new TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context)base.context;
            }
        }

        public TrlCore_VoterMergeTable_HomePhone(TrlCore_Context context)
            : base(context)
        {
            StrMergeType = "Merge by home phone number";
        }

        public override string GetWarning()
        {
            return context.global.VoterTitlePlural + " with the same home phone number will be merged. " +
                "Do you wish to proceed?";
        }

        public override bool IfMissingData()
        {
            if (sqlvoter.PhoneHome.Text == "")
            {
                return true;
            }

            // Three characters from offset 4 that are all blank or all zero mark a placeholder
            // number, which is treated as missing so it cannot pair unrelated records.
            if (ExtCore.ExtCore_String.Substring(context, sqlvoter.PhoneHome.Text, 4, 3) == "   "
                || ExtCore.ExtCore_String.Substring(context, sqlvoter.PhoneHome.Text, 4, 3) == "000")
            {
                return true;
            }

            return false;
        }



        /// <summary>
        /// Same test as the email rule: a voter number set on both sides must agree, and last,
        /// first and middle names must all match.
        /// </summary>
        public override int ReadDuplicate(ExtCore.ExtCore_SqlConn sqlconn)
        {
            sqlvoterDupl.LoadPotentialDuplicates_PhoneHome(sqlconn, sqlvoter);

            for (int i = 0; i < sqlvoterDupl.dtable.Rows.Count; i++)
            {
                sqlvoterDupl.GetData(i);
                if (sqlvoter.VoterNumber.Text != "" && sqlvoterDupl.VoterNumber.Text != "")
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

        public override void Select()
        {
            sqlvoterDupl.SelectColumn(sqlvoterDupl.ContactId);
            sqlvoterDupl.SelectColumn(sqlvoterDupl.UserId);
            sqlvoterDupl.SelectColumn(sqlvoterDupl.PhoneHome);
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
            sqlvoter.SelectColumn(sqlvoter.PhoneHome);
            sqlvoter.SelectColumn(sqlvoter.FirstName);
            sqlvoter.SelectColumn(sqlvoter.MiddleName);
            sqlvoter.SelectColumn(sqlvoter.LastName);
            sqlvoter.SelectColumn(sqlvoter.NickName);
            sqlvoter.SelectColumn(sqlvoter.VoterNumber);
        }
    }
}
