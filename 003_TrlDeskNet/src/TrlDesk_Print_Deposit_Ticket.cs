/*
 * Prints a deposit ticket for the deposit shown on a deposit card, with one line per ticket entry
 * and a total line. GetParameters takes the ticket and deposit tables from the card and reads the
 * account by the deposit's AccountId, so it must run before PrintContent.
 */
using System.Drawing.Printing;
using System.Windows.Forms;
using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
	/// <summary>Print a deposit ticket of all deposits for a specific account into the same bank </summary>
	public class TrlDesk_Print_Deposit_Ticket:TrlDesk_Print
	{
		public ExtCore_DataTable dtable;
		public TrlDesk_Card_Deposit	cardDeposit;
		public TrlCore_SqlTable_Account	sqlaccount;
		public TrlCore_SqlTable_Deposit	sqldeposit;
		public TrlCore_SqlTable_VirtualDepositTicket sqldepositticket;
		
		/// <summary>Create new object </summary>
		public TrlDesk_Print_Deposit_Ticket(TrlCore_Context context,
			TrlDesk_Card_Deposit	cardDeposit): base(context)
		{
			this.cardDeposit = cardDeposit;
			ReportId = 53304;
			ReportPreferenceVersion = 1;
			ProcessPreferences();			
			sqlaccount = new TrlCore_SqlTable_Account(context,true);
		}
		
		/// <summary>Get the various mode parameters </summary>
		public override void GetParameters ()
		{
			// These tables are the card's own objects, so the ticket prints whatever rows and
			// amount the card currently holds.
			sqldepositticket = cardDeposit.sqldepositticket;
			sqldeposit = cardDeposit.sqldeposit;
			sqlaccount.SqlRead(null,sqldeposit.AccountId.Data);
			context.global.GetLogonCommittee();
			// The title combines the account name with the date picked on the card.
			ReportTitle = 
				"Deposit Ticket - " 
				+ sqlaccount.AccountName.Text
				+ "     Deposit Date:"
				+ cardDeposit.ctlDateDeposited.Value.ToString("d");				
		}
		
		/// <summary>Print each line of the report </summary>
		public override void PrintContent ()
		{
			int	n;
			// Rows are read through the dataview, so its sort and filter decide which entries
			// print and in what order.
			for ( n = 0 ; n < sqldepositticket.dataview.Count ; n++ )
			{
				sqldepositticket.GetDataThruView(n);
				NewPage(50);
				OpenLine();
				DrawString(sqldepositticket.RefId.Data.ToString(),100);
				DrawDate(sqldepositticket.Date.Data,100);
				DrawString(sqldepositticket.Name.Text,200);
				DrawString(sqldepositticket.CheckNumber.Text,100);
				DrawDecimal(sqldepositticket.Amount.Data,100,2);
				CloseLine();
			}
			OpenLine();
			x += 300;
			Font = Title2Font;
			DrawString("Total",100);
			// The total line shows the deposit's own Amount, not a sum of the lines above.
			DrawDecimal(sqldeposit.Amount.Data,100,2);
			Font = PrintFont;
			CloseLine();
		}
		/// <summary>Print the heading </summary>
		public override void PrintSectionHeading ()
		{
			PrintSectionHeading_Prologue();
			// Headings use Title2Font, and PrintFont is restored afterwards so later lines print
			// in the body font.
			Font = Title2Font;
			DrawString("Date",100);
			DrawString("Name",200);
			DrawString("Check Number",100);
			DrawString("Amount",100);
			Font = PrintFont;
			PrintSectionHeading_Epilogue();
		}
	}
}
