/*
 * Awaitable link-label click handler signature whose Task carries an integer result.
 */
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ExtDeskNet
{
	public delegate Task<int> AsyncLinkLabelLinkClickedEventHandler(object sender, LinkLabelLinkClickedEventArgs args);
}
