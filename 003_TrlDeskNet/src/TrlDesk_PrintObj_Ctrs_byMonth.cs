/*
 * Writes one section of a contributions-by-month report per Print call, chosen by bodystyle. The
 * sections are a header with the date range and six headings, and a "bodybytime" banner showing
 * TimeName. The remaining sections are "body" rows for single contributions, a "body_total", and a
 * "footer" labelled "Total Amount". decAmount is shared by body, body_total and footer, so the
 * caller must set it to the row amount or the matching total before each call.
 */
#region + Using Directives

using System;
using TrlCore;
using ExtDeskNet;


#endregion

namespace TrlDeskNet
{
	/// <summary>
	/// TrlDesk_PrintObj_Ctrs_byMonth inherits from ExtDesk_i_PrintIprintable.  

 	/// This class implements a method called Print that contains logic on how to print the Contributions by Month Report
	/// 	
	/// </summary>
	public class TrlDesk_PrintObj_Ctrs_byMonth : ExtDesk_i_PrintIprintable
	{
		public TrlCore_Context context { get; set; }

		#region ++ CTOR
		
		public TrlDesk_PrintObj_Ctrs_byMonth (TrlCore_Context context)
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
		public string	TimeName;
		

		/// <summary>
		/// Method Required by PrintIprintable when deriving from iPrintable
		/// </summary>
		public void Print (ExtDesk_i_PrintElement printelement)
		{
			// Exact, case-sensitive match; null or an unlisted value writes nothing.
			switch (bodystyle)
			{
				case "header":
					
					printelement.AddText ("Contributions Report by Month- " + dtBegin.ToString("d") + 
					                      " to " + dtEnd.ToString("d"));
					printelement.AddHorizontalRule ();
					
                    // The headings are not followed by AddColumnNewRow; each other section opens
                    // with AddColumnNewRow, which starts the row after them.
                    printelement.AddColumnText("Contributor Name", 200);
                    printelement.AddColumnText("Amount", 100);
                    printelement.AddColumnText("Check Number", 100);
                    printelement.AddColumnText("Date", 100);
                    printelement.AddColumnText("Cycle", 100);
					printelement.AddColumnText ("Deposited",100);
					
					break;
					
				case "bodybytime":
					
					printelement.AddColumnNewRow ();
					// The banner puts a rule of height 4 and one of height 1 above TimeName, and
					// another of height 1 below it.
					printelement.AddHorizontalRuleHeight(4);
					printelement.AddHorizontalRuleHeight(1);
					printelement.AddText (TimeName);
					printelement.AddHorizontalRuleHeight(1);

					break;
				
				case "body_total":
					printelement.AddColumnNewRow ();
					// The blank cell of 200 matches the Contributor Name width, so "Total" and the
					// amount fall under Amount (width 100).
					printelement.AddColumnText ("", 200);
					printelement.AddColumnText ("Total", 100);

					printelement.AddColumnNewRow ();
					printelement.AddColumnText ("", 200);
					printelement.AddColumnDecimal (decAmount, 100);
					break;
					
				case "body":
					printelement.AddColumnNewRow ();
					printelement.AddColumnText (ContributorName, 200);
					
					printelement.AddColumnDecimal (decAmount, 100);
					printelement.AddColumnText (checknumber, 100);
					printelement.AddColumnDate (date, 100);
					// election fills the fifth cell, under the "Cycle" heading.
					printelement.AddColumnText (election, 100);
					
					printelement.AddColumnBool (deposited, 75);

					break;
				
					
				case "footer":
					
					printelement.AddColumnNewRow ();
					// The footer repeats the 200-wide indent of body_total, so the overall total
					// lines up with the monthly totals.
					printelement.AddColumnText ("", 200);
					printelement.AddColumnText ("Total Amount", 100);
					
					printelement.AddColumnNewRow ();
					printelement.AddColumnText ("", 200);
					printelement.AddColumnDecimal (decAmount, 100);
					break;
					
			}
			
			
		}
		
	}
}
