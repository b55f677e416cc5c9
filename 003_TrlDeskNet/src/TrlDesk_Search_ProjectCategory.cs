/*
 * Builds the project category search window from one project category table object: Favorites, a
 * General page selected first, a column page and, when update security is allowed, an SQL page.
 * CreateNewInstance gives a new instance the same table and search root and prepares it.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Search_ProjectCategory : TrlDesk_Search
    {
        public TrlCore.TrlCore_SqlTable_ProjectCategory sqlprojectcategory;
        /// <summary>
        /// Filled by PrepareControls and exposed to callers; it is null until then.
        /// </summary>
        public TrlDesk_SearchUnit_ProjectCategory_General Searchunitprojectcategorygeneral;

        public TrlDesk_Search_ProjectCategory(TrlCore_Context context) : base(context)
        {

        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_ProjectCategory searchnew = new TrlDesk_Search_ProjectCategory(context);
            
            // Make new copies of objects passed by value
            searchnew.sqlprojectcategory = sqlprojectcategory;

            // Set before Prepare runs on the clone, because PrepareControls builds its pages from
            // sqlprojectcategory.
            searchnew.searchrootMaster = searchrootMaster;

            // Initialize the newly created instance of this search
            searchnew.Prepare();
            return (searchnew);
        }

        public override int GetClassId()
        {
            return (17526);
        }

        // Called at Initialization to prepare page controls
        public override void PrepareControls()
        {
            CreateFavoritesPage(sqlprojectcategory);
            Searchunitprojectcategorygeneral = new TrlDesk_SearchUnit_ProjectCategory_General(context, sqlprojectcategory);
            this.SelectedTab = CreateSearchPage(null, "General", Searchunitprojectcategorygeneral);
            CreateSearchPage_Column(sqlprojectcategory);
            // The SQL page is added only when the global AllowUpdate_Security flag is on.
            if (context.global.AllowUpdate_Security)
                CreateSearchPage_SQL(sqlprojectcategory);
        }

    }
}
