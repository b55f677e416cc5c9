/*
 * A row header cell that draws a fixed image at its top-left corner on top of the normal header
 * painting. Paint lets the base class draw everything except the content background, then draws
 * the image at its own size. Any failure shows a message box instead of propagating.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_DataGridViewRowHeaderCell_Icon : ExtDesk_DataGridViewRowHeaderCell
    {
        public Image _image;

        public ExtDesk_DataGridViewRowHeaderCell_Icon(ExtCore_Context context, Image image) : base(context)
        {
            _image = image;
        }
        protected override void Paint(Graphics graphics, Rectangle rectangleClipBounds, Rectangle rectangleCellBounds,
            int intRowIndex, DataGridViewElementStates datagridviewelementstates, object objValue,
            object objFormattedValue, string strError,
            DataGridViewCellStyle datagridviewcellstyle,
            DataGridViewAdvancedBorderStyle datagridviewadvancedborderstyle,
            DataGridViewPaintParts datagridviewpaintparts)
        {
            Rectangle rectangle;

            try
            {
                rectangle = new Rectangle();

                // Clearing the ContentBackground bit makes the base paint skip that part, and
                // every other requested part is still painted.
                datagridviewpaintparts = (DataGridViewPaintParts)
                    ( datagridviewpaintparts & (~DataGridViewPaintParts.ContentBackground));

                base.Paint(graphics, rectangleClipBounds,
                    rectangleCellBounds, intRowIndex,
                    datagridviewelementstates, objValue,
                    objFormattedValue, strError,
                    datagridviewcellstyle,
                    datagridviewadvancedborderstyle,
                    datagridviewpaintparts);

                // The image is drawn at its own size, 3 pixels right of and 2 down from the cell
                // corner, without scaling. For example, a cell at (0, 40) gets the image at (3,
                // 42).
                rectangle.X = (rectangleCellBounds.X + 3);
                rectangle.Y = (rectangleCellBounds.Y + 2);
                rectangle.Size = _image.Size;

                graphics.DrawImage(_image, rectangle);
            }
            catch (Exception)
            {
                // Any exception during painting ends in a message box showing the source location
                // for Paint.
                MessageBox.Show(ExtCore_Debug.GetSourceLoc("Paint"));
            }
        }
    }
}
