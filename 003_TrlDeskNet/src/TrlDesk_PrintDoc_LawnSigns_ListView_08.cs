/*
 * Prints a landscape lawn-sign list as a grid report, with one grid row for each included row of
 * the lawn-sign table that belongs to the list that launched it. Launch builds the document from
 * that list and asks for a title and a grid-line choice in a modal card. It then calls Run and
 * shows a print preview when Run returns false. Run queues a header grid and ensures the needed
 * columns are loaded. For each included row it fills the pending cell list through Add, then hands
 * that list to a new body grid.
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
	/// <summary>	YardSign Report - Listview 8	 </summary>
	public class TrlDesk_PrintDoc_LawnSigns_ListView_08: TrlDesk_PrintDocument 	{
		public bool Installed;
		public bool newHeader;
		public bool PrintGridLines;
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
		/// <summary>
		/// Launch copies this from the launching list, and Run dereferences it without a check, so
		/// it must be set before Run.
		/// </summary>
		TrlCore_SqlTable_VoterLawnSign sqllawnsign;
		public new TrlCore_Context context	{ get { return base.context; } }		
		public TrlDesk_PrintDoc_LawnSigns_ListView_08(TrlCore_Context context) : base(context)	{
			ReportId = 53206;
			ReportPreferenceVersion = 1; //	Historical, user specific preferences 
			ProcessPreferences();  //	Get preferences form the data base				
		}
		/// <summary>
		/// Wraps one value and its column width as a grid cell and appends it to the pending list,
		/// creating the list on first use; Run gives the whole list to one body row.
		/// </summary>
		public void Add(object objWork,int intColWidth)	{
			TrlDesk_Rpts_DataGrid_Item li;
			li = new TrlDesk_Rpts_DataGrid_Item(context,objWork,intColWidth);
			if (_dataItemList == null) _dataItemList = new ArrayList();
			_dataItemList.Add(li);		
		}
		public static void Launch( 	object sender,System.EventArgs	eventargs) {
			TrlDesk_PrintDoc_LawnSigns_ListView_08 frmPrintDoc;
			TrlCore_Context context;
			System.Reflection.Assembly Assy;			
			Bitmap bmp;			
			context = (TrlCore_Context) sender.GetContext();
			frmPrintDoc = new TrlDesk_PrintDoc_LawnSigns_ListView_08(context);			
			Assy = System.Reflection.Assembly.GetCallingAssembly();		
			bmp = new Bitmap(TrlDesk_Resource.GetStream(context,"report_logo.tif"));
			frmPrintDoc.ReportBmp = bmp;
			frmPrintDoc.IsReport = true;
			frmPrintDoc.isStaticHeader = true;
			// The sender must be a TrlDesk_List_LawnSign and must also supply the context above.
			TrlDesk_List_LawnSign  custlist = (TrlDesk_List_LawnSign ) sender;
			ExtDesk_Form parent = custlist.formContainer;
			frmPrintDoc.sqllawnsign = custlist.sqllawnsign;
			TrlDesk_Compact_Print_LawnSign  card = new TrlDesk_Compact_Print_LawnSign(context,parent);
			card.LaunchAsModalDialog();
			// Cancel leaves without printing; the finally block still frees the card on that early
			// return.
			try	{
				if (card.DialogResult==DialogResult.Cancel)
					return;			
				frmPrintDoc.Title = card.ctlTitle.Text;				
				frmPrintDoc.PrintGridLines = card.ctlPrintGridLines.Checked;
			}
			finally {
				card.FreeResources();
			}
			frmPrintDoc.DefaultPageSettings.Landscape = true;
			// A true result ends here; this Run returns false on every path, including a cancelled
			// fetch, so the preview follows.
			if (frmPrintDoc.Run()) return;
			//  Print Preview
			ExtDesk_Card_PrintPreview ppview = new ExtDesk_Card_PrintPreview(context,parent,"");
			ppview.ctlPrintPreview.Document = frmPrintDoc;
			parent.CallDialogDepending(ppview);
		}
		public override bool Run()	{
			int i;
			string stemp;
			TrlDesk_Rpts_DataGrid li;
			// The first grid is queued with no cells and the header style, ahead of every body
			// row.
			li = new TrlDesk_Rpts_DataGrid(context);
			li.bodystyle = "header01";
			li.flgPrintGridLines = PrintGridLines;
			AddPrintObjects(li);					
			// Columns are requested between Open and Close; if that step is cancelled, only the
			// header has been queued.
			sqllawnsign.EnsureDataPresentOpen();
			sqllawnsign.EnsureSelected(sqllawnsign.SignId);
			sqllawnsign.EnsureSelected(sqllawnsign.sqlvoter.LastName);
			sqllawnsign.EnsureSelected(sqllawnsign.sqlvoter.FirstName);
			sqllawnsign.EnsureSelected(sqllawnsign.sqlvoter.MiddleName);
			sqllawnsign.EnsureSelected(sqllawnsign.sqladdress.Street);
			sqllawnsign.EnsureSelected(sqllawnsign.sqladdress.Street2);
			sqllawnsign.EnsureSelected(sqllawnsign.sqladdress.City);
			sqllawnsign.EnsureSelected(sqllawnsign.sqladdress.State);
			sqllawnsign.EnsureSelected(sqllawnsign.sqladdress.ZipCode);
			sqllawnsign.EnsureSelected(sqllawnsign.sqlvoter.PhoneHome);
			sqllawnsign.EnsureSelected(sqllawnsign.sqlsigntype.Description);
			sqllawnsign.EnsureSelected(sqllawnsign.Status);
			sqllawnsign.EnsureSelected(sqllawnsign.Note);
			sqllawnsign.EnsureDataPresentClose();
			if (sqllawnsign.EnsureDataPresentCancelled) return false;	
			for (i=0;i<sqllawnsign.ViewRowCount;i++) {					
				sqllawnsign.GetDataThruView(i);					
				if (!sqllawnsign.RowIncluded) continue;
				// Eleven cells per row, with widths summing to 1160; the note column is the widest
				// at 300.
				Add(sqllawnsign.SignId.Data,40);
				Add(sqllawnsign.sqlvoter.GetLastFirstMiddle(),120);
				Add(sqllawnsign.sqladdress.Street.Text,180);
				Add(sqllawnsign.sqladdress.Street2.Text,60);
				Add(sqllawnsign.sqladdress.City.Text,100);
				Add(sqllawnsign.sqladdress.State.Text,35);
				Add(sqllawnsign.sqladdress.ZipCode.Text,70);
				Add(sqllawnsign.sqlvoter.PhoneHome.Text,100);
				Add(sqllawnsign.sqlsigntype.Description.Text,80);
				int intStatus = sqllawnsign.Status.Data;
				stemp = Translate_Status(intStatus);
				Add(stemp,75);
				Add(sqllawnsign.Note.Text,300);	
				li = new TrlDesk_Rpts_DataGrid(context);
				li.bodystyle = "body01";
				li.flgPrintGridLines = PrintGridLines;
				// The body grid keeps this list object, so a fresh list is assigned afterwards
				// instead of clearing this one, which would empty the row just queued.
				li._dataItemList = _dataItemList;
				AddPrintObjects(li);								
				//	Clear
				_dataItemList = new ArrayList();
			}	
			return false;
		}
		/// <summary>
		/// Maps the stored status code to its label: 1 Requested, 2 Installed, 3 Removed, and any
		/// other value, including 0, to an empty string.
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
