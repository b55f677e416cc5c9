/*
 * Prints a summary of invoices grouped by expenditure type. Each type gets a heading and one line
 * with its summed amount and balance, and the last page carries grand totals. Launch loads the
 * invoices joined to payees and the expenditure types, shows the printer dialog, and sends a print
 * document to preview or to the printer. PrintPage moves through the rows with the shared PrintRow
 * cursor and uses PrintPage_CalcSpaceNeeded to decide whether a group fits. PrintPage_Header
 * consumes the group's rows, and PrintPage_Item only adds each row to the running totals, which
 * BeginPrint zeroes before each rendering.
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
	public class TrlDesk_Print_Invoice_ByType_Total : TrlDesk_Print

	{

		private string strBeginDate;

		private string strEndDate;



		public TrlCore_SqlTable_ExpenditureType sqlexpendituretype;

		public TrlCore_SqlTable_Invoice sqlinvoice;

		public TrlCore_SqlTable_Payee sqlpayee;



		private decimal decSubTotal = decimal.Zero;

		private decimal decSubTotal2 = decimal.Zero;

		private decimal decTotal = decimal.Zero;

		private decimal decTotal2 = decimal.Zero;



		/// <summary>
		/// Expenditure type of the group being summed; 0 before the first group is read.
		/// </summary>
		public int intGlobalExpenditureTypeID = 0;

		/// <summary>
		/// Row at which the current page must end. It is only compared against rows after a group's
		/// first row, so 0 never stops a group.
		/// </summary>
		public int intStopRow = 0;



		public int RowsPerPage = 8;



		public TrlDesk_Print_Invoice_ByType_Total(TrlCore_Context context)

			: base(context)

		{

			sqlexpendituretype = new TrlCore_SqlTable_ExpenditureType(context, true);

			sqlinvoice = new TrlCore_SqlTable_Invoice(context);

			sqlpayee = new TrlCore_SqlTable_Payee(context);

		}



		/// <summary>
		/// Clears the cursor and all totals so a preview followed by a print does not sum every
		/// invoice twice.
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

			this.strBeginDate = strBeginDate;

			this.strEndDate = strEndDate;



			// The join, the columns and the order must be set before SqlLoad. The grouping expects
			// rows of one type to be adjacent in the loaded order.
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



			// The dialog and the document share the same settings object, so the dialog's printer
			// choice is the one printed to.
			PrinterSettings printersettings = new PrinterSettings();

			ctlPrint.PrinterSettings = printersettings;



			DialogResult dr = ctlPrint.ShowDialog();



			if (dr != DialogResult.OK) return;



			ExtDesk_PrintDocument pd = new ExtDesk_PrintDocument(context);

			pd.PrinterSettings = printersettings;



			pd.ReportId = 53308;

			pd.ReportPreferenceVersion = 1;

			pd.ProcessPreferences();



			PageSettings pagesettings = pd.DefaultPageSettings;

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



			x = MarginLeft + BodyWidth - (intitemwidth + 10);



			DrawString(sztext);



			y += 20;

			int intRequiredSpace;



			// Each pass consumes one expenditure-type group. The loop stops when rows run out, a
			// group does not fit, or a group is cut at intStopRow.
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



				if (base.IsSpaceLeft(intRequiredSpace) == false)

				{

					break; // not enough space start a new page

				}



				PrintPage_Header();



				// A cut group leaves PrintRow on intStopRow, so the next page continues that type
				// under a repeated heading.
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



			// Grand totals print only once every row has been consumed.
			if (PrintRow < sqlinvoice.dtable.Rows.Count)

				printpageeventargs.HasMorePages = true;

			else // end last page

			{

				OpenSection();



				sztext = "Amount Total "+decTotal.ToString("c");

				intitemwidth = MeasureStringWidth(sztext);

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
		/// No height is added per row here, so the scan always tests 40 + 75 = 115 units of
		/// remaining space. If that does not fit, the first scanned row becomes intStopRow. Either
		/// way the returned estimate is 10 + 2×15 + 4×15 = 100, cut to BodyHeight - 200 only when
		/// that is smaller.
		/// </summary>
		private int PrintPage_CalcSpaceNeeded()

		{

			int intReqSpace = 0;



			intReqSpace = 10;



			RowHeight = 15;

			intReqSpace += RowHeight;	// Room for title row

			intReqSpace += RowHeight;	// Room for one column sort title

			int saveprintrow = PrintRow;

			PrintRow++;



			for (; PrintRow < sqlinvoice.dtable.Rows.Count; PrintRow++)

			{

				sqlinvoice.GetData(PrintRow);



				if (base.IsSpaceLeft(intReqSpace + 75) == false)

				{

					intStopRow = PrintRow;

					break;

				}

				intStopRow = 0;

			}



			// Restores the cursor and reloads its row, because the scan left the data on a later
			// row.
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
		/// Draws the type heading, then runs the group's rows through PrintPage_Item and prints one
		/// total line, unless the group was cut at intStopRow.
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



			// A cut group prints no total yet. Its subtotals carry over, so the line printed after
			// the rest of the group covers every row of that type.
			if (intStopRow == PrintRow)

			{

				;

			}

			else

			{

				PrintPage_Total();

				// Both subtotals are cleared only after they are printed, so the next type starts
				// from zero.
				decSubTotal = decimal.Zero;

				decSubTotal2 = decimal.Zero;

			}



			// print new line



			NewLine();



			return;

		}



		/// <summary>
		/// Draws nothing. One call per invoice row adds its final amount and balance to the type
		/// subtotals and the grand totals.
		/// </summary>
		private void PrintPage_Item()

		{



			decSubTotal += sqlinvoice.FinalAmount.Data;

			decSubTotal2 += sqlinvoice.Balance.Data;

			decTotal += sqlinvoice.FinalAmount.Data;

			decTotal2 += sqlinvoice.Balance.Data;

		}



		/// <summary>
		/// Prints the type's summary line. Each text includes its label, and the amount is
		/// right-aligned to 350 and the balance to 510, so a 90-wide amount text starts at x = 260.
		/// </summary>
		private void PrintPage_Total()

		{

			// print now merge

			RowHeight = 15;



			OpenSection();

			y += 15;



			DrawString("",160);

			DrawString("Total", 100);



			string sztext = "Amount "+decSubTotal.ToString("c");

			int intitemwidth = MeasureStringWidth(sztext);

			x = 360 - (intitemwidth + 10);

			DrawString(sztext,false);



			sztext = "Balance "+decSubTotal2.ToString("c");

			intitemwidth = MeasureStringWidth(sztext);

			x = 520 - (intitemwidth + 10);

			DrawString(sztext,false);



			CloseSection();

		}

	}



}
