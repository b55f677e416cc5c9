/*
 * Builds the receipt search window from one receipt table object: Favorites, a General page
 * selected first, a column page and, when update security is allowed, an SQL page.
 * CreateNewInstance gives a new instance the same table and search root and prepares it.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using FecDisclosure;

namespace TrlDeskNet
{
    public class TrlDesk_Search_Receipt : TrlDesk_Search
    {
        public TrlCore.TrlCore_SqlTable_Receipt sqlreceipt;
        /// <summary>
        /// Filled by PrepareControls and exposed to callers; it is null until then.
        /// </summary>
        public TrlDesk_SearchUnit_Receipt_General Searchunitreceiptgeneral;

        public TrlDesk_Search_Receipt(TrlCore_Context context) : base(context)
        {

        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_Receipt searchnew = new TrlDesk_Search_Receipt(context);
            
            // Make new copies of objects passed by value
            searchnew.sqlreceipt = sqlreceipt;

            // Set before Prepare runs on the clone, because PrepareControls builds its pages from
            // sqlreceipt.
            searchnew.searchrootMaster = searchrootMaster;

            // Initialize the newly created instance of this search
            searchnew.Prepare();
            return (searchnew);
        }

        public override int GetClassId()
        {
            return (17527);
        }

        // Called at Initialization to prepare page controls
        public override void PrepareControls()
        {
            CreateFavoritesPage(sqlreceipt);
            Searchunitreceiptgeneral = new TrlDesk_SearchUnit_Receipt_General(context, sqlreceipt);
            this.SelectedTab = CreateSearchPage(null, "General", Searchunitreceiptgeneral);
            CreateSearchPage_Column(sqlreceipt);
            if (context.global.AllowUpdate_Security)
                CreateSearchPage_SQL(sqlreceipt);
        }

    }
}
