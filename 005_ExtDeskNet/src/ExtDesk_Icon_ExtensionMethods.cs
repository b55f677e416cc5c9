/*
 * Reports whether an Icon is disposed by reading its Width and treating any thrown exception as
 * disposed.
 */
using System.Drawing;

namespace ExtDeskNet
{
   public static class ExtDesk_Icon_ExtensionMethods
   {
      public static bool IsDisposed(this Icon icon)
      {
         try
         {
            int ignore = icon.Width;
         }

         catch
         {
            return true;
         }

         return false;
      }
   }
}
