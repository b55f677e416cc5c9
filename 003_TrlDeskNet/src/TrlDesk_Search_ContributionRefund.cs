/*
 * Builds the contribution refund search window: a General page over the refund table, then the
 * linked contribution table's search nested as a Contribution group page, then the column page
 * and, when AllowUpdate_Security is true, the SQL page.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Search_ContributionRefund : TrlDesk_Search
	{
		public TrlDesk_SearchUnit_ContributionRefund_General Searchunitcontributionrefundgeneral;
		public TrlCore_SqlTable_ContributionRefund sqlcontributionrefund;

		public TrlDesk_Search_ContributionRefund(TrlCore_Context context) : base(context) { }

		public override ExtDesk_Search CreateNewInstance()
		{
			TrlDesk_Search_ContributionRefund NewInstance = new TrlDesk_Search_ContributionRefund(context);
			NewInstance.sqlcontributionrefund = sqlcontributionrefund;
			NewInstance.searchrootMaster = searchrootMaster;
			NewInstance.Prepare();
			return NewInstance;
		}

		public override int GetClassId()
		{
			return (int)SearchClass.ContributionRefund;
		}

		public override void PrepareControls()
		{
			CreateFavoritesPage(sqlcontributionrefund);
			Searchunitcontributionrefundgeneral = new TrlDesk_SearchUnit_ContributionRefund_General(context, sqlcontributionrefund);
			SelectedTab = CreateSearchPage(null, "General", Searchunitcontributionrefundgeneral);
			// The search comes from the refund table's contribution table and is cast to the
			// contribution search; any other type makes the cast throw InvalidCastException.
			var s = (TrlDesk_Search_Contribution)sqlcontributionrefund.sqlcontribution.GetSearch();
			CreateSearchGroupPage(null, "Contribution", s);
			CreateSearchPage_Column(sqlcontributionrefund);
			if (context.global.AllowUpdate_Security == true) CreateSearchPage_SQL(sqlcontributionrefund);
		}
	}

}
