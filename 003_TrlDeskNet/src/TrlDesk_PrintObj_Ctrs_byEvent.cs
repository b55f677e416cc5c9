/*
 * Writes one section of a contributions-by-event report per Print call, chosen by bodystyle. The
 * caller fills the fields before each call. The header gives the dated title and seven headings,
 * body one contribution row, bodytotal an event subtotal and reporttotal the grand total. The last
 * three all read decAmount, so it must be set to the right value each time. "alternate header" and
 * any unmatched value write nothing.
 */
#region + Using Directives

using System;
using TrlCore;
using ExtDeskNet;


#endregion

namespace TrlDeskNet
{
	/// <summary>
	/// TrlDesk_PrintObj_Ctrs_byEvent inherits from ExtDesk_i_PrintIprintable.  

 	/// This class implements a method called Print that contains logic on how to print the Contributions by Event Report
	/// 	
	/// </summary>
	public class TrlDesk_PrintObj_Ctrs_byEvent : ExtDesk_i_PrintIprintable
	{
		public TrlCore_Context context { get; set; }

		#region ++ CTOR
		
		public TrlDesk_PrintObj_Ctrs_byEvent (TrlCore_Context context)
		{
			this.context = context;
		}
		
		#endregion

		public bool		deposited;
		
		public decimal	decAmount;
		
		public int		intWidth;

		public DateTime	date;
		public DateTime	dtBegin;
		public DateTime	dtEnd;

		public string	bodystyle;
		public string	CheckNumber;
		public string	ColumnData;
		public string	ContributorName;
		public string	election;
		public string	EventName;
		

		/// <summary>
		/// Method Required by PrintIprintable when deriving from iPrintable
		/// </summary>
		public void Print (ExtDesk_i_PrintElement printelement)
		{
			// Exact, case-sensitive match; null or an unlisted value writes nothing.
			switch (bodystyle)
			{
				case "alternate header":
					break;
					
				case "header":
					
					// dtBegin and dtEnd use the current culture's "d" short date pattern.
					printelement.AddText ("Contributions by Event Report - " + dtBegin.ToString("d") + 
					                      " to " + dtEnd.ToString("d"));
					printelement.AddHorizontalRule ();

                    // The widths 190, 165, 80, 75, 90, 90 and 75 are repeated by the body row, so
                    // each value lines up under its heading.
                    printelement.AddColumnText("Event Name", 190);
                    printelement.AddColumnText("Contributor Name", 165);
                    printelement.AddColumnText("Amount", 80);
                    printelement.AddColumnText("Check #", 75);
                    printelement.AddColumnText("Date", 90);
                    printelement.AddColumnText("Cycle", 90);
					printelement.AddColumnText ("Deposited",75);
					
					printelement.AddColumnNewRow	();
					printelement.AddHorizontalRule ();
					break;
					
				case "body":
					
					printelement.AddColumnNewRow ();
					printelement.AddColumnText(EventName, 190);
					printelement.AddColumnText(ContributorName, 165);
					
					printelement.AddColumnDecimal (decAmount, 80);
					printelement.AddColumnText (CheckNumber, 75);
					printelement.AddColumnDate (date, 90);
					// election fills the fifth cell, which is under the "Cycle" heading.
					printelement.AddColumnText (election, 90);
					
					printelement.AddColumnBool (deposited, 75);

					break;
				
				case "bodytotal":
					
					printelement.AddColumnNewRow ();
					// The blank cell of 355 equals the Event Name and Contributor Name widths (190
					// + 165), so the subtotal label and amount begin under Amount.
					printelement.AddColumnText("", 355);
                    // EventName must still name the event just finished, since the label is built
                    // from it, e.g. "X" gives "X Total".
                    printelement.AddColumnText(EventName + " Total", 250);
					
					printelement.AddColumnNewRow ();
					printelement.AddColumnText ("", 355);
					printelement.AddColumnDecimal (decAmount, 80);
					
					printelement.AddColumnNewRow ();
					printelement.AddHorizontalRule ();
					break;
					
				case "reporttotal":
					printelement.AddColumnNewRow();
					
					printelement.AddColumnText("", 355);
					printelement.AddColumnText ("Grand Total", 250);
					
					printelement.AddColumnNewRow ();
					printelement.AddColumnText("", 355);
					
					// decAmount must hold the grand total for this call, because the same field
					// also carries row amounts and subtotals.
					printelement.AddColumnDecimal (decAmount, 80);
					printelement.AddColumnNewRow ();
					printelement.AddHorizontalRule ();
					break;
					
					
			}
			
		}
		
	}
}
