/*
 * Builds a simple search window over one table: favorites, a single General page that starts
 * selected, the column page, and an SQL page only when AllowUpdate_Security is true.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Search_AriMaster : TrlDesk_Search
	{
		public TrlCore_SqlTable_AriMaster sqlarimaster;

		public TrlDesk_Search_AriMaster(TrlCore_Context context) : base(context) { }

		public override ExtDesk_Search CreateNewInstance()
		{
			TrlDesk_Search_AriMaster NewInstance = new TrlDesk_Search_AriMaster(context);
			NewInstance.sqlarimaster = sqlarimaster;
			NewInstance.searchrootMaster = searchrootMaster;
			NewInstance.Prepare();
			return NewInstance;
		}
		public override int GetClassId()
		{
			return (int)SearchClass.AriMaster;
		}

		/// <summary>
		/// The General unit is not kept in a field, so no other member can reach it after this
		/// call.
		/// </summary>
		public override void PrepareControls()
		{
			CreateFavoritesPage(sqlarimaster);
			SelectedTab = CreateSearchPage(null, "General", new TrlDesk_SearchUnit_AriMaster_General(context, sqlarimaster));
			CreateSearchPage_Column(sqlarimaster);
			if (context.global.AllowUpdate_Security == true) CreateSearchPage_SQL(sqlarimaster);
		}
	}
}
