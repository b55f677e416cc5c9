/*
 * Defines the address search window: it builds tabbed search pages over one shared address table
 * and hands initial focus to the address field. PrepareControls adds favorites first, then the
 * fixed tabs, then an optional voter tab, then the column tab, and an SQL tab only for users
 * allowed to update security.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Search_Address : TrlDesk_Search
	{

		public TrlDesk_SearchUnit_Address_Address Searchunitaddressaddress;
		public TrlCore_SqlTable_Address sqladdress;

		/// <summary>
		/// Read only in PrepareControls, so it must be set before the controls are built.
		/// CreateNewInstance does not copy it, so a copy starts at false.
		/// </summary>
		public bool IncludeVoterSearchUnits = false;

		public TrlDesk_Search_Address(TrlCore_Context context) : base(context) { }

		public override ExtDesk_Search CreateNewInstance()
		{
			TrlDesk_Search_Address NewInstance = new TrlDesk_Search_Address(context);
			NewInstance.sqladdress= sqladdress;
			NewInstance.searchrootMaster = searchrootMaster;
			NewInstance.Prepare();
			return NewInstance;
		}

		public override int GetClassId()
		{
			return (int)SearchClass.Address;
		}

		public override void PrepareControls()
		{
			CreateFavoritesPage(sqladdress);
			Searchunitaddressaddress = new TrlDesk_SearchUnit_Address_Address(context, sqladdress);
			// The Address page is the one selected on open. Its unit is kept in a field because
			// SpecifyInitialFocus reads it.
			SelectedTab = CreateSearchPage(null, "Address", Searchunitaddressaddress);
			CreateSearchPage(null, "District", new TrlDesk_SearchUnit_Address_District(context, sqladdress));
			CreateSearchPage(null, "Turf", new TrlDesk_SearchUnit_Address_Turf(context, sqladdress));
			CreateSearchPage(null, "User", new TrlDesk_SearchUnit_Address_User(context, sqladdress));
			if (IncludeVoterSearchUnits)
			{
				TrlDesk_SearchUnit_Address_VoterAny s = new TrlDesk_SearchUnit_Address_VoterAny(context, sqladdress);
				s.ExplicitIncludeRequired = true;
				CreateSearchPage(null, context.global.VoterTitle + " (Any)", s);
			}
			CreateSearchPage_Column(sqladdress);
			if (context.global.AllowUpdate_Security == true) CreateSearchPage_SQL(sqladdress);
		}

		public override Control SpecifyInitialFocus()
		{
			return Searchunitaddressaddress.ctlAddress;
		}
		
	}
}
