/*
 * Node status values 0 to 3; Instantiated, at 0, is what an unset field holds.
 */
namespace ExtDeskNet
{
	public enum ExtDesk_WindowTreeNodeStatus
	{
		Instantiated = 0,
		Placeholder = 1,
		FormCreated = 2,
		FormDetached = 3
	}
}
