using System;
using System.Threading.Tasks;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// The support chat: like the main menu's "support chat as session", it is the IQ window of
    /// the workspace.
    /// </summary>
    public static class TrlDesk_ChatSupport
    {
        public static Task<int> CreateChatSession(object sender)
        {
            return CreateChatSession(sender, EventArgs.Empty, null);
        }

        /// <summary>
        /// Opens the chat window, attached to node when one is given (an auto-started session).
        /// </summary>
        public static async Task<int> CreateChatSession(object sender, EventArgs args, ExtDesk_WindowTreeNode node)
        {
            TrlCore_Context context = (TrlCore_Context)sender.GetContext();
            return await TrlDesk_IqSupport.CreateIQSession(context, (node == null) ? sender : null, node, null);
        }

        public static async void OnClickOpenChatWindow(object sender, EventArgs evArgs)
        {
            try
            {
                await CreateChatSession(sender);
            }
            catch (Exception exception)
            {
                ExtCore_Util.ProcessException_Core(sender.GetContext(), exception);
            }
        }
    }
}
