using System.Windows.Forms;
using ExtCore;
namespace ExtWinFNet
{
    /// <summary>
    /// Shows ExtCore_MessageBox requests with the Windows Forms MessageBox. The ExtCore enums carry
    /// the same values as the Windows Forms ones, so they are cast across. objContext, when it is a
    /// window, owns the box.
    /// </summary>
    public class ExtWinF_MessageBox : ExtCore_MessageBox
    {
        public ExtWinF_MessageBox(ExtCore_Context context)
            : base(context)
        {
        }

        protected override ExtCore_DialogResult Inject_Show(object objContext, string strMessage, string strCaption, ExtCore_MessageBoxButtons messageboxbuttons, ExtCore_MessageBoxIcon messageboxicon, ExtCore_MessageBoxDefaultButton messageboxdefaultbutton, ExtCore_MessageBoxOptions messageboxoptions)
        {
            return (ExtCore_DialogResult)MessageBox.Show(objContext as IWin32Window, strMessage, strCaption, (MessageBoxButtons)messageboxbuttons, (MessageBoxIcon)messageboxicon, (MessageBoxDefaultButton)messageboxdefaultbutton, (MessageBoxOptions)messageboxoptions);
        }

        protected override ExtCore_DialogResult Inject_Show(object objContext, string strMessage, string strCaption, ExtCore_MessageBoxButtons messageboxbuttons, ExtCore_MessageBoxIcon messageboxicon)
        {
            return (ExtCore_DialogResult)MessageBox.Show(objContext as IWin32Window, strMessage, strCaption, (MessageBoxButtons)messageboxbuttons, (MessageBoxIcon)messageboxicon);
        }

        protected override ExtCore_DialogResult Inject_Show(string strMessage, string strCaption, ExtCore_MessageBoxButtons messageboxbuttons, ExtCore_MessageBoxIcon messageboxicon, ExtCore_MessageBoxDefaultButton messageboxdefaultbutton)
        {
            return (ExtCore_DialogResult)MessageBox.Show(strMessage, strCaption, (MessageBoxButtons)messageboxbuttons, (MessageBoxIcon)messageboxicon, (MessageBoxDefaultButton)messageboxdefaultbutton);
        }

        protected override ExtCore_DialogResult Inject_Show(string strMessage, string strCaption, ExtCore_MessageBoxButtons messageboxbuttons, ExtCore_MessageBoxIcon messageboxicon)
        {
            return (ExtCore_DialogResult)MessageBox.Show(strMessage, strCaption, (MessageBoxButtons)messageboxbuttons, (MessageBoxIcon)messageboxicon);
        }

        protected override ExtCore_DialogResult Inject_Show(string strMessage, string strCaption, ExtCore_MessageBoxButtons messageboxbuttons)
        {
            return (ExtCore_DialogResult)MessageBox.Show(strMessage, strCaption, (MessageBoxButtons)messageboxbuttons);
        }

        protected override ExtCore_DialogResult Inject_Show(object objContext, string strMessage)
        {
            return (ExtCore_DialogResult)MessageBox.Show(objContext as IWin32Window, strMessage);
        }

        protected override ExtCore_DialogResult Inject_Show(string strMessage)
        {
            return (ExtCore_DialogResult)MessageBox.Show(strMessage);
        }
    }
}
