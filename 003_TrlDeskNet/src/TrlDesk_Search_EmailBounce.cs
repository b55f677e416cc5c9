/*
 * Builds the search dialog for the bounced-email list. PrepareControls creates a favorites page,
 * then a General unit that is kept in Searchunitemailbouncegeneral and selected first, then a
 * Column page, and an SQL page only when AllowUpdate_Security is true, all from sqlemailbounce.
 * CreateNewInstance passes the table and search root to a fresh instance before preparing it, and
 * SpecifyInitialFocus points the caret at the kept unit's address control.
 */
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Search_EmailBounce : TrlDesk_Search
    {
        public TrlCore_SqlTable_EmailBouncedList sqlemailbounce;

        /// <summary>
        /// Kept as a field, not a local, so that SpecifyInitialFocus can reach its ctlAddress after
        /// PrepareControls has created it.
        /// </summary>
        public TrlDesk_SearchUnit_EmailBounce_General Searchunitemailbouncegeneral;

        public TrlDesk_Search_EmailBounce(TrlCore_Context context)
            : base(context)
        {
        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_EmailBounce searchEmailBounce;

            searchEmailBounce = new TrlDesk_Search_EmailBounce(context);

            searchEmailBounce.sqlemailbounce = sqlemailbounce;
            searchEmailBounce.searchrootMaster = searchrootMaster;

            searchEmailBounce.Prepare();

            return (searchEmailBounce);
        }

        public override int GetClassId()
        {
            int eObjectClassParam;

            eObjectClassParam = (int)SearchClass.EmailBounce;

            return (eObjectClassParam);
        }


        public override void PrepareControls()
        {

            base.CreateFavoritesPage(sqlemailbounce);

            //
            // Search General:  General
            //
            Searchunitemailbouncegeneral = new TrlDesk_SearchUnit_EmailBounce_General(context, sqlemailbounce);

            base.SelectedTab = CreateSearchPage(null, "General", Searchunitemailbouncegeneral);

            //
            // Search Column:  Column
            //
            CreateSearchPage_Column(sqlemailbounce);

            //
            // Search SQL:  SQL
            //
            if (context.global.AllowUpdate_Security == true)
            {
                CreateSearchPage_SQL(sqlemailbounce);
            }
        }

        /// <summary>
        /// Assumes PrepareControls has already run, because until then Searchunitemailbouncegeneral
        /// is null.
        /// </summary>
        public override Control SpecifyInitialFocus()
        {
            return (Searchunitemailbouncegeneral.ctlAddress);
        }
    }
}
