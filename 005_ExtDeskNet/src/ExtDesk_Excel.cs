/*
 * Exports the rows of a data-bound grid to an .xlsx workbook with Syncfusion XlsIO, saves it to
 * disk, and then tries to open it. Export first maps each displayed grid column to its descriptor
 * in the grid's SQL table. Three local functions then share the workbook, the migrant range and
 * the running Excel row: ExportHeading fills row 1, ExportLine writes one row per included record
 * from row 2 on, and ExportSummary adds SUM formulas under the data. A progress window can cancel
 * the row loop; the file is still saved on cancel, but it is not opened.
 */
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.XlsIO;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ExtDeskNet
{
    using System.Diagnostics;
    using System.IO;
    using ExtCore;

    public class ExtDesk_Excel
    {
        public ExtCore_Context context { get; set; }


        public ExtDesk_Excel(ExtCore_Context context)
        {
            this.context = context;
        }

        /// <summary>
        /// Requires a bound grid: with no sqltable it warns and returns before creating anything.
        /// An existing file at strPath is overwritten.
        /// </summary>
        public void Export(ExtDesk_DataGridUnit gridunit, string strPath)
        {
            int intRowsCreated; 
            string strMessage;
            bool bl_cancel = false;

            //Test to see if unbound grid.  We need to detect, for this reason.

            if (gridunit.sqltable == null)
            {
                ExtDesk_MessageBox.DisplayWarning(gridunit, "Unable to export grid contents to Excel file -- function not supported by unbound data grids.");
                return;
            }

            intRowsCreated  = 0;

            ExtCore_SqlTable sqltable = gridunit.sqltable;
            DataGridViewColumn[] gridcolumns = gridunit.GetDisplayColumns(true);

            // descriptors is kept parallel to gridcolumns, so index x names the same column in
            // both lists; ExportHeading depends on this to pair header text and width with the
            // right descriptor.
            List<ExtCore_DescObj> descriptors = new List<ExtCore_DescObj>();

            for (int x = 0; x < gridcolumns.Length; x++)
            {
                DataGridViewColumn column = gridcolumns[x];

                ExtCore_DescObj descobj = sqltable.FindColumnByGridColName(column.Name);
                // Every displayed column must map to a descriptor. Otherwise the export throws
                // here, before any workbook or progress window exists.
                if (descobj == null) throw new ExtCore_Exception("Unable to find column descriptor for \"" + column.Name + "\" column.");

                descriptors.Add(descobj);
            }
            
            using (ExcelEngine excelEngine = new ExcelEngine())
            {
                //IApplication Object
                IApplication application = excelEngine.Excel;
                application.DefaultVersion = ExcelVersion.Xlsx;
                //new workbook class
                IWorkbook workbook = application.Workbooks.Create(1);
                
                //IWorksheet Object
                IWorksheet worksheet = workbook.Worksheets[0];

                //Migrant row/column implementation for optimized use to write huge data.
                IMigrantRange migantRange = workbook.Worksheets[0].MigrantRange;
                
                ExtDesk_Compact_Progress progress;

                // Captured by the local functions and advanced by them. With three data rows
                // written to rows 2-4, it is 5 after the loop; ExportSummary then moves it to 6,
                // leaving row 5 blank and summing rows 2 to 5.
                int intExcelRow = 1;

                //Fill Cells with Values

                void ExportHeading()   // Heading
                {
                    // Each export builds a fresh workbook, so these style names are registered
                    // once. The styles then become whole-column defaults through
                    // SetDefaultColumnStyle, which gives data cells their number format and
                    // alignment.
                    IStyle stylehd = workbook.Styles.Add("HeaderStyle");
                    stylehd.HorizontalAlignment =  ExcelHAlign.HAlignCenter;
                    stylehd.Font.Bold = true;
                    stylehd.WrapText = true;
                    
                    IStyle styleerror = workbook.Styles.Add("ErrorStyle");
                    styleerror.WrapText = true;

                    IStyle stylebool = workbook.Styles.Add("BoolStyle");
                    stylebool.HorizontalAlignment =  ExcelHAlign.HAlignCenter;
                    // Text format, so the "X" marks written by ExportLine stay literal text,
                    // centred in the column.
                    stylebool.NumberFormat = "@";

                    IStyle styledt = workbook.Styles.Add("DateStyle");
                    styledt.NumberFormat = "mm/dd/yyyy";
                    styledt.HorizontalAlignment = ExcelHAlign.HAlignLeft;

                    IStyle styledtm = workbook.Styles.Add("DateTimeStyle");
                    styledtm.NumberFormat = "mm/dd/yyyy hh:mm am/pm";
                    styledtm.HorizontalAlignment = ExcelHAlign.HAlignLeft;

                    IStyle styletm = workbook.Styles.Add("TimeStyle");
                    styletm.NumberFormat = "hh:mm am/pm";
                    styletm.HorizontalAlignment = ExcelHAlign.HAlignLeft;

                    IStyle styledc = workbook.Styles.Add("DecimalStyle");
                    styledc.HorizontalAlignment = ExcelHAlign.HAlignRight;
                    styledc.NumberFormat = "###,###,##0.00";

                    IStyle styleintleft = workbook.Styles.Add("IntegerLeftStyle");
                    styleintleft.HorizontalAlignment = ExcelHAlign.HAlignLeft;
                    // Integer style with no thousands separator, chosen when the grid column is
                    // not right-aligned.
                    styleintleft.NumberFormat = "########0";

                    IStyle styleinteger = workbook.Styles.Add("IntegerRightStyle");
                    styleinteger.HorizontalAlignment = ExcelHAlign.HAlignRight;
                    styleinteger.NumberFormat = "###,###,##0";

                    IStyle stylesstring = workbook.Styles.Add("StringStyle");
                    stylesstring.HorizontalAlignment = ExcelHAlign.HAlignLeft;
                    stylesstring.NumberFormat = "@";

                    int intIndex = 0;                    // keeps track of export index for freezing
                    // intDefExcel is the next 1-based Excel column and always equals intIndex + 1.
                    // intFreezColumn is the first column that is not frozen; it stays 1 when no
                    // grid column is frozen.
                    int intFreezColumn = 1;              // Excel freeze column index
                    int intDefExcel = 1;

                    for (int x = 0; x < gridcolumns.Length; x++)
                    {
                        ExtCore_DescObj descobj = descriptors[x];
                        // The table's Include descriptor gets no Excel column, so later columns
                        // shift left. ExportLine and ExportSummary skip it the same way to stay
                        // aligned with these headers.
                        if (descobj != sqltable.Include)
                        {
                            DataGridViewColumn column = gridcolumns[x];         // grid column
                            if (column.Frozen == true)
                            {
                                // Each frozen column moves the freeze boundary just past it. For
                                // example, frozen grid columns placed in Excel columns 1 and 2
                                // give 3, so columns A-B stay fixed. The boundary is never set
                                // beyond column 26.
                                if (intDefExcel < 26) intFreezColumn = intDefExcel + 1;
                            }


                            // Row 1 is the header row; the migrant range must be repositioned
                            // before every write.
                            migantRange.ResetRowColumn(1, intDefExcel);

                            migantRange.SetValue(column.HeaderText);

                            //Set styles
                            if (descobj is ExtCore_DescBool)
                            {
                                worksheet.SetDefaultColumnStyle(intDefExcel, stylebool);
                            }
                            else if (descobj is ExtCore_DescDateTime)
                            {
                                ExtCore_DescDateTime datetimeobj = (ExtCore_DescDateTime)descobj;

                                // The descriptor's display format picks the style: "g" gets date
                                // plus time, "t" gets time only, and any other value gets date
                                // only.
                                if (datetimeobj.DefaultDisplayFormat == "g")
                                {
                                    worksheet.SetDefaultColumnStyle(intDefExcel, styledtm);
                                }
                                else if (datetimeobj.DefaultDisplayFormat == "t")
                                {
                                    worksheet.SetDefaultColumnStyle(intDefExcel, styletm);
                                }
                                else
                                {
                                    worksheet.SetDefaultColumnStyle(intDefExcel, styledt);
                                }
                            }
                            else if (descobj is ExtCore_DescInteger)
                            {
                                // Translated integers are written as text by ExportLine, so their
                                // column uses the text style instead of a numeric one.
                                if (((ExtCore_DescInteger)descobj).TranslateIntegerEvent == null)
                                {
                                    // Right-aligned grid columns get the thousands-separated
                                    // style; any other alignment gets the plain left-aligned one.
                                    if (column.DefaultCellStyle.Alignment == DataGridViewContentAlignment.MiddleRight)
                                    {
                                        worksheet.SetDefaultColumnStyle(intDefExcel, styleinteger);
                                    }
                                    else
                                    {
                                        worksheet.SetDefaultColumnStyle(intDefExcel, styleintleft);
                                    }
                                }
                                else
                                {
                                    worksheet.SetDefaultColumnStyle(intDefExcel, stylesstring);
                                }
                            }
                            else if (descobj is ExtCore_DescDecimal)
                            {
                                worksheet.SetDefaultColumnStyle(intDefExcel, styledc);
                            }
                            else
                            {
                                worksheet.SetDefaultColumnStyle(intDefExcel, stylesstring);
                            }

                            // Grid width in pixels divided by 6 gives the Excel width; for
                            // example, a 120-pixel column becomes width 20.
                            worksheet.SetColumnWidth(intDefExcel, column.Width / 6);

                            intIndex++;
                            intDefExcel++;
                        }
                    }

                    worksheet.SetDefaultRowStyle(1, stylehd);

                    // If the last exported column is frozen, the boundary would point one past the
                    // data. For example, with 3 columns all frozen, 4 is clamped to 3.
                    if (intFreezColumn > intIndex) intFreezColumn = intIndex;

                    // Freezing at row 2 keeps the header row visible; the column part of the
                    // reference is the first column that scrolls.
                    worksheet.Range[GetCellReference(2, intFreezColumn)].FreezePanes();

                }

                // Reads the current values held by the descriptors, which GetDataThruView loads
                // just before each call. Excel columns are numbered from 1, skipping the Include
                // descriptor exactly as the heading does.
                void ExportLine()
                {
                    int intExcelColumn = 1;

                    for (int y = 0; y < descriptors.Count; y++)
                    {
                        ExtCore_DescObj descobj = descriptors[y];

                        if (descobj != sqltable.Include)
                        {
                            migantRange.ResetRowColumn(intExcelRow, intExcelColumn);

                            string strFormat = descobj.Format;

                            if (descobj is ExtCore_DescBool)
                            {
                                if (((ExtCore_DescBool)descobj).Data)
                                {
                                    // Booleans become "X" for true and an empty string for false.
                                    migantRange.Text = "X";
                                }
                                else
                                {
                                    migantRange.Text = "";
                                }
                            }
                            else if (descobj is ExtCore_DescDateTime)
                            {
                                ExtCore_DescDateTime datetimeobj = (ExtCore_DescDateTime)descobj;

                                // A null date leaves the cell unwritten, so it stays blank.
                                if (datetimeobj.NullValue == false)
                                {
                                    migantRange.DateTime = datetimeobj.Data;
                                }
                            }
                            else if (descobj is ExtCore_DescDecimal)
                            {
                                ExtCore_DescDecimal decimalobj = (ExtCore_DescDecimal)descobj;
                                migantRange.Number = (double)(decimal)decimalobj.Data;
                            }
                            else if (descobj is ExtCore_DescInteger)
                            {
                                ExtCore_DescInteger intobj = (ExtCore_DescInteger)descobj;

                                if (intobj.TranslateIntegerEvent == null)
                                {
                                    migantRange.Number = (double)(int)intobj.Data;
                                }
                                else
                                {
                                    // The translation event turns the stored integer into display
                                    // text, which is written instead of the number.
                                    migantRange.Text = intobj.TranslateIntegerEvent((int)intobj.Data);
                                }
                            }
                            else if (descobj is ExtCore_DescLong)
                            {
                                ExtCore_DescLong longobj = (ExtCore_DescLong)descobj;
                                migantRange.Number = (double)(long)longobj.Data;
                            }
                            else
                            {
                                // Every other descriptor type is written as text from its export
                                // value, using the descriptor's own format.
                                string strContent = descobj.GetExportValue(strFormat, true, false);
                                migantRange.Text = strContent;
                            }

                            intExcelColumn++;

                        }

                    }

                    intExcelRow++;
                    // Counts only rows actually written; this is the number reported in the final
                    // message.
                    intRowsCreated++;
                }

                // Only summable decimal columns and untranslated summable integer columns receive
                // a SUM formula. All other summary cells are left empty.
                void ExportSummary()
                {
                    int intExcelColumn;

                    intExcelRow++;

                    intExcelColumn = 1;

                    for (int y = 0; y < descriptors.Count; y++)
                    {
                        ExtCore_DescObj descobj = descriptors[y];
                        if (descobj != sqltable.Include)
                        {

                            migantRange.ResetRowColumn(intExcelRow, intExcelColumn);

                            string strFormat = descobj.Format;

                            if (descobj is ExtCore_DescDecimal)
                            {
                                ExtCore_DescDecimal decimalobj = (ExtCore_DescDecimal)descobj;

                                if (descobj.IsSummable == true)
                                {
                                    // For data in rows 2-4 in column 3, intExcelRow is 6 here and
                                    // the formula becomes =SUM(C2:C5).
                                    migantRange.Formula = "=SUM(" + GetCellRangeReference(2, intExcelRow - 1, intExcelColumn) + ")";
                                }
                            }
                            else if (descobj is ExtCore_DescInteger)
                            {
                                ExtCore_DescInteger intobj = (ExtCore_DescInteger)descobj;

                                if (descobj.IsSummable == true)
                                {
                                    if (intobj.TranslateIntegerEvent == null)
                                    {
                                        migantRange.Formula = "=SUM(" + GetCellRangeReference(2, intExcelRow - 1, intExcelColumn) + ")";
                                    }
                                }
                            }

                            intExcelColumn++;
                        }
                    }
                }

                // The progress window is sized by the grid's row count, while Step runs once for
                // each row of the table's data view.
                progress = new ExtDesk_Compact_Progress(context, null, gridunit.Rows.Count);
                progress.Launch();
                progress.SetText("Creating file...");

                try
                {
                    ExportHeading();

                    // Data starts directly under the header row.
                    intExcelRow = 2;

                    for (int x = 0; x < sqltable.dataview.Count; x++)
                    {
                        // Cancel is checked before each row. Breaking keeps the rows already
                        // written, and the summary row is still appended after them.
                        if (progress.Cancel == true)
                        {
                            bl_cancel = true;
                            break;
                        }

                        progress.Step();

                        // Loads view row x into the descriptors; RowIncluded then decides whether
                        // the row is exported.
                        sqltable.GetDataThruView(x);

                        if (sqltable.RowIncluded == true)
                        {
                            ExportLine();
                        }
                    }

                    ExportSummary();

                }
                catch (Exception e)
                {
                    // Any failure while building the sheet is rethrown as a plain Exception
                    // carrying the source location, message and stack trace. The finally block
                    // closes the progress window in both cases.
                    throw new Exception(ExtCore_Debug.GetSourceLoc("Export") + "Error attempting to generate Excel spreadsheet.  Error = " + e.GetMessage() + "\n" + e.StackTrace);
                }
                finally
                {
                    progress.Close();
                }

                FileStream writer;

                try
                {
                    // FileMode.Create truncates an existing file. If the file cannot be opened,
                    // for example because it is locked, an error is shown and Export returns
                    // without throwing or saving.
                    writer = new FileStream(strPath, FileMode.Create, FileAccess.ReadWrite);
                }
                catch
                {
                    ExtDesk_MessageBox.DisplayError(gridunit,"Error attempting to create file \"" + strPath + "\" - may be open by another process.");
                    return;
                }

                try
                {
                    workbook.SaveAs(writer);
                }
                finally
                {
                    // The stream is closed even when SaveAs throws.
                    writer.Close();
                }
            }

            // Checked only after saving, so a cancelled export still leaves a partial file on
            // disk.
            if (bl_cancel == true)
            {
                ExtDesk_MessageBox.DisplayWarning(gridunit, "Export cancelled");
                return;
            }

            strMessage = string.Format("{0} Data lines exported to file \"", intRowsCreated) + strPath + "\".  We will now attempt to open the Excel file for review.";

            ExtDesk_MessageBox.DisplayResult(gridunit, strMessage);

            
            try
            {
                
                // Passing a file path asks the shell to open it with its associated program.
                // Failures are reported to the user, not thrown.
                Process.Start(strPath);
                
            }
            catch (Exception e)
            {
                ExtCore_Util.DisplayError(context, "Unable to open Excel spreadsheet \"" + strPath + "\".  Please try opening it directly with Excel.  Error = " + e.GetMessage());
            }


        }

        /// <summary>
        /// Builds a single-column range. For example, rows 2 to 5 in column 3 give "C2:C5".
        /// </summary>
        private string GetCellRangeReference(int intBaseRow, int intLimitRow, int intCol)
        {
            return GetCellReference(intBaseRow,intCol) + ":" + GetCellReference(intLimitRow, intCol);
        }

        /// <summary>
        /// Turns a column number into letters plus the row; for example, row 2 and column 3 give
        /// "C2".
        /// </summary>
        private string GetCellReference(int intRow, int intCol)
        {
            return string.Format("{0}{1}", GridRangeInfo.GetAlphaLabel(intCol), intRow);
        }

    }

}
