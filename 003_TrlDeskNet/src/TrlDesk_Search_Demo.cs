/*
 * Builds the demo search window over one demo table with favorites, a General page that opens
 * selected, the column page, and an SQL page only when AllowUpdate_Security is true.
 */
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{

	public class TrlDesk_Search_Demo : TrlDesk_Search
	{
		public TrlCore_SqlTable_Demo sqldemo;

		public TrlDesk_Search_Demo(TrlCore_Context context) : base(context) { }

		public override ExtDesk_Search CreateNewInstance()
		{
			TrlDesk_Search_Demo NewInstance = new TrlDesk_Search_Demo(context);
			NewInstance.sqldemo = sqldemo;
			NewInstance.searchrootMaster = searchrootMaster;
			NewInstance.Prepare();
			return NewInstance;
		}

		public override int GetClassId()
		{
			return (int)SearchClass.Demo;
		}

		public override void PrepareControls()
		{
			CreateFavoritesPage(sqldemo);
			// The General unit is created inline and not kept in a field.
			SelectedTab = CreateSearchPage(null, "General", new TrlDesk_SearchUnit_Demo_General(context, sqldemo));
			CreateSearchPage_Column(sqldemo);
			if (context.global.AllowUpdate_Security == true) CreateSearchPage_SQL(sqldemo);
		}
	}
}
