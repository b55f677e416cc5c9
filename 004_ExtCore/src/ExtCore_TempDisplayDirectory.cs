/*
 * Ties a fixed folder under the user's roaming application data to this object. The constructor
 * creates the folder if needed, and DeleteFiles removes the files marked as temporary from it.
 */
using System;
using System.IO;

namespace ExtCore
{
    public class ExtCore_TempDisplayDirectory
    {
        public ExtCore_Context context;
        public DirectoryInfo directoryinfo;
        public string Path;

        public ExtCore_TempDisplayDirectory(ExtCore_Context context)
        {
            this.context = context;
            Initialize();
        }


        // Methods (public)
        public void DeleteFiles()
        {
            foreach (FileInfo fi in directoryinfo.GetFiles())
            {
                try
                {
                    // Attributes are reset to Normal, clearing read-only, before the delete. This
                    // happens to every file, even ones that are kept.
                    File.SetAttributes(fi.FullName,FileAttributes.Normal);
                    // Only a base name ending in _Temporary is deleted, such as
                    // report_Temporary.pdf. Errors are swallowed for each file, so one locked file
                    // does not stop the others.
                    if (System.IO.Path.GetFileNameWithoutExtension(fi.Name).EndsWith("_Temporary")) { fi.Delete();  }
                }
                catch (Exception) { }
            }
        }


        // Methods (initialization)
        public void Initialize()
        {
            Path= System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // The path is built with backslashes, so the layout assumes Windows separators.
            Path = Path + "\\TrailBlazer\\Temporary\\DocumentDisplay";
            directoryinfo = new DirectoryInfo(Path);
            // DirectoryInfo.Create also creates any missing parent folders.
            if (directoryinfo.Exists == false) { directoryinfo.Create(); }
        }
    }
}
