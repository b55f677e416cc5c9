/*
 * Decides whether a voter record has a duplicate by registration number. ReadDuplicate loads
 * candidates sharing the voter's number into sqlvoterDupl, and ReadDuplicate_Detail asks
 * CompareRegisteredVoterNumber about each row. Both Select overloads pick the columns that
 * comparison reads. The int methods return 0 when a duplicate is found and 1 otherwise.
 */
using ExtCore;
using System;
using System.Data.SqlClient;

namespace TrlCore
{
    public class TrlCore_VoterMergeTable_VoterNumber : TrlCore_VoterMergeTable
    {
        /// <summary>
        /// Hides the inherited context so callers get it typed as TrlCore_Context.
        /// </summary>
        public new TrlCore_Context context => base.context;

        public TrlCore_VoterMergeTable_VoterNumber(TrlCore_Context context) : base(context)
        {
            StrMergeType = "Merge by " + context.global.VoterTitle + " Reg Number";
        }

        /// <summary>
        ///  Returns zero if a potential duplicate was located
        /// </summary>
        /// <returns></returns>
        public int CompareRegisteredVoterNumber()
        {


            // A blank number on either side can never match, so it is reported as no duplicate.
            if (sqlvoter.VoterNumber.Text == "" || sqlvoterDupl.VoterNumber.Text == "")
                return 1;

            // Uppercasing lets a logon state of "sc" take the same branch as "SC".
            String strState = context.global.sqlcommitteeLogon.State.Text.ToUpper();
            if (strState == "SC" || strState == "NC" || strState == "LA")
            {
                // In these states a number alone is not enough: numbers "123" and "123" with
                // county codes "45" and "45" match, but with "45" and "46" they fall through.
                if (sqlvoter.VoterNumber.Text == sqlvoterDupl.VoterNumber.Text && sqlvoter.sqladdressHome.CountyCode.Text == sqlvoterDupl.sqladdressHome.CountyCode.Text) return 0;

                // if county missing then verify address / name
                if (sqlvoter.VoterNumber.Text == sqlvoterDupl.VoterNumber.Text && sqlvoter.sqladdressHome.CountyCode.Text == "")
                {
                    // Only the current voter's county is tested for blank; a matching ZIP then
                    // suffices.
                    if (sqlvoter.sqladdressHome.ZipCode.Text == sqlvoterDupl.sqladdressHome.ZipCode.Text)
                        return 0;

                    // Otherwise the first name, last name and home street must all be equal.
                    if (sqlvoter.LastName.Text == sqlvoterDupl.LastName.Text
                        && sqlvoter.FirstName.Text == sqlvoterDupl.FirstName.Text
                        && sqlvoter.sqladdressHome.Street.Text == sqlvoterDupl.sqladdressHome.Street.Text

                        )
                        return 0;
                }


            }
            else
            {
                // for other states use voter number only
                if (sqlvoter.VoterNumber.Text == sqlvoterDupl.VoterNumber.Text) return 0;
            }



            return 1;
        }


        public override string GetWarning()
        {
            return "Duplicate " + context.global.VoterTitlePlural + " will be merged based upon " + context.global.VoterTitle + "ID field. " +
                       "Do you wish to proceed?";
            
        }

        /// <summary>
        /// Tells the caller this strategy cannot be applied to a record without a voter number.
        /// </summary>
        public override bool IfMissingData()
        {
            // if no voter number on record than cannot match

            if (sqlvoter.VoterNumber.Text == "") return true;
            
            return false;

        }

        public override int ReadDuplicate(ExtCore_SqlConn sqlconn)
        {
            // Whitespace-only numbers are treated as blank here, which skips the candidate query.
            if (sqlvoter.VoterNumber.Text.Trim() == "") return 1;

            // locate potential duplicates based upon voternumber
            sqlvoterDupl.LoadPotentialDuplicates_VoterNumberOnly(sqlconn, sqlvoter);

            int intResult = ReadDuplicate_Detail(sqlconn);
            if (intResult == 0)
                return intResult;
          

            return 1;
        }
        public int ReadDuplicate_Detail(ExtCore_SqlConn sqlconn)
        {
            if (sqlvoterDupl.dtable.Rows.Count == 0)
                return 1;


            for (int ii = 0; ii < sqlvoterDupl.dtable.Rows.Count; ii++)
            {
                // Each row is loaded into sqlvoterDupl before comparing, so on a return of 0 the
                // matched candidate is the one last loaded.
                sqlvoterDupl.GetData(ii);

                // if voter number matched than verify that county matches 
                if (CompareRegisteredVoterNumber() == 0) return 0;
                
                
            }
            
            return 1;
        }




        /// <summary>
        /// This strategy has no fuzzy matching; it always reports no duplicate.
        /// </summary>
        public override int ReadFuzzyDuplicate(ExtCore_SqlConn sqlconn)
        {
            return 1;
        }

        /// <summary>
        /// Chooses the candidate table's columns. The list must include every field
        /// CompareRegisteredVoterNumber reads, such as CountyCode, ZipCode and Street from the
        /// joined home address.
        /// </summary>
        public override void Select()
        {
            sqlvoterDupl.JoinOuter_HomeAddress();
            sqlvoterDupl.SelectColumn(sqlvoterDupl.ContactId);
            sqlvoterDupl.SelectColumn(sqlvoterDupl.UserId);
            sqlvoterDupl.SelectColumn(sqlvoterDupl.VoterNumber);
            sqlvoterDupl.SelectColumn(sqlvoterDupl.sqladdressHome.County);
            sqlvoterDupl.SelectColumn(sqlvoterDupl.sqladdressHome.CountyCode);
            sqlvoterDupl.SelectColumn(sqlvoterDupl.LastName);
            sqlvoterDupl.SelectColumn(sqlvoterDupl.sqladdressHome.ZipCode);
            sqlvoterDupl.SelectColumn(sqlvoterDupl.sqladdressHome.Street);
            sqlvoterDupl.SelectColumn(sqlvoterDupl.FirstName);
            sqlvoterDupl.SelectColumn(sqlvoterDupl.MiddleName);
            sqlvoterDupl.SelectColumn(sqlvoterDupl.NickName);
            sqlvoterDupl.SelectColumn(sqlvoterDupl.BirthDate);



        }

        /// <summary>
        /// Applies the same column list to the given voter table so both sides of the comparison
        /// carry the same fields.
        /// </summary>
        public override void Select(TrlCore_SqlTable_Voter sqlvoter)
        {
            sqlvoter.JoinOuter_HomeAddress();
            sqlvoter.SelectColumn(sqlvoter.ContactId);
            sqlvoter.SelectColumn(sqlvoter.UserId);
            sqlvoter.SelectColumn(sqlvoter.VoterNumber);
            sqlvoter.SelectColumn(sqlvoter.sqladdressHome.County);
            sqlvoter.SelectColumn(sqlvoter.sqladdressHome.CountyCode);
            sqlvoter.SelectColumn(sqlvoter.LastName);
            sqlvoter.SelectColumn(sqlvoter.sqladdressHome.ZipCode);
            sqlvoter.SelectColumn(sqlvoter.sqladdressHome.Street);
            sqlvoter.SelectColumn(sqlvoter.FirstName);
            sqlvoter.SelectColumn(sqlvoter.MiddleName);
            sqlvoter.SelectColumn(sqlvoter.NickName);
            sqlvoter.SelectColumn(sqlvoter.BirthDate);



        }
    }
}
