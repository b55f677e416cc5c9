/*
 * Collects an ordered list of print primitives for one printable block and lays them out on the
 * page. Each Add method wraps a value in a primitive and appends it through AddPrimitive, so the
 * order of calls is the order of output. CalculateHeight and CalculateWidth add up the primitives'
 * own measures. Draw walks the list, placing each primitive below the one before it. It also moves
 * a horizontal cursor, which it writes back to the engine's xPos. A primitive that reports width
 * -1 sends that cursor back to the left page edge.
 */
using System;


using System.Collections;
using System.Drawing;
using System.Drawing.Printing;

using System.Runtime.CompilerServices;

using ExtDeskNet;

using ExtCore;








namespace ExtDeskNet
{
    public class ExtDesk_i_PrintElement
    {
        /// <summary>
        /// The source object handed in by the engine; header and footer elements receive null here.
        /// </summary>
        private ExtDesk_i_PrintIprintable _printObject;
        public ExtDesk_i_PrintElement Subelement;
        public ExtCore_Context context { get; set; }

        /// <summary>
        /// Primitives in insertion order. Draw and both Calculate methods iterate this list front
        /// to back, so the order of Add calls is the order on the page.
        /// </summary>
        private ArrayList _printPrimitives = new ArrayList();
        public Font PrintFont = ExtDesk_Font.Arial_10pt_Regular;

        public ExtDesk_i_PrintElement(ExtCore_Context context, ExtDesk_i_PrintIprintable printObject)
        {
            this.context = context;
            _printObject = printObject;
        }

        public void AddBarChart(ArrayList ArrayItems)
        {
            AddPrimitive(new ExtDesk_i_PrintPrimitiveBarChart(ArrayItems));
        }

        public void AddBarChart2(ExtDesk_i_Draw_3DBarChart BarChart)
        {
            AddPrimitive(new ExtDesk_i_PrintPrimitiveBarChart(BarChart));
        }

        public void AddBarCode(string dataValue, int Width)
        {
            // A null value is rejected with an exception, whereas AddColumnText turns null into an
            // empty string instead.
            if (dataValue == null)
            {
                throw new ExtCore_Exception("dataValue is NULL.", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Print\\ExtDesk_i_PrintElement.CS", "AddBarCode", 37);
            }
            AddPrimitive(new ExtDesk_i_PrintPrimitiveBarCodes(dataValue));
        }

        public void AddBitmap(Bitmap newBmp)
        {
            AddBitmap(newBmp, true);
        }

        public void AddBitmap(Bitmap newBmp, bool flgNewL)
        {
            AddPrimitive(new ExtDesk_i_PrintPrimitiveImage(newBmp, flgNewL));
        }

        public void AddBlankBox(int intWidth, int intHeight)
        {
            AddPrimitive(new ExtDesk_i_PrintPrimitiveBlankBox(intWidth, intHeight));
        }

        /// <summary>
        /// A blank line is a text primitive with no characters, so its height comes from the text
        /// primitive's own measurement.
        /// </summary>
        public void AddBlankLine()
        {
            AddText("");
        }

        public void AddCheck(ExtDesk_i_Draw_CheckItem CheckItem)
        {
            AddPrimitive(new ExtDesk_i_PrintPrimitiveChecks(context, CheckItem));
        }

        public void AddCheckBox(bool newFlag)
        {
            AddPrimitive(new ExtDesk_i_PrintPrimitiveCheckBox(newFlag));
        }

        public void AddColumnBarCode(string dataValue, int Width)
        {
            if (dataValue == null)
            {
                throw new ExtCore_Exception("dataValue is NULL.", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_Print\\ExtDesk_i_PrintElement.CS", "AddColumnBarCode", 78);
            }
            // This uses the same column primitive as AddColumnText, told apart only by the extra
            // true argument.
            AddPrimitive(new ExtDesk_i_PrintPrimitiveColumn(dataValue, true, Width));
        }

        public void AddColumnBool(bool newFlag, int Width)
        {
            AddPrimitive(new ExtDesk_i_PrintPrimitiveColumn(newFlag, Width));
        }

        public void AddColumnDate(DateTime dataDate, int Width)
        {
            AddPrimitive(new ExtDesk_i_PrintPrimitiveColumn(dataDate, Width));
        }

        public void AddColumnDecimal(decimal dataDecimal, int Width)
        {
            AddPrimitive(new ExtDesk_i_PrintPrimitiveColumn(dataDecimal, Width));
        }

        /// <summary>
        /// Row break between column primitives; the overload below takes an explicit row height.
        /// </summary>
        public void AddColumnNewRow()
        {
            AddPrimitive(new ExtDesk_i_PrintPrimitiveNewRow());
        }

        public void AddColumnNewRow(int intHeight)
        {
            AddPrimitive(new ExtDesk_i_PrintPrimitiveNewRow(intHeight));
        }

        public void AddColumnShowGridLines(bool flgShowGridLines)
        {
            AddPrimitive(new ExtDesk_i_PrintPrimitiveColumnUseGrid(flgShowGridLines));
        }

        public void AddColumnText(string dataValue, int Width)
        {
            if (dataValue == null)
            {
                dataValue = "";
            }
            AddPrimitive(new ExtDesk_i_PrintPrimitiveColumn(dataValue, Width));
        }

        /// <summary>
        /// Writes the pair as one text line, e.g. AddData("Total", "12") gives "Total: 12".
        /// </summary>
        public void AddData(string dataName, string dataValue)
        {
            AddText(dataName + ": " + dataValue);
        }

        public void AddDateTime(DateTime datetime)
        {
            string strBuf = "";
            // Fixed month, day, year order with the time part dropped. In .NET custom formats the
            // slash is replaced by the culture's date separator.
            strBuf = datetime.ToString("MM/dd/yyyy");
            AddText(strBuf);
        }

        public void AddDecimal(decimal dataDecimal, int Width)
        {
            AddPrimitive(new ExtDesk_i_PrintPrimitiveDecimal(dataDecimal, Width));
        }

        /// <summary>
        /// Footer and header are built the same way: a text line followed by a horizontal rule
        /// beneath it.
        /// </summary>
        public void AddFooter(string buf)
        {
            AddText(buf);
            AddHorizontalRule();
        }

        public void AddHeader(string buf)
        {
            AddText(buf);
            AddHorizontalRule();
        }

        public void AddHorizontalRule()
        {
            AddPrimitive(new ExtDesk_i_PrintPrimitiveHorizontalRule());
        }

        public void AddHorizontalRuleHeight(float floatHeight)
        {
            AddPrimitive(new ExtDesk_i_PrintPrimitiveHorizontalRule(floatHeight));
        }

        public void AddLabelAddressBox(int intWidth, int intHeight, ExtDesk_i_Draw_LabelAddress AddressLabel)
        {
            AddPrimitive(new ExtDesk_i_PrintPrimitiveLabelAddress(intWidth, intHeight, AddressLabel));
        }

        public void AddLabelBadge(int intWidth, int intHeight, ExtDesk_i_Draw_LabelBadge labelBadge)
        {
            AddPrimitive(new ExtDesk_i_PrintPrimitiveLabelBadge(intWidth, intHeight, labelBadge));
        }

        public void AddNewPage()
        {
            AddPrimitive(new ExtDesk_i_PrintPrimitiveNewPage());
        }

        /// <summary>
        /// Variant that passes the odd-page flag on to the new-page primitive.
        /// </summary>
        public void AddNewPage(bool flgSkipToOddPage)
        {
            AddPrimitive(new ExtDesk_i_PrintPrimitiveNewPage(flgSkipToOddPage));
        }

        public void AddPieChart(ArrayList ArrayItems)
        {
            AddPrimitive(new ExtDesk_i_PrintPrimitivePieChart(ArrayItems));
        }

        public void AddPieChart3D(ArrayList ArrayItems)
        {
            AddPrimitive(new ExtDesk_i_PrintPrimitivePieChart3D(context, ArrayItems));
        }

        /// <summary>
        /// Single entry point for every Add method. Primitives are kept in call order and are never
        /// removed in this class.
        /// </summary>
        public void AddPrimitive(ExtDesk_i_PrintIPrintPrimitive primitive)
        {
            _printPrimitives.Add(primitive);
        }

        public void AddText(string buf)
        {
            AddPrimitive(new ExtDesk_i_PrintPrimitiveText(buf));
        }

        public void AddTextBlock(string buf, int intWidth)
        {
            AddPrimitive(new ExtDesk_i_PrintPrimitiveTextBlock(buf, intWidth, 0));
        }

        public void AddTextBlock(string buf, int intWidth, int intPaddingLeft)
        {
            AddPrimitive(new ExtDesk_i_PrintPrimitiveTextBlock(buf, intWidth, intPaddingLeft));
        }

        public void AddVerticalRule()
        {
            AddPrimitive(new ExtDesk_i_PrintPrimitiveVerticalRule());
        }

        /// <summary>
        /// Total height is the plain sum of primitive heights. A primitive that reports 0, such as
        /// a blank box, adds nothing; every other primitive stacks, even if it is meant to sit
        /// beside another.
        /// </summary>
        public float CalculateHeight(ExtDesk_i_PrintEngine engine, Graphics graphics)
        {
            float flt = 0;
            foreach (ExtDesk_i_PrintIPrintPrimitive obj in _printPrimitives)
            {
                flt = flt + obj.CalculateHeight(engine, graphics);
            }
            return flt;
        }

        /// <summary>
        /// Width is summed the same way, e.g. primitives of width 100, 0 and 50 give 150.
        /// </summary>
        public float CalculateWidth(ExtDesk_i_PrintEngine engine, Graphics graphics)
        {
            float flt = 0;
            foreach (ExtDesk_i_PrintIPrintPrimitive obj in _printPrimitives)
            {
                flt = flt + obj.CalculateWidth(engine, graphics);
            }
            return flt;
        }

        /// <summary>
        /// Stacks primitives from floatyPos downward. The floatxPos argument is overwritten with
        /// the page's left edge, so the caller's x has no effect. Every primitive receives rcBound,
        /// which spans the full page width, starts at floatyPos and is as tall as this element's
        /// total height.
        /// </summary>
        public void Draw(ExtDesk_i_PrintEngine engine, float floatyPos, float floatxPos, Graphics graphics, Rectangle pageBounds)
        {
            int height = (int)CalculateHeight(engine, graphics);
            var width = CalculateWidth(engine, graphics);

            floatxPos = pageBounds.Left;
            Rectangle rcBound = new Rectangle(pageBounds.Left, (int)floatyPos, (pageBounds.Right - pageBounds.Left), (int)height);
            foreach (ExtDesk_i_PrintIPrintPrimitive obj in _printPrimitives)
            {
                // Width -1 marks a primitive that must start at the left edge, so the cursor and
                // engine.xPos are reset before it draws.
                if (obj.CalculateWidth(engine, graphics) == -1)
                {
                    floatxPos = pageBounds.Left;
                    engine.xPos = floatxPos;
                }

                obj.Draw(engine, floatyPos, floatxPos, graphics, rcBound);
                // y advances by every primitive's height, so primitives stay side by side only
                // when those placed before them report height 0.
                floatyPos = floatyPos + obj.CalculateHeight(engine, graphics);

                // After drawing, -1 resets x again. Otherwise x advances by the width, e.g. a
                // 120-wide blank box at left 25 moves the cursor to 145. engine.xPos is kept in
                // step so primitives reading it see the same cursor.
                if (obj.CalculateWidth(engine, graphics) == -1)
                {
                    floatxPos = pageBounds.Left;
                    engine.xPos = floatxPos;
                }
                else
                {
                    floatxPos = floatxPos + obj.CalculateWidth(engine, graphics);
                    engine.xPos = floatxPos;
                }
            }
        }

        /// <summary>
        /// Queues a font primitive at this point in the sequence rather than setting the PrintFont
        /// field.
        /// </summary>
        public void Font(Font PrintFont)
        {
            AddPrimitive(new ExtDesk_i_PrintPrimitiveFont(PrintFont));
        }
    }
}
