/*
 * Loads the code39.ttf resource into a static PrivateFontCollection and hands out Font objects
 * built from it. The static initialiser for pfc calls GetFonts while pfc is still null, so the
 * load runs once, and later calls return the existing collection.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;

namespace ExtDeskNet
{
    public class ExtDesk_Fonts 
    {
        private static ExtDesk_Fonts DefaultInstance = new ExtDesk_Fonts();
        public static ExtDesk_Fonts fonts
        {
            get { return DefaultInstance; }
        }

        public static PrivateFontCollection pfc = GetFonts();

        public static Font FindFontIndex(int intId, int intSize)
        {
            // Each call creates a new Font from the collection's first family at intSize points.
            return new Font(pfc.Families[0], intSize);
        }

        public static PrivateFontCollection GetFonts()
        {
            if (pfc != null)
            {
                MessageBox.Show("pfc not NULL");
                return pfc;
            }

            pfc = new PrivateFontCollection();
            {
                Assembly SampleAssembly;

                SampleAssembly = Assembly.GetCallingAssembly();

                Stream s = ExtDesk_Resource.GetStream("code39.ttf");
                if (s == null)
                {
                    throw new ExtCore.ExtCore_Exception();
                }
                byte[] fontdata = new byte[s.Length];
                s.Read(fontdata, 0, (int)s.Length);
                // AddMemoryFont takes a pointer, so the bytes are first copied into unmanaged
                // memory.
                IntPtr data = Marshal.AllocHGlobal(fontdata.Length);
                Marshal.Copy(fontdata, 0, data, fontdata.Length);
                pfc.AddMemoryFont(data, fontdata.Length);
                s.Close();
                Marshal.FreeHGlobal(data);
            }
            return pfc;
        }
    }
}
