/*
 * Parameterless void handler, so no count value travels with the call.
 */
namespace ExtDeskNet
{
	public delegate void ExtDesk_Nav_OnDisplayedButtonCountChangedEventH();
}
