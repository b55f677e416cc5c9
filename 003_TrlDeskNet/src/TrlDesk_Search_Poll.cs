/*
 * Builds the poll search window from one poll table object: Favorites, a General page selected
 * first, a column page and, when update security is allowed, an SQL page. CreateNewInstance gives
 * a new instance the same table and search root and prepares it.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using FecDisclosure;

namespace TrlDeskNet
{
    public class TrlDesk_Search_Poll : TrlDesk_Search
    {
        public TrlCore.TrlCore_SqlTable_Poll sqlpoll;

        public TrlDesk_Search_Poll(TrlCore_Context context) : base(context)
        {

        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_Poll searchnew = new TrlDesk_Search_Poll(context);
            
            // Make new copies of objects passed by value
            searchnew.sqlpoll = sqlpoll;

            // Set before Prepare runs on the clone, because PrepareControls reads sqlpoll for
            // every page.
            searchnew.searchrootMaster = searchrootMaster;

            // Initialize the newly created instance of this search
            searchnew.Prepare();
            return (searchnew);
        }

        public override int GetClassId()
        {
            return (17523);
        }

        // Called at Initialization to prepare page controls
        public override void PrepareControls()
        {
            CreateFavoritesPage(sqlpoll);
            this.SelectedTab = CreateSearchPage(null, "General", new TrlDesk_SearchUnit_Poll_General(context, sqlpoll));
            CreateSearchPage_Column(sqlpoll);
            // The SQL page is added only when the global AllowUpdate_Security flag is on.
            if (context.global.AllowUpdate_Security)
                CreateSearchPage_SQL(sqlpoll);
        }

    }
}
