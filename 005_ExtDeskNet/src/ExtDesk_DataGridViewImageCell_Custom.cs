/*
 * An image cell that maps an integer value to one image from its column's Images array. It picks
 * the image when the grid asks for the formatted value and paints it through the base image cell.
 * IsTrueFalse and Images are static, so every cell of this type shares them, and the image
 * column's image-array constructor sets both each time it runs. In true/false mode any positive
 * value shows the second image and anything else shows the first.
 */
using ExtCore;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ExtDeskNet
{
    public class ExtDesk_DataGridViewImageCell_Custom : DataGridViewImageCell
    {
        public ExtCore_Context context { get; set; }

        public static bool IsTrueFalse;

        public static Image[] Images;

        public int rowIndex;

        /// <summary>
        /// New rows start at 3. With three or fewer images that index is past the end, so
        /// GetFormattedValue shows the first image.
        /// </summary>
        public override object DefaultNewRowValue => 3;

        public ExtDesk_DataGridViewImageCell_Custom(ExtCore_Context context)
        {
            this.context = context;
            // The value is stored as an int, matching the index conversion in GetFormattedValue.
            ValueType = typeof(int);
        }

        public ExtDesk_DataGridViewImageCell_Custom()
        {
        }

        public override object Clone()
        {
            ExtDesk_DataGridViewImageCell_Custom obj;
            obj = (ExtDesk_DataGridViewImageCell_Custom)base.Clone();
            obj.context = context;
            return obj;
        }

        protected override object GetFormattedValue(
            object objValue,
            int rowIndex,
            ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter,
            TypeConverter formattedValueTypeConverter,
            DataGridViewDataErrorContexts datagridviewdataerrorcontexts)
        {
            ExtDesk_DataGridViewImageColumn extDesk_DataGridViewImageColumn;
            extDesk_DataGridViewImageColumn = (ExtDesk_DataGridViewImageColumn)DataGridView.Columns[ColumnIndex];
            // A column with no Images shows no image: null is returned and a console line is
            // written.
            if (extDesk_DataGridViewImageColumn.Images == null)
            {
                Console.WriteLine("GetFormatedValue == null");
                return null;
            }
            // This emptiness check reads the static Images shared by all custom cells, not the
            // column's own array; an empty one throws ExtCore_Exception.
            if (Images.Length == 0)
            {
                throw new ExtCore_Exception("Images.count==0", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridView\\ExtDesk_DataGridViewImageCell_Custom.cs", "GetFormattedValue", 66);
            }
            // DBNull and null both show the first image.
            if (objValue is System.DBNull)
            {
                return extDesk_DataGridViewImageColumn.Images[0];
            }
            if (objValue == null)
            {
                return extDesk_DataGridViewImageColumn.Images[0];
            }
            int num = 0;
            // byte and short are widened. Anything else is unboxed as int, so a boxed long or
            // decimal throws InvalidCastException.
            if (objValue is byte)
            {
                num = Convert.ToInt32((byte)objValue);
            }
            else if (objValue is short)
            {
                num = Convert.ToInt32((short)objValue);
            }
            else
            {
                num = (int)objValue;
            }
            // Collapses the value to 0 or 1: 5 becomes 1, while 0 or -2 becomes 0.
            if (IsTrueFalse)
            {
                if (num > 0)
                {
                    num = 1;
                }
                else
                {
                    num = 0;
                }
            }
            // An index at or past the end falls back to the first image, so with 3 images the
            // value 3 shows Images[0].
            if (num >= extDesk_DataGridViewImageColumn.Images.Length)
            {
                return extDesk_DataGridViewImageColumn.Images[0];
            }
            return extDesk_DataGridViewImageColumn.Images[num];
        }

        protected override void Paint(
            Graphics graphics,
            Rectangle rclClipBounds,
            Rectangle rclCellBounds,
            int rowIndex,
            DataGridViewElementStates datagridviewelementstates,
            object objValue,
            object formattedValue,
            string strError,
            DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle datagridviewadvancedborderstyle,
            DataGridViewPaintParts datagridviewpaintparts)
        {
            Image image;
            // formattedValue is the Image picked in GetFormattedValue, and the base image cell
            // draws it.
            image = (Image)formattedValue;
            base.Paint(graphics, rclClipBounds, rclCellBounds, rowIndex, datagridviewelementstates, objValue, image, strError, cellStyle, datagridviewadvancedborderstyle, datagridviewpaintparts);
        }
    }
}
