/*
 * Two owner-drawn controls built on ExtDesk_UserControl. The drop-down button keeps hover and
 * press flags from mouse events, repaints on each change, and picks a combo-box arrow style from
 * those flags in OnPaint. The spinner moves a lead-spoke index on each timer tick and paints a
 * ring of spokes that fade behind that index. Start shows the spinner and runs the timer; Stop
 * halts it and repaints the ring dimmed. Each control releases its own brush or timer in Dispose
 * before calling the base.
 */
namespace ExtDeskNet
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using System.Drawing.Design;
    using ExtCore;


    public class ExtDesk_Ctl_DropDownButton : ExtDesk_UserControl
    {
        private bool M_active
        {
            get;
            set;
        }

        private System.ComponentModel.Container Components
        {
            get;
            set;
        }

        private bool IsHovering
        {
            get;
            set;
        }

        private bool IsPressed
        {
            get;
            set;
        }

        private SolidBrush BackBrush
        {
            get;
            set;
        }

        public bool Active
        {
            get
            {
                return M_active;
            }

            set
            {
                M_active = value;
                Invalidate();
            }
        }

        public bool Processing
        {
            get;
            set;
        }

        public ExtDesk_Ctl_DropDownButton(ExtCore_Context context) : base(context)
        {
            // Initialize the controls
            InitializeComponent();
            // The brush is made once from BackColor as it stands at construction. OnPaint fills
            // with this brush, so a later BackColor change does not reach the fill.
            BackBrush = new SolidBrush(BackColor);

            // UserPaint with AllPaintingInWmPaint and DoubleBuffer makes OnPaint draw the whole
            // control off-screen. ResizeRedraw repaints it on every resize.
            SetStyle(
                ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer, true);
            Font = ExtDesk_Font.Tahoma_12pt_Bold;
        }

        protected override void Dispose(bool disposing)
        {
            // Returns early once disposed, so BackBrush, which is set to null below, is not
            // disposed a second time.
            if (IsDisposed)
            {
                return;
            }

            if (disposing)
            {
                BackBrush.Dispose();
                BackBrush = null;

                Components?.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Event Handlers (on this Custom) and Associations

        // Binding Event Handlers
        private void InitializeComponent()
        {
            Name = "DropDownButton";
            Size = new Size(17, 24);
            this.RegisterMouseEnter(OnMouseEnter);
            this.RegisterMouseLeave(OnMouseLeave);
        }

        /// <summary>
        /// Only sets the pressed flag. OnPaint shows the Pressed style only while the pointer is
        /// also hovering.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs mouseeventargs)
        {
            IsPressed = true;
            Invalidate();
            base.OnMouseDown(mouseeventargs);
        }

        public void OnMouseEnter(object sender, EventArgs eventargs)
        {
            IsHovering = true;
            Invalidate();
        }

        public void OnMouseLeave(object sender, EventArgs eventargs)
        {
            IsHovering = false;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs mouseeventargs)
        {
            IsPressed = false;
            Invalidate();
            base.OnMouseUp(mouseeventargs);
        }

        protected override void OnPaint(PaintEventArgs painteventargs)
        {
            // Clears the area first, so the renderer's arrow is drawn over the stored back colour.
            painteventargs.Graphics.FillRectangle(BackBrush, DisplayRectangle);

            // IsSupported is false when visual styles are off. The classic ControlPaint button is
            // then drawn, always in its Normal state, so hover and press change nothing.
            if (ComboBoxRenderer.IsSupported)
            {
                // Hovering and pressed gives Pressed, and hovering alone gives Hot. Not hovering
                // gives Normal, even while the button is held after the pointer has left.
                if (IsHovering)
                {
                    if (IsPressed)
                    {
                        ComboBoxRenderer.DrawDropDownButton(painteventargs.Graphics, new Rectangle(0, 0, Width, Height), System.Windows.Forms.VisualStyles.ComboBoxState.Pressed);
                    }
                    else
                    {
                        ComboBoxRenderer.DrawDropDownButton(painteventargs.Graphics, new Rectangle(0, 0, Width, Height), System.Windows.Forms.VisualStyles.ComboBoxState.Hot);
                    }
                }
                else
                {
                    ComboBoxRenderer.DrawDropDownButton(painteventargs.Graphics, new Rectangle(0, 0, Width, Height), System.Windows.Forms.VisualStyles.ComboBoxState.Normal);
                }
            }
            else
            {
                ControlPaint.DrawComboButton(painteventargs.Graphics, new Rectangle(0, 0, Width, Height), ButtonState.Normal);
            }

            base.OnPaint(painteventargs);
        }

        protected override void OnSizeChanged(EventArgs eventargs)
        {
            base.OnSizeChanged(eventargs);

            Invalidate(); // Always invalidate
        }

        #endregion
    }


    public class ExtDesk_Ctl_SpinProgress : ExtDesk_UserControl
    {
        /// <summary>
        /// Must stay above zero, because the timer tick takes a remainder by SpokeCount.
        /// </summary>
        public int SpokeCount { get; set; } = 12;
        public System.Drawing.Color SpokeColor { get; set; } = System.Drawing.Color.FromArgb(21, 66, 139);

        private Timer timer;
        private int intPosition;

        public ExtDesk_Ctl_SpinProgress(ExtCore_Context context) : base(context)
        {
            base.Tag = new ExtDesk_Control_Extension(context, this);
            Size = new System.Drawing.Size(32, 32);
            DoubleBuffered = true;
            // Every 80 ms a tick moves the lead spoke one step and repaints. With 12 spokes the
            // ring turns once in 960 ms.
            timer = new Timer { Interval = 80 };
            timer.Tick += (sender, eventargs) => { intPosition = (intPosition + 1) % SpokeCount; Invalidate(); };
        }

        /// <summary>
        /// Shows the control and turns the ring of spokes until Stop.
        /// </summary>
        public void Start()
        {
            // Makes the control visible before starting. Stop does not hide it again.
            Visible = true;
            timer.Start();
        }

        public void Stop()
        {
            // Stopping makes timer.Enabled false, so the repaint draws every spoke at the dimmed
            // alpha.
            timer.Stop();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs painteventargs)
        {
            base.OnPaint(painteventargs);
            System.Drawing.Graphics graphics = painteventargs.Graphics;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            float fltCenterX = Width / 2f;
            float fltCenterY = Height / 2f;
            // Each spoke runs from half the outer radius to two pixels inside the smaller
            // half-side. At the default 32 by 32 that is radius 7 to 14 around (16,16).
            float fltOuter = Math.Min(Width, Height) / 2f - 2;
            float fltInner = fltOuter / 2f;
            for (int i = 0; i < SpokeCount; i++)
            {
                // Age is how many steps spoke i trails the lead, and adding SpokeCount keeps the
                // left operand positive. With 12 spokes at position 2, spoke 2 has age 0, spoke 1
                // age 1 and spoke 3 age 11.
                int intAge = (intPosition - i + SpokeCount) % SpokeCount;
                // The step uses integer division: 200/12 is 16, so alpha falls from 255 at age 0
                // to 79 at age 11. Above 200 spokes the step is 0 and every spoke is opaque. While
                // stopped, every spoke uses 60.
                int intAlpha = timer.Enabled ? 255 - intAge * (200 / SpokeCount) : 60;
                // Angle 0 points right. Because the y axis runs downward, larger angles go
                // clockwise.
                double dblAngle = 2 * Math.PI * i / SpokeCount;
                using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(intAlpha, SpokeColor), 3f))
                {
                    pen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
                    pen.EndCap = System.Drawing.Drawing2D.LineCap.Round;
                    graphics.DrawLine(pen,
                        fltCenterX + (float)(fltInner * Math.Cos(dblAngle)), fltCenterY + (float)(fltInner * Math.Sin(dblAngle)),
                        fltCenterX + (float)(fltOuter * Math.Cos(dblAngle)), fltCenterY + (float)(fltOuter * Math.Sin(dblAngle)));
                }
            }
        }

        public ExtDesk_Control_Extension Extension
        {
            get
            {
                // The constructor puts the extension into base.Tag. Setting Tag through a plain
                // Control reference bypasses the hiding property below and replaces the extension,
                // after which this cast fails.
                return (ExtDesk_Control_Extension)base.Tag;
            }
        }

        // Access to the extension tag item
        public new object Tag
        {
            // The hiding Tag keeps caller data in the extension, so base.Tag always stays the
            // extension object.
            get
            {
                return Extension.Tag;
            }
            set
            {
                Extension.Tag = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (IsDisposed)
            {
                return;
            }

            if (disposing)
            {
                // The animation timer is disposed only on explicit disposal, and the IsDisposed
                // check above stops a second pass.
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
