/*
 * Fills a Win32 TRACKMOUSEEVENT structure for a window handle, asking for hover notification after
 * the system mouse-hover time, with cbSize taken from its marshalled size.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ExtDeskNet
{
public struct ExtDesk_Win32_TrackMouseEvent
{
  public int cbSize;
  public int dwFlags;
  public IntPtr hwndTrack;
  public int dwHoverTime;

  private const int TME_HOVER = 1;

  public ExtDesk_Win32_TrackMouseEvent(IntPtr hwndValue)
  {
  cbSize = Marshal.SizeOf(typeof(ExtDesk_Win32_TrackMouseEvent));
  hwndTrack = hwndValue;
  dwHoverTime = SystemInformation.MouseHoverTime;
  dwFlags = TME_HOVER;
  }
}
}
