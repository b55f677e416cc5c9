using System.Drawing;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// Check box cell that keeps the value it was loaded with (OriginalValue) and its default
    /// colours.
    /// </summary>
    public class ExtDesk_DataGridViewCheckBoxCell : DataGridViewCheckBoxCell
    {
        public ExtCore_Context context { get; set; }

        public object OriginalValue { get; set; }

        public Color DefaultBackColor = Color.Empty;
        public Color DefaultForeColor = Color.Empty;

        public ExtDesk_DataGridViewCheckBoxCell(ExtCore_Context context)
        {
            this.context = context;
        }

        public ExtDesk_DataGridViewCheckBoxCell()
        {
        }

        /// <summary>
        /// base.Clone does not copy these fields.
        /// </summary>
        public override object Clone()
        {
            ExtDesk_DataGridViewCheckBoxCell obj = (ExtDesk_DataGridViewCheckBoxCell)base.Clone();
            obj.context = context;
            obj.OriginalValue = OriginalValue;
            obj.DefaultBackColor = DefaultBackColor;
            obj.DefaultForeColor = DefaultForeColor;
            return obj;
        }
    }
}
