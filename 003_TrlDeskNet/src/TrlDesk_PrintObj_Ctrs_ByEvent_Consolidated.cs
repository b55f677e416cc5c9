/*
 * Writes one section of a contributions-by-event report each time Print is called. The caller
 * fills the public fields and sets bodystyle to "header", "body" or "reporttotal". Print then
 * turns those values into text, column cells and horizontal rules on the given print element. The
 * header writes the title with the date range and the column headings, body writes one event name
 * with its amount, and reporttotal writes the grand total from decAmount.
 */
#region + Using Directives

using System;
using TrlCore;
using ExtDeskNet;


#endregion

namespace TrlDeskNet
{
	public class TrlDesk_PrintObj_Ctrs_ByEvent_Consolidated : ExtDesk_i_PrintIprintable
	{        
		public TrlCore_Context context { get; set; }

		#region ++ CTOR
		
		public TrlDesk_PrintObj_Ctrs_ByEvent_Consolidated (TrlCore_Context context)
		{
			this.context = context;
		}
		
		#endregion

		/// <summary>
		/// Print does not read this field; the switch below reads only bodystyle, dtBegin, dtEnd,
		/// EventName and decAmount.
		/// </summary>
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
			// The match is exact and case-sensitive; a null or unlisted bodystyle matches no case,
			// and Print returns without writing anything.
			switch (bodystyle)
			{					
				case "header":
					
					// The dates use the "d" short date pattern of the current culture, so the
					// title's date format follows the machine's regional settings.
					printelement.AddText ("Contributions by Event Report - " + dtBegin.ToString("d") + 
					                      " to " + dtEnd.ToString("d"));
					printelement.AddHorizontalRule ();

                    printelement.AddColumnText("Event Name", 190);
					printelement.AddColumnText ("Contribution Total", 150);
					printelement.AddColumnNewRow	();
					printelement.AddHorizontalRule ();
					break;
					
				case "body":
					printelement.AddColumnText(EventName, 190);				
					printelement.AddColumnDecimal (decAmount, 120);					
					printelement.AddColumnNewRow ();
					break;
				
				
					
				case "reporttotal":
					// Both reporttotal rows begin with the same blank cell of width 355, so the
					// "Grand Total" label and the amount below it start at the same indent.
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
