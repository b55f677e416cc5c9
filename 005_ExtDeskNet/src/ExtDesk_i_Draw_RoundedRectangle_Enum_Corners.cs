/*
 * Bit values for rounded corners; All is 15, the OR of 1, 2, 4 and 8.
 */
namespace ExtDeskNet
{
	public enum ExtDesk_i_Draw_RoundedRectangle_Enum_Corners
	{
		None = 0,
		TopLeft = 1,
		TopRight = 2,
		BottomLeft = 4,
		BottomRight = 8,
		All = 15
	}
}
