/*
 * Builds the search dialog for email campaigns in the same way as the other TrlDesk_Search
 * subclasses. PrepareControls adds favorites, a General page that becomes the selected tab, a
 * Column page, and an SQL page when AllowUpdate_Security is true, each created from
 * sqlemailcampaign. CreateNewInstance produces a prepared copy that carries the same table and
 * search root, and GetClassId identifies it as the EmailCampaign search class.
 */
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Search_EmailCampaign : TrlDesk_Search
    {
        public TrlCore_SqlTable_EmailCampaign sqlemailcampaign;

        public TrlDesk_Search_EmailCampaign(TrlCore_Context context)
            : base(context)
        {
        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_EmailCampaign searchEmailCampaign;

            searchEmailCampaign = new TrlDesk_Search_EmailCampaign(context);

            // The table and the search root are assigned before Prepare is called, so the new
            // instance is fully configured by the time it is prepared.
            searchEmailCampaign.sqlemailcampaign = sqlemailcampaign;
            searchEmailCampaign.searchrootMaster = searchrootMaster;

            searchEmailCampaign.Prepare();

            return (searchEmailCampaign);
        }

        public override int GetClassId()
        {
            int eObjectClassParam;

            eObjectClassParam = (int)SearchClass.EmailCampaign;

            return (eObjectClassParam);
        }


        public override void PrepareControls()
        {

            base.CreateFavoritesPage(sqlemailcampaign);

            //
            // Search General:  General
            //
            base.SelectedTab = CreateSearchPage(null, "General", new TrlDesk_SearchUnit_EmailCampaign_General(context, sqlemailcampaign));

            //
            // Search Column:  Column
            //
            CreateSearchPage_Column(sqlemailcampaign);

            //
            // Search SQL:  SQL
            //
            if (context.global.AllowUpdate_Security == true)
            {
                CreateSearchPage_SQL(sqlemailcampaign);
            }
        }
    }
}
