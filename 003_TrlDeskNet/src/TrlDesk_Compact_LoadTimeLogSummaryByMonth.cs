/*
 * Fills the per-month summary table through the LoadData override, keeping only months whose
 * StartDate is on or after 1 January 2013.
 */
using ExtCore;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet {
	public class TrlDesk_Compact_LoadTimeLogSummaryByMonth:TrlDesk_Panel_Load {
		/// <summary>
		/// Never created here, so it must be assigned before LoadData runs.
		/// </summary>
		public TrlCore_SqlTable_Month sqlmonth;
		
		public TrlDesk_Compact_LoadTimeLogSummaryByMonth(TrlCore_Context context,Control controlOwner):base(context,controlOwner) {
			this.WindowId=51768;
			this.WindowPreferenceVersion=1;
			this.Text="Load Time Log Summary Information";
		}
		
		public override void LoadData() {
			// The filter is on StartDate, so a month is kept or dropped whole by its first day.
			sqlmonth.AltWhere(sqlmonth.StartDate,">=",new DateTime(2013,1,1));
			sqlmonth.SqlLoad();
		}
	}
}
