using ExtCore;
using System.Windows.Forms;

namespace ExtDeskNet
{
    public class ExtDesk_Panel_Album : ExtDesk_Panel
    {
        //
        // Constructor
        //

        public ExtDesk_Panel_Album(ExtCore_Context context) : base(context)
        { }

        //
        // Public Methods
        //

        public void Add(System.Drawing.Bitmap bitmap)
        {
            Clear();
            ExtDesk_PictureBox pictureBox = new ExtDesk_PictureBox(context);
            Add(pictureBox);
            pictureBox.Size = bitmap.Size;
            pictureBox.ImageExt = bitmap;
        }

        public void Add(ExtDesk_PictureBox picturebox)
        {
            Controls.Add(picturebox);
        }

        public void Arrange()
        {
            ExtDesk_PictureBox picturebox;
            int intLeft = 0;

            if (Controls.Count == 0)
            {
                BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                return;
            }

            for (int x = 0; x < Controls.Count; x++)
            {
                picturebox = (ExtDesk_PictureBox)Controls[x];

                picturebox.Left = intLeft;
                picturebox.Top = 0;
                picturebox.AdjustSizeByHeight(Height);
                intLeft += picturebox.Width;
            }
        }

        public void Clear()
        {
            Controls.Clear();
        }

        //
        // Event Handlers
        //

        public void OnSizeChanged(object sender, System.EventArgs evArgs)
        {
            Arrange();
        }


        public void Prepare()
        {
            AutoScroll = true;
            this.RegisterSizeChanged(OnSizeChanged);
        }
    }
}
