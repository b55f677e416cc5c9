using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// Base of the simple line reports. It keeps a pen position (x, y) on the page and draws text,
    /// numbers, lines and shaded bands there; RowHeight is the height of a text line.
    ///
    /// Two ways of use: a report with its own PrintPage handler calls PrintPageProlog at the start
    /// of each page and draws straight onto that page. A report that overrides SetReportTitle,
    /// PrintSectionHeading and PrintContent is run by Launch, which lays the whole report out
    /// first (NewPage starts a page, with the section heading repeated, when a row would not fit)
    /// and then prints or previews the laid-out pages.
    /// </summary>
    public abstract class ExtDesk_Print
    {
        public ExtCore_Context context { get; set; }

        public ExtDesk_Form formParent { get; set; }
        public bool PreviewBeforePrinting { get; set; }
        public string ReportTitle { get; set; } = "";
        public PrintDialog ctlPrint { get; set; }

        public Font PrintFont { get; set; } = new Font("Arial", 8f);
        public Font TitleFont { get; set; } = new Font("Arial", 12f, FontStyle.Bold);
        public Font Title2Font { get; set; } = new Font("Arial", 8f, FontStyle.Bold);
        public Font Font { get; set; }

        public int x { get; set; }
        public int y { get; set; }
        public int xCol { get; set; }
        public int RowHeight { get; set; } = 14;
        public int MarginLeft { get; set; } = 50;
        public int MarginTop { get; set; } = 50;
        public int MarginRight { get; set; } = 50;
        public int MarginBottom { get; set; } = 50;
        public int BodyWidth { get; set; } = 750;
        public int BodyHeight { get; set; } = 1000;
        public int PageNum { get; set; }
        public int PrintRow { get; set; }
        public int SectionRectangleHeight { get; set; }

        private Graphics graphicsPage;
        private Graphics graphicsMeasure;
        private List<List<Action<Graphics>>> listPages;
        private int ySectionTop;
        private int yHeadingTop;

        public ExtDesk_Print(ExtCore_Context context)
        {
            this.context = context;
            Font = PrintFont;
        }

        public virtual void CreateHeadingLines() { }
        public virtual void PrintContent() { }
        public virtual void PrintSectionHeading() { }
        public virtual void SetReportTitle() { }

        /// <summary>
        /// The page being drawn on, or while a report is laid out, a screen surface to measure
        /// with.
        /// </summary>
        public Graphics Graphics
        {
            get
            {
                if (graphicsPage != null)
                {
                    return graphicsPage;
                }
                if (graphicsMeasure == null)
                {
                    graphicsMeasure = Graphics.FromImage(new Bitmap(1, 1));
                    graphicsMeasure.PageUnit = GraphicsUnit.Display;
                }
                return graphicsMeasure;
            }
        }

        // ----- page set-up

        /// <summary>
        /// Takes the margins and body size from the page settings (hundredths of an inch).
        /// </summary>
        public void SetPageMetricsNew(PageSettings pagesettings)
        {
            Rectangle bounds = pagesettings.Bounds;
            MarginLeft = pagesettings.Margins.Left;
            MarginRight = pagesettings.Margins.Right;
            MarginTop = pagesettings.Margins.Top;
            MarginBottom = pagesettings.Margins.Bottom;
            BodyWidth = bounds.Width - MarginLeft - MarginRight;
            BodyHeight = bounds.Height - MarginTop - MarginBottom;
            xCol = MarginLeft;
        }

        /// <summary>
        /// Starts a page of a report that draws in its own PrintPage handler: the page's graphics
        /// become the drawing surface, the page number goes up and the pen goes to the top left.
        /// </summary>
        public void PrintPageProlog(object sender, PrintPageEventArgs printpageeventargs)
        {
            graphicsPage = printpageeventargs.Graphics;
            SetPageMetricsNew(printpageeventargs.PageSettings);
            PageNum++;
            x = MarginLeft;
            y = MarginTop;
            xCol = MarginLeft;
            Font = PrintFont;
            RowHeight = (int)(Font.GetHeight(graphicsPage) * 1.2);
        }

        // ----- drawing

        private void Draw(Action<Graphics> action)
        {
            if (listPages != null)
            {
                listPages[listPages.Count - 1].Add(action);
            }
            else if (graphicsPage != null)
            {
                action(graphicsPage);
            }
        }

        public int MeasureStringWidth(string strText)
        {
            return (int)Math.Ceiling(Graphics.MeasureString(strText ?? "", Font).Width);
        }

        /// <summary>
        /// Draws the text at the pen and moves to the next line.
        /// </summary>
        public void DrawString(string strText)
        {
            DrawString(strText, true);
        }

        /// <summary>
        /// Draws the text at the pen; with flgNewLine false the pen stays where it is.
        /// </summary>
        public void DrawString(string strText, bool flgNewLine)
        {
            Font font = Font;
            int intX = x;
            int intY = y;
            Draw(g => g.DrawString(strText ?? "", font, Brushes.Black, intX, intY));
            if (flgNewLine)
            {
                NewLine();
            }
        }

        /// <summary>
        /// Draws the text in a column intWidth wide (cut off at its edge) and moves the pen to the
        /// next column.
        /// </summary>
        public void DrawString(string strText, int intWidth)
        {
            Font font = Font;
            RectangleF rectangle = new RectangleF(x, y, Math.Max(intWidth - 2, 1), RowHeight);
            Draw(g =>
            {
                using (StringFormat stringformat = new StringFormat(StringFormatFlags.NoWrap) { Trimming = StringTrimming.Character })
                {
                    g.DrawString(strText ?? "", font, Brushes.Black, rectangle, stringformat);
                }
            });
            x += intWidth;
        }

        /// <summary>
        /// Draws the text wrapped in a box of the given size at the pen and moves the pen right by
        /// the box's width.
        /// </summary>
        public void DrawStringWrap(string strText, SizeF sizef)
        {
            Font font = Font;
            RectangleF rectangle = new RectangleF(x, y, sizef.Width, sizef.Height);
            Draw(g => g.DrawString(strText ?? "", font, Brushes.Black, rectangle));
            x += (int)sizef.Width;
        }

        private void DrawRightAligned(string strText, int intWidth)
        {
            Font font = Font;
            RectangleF rectangle = new RectangleF(x, y, Math.Max(intWidth - 4, 1), RowHeight);
            Draw(g =>
            {
                using (StringFormat stringformat = new StringFormat(StringFormatFlags.NoWrap) { Alignment = StringAlignment.Far })
                {
                    g.DrawString(strText, font, Brushes.Black, rectangle, stringformat);
                }
            });
            x += intWidth;
        }

        public void DrawDecimal(decimal decValue, int intWidth, int intDecimalPositions)
        {
            DrawRightAligned(decValue.ToString("N" + intDecimalPositions.ToString()), intWidth);
        }

        public void DrawInteger(int intValue, int intWidth)
        {
            DrawRightAligned(intValue.ToString("N0"), intWidth);
        }

        public void DrawLong(long lngValue, int intWidth)
        {
            DrawRightAligned(lngValue.ToString("N0"), intWidth);
        }

        /// <summary>
        /// A line across the body at the pen's height.
        /// </summary>
        public void DrawHorizontalLine(Pen pen)
        {
            int intY = y;
            int intLeft = MarginLeft;
            int intRight = MarginLeft + BodyWidth;
            Draw(g => g.DrawLine(pen, intLeft, intY, intRight, intY));
        }

        /// <summary>
        /// A line intHeight long down from the pen.
        /// </summary>
        public void DrawVerticalLine(Pen pen, int intHeight)
        {
            int intX = x;
            int intY = y;
            Draw(g => g.DrawLine(pen, intX, intY, intX, intY + intHeight));
        }

        /// <summary>
        /// Shades a band intHeight high from the pen; a width of -1 takes the band across the body.
        /// </summary>
        public void FillRectangle(Brush brush, int intWidth, int intHeight)
        {
            Rectangle rectangle = (intWidth < 0) ? new Rectangle(MarginLeft, y, BodyWidth, intHeight) : new Rectangle(x, y, intWidth, intHeight);
            Draw(g => g.FillRectangle(brush, rectangle));
        }

        // ----- moving the pen

        public void NewLine()
        {
            x = xCol;
            y += RowHeight;
        }

        public void NewLine(int intHeight)
        {
            x = xCol;
            y += intHeight;
        }

        public void NewLineHalf()
        {
            x = xCol;
            y += RowHeight / 2;
        }

        public bool IsSpaceLeft(int intSpaceNeeded)
        {
            return y + intSpaceNeeded <= MarginTop + BodyHeight;
        }

        /// <summary>
        /// Starts a new page when fewer than intSpaceNeeded pixels are left on this one; the new
        /// page begins with the section heading.
        /// </summary>
        public void NewPage(int intSpaceNeeded)
        {
            if (IsSpaceLeft(intSpaceNeeded) || listPages == null)
            {
                return;
            }
            listPages.Add(new List<Action<Graphics>>());
            PageNum++;
            x = MarginLeft;
            y = MarginTop;
            xCol = MarginLeft;
            PrintSectionHeading();
            NewLine();
        }

        /// <summary>
        /// A section is framed from where OpenSection left the pen to where CloseSection finds it.
        /// </summary>
        public void OpenSection()
        {
            ySectionTop = y;
        }

        public void CloseSection()
        {
            Rectangle rectangle = new Rectangle(MarginLeft, ySectionTop, BodyWidth, Math.Max(y - ySectionTop, 1));
            Draw(g => g.DrawRectangle(Pens.Gray, rectangle));
            y += RowHeight / 2;
            x = xCol;
        }

        /// <summary>
        /// The heading band: a shaded box SectionRectangleHeight high across the body, with the pen
        /// set inside it.
        /// </summary>
        public void PrintSectionHeading_Prologue()
        {
            yHeadingTop = y;
            Rectangle rectangle = new Rectangle(MarginLeft, y, BodyWidth, SectionRectangleHeight);
            Draw(g => g.FillRectangle(Brushes.Linen, rectangle));
            Draw(g => g.DrawRectangle(Pens.Gray, rectangle));
            x = xCol + 2;
            y += 4;
        }

        public void PrintSectionHeading_Epilogue()
        {
            y = yHeadingTop + SectionRectangleHeight;
            x = xCol;
        }

        // ----- running a report

        /// <summary>
        /// Lays out the report (title, section heading, content) and prints it, after the print
        /// dialog, or shows it in a print preview when PreviewBeforePrinting is set.
        /// </summary>
        public void Launch()
        {
            ExtDesk_PrintDocument printdocument = new ExtDesk_PrintDocument(context);
            if (!PreviewBeforePrinting)
            {
                ctlPrint = new PrintDialog();
                ctlPrint.UseEXDialog = true;
                ctlPrint.Document = printdocument;
                if (ctlPrint.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }

            int intPage = 0;
            printdocument.RegisterBeginPrint((sender, eventargs) => { listPages = null; intPage = 0; });
            printdocument.RegisterPrintPage((sender, printpageeventargs) =>
            {
                if (listPages == null)
                {
                    Layout(printpageeventargs.PageSettings);
                }
                foreach (Action<Graphics> action in listPages[intPage])
                {
                    action(printpageeventargs.Graphics);
                }
                intPage++;
                printpageeventargs.HasMorePages = intPage < listPages.Count;
            });

            if (PreviewBeforePrinting)
            {
                ExtDesk_Card_PrintPreview cardprintpreview = new ExtDesk_Card_PrintPreview(context, formParent, ReportTitle);
                cardprintpreview.ctlPrintPreview.Document = printdocument;
                cardprintpreview.PrintObj = this;
                if (formParent != null)
                {
                    formParent.CallDialogDepending(cardprintpreview);
                }
                else
                {
                    cardprintpreview.ShowDialog();
                }
            }
            else
            {
                printdocument.Print();
            }
        }

        private void Layout(PageSettings pagesettings)
        {
            graphicsPage = null;
            SetPageMetricsNew(pagesettings);
            listPages = new List<List<Action<Graphics>>> { new List<Action<Graphics>>() };
            PageNum = 1;
            PrintRow = 0;
            x = MarginLeft;
            y = MarginTop;
            Font = PrintFont;
            RowHeight = (int)(Font.GetHeight(Graphics) * 1.2);
            SetReportTitle();
            if (!string.IsNullOrEmpty(ReportTitle))
            {
                Font = TitleFont;
                DrawString(ReportTitle);
                Font = PrintFont;
            }
            PrintSectionHeading();
            NewLine();
            PrintContent();
        }
    }
}
