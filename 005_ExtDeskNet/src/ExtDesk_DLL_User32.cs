/*
 * Declares P/Invoke entry points into user32 for painting, window geometry, parenting, messaging
 * and key state. It also adds two helpers that fall back to Windows Forms when user32 or one of
 * its entry points cannot be loaded. ResetMouseHover re-arms hover tracking for a window handle.
 * The SendMessage overload taking an int lparam widens lparam to IntPtr and calls the extern. If
 * that call cannot load, it emulates WM_MDINEXT by cycling children by index in the MdiClient's
 * control collection, and rethrows the load failure for every other message.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ExtDeskNet
{
   public class ExtDesk_DLL_User32
   {
      public const int SRCCOPY = 13369376;

      [DllImport("user32.dll", EntryPoint = "GetClientRect")]
      public static extern int GetClientRect(IntPtr hwndValue, ref ExtDesk_Win32_Rect win32rect);

      [DllImport("user32.dll", EntryPoint = "BeginPaint")]
      public static extern int BeginPaint(IntPtr hwndValue, ref ExtDesk_Win32_PaintStruct win32paintstruct);

      [DllImport("user32.dll", EntryPoint = "EndPaint")]
      public static extern int EndPaint(IntPtr hwndValue, ref ExtDesk_Win32_PaintStruct win32paintstruct);

      [DllImport("user32.dll", EntryPoint = "SetClassLong")]
      public static extern uint SetClassLong(IntPtr hwndValue, int nIndex, uint uintNewLong);

      [DllImport("user32.dll", EntryPoint = "InvalidateRect")]
      public static extern int InvalidateRect(IntPtr hwndValue, ref ExtDesk_Win32_Rect win32rect, int intErase);

      [DllImport("user32.dll", EntryPoint = "ShowWindow")]
      public static extern int ShowWindow(IntPtr hwndValue, int nCmdShow);

      [DllImport("user32.dll", EntryPoint = "GetSysColor")]
      public static extern int GetSysColor(int intIndex);

      [DllImport("user32.dll", EntryPoint = "SetParent")]
      public static extern int SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

      [DllImport("user32.dll", EntryPoint = "LockWindowUpdate")]
      public static extern int LockWindowUpdate(IntPtr hwndValue);

      [DllImport("user32.dll", EntryPoint = "GetKeyState")]
      public static extern short GetKeyState(int nVirtKey);

      [DllImport("user32.dll", EntryPoint = "PostMessage")]
      public static extern int PostMessage(IntPtr hwndValue, int wMsg, int intWParam, int intLParam);

      /// <summary>
      /// Private, so callers reach it only through ResetMouseHover.
      /// </summary>
      [DllImport("user32.dll")]
      private static extern bool TrackMouseEvent(ref ExtDesk_Win32_TrackMouseEvent lpEventTrack);

      [DllImport("user32.dll")]
      private static extern IntPtr GetDesktopWindow();

      [DllImport("user32.dll", EntryPoint = "GetParent")]
      public static extern IntPtr GetParent(IntPtr hWndChild);

      [DllImport("user32.dll", EntryPoint = "SendMessage")]
      public static extern IntPtr SendMessage(IntPtr intptr, int intmsgID, IntPtr wpar, IntPtr lpar);

      [DllImport("user32.dll", EntryPoint = "GetWindowRect")]
      public static extern IntPtr GetWindowRect(IntPtr hwndValue, ref ExtDesk_Win32_Rect win32rect);

      [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
      public static extern IntPtr ReleaseDC(IntPtr hwndValue, IntPtr hdcValue);

      [DllImport("user32.dll", EntryPoint = "GetWindowDC")]
      public static extern IntPtr GetWindowDC(IntPtr hwndValue);

      public static void ResetMouseHover(IntPtr windowTrackingMouseHandle)
      {
         ExtDesk_Win32_TrackMouseEvent extdeskwin32_trackmouseevent;
         // The tracking request is built from the window handle alone and then handed to the
         // native call.
         extdeskwin32_trackmouseevent = new ExtDesk_Win32_TrackMouseEvent(windowTrackingMouseHandle);
         try
         {
            TrackMouseEvent(ref extdeskwin32_trackmouseevent);
         }
         catch (Exception exception) when (exception is DllNotFoundException || exception is EntryPointNotFoundException)
         {
            // Without user32 the control's own ResetMouseEventArgs re-arms the hover event.
            Control control = Control.FromHandle(windowTrackingMouseHandle);
            // FromHandle gives null for a handle that no Windows Forms control in this process
            // owns, and then the fallback does nothing.
            if (control != null)
            {
               // ResetMouseEventArgs is a non-public instance member of Control, so it can only be
               // reached by reflection with Instance and NonPublic binding flags.
               typeof(Control).GetMethod("ResetMouseEventArgs", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(control, null);
            }
         }
      }

      /// <summary>
      /// WM_MDINEXT (wpar the MDI child, lpar 0 for the next child, else the previous one) sent to
      /// an MDI client. Without user32 the same child is activated through Windows Forms.
      /// </summary>
      public static IntPtr SendMessage(IntPtr intptr, int intmsgID, IntPtr wpar, int lpar)
      {
         try
         {
            // new IntPtr(lpar) makes overload resolution pick the extern rather than recurse into
            // this method.
            return SendMessage(intptr, intmsgID, wpar, new IntPtr(lpar));
         }
         catch (Exception exception) when (exception is DllNotFoundException || exception is EntryPointNotFoundException)
         {
            // Only WM_MDINEXT has an emulation; the bare throw rethrows the original load
            // exception with its stack intact.
            if (intmsgID != ExtDesk_Form.WM_MDINEXT) throw;
            MdiClient mdiclient = Control.FromHandle(intptr) as MdiClient;
            Form form = Control.FromHandle(wpar) as Form;
            // Every fallback path returns IntPtr.Zero, whether or not a child was activated.
            if (mdiclient == null || form == null) return IntPtr.Zero;
            int intCount = mdiclient.Controls.Count;
            int intIndex = mdiclient.Controls.IndexOf(form);
            if (intCount == 0 || intIndex < 0) return IntPtr.Zero;
            // Adding intCount before the modulo keeps the index non-negative. Example with three
            // children: a form at index 2 and lpar 0 gives (2+1)%3 = 0, wrapping to the first; a
            // form at index 0 and lpar 1 gives (0-1+3)%3 = 2, the last.
            int intNext = (lpar == 0) ? (intIndex + 1) % intCount : (intIndex - 1 + intCount) % intCount;
            ((Form)mdiclient.Controls[intNext]).Activate();
            return IntPtr.Zero;
         }
      }
   }
}
