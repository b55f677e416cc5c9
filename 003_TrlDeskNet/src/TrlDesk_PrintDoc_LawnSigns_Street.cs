/*
 * Prints lawn signs grouped by requesting voter, each sign as a name-and-address print object
 * followed by its note, split into lines of limited width. Launch only builds the document and
 * passes it, with the sender, to the base class Launch. Run takes its lawn-sign table from a
 * report data card prepared by Rpt_LawnSigns_byStreet and ensures the address, request, status,
 * note and voter name columns are loaded. It then walks the table rows, with an inner loop over
 * consecutive rows that share a VoterId. MeasureString dereferences frmParent and PrintFont, so
 * AddNote needs both to be set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using ExtDeskNet;
using ExtCore;
using TrlCore;
using System.Collections;
using System.Data;
namespace TrlDeskNet
{
	/// <summary>	YardSign Report - Listview 	 </summary>
	public class TrlDesk_PrintDoc_LawnSigns_Street: TrlDesk_PrintDocument 	{
		public bool Installed;
		public bool newHeader;
		public decimal decContributions	{ get; set; }
		public decimal decContributionTotal { get; set; }
		public decimal decCost { get; set; }
		public decimal decCostTotal { get; set; }
		public decimal decInvoiceTotal { get; set; }
		public decimal decPaymentTotal { get; set; }
		public ArrayList ArrayChart;
		public Bitmap ChartBmp;
		public DateTime DtInstalled;
		public DateTime DtRequested;
		public string bodyStyle;
		public new TrlCore_Context context {	get { return base.context; } }		
		public TrlDesk_PrintDoc_LawnSigns_Street(TrlCore_Context context) : base(context)	{
			ReportId = 53208;
			ReportPreferenceVersion = 1; //	Historical, user specific preferences 
			ProcessPreferences();  //	Get preferences form the data base
		}
		/// <summary>
		/// Newlines become spaces first, and segments grow one character at a time from intStart
		/// through i. Once adding character i makes the segment measure 725 or more, the segment
		/// before it is queued as a bodynote line, and the next line starts at i. The final
		/// character flushes the remaining segment, so a short note that never reaches 725 is
		/// queued as one line.
		/// </summary>
		public void AddNote(string strTemp)	{

			TrlDesk_PrintObj_LawnSigns lc;
			lc = new TrlDesk_PrintObj_LawnSigns(context);
			strTemp = strTemp.Replace('\n',' ');
			int intStart = 0;
			int intEnd = 1;
			string stemp = "";
			string stemp_prev = "";				  
			for (int i=0;i<strTemp.Length;i++)	{
				stemp_prev = stemp;
				stemp = strTemp.Substring(intStart,intEnd);					 
				if (MeasureString(stemp)>=725)	{

					lc = new TrlDesk_PrintObj_LawnSigns(context);
					lc.bodyStyle = "bodynote";
					lc.note = stemp_prev;
					AddPrintObjects(lc);
					stemp_prev = "";
					// This equals i, the character that crossed the limit, so that character
					// begins the next line.
					intStart = intStart+intEnd-1;
					intEnd = 1;
					stemp = strTemp.Substring(intStart,intEnd);
				}
				if (i+1==strTemp.Length) {

					lc = new TrlDesk_PrintObj_LawnSigns(context);
					lc.bodyStyle = "bodynote";
					lc.note = stemp;
					AddPrintObjects(lc);		
		 
					stemp = "";
					stemp_prev = ""; 
					intEnd = 0;
				}
				intEnd++;	
			}			
		}
		/// <summary>
		/// The sender must supply a context; everything else about launching is handled by
		/// TrlDesk_PrintDocument.Launch.
		/// </summary>
		public static void Launch( 	object sender,System.EventArgs	eventargs) {
			TrlCore_Context context;
			context = (TrlCore_Context) sender.GetContext();

			var frmPrintDoc = new TrlDesk_PrintDoc_LawnSigns_Street(context);

			TrlDesk_PrintDocument.Launch(sender,frmPrintDoc);

		}
		public int MeasureString(string strText)	{
			Graphics gHold = frmParent.CreateGraphics();
			SizeF sizeHold = gHold.MeasureString(strText,this.PrintFont);
			int intTemp = Convert.ToInt32(sizeHold.Width);			
			return intTemp;
		}
		public override bool Run()	{
			Title="Lawn Sign List";
			int intVoterId = 0;			
			string stemp;
			// The rows come from the report card's own lawn-sign table after
			// Rpt_LawnSigns_byStreet, not from a field of this document.
			TrlDesk_Card_Reports_Data cdreport = new TrlDesk_Card_Reports_Data(context);
			cdreport.Rpt_LawnSigns_byStreet();
			TrlDesk_PrintObj_LawnSigns li = new TrlDesk_PrintObj_LawnSigns(context);
			cdreport.sqllawnsign.EnsureDataPresentOpen();
			cdreport.sqllawnsign.EnsureSelected(cdreport.sqllawnsign.sqladdress.Street);
			cdreport.sqllawnsign.EnsureSelected(cdreport.sqllawnsign.sqladdress.Street2);
			cdreport.sqllawnsign.EnsureSelected(cdreport.sqllawnsign.sqladdress.City);
			cdreport.sqllawnsign.EnsureSelected(cdreport.sqllawnsign.sqladdress.State);
			cdreport.sqllawnsign.EnsureSelected(cdreport.sqllawnsign.sqladdress.ZipCode);

			////request and status
			cdreport.sqllawnsign.EnsureSelected(cdreport.sqllawnsign.DateRequested);
			cdreport.sqllawnsign.EnsureSelected(cdreport.sqllawnsign.Status);
			cdreport.sqllawnsign.EnsureSelected(cdreport.sqllawnsign.Note);

			////requestor

			cdreport.sqllawnsign.EnsureSelected(cdreport.sqlvoter.PhoneHome);
			cdreport.sqllawnsign.EnsureSelected(cdreport.sqlvoter.Title);
			cdreport.sqllawnsign.EnsureSelected(cdreport.sqlvoter.FirstName);
			cdreport.sqllawnsign.EnsureSelected(cdreport.sqlvoter.MiddleName);
			cdreport.sqllawnsign.EnsureSelected(cdreport.sqlvoter.LastName);
			cdreport.sqllawnsign.EnsureSelected(cdreport.sqlvoter.Suffix);
			cdreport.sqllawnsign.EnsureDataPresentClose();
			if (cdreport.sqllawnsign.EnsureDataPresentCancelled) return false;				
			// i advances only inside the body: an excluded row increments it at once, and each
			// printed row increments it before the next row is loaded.
			for (int i=0;i<cdreport.sqllawnsign.dtable.Rows.Count;) {					
				cdreport.sqllawnsign.GetData(i);
				if (!cdreport.sqllawnsign.RowIncluded) { i++; continue; }
				intVoterId = cdreport.sqllawnsign.VoterId.Data;
				// Consecutive rows with the same VoterId print as one run. When the next row
				// belongs to another voter, the inner loop stops with i already on that row, and
				// the outer loop loads it again to start a new run. For example, VoterIds 7, 7, 9
				// print rows 0 and 1 in the first run and row 2 in the second.
				while (intVoterId==cdreport.sqllawnsign.VoterId.Data)	{
					li = new TrlDesk_PrintObj_LawnSigns(context);
					li.bodyStyle = "bodynameandaddress";					
					// The sponsor joins the non-blank title, first, middle and last names, each
					// followed by a space, and then the suffix; for example, "T", "F", "", "L",
					// "S" gives "T F L S".
					if (cdreport.sqlvoter.Title.Text.Trim()!="")  li.sponser = cdreport.sqlvoter.Title.Text + " ";
					if (cdreport.sqlvoter.FirstName.Text.Trim()!="") li.sponser = li.sponser + cdreport.sqlvoter.FirstName.Text + " ";
					if (cdreport.sqlvoter.MiddleName.Text.Trim()!="") li.sponser = li.sponser + cdreport.sqlvoter.MiddleName.Text + " ";
					if (cdreport.sqlvoter.LastName.Text.Trim()!="") li.sponser = li.sponser + cdreport.sqlvoter.LastName.Text + " ";	
					if (cdreport.sqlvoter.Suffix.Text.Trim()!="") li.sponser += cdreport.sqlvoter.Suffix.Text;
					// locationname uses the last-first-middle form from the lawn-sign table's
					// voter, separate from the sponsor built from cdreport.sqlvoter.
					li.locationname = cdreport.sqllawnsign.sqlvoter.GetLastFirstMiddle();

					li.DtRequested = cdreport.sqllawnsign.DateRequested.Data;
					li.Status = cdreport.sqllawnsign.Status.Data;

					//// address
					li.address = cdreport.sqllawnsign.sqladdress.Street.Text;
					li.Address2 = cdreport.sqllawnsign.sqladdress.Street2.Text;
					li.city = cdreport.sqllawnsign.sqladdress.City.Text;
					li.state = cdreport.sqllawnsign.sqladdress.State.Text;
					li.zip = cdreport.sqllawnsign.sqladdress.ZipCode.Text;
					 
					AddPrintObjects(li);
					// A sign's trimmed note follows its address object, but only when the note is
					// non-empty.
					stemp = cdreport.sqllawnsign.Note.Text.Trim();
					if (stemp.Length>0) AddNote(stemp);					
					i++;
					// At the last row the break ends the inner loop, and the outer condition then
					// ends the walk because i equals the row count.
					if (i<cdreport.sqllawnsign.dtable.Rows.Count) cdreport.sqllawnsign.GetData(i); else break;
				}					
			}	
			return false;
		}
	}
}
