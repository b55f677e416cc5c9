/*
 * Writes one section of a contributions-by-event report per Print call, chosen by bodystyle. The
 * layout matches the dated event report except that the title has no date range. The header gives
 * seven headings, body one contribution row, bodytotal an event subtotal and reporttotal the grand
 * total, all amounts coming from decAmount. "alternate header" and unmatched values write nothing.
 */
#region + Using Directives

using System;
using TrlCore;
using ExtDeskNet;


#endregion

namespace TrlDeskNet
{
	/// <summary>
	/// TrlDesk_PrintObj_Ctrs_byEvent_One inherits from ExtDesk_i_PrintIprintable.  

 	/// This class implements a method called Print that contains logic on how to print the Contributions by Event Report
	/// 	
	/// </summary>
	public class TrlDesk_PrintObj_Ctrs_byEvent_One : ExtDesk_i_PrintIprintable
	{
		public TrlCore_Context context { get; set; }

		#region ++ CTOR
		
		public TrlDesk_PrintObj_Ctrs_byEvent_One (TrlCore_Context context)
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
			// Exact, case-sensitive match; null or any other value writes nothing.
			switch (bodystyle)
			{
				case "alternate header":
					break;
					
				case "header":
					
					// The title has no date range; Print never reads dtBegin or dtEnd.
					printelement.AddText ("Contributions by Event Report ");
                    printelement.AddHorizontalRule();

                    // The widths 190, 165, 80, 75, 90, 90 and 75 are repeated by the body row, so
                    // each value sits under its heading.
                    printelement.AddColumnText("Event Name", 190);
                    printelement.AddColumnText("Contributor Name", 165);
                    printelement.AddColumnText("Amount", 80);
                    printelement.AddColumnText("Check #", 75);
                    printelement.AddColumnText("Date", 90);
                    printelement.AddColumnText("Cycle", 90);
                    printelement.AddColumnText("Deposited", 75);

                    printelement.AddColumnNewRow();
                    printelement.AddHorizontalRule();
					break;
					
					
				case "body":
					
					printelement.AddColumnNewRow ();
					printelement.AddColumnText(EventName, 190);
					printelement.AddColumnText(ContributorName, 165);
					
					printelement.AddColumnDecimal (decAmount, 80);
					printelement.AddColumnText (CheckNumber, 75);
					printelement.AddColumnDate (date, 90);
					// election fills the fifth cell, under "Cycle".
					printelement.AddColumnText (election, 90);
					
					printelement.AddColumnBool (deposited, 75);

					break;
				
				case "bodytotal":
					
					printelement.AddColumnNewRow ();
					// The blank cell of 355 equals 190 + 165, so the subtotal label and amount
					// start under the Amount column.
					printelement.AddColumnText("", 355);
                    // The label is built from EventName, which must still name the event whose
                    // rows were just printed.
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
					
					// The grand total is read from decAmount, so the caller replaces the last
					// subtotal with it before this call.
					printelement.AddColumnDecimal (decAmount, 80);
					printelement.AddColumnNewRow ();
					printelement.AddHorizontalRule ();
					break;
					
					
			}
			
		}
		
	}
}
