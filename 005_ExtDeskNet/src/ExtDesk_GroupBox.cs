/*
 * Draws a WinForms group box in one of several styles and works as a container that stacks, aligns
 * and locks its child controls. OnPaint first runs an optional before-paint handler under a
 * re-entry flag. It then either hands off to the stock group box drawing or, when HeaderOnly is
 * set, draws only the caption and a rule. The three public XpThemed methods draw rounded, bordered
 * or tabbed frames from the shared color, dash, gradient and margin fields, but OnPaint does not
 * call them. Both constructors put the control extension object in base.Tag, so the public Tag is
 * forwarded to that object. Vertical placement runs in order: PositionVerticalOpen, then one
 * Position call per child, then PositionVerticalClose.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_GroupBox : GroupBox
    {
        /// <summary>
        /// Used only when GroupLineStyle is DashStyle.Custom; the values are dash and gap lengths
        /// relative to the pen width, so { 5, 5 } gives equal dashes and gaps.
        /// </summary>
        private float [] _dashPattern { get; set; } = new float[] { 5, 5 };
        private float _GradientAngle { get; set; } = 90.0F;
        private Color _GradientFrom { get; set; } = Color.Gray;
        private Color _GradientTo { get; set; } = Color.White;
        private Color _GroupBackColor { get; set; } = System.Drawing.Color.White;
        private Color _GroupBorderColor { get; set; } = System.Drawing.Color.FromArgb(204, 204, 204);
        private int _GroupBorderWidth { get; set; } = 1;
        /// <summary>
        /// Rebuilt on every themed paint call, so it always holds the outline from the most recent
        /// call.
        /// </summary>
        private GraphicsPath _roundBoxPath { get; set; }

        /// <summary>
        /// Only the initializer sets this in the code shown. GetRectangle uses it as the side of
        /// each arc's bounding square, so the drawn corner radius is half this value.
        /// </summary>
        private float _cornerRadius { get; set; } = 10;
        /// <summary>
        /// Starts at 25, but OnPaint_XpThemed_RectangleOval overwrites it with 10 on every call. A
        /// later tabbed paint on the same instance therefore uses 10.
        /// </summary>
        private float _leadingTextMargin { get; set; } = 25;

        public ExtCore_Context context { get; set; }
        public Color LabelColor { get; set; } = System.Drawing.Color.FromArgb(0, 51, 204);
        public PaintEventHandler EventHandler_LoadBeforePaint { get; set; }
        public bool HandlerActivated_LoadBeforePaint { get; set; }
        public bool HeaderOnly { get; set; }
        public bool IsXPThemed { get; set; }
        public ExtDesk_Layout layout { get; set; }
        public ExtDesk_ToolStripMenuItem menuitemHelpStrip { get; set; }
        public ExtDesk_ToolStripMenuItem menuitemPropertiesStrip { get; set; }
        /// <summary>
        /// Running top edge for the next child placed by the PositionVertical methods;
        /// PositionVerticalOpen resets it.
        /// </summary>
        public int NextChildVerticalPosition { get; set; }
        /// <summary>
        /// Set while EventHandler_LoadBeforePaint runs, so that any OnPaint raised from inside the
        /// handler returns at once instead of recursing.
        /// </summary>
        public bool PaintInProcess { get; set; }
        public ExtDesk_Panel_Form panelformParent { get; set; }

        public Font FontRegular { get; set; }

        /// <summary>
        /// Static, so the bold font is built once, from the FontRegular of whichever instance first
        /// reads FontBold, and every group box then shares it.
        /// </summary>
        private static Font _FontBold;

        public Font FontBold
        {
            get
            {
                if (_FontBold == null)
                {
                    _FontBold = new Font(FontRegular, FontStyle.Bold);
                }
                return _FontBold;
            }
        }

        /// <summary>
        /// The eight points are the top-left corners of the arc squares in OnPaint_XpThemed_Tabbed.
        /// They are recomputed on each call and only read there.
        /// </summary>
        private System.Drawing.PointF pointf1 { get; set; }
        private System.Drawing.PointF pointf2 { get; set; }
        private System.Drawing.PointF pointf3 { get; set; }
        private System.Drawing.PointF pointf4 { get; set; }
        private System.Drawing.PointF pointf5 { get; set; }
        private System.Drawing.PointF pointf6 { get; set; }
        private System.Drawing.PointF pointf7 { get; set; }
        private System.Drawing.PointF pointf8 { get; set; }

        public ExtDesk_ToolStripButton toolstripbuttonHelp { get; set; }

        /// <summary>
        /// This overload does not call SetupContextMenu, so boxes built with it get no developer
        /// context menu.
        /// </summary>
        public ExtDesk_GroupBox(ExtCore_Context context, bool flgXPThemed)
        {
            this.context = context;
            base.Tag = new ExtDesk_Control_Extension(context, this);

            // Reduces flicker
            DoubleBuffered = true;
            // UserPaint with AllPaintingInWmPaint sends all drawing through OnPaint. DoubleBuffer
            // draws off-screen first, and ResizeRedraw repaints the whole box on every resize.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            IsXPThemed = flgXPThemed;
            if (IsXPThemed)
            {
                // This disables default groupbox painting, forcing us to use the OnPaint method below
                SetStyle(ControlStyles.ResizeRedraw, true);
                SetStyle(ControlStyles.DoubleBuffer, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.UserPaint, true);
                
                // WinForms throws on a transparent BackColor unless SupportsTransparentBackColor
                // is set first, so this must come before the BackColor assignment below.
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);
                SetStyle(ControlStyles.ContainerControl, true);
                // Make the control transparent
                this.BackColor = System.Drawing.Color.Transparent;
            }

            // Kept so that SetFontRegular can restore the font after SetFontBold has replaced it.
            FontRegular = base.Font;
            return;
        }

        public ExtDesk_GroupBox(ExtCore_Context context)
        {
            this.context = context;
            base.Tag = new ExtDesk_Control_Extension(context, this);

            SetupContextMenu();
            FontRegular = base.Font;
            return;
        }

        /// <summary>
        /// Hides GroupBox.Tag. base.Tag holds the extension object, so values set through this
        /// property go to the extension's own Tag and leave that object in place.
        /// </summary>
        public object Tag
        {
            get
            {
                return Extension.Tag;
            }
            set
            {
                Extension.Tag = value;
            }
        }

        private ExtDesk_GroupBox_FillType _GroupFillType { get; set; }

        public ExtDesk_GroupBox_FillType GroupFillType
        {
            get
            {
                return _GroupFillType;
            }
            set
            {
                _GroupFillType = value;
            }
        }

        public float GradientAngle
        {
            get
            {
                return _GradientAngle;
            }
            set
            {
                _GradientAngle = value;
            }
        }
        public int GroupBorderWidth
        {
            get
            {
                return _GroupBorderWidth;
            }
            set
            {
                _GroupBorderWidth = value;
            }
        }
        public float[] DashPattern
        {
            get
            {
                return _dashPattern;
            }
            set
            {
                _dashPattern = value;
            }
        }
        public Color GradientFrom
        {
            get
            {
                return _GradientFrom;
            }
            set
            {
                _GradientFrom = value;
            }
        }
        public Color GradientTo
        {
            get
            {
                return _GradientTo;
            }
            set
            {
                _GradientTo = value;
            }
        }

        public Color GroupBackColor
        {
            get
            {
                return _GroupBackColor;
            }
            set
            {
                _GroupBackColor = value;
            }
        }

        public Color GroupBorderColor
        {
            get
            {
                return _GroupBorderColor;
            }
            set
            {
                _GroupBorderColor = value;
            }
        }

        private DashStyle _GroupLineStyle { get; set; }

        public DashStyle GroupLineStyle
        {
            get
            {
                return _GroupLineStyle;
            }
            set
            {
                _GroupLineStyle = value;
            }
        }

        /// <summary>
        /// The cast throws if base.Tag has been set to anything other than an
        /// ExtDesk_Control_Extension, for example through a GroupBox-typed reference.
        /// </summary>
        public ExtDesk_Control_Extension Extension
        {
            get
            {
                return ((ExtDesk_Control_Extension)(base.Tag));
            }
        }

        public string ClassName
        {
            get
            {
                return ExtCore_Type.GetClassName(context, this);
            }
        }

        /// <summary>
        /// The counterpart of OpenLayout. It only clears the layout's Initializing flag and keeps
        /// the layout object. If OpenLayout was never called, it reports an error and does nothing
        /// else.
        /// </summary>
        public void CloseLayout()
        {
            if (layout == null)
            {
                ExtDesk_Util.DisplayError("Attempt to close layout manager, but it had never been open");
                return;
            }
            layout.Initializing = false;
            return;
        }

        /// <summary>
        /// Virtual so subclasses can add items. When the Developer flag is off, it returns an empty
        /// strip.
        /// </summary>
        public virtual ExtDesk_ContextMenuStrip CreateContextMenuStrip()
        {
            ExtDesk_ContextMenuStrip objContextMenuStrip;

            objContextMenuStrip = new ExtDesk_ContextMenuStrip(context);

            if (context.global.Developer)
            {
                // The Help and Properties items are stored in fields so they can be reached after
                // the menu is built; the Create-help and Dump items are not kept.
                menuitemHelpStrip = objContextMenuStrip.CreateMenuItem("[Internal] Help", null, OnClickHelp);
                menuitemHelpStrip.Image = ExtDesk_Icon.help16;

                objContextMenuStrip.CreateMenuItem("[Internal] Create help page", null, OnClickCreateHelp);

                objContextMenuStrip.CreateDivider();
                menuitemPropertiesStrip = objContextMenuStrip.CreateMenuItem("[Internal] GroupBox Properties...", null, OnControlProperties);
                menuitemPropertiesStrip.Image = ExtDesk_Icon.properties16;

                objContextMenuStrip.CreateDivider();
                objContextMenuStrip.CreateMenuItem("[Internal] Dump", null, OnClickDump);
            }

            return objContextMenuStrip;
        }

        protected override void Dispose(bool disposing)
        {
            // Guards against running the teardown twice, which would call Deregister a second
            // time.
            if (IsDisposed == true) return;

            if (disposing)
            {
                // Unregisters the extension object created in the constructor. This runs only on
                // explicit disposal, not from a finalizer.
                Extension.Deregister();

                if (HandlerActivated_LoadBeforePaint)
                {
                    EventHandler_LoadBeforePaint = null;
                    HandlerActivated_LoadBeforePaint = false;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Square of side _cornerRadius anchored at the given point; AddArc inscribes each
        /// tabbed-outline arc in it.
        /// </summary>
        private RectangleF GetRectangle(PointF pointf)
        {
            return new RectangleF(pointf, new SizeF(_cornerRadius, _cornerRadius));
        }

        /// <summary>
        /// Only direct children are hidden; their own children keep their Visible values.
        /// </summary>
        public void HideAllChildren()
        {
            foreach (Control control in Controls)
            {
                control.Visible = false;
            }
            return;
        }

        /// <summary>
        /// Builds a new help page through NewHelp, unlike OnClickHelp, which fetches the existing
        /// one. It then enables the help toolbar button if one is attached.
        /// </summary>
        public void OnClickCreateHelp(object sender, EventArgs evArgs)
        {
            ExtDesk_HelpInfo ctlHelp;

            ctlHelp = ExtDesk_HelpInfo.NewHelp(context, this);

            ExtDesk_WebBrowserPanel.LaunchHelpWindow(context, TopLevelControl, ctlHelp);

            if (toolstripbuttonHelp != null)
            {
                toolstripbuttonHelp.Enabled = true;
            }
            return;
        }

        protected void OnClickDump(object sender, EventArgs evArgs)
        {
            ExtDesk_Card_Dump objDumpForm;

            objDumpForm = new ExtDesk_Card_Dump(context);
            // The title must be set before Prepare; the dump text is filled in after Prepare and
            // before the window is shown.
            objDumpForm.Text = "Groupbox \"" + Text + "\" Dump";
            objDumpForm.Prepare();

            objDumpForm.ctlDump.richtextbox.Text = ExtDesk_Control.GetDump(context, this, "groupbox");

            objDumpForm.LaunchAsModelessDialog();
            return;
        }

        public void OnClickHelp(object sender, EventArgs evArgs)
        {
            ExtDesk_HelpInfo ctlHelp;

            ctlHelp = ExtDesk_HelpInfo.GetInstance(context, this);

            ExtDesk_WebBrowserPanel.LaunchHelpWindow(context, TopLevelControl, ctlHelp);
            return;
        }

        public void OnControlProperties(object sender, EventArgs eventargs)
        {
            ExtDesk_Compact_PropertyGrid objPropertyForm;

            // The cast throws InvalidCastException if the top-level control is some other kind of
            // form. FreeResources runs only after the modal dialog closes.
            objPropertyForm = new ExtDesk_Compact_PropertyGrid(context, (ExtDesk_Form)TopLevelControl, this);
            objPropertyForm.LaunchAsModalDialog();
            objPropertyForm.FreeResources();

            return;
        }

        protected override void OnPaint(PaintEventArgs painteventargs)
        {
            #region Local Variables

            StringFormat objFormat;
            SizeF objTextSize;

            Point objLineLeft;
            Point objLineRight;

            Brush objTextBrush;
            Pen objLightPen;
            Pen objDarkPen;

            #endregion // Local Variables

            // A paint raised while the before-paint handler is still running is dropped here.
            if (PaintInProcess)
            {
                return;
            }

            // Launch a paint event handler, if specified for this groupbox.
            // Use the paint event handler to for example adjust the size of 
            // the groupbox (which should resize the decimal column in datagrids).

            if (EventHandler_LoadBeforePaint != null)
            {
                // The flag is set inside the try so that the finally clears it even if the handler
                // throws.
                try
                {
                    PaintInProcess = true;
                    EventHandler_LoadBeforePaint(this, painteventargs);
                }
                catch (Exception exc)
                {
                    // During a shutdown caused by a lost connection, the exception is rethrown.
                    // Otherwise it is handed to ProcessException and painting goes on.
                    if (context.global.ShutdownRequested_UnableToReconnect)
                    {
                        throw;
                    }

                    ExtCore_Util.ProcessException(context, exc);
                }
                finally
                {
                    PaintInProcess = false;
                }
            }

            // With HeaderOnly off, the stock group box drawing is used and none of the custom
            // header code below runs.
            if (HeaderOnly == false)
            {
                base.OnPaint(painteventargs);
                return;
            }

            // Draw the text for the groupbox
            objFormat = new StringFormat();
            objFormat.Trimming = StringTrimming.Character;
            objFormat.Alignment = StringAlignment.Near;

            if (RightToLeft == RightToLeft.Yes)
            {
                objFormat.FormatFlags = objFormat.FormatFlags | StringFormatFlags.DirectionRightToLeft;
            }

            // Measured within the client size using the same format, so the width matches the
            // drawn text and sets where the rule starts.
            objTextSize = painteventargs.Graphics.MeasureString(Text, Font, ClientRectangle.Size, objFormat);

            if (Enabled == true)
            {
                objTextBrush = new SolidBrush(ForeColor);
                painteventargs.Graphics.DrawString(Text, Font, objTextBrush, ClientRectangle, objFormat);
                objTextBrush.Dispose();
            }
            else
            {
                // When the box is disabled, the caption is drawn in the embossed disabled style
                // based on BackColor instead of ForeColor.
                ControlPaint.DrawStringDisabled(painteventargs.Graphics, Text, Font, BackColor, ClientRectangle, objFormat);
            }

            objLightPen = new Pen(ControlPaint.LightLight(BackColor), SystemInformation.BorderSize.Height);
            objDarkPen = new Pen(ControlPaint.Dark(BackColor), SystemInformation.BorderSize.Height);
            // The rule sits at half the font height. For a 13-pixel font, (int)(13 / 2.0F) gives 6
            // pixels below the top.
            objLineLeft = new Point(ClientRectangle.Left, ClientRectangle.Top + (int)(Font.Height / 2.0F));
            objLineRight = new Point(ClientRectangle.Right, ClientRectangle.Top + (int)(Font.Height / 2.0F));

            // Left to right, the rule runs from the end of the text to the right edge. Right to
            // left, it runs from the left edge to the start of the text.
            if (RightToLeft != RightToLeft.Yes)
            {
                objLineLeft.X += (int)objTextSize.Width;
            }
            else
            {
                objLineRight.X -= (int)objTextSize.Width;
            }
            // Flat gives one dark line. Every other style adds a light line below it, offset by
            // ceil(border height / 2); a border height of 1 gives an offset of 1, for an etched
            // look.
            switch (FlatStyle)
            {
                case FlatStyle.Flat:
                    painteventargs.Graphics.DrawLine(objDarkPen, objLineLeft, objLineRight);
                    break;
                default:
                    painteventargs.Graphics.DrawLine(objDarkPen, objLineLeft, objLineRight);
                    objLineLeft.Offset(0, (int)Math.Ceiling(SystemInformation.BorderSize.Height / 2.0F));
                    objLineRight.Offset(0, (int)Math.Ceiling(SystemInformation.BorderSize.Height / 2.0F));
                    painteventargs.Graphics.DrawLine(objLightPen, objLineLeft, objLineRight);
                    break;
            }

            objLightPen.Dispose();
            objDarkPen.Dispose();
            return;
        }


        /// <summary>
        /// Paints the whole control. It writes BackColor into the group back color and resets the
        /// text margin to 10, and both changes persist on the instance.
        /// </summary>
        public void OnPaint_XpThemed_RectangleOval(PaintEventArgs painteventargs)
        {
            const int RADIUS = 3;

            _GroupBackColor = BackColor;

            _leadingTextMargin = 10.0F;

            painteventargs.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            SolidBrush brushSolidFill;

            brushSolidFill = new SolidBrush(GroupBackColor);
            // Clears the full control area first, so nothing from a previous paint shows outside
            // the outline.
            painteventargs.Graphics.FillRectangle(brushSolidFill, new System.Drawing.Rectangle(0, 0, Width, Height));

            // Draw the text for the groupbox
            StringFormat objFormat;
            objFormat = new StringFormat();
            objFormat.Trimming = StringTrimming.Character;
            objFormat.Alignment = StringAlignment.Near;
            
            if (RightToLeft == RightToLeft.Yes)
            {
                objFormat.FormatFlags = objFormat.FormatFlags | StringFormatFlags.DirectionRightToLeft;
            }

            SizeF objSize;

            // Two measurements are taken: the width is bounded by the client size and uses the
            // format, while the height comes from an unbounded measure.
            objSize = painteventargs.Graphics.MeasureString(Text, Font, ClientRectangle.Size, objFormat);

            SizeF objTextSize;
            objTextSize = painteventargs.Graphics.MeasureString(Text, Font);

            int intTextWidth;
            int intTextHeight;

            intTextWidth = (int)objSize.Width;
            intTextHeight = (int)objTextSize.Height;

            Rectangle objTextRectangle;
            // The caption box starts at (8, 1) and is 2 pixels larger than the text each way, so
            // the text is not clipped.
            objTextRectangle = new Rectangle(8, 1, intTextWidth + 2, intTextHeight + 2);

            // The outline is inset 2 pixels from the left and 7 pixels from the top so that the
            // caption sits across the top edge. The text width is passed along with the corner
            // radius of 3.
            _roundBoxPath = ExtDesk_i_Draw_RoundedRectangle.CreateOpenTop(new Rectangle(2, 7, Width - 5, Height - 12)
                , RADIUS, intTextWidth);

            Pen pen_dash;
            pen_dash = new Pen(GroupBorderColor);
            pen_dash.DashStyle = GroupLineStyle;
            pen_dash.Width = GroupBorderWidth;

            if (GroupLineStyle == DashStyle.Custom)
            {
                pen_dash.DashPattern = DashPattern;
            }

            painteventargs.Graphics.DrawPath(pen_dash, _roundBoxPath);

            // The Solid fill type only redraws the outline with a solid pen of the border color
            // and fills nothing. The other fill types paint the gradient inside the outline after
            // it has been drawn.
            if (GroupFillType == ExtDesk_GroupBox_FillType.Solid)
            {
                Pen objStickyPen;
                objStickyPen = new Pen(new SolidBrush(GroupBorderColor));
                painteventargs.Graphics.DrawPath(objStickyPen, _roundBoxPath);
            }
            else
            {
                LinearGradientBrush objGradientRectangle;
                // The gradient covers the whole control rectangle, so the colors at the path's
                // edges depend on the control size, not the path size.
                objGradientRectangle = new LinearGradientBrush(new System.Drawing.Rectangle(0, 0, Width, Height)
                    , GradientFrom, GradientTo, GradientAngle);

                painteventargs.Graphics.FillPath(objGradientRectangle, _roundBoxPath);
            }

            // Draw the text on top of filled shape
            painteventargs.Graphics.DrawString(Text, Font, new SolidBrush(LabelColor), objTextRectangle);

            // Don't allow the minimum size to be smaller than what it takes to fit the text
            MinimumSize = new Size(Convert.ToInt32(_leadingTextMargin + objTextSize.Width + _cornerRadius * 3.0F), 0);
        }

        /// <summary>
        /// Works on ClipRectangle, the area being repainted, rather than the whole client area. If
        /// only part of the box is invalidated, the border and caption are placed relative to that
        /// part.
        /// </summary>
        public void OnPaint_XpThemed_RectangleOvalv2(PaintEventArgs painteventargs)
        {
            Size textSize;
            textSize = TextRenderer.MeasureText(Text, Font);

            Rectangle borderRectangle;
            borderRectangle = painteventargs.ClipRectangle;

            // shift rectangle and reduce size to draw the top border line 
            // at the vertical middle of the text
            borderRectangle.Y += textSize.Height / 2;
            // For text 16 pixels high, the border starts 8 pixels lower and is 8 pixels shorter,
            // so its top line runs through the middle of the caption.
            borderRectangle.Height -= textSize.Height / 2;

            // paint border around client area
            ControlPaint.DrawBorder(painteventargs.Graphics, borderRectangle, GroupBorderColor, ButtonBorderStyle.Solid);

            // create rectangle around the text with some margin to left and right
            Rectangle textRectangle;
            textRectangle = painteventargs.ClipRectangle;
            textRectangle.X += 6;
            textRectangle.Width = textSize.Width;
            textRectangle.Height = textSize.Height;

            // fill rectangle with control's back color so that border is hidden 
            // behind the text
            painteventargs.Graphics.FillRectangle(new SolidBrush(BackColor), textRectangle);

            // draw text
            painteventargs.Graphics.DrawString(Text, Font, new SolidBrush(ForeColor), textRectangle);
        }

        /// <summary>
        /// Builds a tab that holds the caption, raised above the body, and traces it clockwise as
        /// eight arcs. Pointf3 and pointf8 use negative sweeps to make the inward steps where the
        /// tab meets the body.
        /// </summary>
        public void OnPaint_XpThemed_Tabbed(PaintEventArgs painteventargs)
        {
            painteventargs.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            float leftMargin;
            float textY;
            float textX;

            // Draw the text for the groupbox
            SizeF textsize;
            textsize = painteventargs.Graphics.MeasureString(Text, Font);

            // The tab's left edge is the larger of the text margin and two corner radii. With the
            // defaults, 25 against 20 gives 25; after the rectangle-oval method sets the margin to
            // 10, the result is 20.
            if (_leadingTextMargin > _cornerRadius * 2.0F)
            {
                leftMargin = _leadingTextMargin;
            }
            else
            {
                leftMargin = _cornerRadius * 2.0F;
            }

            pointf1 = new PointF(leftMargin, Margin.Top);
            pointf2 = new PointF(pointf1.X + _cornerRadius + textsize.Width, Margin.Top);
            // The tab is as tall as the text plus one radius. The body's top edge (pointf4,
            // pointf7) is one more radius lower.
            pointf3 = new PointF(pointf1.X + _cornerRadius * 2.0F + textsize.Width, Margin.Top + _cornerRadius + textsize.Height);
            pointf4 = new PointF(this.Width - _cornerRadius - Margin.Right, Margin.Top + _cornerRadius * 2.0F + textsize.Height);
            pointf5 = new PointF(this.Width - _cornerRadius - Margin.Right, this.Height - _cornerRadius - Margin.Bottom);
            pointf6 = new PointF(Margin.Left, this.Height - _cornerRadius - Margin.Bottom);
            pointf7 = new PointF(Margin.Left, Margin.Top + _cornerRadius * 2.0F + textsize.Height);

            // Although it is called textY, this value is the X of pointf8, where the tab steps
            // back down into the body. It comes to 15 with the defaults and 10 when the margin is
            // 10.
            if (_leadingTextMargin > _cornerRadius * 2.0F)
            {
                textY = _leadingTextMargin - _cornerRadius;
            }
            else
            {
                textY = _cornerRadius;
            }
            pointf8 = new PointF(textY, Margin.Top + _cornerRadius + textsize.Height);

            _roundBoxPath = new System.Drawing.Drawing2D.GraphicsPath();
            _roundBoxPath.AddArc(GetRectangle(pointf1), 180.0F, 90.0F);
            _roundBoxPath.AddArc(GetRectangle(pointf2), 270.0F, 90.0F);
            _roundBoxPath.AddArc(GetRectangle(pointf3), 180.0F, -90.0F);
            _roundBoxPath.AddArc(GetRectangle(pointf4), 270.0F, 90.0F);
            _roundBoxPath.AddArc(GetRectangle(pointf5), 0.0F, 90.0F);
            _roundBoxPath.AddArc(GetRectangle(pointf6), 90.0F, 90.0F);
            _roundBoxPath.AddArc(GetRectangle(pointf7), 180.0F, 90.0F);
            _roundBoxPath.AddArc(GetRectangle(pointf8), 90.0F, -90.0F);
            // Joins the last arc to the first, so the path can be filled as well as stroked.
            _roundBoxPath.CloseFigure();

            Pen pen_dash;
            pen_dash = new Pen(GroupBorderColor);
            pen_dash.DashStyle = GroupLineStyle;
            pen_dash.Width = GroupBorderWidth;

            if (GroupLineStyle == DashStyle.Custom)
            {
                pen_dash.DashPattern = DashPattern;
            }

            painteventargs.Graphics.DrawPath(pen_dash, _roundBoxPath);

            // Here Solid fills the shape with the group back color. This paint is done after the
            // outline, so it is drawn over it.
            if (GroupFillType == ExtDesk_GroupBox_FillType.Solid)
            {
                painteventargs.Graphics.FillPath(new SolidBrush(GroupBackColor), _roundBoxPath);
            }
            else
            {
                System.Drawing.Drawing2D.LinearGradientBrush objGradientRectangle;
                objGradientRectangle = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Rectangle(0, 0, Width, Height)
                    , GradientFrom, GradientTo, GradientAngle);

                painteventargs.Graphics.FillPath(objGradientRectangle, _roundBoxPath);
            }

            // The caption starts one radius inside the tab: 35 with the default margin of 25, or
            // 30 when the margin is 20 or less.
            if (_leadingTextMargin > _cornerRadius * 2.0F)
            {
                textX = _leadingTextMargin + _cornerRadius;
            }
            else
            {
                textX = _cornerRadius * 2.0F + _cornerRadius;
            }

            // Draw the text on top of filled shape
            painteventargs.Graphics.DrawString(Text, Font, new SolidBrush(ForeColor), new PointF(textX, Margin.Top + _cornerRadius/2.0F));

            // Don't allow the minimum size to be smaller than what it takes to fit the text
            MinimumSize = new Size(Convert.ToInt32(_leadingTextMargin + textsize.Width + _cornerRadius * 3.0F), 0);
        }

        /// <summary>
        /// Each call replaces any earlier layout, and CloseLayout works on the one stored here.
        /// </summary>
        public ExtDesk_Layout OpenLayout()
        {
            layout = new ExtDesk_Layout(context, this);
            return layout;
        }

        /// <summary>
        /// Stacks the control directly below the previous one with no gap. With two 20-pixel
        /// controls after PositionVerticalOpen, the tops are 13 and 33 and the next position is 53.
        /// </summary>
        public void PositionVertical(Control control)
        {
            control.Top = NextChildVerticalPosition;
            NextChildVerticalPosition = NextChildVerticalPosition + control.Height;
            return;
        }

        public void PositionVertical_ComboBox(ExtDesk_ComboBox combobox)
        {
            combobox.Top = NextChildVerticalPosition;
            NextChildVerticalPosition = NextChildVerticalPosition + combobox.Height;

            if (! (combobox.ctlLabel == null))
            { 
                // Moves the attached label 3 pixels below the combo box top, so it lines up with
                // the text inside the box.
                combobox.ctlLabel.Top = combobox.Top + 3;
            }
            return;
        }

        public void PositionVertical_TextBox(ExtDesk_TextBox textbox)
        {
            textbox.Top = NextChildVerticalPosition;
            NextChildVerticalPosition = NextChildVerticalPosition + textbox.Height;

            if (!(textbox.ctlLabel == null))
            {
                textbox.ctlLabel.Top = textbox.Top + 3;
            }
            return;
        }

        public void PositionVerticalClose()
        {
            // Adds an 8-pixel bottom margin: with the next position at 53, the box becomes 61
            // pixels high.
            Height = NextChildVerticalPosition + 8;
            return;
        }

        public void PositionVerticalOpen()
        {
            // The first child starts 13 pixels down, below the group box caption.
            NextChildVerticalPosition = 13;
            return;
        }

        /// <summary>
        /// Adds a before-paint handler; several calls chain several handlers into the delegate.
        /// Only Dispose clears the activation flag.
        /// </summary>
        public void self(PaintEventHandler painteventhandler)
        {
            EventHandler_LoadBeforePaint += painteventhandler;

            if (HandlerActivated_LoadBeforePaint == false)
            {
                HandlerActivated_LoadBeforePaint = true;
            }
        }

        public void SetAlignmentRight()
        {
            SetAlignmentRight(Controls);
        }

        /// <summary>
        /// Walks the control tree and right-aligns decimal and integer boxes; an integer box's own
        /// children are not visited.
        /// </summary>
        public void SetAlignmentRight(Control.ControlCollection controlcollection)
        {
            foreach (Control controlChild in controlcollection)
            {
                if (controlChild is ExtDesk_DecimalBox)
                {
                    ((ExtDesk_DecimalBox)controlChild).TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                }
                if (controlChild is ExtDesk_IntegerBox)
                {
                    ((ExtDesk_IntegerBox)controlChild).TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                }
                else if (!(controlChild.Controls == null))
                {
                    SetAlignmentRight(controlChild.Controls);
                }
            }
            return;
        }

        public void SetFontBold()
        {
            Font = FontBold;
            return;
        }

        public void SetFontRegular()
        {
            Font = FontRegular;
            return;
        }

        public void SetReadOnly(bool flgReadOnly)
        {
            SetReadOnly(Controls, flgReadOnly);
            return;
        }

        /// <summary>
        /// Editable controls get ReadOnly, while check boxes and list boxes are enabled or disabled
        /// instead. The method goes into the children of any control that is not one of the listed
        /// types.
        /// </summary>
        public void SetReadOnly(Control.ControlCollection controlcollection, bool flgReadOnly)
        {
            foreach (Control controlChild in controlcollection)
            {
                if (controlChild is ExtDesk_TextBox)
                {
                    ((ExtDesk_TextBox)controlChild).ReadOnly = flgReadOnly;
                }
                else if (controlChild is ExtDesk_RichTextBox)
                {
                    ((ExtDesk_RichTextBox)controlChild).ReadOnly = flgReadOnly;
                }
                else if (controlChild is ExtDesk_DateTimePicker)
                {
                    ((ExtDesk_DateTimePicker)controlChild).ReadOnly = flgReadOnly;
                }
                else if (controlChild is ExtDesk_CheckBox)
                {
                    ExtDesk_CheckBox objCheckBox;
                    objCheckBox = (ExtDesk_CheckBox)controlChild;
                    if (flgReadOnly == true)
                    {
                        objCheckBox.Enabled = false;
                    }
                    else
                    {
                        objCheckBox.Enabled = true;
                    }
                }
                else if (controlChild is ExtDesk_ComboBox)
                {
                    ((ExtDesk_ComboBox)controlChild).ReadOnly = flgReadOnly;
                }
                else if (controlChild is ExtDesk_ListBox)
                {
                    ExtDesk_ListBox ctlListBox;
                    ctlListBox = (ExtDesk_ListBox)controlChild;
                    if (flgReadOnly == true)
                    {
                        ctlListBox.Enabled = false;
                    }
                    else
                    {
                        ctlListBox.Enabled = true;
                    }
                }
                else if (!(controlChild.Controls == null))
                {
                    SetReadOnly(controlChild.Controls, flgReadOnly);
                }
            }
            return;
        }

        /// <summary>
        /// Does nothing unless the Developer flag is on, so normal users get no context menu.
        /// </summary>
        public void SetupContextMenu()
        {
            if (context.global.Developer)
            {
                this.SetContextMenuStrip(CreateContextMenuStrip());
            }
            return;
        }

        /// <summary>
        /// Writes the caption and bounds to the console, each line prefixed with the given source
        /// label, for tracing layout.
        /// </summary>
        public void WriteConsole(string strSource)
        {
            Console.WriteLine(strSource + " - groupbox text = \"" + Text + "\"");
            Console.WriteLine(strSource + " - groupbox top = " + Top.ToString());
            Console.WriteLine(strSource + " - groupbox left = " + Left.ToString());
            Console.WriteLine(strSource + " - groupbox width = " + Width.ToString());
            Console.WriteLine(strSource + " - groupbox height = " + Height.ToString());
            return;
        }
    }
}
