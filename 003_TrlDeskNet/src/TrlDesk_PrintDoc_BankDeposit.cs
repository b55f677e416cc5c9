/*
 * Prints a bank deposit report for a date range the user picks. Run shows the date dialog, has the
 * report data class load the deposits, then adds one header print object with the range, one body
 * object per deposit row and one footer object carrying the summed amount. A true result means the
 * user cancelled; false means the print objects were built.
 */
using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_PrintDoc_BankDeposit : TrlDesk_PrintDocument
	{
		public bool     boolDeposited;
		public decimal  decAmount, 
						decBalance;
		public DateTime Date;
		public DateTime DtBegin;
		public DateTime DtEnd;
		public string   BankName;
		public string   bodyStyle;
		public string   CompanyName;
		public string   ID;
		public string   Memo;

		/// <summary>
		/// ctr
		/// </summary>
		public TrlDesk_PrintDoc_BankDeposit(TrlCore_Context context) : base(context)
		{
			//==========

			ReportId = 53150;
			// ReportId and the preference version are assigned before ProcessPreferences runs in
			// this constructor.
			ReportPreferenceVersion = 1;

			//==========

			base.ProcessPreferences();
		}

		/// <summary>
		/// Run static
		/// currently called from menu
		/// </summary>
		public static void Launch(object sender, EventArgs eventargs)
		{
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();

			Launch(sender, new TrlDesk_PrintDoc_BankDeposit(context));
		}

		/// <summary>
		/// Run - Print Bank Deposit report for user selected bank and date range - defaults to current month
		/// </summary>
		public override bool Run()
		{
			TrlDesk_Compact_Report_DateStartStop DateForm = null;

			DateForm = new TrlDesk_Compact_Report_DateStartStop(context, null);

			DateForm.LaunchAsModalDialog();
			try
			{
				// On cancel the method sets Cancel and returns true; the finally block still frees
				// the dialog.
				if (DateForm.DialogResult == System.Windows.Forms.DialogResult.Cancel)
				{
					Cancel = true;
					return true;
				}

				//=========

				decimal Subtotal;

				Subtotal = 0;
				// Subtotal and decBalance restart at zero on every Run, so a second run does not
				// carry over the earlier total.
				decBalance = 0;

				TrlDesk_Card_Reports_Data Rep = new TrlDesk_Card_Reports_Data(context, DateForm);
				Rep.Rpt_BankDeposit();

				//=========

				TrlDesk_PrintObj_BankDeposit obj = new TrlDesk_PrintObj_BankDeposit(context);

				obj.bodyStyle = "header";
				obj.DtBegin = DateForm.DateFrom;
				obj.DtEnd = DateForm.DateTo;

				AddPrintObjects(obj);

				//=========

				Console.WriteLine("count of deposits=" + (Rep.sqldeposit.dtable.Rows.Count).ToString());

				int j;

				for (j = 0; j < Rep.sqldeposit.dtable.Rows.Count; j++)
				{
					// GetData loads row j into the column fields, so the .Data and .Text reads
					// below refer to that deposit.
					Rep.sqldeposit.GetData(j);
					
					Console.WriteLine("int=" + j.ToString());

					obj = new TrlDesk_PrintObj_BankDeposit(context);
					obj.bodyStyle = "body";

					// Running sum for the footer: deposits of 100.00 and 250.50 give a footer
					// amount of 350.50.
					Subtotal += Rep.sqldeposit.Amount.Data;

					obj.decAmount = Rep.sqldeposit.Amount.Data;
					obj.boolDeposited = Rep.sqldeposit.Deposited.Data;
					obj.Date = Rep.sqldeposit.DepositDate.Data;
					obj.ID = Rep.sqldeposit.DepositId.Data.ToString();
					// The bank name is read from sqlaccount, not from sqldeposit.
					obj.BankName = Rep.sqlaccount.BankName.Text;

					AddPrintObjects(obj);
				}

				//=========

				obj = new TrlDesk_PrintObj_BankDeposit(context);
				obj.bodyStyle = "footer";
				obj.decAmount = Subtotal;
				
				AddPrintObjects(obj);
				//=========
			}
			finally
			{
				// Frees the dialog on every exit path, including the cancel return and any
				// exception.
				DateForm.FreeResources();
			}

			//==========

			return false;
		}
	}
}
