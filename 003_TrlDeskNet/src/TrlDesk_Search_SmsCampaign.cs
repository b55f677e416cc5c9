/*
 * Sets up the search for SMS campaigns on the sqlsmscampaign table. PrepareControls adds a
 * favorites page, a General page from TrlDesk_SearchUnit_SmsCampaign_General, a column page, and
 * an SQL page only when context.global.AllowUpdate_Security is true.
 */
using TrlCore;
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Search_SmsCampaign : TrlDesk_Search
    {
        public TrlCore_SqlTable_SmsCampaign sqlsmscampaign = null;

        public TrlDesk_Search_SmsCampaign(TrlCore_Context context) : base(context)
        {
        }

        /// <summary>
        /// The constructor does not set sqlsmscampaign, so the copy receives it, along with
        /// searchrootMaster, before Prepare is called.
        /// </summary>
        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_SmsCampaign NewSearch = new TrlDesk_Search_SmsCampaign(context);
            NewSearch.sqlsmscampaign = this.sqlsmscampaign;
            NewSearch.searchrootMaster = this.searchrootMaster;
            NewSearch.Prepare();
            return NewSearch;
        }

        public override int GetClassId()
        {
            return (int)SearchClass.SmsCampaign;
        }

        public override void PrepareControls()
        {
            base.CreateFavoritesPage(sqlsmscampaign);
            ExtDesk_SearchUnit SearchingSmsCampaign = new TrlDesk_SearchUnit_SmsCampaign_General(context, sqlsmscampaign);
            SelectedTab = (System.Windows.Forms.TabPage)base.CreateSearchPage(null, "General", SearchingSmsCampaign);
            base.CreateSearchPage_Column(sqlsmscampaign);
            if (context.global.AllowUpdate_Security)
                base.CreateSearchPage_SQL(sqlsmscampaign);
        }
    }
}
