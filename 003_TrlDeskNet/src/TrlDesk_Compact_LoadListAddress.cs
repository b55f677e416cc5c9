/*
 * Loads the address rows of one list header, ordered by ListAddressId, into a caller-assigned
 * list-address table.
 */
using System.Collections.Generic;

using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadListAddress : TrlDesk_Panel_Load
		{
		public int ListHeaderID = 0;

		public TrlCore_SqlTable_ListAddress sqllistaddress;

		public TrlDesk_Compact_LoadListAddress (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			WindowId = 51748;
			WindowPreferenceVersion = 1;
			Text = "Load List Addresses";
			}

		public override void LoadData ()
			{
			// Set before LoadRowsForListHeader so the fetched rows come back in ListAddressId
			// order.
			sqllistaddress.SetOrder (sqllistaddress.ListAddressId);
			sqllistaddress.LoadRowsForListHeader (null, ListHeaderID);
			}
		}
	}
