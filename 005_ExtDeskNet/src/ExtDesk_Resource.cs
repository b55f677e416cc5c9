/*
 * Loads embedded resources by short name from an assembly manifest, prefixing each name with a
 * fixed resource namespace. GetIcon builds an Icon from the stream that GetStream returns.
 */
using System;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;


namespace ExtDeskNet
{

    public class ExtDesk_Resource
    {
        public static String GetFullName(String strResource)
        {
            strResource = "ExtDeskNet.EmbeddedResources." + strResource;
            return (strResource);
        }

        public static Icon GetIcon(String strResource)
        {
            return (new Icon(ExtDesk_Resource.GetStream(strResource)));
        }

        /// <summary>
        /// The assembly searched is the one whose code called GetStream, so a caller in another
        /// assembly looks in its own manifest. A missing resource gives null from
        /// GetManifestResourceStream; an exception during lookup shows a message box and also
        /// returns null.
        /// </summary>
        public static Stream GetStream(String strResource)
        {
            Assembly            executingAssembly;
            Stream              stream;

            executingAssembly = Assembly.GetCallingAssembly();
            stream = null;
            try
            {
                strResource = GetFullName(strResource);
                stream      = executingAssembly.GetManifestResourceStream(strResource);
            }
            catch (Exception)
            {
                MessageBox.Show("Cannot load \"" + strResource + "\" resource.");
            }
            return (stream);
        }
    }

}
