/*
 * Builds the contribution notify search window over a SoftCredit table. It adds a General page, a
 * voter search nested under a "[Notify]" title, and the contribution search from the table's
 * contribution table, then column and optional SQL pages.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Search_ContributionNotify : TrlDesk_Search
	{
		public TrlDesk_SearchUnit_ContributionNotify_General Searchunitcontributionnotifygeneral;
		public TrlCore_SqlTable_SoftCredit sqlcontributionnotify;

		public TrlDesk_Search_ContributionNotify(TrlCore_Context context) : base(context) { }

		public override ExtDesk_Search CreateNewInstance()
		{
			TrlDesk_Search_ContributionNotify NewInstance = new TrlDesk_Search_ContributionNotify(context);
			NewInstance.sqlcontributionnotify = sqlcontributionnotify;
			NewInstance.searchrootMaster = searchrootMaster;
			NewInstance.Prepare();
			return NewInstance;
		}
		
		public override int GetClassId()
		{
			return (int)SearchClass.ContributionNotify;
		}

		public override void PrepareControls()
		{
			CreateFavoritesPage(sqlcontributionnotify);

			Searchunitcontributionnotifygeneral = new TrlDesk_SearchUnit_ContributionNotify_General(context, sqlcontributionnotify);
			SelectedTab = CreateSearchPage(null, "General", Searchunitcontributionnotifygeneral);

			// The voter search is bound to the notify table's own sqlvoter, and
			// IncludeGenericSearchUnits is cleared before it is nested. With VoterTitle "Donor"
			// the page title is "[Notify] Donor".
			var v = new TrlDesk_Search_Voter(context, null);
			v.sqlvoter = sqlcontributionnotify.sqlvoter;
			v.IncludeGenericSearchUnits = false;
			CreateSearchGroupPage(null, "[Notify] " + context.global.VoterTitle, v);

			// Reuses the search object of the linked contribution table. The cast throws
			// InvalidCastException for any other search type.
			var s = (TrlDesk_Search_Contribution)sqlcontributionnotify.sqlcontribution.GetSearch();
			CreateSearchGroupPage(null, "Contribution", s);

			CreateSearchPage_Column(sqlcontributionnotify);
			if (context.global.AllowUpdate_Security == true) CreateSearchPage_SQL(sqlcontributionnotify);
		}
	}

}
