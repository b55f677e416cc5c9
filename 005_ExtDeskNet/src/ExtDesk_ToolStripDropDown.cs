/*
 * Keeps a shared ExtCore context on a plain ToolStripDropDown.
 */
using System.Windows.Forms;

namespace ExtDeskNet
{
 	public class ExtDesk_ToolStripDropDown : ToolStripDropDown
	{
    public ExtCore.ExtCore_Context context { get; set; }

    public ExtDesk_ToolStripDropDown(ExtCore.ExtCore_Context context)
    {
      this.context = context;
    }
  }
}
