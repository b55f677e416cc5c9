/*
 * Writes one section of a contributor-type summary report per Print call, with bodystyle choosing
 * the section. The caller sets the fields before each call. The header uses dtBegin and dtEnd.
 * Body prints one contributor type with decAmount and numberOfContributions. Bodytotal prints a
 * per-type subtotal from decAmount, and reporttotal prints decAmountTotal. "alternate header" and
 * any unmatched value write nothing.
 */
#region + Using Directives

using System;
using TrlCore;
using ExtDeskNet;

#endregion

namespace TrlDeskNet
{
	public class TrlDesk_PrintObj_Ctrs_byCbtrType_Summary : ExtDesk_i_PrintIprintable
	{
		public TrlCore_Context context { get; set; }

		public TrlDesk_PrintObj_Ctrs_byCbtrType_Summary (TrlCore_Context context)
		{
			this.context = context;
		}
		
		
		/// <summary>
		/// Starts at 0 and is only read by Print, so the caller must set it for each body row.
		/// </summary>
		public int		numberOfContributions = 0;

		public bool		deposited;
		public bool		pymtTypeExists;

		public decimal	decAmount;
		public decimal	decAmountTotal;
		public decimal	decVoterTotal;
		
		public int		intWidth;
		public int		VoterId;

		public System.Collections.ArrayList cbtrArray;

		public DateTime	date;
		public DateTime dtBegin;
		public DateTime dtEnd;

		public string	bodystyle;
		public string	CheckNumber;
		public string	ColumnData;
		public string	ContributorName;
		public string	ContributorType;
		public string	election;	
		
		// -- Implementation NOTE: Definition of method Print and corresponding event ---
		// --------------------------- PrintIprintable Method Required --------
		public void Print (ExtDesk_i_PrintElement printelement)
		{
			// The labels are matched exactly and case-sensitively; null or any other value writes
			// nothing.
			switch (bodystyle)
			{
				// Writes nothing, just as an unmatched value would.
				case "alternate header":
					break;
					
				case "header":
					
					printelement.AddText ("Contributions by Contribution Type Summary - " + dtBegin.ToString("d") + 
					                      " to " + dtEnd.ToString("d"));
					printelement.AddHorizontalRule ();

                    // The heading widths 165, 80 and 130 are repeated by the body row's three
                    // cells, so values line up under their headings.
                    printelement.AddColumnText("Contributor Type", 165);
                    printelement.AddColumnText("Amount", 80);
					printelement.AddColumnText ("Number of Contributions", 130);
					
					printelement.AddColumnNewRow	();
					printelement.AddHorizontalRule ();
					break;
					
					
					
				case "body":
					
					printelement.AddColumnNewRow ();
					printelement.AddColumnText(ContributorType, 165);
										
					printelement.AddColumnDecimal (decAmount, 80);
					// The count is written as a text cell through ToString rather than as a
					// decimal cell, so for example 12 prints as "12".
					printelement.AddColumnText (numberOfContributions.ToString(), 130);

					break;
				
					
				case "bodytotal":

					printelement.AddColumnNewRow ();
					printelement.AddColumnText("", 355);
                    // The label joins ContributorType with " Total", so a type "X" gives "X
                    // Total"; a null type leaves just " Total".
                    printelement.AddColumnText(ContributorType + " Total", 250);
					
					printelement.AddColumnNewRow ();
					printelement.AddColumnText ("", 355);
					printelement.AddColumnDecimal (decAmount, 80);
					
					printelement.AddColumnNewRow ();
					printelement.AddHorizontalRule ();
					break;
					
				case "reporttotal":
					printelement.AddColumnNewRow();
					printelement.AddHorizontalRule();
                    // The blank cell of 165 matches the Contributor Type heading width, which
                    // places "Grand Total" and the amount under the Amount column of width 80.
                    printelement.AddColumnText("", 165);
					printelement.AddColumnText ("Grand Total", 80);
					
					printelement.AddColumnNewRow ();
                    printelement.AddColumnText("", 165);
					// reporttotal reads decAmountTotal rather than decAmount, so the grand total
					// is held apart from the row and per-type amounts that share decAmount.
					printelement.AddColumnDecimal (decAmountTotal, 80);
					printelement.AddColumnNewRow ();
					printelement.AddHorizontalRule ();
					break;
					
					
			}
			
		}

	}
}
