/*
 * Builds the search dialog for households. PrepareControls adds favorites, a Name page that is
 * kept in a field and selected, and a Count page. When IncludeVoterSearchUnits is true it also
 * adds three voter pages: one covering any voter, one bound to sqlvoterPrimary and one bound to
 * sqlvoterSecondary. Column and an optional SQL page come after those. SpecifyInitialFocus puts
 * the caret on the kept Name unit's name control, so PrepareControls must run first.
 */
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Search_Household : TrlDesk_Search
    {
        /// <summary>
        /// Both units are kept as fields; SpecifyInitialFocus reads the name unit.
        /// </summary>
        public TrlDesk_SearchUnit_Household_Count Searchunithouseholdcount;
        public TrlDesk_SearchUnit_Household_Name Searchunithouseholdname;

        public TrlCore_SqlTable_Household sqlhousehold;

        /// <summary>
        /// Defaults to true. Setting it to false before PrepareControls leaves out the three voter
        /// pages.
        /// </summary>
        public bool IncludeVoterSearchUnits = true;

        public TrlDesk_Search_Household(TrlCore_Context context)
            : base(context)
        {
        }

        public TrlDesk_Search_Household(TrlCore_Context context, string strTableNameAs)
            : base(context)
        {
            sqlhousehold.TableNameAs = strTableNameAs;
        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_Household searchHousehold;

            searchHousehold = new TrlDesk_Search_Household(context);

            // Only the table and search root are carried over, so the new instance keeps the
            // default IncludeVoterSearchUnits of true.
            searchHousehold.sqlhousehold = sqlhousehold;
            searchHousehold.searchrootMaster = searchrootMaster;

            searchHousehold.Prepare();

            return (searchHousehold);
        }

        public override int GetClassId()
        {
            int eObjectClassParam;

            eObjectClassParam = (int)SearchClass.Household;

            return (eObjectClassParam);
        }


        public override void PrepareControls()
        {

            base.CreateFavoritesPage(sqlhousehold);

            //
            // Search Name:  Name
            //
            Searchunithouseholdname = new TrlDesk_SearchUnit_Household_Name(context, sqlhousehold);

            // The Name page is the tab selected when the dialog opens.
            base.SelectedTab = CreateSearchPage(null, "Name", Searchunithouseholdname);

            //
            // Search Count:  Count
            //
            Searchunithouseholdcount = new TrlDesk_SearchUnit_Household_Count(context, sqlhousehold);

            CreateSearchPage(null, "Count", Searchunithouseholdcount);

            // The voter pages are only added when this flag is true. With VoterTitle "Voter", the
            // three tabs are titled "Voter (Any)", "Voter (1)" and "Voter (2)".
            if (IncludeVoterSearchUnits == true)
            {
                //
                // Search Voter (Any):  Any
                //
                TrlDesk_SearchUnit_Household_VoterAny Searchunithouseholdvoterany;

                Searchunithouseholdvoterany = new TrlDesk_SearchUnit_Household_VoterAny(context, sqlhousehold);
                Searchunithouseholdvoterany.ExplicitIncludeRequired = true; // always required to be explicit, due to complex data structure usage

                CreateSearchPage(null, context.global.VoterTitle + " (Any)", Searchunithouseholdvoterany);


                //
                // Search Voter 1:  Voter 1
                //
                TrlDesk_SearchUnit_Household_VoterSpecific Searchunithouseholdvoterspecific;

                // The first specific voter page is bound to sqlvoterPrimary. The same local
                // variable is then reused for the page bound to sqlvoterSecondary.
                Searchunithouseholdvoterspecific = new TrlDesk_SearchUnit_Household_VoterSpecific(context, sqlhousehold, sqlhousehold.sqlvoterPrimary);
                Searchunithouseholdvoterspecific.ExplicitIncludeRequired = true; // always required to be explicit, due to complex data structure usage

                CreateSearchPage(null, context.global.VoterTitle + " (1)", Searchunithouseholdvoterspecific);


                //
                // Search Voter 2:  Voter 2
                //
                Searchunithouseholdvoterspecific = new TrlDesk_SearchUnit_Household_VoterSpecific(context, sqlhousehold, sqlhousehold.sqlvoterSecondary);
                Searchunithouseholdvoterspecific.ExplicitIncludeRequired = true; // always required, due to complex data structure

                CreateSearchPage(null, context.global.VoterTitle + " (2)", Searchunithouseholdvoterspecific);
            }

            //
            // Search Column:  Column
            //
            CreateSearchPage_Column(sqlhousehold);

            //
            // Search SQL:  SQL
            //
            if (context.global.AllowUpdate_Security == true)
            {
                CreateSearchPage_SQL(sqlhousehold);
            }
        }

        /// <summary>
        /// Returns the name control of the unit created in PrepareControls, which is null before
        /// that method runs.
        /// </summary>
        public override Control SpecifyInitialFocus()
        {
            return (Searchunithouseholdname.ctlName);
        }
    }
}
