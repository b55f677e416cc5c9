/*
 * Builds the FEC disclosure search dialog from one shared report table, SqlDisc. It adds a
 * favorites page, a "General" page driven by TrlDesk_SearchUnit_FecDisclosure, a column page, and
 * an SQL page only when AllowUpdate_Security is set. CreateNewInstance copies SqlDisc and
 * searchrootMaster into the new dialog before calling Prepare on it.
 */
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    //------ Search (dialog) for the FEC Disclosure Report Table
    public class TrlDesk_Search_FecDisclosure : TrlDesk_Search
    {

        #region ctlList
        /// <summary>
        /// The General page's unit is kept so callers can reach it after PrepareControls.
        /// </summary>
        public TrlDesk_SearchUnit_FecDisclosure SearchUnit { get; set; }
        #endregion ctlList

        #region sql, Other Interfaces
        public TrlCore_SqlTable_FEC_Disclosure_Report SqlDisc { get; set; }
      

        #endregion sql, Other Interfaces

        public TrlDesk_Search_FecDisclosure(TrlCore_Context context) : base(context)
        {

        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_FecDisclosure search = new TrlDesk_Search_FecDisclosure(context);

            // The table and root are copied before Prepare, so the new dialog is built against the
            // same table.
            search.SqlDisc = this.SqlDisc;
        
            search.searchrootMaster = searchrootMaster;
            search.Prepare();

            return search;
        }

        public override int GetClassId()
        {
            return 57808;
        }

        public override void PrepareControls()
        {

            this.CreateFavoritesPage(SqlDisc);

            this.SearchUnit = new TrlDesk_SearchUnit_FecDisclosure(context, SqlDisc);
            // The General page is the one shown first.
            this.SelectedTab = CreateSearchPage(null, "General", this.SearchUnit);

            this.CreateSearchPage_Column(SqlDisc);
            // The raw SQL page is added only when AllowUpdate_Security is true.
            if (this.context.global.AllowUpdate_Security)
                this.CreateSearchPage_SQL(SqlDisc);
        }
    }
}
