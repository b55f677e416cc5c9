/*
 * Builds the employee search window over the CompEEMaster table, with a General page backed by the
 * Comp name unit.
 */
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{

	public class TrlDesk_Search_CompEmployee : TrlDesk_Search
	{
		public TrlCore_SqlTable_CompEEMaster sqlcompeemaster;
	
		/// <summary>
		/// Hides the inherited context with the TrlCore type. The cast throws InvalidCastException
		/// if the base holds any other context type.
		/// </summary>
		public new TrlCore_Context context
		{
			get
			{
				return ((TrlCore_Context)base.context);
			}
		}
		public TrlDesk_Search_CompEmployee(TrlCore_Context context) : base(context) { }

		public override ExtDesk_Search CreateNewInstance()
		{
			TrlDesk_Search_CompEmployee NewInstance = new TrlDesk_Search_CompEmployee(context);
			NewInstance.sqlcompeemaster = sqlcompeemaster;
			NewInstance.searchrootMaster = searchrootMaster;
			NewInstance.Prepare();
			return NewInstance;
		}

		public override int GetClassId()
		{
			return (int)SearchClass.CompEmployee;
		}

		public override void PrepareControls()
		{
			CreateFavoritesPage(sqlcompeemaster);
			// The General tab reuses the Comp_Name unit, bound here to the employee table.
			SelectedTab = CreateSearchPage(null, "General", new TrlDesk_SearchUnit_Comp_Name(context, sqlcompeemaster));
			CreateSearchPage_Column(sqlcompeemaster);
			if (context.global.AllowUpdate_Security == true) CreateSearchPage_SQL(sqlcompeemaster);
		}

	}
}
