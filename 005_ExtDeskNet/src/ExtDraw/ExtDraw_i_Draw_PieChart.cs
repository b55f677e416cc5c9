/*
 * Draws flat or pseudo-3D pie charts with a legend onto a Graphics. Items come from Add or from
 * the list passed to a Create_Printobj method, which also sets the drawing offset. Draw or Draw3D
 * then sums the item magnitudes and turns running totals into slice angles. Slices are filled with
 * brushes that GetBrushes builds per item, and the legend labels are shortened by MakePieString to
 * fit. Create_Bitmap and Create_Bitmap3d only prepare a blank white 500 by 400 bitmap and keep its
 * Graphics in a field; they draw no chart.
 */
using System;
using System.Drawing;
using System.Collections;


namespace ExtDraw
{

    public class ExtDraw_i_Draw_PieChart
    {
        public ExtDraw_i_Draw_PieChartItem PieItem;
        /// <summary>
        /// Stays null until the first Add or a Create_Printobj call; both draw methods show a
        /// no-data message while it is null.
        /// </summary>
        public ArrayList _PieItemList;
        /// <summary>
        /// Holds one SolidBrush per item index, rebuilt by GetBrushes on every draw, so slice i and
        /// legend row i share a color.
        /// </summary>
        private ArrayList colors;
        private SolidBrush Brush;
        private Graphics Graphics;
        private int intWidth;
        private int intHeight;
        /// <summary>
        /// xPos and yPos are added to every coordinate the draw methods use. The Create_Printobj
        /// methods set them, and the bitmap methods reset them to 0.
        /// </summary>
        private float xPos = 0;
        private float yPos = 0;

        /// <summary>
        /// Drawn as the title at the top left of the chart unless the caller replaces it.
        /// </summary>
        public string ChartTitle = "Use: ChartTitle=Name";


        public void Add(string strText, decimal intTest) {

            ExtDraw_i_Draw_PieChartItem pieitem = new ExtDraw_i_Draw_PieChartItem(strText, intTest);

            if (_PieItemList == null) {
                _PieItemList = new ArrayList();
            }

            _PieItemList.Add(pieitem);

        }

        public Bitmap Create_Bitmap() {

            yPos = 0f;
            xPos = 0f;

            intWidth = (int)(500);
            intHeight = (int)(400);

            // Format32bppArgb starts out transparent, and filling from (1,1) leaves the top row
            // and left column unpainted.
            Bitmap myBitmap = new Bitmap(intWidth, intHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            // The Graphics is kept in the field, but nothing here draws the chart onto it.
            Graphics = Graphics.FromImage(myBitmap);

            Brush = new SolidBrush(Color.White);
            Graphics.FillRectangle(Brush, 1, 1, intWidth, intHeight);
            Brush.Dispose();

            return myBitmap;

        }

        public Bitmap Create_Bitmap3d() {

            yPos = 0f;
            xPos = 0f;

            intWidth = (int)(500);
            intHeight = (int)(400);

            Bitmap myBitmap = new Bitmap(intWidth, intHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            Graphics = Graphics.FromImage(myBitmap);

            Brush = new SolidBrush(Color.White);
            Graphics.FillRectangle(Brush, 1, 1, intWidth, intHeight);
            Brush.Dispose();

            return myBitmap;

        }
        public void Create_Printobj(ArrayList _PieItemList, float yPosX, float xPosX, Graphics Graphics, Rectangle elementBounds, int intHeightx) {


            // The caller's list itself is stored, and drawing overwrites each item's Text with its
            // shortened legend label.
            this._PieItemList = _PieItemList;
  
            yPos = yPosX;
            xPos = xPosX;

            // Draw and Draw3D do not read intWidth or intHeight; their layout uses fixed sizes.
            intWidth = elementBounds.Left - elementBounds.Right;
            intHeight = intHeightx;

            Draw(Graphics);

        }
        public void Create_Printobj3d(ArrayList _PieItemList, float yPosX, float xPosX, Graphics Graphics, Rectangle elementBounds, int intHeightx) {


            this._PieItemList = _PieItemList;
  
            yPos = yPosX;
            xPos = xPosX;

            intWidth = elementBounds.Left - elementBounds.Right;
            intHeight = intHeightx;

            Draw3D(Graphics);

        }
        /// <summary>
        /// The flat chart is a 200 by 200 pie at (10,25) plus the offset, with the legend box at
        /// (235,20).
        /// </summary>
        public void Draw(Graphics Graphics) {
            int i;
            Font PrintFont = ExtDeskNet.ExtDesk_Font.Verdana_10pt_Regular;
            SolidBrush String_Brush = new SolidBrush(Color.Black);

            PrintFont = ExtDeskNet.ExtDesk_Font.Arial_12pt_Regular;
            Graphics.DrawString(this.ChartTitle, PrintFont, String_Brush, 20 + xPos, 5 + yPos);

            if (_PieItemList == null) {
              PrintFont = ExtDeskNet.ExtDesk_Font.Arial_12pt_Regular;
              Graphics.DrawString("****No Data to Display****", PrintFont, String_Brush, 50 + xPos, 50 + yPos);
              return;
            }

            PrintFont = ExtDeskNet.ExtDesk_Font.Arial_8pt_Regular;

            // Must run before the slice loop, because colors is indexed by item position.
            GetBrushes();

            // Negative values count by their magnitude, so decSum is the sum of absolute values.
            // With items present and a sum of zero, the decimal division below throws
            // DivideByZeroException.
            decimal decSum = 0;

            for (i = 0; i < _PieItemList.Count; i++) {
                PieItem = (ExtDraw_i_Draw_PieChartItem)_PieItemList[i];
                if (PieItem.decItems < 0) {
                    decSum += decimal.Negate(PieItem.decItems); //add negative amounts for correct percen values on pie
                } else {
                    decSum += PieItem.decItems;
                }
            }

            float fPieStart = 0f;
            float fPieSweep = 0f;
            decimal fItemSum = 0;
            float fOffset = 0;

            for (i = 0; i < _PieItemList.Count; i++) {
                PieItem = (ExtDraw_i_Draw_PieChartItem)_PieItemList[i];
                if (PieItem.decItems < 0) {
                    fItemSum += decimal.Negate(PieItem.decItems); //add negative amounts for correct percen values on pie
                } else {
                    fItemSum += PieItem.decItems;
                }
                fPieStart = fPieSweep;
                // fPieSweep is the running end angle. For values 30, -10 and 60, decSum is 100 and
                // the ends are 108, 144 and 360 degrees. That gives slices of 108, 36 and 216
                // degrees, starting at 0 degrees and going clockwise as GDI+ measures angles.
                fPieSweep = (float)((float)(fItemSum / decSum)) * 360;
                Graphics.FillPie((SolidBrush)colors[i], (10f + xPos), (25f + yPos), 200, 200, fPieStart, fPieSweep - fPieStart);
                // fOffset grows by one line height of the 8pt font per item and later sets the
                // legend box height.
                fOffset = fOffset + PrintFont.GetHeight(Graphics);

            }

            //legend
            int iYLeg = 20 + (int)yPos;
            int iXLeg = 235 + (int)xPos;
            int iWidthLeg = 150;
            SolidBrush LegendBrush = new SolidBrush(Color.Aqua);
            // The box is 150 wide and fOffset + 25 tall, leaving room under the rows.
            Graphics.DrawRectangle(new Pen(Color.Black, 2f), iXLeg, iYLeg, iWidthLeg, fOffset + 25);

            for (i = 0; i < _PieItemList.Count; i++) {
                LegendBrush = (SolidBrush)colors[i];
                PieItem = (ExtDraw_i_Draw_PieChartItem)_PieItemList[i];
                // Each legend row is one PrintFont.Height below the last, with an 8 by 8 color
                // swatch 5 pixels in.
                Graphics.FillRectangle(LegendBrush, iXLeg + 5, iYLeg + (PrintFont.Height * i) + 5, 8, 8);
                // The 122-pixel limit (150 - 28) leaves room for the swatch and the 20-pixel text
                // indent.
                PieItem.Text = MakePieString(PieItem.Text,PrintFont, Graphics, iWidthLeg - 28);
                Graphics.DrawString(PieItem.Text, PrintFont, String_Brush, 20 + (int)(iXLeg), iYLeg + (PrintFont.Height * i) + 1);
            }

        }
        /// <summary>
        /// The 3D chart squashes the pie into a 200 by 100 ellipse at (50,25) plus the offset, and
        /// moves the legend to x 265.
        /// </summary>
        public void Draw3D(Graphics Graphics) {
            Font PrintFont = ExtDeskNet.ExtDesk_Font.Arial_8pt_Regular;
            int i;
            float fX = 50 + xPos, fY = 25 + yPos;
            int iWidth = 200, iHeight = 100;

            SolidBrush String_Brush = new SolidBrush(Color.Black);

            PrintFont = ExtDeskNet.ExtDesk_Font.Arial_12pt_Regular;
            Graphics.DrawString(this.ChartTitle, PrintFont, String_Brush, 20 + xPos, 5 + yPos);

            if (_PieItemList == null) {
                PrintFont = ExtDeskNet.ExtDesk_Font.Arial_12pt_Regular;
                Graphics.DrawString("****No Data to Display****", PrintFont, String_Brush, 50 + xPos, 50 + yPos);
                return;
            }

            PrintFont = ExtDeskNet.ExtDesk_Font.Arial_8pt_Regular;
            GetBrushes();
            decimal decSum = 0;

            for (i = 0; i < _PieItemList.Count; i++) {
                PieItem = (ExtDraw_i_Draw_PieChartItem)_PieItemList[i];

                if (PieItem.decItems < 0) {
                    decSum += decimal.Negate(PieItem.decItems); //add negative amounts for correct percen values on pie
                } else {
                    decSum += PieItem.decItems;
                }
            }

            float fPieStart = 0f;
            float fPieSweep = 0f;
            decimal fItemSum = 0;
            float fOffset = 0;
            SolidBrush pieBrush = new SolidBrush(Color.Aqua);
            // Anti-aliasing is switched on for the caller's Graphics and left on after drawing.
            Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            for (i = 0; i < _PieItemList.Count; i++) {
                PieItem = (ExtDraw_i_Draw_PieChartItem)_PieItemList[i];
                if (PieItem.decItems < 0) {
                    fItemSum += decimal.Negate(PieItem.decItems); //add negative amounts for correct percen values on pie
                } else {
                    fItemSum += PieItem.decItems;
                }
                fPieStart = fPieSweep;
                fPieSweep = (float)((float)(fItemSum / decSum)) * 360;
                pieBrush = (SolidBrush)colors[i];

                // GDI+ angles run clockwise from the right, so slices starting at up to 180
                // degrees begin in the lower, front half. Each of those is painted 10 times,
                // shifted down 1 pixel each time with a 50 percent hatch of its color, to form a
                // depth edge. The solid slice is then drawn on top; slices starting later get no
                // edge.
                if (fPieStart <= 180) { //shaded pie 3d

                    //console printout for test
                    System.Console.Write("\nPieItemName=" + PieItem.Text + "\n");

                    for (int j = 0; j < 10; j++) {
                        Graphics.FillPie(new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Percent50, pieBrush.Color), fX, fY + j, iWidth, iHeight, fPieStart, fPieSweep - fPieStart);
                    }
                    Graphics.FillPie(pieBrush, fX, fY, iWidth, iHeight, fPieStart, fPieSweep - fPieStart);
                } else {
                    Graphics.FillPie(pieBrush, fX, fY, iWidth, iHeight, fPieStart, fPieSweep - fPieStart);
                }
                fOffset = fOffset + PrintFont.GetHeight(Graphics);

            }

            //legend
            int iYLeg = 20 + (int)yPos;
            int iXLeg = 265 + (int)xPos;
            int iWidthLeg = 150;
            Graphics.DrawRectangle(new Pen(Color.Black, 2f), iXLeg, iYLeg, iWidthLeg, fOffset + 25);

            for (i = 0; i < _PieItemList.Count; i++) {
                pieBrush = (SolidBrush)colors[i];
                PieItem = (ExtDraw_i_Draw_PieChartItem)_PieItemList[i];
                Graphics.FillRectangle(pieBrush, iXLeg + 5, iYLeg + (PrintFont.Height * i) + 5, 8, 8);
                PieItem.Text = MakePieString(PieItem.Text, PrintFont, Graphics, iWidthLeg - 28);
                Graphics.DrawString(PieItem.Text, PrintFont, String_Brush, 20 + (int)(iXLeg), iYLeg + (PrintFont.Height * i) + 1);

            }


        }
        /// <summary>
        /// Colors are regenerated on every call, so drawing the same data twice may give different
        /// colors.
        /// </summary>
        public void GetBrushes() {

            colors = new ArrayList();

            int r;
            System.Random _Random;

            _Random = new System.Random();

            for (r = 0; r < _PieItemList.Count; r++) {
                // The red channel's upper bound is 255/(r+1) with integer division. Item 0 draws
                // red from 0 to 254, item 4 from 0 to 50, and from item 254 on red is always 0.
                colors.Add(new SolidBrush(Color.FromArgb(_Random.Next(255 / (r + 1)), _Random.Next(255), _Random.Next(255))));
                System.Drawing.Brush colorBrush = (SolidBrush)colors[r];

                int j = 0;
                while (j < r) {
                    if (colorBrush == (SolidBrush)colors[j]) {
                        colors[r] = new SolidBrush(Color.FromArgb(_Random.Next(255), _Random.Next(255), _Random.Next(255)));
                        colorBrush = (SolidBrush)colors[r];
                        j = 0; //restart
                    } else {
                        j++;

                    }
                }


            }

        }
        /// <summary>
        /// While the text is wider than legendwidth, its last character is dropped, and then "..."
        /// is appended. The width test measures the text without that ellipsis. If every character
        /// has to go, the result is "..." alone, and text that already fits, such as an empty
        /// string, comes back unchanged.
        /// </summary>
        public string MakePieString(string strText, Font PrintFont, Graphics Graphics, int legendwidth) {
        if (MeasureStringWidth(strText, PrintFont, Graphics) > legendwidth) {
            do {
                strText = strText.Substring(0, strText.Length - 1);
                string temp = strText + "...";
                if (temp.Length == 3) {
                    strText = temp;
                    return strText;//done
                }
            }
            while (MeasureStringWidth(strText, PrintFont, Graphics) > legendwidth);

            strText = strText + "...";
        }
        return strText;

    }
        public int MeasureStringWidth(string strText, Font PrintFont, Graphics Graphics) {
            // MeasureString returns a float width, which is rounded to the nearest integer for the
            // comparison.
            return Convert.ToInt32(Graphics.MeasureString(strText, PrintFont).Width);
        }
    }


    /// <summary>
    /// A legend label paired with a value. A negative value is drawn by its magnitude, and Text is
    /// overwritten with the shortened label when drawn.
    /// </summary>
    public class ExtDraw_i_Draw_PieChartItem
    {
        public decimal decItems;
        public string Text;

        public ExtDraw_i_Draw_PieChartItem(string strText, decimal decItem) {
            Text = strText;
            decItems = decItem;
        }
    }
}
