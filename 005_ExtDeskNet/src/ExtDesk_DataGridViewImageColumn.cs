/*
 * A grid column of images with two setups. The plain constructor uses the bare image cell with
 * zoom layout and read-only cells. The image-array constructor uses the custom image cell, which
 * turns each row's integer value into one of the supplied images. That second setup also writes
 * the images and the true/false flag into the custom cell class's static fields, so they apply to
 * every custom image cell. GetExportValue repeats the custom cell's value-to-index conversion to
 * give the integer behind a cell. CreateMenu builds the header menu through the
 * ExtDesk_DataGridViewColumnExt stored in Tag.
 */
using ExtCore;

using System;
using System.Drawing;
using System.Windows.Forms;

namespace ExtDeskNet
{
    public class ExtDesk_DataGridViewImageColumn : DataGridViewImageColumn
    {
        /// <summary>
        /// Holds the constructor's true/false flag for GetExportValue.
        /// </summary>
        private bool _IsTrueFalse;

        public bool IsTrueFalse;

        /// <summary>
        /// The column's image array. The custom cell's GetFormattedValue indexes into it, and when
        /// it is null those cells show nothing.
        /// </summary>
        public Image[] Images;

        public ExtCore_Context context { get; set; }

        public ExtDesk_DataGridViewColumnExt Extension => (ExtDesk_DataGridViewColumnExt)Tag;

        public ExtDesk_DataGridView datagridview => (ExtDesk_DataGridView)DataGridView;

        public ExtDesk_DataGridViewImageColumn(ExtCore_Context context)
        {
            this.context = context;
            Tag = new ExtDesk_DataGridViewColumnExt(context, this);
            CellTemplate = new ExtDesk_DataGridViewImageCell(context);
            // Gives the template a new, empty cell style.
            CellTemplate.Style = new DataGridViewCellStyle();
            ReadOnly = true;
            // Zoom scales each image to fit the cell while keeping its proportions.
            ImageLayout = DataGridViewImageCellLayout.Zoom;
            SortMode = DataGridViewColumnSortMode.Programmatic;
        }

        public ExtDesk_DataGridViewImageColumn(ExtCore_Context context, Image[] images, bool IsTrueFalse)
        {
            this.context = context;
            // A null array is refused before anything is set up.
            if (images == null)
            {
                throw new ExtCore_Exception(null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtDesk_DataGridView\\ExtDesk_DataGridViewImageColumn.CS", ".ctor", 42);
            }
            Tag = new ExtDesk_DataGridViewColumnExt(context, this);
            Images = images;
            // Unlike the plain setup, cells built this way are editable.
            ReadOnly = false;
            ExtDesk_DataGridViewImageCell_Custom extDesk_DataGridViewImageCell_Custom;
            extDesk_DataGridViewImageCell_Custom = new ExtDesk_DataGridViewImageCell_Custom(context);
            // Writing the statics affects every custom image cell in any grid, and a later column
            // built this way replaces these values for all of them.
            ExtDesk_DataGridViewImageCell_Custom.Images = Images;
            ExtDesk_DataGridViewImageCell_Custom.IsTrueFalse = IsTrueFalse;
            // Inside this constructor, IsTrueFalse names the parameter, not the field.
            _IsTrueFalse = IsTrueFalse;
            CellTemplate = extDesk_DataGridViewImageCell_Custom;
            DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Values are ints, which serve as indexes into Images.
            ValueType = typeof(int);
            SortMode = DataGridViewColumnSortMode.Programmatic;
        }

        public ExtDesk_ContextMenuStrip CreateMenu()
        {
            ExtDesk_ContextMenuStrip extDesk_ContextMenuStrip;
            // The cast throws unless the column sits in an ExtDesk_DataGridView.
            ExtDesk_DataGridUnit datagridunit = ((ExtDesk_DataGridView)DataGridView).datagridunit;
            extDesk_ContextMenuStrip = new ExtDesk_ContextMenuStrip(context);
            // Set before the CreateMenuItem_ calls, which take no menu argument.
            Extension.Menu = extDesk_ContextMenuStrip;
            Extension.CreateMenuItem_Sort();
            extDesk_ContextMenuStrip.CreateDivider();
            Extension.CreateMenuItem_Count();
            Extension.CreateMenuItem_Summarize();
            extDesk_ContextMenuStrip.CreateDivider();
            Extension.CreateMenuItem_Hide();
            extDesk_ContextMenuStrip.CreateDivider();
            Extension.menuitemUpdateHeading = extDesk_ContextMenuStrip.CreateMenuItem(null, "Rename...", "Rename the column heading.", this, datagridunit.OnClickUpdateColumnHeading);
            Extension.CreateMenuItem_ActivateBy();
            return extDesk_ContextMenuStrip;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (HeaderCell != null))
            {
                HeaderCell.Dispose();
            }
            base.Dispose(disposing);
        }

        public int GetExportValue(object objValue)
        {
            int num = 0;
            // Only the custom cell setup has an index to report; the plain setup always gives -1.
            if (CellTemplate is ExtDesk_DataGridViewImageCell_Custom)
            {
                // DBNull and null give -1, whereas the cell would show the first image.
                if (objValue is System.DBNull)
                {
                    return -1;
                }
                if (objValue == null)
                {
                    return -1;
                }
                // byte and short are widened; any other type is unboxed as int and throws
                // InvalidCastException unless it is an int.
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
                // Collapses to 0 or 1 as the cell does. Unlike GetFormattedValue there is no
                // fallback for indexes past the array, so (short)4 with three images returns 4.
                if (_IsTrueFalse)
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
            }
            else
            {
                num = -1;
            }
            return num;
        }

        public void UpdateMenuText_Caption(string strText)
        {
            // Hands the caption change to the extension object in Tag.
            Extension.UpdateMenuText_Caption(strText);
        }
    }
}
