/*
 * Async callback signature that takes one tab page and completes with an integer result.
 */
using System.Threading.Tasks;

namespace ExtDeskNet
{
	public delegate Task<int> AsyncBuildTabPageDelegate(ExtDesk_TabPage tabpage);
}
