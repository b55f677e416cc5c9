using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// Navigation pane: a caption, the related control of the selected button, a splitter, the
    /// displayed buttons and an overflow strip with the other buttons as icons. A collapse button
    /// narrows the bar; while it is collapsed a click on the caption shows the selected related
    /// control in CollapsibleScreenForm.
    /// </summary>
    public class ExtDesk_NavigateBar : ExtDesk_UserControl
    {
        /// <summary>Set by an application to leave out the optional navigation buttons.</summary>
        public static bool DisableNavigationButtons { get; set; }

        public ExtDesk_NavigateBarButtonCollection NavigateBarButtons { get; private set; }
        public ExtDesk_NavigateBarColorTable NavigateBarColorTable { get; set; } = new ExtDesk_NavigateBarColorTable();
        public ExtDesk_NavigateBarButton SelectedButton { get; private set; }

        public Panel CaptionPanel { get; private set; }
        public Label CaptionLabel { get; private set; }
        public Button CollapseButton { get; private set; }
        public Panel RelatedControlContainer { get; private set; }
        public Splitter nvbSplitter { get; private set; }
        public Panel ButtonPanel { get; private set; }
        public Panel OverFlowPanel { get; private set; }
        public Form CollapsibleScreenForm { get; private set; }

        public bool IsShowCollapsibleScreen { get; set; }
        public bool IsShowCollapseButton { get { return CollapseButton.Visible; } set { CollapseButton.Visible = value; } }
        public bool IsCollapsed { get; private set; }
        public int CollapsedScreenWidth { get; set; } = 225;
        public int CollapsedWidth { get; set; } = 32;
        public int ButtonHeight { get; set; } = 32;

        private int intExpandedWidth;
        private int intDisplayedButtonCount = -1;

        public event ExtDesk_Nav_OnButtonSelectedEventHandler OnNavigateBarButtonSelected;
        public event ExtDesk_Nav_OnButtonSelectingEventHandler OnNavigateBarButtonSelecting;
        public event ExtDesk_Nav_OnCollapseModeChangedEventHandler OnNavigateBarCollapseModeChanged;

        /// <summary>
        /// How many buttons stand in the button area; the rest show as icons in the overflow strip.
        /// A negative count shows every button.
        /// </summary>
        public int DisplayedButtonCount
        {
            get { return intDisplayedButtonCount; }
            set { intDisplayedButtonCount = value; ArrangeButtons(); }
        }

        public int NavigateBarDisplayedButtonCount
        {
            get { return DisplayedButtonCount; }
            set { DisplayedButtonCount = value; }
        }

        public ExtDesk_NavigateBar(ExtCore_Context context) : base(context)
        {
            NavigateBarButtons = new ExtDesk_NavigateBarButtonCollection(this);

            RelatedControlContainer = new Panel { Dock = DockStyle.Fill, BackColor = Color.White };
            nvbSplitter = new Splitter { Dock = DockStyle.Bottom, Height = 4, Visible = false };
            ButtonPanel = new Panel { Dock = DockStyle.Bottom, Height = 0 };
            OverFlowPanel = new Panel { Dock = DockStyle.Bottom, Height = 32, Visible = false, BackColor = NavigateBarColorTable.ButtonNormalBegin };
            CaptionPanel = new Panel { Dock = DockStyle.Top, Height = 26, BackColor = NavigateBarColorTable.CaptionBegin };
            CaptionLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, ForeColor = Color.White, Font = new Font("Arial", 10f, FontStyle.Bold) };
            CollapseButton = new Button { Dock = DockStyle.Right, Width = 24, Text = "«", FlatStyle = FlatStyle.Flat, ForeColor = Color.White, Visible = false };
            CollapseButton.FlatAppearance.BorderSize = 0;
            CollapseButton.Click += (sender, eventargs) => SetCollapsed(!IsCollapsed);
            CaptionLabel.Click += OnClickCaption;
            CaptionPanel.Controls.Add(CaptionLabel);
            CaptionPanel.Controls.Add(CollapseButton);

            Controls.Add(RelatedControlContainer);
            Controls.Add(nvbSplitter);
            Controls.Add(ButtonPanel);
            Controls.Add(OverFlowPanel);
            Controls.Add(CaptionPanel);

            CollapsibleScreenForm = new Form
            {
                FormBorderStyle = FormBorderStyle.None,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.Manual,
                Visible = false
            };
            CollapsibleScreenForm.Deactivate += (sender, eventargs) => HideCollapseScreen();
        }

        public ExtDesk_NavigateBarButton AddMenuButton(string strCaption)
        {
            return AddMenuButton(strCaption, false);
        }

        public ExtDesk_NavigateBarButton AddMenuButton(string strCaption, bool flgSelectable)
        {
            ExtDesk_NavigateBarButton button = new ExtDesk_NavigateBarButton(context, strCaption);
            NavigateBarButtons.Add(button);
            return button;
        }

        public void SelectButton(ExtDesk_NavigateBarButton button)
        {
            if (button == null || !button.Enabled)
            {
                return;
            }
            ExtDesk_NavigateBarButtonCancelEventArgs canceleventargs = new ExtDesk_NavigateBarButtonCancelEventArgs(button);
            OnNavigateBarButtonSelecting?.Invoke(canceleventargs);
            if (canceleventargs.Cancel)
            {
                return;
            }
            foreach (ExtDesk_NavigateBarButton other in NavigateBarButtons)
            {
                other.SetSelectedState(other == button);
            }
            SelectedButton = button;
            CaptionLabel.Text = button.IsShowCollapseScreenCaption || button.IsShowCaption ? button.Caption : "";
            RelatedControlContainer.Controls.Clear();
            if (button.RelatedControl != null && !IsCollapsed)
            {
                button.RelatedControl.Dock = DockStyle.Fill;
                RelatedControlContainer.Controls.Add(button.RelatedControl);
            }
            OnNavigateBarButtonSelected?.Invoke(new ExtDesk_NavigateBarButtonEventArgs(button));
        }

        public void SetCollapsed(bool flgCollapsed)
        {
            if (flgCollapsed == IsCollapsed)
            {
                return;
            }
            IsCollapsed = flgCollapsed;
            if (IsCollapsed)
            {
                intExpandedWidth = Width;
                Width = CollapsedWidth;
                CaptionLabel.Text = "";
                RelatedControlContainer.Controls.Clear();
                CollapseButton.Text = "»";
            }
            else
            {
                HideCollapseScreen();
                Width = intExpandedWidth;
                CollapseButton.Text = "«";
                SelectButton(SelectedButton);
            }
            OnNavigateBarCollapseModeChanged?.Invoke(IsCollapsed);
        }

        private void OnClickCaption(object sender, EventArgs eventargs)
        {
            if (IsCollapsed && IsShowCollapsibleScreen && SelectedButton != null && SelectedButton.RelatedControl != null)
            {
                ShowCollapseScreen();
            }
        }

        public void ShowCollapseScreen()
        {
            Control related = SelectedButton.RelatedControl;
            related.Dock = DockStyle.Fill;
            CollapsibleScreenForm.Controls.Clear();
            CollapsibleScreenForm.Controls.Add(related);
            Point point = PointToScreen(new Point(Width, CaptionPanel.Height));
            CollapsibleScreenForm.Bounds = new Rectangle(point, new Size(CollapsedScreenWidth, Math.Max(Height - CaptionPanel.Height, 100)));
            CollapsibleScreenForm.Show(FindForm());
        }

        public void HideCollapseScreen()
        {
            if (CollapsibleScreenForm.Visible)
            {
                CollapsibleScreenForm.Hide();
                CollapsibleScreenForm.Controls.Clear();
            }
        }

        /// <summary>
        /// Puts the displayed buttons in the button area, the others in the overflow strip, and
        /// selects a button when none is.
        /// </summary>
        public void ArrangeButtons()
        {
            ButtonPanel.Controls.Clear();
            OverFlowPanel.Controls.Clear();
            int intShown = 0;
            List<ExtDesk_NavigateBarButton> listDisplayed = new List<ExtDesk_NavigateBarButton>();
            foreach (ExtDesk_NavigateBarButton button in NavigateBarButtons)
            {
                if (!button.IsDisplayed || !button.Visible && button.Parent != null)
                {
                    continue;
                }
                if (intDisplayedButtonCount < 0 || intShown < intDisplayedButtonCount)
                {
                    listDisplayed.Add(button);
                    intShown++;
                }
                else
                {
                    PictureBox icon = new PictureBox { Image = button.Image, Size = new Size(28, 28), SizeMode = PictureBoxSizeMode.CenterImage, Dock = DockStyle.Left, Cursor = Cursors.Hand };
                    icon.Click += (sender, eventargs) => SelectButton(button);
                    OverFlowPanel.Controls.Add(icon);
                }
            }
            for (int i = listDisplayed.Count - 1; i >= 0; i--)
            {
                listDisplayed[i].Dock = DockStyle.Top;
                listDisplayed[i].Height = ButtonHeight;
                ButtonPanel.Controls.Add(listDisplayed[i]);
            }
            ButtonPanel.Height = listDisplayed.Count * ButtonHeight;
            nvbSplitter.Visible = listDisplayed.Count > 0 || OverFlowPanel.Controls.Count > 0;
            if (OverFlowPanel.Controls.Count > 0)
            {
                OverFlowPanel.Visible = true;
            }
            if (SelectedButton == null)
            {
                foreach (ExtDesk_NavigateBarButton button in NavigateBarButtons)
                {
                    if (button.IsSelected)
                    {
                        SelectButton(button);
                        break;
                    }
                }
                if (SelectedButton == null && NavigateBarButtons.Count > 0)
                {
                    SelectButton(NavigateBarButtons[0]);
                }
            }
        }

        protected override void OnPaintBackground(PaintEventArgs painteventargs)
        {
            base.OnPaintBackground(painteventargs);
            Rectangle rect = ClientRectangle;
            rect.Width--;
            rect.Height--;
            painteventargs.Graphics.DrawRectangle(new Pen(NavigateBarColorTable.BorderColor), rect);
        }
    }

    /// <summary>
    /// The buttons of an ExtDesk_NavigateBar; adding or removing one rearranges the bar.
    /// </summary>
    public class ExtDesk_NavigateBarButtonCollection : List<ExtDesk_NavigateBarButton>
    {
        private ExtDesk_NavigateBar navigatebar;

        public event ExtDesk_Nav_OnButtonAddedRemovedEventHandler OnButtonAdded;
        public event ExtDesk_Nav_OnButtonAddedRemovedEventHandler OnButtonRemoved;

        public ExtDesk_NavigateBarButtonCollection(ExtDesk_NavigateBar navigatebar)
        {
            this.navigatebar = navigatebar;
        }

        public new void Add(ExtDesk_NavigateBarButton button)
        {
            base.Add(button);
            button.NavigateBar = navigatebar;
            OnButtonAdded?.Invoke(new ExtDesk_NavigateBarButtonEventArgs(button));
            navigatebar.ArrangeButtons();
        }

        public new bool Remove(ExtDesk_NavigateBarButton button)
        {
            bool flgRemoved = base.Remove(button);
            if (flgRemoved)
            {
                OnButtonRemoved?.Invoke(new ExtDesk_NavigateBarButtonEventArgs(button));
                navigatebar.ArrangeButtons();
            }
            return flgRemoved;
        }
    }

    /// <summary>
    /// One button of an ExtDesk_NavigateBar: a caption and image; selecting it shows its
    /// RelatedControl in the bar.
    /// </summary>
    public class ExtDesk_NavigateBarButton : ExtDesk_UserControl
    {
        public ExtDesk_NavigateBar NavigateBar { get; set; }
        public Control RelatedControl { get; set; }
        public string Caption { get { return Text; } set { Text = value; Invalidate(); } }
        public string CaptionDescription { get; set; }
        public Image Image { get; set; }
        public bool IsSelected { get; set; }
        public bool IsDisplayed { get; set; } = true;
        public bool IsShowCaption { get; set; } = true;
        public bool IsShowCaptionDescription { get; set; }
        public bool IsShowCaptionImage { get; set; } = true;
        public bool IsShowCollapseScreenCaption { get; set; } = true;

        private ExtDesk_Nav_PaintType painttype = ExtDesk_Nav_PaintType.Normal;

        public ExtDesk_NavigateBarButton(ExtCore_Context context, string strCaption) : base(context)
        {
            Text = strCaption;
            Height = 32;
            Cursor = Cursors.Hand;
            DoubleBuffered = true;
            Font = new Font("Arial", 9f, FontStyle.Bold);
        }

        public void SetSelectedState(bool flgSelected)
        {
            IsSelected = flgSelected;
            Invalidate();
        }

        protected override void OnMouseEnter(EventArgs eventargs)
        {
            painttype = ExtDesk_Nav_PaintType.MouseOver;
            Invalidate();
            base.OnMouseEnter(eventargs);
        }

        protected override void OnMouseLeave(EventArgs eventargs)
        {
            painttype = ExtDesk_Nav_PaintType.Normal;
            Invalidate();
            base.OnMouseLeave(eventargs);
        }

        protected override void OnMouseClick(MouseEventArgs mouseeventargs)
        {
            if (NavigateBar != null)
            {
                NavigateBar.SelectButton(this);
            }
            base.OnMouseClick(mouseeventargs);
        }

        protected override void OnPaint(PaintEventArgs painteventargs)
        {
            ExtDesk_NavigateBarColorTable colortable = NavigateBar != null ? NavigateBar.NavigateBarColorTable : new ExtDesk_NavigateBarColorTable();
            Color colorBegin = IsSelected ? colortable.ButtonSelectedBegin : painttype == ExtDesk_Nav_PaintType.MouseOver ? colortable.ButtonMouseOverBegin : colortable.ButtonNormalBegin;
            Color colorEnd = IsSelected ? colortable.ButtonSelectedEnd : painttype == ExtDesk_Nav_PaintType.MouseOver ? colortable.ButtonMouseOverEnd : colortable.ButtonNormalEnd;
            ExtDesk_NavigateBarHelper.PaintGradientControl(this, painteventargs.Graphics, colorBegin, colorEnd, colortable.PaintAngle);
            int x = 6;
            if (IsShowCaptionImage && Image != null)
            {
                painteventargs.Graphics.DrawImage(Image, x, (Height - Image.Height) / 2, Image.Width, Image.Height);
                x += Image.Width + 6;
            }
            if (IsShowCaption)
            {
                TextRenderer.DrawText(painteventargs.Graphics, Text, Font, new Rectangle(x, 0, Width - x, Height), Enabled ? colortable.TextColor : SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
            painteventargs.Graphics.DrawLine(new Pen(colortable.BorderColor), 0, 0, Width, 0);
        }
    }

    /// <summary>
    /// The colours an ExtDesk_NavigateBar paints with.
    /// </summary>
    public class ExtDesk_NavigateBarColorTable
    {
        public Color BorderColor { get; set; } = Color.FromArgb(101, 147, 207);
        public Color CaptionBegin { get; set; } = Color.FromArgb(89, 135, 214);
        public Color ButtonNormalBegin { get; set; } = Color.FromArgb(227, 239, 255);
        public Color ButtonNormalEnd { get; set; } = Color.FromArgb(175, 210, 255);
        public Color ButtonMouseOverBegin { get; set; } = Color.FromArgb(255, 255, 220);
        public Color ButtonMouseOverEnd { get; set; } = Color.FromArgb(247, 192, 91);
        public Color ButtonSelectedBegin { get; set; } = Color.FromArgb(251, 230, 148);
        public Color ButtonSelectedEnd { get; set; } = Color.FromArgb(238, 149, 21);
        public Color TextColor { get; set; } = Color.FromArgb(21, 66, 139);
        public float PaintAngle { get; set; } = 90f;
    }

    /// <summary>
    /// Event data naming the navigate bar button involved.
    /// </summary>
    public class ExtDesk_NavigateBarButtonEventArgs : EventArgs
    {
        public ExtDesk_NavigateBarButton NavigateBarButton { get; private set; }

        public ExtDesk_NavigateBarButtonEventArgs(ExtDesk_NavigateBarButton navigatebarbutton)
        {
            NavigateBarButton = navigatebarbutton;
        }
    }

    /// <summary>
    /// Event data of a selection a handler may cancel.
    /// </summary>
    public class ExtDesk_NavigateBarButtonCancelEventArgs : System.ComponentModel.CancelEventArgs
    {
        public ExtDesk_NavigateBarButton NavigateBarButton { get; private set; }

        public ExtDesk_NavigateBarButtonCancelEventArgs(ExtDesk_NavigateBarButton navigatebarbutton)
        {
            NavigateBarButton = navigatebarbutton;
        }
    }

    /// <summary>
    /// Painting helpers of the navigate bar.
    /// </summary>
    public static class ExtDesk_NavigateBarHelper
    {
        /// <summary>
        /// Fills the control's client area with a linear gradient from colorBegin to colorEnd at
        /// the given angle.
        /// </summary>
        public static void PaintGradientControl(Control control, Graphics graphics, Color colorBegin, Color colorEnd, float fltAngle)
        {
            Rectangle rect = control.ClientRectangle;
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, colorBegin, colorEnd, fltAngle))
            {
                graphics.FillRectangle(brush, rect);
            }
        }
    }
}
