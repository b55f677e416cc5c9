/*
 * Builds the log search window. It has a Logs page driven by the log table's voter join, a nested
 * voter search on that same voter table, and Favorites, column and optional SQL pages.
 * InitialDateRangeSelection is copied into the Logs unit when the pages are built, so it has to be
 * set before then.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using FecDisclosure;

namespace TrlDeskNet
{
    public class TrlDesk_Search_Log : TrlDesk_Search
    {
        public TrlCore.TrlCore_SqlTable_Log sqllog;
        public TrlDesk_SearchUnit_Log_Logs_Log Searchunitlog;
        public bool IsThankYouGenerator = false;
        /// <summary>
        /// The default is 0. PrepareControls copies this int into the Logs unit, so changing it
        /// afterwards does not affect the unit.
        /// </summary>
        public int InitialDateRangeSelection = 0;

        public TrlDesk_Search_Log(TrlCore_Context context) : base(context)
        {

        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_Log searchnew = new TrlDesk_Search_Log(context);
            
            // Make new copies of objects passed by value
            searchnew.sqllog = sqllog;

            // Only sqllog and searchrootMaster carry over, so IsThankYouGenerator and
            // InitialDateRangeSelection start at their defaults on the clone.
            searchnew.searchrootMaster = searchrootMaster;

            // Initialize the newly created instance of this search
            searchnew.Prepare();
            return (searchnew);
        }

        public override int GetClassId()
        {
            return (17516);
        }

        // Called at Initialization to prepare page controls
        public override void PrepareControls()
        {
            CreateFavoritesPage(sqllog);
            // The Logs unit receives the voter table joined to the log, not the log table itself.
            Searchunitlog = new TrlDesk_SearchUnit_Log_Logs_Log(context, sqllog.sqlvoter);
            Searchunitlog.InitialDateRangeSelection = InitialDateRangeSelection;
            this.SelectedTab = CreateSearchPage(null, "Logs", Searchunitlog);
            TrlDesk_Search_Voter searchvoter = new TrlDesk_Search_Voter(this.context);
            searchvoter.sqlvoter = sqllog.sqlvoter;
            searchvoter.IncludeGenericSearchUnits = false;
            // Besides dropping the generic units, the nested voter search also leaves out
            // household search.
            searchvoter.IncludeHouseholdSearch = false;
            CreateSearchGroupPage(null, context.global.VoterTitle, searchvoter);
            CreateSearchPage_Column(sqllog);
            if (context.global.AllowUpdate_Security)
                CreateSearchPage_SQL(sqllog);
        }

    }
}
