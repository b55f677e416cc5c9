/*
 * Prints contributions grouped by voter through its own print document and page handler. Launch
 * loads contribution rows joined with voter and home address data, asks for a printer, registers
 * BeginPrint, PrintPage and EndPrint, and then either previews or prints. Each PrintPage call
 * draws the title, current time and page number, prints voter groups from the shared PrintRow
 * cursor until space runs out, and sets HasMorePages while rows remain. PrintPage_CalcSpaceNeeded,
 * PrintPage_Header, PrintPage_Item and PrintPage_Total all move that cursor and reload row data,
 * so the order of these calls matters.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>Print handler for line print of contribution </summary>
	public class TrlDesk_Print_Contribution_ByVoter_Simple:TrlDesk_Print
	{
		public TrlCore_SqlTable_Contribution	sqlcontribution;
		public TrlCore_SqlTable_Voter	sqlvoter;
		/// <summary>
		/// Running amount of the current voter's contributions. PrintPage_Item adds to it, and it
		/// is cleared only after PrintPage_Total, so a group split across pages keeps summing on
		/// the next page.
		/// </summary>
		private decimal	decTotal = 0;
		/// <summary>
		/// Row index at which the forward scan in PrintPage_CalcSpaceNeeded found no more room. It
		/// is 0 after a scan in which every checked row fitted.
		/// </summary>
		public int	intStopRow = 0;
		/// <summary>
		/// Contact id of the voter whose group is being printed. PrintPage_Header ends the group at
		/// the first row whose contact id differs.
		/// </summary>
		public int	intvoterID = 0;
		/// <summary>Number of rows per page </summary>
		public int	RowsPerPage = 8;
		
		/// <summary>Create new object </summary>
		public TrlDesk_Print_Contribution_ByVoter_Simple(TrlCore_Context context)
			:base(context)
		{
			sqlcontribution = new TrlCore_SqlTable_Contribution(context);
		}
		/// <summary>Event triggered to print begins </summary>
		private	void BeginPrint ( object sender , PrintEventArgs printeventargs )
		{
			// Each print run starts at page 0 and the first row, because PrintPage resumes from
			// PrintRow.
			PageNum = 0;
			PrintRow = 0;
		}
		/// <summary>Event triggered to print ends </summary>
		private	void EndPrint ( object sender , PrintEventArgs printeventargs )
		{
		}
		/// <summary>Launch this handler on voter </summary>
		public void Launch ()
		{
			sqlcontribution.JoinSearchTables();
			sqlvoter = sqlcontribution.sqlvoter;
			sqlcontribution.SelectColumn(  10562 );
			sqlcontribution.SelectColumn( sqlvoter.FirstName );
			sqlcontribution.SelectColumn( sqlvoter.LastName );
			sqlcontribution.SelectColumn( 10557 );
			sqlcontribution.SelectColumn( 10559 );
			sqlcontribution.SelectColumn( 10568 );
			sqlcontribution.SelectColumn( sqlvoter.ContactId );
			sqlcontribution.SelectColumn( 10595 );
			sqlcontribution.SelectColumn( 10572 );
			// The City and State columns selected here feed the group heading drawn in
			// PrintPage_Header.
			sqlcontribution.SelectColumn( sqlvoter.sqladdressHome.Street );
			sqlcontribution.SelectColumn( sqlvoter.sqladdressHome.Street2 );
			sqlcontribution.SelectColumn( sqlvoter.sqladdressHome.City );
			sqlcontribution.SelectColumn( sqlvoter.sqladdressHome.State );
			// Sorting by last name and then contact id keeps each voter's rows adjacent.
			// PrintPage_Header relies on this when it stops at the first row with a different
			// contact id.
			sqlcontribution.strOrder = sqlvoter.LastName.SqlColName + "," + sqlvoter.ContactId.SqlColName + ",CL010568" ;
			sqlcontribution.SqlLoad();
			PrintFont = ExtDesk_Font.Arial_8pt_Regular;
			TitleFont = ExtDesk_Font.Arial_12pt_Bold;
			Title2Font = ExtDesk_Font.Arial_8pt_Bold;
			ctlPrint = new PrintDialog();
			ctlPrint.UseEXDialog = true;
			PrinterSettings	s = new PrinterSettings();
			ctlPrint.PrinterSettings = s;
			DialogResult	result = ctlPrint.ShowDialog();
			// Cancelling the dialog returns before any print document is built, so nothing is
			// printed or previewed.
			if ( result != DialogResult.OK )
				return;
			ExtDesk_PrintDocument	dprintDoc = new ExtDesk_PrintDocument(context);
			dprintDoc.PrinterSettings = s;
			dprintDoc.ReportId = 53301;
			dprintDoc.ReportPreferenceVersion = 1;
			dprintDoc.ProcessPreferences();
			PageSettings	plSettings = dprintDoc.DefaultPageSettings;
			// Page metrics come from the document's default page settings after the report
			// preferences have been applied.
			SetPageMetricsNew(plSettings);
			dprintDoc.RegisterBeginPrint( new PrintEventHandler( this.BeginPrint ) );
			dprintDoc.RegisterPrintPage( new PrintPageEventHandler ( this.PrintPage ) );
			dprintDoc.RegisterEndPrint( new PrintEventHandler ( this.EndPrint ) );
			// In preview mode the card receives both the document and this object; otherwise
			// printing starts at once.
			if ( PreviewBeforePrinting )
			{
				ExtDesk_Card_PrintPreview	card = new ExtDesk_Card_PrintPreview(context,formParent,ReportTitle);
				card.ctlPrintPreview.Document = dprintDoc;
				card.PrintObj = this;
				formParent.CallDialogDepending(card);
			}
			else
			{
				dprintDoc.Print();
			}
		}
		/// <summary>Event triggered to print the page </summary>
		private void PrintPage ( object sender , PrintPageEventArgs printpageeventargs )
		{
			PrintPageProlog(sender, printpageeventargs);
			x = MarginLeft;
			y = MarginTop;
			Font = TitleFont;
			DrawString("Contribution List" );
			Font = PrintFont;
			y = MarginTop;
			x = MarginLeft + BodyWidth / 2;
			DrawString(DateTime.Now.ToString("g"));
			y = MarginTop;
			int	measure;
			// The page label is right-aligned: its measured width plus 10 is subtracted from the
			// right edge of the body.
			string	str = "Page " + PageNum.ToString();
			int width = MeasureStringWidth(str);
			x = MarginLeft + BodyWidth - (width + 10);
			DrawString(str);
			y = y + 20;
			int	skipboolean;
			// Each pass handles one voter group. It checks the space the group needs, prints it,
			// and leaves PrintRow on the first row not yet printed.
			while ( PrintRow < sqlcontribution.dtable.Rows.Count )
			{
				ExtCore_Application.DoEvents(context);
				// Rows with a nonzero GetData result, or rows not flagged RowIncluded, are not
				// printed.
				measure = sqlcontribution.GetData(PrintRow);
				if ( measure != 0 )
					continue;
				if ( !sqlcontribution.RowIncluded )
					continue;
				// Process Record
				if ( intvoterID != 0 )
				{
					// intvoterID takes the contact id of the row now loaded, which marks the start
					// of a new group.
					intvoterID= sqlvoter.ContactId.Data;
				}
				else
					intvoterID = sqlvoter.ContactId.Data;
				skipboolean = PrintPage_CalcSpaceNeeded();
				// If the estimate does not fit, the loop stops with PrintRow unchanged, so the
				// group starts on the next page.
				if ( IsSpaceLeft(skipboolean) == false )
				{
					break;
				}
				PrintPage_Header();
				// When the header stopped at the row the space scan marked, the page is full and
				// the rest of the group continues on the next page.
				if ( intStopRow == PrintRow )
				{
					break;
				}
			}
			x = MarginLeft;
			DrawHorizontalLine(Pens.Gray);
			// A gray-ruled linen band 5 units high closes the page body.
			FillRectangle(Brushes.Linen,-1,5);
			y = y + 5;
			DrawHorizontalLine(Pens.Gray);
			// Any row left after the loop, whether a new group or the rest of a split one, makes
			// the document request another page.
			if ( PrintRow < sqlcontribution.dtable.Rows.Count )
				printpageeventargs.HasMorePages = true;
			else
				printpageeventargs.HasMorePages = false;
		}
		/// <summary>Calculation of space needed for print a page </summary>
		private	int PrintPage_CalcSpaceNeeded()
		{
			// Estimates the height of the next group. It counts 10 for the rule, 15 for each of
			// two heading lines, 15 for each following row that fits with a 75 margin, and then
			// four more rows, capping the result at BodyHeight minus 200. Example: with three
			// fitting rows after the current one, 40 + 45 + 60 = 145.
			int	total = 0;
			total = 10;		// Pen
			RowHeight = 15;
			total += RowHeight;	//Title
			total += RowHeight;	// Title 2
			int	printrow_store = PrintRow;
			// Would the full page fit?
			PrintRow++;			// already queried 1 row
			// The scan runs over all later rows, not only those of the current voter. It records
			// the first row that would not fit in intStopRow.
			for ( ; PrintRow < sqlcontribution.dtable.Rows.Count ; PrintRow++ )
			{
				sqlcontribution.GetData(PrintRow);
				total += RowHeight;
				if ( IsSpaceLeft(total+75) == false )
				{
					intStopRow = PrintRow;			// Remember the last row for continuing next page
					break;
				}
				intStopRow = 0;
			}
			// The scan moved the shared cursor and loaded other rows' data. PrintRow is therefore
			// restored and its row reloaded before the header draws from the voter fields.
			PrintRow = printrow_store;
			sqlcontribution.GetData(PrintRow);
			total += RowHeight;
			total += RowHeight;
			total += RowHeight;
			total += RowHeight;
			if ( total > BodyHeight - 200 )
			{
				total = BodyHeight;
				total -= 200;
			}
			return total;
		}
		/// <summary>Print the page heading </summary>
		private void PrintPage_Header()
		{
			// Draws the group heading: a thick rule, a thin rule, a linen band with the voter's
			// name, city and state, and then the Name, Date and Amount column headings.
			Pen	penThick = new Pen(Color.Black,3);
			xCol = MarginLeft;
			x = xCol;
			OpenSection();
			DrawHorizontalLine(penThick);
			y = y + 5;
			DrawHorizontalLine(Pens.Black);
			FillRectangle(Brushes.Linen,-1,25);
			y = y + 5;
			DrawHeading(sqlvoter.FirstName.Text + " " + sqlvoter.LastName.Text 
				+ " - " + sqlvoter.sqladdressHome.City.Text
				+ " " + sqlvoter.sqladdressHome.State.Text );
			y = y + 20;
			DrawHorizontalLine(Pens.Gray);
			y = y + 5;
			CloseSection();
			OpenSection();
			DrawString("Name",160);
			DrawString("Date",100);
			DrawString("Amount",100);
			CloseSection();
			// The current row prints first. Following rows print while their contact id matches
			// intvoterID and they are not the stop row.
			PrintPage_Item();
			PrintRow++;
			for ( ; PrintRow < sqlcontribution.dtable.Rows.Count ; PrintRow++ )
			{
				sqlcontribution.GetData(PrintRow);
				if ( intvoterID != sqlvoter.ContactId.Data )
				{
					break;
				}
				if ( intStopRow == PrintRow )
				{
					break;
				}
				PrintPage_Item();
			}
			// The total prints only when the group ended before the stop row. A split group's
			// total comes on a later page, and decTotal keeps accumulating until then.
			if ( intStopRow != PrintRow ) 
			{
				PrintPage_Total();
				decTotal = 0;
			}
			NewLine();
		}
		/// <summary>print the item within the page </summary>
		private void PrintPage_Item()
		{
			RowHeight = 15;
			OpenSection();
			y = y + 15;
			string	name = sqlvoter.FirstName.Text;
			name = name + " ";
			name = name + sqlvoter.LastName.Text;
			DrawString(name,160);
			DrawString(sqlcontribution.ContributionDate.Data.ToString("MM/dd/yyyy"),100);
			string	strDecimal;
			int	locationX;
			strDecimal = sqlcontribution.Amount.Data.ToString("c");
			int	strLength = MeasureStringWidth(strDecimal);
			// Amounts are right-aligned to end 10 units before x = 360. For example, a string 50
			// wide starts at 300.
			locationX = 360 - ( strLength + 10 );
			x = locationX;
			DrawString(strDecimal,false);
			// Each printed item adds to decTotal, which PrintPage_Total prints and
			// PrintPage_Header then clears.
			decTotal = decTotal + sqlcontribution.Amount.Data;
			CloseSection();
		}
		/// <summary>print the total within the page </summary>
		private void PrintPage_Total()
		{
			RowHeight = 15;
			OpenSection();
			y = y + 15;
			// An empty 160-wide cell keeps "Total" under the Date column and puts the sum where
			// the item amounts are aligned.
			DrawString("",160);
			DrawString("Total",100);
			string	strDecimal;
			int	locationX;
			strDecimal = decTotal.ToString("c");
			int	strLength = MeasureStringWidth(strDecimal);
			locationX = 360 - ( strLength + 10 );
			x = locationX;
			DrawString(strDecimal,false);
			CloseSection();
		}
	}
}
