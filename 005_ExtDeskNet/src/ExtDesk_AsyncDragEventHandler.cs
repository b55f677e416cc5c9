/*
 * Async drag handler signature: sender plus DragEventArgs, completing with an integer instead of
 * void.
 */
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ExtDeskNet
{
	public delegate Task<int> AsyncDragEventHandler(object sender, DragEventArgs e);
}
