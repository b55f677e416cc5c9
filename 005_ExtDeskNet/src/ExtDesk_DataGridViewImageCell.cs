/*
 * A bare grid cell that only carries the context and returns its owning column as an
 * ExtDesk_DataGridViewImageColumn. The image column's plain constructor uses it as the cell
 * template.
 */
using ExtCore;

using System.Windows.Forms;

namespace ExtDeskNet
{
    public class ExtDesk_DataGridViewImageCell : DataGridViewCell
    {
        public ExtCore_Context context { get; set; }

        public ExtDesk_DataGridViewImageCell(ExtCore_Context context)
        {
            this.context = context;
        }

        public ExtDesk_DataGridViewImageCell()
        {
        }

        /// <summary>
        /// Copies context, which the base clone does not carry over.
        /// </summary>
        public override object Clone()
        {
            ExtDesk_DataGridViewImageCell obj;
            obj = (ExtDesk_DataGridViewImageCell)base.Clone();
            obj.context = context;
            return obj;
        }

        public ExtDesk_DataGridViewImageColumn GetDataGridViewImageColumn()
        {
            return (ExtDesk_DataGridViewImageColumn)OwningColumn;
        }
    }
}
