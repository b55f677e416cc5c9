/*
 * Loads one lender's loans into a caller-assigned loan table when LoadData runs.
 */
using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadLoans : TrlDesk_Panel_Load
		{
		public int LenderID = 0;

		public TrlCore_SqlTable_Loan sqlloan;

		public TrlDesk_Compact_LoadLoans (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			WindowId = 51753;
			WindowPreferenceVersion = 1;
			Text = "Load Loans";
			}

		public override void LoadData ()
			{
			sqlloan.AltWhere (sqlloan.LenderId, "=", LenderID);
			// Rows whose LoanId is 0 are left out, so only loans with a nonzero id load.
			sqlloan.AltWhereAnd (sqlloan.LoanId, "<>", 0);
			sqlloan.SqlLoad ();
			}
		}
	}
