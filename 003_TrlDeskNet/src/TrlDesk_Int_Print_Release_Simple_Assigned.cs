/*
 * Prints the task list of one product release on paper or in a preview, grouped under each
 * assignee's name, with hour and task subtotals per group and grand totals on the last page.
 * Launch builds and loads the joined task query, asks for a printer and hands an
 * ExtDesk_PrintDocument its handlers. The document then calls BeginPrint once and PrintPage once
 * per page. The fields PrintRow, intstatusID and intStopRow carry the position in the loaded rows
 * from one PrintPage call to the next, and the decimal and count fields collect totals as items
 * are drawn. Before each group, PrintPage asks PrintPage_CalcSpaceNeeded whether the group fits;
 * PrintPage_Header then draws the group heading, its items through PrintPage_Item and a subtotal
 * through PrintPage_Total.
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
    public class TrlDesk_Int_Print_Release_Simple_Assigned : TrlDesk_Print
        {
        #region Data Members

        /// <summary>
        /// All three tables share one context; Launch joins the employee and release tables to
        /// sqlTask, and their field objects are read for whichever row the last sqlTask.GetData
        /// call selected.
        /// </summary>
        public TrlCore_SqlTable_Employee sqlEmployee;
        public TrlCore_SqlTable_ProductRelease sqlRelease;
        public TrlCore_SqlTable_Task sqlTask;

        /// <summary>
        /// Hours of the group being printed; PrintPage_Total shows and then zeroes it, so a group
        /// split across pages keeps summing until its subtotal.
        /// </summary>
        private decimal decTotal = 0;
        /// <summary>
        /// Hours of every item drawn, shown once in the closing line of the last page.
        /// </summary>
        private decimal decTotalHours = 0;
        /// <summary>
        /// Task count of the current group, zeroed together with decTotal.
        /// </summary>
        private int intCountTotal = 0;
        /// <summary>
        /// AssignVoterId of the group being printed; PrintPage_Header ends the group at the first
        /// row whose value differs.
        /// </summary>
        public int intstatusID = 0;
        /// <summary>
        /// Row at which the current page has to stop, or 0 for no stop; 0 is safe as a marker
        /// because it is only compared with PrintRow after PrintRow has moved past row 0.
        /// </summary>
        public int intStopRow = 0;
        /// <summary>
        /// Count of every item drawn, shown next to decTotalHours on the last page.
        /// </summary>
        private int intTotalTasks = 0;
        public int RowsPerPage = 8;

        #endregion

        #region Constructors

        public TrlDesk_Int_Print_Release_Simple_Assigned(TrlCore_Context context)
            : base(context)
            {
            this.sqlEmployee = new TrlCore_SqlTable_Employee(context);
            this.sqlRelease = new TrlCore_SqlTable_ProductRelease(context);
            this.sqlTask = new TrlCore_SqlTable_Task(context);
            }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the base context cast to TrlCore_Context, so the cast fails if the base holds
        /// any other context type.
        /// </summary>
        public TrlCore_Context context
            {
            get
                {
                return (TrlCore_Context) base.context;
                }
            }
        private void BeginPrint(Object sender, PrintEventArgs printeventargs)
            {
            // Reset the PageNum for each print request
            this.PageNum = 0;
            // Rewinding PrintRow lets the same document be rendered again from the first row, as
            // happens when a preview is followed by printing.
            this.PrintRow = 0;
            }
        private void EndPrint(Object sender, PrintEventArgs printeventargs)
            {
            return;
            }
        public void Launch()
            {
            // Each join links a task column to a column of the employee or release table, so one
            // loaded row carries the task with its assignee and release.
            this.sqlTask.Join(this.sqlEmployee, "CL021523", "CL021615");

            this.sqlTask.Join(this.sqlRelease, "CL021517", "CL021512");

            this.sqlTask.SelectColumn(21503);
            this.sqlTask.SelectColumn(21515);
            this.sqlTask.SelectColumn(21616);
            this.sqlTask.SelectColumn(21670);
            this.sqlTask.SelectColumn(21524);
            this.sqlTask.SelectColumn(21505);
            this.sqlTask.SelectColumn(21509);
            this.sqlTask.SelectColumn(21508);
            this.sqlTask.SelectColumn(21531);
            this.sqlTask.SelectColumn(21506);
            this.sqlTask.SelectColumn(21523);
            this.sqlTask.SelectColumn(21510);
            this.sqlTask.SelectColumn(21543);

            // The first sort key is the task column used in the employee join; grouping only works
            // if rows with equal AssignVoterId lie next to each other, because a group ends at the
            // first change.
            this.sqlTask.strOrder = "CL021523,CL021543,CL021509,CL021508";

            // The query runs before the print dialog, so cancelling still leaves the rows loaded
            // but draws nothing.
            this.sqlTask.SqlLoad(null);

            this.PrintFont = ExtDesk_Font.Arial_8pt_Regular;
            this.TitleFont = ExtDesk_Font.Arial_12pt_Bold;
            this.Title2Font = ExtDesk_Font.Arial_8pt_Bold;

            this.ctlPrint = new PrintDialog();
            this.ctlPrint.UseEXDialog = true;
            PrinterSettings SettingsPrinter = new PrinterSettings();
            this.ctlPrint.PrinterSettings = SettingsPrinter;
            DialogResult dialogresult = this.ctlPrint.ShowDialog();
            if (dialogresult != DialogResult.OK)
                return;

            // The dialog changed SettingsPrinter in place, so the document prints to the printer
            // the user picked.
            ExtDesk_PrintDocument docPrint = new ExtDesk_PrintDocument(this.context);

            docPrint.PrinterSettings = SettingsPrinter;
            docPrint.ReportId = 53321;
            docPrint.ReportPreferenceVersion = 1;
            // Page settings are read only after ProcessPreferences so that what it applies to the
            // document is in them when SetPageMetricsNew sets up the page.
            docPrint.ProcessPreferences();
            PageSettings PageResults = docPrint.DefaultPageSettings;
            this.SetPageMetricsNew(PageResults);

            // PrintPage is what draws; BeginPrint resets the row cursor before the first page.
            docPrint.RegisterBeginPrint(this.BeginPrint);
            docPrint.RegisterPrintPage(new PrintPageEventHandler(this.PrintPage));
            docPrint.RegisterEndPrint(this.EndPrint);

            // In preview the preview control drives the document's page events instead of
            // docPrint.Print.
            if (this.PreviewBeforePrinting == true)
                {
                // Show printpreview window
                ExtDesk_Card_PrintPreview dlg = new ExtDesk_Card_PrintPreview(this.context, this.formParent, this.ReportTitle);
                dlg.ctlPrintPreview.Document = docPrint;
                this.formParent.CallDialogDepending(dlg);
                }
            else
                {
                // Print directly to printer without print preview
                docPrint.Print();
                }
            return;
            }
        private void PrintPage(Object sender, PrintPageEventArgs printpageeventargs)
            {
            // Print the object inside a 'square' which is defined by its margins.

            base.PrintPageProlog(sender, printpageeventargs);
            //Print page heading
            this.x = this.MarginLeft;
            this.y = this.MarginTop;
            this.Font = this.TitleFont;
            // Title, date and page number all start at MarginTop, so they form one row.
            this.DrawString("Task List Release " + this.sqlRelease.ReleaseName.Text);
            this.Font = this.PrintFont;

            this.y = this.MarginTop;
            this.x = this.MarginLeft + (this.BodyWidth / 2);
            this.DrawString(DateTime.Now.ToString("g"));

            //print page number
            this.y = this.MarginTop;
            String strMessage = "Page " + this.PageNum.ToString();
            int intStringWidth = this.MeasureStringWidth(strMessage);
            // Right-aligns the page number with a 10 unit gap: with MarginLeft 50, BodyWidth 700
            // and a text width of 40, x is 750 - 50 = 700.
            this.x = (this.MarginLeft + this.BodyWidth) - (intStringWidth + 10);
            this.DrawString(strMessage);

            this.y = this.y + 20;
            // Each pass prints one group, or the part of it that fits, starting at PrintRow.
            while (this.PrintRow < this.sqlTask.dtable.Rows.Count)
                {
                ExtCore_Application.DoEvents(this.context);

                // Selects the row whose values the space check and header read.
                this.sqlTask.GetData(this.PrintRow);

                if (this.intstatusID != 0)
                    {
                    // Records the assignee of the group that starts at this row.
                    this.intstatusID = this.sqlTask.AssignVoterId.Data;
                    }
                else
                    {
                    this.intstatusID = this.sqlTask.AssignVoterId.Data;
                    }

                //calc page needed
                int intSpaceNeeded = this.PrintPage_CalcSpaceNeeded();
                // Breaking here leaves PrintRow at the group's first row, so the next page starts
                // with that group.
                if (this.IsSpaceLeft(intSpaceNeeded) == false)
                    break;

                this.PrintPage_Header();

                // The group was cut at intStopRow; the next page resumes at that row and prints
                // the heading again.
                if (this.intStopRow == this.PrintRow)
                    break;
                }

            this.x = this.MarginLeft;
            this.DrawHorizontalLine(Pens.Gray);
            this.FillRectangle(Brushes.Linen, -1, 5);
            this.y = this.y + 5;
            this.DrawHorizontalLine(Pens.Gray);

            // Only when every row is drawn does the page show the grand totals and end the job;
            // otherwise HasMorePages makes the document call PrintPage again, resuming at
            // PrintRow.
            if (this.PrintRow >= this.sqlTask.dtable.Rows.Count)
                {
                //last page
                this.OpenSection();
                this.DrawString("", 400);
                this.DrawString("Total Hours " + this.decTotalHours.ToString(".00") + " Total Tasks " + this.intTotalTasks.ToString(), 300);
                this.CloseSection();

                printpageeventargs.HasMorePages = false;
                }
            else
                {
                printpageeventargs.HasMorePages = true;
                }
            return;
            }
        /// <summary>
        /// Estimates the height of the group starting at PrintRow and sets intStopRow as a side
        /// effect. It counts 40 for the heading, 15 for each later row, then 60 more: a group of
        /// three rows needs 40 + 30 + 60 = 130. The scan does not stop at the end of the group, so
        /// later groups can still set intStopRow.
        /// </summary>
        private int PrintPage_CalcSpaceNeeded()
            {
            int intSpaceNeeded = 0;

            //header space
            intSpaceNeeded = 10;
            this.RowHeight = 15;
            intSpaceNeeded = intSpaceNeeded + this.RowHeight; //round line and space
            intSpaceNeeded = intSpaceNeeded + this.RowHeight; //heading

            // The scan moves PrintRow, so its value is saved and put back before returning.
            int intSave = this.PrintRow;

            this.PrintRow++;
            for (; this.PrintRow < this.sqlTask.dtable.Rows.Count; this.PrintRow++)
                {
                this.sqlTask.GetData(this.PrintRow);

                intSpaceNeeded = intSpaceNeeded + this.RowHeight;

                //bottom spacers. 
                if (this.IsSpaceLeft(intSpaceNeeded + 75) == false)
                    {
                    // The first row that would no longer fit, with 75 kept free at the bottom,
                    // becomes the page break.
                    this.intStopRow = this.PrintRow;
                    break;
                    }
                else
                    {
                    // When the current row is the last one the loop body never runs and intStopRow
                    // keeps its earlier value.
                    this.intStopRow = 0;
                    }
                }


            this.PrintRow = intSave;

            // Reloads the saved row, because the scan left the field objects on another row that
            // PrintPage_Header would otherwise read.
            this.sqlTask.GetData(this.PrintRow);


            intSpaceNeeded = intSpaceNeeded + this.RowHeight;
            intSpaceNeeded = intSpaceNeeded + this.RowHeight;
            intSpaceNeeded = intSpaceNeeded + this.RowHeight;
            intSpaceNeeded = intSpaceNeeded + this.RowHeight;

            // Caps the request, so with a BodyHeight of 900 a group needing 800 asks for only 700.
            if (intSpaceNeeded > this.BodyHeight - 200)
                {
                intSpaceNeeded = this.BodyHeight;
                intSpaceNeeded = intSpaceNeeded - 200; //need to subtract since we are within the space needed check
                }
            return intSpaceNeeded;
            }
        /// <summary>
        /// Draws the assignee heading and column titles, then items from PrintRow until the
        /// assignee changes, intStopRow is reached or rows run out; PrintRow is left on the first
        /// row not printed.
        /// </summary>
        private void PrintPage_Header()
            {
            Pen pen = new Pen(Color.Black, 3);

            this.xCol = this.MarginLeft;
            this.x = this.xCol;

            this.OpenSection();

            this.DrawHorizontalLine(pen);
            this.y = this.y + 5;
            this.DrawHorizontalLine(Pens.Black);
            this.FillRectangle(Brushes.Linen, -1, 25);
            this.y = this.y + 5;
            // The name comes from the employee row joined to the current task.
            this.DrawHeading(this.sqlEmployee.FirstName.Text + " " + this.sqlEmployee.LastName.Text);
            this.y = this.y + 20;
            this.DrawHorizontalLine(Pens.Gray);
            this.y = this.y + 5;

            this.CloseSection();

            this.OpenSection();

            // These widths must match the ones in PrintPage_Item so headings sit over their
            // columns.
            this.DrawString("Priority", 25);
            this.DrawString("Task Description", 325);
            this.DrawString("Hours", 50);
            this.DrawString("Create Date", 100);
            this.DrawString("Status", 100);
            this.DrawString("Notes", 200);

            this.CloseSection();

            //print each subject row 
            this.PrintPage_Item();

            // The group's first row was printed just above, so the loop starts at the next row.
            this.PrintRow++;
            for (; this.PrintRow < this.sqlTask.dtable.Rows.Count; this.PrintRow++)
                {
                // Reads the next row before the checks, leaving it selected for PrintPage when the
                // group ends here.
                this.sqlTask.GetData(this.PrintRow);

                //assignee change exit
                if (this.intstatusID != this.sqlTask.AssignVoterId.Data) break;

                //exit if not space left
                if (this.intStopRow == this.PrintRow) break;

                this.PrintPage_Item();
                }

            // A group cut by a page break gets no subtotal yet; its totals carry over and are
            // printed when the group ends on a later page.
            if (this.intStopRow == this.PrintRow) { }
            else
                this.PrintPage_Total();

            this.NewLine();

            return;
            }
        /// <summary>
        /// Draws one task on a single line and adds its hours and count to both the group and the
        /// grand totals.
        /// </summary>
        private void PrintPage_Item()
            {
            this.RowHeight = 15;
            this.OpenSection();
            this.y = this.y + 15;

            int intStringWidth = this.MeasureStringWidth(this.sqlTask.Description.Text);
            string strData;

            strData = this.sqlTask.Description.Text;
            // Line breaks become spaces so the description stays on one printed line.
            strData = strData.Replace('\n', ' ');

            this.DrawString(this.sqlTask.Priority.Text, 25);
            this.DrawString(strData, 325);
            // The custom format ".00" keeps two decimals and drops a leading zero: 12.5 prints as
            // "12.50", 0.25 as ".25".
            this.DrawString(this.sqlTask.ProjectedHours.Data.ToString(".00"), 50);
            this.DrawString(this.sqlTask.DateCreated.Data.ToString("MM/dd/yyyy"), 100);
            int intId = this.sqlTask.TaskStatusId.Data;
            // The status id is turned into text by the context's lookup.
            string strStatus = this.context.globalInternal.GetTaskStatus(intId);
            this.DrawString(strStatus, 100);
            strData = this.sqlTask.Note.Text;
            strData = strData.Replace('\n', ' ');

            this.DrawString(strData, 200);

            this.decTotal = this.decTotal + this.sqlTask.ProjectedHours.Data;
            this.decTotalHours = this.decTotalHours + this.sqlTask.ProjectedHours.Data;
            this.intCountTotal++;
            this.intTotalTasks++;

            this.CloseSection();
            }

        /// <summary>
        /// Prints the group subtotal indented by 250, then zeroes the group counters for the next
        /// group.
        /// </summary>
        private void PrintPage_Total()
            {
            this.RowHeight = 15;

            this.OpenSection();
            this.y = this.y + 15;
            this.DrawString("", 250);
            this.DrawString("Total Hours " + this.decTotal.ToString(".00"), 200);
            this.DrawString("Total Tasks " + this.intCountTotal.ToString(), 100);
            this.CloseSection();
            this.decTotal = 0;
            this.intCountTotal = 0;
            }
        #endregion
        }
    }
