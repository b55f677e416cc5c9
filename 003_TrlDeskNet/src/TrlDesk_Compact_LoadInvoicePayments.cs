/*
 * Loads the expenditure rows of one invoice into a caller-assigned table.
 */
using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadInvoicePayments : TrlDesk_Panel_Load
		{
		public int InvoiceId = 0;

		public TrlCore_SqlTable_Expenditure sqlexpenditure;

		public TrlDesk_Compact_LoadInvoicePayments (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			WindowId = 51745;
			WindowPreferenceVersion = 1;
			Text = "Load Invoice Payments";
			}

		public override void LoadData ()
			{
			// Uses the plain invoice query, unlike the memo loader, which calls the ethic-memo
			// variant.
			sqlexpenditure.LoadRowsForInvoice (null, InvoiceId);
			}
		}
	}
