/*
 * Builds the custom column label search window over the label table held by the context's
 * globalLabel. Unlike the other search windows here, it adds no SQL page.
 */
using TrlCore;

namespace TrlDeskNet
{

	public class TrlDesk_Search_CustomColumnLabel : TrlDesk_Search
	{
		public TrlCore_SqlTable_CustomColumnLabel sqlcustomcolumnlabel;

		public TrlDesk_Search_CustomColumnLabel(TrlCore_Context context) : base(context) 
		{ 
			// Every instance starts bound to globalLabel's table. CreateNewInstance then
			// overwrites that with the source instance's table.
			sqlcustomcolumnlabel = context.globalLabel.sqlcustomcolumnlabel;
		}

		public override ExtDeskNet.ExtDesk_Search CreateNewInstance()
		{
			TrlDesk_Search_CustomColumnLabel NewInstance = new TrlDesk_Search_CustomColumnLabel(context);
			NewInstance.sqlcustomcolumnlabel = sqlcustomcolumnlabel;
			NewInstance.searchrootMaster = searchrootMaster;
			NewInstance.Prepare();
			return NewInstance;
		}

		public override int GetClassId()
		{
			return (int)SearchClass.CustomColumnLabel;
		}

		public override void PrepareControls()
		{
			CreateFavoritesPage(sqlcustomcolumnlabel);
			SelectedTab = CreateSearchPage(null, "General", new TrlDesk_SearchUnit_CustomColumnLabels_General(context, sqlcustomcolumnlabel));
			CreateSearchPage_Column(sqlcustomcolumnlabel);
		}
		
	}
}
