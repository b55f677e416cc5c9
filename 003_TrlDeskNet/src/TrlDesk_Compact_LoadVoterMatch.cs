/*
 * Tries to read the match row for VoterID and keeps the result code of SqlReadConditional in
 * ReturnCode for the caller.
 */
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet {
	public class TrlDesk_Compact_LoadVoterMatch:TrlDesk_Panel_Load {
		/// <summary>
		/// This holds the only result of LoadData besides the table state, so the caller should
		/// read it after the load.
		/// </summary>
		public int ReturnCode;
		public int VoterID;
		public TrlCore_SqlTable_VoterMatch sqlvotermatch;
		
		public TrlDesk_Compact_LoadVoterMatch(TrlCore_Context context,Control controlOwner):base(context,controlOwner) {
			this.WindowId=51776;
			this.WindowPreferenceVersion=1;
			this.Text="Load "+context.global.VoterTitle;
		}
		
		public override void LoadData() {
			sqlvotermatch.AltWhere(sqlvotermatch.VoterId,"=",VoterID);
			// It is called with a null argument, and whatever code it returns is stored without
			// being checked here.
			this.ReturnCode=sqlvotermatch.SqlReadConditional(null);
		}
	}
}
