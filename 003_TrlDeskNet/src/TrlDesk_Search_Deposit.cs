/*
 * Builds the search dialog for deposits on top of TrlDesk_Search. PrepareControls adds a favorites
 * page and a General page, which becomes the selected tab, then a Column page, and an SQL page
 * only when AllowUpdate_Security is true; every page is built from sqldeposit. CreateNewInstance
 * makes another prepared instance with the same settings, and GetClassId reports the Deposit
 * search class.
 */
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Search_Deposit : TrlDesk_Search
    {
        /// <summary>
        /// Table that every page is built from, so it has to be assigned before PrepareControls
        /// runs.
        /// </summary>
        public TrlCore_SqlTable_Deposit sqldeposit;
        
        public TrlDesk_Search_Deposit(TrlCore_Context context)
            : base(context)
        {
        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_Deposit searchDeposit;

            searchDeposit = new TrlDesk_Search_Deposit(context);

            searchDeposit.sqldeposit = sqldeposit;
            searchDeposit.searchrootMaster = searchrootMaster;

            searchDeposit.Prepare();

            return (searchDeposit);
        }

        public override int GetClassId()
        {
            int eObjectClassParam;

            eObjectClassParam = (int)SearchClass.Deposit;

            return (eObjectClassParam);
        }

        /// <summary>
        /// Returns the base query as it is, with no deposit-specific condition added.
        /// </summary>
        public override string GetSql()
        {
            string strSql;

            strSql = base.GetSql();

            return (strSql);
        }


        public override void PrepareControls()
        {
            base.CreateFavoritesPage(sqldeposit);

            //
            // Search General:  General
            //
            base.SelectedTab = CreateSearchPage(null, "General", new TrlDesk_SearchUnit_Deposit_General(context, sqldeposit));

            //
            // Search Column:  Column
            //
            CreateSearchPage_Column(sqldeposit);

            //
            // Search SQL:  SQL
            //
            if (context.global.AllowUpdate_Security == true)
            {
                CreateSearchPage_SQL(sqldeposit);
            }
        }
    }
}
