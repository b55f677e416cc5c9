/*
 * Loads the event-voter rows for EventID, sorted by the names of the linked voter, and takes its
 * window title from the configured plural voter term.
 */
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet {
	public class TrlDesk_Compact_LoadVoterEvents_ForEvent:TrlDesk_Panel_Load {
		public int EventID;
		public TrlCore_SqlTable_EventVoter sqlvoterevent;

        public TrlDesk_Compact_LoadVoterEvents_ForEvent(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            this.WindowId = 51771;
            this.WindowPreferenceVersion = 1;
            // The caption is built from context.global when the panel is constructed, so it
            // follows the configured term instead of fixed text.
            this.Text="Load "+context.global.VoterTitlePlural;
		}
		
		public override void LoadData() {
			// The sort is last name, then first name, then middle name, all taken from the linked
			// sqlvoter table rather than from the event rows.
			sqlvoterevent.SetOrder(
				sqlvoterevent.sqlvoter.LastName,
				sqlvoterevent.sqlvoter.FirstName,
				sqlvoterevent.sqlvoter.MiddleName
			);
			sqlvoterevent.LoadRowsForEvent(EventID);
		}
	}
}
