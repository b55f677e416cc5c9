/*
 * Parameterless signature that yields a FormWindowState such as Normal, Minimized or Maximized.
 */
using System.Windows.Forms;

namespace ExtDeskNet
{
	public delegate FormWindowState ExtDesk_Delegate_GetWindowState();
}
