using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// Button cell of ExtDesk_DataGridViewButtonColumn. ActionInProgress is set while the column's
    /// click handler runs, and the button is then drawn disabled.
    /// </summary>
    public class ExtDesk_DataGridViewButtonCell : DataGridViewButtonCell
    {
        public ExtCore_Context context { get; set; }

        public bool ActionInProgress;

        public ExtDesk_DataGridViewButtonCell(ExtCore_Context context)
        {
            this.context = context;
        }

        public ExtDesk_DataGridViewButtonCell()
        {
        }

        public override object Clone()
        {
            ExtDesk_DataGridViewButtonCell obj = (ExtDesk_DataGridViewButtonCell)base.Clone();
            obj.context = context;
            return obj;
        }

        protected override void Paint(System.Drawing.Graphics graphics, System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            if (ActionInProgress)
            {
                cellStyle.ForeColor = System.Drawing.SystemColors.GrayText;
            }
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
        }
    }
}
