/*
 * Parameterless void callback signature, with no data passed in either direction.
 */
namespace ExtDeskNet
{
	public delegate void ExtDesk_Delegate_LoadComboboxOverlay();
}
