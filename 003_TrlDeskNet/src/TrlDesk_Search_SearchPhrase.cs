/*
 * Sets up the search for search phrases around the sqlsearchphrase table. PrepareControls adds a
 * favorites page, a General page backed by TrlDesk_SearchUnit_SearchPhrase_General, a column page,
 * and an SQL page only when context.global.AllowUpdate_Security holds. CreateNewInstance carries
 * sqlsearchphrase and searchrootMaster over to the copy before it calls Prepare.
 */
using TrlCore;
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Search_SearchPhrase : TrlDesk_Search
    {
        public TrlCore_SqlTable_SearchPhrase sqlsearchphrase = null;

        public TrlDesk_Search_SearchPhrase(TrlCore_Context context) : base(context)
        {
        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_SearchPhrase NewSearch = new TrlDesk_Search_SearchPhrase(context);
            NewSearch.sqlsearchphrase = this.sqlsearchphrase;
            NewSearch.searchrootMaster = this.searchrootMaster;
            NewSearch.Prepare();
            return NewSearch;
        }

        public override int GetClassId()
        {
            return (int)SearchClass.SearchPhrase;
        }

        public override void PrepareControls()
        {
            base.CreateFavoritesPage(sqlsearchphrase);
            ExtDesk_SearchUnit SearchingContribution = new TrlDesk_SearchUnit_SearchPhrase_General(context, sqlsearchphrase);
            // The value returned for the General page becomes SelectedTab; the cast throws
            // InvalidCastException if that value is not a TabPage.
            SelectedTab = (System.Windows.Forms.TabPage)base.CreateSearchPage(null, "General", SearchingContribution);
            base.CreateSearchPage_Column(sqlsearchphrase);
            if (context.global.AllowUpdate_Security)
                base.CreateSearchPage_SQL(sqlsearchphrase);
        }
    }
}
