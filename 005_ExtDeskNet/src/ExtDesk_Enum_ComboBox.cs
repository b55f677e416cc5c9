/*
 * Four combo box codes. AddToList is negative, the other three are close positive values, and none
 * is zero.
 */
namespace ExtDeskNet
{
	public enum ExtDesk_Enum_ComboBox
	{
		AddToList = -2,
		Ignore = 49745,
		No = 49747,
		Yes = 49746
	}
}
