/*
 * Void handler signature that receives the single boolean tIsCollaped.
 */
namespace ExtDeskNet
{
	public delegate void ExtDesk_Nav_OnCollapseModeChangedEventHandler(bool tIsCollaped);
}
