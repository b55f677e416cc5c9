/*
 * Loads every seating chart with no filter, sorted by venue name, then space name, then chart
 * name, then VenueChartId, using columns of the linked sqlvenue and sqlvenuespace tables.
 */
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet {
	public class TrlDesk_Compact_LoadVenueChartsAll:TrlDesk_Panel_Load {
		public TrlCore_SqlTable_VenueChart sqlvenuechart;
		
		public TrlDesk_Compact_LoadVenueChartsAll(TrlCore_Context context,Control controlOwner):base(context,controlOwner) {
			this.WindowId=52267;
			this.WindowPreferenceVersion=1;
			this.Text="Load Venue Seating Charts";
		}
		
		public override void LoadData() {
			// The sort runs from the outermost grouping inward, so charts from the same venue and
			// space stay together, and the id breaks ties between identical names.
			sqlvenuechart.SetOrder(
				sqlvenuechart.sqlvenue.VenueName,
				sqlvenuechart.sqlvenuespace.SpaceName,
				sqlvenuechart.ChartName,
				sqlvenuechart.VenueChartId
			);
			sqlvenuechart.SqlLoad();
		}
	}
}
