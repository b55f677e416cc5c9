/*
 * Loads the expenditure rows of one invoice through the ethic-memo query into a caller-assigned
 * expenditure table.
 */
using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadInvoiceMemos : TrlDesk_Panel_Load
		{
		public int InvoiceId = 0;

		public TrlCore_SqlTable_Expenditure sqlexpenditure;

		public TrlDesk_Compact_LoadInvoiceMemos (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			WindowId = 51744;
			WindowPreferenceVersion = 1;
			Text = "Load Invoice Memos";
			}

		public override void LoadData ()
			{
			// Set InvoiceId and sqlexpenditure before this runs; neither is checked here.
			sqlexpenditure.LoadRowsForInvoice_EthicMemo (null, InvoiceId);
			}
		}
	}
