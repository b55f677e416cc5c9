/*
 * Defines a bank deposit ticket print document that sets its report id and preferences on
 * construction, but whose Run only shows an under-construction message and returns true, the value
 * the other print documents here return on cancel.
 */
using ExtCore;
using ExtDeskNet;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_PrintDoc_BankDeposit_Ticket:TrlDesk_PrintDocument
	{
		public bool deposited;

		public decimal decAmount;
		public int Id;
		public System.DateTime date;
		public System.DateTime depositDate;
		public string BankName;
		public string bodystyle;
		public string checknumber;
		public string Name;

		//==========

		public TrlCore_Context context
		{
			// Re-exposes the inherited context publicly with the TrlCore_Context type.
			get
			{
				return base.context;
			}
		}

		/// <summary>
		/// ctr
		/// </summary>
		public TrlDesk_PrintDoc_BankDeposit_Ticket(TrlCore_Context context): base(context)
		{
			//======

			ReportId = 53151;
			ReportPreferenceVersion = 1;

			//==========

			base.ProcessPreferences();
		}

		/// <summary>
		/// Run static
		/// currently called from menu
		/// </summary>
		public static void Launch(object sender, System.EventArgs eventargs)
		{
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();

			Launch(sender, new TrlDesk_PrintDoc_BankDeposit_Ticket(context));
		}

		/// <summary>
		/// Run - stub
		/// </summary>
		public override bool Run()
		{
			// The message starts with the source location from ExtCore_Debug.GetSourceLoc.
			MessageBox.Show(ExtCore_Debug.GetSourceLoc() + "\nUnder construction...");
			//======

			return true;
		}
	}
}
