/*
 * Loads the poll answers for VoterID in date-sequence order on VoterPollAnswerId, with the title
 * built from the configured plural voter term.
 */
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet {
	public class TrlDesk_Compact_LoadVoterPollAnswers:TrlDesk_Panel_Load {
		/// <summary>
		/// The caller sets this before LoadData; if it is left unset, LoadRowsForVoter receives 0.
		/// </summary>
		public int VoterID;
		public TrlCore_SqlTable_VoterPollAnswer sqlvoterpollanswer;

        public TrlDesk_Compact_LoadVoterPollAnswers(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            this.WindowId = 51778;
            this.WindowPreferenceVersion = 1;
            this.Text="Load "+context.global.VoterTitlePlural+" Poll Answers";
		}
		
		public override void LoadData() {
			sqlvoterpollanswer.SetDateSequenceOrder(sqlvoterpollanswer.VoterPollAnswerId);
			// Unlike several other loaders here, this LoadRowsForVoter call takes only the id,
			// with no null first argument.
			sqlvoterpollanswer.LoadRowsForVoter(VoterID);
		}
	}
}
