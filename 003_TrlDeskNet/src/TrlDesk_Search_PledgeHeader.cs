/*
 * Builds the pledge header search window: Favorites, a General page selected first, a nested voter
 * search group, a column page and, when update security is allowed, an SQL page. The voter group
 * works on the header table's voter join. CreateNewInstance gives a new instance the same table
 * and search root and prepares it.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using FecDisclosure;

namespace TrlDeskNet
{
    public class TrlDesk_Search_PledgeHeader : TrlDesk_Search
    {
        public TrlCore.TrlCore_SqlTable_PledgeHeader sqlpledgeheader;
        /// <summary>
        /// Both unit and voter search are exposed to callers after PrepareControls; each is null
        /// before then.
        /// </summary>
        public TrlDesk_SearchUnit_PledgeHeader_General Searchunitpledgeheadergeneral;
        public TrlDesk_Search_Voter Searchvoter;

        public TrlDesk_Search_PledgeHeader(TrlCore_Context context) : base(context)
        {

        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_PledgeHeader searchnew = new TrlDesk_Search_PledgeHeader(context);
            
            // Make new copies of objects passed by value
            searchnew.sqlpledgeheader = sqlpledgeheader;

            // Set before Prepare runs on the clone, because PrepareControls builds its pages from
            // sqlpledgeheader.
            searchnew.searchrootMaster = searchrootMaster;

            // Initialize the newly created instance of this search
            searchnew.Prepare();
            return (searchnew);
        }

        public override int GetClassId()
        {
            return (17522);
        }

        // Called at Initialization to prepare page controls
        public override void PrepareControls()
        {
            CreateFavoritesPage(sqlpledgeheader);
            Searchunitpledgeheadergeneral = new TrlDesk_SearchUnit_PledgeHeader_General(context, sqlpledgeheader);
            this.SelectedTab = CreateSearchPage(null, "General", Searchunitpledgeheadergeneral);
            Searchvoter = new TrlDesk_Search_Voter(this.context);
            // The voter search is bound to the header's voter join only when DropUnreferencedJoins
            // is on. Otherwise its sqlvoter keeps whatever value its own constructor gives it.
            if (context.global.DropUnreferencedJoins)
                Searchvoter.sqlvoter = sqlpledgeheader.sqlvoter;
            Searchvoter.IncludeGenericSearchUnits = false;
            CreateSearchGroupPage(null, context.global.VoterTitle, Searchvoter);
            CreateSearchPage_Column(sqlpledgeheader);
            if (context.global.AllowUpdate_Security)
                CreateSearchPage_SQL(sqlpledgeheader);
        }

    }
}
