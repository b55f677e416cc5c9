using System.Configuration;
using System.Windows.Forms;
using ExtCore;
namespace ExtWinFNet
{
    public class ExtWinF_ConfigurationManager : ExtCore_ConfigurationManager
    {
        public ExtWinF_ConfigurationManager(ExtCore_Context context)
            : base(context)
        {
        }

        override public void RefreshSection_Platform(string strSection)
        {
            ConfigurationManager.RefreshSection(strSection);
        }

    }
}
