/*
 * Four combo box visual states numbered 1 to 4, so zero, the default, matches no member.
 */
namespace ExtDeskNet
{
	public enum ExtDesk_ComboBoxState
	{
		Disabled = 4,
		Hot = 2,
		Normal = 1,
		Pressed = 3
	}
}
