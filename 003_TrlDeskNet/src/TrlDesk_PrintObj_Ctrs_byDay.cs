/*
 * Writes one section of a contributions-by-day report per Print call, chosen by bodystyle. The
 * sections are a header with the date range and headings, and a "bodybytime" banner showing
 * TimeName. The remaining sections are "body" rows for single contributions, a "body_total", and a
 * "footer" labelled "Total Amount". decAmount is shared by body, body_total and footer, so the
 * caller sets it to the row amount or the total before each call.
 */
#region + Using Directives

using System;
using TrlCore;
using ExtDeskNet;


#endregion

namespace TrlDeskNet
{
	/// <summary>
	/// TrlDesk_PrintObj_Ctrs_byDay inherits from ExtDesk_i_PrintIprintable.  

 	/// This class implements a method called Print that contains logic on how to print the Contributions by Day Report
	/// 	
	/// </summary>
	public class TrlDesk_PrintObj_Ctrs_byDay : ExtDesk_i_PrintIprintable
	{
		public TrlCore_Context context { get; set; }

		#region ++ CTOR
		
		public TrlDesk_PrintObj_Ctrs_byDay (TrlCore_Context context)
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
					
					printelement.AddText ("Contributions Report by Day - " + dtBegin.ToString("d") + 
					                      " to " + dtEnd.ToString("d"));
					printelement.AddHorizontalRule ();
					
                    // The six headings are not followed by AddColumnNewRow here; every other
                    // section opens with AddColumnNewRow, which starts the row after them.
                    printelement.AddColumnText("Contributor Name", 200);
                    printelement.AddColumnText("Amount", 100);
                    printelement.AddColumnText("Check Number", 100);
                    printelement.AddColumnText("Date", 100);
                    printelement.AddColumnText("Cycle", 100);
					printelement.AddColumnText ("Deposited",100);
					
					break;
					
				case "bodybytime":
					
					printelement.AddColumnNewRow ();
					// The banner stacks a rule of height 4 and one of height 1 above TimeName,
					// then another of height 1 below it.
					printelement.AddHorizontalRuleHeight(4);
					printelement.AddHorizontalRuleHeight(1);
					printelement.AddText (TimeName);
					printelement.AddHorizontalRuleHeight(1);

					break;
				
				case "body_total":
					printelement.AddColumnNewRow ();
					// A blank cell of 200, the Contributor Name width, places "Total" and
					// decAmount under the Amount heading of width 100.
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
					// election fills the fifth cell, which sits under the "Cycle" heading.
					printelement.AddColumnText (election, 100);
					
					printelement.AddColumnBool (deposited, 75);

					break;
				
					
				case "footer":
					
					printelement.AddColumnNewRow ();
					// The footer uses the same 200-wide indent as body_total, so its label and
					// amount line up with the per-day totals.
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
