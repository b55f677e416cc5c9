/*
 * Writes one section of an employer summary report per Print call, chosen by bodystyle. The word
 * used for "employer" in the title and the first heading comes from a label in context, not a
 * fixed string. Body prints one employer with its amount and contribution count, and bodytotal and
 * reporttotal print totals from decAmount. "alternate header" and unmatched values print nothing.
 */
#region + Using Directives

using System;
using TrlCore;
using ExtDeskNet;


#endregion

namespace TrlDeskNet
{
	public class TrlDesk_PrintObj_Ctrs_byEmployer_Summary : ExtDesk_i_PrintIprintable
	{
		public TrlCore_Context context { get; set; }

		#region ++ CTOR
		
		public TrlDesk_PrintObj_Ctrs_byEmployer_Summary (TrlCore_Context context)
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
			// The label is read before the switch, so context, globalLabel and Voter_Employer must
			// be set for every call, even "alternate header" or an unmatched style.
			var employer = context.globalLabel.Voter_Employer.Label;
			
			switch (bodystyle)
			{
				case "alternate header":
					break;
					
				case "header":
					
					printelement.AddText ("Contributions by " + employer + " Summary Report - " + dtBegin.ToString("d") + 
					                      " to " + dtEnd.ToString("d"));
					printelement.AddHorizontalRule ();

                    // The heading keeps at most the first 8 characters of the label: a
                    // 12-character label prints its first 8 followed by " Name", and a shorter one
                    // is kept whole. A null label throws at Length.
                    printelement.AddColumnText(employer.Substring(0, Math.Min(8, employer.Length)) + " Name", 190);
					printelement.AddColumnText ("Amount", 80);
					printelement.AddColumnText ("Number of Contribtions", 130);
					
					printelement.AddColumnNewRow	();
					printelement.AddHorizontalRule ();
					break;
					
					
				case "body":
					
					printelement.AddColumnNewRow ();
					printelement.AddColumnText(EmployerName, 190);
										
					printelement.AddColumnDecimal (decAmount, 80);					
					// CtrNumber is printed as given, under the contributions-count heading of
					// width 130.
					printelement.AddColumnText (CtrNumber, 130);
					
					break;
				
				case "bodytotal":
					
					printelement.AddColumnNewRow ();
					// The blank cell here is 355 wide, not the 190 used by reporttotal.
					printelement.AddColumnText("", 355);
                    printelement.AddColumnText(EmployerName + " Total", 250);
					
					printelement.AddColumnNewRow ();
					printelement.AddColumnText ("", 355);
					printelement.AddColumnDecimal (decAmount, 80);
					
					printelement.AddColumnNewRow ();
					printelement.AddHorizontalRule ();
					break;
					
				case "reporttotal":
					printelement.AddColumnNewRow();
					printelement.AddHorizontalRule();
					
					// The blank cell of 190 matches the name column, so "Grand Total" and the
					// amount sit under the Amount column of width 80.
					printelement.AddColumnText("", 190);
					printelement.AddColumnText ("Grand Total", 250);
					
					printelement.AddColumnNewRow ();
					printelement.AddColumnText("", 190);
					
					printelement.AddColumnDecimal (decAmount, 80);
					printelement.AddColumnNewRow ();
					printelement.AddHorizontalRule ();
					break;
					
					
			}
			
		}
		
	}
}
