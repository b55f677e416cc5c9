/*
 * Builds the search dialog for tracked email links. PrepareControls creates favorites, a General
 * page that is selected first, a Column page and, when AllowUpdate_Security is true, an SQL page,
 * all bound to sqlemailtrackedlink. CreateNewInstance gives a new instance the same table and
 * search root and then prepares it, and GetClassId identifies it as the EmailTrackedLink search
 * class.
 */
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Search_EmailTrackedLink : TrlDesk_Search
    {
        /// <summary>
        /// Table behind every page, so it is assigned before the pages are built.
        /// </summary>
        public TrlCore_SqlTable_EmailTrackedLink sqlemailtrackedlink;

        public TrlDesk_Search_EmailTrackedLink(TrlCore_Context context)
            : base(context)
        {
        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_EmailTrackedLink searchEmailTrackedLink;

            searchEmailTrackedLink = new TrlDesk_Search_EmailTrackedLink(context);

            // Both fields are set before Prepare so that the fresh instance mirrors this one.
            searchEmailTrackedLink.sqlemailtrackedlink = sqlemailtrackedlink;
            searchEmailTrackedLink.searchrootMaster = searchrootMaster;

            searchEmailTrackedLink.Prepare();

            return (searchEmailTrackedLink);
        }

        public override int GetClassId()
        {
            int eObjectClassParam;

            eObjectClassParam = (int)SearchClass.EmailTrackedLink;

            return (eObjectClassParam);
        }


        public override void PrepareControls()
        {

            base.CreateFavoritesPage(sqlemailtrackedlink);

            //
            // Search General:  General
            //
            base.SelectedTab = CreateSearchPage(null, "General", new TrlDesk_SearchUnit_EmailTrackedLink_General(context, sqlemailtrackedlink));

            //
            // Search Column:  Column
            //
            CreateSearchPage_Column(sqlemailtrackedlink);

            //
            // Search SQL:  SQL
            //
            if (context.global.AllowUpdate_Security == true)
            {
                CreateSearchPage_SQL(sqlemailtrackedlink);
            }
        }
    }
}
