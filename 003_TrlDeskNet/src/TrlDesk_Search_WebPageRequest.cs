/*
 * Builds the web page request search form from the sqlwebpagerequest table the caller assigns: a
 * favorites page, a General page that starts selected, a column page, and an SQL page only when
 * security updates are allowed.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;
namespace TrlDeskNet
{
    public class TrlDesk_Search_WebPageRequest : TrlDesk_Search
    {
        public TrlDesk_SearchUnit_WebPageRequest_General Searchunitwebpagerequestgeneral;
        /// <summary>
        /// Must be assigned before preparation, because every page in PrepareControls is built from
        /// it.
        /// </summary>
        public TrlCore_SqlTable_WebPageRequest sqlwebpagerequest;
        public TrlDesk_Search_WebPageRequest(TrlCore_Context context)
            : base(context)
        {
        }
        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_WebPageRequest trldesk_search_webpagerequest=new TrlDesk_Search_WebPageRequest(context);
            // Table and searchrootMaster are copied before Prepare so the copy is built on the
            // same table and master.
            trldesk_search_webpagerequest.sqlwebpagerequest=this.sqlwebpagerequest;
            trldesk_search_webpagerequest.searchrootMaster=this.searchrootMaster;
            trldesk_search_webpagerequest.Prepare();
            return trldesk_search_webpagerequest;
        }
        public override int GetClassId()
        {
            return 17545;
        }
        public override void PrepareControls()
        {
            base.CreateFavoritesPage(sqlwebpagerequest);
            Searchunitwebpagerequestgeneral=new TrlDesk_SearchUnit_WebPageRequest_General(context, this.sqlwebpagerequest);
            this.SelectedTab=base.CreateSearchPage(null, "General", Searchunitwebpagerequestgeneral);
            base.CreateSearchPage_Column(sqlwebpagerequest);
            if (context.global.AllowUpdate_Security)
                base.CreateSearchPage_SQL(sqlwebpagerequest);
        }
    }
}
