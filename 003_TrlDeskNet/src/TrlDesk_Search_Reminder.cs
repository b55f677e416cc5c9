/*
 * Builds the search window for reminders on the sqlreminder table. PrepareControls makes these
 * calls in order: a favorites page, a Reminders page backed by TrlDesk_SearchUnit_Reminders, a
 * group page holding a nested voter search, a column page, and an SQL page only when
 * context.global.AllowUpdate_Security is true. CreateNewInstance passes sqlreminder and
 * searchrootMaster to the copy and then calls Prepare.
 */
using TrlCore;
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Search_Reminder : TrlDesk_Search
    {
        /// <summary>
        /// Null until a caller assigns it. PrepareControls dereferences it, including
        /// sqlreminder.sqllog.sqlvoter, so it must be set before that method runs or a
        /// NullReferenceException follows.
        /// </summary>
        public TrlCore_SqlTable_Reminder sqlreminder = null;

        public TrlDesk_Search_Reminder(TrlCore_Context context) : base(context)
        {
        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_Reminder NewSearch = new TrlDesk_Search_Reminder(context);
            NewSearch.sqlreminder = this.sqlreminder;
            NewSearch.searchrootMaster = this.searchrootMaster;
            NewSearch.Prepare();
            return NewSearch;
        }

        public override int GetClassId()
        {
            return (int)SearchClass.Reminder;
        }

        public override void PrepareControls()
        {
            base.CreateFavoritesPage(sqlreminder);
            TrlDesk_SearchUnit_Reminders SearchingReminder = new TrlDesk_SearchUnit_Reminders(context, sqlreminder);
            SelectedTab = (System.Windows.Forms.TabPage)base.CreateSearchPage(null, "Reminders", SearchingReminder);
            TrlDesk_Search_Voter SearchingVoter = new TrlDesk_Search_Voter(context, null);
            SearchingVoter.sqlvoter = sqlreminder.sqllog.sqlvoter;
            SearchingVoter.IncludeGenericSearchUnits = false;
            base.CreateSearchGroupPage(null, context.global.VoterTitle, SearchingVoter);
            base.CreateSearchPage_Column(sqlreminder);
            if (context.global.AllowUpdate_Security)
                base.CreateSearchPage_SQL(sqlreminder);
        }
    }
}
