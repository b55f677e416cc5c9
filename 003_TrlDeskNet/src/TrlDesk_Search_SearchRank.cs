/*
 * Builds the search for search ranks, taking its table through the constructor rather than a later
 * field assignment. PrepareControls adds a favorites page, a General page whose unit works on
 * sqlsearchrank.sqlsearchphrase, a column page, and an SQL page only under
 * context.global.AllowUpdate_Security. CreateNewInstance passes sqlsearchrank to the copy's
 * constructor and also assigns it directly.
 */
using TrlCore;
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Search_SearchRank : TrlDesk_Search
    {
        public TrlCore_SqlTable_SearchRank sqlsearchrank = null;
        /// <summary>
        /// Holds the General search unit once PrepareControls has run and is null before then. It
        /// is built on the phrase table reached through sqlsearchrank, not on sqlsearchrank itself.
        /// </summary>
        public TrlDesk_SearchUnit_SearchPhrase_General Searchunitsearchphrasegeneral = null;

        public TrlDesk_Search_SearchRank(TrlCore_Context context, TrlCore_SqlTable_SearchRank sqlsearchrankParm) : base(context)
        {
            sqlsearchrank = sqlsearchrankParm;
        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_SearchRank NewSearch = new TrlDesk_Search_SearchRank(context, sqlsearchrank);
            NewSearch.sqlsearchrank = this.sqlsearchrank;
            NewSearch.searchrootMaster = this.searchrootMaster;
            NewSearch.Prepare();
            return NewSearch;
        }

        public override int GetClassId()
        {
            return (int)SearchClass.SearchRank;
        }

        public override void PrepareControls()
        {
            base.CreateFavoritesPage(sqlsearchrank);
            Searchunitsearchphrasegeneral = new TrlDesk_SearchUnit_SearchPhrase_General(context, sqlsearchrank.sqlsearchphrase);
            SelectedTab = (System.Windows.Forms.TabPage)base.CreateSearchPage(null, "General", Searchunitsearchphrasegeneral);
            base.CreateSearchPage_Column(sqlsearchrank);
            if (context.global.AllowUpdate_Security)
                base.CreateSearchPage_SQL(sqlsearchrank);
        }
    }
}
