/*
 * Adds image extension methods to ExtCore_DescImage. GetImage checks the selection, then decodes
 * the Data_Actual bytes into an Image, or returns null when there are no bytes. SetImage hands the
 * image to the desktop global's SetImage handler.
 */
using System.Drawing;
using System.IO;

using ExtCore;

namespace ExtDeskNet
{
   public static class ExtDesk_DescImage_Extend
   {
      public static Image GetImage(this ExtCore_DescImage descimage)
      {
         descimage.VerifySelected();
         if (descimage.Data_Actual == null) return null;
         return Image.FromStream(new MemoryStream(descimage.Data_Actual));
      }

      public static void SetImage(this ExtCore_DescImage descimage, Image imageWork)
      {
         ExtCore_Context context = descimage.context;
         context.GlobalDesk().EventHandler_SetImage(context, descimage, imageWork);
      }
   }
}
