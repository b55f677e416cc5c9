/*
 * Builds the date search window: favorites, a General page whose unit is kept in
 * Searchunitdategeneral and opens selected, the column page, and an SQL page when
 * AllowUpdate_Security is true.
 */
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;
using ExtCore;

namespace TrlDeskNet
{
	public class TrlDesk_Search_Date : TrlDesk_Search
	{

		public TrlDesk_SearchUnit_Date_General Searchunitdategeneral;
		public TrlCore_SqlTable_Date sqldate;


		public TrlDesk_Search_Date(TrlCore_Context context) : base(context) { }

		/// <summary>
		/// Copies share the same date table and searchrootMaster, and both are set before Prepare
		/// runs.
		/// </summary>
		public override ExtDesk_Search CreateNewInstance()
		{
			TrlDesk_Search_Date NewInstance = new TrlDesk_Search_Date(context);
			NewInstance.sqldate= sqldate;
			NewInstance.searchrootMaster = searchrootMaster;
			NewInstance.Prepare();
			return NewInstance;
		}

		public override int GetClassId()
		{
			return (int)SearchClass.Date;
		}

		
		public override void PrepareControls()
		{
			CreateFavoritesPage(sqldate);
			Searchunitdategeneral = new TrlDesk_SearchUnit_Date_General(context, sqldate);
			SelectedTab = CreateSearchPage(null, "General", Searchunitdategeneral);
			CreateSearchPage_Column(sqldate);
			if (context.global.AllowUpdate_Security == true) CreateSearchPage_SQL(sqldate);
		}

		
	}
}
