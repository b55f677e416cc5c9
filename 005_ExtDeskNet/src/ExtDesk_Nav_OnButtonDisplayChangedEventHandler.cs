/*
 * Handler signature that receives two booleans, TOldValue first and TNewValue second.
 */
namespace ExtDeskNet
{
	public delegate void ExtDesk_Nav_OnButtonDisplayChangedEventHandler(bool TOldValue, bool TNewValue);
}
