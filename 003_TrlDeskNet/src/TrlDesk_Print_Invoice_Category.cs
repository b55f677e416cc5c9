/*
 * Prints invoices grouped by expenditure category, in two forms: the Simple report draws one line
 * per invoice with payee, date, amount and balance, and the Total report draws only each
 * category's heading and its totals. Launch builds and loads the invoice query joined to payees,
 * loads the category table, shows a print dialog, and then previews or prints. Each PrintPage call
 * continues from the shared PrintRow cursor. PrintPage_CalcSpaceNeeded decides whether the next
 * category fits and sets intStopRow, the row where the page must end, and PrintPage_Header draws
 * that category's heading, items and subtotal. Subtotals restart for each category, while grand
 * totals build up across pages and print after the last row.
 */
using System;
using System.Collections.Generic;
using System.Linq;



namespace TrlDeskNet
   {
   //======================================================================
   // Invoice Category List - Simple
   //======================================================================
   public class TrlDesk_Print_Invoice_ByCategory_Simple : TrlDesk_Print
   {
   /// <summary>
   /// Used only to build the title drawn at the top of every page.
   /// </summary>
   private string strBeginDate;
   private string strEndDate;
      //
      public TrlCore.TrlCore_SqlTable_ExpenditureCategory sqlexpensecategory;
      /// <summary>
      /// PrintRow indexes this table's dtable, and GetData(row) is called before any column's Data
      /// is read, so the column objects always show the row fetched last.
      /// </summary>
      public TrlCore.TrlCore_SqlTable_Invoice sqlinvoice;
      public TrlCore.TrlCore_SqlTable_Payee sqlpayee;
      //
      private decimal decSubTotal = 0;
      /// <summary>
      /// decSubTotal and decSubTotal2 hold the current category's FinalAmount and Balance sums;
      /// PrintPage_Total prints and zeroes them.
      /// </summary>
      private decimal decSubTotal2 = 0;
      /// <summary>
      /// Grand totals over every item drawn, printed once after the last row.
      /// </summary>
      private decimal decTotal = 0;
      private decimal decTotal2 = 0;
      //
      public int intGlobalExpensecategoryID = 0;
      /// <summary>
      /// Row at which drawing must stop so a new page can begin, set by PrintPage_CalcSpaceNeeded;
      /// 0 means no stop, and row 0 can never be a stop row because the scan starts after the
      /// current row.
      /// </summary>
      public int intStopRow = 0;
      public int RowsPerPage = 8;

      //======================================================================
      // Constructor
      //======================================================================
      public TrlDesk_Print_Invoice_ByCategory_Simple(TrlCore.TrlCore_Context context)
      : base(context)
      {
         // The category table supplies heading text through FindCategoryDescription; all three
         // tables share the caller's context.
         sqlexpensecategory = new TrlCore.TrlCore_SqlTable_ExpenditureCategory(context, true);
         sqlinvoice = new TrlCore.TrlCore_SqlTable_Invoice(context);
         sqlpayee = new TrlCore.TrlCore_SqlTable_Payee(context);
      }

      //======================================================================
      // Other Stuff
      //======================================================================
      private void BeginPrint(Object sender, System.Drawing.Printing.PrintEventArgs printeventargs)
      {
         // Runs at the start of each print job, so a preview followed by a real print starts again
         // from row 0 with zero totals.
         PageNum = 0;
         PrintRow = 0;
         decSubTotal = 0;
         decSubTotal2 = 0;
         decTotal = 0;
         decTotal2 = 0;
      }


      private void EndPrint(Object sender, System.Drawing.Printing.PrintEventArgs printeventargs)
      {
      }
      //======================================================================
      // Launch
      //======================================================================
      public void Launch(string strBeginDate, string strEndDate)
      {
         //Store Dates
         //
         this.strBeginDate = strBeginDate;
         this.strEndDate = strEndDate;
         //
         // SqlTable Invoice
         //
         sqlinvoice.Join(sqlpayee, "CL010996", sqlpayee.PayeeId.SqlColName);
         //
         sqlinvoice.SelectColumn(10993); //SelectId Invoice Id
         sqlinvoice.SelectColumn(sqlpayee.CompanyName); //SelectId CompanyName
         sqlinvoice.SelectColumn(sqlpayee.FirstName); //SelectId FirstName
         sqlinvoice.SelectColumn(sqlpayee.LastName); //SelectId LastName
         sqlinvoice.SelectColumn(10980); // SelectId Invoice Number
         sqlinvoice.SelectColumn(10986); // InvoiceDate
         sqlinvoice.SelectColumn(sqlpayee.PayeeId); // for future use
         sqlinvoice.SelectColumn(10996); // SelectId FinalAmount
         sqlinvoice.SelectColumn(10995); // SelectId Balance
         sqlinvoice.SelectColumn(10990); // SelectId PayeeId
         sqlinvoice.SelectColumn(10991); // SelectId ExpenditureCategoryId
         sqlinvoice.SelectColumn(10981); // SelectId PaidFlag
         // PrintPage_Header ends a group at the first row whose ExpenditureCategoryId differs, so
         // this order must keep each category's rows adjacent; otherwise one category would get
         // more than one heading and subtotal.
         sqlinvoice.strOrder = "CL010991,CL010986," + sqlpayee.CompanyName.SqlColName + "," + sqlpayee.LastName.SqlColName;
         //
         sqlinvoice.SqlLoad(null);
         //
         // SqlTable Expenditure Category
         //
         sqlexpensecategory.SqlLoad(null);

         //======================================================================
         // Launch
         //======================================================================
         PrintFont = ExtDeskNet.ExtDesk_Font.Arial_8pt_Regular;
         TitleFont = ExtDeskNet.ExtDesk_Font.Arial_12pt_Bold;
         Title2Font = ExtDeskNet.ExtDesk_Font.Arial_8pt_Bold;
         ctlPrint = new System.Windows.Forms.PrintDialog();
         ctlPrint.UseEXDialog = true;
         // The same PrinterSettings object goes to the dialog and later to the document, so the
         // printer and options the user picks reach the print job.
         System.Drawing.Printing.PrinterSettings PrinterSettings = new System.Drawing.Printing.PrinterSettings();
         ctlPrint.PrinterSettings = PrinterSettings;
         //
         System.Windows.Forms.DialogResult result = ctlPrint.ShowDialog();
         //
         //
         if (result != System.Windows.Forms.DialogResult.OK) return;
         //
         //
         ExtDeskNet.ExtDesk_PrintDocument doc = new ExtDeskNet.ExtDesk_PrintDocument(context);
         // Reached only when the dialog returned OK; on cancel Launch returns with both tables
         // loaded and no document created.
         doc.PrinterSettings = PrinterSettings;
         doc.ReportId = 53305; // Invoice By Category List Simple
         doc.ReportPreferenceVersion = 1;
         doc.ProcessPreferences();
         //
         // Set up default page settings
         //
         System.Drawing.Printing.PageSettings PageSettings;
         PageSettings = doc.DefaultPageSettings;
         SetPageMetricsNew(PageSettings);
         //

         //
         // Register PrintDocument event handlers
         //
         doc.RegisterBeginPrint(new System.Drawing.Printing.PrintEventHandler(BeginPrint));
         // PrintPage is raised once per page until it sets HasMorePages to false; the state
         // carried between pages lives in PrintRow, intStopRow and the sum fields.
         doc.RegisterPrintPage(new System.Drawing.Printing.PrintPageEventHandler(PrintPage));
         doc.RegisterEndPrint(new System.Drawing.Printing.PrintEventHandler(EndPrint));
         //
         // Check to see if we need to preview
         //
         if (PreviewBeforePrinting)
         {
            // In preview mode the preview dialog holds the document; otherwise the document prints
            // straight to the chosen printer.
            ExtDeskNet.ExtDesk_Card_PrintPreview dialog = new ExtDeskNet.ExtDesk_Card_PrintPreview(context, formParent, ReportTitle);
            dialog.ctlPrintPreview.Document = doc;
            dialog.PrintObj = this;
            formParent.CallDialogDepending(dialog);

         }
         else
         doc.Print();
      }
      //======================================================================
      // PrintPage
      //======================================================================
      private void PrintPage(Object sender, System.Drawing.Printing.PrintPageEventArgs printpageeventargs)
      {
         // Every page redraws the title, run time and page number from the top margin, then
         // continues the rows from PrintRow.
         PrintPageProlog(sender, printpageeventargs);
         //
         // Title
         //
         x = MarginLeft;
         y = MarginTop;
         Font = TitleFont;
         // An empty begin date gives the title without a date range.
         if (strBeginDate != "")
            DrawString("Invoice Category List " + strBeginDate + " to " + strEndDate);
         else
            DrawString("Invoice Category List");
         //
         // RunDateTime
         //
         Font = PrintFont;
         y = MarginTop;
         // All three header strings share y = MarginTop; the run time starts halfway across the
         // body.
         x = MarginLeft + (BodyWidth / 2);
         DrawString(System.DateTime.Now.ToString("g"));
         //
         // Page Number
         //
         y = MarginTop;
         string strPage = "Page " + PageNum.ToString();
         int intPageWidth = MeasureStringWidth(strPage);
         // Right-aligns the label 10 units inside the body's right edge: with MarginLeft 50,
         // BodyWidth 700 and label width 40, x = 50 + 700 - 50 = 700.
         x = MarginLeft + BodyWidth - (intPageWidth + 10);
         DrawString(strPage);
         //
         // Size for lines
         //
         y += 20;
         //
         // Items
         //
         while (PrintRow < sqlinvoice.dtable.Rows.Count)
         {
            //============================================================
            // Check for Cancel
            // See if Cancel has been clicked
            //============================================================
            ExtCore.ExtCore_Application.DoEvents(context);
            //
            //
            sqlinvoice.GetData(PrintRow);
            //
            // See if we are at the next report.
            //
            if (intGlobalExpensecategoryID != 0)
            {
               // Both branches load the current row's category, so each pass tracks the category
               // about to print, which PrintPage_Header uses for the heading and compares later
               // rows against.
               intGlobalExpensecategoryID = sqlinvoice.ExpenditureCategoryId.Data;
            }
            else
               intGlobalExpensecategoryID = sqlinvoice.ExpenditureCategoryId.Data;
            //
            // See if there is room for the first item
            //
            int intValue = PrintPage_CalcSpaceNeeded();
            // If the heading plus the estimated rows do not fit in what is left of the page, the
            // page ends here; PrintRow still points at this row, so the next page starts the
            // category with its heading.
            if (!IsSpaceLeft(intValue))
            {
               break;
            }
            //
            // Print Header Stuff
            //
            PrintPage_Header();
            //
            // Stop Now
            //
            if (intStopRow == PrintRow)
            {
               // The page limit fell inside this category; PrintRow stays on the stop row, so the
               // next page repeats the heading and continues the same subtotal.
               break;
            }
         } //While
         //
         //
         x = MarginLeft;
         // Closing double rule with a linen band between, drawn on every page, finished or not.
         DrawHorizontalLine(System.Drawing.Pens.Gray);
         FillRectangle(System.Drawing.Brushes.Linen, -1, 5);
         y += 5;
         DrawHorizontalLine(System.Drawing.Pens.Gray);
         //
         //
         //
         if (PrintRow >= sqlinvoice.dtable.Rows.Count)
         {
            // Grand totals appear only once PrintRow has passed the last row; with an empty result
            // the loop never runs, so page one shows zero totals and ends.
            OpenSection();
            string strprint = "Amount Total " + decTotal.ToString("c");
            int intStringWidth = MeasureStringWidth(strprint);
            // Same right edges as the item columns: x = 360 - (width + 10), so a 60-wide string
            // starts at 290 and ends at 350.
            x = 360 - (intStringWidth + 10);
            DrawString(strprint, false);
            strprint = " Balance Total " + decTotal2.ToString("c");
            intStringWidth = MeasureStringWidth(strprint);
            x = 520 - (intStringWidth + 10);
            DrawString(strprint);
            CloseSection();
            OpenSection();
            DrawString("Balance's are of the date printed not reporting dates");
            CloseSection();
            //
            // No More Pages
            //
            printpageeventargs.HasMorePages = false;
         }
         else
         {
            //
            // More Pages
            //
            printpageeventargs.HasMorePages = true;
         }

      }

      //======================================================================
      // Print Page - Calculate The Amount of Space Needed
      //======================================================================
      private int PrintPage_CalcSpaceNeeded()
      {
         // Estimates the height of the category starting at PrintRow and, as a side effect, sets
         // intStopRow; PrintRow is moved during the scan and restored before returning.
         int intValue = 0;
         //
         // The size of the category heading
         //
         intValue = 10;
         // Heading block: 10 plus two 15-unit rows, so 40 before any item.
         RowHeight = 15;
         intValue += RowHeight;
         intValue += RowHeight;
         //
         // Rows left on the page
         //
         int SaveRow = PrintRow;
         // The scan starts at the next row, so any stop row lies after the row whose heading is
         // about to print.
         PrintRow++;
         // The scan goes past category boundaries, up to the end of the table, and stops only at
         // the first row that no longer fits with 75 units kept in reserve.
         for (; PrintRow < sqlinvoice.dtable.Rows.Count; PrintRow++)
         {
            sqlinvoice.GetData(PrintRow);
            intValue += RowHeight;
            if (!IsSpaceLeft(intValue + 75))
            {
               // PrintPage_Header and PrintPage both break when PrintRow reaches this row.
               intStopRow = PrintRow;
               break;
            }
            // Cleared for each row that fits, so intStopRow ends as 0 when all remaining rows fit;
            // when no row follows the current one, the body never runs and intStopRow keeps its
            // earlier value.
            intStopRow = 0;
         } //For
         PrintRow = SaveRow;
         // Reloads the current row, because the scan left the column objects on a later row.
         sqlinvoice.GetData(PrintRow);
         //
         intValue += RowHeight;
         // Adds four more 15-unit rows, 60 in all; with three following rows that fit, the
         // estimate is 40 + 45 + 60 = 145.
         intValue += RowHeight;
         intValue += RowHeight;
         intValue += RowHeight;
         // Capped so the estimate never asks for more than BodyHeight - 200; with BodyHeight 1000
         // any estimate above 800 becomes 800, and rows beyond the real space are handled by
         // intStopRow instead.
         if (intValue > (BodyHeight - 200))
         {
            intValue = BodyHeight;
            intValue -= 200;
         }
         return intValue;
      }
      //======================================================================
      // Process Header
      //======================================================================
      private void PrintPage_Header()
      {
         // Draws the heading for intGlobalExpensecategoryID and the column captions, then items
         // from PrintRow until the category changes, the table ends or intStopRow is reached,
         // leaving PrintRow on the first row not drawn.
         System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black, 3);
         //
         xCol = MarginLeft;
         x = xCol;
         //
         OpenSection();
         DrawHorizontalLine(pen);
         y += 5;
         DrawHorizontalLine(System.Drawing.Pens.Black);
         FillRectangle(System.Drawing.Brushes.Linen, -1, 25);
         y += 5;
         // The description is looked up in the category table loaded in Launch, by the id that
         // PrintPage set.
         DrawHeading(sqlexpensecategory.FindCategoryDescription(intGlobalExpensecategoryID));
         y += 20;
         DrawHorizontalLine(System.Drawing.Pens.Gray);
         y += 5;
         CloseSection();
         OpenSection();
         // Captions are laid out with fixed widths, while item amounts are right-aligned at the
         // absolute x positions 360 and 520.
         DrawString("Name", 160);
         DrawString("Date", 100);
         DrawString("Amount", 100);
         x += 60;
         DrawString("Balance", 100);
         CloseSection();
         //
         // Show initial Row
         //
         PrintPage_Item();
         // The first row is drawn unconditionally, since any stop row lies after it.
         PrintRow++;
         //
         // Do remaining rows for that report
         //
         for (; PrintRow < sqlinvoice.dtable.Rows.Count; PrintRow++)
         {
            sqlinvoice.GetData(PrintRow);
            // A new category leaves PrintRow on that category's first row, where the page loop
            // picks it up.
            if (intGlobalExpensecategoryID != sqlinvoice.ExpenditureCategoryId.Data)
            {
               //
               // Get out of loop we are at the begining of a new category
               //
               break;
            }
            //
            // Stop Now
            //
            if (intStopRow == PrintRow)
            {
               // No subtotal follows when the stop row ends the category, so its sums carry into
               // the next page and print once the category finishes.
               break;
            }
            //
            PrintPage_Item();
         }
         //
         // Category Total
         //
         if (intStopRow != PrintRow)
            PrintPage_Total();
         NewLine();

      }
      //======================================================================
      // Process Items
      //======================================================================
      private void PrintPage_Item()
      {
         //
         // Calculate Height
         //
         RowHeight = 15;
         //
         // Print Begin
         //
         OpenSection();
         // Each item moves down 15, matching the RowHeight counted per row in the space estimate.
         y += 15;
         string strPayee = sqlpayee.CompanyName.Text;
         // With no company name, the name falls back to first and last name.
         if (strPayee.Length < 1)
         {
            strPayee = sqlpayee.FirstName.Text;
            strPayee += " ";
            strPayee += sqlpayee.LastName.Text;
         }
         DrawString(strPayee, 160);
         DrawString(sqlinvoice.InvoiceDate.Data.ToString("MM/dd/yyyy"), 100);
         string strguts = sqlinvoice.FinalAmount.Data.ToString("c");
         int intStringWidth = MeasureStringWidth(strguts);
         // Right-aligns the amount so it ends at x 350; for example, a string 45 wide starts at
         // 305.
         x = 360 - (intStringWidth + 10);
         DrawString(strguts, false);
         strguts = sqlinvoice.Balance.Data.ToString("c");
         intStringWidth = MeasureStringWidth(strguts);
         x = 520 - (intStringWidth + 10);
         DrawString(strguts, false);
         // Each drawn item adds to both the category sums and the grand totals.
         decSubTotal += sqlinvoice.FinalAmount.Data;
         decSubTotal2 += sqlinvoice.Balance.Data;
         decTotal += sqlinvoice.FinalAmount.Data;
         decTotal2 += sqlinvoice.Balance.Data;
         CloseSection();
      }
      //======================================================================
      // Process Totals
      //======================================================================
      private void PrintPage_Total()
      {
         //
         // Calculate Height
         //
         RowHeight = 15;
         //
         // Print Begin
         //
         OpenSection();
         // Total line: an empty name cell, the label under the date column, and the subtotals
         // right-aligned like the items.
         y += 15;
         DrawString("", 160);
         DrawString("Total", 100);
         string strguts = decSubTotal.ToString("c");
         int intStringWidth = MeasureStringWidth(strguts);
         x = 360 - (intStringWidth + 10);
         DrawString(strguts, false);
         strguts = decSubTotal2.ToString("c");
         intStringWidth = MeasureStringWidth(strguts);
         x = 520 - (intStringWidth + 10);
         DrawString(strguts, false);
         CloseSection();
         // Zeroing here starts the next category at 0; because a category cut off by intStopRow is
         // not totalled until it ends, its sums keep growing across the page break.
         decSubTotal = 0;
         decSubTotal2 = 0;
      }
   }
   //======================================================================
   // Invoice Category List - Total
   //======================================================================
   public class TrlDesk_Print_Invoice_ByCategory_Total : TrlDesk_Print
   {
   /// <summary>
   /// Uses the same fields and page flow as the Simple report but draws no item lines, only each
   /// category's heading and labelled totals.
   /// </summary>
   private string strBeginDate;
   private string strEndDate;
      //
      public TrlCore.TrlCore_SqlTable_ExpenditureCategory sqlexpensecategory;
      public TrlCore.TrlCore_SqlTable_Invoice sqlinvoice;
      public TrlCore.TrlCore_SqlTable_Payee sqlpayee;
      //
      private decimal decSubTotal = 0;
      private decimal decSubTotal2 = 0;
      private decimal decTotal = 0;
      private decimal decTotal2 = 0;
      //
      public int intGlobalExpensecategoryID = 0;
      /// <summary>
      /// Stop row set by PrintPage_CalcSpaceNeeded; 0 means no stop.
      /// </summary>
      public int intStopRow = 0;
      public int RowsPerPage = 8;

      //======================================================================
      // Constructor
      //======================================================================
      public TrlDesk_Print_Invoice_ByCategory_Total(TrlCore.TrlCore_Context context)
      : base(context)
      {
         sqlexpensecategory = new TrlCore.TrlCore_SqlTable_ExpenditureCategory(context, true);
         sqlinvoice = new TrlCore.TrlCore_SqlTable_Invoice(context);
         sqlpayee = new TrlCore.TrlCore_SqlTable_Payee(context);
      }

      //======================================================================
      // Other Stuff
      //======================================================================
      private void BeginPrint(Object sender, System.Drawing.Printing.PrintEventArgs printeventargs)
      {
         // Resets the cursor and sums for each print job, as in the Simple report.
         PageNum = 0;
         PrintRow = 0;
         decSubTotal = 0;
         decSubTotal2 = 0;
         decTotal = 0;
         decTotal2 = 0;
      }


      private void EndPrint(Object sender, System.Drawing.Printing.PrintEventArgs printeventargs)
      {
      }
      //======================================================================
      // Launch
      //======================================================================
      public void Launch(string strBeginDate, string strEndDate)
      {
         //Store Dates
         //
         this.strBeginDate = strBeginDate;
         this.strEndDate = strEndDate;
         //
         // SqlTable Invoice
         //
         sqlinvoice.Join(sqlpayee, "CL010996", sqlpayee.PayeeId.SqlColName);
         //
         sqlinvoice.SelectColumn(10993); //SelectId Invoice Id
         sqlinvoice.SelectColumn(sqlpayee.CompanyName); //SelectId CompanyName
         sqlinvoice.SelectColumn(sqlpayee.FirstName); //SelectId FirstName
         sqlinvoice.SelectColumn(sqlpayee.LastName); //SelectId LastName
         sqlinvoice.SelectColumn(10980); // SelectId Invoice Number
         sqlinvoice.SelectColumn(10986); // InvoiceDate
         sqlinvoice.SelectColumn(sqlpayee.PayeeId); // for future use
         sqlinvoice.SelectColumn(10996); // SelectId FinalAmount
         sqlinvoice.SelectColumn(10995); // SelectId Balance
         sqlinvoice.SelectColumn(10990); // SelectId PayeeId
         sqlinvoice.SelectColumn(10991); // SelectId ExpenditureCategoryId
         sqlinvoice.SelectColumn(10981); // SelectId PaidFlag
         // The grouping in PrintPage_Header needs each category's rows to be adjacent in this
         // order.
         sqlinvoice.strOrder = "CL010991,CL010986," + sqlpayee.CompanyName.SqlColName + "," + sqlpayee.LastName.SqlColName;
         //
         sqlinvoice.SqlLoad(null);
         //
         // SqlTable Expenditure Category
         //
         sqlexpensecategory.SqlLoad(null);

         //======================================================================
         // Launch
         //======================================================================
         PrintFont = ExtDeskNet.ExtDesk_Font.Arial_8pt_Regular;
         TitleFont = ExtDeskNet.ExtDesk_Font.Arial_12pt_Bold;
         Title2Font = ExtDeskNet.ExtDesk_Font.Arial_8pt_Bold;
         ctlPrint = new System.Windows.Forms.PrintDialog();
         ctlPrint.UseEXDialog = true;
         // The dialog and the document share this object, so the user's printer choice reaches the
         // document.
         System.Drawing.Printing.PrinterSettings PrinterSettings = new System.Drawing.Printing.PrinterSettings();
         ctlPrint.PrinterSettings = PrinterSettings;
         //
         System.Windows.Forms.DialogResult result = ctlPrint.ShowDialog();
         //
         //
         if (result != System.Windows.Forms.DialogResult.OK) return;
         //
         //
         ExtDeskNet.ExtDesk_PrintDocument doc = new ExtDeskNet.ExtDesk_PrintDocument(context);
         doc.PrinterSettings = PrinterSettings;
         doc.ReportId = 53306; // Invoice By Category List Total
         doc.ReportPreferenceVersion = 1;
         doc.ProcessPreferences();
         //
         // Set up default page settings
         //
         System.Drawing.Printing.PageSettings PageSettings;
         PageSettings = doc.DefaultPageSettings;
         SetPageMetricsNew(PageSettings);
         //

         //
         // Register PrintDocument event handlers
         //
         doc.RegisterBeginPrint(new System.Drawing.Printing.PrintEventHandler(BeginPrint));
         // Raised for each page until PrintPage sets HasMorePages to false.
         doc.RegisterPrintPage(new System.Drawing.Printing.PrintPageEventHandler(PrintPage));
         doc.RegisterEndPrint(new System.Drawing.Printing.PrintEventHandler(EndPrint));
         //
         // Check to see if we need to preview
         //
         if (PreviewBeforePrinting)
         {
            ExtDeskNet.ExtDesk_Card_PrintPreview dialog = new ExtDeskNet.ExtDesk_Card_PrintPreview(context, formParent, ReportTitle);
            dialog.ctlPrintPreview.Document = doc;
            dialog.PrintObj = this;
            formParent.CallDialogDepending(dialog);

         }
         else
         doc.Print();
      }
      //======================================================================
      // PrintPage
      //======================================================================
      private void PrintPage(Object sender, System.Drawing.Printing.PrintPageEventArgs printpageeventargs)
      {
         // The page heading matches the Simple report, including the title text.
         PrintPageProlog(sender, printpageeventargs);
         //
         // Title
         //
         x = MarginLeft;
         y = MarginTop;
         Font = TitleFont;
         if (strBeginDate != "")
            DrawString("Invoice Category List " + strBeginDate + " to " + strEndDate);
         else
            DrawString("Invoice Category List");
         //
         // RunDateTime
         //
         Font = PrintFont;
         y = MarginTop;
         x = MarginLeft + (BodyWidth / 2);
         DrawString(System.DateTime.Now.ToString("g"));
         //
         // Page Number
         //
         y = MarginTop;
         string strPage = "Page " + PageNum.ToString();
         int intPageWidth = MeasureStringWidth(strPage);
         x = MarginLeft + BodyWidth - (intPageWidth + 10);
         DrawString(strPage);
         //
         // Size for lines
         //
         y += 20;
         //
         // Items
         //
         while (PrintRow < sqlinvoice.dtable.Rows.Count)
         {
            //============================================================
            // Check for Cancel
            // See if Cancel has been clicked
            //============================================================
            ExtCore.ExtCore_Application.DoEvents(context);
            //
            //
            sqlinvoice.GetData(PrintRow);
            //
            // See if we are at the next report.
            //
            if (intGlobalExpensecategoryID != 0)
            {
               // Tracks the category of the row about to be summed, for the heading and the group
               // comparison.
               intGlobalExpensecategoryID = sqlinvoice.ExpenditureCategoryId.Data;
            }
            else
               intGlobalExpensecategoryID = sqlinvoice.ExpenditureCategoryId.Data;
            //
            // See if there is room for the first item
            //
            int intValue = PrintPage_CalcSpaceNeeded();
            // Leaves PrintRow on this category so the next page starts it with its heading.
            if (!IsSpaceLeft(intValue))
            {
               break;
            }
            //
            // Print Header Stuff
            //
            PrintPage_Header();
            //
            // Stop Now
            //
            if (intStopRow == PrintRow)
            {
               // The stop row fell inside the category; the next page repeats its heading and
               // continues its subtotal.
               break;
            }
         } //While
         //
         //
         x = MarginLeft;
         DrawHorizontalLine(System.Drawing.Pens.Gray);
         FillRectangle(System.Drawing.Brushes.Linen, -1, 5);
         y += 5;
         DrawHorizontalLine(System.Drawing.Pens.Gray);
         //
         //
         //
         if (PrintRow >= sqlinvoice.dtable.Rows.Count)
         {
            // Grand totals, printed only after the last row has been summed.
            OpenSection();
            string strprint = "Amount Total " + decTotal.ToString("c");
            int intStringWidth = MeasureStringWidth(strprint);
            x = 360 - (intStringWidth + 10);
            DrawString(strprint, false);
            strprint = " Balance Total " + decTotal2.ToString("c");
            intStringWidth = MeasureStringWidth(strprint);
            x = 520 - (intStringWidth + 10);
            DrawString(strprint);
            CloseSection();
            OpenSection();
            DrawString("Balance's are of the date printed not reporting dates");
            CloseSection();
            //
            // No More Pages
            //
            printpageeventargs.HasMorePages = false;
         }
         else
         {
            //
            // More Pages
            //
            printpageeventargs.HasMorePages = true;
         }

      }

      //======================================================================
      // Print Page - Calculate The Amount of Space Needed
      //======================================================================
      private int PrintPage_CalcSpaceNeeded()
      {
         // Same estimate as the Simple report, except that scanned rows add no height because this
         // report draws no item lines; the result is 40 + 60 = 100 unless BodyHeight is below 300.
         int intValue = 0;
         //
         // The size of the category heading
         //
         intValue = 10;
         RowHeight = 15;
         intValue += RowHeight;
         intValue += RowHeight;
         //
         // Rows left on the page
         //
         int SaveRow = PrintRow;
         PrintRow++;
         for (; PrintRow < sqlinvoice.dtable.Rows.Count; PrintRow++)
         {
            sqlinvoice.GetData(PrintRow);
            // The argument stays 115 (40 + 75) on every pass, since intValue does not grow inside
            // this loop.
            if (!IsSpaceLeft(intValue + 75))
            {
               intStopRow = PrintRow;
               break;
            }
            intStopRow = 0;
         } //For
         PrintRow = SaveRow;
         // Reloads the current row after the scan moved past it.
         sqlinvoice.GetData(PrintRow);
         //
         intValue += RowHeight;
         intValue += RowHeight;
         intValue += RowHeight;
         intValue += RowHeight;
         if (intValue > (BodyHeight - 200))
         {
            intValue = BodyHeight;
            intValue -= 200;
         }
         return intValue;
      }
      //======================================================================
      // Process Header
      //======================================================================
      private void PrintPage_Header()
      {
         // Draws the category heading, then sums rows through PrintPage_Item without drawing them,
         // stopping on a category change, the end of the table or intStopRow, with PrintRow left
         // on the first row not summed.
         System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black, 3);
         //
         xCol = MarginLeft;
         x = xCol;
         //
         OpenSection();
         DrawHorizontalLine(pen);
         y += 5;
         DrawHorizontalLine(System.Drawing.Pens.Black);
         FillRectangle(System.Drawing.Brushes.Linen, -1, 25);
         y += 5;
         DrawHeading(sqlexpensecategory.FindCategoryDescription(intGlobalExpensecategoryID));
         y += 20;
         DrawHorizontalLine(System.Drawing.Pens.Gray);
         y += 5;
         CloseSection();

         OpenSection();
         CloseSection();
         //
         // Show initial Row
         //
         PrintPage_Item();
         // The first row is counted before the loop, so each heading has at least one invoice in
         // its totals.
         PrintRow++;
         //
         // Do remaining rows for that report
         //
         for (; PrintRow < sqlinvoice.dtable.Rows.Count; PrintRow++)
         {
            sqlinvoice.GetData(PrintRow);
            // A different category ends this group; the page loop starts the next one from here.
            if (intGlobalExpensecategoryID != sqlinvoice.ExpenditureCategoryId.Data)
            {
               //
               // Get out of loop we are at the begining of a new category
               //
               break;
            }
            //
            // Stop Now
            //
            if (intStopRow == PrintRow)
            {
               break;
            }
            //
            PrintPage_Item();
         }
         //
         // Category Total
         //
         if (intStopRow != PrintRow)
            PrintPage_Total();
         NewLine();

      }
      //======================================================================
      // Process Items
      //======================================================================
      private void PrintPage_Item()
      {
         // Only builds up the sums and draws nothing, so y does not move for each invoice.
         decSubTotal += sqlinvoice.FinalAmount.Data;
         decSubTotal2 += sqlinvoice.Balance.Data;
         decTotal += sqlinvoice.FinalAmount.Data;
         decTotal2 += sqlinvoice.Balance.Data;
      }
      //======================================================================
      // Process Totals
      //======================================================================
      private void PrintPage_Total()
      {
         //
         // Calculate Height
         //
         RowHeight = 15;
         //
         // Print Begin
         //
         OpenSection();
         // One line per category; the sums carry "Amount" and "Balance" labels because this report
         // draws no column captions.
         y += 15;
         DrawString("", 160);
         DrawString("Total", 100);
         string strguts;
         strguts = "Amount " + decSubTotal.ToString("c");
         int intStringWidth = MeasureStringWidth(strguts);
         x = 360 - (intStringWidth + 10);
         DrawString(strguts, false);
         strguts = "Balance " + decSubTotal2.ToString("c");
         intStringWidth = MeasureStringWidth(strguts);
         x = 520 - (intStringWidth + 10);
         DrawString(strguts, false);
         CloseSection();
         // Resets the category sums so the next heading's total starts at 0.
         decSubTotal = 0;
         decSubTotal2 = 0;
      }
   }
}
