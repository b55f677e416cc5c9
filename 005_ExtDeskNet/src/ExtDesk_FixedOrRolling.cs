/*
 * Two-way choice numbered from 1: Rolling is implicitly 2, and zero is unnamed.
 */
namespace ExtDeskNet
{
	public enum ExtDesk_FixedOrRolling
	{
		Fixed = 1,
		Rolling
	}
}
