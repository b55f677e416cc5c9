/*
 * Void callback signature that receives a context, an image descriptor and a System.Drawing.Image.
 */
using System.Drawing;
using ExtCore;

namespace ExtDeskNet
{
	public delegate void ExtDesk_Delegate_SetImage(ExtCore_Context context, ExtCore_DescImage descimage, Image image);
}
