/*
 * Fills the per-date summary table through the LoadData override, keeping only rows whose Date is
 * on or after 1 January 2013.
 */
using ExtCore;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet {
	public class TrlDesk_Compact_LoadTimeLogSummaryByDate:TrlDesk_Panel_Load {
		/// <summary>
		/// Never created in this class, so it must be assigned before LoadData runs.
		/// </summary>
		public TrlCore_SqlTable_Date sqldate;
		
		public TrlDesk_Compact_LoadTimeLogSummaryByDate(TrlCore_Context context,Control controlOwner):base(context,controlOwner) {
			this.WindowId=51767;
			this.WindowPreferenceVersion=1;
			this.Text="Load Time Log Summary Information";
		}
		
		public override void LoadData() {
			// The lower bound is fixed in code, so no setting can bring in rows dated before 2013.
			sqldate.AltWhere(sqldate.Date,">=",new DateTime(2013,1,1));
			sqldate.SqlLoad();
		}
	}
}
