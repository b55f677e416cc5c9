using System.Reflection;
using System.Xml.XPath;
using System.Xml.Xsl;
using ExtCore;
namespace ExtWinFNet
{
    public class ExtWinF_Assembly_Inject : ExtCore_Assembly_Inject
    {
        public Assembly Desk_Assembly;

        public ExtWinF_Assembly_Inject(ExtCore_Context context, ExtCore_Assembly core_assembly, object objNativeAssembly)
            : base(context)
        {
            if (core_assembly == null)
            {
                return;
            }
            if (objNativeAssembly == null)
            {
                throw new ExtCore_Exception("objNativeAssembly is null", "C:\\Users\\developer\\source\\repos\\Ext.SybeTro\\Ext.ExtDeskNet\\ExtDeskNet\\Source\\ExtWinFNet\\Other\\ExtWinF_Assembly_Inject.CS", ".ctor", 18);
            }
            Desk_Assembly = (Assembly)objNativeAssembly;
        }
        public override ExtCore_Assembly GetCallingAssembly()
        {
            return new ExtCore_Assembly(context, Assembly.GetCallingAssembly());
        }

        public override ExtCore_Assembly GetExecutingAssembly()
        {
            return new ExtCore_Assembly(context, Assembly.GetExecutingAssembly());
        }

        public override ExtCore_Assembly_Inject Instantiate(ExtCore_Assembly core_assembly, object objNativeAssembly)
        {
            return new ExtWinF_Assembly_Inject(this.context, core_assembly, objNativeAssembly);
        }


    }
}
