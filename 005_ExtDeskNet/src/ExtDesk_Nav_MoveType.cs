/*
 * Move direction: MoveDown is 0 and therefore the default, and MoveUp is 1.
 */
namespace ExtDeskNet
{
	public enum ExtDesk_Nav_MoveType
	{
		MoveDown,
		MoveUp
	}
}
