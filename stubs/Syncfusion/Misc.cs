// Stand-in for small pieces of Syncfusion Essential Studio for Windows Forms (not served here), the members the code
// calls: the licence registration, DPI scaling, grid visual styles, grid column labels, the Maps control and the
// spell-checker editor interface.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        /// <summary>Accepts the key; this stand-in gates nothing.</summary>
        public static void RegisterLicense(string licenseKey) { }
    }
}

namespace Syncfusion.Windows.Forms
{
    public enum GridVisualStyles { SystemTheme, Office2016White }

    public static class DpiAware
    {
        private static float? scale;

        /// <summary>Scales a size given at 96 DPI to the screen's DPI.</summary>
        public static float LogicalToDeviceUnits(float value) => value * Scale;

        private static float Scale
        {
            get
            {
                if (scale == null)
                {
                    try { using (Graphics g = Graphics.FromHwnd(IntPtr.Zero)) scale = g.DpiX / 96f; }
                    catch (Exception) { scale = 1f; }
                }
                return scale.Value;
            }
        }
    }
}

namespace Syncfusion.Windows.Forms.Grid
{
    public class GridRangeInfo
    {
        /// <summary>The spreadsheet letters of a 1-based column: 1 gives "A", 27 gives "AA".</summary>
        public static string GetAlphaLabel(int column)
        {
            string label = "";
            for (; column > 0; column = (column - 1) / 26) label = (char)('A' + (column - 1) % 26) + label;
            return label;
        }
    }
}

namespace Syncfusion.Windows.Forms.Maps
{
    /// <summary>The map control: an empty panel until shapes are given (the code gives none).</summary>
    public class Maps : Control
    {
        public Maps() { BackColor = Color.White; }

        public void SetContextMenuStrip(ContextMenuStrip menu) => ContextMenuStrip = menu;
    }
}

namespace Syncfusion.Windows.Forms.Tools
{
    /// <summary>The editor a spell checker works on.</summary>
    public interface ISpellCheckerAdvEditorTools
    {
        Control ControlToCheck { get; set; }
        string CurrentWord { get; set; }
        string Text { get; set; }
        void SelectText(int selectionStart, int selectionLength);
    }
}
