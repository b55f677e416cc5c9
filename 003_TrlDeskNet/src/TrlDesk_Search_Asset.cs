/*
 * Builds the asset search window over the shared asset table: a favorites page, one General page
 * that opens selected, a column page and, for users with AllowUpdate_Security, an SQL page.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{

	public class TrlDesk_Search_Asset : TrlDesk_Search
	{
		public TrlCore_SqlTable_Asset sqlasset;

		public TrlDesk_Search_Asset(TrlCore_Context context) : base(context) { }

		/// <summary>
		/// A copy shares this window's asset table and searchrootMaster objects.
		/// </summary>
		public override ExtDesk_Search CreateNewInstance()
		{
			TrlDesk_Search_Asset NewInstance = new TrlDesk_Search_Asset(context);
			NewInstance.sqlasset = sqlasset;
			NewInstance.searchrootMaster = searchrootMaster;
			NewInstance.Prepare();
			return NewInstance;
		}
		public override int GetClassId()
		{
			return (int)SearchClass.Asset;
		}

		public override void PrepareControls()
		{
			CreateFavoritesPage(sqlasset);
			SelectedTab = CreateSearchPage(null, "General", new TrlDesk_SearchUnit_Asset_General(context, sqlasset));
			CreateSearchPage_Column(sqlasset);
			if (context.global.AllowUpdate_Security == true) CreateSearchPage_SQL(sqlasset);
		}
	}
}
