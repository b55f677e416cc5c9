/*
 * Builds the client session search window over one client session table: favorites, one General
 * criteria page that opens selected, the column page, and an SQL page only when
 * AllowUpdate_Security is true.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Search_ClientSession : TrlDesk_Search
	{
		public TrlDesk_SearchUnit_ClientSession_General Searchunitclientsessiongeneral;
		public TrlCore_SqlTable_ClientSession sqlclientsession;

		public TrlDesk_Search_ClientSession(TrlCore_Context context) : base(context) { }

		/// <summary>
		/// The copy reuses this window's table and searchrootMaster, and Prepare is called only
		/// once both are set.
		/// </summary>
		public override ExtDesk_Search CreateNewInstance()
		{
			TrlDesk_Search_ClientSession NewInstance = new TrlDesk_Search_ClientSession(context);
			NewInstance.sqlclientsession = sqlclientsession;
			NewInstance.searchrootMaster = searchrootMaster;
			NewInstance.Prepare();
			return NewInstance;
		}

		public override int GetClassId()
		{
			return (int)SearchClass.ClientSession;
		}

		public override void PrepareControls()
		{
			CreateFavoritesPage(sqlclientsession);
			Searchunitclientsessiongeneral = new TrlDesk_SearchUnit_ClientSession_General(context, sqlclientsession);
			SelectedTab = CreateSearchPage(null, "General", Searchunitclientsessiongeneral);
			
			CreateSearchPage_Column(sqlclientsession);
			if (context.global.AllowUpdate_Security == true) CreateSearchPage_SQL(sqlclientsession);
		}
	}
}
