/*
 * Builds the payer search window from one payer table object: Favorites, a name page, an Address
 * page, a column page and, when update security is allowed, an SQL page. CreateNewInstance gives a
 * new instance the same table and search root and prepares it.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using FecDisclosure;

namespace TrlDeskNet
{
    public class TrlDesk_Search_Payer : TrlDesk_Search
    {
        public TrlCore.TrlCore_SqlTable_Payer sqlpayer;

        public TrlDesk_Search_Payer(TrlCore_Context context) : base(context)
        {

        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_Payer searchnew = new TrlDesk_Search_Payer(context);
            
            // Make new copies of objects passed by value
            searchnew.sqlpayer = sqlpayer;

            // Set before Prepare runs on the clone, because PrepareControls reads sqlpayer for
            // every page.
            searchnew.searchrootMaster = searchrootMaster;

            // Initialize the newly created instance of this search
            searchnew.Prepare();
            return (searchnew);
        }

        public override int GetClassId()
        {
            return (17520);
        }

        // Called at Initialization to prepare page controls
        public override void PrepareControls()
        {
            CreateFavoritesPage(sqlpayer);
            // The name unit appears under the General caption and is the tab selected first.
            this.SelectedTab = CreateSearchPage(null, "General", new TrlDesk_SearchUnit_Payer_Name(context, sqlpayer));
            CreateSearchPage(null, "Address", new TrlDesk_SearchUnit_Payer_Address(context, sqlpayer));
            CreateSearchPage_Column(sqlpayer);
            if (context.global.AllowUpdate_Security)
                CreateSearchPage_SQL(sqlpayer);
        }

    }
}
