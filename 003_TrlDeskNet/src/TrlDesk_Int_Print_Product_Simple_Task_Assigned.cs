/*
 * Prints a task list grouped by each task row's AssignVoterId, with the employee's first and last
 * name as each group's heading. Launch loads the joined task, employee and release rows into
 * sqlTask, asks for a printer and registers BeginPrint, PrintPage and EndPrint on a print
 * document. Each PrintPage call walks sqlTask.dtable from the shared PrintRow cursor.
 * PrintPage_CalcSpaceNeeded looks ahead to set intStopRow, PrintPage_Header prints a group through
 * PrintPage_Item, and PrintPage_Total closes a finished group. Subtotals and grand totals are
 * fields, so a group cut at a page end carries its subtotal into the next page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Int_Print_Product_Simple_Task_Assigned : TrlDesk_Print
    {

        /// <summary>
        /// Re-exposes the base context as TrlCore_Context; the constructor passes a TrlCore_Context
        /// to base, so the cast holds for the context set there.
        /// </summary>
        public new TrlCore_Context context
        {
            get { return (TrlCore_Context)base.context; }
        }
        public TrlCore_SqlTable_Employee sqlEmployee;
        public TrlCore_SqlTable_ProductRelease sqlRelease;
        public TrlCore_SqlTable_Task sqlTask;

        /// <summary>
        /// decTotal and intCountTotal are the current group's subtotal and are cleared only by
        /// PrintPage_Total; decTotalHours and intTotalTasks keep adding across every group for the
        /// closing grand total.
        /// </summary>
        decimal decTotal = 0;
        decimal decTotalHours=0;
        int intCountTotal = 0;
        /// <summary>
        /// Group key: the AssignVoterId of the row that opened the current group, which
        /// PrintPage_Header compares to find where the group ends.
        /// </summary>
        public int intstatusID = 0;

        /// <summary>
        /// First row the look-ahead found would not fit; 0 means none, which works because the
        /// look-ahead starts at PrintRow + 1 and so never picks row 0.
        /// </summary>
        public int intStopRow = 0;
        int intTotalTasks = 0;

        public int RowsPerPage = 8;

        public TrlDesk_Int_Print_Product_Simple_Task_Assigned(TrlCore_Context context)
          : base(context)
        {
            this.sqlEmployee = new TrlCore_SqlTable_Employee(context);
            this.sqlRelease = new TrlCore_SqlTable_ProductRelease (context);
            this.sqlTask = new TrlCore_SqlTable_Task (context);
        }

        private void BeginPrint(object sender,System.Drawing.Printing.PrintEventArgs printeventargs)
        {
            PageNum = 0;
            PrintRow = 0;
        }

        private void EndPrint(object sender,System.Drawing.Printing.PrintEventArgs printeventargs)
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
            // PrintPage_Header ends a group at the first row whose AssignVoterId differs, so rows
            // sharing that value must be adjacent in this ordering.
            sqlTask.strOrder = "CL021523,CL021517,CL021543,CL021508,CL021509";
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
            printdoc.ReportId = 53319;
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
        /// Lays out one page: a title line, then whole or partial groups until the space check or
        /// the stop row ends the page, then a closing band. HasMorePages stays true until PrintRow
        /// passes the last row.
        /// </summary>
        private void PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs printpageeventargs)
        {
            PrintPageProlog(sender, printpageeventargs);

            x = MarginLeft;
            y = MarginTop;
            Font = TitleFont;
            DrawString("Task List");
            Font = PrintFont;

            y = MarginTop;
            x = MarginLeft + (BodyWidth / 2);
            DrawString(DateTime.Now.ToString("g"));

            y = MarginTop;
            string Page = "Page " + PageNum.ToString();
            int pagewidth = MeasureStringWidth(Page);
            x = MarginLeft + BodyWidth - (pagewidth + 10);
            DrawString(Page);

            y = y + 20;

            while (PrintRow < sqlTask.dtable.Rows.Count)
            {
                ExtCore.ExtCore_Application.DoEvents(context);

                sqlTask.GetData(PrintRow);
                // Takes the group key from the row at PrintRow, which opens the next group.
                if (intstatusID != 0)
                {
                    intstatusID = sqlTask.AssignVoterId.Data;
                }
                else
                    intstatusID = sqlTask.AssignVoterId.Data;

                int intSpaceNeeded = PrintPage_CalcSpaceNeeded();
                // If the group does not fit, the page ends here and PrintRow still points at this
                // row, so the next page starts with its heading.
                if (!IsSpaceLeft(intSpaceNeeded))
                    break;

                PrintPage_Header();
                // The group ran into the stop row, so its remaining rows go to the next page under
                // a repeated heading.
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
                DrawString("",400);
                DrawString("Total Hours " + decTotalHours.ToString(".00")+" Total Tasks " + intTotalTasks.ToString(), 300);
                CloseSection();
                printpageeventargs.HasMorePages = false;
            }
            else
                printpageeventargs.HasMorePages = true;

        }
        /// <summary>
        /// Estimates the height for the group at PrintRow: 10, plus two rows for the heading, plus
        /// one row for each following row until a row would not fit with 75 to spare, plus four
        /// more rows. With two following rows that fit, the estimate is 10 + 30 + 30 + 60 = 130.
        /// The look-ahead does not stop at the group boundary, so it also sets intStopRow for later
        /// groups on this page.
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
                // This is cleared while rows keep fitting. When PrintRow is the last row the loop
                // does not run, and intStopRow keeps its earlier value.
                intStopRow = 0;
            }
            // GetData in the look-ahead moved sqlTask to other rows, so the cursor and the current
            // row's data are restored before PrintPage_Header reads them.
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
        /// Prints a group's heading band with the employee's name, then the column titles and the
        /// first item. Further items follow until the group key changes, the stop row is reached or
        /// the rows run out.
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
            DrawHeading(sqlEmployee.FirstName.Text+" "+ sqlEmployee.LastName.Text);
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
            DrawString("Status",85);
            DrawString("Notes", 200);

            CloseSection();
            PrintPage_Item();

            PrintRow++;
            for (; PrintRow < sqlTask.dtable.Rows.Count; PrintRow++)
            {
                sqlTask.GetData(PrintRow);
                if (intstatusID != sqlTask.AssignVoterId.Data)
                    break;
                if (intStopRow == PrintRow)
                    break;
                PrintPage_Item();
            }

            // The subtotal prints only when the group ended on this page; at the stop row,
            // decTotal and intCountTotal carry on into the continuation.
            if (intStopRow != PrintRow)
                PrintPage_Total();
            else
            {
            }
            NewLine();
        }
        /// <summary>
        /// Prints one task row from the data GetData last loaded, then adds its hours and count to
        /// both the group and grand totals.
        /// </summary>
        private void PrintPage_Item()
        {
            RowHeight = 15;
            OpenSection();
            y = y + 15;
            DrawString(sqlTask.Priority.Text, 25);
            DrawString(sqlRelease.ReleaseName.Text, 50);
            int status;
            string sText = sqlTask.Description.Text;
            sText = sText.Replace('\n', ' ');
            DrawString(sText, 300);
            // The ".00" format has no integer digit placeholder, so 12.5 prints as 12.50 and 0.5
            // as .50.
            DrawString(sqlTask.ProjectedHours.Data.ToString(".00"), 50);
            DrawString(sqlTask.DateCreated.Data.ToString("MM/dd/yyyy"), 90);
            status = sqlTask.TaskStatusId.Data;
            string StatusText = context.globalInternal.GetTaskStatus(status);
            DrawString(StatusText, 85);
            sText = sqlTask.Note.Text;
            sText = sText.Replace('\n', ' ');
            DrawString(sText,200);

            decTotal = decTotal += sqlTask.ProjectedHours.Data;
            decTotalHours = decTotalHours += sqlTask.ProjectedHours.Data;
            intCountTotal++;
            intTotalTasks++;
            CloseSection();
          
        }
        private void PrintPage_Total()
        {
            RowHeight = 15;
            OpenSection();
            y = y + 15;
            DrawString("", 250);
            DrawString("Total Hours "+decTotal.ToString(".00"),200);
            DrawString("Total Tasks " + intCountTotal.ToString(), 100);
            CloseSection();
            decTotal = 0;
            intCountTotal = 0;
        }
    }
}
