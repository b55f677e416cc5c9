/*
 * Builds the import job search dialog from the shared sqlimportjob table. It adds favorites, a
 * General page using TrlDesk_SearchUnit_ImportJob_General, a column page, and an SQL page gated by
 * AllowUpdate_Security.
 */
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    //------ Search (dialog) for the Import Job Table
    public class TrlDesk_Search_ImportJob : TrlDesk_Search
    {
        public TrlCore_SqlTable_ImportJob sqlimportjob;

        public TrlDesk_Search_ImportJob(TrlCore_Context context) : base(context)
        {

        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_ImportJob search = new TrlDesk_Search_ImportJob(context);
            // sqlimportjob and searchrootMaster are set before Prepare runs on the copy.
            search.sqlimportjob = this.sqlimportjob;
            search.searchrootMaster = searchrootMaster;
            search.Prepare();

            return search;
        }

        public override int GetClassId()
        {
            return 56319;
        }

        public override void PrepareControls()
        {
            this.CreateFavoritesPage(sqlimportjob);

            // The General page is created with a new search unit and becomes the selected tab.
            this.SelectedTab = this.CreateSearchPage(null, "General",
                new TrlDesk_SearchUnit_ImportJob_General(this.context, sqlimportjob));

            this.CreateSearchPage_Column(sqlimportjob);
            // The SQL page appears only when AllowUpdate_Security is true.
            if (this.context.global.AllowUpdate_Security)
                this.CreateSearchPage_SQL(sqlimportjob);

        }
    }
}
