using System.Drawing;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// A control that floats above the screens at its Location (screen co-ordinates): ShowFloating
    /// puts it in a borderless top-most window without activating it; Hide takes it away.
    /// </summary>
    public class ExtDesk_Ctl_FloatControl : ExtDesk_UserControl
    {
        private Form formFloat;

        public ExtDesk_Ctl_FloatControl(ExtCore_Context context) : base(context)
        {
            BackgroundImageLayout = ImageLayout.Stretch;
        }

        public void ShowFloating()
        {
            if (formFloat == null || formFloat.IsDisposed)
            {
                formFloat = new ExtDesk_FloatControlForm
                {
                    FormBorderStyle = FormBorderStyle.None,
                    ShowInTaskbar = false,
                    StartPosition = FormStartPosition.Manual,
                    TopMost = true
                };
            }
            Point location = Location;
            Dock = DockStyle.Fill;
            formFloat.Bounds = new Rectangle(location, Size);
            if (Parent != formFloat)
            {
                formFloat.Controls.Add(this);
            }
            Visible = true;
            formFloat.Show();
        }

        public new void Hide()
        {
            if (formFloat != null && !formFloat.IsDisposed)
            {
                formFloat.Hide();
            }
            base.Hide();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && formFloat != null && !formFloat.IsDisposed)
            {
                Form form = formFloat;
                formFloat = null;
                form.Controls.Remove(this);
                form.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The floating window; it is shown without taking the focus.
        /// </summary>
        private class ExtDesk_FloatControlForm : Form
        {
            protected override bool ShowWithoutActivation { get { return true; } }
        }
    }
}
