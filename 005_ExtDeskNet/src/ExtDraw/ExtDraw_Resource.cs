/*
 * Loads icons, bitmaps and raw streams from resources embedded in the calling assembly. Each short
 * name is prefixed with "ExtDeskNet.EmbeddedResources." before the lookup.
 */
using System;
using System.IO;
using System.Drawing;
using System.Reflection;
using ExtCore;


namespace ExtDraw
{
    public class _DU013128000003 { }

	public class ExtDraw_Resource
	{
		public static string GetFullName(string strResource)
		{
			strResource = "ExtDeskNet.EmbeddedResources." + strResource;
			return strResource;
		}

        public static Icon GetIcon(string strResource)
		{
			return new Icon(GetStream(strResource));
		}

		public static Bitmap GetImage(string strResource)
		{
            Bitmap bm = new Bitmap(GetStream(strResource));
            // Fuchsia pixels become transparent, so the embedded images use that color as their
            // mask.
            bm.MakeTransparent(Color.Fuchsia);
			return bm;
		}

		public static Stream GetStream(string strResource)
		{
		    Assembly _Assembly = Assembly.GetCallingAssembly(); //can be invoked by other assemblies, so use the calling assembly's resources
		    Stream _Stream = null;

		    try
		    {
		        strResource = GetFullName(strResource);
		        // Only an exception thrown by the lookup is turned into an ExtCore_Exception
		        // naming the full resource name.
		        _Stream = _Assembly.GetManifestResourceStream(strResource);
		    }
		    catch (Exception)
		    {
		        throw new ExtCore_Exception("Cannot load \""+strResource+"\" resource.");
		    }

		    return _Stream;
		}
	}
}
