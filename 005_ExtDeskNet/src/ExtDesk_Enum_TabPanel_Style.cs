/*
 * Tab panel styles with explicit values. Only Undefined is zero, so it is what an unset field
 * holds.
 */
namespace ExtDeskNet
{
	public enum ExtDesk_Enum_TabPanel_Style
	{
		Undefined = 0,
		Horizontal = 5697,
		Tabxxx = 5699,
		Tile = 5725,
		Vertical = 5722
	}
}
