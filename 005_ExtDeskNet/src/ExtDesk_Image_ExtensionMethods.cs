/*
 * Reports whether an Image is disposed by reading its Width and treating any thrown exception as
 * disposed.
 */
using System.Drawing;

namespace ExtDeskNet
{
   public static class ExtDesk_Image_ExtensionMethods
   {
      public static bool IsDisposed(this Image image)
      {
         try
         {
            int ignore = image.Width;
         }

         catch
         {
            return true;
         }

         return false;
      }
   }
}
