/*
 * Builds the lender search window from one lender table object: Favorites, Name and Address pages,
 * a column page and, when update security is allowed, an SQL page. CreateNewInstance gives a new
 * instance the same table and search root, then prepares it.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using FecDisclosure;

namespace TrlDeskNet
{
    public class TrlDesk_Search_Lender : TrlDesk_Search
    {
        public TrlCore.TrlCore_SqlTable_Lender sqllender;

        public TrlDesk_Search_Lender(TrlCore_Context context) : base(context)
        {

        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_Lender searchnew = new TrlDesk_Search_Lender(context);
            
            // Make new copies of objects passed by value
            searchnew.sqllender = sqllender;

            // Set before Prepare runs on the clone, because PrepareControls reads sqllender for
            // every page.
            searchnew.searchrootMaster = searchrootMaster;

            // Initialize the newly created instance of this search
            searchnew.Prepare();
            return (searchnew);
        }

        public override int GetClassId()
        {
            return (17512);
        }

        // Called at Initialization to prepare page controls
        public override void PrepareControls()
        {
            CreateFavoritesPage(sqllender);
            // Name is the tab shown first, not Favorites.
            this.SelectedTab = CreateSearchPage(null, "Name", new TrlDesk_SearchUnit_Lender_Name(context, sqllender));
            CreateSearchPage(null, "Address", new TrlDesk_SearchUnit_Lender_Address(context, sqllender));
            CreateSearchPage_Column(sqllender);
            // The SQL page is added only when the global AllowUpdate_Security flag is on.
            if (context.global.AllowUpdate_Security)
                CreateSearchPage_SQL(sqllender);
        }

    }
}
