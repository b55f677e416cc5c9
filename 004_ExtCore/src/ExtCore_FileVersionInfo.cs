using System.Diagnostics;

namespace ExtCore
{
    /// <summary>
    /// Version numbers read from a program file on disk, in the same layouts ExtCore_Assembly
    /// gives the running assembly's version.
    /// </summary>
    public static class ExtCore_FileVersionInfo
    {
        public static string GetVersionNumber_Format_0_0_0000_000(ExtCore_Context context, string strPathName)
        {
            FileVersionInfo fileversioninfo = FileVersionInfo.GetVersionInfo(strPathName);

            return
                fileversioninfo.FileMajorPart.ToString() + "." +
                fileversioninfo.FileMinorPart.ToString() + "." +
                fileversioninfo.FileBuildPart.ToString("0000") + "." +
                fileversioninfo.FilePrivatePart.ToString("000");
        }
    }
}
