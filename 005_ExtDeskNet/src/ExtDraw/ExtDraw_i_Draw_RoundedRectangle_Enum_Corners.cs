/*
 * The same corner bit values as ExtDesk_i_Draw_RoundedRectangle_Enum_Corners; All, at 15, sets
 * every bit.
 */
namespace ExtDraw
{
	public enum ExtDraw_i_Draw_RoundedRectangle_Enum_Corners
	{
		None = 0,
		TopLeft = 1,
		TopRight = 2,
		BottomLeft = 4,
		BottomRight = 8,
		All = 15
	}
}
