/*
 * Builds the transfer-in search on the sqltransferin table. PrepareControls adds a favorites page,
 * a General page from TrlDesk_SearchUnit_TransferIn_General, a column page, and an SQL page only
 * when context.global.AllowUpdate_Security holds. CreateNewInstance passes sqltransferin and
 * searchrootMaster to the copy and then calls Prepare.
 */
using TrlCore;
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;
using System.Windows.Forms;

namespace TrlDeskNet
{
    public class TrlDesk_Search_TransferIn : TrlDesk_Search
    {
        public TrlCore_SqlTable_TransferIn sqltransferin = null;
        public TrlDesk_SearchUnit_TransferIn_General Searchunittransferingeneral = null;

        /// <summary>
        /// Exposes the base class's context as a public read-only property with the same name. It
        /// returns base.context, so reads of context inside this class, such as those in
        /// CreateNewInstance and PrepareControls, get that same value.
        /// </summary>
        public TrlCore_Context context { get { return base.context; } }
		public TrlDesk_Search_TransferIn(TrlCore_Context context) : base(context)
        {
        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_TransferIn NewSearch = new TrlDesk_Search_TransferIn(context);
            NewSearch.sqltransferin = this.sqltransferin;
            NewSearch.searchrootMaster = this.searchrootMaster;
            NewSearch.Prepare();
            return NewSearch;
        }

        public override int GetClassId()
        {
            return (int)SearchClass.TransferIn;
        }

        public override void PrepareControls()
        {
            base.CreateFavoritesPage(sqltransferin);
            Searchunittransferingeneral = new TrlDesk_SearchUnit_TransferIn_General(context, sqltransferin);
            SelectedTab = (System.Windows.Forms.TabPage)base.CreateSearchPage(null, "General", Searchunittransferingeneral);
            base.CreateSearchPage_Column(sqltransferin);
            if (context.global.AllowUpdate_Security)
                base.CreateSearchPage_SQL(sqltransferin);
        }
    }
}
