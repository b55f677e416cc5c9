/*
 * Void callback signature that carries the single boolean flgValue.
 */
namespace ExtDeskNet
{
	public delegate void ExtDesk_Delegate_IncludeCellChecked(bool flgValue);
}
