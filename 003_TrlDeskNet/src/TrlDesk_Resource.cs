/*
 * Maps a short resource file name onto a fixed embedded-resource prefix and opens it from the
 * manifest of the assembly returned by GetCallingAssembly; GetIcon and GetImage wrap that stream
 * in an Icon or a Bitmap.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;

using TrlCore;

namespace TrlDeskNet
{
	public class TrlDesk_Resource
	{
		public static string GetFullName(TrlCore_Context context, string strResource)
		{
			// Prefix with namespace of "Embedded Resources" folder

			strResource = "TrailBlazer.EmbeddedResources." + strResource;
			// For example "tb_splash.png" becomes "TrailBlazer.EmbeddedResources.tb_splash.png".
			return strResource;
		}

		public static System.Drawing.Icon GetIcon(TrlCore_Context context, string strResource)
		{
			// Local

			Icon ico;

			// Block

			Stream strStream = GetStream(context, strResource);
			ico = new Icon(strStream);

			// Local
		
			return ico;
		} // GetIcon
	
		public static Bitmap GetImage(TrlCore_Context context, string strResource)
		{
			// Local

			Bitmap bmp;
		
			// Block

			Stream strStream = GetStream(context, strResource);
			bmp = new Bitmap(strStream);
			// Fuchsia pixels are turned transparent, so images use that colour as their background
			// key.
			bmp.MakeTransparent(Color.Fuchsia);

			// Local
		
			return bmp;
		} // GetImage
		
		public static Stream GetStream(TrlCore_Context context, string strResource)
		{
			// Local

			Stream s = null;
			System.Reflection.Assembly Assembly = System.Reflection.Assembly.GetCallingAssembly();

			// Block

			try
			{
				strResource = GetFullName(context, strResource);
				// A name that matches no resource gives null rather than an exception, so callers
				// can receive null without the message box appearing.
				s = Assembly.GetManifestResourceStream(strResource);
			}
		
			catch (Exception)
			{
				MessageBox.Show("Cannot load \"" + strResource + "\" resource.");
			} // try
		
			// Return

			return s;
		} // GetStream
	} // class
} // namespace
