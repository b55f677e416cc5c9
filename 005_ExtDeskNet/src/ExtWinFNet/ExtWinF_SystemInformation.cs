using System.Drawing;
using System.Windows.Forms;
using ExtCore;
namespace ExtWinFNet
{
    /// <summary>
    /// Reads the values from Windows Forms' SystemInformation.
    /// </summary>
    public class ExtWinF_SystemInformation : ExtCore_SystemInformation
    {
        public ExtWinF_SystemInformation(ExtCore_Context context)
            : base(context)
        {
        }

        public override int MonitorCount { get { return SystemInformation.MonitorCount; } }
        public override string UserName { get { return SystemInformation.UserName; } }
        public override Size DragSize { get { return SystemInformation.DragSize; } }
        public override Size PrimaryMonitorSize { get { return SystemInformation.PrimaryMonitorSize; } }
        public override Rectangle WorkingArea { get { return SystemInformation.WorkingArea; } }
    }
}
