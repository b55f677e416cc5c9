/*
 * Search control for a connection-audit table. PrepareControls adds a favorites page, then a
 * General page holding the connection-audit unit, which becomes the selected tab, then the
 * internal page and the SQL page. The favorites, internal and SQL pages each depend on the base
 * class flags and global settings. The table and searchrootMaster must both be assigned before
 * Prepare.
 */
using System.Windows.Forms;

namespace ExtDeskNet
{
    public class ExtDesk_Search_ConnectionAudit : ExtDesk_Search
    {
        public ExtDesk_SearchUnit_ConnectionAudit SearchUnitConnectionAudit;
        public ExtCore.ExtCore_SqlTable_ConnectionAudit sqlconnectionaudit;
        public ExtDesk_Search_ConnectionAudit(ExtCore.ExtCore_Context context) : base(context)
        {
        }
        //=============================================================================================================================
        public override ExtDesk_Search CreateNewInstance()
        {
            // The copy gets the same table and master root before Prepare, which needs both of
            // them.
            ExtDesk_Search_ConnectionAudit search = new ExtDesk_Search_ConnectionAudit(context);
            search.sqlconnectionaudit = sqlconnectionaudit;
            search.searchrootMaster = searchrootMaster;
            search.Prepare();
            return (search);
        }
        //=============================================================================================================================
        public override int GetClassId()
        {
            // Becomes SearchPanelTypeId on the unit that GetSearchUnit builds.
            return(16768);
        }
        //=============================================================================================================================
        public override void PrepareControls()
        {
            // The audit table is cast to the base table type for the favorites unit.
            CreateFavoritesPage((ExtCore.ExtCore_SqlTable)sqlconnectionaudit);
            SearchUnitConnectionAudit = new ExtDesk_SearchUnit_ConnectionAudit(context, sqlconnectionaudit);
            // The General page is the one selected when the control first shows.
            SelectedTab = CreateSearchPage(null, "General", SearchUnitConnectionAudit);
            CreateSearchPage_Column(sqlconnectionaudit);
            CreateSearchPage_SQL(sqlconnectionaudit);
        }
        //=============================================================================================================================
        public override Control SpecifyInitialFocus()
        {
            // Focus starts on the unit's user box. This reads the unit field, so PrepareControls
            // must have created the unit first.
            return (this.SearchUnitConnectionAudit.ctlUser);
        }
    }
}
