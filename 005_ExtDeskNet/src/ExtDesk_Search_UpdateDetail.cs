/*
 * Search control for an update-detail table. Its user and session-control units filter on the
 * session table reached through the detail's header and transaction. PrepareControls adds a
 * favorites page, then a User page that becomes the selected tab, then a Control page, then the
 * internal and SQL pages, which depend on the base class flags and global settings. The detail
 * table and searchrootMaster must be set before Prepare.
 */
using System.Windows.Forms;

namespace ExtDeskNet
{
    public class ExtDesk_Search_UpdateDetail : ExtDesk_Search
    {
        public ExtDesk_SearchUnit_Session_User SearchUnitSessionUser;
        public ExtCore.ExtCore_SqlTable_UpdateDetail sqlupdatedetail;
        public ExtDesk_Search_UpdateDetail(ExtCore.ExtCore_Context context) : base(context)
        {
        }
        //=============================================================================================================================
        public override ExtDesk_Search CreateNewInstance()
        {
            // The copy gets the same detail table and master root before Prepare.
            ExtDesk_Search_UpdateDetail search = new ExtDesk_Search_UpdateDetail(context);
            search.sqlupdatedetail = sqlupdatedetail;
            search.searchrootMaster = searchrootMaster;
            search.Prepare();
            return (search);
        }
        //=============================================================================================================================
        public override int GetClassId()
        {
            // Becomes SearchPanelTypeId on the unit that GetSearchUnit builds.
            return(16773);
        }
        //=============================================================================================================================
        public override void PrepareControls()
        {
            CreateFavoritesPage(sqlupdatedetail);
            // The session is reached through the header and then the transaction, so each link
            // must be set or construction throws a NullReferenceException.
            SearchUnitSessionUser = new ExtDesk_SearchUnit_Session_User(context, sqlupdatedetail.sqlupdateheader.sqlupdatetransaction.sqlSession);
            SelectedTab = CreateSearchPage(null, "User", SearchUnitSessionUser);
            // The control unit is created inline, so no field keeps a reference to it.
            CreateSearchPage(null, "Control", new ExtDesk_SearchUnit_Session_Control(context, sqlupdatedetail.sqlupdateheader.sqlupdatetransaction.sqlSession));
            CreateSearchPage_Column(sqlupdatedetail);
            CreateSearchPage_SQL(sqlupdatedetail);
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
