/*
 * Builds the soft-credit search from its own General page plus two nested searches. One is a voter
 * search over sqlsoftcredit.sqlvoter; the other is the contribution search returned by
 * sqlsoftcredit.sqlcontribution.GetSearch(). The column page follows, and the SQL page is added
 * only with context.global.AllowUpdate_Security. PrepareControls reads sqlsoftcredit's sqlvoter
 * and sqlcontribution members, so sqlsoftcredit must be assigned first.
 */
using TrlCore;
using ExtCore;
using ExtDeskNet;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Search_SoftCredit : TrlDesk_Search
    {
        public TrlCore_SqlTable_SoftCredit sqlsoftcredit = null;
        public TrlDesk_SearchUnit_SoftCredit_General Searchunitsoftcreditgeneral = null;

        public TrlDesk_Search_SoftCredit(TrlCore_Context context) : base(context)
        {
        }

        public override ExtDesk_Search CreateNewInstance()
        {
            TrlDesk_Search_SoftCredit NewSearch = new TrlDesk_Search_SoftCredit(context);
            NewSearch.sqlsoftcredit = this.sqlsoftcredit;
            NewSearch.searchrootMaster = this.searchrootMaster;
            NewSearch.Prepare();
            return NewSearch;
        }

        public override int GetClassId()
        {
            return (int)SearchClass.SoftCredit;
        }

        public override void PrepareControls()
        {
            base.CreateFavoritesPage(sqlsoftcredit);
            Searchunitsoftcreditgeneral = new TrlDesk_SearchUnit_SoftCredit_General(context, sqlsoftcredit);
            SelectedTab = (System.Windows.Forms.TabPage)base.CreateSearchPage(null, "General", Searchunitsoftcreditgeneral);

            TrlDesk_Search_Contribution SearchingContribution;

            TrlDesk_Search_Voter SearchingVoter = new TrlDesk_Search_Voter(context, null);
            SearchingVoter.sqlvoter = sqlsoftcredit.sqlvoter;
            SearchingVoter.IncludeGenericSearchUnits = false;
            // The group title is VoterTitle with "[Soft Credit] " in front. For example, a
            // VoterTitle of "Donor" gives "[Soft Credit] Donor".
            base.CreateSearchGroupPage(null, "[Soft Credit] " + context.global.VoterTitle, SearchingVoter);
            // The cast requires GetSearch to return a TrlDesk_Search_Contribution; any other type
            // throws InvalidCastException here.
            SearchingContribution = (TrlDesk_Search_Contribution)sqlsoftcredit.sqlcontribution.GetSearch();
            base.CreateSearchGroupPage(null, "Contribution", SearchingContribution);
            base.CreateSearchPage_Column(sqlsoftcredit);
            if (context.global.AllowUpdate_Security)
                base.CreateSearchPage_SQL(sqlsoftcredit);
        }
    }
}
