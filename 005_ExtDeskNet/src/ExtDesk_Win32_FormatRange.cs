/*
 * Managed layout of the Win32 FORMATRANGE record: two device contexts, two rectangles and a
 * character range. Field order matters if it is marshalled.
 */
using System;

namespace ExtDeskNet
{
	public struct ExtDesk_Win32_FormatRange
	{
		public IntPtr _hdc;

		public IntPtr _hdcTarget;

		public ExtDesk_Win32_Rect _rc;

		public ExtDesk_Win32_Rect _rcPage;

		public ExtDesk_Win32_STRUCT_CHARRANGE _chrg;
	}
}
