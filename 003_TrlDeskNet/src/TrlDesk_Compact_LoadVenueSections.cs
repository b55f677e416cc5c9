/*
 * Loads the sections of the chart given by VenueChartId, sorted by SectionLabel and then by
 * VenueSectionId.
 */
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet {
	public class TrlDesk_Compact_LoadVenueSections:TrlDesk_Panel_Load {
		public int VenueChartId;
		public TrlCore_SqlTable_VenueSection sqlvenuesection;
		
		public TrlDesk_Compact_LoadVenueSections(TrlCore_Context context,Control controlOwner):base(context,controlOwner) {
			this.WindowId=52270;
			this.WindowPreferenceVersion=1;
			this.Text="Load Venue Sections";
		}
		
		public override void LoadData() {
			sqlvenuesection.AltWhere(sqlvenuesection.VenueChartId,"=",VenueChartId);
			// VenueSectionId breaks ties between sections that share a label.
			sqlvenuesection.SetOrder(sqlvenuesection.SectionLabel,sqlvenuesection.VenueSectionId);
			sqlvenuesection.SqlLoad();
		}
	}
}
