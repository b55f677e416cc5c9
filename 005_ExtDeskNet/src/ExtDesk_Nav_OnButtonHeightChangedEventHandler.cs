/*
 * Handler signature that receives two integers, tOldHeight first and tNewHeight second.
 */
namespace ExtDeskNet
{
	public delegate void ExtDesk_Nav_OnButtonHeightChangedEventHandler(int tOldHeight, int tNewHeight);
}
