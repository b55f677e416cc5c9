/*
 * Awaitable form of the standard sender and EventArgs handler shape, completing with an integer.
 */
using System;
using System.Threading.Tasks;

namespace ExtDeskNet
{
	public delegate Task<int> AsyncEventHandler(object sender, EventArgs args);
}
