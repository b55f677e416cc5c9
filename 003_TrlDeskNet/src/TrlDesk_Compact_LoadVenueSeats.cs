/*
 * Loads the seat rows whose VenueChartId equals the field's value; unlike the section and price
 * level loaders, it sets no sort order.
 */
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet {
	public class TrlDesk_Compact_LoadVenueSeats:TrlDesk_Panel_Load {
		public int VenueChartId;
		public TrlCore_SqlTable_VenueSeat sqlvenueseat;
		
		public TrlDesk_Compact_LoadVenueSeats(TrlCore_Context context,Control controlOwner):base(context,controlOwner) {
			this.WindowId=52328;
			this.WindowPreferenceVersion=1;
			this.Text="Load Venue Sections";
		}
		
		public override void LoadData() {
			sqlvenueseat.AltWhere(sqlvenueseat.VenueChartId,"=",VenueChartId);
			// No SetOrder call comes before the load, so this code leaves the row order
			// unspecified.
			sqlvenueseat.SqlLoad();
		}
	}
}
