/*
 * Managed form of the Win32 PAINTSTRUCT, holding a device context, flags, the paint rectangle and
 * reserved bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace ExtDeskNet
{
	public struct ExtDesk_Win32_PaintStruct
	{
		public IntPtr HDCValue;

		public int fErase;

		public ExtDesk_Win32_Rect rcPaint;

		public int fRestore;

		public int fIncUpdate;

		/// <summary>
		/// SizeConst 32 makes the marshaller treat this as 32 inline bytes, so the array must hold
		/// exactly 32 entries when passed.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		public byte[] rgbReserved;
	}
}
