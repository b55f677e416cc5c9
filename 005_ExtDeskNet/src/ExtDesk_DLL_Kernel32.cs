/*
 * Wraps the Windows GetShortPathName call, which converts long paths to their short form.
 * Managed_GetShortAppStartUpPath converts the application startup folder using an 80-character
 * buffer. Managed_GetShortPathName uses a 256-character buffer and shows the result in a message
 * box when the static debugopt flag is set. If its buffer comes back empty, it returns the input
 * path.
 */
namespace ExtDeskNet
{
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    public class ExtDesk_DLL_Kernel32
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int GetShortPathName(
        [MarshalAs(UnmanagedType.LPTStr)]string strPath,
        [MarshalAs(UnmanagedType.LPTStr)]StringBuilder sbShortPath,
        int intPathLength);

        public static bool debugopt;

        /// <summary>
        /// debugopt is static, so constructing any instance turns debug messages off for every
        /// caller.
        /// </summary>
        public ExtDesk_DLL_Kernel32() { debugopt = false; }

        public static string Managed_GetShortAppStartUpPath()
        {
            StringBuilder stringBuilder = new StringBuilder(80);
            GetShortPathName(Application.StartupPath, stringBuilder, stringBuilder.Capacity);

            return stringBuilder.ToString();
        }

        public static string Managed_GetShortPathName(string strPath)
        {
            StringBuilder sb = new StringBuilder(256);
            GetShortPathName(strPath, sb, sb.Capacity);

            if (debugopt) MessageBox.Show("Kernel32.dll short path=" + sb?.ToString());
            if (sb.ToString() == "") return strPath;

            return sb.ToString();
        }
    }

}
