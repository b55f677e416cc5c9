using System;
using System.Windows.Forms;
using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_Nav_MessageFilter : IMessageFilter
    {
        public event EventHandler OnNonCollapsibleScreenAreaFocused;

        /// <summary>
        /// Message Filter Function
        /// </summary>
        /// <returns>Whether to block this message</returns>
        bool IMessageFilter.PreFilterMessage(ref Message msg)
        {
            switch (msg.Msg)
            {
                //Left, right or middle button down in the non-client area
                case 161:
                case 164:
                case 167:
                //Left, right or middle button down in the client area
                case 513:
                case 516:
                case 519:
                    OnNonCollapsibleScreenAreaFocused?.Invoke(this, EventArgs.Empty);
                    break;
            }
            
            return false;
        }
    }
}
