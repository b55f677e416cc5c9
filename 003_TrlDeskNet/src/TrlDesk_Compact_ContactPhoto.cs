/*
 * Shows a photo in a popup panel that is sized to fit inside the primary screen with a 300-pixel
 * margin. PrepareControls creates the picture box at (10,10), so it must run before SetImage.
 * SetImage shrinks the image within the screen limits and passes it through RotateIfNeeded. It
 * then sizes the picture box, and also the panel or, when there is one, its container form, to the
 * final dimensions.
 */
using ExtCore;
using ExtDeskNet;
using System.Drawing;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Compact_ContactPhoto : TrlDesk_Panel_Popup
	{
		public ExtDesk_PictureBox Picturebox;

		public ExtDesk_PictureBox PictureboxSmall;

		public Image ImageInitial = null;
		public TrlCore_SqlTable_Document sqldocument = null;

		public ExtCore_Delegate_NoParms_ReturnByteArray EventHandler_GetPhoto;

		public TrlDesk_Compact_ContactPhoto(TrlCore_Context context, object objOwner) : base(context, objOwner)
		{
			ShowToolStrip = false;
			ShowControlPanel = true;
		}

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			SupportsResizing = false;
			MaximizeBox = false;

			Picturebox = new ExtDesk_PictureBox(context);
			Picturebox.Left = 10;
			Picturebox.Top = 10;
			panel.Controls.Add(Picturebox);
		}

		public void SetImage(Image image)
		{
			int nWidth = image.Width;
			int nHeight = image.Height;
			int nOrientation = ExtDesk_Image.GetOrientation(image);
			int nMaxWidth;
			int nMaxHeight;

			Size size = new Size();

			// For orientation 6 or 8 the width and height limits are swapped. Orientation 3 and
			// any other value use the screen's own width and height minus 300.
			switch (nOrientation)
			{
				case 3:
					{
						nMaxWidth = Screen.PrimaryScreen.Bounds.Width - 300;
						nMaxHeight = Screen.PrimaryScreen.Bounds.Height - 300;
						break;
					}

				case 6:
				case 8:
					{
						nMaxHeight = Screen.PrimaryScreen.Bounds.Width - 300;
						nMaxWidth = Screen.PrimaryScreen.Bounds.Height - 300;
						break;
					}

				default:
					{
						nMaxWidth = Screen.PrimaryScreen.Bounds.Width - 300;
						nMaxHeight = Screen.PrimaryScreen.Bounds.Height - 300;
						break;
					}
			}

			bool flgResize = false;

			// Scaling uses an integer percent. For example, 4000x3000 against a 1620 width limit
			// gives 1620*100/4000 = 40, so the height becomes 3000*40/100 = 1200. Truncation can
			// shrink the image a little more than exact scaling would, and the result is never
			// below 1.
			if (nWidth > nMaxWidth)
			{
				nHeight = nHeight * (nMaxWidth * 100 / nWidth) / 100;
				if (nHeight < 1) nHeight = 1;
				nWidth = nMaxWidth;
				flgResize = true;
			}

			// This runs after the width pass, so an image that is still too tall is scaled again
			// and ends up inside both limits.
			if (nHeight > nMaxHeight)
			{
				nWidth = nWidth * (nMaxHeight * 100 / nHeight) / 100;
				if (nWidth < 1) nWidth = 1;
				nHeight = nMaxHeight;
				flgResize = true;
			}

			byte[] btImage;

			if (flgResize == true)
			{
				btImage = ExtDesk_Image.ResizeImage(context, image, nWidth, nHeight);
				image = ExtDesk_Image.ImageFromBytes(btImage);
			}

			// RotateIfNeeded overwrites nWidth and nHeight through out parameters, so the controls
			// are sized from its output and not from the scaled values above.
			ExtDesk_Image.RotateIfNeeded(image, out nWidth, out nHeight);

			Picturebox.Image = image;
			Picturebox.Width = nWidth;
			Picturebox.Height = nHeight;

			size.Width = nWidth;
			size.Height = nHeight;

			// Inside a container form, the form gets the size with 20 extra pixels of height.
			if (formContainer == null)
			{
				Size = size;
			}
			else
			{
				size.Height = size.Height + 20;
				formContainer.Size = size;
			}
		}
	}
}
