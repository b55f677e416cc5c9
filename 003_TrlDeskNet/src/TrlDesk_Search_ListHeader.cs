/*
 * Builds the list header search window from one list header table object: Favorites, a General
 * page that is selected first, a column page and, when update security is allowed, an SQL page.
 * CreateNewInstance gives a new instance the same table and search root and prepares it.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Search_ListHeader : TrlDesk_Search
    {
        public TrlCore.TrlCore_SqlTable_ListHeader sqllistheader;
        /// <summary>
        /// Filled by PrepareControls so callers can reach the General unit afterwards; it is null
        /// before then.
        /// </summary>
        public TrlDesk_SearchUnit_ListHeader_General Searchunitlistheadergeneral;

        public TrlDesk_Search_ListHeader(TrlCore_Context context) : base(context)
        {

        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_ListHeader searchnew = new TrlDesk_Search_ListHeader(context);
            
            // Make new copies of objects passed by value
            searchnew.sqllistheader = sqllistheader;

            // Set before Prepare runs on the clone, so the new pages use the same list header
            // table.
            searchnew.searchrootMaster = searchrootMaster;

            // Initialize the newly created instance of this search
            searchnew.Prepare();
            return (searchnew);
        }

        public override int GetClassId()
        {
            return (17514);
        }

        // Called at Initialization to prepare page controls
        public override void PrepareControls()
        {
            CreateFavoritesPage(sqllistheader);
            Searchunitlistheadergeneral = new TrlDesk_SearchUnit_ListHeader_General(context, sqllistheader);
            this.SelectedTab = CreateSearchPage(null, "General", Searchunitlistheadergeneral);
            CreateSearchPage_Column(sqllistheader);
            if (context.global.AllowUpdate_Security)
                CreateSearchPage_SQL(sqllistheader);
        }

    }
}
