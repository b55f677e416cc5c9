/*
 * Loads the poll records for PollId, ordered by VoterPollId, and sets its title from the
 * configured plural voter term.
 */
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet {
	public class TrlDesk_Compact_LoadVoterPoll:TrlDesk_Panel_Load {
		public int PollId;
		public TrlCore_SqlTable_VoterPoll sqlvoterpoll;

        public TrlDesk_Compact_LoadVoterPoll(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            this.WindowId = 51777;
            this.WindowPreferenceVersion = 1;
            this.Text="Load "+context.global.VoterTitlePlural+" Poll Records";
		}
		
		public override void LoadData() {
			// The single sort key is the row id, so rows come back in id order.
			sqlvoterpoll.SetOrder(sqlvoterpoll.VoterPollId);
			sqlvoterpoll.LoadRowsForPoll(null,PollId);
		}
	}
}
