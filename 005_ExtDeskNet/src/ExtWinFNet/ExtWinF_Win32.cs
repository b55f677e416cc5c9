using System;
using ExtCore;
namespace ExtWinFNet
{
    /// <summary>
    /// The Win32 services of context.global.Win32. Where kernel32 is not there (a platform without
    /// short path names), the path is already its own short form.
    /// </summary>
    public class ExtWinF_Win32 : ExtCore_Win32
    {
        public ExtWinF_Win32(ExtCore_Context context)
            : base(context)
        {
        }

        public override string GetShortPathName(string strPath)
        {
            try
            {
                return ExtWinF_DLL_Kernel32.Managed_GetShortPathName(strPath);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                return strPath;
            }
        }
    }
}
