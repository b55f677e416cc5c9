/*
 * Prints invoices grouped by expenditure type, listing each invoice's payee name, date, amount and
 * balance, with an amount subtotal per type and grand totals on the last page. Launch sets up the
 * invoice query joined to payees, loads the invoices and the expenditure types, shows the printer
 * dialog, and hands a print document to the preview card or straight to the printer. The document
 * calls BeginPrint and then PrintPage once per page. PrintPage moves through the loaded rows with
 * the shared PrintRow cursor, asks PrintPage_CalcSpaceNeeded whether the next group fits, and
 * calls PrintPage_Header to draw it. The cursor, current type, break row and running totals carry
 * across pages and are reset in BeginPrint.
 */
using System;



using System.Data;

using System.Data.SqlClient;


using System.Drawing;

using System.Drawing.Printing;



using System.Windows.Forms;



using ExtCore;

using ExtDeskNet;

using TrlCore;



namespace TrlDeskNet

{
	public class TrlDesk_Print_Invoice_ByType_Simple : TrlDesk_Print

	{

		private string strBeginDate;

		private string strEndDate;



		public TrlCore_SqlTable_ExpenditureType sqlexpendituretype;

		public TrlCore_SqlTable_Invoice sqlinvoice;

		public TrlCore_SqlTable_Payee sqlpayee;



		/// <summary>
		/// Exposes the base context as TrlCore_Context; the cast throws at run time if the base
		/// holds any other context type.
		/// </summary>
		public new TrlCore_Context context

		{

			get { return (TrlCore_Context)base.context; }

		}



		private decimal decSubTotal2

		{

			get;

			set;

		} = decimal.Zero;



		private decimal decSubTotal = decimal.Zero;

		private decimal decTotal = decimal.Zero;

		private decimal decTotal2 = decimal.Zero;



		/// <summary>
		/// Expenditure type of the group being printed; 0 means no group has been read yet.
		/// </summary>
		public int intGlobalExpenditureTypeID = 0;

		/// <summary>
		/// Row at which the current page must end, set by PrintPage_CalcSpaceNeeded; it is compared
		/// only against rows after a group's first row (PrintRow is at least 1 by then), so the
		/// value 0 never triggers a stop.
		/// </summary>
		public int intStopRow = 0;



		public int RowsPerPage = 8;



		public TrlDesk_Print_Invoice_ByType_Simple(TrlCore_Context context)

			: base(context)

		{

			sqlexpendituretype = new TrlCore_SqlTable_ExpenditureType(context, true);

			sqlinvoice = new TrlCore_SqlTable_Invoice(context);

			sqlpayee = new TrlCore_SqlTable_Payee(context);

		}



		/// <summary>
		/// Totals are zeroed along with the cursor because a preview followed by a print renders
		/// the document twice, and leftover sums would be counted again.
		/// </summary>
		private void BeginPrint(object sender, PrintEventArgs printeventargs)

		{

			// for restartable always start on page 1

			this.PageNum = 0;

			this.PrintRow = 0;

			this.intGlobalExpenditureTypeID = 0;

			this.intStopRow = 0;

			decSubTotal = decimal.Zero;

			decSubTotal2 = decimal.Zero;

			decTotal = decimal.Zero;

			decTotal2 = decimal.Zero;

		}



		private void EndPrint(object sender, PrintEventArgs printeventargs)

		{



		}



		public void Launch(

			string strBeginDate,

			string strEndDate)

		{

			// The dates are used only in the page title; an empty begin date prints the title
			// without a range.
			this.strBeginDate = strBeginDate;

			this.strEndDate = strEndDate;



			// The join, the selected columns and the order must all be set before SqlLoad runs the
			// query. The grouping in PrintPage expects rows of one expenditure type to be adjacent
			// in the loaded order.
			sqlinvoice.Join(sqlpayee, "CL010996", sqlpayee.PayeeId.SqlColName);

			sqlinvoice.SelectColumn(10993);

			sqlinvoice.SelectColumn(sqlpayee.CompanyName);

			sqlinvoice.SelectColumn(sqlpayee.FirstName);

			sqlinvoice.SelectColumn(sqlpayee.LastName);

			sqlinvoice.SelectColumn(10980);

			sqlinvoice.SelectColumn(10981);

			sqlinvoice.SelectColumn(10986);

			sqlinvoice.SelectColumn(sqlpayee.PayeeId);

			sqlinvoice.SelectColumn(10996);

			sqlinvoice.SelectColumn(10995);

			sqlinvoice.SelectColumn(10990);

			sqlinvoice.SelectColumn(10991);



			sqlinvoice.strOrder = "CL010990" +

				"," + "CL010986" +

				"," + sqlpayee.CompanyName.SqlColName +

				"," + sqlpayee.LastName.SqlColName;



			sqlinvoice.SqlLoad();

			sqlexpendituretype.SqlLoad();



			PrintFont = ExtDesk_Font.Arial_8pt_Regular;

			TitleFont = ExtDesk_Font.Arial_12pt_Bold;

			Title2Font = ExtDesk_Font.Arial_8pt_Bold;



			ctlPrint = new PrintDialog();

			ctlPrint.UseEXDialog = true;



			// The dialog and the document share the same PrinterSettings instance, so the printer
			// chosen in the dialog is the one printed to.
			PrinterSettings printersettings = new PrinterSettings();

			ctlPrint.PrinterSettings = printersettings;



			DialogResult dr = ctlPrint.ShowDialog();



			if (dr != DialogResult.OK) return;



			ExtDesk_PrintDocument pd = new ExtDesk_PrintDocument(context);

			pd.PrinterSettings = printersettings;



			pd.ReportId = 53307;

			pd.ReportPreferenceVersion = 1;

			pd.ProcessPreferences();



			PageSettings pagesettings = pd.DefaultPageSettings;

			// Metrics are taken after ProcessPreferences, so the margins and body size used for
			// layout match the processed page settings.
			base.SetPageMetricsNew(pagesettings);



			pd.RegisterBeginPrint(BeginPrint);

			pd.RegisterPrintPage(PrintPage);

			pd.RegisterEndPrint(EndPrint);



			if (PreviewBeforePrinting)

			{

				ExtDesk_Card_PrintPreview cardprintpreview = new ExtDesk_Card_PrintPreview(context, formParent, ReportTitle);

				cardprintpreview.ctlPrintPreview.Document = pd;

				cardprintpreview.PrintObj = this;

				formParent.CallDialogDepending(cardprintpreview);

			}

			else

			{

				pd.Print();

			}

		}



		private void PrintPage(object sender, PrintPageEventArgs printpageeventargs)

		{

			base.PrintPageProlog(sender, printpageeventargs);



			x = MarginLeft;

			y = MarginTop;

			Font = TitleFont;



			if (strBeginDate != "")

				DrawString("Invoice Type List "+strBeginDate+" to "+strEndDate);

			else

				DrawString("Invoice Type List");



			Font = PrintFont;



			y = MarginTop;

			x = MarginLeft + (BodyWidth / 2);

			DrawString(System.DateTime.Now.ToString("g"));



			y = MarginTop;



			string sztext = string.Concat("Page ", PageNum.ToString());

			int intitemwidth = MeasureStringWidth(sztext);



			// Right-aligns the page number 10 units inside the right edge: with a body 700 wide
			// and text 40 wide, x = MarginLeft + 650.
			x = MarginLeft + BodyWidth - (intitemwidth + 10);



			DrawString(sztext);



			y += 20;

			int intRequiredSpace;



			// Each pass prints one expenditure-type group, or the part of it that fits. The loop
			// ends when rows run out, the next group does not fit, or a group was cut at
			// intStopRow.
			while (PrintRow < sqlinvoice.dtable.Rows.Count)

			{

				ExtCore_Application.DoEvents(context);



				sqlinvoice.GetData(PrintRow);





				if (intGlobalExpenditureTypeID != 0)

				{

					if (intGlobalExpenditureTypeID != sqlinvoice.ExpenditureTypeId.Data)

					{

						intGlobalExpenditureTypeID = sqlinvoice.ExpenditureTypeId.Data;

					}

				}

				else

				{

					intGlobalExpenditureTypeID = sqlinvoice.ExpenditureTypeId.Data;

				}



				intRequiredSpace = PrintPage_CalcSpaceNeeded();



				// A group that does not fit stays at PrintRow and is started on the next page
				// under a fresh heading.
				if (base.IsSpaceLeft(intRequiredSpace) == false)

				{

					break; // not enough space start a new page

				}



				PrintPage_Header();



				// A cut group leaves PrintRow on intStopRow, so this page ends and the next one
				// resumes at that row.
				if (intStopRow == PrintRow)

				{

					break;

				}

			} // merge loop



			x = MarginLeft;

			DrawHorizontalLine(Pens.Gray);

			FillRectangle(Brushes.Linen, -1, 5);

			y += 5;

			DrawHorizontalLine(Pens.Gray);



			// If rows remain, the document requests another PrintPage call; otherwise the grand
			// totals go on this page.
			if (PrintRow < sqlinvoice.dtable.Rows.Count)

				printpageeventargs.HasMorePages = true;

			else // end last page

			{

				OpenSection();



				sztext = "Amount Total "+decTotal.ToString("c");

				intitemwidth = MeasureStringWidth(sztext);

				// Grand totals share the right edges of the item columns: 350 for amount and 510
				// for balance.
				x = 360 - (intitemwidth + 10);

				DrawString(sztext,false);



				sztext = "Balance Total "+decTotal2.ToString("c");

				intitemwidth = MeasureStringWidth(sztext);

				x = 520 - (intitemwidth + 10);

				DrawString(sztext);



				CloseSection();



				OpenSection();

				DrawString("Balance's are of the date printed not reporting dates");

				CloseSection();



				printpageeventargs.HasMorePages = false;

			}



		} // end print_page ////////////////////////////////////////////////





		/// <summary>
		/// Estimates the height of the group at PrintRow: 10, two 15-unit title rows, 15 for each
		/// later row, then four more rows. With three rows after the current one this gives 40 + 45
		/// + 60 = 145. The scan runs over every remaining row, not just the current type. It stores
		/// in intStopRow the first row that would not fit with a 75-unit reserve. The result is
		/// capped at BodyHeight - 200.
		/// </summary>
		private int PrintPage_CalcSpaceNeeded()

		{

			int intReqSpace = 0;



			intReqSpace = 10;



			RowHeight = 15;

			intReqSpace += RowHeight;	// Room for title row

			intReqSpace += RowHeight;	// Room for one column sort title

			// The cursor is borrowed for the scan and then restored, and the current row's data is
			// reloaded so the caller sees the row it started with.
			int saveprintrow = PrintRow;

			PrintRow++;



			for (; PrintRow < sqlinvoice.dtable.Rows.Count; PrintRow++)

			{

				sqlinvoice.GetData(PrintRow);



				intReqSpace += RowHeight;



				if (base.IsSpaceLeft(intReqSpace + 75) == false)

				{

					intStopRow = PrintRow;

					break;

				}

				// Reset on every row that fits, so intStopRow ends as 0 when all remaining rows
				// fit.
				intStopRow = 0;

			}



			PrintRow = saveprintrow;

			sqlinvoice.GetData(PrintRow);



			intReqSpace += RowHeight;

			intReqSpace += RowHeight;

			intReqSpace += RowHeight;

			intReqSpace += RowHeight;



			if (intReqSpace > BodyHeight - 200)

			{

				intReqSpace = BodyHeight;

				intReqSpace -= 200;

			}



			return intReqSpace;

		}



		/// <summary>
		/// Draws the type heading, the column captions and the group's items, moving PrintRow past
		/// them. It stops at the first row of another type or at intStopRow.
		/// </summary>
		private void PrintPage_Header()

		{

			Pen cap_line = new Pen(Color.Black, 3);



			// Print Page Header



			xCol = MarginLeft;

			x = xCol;



			// Print Section1



			OpenSection();



			DrawHorizontalLine(cap_line);

			y += 5;

			DrawHorizontalLine(Pens.Black);



			// header



			FillRectangle(Brushes.Linen, -1, 25);



			y += 5;



			DrawHeading("Expenditure Type " + sqlexpendituretype.FindExpenditureType(intGlobalExpenditureTypeID));



			y += 20;

			DrawHorizontalLine(Pens.Gray);



			y += 5;



			CloseSection();



			// Print Heading



			OpenSection();



			DrawString("Name",160);

			DrawString("Date", 100);

			DrawString("Amount", 100);

			// Extra gap so the Balance caption sits over the balance column, whose right edge is
			// 510.
			x += 60;

			DrawString("Balance", 100);



			CloseSection();



			PrintPage_Item();



			PrintRow++;



			for (; PrintRow < sqlinvoice.dtable.Rows.Count; PrintRow++)

			{

				sqlinvoice.GetData(PrintRow);



				if (intGlobalExpenditureTypeID != sqlinvoice.ExpenditureTypeId.Data)

				{

					break;

				}



				if (intStopRow == PrintRow)

				{

					break;

				}



				PrintPage_Item();



			}



			// A group cut by a page break gets no subtotal here. decSubTotal keeps adding up, so
			// the subtotal printed after the group's remaining rows covers the whole group.
			if (intStopRow == PrintRow)

			{

				;

			}

			else

			{

				PrintPage_Total();

				decSubTotal = decimal.Zero;

			}



			// print new line



			NewLine();



			return;

		}



		/// <summary>
		/// Draws the row currently loaded by GetData and adds its amounts to both the group
		/// subtotals and the grand totals.
		/// </summary>
		private void PrintPage_Item()

		{

			RowHeight = 15;



			OpenSection();

			y += 15;



			String sztemp = sqlpayee.CompanyName.Text;



			// Payees with no company name are listed by first name and last name.
			if (sztemp.Length < 1)

			{

				sztemp = sqlpayee.FirstName.Text;

				sztemp += " ";

				sztemp += sqlpayee.LastName.Text;

			}



			DrawString(sztemp,160);

			DrawString(sqlinvoice.InvoiceDate.Data.ToString("MM/dd/yyyy"), 100);



			string sztext = sqlinvoice.FinalAmount.Data.ToString("c");

			int intitemwidth = MeasureStringWidth(sztext);

			// Right-aligns the amount to 350: a 60-wide text starts at x = 290.
			x = 360 - (intitemwidth + 10);

			DrawString(sztext,false);



			sztext = sqlinvoice.Balance.Data.ToString("c");

			intitemwidth = MeasureStringWidth(sztext);

			x = 520 - (intitemwidth + 10);

			DrawString(sztext,false);



			decSubTotal += sqlinvoice.FinalAmount.Data;

			decSubTotal2 += sqlinvoice.Balance.Data;

			decTotal += sqlinvoice.FinalAmount.Data;

			decTotal2 += sqlinvoice.Balance.Data;



			CloseSection();

		}



		/// <summary>
		/// The empty first string steps past the name column, and the subtotal is right-aligned
		/// under the amount column.
		/// </summary>
		private void PrintPage_Total()

		{

			// print now merge

			RowHeight = 15;



			OpenSection();

			y += 15;



			DrawString("",160);

			DrawString("Total", 100);



			string sztext = decSubTotal.ToString("c");

			int intitemwidth = MeasureStringWidth(sztext);

			x = 360 - (intitemwidth + 10);

			DrawString(sztext,false);



			CloseSection();

		}

	}



}
