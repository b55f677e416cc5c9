/*
 * Builds the time-log search on the sqltimelog table. PrepareControls adds a favorites page and a
 * General page, then a nested voter search only when context.global.AllowRead_TimeLog is true. It
 * ends with a column page, and an SQL page under context.global.AllowUpdate_Security. Searchvoter
 * and Searchunittimeloggeneral hold the units built by the latest PrepareControls call.
 */
using TrlCore;
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;
using System.Windows.Forms;

namespace TrlDeskNet
{
    public class TrlDesk_Search_TimeLog : TrlDesk_Search
    {
        public TrlCore_SqlTable_TimeLog sqltimelog = null;
        /// <summary>
        /// Stays null when AllowRead_TimeLog is false, because the voter search is created only in
        /// that branch.
        /// </summary>
        public TrlDesk_Search_Voter Searchvoter = null;
        public TrlDesk_SearchUnit_TimeLog_General Searchunittimeloggeneral = null;

        public TrlDesk_Search_TimeLog(TrlCore_Context context) : base(context)
        {
        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_TimeLog NewSearch = new TrlDesk_Search_TimeLog(context);
            NewSearch.sqltimelog = this.sqltimelog;
            NewSearch.searchrootMaster = this.searchrootMaster;
            NewSearch.Prepare();
            return NewSearch;
        }

        public override int GetClassId()
        {
            return (int)SearchClass.TimeLog;
        }

        public override void PrepareControls()
        {
            base.CreateFavoritesPage(sqltimelog);
            Searchunittimeloggeneral = new TrlDesk_SearchUnit_TimeLog_General(context, sqltimelog);
            SelectedTab = (System.Windows.Forms.TabPage)base.CreateSearchPage(null, "General", Searchunittimeloggeneral);
            if (context.global.AllowRead_TimeLog)
            {
                Searchvoter = new TrlDesk_Search_Voter(context, null);
                // The voter table from sqltimelog is attached only when DropUnreferencedJoins is
                // set. Otherwise sqlvoter keeps whatever value the voter search had after
                // construction.
                if (context.global.DropUnreferencedJoins)
                    Searchvoter.sqlvoter = sqltimelog.sqlvoter;
                Searchvoter.IncludeGenericSearchUnits = false;
                base.CreateSearchGroupPage(null, context.global.VoterTitle, Searchvoter);
            }
            base.CreateSearchPage_Column(sqltimelog);
            if (context.global.AllowUpdate_Security)
                base.CreateSearchPage_SQL(sqltimelog);
        }
    }
}
