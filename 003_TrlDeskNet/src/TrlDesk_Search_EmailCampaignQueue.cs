/*
 * Builds the search dialog for the email campaign queue. PrepareControls creates a favorites page,
 * a General page that becomes the selected tab, a Column page and, only for users whose
 * AllowUpdate_Security is true, an SQL page, all bound to sqlemailcampaignqueue. CreateNewInstance
 * gives a new instance the same queue table and search root and then prepares it, and GetClassId
 * returns the EmailCampaignQueue class value.
 */
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Search_EmailCampaignQueue : TrlDesk_Search
    {
        /// <summary>
        /// Source table for every page; it must be assigned before the pages are built.
        /// </summary>
        public TrlCore_SqlTable_EmailCampaignQueue sqlemailcampaignqueue;

        public TrlDesk_Search_EmailCampaignQueue(TrlCore_Context context)
            : base(context)
        {
        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_EmailCampaignQueue searchEmailCampaignQueue;

            searchEmailCampaignQueue = new TrlDesk_Search_EmailCampaignQueue(context);

            searchEmailCampaignQueue.sqlemailcampaignqueue = sqlemailcampaignqueue;
            searchEmailCampaignQueue.searchrootMaster = searchrootMaster;

            searchEmailCampaignQueue.Prepare();

            return (searchEmailCampaignQueue);
        }

        public override int GetClassId()
        {
            int eObjectClassParam;

            eObjectClassParam = (int)SearchClass.EmailCampaignQueue;

            return (eObjectClassParam);
        }


        public override void PrepareControls()
        {

            base.CreateFavoritesPage(sqlemailcampaignqueue);

            //
            // Search General:  General
            //
            base.SelectedTab = CreateSearchPage(null, "General", new TrlDesk_SearchUnit_EmailCampaignQueue_General(context, sqlemailcampaignqueue));

            //
            // Search Column:  Column
            //
            CreateSearchPage_Column(sqlemailcampaignqueue);

            //
            // Search SQL:  SQL
            //
            if (context.global.AllowUpdate_Security == true)
            {
                // Reached only when update security is allowed; otherwise the dialog ends with the
                // Column page.
                CreateSearchPage_SQL(sqlemailcampaignqueue);
            }
        }
    }
}
