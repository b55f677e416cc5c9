/*
 * Builds the payee search window from one payee table object: Favorites, Name and Address pages, a
 * column page and, when update security is allowed, an SQL page. CreateNewInstance gives a new
 * instance the same table and search root and prepares it.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using FecDisclosure;

namespace TrlDeskNet
{
    public class TrlDesk_Search_Payee : TrlDesk_Search
    {
        public TrlCore.TrlCore_SqlTable_Payee sqlpayee;

        public TrlDesk_Search_Payee(TrlCore_Context context) : base(context)
        {

        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_Payee searchnew = new TrlDesk_Search_Payee(context);
            
            // Make new copies of objects passed by value
            searchnew.sqlpayee = sqlpayee;

            // Set before Prepare runs on the clone, because PrepareControls reads sqlpayee for
            // every page.
            searchnew.searchrootMaster = searchrootMaster;

            // Initialize the newly created instance of this search
            searchnew.Prepare();
            return (searchnew);
        }

        public override int GetClassId()
        {
            return (17519);
        }

        // Called at Initialization to prepare page controls
        public override void PrepareControls()
        {
            CreateFavoritesPage(sqlpayee);
            // Name is the tab shown first, not Favorites.
            this.SelectedTab = CreateSearchPage(null, "Name", new TrlDesk_SearchUnit_Payee_Name(context, sqlpayee));
            CreateSearchPage(null, "Address", new TrlDesk_SearchUnit_Payee_Address(context, sqlpayee));
            CreateSearchPage_Column(sqlpayee);
            if (context.global.AllowUpdate_Security)
                CreateSearchPage_SQL(sqlpayee);
        }

    }
}
