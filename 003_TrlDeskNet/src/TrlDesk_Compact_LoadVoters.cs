/*
 * Loads the voter table with no filter or order set in this code, and titles the window with the
 * configured plural voter term.
 */
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet {
	public class TrlDesk_Compact_LoadVoters:TrlDesk_Panel_Load {
		public TrlCore_SqlTable_Voter sqlvoter;
		
		public TrlDesk_Compact_LoadVoters(TrlCore_Context context,Control controlOwner):base(context,controlOwner) {
			this.WindowId=51779;
			this.WindowPreferenceVersion=1;
			this.Text="Load "+context.global.VoterTitlePlural;
		}
		
		public override void LoadData() {
			// Any filter or order on sqlvoter has to be set before LoadData, because none is set
			// here.
			sqlvoter.SqlLoad();
		}
	}
}
