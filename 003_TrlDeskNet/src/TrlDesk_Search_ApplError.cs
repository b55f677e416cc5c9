/*
 * Builds the search window for application error rows: a favorites page, one General criteria page
 * that starts selected, a column page, and an SQL page when AllowUpdate_Security is true.
 */
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;
using ExtCore;

namespace TrlDeskNet
{
	public class TrlDesk_Search_ApplError : TrlDesk_Search
	{
		public TrlCore_SqlTable_ApplError sqlapplerror;
		public TrlDesk_SearchUnit_ApplError_General SearchunitGeneral;

		public TrlDesk_Search_ApplError(TrlCore_Context context) : base(context) { }

		/// <summary>
		/// Copies take the same context, error table and searchrootMaster, and Prepare runs only
		/// after those are assigned.
		/// </summary>
		public override ExtDesk_Search CreateNewInstance()
		{
			TrlDesk_Search_ApplError NewInstance = new TrlDesk_Search_ApplError(context);
			NewInstance.sqlapplerror = sqlapplerror;
			NewInstance.searchrootMaster = searchrootMaster;
			NewInstance.Prepare();
			return NewInstance;
		}
		public override int GetClassId()
		{
			return (int)SearchClass.ApplError;
		}

		public override void PrepareControls()
		{
			CreateFavoritesPage(sqlapplerror);
			SearchunitGeneral = new TrlDesk_SearchUnit_ApplError_General(context, sqlapplerror);
			SelectedTab = CreateSearchPage(null, "General", SearchunitGeneral);

			CreateSearchPage_Column(sqlapplerror);
			if (context.global.AllowUpdate_Security == true) CreateSearchPage_SQL(sqlapplerror);
		}
	}
}
