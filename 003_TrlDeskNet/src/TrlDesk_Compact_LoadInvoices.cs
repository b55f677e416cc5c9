/*
 * Loads the invoices of one payee into a caller-assigned invoice table.
 */
using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadInvoices : TrlDesk_Panel_Load
		{
		public int PayeeId = 0;

		public TrlCore_SqlTable_Invoice sqlinvoice;

		public TrlDesk_Compact_LoadInvoices (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			WindowId = 51746;
			WindowPreferenceVersion = 1;
			Text = "Load Invoices";
			}

		public override void LoadData ()
			{
			sqlinvoice.AltWhere (sqlinvoice.PayeeId, "=", PayeeId);
			// Also keeps out any row whose InvoiceId is 0, so only rows with a nonzero id are
			// loaded for the payee.
			sqlinvoice.AltWhereAnd (sqlinvoice.InvoiceId, "<>", 0);
			sqlinvoice.SqlLoad ();
			}
		}
	}
