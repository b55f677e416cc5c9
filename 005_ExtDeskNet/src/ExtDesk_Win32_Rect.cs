/*
 * Four int edges in Left, Top, Right, Bottom order, the layout of a Win32 RECT.
 */
namespace ExtDeskNet
{
	public struct ExtDesk_Win32_Rect
	{
		public int Left;

		public int Top;

		public int Right;

		public int Bottom;
	}
}
