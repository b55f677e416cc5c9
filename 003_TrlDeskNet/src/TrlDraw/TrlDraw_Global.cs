/*
 * Holds the context for the drawing layer and reports this assembly's name and version.
 */
using System.Reflection;
using TrlCore;

namespace TrlDraw
{
    public class TrlDraw_Global
    {
        public TrlCore_Context context {get; set;} 
        private AssemblyName _assemblyname;

        public TrlDraw_Global(TrlCore_Context context)
        {
            this.context = context; ;
            // Each construction replaces the static global, so other code reaches the most
            // recently created instance through it.
            global = this;
        }

        public static TrlDraw_Global global { get; set; }



        private AssemblyName assemblyname
        {
            get
            {
                // Read on first use and cached for later calls.
                if (_assemblyname == null)
                    _assemblyname = typeof(TrlDraw_Global).Assembly.GetName();
                return _assemblyname;
            }
        }

        public string AssemblyName
        {
            get { return assemblyname.FullName; }
        }
        public string AssemblyVersion
        {
            get { return assemblyname.Version.ToString(); }
        }
    }
}
