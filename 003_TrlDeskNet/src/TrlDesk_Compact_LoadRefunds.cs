/*
 * Loads the refund rows of one invoice, ordered by RefundId, into a caller-assigned
 * expenditure-refund table.
 */
using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadRefunds : TrlDesk_Panel_Load
		{
		public int InvoiceID = 0;

		public TrlCore_SqlTable_ExpenditureRefund sqlexpenditurerefund;

		public TrlDesk_Compact_LoadRefunds (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			WindowId = 51763;
			WindowPreferenceVersion = 1;
			Text = "Load Demos";
			}

		public override void LoadData ()
			{
			// The filter and the order are set on the table before SqlLoad runs the query with
			// both.
			sqlexpenditurerefund.AltWhere (sqlexpenditurerefund.InvoiceId, "=", InvoiceID);
			sqlexpenditurerefund.SetOrder (sqlexpenditurerefund.RefundId);
			sqlexpenditurerefund.SqlLoad ();
			}
		}
	}
