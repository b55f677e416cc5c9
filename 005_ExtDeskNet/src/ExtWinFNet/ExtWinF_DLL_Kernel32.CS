using System.Runtime.InteropServices;
using System;
using System.Text;
using System.Windows.Forms;
namespace ExtWinFNet
{
    public class ExtWinF_DLL_Kernel32
    {
        public static bool debugopt;

        public ExtWinF_DLL_Kernel32()
        {
            debugopt = false;
        }
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        static public extern int GetShortPathName(
            [MarshalAs(UnmanagedType.LPTStr)] string strPath,
            [MarshalAs(UnmanagedType.LPTStr)] StringBuilder sbShortPath,
            int intPathLength);

        static public string Managed_GetShortAppStartUpPath()
        {
            StringBuilder sbPathStartUp = new StringBuilder(80);
            GetShortPathName(Application.StartupPath, sbPathStartUp, sbPathStartUp.Capacity);
            return sbPathStartUp.ToString();
        }

        static public string Managed_GetShortPathName(string strPath)
        {
            StringBuilder sbPath = new StringBuilder(256);
            GetShortPathName(strPath, sbPath, sbPath.Capacity);
            if (debugopt)
            {
                MessageBox.Show("Kernel32.dll short path=" + sbPath.ToString());
            }
            if (sbPath.ToString() == "")
            {
                return strPath;
            }
            return sbPath.ToString();
        }


        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
        static extern int SetWindowTheme(
        IntPtr intptrTheme,
        string strappname,
        string strId);

        static public void Managed_SetWindowTheme(IntPtr handle, string strAppName, string strId)
        {
            SetWindowTheme(handle, strAppName, strId);
        }



    }
}
