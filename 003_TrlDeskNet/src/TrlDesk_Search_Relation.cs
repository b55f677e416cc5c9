/*
 * Builds the relation search window from one relation table object: Favorites, a Name page
 * selected first, a column page and an optional SQL page. The relation unit is kept in a field, so
 * SpecifyInitialFocus can return its relation control.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Search_Relation : TrlDesk_Search
    {
        public TrlCore.TrlCore_SqlTable_Relation sqlrelation;
        /// <summary>
        /// Filled by PrepareControls. SpecifyInitialFocus depends on it.
        /// </summary>
        public TrlDesk_SearchUnit_Relation Searchunitrelation;

        public TrlDesk_Search_Relation(TrlCore_Context context) : base(context)
        {

        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_Relation searchnew = new TrlDesk_Search_Relation(context);
            
            // Make new copies of objects passed by value
            searchnew.sqlrelation = sqlrelation;

            // Set before Prepare runs on the clone, because PrepareControls builds its pages from
            // sqlrelation.
            searchnew.searchrootMaster = searchrootMaster;

            // Initialize the newly created instance of this search
            searchnew.Prepare();
            return (searchnew);
        }

        public override int GetClassId()
        {
            return (17528);
        }

        // Called at Initialization to prepare page controls
        public override void PrepareControls()
        {
            CreateFavoritesPage(sqlrelation);
            Searchunitrelation = new TrlDesk_SearchUnit_Relation(context, sqlrelation);
            this.SelectedTab = CreateSearchPage(null, "Name", Searchunitrelation);
            CreateSearchPage_Column(sqlrelation);
            if (context.global.AllowUpdate_Security)
                CreateSearchPage_SQL(sqlrelation);
        }

        /// <summary>
        /// Call this only after PrepareControls. Before then Searchunitrelation is null, and
        /// reading ctlRelation throws NullReferenceException.
        /// </summary>
        public override Control SpecifyInitialFocus()
        {
            return Searchunitrelation.ctlRelation;
        }

    }
}
