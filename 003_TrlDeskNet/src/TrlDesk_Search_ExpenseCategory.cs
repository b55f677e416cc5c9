/*
 * Builds the search dialog for expense categories. The field is typed as the expenditure category
 * table, and PrepareControls creates favorites, a General page that becomes the selected tab, a
 * Column page, and an SQL page only when AllowUpdate_Security is true. CreateNewInstance passes
 * the category table and search root to a new instance before preparing it, and GetClassId reports
 * the ExpenseCategory search class.
 */
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Search_ExpenseCategory : TrlDesk_Search
    {
        /// <summary>
        /// Table that every page is built from; it is assigned before PrepareControls runs.
        /// </summary>
        public TrlCore_SqlTable_ExpenditureCategory sqlexpensecategory;
        
        public TrlDesk_Search_ExpenseCategory(TrlCore_Context context)
            : base(context)
        {
        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_ExpenseCategory searchExpenseCategory;

            searchExpenseCategory = new TrlDesk_Search_ExpenseCategory(context);

            // Both values are set before Prepare so the copy is configured when it is prepared.
            searchExpenseCategory.sqlexpensecategory = sqlexpensecategory;
            searchExpenseCategory.searchrootMaster = searchrootMaster;

            searchExpenseCategory.Prepare();

            return (searchExpenseCategory);
        }

        public override int GetClassId()
        {
            int eObjectClassParam;

            eObjectClassParam = (int)SearchClass.ExpenseCategory;

            return (eObjectClassParam);
        }


        public override void PrepareControls()
        {

            base.CreateFavoritesPage(sqlexpensecategory);

            //
            // Search General:  General
            //
            base.SelectedTab = CreateSearchPage(null, "General", new TrlDesk_SearchUnit_ExpenseCategory_General(context, sqlexpensecategory));

            //
            // Search Column:  Column
            //
            CreateSearchPage_Column(sqlexpensecategory);

            //
            // Search SQL:  SQL
            //
            if (context.global.AllowUpdate_Security == true)
            {
                CreateSearchPage_SQL(sqlexpensecategory);
            }
        }
    }
}
