/*
 * Loads the ticket rows for EventID through LoadRowsforEvent, after setting a date-sequence order
 * keyed on EventTicketId.
 */
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet {
	public class TrlDesk_Compact_LoadVoterEventTickets_ForEvent:TrlDesk_Panel_Load {
		public int EventID;
		public TrlCore_SqlTable_EventTicket sqlvotereventticket;
		
		public TrlDesk_Compact_LoadVoterEventTickets_ForEvent(TrlCore_Context context,Control controlOwner):base(context,controlOwner) {
			this.WindowId=51773;
			this.WindowPreferenceVersion=1;
			this.Text="Load Event Tickets Purchased";
		}
		
		public override void LoadData() {
			// The order is set before the load call, so it applies to the rows that
			// LoadRowsforEvent reads.
			sqlvotereventticket.SetDateSequenceOrder(sqlvotereventticket.EventTicketId);
			sqlvotereventticket.LoadRowsforEvent(null,EventID);
		}
	}
}
