/*
 * Print document that turns queued printable objects into pages. OnBeginPrint builds one print
 * element per queued object and hands each element to its object's Print. OnPrintPage then lays
 * the elements out top to bottom. It starts a new page when an element would cross the bottom
 * bound or when newPage is set. In report mode each page reserves space for a generated header and
 * footer. The first page computes PageCount with a dry run of the same layout rules, for the page
 * tokens in the header. The page range chosen in ShowPrintDialog decides, through
 * OnPrintTestPrintRange, which laid-out pages are actually drawn.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using ExtDeskNet;

using ExtCore;

using static ExtDeskNet.ExtDesk_i_PrintElement;
using static ExtDeskNet.ExtDesk_PrintObject_FontArial10;
using static ExtDeskNet.ExtDesk_PrintObject_PageBreak;
using static ExtDeskNet.ExtDesk_i_PrintPrimitiveBarChart;
using static ExtDeskNet.ExtDesk_i_PrintPrimitiveBarCodes;
using static ExtDeskNet.ExtDesk_i_PrintPrimitiveBlankBox;
using static ExtDeskNet.ExtDesk_i_PrintPrimitiveCheckBox;

namespace ExtDeskNet
{
    public class ExtDesk_i_PrintEngine : ExtDesk_PrintDocument
    {
        public ExtDesk_i_PrintEngine(ExtCore_Context context): base(context)
        {

            DrawBarChart = new ExtDesk_i_Draw_3DBarChart(context);

            // Margins are in hundredths of an inch, so 25 is a quarter inch on each side.
            base.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(25, 25, 25, 25);
            PrintFont = PrintFont_Arial10;
        }

        public ExtDesk_i_Draw_3DBarChart DrawBarChart { get; set; }

        public bool Cancel;
        /// <summary>
        /// When set, the element at _CurrentHeader is drawn first on each page, and the page count
        /// also charges element 0's height to each new page.
        /// </summary>
        public bool isStaticHeader;

        public bool IsReport = true;

        /// <summary>
        /// Page break request. When it is true as an element is measured, both layout loops end the
        /// current page, step past that element and clear the flag.
        /// </summary>
        public bool newPage;

        public Rectangle pageBounds { get; set; }

        /// <summary>
        /// One-shot flag read by OnPrintPage. If the page being laid out has an even number,
        /// nothing but its header and footer goes on it, so the content resumes on an odd page.
        /// </summary>
        public bool SkipToOddPage;


        public ExtDesk_i_PrintElement Footer;
        public ExtDesk_i_PrintElement Header;
        public float Width;
        /// <summary>
        /// Horizontal cursor shared with elements, which update it as they draw.
        /// </summary>
        public float xPos;

        /// <summary>
        /// Index into the element list of the element repeated as a static header.
        /// </summary>
        public int _CurrentHeader;
        /// <summary>
        /// 1-based number of the page being laid out; OnPrintPage advances it at the start of each
        /// pass.
        /// </summary>
        private int _pageNum;
        /// <summary>
        /// Next element to lay out. GetPageCount borrows it for its dry run and then resets it to
        /// 0.
        /// </summary>
        private int _printIndex;
        public int _rowNum = 0;

        /// <summary>
        /// Cleared by GetPageCount, so the count runs only on the first page laid out.
        /// </summary>
        private bool OpenPageCount = true;
        public bool ShowGridLine = true;

        /// <summary>
        /// Rebuilt in OnBeginPrint from _printObjects, one element per object in the same order.
        /// </summary>
        private ArrayList _printElements;
        private ArrayList _printObjects = new ArrayList();

        public Bitmap ReportBmp;
        public Brush PrintBrush = Brushes.Black;


        public Font PrintFont;
        public Font fb = ExtDesk_Fonts.FindFontIndex(0, 24);

        public Font PrintFont_Arial10 = ExtDesk_Font.Arial_10pt_Regular;
        public Font PrintFont_Arial10Bold = ExtDesk_Font.Arial_10pt_Bold;

        public Font PrintFont_Arial12 = ExtDesk_Font.Arial_12pt_Regular;
        public Font PrintFont_Arial12Bold = ExtDesk_Font.Arial_12pt_Bold;

        public Font PrintFont_Arial8 = ExtDesk_Font.Arial_8pt_Regular;
        public Font PrintFont_Arial8Bold = ExtDesk_Font.Arial_8pt_Bold;

        public Font PrintFont_LucidaConsole8 = ExtDesk_Font.LucidaConsole_8pt_Regular;

        public SolidBrush BrushBeige = new SolidBrush(Color.Beige);
        public SolidBrush BrushBlack = new SolidBrush(Color.Black);
        public SolidBrush BrushLightGray = new SolidBrush(Color.LightGray);
        public SolidBrush BrushWhite = new SolidBrush(Color.White);
        public PageSettings storedPageSettings;
        public PageSetupDialog ctlPageSetup;
        public PrinterSettings storedPrinterSettings;

        public string Title = "";

        public void AddPrintObject_FontArial10()
        {
            _printObjects.Add(new ExtDesk_PrintObject_FontArial10(context));
        }

        public void AddPrintObject_FontArial10Bold()
        {
            _printObjects.Add(new ExtDesk_PrintObject_FontArial10Bold(context));
        }

        public void AddPrintObject_FontArial12()
        {
            _printObjects.Add(new ExtDesk_PrintObject_FontArial12(context));
        }

        public void AddPrintObject_FontArial12Bold()
        {
            _printObjects.Add(new ExtDesk_PrintObject_FontArial12Bold(context));
        }


        public void AddPrintObject_FontArial14()
        {
            _printObjects.Add(new ExtDesk_PrintObject_FontArial14(context));
        }

        public void AddPrintObject_FontArial14Bold()
        {
            _printObjects.Add(new ExtDesk_PrintObject_FontArial14Bold(context));
        }

        public void AddPrintObject_FontArial16()
        {
            _printObjects.Add(new ExtDesk_PrintObject_FontArial16(context));
        }

        public void AddPrintObject_FontArial16Bold()
        {
            _printObjects.Add(new ExtDesk_PrintObject_FontArial16Bold(context));
        }

        public void AddPrintObject_FontArial8()
        {
            _printObjects.Add(new ExtDesk_PrintObject_FontArial8(context));
        }

        public void AddPrintObject_PageBreak()
        {
            _printObjects.Add(new ExtDesk_PrintObject_PageBreak(context));
        }

        public void AddPrintObjects(ExtDesk_i_PrintIprintable printObject)
        {
            _printObjects.Add(printObject);
        }

        /// <summary>
        /// Rebuilds the header and footer on every call, measures them and returns the body
        /// rectangle between them. The header holds the report bitmap or the word Report, then a
        /// line with the optional title, page tokens and current time, then a rule. The footer is a
        /// blank line and a rule. Both are drawn only when the current page is in the selected
        /// range.
        /// </summary>
        public Rectangle GetHeaderFooter(PrintPageEventArgs ePP)
        {

            Header = new ExtDesk_i_PrintElement(context, null);

            if (ReportBmp != null)
            {
                Header.AddBitmap(ReportBmp);
            }
            else
            {
                Header.AddText("Report");
            }

            if (Title.Trim() != "")
            {
                // The [pagenum] and [pagecount] tokens stay literal for ReplaceTokens. The "g"
                // format is the culture's short date plus short time.
                Header.AddText(Title + "    Page: [pagenum] of [pagecount] - " + DateTime.Now.ToString("g"));
            }
            else
            {
                Header.AddText("Page: [pagenum] of [pagecount] - " + DateTime.Now.ToString("g"));
            }
            Header.AddHorizontalRule();

            Footer = new ExtDesk_i_PrintElement(context, null);
            Footer.AddBlankLine();
            Footer.AddHorizontalRule();

            Header.CalculateWidth(this, ePP.Graphics);

            float hHeight = Header.CalculateHeight(this, ePP.Graphics);
            float hFooter = Footer.CalculateHeight(this, ePP.Graphics);
            Footer.CalculateWidth(this, ePP.Graphics);

            if (OnPrintTestPrintRange())
            {
                // The footer is placed so that its bottom meets the bottom margin.
                Footer.Draw(this, (ePP.MarginBounds.Bottom - hFooter), ePP.MarginBounds.Left, ePP.Graphics, ePP.MarginBounds);
            }

            // Body rectangle, e.g. margin top 25 and height 1050 with a 60 header and a 40 footer
            // give top 85 and height 950.
            Rectangle rectBounds = new Rectangle(ePP.MarginBounds.Left, (int)(ePP.MarginBounds.Top + hHeight), ePP.MarginBounds.Width, (int)(ePP.MarginBounds.Height - hFooter - hHeight));

            if (OpenPageCount)
            {
                // Counting here, before the header is drawn, gives PageCount its total already on
                // page 1.
                GetPageCount(ePP.Graphics, rectBounds);
            }

            if (OnPrintTestPrintRange())
            {
                Header.Draw(this, ePP.MarginBounds.Top, ePP.MarginBounds.Left, ePP.Graphics, ePP.MarginBounds);
            }

            return rectBounds;
        }

        /// <summary>
        /// Dry run of the page layout that counts pages without drawing. Elements stack from the
        /// top. A pending newPage puts the current element at the top of a new page, and so does an
        /// element that would pass the bottom. Example: top 100, bottom 1000, heights 500, 300,
        /// 200: 600, then 900, then 1100 &gt; 1000, so PageCount becomes 2.
        /// </summary>
        public void GetPageCount(Graphics graphics, Rectangle pageBounds)
        {
            PageCount = 1;
            _printIndex = 0;
            float y = pageBounds.Top;
            newPage = false;
            while (_printIndex < _printElements.Count)
            {
                float floatHeight = ((ExtDesk_i_PrintElement)_printElements[(int)_printIndex]).CalculateHeight(this, graphics);
                if (newPage == true)
                {
                    PageCount++;
                    _printIndex = _printIndex + 1;
                    y = pageBounds.Top;
                    y = y + floatHeight;
                    newPage = false;
                }
                else
                {
                    if ((y + floatHeight) > pageBounds.Bottom)
                    {
                        PageCount++;
                        y = pageBounds.Top;
                        // With a static header, the overflowing element and the repeated element 0
                        // are both charged to the new page.
                        if ((_printIndex > 0) && isStaticHeader)
                        {
                            y = y + floatHeight;
                            floatHeight = ((ExtDesk_i_PrintElement)_printElements[0]).CalculateHeight(this, graphics);
                        }
                    }
                    y = y + floatHeight;
                    _printIndex = _printIndex + 1;
                }
            }
            // Reset so real printing starts from the first element.
            _printIndex = 0;
            OpenPageCount = false;
        }

        /// <summary>
        /// Each element is added to the list before its object's Print receives it, so elements
        /// keep object order. Errors go to ExtCore_Util.ProcessException unless a shutdown was
        /// requested, in which case they propagate.
        /// </summary>
        protected override void OnBeginPrint(PrintEventArgs eP)
        {
            try
            {
                _printElements = new ArrayList();
                _pageNum = 0;
                _printIndex = 0;
                foreach (ExtDesk_i_PrintIprintable printObject in _printObjects)
                {
                    ExtDesk_i_PrintElement printElement = new ExtDesk_i_PrintElement(context, printObject);
                    _printElements.Add(printElement);
                    printObject.Print(printElement);
                }
            }
            catch (Exception ex)
            {
                if (context.global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }

                ExtCore_Util.ProcessException(context, ex);
            }
        }

        /// <summary>
        /// Lays out pages until one inside the selected range has been handled. Pages outside the
        /// range are still laid out without drawing, so indexes and page numbers stay in step with
        /// the count. HasMorePages then tells the printing system whether another page follows.
        /// </summary>
        protected override void OnPrintPage(PrintPageEventArgs ePP)
        {
            bool flgNewPage = false;
            bool flgBreak = false;
            try
            {
                while (!flgBreak)
                {
                    _pageNum = _pageNum + 1;
                    if (IsReport == true)
                    {
                        pageBounds = GetHeaderFooter(ePP);
                    }
                    else
                    {
                        pageBounds = new Rectangle(ePP.MarginBounds.Left, ePP.MarginBounds.Top, ePP.MarginBounds.Width, ePP.MarginBounds.Height);
                        if (OpenPageCount)
                        {
                            GetPageCount(ePP.Graphics, pageBounds);
                        }
                    }

                    if (SkipToOddPage)
                    {
                        SkipToOddPage = false;
                        if ((_pageNum % 2) == 0)
                        {
                            flgNewPage = true;
                            break;
                        }
                    }

                    float floatyPos = pageBounds.Top;
                    xPos = pageBounds.Left;
                    flgNewPage = false;
                    newPage = false;
                    int intCount = 0;

                    while (_printIndex < _printElements.Count)
                    {
                        ExtDesk_i_PrintElement printElement;
                        // First slot on a page in static header mode: the header element is drawn
                        // instead. _printIndex steps back one so the +1 at the end of the
                        // iteration leaves it on the element that was due. At index 0 there is no
                        // step back, so element 0 is passed after the header draws.
                        if (((intCount == 0) && isStaticHeader))
                        {
                            printElement = (ExtDesk_i_PrintElement)_printElements[_CurrentHeader];
                            if (_printIndex != 0)
                            {
                                _printIndex = _printIndex - 1;
                            }
                        }
                        else
                        {
                            printElement = (ExtDesk_i_PrintElement)_printElements[_printIndex];
                        }


                        float floatHeight = printElement.CalculateHeight(this, ePP.Graphics);
                        float xWidth = printElement.CalculateWidth(this, ePP.Graphics);



                        if (newPage == true)
                        {
                            _printIndex = _printIndex + 1;
                            flgNewPage = true;
                            newPage = false;
                            break;
                        }
                        else
                        {
                            // An element that does not fit moves to the next page, unless it is
                            // the first on the page (intCount 0). That first element is drawn
                            // anyway, so an oversized element cannot stop output.
                            if ((floatyPos + floatHeight) > pageBounds.Bottom && intCount != 0)
                            {
                                flgNewPage = true;
                                break;
                            }
                        }
                        if (OnPrintTestPrintRange() == true)
                        {
                            // Positions and indexes advance even when drawing is skipped, so later
                            // pages match the count.
                            printElement.Draw(this, floatyPos, xPos, ePP.Graphics, pageBounds);
                        }

                        floatyPos = floatyPos + floatHeight;
                        xPos = xPos + xWidth;

                        _printIndex = _printIndex + 1;
                        intCount = intCount + 1;
                    }

                    flgBreak = OnPrintTestPrintRange();
                    // Stops after the last requested page, even when elements remain.
                    if (null != storedPrinterSettings && (storedPrinterSettings.PrintRange == System.Drawing.Printing.PrintRange.SomePages) && (_pageNum == storedPrinterSettings.ToPage))
                    {
                        flgBreak = true;
                        flgNewPage = false;
                    }
                }
                ePP.HasMorePages = flgNewPage;
            }
            catch (Exception ex)
            {
                if (context.global.ShutdownRequested_UnableToReconnect)
                {
                    throw;
                }
                ExtCore_Util.ProcessException(context, ex);
                ePP.HasMorePages = false;
            }
        }

        /// <summary>
        /// True when no printer settings are stored, when the range is not SomePages, or when
        /// _pageNum is within FromPage to ToPage inclusive; e.g. a range of 2 to 3 accepts pages 2
        /// and 3 only.
        /// </summary>
        public bool OnPrintTestPrintRange()
        {
            if (null == storedPrinterSettings)
            {
                return true;
            }

            if (storedPrinterSettings.PrintRange != PrintRange.SomePages)
            {
                return true;
            }

            if (_pageNum >= storedPrinterSettings.FromPage && _pageNum <= storedPrinterSettings.ToPage)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Token text must match exactly, brackets included.
        /// </summary>
        public string ReplaceTokens(string buf)
        {
            buf = buf.Replace("[pagenum]", _pageNum.ToString());
            buf = buf.Replace("[pagecount]", PageCount.ToString());
            return buf;
        }

        public void ShowPageSetup()
        {

            PageSetupDialog ctlPageSetup = new PageSetupDialog();
            if (null == storedPageSettings)
            {
                storedPageSettings = new PageSettings();
            }

            ctlPageSetup.PageSettings = base.DefaultPageSettings;
            // Only an OK result writes the dialog's page settings back to DefaultPageSettings.
            if (ctlPageSetup.ShowDialog() == DialogResult.OK)
            {
                base.DefaultPageSettings = ctlPageSetup.PageSettings;
            }
        }

        public void ShowPreview_Retired()
        {
        }

        /// <summary>
        /// Shows the print dialog seeded with the stored settings and a range of 1 to PageCount,
        /// then prints. The chosen settings are stored so OnPrintTestPrintRange reads them during
        /// printing.
        /// </summary>
        public void ShowPrintDialog()
        {
            PrintDialog tmpPrintDialog = new PrintDialog();
            tmpPrintDialog.UseEXDialog = true;
            tmpPrintDialog.PrinterSettings = storedPrinterSettings;
            tmpPrintDialog.AllowPrintToFile = true;
            tmpPrintDialog.AllowSelection = false;
            tmpPrintDialog.AllowSomePages = true;
            tmpPrintDialog.Document = this;
            tmpPrintDialog.PrinterSettings.FromPage = 1;
            tmpPrintDialog.PrinterSettings.ToPage = PageCount;

            if (tmpPrintDialog.ShowDialog() == DialogResult.OK)
            {
                storedPrinterSettings = tmpPrintDialog.PrinterSettings;
                this.PrinterSettings = storedPrinterSettings;
                try
                {
                    tmpPrintDialog.Document.Print();
                }
                catch (Exception e)
                {
                    // An exception whose message contains that success text is swallowed; any
                    // other error is rethrown.
                    if (e.Message.Contains("The operation completed successfully") == false)
                    {
                        throw;
                    }
                }
            }
        }
    }
}
