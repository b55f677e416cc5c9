/*
 * Two arrow styles numbered 0 and 1; the first member is the default value.
 */
namespace ExtDeskNet
{
	public enum ExtDesk_Nav_ContextMenuArrowStyle
	{
		Office2003,
		Office2007
	}
}
