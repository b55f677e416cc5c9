/*
 * Loads the ticket rows in which VoterID is the purchaser or the attendee, in the same
 * date-sequence order on EventTicketId that the per-event ticket loader uses.
 */
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet {
	public class TrlDesk_Compact_LoadVoterEventTickets_ForPurchsrOrAttendee:TrlDesk_Panel_Load {
		public int VoterID;
		public TrlCore_SqlTable_EventTicket sqlvotereventticket;
		
		public TrlDesk_Compact_LoadVoterEventTickets_ForPurchsrOrAttendee(TrlCore_Context context,Control controlOwner):base(context,controlOwner) {
			this.WindowId=51774;
			this.WindowPreferenceVersion=1;
			this.Text="Load Event Tickets Purchased";
		}
		
		public override void LoadData() {
			sqlvotereventticket.SetDateSequenceOrder(sqlvotereventticket.EventTicketId);
			// The query comes from LoadRowsforPurchaserOrAttendee, and a null first argument is
			// passed, as in the per-event loader.
			sqlvotereventticket.LoadRowsforPurchaserOrAttendee(null,VoterID);
		}
	}
}
