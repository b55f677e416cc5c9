/*
 * Defines a resizable popup panel whose only content is a read-only rich text area, 400 by 200 and
 * anchored on all sides so it follows the window size. textpanel is public so text can be put into
 * it once PrepareControls has created it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_ErrorList : TrlDesk_Panel_Popup
    {
        public ExtDesk_RichTextPanel textpanel;

        public String Title = "Error List";

        public TrlDesk_Compact_ErrorList(TrlCore_Context context, object objOwner)
            :
            base(context, objOwner)
        {
            WindowId = 54097;
            WindowPreferenceVersion = 1;
        }

        ////////////////////////////////////////////////////////////////////////
        ///
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // Title is copied into the window text only here, so a change made after the controls
            // are prepared does not retitle the window.
            Text = Title;
            SupportsResizing = true;

            layout.OpenColumn();

            textpanel = layout.CreateRichTextPanel(400, 200, true);
            textpanel.SetReadOnly(true);

            layout.CloseColumn();

            textpanel.AnchorAllSides();
        }
    }
}
