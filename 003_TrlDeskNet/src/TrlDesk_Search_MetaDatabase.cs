/*
 * Builds the meta database search dialog around sqlmetadatabase. It adds favorites, a General
 * page, a column page, and an SQL page, which here is added without the AllowUpdate_Security
 * check. The General unit is kept in a field so SpecifyInitialFocus can return its name box.
 */
using ExtCore;
using ExtDeskNet;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    //------ Search (dialog) for the Meta Database Table
    public class TrlDesk_Search_MetaDatabase : TrlDesk_Search
    {
        #region ctlList
        /// <summary>
        /// Set in PrepareControls; SpecifyInitialFocus reads it.
        /// </summary>
        public TrlDesk_SearchUnit_MetaDatabase_General SearchUnitMetaDatabaseGeneral;

        #endregion ctlList

        #region sql, Other Interfaces
        public TrlCore_SqlTable_MetaDatabase sqlmetadatabase;

        #endregion sql, Other Interfaces

        public TrlDesk_Search_MetaDatabase(TrlCore_Context context) : base(context)
        {

        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_MetaDatabase search = new TrlDesk_Search_MetaDatabase(context);
            // The table and root are assigned before Prepare runs on the new dialog.
            search.sqlmetadatabase = this.sqlmetadatabase;
            search.searchrootMaster = searchrootMaster;
            search.Prepare();

            return search;
        }

        public override int GetClassId()
        {
            return 16771;
        }

        public override void PrepareControls()
        {

            this.CreateFavoritesPage(sqlmetadatabase);
            this.SearchUnitMetaDatabaseGeneral = new TrlDesk_SearchUnit_MetaDatabase_General(context, sqlmetadatabase);
            this.SelectedTab = CreateSearchPage(null, "General", this.SearchUnitMetaDatabaseGeneral);



            this.CreateSearchPage_Column(sqlmetadatabase);
            // Unlike the other search dialogs in this document, this one adds the SQL page
            // unconditionally.
            this.CreateSearchPage_SQL(sqlmetadatabase);

        }

        /// <summary>
        /// The field is set in PrepareControls, so calling this before then throws a
        /// NullReferenceException.
        /// </summary>
        public override Control SpecifyInitialFocus()
        {
            return this.SearchUnitMetaDatabaseGeneral.ctlName;
        }

    }
}
