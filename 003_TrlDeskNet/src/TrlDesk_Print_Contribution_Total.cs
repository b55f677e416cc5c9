/*
 * Prints one line per contributor with the sum of their contributions, followed by a grand total.
 * GetParameters loads committee 1 contributions joined to voters and sorted by name and contact.
 * PrintContent walks those rows, adds each amount through PrintTotal(decimal), and prints a
 * subtotal line each time the contact id changes. The two PrintTotal overloads share the subtotal
 * and grand-total fields.
 */
using System;
using System.Data;
using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
	/// <summary>Print Contribution totals</summary>
	public class TrlDesk_Print_Contribution_Total:TrlDesk_Print
	{
		public TrlCore_SqlTable_Contribution	sqlcontribution;
		public TrlCore_SqlTable_Voter	sqlvoter;
		private decimal	decAmountSubTotal = decimal.Zero;
		private decimal	decAmountTotal = decimal.Zero;
		/// <summary>
		/// Contact id of the group being summed. A value of 0 means no row has been processed yet.
		/// </summary>
		private int	intvoterlast = 0;
		string	strName = "";
		
		/// <summary>Create new object </summary>
		public TrlDesk_Print_Contribution_Total(TrlCore_Context context,
			string strWhere,DateTime datetimeStart,DateTime datetimeStop): base(context)
		{
			sqlcontribution = new TrlCore_SqlTable_Contribution(context);
			sqlvoter = new TrlCore_SqlTable_Voter(context);
			sqlcontribution.strWhere = strWhere;
			ReportTitle = "Contributors' Totals for " + datetimeStart.ToString("d")
				+ " to " + datetimeStop.ToString("d");
		}
		
		/// <summary>Get the various mode parameters </summary>
		public override void GetParameters ()
		{
			// Contributions are joined to voters where CL010595 equals the voter's contact id.
			sqlcontribution.Join(sqlvoter,"CL010595",sqlvoter.ContactId.SqlColName);
			sqlvoter.JoinOuter_HomeAddress();
			sqlcontribution.SelectColumn(  10562 );
			sqlcontribution.SelectColumn( sqlvoter.FirstName );
			sqlcontribution.SelectColumn( sqlvoter.LastName );
			sqlcontribution.SelectColumn( 10557 );
			sqlcontribution.SelectColumn( 10559 );
			sqlcontribution.SelectColumn( 10568 );
			sqlcontribution.SelectColumn( sqlvoter.ContactId );
			sqlcontribution.SelectColumn( 10595 );
			sqlcontribution.SelectColumn( 10572 );
			sqlcontribution.SelectColumn( sqlvoter.sqladdressHome.Street );
			sqlcontribution.SelectColumn( sqlvoter.sqladdressHome.Street2 );
			sqlcontribution.SelectColumn( sqlvoter.sqladdressHome.City );
			sqlcontribution.SelectColumn( sqlvoter.sqladdressHome.State );
			sqlcontribution.SelectColumn( 10576 );
			sqlcontribution.SelectColumn( 42407 );
			sqlcontribution.AltWhere( sqlcontribution.CommitteeId,"=",1);
			// Ordering by last name, first name and then CL010595 keeps each contact's rows
			// together, which the change test in PrintContent depends on.
			sqlcontribution.strOrder = 
				sqlvoter.LastName.SqlColName + "," + 
				sqlvoter.FirstName.SqlColName + ",CL010595,CL010572,CL010568";
			sqlcontribution.SqlLoad();
		}
		/// <summary>Print each line of the report </summary>
		public override void PrintContent ()
		{
			int	n;
			int	i;
			for ( n = 0 ; n < sqlcontribution.dtable.Rows.Count ; n++ )
			{
				i = sqlcontribution.GetData(n);
				if ( i != 0 )
					continue;
				if ( !sqlcontribution.RowIncluded )
					continue;
				NewPage(50);
				if ( intvoterlast == 0 )
					intvoterlast = sqlcontribution.ContactId.Data;
				// On a contact change, the previous row is reloaded so the subtotal line shows the
				// prior contributor's name and memo. The subtotal is then cleared and the current
				// row reloaded, and its amount starts the new sum. Example: amounts A 10, A 5, B
				// 20 print A 15 here, then B 20 and a Total of 35 at the end.
				if ( intvoterlast != sqlcontribution.ContactId.Data )
				{
					if ( n == 0 )
						n++;
					sqlcontribution.GetData(n-1);
					PrintContent_Row();
					decAmountSubTotal = decimal.Zero;
					sqlcontribution.GetData(n);
					intvoterlast = sqlcontribution.ContactId.Data;
					PrintTotal(sqlcontribution.Amount.Data);
					y = y + 20;
				}
				else
					PrintTotal(sqlcontribution.Amount.Data);
			}
			// The last group never meets a contact change, so its subtotal is printed after the
			// loop.
			PrintContent_Row();
			decAmountSubTotal = decimal.Zero;
			// An empty line separates the contributor lines from the grand-total line.
			OpenLine();
			CloseLine();
			OpenLine();
			DrawString("",160);
			DrawString("",100);
			DrawString("Total",100);
			DrawDecimal(decAmountTotal,100,true);
			CloseLine();
		}
		/// <summary>Print the subtotal row of a voter </summary>
		private void PrintContent_Row ()
		{
			OpenLine();
			strName = sqlvoter.FirstName.Text + " " + sqlvoter.LastName.Text;
			DrawString(strName,160);
			x = 160;
			// PrintTotal(true) returns the current contributor's subtotal.
			DrawDecimal(PrintTotal(true),100);
			DrawString(sqlcontribution.MemoText.Text,200);
			CloseLine();
		}
		/// <summary>Print the heading </summary>
		public override void PrintSectionHeading ()
		{
			PrintSectionHeading_Prologue();
			DrawString("Name",false);
			DrawString("",150);
			DrawString("Amount",90);
			DrawString("Memo",200);
			PrintSectionHeading_Epilogue();
		}
		/// <summary>Find the totals for section or group </summary>
		public decimal PrintTotal(bool testtotalbool)
		{
			// true selects the current contributor's subtotal, and false selects the grand total.
			if ( testtotalbool == false )
			{
				return ( decAmountTotal);
			}
			return ( decAmountSubTotal);
		}
		/// <summary>Sum an amount </summary>
		public void PrintTotal(decimal decAmount)
		{
			// Every amount goes into both sums; only the subtotal is cleared between contributors.
			decAmountSubTotal = decAmountSubTotal + decAmount;
			decAmountTotal = decAmountTotal + decAmount;
		}
	}
}
