/*
 * Loads the time log rows whose VoterId equals ContactId, newest StartTime first, with TimeLogId
 * breaking ties.
 */
using ExtCore;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet {
	public class TrlDesk_Compact_LoadTimeLog_ForContact:TrlDesk_Panel_Load {
		/// <summary>
		/// Read only inside LoadData; if the caller never sets it, the filter matches VoterId 0.
		/// </summary>
		public int ContactId;
		public TrlCore_SqlTable_TimeLog sqltimelog;
		
		public TrlDesk_Compact_LoadTimeLog_ForContact(TrlCore_Context context,Control controlOwner):base(context,controlOwner) {
			this.WindowId=53742;
			this.WindowPreferenceVersion=1;
			this.Text="Time Log";
		}
		
		public override void LoadData() {
			sqltimelog.AltWhere(sqltimelog.VoterId,"=",ContactId);
			// Both descending flags are set before SetOrder, so the newest entries come first and,
			// among equal start times, the higher TimeLogId comes first.
			sqltimelog.StartTime.SortDescending=true;
			sqltimelog.TimeLogId.SortDescending=true;
			sqltimelog.SetOrder(sqltimelog.StartTime,sqltimelog.TimeLogId);
			sqltimelog.SqlLoad();
		}
	}
}
