/*
 * Implements a vertical side tab that draws its own icon, and when selected also draws vertical
 * text and grows taller. Hovering over or clicking a page selects it and clears the selection on
 * its siblings. It then stacks every sibling downward from the parent's top-left corner and
 * redraws each one. Selection lives in each page's IsSelected flag and is coordinated through the
 * parent's Controls collection.
 */
using System;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ExtDeskNet
{
    public class ExtDesk_Ctl_SideTabPage : ExtDesk_UserControl
    {
        private string m_image { get; set; } = default;

        private bool m_selected { get; set; } = false;

        private string m_text { get; set; } = default;

        //Constructor
        public ExtDesk_Ctl_SideTabPage(ExtCore.ExtCore_Context context)
            : base(context)
        {
            // base.Tag holds the extension object. The public Tag property hides it, so caller
            // tags are stored in Extension.Tag, and this assignment must run before Tag or
            // Extension is used.
            base.Tag = new ExtDesk_Control_Extension(context, this);

            InitializeComponent();

            this.RegisterMouseEnter(OnMouseEnter);
            ((Control)this).RegisterClick(OnMouseEnter);
            this.RegisterMouseHover(OnMouseHover);
            this.RegisterMouseLeave(OnMouseLeave);
        }
        public ExtDesk_Ctl_SideTabPage(ExtCore.ExtCore_Context context, 
            string strImage, string strText) : this(context)
        {
            m_image = strImage;
            m_text = strText;
        }
        #region Properties
        public ExtDesk_Control_Extension Extension
        {
            get { return (ExtDesk_Control_Extension)base.Tag; }
        }
        public new object Tag
        {
            get { return Extension.Tag; }
            set { Extension.Tag = value; }
        }
        public bool IsSelected 
        { 
            get { return m_selected; } 
            set { m_selected = value; } 
        }
        #endregion Properties

        protected override void Dispose(bool disposing)
        {
            if (this.IsDisposed)
                return;

            base.Dispose(disposing);
        }
        /// <summary>
        /// Draws through CreateGraphics rather than paint arguments, and also sets Height: 120 when
        /// selected, 21 otherwise. Stacking in OnMouseEnter relies on that height change.
        /// </summary>
        public void DrawSideStrips()
        {
            Graphics g = this.CreateGraphics();
            g.Clear(this.BackColor); 

            //Create a new bitmap object from the icon drawing
            var bmp = new Bitmap(ExtDraw.ExtDraw_Resource.GetStream("tree16.bmp"));
            // Fuchsia pixels in the bitmap become transparent, so the background shows through the
            // icon.
            bmp.MakeTransparent(Color.Fuchsia);
            //Draw the strip text
            
            if(IsSelected)
            {
                g.DrawString(m_text,
                    new Font("Arial", 8),
                    SystemBrushes.ControlDarkDark,
                    5, 25, new StringFormat(StringFormatFlags.DirectionVertical));
                this.Height = 120;
            }
            else
            {
                this.Height = 21;
            }
            //Draw the header's icon bitmap object
            g.DrawImage(bmp, 5, 3);
            //Draw the frame border
            ControlPaint.DrawBorder3D(g, 0, 0, this.Width, this.Height,
                 Border3DStyle.Flat);
        }
        private void InitializeComponent()
        {
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Name = "SideTabPage";
            this.Size = new Size(25, 120);
        }

        #region Event Handling

        #region MouseEnter
        /// <summary>
        /// Example with three pages where the second is entered: the first sits at y 2 with height
        /// 21, the second at y 22 with height 120, and the third at y 141. Each step subtracts 1 so
        /// adjacent borders overlap.
        /// </summary>
        public void OnMouseEnter(object sender, EventArgs eventargs)
        {
            this.IsSelected = true;

            Point pos = new Point(2, 2);
            ExtDesk_Ctl_SideTabPage page;
            // Every child of Parent is cast to this type, so a parent holding any other control
            // throws here.
            foreach (ExtDesk_Ctl_SideTabPage userControl in this.Parent.Controls)
            {
                page = (ExtDesk_Ctl_SideTabPage)userControl;
                if (this != page)
                {
                    page.IsSelected = false;
                }
                userControl.Location = pos;
                // Called before Height is read, so the offset uses the height just set.
                page.DrawSideStrips();
                pos.Y += userControl.Height;
                pos.Y -= 1;
            }
        }

        #endregion MouseEnter

        #region MouseHover
        public void OnMouseHover(object sender, EventArgs eventargs)
        {
        }

        #endregion MouseHover

        #region MouseLeave
        public void OnMouseLeave(object sender, EventArgs evArgs)
        {
        }

        #endregion MouseLeave

        #endregion Event Handling
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            // Redraws after base painting, which restores the selection-dependent height and strip
            // drawing.
            DrawSideStrips();
        }
    }
}
