/*
 * Loads the spaces belonging to the venue given by VenueId, sorted by SpaceName and then by
 * VenueSpaceId.
 */
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet {
	public class TrlDesk_Compact_LoadVenueSpaces:TrlDesk_Panel_Load {
		public int VenueId;
		public TrlCore_SqlTable_VenueSpace sqlvenuespace;
		
		public TrlDesk_Compact_LoadVenueSpaces(TrlCore_Context context,Control controlOwner):base(context,controlOwner) {
			this.WindowId=52265;
			this.WindowPreferenceVersion=1;
			this.Text="Load Venue Spaces";
		}
		
		public override void LoadData() {
			// Every space is filtered by its parent venue; if VenueId is left unset, the filter
			// matches venue 0.
			sqlvenuespace.AltWhere(sqlvenuespace.VenueId,"=",VenueId);
			sqlvenuespace.SetOrder(sqlvenuespace.SpaceName,sqlvenuespace.VenueSpaceId);
			sqlvenuespace.SqlLoad();
		}
	}
}
