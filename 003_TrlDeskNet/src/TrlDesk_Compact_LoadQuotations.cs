/*
 * Loads one voter's quotation rows into a caller-assigned quotation table, with no explicit order
 * set here.
 */
using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadQuotations : TrlDesk_Panel_Load
		{
		public int VoterId = 0;

		public TrlCore_SqlTable_Quotation sqlquotation;

		public TrlDesk_Compact_LoadQuotations (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			WindowId = 51762;
			WindowPreferenceVersion = 1;
			Text = "Load Quotations";
			}

		public override void LoadData ()
			{
			// VoterId defaults to 0; assign it before LoadData.
			sqlquotation.AltWhere (sqlquotation.VoterId, "=", VoterId);
			sqlquotation.SqlLoad ();
			}
		}
	}
