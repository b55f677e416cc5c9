/*
 * Search control for an update-header table. Its user and session-control units filter on the
 * session table reached through the header's transaction. PrepareControls adds a favorites page,
 * then a User page that becomes the selected tab, then a Control page, then the internal and SQL
 * pages, which depend on the base class flags and global settings. The header table and
 * searchrootMaster must both be assigned before Prepare.
 */
using System.Windows.Forms;

namespace ExtDeskNet
{
    public class ExtDesk_Search_UpdateHeader : ExtDesk_Search
    {
        public ExtDesk_SearchUnit_Session_User SearchUnitSessionUser;
        public ExtCore.ExtCore_SqlTable_UpdateHeader sqlupdateheader;
        public ExtDesk_Search_UpdateHeader(ExtCore.ExtCore_Context context) : base(context)
        {
        }
        //=============================================================================================================================
        public override ExtDesk_Search CreateNewInstance()
        {
            // The copy gets the same header table and master root before Prepare.
            ExtDesk_Search_UpdateHeader search = new ExtDesk_Search_UpdateHeader(context);
            search.sqlupdateheader = sqlupdateheader;
            search.searchrootMaster = searchrootMaster;
            search.Prepare();
            return (search);
        }
        //=============================================================================================================================
        public override int GetClassId()
        {
            // Becomes SearchPanelTypeId on the unit that GetSearchUnit builds.
            return(16774);
        }
        //=============================================================================================================================
        public override void PrepareControls()
        {
            CreateFavoritesPage(sqlupdateheader);
            // The session comes from the header's transaction, so that transaction must be set or
            // construction throws.
            SearchUnitSessionUser = new ExtDesk_SearchUnit_Session_User(context, sqlupdateheader.sqlupdatetransaction.sqlSession);
            SelectedTab = CreateSearchPage(null, "User", SearchUnitSessionUser);
            // The control unit is created inline and is reachable only through its page.
            CreateSearchPage(null, "Control", new ExtDesk_SearchUnit_Session_Control(context, sqlupdateheader.sqlupdatetransaction.sqlSession));
            CreateSearchPage_Column(sqlupdateheader);
            CreateSearchPage_SQL(sqlupdateheader);
        }
        //=============================================================================================================================
        public override Control SpecifyInitialFocus()
        {
            // Initial focus goes to the user unit's logon-ID box, which exists only after
            // PrepareControls.
            return (SearchUnitSessionUser.ctlLogonUserID);
        }
    }
}
