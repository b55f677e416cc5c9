/*
 * Writes one console line through ExtCore_Console for the given context, giving a Windows Forms
 * control's position, size and visibility after a caller-supplied label.
 */
using System.Windows.Forms;

#pragma warning disable IDE1006   // Naming Styles
namespace ExtDeskNet
{
    public class ExtDesk_Debug
    {
        public static void TraceControl(ExtCore.ExtCore_Context context, string strWork, Control control)
        {
            System.Drawing.Point point = control.Location;
            System.Drawing.Size size = control.Size;

            // The coordinates come from Location, so they are relative to the control's parent
            // container rather than the screen.
            ExtCore.ExtCore_Console.WriteLine(context, strWork + ", " +
                control + ", " +
                "x/y = " +
                point.X.ToString() + "/" +
                point.Y.ToString() + ", " +
                "width/height = " +
                size.Width.ToString() + "/" +
                size.Height.ToString() + ", " +
                "visible = " +
                control.Visible.ToString());
        }
    }
}
#pragma warning restore IDE1006   // Naming Styles
