using System;
using System.Threading.Tasks;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// Opens the workspace's IQ site (https://WorkspaceName.IQSite) in a web browser window of the
    /// desktop, as opposed to OnClickOpenTrailBlazerIQ_AsWindow, which hands it to the system's
    /// browser.
    /// </summary>
    public static class TrlDesk_IqSupport
    {
        /// <summary>
        /// Opens an IQ window at strPath (the site's start page when null), attached to treenode
        /// when one is given (a placeholder being opened).
        /// </summary>
        public static async Task<int> CreateIQSession(TrlCore_Context context, object objOwner, ExtDesk_WindowTreeNode treenode, string strPath)
        {
            string strUrl = "https://" + context.global.WorkspaceName + "." + context.global.IQSite + "/" + (strPath ?? "");
            ExtDesk_WebBrowserPanel webbrowserpanel = new ExtDesk_WebBrowserPanel(context, objOwner);
            // An IQ panel shows the address as a label kept current by the navigation events,
            // which the deferred browser preparation registers.
            webbrowserpanel.IsIqPanel = true;
            webbrowserpanel.DeferBrowserPreparation = true;
            webbrowserpanel.InitialUrl = strUrl;
            await webbrowserpanel.PrepareAsync();
            webbrowserpanel.LaunchAsMDIForm(treenode);
            webbrowserpanel.Navigate(strUrl);
            webbrowserpanel.SetWindowTitle("Trail Blazer IQ");
            return 0;
        }

        /// <summary>
        /// Launch handler of the IQ placeholder in the open-window tree: opens the IQ window on
        /// the placeholder's node.
        /// </summary>
        public static async Task<int> PrepareIQSession(object sender, EventArgs args)
        {
            ExtDesk_WindowTreeNode treenode = (ExtDesk_WindowTreeNode)sender;
            return await CreateIQSession((TrlCore_Context)treenode.GetContext(), null, treenode, null);
        }
    }
}
