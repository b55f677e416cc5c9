/*
 * Builds the precinct search window from one precinct table object: Favorites, a Precinct page
 * selected first, a column page and an optional SQL page. The precinct unit is kept in a field, so
 * SpecifyInitialFocus can return its name control.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Search_Precinct : TrlDesk_Search
    {
        public TrlCore.TrlCore_SqlTable_Precinct sqlprecinct;
        /// <summary>
        /// Filled by PrepareControls. SpecifyInitialFocus depends on it.
        /// </summary>
        public TrlDesk_SearchUnit_Precinct Searchunitprecinct;

        public TrlDesk_Search_Precinct(TrlCore_Context context) : base(context)
        {

        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_Precinct searchnew = new TrlDesk_Search_Precinct(context);
            
            // Make new copies of objects passed by value
            searchnew.sqlprecinct = sqlprecinct;

            // Set before Prepare runs on the clone, because PrepareControls builds its pages from
            // sqlprecinct.
            searchnew.searchrootMaster = searchrootMaster;

            // Initialize the newly created instance of this search
            searchnew.Prepare();
            return (searchnew);
        }

        public override int GetClassId()
        {
            return (17524);
        }

        // Called at Initialization to prepare page controls
        public override void PrepareControls()
        {
            CreateFavoritesPage(sqlprecinct);
            Searchunitprecinct = new TrlDesk_SearchUnit_Precinct(context, sqlprecinct);
            this.SelectedTab = CreateSearchPage(null, "Precinct", Searchunitprecinct);
            CreateSearchPage_Column(sqlprecinct);
            if (context.global.AllowUpdate_Security)
                CreateSearchPage_SQL(sqlprecinct);
        }

        /// <summary>
        /// Call this only after PrepareControls. Before then Searchunitprecinct is null, and
        /// reading ctlPrecinctName throws NullReferenceException.
        /// </summary>
        public override Control SpecifyInitialFocus()
        {
            return Searchunitprecinct.ctlPrecinctName;
        }

    }
}
