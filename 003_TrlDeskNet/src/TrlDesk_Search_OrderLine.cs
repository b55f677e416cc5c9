/*
 * Builds the order line search window: a General page, then a nested order search group bound to
 * the line table's order join. That group also brings a voter group, because
 * IncludeVoterSearchUnit defaults to true. The line's General unit is then linked to the order's
 * General unit, and column and optional SQL pages follow.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using FecDisclosure;

namespace TrlDeskNet
{
    public class TrlDesk_Search_OrderLine : TrlDesk_Search
    {
        public TrlCore.TrlCore_SqlTable_OrderLine sqlorderline;

        public TrlDesk_Search_OrderLine(TrlCore_Context context) : base(context)
        {

        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_OrderLine searchnew = new TrlDesk_Search_OrderLine(context);
            
            // Make new copies of objects passed by value
            searchnew.sqlorderline = sqlorderline;

            searchnew.searchrootMaster = searchrootMaster;

            // Initialize the newly created instance of this search
            searchnew.Prepare();
            return (searchnew);
        }

        public override int GetClassId()
        {
            return (17518);
        }

        // Called at Initialization to prepare page controls
        public override void PrepareControls()
        {
            CreateFavoritesPage(sqlorderline);
            TrlDesk_SearchUnit_OrderLine_General s = new TrlDesk_SearchUnit_OrderLine_General(context, sqlorderline);
            this.SelectedTab = CreateSearchPage(null, "General", s);
            // The nested order search works on the order table joined to this order line table.
            TrlDesk_Search_Order search = new TrlDesk_Search_Order(context);
            search.sqlorder = sqlorderline.sqlorder;
            CreateSearchGroupPage(null, "Order", search);
            // This comes after CreateSearchGroupPage, since Searchunitordergeneral stays null
            // until the order search's PrepareControls has filled it.
            s.searchunitOrderGeneral = search.Searchunitordergeneral;
            CreateSearchPage_Column(sqlorderline);
            if (context.global.AllowUpdate_Security)
                CreateSearchPage_SQL(sqlorderline);
        }

    }
}
