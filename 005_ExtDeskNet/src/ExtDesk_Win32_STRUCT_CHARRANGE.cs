/*
 * Start and end character positions, matching the two-int Win32 CHARRANGE record.
 */
namespace ExtDeskNet
{
	public struct ExtDesk_Win32_STRUCT_CHARRANGE
	{
		public int _cpMin;

		public int _cpMax;
	}
}
