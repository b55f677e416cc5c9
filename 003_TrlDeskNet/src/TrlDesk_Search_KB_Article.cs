/*
 * Builds the search dialog for knowledge-base articles, over an ExtCore_SqlTable_KB_Article table
 * instead of a TrlCore table. PrepareControls adds favorites, a General page that becomes the
 * selected tab, a Column page, and an SQL page when AllowRead_Security is true. The constructor
 * also takes the license database from context.global. CreateNewInstance prepares a new instance
 * with the same table and search root.
 */
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Search_KB_Article : TrlDesk_Search
    {
        public ExtCore_SqlTable_KB_Article sqlkb_article;

        TrlCore_SqlDatabase sqldatabaselicense;

        public TrlDesk_Search_KB_Article(TrlCore_Context context)
            : base(context)
        {
            // Read from context.global each time an instance is constructed, including inside
            // CreateNewInstance.
            sqldatabaselicense = context.global.sqldatabaseLicense;
        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_KB_Article searchKbArticle;

            searchKbArticle = new TrlDesk_Search_KB_Article(context);

            searchKbArticle.sqlkb_article = sqlkb_article;
            searchKbArticle.searchrootMaster = searchrootMaster;

            searchKbArticle.Prepare();

            return (searchKbArticle);
        }

        public override int GetClassId()
        {
            int eObjectClassParam;

            eObjectClassParam = (int)SearchClass.KB_Article;

            return (eObjectClassParam);
        }


        public override void PrepareControls()
        {
            base.CreateFavoritesPage(sqlkb_article);

            //
            // Search General:  General
            //
            base.SelectedTab = CreateSearchPage(null, "General", new TrlDesk_SearchUnit_KB_Article_General(context, sqlkb_article));
            

            //
            // Search Column:  Column
            //
            CreateSearchPage_Column(sqlkb_article);

            //
            // Search SQL:  SQL
            //
            if (context.global.AllowRead_Security == true)
            {
                // As with events, read permission alone shows the SQL page.
                CreateSearchPage_SQL(sqlkb_article);
            }
        }
    }
}
