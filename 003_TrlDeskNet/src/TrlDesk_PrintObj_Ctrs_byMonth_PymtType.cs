/*
 * Writes one section of a contributions-by-month report that also shows the payment method, one
 * section per Print call, chosen by bodystyle. The sections are a header, a "bodybytime" banner
 * with TimeName, "body" rows, a "body_total" and a "footer". decAmount is shared by body,
 * body_total and footer, so it must be set to the row amount or the matching total before each
 * call.
 */
#region + Using Directives

using System;
using TrlCore;
using ExtDeskNet;


#endregion

namespace TrlDeskNet
{
	/// <summary>
	/// TrlDesk_PrintObj_Ctrs_byMonth_PymtType inherits from ExtDesk_i_PrintIprintable.  

 	/// This class implements a method called Print that contains logic on how to print the Contributions by Month Report with payment methods
	/// 	
	/// </summary>
	public class TrlDesk_PrintObj_Ctrs_byMonth_PymtType : ExtDesk_i_PrintIprintable
	{
		/// <summary>
		/// Print does not read context.
		/// </summary>
		public TrlCore_Context context { get; set; }

		#region ++ CTOR
		
		public TrlDesk_PrintObj_Ctrs_byMonth_PymtType (TrlCore_Context context)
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
		public string	contributionType;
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
					
                    // The seven headings are left without AddColumnNewRow; each other section
                    // opens with AddColumnNewRow, which starts the next row.
                    printelement.AddColumnText("Contributor Name", 200);
                    printelement.AddColumnText("Amount", 100);
                    printelement.AddColumnText("Check Number", 100);
                    printelement.AddColumnText("Date", 100);
					printelement.AddColumnText("Cycle", 100);
					// The "Payment Method" heading of width 115 sits between Cycle and Deposited;
					// the body row puts contributionType in the same place with the same width.
					printelement.AddColumnText ("Payment Method",115);
					printelement.AddColumnText ("Deposited",100);
					
					break;
					
				case "bodybytime":
					
					printelement.AddColumnNewRow ();
					// The banner is framed by rules of height 4 and 1 above TimeName and a rule of
					// height 1 below it.
					printelement.AddHorizontalRuleHeight(4);
					printelement.AddHorizontalRuleHeight(1);
					printelement.AddText (TimeName);
					printelement.AddHorizontalRuleHeight(1);

					break;

				case "body_total":
					printelement.AddColumnNewRow ();
					// The blank cell of 200, the Contributor Name width, puts "Total" and the
					// amount under Amount.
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
					// election fills the fifth cell, under "Cycle", and contributionType the
					// sixth, under "Payment Method".
					printelement.AddColumnText (election, 100);
					printelement.AddColumnText (contributionType, 115);
					
					printelement.AddColumnBool (deposited, 75);

					break;
				
					
				case "footer":
					
					printelement.AddColumnNewRow ();
					// Same 200-wide indent as body_total, so the footer total lines up with the
					// monthly totals.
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
