/*
 * Loads the event-voter rows for VoterID in date-sequence order on DateCreated and then on
 * VoterEventId, with the title built from the configured plural voter term.
 */
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet {
	public class TrlDesk_Compact_LoadVoterEvents_ForVoter:TrlDesk_Panel_Load {
		public int VoterID;
		public TrlCore_SqlTable_EventVoter sqlvoterevent;

        public TrlDesk_Compact_LoadVoterEvents_ForVoter(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            this.WindowId = 51772;
            this.WindowPreferenceVersion = 1;
            this.Text="Load "+context.global.VoterTitlePlural;
		}
		
		public override void LoadData() {
			// VoterEventId breaks ties between rows created at the same moment.
			sqlvoterevent.SetDateSequenceOrder(sqlvoterevent.DateCreated,sqlvoterevent.VoterEventId);
			sqlvoterevent.LoadRowsForVoter(VoterID);
		}
	}
}
