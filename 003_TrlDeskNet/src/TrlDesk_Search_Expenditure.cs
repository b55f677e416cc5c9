/*
 * Builds the search dialog for expenditures. PrepareControls adds favorites, a General page that
 * becomes the selected tab, and an Other page from sqlexpenditure. It then adds Name and Address
 * pages that use the payee units over sqlexpenditure.sqlpayeeMemo, followed by Column and, when
 * AllowUpdate_Security is true, SQL. CreateNewInstance prepares a new instance with the same table
 * and search root, and GetClassId returns the Expenditure class value.
 */
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Search_Expenditure : TrlDesk_Search
    {
        /// <summary>
        /// Expenditure table; its sqlpayeeMemo member feeds the Name and Address pages.
        /// </summary>
        public TrlCore_SqlTable_Expenditure sqlexpenditure;
        
        public TrlDesk_Search_Expenditure(TrlCore_Context context)
            : base(context)
        {
        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_Expenditure searchExpenditure;

            searchExpenditure = new TrlDesk_Search_Expenditure(context);

            searchExpenditure.sqlexpenditure = sqlexpenditure;
            searchExpenditure.searchrootMaster = searchrootMaster;

            searchExpenditure.Prepare();

            return (searchExpenditure);
        }

        public override int GetClassId()
        {
            int eObjectClassParam;

            eObjectClassParam = (int)SearchClass.Expenditure;

            return (eObjectClassParam);
        }

        
        /// <summary>
        /// The pages are added in this order: favorites, General, Other, Name, Address, Column,
        /// then the optional SQL page. The Name and Address pages reuse the payee search units from
        /// the invoice search, but here they are bound to sqlpayeeMemo.
        /// </summary>
        public override void PrepareControls()
        {
            base.CreateFavoritesPage(sqlexpenditure);

            //
            // Search General:  General
            //
            base.SelectedTab = CreateSearchPage(null, "General", new TrlDesk_SearchUnit_Expenditure_General(context, sqlexpenditure));

            //
            // Search Other:  Other
            //
            CreateSearchPage(null, "Other", new TrlDesk_SearchUnit_Expenditure_Other(context, sqlexpenditure));

            //
            // Search Name:  Name
            //
            CreateSearchPage(null, "Name", new TrlDesk_SearchUnit_Payee_Name(context, sqlexpenditure.sqlpayeeMemo));

            //
            // Search Address:  Address
            //
            CreateSearchPage(null, "Address", new TrlDesk_SearchUnit_Payee_Address(context, sqlexpenditure.sqlpayeeMemo));

            //
            // Search Column:  Column
            //
            CreateSearchPage_Column(sqlexpenditure);

            //
            // Search SQL:  SQL
            //
            if (context.global.AllowUpdate_Security == true)
            {
                // Only users with AllowUpdate_Security see the SQL page.
                CreateSearchPage_SQL(sqlexpenditure);
            }
        }
    }
}
