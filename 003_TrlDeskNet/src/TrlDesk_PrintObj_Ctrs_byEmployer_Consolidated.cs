/*
 * Writes one section of an employer-consolidated report per Print call, chosen by bodystyle. Each
 * body row shows an employer, a contributor, an amount and the number of contributions as the text
 * in CtrNumber. Bodytotal prints an employer subtotal, and reporttotal prints the grand total.
 * Both read decAmount, so the caller sets it to the right value before each call. "alternate
 * header" and unmatched values write nothing.
 */
#region + Using Directives

using System;
using TrlCore;
using ExtDeskNet;


#endregion

namespace TrlDeskNet
{
	/// <summary>
	/// TrlDesk_PrintObj_Ctrs_byEmployer_Consolidated inherits from ExtDesk_i_PrintIprintable.  

 	/// This class implements a method called Print that contains logic on how to print the Contributions by Employer Consolidated Report
	/// 	
	/// </summary>
	public class TrlDesk_PrintObj_Ctrs_byEmployer_Consolidated : ExtDesk_i_PrintIprintable
	{
		public TrlCore_Context context { get; set; }

		#region ++ CTOR
		
		public TrlDesk_PrintObj_Ctrs_byEmployer_Consolidated (TrlCore_Context context)
		{
			this.context = context;
		}
		
		#endregion

		public decimal	decAmount;
		
		public DateTime	dtBegin;
		public DateTime	dtEnd;

		public string	bodystyle;
		public string	ContributorName;
		public string	CtrNumber;
		public string	EmployerName;
		
		
		
		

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
					
					printelement.AddText ("Contributions by Employer Consolidated Report - " + dtBegin.ToString("d") + 
					                      " to " + dtEnd.ToString("d"));
					printelement.AddHorizontalRule ();

                    // The widths 190, 165, 80 and 130 are repeated by the body row, so each value
                    // lines up under its heading.
                    printelement.AddColumnText("Employer Name", 190);
                    printelement.AddColumnText("Contributor Name", 165);
                    printelement.AddColumnText("Amount", 80);
					printelement.AddColumnText ("Number of Contribtions", 130);
					
					printelement.AddColumnNewRow	();
					printelement.AddHorizontalRule ();
					break;
					
					
				case "body":
					
					printelement.AddColumnNewRow ();
					printelement.AddColumnText(EmployerName, 190);
					printelement.AddColumnText(ContributorName, 165);
					
					printelement.AddColumnDecimal (decAmount, 80);					
					// CtrNumber is already a string, so the count is printed exactly as the caller
					// formatted it.
					printelement.AddColumnText (CtrNumber, 130);
					
					break;
				
				case "bodytotal":
					
					printelement.AddColumnNewRow ();
					// The blank cell of 355 equals 190 + 165, the first two column widths, so the
					// subtotal starts under Amount.
					printelement.AddColumnText("", 355);
                    // The label comes from EmployerName, which must still name the employer whose
                    // rows were just printed.
                    printelement.AddColumnText(EmployerName + " Total", 250);
					
					printelement.AddColumnNewRow ();
					printelement.AddColumnText ("", 355);
					printelement.AddColumnDecimal (decAmount, 80);
					
					printelement.AddColumnNewRow ();
					printelement.AddHorizontalRule ();
					break;
					
				case "reporttotal":
					printelement.AddColumnNewRow();
					
					// The same 355 indent as bodytotal keeps the grand total aligned with the
					// employer subtotals.
					printelement.AddColumnText("", 355);
					printelement.AddColumnText ("Grand Total", 250);
					
					printelement.AddColumnNewRow ();
					printelement.AddColumnText("", 355);
					
					printelement.AddColumnDecimal (decAmount, 80);
					printelement.AddColumnNewRow ();
					printelement.AddHorizontalRule ();
					break;
					
					
			}
			
		}
		
	}
}
