/*
 * Holds one window identifier; zero, the default, names no member.
 */
namespace ExtDeskNet
{
	public enum ExtDesk_Enum_CompactWin
	{
		ChangePassword = 54125
	}
}
