/*
 * Builds the contribution match search window from three sources, each added as its own page: a
 * General page over the match table, a voter search over the matched voter table, and the
 * contribution search of the primary contribution table.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Search_ContributionMatch : TrlDesk_Search
	{
		public TrlDesk_SearchUnit_ContributionMatch_General Searchunitcontributionmatchgeneral;
		public TrlCore_SqlTable_ContributionMatch sqlcontributionmatch;

	
		public TrlDesk_Search_ContributionMatch(TrlCore_Context context) : base(context) { }

		public override ExtDesk_Search CreateNewInstance()
		{
			TrlDesk_Search_ContributionMatch NewInstance = new TrlDesk_Search_ContributionMatch(context);
			NewInstance.sqlcontributionmatch = sqlcontributionmatch;
			NewInstance.searchrootMaster = searchrootMaster;
			NewInstance.Prepare();
			return NewInstance;
		}
		

		public override int GetClassId()
		{
			return (int)SearchClass.ContributionMatch;
		}

		public override void PrepareControls()
		{
			CreateFavoritesPage(sqlcontributionmatch);
			Searchunitcontributionmatchgeneral = new TrlDesk_SearchUnit_ContributionMatch_General(context, sqlcontributionmatch);
			SelectedTab = CreateSearchPage(null, "General", Searchunitcontributionmatchgeneral);

			// A fresh voter search is pointed at sqlvoterMatch with generic units off. Its title
			// gains a prefix, so with VoterTitle "Donor" the tab reads "[Match] Donor".
			var v = new TrlDesk_Search_Voter(context, null);
			v.sqlvoter = sqlcontributionmatch.sqlvoterMatch;
			v.IncludeGenericSearchUnits = false;
			CreateSearchGroupPage(null, "[Match] " + context.global.VoterTitle, v);

			// The cast throws InvalidCastException if the primary table's GetSearch returns
			// another search type.
			var s = (TrlDesk_Search_Contribution)sqlcontributionmatch.sqlcontributionPrimary.GetSearch();
			CreateSearchGroupPage(null, "Contribution", s);

			CreateSearchPage_Column(sqlcontributionmatch);
			if (context.global.AllowUpdate_Security == true) CreateSearchPage_SQL(sqlcontributionmatch);
		}
	}
}
