using System.Windows.Forms;
using System.Drawing;
using ExtCore;
namespace ExtWinFNet
{
    public class ExtWinF_Application : ExtCore_Application
    {
        public Icon Icon;
        public ExtWinF_Application(ExtCore_Context context)
            : base(context)
        {
        }


        override public string Access_ProductName()
        {
            string strProductName = Application.ProductName;
            if (strProductName == "SybeTro")
            {
                strProductName = "SybeTro";
            }
            return strProductName;
        }

        override public bool Access_RenderWithVisualStyles()
        {
            return Application.RenderWithVisualStyles;
        }

        override public string Access_StartupPath()
        {
            return Application.StartupPath;
        }

        override public void DoEvents_Platform()
        {
            Application.DoEvents();
        }

        override public void Restart_Platform()
        {
            System.Windows.Forms.Application.Restart();
        }

    }
}
