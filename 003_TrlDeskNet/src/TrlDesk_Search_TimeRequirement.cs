/*
 * Sets up the time-requirement search around the sqltimerequirement table. PrepareControls adds a
 * favorites page, a General page from TrlDesk_SearchUnit_TimeRequirement_General, a column page,
 * and an SQL page only when context.global.AllowUpdate_Security is true. CreateNewInstance gives
 * the copy the same sqltimerequirement and searchrootMaster before calling Prepare, so both must
 * already be set on the source.
 */
using TrlCore;
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Search_TimeRequirement : TrlDesk_Search
    {
        /// <summary>
        /// Null by default. PrepareControls passes it to every page builder, so it must be assigned
        /// before that method runs.
        /// </summary>
        public TrlCore_SqlTable_TimeRequirement sqltimerequirement = null;
        public TrlDesk_SearchUnit_TimeRequirement_General Searchunittimerequirementgeneral = null;

        public TrlDesk_Search_TimeRequirement(TrlCore_Context context) : base(context)
        {
        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_TimeRequirement NewSearch = new TrlDesk_Search_TimeRequirement(context);
            NewSearch.sqltimerequirement = this.sqltimerequirement;
            NewSearch.searchrootMaster = this.searchrootMaster;
            NewSearch.Prepare();
            return NewSearch;
        }

        public override int GetClassId()
        {
            return (int)SearchClass.TimeRequirement;
        }

        public override void PrepareControls()
        {
            base.CreateFavoritesPage(sqltimerequirement);
            Searchunittimerequirementgeneral = new TrlDesk_SearchUnit_TimeRequirement_General(context, sqltimerequirement);
            SelectedTab = (System.Windows.Forms.TabPage)base.CreateSearchPage(null, "General", Searchunittimerequirementgeneral);
            base.CreateSearchPage_Column(sqltimerequirement);
            if (context.global.AllowUpdate_Security)
                base.CreateSearchPage_SQL(sqltimerequirement);
        }
    }
}
