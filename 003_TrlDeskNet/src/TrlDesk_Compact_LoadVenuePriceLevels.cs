/*
 * Loads the price levels of the chart given by VenueChartId, sorted by Description and then by
 * VenuePriceLevelId.
 */
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet {
	public class TrlDesk_Compact_LoadVenuePriceLevels:TrlDesk_Panel_Load {
		/// <summary>
		/// The caller sets this before LoadData; if it is left unset, the filter matches chart 0.
		/// </summary>
		public int VenueChartId;
		public TrlCore_SqlTable_VenuePriceLevel sqlvenuepricelevel;
		
		public TrlDesk_Compact_LoadVenuePriceLevels(TrlCore_Context context,Control controlOwner):base(context,controlOwner) {
			this.WindowId=52271;
			this.WindowPreferenceVersion=1;
			this.Text="Load Venue Price Levels";
		}
		
		public override void LoadData() {
			sqlvenuepricelevel.AltWhere(sqlvenuepricelevel.VenueChartId,"=",VenueChartId);
			// VenuePriceLevelId breaks ties between levels with the same Description, so the row
			// order is repeatable.
			sqlvenuepricelevel.SetOrder(sqlvenuepricelevel.Description,sqlvenuepricelevel.VenuePriceLevelId);
			sqlvenuepricelevel.SqlLoad();
		}
	}
}
