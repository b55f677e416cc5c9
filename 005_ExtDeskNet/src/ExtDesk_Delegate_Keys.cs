/*
 * Void callback that receives a window message by reference plus a Keys value, so the callee can
 * change the message.
 */
using System.Windows.Forms;

namespace ExtDeskNet
{
	public delegate void ExtDesk_Delegate_Keys(ref Message message, Keys keys);
}
