using System.Data.SqlClient;
using System;
using System.Data;


namespace TrlCore
{
    /// <summary>
    /// Merge rule that pairs records sharing an employee ID, then checks birth date and, if
    /// enabled, the voter number.
    /// </summary>
    public class TrlCore_VoterMergeTable_EmployeeID : TrlCore_VoterMergeTable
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

        public TrlCore_VoterMergeTable_EmployeeID(TrlCore_Context context)
            : base(context)
        {
            StrMergeType = "Merge by Employee ID";
        }

        // Returns:
        //  0 - Same
        //  1 - Different
        public int CompareRegisteredVoterNumber()
        {
            if (sqlvoter.VoterNumber.Text != sqlvoterDupl.VoterNumber.Text)
            {
                return 1;
            }

            // Some states reuse voter numbers across counties, so there the county must also
            // agree; SC and LA compare county code, MO the county name.
            switch (context.global.sqlcommitteeLogon.State.Text.ToUpper())
            {
                case "SC":
                case "LA":
                    if (sqlvoter.VoterNumber.Text == sqlvoterDupl.VoterNumber.Text
                        && sqlvoter.sqladdressHome.CountyCode.Text == sqlvoterDupl.sqladdressHome.CountyCode.Text)
                    {
                        return 0;
                    }
                    // SC and LA fall through to the extra checks when county codes differ; MO and
                    // the default return at once.
                    break;
                case "MO":
                    if (sqlvoter.VoterNumber.Text == sqlvoterDupl.VoterNumber.Text
                        && sqlvoter.sqladdressHome.County.Text == sqlvoterDupl.sqladdressHome.County.Text)
                    {
                        return 0;
                    }
                    return 1;

                default:
                    if (sqlvoter.VoterNumber.Text == sqlvoterDupl.VoterNumber.Text)
                    {
                        return 0;
                    }
                    return 1;
            }

            // Additional exception
            if (sqlvoter.VoterNumber.Text == sqlvoterDupl.VoterNumber.Text
                && sqlvoter.sqladdressHome.CountyCode.Text == "")
            {
                if (sqlvoter.sqladdressHome.ZipCode.Text == sqlvoterDupl.sqladdressHome.ZipCode.Text)
                {
                    return 0;
                }

                if (sqlvoter.LastName.Text == sqlvoterDupl.LastName.Text
                    && sqlvoter.FirstName.Text == sqlvoterDupl.FirstName.Text
                    && sqlvoter.sqladdressHome.Street.Text == sqlvoterDupl.sqladdressHome.Street.Text)
                {
                    return 0;
                }
            }

            return 1;
        }

        public override string GetWarning()
        {
            return "Duplicate " + context.global.VoterTitlePlural + " will be merged based upon Employee ID field. " +
                "Do you wish to proceed?";
        }

        public override bool IfMissingData()
        {
            if (sqlvoter.EmployeeId.Text == "")
            {
                return true;
            }

            return false;
        }



        public override int ReadDuplicate(ExtCore.ExtCore_SqlConn sqlconn)
        {
            // Whitespace-only IDs are treated as blank too, unlike IfMissingData, which only
            // rejects an empty string.
            if (sqlvoter.EmployeeId.Text.Trim() == "")
            {
                return 1;
            }

            sqlvoterDupl.LoadPotentialDuplicates_EmpIdOnly(sqlconn, sqlvoter);

            int rtn = ReadDuplicate_Detail(sqlconn);
            if (rtn == 0)
            {
                return rtn;
            }

            return 1;
        }

        /// <summary>
        /// Returns 0 when any loaded candidate passes the voter-number check (when that flag is
        /// set) and the birth-date check; 1 when there are no candidates or none pass.
        /// </summary>
        public int ReadDuplicate_Detail(ExtCore.ExtCore_SqlConn sqlconn)
        {
            if (sqlvoterDupl.dtable.Rows.Count == 0)
            {
                return 1;
            }

            for (int i = 0; i < sqlvoterDupl.dtable.Rows.Count; i++)
            {
                sqlvoterDupl.GetData(i);
                if (Flg_Merge_IncludeSOSVoterNumber == true)
                {
                    if (CompareRegisteredVoterNumber() != 0)
                    {
                        continue;
                    }
                }

                if (CompareBirthDate() != 0)
                {
                    continue;
                }

                return 0;
            }

            return 1;
        }


        public override int ReadFuzzyDuplicate(ExtCore.ExtCore_SqlConn sqlconn)
        {
            return 1;
        }

        /// <summary>
        /// The home address is joined so the county, county code, street and zip read by
        /// CompareRegisteredVoterNumber are loaded.
        /// </summary>
        public override void Select()
        {
            sqlvoter.sqladdress = sqlvoter.sqladdressHome;
            sqlvoterDupl.sqladdress = sqlvoterDupl.JoinOuter_HomeAddress();

            sqlvoterDupl.SelectColumn(sqlvoterDupl.ContactId);
            sqlvoterDupl.SelectColumn(sqlvoterDupl.UserId);
            sqlvoterDupl.SelectColumn(sqlvoterDupl.VoterNumber);

            sqlvoterDupl.SelectColumn(sqlvoterDupl.sqladdressHome.County);
            sqlvoterDupl.SelectColumn(sqlvoterDupl.sqladdressHome.CountyCode);
            sqlvoterDupl.SelectColumn(sqlvoterDupl.sqladdressHome.Street);
            sqlvoterDupl.SelectColumn(sqlvoterDupl.sqladdressHome.ZipCode);
            sqlvoterDupl.SelectColumn(sqlvoterDupl.EmployeeId);
            sqlvoterDupl.SelectColumn(sqlvoterDupl.LastName);
            sqlvoterDupl.SelectColumn(sqlvoterDupl.FirstName);
        }

        public override void Select(TrlCore_SqlTable_Voter sqlvoter)
        {
            sqlvoter.sqladdress = sqlvoter.JoinOuter_HomeAddress();

            sqlvoter.SelectColumn(sqlvoter.ContactId);
            sqlvoter.SelectColumn(sqlvoter.UserId);
            sqlvoter.SelectColumn(sqlvoter.VoterNumber);
            sqlvoter.SelectColumn(sqlvoter.sqladdressHome.County);
            sqlvoter.SelectColumn(sqlvoter.sqladdressHome.CountyCode);
            sqlvoter.SelectColumn(sqlvoter.sqladdressHome.Street);
            sqlvoter.SelectColumn(sqlvoter.sqladdressHome.ZipCode);
            sqlvoter.SelectColumn(sqlvoter.EmployeeId);
            sqlvoter.SelectColumn(sqlvoter.LastName);
            sqlvoter.SelectColumn(sqlvoter.FirstName);
        }
    }
}
