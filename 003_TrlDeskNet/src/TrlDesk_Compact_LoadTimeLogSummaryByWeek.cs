/*
 * Fills the per-week summary table through the LoadData override, keeping only weeks whose
 * StartDate is on or after 30 December 2012.
 */
using ExtCore;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet {
	public class TrlDesk_Compact_LoadTimeLogSummaryByWeek:TrlDesk_Panel_Load {
		public TrlCore_SqlTable_Week sqlweek;
		
		public TrlDesk_Compact_LoadTimeLogSummaryByWeek(TrlCore_Context context,Control controlOwner):base(context,controlOwner) {
			this.WindowId=51769;
			this.WindowPreferenceVersion=1;
			this.Text="Load Time Log Summary Information";
		}
		
		public override void LoadData() {
			// The bound is two days earlier than the month and date loaders, so a week starting on
			// 30 December 2012 is still loaded.
			sqlweek.AltWhere(sqlweek.StartDate,">=",new DateTime(2012,12,30));
			sqlweek.SqlLoad();
		}
	}
}
