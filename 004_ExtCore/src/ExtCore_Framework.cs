using System;

namespace ExtCore
{
    /// <summary>
    /// The runtime the program runs on, as recorded with each session.
    /// </summary>
    public static class ExtCore_Framework
    {
        public static string FrameworkVersion
        {
            get { return Environment.Version.ToString(); }
        }
    }
}
