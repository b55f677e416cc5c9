/*
 * Reports whether a Bitmap is disposed by reading its Width and treating any thrown exception as
 * disposed.
 */
using System.Drawing;

namespace ExtDeskNet
{
   public static class ExtDesk_Bitmap_ExtensionMethods
   {
      public static bool IsDisposed(this Bitmap bitmap)
      {
         try
         {
            int ignore = bitmap.Width;
         }

         catch
         {
            return true;
         }

         return false;
      }
   }
}
