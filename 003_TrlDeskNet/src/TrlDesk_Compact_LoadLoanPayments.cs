/*
 * Loads the payment rows of one loan into a caller-assigned loan-payment table when the load panel
 * runs LoadData.
 */
using System.Windows.Forms;

using TrlCore;
using ExtCore;


namespace TrlDeskNet
	{
	public class TrlDesk_Compact_LoadLoanPayments : TrlDesk_Panel_Load
		{
		public int LoanID = 0;

		public TrlCore_SqlTable_LoanPayment sqlloanpayments;

		public TrlDesk_Compact_LoadLoanPayments (TrlCore_Context context, Control controlOwner) : base (context, controlOwner)
			{
			WindowId = 51752;
			WindowPreferenceVersion = 1;
			Text = "Load Loan Payments";
			}

		public override void LoadData ()
			{
			// LoanID must be set beforehand; left at 0 it filters on loan 0.
			sqlloanpayments.AltWhere (sqlloanpayments.LoanId, "=", LoanID);
			sqlloanpayments.SqlLoad ();
			}
		}
	}
