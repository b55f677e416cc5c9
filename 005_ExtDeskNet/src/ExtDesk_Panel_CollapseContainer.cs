/*
 * Implements a panel with a header strip that can collapse its body and can be dragged and resized
 * on a pallette, hosting a single form panel inside PanelBody. Prepare must run first: it builds
 * PanelBody and a hidden white content hider below the header, recolours the button images and
 * wires the paint, size, font and mouse handlers. PlaceOnPallette then calls PrepareMovable, which
 * switches to the shadowed drawing path and grows the header by the shadow size. Mouse down, move
 * and up act as one gesture: down records a drag or edge-resize mode, move applies it or updates
 * hover and cursor, and up snaps, toggles the tool strip or collapse state, saves through the
 * pallette and clears the flags. The hit rectangles for the two header buttons are assigned while
 * the shadowed header is painted, and serialization writes header text, movability, open state,
 * tool strip state and open height, which deserialization reads back before hosting the one child
 * form.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Threading.Tasks;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;

namespace ExtDeskNet
{
    /// <summary>
    /// Collapsible header panel; the mouse gesture state below is shared between the MouseDown,
    /// MouseMove and MouseUp handlers.
    /// </summary>
    public class ExtDesk_Panel_CollapseContainer : ExtDesk_Panel
    {
        /// <summary>
        /// Assigned to Extension.SerializationName in the constructor; the element name constants
        /// that follow hold the same strings that SerializeProperties and DeserializeProperties
        /// pass as literals.
        /// </summary>
        public const string SerializationName = "Ext._TY013143";
        public const string SerializationName_HeaderText = "_QD122819";
        public const string SerializationName_IsMovable = "_QD122956";
        public const string SerializationName_IsPanelOpen = "_QD122824";
        public const string SerializationName_IsToolStripVisible = "_QD167887";
        public const string SerializationName_OpenHeight = "_QD122826";

        /// <summary>
        /// Lazily filled cache shared by every instance through the static
        /// Font_CollapsableContainer getter.
        /// </summary>
        private static Font? _Font_CollapsableContainer;

        /// <summary>
        /// Lazily filled bold variant, derived from the regular caption font on first access and
        /// then reused by all instances.
        /// </summary>
        private static Font? _Font_CollapsableContainerBold;

        /// <summary>
        /// Shadow images are loaded once per type and are only drawn by
        /// CollapseContainer_Paint_Shadow, either tiled along an edge or stretched into a corner
        /// square.
        /// </summary>
        private static Image ShadowDownRight = Properties.ExtDesk_Icons.tshadowdownright;
        private static Image ShadowDownLeft = Properties.ExtDesk_Icons.tshadowdownleft;
        private static Image ShadowDown = Properties.ExtDesk_Icons.tshadowdown;
        private static Image ShadowRight = Properties.ExtDesk_Icons.tshadowright;
        private static Image ShadowTopRight = Properties.ExtDesk_Icons.tshadowtopright;

        private string? _HeaderText;

        /// <summary>
        /// When true, CollapseContainer_Paint hands all drawing to CollapseContainer_Paint_Shadow;
        /// PrepareMovable turns it on.
        /// </summary>
        public bool ShowShadows { get; set; }

        /// <summary>
        /// The three resize flags are set by MouseDown from the edge zone pressed, drive MouseMove,
        /// and are cleared at the end of MouseUp; at most one is set per press.
        /// </summary>
        private bool IsResizingCorner { get; set; }
        private bool IsResizingBottom { get; set; }
        private bool IsResizingRight { get; set; }

        /// <summary>
        /// Reads the live state of the hosted form's tool strip through GetToolStripVisibility
        /// rather than a stored flag.
        /// </summary>
        public bool IsToolStripVisible
        {
            get
            {
                return GetToolStripVisibility();
            }
        }

        /// <summary>
        /// Read from the saved properties and applied to the hosted form in DeserializeChildren,
        /// only while the tool strip button is shown.
        /// </summary>
        public bool IsToolStripVisible_InitialState { get; set; }

        /// <summary>
        /// Created in the constructor and laid out in Prepare; the tool strip toggle in MouseUp
        /// throws unless it holds exactly one control.
        /// </summary>
        public ExtDesk_Panel PanelBody { get; set; }

        /// <summary>
        /// Dereferenced without a null check in MouseUp, the close handler and the snap methods;
        /// nothing in this class assigns it, so it must be set before a drag, resize or button
        /// click ends.
        /// </summary>
        public ExtDesk_Panel_Pallette? PanelPallette { get; set; }

        /// <summary>
        /// Set to the hosted form by DeserializeChildren and serialized by SerializeChildren.
        /// </summary>
        public ExtDesk_Panel? PanelProcessing { get; set; }

        public ExtDesk_Panel_Form? PanelFormHosted { get; set; }

        /// <summary>
        /// Colour the button images currently carry; ReplaceButtonColor remaps pixels of this
        /// colour to ColorHeaderText, after which this field is updated so the next remap starts
        /// from the new colour.
        /// </summary>
        private Color ColorHeaderTextButton { get; set; }

        public ExtDesk_Delegate_CollapseContainer? Delegate_Expanded { get; set; }

        public ExtDesk_Delegate_CollapseContainer? Delegate_Collapsed { get; set; }

        /// <summary>
        /// True only while a left press that began in the header strip, outside its right 25
        /// pixels, is held; it makes MouseMove drag the panel.
        /// </summary>
        private bool MouseDown { get; set; }

        /// <summary>
        /// Set by any drag step; on the following MouseUp it triggers snapping and blocks the
        /// collapse toggle, then is cleared.
        /// </summary>
        private bool JustMoved { get; set; }

        public bool IsMovable { get; set; }

        /// <summary>
        /// Press point in control coordinates; because the control moves with the cursor, the
        /// pointer stays at this offset and each move event yields the drag delta directly.
        /// </summary>
        private int OldX { get; set; }

        private int OldY { get; set; }

        /// <summary>
        /// Built on first use from the shared regular UI font and kept for the life of the process.
        /// </summary>
        public static Font Font_CollapsableContainer
        {
            get
            {
                if (_Font_CollapsableContainer == null)
                {
                    _Font_CollapsableContainer = ExtDesk_Font.SegoeUI_10pt_Regular;
                }
                return _Font_CollapsableContainer!;
            }
        }

        /// <summary>
        /// Created once from the regular caption font with the bold style; used by the unshadowed
        /// paint when BoldCaption is set.
        /// </summary>
        public static Font Font_CollapsableContainerBold
        {
            get
            {
                if (_Font_CollapsableContainerBold == null)
                {
                    _Font_CollapsableContainerBold = new Font(ExtDesk_Panel_CollapseContainer.Font_CollapsableContainer, FontStyle.Bold);
                }
                return _Font_CollapsableContainerBold!;
            }
        }

        /// <summary>
        /// Button images are assigned in Prepare and recoloured in place by ReplaceButtonColor; the
        /// "0" images show the open or visible state and the "1" images the closed or hidden state.
        /// </summary>
        private Image imgArrowUpButton0 { get; set; }
        private Image imgArrowUpButton1 { get; set; }
        private Image imgMenu3BarButton0 { get; set; }
        private Image imgMenu3BarButton1 { get; set; }

        /// <summary>
        /// True while the pointer is over a header button; it lightens the header gradient and,
        /// with the hand cursor, is switched off again when the pointer leaves both buttons.
        /// </summary>
        private bool _MouseOver { get; set; }

        /// <summary>
        /// White panel shown instead of PanelBody when the container is collapsed while docked with
        /// Fill, since a filled control cannot shrink to its header.
        /// </summary>
        private ExtDesk_Panel? _ContentHider { get; set; }

        /// <summary>
        /// Height restored on expand; it is captured when collapsing an undocked panel and when
        /// serializing an open panel, so it follows the user's last resize.
        /// </summary>
        public int OpenHeight { get; set; }

        /// <summary>
        /// Setting the caption repaints the control at once so the header shows the new text.
        /// </summary>
        public string HeaderText
        {
            get
            {
                return _HeaderText!;
            }
            set
            {
                _HeaderText = value;
                Refresh();
            }
        }

        /// <summary>
        /// When false, MouseDown and MouseUp return at once, so the panel can be neither dragged,
        /// resized nor toggled by the mouse.
        /// </summary>
        public bool IsCollapsable
        {
            get
            {
                return _Collapsable;
            }
            set
            {
                _Collapsable = value;
                Refresh();
            }
        }

        /// <summary>
        /// Closing through this setter forces IsCollapsable on so the user can reopen the panel;
        /// SetContentPanel then applies the height or visibility change and fires the expand or
        /// collapse delegate.
        /// </summary>
        public bool IsPanelOpen
        {
            get
            {
                return _IsPanelOpen;
            }
            set
            {
                _IsPanelOpen = value;
                if (!_IsPanelOpen)
                {
                    IsCollapsable = true;
                }
                SetContentPanel();
            }
        }

        public bool BoldCaption { get; set; } = true;

        /// <summary>
        /// Controls whether the tool strip button is drawn and hit-tested; DeserializeChildren
        /// turns it off when the hosted form has no tool strip.
        /// </summary>
        public bool ShowToolStripVisibilityControl { get; set; } = true;

        /// <summary>
        /// Hit rectangles in control coordinates tested by MouseMove and MouseUp; within this class
        /// they are assigned during CollapseContainer_Paint_Shadow, so they match the last shadowed
        /// paint.
        /// </summary>
        public Rectangle RectangleCollapse { get; set; }
        public Rectangle RectangleToolStripVisibility { get; set; }

        /// <summary>
        /// Width of the shadow bands on the right and bottom edges; PrepareMovable adds it to the
        /// header height and the shadowed paint subtracts it from the drawn face.
        /// </summary>
        private int ShadowSize { get; set; } = 5;

        /// <summary>
        /// Inset from the top and left at which the shadow bands begin, so the shadow appears
        /// offset from the panel's corner.
        /// </summary>
        private int ShadowMargin { get; set; } = 2;

        private Color ColorHeaderText { get; set; } = SystemColors.ControlText;

        /// <summary>
        /// Colour of the one-pixel bottom border that the unshadowed paint draws when the control
        /// is not docked with Fill.
        /// </summary>
        private Color _BorderColor { get; set; } = Color.FromArgb(101, 147, 207);

        private Color _NormalLightColor { get; set; } = Color.FromArgb(227, 239, 255);

        private Color _NormalDarkColor { get; set; } = Color.FromArgb(214, 232, 255);

        private Color _RollOverLightColor { get; set; } = Color.White;

        private Color _RollOverDarkColor { get; set; } = Color.FromArgb(227, 239, 255);

        /// <summary>
        /// Header strip height in pixels: 20 by default, recomputed as font size plus 11 on a font
        /// change, and raised by ShadowSize in PrepareMovable; the collapsed height and the minimum
        /// height both use it.
        /// </summary>
        public int _HeaderHeight { get; set; } = 20;

        private bool _Collapsable = true;

        private bool _IsPanelOpen = true;

        /// <summary>
        /// Only creates PanelBody; it is not added to the control tree until Prepare runs.
        /// </summary>
        public ExtDesk_Panel_CollapseContainer(ExtCore_Context context)
            : base(context)
        {
            this.PanelBody = new ExtDesk_Panel(context);
            Extension.SerializationName = SerializationName;
            return;
        }

        /// <summary>
        /// Recomputes the header height from the new font; the size is truncated, so 9.75 pt gives
        /// 9 + 11 = 20 pixels. A collapsed panel is resized to the new header height so it keeps
        /// showing only the header.
        /// </summary>
        private void CollapseContainer_FontChanged(object sender, EventArgs eventargs)
        {
            var ctl = (Control)sender;
            _HeaderHeight = (int)ctl.Font.Size + 11;
            if (!_IsPanelOpen)
            {
                this.Height = _HeaderHeight;
            }
            this.PerformLayout();
        }

        private void CollapseContainer_MouseClick(object? sender, MouseEventArgs mouseeventargs)
        {
        }

        /// <summary>
        /// Decides the gesture for a left press: the header strip (Y 1 to 20) starts a drag unless
        /// the press is within 25 pixels of the right edge where the buttons sit, and a press
        /// within 6 pixels of the right or bottom edge starts a resize, corner taking priority.
        /// </summary>
        private void CollapseContainer_MouseDown(object? sender, MouseEventArgs mouseeventargs)
        {
            if (!IsMovable)
            {
                return;
            }
            if (!IsCollapsable)
            {
                return;
            }
            // Raises the panel above its siblings so it is not drawn under them while moved or
            // resized.
            this.BringToFront();
            if (mouseeventargs.Button == MouseButtons.Left)
            {
                if (mouseeventargs.Y > 0 & mouseeventargs.Y < 21)
                {
                    MouseDown = true;
                    OldX = mouseeventargs.X;
                    OldY = mouseeventargs.Y;
                }
                // Example: with Width 200, a press at X 190 and Y 10 lands on the buttons, so the
                // drag flag set just above is cleared and MouseUp can treat the release as a
                // button click.
                if (mouseeventargs.Y > 0 & mouseeventargs.Y < 21 && mouseeventargs.X > this.Width - 25)
                {
                    MouseDown = false;
                }
                // These edge tests are independent of the header test, so a press at X 197 on a
                // 200-wide panel both cancels the drag and starts a right-edge resize.
                if (mouseeventargs.X > this.Width - 6 && mouseeventargs.Y > this.Height - 6)
                {
                    IsResizingCorner = true;
                }
                else if (mouseeventargs.X > this.Width - 6)
                {
                    IsResizingRight = true;
                }
                else if (mouseeventargs.Y > this.Height - 6)
                {
                    IsResizingBottom = true;
                }
            }
            return;
        }

        /// <summary>
        /// Clears the hover highlight when the pointer leaves; a panel that is not collapsable
        /// never sets it.
        /// </summary>
        private void CollapseContainer_MouseLeave(object? sender, EventArgs eventargs)
        {
            if (_Collapsable)
            {
                _MouseOver = false;
                Refresh();
            }
            return;
        }

        /// <summary>
        /// Applies an active resize or drag, otherwise sets the resize cursor and tracks hover over
        /// the header buttons; reallyMouseOver records whether the pointer is over something
        /// interactive during this event.
        /// </summary>
        private void CollapseContainer_MouseMove(object? sender, MouseEventArgs mouseeventargs)
        {
            Rectangle resizeRect;
            bool reallyMouseOver = false;
            // Mouse coordinates are relative to the control, so the pointer position is the new
            // width and height; a collapsed panel only changes width, and sizes are clamped to 25
            // pixels wide and the header height.
            if (IsResizingCorner)
            {
                this.Width = mouseeventargs.X;
                if (_IsPanelOpen)
                {
                    this.Height = mouseeventargs.Y;
                }
                if (this.Height < _HeaderHeight)
                {
                    this.Height = _HeaderHeight;
                }
                if (this.Width < 25)
                {
                    this.Width = 25;
                }
                // Returning skips the hover and drag handling below for the whole resize.
                return;
            }
            if (IsResizingBottom)
            {
                if (_IsPanelOpen)
                {
                    this.Height = mouseeventargs.Y;
                }
                if (this.Height < _HeaderHeight)
                {
                    this.Height = _HeaderHeight;
                }
                return;
            }
            if (IsResizingRight)
            {
                this.Width = mouseeventargs.X;
                if (this.Width < 25)
                {
                    this.Width = 25;
                }
                return;
            }
            // Cursor feedback for the resize zones; the 16-pixel square starting 6 pixels inside
            // the bottom-right corner extends past the bounds, so in effect the last 6 by 6 pixels
            // show the diagonal cursor. Collapsed panels offer only the horizontal cursor.
            if (IsMovable)
            {
                if (_IsPanelOpen)
                {
                    resizeRect = new Rectangle(this.Width - 6, this.Height - 6, 16, 16);
                    if (resizeRect.Contains(mouseeventargs.X, mouseeventargs.Y))
                    {
                        this.Cursor = Cursors.SizeNWSE;
                        reallyMouseOver = true;
                    }
                    else if (mouseeventargs.X > this.Width - 6)
                    {
                        this.Cursor = Cursors.SizeWE;
                        reallyMouseOver = true;
                    }
                    else if (mouseeventargs.Y > this.Height - 6)
                    {
                        this.Cursor = Cursors.SizeNS;
                        reallyMouseOver = true;
                    }
                    else if (mouseeventargs.Y >= 21)
                    {
                        this.Cursor = Cursors.Arrow;
                    }
                }
                else if (mouseeventargs.X > this.Width - 6)
                {
                    this.Cursor = Cursors.SizeWE;
                    reallyMouseOver = true;
                }
                else if (mouseeventargs.Y >= 21)
                {
                    this.Cursor = Cursors.Arrow;
                }
            }
            // Moves the panel by the pointer's offset from the press point: at Location (100, 50)
            // with OldX 30 and OldY 8, a move to (40, 8) gives (110, 50).
            if (IsMovable && MouseDown)
            {
                this.Location = new Point(this.Location.X + mouseeventargs.X - OldX, this.Location.Y + mouseeventargs.Y - OldY);
                JustMoved = true;
                return;
            }
            if (_Collapsable)
            {
                // Only the transition into the button repaints; while already hovering, _MouseOver
                // stays true but reallyMouseOver is not set here.
                if (RectangleCollapse.Contains(mouseeventargs.X, mouseeventargs.Y) && !_MouseOver)
                {
                    _MouseOver = true;
                    this.Cursor = Cursors.Hand;
                    this.Refresh();
                    reallyMouseOver = true;
                }
            }
            // The tool strip button is live only while the panel is open, matching the shadowed
            // paint, which draws that icon only when open.
            if (ShowToolStripVisibilityControl && _IsPanelOpen)
            {
                if (RectangleToolStripVisibility.Contains(mouseeventargs.X, mouseeventargs.Y) && !_MouseOver)
                {
                    _MouseOver = true;
                    this.Cursor = Cursors.Hand;
                    this.Refresh();
                    reallyMouseOver = true;
                }
            }
            // Resets the highlight and cursor once the pointer is over neither button nor a resize
            // edge.
            if (!reallyMouseOver && _MouseOver)
            {
                _MouseOver = false;
                this.Cursor = Cursors.Default;
                this.Refresh();
            }
        }

        /// <summary>
        /// Finishes the gesture in a fixed order: snap and save after a drag or resize, then handle
        /// a tool strip button click, then a collapse button click, and finally clear the gesture
        /// flags for the next press.
        /// </summary>
        private void CollapseContainer_MouseUp(object? sender, MouseEventArgs mouseeventargs)
        {
            if (!IsCollapsable)
            {
                return;
            }
            if (mouseeventargs.Button == MouseButtons.Left)
            {
                MouseDown = false;
                // Groups as (IsMovable && JustMoved) || any resize flag, so every finished resize
                // is snapped even on a panel that is not movable.
                if (IsMovable && JustMoved || (IsResizingCorner || IsResizingBottom || IsResizingRight))
                {
                    var intLogicalX = this.LogicalLocation.X!;
                    var intLogicalY = this.LogicalLocation.Y!;
                    // Negative logical coordinates from dragging past the top or left are clamped
                    // to zero before the pallette picks the snapped position.
                    if (intLogicalX <= 0)
                    {
                        intLogicalX = 0;
                    }
                    if (intLogicalY <= 0)
                    {
                        intLogicalY = 0;
                    }
                    // The pallette snaps position and size to its layout, then its save callback,
                    // if any, stores the new arrangement.
                    this.LogicalLocation = PanelPallette!.GetSnapLocation(intLogicalX, intLogicalY);
                    this.Size = PanelPallette.GetSnapSize(this.Size);
                    if (PanelPallette.EventHandler_SaveCached != null)
                    {
                        PanelPallette.EventHandler_SaveCached(PanelPallette);
                    }
                }
                if (ShowToolStripVisibilityControl && _IsPanelOpen)
                {
                    if (RectangleToolStripVisibility.Contains(mouseeventargs.X, mouseeventargs.Y))
                    {
                        // The button toggles the tool strip of exactly one hosted form; any other
                        // number of body controls raises an exception.
                        if (PanelBody.Controls.Count != 1)
                        {
                            throw new ExtCore_Exception((string?)null);
                        }
                        var ctl = PanelBody.Controls[0];
                        if (ctl is ExtDesk_Panel_Form)
                        {
                            var panelForm = (ExtDesk_Panel_Form)ctl;
                            // Flips the hosted form's tool strip, then invalidates only the button
                            // area so its icon is redrawn, and saves the pallette.
                            if (panelForm.ToolStrip!.Visible)
                            {
                                panelForm.SetToolStripVisibility(false);
                            }
                            else
                            {
                                panelForm.SetToolStripVisibility(true);
                            }
                            Invalidate(RectangleToolStripVisibility);
                            if (PanelPallette!.EventHandler_SaveCached != null)
                            {
                                PanelPallette.EventHandler_SaveCached(PanelPallette);
                            }
                            return;
                        }
                    }
                }
                // A press that moved or resized the panel is not treated as a click on the
                // collapse button.
                if (_Collapsable && !JustMoved)
                {
                    if (!IsResizingCorner && !IsResizingBottom && !IsResizingRight)
                    {
                        if (RectangleCollapse.Contains(mouseeventargs.X, mouseeventargs.Y))
                        {
                            // Flips the backing field directly rather than through IsPanelOpen;
                            // SetContentPanel then resizes or swaps the body and fires the
                            // delegates.
                            if (!_IsPanelOpen)
                            {
                                _IsPanelOpen = true;
                            }
                            else
                            {
                                _IsPanelOpen = false;
                            }
                            SetContentPanel();
                            if (PanelPallette!.EventHandler_SaveCached != null)
                            {
                                PanelPallette.EventHandler_SaveCached(PanelPallette);
                            }
                        }
                    }
                }
            }
            // Clears the gesture flags so the next press starts fresh.
            JustMoved = false;
            IsResizingCorner = false;
            IsResizingBottom = false;
            IsResizingRight = false;
            return;
        }

       /// <summary>
       /// Unshadowed painting: face, header gradient, buttons, header rule, caption and bottom
       /// border, in that order so later items draw over earlier ones. Zero-sized controls are
       /// skipped, and shadowed panels use CollapseContainer_Paint_Shadow instead.
       /// </summary>
       private void CollapseContainer_Paint(object? sender, PaintEventArgs painteventargs)
        {
            if (this.Height <= 0)
            {
                return;
            }
            if (this.Width <= 0)
            {
                return;
            }
            if (ShowShadows)
            {
                CollapseContainer_Paint_Shadow(painteventargs);
                return;
            }
            using (var sol = new SolidBrush(this.BackColor))
            {
                painteventargs.Graphics.FillRectangle(sol, 0, 0, this.Bounds.Width, this.Bounds.Height);
            }
            // The white fill covers the whole face, painting over the back colour filled just
            // above.
            painteventargs.Graphics.FillRectangle(Brushes.White, 0, 0, this.Bounds.Width, this.Bounds.Height);
            var colorBorderTop = ProfessionalColors.ToolStripGradientEnd;
            var colorBorderBottom = ProfessionalColors.ToolStripGradientBegin;
            var colorBorderMiddle = ProfessionalColors.ToolStripGradientMiddle;
            // On hover the gradient stops shift one step lighter: middle takes the bottom colour
            // and bottom becomes white.
            if (_MouseOver)
            {
                colorBorderMiddle = colorBorderBottom;
                colorBorderBottom = Color.White;
            }
            var gradRect = new Rectangle(0, 0, this.Bounds.Width, _HeaderHeight);
            using (var blendBrush = new LinearGradientBrush(gradRect, Color.White, Color.White, LinearGradientMode.Horizontal))
            {
                // The first two stops share position 0, so the gradient effectively runs from
                // colorBorderBottom at the left to colorBorderMiddle at the right across the
                // header.
                var colorBlends = new ColorBlend(3);
                blendBrush.WrapMode = WrapMode.TileFlipX;
                blendBrush.SetSigmaBellShape(0f);
                colorBlends.Positions[0] = 0f;
                colorBlends.Colors[0] = colorBorderMiddle;
                colorBlends.Positions[1] = 0f;
                colorBlends.Colors[1] = colorBorderBottom;
                colorBlends.Positions[2] = 1f;
                colorBlends.Colors[2] = colorBorderMiddle;
                blendBrush.InterpolationColors = colorBlends;
                painteventargs.Graphics.CompositingQuality = CompositingQuality.HighQuality;
                painteventargs.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                painteventargs.Graphics.CompositingMode = CompositingMode.SourceOver;
                painteventargs.Graphics.FillRectangle(blendBrush, gradRect);
            }
            if (_Collapsable)
            {
                // Centres the 15-pixel-wide button column vertically: with a 20-pixel header and a
                // 15-pixel image, 10 - 7 = 3. The arrow points up when open and down when
                // collapsed.
                var inty = (_HeaderHeight / 2) - (this.imgArrowUpButton1!.Height / 2);
                if (_IsPanelOpen)
                {
                    painteventargs.Graphics.DrawImage(this.imgArrowUpButton0, this.Bounds.Width - 17, inty);
                }
                else
                {
                    painteventargs.Graphics.DrawImage(this.imgArrowUpButton1, this.Bounds.Width - 17, inty);
                }
            }
            if (ShowToolStripVisibilityControl)
            {
                // The tool strip icon sits 20 pixels left of the collapse arrow and reuses the
                // arrow image height for centring.
                var intx = this.Bounds.Width - 37;
                var inty = (_HeaderHeight / 2) - (imgArrowUpButton1.Height / 2);
                if (IsToolStripVisible)
                {
                    painteventargs.Graphics.DrawImage(this.imgMenu3BarButton0, intx, inty);
                }
                else
                {
                    painteventargs.Graphics.DrawImage(this.imgMenu3BarButton1, intx, inty);
                }
            }
            using (var penTopLine = new Pen(colorBorderTop))
            {
                // Rule along the bottom of the header strip, separating it from the body.
                painteventargs.Graphics.DrawLine(penTopLine, 0, _HeaderHeight - 1, this.Bounds.Width, _HeaderHeight - 1);
            }
            Font fontCaption;
            if (BoldCaption)
            {
                fontCaption = ExtDesk_Panel_CollapseContainer.Font_CollapsableContainerBold;
            }
            else
            {
                fontCaption = ExtDesk_Panel_CollapseContainer.Font_CollapsableContainer;
            }
            var sf = new StringFormat();
            var sb = new SolidBrush(ColorHeaderText);
            sf.FormatFlags = StringFormatFlags.NoWrap;
            sf.Trimming = StringTrimming.EllipsisCharacter;
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Center;
            // The caption starts 5 pixels in, is limited to the width before the buttons, stays on
            // one line and is cut with an ellipsis when too long.
            var textRect = new Rectangle(5, 0, this.Bounds.Width - 18, _HeaderHeight);
            var roundedRect = new GraphicsPath();
            try
            {
                painteventargs.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                // Any exception from text drawing is swallowed, and the finally block still
                // releases the brush, path and format.
                painteventargs.Graphics.DrawString(_HeaderText, fontCaption, sb, textRect, sf);
            }
            catch (Exception ex)
            {
            }
            finally
            {
                sb.Dispose();
                roundedRect.Dispose();
                sf.Dispose();
            }
            // A bottom border is drawn only when not docked with Fill, where the panel's bottom
            // edge is visible.
            if (this.Dock != DockStyle.Fill)
            {
                using (var penBottom = new Pen(_BorderColor))
                {
                    painteventargs.Graphics.DrawLine(penBottom, 0, this.Bounds.Height - 1, this.Bounds.Width, this.Bounds.Height - 1);
                }
            }
            return;
        }

        /// <summary>
        /// Shadowed painting used by movable panels: clear to transparent, tile shadow strips along
        /// the bottom and right edges, place the corner images, then paint the white face and
        /// header within the area left of and above the shadow, and record the button hit
        /// rectangles.
        /// </summary>
        public void CollapseContainer_Paint_Shadow(PaintEventArgs painteventargs)
        {
            var G = painteventargs.Graphics;
            using (var sol = new SolidBrush(Color.Transparent))
            {
                G.FillRectangle(sol, 0, 0, this.Bounds.Width, this.Bounds.Height);
            }
            // The texture origins are shifted to the edge where each strip starts so the tile
            // lines up with the strip rather than the control origin.
            var texturebrushDown = new TextureBrush(ExtDesk_Panel_CollapseContainer.ShadowRight, WrapMode.Tile);
            var texturebrushRight = new TextureBrush(ExtDesk_Panel_CollapseContainer.ShadowDown, WrapMode.Tile);
            texturebrushRight.TranslateTransform(0, this.Height - ShadowSize);
            texturebrushDown.TranslateTransform(this.Width - ShadowSize, 0);
            Rectangle rectSouth;
            Rectangle rectEast;
            // With Width 200, Height 100, size 5 and margin 2: the south strip is (7, 95, 188, 5)
            // and the east strip (195, 7, 5, 88), leaving the corners for the images below.
            rectSouth = new Rectangle(ShadowSize + ShadowMargin, this.Height - ShadowSize, this.Width - ((ShadowSize * 2) + ShadowMargin), ShadowSize);
            rectEast = new Rectangle(this.Width - ShadowSize, ShadowSize + ShadowMargin, ShadowSize, this.Height - ((ShadowSize * 2) + ShadowMargin));
            G.FillRectangle(texturebrushRight, rectSouth);
            G.FillRectangle(texturebrushDown, rectEast);
            G.DrawImage(ExtDesk_Panel_CollapseContainer.ShadowTopRight, new Rectangle(this.Width - ShadowSize, ShadowMargin, ShadowSize, ShadowSize));
            G.DrawImage(ExtDesk_Panel_CollapseContainer.ShadowDownRight, new Rectangle(this.Width - ShadowSize, this.Height - ShadowSize, ShadowSize, ShadowSize));
            G.DrawImage(ExtDesk_Panel_CollapseContainer.ShadowDownLeft, new Rectangle(ShadowMargin, this.Height - ShadowSize, ShadowSize, ShadowSize));
            var rectFull = new Rectangle(1, 1, this.Width - (ShadowSize + 2), this.Height - (ShadowSize + 2));
            var penRedLine = new Pen(Color.Red);
            G.DrawRectangle(penRedLine, rectFull);
            // The face stops ShadowSize pixels short of the right and bottom edges so the shadow
            // bands stay visible.
            painteventargs.Graphics.FillRectangle(Brushes.White, 0, 0, this.Bounds.Width - ShadowSize, this.Bounds.Height - ShadowSize - 1);
            var colorBorderTop = ProfessionalColors.ToolStripGradientEnd;
            var colorBorderBottom = ProfessionalColors.ToolStripGradientBegin;
            var colorBorderMiddle = ProfessionalColors.ToolStripGradientMiddle;
            if (_MouseOver)
            {
                colorBorderMiddle = colorBorderBottom;
                colorBorderBottom = Color.White;
            }
            // PrepareMovable added ShadowSize to the header height, so subtracting it here draws
            // the base header, e.g. 25 - 5 = 20 pixels.
            var gradRect = new Rectangle(0, 0, this.Bounds.Width - ShadowSize - 1, _HeaderHeight - ShadowSize);
            var blendBrush = new LinearGradientBrush(gradRect, Color.White, Color.White, LinearGradientMode.Horizontal);
            var colorBlends = new ColorBlend(3);
            blendBrush.WrapMode = WrapMode.TileFlipX;
            blendBrush.SetSigmaBellShape(0f);
            colorBlends.Positions[0] = 0f;
            colorBlends.Colors[0] = colorBorderMiddle;
            colorBlends.Positions[1] = 0f;
            colorBlends.Colors[1] = colorBorderBottom;
            colorBlends.Positions[2] = 1f;
            colorBlends.Colors[2] = colorBorderMiddle;
            blendBrush.InterpolationColors = colorBlends;
            painteventargs.Graphics.CompositingQuality = CompositingQuality.HighQuality;
            painteventargs.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            painteventargs.Graphics.CompositingMode = CompositingMode.SourceOver;
            painteventargs.Graphics.FillRectangle(blendBrush, gradRect);
            if (_Collapsable)
            {
                // Computes the collapse button rectangle used by MouseMove and MouseUp: with Width
                // 200, header 25 and a 15-pixel image, inty = 12 - 7 = 5 and the rectangle is
                // (178, 2, 15, 15).
                int inty = _HeaderHeight / 2 - imgArrowUpButton1.Height / 2;
                RectangleCollapse = new Rectangle(this.Bounds.Width - 17 - ShadowSize, inty - 3, 15, 15);
                if (_IsPanelOpen)
                {
                    painteventargs.Graphics.DrawImage(imgArrowUpButton0, RectangleCollapse.Left, RectangleCollapse.Top);
                }
                else
                {
                    painteventargs.Graphics.DrawImage(imgArrowUpButton1, RectangleCollapse.Left, RectangleCollapse.Top);
                }
            }
            if (ShowToolStripVisibilityControl)
            {
                // The tool strip rectangle is updated on every paint, even while collapsed, but
                // the icon is drawn only when open; the mouse handlers also check the open state.
                int intx = this.Bounds.Width - 37 - ShadowSize;
                int inty = _HeaderHeight / 2 - imgArrowUpButton1.Height / 2;
                ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + $" - intx = {intx}, inty - 3 = {inty - 3}");
                RectangleToolStripVisibility = new Rectangle(intx, inty - 3, 15, 15);
                if (_IsPanelOpen)
                {
                    if (IsToolStripVisible)
                    {
                        painteventargs.Graphics.DrawImage(imgMenu3BarButton0, RectangleToolStripVisibility.Left, RectangleToolStripVisibility.Top);
                    }
                    else
                    {
                        painteventargs.Graphics.DrawImage(imgMenu3BarButton1, RectangleToolStripVisibility.Left, RectangleToolStripVisibility.Top);
                    }
                }
            }
            // Rule under the header at its base height, ending at the shadow.
            painteventargs.Graphics.DrawLine(new Pen(colorBorderTop), 0, _HeaderHeight - ShadowSize, this.Bounds.Width - ShadowSize - 1, _HeaderHeight - ShadowSize);
            ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - base.Font.Size = " + this.Font.Size);
            Font fontCaption;
            if (BoldCaption)
            {
                // Unlike the unshadowed path, the caption font here is derived on each paint from
                // the control's font, one point larger.
                fontCaption = new Font(this.Font.FontFamily, this.Font.Size + 1, FontStyle.Bold);
            }
            else
            {
                fontCaption = new Font(this.Font.FontFamily, this.Font.Size + 1, this.Font.Style);
            }
            var sf = new StringFormat();
            var sb = new SolidBrush(ColorHeaderText);
            sf.FormatFlags = StringFormatFlags.NoWrap;
            sf.Trimming = StringTrimming.EllipsisCharacter;
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Center;
            // Caption area matches the base header height so the text centres above the rule.
            var textRect = new Rectangle(5, 0, this.Bounds.Width - 18, _HeaderHeight - ShadowSize);
            var roundedRect = new GraphicsPath();
            try
            {
                painteventargs.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                painteventargs.Graphics.DrawString(_HeaderText, fontCaption, sb, textRect, sf);
            }
            catch (Exception ex)
            {
            }
            roundedRect.Dispose();
            roundedRect = null;
            sf.Dispose();
            sf = null;
            texturebrushRight.Dispose();
            texturebrushDown.Dispose();
            texturebrushRight = null;
            texturebrushDown = null;
            return;
        }

        /// <summary>
        /// Enforces the minimum size of the header height by 25 pixels on every resize, then
        /// repaints.
        /// </summary>
        private void CollapseContainer_SizeChanged(object? sender, EventArgs eventargs)
        {
            if (this.Height < _HeaderHeight)
            {
                this.Height = _HeaderHeight;
            }
            if (this.Width < 25)
            {
                this.Width = 25;
            }
            Refresh();
            return;
        }

        /// <summary>
        /// The content hider covers the body area, so entering it resets any resize or hand cursor
        /// left by the container's own mouse handlers.
        /// </summary>
        private void ContentHider_MouseEnter(object sender, EventArgs eventargs)
        {
            this.Cursor = Cursors.Default;
            return;
        }

        /// <summary>
        /// Movable panels get Rename and Close items; the numbers passed are indexes into the image
        /// list in the order the icons are added.
        /// </summary>
        public override ExtDesk_ContextMenuStrip CreateContextMenuStrip()
        {
            var ctxMenu = base.CreateContextMenuStrip();
            var imageList = new ImageList();
            imageList.Images.Add(ExtDesk_Icon.save16);
            imageList.Images.Add(ExtDesk_Icon.delete_x16);
            imageList.Images.Add(ExtDesk_Icon.folder_open16);
            imageList.Images.Add(ExtDesk_Icon.spell_check16);
            if (IsMovable)
            {
                ctxMenu.ImageList = imageList;
                ctxMenu.CreateMenuItem(3, "Rename...", null, OnClick_Rename);
                ctxMenu.CreateDivider();
                ctxMenu.CreateMenuItem(1, "Close...", null, OnClick_ClosePanel);
            }
            return ctxMenu;
        }

        /// <summary>
        /// Hosts one form read from the first child element: the CLASS attribute gives the
        /// serialization name to instantiate, the form is marked as on the dashboard, prepared,
        /// deserialized into PanelBody, sized to fill it and anchored to all sides.
        /// </summary>
        public override async Task<int> DeserializeChildren(ExtDesk_Panel panelContainer, ExtCore_XmlElement xmlelementControls)
        {
            var xmlelementControl = ((ExtCore_XmlElement)xmlelementControls!.ChildNodes[0]!);
            var className = xmlelementControl.GetAttributeString("CLASS");
            var panelform = (ExtDesk_Panel_Form)globalDesk!.GetInstanceBySerializationName(className);
            if (panelform is ExtDesk_Panel_List)
            {
                var panellist = (ExtDesk_Panel_List)panelform;
                panellist.DashboardHosting = true;
            }
            panelform.ResidesOnDashboard = true;
            panelform.PanelCollapseContainer = this;
            if (context.global.Delegate_SetDeserializedData != null)
            {
                context.global.Delegate_SetDeserializedData.Invoke(panelform);
            }
            panelform.DeserializeBefore(xmlelementControl);
            // Browser panels are prepared asynchronously; every other form uses the synchronous
            // Prepare.
            if (panelform is ExtDesk_WebBrowserPanel)
            {
                await panelform.PrepareAsync();
            }
            else
            {
                panelform.Prepare();
            }
            await panelform.Deserialize(this.PanelBody, xmlelementControl);
            panelform.Location = new Point(0, 0);
            panelform.Size = this.PanelBody.Size;
            // A form without a tool strip hides the tool strip button; otherwise the saved initial
            // visibility is applied.
            if (!panelform.ShowToolStrip)
            {
                ShowToolStripVisibilityControl = false;
            }
            if (ShowToolStripVisibilityControl)
            {
                if (IsToolStripVisible_InitialState)
                {
                    panelform.SetToolStripVisibility(true);
                }
                else
                {
                    panelform.SetToolStripVisibility(false);
                }
            }
            panelform.AnchorAllSides();
            panelform.PanelContainer = this.PanelBody;
            this.PanelBody.Controls.Add(panelform);
            // Recorded both as the panel to serialize and as the hosted form.
            this.PanelProcessing = panelform;
            this.PanelFormHosted = panelform;
            return 0;
        }

        /// <summary>
        /// Reads the saved properties using element names equal to the SerializationName_
        /// constants, with defaults for elements not present; the saved open height defaults to the
        /// current height.
        /// </summary>
        public override void DeserializeProperties(ExtDesk_Panel panelContainer, ExtCore_XmlElement xmlelementProperties)
        {
            this.HeaderText = xmlelementProperties.GetChildString("_QD122819", "<headertext>");
            this.IsMovable = xmlelementProperties.GetChildBool("_QD122956", true);
            // The IsPanelOpen setter runs SetContentPanel, and with it the expand or collapse
            // delegate, before OpenHeight is read, so the height is applied again below from the
            // value just loaded.
            this.IsPanelOpen = xmlelementProperties.GetChildBool("_QD122824", true);
            this.IsToolStripVisible_InitialState = xmlelementProperties.GetChildBool("_QD167887", false);
            this.OpenHeight = xmlelementProperties.GetChildInteger("_QD122826", this.Height);
            if (IsPanelOpen)
            {
                this.Height = OpenHeight;
            }
            else
            {
                this.Height = _HeaderHeight;
            }
            return;
        }

        /// <summary>
        /// True only when PanelBody holds exactly one form panel whose tool strip exists and is
        /// visible; every other case reports hidden.
        /// </summary>
        public bool GetToolStripVisibility()
        {
            if (PanelBody.Controls.Count != 1)
            {
                return false;
            }
            var ctl = PanelBody.Controls[0];
            if (!(ctl is ExtDesk_Panel_Form))
            {
                return false;
            }
            var panelForm = (ExtDesk_Panel_Form)ctl;
            if (panelForm.ToolStrip == null)
            {
                return false;
            }
            if (panelForm.ToolStrip.Visible)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets a new header text colour and recolours the arrow images from the previous button
        /// colour to it, then records the new colour for the next change.
        /// </summary>
        public void Handler_SystemColorsChanged(object? objSender, EventArgs eventargs)
        {
            this.ColorHeaderText = ProfessionalColors.ButtonPressedBorder;
            imgArrowUpButton0 = ReplaceButtonColor(imgArrowUpButton0, ColorHeaderTextButton);
            imgArrowUpButton1 = ReplaceButtonColor(imgArrowUpButton1, ColorHeaderTextButton);
            ColorHeaderTextButton = ColorHeaderText;
            return;
        }

        /// <summary>
        /// Removes the panel from its pallette, deregisters the body panel and detaches from the
        /// parent.
        /// </summary>
        private void OnClick_ClosePanel(object? sender, EventArgs eventargs)
        {
            this.PanelPallette!.Controls.Remove(this);
            PanelBody.Deregister();
            this.Parent = null;
            return;
        }

        /// <summary>
        /// Shows a modal dialog prefilled with the current title; Cancel leaves the title
        /// unchanged, otherwise the entry with trailing spaces trimmed becomes the title, and the
        /// dialog's resources are freed either way.
        /// </summary>
        private void OnClick_Rename(object? sender, EventArgs eventargs)
        {
            var dlg = new ExtDesk_Compact_GetString(context, (ExtDesk_Form)this.FindForm());
            dlg.Prepare();
            dlg.ctlStringName.ctlLabel.Text = "New Title: ";
            dlg.ctlStringName.Text = this.HeaderText;
            dlg.LaunchAsModalDialog();
            try
            {
                if (dlg.DialogResult == DialogResult.Cancel)
                {
                    return;
                }
                this.HeaderText = dlg.ctlStringName.Text.TrimEnd();
            }
            finally
            {
                dlg.FreeResources();
            }
            this.Invalidate();
            return;
        }

        private void OnClick_Settings_Restore(object? sender, EventArgs eventargs)
        {
            return;
        }

        private void OnClick_Settings_Save(object? sender, EventArgs eventargs)
        {
            return;
        }

        public void OnEnter_Close_Rename_Delete(object? sender, EventArgs evArgs)
        {
            return;
        }

        public ExtDesk_Layout OpenPanelMainLayout()
        {
            var layout = this.PanelBody.OpenLayout();
            return layout;
        }

        /// <summary>
        /// Does nothing when the desk has no default pallette.
        /// </summary>
        public void PlaceOnDefaultPallette()
        {
            if (this.globalDesk!.DefaultPallette == null)
            {
                return;
            }
            PlaceOnPallette((ExtDesk_Panel_Pallette)globalDesk.DefaultPallette);
            return;
        }

        /// <summary>
        /// Switches to movable shadowed mode first, then takes a new position from the pallette,
        /// snaps the size and adds the panel on top.
        /// </summary>
        public void PlaceOnPallette(ExtDesk_Panel_Pallette panelpallette)
        {
            PrepareMovable();
            PanelContainer = panelpallette.PanelMain;
            LogicalLocation = panelpallette.GetNewLocation();
            Size = panelpallette.GetSnapSize(this.Size);
            panelpallette.AddToPallette(this);
            BringToFront();
            return;
        }

        /// <summary>
        /// Same as the pallette overload above but uses the given logical position without asking
        /// the pallette for one.
        /// </summary>
        public void PlaceOnPallette(ExtDesk_Panel_Pallette panelpallette, int intx, int inty)
        {
            PrepareMovable();
            PanelContainer = panelpallette.PanelMain;
            var location = new Point(intx, inty);
            LogicalLocation = location;
            Size = panelpallette.GetSnapSize(this.Size);
            panelpallette.AddToPallette(this);
            BringToFront();
            return;
        }

        /// <summary>
        /// Must run before the panel is painted, since painting draws the images assigned here, and
        /// before PrepareMovable, which resizes the content hider created here.
        /// </summary>
        public void Prepare()
        {
            this.ShowContextMenu = true;
            // Double-buffered user painting that redraws on resize, so the header gradient and
            // buttons repaint without flicker.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.imgMenu3BarButton0 = ExtDesk_Icon.menu3bar_15x15;
            this.imgMenu3BarButton1 = ExtDesk_Icon.menu3bar_15x15;
            this.imgArrowUpButton0 = ExtDesk_Icon.uparrow_15x15;
            this.imgArrowUpButton1 = ExtDesk_Icon.downarrow_15x15;
            // Pixels of this colour in the icons are remapped to the header text colour, after
            // which the button colour is set to the text colour so later remaps start from it.
            ColorHeaderTextButton = Color.Lime;
            this.imgMenu3BarButton0 = ReplaceButtonColor(this.imgMenu3BarButton0, ColorHeaderTextButton);
            this.imgMenu3BarButton1 = ReplaceButtonColor(this.imgMenu3BarButton1, ColorHeaderTextButton);
            this.imgArrowUpButton0 = ReplaceButtonColor(this.imgArrowUpButton0, ColorHeaderTextButton);
            this.imgArrowUpButton1 = ReplaceButtonColor(this.imgArrowUpButton1, ColorHeaderTextButton);
            this.RegisterSystemColorsChanged(this.Handler_SystemColorsChanged);
            this.ColorHeaderTextButton = this.ColorHeaderText;
            this.RegisterFontChanged(this.CollapseContainer_FontChanged);
            this.RegisterPaint(this.CollapseContainer_Paint);
            this.RegisterSizeChanged(this.CollapseContainer_SizeChanged);
            this.RegisterMouseMove(this.CollapseContainer_MouseMove);
            this.RegisterMouseLeave(this.CollapseContainer_MouseLeave);
            this.RegisterMouseDown(this.CollapseContainer_MouseDown);
            this.RegisterMouseUp(this.CollapseContainer_MouseUp);
            this.RegisterMouseClick(this.CollapseContainer_MouseClick);
            this.BackColor = SystemColors.Control;
            // The caption defaults to the control's Name until a header text is set or loaded.
            _HeaderText = this.Name.ToString();
            this.Top = 20;
            // The content hider and PanelBody both sit under a 20-pixel header, fill the rest of
            // the height and follow all four edges; the hider starts hidden and behind the body.
            _ContentHider = new ExtDesk_Panel(context);
            _ContentHider.RegisterMouseEnter(this.ContentHider_MouseEnter);
            _ContentHider.Visible = false;
            _ContentHider.Top = 20;
            _ContentHider.Height = this.Height - 20;
            _ContentHider.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _ContentHider.BackColor = Color.White;
            this.Controls.Add(_ContentHider);
            _ContentHider.SendToBack();
            this.PanelBody.Top = 20;
            this.PanelBody.Height = this.Height - 20;
            this.PanelBody.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.PanelBody.BackColor = Color.White;
            this.PanelBody.Visible = true;
            this.Controls.Add(this.PanelBody);
            this.PanelBody.BringToFront();
            return;
        }

        /// <summary>
        /// Turns on movable shadowed mode with a transparent background so the shadow edges show
        /// what lies behind. Each call adds ShadowSize to the header height, and the body and hider
        /// shrink by the shadow: a 200 by 300 panel gets a 195 by 275 body.
        /// </summary>
        public void PrepareMovable()
        {
            this.BackColor = Color.Transparent;
            this.IsMovable = true;
            this.ShowShadows = true;
            this._HeaderHeight += this.ShadowSize;
            this.PanelBody.Height = this.Height - 20 - this.ShadowSize;
            this.PanelBody.Width = this.Width - this.ShadowSize;
            this._ContentHider!.Height = this.Height - 20 - this.ShadowSize;
            this._ContentHider.Width = this.Width - this.ShadowSize;
        }

        /// <summary>
        /// Draws the image onto itself through a one-entry colour remap, changing every pixel of
        /// OldColor to ColorHeaderText, and returns the same image object.
        /// </summary>
        public Image ReplaceButtonColor(Image imgWork, Color OldColor)
        {
            using (var G = Graphics.FromImage(imgWork))
            {
                var map = new ColorMap();
                map.OldColor = OldColor;
                map.NewColor = ColorHeaderText;
                var map2 = new ColorMap[1] { map };
                using (var attr = new ImageAttributes())
                {
                    attr.SetRemapTable(map2);
                    var rectWork = new Rectangle(0, 0, imgWork.Width, imgWork.Height);
                    G.DrawImage(imgWork, rectWork, 0, 0, rectWork.Width, rectWork.Height, GraphicsUnit.Pixel, attr);
                    return imgWork;
                }
            }
        }

        /// <summary>
        /// Writes only the hosted form, so PanelProcessing must have been set, as
        /// DeserializeChildren does.
        /// </summary>
        public override void SerializeChildren(ExtCore_XmlTextWriter xmlwriter)
        {
            this.PanelProcessing!.Serialize(xmlwriter);
            return;
        }

        /// <summary>
        /// The tool strip state is written only when its button is shown; the reader then falls
        /// back to false.
        /// </summary>
        public override void SerializeProperties(ExtCore_XmlTextWriter xmlwriter)
        {
            base.SerializeProperties(xmlwriter);
            xmlwriter.WriteElementString("_QD122819", this.HeaderText);
            xmlwriter.WriteElementBool("_QD122956", this.IsMovable);
            xmlwriter.WriteElementBool("_QD122824", this.IsPanelOpen);
            if (ShowToolStripVisibilityControl)
            {
                xmlwriter.WriteElementBool("_QD167887", IsToolStripVisible);
            }
            // An open panel records its current height so a resize made by the user is saved; a
            // collapsed panel keeps the height captured when it closed.
            if (IsPanelOpen)
            {
                OpenHeight = this.Height;
            }
            xmlwriter.WriteElementInteger("_QD122826", OpenHeight);
            return;
        }

        /// <summary>
        /// Applies the open state. Docked with Fill, it swaps which of PanelBody and the content
        /// hider is visible; otherwise it resizes, e.g. closing at height 300 stores 300 and
        /// shrinks to the header, and reopening restores 300. Then it fires the matching delegate
        /// and repaints.
        /// </summary>
        private void SetContentPanel()
        {
            if (_IsPanelOpen)
            {
                if (this.Dock == DockStyle.Fill)
                {
                    this._ContentHider!.Visible = false;
                    this.PanelBody.Visible = true;
                    this.PanelBody.BringToFront();
                }
                else
                {
                    this.Height = OpenHeight;
                }
            }
            else if (this.Dock == DockStyle.Fill)
            {
                this.PanelBody.Visible = false;
                this._ContentHider!.Visible = true;
                this._ContentHider.BringToFront();
            }
            else
            {
                OpenHeight = this.Height;
                this.Height = _HeaderHeight;
            }
            if (_IsPanelOpen)
            {
                if (Delegate_Expanded != null)
                {
                    Delegate_Expanded(this);
                }
            }
            else if (Delegate_Collapsed != null)
            {
                Delegate_Collapsed(this);
            }
            this.Refresh();
            return;
        }

        /// <summary>
        /// Snaps the physical Location through the pallette, unlike MouseUp, which snaps the
        /// logical location.
        /// </summary>
        public void SnapLocation()
        {
            this.Location = this.PanelPallette!.GetSnapLocation(this.Location);
        }

        /// <summary>
        /// Rounds the current size to the pallette's snap size.
        /// </summary>
        public void SnapSize()
        {
            this.Size = this.PanelPallette!.GetSnapSize(this.Size);
        }
    }
}
