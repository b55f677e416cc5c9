/*
 * Writes one section of a contributions-by-occupation report per Print call, chosen by bodystyle.
 * The caller fills the fields before each call. The header gives the dated title and seven
 * headings, body one contribution row, bodytotal an occupation subtotal and reporttotal the grand
 * total. All the amounts come from decAmount, so it must hold the right value for each section.
 * Unmatched values write nothing.
 */
#region + Using Directives

using System;
using TrlCore;
using ExtDeskNet;


#endregion

namespace TrlDeskNet
{
	/// <summary>
	/// TrlDesk_PrintObj_Ctrs_byOccupation inherits from ExtDesk_i_PrintIprintable.  

 	/// This class implements a method called Print that contains logic on how to print the Contributions by Occupation Report
	/// 	
	/// </summary>
	public class TrlDesk_PrintObj_Ctrs_byOccupation : ExtDesk_i_PrintIprintable
	{
		public TrlCore_Context context { get; set; }

		#region ++ CTOR
		
		public TrlDesk_PrintObj_Ctrs_byOccupation (TrlCore_Context context)
		{
			this.context = context;
		}
		
		#endregion

		public bool		deposited;
		
		public decimal	decAmount;
		
		public int		Id;

		public DateTime	date;
		public DateTime	dtBegin;
		public DateTime	dtEnd;

		public string	bodystyle;
		public string	checknumber;
		public string	ContributorName;
		public string	election;
		public string	Occupation;
		
		
		

		/// <summary>
		/// Method Required by PrintIprintable when deriving from iPrintable
		/// </summary>
		public void Print (ExtDesk_i_PrintElement printelement)
		{
			// Exact, case-sensitive match; null or any other value writes nothing.
			switch (bodystyle)
			{
				case "header":
					
					// dtBegin and dtEnd use the current culture's "d" short date pattern.
					printelement.AddText ("Contributions by Occupation Report - " + 
					                      dtBegin.ToString("d") + 
					                      " to " + 
					                      dtEnd.ToString("d"));
					printelement.AddHorizontalRule ();

                    // The widths 180, 165, 80, 75, 90, 90 and 75 are repeated by the body row, so
                    // each value lines up under its heading.
                    printelement.AddColumnText("Occupation", 180);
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
					printelement.AddColumnText(Occupation, 180);
					printelement.AddColumnText(ContributorName, 165);
					
					printelement.AddColumnDecimal (decAmount, 80);
					printelement.AddColumnText (checknumber, 75);
					printelement.AddColumnDate (date, 90);
					// election fills the fifth cell, which sits under "Cycle".
					printelement.AddColumnText (election, 90);
					
					printelement.AddColumnBool (deposited, 75);

					break;
				
				case "bodytotal":
					
					printelement.AddColumnNewRow ();
					// The blank cell of 345 equals the Occupation and Contributor Name widths (180
					// + 165), so the subtotal label and amount start under Amount.
					printelement.AddColumnText("", 345);
                    // Occupation must still name the group just finished, since the label is built
                    // from it, e.g. "X" gives "X Total".
                    printelement.AddColumnText(Occupation + " Total", 250);
					
					printelement.AddColumnNewRow ();
					printelement.AddColumnText ("", 345);
					printelement.AddColumnDecimal (decAmount, 80);
					
					printelement.AddColumnNewRow ();
					printelement.AddHorizontalRule ();
					break;
					
				case "reporttotal":
					printelement.AddColumnNewRow();
					
					// The same 345 indent places "Grand Total" (width 80) and the amount under the
					// Amount column.
					printelement.AddColumnText("", 345);
					printelement.AddColumnText ("Grand Total", 80);
					
					printelement.AddColumnNewRow ();
					printelement.AddColumnText("", 345);
					
					// decAmount must hold the grand total for this call, since the same field also
					// carries row amounts and subtotals.
					printelement.AddColumnDecimal (decAmount, 80);
					printelement.AddColumnNewRow ();
					printelement.AddHorizontalRule ();
					break;
					
					
			}
			
		}
		
	}
}
