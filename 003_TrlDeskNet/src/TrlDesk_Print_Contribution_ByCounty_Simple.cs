/*
 * Prints a list of contributions grouped by the contributor's home county, with a total under each
 * county. Launch joins the contribution and voter tables, selects the columns, sorts by county,
 * loads the rows, and then either previews or prints. Each PrintPage call draws a page banner and
 * resumes from the shared PrintRow cursor. PrintPage_CalcSpaceNeeded looks ahead to size the next
 * block and records in intStopRow the row where the page runs out. PrintPage_Header then prints
 * rows until the county changes or that stop row is reached.
 */
namespace TrlDeskNet {
	using ExtCore;
	using TrlCore;
	using ExtDeskNet;
	using System;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.Data;
	using System.Windows.Forms;
					
public class TrlDesk_Print_Contribution_ByCounty_Simple : TrlDesk_Print {
//====================
//  PrintItems  
//====================

	public TrlCore_SqlTable_Contribution	 sqlcontribution;
	public TrlCore_SqlTable_Voter			 sqlvoter;
	
	//     Local Variables
	
	   private decimal decTotal = 0;
	
	// Public Report Parameters
	public int intStopRow = 0;
	
	public int RowsPerPage = 8;
	public string county = "";
	/// <summary>
	/// Holds the county of the block being printed; PrintPage_Header ends a block when a loaded
	/// row's county differs from this value.
	/// </summary>
	public string originalCounty = "";

	//       Constructor
	//--------------------------
	public TrlDesk_Print_Contribution_ByCounty_Simple(TrlCore_Context context) : base (context) {
		sqlcontribution = new TrlCore_SqlTable_Contribution(context);
		// Launch replaces this voter table with the one joined to sqlcontribution.
		sqlvoter = new TrlCore_SqlTable_Voter(context);
	}
	
	//     Launch
	//--------------------
	public void Launch() {
		
		sqlcontribution.JoinSearchTables();
		// Voter fields read later show whichever row sqlcontribution.GetData last loaded.
		sqlvoter = sqlcontribution.sqlvoter;
		
		sqlcontribution.SelectColumn(10562);
		sqlcontribution.SelectColumn(sqlvoter.FirstName);
		sqlcontribution.SelectColumn(sqlvoter.LastName);

		sqlcontribution.SelectColumn(10557);
		sqlcontribution.SelectColumn(10559);
		sqlcontribution.SelectColumn(10568);
		sqlcontribution.SelectColumn(sqlvoter.ContactId);
		sqlcontribution.SelectColumn(10595);
		
		sqlcontribution.SelectColumn(sqlvoter.sqladdressHome.County);
		
		sqlcontribution.SelectColumn(10572);
		
		sqlcontribution.SelectColumn(sqlvoter.sqladdressHome.Street);
		sqlcontribution.SelectColumn(sqlvoter.sqladdressHome.Street2);
		sqlcontribution.SelectColumn(sqlvoter.sqladdressHome.City);
		sqlcontribution.SelectColumn(sqlvoter.sqladdressHome.State);

		// Ordering by county first keeps each county's rows together, which the block loop in
		// PrintPage_Header relies on for grouping.
		sqlcontribution.strOrder = sqlvoter.sqladdressHome.County.SqlColName + ",CL010557";
		sqlcontribution.SqlLoad();

		//initialize print settings
		PrintFont = ExtDesk_Font.Arial_8pt_Regular;
		TitleFont = ExtDesk_Font.Arial_12pt_Bold;
		Title2Font = ExtDesk_Font.Arial_8pt_Bold;

		ctlPrint = new PrintDialog();
		ctlPrint.UseEXDialog = true;
		PrinterSettings printerSettings = new PrinterSettings();
		ctlPrint.PrinterSettings = printerSettings;

		// A cancelled dialog returns before any document is created, so nothing is printed.
		if (ctlPrint.ShowDialog() != DialogResult.OK) {
			return;
		}

		//initialize print document
		ExtDesk_PrintDocument printdocument = new ExtDesk_PrintDocument(context);
		printdocument.PrinterSettings = printerSettings;
		printdocument.ReportId = 53299;
		printdocument.ReportPreferenceVersion = 1;
		printdocument.ProcessPreferences();
		PageSettings pageSettings = printdocument.DefaultPageSettings;
		// Page metrics are taken after ProcessPreferences, so the margins and body size reflect
		// the stored report preferences.
		base.SetPageMetricsNew(pageSettings);
		//initialize printdocument events
		printdocument.RegisterPrintPage(new PrintPageEventHandler(this.PrintPage));

		// The preview card takes the document and this object; this path returns without disposing
		// the document.
		if (PreviewBeforePrinting == true) {
			ExtDesk_Card_PrintPreview ctlShowPreview = new ExtDesk_Card_PrintPreview(context, formParent, "");
			ctlShowPreview.ctlPrintPreview.Document = printdocument;
			ctlShowPreview.PrintObj = this;
			formParent.CallDialogDepending(ctlShowPreview);
			return;
		}

		//Print the document
		try { printdocument.Print();} 
		catch(Exception exDddd) {
		// An exception whose message contains this text is swallowed and printing carries on to
		// disposal; any other exception is rethrown.
		if(exDddd.Message.Contains("The operation completed successfully"))
		{}else{throw;}
		}
		
		printdocument.Dispose();
		printdocument = null;
	}

	//-----------------------------------------------------
	//   PrintPage : Contribution Card
	//-----------------------------------------------------
		private	 void PrintPage(object sender, PrintPageEventArgs printpageeventargs) {
		base.PrintPageProlog(sender, printpageeventargs);
		x = MarginLeft;
		y = MarginTop;
		Font = TitleFont;
		DrawString("Contribution List");
		Font = PrintFont;
		y = MarginTop;
		x = MarginLeft + (BodyWidth / 2);
		DrawString(DateTime.Now.ToString("g"));
		y = MarginTop;

		//now draw the page number
		string s = "Page " + PageNum.ToString();
		int intLen = this.MeasureStringWidth(s);
		// Right-aligns the page number with a 10-unit gap, e.g. MarginLeft 50, BodyWidth 700 and
		// width 40 give x = 710.
		x = MarginLeft + BodyWidth - (intLen + 10);
		DrawString(s);
		y = y + 20;

		int num;
		// PrintRow keeps its value between PrintPage calls, so each page resumes at the row where
		// the previous page stopped.
		while (PrintRow < sqlcontribution.dtable.Rows.Count) {
			ExtCore_Application.DoEvents(context);
			if (sqlcontribution.GetData(PrintRow) != 0) { continue; }
			if (sqlcontribution.RowIncluded == false) continue;

			if (this.originalCounty != null)
				this.originalCounty = this.sqlvoter.sqladdressHome.County.Text;
			else
				this.originalCounty = this.sqlvoter.sqladdressHome.County.Text;

			//----------------------------
			//Calc need for space,then
			// if space is NOT left
			//		then stop the page and close out
			// else  space is left
			//		then Print the card page
			//----------------------------
			num = PrintPage_CalcSpaceNeeded();
			// When the block does not fit, the page ends and the same row starts the next page.
			if (!IsSpaceLeft(num)) {
				break;
			}
			this.PrintPage_Header();
			// A block cut off at the stop row ends the page; the rest of that county continues on
			// the next page under a repeated heading.
			if (this.intStopRow == this.PrintRow)
				break;
			this.originalCounty = this.sqlvoter.sqladdressHome.County.Text;
		}
		//------------------
		//  Footer
		//------------------
		x = MarginLeft;
		DrawHorizontalLine(Pens.Gray);
		FillRectangle(Brushes.Linen, -1, 5);
		y = y + 5;
		DrawHorizontalLine(Pens.Gray);

		//------------------------------------------------
		// Set HasMorePages if no more rows
		//------------------------------------------------
		if (PrintRow >= sqlcontribution.dtable.Rows.Count)
			printpageeventargs.HasMorePages = false;
		else printpageeventargs.HasMorePages = true;
	}
	//--------------\/-\/ Print Page Functions \/-\/--------------------
		private int PrintPage_CalcSpaceNeeded() {
		// Starts with a 10-unit gap plus two rows for the heading, then adds 15 for each row after
		// the current one until one no longer fits with a 75-unit margin. The scan does not stop
		// at a county change.
		int needed = 0;
		RowHeight = 15;
		//Do not need to subtract for full row because calc full row at end
		needed = 10;//gap
		needed = needed + RowHeight;
		needed = needed + RowHeight;//boilerplateheading
		
		//Save current row cursor
		int saveRow = this.PrintRow;
		//move one record forward
		PrintRow++;
		while (PrintRow < sqlcontribution.dtable.Rows.Count) {
			sqlcontribution.GetData(PrintRow);
			needed = needed + RowHeight;
			if (!IsSpaceLeft(needed + 75)) { 
				intStopRow = this.PrintRow;
				break;
			}
			// Zero means no stop row has been found so far.
			intStopRow = 0;
			PrintRow++;
		}
		PrintRow = saveRow;
		// Reloads the current row, because the look-ahead scan left a later row's data loaded.
		sqlcontribution.GetData(PrintRow);
	
		// With three following rows that all fit, the result is 10 + 30 + 45 + 60 = 145.
		needed = needed + RowHeight;
		//Compute space needed for label
		needed = needed + RowHeight;
		//Compute area needed for total row
		needed = needed + RowHeight;
		//compute first line in case of space less row
		needed = needed + RowHeight;
		//
		//if the row does not fit at the end of the page, wrap to next
		//
		if (needed > (BodyHeight - 200))
		{
			// Caps the need at BodyHeight - 200, e.g. 800 for a body of 1000, so a long county can
			// still start on a fresh page.
			needed = BodyHeight;
			needed = needed - 200;
		}
		return needed;
	}
	
		private	 void PrintPage_Header() {
		//xCol = col positions
		xCol = MarginLeft;
		x = xCol;
		Pen ThreePt = new Pen(Color.Black, 3);
		this.OpenSection();
		this.DrawHorizontalLine(ThreePt);
		y = y + 5;
		this.DrawHorizontalLine(Pens.Black);
		this.FillRectangle(Brushes.Linen, -1, 25);
		y = y + 5;
		// Uses the county of the currently loaded row, which is the first row of the block.
		this.DrawHeading("Contribution List for " + sqlvoter.sqladdressHome.County.Text + " county.");
		y = y + 20;
		this.DrawHorizontalLine(Pens.Gray);
		y = y + 5;
		this.CloseSection();

		//Print column headings
		OpenSection();
		DrawString("Name",160);
		DrawString("Date",100);
		DrawString("Amount",100);
		CloseSection();

		PrintPage_Item();

		this.PrintRow++;
		while (PrintRow < sqlcontribution.dtable.Rows.Count) {

			sqlcontribution.GetData(PrintRow);
			// A row from a new county stays loaded and unprinted, and it becomes the first row of
			// the next block.
			if (this.originalCounty != this.sqlvoter.sqladdressHome.County.Text)
				break;

			if (intStopRow == this.PrintRow)
				break;
			PrintPage_Item();

			this.PrintRow++;
		}
		//------------------
		//  Print Total
		//------------------
		if (intStopRow != this.PrintRow) {
			PrintPage_Total();
			decTotal = 0;
		}
		NewLine();
	}

		void PrintPage_Item() {
		RowHeight = 15;
		OpenSection();
		y = y + 15;
		string name = sqlvoter.FirstName.Text;
		name = name + " ";
		name = name + sqlvoter.LastName.Text;
		DrawString(name,160);
		DrawString(sqlcontribution.ContributionDate.Data.ToString("MM/dd/yyyy"),100);
		
		//calculate string length then right align
		String s = sqlcontribution.Amount.Data.ToString("c");
		int intLen = this.MeasureStringWidth(s);
		
		// Right-aligns the amount so it ends at x = 350, e.g. a width of 50 gives x = 300.
		x = 360 - (intLen+10);
		DrawString(s,false);
		// The running total is cleared only after PrintPage_Total has printed it.
		decTotal = decTotal + sqlcontribution.Amount.Data;
		
		CloseSection();
	}
	
		void PrintPage_Total() {
		RowHeight = 15;
		OpenSection();
		y = y + 15;
		DrawString("",160);
		DrawString("Total",100);


		//calculate string length then right align
		String s = decTotal.ToString("c");
		int intLen = this.MeasureStringWidth(s);
		// Uses the same right edge as the item amounts, so the total lines up under them.
		x = 360 - (intLen+10);
		DrawString(s,false);
		CloseSection();
	}
	

}
	
}
