/*
 * Finds the stored window state and bounds of a window for the logged-on user and the current
 * primary screen size, and places the stored position onto the screen that holds the main menu.
 * Defaults are set first, so every early return leaves Normal state, an empty rectangle and a null
 * table unless later steps have filled them. The window state is returned as soon as a record
 * matches. The bounds and the record itself come back only when the main form exists and the
 * stored left edge fits the screen.
 */
using ExtCore;
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace ExtDeskNet
{
    /// <summary>
    /// Table extension for WindowPreference table</summary>
    public class ExtDesk_SqlTableExtension_WindowPreference : ExtDesk_SqlTableExtension
    {
        /// <summary>
        /// Constructor</summary>
        /// <param name="context"></param>
        /// <param name="sqlwindowpreference"></param>
        public ExtDesk_SqlTableExtension_WindowPreference(ExtCore_Context context, ExtCore_SqlTable_WindowPreference sqlwindowpreference) : base(context, sqlwindowpreference)
        {
            RegisterLinks();
        }

        /// <summary>
        /// Get table object</summary>
        public ExtCore_SqlTable_WindowPreference sqlwindowpreference
        {
            get
            {
                return (ExtCore_SqlTable_WindowPreference)sqltable;
            }
        }

        /// <summary>
        /// Get default preference of windows from database</summary>
        /// <param name="context"></param>
        /// <param name="sqlconn"></param>
        /// <param name="intWindowId"></param>
        /// <param name="intWindowPreferenceVersion"></param>
        /// <param name="formwindowstateDefault">Default form windows state</param>
        /// <param name="rectangleDefaultBounds">Default location and size of the windows.</param>
        /// <param name="sqlwindowpreferenceOut">Preferences window</param>
        public static void GetDefaultPreference(ExtCore_Context context, ExtCore_SqlConn sqlconn, int intWindowId, int intWindowPreferenceVersion, out FormWindowState formwindowstateDefault, out Rectangle rectangleDefaultBounds, out ExtCore_SqlTable_WindowPreference sqlwindowpreferenceOut)
        {
            int i;
            int intWidth, intHeight;
            int intScreenWidth, intScreenHeight;
            ExtDesk_Global gd = context.GlobalDesk();
            ExtCore_SqlTable_WindowPreference sqltable = null;

            formwindowstateDefault = FormWindowState.Normal;
            rectangleDefaultBounds = new Rectangle(0, 0, 0, 0);
            sqlwindowpreferenceOut = null;
            // The primary screen size is part of the match key, so a preference saved at another
            // resolution is not used.
            intScreenWidth = Screen.PrimaryScreen.Bounds.Width;
            intScreenHeight = Screen.PrimaryScreen.Bounds.Height;
            sqltable = gd.GetWindowPreferenceRecords(sqlconn);
            for (i = 0; i < sqltable.dtable.Rows.Count; i++)
            {
                sqltable.GetData(i);
                if (sqltable.WindowId.Data == intWindowId && sqltable.PrimaryScreenWidth.Data == intScreenWidth && sqltable.PrimaryScreenHeight.Data == intScreenHeight && sqltable.PreferenceVersion.Data == intWindowPreferenceVersion && sqltable.UserId.Data == context.global.LogonUserIdFromUserTable)
                    break;
            }
            // No matching row: i equals the row count and the defaults stand.
            if (i == sqltable.dtable.Rows.Count)
                return;
            formwindowstateDefault = (FormWindowState)sqltable.WindowState.Data;
            // Without the main form the stored state is kept but the bounds stay empty.
            if (gd.formMain == null)
                return;
            FormWindowState formwindowstateMainMenu = gd.GetMainMenuWindowState();
            Rectangle rectangleMainMenuArea = gd.GetMainMenuWindowArea();
            Screen screen = ExtDesk_Screen.GetCurrentScreen(context, formwindowstateMainMenu, rectangleMainMenuArea.Left, rectangleMainMenuArea.Top);
            // A stored left offset wider than the target screen rejects the bounds altogether.
            if (sqltable.LeftSide.Data > screen.Bounds.Width)
                return;
            // The stored offsets are relative to the screen's origin and are clamped so at least
            // 75 pixels horizontally and 30 vertically stay on screen; for example, Left 1920,
            // Right 3840 and LeftSide 1900 give 3820, which is clamped to 3765.
            intWidth = screen.Bounds.Left + sqltable.LeftSide.Data;
            if (intWidth < screen.Bounds.Left)
                intWidth = screen.Bounds.Left;
            if (intWidth > screen.Bounds.Right - 75)
                intWidth = screen.Bounds.Right - 75;
            intHeight = screen.Bounds.Top + sqltable.TopSide.Data;
            if (intHeight < screen.Bounds.Top)
                intHeight = screen.Bounds.Top;
            if (intHeight > screen.Bounds.Bottom - 30)
                intHeight = screen.Bounds.Bottom - 30;
            // Only the position is clamped; the stored width and height are used unchanged.
            rectangleDefaultBounds = new Rectangle(intWidth, intHeight, sqltable.Width.Data, sqltable.Height.Data);
            // The returned table's current row is the matched record.
            sqlwindowpreferenceOut = sqltable;
        }

        /// <summary>
        /// Get search panel</summary>
        /// <returns></returns>
        public override object GetSearch()
        {
            // No search panel exists for this table, so callers get null.
            return null;
        }

        /// <summary>
        /// Open existing record in grid</summary>
        /// <param name="intRow"></param>
        /// <param name="intId"></param>
        public override void OpenExisting(int intRow, int intId)
        {
        }

        /// <summary>
        /// Register links</summary>
        public override void RegisterLinks()
        {
        }
    }
}
