/*
 * Builds the job queue search dialog around sqljobqueue. It adds favorites, a General page using
 * TrlDesk_SearchUnit_JobQueue_General, a column page, and an SQL page only when
 * AllowUpdate_Security is set.
 */
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Search_JobQueue : TrlDesk_Search
    {
        public TrlCore_SqlTable_JobQueue sqljobqueue;

        public TrlDesk_Search_JobQueue(TrlCore_Context context) : base(context)
        {

        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_JobQueue search = new TrlDesk_Search_JobQueue(context);
            // The table and root are copied into the new dialog before Prepare is called on it.
            search.sqljobqueue = this.sqljobqueue;
            search.searchrootMaster = searchrootMaster;
            search.Prepare();

            return search;
        }

        public override int GetClassId()
        {
            return 56322;
        }

        public override void PrepareControls()
        {
            this.CreateFavoritesPage(sqljobqueue);

            // The General page starts as the selected tab.
            this.SelectedTab = this.CreateSearchPage(null, "General",
                new TrlDesk_SearchUnit_JobQueue_General(this.context, sqljobqueue));

            this.CreateSearchPage_Column(sqljobqueue);
            // The SQL page depends on AllowUpdate_Security.
            if (this.context.global.AllowUpdate_Security)
                this.CreateSearchPage_SQL(sqljobqueue);

        }
    }
}
