/*
 * Loads the guarantee rows of one loan into a caller-assigned loan-guarantee table.
 */
using System.Data;
using System.Linq;

using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadLoanGuarantors : TrlDesk_Panel_Load
		{
		public int LoanID = 0;

		public TrlCore_SqlTable_LoanGuarantee sqlloanguarantors;

		public TrlDesk_Compact_LoadLoanGuarantors (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			WindowId = 51751;
			WindowPreferenceVersion = 1;
			Text = "Load Loan Guarantors";
			}

		public override void LoadData ()
			{
			// Unlike the sibling loaders, this one calls Where rather than AltWhere; LoanID
			// defaults to 0 if never set.
			sqlloanguarantors.Where (sqlloanguarantors.LoanId, "=", LoanID);
			sqlloanguarantors.SqlLoad ();
			}
		}
	}
