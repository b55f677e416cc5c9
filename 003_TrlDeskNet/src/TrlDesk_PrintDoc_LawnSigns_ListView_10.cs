/*
 * Prints a fixed-title landscape lawn-sign list as a grid report, with one grid row for each
 * included row of the lawn-sign table taken from the launching list. Launch sets the title, logo
 * and orientation, calls Run, and shows a print preview because Run returns false. Run queues a
 * header grid and ensures eight columns are loaded. For each included row it fills the pending
 * cell list through Add and hands it to a new body grid. AddNote and MeasureString split long text
 * into note print objects of limited width, measured with the parent form's graphics and the print
 * font.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Collections;
using ExtDeskNet;
using ExtCore;
using TrlCore;
namespace TrlDeskNet
{
	/// <summary>	YardSign Report - Listview 10	 </summary>
	public class TrlDesk_PrintDoc_LawnSigns_ListView_10: TrlDesk_PrintDocument 
	{
		public bool Installed;
		public bool newHeader;
		public decimal decContributions;
		public decimal decContributionTotal;
		public decimal decCost;
		public decimal decCostTotal;
		public decimal decInvoiceTotal;
		public decimal decPaymentTotal;		
		ArrayList _dataItemList;
		public ArrayList ArrayChart;
		public Bitmap ChartBmp;
		public DateTime DtInstalled;
		public DateTime DtRequested;
		public string bodyStyle;
		/// <summary>
		/// Assigned by Launch from the launching list; Run dereferences it, so it must be set
		/// before Run.
		/// </summary>
		TrlCore_SqlTable_VoterLawnSign sqllawnsign;
		public new TrlCore_Context context	{ get { return base.context; } }		
		public TrlDesk_PrintDoc_LawnSigns_ListView_10(TrlCore_Context context) : base(context)	{
			ReportId = 53207;
			ReportPreferenceVersion = 1; //	Historical, user specific preferences 
			ProcessPreferences();  //	Get preferences form the data base				
		}
		public void Add(object objWork,int intColWidth)	{
			TrlDesk_Rpts_DataGrid_Item li;
			li = new TrlDesk_Rpts_DataGrid_Item(context,objWork,intColWidth);
			if (_dataItemList == null) _dataItemList = new ArrayList();
			_dataItemList.Add(li);		
		}
		/// <summary>
		/// Newlines become spaces first. On each pass, the candidate segment runs from intStart
		/// through character i. When it measures 725 or wider, the previous, one-character-shorter
		/// segment is queued as a bodynote line, and the next segment restarts at character i. For
		/// example, if "abcd" is the first segment to reach 725, "abc" is queued and scanning
		/// resumes with "d". The last character queues whatever remains. Splits fall at any
		/// character, not only at spaces, and an empty string queues nothing.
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
					// intStart+intEnd-1 is index i, the character that pushed the segment over the
					// limit, so it opens the next line.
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
					// Set to 0 so the increment below leaves it at 1; the loop ends on this pass
					// anyway.
					intEnd = 0;
				}
				intEnd++;	
			}			
		}
		public static void Launch( 	object sender,System.EventArgs	eventargs) {
			TrlDesk_PrintDoc_LawnSigns_ListView_10 frmPrintDoc;
			TrlCore_Context context;
			System.Reflection.Assembly Assy;
			Bitmap bmp;
			context = (TrlCore_Context) sender.GetContext();
			frmPrintDoc = new TrlDesk_PrintDoc_LawnSigns_ListView_10(context);
			Assy = System.Reflection.Assembly.GetCallingAssembly();
			bmp = new Bitmap(TrlDesk_Resource.GetStream(context,"report_logo.tif"));
			frmPrintDoc.ReportBmp = bmp;
			frmPrintDoc.IsReport = true;
			frmPrintDoc.isStaticHeader = true;
			frmPrintDoc.Title = "Lawn Sign List";
			TrlDesk_List_LawnSign  custlist = (TrlDesk_List_LawnSign ) sender;
			ExtDesk_Form parent = custlist.formContainer;
			frmPrintDoc.sqllawnsign = custlist.sqllawnsign;
			frmPrintDoc.DefaultPageSettings.Landscape = true;
			if (frmPrintDoc.Run()) return;
			//  Print Preview
			ExtDesk_Card_PrintPreview ppview = new ExtDesk_Card_PrintPreview(context,parent,"");
			ppview.ctlPrintPreview.Document = frmPrintDoc;
			parent.CallDialogDepending(ppview);
		}
		/// <summary>
		/// Returns the width of the text in PrintFont, measured on the parent form's graphics and
		/// rounded to an int; AddNote compares it with 725.
		/// </summary>
		public int MeasureString(string strText)	{
			Graphics gHold = frmParent.CreateGraphics();
			SizeF sizeHold = gHold.MeasureString(strText,this.PrintFont);
			int intTemp = Convert.ToInt32(sizeHold.Width);			
			return intTemp;
		}
		public override bool Run()	{
			// Run sets the same title as Launch, so a caller that skips Launch still gets it.
			Title="Lawn Sign List";
			int i;
			string stemp;
			TrlDesk_Rpts_DataGrid li = new TrlDesk_Rpts_DataGrid(context);
			li.bodystyle = "header";
			AddPrintObjects(li);					
			sqllawnsign.EnsureDataPresentOpen();
			sqllawnsign.EnsureSelected(sqllawnsign.sqlvoter.LastName);
			sqllawnsign.EnsureSelected(sqllawnsign.sqlvoter.FirstName);
			sqllawnsign.EnsureSelected(sqllawnsign.sqlvoter.MiddleName);
			sqllawnsign.EnsureSelected(sqllawnsign.sqladdress.Street);
			sqllawnsign.EnsureSelected(sqllawnsign.sqladdress.Street2);
			sqllawnsign.EnsureSelected(sqllawnsign.sqladdress.City);
			sqllawnsign.EnsureSelected(sqllawnsign.sqlvoter.PhoneHome);
			sqllawnsign.EnsureSelected(sqllawnsign.sqlsigntype.Description);
			sqllawnsign.EnsureSelected(sqllawnsign.Status);
			sqllawnsign.EnsureSelected(sqllawnsign.Note);
			sqllawnsign.EnsureDataPresentClose();
			// A cancelled fetch returns false, which makes Launch go on to the preview with only
			// the header queued.
			if (sqllawnsign.EnsureDataPresentCancelled) return false;		//	thru the data is view controlled
			for (i=0;i<sqllawnsign.ViewRowCount;i++) {
				sqllawnsign.GetDataThruView(i);
				if (!sqllawnsign.RowIncluded) continue;
				// Eight cells per row, with widths summing to 1015; no sign id, state or zip
				// column is added.
				Add(sqllawnsign.sqlvoter.GetLastFirstMiddle(),120);
				Add(sqllawnsign.sqladdress.Street.Text,180);
				Add(sqllawnsign.sqladdress.Street2.Text,60);
				Add(sqllawnsign.sqladdress.City.Text,100);
				Add(sqllawnsign.sqlvoter.PhoneHome.Text,100);
				Add(sqllawnsign.sqlsigntype.Description.Text,80);
				int intStatus = sqllawnsign.Status.Data;
				stemp = Translate_Status(intStatus);
				Add(stemp,75);
				Add(sqllawnsign.Note.Text,300);
				li = new TrlDesk_Rpts_DataGrid(context);
				li.bodystyle = "body";
				// The grid keeps this list object, so a new list replaces it rather than clearing
				// it, which would empty the queued row.
				li._dataItemList = _dataItemList;
				AddPrintObjects(li);
				//	Clear
				_dataItemList = new ArrayList();
			}	
			return false;
		}
		/// <summary>
		/// Maps status 1 to Requested, 2 to Installed and 3 to Removed; any other code gives an
		/// empty string.
		/// </summary>
		public string Translate_Status(int intStatus)	{
			string stemp = "";
			switch (intStatus) {
				case 1: stemp = "Requested"; break;
				case 2: stemp = "Installed"; break;
				case 3: stemp = "Removed"; break;
				default: stemp = ""; break;
			}
			return stemp;
		}
	}
}
