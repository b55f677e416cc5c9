/*
 * Builds the zip code search form from the sqlzipcode table the caller assigns: favorites, a Zip
 * Code page that starts selected, a column page, an SQL page when security updates are allowed,
 * and initial focus in the zip code control.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;
namespace TrlDeskNet {
    public class TrlDesk_Search_ZipCode : TrlDesk_Search {
        public TrlDesk_SearchUnit_ZipCode Searchunitzipcode;
        public TrlCore_SqlTable_ZipCode sqlzipcode;
        public TrlDesk_Search_ZipCode(TrlCore_Context context) : base(context) {
        }
        public override ExtDesk_Search CreateNewInstance() {
            TrlDesk_Search_ZipCode search_zipcode=new TrlDesk_Search_ZipCode(context);
            // Fields are copied before Prepare so the copy builds its pages on the same table.
            search_zipcode.sqlzipcode=this.sqlzipcode;
            search_zipcode.searchrootMaster=this.searchrootMaster;
            search_zipcode.Prepare();
            return search_zipcode;
        }
        public override int GetClassId() {
            return 17546;
        }
        public override void PrepareControls() {
            base.CreateFavoritesPage(sqlzipcode);
            Searchunitzipcode=new TrlDesk_SearchUnit_ZipCode(context, sqlzipcode);
            this.SelectedTab=base.CreateSearchPage(null, "Zip Code", Searchunitzipcode);
            base.CreateSearchPage_Column(sqlzipcode);
            if (context.global.AllowUpdate_Security)
                base.CreateSearchPage_SQL(sqlzipcode);
        }
        /// <summary>
        /// Reads Searchunitzipcode, which PrepareControls assigns; called before preparation, it
        /// throws NullReferenceException.
        /// </summary>
        public override System.Windows.Forms.Control SpecifyInitialFocus() {
            return this.Searchunitzipcode.ctlZipCode;
        }
    }
}
