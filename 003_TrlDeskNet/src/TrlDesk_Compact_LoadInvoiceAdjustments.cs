/*
 * Loads the deduction rows of one invoice into a caller-assigned table, shown under the title Load
 * Invoice Adjustments.
 */
using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadInvoiceAdjustments : TrlDesk_Panel_Load
		{
		public int InvoiceId = 0;

		public TrlCore_SqlTable_InvoiceDeduction sqlinvoiceadjustment;

		public TrlDesk_Compact_LoadInvoiceAdjustments (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			WindowId = 51743;
			WindowPreferenceVersion = 1;
			Text = "Load Invoice Adjustments";
			}

		public override void LoadData ()
			{
			// InvoiceId must be set before LoadData; left at its default it selects invoice 0.
			sqlinvoiceadjustment.LoadRowsForInvoice (null, InvoiceId);
			}
		}
	}
