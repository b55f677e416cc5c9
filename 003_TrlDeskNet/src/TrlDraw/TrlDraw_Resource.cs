/*
 * Loads embedded resources as icons, bitmaps or raw streams. GetIcon and GetImage both go through
 * GetStream, which prefixes the name using GetFullName.
 */
using System;
using System.Reflection;
using System.IO;
using System.Drawing;
using ExtCore;
using TrlCore;

namespace TrlDraw
{
   public class TrlDraw_Resource
   {
       public static Icon GetIcon     (TrlCore_Context context, string strResource)
       {
           Icon icon;
           Stream st = GetStream(context, strResource);
           icon = new Icon(st);
           return icon; 
       }

       public static Bitmap GetImage(TrlCore_Context context, string strResource)
       {
           Bitmap m;
           Stream st = GetStream(context, strResource);
           m = new Bitmap(st);
           // Fuchsia is the transparency key: every pixel of that colour becomes transparent.
           m.MakeTransparent(Color.Fuchsia);
           return m;
       }

       public static Stream GetStream(TrlCore_Context context, string strResource)
       {
           // This is the assembly of the method that called GetStream. Through GetIcon or GetImage
           // it is this assembly, while a direct outside caller searches its own manifest.
           Assembly currentAssembly = Assembly.GetCallingAssembly();
           Stream st = null;
           try { 
               strResource = GetFullName(context, strResource);
               st           = currentAssembly.GetManifestResourceStream(strResource); 
           }
           catch (Exception)
           {
               // Any failure during naming or lookup is rethrown as an ExtCore_Exception that
               // carries the resource name.
               throw new ExtCore_Exception("Cannot load \"" + strResource + "\" resource.");
           }
           return st;
       }

       public static string GetFullName(TrlCore_Context context, string strResource)
       {
           // For example, "Open.png" becomes "TrailBlazer.EmbeddedResources.Open.png".
           strResource = "TrailBlazer.EmbeddedResources." + strResource;  // Only include NAMESPACE.FILENAME, nothing more
           return strResource;
       }
   }
}
