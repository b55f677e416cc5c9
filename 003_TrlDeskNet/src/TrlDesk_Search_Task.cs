/*
 * Builds the task search on the sqltask table. PrepareControls adds a favorites page and a General
 * page, then a Product page only when sqltask.sqldatabase.IsLicense is true. It then adds a column
 * page, and an SQL page gated by context.global.AllowUpdate_Security.
 */
using TrlCore;
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;
using System.Windows.Forms;

namespace TrlDeskNet
{
    public class TrlDesk_Search_Task : TrlDesk_Search
    {
        public TrlCore_SqlTable_Task sqltask = null;
        public TrlDesk_SearchUnit_Task_General Searchunittaskgeneral = null;
        /// <summary>
        /// Stays null when sqltask.sqldatabase.IsLicense is false, because PrepareControls creates
        /// this unit and its Product page only inside that branch. Code that reads it must allow
        /// for null.
        /// </summary>
        public TrlDesk_SearchUnit_Task_Product Searchunittaskproduct = null;
        public TrlDesk_Search_Task(TrlCore_Context context) : base(context)
        {
        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_Task NewSearch = new TrlDesk_Search_Task(context);
            NewSearch.sqltask = this.sqltask;
            NewSearch.searchrootMaster = this.searchrootMaster;
            NewSearch.Prepare();
            return NewSearch;
        }

        public override int GetClassId()
        {
            return (int)SearchClass.Task;
        }

        public override void PrepareControls()
        {
            base.CreateFavoritesPage(sqltask);
            Searchunittaskgeneral = new TrlDesk_SearchUnit_Task_General(context, sqltask);
            SelectedTab = (System.Windows.Forms.TabPage)base.CreateSearchPage(null, "General", Searchunittaskgeneral);
            if (sqltask.sqldatabase.IsLicense)
            {
                Searchunittaskproduct = new TrlDesk_SearchUnit_Task_Product(context, sqltask);
                base.CreateSearchPage(null, "Product", Searchunittaskproduct);
            }
            base.CreateSearchPage_Column(sqltask);
            if (context.global.AllowUpdate_Security)
                base.CreateSearchPage_SQL(sqltask);
        }
    }
}
