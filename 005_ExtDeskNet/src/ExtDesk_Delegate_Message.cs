/*
 * Signature with the same shape as ProcessCmdKey: message by reference plus key data, returning a
 * boolean.
 */
using System.Windows.Forms;

namespace ExtDeskNet
{
	public delegate bool ExtDesk_Delegate_Message(ref Message Msg, Keys keyData);
}
