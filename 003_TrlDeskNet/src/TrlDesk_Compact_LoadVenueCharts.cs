/*
 * Loads the seating charts whose VenueSpaceId equals the field's value, sorted by ChartName and
 * then by VenueChartId.
 */
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet {
	public class TrlDesk_Compact_LoadVenueCharts:TrlDesk_Panel_Load {
		public int VenueSpaceId;
		public TrlCore_SqlTable_VenueChart sqlvenuechart;
		
		public TrlDesk_Compact_LoadVenueCharts(TrlCore_Context context,Control controlOwner):base(context,controlOwner) {
			this.WindowId=52267;
			this.WindowPreferenceVersion=1;
			this.Text="Load Venue Seating Charts";
		}
		
		public override void LoadData() {
			sqlvenuechart.AltWhere(sqlvenuechart.VenueSpaceId,"=",VenueSpaceId);
			// VenueChartId makes the order stable when two charts share a name.
			sqlvenuechart.SetOrder(sqlvenuechart.ChartName,sqlvenuechart.VenueChartId);
			sqlvenuechart.SqlLoad();
		}
	}
}
