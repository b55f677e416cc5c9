/*
 * A popup form that hosts one control at a time inside an inset panel. ShowFloatScreen sizes the
 * form around the control, shows it and docks the control into the panel. OnResize keeps the panel
 * inset by DISTANCE pixels, and OnPaintBackground draws a gradient plus borders around both the
 * form and the panel. Ordinary close requests are cancelled. The form hides itself through
 * HideFloatScreen when the application loses activation while IsShowWindow is set.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.PropertyGridInternal;
using System.Drawing;
using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_FormFloat : Form
    {
        public ExtCore_Context context { get; set; }
        /// <summary>
        /// ShowFloatScreen sets this flag and HideFloatScreen clears it. WndProc auto-hides the
        /// form only while it is true, so a hidden form ignores later deactivation.
        /// </summary>
        private bool _isShowWindow;

        public bool IsShowWindow
        {
            get => _isShowWindow;
            set => _isShowWindow = value;
        }

        private ExtDesk_NavigateBarColorTable NavigateBarColorTable = new ExtDesk_NavigateBarColorTable();
        private Panel PanelControl = new Panel();

        public ExtDesk_FormFloat(ExtCore_Context context)
        {
            this.context = context;

            // Double buffering, painting only in WM_PAINT and redrawing on resize let the gradient
            // and borders repaint without flicker when the size changes.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.PanelControl.BackColor = Color.Cyan;
            this.Controls.Add(this.PanelControl);
        }

        private const int CS_DROPSHADOW = 0x00020000;
        private const int DISTANCE = 3;

        protected override CreateParams CreateParams
        {
            get
            {
                // The drop shadow class style is added only when visual styles are rendering.
                CreateParams cp = base.CreateParams;
                if (Application.RenderWithVisualStyles)
                {
                    cp.ClassStyle = cp.ClassStyle | CS_DROPSHADOW;
                }

                return cp;
            }
        }

        /// <summary>
        /// Sets the location of the floating screen
        /// </summary>
        public Point PopLocation
        {
            set => this.DesktopLocation = value;
        }

        public void ClearControl()
        {
            PanelControl.Controls.Clear();
        }

        /// <summary>
        /// Hide floating screen
        /// </summary>
        public void HideFloatScreen()
        {
            PanelControl.Controls.Clear();
            IsShowWindow = false;
            Hide();
        }

        protected override void OnFormClosing(FormClosingEventArgs formclosingeventargs)
        {
            // Only an application exit, Task Manager or a Windows shutdown may close the form. Any
            // other close is cancelled, so the instance survives to be shown again.
            if (formclosingeventargs.CloseReason != CloseReason.ApplicationExitCall
                && formclosingeventargs.CloseReason != CloseReason.TaskManagerClosing
                && formclosingeventargs.CloseReason != CloseReason.WindowsShutDown)
            {
                formclosingeventargs.Cancel = true;
                return;
            }

            base.OnFormClosing(formclosingeventargs);
        }

        protected override void OnPaintBackground(PaintEventArgs painteventargs)
        {
            base.OnPaintBackground(painteventargs);
            ExtDesk_NavigateBarHelper.PaintGradientControl(this, painteventargs.Graphics, NavigateBarColorTable.ButtonNormalBegin,
                NavigateBarColorTable.ButtonNormalBegin, NavigateBarColorTable.PaintAngle);

            //Draw the border
            var rect = ClientRectangle;
            // Shrinking by one keeps the border's right and bottom edges inside the client area,
            // because DrawRectangle covers width plus one pixels.
            rect.Width--;
            rect.Height--;
            painteventargs.Graphics.DrawRectangle(new Pen(NavigateBarColorTable.BorderColor), rect);

            // Draws a frame one pixel outside the panel on every side.
            rect = new Rectangle(PanelControl.Left - 1, PanelControl.Top - 1, PanelControl.Width + 1, PanelControl.Height + 1);
            painteventargs.Graphics.DrawRectangle(new Pen(NavigateBarColorTable.BorderColor), rect);
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            PanelControl.Anchor = AnchorStyles.None;
            PanelControl.Left = DISTANCE; /*Distance from the inside of the window border distance*/
            // With a form 208 wide, the panel starts at x 3 and is 204 wide, so it ends at x 207,
            // the form's last column.
            PanelControl.Width = Width - DISTANCE * 2 + 2;
            PanelControl.Top = DISTANCE; /*Distance from the inside of the window border distance*/
            PanelControl.Height = Height - DISTANCE * 2 + 2;
            PanelControl.Anchor =  AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        }

        /// <summary>
        /// Sets the interface component displayed in the floating screen
        /// </summary>
        public void SetControl(Control tControl)
        {
            if (tControl == null)
                return;

            tControl.Parent = PanelControl;
            tControl.Dock = DockStyle.Fill;

            //Remove all controls from the attached control panel
            PanelControl.Controls.Clear();
            //Add a control
            PanelControl.Controls.Add(tControl);
            //Let this control get focus
            tControl.Focus();
        }

        public void SetControlSize()
        {
        }

        public void ShowFloatScreen(Control control, Point point)
        {
            // Adds room for the inset on both sides plus two, so a 200 by 100 control gives a 208
            // by 108 form.
            this.Width = (control.Width + DISTANCE * 2 + 2);
            this.Height = (control.Height + DISTANCE * 2 + 2);
            // The old content is cleared before showing, and the new control is attached only
            // after Show, once the form is visible.
            ClearControl();
            IsShowWindow = true;
            Focus();
            Show();
            SetControl(control);
        }

        protected override void WndProc(ref Message message)
        {
            base.WndProc(ref message);
            // This check runs after base processing. A WM_ACTIVATEAPP message with WParam zero
            // means this application lost activation, and that hides the popup.
            if (IsShowWindow && message.Msg == (int)0x001C /*WM_ACTIVATEAPP*/  && message.WParam == (IntPtr)0 /*deactivated*/)
            {
                HideFloatScreen();
            }
        }
    }
}
