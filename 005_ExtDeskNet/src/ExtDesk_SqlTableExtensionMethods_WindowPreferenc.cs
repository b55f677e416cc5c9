/*
 * Scans the window preference rows already loaded in dtable for one matching the window id, the
 * preference version, the current primary screen width and height, and the logged-on user. On a
 * match, the last GetData call left that row loaded; when nothing matches, drow is set to null so
 * callers can tell no row was found.
 */
using System.Data;
using System.Data.SqlClient;
using ExtCore;


namespace ExtDeskNet
{
    /// <summary>
    /// Extension methods for WindowPreference
    /// </summary>
    public static class ExtDesk_SqlTableExtensionMethods_WindowPreferenc
    {
        /// <summary>
        /// This function finds a window preference row.
        /// </summary>
        /// <param name="sqlwindowpreference">Extension object</param>
        /// <param name="intWindowId">Window ID</param>
        /// <param name="intWindowPreferenceVersion">Window Preference Value</param>
        public static void FindRow(this ExtCore_SqlTable_WindowPreference sqlwindowpreference, int intWindowId, int intWindowPreferenceVersion)
        {
            int intIdx;
            ExtDesk_Global global;

            global = sqlwindowpreference.context.GlobalDesk();
            int intPrimaryScreenWidth = global.PrimaryScreenWidth;
            int intPrimaryScreenHeight = global.PrimaryScreenHeight;

            // Each GetData call loads row intIdx, so a break leaves the matching row loaded, and
            // the first match wins when several rows qualify.
            for (intIdx = 0; intIdx < sqlwindowpreference.dtable.Rows.Count; intIdx++)
            {
                sqlwindowpreference.GetData(intIdx);
                if (sqlwindowpreference.WindowId.Data == intWindowId
                    && sqlwindowpreference.PrimaryScreenWidth.Data == intPrimaryScreenWidth
                    && sqlwindowpreference.PrimaryScreenHeight.Data == intPrimaryScreenHeight
                    && sqlwindowpreference.PreferenceVersion.Data == intWindowPreferenceVersion
                    && sqlwindowpreference.UserId.Data == sqlwindowpreference.context.global.LogonUserIdFromUserTable)
                {
                    break;
                };
            };

            // intIdx equals the row count only when the loop ran out without a break; an empty
            // table also takes this branch.
            if (intIdx == sqlwindowpreference.dtable.Rows.Count)
            {
                sqlwindowpreference.drow = null;
                return;
            };
        }

    }
}
