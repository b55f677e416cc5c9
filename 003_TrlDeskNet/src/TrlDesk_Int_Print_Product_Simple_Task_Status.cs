/*
 * Prints the loaded tasks grouped by TaskStatusId, each group headed by its status text and each
 * row naming the assigned employee. Launch runs six SqlLoad calls, each after AltWhere sets a
 * different TaskStatusId value, then asks for a printer and registers BeginPrint, PrintPage and
 * EndPrint on the print document. PrintPage walks sqlTask.dtable from the shared PrintRow cursor.
 * It uses PrintPage_CalcSpaceNeeded to look ahead for intStopRow, PrintPage_Header to print a
 * group, and PrintPage_Item for each row. Group subtotals and grand totals are fields, so a group
 * cut at a page end keeps its subtotal into the next page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Int_Print_Product_Simple_Task_Status : TrlDesk_Print
    {

        /// <summary>
        /// Re-exposes the base context as TrlCore_Context; the constructor passes a TrlCore_Context
        /// to base, so the cast holds.
        /// </summary>
        public new TrlCore_Context context
        {
            get { return (TrlCore_Context)base.context; }
        }
        public TrlCore_SqlTable_Employee sqlEmployee;
        public TrlCore_SqlTable_ProductRelease sqlRelease;
        public TrlCore_SqlTable_Task sqlTask;

        /// <summary>
        /// decTotal and intCountTotal are the current group's subtotal, cleared by PrintPage_Total;
        /// decTotalHours and intTotalTasks keep adding across every group for the grand total.
        /// </summary>
        decimal decTotal = 0;
        decimal decTotalHours = 0;
        int intCountTotal = 0;
        /// <summary>
        /// Group key: the TaskStatusId of the row that opened the current group; PrintPage_Header
        /// ends the group at the first row with another value.
        /// </summary>
        public int intstatusID = 0;

        /// <summary>
        /// First row the look-ahead found would not fit; 0 means none, which works because the
        /// look-ahead starts at PrintRow + 1 and never picks row 0.
        /// </summary>
        public int intStopRow = 0;
        int intTotalTasks = 0;

        public int RowsPerPage = 8;

        public TrlDesk_Int_Print_Product_Simple_Task_Status(TrlCore_Context context)
          : base(context)
        {
            this.sqlEmployee = new TrlCore_SqlTable_Employee(context);
            this.sqlRelease = new TrlCore_SqlTable_ProductRelease(context);
            this.sqlTask = new TrlCore_SqlTable_Task(context);
        }

        private void BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs printeventargs)
        {
            PageNum = 0;
            PrintRow = 0;
        }

        private void EndPrint(object sender, System.Drawing.Printing.PrintEventArgs printeventargs)
        {
        }

        public void Launch()
        {

            sqlTask.Join(sqlEmployee, "CL021523", "CL021615");
            sqlTask.Join(sqlRelease, "CL021517", "CL021512");

            sqlTask.SelectColumn(21503);
            sqlTask.SelectColumn(21515);
            sqlTask.SelectColumn(21616);
            sqlTask.SelectColumn(21670);
            sqlTask.SelectColumn(21524);
            sqlTask.SelectColumn(21505);
            sqlTask.SelectColumn(21509);
            sqlTask.SelectColumn(21508);
            sqlTask.SelectColumn(21531);
            sqlTask.SelectColumn(21506);
            sqlTask.SelectColumn(21523);
            sqlTask.SelectColumn(21510);
            sqlTask.SelectColumn(21543);
            // Grouping compares the TaskStatusId of consecutive rows, so rows with the same status
            // must sit together in dtable. A status that reappears later would start a second
            // group with the same heading.
            sqlTask.strOrder = "CL021543,CL021515,CL021509,CL021508";
            // Each AltWhere call sets an equality condition on TaskStatusId before the SqlLoad
            // that follows it.
            sqlTask.AltWhere(sqlTask.TaskStatusId, "=",  21673);
            sqlTask.SqlLoad(null);
            sqlTask.AltWhere(sqlTask.TaskStatusId, "=",  21674);
            sqlTask.SqlLoad(null);
            sqlTask.AltWhere(sqlTask.TaskStatusId, "=", 22104);
            sqlTask.SqlLoad(null);
            sqlTask.AltWhere(sqlTask.TaskStatusId, "=",  21672);
            sqlTask.SqlLoad(null);
            sqlTask.AltWhere(sqlTask.TaskStatusId, "=",  21675);
            sqlTask.SqlLoad(null);
            sqlTask.AltWhere(sqlTask.TaskStatusId, "=",  22103);
            sqlTask.SqlLoad(null);

            PrintFont = ExtDesk_Font.Arial_8pt_Regular;
            TitleFont = ExtDesk_Font.Arial_12pt_Bold;
            Title2Font = ExtDesk_Font.Arial_8pt_Bold;

            ctlPrint = new PrintDialog();
            ctlPrint.UseEXDialog = true;

            System.Drawing.Printing.PageSettings pagesettings;
            System.Drawing.Printing.PrinterSettings printersettings = new System.Drawing.Printing.PrinterSettings();
            ctlPrint.PrinterSettings = printersettings;

            // The rows are already loaded here; any result other than OK returns before a print
            // document is built.
            DialogResult result = ctlPrint.ShowDialog();

            if (result != DialogResult.OK)
                return;

            ExtDesk_PrintDocument printdoc = new ExtDesk_PrintDocument(context);

            printdoc.PrinterSettings = printersettings;
            printdoc.ReportId = 53320;
            printdoc.ReportPreferenceVersion = 1;
            printdoc.ProcessPreferences();

            pagesettings = printdoc.DefaultPageSettings;
            SetPageMetricsNew(pagesettings);

            printdoc.RegisterBeginPrint(BeginPrint);
            printdoc.RegisterPrintPage(PrintPage);
            printdoc.RegisterEndPrint(EndPrint);

            if (PreviewBeforePrinting)
            {
                ExtDesk_Card_PrintPreview dialogForm = new ExtDesk_Card_PrintPreview(context, formParent, ReportTitle);
                dialogForm.ctlPrintPreview.Document = printdoc;
                formParent.CallDialogDepending(dialogForm);
            }
            else
                printdoc.Print();

        }

        /// <summary>
        /// Lays out one page: title, date and a right-aligned page number, then groups until the
        /// space check or the stop row ends the page, then a closing band. HasMorePages stays true
        /// until PrintRow passes the last row.
        /// </summary>
        private void PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs printpageeventargs)
        {
            PrintPageProlog(sender, printpageeventargs);

            x = MarginLeft;
            y = MarginTop;
            Font = TitleFont;
            DrawString("Task List by Status");
            Font = PrintFont;

            y = MarginTop;
            x = MarginLeft + (BodyWidth / 2);
            DrawString(DateTime.Now.ToString("g"));

            y = MarginTop;
            string Page = "Page " + PageNum.ToString();
            int pagewidth = MeasureStringWidth(Page);
            // With MarginLeft 50, BodyWidth 700 and a label 40 wide, x = 50 + 700 - 50 = 700,
            // leaving 10 units before the right edge.
            x = MarginLeft + BodyWidth - (pagewidth + 10);
            DrawString(Page);

            y = y + 20;

            while (PrintRow < sqlTask.dtable.Rows.Count)
            {
                ExtCore.ExtCore_Application.DoEvents(context);

                sqlTask.GetData(PrintRow);
                // Takes the group key from the row at PrintRow, which opens the next group.
                if (intstatusID != 0 )
                {
                    intstatusID = sqlTask.TaskStatusId.Data;
                }
                else
                    intstatusID = sqlTask.TaskStatusId.Data;

                int intSpaceNeeded = PrintPage_CalcSpaceNeeded();
                // If the group does not fit, the page ends with PrintRow still on this row, so the
                // next page starts with its heading.
                if (!IsSpaceLeft(intSpaceNeeded))
                    break;

                PrintPage_Header();
                // The group reached the stop row, so its remaining rows continue on the next page.
                if (intStopRow == PrintRow)
                    break;

            }
            x = MarginLeft;
            DrawHorizontalLine(Pens.Gray);
            FillRectangle(Brushes.Linen, -1, 5);
            y = y + 5;
            DrawHorizontalLine(Pens.Gray);

            if (PrintRow >= sqlTask.dtable.Rows.Count)
            {
                OpenSection();
                DrawString("", 400);
                DrawString("Total Hours " + decTotalHours.ToString(".00") + " Total Tasks " + intTotalTasks.ToString(), 300);
                CloseSection();
                printpageeventargs.HasMorePages = false;
            }
            else
                printpageeventargs.HasMorePages = true;

        }
        /// <summary>
        /// Estimates the height for the group at PrintRow: 10, plus two heading rows, plus one row
        /// for each following row until one would not fit with 75 to spare, plus four more rows.
        /// With three following rows that fit, the estimate is 10 + 30 + 45 + 60 = 145. The scan
        /// crosses group boundaries, so intStopRow also governs later groups on this page.
        /// </summary>
        private int PrintPage_CalcSpaceNeeded()
        {
            int intSpaceNeeded = 0;

            intSpaceNeeded = 10;
            RowHeight = 15;
            intSpaceNeeded += RowHeight;
            intSpaceNeeded += RowHeight;

            // Save pointer before looping
            int intReset = PrintRow;
            PrintRow++;
            for (; PrintRow < sqlTask.dtable.Rows.Count; PrintRow++)
            {
                sqlTask.GetData(PrintRow);
                intSpaceNeeded += RowHeight;
                if (!IsSpaceLeft(intSpaceNeeded + 75))
                {
                    intStopRow = PrintRow;
                    break;
                }
                // This is cleared while rows fit. When PrintRow is the last row the loop is
                // skipped, and the earlier intStopRow stays.
                intStopRow = 0;
            }
            // The look-ahead's GetData calls moved sqlTask, so the cursor and the current row's
            // data are restored before PrintPage_Header reads them.
            PrintRow = intReset;
            sqlTask.GetData(PrintRow);
            intSpaceNeeded += RowHeight;
            intSpaceNeeded += RowHeight;
            intSpaceNeeded += RowHeight;
            intSpaceNeeded += RowHeight;

            // Capped at BodyHeight - 200; with BodyHeight 1000, an estimate of 900 becomes 800.
            if (intSpaceNeeded > (BodyHeight - 200))
            {
                intSpaceNeeded = BodyHeight;
                intSpaceNeeded -= 200;
            }
            return intSpaceNeeded;

        }
        /// <summary>
        /// Prints the heading band and column titles, then the first item unconditionally. More
        /// items follow until TaskStatusId changes, the stop row is reached or the rows run out.
        /// </summary>
        private void PrintPage_Header()
        {
            
            System.Drawing.Pen borderPen = new System.Drawing.Pen(Color.Black, 3);
            xCol = MarginLeft;
            x = xCol;
            OpenSection();

            DrawHorizontalLine(borderPen);
            y = y + 5;
            DrawHorizontalLine(Pens.Black);
            FillRectangle(Brushes.Linen, -1, 25);
            y = y + 5;
            // The heading is read from the current row, so a group continued on a new page is
            // headed by the same status again.
            int status = sqlTask.TaskStatusId.Data;
            var statusText = context.globalInternal.GetTaskStatus(status);
            DrawHeading(statusText);
            y = y + 20;

            DrawHorizontalLine(Pens.Gray);
            y = y + 5;
            CloseSection();

            OpenSection();
            DrawString("Priority", 25);
            DrawString("Release", 50);
            DrawString("Task Description", 300);
            DrawString("Hours", 50);
            DrawString("Create Date", 90);
            DrawString("Assigned To:", 100);
            DrawString("Notes", 185);

            CloseSection();
            PrintPage_Item();

            PrintRow++;
            for (; PrintRow < sqlTask.dtable.Rows.Count; PrintRow++)
            {
                sqlTask.GetData(PrintRow);
                if (intstatusID != sqlTask.TaskStatusId.Data)
                    break;
                if (intStopRow == PrintRow)
                    break;
                PrintPage_Item();
            }

            // The subtotal prints only when the group finished on this page; otherwise decTotal
            // and intCountTotal carry into the continuation.
            if (intStopRow != PrintRow)
                PrintPage_Total();
            else
            {
            }
            NewLine();
        }
        /// <summary>
        /// Prints one task row from the data GetData last loaded, with the assigned employee's name
        /// where the other report shows status. It draws a gray rule under the row and adds its
        /// hours and count to the group and grand totals.
        /// </summary>
        private void PrintPage_Item()
        {
            RowHeight = 15;
            OpenSection();
            y = y + 15;
            string sText = sqlTask.Description.Text;
            sText = sText.Replace('\n', ' ');
            DrawString(sqlTask.Priority.Text, 25);
            DrawString(sqlRelease.ReleaseName.Text, 50);
            DrawString(sText, 300);
            // The ".00" format has no integer digit placeholder, so 12.5 prints as 12.50 and 0.5
            // as .50.
            DrawString(sqlTask.ProjectedHours.Data.ToString(".00"), 50);
            DrawString(sqlTask.DateCreated.Data.ToString("MM/dd/yyyy"), 90);
            DrawString(sqlEmployee.FirstName.Text+" "+sqlEmployee.LastName.Text,100);

            DrawHorizontalLine(Pens.Gray);
            intCountTotal++;
            intTotalTasks++;
            decTotal = decTotal += sqlTask.ProjectedHours.Data;
            decTotalHours = decTotalHours += sqlTask.ProjectedHours.Data;
            CloseSection();

        }
        private void PrintPage_Total()
        {
            RowHeight = 15;
            OpenSection();
            y = y + 15;
            // An empty 250-wide cell shifts the totals to the right.
            DrawString("", 250);
            DrawString("Total Hours " + decTotal.ToString(".00"), 200);
            DrawString("Total Tasks " + intCountTotal.ToString(), 100);
            CloseSection();
            decTotal = 0;
            intCountTotal = 0;
        }
    }
}
