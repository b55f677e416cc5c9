using System;
using System.Drawing;
using System.Drawing.Printing;
using ExtCore;
using TrlCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    /// <summary>
    /// Base of the program's line reports: ExtDesk_Print with the program's context, a parameter
    /// step run before the report is laid out, the saved margins of the report, and lines,
    /// columns, headings, dates and amounts drawn at the pen.
    ///
    /// A line (OpenLine .. CloseLine) is one row of the report; the pen goes to the next row when
    /// the line closes, unless something in the line already moved it down. A column (OpenColumn
    /// .. CloseColumn) inside a section (OpenSection .. CloseSection) is drawn top down; the next
    /// column starts at the top of the section to its right, and the section ends below the
    /// longest column (ySectionMax).
    /// </summary>
    public class TrlDesk_Print : ExtDesk_Print
    {
        public new TrlCore_Context context { get; set; }

        /// <summary>Key of the report's saved print preferences (margins).</summary>
        public int ReportId;
        public int ReportPreferenceVersion;
        /// <summary>The saved margins of the report, read by ProcessPreferences; null if none.</summary>
        public Margins MarginsPreference;

        /// <summary>Set by a report when it ends a page so that the next page takes its first row whatever its size.</summary>
        public bool NewPageRequested;
        /// <summary>The lowest point the pen reached in the open section.</summary>
        public int ySectionMax;

        private int yLineTop;
        private int yColumnTop;
        private int intColumnWidth;

        public TrlDesk_Print(TrlCore_Context context) : base(context)
        {
            this.context = context;
        }

        /// <summary>Loads the report's data; run by Launch before the report is laid out.</summary>
        public virtual void GetParameters() { }

        /// <summary>
        /// Loads the parameters and prints or previews the report.
        /// </summary>
        public new void Launch()
        {
            GetParameters();
            base.Launch();
        }

        /// <summary>
        /// Reads the user's saved margins of the report (ReportId, ReportPreferenceVersion) and
        /// takes them as the page margins.
        /// </summary>
        public void ProcessPreferences()
        {
            if (ReportId == 0)
                throw new ExtCore_Exception("ReportId not set");
            if (ReportPreferenceVersion == 0)
                throw new ExtCore_Exception("ReportPreferenceVersion not set");
            ExtDesk_SqlTableExtension_ReportPreference.GetDefaultPreference(context, null, ReportId, ReportPreferenceVersion, out MarginsPreference);
            if (MarginsPreference == null)
                return;
            MarginLeft = MarginsPreference.Left;
            MarginRight = MarginsPreference.Right;
            MarginTop = MarginsPreference.Top;
            MarginBottom = MarginsPreference.Bottom;
            xCol = MarginLeft;
        }

        // ----- lines

        public void OpenLine()
        {
            x = xCol;
            yLineTop = y;
        }

        public void CloseLine()
        {
            if (y == yLineTop)
                NewLine();
            else
                x = xCol;
        }

        // ----- sections and columns

        public new void OpenSection()
        {
            base.OpenSection();
            ySectionMax = y;
        }

        public new void CloseSection()
        {
            if (y < ySectionMax)
                y = ySectionMax;
            base.CloseSection();
            ySectionMax = Math.Max(ySectionMax, y);
        }

        /// <summary>A column intWidth wide starting at the pen.</summary>
        public void OpenColumn(int intWidth)
        {
            intColumnWidth = intWidth;
            xCol = x;
            yColumnTop = y;
        }

        /// <summary>Ends the column: the pen goes to the top of the next column on its right.</summary>
        public void CloseColumn()
        {
            ySectionMax = Math.Max(ySectionMax, y);
            xCol = xCol + intColumnWidth;
            x = xCol;
            y = yColumnTop;
        }

        // ----- drawing

        /// <summary>A line intWidth long from the pen, at the pen's height.</summary>
        public void DrawHorizontalLine(Pen pen, int intWidth)
        {
            FillRectangle(new SolidBrush(pen.Color), intWidth, Math.Max((int)pen.Width, 1));
        }

        /// <summary>A heading in the bold heading font at the pen; the pen stays on the line.</summary>
        public void DrawHeading(string strText)
        {
            DrawHeading(strText, false);
        }

        public void DrawHeading(string strText, bool flgNewLine)
        {
            Font fontSave = Font;
            Font = Title2Font;
            DrawString(strText, flgNewLine);
            Font = fontSave;
        }

        /// <summary>A date (short date format) in a column intWidth wide.</summary>
        public void DrawDate(DateTime datetime, int intWidth)
        {
            DrawString(datetime.ToString("d"), intWidth);
        }

        /// <summary>An amount with two decimals, right aligned in a column intWidth wide.</summary>
        public void DrawDecimal(decimal decValue, int intWidth)
        {
            DrawDecimal(decValue, intWidth, 2);
        }

        /// <summary>An amount with two decimals; flgBold draws it in the bold heading font (a total).</summary>
        public void DrawDecimal(decimal decValue, int intWidth, bool flgBold)
        {
            Font fontSave = Font;
            if (flgBold)
                Font = Title2Font;
            DrawDecimal(decValue, intWidth, 2);
            Font = fontSave;
        }

        /// <summary>
        /// Breaks the text into lines no wider than intWidth in the current font, at spaces where
        /// it can.
        /// </summary>
        public ExtCore_ArrayList BreakLine(string strText, int intWidth)
        {
            ExtCore_ArrayList arraylist = new ExtCore_ArrayList(context);
            string strRest = (strText ?? "").Trim();
            while (strRest.Length > 0)
            {
                int intLength = strRest.Length;
                while (intLength > 1 && MeasureStringWidth(strRest.Substring(0, intLength)) > intWidth)
                {
                    int intSpace = strRest.LastIndexOf(' ', intLength - 1, intLength - 1);
                    intLength = (intSpace > 0) ? intSpace : intLength - 1;
                }
                arraylist.Add(strRest.Substring(0, intLength).TrimEnd());
                strRest = strRest.Substring(intLength).TrimStart();
            }
            return arraylist;
        }
    }
}
