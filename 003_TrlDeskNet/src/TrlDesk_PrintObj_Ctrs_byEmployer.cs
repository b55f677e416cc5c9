/*
 * Writes one section of a contributions-by-employer report per Print call, with bodystyle choosing
 * it. The caller sets the fields and then calls Print. The header gives the title, date range and
 * seven column headings, and body gives one contribution row. Bodytotal gives an employer subtotal
 * and reporttotal the grand total. decAmount carries the row amount, the subtotal or the grand
 * total depending on the section, so it must be reset before each call. "alternate header" and
 * unmatched values write nothing.
 */
#region + Using Directives

using System;
using TrlCore;
using ExtDeskNet;


#endregion

namespace TrlDeskNet
{
	/// <summary>
	/// TrlDesk_PrintObj_Ctrs_byEmployer inherits from ExtDesk_i_PrintIprintable.  

 	/// This class implements a method called Print that contains logic on how to print the Contributions by Employer Report
	/// 	
	/// </summary>
	public class TrlDesk_PrintObj_Ctrs_byEmployer : ExtDesk_i_PrintIprintable
	{
		public TrlCore_Context context { get; set; }

		#region ++ CTOR
		
		public TrlDesk_PrintObj_Ctrs_byEmployer (TrlCore_Context context)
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
		public string	EmployerName;
		
		
		

		/// <summary>
		/// Method Required by PrintIprintable when deriving from iPrintable
		/// </summary>
		public void Print (ExtDesk_i_PrintElement printelement)
		{
			// Exact, case-sensitive match; null or any other value falls through with no output.
			switch (bodystyle)
			{
				case "alternate header":
					break;
					
				case "header":
					
					// The dates use the current culture's "d" short date pattern.
					printelement.AddText ("Contributions by Employer Report - " + dtBegin.ToString("d") + 
					                      " to " + dtEnd.ToString("d"));
					printelement.AddHorizontalRule ();

                    // The widths 190, 165, 80, 75, 90, 90 and 75 are used again, one for one, by
                    // the body row's cells, so each value sits under its heading.
                    printelement.AddColumnText("Employer Name", 190);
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
					printelement.AddColumnText(EmployerName, 190);
					printelement.AddColumnText(ContributorName, 165);
					
					printelement.AddColumnDecimal (decAmount, 80);
					printelement.AddColumnText (CheckNumber, 75);
					printelement.AddColumnDate (date, 90);
					// election fills the fifth cell, under the "Cycle" heading.
					printelement.AddColumnText (election, 90);
					
					printelement.AddColumnBool (deposited, 75);

					break;
				
				case "bodytotal":
					
					printelement.AddColumnNewRow ();
					// The blank cell of 355 equals the Employer Name and Contributor Name widths
					// (190 + 165), so the subtotal label and amount start under the Amount column.
					printelement.AddColumnText("", 355);
                    // EmployerName must still hold the group just finished when this is printed,
                    // since the label is built from it, e.g. "X" gives "X Total".
                    printelement.AddColumnText(EmployerName + " Total", 250);
					
					printelement.AddColumnNewRow ();
					printelement.AddColumnText ("", 355);
					printelement.AddColumnDecimal (decAmount, 80);
					
					printelement.AddColumnNewRow ();
					printelement.AddHorizontalRule ();
					break;
					
				// decAmount must hold the grand total here, because the same field also carries
				// row amounts and subtotals.
				case "reporttotal":
					printelement.AddColumnNewRow();
					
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
