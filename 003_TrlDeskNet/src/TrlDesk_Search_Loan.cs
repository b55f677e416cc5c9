/*
 * Builds the loan search window from one loan table object: Favorites, a General page that is
 * selected first, a column page and, when update security is allowed, an SQL page.
 * CreateNewInstance gives a new instance the same table and search root and prepares it.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Search_Loan : TrlDesk_Search
    {
        public TrlCore.TrlCore_SqlTable_Loan sqlloan;
        /// <summary>
        /// Assigned in PrepareControls and exposed for callers; it is null until then.
        /// </summary>
        public TrlDesk_SearchUnit_Loan_General Searchunitloangeneral;

        public TrlDesk_Search_Loan(TrlCore_Context context) : base(context)
        {

        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_Loan searchnew = new TrlDesk_Search_Loan(context);
            
            // Make new copies of objects passed by value
            searchnew.sqlloan = sqlloan;

            // Set before Prepare runs on the clone, because PrepareControls reads sqlloan for
            // every page.
            searchnew.searchrootMaster = searchrootMaster;

            // Initialize the newly created instance of this search
            searchnew.Prepare();
            return (searchnew);
        }

        public override int GetClassId()
        {
            return (17515);
        }

        // Called at Initialization to prepare page controls
        public override void PrepareControls()
        {
            CreateFavoritesPage(sqlloan);
            Searchunitloangeneral = new TrlDesk_SearchUnit_Loan_General(context, sqlloan);
            this.SelectedTab = CreateSearchPage(null, "General", Searchunitloangeneral);
            CreateSearchPage_Column(sqlloan);
            if (context.global.AllowUpdate_Security)
                CreateSearchPage_SQL(sqlloan);
        }

    }
}
