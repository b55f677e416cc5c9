using ExtCore;

namespace TrlCore
{
    /// <summary>
    /// Adds six two-decimal columns to sqltable. Each column is a SUM subquery over TB010611 for
    /// one voter and one election, and each uses a different date window.
    /// </summary>
    public class TrlCore_ContributionElectionDescriptorSet
    {
        public TrlCore_Context context;
        public ExtCore_DescDecimal Contributions;
        public ExtCore_DescDecimal ContributionsBeforePeriod;
        public ExtCore_DescDecimal ContributionsThisPeriod;
        public ExtCore_DescDecimal ContributionsThruPeriodEnd;
        public ExtCore_DescDecimal ContributionsYearThruDate;
        public ExtCore_DescDecimal ContributionsYearThruPeriodEnd;
        public const string _CL_Contributions = "CL045831";
        public const string _CL_ContributionsBeforePeriod = "CL045834";
        public const string _CL_ContributionsThisPeriod = "CL045832";
        public const string _CL_ContributionsThruPeriodEnd = "CL045833";
        public const string _CL_ContributionsYearThruDate = "CL045836";
        public const string _CL_ContributionsYearThruPeriodEnd = "CL045835";
        public const int _ID_Contributions = 45831;
        public const int _ID_ContributionsBeforePeriod = 45834;
        public const int _ID_ContributionsThisPeriod = 45832;
        public const int _ID_ContributionsThruPeriodEnd = 45833;
        public const int _ID_ContributionsYearThruDate = 45836;
        public const int _ID_ContributionsYearThruPeriodEnd = 45835;
        public ExtCore_SqlTable sqltable;
        /// <summary>
        /// Added to each base id, e.g. an increment of 100 turns 45831 into 45931.
        /// </summary>
        public int ColumnIDIncrement;
        /// <summary>
        /// Used only by ContributionsYearThruDate, as both its year and its upper date.
        /// </summary>
        public System.DateTime datetime;
        /// <summary>
        /// Upper bound for ThisPeriod, ThruPeriodEnd and YearThruPeriodEnd, and the year for
        /// YearThruPeriodEnd.
        /// </summary>
        public System.DateTime datetimePeriodEnd;
        /// <summary>
        /// Lower bound for ThisPeriod; BeforePeriod stops one day earlier.
        /// </summary>
        public System.DateTime datetimePeriodStart;
        /// <summary>
        /// Appended to each base name, e.g. "_B" turns CL045831 into CL045831_B.
        /// </summary>
        public string ColumnNameSuffix;
        /// <summary>
        /// Holds either a column name or the text of an integer id, as set through SpecifyElection.
        /// </summary>
        public string strElectionID;
        public string strVoterID;

        // Constructor
        public TrlCore_ContributionElectionDescriptorSet(TrlCore_Context context)
        {
            // Store any contructor parameters into class properties
            this.context = context;
        }

        // Methods
        public ExtCore_DescDecimal CreateDescDecimal(int intId, string strName, int intDecPos, ExtCore_Delegate_GetDerivation delegategetderivation)
        {
            // Prepare passes the fixed constants, and the per-set offset and suffix are applied
            // here.
            intId += ColumnIDIncrement;
            strName += ColumnNameSuffix;
            return sqltable.CreateDescDecimal(intId, strName, null, intDecPos, delegategetderivation);
        }

        /// <summary>
        /// The derivation methods read the fields each time they run, so the voter, election and
        /// dates in force at that moment are the ones used.
        /// </summary>
        public string GetDerivation_Contributions()
        {
            string strDerivation;

            strDerivation = ExtCore_SqlTable.StringFromRelation(context, "CL010595", "=", strVoterID, false);
            strDerivation = ExtCore_SqlTable.StringFromRelationAnd(context, strDerivation, "CL010796", "<=", 1);                                    // CL010796 = Transaction Source
            strDerivation = ExtCore_SqlTable.StringFromRelationAnd(context, strDerivation, "CL010572", "=", strElectionID, false);


            // SUM over no matching rows yields NULL, not zero.
            return "(SELECT SUM (CL010666) FROM TB010611 WHERE " + strDerivation + ")";
        }

        public string GetDerivation_ContributionsBeforePeriod()
        {
            string strDerivation;

            strDerivation = ExtCore_SqlTable.StringFromRelation(context, "CL010595", "=", strVoterID, false);
            strDerivation = ExtCore_SqlTable.StringFromRelationAnd(context, strDerivation, "CL010796", "<=", 1);                                    // CL010796 = Transaction Source
            strDerivation = ExtCore_SqlTable.StringFromRelationAnd(context, strDerivation, "CL010572", "=", strElectionID, false);
            // Ends the day before datetimePeriodStart, e.g. a start on day 10 counts rows only
            // through day 9.
            strDerivation = ExtCore_SqlTable.StringFromAnd(context, strDerivation, ExtCore_SqlTable.StringFromDateTo(context, "CL010568", datetimePeriodStart.AddDays(-1)));

            return "(SELECT SUM (CL010666) FROM TB010611 WHERE " + strDerivation + ")";
        }

        public string GetDerivation_ContributionsThisPeriod()
        {
            string strDerivation;

            strDerivation = ExtCore_SqlTable.StringFromRelation(context, "CL010595", "=", strVoterID, false);
            strDerivation = ExtCore_SqlTable.StringFromRelationAnd(context, strDerivation, "CL010796", "<=", 1);                                    // CL010796 = Transaction Source
            strDerivation = ExtCore_SqlTable.StringFromRelationAnd(context, strDerivation, "CL010572", "=", strElectionID, false);
            strDerivation = ExtCore_SqlTable.StringFromAnd(context, strDerivation, ExtCore_SqlTable.StringFromDateRange(context, sqltable, "CL010568", datetimePeriodStart, datetimePeriodEnd));

            return "(SELECT SUM (CL010666) FROM TB010611 WHERE " + strDerivation + ")";
        }

        public string GetDerivation_ContributionsThruPeriodEnd()
        {
            string strDerivation;

            strDerivation = ExtCore_SqlTable.StringFromRelation(context, "CL010595", "=", strVoterID, false);
            strDerivation = ExtCore_SqlTable.StringFromRelationAnd(context, strDerivation, "CL010796", "<=", 1);                                    // CL010796 = Transaction Source
            strDerivation = ExtCore_SqlTable.StringFromRelationAnd(context, strDerivation, "CL010572", "=", strElectionID, false);
            strDerivation = ExtCore_SqlTable.StringFromAnd(context, strDerivation, ExtCore_SqlTable.StringFromDateTo(context, "CL010568", datetimePeriodEnd));

            return "(SELECT SUM (CL010666) FROM TB010611 WHERE " + strDerivation + ")";
        }

        public string GetDerivation_ContributionsYearThruDate()
        {
            string strDerivation;

            strDerivation = ExtCore_SqlTable.StringFromRelation(context, "CL010595", "=", strVoterID, false);
            strDerivation = ExtCore_SqlTable.StringFromRelationAnd(context, strDerivation, "CL010796", "<=", 1);                                    // CL010796 = Transaction Source
            strDerivation = ExtCore_SqlTable.StringFromRelationAnd(context, strDerivation, "CL010572", "=", strElectionID, false);
            // The YEAR filter plus the upper bound limit the sum to 1 January of datetime's year
            // through datetime itself, e.g. a mid-June datetime covers January to mid-June.
            strDerivation = ExtCore_SqlTable.StringFromAnd(context, strDerivation, "YEAR (CL010568) = " + datetime.Year.ToString());
            strDerivation = ExtCore_SqlTable.StringFromAnd(context, strDerivation, ExtCore_SqlTable.StringFromDateTo(context, "CL010568", datetime));

            return "(SELECT SUM (CL010666) FROM TB010611 WHERE " + strDerivation + ")";
        }

        public string GetDerivation_ContributionsYearThruPeriodEnd()
        {
            string strDerivation;

            strDerivation = ExtCore_SqlTable.StringFromRelation(context, "CL010595", "=", strVoterID, false);
            strDerivation = ExtCore_SqlTable.StringFromRelationAnd(context, strDerivation, "CL010796", "<=", 1);                                    // CL010796 = Transaction Source
            strDerivation = ExtCore_SqlTable.StringFromRelationAnd(context, strDerivation, "CL010572", "=", strElectionID, false);
            // Same year-to-date window as above, but anchored on datetimePeriodEnd instead of
            // datetime.
            strDerivation = ExtCore_SqlTable.StringFromAnd(context, strDerivation, "YEAR (CL010568) = " + datetimePeriodEnd.Year.ToString());
            strDerivation = ExtCore_SqlTable.StringFromAnd(context, strDerivation, ExtCore_SqlTable.StringFromDateTo(context, "CL010568", datetimePeriodEnd));

            return "(SELECT SUM (CL010666) FROM TB010611 WHERE " + strDerivation + ")";
        }

        /// <summary>
        /// Run only after sqltable, ColumnIDIncrement and ColumnNameSuffix are set, since
        /// CreateDescDecimal reads them right away.
        /// </summary>
        public void Prepare()
        {
            Contributions = CreateDescDecimal(_ID_Contributions, _CL_Contributions, 2, GetDerivation_Contributions);
            ContributionsThisPeriod = CreateDescDecimal(_ID_ContributionsThisPeriod, _CL_ContributionsThisPeriod, 2, GetDerivation_ContributionsThisPeriod);
            ContributionsThruPeriodEnd = CreateDescDecimal(_ID_ContributionsThruPeriodEnd, _CL_ContributionsThruPeriodEnd, 2, GetDerivation_ContributionsThruPeriodEnd);
            ContributionsBeforePeriod = CreateDescDecimal(_ID_ContributionsBeforePeriod, _CL_ContributionsBeforePeriod, 2, GetDerivation_ContributionsBeforePeriod);
            ContributionsYearThruPeriodEnd = CreateDescDecimal(_ID_ContributionsYearThruPeriodEnd, _CL_ContributionsYearThruPeriodEnd, 2, GetDerivation_ContributionsYearThruPeriodEnd);
            ContributionsYearThruDate = CreateDescDecimal(_ID_ContributionsYearThruDate, _CL_ContributionsYearThruDate, 2, GetDerivation_ContributionsYearThruDate);
        }

        public void SpecifyElection(string strColumn)
        {
            strElectionID = strColumn;
        }

        public void SpecifyElection(int intValue)
        {
            strElectionID = intValue.ToString();
        }

        /// <summary>
        /// Stored as given; the int overload stores the number's decimal text, e.g. 42 becomes
        /// "42".
        /// </summary>
        public void SpecifyVoter(string strColumn)
        {
            strVoterID = strColumn;
        }

        public void SpecifyVoter(int intValue)
        {
            strVoterID = intValue.ToString();
        }
    }
}
