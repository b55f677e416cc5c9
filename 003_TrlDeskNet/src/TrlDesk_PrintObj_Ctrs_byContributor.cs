/*
 * Writes one section of a per-contributor contributions report per Print call, with bodyStyle
 * choosing the section. "header" prints the amount range and dates, and "contributor" prints a
 * name and address block with column headings. "body" prints one contribution row, "Contributor
 * Footer" prints that contributor's total, and "Report Footer" prints the grand total. Print reads
 * decContribution, decContributorTotal and decGrandTotal and does no summing, so the caller must
 * fill in every total before the matching section is printed.
 */
#region + Using Directives

using System;
using System.Drawing;
using TrlCore;
using ExtDeskNet;

#endregion

namespace TrlDeskNet
{
	public class TrlDesk_PrintObj_Ctrs_byContributor : ExtDesk_i_PrintIprintable
	{
		public TrlCore_Context context { get; set; }
		
		#region ++ CTOR
		
		public TrlDesk_PrintObj_Ctrs_byContributor (TrlCore_Context context)
		{
			this.context = context;
		}
		
		#endregion
		
		#region ++ Local Properties

		public bool		NewHeader;
		
		public decimal	aggregateAmount		= 0;
		public decimal	decContribution 	= 0;
		public decimal	decContributorTotal = 0;
		public decimal	decGrandTotal		= 0;
		public decimal	decInvoiceTotal		= 0;
		public decimal	decReportTotal		= 0;

		public int		ContributorId;

        public Bitmap   ChartBmp            = null;

		public DateTime	dtBegin;
		public DateTime	dtEnd;

		public string		bodyStyle;
		public string		category;
        public string        CityStateZip;
		public string		Company;
		public string 		CompanyName;
		public string		Contributor;
		public string		contributorName;
		public string		Date;
		public string		description;
		public string		strAmountRange;
		public string		strCtrFooter;
        public string        Street;
        public string        Street2;
		public string		type;
		
		#endregion
		
		#region ++ Required Method for PrintIprintable
		
		/// <summary>
		/// Method Required by PrintIprintable when deriving from iPrintable
		/// </summary>
		public void Print (ExtDesk_i_PrintElement printelement)
		{
			// Matching is exact, including capitals and spaces, so "Contributor Footer" and
			// "Report Footer" must be passed with that spelling; any other value, null included,
			// writes nothing.
			switch (bodyStyle)
			{
				case "header":
					// strAmountRange leads the title directly; the dates use the culture's "d"
					// short date pattern.
					printelement.AddText(strAmountRange + " from " + dtBegin.ToString("d") + 
					                     " to " + dtEnd.ToString("d"));
					break;
					
				case "contributor":
					// A rule of height 3 opens each contributor block, and the report footer opens
					// with one too.
					printelement.AddHorizontalRuleHeight(3);
					printelement.AddText (contributorName);
                    printelement.AddText (Street);
                    // Only an exactly empty Street2 skips the second address line; null is not
                    // equal to "" here and is passed on to AddText.
                    if (Street2 != "")
					    printelement.AddText (Street2);
					printelement.AddText (CityStateZip);
					printelement.AddHorizontalRule ();
					// The four heading widths 83, 85, 245 and 150 are repeated by the body row, so
					// each value lines up under its heading.
					printelement.AddColumnText("Contribution",83);
					printelement.AddColumnText("Date",85);
					printelement.AddColumnText("Type",245);
					printelement.AddColumnText("Description",150);
					printelement.AddColumnNewRow ();
					break;
				
				case "body":
					// The date is the preformatted string Date, written as text rather than
					// through AddColumnDate.
					printelement.AddColumnDecimal(decContribution,83);
					printelement.AddColumnText(Date,85);
					printelement.AddColumnText(type,245);
					printelement.AddColumnText(description,150);
					printelement.AddColumnNewRow ();
					// Each body row is followed by its own rule, so rows are separated one by one.
					printelement.AddHorizontalRule ();
					break;
					
				case "Contributor Footer":
					// No space is inserted between strCtrFooter and "from", so a non-empty
					// strCtrFooter must carry its own trailing space; when it is empty the line
					// reads "Total of Contributions from " followed by contributorName.
					printelement.AddColumnText("Total of Contributions " + strCtrFooter + "from " + contributorName, 500);
					printelement.AddColumnNewRow ();
					printelement.AddColumnDecimal(decContributorTotal, 175);
					printelement.AddColumnNewRow ();
					break;
					
				case "Report Footer":
					printelement.AddHorizontalRuleHeight(3);
					printelement.AddColumnNewRow();
					printelement.AddColumnText("Total Contributions for Report", 175);
					printelement.AddColumnNewRow ();
					printelement.AddColumnDecimal(decGrandTotal, 175);
					printelement.AddColumnNewRow();
					break;

			}
		}
		
		#endregion
	}
}
