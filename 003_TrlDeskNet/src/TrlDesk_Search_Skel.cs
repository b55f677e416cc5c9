/*
 * Provides a bare search for the sqlskel table with only generic pages: favorites, columns, and an
 * SQL page when context.global.AllowUpdate_Security is true. It adds no entity-specific search
 * unit. Unlike the other searches shown, GetClassId returns a literal 0 instead of a SearchClass
 * member.
 */
using TrlCore;
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Search_Skel : TrlDesk_Search
    {
        public TrlCore_SqlTable_Skel sqlskel = null;

        public TrlDesk_Search_Skel(TrlCore_Context context) : base(context)
        {
        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_Skel NewSearch = new TrlDesk_Search_Skel(context);
            NewSearch.sqlskel = this.sqlskel;
            NewSearch.searchrootMaster = this.searchrootMaster;
            NewSearch.Prepare();
            return NewSearch;
        }

        public override int GetClassId()
        {
            return 0;
        }

        public override void PrepareControls()
        {
            base.CreateFavoritesPage(sqlskel);
            base.CreateSearchPage_Column(sqlskel);
            if (context.global.AllowUpdate_Security)
                base.CreateSearchPage_SQL(sqlskel);
        }
    }
}
