using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
	{
	public static class ExtDesk_Screen
		{
		// In a multiscreen setup, this function takes a form with its
		// container and gets the probable current screen.  
		//
		// If called when a form is minimized it will yield unpredictable
		// results - DO NOT DO IT, OR YOU'LL WASTE HOURS CHASING AN INVISIBLE
		// PROBLEM.
		//
		// GlobalDesk.RestoreLayout() both currently call it.  
		public static Screen GetCurrentScreen(ExtCore_Context context,
				FormWindowState formwindowstate,
				int intLeft, int intTop)
			{
			Screen screen;
			int i;
			int intDif;

			// Start above any realistic horizontal offset so the first screen always becomes the
			// initial match.
			int intDifMin = 999999;

			// A maximized window's Left can sit just outside its screen, for example negative. So
			// pick the screen whose left edge is nearest: Left -8 with screens at 0 and 1920 gives
			// differences 8 and 1928, and the first screen wins.
			if (formwindowstate == FormWindowState.Maximized)
				{
				Screen screenClosestMatch = null;

				//   A way to test for maximized - does ExtDesk.WindowState
				//   not equal FormWindowState.Normal.  You need an instance
				//   of ExtDesk for the context for this though.
				// 
				//   Find closest to Normal, then call RestoreDown(), and 
				//   then call ShowMaximized() with the correct setting.
				//   (32 bit vs 64 bit).  The screen below shows no difference.
				//   GetLeft and others only apply if the window is visible.
				//   This works for an arbitrary window.
				//
				//   If windows 10, 100% resolution, maximized, Left and Top 
				//   are negative.
				for (i = 0; i < Screen.AllScreens.Length; i++)
					{
					screen = Screen.AllScreens[i];
					intDif = intLeft - screen.Bounds.Left;
					if (intDif < 0) { intDif = -intDif; }
					if (intDif < intDifMin)
						{
						intDifMin = intDif;
						screenClosestMatch = screen;
						}
					}
				if (screenClosestMatch == null)
					{
					// Reached only when there are no screens at all.
					throw new ExtCore_Exception((string)null);
					}

				return screenClosestMatch;
				}
			// Normal or Minimized
			else
				{
				for (i = 0; i < Screen.AllScreens.Length; i++)
					{
					screen = Screen.AllScreens[i];
					// The left edge is inclusive and the right exclusive. With screens spanning
					// 0-1920 and 1920-3840, Left 1920 falls on the second.
					if (intLeft >= screen.Bounds.Left)
						{
						if (intLeft < screen.Bounds.Right)
							{
							return screen;
							}
						}
					}
				// No screen's horizontal span contains intLeft, so fall back to the primary
				// screen.
				return Screen.PrimaryScreen;
				}
			}
		}
	}
