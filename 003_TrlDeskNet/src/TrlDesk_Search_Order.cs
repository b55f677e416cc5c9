/*
 * Builds the order search window from one order table object: Favorites, a General page selected
 * first, an optional nested voter search group, a column page and, when update security is
 * allowed, an SQL page. Set IncludeVoterSearchUnit before the controls are prepared to leave out
 * the voter group.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using FecDisclosure;

namespace TrlDeskNet
{
    public class TrlDesk_Search_Order : TrlDesk_Search
    {
        public TrlCore.TrlCore_SqlTable_Order sqlorder;
        public TrlDesk_SearchUnit_Order_General Searchunitordergeneral;
        public TrlDesk_Search_Voter Searchvoter;
        /// <summary>
        /// Defaults to true. A clone from CreateNewInstance also starts at true, whatever value
        /// this instance holds.
        /// </summary>
        public bool IncludeVoterSearchUnit = true;

        public TrlDesk_Search_Order(TrlCore_Context context) : base(context)
        {

        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_Order searchnew = new TrlDesk_Search_Order(context);
            
            // Make new copies of objects passed by value
            searchnew.sqlorder = sqlorder;

            // Only sqlorder and searchrootMaster are passed to the clone before it is prepared.
            searchnew.searchrootMaster = searchrootMaster;

            // Initialize the newly created instance of this search
            searchnew.Prepare();
            return (searchnew);
        }

        public override int GetClassId()
        {
            return (17517);
        }

        // Called at Initialization to prepare page controls
        public override void PrepareControls()
        {
            CreateFavoritesPage(sqlorder);
            Searchunitordergeneral = new TrlDesk_SearchUnit_Order_General(context, sqlorder);
            this.SelectedTab = CreateSearchPage(null, "General", Searchunitordergeneral);
            if (IncludeVoterSearchUnit)
            {
                Searchvoter = new TrlDesk_Search_Voter(this.context);
                // The voter search is bound to the order's voter join only when
                // DropUnreferencedJoins is on. Otherwise its sqlvoter keeps whatever value its own
                // constructor gives it.
                if (context.global.DropUnreferencedJoins)
                    Searchvoter.sqlvoter = sqlorder.sqlvoter;
                Searchvoter.IncludeGenericSearchUnits = false;
                CreateSearchGroupPage(null, context.global.VoterTitle, Searchvoter);
            }
            CreateSearchPage_Column(sqlorder);
            if (context.global.AllowUpdate_Security)
                CreateSearchPage_SQL(sqlorder);
        }

    }
}
