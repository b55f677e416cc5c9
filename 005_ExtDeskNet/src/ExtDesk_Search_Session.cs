/*
 * Search control for a user-session table. PrepareControls adds a favorites page, then a Control
 * page that becomes the selected tab, then a User page, then the internal and SQL pages. The
 * favorites, internal and SQL pages each depend on the base class flags and global settings. Both
 * units are built from the same session table, which must be set together with searchrootMaster
 * before Prepare.
 */
using System.Windows.Forms;

namespace ExtDeskNet
{
    public class ExtDesk_Search_Session : ExtDesk_Search
    {
        /// <summary>
        /// Session-control unit shown on the Control page, which is the initially selected tab.
        /// </summary>
        public ExtDesk_SearchUnit_Session_Control ctlSearchControl;
        /// <summary>
        /// User unit whose logon-ID box receives initial focus.
        /// </summary>
        public ExtDesk_SearchUnit_Session_User SearchUnitSessionUser;
        public ExtCore.ExtCore_SqlTable_UserSession sqlsession;
        public ExtDesk_Search_Session(ExtCore.ExtCore_Context context) : base(context)
        {
        }
        //=============================================================================================================================
        public override ExtDesk_Search CreateNewInstance()
        {
            // The copy gets the same session table and master root before Prepare.
            ExtDesk_Search_Session search = new ExtDesk_Search_Session(context);
            search.sqlsession = sqlsession;
            search.searchrootMaster = searchrootMaster;
            search.Prepare();
            return (search);
        }
        //=============================================================================================================================
        public override int GetClassId()
        {
            // Becomes SearchPanelTypeId on the unit that GetSearchUnit builds.
            return(16772);
        }
        //=============================================================================================================================
        public override void PrepareControls()
        {
            CreateFavoritesPage((ExtCore.ExtCore_SqlTable)sqlsession);
            // The user unit is created first but its page is added after the Control page, so it
            // appears second in tab order.
            SearchUnitSessionUser = new ExtDesk_SearchUnit_Session_User(context, sqlsession);
            ctlSearchControl = new ExtDesk_SearchUnit_Session_Control(context, sqlsession);
            SelectedTab = CreateSearchPage(null, "Control", ctlSearchControl);
            CreateSearchPage(null, "User", SearchUnitSessionUser);
            CreateSearchPage_Column(sqlsession);
            CreateSearchPage_SQL(sqlsession);
        }
        //=============================================================================================================================
        public override Control SpecifyInitialFocus()
        {
            // Reads the user unit's box, so PrepareControls must have run.
            return (SearchUnitSessionUser.ctlLogonUserID);
        }
    }
}
