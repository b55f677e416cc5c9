/*
 * Prints the task list of one product release, grouped under each task status, with hour and task
 * subtotals per status and grand totals on the last page. Launch loads the task rows joined to
 * their assignee and release, asks for a printer, and either previews or prints an
 * ExtDesk_PrintDocument whose page event runs PrintPage. PrintPage resumes at PrintRow on every
 * page and, before each status group, lets PrintPage_CalcSpaceNeeded measure it, counting the
 * lines each note breaks into. PrintPage_Header draws the status heading, the column titles and
 * the group's items through PrintPage_Item, and closes the group with PrintPage_Total unless a
 * page break cut it. PrintRow, intstatusID and intStopRow are shared state between these methods,
 * and each reloads rows through sqlTask.GetData.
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
    public class TrlDesk_Int_Print_Release_Simple_Status : TrlDesk_Print
        {
        #region Data Members

        /// <summary>
        /// Joined in Launch to sqlTask; after sqlTask.GetData their fields hold the assignee and
        /// release of that task row.
        /// </summary>
        public TrlCore_SqlTable_Employee sqlEmployee;
        public TrlCore_SqlTable_ProductRelease sqlRelease;
        public TrlCore_SqlTable_Task sqlTask;

        /// <summary>
        /// Hours of the current status group, zeroed by PrintPage_Total after it is shown.
        /// </summary>
        private decimal decTotal = 0;
        /// <summary>
        /// Hours of every printed item, shown once at the end of the report.
        /// </summary>
        private decimal decTotalHours = 0;
        private int intCountTotal = 0;
        /// <summary>
        /// TaskStatusId of the group being printed; a different value on a later row ends the
        /// group.
        /// </summary>
        public int intstatusID = 0;
        /// <summary>
        /// Row where the page must break, or 0 meaning no break; row 0 never clashes because
        /// PrintRow is compared only after moving past it.
        /// </summary>
        public int intStopRow = 0;
        private int intTotalTasks = 0;
        public int RowsPerPage = 8;

        #endregion

        #region Constructors

        public TrlDesk_Int_Print_Release_Simple_Status(TrlCore_Context context)
            : base(context)
            {
            this.sqlEmployee = new TrlCore_SqlTable_Employee(context);
            this.sqlRelease = new TrlCore_SqlTable_ProductRelease(context);
            this.sqlTask = new TrlCore_SqlTable_Task(context);
            }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the base context cast to TrlCore_Context, so a different context type makes the
        /// cast fail.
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
            // Starting again at row 0 lets a preview and a later print each render the whole list.
            this.PrintRow = 0;
            }
        private void EndPrint(Object sender, PrintEventArgs printeventargs)
            {
            }
        public void Launch()
            {
            // Joins the employee and release tables to the task rows, so each row also gives the
            // assignee name and release name.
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

            // The first sort key differs from the assignee report so that rows sharing a
            // TaskStatusId sit together; PrintPage_Header ends a group at the first change.
            this.sqlTask.strOrder = "CL021510,CL021543,CL021509,CL021508";

            // Rows are loaded before the dialog opens, so they are already loaded if the user
            // cancels.
            this.sqlTask.SqlLoad(null);

            this.PrintFont = ExtDesk_Font.Arial_8pt_Regular;
            this.TitleFont = ExtDesk_Font.Arial_12pt_Bold;
            this.Title2Font = ExtDesk_Font.Arial_8pt_Bold;

            this.ctlPrint = new PrintDialog();
            this.ctlPrint.UseEXDialog = true;
            PrinterSettings SettingsPrinter = new PrinterSettings();
            this.ctlPrint.PrinterSettings = SettingsPrinter;
            DialogResult dialogresult = this.ctlPrint.ShowDialog();
            // Cancelling the dialog ends Launch before any document is created.
            if (dialogresult != DialogResult.OK)
                return;

            ExtDesk_PrintDocument docPrint = new ExtDesk_PrintDocument(this.context);

            docPrint.PrinterSettings = SettingsPrinter;
            docPrint.ReportId = 53322;
            docPrint.ReportPreferenceVersion = 1;
            // ProcessPreferences runs before DefaultPageSettings is read, so SetPageMetricsNew
            // sees the settings it applied.
            docPrint.ProcessPreferences();
            PageSettings PageResults = docPrint.DefaultPageSettings;
            this.SetPageMetricsNew(PageResults);

            // Begin resets the cursor, PrintPage draws each page, and EndPrint does nothing.
            docPrint.RegisterBeginPrint(this.BeginPrint);
            docPrint.RegisterPrintPage(new PrintPageEventHandler(this.PrintPage));
            docPrint.RegisterEndPrint(this.EndPrint);

            // With preview on, the preview control renders the document; otherwise it goes
            // straight to the printer.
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
            // Title, date at mid-width and page number share the MarginTop row.
            this.DrawString("Task List Release " + this.sqlRelease.ReleaseName.Text);
            this.Font = this.PrintFont;

            this.y = this.MarginTop;
            this.x = this.MarginLeft + (this.BodyWidth / 2);
            this.DrawString(DateTime.Now.ToString("g"));

            //print page number
            this.y = this.MarginTop;
            String strMessage = "Page " + this.PageNum.ToString();
            int intStringWidth = this.MeasureStringWidth(strMessage);
            // Right-aligns the page number 10 units from the body edge: MarginLeft 40, BodyWidth
            // 720 and text width 30 give x = 760 - 40 = 720.
            this.x = (this.MarginLeft + this.BodyWidth) - (intStringWidth + 10);
            this.DrawString(strMessage);

            this.y = this.y + 20;
            // Each pass prints one status group, or as much of it as fits, from PrintRow on.
            while (this.PrintRow < this.sqlTask.dtable.Rows.Count)
                {
                ExtCore_Application.DoEvents(this.context);

                // Selects the row whose TaskStatusId and note the next steps read.
                this.sqlTask.GetData(this.PrintRow);

                // Either way intstatusID becomes the status of the group starting at this row.
                if (this.intstatusID != 0)
                    {
                    //looking for a change in status
                    this.intstatusID = this.sqlTask.TaskStatusId.Data;
                    }
                else
                    {
                    this.intstatusID = this.sqlTask.TaskStatusId.Data;
                    }

                //calc page needed
                int intSpaceNeeded = this.PrintPage_CalcSpaceNeeded();
                // Leaving the loop here keeps PrintRow on the group's first row, so the next page
                // starts with it.
                if (this.IsSpaceLeft(intSpaceNeeded) == false)
                    break;

                // Returns with PrintRow on the first row not yet printed.
                this.PrintPage_Header();

                // The group was cut at intStopRow; the next page starts there and repeats the
                // status heading.
                if (this.intStopRow == this.PrintRow)
                    break;
                }

            // Closing band drawn at the bottom of every page.
            this.x = this.MarginLeft;
            this.DrawHorizontalLine(Pens.Gray);
            this.FillRectangle(Brushes.Linen, -1, 5);
            this.y = this.y + 5;
            this.DrawHorizontalLine(Pens.Gray);

            // Grand totals appear only once all rows are printed; otherwise HasMorePages asks for
            // another page that resumes at PrintRow.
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
        /// Returns the height the group at PrintRow needs and sets intStopRow. It counts 75 for the
        /// heading, 60 plus 15 per note line for each later row, and the same for the current row.
        /// Example: one later row with a two-line note and a current row with a one-line note need
        /// 75 + 90 + 75 = 240. The scan runs past the end of the group.
        /// </summary>
        private int PrintPage_CalcSpaceNeeded()
            {
            int intSpaceNeeded = 0;

            //header space
            intSpaceNeeded = 30;
            this.RowHeight = 15;
            intSpaceNeeded = intSpaceNeeded + this.RowHeight; //round line and space
            intSpaceNeeded = intSpaceNeeded + this.RowHeight; //heading
            intSpaceNeeded = intSpaceNeeded + this.RowHeight; //heading

            // The scan moves PrintRow, so its start is saved and restored afterwards.
            int intSave = this.PrintRow;

            this.PrintRow++;
            for (; this.PrintRow < this.sqlTask.dtable.Rows.Count; this.PrintRow++)
                {
                this.sqlTask.GetData(this.PrintRow);

                // Each row is counted as four RowHeights before its note lines are added.
                intSpaceNeeded = intSpaceNeeded + this.RowHeight;
                intSpaceNeeded = intSpaceNeeded + this.RowHeight;
                intSpaceNeeded = intSpaceNeeded + this.RowHeight;
                intSpaceNeeded = intSpaceNeeded + this.RowHeight;


                // Notes are measured with line breaks turned into spaces, as PrintPage_Item draws
                // them, so the estimate and the drawing give the same number of lines.
                string strData = this.sqlTask.Note.Text;
                strData = strData.Replace('\n', ' ');
                int intStringWidth = this.MeasureStringWidth(strData) + 10;
                // Every piece BreakLine returns costs one RowHeight.
                ExtCore_ArrayList arrlistLines = this.BreakLine(strData, 800);//x 800
                int intLine = 0;
                for (; intLine < arrlistLines.Count; intLine++)
                    {
                    intSpaceNeeded = intSpaceNeeded + this.RowHeight;
                    }

                //bottom spacers. add 75 for totals
                if (this.IsSpaceLeft(intSpaceNeeded + 75) == false)
                    {
                    // This row is the first that would not fit with 75 kept free for totals, so
                    // the page breaks before it.
                    this.intStopRow = this.PrintRow;
                    break;
                    }
                else
                    {
                    // On the last row the loop does not run, so intStopRow is not changed here.
                    this.intStopRow = 0;
                    }
                }


            this.PrintRow = intSave;

            // The scan left the field objects on a later row; reloading makes the current row's
            // note and the header data correct again.
            this.sqlTask.GetData(this.PrintRow);


            //determine for large notes
            intSpaceNeeded = intSpaceNeeded + this.RowHeight;
            // The current row is counted like the later ones: four RowHeights plus one per note
            // line.
            intSpaceNeeded = intSpaceNeeded + this.RowHeight;
            intSpaceNeeded = intSpaceNeeded + this.RowHeight;
            intSpaceNeeded = intSpaceNeeded + this.RowHeight;

            string strData1 = this.sqlTask.Note.Text;
            strData1 = strData1.Replace('\n', ' ');
            int intStringWidth1 = this.MeasureStringWidth(strData1) + 10;
            ExtCore_ArrayList arrlistLines1 = this.BreakLine(strData1, 800);//x 800
            int intLine1 = 0;
            for (; intLine1 < arrlistLines1.Count; intLine1++)
                {
                intSpaceNeeded = intSpaceNeeded + this.RowHeight;
                }

            // Caps a large group: with BodyHeight 1000 a need of 900 becomes 800, so the group can
            // start on a page with that much room.
            if (intSpaceNeeded > this.BodyHeight - 200)
                {
                intSpaceNeeded = this.BodyHeight;
                intSpaceNeeded = intSpaceNeeded - 200; //need to subtract since we are within the space needed check
                }
            return intSpaceNeeded;
            }
        /// <summary>
        /// Draws the status heading and column titles, then items from PrintRow until the status
        /// changes, intStopRow is reached or rows run out, leaving PrintRow on the first row not
        /// printed.
        /// </summary>
        private void PrintPage_Header()
            {
            //status heading

            int intId = this.sqlTask.TaskStatusId.Data;
            // The heading text is the status name looked up from the current row's id.
            string strText = this.context.globalInternal.GetTaskStatus(intId);

            // The thick pen draws the top rule of the group heading.
            Pen pen = new Pen(Color.Black, 3);
            
            this.xCol = this.MarginLeft;
            this.x = this.xCol;

            this.OpenSection();

            this.DrawHorizontalLine(pen);
            this.y = this.y + 5;
            this.DrawHorizontalLine(Pens.Black);
            this.FillRectangle(Brushes.Linen, -1, 25);
            this.y = this.y + 5;
            this.DrawHeading(strText);
            this.y = this.y + 20;
            this.DrawHorizontalLine(Pens.Gray);
            this.y = this.y + 5;
            this.CloseSection();

            this.OpenSection();
            // The column widths and the vertical rule after Priority must match PrintPage_Item so
            // the titles line up with the data.
            this.DrawString("Priority", 50);
            this.DrawVerticalLine(Pens.Black, this.RowHeight);

            this.DrawString("", 25);
            this.DrawString("Task Description", 325);
            this.DrawString("Hours", 50);
            this.DrawString("Create Date", 100);
            this.DrawString("Assigned To:", true);
            this.DrawString("Notes", 100);

            this.CloseSection();

            //print each subject row 
            this.PrintPage_Item();

            // The group's first item was printed just above, so scanning continues with the next
            // row.
            this.PrintRow++;
            for (; this.PrintRow < this.sqlTask.dtable.Rows.Count; this.PrintRow++)
                {
                // This row is loaded before the checks, so when the group ends PrintPage finds it
                // already selected.
                this.sqlTask.GetData(this.PrintRow);

                //status change exit
                if (this.intstatusID != this.sqlTask.TaskStatusId.Data) break;

                //exit if not space left, due to large note
                if (this.intStopRow == this.PrintRow) break;

                this.PrintPage_Item();
                }

            // No subtotal at a page break; the group counters carry on and are printed when the
            // group finishes.
            if (this.intStopRow == this.PrintRow) { }
            else
                this.PrintPage_Total();

            // Leaves a blank line before the next group.
            this.NewLine();

            return;
            }
        /// <summary>
        /// Draws one task with its assignee and its note spread over as many lines as BreakLine
        /// gives, then adds its hours and count to group and grand totals.
        /// </summary>
        private void PrintPage_Item()
            {
            this.RowHeight = 15;
            this.OpenSection();
            // OpenLine and CloseLine bracket the item's fields and note lines.
            this.OpenLine();
            this.y = this.y + 15;

            int intStringWidth = this.MeasureStringWidth(this.sqlTask.Description.Text);
            string strData;

            strData = this.sqlTask.Description.Text;
            strData = strData.Replace('\n', ' ');

            // Priority takes 50 and a vertical rule; the empty 25 wide string after it spaces the
            // description off the rule.
            this.DrawString(this.sqlTask.Priority.Text, 50);
            this.DrawVerticalLine(Pens.Black, this.RowHeight);

            this.DrawString("", 25);
            this.DrawString(strData, 325);
            this.DrawString(this.sqlTask.ProjectedHours.Data.ToString(".00"), 50);
            this.DrawString(this.sqlTask.DateCreated.Data.ToString("MM/dd/yyyy"), 100);
            // Assignee name comes from the employee row joined to this task.
            this.DrawString(this.sqlEmployee.FirstName.Text + " " + this.sqlEmployee.LastName.Text, true);
            strData = this.sqlTask.Note.Text;
            strData = strData.Replace('\n', ' ');

            intStringWidth = this.MeasureStringWidth(strData) + 10;
            // Each note piece is drawn with its own DrawString call, as many lines as
            // PrintPage_CalcSpaceNeeded counted for it.
            ExtCore_ArrayList arrlistLines = this.BreakLine(strData, 800);//x 800
            int intLine = 0;
            for (; intLine < arrlistLines.Count; intLine++)
                {
                strData = (string)arrlistLines[intLine];
                this.DrawString(strData);
                }

            this.CloseLine();

            // Both the per-status and the report-wide counters grow here, so the two stay in step.
            this.intCountTotal++;
            this.intTotalTasks++;
            this.decTotal = this.decTotal + this.sqlTask.ProjectedHours.Data;
            this.decTotalHours = this.decTotalHours + this.sqlTask.ProjectedHours.Data;

            this.CloseSection();
            }

        /// <summary>
        /// Prints the status subtotal after a 250 wide indent, then zeroes the group counters.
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
            // Zeroing here lets the next status group start from nothing.
            this.decTotal = 0;
            this.intCountTotal = 0;
            }
        #endregion
        }
    }
