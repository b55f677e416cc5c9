/*
 * Wraps the GDI+ flat-API export GdipEmfToWmfBits, which turns an enhanced-metafile handle into
 * Windows-metafile bytes, behind a public static method that passes every argument straight to the
 * private extern.
 */
using System;
using System.Runtime.InteropServices;

namespace ExtDeskNet
{
   internal class ExtDesk_DLL_GdiPlus
   {
      [DllImport("gdiplus.dll", EntryPoint = "GdipEmfToWmfBits")]
      private static extern UInt32 _extern_GdipEmfToWmfBits(IntPtr intptr_hEmf, UInt32 uintBufferSize, byte[] bytesBuffer, int intMappingMode, int intFlags);

      public static UInt32 GdipEmfToWmfBits(IntPtr intptr_hEmf, UInt32 uintBufferSize, byte[] bytesBuffer, int intMappingMode, int intFlags)
      {
         return _extern_GdipEmfToWmfBits(intptr_hEmf, uintBufferSize, bytesBuffer, intMappingMode, intFlags);
      }
   }
}
