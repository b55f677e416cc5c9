/*
 * Abstract holder of display and session facts (monitor count, user name, drag size, primary
 * monitor size and working area) that subclasses must supply, with each instance keeping the
 * context it was built with.
 */
using ExtCore;
using System.Drawing;
using System.Data.SqlClient;

namespace ExtCore
{
    public abstract class ExtCore_SystemInformation
    {
        public ExtCore_Context context;
        public ExtCore_SystemInformation(ExtCore_Context context)
        {
            this.context=context;
        }
        public     abstract int      MonitorCount { get; }
        public     abstract string   UserName { get; }
        public     abstract Size     DragSize { get; }
        public     abstract Size     PrimaryMonitorSize { get; }
        public     abstract Rectangle WorkingArea { get; }
    }
}
