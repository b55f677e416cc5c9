/*
 * Prints one table cell in one of four styles, chosen by the constructor that built it: plain text
 * (dates included), barcode, right-aligned decimal, or a checkbox image. Draw first paints the
 * striped row background when the cell is the row's first, then lets a helper for the style adjust
 * the text or x position before one DrawString or DrawImage call. The helpers measure against the
 * engine's current PrintFont at draw time. Draw saves that font and restores it at the end because
 * the barcode path replaces it. The stripe state lives in the engine's _rowNum counter, shared by
 * every cell drawn with that engine.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Windows.Forms;

using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_i_PrintPrimitiveColumn : ExtDesk_i_PrintIPrintPrimitive
    {
        private Assembly Assembly = Assembly.GetCallingAssembly();
        private bool newCheckBoxColumn;
        private int intHeight;
        private int intWidth;
        private decimal newdecbuf = 0 ;
        private Bitmap newBmp = null;
        /// <summary>
        /// Holds '_text', '_barcode', '_decimal' or '_bool'. Draw compares it as a string.
        /// </summary>
        private string ColumnStyle;
        private string Text;
        private DateTime newdate;
        private float xPosTmpxxx = 0;
        public ExtDesk_i_PrintPrimitiveColumn( string strBuffer, int intId )
        {
            this.ColumnStyle = "_text";
            this.Text = strBuffer;
            this.intWidth = intId;
        }
        public ExtDesk_i_PrintPrimitiveColumn( string strBuffer, bool flgValue, int intId )
        {
            this.ColumnStyle = "_barcode";
            this.Text = strBuffer;
            this.intWidth = intId;
        }
        /// <summary>
        /// A date is turned into MM/dd/yyyy text once, here, and is then printed as a plain text
        /// column.
        /// </summary>
        public ExtDesk_i_PrintPrimitiveColumn( DateTime datetime, int intId )
        {
            this.ColumnStyle = "_text";
            this.newdate = datetime;
            this.Text = newdate.ToString("MM/dd/yyyy");
            this.intWidth = intId;
        }
        public ExtDesk_i_PrintPrimitiveColumn( decimal decBuffer, int intId )
        {
            this.ColumnStyle = "_decimal";
            this.newdecbuf = decBuffer;
            this.intWidth = intId;
        }
        /// <summary>
        /// Loads the ticked or empty checkbox bitmap from resources according to the flag.
        /// </summary>
        public ExtDesk_i_PrintPrimitiveColumn( bool flgCheckBoxColumn, int intId )
        {
            this.ColumnStyle = "_bool";
            this.newCheckBoxColumn = flgCheckBoxColumn;

            if( this.newCheckBoxColumn==true )
            {
                newBmp = new Bitmap( ExtDesk_Resource.GetStream( "checkbox_true.bmp" ) );
            }
            else
            {
                newBmp = new Bitmap( ExtDesk_Resource.GetStream( "checkbox_false.bmp" ) );
            }

            this.intWidth = intId;
        }

        public float CalculateHeight( ExtDesk_i_PrintEngine printengine, Graphics graphics )
        {
            this.intHeight = 0;
            return this.intHeight;
        }
        public float CalculateWidth(ExtDesk_i_PrintEngine printengine, Graphics graphics )
        {
            return this.intWidth;
        }

        public void Draw( ExtDesk_i_PrintEngine printengine, float floatyPos, float floatxPos, Graphics graphics, Rectangle rectangleBounds )
        {
            Font fontX = printengine.PrintFont;

           //FillRectangle for eac row
            if( printengine.ShowGridLine && floatxPos==rectangleBounds.Left )
                DrawBackColor( printengine, floatyPos, floatxPos, graphics, rectangleBounds );


            if( this.ColumnStyle=="_text" )
            {
                MakeColumnString( printengine, graphics );
            }
            if( this.ColumnStyle=="_barcode" )
            {
                // fb becomes PrintFont so the barcode text is measured in it. The saved font is
                // put back at the end of Draw.
                printengine.PrintFont = printengine.fb;
                MakeColumnBarCode( printengine, graphics );
            }
            if( this.ColumnStyle=="_decimal" )
            {
                floatxPos = MakeColumnDecimal( printengine, graphics, floatxPos );
            }
            if( this.ColumnStyle=="_bool" )
            {
                float intPosX1 = MakeColumnBool( printengine, graphics );
                graphics.DrawImage( (Image)this.newBmp, floatxPos + intPosX1, floatyPos + 1, newBmp.Width, newBmp.Height );
            }
            else if( this.ColumnStyle == "_barcode" )
                graphics.DrawString(printengine.ReplaceTokens(this.Text), printengine.fb, printengine.PrintBrush, floatxPos, floatyPos, new StringFormat());
            else
                graphics.DrawString( printengine.ReplaceTokens(this.Text), printengine.PrintFont, printengine.PrintBrush, floatxPos, floatyPos, new StringFormat() );


            // Restores the font saved on entry, undoing the barcode switch.
            printengine.PrintFont = fontX;
        }
        public void DrawBackColor( ExtDesk_i_PrintEngine printengine, float floatyPos, float floatxPos, Graphics graphics, Rectangle rectangleBounds )
        {
            RectangleF rf = new RectangleF(0,0,0,0);
            rf.X      = rectangleBounds.Left;
            rf.Y      = floatyPos;
            rf.Height = printengine.PrintFont.GetHeight(graphics); 
            rf.Width  = rectangleBounds.Right-rectangleBounds.Left;

            // A counter of 0 is treated as 1, so the first striped row is beige. Odd rows get
            // beige and even rows white, and the counter goes up once per striped row.
            if( printengine._rowNum==0 )
                printengine._rowNum = 1;

            if( printengine._rowNum % 2 == 0 )
            {
                graphics.FillRectangle( (Brush)printengine.BrushWhite, rf ); 
                printengine._rowNum++;
            }
            else
            {
                graphics.FillRectangle( (Brush)printengine.BrushBeige, rf ); 
                printengine._rowNum++;
            }
        }
        public void MakeColumnBarCode( ExtDesk_i_PrintEngine printengine, Graphics graphics )
        {
            // Adds an asterisk at each end of the text before it is measured and drawn.
            this.Text = "*" + this.Text + "*";

            int intWidthPixelCount = MeasureStringWidth( this.Text, printengine, graphics );

            if( intWidthPixelCount > this.intWidth )
            {
                while( intWidthPixelCount <= this.intWidth )
                    this.intWidth++;
            }
        }
        public float MakeColumnBool( ExtDesk_i_PrintEngine printengine, Graphics graphics )
        {
            // The centring offset is half the column width minus half the bitmap width, using
            // integer division. For example, 100 and 13 give 50 - 6 = 44. It is added to the
            // xPosTmpxxx field, which starts at 0.
            int intWidthPixelCountLeft = this.intWidth / 2;
            int intWidthPixelCountRight = this.newBmp.Width / 2;

            intWidthPixelCountLeft = intWidthPixelCountLeft - intWidthPixelCountRight;
            this.xPosTmpxxx = this.xPosTmpxxx + intWidthPixelCountLeft;
            return this.xPosTmpxxx;
        }
        /// <summary>
        /// Right-aligns the amount 10 units inside the column, but never more than 10 units left of
        /// the cell start. For example, x 100, width 80 and text width 40 give 130; a text width of
        /// 90 gives 80, which is raised to 90.
        /// </summary>
        public float MakeColumnDecimal( ExtDesk_i_PrintEngine printengine, Graphics graphics, float floatxPos )
        {
            this.Text = this.newdecbuf.ToString("###,###,###.00");

            this.Text =  this.Text.Trim();

            int intWidthPixelCount = MeasureStringWidth( this.Text, printengine, graphics );

            float xTemp    = floatxPos;

            floatxPos = floatxPos + this.intWidth;

            floatxPos = floatxPos - 10;

            floatxPos = floatxPos - intWidthPixelCount;

            if( floatxPos < xTemp-10 )
                floatxPos = xTemp-10;

            // Text shorter than six characters moves one more unit left.
            if( this.Text.Length < 6 ) floatxPos--;

            return floatxPos;
        }
        /// <summary>
        /// Shortens text wider than the column. Characters are dropped from the end until the text
        /// without the ellipsis fits, then '...' is added. If every character is removed, the text
        /// becomes '...' alone.
        /// </summary>
        public void MakeColumnString( ExtDesk_i_PrintEngine printengine, Graphics graphics )
        {
            int intWidthPixel = MeasureStringWidth( this.Text, printengine, graphics );

            if( intWidthPixel > this.intWidth )
            {
                string strTempTextX;
                do 
                {
                    this.Text = this.Text.Substring(0,this.Text.Length-1);
                    strTempTextX = Text + "...";
                    if( strTempTextX.Length==3)
                    {
                        this.Text = strTempTextX;
                        break;
                    }
                }
                while( MeasureStringWidth( this.Text, printengine, graphics ) > this.intWidth );

                this.Text = strTempTextX;
            }
        }
        public int MeasureStringWidth( string strText, ExtDesk_i_PrintEngine printengine, Graphics graphics )
        {
            SizeF newSizeF = graphics.MeasureString( strText, printengine.PrintFont );
            // Convert.ToInt32 rounds the measured float to the nearest integer, with halves going
            // to the even value.
            int intWidthx = System.Convert.ToInt32( newSizeF.Width );
            return intWidthx;
        }
    }
}
