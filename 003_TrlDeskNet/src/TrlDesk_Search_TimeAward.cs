/*
 * Sets up the time-award search on the sqltimeaward table. PrepareControls makes these calls in
 * order: a favorites page, a General page from TrlDesk_SearchUnit_TimeAward_General, a column
 * page, and an SQL page only when context.global.AllowUpdate_Security is true. CreateNewInstance
 * passes sqltimeaward and searchrootMaster to the copy and then calls Prepare.
 */
using TrlCore;
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;
using System.Windows.Forms;

namespace TrlDeskNet
{
    public class TrlDesk_Search_TimeAward : TrlDesk_Search
    {
        public TrlCore_SqlTable_TimeAward sqltimeaward = null;
        /// <summary>
        /// Null until PrepareControls runs; each run replaces it with a new General unit.
        /// </summary>
        public TrlDesk_SearchUnit_TimeAward_General Searchunittimeawardgeneral = null;

        public TrlDesk_Search_TimeAward(TrlCore_Context context) : base(context)
        {
        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_TimeAward NewSearch = new TrlDesk_Search_TimeAward(context);
            NewSearch.sqltimeaward = this.sqltimeaward;
            NewSearch.searchrootMaster = this.searchrootMaster;
            NewSearch.Prepare();
            return NewSearch;
        }

        public override int GetClassId()
        {
            return (int)SearchClass.TimeAward;
        }

        public override void PrepareControls()
        {
            base.CreateFavoritesPage(sqltimeaward);
            Searchunittimeawardgeneral = new TrlDesk_SearchUnit_TimeAward_General(context, sqltimeaward);
            SelectedTab = (System.Windows.Forms.TabPage)base.CreateSearchPage(null, "General", Searchunittimeawardgeneral);
            base.CreateSearchPage_Column(sqltimeaward);
            if (context.global.AllowUpdate_Security)
                base.CreateSearchPage_SQL(sqltimeaward);
        }
    }
}
