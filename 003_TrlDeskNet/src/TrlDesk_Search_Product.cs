/*
 * Builds the product search window from one product table object: Favorites, a General unit
 * captioned Name and selected first, a column page and, when update security is allowed, an SQL
 * page. CreateNewInstance gives a new instance the same table and search root and prepares it.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using FecDisclosure;

namespace TrlDeskNet
{
    public class TrlDesk_Search_Product : TrlDesk_Search
    {
        public TrlCore.TrlCore_SqlTable_Product sqlproduct;

        public TrlDesk_Search_Product(TrlCore_Context context) : base(context)
        {

        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_Product searchnew = new TrlDesk_Search_Product(context);
            
            // Make new copies of objects passed by value
            searchnew.sqlproduct = sqlproduct;

            // Set before Prepare runs on the clone, because PrepareControls reads sqlproduct for
            // every page.
            searchnew.searchrootMaster = searchrootMaster;

            // Initialize the newly created instance of this search
            searchnew.Prepare();
            return (searchnew);
        }

        public override int GetClassId()
        {
            return (17525);
        }

        // Called at Initialization to prepare page controls
        public override void PrepareControls()
        {
            CreateFavoritesPage(sqlproduct);
            // The General unit is shown under the Name caption.
            this.SelectedTab = CreateSearchPage(null, "Name", new TrlDesk_SearchUnit_Product_General(context, sqlproduct));
            CreateSearchPage_Column(sqlproduct);
            if (context.global.AllowUpdate_Security)
                CreateSearchPage_SQL(sqlproduct);
        }

    }
}
