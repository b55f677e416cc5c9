/*
 * A row header cell that only stores the context it is given; the icon header cell derives from
 * it.
 */
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_DataGridViewRowHeaderCell : DataGridViewRowHeaderCell
    {
        public ExtCore_Context context { get; set; }
        public ExtDesk_DataGridViewRowHeaderCell(ExtCore_Context context)
        {
            this.context = context;
        }
    }
}
