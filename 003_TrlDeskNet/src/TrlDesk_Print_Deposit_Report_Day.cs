/*
 * Lists deposits made within a date range, one line per deposit with account name, bank, date and
 * amount. The constructor stores the range and builds the title. GetParameters joins deposits to
 * accounts, filters on DepositDate and loads the rows, and PrintContent prints each loaded row in
 * that order.
 */
using System;
using System.Data;
using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
	/// <summary>Deposit Report by Day</summary>
	public class TrlDesk_Print_Deposit_Report_Day:TrlDesk_Print
	{
		public TrlCore_SqlTable_Account	sqlaccount;
		public TrlCore_SqlTable_Deposit	sqldeposit;
		private decimal	decAmountSubTotal = decimal.Zero;
		private decimal	decAmountTotal = decimal.Zero;
		/// <summary>
		/// Range bounds kept for the DepositDate filter in GetParameters; the constructor also uses
		/// them to form the report title.
		/// </summary>
		private DateTime datetimeStart;
		private DateTime datetimeStop;
		/// <summary>Create new object </summary>
		public TrlDesk_Print_Deposit_Report_Day(TrlCore_Context context,
			DateTime datetimeStart,DateTime datetimeStop): base(context)
		{
			sqlaccount = new TrlCore_SqlTable_Account(context);
			sqldeposit = new TrlCore_SqlTable_Deposit(context);
			this.datetimeStart = datetimeStart;
			this.datetimeStop = datetimeStop;
			ReportTitle = "Deposit Totals for " + datetimeStart.ToString("d")
				+ " to " + datetimeStop.ToString("d");
		}
		
		/// <summary>Get the various mode parameters </summary>
		public override void GetParameters ()
		{
			// Deposits are joined to accounts on CL011302, which gives PrintContent_Row the
			// account and bank names.
			sqldeposit.Join(sqlaccount,"CL011302","CL01135 ");
			sqldeposit.SelectColumn(  11302 );
			sqldeposit.SelectColumn(  11299 );
			sqldeposit.SelectColumn(  11304 );
			sqldeposit.SelectColumn(  11305 );
			sqldeposit.SelectColumn(  11336 );
			sqldeposit.SelectColumn(  11344 );
			sqldeposit.AltWhereDateRange(sqldeposit.DepositDate,datetimeStart,datetimeStop);
			sqldeposit.strOrder = "CL011299,CL011304,CL01136 ";
			sqldeposit.SqlLoad();
		}
		
		/// <summary>Print each line of the report </summary>
		public override void PrintContent ()
		{
			int	n;
			for ( n = 0 ; n < sqldeposit.dtable.Rows.Count ; n++ )
			{
				// GetData loads row n into the deposit and account fields that PrintContent_Row
				// reads. NewPage(50) runs before each row is drawn.
				sqldeposit.GetData(n);
				NewPage(50);
				PrintContent_Row();
				// Each deposit line is followed by 20 extra units of vertical space.
				y = y + 20;
			}
			decAmountSubTotal = decimal.Zero;
			OpenLine();
			CloseLine();
		}
		/// <summary>Print a deposit row </summary>
		private void PrintContent_Row ()
		{
			OpenLine();
			DrawString(sqlaccount.AccountName.Text,200);
			DrawString(sqlaccount.BankName.Text,150);
			DrawDate(sqldeposit.DepositDate.Data,100);
			DrawDecimal(sqldeposit.Amount.Data,100);
			CloseLine();
		}
		/// <summary>Print the heading </summary>
		public override void PrintSectionHeading ()
		{
			PrintSectionHeading_Prologue();
			DrawString("Account Name",200);
			DrawString("Bank",150);
			DrawString("Date",100);
			DrawString("Amount",100);
			PrintSectionHeading_Epilogue();
		}
		/// <summary>Find the totals for section or group </summary>
		public decimal PrintTotal(bool testtotalbool)
		{
			// true selects the subtotal and false the grand total. Both sums grow only through
			// PrintTotal(decimal).
			if ( testtotalbool == false )
			{
				return ( decAmountTotal);
			}
			return ( decAmountSubTotal);
		}
		/// <summary>Sum an amount </summary>
		public void PrintTotal(decimal decAmount)
		{
			decAmountSubTotal = decAmountSubTotal + decAmount;
			decAmountTotal = decAmountTotal + decAmount;
		}
	}
}
