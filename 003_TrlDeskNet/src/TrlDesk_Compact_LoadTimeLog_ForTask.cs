/*
 * Loads the time log rows for one TaskId, sorted newest StartTime first with TimeLogId breaking
 * ties, so the order matches the contact loader.
 */
using ExtCore;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet {
	public class TrlDesk_Compact_LoadTimeLog_ForTask:TrlDesk_Panel_Load {
		/// <summary>
		/// The caller sets this before LoadData; if it is left unset, the filter matches task 0.
		/// </summary>
		public int TaskId;
		public TrlCore_SqlTable_TimeLog sqltimelog;

        public TrlDesk_Compact_LoadTimeLog_ForTask(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            this.WindowId = 51766;
            this.WindowPreferenceVersion = 1;
            this.Text="Time Log";
		}
		
		public override void LoadData() {
			// The filter is on the table's TaskId column, while the sort steps below are the same
			// as in the contact loader.
			sqltimelog.AltWhere(sqltimelog.TaskId,"=",TaskId);
			sqltimelog.StartTime.SortDescending=true;
			sqltimelog.TimeLogId.SortDescending=true;
			sqltimelog.SetOrder(sqltimelog.StartTime,sqltimelog.TimeLogId);
			sqltimelog.SqlLoad();
		}
	}
}
