/*
 * Builds the search dialog for clicked email links. Besides the usual favorites, General, Column
 * and optional SQL pages, it embeds a whole voter search as a group page, bound to the voter table
 * reachable from sqlemailclickedlink. The pages are added in a fixed order: favorites, General
 * (which is selected), voter group, Column, and then SQL when AllowUpdate_Security is true.
 * CreateNewInstance prepares a new instance that carries the same table and search root.
 */
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Search_EmailClickedLink : TrlDesk_Search
    {
        public TrlCore_SqlTable_EmailClickedLink sqlemailclickedlink;

        public TrlDesk_Search_EmailClickedLink(TrlCore_Context context)
            : base(context)
        {
        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_EmailClickedLink searchEmailClickedLink;

            searchEmailClickedLink = new TrlDesk_Search_EmailClickedLink(context);

            searchEmailClickedLink.sqlemailclickedlink = sqlemailclickedlink;
            searchEmailClickedLink.searchrootMaster = searchrootMaster;

            searchEmailClickedLink.Prepare();

            return (searchEmailClickedLink);
        }

        public override int GetClassId()
        {
            int eObjectClassParam;

            eObjectClassParam = (int)SearchClass.EmailClickedLink;

            return (eObjectClassParam);
        }


        public override void PrepareControls()
        {

            base.CreateFavoritesPage(sqlemailclickedlink);

            //
            // Search General:  General
            //
            base.SelectedTab = CreateSearchPage(null, "General", new TrlDesk_SearchUnit_EmailClickedLink_General(context, sqlemailclickedlink));

            //
            // Search Column:  Group Page Voter
            //
            TrlDesk_Search_Voter searchVoter = new TrlDesk_Search_Voter(context, null);
            // The nested voter search works on the voter table hanging off sqlemailclickedlink.
            // Its IncludeGenericSearchUnits is switched off before CreateSearchGroupPage receives
            // it, and the group tab is titled with context.global.VoterTitle.
            searchVoter.sqlvoter = sqlemailclickedlink.sqlvoter;
            searchVoter.IncludeGenericSearchUnits = false;

            CreateSearchGroupPage(null, context.global.VoterTitle, searchVoter);


            //
            // Search Column:  Column
            //
            CreateSearchPage_Column(sqlemailclickedlink);

            //
            // Search SQL:  SQL
            //
            if (context.global.AllowUpdate_Security == true)
            {
                // The SQL page is shown only when AllowUpdate_Security is true.
                CreateSearchPage_SQL(sqlemailclickedlink);
            }
        }
    }
}
