/*
 * Adds a DeregisterHandlers extension method to ToolStripItemCollection; its body is empty.
 */
using System.Windows.Forms;

namespace ExtDeskNet
{
    public static class ExtDesk_ToolStripItemCollectionExtensionMethods
    {
        public static void DeregisterHandlers(this ToolStripItemCollection toolstripitemcollection)
        {
        }
    }
}
