/*
 * Builds the allocation search window: a General page over the allocation table, then the
 * contribution search nested as a group page, followed by column and optional SQL pages.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Search_ContributionAllocation : TrlDesk_Search
	{
		public TrlDesk_SearchUnit_ContributionAllocation_Generl Searchunitcontributionallocationgeneral;
		public TrlCore_SqlTable_ContributionAllocation sqlcontributionallocation;

		public TrlDesk_Search_ContributionAllocation(TrlCore_Context context) : base(context) { }

		public override ExtDesk_Search CreateNewInstance()
		{
			TrlDesk_Search_ContributionAllocation NewInstance = new TrlDesk_Search_ContributionAllocation(context);
			NewInstance.sqlcontributionallocation = sqlcontributionallocation;
			NewInstance.searchrootMaster = searchrootMaster;
			NewInstance.Prepare();
			return NewInstance;
		}

		public override int GetClassId()
		{
			return (int)SearchClass.ContributionAllocation;
		}

		public override void PrepareControls()
		{
			CreateFavoritesPage(sqlcontributionallocation);
			Searchunitcontributionallocationgeneral = new TrlDesk_SearchUnit_ContributionAllocation_Generl(context, sqlcontributionallocation);

			SelectedTab = CreateSearchPage(null, "General", Searchunitcontributionallocationgeneral);

			// Takes the search object from the contribution table held by the allocation table.
			// The cast throws InvalidCastException if GetSearch returns any other search type.
			var s = (TrlDesk_Search_Contribution)sqlcontributionallocation.sqlcontribution.GetSearch();
			CreateSearchGroupPage(null, "Contribution", s);

			CreateSearchPage_Column(sqlcontributionallocation);
			if (context.global.AllowUpdate_Security == true) CreateSearchPage_SQL(sqlcontributionallocation);
		}
	}
}
