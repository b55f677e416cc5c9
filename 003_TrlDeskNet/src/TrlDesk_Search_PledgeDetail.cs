/*
 * Builds the pledge detail search window: Favorites, a General page selected first, a nested voter
 * search group, a column page and, when update security is allowed, an SQL page. The voter group
 * reaches the voter table two joins away, through the detail's pledge header. CreateNewInstance
 * gives a new instance the same table and search root and prepares it.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using FecDisclosure;

namespace TrlDeskNet
{
    public class TrlDesk_Search_PledgeDetail : TrlDesk_Search
    {
        public TrlCore.TrlCore_SqlTable_PledgeDetail sqlpledgedetail;
        /// <summary>
        /// Both unit and voter search are exposed to callers after PrepareControls; each is null
        /// before then.
        /// </summary>
        public TrlDesk_SearchUnit_PledgeDetail_General Searchunitpledgegeneral;
        public TrlDesk_Search_Voter Searchvoter;

        public TrlDesk_Search_PledgeDetail(TrlCore_Context context) : base(context)
        {

        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_PledgeDetail searchnew = new TrlDesk_Search_PledgeDetail(context);
            
            // Make new copies of objects passed by value
            searchnew.sqlpledgedetail = sqlpledgedetail;

            // Set before Prepare runs on the clone, because PrepareControls builds its pages from
            // sqlpledgedetail.
            searchnew.searchrootMaster = searchrootMaster;

            // Initialize the newly created instance of this search
            searchnew.Prepare();
            return (searchnew);
        }

        public override int GetClassId()
        {
            return (17521);
        }

        // Called at Initialization to prepare page controls
        public override void PrepareControls()
        {
            CreateFavoritesPage(sqlpledgedetail);
            Searchunitpledgegeneral = new TrlDesk_SearchUnit_PledgeDetail_General(context, sqlpledgedetail);
            this.SelectedTab = CreateSearchPage(null, "General", Searchunitpledgegeneral);
            Searchvoter = new TrlDesk_Search_Voter(this.context);
            // The voter search is bound to the header's voter join only when DropUnreferencedJoins
            // is on. Otherwise its sqlvoter keeps whatever value its own constructor gives it.
            if (context.global.DropUnreferencedJoins)
                Searchvoter.sqlvoter = sqlpledgedetail.sqlpledgeheader.sqlvoter;
            Searchvoter.IncludeGenericSearchUnits = false;
            CreateSearchGroupPage(null, context.global.VoterTitle, Searchvoter);
            CreateSearchPage_Column(sqlpledgedetail);
            if (context.global.AllowUpdate_Security)
                CreateSearchPage_SQL(sqlpledgedetail);
        }

    }
}
