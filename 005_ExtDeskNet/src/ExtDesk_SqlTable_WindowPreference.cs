/*
 * Looks up a saved window placement for the logged-on user and turns it into a starting state and
 * bounds. A record must match the window id, the preference version and the primary screen size.
 * The bounds are placed on the screen holding the main menu window and clamped so the window's
 * top-left corner stays reachable. When no record matches, the outputs stay Normal, an empty
 * rectangle and null.
 */
using ExtCore;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ExtDeskNet
{
    public static class ExtDesk_SqlTable_WindowPreference
    {
        public static void GetDefaultPreference(ExtCore_Context context, ExtCore_SqlConn sqlconn, int intWindowId, int intWindowPreferenceVersion, out FormWindowState formwindowstateDefault, out Rectangle rectangleDefaultBounds, out ExtCore_SqlTable_WindowPreference sqlwindowpreferenceOut)
        {
            ExtDesk_Global global = context.GlobalDesk();
            ExtCore_SqlTable_WindowPreference sqlwindowpreference = null;
            int i;

            formwindowstateDefault = FormWindowState.Normal;
            rectangleDefaultBounds = new Rectangle(0, 0, 0, 0);
            sqlwindowpreferenceOut = null;

            int intScreenWidth = Screen.PrimaryScreen.Bounds.Width;
            int intScreenHeight = Screen.PrimaryScreen.Bounds.Height;

            sqlwindowpreference = global.GetWindowPreferenceRecords(sqlconn);

            // GetData(i) loads row i into the column fields, so after a break those fields hold
            // the matched record.
            for (i = 0; i < sqlwindowpreference.dtable.Rows.Count; i++)
            {
                sqlwindowpreference.GetData(i);

                if (sqlwindowpreference.WindowId.Data == intWindowId
                        && sqlwindowpreference.PrimaryScreenWidth.Data == intScreenWidth
                        && sqlwindowpreference.PrimaryScreenHeight.Data == intScreenHeight
                        && sqlwindowpreference.PreferenceVersion.Data == intWindowPreferenceVersion
                        && sqlwindowpreference.UserId.Data == context.global.LogonUserIdFromUserTable)
                {
                    break;
                }
            }

            // Reaching Count means no row matched, which includes an empty table.
            if (i == sqlwindowpreference.dtable.Rows.Count)
                return;

            formwindowstateDefault = (FormWindowState)sqlwindowpreference.WindowState.Data;

            // Without a main form only the window state is returned; the bounds stay empty and the
            // record output stays null.
            if (global.formMain == null)
            {
                return;
            }

            FormWindowState formwindowstate = global.GetMainMenuWindowState();

            var rectangleMainMenu = global.GetMainMenuWindowArea();
            var screen = ExtDesk_Screen.GetCurrentScreen(context, formwindowstate, rectangleMainMenu.Left, rectangleMainMenu.Top);

            // An offset wider than the chosen screen is treated as unusable, which again leaves
            // only the state.
            if (sqlwindowpreference.LeftSide.Data > screen.Bounds.Width)
            {
                return;
            }

            int intX = screen.Bounds.Left + sqlwindowpreference.LeftSide.Data;
            if (intX < screen.Bounds.Left)
            {
                intX = screen.Bounds.Left;
            }

            // Keeps at least 75 pixels of the window on screen horizontally. On a screen spanning
            // 1920 to 3840, a left offset of 1900 gives 3820, which is clamped to 3765.
            int intRight = screen.Bounds.Right - 75;
            if (intX > intRight)
            {
                intX = intRight;
            }

            int intY = screen.Bounds.Top + sqlwindowpreference.TopSide.Data;
            if (intY < screen.Bounds.Top)
            {
                intY = screen.Bounds.Top;
            }

            // Keeps at least 30 pixels on screen vertically in the same way. Width and height are
            // taken from the record without clamping.
            int intBottom = screen.Bounds.Bottom - 30;
            if (intY > intBottom)
            {
                intY = intBottom;
            }

            rectangleDefaultBounds = new Rectangle(intX, intY, sqlwindowpreference.Width.Data, sqlwindowpreference.Height.Data);
            sqlwindowpreferenceOut = sqlwindowpreference;
        }
    }
}
