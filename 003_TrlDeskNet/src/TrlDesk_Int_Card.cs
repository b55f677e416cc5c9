/*
 * Sets up the common card form for the Trl desktop windows: the context is exposed as the
 * Trl-specific type, and the standard card buttons get their icons. SetButtonIcon places each
 * image on the left with the caption centred.
 */
using System.Drawing;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Int_Card : ExtDesk_Form_Card
	{
		/// <summary>
		/// Casts the base card's context to TrlCore_Context; the constructor passes one in, so this
		/// cast holds for cards built here.
		/// </summary>
		public new TrlCore_Context context
		{
			get { return (TrlCore_Context)base.context; }
		}

		public TrlDesk_Int_Card(TrlCore_Context context)
			: base((ExtCore_Context)context)
		{
		}

		public override void SetButtonIcons()
		{
			SetButtonIcon(ctlApply, ExtDesk_Icon.save16);
			SetButtonIcon(ctlCancel, ExtDesk_Icon.cancel16);
			SetButtonIcon(ctlClose, ExtDesk_Icon.cancel16);
			SetButtonIcon(ctlCreate, ExtDesk_Icon.save_as_16);
			SetButtonIcon(ctlDelete, ExtDesk_Icon.cancel16);
			SetButtonIcon(ctlOK, ExtDesk_Icon.save_as_16);
			SetButtonIcon(ctlPrint, ExtDesk_Icon.print16);
			SetButtonIcon(ctlUpdate, ExtDesk_Icon.save_as_16);
		}

		private static void SetButtonIcon(ButtonBase button, Image image)
		{
			// Buttons the base card did not create are null and are left alone.
			if (button == null) return;
			button.Image = image;
			button.ImageAlign = ContentAlignment.MiddleLeft;
			button.TextAlign = ContentAlignment.MiddleCenter;
		}

		public void SetTitle(string strApplication, string strText)
		{
		}
	}
}
