/*
 * Loads the history rows for VoterId, ordered by the ElectionDate of the linked election table,
 * through LoadRowsForVoter with a null first argument.
 */
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet {
	public class TrlDesk_Compact_LoadVoterHistory:TrlDesk_Panel_Load {
		public int VoterId;
		public TrlCore_SqlTable_VoterHistory sqlvoterhistory;
		
		public TrlDesk_Compact_LoadVoterHistory(TrlCore_Context context,Control controlOwner):base(context,controlOwner) {
			this.WindowId=51775;
			this.WindowPreferenceVersion=1;
			this.Text="Load Voter History";
		}
		
		public override void LoadData() {
			// The ordering column comes from sqlvoterelection and not from the history table
			// itself.
			sqlvoterhistory.SetDateSequenceOrder(sqlvoterhistory.sqlvoterelection.ElectionDate);
			sqlvoterhistory.LoadRowsForVoter(null,VoterId);
		}
	}
}
