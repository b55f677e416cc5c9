/*
 * Builds the lawn sign search window from one lawn sign table object. PrepareControls adds
 * Favorites, Control, Address and Profile pages, a nested voter search bound to that table's voter
 * join, a column page and, when update security is allowed, an SQL page. CreateNewInstance gives a
 * new instance the same table and search root and prepares it.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using FecDisclosure;

namespace TrlDeskNet
{
    public class TrlDesk_Search_LawnSign : TrlDesk_Search
    {
        public TrlCore.TrlCore_SqlTable_VoterLawnSign sqllawnsign;

        public TrlDesk_Search_LawnSign(TrlCore_Context context) : base(context)
        {

        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_LawnSign searchnew = new TrlDesk_Search_LawnSign(context);
            
            // Make new copies of objects passed by value
            searchnew.sqllawnsign = sqllawnsign;

            // Both fields are set before Prepare runs on the clone, because PrepareControls builds
            // every page from sqllawnsign.
            searchnew.searchrootMaster = searchrootMaster;

            // Initialize the newly created instance of this search
            searchnew.Prepare();
            return (searchnew);
        }

        public override int GetClassId()
        {
            return (17511);
        }

        // Called at Initialization to prepare page controls
        public override void PrepareControls()
        {
            CreateFavoritesPage(sqllawnsign);
            // The Control page becomes the selected tab, even though Favorites is added before it.
            this.SelectedTab = CreateSearchPage(null, "Control", new TrlDesk_SearchUnit_LawnSign_Control(context, sqllawnsign));
            CreateSearchPage(null, "Address", new TrlDesk_SearchUnit_LawnSign_Address(context, sqllawnsign));
            CreateSearchPage(null, "Profile", new TrlDesk_SearchUnit_LawnSign_Profile(context, sqllawnsign));
            TrlDesk_Search_Voter searchvoter = new TrlDesk_Search_Voter(this.context);
            searchvoter.sqlvoter = sqllawnsign.sqlvoter;
            // The nested voter search omits its generic search units, which keeps the group page
            // to voter-specific criteria.
            searchvoter.IncludeGenericSearchUnits = false;
            CreateSearchGroupPage(null, context.global.VoterTitle, searchvoter);
            CreateSearchPage_Column(sqllawnsign);
            if (context.global.AllowUpdate_Security)
                CreateSearchPage_SQL(sqllawnsign);
        }

    }
}
