/*
 * Prints a grid's displayed columns as a paged report made of wrapped column headings, one block
 * per included row, and an optional totals line. SetReportTitle zeroes the grid's
 * HeadingLinesCount. CreateHeadingLines then fills each column's HeaderLines extension once and
 * records the largest line count, and PrintSectionHeading draws those lines row by row across the
 * columns. PrintContent sizes each row from its text cells, asks NewPage for room, draws each cell
 * according to the runtime type of its value, separates cells with light gray dividers, rules off
 * the row and finally calls PrintTotal. These methods share the grid, its column extensions and
 * the inherited x, y, Font and drawing state, and the include checkbox column is left out of the
 * printed headings, cells and totals.
 */
using ExtCore;
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace ExtDeskNet
{
    /// <summary>
    /// Overrides the heading, content, section heading and title hooks of ExtDesk_Print; apart from
    /// the inherited drawing position, the state it keeps between calls lives on the grid and its
    /// column extensions.
    /// </summary>
    public class ExtDesk_Print_DataGridUnit: ExtDesk_Print
    {
	    /// <summary>
	    /// The grid being printed. Every method reads it without a null check, so it must be
	    /// assigned before printing starts.
	    /// </summary>
	    public ExtDesk_DataGridUnit datagridunit;

        //-- Constructors

        //===============================================================
		public ExtDesk_Print_DataGridUnit(ExtCore_Context context) : base(context)
        {
		}

        //-- Instance methods

        //===============================================================
		public override void CreateHeadingLines()
        {
            string strLine;
            string strTest;
            int intColWidth;

            // Each printing method asks for the same display column list, so heading lines, cells,
            // dividers and totals are laid out column for column in the same order.
            DataGridViewColumn[] arrcolumn = datagridunit.GetDisplayColumns(false);

            // Heading lines are built once per report. PrintSectionHeading calls this method for
            // every section heading, so any call after the first returns here and reuses the
            // stored lines until SetReportTitle sets the count back to zero.
            if (datagridunit.HeadingLinesCount != 0)
		    {
			    return;
		    }

            // Starts at one, so a grid whose headers all fit on one line, or that has no printable
            // columns, still reserves one heading row.
            datagridunit.HeadingLinesCount = 1;

            for (int i = 0; i < arrcolumn.Length; i++)
            {
                DataGridViewColumn column = arrcolumn[i];

                // The include checkbox column gets no header lines; PrintSectionHeading skips that
                // column too, so its HeaderLines is never read.
                if (column is ExtDesk_DataGridViewCheckBoxColumn && ((ExtDesk_DataGridViewCheckBoxColumn)column).IncludeColumn)
                {
                }
                else
                {
                    //-- Clears last report's heading lines
                    column.GetExtension().HeaderLines = new ExtCore_ArrayList(context);

                    // The finally block runs on every exit from the try, including the continue
                    // statements below, so each column's line count is folded into
                    // HeadingLinesCount however its lines were built.
                    try
                    {
                        strLine = column.HeaderText;
                        intColWidth = column.Width;

                        // A header that fits the column whole becomes a single heading line.
                        if (this.MeasureStringWidth(strLine) <= intColWidth)
                        {
                            ((ArrayList)column.GetExtension().HeaderLines).Add(strLine);
                            continue;
                        }

                        // Splitting with a null separator array splits on whitespace characters,
                        // giving the words that are packed into lines below.
                        string[] strarr = strLine.Split((Char[])null);

                        // A single word too wide for the column cannot be wrapped, so TrimHeader
                        // cuts it from the right.
                        if (strarr.Length == 1)
                        {
                            strLine = this.TrimHeader(strLine, intColWidth);
                            ((ArrayList)column.GetExtension().HeaderLines).Add(strLine);
                            continue;
                        }

                        // Greedy packing: j is advanced inside the loop, and each pass starts a
                        // new heading line with word j, then adds following words while the joined
                        // text stays narrower than the column. Example: "Total Amount Due" in a
                        // column where "Total Amount" fits but the whole text does not gives the
                        // lines "Total Amount" and "Due".
                        for (int j = 0; j < strarr.Length; )
                        {
                            strLine = strarr[j];
                            strTest = strLine;
                            j++;

                            // A word that is wider than the column by itself becomes its own
                            // trimmed line; j already points past it.
                            if (this.MeasureStringWidth(strLine) > intColWidth)
                            {
                                strLine = this.TrimHeader(strLine, intColWidth);
                                ((ArrayList)column.GetExtension().HeaderLines).Add(strLine);
                            }
                            else
                            {
                                while (true)
                                {
                                    // Running out of words ends the current line.
                                    if (j == strarr.Length)
                                    {
                                        break;
                                    }

                                    // strTest tries the next word before it is committed to
                                    // strLine. When the trial reaches the column width, the loop
                                    // stops with j still on that word, so that word starts the
                                    // next line.
                                    strTest = strTest + " " + strarr[j];

                                    if (this.MeasureStringWidth(strTest) >= intColWidth)
                                    {
                                        break;
                                    }

                                    strLine = strLine + " " + strarr[j];
                                    j++;
                                }

                                // The packed line is passed through TrimHeader, which only
                                // shortens text that measures wider than the column.
                                strLine = this.TrimHeader(strLine, intColWidth);
                                ((ArrayList)column.GetExtension().HeaderLines).Add(strLine);
                            }
                        }
                    }
                    finally
                    {
                        // HeadingLinesCount ends as the largest line count of any printable
                        // column, and PrintSectionHeading uses it as the number of heading rows.
                        if (((ArrayList)column.GetExtension().HeaderLines).Count > datagridunit.HeadingLinesCount)
                        {
                            datagridunit.HeadingLinesCount = ((ArrayList)column.GetExtension().HeaderLines).Count;
                        }
                    }
                }
		    }

            // The section height grows with the heading rows plus a fixed 9; for example,
            // RowHeight 15 and 3 heading lines give 15 * 3 + 9 = 54.
            this.SectionRectangleHeight = (this.RowHeight * datagridunit.HeadingLinesCount) + 9;
        }

        //===============================================================
		public override void PrintContent()
        {
            string sLine = "";

            int intRowHeight;
            int intRowHeightFirstMax;

            int intX;
            int intY;

            int intWidth;
            int intHeight;

            SizeF sizef;

            DataGridViewColumn[] arrcolumn = datagridunit.GetDisplayColumns(false);

            // Rows are taken by index. A row is printed when there is no table, no include column,
            // the include column is not selected or there is no data view; otherwise it is printed
            // only when the include value in dataview[r] is true.
            for (int r = 0; r < datagridunit.Rows.Count; r++)
            {
                //-- Do not print row if include flag is unchecked
                if (
                    datagridunit.sqltable == null || datagridunit.sqltable.Include == null ||
                    !(datagridunit.sqltable.Include).Selected || datagridunit.dataview == null ||
                    (bool)datagridunit.dataview[r].Row[datagridunit.sqltable.Include.DataTableCol]
                   )
                {
                    // A first pass over the columns finds two heights. intRowHeight, at least
                    // RowHeight, is the tallest cell and sets the divider length and the row
                    // advance. intRowHeightFirstMax, at least 50, is passed to NewPage as the room
                    // the row needs.
                    intRowHeightFirstMax = 50;

                    //-- Determine max line count of all columns
                    intRowHeight = this.RowHeight;
                    for (int i = 0; i < arrcolumn.Length; i++)
                    {
                        DataGridViewColumn colx = arrcolumn[i];

                        Object cellvalueRaw = datagridunit.GetCellValue(colx.Index, r);

                        // Only string values in text and link columns that have no
                        // TranslateStringEvent are measured; every other cell leaves the row at
                        // its minimum heights.
                        if (cellvalueRaw is string)
                        {
                            if (colx is ExtDesk_DataGridViewTextBoxColumn)
                            {
                                ExtDesk_DataGridViewTextBoxColumn col = (ExtDesk_DataGridViewTextBoxColumn)colx;
                                if (col.TranslateStringEvent == null)
                                {
                                    sLine = (string)cellvalueRaw;
                                    
                                    if (colx.DefaultCellStyle.WrapMode == DataGridViewTriState.True)
                                    {
                                        // Wrapped columns narrower than 20 are not measured,
                                        // matching the render pass, which prints nothing for such
                                        // cells.
                                        if (col.Width >= 20)
                                        {
                                            // The layout box is the column width less 4 by 200,
                                            // the same box the render pass uses for wrapped text,
                                            // so the measured height matches what is drawn.
                                            sizef = new SizeF(col.Width - 4, 200);
                                            sizef = Graphics.MeasureString(sLine, Font, sizef);
                                            intHeight = (int)sizef.Height;

                                            if (intHeight > intRowHeight)
                                            {
                                                intRowHeight = intHeight;
                                            }

                                            if (intHeight > intRowHeightFirstMax)
                                            {
                                                intRowHeightFirstMax = intHeight;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        string[] arrsLine;

                                        // Without wrapping, text with explicit line breaks prints
                                        // one part per line. Example: three parts with RowHeight
                                        // 14 give intRowHeight 3 * 14 = 42 and
                                        // intRowHeightFirstMax 50 + 2 * 14 = 78.
                                        arrsLine = ExtCore_String.SplitLines(context, sLine);

                                        // A single part needs no more than the minimum heights.
                                        if (arrsLine.Length != 1)
                                        {
                                            intHeight = arrsLine.Length * RowHeight;
                                            if (intHeight > intRowHeight)
                                            {
                                                intRowHeight = intHeight;
                                            }

                                            intHeight = 50 + ((arrsLine.Length - 1) * RowHeight);
                                            if (intHeight > intRowHeightFirstMax)
                                            {
                                                intRowHeightFirstMax = intHeight;
                                            }
                                        }
                                    }
                                }
                            }
                            else if (colx is ExtDesk_DataGridViewLinkColumn)
                            {
                                ExtDesk_DataGridViewLinkColumn col = (ExtDesk_DataGridViewLinkColumn)colx;
                                if (col.TranslateStringEvent == null)
                                {
                                    sLine = (string)cellvalueRaw;

                                    // Link columns use the same wrapped-text measure; unwrapped
                                    // link text is drawn as one string, so it adds no height.
                                    if (colx.DefaultCellStyle.WrapMode == DataGridViewTriState.True && col.Width >= 20)
                                    {
                                        sizef = new SizeF(col.Width - 4, 200);
                                        sizef = Graphics.MeasureString(sLine, Font, sizef);
                                        intHeight = (int)sizef.Height;

                                        if (intHeight > intRowHeight)
                                        {
                                            intRowHeight = intHeight;
                                        }

                                        if (intHeight > intRowHeightFirstMax)
                                        {
                                            intRowHeightFirstMax = intHeight;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The room estimate is handed to NewPage before any cell of the row is drawn,
                    // so the whole row is placed after the page decision.
                    this.NewPage(intRowHeightFirstMax);

                    // Cells are drawn in PrintFont. PrintSectionHeading in this class switches
                    // Font to Title2Font, so the font is set again after NewPage.
                    this.Font = PrintFont;

                    // intY is the top of the row; cells that use several lines move y back to it
                    // so the next column starts level.
                    intY = this.y;

                    //-- Render row on page
                    for (int i = 0; i < arrcolumn.Length; i++)
                    {
                        DataGridViewColumn colx = arrcolumn[i];

                        // The include checkbox column is not printed as a cell.
                        if (!(colx is ExtDesk_DataGridViewCheckBoxColumn) || !((ExtDesk_DataGridViewCheckBoxColumn)colx).IncludeColumn)
                        {
                            string strHeading = colx.HeaderText;
                            intWidth = colx.Width;
                            Object cellvalueRaw = datagridunit.GetCellValue(colx.Index, r);

                            // Dispatch is on the runtime type of the value; the column type then
                            // picks the formatting within each case.
                            if (cellvalueRaw is Boolean)
                            //-- CheckBox
                            {
                                Boolean tempBoolean = (Boolean)cellvalueRaw;

                                sLine = " ";

                                // True prints " X" and false prints a blank, so the checkbox
                                // column keeps its width either way.
                                if (tempBoolean) sLine = " X";

                                this.DrawString(sLine, intWidth);
                            }
                            else if (cellvalueRaw is DateTime)
                            //-- DateTimePicker
                            {
                                DateTime tempDate = (DateTime)cellvalueRaw;

                                // "d" is the short date pattern of the current culture.
                                sLine = tempDate.ToString("d");

                                this.DrawString(sLine, intWidth);
                            }
                            else if (cellvalueRaw is Decimal)
                            //-- TextBox Decimal Column
                            {
                                // Decimal columns print with their DecimalPositions, text columns
                                // may suppress zero or translate the value, and any other column
                                // holding a decimal prints blank.
                                if (colx is ExtDesk_DataGridViewDecimalColumn)
                                {
                                    ExtDesk_DataGridViewDecimalColumn col =
                                        (ExtDesk_DataGridViewDecimalColumn)colx;

                                    Decimal tempDecimal = (Decimal)cellvalueRaw;

                                    this.DrawDecimal(tempDecimal, intWidth, col.DecimalPositions);
                                }
                                else if (colx is ExtDesk_DataGridViewTextBoxColumn)
                                {
                                    ExtDesk_DataGridViewTextBoxColumn col =
                                        (ExtDesk_DataGridViewTextBoxColumn)colx;

                                    Decimal tempDecimal = (Decimal)cellvalueRaw;

                                    // SuppressZeroValue is checked first, so a zero never reaches
                                    // TranslateDecimalEvent.
                                    if (col.SuppressZeroValue && tempDecimal == Decimal.Zero)
                                    {
                                        this.DrawString("", intWidth);
                                    }
                                    else if (col.TranslateDecimalEvent == null)
                                    {
                                        this.DrawDecimal(tempDecimal, intWidth, col.DecimalPositions);
                                    }
                                    else
                                    {
                                        sLine = col.TranslateDecimalEvent(tempDecimal);
                                        this.DrawString(sLine, intWidth);
                                    }
                                }
                                else
                                {
                                    sLine = "";
                                    this.DrawString(sLine, intWidth);
                                }
                            }
                            else if (cellvalueRaw is Double)
                            //-- TextBox Double Column
                            {
                                Double tempDouble = (Double)cellvalueRaw;
                                // Doubles use the default ToString with no column formatting.
                                sLine = tempDouble.ToString();
                                this.DrawString(sLine, intWidth);
                            }
                            else if (cellvalueRaw is Int32)
                            //-- TextBox Integer Column
                            {
                                // Integers in text and link columns go through
                                // TranslateIntegerEvent when one is set; in any other column they
                                // print blank.
                                if (colx is ExtDesk_DataGridViewTextBoxColumn)
                                {
                                    ExtDesk_DataGridViewTextBoxColumn col =
                                        (ExtDesk_DataGridViewTextBoxColumn)colx;

                                    int tempInteger = (int)cellvalueRaw;

                                    if (col.TranslateIntegerEvent == null)
                                    {
                                        sLine = tempInteger.ToString();
                                        this.DrawString(sLine, intWidth);
                                    }
                                    else
                                    {
                                        sLine = col.TranslateIntegerEvent(tempInteger);
                                        this.DrawString(sLine, intWidth);
                                    }
                                }
                                else if (colx is ExtDesk_DataGridViewLinkColumn)
                                {
                                    ExtDesk_DataGridViewLinkColumn col = (ExtDesk_DataGridViewLinkColumn)colx;
                                    int tempInteger = (int)cellvalueRaw;

                                    if (col.TranslateIntegerEvent == null)
                                    {
                                        sLine = tempInteger.ToString();
                                        this.DrawString(sLine, intWidth);
                                    }
                                    else
                                    {
                                        sLine = col.TranslateIntegerEvent(tempInteger);
                                        this.DrawString(sLine, intWidth);
                                    }
                                }
                                else
                                {
                                    sLine = "";
                                    this.DrawString(sLine, intWidth);
                                }
                            }
                            else if (cellvalueRaw is String)
                            //-- TextBox String Column
                            {
                                if (colx is ExtDesk_DataGridViewTextBoxColumn)
                                {
                                    ExtDesk_DataGridViewTextBoxColumn col =
                                        (ExtDesk_DataGridViewTextBoxColumn)colx;

                                    sLine = (string)cellvalueRaw;

                                    // Translation happens before wrapping or splitting, so the
                                    // printed layout follows the translated text, although the
                                    // measure pass skipped translated cells.
                                    if (col.TranslateStringEvent != null)
                                    {
                                        sLine = col.TranslateStringEvent(sLine);
                                    }

                                    if (colx.DefaultCellStyle.WrapMode == DataGridViewTriState.True)
                                    //-- Wrap multiple lines
                                    {
                                        // A wrapped cell narrower than 20 prints nothing. x is
                                        // moved past the column, and continue also skips this
                                        // column's divider.
                                        if (intWidth < 20)
                                        {
                                            this.x = this.x + intWidth;
                                            continue;
                                        }

                                        // Wrapped text is measured in the same box as in the
                                        // measure pass and drawn at that size; x and y are then
                                        // set by hand to the next column at the row top.
                                        sizef = new SizeF(intWidth - 4, 200);
                                        sizef = Graphics.MeasureString(sLine, this.Font, sizef);

                                        this.DrawStringWrap(sLine, sizef);
                                        this.x = this.x + intWidth;
                                        this.y = intY;
                                    }
                                    else
                                    //-- No wrap
                                    {
                                        string[] arrsLine;

                                        arrsLine = ExtCore_String.SplitLines(context, sLine);

                                        // A single part is drawn like any other one-line cell.
                                        if (arrsLine.Length == 1)
                                        {
                                            this.DrawString(sLine, intWidth);
                                        }
                                        else
                                        {
                                            // Each part is drawn from the column's left edge intX,
                                            // with NewLine between parts but not after the last
                                            // one; y then returns to intY.
                                            intX = this.x;

                                            for (int j = 0; j < arrsLine.Length; j++)
                                            {
                                                string strLine = arrsLine[j];
                                                this.DrawString(strLine, intWidth);

                                                if (ExtCore_Array.IsNotLastItem(context, arrsLine, j))
                                                {
                                                    this.NewLine();
                                                    this.x = intX;
                                                }

                                                // Writes the whole cell text and the current y as
                                                // debug marks, once for each part.
                                                ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly
                                                (
                                                    context,
                                                    "strWork  " + sLine,
                                                    ExtCore_Debug.GetSourceLoc("PrintContent", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Print\\ExtDesk_Print_DataGridUnit.CS", 388)
                                                );

                                                ExtCore_Util.OutputConsoleStringToTextFile_MarkOnly
                                                (
                                                    context,
                                                    "base.y  " + base.y.ToString(),
                                                    ExtCore_Debug.GetSourceLoc("PrintContent", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Print\\ExtDesk_Print_DataGridUnit.CS", 389)
                                                );
                                            }

                                            this.y = intY;
                                        }
                                    }
                                }

                                else if (colx is ExtDesk_DataGridViewLinkColumn)
                                //-- Link
                                {
                                    ExtDesk_DataGridViewLinkColumn col = (ExtDesk_DataGridViewLinkColumn)colx;

                                    sLine = (string)cellvalueRaw;

                                    if (col.TranslateStringEvent != null)
                                    {
                                        sLine = col.TranslateStringEvent(sLine);
                                    }

                                    // Link text follows the same wrap rules as text columns, but
                                    // unwrapped link text is drawn as one string without splitting
                                    // on line breaks.
                                    if (colx.DefaultCellStyle.WrapMode == DataGridViewTriState.True)
                                    //-- Wrap multiple lines
                                    {
                                        if (intWidth < 20)
                                        {
                                            this.x = this.x + intWidth;
                                            continue;
                                        }

                                        sizef = new SizeF(intWidth - 4, 200);
                                        sizef = Graphics.MeasureString(sLine, this.Font, sizef);

                                        this.DrawStringWrap(sLine, sizef);
                                        this.x = this.x + intWidth;
                                        this.y = intY;
                                    }
                                    else
                                    //-- No wrap
                                    {
                                        this.DrawString(sLine, intWidth);
                                    }
                                }

                                else if (colx is ExtDesk_DataGridViewPhoneColumn)
                                //-- TextMaskedBox Phone Column
                                {
                                    // Phone values are printed exactly as stored.
                                    ExtDesk_DataGridViewPhoneColumn col = (ExtDesk_DataGridViewPhoneColumn)colx;
                                    sLine = (string)cellvalueRaw;
                                    this.DrawString(sLine, intWidth);
                                }
                                else
                                //-- ComboBox
                                {
                                    // String values in any other column type print blank.
                                    sLine = "";
                                    this.DrawString(sLine, intWidth);
                                }
                            }
                            else if (cellvalueRaw is DBNull)
                            //-- Other Null
                            {
                                // DBNull prints a single space, while values of types not handled
                                // above print an empty string.
                                sLine = " ";

                                this.DrawString(sLine, intWidth);
                            }
                            else
                            //-- Other
                            {
                                sLine = "";
                                this.DrawString(sLine, intWidth);
                            }

                            // Dividers go only between columns. y is raised by 2 and the line
                            // drawn intRowHeight + 5 tall, so it spans the row and the gap below
                            // it; y is then restored.
                            if (i + 1 != arrcolumn.Length)
                            {
                                y = y - 2;
                                this.PrintVerticalDivider(intRowHeight + 5);
                                y = y + 2;
                            }
                        }
                    }

                    // x returns to the first column. y moves just below the row to draw the light
                    // gray rule and then moves back, so NewLine(intRowHeight + 2) advances from
                    // the row top; the extra 3 leaves a gap under the rule.
                    x = xCol;
                    y = y + intRowHeight + 2;

                    DrawHorizontalLine(Pens.LightGray);
                    y = y - (intRowHeight + 2);

                    NewLine(intRowHeight + 2);
                    y = y + 3;
                }
            }

            // Totals are printed after the last row.
            this.PrintTotal();
        }

        //===============================================================
		public override void PrintSectionHeading()
        {
            string strHeadLine;

            DataGridViewColumn[] arrcolumn = datagridunit.GetDisplayColumns(false);

            // Builds the heading lines if this report has none yet; otherwise the stored lines are
            // reused.
            this.CreateHeadingLines();

            this.PrintSectionHeading_Prologue();

            // One pass per heading row. Each column prints its line at that index, or an empty
            // string when it has fewer lines, so shorter headings sit at the top.
            for (int line = 0; line < datagridunit.HeadingLinesCount; line++)
            {
                for (int i = 0; i < arrcolumn.Length; i++)
                {
                    DataGridViewColumn colx = arrcolumn[i];

                    if (!(colx is ExtDesk_DataGridViewCheckBoxColumn) || !((ExtDesk_DataGridViewCheckBoxColumn)colx).IncludeColumn)
                    {
                        strHeadLine = "";

                        if (line < ((ArrayList)colx.GetExtension().HeaderLines).Count)
                        {
                            strHeadLine = (string)((ArrayList)colx.GetExtension().HeaderLines)[line];
                        }

                        // Headings are drawn in Title2Font, and Font stays set to it when this
                        // method returns.
                        this.Font = Title2Font;
                        this.DrawString(strHeadLine, colx.Width);

                        if (i + 1 != arrcolumn.Length)
                        {
                            // The divider sits 2 left of the current x and is 1.2 font heights
                            // tall, the same as the parameterless PrintVerticalDivider.
                            x = x - 2;
                            DrawVerticalLine(Pens.LightGray, (int)(Font.Height * 1.2));
                            x = x + 2;
                        }
                    }
                }

                // After each heading row, x returns to the first column and y moves down one
                // RowHeight.
                x = xCol;
                y = y + RowHeight;
            }

            // The last advance is undone, so y is on the final heading row when the epilogue runs.
            y = y - RowHeight;

            this.PrintSectionHeading_Epilogue();
        }

        //===============================================================
        public void PrintTotal()
        {
            string sLine = "";

            DataGridViewColumn[] arrcolumn = datagridunit.GetDisplayColumns(false);

            // Without a total row, nothing is printed.
            if (datagridunit.datagridviewrowTotal == null)
            {
                return;
            }

            // Asks NewPage for 40 units of room, then leaves a half-line gap above the totals.
            this.NewPage(40);
            this.NewLineHalf();

            for (int i = 0; i < arrcolumn.Length; i++)
            {
                DataGridViewColumn colx = arrcolumn[i];

                if (!(colx is ExtDesk_DataGridViewCheckBoxColumn) || !((ExtDesk_DataGridViewCheckBoxColumn)colx).IncludeColumn)
                {
                    int intWidth = colx.Width;

                    // Columns without ShowTotal print blank; the others print the value held in
                    // the total cell of their column extension.
                    if (colx.GetExtension().ShowTotal)
                    {
                        Object cellvalueRaw = colx.GetExtension().datagridviewtextboxcellTotal.Value;

                        if (cellvalueRaw is Decimal)
                        {
                            // Decimal totals print with DecimalPositions, or through
                            // TranslateDecimalEvent in text columns; SuppressZeroValue is not
                            // applied here. A decimal total in any other column type throws
                            // ExtCore_Exception.
                            if (colx is ExtDesk_DataGridViewDecimalColumn)
                            {
                                ExtDesk_DataGridViewDecimalColumn col =
                                    (ExtDesk_DataGridViewDecimalColumn)colx;

                                Decimal tempDecimal = (Decimal)cellvalueRaw;

                                this.DrawDecimal(tempDecimal, intWidth, col.DecimalPositions);
                            }
                            else if (colx is ExtDesk_DataGridViewTextBoxColumn)
                            {
                                ExtDesk_DataGridViewTextBoxColumn col =
                                    (ExtDesk_DataGridViewTextBoxColumn)colx;

                                Decimal tempDecimal = (Decimal)cellvalueRaw;

                                if (col.TranslateDecimalEvent == null)
                                {
                                    this.DrawDecimal(tempDecimal, intWidth, col.DecimalPositions);
                                }
                                else
                                {
                                    sLine = col.TranslateDecimalEvent(tempDecimal);
                                    this.DrawString(sLine, intWidth);
                                }
                            }
                            else
                            {
                                throw new ExtCore_Exception
                                (
                                    (string)null,
                                    "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Print\\ExtDesk_Print_DataGridUnit.CS",
                                    "PrintTotal",
                                    585
                                 );
                            }
                        }
                        else if (cellvalueRaw is Int32)
                        //-- Integer
                        {
                            // Int32 and Int64 totals go straight to DrawInteger and DrawLong, with
                            // no translation events.
                            int tempInteger = (int)cellvalueRaw;
                            this.DrawInteger(tempInteger, intWidth);
                        }
                        else if (cellvalueRaw is Int64)
                        //-- Long
                        {
                            long tempLong = (long)cellvalueRaw;
                            this.DrawLong(tempLong, intWidth);
                        }
                        else
                        {
                            sLine = "";
                            this.DrawString(sLine, intWidth);
                        }
                    }
                    else
                    {
                        sLine = "";
                        this.DrawString(sLine, intWidth);
                    }

                    // x is shifted left by 2 for the divider and restored below, for every printed
                    // column.
                    this.x = this.x - 2;

                    if (i + 1 != arrcolumn.Length)
                    {
                        int intY = this.y;

                        // The divider starts half a font height above y and runs 1.6 font heights,
                        // so it spans the taller totals line; y is then restored.
                        this.y = this.y - (Font.Height / 2);
                        DrawVerticalLine(Pens.LightGray, (int)(Font.Height * 1.6));
                        this.y = intY;
                    }

                    this.x = this.x + 2;
                }
            }
        }
        
        //===============================================================
		public void PrintVerticalDivider()
        {
            // Draws a light gray divider 1.2 font heights tall, 2 left of x, and then restores x.
            this.x = this.x - 2;
            DrawVerticalLine(Pens.LightGray, (int)(Font.Height * 1.2));
            this.x = this.x + 2;
        }
        
        //===============================================================
		public void PrintVerticalDivider(int intHeight)
        {
            // Same as the parameterless divider, but with the height given by the caller;
            // PrintContent passes intRowHeight + 5.
            this.x = this.x - 2;
            DrawVerticalLine(Pens.LightGray, intHeight);
            this.x = this.x + 2;
        }

        //===============================================================
		public override void SetReportTitle()
        {
            // Zeroing the count makes the next CreateHeadingLines rebuild every column's
            // HeaderLines instead of reusing lines from an earlier report.
            datagridunit.HeadingLinesCount = 0;
        }

        //===============================================================
        public string TrimHeader(string strHeading, int intColWidth)
        {
            // Drops characters from the end until the text measures no wider than intColWidth,
            // measuring again after each removal, and adds no ellipsis. It stops at one character,
            // so an over-wide single character or an empty string is returned unchanged. Example:
            // "Quantity" in a column that fits only "Quan" loses one letter at a time until "Quan"
            // remains.
            int intWidth = this.MeasureStringWidth(strHeading);

            while (intWidth > intColWidth)
            {
                if (strHeading.Length < 2)
                {
                    break;
                }

                strHeading = strHeading.Remove(strHeading.Length - 1, 1);

                intWidth = this.MeasureStringWidth(strHeading);
            }

            return strHeading;
        }
    }
}
