/*
 * Parameterless signature that yields a System.Drawing.Rectangle for the caller to use.
 */
using System.Drawing;

namespace ExtDeskNet
{
	public delegate Rectangle ExtDesk_Delegate_GetWindowArea();
}
